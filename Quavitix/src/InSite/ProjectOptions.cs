/*
 * Shows a modal dialog that edits one InSite project's settings across tabbed pages. The
 * constructor copies the project's values into the controls and sets which option groups are
 * enabled. The OK handler writes every control back through ReadUIValues and then closes with
 * DialogResult.OK. Cancel closes without writing anything. The Advanced spell-check button is the
 * exception: it writes ExcludedCSSClasses to the project as soon as its own sub-dialog returns OK,
 * so that change stays even if this dialog is later cancelled.
 */
namespace Quavitix.InSite
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DALMEMEX.Controls;

	public class ProjectOptions : System.Windows.Forms.Form
	{
		#region Variables
        /// <summary>
        /// The project object passed to the constructor. The constructor reads from it, and both
        /// ReadUIValues and bAdvancedSpellCheck_Click assign to its properties.
        /// </summary>
        private Quavitix.InSite.Lib.InSiteProject currentProject;
        private DALMEMEX.Controls.XPButton bOK;
        private DALMEMEX.Controls.XPButton bCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Holds the parameter separator as text; MaxLength is 1, and ReadUIValues turns it back
        /// into a char with char.Parse.
        /// </summary>
        private System.Windows.Forms.TextBox tbParameterSeperator;
        private System.Windows.Forms.Label label4;
        private DALMEMEX.Controls.XPButton xpButton2;
        private System.Windows.Forms.OpenFileDialog ofdEditor;
        private System.Windows.Forms.FolderBrowserDialog fbdLocalPath;
        private System.Windows.Forms.TextBox tbLocalPath;
        private System.Windows.Forms.TextBox tbEditor;
        private System.Windows.Forms.TextBox tbDefaultFilename;
        private System.Windows.Forms.Label label5;
        private DALMEMEX.Controls.XPButton bBrowseEditor;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpDomainAliases;
        private System.Windows.Forms.TabPage tpAdditionalRootURLs;
        private System.Windows.Forms.TabPage tpFileEditor;
        private Quavitix.Controls.RootURLAdder rootURLAdder1;
        private Quavitix.Controls.DomainAliasAdder domainAliasAdder1;
        private System.Windows.Forms.TabPage tpSpellCheck;
        private System.Windows.Forms.TabPage tpWordCount;
        private System.Windows.Forms.GroupBox gbSmartSense;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// The designer limits this slider to Minimum 2 and Maximum 5, with a default of 3; the
        /// constructor relies on that range when it loads SSSensitivity.
        /// </summary>
        private System.Windows.Forms.TrackBar tbSensitivity;
        private System.Windows.Forms.GroupBox gbSpellcheck;
        private System.Windows.Forms.CheckBox cbCheckMixed;
        private System.Windows.Forms.CheckBox cbIgnoreProper;
        private System.Windows.Forms.CheckBox cbIgnoreAcronyms;
        private System.Windows.Forms.CheckBox cbCheckDouble;
        private System.Windows.Forms.CheckBox cbIgnoreFilenames;
        private System.Windows.Forms.CheckBox cbIgnoreEmail;
        private System.Windows.Forms.GroupBox gbKeywordDensity;
        private System.Windows.Forms.NumericUpDown nudDensityWordLen;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown nudMinDensity;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown nudMaxPhraseLen;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox gbWordCount;
        private System.Windows.Forms.CheckBox cbIncludeMetaWords;
        private System.Windows.Forms.NumericUpDown nudMinWordLen;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox cbIncludeMixedWords;
        private System.Windows.Forms.CheckBox cbIncludeNumbers;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox cbSaveResults;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbCustomDic;
        private System.Windows.Forms.Label label12;
        private DALMEMEX.Controls.XPButton bDicBrowse;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox cbHideCheckedResults;
        private System.Windows.Forms.OpenFileDialog ofdDictionary;
        private DALMEMEX.Controls.XPButton bDefaultDic;
        private System.Windows.Forms.CheckBox cbAddWordsAlert;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabPage tpGeneralOptions;
        private System.Windows.Forms.TabPage tpCrawlerOptions;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// The designer sets Maximum to 10000 and leaves Minimum at 0, which the neighbouring label
        /// describes as no limit.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudLinkDepth;
        private System.Windows.Forms.Label label15;
        private Quavitix.Controls.CrawlerOptions crawlerOptions1;
        private System.Windows.Forms.CheckBox cbIgnoreInvalidRelativeURLs;
        private System.Windows.Forms.CheckBox cbParseJavaScript;
        private DALMEMEX.Controls.XPButton bAdvancedSpellCheck;
        private System.Windows.Forms.CheckBox cbDoSpellCheck;
        private System.Windows.Forms.CheckBox cbDoWordCount;
        private System.Windows.Forms.CheckBox cbDoKeywordDensity;
        private System.Windows.Forms.CheckBox cbDoLinkCheck;
        private System.Windows.Forms.CheckBox cbIgnoreWordsWithNumbers;
        private System.Windows.Forms.CheckBox cbIgnoreMetaText;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Construction
		/// <summary>
		/// Creates a new <see cref="ProjectOptions"/> object.
		/// </summary>
		public ProjectOptions(Quavitix.InSite.Lib.InSiteProject proj, bool isMaster)
		{
			InitializeComponent();
			// In master mode the Domain Aliases and Additional Root URLs tabs are removed. Their
			// adder controls are still filled below, and ReadUIValues still reads them back, even
			// though the user cannot see them.
			if (isMaster)
			{
				this.Text = "Master Project Settings";
				tabControl1.TabPages.Remove(tpDomainAliases);
				tabControl1.TabPages.Remove(tpAdditionalRootURLs);
			}
			currentProject = proj;
			rootURLAdder1.AdditionalRootURLs = proj.AdditionalRootURLs;
			rootURLAdder1.RootURL = proj.RootURL;
            // The crawler control receives the whole project; ReadUIValues later reads back only
            // its CrawlerDelay, CrawlerTimeout and UserAgent.
            crawlerOptions1.SetValues(currentProject);
            tbEditor.Text = proj.Editor;
            tbLocalPath.Text = proj.LocalPath;
            tbDefaultFilename.Text = proj.DefaultFilename;
            // The char becomes a one-character string, which fits the box's MaxLength of 1.
            tbParameterSeperator.Text = proj.ParamSeperator.ToString();
            cbCheckDouble.Checked = proj.CheckDoubleWords;
            cbCheckMixed.Checked = proj.CheckMixedCase;
            cbIgnoreFilenames.Checked = proj.IgnoreFilenames;
            cbIgnoreProper.Checked = proj.IgnoreProperNames;
            cbIgnoreEmail.Checked = proj.IgnoreEmailAddresses;
            cbIgnoreAcronyms.Checked = proj.IgnoreAcronyms;
            cbDoKeywordDensity.Checked = proj.DoWordDensity;
            cbDoWordCount.Checked = proj.DoWordCount;
            cbDoSpellCheck.Checked = proj.DoSpellCheck;
            cbDoLinkCheck.Checked = proj.DoLinkCheck;
            // TrackBar.Value throws when the value lies outside 2..5. In that case the designer
            // default of 3 stays, so a stored 7 shows as 3, and pressing OK saves 3.
            try
            {
                tbSensitivity.Value = proj.SSSensitivity;
            }
            catch
            {
                //	Value is corrupt in project file, so use the smart sense default instead
            }
            cbIncludeMixedWords.Checked = proj.WordCountIncludeMixed;
            cbIncludeNumbers.Checked = proj.WordCountIncludeNumbers;
            cbIncludeMetaWords.Checked = proj.WordCountIncludeMeta;
            // NumericUpDown.Value throws for values outside Minimum..Maximum, and these
            // assignments are not guarded. The designer sets no bounds on these controls, so the
            // default range of 0 to 100 applies.
            nudMinWordLen.Value = proj.WordCountThreshold;
            nudMaxPhraseLen.Value = proj.MaxKeyPhraseLength;
            // The control holds a decimal and is set to one decimal place with an increment of
            // 0.1. ReadUIValues converts the value back to double.
            nudMinDensity.Value = Convert.ToDecimal(proj.MinimumWordDensity);
            nudDensityWordLen.Value = proj.MinDensityWordLen;
            cbSaveResults.Checked = proj.SaveResults;
            domainAliasAdder1.Aliases = proj.DomainAliases;
            tbCustomDic.Text = proj.CustomDictionaryFilename;
            cbHideCheckedResults.Checked = currentProject.HideCheckedResults;
            cbAddWordsAlert.Checked = currentProject.AddWordsAlert;
            // MaxLinkDepth must lie within 0..10000 to pass the control's range check.
            nudLinkDepth.Value = currentProject.MaxLinkDepth;
            cbIgnoreInvalidRelativeURLs.Checked = currentProject.IgnoreInvalidRelativeURLs;
            cbParseJavaScript.Checked = currentProject.CrawlerProcessJavaScript;
            // The enabled state is set here because CheckedChanged fires only when Checked
            // actually changes. A flag loaded as false leaves the checkbox at its unchecked
            // default, so no event fires and the group would otherwise stay enabled.
            gbSmartSense.Enabled = gbSpellcheck.Enabled = cbDoSpellCheck.Checked;
            gbKeywordDensity.Enabled = cbDoKeywordDensity.Checked; 
            gbWordCount.Enabled = cbDoWordCount.Checked;
            cbIgnoreInvalidRelativeURLs.Enabled = cbDoLinkCheck.Checked;
            // These two spell-check options are loaded after the enable logic; their values do not
            // affect which groups are enabled.
            cbIgnoreMetaText.Checked = currentProject.SpellCheckIgnoreMetaSpellCheck;
            cbIgnoreWordsWithNumbers.Checked = currentProject.SpellCheckIgnoreWordsWithNumbers;
        }
		#endregion

        #region Methods
        /// <summary>
        /// Lets a caller open the dialog on the File Editor tab. That tab is never removed, so this
        /// works in master mode too.
        /// </summary>
        public void ShowFileEditor()
        {
            tabControl1.SelectedTab = tpFileEditor;
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// releases unmanaged and optionally managed ressources
        /// </summary>
        /// <param name="disposing">if true, releases managed ressources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectOptions));
            this.ofdEditor = new System.Windows.Forms.OpenFileDialog();
            this.fbdLocalPath = new System.Windows.Forms.FolderBrowserDialog();
            this.ofdDictionary = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpGeneralOptions = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.bDefaultDic = new DALMEMEX.Controls.XPButton();
            this.cbAddWordsAlert = new System.Windows.Forms.CheckBox();
            this.cbHideCheckedResults = new System.Windows.Forms.CheckBox();
            this.bDicBrowse = new DALMEMEX.Controls.XPButton();
            this.tbCustomDic = new System.Windows.Forms.TextBox();
            this.cbSaveResults = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tpDomainAliases = new System.Windows.Forms.TabPage();
            this.domainAliasAdder1 = new Quavitix.Controls.DomainAliasAdder();
            this.label14 = new System.Windows.Forms.Label();
            this.tpAdditionalRootURLs = new System.Windows.Forms.TabPage();
            this.rootURLAdder1 = new Quavitix.Controls.RootURLAdder();
            this.tpFileEditor = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbDefaultFilename = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.xpButton2 = new DALMEMEX.Controls.XPButton();
            this.tbParameterSeperator = new System.Windows.Forms.TextBox();
            this.tbLocalPath = new System.Windows.Forms.TextBox();
            this.tbEditor = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.bBrowseEditor = new DALMEMEX.Controls.XPButton();
            this.tpSpellCheck = new System.Windows.Forms.TabPage();
            this.cbDoSpellCheck = new System.Windows.Forms.CheckBox();
            this.gbSpellcheck = new System.Windows.Forms.GroupBox();
            this.cbIgnoreMetaText = new System.Windows.Forms.CheckBox();
            this.cbIgnoreWordsWithNumbers = new System.Windows.Forms.CheckBox();
            this.bAdvancedSpellCheck = new DALMEMEX.Controls.XPButton();
            this.cbCheckMixed = new System.Windows.Forms.CheckBox();
            this.cbIgnoreProper = new System.Windows.Forms.CheckBox();
            this.cbIgnoreAcronyms = new System.Windows.Forms.CheckBox();
            this.cbCheckDouble = new System.Windows.Forms.CheckBox();
            this.cbIgnoreFilenames = new System.Windows.Forms.CheckBox();
            this.cbIgnoreEmail = new System.Windows.Forms.CheckBox();
            this.gbSmartSense = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbSensitivity = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tpWordCount = new System.Windows.Forms.TabPage();
            this.cbDoKeywordDensity = new System.Windows.Forms.CheckBox();
            this.cbDoWordCount = new System.Windows.Forms.CheckBox();
            this.gbKeywordDensity = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.nudDensityWordLen = new System.Windows.Forms.NumericUpDown();
            this.nudMaxPhraseLen = new System.Windows.Forms.NumericUpDown();
            this.nudMinDensity = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.gbWordCount = new System.Windows.Forms.GroupBox();
            this.cbIncludeMetaWords = new System.Windows.Forms.CheckBox();
            this.cbIncludeMixedWords = new System.Windows.Forms.CheckBox();
            this.cbIncludeNumbers = new System.Windows.Forms.CheckBox();
            this.nudMinWordLen = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.tpCrawlerOptions = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cbDoLinkCheck = new System.Windows.Forms.CheckBox();
            this.cbParseJavaScript = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.nudLinkDepth = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.crawlerOptions1 = new Quavitix.Controls.CrawlerOptions();
            this.cbIgnoreInvalidRelativeURLs = new System.Windows.Forms.CheckBox();
            this.bCancel = new DALMEMEX.Controls.XPButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bOK = new DALMEMEX.Controls.XPButton();
            this.tabControl1.SuspendLayout();
            this.tpGeneralOptions.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tpDomainAliases.SuspendLayout();
            this.tpAdditionalRootURLs.SuspendLayout();
            this.tpFileEditor.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tpSpellCheck.SuspendLayout();
            this.gbSpellcheck.SuspendLayout();
            this.gbSmartSense.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSensitivity)).BeginInit();
            this.tpWordCount.SuspendLayout();
            this.gbKeywordDensity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDensityWordLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPhraseLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinDensity)).BeginInit();
            this.gbWordCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinWordLen)).BeginInit();
            this.tpCrawlerOptions.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLinkDepth)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ofdEditor
            // 
            this.ofdEditor.Filter = "All Programs|*.exe";
            this.ofdEditor.Title = "File Editor Select";
            // 
            // fbdLocalPath
            // 
            this.fbdLocalPath.Description = "Select the location of your websites files.";
            this.fbdLocalPath.ShowNewFolderButton = false;
            // 
            // ofdDictionary
            // 
            this.ofdDictionary.Filter = "InSite Dictionaries (*.dic)|*.dic|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            this.ofdDictionary.Title = "Custom Dictionary Select";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tpGeneralOptions);
            this.tabControl1.Controls.Add(this.tpDomainAliases);
            this.tabControl1.Controls.Add(this.tpAdditionalRootURLs);
            this.tabControl1.Controls.Add(this.tpFileEditor);
            this.tabControl1.Controls.Add(this.tpSpellCheck);
            this.tabControl1.Controls.Add(this.tpWordCount);
            this.tabControl1.Controls.Add(this.tpCrawlerOptions);
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(424, 347);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabControl1.TabIndex = 19;
            // 
            // tpGeneralOptions
            // 
            this.tpGeneralOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tpGeneralOptions.Controls.Add(this.groupBox7);
            this.tpGeneralOptions.Location = new System.Drawing.Point(4, 40);
            this.tpGeneralOptions.Name = "tpGeneralOptions";
            this.tpGeneralOptions.Size = new System.Drawing.Size(416, 303);
            this.tpGeneralOptions.TabIndex = 3;
            this.tpGeneralOptions.Text = "General Options";
            this.tpGeneralOptions.ToolTipText = "General Options";
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox7.BackColor = System.Drawing.Color.Transparent;
            this.groupBox7.Controls.Add(this.bDefaultDic);
            this.groupBox7.Controls.Add(this.cbAddWordsAlert);
            this.groupBox7.Controls.Add(this.cbHideCheckedResults);
            this.groupBox7.Controls.Add(this.bDicBrowse);
            this.groupBox7.Controls.Add(this.tbCustomDic);
            this.groupBox7.Controls.Add(this.cbSaveResults);
            this.groupBox7.Controls.Add(this.label12);
            this.groupBox7.Location = new System.Drawing.Point(8, 8);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(405, 173);
            this.groupBox7.TabIndex = 17;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "General Options";
            // 
            // bDefaultDic
            // 
            this.bDefaultDic.BackColor = System.Drawing.SystemColors.Control;
            this.bDefaultDic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bDefaultDic.Location = new System.Drawing.Point(86, 137);
            this.bDefaultDic.Name = "bDefaultDic";
            this.bDefaultDic.Size = new System.Drawing.Size(75, 23);
            this.bDefaultDic.TabIndex = 6;
            this.bDefaultDic.Text = "Default";
            this.bDefaultDic.UseVisualStyleBackColor = false;
            this.bDefaultDic.Click += new System.EventHandler(this.bDefaultDic_Click);
            // 
            // cbAddWordsAlert
            // 
            this.cbAddWordsAlert.BackColor = System.Drawing.Color.Transparent;
            this.cbAddWordsAlert.Location = new System.Drawing.Point(6, 69);
            this.cbAddWordsAlert.Name = "cbAddWordsAlert";
            this.cbAddWordsAlert.Size = new System.Drawing.Size(311, 24);
            this.cbAddWordsAlert.TabIndex = 5;
            this.cbAddWordsAlert.Text = "Show \"Added Words\" Notification";
            this.cbAddWordsAlert.UseVisualStyleBackColor = false;
            // 
            // cbHideCheckedResults
            // 
            this.cbHideCheckedResults.BackColor = System.Drawing.Color.Transparent;
            this.cbHideCheckedResults.Location = new System.Drawing.Point(6, 44);
            this.cbHideCheckedResults.Name = "cbHideCheckedResults";
            this.cbHideCheckedResults.Size = new System.Drawing.Size(287, 24);
            this.cbHideCheckedResults.TabIndex = 4;
            this.cbHideCheckedResults.Text = "Remove Result when \"Checked\"";
            this.cbHideCheckedResults.UseVisualStyleBackColor = false;
            // 
            // bDicBrowse
            // 
            this.bDicBrowse.BackColor = System.Drawing.SystemColors.Control;
            this.bDicBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bDicBrowse.Location = new System.Drawing.Point(6, 137);
            this.bDicBrowse.Name = "bDicBrowse";
            this.bDicBrowse.Size = new System.Drawing.Size(75, 23);
            this.bDicBrowse.TabIndex = 3;
            this.bDicBrowse.Text = "Browse...";
            this.bDicBrowse.UseVisualStyleBackColor = false;
            this.bDicBrowse.Click += new System.EventHandler(this.bDicBrowse_Click);
            // 
            // tbCustomDic
            // 
            this.tbCustomDic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCustomDic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCustomDic.Location = new System.Drawing.Point(6, 113);
            this.tbCustomDic.Name = "tbCustomDic";
            this.tbCustomDic.Size = new System.Drawing.Size(393, 20);
            this.tbCustomDic.TabIndex = 1;
            // 
            // cbSaveResults
            // 
            this.cbSaveResults.BackColor = System.Drawing.Color.Transparent;
            this.cbSaveResults.Location = new System.Drawing.Point(6, 19);
            this.cbSaveResults.Name = "cbSaveResults";
            this.cbSaveResults.Size = new System.Drawing.Size(322, 24);
            this.cbSaveResults.TabIndex = 0;
            this.cbSaveResults.Text = "Save Results with Projects";
            this.cbSaveResults.UseVisualStyleBackColor = false;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(6, 97);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(227, 23);
            this.label12.TabIndex = 2;
            this.label12.Text = "Custom Dictionary File:";
            // 
            // tpDomainAliases
            // 
            this.tpDomainAliases.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tpDomainAliases.BackColor = System.Drawing.SystemColors.Control;
            this.tpDomainAliases.Controls.Add(this.domainAliasAdder1);
            this.tpDomainAliases.Controls.Add(this.label14);
            this.tpDomainAliases.Location = new System.Drawing.Point(4, 40);
            this.tpDomainAliases.Name = "tpDomainAliases";
            this.tpDomainAliases.Size = new System.Drawing.Size(416, 303);
            this.tpDomainAliases.TabIndex = 4;
            this.tpDomainAliases.Text = "Domain Aliases";
            this.tpDomainAliases.ToolTipText = "Domain Aliases";
            // 
            // domainAliasAdder1
            // 
            this.domainAliasAdder1.Aliases = new string[0];
            this.domainAliasAdder1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.domainAliasAdder1.BackColor = System.Drawing.Color.Transparent;
            this.domainAliasAdder1.Location = new System.Drawing.Point(8, 24);
            this.domainAliasAdder1.Name = "domainAliasAdder1";
            this.domainAliasAdder1.Size = new System.Drawing.Size(400, 266);
            this.domainAliasAdder1.TabIndex = 0;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(8, 8);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(159, 23);
            this.label14.TabIndex = 1;
            this.label14.Text = "Domain Aliases:";
            // 
            // tpAdditionalRootURLs
            // 
            this.tpAdditionalRootURLs.Controls.Add(this.rootURLAdder1);
            this.tpAdditionalRootURLs.Location = new System.Drawing.Point(4, 40);
            this.tpAdditionalRootURLs.Name = "tpAdditionalRootURLs";
            this.tpAdditionalRootURLs.Size = new System.Drawing.Size(416, 303);
            this.tpAdditionalRootURLs.TabIndex = 5;
            this.tpAdditionalRootURLs.Text = "Additional Root URLs";
            this.tpAdditionalRootURLs.ToolTipText = "Additional Root URLs";
            // 
            // rootURLAdder1
            // 
            this.rootURLAdder1.AdditionalRootURLs = new string[0];
            this.rootURLAdder1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rootURLAdder1.BackColor = System.Drawing.Color.Transparent;
            this.rootURLAdder1.Location = new System.Drawing.Point(8, 8);
            this.rootURLAdder1.Name = "rootURLAdder1";
            this.rootURLAdder1.RootURL = "";
            this.rootURLAdder1.Size = new System.Drawing.Size(405, 278);
            this.rootURLAdder1.TabIndex = 1;
            // 
            // tpFileEditor
            // 
            this.tpFileEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tpFileEditor.Controls.Add(this.groupBox2);
            this.tpFileEditor.Location = new System.Drawing.Point(4, 22);
            this.tpFileEditor.Name = "tpFileEditor";
            this.tpFileEditor.Size = new System.Drawing.Size(416, 321);
            this.tpFileEditor.TabIndex = 6;
            this.tpFileEditor.Text = "File Editor";
            this.tpFileEditor.ToolTipText = "File Editor";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.tbDefaultFilename);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.xpButton2);
            this.groupBox2.Controls.Add(this.tbParameterSeperator);
            this.groupBox2.Controls.Add(this.tbLocalPath);
            this.groupBox2.Controls.Add(this.tbEditor);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.bBrowseEditor);
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(404, 128);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "File Editor Options";
            // 
            // tbDefaultFilename
            // 
            this.tbDefaultFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDefaultFilename.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDefaultFilename.Location = new System.Drawing.Point(120, 72);
            this.tbDefaultFilename.Name = "tbDefaultFilename";
            this.tbDefaultFilename.Size = new System.Drawing.Size(244, 20);
            this.tbDefaultFilename.TabIndex = 25;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(8, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 20);
            this.label5.TabIndex = 24;
            this.label5.Text = "Default Filename:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xpButton2
            // 
            this.xpButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.xpButton2.BackColor = System.Drawing.SystemColors.Control;
            this.xpButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.xpButton2.Location = new System.Drawing.Point(372, 48);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(24, 20);
            this.xpButton2.TabIndex = 23;
            this.xpButton2.Text = "...";
            this.xpButton2.UseVisualStyleBackColor = false;
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // tbParameterSeperator
            // 
            this.tbParameterSeperator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbParameterSeperator.Location = new System.Drawing.Point(150, 98);
            this.tbParameterSeperator.MaxLength = 1;
            this.tbParameterSeperator.Name = "tbParameterSeperator";
            this.tbParameterSeperator.Size = new System.Drawing.Size(32, 20);
            this.tbParameterSeperator.TabIndex = 21;
            this.tbParameterSeperator.Text = "?";
            this.tbParameterSeperator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbParameterSeperator.Leave += new System.EventHandler(this.tbParameterSeperator_Leave);
            // 
            // tbLocalPath
            // 
            this.tbLocalPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLocalPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbLocalPath.Location = new System.Drawing.Point(62, 48);
            this.tbLocalPath.Name = "tbLocalPath";
            this.tbLocalPath.Size = new System.Drawing.Size(302, 20);
            this.tbLocalPath.TabIndex = 20;
            // 
            // tbEditor
            // 
            this.tbEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbEditor.Location = new System.Drawing.Point(62, 24);
            this.tbEditor.Name = "tbEditor";
            this.tbEditor.Size = new System.Drawing.Size(302, 20);
            this.tbEditor.TabIndex = 19;
            this.tbEditor.Text = "notepad.exe";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(8, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 20);
            this.label3.TabIndex = 18;
            this.label3.Text = "Path:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(8, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 20);
            this.label2.TabIndex = 16;
            this.label2.Text = "Editor:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(8, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(136, 20);
            this.label4.TabIndex = 22;
            this.label4.Text = "Parameter Separator:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bBrowseEditor
            // 
            this.bBrowseEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bBrowseEditor.BackColor = System.Drawing.SystemColors.Control;
            this.bBrowseEditor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bBrowseEditor.Location = new System.Drawing.Point(372, 24);
			this.bBrowseEditor.Name = "bBrowseEditor";
			this.bBrowseEditor.Size = new System.Drawing.Size(24, 20);
			this.bBrowseEditor.TabIndex = 16;
			this.bBrowseEditor.Text = "...";
			this.bBrowseEditor.UseVisualStyleBackColor = false;
			this.bBrowseEditor.Click += new System.EventHandler(this.bBrowseEditor_Click);
            // 
            // tpSpellCheck
            // 
            this.tpSpellCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tpSpellCheck.BackColor = System.Drawing.Color.Transparent;
            this.tpSpellCheck.Controls.Add(this.cbDoSpellCheck);
            this.tpSpellCheck.Controls.Add(this.gbSpellcheck);
            this.tpSpellCheck.Controls.Add(this.gbSmartSense);
            this.tpSpellCheck.Location = new System.Drawing.Point(4, 40);
            this.tpSpellCheck.Name = "tpSpellCheck";
            this.tpSpellCheck.Size = new System.Drawing.Size(416, 303);
            this.tpSpellCheck.TabIndex = 7;
            this.tpSpellCheck.Text = "Spell Checker";
            this.tpSpellCheck.ToolTipText = "Spell Checker";
            // 
            // cbDoSpellCheck
            // 
            this.cbDoSpellCheck.BackColor = System.Drawing.Color.Transparent;
            this.cbDoSpellCheck.Location = new System.Drawing.Point(16, 3);
            this.cbDoSpellCheck.Name = "cbDoSpellCheck";
            this.cbDoSpellCheck.Size = new System.Drawing.Size(224, 24);
            this.cbDoSpellCheck.TabIndex = 13;
            this.cbDoSpellCheck.Text = "Enable Spell Checking";
            this.cbDoSpellCheck.UseVisualStyleBackColor = false;
            this.cbDoSpellCheck.CheckedChanged += new System.EventHandler(this.cbDoSpellCheck_CheckedChanged);
            // 
            // gbSpellcheck
            // 
            this.gbSpellcheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSpellcheck.BackColor = System.Drawing.Color.Transparent;
            this.gbSpellcheck.Controls.Add(this.cbIgnoreMetaText);
            this.gbSpellcheck.Controls.Add(this.cbIgnoreWordsWithNumbers);
            this.gbSpellcheck.Controls.Add(this.bAdvancedSpellCheck);
            this.gbSpellcheck.Controls.Add(this.cbCheckMixed);
            this.gbSpellcheck.Controls.Add(this.cbIgnoreProper);
            this.gbSpellcheck.Controls.Add(this.cbIgnoreAcronyms);
            this.gbSpellcheck.Controls.Add(this.cbCheckDouble);
            this.gbSpellcheck.Controls.Add(this.cbIgnoreFilenames);
            this.gbSpellcheck.Controls.Add(this.cbIgnoreEmail);
            this.gbSpellcheck.Location = new System.Drawing.Point(8, 33);
            this.gbSpellcheck.Name = "gbSpellcheck";
            this.gbSpellcheck.Size = new System.Drawing.Size(404, 155);
            this.gbSpellcheck.TabIndex = 11;
            this.gbSpellcheck.TabStop = false;
            this.gbSpellcheck.Text = "Spell Check Options";
            // 
            // cbIgnoreMetaText
            // 
            this.cbIgnoreMetaText.AutoSize = true;
            this.cbIgnoreMetaText.BackColor = System.Drawing.Color.Transparent;
            this.cbIgnoreMetaText.Location = new System.Drawing.Point(236, 72);
            this.cbIgnoreMetaText.Name = "cbIgnoreMetaText";
            this.cbIgnoreMetaText.Size = new System.Drawing.Size(102, 17);
            this.cbIgnoreMetaText.TabIndex = 9;
            this.cbIgnoreMetaText.Text = "Ignore meta text";
            this.cbIgnoreMetaText.UseVisualStyleBackColor = false;
            // 
            // cbIgnoreWordsWithNumbers
            // 
            this.cbIgnoreWordsWithNumbers.BackColor = System.Drawing.Color.Transparent;
            this.cbIgnoreWordsWithNumbers.Location = new System.Drawing.Point(8, 94);
            this.cbIgnoreWordsWithNumbers.Name = "cbIgnoreWordsWithNumbers";
            this.cbIgnoreWordsWithNumbers.Size = new System.Drawing.Size(227, 24);
            this.cbIgnoreWordsWithNumbers.TabIndex = 8;
            this.cbIgnoreWordsWithNumbers.Text = "Ignore words with numbers";
            this.cbIgnoreWordsWithNumbers.UseVisualStyleBackColor = false;
            // 
            // bAdvancedSpellCheck
            // 
            this.bAdvancedSpellCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bAdvancedSpellCheck.Location = new System.Drawing.Point(236, 120);
            this.bAdvancedSpellCheck.Name = "bAdvancedSpellCheck";
            this.bAdvancedSpellCheck.Size = new System.Drawing.Size(91, 23);
            this.bAdvancedSpellCheck.TabIndex = 7;
            this.bAdvancedSpellCheck.Text = "Advanced...";
            this.bAdvancedSpellCheck.UseVisualStyleBackColor = true;
            this.bAdvancedSpellCheck.Click += new System.EventHandler(this.bAdvancedSpellCheck_Click);
            // 
            // cbCheckMixed
            // 
            this.cbCheckMixed.BackColor = System.Drawing.Color.Transparent;
            this.cbCheckMixed.Location = new System.Drawing.Point(8, 42);
            this.cbCheckMixed.Name = "cbCheckMixed";
            this.cbCheckMixed.Size = new System.Drawing.Size(227, 24);
            this.cbCheckMixed.TabIndex = 2;
            this.cbCheckMixed.Text = "Flag mixed case";
            this.cbCheckMixed.UseVisualStyleBackColor = false;
            // 
            // cbIgnoreProper
            // 
            this.cbIgnoreProper.BackColor = System.Drawing.Color.Transparent;
            this.cbIgnoreProper.Location = new System.Drawing.Point(236, 42);
            this.cbIgnoreProper.Name = "cbIgnoreProper";
            this.cbIgnoreProper.Size = new System.Drawing.Size(166, 24);
            this.cbIgnoreProper.TabIndex = 5;
            this.cbIgnoreProper.Text = "Ignore proper names";
            this.cbIgnoreProper.UseVisualStyleBackColor = false;
            // 
            // cbIgnoreAcronyms
            // 
            this.cbIgnoreAcronyms.BackColor = System.Drawing.Color.Transparent;
            this.cbIgnoreAcronyms.Location = new System.Drawing.Point(236, 16);
            this.cbIgnoreAcronyms.Name = "cbIgnoreAcronyms";
            this.cbIgnoreAcronyms.Size = new System.Drawing.Size(162, 24);
            this.cbIgnoreAcronyms.TabIndex = 6;
            this.cbIgnoreAcronyms.Text = "Ignore acronyms";
            this.cbIgnoreAcronyms.UseVisualStyleBackColor = false;
            // 
            // cbCheckDouble
            // 
            this.cbCheckDouble.BackColor = System.Drawing.Color.Transparent;
            this.cbCheckDouble.Location = new System.Drawing.Point(8, 16);
            this.cbCheckDouble.Name = "cbCheckDouble";
            this.cbCheckDouble.Size = new System.Drawing.Size(227, 24);
            this.cbCheckDouble.TabIndex = 1;
            this.cbCheckDouble.Text = "Flag double words";
            this.cbCheckDouble.UseVisualStyleBackColor = false;
            // 
            // cbIgnoreFilenames
            // 
            this.cbIgnoreFilenames.BackColor = System.Drawing.Color.Transparent;
            this.cbIgnoreFilenames.Location = new System.Drawing.Point(8, 68);
            this.cbIgnoreFilenames.Name = "cbIgnoreFilenames";
            this.cbIgnoreFilenames.Size = new System.Drawing.Size(227, 24);
            this.cbIgnoreFilenames.TabIndex = 3;
            this.cbIgnoreFilenames.Text = "Ignore file and domain names";
            this.cbIgnoreFilenames.UseVisualStyleBackColor = false;
            // 
            // cbIgnoreEmail
            // 
            this.cbIgnoreEmail.BackColor = System.Drawing.Color.Transparent;
            this.cbIgnoreEmail.Location = new System.Drawing.Point(8, 120);
            this.cbIgnoreEmail.Name = "cbIgnoreEmail";
            this.cbIgnoreEmail.Size = new System.Drawing.Size(227, 24);
            this.cbIgnoreEmail.TabIndex = 4;
            this.cbIgnoreEmail.Text = "Ignore email addresses";
            this.cbIgnoreEmail.UseVisualStyleBackColor = false;
            // 
            // gbSmartSense
            // 
            this.gbSmartSense.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSmartSense.BackColor = System.Drawing.Color.Transparent;
            this.gbSmartSense.Controls.Add(this.panel2);
            this.gbSmartSense.Controls.Add(this.label1);
            this.gbSmartSense.Controls.Add(this.label6);
            this.gbSmartSense.Controls.Add(this.label7);
            this.gbSmartSense.Location = new System.Drawing.Point(8, 194);
            this.gbSmartSense.Name = "gbSmartSense";
            this.gbSmartSense.Size = new System.Drawing.Size(404, 94);
            this.gbSmartSense.TabIndex = 12;
            this.gbSmartSense.TabStop = false;
            this.gbSmartSense.Text = "SmartSense Options";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.tbSensitivity);
            this.panel2.Location = new System.Drawing.Point(8, 32);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(387, 40);
            this.panel2.TabIndex = 10;
            // 
            // tbSensitivity
            // 
            this.tbSensitivity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSensitivity.BackColor = System.Drawing.Color.White;
            this.tbSensitivity.LargeChange = 1;
            this.tbSensitivity.Location = new System.Drawing.Point(0, 0);
            this.tbSensitivity.Maximum = 5;
            this.tbSensitivity.Minimum = 2;
            this.tbSensitivity.Name = "tbSensitivity";
            this.tbSensitivity.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tbSensitivity.Size = new System.Drawing.Size(385, 45);
            this.tbSensitivity.TabIndex = 7;
            this.tbSensitivity.Value = 3;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 23);
            this.label1.TabIndex = 9;
            this.label1.Text = "Minimum";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(9, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(386, 16);
            this.label6.TabIndex = 8;
            this.label6.Text = "Sensitivity";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(279, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(117, 23);
            this.label7.TabIndex = 5;
            this.label7.Text = "Maximum";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tpWordCount
            // 
            this.tpWordCount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tpWordCount.Controls.Add(this.cbDoKeywordDensity);
            this.tpWordCount.Controls.Add(this.cbDoWordCount);
            this.tpWordCount.Controls.Add(this.gbKeywordDensity);
            this.tpWordCount.Controls.Add(this.gbWordCount);
            this.tpWordCount.Location = new System.Drawing.Point(4, 40);
            this.tpWordCount.Name = "tpWordCount";
            this.tpWordCount.Size = new System.Drawing.Size(416, 303);
            this.tpWordCount.TabIndex = 8;
            this.tpWordCount.Text = "Word Count";
            this.tpWordCount.ToolTipText = "Word Count";
            // 
            // cbDoKeywordDensity
            // 
            this.cbDoKeywordDensity.BackColor = System.Drawing.Color.Transparent;
            this.cbDoKeywordDensity.Location = new System.Drawing.Point(17, 137);
            this.cbDoKeywordDensity.Name = "cbDoKeywordDensity";
            this.cbDoKeywordDensity.Size = new System.Drawing.Size(288, 24);
            this.cbDoKeywordDensity.TabIndex = 18;
            this.cbDoKeywordDensity.Text = "Enable Keyword Density Analysis";
            this.cbDoKeywordDensity.UseVisualStyleBackColor = false;
            this.cbDoKeywordDensity.CheckedChanged += new System.EventHandler(this.cbDoKeywordDensity_CheckedChanged);
            // 
            // cbDoWordCount
            // 
            this.cbDoWordCount.BackColor = System.Drawing.Color.Transparent;
            this.cbDoWordCount.Location = new System.Drawing.Point(16, 3);
            this.cbDoWordCount.Name = "cbDoWordCount";
            this.cbDoWordCount.Size = new System.Drawing.Size(224, 24);
            this.cbDoWordCount.TabIndex = 17;
            this.cbDoWordCount.Text = "Enable Word Counting";
            this.cbDoWordCount.UseVisualStyleBackColor = false;
            this.cbDoWordCount.CheckedChanged += new System.EventHandler(this.cbDoWordCount_CheckedChanged);
            // 
            // gbKeywordDensity
            // 
            this.gbKeywordDensity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbKeywordDensity.BackColor = System.Drawing.Color.Transparent;
            this.gbKeywordDensity.Controls.Add(this.label13);
            this.gbKeywordDensity.Controls.Add(this.nudDensityWordLen);
            this.gbKeywordDensity.Controls.Add(this.nudMaxPhraseLen);
            this.gbKeywordDensity.Controls.Add(this.nudMinDensity);
            this.gbKeywordDensity.Controls.Add(this.label8);
            this.gbKeywordDensity.Controls.Add(this.label10);
            this.gbKeywordDensity.Controls.Add(this.label9);
            this.gbKeywordDensity.Location = new System.Drawing.Point(8, 167);
            this.gbKeywordDensity.Name = "gbKeywordDensity";
            this.gbKeywordDensity.Size = new System.Drawing.Size(404, 111);
            this.gbKeywordDensity.TabIndex = 16;
            this.gbKeywordDensity.TabStop = false;
            this.gbKeywordDensity.Text = "Keyword Density Options";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(224, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 20);
            this.label13.TabIndex = 18;
            this.label13.Text = "(words)";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudDensityWordLen
            // 
            this.nudDensityWordLen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudDensityWordLen.Location = new System.Drawing.Point(184, 78);
            this.nudDensityWordLen.Name = "nudDensityWordLen";
            this.nudDensityWordLen.Size = new System.Drawing.Size(40, 20);
            this.nudDensityWordLen.TabIndex = 8;
            this.nudDensityWordLen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudDensityWordLen.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // nudMaxPhraseLen
            // 
            this.nudMaxPhraseLen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudMaxPhraseLen.Location = new System.Drawing.Point(184, 24);
            this.nudMaxPhraseLen.Name = "nudMaxPhraseLen";
            this.nudMaxPhraseLen.Size = new System.Drawing.Size(40, 20);
            this.nudMaxPhraseLen.TabIndex = 4;
            this.nudMaxPhraseLen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudMaxPhraseLen.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // nudMinDensity
            // 
            this.nudMinDensity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudMinDensity.DecimalPlaces = 1;
            this.nudMinDensity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudMinDensity.Location = new System.Drawing.Point(184, 51);
            this.nudMinDensity.Name = "nudMinDensity";
            this.nudMinDensity.Size = new System.Drawing.Size(40, 20);
            this.nudMinDensity.TabIndex = 6;
            this.nudMinDensity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudMinDensity.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(6, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(174, 20);
            this.label8.TabIndex = 9;
            this.label8.Text = "Word Length Threshold:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(6, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(172, 20);
            this.label10.TabIndex = 5;
            this.label10.Text = "Max. Phrase Length:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(6, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(172, 20);
            this.label9.TabIndex = 7;
            this.label9.Text = "Minimum Density (%):";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbWordCount
            // 
            this.gbWordCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbWordCount.BackColor = System.Drawing.Color.Transparent;
            this.gbWordCount.Controls.Add(this.cbIncludeMetaWords);
            this.gbWordCount.Controls.Add(this.cbIncludeMixedWords);
            this.gbWordCount.Controls.Add(this.cbIncludeNumbers);
            this.gbWordCount.Controls.Add(this.nudMinWordLen);
            this.gbWordCount.Controls.Add(this.label11);
            this.gbWordCount.Location = new System.Drawing.Point(8, 33);
            this.gbWordCount.Name = "gbWordCount";
            this.gbWordCount.Size = new System.Drawing.Size(404, 98);
            this.gbWordCount.TabIndex = 15;
            this.gbWordCount.TabStop = false;
            this.gbWordCount.Text = "Word Count Options";
            // 
            // cbIncludeMetaWords
            // 
            this.cbIncludeMetaWords.BackColor = System.Drawing.Color.Transparent;
            this.cbIncludeMetaWords.Location = new System.Drawing.Point(9, 43);
            this.cbIncludeMetaWords.Name = "cbIncludeMetaWords";
            this.cbIncludeMetaWords.Size = new System.Drawing.Size(229, 24);
            this.cbIncludeMetaWords.TabIndex = 4;
            this.cbIncludeMetaWords.Text = "Include Words in Meta Text";
            this.cbIncludeMetaWords.UseVisualStyleBackColor = false;
            // 
            // cbIncludeMixedWords
            // 
            this.cbIncludeMixedWords.BackColor = System.Drawing.Color.Transparent;
            this.cbIncludeMixedWords.Location = new System.Drawing.Point(9, 19);
            this.cbIncludeMixedWords.Name = "cbIncludeMixedWords";
            this.cbIncludeMixedWords.Size = new System.Drawing.Size(229, 24);
            this.cbIncludeMixedWords.TabIndex = 1;
            this.cbIncludeMixedWords.Text = "Include Words with Numbers";
            this.cbIncludeMixedWords.UseVisualStyleBackColor = false;
            // 
            // cbIncludeNumbers
            // 
            this.cbIncludeNumbers.BackColor = System.Drawing.Color.Transparent;
            this.cbIncludeNumbers.Location = new System.Drawing.Point(258, 19);
            this.cbIncludeNumbers.Name = "cbIncludeNumbers";
            this.cbIncludeNumbers.Size = new System.Drawing.Size(144, 24);
            this.cbIncludeNumbers.TabIndex = 0;
            this.cbIncludeNumbers.Text = "Include Numbers";
            this.cbIncludeNumbers.UseVisualStyleBackColor = false;
            // 
            // nudMinWordLen
            // 
            this.nudMinWordLen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudMinWordLen.Location = new System.Drawing.Point(158, 70);
            this.nudMinWordLen.Name = "nudMinWordLen";
            this.nudMinWordLen.Size = new System.Drawing.Size(40, 20);
            this.nudMinWordLen.TabIndex = 2;
            this.nudMinWordLen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudMinWordLen.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(5, 70);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(173, 20);
            this.label11.TabIndex = 3;
            this.label11.Text = "Word Length Threshold:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpCrawlerOptions
            // 
            this.tpCrawlerOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tpCrawlerOptions.Controls.Add(this.groupBox6);
            this.tpCrawlerOptions.Location = new System.Drawing.Point(4, 40);
            this.tpCrawlerOptions.Name = "tpCrawlerOptions";
            this.tpCrawlerOptions.Size = new System.Drawing.Size(416, 303);
            this.tpCrawlerOptions.TabIndex = 9;
            this.tpCrawlerOptions.Text = "Crawler Options";
            this.tpCrawlerOptions.ToolTipText = "Crawler Options";
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.BackColor = System.Drawing.Color.Transparent;
            this.groupBox6.Controls.Add(this.cbDoLinkCheck);
            this.groupBox6.Controls.Add(this.cbParseJavaScript);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.nudLinkDepth);
            this.groupBox6.Controls.Add(this.label15);
            this.groupBox6.Controls.Add(this.crawlerOptions1);
            this.groupBox6.Controls.Add(this.cbIgnoreInvalidRelativeURLs);
            this.groupBox6.Location = new System.Drawing.Point(6, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(404, 204);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Crawler Options";
            // 
            // cbDoLinkCheck
            // 
            this.cbDoLinkCheck.BackColor = System.Drawing.Color.Transparent;
            this.cbDoLinkCheck.Location = new System.Drawing.Point(8, 143);
            this.cbDoLinkCheck.Name = "cbDoLinkCheck";
            this.cbDoLinkCheck.Size = new System.Drawing.Size(224, 24);
            this.cbDoLinkCheck.TabIndex = 9;
            this.cbDoLinkCheck.Text = "Enable Link Checking";
            this.cbDoLinkCheck.UseVisualStyleBackColor = false;
            this.cbDoLinkCheck.CheckedChanged += new System.EventHandler(this.cbDoLinkCheck_CheckedChanged);
            // 
            // cbParseJavaScript
            // 
            this.cbParseJavaScript.BackColor = System.Drawing.Color.Transparent;
            this.cbParseJavaScript.Location = new System.Drawing.Point(8, 116);
            this.cbParseJavaScript.Name = "cbParseJavaScript";
            this.cbParseJavaScript.Size = new System.Drawing.Size(243, 24);
            this.cbParseJavaScript.TabIndex = 5;
            this.cbParseJavaScript.Text = "Process Links in JavaScript";
            this.cbParseJavaScript.UseVisualStyleBackColor = false;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(210, 90);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(147, 20);
            this.label16.TabIndex = 3;
            this.label16.Text = "(0 = no limit)";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudLinkDepth
            // 
            this.nudLinkDepth.Location = new System.Drawing.Point(132, 90);
            this.nudLinkDepth.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudLinkDepth.Name = "nudLinkDepth";
            this.nudLinkDepth.Size = new System.Drawing.Size(72, 20);
            this.nudLinkDepth.TabIndex = 2;
            this.nudLinkDepth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(8, 90);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(124, 20);
            this.label15.TabIndex = 1;
            this.label15.Text = "Max Link Depth:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // crawlerOptions1
            // 
            this.crawlerOptions1.BackColor = System.Drawing.Color.Transparent;
            this.crawlerOptions1.Location = new System.Drawing.Point(8, 16);
            this.crawlerOptions1.Name = "crawlerOptions1";
            this.crawlerOptions1.Size = new System.Drawing.Size(287, 72);
            this.crawlerOptions1.TabIndex = 0;
            // 
            // cbIgnoreInvalidRelativeURLs
            // 
            this.cbIgnoreInvalidRelativeURLs.BackColor = System.Drawing.Color.Transparent;
            this.cbIgnoreInvalidRelativeURLs.Location = new System.Drawing.Point(8, 170);
            this.cbIgnoreInvalidRelativeURLs.Name = "cbIgnoreInvalidRelativeURLs";
            this.cbIgnoreInvalidRelativeURLs.Size = new System.Drawing.Size(361, 28);
            this.cbIgnoreInvalidRelativeURLs.TabIndex = 4;
            this.cbIgnoreInvalidRelativeURLs.Text = "Ignore Invalid Relative Path Errors";
            this.cbIgnoreInvalidRelativeURLs.UseVisualStyleBackColor = false;
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bCancel.Location = new System.Drawing.Point(280, 363);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(72, 23);
            this.bCancel.TabIndex = 3;
            this.bCancel.Text = "Cancel";
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Controls.Add(this.bOK);
            this.panel1.Controls.Add(this.bCancel);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(442, 395);
            this.panel1.TabIndex = 4;
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bOK.Location = new System.Drawing.Point(360, 363);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(72, 23);
            this.bOK.TabIndex = 2;
            this.bOK.Text = "OK";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // ProjectOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(442, 395);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Project Settings";
            this.tabControl1.ResumeLayout(false);
            this.tpGeneralOptions.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tpDomainAliases.ResumeLayout(false);
            this.tpAdditionalRootURLs.ResumeLayout(false);
            this.tpFileEditor.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tpSpellCheck.ResumeLayout(false);
            this.gbSpellcheck.ResumeLayout(false);
            this.gbSpellcheck.PerformLayout();
            this.gbSmartSense.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSensitivity)).EndInit();
            this.tpWordCount.ResumeLayout(false);
            this.gbKeywordDensity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudDensityWordLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPhraseLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinDensity)).EndInit();
            this.gbWordCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudMinWordLen)).EndInit();
            this.tpCrawlerOptions.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudLinkDepth)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #region Event Handlers

		/// <summary>
		/// ReadUIValues runs before DialogResult is set. If it throws, for example because
		/// char.Parse gets an empty separator, the dialog is not closed by this handler.
		/// </summary>
		private void bOK_Click(object sender, System.EventArgs e)
		{
			ReadUIValues();
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Writes nothing back. Edits made in the controls are discarded, but ExcludedCSSClasses
		/// may already have been changed through the Advanced button.
		/// </summary>
		private void bCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
        #endregion
        #region Utility Functions
        /// <summary>
        /// This mirrors the constructor field by field, so a new setting needs a line in both
        /// places to survive a round trip. Values from hidden master-mode tabs are written back as
        /// well.
        /// </summary>
        private void ReadUIValues()
        {
            // char.Parse needs exactly one character. MaxLength keeps typed input to at most one,
            // so only empty text reaches this line invalid, and it throws FormatException.
            currentProject.ParamSeperator = char.Parse(tbParameterSeperator.Text);
            currentProject.Editor = tbEditor.Text;
            currentProject.LocalPath = tbLocalPath.Text;
            currentProject.DefaultFilename = tbDefaultFilename.Text;
            currentProject.CrawlerDelay = crawlerOptions1.CrawlerDelay;
            currentProject.CrawlerTimeout = crawlerOptions1.CrawlerTimeout;
            currentProject.UserAgent = crawlerOptions1.UserAgent;
            currentProject.CrawlerProcessJavaScript = cbParseJavaScript.Checked;
            currentProject.CheckDoubleWords = cbCheckDouble.Checked;
            currentProject.CheckMixedCase = cbCheckMixed.Checked;
            currentProject.IgnoreFilenames = cbIgnoreFilenames.Checked;
            currentProject.IgnoreProperNames = cbIgnoreProper.Checked;
            currentProject.IgnoreEmailAddresses = cbIgnoreEmail.Checked;
            currentProject.IgnoreAcronyms = cbIgnoreAcronyms.Checked;
            // The slider cannot hold anything outside 2..5, so the stored sensitivity always lands
            // in that range.
            currentProject.SSSensitivity = tbSensitivity.Value;
            currentProject.WordCountIncludeMixed = cbIncludeMixedWords.Checked;
            currentProject.WordCountIncludeNumbers = cbIncludeNumbers.Checked;
            // Convert.ToInt32 on a decimal rounds to the nearest integer. These controls show no
            // decimal places, so their values are whole numbers already.
            currentProject.WordCountThreshold = Convert.ToInt32(nudMinWordLen.Value);
            currentProject.WordCountIncludeMeta = cbIncludeMetaWords.Checked;
            currentProject.MaxKeyPhraseLength = Convert.ToInt32(nudMaxPhraseLen.Value);
            // Converts back to double, matching the Convert.ToDecimal used on load.
            currentProject.MinimumWordDensity = Convert.ToDouble(nudMinDensity.Value);
            currentProject.MinDensityWordLen = Convert.ToInt32(nudDensityWordLen.Value);
            currentProject.SaveResults = cbSaveResults.Checked;
            // Domain aliases and additional root URLs are read from the adder controls even when
            // their tabs were removed in master mode.
            currentProject.DomainAliases = domainAliasAdder1.Aliases;
            currentProject.AdditionalRootURLs = rootURLAdder1.AdditionalRootURLs;
            currentProject.CustomDictionaryFilename = tbCustomDic.Text;
            currentProject.HideCheckedResults = cbHideCheckedResults.Checked;
            currentProject.AddWordsAlert = cbAddWordsAlert.Checked;
            currentProject.MaxLinkDepth = Convert.ToInt32(nudLinkDepth.Value);
            currentProject.IgnoreInvalidRelativeURLs = cbIgnoreInvalidRelativeURLs.Checked;
            currentProject.DoSpellCheck = cbDoSpellCheck.Checked;
            currentProject.DoLinkCheck = cbDoLinkCheck.Checked;
            currentProject.DoWordCount = cbDoWordCount.Checked;
            currentProject.DoWordDensity = cbDoKeywordDensity.Checked;
            currentProject.SpellCheckIgnoreMetaSpellCheck = cbIgnoreMetaText.Checked;
            currentProject.SpellCheckIgnoreWordsWithNumbers = cbIgnoreWordsWithNumbers.Checked;
        }

        #endregion

        /// <summary>
        /// Picks the local site folder. The folder dialog is shown with this form as owner, and
        /// cancelling it leaves the path text unchanged.
        /// </summary>
        private void xpButton2_Click(object sender, System.EventArgs e)
        {
            if (fbdLocalPath.ShowDialog(this) == DialogResult.OK)
            {
                tbLocalPath.Text = fbdLocalPath.SelectedPath;
            }
        }

        /// <summary>
        /// Filters to .exe files; the chosen full path replaces the editor text.
        /// </summary>
        private void bBrowseEditor_Click(object sender, System.EventArgs e)
        {
            if (ofdEditor.ShowDialog() == DialogResult.OK)
            {
                tbEditor.Text = ofdEditor.FileName;
            }
        }

        /// <summary>
        /// Because MaxLength is 1, only an empty box fails this check. The warning moves focus back
        /// to the box but does not clear or fix its text.
        /// </summary>
        private void tbParameterSeperator_Leave(object sender, System.EventArgs e)
        {
            if (tbParameterSeperator.Text.Length != 1)
            {
                MessageBox.Show("You must specify a parameter seperator.", "Invalid Parameter Seperator",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbParameterSeperator.Focus();
            }
        }

        /// <summary>
        /// Accepts .dic, .txt or any file, and stores the full chosen path as the custom
        /// dictionary.
        /// </summary>
        private void bDicBrowse_Click(object sender, System.EventArgs e)
        {
            if (ofdDictionary.ShowDialog() == DialogResult.OK)
            {
                tbCustomDic.Text = ofdDictionary.FileName;
            }
        }

        /// <summary>
        /// Resets the dictionary path to Custom.dic inside Globals.COMMON_APP_DIR, built with
        /// Path.Combine.
        /// </summary>
        private void bDefaultDic_Click(object sender, System.EventArgs e)
        {
            tbCustomDic.Text = System.IO.Path.Combine(Quavitix.InSite.Lib.Globals.COMMON_APP_DIR, "Custom.dic");
        }

        /// <summary>
        /// One checkbox drives both the spell-check and SmartSense groups, keeping them in step
        /// with the same rule the constructor applies.
        /// </summary>
        private void cbDoSpellCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            gbSmartSense.Enabled = gbSpellcheck.Enabled = cbDoSpellCheck.Checked;
        }

        /// <summary>
        /// Keeps the word-count group enabled only while word counting is checked.
        /// </summary>
        private void cbDoWordCount_CheckedChanged(object sender, System.EventArgs e)
        {
            gbWordCount.Enabled = cbDoWordCount.Checked;
        }

        /// <summary>
        /// Keeps the keyword-density group enabled only while density analysis is checked.
        /// </summary>
        private void cbDoKeywordDensity_CheckedChanged(object sender, System.EventArgs e)
        {
            gbKeywordDensity.Enabled = cbDoKeywordDensity.Checked; 
        }

        /// <summary>
        /// Only the relative-URL option depends on link checking; the other crawler settings stay
        /// editable.
        /// </summary>
        private void cbDoLinkCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            cbIgnoreInvalidRelativeURLs.Enabled = cbDoLinkCheck.Checked;
        }

        private void bAdvancedSpellCheck_Click(object sender, System.EventArgs e)
        {
            // The sub-dialog starts from the project's current excluded CSS classes. On OK its
            // result is assigned straight to the project, without going through ReadUIValues, so
            // it persists even if this dialog is cancelled.
            AdvancedSpellCheckOptions dlg = new AdvancedSpellCheckOptions(currentProject.ExcludedCSSClasses);
            if (dlg.ShowDialog() == DialogResult.OK)
                currentProject.ExcludedCSSClasses = dlg.ExcludedCSSClasses;
        }
	}
}
