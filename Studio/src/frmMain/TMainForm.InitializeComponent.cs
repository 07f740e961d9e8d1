using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using Infragistics.Win.UltraWinTabControl;
using SteepValley.Windows.Forms;
using SteepValley.Windows.Forms.ThemedControls;
using TD.SandBar;

namespace frmMain
{
	public partial class TMainForm
	{
		// The designer part of the main form: its controls, commands, menus and toolbars, and the
		// events that reach the handlers of the other TMainForm pieces.
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TMainForm));
			this.Components = new System.ComponentModel.Container();
			this.SuspendLayout();

			// ---------------- image lists, timers, dialogs, tray
			ImageList Images(string key, int size)
			{
				ImageList list = new ImageList(this.Components) { ImageSize = new Size(size, size), ColorDepth = ColorDepth.Depth24Bit };
				list.Images.AddStrip((Image)resources.GetObject(key));
				return list;
			}
			this.ImagesCommand = Images("ImagesCommand.Images", 16);
			this.ImagesTray = Images("ImagesTray.Images", 32);
			this.LowDepthImagesSmall = Images("LowDepthImagesSmall.Images", 16);
			this.ImagesTrayList = Images("ImagesTrayList.Images", 16);
			this.ToolTipMain = new ToolTip(this.Components);
			this.SearchTimer = new Timer(this.Components) { Interval = 700 };
			this.SearchTimer.Tick += new EventHandler(this.OnSearchTimerTick);
			this.TimerAutoHide = new Timer(this.Components) { Interval = 1000 };
			this.TimerAutoHide.Tick += new EventHandler(this.OnSearchTimerElapsed);
			this.PrintDocumentMain = new System.Drawing.Printing.PrintDocument();
			this.PrintDocumentMain.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.ResetPrintPosition);
			this.PrintDocumentMain.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.FinishPrintRange);
			this.PrintDocumentMain.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintPageContent);
			this.PrintPreviewDialogMain = new PrintPreviewDialog { Document = this.PrintDocumentMain };
			this.PageSetupDialogMain = new PageSetupDialog { Document = this.PrintDocumentMain, ShowHelp = true };
			this.PageSetupDialogMain.HelpRequest += new EventHandler(this.ShowPageSetupHelp);
			this.PrintDialogMain = new PrintDialog { Document = this.PrintDocumentMain, ShowHelp = true };
			this.PrintDialogMain.HelpRequest += new EventHandler(this.ShowPrintHelp);
			this.FontDialogPreview = new FontDialog { ShowColor = true, ShowApply = true, ShowHelp = true };
			this.FontDialogPreview.Apply += new EventHandler(this.ApplyDialogFont);
			this.FontDialogPreview.HelpRequest += new EventHandler(this.ShowFontDialogHelp);
			this.SaveFileDialogExport = new SaveFileDialog { DefaultExt = "dictionary", Filter = "Top Dictionary Studio 2005 Dictionaries (*.dictionary)|*.dictionary" };
			this.PictureBoxTray = new PictureBox { Image = (Image)resources.GetObject("PictureBoxTray.Image"), Visible = false };

			this.MenuItemTrayShow = new MenuItem("&Show Top Dictionary Studio 2005");
			this.MenuItemTrayShow.Click += new EventHandler(this.CloseToTray);
			this.MenuItemTrayOptions = new MenuItem("&Look Up Copied Words");
			this.MenuItemTrayOptions.Click += new EventHandler(this.ToggleClipboardMonitor);
			this.MenuItemTrayExit = new MenuItem("E&xit");
			this.MenuItemTrayExit.Click += new EventHandler(this.OnTrayExitClick);
			this.ContextMenuTray = new ContextMenu(new[] { this.MenuItemTrayShow, this.MenuItemTrayOptions, new MenuItem("-"), this.MenuItemTrayExit });
			this.ContextMenuTray.Popup += new EventHandler(this.DoNothing);
			this.NotifyIconTray = new HansBlomme.Windows.Forms.NotifyIcon(this.Components) { ContextMenu = this.ContextMenuTray, Icon = (Icon)resources.GetObject("$this.Icon"), Text = Unit.sProductName };
			this.NotifyIconTray.DoubleClick += new EventHandler(this.MinimizeToTray);
			this.NotifyIconTray.BalloonClick += new HansBlomme.Windows.Forms.NotifyIcon.BalloonClickEventHandler(this.DisableGoToBackgroundReminder);
			this.MenuItemNotifyOpen = new MenuItem("Copy &Word");
			this.MenuItemNotifyOpen.Click += new EventHandler(this.ApplyFirstColumnAction);
			this.MenuItemNotifyClose = new MenuItem("Copy &Translation");
			this.MenuItemNotifyClose.Click += new EventHandler(this.ApplySecondColumnAction);
			this.MenuItemNotifySettings = new MenuItem("Copy &Definition");
			this.MenuItemNotifySettings.Click += new EventHandler(this.ApplyThirdColumnAction);
			this.MenuItemNotifyAbout = new MenuItem("&Open Top Dictionary Studio 2005");
			this.MenuItemNotifyAbout.Click += new EventHandler(this.OnShowMainWindowRequest);
			this.ContextMenuNotify = new ContextMenu(new[] { this.MenuItemNotifyOpen, this.MenuItemNotifyClose, this.MenuItemNotifySettings, new MenuItem("-"), this.MenuItemNotifyAbout });
			this.ContextMenuNotify.Popup += new EventHandler(this.OnTrayMenuPopup);
			this.ContextMenuEntries = new ContextMenu();
			this.DictDataSet = new System.Data.DataSet();
			this.DictDataView = new System.Data.DataView();

			// ---------------- commands
			this.CommandHolder = new C1CommandHolder { Owner = this };
			C1Command Cmd(string text, ClickEventHandler click, bool enabled = true)
			{
				C1Command command = new C1Command { Text = text, ToolTipText = text.Replace("&", "").TrimEnd('.'), Enabled = enabled };
				if (click != null) command.Click += click;
				this.CommandHolder.Commands.Add(command);
				return command;
			}
			C1CommandLink Lnk(C1Command command, bool delimiter = false) { return new C1CommandLink { Command = command, Delimiter = delimiter }; }
			C1CommandMenu Menu(C1CommandMenu menu, string text, params C1CommandLink[] links)
			{
				menu.Text = text;
				foreach (C1CommandLink link in links) menu.CommandLinks.Add(link);
				this.CommandHolder.Commands.Add(menu);
				return menu;
			}
			// File
			this.CommandFileNew = Cmd("&New Dictionary...", this.OnNewDictionaryClick);
			this.CommandFileOpen = Cmd("&Open Dictionary...", this.OnOpenDictionaryClick);
			this.CommandFileSave = Cmd("&Close Dictionary", this.HideNavigator);
			this.CommandTranslate = Cmd("&Save", this.SaveDictionary);
			this.CommandDictionaryUpdate = Cmd("Save &As...", this.SaveDictionaryAs);
			this.CommandDictionaryReset = Cmd("P&roperties...", this.ShowDictionaryProperties);
			this.CommandPrintSetup = Cmd("Page Set&up...", this.ShowPageSetup);
			this.CommandListenPronunciation = Cmd("Print Pre&view", this.ShowPrintPreview);
			this.CommandRecordPronunciation = Cmd("&Print...", this.PrintDocument);
			this.CommandFileExit = Cmd("E&xit", this.OnExitCommandClick);
			this.CommandTrayExit = Cmd("E&xit", this.ExitApplication);
			// Edit
			this.CommandFormat = Cmd("Can't Undo", this.UndoDefinition, false);
			this.CommandFormatItalic = Cmd("Can't Redo", this.RedoDefinition, false);
			this.CommandAlignRight = Cmd("Cu&t", this.CutDefinition);
			this.CommandFontBigger = Cmd("&Copy", this.CopyDefinition);
			this.CommandSizerToggle = Cmd("&Copy", this.CopySelection);
			this.CommandFontSmaller = Cmd("&Paste", this.PasteDefinition);
			this.CommandBulletList = Cmd("Select &All", this.SelectAllDefinition);
			this.CommandFormatUnderline = Cmd("Copy &Word", this.CopyFirstColumn);
			this.CommandAlignLeft = Cmd("Copy &Translation", this.CopySecondColumn);
			this.CommandAlignCenter = Cmd("Copy &Definition", this.CopyRichTextSelection);
			this.CommandIndent = Cmd("Go to Edit Mode", this.ToggleEditMode);
			this.CommandInsertTable = Cmd("&Bold", this.ToggleBold);
			this.CommandInsertLine = Cmd("&Italic", this.ToggleItalic);
			this.CommandInsertDate = Cmd("&Underline", this.ToggleUnderline);
			this.CommandInsertNote = Cmd("B&ullets", this.ToggleBullets);
			this.CommandInsertTime = Cmd("Align &Left", this.AlignLeft);
			this.CommandInsertSymbol = Cmd("&Center", this.AlignCenter);
			this.CommandInsertLink = Cmd("Align &Right", this.AlignRight);
			this.CommandInsertComment = Cmd("&Font...", this.ChooseFont);
			this.CommandEdit = Cmd("&Paste", this.RestoreSearchText);
			this.CommandDelete = Cmd("&Clear History", this.ClearHistoryItems);
			// Search
			this.CommandSearchOptions = Cmd("Find in &Word", this.SearchByFirstColumn);
			this.CommandSearchOptions.Checked = true;
			this.CommandSearchReplace = Cmd("Find in &Translation", this.SearchBySecondColumn);
			this.CommandSearchFilter = Cmd("Find in &Definitions", this.SearchByAnyColumn);
			this.CommandEditDefault = Cmd("Find As You &Type", this.MoveCaretToEnd);
			this.CommandEditDefault.CheckAutoToggle = true;
			this.CommandEditDefault.Checked = true;
			this.CommandWordCount = Cmd("&Find in Definition...", this.OpenFindDialog);
			this.CommandSpeakWord = Cmd("Find &Selected Text", this.FindNextFromSelection);
			this.CommandSpellCheck = Cmd("Find &Copied Text", this.FindNextFromInput);
			// View
			this.CommandOptionsBrowse = Cmd("&Task Pane", this.ToggleNavigationPanel);
			this.CommandThesaurus = Cmd("&Advanced Search", this.ToggleSideBar);
			this.CommandPreviewPrintAll = Cmd("A&nnotations", this.ToggleSidePanel);
			this.CommandFavoritesAdd = Cmd("&Help Pane", this.ToggleHelpPanel);
			this.CommandFavoritesAdd.Shortcut = Shortcut.F1;
			this.CommandHelpContents = Cmd("Dictionary &Look Options...", this.ShowDisplayOptions);
			this.CommandSettings = Cmd("&Options...", this.ShowOptions);
			this.CommandSpeak = Cmd("&Customize Toolbars...", this.CustomizeToolbars);
			this.CommandViewFullscreen = Cmd("&Welcome Screen", this.ShowIntro);
			// Bookmarks: link 0 adds, links 1..10 are hidden slots (CommandPreviewPrint first).
			this.CommandBookmark = Cmd("&Add Bookmark", this.AddBookmark);
			this.CommandPreviewPrint = Cmd("", this.GoToBookmark);
			this.CommandPreviewSave = Cmd("", this.GoToBookmark);
			this.CommandPreviewClose = Cmd("", this.GoToBookmark);
			this.CommandPreviewCopy = Cmd("", this.GoToBookmark);
			this.CommandPreviewRefresh = Cmd("", this.GoToBookmark);
			this.CommandPreviewPageSetup = Cmd("", this.GoToBookmark);
			this.CommandPreviewZoomIn = Cmd("", this.GoToBookmark);
			this.CommandPreviewZoomOut = Cmd("", this.GoToBookmark);
			this.CommandPreviewFit = Cmd("", this.GoToBookmark);
			this.CommandPreviewWrap = Cmd("", this.GoToBookmark);
			// Favorites
			this.CommandNavigatePrevious = Cmd("&Add to Favorites", this.AddToFavorites);
			this.CommandNavigateNext = Cmd("&Organize Favorites...", this.OrganizeFavoritesClick);
			this.CommandFavoritesRemove = Cmd("&Remove", this.RemoveFavorite);
			// Help
			this.CommandHelpSearch = Cmd("&Contents", this.ShowHelpContents);
			this.CommandZoomOut = Cmd("Contact &Us", this.ShowContactHelp);
			this.CommandZoomIn = Cmd("On the &Web", this.OpenVendorWebsite);
			this.CommandFavoritesExport = Cmd("&Premium Dictionaries", this.OpenPremiumSite);
			this.CommandTrayToggle = Cmd("&Buy Now", this.PurchaseFullVersion);
			this.CommandFavoritesImport = Cmd("U&ninstall", this.UninstallProduct);
			this.CommandHelpAbout = Cmd("&About", this.ShowAbout);

			// ---------------- menus
			this.LinkSearchOptions = Lnk(this.CommandSearchOptions);
			this.LinkSearchReplace = Lnk(this.CommandSearchReplace);
			this.LinkDictionaryExport = Lnk(this.CommandFormatUnderline, true);
			this.LinkDictionaryImport = Lnk(this.CommandAlignLeft);
			this.LinkPreviewPrint = Lnk(this.CommandPreviewPrint);
			this.LinkColorBlack = Lnk(this.CommandFormat);
			this.MenuInsert = Menu(new C1CommandMenu(), "F&ormat", Lnk(this.CommandInsertTable), Lnk(this.CommandInsertLine), Lnk(this.CommandInsertDate),
				Lnk(this.CommandInsertNote), Lnk(this.CommandInsertTime, true), Lnk(this.CommandInsertSymbol), Lnk(this.CommandInsertLink), Lnk(this.CommandInsertComment, true));
			this.MenuFile = Menu(new C1CommandMenu(), "&File", Lnk(this.CommandFileNew), Lnk(this.CommandFileOpen), Lnk(this.CommandFileSave), Lnk(this.CommandTranslate, true),
				Lnk(this.CommandDictionaryUpdate), Lnk(this.CommandDictionaryReset, true), Lnk(this.CommandPrintSetup, true), Lnk(this.CommandListenPronunciation),
				Lnk(this.CommandRecordPronunciation), Lnk(this.CommandFileExit, true));
			this.MenuFormat = Menu(new C1CommandMenu(), "&Edit", Lnk(this.CommandFormat), Lnk(this.CommandFormatItalic), Lnk(this.CommandAlignRight, true),
				Lnk(this.CommandSizerToggle), Lnk(this.CommandFontSmaller), Lnk(this.CommandBulletList), this.LinkDictionaryExport, this.LinkDictionaryImport,
				Lnk(this.CommandAlignCenter), Lnk(this.CommandIndent, true), Lnk(this.MenuInsert));
			this.MenuDictionary = Menu(new C1CommandMenu(), "&Search", this.LinkSearchOptions, this.LinkSearchReplace, Lnk(this.CommandSearchFilter),
				Lnk(this.CommandEditDefault, true), Lnk(this.CommandWordCount, true), Lnk(this.CommandSpeakWord), Lnk(this.CommandSpellCheck));
			this.MenuTools = Menu(new C1CommandMenu(), "&View", Lnk(this.CommandOptionsBrowse), Lnk(this.CommandThesaurus), Lnk(this.CommandPreviewPrintAll),
				Lnk(this.CommandFavoritesAdd), Lnk(this.CommandHelpContents, true), Lnk(this.CommandSettings), Lnk(this.CommandSpeak), Lnk(this.CommandViewFullscreen, true));
			this.MenuView = Menu(new C1CommandMenu(), "&Bookmarks", Lnk(this.CommandBookmark), this.LinkPreviewPrint, Lnk(this.CommandPreviewSave),
				Lnk(this.CommandPreviewClose), Lnk(this.CommandPreviewCopy), Lnk(this.CommandPreviewRefresh), Lnk(this.CommandPreviewPageSetup),
				Lnk(this.CommandPreviewZoomIn), Lnk(this.CommandPreviewZoomOut), Lnk(this.CommandPreviewFit), Lnk(this.CommandPreviewWrap));
			for (int i = 1; i <= 10; i++) this.MenuView.CommandLinks[i].Command.Visible = false;
			this.FavoritesMenu = Menu(new C1CommandMenu(), "F&avorites", Lnk(this.CommandNavigatePrevious), Lnk(this.CommandNavigateNext));
			// Links 2..11: the ten favorite slots, hidden until filled.
			for (int i = 2; i <= 11; i++)
			{
				C1Command slot = Cmd("", this.OnOpenFavoriteClick);
				slot.Visible = false;
				this.FavoritesMenu.CommandLinks.Add(Lnk(slot, i == 2));
			}
			this.MenuHelp = Menu(new C1CommandMenu(), "&Help", Lnk(this.CommandHelpSearch), Lnk(this.CommandZoomOut, true), Lnk(this.CommandZoomIn),
				Lnk(this.CommandFavoritesExport), Lnk(this.CommandTrayToggle, true), Lnk(this.CommandFavoritesImport, true), Lnk(this.CommandHelpAbout, true));
			// The Open button's drop-down lists the dictionaries of both folders.
			this.MenuFavorites = Menu(new C1CommandMenu(), "Dictionaries");
			this.MenuFavorites.DropDown += new DropDownEventHandler(this.LoadDictionaryMenu);
			this.MenuSearch = Menu(new C1CommandMenu(), "&Find", Lnk(this.CommandSearchOptions), Lnk(this.CommandSearchReplace), Lnk(this.CommandSearchFilter), Lnk(this.CommandEditDefault, true));
			this.MenuSearch.Click += new ClickEventHandler(this.FindClick);
			this.ContextMenuEditor = (C1ContextMenu)Menu(new C1ContextMenu(), "", Lnk(this.CommandFormat), Lnk(this.CommandFormatItalic), Lnk(this.CommandAlignRight, true),
				Lnk(this.CommandFontBigger), Lnk(this.CommandFontSmaller), Lnk(this.CommandBulletList, true), Lnk(this.CommandSpeakWord, true));
			this.ContextMenuText = (C1ContextMenu)Menu(new C1ContextMenu(), "", Lnk(this.CommandEdit), Lnk(this.CommandDelete, true));
			this.MainMenu = new C1MainMenu { CommandHolder = this.CommandHolder, Dock = DockStyle.Top };
			foreach (C1CommandMenu menu in new[] { this.MenuFile, this.MenuFormat, this.MenuDictionary, this.MenuTools, this.MenuView, this.FavoritesMenu, this.MenuHelp })
				this.MainMenu.CommandLinks.Add(Lnk(menu));

			// ---------------- toolbars
			this.ComboEditFont = new ComboBox { Width = 180 };
			this.ComboEditFont.Enter += new EventHandler(this.MarkPrintRequested);
			this.ComboEditFont.Leave += new EventHandler(this.CommitSearchText);
			this.ComboEditFont.TextChanged += new EventHandler(this.OnSearchTimerTick);
			this.ComboEditFont.SelectionChangeCommitted += new EventHandler(this.ApplySelectedItem);
			this.ComboSearchScope = new ComboBox { Width = 140, DropDownStyle = ComboBoxStyle.DropDownList };
			this.ComboSearchScope.SelectionChangeCommitted += new EventHandler(this.ApplyFontToSelection);
			this.ComboPreviewFont = new ComboBox { Width = 45, DropDownStyle = ComboBoxStyle.DropDownList };
			this.ComboPreviewFont.SelectionChangeCommitted += new EventHandler(this.ApplyFontSize);
			this.ControlExportOptions = new C1CommandControl { Control = this.ComboEditFont, ToolTipText = "Find" };
			this.ControlTrayMenu = new C1CommandControl { Control = this.ComboSearchScope, ToolTipText = "Font" };
			this.ControlEditSize = new C1CommandControl { Control = this.ComboPreviewFont, ToolTipText = "Font Size" };
			C1ToolBar Bar(C1ToolBar bar, string name, params C1CommandLink[] links)
			{
				bar.Name = name;
				bar.Text = name;
				bar.CommandHolder = this.CommandHolder;
				bar.Dock = DockStyle.Top;
				bar.ButtonLookHorz = ButtonLookFlags.TextAndImage;
				foreach (C1CommandLink link in links) bar.CommandLinks.Add(link);
				return bar;
			}
			this.MainToolBar = Bar(new C1ToolBar(), "Standard", Lnk(this.CommandFileNew), Lnk(this.CommandFileOpen), Lnk(this.MenuFavorites),
				Lnk(this.CommandTranslate, true), this.LinkColorBlack, Lnk(this.CommandFormatItalic), Lnk(this.CommandIndent, true), Lnk(this.CommandOptionsBrowse, true),
				Lnk(this.CommandListenPronunciation), Lnk(this.CommandTrayToggle, true));
			this.ToolBarEdit = Bar(new C1ToolBar(), "Find", Lnk(this.ControlExportOptions), Lnk(this.MenuSearch));
			this.ToolBarSearch = Bar(new C1ToolBar(), "Formatting", Lnk(this.ControlTrayMenu), Lnk(this.ControlEditSize), Lnk(this.CommandInsertTable, true),
				Lnk(this.CommandInsertLine), Lnk(this.CommandInsertDate), Lnk(this.CommandInsertNote, true), Lnk(this.CommandInsertTime, true),
				Lnk(this.CommandInsertSymbol), Lnk(this.CommandInsertLink), Lnk(this.CommandInsertComment, true));
			this.CommandDock = new C1CommandDock();
			this.CommandDock.Controls.AddRange(new Control[] { this.ToolBarSearch, this.ToolBarEdit, this.MainToolBar });

			// ---------------- dictionary view (ModeTabs page 0)
			this.CaptionDefinitions = new XPCaption { Dock = DockStyle.Top, Height = 22, Text = Unit.sProductName };
			this.LetterBar = new UltraTabStripControl { Dock = DockStyle.Left, Width = 44, Style = UltraTabControlStyle.StateButtons };
			this.LetterBar.Enter += new EventHandler(this.SetViewModeFour);
			this.LetterBar.SelectedTabChanged += new SelectedTabChangedEventHandler(this.OnSelectedTabChanged);
			this.DictionaryGrid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid { Dock = DockStyle.Left, Width = 260 };
			this.DictionaryGrid.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.OnRowColChanged);
			this.DictionaryGrid.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.SyncColumnTitleBoxes);
			this.DictionaryGrid.Enter += new EventHandler(this.SetViewModeTwo);
			this.DictionaryGrid.Leave += new EventHandler(this.EndGridEdit);
			this.DictionaryGrid.KeyDown += new KeyEventHandler(this.HandleSearchKeyDown);
			this.DictionaryGrid.KeyPress += new KeyPressEventHandler(this.HandleSearchKeyPress);
			this.SplitterMain = new Splitter { Dock = DockStyle.Left, Width = 4 };
			this.lblDefinition = new Infragistics.Win.Misc.UltraLabel { Dock = DockStyle.Fill, Text = "Definition" };
			this.GradientPanelTop = new XPGradientPanel { Dock = DockStyle.Top, Height = 20 };
			this.GradientPanelTop.Controls.Add(this.lblDefinition);
			this.DefinitionEditor = new Borland.Examples.Delphi.RichTextBoxEx.TRichTextBoxEx { Dock = DockStyle.Fill, ReadOnly = true, HideSelection = false, BorderStyle = BorderStyle.None };
			this.DefinitionEditor.ContextMenuStrip = this.ContextMenuEditor.ContextMenuStrip;
			this.DefinitionEditor.Enter += new EventHandler(this.EnterEditMode);
			this.DefinitionEditor.Leave += new EventHandler(this.SaveDefinitionText);
			this.DefinitionEditor.SelectionChanged += new EventHandler(this.UpdateFormattingButtons);
			this.DefinitionEditor.TextChanged += new EventHandler(this.UpdateUndoRedoState);
			this.DefinitionEditor.KeyDown += new KeyEventHandler(this.HandleSearchKeyDown);
			this.DefinitionEditor.KeyPress += new KeyPressEventHandler(this.HandleSearchKeyPress);
			this.RichTextPreview = new Borland.Examples.Delphi.RichTextBoxEx.TRichTextBoxEx { Visible = false };
			this.LabelWord = new Label { AutoSize = true, Location = new Point(6, 8), Text = "Word:" };
			this.LabelWord.Resize += new EventHandler(this.LayoutTitleLabel);
			this.LabelPronunciation = new Label { AutoSize = true, Location = new Point(50, 9) };
			this.EditTitleLabel = new Label { AutoSize = true, Location = new Point(6, 26), Text = "Translation:" };
			this.EditTitleLabel.Resize += new EventHandler(this.LayoutEditLabel);
			this.EditCountLabel = new Label { AutoSize = true, Location = new Point(80, 27) };
			this.ButtonPrintCancel = new Infragistics.Win.Misc.UltraButton { Dock = DockStyle.Right, Width = 24, Text = "!", Visible = false };
			this.ToolTipMain.SetToolTip(this.ButtonPrintCancel, "Show Annotations");
			this.ButtonPrintCancel.Click += new EventHandler(this.ClickSidePanelButton);
			this.GradientPanelBottom = new XPGradientPanel { Dock = DockStyle.Bottom, Size = new Size(300, 48) };
			this.GradientPanelBottom.Controls.AddRange(new Control[] { this.LabelWord, this.LabelPronunciation, this.EditTitleLabel, this.EditCountLabel, this.ButtonPrintCancel });
			// The entry fields of edit mode.
			this.LabelFilter = new Label { AutoSize = true, Location = new Point(4, 6), Text = "Word:" };
			this.TextBoxFilter = new TextBox { Location = new Point(90, 3), Width = 200, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			this.LabelCount = new Label { AutoSize = true, Location = new Point(4, 30), Text = "Translation:" };
			this.TextBoxOptionsPath = new TextBox { Location = new Point(90, 27), Width = 200, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			foreach (TextBox box in new[] { this.TextBoxFilter, this.TextBoxOptionsPath })
			{
				box.KeyDown += new KeyEventHandler(this.HandleColumnTitleKeyDown);
				box.Leave += new EventHandler(this.RefreshEditState);
			}
			this.TextBoxFilter.TextChanged += new EventHandler(this.UpdateFirstColumnTitle);
			this.TextBoxOptionsPath.TextChanged += new EventHandler(this.UpdateSecondColumnTitle);
			this.SizerSecondary = new C1.Win.C1Sizer.C1Sizer { Dock = DockStyle.Fill, Size = new Size(300, 52) };
			this.SizerSecondary.Controls.AddRange(new Control[] { this.LabelFilter, this.TextBoxFilter, this.LabelCount, this.TextBoxOptionsPath });
			this.PanelNavigator = new Panel { Dock = DockStyle.Bottom, Height = 52, Visible = false };
			this.PanelNavigator.Controls.Add(this.SizerSecondary);
			this.PanelNavigator.VisibleChanged += new EventHandler(this.SyncPanelVisibility);
			this.PanelCenter = new Panel { Dock = DockStyle.Bottom, Height = 1, Visible = false };
			this.NavigatorEntries = new DevExpress.XtraEditors.DataNavigator { Dock = DockStyle.Bottom, Height = 26 };
			this.NavigatorEntries.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.OnNavigatorButtonClick);
			this.PanelLeft = new Panel { Dock = DockStyle.Left, Width = 1 };
			this.PanelRight = new Panel { Dock = DockStyle.Right, Width = 1 };
			this.PanelBottom = new Panel { Dock = DockStyle.Bottom, Height = 1 };
			this.PanelSearch = new Panel { Dock = DockStyle.Fill };
			// Docked controls are laid out last-added first: the fill control goes first.
			this.PanelSearch.Controls.AddRange(new Control[] { this.DefinitionEditor, this.GradientPanelTop, this.GradientPanelBottom, this.SplitterMain,
				this.DictionaryGrid, this.LetterBar, this.PanelCenter, this.PanelNavigator, this.NavigatorEntries, this.CaptionDefinitions, this.PanelLeft, this.PanelRight, this.PanelBottom });

			// ---------------- start page (ModeTabs page 1)
			XPLinkedLabelIcon Link(string text, int top, XPLinkedLabelIcon.LinkClickedEventHandler click, bool visible = true)
			{
				XPLinkedLabelIcon link = new XPLinkedLabelIcon { Text = text, Location = new Point(12, top), Size = new Size(190, 20), Visible = visible, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
				link.LinkClicked += click;
				return link;
			}
			this.LabelLinkBrowse = Link("", 34, this.OpenDictionaryFromLink, false);
			this.LabelLinkAdd = Link("", 54, this.OpenDictionaryFromLink, false);
			this.LabelLinkRemove = Link("", 74, this.OpenDictionaryFromLink, false);
			this.LabelOptionsHint = new Label { Location = new Point(12, 36), Size = new Size(190, 36), Text = "No dictionaries were opened recently." };
			this.WatermarkTopRight = new XPWatermark { Location = new Point(150, 34), Size = new Size(48, 48), Visible = false };
			this.LineSeparator = new XPLine { Location = new Point(12, 100), Width = 190, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			this.LabelLinkEditHelp = Link("Open a dictionary...", 110, this.TriggerOpenDictionary);
			this.LabelLinkSearch = Link("Create a new dictionary...", 130, this.ClickAuxButton);
			this.LabelLinkSettingsMore = Link("Common tasks", 150, this.ShowCommonTasksHelp);
			this.TaskBoxFileOpen = new XPTaskBox { Text = "Open", Location = new Point(20, 40), Size = new Size(220, 180) };
			this.TaskBoxFileOpen.Controls.AddRange(new Control[] { this.LabelLinkBrowse, this.LabelLinkAdd, this.LabelLinkRemove, this.LabelOptionsHint, this.WatermarkTopRight,
				this.LineSeparator, this.LabelLinkEditHelp, this.LabelLinkSearch, this.LabelLinkSettingsMore });
			this.GradientPanelStatus = new XPGradientPanel { Dock = DockStyle.Bottom, Height = 24 };
			this.GradientPanelHistory = new XPGradientPanel { Dock = DockStyle.Fill, Size = new Size(480, 320) };
			this.GradientPanelHistory.Controls.AddRange(new Control[] { this.TaskBoxFileOpen, this.GradientPanelStatus });

			// ---------------- favorites organiser (ModeTabs page 2)
			this.lstvFavorites = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, SmallImageList = this.ImagesCommand,
				Location = new Point(12, 12), Size = new Size(360, 180), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			this.lstvFavorites.Columns.Add("Display Name", 140);
			this.lstvFavorites.Columns.Add("Dictionary", 110);
			this.lstvFavorites.Columns.Add("Location", 110);
			this.lstvFavorites.SelectedIndexChanged += new EventHandler(this.RefreshDisplay);
			Infragistics.Win.Misc.UltraButton Button(string text, int left, int top, EventHandler click)
			{
				Infragistics.Win.Misc.UltraButton button = new Infragistics.Win.Misc.UltraButton { Text = text, Location = new Point(left, top), Size = new Size(80, 24), Anchor = AnchorStyles.Top | AnchorStyles.Right };
				button.Click += click;
				return button;
			}
			this.ButtonAddWord = Button("Move &Up", 380, 12, this.MoveFavoriteUp);
			this.ButtonDeleteWord = Button("Move &Down", 380, 40, this.MoveFavoriteDown);
			this.ButtonSaveEdit = Button("&Add", 380, 80, this.AddFavorite);
			this.ButtonCancelEdit = Button("&Remove", 380, 108, this.OnFavoritesRemoveClick);
			this.ButtonBrowseFile = Button("&Help", 380, 168, this.ShowFavoritesHelp);
			this.btnFavClose = Button("&Close", 380, 260, this.RebuildFavoritesMenu);
			this.NewFavoriteEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor { Location = new Point(100, 20), Size = new Size(240, 21) };
			this.FavoriteTitleEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor { Location = new Point(100, 48), Size = new Size(240, 21) };
			this.FavoriteTitleEditor.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.EditorButton { Text = "..." });
			this.FavoriteTitleEditor.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ChangeFavoriteDictionary);
			this.NewFavoriteEditor.BeforeExitEditMode += new Infragistics.Win.BeforeExitEditModeEventHandler(this.OnBeforeExitEditMode);
			this.FavoriteTitleEditor.BeforeExitEditMode += new Infragistics.Win.BeforeExitEditModeEventHandler(this.OnBeforeExitEditMode);
			this.GroupBoxEdit = new DALMEMEX.Controls.XPGroupBox { Text = "Favorite", Location = new Point(12, 200), Size = new Size(360, 84) };
			this.GroupBoxEdit.Controls.AddRange(new Control[] { new Label { Text = "Display name:", Location = new Point(8, 23), AutoSize = true }, this.NewFavoriteEditor,
				new Label { Text = "Dictionary:", Location = new Point(8, 51), AutoSize = true }, this.FavoriteTitleEditor });
			this.LabelStatus = new Label { Location = new Point(12, 290), AutoSize = true, Text = "Your favorites list is empty.", Visible = false };
			this.GradientPanelFavorites = new XPGradientPanel { Dock = DockStyle.Fill, Size = new Size(480, 320) };
			this.GradientPanelFavorites.Controls.AddRange(new Control[] { this.lstvFavorites, this.ButtonAddWord, this.ButtonDeleteWord, this.ButtonSaveEdit, this.ButtonCancelEdit,
				this.ButtonBrowseFile, this.btnFavClose, this.GroupBoxEdit, this.LabelStatus });

			// ---------------- task pane: Getting Started
			this.LabelLinkPrint = Link("Introducing Top Dictionary", 34, this.ShowIntroHelp);
			this.LabelLinkCopy = Link("Getting started", 54, this.ShowGettingStartedHelp);
			this.LabelLinkFavorite = Link("What's new", 74, this.ShowWhatsNewHelp);
			this.WatermarkTopLeft = new XPWatermark { Location = new Point(150, 34), Size = new Size(48, 48) };
			this.TaskBoxSearch = new XPTaskBoxSpecial { Text = "Getting Started", Location = new Point(8, 8), Size = new Size(210, 104), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			this.TaskBoxSearch.Controls.AddRange(new Control[] { this.LabelLinkPrint, this.LabelLinkCopy, this.LabelLinkFavorite, this.WatermarkTopLeft });

			// ---------------- task pane: Advanced Search
			this.LabelEditHint = new Label { Location = new Point(8, 8), Size = new Size(200, 30), Text = "Search for a word or a phrase in the dictionary:" };
			this.PictureBoxEdit = new PictureBox { Location = new Point(180, 8), Size = new Size(32, 32) };
			this.ColumnSearchBox = new ComboBox { Location = new Point(8, 42), Width = 150, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			this.ColumnSearchBox.ContextMenuStrip = this.ContextMenuText.ContextMenuStrip;
			this.ColumnSearchBox.KeyDown += new KeyEventHandler(this.SearchBoxKeyDown);
			this.ColumnSearchBox.TextChanged += new EventHandler(this.UpdateApplyButton);
			this.ApplySearchButton = Button("&Search", 162, 41, this.RunSearch);
			this.ApplySearchButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.ApplySearchButton.Width = 52;
			this.ApplySearchButton.Enabled = false;
			this.LabelEditSubtitle = new Label { Location = new Point(8, 72), AutoSize = true, Text = "Search in:" };
			this.LineEdit = new XPLine { Location = new Point(8, 88), Width = 204 };
			this.FirstColumnRadio = new RadioButton { Location = new Point(12, 16), AutoSize = true, Text = "Word", Checked = true };
			this.RadioButtonPrefix = new RadioButton { Location = new Point(12, 40), AutoSize = true, Text = "Translation" };
			this.AllColumnsRadio = new RadioButton { Location = new Point(12, 64), AutoSize = true, Text = "Definitions" };
			foreach (RadioButton radio in new[] { this.FirstColumnRadio, this.RadioButtonPrefix, this.AllColumnsRadio })
			{
				radio.AutoCheck = false;
				radio.Click += new EventHandler(this.ColumnRadioChanged);
			}
			this.GroupBoxSettings = new DALMEMEX.Controls.XPGroupBox { Location = new Point(8, 94), Size = new Size(204, 104) };
			this.GroupBoxSettings.Controls.AddRange(new Control[] { this.FirstColumnRadio, this.RadioButtonPrefix, this.AllColumnsRadio });
			this.CheckBoxEditAutoSave = new CheckBox { Location = new Point(8, 204), AutoSize = true, Text = "Filter mode", Checked = true };
			this.CheckBoxEditAutoSave.CheckedChanged += new EventHandler(this.UpdateSearchOptions);
			this.CheckBoxExportHeaders = new CheckBox { Location = new Point(8, 226), AutoSize = true, Text = "Fuzzy search" };
			this.CheckBoxExportHeaders.CheckedChanged += new EventHandler(this.RefreshSearchBox);
			this.LabelLinkEditMore = Link("Using the task pane", 254, this.ShowTranslateHelp);
			this.GradientPanelEdit = new XPGradientPanel { Dock = DockStyle.Fill, Size = new Size(220, 300) };
			this.GradientPanelEdit.Controls.AddRange(new Control[] { this.LabelEditHint, this.PictureBoxEdit, this.ColumnSearchBox, this.ApplySearchButton, this.LabelEditSubtitle,
				this.LineEdit, this.GroupBoxSettings, this.CheckBoxEditAutoSave, this.CheckBoxExportHeaders, this.LabelLinkEditMore });

			// ---------------- task pane: Annotations (column "d" of the current entry)
			this.LabelPreviewTitle = new Infragistics.Win.Misc.UltraLabel { Dock = DockStyle.Top, Height = 20, Text = "Annotations" };
			this.TextBoxPreviewFilter = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
			this.TextBoxPreviewFilter.Enter += new EventHandler(this.MoveCaretToFieldEnd);
			this.LinkLabelHome = new LinkLabel { Text = "Clear", AutoSize = true, Location = new Point(4, 6), Visible = false };
			this.LinkLabelHome.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnClearDefinitionLinkClicked);
			this.ButtonPreviewApply = Button("&Copy", 60, 2, this.CopyTextOrAll);
			this.ButtonPreviewReset = Button("&Paste", 144, 2, this.PasteText);
			Panel annotationButtons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
			annotationButtons.Controls.AddRange(new Control[] { this.LinkLabelHome, this.ButtonPreviewApply, this.ButtonPreviewReset });

			// ---------------- task pane: Help
			this.LabelOptionsTitle = new Label { Location = new Point(12, 34), AutoSize = true, Text = "Search help for:" };
			this.TextBoxOptionsName = new TextBox { Location = new Point(12, 50), Width = 186 };
			this.TextBoxOptionsName.KeyDown += new KeyEventHandler(this.HandleEnterToSearch);
			this.ButtonOptionsApply = Button("&Search", 118, 70, this.SearchHelpIndex);
			this.LabelLinkOptionsReset = Link("Introducing Top Dictionary", 100, this.ShowIntroHelp);
			this.TaskBoxOptions = new XPTaskBoxSpecial { Text = "Help", Location = new Point(8, 8), Size = new Size(210, 128), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			this.TaskBoxOptions.Controls.AddRange(new Control[] { this.LabelOptionsTitle, this.TextBoxOptionsName, this.ButtonOptionsApply, this.LabelLinkOptionsReset });
			this.LabelLinkOptionsFonts = Link("Annotating words", 34, this.ShowAnnotatingHelp);
			this.LabelLinkOptionsColors = Link("Organizing favorites", 54, this.ShowFavoritesHelp);
			this.LabelLinkOptionsKeys = Link("Printing definitions", 74, this.ShowPrintHelp);
			this.LabelLinkTrayHelp = Link("Common tasks", 94, this.ShowCommonTasksHelp);
			this.LabelLinkTrayAbout = Link("Support", 114, this.ShowSupportHelp);
			this.WatermarkBottomRight = new XPWatermark { Location = new Point(150, 34), Size = new Size(48, 48) };
			this.TaskBoxOptionsFonts = new XPTaskBoxSpecial { Text = "Help Topics", Location = new Point(8, 144), Size = new Size(210, 144), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			this.TaskBoxOptionsFonts.Controls.AddRange(new Control[] { this.LabelLinkOptionsFonts, this.LabelLinkOptionsColors, this.LabelLinkOptionsKeys, this.LabelLinkTrayHelp,
				this.LabelLinkTrayAbout, this.WatermarkBottomRight });

			// ---------------- task pane: Search Results (help index)
			this.CaptionPaneTray = new XPCaptionPane { Dock = DockStyle.Top, Height = 20, Text = "Search Results" };
			this.LabelTrayTitle = new Label { Dock = DockStyle.Top, Height = 20, Text = "0 results." };
			this.ListViewTray = new ListView { Dock = DockStyle.Fill, View = View.Details, HeaderStyle = ColumnHeaderStyle.None, FullRowSelect = true, MultiSelect = false, SmallImageList = this.ImagesTrayList };
			this.ListViewTray.Columns.Add("Title", 200);
			this.ListViewTray.Resize += new EventHandler(this.ResizeHelpResultColumn);
			this.ListViewTray.DoubleClick += new EventHandler(this.OnTrayOpenClick);
			this.LabelTrayStatus = new Label { Dock = DockStyle.Top, Height = 20, Text = "No help topics were found.", Visible = false };
			this.ButtonTrayOpen = Button("&Open", 8, 4, this.OpenSelectedHelpTopic);
			this.ButtonTrayOpen.Enabled = false;
			this.ButtonTrayClose = Button("&Back", 92, 4, this.SelectFourthTab);
			Panel resultButtons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
			resultButtons.Controls.AddRange(new Control[] { this.ButtonTrayOpen, this.ButtonTrayClose });
			this.GradientPanelTray = new XPGradientPanel { Dock = DockStyle.Fill };
			this.GradientPanelTray.Controls.AddRange(new Control[] { this.ListViewTray, this.LabelTrayStatus, this.LabelTrayTitle, this.CaptionPaneTray, resultButtons });

			// ---------------- the two tab controls (tabs switched by code, no headers)
			UltraTabPageControl Page(params Control[] controls)
			{
				UltraTabPageControl page = new UltraTabPageControl { Size = new Size(226, 300) };
				page.Controls.AddRange(controls);
				return page;
			}
			UltraTabControl Tabs(UltraTabControl tabControl, UltraTabSharedControlsPage shared, params UltraTabPageControl[] pages)
			{
				tabControl.Dock = DockStyle.Fill;
				tabControl.Style = UltraTabControlStyle.Wizard;
				tabControl.Controls.Add(shared);
				tabControl.SharedControlsPage = shared;
				UltraTab[] tabs = new UltraTab[pages.Length];
				for (int i = 0; i < pages.Length; i++)
				{
					pages[i].TabIndex = i + 1;
					tabControl.Controls.Add(pages[i]);
					tabs[i] = new UltraTab { TabPage = pages[i], Key = "tab" + (i + 1) };
				}
				tabControl.Tabs.AddRange(tabs);
				return tabControl;
			}
			this.TabPageDetails = Page(this.PanelSearch);
			this.TabPageHistory = Page(this.GradientPanelHistory);
			this.TabPageFavorites = Page(this.GradientPanelFavorites);
			this.SecondarySharedPage = new UltraTabSharedControlsPage();
			this.ModeTabs = Tabs(new UltraTabControl(), this.SecondarySharedPage, this.TabPageDetails, this.TabPageHistory, this.TabPageFavorites);
			this.ModeTabs.SelectedTabChanging += new SelectedTabChangingEventHandler(this.OnSelectedTabChanging);
			this.TabPageSearch = Page(this.TaskBoxSearch);
			this.TabPageEdit = Page(this.GradientPanelEdit);
			this.TabPagePreview = Page(this.TextBoxPreviewFilter, this.LabelPreviewTitle, annotationButtons);
			this.TabPageOptions = Page(this.TaskBoxOptions, this.TaskBoxOptionsFonts);
			this.TabPageTray = Page(this.GradientPanelTray);
			this.SharedControlsPage = new UltraTabSharedControlsPage();
			this.DetailTabs = Tabs(new UltraTabControl(), this.SharedControlsPage, this.TabPageSearch, this.TabPageEdit, this.TabPagePreview, this.TabPageOptions, this.TabPageTray);
			this.DetailTabs.SelectedTabChanged += new SelectedTabChangedEventHandler(this.UpdateTabState);

			// ---------------- task pane (side bar) with its tab navigation
			this.ButtonItemNew = new ButtonItem { Text = "<", ToolTipText = "Back" };
			this.ButtonItemNew.Activate += new EventHandler(this.SelectPreviousTab);
			this.ButtonItemOpen = new ButtonItem { Text = ">", ToolTipText = "Forward" };
			this.ButtonItemOpen.Activate += new EventHandler(this.SelectNextTab);
			this.MenuButtonPrintPreview = new MenuButtonItem { Text = "Getting Started", Image = this.ImagesCommand.Images[0] };
			this.MenuButtonPrintPreview.Activate += new EventHandler(this.SelectFirstTab);
			this.MenuButtonPrintSetup = new MenuButtonItem { Text = "Advanced Search", Image = this.ImagesCommand.Images[1] };
			this.MenuButtonPrintSetup.Activate += new EventHandler(this.ClickTabOneButton);
			this.MenuButtonPrintOptions = new MenuButtonItem { Text = "Annotations", Image = this.ImagesCommand.Images[2] };
			this.MenuButtonPrintOptions.Activate += new EventHandler(this.ClickTabTwoButton);
			this.MenuButtonPrintClose = new MenuButtonItem { Text = "Help", Image = this.ImagesCommand.Images[3] };
			this.MenuButtonPrintClose.Activate += new EventHandler(this.ClickToolbarToggle);
			this.DropDownPrint = new DropDownMenuItem { Text = "Getting Started" };
			this.DropDownPrint.Items.AddRange(new ToolbarItemBase[] { this.MenuButtonPrintPreview, this.MenuButtonPrintSetup, this.MenuButtonPrintOptions, this.MenuButtonPrintClose });
			this.ButtonItemSave = new ButtonItem { Text = "v", ToolTipText = "Other Task Panes" };
			this.ButtonItemSave.Activate += new EventHandler(this.ShowSandBarMenu);
			this.SandBarClientPanel = new ContainerBarClientPanel();
			this.SandBarClientPanel.Controls.Add(this.DetailTabs);
			this.SandBarMain = new ContainerBar { Dock = DockStyle.Left, Width = 232, Text = "Getting Started" };
			this.SandBarMain.Items.AddRange(new ToolbarItemBase[] { this.ButtonItemNew, this.ButtonItemOpen, this.DropDownPrint, this.ButtonItemSave });
			this.SandBarMain.Controls.Add(this.SandBarClientPanel);
			this.SandBarMain.VisibleChanged += new EventHandler(this.RefreshPanelState);
			this.SplitterLeft = new Splitter { Dock = DockStyle.Left, Width = 4 };
			this.SplitterLeft.SplitterMoved += new SplitterEventHandler(this.EnforceMinimumPanelWidth);

			// ---------------- form
			this.AllowDrop = true;
			this.KeyPreview = true;
			this.ClientSize = new Size(760, 500);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.StartPosition = FormStartPosition.Manual;
			this.Text = Unit.sProductName;
			this.Controls.AddRange(new Control[] { this.ModeTabs, this.SplitterLeft, this.SandBarMain, this.CommandDock, this.MainMenu, this.RichTextPreview, this.PictureBoxTray });
			this.MainMenuStrip = this.MainMenu;
			this.Load += new EventHandler(this.RefreshState);
			this.Paint += new PaintEventHandler(this.OnFirstPaint);
			this.Layout += new LayoutEventHandler(this.ProcessPendingOnLayout);
			// IsClipboardWatching is set while the window is active (HandleDeactivate) and cleared when
			// it is left or minimized (HandleWindowStateChange, which also keeps the toolbar layout).
			this.Activated += new EventHandler(this.HandleDeactivate);
			this.Deactivate += new EventHandler(this.HandleWindowStateChange);
			this.Resize += new EventHandler(this.RestoreWindowLayout);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ConfirmFormClosing);
			this.Closed += new EventHandler(this.HandleClosing);
			this.InputLanguageChanged += new InputLanguageChangedEventHandler(this.OnInputLanguageChanged);
			this.DragEnter += new DragEventHandler(this.OnDragEnterFile);
			this.DragDrop += new DragEventHandler(this.OnFileDropped);
			this.KeyDown += new KeyEventHandler(this.HandleFindShortcut);
			this.ResumeLayout(false);
		}
	}
}
