/*
 * Adds a report options control to the schedule editor and turns its settings into one argument
 * string for the scheduled run. ValidateInput hands validation to that control. GetParameters
 * reads the options once and appends a switch for each enabled report, then the output path,
 * output type and selected project, and finally the zip switch if it is on.
 */
using System.Text;
using Quavitix.Forms;
using JalriVia;
using Quavitix.InSite.Lib;
using Quavitix.InSite.Controls;

namespace Quavitix.InSite
{
	/// <summary>
	/// Summary description for InSiteScheduleEditor.
	/// </summary>
	public class InSiteScheduleEditor : ScheduleEditor
	{
		private ReportControl repCtl;
		private const char SPACE = ' ';
		private const char QUOTE = '"';
		private System.ComponentModel.IContainer components = null;

		public InSiteScheduleEditor(string[] projects, string currentProjectName, QuavitixVersion ver) : base(projects, currentProjectName, ver)
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) 
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		protected override bool ValidateInput()
		{
			return repCtl.ValidateInput();
		}

		protected override string GetParameters()
		{
			StringBuilder sb = new StringBuilder();
			// Each part ends with a space, so the string keeps a trailing space; e.g. spelling
			// plus zip gives "-spelling" "-output=..." "-outtype=..." "-project=..." "-zip"
			// followed by a space.
			ReportOptions options = repCtl.GetOptions();
		
			if (options.SpellingErrors)
				sb.Append(QUOTE + "-spelling" + QUOTE + SPACE);
			if (options.LinkErrors)
				sb.Append(QUOTE + "-linkerrors" + QUOTE + SPACE);
			if (options.SpellCheckedPageSummary)
				sb.Append(QUOTE + "-pagesummary" + QUOTE + SPACE);
			if (options.VerifiedLinkSummary)
				sb.Append(QUOTE + "-linksummary" + QUOTE + SPACE);
			if (options.WordCountByPage)
				sb.Append("-wordcountbypage" + SPACE);
			if (options.WordCountByWord)
				sb.Append("-wordcountbyword" + SPACE);
			if (options.WordDensity)
				sb.Append(QUOTE + "-worddensity" + QUOTE + SPACE);
			
			sb.Append(QUOTE + "-output=" + options.OutputPath + QUOTE + SPACE);
			sb.Append(QUOTE + "-outtype=" + options.ReportType.ToString() + QUOTE + SPACE);
			// The project name comes from the list box selection, so a project must be selected
			// before this runs.
			sb.Append(QUOTE + "-project=" + lbProj.SelectedItem.ToString() + QUOTE + SPACE);

			if (options.ZipAttachment)
				sb.Append(QUOTE + "-zip" + QUOTE + SPACE);

			return sb.ToString();
		}

		#region Designer

		private void InitializeComponent()
		{ 
			this.repCtl = new ReportControl();
			this.pMain.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pMain
			// 
			this.pMain.Controls.Add(this.repCtl);
			this.pMain.Size = new System.Drawing.Size(474, 422);
			this.pMain.Controls.SetChildIndex(this.bAdd, 0);
			this.pMain.Controls.SetChildIndex(this.bClose, 0);
			this.pMain.Controls.SetChildIndex(this.bViewSchedule, 0);
			this.pMain.Controls.SetChildIndex(this.groupBox1, 0);
			this.pMain.Controls.SetChildIndex(this.repCtl, 0);
			this.pMain.Controls.SetChildIndex(this.label4, 0);
			this.pMain.Controls.SetChildIndex(this.lbProj, 0);
			// 
			// lbProj
			// 
			this.lbProj.Size = new System.Drawing.Size(120, 262);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(16, 287);
			this.groupBox1.Size = new System.Drawing.Size(448, 92);
			// 
			// bViewSchedule
			// 
			this.bViewSchedule.Location = new System.Drawing.Point(16, 387);
			// 
			// bAdd
			// 
			this.bAdd.Location = new System.Drawing.Point(228, 387);
			// 
			// bClose
			// 
			this.bClose.Location = new System.Drawing.Point(389, 387);
			// 
			// repCtl
			// 
			this.repCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.repCtl.BackColor = System.Drawing.Color.Transparent;
			this.repCtl.Location = new System.Drawing.Point(136, 11);
			this.repCtl.Name = "repCtl";
			this.repCtl.Size = new System.Drawing.Size(328, 275);
			this.repCtl.TabIndex = 3;
			// 
			// InSiteScheduleEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(474, 422);
			this.Name = "InSiteScheduleEditor";
			this.pMain.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
