/*
 * Shows a fixed dialog that collects a registration code. OK stays disabled until the code box has
 * text, and each button closes the form with its own dialog result: OK, Cancel or Yes. A nested
 * factory creates instances for code that builds forms by class reference. The static constructors
 * make sure the class constructor of Unit has run before the form is used.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace frmRegCode
{
	public class TRegForm : System.Windows.Forms.Form
  {
    private System.ComponentModel.Container components;
    private System.Windows.Forms.PictureBox imgLogo;
    private System.Windows.Forms.Label lblRegInfo;
    private System.Windows.Forms.Label lblRegCode;
    public System.Windows.Forms.TextBox editRegCode;
    private SteepValley.Windows.Forms.XPLine lineSeparator;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnBuyNow;
    private SteepValley.Windows.Forms.XPGradientPanel panelTipOfTheDay;
    private SteepValley.Windows.Forms.XPGradientPanel panelTipSeparator;
    private System.Windows.Forms.Label lblBanner;
    private System.Windows.Forms.PictureBox imgInfo;
    private System.Windows.Forms.HelpProvider HP;
    private System.Windows.Forms.LinkLabel linkRecoverInfo;
  
    private SteepValley.Windows.Forms.XPGradientPanel panelInfo2;
    /// <summary>
    /// The line style is set after InitializeComponent because the separator exists only once that
    /// has run. Focus then goes to the code box.
    /// </summary>
    public TRegForm()
		{
		  InitializeComponent();
		  lineSeparator.Appearance = SteepValley.Windows.Forms.XPLine.LineStyle.Unicolor;
		  editRegCode.Select();
    }


    private void InitializeComponent()
		{
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TRegForm));
      this.imgLogo = new System.Windows.Forms.PictureBox();
      this.lblRegInfo = new System.Windows.Forms.Label();
      this.lblRegCode = new System.Windows.Forms.Label();
      this.editRegCode = new System.Windows.Forms.TextBox();
      this.lineSeparator = new SteepValley.Windows.Forms.XPLine();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnBuyNow = new System.Windows.Forms.Button();
      this.panelTipOfTheDay = new SteepValley.Windows.Forms.XPGradientPanel();
      this.panelTipSeparator = new SteepValley.Windows.Forms.XPGradientPanel();
      this.lblBanner = new System.Windows.Forms.Label();
      this.panelInfo2 = new SteepValley.Windows.Forms.XPGradientPanel();
      this.imgInfo = new System.Windows.Forms.PictureBox();
      this.HP = new System.Windows.Forms.HelpProvider();
      this.linkRecoverInfo = new System.Windows.Forms.LinkLabel();
      this.panelTipOfTheDay.SuspendLayout();
      this.panelInfo2.SuspendLayout();
      this.SuspendLayout();
      // 
      // imgLogo
      // 
      this.imgLogo.BackColor = System.Drawing.Color.Transparent;
      this.imgLogo.Image = ((System.Drawing.Bitmap)(resources.GetObject("imgLogo.Image")));
      this.imgLogo.Location = new System.Drawing.Point(12, 8);
      this.imgLogo.Name = "imgLogo";
      this.imgLogo.Size = new System.Drawing.Size(32, 32);
      this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.imgLogo.TabIndex = 0;
      this.imgLogo.TabStop = false;
      // 
      // lblRegInfo
      // 
      this.lblRegInfo.BackColor = System.Drawing.Color.Transparent;
      this.lblRegInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.lblRegInfo.Location = new System.Drawing.Point(28, 6);
      this.lblRegInfo.Name = "lblRegInfo";
      this.lblRegInfo.Size = new System.Drawing.Size(416, 72);
      this.lblRegInfo.TabIndex = 1;
      this.lblRegInfo.Text = "Please enter your registration key code below exactly as it appear in the instruc" +
        "tions you recieved. If you haven\'t yet purchased a registration for Top Dictiona" +
        "ry Studio 2005, click \'Continue Unregistered\' button to continue your evaluation" +
        ", or click \'Buy Online Now\' to purchase a registration.";
      // 
      // lblRegCode
      // 
      this.lblRegCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblRegCode.Location = new System.Drawing.Point(64, 160);
      this.lblRegCode.Name = "lblRegCode";
      this.lblRegCode.Size = new System.Drawing.Size(104, 16);
      this.lblRegCode.TabIndex = 2;
      this.lblRegCode.Text = "&Registration Code:";
      // 
      // editRegCode
      // 
      this.HP.SetHelpString(this.editRegCode, "Provides a space for you to type your registration code.");
      this.editRegCode.Location = new System.Drawing.Point(64, 176);
      this.editRegCode.Name = "editRegCode";
      this.HP.SetShowHelp(this.editRegCode, true);
      this.editRegCode.Size = new System.Drawing.Size(456, 21);
      this.editRegCode.TabIndex = 3;
      this.editRegCode.Text = "";
      this.editRegCode.TextChanged += new System.EventHandler(this.editRegCode_TextChanged);
      // 
      // lineSeparator
      // 
      this.lineSeparator.BackColor = System.Drawing.Color.White;
      this.lineSeparator.Location = new System.Drawing.Point(56, 216);
      this.lineSeparator.Name = "lineSeparator";
      this.lineSeparator.Size = new System.Drawing.Size(480, 8);
      this.lineSeparator.TabIndex = 4;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Enabled = false;
      this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.HP.SetHelpString(this.btnOK, "Closes the dialog box and saves any changes you have made.");
      this.btnOK.Location = new System.Drawing.Point(64, 232);
      this.btnOK.Name = "btnOK";
      this.HP.SetShowHelp(this.btnOK, true);
      this.btnOK.TabIndex = 5;
      this.btnOK.Text = "&OK";
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.HP.SetHelpString(this.btnCancel, "Closes this dialog box without registering Top Dictionary Studio 2005.");
      this.btnCancel.Location = new System.Drawing.Point(144, 232);
      this.btnCancel.Name = "btnCancel";
      this.HP.SetShowHelp(this.btnCancel, true);
      this.btnCancel.Size = new System.Drawing.Size(120, 23);
      this.btnCancel.TabIndex = 6;
      this.btnCancel.Text = "&Continue Unregistered";
      // 
      // btnBuyNow
      // 
      this.btnBuyNow.DialogResult = System.Windows.Forms.DialogResult.Yes;
      this.btnBuyNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.HP.SetHelpString(this.btnBuyNow, "Launches Software Delivery Wizard which allows you to purchase Top Dictionary Stu" +
        "dio 2005 instantly.");
      this.btnBuyNow.Location = new System.Drawing.Point(416, 232);
      this.btnBuyNow.Name = "btnBuyNow";
      this.HP.SetShowHelp(this.btnBuyNow, true);
      this.btnBuyNow.Size = new System.Drawing.Size(104, 23);
      this.btnBuyNow.TabIndex = 7;
      this.btnBuyNow.Text = "&Buy Online Now...";
      // 
      // panelTipOfTheDay
      // 
      this.panelTipOfTheDay.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.imgLogo});
      this.panelTipOfTheDay.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelTipOfTheDay.EndColor = System.Drawing.Color.Orange;
      this.panelTipOfTheDay.Location = new System.Drawing.Point(0, 0);
      this.panelTipOfTheDay.Name = "panelTipOfTheDay";
      this.panelTipOfTheDay.Size = new System.Drawing.Size(56, 264);
      this.panelTipOfTheDay.StartColor = System.Drawing.Color.White;
      this.panelTipOfTheDay.TabIndex = 8;
      // 
      // panelTipSeparator
      // 
      this.panelTipSeparator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(166)), ((System.Byte)(177)), ((System.Byte)(85)));
      this.panelTipSeparator.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(166)), ((System.Byte)(177)), ((System.Byte)(85)));
      this.panelTipSeparator.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
      this.panelTipSeparator.Location = new System.Drawing.Point(56, 48);
      this.panelTipSeparator.Name = "panelTipSeparator";
      this.panelTipSeparator.Size = new System.Drawing.Size(488, 3);
      this.panelTipSeparator.StartColor = System.Drawing.Color.White;
      this.panelTipSeparator.TabIndex = 9;
      // 
      // lblBanner
      // 
      this.lblBanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.lblBanner.BackColor = System.Drawing.Color.White;
      this.lblBanner.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.lblBanner.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(166)), ((System.Byte)(177)), ((System.Byte)(85)));
      this.lblBanner.Location = new System.Drawing.Point(64, 8);
      this.lblBanner.Name = "lblBanner";
      this.lblBanner.Size = new System.Drawing.Size(264, 40);
      this.lblBanner.TabIndex = 10;
      this.lblBanner.Text = "Registration Code";
      // 
      // panelInfo2
      // 
      this.panelInfo2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelInfo2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                              this.imgInfo,
                                                                              this.lblRegInfo});
      this.panelInfo2.EndColor = System.Drawing.Color.Khaki;
      this.panelInfo2.Location = new System.Drawing.Point(64, 64);
      this.panelInfo2.Name = "panelInfo2";
      this.panelInfo2.Size = new System.Drawing.Size(456, 84);
      this.panelInfo2.StartColor = System.Drawing.Color.Cornsilk;
      this.panelInfo2.TabIndex = 50;
      this.panelInfo2.WatermarkSize = new System.Drawing.Size(64, 64);
      // 
      // imgInfo
      // 
      this.imgInfo.BackColor = System.Drawing.Color.Transparent;
      this.imgInfo.Image = ((System.Drawing.Bitmap)(resources.GetObject("imgInfo.Image")));
      this.imgInfo.Location = new System.Drawing.Point(5, 5);
      this.imgInfo.Name = "imgInfo";
      this.imgInfo.Size = new System.Drawing.Size(16, 16);
      this.imgInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.imgInfo.TabIndex = 38;
      this.imgInfo.TabStop = false;
      // 
      // linkRecoverInfo
      // 
      this.linkRecoverInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.HP.SetHelpString(this.linkRecoverInfo, "Click here if you purchased Top Dictionary Studio 2005, but you lost your Registr" +
        "ation Code.");
      this.linkRecoverInfo.Location = new System.Drawing.Point(368, 16);
      this.linkRecoverInfo.Name = "linkRecoverInfo";
      this.HP.SetShowHelp(this.linkRecoverInfo, true);
      this.linkRecoverInfo.Size = new System.Drawing.Size(152, 16);
      this.linkRecoverInfo.TabIndex = 51;
      this.linkRecoverInfo.TabStop = true;
      this.linkRecoverInfo.Text = "Recover lost registration info";
      this.linkRecoverInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRecoverInfo_LinkClicked);
      // 
      // TRegForm
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.BackColor = System.Drawing.Color.White;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(530, 264);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.linkRecoverInfo,
                                                                  this.panelInfo2,
                                                                  this.lblBanner,
                                                                  this.panelTipSeparator,
                                                                  this.panelTipOfTheDay,
                                                                  this.btnBuyNow,
                                                                  this.btnCancel,
                                                                  this.btnOK,
                                                                  this.lineSeparator,
                                                                  this.editRegCode,
                                                                  this.lblRegCode});
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TRegForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "User Registration";
      this.panelTipOfTheDay.ResumeLayout(false);
      this.panelInfo2.ResumeLayout(false);
      this.ResumeLayout(false);

    }



    private void editRegCode_TextChanged(object sender, System.EventArgs e)
    {
      // Any non-empty text enables OK, even whitespace alone. Clearing the box disables OK again,
      // as it starts out in InitializeComponent.
      btnOK.Enabled = editRegCode.Text != "";
    }

	  private void linkRecoverInfo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
		  frmMain.Unit.OpenURL("http://store.esellerate.net/store/support/");
	  }

  	protected override void Dispose(bool Disposing)
	  {
      if (Disposing)
        if (components != null)
          components.Dispose();
      base.Dispose(Disposing);
    }

    /// <summary>
    /// Runs the class constructor of Unit before this form is first used.
    /// </summary>
    static TRegForm() 
    {
		    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	  }

    [System.CLSCompliant(false), ComVisible(false)]
    public class ClassFactory : Borland.Delphi.System.ClassReference
    {
      public static TRegForm.ClassFactory Instance;

      public ClassFactory()
      {
        FInstanceTypeHandle = typeof(TRegForm).TypeHandle;
      }

      /// <summary>
      /// Creates the shared Instance, then runs the static constructor of TRegForm, so Unit is
      /// initialized as well.
      /// </summary>
      static ClassFactory()
      {
        Instance = new TRegForm.ClassFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRegForm).TypeHandle);
      }

      public virtual object CreateForm()
      {
        return new TRegForm();
      }
    }
  }
}
