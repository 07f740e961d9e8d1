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

		private void ShowDisplayOptions(object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			// Persist the grid layout beside the dictionary file (same name, .vpf extension)
			// before the dialog opens, so the options dialog works from the saved state.
			this.DictionaryGrid.SaveLayout(Borland.Vcl.SysUtils.Unit.ChangeFileExt(Unit.CurrDict , ".vpf"));
			frmDisplayOptions.Unit.DisplayOptions = new frmDisplayOptions.TDisplayOptions();
			// Record the current column widths so the preview can be compared against or restored
			// to them; a single-column dictionary has no second width and stores 0.
			this.CurrentIndex = this.DictionaryGrid.Splits[0].DisplayColumns[0].Width;
			if (this.DictionaryGrid.Columns.Count > 1) this.SelectedRow = this.DictionaryGrid.Splits[0].DisplayColumns[1].Width; else this.SelectedRow = 0;
			// Only an OK result applies the preview to the grid; cancel just returns focus.
			if (frmDisplayOptions.Unit.DisplayOptions.ShowDialog() == DialogResult.OK) this.ApplyPreviewGrid();
			else this.FocusActiveControl();
			Application.DoEvents();
		}

		private void ShowSandBarMenu(object by, System.EventArgs ch)
		{
			this.DropDownPrint.Show();
		}

		private void ClickTabOneButton(object by, System.EventArgs ch)
		{
			this.CommandThesaurus.PerformClick();
		}

		private void ClickTabTwoButton(object by, System.EventArgs ch)
		{
			this.CommandPreviewPrintAll.PerformClick();
		}

		private void SelectFirstTab(object by, System.EventArgs ch)
		{
			this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[0];
		}

		private void SelectNextTab(object by, System.EventArgs ch)
		{
			int _idx = this.DetailTabs.SelectedTab.Index;
			_idx ++;
			// skip disabled tabs
			if (!this.CommandPreviewPrintAll.Enabled && (_idx == 2)) _idx = 3;
				else if (!this.CommandThesaurus.Enabled && (_idx == 1)) _idx = 3;
			// Index 3 is the last tab reached by this navigation, so stepping past it does nothing
			// instead of indexing out of range.
			if (_idx <= 3) this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[_idx];
		}

		private void SelectPreviousTab(object by, System.EventArgs ch)
		{
			int _idx = this.DetailTabs.SelectedTab.Index;
			_idx --;
			// skip disabled tabs
			if (!this.CommandPreviewPrintAll.Enabled && (_idx == 2)) _idx = 0;
				else if (!this.CommandThesaurus.Enabled && (_idx == 1)) _idx = 0;
			// Stepping back from tab 0 gives -1, which is ignored rather than wrapping.
			if (_idx >= 0) this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[_idx];
		}

		private void ToggleHelpPanel(object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			bool a = true;

			// Virtual key 112 is F1. When the panel button is already pressed and this check
			// passes, focus moves into the panel's search box instead of toggling the panel off.
			if ((this.IsKeyDown(Borland.Vcl.Windows.Unit.GetKeyState(112)) == a) && (this.CommandFavoritesAdd.Pressed == a))
				this.TextBoxOptionsName.Select();
			else
			{
				// toggle button
				this.CommandFavoritesAdd.Pressed = !this.CommandFavoritesAdd.Pressed;
				// The side bar is forced visible in either branch so the selected tab is actually
				// shown.
				this.SandBarMain.Visible = true;
				if (this.CommandFavoritesAdd.Pressed == a)
					this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[3];
				else  this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[0];
			}
		}

		private void ClickToolbarToggle(object by, System.EventArgs ch)
		{
			this.CommandFavoritesAdd.PerformClick();
		}

		private void HandleClosing(object by, System.EventArgs ch)
		{
			// Remove the clipboard hook first so no clipboard notifications arrive while the form
			// is tearing down.
			if (this.ClipboardNotifier != null) this.ClipboardNotifier.Uninstall();
			// On a first run there is no saved state yet, so nothing is written back and no
			// dictionary is closed.
			if (!this.IsFirstRun)
			{
				this.SaveMenuLayout();
				this.StoreFavorites();
				this.SaveRecentDictionaries();
				this.SaveSettings();
				// The dictionary is closed last, after layout, favorites, recent list and settings
				// have been saved.
				this.CloseDictionary();
			}
		}

		private void OpenDictionaryFromLink(object by, System.EventArgs ch)
		{
			this.WaitCursorForm = new frmHourGlass.THourGlassForm();
			this.WaitCursorForm.LetterBox.Theme = TaskBoxFileOpen.Theme;
			this.WaitCursorForm.Show();
			this.WaitCursorForm.Refresh();
			// The sender is expected to be a link label whose Tag holds the dictionary path; any
			// other sender type makes this cast throw.
			SteepValley.Windows.Forms.XPLinkedLabelIcon X1 = (XPLinkedLabelIcon)by;
            this.OpenDictionary(X1.Tag as string);
			this.WaitCursorForm.Close();
			// A non-empty CurrDict means the open succeeded, so focus returns to the find box.
			if (Borland.Delphi.System.Unit.CompareStrings(Unit.CurrDict , "") != 0 )
			{
				this.ComboEditFont.BeginUpdate();
				this.ComboEditFont.Select();
				this.ComboEditFont.EndUpdate();
			}
		}

		private void CommitSearchText(object by, System.EventArgs ch)
		{
			bool a = true;

			// Stop the pending type-ahead search so it does not fire after the word has been
			// committed.
			this.SearchTimer.Stop();
			// With no word in the view (no dictionary open) there is nothing to keep.
			if (this.DictDataView.Count == 0) return;
			string _WordToAdd;

			// Which text goes into the history depends on the search mode: the grid's first
			// column, its second column, or the raw typed text.
			if (this.CommandSearchOptions.Checked == a)
				_WordToAdd = this.DictDataView[this.DictionaryGrid.Row][0] as string;
			else if (this.CommandSearchReplace.Checked == a)
				_WordToAdd = this.DictDataView[this.DictionaryGrid.Row][1] as string;
			else _WordToAdd = this.ComboEditFont.Text;

			// The history list keeps each word only once.
			if (this.ComboEditFont.Items.IndexOf(_WordToAdd) == -1)
				this.ComboEditFont.Items.Add(_WordToAdd);
			// move focus back
			if (!Unit.EditMode)
				if (this.CommandSearchFilter.Checked == a)
					this.DefinitionEditor.Select(); else this.DictionaryGrid.Select();
		}

		private void ToggleEditMode(object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			bool a = true;
			// Flush the definition editor into the data set before checking for unsaved changes,
			// otherwise edits still in the editor would not be counted.
			if (Unit.EditMode == a)
				this.SaveDefinitionText(by, null);
			
			// The save prompt appears only when leaving edit mode with pending changes on a
			// writable file. Changes are accepted whether or not the user saves, so the prompt is
			// not repeated.
			if ((Unit.EditMode == a) && (DictDataSet.HasChanges() == a) && (this.IsFileWritable(Unit.CurrDict) == a))
			{
				if (frmMsgBox.Unit.ShowMessage(2, Unit.sProductName, "Save confirmation", "Before you leave edit mode, would you like to save the dictionary?", 0) == DialogResult.OK) this.CommandTranslate.PerformClick();
				DictDataSet.AcceptChanges();
			}

			// When leaving edit mode with the letter bar enabled, the bar is rebuilt. The active
			// row is saved and restored because refilling the bar moves the grid position.
			if ((this.CommandIndent.Pressed == a) && (this.IsRegexSearch == a))
			{
				int _activeRowIndex = this.DictionaryGrid.Row;
				LetterBar.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio;
				this.FillLetterBar();
				this.DictionaryGrid.Row = _activeRowIndex;
			}

			// toggle button pressed
			this.CommandIndent.Pressed = !this.CommandIndent.Pressed;
			// Edit mode follows the new button state; Unit.EditMode is read again below, so this
			// call must come first.
			this.SetEditMode(this.CommandIndent.Pressed);
			Application.DoEvents();

			// The reminder is shown only on entering edit mode, and only while the registry
			// setting, which defaults to true, is still on.
			if ((Unit.EditMode == a) && (Unit.RegistryStore.ReadBool("Configuration", "Show Edit Mode Reminder", true) == a))
			{
				frmEditModeInfo.TEditModeInfoForm _frmEditModeInfo;
				
				// show an informative message, when user goes into edit mode
				_frmEditModeInfo = new frmEditModeInfo.TEditModeInfoForm();
				_frmEditModeInfo.ShowDialog();
				_frmEditModeInfo.Close();
				Application.DoEvents();
				this.FocusActiveControl();
			}
		}

		private void HandleSearchKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			bool b = true;
			
			// Backspace is handled here instead of by the combo box so it works even when focus is
			// in the grid. It is skipped when the box is empty and in edit mode.
			if ((e.KeyCode == Keys.Back) && (Borland.Delphi.System.Unit.CompareStrings(this.ComboEditFont.Text , "") != 0) && !Unit.EditMode)
			{
				// get the current content
				int i;
				string s;

				string _SysTmp1 = this.ComboEditFont.Text;
				i = _SysTmp1?.Length ?? 0;
				s = this.ComboEditFont.Text;

				// remove the last character typed
				Borland.Delphi.System.Unit.Delete(ref s, i, 1);
				// After removing one character the caret belongs at the new end, the old length
				// minus one.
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
			else if ((e.KeyCode == Keys.Space) && (e.Control == b))
				this.DictionaryGrid.Row = this.DictionaryGrid.FirstRow + this.DictionaryGrid.VisibleRows;
			else if (e.KeyCode == Keys.Home)
			{
				// Home key moves cursor to the end of the text
				this.ComboEditFont.BeginUpdate();
				this.ComboEditFont.Select();
				System.Windows.Forms.ComboBox _SysTmp2 = this.ComboEditFont;
				string _SysTmp3 = this.ComboEditFont.Text;
				_SysTmp2.Select(_SysTmp3?.Length ?? 0, 0);
				this.ComboEditFont.EndUpdate();
				// Mark Home as handled so the default move-to-start does not override the caret
				// set above.
				e.Handled = true;
			}
			else if ((e.KeyCode == Keys.Escape) && (Unit.EditMode == b) && (this.DefinitionEditor.Focused == b))
			{
				// In edit mode, Escape in the definition editor reloads the stored definition,
				// dropping unsaved edits, and clears the find box.
				this.RefreshCurrentRecord();
				this.ComboEditFont.BeginUpdate();
				this.ComboEditFont.Text = "";
				this.ComboEditFont.Select();
				this.ComboEditFont.EndUpdate();
			}
			else if ((e.KeyCode == Keys.Delete) && (this.DictionaryGrid.Focused == b) && !this.DictionaryGrid.EditActive && (Unit.EditMode == b) && (this.ConfirmDeleteReminder() == b))
			{
				// delete word on Del
				this.DictionaryGrid.Delete();
				this.RefreshCurrentRecord();
			}
		}
		
		private void HandleSearchKeyPress(object by, System.Windows.Forms.KeyPressEventArgs ch)
		{
			bool b = true;
			// no search in edit mode
			if (!Unit.EditMode)
			{
				// key input goes into the find box
				if ((char.IsLetterOrDigit(ch.KeyChar) == b) || (!this.IsKeyDown(Borland.Vcl.Windows.Unit.GetKeyState(17)) && (ch.KeyChar == ' ')))
				{
					this.ComboEditFont.BeginUpdate();
					this.ComboEditFont.Select();
					System.Windows.Forms.ComboBox _SysTmp4 = this.ComboEditFont;
					string _SysTmp5 = this.ComboEditFont.Text;
					string _SysTmp6 = this.ComboEditFont.Text;
					// Append the typed character at the end of the text, whatever the current
					// caret position.
					_SysTmp4.Text = _SysTmp5.Insert(_SysTmp6?.Length ?? 0, Borland.Delphi.System.Unit.CharToString(ch.KeyChar));
					System.Windows.Forms.ComboBox _SysTmp7 = this.ComboEditFont;
					string _SysTmp8 = this.ComboEditFont.Text;
					_SysTmp7.Select(_SysTmp8?.Length ?? 0, 0);
					this.ComboEditFont.EndUpdate();
				}
			}
		}

		private void ShowOptions(object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			bool _B = true;
			frmOptions.TOptionsForm _F;
			
			_F = new frmOptions.TOptionsForm();
			// read current settings
			_F.MemoFont = new System.Drawing.Font(this.DefinitionEditor.Font, this.DefinitionEditor.Font.Style);
			// OpacityLevel maps to radio buttons: 1 selects auto-open, 2 selects open-default, and
			// 0 leaves both unchecked.
			if (this.OpacityLevel == 1) _F.btnCheckAutoOpen.Checked = true;
			else if (this.OpacityLevel == 2) _F.btnCheckOpenDefault.Checked = true;
			_F.btnCheckAlwaysEdit.Checked = this.IsDirty;
			_F.btnCheckShowNav.Checked = this.IsDictionaryLoaded;
			_F.btnCheckBackground.Checked = this.IsReadOnly;
			// The start-minimized and hotkey options depend on the background option and are
			// disabled while it is off.
			if (this.IsReadOnly == _B)
			{
				_F.btnCheckStartMinimized.Checked = this.IsFullScreen;
				_F.btnCheckHotkey.Checked = this.IsEditing;
			}
			else
			{
				_F.btnCheckStartMinimized.Enabled = false;
				_F.btnCheckHotkey.Enabled = false;
			}
			_F.btnCheckFindAsYouType.Checked = this.CommandEditDefault.Checked;
			// Group indexes are copied straight across and written back as byte below, so they
			// must stay small non-negative values.
			_F.ClipboardGroup.CheckedIndex = this.ZoomLevel;
			_F.TranslationGroup.CheckedIndex = this.FontSizeIndex;
			_F.btnCheckAutoSwitch.Checked = this.IsAlwaysOnTop;
			// ShowLetterBar
			if (LetterBar.Style == Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio) _F.btnCheckShowLetterBar.Checked = true;
			if (Unit.EditMode == _B)
			{
				// not available in edit mode
				_F.btnCheckShowLetterBar.Enabled = false;
				// The label is widened to 352 so the longer explanatory text fits.
				_F.btnCheckShowLetterBar.Text = "Show Letterbar (available when you are not in edit mode)";
				_F.btnCheckShowLetterBar.Width = 352;
			}
			// HotKey 
			_F.btnAltIncl.Checked = this.IsRecording;
			_F.btnCtrlIncl.Checked = this.IsFavoritesDirty;
			_F.btnShiftIncl.Checked = this.IsPrinting;
			_F.btnWinKeyIncl.Checked = this.IsUpdateAvailable;
			// If the stored key has no matching entry, IndexOf returns -1 and nothing is selected.
			// The stored key is then kept unless a key is picked before OK.
			_F.comboHotKey.SelectedIndex =_F.comboHotKey.Items.IndexOf(frmOptions.Unit.GetStringFromKey(this.HotkeyKeys));
			if (_F.ShowDialog() == DialogResult.OK)
			{
				// update settings
				this.DefinitionEditor.Font = new System.Drawing.Font(_F.MemoFont, _F.MemoFont.Style);
				this.RefreshCurrentRecord();
				if (_F.btnCheckAutoOpen.Checked == _B) this.OpacityLevel = 1;
				else if (_F.btnCheckOpenDefault.Checked == _B) this.OpacityLevel = 2;
				else this.OpacityLevel = 0;
				// The letter bar is switched only outside edit mode; in edit mode the option was
				// disabled and its current state is left as is.
				if (!Unit.EditMode && !_F.btnCheckShowLetterBar.Checked)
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
				this.IsDirty = _F.btnCheckAlwaysEdit.Checked;
				this.IsDictionaryLoaded = _F.btnCheckShowNav.Checked;
				this.IsReadOnly = _F.btnCheckBackground.Checked;
				this.IsFullScreen = _F.btnCheckStartMinimized.Checked;
				this.CommandEditDefault.Checked = _F.btnCheckFindAsYouType.Checked;
				this.ZoomLevel = (byte)_F.ClipboardGroup.CheckedIndex;
				this.FontSizeIndex = (byte)_F.TranslationGroup.CheckedIndex;
				this.IsAlwaysOnTop = _F.btnCheckAutoSwitch.Checked;
				this.IsEditing = _F.btnCheckHotkey.Checked;
				if (_F.comboHotKey.SelectedIndex != -1)
				{
					string _S = _F.comboHotKey.Items[_F.comboHotKey.SelectedIndex] as string;
		            this.HotkeyKeys = frmOptions.Unit.GetKeyFromString(_S);
				}
				this.IsRecording = _F.btnAltIncl.Checked;
				this.IsFavoritesDirty = _F.btnCtrlIncl.Checked;
				this.IsPrinting = _F.btnShiftIncl.Checked;
				this.IsUpdateAvailable = _F.btnWinKeyIncl.Checked;
				// Apply the collected option flags only after all fields have been copied.
				this.ApplyOptionState();
				// update controls state
				if (Borland.Delphi.System.Unit.CompareStrings(Unit.CurrDict, "") == 0) this.NavigatorEntries.Visible = false;
			}
			// Refresh our window so it doesn't remain black
			Application.DoEvents();
			this.FocusActiveControl();
		}

		private void CopySelection(object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			bool _isCopyAction = true;
			
			// Copying needs an open dictionary. With no selection in the editor the whole
			// definition is copied; otherwise the grid column decides which copy command runs.
			if (Borland.Delphi.System.Unit.CompareStrings(Unit.CurrDict, "") != 0)
				if (this.DefinitionEditor.Focused == _isCopyAction)
					// copy text in dictionary definition
					if (this.DefinitionEditor.SelectionLength > 0) this.DefinitionEditor.Copy(); else this.CommandAlignCenter.PerformClick();
				else if (this.DictionaryGrid.Col == 0) this.CommandFormatUnderline.PerformClick();
					else if (this.DictionaryGrid.Col == 1) this.CommandAlignLeft.PerformClick();
		}

		private void UpdateUndoRedoState(object by, System.EventArgs ch)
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
				// The tooltip names the pending undo action so the user knows what will be
				// reverted.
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

		private void ToggleNavigationPanel(object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			bool _b = true;
			
			this.CommandOptionsBrowse.Pressed = !this.CommandOptionsBrowse.Pressed;
			// Side-bar visibility always follows the toggled button state.
			this.SandBarMain.Visible = this.CommandOptionsBrowse.Pressed;
            if (this.SandBarMain.Visible == _b)
            {
                // Re-press the command button for the tab being shown so the buttons match the
                // visible page. TabIndex here is one-based relative to the Tabs indexes used
                // elsewhere.
                switch (this.DetailTabs.SelectedTab.TabPage.TabIndex)
                {
                    case 2: this.CommandThesaurus.Pressed = true; break;
                    case 3: this.CommandPreviewPrintAll.Pressed = true; break;
                    case 4: this.CommandFavoritesAdd.Pressed = true; break;
                }
            }
		}

		private void RestoreWindowLayout(object sender, EventArgs ch)
		{
			// The layout is restored only after one was captured on minimize, so startup is not
			// overwritten by an empty layout.
			if (Borland.Delphi.System.Unit.CompareStrings(this.LastFileName, "") != 0)
			{
				this.CommandHolder.Layout = this.LastFileName;
				Application.DoEvents();
			}
		}

		private void HandleWindowStateChange(object sender, System.EventArgs ch)
		{
			if (Unit.MainForm.WindowState == FormWindowState.Minimized)
			{
				// Capture the command layout while minimizing so it can be restored afterwards.
				this.LastFileName = this.CommandHolder.Layout;
				this.IsSpeaking = true;
			}
			// Any window state change resets the watch flag; HandleDeactivate sets it again.
			this.IsClipboardWatching = false;
		}

		private void MinimizeToTray(object by, System.EventArgs ch)
		{
			this.RestoreFromTray();
		}

		private void CloseToTray(object by, System.EventArgs ch)
		{
			this.RestoreFromTray();
		}
		
		private void ExitApplication(object by, System.EventArgs ch)
		{
			this.ClosingAllowed=true;
			this.Close();
		}

		private void HandleHotKey(object by, System.EventArgs ch)
		{
			// IsEditing holds the hotkey-enabled option from the options dialog; the hotkey does
			// nothing when it is off.
			if (this.IsEditing == true)
			{
				if ((Unit.MainForm.WindowState == FormWindowState.Minimized) && !this.NotifyIconTray.Visible)
				{

					Unit.MainForm.WindowState = FormWindowState.Normal;

					Unit.MainForm.Activate();
				}
				else if (this.NotifyIconTray.Visible == true)
				{
					// PopupTimeout holds a row index here; -1 means no row to jump to when
					// restoring from the tray.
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

		private void HandleDeactivate(object by, EventArgs ch)
		{
			// Runs once per deactivation: the flag blocks repeats until a window state change
			// clears it.
			if (this.IsClipboardWatching != true)
			{
				this.IsClipboardWatching = true;
				if (this.IsSpeaking == true) this.IsSpeaking = false;
				Application.DoEvents();
				this.FocusActiveControl();
			}
		}

		private void OnSearchTimerElapsed(object by, System.EventArgs ch)
		{
			// Stop the timer first so the monitor is not reinitialised again on the next tick.
			this.TimerAutoHide.Stop();
			this.IsHotkeyEnabled = false;
			this.InitClipboardMonitor();
		}

		private void ClickAuxButton(object by, System.EventArgs ch)
		{
			this.CommandFileNew.PerformClick();
		}

		private void ApplyFirstColumnAction(object by, System.EventArgs ch)
		{
			// The flag is held for the whole row swap so handlers can tell the grid row was moved
			// only temporarily for this command.
			this.IsMinimizedToTray = true;
			int _SaveRow = this.DictionaryGrid.Row;
			// Act on the row stored in PopupTimeout, then put the user's row back.
			this.DictionaryGrid.Row = this.PopupTimeout;

			this.CommandFormatUnderline.PerformClick();

			// restore row value
			this.DictionaryGrid.Row = _SaveRow;
			this.IsMinimizedToTray = false;
		}

		private void ApplySecondColumnAction(object by, System.EventArgs ch)
		{
			this.IsMinimizedToTray = true;
			int _SaveRow = this.DictionaryGrid.Row;
			this.DictionaryGrid.Row = this.PopupTimeout;

			this.CommandAlignLeft.PerformClick();

			// restore row values
			this.DictionaryGrid.Row = _SaveRow;
			this.IsMinimizedToTray = false;
		}

		private void ApplyThirdColumnAction(object by, System.EventArgs ch)
		{
			this.IsMinimizedToTray = true;
			int _SaveRow = this.DictionaryGrid.Row;
			this.DictionaryGrid.Row = this.PopupTimeout;

			this.CommandAlignCenter.PerformClick();

			// restore row values
			this.DictionaryGrid.Row = _SaveRow;
			this.IsMinimizedToTray = false;
		}

		private void OnInputLanguageChanged(object by, System.Windows.Forms.InputLanguageChangedEventArgs ch)
		{
			// switch Active dictionary by language change
			bool a = true;
			// Auto-switching applies only when enabled, outside edit mode, and while no text field
			// has focus, so a language change made for typing does not replace the dictionary.
			if (this.IsAlwaysOnTop && (Unit.EditMode != a) && (this.TextBoxPreviewFilter.Focused != a) && (this.NewFavoriteEditor.Focused != a) && (this.FavoriteTitleEditor.Focused != a) && (this.ComboEditFont.Focused != a) && (this.ColumnSearchBox.Focused != a) && (this.TextBoxOptionsName.Focused != a) && (this.IsClipboardWatching))
            {
                frmReminder.TReminderForm _F;
			                
                string _Dict = this.GetDictionaryByLang(ch.Culture.EnglishName);
                // Switch only when a dictionary is mapped to this language and it is not already
                // open.
                if ((Borland.Delphi.System.Unit.CompareStrings(_Dict, "") != 0) && (Borland.Delphi.System.Unit.CompareStrings(_Dict, Unit.CurrDict) != 0))
				{
				  // open
				  if (Environment.OSVersion.Version.Major >= 5)
				  {
					  this.WaitCursorForm = new frmHourGlass.THourGlassForm();
					  this.WaitCursorForm.LetterBox.Theme = TaskBoxFileOpen.Theme;
					  this.WaitCursorForm.Show();
					  this.WaitCursorForm.Refresh();
					  this.OpenDictionary(_Dict);
					  this.WaitCursorForm.Close();
				  }
				  else this.OpenDictionary(_Dict);
				  // inform user that autoswitching took place
				  if (Unit.RegistryStore.ReadBool("Configuration", "Show Dictionaries Auto Switching Reminder", true))
				  {
						_F = new frmReminder.TReminderForm();
						_F.ShowDialog();
						Application.DoEvents();
						this.FocusActiveControl();
				  }
				}
			}
		}

		private void ClearHistoryItems(object by, System.EventArgs ch)
		{
			this.ColumnSearchBox.Items.Clear();
		}

		private void ToggleClipboardMonitor(object by, System.EventArgs ch)
		{
			bool a = true;
			
			this.MenuItemTrayOptions.Checked = !this.MenuItemTrayOptions.Checked;
            if (this.MenuItemTrayOptions.Checked == a)
			{
			  this.ZoomLevel = 1;
				// Create the monitor only if none exists, so turning the option on twice does not
				// install two hooks.
				if (this.ClipboardNotifier == null) this.InitClipboardMonitor();
            }
			else
			{
				this.ZoomLevel = 0;
				if (this.ClipboardNotifier != null)
				{
					// Remove the hook before releasing the object; the null written back by
					// FreeAndNil lets the check above create a new monitor later.
					this.ClipboardNotifier.Uninstall();
					this.CommandFontSmaller.Enabled = true;
					this.CommandSpellCheck.Enabled = true;
					object _obj = this.ClipboardNotifier as Object;
					Borland.Vcl.SysUtils.Unit.FreeAndNil(ref _obj);
					this.ClipboardNotifier = _obj as ClipboardChangeNotifier;
				}
			}
		}

		private void SetViewModeTwo(object by, System.EventArgs ch)
		{
			this.CurrentEditMode = 2;
		}
		
		private void OnFirstPaint(object by, System.Windows.Forms.PaintEventArgs ch)
		{
			bool a = true;
			// Runs only on the first paint; the flag is cleared at once so later paints skip this
			// startup work.
			if (this.IsCaseSensitive == a)
			{
			  this.IsCaseSensitive = false;
			  this.ShutdownLogoProcess();
			  // Maximize only after the form is shown, so the restored state applies to a visible
			  // window.
			  if (Unit.RegistryStore.ReadBool("Configuration", "Window Maximized", false) == a) this.WindowState = FormWindowState.Maximized;
			  if ((this.IsReadOnly == a) && this.IsFullScreen) this.MinimizeToTray();
			  Application.DoEvents();
			  // The welcome screen is skipped when starting minimized, so no dialog pops up over a
			  // hidden window.
			  if ((Unit.RegistryStore.ReadBool("Configuration", "Show Welcome Screen At Startup", true) == a) && !this.IsFullScreen)
			  {
				  frmIntro.TIntroForm _TIntroForm = new frmIntro.TIntroForm();
				  _TIntroForm.HelpIcon = this.LabelLinkPrint.Icon;
				  _TIntroForm.Text = _TIntroForm.Text + ": " + Unit.TDEdition.Name;
				  _TIntroForm.ShowDialog();
				  this.FocusActiveControl();
			  }
			}
		}

		private void RefreshDisplay(object by, System.EventArgs ch)
		{
			this.UpdateFavoriteButtons();
		}

		private void CustomizeToolbars(object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			this.CommandHolder.Customize();
			this.FocusActiveControl();
		}
		
		private void OnSelectedTabChanged(object by, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs ch)
		{
			bool a = true;
			// search for selected letter
			if (this.IsWholeWord != a)
			{
				int _idx;
				string _Letter = ch.Tab.Text;
				_idx = this.LocateWordRow("a", _Letter, false);
				this.DictionaryGrid.Row = _idx;
			}
		}

		private void SetViewModeFour(object by, System.EventArgs ch)
		{
			this.CurrentEditMode = 4;
		}

		private void ApplyFontToSelection(object by, System.EventArgs ch)
		{
			// set Font on active text
			if (Unit.EditMode == true)
			{
				string _Temp = this.GetSelectedComboText(ref this.ComboSearchScope);
				this.DefinitionEditor.Select();
				// SelectionFont is null when the selection mixes fonts; the fallback then uses
				// 8.25 pt with the new face.
				if (this.DefinitionEditor.SelectionFont != null)
					this.DefinitionEditor.SelectionFont = new System.Drawing.Font(_Temp, this.DefinitionEditor.SelectionFont.Size, this.DefinitionEditor.SelectionFont.Style); else this.DefinitionEditor.SelectionFont = new System.Drawing.Font(_Temp, 8.25f);
			}
		}

		private void EndGridEdit(object by, System.EventArgs ch)
		{
			this.DictionaryGrid.EditActive = false;
		}

		private void ApplyFontSize(object by, System.EventArgs ch)
		{
			// set FontSize on active text
			if ((this.ComboPreviewFont.SelectedIndex != -1) && (Unit.EditMode == true))
			{
				this.DefinitionEditor.Select();
				System.Drawing.Font _Current = this.DefinitionEditor.SelectionFont;
				// A mixed-font selection has no single SelectionFont, so the editor's base font
				// supplies name and style.
				if (_Current == null) _Current = this.DefinitionEditor.Font;
				this.DefinitionEditor.SelectionFont = new System.Drawing.Font(_Current.Name,
					System.Convert.ToSingle(this.ComboPreviewFont.Text),
					_Current.Style);
			}
		}

		private void UpdateFirstColumnTitle(object by, System.EventArgs ch)
		{
			bool a = true;
			// header text change of first column
			if ((this.TextBoxFilter.Focused == a) && (Borland.Delphi.System.Unit.CompareStrings(this.DictionaryGrid.Columns[0].Text, this.TextBoxFilter.Text) != 0))
			{
				this.DictionaryGrid.Columns[0].Text = this.TextBoxFilter.Text;
				this.DictionaryGrid.Columns[0].Refresh();
			}
		}

		private void UpdateSecondColumnTitle(object by, System.EventArgs ch)
		{
			bool a = true;
			// header text change of second column
			if ((this.TextBoxOptionsPath.Focused == a) && (this.DictionaryGrid.Columns.Count > 1) && (Borland.Delphi.System.Unit.CompareStrings(this.DictionaryGrid.Columns[1].Text, this.TextBoxOptionsPath.Text) != 0))
			{
				this.DictionaryGrid.Columns[1].Text = this.TextBoxOptionsPath.Text;
				this.DictionaryGrid.Columns[1].Refresh();
			}
		}

		private void SyncColumnTitleBoxes(object by, System.EventArgs ch)
		{
			if (this.DictionaryGrid.Col == 0) this.TextBoxFilter.Text = this.DictionaryGrid.Columns[0].Text;
			else if (this.DictionaryGrid.Col == 1) this.TextBoxOptionsPath.Text = this.DictionaryGrid.Columns[1].Text;
		}

		private void HandleColumnTitleKeyDown(object by, System.Windows.Forms.KeyEventArgs ch)
		{
			if (ch.KeyCode == Keys.Escape) this.NavigatorEntries.Buttons.CancelEdit.DoClick();
			else if (ch.KeyCode == Keys.Enter)
			{
				this.NavigatorEntries.Buttons.EndEdit.DoClick();
				this.DictionaryGrid.EditActive = false;
				this.DictionaryGrid.Select();
				// End the pending navigator edit, then refresh the grid and definition so the new
				// header and values appear.
				this.DictionaryGrid.RefreshCol(0);
				this.RefreshCurrentRecord();
			}
		}

		private void UninstallProduct(object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			string _SystemPath = System.Environment.SystemDirectory;
			// Runs the system msiexec with /I and the product code.
			Process.Start(_SystemPath+@"\msiexec.exe" , "/I"+Unit.TDEdition.UnInstallGUID);
		}

		private void OpenVendorWebsite(object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			Unit.OpenURL("http://www.vendor.example");
		}

		private void MoveCaretToEnd(object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			// deselect all text
			this.ComboEditFont.BeginUpdate();
			this.ComboEditFont.Select();
			System.Windows.Forms.ComboBox _SysTmp9 = this.ComboEditFont;
			string _SysTmp10 = this.ComboEditFont.Text;
			_SysTmp9.Select(_SysTmp10?.Length ?? 0, 0);
			this.ComboEditFont.EndUpdate();
		}

		private void OnSelectedTabChanging(object by, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs ch)
		{
			// Close the favorites panel before leaving a tab while navigation is disabled.
			if (!this.CommandNavigateNext.Enabled) btnFavClose.PerformClick();
		}

		private void RefreshEditState(object by, System.EventArgs ch)
		{
			bool a = true;
			
			if (Unit.EditMode == a)
				this.RefreshCurrentRecord();
		}
		
		private void MarkSearchPending(object by, System.EventArgs ch)
		{
			this.IsTrialExpired = true;
		}

		private void MoveCaretToFieldEnd(object by, EventArgs ch)
		{
			// move text CaretPosition to the end
			this.TextBoxPreviewFilter.Select();
			System.Windows.Forms.TextBox _SysTmp11 = this.TextBoxPreviewFilter;
			string _SysTmp12 = this.TextBoxPreviewFilter.Text;
			_SysTmp11.Select(_SysTmp12?.Length ?? 0, 0);
		}
		
		private void ApplySelectedItem(object by, System.EventArgs ch)
		{
			// SelectedIndex is -1 when nothing is selected, which makes this indexer throw.
			string _B = this.ComboEditFont.Items[this.ComboEditFont.SelectedIndex] as string;
			this.ComboEditFont.BeginUpdate();
			this.ComboEditFont.Text = _B;
			this.ComboEditFont.EndUpdate();
			this.MenuSearch.PerformClick();
		}

		private void EnforceMinimumPanelWidth(object by, System.Windows.Forms.SplitterEventArgs ch)
		{
			// Keep the side bar at least 232 pixels wide after a splitter drag.
			if (this.SandBarMain.Width < 232) this.SandBarMain.Width = 232;
		}

		private void SyncPanelVisibility(object by, System.EventArgs ch)
		{
			this.PanelCenter.Visible = this.PanelNavigator.Visible;
		}

		private void DisableGoToBackgroundReminder(object by)
		{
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

		private void SearchHelpIndex(object by, EventArgs ch)
		{
			// The help index is loaded once on first search from the help file's companion .hindx
			// file, then reused.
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
			// Older systems get the low-color image list, where the icon sits at index 3.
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
			// With no results the empty-status label shows and the open button is disabled, so no
			// nonexistent item can be opened.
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
			this.LabelTrayTitle.Text = Borland.Vcl.SysUtils.Unit.IntToStr(this.ListViewTray.Items.Count) + " results.";
			// show tab
			this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[4]; // Help Index
		}

		private void ResizeHelpResultColumn(object by, EventArgs ch)
		{
			// resize full column width
			this.ListViewTray.Columns[0].Width = this.ListViewTray.Width - 5;
		}

		private void SelectFourthTab(object by, EventArgs ch)
		{
			this.DetailTabs.SelectedTab = this.DetailTabs.Tabs[3];
		}

		private void OnDragEnterFile(object by, DragEventArgs ch)
		{
			bool a = true;
			// allow dragdrop files in form
			if (ch.Data.GetDataPresent(DataFormats.FileDrop) == a) ch.Effect = DragDropEffects.Copy;
			else ch.Effect = DragDropEffects.None;
		}

		private void OnFileDropped(object by, DragEventArgs ch)
		{
			// open the first dictionary file you dragged
			System.Windows.Forms.IDataObject tDataObject = ch.Data;
			string[] tLoadFiles = tDataObject.GetData(DataFormats.FileDrop) as string[];
			// Only the first dropped file is considered, and only if its extension is .dictionary,
			// compared without case.
			if ((tLoadFiles != null ? tLoadFiles.Length : 0) - 1 >= 0)
				if (Borland.Delphi.System.Unit.CompareStrings(Borland.Vcl.SysUtils.Unit.ExtractFileExt(tLoadFiles[0]).ToUpper(), ".DICTIONARY") == 0)
				{
					// open dictionary
					this.Activate();
					Application.DoEvents();
					this.WaitCursorForm = new frmHourGlass.THourGlassForm();
					this.WaitCursorForm.LetterBox.Theme = TaskBoxFileOpen.Theme;
					this.WaitCursorForm.Show();
					this.WaitCursorForm.Refresh();
					this.OpenDictionary(tLoadFiles[0]);
					this.WaitCursorForm.Close();
				}
		}

		private void HandleEnterToSearch(object by, System.Windows.Forms.KeyEventArgs ch)
		{
			if (ch.KeyCode == Keys.Enter) this.ButtonOptionsApply.PerformClick();
		}

		private void OpenSelectedHelpTopic(object by, System.EventArgs ch)
		{
			// open help item URL
			if (this.ListViewTray.FocusedItem != null)
			{
				// Result rows are added in FilteredView order, so the list index maps straight to
				// the view row.
				int _idx = this.ListViewTray.FocusedItem.Index;
				// url of help item
				string _URL = this.FilteredView[_idx]["URL"] as string;
				if (Borland.Delphi.System.Unit.CompareStrings(Borland.Delphi.System.Unit.Copy(_URL, 1, 7).ToLower(), "http://") == 0)
					Unit.OpenURL(_URL);
				else
				{
					Help.ShowHelp(this, Unit.TDEdition.HelpFile, 
						  Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/" + _URL); // 'project::/path/file'
				}
			}
		}

		#endregion
	}
}
