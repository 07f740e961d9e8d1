/*
 * Declares the state held by the main dictionary window form: controls from several Windows Forms
 * control libraries, plus flags, counters and references that carry settings and search state. The
 * controls cover a grid and rich-text editor for entries, menus, toolbars and commands, tab pages,
 * print and file dialogs, and a tray icon with its menus. The data side is a DataSet with DataView
 * fields that can sort and filter its rows. The remaining fields hold mode flags, small numeric
 * levels, a hotkey key combination and references to helper objects for clipboard watching,
 * popups, a wait form and trial handling. Every field starts at its C# default (false, 0, or null)
 * until assigned.
 */
namespace frmMain
{
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using Infragistics.Win.UltraWinTabControl;
	using SteepValley.Windows.Forms.ThemedControls;
	using TD.SandBar;
	using vbAccelerator.Components.Clipboard;
	using PopupDescription;
	using MCLHotkey;
	using frmHourGlass;
	using XMLDictionary;
	using TrialWatcher;

	public partial class TMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds components that are not controls so they can be disposed as a group; like every
		/// reference field here it is null until assigned.
		/// </summary>
		private IContainer Components;
		/// <summary>
		/// An ImageList serves images by index or key, so a menu or toolbar item that refers to an
		/// image by index depends on the order of images in this list.
		/// </summary>
		private ImageList ImagesCommand;
		private ImageList ImagesNavigation;
		private C1.Win.C1Command.C1CommandDock CommandDock;
		private C1.Win.C1Command.C1MainMenu MainMenu;
		/// <summary>
		/// The holder owns the command objects; each command link places one command on a menu or
		/// toolbar, so one command can appear in several places.
		/// </summary>
		private C1.Win.C1Command.C1CommandHolder CommandHolder;
		private C1.Win.C1Command.C1CommandLink LinkFile;
		private C1.Win.C1Command.C1ToolBar MainToolBar;
		private C1.Win.C1Command.C1CommandLink LinkEdit;
		private System.Windows.Forms.Panel PanelSearch;
		/// <summary>
		/// Grid that lists dictionary rows; when bound to a DataView, it shows the rows that view
		/// currently passes.
		/// </summary>
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid DictionaryGrid;
		/// <summary>
		/// A Splitter resizes the control docked next to it, so its effect depends on the dock
		/// order of its neighbours.
		/// </summary>
		private System.Windows.Forms.Splitter SplitterMain;
		private SteepValley.Windows.Forms.XPGradientPanel GradientPanelTop;
		/// <summary>
		/// Rich-text control for a definition's body; its text carries RTF formatting, not plain
		/// characters.
		/// </summary>
		private Borland.Examples.Delphi.RichTextBoxEx.TRichTextBoxEx DefinitionEditor;
		private SteepValley.Windows.Forms.XPGradientPanel GradientPanelBottom;
		private SteepValley.Windows.Forms.XPCaption CaptionDefinitions;
		private ContainerBar SandBarMain;
		private ContainerBarClientPanel SandBarClientPanel;
		/// <summary>
		/// Buttons on the container bar; they are separate objects from the C1 commands, so New,
		/// Open and Save exist in both toolbars as distinct items.
		/// </summary>
		private ButtonItem ButtonItemNew;
		private ButtonItem ButtonItemOpen;
		private ButtonItem ButtonItemSave;
		private C1.Win.C1Command.C1CommandMenu MenuFile;
		private C1.Win.C1Command.C1CommandLink LinkFileNew;
		private C1.Win.C1Command.C1Command CommandFileNew;
		private C1.Win.C1Command.C1Command CommandFileOpen;
		private C1.Win.C1Command.C1Command CommandFileSave;
		private C1.Win.C1Command.C1Command CommandFileExit;
		private C1.Win.C1Command.C1CommandLink LinkFileOpen;
		private C1.Win.C1Command.C1CommandLink LinkFileSave;
		private C1.Win.C1Command.C1CommandLink LinkFileExit;
		private C1.Win.C1Command.C1CommandLink LinkHelp;
		private SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkSearch;
		private SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkBrowse;
		private SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkAdd;
		private SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkRemove;
		private SteepValley.Windows.Forms.ThemedControls.XPTaskBoxSpecial TaskBoxSearch;
		private SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkFavorite;
		private SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkCopy;
		private SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkPrint;
		/// <summary>
		/// Tab page controls host the controls shown when their tab is selected.
		/// </summary>
		private UltraTabPageControl TabPageSearch;
		private Label LabelWord;
		private Label EditTitleLabel;
		private Label LabelPronunciation;
		private Label EditCountLabel;
		private UltraTabPageControl TabPageDetails;
		/// <summary>
		/// Legacy Windows Forms ContextMenu built from MenuItem objects, as are the tray and notify
		/// menus further down.
		/// </summary>
		private ContextMenu ContextMenuEntries;
		private Panel PanelNavigator;
		private Label LabelFilter;
		private TextBox TextBoxFilter;
		private Label LabelCount;
		/// <summary>
		/// Navigator control for moving between entry records.
		/// </summary>
		private DevExpress.XtraEditors.DataNavigator NavigatorEntries;
		/// <summary>
		/// Stores a window rectangle in the Delphi VCL rectangle type, not in
		/// System.Drawing.Rectangle.
		/// </summary>
		internal Borland.Vcl.Types.TRect  WindowBounds;
		internal global::HelpIndexViewer.THelpIndexViewer HelpIndexViewer;
		/// <summary>
		/// A DataView filters and sorts a DataTable's rows without copying them; changing its
		/// RowFilter changes which rows it exposes.
		/// </summary>
		internal DataView FilteredView;
		/// <summary>
		/// False by default, which reads as "no filter applied" until something sets it.
		/// </summary>
		internal bool IsFilterActive;
		/// <summary>
		/// Records whether the form was maximized, so a later step can restore that state; false
		/// until set.
		/// </summary>
		internal bool WasMaximized;
		/// <summary>
		/// Point is a value type, so it starts as (0,0) rather than null and cannot by itself show
		/// whether a location was ever stored.
		/// </summary>
		internal System.Drawing.Point LastMouseLocation;
		internal bool IsMouseDown;
		/// <summary>
		/// Starts false, so the form counts as not the full version until the flag is set.
		/// </summary>
		internal bool IsFullVersion;
		/// <summary>
		/// Fields from here on have no access modifier, which makes them private in C#, unlike the
		/// internal fields above that any code in the same assembly can reach.
		/// </summary>
		C1.Win.C1Command.C1CommandLink LinkNavigate;
		C1.Win.C1Command.C1Command CommandNavigatePrevious;
		C1.Win.C1Command.C1Command CommandNavigateNext;
		C1.Win.C1Command.C1CommandLink LinkNavigatePrevious;
		C1.Win.C1Command.C1CommandLink LinkNavigateNext;
		C1.Win.C1Command.C1Command CommandBookmark;
		C1.Win.C1Command.C1Command CommandSpeak;
		C1.Win.C1Command.C1Command CommandCopyWord;
		C1.Win.C1Command.C1Command CommandEdit;
		C1.Win.C1Command.C1Command CommandDelete;
		C1.Win.C1Command.C1Command CommandRefresh;
		C1.Win.C1Command.C1Command CommandSettings;
		C1.Win.C1Command.C1Command CommandHelpAbout;
		C1.Win.C1Command.C1Command CommandZoomIn;
		C1.Win.C1Command.C1Command CommandZoomOut;
		C1.Win.C1Command.C1CommandLink LinkSearchFind;
		C1.Win.C1Command.C1CommandLink LinkSearchClear;
		C1.Win.C1Command.C1CommandLink LinkViewList;
		C1.Win.C1Command.C1CommandLink LinkViewDetails;
		C1.Win.C1Command.C1CommandLink LinkViewIcons;
		C1.Win.C1Command.C1CommandLink LinkSortName;
		C1.Win.C1Command.C1CommandLink LinkSortDate;
		C1.Win.C1Command.C1CommandLink LinkFilterAll;
		C1.Win.C1Command.C1CommandLink LinkFilterFavorites;
		C1.Win.C1Command.C1CommandLink LinkSettingsOpen;
		/// <summary>
		/// Two tab controls, each with a shared controls page; controls placed on such a page are
		/// common to the control's tabs.
		/// </summary>
		UltraTabControl DetailTabs;
		UltraTabSharedControlsPage SharedControlsPage;
		UltraTabControl ModeTabs;
		UltraTabSharedControlsPage SecondarySharedPage;
		UltraTabPageControl TabPageHistory;
		SteepValley.Windows.Forms.XPGradientPanel GradientPanelHistory;
		Label LabelHistoryTitle;
		SteepValley.Windows.Forms.XPWatermark WatermarkHistory;
		UltraTabPageControl TabPageFavorites;
		SteepValley.Windows.Forms.XPGradientPanel GradientPanelFavorites;
		Label LabelFavoritesTitle;
		SteepValley.Windows.Forms.XPGradientPanel GradientPanelStatus;
		PictureBox PictureBoxLogo;
		Label LabelVersion;
		/// <summary>
		/// Column headers define the columns a ListView shows in Details view; their order is the
		/// column order.
		/// </summary>
		System.Windows.Forms.ColumnHeader ColumnHeaderWord;
		System.Windows.Forms.ColumnHeader ColumnHeaderType;
		System.Windows.Forms.ColumnHeader ColumnHeaderDate;
		Infragistics.Win.Misc.UltraButton ButtonAddWord;
		Infragistics.Win.Misc.UltraButton ButtonDeleteWord;
		Label LabelEditTitle;
		DALMEMEX.Controls.XPGroupBox GroupBoxEdit;
		Infragistics.Win.UltraWinEditors.UltraTextEditor NewFavoriteEditor;
		Infragistics.Win.UltraWinEditors.UltraTextEditor FavoriteTitleEditor;
		Infragistics.Win.Misc.UltraButton ButtonSaveEdit;
		Infragistics.Win.Misc.UltraButton ButtonCancelEdit;
		Infragistics.Win.Misc.UltraButton ButtonBrowseFile;
		Label LabelStatus;
		C1.Win.C1Command.C1Command CommandFormat;
		C1.Win.C1Command.C1CommandMenu MenuFormat;
		C1.Win.C1Command.C1CommandLink LinkFormatBold;
		C1.Win.C1Command.C1Command CommandFormatItalic;
		C1.Win.C1Command.C1CommandLink LinkFormatItalic;
		C1.Win.C1Command.C1CommandLink LinkFormatUnderline;
		C1.Win.C1Command.C1Command CommandFormatUnderline;
		C1.Win.C1Command.C1Command CommandAlignLeft;
		C1.Win.C1Command.C1Command CommandAlignCenter;
		C1.Win.C1Command.C1Command CommandAlignRight;
		C1.Win.C1Command.C1Command CommandFontBigger;
		C1.Win.C1Command.C1Command CommandFontSmaller;
		C1.Win.C1Command.C1Command CommandBulletList;
		C1.Win.C1Command.C1Command CommandIndent;
		C1.Win.C1Command.C1CommandLink LinkColorBlack;
		C1.Win.C1Command.C1CommandLink LinkColorRed;
		C1.Win.C1Command.C1CommandLink LinkColorBlue;
		C1.Win.C1Command.C1CommandLink LinkColorGreen;
		C1.Win.C1Command.C1CommandLink LinkFontSize;
		C1.Win.C1Command.C1CommandLink LinkFontName;
		C1.Win.C1Command.C1CommandLink LinkHighlight;
		C1.Win.C1Command.C1CommandLink LinkClearFormat;
		C1.Win.C1Command.C1CommandMenu MenuInsert;
		C1.Win.C1Command.C1CommandLink LinkInsertImage;
		C1.Win.C1Command.C1Command CommandInsertTable;
		C1.Win.C1Command.C1Command CommandInsertLine;
		C1.Win.C1Command.C1Command CommandInsertDate;
		C1.Win.C1Command.C1Command CommandInsertTime;
		C1.Win.C1Command.C1Command CommandInsertSymbol;
		C1.Win.C1Command.C1Command CommandInsertLink;
		C1.Win.C1Command.C1Command CommandInsertNote;
		C1.Win.C1Command.C1Command CommandInsertComment;
		C1.Win.C1Command.C1CommandLink LinkInsertTable;
		C1.Win.C1Command.C1CommandLink LinkPasteImage;
		C1.Win.C1Command.C1CommandLink LinkUndo;
		C1.Win.C1Command.C1CommandLink LinkRedo;
		C1.Win.C1Command.C1CommandLink LinkFindText;
		C1.Win.C1Command.C1CommandLink LinkReplaceText;
		C1.Win.C1Command.C1CommandLink LinkSelectAll;
		C1.Win.C1Command.C1CommandLink LinkPrintPreview;
		C1.Win.C1Command.C1CommandMenu MenuTools;
		C1.Win.C1Command.C1CommandLink LinkToolsSpell;
		C1.Win.C1Command.C1Command CommandSpellCheck;
		C1.Win.C1Command.C1Command CommandThesaurus;
		C1.Win.C1Command.C1Command CommandWordCount;
		C1.Win.C1Command.C1CommandLink LinkWordCount;
		C1.Win.C1Command.C1CommandLink LinkSpellCheck;
		C1.Win.C1Command.C1CommandLink LinkThesaurus;
		C1.Win.C1Command.C1CommandMenu MenuView;
		C1.Win.C1Command.C1CommandLink LinkViewZoom;
		C1.Win.C1Command.C1Command CommandViewFullscreen;
		C1.Win.C1Command.C1CommandLink LinkViewToolbar;
		C1.Win.C1Command.C1CommandMenu MenuHelp;
		C1.Win.C1Command.C1Command CommandHelpContents;
		C1.Win.C1Command.C1Command CommandHelpSearch;
		C1.Win.C1Command.C1CommandLink LinkHelpContents;
		C1.Win.C1Command.C1CommandLink LinkHelpSearch;
		C1.Win.C1Command.C1CommandLink LinkHelpUpdate;
		C1.Win.C1Command.C1CommandMenu MenuFavorites;
		C1.Win.C1Command.C1CommandLink LinkFavoritesAdd;
		C1.Win.C1Command.C1Command CommandFavoritesAdd;
		C1.Win.C1Command.C1Command CommandFavoritesRemove;
		C1.Win.C1Command.C1Command CommandFavoritesOpen;
		C1.Win.C1Command.C1Command CommandFavoritesExport;
		C1.Win.C1Command.C1Command CommandFavoritesImport;
		C1.Win.C1Command.C1CommandLink LinkFavoritesList;
		C1.Win.C1Command.C1CommandLink LinkFavoritesSort;
		C1.Win.C1Command.C1CommandLink LinkFavoritesClear;
		C1.Win.C1Command.C1CommandLink LinkFavoritesExport;
		C1.Win.C1Command.C1CommandLink LinkFavoritesImport;
		C1.Win.C1Command.C1CommandLink LinkFavoritesOpen;
		C1.Win.C1Command.C1Command CommandSpeakWord;
		C1.Win.C1Command.C1CommandLink LinkSpeakWord;
		C1.Win.C1Command.C1Command CommandListenPronunciation;
		C1.Win.C1Command.C1Command CommandRecordPronunciation;
		C1.Win.C1Command.C1CommandLink LinkRecordPronunciation;
		C1.Win.C1Command.C1Command CommandTranslate;
		C1.Win.C1Command.C1Command CommandDictionaryUpdate;
		C1.Win.C1Command.C1Command CommandDictionaryReset;
		C1.Win.C1Command.C1CommandLink LinkTranslate;
		C1.Win.C1Command.C1CommandLink LinkDictionaryUpdate;
		C1.Win.C1Command.C1CommandLink LinkDictionaryReset;
		C1.Win.C1Command.C1CommandLink LinkDictionaryOpen;
		C1.Win.C1Command.C1CommandLink LinkDictionarySave;
		C1.Win.C1Command.C1CommandLink LinkDictionaryClose;
		C1.Win.C1Command.C1CommandMenu MenuDictionary;
		C1.Win.C1Command.C1CommandLink LinkDictionaryExport;
		C1.Win.C1Command.C1CommandLink LinkDictionaryImport;
		C1.Win.C1Command.C1CommandLink LinkDictionaryPrint;
		C1.Win.C1Command.C1CommandLink LinkDictionaryMerge;
		C1.Win.C1Command.C1CommandLink LinkDictionaryBackup;
		C1.Win.C1Command.C1CommandLink LinkDictionaryRestore;
		C1.Win.C1Command.C1CommandLink LinkDictionaryCompare;
		C1.Win.C1Command.C1CommandLink LinkDictionaryValidate;
		C1.Win.C1Command.C1CommandLink LinkDictionaryStats;
		C1.Win.C1Command.C1CommandLink LinkDictionaryIndex;
		C1.Win.C1Command.C1CommandLink LinkDictionaryRebuild;
		/// <summary>
		/// A second C1 toolbar for search, with a combo box for scope next to it.
		/// </summary>
		C1.Win.C1Command.C1ToolBar ToolBarSearch;
		System.Windows.Forms.ComboBox ComboSearchScope;
		C1.Win.C1Command.C1CommandLink LinkSearchMode;
		C1.Win.C1Command.C1CommandLink LinkSearchCase;
		C1.Win.C1Command.C1CommandLink LinkSearchWhole;
		C1.Win.C1Command.C1CommandLink LinkSearchRegex;
		C1.Win.C1Command.C1CommandLink LinkSearchNext;
		C1.Win.C1Command.C1CommandLink LinkSearchPrevious;
		C1.Win.C1Command.C1CommandLink LinkSearchAll;
		C1.Win.C1Command.C1CommandLink LinkSearchClearHistory;
		C1.Win.C1Command.C1CommandMenu MenuSearch;
		C1.Win.C1Command.C1CommandLink LinkSearchOptions;
		C1.Win.C1Command.C1Command CommandSearchOptions;
		C1.Win.C1Command.C1Command CommandSearchReplace;
		C1.Win.C1Command.C1Command CommandSearchFilter;
		C1.Win.C1Command.C1CommandLink LinkSearchReplace;
		C1.Win.C1Command.C1CommandLink LinkSearchFilter;
		C1.Win.C1Command.C1ToolBar ToolBarEdit;
		System.Windows.Forms.ComboBox ComboEditFont;
		C1.Win.C1Command.C1CommandLink LinkEditFont;
		SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkEditHelp;
		C1.Win.C1Command.C1CommandLink LinkEditBold;
		C1.Win.C1Command.C1CommandLink LinkEditItalic;
		C1.Win.C1Command.C1CommandControl ControlEditSize;
		C1.Win.C1Command.C1Command CommandEditDefault;
		C1.Win.C1Command.C1CommandLink LinkEditDefault;
		UltraTabPageControl TabPageEdit;
		SteepValley.Windows.Forms.XPGradientPanel GradientPanelEdit;
		Label LabelEditHint;
		/// <summary>
		/// Combo box and button used to pick a search column and apply the choice.
		/// </summary>
		ComboBox ColumnSearchBox;
		Infragistics.Win.Misc.UltraButton ApplySearchButton;
		PictureBox PictureBoxEdit;
		Label LabelEditSubtitle;
		SteepValley.Windows.Forms.XPLine LineEdit;
		CheckBox CheckBoxEditAutoSave;
		SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkEditMore;
		C1.Win.C1Command.C1ContextMenu ContextMenuEditor;
		C1.Win.C1Command.C1CommandLink LinkContextCut;
		C1.Win.C1Command.C1CommandLink LinkContextCopy;
		C1.Win.C1Command.C1CommandLink LinkContextPaste;
		C1.Win.C1Command.C1CommandLink LinkContextDelete;
		C1.Win.C1Command.C1CommandLink LinkContextSelectAll;
		C1.Win.C1Command.C1CommandLink LinkContextUndo;
		C1.Win.C1Command.C1CommandLink LinkContextRedo;
		C1.Win.C1Command.C1ContextMenu ContextMenuText;
		C1.Win.C1Command.C1CommandLink LinkContextBold;
		C1.Win.C1Command.C1CommandLink LinkContextItalic;
		C1.Win.C1Command.C1CommandLink LinkContextUnderline;
		/// <summary>
		/// Radio buttons that share a parent container and use AutoCheck uncheck each other, so
		/// only one of these three stays checked within the same container.
		/// </summary>
		RadioButton FirstColumnRadio;
		RadioButton RadioButtonPrefix;
		RadioButton AllColumnsRadio;
		/// <summary>
		/// The save dialog returns a path only when ShowDialog reports OK; on Cancel, FileName
		/// keeps its earlier value.
		/// </summary>
		SaveFileDialog SaveFileDialogExport;
		CheckBox CheckBoxExportHeaders;
		C1.Win.C1Command.C1CommandControl ControlExportOptions;
		Borland.Examples.Delphi.RichTextBoxEx.TRichTextBoxEx RichTextPreview;
		C1.Win.C1Command.C1CommandLink LinkPreviewZoom;
		System.Windows.Forms.ComboBox ComboPreviewFont;
		/// <summary>
		/// FontDialog returns the chosen Font only when its dialog result is OK.
		/// </summary>
		System.Windows.Forms.FontDialog FontDialogPreview;
		C1.Win.C1Command.C1CommandLink LinkPreviewFont;
		C1.Win.C1Command.C1Command CommandPreviewPrint;
		C1.Win.C1Command.C1Command CommandPreviewSave;
		C1.Win.C1Command.C1Command CommandPreviewClose;
		C1.Win.C1Command.C1Command CommandPreviewCopy;
		C1.Win.C1Command.C1Command CommandPreviewRefresh;
		C1.Win.C1Command.C1Command CommandPreviewPageSetup;
		C1.Win.C1Command.C1Command CommandPreviewZoomIn;
		C1.Win.C1Command.C1Command CommandPreviewZoomOut;
		C1.Win.C1Command.C1Command CommandPreviewFit;
		C1.Win.C1Command.C1Command CommandPreviewWrap;
		C1.Win.C1Command.C1CommandLink LinkPreviewPrint;
		C1.Win.C1Command.C1CommandLink LinkPreviewSave;
		C1.Win.C1Command.C1CommandLink LinkPreviewClose;
		C1.Win.C1Command.C1CommandLink LinkPreviewCopy;
		C1.Win.C1Command.C1CommandLink LinkPreviewRefresh;
		C1.Win.C1Command.C1CommandLink LinkPreviewPageSetup;
		C1.Win.C1Command.C1CommandLink FavoritesLink;
		C1.Win.C1Command.C1CommandLink LinkPreviewZoomOut;
		C1.Win.C1Command.C1CommandLink LinkPreviewFit;
		C1.Win.C1Command.C1CommandLink LinkPreviewWrap;
		UltraTabPageControl TabPagePreview;
		Infragistics.Win.Misc.UltraLabel LabelPreviewTitle;
		System.Windows.Forms.TextBox TextBoxPreviewFilter;
		Infragistics.Win.Misc.UltraButton ButtonPreviewApply;
		Infragistics.Win.Misc.UltraButton ButtonPreviewReset;
		C1.Win.C1Command.C1Command CommandPreviewPrintAll;
		C1.Win.C1Command.C1CommandLink LinkPreviewPrintAll;
		C1.Win.C1Command.C1CommandLink LinkPreviewPrintSelection;
		/// <summary>
		/// A PrintDocument prints by raising PrintPage once per page; a handler sets HasMorePages
		/// to true to ask for another page.
		/// </summary>
		System.Drawing.Printing.PrintDocument PrintDocumentMain;
		/// <summary>
		/// A print preview dialog shows a document's pages by running the same PrintPage events as
		/// a real print.
		/// </summary>
		System.Windows.Forms.PrintPreviewDialog PrintPreviewDialogMain;
		/// <summary>
		/// A page setup dialog edits the PageSettings of the document it is given.
		/// </summary>
		System.Windows.Forms.PageSetupDialog PageSetupDialogMain;
		C1.Win.C1Command.C1Command CommandPrintSetup;
		C1.Win.C1Command.C1CommandLink LinkPrintSetup;
		/// <summary>
		/// A print dialog chooses the printer and page range before printing.
		/// </summary>
		System.Windows.Forms.PrintDialog PrintDialogMain;
		C1.Win.C1Command.C1Command CommandPrintQuick;
		C1.Win.C1Command.C1CommandLink LinkPrintQuick;
		Infragistics.Win.Misc.UltraButton ButtonPrintCancel;
		/// <summary>
		/// One ToolTip component serves any number of controls, each given its own text.
		/// </summary>
		System.Windows.Forms.ToolTip ToolTipMain;
		C1.Win.C1Command.C1CommandMenu FavoritesMenu;
		TD.SandBar.DropDownMenuItem DropDownPrint;
		TD.SandBar.MenuButtonItem MenuButtonPrintPreview;
		TD.SandBar.MenuButtonItem MenuButtonPrintSetup;
		TD.SandBar.MenuButtonItem MenuButtonPrintOptions;
		TD.SandBar.MenuButtonItem MenuButtonPrintClose;
		UltraTabPageControl TabPageOptions;
		SteepValley.Windows.Forms.ThemedControls.XPTaskBoxSpecial TaskBoxOptions;
		Label LabelOptionsTitle;
		Infragistics.Win.Misc.UltraButton ButtonOptionsApply;
		SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkOptionsReset;
		SteepValley.Windows.Forms.ThemedControls.XPTaskBoxSpecial TaskBoxOptionsFonts;
		SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkOptionsFonts;
		SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkOptionsColors;
		SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkOptionsKeys;
		Infragistics.Win.Misc.UltraButton ButtonOptionsClose;
		Label LabelOptionsHint;
		/// <summary>
		/// Search timer; it raises Tick repeatedly at its Interval while Enabled is true.
		/// </summary>
		Timer SearchTimer;
		C1.Win.C1Command.C1CommandLink LinkAutoSave;
		TextBox TextBoxOptionsPath;
		C1.Win.C1Command.C1Command CommandOptionsBrowse;
		C1.Win.C1Command.C1CommandLink LinkOptionsBrowse;
		TextBox TextBoxOptionsName;
		C1.Win.C1Command.C1CommandLink LinkOptionsApply;
		C1.Win.C1Command.C1CommandLink LinkOptionsClose;
		Infragistics.Win.Misc.UltraButton ButtonOptionsCancel;
		/// <summary>
		/// Tray context menu with show, hide, options, about and exit items.
		/// </summary>
		ContextMenu ContextMenuTray;
		MenuItem MenuItemTrayShow;
		MenuItem MenuItemTrayHide;
		MenuItem MenuItemTrayOptions;
		MenuItem MenuItemTrayAbout;
		MenuItem MenuItemTrayExit;
		PictureBox PictureBoxTray;
		/// <summary>
		/// A second timer, separate from the search timer, so the two run on their own intervals.
		/// </summary>
		Timer TimerAutoHide;
		ContextMenu ContextMenuNotify;
		MenuItem MenuItemNotifyOpen;
		MenuItem MenuItemNotifyClose;
		MenuItem MenuItemNotifySettings;
		MenuItem MenuItemNotifyAbout;
		Button ButtonToggleVisible;
		ImageList ImagesTray;
		/// <summary>
		/// A Binding ties one control property to one member of a data source, so changes flow
		/// between them without copying by hand.
		/// </summary>
		internal System.Windows.Forms.Binding BindingSearchText;
		SteepValley.Windows.Forms.XPWatermark WatermarkTopLeft;
		SteepValley.Windows.Forms.XPWatermark WatermarkTopRight;
		SteepValley.Windows.Forms.XPWatermark WatermarkBottomLeft;
		SteepValley.Windows.Forms.XPWatermark WatermarkBottomRight;
		Panel PanelHost;
		SteepValley.Windows.Forms.XPLine LineSeparator;
		DALMEMEX.Controls.XPGroupBox GroupBoxSettings;
		/// <summary>
		/// C1 sizer panels that lay out their child controls in a grid.
		/// </summary>
		C1.Win.C1Sizer.C1Sizer SizerMain;
		Label LabelSizerHint;
		C1.Win.C1Sizer.C1Sizer SizerSecondary;
		C1.Win.C1Command.C1Command CommandSizerToggle;
		C1.Win.C1Command.C1CommandLink LinkSizerToggle;
		UltraTabSharedControlsPage SharedControlsPageOptions;
		SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkSettingsMore;
		Panel PanelLeft;
		Splitter SplitterLeft;
		Panel PanelCenter;
		Panel PanelRight;
		Panel PanelBottom;
		/// <summary>
		/// Tray icon from the HansBlomme library, separate from the framework's own NotifyIcon
		/// type.
		/// </summary>
		HansBlomme.Windows.Forms.NotifyIcon NotifyIconTray;
		C1.Win.C1Command.C1Command CommandTrayToggle;
		C1.Win.C1Command.C1CommandControl ControlTrayMenu;
		UltraTabPageControl TabPageTray;
		SteepValley.Windows.Forms.XPGradientPanel GradientPanelTray;
		Label LabelTrayTitle;
		SteepValley.Windows.Forms.XPCaptionPane CaptionPaneTray;
		/// <summary>
		/// List view on the tray page, with its own image list and a single name column.
		/// </summary>
		ListView ListViewTray;
		Infragistics.Win.Misc.UltraButton ButtonTrayOpen;
		Infragistics.Win.Misc.UltraButton ButtonTrayClose;
		System.Windows.Forms.ColumnHeader ColumnHeaderTrayName;
		ImageList ImagesTrayList;
		Label LabelTrayStatus;
		C1.Win.C1Command.C1Command CommandTrayExit;
		C1.Win.C1Command.C1CommandLink LinkTrayExit;
		C1.Win.C1Command.C1Command CommandTrayOpen;
		C1.Win.C1Command.C1CommandLink LinkTrayOpen;
		C1.Win.C1Command.C1CommandLink LinkTrayClose;
		SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkTrayHelp;
		SteepValley.Windows.Forms.XPLinkedLabelIcon LabelLinkTrayAbout;
		LinkLabel LinkLabelHome;
		/// <summary>
		/// Loaded and dirty flags start false, so a fresh form counts as having no dictionary and
		/// no unsaved changes.
		/// </summary>
		internal bool IsDictionaryLoaded;
		internal bool IsDirty;
		/// <summary>
		/// Null, not an empty string, until a search text is stored, so a comparison with new input
		/// has to handle null.
		/// </summary>
		internal string LastSearchText;

