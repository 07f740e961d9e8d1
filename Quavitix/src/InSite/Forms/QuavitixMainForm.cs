namespace Quavitix.Forms
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using DALMEMEX.Controls;
    using DALMEMEX.Controls.Bars;
    using JalriVia;

    /// <summary>
    /// Main window shared by the Quavitix products: toolbar, project list, project settings and the
    /// results box, laid out as version 1's Form1, plus a menu bar. A derived form adds its result
    /// lists and overrides the virtual handlers.
    /// </summary>
    public class QuavitixMainForm : Form
    {
        private const int DEMO_PROJ_LIMIT = 1;
        private const string PROJ_DEFAULT = "Default";

        protected Panel panel1;
        protected Panel panel2;
        protected Panel pProjectSettings;
        protected XPButton bGo;
        protected XPButton bGo2;
        protected XPButton bHelp;
        protected XPButton bQuit;
        protected XPButton bExport;
        protected XPButton bStop;
        protected XPButton bSave;
        protected XPButton bNew;
        protected XPButton bOptions;
        protected XPButton bBuyNow;
        protected XPButton bClearResults;
        protected XPButton bEditExclude;
        protected XPButton bPasswordPages;
        protected PictureBox pictureBox1;
        protected PictureBox pbChecking;
        protected PictureBox pbCheckingStopped;
        protected Label lStatus;
        protected Label label9;
        protected Label label1;
        protected TextBox tbURL;
        protected GroupBox gbResults;
        protected GroupBox gbProjectSettings;
        protected Splitter splitter2;
        protected ListBox lbProjects;
        protected ToolTip ttButtons;
        protected CommandBarManager commandBarManager1;
        protected CommandBarDock commandBarDockTop;
        protected CommandBarDock commandBarDockLeft;
        protected CommandBarDock commandBarDockRight;
        protected CommandBarDock commandBarDockBottom;
        protected CommandBar commandBar1;
        protected CommandBarButtonItem cbbiProjectMenu;
        protected CommandBarButtonItem cbbiSettings;
        protected CommandBarButtonItem cbbiHelpMenu;
        protected CommandBarButtonItem cbbiNew;
        protected CommandBarButtonItem cbbiSave;
        protected CommandBarButtonItem cbbiSaveAs;
        protected CommandBarButtonItem cbbiRename;
        protected CommandBarButtonItem cbbiDelete;
        protected CommandBarButtonItem cbbiExport;
        protected CommandBarButtonItem cbbiQuit;
        protected CommandBarButtonItem cbbiAdvancedProjectSettings;
        protected CommandBarButtonItem cbbiMasterProject;
        protected CommandBarButtonItem cbbiScheduler;
        protected CommandBarButtonItem cbbiManual;
        protected CommandBarButtonItem cbbiAbout;
        protected CommandBarButtonItem cbbiBuyNow;
        private IContainer components;

        protected QuavitixProject currentProject;
        protected QuavitixVersion version;
        protected bool interactive = true;
        protected bool hasAdvancedExclude;
        protected string projDir;
        protected string projExt;
        protected Thread crawlerThread;
        private bool quitting;

        public QuavitixMainForm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(QuavitixMainForm));
            this.panel2 = new Panel();
            this.bOptions = new XPButton();
            this.bNew = new XPButton();
            this.bSave = new XPButton();
            this.bStop = new XPButton();
            this.bExport = new XPButton();
            this.bBuyNow = new XPButton();
            this.bQuit = new XPButton();
            this.bHelp = new XPButton();
            this.pictureBox1 = new PictureBox();
            this.panel1 = new Panel();
            this.gbResults = new GroupBox();
            this.bClearResults = new XPButton();
            this.lStatus = new Label();
            this.label9 = new Label();
            this.pbCheckingStopped = new PictureBox();
            this.pbChecking = new PictureBox();
            this.splitter2 = new Splitter();
            this.pProjectSettings = new Panel();
            this.lbProjects = new ListBox();
            this.gbProjectSettings = new GroupBox();
            this.bGo2 = new XPButton();
            this.bPasswordPages = new XPButton();
            this.bEditExclude = new XPButton();
            this.tbURL = new TextBox();
            this.label1 = new Label();
            this.bGo = new XPButton();
            this.ttButtons = new ToolTip(this.components);
            this.commandBarManager1 = new CommandBarManager();
            this.commandBarDockTop = new CommandBarDock();
            this.commandBarDockLeft = new CommandBarDock();
            this.commandBarDockRight = new CommandBarDock();
            this.commandBarDockBottom = new CommandBarDock();
            this.commandBar1 = new CommandBar();
            this.cbbiProjectMenu = new CommandBarButtonItem("&Project");
            this.cbbiSettings = new CommandBarButtonItem("&Settings");
            this.cbbiHelpMenu = new CommandBarButtonItem("&Help");
            this.cbbiNew = new CommandBarButtonItem("New Project", new EventHandler(this.NewProj_Click));
            this.cbbiSave = new CommandBarButtonItem("Save Project", new EventHandler(this.Save_Click));
            this.cbbiSaveAs = new CommandBarButtonItem("Save Project As...", new EventHandler(this.SaveAs_Click));
            this.cbbiRename = new CommandBarButtonItem("Rename Project...", new EventHandler(this.miRename_Click));
            this.cbbiDelete = new CommandBarButtonItem("Delete Project", new EventHandler(this.miDeleteProject_Click));
            this.cbbiExport = new CommandBarButtonItem("Export Results...", new EventHandler(this.bExport_Click));
            this.cbbiQuit = new CommandBarButtonItem("Quit", new EventHandler(this.Quit_Click));
            this.cbbiAdvancedProjectSettings = new CommandBarButtonItem("Advanced Project Settings...", new EventHandler(this.cbbiAdvancedProjectSettings_Click));
            this.cbbiMasterProject = new CommandBarButtonItem("Master Project Settings...", new EventHandler(this.bEditMasterProject_Click));
            this.cbbiScheduler = new CommandBarButtonItem("Scheduler...", new EventHandler(this.cbbiScheduler_Click));
            this.cbbiManual = new CommandBarButtonItem("Manual", new EventHandler(this.cbbiManual_Click));
            this.cbbiAbout = new CommandBarButtonItem("About...", new EventHandler(this.bHelp_Click));
            this.cbbiBuyNow = new CommandBarButtonItem("Buy Now", new EventHandler(this.bBuyNow_Click));
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbResults.SuspendLayout();
            this.pProjectSettings.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbProjectSettings.SuspendLayout();
            ((ISupportInitialize)(this.pbChecking)).BeginInit();
            ((ISupportInitialize)(this.pbCheckingStopped)).BeginInit();
            this.commandBarDockTop.SuspendLayout();
            ((ISupportInitialize)(this.commandBar1)).BeginInit();
            this.SuspendLayout();
            //
            // panel2
            //
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.bOptions);
            this.panel2.Controls.Add(this.bNew);
            this.panel2.Controls.Add(this.bSave);
            this.panel2.Controls.Add(this.bStop);
            this.panel2.Controls.Add(this.bExport);
            this.panel2.Controls.Add(this.bBuyNow);
            this.panel2.Controls.Add(this.bQuit);
            this.panel2.Controls.Add(this.bHelp);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.bGo);
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(768, 684);
            this.SetButton(this.bOptions, resources, "bOptions", 152, 8, "Options");
            this.bOptions.Click += new EventHandler(this.cbbiAdvancedProjectSettings_Click);
            this.SetButton(this.bNew, resources, "bNew", 8, 8, "New Project");
            this.bNew.Click += new EventHandler(this.NewProj_Click);
            this.SetButton(this.bSave, resources, "bSave", 56, 8, "Save Project");
            this.bSave.Click += new EventHandler(this.Save_Click);
            this.SetButton(this.bStop, resources, "bStop", 248, 8, "Stop Checking");
            this.bStop.Enabled = false;
            this.bStop.Click += new EventHandler(this.bStop_Click);
            this.SetButton(this.bExport, resources, "bExport", 296, 8, "Export Results");
            this.bExport.Click += new EventHandler(this.bExport_Click);
            this.SetButton(this.bGo, resources, "bGo", 200, 8, "Check Current Site");
            this.bGo.Click += new EventHandler(this.bGo_Click);
            this.SetButton(this.bQuit, resources, "bQuit", 720, 8, "Quit");
            this.bQuit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bQuit.Click += new EventHandler(this.Quit_Click);
            this.SetButton(this.bHelp, resources, "bHelp", 672, 8, "Help");
            this.bHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bHelp.Click += new EventHandler(this.bHelp_Click);
            this.SetButton(this.bBuyNow, resources, "bBuyNow", 612, 8, "Buy Now");
            this.bBuyNow.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bBuyNow.Size = new System.Drawing.Size(56, 40);
            this.bBuyNow.Text = "Buy";
            this.bBuyNow.Click += new EventHandler(this.bBuyNow_Click);
            //
            // pictureBox1
            //
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(360, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(296, 56);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabStop = false;
            //
            // panel1
            //
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.gbResults);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.pProjectSettings);
            this.panel1.Location = new System.Drawing.Point(8, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(754, 624);
            //
            // gbResults
            //
            this.gbResults.BackColor = System.Drawing.Color.Transparent;
            this.gbResults.Controls.Add(this.bClearResults);
            this.gbResults.Controls.Add(this.lStatus);
            this.gbResults.Controls.Add(this.label9);
            this.gbResults.Controls.Add(this.pbCheckingStopped);
            this.gbResults.Controls.Add(this.pbChecking);
            this.gbResults.Dock = DockStyle.Fill;
            this.gbResults.Location = new System.Drawing.Point(0, 315);
            this.gbResults.Name = "gbResults";
            this.gbResults.Size = new System.Drawing.Size(754, 309);
            this.gbResults.TabStop = false;
            this.gbResults.Text = "Scan Results";
            this.SetButton(this.bClearResults, resources, "bClearResults", 632, 17, null);
            this.bClearResults.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bClearResults.Size = new System.Drawing.Size(112, 23);
            this.bClearResults.Text = "Clear Results";
            this.bClearResults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bClearResults.Click += new EventHandler(this.bClear_Click);
            this.lStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lStatus.BackColor = System.Drawing.Color.White;
            this.lStatus.BorderStyle = BorderStyle.FixedSingle;
            this.lStatus.Location = new System.Drawing.Point(80, 48);
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(664, 20);
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(32, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 20);
            this.label9.Text = "Status:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbCheckingStopped.Image = ((System.Drawing.Image)(resources.GetObject("pbCheckingStopped.Image")));
            this.pbCheckingStopped.Location = new System.Drawing.Point(8, 48);
            this.pbCheckingStopped.Name = "pbCheckingStopped";
            this.pbCheckingStopped.Size = new System.Drawing.Size(20, 20);
            this.pbCheckingStopped.TabStop = false;
            this.pbChecking.Image = ((System.Drawing.Image)(resources.GetObject("pbChecking.Image")));
            this.pbChecking.Location = new System.Drawing.Point(8, 48);
            this.pbChecking.Name = "pbChecking";
            this.pbChecking.Size = new System.Drawing.Size(20, 20);
            this.pbChecking.TabStop = false;
            //
            // splitter2
            //
            this.splitter2.BackColor = System.Drawing.Color.White;
            this.splitter2.Dock = DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 312);
            this.splitter2.MinExtra = 200;
            this.splitter2.MinSize = 200;
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(754, 3);
            this.splitter2.TabStop = false;
            //
            // pProjectSettings
            //
            this.pProjectSettings.BackColor = System.Drawing.Color.Transparent;
            this.pProjectSettings.Controls.Add(this.lbProjects);
            this.pProjectSettings.Controls.Add(this.gbProjectSettings);
            this.pProjectSettings.Dock = DockStyle.Top;
            this.pProjectSettings.Location = new System.Drawing.Point(0, 0);
            this.pProjectSettings.Name = "pProjectSettings";
            this.pProjectSettings.Size = new System.Drawing.Size(754, 312);
            this.lbProjects.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbProjects.BorderStyle = BorderStyle.FixedSingle;
            this.lbProjects.ItemHeight = 16;
            this.lbProjects.Location = new System.Drawing.Point(6, 19);
            this.lbProjects.Name = "lbProjects";
            this.lbProjects.Size = new System.Drawing.Size(167, 290);
            this.lbProjects.Sorted = true;
            this.lbProjects.KeyDown += new KeyEventHandler(this.lbProjects_KeyDown);
            // Mono gives a clicked list the keys only while its form holds the focus, which after a
            // dialog it no longer does without a window manager: the list takes the focus itself.
            this.lbProjects.MouseDown += delegate { this.lbProjects.Focus(); };
            this.lbProjects.SelectedIndexChanged += new EventHandler(this.lbProjects_SelectedIndexChanged);
            //
            // gbProjectSettings
            //
            this.gbProjectSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gbProjectSettings.BackColor = System.Drawing.Color.Transparent;
            this.gbProjectSettings.Controls.Add(this.bGo2);
            this.gbProjectSettings.Controls.Add(this.bPasswordPages);
            this.gbProjectSettings.Controls.Add(this.bEditExclude);
            this.gbProjectSettings.Controls.Add(this.tbURL);
            this.gbProjectSettings.Controls.Add(this.label1);
            this.gbProjectSettings.Location = new System.Drawing.Point(176, 8);
            this.gbProjectSettings.Name = "gbProjectSettings";
            this.gbProjectSettings.Size = new System.Drawing.Size(578, 304);
            this.gbProjectSettings.TabStop = false;
            this.gbProjectSettings.Text = "Project Settings";
            this.SetButton(this.bGo2, resources, "bGo2", 280, 16, null);
            this.bGo2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bGo2.Size = new System.Drawing.Size(48, 23);
            this.bGo2.Text = "Go";
            this.bGo2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bGo2.Click += new EventHandler(this.bGo_Click);
            this.SetButton(this.bPasswordPages, resources, "bPasswordPages", 400, 272, null);
            this.bPasswordPages.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bPasswordPages.Size = new System.Drawing.Size(170, 23);
            this.bPasswordPages.Text = "Edit Protected Pages";
            this.bPasswordPages.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPasswordPages.Click += new EventHandler(this.bPasswordPages_Click);
            this.SetButton(this.bEditExclude, resources, "bEditExclude", 8, 272, null);
            this.bEditExclude.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.bEditExclude.Size = new System.Drawing.Size(144, 23);
            this.bEditExclude.Text = "Edit Exclusion List";
            this.bEditExclude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bEditExclude.Click += new EventHandler(this.bEditExclude_Click);
            this.tbURL.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbURL.BorderStyle = BorderStyle.FixedSingle;
            this.tbURL.Location = new System.Drawing.Point(112, 16);
            this.tbURL.Name = "tbURL";
            this.tbURL.Size = new System.Drawing.Size(160, 22);
            this.tbURL.KeyDown += new KeyEventHandler(this.tbURL_KeyDown);
            this.tbURL.Leave += new EventHandler(this.tbURL_Leave);
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(0, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 24);
            this.label1.Text = "Root URL:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // command bars: a menu bar in the top dock
            //
            this.commandBarManager1.TopDock = this.commandBarDockTop;
            this.commandBarManager1.LeftDock = this.commandBarDockLeft;
            this.commandBarManager1.RightDock = this.commandBarDockRight;
            this.commandBarManager1.BottomDock = this.commandBarDockBottom;
            this.commandBarDockTop.Manager = this.commandBarManager1;
            this.commandBarDockTop.Dock = DockStyle.Top;
            this.commandBarDockLeft.Manager = this.commandBarManager1;
            this.commandBarDockLeft.Dock = DockStyle.Left;
            this.commandBarDockRight.Manager = this.commandBarManager1;
            this.commandBarDockRight.Dock = DockStyle.Right;
            this.commandBarDockBottom.Manager = this.commandBarManager1;
            this.commandBarDockBottom.Dock = DockStyle.Bottom;
            this.commandBar1.Style = CommandBarStyle.Menu;
            this.cbbiProjectMenu.ShowText = true;
            this.cbbiSettings.ShowText = true;
            this.cbbiHelpMenu.ShowText = true;
            this.commandBar1.Items.AddRange(new CommandBarItem[] { this.cbbiProjectMenu, this.cbbiSettings, this.cbbiHelpMenu });
            this.cbbiProjectMenu.Items.AddRange(new CommandBarItem[] {
                this.cbbiNew, this.cbbiSave, this.cbbiSaveAs, this.cbbiRename, this.cbbiDelete, this.cbbiExport, this.cbbiQuit });
            this.cbbiSettings.Items.AddRange(new CommandBarItem[] { this.cbbiAdvancedProjectSettings, this.cbbiMasterProject, this.cbbiScheduler });
            this.cbbiHelpMenu.Items.AddRange(new CommandBarItem[] { this.cbbiManual, this.cbbiAbout, this.cbbiBuyNow });
            this.commandBarDockTop.Controls.Add(this.commandBar1);
            //
            // QuavitixMainForm
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(768, 685);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.commandBarDockLeft);
            this.Controls.Add(this.commandBarDockRight);
            this.Controls.Add(this.commandBarDockBottom);
            this.Controls.Add(this.commandBarDockTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(650, 650);
            this.Name = "QuavitixMainForm";
            this.Text = "Quavitix InSite";
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbResults.ResumeLayout(false);
            this.pProjectSettings.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gbProjectSettings.ResumeLayout(false);
            this.gbProjectSettings.PerformLayout();
            ((ISupportInitialize)(this.pbChecking)).EndInit();
            ((ISupportInitialize)(this.pbCheckingStopped)).EndInit();
            this.commandBarDockTop.ResumeLayout(false);
            ((ISupportInitialize)(this.commandBar1)).EndInit();
            this.ResumeLayout(false);
        }

        private void SetButton(XPButton b, ComponentResourceManager resources, string name, int x, int y, string tip)
        {
            b.FlatStyle = FlatStyle.Flat;
            b.Image = (System.Drawing.Image)resources.GetObject(name + ".Image");
            b.ImageAlign = tip == null ? System.Drawing.ContentAlignment.MiddleLeft : System.Drawing.ContentAlignment.MiddleCenter;
            b.Location = new System.Drawing.Point(x, y);
            b.Name = name;
            b.Size = new System.Drawing.Size(40, 40);
            if (tip != null) this.ttButtons.SetToolTip(b, tip);
        }

        public QuavitixVersion Version
        {
            get { return this.version; }
        }

        /// <summary>
        /// May be called from the crawler thread: the text is handed to the UI thread.
        /// </summary>
        public void Status(string text)
        {
            if (this.InvokeRequired) {
                this.Invoke(new StatusDelegate(this.Status), new object[] { text }); return;
            }
            this.lStatus.Text = text;
        }

        /// <summary>
        /// Lists the project files of projDir (only the first, as the trial allows one project) and
        /// selects the first. With none, a "Default" project is made from GetNewProject and written.
        /// </summary>
        protected void LoadProjects()
        {
            this.lbProjects.Items.Clear();
            foreach (FileInfo fi in new DirectoryInfo(this.projDir).GetFiles("*" + this.projExt)) {
                this.lbProjects.Items.Add(Path.GetFileNameWithoutExtension(fi.Name));
                if (this.lbProjects.Items.Count >= DEMO_PROJ_LIMIT) break;
            }

            if (this.lbProjects.Items.Count == 0) {
                QuavitixProject proj = this.GetNewProject();
                proj.Name = PROJ_DEFAULT;
                proj.WriteProject(Path.Combine(this.projDir, PROJ_DEFAULT + this.projExt));
                this.lbProjects.Items.Add(PROJ_DEFAULT);
            }
            this.lbProjects.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads the selected project unless it is the current one. Unsaved changes are offered for
        /// saving first; Cancel keeps the current project selected and returns false.
        /// </summary>
        protected bool SelectedProjectChanged()
        {
            string name = (string)this.lbProjects.SelectedItem;
            if (this.currentProject != null && this.currentProject.Name == name) return false;

            if (this.currentProject != null && this.currentProject.Modified && this.interactive) {
                DialogResult r = MessageBox.Show("The current project has unsaved changes. Would you like to save?",
                    "Unsaved Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (r == DialogResult.Yes) {
                    this.currentProject.WriteProject(Path.Combine(this.projDir, this.currentProject.Name + this.projExt));
                }
                else if (r == DialogResult.Cancel) {
                    this.lbProjects.SelectedIndex = this.lbProjects.Items.IndexOf(this.currentProject.Name);
                    return false;
                }
            }

            QuavitixProject proj = this.GetNewProject();
            proj.Name = name;
            proj.ReadProject(Path.Combine(this.projDir, name + this.projExt));
            this.currentProject = proj;
            this.UpdateUI();
            return true;
        }

        /// <summary>
        /// True, after telling the user, when a listed project has the name (ignoring case).
        /// </summary>
        protected bool ProjExists(string name)
        {
            foreach (string s in this.lbProjects.Items) {
                if (String.Compare(s, name, true) == 0) {
                    if (this.interactive)
                        MessageBox.Show(this, "A project with this name already exists. Please try again with a different name.",
                            "Project Exists", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
            }
            return false;
        }

        public virtual string BuyNowLink
        {
            get { return String.Empty; }
        }

        public virtual void bGo_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gives back the controls a crawl disabled.
        /// </summary>
        public virtual void WorkerFinished()
        {
            this.bNew.Enabled = true;
            this.bStop.Enabled = false;
            this.bGo.Enabled = true;
            this.bGo2.Enabled = true;
            this.cbbiNew.Enabled = true;
            this.cbbiExport.Enabled = true;
            this.cbbiDelete.Enabled = true;
            this.bExport.Enabled = true;
            this.bClearResults.Enabled = true;
            this.lbProjects.Enabled = true;
            this.pbCheckingStopped.BringToFront();
        }

        protected virtual void bStop_Click(object sender, EventArgs e)
        {
            this.bStop.Enabled = false;
            this.Status("Stopping...");
        }

        protected virtual void bClear_Click(object sender, EventArgs e)
        {
        }

        protected virtual void UpdateUI()
        {
            this.tbURL.Text = this.currentProject.RootURL;
        }

        protected virtual void lbProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lbProjects.SelectedIndex >= 0) this.SelectedProjectChanged();
        }

        protected virtual bool RenameProject(string newName)
        {
            return false;
        }

        protected virtual QuavitixProject GetNewProject()
        {
            return null;
        }

        protected virtual void Save_Click(object sender, EventArgs e)
        {
            this.currentProject.WriteProject(Path.Combine(this.projDir, this.currentProject.Name + this.projExt));
        }

        protected virtual void SaveAs_Click(object sender, EventArgs e)
        {
        }

        protected virtual void bHelp_Click(object sender, EventArgs e)
        {
        }

        protected virtual void bExport_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Offers to save a changed project, then closes the window (Cancel keeps it open).
        /// </summary>
        protected virtual void Quit_Click(object sender, EventArgs e)
        {
            if (this.currentProject != null && this.currentProject.Modified && this.interactive) {
                DialogResult r = MessageBox.Show("The current project has unsaved changes. Would you like to save?",
                    "Unsaved Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (r == DialogResult.Cancel) return;
                if (r == DialogResult.Yes) this.Save_Click(sender, e);
            }
            this.quitting = true;
            this.Close();
        }

        /// <summary>
        /// Closing the window goes through Quit_Click once; the flag lets its own Close through.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (!this.quitting) {
                e.Cancel = true;
                this.BeginInvoke(new EventHandler(this.Quit_Click), new object[] { this, EventArgs.Empty });
            }
            base.OnClosing(e);
        }

        protected virtual void cbbiManual_Click(object sender, EventArgs e)
        {
        }

        protected virtual void cbbiScheduler_Click(object sender, EventArgs e)
        {
        }

        protected virtual void miSetPasswordInfo_Click(object sender, EventArgs e)
        {
        }

        protected virtual void cbbiAdvancedProjectSettings_Click(object sender, EventArgs e)
        {
        }

        protected virtual void bEditMasterProject_Click(object sender, EventArgs e)
        {
        }

        protected virtual void miDeleteProject_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The trial keeps to one project: New only says so.
        /// </summary>
        private void NewProj_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, "This copy of " + this.version.ProductName() + " is limited to 1 project.",
                "Trial Version Limit", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void miRename_Click(object sender, EventArgs e)
        {
            RenameDialog rd = new RenameDialog();
            if (this.lbProjects.SelectedIndex != -1 && rd.ShowDialog() != DialogResult.Cancel && rd.NewName != String.Empty) {
                this.RenameProject(rd.NewName);
            }
        }

        private void tbURL_Leave(object sender, EventArgs e)
        {
            this.currentProject.RootURL = this.tbURL.Text;
        }

        private void tbURL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) {
                this.tbURL_Leave(sender, e);
                if (this.bGo.Enabled && DialogResult.Yes == MessageBox.Show("Do you want to check this site now?", "Site Check",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    this.bGo_Click(sender, e);
                }
            }
        }

        private void lbProjects_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete) this.miDeleteProject_Click(sender, e);
        }

        private void bEditExclude_Click(object sender, EventArgs e)
        {
            ExcludeURLDialog ued = new ExcludeURLDialog(this.currentProject);
            ued.ShowDialog(this);
            this.UpdateUI();
        }

        private void bPasswordPages_Click(object sender, EventArgs e)
        {
            PasswordPageDialog ppd = new PasswordPageDialog(this.currentProject.Passwords, String.Empty, this.currentProject.RootURL);
            if (ppd.ShowDialog(this) == DialogResult.OK) {
                this.currentProject.Passwords = ppd.Passwords;
                this.UpdateUI();
            }
        }

        private void bBuyNow_Click(object sender, EventArgs e)
        {
            URLStarter.RunURL(this.BuyNowLink);
        }

        private delegate void StatusDelegate(string text);
    }
}
