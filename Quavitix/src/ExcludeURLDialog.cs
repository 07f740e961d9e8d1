/*
 * Edits the excluded URL list of a project, which can be one of two project types. An SSProject's
 * ExcludedURLs is read as plain strings. A QuavitixProject's entries are ExclusionPath objects,
 * listed through ToString. Each constructor sets only one of p and qp. OK checks qp to choose how
 * the edited list is written back, and Cancel leaves the project unchanged.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DALMEMEX.Controls;

namespace Quavitix
{
	/// <summary>
	/// Summary description for ExcludeURLDialog.
	/// </summary>
	public class ExcludeURLDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only by the SSProject constructor; on OK it receives the edited list when qp is
		/// null.
		/// </summary>
		private JalriVia.SSProject p;
		/// <summary>
		/// Set only by the QuavitixProject constructor; when it is non-null, OK converts the
		/// strings back to ExclusionPath objects.
		/// </summary>
		private JalriVia.QuavitixProject qp;
		private System.Windows.Forms.ListBox lbExcludedURLs;
		private System.Windows.Forms.TextBox tbNewURL;
		private DALMEMEX.Controls.XPButton bNewURL;
		private DALMEMEX.Controls.XPButton bDelete;
		private DALMEMEX.Controls.XPButton bCancel;
		private DALMEMEX.Controls.XPButton bOK;
		private System.ComponentModel.Container components = null;

		public ExcludeURLDialog(JalriVia.SSProject currentProject)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.p = currentProject;
			// ToArray(typeof(string)) requires every element of ExcludedURLs to be a string, or
			// the cast throws.
			this.lbExcludedURLs.Items.AddRange( (string[])this.p.ExcludedURLs.ToArray(typeof(string)) );
		}

		/// <summary>
		/// Version 2 projects hold ExclusionPaths: listed and read back in their "Exclude=" form.
		/// </summary>
		public ExcludeURLDialog(JalriVia.QuavitixProject currentProject)
		{
			InitializeComponent();
			this.qp = currentProject;
			foreach (JalriVia.ExclusionPath ep in currentProject.ExcludedURLs) this.lbExcludedURLs.Items.Add(ep.ToString());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExcludeURLDialog));
			this.lbExcludedURLs = new System.Windows.Forms.ListBox();
			this.tbNewURL = new System.Windows.Forms.TextBox();
			this.bNewURL = new DALMEMEX.Controls.XPButton();
			this.bDelete = new DALMEMEX.Controls.XPButton();
			this.bCancel = new DALMEMEX.Controls.XPButton();
			this.bOK = new DALMEMEX.Controls.XPButton();
			this.SuspendLayout();
			// 
			// lbExcludedURLs
			// 
			this.lbExcludedURLs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbExcludedURLs.HorizontalScrollbar = true;
			this.lbExcludedURLs.Location = new System.Drawing.Point(8, 8);
			this.lbExcludedURLs.Name = "lbExcludedURLs";
			this.lbExcludedURLs.Size = new System.Drawing.Size(280, 223);
			this.lbExcludedURLs.TabIndex = 6;
			this.lbExcludedURLs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbExcludedURLs_KeyDown);
			this.lbExcludedURLs.SelectedIndexChanged += new System.EventHandler(this.lbExcludedURLs_SelectedIndexChanged);
			// 
			// tbNewURL
			// 
			this.tbNewURL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbNewURL.Location = new System.Drawing.Point(8, 240);
			this.tbNewURL.Name = "tbNewURL";
			this.tbNewURL.Size = new System.Drawing.Size(192, 20);
			this.tbNewURL.TabIndex = 1;
			this.tbNewURL.Text = "";
			// 
			// bNewURL
			// 
			this.bNewURL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bNewURL.Location = new System.Drawing.Point(208, 240);
			this.bNewURL.Name = "bNewURL";
			this.bNewURL.Size = new System.Drawing.Size(80, 23);
			this.bNewURL.TabIndex = 2;
			this.bNewURL.Text = "Add URL";
			this.bNewURL.Click += new System.EventHandler(this.bNewURL_Click);
			// 
			// bDelete
			// 
			this.bDelete.Enabled = false;
			this.bDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bDelete.Location = new System.Drawing.Point(8, 272);
			this.bDelete.Name = "bDelete";
			this.bDelete.TabIndex = 3;
			this.bDelete.Text = "Delete";
			this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bCancel.Location = new System.Drawing.Point(128, 272);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(72, 23);
			this.bCancel.TabIndex = 4;
			this.bCancel.Text = "Cancel";
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// bOK
			// 
			this.bOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bOK.Location = new System.Drawing.Point(208, 272);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(80, 23);
			this.bOK.TabIndex = 5;
			this.bOK.Text = "OK";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// ExcludeURLDialog
			// 
			this.AcceptButton = this.bOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(292, 301);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bDelete);
			this.Controls.Add(this.bNewURL);
			this.Controls.Add(this.tbNewURL);
			this.Controls.Add(this.lbExcludedURLs);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExcludeURLDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Excluded URLs";
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code

		private void bOK_Click(object sender, System.EventArgs e)
		{
			// Both write-back paths need their own collection, separate from the list box's live
			// item list.
			System.Collections.ArrayList eList = new ArrayList();			
			foreach (string TestString in lbExcludedURLs.Items)
			{
				eList.Add(TestString);
			}
			// The list box holds only text, so OK does not reuse the original ExclusionPath
			// objects. FromString builds a new object from each line, including lines typed in by
			// the user.
			if (this.qp != null)
				this.qp.ExcludedURLs = Array.ConvertAll((string[])eList.ToArray(typeof(string)), JalriVia.ExclusionPath.FromString);
			else
				this.p.ExcludedURLs = eList;
			this.Close();
		}

		private void bNewURL_Click(object sender, System.EventArgs e)
		{
			// Text is added exactly as typed. An empty box adds nothing, and the box is cleared
			// either way.
			if (tbNewURL.Text != string.Empty)
				lbExcludedURLs.Items.Add(tbNewURL.Text);			
			tbNewURL.Text = String.Empty;
		}

		private void lbExcludedURLs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lbExcludedURLs.SelectedIndex != -1)
				bDelete.Enabled = true;
			else
				bDelete.Enabled = false;
		}

		private void bDelete_Click(object sender, System.EventArgs e)
		{
			int SelIndex = lbExcludedURLs.SelectedIndex;
			lbExcludedURLs.Items.RemoveAt(lbExcludedURLs.SelectedIndex);
			// As in any removal here, the following entry moves into the old index and is
			// reselected. Deleting the last entry leaves nothing reselected.
			if (SelIndex < lbExcludedURLs.Items.Count)
				lbExcludedURLs.SelectedIndex = SelIndex;
		}

		private void bCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void lbExcludedURLs_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Delete key reuses the button handler; the index check keeps RemoveAt from being
			// called with -1.
			if ((e.KeyCode == Keys.Delete)&&(lbExcludedURLs.SelectedIndex > -1))
				bDelete_Click(sender,e);
		}
	}
}
