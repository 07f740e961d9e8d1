/*
 * Command and event handlers on the main form for exiting, creating and opening dictionaries,
 * keeping the favorites menu, searching, and editing definition text. Favorites live in two
 * places: the FavoritesMenu command links, whose ToolTipText holds the full file path and whose
 * Visible flag marks a used slot, and the lstvFavorites organizer list, which RebuildFavoritesMenu
 * copies back into the menu. FindClick picks a search mode from three mutually exclusive check
 * commands, and the one-shot SearchTimer can later re-run the search through MenuSearch.
 * ClosingAllowed links the exit command to ConfirmFormClosing, which otherwise turns a close into
 * a minimize to the tray.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace frmMain
{
	public partial class TMainForm : System.Windows.Forms.Form
	{
		private void OnExitCommandClick(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// The flag must be set before Close, because ConfirmFormClosing cancels any close
			// without it and minimizes to the tray instead.
			ClosingAllowed = true;
			Close();
		}

		private void OnOpenDictionaryClick(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Pressed works as a re-entry guard: while the open dialog is up the command stays
			// pressed, so a second click does nothing. It is cleared after the dialog returns,
			// whatever the result.
			if (!CommandFileOpen.Pressed) {
				CommandFileOpen.Pressed = true;
				StoreFavorites();
				LoadFavorites();
				frmOpen.Unit.OpenForm = new frmOpen.TOpenForm();
				frmOpen.Unit.OpenForm.MyBool = IsFullVersion;
				DialogResult dialogResult = frmOpen.Unit.OpenForm.ShowDialog();
				// FileName is read even when the dialog was cancelled, but it is only used on OK.
				string fileName = frmOpen.Unit.OpenForm.FileName;
				CommandFileOpen.Pressed = false;
				Application.DoEvents();
				if (dialogResult == DialogResult.OK) {
					// The hourglass form takes the file-open task box's theme. It is shown and
					// refreshed explicitly so it paints before OpenDictionary keeps the UI thread
					// busy, and it is closed once the open returns.
					WaitCursorForm = new frmHourGlass.THourGlassForm();
					WaitCursorForm.LetterBox.Theme = TaskBoxFileOpen.Theme;
					WaitCursorForm.Show();
					WaitCursorForm.Refresh();
					OpenDictionary(fileName);
					WaitCursorForm.Close();
				} else {
					FocusActiveControl();
				}
			}
		}

		private void OnNewDictionaryClick(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// The command stays pressed for the whole wizard and is released further down on every
			// path, OK or cancel.
			CommandFileNew.Pressed = true;
			bool startEditing = false;
			frmNewDict.TWizardForm wizard = new frmNewDict.TWizardForm();
			// The preview grid borrows the main grid's row indicator pictures so the preview looks
			// like the real grid.
			wizard.PreviewGrid.PictureAddnewRow = DictionaryGrid.PictureAddnewRow;
			wizard.PreviewGrid.PictureCurrentRow = DictionaryGrid.PictureCurrentRow;
			wizard.PreviewGrid.PictureModifiedRow = DictionaryGrid.PictureModifiedRow;
			XMLDictionary.TXMLDictionary dictionary = null;
			string fileName = null;
			if (wizard.ShowDialog() == DialogResult.OK) {
				Application.DoEvents();
				try {
					// DataTable.Clear drops the rows but keeps the columns, so the saved file
					// carries the wizard's structure without the preview rows. Example: name
					// "Words" in directory D gives D\Words.dictionary here and D\Words.vpf for the
					// grid layout.
					wizard.NewDS.Tables[0].Clear();
					fileName = System.IO.Path.Combine(wizard.GetDirectory(), wizard.editDictName.Text + ".dictionary");
					dictionary = new XMLDictionary.TXMLDictionary(fileName, null);
					dictionary.SaveAsXML(wizard.NewDS);
					wizard.PreviewGrid.Caption = wizard.editDictName.Text;
					wizard.PreviewGrid.SaveLayout(Borland.Vcl.SysUtils.Unit.ChangeFileExt(fileName, ".vpf"));
					// startEditing becomes true only when the user answers OK. Any exception in
					// this block leaves it false, so the dictionary is not opened below.
					startEditing = frmMsgBox.Unit.ShowMessage(2, Unit.sProductName, "Your dictionary was successfully created", "Do you wish to start editing it right away?", 0) == DialogResult.OK;
				} catch (System.Security.SecurityException) {
					// Both permission failures show the same privileges text and name only the
					// file part of the path.
					frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "Error occured while trying to save your dictionary", string.Concat("Dictionary ", Borland.Vcl.SysUtils.Unit.QuotedStr(Borland.Vcl.SysUtils.Unit.ExtractFileName(fileName)), " cannot be saved because you do not have such privileges. Contact your computer/system administrator for more information."), 0);
				} catch (UnauthorizedAccessException) {
					frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "Error occured while trying to save your dictionary", string.Concat("Dictionary ", Borland.Vcl.SysUtils.Unit.QuotedStr(Borland.Vcl.SysUtils.Unit.ExtractFileName(fileName)), " cannot be saved because you do not have such privileges. Contact your computer/system administrator for more information."), 0);
				} catch (Exception ex) {
					frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "Error occured while trying to save your dictionary", ex.Message, 0);
				}
				// FreeAndNil takes an object by ref, so the dictionary is passed through an object
				// variable and cast back. This runs whether or not saving succeeded, and
				// dictionary may still be null if its constructor never ran.
				object dictionaryObject = dictionary;
				Borland.Vcl.SysUtils.Unit.FreeAndNil(ref dictionaryObject);
				dictionary = dictionaryObject as XMLDictionary.TXMLDictionary;
			}
			CommandFileNew.Pressed = false;
			FocusActiveControl();
			Application.DoEvents();
			// Opening happens only after the command is released and focus restored. If the app is
			// not yet in edit mode, CommandIndent's click is triggered as well.
			if (startEditing) {
				OpenDictionary(fileName);
				if (!Unit.EditMode) CommandIndent.PerformClick();
			}
		}

		private void OnRowColChanged(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
		{
			RefreshCurrentRecord();
			// The notes balloon needs all of these: an open dictionary, a grid row inside the view
			// (the Row < Count test guards the indexer), a non-empty string in column "d" of that
			// row, and clipboard watching turned on. It is also skipped while the side bar shows
			// detail tab 2.
			if (!string.IsNullOrEmpty(Unit.CurrDict) && DictionaryGrid.Row < DictDataView.Count && !string.IsNullOrEmpty(DictDataView[DictionaryGrid.Row]["d"] as string) && IsClipboardWatching)
				if (!SandBarMain.Visible || DetailTabs.SelectedTab.Index != 2)
					ShowNotesBalloon();
		}

		private void SaveDefinitionText(object sender, EventArgs e)
		{
			// Saving is skipped while either font or scope combo has focus, when the editor holds
			// no changes, outside edit mode, or when the view is empty. Otherwise the RTF is
			// compressed with MyDict.CompressString into column "c" of the grid's current row, and
			// BeginEdit/EndEdit commit it as one edit.
			if (!ComboPreviewFont.Focused && !ComboSearchScope.Focused && DefinitionEditor.Modified && Unit.EditMode && DictDataView.Count > 0) {
				DataRowView row = DictDataView[DictionaryGrid.Row];
				row.BeginEdit();
				row["c"] = MyDict.CompressString(DefinitionEditor.Rtf);
				row.EndEdit();
			}
		}

		private void RefreshState(object sender, EventArgs e)
		{
			Application.DoEvents();
			// CheckTrialStatus runs before IsFullVersion is read, and the startup dictionary is
			// opened last, after icons and menu layout are applied.
			CheckTrialStatus();
			if (IsFullVersion) CommandTrayToggle.Visible = false;
			CommandOptionsBrowse.Pressed = SandBarMain.Visible;
			ApplyIcons();
			LoadMenuLayout();
			OpenStartupDictionary();
			Application.DoEvents();
		}

		private void LayoutTitleLabel(object sender, EventArgs e)
		{
			// The pronunciation label sits 5 px past the word label's width and 1 px lower.
			// Example: a word label 120 px wide puts it at Left 125.
			LabelPronunciation.Left = LabelWord.Width + 5;
			LabelPronunciation.Top = LabelWord.Top + 1;
		}

		private void LayoutEditLabel(object sender, EventArgs e)
		{
			// Same placement rule for the edit count: for example, a title 90 px wide gives Left
			// 95, one pixel below the title's top.
			EditCountLabel.Left = EditTitleLabel.Width + 5;
			EditCountLabel.Top = EditTitleLabel.Top + 1;
		}

		private void HideNavigator(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Hiding the navigator also closes the dictionary and leaves edit mode.
			CloseDictionary();
			NavigatorEntries.Visible = false;
			SetEditMode(false);
		}

		private void EnterEditMode(object sender, EventArgs e)
		{
			// Stores 3 in CurrentEditMode. The formatting buttons are refreshed with null event
			// args, and only when edit mode is on.
			CurrentEditMode = 3;
			if (Unit.EditMode) UpdateFormattingButtons(sender, null);
		}

		private void LoadDictionaryMenu(object sender, C1.Win.C1Command.DropDownEventArgs e)
		{
			// The list and the menu are rebuilt from scratch on every drop-down. Common-folder
			// entries come first, then an empty DictList entry at the same point as the "-"
			// separator, then user-folder entries.
			Unit.DictList.Clear();
			ContextMenuEntries.MenuItems.Clear();
			PopulateDictionaryMenu(this, Unit.CommonDictPath);
			Unit.DictList.Add("");
			ContextMenuEntries.MenuItems.Add("-");
			PopulateDictionaryMenu(this, Unit.UserDictPath);
			// If the user folder added nothing, the trailing separator is dropped. The empty
			// DictList entry stays.
			if (ContextMenuEntries.MenuItems[ContextMenuEntries.MenuItems.Count - 1].Text == "-")
				ContextMenuEntries.MenuItems.Remove(ContextMenuEntries.MenuItems[ContextMenuEntries.MenuItems.Count - 1]);
			Point position = MainToolBar.PointToClient(Cursor.Position);
			// The menu opens just under the toolbar, at its height minus 2. It is shifted left of
			// the cursor by 80 px for text styles and 32 px for image-only. Example: a cursor at
			// x=200 on a text toolbar opens the menu at x=120.
			if (MainToolBar.ButtonLookHorz == C1.Win.C1Command.ButtonLookFlags.TextAndImage || MainToolBar.ButtonLookHorz == C1.Win.C1Command.ButtonLookFlags.Text) {
				position.Y = MainToolBar.Height - 2;
				position.X = position.X - 80;
			} else {
				position.Y = MainToolBar.Height - 2;
				position.X = position.X - 32;
			}
			ContextMenuEntries.Show(MainToolBar, position);
			Application.DoEvents();
		}

		private void OnNavigatorButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
		{
			// Cancel and EndEdit are handled here only while the definition editor has focus.
			// Cancel reloads the record through RefreshCurrentRecord. EndEdit saves the text,
			// collapses the selection and moves focus to the grid.
			if (object.Equals(e.Button, NavigatorEntries.Buttons.CancelEdit) && DefinitionEditor.Focused) {
				RefreshCurrentRecord();
			} else if (object.Equals(e.Button, NavigatorEntries.Buttons.EndEdit) && DefinitionEditor.Focused) {
				SaveDefinitionText(sender, null);
				DefinitionEditor.Select(0, 0);
				DictionaryGrid.Select();
			} else if (object.Equals(e.Button, NavigatorEntries.Buttons.Remove)) {
				if (ConfirmDeleteReminder()) {
					DictionaryGrid.Delete();
					RefreshCurrentRecord();
				}
				// Handled is set for Remove even when the user declines, so the navigator's own
				// delete never runs. Deletion happens only through DictionaryGrid.Delete after
				// confirmation.
				e.Handled = true;
			} else if (object.Equals(e.Button, NavigatorEntries.Buttons.Append)) {
				// Append only raises AppendingRecord; the navigator's default append still runs.
				AppendingRecord = true;
			}
		}

		private void TriggerOpenDictionary(object sender, EventArgs e)
		{
			// Going through CommandFileOpen reuses its Pressed re-entry guard instead of opening
			// directly.
			CommandFileOpen.PerformClick();
		}

		private void OnOpenFavoriteClick(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			WaitCursorForm = new frmHourGlass.THourGlassForm();
			WaitCursorForm.LetterBox.Theme = TaskBoxFileOpen.Theme;
			WaitCursorForm.Show();
			WaitCursorForm.Refresh();
			C1.Win.C1Command.C1Command command = (C1.Win.C1Command.C1Command)sender;
			// The favorite's path is read from the command's ToolTipText, which AddToFavorites and
			// RebuildFavoritesMenu fill in. For a hidden command the wait form still flashes but
			// nothing opens.
			if (command.Visible) OpenDictionary(command.ToolTipText);
			WaitCursorForm.Close();
		}

		private void AddToFavorites(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// The menu label is the file name without extension. Example: C:\D\Words.dictionary
			// becomes "Words", while the full path goes into both tooltips.
			string dictionaryName = Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.CurrDict), "");
			bool added = false;
			C1.Win.C1Command.C1CommandMenu menu = FavoritesMenu;
			// Link indices 1 through 11 are scanned, and the first hidden command is filled in and
			// made visible. If none is hidden, the menu-full message is shown.
			for (int index = 1; index != 12; index++) {
				if (!menu.CommandLinks[index].Command.Visible) {
					menu.CommandLinks[index].Command.Text = dictionaryName;
					menu.CommandLinks[index].Text = dictionaryName;
					menu.CommandLinks[index].Command.ToolTipText = Unit.CurrDict;
					menu.CommandLinks[index].ToolTipText = Unit.CurrDict;
					menu.CommandLinks[index].Command.Visible = true;
					added = true;
					break;
				}
			}
			if (added)
				frmMsgBox.Unit.ShowMessage(1, Unit.sProductName, "Adding dictionary to favorites", string.Concat("The dictionary ", Borland.Vcl.SysUtils.Unit.QuotedStr(dictionaryName), " was added successfuly to your favorite dictionaries."), 0);
			else
				frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "Adding dictionary to favorites", "You have filled the favorites menu. Use \"Favorites/Organize Favorites...\" command to free up some space.", 0);
		}

		private void ConfirmFormClosing(object sender, CancelEventArgs e)
		{
			// Without ClosingAllowed the close is cancelled and the form goes to the tray.
			if (ClosingAllowed) {
				e.Cancel = false;
			} else {
				MinimizeToTray();
				e.Cancel = true;
			}
			// A close that goes through shows the nag screen modally first, with the order URL,
			// unless this is the full version or the first run.
			if (!e.Cancel && !IsFullVersion && !IsFirstRun) {
				frmNagScreen2.TNagScreen2 nagScreen = new frmNagScreen2.TNagScreen2();
				nagScreen.OrderURL = Unit.TDEdition.OrderURL;
				nagScreen.ShowDialog();
			}
			Application.DoEvents();
		}

		private void OrganizeFavoritesClick(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Opening the organizer selects mode tab 2 and disables Next/Previous.
			// RebuildFavoritesMenu reads that disabled state as the sign that the organizer is
			// being closed.
			ModeTabs.SelectedTab = ModeTabs.Tabs[2];
			NavigatorEntries.Visible = false;
			StoreFavorites();
			LoadFavorites();
			lstvFavorites.Select();
			// The first item is selected and focused only when the list is non-empty.
			if (lstvFavorites.Items.Count != 0) {
				lstvFavorites.Items[0].Selected = true;
				lstvFavorites.Items[0].Focused = true;
			}
			UpdateFavoriteButtons();
			CommandNavigateNext.Enabled = false;
			CommandNavigatePrevious.Enabled = false;
			Application.DoEvents();
		}

		private void OnBeforeExitEditMode(object sender, Infragistics.Win.BeforeExitEditModeEventArgs e)
		{
			// Favorite edits are applied as soon as the editor leaves edit mode.
			ApplyFavoriteEdits();
		}

		private void MoveFavoriteUp(object sender, EventArgs e)
		{
			ListView list = lstvFavorites;
			ListViewItem item = list.FocusedItem;
			// Needs a focused item at index 1 or more. The item is removed and reinserted one slot
			// earlier, so index 3 moves to 2 and keeps focus.
			int index = item.Index;
			list.Items.RemoveAt(index);
			list.Items.Insert(index - 1, item);
			list.Items[index - 1].Focused = true;
			list.Select();
			UpdateFavoriteButtons();
		}

		private void MoveFavoriteDown(object sender, EventArgs e)
		{
			ListView list = lstvFavorites;
			ListViewItem item = list.FocusedItem;
			// Needs a focused item that is not the last one. After removal, index + 1 must still
			// be a valid insert position; for example, index 1 of 4 moves to 2.
			int index = item.Index;
			list.Items.RemoveAt(index);
			list.Items.Insert(index + 1, item);
			list.Items[index + 1].Focused = true;
			list.Select();
			UpdateFavoriteButtons();
		}

		private void ChangeFavoriteDictionary(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			frmOpen.Unit.OpenForm = new frmOpen.TOpenForm();
			frmOpen.Unit.OpenForm.Text = "Select Dictionary";
			if (frmOpen.Unit.OpenForm.ShowDialog() == DialogResult.OK) {
				string fileName = frmOpen.Unit.OpenForm.FileName;
				lstvFavorites.FocusedItem.SubItems[1].Text = Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(fileName), "");
				// The folder is compared case-insensitively through UpperCase. The common and user
				// folders become "(Common Dictionary)" and "(My Dictionary)" markers, which
				// RebuildFavoritesMenu turns back into paths; any other folder is stored as is.
				if (Borland.Vcl.SysUtils.Unit.UpperCase(Borland.Vcl.SysUtils.Unit.ExtractFileDir(fileName)) == Borland.Vcl.SysUtils.Unit.UpperCase(Unit.CommonDictPath))
					lstvFavorites.FocusedItem.SubItems[2].Text = "(Common Dictionary)";
				else if (Borland.Vcl.SysUtils.Unit.UpperCase(Borland.Vcl.SysUtils.Unit.ExtractFileDir(fileName)) == Borland.Vcl.SysUtils.Unit.UpperCase(Unit.UserDictPath))
					lstvFavorites.FocusedItem.SubItems[2].Text = "(My Dictionary)";
				else
					lstvFavorites.FocusedItem.SubItems[2].Text = Borland.Vcl.SysUtils.Unit.ExtractFileDir(fileName);
				FavoriteTitleEditor.Text = lstvFavorites.FocusedItem.SubItems[1].Text;
			}
			// The dialog is disposed whether or not a file was chosen.
			frmOpen.Unit.OpenForm.Dispose();
		}

		private void RemoveFavorite(object sender, EventArgs e)
		{
			ListView list = lstvFavorites;
			int index = list.FocusedItem.Index;
			list.Items.RemoveAt(index);
			list.Select();
			if (list.Items.Count != 0) {
				// After removal the item that slid into the same index is selected, or the
				// previous one if the last was removed. Example: with 3 items, removing index 2
				// leaves 2 items, so index 1 is selected.
				if (list.Items.Count > index)
					list.Items[index].Selected = true;
				else
					list.Items[index - 1].Selected = true;
			}
			UpdateFavoriteButtons();
		}

		private void AddFavorite(object sender, EventArgs e)
		{
			ListView list = lstvFavorites;
			// The list is capped at ten entries, matching menu links 2 through 11 in
			// RebuildFavoritesMenu.
			if (list.Items.Count == 10) {
				frmMsgBox.Unit.ShowMessage(0, Unit.sProductName, "Your Favorites Are Too Much", "Your favorite dictionary list is too big. You can only have ten favorites, delete some and try again.", 0);
			} else {
				list.Select();
				// The new row uses image 9 and "<new entry>" in all three columns.
				// RebuildFavoritesMenu skips rows whose text is still that placeholder.
				ListViewItem newItem = new ListViewItem("<new entry>", 9);
				newItem.SubItems.Add("<new entry>");
				newItem.SubItems.Add("<new entry>");
				list.Items.Add(newItem);
				Borland.Delphi.System.TObjectHelper.Free(newItem);
				list.Items[list.Items.Count - 1].Focused = true;
				list.Items[list.Items.Count - 1].Selected = true;
				UpdateFavoriteButtons();
				NewFavoriteEditor.Select();
			}
		}

		private void RebuildFavoritesMenu(object sender, EventArgs e)
		{
			C1.Win.C1Command.C1CommandMenu menu = FavoritesMenu;
			// Menu link index maps to list item index − 2, so links 2..11 mirror items 0..9. Links
			// with no matching item are hidden.
			for (int index = 2; index != 12; index++) {
				if (lstvFavorites.Items.Count - 1 >= index - 2) {
					try {
						// A placeholder row is skipped and its link keeps whatever it showed
						// before.
						if (lstvFavorites.Items[index - 2].Text == "<new entry>") continue;
						menu.CommandLinks[index].Command.Text = lstvFavorites.Items[index - 2].Text;
						menu.CommandLinks[index].Text = lstvFavorites.Items[index - 2].Text;
						// The path is rebuilt as folder + "\" + name with a .dictionary extension.
						// Example: "Words" with "(My Dictionary)" gives
						// UserDictPath\Words.dictionary.
						string fileName = Borland.Vcl.SysUtils.Unit.ChangeFileExt(lstvFavorites.Items[index - 2].SubItems[1].Text, ".dictionary");
						string folder = lstvFavorites.Items[index - 2].SubItems[2].Text;
						if (folder == "(Common Dictionary)")
							menu.CommandLinks[index].Command.ToolTipText = string.Concat(Unit.CommonDictPath, "\\", fileName);
						else if (folder == "(My Dictionary)")
							menu.CommandLinks[index].Command.ToolTipText = string.Concat(Unit.UserDictPath, "\\", fileName);
						else
							menu.CommandLinks[index].Command.ToolTipText = string.Concat(folder, "\\", fileName);
						menu.CommandLinks[index].ToolTipText = menu.CommandLinks[index].Command.ToolTipText;
						menu.CommandLinks[index].Command.Visible = true;
					} catch (Exception) {
					}
				} else {
					menu.CommandLinks[index].Command.Visible = false;
				}
			}
			StoreFavorites();
			// This block runs when the organizer's close button has focus, or when navigation was
			// disabled by OrganizeFavoritesClick. It restores navigation and shows tab 0 if a
			// dictionary is open; otherwise it shows tab 1 with the navigator hidden.
			if (btnFavClose.Focused || !CommandNavigateNext.Enabled) {
				NavigatorEntries.Visible = IsDictionaryLoaded;
				CommandNavigateNext.Enabled = true;
				CommandNavigatePrevious.Enabled = true;
				if (!string.IsNullOrEmpty(Unit.CurrDict)) {
					ModeTabs.SelectedTab = ModeTabs.Tabs[0];
				} else {
					ModeTabs.SelectedTab = ModeTabs.Tabs[1];
					NavigatorEntries.Visible = false;
				}
				DictionaryGrid.Select();
				Unit.MainForm.Refresh();
				Application.DoEvents();
			}
		}

		private void ShowDictionaryProperties(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// The properties dialog opens only if the current dictionary file exists on disk.
			if (Borland.Vcl.SysUtils.Unit.FileExists(Unit.CurrDict)) {
				frmProperties.TPropForm propertiesForm = new frmProperties.TPropForm();
				propertiesForm.ShowDialog();
				Application.DoEvents();
				FocusActiveControl();
			}
		}

		private void FindClick(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (!string.IsNullOrEmpty(ComboEditFont.Text)) {
				Cursor.Current = Cursors.WaitCursor;
				Application.DoEvents();
				int row;
				string searchText = ComboEditFont.Text.Trim();
				// The view's sort is saved so it can be put back if the lookup changed it. The
				// definition-search branch returns early and skips that restore.
				string sort = DictDataView.Sort;
				Unit.FirstColText = "";
				// CommandSearchOptions searches the first grid column and CommandSearchReplace the
				// second. With neither checked, the search runs over definitions.
				if (CommandSearchOptions.Checked) {
					row = LocateWordRow(DictionaryGrid.Columns[0].DataField, searchText, false);
				} else if (CommandSearchReplace.Checked) {
					row = LocateWordRow(DictionaryGrid.Columns[1].DataField, searchText, false);
				} else {
					Unit.TextForSearch = "";
					Cursor.Current = Cursors.Default;
					// The definition search starts from row 0. On a hit it stores the search text,
					// sets WhoSentIt to 0, and starts the timer at 100 ms. The reminder dialog
					// shows unless the registry flag is false; a missing value counts as true.
					if (SearchNotesFromRow(searchText, false, 0)) {
						Unit.TextForSearch = searchText;
						Unit.WhoSentIt = 0;
						SearchTimer.Interval = 100;
						SearchTimer.Start();
						if (Unit.RegistryStore.ReadBool("Configuration", "Show Search In Definition Reminder", true)) {
							frmFindReminder.TFindReminder reminder = new frmFindReminder.TFindReminder();
							reminder.ShowDialog();
						}
					} else {
						frmMsgBox.Unit.ShowMessage(1, Unit.sProductName, "The search item was not found", "Top Dictionary has finished searching the dictionary. The search item was not found.", 0);
					}
					// With edit mode off and CommandEditDefault checked, focus is not put back in
					// the search combo.
					if (!Unit.EditMode && CommandEditDefault.Checked) {
						return;
					}
					ComboEditFont.BeginUpdate();
					ComboEditFont.Select();
					ComboEditFont.Select(ComboEditFont.Text == null ? 0 : ComboEditFont.Text.Length, 0);
					ComboEditFont.EndUpdate();
					return;
				}
				// −1 means nothing was found. The grid and timer are left alone, but the combo
				// refocus and sort restore still run.
				if (row != -1) {
					if (CommandSearchOptions.Checked) {
						SearchTimer.Interval = 700;
						DictionaryGrid.Row = row;
						DictionaryGrid.Col = 0;
					} else {
						SearchTimer.Interval = 900;
						// The second-column branch reads Unit.FirstColText, cleared before the
						// lookup, and finds the grid row through the first column's value. It then
						// selects column 1 and uses a 900 ms delay instead of 700.
						DictionaryGrid.Row = FindRowByColumn(Unit.FirstColText, DictionaryGrid.Columns[0].DataField);
						DictionaryGrid.Col = 1;
					}
					SearchTimer.Start();
				}
				if (Unit.EditMode || !CommandEditDefault.Checked) {
					ComboEditFont.BeginUpdate();
					ComboEditFont.Select();
					ComboEditFont.Select(ComboEditFont.Text == null ? 0 : ComboEditFont.Text.Length, 0);
					ComboEditFont.EndUpdate();
				}
				if (DictDataView.Sort != sort) DictDataView.Sort = sort;
				Cursor.Current = Cursors.Default;
			}
		}

		private void SearchByFirstColumn(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// The search box takes the font of grid column 0 so typed text matches it. Resetting
			// CurrentSearch.Position to −1 makes the next search start afresh.
			ComboEditFont.Font = new Font(DictionaryGrid.Splits[0].DisplayColumns[0].Style.Font, DictionaryGrid.Splits[0].DisplayColumns[0].Style.Font.Style);
			CommandSearchOptions.Checked = true;
			CommandSearchReplace.Checked = false;
			CommandSearchFilter.Checked = false;
			CommandEditDefault.Enabled = true;
			CurrentSearch.Position = -1;
			ComboEditFont.BeginUpdate();
			ComboEditFont.Select();
			ComboEditFont.Select(ComboEditFont.Text == null ? 0 : ComboEditFont.Text.Length, 0);
			ComboEditFont.EndUpdate();
		}

		private void SearchBySecondColumn(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Mirror of the first-column mode, using column 1's font.
			ComboEditFont.Font = new Font(DictionaryGrid.Splits[0].DisplayColumns[1].Style.Font, DictionaryGrid.Splits[0].DisplayColumns[1].Style.Font.Style);
			CommandSearchOptions.Checked = false;
			CommandSearchReplace.Checked = true;
			CommandSearchFilter.Checked = false;
			CommandEditDefault.Enabled = true;
			CurrentSearch.Position = -1;
			ComboEditFont.BeginUpdate();
			ComboEditFont.Select();
			ComboEditFont.Select(ComboEditFont.Text == null ? 0 : ComboEditFont.Text.Length, 0);
			ComboEditFont.EndUpdate();
		}

		private void SearchByAnyColumn(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Any-column mode uses the form's own font and disables CommandEditDefault. It does
			// not reset CurrentSearch.Position.
			ComboEditFont.Font = new Font(Font, Font.Style);
			CommandSearchOptions.Checked = false;
			CommandSearchReplace.Checked = false;
			CommandSearchFilter.Checked = true;
			CommandEditDefault.Enabled = false;
			ComboEditFont.BeginUpdate();
			ComboEditFont.Select();
			ComboEditFont.Select(ComboEditFont.Text == null ? 0 : ComboEditFont.Text.Length, 0);
			ComboEditFont.EndUpdate();
		}

		private void OnSearchTimerTick(object sender, EventArgs e)
		{
			// Stopping first makes the timer one-shot. The search re-runs through MenuSearch only
			// with non-empty text, CommandEditDefault checked, and the any-column mode off.
			SearchTimer.Stop();
			if (!string.IsNullOrEmpty(ComboEditFont.Text) && CommandEditDefault.Checked && !CommandSearchFilter.Checked)
				MenuSearch.PerformClick();
		}

		private void ToggleSideBar(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Pressing shows the side bar on detail tab 1. Releasing selects tab 0 but leaves the
			// side bar visible.
			CommandThesaurus.Pressed = !CommandThesaurus.Pressed;
			if (!CommandThesaurus.Pressed) {
				DetailTabs.SelectedTab = DetailTabs.Tabs[0];
			} else {
				SandBarMain.Visible = true;
				DetailTabs.SelectedTab = DetailTabs.Tabs[1];
			}
		}

		private void ColumnRadioChanged(object sender, EventArgs e)
		{
			// All three radios are cleared and only the sender is checked, so they stay exclusive
			// wherever they sit. The search box font then follows the searched column.
			FirstColumnRadio.Checked = false;
			RadioButtonPrefix.Checked = false;
			AllColumnsRadio.Checked = false;
			((RadioButton)sender).Checked = true;
			if (FirstColumnRadio.Checked)
				ColumnSearchBox.Font = new Font(DictionaryGrid.Splits[0].DisplayColumns[0].Style.Font, DictionaryGrid.Splits[0].DisplayColumns[0].Style.Font.Style);
			else if (RadioButtonPrefix.Checked)
				ColumnSearchBox.Font = new Font(DictionaryGrid.Splits[0].DisplayColumns[1].Style.Font, DictionaryGrid.Splits[0].DisplayColumns[1].Style.Font.Style);
			else
				ColumnSearchBox.Font = new Font(Font, Font.Style);
			ColumnSearchBox.BeginUpdate();
			ColumnSearchBox.Select();
			ColumnSearchBox.Select(ColumnSearchBox.Text == null ? 0 : ColumnSearchBox.Text.Length, 0);
			ColumnSearchBox.EndUpdate();
		}

		private void UpdateApplyButton(object sender, EventArgs e)
		{
			// Apply is enabled exactly when the search box holds text.
			if (!string.IsNullOrEmpty(ColumnSearchBox.Text))
				ApplySearchButton.Enabled = true;
			else
				ApplySearchButton.Enabled = false;
		}

		private void RestoreSearchText(object sender, EventArgs e)
		{
			string clipboardText = GetClipboardText();
			// Clipboard text replaces the box only when non-empty. Either way the caret goes to
			// the end of the text.
			if (!string.IsNullOrEmpty(clipboardText)) ColumnSearchBox.Text = clipboardText;
			ColumnSearchBox.BeginUpdate();
			ColumnSearchBox.Select();
			ColumnSearchBox.Select(ColumnSearchBox.Text == null ? 0 : ColumnSearchBox.Text.Length, 0);
			ColumnSearchBox.EndUpdate();
		}

		private void CutDefinition(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			DefinitionEditor.Cut();
		}

		private void CopyDefinition(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			DefinitionEditor.Copy();
		}

		private void PasteDefinition(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Pasting is skipped when GetClipboardText gives null or an empty string.
			if (!string.IsNullOrEmpty(GetClipboardText())) DefinitionEditor.Paste();
		}

		private void SelectAllDefinition(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			DefinitionEditor.SelectAll();
		}

		private void UndoDefinition(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			DefinitionEditor.Undo();
			// After undo, CommandFormat acts as Undo and CommandFormatItalic as Redo. Their
			// enabled state follows CanUndo/CanRedo, and each label and tooltip names the action
			// through NormalizeCategory.
			CommandFormat.Enabled = DefinitionEditor.CanUndo;
			CommandFormatItalic.Enabled = DefinitionEditor.CanRedo;
			if (!CommandFormat.Enabled) {
				CommandFormat.Text = "Can't Undo";
				CommandFormat.ToolTipText = CommandFormat.Text;
			} else {
				CommandFormat.Text = "&Undo";
				CommandFormat.ToolTipText = string.Concat("Undo ", NormalizeCategory(DefinitionEditor.UndoActionName), " in the Definition");
			}
			if (!CommandFormatItalic.Enabled) {
				CommandFormatItalic.Text = "Can't Redo";
				CommandFormatItalic.ToolTipText = CommandFormatItalic.Text;
			} else {
				CommandFormatItalic.Text = "&Redo";
				CommandFormatItalic.ToolTipText = string.Concat("Redo ", NormalizeCategory(DefinitionEditor.RedoActionName), " in the Definition");
			}
		}

		private void RedoDefinition(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			DefinitionEditor.Redo();
			// Same refresh as after undo, so both commands reflect the editor's state following a
			// redo.
			CommandFormat.Enabled = DefinitionEditor.CanUndo;
			CommandFormatItalic.Enabled = DefinitionEditor.CanRedo;
			if (!CommandFormat.Enabled) {
				CommandFormat.Text = "Can't Undo";
				CommandFormat.ToolTipText = CommandFormat.Text;
			} else {
				CommandFormat.Text = "&Undo";
				CommandFormat.ToolTipText = string.Concat("Undo ", NormalizeCategory(DefinitionEditor.UndoActionName), " In The Definition");
			}
			if (!CommandFormatItalic.Enabled) {
				CommandFormatItalic.Text = "Can't Redo";
				CommandFormatItalic.ToolTipText = CommandFormatItalic.Text;
			} else {
				CommandFormatItalic.Text = "&Redo";
				CommandFormatItalic.ToolTipText = string.Concat("Redo ", NormalizeCategory(DefinitionEditor.RedoActionName), " In The Definition");
			}
		}
	}
}
