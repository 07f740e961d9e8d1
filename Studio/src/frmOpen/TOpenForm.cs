/*
 * Lets the user pick a dictionary to open from one of four locations, and puts the chosen full
 * path in FileName when the dialog closes with OK. A vertical command bar selects the location.
 * LocationOnClickEventHandler marks that command as pressed, fills the shared list from a folder
 * scan (LoadDictionaries) or from the main form's favourites (LoadFavorites), and switches the tab
 * control between the list page and the browse page. OK, copy, move, delete and publish all read
 * that pressed command together with the focused list item to rebuild a file path. Toolbar buttons
 * and list context-menu entries share one dispatcher, and file operations report failures through
 * message boxes and a false return instead of letting exceptions escape.
 */
#pragma warning disable 109

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;
using System.ComponentModel;

#pragma warning disable 108
#pragma warning restore 109
#pragma warning restore 108


namespace frmOpen
{
	/// <summary>
	/// Modal dialog form. The caller reads FileName after it closes, and MyBool decides whether
	/// publishing is offered.
	/// </summary>
	public class TOpenForm : Form
	{
		private System.ComponentModel.IContainer components;
		private Panel panelBanner;
		private Label lblInfo1;
		private Label lblInfo2;
		private SteepValley.Windows.Forms.XPLine bevelSeparator;
		private PictureBox imgLogo;
		private Button btnCancel;
		private Button btnOK;
		private Button btnHelp;
		private C1.Win.C1Command.C1CommandHolder NetCommandHolder;
		private C1.Win.C1Command.C1Command cmdCommon;
		private C1.Win.C1Command.C1Command cmdUser;
		private C1.Win.C1Command.C1Command cmdFavorites;
		private C1.Win.C1Command.C1Command cmdBrowse;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl NoteBook;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage UltraTabSharedControlsPage1;
		private OpenFileDialog dlgOpenExisting;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl pageBrowse;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor editFileName;
		private SteepValley.Windows.Forms.XPCaption lblHint;
		private SteepValley.Windows.Forms.XPListView lstvCommon;
		private ToolBar ActionsToolBar;
		private ToolBarButton btnDeleteHbr;
		private ToolBarButton btnAddToHbr;
		private ToolBarButton btnDelete;
		private ToolBarButton ToolBarButton8;
		private ContextMenu mnuCopyDictionaryOptions;
		private MenuItem mnuCopy;
		private MenuItem mnuMove;
		private MenuItem menuItem1;
		private MenuItem mnuMoveToAnotherLocation;
		private System.Data.DataSet dataSet;
		private ColumnHeader magic_colDictName;
		private ColumnHeader magic_colDescription;
		private ColumnHeader magic_colEntries;
		private ColumnHeader magic_colAuthorName;
		private ColumnHeader magic_colWebAddress;
		private ColumnHeader magic_colEmail;
		private ToolBarButton btnDictViews;
		private ContextMenu mnuDictViewContextMenu;
		private MenuItem mnuLargeIcons;
		private MenuItem mnuList;
		private MenuItem mnuDetails;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl pageFavorites;
		private GroupBox grpBrowse;
		private Label Label2;
		private Button btnFileBrowse;
		private SteepValley.Windows.Forms.XPLinkedLabelIcon linkDownloadDicts;
		private ToolTip ToolTip1;
		private C1.Win.C1Command.C1OutPage outPage;
		private C1.Win.C1Command.C1ToolBar BoundClassicToolbar;
		private Panel panelBrowseHolder;
		private SteepValley.Windows.Forms.XPCaption lblHint2;
		private Label lblWarning;
		private C1.Win.C1Command.C1CommandLink CommandLink1;
		private C1.Win.C1Command.C1CommandLink CommandLink2;
		private C1.Win.C1Command.C1CommandLink CommandLink3;
		private C1.Win.C1Command.C1CommandLink CommandLink4;
		private ImageList ActionsImages;
		private C1.Win.C1Command.C1OutBar LocationBar;
		private ImageList DictLargeImage;
		private ImageList DictLargeImage_LowDepth;
		private Panel panelHolder;
		private Panel panelCommonHolder;
		private ImageList DictSmallImage;
		private ImageList DictSmallImage_LowDepth;
		private Panel panelActionsHolder;
		private ToolBarButton ToolBarButton1;
		private ContextMenu mnuAddToFavorites;
		private MenuItem MenuItem2;
		private MenuItem MenuItem3;
		private MenuItem MenuItem4;
		private MenuItem MenuItem5;
		private MenuItem MenuItem6;
		private MenuItem MenuItem7;
		private HelpProvider HelpProvider1;

		/// <summary>
		/// Message kinds passed as the first argument of frmMsgBox.Unit.ShowMessage: error,
		/// information, and a confirmation whose result is compared with DialogResult.OK or Cancel.
		/// </summary>
		private const byte btError = 0;
		private const byte btInformation = 1;
		private const byte btConfirmation = 2;

		/// <summary>
		/// When true, TOpenForm_Closing cancels the close. btnOK_Click sets it when nothing is
		/// selected, and only btnCancel_Click clears it.
		/// </summary>
		internal bool closeBlocked;
		/// <summary>
		/// Reused for every dictionary file read while a list is filled in Details view; it is
		/// replaced on each file.
		/// </summary>
		internal XMLDictionary.TXMLDictionary xmlDictionary;

		private ContextMenu lstCommonMenuShortcut;
		/// <summary>
		/// Result of the dialog: the full path of the chosen dictionary file, set in btnOK_Click.
		/// </summary>
		public string FileName;
		/// <summary>
		/// Gate for PublishDictionary: when false, publishing only shows the trial-version message.
		/// </summary>
		public bool MyBool;

		#region Wizard generated code

