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

		internal void ShutdownLogoProcess()
		{
			bool _true = true;
			try
			{
				// Only the last entry in Unit.LogoProcess is touched; a null or empty array gives
				// index -1, and the empty catch swallows that along with any failure to stop the
				// process.
				if (IsModernOSPresent() == _true)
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
			this.Top = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2;
			this.Left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2;
		}

		internal bool ApplyDictionaryFile(int _by)
		{
			// Keeps bit 15 of the 16-bit value that bnm returns for _by; any nonzero result in
			// that bit gives true.
			return ((ushort)Borland.Delphi.System.Unit.bnm((uint)_by, 2, 0, 4, 0) & 32768) != 0;
		}

		public TMainForm()
		{
			this.InitializeComponent();
			// Pumps pending messages so the form paints before the slower loading steps that
			// follow.
			System.Windows.Forms.Application.DoEvents();
			Unit.TrimWorkingSet(500000, 250000);
			CommandHolder.LayoutKeyName = "Toolbar";
			// The handler is attached to Application.Idle, so it runs on every idle pass, not only
			// on key presses.
			System.Windows.Forms.Application.Idle += new System.EventHandler(OnSearchBoxKeyDown);
			Unit.ThemeListen = new SteepValley.Windows.Forms.ThemedControls.ThemeListener(this, true);
			Unit.ThemeListen.ThemeChanged += new SteepValley.Windows.Forms.ThemedControls.ThemeListener.ThemeChangedEventHandler(this.ApplyThemeColors);
			SteepValley.Windows.Forms.ThemedControls.ThemeChangedEventArgs _by = new SteepValley.Windows.Forms.ThemedControls.ThemeChangedEventArgs(TaskBoxFileOpen.Theme);
			// Calls the theme handler once by hand so the starting theme is applied before any
			// ThemeChanged event fires.
			this.ApplyThemeColors(null, _by);
			DictionaryGrid.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseWheel);
			LabelPreviewTitle.Appearance.BackColor = lblDefinition.Appearance.BackColor;
			LabelPreviewTitle.Appearance.BackColor2 = lblDefinition.Appearance.BackColor2;
			TextBoxOptionsName.Anchor = ((System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
			// DictList has to exist before any call that fills the dictionary menu, because
			// PopulateDictionaryMenu adds paths to it.
			Unit.DictList = new TStringList();
			CurrentSearch.Character = 'a';
			CurrentSearch.Position = -1;
			IsHotkeyEnabled = true;
			IsMinimizedToTray = false;
			IsCaseSensitive = true;
			AppendingRecord = false;
			IsTrialExpired = false;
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
			// The right anchor is added only after the fonts are assigned; until then the box
			// stays anchored top-left.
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
		/// Adds one menu item per "*.dictionary" file in _ch and stores the full path in DictList
		/// in the same order, so a menu item's position matches its path's index.
		/// </summary>
		private static void PopulateDictionaryMenu(TMainForm _by, string _ch)
		{
			System.Windows.Forms.MenuItem _cx;
			Borland.Vcl.SysUtils.TSearchRec _cy = new Borland.Vcl.SysUtils.TSearchRec();
			if (Borland.Vcl.SysUtils.Unit.DirectoryExists(_ch))
			{
				// Attribute mask 63 also matches hidden, system, read-only and archive files.
				if (Borland.Vcl.SysUtils.Unit.FindFirst(_ch + "\\*.dictionary", 63, ref _cy) == 0)
				{
					do
					{
						_cx = new System.Windows.Forms.MenuItem();
						_cx.Text = Borland.Vcl.SysUtils.Unit.ChangeFileExt(_cy.Name, "");
						_cx.Click += new System.EventHandler(_by.OpenDictionaryFromMenu);
						_by.ContextMenuEntries.MenuItems.Add(_cx);
						Unit.DictList.Add(_ch + "\\" + _cy.Name);
					} while (Borland.Vcl.SysUtils.Unit.FindNext(ref _cy) == 0);
				}
				Borland.Vcl.SysUtils.Unit.FindClose(ref _cy);
			}
		}
		
		/// <summary>
		/// On any load failure the previous dictionary (_ch) is reopened. If that one fails too,
		/// each failure reopens whatever CurrDict held on entry, and CurrDict is cleared before the
		/// retry.
		/// </summary>
		public void OpenDictionary(string FileName)
		{
			bool _on = true;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Tab index saved so the same detail tab can be reselected after the reload; index 0
			// would ask for Tabs[-1] further down.
			int _by = DetailTabs.SelectedTab.TabPage.TabIndex;
			string _alpha4, _alpha2;
			string _ch = Unit.CurrDict;
			if (IsCaseSensitive == _on)
				System.Windows.Forms.Application.DoEvents();
			_alpha4 = Borland.Vcl.SysUtils.Unit.ExtractFileName(Borland.Vcl.SysUtils.Unit.ChangeFileExt(FileName, ""));
			_alpha2 = Borland.Vcl.SysUtils.Unit.ChangeFileExt(FileName, ".vpf");
			if (!Borland.Vcl.SysUtils.Unit.FileExists(FileName))
				frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "Dictionary does not exists", "Dictionary " + Borland.Vcl.SysUtils.Unit.QuotedStr(_alpha4) + "does not exists. Please make sure you spelled its name correctly.", 0);
			else if (Borland.Vcl.SysUtils.Unit.ExtractFileExt(FileName).ToUpper() != ".DICTIONARY")
				frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "Invalid dictionary", "The file you tried to open is not Top Dictionary Studio 2005 dictionary.", 0);
			else
			{
				// IsFilterActive is held true only while CloseDictionary runs.
				IsFilterActive = true;
				this.CloseDictionary();
				IsFilterActive = false;
				Unit.CurrDict = FileName;
				try
				{
					DictDataSet.EnforceConstraints = false;
					MyDict = new XMLDictionary.TXMLDictionary(FileName, DictionaryGrid);
					DictDataSet = MyDict.LoadFromXML();
					if (IsCaseSensitive == _on)
						System.Windows.Forms.Application.DoEvents();
					// EnforceConstraints is set again because LoadFromXML returns a new DataSet
					// that replaces the one set before the call.
					DictDataSet.EnforceConstraints = false;
					NavigatorEntries.Visible = IsDictionaryLoaded;
					Unit.DictTable = DictDataSet.Tables[0];
					DictDataView = DictDataSet.Tables[0].DefaultView;
					if (LetterBar.Style == (UltraTabControlStyle)5)
						FillLetterBar();
					if (DictionaryGrid.DataSource == null)
						DictionaryGrid.DataSource = DictDataView;
					NavigatorEntries.DataSource = DictDataView;
					if (IsCaseSensitive == _on)
						System.Windows.Forms.Application.DoEvents();
					// A ".vpf" file next to the dictionary holds its saved grid layout; without
					// one the grid gets the default "Normal" style and a "Word" caption.
					if (Borland.Vcl.SysUtils.Unit.FileExists(_alpha2) == _on)
					{
						LoadVPF(_alpha2, DictionaryGrid);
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

					// Marks the freshly loaded rows as unchanged, so layout setup does not count
					// as an edit.
					DictDataSet.AcceptChanges();
					if (!ReferenceEquals(WaitCursorForm, null) && !WaitCursorForm.IsDisposed)
						WaitCursorForm.Refresh();
					if (IsCaseSensitive == _on)
						System.Windows.Forms.Application.DoEvents();
				}
				catch (System.Security.SecurityException)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					Unit.CurrDict = "";
					NavigatorEntries.Visible = false;
					ModeTabs.SelectedTab = ModeTabs.Tabs[1];
					System.Windows.Forms.Application.DoEvents();
					frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "Not enough privileges to open this dictionary", "You do not have enough priviliges to open " + Borland.Vcl.SysUtils.Unit.QuotedStr(_alpha4) + ". Please contact your computer/system administrator for assistance.", 0);
					System.Windows.Forms.Application.DoEvents();
					if (!string.IsNullOrEmpty(_ch))
						OpenDictionary(_ch);
					return;
				}
				catch (UnauthorizedAccessException)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					Unit.CurrDict = "";
					NavigatorEntries.Visible = false;
					ModeTabs.SelectedTab = ModeTabs.Tabs[1];
					System.Windows.Forms.Application.DoEvents();
					frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "Not enough privileges to open this dictionary", "You do not have enough priviliges to open " + Borland.Vcl.SysUtils.Unit.QuotedStr(_alpha4) + ". Please contact your computer/system administrator for assistance.", 0);
					System.Windows.Forms.Application.DoEvents();
					if (!string.IsNullOrEmpty(_ch))
						OpenDictionary(_ch);
					return;
				}
				catch (Exception _exception)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					Unit.CurrDict = "";
					NavigatorEntries.Visible = false;
					ModeTabs.SelectedTab = ModeTabs.Tabs[1];
					System.Windows.Forms.Application.DoEvents();
					frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "An error occured while trying to open this dictionary", _exception.Message, 0);
					System.Windows.Forms.Application.DoEvents();
					if (!string.IsNullOrEmpty(_ch))
						OpenDictionary(_ch);
					return;
				}

				this.EnableControls();
				// Trims the loaded grid to two columns: with 4 columns, indexes 2 and 3 go; with
				// 3, indexes 1 and 2 go.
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

				if (!string.IsNullOrEmpty(DictionaryGrid.Columns[0].FooterText))
				{
					// The first column's footer carries the stored letter-bar width; it is cleared
					// after reading so it never shows. StrToInt throws on text that is not a
					// number.
					LetterBar.Width = Borland.Vcl.SysUtils.Unit.StrToInt(DictionaryGrid.Columns[0].FooterText);
					DictionaryGrid.Columns[0].FooterText = "";
				}
				if (!Equals(ModeTabs.SelectedTab.TabPage, TabPageDetails))
					ModeTabs.SelectedTab = ModeTabs.Tabs[0];
				DetailTabs.SelectedTab = DetailTabs.Tabs[_by - 1];
				if (this.IsFileWritable(Unit.CurrDict) == _on && IsDirty == _on)
				{
					this.SetEditMode(true);
					System.Windows.Forms.Application.DoEvents();
				}
				else
					this.SetEditMode(false);

				// Binds the preview filter box to column "d" of the current view.
				BindingSearchText = new System.Windows.Forms.Binding("Text", DictDataView, "d");
				TextBoxPreviewFilter.DataBindings.Add(BindingSearchText);
				if (Unit.DictTable.Rows.Count > 0)
					DictionaryGrid.Row = 0;
				this.RefreshCurrentRecord();
				this.AddRecentDictionary(Unit.CurrDict);
				NotifyIconTray.Text = Unit.sProductName + " (" + _alpha4 + ")";
				Borland.Delphi.System.TObjectHelper.Free(BindingSearchText);
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				if (!IsCaseSensitive)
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
			Borland.Examples.Delphi.RichTextBoxEx.TRichTextBoxEx _rtb = DefinitionEditor;
			int _ch = _rtb.SelectionStart + _rtb.SelectionLength;
			// Text of spaces comes trimmed to "": rich edit finds no empty text, Mono's Find throws on it.
			if ((_ch = FindWhat == "" ? -1 : _rtb.Find(FindWhat, _ch, Options)) == -1)
				frmMsgBox.Unit.ShowMessage(1, Unit.sProductName, "The search item was not found", "Top Dictionary has finished searching the definition. The search item was not found.", 0);
			else _rtb.Select(_ch, FindWhat.Length);
		}

		public void LoadFavorites()
		{
			bool _true = true;
			lstvFavorites.Items.Clear();
			NamePair _by = new NamePair();
			byte _ch;
			System.Windows.Forms.ListViewItem _cx;
			var _with4 = FavoritesMenu;
			_ch = 2;
			do
			{
				LoadFavorite(ref _by, System.Convert.ToByte(_ch - 1));
				if (_by.Name == "<none>")
				{
					break;
				}
				// Favourites whose file no longer exists are skipped, but later slots are still
				// read.
				if (Borland.Vcl.SysUtils.Unit.FileExists(_by.Name) == _true)
				{
					_with4.CommandLinks[_ch].Command.Text = _by.Value;
					_with4.CommandLinks[_ch].Text = _by.Value;
					_with4.CommandLinks[_ch].Command.ToolTipText = _by.Name;
					_with4.CommandLinks[_ch].ToolTipText = _by.Name;
					_with4.CommandLinks[_ch].Command.Visible = true;
					_cx = new System.Windows.Forms.ListViewItem(_by.Value, 9);
					string _ch_5 = Borland.Vcl.SysUtils.Unit.ExtractFileDir(_by.Name);
					_cx.UseItemStyleForSubItems = true;
					_cx.SubItems.Add(Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(_by.Name), ""));
					if (Borland.Vcl.SysUtils.Unit.UpperCase(_ch_5) == Borland.Vcl.SysUtils.Unit.UpperCase(Unit.CommonDictPath))
						_cx.SubItems.Add("(Common Dictionary)");
					else if (Borland.Vcl.SysUtils.Unit.UpperCase(_ch_5) == Borland.Vcl.SysUtils.Unit.UpperCase(Unit.UserDictPath))
						_cx.SubItems.Add("(My Dictionary)");
					else
						_cx.SubItems.Add(_ch_5);
					lstvFavorites.Items.Add(_cx);
					Borland.Delphi.System.TObjectHelper.Free(_cx);
				}
				_ch = System.Convert.ToByte(_ch + 1);
			}
			while (!(_ch == 12));
		}

		public void StoreFavorites()
		{
			bool _cx = true;
			// The whole section is erased first, so slots whose command is hidden stay absent
			// after saving.
			Unit.RegistryStore.EraseSection("Favorites");
			TextPair _by = new TextPair();
			byte _ch = 2;
			byte _slot = 1;
			do
			{
				if (FavoritesMenu.CommandLinks[_ch].Command.Visible == _cx)
				{
					_by.Second = FavoritesMenu.CommandLinks[_ch].Command.Text;
					_by.First = FavoritesMenu.CommandLinks[_ch].Command.ToolTipText;
					SaveFavorite(ref _by, _slot);
					_slot = System.Convert.ToByte(_slot + 1);
				}
				_ch = System.Convert.ToByte(_ch + 1);
			}
			while (!(_ch == 12));
		}

		private static void SaveFavorite(ref TextPair _by, byte _ch)
		{
			// Key names carry the slot number, e.g. slot 3 gives "(3) Favorite Dictionary Name".
			Unit.RegistryStore.WriteString("Favorites", "(" + _ch + ") Favorite Dictionary Name", _by.First);
			Unit.RegistryStore.WriteString("Favorites", "(" + _ch + ") Favorite Display Name", _by.Second);
		}

		private static void LoadFavorite(ref NamePair _by, byte _ch)
		{
			_by.Name = Unit.RegistryStore.ReadString("Favorites", "(" + _ch + ") Favorite Dictionary Name", "<none>");
			_by.Value = Unit.RegistryStore.ReadString("Favorites", "(" + _ch + ") Favorite Display Name", "<none>");
		}

		public void ApplyPreviewGrid()
		{
			bool _cx = true;
			DataRow _with5;
			// The preview layout goes through a file in TEMP because LoadVPF reads layouts only
			// from a file path.
			string _ch = System.Environment.GetEnvironmentVariable("TEMP");
			if (frmDisplayOptions.Unit.DisplayOptions.StyleModified == _cx)
			{
				frmDisplayOptions.Unit.DisplayOptions.CurrentVPF = Borland.Vcl.SysUtils.Unit.ChangeFileExt(Unit.CurrDict, ".vpf");
				frmDisplayOptions.Unit.DisplayOptions.PreviewGrid.SaveLayout(_ch + "\\PreviewGrid.VPF");
				LoadVPF(_ch + "\\PreviewGrid.VPF", DictionaryGrid);
				Unit.MainForm.LoadGridBackColor(ref DictionaryGrid);
				File.Delete(_ch + "\\PreviewGrid.VPF");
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
			if (frmDisplayOptions.Unit.DisplayOptions.PropsModified == _cx)
			{
				// Table 1 holds a single properties row; it is edited in place if present,
				// otherwise it is created.
				if (DictDataSet.Tables[1].Rows.Count > 0)
				{
					_with5 = DictDataSet.Tables[1].Rows[0];
					_with5.BeginEdit();
					_with5["TableDescription"] = frmDisplayOptions.Unit.DisplayOptions.memoDescription.Text;
					_with5["AuthorName"] = frmDisplayOptions.Unit.DisplayOptions.editAuthorName.Text;
					_with5["AuthorEmail"] = frmDisplayOptions.Unit.DisplayOptions.editAuthorMail.Text;
					_with5["AuthorURL"] = frmDisplayOptions.Unit.DisplayOptions.editAuthorURL.Text;
					_with5.EndEdit();
				}
				else
				{
					_with5 = DictDataSet.Tables[1].NewRow();
					_with5["TableDescription"] = frmDisplayOptions.Unit.DisplayOptions.memoDescription.Text;
					_with5["AuthorName"] = frmDisplayOptions.Unit.DisplayOptions.editAuthorName.Text;
					_with5["AuthorEmail"] = frmDisplayOptions.Unit.DisplayOptions.editAuthorMail.Text;
					_with5["AuthorURL"] = frmDisplayOptions.Unit.DisplayOptions.editAuthorURL.Text;
					DictDataSet.Tables[1].Rows.Add(_with5);
				}
			}
		}

		public void LoadGridBackColor(ref C1TrueDBGrid Grid)
		{
			Grid.BackColor = Grid.SelectedStyle.BackColor;
		}

		public string GetDictionaryByLang(string Lang)
		{
			string _by;
			// The current registry path is saved and reopened afterwards, so callers keep their
			// open key.
			string _ch = Unit.RegistryStore.CurrentPath;
			Unit.RegistryStore.CloseKey();
			Unit.RegistryStore.OpenKey("SOFTWARE\\Dalvibex Solutions\\Top Dictionary Studio 2005\\2.0\\Auto Switch Dictionaries",
				false);
			_by = Unit.RegistryStore.ReadString("For " + Unit.TDEdition.Name, Lang, "");
			Unit.RegistryStore.CloseKey();
			Unit.RegistryStore.OpenKey(_ch, false);
			// A missing or empty mapped file returns "".
			if (!Borland.Vcl.SysUtils.Unit.FileExists(_by))
				_by = "";
			return _by;
		}
		public bool IsModernOSPresent()
		{
			// True for OS version 5.1 and later.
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
			FileStream _by = new FileStream(FN, FileMode.Open, FileAccess.Read, FileShare.Read);
			Grid.LoadLayout(_by);
			_by.Close();
			if (!Equals(Grid, DictionaryGrid))
				Grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			else
				Grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// The second display column, or the only one, is forced to 20 pixels wide.
			if (Grid.Columns.Count > 1)
				Grid.Splits[0].DisplayColumns[1].Width = 20;
			else
				Grid.Splits[0].DisplayColumns[0].Width = 20;
			Grid.EmptyRows = false;
			Grid.ExtendRightColumn = true;
			if (TaskBoxFileOpen.Theme == SteepValley.Windows.Forms.ThemedControls.ThemeStyle.WindowsXP ||
			    Grid.RecordSelectorStyle.BackColor != System.Drawing.SystemColors.Control)
				Grid.FlatStyle = FlatModeEnum.Standard;
			else
				Grid.FlatStyle = FlatModeEnum.System;
		}

		/// <summary>
		/// Builds one tab per distinct uppercase first letter or digit of the first column. Empty
		/// words map to '*', which is not a letter or digit and so gets no tab.
		/// </summary>
		public void FillLetterBar()
		{
			bool _or = true;
			LetterBar.BeginUpdate();
			LetterBar.Tabs.Clear();
			int _by;
			UltraTab _ch;
			TStringList _cx = new TStringList();
			int _is = 0;
			char _cy;
			string _do;
			int _if = DictDataView.Count - 1;
			_by = _is;
			if (_if >= _by)
			{
				_if += 1;
				do
				{
					_do = DictDataView[_by][0] as string;
					if (!string.IsNullOrEmpty(_do))
						_cy = char.ToUpper(_do[0]);
					else
						_cy = '*';
					if (char.IsLetterOrDigit(_cy) == _or && _cx.IndexOf(_cy.ToString()) == -1)
						_cx.Add(_cy.ToString());
					_by += 1;
				} while (!(_by == _if));
			}

			_cx.Sort();
			int _in = 0;
			int _is_0 = _cx.Count - 1;
			_by = _in;
			if (_is_0 >= _by)
			{
				_is_0 += 1;
				do
				{
					_ch = LetterBar.Tabs.Add();
					_ch.Text = _cx.get_Strings(_by);
					_ch.Key = _ch.Text;
					_ch.ToolTipText = "Go To " + Borland.Vcl.SysUtils.Unit.QuotedStr(_cx.get_Strings(_by));
					_by += 1;
				} while (!(_by == _is_0));
			}
			LetterBar.EndUpdate();
		}

		/// <summary>
		/// Counts matching leading characters, comparing at most _cx of them and stopping once _cy
		/// is passed. Example: "cart" against "care" with 4 and 4 gives 3.
		/// </summary>
		private static int CommonPrefixLength(string _by, string _ch, int _cx, int _cy)
		{
			int _do, _if;
			int _in = 0;
			int _is = 1;
			_if = _cx;
			_do = _is;
			if (_if >= _do)
			{
				_if += 1;
				do
				{
					if (_cy < _do || _by[_do - 1] != _ch[_do - 1])
					{
						break;
					}
					_in += 1;
					_do += 1;
				} while (!(_do == _if));
			}
			return _in;
		}

		/// <summary>
		/// Returns the higher of the prefix score (matched prefix length as a percentage of _ch's
		/// length) and StrSimilar. Example: "cart" against "care" gives 3*100/4 = 75. An empty _ch
		/// divides by zero.
		/// </summary>
		private static int MatchScore(ref EnabledState _by, string _ch, string _cx)
		{
			int _cy = _ch?.Length ?? 0, _do, _if;
			int _in = _cx?.Length ?? 0;
			int _is = 0;
			if (_cy <= 3)
			{
				// For words of up to 3 characters, a match with the start of _cx scores 100
				// straight away.
				string _head = _cx == null ? "" : _cx.Substring(0, Math.Min(_cy, _cx.Length));
				if ((_ch ?? "") == _head)
				{
					return 100;
				}
				_do = CommonPrefixLength(_ch, _cx, _cy, _in) * 100 / _cy;
			}
			else
				_do = CommonPrefixLength(_ch, _cx, _cy, _in) * 100 / _cy;
			// StrSimilar is skipped only for a full prefix match when _by is enabled.
			if (_do < 100 || !_by.Enabled || _cy > 3 || _cy - _in <= 3)
			{
				_if = StringCompare.Unit.StrSimilar(_ch, _cx, false);
			}
			else
			{
				_if = 0;
			}
			if (_if > _do)
			{
				_is = _if;
			}
			else if (_if < _do)
			{
				_is = _do;
			}
			else if (_if == _do)
			{
				_is = _if;
			}
			return _is;
		}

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
