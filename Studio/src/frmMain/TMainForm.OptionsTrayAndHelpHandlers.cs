/*
 * Event handlers for the main dictionary window: display and program options dialogs, keystrokes
 * routed into the find box, detail-tab and side-panel navigation, tray, hotkey and window-state
 * reactions, the clipboard monitor switch, help-index search, and opening dictionaries from links,
 * dropped files or a keyboard-language change. Most handlers consult Unit.EditMode to decide
 * whether search input or editing applies, and treat an empty Unit.CurrDict as no dictionary open.
 * IsClipboardWatching is cleared by HandleWindowStateChange and set again by HandleDeactivate, and
 * HandleHotKey and OnInputLanguageChanged both read it. PopupTimeout names a grid row used by
 * HandleHotKey and the three column actions, and FilteredView is filled by SearchHelpIndex and
 * read back by OpenSelectedHelpTopic.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Diagnostics;
using C1.Win.C1Command;
using Borland.Vcl;
using Borland.Delphi;
using SteepValley.Windows.Forms;
using Infragistics.Win;
using TD.SandBar;
using HelpIndexViewer;
using vbAccelerator.Components.Clipboard;

namespace frmMain
{
	public partial class TMainForm : System.Windows.Forms.Form
	{

		#region Events

		private void ShowDisplayOptions(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// The current grid layout is written next to the dictionary, e.g. "words.dictionary"
			// becomes "words.vpf", before the dialog opens.
			this.DictionaryGrid.SaveLayout(Borland.Vcl.SysUtils.Unit.ChangeFileExt(Unit.CurrDict , ".vpf"));
			// The dialog is stored in the shared frmDisplayOptions.Unit.DisplayOptions field, so
			// code outside this method can reach the instance being shown.
			frmDisplayOptions.Unit.DisplayOptions = new frmDisplayOptions.TDisplayOptions();
			// Column widths are captured before ShowDialog; a dictionary with a single column
			// records 0 for the second width.
			this.CurrentIndex = this.DictionaryGrid.Splits[0].DisplayColumns[0].Width;
			if (this.DictionaryGrid.Columns.Count > 1) this.SelectedRow = this.DictionaryGrid.Splits[0].DisplayColumns[1].Width; else this.SelectedRow = 0;
			// Only OK applies the new preview layout; Cancel just returns focus to the active
			// control.
			if (frmDisplayOptions.Unit.DisplayOptions.ShowDialog() == DialogResult.OK) this.ApplyPreviewGrid();
			else this.FocusActiveControl();
			Application.DoEvents();
		}

		private void ShowSandBarMenu(object sender, System.EventArgs e)
		{
			this.DropDownPrint.Show();
		}

		private void ClickTabOneButton(object sender, System.EventArgs e)
		{
			this.CommandThesaurus.PerformClick();
		}

		private void ClickTabTwoButton(object sender, System.EventArgs e)
		{
			this.CommandPreviewPrintAll.PerformClick();
		}

		private void SelectFirstTab(object sender, System.EventArgs e)
		{
			this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[0];
		}

		private void SelectNextTab(object sender, System.EventArgs e)
		{
			// Forward moves skip a tab whose command is disabled and never go past tab 3: from tab
			// 1 with CommandPreviewPrintAll disabled the index 2 becomes 3, and from tab 0 with
			// CommandThesaurus disabled the index 1 becomes 3.
			int tabIndex = this.DetailTabs.SelectedTab.Index;
			tabIndex ++;
			// skip disabled tabs
			if (!this.CommandPreviewPrintAll.Enabled && (tabIndex == 2)) tabIndex = 3;
				else if (!this.CommandThesaurus.Enabled && (tabIndex == 1)) tabIndex = 3;
			// From tab 3 the index reaches 4, which fails this check, so the selection stays put.
			if (tabIndex <= 3) this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[tabIndex];
		}

		private void SelectPreviousTab(object sender, System.EventArgs e)
		{
			// Mirror of SelectNextTab: disabled tabs 2 or 1 fall back to tab 0, and moving back
			// from tab 0 gives -1, which leaves the selection unchanged.
			int tabIndex = this.DetailTabs.SelectedTab.Index;
			tabIndex --;
			// skip disabled tabs
			if (!this.CommandPreviewPrintAll.Enabled && (tabIndex == 2)) tabIndex = 0;
				else if (!this.CommandThesaurus.Enabled && (tabIndex == 1)) tabIndex = 0;
			if (tabIndex >= 0) this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[tabIndex];
		}

		private void ToggleHelpPanel(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// When the key polled through GetKeyState(112) is held and the panel button is already
			// pressed, the help search box is focused instead of toggling the panel.
			if (this.IsKeyDown(Borland.Vcl.Windows.Unit.GetKeyState(112)) && this.CommandFavoritesAdd.Pressed)
				this.TextBoxOptionsName.Select();
			else
			{
				// toggle button
				this.CommandFavoritesAdd.Pressed = !this.CommandFavoritesAdd.Pressed;
				// The side bar is made visible in both directions; the pressed state only decides
				// whether tab 3 or tab 0 is selected.
				this.SandBarMain.Visible = true;
				if (this.CommandFavoritesAdd.Pressed)
					this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[3];
				else  this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[0];
			}
		}

		private void ClickToolbarToggle(object sender, System.EventArgs e)
		{
			// Forwarded through PerformClick so the command's own click handling runs, the same as
			// a real click.
			this.CommandFavoritesAdd.PerformClick();
		}

		private void HandleClosing(object sender, System.EventArgs e)
		{
			// The clipboard notifier is uninstalled on every close, whether or not settings are
			// saved.
			if (this.ClipboardNotifier != null) this.ClipboardNotifier.Uninstall();
			// On a first run none of the layout, favorites, recent list or settings are written,
			// and the dictionary is not closed here.
			if (!this.IsFirstRun)
			{
				this.SaveMenuLayout();
				this.StoreFavorites();
				this.SaveRecentDictionaries();
				this.SaveSettings();
				// The dictionary is closed only after all settings have been stored.
				this.CloseDictionary();
			}
		}

		private void OpenDictionaryFromLink(object sender, System.EventArgs e)
		{
			// A wait form is shown and refreshed so it paints before OpenDictionary blocks the UI
			// thread.
			this.WaitCursorForm = new frmHourGlass.THourGlassForm();
			this.WaitCursorForm.LetterBox.Theme = TaskBoxFileOpen.Theme;
			this.WaitCursorForm.Show();
			this.WaitCursorForm.Refresh();
			// The direct cast requires the sender to be an XPLinkedLabelIcon; its Tag carries the
			// dictionary path, and a non-string Tag becomes null.
			SteepValley.Windows.Forms.XPLinkedLabelIcon link = (XPLinkedLabelIcon)sender;
            this.OpenDictionary(link.Tag as string);
			this.WaitCursorForm.Close();
			// Focus moves to the find box only if a dictionary is open after the attempt;
			// BeginUpdate/EndUpdate wrap the selection to avoid flicker.
			if (Borland.Delphi.System.Unit.CompareStrings(Unit.CurrDict , "") != 0 )
			{
				this.ComboEditFont.BeginUpdate();
				this.ComboEditFont.Select();
				this.ComboEditFont.EndUpdate();
			}
		}

		private void CommitSearchText(object sender, System.EventArgs e)
		{
			// The search timer is stopped first so a pending timed search does not fire after the
			// word has been committed.
			this.SearchTimer.Stop();
			// With no word in the view (no dictionary open) there is nothing to keep.
			if (this.DictDataView.Count == 0) return;
			string word;

			// The word to remember comes from column 0 or column 1 of the current grid row
			// depending on which search option is checked, otherwise from the typed text.
			if (this.CommandSearchOptions.Checked)
				word = this.DictDataView[this.DictionaryGrid.Row][0] as string;
			else if (this.CommandSearchReplace.Checked)
				word = this.DictDataView[this.DictionaryGrid.Row][1] as string;
			else word = this.ComboEditFont.Text;

			// Duplicates are not added, so each word appears once in the find box history.
			if (this.ComboEditFont.Items.IndexOf(word) == -1)
				this.ComboEditFont.Items.Add(word);
			// move focus back
			if (!Unit.EditMode)
				if (this.CommandSearchFilter.Checked)
					this.DefinitionEditor.Select(); else this.DictionaryGrid.Select();
		}

		private void ToggleEditMode(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Pending definition text is saved before checking HasChanges, so the last edit counts
			// as a change.
			if (Unit.EditMode)
				this.SaveDefinitionText(sender, null);
			
			if (Unit.EditMode && DictDataSet.HasChanges() && this.IsFileWritable(Unit.CurrDict))
			{
				// Choosing OK triggers CommandTranslate; AcceptChanges then runs whatever the
				// answer, so the current changes no longer count and the prompt does not come back
				// for them.
				if (frmMsgBox.Unit.ShowMessage(2, Unit.sProductName, "Save confirmation", "Before you leave edit mode, would you like to save the dictionary?", 0) == DialogResult.OK) this.CommandTranslate.PerformClick();
				DictDataSet.AcceptChanges();
			}

			// CommandIndent.Pressed is still the old state here, so this runs when leaving edit
			// mode with IsRegexSearch set; the letter bar style is restored and refilled, and the
			// grid row is saved and put back around the refill.
			if (this.CommandIndent.Pressed && this.IsRegexSearch)
			{
				int activeRow = this.DictionaryGrid.Row;
				LetterBar.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio;
				this.FillLetterBar();
				this.DictionaryGrid.Row = activeRow;
			}

			// toggle button pressed
			this.CommandIndent.Pressed = !this.CommandIndent.Pressed;
			// SetEditMode receives the new pressed state, so the button and the mode stay in step.
			this.SetEditMode(this.CommandIndent.Pressed);
			Application.DoEvents();

			// The reminder shows by default; it is skipped only once the registry value has been
			// set to false.
			if (Unit.EditMode && Unit.RegistryStore.ReadBool("Configuration", "Show Edit Mode Reminder", true))
			{
				frmEditModeInfo.TEditModeInfoForm editModeInfo;
				
				// show an informative message, when user goes into edit mode
				editModeInfo = new frmEditModeInfo.TEditModeInfoForm();
				editModeInfo.ShowDialog();
				editModeInfo.Close();
				Application.DoEvents();
				this.FocusActiveControl();
			}
		}

		private void HandleSearchKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Backspace is handled here only outside edit mode and with a non-empty find box.
			if ((e.KeyCode == Keys.Back) && (Borland.Delphi.System.Unit.CompareStrings(this.ComboEditFont.Text , "") != 0) && !Unit.EditMode)
			{
				// get the current content
				int i;
				string s;

				// The Delphi Delete index is 1-based, so deleting at the text length drops the
				// last character: "abc" gives i = 3, s becomes "ab", and i becomes 2, the new end
				// for the caret.
				i = this.ComboEditFont.Text?.Length ?? 0;
				s = this.ComboEditFont.Text;

				// remove the last character typed
				Borland.Delphi.System.Unit.Delete(ref s, i, 1);
				i --;
				this.ComboEditFont.BeginUpdate();
				this.ComboEditFont.Text = s;
				this.ComboEditFont.Select();
				this.ComboEditFont.Select(i, 0);
				this.ComboEditFont.EndUpdate();
			}
			else if ((e.KeyCode == Keys.Escape) && !Unit.EditMode)
			{
				// ESC clears the find box
				this.ComboEditFont.BeginUpdate();
				this.ComboEditFont.Text = "";
				this.ComboEditFont.Select();
				this.ComboEditFont.EndUpdate();
			}
			else if ((e.KeyCode == Keys.Space) && e.Control)
				this.DictionaryGrid.Row = this.DictionaryGrid.FirstRow + this.DictionaryGrid.VisibleRows;
			else if (e.KeyCode == Keys.Home)
			{
				// Home key moves cursor to the end of the text
				this.ComboEditFont.BeginUpdate();
				this.ComboEditFont.Select();
				this.ComboEditFont.Select(this.ComboEditFont.Text?.Length ?? 0, 0);
				this.ComboEditFont.EndUpdate();
				// Marking Home as handled keeps the box from also moving the caret to the start.
				e.Handled = true;
			}
			else if ((e.KeyCode == Keys.Escape) && Unit.EditMode && this.DefinitionEditor.Focused)
			{
				this.RefreshCurrentRecord();
				this.ComboEditFont.BeginUpdate();
				this.ComboEditFont.Text = "";
				this.ComboEditFont.Select();
				this.ComboEditFont.EndUpdate();
			}
			else if ((e.KeyCode == Keys.Delete) && this.DictionaryGrid.Focused && !this.DictionaryGrid.EditActive && Unit.EditMode && this.ConfirmDeleteReminder())
			{
				// delete word on Del
				this.DictionaryGrid.Delete();
				this.RefreshCurrentRecord();
			}
		}
		
		private void HandleSearchKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// no search in edit mode
			if (!Unit.EditMode)
			{
				// key input goes into the find box
				if (char.IsLetterOrDigit(e.KeyChar) || (!this.IsKeyDown(Borland.Vcl.Windows.Unit.GetKeyState(17)) && (e.KeyChar == ' ')))
				{
					this.ComboEditFont.BeginUpdate();
					this.ComboEditFont.Select();
					// Inserting at the text length appends the typed character, and the caret is
					// then placed after it.
					this.ComboEditFont.Text = this.ComboEditFont.Text.Insert(this.ComboEditFont.Text?.Length ?? 0, Borland.Delphi.System.Unit.CharToString(e.KeyChar));
					this.ComboEditFont.Select(this.ComboEditFont.Text?.Length ?? 0, 0);
					this.ComboEditFont.EndUpdate();
				}
			}
		}

		private void ShowOptions(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			frmOptions.TOptionsForm options;
			
			// Each field of the dialog is loaded from current form state before showing it and
			// copied back only on OK.
			options = new frmOptions.TOptionsForm();
			// read current settings
			options.MemoFont = new System.Drawing.Font(this.DefinitionEditor.Font, this.DefinitionEditor.Font.Style);
			// OpacityLevel 1 and 2 map to the two radio options; 0 leaves both unchecked, and the
			// same mapping is reversed after OK.
			if (this.OpacityLevel == 1) options.btnCheckAutoOpen.Checked = true;
			else if (this.OpacityLevel == 2) options.btnCheckOpenDefault.Checked = true;
			options.btnCheckAlwaysEdit.Checked = this.IsDirty;
			options.btnCheckShowNav.Checked = this.IsDictionaryLoaded;
			options.btnCheckBackground.Checked = this.IsReadOnly;
			// The start-minimized and hotkey boxes are only enabled while the background option is
			// on; on OK both values are copied back whatever their enabled state.
			if (this.IsReadOnly)
			{
				options.btnCheckStartMinimized.Checked = this.IsFullScreen;
				options.btnCheckHotkey.Checked = this.IsEditing;
			}
			else
			{
				options.btnCheckStartMinimized.Enabled = false;
				options.btnCheckHotkey.Enabled = false;
			}
			options.btnCheckFindAsYouType.Checked = this.CommandEditDefault.Checked;
			options.ClipboardGroup.CheckedIndex = this.ZoomLevel;
			options.TranslationGroup.CheckedIndex = this.FontSizeIndex;
			options.btnCheckAutoSwitch.Checked = this.IsAlwaysOnTop;
			// ShowLetterBar
			if (LetterBar.Style == Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio) options.btnCheckShowLetterBar.Checked = true;
			// In edit mode the letter bar option is disabled and widened to fit its longer
			// caption, and the OK branch leaves the bar untouched.
			if (Unit.EditMode)
			{
				// not available in edit mode
				options.btnCheckShowLetterBar.Enabled = false;
				options.btnCheckShowLetterBar.Text = "Show Letterbar (available when you are not in edit mode)";
				options.btnCheckShowLetterBar.Width = 352;
			}
			// HotKey 
			options.btnAltIncl.Checked = this.IsRecording;
			options.btnCtrlIncl.Checked = this.IsFavoritesDirty;
			options.btnShiftIncl.Checked = this.IsPrinting;
			options.btnWinKeyIncl.Checked = this.IsUpdateAvailable;
			// If the stored key has no matching entry, IndexOf returns -1 and nothing is selected.
			// The stored key is then kept unless a key is picked before OK.
			options.comboHotKey.SelectedIndex =options.comboHotKey.Items.IndexOf(frmOptions.Unit.GetStringFromKey(this.HotkeyKeys));
			// Changes are applied only on OK; Cancel keeps every setting as it was.
			if (options.ShowDialog() == DialogResult.OK)
			{
				// update settings
				this.DefinitionEditor.Font = new System.Drawing.Font(options.MemoFont, options.MemoFont.Style);
				// The current record is redrawn so the new editor font shows at once.
				this.RefreshCurrentRecord();
				if (options.btnCheckAutoOpen.Checked) this.OpacityLevel = 1;
				else if (options.btnCheckOpenDefault.Checked) this.OpacityLevel = 2;
				else this.OpacityLevel = 0;
				// Outside edit mode an unchecked letter bar gets the flat style and loses its
				// tabs, and a checked one is restyled and refilled.
				if (!Unit.EditMode && !options.btnCheckShowLetterBar.Checked)
				{
					LetterBar.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.NotePageFlat;
					LetterBar.Tabs.Clear();
				}
				else if (!Unit.EditMode)
				{ 
					// ShowLetterBar
					LetterBar.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio;
					this.FillLetterBar();
				}
				this.IsDirty = options.btnCheckAlwaysEdit.Checked;
				this.IsDictionaryLoaded = options.btnCheckShowNav.Checked;
				this.IsReadOnly = options.btnCheckBackground.Checked;
				this.IsFullScreen = options.btnCheckStartMinimized.Checked;
				this.CommandEditDefault.Checked = options.btnCheckFindAsYouType.Checked;
				// The radio group indexes are stored as bytes in ZoomLevel and FontSizeIndex.
				this.ZoomLevel = (byte)options.ClipboardGroup.CheckedIndex;
				this.FontSizeIndex = (byte)options.TranslationGroup.CheckedIndex;
				this.IsAlwaysOnTop = options.btnCheckAutoSwitch.Checked;
				this.IsEditing = options.btnCheckHotkey.Checked;
				if (options.comboHotKey.SelectedIndex != -1)
				{
					string hotKeyName = options.comboHotKey.Items[options.comboHotKey.SelectedIndex] as string;
		            this.HotkeyKeys = frmOptions.Unit.GetKeyFromString(hotKeyName);
				}
				this.IsRecording = options.btnAltIncl.Checked;
				this.IsFavoritesDirty = options.btnCtrlIncl.Checked;
				this.IsPrinting = options.btnShiftIncl.Checked;
				this.IsUpdateAvailable = options.btnWinKeyIncl.Checked;
				// ApplyOptionState runs after every field has been assigned, so it sees the
				// complete new configuration.
				this.ApplyOptionState();
				// update controls state
				if (Borland.Delphi.System.Unit.CompareStrings(Unit.CurrDict, "") == 0) this.NavigatorEntries.Visible = false;
			}
			// Refresh our window so it doesn't remain black
			Application.DoEvents();
			this.FocusActiveControl();
		}

		private void CopySelection(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// With no dictionary open nothing happens. A focused definition editor copies its
			// selection, or with nothing selected clicks CommandAlignCenter; otherwise grid column
			// 0 clicks CommandFormatUnderline and column 1 clicks CommandAlignLeft, the same
			// commands the three column actions below use.
			if (Borland.Delphi.System.Unit.CompareStrings(Unit.CurrDict, "") != 0)
				if (this.DefinitionEditor.Focused)
					// copy text in dictionary definition
					if (this.DefinitionEditor.SelectionLength > 0) this.DefinitionEditor.Copy(); else this.CommandAlignCenter.PerformClick();
				else if (this.DictionaryGrid.Col == 0) this.CommandFormatUnderline.PerformClick();
					else if (this.DictionaryGrid.Col == 1) this.CommandAlignLeft.PerformClick();
		}

		private void UpdateUndoRedoState(object sender, System.EventArgs e)
		{
			// has user modified the dictionary definition?
			this.DefinitionEditor.Modified = Borland.Delphi.System.Unit.CompareStrings(this.DefinitionEditor.Rtf, this.LastSearchText) != 0;

			// update undo & redo
			this.CommandFormat.Enabled = this.DefinitionEditor.CanUndo;
			this.CommandFormatItalic.Enabled = this.DefinitionEditor.CanRedo;
			if (this.CommandFormat.Enabled == false)
			{
				this.CommandFormat.Text = "Can't Undo";
				this.CommandFormat.ToolTipText = this.CommandFormat.Text;
			}
			else 
			{
				this.CommandFormat.Text = "&Undo";
				// The tooltip wraps the editor's action name through NormalizeCategory, as "Undo "
				// + NormalizeCategory(name) + " in the Definition".
				this.CommandFormat.ToolTipText = "Undo " + this.NormalizeCategory(this.DefinitionEditor.UndoActionName) + " in the Definition";
			}
			if (this.CommandFormatItalic.Enabled == false)
			{
				this.CommandFormatItalic.Text = "Can't Redo";
				this.CommandFormatItalic.ToolTipText = this.CommandFormatItalic.Text;
			}
			else 
			{
				this.CommandFormatItalic.Text = "&Redo";
				this.CommandFormatItalic.ToolTipText = "Redo " + this.NormalizeCategory(this.DefinitionEditor.RedoActionName) + " in the Definition";
			}
		}

		private void ToggleNavigationPanel(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			this.CommandOptionsBrowse.Pressed = !this.CommandOptionsBrowse.Pressed;
			// The side bar's visibility follows the toggled button state.
			this.SandBarMain.Visible = this.CommandOptionsBrowse.Pressed;
            if (this.SandBarMain.Visible)
            {
                // The selected page's TabIndex picks which panel button is pressed: 2, 3 and 4
                // press CommandThesaurus, CommandPreviewPrintAll and CommandFavoritesAdd; other
                // values press none.
                switch (this.DetailTabs.SelectedTab.TabPage.TabIndex)
                {
                    case 2: this.CommandThesaurus.Pressed = true; break;
                    case 3: this.CommandPreviewPrintAll.Pressed = true; break;
                    case 4: this.CommandFavoritesAdd.Pressed = true; break;
                }
            }
		}

		private void RestoreWindowLayout(object sender, EventArgs e)
		{
			// LastFileName holds the command layout captured by HandleWindowStateChange on
			// minimize; an empty value means nothing to restore.
			if (Borland.Delphi.System.Unit.CompareStrings(this.LastFileName, "") != 0)
			{
				this.CommandHolder.Layout = this.LastFileName;
				Application.DoEvents();
			}
		}

		private void HandleWindowStateChange(object sender, System.EventArgs e)
		{
			if (Unit.MainForm.WindowState == FormWindowState.Minimized)
			{
				// Minimizing stores the command layout so RestoreWindowLayout can put it back, and
				// sets IsSpeaking.
				this.LastFileName = this.CommandHolder.Layout;
				this.IsSpeaking = true;
			}
			// Every state change clears IsClipboardWatching; HandleDeactivate sets it again.
			this.IsClipboardWatching = false;
		}

		private void MinimizeToTray(object sender, System.EventArgs e)
		{
			// Both tray handlers delegate to RestoreFromTray.
			this.RestoreFromTray();
		}

		private void CloseToTray(object sender, System.EventArgs e)
		{
			this.RestoreFromTray();
		}
		
		private void ExitApplication(object sender, System.EventArgs e)
		{
			// ClosingAllowed is set before Close, so it is already true while the close runs its
			// handlers.
			this.ClosingAllowed=true;
			this.Close();
		}

		private void HandleHotKey(object sender, System.EventArgs e)
		{
			// IsEditing mirrors the hotkey option in ShowOptions; while it is false the hotkey
			// does nothing.
			if (this.IsEditing == true)
			{
				// Branch order matters: a minimized window with no tray icon is restored and
				// activated, and a visible tray icon restores from the tray, first jumping to the
				// PopupTimeout row when it is not -1.
				if ((Unit.MainForm.WindowState == FormWindowState.Minimized) && !this.NotifyIconTray.Visible)
				{

					Unit.MainForm.WindowState = FormWindowState.Normal;

					Unit.MainForm.Activate();
				}
				else if (this.NotifyIconTray.Visible == true)
				{
					if (this.PopupTimeout > -1) this.DictionaryGrid.Row = this.PopupTimeout;
					this.RestoreFromTray();
				}
				else if (!this.IsClipboardWatching)
				{
					this.Activate();
				}
				else if (!this.NotifyIconTray.Visible) this.MinimizeToTray();
			}
		}

		private void HandleDeactivate(object sender, EventArgs e)
		{
			// Runs its body only on the first deactivation after IsClipboardWatching was cleared,
			// setting the flag and clearing IsSpeaking.
			if (this.IsClipboardWatching != true)
			{
				this.IsClipboardWatching = true;
				if (this.IsSpeaking == true) this.IsSpeaking = false;
				Application.DoEvents();
				this.FocusActiveControl();
			}
		}

		private void OnSearchTimerElapsed(object sender, System.EventArgs e)
		{
			// Stops TimerAutoHide, clears IsHotkeyEnabled and starts the clipboard monitor.
			this.TimerAutoHide.Stop();
			this.IsHotkeyEnabled = false;
			this.InitClipboardMonitor();
		}

		private void ClickAuxButton(object sender, System.EventArgs e)
		{
			this.CommandFileNew.PerformClick();
		}

		private void ApplyFirstColumnAction(object sender, System.EventArgs e)
		{
			// IsMinimizedToTray is true only while the command runs; the grid is moved to the
			// PopupTimeout row so the first-column command acts on that row, and the user's row is
			// put back afterwards.
			this.IsMinimizedToTray = true;
			int savedRow = this.DictionaryGrid.Row;
			this.DictionaryGrid.Row = this.PopupTimeout;

			this.CommandFormatUnderline.PerformClick();

			// restore row value
			this.DictionaryGrid.Row = savedRow;
			this.IsMinimizedToTray = false;
		}

		private void ApplySecondColumnAction(object sender, System.EventArgs e)
		{
			// Same pattern as ApplyFirstColumnAction, using the second-column command on the
			// PopupTimeout row.
			this.IsMinimizedToTray = true;
			int savedRow = this.DictionaryGrid.Row;
			this.DictionaryGrid.Row = this.PopupTimeout;

			this.CommandAlignLeft.PerformClick();

			// restore row values
			this.DictionaryGrid.Row = savedRow;
			this.IsMinimizedToTray = false;
		}

		private void ApplyThirdColumnAction(object sender, System.EventArgs e)
		{
			// Same pattern again, using CommandAlignCenter on the PopupTimeout row.
			this.IsMinimizedToTray = true;
			int savedRow = this.DictionaryGrid.Row;
			this.DictionaryGrid.Row = this.PopupTimeout;

			this.CommandAlignCenter.PerformClick();

			// restore row values
			this.DictionaryGrid.Row = savedRow;
			this.IsMinimizedToTray = false;
		}

		private void OnInputLanguageChanged(object sender, System.Windows.Forms.InputLanguageChangedEventArgs e)
		{
			// switch Active dictionary by language change
			// Auto-switching applies only when enabled, outside edit mode, and while no text field
			// has focus, so a language change made for typing does not replace the dictionary.
			if (this.IsAlwaysOnTop && !Unit.EditMode && !this.TextBoxPreviewFilter.Focused && !this.NewFavoriteEditor.Focused && !this.FavoriteTitleEditor.Focused && !this.ComboEditFont.Focused && !this.ColumnSearchBox.Focused && !this.TextBoxOptionsName.Focused && (this.IsClipboardWatching))
            {
                frmReminder.TReminderForm reminder;
			                
                // The dictionary is looked up by the culture's English name; an empty result means
                // no dictionary is mapped to that language, and a match equal to the current
                // dictionary is not reopened.
                string dictionary = this.GetDictionaryByLang(e.Culture.EnglishName);
                if ((Borland.Delphi.System.Unit.CompareStrings(dictionary, "") != 0) && (Borland.Delphi.System.Unit.CompareStrings(dictionary, Unit.CurrDict) != 0))
				{
				  // open
				  if (Environment.OSVersion.Version.Major >= 5)
				  {
					  // On OS major version 5 and later a wait form is shown around
					  // OpenDictionary; older versions open directly without it.
					  this.WaitCursorForm = new frmHourGlass.THourGlassForm();
					  this.WaitCursorForm.LetterBox.Theme = TaskBoxFileOpen.Theme;
					  this.WaitCursorForm.Show();
					  this.WaitCursorForm.Refresh();
					  this.OpenDictionary(dictionary);
					  this.WaitCursorForm.Close();
				  }
				  else this.OpenDictionary(dictionary);
				  // inform user that autoswitching took place
				  if (Unit.RegistryStore.ReadBool("Configuration", "Show Dictionaries Auto Switching Reminder", true))
				  {
						// The reminder appears by default until its registry value is set to
						// false.
						reminder = new frmReminder.TReminderForm();
						reminder.ShowDialog();
						Application.DoEvents();
						this.FocusActiveControl();
				  }
				}
			}
		}

		private void ClearHistoryItems(object sender, System.EventArgs e)
		{
			this.ColumnSearchBox.Items.Clear();
		}

		private void ToggleClipboardMonitor(object sender, System.EventArgs e)
		{
			// The menu check drives ZoomLevel, the value ShowOptions shows as the clipboard
			// option: 1 when on, 0 when off.
			this.MenuItemTrayOptions.Checked = !this.MenuItemTrayOptions.Checked;
            if (this.MenuItemTrayOptions.Checked)
			{
			  this.ZoomLevel = 1;
				// A monitor is created only if none exists, so repeated toggling does not install
				// a second one.
				if (this.ClipboardNotifier == null) this.InitClipboardMonitor();
            }
			else
			{
				this.ZoomLevel = 0;
				if (this.ClipboardNotifier != null)
				{
					this.ClipboardNotifier.Uninstall();
					// After uninstalling, the two commands are enabled again.
					this.CommandFontSmaller.Enabled = true;
					this.CommandSpellCheck.Enabled = true;
					// FreeAndNil takes an object reference, so the notifier goes through an object
					// variable and the result is cast back into ClipboardNotifier.
					object notifier = this.ClipboardNotifier as Object;
					Borland.Vcl.SysUtils.Unit.FreeAndNil(ref notifier);
					this.ClipboardNotifier = notifier as ClipboardChangeNotifier;
				}
			}
		}

		private void SetViewModeTwo(object sender, System.EventArgs e)
		{
			this.CurrentEditMode = 2;
		}
		
		private void OnFirstPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// IsFirstPaintPending makes this startup work run only on the first paint.
			if (this.IsFirstPaintPending)
			{
			  this.IsFirstPaintPending = false;
			  this.ShutdownLogoProcess();
			  // The window is maximized only if that was recorded in the registry, and it goes to
			  // the tray at startup when both background and start-minimized are enabled.
			  if (Unit.RegistryStore.ReadBool("Configuration", "Window Maximized", false)) this.WindowState = FormWindowState.Maximized;
			  if (this.IsReadOnly && this.IsFullScreen) this.MinimizeToTray();
			  Application.DoEvents();
			  // The welcome dialog is skipped when start-minimized is on, even if the registry
			  // asks for it.
			  if (Unit.RegistryStore.ReadBool("Configuration", "Show Welcome Screen At Startup", true) && !this.IsFullScreen)
			  {
				  frmIntro.TIntroForm introForm = new frmIntro.TIntroForm();
				  introForm.HelpIcon = this.LabelLinkPrint.Icon;
				  introForm.Text = introForm.Text + ": " + Unit.TDEdition.Name;
				  introForm.ShowDialog();
				  this.FocusActiveControl();
			  }
			}
		}

		private void RefreshDisplay(object sender, System.EventArgs e)
		{
			this.UpdateFavoriteButtons();
		}

		private void CustomizeToolbars(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			this.CommandHolder.Customize();
			this.FocusActiveControl();
		}
		
		private void OnSelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			// search for selected letter
			if (!this.IsWholeWord)
			{
				int row;
				string letter = e.Tab.Text;
				row = this.LocateWordRow("a", letter, false);
				this.DictionaryGrid.Row = row;
			}
		}

		private void SetViewModeFour(object sender, System.EventArgs e)
		{
			this.CurrentEditMode = 4;
		}

		private void ApplyFontToSelection(object sender, System.EventArgs e)
		{
			// set Font on active text
			if (Unit.EditMode == true)
			{
				// Only in edit mode. A null SelectionFont falls back to the chosen face at 8.25
				// points with default style; otherwise size and style are kept and only the face
				// changes.
				string fontName = this.GetSelectedComboText(ref this.ComboSearchScope);
				this.DefinitionEditor.Select();
				if (this.DefinitionEditor.SelectionFont != null)
					this.DefinitionEditor.SelectionFont = new System.Drawing.Font(fontName, this.DefinitionEditor.SelectionFont.Size, this.DefinitionEditor.SelectionFont.Style); else this.DefinitionEditor.SelectionFont = new System.Drawing.Font(fontName, 8.25f);
			}
		}

		private void EndGridEdit(object sender, System.EventArgs e)
		{
			this.DictionaryGrid.EditActive = false;
		}

		private void ApplyFontSize(object sender, System.EventArgs e)
		{
			// set FontSize on active text
			if ((this.ComboPreviewFont.SelectedIndex != -1) && (Unit.EditMode == true))
			{
				this.DefinitionEditor.Select();
				System.Drawing.Font currentFont = this.DefinitionEditor.SelectionFont;
				// When SelectionFont is null the editor's base font supplies the name and style,
				// and only the size comes from the combo text.
				if (currentFont == null) currentFont = this.DefinitionEditor.Font;
				this.DefinitionEditor.SelectionFont = new System.Drawing.Font(currentFont.Name,
					System.Convert.ToSingle(this.ComboPreviewFont.Text),
					currentFont.Style);
			}
		}

		private void UpdateFirstColumnTitle(object sender, System.EventArgs e)
		{
			// header text change of first column
			if (this.TextBoxFilter.Focused && (Borland.Delphi.System.Unit.CompareStrings(this.DictionaryGrid.Columns[0].Text, this.TextBoxFilter.Text) != 0))
			{
				this.DictionaryGrid.Columns[0].Text = this.TextBoxFilter.Text;
				this.DictionaryGrid.Columns[0].Refresh();
			}
		}

		private void UpdateSecondColumnTitle(object sender, System.EventArgs e)
		{
			// header text change of second column
			if (this.TextBoxOptionsPath.Focused && (this.DictionaryGrid.Columns.Count > 1) && (Borland.Delphi.System.Unit.CompareStrings(this.DictionaryGrid.Columns[1].Text, this.TextBoxOptionsPath.Text) != 0))
			{
				this.DictionaryGrid.Columns[1].Text = this.TextBoxOptionsPath.Text;
				this.DictionaryGrid.Columns[1].Refresh();
			}
		}

		private void SyncColumnTitleBoxes(object sender, System.EventArgs e)
		{
			// Loads the title box matching the current grid column with that column's header text.
			if (this.DictionaryGrid.Col == 0) this.TextBoxFilter.Text = this.DictionaryGrid.Columns[0].Text;
			else if (this.DictionaryGrid.Col == 1) this.TextBoxOptionsPath.Text = this.DictionaryGrid.Columns[1].Text;
		}

		private void HandleColumnTitleKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape cancels the navigator edit; Enter ends it, leaves grid edit mode, returns
			// focus to the grid and refreshes column 0 and the current record.
			if (e.KeyCode == Keys.Escape) this.NavigatorEntries.Buttons.CancelEdit.DoClick();
			else if (e.KeyCode == Keys.Enter)
			{
				this.NavigatorEntries.Buttons.EndEdit.DoClick();
				this.DictionaryGrid.EditActive = false;
				this.DictionaryGrid.Select();
				this.DictionaryGrid.RefreshCol(0);
				this.RefreshCurrentRecord();
			}
		}

		private void UninstallProduct(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			string systemFolder = System.Environment.SystemDirectory;
			// Starts msiexec from the system folder with "/I" followed directly by the edition's
			// UnInstallGUID, with no space between.
			Process.Start(systemFolder+@"\msiexec.exe" , "/I"+Unit.TDEdition.UnInstallGUID);
		}

		private void OpenVendorWebsite(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			Unit.OpenURL("http://www.vendor.example");
		}

		private void MoveCaretToEnd(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// deselect all text
			this.ComboEditFont.BeginUpdate();
			this.ComboEditFont.Select();
			// Placing a zero-length selection at the end removes any highlight and leaves the
			// caret after the last character.
			this.ComboEditFont.Select(this.ComboEditFont.Text?.Length ?? 0, 0);
			this.ComboEditFont.EndUpdate();
		}

		private void OnSelectedTabChanging(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e)
		{
			// When CommandNavigateNext is disabled, btnFavClose is clicked before the tab changes.
			if (!this.CommandNavigateNext.Enabled) btnFavClose.PerformClick();
		}

		private void RefreshEditState(object sender, System.EventArgs e)
		{
			if (Unit.EditMode)
				this.RefreshCurrentRecord();
		}
		
		private void OnTrayMenuPopup(object sender, System.EventArgs e)
		{
			this.IsTrayMenuShown = true;
		}

		private void MoveCaretToFieldEnd(object sender, EventArgs e)
		{
			// move text CaretPosition to the end
			this.TextBoxPreviewFilter.Select();
			this.TextBoxPreviewFilter.Select(this.TextBoxPreviewFilter.Text?.Length ?? 0, 0);
		}
		
		private void ApplySelectedItem(object sender, System.EventArgs e)
		{
			// Copies the chosen history entry into the find box, then runs the search command on
			// it.
			string selectedText = this.ComboEditFont.Items[this.ComboEditFont.SelectedIndex] as string;
			this.ComboEditFont.BeginUpdate();
			this.ComboEditFont.Text = selectedText;
			this.ComboEditFont.EndUpdate();
			this.MenuSearch.PerformClick();
		}

		private void EnforceMinimumPanelWidth(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Keeps the side bar at least 232 pixels wide, e.g. a drag to 200 snaps back to 232.
			if (this.SandBarMain.Width < 232) this.SandBarMain.Width = 232;
		}

		private void SyncPanelVisibility(object sender, System.EventArgs e)
		{
			// The center panel is shown or hidden together with the navigator panel.
			this.PanelCenter.Visible = this.PanelNavigator.Visible;
		}

		private void DisableGoToBackgroundReminder(object sender)
		{
			// Writes false permanently, so the reminder is not shown again.
			Unit.RegistryStore.WriteBool("Configuration", "Show Go To Background Reminder", false);
		}

		private void PurchaseFullVersion(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// open trial form and call purchase if successfull
			if (TrialEdition.Purchase() == 0)
			{
				this.IsFullVersion = true;
				this.CommandTrayToggle.Visible = false;
			}
		}
		
		private void ShowHelpContents(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// open help file
			Help.ShowHelp(this, Unit.TDEdition.HelpFile, HelpNavigator.TableOfContents);
		}

		private void SearchHelpIndex(object sender, EventArgs e)
		{
			// The index viewer is created on the first search from the help file path with its
			// extension changed to ".hindx", then reused.
			if (this.HelpIndexViewer == null)
				this.HelpIndexViewer = new global::HelpIndexViewer.THelpIndexViewer(Borland.Vcl.SysUtils.Unit.ChangeFileExt(Unit.TDEdition.HelpFile, ".hindx"));
			// delete prev. searches
			this.ListViewTray.Items.Clear();
			// find
			this.FilteredView = this.HelpIndexViewer.Search(this.TextBoxOptionsName.Text);
			// show findings
			this.ListViewTray.BeginUpdate();
			System.Windows.Forms.ListViewItem lstItem;
			int idx, imgIdx;
			// A modern OS uses image 0 from the current list; otherwise the low-depth list is
			// swapped in and image 3 is used.
			if (IsModernOSPresent() == true) imgIdx = 0;
			else { this.ListViewTray.SmallImageList = LowDepthImagesSmall; imgIdx = 3; }
			for (idx = 0; idx <= this.FilteredView.Count - 1; idx ++)
			{
				lstItem = new System.Windows.Forms.ListViewItem();
				lstItem.ImageIndex = imgIdx;
				lstItem.Text = this.FilteredView[idx]["Title"] as string;
				lstItem.ForeColor = System.Drawing.Color.DarkBlue;
				lstItem.Font = new System.Drawing.Font(lstItem.Font, System.Drawing.FontStyle.Italic);
				this.ListViewTray.Items.Add(lstItem);
			}
			// An empty result shows the status label and disables the open button.
			if (this.ListViewTray.Items.Count > 0)
			{
				this.LabelTrayStatus.Visible = false;
				this.ButtonTrayOpen.Enabled = true;
			}
			else 
			{
				this.LabelTrayStatus.Visible = true;
				this.ButtonTrayOpen.Enabled = false;
			}
			this.ListViewTray.EndUpdate();
			// The count label reads e.g. "0 results." for an empty search.
			this.LabelTrayTitle.Text = Borland.Vcl.SysUtils.Unit.IntToStr(this.ListViewTray.Items.Count) + " results.";
			// show tab
			this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[4]; // Help Index
		}

		private void ResizeHelpResultColumn(object sender, EventArgs e)
		{
			// resize full column width
			this.ListViewTray.Columns[0].Width = this.ListViewTray.Width - 5;
		}

		private void SelectFourthTab(object sender, EventArgs e)
		{
			this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[3];
		}

		private void OnDragEnterFile(object sender, DragEventArgs e)
		{
			// allow dragdrop files in form
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
			else e.Effect = DragDropEffects.None;
		}

		private void OnFileDropped(object sender, DragEventArgs e)
		{
			// open the first dictionary file you dragged
			System.Windows.Forms.IDataObject data = e.Data;
			string[] droppedFiles = data.GetData(DataFormats.FileDrop) as string[];
			// A null or empty drop gives a count below zero and is ignored; only the first file is
			// considered.
			if ((droppedFiles != null ? droppedFiles.Length : 0) - 1 >= 0)
				if (Borland.Delphi.System.Unit.CompareStrings(Borland.Vcl.SysUtils.Unit.ExtractFileExt(droppedFiles[0]).ToUpper(), ".DICTIONARY") == 0)
				{
					// open dictionary
					this.Activate();
					Application.DoEvents();
					this.WaitCursorForm = new frmHourGlass.THourGlassForm();
					this.WaitCursorForm.LetterBox.Theme = TaskBoxFileOpen.Theme;
					this.WaitCursorForm.Show();
					this.WaitCursorForm.Refresh();
					this.OpenDictionary(droppedFiles[0]);
					this.WaitCursorForm.Close();
				}
		}

		private void HandleEnterToSearch(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter in the help search box runs the search through the apply button.
			if (e.KeyCode == Keys.Enter) this.ButtonOptionsApply.PerformClick();
		}

		private void OpenSelectedHelpTopic(object sender, System.EventArgs e)
		{
			// open help item URL
			if (this.ListViewTray.FocusedItem != null)
			{
				// The focused item's index selects the matching FilteredView row, as filled by
				// SearchHelpIndex.
				int resultIndex = this.ListViewTray.FocusedItem.Index;
				// url of help item
				string url = this.FilteredView[resultIndex]["URL"] as string;
				if (Borland.Delphi.System.Unit.CompareStrings(Borland.Delphi.System.Unit.Copy(url, 1, 7).ToLower(), "http://") == 0)
					Unit.OpenURL(url);
				else
				{
					// The topic path is built from the lowercased help file name, e.g. "Guide.chm"
					// with "topics/a.htm" gives "guide.chm::/topics/a.htm".
					Help.ShowHelp(this, Unit.TDEdition.HelpFile, 
						  Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/" + url); // 'project::/path/file'
				}
			}
		}

		#endregion
	}
}
