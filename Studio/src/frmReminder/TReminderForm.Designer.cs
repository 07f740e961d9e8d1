using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace frmReminder
{
    #region PrimaryClasses

public class TReminderForm : System.Windows.Forms.Form
{
	private System.ComponentModel.Container components;
	private SteepValley.Windows.Forms.XPGradientPanel panelInfo;
	private System.Windows.Forms.PictureBox imgInfo;
	private System.Windows.Forms.Label lblBanner;
	private System.Windows.Forms.Button btnOK;
	private System.Windows.Forms.CheckBox btnCheckShowNoMore;
	private System.Windows.Forms.Label lblInfo;
    private System.Windows.Forms.LinkLabel linkMoreInfo;

    #region DelphiIDEDesignerSupport

    private void InitializeComponent() 
    { 
    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TReminderForm)); 
    panelInfo = new SteepValley.Windows.Forms.XPGradientPanel(); 
    lblBanner = new System.Windows.Forms.Label(); 
    imgInfo = new System.Windows.Forms.PictureBox(); 
    btnOK = new System.Windows.Forms.Button(); 
    btnCheckShowNoMore = new System.Windows.Forms.CheckBox(); 
    lblInfo = new System.Windows.Forms.Label(); 
    linkMoreInfo = new System.Windows.Forms.LinkLabel(); 
    panelInfo.SuspendLayout(); 
    this.SuspendLayout(); 

    //  
    //panelInfo 
    // 
    panelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; 
    panelInfo.Controls.Add(lblBanner); 
    panelInfo.Controls.Add(imgInfo); 
    panelInfo.EndColor = System.Drawing.Color.Khaki; 
    panelInfo.Location = new System.Drawing.Point(8, 8); 
    panelInfo.Name = "panelInfo"; 
    panelInfo.Size = new System.Drawing.Size(330, 48); 
    panelInfo.StartColor = System.Drawing.Color.Cornsilk; 
    panelInfo.TabIndex = 5;
    panelInfo.WatermarkSize = new System.Drawing.Size(96, 96); 

    // 
    // lblBanner 
    // 
    lblBanner.BackColor = System.Drawing.Color.Transparent; 
    lblBanner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204))); 
    lblBanner.Location = new System.Drawing.Point(72, 15); 
    lblBanner.Name = "lblBanner"; 
    lblBanner.Size = new System.Drawing.Size(200, 16); 
    lblBanner.TabIndex = 1; 
    lblBanner.Text = "Dictionaries Auto Switching is ON!"; 

    // 
    // imgInfo 
    // 
    imgInfo.BackColor = System.Drawing.Color.Transparent; 
    imgInfo.Image = resources.GetObject("imgInfo.Image") as System.Drawing.Image; 
    imgInfo.Location = new System.Drawing.Point(8, 7); 
    imgInfo.Name = "imgInfo"; 
    imgInfo.Size = new System.Drawing.Size(32, 32); 
    imgInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize; 
    imgInfo.TabIndex = 0; 
    imgInfo.TabStop = false; 

    // 
    // btnOK 
    // 
    btnOK.DialogResult = System.Windows.Forms.DialogResult.OK; 
    btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System; 
    btnOK.Location = new System.Drawing.Point(262, 214); 
    btnOK.Name = "btnOK"; 
    btnOK.TabIndex = 6; 
    btnOK.Text = "&Close"; 

    // 
    // btnCheckShowNoMore 
    // 
    btnCheckShowNoMore.Checked = true; 
    btnCheckShowNoMore.CheckState = System.Windows.Forms.CheckState.Checked; 
    btnCheckShowNoMore.FlatStyle = System.Windows.Forms.FlatStyle.System; 
    btnCheckShowNoMore.Location = new System.Drawing.Point(20, 176); 
    btnCheckShowNoMore.Name = "btnCheckShowNoMore"; 
    btnCheckShowNoMore.Size = new System.Drawing.Size(176, 24); 
    btnCheckShowNoMore.TabIndex = 7; 
    btnCheckShowNoMore.Text = "Do not remind me this any more"; 

    // 
    // lblInfo 
    // 
    lblInfo.FlatStyle = System.Windows.Forms.FlatStyle.System; 
    lblInfo.Location = new System.Drawing.Point(20, 88); 
    lblInfo.Name = "lblInfo"; 
    lblInfo.Size = new System.Drawing.Size(306, 56); 
    lblInfo.TabIndex = 8; 
    lblInfo.Text = "Top Dictionary has automaticlly changed the active dictionary to the one which is associated to your current input language. To configure or disable this feature, go to Options."; 

    // 
    // linkMoreInfo 
    // 
    linkMoreInfo.FlatStyle = System.Windows.Forms.FlatStyle.System; 
    linkMoreInfo.Location = new System.Drawing.Point(17, 128); 
    linkMoreInfo.Name = "linkMoreInfo"; 
    linkMoreInfo.Size = new System.Drawing.Size(168, 16); 
    linkMoreInfo.TabIndex = 9; 
    linkMoreInfo.TabStop = true; 
    linkMoreInfo.Text = "Click here for more information."; 
    linkMoreInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMoreInfo_Click); 

    // 
    // TReminderForm 
    // 
    this.AcceptButton = btnOK; 
    this.AutoScaleBaseSize = new System.Drawing.Size(5, 14); 
    this.CancelButton = btnOK; 
    this.ClientSize = new System.Drawing.Size(346, 246); 
    this.Controls.Add(linkMoreInfo); 
    this.Controls.Add(lblInfo); 
    this.Controls.Add(btnCheckShowNoMore); 
    this.Controls.Add(btnOK); 
    this.Controls.Add(panelInfo); 
    this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204))); 
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog; 
    this.MaximizeBox = false; 
    this.MinimizeBox = false; 
    this.Name = "TReminderForm"; 
    this.ShowInTaskbar = false; 
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen; 
    this.Text = "Information"; 
    this.Closed += new System.EventHandler(this.Form_Closed); 
    panelInfo.ResumeLayout(false); 
    this.ResumeLayout(false); 
    } 
    #endregion 

    #region DelphiConverterMethods

    private void Form_Closed(object Sender, EventArgs pEvent) 
    { 
    frmMain.Unit.RegistryStore.WriteBool("Configuration", "Show Dictionaries Auto Switching Reminder", !btnCheckShowNoMore.Checked); 
    } 

    private void linkMoreInfo_Click(object Sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs pEvent) 
    { 
    System.Windows.Forms.Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/using_opendict_autoswitch.htm"); 
    } 

    protected override void Dispose(Boolean Disposing) 
    { 
    if (Disposing && (components != null))
    components.Dispose(); 
    base.Dispose(Disposing); 
    } 

    #endregion 

    public TReminderForm()
    {
    InitializeComponent();
    btnOK.Select();
    }

    static TReminderForm()
    {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [global::System.CLSCompliantAttribute(false)] 
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)] 
    public class ReminderFormFactory : global::Borland.Delphi.System.ClassReference
    {
    	public static TReminderForm.ReminderFormFactory Instance;

    	public ReminderFormFactory()
    	{
    	this.FInstanceTypeHandle = typeof(TReminderForm).TypeHandle;
    	}

    	static ReminderFormFactory()
    	{
    		Instance = new TReminderForm.ReminderFormFactory();
    		global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TReminderForm).TypeHandle);
    	}

    	public virtual object CreateInstance()
    	{
    	return new TReminderForm();
    	}
    }
}

#endregion 
}