		// Public Fields 
		public TTrialEdition TrialEdition;
		/// <summary>
		/// Public, so code in other assemblies can read or replace the dictionary object directly.
		/// </summary>
		public TXMLDictionary MyDict;
		/// <summary>
		/// A DataSet groups DataTables and their relations; the views over its tables read the same
		/// rows.
		/// </summary>
		public DataSet DictDataSet;
		public Infragistics.Win.Misc.UltraLabel lblDefinition;
		/// <summary>
		/// A second public DataView alongside the internal FilteredView, so two filters or sort
		/// orders can exist over the data at once.
		/// </summary>
		public DataView DictDataView;
		public ListView lstvFavorites;
		public Infragistics.Win.Misc.UltraButton btnFavClose;
		public ImageList LowDepthImagesSmall;
		public XPTaskBox TaskBoxFileOpen;
		public UltraTabStripControl LetterBar;
		/// <summary>
		/// Null until a file name is stored.
		/// </summary>
		internal string LastFileName;
		/// <summary>
		/// Both default to 0, which is also a valid first index, so 0 alone cannot mean "nothing
		/// selected".
		/// </summary>
		internal int CurrentIndex;
		internal int SelectedRow;
		/// <summary>
		/// Starts false, so until set, closing counts as not allowed.
		/// </summary>
		internal bool ClosingAllowed;
		internal bool IsEditing;
		/// <summary>
		/// Clipboard watcher object with a separate flag for whether watching is on; holding the
		/// object does not by itself say watching is active.
		/// </summary>
		internal ClipboardChangeNotifier ClipboardNotifier;
		internal bool IsClipboardWatching;
		internal TPopupWindow PopupWindow;
		/// <summary>
		/// Stored as a plain int with no unit fixed by its type; 0 by default.
		/// </summary>
		internal int PopupTimeout;
		internal string PendingText;
		internal bool IsHotkeyEnabled;
		internal SystemWideHotkeyComponent GlobalHotkey;
		/// <summary>
		/// Byte fields hold 0 to 255; C# arithmetic on bytes yields int, and casting back in an
		/// unchecked context wraps, so (byte)(255 + 1) gives 0.
		/// </summary>
		internal byte FontSizeIndex;
		internal bool IsMinimizedToTray;
		internal bool IsAlwaysOnTop;
		internal bool IsFullScreen;
		internal bool IsReadOnly;
		/// <summary>
		/// Form.Opacity is a double from 0.0 to 1.0, so a byte level has to be scaled to reach it,
		/// for example 204 / 255.0 = 0.8.
		/// </summary>
		internal byte OpacityLevel;
		internal byte ZoomLevel;
		internal int CurrentEditMode;
		internal bool IsSpeaking;
		internal bool IsRecording;
		internal bool IsUpdateAvailable;
		internal bool IsPrinting;
		internal bool IsFavoritesDirty;
		/// <summary>
		/// Keys is a flags enum: modifiers and a key code combine by bitwise OR, so Keys.Control |
		/// Keys.D holds both, and masking with Keys.KeyCode recovers D; the default 0 is Keys.None.
		/// </summary>
		internal System.Windows.Forms.Keys HotkeyKeys;
		internal bool IsFirstPaintPending;
		internal bool IsWholeWord;
		internal bool IsRegexSearch;
		/// <summary>
		/// Reference to a separate form type; null until a form is created and assigned.
		/// </summary>
		internal THourGlassForm WaitCursorForm;
		internal bool AppendingRecord;
		internal bool IsTrayMenuShown;
		internal bool IsFirstRun;
		/// <summary>
		/// Current search state held as a TCurrSearch value, next to a flag that marks it as
		/// changed.
		/// </summary>
		internal TCurrSearch CurrentSearch;
		/// <summary>
		/// Starts false, so a new form has no pending search change.
		/// </summary>
		internal bool IsSearchDirty;
	}
}