		/// <summary>
		/// Designer layout. The four location commands carry UserData '0' to '3', which
		/// LocationOnClickEventHandler turns into its switch index. Tab 0 of NoteBook is the browse
		/// page and tab 1 holds the shared dictionary list.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TOpenForm));
			Infragistics.Win.UltraWinTabControl.UltraTab _myPageBrowse = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab _myPageFavorites = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
			SteepValley.Windows.Forms.XPListViewGroup lvgCommon = new SteepValley.Windows.Forms.XPListViewGroup("Common Dictionaries", 0);
			SteepValley.Windows.Forms.XPListViewGroup lvgUser = new SteepValley.Windows.Forms.XPListViewGroup("My Dictionaries", 1);
			SteepValley.Windows.Forms.XPListViewGroup lvgFavorite = new SteepValley.Windows.Forms.XPListViewGroup("Favorite Dictionaries", 2);
			this.pageBrowse = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panelBrowseHolder = new System.Windows.Forms.Panel();
			this.lblHint2 = new SteepValley.Windows.Forms.XPCaption();
			this.grpBrowse = new System.Windows.Forms.GroupBox();
			this.btnFileBrowse = new System.Windows.Forms.Button();
			this.editFileName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.Label2 = new System.Windows.Forms.Label();
			this.pageFavorites = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.lblWarning = new System.Windows.Forms.Label();
			this.lstvCommon = new SteepValley.Windows.Forms.XPListView(this.components);
			this.magic_colDictName = new System.Windows.Forms.ColumnHeader();
			this.magic_colDescription = new System.Windows.Forms.ColumnHeader();
			this.magic_colEntries = new System.Windows.Forms.ColumnHeader();
			this.magic_colAuthorName = new System.Windows.Forms.ColumnHeader();
			this.magic_colWebAddress = new System.Windows.Forms.ColumnHeader();
			this.magic_colEmail = new System.Windows.Forms.ColumnHeader();
			this.lstCommonMenuShortcut = new System.Windows.Forms.ContextMenu();
			this.MenuItem2 = new System.Windows.Forms.MenuItem();
			this.MenuItem3 = new System.Windows.Forms.MenuItem();
			this.MenuItem4 = new System.Windows.Forms.MenuItem();
			this.MenuItem5 = new System.Windows.Forms.MenuItem();
			this.MenuItem6 = new System.Windows.Forms.MenuItem();
			this.MenuItem7 = new System.Windows.Forms.MenuItem();
			this.DictLargeImage = new System.Windows.Forms.ImageList(this.components);
			this.DictSmallImage = new System.Windows.Forms.ImageList(this.components);
			this.panelCommonHolder = new System.Windows.Forms.Panel();
			this.lblHint = new SteepValley.Windows.Forms.XPCaption();
			this.ActionsToolBar = new System.Windows.Forms.ToolBar();
			this.btnDeleteHbr = new System.Windows.Forms.ToolBarButton();
			this.btnAddToHbr = new System.Windows.Forms.ToolBarButton();
			this.btnDelete = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.btnDictViews = new System.Windows.Forms.ToolBarButton();
			this.ActionsImages = new System.Windows.Forms.ImageList(this.components);
			this.mnuCopyDictionaryOptions = new System.Windows.Forms.ContextMenu();
			this.mnuCopy = new System.Windows.Forms.MenuItem();
			this.mnuMove = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuMoveToAnotherLocation = new System.Windows.Forms.MenuItem();
			this.panelBanner = new System.Windows.Forms.Panel();
			this.linkDownloadDicts = new SteepValley.Windows.Forms.XPLinkedLabelIcon();
			this.imgLogo = new System.Windows.Forms.PictureBox();
			this.lblInfo2 = new System.Windows.Forms.Label();
			this.lblInfo1 = new System.Windows.Forms.Label();
			this.bevelSeparator = new SteepValley.Windows.Forms.XPLine();
			this.NetCommandHolder = new C1.Win.C1Command.C1CommandHolder();
			this.cmdCommon = new C1.Win.C1Command.C1Command();
			this.cmdUser = new C1.Win.C1Command.C1Command();
			this.cmdFavorites = new C1.Win.C1Command.C1Command();
			this.cmdBrowse = new C1.Win.C1Command.C1Command();
			this.dlgOpenExisting = new System.Windows.Forms.OpenFileDialog();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.dataSet = new System.Data.DataSet();
			this.mnuDictViewContextMenu = new System.Windows.Forms.ContextMenu();
			this.mnuLargeIcons = new System.Windows.Forms.MenuItem();
			this.mnuList = new System.Windows.Forms.MenuItem();
			this.mnuDetails = new System.Windows.Forms.MenuItem();
			this.NoteBook = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.UltraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.LocationBar = new C1.Win.C1Command.C1OutBar();
			this.outPage = new C1.Win.C1Command.C1OutPage();
			this.BoundClassicToolbar = new C1.Win.C1Command.C1ToolBar();
			this.CommandLink1 = new C1.Win.C1Command.C1CommandLink();
			this.CommandLink2 = new C1.Win.C1Command.C1CommandLink();
			this.CommandLink3 = new C1.Win.C1Command.C1CommandLink();
			this.CommandLink4 = new C1.Win.C1Command.C1CommandLink();
			this.HelpProvider1 = new System.Windows.Forms.HelpProvider();
			this.DictSmallImage_LowDepth = new System.Windows.Forms.ImageList(this.components);
			this.DictLargeImage_LowDepth = new System.Windows.Forms.ImageList(this.components);
			this.pageBrowse.SuspendLayout();
			this.panelBrowseHolder.SuspendLayout();
			this.grpBrowse.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.editFileName)).BeginInit();
			this.pageFavorites.SuspendLayout();
			this.panelCommonHolder.SuspendLayout();
			this.panelBanner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NetCommandHolder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NoteBook)).BeginInit();
			this.NoteBook.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LocationBar)).BeginInit();
			this.LocationBar.SuspendLayout();
			this.outPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// pageBrowse
			// 
			this.pageBrowse.Controls.Add(this.panelBrowseHolder);
			this.pageBrowse.Controls.Add(this.grpBrowse);
			this.pageBrowse.Location = new System.Drawing.Point(0, 0);
			this.pageBrowse.Name = "pageBrowse";
			this.pageBrowse.Size = new System.Drawing.Size(577, 312);
			// 
			// panelBrowseHolder
			// 
			this.panelBrowseHolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBrowseHolder.Controls.Add(this.lblHint2);
			this.panelBrowseHolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBrowseHolder.Location = new System.Drawing.Point(0, 0);
			this.panelBrowseHolder.Name = "panelBrowseHolder";
			this.panelBrowseHolder.Size = new System.Drawing.Size(577, 24);
			this.panelBrowseHolder.TabIndex = 33;
			// 
			// lblHint2
			// 
			this.lblHint2.AllowActive = false;
			this.lblHint2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblHint2.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblHint2.Location = new System.Drawing.Point(0, 0);
			this.lblHint2.Name = "lblHint2";
			this.lblHint2.Size = new System.Drawing.Size(575, 22);
			this.lblHint2.Text = "Look for dictionary which is placed elsewhere on your computer:";
			this.lblHint2.TabIndex = 33;
			// 
			// grpBrowse
			// 
			this.grpBrowse.Controls.Add(this.btnFileBrowse);
			this.grpBrowse.Controls.Add(this.editFileName);
			this.grpBrowse.Controls.Add(this.Label2);
			this.grpBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpBrowse.Location = new System.Drawing.Point(5, 132);
			this.grpBrowse.Name = "grpBrowse";
			this.grpBrowse.Size = new System.Drawing.Size(563, 122);
			this.grpBrowse.TabIndex = 23;
			this.grpBrowse.TabStop = false;
			this.grpBrowse.Text = "Browse for Dictionary:";
			// 
			// btnFileBrowse
			// 
			this.btnFileBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.HelpProvider1.SetHelpString(this.btnFileBrowse, "Launches dialog wich allows easily to select the location and the dictionary you " +
				"want to open.");
			this.btnFileBrowse.Location = new System.Drawing.Point(475, 88);
			this.btnFileBrowse.Name = "btnFileBrowse";
			this.HelpProvider1.SetShowHelp(this.btnFileBrowse, true);
			this.btnFileBrowse.TabIndex = 2;
			this.btnFileBrowse.Text = "&Browse...";
			this.btnFileBrowse.Click += new System.EventHandler(this.btnFileBrowse_Click);
			// 
			// editFileName
			// 
			this.HelpProvider1.SetHelpString(this.editFileName, "Enter the location and the dictionary you would like to open. Use the \'Browse\' but" +
				"ton to select the dictionary and the location.");
			this.editFileName.Location = new System.Drawing.Point(16, 56);
			this.editFileName.Name = "editFileName";
			this.HelpProvider1.SetShowHelp(this.editFileName, true);
			this.editFileName.Size = new System.Drawing.Size(536, 22);
			this.editFileName.TabIndex = 1;
			this.editFileName.ValueChanged += new System.EventHandler(this.editFileName_ValueChanged);
			// 
			// Label2
			// 
			this.Label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Label2.Location = new System.Drawing.Point(16, 40);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(88, 16);
			this.Label2.TabIndex = 0;
			this.Label2.Text = "Select Dictionary:";
			// 
			// pageFavorites
			// 
			this.pageFavorites.Controls.Add(this.lblWarning);
			this.pageFavorites.Controls.Add(this.lstvCommon);
			this.pageFavorites.Controls.Add(this.panelCommonHolder);
			this.pageFavorites.Location = new System.Drawing.Point(-10000, -10000);
			this.pageFavorites.Name = "UltraTabPageControl2";
			this.pageFavorites.Size = new System.Drawing.Size(577, 312);
			// 
			// lblWarning
			// 
			this.lblWarning.BackColor = System.Drawing.SystemColors.Window;
			this.lblWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblWarning.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblWarning.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblWarning.Location = new System.Drawing.Point(92, 104);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(392, 16);
			this.lblWarning.TabIndex = 29;
			this.lblWarning.Text = "There are no dictionaries in this location.";
			this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblWarning.UseMnemonic = false;
			// 
			// lstvCommon
			// 
			this.lstvCommon.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.magic_colDictName,
																						 this.magic_colDescription,
																						 this.magic_colEntries,
																						 this.magic_colAuthorName,
																						 this.magic_colWebAddress,
																						 this.magic_colEmail});
			this.lstvCommon.ContextMenu = this.lstCommonMenuShortcut;
			this.lstvCommon.Dock = System.Windows.Forms.DockStyle.Top;
			this.lstvCommon.FullRowSelect = true;
			lvgFavorite.GroupIndex = 2;
			lvgFavorite.GroupText = "Favorite Dictionaries";
			lvgCommon.GroupIndex = 0;
			lvgCommon.GroupText = "Common Dictionaries";
			lvgUser.GroupIndex = 1;
			lvgUser.GroupText = "My Dictionaries";
			this.lstvCommon.Groups.Add(lvgCommon);
			this.lstvCommon.Groups.Add(lvgUser);
			this.lstvCommon.Groups.Add(lvgFavorite);
			this.HelpProvider1.SetHelpString(this.lstvCommon, "Displays the available dictionaries in the selected location.");
			this.lstvCommon.HideSelection = false;
			this.lstvCommon.LargeImageList = this.DictLargeImage;
			this.lstvCommon.Location = new System.Drawing.Point(0, 24);
			this.lstvCommon.MultiSelect = false;
			this.lstvCommon.Name = "lstvCommon";
			this.HelpProvider1.SetShowHelp(this.lstvCommon, true);
			this.lstvCommon.Size = new System.Drawing.Size(577, 288);
			this.lstvCommon.SmallImageList = this.DictSmallImage;
			this.lstvCommon.TabIndex = 23;
			this.lstvCommon.TileColumns = new int[] {
														(System.Int32)(1)};
			this.lstvCommon.View = SteepValley.Windows.Forms.ExtendedView.Details;
			this.lstvCommon.DoubleClick += new System.EventHandler(this.lstvCommon_DblClick);
			this.lstvCommon.Click += new System.EventHandler(this.lstvCommon_Click);
			this.lstvCommon.SelectedIndexChanged += new System.EventHandler(this.lstvCommon_SelectedIndexChanged);
			this.lstvCommon.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.GoGoGadget_ListViewHeaderClick);
			// 
			// magic_colDictName
			// 
			this.magic_colDictName.Text = "Dictionary Name";
			this.magic_colDictName.Width = 162;
			// 
			// magic_colDescription
			// 
			this.magic_colDescription.Text = "Dictionary Description";
			this.magic_colDescription.Width = 134;
			// 
			// magic_colEntries
			// 
			this.magic_colEntries.Text = "Entries";
			this.magic_colEntries.Width = 55;
			// 
			// magic_colAuthorName
			// 
			this.magic_colAuthorName.Text = "Author";
			this.magic_colAuthorName.Width = 55;
			// 
			// magic_colWebAddress
			// 
			this.magic_colWebAddress.Text = "Author Web Page";
			this.magic_colWebAddress.Width = 73;
			// 
			// magic_colEmail
			// 
			this.magic_colEmail.Text = "Author E-Mail";
			this.magic_colEmail.Width = 85;
			// 
			// lstCommonMenuShortcut
			// 
			this.lstCommonMenuShortcut.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.MenuItem2,
																								  this.MenuItem3,
																								  this.MenuItem4,
																								  this.MenuItem5,
																								  this.MenuItem6,
																								  this.MenuItem7});
			// 
			// MenuItem2
			// 
			this.MenuItem2.DefaultItem = true;
			this.MenuItem2.Index = 0;
			this.MenuItem2.Text = "";
			this.MenuItem2.Click += new System.EventHandler(this.MenuItem2_Click);
			// 
			// MenuItem3
			// 
			this.MenuItem3.Index = 1;
			this.MenuItem3.Text = "-";
			// 
			// MenuItem4
			// 
			this.MenuItem4.Index = 2;
			this.MenuItem4.Text = "Add to &Favorites";
			this.MenuItem4.Click += new System.EventHandler(this.MenuItem4_Click);
			// 
			// MenuItem5
			// 
			this.MenuItem5.Index = 3;
			this.MenuItem5.Text = "&Delete";
			this.MenuItem5.Click += new System.EventHandler(this.MenuItem5_Click);
			// 
			// MenuItem6
			// 
			this.MenuItem6.Index = 4;
			this.MenuItem6.Text = "-";
			// 
			// MenuItem7
			// 
			this.MenuItem7.Index = 5;
			this.MenuItem7.Text = "Publish to the Online Dictionary Gallery...";
			this.MenuItem7.Click += new System.EventHandler(this.MenuItem7_Click);
			// 
			// DictLargeImage
			// 
			this.DictLargeImage.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.DictLargeImage.ImageSize = new System.Drawing.Size(48, 48);
			this.DictLargeImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DictLargeImage.ImageStream")));
			this.DictLargeImage.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// DictSmallImage
			// 
			this.DictSmallImage.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.DictSmallImage.ImageSize = new System.Drawing.Size(16, 16);
			this.DictSmallImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DictSmallImage.ImageStream")));
			this.DictSmallImage.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelCommonHolder
			// 
			this.panelCommonHolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCommonHolder.Controls.Add(this.lblHint);
			this.panelCommonHolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCommonHolder.Location = new System.Drawing.Point(0, 0);
			this.panelCommonHolder.Name = "panelCommonHolder";
			this.panelCommonHolder.Size = new System.Drawing.Size(577, 24);
			this.panelCommonHolder.TabIndex = 31;
			// 
			// lblHint
			// 
			this.lblHint.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblHint.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblHint.Location = new System.Drawing.Point(0, 0);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new System.Drawing.Size(575, 22);
			this.lblHint.TabIndex = 31;
			// 
			// ActionsToolBar
			// 
			this.ActionsToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							  this.btnDeleteHbr,
																							  this.btnAddToHbr,
																							  this.btnDelete,
																							  this.ToolBarButton1,
																							  this.ToolBarButton8,
																							  this.btnDictViews});
			this.ActionsToolBar.ButtonSize = new System.Drawing.Size(24, 23);
			this.ActionsToolBar.Divider = false;
			this.ActionsToolBar.Dock = System.Windows.Forms.DockStyle.None;
			this.ActionsToolBar.DropDownArrows = true;
			this.HelpProvider1.SetHelpString(this.ActionsToolBar, @"Provides options for you to Copy, Move, Add to Favorites, Delete or Publish to the Online Dictionary Gallery current selected dictionary.");
			this.ActionsToolBar.ImageList = this.ActionsImages;
			this.ActionsToolBar.Location = new System.Drawing.Point(131, 378);
			this.ActionsToolBar.Name = "ActionsToolBar";
			this.HelpProvider1.SetShowHelp(this.ActionsToolBar, true);
			this.ActionsToolBar.ShowToolTips = true;
			this.ActionsToolBar.Size = new System.Drawing.Size(581, 27);
			this.ActionsToolBar.TabIndex = 26;
			this.ActionsToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ActionsToolbar_ButtonClick);
			// 
			// btnDeleteHbr
			// 
			this.btnDeleteHbr.ImageIndex = 0;
			this.btnDeleteHbr.ToolTipText = "Copy/Move dictionary to other location";
			// 
			// btnAddToHbr
			// 
			this.btnAddToHbr.ImageIndex = 1;
			this.btnAddToHbr.ToolTipText = "Add to Favorite Dictionaries";
			// 
			// btnDelete
			// 
			this.btnDelete.ImageIndex = 2;
			this.btnDelete.ToolTipText = "Delete dictionary";
			// 
			// ToolBarButton1
			// 
			this.ToolBarButton1.ImageIndex = 4;
			this.ToolBarButton1.ToolTipText = "Publish this dictionary to the Online Dictionary Gallery";
			// 
			// ToolBarButton8
			// 
			this.ToolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// btnDictViews
			// 
			this.btnDictViews.ImageIndex = 3;
			this.btnDictViews.ToolTipText = "Views";
			// 
			// ActionsImages
			// 
			this.ActionsImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ActionsImages.ImageSize = new System.Drawing.Size(16, 16);
			this.ActionsImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ActionsImages.ImageStream")));
			this.ActionsImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mnuCopyDictionaryOptions
			// 
			this.mnuCopyDictionaryOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									  this.mnuCopy,
																									  this.mnuMove,
																									  this.menuItem1,
																									  this.mnuMoveToAnotherLocation});
			// 
			// mnuCopy
			// 
			this.mnuCopy.Index = 0;
			this.mnuCopy.Text = "&Copy";
			this.mnuCopy.Click += new System.EventHandler(this.MenuItem27_Click);
			// 
			// mnuMove
			// 
			this.mnuMove.Index = 1;
			this.mnuMove.Text = "&Move";
			this.mnuMove.Click += new System.EventHandler(this.mnuMove_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 2;
			this.menuItem1.Text = "-";
			// 
			// mnuMoveToAnotherLocation
			// 
			this.mnuMoveToAnotherLocation.Index = 3;
			this.mnuMoveToAnotherLocation.Text = "Copy to &Other Location...";
			this.mnuMoveToAnotherLocation.Click += new System.EventHandler(this.MenuItem26_Click);
			// 
			// panelBanner
			// 
			this.panelBanner.BackColor = System.Drawing.Color.White;
			this.panelBanner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBanner.Controls.Add(this.linkDownloadDicts);
			this.panelBanner.Controls.Add(this.imgLogo);
			this.panelBanner.Controls.Add(this.lblInfo2);
			this.panelBanner.Controls.Add(this.lblInfo1);
			this.panelBanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBanner.Location = new System.Drawing.Point(0, 0);
			this.panelBanner.Name = "panelBanner";
			this.panelBanner.Size = new System.Drawing.Size(706, 64);
			this.panelBanner.TabIndex = 0;
			// 
			// linkDownloadDicts
			// 
			this.linkDownloadDicts.BackColor = System.Drawing.Color.White;
			this.linkDownloadDicts.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(135)), ((System.Byte)(134)), ((System.Byte)(131)));
			this.HelpProvider1.SetHelpString(this.linkDownloadDicts, "Download premium dictionaries from the Online Dictionary Gallery.");
			this.linkDownloadDicts.Icon = ((System.Drawing.Icon)(resources.GetObject("linkDownloadDicts.Icon")));
			this.linkDownloadDicts.LinkArea = new System.Windows.Forms.LinkArea(0, 29);
			this.linkDownloadDicts.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(255)));
			this.linkDownloadDicts.Location = new System.Drawing.Point(488, 23);
			this.linkDownloadDicts.Name = "linkDownloadDicts";
			this.HelpProvider1.SetShowHelp(this.linkDownloadDicts, true);
			this.linkDownloadDicts.Size = new System.Drawing.Size(145, 17);
			this.linkDownloadDicts.TabIndex = 3;
			this.linkDownloadDicts.Text = "Online Dictionary Gallery";
			this.ToolTip1.SetToolTip(this.linkDownloadDicts, "Click here to download premium content");
			this.linkDownloadDicts.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// imgLogo
			// 
			this.imgLogo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.imgLogo.Image = ((System.Drawing.Image)(resources.GetObject("imgLogo.Image")));
			this.imgLogo.Location = new System.Drawing.Point(648, 7);
			this.imgLogo.Name = "imgLogo";
			this.imgLogo.Size = new System.Drawing.Size(48, 48);
			this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.imgLogo.TabIndex = 2;
			this.imgLogo.TabStop = false;
			// 
			// lblInfo2
			// 
			this.lblInfo2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblInfo2.Location = new System.Drawing.Point(56, 32);
			this.lblInfo2.Name = "lblInfo2";
			this.lblInfo2.Size = new System.Drawing.Size(312, 24);
			this.lblInfo2.TabIndex = 1;
			this.lblInfo2.Text = "Select from where and which dictionary you would like to open";
			// 
			// lblInfo1
			// 
			this.lblInfo1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblInfo1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo1.Location = new System.Drawing.Point(24, 12);
			this.lblInfo1.Name = "lblInfo1";
			this.lblInfo1.Size = new System.Drawing.Size(152, 14);
			this.lblInfo1.TabIndex = 0;
			this.lblInfo1.Text = "Open Existing Dictionary";
			// 
			// bevelSeparator
			// 
			this.bevelSeparator.BackColor = System.Drawing.SystemColors.Control;
			this.bevelSeparator.Location = new System.Drawing.Point(0, 402);
			this.bevelSeparator.Name = "bevelSeparator";
			this.bevelSeparator.Size = new System.Drawing.Size(712, 8);
			this.bevelSeparator.TabIndex = 4;
			// 
			// NetCommandHolder
			// 
			this.NetCommandHolder.Commands.Add(this.cmdCommon);
			this.NetCommandHolder.Commands.Add(this.cmdUser);
			this.NetCommandHolder.Commands.Add(this.cmdFavorites);
			this.NetCommandHolder.Commands.Add(this.cmdBrowse);
			this.NetCommandHolder.Owner = this;
			// 
			// cmdCommon
			// 
			this.cmdCommon.Image = ((System.Drawing.Image)(resources.GetObject("cmdCommon.Image")));
			this.cmdCommon.Name = "cmdCommon";
			this.cmdCommon.Pressed = true;
			this.cmdCommon.Text = "Common Dictionaries";
			this.cmdCommon.ToolTipText = "Shows the dictionaries which are available for all users";
			this.cmdCommon.UserData = '1';
			this.cmdCommon.Click += new C1.Win.C1Command.ClickEventHandler(this.LocationOnClickEventHandler);
			// 
			// cmdUser
			// 
			this.cmdUser.Image = ((System.Drawing.Image)(resources.GetObject("cmdUser.Image")));
			this.cmdUser.Name = "cmdUser";
			this.cmdUser.Text = "My Dictionaries";
			this.cmdUser.ToolTipText = "Shows the dictionaries which are available only for you";
			this.cmdUser.UserData = '2';
			this.cmdUser.Click += new C1.Win.C1Command.ClickEventHandler(this.LocationOnClickEventHandler);
			// 
			// cmdFavorites
			// 
			this.cmdFavorites.Image = ((System.Drawing.Image)(resources.GetObject("cmdFavorites.Image")));
			this.cmdFavorites.Name = "cmdFavorites";
			this.cmdFavorites.Text = "Favorite Dictionaries";
			this.cmdFavorites.ToolTipText = "Shows your favorite dictionaries";
			this.cmdFavorites.UserData = '3';
			this.cmdFavorites.Click += new C1.Win.C1Command.ClickEventHandler(this.LocationOnClickEventHandler);
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.Image = ((System.Drawing.Image)(resources.GetObject("cmdBrowse.Image")));
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.Text = "Browse for Dictionary";
			this.cmdBrowse.ToolTipText = "Select dictionary located elsewhere";
			this.cmdBrowse.UserData = '0';
			this.cmdBrowse.Click += new C1.Win.C1Command.ClickEventHandler(this.LocationOnClickEventHandler);
			// 
			// dlgOpenExisting
			// 
			this.dlgOpenExisting.DefaultExt = "dictionary";
			this.dlgOpenExisting.Filter = "Top Dictionary 2005 Files|*.dictionary";
			this.dlgOpenExisting.Title = "Open Top Dictionary Studio 2005 Dictionary";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.HelpProvider1.SetHelpString(this.btnCancel, "Closes the dialog box without saving any changes you have made.");
			this.btnCancel.Location = new System.Drawing.Point(623, 417);
			this.btnCancel.Name = "btnCancel";
			this.HelpProvider1.SetShowHelp(this.btnCancel, true);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.HelpProvider1.SetHelpString(this.btnOK, "Closes the dialog box and saves any changes you have made.");
			this.btnOK.Location = new System.Drawing.Point(543, 417);
			this.btnOK.Name = "btnOK";
			this.HelpProvider1.SetShowHelp(this.btnOK, true);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.HelpProvider1.SetHelpString(this.btnHelp, "Shows extended help information.");
			this.btnHelp.Location = new System.Drawing.Point(8, 417);
			this.btnHelp.Name = "btnHelp";
			this.HelpProvider1.SetShowHelp(this.btnHelp, true);
			this.btnHelp.TabIndex = 9;
			this.btnHelp.Text = "&Help...";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// dataSet
			// 
			this.dataSet.DataSetName = "NewDataSet";
			this.dataSet.Locale = new System.Globalization.CultureInfo("");
			// 
			// mnuDictViewContextMenu
			// 
			this.mnuDictViewContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.mnuLargeIcons,
																									this.mnuList,
																									this.mnuDetails});
			// 
			// mnuLargeIcons
			// 
			this.mnuLargeIcons.Index = 0;
			this.mnuLargeIcons.RadioCheck = true;
			this.mnuLargeIcons.Text = "&Large Icons";
			this.mnuLargeIcons.Click += new System.EventHandler(this.MenuItem16_Click);
			// 
			// mnuList
			// 
			this.mnuList.Index = 1;
			this.mnuList.RadioCheck = true;
			this.mnuList.Text = "&List";
			this.mnuList.Click += new System.EventHandler(this.MenuItem17_Click);
			// 
			// mnuDetails
			// 
			this.mnuDetails.Index = 2;
			this.mnuDetails.RadioCheck = true;
			this.mnuDetails.Text = "&Details";
			this.mnuDetails.Click += new System.EventHandler(this.MenuItem18_Click);
			// 
			// NoteBook
			// 
			this.NoteBook.Controls.Add(this.UltraTabSharedControlsPage1);
			this.NoteBook.Controls.Add(this.pageBrowse);
			this.NoteBook.Controls.Add(this.pageFavorites);
			this.NoteBook.Location = new System.Drawing.Point(129, 64);
			this.NoteBook.Name = "NoteBook";
			this.NoteBook.SharedControlsPage = this.UltraTabSharedControlsPage1;
			this.NoteBook.Size = new System.Drawing.Size(577, 312);
			this.NoteBook.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
			this.NoteBook.TabIndex = 10;
			_myPageBrowse.TabPage = pageBrowse;
			_myPageBrowse.Text = "tab1";
			_myPageFavorites.TabPage = pageFavorites;
			_myPageFavorites.Text = "tab2";
			this.NoteBook.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
																								_myPageBrowse,
																								_myPageFavorites});
			// 
			// UltraTabSharedControlsPage1
			// 
			this.UltraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.UltraTabSharedControlsPage1.Name = "UltraTabSharedControlsPage1";
			this.UltraTabSharedControlsPage1.Size = new System.Drawing.Size(577, 312);
			// 
			// LocationBar
			// 
			this.LocationBar.Controls.Add(this.outPage);
			this.HelpProvider1.SetHelpString(this.LocationBar, "Choose a location from where you wish to select dictionary.");
			this.LocationBar.Location = new System.Drawing.Point(0, 64);
			this.LocationBar.Name = "LocationBar";
			this.LocationBar.SelectedIndex = 0;
			this.HelpProvider1.SetShowHelp(this.LocationBar, true);
			this.LocationBar.ShowScrollButtons = false;
			this.LocationBar.Size = new System.Drawing.Size(129, 340);
			// 
			// outPage
			// 
			this.outPage.Controls.Add(this.BoundClassicToolbar);
			this.outPage.Location = new System.Drawing.Point(0, 20);
			this.outPage.Name = "LocationsToolbar";
			this.outPage.Size = new System.Drawing.Size(129, 300);
			this.outPage.TabIndex = 0;
			this.outPage.Text = "Locations";
			// 
			// BoundClassicToolbar
			// 
			this.BoundClassicToolbar.AutoSize = false;
			this.BoundClassicToolbar.ButtonLookVert = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
			this.BoundClassicToolbar.CommandHolder = this.NetCommandHolder;
			this.BoundClassicToolbar.CommandLinks.Add(this.CommandLink1);
			this.BoundClassicToolbar.CommandLinks.Add(this.CommandLink2);
			this.BoundClassicToolbar.CommandLinks.Add(this.CommandLink3);
			this.BoundClassicToolbar.CommandLinks.Add(this.CommandLink4);
			this.BoundClassicToolbar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BoundClassicToolbar.Horizontal = false;
			this.BoundClassicToolbar.Location = new System.Drawing.Point(0, 0);
			this.BoundClassicToolbar.MinButtonSize = 50;
			this.BoundClassicToolbar.Movable = false;
			this.BoundClassicToolbar.Name = "LocationToolbar";
			this.BoundClassicToolbar.Size = new System.Drawing.Size(129, 300);
			this.BoundClassicToolbar.Text = "Page 1";
			// 
			// CommandLink1
			// 
			this.CommandLink1.Command = this.cmdCommon;
			this.CommandLink1.ToolTipText = "Shows the dictionaries which are available for all users";
			// 
			// CommandLink2
			// 
			this.CommandLink2.Command = this.cmdUser;
			this.CommandLink2.ToolTipText = "Shows the dictionaries which are available only for you";
			// 
			// CommandLink3
			// 
			this.CommandLink3.Command = this.cmdFavorites;
			this.CommandLink3.ToolTipText = "Shows your favorite dictionaries";
			// 
			// CommandLink4
			// 
			this.CommandLink4.Command = this.cmdBrowse;
			this.CommandLink4.Delimiter = true;
			this.CommandLink4.ToolTipText = "Select dictionary located elsewhere";
			// 
			// DictSmallImage_LowDepth
			// 
			this.DictSmallImage_LowDepth.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.DictSmallImage_LowDepth.ImageSize = new System.Drawing.Size(16, 16);
			this.DictSmallImage_LowDepth.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DictSmallImage_LowDepth.ImageStream")));
			this.DictSmallImage_LowDepth.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// DictLargeImage_LowDepth
			// 
			this.DictLargeImage_LowDepth.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.DictLargeImage_LowDepth.ImageSize = new System.Drawing.Size(48, 48);
			this.DictLargeImage_LowDepth.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DictLargeImage_LowDepth.ImageStream")));
			this.DictLargeImage_LowDepth.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// TOpenForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(706, 448);
			this.Controls.Add(this.LocationBar);
			this.Controls.Add(this.NoteBook);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.bevelSeparator);
			this.Controls.Add(this.panelBanner);
			this.Controls.Add(this.ActionsToolBar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Location = new System.Drawing.Point(0, 369);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TOpenForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Open Dictionary";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TOpenForm_Closing);
			this.Load += new System.EventHandler(this.TOpenForm_Load);
			this.pageBrowse.ResumeLayout(false);
			this.panelBrowseHolder.ResumeLayout(false);
			this.grpBrowse.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.editFileName)).EndInit();
			this.pageFavorites.ResumeLayout(false);
			this.panelCommonHolder.ResumeLayout(false);
			this.panelBanner.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NetCommandHolder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NoteBook)).EndInit();
			this.NoteBook.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.LocationBar)).EndInit();
			this.LocationBar.ResumeLayout(false);
			this.outPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region frmOpen_Event handlers
		/// <summary>
		/// MenuItem2 is the list's default context-menu entry; giving it the form title makes it
		/// read as the open action. Clicking cmdCommon runs the full location handler, so the
		/// dialog opens on the common list.
		/// </summary>
		private void TOpenForm_Load(object sender, System.EventArgs e)
		{
			MenuItem2.Text = this.Text;
			cmdCommon.PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// Shared Click handler for all four location commands. UserData picks the case, and the
		/// command left pressed is what the other handlers later test.
		/// </summary>
		private void LocationOnClickEventHandler(Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Every command is unpressed first so that exactly this one ends up pressed.
			ClearCommandPressed();
			C1.Win.C1Command.C1Command item = ((C1.Win.C1Command.C1Command)(sender));
			item.Pressed = true;
			// UserData is a char such as '1'; ToString gives "1", which becomes 1. The variable is
			// later reused as the tab index, so cases 1 to 3 overwrite it with 1 to show the list
			// page.
			byte btnIndex = (byte)Borland.Vcl.SysUtils.Unit.StrToInt(item.UserData.ToString());

			switch(btnIndex)
			{
				// Browse location: stays on tab 0. OK depends only on whether the path box has
				// text here, while editFileName_ValueChanged also checks that the file exists.
				case (0):
				if (editFileName.Text == "")
					btnOK.Enabled = false;
				else
					btnOK.Enabled = true;

				editFileName.Select();
				ActionsToolBar.Hide();
				break;

				// Common (1) and user (2) share the list page, and only the command identity
				// inside tells the two folders apart.
				case (1):
				case (2):
				btnOK.Enabled = false;
				// Buttons[0] opens the copy/move menu. Copy and move assume a common or user
				// folder, so the button is enabled here and disabled for favourites.
				ActionsToolBar.Show();

				// Menu visibility				
				ActionsToolBar.Buttons[0].Enabled = true;
				// Adding to favourites is offered from folder lists only; case 3 disables both the
				// toolbar button and the context-menu entry.
				btnAddToHbr.Enabled = true;
				MenuItem4.Enabled = true;

				// Clear all column view items
				lstvCommon.Items.Clear();

				// Set view
				mnuLargeIcons.PerformClick();
				 
 				// Set controls
				lblWarning.Visible = false;

				// Build file list
				if (item == cmdCommon)
				{
					// The copy/move menu captions name the other folder, matching MenuItem27_Click
					// and mnuMove_Click, which copy or move between the two paths.
					lblHint.Text = "Dictionaries available for all users:";
					mnuCopy.Text = "Copy to My Dictionaries";
					mnuMove.Text = "Move to My Dictionaries";
					LoadDictionaries(frmMain.Unit.CommonDictPath, 0);
				}
				else
				{
					// User dictionaries are shown on tab 1 too; without this the index 2 would be
					// used as a tab index.
					btnIndex = 1;
					lblHint.Text = "Dictionaries available only for you:";
					mnuCopy.Text = "Copy to Common Dictionaries";
					mnuMove.Text = "Move to Common Dictionaries";
					LoadDictionaries(frmMain.Unit.UserDictPath, 0);
				}

				// Show list or warning
				if (lstvCommon.Items.Count == 0)
					lblWarning.Visible = true;
				else
				{
					// The first item is selected and focused because OK, copy, move and delete all
					// act on FocusedItem.
					lstvCommon.Select();
					lstvCommon.Items[0].Selected = true;
					lstvCommon.Items[0].Focused = true;
					btnOK.Enabled = true;
				}
 
				// Footer refresh
				frmMain.Unit.MainForm.Refresh();
				break;

				// Favourites: the list is built from the main form's favourites, not from a
				// folder, and each item keeps its full path in Tag.
				case (3):
				btnOK.Enabled = false;
				// Tab index for the shared list page.
				btnIndex = 1;
				btnAddToHbr.Enabled = false;
				MenuItem4.Enabled = false;

				// Clear all column view items
				lstvCommon.Items.Clear();

				// Set view
				mnuLargeIcons.PerformClick();
 
				// The same list page is shown, but with the copy/move button disabled just after.
				ActionsToolBar.Show();
 
				// Menu visibility
				ActionsToolBar.Buttons[0].Enabled = false;
 
				// Set controls
				lblHint.Text = "Favorite dictionaries:";
 
				// Make folder list
				LoadFavorites();
 
				// Show list or warning
				if (lstvCommon.Items.Count == 0)
					lblWarning.Visible = true;
				else
				{
					lblWarning.Visible = false;
					lstvCommon.Select();
					lstvCommon.Items[0].Selected = true;
					lstvCommon.Items[0].Focused = true;
					btnOK.Enabled = true;
				}
 
				// Footer refresh
				frmMain.Unit.MainForm.Refresh();
				break;
			}

			// Tab Controler
			NoteBook.SelectedTab = NoteBook.Tabs[btnIndex];

			// Lets pending paint and layout messages run so the new tab and list appear before the
			// handler returns.
			Application.DoEvents();
		}

		/// <summary>
		/// Setting the text raises editFileName_ValueChanged, which enables OK only when the chosen
		/// file exists.
		/// </summary>
		private void btnFileBrowse_Click(object sender, System.EventArgs e)
		{
			// Display file dialog for getting the file
			if (dlgOpenExisting.ShowDialog() == DialogResult.OK)
				editFileName.Text = dlgOpenExisting.FileName;
		}

 
		/// <summary>
		/// One dispatcher for the action toolbar; MenuItem4, 5 and 7 build fake click arguments so
		/// their context-menu entries land here too.
		/// </summary>
		private void ActionsToolbar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			System.Drawing.Point point = new System.Drawing.Point();

			if (ReferenceEquals(e.Button, btnDeleteHbr))
			{
				// Popup offsets are in ActionsToolBar client coordinates, placing each menu just
				// under its button (1 for the first button, 106 for the views button).
				point.X = 1; 
				point.Y = 20;
				mnuCopyDictionaryOptions.Show(ActionsToolBar, point);
			}
			else if (ReferenceEquals(e.Button, btnDictViews))
			{
				point.X = 106;
				point.Y = 20;
				mnuDictViewContextMenu.Show(ActionsToolBar, point);
			}
			else if (ReferenceEquals(e.Button, btnDelete))
				DeleteSelectedDictionary();
			else if (ReferenceEquals(e.Button, btnAddToHbr))
				AddToFavorites();
			else if (ReferenceEquals(e.Button, ToolBarButton1))
				PublishDictionary();
		}

		/// <summary>
		/// Runs before the close that btnOK's DialogResult triggers, and turns the pressed location
		/// plus the focused item into FileName.
		/// </summary>
		private void btnOK_Click(System.Object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListViewItem lstvItem = lstvCommon.FocusedItem;

			if (lstvItem == null && NoteBook.TabIndex == 0 && editFileName.Text == "")
			{
				// Blocking the close keeps the dialog open after the error message instead of
				// returning OK with no file.
				closeBlocked = true;
				frmMsgBox.Unit.ShowMessage((byte)btError, frmMain.Unit.sProductName, "You did not select any dictionary to open.", "You did not select any dictionary to open. Please select one from the list, or click \"Browse For Dictionary...\" to select from other places.", (byte)0);
				return;
			}
			else
			{
				// Example: with cmdUser pressed and item "Legal" focused, FileName is
				// Path.Combine(UserDictPath, "Legal.dictionary"). Favourites use the Tag path that
				// LoadFavorites stored.
				if (cmdBrowse.Pressed)
					this.FileName = editFileName.Text;
				else if (cmdCommon.Pressed)
					this.FileName = System.IO.Path.Combine(frmMain.Unit.CommonDictPath, lstvItem.Text + ".dictionary");
				else if (cmdUser.Pressed)
					this.FileName = System.IO.Path.Combine(frmMain.Unit.UserDictPath, lstvItem.Text + ".dictionary");
				else
					this.FileName = lstvItem.Tag as string;
			}
		}

		/// <summary>
		/// OK is enabled only for a non-empty path that names an existing file.
		/// </summary>
		private void editFileName_ValueChanged(System.Object sender, System.EventArgs e)
		{
			if (editFileName.Text == "" || !Borland.Vcl.SysUtils.Unit.FileExists(editFileName.Text))
				btnOK.Enabled = false;
			else
				btnOK.Enabled = true;
		}

		/// <summary>
		/// A click on empty list space leaves no focused item, so OK is turned off then.
		/// </summary>
		private void lstvCommon_Click(object sender, System.EventArgs e)
		{
			if (lstvCommon.FocusedItem == null)
				btnOK.Enabled = false;
			else
				btnOK.Enabled = true;
		}

		/// <summary>
		/// Runs for every close attempt, including OK and Cancel, so closeBlocked must be false for
		/// the dialog to close.
		/// </summary>
		private void TOpenForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = closeBlocked;
		}

		/// <summary>
		/// Clears a block left by an earlier failed OK, so Cancel, or Esc through CancelButton, can
		/// always close.
		/// </summary>
		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			closeBlocked = false;
		}

		/// <summary>
		/// Large-icon view. The three view handlers set the menu check marks themselves, so exactly
		/// one stays checked.
		/// </summary>
		private void MenuItem16_Click(object sender, System.EventArgs e)
		{
			lstvCommon.View = SteepValley.Windows.Forms.ExtendedView.LargeIcons;
			mnuLargeIcons.Checked = true;
			mnuList.Checked = false;
			mnuDetails.Checked = false;
		}

		/// <summary>
		/// List view needs no reload, because it shows only item text.
		/// </summary>
		private void MenuItem17_Click(object sender, System.EventArgs e)
		{
			lstvCommon.View = SteepValley.Windows.Forms.ExtendedView.List;
			// To make sure the width of the items is OK (wider than the column)
			lstvCommon.Columns[0].Width = magic_colDictName.Width;
			mnuLargeIcons.Checked = false;
			mnuList.Checked = true;
			mnuDetails.Checked = false;
		}

		/// <summary>
		/// Details view needs description, entry count and author columns that the loaders fill
		/// only while the view is already Details, so the list is cleared, switched and reloaded.
		/// </summary>
		private void MenuItem18_Click(object sender, System.EventArgs e)
		{
			// Window controlers
			frmHourGlass.THourGlassForm hourGlass;

			System.Windows.Forms.ListViewItem lstvItem = lstvCommon.FocusedItem;

			// Nothing happens if the view is already Details, which avoids a second, slow reload.
			if (lstvCommon.View != SteepValley.Windows.Forms.ExtendedView.Details)
			{
				// Show hourglass
				hourGlass = new frmHourGlass.THourGlassForm();
				// The hourglass form takes the main form's task-box theme and is refreshed at once
				// so it paints before the blocking reload.
				hourGlass.LetterBox.Theme = frmMain.Unit.MainForm.TaskBoxFileOpen.Theme;
				hourGlass.Show();
				this.Refresh();
				hourGlass.Refresh();

				// Clear view items 
				lstvCommon.Items.Clear();

				// Set view
				lstvCommon.View = SteepValley.Windows.Forms.ExtendedView.Details;

				// Add new items
				if (cmdCommon.Pressed)
					LoadDictionaries(frmMain.Unit.CommonDictPath, 0);
				else if (cmdUser.Pressed)
					LoadDictionaries(frmMain.Unit.UserDictPath, 0);
				else if (cmdFavorites.Pressed)
					LoadFavorites();

				// Close hourglass
				hourGlass.Close();

				// Menu views
				mnuLargeIcons.Checked = false;
				mnuList.Checked = false;
				mnuDetails.Checked = true;
			}
		}

		/// <summary>
		/// Double-click opens the focused dictionary through the same path as OK.
		/// </summary>
		private void lstvCommon_DblClick(object sender, System.EventArgs e)
		{
			if (lstvCommon.FocusedItem != null)
				btnOK.PerformClick();
		}

		/// <summary>
		/// Copy between the common and user folders. Any location other than common is treated as
		/// user, which holds because the menu is disabled for favourites and hidden for browse.
		/// </summary>
		private void MenuItem27_Click(object sender, System.EventArgs e)
		{
			string ThisPath;
			string AnotherPath;
			System.Windows.Forms.ListViewItem lstvItem = lstvCommon.FocusedItem;

			if (lstvItem != null)
			{
				if (cmdCommon.Pressed)
				{
					ThisPath = frmMain.Unit.CommonDictPath;
					AnotherPath = frmMain.Unit.UserDictPath;
				}
				else
				{
					ThisPath = frmMain.Unit.UserDictPath;
					AnotherPath = frmMain.Unit.CommonDictPath;
				}
				// Example: common item "Legal" gives source Path.Combine(CommonDictPath,
				// "Legal.dictionary") and target folder UserDictPath.
				ThisPath = System.IO.Path.Combine(ThisPath, lstvItem.Text + ".dictionary");

				// A false result has already been reported to the user by CopyDictionaryFiles, so
				// only success is announced here.
				if (CopyDictionaryFiles(ThisPath, AnotherPath))
					frmMsgBox.Unit.ShowMessage((byte)btInformation, frmMain.Unit.sProductName, "Dictionary Copying", "Dictionary " + Borland.Vcl.SysUtils.Unit.QuotedStr(lstvItem.Text) + " was successfully copied.", (byte)0);
			}
		}

		/// <summary>
		/// Keeps OK in step with keyboard selection as well as clicks.
		/// </summary>
		private void lstvCommon_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnOK.Enabled = (lstvCommon.FocusedItem != null);
		}

		/// <summary>
		/// Column-header click groups the list by that column and forces Details view. The items
		/// are not reloaded, so sub-item columns hold data only if the list was filled while in
		/// Details.
		/// </summary>
		private void GoGoGadget_ListViewHeaderClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			lstvCommon.AutoGroupColumn = lstvCommon.Columns[e.Column];
			lstvCommon.AutoGroupMode = true;
			lstvCommon.ShowGroups = true;

			lstvCommon.View = SteepValley.Windows.Forms.ExtendedView.Details;
		}

		/// <summary>
		/// Copy to a user-chosen folder; the file stays in its current location and the list is
		/// unchanged.
		/// </summary>
		private void MenuItem26_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListViewItem lstvItem = lstvCommon.FocusedItem;

			if (lstvItem != null)
			{
				string TargetDir = SelectTargetFolder();

				// An empty string from SelectTargetFolder means the folder dialog was cancelled.
				if (TargetDir != "")
				{
					string szDictName;

					if (cmdCommon.Pressed)
						szDictName = frmMain.Unit.CommonDictPath;
					else
						szDictName = frmMain.Unit.UserDictPath;

					szDictName = System.IO.Path.Combine(szDictName, lstvItem.Text + ".dictionary");

					if (CopyDictionaryFiles(szDictName, TargetDir))
						frmMsgBox.Unit.ShowMessage((byte)btInformation, frmMain.Unit.sProductName, "Dictionary copying", "Dictionary " + Borland.Vcl.SysUtils.Unit.QuotedStr(lstvItem.Text) + " was successfully copied to " + Borland.Vcl.SysUtils.Unit.QuotedStr(TargetDir) + ".", (byte)0);
				}
			}
		}

		/// <summary>
		/// Move between the common and user folders. On success the item is removed from this list,
		/// because it now lives in the other location.
		/// </summary>
		private void mnuMove_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListViewItem lstvItem = lstvCommon.FocusedItem;

			string ThisPath;
			string AnotherPath;
			int FocusedIndex;

			if (lstvItem != null)
			{
				if (cmdCommon.Pressed)
				{
					ThisPath = frmMain.Unit.CommonDictPath;
					AnotherPath = frmMain.Unit.UserDictPath;
				}
				else
				{
					ThisPath = frmMain.Unit.UserDictPath;
					AnotherPath = frmMain.Unit.CommonDictPath;
				}

				ThisPath = System.IO.Path.Combine(ThisPath, lstvItem.Text + ".dictionary");
				// The index is saved before the move so the neighbouring item can be reselected
				// after removal.
				FocusedIndex = lstvItem.Index;

				if (MoveDictionaryFiles(ThisPath, AnotherPath))
				{
					lstvCommon.Items.RemoveAt(FocusedIndex);
					frmMsgBox.Unit.ShowMessage((byte)btInformation, frmMain.Unit.sProductName, "Moving dictionary", "Dictionary " + Borland.Vcl.SysUtils.Unit.QuotedStr(lstvItem.Text) + " was successfully moved.", (byte)0);

					if (lstvCommon.Items.Count == 0)
					{
						lblWarning.Visible = true;
						btnOK.Enabled = false;
					}
					else
					{
						// Selection moves to the item before the removed one. Example: removing
						// index 3 of 5 selects index 2, and removing index 0 selects the new first
						// item.
						if (FocusedIndex == 0)
							FocusedIndex = 0;
						else
							FocusedIndex--;

						lstvCommon.Select();
						lstvCommon.Items[FocusedIndex].Selected = true;
						lstvCommon.Items[FocusedIndex].Focused = true;
					}
				}
			}
		}

		/// <summary>
		/// Context-menu "Add to Favorites" goes through the toolbar dispatcher, just as the toolbar
		/// button does.
		/// </summary>
		private void MenuItem4_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ToolBarButtonClickEventArgs ev = new System.Windows.Forms.ToolBarButtonClickEventArgs(btnAddToHbr);
			ActionsToolbar_ButtonClick(sender, ev);
		}

		private void MenuItem5_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ToolBarButtonClickEventArgs ev = new System.Windows.Forms.ToolBarButtonClickEventArgs(btnDelete);
			ActionsToolbar_ButtonClick(sender, ev);
		}

		private void MenuItem7_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ToolBarButtonClickEventArgs ev = new System.Windows.Forms.ToolBarButtonClickEventArgs(ToolBarButton1);
			ActionsToolbar_ButtonClick(sender, ev);
		}

		/// <summary>
		/// Default context-menu entry: opens only when OK is currently allowed.
		/// </summary>
		private void MenuItem2_Click(object sender, System.EventArgs e)
		{
			if (btnOK.Enabled == true)
				btnOK.PerformClick();
		}

		/// <summary>
		/// Opens the topic inside the compiled help file. The URL is the help file's lower-cased
		/// name followed by "::/" and the topic page.
		/// </summary>
		private void btnHelp_Click(System.Object sender, System.EventArgs e)
		{
			System.Windows.Forms.Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/using_opendict_dialog.htm");
		}
		#endregion

		#region Events other than wizard generated code

		/// <summary>
		/// Disposes the designer components container, which owns the image lists, list view and
		/// tooltip created with it.
		/// </summary>
		protected override void Dispose(bool Disposing)
		{
			if (Disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(Disposing);
		}

		#endregion

		#endregion

		#region OpenFrm functions

		/// <summary>
		/// Resets the pressed state of every location command before one is set again. It also
		/// swaps the gallery link icon for a low-colour one on systems the main form does not treat
		/// as modern.
		/// </summary>
		internal void ClearCommandPressed()
		{
			if (!frmMain.Unit.MainForm.IsModernOSPresent())
				linkDownloadDicts.Icon = frmMain.Unit.MainForm.GetIcon(frmMain.Unit.MainForm.LowDepthImagesSmall, 4);

            // The loop runs from 0 to Count - 1 inclusive, so each of the four commands is
            // visited.
            byte index = 0;
            byte lastIndex = (byte)(NetCommandHolder.Commands.Count - 1);

			while ((index <= lastIndex))
			{
				NetCommandHolder.Commands[index].Pressed = false;
				index++;
			}
		}

		/// <summary>
		/// Adds one list item per *.dictionary file in path, named by the file name without its
		/// extension. Callers clear the list first.
		/// </summary>
		internal void LoadDictionaries(string path, byte uDictTypeIndex)
		{
			SteepValley.Windows.Forms.XPListViewItem lstvItem;
			bool IsDictOpenable;
			Borland.Vcl.SysUtils.TSearchRec sr = new Borland.Vcl.SysUtils.TSearchRec();

			// A missing folder only produces a message and leaves the list as it was, which is
			// empty after the callers' clear.
			if (!Borland.Vcl.SysUtils.Unit.DirectoryExists(path))
				frmMsgBox.Unit.ShowMessage((byte)btError, frmMain.Unit.sProductName, "The location does not exists", "The location you selected does not exists, probabaly because Top Dictionary is not installed properly on this system.", (byte)0);
			else
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// Folder lists are shown alphabetically, while LoadFavorites turns sorting off to
				// keep the favourites' order.
				lstvCommon.Sorting = System.Windows.Forms.SortOrder.Ascending;
				lstvCommon.BeginUpdate();

				// FindFirst returns 0 when at least one match exists; FindClose still runs
				// afterwards in both cases.
				if (Borland.Vcl.SysUtils.Unit.FindFirst(path + @"\*.dictionary", 63, ref sr) == 0)
				do
				{
					// Despite its name, this flag is true when the file failed to load, and such
					// files are left out of the list.
					IsDictOpenable = false;

					if (lstvCommon.View == SteepValley.Windows.Forms.ExtendedView.Details)
					{
						// get dictionary info 
						try
						{
							xmlDictionary = new XMLDictionary.TXMLDictionary(System.IO.Path.Combine(path, sr.Name), null);

							dataSet = xmlDictionary.LoadFromXML();
						}
						catch (Exception)
						{
							// Any load error, such as a broken or unreadable file, only hides that
							// dictionary; the scan goes on.
							IsDictOpenable = true;
						}
					}

					if (!IsDictOpenable)
					{
						// The second argument passes uDictTypeIndex, which both shown callers set
						// to 0.
						lstvItem = new SteepValley.Windows.Forms.XPListViewItem(Borland.Vcl.SysUtils.Unit.ChangeFileExt(sr.Name, ""), uDictTypeIndex);

						if (lstvCommon.View == SteepValley.Windows.Forms.ExtendedView.Details)
						{
							// Sub-items must follow the column order: description, entries,
							// author, web page, e-mail. Table 1 row 0 holds the header fields and
							// table 0 holds one row per entry.
							lstvItem.SubItems.Add(dataSet.Tables[1].Rows[0]["TableDescription"].ToString());
							
							// The entry count is the row count of table 0, formatted with a space
							// between digit groups.
							string szEntries = Borland.Vcl.SysUtils.Unit.FormatFloat("# ###", dataSet.Tables[0].Rows.Count);
							lstvItem.SubItems.Add(szEntries);
							lstvItem.SubItems.Add(dataSet.Tables[1].Rows[0]["AuthorName"].ToString());
							lstvItem.SubItems.Add(dataSet.Tables[1].Rows[0]["AuthorURL"].ToString());
							lstvItem.SubItems.Add(dataSet.Tables[1].Rows[0]["AuthorEmail"].ToString());
						}

						lstvCommon.Items.Add(lstvItem);
						Borland.Delphi.System.TObjectHelper.Free(lstvItem);
						// Clear and Reset empty both the data and the schema so the next file
						// starts from an empty DataSet.
						dataSet.Clear();
						dataSet.Reset();
						Borland.Delphi.System.TObjectHelper.Free(xmlDictionary);
					}
				} while (Borland.Vcl.SysUtils.Unit.FindNext(ref sr) == 0);
				Borland.Vcl.SysUtils.Unit.FindClose(ref sr);

				// Sorting is applied once after all items are added, inside BeginUpdate, so the
				// list redraws a single time.
				lstvCommon.Sort();
				lstvCommon.EndUpdate();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// This lists the main form's favourites whose files still exist, and keeps each full path
		/// in Tag and as the Name of the main form's entry.
		/// </summary>
		internal void LoadFavorites()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Sorting stays off so favourites keep the order of the main form's list.
			lstvCommon.Sorting = System.Windows.Forms.SortOrder.None;
			lstvCommon.BeginUpdate();

			int Counter;

			// The main form's favourites list is the source. Each entry has sub-items 0 to 2:
			// display text, dictionary name, and location marker or folder.
			System.Windows.Forms.ListView favorites = frmMain.Unit.MainForm.lstvFavorites;
			SteepValley.Windows.Forms.XPListViewItem lstvItem;

			// Directories for dict files
			string sCommonDict = frmMain.Unit.CommonDictPath;
			string sUserDict =  frmMain.Unit.UserDictPath;
			string sDict;

			// Dictionary handlers
			bool IsDictOpenable;

			for (Counter = 0; Counter <= favorites.Items.Count - 1; Counter++)
			{
				// Sub-item 2 holds either a marker written by AddToFavorites or a literal folder
				// path.
				sDict = favorites.Items[Counter].SubItems[2].Text;
				string szDictName = favorites.Items[Counter].SubItems[1].Text;

				// Example: marker "(My Dictionary)" with name "Legal" gives
				// Path.Combine(UserDictPath, "Legal") followed by ".dictionary".
				if (sDict == "(Common Dictionary)")
					sDict = System.IO.Path.Combine(sCommonDict, szDictName);
				else if (sDict == "(My Dictionary)")
					sDict = System.IO.Path.Combine(sUserDict, szDictName);
				else
					sDict = System.IO.Path.Combine(sDict, szDictName);

				// The extension is appended, not changed, so names with dots keep their whole
				// text.
				sDict = sDict + ".dictionary";

				// if file exists
				if (Borland.Vcl.SysUtils.Unit.FileExists(sDict))
				{
					string Entries;

					IsDictOpenable = false;

					if (lstvCommon.View == SteepValley.Windows.Forms.ExtendedView.Details)
					{
						// get dictionary info 
						try
						{
							xmlDictionary = new XMLDictionary.TXMLDictionary(sDict, null);
						
							dataSet = xmlDictionary.LoadFromXML();
						}
						catch (Exception)
						{
							IsDictOpenable = true;
						}
					}

					if (!IsDictOpenable)
					{
						// SubItems[0] of a WinForms item is the item's own text, so the
						// favourite's display name is shown.
						lstvItem = new SteepValley.Windows.Forms.XPListViewItem(favorites.Items[Counter].SubItems[0].Text, 1);
						// Tag is read by btnOK_Click, PublishDictionary and
						// DeleteSelectedDictionary as the favourite's full path.
						lstvItem.Tag = sDict;
						favorites.Items[Counter].Name = sDict;

						if (lstvCommon.View == SteepValley.Windows.Forms.ExtendedView.Details)
						{
							lstvItem.SubItems.Add(dataSet.Tables[1].Rows[0]["TableDescription"].ToString());
							
							Entries = Borland.Vcl.SysUtils.Unit.FormatFloat("# ###", dataSet.Tables[0].Rows.Count);
							lstvItem.SubItems.Add(Entries);
							lstvItem.SubItems.Add(dataSet.Tables[1].Rows[0]["AuthorName"].ToString());
							lstvItem.SubItems.Add(dataSet.Tables[1].Rows[0]["AuthorURL"].ToString());
							lstvItem.SubItems.Add(dataSet.Tables[1].Rows[0]["AuthorEmail"].ToString());
						}

						lstvCommon.Items.Add(lstvItem);
						Borland.Delphi.System.TObjectHelper.Free(lstvItem);
						dataSet.Clear();
						dataSet.Reset();
						Borland.Delphi.System.TObjectHelper.Free(xmlDictionary);
					}
				}
			}
			
			lstvCommon.EndUpdate();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
		
		/// <summary>
		/// Deletes the focused dictionary according to the pressed location. Favourites lose only
		/// their favourite entry, common ones may run an uninstaller, and all others lose their
		/// files. The list item is removed only when no step returned early.
		/// </summary>
		internal void DeleteSelectedDictionary()
		{
			string szDictTmpFileName;

			System.Windows.Forms.ListViewItem lstvItem = lstvCommon.FocusedItem;

			if (lstvItem != null)
			{
				// The item text is the name without extension; DeleteDictionaryFiles adds
				// ".dictionary" itself.
				string FAVFILE = lstvCommon.FocusedItem.Text;
				int FocusedIndex = lstvItem.Index;
				if (cmdFavorites.Pressed)
				{
					if (frmMsgBox.Unit.ShowMessage((byte)btConfirmation, frmMain.Unit.sProductName, "Delete confirmation", "Are you sure you want to delete " + Borland.Vcl.SysUtils.Unit.QuotedStr(FAVFILE) + " from favorites?", (byte)0) != DialogResult.OK)
						return;
					else
					{
						// LoadFavorites keyed the main form's favourite by this item's path, as
						// missing favourites are not listed here. Only the favourite entry is
						// removed; no file is deleted.
						frmMain.Unit.MainForm.lstvFavorites.Items.RemoveByKey(lstvItem.Tag as string);
						frmMain.Unit.MainForm.btnFavClose.PerformClick();
					}
				}
				else if (cmdCommon.Pressed)
				{
					// Check if dictionary has uninstall 
					string sUninstallExe = ReadUninstallCommand(FAVFILE);

					// An empty string means the registry has no uninstall command for this name.
					if (sUninstallExe != "")
					{
						// With an uninstaller, the command is started and the list item is removed
						// without waiting for it to finish or checking that the files are gone.
						if (frmMsgBox.Unit.ShowMessage((byte)btConfirmation, frmMain.Unit.sProductName, "Dictionary uninstall confirmation", "Dictionary " + Borland.Vcl.SysUtils.Unit.QuotedStr(FAVFILE) + " is registered product and has self uninstallation program. Do you wish to uninstall it off from your computer?", (byte)0) != DialogResult.OK)
							return;

						// It has uninstalation
						RunUninstaller(sUninstallExe);
					}
					else
					{
						if (frmMsgBox.Unit.ShowMessage((byte)btConfirmation, frmMain.Unit.sProductName, "Delete confirmation", "Are you sure you want to delete " + Borland.Vcl.SysUtils.Unit.QuotedStr(FAVFILE) + " off from your computer?", (byte)0) != DialogResult.OK)
							return;

						// Example: "Legal" becomes Path.Combine(CommonDictPath, "Legal"), which
						// DeleteDictionaryFiles extends to "Legal.dictionary".
						szDictTmpFileName = System.IO.Path.Combine(frmMain.Unit.CommonDictPath, FAVFILE);
						if (!DeleteDictionaryFiles(szDictTmpFileName))
							return;
					}
				}
				else
				{
					if (frmMsgBox.Unit.ShowMessage((byte)btConfirmation, frmMain.Unit.sProductName, "Delete confirmation", "Are you sure you want to delete " + Borland.Vcl.SysUtils.Unit.QuotedStr(FAVFILE) + " off from your computer?", (byte)0) != DialogResult.OK)
						return;

					szDictTmpFileName = System.IO.Path.Combine(frmMain.Unit.UserDictPath, FAVFILE);

					if (!DeleteDictionaryFiles(szDictTmpFileName))
						return;
				}

				// Reached only after a confirmed and successful removal. The reselection below
				// follows the same rule as in mnuMove_Click.
				lstvCommon.Items.RemoveAt(FocusedIndex);
				if (lstvCommon.Items.Count == 0)
				{
					lblWarning.Visible = true;
					btnOK.Enabled = false;
				}
				else
				{
					if (FocusedIndex == 0)
						FocusedIndex = 0;
					else
						FocusedIndex--;

					lstvCommon.Select();
					lstvCommon.Items[FocusedIndex].Selected = true;
					lstvCommon.Items[FocusedIndex].Focused = true;
				}
			}
		}

		/// <summary>
		/// Looks up the uninstall command stored for an installed dictionary product, keyed by its
		/// name.
		/// </summary>
		internal string ReadUninstallCommand(string sDictName)
		{
			frmMain.Unit.RegistryStoreSecond.CloseKey();
			// The key is closed first so the shared registry object is not left on whatever key it
			// had open before.
			frmMain.Unit.RegistryStoreSecond.OpenKeyReadOnly(@"SOFTWARE\Dalvibex Solutions\Top Dictionary Studio 2005\2.0\Installed Products");

			// Callers treat the returned string as a command line, and an empty one as none.
			return frmMain.Unit.RegistryStoreSecond.ReadString(sDictName, "UnInstall", "");
		}

		/// <summary>
		/// Starts the command and returns at once; the uninstaller runs on its own.
		/// </summary>
		internal void RunUninstaller(string sFile)
		{
			Borland.Vcl.Windows.Unit.WinExec(sFile, (uint)1);
		}

		/// <summary>
		/// Deletes a dictionary and its .vpf records file. It returns false, after a message, if
		/// the dictionary is open or any step throws.
		/// </summary>
		internal bool DeleteDictionaryFiles(string szDictFile)
		{
			bool blResult = true;
			try
			{
				string szRecsFile;
				// ChangeFileExt makes both "Legal" and "Legal.dictionary" become
				// "Legal.dictionary".
				szDictFile = Borland.Vcl.SysUtils.Unit.ChangeFileExt(szDictFile, ".dictionary");
				// Exact string comparison with the main form's current dictionary path; the open
				// file is never deleted.
				if (szDictFile == frmMain.Unit.CurrDict)
				{
					frmMsgBox.Unit.ShowMessage((byte)btError, frmMain.Unit.sProductName, "Error occured while trying to delete dictionary", "You cannot delete currently open dictionary.", (byte)0);
					blResult = false;
				}
				else
				{ 
					// The .dictionary file is deleted first; if that throws, the .vpf file is left
					// alone.
					System.IO.File.Delete(szDictFile);
					szRecsFile = Borland.Vcl.SysUtils.Unit.ChangeFileExt(szDictFile, ".vpf");
					if (Borland.Vcl.SysUtils.Unit.FileExists(szRecsFile))
						System.IO.File.Delete(szRecsFile);
				}
			}
			catch (System.UnauthorizedAccessException)
			{
				// Permission errors get a fixed message, and any other exception shows its own
				// text.
				frmMsgBox.Unit.ShowMessage((byte)btError, frmMain.Unit.sProductName, "Error occured while trying to delete dictionary", "You do not have permissions to delete this dictionary. Probably you have user rights on this computer. Call your computer/system administrator for more information.", (byte)0);
				blResult = false;
			}
			catch (System.Security.SecurityException)
			{
				frmMsgBox.Unit.ShowMessage((byte)btError, frmMain.Unit.sProductName, "Error occured while trying to delete dictionary", "You do not have permissions to delete this dictionary. Probably you have user rights on this computer. Call your computer/system administrator for more information.", (byte)0);
				blResult = false;
			}
			catch (System.Exception ex)
			{
				frmMsgBox.Unit.ShowMessage((byte)btError, frmMain.Unit.sProductName, "Error occured while trying to delete dictionary", ex.Message.ToString(), (byte)0);
				blResult = false;
			}
			return blResult;
		}

		/// <summary>
		/// Appends the focused folder dictionary to the main form's favourites in the
		/// three-sub-item layout that LoadFavorites reads back.
		/// </summary>
		internal void AddToFavorites()
		{
			if (lstvCommon.FocusedItem != null)
			{
				System.Windows.Forms.ListViewItem item;
				System.Windows.Forms.ListView favorites;

				string sFile = lstvCommon.FocusedItem.Text;

				// Build Histories
				favorites = frmMain.Unit.MainForm.lstvFavorites;

				// Ten is the cap: at exactly 10 entries nothing is added.
				if (favorites.Items.Count == 10)
					frmMsgBox.Unit.ShowMessage((byte)btError, frmMain.Unit.sProductName, "Adding dictionary to favorites", "You have filled the favorites menu. Use \"Favorites/Organize Favorites...\" command to free up some space.", (byte)0);
				else
				{
					// 9 is the image index in the main favourites list's image list.
					item = favorites.Items.Add(Borland.Vcl.SysUtils.Unit.ChangeFileExt(sFile, ""), 9);

					// Sub-item 1 repeats the name because LoadFavorites reads the dictionary name
					// from there.
					item.SubItems.Add(item.Text);

					// Sub-item 2 stores a marker, not a folder, so LoadFavorites resolves it
					// against the current common or user path.
					if (cmdCommon.Pressed)
						item.SubItems.Add("(Common Dictionary)");
					else
						item.SubItems.Add("(My Dictionary)");

					// Clicks the main form's favourites button after the list change.
					frmMain.Unit.MainForm.btnFavClose.PerformClick();
					frmMsgBox.Unit.ShowMessage((byte)btInformation, frmMain.Unit.sProductName, "Adding dictionary to favorites", "The dictionary " + Borland.Vcl.SysUtils.Unit.QuotedStr(item.Text) + " was added successfuly to your favorite dictionaries.", (byte)0);
				}
			}
		}

		/// <summary>
		/// Folder dialog starting in the user dictionary folder; returns "" on cancel.
		/// </summary>
		internal string SelectTargetFolder()
		{
			System.Windows.Forms.FolderBrowserDialog frmBrowse = new System.Windows.Forms.FolderBrowserDialog();

			frmBrowse.Description = "Select folder where you want to copy:";
			frmBrowse.SelectedPath = frmMain.Unit.UserDictPath;

			if (frmBrowse.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				return frmBrowse.SelectedPath;
			else
				return "";
		}

		/// <summary>
		/// Copies path into the folder target under the same file name, with its .vpf file if one
		/// exists. It returns false after a message on refusal or error.
		/// </summary>
		internal bool CopyDictionaryFiles(string path, string target)
		{
			bool blResult = true;

			try
			{
				// From here on, target is the full destination file, for example target folder
				// plus "Legal.dictionary".
				target = System.IO.Path.Combine(target, Borland.Vcl.SysUtils.Unit.ExtractFileName(path));
      
				// Overwriting is confirmed only when the destination .dictionary file exists; a
				// declined overwrite returns false without a message.
				if (Borland.Vcl.SysUtils.Unit.FileExists(target))
					if (frmMsgBox.Unit.ShowMessage((byte)btConfirmation, "Top Dictionary 2005", "File overwrite confirmation", "Dictionary with the same name already exists in " + Borland.Vcl.SysUtils.Unit.QuotedStr(Borland.Vcl.SysUtils.Unit.ExtractFileDir(target)) + ". Do you wish to overwrite it?", (byte)0) != DialogResult.OK)
					{
						blResult = false;
						return blResult;
					}

				// Copy from the source
				System.IO.File.Copy(path, target, true);
				// The records file has the same base name with .vpf and is copied with overwrite,
				// because the overwrite was already confirmed or no dictionary was there.
				path = Borland.Vcl.SysUtils.Unit.ChangeFileExt(path, ".vpf");
				target = Borland.Vcl.SysUtils.Unit.ChangeFileExt(target, ".vpf");
				if (Borland.Vcl.SysUtils.Unit.FileExists(path))
					System.IO.File.Copy(path, target, true);
			}
			catch (System.UnauthorizedAccessException)
			{
				frmMsgBox.Unit.ShowMessage((byte)btError, frmMain.Unit.sProductName, "Error occured while trying to copy dictionary", "You do not have permissions to copy this dictionary. Probably you have user rights on this computer. Call your computer/system administrator for more information.", (byte)0);
				blResult = false;
			}
			catch (System.Security.SecurityException)
			{
				frmMsgBox.Unit.ShowMessage((byte)btError, frmMain.Unit.sProductName, "Error occured while trying to copy dictionary", "You do not have permissions to copy this dictionary. Probably you have user rights on this computer. Call your computer/system administrator for more information.", (byte)0);
				blResult = false;
			}
			catch (System.Exception ex)
			{
				frmMsgBox.Unit.ShowMessage((byte)btError, frmMain.Unit.sProductName, "Error occured while trying to copy dictionary", ex.Message.ToString(), (byte)0);
				blResult = false;
			}
			return blResult;
		}

		/// <summary>
		/// Same contract as CopyDictionaryFiles, but the files are moved.
		/// </summary>
		internal bool MoveDictionaryFiles(string path, string target)
		{
			bool blResult = true;

			try
			{
				target = System.IO.Path.Combine(target, Borland.Vcl.SysUtils.Unit.ExtractFileName(path));

				if (Borland.Vcl.SysUtils.Unit.FileExists(target))
				{
 					if (frmMsgBox.Unit.ShowMessage((byte)btConfirmation, "Top Dictionary 2005", "File overwrite confirmation", "Dictionary with the same name already exists in " + Borland.Vcl.SysUtils.Unit.QuotedStr(Borland.Vcl.SysUtils.Unit.ExtractFileDir(target)) + ". Do you wish to overwrite it?", (byte)0) != DialogResult.OK)
					{
						blResult = false;
						return blResult;
					}
					else
					{
						// File.Move throws if the destination exists, so a confirmed overwrite
						// deletes the target and its .vpf first.
						System.IO.File.Delete(target);
						System.IO.File.Delete(Borland.Vcl.SysUtils.Unit.ChangeFileExt(target, ".vpf"));
					}
				}

				// The dictionary moves before the records file. If the .vpf move then fails, the
				// dictionary is already at the target and false is returned.
				System.IO.File.Move(path, target);

				// Move the records file
				path = Borland.Vcl.SysUtils.Unit.ChangeFileExt(path, ".vpf");
				target = Borland.Vcl.SysUtils.Unit.ChangeFileExt(target, ".vpf");
				// The .vpf file is optional; with no source records file only the dictionary
				// moves.
				if (Borland.Vcl.SysUtils.Unit.FileExists(path))
					System.IO.File.Move(path, target);
				
			}
			catch (System.UnauthorizedAccessException)
			{
				frmMsgBox.Unit.ShowMessage((byte)btError, frmMain.Unit.sProductName, "Error occured while trying to move dictionary", "You do not have permissions to move this dictionary. Probably you have user rights on this computer. Call your computer/system administrator for more information.", (byte)0);
				blResult = false;
			}
			catch (System.Security.SecurityException)
			{
				frmMsgBox.Unit.ShowMessage((byte)btError, frmMain.Unit.sProductName, "Error occured while trying to move dictionary", "You do not have permissions to move this dictionary. Probably you have user rights on this computer. Call your computer/system administrator for more information.", (byte)0);
				blResult = false;
			}
			catch (System.Exception ex)
			{
				frmMsgBox.Unit.ShowMessage((byte)btError, frmMain.Unit.sProductName, "Error occured while trying to move dictionary", ex.Message.ToString(), (byte)0);
				blResult = false;
			}
			return blResult;
		}

		/// <summary>
		/// Goes through the menu handler so the view and the check marks stay in step.
		/// </summary>
		internal void ActivateLargeIcons()
		{
			mnuLargeIcons.PerformClick();
		}

		/// <summary>
		/// Stores the list view as 0 for large icons, 1 for list and 2 for anything else, Details
		/// included.
		/// </summary>
		internal void SaveViewPreference()
		{
			int viewMode;

			// Options
			if (lstvCommon.View == SteepValley.Windows.Forms.ExtendedView.LargeIcons)
				viewMode = 0;
			else if (lstvCommon.View == SteepValley.Windows.Forms.ExtendedView.List)
				viewMode = 1;
			else 
				viewMode = 2;

			frmMain.Unit.RegistryStore.WriteInteger("Open Dictionary Dialog", "View", viewMode);
		}

		/// <summary>
		/// Opens the publish form for the dictionary the location and selection point to, using the
		/// same path rules as btnOK_Click.
		/// </summary>
		internal void PublishDictionary()
		{
			bool BooleanTrue = true;

			// In trial mode only a message is shown and nothing is published.
			if (MyBool == false)
			{
				frmMsgBox.Unit.ShowMessage((byte)btInformation, frmMain.Unit.sProductName, "This feature is not available in the trial version", "You have to buy the full version of the program in order to publish dictionaries to the Online Dictionary Gallery.", (byte)0);
				return;
			}
			else
			{
				System.Windows.Forms.ListViewItem lstvItem = lstvCommon.FocusedItem;

				if (lstvItem != null || NoteBook.TabIndex != 0 || editFileName.Text != "")
				{ 
					frmPublish.TPublishForm publishForm = new frmPublish.TPublishForm();

                    if (cmdBrowse.Pressed == BooleanTrue)
						publishForm.DictName = editFileName.Text;
					else if (cmdCommon.Pressed == BooleanTrue)
						publishForm.DictName = System.IO.Path.Combine(frmMain.Unit.CommonDictPath, lstvItem.Text + ".dictionary");
					else if (cmdUser.Pressed == BooleanTrue)
						publishForm.DictName = System.IO.Path.Combine(frmMain.Unit.UserDictPath, lstvItem.Text + ".dictionary");
					else
                        publishForm.DictName = lstvItem.Tag as string;

					// Only when the chosen file is the dictionary open in the main form and that
					// one has unsaved changes is the user asked first.
					if (frmMain.Unit.CurrDict == publishForm.DictName && frmMain.Unit.MainForm.DictDataSet.HasChanges() == BooleanTrue)
					{
						// The publish form opens only when the answer comes back as Cancel; any
						// other answer skips publishing here.
						if (frmMsgBox.Unit.ShowMessage((byte)btConfirmation, frmMain.Unit.sProductName,"Save queary","You choose to publish dictionary which you have currently open and it is modifed too. Would you like to save it first and after that to publish it? Click Yes to close this dialog and save it, or click No to continue.", (byte)0) == DialogResult.Cancel)
							publishForm.ShowDialog();
					}
					else
						publishForm.ShowDialog();

					Application.DoEvents();
				}
			}
		}

		#region Wizard generated code

		/// <summary>
		/// Builds the designer layout, then applies runtime settings that the designer cannot hold:
		/// gradient colours, folder paths and colour-depth choices.
		/// </summary>
		public TOpenForm()
		{
			InitializeComponent();

			// Extented option controllers
			bevelSeparator.Appearance = SteepValley.Windows.Forms.XPLine.LineStyle.Raised;
			lblHint.InactiveGradientHighColor = frmOpen.Unit.colorBannerStart;
			lblHint.InactiveGradientLowColor = frmOpen.Unit.colorBannerEnd;
			lblHint2.InactiveGradientHighColor = frmOpen.Unit.colorBannerStart;
			lblHint2.InactiveGradientLowColor = frmOpen.Unit.colorBannerEnd;

			// The file dialog starts in the user dictionary folder, as SelectTargetFolder does.
			dlgOpenExisting.InitialDirectory = frmMain.Unit.UserDictPath;
			// The path box gets its own copy of the form font, so it matches the rest of the
			// dialog.
			editFileName.Font = new System.Drawing.Font(this.Font, this.Font.Style);

			// Large-icon view is set before the first load, so loading starts without the slower
			// Details file reads.
			ActivateLargeIcons();

			// On systems the main form does not treat as modern, the low-colour image lists
			// replace the default ones for both icon sizes.
			if (!frmMain.Unit.MainForm.IsModernOSPresent())
			{
				this.lstvCommon.LargeImageList = this.DictLargeImage_LowDepth;
				this.lstvCommon.SmallImageList = this.DictSmallImage_LowDepth;
			}
		} 
		#endregion
		#endregion
	}
}
#pragma warning restore 109 
