/*
 * Provides a topmost find dialog whose Find Next button passes the trimmed search text and option
 * flags to the main form's FindInDef. The dialog stays open, so the user can search again. Each
 * control carries popup help text through a HelpProvider, the Help button opens a topic in the
 * edition's help file, and the nested factory creates the form through a class reference.
 */
namespace frmFind
{
    using Borland.Delphi;
    using Borland.Vcl.SysUtils;
    using Infragistics.Win.UltraWinEditors;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi.System;
    
    public class TFindForm : Form
    {
        private Label lblFindWhat;
        private UltraTextEditor editFind;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox grpBox;
        private CheckBox btnCheckWhole;
        private Button btnHelp;
        private CheckBox btnCheckCase;
        private HelpProvider _HelpProvider;
        public string HelpFile;
        private System.ComponentModel.Container components = null;
        
        public TFindForm()
        {
            this.InitializeComponent();
            // Copies the form's Tahoma font onto the editor after layout so the editor matches the
            // rest of the dialog; focus then starts in the text box.
            this.editFind.Font = new Font(this.Font, this.Font.Style);
            this.editFind.Select();
        }
        
        static TFindForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        private void InitializeComponent()
        {
            this.lblFindWhat = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.grpBox = new GroupBox();
            this.btnCheckCase = new CheckBox();
            this.btnCheckWhole = new CheckBox();
            this.btnHelp = new Button();
            this.editFind = new UltraTextEditor();
            this._HelpProvider = new HelpProvider();
            this.grpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editFind)).BeginInit();
            this.SuspendLayout();
            this.lblFindWhat.FlatStyle = FlatStyle.System;
            this.lblFindWhat.Location = new Point(8, 15);
            this.lblFindWhat.Name = "lblFindWhat";
            this.lblFindWhat.Size = new Size(64, 16);
            this.lblFindWhat.TabIndex = 0;
            this.lblFindWhat.Text = "Find What:";
            this.btnOK.FlatStyle = FlatStyle.System;
            this._HelpProvider.SetHelpString(this.btnOK, "Finds the next instance of the text specified in Find What.");
            this.btnOK.Location = new Point(282, 12);
            this.btnOK.Name = "btnOK";
            this._HelpProvider.SetShowHelp(this.btnOK, true);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&Find Next";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatStyle = FlatStyle.System;
            this._HelpProvider.SetHelpString(this.btnCancel, "Closes the dialog box without saving any changes you have made.");
            this.btnCancel.Location = new Point(282, 42);
            this.btnCancel.Name = "btnCancel";
            this._HelpProvider.SetShowHelp(this.btnCancel, true);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.grpBox.Controls.Add(btnCheckCase);
            this.grpBox.Controls.Add(btnCheckWhole);
            this.grpBox.FlatStyle = FlatStyle.System;
            this.grpBox.Location = new Point(8, 40);
            this.grpBox.Name = "grpBox";
            this.grpBox.Size = new Size(264, 72);
            this.grpBox.TabIndex = 4;
            this.grpBox.TabStop = false;
            this.grpBox.Text = "Options";
            this.btnCheckCase.FlatStyle = FlatStyle.System;
            this._HelpProvider.SetHelpString(this.btnCheckCase, "Finds only text with uppercase and lowercase characters as specified in Find What.");
            this.btnCheckCase.Location = new Point(8, 41);
            this.btnCheckCase.Name = "btnCheckCase";
            this._HelpProvider.SetShowHelp(this.btnCheckCase, true);
            this.btnCheckCase.Size = new Size(248, 24);
            this.btnCheckCase.TabIndex = 1;
            this.btnCheckCase.Text = "Match &Case";
            this.btnCheckWhole.FlatStyle = FlatStyle.System;
            this._HelpProvider.SetHelpString(this.btnCheckWhole, "Specifies whether you want to search for whole word occurences of the text typed in Find What box.");
            this.btnCheckWhole.Location = new Point(8, 17);
            this.btnCheckWhole.Name = "btnCheckWhole";
            this._HelpProvider.SetShowHelp(this.btnCheckWhole, true);
            this.btnCheckWhole.Size = new Size(248, 24);
            this.btnCheckWhole.TabIndex = 0;
            this.btnCheckWhole.Text = "Match Whole &Words Only";
            this.btnHelp.FlatStyle = FlatStyle.System;
            this._HelpProvider.SetHelpString(this.btnHelp, "Shows extended help information.");
            this.btnHelp.Location = new Point(282, 86);
            this.btnHelp.Name = "btnHelp";
            this._HelpProvider.SetShowHelp(this.btnHelp, true);
            this.btnHelp.TabIndex = 5;
            this.btnHelp.Text = "&Help...";
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            this._HelpProvider.SetHelpString(this.editFind, "Provides a space for you to type the text you want to find.");
            this.editFind.Location = new Point(65, 15);
            this.editFind.Name = "editFind";
            this._HelpProvider.SetShowHelp(this.editFind, true);
            this.editFind.Size = new Size(208, 22);
            this.editFind.TabIndex = 6;
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new Size(5, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(368, 120);
            this.Controls.Add(editFind);
            this.Controls.Add(btnHelp);
            this.Controls.Add(grpBox);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOK);
            this.Controls.Add(lblFindWhat);
            this.Font = new Font("Tahoma", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TFindForm";
            this.ShowInTaskbar = false;
            this.Text = "Find in This Definition";
            this.TopMost = true;
            this.grpBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editFind)).EndInit();
            this.ResumeLayout(false);
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Flags start at None. Match Case sets MatchCase and Whole Words ORs in WholeWord, so
            // both checked gives MatchCase | WholeWord and neither checked leaves None.
            RichTextBoxFinds TextFinds = RichTextBoxFinds.None;
            if (this.btnCheckCase.Checked == true)
            {
                TextFinds = RichTextBoxFinds.MatchCase;
            }
            if (this.btnCheckWhole.Checked == true)
            {
                TextFinds = TextFinds | RichTextBoxFinds.WholeWord;
            }
            // Leading and trailing spaces are trimmed, so "  cat " is searched as "cat". btnOK
            // sets no DialogResult, so the dialog stays open after each search.
            frmMain.Unit.MainForm.FindInDef(Borland.Vcl.SysUtils.Unit.Trim(this.editFind.Text), TextFinds);
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The topic path joins the lowercased help file name with an in-file page, so
            // "Tool.chm" gives "tool.chm::/finddialog.htm".
            Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/finddialog.htm");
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
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class FindFormFactory : ClassReference
        {
            public static TFindForm.FindFormFactory Instance;
            
            static FindFormFactory()
            {
                Instance = new TFindForm.FindFormFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TFindForm).TypeHandle);
            }
            
            public FindFormFactory()
            {
                FInstanceTypeHandle = typeof(TFindForm).TypeHandle;
            }
            
            public virtual object CreateInstance()
            {
                return new TFindForm();
            }
        }
        #endregion VCL to .NET Type Information
    }
}
