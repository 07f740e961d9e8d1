/*
 * Shows a read-only dialog with details of the currently open dictionary: its name, description,
 * folder, size, entry count and author contact links. The constructor builds the controls, copies
 * the banner gradient from the main form's definition label, then fills every field through
 * LoadDictionaryInfo. The data comes from the file path in frmMain.Unit.CurrDict and from the main
 * form's DictDataSet. Link clicks go to frmMain.Unit.OpenURL, and FormActivator creates the form
 * through a ClassReference.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Windows;
using System.Data;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;

namespace frmProperties
{
	public class TPropForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private DALMEMEX.Controls.Docking.TabPage pageGeneral;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Label lblDictName;
		private System.Windows.Forms.PictureBox imgDictLogo;
		private System.Windows.Forms.Label lblFileType;
		private System.Windows.Forms.PictureBox imgFileLogo;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.Label lblSize;
		private System.Windows.Forms.PictureBox imgAuthorLogo;
		private System.Windows.Forms.Label lblAuthorName;
		private System.Windows.Forms.LinkLabel linkURL;
		private System.Windows.Forms.Label lblAuthorURL;
		private System.Windows.Forms.Label lblAuthorEmail;
		private System.Windows.Forms.LinkLabel linkEmail;
		private System.Windows.Forms.TextBox memoDescription;
		private System.Windows.Forms.Label lblDictDescription;
		private System.Windows.Forms.Label lblWordCount;
		private System.Windows.Forms.GroupBox grpBoxDictionary;
		private Infragistics.Win.Misc.UltraLabel lblBanner;
		private System.Windows.Forms.GroupBox grpBoxFileDetails;
		private System.Windows.Forms.GroupBox grpBoxAuthorDetails;
		private DALMEMEX.Controls.Docking.TabControl Notebook;
		private System.Windows.Forms.ToolTip ToolTip1;
		public string HelpFile;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TPropForm));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.grpBoxAuthorDetails = new System.Windows.Forms.GroupBox();
			this.imgAuthorLogo = new System.Windows.Forms.PictureBox();
			this.lblAuthorName = new System.Windows.Forms.Label();
			this.lblAuthorURL = new System.Windows.Forms.Label();
			this.linkURL = new System.Windows.Forms.LinkLabel();
			this.lblAuthorEmail = new System.Windows.Forms.Label();
			this.linkEmail = new System.Windows.Forms.LinkLabel();
			this.grpBoxFileDetails = new System.Windows.Forms.GroupBox();
			this.imgFileLogo = new System.Windows.Forms.PictureBox();
			this.lblFileType = new System.Windows.Forms.Label();
			this.lblLocation = new System.Windows.Forms.Label();
			this.lblWordCount = new System.Windows.Forms.Label();
			this.lblSize = new System.Windows.Forms.Label();
			this.lblBanner = new Infragistics.Win.Misc.UltraLabel();
			this.grpBoxDictionary = new System.Windows.Forms.GroupBox();
			this.imgDictLogo = new System.Windows.Forms.PictureBox();
			this.lblDictName = new System.Windows.Forms.Label();
			this.lblDictDescription = new System.Windows.Forms.Label();
			this.memoDescription = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.Notebook = new DALMEMEX.Controls.Docking.TabControl();
			this.pageGeneral = new DALMEMEX.Controls.Docking.TabPage();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.grpBoxAuthorDetails.SuspendLayout();
			this.grpBoxFileDetails.SuspendLayout();
			this.grpBoxDictionary.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Notebook)).BeginInit();
			this.Notebook.SuspendLayout();
			this.pageGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpBoxAuthorDetails
			// 
			this.grpBoxAuthorDetails.BackColor = System.Drawing.SystemColors.Control;
			this.grpBoxAuthorDetails.Controls.Add(this.imgAuthorLogo);
			this.grpBoxAuthorDetails.Controls.Add(this.lblAuthorName);
			this.grpBoxAuthorDetails.Controls.Add(this.lblAuthorURL);
			this.grpBoxAuthorDetails.Controls.Add(this.linkURL);
			this.grpBoxAuthorDetails.Controls.Add(this.lblAuthorEmail);
			this.grpBoxAuthorDetails.Controls.Add(this.linkEmail);
			this.grpBoxAuthorDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpBoxAuthorDetails.Location = new System.Drawing.Point(8, 304);
			this.grpBoxAuthorDetails.Name = "grpBoxAuthorDetails";
			this.grpBoxAuthorDetails.Size = new System.Drawing.Size(380, 104);
			this.grpBoxAuthorDetails.TabIndex = 27;
			this.grpBoxAuthorDetails.TabStop = false;
			this.grpBoxAuthorDetails.Text = "Author Details";
			// 
			// imgAuthorLogo
			// 
			this.imgAuthorLogo.BackColor = System.Drawing.SystemColors.Control;
			this.imgAuthorLogo.Image = ((System.Drawing.Image)(resources.GetObject("imgAuthorLogo.Image")));
			this.imgAuthorLogo.Location = new System.Drawing.Point(8, 24);
			this.imgAuthorLogo.Name = "imgAuthorLogo";
			this.imgAuthorLogo.Size = new System.Drawing.Size(32, 32);
			this.imgAuthorLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.imgAuthorLogo.TabIndex = 10;
			this.imgAuthorLogo.TabStop = false;
			// 
			// lblAuthorName
			// 
			this.lblAuthorName.BackColor = System.Drawing.SystemColors.Control;
			this.lblAuthorName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblAuthorName.Location = new System.Drawing.Point(48, 32);
			this.lblAuthorName.Name = "lblAuthorName";
			this.lblAuthorName.Size = new System.Drawing.Size(304, 16);
			this.lblAuthorName.TabIndex = 11;
			this.lblAuthorName.Text = "Author Name:";
			// 
			// lblAuthorURL
			// 
			this.lblAuthorURL.BackColor = System.Drawing.SystemColors.Control;
			this.lblAuthorURL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblAuthorURL.Location = new System.Drawing.Point(48, 56);
			this.lblAuthorURL.Name = "lblAuthorURL";
			this.lblAuthorURL.Size = new System.Drawing.Size(72, 16);
			this.lblAuthorURL.TabIndex = 13;
			this.lblAuthorURL.Text = "Author URL:";
			// 
			// linkURL
			// 
			this.linkURL.BackColor = System.Drawing.SystemColors.Control;
			this.linkURL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkURL.Location = new System.Drawing.Point(126, 56);
			this.linkURL.Name = "linkURL";
			this.linkURL.Size = new System.Drawing.Size(232, 16);
			this.linkURL.TabIndex = 12;
			this.ToolTip1.SetToolTip(this.linkURL, "Click to follow the link");
			this.linkURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkURL_Click);
			// 
			// lblAuthorEmail
			// 
			this.lblAuthorEmail.BackColor = System.Drawing.SystemColors.Control;
			this.lblAuthorEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblAuthorEmail.Location = new System.Drawing.Point(48, 80);
			this.lblAuthorEmail.Name = "lblAuthorEmail";
			this.lblAuthorEmail.Size = new System.Drawing.Size(80, 16);
			this.lblAuthorEmail.TabIndex = 15;
			this.lblAuthorEmail.Text = "Author E-Mail:";
			// 
			// linkEmail
			// 
			this.linkEmail.BackColor = System.Drawing.SystemColors.Control;
			this.linkEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkEmail.Location = new System.Drawing.Point(126, 80);
			this.linkEmail.Name = "linkEmail";
			this.linkEmail.Size = new System.Drawing.Size(224, 16);
			this.linkEmail.TabIndex = 14;
			this.ToolTip1.SetToolTip(this.linkEmail, "Click to follow the link");
			this.linkEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEmail_Click);
			// 
			// grpBoxFileDetails
			// 
			this.grpBoxFileDetails.BackColor = System.Drawing.SystemColors.Control;
			this.grpBoxFileDetails.Controls.Add(this.imgFileLogo);
			this.grpBoxFileDetails.Controls.Add(this.lblFileType);
			this.grpBoxFileDetails.Controls.Add(this.lblLocation);
			this.grpBoxFileDetails.Controls.Add(this.lblWordCount);
			this.grpBoxFileDetails.Controls.Add(this.lblSize);
			this.grpBoxFileDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpBoxFileDetails.Location = new System.Drawing.Point(8, 160);
			this.grpBoxFileDetails.Name = "grpBoxFileDetails";
			this.grpBoxFileDetails.Size = new System.Drawing.Size(380, 136);
			this.grpBoxFileDetails.TabIndex = 26;
			this.grpBoxFileDetails.TabStop = false;
			this.grpBoxFileDetails.Text = "File Details";
			// 
			// imgFileLogo
			// 
			this.imgFileLogo.BackColor = System.Drawing.SystemColors.Control;
			this.imgFileLogo.Image = ((System.Drawing.Image)(resources.GetObject("imgFileLogo.Image")));
			this.imgFileLogo.Location = new System.Drawing.Point(8, 24);
			this.imgFileLogo.Name = "imgFileLogo";
			this.imgFileLogo.Size = new System.Drawing.Size(32, 32);
			this.imgFileLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.imgFileLogo.TabIndex = 5;
			this.imgFileLogo.TabStop = false;
			// 
			// lblFileType
			// 
			this.lblFileType.BackColor = System.Drawing.SystemColors.Control;
			this.lblFileType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblFileType.Location = new System.Drawing.Point(56, 32);
			this.lblFileType.Name = "lblDictType";
			this.lblFileType.Size = new System.Drawing.Size(280, 16);
			this.lblFileType.TabIndex = 4;
			this.lblFileType.Text = "Type:        Top Dictionary Studio 2005 Dictionary";
			// 
			// lblLocation
			// 
			this.lblLocation.BackColor = System.Drawing.SystemColors.Control;
			this.lblLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLocation.Location = new System.Drawing.Point(56, 56);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(320, 16);
			this.lblLocation.TabIndex = 6;
			this.lblLocation.Text = "Location:";
			// 
			// lblWordCount
			// 
			this.lblWordCount.BackColor = System.Drawing.SystemColors.Control;
			this.lblWordCount.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblWordCount.Location = new System.Drawing.Point(56, 80);
			this.lblWordCount.Name = "lblWordCount";
			this.lblWordCount.Size = new System.Drawing.Size(280, 16);
			this.lblWordCount.TabIndex = 20;
			this.lblWordCount.Text = "Entries:";
			// 
			// lblSize
			// 
			this.lblSize.BackColor = System.Drawing.SystemColors.Control;
			this.lblSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSize.Location = new System.Drawing.Point(56, 104);
			this.lblSize.Name = "lblSize";
			this.lblSize.Size = new System.Drawing.Size(280, 16);
			this.lblSize.TabIndex = 7;
			this.lblSize.Text = "Size:";
			// 
			// lblBanner
			// 
			appearance1.BackColor = System.Drawing.SystemColors.InactiveCaption;
			appearance1.BackColor2 = System.Drawing.SystemColors.Highlight;
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance1.ForeColor = System.Drawing.Color.White;
			appearance1.TextHAlign = Infragistics.Win.HAlign.Center;
			this.lblBanner.Appearance = appearance1;
			this.lblBanner.BackColor = System.Drawing.Color.White;
			this.lblBanner.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
			this.lblBanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblBanner.FlatMode = true;
			this.lblBanner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblBanner.Location = new System.Drawing.Point(5, 5);
			this.lblBanner.Name = "lblBanner";
			this.lblBanner.Size = new System.Drawing.Size(386, 16);
			this.lblBanner.TabIndex = 25;
			this.lblBanner.Text = "Dictionary Information";
			// 
			// grpBoxDictionary
			// 
			this.grpBoxDictionary.BackColor = System.Drawing.SystemColors.Control;
			this.grpBoxDictionary.Controls.Add(this.imgDictLogo);
			this.grpBoxDictionary.Controls.Add(this.lblDictName);
			this.grpBoxDictionary.Controls.Add(this.lblDictDescription);
			this.grpBoxDictionary.Controls.Add(this.memoDescription);
			this.grpBoxDictionary.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpBoxDictionary.Location = new System.Drawing.Point(8, 32);
			this.grpBoxDictionary.Name = "grpBoxDictionary";
			this.grpBoxDictionary.Size = new System.Drawing.Size(380, 120);
			this.grpBoxDictionary.TabIndex = 24;
			this.grpBoxDictionary.TabStop = false;
			this.grpBoxDictionary.Text = "Dictionary";
			// 
			// imgDictLogo
			// 
			this.imgDictLogo.BackColor = System.Drawing.SystemColors.Control;
			this.imgDictLogo.Image = ((System.Drawing.Image)(resources.GetObject("imgDictLogo.Image")));
			this.imgDictLogo.Location = new System.Drawing.Point(8, 24);
			this.imgDictLogo.Name = "imgDictLogo";
			this.imgDictLogo.Size = new System.Drawing.Size(32, 32);
			this.imgDictLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.imgDictLogo.TabIndex = 1;
			this.imgDictLogo.TabStop = false;
			// 
			// lblDictName
			// 
			this.lblDictName.BackColor = System.Drawing.SystemColors.Control;
			this.lblDictName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDictName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDictName.Location = new System.Drawing.Point(50, 25);
			this.lblDictName.Name = "lblDictName";
			this.lblDictName.Size = new System.Drawing.Size(318, 16);
			this.lblDictName.TabIndex = 0;
			this.lblDictName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblDictDescription
			// 
			this.lblDictDescription.BackColor = System.Drawing.SystemColors.Control;
			this.lblDictDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDictDescription.Location = new System.Drawing.Point(48, 48);
			this.lblDictDescription.Name = "lblDictDescription";
			this.lblDictDescription.Size = new System.Drawing.Size(100, 16);
			this.lblDictDescription.TabIndex = 19;
			this.lblDictDescription.Text = "Description:";
			// 
			// memoDescription
			// 
			this.memoDescription.BackColor = System.Drawing.Color.White;
			this.memoDescription.Location = new System.Drawing.Point(48, 64);
			this.memoDescription.Multiline = true;
			this.memoDescription.Name = "memoDescription";
			this.memoDescription.ReadOnly = true;
			this.memoDescription.Size = new System.Drawing.Size(320, 44);
			this.memoDescription.TabIndex = 18;
			this.memoDescription.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(330, 456);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&Close";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnHelp.Location = new System.Drawing.Point(5, 456);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.TabIndex = 3;
			this.btnHelp.Text = "&Help...";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// Notebook
			// 
			this.Notebook.Appearance = DALMEMEX.Controls.Docking.TabPosition.Top;
			this.Notebook.BoldSelectedPage = true;
			this.Notebook.Dock = System.Windows.Forms.DockStyle.Top;
			this.Notebook.Location = new System.Drawing.Point(5, 5);
			this.Notebook.Name = "Notebook";
			this.Notebook.PixelArea = true;
			this.Notebook.PixelBorder = true;
			this.Notebook.PositionTop = true;
			this.Notebook.ShowArrows = false;
			this.Notebook.ShowClose = false;
			this.Notebook.ShrinkPagesToFit = false;
			this.Notebook.Size = new System.Drawing.Size(400, 443);
			this.Notebook.TabIndex = 4;
			this.Notebook.TabPages.AddRange(new DALMEMEX.Controls.Docking.TabPage[] {
																					 this.pageGeneral});
			// 
			// pageGeneral
			// 
			this.pageGeneral.Controls.Add(this.lblBanner);
			this.pageGeneral.Controls.Add(this.grpBoxDictionary);
			this.pageGeneral.Controls.Add(this.grpBoxFileDetails);
			this.pageGeneral.Controls.Add(this.grpBoxAuthorDetails);
			this.pageGeneral.DockPadding.All = 5;
			this.pageGeneral.Icon = ((System.Drawing.Image)(resources.GetObject("pageGeneral.Icon")));
			this.pageGeneral.Location = new System.Drawing.Point(2, 25);
			this.pageGeneral.Name = "pageGeneral";
			this.pageGeneral.Size = new System.Drawing.Size(396, 416);
			this.pageGeneral.TabIndex = 3;
			this.pageGeneral.Title = "General";
			this.pageGeneral.ToolTipText = "General information";
			// 
			// TPropForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(410, 486);
			this.Controls.Add(this.Notebook);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnOK);
			this.DockPadding.All = 5;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TPropForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Properties";
			this.Load += new System.EventHandler(this.TPropForm_Load);
			this.grpBoxAuthorDetails.ResumeLayout(false);
			this.grpBoxFileDetails.ResumeLayout(false);
			this.grpBoxDictionary.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Notebook)).EndInit();
			this.Notebook.ResumeLayout(false);
			this.pageGeneral.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region "Event handlers"
		private void linkURL_Click(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string url = linkURL.Text;
			if (url == null || url.Length == 0)
				return;
			if (url.IndexOf("://") < 0)
				url = "http://" + url;
			Uri uri;
			// Only absolute http or https URIs are opened; text with any other scheme is ignored.
			if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
			{
				frmMain.Unit.OpenURL(uri.AbsoluteUri);
			}
		}

		private void linkEmail_Click(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Unlike the URL link, the text is passed on unchanged after a mailto: prefix.
			frmMain.Unit.OpenURL("mailto:" + linkEmail.Text);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void TPropForm_Load(object sender, System.EventArgs e)
		{
			Application.DoEvents();
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// The topic path is the lower-cased help file name followed by
			// "::/using_view_dictionary_information.htm", forming an HTML Help topic reference
			// inside that file.
			Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower()+"::/using_view_dictionary_information.htm");
		}

		protected override void Dispose( bool Disposing )
		{
			if( Disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( Disposing );
		}

		#endregion


		internal void LoadDictionaryInfo()
		{
			DataSet dataSet;
			long Size;
			string Location, WordCount, SizeStr;
			FileInfo fileInfo;
			object fileObject;
			dataSet = frmMain.Unit.MainForm.DictDataSet;
			fileInfo = new FileInfo(frmMain.Unit.CurrDict);
			// Integer division truncates, so a 1500-byte file counts as 1 KB and anything under
			// 1024 bytes counts as 0.
			Size = fileInfo.Length/(long)(1024); // Size in KBytes
			fileObject = fileInfo;
			Borland.Vcl.SysUtils.Unit.FreeAndNil(ref fileObject);
			fileInfo = fileObject as FileInfo;
			// A file with the same path but a .vpf extension, if present, adds its own truncated
			// KB to the total.
			if( Borland.Vcl.SysUtils.Unit.FileExists(Borland.Vcl.SysUtils.Unit.ChangeFileExt(frmMain.Unit.CurrDict, ".vpf")) == true )
			{
				fileInfo = new FileInfo(Borland.Vcl.SysUtils.Unit.ChangeFileExt(frmMain.Unit.CurrDict, ".vpf"));
				Size = Size + (fileInfo.Length/(long)(1024)); // Size in KBytes
				fileObject = fileInfo;
				Borland.Vcl.SysUtils.Unit.FreeAndNil(ref fileObject);
				fileInfo = fileObject as FileInfo;
			}
			// Strips both the directory and the extension, so only the bare file name is shown.
			lblDictName.Text = Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.CurrDict), "");
			// Gets the directory
			Location = Borland.Vcl.SysUtils.Unit.UpperCase(Borland.Vcl.SysUtils.Unit.ExtractFileDir(frmMain.Unit.CurrDict));
			// Author data is read from the first row of the second table: column 0 is the name, 1
			// the e-mail, 2 the URL and 3 the description. A non-string value becomes null.
			memoDescription.Text = dataSet.Tables[1].Rows[0][3] as string;
			// The "# ###" format puts a space before the last three digits, so 12345 is shown as
			// "12 345".
			SizeStr = Borland.Vcl.SysUtils.Unit.FormatFloat("# ###", (double)Size);
			lblSize.Text = "Size:          " + SizeStr + " KBytes";
			WordCount = Borland.Vcl.SysUtils.Unit.FormatFloat("# ###", (double)frmMain.Unit.DictTable.Rows.Count);
			lblWordCount.Text = "Entries:     " + WordCount;
			lblAuthorName.Text = "Author Name:     " + (dataSet.Tables[1].Rows[0][0] as string);
			linkURL.Text = dataSet.Tables[1].Rows[0][2] as string;
			linkEmail.Text = dataSet.Tables[1].Rows[0][1] as string;
			// Dictionary Location
			if (string.CompareOrdinal(Location, Borland.Vcl.SysUtils.Unit.UpperCase(frmMain.Unit.CommonDictPath)) == 0)
			{
				// Both paths are upper-cased before the ordinal compare, so letter case does not
				// matter. A dictionary in a subfolder does not match and shows its full
				// upper-cased directory.
				lblLocation.Text = "Location:   (Common Dictionaries Folder)";
			}
			else if (string.CompareOrdinal(Location, Borland.Vcl.SysUtils.Unit.UpperCase(frmMain.Unit.UserDictPath)) == 0)
			{
				lblLocation.Text = "Location:   (My Dictionaries Folder)";
			}
			else
			{
				lblLocation.Text = "Location:   " + Location;
			}
		}

		/// <summary>
		/// InitializeComponent must run first because the later lines use its controls.
		/// LoadDictionaryInfo runs before the form is shown, so a dictionary must already be open.
		/// </summary>
		public TPropForm()
		{
			InitializeComponent();

			// Color the banner to match the definition banner
			lblBanner.Appearance.BackColor = frmMain.Unit.MainForm.lblDefinition.Appearance.BackColor;
			lblBanner.Appearance.BackColor2 = frmMain.Unit.MainForm.lblDefinition.Appearance.BackColor2;
			// Now show all of the dictionary details
			LoadDictionaryInfo();
			// Make sure banner gets focus
			lblBanner.Select();
		}
		/// <summary>
		/// Makes sure the static constructor of Unit has run before this form is used.
		/// </summary>
		static TPropForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
        /// <summary>
        /// Sets the instance type handle to TPropForm. Its static constructor also runs TPropForm's
        /// static constructor, and CreateInstance returns a form that is already filled in.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [CLSCompliant(false)]
		public class FormActivator : ClassReference
		{
			public FormActivator()
			{
				FInstanceTypeHandle = typeof(TPropForm).TypeHandle;
			}

            public static FormActivator Instance = new FormActivator();
            static FormActivator()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPropForm).TypeHandle);
            }

            public virtual object CreateInstance()
			{
				return new TPropForm();
			}
		}
	}
}
