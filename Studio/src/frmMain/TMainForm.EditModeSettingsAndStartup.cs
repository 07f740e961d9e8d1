/*
 * Manages the main window's saved settings and its mode-dependent state. LoadSettings and
 * CheckFirstRun read and seed registry values, and SaveSettings and the layout methods write them
 * back under the same key names. SetEditMode and SetControlsEnabled switch which commands are
 * visible or enabled, and OpenStartupDictionary falls back to the disabled state when no
 * dictionary opens. MinimizeToTray and RestoreFromTray hide and show the window through the tray
 * icon and share WasMaximized and WindowBounds, which SaveSettings also reads. LookupWord finds a
 * word in the dictionary view and may open a popup, while RegisterHotkey and InitClipboardMonitor
 * connect global input sources to the form's handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace frmMain
{
	public partial class TMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Applies one flag to the document-bound commands. CommandFontSmaller and
		/// CommandSpellCheck are the exceptions: when enabling with a clipboard notifier present,
		/// they follow whether the clipboard holds text.
		/// </summary>
		internal void SetControlsEnabled(bool enabled)
		{
			CommandTranslate.Enabled = enabled;
			CommandDictionaryUpdate.Enabled = enabled;
			CommandFileSave.Enabled = enabled;
			CommandPrintSetup.Enabled = enabled;
			CommandListenPronunciation.Enabled = enabled;
			CommandRecordPronunciation.Enabled = enabled;
			CommandDictionaryReset.Enabled = enabled;
			CommandFormatUnderline.Enabled = enabled;
			CommandAlignLeft.Enabled = enabled;
			CommandAlignCenter.Enabled = enabled;
			CommandAlignRight.Enabled = enabled;
			CommandFontBigger.Enabled = enabled;
			CommandFontSmaller.Enabled = enabled;
			// The clipboard is queried only after InitClipboardMonitor has created the notifier.
			// Disabling always leaves the command off.
			if (!(ClipboardNotifier == null))
			{
				if (enabled)
				{
					CommandFontSmaller.Enabled = !string.IsNullOrEmpty(GetClipboardText());
				}
			}
			CommandPreviewPrintAll.Enabled = enabled;
			CommandBulletList.Enabled = enabled;
			CommandIndent.Enabled = enabled;
			CommandInsertTable.Enabled = enabled;
			CommandInsertLine.Enabled = enabled;
			CommandInsertDate.Enabled = enabled;
			CommandInsertTime.Enabled = enabled;
			CommandInsertSymbol.Enabled = enabled;
			CommandInsertLink.Enabled = enabled;
			CommandInsertNote.Enabled = enabled;
			CommandInsertComment.Enabled = enabled;
			// This command mirrors the clipboard-driven state of CommandFontSmaller instead of
			// the enabled argument, so it must stay after the block above.
			CommandSpellCheck.Enabled = CommandFontSmaller.Enabled;
			CommandSpeakWord.Enabled = enabled;
			CommandThesaurus.Enabled = enabled;
			CommandWordCount.Enabled = enabled;
			CommandNavigatePrevious.Enabled = enabled;
			CommandHelpContents.Enabled = enabled;
			CommandSizerToggle.Enabled = enabled;
			((C1.Win.C1Command.C1Command) ControlExportOptions).Enabled = enabled;
			((C1.Win.C1Command.C1Command) ControlTrayMenu).Enabled = enabled;
			((C1.Win.C1Command.C1Command) ControlEditSize).Enabled = enabled;
			((C1.Win.C1Command.C1Command) MenuSearch).Enabled = enabled;
			((TD.SandBar.ToolbarItemBase) MenuButtonPrintSetup).Enabled = enabled;
			((TD.SandBar.ToolbarItemBase) MenuButtonPrintOptions).Enabled = enabled;
			((C1.Win.C1Command.C1Command) MenuDictionary).Enabled = enabled;
			// The font combo text is cleared on both enable and disable.
			ComboEditFont.Text = "";
			int linkIndex;
			linkIndex = 0;
			// Walks exactly the first 11 command links of MenuView, indexes 0 to 10, so the menu
			// must hold at least 11 links.
			do
			{
				MenuView.CommandLinks[linkIndex].Command.Enabled = enabled;
				linkIndex++;
			}
			while (!(linkIndex == 11));
		}
		internal void EnableControls()
		{
			SetControlsEnabled(true);
		}
		internal void DisableControls()
		{
			SetControlsEnabled(false);
		}
		/// <summary>
		/// Switches between edit and normal mode. The flag is stored in Unit.EditMode, editing
		/// commands, the insert menu, the search toolbar and the navigator's edit buttons are shown
		/// or hidden, and the grid and definition editor are unlocked or locked to match.
		/// </summary>
		internal void SetEditMode(bool editMode)
		{
			Unit.EditMode = editMode;
			CommandIndent.Pressed = editMode;
			CommandTranslate.Visible = editMode;
			CommandDictionaryUpdate.Visible = editMode;
			CommandFormat.Visible = editMode;
			CommandFormatItalic.Visible = editMode;
			CommandAlignRight.Visible = editMode;
			CommandFontSmaller.Visible = editMode;
			((C1.Win.C1Command.C1Command) MenuInsert).Visible = editMode;
			LinkColorBlack.Delimiter = editMode;
			ToolBarSearch.Visible = editMode;
			int linkIndex;
			linkIndex = 0;
			// Walks the first 8 links of MenuInsert, so that menu must hold at least 8.
			do
			{
				MenuInsert.CommandLinks[linkIndex].Command.Visible = editMode;
				linkIndex++;
			}
			while (!(linkIndex == 8));
			PanelNavigator.Visible = editMode;
			DevExpress.XtraEditors.DataNavigatorButtons navigatorButtons;
			navigatorButtons = NavigatorEntries.Buttons;
			navigatorButtons.Append.Visible = editMode;
			navigatorButtons.CancelEdit.Visible = editMode;
			navigatorButtons.EndEdit.Visible = editMode;
			navigatorButtons.Remove.Visible = editMode;
			DictionaryGrid.AllowDelete = editMode;
			DictionaryGrid.AllowUpdate = editMode;
			DictionaryGrid.AllowAddNew = editMode;
			DefinitionEditor.ReadOnly = !(editMode);
			DefinitionEditor.AcceptsTab = editMode;
			if (editMode)
			{
				CommandIndent.ToolTipText = "Back to Normal Mode";
				CommandIndent.Text = "Back to Normal Mode";
				// Appends to whatever caption is current. The false branch rebuilds the caption
				// from scratch rather than stripping the suffix.
				CaptionDefinitions.Text = CaptionDefinitions.Text + " (Edit Mode)";
			}
			else
			{
				CommandIndent.ToolTipText = "Edit Dictionary";
				CommandIndent.Text = "Go to Edit Mode";
				if (!string.IsNullOrEmpty(Unit.CurrDict))
				{
					// Shows the open dictionary's file name without its extension, in single
					// quotes. For C:\Dicts\Spanish.dic the caption ends in 'Spanish'.
					CaptionDefinitions.Text = "Top Dictionary Studio 2005 - " + Borland.Vcl.SysUtils.Unit.QuotedStr(Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.CurrDict), ""), '\'');
				}
				else
				{
					CaptionDefinitions.Text = Unit.sProductName;
				}
			}
			// Guarded by CurrDict so the column lookups on DictTable run only while a dictionary
			// is open.
			if (!string.IsNullOrEmpty(Unit.CurrDict))
			{
				Unit.DictTable.Columns["a"].ReadOnly = !(editMode);
				Unit.DictTable.Columns["b"].ReadOnly = !(editMode);
				Unit.DictTable.Columns["c"].ReadOnly = !(editMode);
			}
			if (editMode)
			{
				// A letter bar in StateButtons style is hidden by clearing its tabs and switching
				// to Wizard style. IsRegexSearch remembers whether it was shown, and SaveSettings
				// writes that flag as Show Letterbar while in edit mode.
				if (LetterBar.Style == Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.StateButtons)
				{
					LetterBar.BeginUpdate();
					LetterBar.Tabs.Clear();
					LetterBar.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
					LetterBar.EndUpdate();
					IsRegexSearch = true;
				}
				else
				{
					IsRegexSearch = false;
				}
			}
			// CurrentEditMode 1 focuses the font combo with the caret at the end of its text. Any
			// other value focuses the grid and refreshes the current record.
			if (CurrentEditMode == 1)
			{
				ComboEditFont.BeginUpdate();
				ComboEditFont.Select();
				// A null Text is treated as length 0, placing the caret at the start.
				ComboEditFont.Select((ComboEditFont.Text == null) ? 0 : ComboEditFont.Text.Length, 0);
				ComboEditFont.EndUpdate();
			}
			else
			{
				DictionaryGrid.Select();
				RefreshCurrentRecord();
			}
		}
		/// <summary>
		/// Reads the dictionary paths first, then window geometry, option flags, the definition
		/// font and the hotkey parts, and finally the search history. Each read's default applies
		/// when the value is absent.
		/// </summary>
		internal void LoadSettings()
		{
			// Reopens the second store read-only on a fixed key. The common path comes from that
			// store and the user path from RegistryStore, both defaulting to MyPath.
			Unit.RegistryStoreSecond.CloseKey();
			Unit.RegistryStoreSecond.OpenKeyReadOnly("SOFTWARE\\Dalvibex Solutions\\Top Dictionary Studio 2005\\2.0");
			Unit.CommonDictPath = Unit.RegistryStoreSecond.ReadString("Paths", "Common Dictionaries", Unit.MyPath);
			Unit.UserDictPath = Unit.RegistryStore.ReadString("Paths", "My Dictionaries", Unit.MyPath);
			FontStyle fontStyle;
			fontStyle = FontStyle.Regular;
			int windowTop;
			windowTop = Unit.RegistryStore.ReadInteger("Configuration", "Window Top", 100);
			// A stored top of -32000 resets the window to 100,100 at 760 by 524. It also clears
			// the saved toolbar layout and sets IsSearchDirty so the window is centred below.
			if (windowTop == -32000)
			{
				Top = 100;
				Left = 100;
				Height = 524;
				Width = 760;
				Unit.RegistryStore.WriteString("Configuration", "Menus And Toolbars Layout", "");
				IsSearchDirty = true;
			}
			else
			{
				Top = windowTop;
				Left = Unit.RegistryStore.ReadInteger("Configuration", "Window Left", 100);
				Height = Unit.RegistryStore.ReadInteger("Configuration", "Window Height", 524);
				Width = Unit.RegistryStore.ReadInteger("Configuration", "Window Width", 760);
			}
			// CheckFirstRun also sets IsSearchDirty on a first run, so when it runs first a fresh
			// start is centred too.
			if (IsSearchDirty)
			{
				CenterOnScreen();
			}
			SandBarMain.Width = Unit.RegistryStore.ReadInteger("Configuration", "Task Pane Width", 232);
			// Several fields hold registry values whose key names differ from the field names.
			// SaveSettings writes each one back under the same key, so any change to a pair must
			// be made on both sides.
			IsReadOnly = Unit.RegistryStore.ReadBool("Configuration", "Allow To Run In Background", true);
			IsFullScreen = Unit.RegistryStore.ReadBool("Configuration", "Run In Background", false);
			IsAlwaysOnTop = Unit.RegistryStore.ReadBool("Configuration", "Auto Switch Dictionaries", true);
			IsDirty = Unit.RegistryStore.ReadBool("Configuration", "Always In Edit Mode", false);
			IsDictionaryLoaded = Unit.RegistryStore.ReadBool("Configuration", "Show Navigator", true);
			IsEditing = Unit.RegistryStore.ReadBool("Configuration", "Enable HotKey", true);
			SandBarMain.Visible = Unit.RegistryStore.ReadBool("Configuration", "Show Taskpane", true);
			CommandEditDefault.Checked = Unit.RegistryStore.ReadBool("Configuration", "Find As You Type Enabled", true);
			// Integer settings are narrowed to byte. In the default unchecked context a value
			// outside 0 to 255 keeps only its low byte, so 258 becomes 2.
			OpacityLevel = (byte) Unit.RegistryStore.ReadInteger("Configuration", "Start Action", 2);
			FontSizeIndex = (byte) Unit.RegistryStore.ReadInteger("Configuration", "Clipboard Search Options", 1);
			ZoomLevel = (byte) Unit.RegistryStore.ReadInteger("Configuration", "Clipboard Lookup Options", 1);
			Single fontSize;
			// The size is stored as a whole number. SaveSettings rounds the live size, so 9.75 is
			// saved as 10.
			fontSize = (float) Unit.RegistryStore.ReadInteger("Configuration", "Definition Default Font Size", 9);
			LastMouseLocation = new Point(Unit.RegistryStore.ReadInteger("Configuration", "Popup Window Left", 0), Unit.RegistryStore.ReadInteger("Configuration", "Popup Window Top", 0));
			// The style starts Regular and each stored flag is ORed in. Bold defaults to on, so
			// with nothing stored the font is bold.
			if (Unit.RegistryStore.ReadBool("Configuration", "Definition Default Font Style Bold", true))
			{
				fontStyle = fontStyle | FontStyle.Bold;
			}
			if (Unit.RegistryStore.ReadBool("Configuration", "Definition Default Font Style Italic", false))
			{
				fontStyle = fontStyle | FontStyle.Italic;
			}
			if (Unit.RegistryStore.ReadBool("Configuration", "Definition Default Font Style Underline", false))
			{
				fontStyle = fontStyle | FontStyle.Underline;
			}
			// Only hides the letter bar. A true value leaves the designer's style in place.
			if (Unit.RegistryStore.ReadBool("Configuration", "Show Letterbar", true) == false)
			{
				LetterBar.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
			}
			DefinitionEditor.Font = new System.Drawing.Font(Unit.RegistryStore.ReadString("Configuration", "Definition Default Font Name", "Century Gothic"), fontSize, fontStyle);
			IsRecording = Unit.RegistryStore.ReadBool("Hotkey Combination", "Alt Included", false);
			IsFavoritesDirty = Unit.RegistryStore.ReadBool("Hotkey Combination", "Control Included", false);
			IsPrinting = Unit.RegistryStore.ReadBool("Hotkey Combination", "Shift Included", false);
			IsUpdateAvailable = Unit.RegistryStore.ReadBool("Hotkey Combination", "Winkey Included", false);
			// The hotkey is stored as text and turned back into keys here, the reverse of
			// GetStringFromKey in SaveSettings.
			HotkeyKeys = frmOptions.Unit.GetKeyFromString(Unit.RegistryStore.ReadString("Hotkey Combination", "Hotkey", "F2"));
			LoadSearchHistory();
		}
		/// <summary>
		/// Writes back the values LoadSettings reads, taking window geometry from whichever state
		/// applies. A tray-hidden window that was maximized saves only the maximized flag, a normal
		/// visible window saves its live bounds, and a tray-hidden normal window saves the
		/// WindowBounds captured by MinimizeToTray. A visible minimized or maximized window saves
		/// no bounds, so the last stored ones stay.
		/// </summary>
		internal void SaveSettings()
		{
			if (NotifyIconTray.Visible && WasMaximized)
			{
				Unit.RegistryStore.WriteBool("Configuration", "Window Maximized", true);
			}
			else
			{
				if (WindowState == FormWindowState.Normal && NotifyIconTray.Visible == false)
				{
					Unit.RegistryStore.WriteInteger("Configuration", "Window Top", Top);
					Unit.RegistryStore.WriteInteger("Configuration", "Window Left", Left);
					Unit.RegistryStore.WriteInteger("Configuration", "Window Height", Height);
					Unit.RegistryStore.WriteInteger("Configuration", "Window Width", Width);
				}
				else
				{
					if (NotifyIconTray.Visible)
					{
						Unit.RegistryStore.WriteInteger("Configuration", "Window Top", WindowBounds.Top);
						Unit.RegistryStore.WriteInteger("Configuration", "Window Left", WindowBounds.Left);
						// MinimizeToTray stores Height in Bottom and Width in Right, so these two
						// carry the size rather than edges.
						Unit.RegistryStore.WriteInteger("Configuration", "Window Height", WindowBounds.Bottom);
						Unit.RegistryStore.WriteInteger("Configuration", "Window Width", WindowBounds.Right);
					}
				}
			}
			// When the window was hidden while maximized, the flag was already written as true
			// above. Otherwise it reflects the current window state.
			if (WasMaximized == false)
			{
				Unit.RegistryStore.WriteBool("Configuration", "Window Maximized", WindowState == FormWindowState.Maximized);
			}
			Unit.RegistryStore.WriteBool("Configuration", "Allow To Run In Background", IsReadOnly);
			if (IsFullScreen)
			{
				Unit.RegistryStore.WriteBool("Configuration", "Run In Background", true);
			}
			else
			{
				Unit.RegistryStore.WriteBool("Configuration", "Run In Background", false);
			}
			Unit.RegistryStore.WriteInteger("Configuration", "Task Pane Width", SandBarMain.Width);
			Unit.RegistryStore.WriteBool("Configuration", "Always In Edit Mode", IsDirty);
			Unit.RegistryStore.WriteBool("Configuration", "Auto Switch Dictionaries", IsAlwaysOnTop);
			Unit.RegistryStore.WriteBool("Configuration", "Show Navigator", IsDictionaryLoaded);
			Unit.RegistryStore.WriteBool("Configuration", "Enable HotKey", IsEditing);
			// Taskpane visibility is saved from the pressed state of CommandOptionsBrowse, not
			// from SandBarMain.Visible, which LoadSettings sets.
			Unit.RegistryStore.WriteBool("Configuration", "Show Taskpane", CommandOptionsBrowse.Pressed);
			Unit.RegistryStore.WriteBool("Configuration", "Find As You Type Enabled", CommandEditDefault.Checked);
			Unit.RegistryStore.WriteInteger("Configuration", "Start Action", OpacityLevel);
			Unit.RegistryStore.WriteInteger("Configuration", "Clipboard Search Options", FontSizeIndex);
			Unit.RegistryStore.WriteInteger("Configuration", "Clipboard Lookup Options", ZoomLevel);
			Unit.RegistryStore.WriteString("Configuration", "Definition Default Font Name", DefinitionEditor.Font.FontFamily.Name);
			Unit.RegistryStore.WriteInteger("Configuration", "Definition Default Font Size", (int) Math.Round(DefinitionEditor.Font.Size));
			Unit.RegistryStore.WriteInteger("Configuration", "Popup Window Left", LastMouseLocation.X);
			Unit.RegistryStore.WriteInteger("Configuration", "Popup Window Top", LastMouseLocation.Y);
			Unit.RegistryStore.WriteBool("Configuration", "Definition Default Font Style Bold", DefinitionEditor.Font.Bold);
			Unit.RegistryStore.WriteBool("Configuration", "Definition Default Font Style Italic", DefinitionEditor.Font.Italic);
			Unit.RegistryStore.WriteBool("Configuration", "Definition Default Font Style Underline", DefinitionEditor.Font.Underline);
			Unit.RegistryStore.WriteString("Configuration", "Last Used Dictionary", Unit.CurrDict);
			// Outside edit mode the letter bar's current style decides the flag. In edit mode the
			// value SetEditMode captured before hiding the bar is kept.
			if (Unit.EditMode == false)
			{
				IsRegexSearch = LetterBar.Style == Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.StateButtons;
			}
			Unit.RegistryStore.WriteBool("Configuration", "Show Letterbar", IsRegexSearch);
			Unit.RegistryStore.WriteBool("Hotkey Combination", "Alt Included", IsRecording);
			Unit.RegistryStore.WriteBool("Hotkey Combination", "Control Included", IsFavoritesDirty);
			Unit.RegistryStore.WriteBool("Hotkey Combination", "Shift Included", IsPrinting);
			Unit.RegistryStore.WriteBool("Hotkey Combination", "Winkey Included", IsUpdateAvailable);
			Unit.RegistryStore.WriteString("Hotkey Combination", "Hotkey", frmOptions.Unit.GetStringFromKey(HotkeyKeys));
			SaveSearchHistory();
		}
		/// <summary>
		/// Hides the window behind the tray icon unless ClosingAllowed is set. A maximized window
		/// is hidden and then set to Normal, and WasMaximized lets it be maximized again on
		/// restore. Otherwise position and size are captured in WindowBounds before the window is
		/// minimized and hidden.
		/// </summary>
		internal void MinimizeToTray()
		{
			if (!ClosingAllowed)
			{
				if (Unit.MainForm.WindowState == FormWindowState.Maximized)
				{
					WasMaximized = true;
					Unit.MainForm.Visible = false;
					Unit.MainForm.WindowState = FormWindowState.Normal;
				}
				else
				{
					WasMaximized = false;
					WindowBounds.Top = Top;
					WindowBounds.Left = Left;
					WindowBounds.Right = Width;
					WindowBounds.Bottom = Height;
					Unit.MainForm.WindowState = FormWindowState.Minimized;
					Unit.MainForm.Visible = false;
				}
				NotifyIconTray.Visible = true;
				// Hiding the window deactivates it on Windows (HandleWindowStateChange clears the flag);
				// under Mono no Deactivate comes while the window manager keeps the hidden window active.
				IsClipboardWatching = false;
				// PopupTimeout also receives the row found by LookupWord. Here it is reset to -1.
				PopupTimeout = -1;
				bool show;
				show = Unit.RegistryStore.ReadBool("Configuration", "Show Go To Background Reminder", true);
				if (show)
				{
					// The reminder balloon appears only when the registry allows it and ZoomLevel,
					// which holds Clipboard Lookup Options, is nonzero.
					if (ZoomLevel != 0)
					{
						NotifyIconTray.ShowBalloon(HansBlomme.Windows.Forms.NotifyIcon.EBalloonIcon.Info, "Top Dictionary is now runing in background mode. To translate words and phrases in other programs, select the desired word or phrase and press Ctrl+C, the translation will popup right on your desktop.\r\rClick here to not show this balloon again.", "Top Dictionary Studio 2005 is still running!", 15000);
					}
				}
				// Processes pending window messages so that hiding the window and showing the tray
				// icon take effect before returning.
				System.Windows.Forms.Application.DoEvents();
			}
		}
		/// <summary>
		/// Reverses MinimizeToTray. A window that was maximized is set Maximized before it is
		/// shown, a normal one is shown and then set Normal, and the tray icon is hidden before the
		/// window is activated.
		/// </summary>
		internal void RestoreFromTray()
		{
			if (WasMaximized)
			{
				Unit.MainForm.WindowState = FormWindowState.Maximized;
			}
			Unit.MainForm.Visible = true;
			NotifyIconTray.Visible = false;
			if (WasMaximized == false)
			{
				Unit.MainForm.WindowState = FormWindowState.Normal;
			}
			Unit.MainForm.Activate();
			System.Windows.Forms.Application.DoEvents();
		}
		/// <summary>
		/// Null data gives an empty string, so callers always receive text. Anything else is handed
		/// to MyDict.ExpandString.
		/// </summary>
		internal string ExpandDictionaryText(byte[] data)
		{
			if (!(data == null))
			{
				return MyDict.ExpandString(data);
			}
			else
			{
				return "";
			}
		}
		/// <summary>
		/// Creates the clipboard notifier, routes ClipboardChanged to OnClipboardCheckTick,
		/// attaches the notifier to the form's window handle and installs it. The two
		/// clipboard-bound commands are then set from the current clipboard text, the same rule
		/// SetControlsEnabled applies later.
		/// </summary>
		internal void InitClipboardMonitor()
		{
			ClipboardNotifier = new vbAccelerator.Components.Clipboard.ClipboardChangeNotifier();
			ClipboardNotifier.ClipboardChanged += new EventHandler(this.OnClipboardCheckTick);
			ClipboardNotifier.AssignHandle(Handle);
			ClipboardNotifier.Install();
			CommandFontSmaller.Enabled = !string.IsNullOrEmpty(GetClipboardText());
			CommandSpellCheck.Enabled = CommandFontSmaller.Enabled;
		}
		/// <summary>
		/// Looks up the trimmed text and may show a popup for the matching entry. The first grid
		/// column is searched when CommandSearchOptions is checked, and the second when
		/// CommandSearchReplace is checked. Otherwise the first column is searched and
		/// CommandSearchOptions is forced on. FontSizeIndex, loaded from Clipboard Search Options,
		/// decides the match: 0 needs an exact case-insensitive match, 1 accepts whatever row the
		/// locate returned, and any other value opens nothing.
		/// </summary>
		internal void LookupWord(string text)
		{
			bool openPopup;
			openPopup = false;
			int row;
			int previousRow;
			string word;
			string previousSort;
			// Any earlier popup is closed and released first, so PopupWindow holds at most one
			// popup.
			if (!(PopupWindow == null))
			{
				PopupWindow.Close();
				object oldPopup;
				oldPopup = PopupWindow;
				Borland.Vcl.SysUtils.Unit.FreeAndNil(ref oldPopup);
				PopupWindow = oldPopup as PopupDescription.TPopupWindow;
			}
			word = text.Trim();
			// The view's sort is remembered here and put back at the end if it differs after the
			// lookups.
			previousSort = DictDataView.Sort;
			Unit.FirstColText = "";
			if (CommandSearchOptions.Checked)
			{
				row = LocateWordRow(DictionaryGrid.Columns[0].DataField, word, false);
			}
			else
			{
				if (CommandSearchReplace.Checked)
				{
					row = LocateWordRow(DictionaryGrid.Columns[1].DataField, word, false);
				}
				else
				{
					row = LocateWordRow(DictionaryGrid.Columns[0].DataField, word, false);
					CommandSearchOptions.Checked = true;
					CommandSearchFilter.Checked = false;
				}
			}
			if (row != -1)
			{
				if (CommandSearchOptions.Checked)
				{
					PopupTimeout = row;
					if (FontSizeIndex == 0)
					{
						if (Borland.Vcl.SysUtils.Unit.LowerCase(DictDataView[row][0].ToString()) == Borland.Vcl.SysUtils.Unit.LowerCase(word))
						{
							openPopup = true;
						}
						else
						{
							openPopup = false;
						}
					}
					else
					{
						if (FontSizeIndex == 1)
						{
							openPopup = true;
						}
					}
				}
				else
				{
					// For second-column searches the row is found again by FirstColText. That
					// value was cleared before the locate call and is read back here.
					row = FindRowByColumn(Unit.FirstColText, DictionaryGrid.Columns[0].DataField);
					PopupTimeout = row;
					if (FontSizeIndex == 0)
					{
						if (Borland.Vcl.SysUtils.Unit.LowerCase(DictDataView[row][1].ToString()) == Borland.Vcl.SysUtils.Unit.LowerCase(word))
						{
							openPopup = true;
						}
						else
						{
							openPopup = false;
						}
					}
					else
					{
						if (FontSizeIndex == 1)
						{
							openPopup = true;
						}
					}
				}
				if (openPopup)
				{
					// The grid row switches to the match while the popup is built from
					// DefinitionEditor.Text. It is restored right afterwards, so the user's row is
					// unchanged.
					previousRow = DictionaryGrid.Row;
					IsTrayMenuShown = false;
					DictionaryGrid.Row = row;
					PopupWindow = new PopupDescription.TPopupWindow(DictDataView[row][0].ToString(), DictDataView[row][1].ToString(), DefinitionEditor.Text, PictureBoxTray.Image, ContextMenuNotify);
					PopupWindow.LinkClicked += new EventHandler(this.OnShowMainWindowRequest);
					PopupWindow.Font1 = LabelPronunciation.Font;
					PopupWindow.Font2 = EditCountLabel.Font;
					DictionaryGrid.Row = previousRow;
					PopupWindow.Show();
					// A stored position is used only when both coordinates are nonzero and within
					// the primary screen's size. For example, (0, 300), or (2500, 300) on a
					// 1920-wide screen, instead nudges the default spot 5 pixels up and left.
					if (LastMouseLocation.X != 0
						&& LastMouseLocation.Y != 0
						&& LastMouseLocation.X <= Screen.PrimaryScreen.Bounds.Width
						&& LastMouseLocation.Y <= Screen.PrimaryScreen.Bounds.Height)
					{
						PopupWindow.Location = LastMouseLocation;
					}
					else
					{
						PopupWindow.Top = PopupWindow.Top - 5;
						PopupWindow.Left = PopupWindow.Left - 5;
					}
					// OnPopupMoved is attached only after positioning, so the placement above does
					// not reach it.
					PopupWindow.Move += new EventHandler(this.OnPopupMoved);
				}
			}
			if (DictDataView.Sort != previousSort)
			{
				DictDataView.Sort = previousSort;
			}
		}
		/// <summary>
		/// On the first call, creates the global hotkey component from the modifier flags and
		/// HotkeyKeys. Later calls rebuild it only when the key differs. A change to the modifiers
		/// alone, with the same key, leaves the existing component in place.
		/// </summary>
		internal void RegisterHotkey()
		{
			if (GlobalHotkey == null)
			{
				GlobalHotkey = new MCLHotkey.SystemWideHotkeyComponent();
				MCLHotkey.SystemWideHotkeyComponent hotkey;
				hotkey = GlobalHotkey;
				hotkey.Altkey = IsRecording;
				hotkey.ControlKey = IsFavoritesDirty;
				hotkey.ShiftKey = IsPrinting;
				hotkey.WinKey = IsUpdateAvailable;
				hotkey.HotKey = HotkeyKeys;
				GlobalHotkey.HotkeyPressed += new EventHandler(this.HandleHotKey);
			}
			else
			{
				if (!(GlobalHotkey.HotKey == HotkeyKeys))
				{
					// The handler is detached and the old component released before a new one is
					// built, so HandleHotKey stays subscribed once.
					GlobalHotkey.HotkeyPressed -= new EventHandler(this.HandleHotKey);
					MCLHotkey.SystemWideHotkeyComponent hotkey;
					object oldHotkey;
					oldHotkey = GlobalHotkey;
					Borland.Vcl.SysUtils.Unit.FreeAndNil(ref oldHotkey);
					GlobalHotkey = oldHotkey as MCLHotkey.SystemWideHotkeyComponent;
					GlobalHotkey = new MCLHotkey.SystemWideHotkeyComponent();
					hotkey = GlobalHotkey;
					hotkey.Altkey = IsRecording;
					hotkey.ControlKey = IsFavoritesDirty;
					hotkey.ShiftKey = IsPrinting;
					hotkey.WinKey = IsUpdateAvailable;
					hotkey.HotKey = HotkeyKeys;
					GlobalHotkey.HotkeyPressed += new EventHandler(this.HandleHotKey);
				}
			}
		}
		internal void LoadMenuLayout()
		{
			// The current CommandHolder layout is the default, so when nothing is stored the
			// designed layout stays.
			CommandHolder.Layout = Unit.RegistryStore.ReadString("Configuration", "Menus And Toolbars Layout", CommandHolder.Layout);
		}
		internal void SaveMenuLayout()
		{
			Unit.RegistryStore.WriteString("Configuration", "Menus And Toolbars Layout", CommandHolder.Layout);
		}
		/// <summary>
		/// Focuses the control for CurrentEditMode: 1 the font combo, 2 the grid, 3 the definition
		/// editor, 4 the letter bar. Any other value does nothing.
		/// </summary>
		internal void FocusActiveControl()
		{
			if (CurrentEditMode == 1)
			{
				ComboEditFont.BeginUpdate();
				ComboEditFont.Select();
				ComboEditFont.EndUpdate();
			}
			else
			{
				if (CurrentEditMode == 2)
				{
					DictionaryGrid.Select();
				}
				else
				{
					if (CurrentEditMode == 3)
					{
						DefinitionEditor.Select();
					}
					else
					{
						if (CurrentEditMode == 4)
						{
							LetterBar.Select();
						}
					}
				}
			}
		}
		/// <summary>
		/// Chooses a dictionary to open at startup. A command-line argument wins. Otherwise
		/// OpacityLevel, which holds Start Action, decides: 1 reopens the last used file if it
		/// still exists, 2 picks one matching the current input language, and anything else opens
		/// none. If no dictionary is open afterwards, the form drops to normal mode with controls
		/// disabled and the second mode tab selected.
		/// </summary>
		internal void OpenStartupDictionary()
		{
			string dictionaryPath;
			if (Borland.Delphi.System.Unit.ParamCount() > 0)
			{
				dictionaryPath = System.Environment.CommandLine;
				string programPath;
				programPath = Borland.Delphi.System.Unit.ParamStr(0);
				int skipLength;
				// Skips the program path plus 3 characters, which fits a quoted program path
				// followed by one space. With "C:\App\td.exe" D:\x.dic, ParamStr(0) is 13
				// characters long, so the text from index 16 is D:\x.dic. A command line no longer
				// than that gives an empty path.
				skipLength = ((programPath == null) ? 0 : programPath.Length) + 3;
				dictionaryPath = (dictionaryPath.Length > skipLength) ? dictionaryPath.Substring(skipLength) : "";
			}
			else
			{
				if (OpacityLevel == 1)
				{
					dictionaryPath = Unit.RegistryStore.ReadString("Configuration", "Last Used Dictionary", "");
					if (string.IsNullOrEmpty(dictionaryPath))
					{
						dictionaryPath = "";
					}
					else
					{
						if (Borland.Vcl.SysUtils.Unit.FileExists(dictionaryPath) == false)
						{
							dictionaryPath = "";
						}
					}
				}
				else
				{
					if (OpacityLevel == 2)
					{
						dictionaryPath = GetDictionaryByLang(System.Windows.Forms.Application.CurrentInputLanguage.Culture.EnglishName);
					}
					else
					{
						dictionaryPath = "";
					}
				}
			}
			System.Windows.Forms.Application.DoEvents();
			if (!string.IsNullOrEmpty(dictionaryPath))
			{
				OpenDictionary(dictionaryPath);
			}
			if (string.IsNullOrEmpty(Unit.CurrDict))
			{
				NavigatorEntries.Visible = false;
				SetEditMode(false);
				DisableControls();
				ModeTabs.SelectedTab = ModeTabs.Tabs[1];
			}
			System.Windows.Forms.Application.DoEvents();
		}
		/// <summary>
		/// Splits the stored comma text into a string list and appends each entry to
		/// ColumnSearchBox in order. An empty value adds nothing. The box is not cleared, so a
		/// second call adds the entries again.
		/// </summary>
		internal void LoadSearchHistory()
		{
			Borland.Vcl.Classes.TStringList history;
			int lastIndex;
			int index;
			history = new Borland.Vcl.Classes.TStringList();
			history.CommaText = Unit.RegistryStore.ReadString("Configuration", "Search History", "");
			lastIndex = history.Count - 1;
			index = 0;
			if (lastIndex >= index)
			{
				// The bound is raised by one so the do-while covers indexes 0 through Count-1. The
				// guard above skips the loop for an empty list.
				lastIndex = lastIndex + 1;
				do
				{
					ColumnSearchBox.Items.Add(history.get_Strings(index));
					index = 1 + index;
				}
				while (!(index == lastIndex));
			}
		}
		/// <summary>
		/// Does the reverse of LoadSearchHistory. Each item is double-quoted and the items are
		/// joined with commas, so one and two words becomes "one","two words", which CommaText
		/// splits back.
		/// </summary>
		internal void SaveSearchHistory()
		{
			int lastIndex;
			int index;
			string history;
			history = "";
			lastIndex = ColumnSearchBox.Items.Count - 1;
			index = 0;
			if (lastIndex >= index)
			{
				lastIndex = lastIndex + 1;
				do
				{
					// The first item gets no leading comma.
					if (!string.IsNullOrEmpty(history))
					{
						history = history + "," + Borland.Vcl.SysUtils.Unit.QuotedStr(ColumnSearchBox.Items[index] as String, '"');
					}
					else
					{
						history = Borland.Vcl.SysUtils.Unit.QuotedStr(ColumnSearchBox.Items[index] as String, '"');
					}
					index = 1 + index;
				}
				while (!(index == lastIndex));
			}
			Unit.RegistryStore.WriteString("Configuration", "Search History", history);
		}
		internal void ApplyIcons()
		{
			// Runs only when IsModernOSPresent is false. It assigns task box and link icons from
			// two image lists, and several links share a single icon object.
			if (IsModernOSPresent() == false)
			{
				TaskBoxFileOpen.Icon = GetIcon(ImagesTray, 0);
				((SteepValley.Windows.Forms.ThemedControls.XPTaskBox) TaskBoxSearch).Icon = GetIcon(ImagesTray, 1);
				((SteepValley.Windows.Forms.ThemedControls.XPTaskBox) TaskBoxOptions).Icon = ((SteepValley.Windows.Forms.ThemedControls.XPTaskBox) TaskBoxSearch).Icon;
				LabelLinkBrowse.Icon = GetIcon(LowDepthImagesSmall, 0);
				LabelLinkAdd.Icon = LabelLinkBrowse.Icon;
				LabelLinkRemove.Icon = LabelLinkBrowse.Icon;
				LabelLinkEditHelp.Icon = GetIcon(LowDepthImagesSmall, 1);
				LabelLinkSearch.Icon = GetIcon(LowDepthImagesSmall, 2);
				LabelLinkPrint.Icon = GetIcon(LowDepthImagesSmall, 3);
				LabelLinkSettingsMore.Icon = GetIcon(LowDepthImagesSmall, 4);
				LabelLinkFavorite.Icon = LabelLinkPrint.Icon;
				LabelLinkCopy.Icon = LabelLinkPrint.Icon;
				LabelLinkEditMore.Icon = LabelLinkPrint.Icon;
				LabelLinkOptionsReset.Icon = LabelLinkPrint.Icon;
				LabelLinkOptionsKeys.Icon = LabelLinkPrint.Icon;
				LabelLinkOptionsFonts.Icon = LabelLinkPrint.Icon;
				LabelLinkOptionsColors.Icon = LabelLinkPrint.Icon;
				LabelLinkTrayHelp.Icon = LabelLinkPrint.Icon;
				LabelLinkTrayAbout.Icon = LabelLinkPrint.Icon;
			}
		}
		/// <summary>
		/// Treats a missing or true Firstrun value as a first run. It sets IsSearchDirty and seeds
		/// a larger window and task pane on screens wider than 800 pixels. It then clears the flag
		/// and creates the user dictionary folder under the personal folder, storing MyPath instead
		/// if creation throws. These seeded values are read only if this runs before LoadSettings.
		/// </summary>
		internal void CheckFirstRun()
		{
			if (Unit.RegistryStore.ReadBool("Configuration", "Firstrun", true) == false)
			{
				IsSearchDirty = false;
			}
			else
			{
				IsSearchDirty = true;
				if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width > 800)
				{
					Unit.RegistryStore.WriteInteger("Configuration", "Window Height", 606);
					Unit.RegistryStore.WriteInteger("Configuration", "Window Width", 866);
					Unit.RegistryStore.WriteInteger("Configuration", "Task Pane Width", 268);
				}
				Unit.RegistryStore.WriteBool("Configuration", "Firstrun", false);
				string dictionaryFolder;
				dictionaryFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
				dictionaryFolder = dictionaryFolder + "\\My Top Dictionary Studio 2005 Dictionaries";
				if (Borland.Vcl.SysUtils.Unit.DirectoryExists(dictionaryFolder) == false)
				{
					try
					{
						System.IO.Directory.CreateDirectory(dictionaryFolder);
					}
					catch (Exception)
					{
						dictionaryFolder = Unit.MyPath;
					}
					Unit.RegistryStore.WriteString("Paths", "My Dictionaries", dictionaryFolder);
				}
				// If Start Action is still the default 2 but no dictionary matches the current
				// input language, it is changed to 1, which OpenStartupDictionary treats as
				// reopening the last used file.
				if (Unit.RegistryStore.ReadInteger("Configuration", "Start Action", 2) == 2)
				{
					if (string.IsNullOrEmpty(GetDictionaryByLang(System.Windows.Forms.Application.CurrentInputLanguage.Culture.EnglishName)))
					{
						Unit.RegistryStore.WriteInteger("Configuration", "Start Action", 1);
					}
				}
			}
		}
		/// <summary>
		/// Selects the item equal to the text if it is present. A missing text leaves the selection
		/// unchanged.
		/// </summary>
		internal void SelectComboItem(string text, ref ComboBox comboBox)
		{
			int itemIndex;
			itemIndex = comboBox.Items.IndexOf(text);
			if (itemIndex > -1)
			{
				comboBox.SelectedIndex = itemIndex;
			}
		}
		internal string GetSelectedComboText(ref ComboBox comboBox)
		{
			// Needs a selection, because with SelectedIndex at -1 the collection indexer throws.
			// An item that is not a string gives null.
			return comboBox.Items[comboBox.SelectedIndex] as String;
		}
		/// <summary>
		/// Only the exact name Unknown is mapped to Formating. Every other value, null included,
		/// passes through unchanged.
		/// </summary>
		internal string NormalizeCategory(string actionName)
		{
			if (actionName == "Unknown")
			{
				return "Formating";
			}
			else
			{
				return actionName;
			}
		}
		/// <summary>
		/// Repairs the paths LoadSettings read when their folders no longer exist. A missing common
		/// path becomes MyPath. A missing user path is recreated under the personal folder, or
		/// becomes MyPath if creation throws. Unlike CheckFirstRun, the new user path is not
		/// written to the registry here.
		/// </summary>
		internal void EnsureDictionaryPaths()
		{
			if (Borland.Vcl.SysUtils.Unit.DirectoryExists(Unit.CommonDictPath) == false)
			{
				Unit.CommonDictPath = Unit.MyPath;
			}
			if (Borland.Vcl.SysUtils.Unit.DirectoryExists(Unit.UserDictPath) == false)
			{
				string dictionaryFolder;
				dictionaryFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
				dictionaryFolder = dictionaryFolder + "\\My Top Dictionary Studio 2005 Dictionaries";
				try
				{
					System.IO.Directory.CreateDirectory(dictionaryFolder);
				}
				catch (Exception)
				{
					dictionaryFolder = Unit.MyPath;
				}
				Unit.UserDictPath = dictionaryFolder;
			}
		}
		/// <summary>
		/// Returns true without asking when the reminder is turned off in the registry. Otherwise
		/// it shows the reminder dialog and returns true only for OK.
		/// </summary>
		internal bool ConfirmDeleteReminder()
		{
			bool confirmed;
			frmDeleteEntryReminder.TRemindDeleteForm reminderForm;
			confirmed = false;
			if (Unit.RegistryStore.ReadBool("Configuration", "Show Delete Entry Reminder", true))
			{
				reminderForm = new frmDeleteEntryReminder.TRemindDeleteForm();
				if (reminderForm.ShowDialog() == DialogResult.OK)
				{
					confirmed = true;
				}
				else
				{
					confirmed = false;
				}
				reminderForm.Close();
			}
			else
			{
				confirmed = true;
			}
			System.Windows.Forms.Application.DoEvents();
			return confirmed;
		}
		/// <summary>
		/// Unless the registry turns it off, shows a balloon anchored to ButtonPrintCancel with a
		/// 10000 timeout that closes on deactivation or a key press. A click goes to
		/// OnBalloonHelpClosed.
		/// </summary>
		internal void ShowNotesBalloon()
		{
			DALMEMEX.Controls.BalloonHelp balloon;
			if (Unit.RegistryStore.ReadBool("Configuration", "Show Notes Balloon", true))
			{
				balloon = new DALMEMEX.Controls.BalloonHelp();
				Borland.Vcl.Classes.TStringList lines;
				lines = new Borland.Vcl.Classes.TStringList();
				lines.Add("There is note associated to this word/phrase. Click this");
				lines.Add("button to see it.");
				lines.Add("");
				lines.Add("Click here to not show this reminder again.");
				balloon.CloseOnDeactivate = true;
				balloon.CloseOnKeyPress = true;
				balloon.Timeout = 10000;
				balloon.EnableTimeout = true;
				balloon.Icon = GetIcon(ImagesCommand, 47);
				balloon.Caption = "Information";
				balloon.Content = lines.Text;
				((DALMEMEX.Controls.BalloonWindow) balloon).ShowBalloon(ButtonPrintCancel);
				((Control) balloon).Click += new EventHandler(this.OnBalloonHelpClosed);
			}
		}
		/// <summary>
		/// Reads edition details from Edition.ini in MyPath. The SKU values pass through Decrypt
		/// with Unit.MyGuid, while the Edition section and OrderURL are read as plain text. When
		/// WebEdition is true, the favorites export command is hidden.
		/// </summary>
		internal void LoadEditionInfo()
		{
			bool auto;
			Borland.Vcl.IniFiles.TIniFile inin;
			Dalvibex.EnDeCrypt.EncDec encs;
			auto = true;
			inin = new Borland.Vcl.IniFiles.TIniFile(Unit.MyPath + "\\Edition.ini");
			encs = new Dalvibex.EnDeCrypt.EncDec();
			Unit.TDEdition.Name = inin.ReadString("Edition", "EditionName", "");
			Unit.TDEdition.UnInstallGUID = inin.ReadString("Edition", "ProductID", "");
			Unit.TDEdition.WebEdition = inin.ReadBool("Edition", "WebEdition", true);
			Unit.TDEdition.HelpFile = inin.ReadString("Edition", "HelpFile", "");
			Unit.TDEdition.PublisherID = Dalvibex.EnDeCrypt.EncDec.Decrypt(inin.ReadString("SKU", "PubID", ""), Unit.MyGuid);
			Unit.TDEdition.PubKey = Dalvibex.EnDeCrypt.EncDec.Decrypt(inin.ReadString("SKU", "PubKey", ""), Unit.MyGuid);
			Unit.TDEdition.Prefix = Dalvibex.EnDeCrypt.EncDec.Decrypt(inin.ReadString("SKU", "Prefix", ""), Unit.MyGuid);
			Unit.TDEdition.RefNum = Dalvibex.EnDeCrypt.EncDec.Decrypt(inin.ReadString("SKU", "RefNum", ""), Unit.MyGuid);
			Unit.TDEdition.PreviewCertificate = Dalvibex.EnDeCrypt.EncDec.Decrypt(inin.ReadString("SKU", "PreviewCertificate", ""), Unit.MyGuid);
			Unit.TDEdition.ActivationID = Dalvibex.EnDeCrypt.EncDec.Decrypt(inin.ReadString("SKU", "ActivationID", ""), Unit.MyGuid);
			Unit.TDEdition.OrderURL = inin.ReadString("SKU", "OrderURL", "");
			if (Unit.TDEdition.WebEdition == auto)
			{
				CommandFavoritesExport.Visible = false;
			}
		}
		/// <summary>
		/// Builds the trial checker with a 30-day period and releases it at once when the product
		/// is registered. Otherwise the nag screen shows the days left and its result replaces
		/// IsFullVersion. When no days remain and the result is still not full, the logo process is
		/// shut down, and ClosingAllowed, which also makes MinimizeToTray do nothing, is set before
		/// Close.
		/// </summary>
		internal void CheckTrialStatus()
		{
			bool auto;
			frmNagScreen.TNagScreen nags;
			int DaysLeft;
			auto = true;
			TrialEdition = new TrialWatcher.TTrialEdition("tdstudio2005.lic", Unit.MyGuid, Unit.TDEdition, 30);
			IsFirstRun = false;
			IsFullVersion = TrialEdition.CheckIfRegistered();
			if (IsFullVersion == auto)
			{
				object oldTrial;
				oldTrial = TrialEdition;
				Borland.Vcl.SysUtils.Unit.FreeAndNil(ref oldTrial);
				TrialEdition = oldTrial as TrialWatcher.TTrialEdition;
			}
			else
			{
				DaysLeft = TrialEdition.ReturnNumberOfDaysLeft();
				nags = new frmNagScreen.TNagScreen();
				nags.HelpIcon = LabelLinkPrint.Icon;
				((Form) nags).Text = Unit.sProductName + ": " + Unit.TDEdition.Name + " Trial";
				nags.DaysLeft = DaysLeft;
				nags.ShowDialog();
				IsFullVersion = nags.MyBool;
				System.Windows.Forms.Application.DoEvents();
				if (DaysLeft == 0)
				{
					if (IsFullVersion == false)
					{
						ShutdownLogoProcess();
						ClosingAllowed = true;
						IsFirstRun = true;
						Close();
					}
				}
			}
		}
	}
}
