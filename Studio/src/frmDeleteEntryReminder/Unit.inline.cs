/*
 * Shows a fixed-size confirmation dialog before a dictionary entry is deleted: Yes, or the Enter
 * key, closes it with DialogResult.OK, and No, or the Escape key, closes it with Cancel. When the
 * form closes, it saves the "do not remind" checkbox as a Boolean in the registry store. A nested
 * factory gives a shared way to create new instances of the form.
 */
namespace frmDeleteEntryReminder
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using frmMain;
    using SteepValley.Windows.Forms;

    public class TRemindDeleteForm : System.Windows.Forms.Form
        {

        private System.ComponentModel.Container components;
        private SteepValley.Windows.Forms.XPGradientPanel panelInfo;
        private System.Windows.Forms.Label lblBanner;
        private System.Windows.Forms.PictureBox imgInfo;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.CheckBox btnCheckShowNoMore;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnYes;
        private SteepValley.Windows.Forms.XPLine lineSeparator;

        // type definitions
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class FormFactory : Borland.Delphi.System.ClassReference
        {
            /// <summary>
            /// Shared factory instance, created once when the factory type is initialised.
            /// </summary>
            public static frmDeleteEntryReminder.TRemindDeleteForm.FormFactory Instance = new frmDeleteEntryReminder.TRemindDeleteForm.FormFactory();

            public FormFactory() {
                // Records this form's type handle in the field inherited from ClassReference.
                FInstanceTypeHandle = typeof(TRemindDeleteForm).TypeHandle;
            }
            static FormFactory() {
                // Runs the form's static constructor before the factory is used, which in turn
                // runs Unit's.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRemindDeleteForm).TypeHandle);
            }

            public virtual object CreateForm() {
                frmDeleteEntryReminder.TRemindDeleteForm Result = new frmDeleteEntryReminder.TRemindDeleteForm();
                return Result;
            }
        }

        static TRemindDeleteForm() {
            // Makes sure Unit's static initialisation has run before any form is built.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TRemindDeleteForm() {
            //
            // Required for Windows Form Designer support
            //
            components = null;
            InitializeComponent();
        }
        protected override void Dispose( bool Disposing ) {
            if( Disposing ) {
                // Nothing in this class assigns components, so it stays null and this check skips
                // the call.
                if( components != null ) components.Dispose();
            }
            base.Dispose( Disposing );
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDeleteEntryReminder.TRemindDeleteForm));
            this.panelInfo = new SteepValley.Windows.Forms.XPGradientPanel();
            this.lblBanner = new System.Windows.Forms.Label();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnCheckShowNoMore = new System.Windows.Forms.CheckBox();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.lineSeparator = new SteepValley.Windows.Forms.XPLine();
            this.panelInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInfo
            // 
            this.panelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInfo.Controls.Add(this.lblBanner);
            this.panelInfo.Controls.Add(this.imgInfo);
            this.panelInfo.EndColor = System.Drawing.Color.Khaki;
            this.panelInfo.Location = new System.Drawing.Point(8, 8);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(330, 48);
            this.panelInfo.StartColor = System.Drawing.Color.Cornsilk;
            this.panelInfo.TabIndex = 6;
            this.panelInfo.WatermarkSize = new System.Drawing.Size(96, 96);
            // 
            // lblBanner
            // 
            this.lblBanner.BackColor = System.Drawing.Color.Transparent;
            this.lblBanner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lblBanner.Location = new System.Drawing.Point(104, 15);
            this.lblBanner.Name = "lblBanner";
            this.lblBanner.Size = new System.Drawing.Size(144, 16);
            this.lblBanner.TabIndex = 1;
            this.lblBanner.Text = "Confirm Entry Deleting";
            // 
            // imgInfo
            // 
            this.imgInfo.BackColor = System.Drawing.Color.Transparent;
            this.imgInfo.Image = resources.GetObject("imgInfo.Image") as Image;
            this.imgInfo.Location = new System.Drawing.Point(8, 7);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new System.Drawing.Size(32, 32);
            this.imgInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgInfo.TabIndex = 0;
            this.imgInfo.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblInfo.Location = new System.Drawing.Point(21, 90);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(304, 48);
            this.lblInfo.TabIndex = 9;
            this.lblInfo.Text = "Are you sure you want to delete this entry? When you delete entry it will not lon" +
                "ger exists in this dictionary even if you click the \'Reject Changes\' button.";
            // 
            // btnCheckShowNoMore
            // 
            this.btnCheckShowNoMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCheckShowNoMore.Location = new System.Drawing.Point(21, 160);
            this.btnCheckShowNoMore.Name = "btnCheckShowNoMore";
            this.btnCheckShowNoMore.Size = new System.Drawing.Size(176, 24);
            this.btnCheckShowNoMore.TabIndex = 10;
            this.btnCheckShowNoMore.Text = "Do not remind me this any more";
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNo.Location = new System.Drawing.Point(264, 213);
            this.btnNo.Name = "btnNo";
            this.btnNo.TabIndex = 11;
            this.btnNo.Text = "&No";
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnYes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnYes.Location = new System.Drawing.Point(184, 213);
            this.btnYes.Name = "btnYes";
            this.btnYes.TabIndex = 12;
            this.btnYes.Text = "&Yes";
            // 
            // lineSeparator
            // 
            this.lineSeparator.BackColor = System.Drawing.SystemColors.Control;
            this.lineSeparator.Location = new System.Drawing.Point(0, 198);
            this.lineSeparator.Name = "lineSeparator";
            this.lineSeparator.Size = new System.Drawing.Size(352, 8);
            this.lineSeparator.TabIndex = 13;
            // 
            // TRemindDeleteForm
            // 
            this.AcceptButton = this.btnYes;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.btnNo;
            this.ClientSize = new System.Drawing.Size(346, 246);
            this.Controls.Add(this.lineSeparator);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnCheckShowNoMore);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.panelInfo);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(0, 139);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TRemindDeleteForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Confirm Entry Deleting";
            this.Closed += new EventHandler(this.TRemindDeleteForm_Closed);
            this.panelInfo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.lineSeparator.Appearance = SteepValley.Windows.Forms.XPLine.LineStyle.ThreeDimensional;
            this.btnYes.Select();
        }
        #endregion

        private void TRemindDeleteForm_Closed(object sender, System.EventArgs e) {
            // This handler runs on every close, by Yes, No, Escape or the close box, so the
            // checkbox is saved even when the deletion is declined. The stored value is negated:
            // ticking the box writes false for "Show Delete Entry Reminder", and leaving it clear
            // writes true.
            frmMain.Unit.RegistryStore.WriteBool("Configuration", "Show Delete Entry Reminder", !btnCheckShowNoMore.Checked);
        }

    }

}
