/*
 * Shows a dialog that steps the user through the pages of a tab container whose tabs are hidden,
 * using Back, Next/Finish and Cancel buttons. Finishing sets DialogResult to OK and closes the
 * form, and Cancel sets it to Cancel. SetWizardMode switches between this stepped layout and a
 * tabbed layout with the title band collapsed and OK enabled. WndProc handles WM_GETMINMAXINFO
 * itself so that the form's MinimumSize and MaximumSize become the window's drag limits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DALMEMEX.Forms
{
	/// <summary>
	/// Wizard control for creating user-friendly user interfaces, such as
	/// for installation or configuration routines.
	/// </summary>
	public class Wizard : System.Windows.Forms.Form
	{
        public Wizard()
        {
	        InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
	        base.Dispose(disposing);
        }

		private void InitializeComponent() 
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Wizard));
            this.TitlePanel = new System.Windows.Forms.Panel();
            this.ProductLogo = new DALMEMEX.Controls.XPictureBox();
            this.PageTitle = new System.Windows.Forms.Label();
            this.Separator = new System.Windows.Forms.Label();
            this.WizardLogo = new DALMEMEX.Controls.XPictureBox();
            this.LowerPanel = new System.Windows.Forms.Panel();
            this.CancelBtn = new DALMEMEX.Controls.XPButton();
            this.OKBtn = new DALMEMEX.Controls.XPButton();
            this.NextButton = new DALMEMEX.Controls.XPButton();
            this.BackButton = new DALMEMEX.Controls.XPButton();
            this.WizardPages = new DALMEMEX.Controls.MultiPage();
            this.EtchedLine = new System.Windows.Forms.GroupBox();
            this.GradientLine = new System.Windows.Forms.Label();
            this.TitlePanel.SuspendLayout();
            this.LowerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TitlePanel
            // 
            this.TitlePanel.BackColor = System.Drawing.SystemColors.Window;
            this.TitlePanel.Controls.Add(this.ProductLogo);
            this.TitlePanel.Controls.Add(this.PageTitle);
            this.TitlePanel.Controls.Add(this.Separator);
            this.TitlePanel.Controls.Add(this.WizardLogo);
            this.TitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitlePanel.DockPadding.All = 8;
            this.TitlePanel.Location = new System.Drawing.Point(0, 0);
            this.TitlePanel.Name = "TitlePanel";
            this.TitlePanel.Size = new System.Drawing.Size(576, 48);
            this.TitlePanel.TabIndex = 0;
            // 
            // ProductLogo
            // 
            this.ProductLogo.AutoStretch = true;
            this.ProductLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.ProductLogo.Image = null;
            this.ProductLogo.ImageIndex = 0;
            this.ProductLogo.ImageList = null;
            this.ProductLogo.Location = new System.Drawing.Point(536, 8);
            this.ProductLogo.Name = "ProductLogo";
            this.ProductLogo.Size = new System.Drawing.Size(32, 32);
            this.ProductLogo.TabIndex = 6;
            this.ProductLogo.Text = "xPictureBox2";
            // 
            // PageTitle
            // 
            this.PageTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PageTitle.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PageTitle.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.PageTitle.Location = new System.Drawing.Point(55, 8);
            this.PageTitle.Name = "PageTitle";
            this.PageTitle.Size = new System.Drawing.Size(513, 32);
            this.PageTitle.TabIndex = 0;
            this.PageTitle.Text = "Title of Wizard";
            this.PageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Separator
            // 
            this.Separator.Dock = System.Windows.Forms.DockStyle.Left;
            this.Separator.Location = new System.Drawing.Point(40, 8);
            this.Separator.Name = "Separator";
            this.Separator.Size = new System.Drawing.Size(15, 32);
            this.Separator.TabIndex = 5;
            // 
            // WizardLogo
            // 
            this.WizardLogo.AutoStretch = true;
            this.WizardLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.WizardLogo.Image = null;
            this.WizardLogo.ImageIndex = 0;
            this.WizardLogo.ImageList = null;
            this.WizardLogo.Location = new System.Drawing.Point(8, 8);
            this.WizardLogo.Name = "WizardLogo";
            this.WizardLogo.Size = new System.Drawing.Size(32, 32);
            this.WizardLogo.TabIndex = 4;
            this.WizardLogo.Text = "xPictureBox1";
            // 
            // LowerPanel
            // 
            this.LowerPanel.Controls.Add(this.CancelBtn);
            this.LowerPanel.Controls.Add(this.OKBtn);
            this.LowerPanel.Controls.Add(this.NextButton);
            this.LowerPanel.Controls.Add(this.BackButton);
            this.LowerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.LowerPanel.Location = new System.Drawing.Point(0, 382);
            this.LowerPanel.Name = "LowerPanel";
            this.LowerPanel.Size = new System.Drawing.Size(576, 40);
            this.LowerPanel.TabIndex = 6;
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Image = ((System.Drawing.Image)(resources.GetObject("CancelBtn.Image")));
            this.CancelBtn.Location = new System.Drawing.Point(472, 8);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 23);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "&Cancel";
            this.CancelBtn.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.OKBtn.Enabled = false;
            this.OKBtn.Image = ((System.Drawing.Image)(resources.GetObject("OKBtn.Image")));
            this.OKBtn.Location = new System.Drawing.Point(480, 8);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "&OK";
            this.OKBtn.Visible = false;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // NextButton
            // 
            this.NextButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.NextButton.Image = ((System.Drawing.Image)(resources.GetObject("NextButton.Image")));
            this.NextButton.Location = new System.Drawing.Point(368, 8);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(88, 23);
            this.NextButton.TabIndex = 1;
            this.NextButton.Text = "&Next >";
            this.NextButton.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // BackButton
            // 
            this.BackButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BackButton.Enabled = false;
            this.BackButton.Image = ((System.Drawing.Image)(resources.GetObject("BackButton.Image")));
            this.BackButton.Location = new System.Drawing.Point(272, 8);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(88, 23);
            this.BackButton.TabIndex = 0;
            this.BackButton.Text = "< &Back";
            this.BackButton.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // WizardPages
            // 
            this.WizardPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WizardPages.Location = new System.Drawing.Point(0, 50);
            this.WizardPages.Name = "WizardPages";
            this.WizardPages.SelectedIndex = 0;
            this.WizardPages.ShowTabs = false;
            this.WizardPages.Size = new System.Drawing.Size(576, 324);
            this.WizardPages.TabIndex = 4;
            // 
            // EtchedLine
            // 
            this.EtchedLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.EtchedLine.Location = new System.Drawing.Point(0, 374);
            this.EtchedLine.Name = "EtchedLine";
            this.EtchedLine.Size = new System.Drawing.Size(576, 8);
            this.EtchedLine.TabIndex = 5;
            this.EtchedLine.TabStop = false;
            // 
            // GradientLine
            // 
            this.GradientLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.GradientLine.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.GradientLine.Location = new System.Drawing.Point(0, 48);
            this.GradientLine.Name = "GradientLine";
            this.GradientLine.Size = new System.Drawing.Size(576, 2);
            this.GradientLine.TabIndex = 6;
            // 
            // Wizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(576, 422);
            this.Controls.Add(this.WizardPages);
            this.Controls.Add(this.EtchedLine);
            this.Controls.Add(this.LowerPanel);
            this.Controls.Add(this.GradientLine);
            this.Controls.Add(this.TitlePanel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(584, 456);
            this.Name = "Wizard";
            this.ShowInTaskbar = false;
            this.Text = "Title Of Wizard";
            this.Load += new System.EventHandler(this.Wizard_Load);
            this.TitlePanel.ResumeLayout(false);
            this.LowerPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Moves forward one page, or on the last page returns OK and closes. With three pages,
		/// going from index 1 to 2 relabels the button Finish, and the next click closes the form.
		/// </summary>
		private void xpButton2_Click(object sender, System.EventArgs e)
		{
            if (this.WizardPages.SelectedIndex < this.WizardPages.TabCount - 1)
            {
                this.WizardPages.SelectedIndex ++;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

            // Back becomes usable as soon as any page after the first is shown.
            if (this.WizardPages.SelectedIndex >= 1)
            {
                this.BackButton.Enabled = true;
            }

            if (this.WizardPages.SelectedIndex == this.WizardPages.TabCount - 1)
            {
                this.NextButton.Text = "Finish";
                this.NextButton.Focus();
            }
		}

		/// <summary>
		/// Steps back one page and disables Back on the first page. The Next label is restored on
		/// landing at TabCount-2 because the only way to get there is by leaving the last page.
		/// With three pages, going from index 2 to 1 restores "&amp;Next &gt;".
		/// </summary>
		private void xpButton3_Click(object sender, System.EventArgs e)
		{
            if (this.WizardPages.SelectedIndex > 0)
            {
                this.WizardPages.SelectedIndex --;
            }

            if (this.WizardPages.SelectedIndex == 0)
            {
                this.BackButton.Enabled = false;
                this.BackButton.Refresh();
            }

            if (this.WizardPages.SelectedIndex == this.WizardPages.TabCount - 2)
            {
                this.NextButton.Text = "&Next >";
            }
		}

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
            this.DialogResult = DialogResult.Cancel;
            this.Close();		
        }

		private void OKBtn_Click(object sender, System.EventArgs e)
		{
            this.DialogResult = DialogResult.OK;
            this.Close();
		}

        /// <summary>
        /// True restores the 48-pixel title band, hides the tabs and disables OK. False collapses
        /// the title to height 0, shows the tabs and enables OK. Layout is suspended so that all
        /// the changes apply in one pass.
        /// </summary>
        public void SetWizardMode(bool wizard)
        {
            if (wizard)
            {
                this.SuspendLayout();
                this.TitlePanel.Height = 48;
                this.WizardPages.ShowTabs = false;
                this.OKBtn.Enabled = false;
                this.WizardMode = wizard;
                this.ResumeLayout(true);
            }
            else
            {
                this.SuspendLayout();
                this.TitlePanel.Height = 0;
                this.WizardPages.ShowTabs = true;
                this.OKBtn.Enabled = true;
                this.WizardMode = wizard;
                this.ResumeLayout(true);

            }
        }

        private void SwitchBtn_Click(object sender, System.EventArgs e)
        {
            SetWizardMode(!WizardMode);
        }

        private void Wizard_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Sequential layout mirrors the native structure of five points, so GetLParam and
        /// StructureToPtr can copy it field for field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MINMAXINFO
        {
            public POINTAPI ptReserved;
            public POINTAPI ptMaxSize;
            public POINTAPI ptMaxPosition;
            public POINTAPI ptMinTrackSize;
            public POINTAPI ptMaxTrackSize;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct POINTAPI
        {
            public int x;
            public int y;
        }

        /// <summary>
        /// Reads the structure from LParam and overwrites a track size only when the matching form
        /// size is non-empty, so an empty size keeps the system default. A MinimumSize of 584x456
        /// gives ptMinTrackSize (584, 456). The structure is then written back, and a zero Result
        /// marks the message as handled.
        /// </summary>
        private void GetMinMaxInfoHelper(ref System.Windows.Forms.Message m)
        {
            MINMAXINFO mmi = (MINMAXINFO)m.GetLParam(typeof(MINMAXINFO));

            Size minSize = this.MinimumSize;
            if (!minSize.IsEmpty)
            {
                mmi.ptMinTrackSize.x = this.MinimumSize.Width;
                mmi.ptMinTrackSize.y = this.MinimumSize.Height;
            }
            Size maxSize = this.MaximumSize;
            if (!maxSize.IsEmpty)
            {
                mmi.ptMaxTrackSize.x = this.MaximumSize.Width;
                mmi.ptMaxTrackSize.y = this.MaximumSize.Height;
            }

            System.Runtime.InteropServices.Marshal.StructureToPtr(mmi, m.LParam, true);
            m.Result = IntPtr.Zero;
        }
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const int WM_GETMINMAXINFO = 0x0024;

            switch (m.Msg)
            {
                // This message is not passed to the base class, so only the limits set in the
                // helper take effect.
                case WM_GETMINMAXINFO:
                    GetMinMaxInfoHelper(ref m);
                    break;

                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        public Panel TitlePanel;
        public DALMEMEX.Controls.XPictureBox ProductLogo;
        public System.Windows.Forms.Label PageTitle;
        public System.Windows.Forms.Label Separator;
        public DALMEMEX.Controls.XPictureBox WizardLogo;
        public System.Windows.Forms.Panel LowerPanel;
        public DALMEMEX.Controls.XPButton CancelBtn;
        public DALMEMEX.Controls.XPButton NextButton;
        public DALMEMEX.Controls.XPButton BackButton;        
        public DALMEMEX.Controls.MultiPage WizardPages;
        public System.Windows.Forms.GroupBox EtchedLine;
        public DALMEMEX.Controls.XPButton OKBtn;
        private System.Windows.Forms.Label GradientLine;
        /// <summary>
        /// Holds the current mode for the toggle in SwitchBtn_Click. It starts true, matching the
        /// designer's hidden tabs and disabled OK button.
        /// </summary>
        bool WizardMode = true;        
	}

}
