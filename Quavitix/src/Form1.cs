/*
 * Main window of a website spell and link checker. It lists dictionary names and saved project
 * files found under the startup folder, loads the selected project into the settings controls, and
 * copies edits back into that project object. Go starts a Worker on a background thread, and that
 * worker reports back through the public methods here, which marshal to the UI thread with Invoke.
 * Results fill four lists that can be pruned into the custom dictionary, used to exclude pages,
 * opened in a browser or exported as CSV. Closing the window always goes through Quit_Click, so
 * unsaved changes are offered for saving first.
 */
namespace Quavitix
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Threading;
	using System.Text;

	using JalriVia;
	using BrivaVio;
	using GalriTix;
	using DALMEMEX.Controls;
	using DALMEMEX.Controls.TaskPane;
	using Quavitix.InSite;

	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private const int COL_COUNT = 4;

		private const int HEADER_ROW = 0;

		/// <summary>
		/// Indices into lvResults subitems, matching the column order set in InitializeComponent:
		/// Page, Word, Error Type, Context. miAddWord_Click and bSmartSense_Click read cells
		/// through these, so reordering the columns means changing these too.
		/// </summary>
		private const int PAGE_COLUMN = 0;
		private const int WORD_COLUMN = 1;
		private const int TYPE_COLUMN = 2;
		private const int CONTEXT_COLUMN = 3;

		private const int ERROR_COL_COUNT = 3;

		/// <summary>
		/// Indices into lvErrors subitems, in the order Page, Error, Referrer; menuItem1_Click
		/// reads the referrer through ERROR_REF_COLUMN.
		/// </summary>
		private const int ERROR_PAGE_COLUMN = 0;
		private const int ERROR_ERR_COLUMN = 1;
		private const int ERROR_REF_COLUMN = 2;

		/// <summary>
		/// Index of the first subitem. All three result lists put the URL first, so this reads the
		/// page URL from lvNonHtmlCrawled, lvErrors and lvResults alike.
		/// </summary>
		private const int VERIFIED_URL_COLUMN = 0;

		/// <summary>
		/// Caps how many project files the constructor lists. With 1, only the first file returned
		/// by GetFiles is shown, and any others stay on disk unlisted.
		/// </summary>
		private const int DEMO_PROJ_LIMIT = 1;

		/// <summary>
		/// Resolved against Application.StartupPath. Each project is stored in the Projects folder
		/// as its name plus ".pro".
		/// </summary>
		private const string SPELL_OPTIONS_FILE = "Options.cfg";
		private const string PROJ_DEFAULT = "Default";
		private const string PROJ_DIR = "Projects";
		private const string PROJ_EXT = ".pro";

		/// <summary>
		/// Replaced each time bGo_Click starts a check, and aborted by bStop_Click and Quit_Click.
		/// It is null until the first check.
		/// </summary>
		private Thread crawlerThread;
		/// <summary>
		/// Set only by Quit_Click just before Application.Exit, so that Form1_Closing lets that
		/// close through instead of cancelling it again.
		/// </summary>
		private bool quitting = false;

		/// <summary>
		/// The project shown and edited in the settings controls. The URL box and language combo
		/// write back into it on Leave, and a started Worker receives this same object.
		/// </summary>
		private JalriVia.SSProject currentProject = null;
		private SpellCheckOptions spellOptions = null;
		private System.Windows.Forms.ContextMenu cmProjectMenu;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem miDeleteProject;
		private System.Windows.Forms.MenuItem miRename;

		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lStatus;
		private System.Windows.Forms.Label lPageCount;
		private System.Windows.Forms.Label lMistakes;
		private System.Windows.Forms.Label lErrors;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel pLists;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.TextBox tbURL;
		private System.Windows.Forms.ComboBox cbLanguage;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox gbResults;
		private System.Windows.Forms.Panel pProjectSettings;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.GroupBox gbProjectSettings;
		private System.Windows.Forms.ToolTip ttButtons;
		private DALMEMEX.Controls.Docking.TabControl tcResults;
		private DALMEMEX.Controls.Docking.TabPage tpSpell;
		private DALMEMEX.Controls.Docking.TabPage tpCrawl;
		private DALMEMEX.Controls.XPButton bEditExclude;
		private DALMEMEX.Controls.XPButton bHelp;
		private DALMEMEX.Controls.XPButton bQuit;
		private DALMEMEX.Controls.XPButton bExport;
		private DALMEMEX.Controls.XPButton bStop;
		private DALMEMEX.Controls.XPButton bCustomWords;
		private DALMEMEX.Controls.XPButton bSave;
		private DALMEMEX.Controls.XPButton bNew;
		private DALMEMEX.Controls.XPButton bPasswordPages;
		private DALMEMEX.Controls.XPButton bGo;
		private System.Windows.Forms.ListBox lbCrawled;
		private System.Windows.Forms.MenuItem miAddWord;
		private System.Windows.Forms.ContextMenu cmResults;
		private System.Windows.Forms.MenuItem miExclude;
		private System.Windows.Forms.MenuItem miOpenPage;
		private System.Windows.Forms.ColumnHeader chMethod;
		private System.Windows.Forms.ColumnHeader chPage;
		private System.Windows.Forms.ColumnHeader chCredentials;
		private System.Windows.Forms.ListView lvPasswords;
		private System.Windows.Forms.ListView lvExcluded;
		private System.Windows.Forms.ColumnHeader chURLs;
		private System.Windows.Forms.ListBox lbProjects;
		private System.Windows.Forms.SaveFileDialog sfdExport;
		private DALMEMEX.Controls.XPButton bClearResults;
		private DALMEMEX.Controls.Docking.TabPage tpBrokenLinks;
		private DALMEMEX.Controls.Docking.TabPage tpNonHtmlCrawl;
		private System.Windows.Forms.ContextMenu cmContent;
		private DALMEMEX.Controls.XPButton bOptions;
		private System.Windows.Forms.ListView lvResults;
		private System.Windows.Forms.ColumnHeader chSpellPage;
		private System.Windows.Forms.ColumnHeader chSpellWord;
		private System.Windows.Forms.ColumnHeader chSpellType;
		private System.Windows.Forms.ColumnHeader chSpellContext;
		private System.Windows.Forms.ColumnHeader chErrorPage;
		private System.Windows.Forms.ColumnHeader chErrorError;
		private System.Windows.Forms.ColumnHeader chErrorReferrer;
		private System.Windows.Forms.ListView lvErrors;
		private System.Windows.Forms.ContextMenu cmErrors;
		private System.Windows.Forms.MenuItem menuItem1;
		private DALMEMEX.Controls.XPButton bSmartSense;
		private System.Windows.Forms.ColumnHeader chURL;
		private System.Windows.Forms.ColumnHeader chType;
		private System.Windows.Forms.ListView lvNonHtmlCrawled;
		private System.Windows.Forms.ContextMenu cmVerifiedLinks;
		private System.Windows.Forms.MenuItem miOpenVerifiedPage;
		private System.Windows.Forms.PictureBox pbChecking;
		private System.Windows.Forms.PictureBox pbCheckingStopped;
		private DALMEMEX.Controls.XPButton bGo2;

		private System.ComponentModel.IContainer components;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Every file in the Dictionaries folder becomes a language entry with ".dic" removed,
			// so "English.dic" shows as "English".
			DirectoryInfo dict = new DirectoryInfo(Path.Combine(Application.StartupPath, "Dictionaries"));
			FileInfo[] dictList = dict.GetFiles();

			foreach (FileInfo fi in dictList)
			{
				string name = fi.Name.Replace(".dic", string.Empty);

				this.cbLanguage.Items.Add(name);
			}

			this.cbLanguage.Sorted = true;
			// Runs after sorting. If no "English" entry exists, IndexOf returns -1 and the combo
			// is left with no selection.
			this.cbLanguage.SelectedIndex = this.cbLanguage.Items.IndexOf("English");

			// Clones let the Open Page handler run from the crawled-pages menu and from the error
			// list menu, while the original items stay in cmResults.
			this.cmContent.MenuItems.Add(this.miOpenPage.CloneMenu());

			this.cmErrors.MenuItems.Add(this.miOpenPage.CloneMenu());
			this.cmErrors.MenuItems.Add(this.miExclude.CloneMenu());

			//initialize spell check options
			this.spellOptions = new SpellCheckOptions();
			// Options are loaded before any project, because the Worker and the Options and
			// SmartSense dialogs all share this one object.
			this.spellOptions.LoadSettings(Path.Combine(Application.StartupPath, SPELL_OPTIONS_FILE));

			DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(Application.StartupPath,PROJ_DIR));
			FileInfo[] fileList = dirInfo.GetFiles();
			int iCount = 0;

			// Project names are file names with ".pro" removed. The list box is sorted, and the
			// loop stops after DEMO_PROJ_LIMIT names.
			foreach (FileInfo fi in fileList)
			{
				string name = fi.Name.Replace(PROJ_EXT,string.Empty);

				this.lbProjects.Items.Add(name);
				
				iCount++;
				if (iCount >= DEMO_PROJ_LIMIT) break;
			}

			// Selecting index 0 raises lbProjects_SelectedIndexChanged, which reads that project
			// file and fills the controls. currentProject is still null at that point, so no save
			// prompt appears.
			if (this.lbProjects.Items.Count > 0) this.lbProjects.SelectedIndex = 0;
			else
			{
				// With no project files, a Default project is created and written to disk. Because
				// currentProject already carries the name Default, the selection that follows
				// returns at the handler's first check, and UpdateUI is not called here.
				this.currentProject = new SSProject();
				this.currentProject.Name = PROJ_DEFAULT;
				this.currentProject.WriteProject(Path.Combine(Application.StartupPath, "Projects/Default.pro"));

				this.lbProjects.Items.Add(PROJ_DEFAULT);
				this.lbProjects.SelectedIndex = 0;
			}

			this.Text = Version.ProductName();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.cmProjectMenu = new System.Windows.Forms.ContextMenu();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.miRename = new System.Windows.Forms.MenuItem();
			this.miDeleteProject = new System.Windows.Forms.MenuItem();
			this.panel2 = new System.Windows.Forms.Panel();
			this.bOptions = new DALMEMEX.Controls.XPButton();
			this.bNew = new DALMEMEX.Controls.XPButton();
			this.bSave = new DALMEMEX.Controls.XPButton();
			this.bCustomWords = new DALMEMEX.Controls.XPButton();
			this.bStop = new DALMEMEX.Controls.XPButton();
			this.bExport = new DALMEMEX.Controls.XPButton();
			this.bQuit = new DALMEMEX.Controls.XPButton();
			this.bHelp = new DALMEMEX.Controls.XPButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.gbResults = new System.Windows.Forms.GroupBox();
			this.bSmartSense = new DALMEMEX.Controls.XPButton();
			this.bClearResults = new DALMEMEX.Controls.XPButton();
			this.lStatus = new System.Windows.Forms.Label();
			this.lPageCount = new System.Windows.Forms.Label();
			this.lMistakes = new System.Windows.Forms.Label();
			this.lErrors = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.tcResults = new DALMEMEX.Controls.Docking.TabControl();
			this.tpSpell = new DALMEMEX.Controls.Docking.TabPage();
			this.lvResults = new System.Windows.Forms.ListView();
			this.chSpellPage = new System.Windows.Forms.ColumnHeader();
			this.chSpellWord = new System.Windows.Forms.ColumnHeader();
			this.chSpellType = new System.Windows.Forms.ColumnHeader();
			this.chSpellContext = new System.Windows.Forms.ColumnHeader();
			this.cmResults = new System.Windows.Forms.ContextMenu();
			this.miAddWord = new System.Windows.Forms.MenuItem();
			this.miExclude = new System.Windows.Forms.MenuItem();
			this.miOpenPage = new System.Windows.Forms.MenuItem();
			this.tpBrokenLinks = new DALMEMEX.Controls.Docking.TabPage();
			this.lvErrors = new System.Windows.Forms.ListView();
			this.chErrorPage = new System.Windows.Forms.ColumnHeader();
			this.chErrorError = new System.Windows.Forms.ColumnHeader();
			this.chErrorReferrer = new System.Windows.Forms.ColumnHeader();
			this.cmErrors = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.tpCrawl = new DALMEMEX.Controls.Docking.TabPage();
			this.lbCrawled = new System.Windows.Forms.ListBox();
			this.tpNonHtmlCrawl = new DALMEMEX.Controls.Docking.TabPage();
			this.lvNonHtmlCrawled = new System.Windows.Forms.ListView();
			this.chURL = new System.Windows.Forms.ColumnHeader();
			this.chType = new System.Windows.Forms.ColumnHeader();
			this.cmVerifiedLinks = new System.Windows.Forms.ContextMenu();
			this.miOpenVerifiedPage = new System.Windows.Forms.MenuItem();
			this.pbCheckingStopped = new System.Windows.Forms.PictureBox();
			this.pbChecking = new System.Windows.Forms.PictureBox();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.pProjectSettings = new System.Windows.Forms.Panel();
			this.lbProjects = new System.Windows.Forms.ListBox();
			this.gbProjectSettings = new System.Windows.Forms.GroupBox();
			this.bGo2 = new DALMEMEX.Controls.XPButton();
			this.bPasswordPages = new DALMEMEX.Controls.XPButton();
			this.bEditExclude = new DALMEMEX.Controls.XPButton();
			this.pLists = new System.Windows.Forms.Panel();
			this.lvPasswords = new System.Windows.Forms.ListView();
			this.chPage = new System.Windows.Forms.ColumnHeader();
			this.chMethod = new System.Windows.Forms.ColumnHeader();
			this.chCredentials = new System.Windows.Forms.ColumnHeader();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.lvExcluded = new System.Windows.Forms.ListView();
			this.chURLs = new System.Windows.Forms.ColumnHeader();
			this.tbURL = new System.Windows.Forms.TextBox();
			this.cbLanguage = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.bGo = new DALMEMEX.Controls.XPButton();
			this.ttButtons = new System.Windows.Forms.ToolTip(this.components);
			this.sfdExport = new System.Windows.Forms.SaveFileDialog();
			this.cmContent = new System.Windows.Forms.ContextMenu();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.gbResults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tcResults)).BeginInit();
			this.tcResults.SuspendLayout();
			this.tpSpell.SuspendLayout();
			this.tpBrokenLinks.SuspendLayout();
			this.tpCrawl.SuspendLayout();
			this.tpNonHtmlCrawl.SuspendLayout();
			this.pProjectSettings.SuspendLayout();
			this.gbProjectSettings.SuspendLayout();
			this.pLists.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmProjectMenu
			// 
			this.cmProjectMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem14,
            this.miRename,
            this.miDeleteProject});
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 0;
			this.menuItem14.Text = "New Project";
			this.menuItem14.Click += new System.EventHandler(this.NewProj_Click);
			// 
			// miRename
			// 
			this.miRename.Index = 1;
			this.miRename.Text = "Rename Project";
			this.miRename.Click += new System.EventHandler(this.miRename_Click);
			// 
			// miDeleteProject
			// 
			this.miDeleteProject.Index = 2;
			this.miDeleteProject.Text = "Delete Project";
			this.miDeleteProject.Click += new System.EventHandler(this.miDeleteProject_Click);
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.bOptions);
			this.panel2.Controls.Add(this.bNew);
			this.panel2.Controls.Add(this.bSave);
			this.panel2.Controls.Add(this.bCustomWords);
			this.panel2.Controls.Add(this.bStop);
			this.panel2.Controls.Add(this.bExport);
			this.panel2.Controls.Add(this.bQuit);
			this.panel2.Controls.Add(this.bHelp);
			this.panel2.Controls.Add(this.pictureBox1);
			this.panel2.Controls.Add(this.panel1);
			this.panel2.Controls.Add(this.bGo);
			this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(768, 684);
			this.panel2.TabIndex = 22;
			// 
			// bOptions
			// 
			this.bOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bOptions.Image = ((System.Drawing.Image)(resources.GetObject("bOptions.Image")));
			this.bOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bOptions.Location = new System.Drawing.Point(152, 8);
			this.bOptions.Name = "bOptions";
			this.bOptions.Size = new System.Drawing.Size(40, 40);
			this.bOptions.TabIndex = 44;
			this.bOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ttButtons.SetToolTip(this.bOptions, "Options");
			this.bOptions.Click += new System.EventHandler(this.bOptions_Click);
			// 
			// bNew
			// 
			this.bNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bNew.Image = ((System.Drawing.Image)(resources.GetObject("bNew.Image")));
			this.bNew.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bNew.Location = new System.Drawing.Point(8, 8);
			this.bNew.Name = "bNew";
			this.bNew.Size = new System.Drawing.Size(40, 40);
			this.bNew.TabIndex = 41;
			this.ttButtons.SetToolTip(this.bNew, "New Project");
			this.bNew.Click += new System.EventHandler(this.NewProj_Click);
			// 
			// bSave
			// 
			this.bSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bSave.Image = ((System.Drawing.Image)(resources.GetObject("bSave.Image")));
			this.bSave.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bSave.Location = new System.Drawing.Point(56, 8);
			this.bSave.Name = "bSave";
			this.bSave.Size = new System.Drawing.Size(40, 40);
			this.bSave.TabIndex = 40;
			this.ttButtons.SetToolTip(this.bSave, "Save Project");
			this.bSave.Click += new System.EventHandler(this.Save_Click);
			// 
			// bCustomWords
			// 
			this.bCustomWords.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bCustomWords.Image = ((System.Drawing.Image)(resources.GetObject("bCustomWords.Image")));
			this.bCustomWords.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bCustomWords.Location = new System.Drawing.Point(104, 8);
			this.bCustomWords.Name = "bCustomWords";
			this.bCustomWords.Size = new System.Drawing.Size(40, 40);
			this.bCustomWords.TabIndex = 39;
			this.ttButtons.SetToolTip(this.bCustomWords, "Edit Custom Word List");
			this.bCustomWords.Click += new System.EventHandler(this.CustomWord_Click);
			// 
			// bStop
			// 
			this.bStop.Enabled = false;
			this.bStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bStop.Image = ((System.Drawing.Image)(resources.GetObject("bStop.Image")));
			this.bStop.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bStop.Location = new System.Drawing.Point(248, 8);
			this.bStop.Name = "bStop";
			this.bStop.Size = new System.Drawing.Size(40, 40);
			this.bStop.TabIndex = 38;
			this.ttButtons.SetToolTip(this.bStop, "Stop Checking");
			this.bStop.Click += new System.EventHandler(this.bStop_Click);
			// 
			// bExport
			// 
			this.bExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bExport.Image = ((System.Drawing.Image)(resources.GetObject("bExport.Image")));
			this.bExport.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bExport.Location = new System.Drawing.Point(296, 8);
			this.bExport.Name = "bExport";
			this.bExport.Size = new System.Drawing.Size(40, 40);
			this.bExport.TabIndex = 37;
			this.ttButtons.SetToolTip(this.bExport, "Export Results");
			this.bExport.Click += new System.EventHandler(this.bExport_Click);
			// 
			// bQuit
			// 
			this.bQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bQuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bQuit.Image = ((System.Drawing.Image)(resources.GetObject("bQuit.Image")));
			this.bQuit.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bQuit.Location = new System.Drawing.Point(720, 8);
			this.bQuit.Name = "bQuit";
			this.bQuit.Size = new System.Drawing.Size(40, 40);
			this.bQuit.TabIndex = 36;
			this.ttButtons.SetToolTip(this.bQuit, "Quit");
			this.bQuit.Click += new System.EventHandler(this.Quit_Click);
			// 
			// bHelp
			// 
			this.bHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bHelp.Image = ((System.Drawing.Image)(resources.GetObject("bHelp.Image")));
			this.bHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bHelp.Location = new System.Drawing.Point(672, 8);
			this.bHelp.Name = "bHelp";
			this.bHelp.Size = new System.Drawing.Size(40, 40);
			this.bHelp.TabIndex = 35;
			this.ttButtons.SetToolTip(this.bHelp, "Help");
			this.bHelp.Click += new System.EventHandler(this.bHelp_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(360, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(296, 56);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 32;
			this.pictureBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.gbResults);
			this.panel1.Controls.Add(this.splitter2);
			this.panel1.Controls.Add(this.pProjectSettings);
			this.panel1.Location = new System.Drawing.Point(8, 56);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(754, 624);
			this.panel1.TabIndex = 34;
			// 
			// gbResults
			// 
			this.gbResults.BackColor = System.Drawing.Color.Transparent;
			this.gbResults.Controls.Add(this.bSmartSense);
			this.gbResults.Controls.Add(this.bClearResults);
			this.gbResults.Controls.Add(this.lStatus);
			this.gbResults.Controls.Add(this.lPageCount);
			this.gbResults.Controls.Add(this.lMistakes);
			this.gbResults.Controls.Add(this.lErrors);
			this.gbResults.Controls.Add(this.label6);
			this.gbResults.Controls.Add(this.label7);
			this.gbResults.Controls.Add(this.label8);
			this.gbResults.Controls.Add(this.label9);
			this.gbResults.Controls.Add(this.tcResults);
			this.gbResults.Controls.Add(this.pbCheckingStopped);
			this.gbResults.Controls.Add(this.pbChecking);
			this.gbResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbResults.Location = new System.Drawing.Point(0, 315);
			this.gbResults.Name = "gbResults";
			this.gbResults.Size = new System.Drawing.Size(754, 309);
			this.gbResults.TabIndex = 31;
			this.gbResults.TabStop = false;
			this.gbResults.Text = "Scan Results";
			// 
			// bSmartSense
			// 
			this.bSmartSense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bSmartSense.BackColor = System.Drawing.SystemColors.Control;
			this.bSmartSense.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bSmartSense.Image = ((System.Drawing.Image)(resources.GetObject("bSmartSense.Image")));
			this.bSmartSense.Location = new System.Drawing.Point(520, 17);
			this.bSmartSense.Name = "bSmartSense";
			this.bSmartSense.Size = new System.Drawing.Size(104, 23);
			this.bSmartSense.TabIndex = 59;
			this.bSmartSense.Text = "SmartSense";
			this.bSmartSense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ttButtons.SetToolTip(this.bSmartSense, "SmartSense analyses the results and automatically generates a custom word list");
			this.bSmartSense.Click += new System.EventHandler(this.bSmartSense_Click);
			// 
			// bClearResults
			// 
			this.bClearResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bClearResults.BackColor = System.Drawing.SystemColors.Control;
			this.bClearResults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bClearResults.Image = ((System.Drawing.Image)(resources.GetObject("bClearResults.Image")));
			this.bClearResults.Location = new System.Drawing.Point(632, 17);
			this.bClearResults.Name = "bClearResults";
			this.bClearResults.Size = new System.Drawing.Size(112, 23);
			this.bClearResults.TabIndex = 58;
			this.bClearResults.Text = "Clear Results";
			this.bClearResults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bClearResults.Click += new System.EventHandler(this.bClear_Click);
			// 
			// lStatus
			// 
			this.lStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lStatus.BackColor = System.Drawing.Color.White;
			this.lStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lStatus.Location = new System.Drawing.Point(80, 48);
			this.lStatus.Name = "lStatus";
			this.lStatus.Size = new System.Drawing.Size(664, 20);
			this.lStatus.TabIndex = 54;
			// 
			// lPageCount
			// 
			this.lPageCount.BackColor = System.Drawing.Color.Transparent;
			this.lPageCount.Location = new System.Drawing.Point(160, 24);
			this.lPageCount.Name = "lPageCount";
			this.lPageCount.Size = new System.Drawing.Size(48, 16);
			this.lPageCount.TabIndex = 53;
			this.lPageCount.Text = "0";
			this.lPageCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lMistakes
			// 
			this.lMistakes.BackColor = System.Drawing.Color.Transparent;
			this.lMistakes.Location = new System.Drawing.Point(288, 24);
			this.lMistakes.Name = "lMistakes";
			this.lMistakes.Size = new System.Drawing.Size(56, 16);
			this.lMistakes.TabIndex = 52;
			this.lMistakes.Text = "0";
			this.lMistakes.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lErrors
			// 
			this.lErrors.BackColor = System.Drawing.Color.Transparent;
			this.lErrors.Location = new System.Drawing.Point(440, 24);
			this.lErrors.Name = "lErrors";
			this.lErrors.Size = new System.Drawing.Size(48, 16);
			this.lErrors.TabIndex = 51;
			this.lErrors.Text = "0";
			this.lErrors.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(360, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 16);
			this.label6.TabIndex = 50;
			this.label6.Text = "Link Errors:";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(216, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 16);
			this.label7.TabIndex = 49;
			this.label7.Text = "Text Errors:";
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(8, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(149, 16);
			this.label8.TabIndex = 48;
			this.label8.Text = "HTML Content Crawled:";
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(32, 48);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(56, 20);
			this.label9.TabIndex = 47;
			this.label9.Text = "Status:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tcResults
			// 
			this.tcResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tcResults.Appearance = DALMEMEX.Controls.Docking.TabPosition.Top;
			this.tcResults.BoldSelectedPage = true;
			this.tcResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tcResults.Location = new System.Drawing.Point(9, 72);
			this.tcResults.MultilineFullWidth = true;
			this.tcResults.Name = "tcResults";
			this.tcResults.PixelArea = true;
			this.tcResults.PixelBorder = false;
			this.tcResults.PositionTop = true;
			this.tcResults.ShowArrows = false;
			this.tcResults.ShowClose = false;
			this.tcResults.ShrinkPagesToFit = false;
			this.tcResults.Size = new System.Drawing.Size(736, 232);
			this.tcResults.TabIndex = 57;
			this.tcResults.TabPages.AddRange(new DALMEMEX.Controls.Docking.TabPage[] {
            this.tpSpell,
            this.tpBrokenLinks,
            this.tpCrawl,
            this.tpNonHtmlCrawl});
			// 
			// tpSpell
			// 
			this.tpSpell.Controls.Add(this.lvResults);
			this.tpSpell.Location = new System.Drawing.Point(0, 24);
			this.tpSpell.Name = "tpSpell";
			this.tpSpell.Size = new System.Drawing.Size(736, 208);
			this.tpSpell.TabIndex = 3;
			this.tpSpell.Title = "Spell Check";
			this.tpSpell.ToolTipText = "Spell Check Results";
			// 
			// lvResults
			// 
			this.lvResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSpellPage,
            this.chSpellWord,
            this.chSpellType,
            this.chSpellContext});
			this.lvResults.ContextMenu = this.cmResults;
			this.lvResults.FullRowSelect = true;
			this.lvResults.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvResults.Location = new System.Drawing.Point(-1, 0);
			this.lvResults.Name = "lvResults";
			this.lvResults.Size = new System.Drawing.Size(736, 207);
			this.lvResults.TabIndex = 1;
			this.lvResults.View = System.Windows.Forms.View.Details;
			// 
			// chSpellPage
			// 
			this.chSpellPage.Text = "Page";
			this.chSpellPage.Width = 209;
			// 
			// chSpellWord
			// 
			this.chSpellWord.Text = "Word";
			this.chSpellWord.Width = 139;
			// 
			// chSpellType
			// 
			this.chSpellType.Text = "Error Type";
			this.chSpellType.Width = 94;
			// 
			// chSpellContext
			// 
			this.chSpellContext.Text = "Context";
			this.chSpellContext.Width = 294;
			// 
			// cmResults
			// 
			this.cmResults.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miAddWord,
            this.miExclude,
            this.miOpenPage});
			// 
			// miAddWord
			// 
			this.miAddWord.Index = 0;
			this.miAddWord.Text = "Add word to Custom Dictionary";
			this.miAddWord.Click += new System.EventHandler(this.miAddWord_Click);
			// 
			// miExclude
			// 
			this.miExclude.Index = 1;
			this.miExclude.Text = "Exclude Page from Future Crawls";
			this.miExclude.Click += new System.EventHandler(this.miExclude_Click);
			// 
			// miOpenPage
			// 
			this.miOpenPage.Index = 2;
			this.miOpenPage.Text = "Open Page in Browser";
			this.miOpenPage.Click += new System.EventHandler(this.miOpenPage_Click);
			// 
			// tpBrokenLinks
			// 
			this.tpBrokenLinks.Controls.Add(this.lvErrors);
			this.tpBrokenLinks.Location = new System.Drawing.Point(0, 24);
			this.tpBrokenLinks.Name = "tpBrokenLinks";
			this.tpBrokenLinks.Size = new System.Drawing.Size(736, 208);
			this.tpBrokenLinks.TabIndex = 5;
			this.tpBrokenLinks.Title = "Link Errors";
			this.tpBrokenLinks.ToolTipText = "Link Errors";
			// 
			// lvErrors
			// 
			this.lvErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvErrors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chErrorPage,
            this.chErrorError,
            this.chErrorReferrer});
			this.lvErrors.ContextMenu = this.cmErrors;
			this.lvErrors.FullRowSelect = true;
			this.lvErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvErrors.Location = new System.Drawing.Point(-1, 0);
			this.lvErrors.Name = "lvErrors";
			this.lvErrors.Size = new System.Drawing.Size(736, 207);
			this.lvErrors.TabIndex = 0;
			this.lvErrors.View = System.Windows.Forms.View.Details;
			// 
			// chErrorPage
			// 
			this.chErrorPage.Text = "Page";
			this.chErrorPage.Width = 259;
			// 
			// chErrorError
			// 
			this.chErrorError.Text = "Error";
			this.chErrorError.Width = 177;
			// 
			// chErrorReferrer
			// 
			this.chErrorReferrer.Text = "Referrer";
			this.chErrorReferrer.Width = 299;
			// 
			// cmErrors
			// 
			this.cmErrors.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "Open Referrer";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// tpCrawl
			// 
			this.tpCrawl.Controls.Add(this.lbCrawled);
			this.tpCrawl.Location = new System.Drawing.Point(0, 24);
			this.tpCrawl.Name = "tpCrawl";
			this.tpCrawl.Size = new System.Drawing.Size(736, 208);
			this.tpCrawl.TabIndex = 4;
			this.tpCrawl.Title = "Crawled HTML Content";
			this.tpCrawl.ToolTipText = "A list of the pages that were crawled and spell checked";
			// 
			// lbCrawled
			// 
			this.lbCrawled.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lbCrawled.ItemHeight = 16;
			this.lbCrawled.Location = new System.Drawing.Point(0, 0);
			this.lbCrawled.Name = "lbCrawled";
			this.lbCrawled.Size = new System.Drawing.Size(735, 196);
			this.lbCrawled.Sorted = true;
			this.lbCrawled.TabIndex = 1;
			this.lbCrawled.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbNonHtmlCrawled_MouseDown);
			// 
			// tpNonHtmlCrawl
			// 
			this.tpNonHtmlCrawl.Controls.Add(this.lvNonHtmlCrawled);
			this.tpNonHtmlCrawl.Location = new System.Drawing.Point(0, 24);
			this.tpNonHtmlCrawl.Name = "tpNonHtmlCrawl";
			this.tpNonHtmlCrawl.Size = new System.Drawing.Size(736, 208);
			this.tpNonHtmlCrawl.TabIndex = 6;
			this.tpNonHtmlCrawl.Title = "Verified Links";
			this.tpNonHtmlCrawl.ToolTipText = "Non-HTML pages and links that have been verified as OK";
			// 
			// lvNonHtmlCrawled
			// 
			this.lvNonHtmlCrawled.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvNonHtmlCrawled.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvNonHtmlCrawled.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chURL,
            this.chType});
			this.lvNonHtmlCrawled.ContextMenu = this.cmVerifiedLinks;
			this.lvNonHtmlCrawled.FullRowSelect = true;
			this.lvNonHtmlCrawled.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvNonHtmlCrawled.Location = new System.Drawing.Point(-1, 0);
			this.lvNonHtmlCrawled.Name = "lvNonHtmlCrawled";
			this.lvNonHtmlCrawled.Size = new System.Drawing.Size(736, 208);
			this.lvNonHtmlCrawled.TabIndex = 0;
			this.lvNonHtmlCrawled.View = System.Windows.Forms.View.Details;
			// 
			// chURL
			// 
			this.chURL.Text = "Item";
			this.chURL.Width = 319;
			// 
			// chType
			// 
			this.chType.Text = "Type";
			this.chType.Width = 120;
			// 
			// cmVerifiedLinks
			// 
			this.cmVerifiedLinks.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miOpenVerifiedPage});
			// 
			// miOpenVerifiedPage
			// 
			this.miOpenVerifiedPage.Index = 0;
			this.miOpenVerifiedPage.Text = "Open Page in Browser";
			this.miOpenVerifiedPage.Click += new System.EventHandler(this.miOpenVerifiedPage_Click);
			// 
			// pbCheckingStopped
			// 
			this.pbCheckingStopped.Image = ((System.Drawing.Image)(resources.GetObject("pbCheckingStopped.Image")));
			this.pbCheckingStopped.Location = new System.Drawing.Point(8, 48);
			this.pbCheckingStopped.Name = "pbCheckingStopped";
			this.pbCheckingStopped.Size = new System.Drawing.Size(20, 20);
			this.pbCheckingStopped.TabIndex = 61;
			this.pbCheckingStopped.TabStop = false;
			// 
			// pbChecking
			// 
			this.pbChecking.Image = ((System.Drawing.Image)(resources.GetObject("pbChecking.Image")));
			this.pbChecking.Location = new System.Drawing.Point(8, 48);
			this.pbChecking.Name = "pbChecking";
			this.pbChecking.Size = new System.Drawing.Size(20, 20);
			this.pbChecking.TabIndex = 60;
			this.pbChecking.TabStop = false;
			// 
			// splitter2
			// 
			this.splitter2.BackColor = System.Drawing.Color.White;
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(0, 312);
			this.splitter2.MinExtra = 200;
			this.splitter2.MinSize = 200;
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(754, 3);
			this.splitter2.TabIndex = 34;
			this.splitter2.TabStop = false;
			// 
			// pProjectSettings
			// 
			this.pProjectSettings.BackColor = System.Drawing.Color.Transparent;
			this.pProjectSettings.Controls.Add(this.lbProjects);
			this.pProjectSettings.Controls.Add(this.gbProjectSettings);
			this.pProjectSettings.Controls.Add(this.label2);
			this.pProjectSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.pProjectSettings.Location = new System.Drawing.Point(0, 0);
			this.pProjectSettings.Name = "pProjectSettings";
			this.pProjectSettings.Size = new System.Drawing.Size(754, 312);
			this.pProjectSettings.TabIndex = 33;
			// 
			// lbProjects
			// 
			this.lbProjects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.lbProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbProjects.ContextMenu = this.cmProjectMenu;
			this.lbProjects.ItemHeight = 16;
			this.lbProjects.Location = new System.Drawing.Point(6, 19);
			this.lbProjects.Name = "lbProjects";
			this.lbProjects.Size = new System.Drawing.Size(167, 290);
			this.lbProjects.Sorted = true;
			this.lbProjects.TabIndex = 33;
			this.lbProjects.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbProjects_KeyDown);
			this.lbProjects.SelectedIndexChanged += new System.EventHandler(this.lbProjects_SelectedIndexChanged);
			// 
			// gbProjectSettings
			// 
			this.gbProjectSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbProjectSettings.BackColor = System.Drawing.Color.Transparent;
			this.gbProjectSettings.Controls.Add(this.bGo2);
			this.gbProjectSettings.Controls.Add(this.bPasswordPages);
			this.gbProjectSettings.Controls.Add(this.bEditExclude);
			this.gbProjectSettings.Controls.Add(this.pLists);
			this.gbProjectSettings.Controls.Add(this.tbURL);
			this.gbProjectSettings.Controls.Add(this.cbLanguage);
			this.gbProjectSettings.Controls.Add(this.label1);
			this.gbProjectSettings.Controls.Add(this.label3);
			this.gbProjectSettings.Location = new System.Drawing.Point(176, 8);
			this.gbProjectSettings.Name = "gbProjectSettings";
			this.gbProjectSettings.Size = new System.Drawing.Size(578, 304);
			this.gbProjectSettings.TabIndex = 32;
			this.gbProjectSettings.TabStop = false;
			this.gbProjectSettings.Text = "Project Settings";
			// 
			// bGo2
			// 
			this.bGo2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bGo2.BackColor = System.Drawing.SystemColors.Control;
			this.bGo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bGo2.Image = ((System.Drawing.Image)(resources.GetObject("bGo2.Image")));
			this.bGo2.Location = new System.Drawing.Point(280, 16);
			this.bGo2.Name = "bGo2";
			this.bGo2.Size = new System.Drawing.Size(48, 23);
			this.bGo2.TabIndex = 27;
			this.bGo2.Text = "Go";
			this.bGo2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bGo2.Click += new System.EventHandler(this.bGo_Click);
			// 
			// bPasswordPages
			// 
			this.bPasswordPages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bPasswordPages.BackColor = System.Drawing.SystemColors.Control;
			this.bPasswordPages.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bPasswordPages.Image = ((System.Drawing.Image)(resources.GetObject("bPasswordPages.Image")));
			this.bPasswordPages.Location = new System.Drawing.Point(400, 272);
			this.bPasswordPages.Name = "bPasswordPages";
			this.bPasswordPages.Size = new System.Drawing.Size(170, 23);
			this.bPasswordPages.TabIndex = 26;
			this.bPasswordPages.Text = "Edit Protected Pages";
			this.bPasswordPages.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bPasswordPages.Click += new System.EventHandler(this.button8_Click);
			// 
			// bEditExclude
			// 
			this.bEditExclude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bEditExclude.BackColor = System.Drawing.SystemColors.Control;
			this.bEditExclude.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bEditExclude.Image = ((System.Drawing.Image)(resources.GetObject("bEditExclude.Image")));
			this.bEditExclude.Location = new System.Drawing.Point(8, 272);
			this.bEditExclude.Name = "bEditExclude";
			this.bEditExclude.Size = new System.Drawing.Size(144, 23);
			this.bEditExclude.TabIndex = 25;
			this.bEditExclude.Text = "Edit Exclusion List";
			this.bEditExclude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bEditExclude.Click += new System.EventHandler(this.bEditExclude_Click);
			// 
			// pLists
			// 
			this.pLists.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pLists.Controls.Add(this.lvPasswords);
			this.pLists.Controls.Add(this.splitter1);
			this.pLists.Controls.Add(this.lvExcluded);
			this.pLists.Location = new System.Drawing.Point(8, 48);
			this.pLists.Name = "pLists";
			this.pLists.Size = new System.Drawing.Size(562, 216);
			this.pLists.TabIndex = 22;
			// 
			// lvPasswords
			// 
			this.lvPasswords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvPasswords.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPage,
            this.chMethod,
            this.chCredentials});
			this.lvPasswords.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvPasswords.FullRowSelect = true;
			this.lvPasswords.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvPasswords.Location = new System.Drawing.Point(275, 0);
			this.lvPasswords.MultiSelect = false;
			this.lvPasswords.Name = "lvPasswords";
			this.lvPasswords.Size = new System.Drawing.Size(287, 216);
			this.lvPasswords.Sorting = System.Windows.Forms.SortOrder.Descending;
			this.lvPasswords.TabIndex = 6;
			this.lvPasswords.View = System.Windows.Forms.View.Details;
			// 
			// chPage
			// 
			this.chPage.Text = "Protected Page";
			this.chPage.Width = 122;
			// 
			// chMethod
			// 
			this.chMethod.Text = "Method";
			this.chMethod.Width = 81;
			// 
			// chCredentials
			// 
			this.chCredentials.Text = "Credentials";
			this.chCredentials.Width = 122;
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.Color.White;
			this.splitter1.Location = new System.Drawing.Point(271, 0);
			this.splitter1.MinExtra = 200;
			this.splitter1.MinSize = 200;
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 216);
			this.splitter1.TabIndex = 0;
			this.splitter1.TabStop = false;
			// 
			// lvExcluded
			// 
			this.lvExcluded.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvExcluded.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chURLs});
			this.lvExcluded.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvExcluded.FullRowSelect = true;
			this.lvExcluded.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvExcluded.Location = new System.Drawing.Point(0, 0);
			this.lvExcluded.MultiSelect = false;
			this.lvExcluded.Name = "lvExcluded";
			this.lvExcluded.Size = new System.Drawing.Size(271, 216);
			this.lvExcluded.Sorting = System.Windows.Forms.SortOrder.Descending;
			this.lvExcluded.TabIndex = 27;
			this.lvExcluded.View = System.Windows.Forms.View.Details;
			this.lvExcluded.Resize += new System.EventHandler(this.lvExcluded_Resize);
			// 
			// chURLs
			// 
			this.chURLs.Text = "Excluded Pages";
			this.chURLs.Width = 255;
			// 
			// tbURL
			// 
			this.tbURL.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.tbURL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbURL.Location = new System.Drawing.Point(112, 16);
			this.tbURL.Name = "tbURL";
			this.tbURL.Size = new System.Drawing.Size(160, 22);
			this.tbURL.TabIndex = 0;
			this.tbURL.Text = "";
			this.tbURL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbURL_KeyDown);
			this.tbURL.Leave += new System.EventHandler(this.tbURL_Leave);
			// 
			// cbLanguage
			// 
			this.cbLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLanguage.Location = new System.Drawing.Point(472, 16);
			this.cbLanguage.Name = "cbLanguage";
			this.cbLanguage.Size = new System.Drawing.Size(96, 24);
			this.cbLanguage.TabIndex = 19;
			this.cbLanguage.Leave += new System.EventHandler(this.cbLanguage_Leave);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(0, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 24);
			this.label1.TabIndex = 1;
			this.label1.Text = "Root URL: http://";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(328, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(136, 24);
			this.label3.TabIndex = 21;
			this.label3.Text = "Dictionary Language:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(6, 2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 31;
			this.label2.Text = "Saved Projects:";
			// 
			// bGo
			// 
			this.bGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bGo.Image = ((System.Drawing.Image)(resources.GetObject("bGo.Image")));
			this.bGo.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bGo.Location = new System.Drawing.Point(200, 8);
			this.bGo.Name = "bGo";
			this.bGo.Size = new System.Drawing.Size(40, 40);
			this.bGo.TabIndex = 43;
			this.bGo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ttButtons.SetToolTip(this.bGo, "Check Current Site");
			this.bGo.Click += new System.EventHandler(this.bGo_Click);
			// 
			// sfdExport
			// 
			this.sfdExport.Filter = "CSV Files|*.csv";
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(768, 685);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(650, 650);
			this.Name = "Form1";
			this.Text = "Quavitix InSite";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.gbResults.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tcResults)).EndInit();
			this.tcResults.ResumeLayout(false);
			this.tpSpell.ResumeLayout(false);
			this.tpBrokenLinks.ResumeLayout(false);
			this.tpCrawl.ResumeLayout(false);
			this.tpNonHtmlCrawl.ResumeLayout(false);
			this.pProjectSettings.ResumeLayout(false);
			this.gbProjectSettings.ResumeLayout(false);
			this.pLists.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Visual styles are enabled before the form and its controls are created, so they take
			// the themed look.
			Application.EnableVisualStyles();
			Application.DoEvents();
			Application.Run(new Form1());
		}

		#region InSite methods

		private void bGo_Click(object sender, System.EventArgs e)
		{
			// For the duration of a check, the start buttons, SmartSense, Clear Results and the
			// project list are disabled, so the project and the result lists are not changed under
			// the worker. WorkerFinished reverses each of these.
			bStop.Enabled = true;
			bGo.Enabled = false;
			bGo2.Enabled = false;
			// pbChecking sits at the same spot as pbCheckingStopped, so bringing it to the front
			// shows the running icon.
			pbChecking.BringToFront();
			bSmartSense.Enabled = false;
			bClearResults.Enabled = false;

			// The Worker gets this form to report through, plus the shared project and spell
			// option objects.
			Worker w = new Worker(this, this.currentProject, this.spellOptions);

			crawlerThread = new Thread(new ThreadStart(w.Run));
			// A background thread does not keep the process alive once the UI exits.
			crawlerThread.IsBackground = true;
			crawlerThread.Start();

			this.lbProjects.Enabled = false;
		}

		private void bStop_Click(object sender, System.EventArgs e)
		{
			bStop.Enabled = false;
			this.Status("Stopping...");
			// Abort raises ThreadAbortException in the crawler thread. The buttons come back only
			// when WorkerFinished is called, so Go stays disabled until then.
			crawlerThread.Abort();
		}

		public void WorkerFinished()
		{
			// Called from the worker thread. Invoke runs the same method synchronously on the UI
			// thread, and the worker waits until it returns. The other public reporting methods
			// below follow the same pattern.
			if (this.InvokeRequired) { this.Invoke(new MethodInvoker(this.WorkerFinished)); return; }
			bGo.Enabled = true;
			bGo2.Enabled = true;
			this.lbProjects.Enabled = true;
			bStop.Enabled = false;
			bSmartSense.Enabled = true;
			bClearResults.Enabled = true;
			// Sending pbChecking back shows the stopped icon again.
			pbChecking.SendToBack();
		}

		public void AddResultRow(GalriTix.MisspelledWord w)
		{
			if (this.InvokeRequired) { this.Invoke(new Action<MisspelledWord>(this.AddResultRow), w); return; }
			// The error type is stored as display text from WordErrorString. bSmartSense_Click
			// turns it back into the enum with WordErrorEnum.
			lvResults.Items.Add(new ListViewItem(new string[] {w.Page,w.Word,MisspelledWord.WordErrorString(w.Type),w.Context}));
		}

		public void AddErrorRow(string page, string error, string referrer)
		{
			if (this.InvokeRequired) { this.Invoke(new Action<string, string, string>(this.AddErrorRow), page, error, referrer); return; }
			string[] saTemp = {page,error,referrer};

			ListViewItem lvi = new ListViewItem(saTemp);

			lvErrors.Items.Add(lvi);
			// AddPageError has no Invoke check of its own, but here it is reached only after the
			// marshal above, so it runs on the UI thread.
			this.AddPageError();
		}

		public void AddHTMLContentPage(BrivaVio.WebLink url)
		{
			if (this.InvokeRequired) { this.Invoke(new Action<WebLink>(this.AddHTMLContentPage), url); return; }
			// lbCrawled is sorted, so pages appear alphabetically rather than in crawl order.
			lbCrawled.Items.Add(url.URL);
		}

		public void AddNonHTMLContentPage(BrivaVio.WebLink url)
		{
			if (this.InvokeRequired) { this.Invoke(new Action<WebLink>(this.AddNonHTMLContentPage), url); return; }
			if (url.External) lvNonHtmlCrawled.Items.Add(new ListViewItem(new string[] {url.URL,"External"}));
			else lvNonHtmlCrawled.Items.Add(new ListViewItem(new string[] {url.URL,"Internal"}));
		}

		private void bClear_Click(object sender, System.EventArgs e)
		{
			// The counters are reset to "0" as well, because AddPageCount and AddMistakes parse
			// the current label text and add to it.
			lvErrors.Items.Clear();
			lvResults.Items.Clear();
			lbCrawled.Items.Clear();
			lvNonHtmlCrawled.Items.Clear();

			this.ClearErrorCount();
			this.ClearMistakes();
			this.ClearPageCount();
		}

		private void bEditExclude_Click(object sender, System.EventArgs e)
		{
			// The dialog edits currentProject directly. UpdateUI then redraws the excluded and
			// protected lists from it.
			ExcludeURLDialog ued = new ExcludeURLDialog(this.currentProject);
			ued.ShowDialog();
			this.UpdateUI();
		}

		/// <summary>
		/// Prompts to save current project
		/// </summary>
		/// <returns>True if current action/selection should continue,
		/// false otherwise.</returns>
		private bool CheckModifiedProject()
		{
			// Only a loaded and modified project prompts. Yes writes it to Projects/<Name>.pro, No
			// discards the edits, and Cancel returns false so the caller stops.
			if (null != this.currentProject && this.currentProject.Modified)
			{
				DialogResult saveResult = MessageBox.Show("The current project has unsaved changes. Would you like to save?",
					"Unsaved Changes",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);

				if (DialogResult.Yes == saveResult)
				{
					this.currentProject.WriteProject(Path.Combine(Application.StartupPath, "Projects/" + this.currentProject.Name + PROJ_EXT));
				}
				else if (DialogResult.Cancel == saveResult)
				{
					// Cancel puts the list selection back on the current project. That change
					// re-enters lbProjects_SelectedIndexChanged, which returns at its name check.
					this.lbProjects.SelectedIndex = this.lbProjects.Items.IndexOf(this.currentProject.Name);
					return false;
				}
			}

			return true;
		}

		private void lbProjects_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// return if we're saving or if no new selection
			if (null != this.currentProject && this.currentProject.Name == (string)this.lbProjects.SelectedItem) return;

			if (!this.CheckModifiedProject()) return;

			// read other project
			this.currentProject = new JalriVia.SSProject();
			// A fresh SSProject is read from the file named after the selected item, so after a No
			// answer the previous object and its edits are dropped.
			currentProject.ReadProject(Path.Combine(Application.StartupPath,"Projects/" + (string)this.lbProjects.SelectedItem + PROJ_EXT));

			this.UpdateUI();
		}

		private void UpdateUI()
		{
			// Reads only currentProject, which must already be set. A language not in the combo
			// gives index -1 and clears the selection.
			this.tbURL.Text = currentProject.RootURL;
			this.lvExcluded.Items.Clear();
			this.lvPasswords.Items.Clear();
			foreach (string s in currentProject.ExcludedURLs) this.lvExcluded.Items.Add(s);
			// Each PassSite string is split on Seperator into the Protected Page, Method and
			// Credentials columns.
			foreach (JalriVia.PassSite site in currentProject.Passwords) this.lvPasswords.Items.Add(new ListViewItem(site.ToString().Split(JalriVia.PassSite.Seperator)));

			this.cbLanguage.SelectedIndex = this.cbLanguage.Items.IndexOf(this.currentProject.Language);
		}

		private void tbURL_Leave(object sender, System.EventArgs e)
		{
			// Edits reach the project only when focus leaves the box, or on Enter through
			// tbURL_KeyDown.
			currentProject.RootURL = this.tbURL.Text;
		}

		private void cbLanguage_Leave(object sender, System.EventArgs e)
		{
			currentProject.Language = (string)this.cbLanguage.SelectedItem;
		}

		private void miDeleteProject_Click(object sender, System.EventArgs e)
		{
			// Deleting needs a selection and at least two listed projects. With exactly one, an
			// error box is shown instead.
			if (this.lbProjects.SelectedIndex != -1 && this.lbProjects.Items.Count > 1)
			{
				if (DialogResult.Yes == MessageBox.Show(this, "Are you sure you want to delete this project?",
					"Confirm Delete",MessageBoxButtons.YesNo,MessageBoxIcon.Question))
				{
					File.Delete(Path.Combine(Application.StartupPath,"Projects/" + this.lbProjects.Items[this.lbProjects.SelectedIndex]) + PROJ_EXT);
					this.lbProjects.Items.RemoveAt(this.lbProjects.SelectedIndex);
					// Selecting index 0 loads the first remaining project through
					// lbProjects_SelectedIndexChanged. That handler first runs the unsaved-changes
					// check on the project still held in currentProject.
					this.lbProjects.SelectedIndex = 0;
				}
			}
			else if (this.lbProjects.Items.Count == 1)
			{
				MessageBox.Show(this,"There must be at least one project.","Cannot Delete",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void miRename_Click(object sender, System.EventArgs e)
		{
			RenameDialog rDialog = new RenameDialog();

			// The && means the dialog is shown only when a project is selected.
			if (this.lbProjects.SelectedIndex != -1 && DialogResult.Cancel != rDialog.ShowDialog())
			{
				// ProjExists shows its own message, so a name clash simply ends the rename.
				if (this.ProjExists(rDialog.NewName)) return;

				// currentProject is written under its current name before the file is moved, so
				// the moved file holds the latest edits.
				this.Save_Click(sender,e);
				File.Move(Path.Combine(Application.StartupPath,"Projects/" + this.lbProjects.Items[this.lbProjects.SelectedIndex]) + PROJ_EXT,
					Path.Combine(Application.StartupPath,"Projects/" + rDialog.NewName) + PROJ_EXT);
				// The list is sorted, so Add places the new name by sort order rather than at the
				// old index.
				this.lbProjects.Items.RemoveAt(this.lbProjects.SelectedIndex);
				this.lbProjects.Items.Add(rDialog.NewName);
				this.lbProjects.SelectedItem = rDialog.NewName;
			}
		}

		private void NewProj_Click(object sender, System.EventArgs e)
		{
			// Both the New button and the New Project menu item land here. This shows a message
			// only, and no project is created.
			MessageBox.Show(this,"This copy of " + Version.ProductName() + " is limited to 1 project.",
				"Trial Version Limit",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private bool ProjExists(string name)
		{
			// The comparison is case-insensitive, so "Site" clashes with an existing "site".
			name = name.ToLower();

			foreach (string s in this.lbProjects.Items)
			{
				if (s.ToLower() == name)
				{
					MessageBox.Show(this, "A project with this name already exists. Please try again with a different name.",
						"Project Exists",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return true;
				}
			}

			return false;
		}

		public void RaiseErrorBox(string text, string caption)
		{
			if (this.InvokeRequired) { this.Invoke(new Action<string, string>(this.RaiseErrorBox), text, caption); return; }
			MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public bool ErrorPrompt(string text, string caption)
		{
			// Invoke returns the boxed bool from the UI-thread call. The worker blocks until the
			// user answers, getting true for Yes and false for No.
			if (this.InvokeRequired) return (bool)this.Invoke(new Func<string, string, bool>(this.ErrorPrompt), text, caption);
			DialogResult dr = MessageBox.Show(text,caption,MessageBoxButtons.YesNo,MessageBoxIcon.Question);

			if (DialogResult.Yes == dr) return true;
			else return false;
		}

		private void Save_Click(object sender, System.EventArgs e)
		{
			// The path comes from the project's Name, not from the selected list item.
			this.currentProject.WriteProject(Path.Combine(Application.StartupPath, "Projects/" + this.currentProject.Name + PROJ_EXT));
		}

		private void Quit_Click(object sender, System.EventArgs e)
		{
			// Cancel at the save prompt leaves the application running.
			if (!this.CheckModifiedProject()) return;
			this.quitting = true;
			// A running check is stopped first, since its worker reports to this window until it ends.
			if (crawlerThread != null && crawlerThread.IsAlive)
			{
				// While waiting, Join(10) is polled with DoEvents so the UI thread keeps pumping
				// messages. This lets any Invoke call from the worker finish, instead of both
				// threads waiting on each other.
				crawlerThread.Abort();
				while (!crawlerThread.Join(10)) Application.DoEvents();
			}
			// Exit raises Closing again. quitting is already true, so Form1_Closing lets the close
			// proceed.
			Application.Exit();
		}

		private void CustomWord_Click(object sender, System.EventArgs e)
		{
			CustomWordDialog cwd = new CustomWordDialog();

			cwd.ShowDialog();
		}

		public void Status(string status)
		{
			if (this.InvokeRequired) { this.Invoke(new Action<string>(this.Status), status); return; }
			lStatus.Text = status;
		}

		public void AddPageCount(int count)
		{
			if (this.InvokeRequired) { this.Invoke(new Action<int>(this.AddPageCount), count); return; }
			// The count lives only in the label text, which is parsed, added to and written back.
			// For example, "12" plus 3 gives "15". ClearPageCount's "0" keeps the text parseable.
			this.lPageCount.Text = (int.Parse(this.lPageCount.Text) + count).ToString();
		}

		public void ClearPageCount()
		{
			// These Clear and AddPageError methods have no Invoke check. They are called only from
			// UI-thread handlers and from AddErrorRow after its marshal.
			lPageCount.Text = "0";
		}

		public void AddPageError()
		{
			this.lErrors.Text = (int.Parse(this.lErrors.Text) + 1).ToString();
		}

		public void ClearErrorCount()
		{
			lErrors.Text = "0";
		}

		public void AddMistakes(int count)
		{
			if (this.InvokeRequired) { this.Invoke(new Action<int>(this.AddMistakes), count); return; }
			this.lMistakes.Text = (int.Parse(this.lMistakes.Text) + count).ToString();
		}

		public void ClearMistakes()
		{
			this.lMistakes.Text = "0";
		}

		private void button8_Click(object sender, System.EventArgs e)
		{
			// The dialog edits the protected pages of currentProject, with this form as owner.
			// UpdateUI then refreshes the list.
			PasswordPageDialog ppd = new PasswordPageDialog(this.currentProject);
			ppd.ShowDialog(this);
			this.UpdateUI();
		}

		private void miAddWord_Click(object sender, System.EventArgs e)
		{
			int iAddedWords = 0;
			int ct = this.lvResults.SelectedIndices.Count;
			string[] sa = new string[ct];

			// Takes the Word cell of each selected row. The same word selected in two rows is
			// passed twice.
			for (int i=0;i<sa.Length;i++) sa[i] = this.lvResults.SelectedItems[i].SubItems[WORD_COLUMN].Text;

			// AddWords returns the count that is shown in the message.
			iAddedWords = Dictionary.AddWords(Path.Combine(Application.StartupPath,"custom.dic"),sa);
			string outMessage = string.Format("Added {0} to custom word list.",iAddedWords);
			MessageBox.Show(this,outMessage,"Custom Word List",MessageBoxButtons.OK,MessageBoxIcon.Information);

			foreach (string word in sa)
			{
				// Every row whose word matches exactly is removed, not only the selected rows. The
				// loop walks an ArrayList copy, because removing from Items while enumerating it
				// directly would break the enumeration.
				foreach (ListViewItem lvi in new System.Collections.ArrayList(this.lvResults.Items))
				{
					if (lvi.SubItems[WORD_COLUMN].Text == word)
					{
						lvi.Remove();
					}
				}
			}

			// The counter is rebuilt from the remaining rows. For example, 10 rows where the added
			// word appears in 3 leaves "7".
			this.ClearMistakes();
			this.AddMistakes(this.lvResults.Items.Count);
		}

		private void miExclude_Click(object sender, System.EventArgs e)
		{
			ListView source;
			string url;

			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;
			// One handler serves cmResults and the clone in cmErrors. The list the menu was opened
			// on comes from its ContextMenu's SourceControl.
			source = (ListView)cm.SourceControl;

			if (source.SelectedIndices.Count > 0)
			{
				if (source == this.lvErrors) url = this.lvErrors.SelectedItems[0].SubItems[VERIFIED_URL_COLUMN].Text;
				else url = this.lvResults.SelectedItems[0].SubItems[VERIFIED_URL_COLUMN].Text;
				string root = Crawler.StripFilename(this.currentProject.RootURL);
				url = url.Remove(0,url.IndexOf(root) + root.Length);
				//root is stripped back to http://base.com so need to strip out / if
				//result is from other directory
				if (url.StartsWith("/")) url = url.Remove(0,"/".Length);
			
				// The new entry appears in lvExcluded once UpdateUI redraws from the project.
				this.currentProject.AddExcludedURL(url);

				this.UpdateUI();
			}
		}

		private void miOpenPage_Click(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;
			// ListView sources use the first column of their first selected row. Other sources are
			// treated as a ListBox, which is lbCrawled through cmContent.
			if (cm.SourceControl.GetType() == typeof(ListView))
			{
				ListView source = (ListView)cm.SourceControl;
				if (source.SelectedIndices.Count > 0)
				{
					string url;
					if (source == this.lvErrors) url = this.lvErrors.SelectedItems[0].SubItems[VERIFIED_URL_COLUMN].Text;
					else url = this.lvResults.SelectedItems[0].SubItems[VERIFIED_URL_COLUMN].Text;
					JalriVia.URLStarter.RunURL(url);
				}
			}
			else if (cm.GetType() == typeof(ContextMenu))
			{
				ListBox source = (ListBox)cm.SourceControl;

				if (source.SelectedIndex > -1) JalriVia.URLStarter.RunURL(source.Items[source.SelectedIndex].ToString());
			}
		}

		private void bHelp_Click(object sender, System.EventArgs e)
		{
			About a = new About();
			a.ShowDialog(this);
		}

		private void bExport_Click(object sender, System.EventArgs e)
		{
			if (DialogResult.OK == this.sfdExport.ShowDialog())
			{
				// Export writes UTF-8 with no byte order mark and replaces the file. Each cell is
				// quoted, with embedded quotes doubled, and followed by a comma, so a spell row comes
				// out as "page","word","type","context", with a trailing comma.
				StreamWriter sw = new StreamWriter(this.sfdExport.FileName,false, new System.Text.UTF8Encoding(false));

				// The export starts with a header line of the form Name(RootURL). Sections are
				// separated by blank lines.
				sw.WriteLine(this.currentProject.Name + "(" + this.currentProject.RootURL + ")");
				sw.WriteLine(string.Empty);

				sw.WriteLine("Spell Check Results");
				for (int i=0;i<this.lvResults.Items.Count;i++)
				{
					for (int j=0;j<this.lvResults.Items[i].SubItems.Count;j++) sw.Write("\"" + this.lvResults.Items[i].SubItems[j].Text.Replace("\"","\"\"") + "\",");
					sw.WriteLine(string.Empty);
				}

				sw.WriteLine(string.Empty);
				sw.WriteLine("Link Check Results");
				for (int i=0;i<this.lvErrors.Items.Count;i++)
				{
					for (int j=0;j<this.lvErrors.Items[i].SubItems.Count;j++) sw.Write("\"" + this.lvErrors.Items[i].SubItems[j].Text.Replace("\"","\"\"") + "\",");
					sw.WriteLine(string.Empty);
				}

				sw.WriteLine(string.Empty);
				sw.WriteLine("HTML Content Page Crawl Summary");
				foreach (string s in this.lbCrawled.Items)
				{
					// Crawled pages are written as one quoted cell each, without doubling embedded
					// quotes. Verified links below are written as two quoted cells with no
					// trailing comma.
					sw.WriteLine("\"" + s + "\"");
				}

				sw.WriteLine(string.Empty);
				sw.WriteLine("Verified Link Summary");
				foreach (ListViewItem lvi in this.lvNonHtmlCrawled.Items)
				{
					sw.WriteLine("\"" + lvi.SubItems[0].Text + "\",\"" + lvi.SubItems[1].Text + "\"");
				}

				sw.Close();
			}
		}

		private void lvExcluded_Resize(object sender, System.EventArgs e)
		{
			// The single column grows to match the list's width as the list widens, and is never
			// shrunk.
			if (this.lvExcluded.Columns[0].Width < this.lvExcluded.Width)
			{
				this.lvExcluded.Columns[0].Width = this.lvExcluded.Width;
			}
		}

		/// <summary>
		/// Closing is cancelled here until Quit_Click has run; the window only closes through
		/// Application.Exit in Quit_Click, so the unsaved-changes prompt runs first and Cancel keeps the form open.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.quitting) return;
			e.Cancel = true;
			this.Quit_Click(sender,e);
		}

		private void lbNonHtmlCrawled_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Wired to lbCrawled, despite the handler's name.
			ListBox source = (ListBox)sender;

			if (MouseButtons.Right == e.Button)
			{
				// A right-click selects the item under the pointer, so Open Page acts on it. Over
				// empty space IndexFromPoint gives -1, and no menu is shown.
				source.SelectedIndex = source.IndexFromPoint(new Point(e.X,e.Y));

				if (source.SelectedIndex > -1) this.cmContent.Show(source,new Point(e.X,e.Y));
			}
		}

		private void bOptions_Click(object sender, System.EventArgs e)
		{
			OptionsDialog od = new OptionsDialog(this.spellOptions);
			
			// The dialog works on the shared spellOptions object. Settings are written to
			// Options.cfg only on OK.
			if (DialogResult.OK == od.ShowDialog())
			{
				this.spellOptions.SaveSettings(Path.Combine(Application.StartupPath,SPELL_OPTIONS_FILE));
			}
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			if (this.lvErrors.SelectedIndices.Count > 0)
			{
				// Opens the referrer cell rather than the broken page itself.
				string url = this.lvErrors.SelectedItems[0].SubItems[ERROR_REF_COLUMN].Text;
				JalriVia.URLStarter.RunURL(url);
			}
		}

		private void bSmartSense_Click(object sender, System.EventArgs e)
		{
			// create a bunch of MisspelledWords, create plugin UI...
			MisspelledWord[] mw = new MisspelledWord[this.lvResults.Items.Count];

			for (int i=0;i<mw.Length;i++)
			{
				ListViewItem lvi = this.lvResults.Items[i];
				// Rows are rebuilt into MisspelledWord objects with an empty first argument, word,
				// page and type. The type text is turned back into the enum, and Context is not
				// carried over.
				mw[i] = new MisspelledWord(string.Empty,lvi.SubItems[WORD_COLUMN].Text,lvi.SubItems[PAGE_COLUMN].Text,MisspelledWord.WordErrorEnum(lvi.SubItems[TYPE_COLUMN].Text));
			}

			// The analysis uses the sensitivity taken from the spell options.
			SmartSenseUI ssUI = new SmartSenseUI(mw,this.spellOptions.SSSensitivity);
			ssUI.ShowDialog();

			if (ssUI.DialogResult == DialogResult.OK)
			{
				Cursor.Current = Cursors.WaitCursor;

				string[] words = ssUI.GetWords();
				Dictionary.AddWords(Path.Combine(Application.StartupPath,"custom.dic"),words);

				//spin through ListView result items and remove any that appear in dictionary
				for (int i=0;i<words.Length;i++) words[i] = words[i].ToLower();

				// The words were lowercased, so removal here is case-insensitive, unlike the exact
				// match in miAddWord_Click. The break ensures each row is removed at most once.
				foreach (ListViewItem lvi in new System.Collections.ArrayList(this.lvResults.Items))
				{
					string lviWord = lvi.SubItems[WORD_COLUMN].Text.ToLower();

					foreach (string s in words)
					{
						if (lviWord == s)
						{
							lvi.Remove();
							break;
						}
					}
				}

				// The mistake counter is recounted from the rows that are left.
				this.ClearMistakes();
				this.AddMistakes(lvResults.Items.Count);

				Cursor.Current = Cursors.Default;
			}
		}

		private void miOpenVerifiedPage_Click(object sender, System.EventArgs e)
		{
			if (this.lvNonHtmlCrawled.SelectedItems.Count > 0)
			{
				string url = this.lvNonHtmlCrawled.SelectedItems[0].SubItems[VERIFIED_URL_COLUMN].Text;
				JalriVia.URLStarter.RunURL(url);
			}
		}

		private void tbURL_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Enter first stores the URL in the project. It then offers to start a check only
				// while Go is enabled, meaning no check is running.
				this.tbURL_Leave(sender,e);

				if (this.bGo.Enabled && DialogResult.Yes == MessageBox.Show("Do you want to check this site now?","Site Check",
					MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1))
				{
					this.bGo_Click(sender,e);
				}
			}
		}

		private void lbProjects_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				// The Delete key goes through the same checks and confirmation as the Delete
				// Project menu item.
				this.miDeleteProject_Click(sender,e);
			}
		}

		#endregion
	}
}
