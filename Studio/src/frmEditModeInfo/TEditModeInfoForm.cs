/*
 * Shows a fixed information dialog after a switch into edit mode. It has a Close button, a help
 * link and a checkbox that decides whether the reminder appears again. The checkbox state is
 * written to the registry store only when the form closes. The nested factory lets the form be
 * created through a class reference.
 */
namespace frmEditModeInfo
{
    using Borland.Delphi;
    using Borland.Vcl.SysUtils;
    using SteepValley.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi.System;
    
    public class TEditModeInfoForm : Form
    {
        private XPGradientPanel panelInfo;
        private Label lblBanner;
        private PictureBox imgInfo;
        private Button btnOK;
        private CheckBox btnCheckShowNoMore;
        private Label lblInfo;
        private LinkLabel linkMoreInfo;
        private System.ComponentModel.Container components = null;
        
        static TEditModeInfoForm()
        {
            // Forces the class constructor of Unit to run before any instance exists, so that
            // unit's static setup is done first.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TEditModeInfoForm()
        {
            this.InitializeComponent();
            // Focus starts on Close, which is both AcceptButton and CancelButton, so Enter and
            // Escape alike close the dialog with DialogResult.OK.
            this.btnOK.Select();
        }
        
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TEditModeInfoForm));
            this.panelInfo = new XPGradientPanel();
            this.lblBanner = new Label();
            this.imgInfo = new PictureBox();
            this.btnOK = new Button();
            this.btnCheckShowNoMore = new CheckBox();
            this.lblInfo = new Label();
            this.linkMoreInfo = new LinkLabel();
            this.panelInfo.SuspendLayout();
            this.SuspendLayout();
            this.panelInfo.BorderStyle = BorderStyle.FixedSingle;
            this.panelInfo.Controls.Add(this.lblBanner);
            this.panelInfo.Controls.Add(this.imgInfo);
            this.panelInfo.EndColor = Color.Khaki;
            this.panelInfo.Location = new Point(8, 8);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new Size(330, 48);
            this.panelInfo.StartColor = Color.Cornsilk;
            this.panelInfo.TabIndex = 6;
            this.panelInfo.WatermarkSize = new Size(96, 96);
            this.lblBanner.BackColor = Color.Transparent;
            this.lblBanner.Font = new Font("Tahoma", 8.25F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(204)));
            this.lblBanner.Location = new Point(88, 15);
            this.lblBanner.Name = "lblBanner";
            this.lblBanner.Size = new Size(168, 16);
            this.lblBanner.TabIndex = 1;
            this.lblBanner.Text = "You Are Now in Edit Mode!";
            this.imgInfo.BackColor = Color.Transparent;
            this.imgInfo.Image = ((Image)(resources.GetObject("imgInfo.Image")));
            this.imgInfo.Location = new Point(8, 7);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new Size(32, 32);
            this.imgInfo.SizeMode = PictureBoxSizeMode.AutoSize;
            this.imgInfo.TabIndex = 0;
            this.imgInfo.TabStop = false;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.FlatStyle = FlatStyle.System;
            this.btnOK.Location = new Point(262, 214);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&Close";
            this.btnCheckShowNoMore.Checked = true;
            this.btnCheckShowNoMore.CheckState = CheckState.Checked;
            this.btnCheckShowNoMore.FlatStyle = FlatStyle.System;
            this.btnCheckShowNoMore.Location = new Point(16, 176);
            this.btnCheckShowNoMore.Name = "btnCheckShowNoMore";
            this.btnCheckShowNoMore.Size = new Size(176, 24);
            this.btnCheckShowNoMore.TabIndex = 8;
            this.btnCheckShowNoMore.Text = "Do not remind me this any more";
            this.lblInfo.FlatStyle = FlatStyle.System;
            this.lblInfo.Location = new Point(16, 95);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(312, 56);
            this.lblInfo.TabIndex = 9;
            this.lblInfo.Text = "You switched to edit mode. Now you can modify this dictionary. You can now add, delete and edit entries. Almost all features from the normal mode are present here, however the letter bar is disabled.";
            this.linkMoreInfo.FlatStyle = FlatStyle.System;
            this.linkMoreInfo.Location = new Point(70, 133);
            this.linkMoreInfo.Name = "linkMoreInfo";
            this.linkMoreInfo.Size = new Size(104, 16);
            this.linkMoreInfo.TabIndex = 10;
            this.linkMoreInfo.TabStop = true;
            this.linkMoreInfo.Text = "Click here for help.";
            this.linkMoreInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkMoreInfo_LinkClicked);
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new Size(5, 14);
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(346, 246);
            this.Controls.Add(this.linkMoreInfo);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnCheckShowNoMore);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panelInfo);
            this.Font = new Font("Tahoma", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TEditModeInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Information";
            this.Closed += new EventHandler(this.TEditModeInfoForm_Closed);
            this.panelInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        private void TEditModeInfoForm_Closed(object sender, EventArgs e)
        {
            // Stores the inverse of the checkbox. The box starts checked, so closing without
            // touching it writes false and the reminder stays off, while unchecking it writes
            // true.
            frmMain.Unit.RegistryStore.WriteBool("Configuration", "Show Edit Mode Reminder", !this.btnCheckShowNoMore.Checked);
        }
        
        private void linkMoreInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/customize_twomodes.htm");
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool Disposing)
        {
            if (Disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(Disposing);
        }

        #region VCL to .NET Type Information
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class EditModeInfoFormFactory : ClassReference
        {
            public static TEditModeInfoForm.EditModeInfoFormFactory Instance;
            
            static EditModeInfoFormFactory()
            {
                Instance = new TEditModeInfoForm.EditModeInfoFormFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TEditModeInfoForm).TypeHandle);
            }
            
            public EditModeInfoFormFactory()
            {
                FInstanceTypeHandle = typeof(TEditModeInfoForm).TypeHandle;
            }
            
            public virtual object CreateInstance()
            {
                return new TEditModeInfoForm();
            }
        }
        #endregion VCL to .NET Type Information
    }
}
