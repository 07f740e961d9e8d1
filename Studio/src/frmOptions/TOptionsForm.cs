/*
 * Shows a four-page options dialog for General, Search, Dictionaries Auto Switching and Default
 * Definition Font, and exposes its check boxes and option sets so the caller can read and set
 * them. The constructor builds the controls, takes its banner colours from the main form, and
 * fills the font name and size lists. On Load those lists and the preview label are set from
 * MemoFont. The style buttons and combos then edit only the preview font, which is copied back
 * into MemoFont when the form closes. On the auto switching page, each edit of the dictionary box
 * is written to the registry at once, through the shared RegistryStore.
 */
namespace frmOptions
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using SteepValley.Windows.Forms;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;

    public class TOptionsForm : Form
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class OptionsFormFactory : Borland.Delphi.System.ClassReference
        {
            public static OptionsFormFactory SharedInstance;

            public OptionsFormFactory() : base()
            {
                FInstanceTypeHandle = typeof(TOptionsForm).TypeHandle;
            }

            /// <summary>
            /// Creates the single shared factory, then forces TOptionsForm's static constructor to
            /// run, so the form's static setup is done before the factory hands out any instance.
            /// </summary>
            static OptionsFormFactory()
            {
                SharedInstance = new OptionsFormFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOptionsForm).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                return new TOptionsForm();
            }

        }

        /// <summary>
        /// Makes sure Unit's class constructor has run before any form member is used.
        /// </summary>
        static TOptionsForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

		private IContainer components;
		private Button btnCancel;
		private Button btnOK;
		private Button btnHelp;
		private GroupBox grpBoxFindAsYouType;
		private UltraLabel lblSearchBanner;
		private PictureBox imgSearchLogo;
		private GroupBox grpBoxClipboard;
		private PictureBox imgClipboard;
		private GroupBox grpBoxEnabled;
		private GroupBox grpBoxWhen;
		private UltraLabel lblGeneralBanner;
		private GroupBox grpBoxAutoloads;
		private PictureBox imgMiscOpt;
		private GroupBox grpBoxHotkey;
		private PictureBox imgInfo;
		private Label lblInfo;
		private PictureBox imgHotkey;
		private Label lblHotkeyCombination;
		private Label lblHotkey;
		private GroupBox grpBoxDictAutoSwitch;
		private UltraLabel lblAutoswitchBanner;
		private PictureBox imgAutoSwitchInfo;
		private Label lblAutoSwitchInfo;
		private XPGradientPanel panelInfo;
		private PictureBox imgLangLogo;
		private XPListView lstvLanguages;
		private Label lblAutoswitch;
		private UltraTextEditor editDictionary;
		private Label lblDictionary;
		private ColumnHeader columnHeader1;
		private XPGradientPanel panelInfo2;
		private UltraLabel lblBannerDefFont;
		private GroupBox grpBoxFont;
		private PictureBox imgFont;
		private Label lblFont;
		private ComboBox comboFontName;
		private Label lblSize;
		private ComboBox comboSize;
		private XPGradientPanel panelPreview;
		private Label lblShowPreview;
		private Label lblPreview;
		private System.Windows.Forms.ImageList EffectsImages;
		private CheckBox btnBold;
		private CheckBox btnItalic;
		private CheckBox btnUnderline;
		private XPGradientPanel panelInfo3;
		private PictureBox imgFontInfo;
		private Label lblFontInfo;
		private Label lblLanguages;
		private XPGradientPanel panelAutolookupinfo;
		private PictureBox imgAutoLookupInfo;
		private Label lblAutoLookInfo;
		private ToolTip toolTip;
		private DALMEMEX.Controls.Docking.TabControl Notebook;
		private DALMEMEX.Controls.Docking.TabPage pageGeneral;
		private DALMEMEX.Controls.Docking.TabPage pageSearch;
		private DALMEMEX.Controls.Docking.TabPage pageAutoswitch;
		private DALMEMEX.Controls.Docking.TabPage pageDefFont;
		private Button btnRemove;
		private GroupBox grbboxHotkeyCombination;
		private Label lblTextAttrr;
		private HelpProvider helpProvider;
		/// <summary>
		/// Folder of the dictionary shown in editDictionary, which holds only the file name without
		/// its extension; SaveDictionaryAssociation joins the two again.
		/// </summary>
		internal string DictionaryDirectory;
		/// <summary>
		/// Input and output of the font page: ShowCurrentFont reads it on Load, so it must be set
		/// before the form is shown, and TOptionsForm_Closed replaces it with the preview font
		/// whenever the form closes.
		/// </summary>
		public System.Drawing.Font MemoFont;
		public CheckBox btnCheckAutoOpen;
		public CheckBox btnCheckShowNav;
		public CheckBox btnCheckBackground;
		public CheckBox btnCheckAlwaysEdit;
		public CheckBox btnCheckOpenDefault;
		public CheckBox btnCheckStartMinimized;
		public CheckBox btnCheckFindAsYouType;
		public UltraOptionSet ClipboardGroup;
		public UltraOptionSet TranslationGroup;
		public CheckBox btnCheckAutoSwitch;
		public CheckBox btnCheckHotkey;
		public CheckBox btnCtrlIncl;
		public CheckBox btnShiftIncl;
		public ComboBox comboHotKey;
		public CheckBox btnWinKeyIncl;
		public CheckBox btnAltIncl;
		public CheckBox btnCheckShowLetterBar;
		/// <summary>
		/// Builds every control with layout suspended, and brackets the option sets, editor and tab
		/// control with BeginInit/EndInit so they apply their settings together. ClipboardGroup
		/// items carry byte values 0, 1 and 2. The order of the Notebook pages is the index order
		/// that btnHelp_Click relies on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TOptionsForm));
            Infragistics.Win.Appearance generalBannerAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance translationItemAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem exactMatchItem = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem someMatchItem = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance clipboardItemAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem notEnabledItem = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem backgroundOnlyItem = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem alwaysEnabledItem = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance searchBannerAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance autoswitchBannerAppearance = new Infragistics.Win.Appearance();
            EditorButton browseButton = new EditorButton();
            XPListViewGroup languagesGroup = new XPListViewGroup("Installed Languages:", 0);
            Infragistics.Win.Appearance defFontBannerAppearance = new Infragistics.Win.Appearance();
			this.grpBoxHotkey = new GroupBox();
			this.grbboxHotkeyCombination = new GroupBox();
			this.btnWinKeyIncl = new CheckBox();
			this.btnAltIncl = new CheckBox();
			this.lblHotkeyCombination = new Label();
			this.btnShiftIncl = new CheckBox();
			this.btnCtrlIncl = new CheckBox();
			this.lblHotkey = new Label();
			this.comboHotKey = new ComboBox();
			this.panelInfo2 = new XPGradientPanel();
			this.imgInfo = new PictureBox();
			this.lblInfo = new Label();
			this.btnCheckHotkey = new CheckBox();
			this.imgHotkey = new PictureBox();
			this.grpBoxAutoloads = new GroupBox();
			this.btnCheckShowLetterBar = new CheckBox();
			this.btnCheckStartMinimized = new CheckBox();
			this.btnCheckOpenDefault = new CheckBox();
			this.btnCheckAlwaysEdit = new CheckBox();
			this.btnCheckBackground = new CheckBox();
			this.btnCheckShowNav = new CheckBox();
			this.btnCheckAutoOpen = new CheckBox();
			this.imgMiscOpt = new PictureBox();
			this.lblGeneralBanner = new UltraLabel();
			this.grpBoxClipboard = new GroupBox();
			this.grpBoxWhen = new GroupBox();
			this.TranslationGroup = new UltraOptionSet();
			this.grpBoxEnabled = new GroupBox();
			this.ClipboardGroup = new UltraOptionSet();
			this.imgClipboard = new PictureBox();
			this.panelAutolookupinfo = new XPGradientPanel();
			this.imgAutoLookupInfo = new PictureBox();
			this.lblAutoLookInfo = new Label();
			this.lblSearchBanner = new UltraLabel();
			this.grpBoxFindAsYouType = new GroupBox();
			this.btnCheckFindAsYouType = new CheckBox();
			this.imgSearchLogo = new PictureBox();
			this.panelInfo = new XPGradientPanel();
			this.imgAutoSwitchInfo = new PictureBox();
			this.lblAutoSwitchInfo = new Label();
			this.lblAutoswitchBanner = new UltraLabel();
			this.grpBoxDictAutoSwitch = new GroupBox();
			this.btnRemove = new Button();
			this.lblAutoswitch = new Label();
			this.lblLanguages = new Label();
			this.lblDictionary = new Label();
			this.editDictionary = new UltraTextEditor();
			this.lstvLanguages = new XPListView(this.components);
			this.columnHeader1 = new ColumnHeader();
			this.EffectsImages = new ImageList(this.components);
			this.imgLangLogo = new PictureBox();
			this.btnCheckAutoSwitch = new CheckBox();
			this.panelInfo3 = new XPGradientPanel();
			this.imgFontInfo = new PictureBox();
			this.lblFontInfo = new Label();
			this.grpBoxFont = new GroupBox();
			this.lblTextAttrr = new Label();
			this.lblShowPreview = new Label();
			this.lblSize = new Label();
			this.btnUnderline = new CheckBox();
			this.btnItalic = new CheckBox();
			this.panelPreview = new XPGradientPanel();
			this.lblPreview = new Label();
			this.comboSize = new ComboBox();
			this.comboFontName = new ComboBox();
			this.lblFont = new Label();
			this.imgFont = new PictureBox();
			this.btnBold = new CheckBox();
			this.lblBannerDefFont = new UltraLabel();
			this.btnCancel = new Button();
			this.btnOK = new Button();
			this.btnHelp = new Button();
			this.toolTip = new ToolTip(this.components);
			this.Notebook = new DALMEMEX.Controls.Docking.TabControl();
			this.pageGeneral = new DALMEMEX.Controls.Docking.TabPage();
			this.pageSearch = new DALMEMEX.Controls.Docking.TabPage();
			this.pageAutoswitch = new DALMEMEX.Controls.Docking.TabPage();
			this.pageDefFont = new DALMEMEX.Controls.Docking.TabPage();
			this.helpProvider = new HelpProvider();
			this.grpBoxHotkey.SuspendLayout();
			this.grbboxHotkeyCombination.SuspendLayout();
			this.panelInfo2.SuspendLayout();
			this.grpBoxAutoloads.SuspendLayout();
			this.grpBoxClipboard.SuspendLayout();
			this.grpBoxWhen.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TranslationGroup)).BeginInit();
			this.grpBoxEnabled.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ClipboardGroup)).BeginInit();
			this.panelAutolookupinfo.SuspendLayout();
			this.grpBoxFindAsYouType.SuspendLayout();
			this.panelInfo.SuspendLayout();
			this.grpBoxDictAutoSwitch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.editDictionary)).BeginInit();
			this.panelInfo3.SuspendLayout();
			this.grpBoxFont.SuspendLayout();
			this.panelPreview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Notebook)).BeginInit();
			this.Notebook.SuspendLayout();
			this.pageGeneral.SuspendLayout();
			this.pageSearch.SuspendLayout();
			this.pageAutoswitch.SuspendLayout();
			this.pageDefFont.SuspendLayout();
			this.SuspendLayout();
            // 
            // grpBoxHotkey
            // 
            this.grpBoxHotkey.BackColor = System.Drawing.SystemColors.Control;
            this.grpBoxHotkey.Controls.Add(this.grbboxHotkeyCombination);
            this.grpBoxHotkey.Controls.Add(this.panelInfo2);
            this.grpBoxHotkey.Controls.Add(this.btnCheckHotkey);
            this.grpBoxHotkey.Controls.Add(this.imgHotkey);
            this.grpBoxHotkey.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBoxHotkey.Location = new System.Drawing.Point(8, 221);
            this.grpBoxHotkey.Name = "grpBoxHotkey";
            this.grpBoxHotkey.Size = new System.Drawing.Size(469, 208);
            this.grpBoxHotkey.TabIndex = 9;
            this.grpBoxHotkey.TabStop = false;
            this.grpBoxHotkey.Text = "Global Show/Hide Hotkey";
            // 
            // grbboxHotkeyCombination
            // 
            this.grbboxHotkeyCombination.Controls.Add(this.btnWinKeyIncl);
            this.grbboxHotkeyCombination.Controls.Add(this.btnAltIncl);
            this.grbboxHotkeyCombination.Controls.Add(this.lblHotkeyCombination);
            this.grbboxHotkeyCombination.Controls.Add(this.btnShiftIncl);
            this.grbboxHotkeyCombination.Controls.Add(this.btnCtrlIncl);
            this.grbboxHotkeyCombination.Controls.Add(this.lblHotkey);
            this.grbboxHotkeyCombination.Controls.Add(this.comboHotKey);
            this.grbboxHotkeyCombination.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.grbboxHotkeyCombination, "Choose your favorite hotkey combination.");
            this.grbboxHotkeyCombination.Location = new System.Drawing.Point(56, 50);
            this.grbboxHotkeyCombination.Name = "grbboxHotkeyCombination";
            this.helpProvider.SetShowHelp(this.grbboxHotkeyCombination, true);
            this.grbboxHotkeyCombination.Size = new System.Drawing.Size(406, 94);
            this.grbboxHotkeyCombination.TabIndex = 53;
            this.grbboxHotkeyCombination.TabStop = false;
            this.grbboxHotkeyCombination.Text = "Hotkey Combination";
            // 
            // btnWinKeyIncl
            // 
            this.btnWinKeyIncl.BackColor = System.Drawing.SystemColors.Control;
            this.btnWinKeyIncl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWinKeyIncl.Location = new System.Drawing.Point(272, 64);
            this.btnWinKeyIncl.Name = "btnWinKeyIncl";
            this.btnWinKeyIncl.Size = new System.Drawing.Size(112, 16);
            this.btnWinKeyIncl.TabIndex = 47;
            this.btnWinKeyIncl.Text = "WinKey Included";
            // 
            // btnAltIncl
            // 
            this.btnAltIncl.BackColor = System.Drawing.SystemColors.Control;
            this.btnAltIncl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAltIncl.Location = new System.Drawing.Point(160, 40);
            this.btnAltIncl.Name = "btnAltIncl";
            this.btnAltIncl.TabIndex = 48;
            this.btnAltIncl.Text = "Alt Included";
            // 
            // lblHotkeyCombination
            // 
            this.lblHotkeyCombination.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHotkeyCombination.Location = new System.Drawing.Point(160, 24);
            this.lblHotkeyCombination.Name = "lblHotkeyCombination";
            this.lblHotkeyCombination.Size = new System.Drawing.Size(112, 16);
            this.lblHotkeyCombination.TabIndex = 51;
            this.lblHotkeyCombination.Text = "Hotkey Modifiers:";
            // 
            // btnShiftIncl
            // 
            this.btnShiftIncl.BackColor = System.Drawing.SystemColors.Control;
            this.btnShiftIncl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnShiftIncl.Location = new System.Drawing.Point(272, 40);
            this.btnShiftIncl.Name = "btnShiftIncl";
            this.btnShiftIncl.TabIndex = 44;
            this.btnShiftIncl.Text = "Shift Included";
            // 
            // btnCtrlIncl
            // 
            this.btnCtrlIncl.BackColor = System.Drawing.SystemColors.Control;
            this.btnCtrlIncl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCtrlIncl.Location = new System.Drawing.Point(160, 56);
            this.btnCtrlIncl.Name = "btnCtrlIncl";
            this.btnCtrlIncl.Size = new System.Drawing.Size(120, 32);
            this.btnCtrlIncl.TabIndex = 43;
            this.btnCtrlIncl.Text = "Control Included";
            // 
            // lblHotkey
            // 
            this.lblHotkey.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHotkey.Location = new System.Drawing.Point(8, 24);
            this.lblHotkey.Name = "lblHotkey";
            this.lblHotkey.Size = new System.Drawing.Size(100, 16);
            this.lblHotkey.TabIndex = 52;
            this.lblHotkey.Text = "Hotkey:";
            // 
            // comboHotKey
            // 
            this.comboHotKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.helpProvider.SetHelpString(this.comboHotKey, "");
            this.comboHotKey.Items.AddRange(new object[] {
            "F1",
            "F2",
            "F3",
            "F4",
            "F5",
            "F6",
            "F7",
            "F8",
            "F9",
            "F10",
            "F11",
            "F12",
            "Back",
            "Enter",
            "Del",
            "Ins",
            "Home",
            "PgUp",
            "PgDn",
            "End"});
            this.comboHotKey.Location = new System.Drawing.Point(8, 40);
            this.comboHotKey.Name = "comboHotKey";
            this.comboHotKey.Size = new System.Drawing.Size(144, 21);
            this.comboHotKey.TabIndex = 46;
            // 
            // panelInfo2
            // 
            this.panelInfo2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInfo2.Controls.Add(this.imgInfo);
            this.panelInfo2.Controls.Add(this.lblInfo);
            this.panelInfo2.EndColor = System.Drawing.Color.Khaki;
            this.panelInfo2.Location = new System.Drawing.Point(8, 151);
            this.panelInfo2.Name = "panelInfo2";
            this.panelInfo2.Size = new System.Drawing.Size(454, 50);
            this.panelInfo2.StartColor = System.Drawing.Color.Cornsilk;
            this.panelInfo2.TabIndex = 49;
            this.panelInfo2.Watermark = resources.GetObject("panelInfo2.Watermark") as System.Drawing.Image;
            this.panelInfo2.WatermarkSize = new System.Drawing.Size(64, 64);
            // 
            // imgInfo
            // 
            this.imgInfo.BackColor = System.Drawing.Color.Transparent;
            this.imgInfo.Image = resources.GetObject("imgInfo.Image") as System.Drawing.Image;
            this.imgInfo.Location = new System.Drawing.Point(5, 5);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new System.Drawing.Size(16, 16);
            this.imgInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgInfo.TabIndex = 38;
            this.imgInfo.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(27, 4);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(429, 40);
            this.lblInfo.TabIndex = 37;
            this.lblInfo.Text = "When you press this hotkey anywhere in Windows, Top Dictionary will automatically" +
                " show up  or go to background mode. You can bind this hotkey to one of your Int" +
                "elliMouse™ (if you have) buttons.";
            // 
            // btnCheckHotkey
            // 
            this.btnCheckHotkey.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckHotkey.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnCheckHotkey, "Specifies whether the global show/hide hotkey Top Dictionary will be enabled.");
            this.btnCheckHotkey.Location = new System.Drawing.Point(56, 24);
            this.btnCheckHotkey.Name = "btnCheckHotkey";
            this.helpProvider.SetShowHelp(this.btnCheckHotkey, true);
            this.btnCheckHotkey.Size = new System.Drawing.Size(144, 24);
            this.btnCheckHotkey.TabIndex = 40;
            this.btnCheckHotkey.Text = "Enable Global Hotkey";
            // 
            // imgHotkey
            // 
            this.imgHotkey.Image = resources.GetObject("imgHotkey.Image") as System.Drawing.Image;
            this.imgHotkey.Location = new System.Drawing.Point(8, 24);
            this.imgHotkey.Name = "imgHotkey";
            this.imgHotkey.Size = new System.Drawing.Size(32, 32);
            this.imgHotkey.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgHotkey.TabIndex = 39;
            this.imgHotkey.TabStop = false;
            // 
            // grpBoxAutoloads
            // 
            this.grpBoxAutoloads.BackColor = System.Drawing.SystemColors.Control;
            this.grpBoxAutoloads.Controls.Add(this.btnCheckShowLetterBar);
            this.grpBoxAutoloads.Controls.Add(this.btnCheckStartMinimized);
            this.grpBoxAutoloads.Controls.Add(this.btnCheckOpenDefault);
            this.grpBoxAutoloads.Controls.Add(this.btnCheckAlwaysEdit);
            this.grpBoxAutoloads.Controls.Add(this.btnCheckBackground);
            this.grpBoxAutoloads.Controls.Add(this.btnCheckShowNav);
            this.grpBoxAutoloads.Controls.Add(this.btnCheckAutoOpen);
            this.grpBoxAutoloads.Controls.Add(this.imgMiscOpt);
            this.grpBoxAutoloads.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBoxAutoloads.Location = new System.Drawing.Point(8, 28);
            this.grpBoxAutoloads.Name = "grpBoxAutoloads";
            this.grpBoxAutoloads.Size = new System.Drawing.Size(469, 186);
            this.grpBoxAutoloads.TabIndex = 8;
            this.grpBoxAutoloads.TabStop = false;
            this.grpBoxAutoloads.Text = "General";
            // 
            // btnCheckShowLetterBar
            // 
            this.btnCheckShowLetterBar.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckShowLetterBar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnCheckShowLetterBar, "Specifies whether the Letter Bar to be shown or not.");
            this.btnCheckShowLetterBar.Location = new System.Drawing.Point(56, 112);
            this.btnCheckShowLetterBar.Name = "btnCheckShowLetterBar";
            this.helpProvider.SetShowHelp(this.btnCheckShowLetterBar, true);
            this.btnCheckShowLetterBar.Size = new System.Drawing.Size(184, 24);
            this.btnCheckShowLetterBar.TabIndex = 7;
            this.btnCheckShowLetterBar.Text = "Show Letter Bar";
            // 
            // btnCheckStartMinimized
            // 
            this.btnCheckStartMinimized.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckStartMinimized.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnCheckStartMinimized, "Specifies whether when you start Top Dictionary will be send to the system tray. " +
                    "");
            this.btnCheckStartMinimized.Location = new System.Drawing.Point(56, 163);
            this.btnCheckStartMinimized.Name = "btnCheckStartMinimized";
            this.helpProvider.SetShowHelp(this.btnCheckStartMinimized, true);
            this.btnCheckStartMinimized.Size = new System.Drawing.Size(256, 16);
            this.btnCheckStartMinimized.TabIndex = 6;
            this.btnCheckStartMinimized.Text = "Start Top Dictionary in Background Mode";
            // 
            // btnCheckOpenDefault
            // 
            this.btnCheckOpenDefault.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckOpenDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnCheckOpenDefault, "Specifies whether Top Dictionary Studio 2005 to check when its started if there i" +
                    "s associated dictionary to the current input language, and if such association" +
                    " is present to open this dictionary.");
            this.btnCheckOpenDefault.Location = new System.Drawing.Point(56, 41);
            this.btnCheckOpenDefault.Name = "btnCheckOpenDefault";
            this.helpProvider.SetShowHelp(this.btnCheckOpenDefault, true);
            this.btnCheckOpenDefault.Size = new System.Drawing.Size(352, 24);
            this.btnCheckOpenDefault.TabIndex = 5;
            this.btnCheckOpenDefault.Text = "...or Open the One Which is Associated to the Current Language";
            this.btnCheckOpenDefault.CheckedChanged += new System.EventHandler(this.btnCheckOpenDefault_CheckedChanged);
            // 
            // btnCheckAlwaysEdit
            // 
            this.btnCheckAlwaysEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckAlwaysEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnCheckAlwaysEdit, "Specifies whether Top Dictionary Studio 2005 remain always in Edit Mode.");
            this.btnCheckAlwaysEdit.Location = new System.Drawing.Point(56, 65);
            this.btnCheckAlwaysEdit.Name = "btnCheckAlwaysEdit";
            this.helpProvider.SetShowHelp(this.btnCheckAlwaysEdit, true);
            this.btnCheckAlwaysEdit.Size = new System.Drawing.Size(192, 24);
            this.btnCheckAlwaysEdit.TabIndex = 4;
            this.btnCheckAlwaysEdit.Text = "Always in Edit Mode";
            // 
            // btnCheckBackground
            // 
            this.btnCheckBackground.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckBackground.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnCheckBackground, "Allows Top Dictionary Studio 2005 to be send to the system tray when you click the" +
                    " Close button on the caption bar. However if you use File/Exit the program will" +
                    " close.");
            this.btnCheckBackground.Location = new System.Drawing.Point(56, 136);
            this.btnCheckBackground.Name = "btnCheckBackground";
            this.helpProvider.SetShowHelp(this.btnCheckBackground, true);
            this.btnCheckBackground.Size = new System.Drawing.Size(272, 24);
            this.btnCheckBackground.TabIndex = 3;
            this.btnCheckBackground.Text = "Allow Top Dictionary to Run in the Background";
            this.btnCheckBackground.CheckedChanged += new System.EventHandler(this.btnCheckBackground_CheckedChanged);
            // 
            // btnCheckShowNav
            // 
            this.btnCheckShowNav.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckShowNav.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnCheckShowNav, "Specifies whether the Navigator bar to be shown or not.");
            this.btnCheckShowNav.Location = new System.Drawing.Point(56, 88);
            this.btnCheckShowNav.Name = "btnCheckShowNav";
            this.helpProvider.SetShowHelp(this.btnCheckShowNav, true);
            this.btnCheckShowNav.Size = new System.Drawing.Size(184, 24);
            this.btnCheckShowNav.TabIndex = 2;
            this.btnCheckShowNav.Text = "Show Navigation Bar";
            // 
            // btnCheckAutoOpen
            // 
            this.btnCheckAutoOpen.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckAutoOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnCheckAutoOpen, "Specifies whether the last used dictionary will be opened next time you start Top" +
                    " Dictionary Studio 2005.");
            this.btnCheckAutoOpen.Location = new System.Drawing.Point(56, 18);
            this.btnCheckAutoOpen.Name = "btnCheckAutoOpen";
            this.helpProvider.SetShowHelp(this.btnCheckAutoOpen, true);
            this.btnCheckAutoOpen.Size = new System.Drawing.Size(192, 24);
            this.btnCheckAutoOpen.TabIndex = 1;
            this.btnCheckAutoOpen.Text = "Auto Open Last Used Dictionary...";
            this.btnCheckAutoOpen.CheckedChanged += new System.EventHandler(this.btnCheckAutoOpen_CheckedChanged);
            // 
            // imgMiscOpt
            // 
            this.imgMiscOpt.BackColor = System.Drawing.SystemColors.Control;
            this.imgMiscOpt.Image = resources.GetObject("imgMiscOpt.Image") as System.Drawing.Image;
            this.imgMiscOpt.Location = new System.Drawing.Point(8, 24);
            this.imgMiscOpt.Name = "imgMiscOpt";
            this.imgMiscOpt.Size = new System.Drawing.Size(32, 32);
            this.imgMiscOpt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgMiscOpt.TabIndex = 0;
            this.imgMiscOpt.TabStop = false;
            // 
            // lblGeneralBanner
            // 
            generalBannerAppearance.BackColor = System.Drawing.SystemColors.InactiveCaption;
            generalBannerAppearance.BackColor2 = System.Drawing.SystemColors.Highlight;
            generalBannerAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            generalBannerAppearance.ForeColor = System.Drawing.Color.White;
            generalBannerAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            this.lblGeneralBanner.Appearance = generalBannerAppearance;
            this.lblGeneralBanner.BackColor = System.Drawing.Color.White;
            this.lblGeneralBanner.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.lblGeneralBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGeneralBanner.FlatMode = true;
            this.lblGeneralBanner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(204)));
            this.lblGeneralBanner.Location = new System.Drawing.Point(5, 5);
            this.lblGeneralBanner.Name = "lblGeneralBanner";
            this.lblGeneralBanner.Size = new System.Drawing.Size(474, 16);
            this.lblGeneralBanner.TabIndex = 7;
            this.lblGeneralBanner.Text = "General Options";
            // 
            // grpBoxClipboard
            // 
            this.grpBoxClipboard.BackColor = System.Drawing.SystemColors.Control;
            this.grpBoxClipboard.Controls.Add(this.grpBoxWhen);
            this.grpBoxClipboard.Controls.Add(this.grpBoxEnabled);
            this.grpBoxClipboard.Controls.Add(this.imgClipboard);
            this.grpBoxClipboard.Controls.Add(this.panelAutolookupinfo);
            this.grpBoxClipboard.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBoxClipboard.Location = new System.Drawing.Point(8, 104);
            this.grpBoxClipboard.Name = "grpBoxClipboard";
            this.grpBoxClipboard.Size = new System.Drawing.Size(469, 288);
            this.grpBoxClipboard.TabIndex = 7;
            this.grpBoxClipboard.TabStop = false;
            this.grpBoxClipboard.Text = "Clipboard Auto Lookup";
            // 
            // grpBoxWhen
            // 
            this.grpBoxWhen.BackColor = System.Drawing.SystemColors.Control;
            this.grpBoxWhen.Controls.Add(this.TranslationGroup);
            this.grpBoxWhen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.grpBoxWhen, "Specifies when the popup translation will be shown.");
            this.grpBoxWhen.Location = new System.Drawing.Point(56, 132);
            this.grpBoxWhen.Name = "grpBoxWhen";
            this.helpProvider.SetShowHelp(this.grpBoxWhen, true);
            this.grpBoxWhen.Size = new System.Drawing.Size(406, 72);
            this.grpBoxWhen.TabIndex = 4;
            this.grpBoxWhen.TabStop = false;
            this.grpBoxWhen.Text = "Show Popup Translation When:";
            // 
            // TranslationGroup
            // 
            this.TranslationGroup.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.TranslationGroup.ItemAppearance = translationItemAppearance;
            exactMatchItem.DataValue = "Default Item";
            exactMatchItem.DisplayText = "Exact Match is Present";
            someMatchItem.DataValue = "ValueListItem1";
            someMatchItem.DisplayText = "Some Match is Present";
            this.TranslationGroup.Items.Add(exactMatchItem);
            this.TranslationGroup.Items.Add(someMatchItem);
            this.TranslationGroup.ItemSpacingVertical = 6;
            this.TranslationGroup.Location = new System.Drawing.Point(8, 24);
            this.TranslationGroup.Name = "TranslationGroup";
            this.TranslationGroup.Size = new System.Drawing.Size(384, 40);
            this.TranslationGroup.TabIndex = 0;
            // 
            // grpBoxEnabled
            // 
            this.grpBoxEnabled.BackColor = System.Drawing.SystemColors.Control;
            this.grpBoxEnabled.Controls.Add(this.ClipboardGroup);
            this.grpBoxEnabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.grpBoxEnabled, "Specifies when the Clipboard Auto Lookup feature to be enabled.");
            this.grpBoxEnabled.Location = new System.Drawing.Point(56, 24);
            this.grpBoxEnabled.Name = "grpBoxEnabled";
            this.helpProvider.SetShowHelp(this.grpBoxEnabled, true);
            this.grpBoxEnabled.Size = new System.Drawing.Size(406, 96);
            this.grpBoxEnabled.TabIndex = 3;
            this.grpBoxEnabled.TabStop = false;
            this.grpBoxEnabled.Text = "When to be Enabled?";
            // 
            // ClipboardGroup
            // 
            this.ClipboardGroup.BackColor = System.Drawing.SystemColors.Control;
            this.ClipboardGroup.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ClipboardGroup.ItemAppearance = clipboardItemAppearance;
            this.ClipboardGroup.ItemOrigin = new System.Drawing.Point(1, 2);
            notEnabledItem.DataValue = ((byte)(0));
            notEnabledItem.DisplayText = "Not Enabled";
            backgroundOnlyItem.DataValue = ((byte)(1));
            backgroundOnlyItem.DisplayText = "Enabled Only When Top Dictionary is Working in Background ";
            alwaysEnabledItem.DataValue = ((byte)(2));
            alwaysEnabledItem.DisplayText = "Always Enabled";
            this.ClipboardGroup.Items.Add(notEnabledItem);
            this.ClipboardGroup.Items.Add(backgroundOnlyItem);
            this.ClipboardGroup.Items.Add(alwaysEnabledItem);
            this.ClipboardGroup.ItemSpacingVertical = 5;
            this.ClipboardGroup.Location = new System.Drawing.Point(8, 25);
            this.ClipboardGroup.Name = "ClipboardGroup";
            this.ClipboardGroup.Size = new System.Drawing.Size(384, 64);
            this.ClipboardGroup.TabIndex = 2;
            // 
            // imgClipboard
            // 
            this.imgClipboard.Image = resources.GetObject("imgClipboard.Image") as System.Drawing.Image;
            this.imgClipboard.Location = new System.Drawing.Point(8, 24);
            this.imgClipboard.Name = "imgClipboard";
            this.imgClipboard.Size = new System.Drawing.Size(32, 32);
            this.imgClipboard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgClipboard.TabIndex = 1;
            this.imgClipboard.TabStop = false;
            // 
            // panelAutolookupinfo
            // 
            this.panelAutolookupinfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAutolookupinfo.Controls.Add(this.imgAutoLookupInfo);
            this.panelAutolookupinfo.Controls.Add(this.lblAutoLookInfo);
            this.panelAutolookupinfo.EndColor = System.Drawing.Color.Khaki;
            this.panelAutolookupinfo.Location = new System.Drawing.Point(8, 216);
            this.panelAutolookupinfo.Name = "panelAutolookupinfo";
            this.panelAutolookupinfo.Size = new System.Drawing.Size(454, 64);
            this.panelAutolookupinfo.StartColor = System.Drawing.Color.Cornsilk;
            this.panelAutolookupinfo.TabIndex = 50;
            this.panelAutolookupinfo.Watermark = resources.GetObject("panelAutolookupinfo.Watermark") as System.Drawing.Image;
            this.panelAutolookupinfo.WatermarkSize = new System.Drawing.Size(64, 64);
            // 
            // imgAutoLookupInfo
            // 
            this.imgAutoLookupInfo.BackColor = System.Drawing.Color.Transparent;
            this.imgAutoLookupInfo.Image = resources.GetObject("imgAutoLookupInfo.Image") as System.Drawing.Image;
            this.imgAutoLookupInfo.Location = new System.Drawing.Point(5, 5);
            this.imgAutoLookupInfo.Name = "imgAutoLookupInfo";
            this.imgAutoLookupInfo.Size = new System.Drawing.Size(16, 16);
            this.imgAutoLookupInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgAutoLookupInfo.TabIndex = 38;
            this.imgAutoLookupInfo.TabStop = false;
            // 
            // lblAutoLookInfo
            // 
            this.lblAutoLookInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblAutoLookInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.lblAutoLookInfo.Location = new System.Drawing.Point(27, 4);
            this.lblAutoLookInfo.Name = "lblAutoLookInfo";
            this.lblAutoLookInfo.Size = new System.Drawing.Size(421, 54);
            this.lblAutoLookInfo.TabIndex = 37;
            this.lblAutoLookInfo.Text = "Clipboard Auto Lookup (a.k.a. Clipboard Monitoring) means that when you copy text" +
                " into the clipboard, Top Dictionary automatically will try to translate it and " +
                "will show the translation in the lower right corner of the desktop. It works in" +
                " every program.";
            // 
            // lblSearchBanner
            // 
            searchBannerAppearance.BackColor = System.Drawing.SystemColors.InactiveCaption;
            searchBannerAppearance.BackColor2 = System.Drawing.SystemColors.Highlight;
            searchBannerAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            searchBannerAppearance.ForeColor = System.Drawing.Color.White;
            searchBannerAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            this.lblSearchBanner.Appearance = searchBannerAppearance;
            this.lblSearchBanner.BackColor = System.Drawing.Color.White;
            this.lblSearchBanner.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.lblSearchBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSearchBanner.FlatMode = true;
            this.lblSearchBanner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(204)));
            this.lblSearchBanner.Location = new System.Drawing.Point(5, 5);
            this.lblSearchBanner.Name = "lblSearchBanner";
            this.lblSearchBanner.Size = new System.Drawing.Size(474, 16);
            this.lblSearchBanner.TabIndex = 6;
            this.lblSearchBanner.Text = "Search Options";
            // 
            // grpBoxFindAsYouType
            // 
            this.grpBoxFindAsYouType.BackColor = System.Drawing.SystemColors.Control;
            this.grpBoxFindAsYouType.Controls.Add(this.btnCheckFindAsYouType);
            this.grpBoxFindAsYouType.Controls.Add(this.imgSearchLogo);
            this.grpBoxFindAsYouType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBoxFindAsYouType.Location = new System.Drawing.Point(8, 28);
            this.grpBoxFindAsYouType.Name = "grpBoxFindAsYouType";
            this.grpBoxFindAsYouType.Size = new System.Drawing.Size(468, 64);
            this.grpBoxFindAsYouType.TabIndex = 0;
            this.grpBoxFindAsYouType.TabStop = false;
            this.grpBoxFindAsYouType.Text = "Find as You Type Options";
            // 
            // btnCheckFindAsYouType
            // 
            this.btnCheckFindAsYouType.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckFindAsYouType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnCheckFindAsYouType, "Specifies whether the Find as You Type feature will be enabled.");
            this.btnCheckFindAsYouType.Location = new System.Drawing.Point(56, 24);
            this.btnCheckFindAsYouType.Name = "btnCheckFindAsYouType";
            this.helpProvider.SetShowHelp(this.btnCheckFindAsYouType, true);
            this.btnCheckFindAsYouType.Size = new System.Drawing.Size(336, 24);
            this.btnCheckFindAsYouType.TabIndex = 1;
            this.btnCheckFindAsYouType.Text = "Enable Find as You Type (searching without hitting Enter)";
            // 
            // imgSearchLogo
            // 
            this.imgSearchLogo.Image = resources.GetObject("imgSearchLogo.Image") as System.Drawing.Image;
            this.imgSearchLogo.Location = new System.Drawing.Point(8, 24);
            this.imgSearchLogo.Name = "imgSearchLogo";
            this.imgSearchLogo.Size = new System.Drawing.Size(32, 32);
            this.imgSearchLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgSearchLogo.TabIndex = 0;
            this.imgSearchLogo.TabStop = false;
            // 
            // panelInfo
            // 
            this.panelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInfo.Controls.Add(this.imgAutoSwitchInfo);
            this.panelInfo.Controls.Add(this.lblAutoSwitchInfo);
            this.panelInfo.EndColor = System.Drawing.Color.Khaki;
            this.panelInfo.Location = new System.Drawing.Point(8, 360);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(468, 64);
            this.panelInfo.StartColor = System.Drawing.Color.Cornsilk;
            this.panelInfo.TabIndex = 41;
            this.panelInfo.Watermark = resources.GetObject("panelInfo.Watermark") as System.Drawing.Image;
            this.panelInfo.WatermarkSize = new System.Drawing.Size(64, 64);
            // 
            // imgAutoSwitchInfo
            // 
            this.imgAutoSwitchInfo.BackColor = System.Drawing.Color.Transparent;
            this.imgAutoSwitchInfo.Image = resources.GetObject("imgAutoSwitchInfo.Image") as System.Drawing.Image;
            this.imgAutoSwitchInfo.Location = new System.Drawing.Point(8, 5);
            this.imgAutoSwitchInfo.Name = "imgAutoSwitchInfo";
            this.imgAutoSwitchInfo.Size = new System.Drawing.Size(16, 16);
            this.imgAutoSwitchInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgAutoSwitchInfo.TabIndex = 40;
            this.imgAutoSwitchInfo.TabStop = false;
            // 
            // lblAutoSwitchInfo
            // 
            this.lblAutoSwitchInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblAutoSwitchInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.lblAutoSwitchInfo.Location = new System.Drawing.Point(30, 4);
            this.lblAutoSwitchInfo.Name = "lblAutoSwitchInfo";
            this.lblAutoSwitchInfo.Size = new System.Drawing.Size(442, 56);
            this.lblAutoSwitchInfo.TabIndex = 39;
            this.lblAutoSwitchInfo.Text = "Dictionaries auto switching means that when you change your input language, Top " +
                "Dictionary will automatically open dictionary which corresponds to this language" +
                ", and so there is no need to open it manually. This feature is designed not to h" +
                "inder your work.";
            // 
            // lblAutoswitchBanner
            // 
            autoswitchBannerAppearance.BackColor = System.Drawing.SystemColors.InactiveCaption;
            autoswitchBannerAppearance.BackColor2 = System.Drawing.SystemColors.Highlight;
            autoswitchBannerAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            autoswitchBannerAppearance.ForeColor = System.Drawing.Color.White;
            autoswitchBannerAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            this.lblAutoswitchBanner.Appearance = autoswitchBannerAppearance;
            this.lblAutoswitchBanner.BackColor = System.Drawing.Color.White;
            this.lblAutoswitchBanner.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.lblAutoswitchBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAutoswitchBanner.FlatMode = true;
            this.lblAutoswitchBanner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(204)));
            this.lblAutoswitchBanner.Location = new System.Drawing.Point(5, 5);
            this.lblAutoswitchBanner.Name = "lblAutoswitchBanner";
            this.lblAutoswitchBanner.Size = new System.Drawing.Size(474, 16);
            this.lblAutoswitchBanner.TabIndex = 8;
            this.lblAutoswitchBanner.Text = "Configure Dictionaries Auto Switching";
            // 
            // grpBoxDictAutoSwitch
            // 
            this.grpBoxDictAutoSwitch.BackColor = System.Drawing.SystemColors.Control;
            this.grpBoxDictAutoSwitch.Controls.Add(this.btnRemove);
            this.grpBoxDictAutoSwitch.Controls.Add(this.lblAutoswitch);
            this.grpBoxDictAutoSwitch.Controls.Add(this.lblLanguages);
            this.grpBoxDictAutoSwitch.Controls.Add(this.lblDictionary);
            this.grpBoxDictAutoSwitch.Controls.Add(this.editDictionary);
            this.grpBoxDictAutoSwitch.Controls.Add(this.lstvLanguages);
            this.grpBoxDictAutoSwitch.Controls.Add(this.imgLangLogo);
            this.grpBoxDictAutoSwitch.Controls.Add(this.btnCheckAutoSwitch);
            this.grpBoxDictAutoSwitch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBoxDictAutoSwitch.Location = new System.Drawing.Point(8, 28);
            this.grpBoxDictAutoSwitch.Name = "grpBoxDictAutoSwitch";
            this.grpBoxDictAutoSwitch.Size = new System.Drawing.Size(468, 212);
            this.grpBoxDictAutoSwitch.TabIndex = 0;
            this.grpBoxDictAutoSwitch.TabStop = false;
            this.grpBoxDictAutoSwitch.Text = "Auto Switching";
            // 
            // btnRemove
            // 
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnRemove, "Removes association.");
            this.btnRemove.Location = new System.Drawing.Point(240, 112);
            this.btnRemove.Name = "btnRemove";
            this.helpProvider.SetShowHelp(this.btnRemove, true);
            this.btnRemove.Size = new System.Drawing.Size(112, 23);
            this.btnRemove.TabIndex = 13;
            this.btnRemove.Text = "Remove Association";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lblAutoswitch
            // 
            this.lblAutoswitch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAutoswitch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(204)));
            this.lblAutoswitch.Location = new System.Drawing.Point(128, 48);
            this.lblAutoswitch.Name = "lblAutoswitch";
            this.lblAutoswitch.Size = new System.Drawing.Size(208, 16);
            this.lblAutoswitch.TabIndex = 12;
            this.lblAutoswitch.Text = "Associate Language to Dictionary:";
            // 
            // lblLanguages
            // 
            this.lblLanguages.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblLanguages.Location = new System.Drawing.Point(8, 64);
            this.lblLanguages.Name = "lblLanguages";
            this.lblLanguages.Size = new System.Drawing.Size(120, 16);
            this.lblLanguages.TabIndex = 11;
            this.lblLanguages.Text = "Installed Languages:";
            this.lblLanguages.Visible = false;
            // 
            // lblDictionary
            // 
            this.lblDictionary.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDictionary.Location = new System.Drawing.Point(240, 72);
            this.lblDictionary.Name = "lblDictionary";
            this.lblDictionary.Size = new System.Drawing.Size(100, 16);
            this.lblDictionary.TabIndex = 10;
            this.lblDictionary.Text = "Dictionary:";
            // 
            // editDictionary
            // 
            browseButton.Text = "...";
            this.editDictionary.ButtonsRight.Add(browseButton);
            this.helpProvider.SetHelpKeyword(this.editDictionary, "Specifies the dictionary which is associated to the current selected language." +
                    "");
            this.editDictionary.Location = new System.Drawing.Point(240, 88);
            this.editDictionary.Name = "editDictionary";
            this.helpProvider.SetShowHelp(this.editDictionary, true);
            this.editDictionary.Size = new System.Drawing.Size(216, 22);
            this.editDictionary.TabIndex = 4;
            this.editDictionary.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.editDictionary_EditorButtonClick);
            this.editDictionary.TextChanged += new System.EventHandler(this.editDictionary_TextChanged);
            // 
            // lstvLanguages
            // 
            this.lstvLanguages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            languagesGroup.GroupIndex = 0;
            languagesGroup.GroupText = "Installed Languages:";
            this.lstvLanguages.Groups.Add(languagesGroup);
            this.lstvLanguages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.helpProvider.SetHelpString(this.lstvLanguages, "Displays current installed languages on your system.");
            this.lstvLanguages.LargeImageList = this.EffectsImages;
            this.lstvLanguages.Location = new System.Drawing.Point(8, 80);
            this.lstvLanguages.MultiSelect = false;
            this.lstvLanguages.Name = "lstvLanguages";
            this.lstvLanguages.ShowGroups = true;
            this.helpProvider.SetShowHelp(this.lstvLanguages, true);
            this.lstvLanguages.Size = new System.Drawing.Size(224, 120);
            this.lstvLanguages.TabIndex = 2;
            this.lstvLanguages.TileColumns = new int[] {
        1};
            this.lstvLanguages.View = SteepValley.Windows.Forms.ExtendedView.Details;
            this.lstvLanguages.SelectedIndexChanged += new System.EventHandler(this.lstvLanguages_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Language";
            this.columnHeader1.Width = 200;
            // 
            // EffectsImages
            // 
            this.EffectsImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.EffectsImages.ImageSize = new System.Drawing.Size(16, 16);
            this.EffectsImages.ImageStream = resources.GetObject("EffectsImages.ImageStream") as System.Windows.Forms.ImageListStreamer;
            this.EffectsImages.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // imgLangLogo
            // 
            this.imgLangLogo.Image = resources.GetObject("imgLangLogo.Image") as System.Drawing.Image;
            this.imgLangLogo.Location = new System.Drawing.Point(8, 24);
            this.imgLangLogo.Name = "imgLangLogo";
            this.imgLangLogo.Size = new System.Drawing.Size(32, 32);
            this.imgLangLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgLangLogo.TabIndex = 1;
            this.imgLangLogo.TabStop = false;
            // 
            // btnCheckAutoSwitch
            // 
            this.btnCheckAutoSwitch.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckAutoSwitch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnCheckAutoSwitch, "Specifies whether the Dictionaries Auto Switching feature will be enabled.");
            this.btnCheckAutoSwitch.Location = new System.Drawing.Point(56, 24);
            this.btnCheckAutoSwitch.Name = "btnCheckAutoSwitch";
            this.helpProvider.SetShowHelp(this.btnCheckAutoSwitch, true);
            this.btnCheckAutoSwitch.Size = new System.Drawing.Size(208, 24);
            this.btnCheckAutoSwitch.TabIndex = 0;
            this.btnCheckAutoSwitch.Text = "Enable Dictionaries Auto Switching";
            // 
            // panelInfo3
            // 
            this.panelInfo3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInfo3.Controls.Add(this.imgFontInfo);
            this.panelInfo3.Controls.Add(this.lblFontInfo);
            this.panelInfo3.EndColor = System.Drawing.Color.Khaki;
            this.panelInfo3.Location = new System.Drawing.Point(8, 400);
            this.panelInfo3.Name = "panelInfo3";
            this.panelInfo3.Size = new System.Drawing.Size(470, 24);
            this.panelInfo3.StartColor = System.Drawing.Color.Cornsilk;
            this.panelInfo3.TabIndex = 42;
            // 
            // imgFontInfo
            // 
            this.imgFontInfo.BackColor = System.Drawing.Color.Transparent;
            this.imgFontInfo.Image = resources.GetObject("imgFontInfo.Image") as System.Drawing.Image;
            this.imgFontInfo.Location = new System.Drawing.Point(6, 3);
            this.imgFontInfo.Name = "imgFontInfo";
            this.imgFontInfo.Size = new System.Drawing.Size(16, 16);
            this.imgFontInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgFontInfo.TabIndex = 40;
            this.imgFontInfo.TabStop = false;
            // 
            // lblFontInfo
            // 
            this.lblFontInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblFontInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.lblFontInfo.Location = new System.Drawing.Point(28, 5);
            this.lblFontInfo.Name = "lblFontInfo";
            this.lblFontInfo.Size = new System.Drawing.Size(452, 32);
            this.lblFontInfo.TabIndex = 39;
            this.lblFontInfo.Text = "Specify which font will be used if no definition formatting is present.";
            // 
            // grpBoxFont
            // 
            this.grpBoxFont.BackColor = System.Drawing.SystemColors.Control;
            this.grpBoxFont.Controls.Add(this.lblTextAttrr);
            this.grpBoxFont.Controls.Add(this.lblShowPreview);
            this.grpBoxFont.Controls.Add(this.lblSize);
            this.grpBoxFont.Controls.Add(this.btnUnderline);
            this.grpBoxFont.Controls.Add(this.btnItalic);
            this.grpBoxFont.Controls.Add(this.panelPreview);
            this.grpBoxFont.Controls.Add(this.comboSize);
            this.grpBoxFont.Controls.Add(this.comboFontName);
            this.grpBoxFont.Controls.Add(this.lblFont);
            this.grpBoxFont.Controls.Add(this.imgFont);
            this.grpBoxFont.Controls.Add(this.btnBold);
            this.grpBoxFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBoxFont.Location = new System.Drawing.Point(8, 28);
            this.grpBoxFont.Name = "grpBoxFont";
            this.grpBoxFont.Size = new System.Drawing.Size(468, 180);
            this.grpBoxFont.TabIndex = 10;
            this.grpBoxFont.TabStop = false;
            this.grpBoxFont.Text = "Choose Font:";
            // 
            // lblTextAttrr
            // 
            this.lblTextAttrr.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTextAttrr.Location = new System.Drawing.Point(320, 32);
            this.lblTextAttrr.Name = "lblTextAttrr";
            this.lblTextAttrr.Size = new System.Drawing.Size(100, 16);
            this.lblTextAttrr.TabIndex = 49;
            this.lblTextAttrr.Text = "Font Style:";
            // 
            // lblShowPreview
            // 
            this.lblShowPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblShowPreview.Location = new System.Drawing.Point(56, 80);
            this.lblShowPreview.Name = "lblShowPreview";
            this.lblShowPreview.Size = new System.Drawing.Size(100, 16);
            this.lblShowPreview.TabIndex = 48;
            this.lblShowPreview.Text = "Preview:";
            // 
            // lblSize
            // 
            this.lblSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSize.Location = new System.Drawing.Point(224, 32);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(56, 16);
            this.lblSize.TabIndex = 47;
            this.lblSize.Text = "Size:";
            // 
            // btnUnderline
            // 
            this.btnUnderline.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnUnderline.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.helpProvider.SetHelpString(this.btnUnderline, "Font attributes.");
            this.btnUnderline.ImageIndex = 2;
            this.btnUnderline.ImageList = this.EffectsImages;
            this.btnUnderline.Location = new System.Drawing.Point(384, 48);
            this.btnUnderline.Name = "btnUnderline";
            this.helpProvider.SetShowHelp(this.btnUnderline, true);
            this.btnUnderline.Size = new System.Drawing.Size(28, 28);
            this.btnUnderline.TabIndex = 45;
            this.toolTip.SetToolTip(this.btnUnderline, "Underline");
            this.btnUnderline.Click += new System.EventHandler(this.btnUnderline_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.helpProvider.SetHelpString(this.btnItalic, "Font attributes.");
            this.btnItalic.ImageIndex = 1;
            this.btnItalic.ImageList = this.EffectsImages;
            this.btnItalic.Location = new System.Drawing.Point(352, 48);
            this.btnItalic.Name = "btnItalic";
            this.helpProvider.SetShowHelp(this.btnItalic, true);
            this.btnItalic.Size = new System.Drawing.Size(28, 28);
            this.btnItalic.TabIndex = 44;
            this.toolTip.SetToolTip(this.btnItalic, "Italic");
            this.btnItalic.Click += new System.EventHandler(this.btnItalic_Click);
            // 
            // panelPreview
            // 
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPreview.Controls.Add(this.lblPreview);
            this.panelPreview.EndColor = System.Drawing.Color.Khaki;
            this.panelPreview.Location = new System.Drawing.Point(56, 96);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(368, 64);
            this.panelPreview.StartColor = System.Drawing.Color.Cornsilk;
            this.panelPreview.TabIndex = 42;
            // 
            // lblPreview
            // 
            this.lblPreview.BackColor = System.Drawing.Color.Transparent;
            this.lblPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.helpProvider.SetHelpString(this.lblPreview, "Displays how the text will look when you commit the changes.");
            this.lblPreview.Location = new System.Drawing.Point(0, 0);
            this.lblPreview.Name = "lblPreview";
            this.helpProvider.SetShowHelp(this.lblPreview, true);
            this.lblPreview.Size = new System.Drawing.Size(364, 60);
            this.lblPreview.TabIndex = 0;
            this.lblPreview.Text = "The quick brown fox jumps over the lazy dog";
            this.lblPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboSize
            // 
            this.comboSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.helpProvider.SetHelpString(this.comboSize, "Displays available font sizes.");
            this.comboSize.Location = new System.Drawing.Point(224, 48);
            this.comboSize.Name = "comboSize";
            this.helpProvider.SetShowHelp(this.comboSize, true);
            this.comboSize.Size = new System.Drawing.Size(72, 21);
            this.comboSize.TabIndex = 4;
            this.comboSize.SelectedIndexChanged += new System.EventHandler(this.comboSize_SelectedIndexChanged);
            // 
            // comboFontName
            // 
            this.comboFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.helpProvider.SetHelpString(this.comboFontName, "Displays the fonts installed on your system.");
            this.comboFontName.Location = new System.Drawing.Point(56, 48);
            this.comboFontName.Name = "comboFontName";
            this.helpProvider.SetShowHelp(this.comboFontName, true);
            this.comboFontName.Size = new System.Drawing.Size(144, 21);
            this.comboFontName.TabIndex = 2;
            this.comboFontName.SelectedIndexChanged += new System.EventHandler(this.comboFontName_SelectedIndexChanged);
            // 
            // lblFont
            // 
            this.lblFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFont.Location = new System.Drawing.Point(56, 32);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(56, 16);
            this.lblFont.TabIndex = 1;
            this.lblFont.Text = "Font:";
            // 
            // imgFont
            // 
            this.imgFont.Image = resources.GetObject("imgFont.Image") as System.Drawing.Image;
            this.imgFont.Location = new System.Drawing.Point(8, 24);
            this.imgFont.Name = "imgFont";
            this.imgFont.Size = new System.Drawing.Size(32, 32);
            this.imgFont.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgFont.TabIndex = 0;
            this.imgFont.TabStop = false;
            // 
            // btnBold
            // 
            this.btnBold.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnBold.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.helpProvider.SetHelpString(this.btnBold, "Font attributes.");
            this.btnBold.ImageIndex = 0;
            this.btnBold.ImageList = this.EffectsImages;
            this.btnBold.Location = new System.Drawing.Point(320, 48);
            this.btnBold.Name = "btnBold";
            this.helpProvider.SetShowHelp(this.btnBold, true);
            this.btnBold.Size = new System.Drawing.Size(28, 28);
            this.btnBold.TabIndex = 43;
            this.toolTip.SetToolTip(this.btnBold, "Bold");
            this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
            // 
            // lblBannerDefFont
            // 
            defFontBannerAppearance.BackColor = System.Drawing.SystemColors.InactiveCaption;
            defFontBannerAppearance.BackColor2 = System.Drawing.SystemColors.Highlight;
            defFontBannerAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            defFontBannerAppearance.ForeColor = System.Drawing.Color.White;
            defFontBannerAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            this.lblBannerDefFont.Appearance = defFontBannerAppearance;
            this.lblBannerDefFont.BackColor = System.Drawing.Color.White;
            this.lblBannerDefFont.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.lblBannerDefFont.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBannerDefFont.FlatMode = true;
            this.lblBannerDefFont.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(204)));
            this.lblBannerDefFont.Location = new System.Drawing.Point(5, 5);
            this.lblBannerDefFont.Name = "lblBannerDefFont";
            this.lblBannerDefFont.Size = new System.Drawing.Size(474, 16);
            this.lblBannerDefFont.TabIndex = 9;
            this.lblBannerDefFont.Text = "Default Definition Font";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnCancel, "Closes the dialog box without saving any changes you have made.");
            this.btnCancel.Location = new System.Drawing.Point(417, 474);
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp(this.btnCancel, true);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnOK, "Closes the dialog box and saves any changes you have made.");
            this.btnOK.Location = new System.Drawing.Point(337, 474);
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, true);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpString(this.btnHelp, "Shows extended help information.");
            this.btnHelp.Location = new System.Drawing.Point(5, 474);
            this.btnHelp.Name = "btnHelp";
            this.helpProvider.SetShowHelp(this.btnHelp, true);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.Text = "&Help...";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // Notebook
            // 
            this.Notebook.AllowDrop = false;
            this.Notebook.Appearance = DALMEMEX.Controls.Docking.TabPosition.Normal;
            this.Notebook.BoldSelectedPage = true;
            this.Notebook.Dock = DockStyle.Top;
            this.Notebook.DragDropReorder = false;
            this.Notebook.DragFromControl = false;
            this.Notebook.DragOverSelect = false;
            this.Notebook.Location = new System.Drawing.Point(5, 5);
            this.Notebook.Name = "Notebook";
            this.Notebook.PixelArea = true;
            this.Notebook.PixelBorder = true;
            this.Notebook.PositionTop = true;
            this.Notebook.ShowArrows = false;
            this.Notebook.ShowClose = false;
            this.Notebook.ShrinkPagesToFit = false;
            this.Notebook.Size = new System.Drawing.Size(488, 459);
            this.Notebook.TabIndex = 4;
            this.Notebook.TabPages.AddRange(new DALMEMEX.Controls.Docking.TabPage[] {
            this.pageGeneral,
            this.pageSearch,
            this.pageAutoswitch,
            this.pageDefFont});
            this.Notebook.PageGotFocus += new System.EventHandler(this.Notebook_PageGotFocus);
            // 
            // pageGeneral
            // 
            this.pageGeneral.Controls.Add(this.grpBoxAutoloads);
            this.pageGeneral.Controls.Add(this.grpBoxHotkey);
            this.pageGeneral.Controls.Add(this.lblGeneralBanner);
            this.pageGeneral.DockPadding.All = 5;
            this.pageGeneral.Icon = resources.GetObject("pageGeneral.Icon") as System.Drawing.Image;
            this.pageGeneral.Location = new System.Drawing.Point(2, 25);
            this.pageGeneral.Name = "pageGeneral";
            this.pageGeneral.Size = new System.Drawing.Size(484, 432);
            this.pageGeneral.TabIndex = 3;
            this.pageGeneral.Title = "General";
            this.pageGeneral.ToolTipText = "General options";
            // 
            // pageSearch
            // 
            this.pageSearch.Controls.Add(this.lblSearchBanner);
            this.pageSearch.Controls.Add(this.grpBoxFindAsYouType);
            this.pageSearch.Controls.Add(this.grpBoxClipboard);
            this.pageSearch.DockPadding.All = 5;
            this.pageSearch.Icon = resources.GetObject("pageSearch.Icon") as System.Drawing.Image;
            this.pageSearch.Location = new System.Drawing.Point(2, 25);
            this.pageSearch.Name = "pageSearch";
            this.pageSearch.Size = new System.Drawing.Size(484, 432);
            this.pageSearch.TabIndex = 4;
            this.pageSearch.Title = "Search";
            this.pageSearch.ToolTipText = "Configure the search feature";
            // 
            // pageAutoswitch
            // 
            this.pageAutoswitch.Controls.Add(this.lblAutoswitchBanner);
            this.pageAutoswitch.Controls.Add(this.grpBoxDictAutoSwitch);
            this.pageAutoswitch.Controls.Add(this.panelInfo);
            this.pageAutoswitch.DockPadding.All = 5;
            this.pageAutoswitch.Icon = resources.GetObject("pageAutoswitch.Icon") as System.Drawing.Image;
            this.pageAutoswitch.Location = new System.Drawing.Point(2, 25);
            this.pageAutoswitch.Name = "pageAutoswitch";
            this.pageAutoswitch.Size = new System.Drawing.Size(484, 432);
            this.pageAutoswitch.TabIndex = 5;
            this.pageAutoswitch.Title = "Dictionaries Auto Switching";
            this.pageAutoswitch.ToolTipText = "Configure Dictionaries Auto Switching feature";
            // 
            // pageDefFont
            // 
            this.pageDefFont.Controls.Add(this.lblBannerDefFont);
            this.pageDefFont.Controls.Add(this.grpBoxFont);
            this.pageDefFont.Controls.Add(this.panelInfo3);
            this.pageDefFont.DockPadding.All = 5;
            this.pageDefFont.Icon = resources.GetObject("pageDefFont.Icon") as System.Drawing.Image;
            this.pageDefFont.Location = new System.Drawing.Point(2, 25);
            this.pageDefFont.Name = "pageDefFont";
            this.pageDefFont.Size = new System.Drawing.Size(484, 432);
            this.pageDefFont.TabIndex = 6;
            this.pageDefFont.Title = "Default Definition Font";
            this.pageDefFont.ToolTipText = "Specify which font will be used if no definition formatting is present";
            // 
			// TOptionsForm
			// 
			this.AcceptButton = (IButtonControl) this.btnOK;
			this.AutoScaleBaseSize = new Size(5, 14);
			this.CancelButton = (IButtonControl) this.btnCancel;
			this.ClientSize = new Size(498, 504);
			this.Controls.Add(this.Notebook);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.DockPadding.All = 5;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte) (204)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TOptionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Options";
			this.Load += new EventHandler(this.TOptionsForm_Load);
			this.Closed += new EventHandler(this.TOptionsForm_Closed);
			this.grpBoxHotkey.ResumeLayout(false);
			this.grbboxHotkeyCombination.ResumeLayout(false);
			this.panelInfo2.ResumeLayout(false);
			this.grpBoxAutoloads.ResumeLayout(false);
			this.grpBoxClipboard.ResumeLayout(false);
			this.grpBoxWhen.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TranslationGroup)).EndInit();
			this.grpBoxEnabled.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ClipboardGroup)).EndInit();
			this.panelAutolookupinfo.ResumeLayout(false);
			this.grpBoxFindAsYouType.ResumeLayout(false);
			this.panelInfo.ResumeLayout(false);
			this.grpBoxDictAutoSwitch.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.editDictionary)).EndInit();
			this.panelInfo3.ResumeLayout(false);
			this.grpBoxFont.ResumeLayout(false);
			this.panelPreview.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Notebook)).EndInit();
			this.Notebook.ResumeLayout(false);
			this.pageGeneral.ResumeLayout(false);
			this.pageSearch.ResumeLayout(false);
			this.pageAutoswitch.ResumeLayout(false);
			this.pageDefFont.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// Each new selection loads that language's stored dictionary into the editor.
		/// </summary>
		private void lstvLanguages_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.ApplyFocusedLanguageDictionary();
		}

		/// <summary>
		/// Every text change is saved at once, including changes made by code. Loading a language
		/// therefore writes its value back unchanged, and clearing the box deletes the association.
		/// </summary>
		private void editDictionary_TextChanged(object sender, EventArgs e)
		{
			this.SaveDictionaryAssociation();
		}

		/// <summary>
		/// Splits the chosen path into folder and extension-less name; for example,
		/// C:\Dicts\en.dictionary gives C:\Dicts and en. The folder is set first because setting
		/// Text triggers the save, which reads DictionaryDirectory.
		/// </summary>
		private void editDictionary_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			frmOpen.TOpenForm openForm = new frmOpen.TOpenForm();
			openForm.Text = "Select Dictionary";
			if (openForm.ShowDialog() == DialogResult.OK)
			{
				this.DictionaryDirectory = Borland.Vcl.SysUtils.Unit.ExtractFileDir(openForm.FileName);
				this.editDictionary.Text = Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(openForm.FileName), "");
			}
		}

		/// <summary>
		/// Auto-opening the last dictionary and opening the language's default exclude each other.
		/// Unchecking the other box fires its handler, but that handler acts only when checked, so
		/// there is no loop.
		/// </summary>
		private void btnCheckAutoOpen_CheckedChanged(object sender, EventArgs e)
		{
			if (this.btnCheckAutoOpen.Checked)
				this.btnCheckOpenDefault.Checked = false;
		}

		private void btnCheckOpenDefault_CheckedChanged(object sender, EventArgs e)
		{
			if (this.btnCheckOpenDefault.Checked)
				this.btnCheckAutoOpen.Checked = false;
		}

		/// <summary>
		/// Font objects are immutable, so a new one is built from the chosen family, keeping the
		/// preview's current size and style.
		/// </summary>
		private void comboFontName_SelectedIndexChanged(object sender, EventArgs e)
		{
			string text = this.comboFontName.Items[this.comboFontName.SelectedIndex].ToString();
			this.lblPreview.Font = new Font(text, this.lblPreview.Font.Size, this.lblPreview.Font.Style);
		}

		private void comboSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Items are strings, except '8' and '9', which are chars; ToString gives "8" or "9"
			// either way, so the parse works for both.
			int size = int.Parse(this.comboSize.Items[this.comboSize.SelectedIndex].ToString());
			this.lblPreview.Font = new Font(this.lblPreview.Font.FontFamily, size, this.lblPreview.Font.Style);
		}

		/// <summary>
		/// Toggles one style bit and keeps the others: Bold|Italic becomes Italic when Bold is set,
		/// and Italic becomes Bold|Italic when it is not.
		/// </summary>
		private void btnBold_Click(object sender, EventArgs e)
		{
			FontStyle fontStyle;
			if (this.lblPreview.Font.Bold)
			{
				fontStyle = (this.lblPreview.Font.Style ^ FontStyle.Bold);
			}
			else
			{
				fontStyle = (this.lblPreview.Font.Style | FontStyle.Bold);
			}
			this.lblPreview.Font = new Font(this.lblPreview.Font.FontFamily, this.lblPreview.Font.Size, fontStyle);
		}

		private void btnItalic_Click(object sender, EventArgs e)
		{
			FontStyle fontStyle;
			if (this.lblPreview.Font.Italic)
			{
				fontStyle = (this.lblPreview.Font.Style ^ FontStyle.Italic);
			}
			else
			{
				fontStyle = (this.lblPreview.Font.Style | FontStyle.Italic);
			}
			this.lblPreview.Font = new Font(this.lblPreview.Font.FontFamily, this.lblPreview.Font.Size, fontStyle);
		}

		private void btnUnderline_Click(object sender, EventArgs e)
		{
			FontStyle fontStyle;
			if (this.lblPreview.Font.Underline)
			{
				fontStyle = (this.lblPreview.Font.Style ^ FontStyle.Underline);
			}
			else
			{
				fontStyle = (this.lblPreview.Font.Style | FontStyle.Underline);
			}
			this.lblPreview.Font = new Font(this.lblPreview.Font.FontFamily, this.lblPreview.Font.Size, fontStyle);
		}

		/// <summary>
		/// Without background mode, starting minimised and the global hotkey are cleared and
		/// locked. Turning background mode back on only re-enables them; their earlier check states
		/// are not restored.
		/// </summary>
		private void btnCheckBackground_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.btnCheckBackground.Checked)
			{
				this.btnCheckStartMinimized.Checked = false;
				this.btnCheckStartMinimized.Enabled = false;
				this.btnCheckHotkey.Checked = false;
				this.btnCheckHotkey.Enabled = false;
				return;
			}
			this.btnCheckStartMinimized.Enabled = true;
			this.btnCheckHotkey.Enabled = true;
		}

		private void TOptionsForm_Closed(object sender, EventArgs e)
		{
			// Copies the preview font, so MemoFont reflects the font page even if Cancel closed
			// the dialog.
			this.MemoFont = new Font(this.lblPreview.Font, this.lblPreview.Font.Style);
		}

		private void TOptionsForm_Load(object sender, EventArgs e)
		{
			// Needs both font lists already filled, which the constructor does.
			this.ShowCurrentFont();

			// Refreshes the controls
			if (Environment.OSVersion.Version.Major < 5)
			{
				Refresh();
			}

			Application.DoEvents();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			this.editDictionary.Text = "";
		}

		private void Notebook_PageGotFocus(object sender, EventArgs e)
		{
			// The language list is rebuilt each time this page gets focus, so the bold marks match
			// the registry after any edits.
			if (this.Notebook.SelectedTab == this.pageAutoswitch)
			{
				this.PopulateLanguageList();
			}

			// Refreshes the controls
			if (Environment.OSVersion.Version.Major < 5)
			{
				Refresh();
			}

			Application.DoEvents();
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			// Indexes 0 to 3 follow the Notebook page order. Each opens a topic inside the help
			// file, named in lower case, as name::/topic.htm; any other index shows nothing.
			int selectedIndex = this.Notebook.SelectedIndex;
			if (selectedIndex == 0)
			{
				Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/options_intro_general.htm");
				return;
			}
			if (selectedIndex == 1)
			{
				Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/options_intro_search.htm");
				return;
			}
			if (selectedIndex == 2)
			{
				Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/options_intro_autoswitch.htm");
				return;
			}
			if (selectedIndex != 3)
			{
				return;
			}
			Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/options_intro_defaultfont.htm");
		}
		protected override void Dispose(bool Disposing) {
            if (Disposing)
            {
                // components owns the tooltip, image list and language list, which were created
                // with this container.
                if (this.components != null)
                {
                    this.components.Dispose();
                    }
            }
            base.Dispose(Disposing);
        }

		
		/// <summary>
		/// Lists one item per installed input language, by its English culture name, and shows in
		/// bold those that have a dictionary associated. It then focuses and selects the first
		/// associated item, or item 0 if none. That selection fires SelectedIndexChanged, which
		/// loads the item's dictionary into the editor.
		/// </summary>
		internal void PopulateLanguageList()
		{
			this.lstvLanguages.Items.Clear();
			int count = InputLanguage.InstalledInputLanguages.Count;
			int firstAssociated = -1;
			int index = 0;
			// This do-while runs index from 0 to count-1, and is skipped when no language is
			// installed.
			int end = count - 1;
			if (end >= index)
			{
				end++;
				do
				{
					XPListViewItem listViewItem = new XPListViewItem(InputLanguage.InstalledInputLanguages[index].Culture.EnglishName, -1, 0);
					if (!string.IsNullOrEmpty(frmMain.Unit.MainForm.GetDictionaryByLang(listViewItem.Text)))
					{
						listViewItem.Font = new Font(listViewItem.Font, System.Drawing.FontStyle.Bold);
						if (firstAssociated == -1)
							firstAssociated = index;
					}
					this.lstvLanguages.Items.Add(listViewItem);
					index++;
				}
				while (index != end);
            }
            if (firstAssociated == -1)
                firstAssociated = 0;
            // The list is given focus so that Focused actually sets FocusedItem, which
            // ApplyFocusedLanguageDictionary and SaveDictionaryAssociation read.
            this.lstvLanguages.Select();
            this.lstvLanguages.Items[firstAssociated].Focused = true;
            this.lstvLanguages.Items[firstAssociated].Selected = true;
        }


        /// <summary>
        /// With no focused item nothing changes. An empty association clears both the editor and
        /// the folder; otherwise the stored path is split as in the browse handler.
        /// </summary>
        internal void ApplyFocusedLanguageDictionary()
		{
			ListViewItem focusedItem = this.lstvLanguages.FocusedItem;
			if (focusedItem != null)
			{
				string dictionaryByLang = frmMain.Unit.MainForm.GetDictionaryByLang(focusedItem.Text);
				if (!string.IsNullOrEmpty(dictionaryByLang))
				{
					this.DictionaryDirectory = Borland.Vcl.SysUtils.Unit.ExtractFileDir(dictionaryByLang);
					this.editDictionary.Text = Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(dictionaryByLang), "");
					return;
				}
				this.editDictionary.Text = "";
				this.DictionaryDirectory = "";
			}
		}


		/// <summary>
		/// Switches RegistryStore to the auto switch key, then writes or deletes the focused
		/// language's value under the section "For " plus the edition name, and reopens the
		/// previous path. The item is made bold or regular to match.
		/// </summary>
		internal void SaveDictionaryAssociation()
		{
			ListViewItem focusedItem = this.lstvLanguages.FocusedItem;
			string currentPath = frmMain.Unit.RegistryStore.CurrentPath;
			frmMain.Unit.RegistryStore.CloseKey();
			frmMain.Unit.RegistryStore.OpenKey("SOFTWARE\\Dalvibex Solutions\\Top Dictionary Studio 2005\\2.0\\Auto Switch Dictionaries", false);
			if (!string.IsNullOrEmpty(this.editDictionary.Text))
			{
				focusedItem.Font = new Font(focusedItem.Font, System.Drawing.FontStyle.Bold);
				// The folder C:\Dicts and the text en are stored as C:\Dicts\en.dictionary,
				// because ChangeFileExt sets the extension.
				frmMain.Unit.RegistryStore.WriteString("For " + frmMain.Unit.TDEdition.Name, focusedItem.Text, Borland.Vcl.SysUtils.Unit.ChangeFileExt(this.DictionaryDirectory + "\\" + this.editDictionary.Text, ".dictionary"));
			}
			else
			{
				focusedItem.Font = new Font(focusedItem.Font, System.Drawing.FontStyle.Regular);
				frmMain.Unit.RegistryStore.DeleteKey("For " + frmMain.Unit.TDEdition.Name, focusedItem.Text);
			}
			frmMain.Unit.RegistryStore.CloseKey();
			frmMain.Unit.RegistryStore.OpenKey(currentPath, false);
		}

		internal void PopulateFontSizes()
		{
			// The positions 0 to 15 of these sizes must match the switch in ShowCurrentFont.
			System.Windows.Forms.ComboBox.ObjectCollection items = this.comboSize.Items;
			items.Add('8');
			items.Add('9');
			items.Add("10");
			items.Add("11");
			items.Add("12");
			items.Add("14");
			items.Add("16");
			items.Add("18");
			items.Add("20");
			items.Add("22");
			items.Add("24");
			items.Add("26");
			items.Add("28");
			items.Add("36");
			items.Add("48");
			items.Add("72");
		}

		internal void PopulateFontNames()
		{
			// BeginUpdate stops the combo redrawing on each added item; the finally block makes
			// sure EndUpdate runs even if enumeration throws.
			this.comboFontName.BeginUpdate();
			try
			{
				this.comboFontName.Items.Clear();
				System.Drawing.Text.InstalledFontCollection installedFontCollection = new System.Drawing.Text.InstalledFontCollection();
				int start = 0;
				int end;
				System.Drawing.FontFamily[] families = installedFontCollection.Families;
				end = ((families != null) ? families.Length : 0) - 1;
				int index = start;
				if (end >= index)
				{
					end++;
					do
					{
						// Lists only families that support all five styles, so any mix of the
						// style buttons can build a Font.
						if (installedFontCollection.Families[index].IsStyleAvailable(FontStyle.Regular) == true && installedFontCollection.Families[index].IsStyleAvailable(FontStyle.Bold) == true && installedFontCollection.Families[index].IsStyleAvailable(FontStyle.Italic) == true && installedFontCollection.Families[index].IsStyleAvailable(FontStyle.Underline) == true && installedFontCollection.Families[index].IsStyleAvailable(FontStyle.Strikeout) == true)
							this.comboFontName.Items.Add(installedFontCollection.Families[index].Name);
						index++;
					}
					while (index != end);
				}
			}
			finally
			{
				this.comboFontName.EndUpdate();
			}
		}

		internal void ShowCurrentFont()
		{
			// If MemoFont's family is not listed, the first font is shown instead. Setting
			// SelectedIndex fires the combo handlers, which rebuild the preview font as they go.
			int index = this.comboFontName.Items.IndexOf(this.MemoFont.FontFamily.Name);
			if (index > -1)
			{
				this.comboFontName.SelectedIndex = index;
			}
			else
			{
				this.comboFontName.SelectedIndex = 0;
			}
			// The size is rounded to the nearest list entry: 10.5 gives 10 (round half to even)
			// and 11.6 gives 12. A size not in the list gives -1, which leaves the size combo
			// blank. The checked context makes an out-of-range size throw.
			checked { switch ((int)Math.Round((double)this.MemoFont.Size))
			{
			case 8:
				index = 0;
				break;
			case 9:
				index = 1;
				break;
			case 10:
				index = 2;
				break;
			case 11:
				index = 3;
				break;
			case 12:
				index = 4;
				break;
			case 14:
				index = 5;
				break;
			case 16:
				index = 6;
				break;
			case 18:
				index = 7;
				break;
			case 20:
				index = 8;
				break;
			case 22:
				index = 9;
				break;
			case 24:
				index = 10;
				break;
			case 26:
				index = 11;
				break;
			case 28:
				index = 12;
				break;
			case 36:
				index = 13;
				break;
			case 48:
				index = 14;
				break;
			case 72:
				index = 15;
				break;
			default:
				index = -1;
				break; }
			}
			this.comboSize.SelectedIndex = index;
			this.btnBold.Checked = this.MemoFont.Bold;
			this.btnItalic.Checked = this.MemoFont.Italic;
			this.btnUnderline.Checked = this.MemoFont.Underline;
			// The final copy of MemoFont overrides whatever the combo handlers set on the preview
			// above.
			this.lblPreview.Font = new Font(this.MemoFont, this.MemoFont.Style);
		}
		
		public TOptionsForm()
		{
			InitializeComponent();
			// The four banners take their gradient colours from the main form's definition label,
			// replacing the colours set in InitializeComponent.
			this.lblGeneralBanner.Appearance.BackColor = frmMain.Unit.MainForm.lblDefinition.Appearance.BackColor;
			this.lblGeneralBanner.Appearance.BackColor2 = frmMain.Unit.MainForm.lblDefinition.Appearance.BackColor2;
			this.lblSearchBanner.Appearance.BackColor = frmMain.Unit.MainForm.lblDefinition.Appearance.BackColor;
			this.lblSearchBanner.Appearance.BackColor2 = frmMain.Unit.MainForm.lblDefinition.Appearance.BackColor2;
			this.lblAutoswitchBanner.Appearance.BackColor = frmMain.Unit.MainForm.lblDefinition.Appearance.BackColor;
			this.lblAutoswitchBanner.Appearance.BackColor2 = frmMain.Unit.MainForm.lblDefinition.Appearance.BackColor2;
			this.lblBannerDefFont.Appearance.BackColor = frmMain.Unit.MainForm.lblDefinition.Appearance.BackColor;
			this.lblBannerDefFont.Appearance.BackColor2 = frmMain.Unit.MainForm.lblDefinition.Appearance.BackColor2;
			this.btnOK.Select();
			// When IsModernOSPresent returns false, list groups are turned off and the plain label
			// stands in for the group header.
			if (!frmMain.Unit.MainForm.IsModernOSPresent())
			{
				this.lblLanguages.Visible = true;
				this.lstvLanguages.ShowGroups = false;
			}
			// Filling the font lists here, before Load, is what lets ShowCurrentFont find
			// MemoFont's entries.
			this.PopulateFontNames();
			this.PopulateFontSizes();
		}

    }
}
