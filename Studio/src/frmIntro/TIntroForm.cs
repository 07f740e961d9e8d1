/*
 * A welcome window: a left menu of three clickable labels switches a tab control between a welcome
 * page, a help page and a video-tutorials page, and a tip panel shows one of a fixed set of tips.
 * The constructor builds the layout, loads the "show at startup" flag from
 * frmMain.Unit.RegistryStore into the checkbox, fills the tip list and picks a random tip. Closing
 * the form writes the flag back. The menu handlers share HighlightMenuItem and ResetMenuItem,
 * which recolor the menu and retitle the banner shown on every page. Help links open topics in the
 * help file named by frmMain.Unit.TDEdition, and the other links pass web addresses to
 * frmMain.Unit.OpenURL.
 */
using System;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Types;
using SteepValley.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace frmIntro
{
	/// <summary>
	/// Nested FormFactory lets callers create this form through a class reference instead of
	/// calling the constructor directly.
	/// </summary>
	public class TIntroForm : Form
	{
		/// <summary>
		/// Owns the ToolTip created in InitializeComponent and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

	    private XPGradientPanel panelSeparator4;
	    private XPGradientPanel panelSeparator3;
	    private XPGradientPanel panelBanner;
	    private global::System.Windows.Forms.Label lblIntro;
	    private global::System.Windows.Forms.Panel panelSeparator2;
	    private global::System.Windows.Forms.Label lblSubIntro;
	    private global::System.Windows.Forms.Panel panelMenu;
	    private XPGradientPanel panelSeparator1;
	    private global::System.Windows.Forms.Panel panelWelcome;
	    private global::System.Windows.Forms.Panel panelGettingStarted;
	    private global::System.Windows.Forms.Panel panelTutorials;
	    private global::System.Windows.Forms.Label linkWelcome;
	    private global::System.Windows.Forms.Label linkGettingStarted;
	    private global::System.Windows.Forms.Label linkTutorials;
	    /// <summary>
	    /// Holds the three pages; only the menu click handlers change SelectedTab.
	    /// </summary>
	    private global::Infragistics.Win.UltraWinTabControl.UltraTabControl
	        ultraTabControl1;
	    /// <summary>
	    /// Holds panelTipOfTheDay, panelTipSeparator and lblBanner as shared controls, so they
	    /// appear on whichever page is selected; that is why a banner text set by HighlightMenuItem
	    /// shows on every page.
	    /// </summary>
	    private global::Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage
	        pageShared;
	    private XPGradientPanel panelTipSeparator;
	    private XPGradientPanel panelTipOfTheDay;
	    private global::Infragistics.Win.UltraWinTabControl.UltraTabPageControl
	        pageWelcome;
	    private global::System.Windows.Forms.Label lblTipOfTheDay;
	    private global::System.Windows.Forms.PictureBox imgTipOfTheDay;
	    private global::System.Windows.Forms.Label lblDidYouKnow;
	    private global::System.Windows.Forms.Label lblTip;
	    private global::System.Windows.Forms.LinkLabel linkNextTip;
	    private global::System.Windows.Forms.Label lblBanner;
	    private XPGradientPanel panelFooter;
	    private global::System.Windows.Forms.Label lblFooter;
	    /// <summary>
	    /// Checked means the window should not appear at startup; the stored setting is the
	    /// negation of this value.
	    /// </summary>
	    private global::System.Windows.Forms.CheckBox
	        btnCheckDoNoTShow;
	    private global::System.Windows.Forms.Panel panelDoNotShow;
	    private global::System.Windows.Forms.ToolTip toolTip;
	    private global::System.Windows.Forms.Panel panelSeparator5;
	    private XPCaption linkHomePage;
	    private XPWatermark WelcomeWatermark;
	    private global::Infragistics.Win.UltraWinTabControl.UltraTabPageControl
	        pageHelp;
	    private XPWatermark HelpWatermark;
	    private global::Infragistics.Win.UltraWinTabControl.UltraTabPageControl
	        pageTutorials;
	    private XPWatermark TutorialsWatermark;
	    private XPCaption lblIntroduction;
	    private XPCaption lblInfo1;
	    private XPCaption lblInfo2;
	    private XPCaption lblInfo3;
	    private XPCaption lblInfo4;
	    private XPCaption lblInfo5;
	    private XPCaption lblInfo6;
	    private XPCaption lblInfo7;
	    private XPCaption lblInfo8;
	    private XPCaption linkShowReadMe;
	    private XPCaption lblInfo10;
	    private XPCaption linkGoToGettingStarted;
	    private XPCaption lblInfo11;
	    private XPCaption linkGoToTutorials;
	    private XPCaption lineInfo4;
	    private XPCaption lineInfo5;
	    private XPCaption lineInfo6;
	    private XPCaption captionTutorial1;
	    private XPGradientPanel lineTutorial1;
	    private global::System.Windows.Forms.PictureBox imgTutorial1;
	    private global::System.Windows.Forms.Label lblInfoTutorial1;
	    private global::System.Windows.Forms.Label lblInfoTutorial2;
	    private global::System.Windows.Forms.PictureBox imgTutorial3;
	    private XPGradientPanel lineTutorial2;
	    private XPCaption linkTutorial2;
	    private global::System.Windows.Forms.Label lblInfoTutorial3;
	    private global::System.Windows.Forms.PictureBox imgTutorial2;
	    private XPGradientPanel lineTutorial3;
	    private XPCaption linkTutorial3;
	    private global::System.Windows.Forms.Label lblInfoTutorial4;
	    private global::System.Windows.Forms.PictureBox imgTutorial4;
	    private XPGradientPanel lineTutorial4;
	    private XPCaption linkTutorial4;
	    private XPGradientPanel lineIntroduction2;
	    private XPGradientPanel lineIntroduction;
	    private XPCaption captionIntroduction;
	    private XPCaption lineInfo3;
	    private XPCaption lineInfo2;
	    private XPCaption lineInfo1;
	    private XPLinkedLabelIcon linkHelpIntroduction;
	    private XPLinkedLabelIcon linkHelpCommonTasks;
	    private XPGradientPanel lineCommonTasks;
	    private XPCaption captionCommonTasks;
	    private XPGradientPanel paneSeparator4;
	    private XPGradientPanel panelSeparator6;
	    private XPLinkedLabelIcon linkHelpOpenDictionary;
	    private XPLinkedLabelIcon linkHelpTranslating1;
	    private XPLinkedLabelIcon linkHelpTranslating2;
	    private XPCaption captionMisc;
	    private XPCaption lineInfo7;
	    private XPCaption lineInfo8;
	    private XPCaption lineInfo9;
	    private XPLinkedLabelIcon linkHelpEditDictionary;
	    private XPGradientPanel lineMisc;
	    private XPLinkedLabelIcon linkHelpFAQ;
	    private XPLinkedLabelIcon linkHelpODG;
	    private XPGradientPanel panelSeparator7;
	    private XPGradientPanel panelSeparator8;
	    private XPGradientPanel lineHelpContents;
	    private XPCaption captionHelpContents;
	    private XPLinkedLabelIcon linkHelpContents;
	    /// <summary>
	    /// Created and filled in the constructor and freed in Dispose; ShowCurrentTip reads from
	    /// it.
	    /// </summary>
	    internal Borland.Vcl.Classes.TStringList tips;
	    /// <summary>
	    /// Kept in 0..tips.Count-1; set randomly in the constructor and wrapped by
	    /// linkNextTip_LinkClicked.
	    /// </summary>
	    internal int tipIndex;
	    /// <summary>
	    /// Must be assigned by the caller before the form loads, because TIntroForm_Load copies it
	    /// onto the nine help links.
	    /// </summary>
	    public Icon HelpIcon;

		/// <summary>
		/// Builds every control. The help and tutorial pages and the shared page start at
		/// (-10000,-10000), which keeps them off the visible area until the tab control places
		/// them. KeyPreview is turned on near the end so TIntroForm_KeyDown sees F1 before the
		/// focused control does. The welcome menu panel keeps its white designer colors, which
		/// matches the highlighted state the constructor assumes.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TIntroForm));
			Infragistics.Win.UltraWinTabControl.UltraTab tabTutorials;
			Infragistics.Win.UltraWinTabControl.UltraTab tabHelp;
			Infragistics.Win.UltraWinTabControl.UltraTab tabWelcome;
			Infragistics.Win.Appearance clientAppearance = new Infragistics.Win.Appearance();
			tabWelcome = new Infragistics.Win.UltraWinTabControl.UltraTab();
			tabHelp = new Infragistics.Win.UltraWinTabControl.UltraTab();
			tabTutorials = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.pageWelcome = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.lineInfo9 = new XPCaption();
			this.lineInfo8 = new XPCaption();
			this.lineInfo7 = new XPCaption();
			this.lineIntroduction2 = new XPGradientPanel();
			this.linkGoToTutorials = new XPCaption();
			this.lblInfo11 = new XPCaption();
			this.lblInfo10 = new XPCaption();
			this.linkGoToGettingStarted = new XPCaption();
			this.linkShowReadMe = new XPCaption();
			this.lblInfo8 = new XPCaption();
			this.lblInfo7 = new XPCaption();
			this.lblInfo6 = new XPCaption();
			this.lblInfo5 = new XPCaption();
			this.lblInfo4 = new XPCaption();
			this.lblInfo3 = new XPCaption();
			this.lblInfo2 = new XPCaption();
			this.lblInfo1 = new XPCaption();
			this.lblIntroduction = new XPCaption();
			this.WelcomeWatermark = new XPWatermark();
			this.pageHelp = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.linkHelpOpenDictionary = new XPLinkedLabelIcon();
			this.linkHelpContents = new XPLinkedLabelIcon();
			this.lineHelpContents = new XPGradientPanel();
			this.captionHelpContents = new XPCaption();
			this.panelSeparator8 = new XPGradientPanel();
			this.panelSeparator7 = new XPGradientPanel();
			this.linkHelpODG = new XPLinkedLabelIcon();
			this.linkHelpFAQ = new XPLinkedLabelIcon();
			this.lineMisc = new XPGradientPanel();
			this.captionMisc = new XPCaption();
			this.linkHelpEditDictionary = new XPLinkedLabelIcon();
			this.linkHelpTranslating2 = new XPLinkedLabelIcon();
			this.linkHelpTranslating1 = new XPLinkedLabelIcon();
			this.lineCommonTasks = new XPGradientPanel();
			this.captionCommonTasks = new XPCaption();
			this.linkHelpCommonTasks = new XPLinkedLabelIcon();
			this.linkHelpIntroduction = new XPLinkedLabelIcon();
			this.lineInfo3 = new XPCaption();
			this.lineInfo2 = new XPCaption();
			this.lineInfo1 = new XPCaption();
			this.lineIntroduction = new XPGradientPanel();
			this.captionIntroduction = new XPCaption();
			this.HelpWatermark = new XPWatermark();
			this.pageTutorials = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panelSeparator6 = new XPGradientPanel();
			this.paneSeparator4 = new XPGradientPanel();
			this.lblInfoTutorial4 = new global::System.Windows.Forms.Label();
			this.imgTutorial4 = new PictureBox();
			this.lineTutorial4 = new XPGradientPanel();
			this.linkTutorial4 = new XPCaption();
			this.lblInfoTutorial3 = new global::System.Windows.Forms.Label();
			this.imgTutorial2 = new PictureBox();
			this.lineTutorial3 = new XPGradientPanel();
			this.linkTutorial3 = new XPCaption();
			this.lblInfoTutorial2 = new global::System.Windows.Forms.Label();
			this.imgTutorial3 = new PictureBox();
			this.lineTutorial2 = new XPGradientPanel();
			this.linkTutorial2 = new XPCaption();
			this.lblInfoTutorial1 = new global::System.Windows.Forms.Label();
			this.imgTutorial1 = new PictureBox();
			this.lineTutorial1 = new XPGradientPanel();
			this.captionTutorial1 = new XPCaption();
			this.lineInfo6 = new XPCaption();
			this.lineInfo5 = new XPCaption();
			this.lineInfo4 = new XPCaption();
			this.TutorialsWatermark = new XPWatermark();
			this.panelTipOfTheDay = new XPGradientPanel();
			this.linkNextTip = new LinkLabel();
			this.imgTipOfTheDay = new PictureBox();
			this.lblTip = new global::System.Windows.Forms.Label();
			this.lblDidYouKnow = new global::System.Windows.Forms.Label();
			this.lblTipOfTheDay = new global::System.Windows.Forms.Label();
			this.panelTipSeparator = new XPGradientPanel();
			this.lblBanner = new global::System.Windows.Forms.Label();
			this.linkHomePage = new XPCaption();
			this.panelSeparator4 = new XPGradientPanel();
			this.panelSeparator3 = new XPGradientPanel();
			this.panelBanner = new XPGradientPanel();
			this.lblSubIntro = new global::System.Windows.Forms.Label();
			this.lblIntro = new global::System.Windows.Forms.Label();
			this.panelSeparator2 = new global::System.Windows.Forms.Panel();
			this.panelFooter = new XPGradientPanel();
			this.lblFooter = new global::System.Windows.Forms.Label();
			this.panelSeparator1 = new XPGradientPanel();
			this.panelMenu = new global::System.Windows.Forms.Panel();
			this.panelSeparator5 = new global::System.Windows.Forms.Panel();
			this.panelDoNotShow = new global::System.Windows.Forms.Panel();
			this.btnCheckDoNoTShow = new CheckBox();
			this.panelTutorials = new global::System.Windows.Forms.Panel();
			this.linkTutorials = new global::System.Windows.Forms.Label();
			this.panelGettingStarted = new global::System.Windows.Forms.Panel();
			this.linkGettingStarted = new global::System.Windows.Forms.Label();
			this.panelWelcome = new global::System.Windows.Forms.Panel();
			this.linkWelcome = new global::System.Windows.Forms.Label();
			this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.pageShared = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.toolTip = new ToolTip(this.components);
			this.pageWelcome.SuspendLayout();
			this.pageHelp.SuspendLayout();
			this.pageTutorials.SuspendLayout();
			this.panelTipOfTheDay.SuspendLayout();
			this.panelBanner.SuspendLayout();
			this.panelFooter.SuspendLayout();
			this.panelMenu.SuspendLayout();
			this.panelDoNotShow.SuspendLayout();
			this.panelTutorials.SuspendLayout();
			this.panelGettingStarted.SuspendLayout();
			this.panelWelcome.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
			this.ultraTabControl1.SuspendLayout();
			this.pageShared.SuspendLayout();
			this.SuspendLayout();
			//
			// pageWelcome
			//
			this.pageWelcome.Controls.Add(this.linkShowReadMe);
			this.pageWelcome.Controls.Add(this.linkGoToGettingStarted);
			this.pageWelcome.Controls.Add(this.lineInfo9);
			this.pageWelcome.Controls.Add(this.lineInfo8);
			this.pageWelcome.Controls.Add(this.lineInfo7);
			this.pageWelcome.Controls.Add(this.lineIntroduction2);
			this.pageWelcome.Controls.Add(this.linkGoToTutorials);
			this.pageWelcome.Controls.Add(this.lblInfo11);
			this.pageWelcome.Controls.Add(this.lblInfo10);
			this.pageWelcome.Controls.Add(this.lblInfo8);
			this.pageWelcome.Controls.Add(this.lblInfo7);
			this.pageWelcome.Controls.Add(this.lblInfo6);
			this.pageWelcome.Controls.Add(this.lblInfo5);
			this.pageWelcome.Controls.Add(this.lblInfo4);
			this.pageWelcome.Controls.Add(this.lblInfo3);
			this.pageWelcome.Controls.Add(this.lblInfo2);
			this.pageWelcome.Controls.Add(this.lblInfo1);
			this.pageWelcome.Controls.Add(this.lblIntroduction);
			this.pageWelcome.Controls.Add(this.WelcomeWatermark);
			this.pageWelcome.Controls.Add(this.panelTipOfTheDay);
			this.pageWelcome.Controls.Add(this.panelTipSeparator);
			this.pageWelcome.Controls.Add(this.lblBanner);
			this.pageWelcome.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.pageWelcome.Location = new Point(0, 0);
			this.pageWelcome.Name = "pageWelcome";
			this.pageWelcome.Size = new Size(534, 469);
			//
			// lineInfo9
			//
			this.lineInfo9.AllowActive = false;
			this.lineInfo9.Cursor = Cursors.Default;
			this.lineInfo9.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lineInfo9.InactiveGradientHighColor = Color.White;
			this.lineInfo9.InactiveGradientLowColor = Color.White;
			this.lineInfo9.InactiveTextColor = Color.OliveDrab;
			this.lineInfo9.Location = new Point(392, 84);
			this.lineInfo9.Name = "lineInfo9";
			this.lineInfo9.Size = new Size(152, 24);
			this.lineInfo9.TabIndex = 27;
			this.lineInfo9.Text = "Develop Your Abilities.";
			//
			// lineInfo8
			//
			this.lineInfo8.AllowActive = false;
			this.lineInfo8.Cursor = Cursors.Default;
			this.lineInfo8.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lineInfo8.InactiveGradientHighColor = Color.White;
			this.lineInfo8.InactiveGradientLowColor = Color.White;
			this.lineInfo8.InactiveTextColor = Color.OliveDrab;
			this.lineInfo8.Location = new Point(416, 66);
			this.lineInfo8.Name = "lineInfo8";
			this.lineInfo8.Size = new Size(120, 24);
			this.lineInfo8.TabIndex = 26;
			this.lineInfo8.Text = "Learn Languages.";
			//
			// lineInfo7
			//
			this.lineInfo7.AllowActive = false;
			this.lineInfo7.Cursor = Cursors.Default;
			this.lineInfo7.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lineInfo7.InactiveGradientHighColor = Color.White;
			this.lineInfo7.InactiveGradientLowColor = Color.White;
			this.lineInfo7.InactiveTextColor = Color.OliveDrab;
			this.lineInfo7.Location = new Point(408, 48);
			this.lineInfo7.Name = "lineInfo7";
			this.lineInfo7.Size = new Size(120, 24);
			this.lineInfo7.TabIndex = 25;
			this.lineInfo7.Text = "Find and Translate.";
			//
			// lineIntroduction2
			//
			this.lineIntroduction2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.lineIntroduction2.BackColor = Color.FromArgb(166, 177, 85);
			this.lineIntroduction2.EndColor = Color.White;
			this.lineIntroduction2.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lineIntroduction2.Location = new Point(24, 136);
			this.lineIntroduction2.Name = "lineIntroduction2";
			this.lineIntroduction2.Size = new Size(488, 3);
			this.lineIntroduction2.StartColor = Color.FromArgb(166, 177, 85);
			this.lineIntroduction2.TabIndex = 23;
			//
			// linkGoToTutorials
			//
			this.linkGoToTutorials.AllowActive = false;
			this.linkGoToTutorials.Cursor = Cursors.Hand;
			this.linkGoToTutorials.Font = new Font("Arial", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(204)));
			this.linkGoToTutorials.InactiveGradientHighColor = Color.White;
			this.linkGoToTutorials.InactiveGradientLowColor = Color.White;
			this.linkGoToTutorials.InactiveTextColor = Color.RoyalBlue;
			this.linkGoToTutorials.Location = new Point(394, 296);
			this.linkGoToTutorials.Name = "linkGoToTutorials";
			this.linkGoToTutorials.Size = new Size(128, 24);
			this.linkGoToTutorials.TabIndex = 22;
			this.linkGoToTutorials.Text = "Video Tutorials page.";
			this.toolTip.SetToolTip(this.linkGoToTutorials, "Go to Video Tutorials page");
			this.linkGoToTutorials.Click += new EventHandler(this.linkTutorials_Click);
			//
			// lblInfo11
			//
			this.lblInfo11.AllowActive = false;
			this.lblInfo11.Cursor = Cursors.Default;
			this.lblInfo11.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfo11.InactiveGradientHighColor = Color.White;
			this.lblInfo11.InactiveGradientLowColor = Color.White;
			this.lblInfo11.InactiveTextColor = Color.Black;
			this.lblInfo11.Location = new Point(342, 296);
			this.lblInfo11.Name = "lblInfo11";
			this.lblInfo11.Size = new Size(64, 24);
			this.lblInfo11.TabIndex = 21;
			this.lblInfo11.Text = "or to the";
			//
			// lblInfo10
			//
			this.lblInfo10.AllowActive = false;
			this.lblInfo10.Cursor = Cursors.Default;
			this.lblInfo10.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfo10.InactiveGradientHighColor = Color.White;
			this.lblInfo10.InactiveGradientLowColor = Color.White;
			this.lblInfo10.InactiveTextColor = Color.Black;
			this.lblInfo10.Location = new Point(16, 296);
			this.lblInfo10.Name = "lblInfo10";
			this.lblInfo10.Size = new Size(216, 24);
			this.lblInfo10.TabIndex = 19;
			this.lblInfo10.Text = "Now if you are ready, head on to the";
			//
			// linkGoToGettingStarted
			//
			this.linkGoToGettingStarted.AllowActive = false;
			this.linkGoToGettingStarted.Cursor = Cursors.Hand;
			this.linkGoToGettingStarted.Font = new Font("Arial", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(204)));
			this.linkGoToGettingStarted.InactiveGradientHighColor = Color.White;
			this.linkGoToGettingStarted.InactiveGradientLowColor = Color.White;
			this.linkGoToGettingStarted.InactiveTextColor = Color.RoyalBlue;
			this.linkGoToGettingStarted.Location = new Point(220, 296);
			this.linkGoToGettingStarted.Name = "linkGoToGettingStarted";
			this.linkGoToGettingStarted.Size = new Size(126, 24);
			this.linkGoToGettingStarted.TabIndex = 20;
			this.linkGoToGettingStarted.Text = "Getting Started page";
			this.toolTip.SetToolTip(this.linkGoToGettingStarted, "Go to Getting Started page");
			this.linkGoToGettingStarted.Click += new EventHandler(this.linkGettingStarted_Click);
			//
			// linkShowReadMe
			//
			this.linkShowReadMe.AllowActive = false;
			this.linkShowReadMe.Cursor = Cursors.Hand;
			this.linkShowReadMe.Font = new Font("Arial", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(204)));
			this.linkShowReadMe.InactiveGradientHighColor = Color.White;
			this.linkShowReadMe.InactiveGradientLowColor = Color.White;
			this.linkShowReadMe.InactiveTextColor = Color.RoyalBlue;
			this.linkShowReadMe.Location = new Point(358, 274);
			this.linkShowReadMe.Name = "linkShowReadMe";
			this.linkShowReadMe.Size = new Size(86, 24);
			this.linkShowReadMe.TabIndex = 18;
			this.linkShowReadMe.Text = "Read Me file.";
			this.toolTip.SetToolTip(this.linkShowReadMe, "View the Read Me file");
			this.linkShowReadMe.Click += new EventHandler(this.linkShowReadMe_Click);
			//
			// lblInfo8
			//
			this.lblInfo8.AllowActive = false;
			this.lblInfo8.Cursor = Cursors.Default;
			this.lblInfo8.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfo8.InactiveGradientHighColor = Color.White;
			this.lblInfo8.InactiveGradientLowColor = Color.White;
			this.lblInfo8.InactiveTextColor = Color.Black;
			this.lblInfo8.Location = new Point(16, 274);
			this.lblInfo8.Name = "lblInfo8";
			this.lblInfo8.Size = new Size(352, 24);
			this.lblInfo8.TabIndex = 17;
			this.lblInfo8.Text = "For more information about Top Dictionary's features, see the ";
			//
			// lblInfo7
			//
			this.lblInfo7.AllowActive = false;
			this.lblInfo7.Cursor = Cursors.Default;
			this.lblInfo7.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfo7.InactiveGradientHighColor = Color.White;
			this.lblInfo7.InactiveGradientLowColor = Color.White;
			this.lblInfo7.InactiveTextColor = Color.Black;
			this.lblInfo7.Location = new Point(16, 249);
			this.lblInfo7.Name = "lblInfo7";
			this.lblInfo7.Size = new Size(544, 24);
			this.lblInfo7.TabIndex = 16;
			this.lblInfo7.Text = "and phrases which he/she can use to aid their work - Top Dictionary 2005 is for you! ";
			//
			// lblInfo6
			//
			this.lblInfo6.AllowActive = false;
			this.lblInfo6.Cursor = Cursors.Default;
			this.lblInfo6.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfo6.InactiveGradientHighColor = Color.White;
			this.lblInfo6.InactiveGradientLowColor = Color.White;
			this.lblInfo6.InactiveTextColor = Color.Black;
			this.lblInfo6.Location = new Point(16, 231);
			this.lblInfo6.Name = "lblInfo6";
			this.lblInfo6.Size = new Size(544, 24);
			this.lblInfo6.TabIndex = 15;
			this.lblInfo6.Text = "translator, who wants to create its own dictionaries/glossaries and fill them with words";
			//
			// lblInfo5
			//
			this.lblInfo5.AllowActive = false;
			this.lblInfo5.Cursor = Cursors.Default;
			this.lblInfo5.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfo5.InactiveGradientHighColor = Color.White;
			this.lblInfo5.InactiveGradientLowColor = Color.White;
			this.lblInfo5.InactiveTextColor = Color.Black;
			this.lblInfo5.Location = new Point(16, 213);
			this.lblInfo5.Name = "lblInfo5";
			this.lblInfo5.Size = new Size(544, 24);
			this.lblInfo5.TabIndex = 14;
			this.lblInfo5.Text = "learner who wants to learn new languages or to expand self capabilities or professional";
			//
			// lblInfo4
			//
			this.lblInfo4.AllowActive = false;
			this.lblInfo4.Cursor = Cursors.Default;
			this.lblInfo4.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfo4.InactiveGradientHighColor = Color.White;
			this.lblInfo4.InactiveGradientLowColor = Color.White;
			this.lblInfo4.InactiveTextColor = Color.Black;
			this.lblInfo4.Location = new Point(16, 195);
			this.lblInfo4.Name = "lblInfo4";
			this.lblInfo4.Size = new Size(544, 24);
			this.lblInfo4.TabIndex = 13;
			this.lblInfo4.Text = "home user who wants to translate words and phrases in documents and Internet, language ";
			//
			// lblInfo3
			//
			this.lblInfo3.AllowActive = false;
			this.lblInfo3.Cursor = Cursors.Default;
			this.lblInfo3.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfo3.InactiveGradientHighColor = Color.White;
			this.lblInfo3.InactiveGradientLowColor = Color.White;
			this.lblInfo3.InactiveTextColor = Color.Black;
			this.lblInfo3.Location = new Point(16, 176);
			this.lblInfo3.Name = "lblInfo3";
			this.lblInfo3.Size = new Size(544, 25);
			this.lblInfo3.TabIndex = 12;
			this.lblInfo3.Text = "for home users, language learners and professional translators. Whether you are home";
			//
			// lblInfo2
			//
			this.lblInfo2.AllowActive = false;
			this.lblInfo2.Cursor = Cursors.Default;
			this.lblInfo2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfo2.InactiveGradientHighColor = Color.White;
			this.lblInfo2.InactiveGradientLowColor = Color.White;
			this.lblInfo2.InactiveTextColor = Color.Black;
			this.lblInfo2.Location = new Point(16, 158);
			this.lblInfo2.Name = "lblInfo2";
			this.lblInfo2.Size = new Size(544, 24);
			this.lblInfo2.TabIndex = 11;
			this.lblInfo2.Text = "interest in Top Dictionary Studio 2005. Top Dictionary Studio 2005 is the complete solution";
			//
			// lblInfo1
			//
			this.lblInfo1.AllowActive = false;
			this.lblInfo1.Cursor = Cursors.Default;
			this.lblInfo1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfo1.InactiveGradientHighColor = Color.White;
			this.lblInfo1.InactiveGradientLowColor = Color.White;
			this.lblInfo1.InactiveTextColor = Color.Black;
			this.lblInfo1.Location = new Point(16, 140);
			this.lblInfo1.Name = "lblInfo1";
			this.lblInfo1.Size = new Size(544, 24);
			this.lblInfo1.TabIndex = 10;
			this.lblInfo1.Text = "Welcome to Top Dictionary Studio 2005!  First of all we would like to thank you for your";
			//
			// lblIntroduction
			//
			this.lblIntroduction.AllowActive = false;
			this.lblIntroduction.Cursor = Cursors.Default;
			this.lblIntroduction.Font = new Font("Century Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.lblIntroduction.InactiveGradientHighColor = Color.White;
			this.lblIntroduction.InactiveGradientLowColor = Color.White;
			this.lblIntroduction.InactiveTextColor = Color.SteelBlue;
			this.lblIntroduction.Location = new Point(16, 118);
			this.lblIntroduction.Name = "lblIntroduction";
			this.lblIntroduction.Size = new Size(112, 20);
			this.lblIntroduction.TabIndex = 9;
			this.lblIntroduction.Text = "Introduction";
			//
			// WelcomeWatermark
			//
			this.WelcomeWatermark.BackColor = Color.White;
			this.WelcomeWatermark.Gamma = 1F;
			this.WelcomeWatermark.Image = resources.GetObject("WelcomeWatermark.Image") as Image;
			this.WelcomeWatermark.Location = new Point(24, 8);
			this.WelcomeWatermark.Name = "WelcomeWatermark";
			this.WelcomeWatermark.Opacity = 0.2F;
			this.WelcomeWatermark.Size = new Size(96, 96);
			this.WelcomeWatermark.TabIndex = 5;
			this.WelcomeWatermark.TransparentColor.High = Color.Empty;
			this.WelcomeWatermark.TransparentColor.Low = Color.Empty;
			//
			// pageHelp
			//
			this.pageHelp.Controls.Add(this.linkHelpOpenDictionary);
			this.pageHelp.Controls.Add(this.linkHelpContents);
			this.pageHelp.Controls.Add(this.lineHelpContents);
			this.pageHelp.Controls.Add(this.captionHelpContents);
			this.pageHelp.Controls.Add(this.panelSeparator8);
			this.pageHelp.Controls.Add(this.panelSeparator7);
			this.pageHelp.Controls.Add(this.linkHelpODG);
			this.pageHelp.Controls.Add(this.linkHelpFAQ);
			this.pageHelp.Controls.Add(this.lineMisc);
			this.pageHelp.Controls.Add(this.captionMisc);
			this.pageHelp.Controls.Add(this.linkHelpEditDictionary);
			this.pageHelp.Controls.Add(this.linkHelpTranslating2);
			this.pageHelp.Controls.Add(this.linkHelpTranslating1);
			this.pageHelp.Controls.Add(this.lineCommonTasks);
			this.pageHelp.Controls.Add(this.captionCommonTasks);
			this.pageHelp.Controls.Add(this.linkHelpCommonTasks);
			this.pageHelp.Controls.Add(this.linkHelpIntroduction);
			this.pageHelp.Controls.Add(this.lineInfo3);
			this.pageHelp.Controls.Add(this.lineInfo2);
			this.pageHelp.Controls.Add(this.lineInfo1);
			this.pageHelp.Controls.Add(this.lineIntroduction);
			this.pageHelp.Controls.Add(this.captionIntroduction);
			this.pageHelp.Controls.Add(this.HelpWatermark);
			this.pageHelp.Location = new Point(-10000, -10000);
			this.pageHelp.Name = "pageHelp";
			this.pageHelp.Size = new Size(534, 469);
			//
			// linkHelpOpenDictionary
			//
			this.linkHelpOpenDictionary.BackColor = Color.White;
			this.linkHelpOpenDictionary.DisabledLinkColor = Color.FromArgb(85, 85, 85);
			this.linkHelpOpenDictionary.LinkArea = new LinkArea(0, 30);
			this.linkHelpOpenDictionary.LinkColor = Color.FromArgb(0, 0, 255);
			this.linkHelpOpenDictionary.Location = new Point(24, 232);
			this.linkHelpOpenDictionary.Name = "linkHelpOpenDictionary";
			this.linkHelpOpenDictionary.Size = new Size(112, 17);
			this.linkHelpOpenDictionary.TabIndex = 45;
			this.linkHelpOpenDictionary.Text = "Opening a Dictionary.";
			this.toolTip.SetToolTip(this.linkHelpOpenDictionary, "Describes how to open a dictionary.");
			this.linkHelpOpenDictionary.VisitedLinkColor = Color.FromArgb(128, 0, 128);
			this.linkHelpOpenDictionary.LinkClicked += new XPLinkedLabelIcon.LinkClickedEventHandler(this.linkHelpOpenDictionary_LinkClicked);
			//
			// linkHelpContents
			//
			this.linkHelpContents.BackColor = Color.White;
			this.linkHelpContents.DisabledLinkColor = Color.FromArgb(85, 85, 85);
			this.linkHelpContents.LinkArea = new LinkArea(0, 21);
			this.linkHelpContents.LinkColor = Color.FromArgb(0, 0, 255);
			this.linkHelpContents.Location = new Point(312, 232);
			this.linkHelpContents.Name = "linkHelpContents";
			this.linkHelpContents.Size = new Size(115, 17);
			this.linkHelpContents.TabIndex = 44;
			this.linkHelpContents.Text = "Show Help Contents...";
			this.toolTip.SetToolTip(this.linkHelpContents, "Shows all available help topics.");
			this.linkHelpContents.VisitedLinkColor = Color.FromArgb(128, 0, 128);
			this.linkHelpContents.LinkClicked += new XPLinkedLabelIcon.LinkClickedEventHandler(this.linkHelpContents_LinkClicked);
			//
			// lineHelpContents
			//
			this.lineHelpContents.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.lineHelpContents.BackColor = Color.FromArgb(166, 177, 85);
			this.lineHelpContents.EndColor = Color.White;
			this.lineHelpContents.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lineHelpContents.Location = new Point(311, 216);
			this.lineHelpContents.Name = "lineHelpContents";
			this.lineHelpContents.Size = new Size(138, 3);
			this.lineHelpContents.StartColor = Color.FromArgb(166, 177, 85);
			this.lineHelpContents.TabIndex = 43;
			//
			// captionHelpContents
			//
			this.captionHelpContents.AllowActive = false;
			this.captionHelpContents.Cursor = Cursors.Default;
			this.captionHelpContents.Font = new Font("Century Gothic", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.captionHelpContents.InactiveGradientHighColor = Color.White;
			this.captionHelpContents.InactiveGradientLowColor = Color.White;
			this.captionHelpContents.InactiveTextColor = Color.SteelBlue;
			this.captionHelpContents.Location = new Point(304, 200);
			this.captionHelpContents.Name = "captionHelpContents";
			this.captionHelpContents.Size = new Size(104, 20);
			this.captionHelpContents.TabIndex = 42;
			this.captionHelpContents.Text = "Help Contents";
			//
			// panelSeparator8
			//
			this.panelSeparator8.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.panelSeparator8.BackColor = Color.FromArgb(166, 177, 85);
			this.panelSeparator8.EndColor = Color.White;
			this.panelSeparator8.ForeColor = Color.White;
			this.panelSeparator8.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelSeparator8.Location = new Point(266, 212);
			this.panelSeparator8.Name = "panelSeparator8";
			this.panelSeparator8.Size = new Size(3, 100);
			this.panelSeparator8.StartColor = Color.FromArgb(166, 177, 85);
			this.panelSeparator8.TabIndex = 41;
			//
			// panelSeparator7
			//
			this.panelSeparator7.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.panelSeparator7.BackColor = Color.FromArgb(166, 177, 85);
			this.panelSeparator7.EndColor = Color.FromArgb(166, 177, 85);
			this.panelSeparator7.ForeColor = Color.White;
			this.panelSeparator7.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelSeparator7.Location = new Point(266, 112);
			this.panelSeparator7.Name = "panelSeparator7";
			this.panelSeparator7.Size = new Size(3, 100);
			this.panelSeparator7.StartColor = Color.White;
			this.panelSeparator7.TabIndex = 40;
			//
			// linkHelpODG
			//
			this.linkHelpODG.BackColor = Color.White;
			this.linkHelpODG.DisabledLinkColor = Color.FromArgb(85, 85, 85);
			this.linkHelpODG.LinkArea = new LinkArea(0, 35);
			this.linkHelpODG.LinkColor = Color.FromArgb(0, 0, 255);
			this.linkHelpODG.Location = new Point(312, 176);
			this.linkHelpODG.Name = "linkHelpODG";
			this.linkHelpODG.Size = new Size(127, 17);
			this.linkHelpODG.TabIndex = 39;
			this.linkHelpODG.Text = "Online Dictionary Galley.";
			this.toolTip.SetToolTip(this.linkHelpODG, "Shows information about how to download additional dictionaries from the Web.");
			this.linkHelpODG.VisitedLinkColor = Color.FromArgb(128, 0, 128);
			this.linkHelpODG.LinkClicked += new XPLinkedLabelIcon.LinkClickedEventHandler(this.linkHelpODG_LinkClicked);
			//
			// linkHelpFAQ
			//
			this.linkHelpFAQ.BackColor = Color.White;
			this.linkHelpFAQ.DisabledLinkColor = Color.FromArgb(85, 85, 85);
			this.linkHelpFAQ.LinkArea = new LinkArea(0, 33);
			this.linkHelpFAQ.LinkColor = Color.FromArgb(0, 0, 255);
			this.linkHelpFAQ.Location = new Point(312, 154);
			this.linkHelpFAQ.Name = "linkHelpFAQ";
			this.linkHelpFAQ.Size = new Size(179, 17);
			this.linkHelpFAQ.TabIndex = 38;
			this.linkHelpFAQ.Text = "Frequently Asked Questions (FAQ).";
			this.toolTip.SetToolTip(this.linkHelpFAQ, "Displays most frequently asked questions (FAQ).");
			this.linkHelpFAQ.VisitedLinkColor = Color.FromArgb(128, 0, 128);
			this.linkHelpFAQ.LinkClicked += new XPLinkedLabelIcon.LinkClickedEventHandler(this.linkHelpFAQ_LinkClicked);
			//
			// lineMisc
			//
			this.lineMisc.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.lineMisc.BackColor = Color.FromArgb(166, 177, 85);
			this.lineMisc.EndColor = Color.White;
			this.lineMisc.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lineMisc.Location = new Point(311, 140);
			this.lineMisc.Name = "lineMisc";
			this.lineMisc.Size = new Size(138, 3);
			this.lineMisc.StartColor = Color.FromArgb(166, 177, 85);
			this.lineMisc.TabIndex = 37;
			//
			// captionMisc
			//
			this.captionMisc.AllowActive = false;
			this.captionMisc.Cursor = Cursors.Default;
			this.captionMisc.Font = new Font("Century Gothic", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.captionMisc.InactiveGradientHighColor = Color.White;
			this.captionMisc.InactiveGradientLowColor = Color.White;
			this.captionMisc.InactiveTextColor = Color.SteelBlue;
			this.captionMisc.Location = new Point(304, 124);
			this.captionMisc.Name = "captionMisc";
			this.captionMisc.Size = new Size(104, 20);
			this.captionMisc.TabIndex = 36;
			this.captionMisc.Text = "Miscellaneous";
			//
			// linkHelpEditDictionary
			//
			this.linkHelpEditDictionary.BackColor = Color.White;
			this.linkHelpEditDictionary.DisabledLinkColor = Color.FromArgb(85, 85, 85);
			this.linkHelpEditDictionary.LinkArea = new LinkArea(0, 42);
			this.linkHelpEditDictionary.LinkColor = Color.FromArgb(0, 0, 255);
			this.linkHelpEditDictionary.Location = new Point(24, 300);
			this.linkHelpEditDictionary.Name = "linkHelpEditDictionary";
			this.linkHelpEditDictionary.Size = new Size(101, 17);
			this.linkHelpEditDictionary.TabIndex = 35;
			this.linkHelpEditDictionary.Text = "Editing a Dictionary";
			this.toolTip.SetToolTip(this.linkHelpEditDictionary, "Explains how to edit the dictionaries.");
			this.linkHelpEditDictionary.VisitedLinkColor = Color.FromArgb(128, 0, 128);
			//
			// linkHelpTranslating2
			//
			this.linkHelpTranslating2.BackColor = Color.White;
			this.linkHelpTranslating2.DisabledLinkColor = Color.FromArgb(85, 85, 85);
			this.linkHelpTranslating2.LinkArea = new LinkArea(0, 42);
			this.linkHelpTranslating2.LinkColor = Color.FromArgb(0, 0, 255);
			this.linkHelpTranslating2.Location = new Point(24, 278);
			this.linkHelpTranslating2.Name = "linkHelpTranslating2";
			this.linkHelpTranslating2.Size = new Size(201, 17);
			this.linkHelpTranslating2.TabIndex = 34;
			this.linkHelpTranslating2.Text = "Translating in Documents and Internet.";
			this.toolTip.SetToolTip(this.linkHelpTranslating2, "Explains how to translate in documents and in the WEB.");
			this.linkHelpTranslating2.VisitedLinkColor = Color.FromArgb(128, 0, 128);
			this.linkHelpTranslating2.LinkClicked += new XPLinkedLabelIcon.LinkClickedEventHandler(this.linkHelpTranslating2_LinkClicked);
			//
			// linkHelpTranslating1
			//
			this.linkHelpTranslating1.BackColor = Color.White;
			this.linkHelpTranslating1.DisabledLinkColor = Color.FromArgb(85, 85, 85);
			this.linkHelpTranslating1.LinkArea = new LinkArea(0, 30);
			this.linkHelpTranslating1.LinkColor = Color.FromArgb(0, 0, 255);
			this.linkHelpTranslating1.Location = new Point(24, 254);
			this.linkHelpTranslating1.Name = "linkHelpTranslating1";
			this.linkHelpTranslating1.Size = new Size(163, 17);
			this.linkHelpTranslating1.TabIndex = 32;
			this.linkHelpTranslating1.Text = "Translating Words and Phrases.";
			this.toolTip.SetToolTip(this.linkHelpTranslating1, "Describes how to translate.");
			this.linkHelpTranslating1.VisitedLinkColor = Color.FromArgb(128, 0, 128);
			this.linkHelpTranslating1.LinkClicked += new XPLinkedLabelIcon.LinkClickedEventHandler(this.linkHelpTranslating1_LinkClicked);
			//
			// lineCommonTasks
			//
			this.lineCommonTasks.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.lineCommonTasks.BackColor = Color.FromArgb(166, 177, 85);
			this.lineCommonTasks.EndColor = Color.White;
			this.lineCommonTasks.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lineCommonTasks.Location = new Point(22, 216);
			this.lineCommonTasks.Name = "lineCommonTasks";
			this.lineCommonTasks.Size = new Size(146, 3);
			this.lineCommonTasks.StartColor = Color.FromArgb(166, 177, 85);
			this.lineCommonTasks.TabIndex = 27;
			//
			// captionCommonTasks
			//
			this.captionCommonTasks.AllowActive = false;
			this.captionCommonTasks.Cursor = Cursors.Default;
			this.captionCommonTasks.Font = new Font("Century Gothic", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.captionCommonTasks.InactiveGradientHighColor = Color.White;
			this.captionCommonTasks.InactiveGradientLowColor = Color.White;
			this.captionCommonTasks.InactiveTextColor = Color.SteelBlue;
			this.captionCommonTasks.Location = new Point(16, 200);
			this.captionCommonTasks.Name = "captionCommonTasks";
			this.captionCommonTasks.Size = new Size(112, 20);
			this.captionCommonTasks.TabIndex = 26;
			this.captionCommonTasks.Text = "Common Tasks";
			//
			// linkHelpCommonTasks
			//
			this.linkHelpCommonTasks.BackColor = Color.White;
			this.linkHelpCommonTasks.DisabledLinkColor = Color.FromArgb(85, 85, 85);
			this.linkHelpCommonTasks.LinkArea = new LinkArea(0, 18);
			this.linkHelpCommonTasks.LinkColor = Color.FromArgb(0, 0, 255);
			this.linkHelpCommonTasks.Location = new Point(24, 176);
			this.linkHelpCommonTasks.Name = "linkHelpCommonTasks";
			this.linkHelpCommonTasks.Size = new Size(84, 17);
			this.linkHelpCommonTasks.TabIndex = 23;
			this.linkHelpCommonTasks.Text = "Getting Started.";
			this.toolTip.SetToolTip(this.linkHelpCommonTasks, "Prepares you to use Top Dictionary Studio 2005.");
			this.linkHelpCommonTasks.VisitedLinkColor = Color.FromArgb(128, 0, 128);
			this.linkHelpCommonTasks.LinkClicked += new XPLinkedLabelIcon.LinkClickedEventHandler(this.linkHelpCommonTasks_LinkClicked);
			//
			// linkHelpIntroduction
			//
			this.linkHelpIntroduction.BackColor = Color.White;
			this.linkHelpIntroduction.DisabledLinkColor = Color.FromArgb(85, 85, 85);
			this.linkHelpIntroduction.LinkArea = new LinkArea(0, 18);
			this.linkHelpIntroduction.LinkColor = Color.FromArgb(0, 0, 255);
			this.linkHelpIntroduction.Location = new Point(24, 154);
			this.linkHelpIntroduction.Name = "linkHelpIntroduction";
			this.linkHelpIntroduction.Size = new Size(69, 17);
			this.linkHelpIntroduction.TabIndex = 21;
			this.linkHelpIntroduction.Text = "Introduction.";
			this.toolTip.SetToolTip(this.linkHelpIntroduction, "Introduces Top Dictionary to you.");
			this.linkHelpIntroduction.VisitedLinkColor = Color.FromArgb(128, 0, 128);
			this.linkHelpIntroduction.LinkClicked += new XPLinkedLabelIcon.LinkClickedEventHandler(this.linkHelpIntroduction_LinkClicked);
			//
			// lineInfo3
			//
			this.lineInfo3.AllowActive = false;
			this.lineInfo3.Cursor = Cursors.Default;
			this.lineInfo3.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lineInfo3.ForeColor = Color.OliveDrab;
			this.lineInfo3.InactiveGradientHighColor = Color.White;
			this.lineInfo3.InactiveGradientLowColor = Color.White;
			this.lineInfo3.InactiveTextColor = Color.OliveDrab;
			this.lineInfo3.Location = new Point(224, 84);
			this.lineInfo3.Name = "lineInfo3";
			this.lineInfo3.Size = new Size(304, 24);
			this.lineInfo3.TabIndex = 20;
			this.lineInfo3.Text = "features and how to perform specific tasks with them.";
			//
			// lineInfo2
			//
			this.lineInfo2.AllowActive = false;
			this.lineInfo2.Cursor = Cursors.Default;
			this.lineInfo2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lineInfo2.ForeColor = Color.OliveDrab;
			this.lineInfo2.InactiveGradientHighColor = Color.White;
			this.lineInfo2.InactiveGradientLowColor = Color.White;
			this.lineInfo2.InactiveTextColor = Color.OliveDrab;
			this.lineInfo2.Location = new Point(192, 66);
			this.lineInfo2.Name = "lineInfo2";
			this.lineInfo2.Size = new Size(344, 24);
			this.lineInfo2.TabIndex = 19;
			this.lineInfo2.Text = "Here you can find specific information about Top Dictionary";
			//
			// lineInfo1
			//
			this.lineInfo1.AllowActive = false;
			this.lineInfo1.Cursor = Cursors.Default;
			this.lineInfo1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lineInfo1.InactiveGradientHighColor = Color.White;
			this.lineInfo1.InactiveGradientLowColor = Color.White;
			this.lineInfo1.InactiveTextColor = Color.OliveDrab;
			this.lineInfo1.Location = new Point(360, 48);
			this.lineInfo1.Name = "lineInfo1";
			this.lineInfo1.Size = new Size(176, 24);
			this.lineInfo1.TabIndex = 18;
			this.lineInfo1.Text = "Welcome to Getting Started!";
			//
			// lineIntroduction
			//
			this.lineIntroduction.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.lineIntroduction.BackColor = Color.FromArgb(166, 177, 85);
			this.lineIntroduction.EndColor = Color.White;
			this.lineIntroduction.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lineIntroduction.Location = new Point(22, 140);
			this.lineIntroduction.Name = "lineIntroduction";
			this.lineIntroduction.Size = new Size(138, 3);
			this.lineIntroduction.StartColor = Color.FromArgb(166, 177, 85);
			this.lineIntroduction.TabIndex = 17;
			//
			// captionIntroduction
			//
			this.captionIntroduction.AllowActive = false;
			this.captionIntroduction.Cursor = Cursors.Default;
			this.captionIntroduction.Font = new Font("Century Gothic", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.captionIntroduction.InactiveGradientHighColor = Color.White;
			this.captionIntroduction.InactiveGradientLowColor = Color.White;
			this.captionIntroduction.InactiveTextColor = Color.SteelBlue;
			this.captionIntroduction.Location = new Point(16, 124);
			this.captionIntroduction.Name = "captionIntroduction";
			this.captionIntroduction.Size = new Size(104, 20);
			this.captionIntroduction.TabIndex = 16;
			this.captionIntroduction.Text = "Introduction";
			//
			// HelpWatermark
			//
			this.HelpWatermark.BackColor = Color.White;
			this.HelpWatermark.Gamma = 1F;
			this.HelpWatermark.Image = resources.GetObject("HelpWatermark.Image") as Image;
			this.HelpWatermark.Location = new Point(24, 8);
			this.HelpWatermark.Name = "HelpWatermark";
			this.HelpWatermark.Opacity = 0.2F;
			this.HelpWatermark.Size = new Size(96, 96);
			this.HelpWatermark.TabIndex = 6;
			this.HelpWatermark.TransparentColor.High = Color.Empty;
			this.HelpWatermark.TransparentColor.Low = Color.Empty;
			//
			// pageTutorials
			//
			this.pageTutorials.Controls.Add(this.panelSeparator6);
			this.pageTutorials.Controls.Add(this.paneSeparator4);
			this.pageTutorials.Controls.Add(this.lblInfoTutorial4);
			this.pageTutorials.Controls.Add(this.imgTutorial4);
			this.pageTutorials.Controls.Add(this.lineTutorial4);
			this.pageTutorials.Controls.Add(this.linkTutorial4);
			this.pageTutorials.Controls.Add(this.lblInfoTutorial3);
			this.pageTutorials.Controls.Add(this.imgTutorial2);
			this.pageTutorials.Controls.Add(this.lineTutorial3);
			this.pageTutorials.Controls.Add(this.linkTutorial3);
			this.pageTutorials.Controls.Add(this.lblInfoTutorial2);
			this.pageTutorials.Controls.Add(this.imgTutorial3);
			this.pageTutorials.Controls.Add(this.lineTutorial2);
			this.pageTutorials.Controls.Add(this.linkTutorial2);
			this.pageTutorials.Controls.Add(this.lblInfoTutorial1);
			this.pageTutorials.Controls.Add(this.imgTutorial1);
			this.pageTutorials.Controls.Add(this.lineTutorial1);
			this.pageTutorials.Controls.Add(this.captionTutorial1);
			this.pageTutorials.Controls.Add(this.lineInfo6);
			this.pageTutorials.Controls.Add(this.lineInfo5);
			this.pageTutorials.Controls.Add(this.lineInfo4);
			this.pageTutorials.Controls.Add(this.TutorialsWatermark);
			this.pageTutorials.Location = new Point(-10000, -10000);
			this.pageTutorials.Name = "pageTutorials";
			this.pageTutorials.Size = new Size(534, 469);
			//
			// panelSeparator6
			//
			this.panelSeparator6.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.panelSeparator6.BackColor = Color.FromArgb(166, 177, 85);
			this.panelSeparator6.EndColor = Color.White;
			this.panelSeparator6.ForeColor = Color.White;
			this.panelSeparator6.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelSeparator6.Location = new Point(272, 212);
			this.panelSeparator6.Name = "panelSeparator6";
			this.panelSeparator6.Size = new Size(3, 92);
			this.panelSeparator6.StartColor = Color.FromArgb(166, 177, 85);
			this.panelSeparator6.TabIndex = 31;
			//
			// paneSeparator4
			//
			this.paneSeparator4.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.paneSeparator4.BackColor = Color.FromArgb(166, 177, 85);
			this.paneSeparator4.EndColor = Color.FromArgb(166, 177, 85);
			this.paneSeparator4.ForeColor = Color.White;
			this.paneSeparator4.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.paneSeparator4.Location = new Point(272, 120);
			this.paneSeparator4.Name = "paneSeparator4";
			this.paneSeparator4.Size = new Size(3, 92);
			this.paneSeparator4.StartColor = Color.White;
			this.paneSeparator4.TabIndex = 30;
			//
			// lblInfoTutorial4
			//
			this.lblInfoTutorial4.BackColor = Color.White;
			this.lblInfoTutorial4.FlatStyle = FlatStyle.System;
			this.lblInfoTutorial4.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfoTutorial4.ForeColor = Color.DimGray;
			this.lblInfoTutorial4.Location = new Point(340, 248);
			this.lblInfoTutorial4.Name = "lblInfoTutorial4";
			this.lblInfoTutorial4.Size = new Size(186, 54);
			this.lblInfoTutorial4.TabIndex = 29;
			this.lblInfoTutorial4.Text = "Visit our official web site for more video tutorials.";
			//
			// imgTutorial4
			//
			this.imgTutorial4.BackColor = Color.White;
			this.imgTutorial4.Cursor = Cursors.Hand;
			this.imgTutorial4.Location = new Point(284, 248);
			this.imgTutorial4.Name = "imgTutorial4";
			this.imgTutorial4.Size = new Size(48, 48);
			this.imgTutorial4.SizeMode = PictureBoxSizeMode.AutoSize;
			this.imgTutorial4.TabIndex = 28;
			this.imgTutorial4.TabStop = false;
			this.toolTip.SetToolTip(this.imgTutorial4, "Click to launch the tutorial!");
			this.imgTutorial4.Click += new EventHandler(this.imgTutorial4_Click);
			//
			// lineTutorial4
			//
			this.lineTutorial4.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.lineTutorial4.BackColor = Color.FromArgb(166, 177, 85);
			this.lineTutorial4.EndColor = Color.White;
			this.lineTutorial4.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lineTutorial4.Location = new Point(284, 240);
			this.lineTutorial4.Name = "lineTutorial4";
			this.lineTutorial4.Size = new Size(240, 3);
			this.lineTutorial4.StartColor = Color.FromArgb(166, 177, 85);
			this.lineTutorial4.TabIndex = 27;
			//
			// linkTutorial4
			//
			this.linkTutorial4.AllowActive = false;
			this.linkTutorial4.Cursor = Cursors.Default;
			this.linkTutorial4.Font = new Font("Century Gothic", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.linkTutorial4.InactiveGradientHighColor = Color.White;
			this.linkTutorial4.InactiveGradientLowColor = Color.White;
			this.linkTutorial4.InactiveTextColor = Color.SteelBlue;
			this.linkTutorial4.Location = new Point(276, 224);
			this.linkTutorial4.Name = "linkTutorial4";
			this.linkTutorial4.Size = new Size(240, 20);
			this.linkTutorial4.TabIndex = 26;
			this.linkTutorial4.Text = "More Online Video Tutorials...";
			//
			// lblInfoTutorial3
			//
			this.lblInfoTutorial3.BackColor = Color.White;
			this.lblInfoTutorial3.FlatStyle = FlatStyle.System;
			this.lblInfoTutorial3.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfoTutorial3.ForeColor = Color.DimGray;
			this.lblInfoTutorial3.Location = new Point(340, 152);
			this.lblInfoTutorial3.Name = "lblInfoTutorial3";
			this.lblInfoTutorial3.Size = new Size(186, 54);
			this.lblInfoTutorial3.TabIndex = 25;
			this.lblInfoTutorial3.Text = "This tutorial will present Top Dictionary Studio 2005 User Interface to you.";
			//
			// imgTutorial2
			//
			this.imgTutorial2.BackColor = Color.White;
			this.imgTutorial2.Cursor = Cursors.Hand;
			this.imgTutorial2.Location = new Point(284, 152);
			this.imgTutorial2.Name = "imgTutorial2";
			this.imgTutorial2.Size = new Size(48, 48);
			this.imgTutorial2.SizeMode = PictureBoxSizeMode.AutoSize;
			this.imgTutorial2.TabIndex = 24;
			this.imgTutorial2.TabStop = false;
			this.toolTip.SetToolTip(this.imgTutorial2, "Click to launch the tutorial!");
			this.imgTutorial2.Click += new EventHandler(this.imgTutorial2_Click);
			//
			// lineTutorial3
			//
			this.lineTutorial3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.lineTutorial3.BackColor = Color.FromArgb(166, 177, 85);
			this.lineTutorial3.EndColor = Color.White;
			this.lineTutorial3.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lineTutorial3.Location = new Point(284, 144);
			this.lineTutorial3.Name = "lineTutorial3";
			this.lineTutorial3.Size = new Size(240, 3);
			this.lineTutorial3.StartColor = Color.FromArgb(166, 177, 85);
			this.lineTutorial3.TabIndex = 23;
			//
			// linkTutorial3
			//
			this.linkTutorial3.AllowActive = false;
			this.linkTutorial3.Cursor = Cursors.Default;
			this.linkTutorial3.Font = new Font("Century Gothic", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.linkTutorial3.InactiveGradientHighColor = Color.White;
			this.linkTutorial3.InactiveGradientLowColor = Color.White;
			this.linkTutorial3.InactiveTextColor = Color.SteelBlue;
			this.linkTutorial3.Location = new Point(276, 128);
			this.linkTutorial3.Name = "linkTutorial3";
			this.linkTutorial3.Size = new Size(244, 20);
			this.linkTutorial3.TabIndex = 22;
			this.linkTutorial3.Text = " Top Dictionary Studio 2005 Interface";
			//
			// lblInfoTutorial2
			//
			this.lblInfoTutorial2.BackColor = Color.White;
			this.lblInfoTutorial2.FlatStyle = FlatStyle.System;
			this.lblInfoTutorial2.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfoTutorial2.ForeColor = Color.DimGray;
			this.lblInfoTutorial2.Location = new Point(79, 248);
			this.lblInfoTutorial2.Name = "lblInfoTutorial2";
			this.lblInfoTutorial2.Size = new Size(186, 54);
			this.lblInfoTutorial2.TabIndex = 21;
			this.lblInfoTutorial2.Text = "This tutorial will show you how to translate words and phrases with the help of Top Dictionary.";
			//
			// imgTutorial3
			//
			this.imgTutorial3.BackColor = Color.White;
			this.imgTutorial3.Cursor = Cursors.Hand;
			this.imgTutorial3.Location = new Point(22, 248);
			this.imgTutorial3.Name = "imgTutorial3";
			this.imgTutorial3.Size = new Size(48, 48);
			this.imgTutorial3.SizeMode = PictureBoxSizeMode.AutoSize;
			this.imgTutorial3.TabIndex = 20;
			this.imgTutorial3.TabStop = false;
			this.toolTip.SetToolTip(this.imgTutorial3, "Click to launch the tutorial!");
			this.imgTutorial3.Click += new EventHandler(this.imgTutorial3_Click);
			//
			// lineTutorial2
			//
			this.lineTutorial2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.lineTutorial2.BackColor = Color.FromArgb(166, 177, 85);
			this.lineTutorial2.EndColor = Color.White;
			this.lineTutorial2.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lineTutorial2.Location = new Point(24, 240);
			this.lineTutorial2.Name = "lineTutorial2";
			this.lineTutorial2.Size = new Size(240, 3);
			this.lineTutorial2.StartColor = Color.FromArgb(166, 177, 85);
			this.lineTutorial2.TabIndex = 19;
			//
			// linkTutorial2
			//
			this.linkTutorial2.AllowActive = false;
			this.linkTutorial2.Cursor = Cursors.Default;
			this.linkTutorial2.Font = new Font("Century Gothic", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.linkTutorial2.InactiveGradientHighColor = Color.White;
			this.linkTutorial2.InactiveGradientLowColor = Color.White;
			this.linkTutorial2.InactiveTextColor = Color.SteelBlue;
			this.linkTutorial2.Location = new Point(16, 224);
			this.linkTutorial2.Name = "linkTutorial2";
			this.linkTutorial2.Size = new Size(240, 20);
			this.linkTutorial2.TabIndex = 18;
			this.linkTutorial2.Text = "Translating words and phrases";
			//
			// lblInfoTutorial1
			//
			this.lblInfoTutorial1.BackColor = Color.White;
			this.lblInfoTutorial1.FlatStyle = FlatStyle.System;
			this.lblInfoTutorial1.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblInfoTutorial1.ForeColor = Color.DimGray;
			this.lblInfoTutorial1.Location = new Point(79, 154);
			this.lblInfoTutorial1.Name = "lblInfoTutorial1";
			this.lblInfoTutorial1.Size = new Size(186, 54);
			this.lblInfoTutorial1.TabIndex = 17;
			this.lblInfoTutorial1.Text = "This tutorial will present Top Dictionary Studio 2005 and some of its finest features to you.";
			//
			// imgTutorial1
			//
			this.imgTutorial1.BackColor = Color.White;
			this.imgTutorial1.Cursor = Cursors.Hand;
			this.imgTutorial1.Image = resources.GetObject("imgTutorial1.Image") as Image;
			this.imgTutorial1.Location = new Point(22, 152);
			this.imgTutorial1.Name = "imgTutorial1";
			this.imgTutorial1.Size = new Size(48, 48);
			this.imgTutorial1.SizeMode = PictureBoxSizeMode.AutoSize;
			this.imgTutorial1.TabIndex = 16;
			this.imgTutorial1.TabStop = false;
			this.toolTip.SetToolTip(this.imgTutorial1, "Click to launch the tutorial!");
			this.imgTutorial1.Click += new EventHandler(this.imgTutorial1_Click);
			//
			// lineTutorial1
			//
			this.lineTutorial1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.lineTutorial1.BackColor = Color.FromArgb(166, 177, 85);
			this.lineTutorial1.EndColor = Color.White;
			this.lineTutorial1.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lineTutorial1.Location = new Point(24, 144);
			this.lineTutorial1.Name = "lineTutorial1";
			this.lineTutorial1.Size = new Size(240, 3);
			this.lineTutorial1.StartColor = Color.FromArgb(166, 177, 85);
			this.lineTutorial1.TabIndex = 15;
			//
			// captionTutorial1
			//
			this.captionTutorial1.AllowActive = false;
			this.captionTutorial1.Cursor = Cursors.Default;
			this.captionTutorial1.Font = new Font("Century Gothic", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.captionTutorial1.InactiveGradientHighColor = Color.White;
			this.captionTutorial1.InactiveGradientLowColor = Color.White;
			this.captionTutorial1.InactiveTextColor = Color.SteelBlue;
			this.captionTutorial1.Location = new Point(16, 128);
			this.captionTutorial1.Name = "captionTutorial1";
			this.captionTutorial1.Size = new Size(240, 20);
			this.captionTutorial1.TabIndex = 14;
			this.captionTutorial1.Text = "Quick Introductory Movie";
			//
			// lineInfo6
			//
			this.lineInfo6.AllowActive = false;
			this.lineInfo6.Cursor = Cursors.Default;
			this.lineInfo6.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lineInfo6.InactiveGradientHighColor = Color.White;
			this.lineInfo6.InactiveGradientLowColor = Color.White;
			this.lineInfo6.InactiveTextColor = Color.OliveDrab;
			this.lineInfo6.Location = new Point(168, 84);
			this.lineInfo6.Name = "lineInfo6";
			this.lineInfo6.Size = new Size(416, 24);
			this.lineInfo6.TabIndex = 13;
			this.lineInfo6.Text = "and guide you step-by-step how to perform specific tasks with it.";
			//
			// lineInfo5
			//
			this.lineInfo5.AllowActive = false;
			this.lineInfo5.Cursor = Cursors.Default;
			this.lineInfo5.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lineInfo5.InactiveGradientHighColor = Color.White;
			this.lineInfo5.InactiveGradientLowColor = Color.White;
			this.lineInfo5.InactiveTextColor = Color.OliveDrab;
			this.lineInfo5.Location = new Point(200, 66);
			this.lineInfo5.Name = "lineInfo5";
			this.lineInfo5.Size = new Size(360, 24);
			this.lineInfo5.TabIndex = 12;
			this.lineInfo5.Text = "These Video Tutorials will introduce Top Dictionary to you";
			//
			// lineInfo4
			//
			this.lineInfo4.AllowActive = false;
			this.lineInfo4.Cursor = Cursors.Default;
			this.lineInfo4.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lineInfo4.InactiveGradientHighColor = Color.White;
			this.lineInfo4.InactiveGradientLowColor = Color.White;
			this.lineInfo4.InactiveTextColor = Color.OliveDrab;
			this.lineInfo4.Location = new Point(341, 48);
			this.lineInfo4.Name = "lineInfo4";
			this.lineInfo4.Size = new Size(200, 24);
			this.lineInfo4.TabIndex = 11;
			this.lineInfo4.Text = "Welcome to the Video Tutorials!";
			//
			// TutorialsWatermark
			//
			this.TutorialsWatermark.BackColor = Color.White;
			this.TutorialsWatermark.Gamma = 1F;
			this.TutorialsWatermark.Image = resources.GetObject("TutorialsWatermark.Image") as Image;
			this.TutorialsWatermark.Location = new Point(24, 8);
			this.TutorialsWatermark.Name = "TutorialsWatermark";
			this.TutorialsWatermark.Opacity = 0.2F;
			this.TutorialsWatermark.Size = new Size(96, 96);
			this.TutorialsWatermark.TabIndex = 6;
			this.TutorialsWatermark.TransparentColor.High = Color.Empty;
			this.TutorialsWatermark.TransparentColor.Low = Color.Empty;
			//
			// panelTipOfTheDay
			//
			this.panelTipOfTheDay.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.panelTipOfTheDay.Controls.Add(this.linkNextTip);
			this.panelTipOfTheDay.Controls.Add(this.imgTipOfTheDay);
			this.panelTipOfTheDay.Controls.Add(this.lblTip);
			this.panelTipOfTheDay.Controls.Add(this.lblDidYouKnow);
			this.panelTipOfTheDay.Controls.Add(this.lblTipOfTheDay);
			this.panelTipOfTheDay.EndColor = Color.Orange;
			this.panelTipOfTheDay.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panelTipOfTheDay.Location = new Point(16, 323);
			this.panelTipOfTheDay.Name = "panelTipOfTheDay";
			this.panelTipOfTheDay.Size = new Size(520, 146);
			this.panelTipOfTheDay.StartColor = Color.White;
			this.panelTipOfTheDay.TabIndex = 6;
			this.panelTipOfTheDay.Watermark = resources.GetObject("panelTipOfTheDay.Watermark") as Image;
			//
			// linkNextTip
			//
			this.linkNextTip.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
			this.linkNextTip.BackColor = Color.Transparent;
			this.linkNextTip.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.linkNextTip.LinkColor = Color.SteelBlue;
			this.linkNextTip.Location = new Point(464, 8);
			this.linkNextTip.Name = "linkNextTip";
			this.linkNextTip.Size = new Size(48, 16);
			this.linkNextTip.TabIndex = 4;
			this.linkNextTip.TabStop = true;
			this.linkNextTip.Text = "Next Tip";
			this.toolTip.SetToolTip(this.linkNextTip, "Go to next tip");
			this.linkNextTip.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkNextTip_LinkClicked);
			//
			// imgTipOfTheDay
			//
			this.imgTipOfTheDay.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.imgTipOfTheDay.BackColor = Color.Transparent;
			this.imgTipOfTheDay.Image = resources.GetObject("imgTipOfTheDay.Image") as Image;
			this.imgTipOfTheDay.Location = new Point(-1, 10);
			this.imgTipOfTheDay.Name = "imgTipOfTheDay";
			this.imgTipOfTheDay.Size = new Size(48, 48);
			this.imgTipOfTheDay.SizeMode = PictureBoxSizeMode.AutoSize;
			this.imgTipOfTheDay.TabIndex = 1;
			this.imgTipOfTheDay.TabStop = false;
			//
			// lblTip
			//
			this.lblTip.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.lblTip.BackColor = Color.Transparent;
			this.lblTip.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblTip.ForeColor = Color.Black;
			this.lblTip.Location = new Point(48, 64);
			this.lblTip.Name = "lblTip";
			this.lblTip.Size = new Size(448, 72);
			this.lblTip.TabIndex = 3;
			this.lblTip.Text = "If you hop on one foot you will loose one shoe!";
			this.lblTip.UseMnemonic = false;
			//
			// lblDidYouKnow
			//
			this.lblDidYouKnow.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.lblDidYouKnow.BackColor = Color.Transparent;
			this.lblDidYouKnow.Font = new Font("Century Gothic", 9F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(204)));
			this.lblDidYouKnow.ForeColor = Color.DimGray;
			this.lblDidYouKnow.Location = new Point(48, 38);
			this.lblDidYouKnow.Name = "lblDidYouKnow";
			this.lblDidYouKnow.Size = new Size(100, 16);
			this.lblDidYouKnow.TabIndex = 2;
			this.lblDidYouKnow.Text = "Did You Know?";
			//
			// lblTipOfTheDay
			//
			this.lblTipOfTheDay.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.lblTipOfTheDay.BackColor = Color.Transparent;
			this.lblTipOfTheDay.Font = new Font("Century Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.lblTipOfTheDay.ForeColor = Color.SteelBlue;
			this.lblTipOfTheDay.Location = new Point(48, 14);
			this.lblTipOfTheDay.Name = "lblTipOfTheDay";
			this.lblTipOfTheDay.Size = new Size(128, 24);
			this.lblTipOfTheDay.TabIndex = 0;
			this.lblTipOfTheDay.Text = "Tip of the Day";
			//
			// panelTipSeparator
			//
			this.panelTipSeparator.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.panelTipSeparator.BackColor = Color.FromArgb(166, 177, 85);
			this.panelTipSeparator.EndColor = Color.FromArgb(166, 177, 85);
			this.panelTipSeparator.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panelTipSeparator.Location = new Point(16, 320);
			this.panelTipSeparator.Name = "panelTipSeparator";
			this.panelTipSeparator.Size = new Size(528, 3);
			this.panelTipSeparator.StartColor = Color.White;
			this.panelTipSeparator.TabIndex = 5;
			//
			// lblBanner
			//
			this.lblBanner.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this.lblBanner.BackColor = Color.White;
			this.lblBanner.Font = new Font("Tahoma", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.lblBanner.ForeColor = Color.FromArgb(166, 177, 85);
			this.lblBanner.Location = new Point(120, 8);
			this.lblBanner.Name = "lblBanner";
			this.lblBanner.Size = new Size(408, 40);
			this.lblBanner.TabIndex = 4;
			this.lblBanner.Text = "Welcome to Top Dictionary";
			this.lblBanner.TextAlign = ContentAlignment.TopRight;
			//
			// linkHomePage
			//
			this.linkHomePage.AllowActive = false;
			this.linkHomePage.Cursor = Cursors.Hand;
			this.linkHomePage.Font = new Font("Century Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.linkHomePage.InactiveGradientHighColor = Color.DarkOrange;
			this.linkHomePage.InactiveGradientLowColor = Color.DarkOrange;
			this.linkHomePage.Location = new Point(28, 200);
			this.linkHomePage.Name = "linkHomePage";
			this.linkHomePage.Size = new Size(136, 20);
			this.linkHomePage.TabIndex = 7;
			this.linkHomePage.Text = "Dalvibex Solutions";
			this.toolTip.SetToolTip(this.linkHomePage, "Go to Top Dictionary Studio 2005 Official Web Site");
			this.linkHomePage.Click += new EventHandler(this.linkHomePage_Click);
			this.linkHomePage.MouseHover += new EventHandler(this.linkHomePage_MouseHover);
			this.linkHomePage.MouseLeave += new EventHandler(this.linkHomePage_MouseLeave);
			//
			// panelSeparator4
			//
			this.panelSeparator4.Dock = DockStyle.Top;
			this.panelSeparator4.EndColor = Color.RoyalBlue;
			this.panelSeparator4.Location = new Point(2, 2);
			this.panelSeparator4.Name = "panelSeparator4";
			this.panelSeparator4.Size = new Size(726, 13);
			this.panelSeparator4.StartColor = Color.CornflowerBlue;
			this.panelSeparator4.TabIndex = 0;
			//
			// panelSeparator3
			//
			this.panelSeparator3.Dock = DockStyle.Top;
			this.panelSeparator3.EndColor = Color.DarkOrange;
			this.panelSeparator3.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelSeparator3.Location = new Point(2, 15);
			this.panelSeparator3.Name = "panelSeparator3";
			this.panelSeparator3.Size = new Size(726, 3);
			this.panelSeparator3.StartColor = Color.Orange;
			this.panelSeparator3.TabIndex = 1;
			//
			// panelBanner
			//
			this.panelBanner.Controls.Add(this.lblSubIntro);
			this.panelBanner.Controls.Add(this.lblIntro);
			this.panelBanner.Dock = DockStyle.Top;
			this.panelBanner.EndColor = Color.LightSteelBlue;
			this.panelBanner.Location = new Point(2, 18);
			this.panelBanner.Name = "panelBanner";
			this.panelBanner.Size = new Size(726, 45);
			this.panelBanner.StartColor = Color.AliceBlue;
			this.panelBanner.TabIndex = 2;
			this.panelBanner.Watermark = resources.GetObject("panelBanner.Watermark") as Image;
			this.panelBanner.WatermarkSize = new Size(734, 168);
			//
			// lblSubIntro
			//
			this.lblSubIntro.AutoSize = true;
			this.lblSubIntro.BackColor = Color.Transparent;
			this.lblSubIntro.Font = new Font("Century Gothic", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.lblSubIntro.ForeColor = Color.Sienna;
			this.lblSubIntro.Location = new Point(24, 28);
			this.lblSubIntro.Name = "lblSubIntro";
			this.lblSubIntro.Size = new Size(470, 17);
			this.lblSubIntro.TabIndex = 1;
			this.lblSubIntro.Text = "The complete solution for home users, language learners and professional translators.";
			//
			// lblIntro
			//
			this.lblIntro.BackColor = Color.Transparent;
			this.lblIntro.Font = new Font("Arial Black", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblIntro.ForeColor = Color.SteelBlue;
			this.lblIntro.Location = new Point(8, 3);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new Size(320, 24);
			this.lblIntro.TabIndex = 0;
			this.lblIntro.Text = "Top Dictionary Studio™ 2005";
			//
			// panelSeparator2
			//
			this.panelSeparator2.BackColor = Color.SteelBlue;
			this.panelSeparator2.Dock = DockStyle.Top;
			this.panelSeparator2.Location = new Point(2, 63);
			this.panelSeparator2.Name = "panelSeparator2";
			this.panelSeparator2.Size = new Size(726, 3);
			this.panelSeparator2.TabIndex = 3;
			//
			// panelFooter
			//
			this.panelFooter.Controls.Add(this.lblFooter);
			this.panelFooter.Dock = DockStyle.Bottom;
			this.panelFooter.EndColor = Color.CornflowerBlue;
			this.panelFooter.Location = new Point(2, 538);
			this.panelFooter.Name = "panelFooter";
			this.panelFooter.Size = new Size(726, 20);
			this.panelFooter.StartColor = Color.SkyBlue;
			this.panelFooter.TabIndex = 6;
			//
			// lblFooter
			//
			this.lblFooter.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
			this.lblFooter.AutoSize = true;
			this.lblFooter.BackColor = Color.Transparent;
			this.lblFooter.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblFooter.ForeColor = Color.White;
			this.lblFooter.Location = new Point(236, 4);
			this.lblFooter.Name = "lblFooter";
			this.lblFooter.Size = new Size(262, 17);
			this.lblFooter.TabIndex = 0;
			this.lblFooter.Text = "Copyright © 1996-2005 Dalvibex Solutions, Inc.";
			//
			// panelSeparator1
			//
			this.panelSeparator1.Dock = DockStyle.Bottom;
			this.panelSeparator1.EndColor = Color.DarkOrange;
			this.panelSeparator1.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelSeparator1.Location = new Point(2, 535);
			this.panelSeparator1.Name = "panelSeparator1";
			this.panelSeparator1.Size = new Size(726, 3);
			this.panelSeparator1.StartColor = Color.Orange;
			this.panelSeparator1.TabIndex = 8;
			//
			// panelMenu
			//
			this.panelMenu.BackColor = Color.FromArgb(166, 177, 85);
			this.panelMenu.Controls.Add(this.panelSeparator5);
			this.panelMenu.Controls.Add(this.panelDoNotShow);
			this.panelMenu.Controls.Add(this.panelTutorials);
			this.panelMenu.Controls.Add(this.panelGettingStarted);
			this.panelMenu.Controls.Add(this.panelWelcome);
			this.panelMenu.Controls.Add(this.linkHomePage);
			this.panelMenu.Dock = DockStyle.Left;
			this.panelMenu.Location = new Point(2, 66);
			this.panelMenu.Name = "panelMenu";
			this.panelMenu.Size = new Size(192, 469);
			this.panelMenu.TabIndex = 9;
			//
			// panelSeparator5
			//
			this.panelSeparator5.BackColor = Color.SteelBlue;
			this.panelSeparator5.Dock = DockStyle.Bottom;
			this.panelSeparator5.Location = new Point(0, 426);
			this.panelSeparator5.Name = "panelSeparator5";
			this.panelSeparator5.Size = new Size(192, 3);
			this.panelSeparator5.TabIndex = 5;
			//
			// panelDoNotShow
			//
			this.panelDoNotShow.BackColor = Color.Orange;
			this.panelDoNotShow.Controls.Add(this.btnCheckDoNoTShow);
			this.panelDoNotShow.Dock = DockStyle.Bottom;
			this.panelDoNotShow.Location = new Point(0, 429);
			this.panelDoNotShow.Name = "panelDoNotShow";
			this.panelDoNotShow.Size = new Size(192, 40);
			this.panelDoNotShow.TabIndex = 4;
			//
			// btnCheckDoNoTShow
			//
			this.btnCheckDoNoTShow.BackColor = Color.Orange;
			this.btnCheckDoNoTShow.FlatStyle = FlatStyle.System;
			this.btnCheckDoNoTShow.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.btnCheckDoNoTShow.ForeColor = Color.Black;
			this.btnCheckDoNoTShow.Location = new Point(8, 10);
			this.btnCheckDoNoTShow.Name = "btnCheckDoNoTShow";
			this.btnCheckDoNoTShow.Size = new Size(176, 24);
			this.btnCheckDoNoTShow.TabIndex = 3;
			this.btnCheckDoNoTShow.Text = "Do Not Show Me This at Startup";
			this.toolTip.SetToolTip(this.btnCheckDoNoTShow, "Check this if you wish not to see the Welcome Screen at startup. You can acces it again from Help/Welcome Screen.");
			//
			// panelTutorials
			//
			this.panelTutorials.BackColor = Color.White;
			this.panelTutorials.Controls.Add(this.linkTutorials);
			this.panelTutorials.Location = new Point(0, 122);
			this.panelTutorials.Name = "panelTutorials";
			this.panelTutorials.Size = new Size(200, 40);
			this.panelTutorials.TabIndex = 2;
			//
			// linkTutorials
			//
			this.linkTutorials.AutoSize = true;
			this.linkTutorials.BackColor = Color.White;
			this.linkTutorials.Cursor = Cursors.Hand;
			this.linkTutorials.FlatStyle = FlatStyle.System;
			this.linkTutorials.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.linkTutorials.ForeColor = Color.FromArgb(166, 177, 85);
			this.linkTutorials.Location = new Point(8, 14);
			this.linkTutorials.Name = "linkTutorials";
			this.linkTutorials.Size = new Size(90, 17);
			this.linkTutorials.TabIndex = 2;
			this.linkTutorials.Text = "Video Tutorials";
			this.linkTutorials.Click += new EventHandler(this.linkTutorials_Click);
			this.linkTutorials.MouseHover += new EventHandler(this.linkMenu_MouseHover);
			this.linkTutorials.MouseLeave += new EventHandler(this.linkMenu_MouseLeave);
			//
			// panelGettingStarted
			//
			this.panelGettingStarted.BackColor = Color.White;
			this.panelGettingStarted.Controls.Add(this.linkGettingStarted);
			this.panelGettingStarted.Location = new Point(0, 74);
			this.panelGettingStarted.Name = "panelGettingStarted";
			this.panelGettingStarted.Size = new Size(200, 40);
			this.panelGettingStarted.TabIndex = 1;
			//
			// linkGettingStarted
			//
			this.linkGettingStarted.AutoSize = true;
			this.linkGettingStarted.BackColor = Color.White;
			this.linkGettingStarted.Cursor = Cursors.Hand;
			this.linkGettingStarted.FlatStyle = FlatStyle.System;
			this.linkGettingStarted.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.linkGettingStarted.ForeColor = Color.FromArgb(166, 177, 85);
			this.linkGettingStarted.Location = new Point(8, 14);
			this.linkGettingStarted.Name = "linkGettingStarted";
			this.linkGettingStarted.Size = new Size(92, 17);
			this.linkGettingStarted.TabIndex = 1;
			this.linkGettingStarted.Text = "Getting Started";
			this.linkGettingStarted.Click += new EventHandler(this.linkGettingStarted_Click);
			this.linkGettingStarted.MouseHover += new EventHandler(this.linkMenu_MouseHover);
			this.linkGettingStarted.MouseLeave += new EventHandler(this.linkMenu_MouseLeave);
			//
			// panelWelcome
			//
			this.panelWelcome.BackColor = Color.White;
			this.panelWelcome.Controls.Add(this.linkWelcome);
			this.panelWelcome.Location = new Point(0, 26);
			this.panelWelcome.Name = "panelWelcome";
			this.panelWelcome.Size = new Size(200, 40);
			this.panelWelcome.TabIndex = 0;
			//
			// linkWelcome
			//
			this.linkWelcome.AutoSize = true;
			this.linkWelcome.BackColor = Color.White;
			this.linkWelcome.Cursor = Cursors.Hand;
			this.linkWelcome.FlatStyle = FlatStyle.System;
			this.linkWelcome.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			this.linkWelcome.ForeColor = Color.FromArgb(166, 177, 85);
			this.linkWelcome.Location = new Point(8, 14);
			this.linkWelcome.Name = "linkWelcome";
			this.linkWelcome.Size = new Size(158, 17);
			this.linkWelcome.TabIndex = 0;
			this.linkWelcome.Text = "Welcome to Top Dictionary";
			this.linkWelcome.Click += new EventHandler(this.linkWelcome_Click);
			this.linkWelcome.MouseHover += new EventHandler(this.linkMenu_MouseHover);
			this.linkWelcome.MouseLeave += new EventHandler(this.linkMenu_MouseLeave);
			//
			// ultraTabControl1
			//
			clientAppearance.BackColor = Color.White;
			this.ultraTabControl1.ClientAreaAppearance = clientAppearance;
			this.ultraTabControl1.Controls.Add(this.pageShared);
			this.ultraTabControl1.Controls.Add(this.pageWelcome);
			this.ultraTabControl1.Controls.Add(this.pageHelp);
			this.ultraTabControl1.Controls.Add(this.pageTutorials);
			this.ultraTabControl1.Dock = DockStyle.Fill;
			this.ultraTabControl1.Location = new Point(194, 66);
			this.ultraTabControl1.Name = "Notebook";
			this.ultraTabControl1.SharedControls.AddRange(new Control[] {
				this.panelTipOfTheDay,
				this.panelTipSeparator,
				this.lblBanner});
			this.ultraTabControl1.SharedControlsPage = this.pageShared;
			this.ultraTabControl1.Size = new Size(534, 469);
			this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
			this.ultraTabControl1.TabIndex = 10;
			tabWelcome.TabPage = this.pageWelcome;
			tabWelcome.Text = "tab1";
			tabHelp.TabPage = this.pageHelp;
			tabHelp.Text = "tab2";
			tabTutorials.TabPage = this.pageTutorials;
			tabTutorials.Text = "tab3";
			this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
				tabWelcome,
				tabHelp,
				tabTutorials});
			//
			// pageShared
			//
			this.pageShared.Controls.Add(this.panelTipOfTheDay);
			this.pageShared.Controls.Add(this.panelTipSeparator);
			this.pageShared.Controls.Add(this.lblBanner);
			this.pageShared.Location = new Point(-10000, -10000);
			this.pageShared.Name = "pageShared";
			this.pageShared.Size = new Size(534, 469);
			//
			// TIntroForm
			//
			this.AutoScaleBaseSize = new Size(5, 14);
			this.BackColor = Color.SteelBlue;
			this.ClientSize = new Size(730, 560);
			this.Controls.Add(this.ultraTabControl1);
			this.Controls.Add(this.panelMenu);
			this.Controls.Add(this.panelSeparator1);
			this.Controls.Add(this.panelFooter);
			this.Controls.Add(this.panelSeparator2);
			this.Controls.Add(this.panelBanner);
			this.Controls.Add(this.panelSeparator3);
			this.Controls.Add(this.panelSeparator4);
			this.DockPadding.All = 2;
			this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TIntroForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Welcome to Top Dictionary Studio™ 2005";
			this.KeyDown += new KeyEventHandler(this.TIntroForm_KeyDown);
			this.Load += new EventHandler(this.TIntroForm_Load);
			this.Closed += new EventHandler(this.TIntroForm_Closed);
			this.pageWelcome.ResumeLayout(false);
			this.pageHelp.ResumeLayout(false);
			this.pageTutorials.ResumeLayout(false);
			this.panelTipOfTheDay.ResumeLayout(false);
			this.panelBanner.ResumeLayout(false);
			this.panelFooter.ResumeLayout(false);
			this.panelMenu.ResumeLayout(false);
			this.panelDoNotShow.ResumeLayout(false);
			this.panelTutorials.ResumeLayout(false);
			this.panelGettingStarted.ResumeLayout(false);
			this.panelWelcome.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
			this.ultraTabControl1.ResumeLayout(false);
			this.pageShared.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shared by the three menu labels. The cast means it only works for Label senders. It adds
		/// underline to whatever style the label already has.
		/// </summary>
		private void linkMenu_MouseHover(object sender, EventArgs e)
		{
			global::System.Windows.Forms.Label label = (global::System.Windows.Forms.Label)sender;
			label.Font = new Font(label.Font, label.Font.Style | FontStyle.Underline);
		}

		/// <summary>
		/// Sets the style to Bold alone rather than removing only the underline; this restores the
		/// designer look because all three menu labels are declared Tahoma bold.
		/// </summary>
		private void linkMenu_MouseLeave(object sender, EventArgs e)
		{
			global::System.Windows.Forms.Label label = (global::System.Windows.Forms.Label)sender;
			label.Font = new Font(label.Font, FontStyle.Bold);
		}

		/// <summary>
		/// Each menu handler highlights its own item, resets the other two and then selects the
		/// matching page. Calling HighlightMenuItem also sets the banner to this label's text.
		/// </summary>
		private void linkWelcome_Click(object sender, EventArgs e)
		{
			this.HighlightMenuItem(ref panelWelcome, ref linkWelcome);
			this.ResetMenuItem(ref panelGettingStarted, ref linkGettingStarted);
			this.ResetMenuItem(ref panelTutorials, ref linkTutorials);
			ultraTabControl1.SelectedTab = pageWelcome.Tab;
		}

		private void linkTutorials_Click(object sender, EventArgs e)
		{
			this.ResetMenuItem(ref panelWelcome, ref linkWelcome);
			this.ResetMenuItem(ref panelGettingStarted, ref linkGettingStarted);
			this.HighlightMenuItem(ref panelTutorials, ref linkTutorials);
			ultraTabControl1.SelectedTab = pageTutorials.Tab;
		}

		private void linkGettingStarted_Click(object sender, EventArgs e)
		{
			this.ResetMenuItem(ref panelWelcome, ref linkWelcome);
			this.HighlightMenuItem(ref panelGettingStarted, ref linkGettingStarted);
			this.ResetMenuItem(ref panelTutorials, ref linkTutorials);
			// The "Getting Started" menu item selects the help page, not a page of its own.
			ultraTabControl1.SelectedTab = pageHelp.Tab;
		}

		/// <summary>
		/// Advances cyclically. For example, with the 20 tips added in the constructor, index 19
		/// becomes 20, which is greater than 19, so it wraps to 0.
		/// </summary>
		private void linkNextTip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			tipIndex++;
			if (tipIndex > tips.Count - 1)
				tipIndex = 0;
			this.ShowCurrentTip();
		}

		/// <summary>
		/// Same underline-on-hover pattern as the menu labels, applied to the single home-page
		/// caption.
		/// </summary>
		private void linkHomePage_MouseHover(object sender, EventArgs e)
		{
			linkHomePage.Font = new Font(linkHomePage.Font, linkHomePage.Font.Style | FontStyle.Underline);
		}

		/// <summary>
		/// Resets to Bold, which matches the bold Century Gothic font set in InitializeComponent.
		/// </summary>
		private void linkHomePage_MouseLeave(object sender, EventArgs e)
		{
			linkHomePage.Font = new Font(linkHomePage.Font, FontStyle.Bold);
		}

		/// <summary>
		/// Stores the inverse of the checkbox, so a checked box saves false for "Show Welcome
		/// Screen At Startup"; the constructor reads the same key with the same inversion.
		/// </summary>
		private void TIntroForm_Closed(object sender, EventArgs e)
		{
			frmMain.Unit.RegistryStore.WriteBool("Configuration", "Show Welcome Screen At Startup", !btnCheckDoNoTShow.Checked);
		}

		private void linkHomePage_Click(object sender, EventArgs e)
		{
			frmMain.Unit.OpenURL("http://www.dalvibex-solutions.example");
		}

		/// <summary>
		/// Opens Readme.htm from frmMain.Unit.MyPath through the shell only if the file exists;
		/// otherwise the click does nothing.
		/// </summary>
		private void linkShowReadMe_Click(object sender, EventArgs e)
		{
			if (Borland.Vcl.SysUtils.Unit.FileExists(frmMain.Unit.MyPath + "\\Readme.htm"))
				Process.Start(frmMain.Unit.MyPath + "\\Readme.htm");
		}

		/// <summary>
		/// Gives each help link the caller-supplied HelpIcon. DoEvents then processes pending
		/// window messages before loading finishes.
		/// </summary>
		private void TIntroForm_Load(object sender, EventArgs e)
		{
			linkHelpIntroduction.Icon = HelpIcon;
			linkHelpCommonTasks.Icon = HelpIcon;
			linkHelpOpenDictionary.Icon = HelpIcon;
			linkHelpTranslating1.Icon = HelpIcon;
			linkHelpTranslating2.Icon = HelpIcon;
			linkHelpEditDictionary.Icon = HelpIcon;
			linkHelpFAQ.Icon = HelpIcon;
			linkHelpODG.Icon = HelpIcon;
			linkHelpContents.Icon = HelpIcon;
			Application.DoEvents();
		}

		/// <summary>
		/// F1 opens the help file at its table of contents, the same call
		/// linkHelpContents_LinkClicked makes.
		/// </summary>
		private void TIntroForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
				Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, HelpNavigator.TableOfContents);
		}

		/// <summary>
		/// Each help-link handler builds the topic from the lowercased file name of the help file
		/// plus "::/" plus a page name. For example, a help file path ending in "TD.chm" gives
		/// "td.chm::/introducing_intro.htm".
		/// </summary>
		private void linkHelpIntroduction_LinkClicked(object sender, EventArgs e)
		{
			Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/introducing_intro.htm");
		}

		private void linkHelpCommonTasks_LinkClicked(object sender, EventArgs e)
		{
			Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/introducing_getting_intro.htm");
		}

		private void linkHelpOpenDictionary_LinkClicked(object sender, EventArgs e)
		{
			Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/using_opendict.htm");
		}

		private void linkHelpTranslating1_LinkClicked(object sender, EventArgs e)
		{
			Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/using_translate_intro.htm");
		}

		private void linkHelpTranslating2_LinkClicked(object sender, EventArgs e)
		{
			Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/using_translate_doc_intro.htm");
		}

		private void linkHelpFAQ_LinkClicked(object sender, EventArgs e)
		{
			Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/support_faq.htm");
		}

		/// <summary>
		/// Opens the table of contents instead of a single topic.
		/// </summary>
		private void linkHelpContents_LinkClicked(object sender, EventArgs e)
		{
			Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, HelpNavigator.TableOfContents);
		}

		/// <summary>
		/// Opens a web page through frmMain.Unit.OpenURL instead of the help file.
		/// </summary>
		private void linkHelpODG_LinkClicked(object sender, EventArgs e)
		{
			frmMain.Unit.OpenURL("http://premium.dalvibex-solutions.example");
		}

		/// <summary>
		/// The image handlers each open a web page. imgTutorial1 sits beside the introductory-movie
		/// caption.
		/// </summary>
		private void imgTutorial1_Click(object sender, EventArgs e)
		{
			frmMain.Unit.OpenURL("http://www.dalvibex-solutions.example/videos/quick-introductory-movie.htm");
		}

		private void imgTutorial4_Click(object sender, EventArgs e)
		{
			frmMain.Unit.OpenURL("http://www.dalvibex-solutions.example/videos/");
		}

		/// <summary>
		/// imgTutorial3 is the lower-left image beside the "Translating words and phrases" caption,
		/// which is why it opens the translating video.
		/// </summary>
		private void imgTutorial3_Click(object sender, EventArgs e)
		{
			frmMain.Unit.OpenURL("http://www.dalvibex-solutions.example/videos/translating-words-and-phrases-movie.htm");
		}

		/// <summary>
		/// imgTutorial2 is the upper-right image beside the interface caption.
		/// </summary>
		private void imgTutorial2_Click(object sender, EventArgs e)
		{
			frmMain.Unit.OpenURL("http://www.dalvibex-solutions.example/videos/presenting-user-interface-movie.htm");
		}

		/// <summary>
		/// Releases the component container only when disposing. The tip list is freed on every
		/// call. FreeAndNil needs a ref of type object, so tips is routed through a local; the cast
		/// back leaves the field null once the list is freed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
			object list = tips;
			Borland.Vcl.SysUtils.Unit.FreeAndNil(ref list);
			tips = list as Borland.Vcl.Classes.TStringList;
		}

		/// <summary>
		/// The ref parameters are never reassigned. The method paints the item white with olive
		/// text and copies the label's text into the shared banner.
		/// </summary>
		internal void HighlightMenuItem(ref global::System.Windows.Forms.Panel panel, ref global::System.Windows.Forms.Label label)
		{
			panel.BackColor = Color.White;
			label.BackColor = Color.White;
			label.ForeColor = Color.FromArgb(166, 177, 85);
			lblBanner.Text = label.Text;
		}

		/// <summary>
		/// The inverse of HighlightMenuItem: olive background with white text. It leaves the banner
		/// unchanged.
		/// </summary>
		internal void ResetMenuItem(ref global::System.Windows.Forms.Panel panel, ref global::System.Windows.Forms.Label label)
		{
			panel.BackColor = Color.FromArgb(166, 177, 85);
			label.BackColor = Color.FromArgb(166, 177, 85);
			label.ForeColor = Color.White;
		}

		/// <summary>
		/// Expects tipIndex to be within range of tips; both callers keep it so.
		/// </summary>
		internal void ShowCurrentTip()
		{
			lblTip.Text = tips.get_Strings(tipIndex);
		}

		/// <summary>
		/// InitializeComponent must run first, because every later line uses its controls.
		/// </summary>
		public TIntroForm()
		{
			this.InitializeComponent();
			this.Icon = frmMain.Unit.MainForm.Icon;
			// The registry default is true, so when the key is absent the checkbox starts
			// unchecked.
			btnCheckDoNoTShow.Checked = !frmMain.Unit.RegistryStore.ReadBool("Configuration", "Show Welcome Screen At Startup", true);
			// Only two items are reset, because the welcome item already has the highlighted
			// colors from InitializeComponent.
			this.ResetMenuItem(ref panelGettingStarted, ref linkGettingStarted);
			this.ResetMenuItem(ref panelTutorials, ref linkTutorials);
			tips = new Borland.Vcl.Classes.TStringList();
			// Seeds the generator that Random uses below, so the first tip differs between runs.
			Borland.Delphi.System.Unit.Randomize();
			tips.Add("To start translating words and phrases, just start typing anywhere in the Top Dictionary’s main window, no need to go manually to the search bar.");
			tips.Add("As well as the standard searching feature, there is one more - the Advanced Searching. On the Search menu, click Advanced Search... to see what you can do with it.");
			tips.Add("To search in the second column or in the definition, click the Start Searching button, and select where would you like to search.");
			tips.Add("Top Dictionary Studio 2005 can also monitor the clipboard, click the Close button on the main screen, to go the background mode and then copy a word or a phrase in any Windows program to see what will happen.");
			tips.Add("When you see the popup translation, click on the definition link and Top Dictionary will appear with the full definition of the word.");
			tips.Add("When you see the popup translation, right click anywhere on it and you will see a menu with options to copy the translation.");
			tips.Add("You can easily switch between the dictionaries included in your edition just by changing your currently input language! For example if you have the English French edition and change your language to English, the English French dictionary will open. If you change to French – the French English dictionary will be loaded automatically.");
			tips.Add("Top Dictionary is not limited only with the dictionaries, included in the edition that you have. You can download a lot more from the Online Dictionary Gallery! To go there, go on the Task Pane in the Getting Started task and click “Online Dictionary Gallery”.");
			tips.Add("Have you ever heard of the Online Dictionary Gallery? The place where you can download for free premium dictionaries and additional content in order to expand and enhance Top Dictionary. To access it, go to www.dalvibex-solutions.example.");
			tips.Add("You can expand the dictionaries you have with your own words, phrases and definitions. On the Edit menu, click Go to Edit mode, and you will be able to modify the currently opened dictionary.");
			tips.Add("If you would like always to work in edit mode, on the View menu, click Options..., click General tab and check Always In Edit Mode option.");
			tips.Add("You can easily create your own personalized dictionary/glossary - on the File menu, click New. A wizard will appear and will guide you through the process.");
			tips.Add("You can use whatever language you would like in Top Dictionary, the program has full support of Unicode character set. For example you can combine English, French and Japanese language in one dictionary.");
			tips.Add("One good idea for a glossary is to create list with terms, which you use in your work and are difficult to remember. Create one column for the terms itself, second with quick description and you can use the definition space for full description of the terms.");
			tips.Add("If you are fond of your custom dictionary, and you would like to share it with other people, a very good idea is to submit it to the Online Dictionary Gallery. To do so, in the Open Dictionary dialog, click Publish This Dictionary... button (the fourth from left to right), and a wizard will appear, allowing you to publish your work on the gallery.");
			tips.Add("You can customize the look and the feel of the dictionaries. Every dictionary has its own personalized look and feel. If you do not like the look of one dictionary, open it and on the View menu, click Dictionary Look Options... You are provided with predefined color and font themes in order to ease the customization.");
			tips.Add("You have lots of dictionaries installed on your system and you would like to access your favorite, or most used ones quicker? Just add them to the Favorites menu! To add the currently opened dictionary in the Favorites, on the Favorites menu, click Add to Favorites. To organize them click - Organize Favorites...");
			tips.Add("You can assign the global show/hide Top Dictionary hotkey to some of your IntelliMouse buttons to work easily with Top Dictionary anywhere in Windows.");
			tips.Add("You can customize the menu and the toolbars, click the arrow at the end of the every toolbar and click Customize...");
			tips.Add("The copy command in Top Dictionary copies the text with the formatting, not just a plain text. Try it by yourself - copy something and paste it in a word processing program such as MS Word.");
			// Random(tips.Count) yields 0..19 for the 20 tips added above, so the index starts in
			// range.
			tipIndex = Borland.Delphi.System.Unit.Random(tips.Count);
			this.ShowCurrentTip();
			lblIntro.Select();
			// The other three tutorial images have no resource of their own and reuse the image
			// loaded for imgTutorial1.
			imgTutorial2.Image = imgTutorial1.Image;
			imgTutorial3.Image = imgTutorial1.Image;
			imgTutorial4.Image = imgTutorial1.Image;
			Application.DoEvents();
		}

		/// <summary>
		/// A class reference whose type handle points at TIntroForm; CreateForm builds a new,
		/// independent form on each call.
		/// </summary>
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class FormFactory : Borland.Delphi.System.ClassReference
		{
			public static TIntroForm.FormFactory Instance;

			public FormFactory()
			{
				FInstanceTypeHandle = typeof(TIntroForm).TypeHandle;
			}

			/// <summary>
			/// Creates the single Instance and forces TIntroForm's class constructor to run before
			/// any use.
			/// </summary>
			static FormFactory()
			{
				Instance = new TIntroForm.FormFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIntroForm).TypeHandle);
			}

			public virtual object CreateForm()
			{
				return new TIntroForm();
			}
		}
	}
}
