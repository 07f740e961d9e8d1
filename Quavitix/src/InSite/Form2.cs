/*
 * Main window of a site checker that crawls a project's site for spelling mistakes, link errors,
 * verified links and keyword density, built on the shared QuavitixMainForm. StartCrawl loads the
 * language dictionary and runs a Worker on a background thread. Results come back through public
 * Add methods that marshal onto the UI thread with Invoke, append to the result lists and refresh
 * the tab counters. When a project saves results, the lists are written to and read from .lv files
 * in a folder named after the project, and rename, delete, save-as and clear keep those files in
 * step with the .pro definitions. Context menus act on the selected row of whichever list opened
 * them, for example excluding a page, rechecking it, or opening it in a browser or local editor.
 * Main either shows the window or, given switches, selects a project, crawls it, writes a report
 * and returns an exit code.
 */
namespace Quavitix.InSite
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Quavitix.Controls;
    using BrivaVio;
    using Quavitix.Forms;
    using Quavitix.InSite;
    using Quavitix.InSite.Lib;
    using Quavitix.InSite.SpellChecker;
    using Quavitix.InSite.SpellChecker.DictionaryLib;
    using GalriTix;
    using JalriVia;
    using DALMEMEX.Controls.Bars;
    using Skybound.VisualStyles;
    using Globals = Quavitix.InSite.Lib.Globals;

    public class Form2 : QuavitixMainForm
    {
        #region Member Variables

        /// <summary>
        /// Shared settings file in the common application folder. The constructor loads it, and
        /// Quit_Click and the email settings dialog rewrite it. It is also read as the first layer
        /// of every new project and of the master project.
        /// </summary>
        private readonly string INSITE_OPTIONS_FILE = Path.Combine(Globals.COMMON_APP_DIR, "Options.cfg");
        /// <summary>
        /// Spell-check word list shared by every crawl and by the suggestion menu. LoadDictionary
        /// creates it on first use and replaces it only when the project language changes.
        /// </summary>
        private WordDictionary dictionary;
        private Quavitix.InSite.Lib.InSiteOptions inSiteOptions;
        /// <summary>
        /// Holds the sorter of whichever plain list view was clicked last. Each list keeps its own
        /// sorter in ListViewItemSorter, so this field is only a working reference.
        /// </summary>
        private ListViewColumnSorter lvColumnSorter;
        /// <summary>
        /// Null until the first crawl starts. After that it keeps the most recent Worker, even once
        /// that crawl has finished, and miAddWord_Click forwards new custom words to it.
        /// </summary>
        private Worker worker;
        private System.ComponentModel.IContainer components;
        // Controls
        private Panel pLists;
        private Splitter splitter1;
        private ExcludedPathListView eplvExcludedPaths;
        private ComboBox cbLanguage;
        private Label label3;
        private DALMEMEX.Controls.XPButton bSmartSense;
        private TabControl tcResults;
        private TabPage tpSpell;
        private QuavitixListView lvSpellingMistakes;
        private TabPage tpBrokenLinks;
        private QuavitixListView lvLinkErrors;
        private TabPage tpCrawl;
        private QuavitixListView lvSpellCheckedPages;
        private TabPage tpNonHtmlCrawl;
        private QuavitixListView lvVerifiedLinks;
        private TabPage tpKeywordDensity;
        private Panel panel4;
        private QuavitixListView lvKeywordDensity;
        private Splitter splitter3;
        private Panel panel3;
        private ListView lvKeywordPages;
        private ColumnHeader chSpellPage;
        private ColumnHeader chSpellWord;
        private ColumnHeader chSpellType;
        private ColumnHeader chSpellContext;
        private ColumnHeader chErrorPage;
        private ColumnHeader chErrorError;
        private ColumnHeader chErrorReferrer;
        private ColumnHeader chCrawled;
        private ColumnHeader chURL;
        private ColumnHeader chType;
        private ColumnHeader chVerifiedReferrer;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ColumnHeader chTitleTag;
        private ColumnHeader columnHeader10;
        private ProctedPageListView proctedPageListView1;
        private ProctedPageListView lvPasswords;
        private CloneableContextMenuStrip cmResults;
        private CloneableToolStripMenuItem miAddWord;
        private CloneableToolStripMenuItem miExclude;
        private CloneableToolStripMenuItem miSetPasswordInfo;
        private CloneableToolStripMenuItem miRecheck;
        private CloneableToolStripMenuItem miCopyWordToClipboard;
        private CloneableToolStripMenuItem miOpenPage;
        private CloneableToolStripMenuItem miOpenPageInEditor;
        private CloneableContextMenuStrip cmErrors;
        private CloneableToolStripMenuItem miOpenReferrer;
        private CloneableContextMenuStrip cmContent;
        private CloneableContextMenuStrip cmDensity;
        private CloneableContextMenuStrip cmVerifiedLinks;
        private CloneableToolStripMenuItem miOpenVerifiedPage;
        private DALMEMEX.Controls.XPButton bCustomWords;
        private CommandBarButtonItem cbbiEmailSettings;
        private CommandBarButtonItem cbbiWordCount;
        private CommandBarButtonItem cbbiCustomDictionary;
        private CloneableToolStripMenuItem miOpenReferrerInEditor;
        private ColumnHeader chErrorCount;
        private CloneableToolStripMenuItem miSpellingSuggestions;
        private ToolStripSeparator toolStripSeparator1;
        private ColumnHeader columnHeader1;
        /// <summary>
        /// Empty-list texts. lbProjects_SelectedIndexChanged picks the enabled or disabled variant
        /// for each list from the project's DoSpellCheck and DoLinkCheck flags whenever a project
        /// is loaded.
        /// </summary>
        private const string SPELLCHECK_DISABLED = "Spell checking is disabled for this project.";
        private const string SPELLCHECK_ENABLED = "No spelling mistakes found.";
        private const string LINKCHECK_DISABLED = "Link checking is disabled for this project.";
        private const string LINKCHECK_ENABLED = "No link errors found.";
        private const string SPELLCHECKPAGES_DISABLED = "Spell checking is disabled for this project.";
        private const string SPELLCHECKPAGES_ENABLED = "No pages have been spell checked.";

        //Lv constants
        private const int COL_COUNT = 4;
        private const int HEADER_ROW = 0;
        private const int PAGE_COLUMN = 0;
        private const int WORD_COLUMN = 1;
        private const int TYPE_COLUMN = 2;
        private const int CONTEXT_COLUMN = 3;

        private const int ERROR_COL_COUNT = 3;
        private const int ERROR_PAGE_COLUMN = 0;
        private const int ERROR_ERR_COLUMN = 1;
        private const int ERROR_COUNT_COLUMN = 2;
        private const int ERROR_REF_COLUMN = 3;

        private const int VERIFIED_URL_COLUMN = 0;

        private const int NON_HTML_URL_COLUMN = 0;
        private const int NON_HTML_REF_COLUMN = 2;

        private const int DEMO_PROJ_LIMIT = 1;
        /// <summary>
        /// Project definitions are stored as &lt;name&gt;.pro files in this folder under the common
        /// application folder. Saved results go into a folder of the same name under
        /// Globals.PROJECT_FILES_DIR.
        /// </summary>
        private const string PROJ_DIR = "Projects";
        private const string PROJ_EXT = ".pro";

        #endregion Member Variables

        #region C'TOR

        /// <summary>
        /// The interactive flag decides whether errors and questions appear as dialogs or are
        /// handled without user input. Main passes false whenever command-line switches are given.
        /// </summary>
        public Form2(bool interactive)
        {
            this.projDir = Path.Combine(Globals.COMMON_APP_DIR, PROJ_DIR);
            this.projExt = PROJ_EXT;
            this.interactive = interactive;
            this.version = new QuavitixVersion("InSite", "Trial Edition", "2.0.10", "20001");
            this.hasAdvancedExclude = true;

            this.InitializeComponent();
            this.Text = this.version.ProductName();
            this.Text += " Trial";
            
            // Both the project-definition folder and the results root are created up front, so
            // later writes and moves into them do not fail on a missing parent folder.
            if (!Directory.Exists(Path.Combine(Globals.COMMON_APP_DIR, PROJ_DIR))) {
                Directory.CreateDirectory(Path.Combine(Globals.COMMON_APP_DIR, PROJ_DIR));
            }

            if (!Directory.Exists(Path.Combine(Globals.COMMON_APP_DIR, Globals.PROJECT_FILES_DIR))) {
                Directory.CreateDirectory(Path.Combine(Globals.COMMON_APP_DIR, Globals.PROJECT_FILES_DIR));
            }

            this.interactive = interactive;

            // Every file in the Dictionaries folder under the startup path becomes a language
            // entry named by its file name without ".dic", e.g. "English-UK.dic" gives
            // "English-UK". LoadDictionary later rebuilds the path from that same name. The folder
            // must exist, because DirectoryInfo.GetFiles throws when it does not.
            DirectoryInfo dictionaries = new DirectoryInfo(Path.Combine(Application.StartupPath, "Dictionaries"));
            foreach (FileInfo file in dictionaries.GetFiles()) {
                String language = file.Name.Replace(".dic", string.Empty);
                this.cbLanguage.Items.Add(language);
            }
            this.cbLanguage.Sorted = true;
            // If no "English" entry exists, IndexOf returns -1 and the combo box is left with no
            // selection.
            this.cbLanguage.SelectedIndex = this.cbLanguage.Items.IndexOf("English");

            // The designer gives cmResults the full item set. Clones of shared items are inserted
            // into the other menus at fixed positions, so the empty cmContent ends as [Set
            // Password, Open Page].
            this.cmContent.Items.Insert(0, this.miSetPasswordInfo.Clone());
            this.cmContent.Items.Insert(1, this.miOpenPage.Clone());

            // cmErrors starts as [Open Referrer, Open Referrer in Editor]. After these three
            // inserts it is [Open Referrer, Exclude, Set Password, Open Page, Open Referrer in
            // Editor]. That is why cmErrors_Popup treats Items[3] as the open-in-browser entry.
            this.cmErrors.Items.Insert(1, this.miExclude.Clone());
            this.cmErrors.Items.Insert(2, this.miSetPasswordInfo.Clone());
            this.cmErrors.Items.Insert(3, this.miOpenPage.Clone());

            this.cmDensity.Items.Insert(0, this.miOpenPage.Clone());

            // cmVerifiedLinks becomes [Open Page in Browser, Open Referrer].
            this.cmVerifiedLinks.Items.Insert(1, this.miOpenReferrer.Clone());

            this.inSiteOptions = new InSiteOptions();
            this.inSiteOptions.LoadSettings(this.INSITE_OPTIONS_FILE);

            this.LoadProjects();

            // InitializeComponent sets every Comparer to null, so the row comparers have to be
            // assigned after it has run.
            this.lvSpellCheckedPages.Comparer = new SpellCheckedPageComparer();
            this.lvLinkErrors.Comparer = new LinkErrorRowComparer();
            this.lvSpellingMistakes.Comparer = new MisspelledWordComparer();
            this.lvVerifiedLinks.Comparer = new VerifiedLinkComparer();
            this.lvKeywordDensity.Comparer = new KeywordDensityItemComparer();
        }

        #endregion


        /// <summary>
        /// Disposes the designer's component container, which owns the context menu strips, before
        /// the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        //
        // Control Handlers
        //

        #region Control Handlers

        #region Initialize Components

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2));
            this.pLists = new System.Windows.Forms.Panel();
            this.lvPasswords = new Quavitix.Controls.ProctedPageListView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.eplvExcludedPaths = new Quavitix.Controls.ExcludedPathListView();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.bSmartSense = new DALMEMEX.Controls.XPButton();
            this.tcResults = new System.Windows.Forms.TabControl();
            this.tpSpell = new System.Windows.Forms.TabPage();
            this.lvSpellingMistakes = new Quavitix.Controls.QuavitixListView();
            this.chSpellPage = new System.Windows.Forms.ColumnHeader();
            this.chSpellWord = new System.Windows.Forms.ColumnHeader();
            this.chSpellType = new System.Windows.Forms.ColumnHeader();
            this.chSpellContext = new System.Windows.Forms.ColumnHeader();
            this.cmResults = new Quavitix.Controls.CloneableContextMenuStrip(this.components);
            this.miSpellingSuggestions = new Quavitix.Controls.CloneableToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miAddWord = new Quavitix.Controls.CloneableToolStripMenuItem();
            this.miExclude = new Quavitix.Controls.CloneableToolStripMenuItem();
            this.miSetPasswordInfo = new Quavitix.Controls.CloneableToolStripMenuItem();
            this.miRecheck = new Quavitix.Controls.CloneableToolStripMenuItem();
            this.miCopyWordToClipboard = new Quavitix.Controls.CloneableToolStripMenuItem();
            this.miOpenPage = new Quavitix.Controls.CloneableToolStripMenuItem();
            this.miOpenPageInEditor = new Quavitix.Controls.CloneableToolStripMenuItem();
            this.tpBrokenLinks = new System.Windows.Forms.TabPage();
            this.lvLinkErrors = new Quavitix.Controls.QuavitixListView();
            this.chErrorPage = new System.Windows.Forms.ColumnHeader();
            this.chErrorError = new System.Windows.Forms.ColumnHeader();
            this.chErrorCount = new System.Windows.Forms.ColumnHeader();
            this.chErrorReferrer = new System.Windows.Forms.ColumnHeader();
            this.cmErrors = new Quavitix.Controls.CloneableContextMenuStrip(this.components);
            this.miOpenReferrer = new Quavitix.Controls.CloneableToolStripMenuItem();
            this.miOpenReferrerInEditor = new Quavitix.Controls.CloneableToolStripMenuItem();
            this.tpCrawl = new System.Windows.Forms.TabPage();
            this.lvSpellCheckedPages = new Quavitix.Controls.QuavitixListView();
            this.chCrawled = new System.Windows.Forms.ColumnHeader();
            this.cmContent = new Quavitix.Controls.CloneableContextMenuStrip(this.components);
            this.tpNonHtmlCrawl = new System.Windows.Forms.TabPage();
            this.lvVerifiedLinks = new Quavitix.Controls.QuavitixListView();
            this.chURL = new System.Windows.Forms.ColumnHeader();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.chVerifiedReferrer = new System.Windows.Forms.ColumnHeader();
            this.cmVerifiedLinks = new Quavitix.Controls.CloneableContextMenuStrip(this.components);
            this.miOpenVerifiedPage = new Quavitix.Controls.CloneableToolStripMenuItem();
            this.tpKeywordDensity = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lvKeywordDensity = new Quavitix.Controls.QuavitixListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.chTitleTag = new System.Windows.Forms.ColumnHeader();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lvKeywordPages = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.cmDensity = new Quavitix.Controls.CloneableContextMenuStrip(this.components);
            this.proctedPageListView1 = new Quavitix.Controls.ProctedPageListView();
            this.bCustomWords = new DALMEMEX.Controls.XPButton();
            this.cbbiEmailSettings = new DALMEMEX.Controls.Bars.CommandBarButtonItem();
            this.cbbiWordCount = new DALMEMEX.Controls.Bars.CommandBarButtonItem();
            this.cbbiCustomDictionary = new DALMEMEX.Controls.Bars.CommandBarButtonItem();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbResults.SuspendLayout();
            this.pProjectSettings.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbProjectSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbChecking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCheckingStopped)).BeginInit();
            this.commandBarDockTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandBar1)).BeginInit();
            this.pLists.SuspendLayout();
            this.tcResults.SuspendLayout();
            this.tpSpell.SuspendLayout();
            this.cmResults.SuspendLayout();
            this.tpBrokenLinks.SuspendLayout();
            this.cmErrors.SuspendLayout();
            this.tpCrawl.SuspendLayout();
            this.tpNonHtmlCrawl.SuspendLayout();
            this.cmVerifiedLinks.SuspendLayout();
            this.tpKeywordDensity.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bCustomWords);
            this.panel2.Location = new System.Drawing.Point(0, 24);
            this.panel2.Size = new System.Drawing.Size(768, 599);
            this.panel2.Controls.SetChildIndex(this.bGo, 0);
            this.panel2.Controls.SetChildIndex(this.panel1, 0);
            this.panel2.Controls.SetChildIndex(this.pictureBox1, 0);
            this.panel2.Controls.SetChildIndex(this.bHelp, 0);
            this.panel2.Controls.SetChildIndex(this.bQuit, 0);
            this.panel2.Controls.SetChildIndex(this.bExport, 0);
            this.panel2.Controls.SetChildIndex(this.bStop, 0);
            this.panel2.Controls.SetChildIndex(this.bSave, 0);
            this.panel2.Controls.SetChildIndex(this.bNew, 0);
            this.panel2.Controls.SetChildIndex(this.bOptions, 0);
            this.panel2.Controls.SetChildIndex(this.bBuyNow, 0);
            this.panel2.Controls.SetChildIndex(this.bCustomWords, 0);
            // 
            // lStatus
            // 
            this.lStatus.Location = new System.Drawing.Point(80, 24);
            this.lStatus.Size = new System.Drawing.Size(440, 20);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(32, 24);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(352, 8);
            this.pictureBox1.Size = new System.Drawing.Size(252, 50);
            // 
            // tbURL
            // 
            this.tbURL.Location = new System.Drawing.Point(81, 17);
            this.tbURL.Size = new System.Drawing.Size(219, 22);
            // 
            // gbResults
            // 
            this.gbResults.Controls.Add(this.tcResults);
            this.gbResults.Controls.Add(this.bSmartSense);
            this.gbResults.Location = new System.Drawing.Point(0, 234);
            this.gbResults.Size = new System.Drawing.Size(754, 304);
            this.gbResults.Controls.SetChildIndex(this.bSmartSense, 0);
            this.gbResults.Controls.SetChildIndex(this.pbChecking, 0);
            this.gbResults.Controls.SetChildIndex(this.pbCheckingStopped, 0);
            this.gbResults.Controls.SetChildIndex(this.label9, 0);
            this.gbResults.Controls.SetChildIndex(this.lStatus, 0);
            this.gbResults.Controls.SetChildIndex(this.bClearResults, 0);
            this.gbResults.Controls.SetChildIndex(this.tcResults, 0);
            // 
            // pProjectSettings
            // 
            this.pProjectSettings.Size = new System.Drawing.Size(754, 231);
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(754, 538);
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(0, 231);
            // 
            // gbProjectSettings
            // 
            this.gbProjectSettings.Controls.Add(this.pLists);
            this.gbProjectSettings.Controls.Add(this.cbLanguage);
            this.gbProjectSettings.Controls.Add(this.label3);
            this.gbProjectSettings.Size = new System.Drawing.Size(578, 231);

            this.gbProjectSettings.Controls.SetChildIndex(this.bEditExclude, 0);
            this.gbProjectSettings.Controls.SetChildIndex(this.bGo2, 0);
            this.gbProjectSettings.Controls.SetChildIndex(this.label3, 0);
            this.gbProjectSettings.Controls.SetChildIndex(this.cbLanguage, 0);
            this.gbProjectSettings.Controls.SetChildIndex(this.bPasswordPages, 0);            
            this.gbProjectSettings.Controls.SetChildIndex(this.pLists, 0);
            this.gbProjectSettings.Controls.SetChildIndex(this.label1, 0);
            this.gbProjectSettings.Controls.SetChildIndex(this.tbURL, 0);

            // 
            // bEditExclude
            // 
            this.bEditExclude.Location = new System.Drawing.Point(8, 205);
            // 
            // bExport
            // 
            this.bExport.Location = new System.Drawing.Point(296, 8);
            // 
            // bStop
            // 
            this.bStop.Location = new System.Drawing.Point(248, 8);
            // 
            // bPasswordPages
            // 
            this.bPasswordPages.Location = new System.Drawing.Point(400, 205);
            // 
            // bGo
            // 
            this.bGo.Location = new System.Drawing.Point(200, 8);
            this.bGo.Size = new System.Drawing.Size(40, 40);
            // 
            // lbProjects
            // 
            this.lbProjects.Size = new System.Drawing.Size(167, 210);
            // 
            // bClearResults
            // 
            this.bClearResults.Location = new System.Drawing.Point(634, 23);
            this.bClearResults.Size = new System.Drawing.Size(112, 25);
            // 
            // bOptions
            // 
            this.bOptions.Location = new System.Drawing.Point(152, 8);
            this.bOptions.Size = new System.Drawing.Size(40, 40);
            // 
            // pbChecking
            // 
            this.pbChecking.Location = new System.Drawing.Point(8, 24);
            // 
            // pbCheckingStopped
            // 
            this.pbCheckingStopped.Location = new System.Drawing.Point(8, 24);
            // 
            // bGo2
            // 
            this.bGo2.Location = new System.Drawing.Point(306, 17);
            // 
            // commandBarDockLeft
            // 
            this.commandBarDockLeft.Location = new System.Drawing.Point(0, 24);
            this.commandBarDockLeft.Size = new System.Drawing.Size(0, 599);
            // 
            // commandBarDockRight
            // 
            this.commandBarDockRight.Location = new System.Drawing.Point(768, 24);
            this.commandBarDockRight.Size = new System.Drawing.Size(0, 599);
            // 
            // commandBarDockTop
            // 
            this.commandBarDockTop.Size = new System.Drawing.Size(768, 24);
            // 
            // commandBarDockBottom
            // 
            this.commandBarDockBottom.Location = new System.Drawing.Point(0, 623);
            this.commandBar1.Margins.Bottom = 1;
            this.commandBar1.Margins.Left = 1;
            this.commandBar1.Margins.Right = 1;
            this.commandBar1.Margins.Top = 1;
            // 
            // cbbiProjectMenu
            // 
            this.cbbiProjectMenu.Items.AddRange(new DALMEMEX.Controls.Bars.CommandBarItem[] {
            this.cbbiWordCount,
            this.cbbiCustomDictionary});
            // 
            // cbbiSettings
            // 
            this.cbbiSettings.Items.AddRange(new DALMEMEX.Controls.Bars.CommandBarItem[] {
            this.cbbiEmailSettings});
            // 
            // pLists
            // 
            this.pLists.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));

            this.pLists.Controls.Add(this.lvPasswords);
            this.pLists.Controls.Add(this.splitter1);
            this.pLists.Controls.Add(this.eplvExcludedPaths);
            this.pLists.Location = new System.Drawing.Point(8, 48);
            this.pLists.Name = "pLists";
            this.pLists.Size = new System.Drawing.Size(562, 151);
            this.pLists.TabIndex = 35;             
            
            this.lvPasswords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvPasswords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPasswords.Location = new System.Drawing.Point(283, 0);
            this.lvPasswords.Name = "lvPasswords";
            this.lvPasswords.Size = new System.Drawing.Size(279, 151);
            this.lvPasswords.TabIndex = 11;             
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.White;
            this.splitter1.Location = new System.Drawing.Point(280, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 151);
            this.splitter1.TabIndex = 8;
            this.splitter1.TabStop = false;             
            
            // 
            // eplvExcludedPaths
            // 
            this.eplvExcludedPaths.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.eplvExcludedPaths.Dock = System.Windows.Forms.DockStyle.Left;
            this.eplvExcludedPaths.Location = new System.Drawing.Point(0, 0);
            this.eplvExcludedPaths.Name = "eplvExcludedPaths";
            this.eplvExcludedPaths.Size = new System.Drawing.Size(280, 151);
            this.eplvExcludedPaths.TabIndex = 9;
             
            this.eplvExcludedPaths.Load += new System.EventHandler(this.eplvExcludedPaths_Load);            
            // 
            // cbLanguage
            // 
            this.cbLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;            

            this.cbLanguage.Location = new System.Drawing.Point(440, 16);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(130, 24);
            this.cbLanguage.TabIndex = 33;
            this.cbLanguage.Leave += new System.EventHandler(this.cbLanguage_Leave);               
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(360, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 22);
            this.label3.TabIndex = 34;
            this.label3.Text = "Dictionary:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;            
            // 
            // bSmartSense
            // 
            this.bSmartSense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bSmartSense.BackColor = System.Drawing.SystemColors.Control;
            this.bSmartSense.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSmartSense.Image = ((System.Drawing.Image)(resources.GetObject("bSmartSense.Image")));

            this.bSmartSense.Location = new System.Drawing.Point(525, 23);
            this.bSmartSense.Name = "bSmartSense";
            this.bSmartSense.Size = new System.Drawing.Size(104, 23);
            this.bSmartSense.TabIndex = 62;
            this.bSmartSense.Text = "SmartSense";
            this.bSmartSense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ttButtons.SetToolTip(this.bSmartSense, "SmartSense analyses the results and automatically generates a custom word list");
            this.bSmartSense.UseVisualStyleBackColor = false;
            this.bSmartSense.Click += new System.EventHandler(this.bSmartSense_Click);
            // 
            // tcResults
            // 
            this.tcResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tcResults.Controls.Add(this.tpSpell);
            this.tcResults.Controls.Add(this.tpBrokenLinks);
            this.tcResults.Controls.Add(this.tpCrawl);
            this.tcResults.Controls.Add(this.tpNonHtmlCrawl);
            this.tcResults.Controls.Add(this.tpKeywordDensity);
            this.tcResults.Location = new System.Drawing.Point(8, 56);
            this.tcResults.Name = "tcResults";
            this.tcResults.SelectedIndex = 0;
            this.tcResults.Size = new System.Drawing.Size(736, 242);
            this.tcResults.TabIndex = 63;
            // 
            // tpSpell
            // 
            this.tpSpell.Controls.Add(this.lvSpellingMistakes);
            this.tpSpell.Location = new System.Drawing.Point(4, 25);
            this.tpSpell.Name = "tpSpell";
            this.tpSpell.Size = new System.Drawing.Size(728, 213);
            this.tpSpell.TabIndex = 3;
            this.tpSpell.Text = "Spelling Errors: 0";
            this.tpSpell.ToolTipText = "Spell Check Results";
            // 
            // lvSpellingMistakes
            // 
            this.lvSpellingMistakes.AllowColumnReorder = true;
            this.lvSpellingMistakes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvSpellingMistakes.CheckBoxes = true;
            this.lvSpellingMistakes.CheckedStrikeout = true;
            this.lvSpellingMistakes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSpellPage,
            this.chSpellWord,
            this.chSpellType,
            this.chSpellContext});

            this.lvSpellingMistakes.Comparer = null;
            this.lvSpellingMistakes.ContextMenuStrip = this.cmResults;
            this.lvSpellingMistakes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSpellingMistakes.HideSelection = true;
            this.lvSpellingMistakes.Location = new System.Drawing.Point(0, 0);
            this.lvSpellingMistakes.Name = "lvSpellingMistakes";
            this.lvSpellingMistakes.NoItemText = SPELLCHECK_ENABLED;
            this.lvSpellingMistakes.SelectedItem = null;
            this.lvSpellingMistakes.ShowNoItemText = true;
            this.lvSpellingMistakes.Size = new System.Drawing.Size(728, 213);
            this.lvSpellingMistakes.TabIndex = 1;
            this.lvSpellingMistakes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lv_ItemCheck);             
            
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
            this.chSpellType.Width = 91;
            // 
            // chSpellContext
            // 
            this.chSpellContext.Text = "Context";
            this.chSpellContext.Width = 294;
            // 
            // cmResults
            // 
            this.cmResults.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSpellingSuggestions,
            this.toolStripSeparator1,
            this.miAddWord,
            this.miExclude,
            this.miSetPasswordInfo,
            this.miRecheck,
            this.miCopyWordToClipboard,
            this.miOpenPage,
            this.miOpenPageInEditor});

            this.cmResults.Name = "cmResults";
            this.cmResults.Size = new System.Drawing.Size(245, 186);

            this.cmResults.Opening += new System.ComponentModel.CancelEventHandler(this.cmResults_Popup);             
            
            // 
            // miSpellingSuggestions
            // 
            this.miSpellingSuggestions.Name = "miSpellingSuggestions";
            this.miSpellingSuggestions.Size = new System.Drawing.Size(244, 22);
            this.miSpellingSuggestions.Text = "Suggestions";             
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(241, 6);             
            // 
            // miAddWord
            // 
            this.miAddWord.Name = "miAddWord";
            this.miAddWord.Size = new System.Drawing.Size(244, 22);
            this.miAddWord.Text = "Add Word to Custom Dictionary";

            this.miAddWord.Click += new System.EventHandler(this.miAddWord_Click);             
            
            // 
            // miExclude
            // 
            this.miExclude.Name = "miExclude";
            this.miExclude.Size = new System.Drawing.Size(244, 22);
            this.miExclude.Text = "Exclude Page from Future Crawls";

            this.miExclude.Click += new System.EventHandler(this.miExclude_Click);             
            
            // 
            // miSetPasswordInfo
            // 
            this.miSetPasswordInfo.Name = "miSetPasswordInfo";
            this.miSetPasswordInfo.Size = new System.Drawing.Size(244, 22);
            this.miSetPasswordInfo.Text = "Set Page Password/Form Info";

            this.miSetPasswordInfo.Click += new System.EventHandler(this.miSetPasswordInfo_Click);             
            
            // 
            // miRecheck
            // 
            this.miRecheck.Name = "miRecheck";
            this.miRecheck.Size = new System.Drawing.Size(244, 22);
            this.miRecheck.Text = "Recheck Only this Page";

            this.miRecheck.Click += new System.EventHandler(this.miRecheck_Click);             
            
            // 
            // miCopyWordToClipboard
            // 
            this.miCopyWordToClipboard.Name = "miCopyWordToClipboard";
            this.miCopyWordToClipboard.Size = new System.Drawing.Size(244, 22);
            this.miCopyWordToClipboard.Text = "Copy Word to Clipboard";

            this.miCopyWordToClipboard.Click += new System.EventHandler(this.miCopyWordToClipboard_Click);             
            
            // 
            // miOpenPage
            // 
            this.miOpenPage.Name = "miOpenPage";
            this.miOpenPage.Size = new System.Drawing.Size(244, 22);
            this.miOpenPage.Text = "Open Page in Browser";

            this.miOpenPage.Click += new System.EventHandler(this.miOpenPage_Click);             
            
            // 
            // miOpenPageInEditor
            // 
            this.miOpenPageInEditor.Name = "miOpenPageInEditor";
            this.miOpenPageInEditor.Size = new System.Drawing.Size(244, 22);
            this.miOpenPageInEditor.Text = "Open Page in Editor";

            this.miOpenPageInEditor.Click += new System.EventHandler(this.miOpenPageInEditor_Click);             
            // 
            // tpBrokenLinks
            // 
            this.tpBrokenLinks.Controls.Add(this.lvLinkErrors);
            this.tpBrokenLinks.Location = new System.Drawing.Point(4, 25);
            this.tpBrokenLinks.Name = "tpBrokenLinks";
            this.tpBrokenLinks.Size = new System.Drawing.Size(728, 208);
            this.tpBrokenLinks.TabIndex = 5;
            this.tpBrokenLinks.Text = "Link Errors: 0";
            this.tpBrokenLinks.ToolTipText = "Link Errors: 0";
            this.tpBrokenLinks.Visible = false;             
            // 
            // lvLinkErrors
            // 
            this.lvLinkErrors.AllowColumnReorder = true;
            this.lvLinkErrors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvLinkErrors.CheckBoxes = true;
            this.lvLinkErrors.CheckedStrikeout = true;
            this.lvLinkErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chErrorPage,
            this.chErrorError,
            this.chErrorCount,
            this.chErrorReferrer});
            this.lvLinkErrors.Comparer = null;
            this.lvLinkErrors.ContextMenuStrip = this.cmErrors;
            this.lvLinkErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvLinkErrors.HideSelection = true;
            this.lvLinkErrors.Location = new System.Drawing.Point(0, 0);
            this.lvLinkErrors.Name = "lvLinkErrors";
            this.lvLinkErrors.NoItemText = LINKCHECK_ENABLED;
            this.lvLinkErrors.SelectedItem = null;
            this.lvLinkErrors.ShowNoItemText = true;
            this.lvLinkErrors.Size = new System.Drawing.Size(728, 208);
            this.lvLinkErrors.TabIndex = 0;
            this.lvLinkErrors.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lv_ItemCheck);             
            
            // 
            // chErrorPage
            // 
            this.chErrorPage.Text = "Link";
            this.chErrorPage.Width = 259;
            // 
            // chErrorError
            // 
            this.chErrorError.Text = "Error";
            this.chErrorError.Width = 119;
            // 
            // chErrorCount
            // 
            this.chErrorCount.Text = "Count";
            this.chErrorCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chErrorCount.Width = 75;
            // 
            // chErrorReferrer
            // 
            this.chErrorReferrer.Text = "Referrer";
            this.chErrorReferrer.Width = 196;
            // 
            // cmErrors
            // 
            this.cmErrors.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOpenReferrer,
            this.miOpenReferrerInEditor});
            this.cmErrors.Name = "cmErrors";
            this.cmErrors.Size = new System.Drawing.Size(209, 48);
            this.cmErrors.Opening += new System.ComponentModel.CancelEventHandler(this.cmErrors_Popup);
            // 
            // miOpenReferrer
            // 
            this.miOpenReferrer.Name = "miOpenReferrer";
            this.miOpenReferrer.Size = new System.Drawing.Size(208, 22);
            this.miOpenReferrer.Text = "Open Referrer in Browser";

            this.miOpenReferrer.Click += new System.EventHandler(this.miOpenReferrer_Click);             
            
            // 
            // miOpenReferrerInEditor
            // 
            this.miOpenReferrerInEditor.Name = "miOpenReferrerInEditor";
            this.miOpenReferrerInEditor.Size = new System.Drawing.Size(208, 22);
            this.miOpenReferrerInEditor.Text = "Open Referrer in Editor";

            this.miOpenReferrerInEditor.Click += new System.EventHandler(this.miOpenPageInEditor_Click);             
            // 
            // tpCrawl
            // 
            this.tpCrawl.Controls.Add(this.lvSpellCheckedPages);
            this.tpCrawl.Location = new System.Drawing.Point(4, 25);
            this.tpCrawl.Name = "tpCrawl";
            this.tpCrawl.Size = new System.Drawing.Size(728, 208);
            this.tpCrawl.TabIndex = 4;
            this.tpCrawl.Text = "Spell Checked Pages: 0";
            this.tpCrawl.ToolTipText = "A list of the pages that were spell checked";
            this.tpCrawl.Visible = false;             
            // 
            // lvSpellCheckedPages
            // 
            this.lvSpellCheckedPages.AllowColumnReorder = false;
            this.lvSpellCheckedPages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvSpellCheckedPages.CheckBoxes = false;
            this.lvSpellCheckedPages.CheckedStrikeout = false;
            this.lvSpellCheckedPages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCrawled});
            this.lvSpellCheckedPages.Comparer = null;
            this.lvSpellCheckedPages.ContextMenuStrip = this.cmContent;
            this.lvSpellCheckedPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSpellCheckedPages.HideSelection = true;
            this.lvSpellCheckedPages.Location = new System.Drawing.Point(0, 0);
            this.lvSpellCheckedPages.Name = "lvSpellCheckedPages";
            this.lvSpellCheckedPages.NoItemText = SPELLCHECKPAGES_ENABLED;
            this.lvSpellCheckedPages.SelectedItem = null;
            this.lvSpellCheckedPages.ShowNoItemText = true;            
            this.lvSpellCheckedPages.Size = new System.Drawing.Size(728, 208);
            this.lvSpellCheckedPages.TabIndex = 0;            
            // 
            // chCrawled
            // 
            this.chCrawled.Text = "Page";
            this.chCrawled.Width = 600;
            // 
            // cmContent
            // 
            this.cmContent.Name = "cmContent";
            this.cmContent.Size = new System.Drawing.Size(61, 4);
            // 
            // tpNonHtmlCrawl
            // 
            this.tpNonHtmlCrawl.Controls.Add(this.lvVerifiedLinks);
            this.tpNonHtmlCrawl.Location = new System.Drawing.Point(4, 25);
            this.tpNonHtmlCrawl.Name = "tpNonHtmlCrawl";
            this.tpNonHtmlCrawl.Size = new System.Drawing.Size(728, 208);
            this.tpNonHtmlCrawl.TabIndex = 6;
            this.tpNonHtmlCrawl.Text = "Verified Links: 0";
            this.tpNonHtmlCrawl.ToolTipText = "Non-HTML pages and links that have been verified as OK";
            this.tpNonHtmlCrawl.Visible = false;             
            // 
            // lvVerifiedLinks
            // 
            this.lvVerifiedLinks.AllowColumnReorder = true;
            this.lvVerifiedLinks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvVerifiedLinks.CheckBoxes = false;
            this.lvVerifiedLinks.CheckedStrikeout = false;
            this.lvVerifiedLinks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chURL,
            this.chType,
            this.chVerifiedReferrer});
            this.lvVerifiedLinks.Comparer = null;
            this.lvVerifiedLinks.ContextMenuStrip = this.cmVerifiedLinks;
            this.lvVerifiedLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvVerifiedLinks.HideSelection = true;
            this.lvVerifiedLinks.Location = new System.Drawing.Point(0, 0);
            this.lvVerifiedLinks.Name = "lvVerifiedLinks";
            this.lvVerifiedLinks.NoItemText = "No links verified yet.";
            this.lvVerifiedLinks.SelectedItem = null;
            this.lvVerifiedLinks.ShowNoItemText = true;
            this.lvVerifiedLinks.Size = new System.Drawing.Size(728, 208);
            this.lvVerifiedLinks.TabIndex = 0;             
            
            // 
            // chURL
            // 
            this.chURL.Text = "Link";
            this.chURL.Width = 319;
            // 
            // chType
            // 
            this.chType.Text = "Type";
            this.chType.Width = 120;
            // 
            // chVerifiedReferrer
            // 
            this.chVerifiedReferrer.Text = "Referrer";
            this.chVerifiedReferrer.Width = 240;
            // 
            // cmVerifiedLinks
            // 
            this.cmVerifiedLinks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOpenVerifiedPage});
            this.cmVerifiedLinks.Name = "cmVerifiedLinks";
            this.cmVerifiedLinks.Size = new System.Drawing.Size(192, 26);
            // 
            // miOpenVerifiedPage
            // 
            this.miOpenVerifiedPage.Name = "miOpenVerifiedPage";
            this.miOpenVerifiedPage.Size = new System.Drawing.Size(191, 22);
            this.miOpenVerifiedPage.Text = "Open Page in Browser";

            this.miOpenVerifiedPage.Click += new System.EventHandler(this.miOpenVerifiedPage_Click);             
            // 
            // tpKeywordDensity
            // 
            this.tpKeywordDensity.Controls.Add(this.panel4);
            this.tpKeywordDensity.Controls.Add(this.splitter3);
            this.tpKeywordDensity.Controls.Add(this.panel3);
            this.tpKeywordDensity.Location = new System.Drawing.Point(4, 25);
            this.tpKeywordDensity.Name = "tpKeywordDensity";
            this.tpKeywordDensity.Size = new System.Drawing.Size(728, 208);
            this.tpKeywordDensity.TabIndex = 8;
            this.tpKeywordDensity.Text = "Keyword Density";
            this.tpKeywordDensity.ToolTipText = "Displays word density information for each page on your site";
            this.tpKeywordDensity.Visible = false;             
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lvKeywordDensity);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(220, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(508, 208);
            this.panel4.TabIndex = 8;
            // 
            // lvKeywordDensity
            // 
            this.lvKeywordDensity.AllowColumnReorder = true;
            this.lvKeywordDensity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvKeywordDensity.CheckBoxes = false;
            this.lvKeywordDensity.CheckedStrikeout = false;
            this.lvKeywordDensity.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader5,
            this.columnHeader4,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader1,
            this.chTitleTag});

            this.lvKeywordDensity.Comparer = null;
            this.lvKeywordDensity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvKeywordDensity.HideSelection = true;
            this.lvKeywordDensity.Location = new System.Drawing.Point(0, 0);
            this.lvKeywordDensity.Name = "lvKeywordDensity";
            this.lvKeywordDensity.NoItemText = "No keywords detected on this page.";
            this.lvKeywordDensity.SelectedItem = null;
            this.lvKeywordDensity.ShowNoItemText = true;
            this.lvKeywordDensity.Size = new System.Drawing.Size(508, 208);
            this.lvKeywordDensity.TabIndex = 0;             
            
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Word/Phrase";
            this.columnHeader3.Width = 168;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Count";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader5.Width = 91;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Density";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader4.Width = 61;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Body";
            this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader7.Width = 45;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Alt";
            this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader8.Width = 45;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Description";
            this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader9.Width = 45;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Keywords";
            this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader1.Width = 45;
            // 
            // chTitleTag
            // 
            this.chTitleTag.Text = "Title";
            this.chTitleTag.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chTitleTag.Width = 45;
            // 
            // splitter3
            // 
            this.splitter3.BackColor = System.Drawing.Color.White;
            this.splitter3.Location = new System.Drawing.Point(216, 0);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(4, 208);
            this.splitter3.TabIndex = 7;
            this.splitter3.TabStop = false;             
            
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lvKeywordPages);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(216, 208);
            this.panel3.TabIndex = 5;
            // 
            // lvKeywordPages
            // 
            this.lvKeywordPages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvKeywordPages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10});
            this.lvKeywordPages.ContextMenuStrip = this.cmDensity;
            this.lvKeywordPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvKeywordPages.FullRowSelect = true;
            this.lvKeywordPages.HideSelection = false;
            this.lvKeywordPages.Location = new System.Drawing.Point(0, 0);
            this.lvKeywordPages.Name = "lvKeywordPages";
            this.lvKeywordPages.Size = new System.Drawing.Size(216, 208);
            this.lvKeywordPages.TabIndex = 0;
            this.lvKeywordPages.UseCompatibleStateImageBehavior = false;
            this.lvKeywordPages.View = System.Windows.Forms.View.Details;

            this.lvKeywordPages.SelectedIndexChanged += new System.EventHandler(this.lvKeywordPages_SelectedIndexChanged);            
            this.lvKeywordPages.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lv_ColumnClick);             
            
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Page";
            this.columnHeader10.Width = 197;
            // 
            // cmDensity
            // 
            this.cmDensity.Name = "cmDensity";
            this.cmDensity.Size = new System.Drawing.Size(61, 4);
            // 
            // proctedPageListView1
            // 
            this.proctedPageListView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.proctedPageListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proctedPageListView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Strikeout))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.proctedPageListView1.Location = new System.Drawing.Point(283, 0);
            this.proctedPageListView1.Name = "proctedPageListView1";
            this.proctedPageListView1.Size = new System.Drawing.Size(279, 224);
            this.proctedPageListView1.TabIndex = 11;             
            // 
            // bCustomWords
            // 
            this.bCustomWords.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

            this.bCustomWords.Image = ((System.Drawing.Image)(resources.GetObject("bCustomWords.Image")));
            this.bCustomWords.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bCustomWords.Location = new System.Drawing.Point(104, 8);
            this.bCustomWords.Name = "bCustomWords";
            this.bCustomWords.Size = new System.Drawing.Size(40, 40);
            this.bCustomWords.TabIndex = 36;             
            this.ttButtons.SetToolTip(this.bCustomWords, "Edit Custom Word List");

            this.bCustomWords.Click += new System.EventHandler(this.CustomWord_Click);             
            // 
            // cbbiEmailSettings
            // 
            this.cbbiEmailSettings.Image = ((System.Drawing.Image)(resources.GetObject("cbbiEmailSettings.Image")));
            this.cbbiEmailSettings.ShowText = true;
            this.cbbiEmailSettings.Text = "Email Settings...";

            this.cbbiEmailSettings.Click += new System.EventHandler(this.cbbiCustomizeEmail_Click);
            // 
            // cbbiWordCount
            // 
            this.cbbiWordCount.Image = ((System.Drawing.Image)(resources.GetObject("cbbiWordCount.Image")));
            this.cbbiWordCount.ShowText = true;
            this.cbbiWordCount.Text = "Word Count...";

            this.cbbiWordCount.Click += new System.EventHandler(this.cbbiWordCount_Click);
            // 
            // cbbiCustomDictionary
            // 
            this.cbbiCustomDictionary.Image = ((System.Drawing.Image)(resources.GetObject("cbbiCustomDictionary.Image")));
            this.cbbiCustomDictionary.Text = "Edit Custom Dictionary...";

            this.cbbiCustomDictionary.Click += new System.EventHandler(this.CustomWord_Click);
            // 
            // Form2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);

            this.ClientSize = new System.Drawing.Size(768, 623);
            this.Name = "Form2";
            this.Text = "InSite";

            this.Controls.SetChildIndex(this.commandBarDockBottom, 0);
            this.Controls.SetChildIndex(this.commandBarDockTop, 0);
            this.Controls.SetChildIndex(this.commandBarDockRight, 0);
            this.Controls.SetChildIndex(this.commandBarDockLeft, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbResults.ResumeLayout(false);
            this.pProjectSettings.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gbProjectSettings.ResumeLayout(false);
            this.gbProjectSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbChecking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCheckingStopped)).EndInit();
            this.commandBarDockTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.commandBar1)).EndInit();
            this.pLists.ResumeLayout(false);
            this.tcResults.ResumeLayout(false);
            this.tpSpell.ResumeLayout(false);
            this.cmResults.ResumeLayout(false);
            this.tpBrokenLinks.ResumeLayout(false);
            this.cmErrors.ResumeLayout(false);
            this.tpCrawl.ResumeLayout(false);
            this.tpNonHtmlCrawl.ResumeLayout(false);
            this.cmVerifiedLinks.ResumeLayout(false);
            this.tpKeywordDensity.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Initialize Components

        /// <summary>
        /// Starts a full crawl of the current project. In an interactive run with verified links
        /// already listed, the user chooses: Yes clears first, No keeps the existing rows, Cancel
        /// aborts. An unattended run always clears. When the verified links list is empty, no
        /// question is asked and nothing is cleared.
        /// </summary>
        public override void bGo_Click(object sender, EventArgs e)
        {            
            if (this.interactive && this.lvVerifiedLinks.Count > 0) {

                DialogResult result = MessageBox.Show("Would you like to clear your previous results before crawling?",
                                                    "Clear Results", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes) {
                     this.bClear_Click(sender, e);
                }
                else if (result == DialogResult.Cancel) {
                    return;
                }

            }
            else if (!this.interactive) {
                this.bClear_Click(sender, e);
            }

            this.StartCrawl(this.CurrentProject, false);
        }

        /// <summary>
        /// The base handler runs first, then the crawler thread is aborted. The global handlers at
        /// the end of the class pass every exception through Utilities.CheckForThreadAbort before
        /// showing an ErrorReport.
        /// </summary>
        protected override void bStop_Click(object sender, System.EventArgs e)
        {
            base.bStop_Click(sender, e);

            this.crawlerThread.Abort();
        }        

        /// <summary>
        /// Called when the worker ends. Invoke re-enters on the UI thread, SmartSense (disabled by
        /// StartCrawl) is enabled again, and then the base class does its own finishing work.
        /// </summary>
        public override void WorkerFinished()
        {
            if (this.InvokeRequired) {
                this.Invoke(new WorkerFinishedDelegate(this.WorkerFinished)); return;
            }

            this.bSmartSense.Enabled = true;

            base.WorkerFinished();
        }

        /// <summary>
        /// Worker callback for a batch of misspelled words. Invoke blocks the calling thread until
        /// the rows are in the list. A failure is shown as an ErrorReport only in interactive mode;
        /// an unattended run swallows it.
        /// </summary>
        public void AddResultRows(MisspelledWord[] w)
        {
            if (this.InvokeRequired) {
                AddResultRowsDelegate delg = new AddResultRowsDelegate(this.AddResultRows);
                this.Invoke(delg, new object[] { w });
                return;
            }

            try {
                this.lvSpellingMistakes.AddRange(w);
                this.UpdateCounters();
            }
            catch (Exception ex) {
                if (interactive) {
                    ErrorReport err = new ErrorReport(ex, this.version, this.currentProject);
                    err.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Same marshalling as AddResultRows, for one link error. It also notifies the project
        /// through ResultsChanged, so the change is tracked when the project saves results.
        /// </summary>
        public void AddErrorRow(LinkErrorRow ler)
        {
            if (this.InvokeRequired) {
                AddErrorRowDelegate delg = new AddErrorRowDelegate(this.AddErrorRow);
                this.Invoke(delg, new object[] { ler });
                return;
            }

            try {
                this.lvLinkErrors.Add(ler);
                this.UpdateCounters();

                this.ResultsChanged();
            }
            catch (Exception ex) {
                if (interactive) {
                    ErrorReport err = new ErrorReport(ex, this.version, this.currentProject);
                    err.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Marshalled like the other Add callbacks. Adds one entry to the spell-checked pages list
        /// and refreshes the tab counters.
        /// </summary>
        public void AddSpellCheckedPage(SpellCheckedPage page)
        {
            if (this.InvokeRequired) {
                AddSpellCheckedPageDelegate delg = new AddSpellCheckedPageDelegate(this.AddSpellCheckedPage);
                this.Invoke(delg, new object[] { page });
                return;
            }

            try {
                this.lvSpellCheckedPages.Add(page);
                this.UpdateCounters();

                this.ResultsChanged();
            }
            catch (Exception ex) {
                if (interactive) {
                    ErrorReport err = new ErrorReport(ex, this.version, this.currentProject);
                    err.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Marshalled like the other Add callbacks. Appends one verified link and notifies the
        /// project of the change.
        /// </summary>
        public void AddVerifiedLink(VerifiedLink url)
        {
            if (this.InvokeRequired) {
                AddVerifiedLinkDelegate delg = new AddVerifiedLinkDelegate(this.AddVerifiedLink);
                this.Invoke(delg, new object[] { url });
                return;
            }

            try {
                this.lvVerifiedLinks.Add(url);
                this.UpdateCounters();

                this.ResultsChanged();
            }
            catch (Exception ex) {
                if (interactive) {
                    ErrorReport err = new ErrorReport(ex, this.version, this.currentProject);
                    err.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Only projects with SaveResults on are notified of result changes; other projects are not
        /// told.
        /// </summary>
        private void ResultsChanged()
        {
            if (this.CurrentProject.SaveResults) {
                this.CurrentProject.ResultsChanged();
            }
        }

        /// <summary>
        /// Empties every result list and deletes its stored file in the project's results folder.
        /// Checked.lv pairs with spell-checked pages, LinkErrors.lv with link errors,
        /// SpellingMistakes.lv with misspellings, Crawled.lv with verified links and
        /// KeyPhrasePages.lv with keyword pages. The files are deleted whether or not the project
        /// saves results.
        /// </summary>
        protected override void bClear_Click(object sender, System.EventArgs e)
        {                        
            String projDir = Path.Combine(Globals.COMMON_APP_DIR, Path.Combine(Globals.PROJECT_FILES_DIR, this.currentProject.Name));

            this.lvSpellCheckedPages.Clear();
            if (File.Exists(Path.Combine(projDir, "Checked.lv"))) {
                File.Delete(Path.Combine(projDir, "Checked.lv"));
            }

            this.lvLinkErrors.Clear();
            if (File.Exists(Path.Combine(projDir, "LinkErrors.lv"))) {
                File.Delete(Path.Combine(projDir, "LinkErrors.lv"));
            }

            this.lvSpellingMistakes.Clear();
            if (File.Exists(Path.Combine(projDir, "SpellingMistakes.lv"))) {
                File.Delete(Path.Combine(projDir, "SpellingMistakes.lv"));
            }

            this.lvVerifiedLinks.Clear();
            if (File.Exists(Path.Combine(projDir, "Crawled.lv"))) {
                File.Delete(Path.Combine(projDir, "Crawled.lv"));
            }

            this.lvKeywordPages.Items.Clear();

            if (File.Exists(Path.Combine(projDir, "KeyPhrasePages.lv"))) {
                File.Delete(Path.Combine(projDir, "KeyPhrasePages.lv"));
            }

            // The density list has no file of its own, because its rows come from the selected
            // keyword page. The word-count data behind it is cleared through WordCounter just
            // below.
            this.lvKeywordDensity.Clear();

            this.UpdateCounters();

            WordCounter.ClearWordCountData(this.CurrentProject);            

            this.ResultsChanged();
        }        

        /// <summary>
        /// Reloads stored results for the current project, using the same file names that
        /// bClear_Click deletes and SaveResults writes. When the project does not save results, it
        /// returns at once and the lists keep whatever they showed before.
        /// </summary>
        private void LoadResults()
        {
            if (!this.CurrentProject.SaveResults)
                return;

            this.Status("Loading saved results...please wait.");
            // DoEvents lets the status text paint before the blocking file reads start.
            Application.DoEvents();

            string projDir = Path.Combine(Globals.COMMON_APP_DIR, Path.Combine(Globals.PROJECT_FILES_DIR, this.currentProject.Name));

            ListViewSerializer.ListViewFromFile(this.lvKeywordPages, Path.Combine(projDir, "KeyPhrasePages.lv"));

            // Each QuavitixListView is cleared before AddRange, so rows from the previously shown
            // project do not mix with the loaded ones.
            this.lvSpellCheckedPages.Clear();
            this.lvSpellCheckedPages.AddRange(SpellCheckedPage.Load(Path.Combine(projDir, "Checked.lv")));

            this.lvLinkErrors.Clear();
            this.lvLinkErrors.AddRange(LinkErrorRow.Load(Path.Combine(projDir, "LinkErrors.lv")));

            this.lvSpellingMistakes.Clear();
            this.lvSpellingMistakes.AddRange(MisspelledWord.Load(Path.Combine(projDir, "SpellingMistakes.lv")));

            this.lvVerifiedLinks.Clear();
            this.lvVerifiedLinks.AddRange(VerifiedLink.Load(Path.Combine(projDir, "Crawled.lv")));

            this.UpdateCounters();

            // Density rows are cleared before the first keyword page is selected. That selection
            // raises lvKeywordPages_SelectedIndexChanged, which refills the density list for that
            // page.
            this.lvKeywordDensity.Clear();

            if (this.lvKeywordPages.Items.Count > 0) {
                this.lvKeywordPages.Items[0].Selected = true;
            }
            String time = String.Empty;
            // The date comes from the last write time of SpellingMistakes.lv. If reading it
            // throws, the status line is shown without a date.
            try {
                time = "Last Crawled: " + File.GetLastWriteTime(Path.Combine(projDir, "SpellingMistakes.lv")).ToShortDateString();
            }
            catch {}

            this.Status("Done loading stored results. " + time);
        }

        /// <summary>
        /// Writes all five lists to the results folder named by projectName rather than by the
        /// current project, so SaveAs_Click can store the same results under the new name. Nothing
        /// is written when the current project does not save results. The folder is created on the
        /// first save.
        /// </summary>
        private void SaveResults(String projectName)
        {
            if (!this.CurrentProject.SaveResults)
                return;

            this.Status("Saving results...please wait.");
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();

            String projDir = Path.Combine(Globals.COMMON_APP_DIR, Path.Combine(Globals.PROJECT_FILES_DIR, projectName));

            if (!Directory.Exists(projDir)) {
                Directory.CreateDirectory(projDir);
            }

            SpellCheckedPage.Save(Path.Combine(projDir, "Checked.lv"), this.lvSpellCheckedPages.Items);
            LinkErrorRow.Save(Path.Combine(projDir, "LinkErrors.lv"), this.lvLinkErrors.Items);
            MisspelledWord.Save(Path.Combine(projDir, "SpellingMistakes.lv"), this.lvSpellingMistakes.Items);
            VerifiedLink.Save(Path.Combine(projDir, "Crawled.lv"), this.lvVerifiedLinks.Items);
            ListViewSerializer.ListViewToFile(this.lvKeywordPages, Path.Combine(projDir, "KeyPhrasePages.lv"));

            Cursor.Current = Cursors.Default;
            this.Status("Done.");
        }

        /// <summary>
        /// Copies the current project's settings into the editor controls. The type column of the
        /// excluded-paths list stays hidden unless at least one exclusion is NameOnly; the loop
        /// stops at the first such entry.
        /// </summary>
        protected override void UpdateUI()
        {
            this.tbURL.Text = this.currentProject.RootURL;

            this.eplvExcludedPaths.Clear();
            this.lvPasswords.Clear();

            this.eplvExcludedPaths.HideType();
            foreach (ExclusionPath ep in this.currentProject.ExcludedURLs) {
                if (ep.ExcludeType == ExclusionType.NameOnly) {
                    this.eplvExcludedPaths.ShowType();
                    break;
                }

            }

            this.eplvExcludedPaths.AddRange(this.currentProject.ExcludedURLs);
            this.lvPasswords.AddRange(this.currentProject.Passwords);           
            

            // If the project language has no entry in the combo box, IndexOf yields -1 and no
            // language is shown selected.
            this.cbLanguage.SelectedIndex = this.cbLanguage.Items.IndexOf(CurrentProject.Language);
        }


        /// <summary>
        /// Typed view of the base class's currentProject field. The cast throws
        /// InvalidCastException if any other project type was stored there.
        /// </summary>
        public InSiteProject CurrentProject
        {
            get { return (InSiteProject)this.currentProject; }
            set { this.currentProject = value; }
        }


        /// <summary>
        /// The language is written back to the project only when focus leaves the combo box, not on
        /// each selection change.
        /// </summary>
        private void cbLanguage_Leave(object sender, EventArgs e)
        {
            this.CurrentProject.Language = (string)this.cbLanguage.SelectedItem;
        }

        /// <summary>
        /// Deletes the selected project's .pro file and its whole results folder, then selects the
        /// first remaining project and reloads it through lbProjects_SelectedIndexChanged. At least
        /// one project must remain: with a single entry the user is told so. With no selection and
        /// several entries, nothing happens.
        /// </summary>
        protected override void miDeleteProject_Click(object sender, EventArgs e)
        {
            if (this.lbProjects.SelectedIndex != -1 && this.lbProjects.Items.Count > 1) {


                if (DialogResult.Yes == MessageBox.Show(this, "Are you sure you want to delete this project?",
                    "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    File.Delete(Path.Combine(Globals.COMMON_APP_DIR, Path.Combine(PROJ_DIR, this.lbProjects.Items[this.lbProjects.SelectedIndex] + PROJ_EXT)));

                    String projDir = Path.Combine(Globals.COMMON_APP_DIR, Path.Combine(Globals.PROJECT_FILES_DIR, (string)this.lbProjects.Items[this.lbProjects.SelectedIndex]));

                    if (Directory.Exists(projDir)) {
                        Directory.Delete(projDir, true);
                    }

                    this.lbProjects.Items.RemoveAt(this.lbProjects.SelectedIndex);
                    this.lbProjects.SelectedIndex = 0;
                    this.lbProjects_SelectedIndexChanged(sender, e);
                }
            }
            else if (this.lbProjects.Items.Count == 1) {
                MessageBox.Show(this, "There must be at least one project.", "Cannot Delete", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Loads the project chosen in the list, gated by base.SelectedProjectChanged; when that
        /// returns false nothing here runs. The empty-list texts are set before LoadResults, so an
        /// empty list says whether the check was switched off or simply found nothing.
        /// </summary>
        protected override void lbProjects_SelectedIndexChanged(object sender, EventArgs e)
        {            
            if (this.lbProjects.SelectedIndex >= 0 && base.SelectedProjectChanged()) {

                if (this.CurrentProject.DoSpellCheck) {
                    this.lvSpellCheckedPages.NoItemText = SPELLCHECKPAGES_ENABLED;
                    this.lvSpellingMistakes.NoItemText = SPELLCHECK_ENABLED;
                }
                else {
                    this.lvSpellCheckedPages.NoItemText = SPELLCHECKPAGES_DISABLED;
                    this.lvSpellingMistakes.NoItemText = SPELLCHECK_DISABLED;
                }

                if (this.CurrentProject.DoLinkCheck) {
                    this.lvLinkErrors.NoItemText = LINKCHECK_ENABLED;
                }
                else {
                    this.lvLinkErrors.NoItemText = LINKCHECK_DISABLED;
                }

                

                this.LoadResults();
            }
        }

        /// <summary>
        /// Returns false without changing anything if the new name is taken. Otherwise it saves
        /// first, so current settings and results are on disk under the old name, then moves both
        /// the .pro file and the results folder to the new name. A leftover file or folder under
        /// the new name is deleted first, because File.Move and Directory.Move both fail when the
        /// destination exists.
        /// </summary>
        protected override bool RenameProject(String newName)
        {
            if (ProjExists(newName)) {                
                return false;
            }

            this.Save_Click(this, new EventArgs());

            String path = Path.Combine(Globals.COMMON_APP_DIR, Path.Combine(PROJ_DIR, newName + PROJ_EXT));

            if (File.Exists(path))
                File.Delete(path);

            File.Move(Path.Combine(Globals.COMMON_APP_DIR, Path.Combine(PROJ_DIR, this.lbProjects.Items[this.lbProjects.SelectedIndex] + PROJ_EXT)), path);

            String projDir = Path.Combine(Globals.COMMON_APP_DIR, Path.Combine(Globals.PROJECT_FILES_DIR, newName));

            if (Directory.Exists(projDir)) {
                Directory.Delete(projDir, true);
            }

            Directory.Move(Path.Combine(Globals.COMMON_APP_DIR, Path.Combine(Globals.PROJECT_FILES_DIR, (string)this.lbProjects.Items[this.lbProjects.SelectedIndex])), projDir);

            // The current project is cleared before the list entries change. Selecting the new
            // name raises the list's selection handler, which then runs
            // base.SelectedProjectChanged with no project set.
            this.currentProject = null;
            this.lbProjects.Items.RemoveAt(this.lbProjects.SelectedIndex);
            this.lbProjects.Items.Add(newName);
            this.lbProjects.SelectedItem = newName;

            return true;
        }

        /// <summary>
        /// A new project starts from the shared options file and then Master.proj, both read into
        /// the same object in that order, so Master.proj is applied last.
        /// </summary>
        protected override QuavitixProject GetNewProject()
        {
            InSiteProject proj = new InSiteProject();

            proj.ReadProject(this.INSITE_OPTIONS_FILE);
            proj.ReadProject(Path.Combine(Globals.COMMON_APP_DIR, "Master.proj"));

            switch (System.Globalization.CultureInfo.CurrentCulture.Name) {
                case "en-GB":
                    proj.Language = "English-UK";
                    break;
                case "en-AU":
                    proj.Language = "English-AUS";
                    break;
                case "en-CA":
                    proj.Language = "English-CDN";
                    break;
                case "de-DE":
                    proj.Language = "Deutsch";
                    break;
                case "es-ES":
                    proj.Language = "Español";
                    break;
                case "es-MS":
                    proj.Language = "Español-MX";
                    break;
                case "fr-FR":
                case "fr-CA":
                    proj.Language = "Français";
                    break;
                case "it-IT":
                    proj.Language = "Italiano";
                    break;
                default:
                    proj.Language = "English";
                    break;
            }

            if (System.Globalization.CultureInfo.CurrentCulture.Name == "en-GB")
                proj.Language = "English-UK";
            else if (System.Globalization.CultureInfo.CurrentCulture.Name == "en-AU")
                proj.Language = "English-AUS";
            else if (System.Globalization.CultureInfo.CurrentCulture.Name == "en-CA")
                proj.Language = "English-CDN";
            else 
                proj.Language = "English";

            return proj;
        }

        /// <summary>
        /// Marshalled to the UI thread. An interactive run shows the error. An unattended run
        /// records Globals.E_CRAWLER as the exit code, which RunReport returns and which stops it
        /// from writing a report.
        /// </summary>
        public void RaiseErrorBox(Exception ex)
        {
            if (this.InvokeRequired) {
                RaiseErrorBoxDelegate delg = new RaiseErrorBoxDelegate(this.RaiseErrorBox);
                this.Invoke(delg, new object[] { ex }); return;
            }

            if (this.interactive) {
                ErrorReport err = new ErrorReport(ex, this.version, this.currentProject);
                err.ShowDialog();
            }
            else {
                this.exitCode = Globals.E_CRAWLER;
            }
        }

        /// <summary>
        /// Asks a yes/no question in interactive mode. An unattended run always answers yes, so the
        /// caller carries on.
        /// </summary>
        public bool ErrorPrompt(String text, String caption)
        {
            if (this.interactive) {
                if (DialogResult.Yes == MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    return true;
                }
                else {
                    return false;
                }
            }
            else {
                return true;
            }
        }

        /// <summary>
        /// The base handler writes the project definition; the results are then written under the
        /// current project's name.
        /// </summary>
        protected override void Save_Click(object sender, System.EventArgs e)
        {
            base.Save_Click(sender, e);

            this.SaveResults(this.currentProject.Name);
        }

        /// <summary>
        /// Writes a copy of the current project and its results under a new name, then adds the
        /// name to the list and selects it, which makes the selection handler load that entry. If
        /// the name already exists, the method ends without writing anything.
        /// </summary>
        protected override void SaveAs_Click(object sender, System.EventArgs e)
        {
            RenameDialog rd = new RenameDialog("Project Save As");

            if (rd.ShowDialog() != DialogResult.Cancel) {
                if (ProjExists(rd.NewName)) {
                    return;
                }

                this.currentProject.WriteProject(Path.Combine(Globals.COMMON_APP_DIR, Path.Combine(PROJ_DIR, rd.NewName + PROJ_EXT)));

                this.SaveResults(rd.NewName);

                this.lbProjects.Items.Add(rd.NewName);

                this.lbProjects.SelectedItem = rd.NewName;
            }
        }

        #endregion Control Handlers


        #region Utility Functions

        /// <summary>
        /// Shared by the toolbar button and the "Edit Custom Dictionary" command bar item.
        /// </summary>
        private void CustomWord_Click(object sender, EventArgs e)
        {
            CustomWordDialog2 cw = new CustomWordDialog2(this.CurrentProject);
            cw.ShowDialog();
        }

        /// <summary>
        /// Rebuilds each tab caption from its current text: everything before the first colon is
        /// kept and the row count is appended. For example, "Spelling Errors: 12" becomes "Spelling
        /// Errors: 13" after one more row. A label must therefore contain no colon of its own. The
        /// Keyword Density tab is not touched.
        /// </summary>
        public void UpdateCounters()
        {
            if (this.InvokeRequired) {
                this.Invoke(new UpdateCountersDelegate(this.UpdateCounters)); return;
            }

            this.tpSpell.Text = this.tpSpell.Text.Split(':')[0] + ": " + this.lvSpellingMistakes.Count;
            this.tpBrokenLinks.Text = this.tpBrokenLinks.Text.Split(':')[0] + ": " + this.lvLinkErrors.Count;
            this.tpNonHtmlCrawl.Text = this.tpNonHtmlCrawl.Text.Split(':')[0] + ": " + this.lvVerifiedLinks.Count;
            this.tpCrawl.Text = this.tpCrawl.Text.Split(':')[0] + ": " + this.lvSpellCheckedPages.Count;
        }

        /// <summary>
        /// Adds the selected misspelled words to the project's custom dictionary file, passes them
        /// to the worker if one exists, and then removes the matching rows.
        /// </summary>
        private void miAddWord_Click(object sender, System.EventArgs e)
        {

            try {
                int added = 0;

                int numAdd = this.lvSpellingMistakes.SelectedIndices.Count;
                String[] words = new String[numAdd];

                for (int i = 0; i < words.Length; i++) {
                    MisspelledWord mw = (MisspelledWord)this.lvSpellingMistakes.Items[this.lvSpellingMistakes.SelectedIndices[i]];
                    // A Duplicate error is stored as the doubled phrase, e.g. "the" becomes "the
                    // the", so the repeated pair goes into the dictionary rather than the single
                    // word.
                    if (mw.Type == WordErrorType.Duplicate)
                        words[i] = mw.Word + ' ' + mw.Word;
                    else
                        words[i] = mw.Word;
                }

                // The count shown in the alert is the value returned by Dictionary.AddWords, so it
                // can differ from the number of rows selected.
                added = Dictionary.AddWords(this.CurrentProject.CustomDictionaryFilename, words);

                if (this.worker != null) {
                    worker.AddWordsToCustomDictionary(words);
                }

                if (this.CurrentProject.AddWordsAlert) {
                    String msg = String.Format("Added {0} to custom word list.", added);
                    MessageBox.Show(this, msg, "Custom Word List", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                this.lvSpellingMistakes.SuspendLayout();

                // Matching ignores case: adding "Colour" also removes rows for "colour" and
                // "COLOUR". Each row's word is compared with the whole added string.
                foreach (String w in words) {
                    String low = w.ToLower();

                    foreach (QuavitixListViewable ilv in this.lvSpellingMistakes.Items) {
                        MisspelledWord mw = (MisspelledWord)ilv;
                        if (mw.Word.ToLower() == low) {
                            this.lvSpellingMistakes.Remove(mw);
                        }
                    }
                }

                this.lvSpellingMistakes.ResumeLayout();

                this.ResultsChanged();
                this.UpdateCounters();
            }
            catch (DirectoryNotFoundException ex) {
                // Only a missing folder is caught here, with a hint about the custom dictionary
                // file. Other exceptions go on to the global handlers.
                String msg = "Unable to add words to the custom dictionary." +
                        Environment.NewLine + "Check that the Custom Dictionary File specified in Advanced Project Settings exists." +
                        Environment.NewLine + ex.Message;

                MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The list is found from the menu strip that owns the clicked item, so one handler can
        /// serve the item in cmResults and its clone in cmErrors. For each selected row, the page's
        /// spelling and link-error rows are removed, its word-count data is deleted and the page is
        /// added to the project's exclusions.
        /// </summary>
        private void miExclude_Click(object sender, System.EventArgs e)
        {
            QuavitixListView lv = (QuavitixListView)((CloneableContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl;

            if (lv.SelectedItems.Length > 0) {

                foreach (QuavitixListViewable ilv in lv.SelectedItems) {
                    String page;

                    if (lv == this.lvLinkErrors) {
                        page = ((LinkErrorRow)ilv).Link;

                        // A relative link starting with ".." ends the whole loop with a message.
                        // Pages handled earlier in the same selection stay excluded, and the
                        // refresh after the loop does not run.
                        if (page.StartsWith("..")) {
                            MessageBox.Show(@"Invalid relative paths cannot be excluded. Try enabling ""Ignore Invalid Relative Paths"" in Advanced Project Settings.",
                                            "Unable to Exclude", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    else {
                        page = ((MisspelledWord)ilv).Page;
                    }

                    foreach (QuavitixListViewable w in this.lvSpellingMistakes.Items) {
                        MisspelledWord w2 = (MisspelledWord)w;
                        if (w2.Page == page) {
                            this.lvSpellingMistakes.Remove(w2);
                        }
                    }

                    foreach (QuavitixListViewable err in this.lvLinkErrors.Items) {
                        LinkErrorRow err2 = (LinkErrorRow)err;
                        if (err2.Link == page) {
                            this.lvLinkErrors.Remove(err2);
                        }
                    }

                    // The exclusion is stored relative to the root. With root R, a page R +
                    // "/a/b.html" is stored as "a/b.html"; a page that does not contain R is
                    // stored as its full text.
                    String root = BrivaVio.Crawler.StripFilename(this.currentProject.RootURL);
                                        
                    // WordCounter receives the full page URL, because this call runs before the
                    // page is shortened below.
                    WordCounter.DeleteWordCountPage(page, this.CurrentProject);                    

                    if (page.IndexOf(root) >= 0) {
                        page = page.Remove(0, page.IndexOf(root)  + root.Length);

                        if (page.StartsWith("/")) {
                            page = page.Remove(0, "/".Length);
                        }
                    }

                    this.currentProject.AddExcludedURL(page);                    
                }

                // Counters, the exclusion list and the change notice are refreshed once, after
                // every selected row has been handled.
                this.UpdateCounters();
                this.UpdateUI();
                this.ResultsChanged();
            }
        }

        /// <summary>
        /// The source list decides which field holds the URL: Link for link errors, Page for the
        /// other row types. The keyword pages list is a plain ListView whose first column text is
        /// the page. Nothing opens when no row is selected.
        /// </summary>
        private void miOpenPage_Click(object sender, System.EventArgs e)
        {
            Control c = ((CloneableContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl;
            String url = String.Empty;

            if (c is QuavitixListView) {
                QuavitixListView lv = (QuavitixListView)c;

                if (lv.SelectedItem != null) {
                    if (lv == this.lvLinkErrors)
                        url = ((LinkErrorRow)lv.SelectedItem).Link;
                    else if (lv == this.lvSpellingMistakes)
                        url = ((MisspelledWord)lv.SelectedItem).Page;
                    else if (lv == this.lvVerifiedLinks)
                        url = ((VerifiedLink)lv.SelectedItem).Page;
                    else if (lv == this.lvSpellCheckedPages)
                        url = ((SpellCheckedPage)lv.SelectedItem).Page;
                }
            }
            else { //list view for density page
                ListView lv = (ListView)c;

                if (lv.SelectedIndices.Count > 0 && lv == this.lvKeywordPages) {
                    url = lv.SelectedItems[0].Text;
                }
            }

            if (url != String.Empty) {
                URLStarter.RunURL(url);
            }
        }
        #endregion Utility Functions

        /// <summary>
        /// The About dialog gets the same help file name that cbbiManual_Click opens directly.
        /// </summary>
        protected override void bHelp_Click(object sender, EventArgs e)
        {
            About about = new Quavitix.Forms.About(this.version, "QuavitixInSite.chm", "Find broken links and spelling mistakes before your customers do.", "http://www.vendor.example/checkout.php?ProductID=20001");
            about.ShowDialog(this);
        }

        #region Crawling Functions

        /// <summary>
        /// An emailed report needs a sender address. If none is set, the user may open the email
        /// settings; the report is abandoned if they decline or if the sender is still empty
        /// afterwards.
        /// </summary>
        protected override void bExport_Click(object sender, System.EventArgs e)
        {
            ReportConfig rConfig = new ReportConfig(false);

            if (DialogResult.OK == rConfig.ShowDialog()) {

                ReportOptions repOptions = rConfig.GetReportOptions();

                if (repOptions.IsEmail && this.inSiteOptions.EmailSender == String.Empty) {
                    if (MessageBox.Show("You must configure your email settings before sending an emailed report.\r\nWould you like to configure them now?",
                                    "Email Settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        this.cbbiCustomizeEmail_Click(sender, e);

                        if (this.inSiteOptions.EmailSender == String.Empty) {
                            return;
                        }
                    }
                    else {
                        return;
                    }
                }

                this.DoReport(repOptions);
            }
        }

        /// <summary>
        /// Marshalled to the UI thread so that a scheduled run can call it from another thread. The
        /// list contents are copied into plain lists for the report engine, and the keyword pages
        /// are sorted alphabetically. In an interactive run a file report is opened when it completes
        /// (an email report is not) and a failure is shown; otherwise a failure becomes the exit code.
        /// </summary>
        public void DoReport(ReportOptions repOptions)
        {
            if (this.InvokeRequired) {
                DoReportDelgate delg = new DoReportDelgate(this.DoReport);
                this.Invoke(delg, new object[] { repOptions }); return;
            }

            try {

                // The keyword pages list holds one page URL per row, and only those URLs go to the
                // report engine.
                String[] density = new String[this.lvKeywordPages.Items.Count];
                for (int i = 0; i < this.lvKeywordPages.Items.Count; i++) {
                    density[i] = this.lvKeywordPages.Items[i].SubItems[0].Text;
                }

                Array.Sort(density);

                // The List copies hold the same row objects as the list views; only the
                // collections are new.
                List<SpellCheckedPage> checkedPages = new List<SpellCheckedPage>();
                foreach (SpellCheckedPage page in this.lvSpellCheckedPages.Items) {
                    checkedPages.Add(page);
                }

                List<MisspelledWord> misSpelled = new List<MisspelledWord>();
                foreach (MisspelledWord misspelled in this.lvSpellingMistakes.Items) {
                    misSpelled.Add(misspelled);
                }

                List<LinkErrorRow> linkErrors = new List<LinkErrorRow>();
                foreach (LinkErrorRow ler in this.lvLinkErrors.Items) {
                    linkErrors.Add(ler);
                }

                List<VerifiedLink> nonhtml = new List<VerifiedLink>();
                foreach (VerifiedLink link in this.lvVerifiedLinks.Items) {
                    nonhtml.Add(link);
                }

                InSiteReportEngine engine = new InSiteReportEngine(this.CurrentProject, this.inSiteOptions,
                                        misSpelled, linkErrors, checkedPages, nonhtml, density, this.version, repOptions);

                // ReportWait is shown modally while the engine runs. Its Status afterwards decides
                // whether a finished file report is opened.
                ReportWait wait = new ReportWait(engine, this.version, this.currentProject);

                wait.ShowDialog();

                if (wait.Status == ReportEngineStatus.Complete && !repOptions.IsEmail && this.interactive) {
                    URLStarter.RunURL(repOptions.OutputPath);
                }
            }
            catch (System.Web.HttpException) {
                // An HttpException is treated as a mail failure and caught before the general
                // handler. Both handlers record Globals.E_REPORT_ENG.
                this.exitCode = Globals.E_REPORT_ENG;
                if (this.interactive) {
                    MessageBox.Show("An error occurred while trying to email your report. " +
                                     "Check your mail settings under options and try again.", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception x) {
                this.exitCode = Globals.E_REPORT_ENG;
                if (this.interactive) {
                    MessageBox.Show("An error occurred while trying to generate your report. " + x.Message, "Export Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            finally {

                // Resets a wait cursor that any step of the report may have left set.
                if (Cursor.Current == Cursors.WaitCursor)
                    Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        private void lvExcluded_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Options, including the email settings, are saved before the base class quits.
        /// </summary>
        protected override void Quit_Click(object sender, EventArgs e)
        {
            this.inSiteOptions.SaveSettings(this.INSITE_OPTIONS_FILE);

            base.Quit_Click(sender, e);
        }        

        /// <summary>
        /// Collects all misspelled rows, sorted case-insensitively by word, for the SmartSense
        /// dialog. The words it returns go to the custom dictionary, and their rows are removed.
        /// </summary>
        private void bSmartSense_Click(object sender, EventArgs e)
        {            
            MisspelledWord[] words = new MisspelledWord[this.lvSpellingMistakes.Count];
            QuavitixListViewable[] wLv = this.lvSpellingMistakes.Items;

            String[] wordStrings = new String[wLv.Length];

            for (int i = 0; i < wLv.Length; i++) {                
                words[i] = (MisspelledWord)wLv[i];

                wordStrings[i] = words[i].Word.ToLower();
            }

            // Sorting with keys moves each row along with its lowercased word; for example, rows
            // "beta" and "Alpha" come out as "Alpha", "beta".
            Array.Sort(wordStrings, words);

            SmartSenseUI smartSense = new SmartSenseUI(words, this.CurrentProject.SSSensitivity);
            smartSense.ShowDialog();

            if (smartSense.DialogResult == DialogResult.OK) {
                Cursor.Current = Cursors.WaitCursor;

                // The chosen words are written to the custom dictionary. Unlike in
                // miAddWord_Click, they are not passed to the worker.
                String[] custWords = smartSense.GetWords();
                Dictionary.AddWords(this.CurrentProject.CustomDictionaryFilename, custWords);

                // Lowercased words become keys for case-insensitive lookup. SortedList.Add throws
                // ArgumentException on a repeated key, so GetWords must not return two words that
                // are equal ignoring case.
                SortedList<String, String> allAdded = new SortedList<String, String>();

                for (int i = 0; i < custWords.Length; i++) {
                    allAdded.Add(custWords[i].ToLower(), custWords[i].ToLower());
                }

                this.lvSpellingMistakes.SuspendLayout();

                // Indices are collected in ascending order in one pass and removed with a single
                // RemoveAt call, so no removal shifts an index while the pass is still running.
                List<int> removeIndex = new List<int>();
                int index = 0;
                foreach (QuavitixListViewable ilv in this.lvSpellingMistakes.Items) {
                    MisspelledWord m = (MisspelledWord)ilv;
                    String low = m.Word.ToLower();

                    if (allAdded.ContainsKey(low)) {
                        removeIndex.Add(index);
                    }

                    index++;
                }

                this.lvSpellingMistakes.RemoveAt(removeIndex.ToArray());

                this.lvSpellingMistakes.ResumeLayout();

                this.UpdateCounters();

                Cursor.Current = Cursors.Default;

                this.ResultsChanged();
            }
        }

        /// <summary>
        /// Reads the selection straight from lvVerifiedLinks, whatever control opened the menu.
        /// </summary>
        private void miOpenVerifiedPage_Click(object sender, EventArgs e)
        {
            if (this.lvVerifiedLinks.SelectedItem != null) {
                String url = ((VerifiedLink)this.lvVerifiedLinks.SelectedItem).Page;
                URLStarter.RunURL(url);
            }
        }

        protected override void cbbiManual_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, "QuavitixInSite.chm"));
        }

        /// <summary>
        /// Passes every project name and the current one to the schedule editor.
        /// </summary>
        protected override void cbbiScheduler_Click(object sender, EventArgs e)
        {
            string[] projs = new String[this.lbProjects.Items.Count];
            this.lbProjects.Items.CopyTo(projs, 0);

            InSiteScheduleEditor editor = new InSiteScheduleEditor(projs, this.currentProject.Name, this.version);
            editor.ShowDialog();
        }

        /// <summary>
        /// Handles header clicks on the keyword pages list. The sorter lives in the list's
        /// ListViewItemSorter and is created on the first click. Clicking the sorted column flips
        /// its direction, and any other column sorts ascending; for example, column 0 clicked twice
        /// gives ascending, then descending.
        /// </summary>
        private void lv_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            ListView lvSender = (ListView)sender;

            lock (lvSender) {

                this.lvColumnSorter = (ListViewColumnSorter)lvSender.ListViewItemSorter;

                if (this.lvColumnSorter == null) {
                    this.lvColumnSorter = new ListViewColumnSorter();
                    lvSender.ListViewItemSorter = this.lvColumnSorter;
                }

                if (e.Column == this.lvColumnSorter.SortColumn.Column) {
                    if (this.lvColumnSorter.SortColumn.Ascending) {
                        this.lvColumnSorter.SortColumn.Ascending = false;
                    }
                    else {
                        this.lvColumnSorter.SortColumn.Ascending = true;
                    }
                }
                else {
                    this.lvColumnSorter.SortColumn = new SortInfo(e.Column, true);
                }

                // Sort re-applies the sorter with its updated column and direction.
                lvSender.Sort();
            }
        }

        /// <summary>
        /// Opens the password dialog for the selected page, given relative to the project root as
        /// in miExclude_Click. Rows from the spell-checked pages list fall to the last branch. On
        /// OK, the project's password list is replaced and the editor controls are refreshed.
        /// </summary>
        protected override void miSetPasswordInfo_Click(object sender, EventArgs e)
        {
            String currentPage = String.Empty;
            QuavitixListView lv = (QuavitixListView)((CloneableContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl;

            if (lv.SelectedItem != null) {
                if (lv == this.lvLinkErrors)
                    currentPage = ((LinkErrorRow)this.lvLinkErrors.SelectedItem).Link;
                else if (lv == this.lvSpellingMistakes)
                    currentPage = ((MisspelledWord)this.lvSpellingMistakes.SelectedItem).Page;
                else
                    currentPage = ((SpellCheckedPage)this.lvSpellCheckedPages.SelectedItem).Page;

                String root = BrivaVio.Crawler.StripFilename(currentProject.RootURL);

                if (currentPage.IndexOf(root) >= 0) {
                    currentPage = currentPage.Remove(0, currentPage.IndexOf(root) + root.Length);

                    if (currentPage.StartsWith("/")) {
                        currentPage = currentPage.Remove(0, "/".Length);
                    }
                }

                PasswordPageDialog ppd = new PasswordPageDialog(this.currentProject.Passwords, currentPage, this.currentProject.RootURL);
                if (ppd.ShowDialog() == DialogResult.OK) {
                    this.currentProject.Passwords = ppd.Passwords;
                    this.UpdateUI();
                }
            }
        }

        /// <summary>
        /// Re-crawls a single page. For a link error, the referrer (the page that contains the
        /// broken link) is rechecked, not the link itself. Old spelling rows and spell-checked
        /// entries for that page are removed first; link-error rows are left as they are.
        /// </summary>
        private void miRecheck_Click(object sender, EventArgs e)
        {            
            QuavitixListView lv = (QuavitixListView)((CloneableContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl;

            if (lv.SelectedItem != null) {
                String page;
                if (lv == this.lvLinkErrors) {
                    page = ((LinkErrorRow)this.lvLinkErrors.SelectedItem).Referrer;
                }
                else if (lv == this.lvSpellingMistakes) {
                    page = ((MisspelledWord)this.lvSpellingMistakes.SelectedItem).Page;
                }
                else {
                    page = ((SpellCheckedPage)this.lvSpellCheckedPages.SelectedItem).Page;
                }

                foreach (QuavitixListViewable ilv in this.lvSpellingMistakes.Items) {
                    MisspelledWord mw = (MisspelledWord)ilv;
                    if (mw.Page == page)
                        this.lvSpellingMistakes.Remove(mw);
                }

                foreach (QuavitixListViewable ilv in this.lvSpellCheckedPages.Items) {
                    SpellCheckedPage scp = (SpellCheckedPage)ilv;
                    if (scp.Page == page)
                        this.lvSpellCheckedPages.Remove(scp);
                }

                this.UpdateCounters();

                // A temporary project rooted at the page carries the current passwords, language
                // and exclusions, and checkSingle is true. LoadDictionary still picks the
                // dictionary from the current project, whose language is the one copied here.
                InSiteProject project = new InSiteProject();
                project.RootURL = page;
                project.Passwords = this.CurrentProject.Passwords;
                project.Language = this.CurrentProject.Language;
                project.ExcludedURLs = this.CurrentProject.ExcludedURLs;

                this.StartCrawl(project, true);
            }
        }

        /// <summary>
        /// Adds one page to the keyword pages list. The first page added is selected, which fills
        /// the density list through the selection handler.
        /// </summary>
        public void AddDensityPage(String url)
        {
            if (this.InvokeRequired) {
                AddDensityPageDelegate delg = new AddDensityPageDelegate(this.AddDensityPage);
                this.Invoke(delg, new object[] { url }); return;
            }

            this.lvKeywordPages.Items.Add(url);

            if (this.lvKeywordPages.Items.Count == 1) {
                this.lvKeywordPages.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Rebuilds the density list for the selected page from WordCounter data, using the
        /// project's minimum density, and then re-applies the list's current sort.
        /// </summary>
        private void lvKeywordPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvKeywordPages.SelectedIndices.Count > 0) {
                String page = this.lvKeywordPages.SelectedItems[0].Text;

                this.lvKeywordDensity.Clear();
                Quavitix.InSite.SpellChecker.WordCount[] phrases = WordCounter.LoadPhrases(this.CurrentProject, page);
               
                // Null is passed as the page, so these items carry no page of their own; the list
                // shows only one page at a time.
                this.lvKeywordDensity.AddRange(GetDensityItems(phrases, this.CurrentProject.MinimumWordDensity, null));
                this.lvKeywordDensity.ReDoSort();                
            }
        }

        /// <summary>
        /// Counts words as spaces plus one, so "red apple pie" gives 3. Every space counts, so a
        /// double space adds an extra word.
        /// </summary>
        private static int GetWordsInPhrase(WordCount wc)
        {
            int words = 1;//1 more words than spaces

            int index = 0;
            while ((index = wc.Word.IndexOf(' ', index)) > -1) {
                words++;
                index++;
            }

            return words;
        }

        /// <summary>
        /// Density is measured among phrases of the same length: each phrase's count is divided by
        /// the total count of all phrases with that many words. For example, "red" 6, "blue" 4 and
        /// "red apple" 2 give 60% and 40% for the single words and 100% for "red apple". With
        /// minWordDensity 50, only "red" and "red apple" are kept. The page argument is copied
        /// unchanged into each item.
        /// </summary>
        public static KeywordDensityItem[] GetDensityItems(Quavitix.InSite.SpellChecker.WordCount[] phrases, double minWordDensity, String page)
        {
            List<KeywordDensityItem> items = new List<KeywordDensityItem>();

            //Figure out how many words are in each phrase and keep a total count for each
            SortedList<int, int> phraseWords = new SortedList<int, int>();
            foreach (Quavitix.InSite.SpellChecker.WordCount phrase in phrases) {
                int words = GetWordsInPhrase(phrase);
                if (phraseWords.ContainsKey(words)) {
                    phraseWords[words] = phraseWords[words] + phrase.Count;
                }
                else {
                    phraseWords.Add(words, phrase.Count);
                }
            }

            //Figure out how many times the particular phrase appears on the page compared to the total word count
            foreach (Quavitix.InSite.SpellChecker.WordCount phrase in phrases) {
                int totalWords = phraseWords[GetWordsInPhrase(phrase)];
                // When every phrase of a given length has Count 0, 0.0/0.0 yields NaN, and NaN >=
                // minWordDensity is false, so those phrases are dropped.
                double wordDensity = Convert.ToDouble(phrase.Count) / Convert.ToDouble(totalWords) * 100.0;

                if (wordDensity >= minWordDensity) {
                    items.Add(new KeywordDensityItem(page, phrase.Word, phrase.Count, phrase.Location, wordDensity));
                }
            }

            return items.ToArray();
        }
        
        /// <summary>
        /// Loads the dictionary on the UI thread first, then disables the controls that must not be
        /// used during a crawl and starts the Worker on a background thread.
        /// </summary>
        private void StartCrawl(InSiteProject proj, bool checkSingle)
        {
            this.LoadDictionary();
            
            this.bNew.Enabled = false;
            this.bStop.Enabled = true;
            this.bGo.Enabled = false;
            this.bGo2.Enabled = false;
            this.cbbiNew.Enabled = false;
            this.cbbiExport.Enabled = false;
            this.cbbiDelete.Enabled = false;
            this.bExport.Enabled = false;

            // pbChecking is brought to the front after LoadDictionary, which ends by raising
            // pbCheckingStopped, so the busy image stays on top for the whole crawl.
            this.pbChecking.BringToFront();

            this.bSmartSense.Enabled = false;
            this.bClearResults.Enabled = false;

            this.lbProjects.Enabled = false;

            // The Worker gets a reference to this form. Its public Add methods and WorkerFinished
            // marshal themselves to the UI thread, so they can be called from the crawler thread.
            this.worker = new Worker(this, proj, this.inSiteOptions, checkSingle, this.dictionary);

            this.crawlerThread = new System.Threading.Thread(this.worker.Run);
            // A background thread does not keep the process alive after the main window closes.
            this.crawlerThread.IsBackground = true;

            this.crawlerThread.Start();
        }

        /// <summary>
        /// Loads the email template and opens the dialog prefilled with the stored server settings.
        /// On OK, the settings are written to the options file at once rather than at Quit_Click.
        /// </summary>
        private void cbbiCustomizeEmail_Click(object sender, EventArgs e)
        {

            InSiteCustomEmail email = new InSiteCustomEmail();
            email.Load();

            CustomEmailForm ce = new CustomEmailForm(email,
                                                             this.inSiteOptions.EmailServer,
                                                             this.inSiteOptions.EmailSender,
                                                             this.inSiteOptions.EmailUsername,
                                                             this.inSiteOptions.EmailPassword,
                                                             this.inSiteOptions.EmailSSL,
                                                             this.version);

            if (ce.ShowDialog() == DialogResult.OK) {
                this.inSiteOptions.EmailSender = ce.Sender;
                this.inSiteOptions.EmailServer = ce.Server;
                this.inSiteOptions.EmailUsername = ce.SMTPUsername;
                this.inSiteOptions.EmailPassword = ce.SMTPPassword;
                this.inSiteOptions.EmailSSL = ce.SMTPSSL;
                this.inSiteOptions.SaveSettings(this.INSITE_OPTIONS_FILE);
            }
        }

        public override String BuyNowLink
        {
            get { return "http://www.vendor.example/checkout.php?ProductID=20001&referrer=app"; }
        }

        /// <summary>
        /// WordCountDialog gets both the project and this form.
        /// </summary>
        private void cbbiWordCount_Click(object sender, EventArgs e)
        {
            WordCountDialog wc = new WordCountDialog(this.CurrentProject, this);
            wc.ShowDialog();
        }

        /// <summary>
        /// When HideCheckedResults is on, checking a row removes it a moment later. DoEvents and
        /// the 500 ms sleep run on the UI thread before the removal is queued, so the check can be
        /// drawn first. Unchecking never removes anything.
        /// </summary>
        private void lv_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            QuavitixListView lv =(QuavitixListView) sender;

            if (e.NewValue == CheckState.Checked && this.CurrentProject.HideCheckedResults) {

                Application.DoEvents();
                Thread.Sleep(500);
                // Removed once the check has finished: the list still raises ItemChecked for the row.
                QuavitixListViewable row = lv.Items[e.Index];
                this.BeginInvoke(new MethodInvoker(delegate {
                    lv.Remove(row);

                    this.UpdateCounters();
                    this.ResultsChanged();
                }));
            }
        }

        /// <summary>
        /// Edits the current project in place; the dialog result is not checked.
        /// </summary>
        protected override void cbbiAdvancedProjectSettings_Click(object sender, EventArgs e)
        {
            ProjectOptions opts = new ProjectOptions(CurrentProject, false);
            opts.ShowDialog();
        }

        /// <summary>
        /// Master.proj is layered over the options file, as in GetNewProject. On OK, the merged
        /// settings, including any values taken from the options file, are written back to
        /// Master.proj only.
        /// </summary>
        protected override void bEditMasterProject_Click(object sender, EventArgs e)
        {
            InSiteProject proj = new InSiteProject();
            proj.ReadProject(this.INSITE_OPTIONS_FILE);
            String masterFile = Path.Combine(Globals.COMMON_APP_DIR, "Master.proj");

            proj.ReadProject(masterFile);

            ProjectOptions opts = new ProjectOptions(proj, true);
            if (opts.ShowDialog() == DialogResult.OK) {
                proj.WriteProject(masterFile);
            }
        }

        /// <summary>
        /// Opens the selected page's local file in the configured editor. LocalPath and Editor must
        /// both be set; if not, the user is offered the settings, and the method gives up if either
        /// is still empty afterwards. This handler also serves "Open Referrer in Editor", where a
        /// link-error row yields its referrer.
        /// </summary>
        private void miOpenPageInEditor_Click(object sender, EventArgs e)
        {
            if (this.CurrentProject.LocalPath == String.Empty || this.CurrentProject.Editor == String.Empty) {
                DialogResult openOptions = MessageBox.Show("You have not yet configured your file editor settings. Would you like to do so now?",
                    "File Editor Settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (openOptions == DialogResult.No)
                    return;

                ProjectOptions opts = new ProjectOptions(this.CurrentProject, false);
                opts.ShowFileEditor();
                opts.ShowDialog();

                if (this.CurrentProject.LocalPath == String.Empty || this.CurrentProject.Editor == String.Empty)
                    return;
            }

            Control c = ((CloneableContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl;
            String page = String.Empty;

            if (c is ListView) {
                ListView lv = (ListView)c;

                if (lv.SelectedIndices.Count > 0) {
                    page = this.lvKeywordPages.SelectedItems[0].Text;
                }
            }
            else {
                QuavitixListView lv = (QuavitixListView)c;

                if (lv.SelectedItem != null) {
                    if (lv == this.lvLinkErrors)
                        page = ((LinkErrorRow)this.lvLinkErrors.SelectedItem).Referrer;
                    else if (lv == this.lvSpellingMistakes)
                        page = ((MisspelledWord)this.lvSpellingMistakes.SelectedItem).Page;
                    else if (lv == this.lvSpellCheckedPages)
                        page = ((SpellCheckedPage)this.lvSpellCheckedPages.SelectedItem).Page;
                }
            }

            if (page != String.Empty) {

                //Determine the base URL for this project
                String baseURL;

                // If the root's last dot comes after its last slash, the root ends in a file name,
                // which is stripped; otherwise the root is used as it is.
                if (this.currentProject.RootURL.LastIndexOf('.') > this.currentProject.RootURL.LastIndexOf('/'))
                    baseURL = BrivaVio.Crawler.StripFilename(this.currentProject.RootURL);
                else
                    baseURL = this.currentProject.RootURL;

                // A page equal to its own stripped form has no file name, so the project's default
                // file name is appended.
                if (page == BrivaVio.Crawler.StripFilename(page))
                    page += @"/" + this.CurrentProject.DefaultFilename;

                // Everything from the parameter separator on is dropped; with "?" as separator, R
                // + "/a/b.html?x=1" becomes R + "/a/b.html".
                if (page.IndexOf(this.CurrentProject.ParamSeperator) > 0)
                    page = page.Substring(0, page.IndexOf(this.CurrentProject.ParamSeperator));

                // The page is then cut after baseURL and its leading slash is removed. The example
                // becomes "a/b.html", which maps to LocalPath\a\b.html on Windows.
                page = page.Substring(page.IndexOf(baseURL) + baseURL.Length);

                if (page.StartsWith("/"))
                    page = page.Substring("/".Length);

                String local = Path.Combine(CurrentProject.LocalPath, page.Replace('/', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));

                try {
                    // The path is quoted so that spaces in it reach the editor as a single
                    // argument.
                    Process.Start(this.CurrentProject.Editor, "\"" + local + "\"");
                }
                catch (Exception ex) {
                    MessageBox.Show("Unable to open file editor. The following error occurred: " + ex.Message,
                        "Unexpected Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Copies the selected word with copy set to true, so the text stays on the clipboard after
        /// the program exits. If the clipboard is busy, it retries twice, 100 ms apart.
        /// </summary>
        private void miCopyWordToClipboard_Click(object sender, EventArgs e)
        {
            if (this.lvSpellingMistakes.SelectedItem != null)
                Clipboard.SetDataObject(((MisspelledWord)this.lvSpellingMistakes.SelectedItem).Word, true, 2, 100);
        }

        private void eplvExcludedPaths_Load(object sender, EventArgs e)
        {

        }

        private void label9_Click(object sender, EventArgs e)
        {

        }

        private void lStatus_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enables the cloned "Open Page in Browser" entry (Items[3] after the constructor's
        /// inserts) only for links starting with "http" in any letter case, which includes "https".
        /// A "mailto:" link, for example, disables it. With no selection, the previous state is
        /// kept.
        /// </summary>
        private void cmErrors_Popup(object sender, EventArgs e)
        {
            if (this.lvLinkErrors.SelectedItem == null)
                return;

            String url = ((LinkErrorRow)this.lvLinkErrors.SelectedItem).Link;

            //Dont show the open in browser link for non-http links
            if (!url.ToLower().StartsWith("http")) {
                this.cmErrors.Items[3].Enabled = false;
            }
            else {
                this.cmErrors.Items[3].Enabled = true;
            }
        }

        /// <summary>
        /// Global handler for exceptions on the UI thread, reporting through the static mainForm.
        /// An exception is reported only when Utilities.CheckForThreadAbort returns false for it.
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            if( !Utilities.CheckForThreadAbort( e.Exception ) ) {
                ErrorReport report = new ErrorReport(e.Exception, Form2.mainForm.Version, Form2.mainForm.CurrentProject);
                report.ShowDialog();
            }
        }

        /// <summary>
        /// Same filtering and report for exceptions that reach the application domain from any
        /// thread.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if( !Utilities.CheckForThreadAbort((Exception)e.ExceptionObject) ) {
                ErrorReport report = new ErrorReport((Exception)e.ExceptionObject, Form2.mainForm.Version, Form2.mainForm.CurrentProject);
                report.ShowDialog();
            }
        }
        
        /// <summary>
        /// Set by Main before either global handler is registered, so the handlers always have a
        /// form to report against.
        /// </summary>
        static Form2 mainForm;

        /// <summary>
        /// Stays zero unless RaiseErrorBox or DoReport records a failure; RunReport returns it as
        /// the process exit code.
        /// </summary>
        private int exitCode;

        /// <summary>
        /// Checks the project the switches name and writes its report. Returns 0, or the exit code of
        /// the step that failed (a project that is not listed cannot be crawled).
        /// </summary>
        private int RunReport(string[] args)
        {
            string[] sections = { Globals.CL_SPELLING, Globals.CL_LINKERRORS, Globals.CL_PAGESUMMARY, Globals.CL_LINKSUMMARY,
                                  Globals.CL_WORDCOUNTBYWORD, Globals.CL_WORDCOUNTBYPAGE, Globals.CL_WORDDENSITY };
            bool[] include = new bool[sections.Length];
            string project = null, output = null;
            OutputType type = OutputType.PDF;
            bool zip = false;
            // Project, output file and output type are matched by prefix; the zip flag and section
            // names must match exactly. For example, CL_PROJECT followed by "Site" selects "Site",
            // and CL_SPELLING sets include[0]. Unknown arguments are ignored, and Enum.Parse
            // throws on an unknown type name.
            foreach (string arg in args) {
                if (arg.StartsWith(Globals.CL_PROJECT)) project = arg.Substring(Globals.CL_PROJECT.Length);
                else if (arg.StartsWith(Globals.CL_OUTPUTFILE)) output = arg.Substring(Globals.CL_OUTPUTFILE.Length);
                else if (arg.StartsWith(Globals.CL_OUTPUTTYPE)) type = (OutputType)Enum.Parse(typeof(OutputType), arg.Substring(Globals.CL_OUTPUTTYPE.Length));
                else if (arg == Globals.CL_ZIP) zip = true;
                else if (Array.IndexOf(sections, arg) >= 0) include[Array.IndexOf(sections, arg)] = true;
            }

            int index = this.lbProjects.Items.IndexOf(project);
            if (index < 0) {
                return Globals.E_CRAWLER;
            }
            // Setting the index raises lbProjects_SelectedIndexChanged, which loads the project
            // before the crawl starts.
            this.lbProjects.SelectedIndex = index;

            // The worker hands its rows over through Invoke, which needs the window handle and a
            // message loop.
            this.CreateHandle();
            // The form is not interactive here, so bGo_Click clears previous results before
            // starting.
            this.bGo_Click(this, EventArgs.Empty);
            // Polls every 10 ms while pumping messages, so the crawler's Invoke calls can complete
            // on this thread.
            while (this.crawlerThread.IsAlive) {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            // One last DoEvents handles messages still queued when the crawler thread ended.
            Application.DoEvents();

            if (this.exitCode == 0) {
                // The include flags keep the order of the sections array when passed to
                // ReportOptions.
                this.DoReport(new ReportOptions(include[0], include[1], include[2], include[3], include[4], include[5], include[6], type, output, zip));
            }
            return this.exitCode;
        }

        /// <summary>
        /// Windows Forms and the clipboard calls need a single-threaded apartment on the main
        /// thread.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            using(VisualStyleContext vsc = VisualStyleContext.Create())
            {
                // Switches, as InSiteScheduleEditor.GetParameters writes them, ask for an unattended run.
                Form2.mainForm = new Form2(args.Length == 0);

                // The handlers are registered after the form is constructed, so exceptions thrown
                // by the constructor do not reach them.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                // An unattended run never enters Application.Run, and RunReport's result becomes
                // the process exit code. An interactive run returns 0 after the window closes.
                if (args.Length > 0) {
                    return Form2.mainForm.RunReport(args);
                }
                Application.Run(Form2.mainForm);
            }

            return 0;
        }


        /// <summary>
        /// The dictionary is reloaded only when none is loaded yet, or when its file name without
        /// extension differs from the project language. Switching between projects that use the
        /// same language therefore reuses the loaded word list. The file is expected at
        /// Dictionaries/&lt;Language&gt;.dic under the startup folder, which is the same folder the
        /// constructor lists.
        /// </summary>
        private void LoadDictionary()
        {
            if (this.dictionary == null ||
                Path.GetFileNameWithoutExtension(this.dictionary.DictionaryFile) != this.CurrentProject.Language) {
                // The busy image is shown while the dictionary loads, and the stopped image is
                // restored afterwards.
                this.pbChecking.BringToFront();
                this.Status("Loading Dictionary: " + this.CurrentProject.Language);

                this.dictionary = new WordDictionary();

                this.dictionary.DictionaryFile = Path.Combine
                                (Application.StartupPath, Path.Combine("Dictionaries", this.CurrentProject.Language + ".dic"));

                // Initialize loads the word list synchronously, so the UI does not respond until
                // it returns.
                this.dictionary.Initialize();
                this.Status("Done.");
                this.pbCheckingStopped.BringToFront();
            }
        }

        /// <summary>
        /// Serves cmErrors and its clone in cmVerifiedLinks, opening the Referrer field of
        /// whichever row type is selected.
        /// </summary>
        private void miOpenReferrer_Click(object sender, EventArgs e)
        {
            QuavitixListView lv = (QuavitixListView)((CloneableContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl;

            if (lv.SelectedItem != null) {
                String url = String.Empty;

                if (lv == this.lvLinkErrors)
                    url = ((LinkErrorRow)this.lvLinkErrors.SelectedItem).Referrer;
                else if (lv == this.lvVerifiedLinks)
                    url = ((VerifiedLink)this.lvVerifiedLinks.SelectedItem).Referrer;

                JalriVia.URLStarter.RunURL(url);
            }
        }

        /// <summary>
        /// The suggestions submenu is rebuilt every time the menu opens. Only words of type
        /// Spelling get suggestions, with at most 10. Other error types show a disabled "Not
        /// Available" entry.
        /// </summary>
        private void cmResults_Popup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.miSpellingSuggestions.DropDownItems.Clear();

            if (this.lvSpellingMistakes.SelectedItem != null) {
                MisspelledWord mwSelected = (MisspelledWord)this.lvSpellingMistakes.SelectedItem;

                // Makes sure a dictionary for the project language is loaded before Suggest, even
                // when no crawl has run yet.
                this.LoadDictionary();

                if (mwSelected.Type == WordErrorType.Spelling) {
                    String[] suggestions = this.dictionary.Suggest(mwSelected.Word, 10);

                    if (suggestions.Length > 0) {
                        foreach (String suggestion in suggestions) {
                            CloneableToolStripMenuItem suggestedWord = new CloneableToolStripMenuItem();
                            suggestedWord.Text = suggestion;
                            suggestedWord.Click += new EventHandler(this.miSuggest_Click);

                            this.miSpellingSuggestions.DropDownItems.Add(suggestedWord);
                        }
                    }
                    else {
                        CloneableToolStripMenuItem noSuggestions = new CloneableToolStripMenuItem();
                        noSuggestions.Text = "(none)";
                        noSuggestions.Enabled = false;

                        this.miSpellingSuggestions.DropDownItems.Add(noSuggestions);
                    }
                }
                else {
                    CloneableToolStripMenuItem noSuggestions = new CloneableToolStripMenuItem();
                    noSuggestions.Text = "Not Available";
                    noSuggestions.Enabled = false;

                    this.miSpellingSuggestions.DropDownItems.Add(noSuggestions);
                }
            }
        }

        /// <summary>
        /// Copies the chosen suggestion to the clipboard only; the misspelled row itself is not
        /// changed.
        /// </summary>
        private void miSuggest_Click(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(((ToolStripMenuItem)sender).Text, true, 2, 100);
        }

        #region Delgate Definitions

        /// <summary>
        /// Delegate types used to re-enter methods on the UI thread through Invoke; each one
        /// matches the signature of the method that creates it.
        /// </summary>
        private delegate void AddResultRowsDelegate(MisspelledWord[] w);
        private delegate void WorkerFinishedDelegate();
        private delegate void AddErrorRowDelegate(LinkErrorRow ler);
        private delegate void UpdateCountersDelegate();
        private delegate void AddVerifiedLinkDelegate(VerifiedLink url);
        private delegate void RaiseErrorBoxDelegate(Exception ex);
        private delegate void DoReportDelgate(ReportOptions repOptions);
        private delegate void AddSpellCheckedPageDelegate(SpellCheckedPage page);
        private delegate void AddDensityPageDelegate(String url);

        #endregion
    }
}
