/*
 * Drives the main window's dictionary handling. The constructor wires events and theme colors,
 * resets the search and view flags, then loads fonts, edition data, favorites, recent files and
 * settings. OpenDictionary switches the shared Unit.CurrDict, DictDataSet and DictDataView to a
 * new dictionary file and binds the grid and navigator to table 0. It also applies a saved ".vpf"
 * layout and sets edit rights from file writability, and it falls back to the previous dictionary
 * on failure. Favorites move between registry slots 1 to 10 and the favorites menu's command links
 * 2 to 11. MatchScore and CommonPrefixLength rate how closely a word matches a candidate.
 */
using Borland.Vcl.Classes;
using C1.Win.C1TrueDBGrid;
using Infragistics.Win.UltraWinTabControl;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace frmMain
{
	public partial class TMainForm : Form
	{

		/// <summary>
		/// On version 5.1 or later (see IsModernOSPresent) the last process in Unit.LogoProcess is
		/// killed; on older systems its main window is only asked to close. A null or empty array
		/// gives index -1, and that exception, like any other, is swallowed.
		/// </summary>
		internal void ShutdownLogoProcess()
		{
			try
			{
				if (IsModernOSPresent())
					Unit.LogoProcess[(Unit.LogoProcess != null ? Unit.LogoProcess.Length : 0) - 1].Kill();
				else
					Unit.LogoProcess[(Unit.LogoProcess != null ? Unit.LogoProcess.Length : 0) - 1].CloseMainWindow();
			}
			catch (Exception)
			{
			}
		}

		internal void CenterOnScreen()
		{
			// Uses integer halves of the screen and form sizes. For example, a 768-pixel-high
			// screen and a 300-pixel form give Top = 384 - 150 = 234.
			this.Top = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2;
			this.Left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2;
		}

		internal bool IsKeyDown(int keyState)
		{
			// Keeps bit 15 of the 16-bit value that ResizeInteger returns for keyState; any nonzero
			// result in that bit gives true.
			return ((ushort)Borland.Delphi.System.Unit.ResizeInteger((uint)keyState, 2, 0, 4, 0) & 32768) != 0;
		}

		public TMainForm()
		{
			this.InitializeComponent();
			System.Windows.Forms.Application.DoEvents();
			Unit.TrimWorkingSet(500000, 250000);
			CommandHolder.LayoutKeyName = "Toolbar";
			// OnSearchBoxKeyDown is hooked to Application.Idle, so it runs each time the message
			// loop goes idle, not only on key presses.
			System.Windows.Forms.Application.Idle += new System.EventHandler(OnSearchBoxKeyDown);
			Unit.ThemeListen = new SteepValley.Windows.Forms.ThemedControls.ThemeListener(this, true);
			Unit.ThemeListen.ThemeChanged += new SteepValley.Windows.Forms.ThemedControls.ThemeListener.ThemeChangedEventHandler(this.ApplyThemeColors);
			// ApplyThemeColors is run once by hand with TaskBoxFileOpen's current theme, so the
			// colors are set before any ThemeChanged event arrives.
			SteepValley.Windows.Forms.ThemedControls.ThemeChangedEventArgs themeArgs = new SteepValley.Windows.Forms.ThemedControls.ThemeChangedEventArgs(TaskBoxFileOpen.Theme);
			this.ApplyThemeColors(null, themeArgs);
			DictionaryGrid.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseWheel);
			LabelPreviewTitle.Appearance.BackColor = lblDefinition.Appearance.BackColor;
			LabelPreviewTitle.Appearance.BackColor2 = lblDefinition.Appearance.BackColor2;
			// Right anchoring is removed here and added back after the fonts are replaced, so only
			// Top and Left apply while the fonts change.
			TextBoxOptionsName.Anchor = ((System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
			Unit.DictList = new TStringList();
			CurrentSearch.Character = 'a';
			CurrentSearch.Position = -1;
			IsHotkeyEnabled = true;
			IsMinimizedToTray = false;
			IsFirstPaintPending = true;
			AppendingRecord = false;
			IsTrayMenuShown = false;
			IsFilterActive = false;
			LabelWord.AutoSize = true;
			EditTitleLabel.AutoSize = true;
			LineEdit.Appearance = SteepValley.Windows.Forms.XPLine.LineStyle.Etched;
			LineSeparator.Appearance = SteepValley.Windows.Forms.XPLine.LineStyle.Etched;
			MenuButtonPrintOptions.Image = CommandPreviewPrintAll.Image;
			this.LoadFontFamilies();
			this.FillFontSizes();
			TextBoxOptionsName.Font = new System.Drawing.Font(this.Font, this.Font.Style);
			NewFavoriteEditor.Font = new System.Drawing.Font(this.Font, this.Font.Style);
			FavoriteTitleEditor.Font = new System.Drawing.Font(this.Font, this.Font.Style);
			TextBoxOptionsName.Anchor = ((System.Windows.Forms.AnchorStyles)(TextBoxOptionsName.Anchor | AnchorStyles.Right));
			this.LoadEditionInfo();
			this.CheckFirstRun();
			LoadFavorites();
			this.LoadRecentDictionaries();
			this.LoadSettings();
			this.EnsureDictionaryPaths();
			this.ApplyOptionState();
			// Filter mode starts checked: the search choices are set as after a change of the box.
			this.UpdateSearchOptions(null, null);
			System.Windows.Forms.Application.DoEvents();
		}

		static TMainForm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// Adds one menu item per "*.dictionary" file in folder and stores the full path in DictList
		/// in the same order, so a menu item's position matches its path's index.
		/// </summary>
		private static void PopulateDictionaryMenu(TMainForm form, string folder)
		{
			System.Windows.Forms.MenuItem menuItem;
			Borland.Vcl.SysUtils.TSearchRec searchRec = new Borland.Vcl.SysUtils.TSearchRec();
			if (Borland.Vcl.SysUtils.Unit.DirectoryExists(folder))
			{
				// FindFirst and FindNext return 0 while a match is found, so each file adds one
				// item. FindClose runs whenever the folder exists, even when nothing matched.
				if (Borland.Vcl.SysUtils.Unit.FindFirst(folder + "\\*.dictionary", 63, ref searchRec) == 0)
				{
					do
					{
						menuItem = new System.Windows.Forms.MenuItem();
						// For example, "English.dictionary" shows as "English". Every item shares
						// OpenDictionaryFromMenu as its Click handler.
						menuItem.Text = Borland.Vcl.SysUtils.Unit.ChangeFileExt(searchRec.Name, "");
						menuItem.Click += new System.EventHandler(form.OpenDictionaryFromMenu);
						form.ContextMenuEntries.MenuItems.Add(menuItem);
						Unit.DictList.Add(folder + "\\" + searchRec.Name);
					} while (Borland.Vcl.SysUtils.Unit.FindNext(ref searchRec) == 0);
				}
				Borland.Vcl.SysUtils.Unit.FindClose(ref searchRec);
			}
		}
		
		/// <summary>
		/// On any load failure the previous dictionary is reopened. If that one fails too,
		/// each failure reopens whatever CurrDict held on entry, and CurrDict is cleared before the
		/// retry.
		/// </summary>
		public void OpenDictionary(string FileName)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// The page's TabIndex is restored later as Tabs[detailTabIndex - 1], one below it.
			int detailTabIndex = DetailTabs.SelectedTab.TabPage.TabIndex;
			string dictionaryName, layoutFile;
			// Captured before CurrDict is overwritten, so the catch blocks can reopen it.
			string previousDictionary = Unit.CurrDict;
			// Each DoEvents guarded by IsFirstPaintPending lets the form keep painting while the
			// first dictionary loads.
			if (IsFirstPaintPending)
				System.Windows.Forms.Application.DoEvents();
			// Example: "folder\English.dictionary" gives dictionaryName "English" and layoutFile
			// "folder\English.vpf".
			dictionaryName = Borland.Vcl.SysUtils.Unit.ExtractFileName(Borland.Vcl.SysUtils.Unit.ChangeFileExt(FileName, ""));
			layoutFile = Borland.Vcl.SysUtils.Unit.ChangeFileExt(FileName, ".vpf");
			// A missing file or a non-".dictionary" extension only shows a message, and CurrDict
			// and the open dictionary stay as they were. The extension test is case-insensitive,
			// so ".Dictionary" passes.
			if (!Borland.Vcl.SysUtils.Unit.FileExists(FileName))
				frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "Dictionary does not exists", "Dictionary " + Borland.Vcl.SysUtils.Unit.QuotedStr(dictionaryName) + "does not exists. Please make sure you spelled its name correctly.", 0);
			else if (Borland.Vcl.SysUtils.Unit.ExtractFileExt(FileName).ToUpper() != ".DICTIONARY")
				frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "Invalid dictionary", "The file you tried to open is not Top Dictionary Studio 2005 dictionary.", 0);
			else
			{
				IsFilterActive = true;
				this.CloseDictionary();
				IsFilterActive = false;
				// CurrDict is set before loading so that a failure can clear it.
				Unit.CurrDict = FileName;
				try
				{
					DictDataSet.EnforceConstraints = false;
					MyDict = new XMLDictionary.TXMLDictionary(FileName, DictionaryGrid);
					DictDataSet = MyDict.LoadFromXML();
					if (IsFirstPaintPending)
						System.Windows.Forms.Application.DoEvents();
					// Set again because LoadFromXML replaced DictDataSet; the earlier assignment
					// only touched the outgoing set.
					DictDataSet.EnforceConstraints = false;
					NavigatorEntries.Visible = IsDictionaryLoaded;
					// Table 0 holds the entries shown in the grid; table 1 holds the properties
					// row that ApplyPreviewGrid edits.
					Unit.DictTable = DictDataSet.Tables[0];
					DictDataView = DictDataSet.Tables[0].DefaultView;
					if (LetterBar.Style == (UltraTabControlStyle)5)
						FillLetterBar();
					// An existing grid DataSource is kept, while the navigator is rebound every
					// time.
					if (DictionaryGrid.DataSource == null)
						DictionaryGrid.DataSource = DictDataView;
					NavigatorEntries.DataSource = DictDataView;
					if (IsFirstPaintPending)
						System.Windows.Forms.Application.DoEvents();
					// A ".vpf" file next to the dictionary holds its saved grid layout; without
					// one the grid gets the default "Normal" style and a "Word" caption.
					if (Borland.Vcl.SysUtils.Unit.FileExists(layoutFile))
					{
						LoadVPF(layoutFile, DictionaryGrid);
						Unit.MainForm.LoadGridBackColor(ref DictionaryGrid);
						DefinitionEditor.BackColor = DictionaryGrid.BackColor;
					}
					else
					{
						DictionaryGrid.Caption = "";
						DictionaryGrid.Style = DictionaryGrid.Styles["Normal"];
						DictionaryGrid.Columns[0].Caption = "Word";
						DefinitionEditor.BackColor = System.Drawing.SystemColors.Window;
					}

					// Marks every loaded row as unchanged, so the load itself leaves no pending
					// changes in the data set.
					DictDataSet.AcceptChanges();
					if (!ReferenceEquals(WaitCursorForm, null) && !WaitCursorForm.IsDisposed)
						WaitCursorForm.Refresh();
					if (IsFirstPaintPending)
						System.Windows.Forms.Application.DoEvents();
				}
				catch (System.Security.SecurityException)
				{
					// The three handlers differ only in their message: privilege errors name the
					// dictionary, and any other error shows ex.Message. In the retry,
					// previousDictionary reads the cleared CurrDict, "", so a second failure shows
					// its message and stops there.
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					Unit.CurrDict = "";
					NavigatorEntries.Visible = false;
					ModeTabs.SelectedTab = ModeTabs.Tabs[1];
					System.Windows.Forms.Application.DoEvents();
					frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "Not enough privileges to open this dictionary", "You do not have enough priviliges to open " + Borland.Vcl.SysUtils.Unit.QuotedStr(dictionaryName) + ". Please contact your computer/system administrator for assistance.", 0);
					System.Windows.Forms.Application.DoEvents();
					if (!string.IsNullOrEmpty(previousDictionary))
						OpenDictionary(previousDictionary);
					return;
				}
				catch (UnauthorizedAccessException)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					Unit.CurrDict = "";
					NavigatorEntries.Visible = false;
					ModeTabs.SelectedTab = ModeTabs.Tabs[1];
					System.Windows.Forms.Application.DoEvents();
					frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "Not enough privileges to open this dictionary", "You do not have enough priviliges to open " + Borland.Vcl.SysUtils.Unit.QuotedStr(dictionaryName) + ". Please contact your computer/system administrator for assistance.", 0);
					System.Windows.Forms.Application.DoEvents();
					if (!string.IsNullOrEmpty(previousDictionary))
						OpenDictionary(previousDictionary);
					return;
				}
				catch (Exception ex)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					Unit.CurrDict = "";
					NavigatorEntries.Visible = false;
					ModeTabs.SelectedTab = ModeTabs.Tabs[1];
					System.Windows.Forms.Application.DoEvents();
					frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "An error occured while trying to open this dictionary", ex.Message, 0);
					System.Windows.Forms.Application.DoEvents();
					if (!string.IsNullOrEmpty(previousDictionary))
						OpenDictionary(previousDictionary);
					return;
				}

				this.EnableControls();
				// Trims the grid to its leading columns. With 4 columns, removing index 2 twice
				// drops columns 2 and 3 and leaves 0 and 1. With 3 columns, removing index 1 twice
				// leaves only column 0.
				if (DictionaryGrid.Columns.Count == 4)
				{
					DictionaryGrid.Columns.RemoveAt(2);
					DictionaryGrid.Columns.RemoveAt(2);
				}
				else if (DictionaryGrid.Columns.Count == 3)
				{
					DictionaryGrid.Columns.RemoveAt(1);
					DictionaryGrid.Columns.RemoveAt(1);
				}
				this.RefreshColumnHeaders();
				System.Windows.Forms.Application.DoEvents();
				// A read-only file disables both commands and makes the preview filter box
				// read-only.
				if (!(this.IsFileWritable(Unit.CurrDict)))
				{
					CommandIndent.Enabled = false;
					CommandIndent.ToolTipText = "This Dictionary Cannot Be Edited!";
					CommandHelpContents.Enabled = false;
					TextBoxPreviewFilter.ReadOnly = true;
					TextBoxPreviewFilter.BackColor = System.Drawing.SystemColors.Window;
				}
				else
				{
					CommandIndent.Enabled = true;
					CommandIndent.ToolTipText = "Edit Dictionary";
					CommandHelpContents.Enabled = true;
					TextBoxPreviewFilter.ReadOnly = false;
					TextBoxPreviewFilter.BackColor = System.Drawing.SystemColors.Window;
				}

				// A non-empty footer on column 0 is read as the letter bar's width and then
				// cleared.
				if (!string.IsNullOrEmpty(DictionaryGrid.Columns[0].FooterText))
				{
					LetterBar.Width = Borland.Vcl.SysUtils.Unit.StrToInt(DictionaryGrid.Columns[0].FooterText);
					DictionaryGrid.Columns[0].FooterText = "";
				}
				// Stays on the details page if it is showing; otherwise switches to the first mode
				// tab.
				if (!Equals(ModeTabs.SelectedTab.TabPage, TabPageDetails))
					ModeTabs.SelectedTab = ModeTabs.Tabs[0];
				DetailTabs.SelectedTab = DetailTabs.Tabs[detailTabIndex - 1];
				// Edit mode starts on only when the file is writable and IsDirty is set.
				if (this.IsFileWritable(Unit.CurrDict) && IsDirty)
				{
					this.SetEditMode(true);
					System.Windows.Forms.Application.DoEvents();
				}
				else
					this.SetEditMode(false);

				BindingSearchText = new System.Windows.Forms.Binding("Text", DictDataView, "d");
				TextBoxPreviewFilter.DataBindings.Add(BindingSearchText);
				// Row 0 is selected only when the table has rows.
				if (Unit.DictTable.Rows.Count > 0)
					DictionaryGrid.Row = 0;
				this.RefreshCurrentRecord();
				this.AddRecentDictionary(Unit.CurrDict);
				NotifyIconTray.Text = Unit.sProductName + " (" + dictionaryName + ")";
				Borland.Delphi.System.TObjectHelper.Free(BindingSearchText);
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				// A full garbage collection is forced only once the first paint is no longer
				// pending.
				if (!IsFirstPaintPending)
					GC.Collect();
				Unit.MainForm.Select();
				ComboEditFont.BeginUpdate();
				ComboEditFont.Select();
				ComboEditFont.EndUpdate();
				System.Windows.Forms.Application.DoEvents();
			}
		}

		public void FindInDef(string FindWhat, System.Windows.Forms.RichTextBoxFinds Options)
		{
			Borland.Examples.Delphi.RichTextBoxEx.TRichTextBoxEx editor = DefinitionEditor;
			// The search starts just past the current selection, so repeated calls step through
			// the matches. For example, a selection starting at 10 with length 4 searches from 14.
			// When nothing is found, the selection is left as it was.
			int position = editor.SelectionStart + editor.SelectionLength;
			// Text of spaces comes trimmed to "": rich edit finds no empty text, Mono's Find throws on it.
			if ((position = FindWhat == "" ? -1 : editor.Find(FindWhat, position, Options)) == -1)
				frmMsgBox.Unit.ShowMessage(1, Unit.sProductName, "The search item was not found", "Top Dictionary has finished searching the definition. The search item was not found.", 0);
			else editor.Select(position, FindWhat.Length);
		}

		public void LoadFavorites()
		{
			lstvFavorites.Items.Clear();
			NamePair favorite = new NamePair();
			byte link;
			System.Windows.Forms.ListViewItem item;
			var menu = FavoritesMenu;
			// Command link n is filled from registry slot n - 1, from link 2 up to link 11.
			link = 2;
			do
			{
				LoadFavorite(ref favorite, System.Convert.ToByte(link - 1));
				if (favorite.Name == "<none>")
				{
					break;
				}
				// A favorite whose file no longer exists is skipped but still uses up its link.
				// Nothing here hides a link; Visible is only ever set to true.
				if (Borland.Vcl.SysUtils.Unit.FileExists(favorite.Name))
				{
					menu.CommandLinks[link].Command.Text = favorite.Value;
					menu.CommandLinks[link].Text = favorite.Value;
					menu.CommandLinks[link].Command.ToolTipText = favorite.Name;
					menu.CommandLinks[link].ToolTipText = favorite.Name;
					menu.CommandLinks[link].Command.Visible = true;
					item = new System.Windows.Forms.ListViewItem(favorite.Value, 9);
					string folder = Borland.Vcl.SysUtils.Unit.ExtractFileDir(favorite.Name);
					item.UseItemStyleForSubItems = true;
					item.SubItems.Add(Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(favorite.Name), ""));
					// Folders are compared case-insensitively. The common and user dictionary
					// folders get names, and any other folder shows as its path.
					if (Borland.Vcl.SysUtils.Unit.UpperCase(folder) == Borland.Vcl.SysUtils.Unit.UpperCase(Unit.CommonDictPath))
						item.SubItems.Add("(Common Dictionary)");
					else if (Borland.Vcl.SysUtils.Unit.UpperCase(folder) == Borland.Vcl.SysUtils.Unit.UpperCase(Unit.UserDictPath))
						item.SubItems.Add("(My Dictionary)");
					else
						item.SubItems.Add(folder);
					lstvFavorites.Items.Add(item);
					Borland.Delphi.System.TObjectHelper.Free(item);
				}
				link = System.Convert.ToByte(link + 1);
			}
			while (!(link == 12));
		}

		public void StoreFavorites()
		{
			// The section is erased first so that slots from an earlier, longer list do not
			// survive.
			Unit.RegistryStore.EraseSection("Favorites");
			TextPair favorite = new TextPair();
			byte link = 2;
			// Visible links are written to consecutive slots starting at 1; with links 2 and 5
			// visible, they go to slots 1 and 2. This matters because LoadFavorites stops at the
			// first empty slot.
			byte slot = 1;
			do
			{
				if (FavoritesMenu.CommandLinks[link].Command.Visible)
				{
					favorite.Second = FavoritesMenu.CommandLinks[link].Command.Text;
					favorite.First = FavoritesMenu.CommandLinks[link].Command.ToolTipText;
					SaveFavorite(ref favorite, slot);
					slot = System.Convert.ToByte(slot + 1);
				}
				link = System.Convert.ToByte(link + 1);
			}
			while (!(link == 12));
		}

		private static void SaveFavorite(ref TextPair favorite, byte slot)
		{
			// Keys read like "(3) Favorite Dictionary Name". First holds the file path (the link's
			// tooltip) and Second holds the display text.
			Unit.RegistryStore.WriteString("Favorites", "(" + slot + ") Favorite Dictionary Name", favorite.First);
			Unit.RegistryStore.WriteString("Favorites", "(" + slot + ") Favorite Display Name", favorite.Second);
		}

		private static void LoadFavorite(ref NamePair favorite, byte slot)
		{
			favorite.Name = Unit.RegistryStore.ReadString("Favorites", "(" + slot + ") Favorite Dictionary Name", "<none>");
			favorite.Value = Unit.RegistryStore.ReadString("Favorites", "(" + slot + ") Favorite Display Name", "<none>");
		}

		public void ApplyPreviewGrid()
		{
			DataRow propertiesRow;
			string tempFolder = System.Environment.GetEnvironmentVariable("TEMP");
			// The preview grid's layout reaches the main grid through a temporary
			// "PreviewGrid.VPF" file in the TEMP folder, which is loaded with LoadVPF and then
			// deleted.
			if (frmDisplayOptions.Unit.DisplayOptions.StyleModified)
			{
				frmDisplayOptions.Unit.DisplayOptions.CurrentVPF = Borland.Vcl.SysUtils.Unit.ChangeFileExt(Unit.CurrDict, ".vpf");
				frmDisplayOptions.Unit.DisplayOptions.PreviewGrid.SaveLayout(tempFolder + "\\PreviewGrid.VPF");
				LoadVPF(tempFolder + "\\PreviewGrid.VPF", DictionaryGrid);
				Unit.MainForm.LoadGridBackColor(ref DictionaryGrid);
				File.Delete(tempFolder + "\\PreviewGrid.VPF");
				// After the new layout, editing permissions follow Unit.EditMode.
				DictionaryGrid.AllowDelete = Unit.EditMode;
				DictionaryGrid.AllowUpdate = Unit.EditMode;
				DictionaryGrid.AllowAddNew = Unit.EditMode;
				DictionaryGrid.AllowColMove = false;
				DictionaryGrid.Splits[0].DisplayColumns[0].Width = CurrentIndex;
				DefinitionEditor.BackColor = DictionaryGrid.BackColor;
				TextBoxFilter.DataBindings.Clear();
				TextBoxOptionsPath.DataBindings.Clear();
				this.RefreshColumnHeaders();
				DictionaryGrid.Splits[0].DisplayColumns[0].AutoSize();
				DictionaryGrid.Select();
				DictionaryGrid.Row = DictionaryGrid.Row;
			}
			// Property edits update the first row of table 1, or add a new row when that table is
			// empty.
			if (frmDisplayOptions.Unit.DisplayOptions.PropsModified)
			{
				if (DictDataSet.Tables[1].Rows.Count > 0)
				{
					propertiesRow = DictDataSet.Tables[1].Rows[0];
					propertiesRow.BeginEdit();
					propertiesRow["TableDescription"] = frmDisplayOptions.Unit.DisplayOptions.memoDescription.Text;
					propertiesRow["AuthorName"] = frmDisplayOptions.Unit.DisplayOptions.editAuthorName.Text;
					propertiesRow["AuthorEmail"] = frmDisplayOptions.Unit.DisplayOptions.editAuthorMail.Text;
					propertiesRow["AuthorURL"] = frmDisplayOptions.Unit.DisplayOptions.editAuthorURL.Text;
					propertiesRow.EndEdit();
				}
				else
				{
					propertiesRow = DictDataSet.Tables[1].NewRow();
					propertiesRow["TableDescription"] = frmDisplayOptions.Unit.DisplayOptions.memoDescription.Text;
					propertiesRow["AuthorName"] = frmDisplayOptions.Unit.DisplayOptions.editAuthorName.Text;
					propertiesRow["AuthorEmail"] = frmDisplayOptions.Unit.DisplayOptions.editAuthorMail.Text;
					propertiesRow["AuthorURL"] = frmDisplayOptions.Unit.DisplayOptions.editAuthorURL.Text;
					DictDataSet.Tables[1].Rows.Add(propertiesRow);
				}
			}
		}

		public void LoadGridBackColor(ref C1TrueDBGrid Grid)
		{
			Grid.BackColor = Grid.SelectedStyle.BackColor;
		}

		public string GetDictionaryByLang(string Lang)
		{
			string dictionaryFile;
			// The registry key open on entry is saved and reopened afterwards, so callers keep
			// their current key.
			string savedPath = Unit.RegistryStore.CurrentPath;
			Unit.RegistryStore.CloseKey();
			Unit.RegistryStore.OpenKey("SOFTWARE\\Dalvibex Solutions\\Top Dictionary Studio 2005\\2.0\\Auto Switch Dictionaries",
				false);
			// Reads the value named Lang in the section "For <edition name>". A missing value
			// gives "", and a path whose file does not exist is also returned as "".
			dictionaryFile = Unit.RegistryStore.ReadString("For " + Unit.TDEdition.Name, Lang, "");
			Unit.RegistryStore.CloseKey();
			Unit.RegistryStore.OpenKey(savedPath, false);
			if (!Borland.Vcl.SysUtils.Unit.FileExists(dictionaryFile))
				dictionaryFile = "";
			return dictionaryFile;
		}
		public bool IsModernOSPresent()
		{
			// Examples: version 5.0 gives false, 5.1 and 5.2 give true, and any 6.x or later gives
			// true.
			if ((Environment.OSVersion.Version.Major == 5 &&
			     Environment.OSVersion.Version.Minor >= 1) ||
			    Environment.OSVersion.Version.Major >= 6)
				return true;
			else
				return false;
		}

		public System.Drawing.Icon GetIcon(ImageList ImgList, int Index)
		{
			return System.Drawing.Icon.FromHandle((ImgList.Images[Index] as Bitmap).GetHicon());
		}

		public void LoadVPF(string FN, C1TrueDBGrid Grid)
		{
			FileStream layoutStream = new FileStream(FN, FileMode.Open, FileAccess.Read, FileShare.Read);
			Grid.LoadLayout(layoutStream);
			layoutStream.Close();
			// Only the main dictionary grid is borderless; any other grid gets a fixed single
			// border.
			if (!Equals(Grid, DictionaryGrid))
				Grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			else
				Grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// The width of 20 goes to column 1 when there are several columns, otherwise to column
			// 0.
			if (Grid.Columns.Count > 1)
				Grid.Splits[0].DisplayColumns[1].Width = 20;
			else
				Grid.Splits[0].DisplayColumns[0].Width = 20;
			Grid.EmptyRows = false;
			Grid.ExtendRightColumn = true;
			// Standard flat style is used under the XP theme or when the record selector color is
			// not the system control color; otherwise System is used.
			if (TaskBoxFileOpen.Theme == SteepValley.Windows.Forms.ThemedControls.ThemeStyle.WindowsXP ||
			    Grid.RecordSelectorStyle.BackColor != System.Drawing.SystemColors.Control)
				Grid.FlatStyle = FlatModeEnum.Standard;
			else
				Grid.FlatStyle = FlatModeEnum.System;
		}

		public void FillLetterBar()
		{
			LetterBar.BeginUpdate();
			LetterBar.Tabs.Clear();
			int index;
			UltraTab tab;
			TStringList letters = new TStringList();
			char letter;
			string word;
			// These are counted loops: rowLimit + 1 is the stop value, and an empty view skips the
			// loop entirely.
			int rowLimit = DictDataView.Count - 1;
			index = 0;
			if (rowLimit >= index)
			{
				rowLimit += 1;
				do
				{
					word = DictDataView[index][0] as string;
					// Only the upper-cased first character counts. An empty or null word gives
					// '*', which fails IsLetterOrDigit and adds no tab. For example, "apple",
					// "Avocado", "" and "bee" give the letters "A" and "B".
					if (!string.IsNullOrEmpty(word))
						letter = char.ToUpper(word[0]);
					else
						letter = '*';
					if (char.IsLetterOrDigit(letter) && letters.IndexOf(letter.ToString()) == -1)
						letters.Add(letter.ToString());
					index += 1;
				} while (!(index == rowLimit));
			}

			// The letters are sorted in TStringList order before the tabs are made, and each tab's
			// Key equals its text.
			letters.Sort();
			int letterLimit = letters.Count - 1;
			index = 0;
			if (letterLimit >= index)
			{
				letterLimit += 1;
				do
				{
					tab = LetterBar.Tabs.Add();
					tab.Text = letters.get_Strings(index);
					tab.Key = tab.Text;
					tab.ToolTipText = "Go To " + Borland.Vcl.SysUtils.Unit.QuotedStr(letters.get_Strings(index));
					index += 1;
				} while (!(index == letterLimit));
			}
			LetterBar.EndUpdate();
		}

		/// <summary>
		/// Counts matching leading characters, comparing at most count of them and stopping once
		/// otherLength is passed. Example: "cart" against "care" with 4 and 4 gives 3.
		/// </summary>
		private static int CommonPrefixLength(string word, string other, int count, int otherLength)
		{
			int position, limit;
			int matched = 0;
			limit = count;
			// position is one-based, and word is read up to count characters, so count must not
			// exceed word's length. A count of 0 or less returns 0.
			position = 1;
			if (limit >= position)
			{
				limit += 1;
				do
				{
					if (otherLength < position || word[position - 1] != other[position - 1])
					{
						break;
					}
					matched += 1;
					position += 1;
				} while (!(position == limit));
			}
			return matched;
		}

		/// <summary>
		/// Returns the higher of the prefix score (matched prefix length as a percentage of word's
		/// length) and StrSimilar. Example: "cart" against "care" gives 3*100/4 = 75. An empty word
		/// divides by zero.
		/// </summary>
		private static int MatchScore(ref EnabledState searchState, string word, string candidate)
		{
			// A null word or candidate counts as length 0.
			int wordLength = word?.Length ?? 0, prefixScore, similarScore;
			int candidateLength = candidate?.Length ?? 0;
			int score = 0;
			// An empty or null word returns 100 here, because both sides of the comparison are "".
			// Example: "cat" against "cart" fails the start test ("car") and scores 2*100/3 = 66
			// with integer division.
			if (wordLength <= 3)
			{
				// For words of up to 3 characters, a match with the start of candidate scores 100
				// straight away.
				string candidateStart = candidate == null ? "" : candidate.Substring(0, Math.Min(wordLength, candidate.Length));
				if ((word ?? "") == candidateStart)
				{
					return 100;
				}
				// A null candidate has length 0, so CommonPrefixLength stops before reading it.
				prefixScore = CommonPrefixLength(word, candidate, wordLength, candidateLength) * 100 / wordLength;
			}
			else
				prefixScore = CommonPrefixLength(word, candidate, wordLength, candidateLength) * 100 / wordLength;
			// StrSimilar is skipped only for a full prefix match when searchState is enabled.
			if (prefixScore < 100 || !searchState.Enabled || wordLength > 3 || wordLength - candidateLength <= 3)
			{
				similarScore = StringCompare.Unit.StrSimilar(word, candidate, false);
			}
			else
			{
				similarScore = 0;
			}
			// The larger of the two scores wins; on a tie the two are equal, so either one is the
			// result.
			if (similarScore > prefixScore)
			{
				score = similarScore;
			}
			else if (similarScore < prefixScore)
			{
				score = prefixScore;
			}
			else if (similarScore == prefixScore)
			{
				score = similarScore;
			}
			return score;
		}

		/// <summary>
		/// Class reference for TMainForm. The static constructor creates the shared Instance and
		/// runs TMainForm's static constructor, and CreateInstance builds a new form.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MainFormTypeInfo : Borland.Delphi.System.ClassReference
		{


			public static MainFormTypeInfo Instance;


			public MainFormTypeInfo()
			{
				FInstanceTypeHandle = typeof(TMainForm).TypeHandle;
			}



			static MainFormTypeInfo()
			{
				Instance = new MainFormTypeInfo();
				RuntimeHelpers.RunClassConstructor(typeof(TMainForm).TypeHandle);
			}



			public virtual object CreateInstance()
			{
				return new TMainForm();
			}
		}
	}
}
