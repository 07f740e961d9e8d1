/*
 * Runs a five-page wizard that uploads one dictionary file to a publishing service over FTP: the
 * pages are license, confirm dictionary, publisher details, summary, then publish. On load,
 * LoadSettings reads and decrypts the FTP host, login and start directory from the registry.
 * Wizard1_BeforePageDisplayed blocks navigation on a file-size limit or on missing publisher
 * fields, and Wizard1_AfterPageDisplayed prepares each page as it appears. Reaching the last page
 * calls StartPublish, which zips the dictionary into the TEMP folder and then queues
 * UploadInBackground on the thread pool. DictName must hold the full dictionary path before the
 * form loads.
 */
namespace frmPublish
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.Resources;
	using System.Threading;
	using System.IO;
	using Borland.Vcl.Classes;
	using IdComponent;
	using IdFTP;
	using IdFTPCommon;
	using Dalvibex.EnDeCrypt;
	using C1.C1Zip;
	using SteepValley.Windows.Forms;
	using static Borland.Vcl.SysUtils.Unit;
	
	public class TPublishForm : Form
	{
		
		private System.ComponentModel.Container defaultLocalizer;
		private WizardControl.Wizard PublishWizard;
		private WizardControl.WizardPage pageLicense;
		private System.Windows.Forms.TextBox memoLicense;
		private System.Windows.Forms.RadioButton btnRadioAccept;
		private System.Windows.Forms.RadioButton btnradioDecline;
		private WizardControl.WizardPage pageConfirmDict;
		private System.Windows.Forms.GroupBox grpBoxDictToPublish;
		private System.Windows.Forms.PictureBox imgDictLogo;
		private System.Windows.Forms.Label lblInfoDictName;
		private System.Windows.Forms.Label lblDictName;
		private System.Windows.Forms.Label lblInfoDictlocation;
		private System.Windows.Forms.Label lblDictLocation;
		private System.Windows.Forms.Label lblDictInfo;
		private System.Windows.Forms.GroupBox grpBoxLocation;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.PictureBox imgDictLocation;
		private System.Windows.Forms.ComboBox comboLocation;
		private XPGradientPanel panelInfo;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lblInfo;
		private WizardControl.WizardPage pageInfo;
		private System.Windows.Forms.Label lblPubName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor editPubName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor editPubEmail;
		private System.Windows.Forms.Label lblPubEmail;
		private System.Windows.Forms.Label lblNotes;
		private System.Windows.Forms.TextBox memoNotes;
		private WizardControl.WizardPage pageSummary;
		private System.Windows.Forms.Label lblCurrentSettings;
		private System.Windows.Forms.Label lblSummaryInfo;
		private WizardControl.WizardPage pagePublish;
		private System.Windows.Forms.Label lblPleaseWait;
		private System.Windows.Forms.Label lblStatusInfo;
		private System.Windows.Forms.ProgressBar PubProgress;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.TextBox memoSummary;
		private System.Windows.Forms.PictureBox imgPublishLogo;
		private System.Windows.Forms.PictureBox imgPubLogo;
		private System.Windows.Forms.HelpProvider HelpProvider1;
		/// <summary>
		/// Ticks every 1000 ms while an upload is running and steps PubProgress as a looping busy
		/// indicator, because the upload reports no byte progress.
		/// </summary>
		private System.Windows.Forms.Timer Timer1;
		private Label lblSuccInfo;
		
		/// <summary>
		/// The pages are added to PublishWizard in the order they are shown. Timer1 is created
		/// inside the defaultLocalizer container, so disposing that container in Dispose also
		/// disposes the timer.
		/// </summary>
		private void InitializeComponent()
		{
			this.defaultLocalizer = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TPublishForm));
			this.PublishWizard = new WizardControl.Wizard();
			this.pageLicense = new WizardControl.WizardPage();
			this.btnradioDecline = new System.Windows.Forms.RadioButton();
			this.btnRadioAccept = new System.Windows.Forms.RadioButton();
			this.memoLicense = new System.Windows.Forms.TextBox();
			this.pageConfirmDict = new WizardControl.WizardPage();
			this.panelInfo = new XPGradientPanel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblInfo = new System.Windows.Forms.Label();
			this.grpBoxLocation = new System.Windows.Forms.GroupBox();
			this.comboLocation = new System.Windows.Forms.ComboBox();
			this.imgDictLocation = new System.Windows.Forms.PictureBox();
			this.lblLocation = new System.Windows.Forms.Label();
			this.grpBoxDictToPublish = new System.Windows.Forms.GroupBox();
			this.lblDictInfo = new System.Windows.Forms.Label();
			this.lblDictLocation = new System.Windows.Forms.Label();
			this.lblInfoDictlocation = new System.Windows.Forms.Label();
			this.lblDictName = new System.Windows.Forms.Label();
			this.lblInfoDictName = new System.Windows.Forms.Label();
			this.imgDictLogo = new System.Windows.Forms.PictureBox();
			this.pageInfo = new WizardControl.WizardPage();
			this.imgPubLogo = new System.Windows.Forms.PictureBox();
			this.memoNotes = new System.Windows.Forms.TextBox();
			this.lblNotes = new System.Windows.Forms.Label();
			this.editPubEmail = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPubEmail = new System.Windows.Forms.Label();
			this.editPubName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPubName = new System.Windows.Forms.Label();
			this.pageSummary = new WizardControl.WizardPage();
			this.memoSummary = new System.Windows.Forms.TextBox();
			this.lblCurrentSettings = new System.Windows.Forms.Label();
			this.lblSummaryInfo = new System.Windows.Forms.Label();
			this.pagePublish = new WizardControl.WizardPage();
			this.lblSuccInfo = new System.Windows.Forms.Label();
			this.imgPublishLogo = new System.Windows.Forms.PictureBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.PubProgress = new System.Windows.Forms.ProgressBar();
			this.lblStatusInfo = new System.Windows.Forms.Label();
			this.lblPleaseWait = new System.Windows.Forms.Label();
			this.Timer1 = new System.Windows.Forms.Timer(this.defaultLocalizer);
			this.HelpProvider1 = new System.Windows.Forms.HelpProvider();
			this.Button1 = new System.Windows.Forms.Button();
			this.PublishWizard.SuspendLayout();
			this.pageLicense.SuspendLayout();
			this.pageConfirmDict.SuspendLayout();
			this.panelInfo.SuspendLayout();
			this.grpBoxLocation.SuspendLayout();
			this.grpBoxDictToPublish.SuspendLayout();
			this.pageInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.editPubEmail)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.editPubName)).BeginInit();
			this.pageSummary.SuspendLayout();
			this.pagePublish.SuspendLayout();
			this.SuspendLayout();
			//
			//PublishWizard
			//
			this.PublishWizard.BannerBitmap = (System.Drawing.Image) (resources.GetObject("PublishWizard.BannerBitmap"));
			this.PublishWizard.Controls.Add(this.pageLicense);
			this.PublishWizard.Controls.Add(this.pageConfirmDict);
			this.PublishWizard.Controls.Add(this.pageInfo);
			this.PublishWizard.Controls.Add(this.pageSummary);
			this.PublishWizard.Controls.Add(this.pagePublish);
			this.PublishWizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PublishWizard.Location = new System.Drawing.Point(0, 0);
			this.PublishWizard.Name = "PublishWizard";
			this.PublishWizard.TabIndex = 0;
			this.PublishWizard.Title = "Publish Dictionary Online";
			this.PublishWizard.WelcomeBitmap = (System.Drawing.Image) (resources.GetObject("PublishWizard.WelcomeBitmap"));
			this.PublishWizard.WelcomeText = "This wizard will allow you to publish dictionary to the Online Dictionary Gallery" + ", the place where thousands of people have access and can download your dictiona" + "ry. The perfect way to advertise your work. You have to be connected to Internet" + " upon pulishing. ";
			this.PublishWizard.BeforePageDisplayed += new WizardControl.Wizard.BeforePageDisplayedEventHandler(this.Wizard1_BeforePageDisplayed);
			this.PublishWizard.AfterPageDisplayed += new WizardControl.Wizard.AfterPageDisplayedEventHandler(this.Wizard1_AfterPageDisplayed);
			//
			//pageLicense
			//
			this.pageLicense.Controls.Add(this.btnradioDecline);
			this.pageLicense.Controls.Add(this.btnRadioAccept);
			this.pageLicense.Controls.Add(this.memoLicense);
			this.pageLicense.Description = "Please read the following license agreement carefully ";
			this.pageLicense.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) (204));
			this.pageLicense.Heading = "License Agreement";
			this.pageLicense.Location = new System.Drawing.Point(21, 71);
			this.pageLicense.Name = "pageLicense";
			this.pageLicense.Size = new System.Drawing.Size(456, 230);
			this.pageLicense.TabIndex = 0;
			//
			//btnradioDecline
			//
			this.btnradioDecline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.HelpProvider1.SetHelpString((System.Windows.Forms.Control) this.btnradioDecline, "Check to not accept the License Agreement.");
			this.btnradioDecline.Location = new System.Drawing.Point(24, 212);
			this.btnradioDecline.Name = "btnradioDecline";
			this.HelpProvider1.SetShowHelp((System.Windows.Forms.Control) this.btnradioDecline, true);
			this.btnradioDecline.Size = new System.Drawing.Size(272, 16);
			this.btnradioDecline.TabIndex = 2;
			this.btnradioDecline.Text = "I do not accept the terms in the license agreement";
			this.btnradioDecline.Click += new System.EventHandler(this.btnradioDecline_Click);
			//
			//btnRadioAccept
			//
			this.btnRadioAccept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.HelpProvider1.SetHelpString((System.Windows.Forms.Control) this.btnRadioAccept, "Check to accept the License Agreement.");
			this.btnRadioAccept.Location = new System.Drawing.Point(24, 193);
			this.btnRadioAccept.Name = "btnRadioAccept";
			this.HelpProvider1.SetShowHelp((System.Windows.Forms.Control) this.btnRadioAccept, true);
			this.btnRadioAccept.Size = new System.Drawing.Size(240, 16);
			this.btnRadioAccept.TabIndex = 1;
			this.btnRadioAccept.Text = "I accept the terms in the license agreement";
			this.btnRadioAccept.Click += new System.EventHandler(this.btnRadioAccept_Click);
			//
			//memoLicense
			//
			this.memoLicense.BackColor = System.Drawing.SystemColors.Window;
			this.memoLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) (204));
			this.HelpProvider1.SetHelpString((System.Windows.Forms.Control) this.memoLicense, "License Agreement for submiting dictionary to the Online Dictionary Gallery.");
			this.memoLicense.Location = new System.Drawing.Point(24, 8);
			this.memoLicense.Multiline = true;
			this.memoLicense.Name = "memoLicense";
			this.memoLicense.ReadOnly = true;
			this.memoLicense.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.HelpProvider1.SetShowHelp((System.Windows.Forms.Control) this.memoLicense, true);
			this.memoLicense.Size = new System.Drawing.Size(408, 176);
			this.memoLicense.TabIndex = 0;
			this.memoLicense.Text = "License Agreement\r\n" + "=================\r\n" + "\r\n" + "This license agreement is between you (the author of the dictionary) and\r\n" + "Dalvibex Solutions Inc., about uploading your dictionary to the Online Dictionary\r" + "\n" + "Gallery.\r\n" + "\r\n" + "You declare that:\r\n" + "\r\n" + "1. You are the author of this dictionary;\r\n" + "2. Or you have the rights to distribute it.\r\n" + "\r\n" + "You grant Dalvibex Solutions to:\r\n" + "\r\n" + "1. Put the dictionary in public place where other people can recieve a copy" + " of it.\r\n" + "2. Modify the dictionary to match some of the standards, provided by Dalvibex" + " Solutions.\r\n" + "3. To package it with automatic installer to provide better user experience" + ".\r\n" + "\r\n" + "Dalvibex Solutions Inc. shall not:\r\n" + "\r\n" + "1. Sell your dictionary without your permission.\r\n" + "2. Modify it for a commercial use.\r\n" + "3. Take parts of it and putt it up in other dictionary for a commercial use." + "\r\n" + "4. Represent your product as own creation.";
			//
			//pageConfirmDict
			//
			this.pageConfirmDict.Controls.Add(this.panelInfo);
			this.pageConfirmDict.Controls.Add(this.grpBoxLocation);
			this.pageConfirmDict.Controls.Add(this.grpBoxDictToPublish);
			this.pageConfirmDict.Description = "Confirm dictionary and location";
			this.pageConfirmDict.Heading = "Publish Dictionary Online";
			this.pageConfirmDict.Location = new System.Drawing.Point(21, 71);
			this.pageConfirmDict.Name = "pageConfirmDict";
			this.pageConfirmDict.Size = new System.Drawing.Size(456, 230);
			this.pageConfirmDict.TabIndex = 1;
			//
			//panelInfo
			//
			this.panelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelInfo.Controls.Add(this.pictureBox2);
			this.panelInfo.Controls.Add(this.lblInfo);
			this.panelInfo.EndColor = System.Drawing.Color.Khaki;
			this.panelInfo.Location = new System.Drawing.Point(36, 196);
			this.panelInfo.Name = "panelInfo";
			this.panelInfo.Size = new System.Drawing.Size(386, 32);
			this.panelInfo.StartColor = System.Drawing.Color.Cornsilk;
			this.panelInfo.TabIndex = 50;
			this.panelInfo.WatermarkSize = new System.Drawing.Size(64, 64);
			//
			//pictureBox2
			//
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Image = (System.Drawing.Image) (resources.GetObject("imgInfo.Image"));
			this.pictureBox2.Location = new System.Drawing.Point(5, 2);
			this.pictureBox2.Name = "imgInfo";
			this.pictureBox2.Size = new System.Drawing.Size(16, 16);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 38;
			this.pictureBox2.TabStop = false;
			//
			//lblInfo
			//
			this.lblInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (System.Byte) (0));
			this.lblInfo.Location = new System.Drawing.Point(24, 1);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(395, 28);
			this.lblInfo.TabIndex = 37;
			this.lblInfo.Text = "You can submit dictionary up to 5 MB in size. To submit larger dictionary contact " + "us at gallery@dictgallery.example.";
			//
			//grpBoxLocation
			//
			this.grpBoxLocation.Controls.Add(this.comboLocation);
			this.grpBoxLocation.Controls.Add(this.imgDictLocation);
			this.grpBoxLocation.Controls.Add(this.lblLocation);
			this.grpBoxLocation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpBoxLocation.Location = new System.Drawing.Point(36, 114);
			this.grpBoxLocation.Name = "grpBoxLocation";
			this.grpBoxLocation.Size = new System.Drawing.Size(384, 72);
			this.grpBoxLocation.TabIndex = 1;
			this.grpBoxLocation.TabStop = false;
			this.grpBoxLocation.Text = "Publish to Where";
			//
			//comboLocation
			//
			this.comboLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.HelpProvider1.SetHelpString((System.Windows.Forms.Control) this.comboLocation, "Displays current available places where you can submit the dictionary.");
			this.comboLocation.Items.AddRange(new object[] {"Online Dictionary Gallery"});
			this.comboLocation.Location = new System.Drawing.Point(56, 40);
			this.comboLocation.Name = "comboLocation";
			this.HelpProvider1.SetShowHelp((System.Windows.Forms.Control) this.comboLocation, true);
			this.comboLocation.Size = new System.Drawing.Size(320, 21);
			this.comboLocation.TabIndex = 2;
			//
			//imgDictLocation
			//
			this.imgDictLocation.Image = (System.Drawing.Image) (resources.GetObject("imgDictLocation.Image"));
			this.imgDictLocation.Location = new System.Drawing.Point(8, 24);
			this.imgDictLocation.Name = "imgDictLocation";
			this.imgDictLocation.Size = new System.Drawing.Size(32, 32);
			this.imgDictLocation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgDictLocation.TabIndex = 1;
			this.imgDictLocation.TabStop = false;
			//
			//lblLocation
			//
			this.lblLocation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblLocation.Location = new System.Drawing.Point(56, 24);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(96, 16);
			this.lblLocation.TabIndex = 0;
			this.lblLocation.Text = "Publishing Service:";
			//
			//grpBoxDictToPublish
			//
			this.grpBoxDictToPublish.Controls.Add(this.lblDictInfo);
			this.grpBoxDictToPublish.Controls.Add(this.lblDictLocation);
			this.grpBoxDictToPublish.Controls.Add(this.lblInfoDictlocation);
			this.grpBoxDictToPublish.Controls.Add(this.lblDictName);
			this.grpBoxDictToPublish.Controls.Add(this.lblInfoDictName);
			this.grpBoxDictToPublish.Controls.Add(this.imgDictLogo);
			this.grpBoxDictToPublish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpBoxDictToPublish.Location = new System.Drawing.Point(36, 6);
			this.grpBoxDictToPublish.Name = "grpBoxDictToPublish";
			this.grpBoxDictToPublish.Size = new System.Drawing.Size(384, 98);
			this.grpBoxDictToPublish.TabIndex = 0;
			this.grpBoxDictToPublish.TabStop = false;
			this.grpBoxDictToPublish.Text = "Dictionary to Publish";
			//
			//lblDictInfo
			//
			this.lblDictInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblDictInfo.Location = new System.Drawing.Point(8, 74);
			this.lblDictInfo.Name = "lblDictInfo";
			this.lblDictInfo.Size = new System.Drawing.Size(336, 16);
			this.lblDictInfo.TabIndex = 5;
			this.lblDictInfo.Text = "To publish other dictionary click 'Cancel' and select other from the list.";
			//
			//lblDictLocation
			//
			this.lblDictLocation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblDictLocation.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (System.Byte) (204));
			this.lblDictLocation.Location = new System.Drawing.Point(176, 48);
			this.lblDictLocation.Name = "lblDictLocation";
			this.lblDictLocation.Size = new System.Drawing.Size(200, 16);
			this.lblDictLocation.TabIndex = 4;
			//
			//lblInfoDictlocation
			//
			this.lblInfoDictlocation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblInfoDictlocation.Location = new System.Drawing.Point(56, 48);
			this.lblInfoDictlocation.Name = "lblInfoDictlocation";
			this.lblInfoDictlocation.Size = new System.Drawing.Size(112, 16);
			this.lblInfoDictlocation.TabIndex = 3;
			this.lblInfoDictlocation.Text = "Dictionary Type:";
			//
			//lblDictName
			//
			this.lblDictName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblDictName.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (System.Byte) (204));
			this.lblDictName.Location = new System.Drawing.Point(176, 24);
			this.lblDictName.Name = "lblDictName";
			this.lblDictName.Size = new System.Drawing.Size(200, 16);
			this.lblDictName.TabIndex = 2;
			//
			//lblInfoDictName
			//
			this.lblInfoDictName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblInfoDictName.Location = new System.Drawing.Point(56, 24);
			this.lblInfoDictName.Name = "lblInfoDictName";
			this.lblInfoDictName.Size = new System.Drawing.Size(120, 16);
			this.lblInfoDictName.TabIndex = 1;
			this.lblInfoDictName.Text = "Dictionary to Publish:";
			//
			//imgDictLogo
			//
			this.imgDictLogo.Image = (System.Drawing.Image) (resources.GetObject("imgDictLogo.Image"));
			this.imgDictLogo.Location = new System.Drawing.Point(8, 24);
			this.imgDictLogo.Name = "imgDictLogo";
			this.imgDictLogo.Size = new System.Drawing.Size(32, 32);
			this.imgDictLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgDictLogo.TabIndex = 0;
			this.imgDictLogo.TabStop = false;
			//
			//pageInfo
			//
			this.pageInfo.Controls.Add(this.imgPubLogo);
			this.pageInfo.Controls.Add(this.memoNotes);
			this.pageInfo.Controls.Add(this.lblNotes);
			this.pageInfo.Controls.Add(this.editPubEmail);
			this.pageInfo.Controls.Add(this.lblPubEmail);
			this.pageInfo.Controls.Add(this.editPubName);
			this.pageInfo.Controls.Add(this.lblPubName);
			this.pageInfo.Description = "Please enter your information";
			this.pageInfo.Heading = "Publisher Information";
			this.pageInfo.Location = new System.Drawing.Point(21, 71);
			this.pageInfo.Name = "pageInfo";
			this.pageInfo.Size = new System.Drawing.Size(456, 230);
			this.pageInfo.TabIndex = 2;
			//
			//imgPubLogo
			//
			this.imgPubLogo.Image = (System.Drawing.Image) (resources.GetObject("imgPubLogo.Image"));
			this.imgPubLogo.Location = new System.Drawing.Point(24, 8);
			this.imgPubLogo.Name = "imgPubLogo";
			this.imgPubLogo.Size = new System.Drawing.Size(32, 32);
			this.imgPubLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgPubLogo.TabIndex = 6;
			this.imgPubLogo.TabStop = false;
			//
			//memoNotes
			//
			this.HelpProvider1.SetHelpString((System.Windows.Forms.Control) this.memoNotes, "Provides a space for you to type some notes to the reviewer.");
			this.memoNotes.Location = new System.Drawing.Point(64, 120);
			this.memoNotes.Multiline = true;
			this.memoNotes.Name = "memoNotes";
			this.HelpProvider1.SetShowHelp((System.Windows.Forms.Control) this.memoNotes, true);
			this.memoNotes.Size = new System.Drawing.Size(288, 104);
			this.memoNotes.TabIndex = 5;
			this.memoNotes.Text = "";
			//
			//lblNotes
			//
			this.lblNotes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblNotes.Location = new System.Drawing.Point(64, 104);
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.Size = new System.Drawing.Size(176, 16);
			this.lblNotes.TabIndex = 4;
			this.lblNotes.Text = "Notes to The Reviewer (Optional):";
			//
			//editPubEmail
			//
			this.HelpProvider1.SetHelpString((System.Windows.Forms.Control) this.editPubEmail, "Provides a space for you to type your e-mail address.");
			this.editPubEmail.Location = new System.Drawing.Point(64, 72);
			this.editPubEmail.Name = "editPubEmail";
			this.HelpProvider1.SetShowHelp((System.Windows.Forms.Control) this.editPubEmail, true);
			this.editPubEmail.Size = new System.Drawing.Size(232, 22);
			this.editPubEmail.TabIndex = 3;
			//
			//lblPubEmail
			//
			this.lblPubEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblPubEmail.Location = new System.Drawing.Point(64, 56);
			this.lblPubEmail.Name = "lblPubEmail";
			this.lblPubEmail.Size = new System.Drawing.Size(144, 16);
			this.lblPubEmail.TabIndex = 2;
			this.lblPubEmail.Text = "Publisher E-mal (Required):";
			//
			//editPubName
			//
			this.HelpProvider1.SetHelpString((System.Windows.Forms.Control) this.editPubName, "Provides a space for you to type your name.");
			this.editPubName.Location = new System.Drawing.Point(64, 24);
			this.editPubName.Name = "editPubName";
			this.HelpProvider1.SetShowHelp((System.Windows.Forms.Control) this.editPubName, true);
			this.editPubName.Size = new System.Drawing.Size(232, 22);
			this.editPubName.TabIndex = 1;
			//
			//lblPubName
			//
			this.lblPubName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblPubName.Location = new System.Drawing.Point(64, 8);
			this.lblPubName.Name = "lblPubName";
			this.lblPubName.Size = new System.Drawing.Size(144, 16);
			this.lblPubName.TabIndex = 0;
			this.lblPubName.Text = "Publisher Name (Required):";
			//
			//pageSummary
			//
			this.pageSummary.Controls.Add(this.memoSummary);
			this.pageSummary.Controls.Add(this.lblCurrentSettings);
			this.pageSummary.Controls.Add(this.lblSummaryInfo);
			this.pageSummary.Description = "The wizard is ready to publish the dictionary";
			this.pageSummary.Heading = "Ready to Publish the Dictionary";
			this.pageSummary.Location = new System.Drawing.Point(21, 71);
			this.pageSummary.Name = "pageSummary";
			this.pageSummary.Size = new System.Drawing.Size(456, 230);
			this.pageSummary.TabIndex = 3;
			//
			//memoSummary
			//
			this.memoSummary.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.memoSummary.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) (204));
			this.memoSummary.Location = new System.Drawing.Point(24, 70);
			this.memoSummary.Multiline = true;
			this.memoSummary.Name = "memoSummary";
			this.memoSummary.ReadOnly = true;
			this.memoSummary.Size = new System.Drawing.Size(392, 144);
			this.memoSummary.TabIndex = 2;
			this.memoSummary.Text = "";
			//
			//lblCurrentSettings
			//
			this.lblCurrentSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblCurrentSettings.Location = new System.Drawing.Point(24, 54);
			this.lblCurrentSettings.Name = "lblCurrentSettings";
			this.lblCurrentSettings.Size = new System.Drawing.Size(100, 16);
			this.lblCurrentSettings.TabIndex = 1;
			this.lblCurrentSettings.Text = "Current Settings:";
			//
			//lblSummaryInfo
			//
			this.lblSummaryInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblSummaryInfo.Location = new System.Drawing.Point(24, 8);
			this.lblSummaryInfo.Name = "lblSummaryInfo";
			this.lblSummaryInfo.Size = new System.Drawing.Size(408, 40);
			this.lblSummaryInfo.TabIndex = 0;
			this.lblSummaryInfo.Text = ("If you want to review or change any of your publishing options, click Back. Clic" + "k Cancel to exit the wizard. If you are not conected to Internet, now it" + " is the time to do it.");
			//
			//pagePublish
			//
			this.pagePublish.Controls.Add(this.lblSuccInfo);
			this.pagePublish.Controls.Add(this.imgPublishLogo);
			this.pagePublish.Controls.Add(this.lblStatus);
			this.pagePublish.Controls.Add(this.PubProgress);
			this.pagePublish.Controls.Add(this.lblStatusInfo);
			this.pagePublish.Controls.Add(this.lblPleaseWait);
			this.pagePublish.Description = "";
			this.pagePublish.Heading = "Publishing...";
			this.pagePublish.Location = new System.Drawing.Point(21, 71);
			this.pagePublish.Name = "pagePublish";
			this.pagePublish.Size = new System.Drawing.Size(456, 230);
			this.pagePublish.TabIndex = 4;
			//
			//lblSuccInfo
			//
			this.lblSuccInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblSuccInfo.Location = new System.Drawing.Point(32, 192);
			this.lblSuccInfo.Name = "lblSuccInfo";
			this.lblSuccInfo.Size = new System.Drawing.Size(400, 32);
			this.lblSuccInfo.TabIndex = 5;
			//
			//imgPublishLogo
			//
			this.imgPublishLogo.Image = (System.Drawing.Image) (resources.GetObject("imgPublishLogo.Image"));
			this.imgPublishLogo.Location = new System.Drawing.Point(24, 8);
			this.imgPublishLogo.Name = "imgPublishLogo";
			this.imgPublishLogo.Size = new System.Drawing.Size(32, 32);
			this.imgPublishLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgPublishLogo.TabIndex = 4;
			this.imgPublishLogo.TabStop = false;
			//
			//lblStatus
			//
			this.lblStatus.AutoSize = true;
			this.lblStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblStatus.Location = new System.Drawing.Point(64, 82);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(0, 17);
			this.lblStatus.TabIndex = 3;
			this.lblStatus.UseMnemonic = false;
			//
			//PubProgress
			//
			this.PubProgress.Location = new System.Drawing.Point(64, 104);
			this.PubProgress.Name = "PubProgress";
			this.PubProgress.Size = new System.Drawing.Size(344, 16);
			this.PubProgress.TabIndex = 2;
			//
			//lblStatusInfo
			//
			this.lblStatusInfo.AutoSize = true;
			this.lblStatusInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblStatusInfo.Location = new System.Drawing.Point(64, 64);
			this.lblStatusInfo.Name = "lblStatusInfo";
			this.lblStatusInfo.Size = new System.Drawing.Size(39, 17);
			this.lblStatusInfo.TabIndex = 1;
			this.lblStatusInfo.Text = "Status:";
			//
			//lblPleaseWait
			//
			this.lblPleaseWait.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblPleaseWait.Location = new System.Drawing.Point(64, 8);
			this.lblPleaseWait.Name = "lblPleaseWait";
			this.lblPleaseWait.Size = new System.Drawing.Size(352, 32);
			this.lblPleaseWait.TabIndex = 0;
			this.lblPleaseWait.Text = "Please wait while the wizard publishes the dictionary. This  may take several min" + "utes.";
			//
			//Timer1
			//
			this.Timer1.Interval = 1000;
			this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			//
			//Button1
			//
			this.Button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.HelpProvider1.SetHelpString((System.Windows.Forms.Control) this.Button1, "Shows extended help information.");
			this.Button1.Location = new System.Drawing.Point(8, 328);
			this.Button1.Name = "Button1";
			this.HelpProvider1.SetShowHelp((System.Windows.Forms.Control) this.Button1, true);
			this.Button1.TabIndex = 1;
			this.Button1.Text = "&Help...";
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			//
			//TPublishForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(497, 360);
			this.Controls.Add(this.Button1);
			this.Controls.Add(this.PublishWizard);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) (204));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TPublishForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Publish Dictionary Online Wizard";
			this.Load += new System.EventHandler(this.TPublishForm_Load);
			this.PublishWizard.ResumeLayout(false);
			this.pageLicense.ResumeLayout(false);
			this.pageConfirmDict.ResumeLayout(false);
			this.panelInfo.ResumeLayout(false);
			this.grpBoxLocation.ResumeLayout(false);
			this.grpBoxDictToPublish.ResumeLayout(false);
			this.pageInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.editPubEmail)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.editPubName)).EndInit();
			this.pageSummary.ResumeLayout(false);
			this.pagePublish.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		public TPublishForm() : base()
		{
			InitializeComponent();
			
			//inits
			editPubName.Font = new Font(this.Font, this.Font.Style);
			editPubEmail.Font = new Font(this.Font, this.Font.Style);
			
			// Adds ten blank lines after the welcome paragraph so the Next/Cancel prompt sits
			// lower on the welcome page; TStringList.Text joins the entries with line breaks.
			TStringList welcomeLines = new TStringList();
			welcomeLines.Add(this.PublishWizard.WelcomeText);
			welcomeLines.Add("");
			welcomeLines.Add("");
			welcomeLines.Add("");
			welcomeLines.Add("");
			welcomeLines.Add("");
			welcomeLines.Add("");
			welcomeLines.Add("");
			welcomeLines.Add("");
			welcomeLines.Add("");
			welcomeLines.Add("");
			welcomeLines.Add("Click " + QuotedStr("Next") + " to begin or " + QuotedStr("Cancel") + " to exit.");
			this.PublishWizard.WelcomeText = welcomeLines.Text;
			// FreeAndNil takes an object by ref, so the list goes through a temporary and the
			// typed local ends up null; the same pattern appears throughout the file.
			object welcomeLinesRef = welcomeLines;
			FreeAndNil(ref welcomeLinesRef);
			welcomeLines = welcomeLinesRef as TStringList;
			// Selects the single location entry, so the read-only drop-down list never starts
			// blank.
			this.comboLocation.SelectedIndex = 0;
		}
		
		static TPublishForm()
		{
			// Forces the static initializer of frmPublish.Unit to run before any form instance is
			// built.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmPublish.Unit).TypeHandle);
		}
		
		/// <summary>
		/// Lets code create the form through a class reference: Instance is built in the static
		/// constructor, and CreateForm returns a new TPublishForm each time it is called.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class PublishFormFactory : Borland.Delphi.System.ClassReference
		{
			public static TPublishForm.PublishFormFactory Instance;
			public PublishFormFactory()
			{
				FInstanceTypeHandle = typeof(TPublishForm).TypeHandle;
			}

			static PublishFormFactory()
			{
				Instance = new TPublishForm.PublishFormFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPublishForm).TypeHandle);
			}
			public virtual object CreateForm()
			{
				return new TPublishForm();
			}
		}
		private System.Windows.Forms.Button Button1;
		
		/// <summary>
		/// Filled by LoadSettings; after a successful load they hold decrypted values, which
		/// UploadInBackground uses for the connection.
		/// </summary>
		internal string ftpHost;
		internal string ftpStartDir;
		internal string ftpPassword;
		internal string ftpUserName;
		
		// Exported Fields
		
		public string DictName;
		
		// Traditional Private Methods
		
		private void btnRadioAccept_Click(object Sender, System.EventArgs e)
		{
			// Both radio handlers apply the same rule: Decline mirrors the opposite of Accept, and
			// Next is enabled only while Accept is checked.
			btnradioDecline.Checked = !btnRadioAccept.Checked;
			PublishWizard.NextButton.Enabled = btnRadioAccept.Checked;
		}
		
		private void btnradioDecline_Click(object Sender, System.EventArgs e)
		{
			btnradioDecline.Checked = !btnRadioAccept.Checked;
			PublishWizard.NextButton.Enabled = btnRadioAccept.Checked;
		}
		
		private void Wizard1_AfterPageDisplayed(object Sender, WizardControl.WizardPageEventArgs e)
		{
			PublishWizard.NextText = "&Next";
			if (Object.Equals(e.Page, pageLicense))
			{
				// Every time the license page is shown, including after Back, acceptance resets to
				// Decline. PerformClick runs the handler so that Next is disabled again.
				btnradioDecline.Checked = true;
				btnradioDecline.PerformClick();
			}
			else if (Object.Equals(e.Page, pageInfo))
			{
				this.editPubName.Select();
			}
			else if (Object.Equals(e.Page, pageSummary))
			{
				// Rebuilds the summary from the current label and edit texts on each visit, so
				// changes made after going Back are reflected.
				PublishWizard.NextText = "&Publish";
				((System.Windows.Forms.TextBoxBase) memoSummary).Clear();
				TStringList summaryLines = new TStringList();
				summaryLines.Add("Dictionary To Publish:");
				summaryLines.Add("     " + lblDictName.Text);
				summaryLines.Add("");
				summaryLines.Add("Publishing Service:");
				summaryLines.Add("     Online Dictionary Gallery at dictgallery.example");
				summaryLines.Add("");
				summaryLines.Add("Publisher Information:");
				summaryLines.Add("     Name: " + editPubName.Text);
				summaryLines.Add("     E-Mail: " + editPubEmail.Text);
				memoSummary.Text = summaryLines.Text;
				object summaryLinesRef = summaryLines;
				FreeAndNil(ref summaryLinesRef);
				summaryLines = summaryLinesRef as TStringList;
				// Moves focus off the read-only summary box onto a label.
				lblSummaryInfo.Select();
			}
			else if (Object.Equals(e.Page, pagePublish))
			{
				// Refresh and DoEvents paint the publish page first, because StartPublish builds
				// the zip on the UI thread before the upload is queued.
				pagePublish.Description = "The wizard is publishing " + QuotedStr(lblDictName.Text);
				this.Refresh();
				Application.DoEvents();
				StartPublish();
			}
			// On Windows versions below major version 5, the form is repainted once more before
			// messages are pumped.
			if (Environment.OSVersion.Version.Major < 5)
				this.Refresh();
			Application.DoEvents();
		}
		
		private void Wizard1_BeforePageDisplayed(object Sender, WizardControl.WizardPageDisplayedEventArgs e)
		{
			// Checked when moving onto the summary page. The name must be non-empty, and the
			// e-mail must be non-empty and contain '@'; for example, "a@b" passes and "ab" fails.
			// Setting Cancel keeps the wizard on the current page.
			if (Object.Equals(e.Page, pageSummary))
			{
				Boolean bHasMissed = false;
				if ((this.editPubName.Text.CompareTo("") == 0))
					bHasMissed = true;
				if ((this.editPubEmail.Text.CompareTo("") == 0))
					bHasMissed = true;
				else if (this.editPubEmail.Text.IndexOf('@') == (- 1))
					bHasMissed = true;
				if (bHasMissed)
					frmMsgBox.Unit.ShowMessage(0, "Publishing Dictionary Online Wizard", "Missing information", "You missed to fill one or more required fields. Please, enter the informat" + "ion correctly and then click Next again.", 0);
				e.Cancel = bHasMissed;
			}
			else if (Object.Equals(e.Page, pageInfo))
			{
				// Checked when leaving the confirm page for the info page. 5242880 is 5 × 1024 ×
				// 1024 bytes, so a file of exactly that size passes and one byte more is refused.
				// Next then stays disabled, and only Cancel remains.
				long fSize;
				System.IO.FileInfo fileSizeCheker = new System.IO.FileInfo(DictName);
				fSize = fileSizeCheker.Length;
				object tempRef_fileSizeCheker = fileSizeCheker;
				FreeAndNil(ref tempRef_fileSizeCheker);
				fileSizeCheker = tempRef_fileSizeCheker as System.IO.FileInfo;
				if (fSize > 5242880)
				{
					frmMsgBox.Unit.ShowMessage(0, "Publishing Dictionary Online Wizard", "File size problem", "The dictionary you wish to publish is bigger than 5 MBytes and cannot be" + " published with this wizard. Please, contact us at gallery@dictgallery.exa" + "mple for information about submiting large dictionaries. " + "Click Cancel to exit the wizard.", 0);
					e.Cancel = true;
					PublishWizard.NextButton.Enabled = false;
				}
			}
		}

        private void TPublishForm_Load(object Sender, System.EventArgs e)
        {
            //inits
            HelpProvider1.SetHelpString(((System.Windows.Forms.Control)(this.PublishWizard.BackButton)), "Navigates you to the previous page of the wizard.");
            HelpProvider1.SetHelpString(((System.Windows.Forms.Control)(this.PublishWizard.NextButton)), "Navigates you to the next page of the wizard.");
            HelpProvider1.SetHelpString(((System.Windows.Forms.Control)(this.PublishWizard.CancelButton)), "Closes the wizard box without saving any changes you have made.");

            // When any FTP setting is missing, the user is told to reinstall and the form is
            // closed.
            if (!LoadSettings())
            {
                frmMsgBox.Unit.ShowMessage(0, "Publish Online Dictionary Wizard", "Error Loading Settings", "An error occured while the wizard tried to initialize its settings. Please, reins" +
                    "tall Top Dictionary and try again.", 0);
                this.Close();
            }
            // Strips the folder and extension from the path. For example, "D:\Work\Words.dat"
            // gives "Words", and the same text later names the zip "Words.zip".
            lblDictName.Text = ChangeFileExt(ExtractFileName(DictName), "");

            // Compares folders case-insensitively by upper-casing both sides. A folder that
            // matches neither the common nor the user dictionary path is shown as its full path.
            if ((UpperCase(ExtractFileDir(DictName)).CompareTo(UpperCase(frmMain.Unit.CommonDictPath)) == 0))
                lblDictLocation.Text = "(Common Dictionary)";
            //common path
            else if ((UpperCase(ExtractFileDir(DictName)).CompareTo(UpperCase(frmMain.Unit.UserDictPath)) == 0))
                lblDictLocation.Text = "(My Dictionary)";
            //user path
            else
                lblDictLocation.Text = ExtractFileDir(DictName);
            //custom path
        }
		
		private void Timer1_Tick(object Sender, System.EventArgs e)
		{
			System.Windows.Forms.ProgressBar pg = this.PubProgress;
			// Wraps to Minimum when full, so the bar loops. With the default 0–100 range, one
			// cycle takes about 100 seconds.
			if (pg.Value == pg.Maximum)
				pg.Value = pg.Minimum;
			pg.Value = pg.Value + 1;
		}
		
		protected override void Dispose(Boolean Disposing)
		{
			if (Disposing)
			{
				if (defaultLocalizer != null)
					defaultLocalizer.Dispose();
			}
			base.Dispose(Disposing);
		}
		
		private void Button1_Click(object Sender, System.EventArgs e)
		{
			// Opens a single topic inside the compiled help file, using the "file::/topic" form
			// with the file name lower-cased.
			Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/using_submitdict_wizard.htm");
		}
		
		// Traditional Internal Methods
		
		internal string GetTempFolder()
		{
			// Returns the TEMP environment variable unchanged; callers append "\\" and the file
			// name themselves.
			string result;
			result = System.Environment.GetEnvironmentVariable("TEMP");
			return result;
		}
		
		internal void CreateZipArchive()
		{
			Boolean LocalUseAlternate;
			C1ZipFile DictZip;
			string DictVPF;
			string Settings;

            LocalUseAlternate = true;
            lblStatus.Text = "Preparing the dictionary for publishing...";

            // The archive comment carries the publisher name and e-mail, each ended by "\r",
            // followed by the free-form notes.
            Settings = "Publisher Name: " + editPubName.Text + "\r";
            Settings = Settings + "Publisher E-mail: " + editPubEmail.Text + "\r";
            Settings = Settings + memoNotes.Text;
            DictZip = new C1ZipFile();
            // The archive is named after the dictionary; for example, "Words" becomes
            // TEMP\Words.zip. UploadInBackground rebuilds this same path to upload the file and
            // later delete it.
            DictZip.Open(this.GetTempFolder() + "\\" + ChangeFileExt(this.lblDictName.Text, ".zip"));
            DictZip.Comment = Settings;
            DictZip.Entries.Add(DictName);
            // A companion file with the same base name and a .vpf extension is packed as well, but
            // only when it exists.
            DictVPF = ChangeFileExt(DictName, ".vpf");
            if (FileExists(DictVPF) == LocalUseAlternate)
                DictZip.Entries.Add(DictVPF);
            DictZip.Close();
            object tempRef_DictZip = DictZip;
            FreeAndNil(ref tempRef_DictZip);
            DictZip = tempRef_DictZip as C1ZipFile;
		}
		
		/// <summary>
		/// Disables Next and Back so the wizard cannot move while the upload runs. The zip is
		/// finished on the UI thread before the worker starts, so the worker always finds a
		/// complete file. The UI thread then pauses for one second.
		/// </summary>
		internal void StartPublish()
		{
			Timer1.Start();
			PublishWizard.NextButton.Enabled = false;
			PublishWizard.BackButton.Enabled = false;
			
			CreateZipArchive();
			this.Refresh();
			ThreadPool.QueueUserWorkItem(new WaitCallback(UploadInBackground));
			Thread.Sleep(1000);
		}
		
		internal void OnFtpStatus(object ASender, [In] TIdStatus AStatus, [In] string AStatusText)
		{
			// The FTP component can raise status events on the worker thread, so the label update
			// is routed through RunOnUi.
			RunOnUi(delegate { this.lblStatus.Text = AStatusText; });
		}
		
		private void RunOnUi(MethodInvoker action)
		{
			// Invoke is synchronous: a worker calling RunOnUi waits until the action has finished
			// on the UI thread.
			if (this.InvokeRequired)
				this.Invoke(action);
			else
				action();
		}
		
		internal void UploadInBackground(object token)
		{
			Boolean LocalUseAlternate;
			Exception LocalError;
			TIdFTP IdFTP1;
			Guid LocalDictGuid;
			LocalUseAlternate = true;
			IdFTP1 = new TIdFTP(this);
			IdFTP1.AutoLogin = true;
			IdFTP1.TransferTimeout = 60;
			IdFTP1.OnStatus += new IdComponent.TIdStatusEvent(this.OnFtpStatus);
			string zipName = null;
			// The zip name is read from a label on the UI thread. Because RunOnUi waits, zipName
			// is set before it is used below.
			RunOnUi(delegate
			{
				PubProgress.Value = 0;
				zipName = ChangeFileExt(this.lblDictName.Text, ".zip");
			});
			IdFTP1.Host = ftpHost;
			IdFTP1.Username = ftpUserName;
			IdFTP1.Password = ftpPassword;
			try
			{
				// Connection exceptions are ignored here; Connected() below decides between the
				// upload branch and the connection-failure branch.
				IdFTP1.Connect();
			}
			catch (Exception)
			{
			}
			if (IdFTP1.Connected() == LocalUseAlternate)
			{
				try
				{
					// Each upload goes into a new directory named by a fresh GUID. The GUID is
					// appended to ftpStartDir without a separator, so any separator must already
					// be part of the stored start directory.
					CreateGUID(out LocalDictGuid);
					IdFTP1.MakeDir(ftpStartDir + LocalDictGuid.ToString());
					IdFTP1.ChangeDir(ftpStartDir + LocalDictGuid.ToString());
					// Binary mode keeps the zip bytes unchanged in transit.
					IdFTP1.TransferType = IdFTPCommon.TIdFTPTransferType.ftBinary;
					IdFTP1.Put((this.GetTempFolder() + "\\") + zipName, zipName, false);
					IdFTP1.Disconnect();
					RunOnUi(delegate
					{
					// On success the timer stops, the bar is filled, Cancel is relabelled Close,
					// and the temporary zip is deleted.
					Timer1.Stop();
					this.PubProgress.Value = PubProgress.Maximum;
					this.PublishWizard.CancelText = "Close";
					this.lblStatus.Text = QuotedStr(lblDictName.Text) + " was published successfuly! Click Close to close the wizard.";
					DeleteFile((this.GetTempFolder() + "\\") + ChangeFileExt(this.lblDictName.Text, ".zip"));
					lblSuccInfo.Text = "The dictionary is successfuly publishied to our server. Someone from our staff will r" + "eview it and then will publish it to the Online Dictionary Gallery as soon as p" + "ossible.";
					});
				}
				catch (Exception ex)
				{
					// Keeps the exception for the UI delegate. Its message is followed by two
					// carriage returns and then the exit hint.
					LocalError = ex;
					RunOnUi(delegate
					{
					Timer1.Stop();
					this.lblStatus.Text = "";
					this.PublishWizard.CancelButton.Enabled = true;
					frmMsgBox.Unit.ShowMessage(0, "Publishing Dictionary Online Wizard", "Error Occured While Trying To Publish Your Dictionary", LocalError.Message + (Convert.ToChar(Convert.ToInt16('\r'))) + (Convert.ToChar(Convert.ToInt16('\r'))) + "Click Cancel to exit.", 0);
					});
				}
			}
			else
			{
				// When no connection was made, the bar is reset and the temporary zip is removed
				// before the message box appears.
				RunOnUi(delegate
				{
				Timer1.Stop();
				this.PubProgress.Value = PubProgress.Minimum;
				DeleteFile((this.GetTempFolder() + "\\") + ChangeFileExt(this.lblDictName.Text, ".zip"));
				frmMsgBox.Unit.ShowMessage(0, "Publishing Dictionary Online Wizard", "Error Occured While Trying To Publish Your Dictionary", "Connection to the server failed. Are you sure you are connected to the Internet?" +
					" Also please note that this wizard do not work if you are behind proxy server." +
					" You may contact us at gallery@dictgallery.example to obtain information how to " +
					"submit your dictionary other way.", 0);
				});
			}
			// The FTP component is freed on every path, whether the upload succeeded, failed, or
			// never connected.
			object tempRef_IdFTP1 = IdFTP1;
			FreeAndNil(ref tempRef_IdFTP1);
			IdFTP1 = tempRef_IdFTP1 as TIdFTP;
		}

        internal Boolean LoadSettings()
        {

            Boolean LocalUseAlternate;
            Boolean result;
            Dalvibex.EnDeCrypt.EncDec Decrypt;

            // Reopens the shared registry store read-only at the wizard's key and reads four
            // string values, each defaulting to empty.
            frmMain.Unit.RegistryStoreSecond.CloseKey();
            frmMain.Unit.RegistryStoreSecond.OpenKeyReadOnly("SOFTWARE\\Dalvibex Solutions\\Top Dictionary Studio 2005\\2.0");
            ftpHost = frmMain.Unit.RegistryStoreSecond.ReadString("Online Dictionary Gallery", "Host", "");
            ftpPassword = frmMain.Unit.RegistryStoreSecond.ReadString("Online Dictionary Gallery", "LoginP", "");
            ftpUserName = frmMain.Unit.RegistryStoreSecond.ReadString("Online Dictionary Gallery", "LoginU", "");
            ftpStartDir = frmMain.Unit.RegistryStoreSecond.ReadString("Online Dictionary Gallery", "StartDir", "");
            LocalUseAlternate = false;
            // If any value is empty, the method returns false, and the fields keep whatever was
            // read, still undecrypted.
            if ((ftpHost.CompareTo("") == 0) || (ftpPassword.CompareTo("") == 0) || (ftpUserName.CompareTo("") == 0) || (ftpStartDir.CompareTo("") == 0))
            {
                result = LocalUseAlternate;
                return result;
            }
            LocalUseAlternate = true;
            Decrypt = new Dalvibex.EnDeCrypt.EncDec();
            // Each stored value is decrypted with frmMain.Unit.MyGuid as the key, then the method
            // returns true.
            ftpHost = Dalvibex.EnDeCrypt.EncDec.Decrypt(ftpHost, frmMain.Unit.MyGuid);
            ftpPassword = Dalvibex.EnDeCrypt.EncDec.Decrypt(ftpPassword, frmMain.Unit.MyGuid);
            ftpUserName = Dalvibex.EnDeCrypt.EncDec.Decrypt(ftpUserName, frmMain.Unit.MyGuid);
            ftpStartDir = Dalvibex.EnDeCrypt.EncDec.Decrypt(ftpStartDir, frmMain.Unit.MyGuid);
            object tempRef_Decrypt = Decrypt;
            FreeAndNil(ref tempRef_Decrypt);
            Decrypt = tempRef_Decrypt as EncDec;
            result = LocalUseAlternate;
            return result;
        }
	}
}
