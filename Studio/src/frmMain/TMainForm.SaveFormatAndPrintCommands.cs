/*
 * Saves the dictionary, keeps toolbars and tabs in step with the side panel and the selected tab,
 * searches the grid, formats the definition editor, manages bookmarks and prints the definition
 * text. Shared state sits in static fields of frmMain.Unit. CurrDict is the dictionary path, and
 * FirstColText is what a second-column lookup reports back. TextForSearch and WhoSentIt let F3
 * resume a notes search from the row after the current one. Printing keeps its place in
 * FFirstCharOnPage: ResetPrintPosition zeroes it, PrintPageContent advances it page by page, and
 * FinishPrintRange ends the FormatRange sequence. Each failure shows a message box with
 * ExceptObject set only while the box is open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Examples.Delphi.RichTextBoxEx;
using TD.SandBar;
using C1.Win.C1TrueDBGrid;

namespace frmMain
{
	public partial class TMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Saves the dictionary to CurrDict and stores the grid layout next to it under the same
		/// name with a ".vpf" extension. The definition text being edited is flushed into the data
		/// set first, so the save includes it.
		/// </summary>
		private void SaveDictionary(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Passing null event args flushes the editor's definition text into the data set
			// before anything is written.
			SaveDefinitionText(sender, null);
			Application.DoEvents();
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// AcceptChanges runs both before and after SaveAsXML, so row states are Unchanged
				// going into the save and again after it.
				DictDataSet.AcceptChanges();
				MyDict.SaveAsXML(DictDataSet);
				DictDataSet.AcceptChanges();
				// The layout file is written only after the XML save succeeds. If the save throws,
				// the ".vpf" file keeps its old contents and the current record is not refreshed.
				DictionaryGrid.SaveLayout(global::Borland.Vcl.SysUtils.Unit.ChangeFileExt(global::frmMain.Unit.CurrDict, ".vpf"));
				RefreshCurrentRecord();
			}
			catch (System.Security.SecurityException ex)
			{
				// ExceptObject holds the exception only while the message box is shown and is set back to
				// null afterwards. Each catch below follows the same pattern.
				global::Borland.Delphi.System.Unit.ExceptObject = ex;
				// The privilege message names only the file part of CurrDict, quoted, and not the
				// full path.
				global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to save your dictionary", "Dictionary " + global::Borland.Vcl.SysUtils.Unit.QuotedStr(global::Borland.Vcl.SysUtils.Unit.ExtractFileName(global::frmMain.Unit.CurrDict)) + " cannot be saved because you do not have such privileges. Contact your computer/system administrator for more information.", 0);
				global::Borland.Delphi.System.Unit.ExceptObject = null;
			}
			catch (System.UnauthorizedAccessException ex)
			{
				global::Borland.Delphi.System.Unit.ExceptObject = ex;
				global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to save your dictionary", "Dictionary " + global::Borland.Vcl.SysUtils.Unit.QuotedStr(global::Borland.Vcl.SysUtils.Unit.ExtractFileName(global::frmMain.Unit.CurrDict)) + " cannot be saved because you do not have such privileges. Contact your computer/system administrator for more information.", 0);
				global::Borland.Delphi.System.Unit.ExceptObject = null;
			}
			catch (System.Exception ex)
			{
				global::Borland.Delphi.System.Unit.ExceptObject = ex;
				// Any other failure shows the exception's own message. C# requires this general
				// catch to come after the two more specific ones.
				global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to save your dictionary", ex.Message, 0);
				global::Borland.Delphi.System.Unit.ExceptObject = null;
			}
			// Every exception is caught above, so the cursor is restored on both success and
			// failure.
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Writes the dictionary and its ".vpf" grid layout under a path the user picks, then
		/// retitles the window with the new name.
		/// </summary>
		private void SaveDictionaryAs(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// saveFailed is true when any catch ran. The caption is updated only for a save that
			// succeeded.
			bool saveFailed = false;
			SaveDefinitionText(sender, null);
			// The dialog opens in the folder of the current dictionary, with its file name already
			// filled in.
			SaveFileDialogExport.InitialDirectory = global::Borland.Vcl.SysUtils.Unit.ExtractFileDir(global::frmMain.Unit.CurrDict);
			SaveFileDialogExport.FileName = global::Borland.Vcl.SysUtils.Unit.ExtractFileName(global::frmMain.Unit.CurrDict);
			if (SaveFileDialogExport.ShowDialog() == DialogResult.OK)
			{
				// CurrDict takes the new path before the save is tried. It keeps that path even
				// when the save fails, and the error message names the new file.
				global::frmMain.Unit.CurrDict = SaveFileDialogExport.FileName;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					Application.DoEvents();
					// Unlike SaveDictionary, AcceptChanges runs only once here and the current
					// record is not refreshed afterwards.
					DictDataSet.AcceptChanges();
					// MyDict's FileName is set before SaveAsXML so the XML goes to the newly
					// chosen path.
					MyDict.FileName = global::frmMain.Unit.CurrDict;
					MyDict.SaveAsXML(DictDataSet);
					DictionaryGrid.SaveLayout(global::Borland.Vcl.SysUtils.Unit.ChangeFileExt(global::frmMain.Unit.CurrDict, ".vpf"));
				}
				catch (System.Security.SecurityException ex)
				{
					global::Borland.Delphi.System.Unit.ExceptObject = ex;
					global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to save your dictionary", "Dictionary " + global::Borland.Vcl.SysUtils.Unit.QuotedStr(global::Borland.Vcl.SysUtils.Unit.ExtractFileName(global::frmMain.Unit.CurrDict)) + " cannot be saved because you do not have such privileges. Contact your computer/system administrator for more information.", 0);
					saveFailed = true;
					global::Borland.Delphi.System.Unit.ExceptObject = null;
				}
				catch (System.UnauthorizedAccessException ex)
				{
					global::Borland.Delphi.System.Unit.ExceptObject = ex;
					global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to save your dictionary", "Dictionary " + global::Borland.Vcl.SysUtils.Unit.QuotedStr(global::Borland.Vcl.SysUtils.Unit.ExtractFileName(global::frmMain.Unit.CurrDict)) + " cannot be saved because you do not have such privileges. Contact your computer/system administrator for more information.", 0);
					saveFailed = true;
					global::Borland.Delphi.System.Unit.ExceptObject = null;
				}
				catch (System.Exception ex)
				{
					global::Borland.Delphi.System.Unit.ExceptObject = ex;
					global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to save your dictionary", ex.Message, 0);
					saveFailed = true;
					global::Borland.Delphi.System.Unit.ExceptObject = null;
				}
				Cursor.Current = Cursors.Default;
				if (!saveFailed)
				{
					// Strips the folder and extension for the caption. For example,
					// "C:\Dicts\English.xml" becomes "C:\Dicts\English" and then "English", and
					// the caption reads "Top Dictionary Studio 2005 - 'English'".
					string DictName = global::Borland.Vcl.SysUtils.Unit.ExtractFileName(global::Borland.Vcl.SysUtils.Unit.ChangeFileExt(global::frmMain.Unit.CurrDict, ""));
					CaptionDefinitions.Text = "Top Dictionary Studio 2005 - " + global::Borland.Vcl.SysUtils.Unit.QuotedStr(DictName, '\'');
				}
			}
		}
	
		/// <summary>
		/// Sets toolbar state, focus and the print drop-down caption and image for the detail tab
		/// that was just selected.
		/// </summary>
		private void UpdateTabState(System.Object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			// The three pressed states are cleared and printing is re-enabled first, so each case
			// below only sets what differs for its tab.
			CommandThesaurus.Pressed = false;
			CommandPreviewPrintAll.Pressed = false;
			CommandFavoritesAdd.Pressed = false;
			DropDownPrint.Enabled = true;
			// Convert.ToByte accepts only 0 to 255. The switch handles indices 0 to 4 and leaves
			// the caption empty for any other index.
			int tabIndex = Convert.ToByte(DetailTabs.SelectedTab.Index);
			// The cancel button shows only when the filter box has text and the Annotations tab
			// (index 2) is not selected.
			if (global::Borland.Delphi.System.Unit.CompareStrings(TextBoxPreviewFilter.Text, "")==0 || tabIndex == 2)
				ButtonPrintCancel.Visible = false;
			else
				ButtonPrintCancel.Visible = true;
			string caption = "";
			switch(tabIndex)
			{
				case 0: caption = "Getting Started";
					DropDownPrint.Image = MenuButtonPrintPreview.Image;
					ButtonItemNew.Enabled = false;
					ButtonItemOpen.Enabled = true;
					break;
				// Each tab's command shows as pressed only while SandBarMain is visible.
				case 1: CommandThesaurus.Pressed = SandBarMain.Visible; caption = "Advanced Search"; ColumnSearchBox.Select(); 
					ApplySearchButton.Enabled = false; DropDownPrint.Image = MenuButtonPrintSetup.Image;
					ButtonItemNew.Enabled = true;
					ButtonItemOpen.Enabled = true;
					Application.DoEvents();
					break;
				case 2: CommandPreviewPrintAll.Pressed = SandBarMain.Visible; ButtonPrintCancel.Visible = false; caption = "Annotations";
					DropDownPrint.Image = MenuButtonPrintOptions.Image;
					ButtonItemNew.Enabled = true;
					ButtonItemOpen.Enabled = true;
					// On the Annotations tab, focus goes to the filter box only when that box is
					// empty.
					if (global::Borland.Delphi.System.Unit.CompareStrings(TextBoxPreviewFilter.Text, "") == 0) TextBoxPreviewFilter.Select();
					break;
				case 3: CommandFavoritesAdd.Pressed = SandBarMain.Visible; caption = "Help";
					DropDownPrint.Image = MenuButtonPrintClose.Image;
					ButtonItemNew.Enabled = true;
					ButtonItemOpen.Enabled = false;
					TextBoxOptionsName.Select();
					break;
                // The Search Results tab disables New, Open and the print drop-down together.
                case 4:
					DropDownPrint.Image = MenuButtonPrintClose.Image;
					caption = "Search Results";
					ButtonItemNew.Enabled = false;
					ButtonItemOpen.Enabled = false;
					DropDownPrint.Enabled = false;
					CaptionPaneTray.Select();
					break;
			}
			// The same caption goes to the print drop-down and to the side bar. It is empty if the
			// index matched no case.
			DropDownPrint.Text = caption;
			SandBarMain.Text = caption;

		}

		/// <summary>
		/// Brings command states, the cancel button and the left splitter into line with whether
		/// SandBarMain is shown.
		/// </summary>
		private void RefreshPanelState(System.Object sender, System.EventArgs e)
		{
			if (!SandBarMain.Visible)
			{
				CommandThesaurus.Pressed = false;
				CommandPreviewPrintAll.Pressed = false;
				CommandFavoritesAdd.Pressed = false;
				CommandOptionsBrowse.Pressed = false;
				// When a dictionary is loaded (CurrDict is not empty), hiding the panel clicks the
				// navigator's EndEdit so the pending row edit is committed.
				if (global::Borland.Delphi.System.Unit.CompareStrings(global::frmMain.Unit.CurrDict, "") != 0)
				{
					NavigatorEntries.Buttons.EndEdit.DoClick();
					ButtonPrintCancel.Visible = global::Borland.Delphi.System.Unit.CompareStrings(TextBoxPreviewFilter.Text, "") != 0;
				}
			}
			else if (DetailTabs.SelectedTab.Index == 2)
				ButtonPrintCancel.Visible = false;
			// This runs after the branch above, so CommandOptionsBrowse always ends up matching
			// the panel's visibility, and the splitter is shown only with the panel.
			CommandOptionsBrowse.Pressed = SandBarMain.Visible;
			SplitterLeft.Visible = SandBarMain.Visible;
		}

		/// <summary>
		/// Empty handler. Any event wired to it has no effect.
		/// </summary>
		private void DoNothing(System.Object sender, System.EventArgs e)
		{
		}

		private void ResetPrintPosition(System.Object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// Printing restarts from the first character of the definition, which PrintPageContent
			// reads as its start point.
			Unit.FFirstCharOnPage = 0;
		}

		private void RefreshSearchBox(System.Object sender, System.EventArgs e)
		{
			// CheckBoxEditAutoSave is disabled whenever CheckBoxExportHeaders is checked. Its
			// checked state is then forced to match: enabled means checked, disabled means
			// unchecked.
			CheckBoxEditAutoSave.Enabled = !CheckBoxExportHeaders.Checked;
			CheckBoxEditAutoSave.Checked = CheckBoxEditAutoSave.Enabled;
			// Focuses the search box and puts the caret after its last character without selecting
			// anything. BeginUpdate and EndUpdate bracket the change.
			ColumnSearchBox.BeginUpdate();
			ColumnSearchBox.Select();
			ColumnSearchBox.Select(ColumnSearchBox.Text.Length, 0);
			ColumnSearchBox.EndUpdate();
		}

		private void SearchBoxKeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter presses ApplySearchButton, so the search runs through that button's click
			// handler.
			if (e.KeyCode == Keys.Enter)
				ApplySearchButton.PerformClick();
		}

		/// <summary>
		/// Searches either by filtering a column (when CheckBoxEditAutoSave is checked) or by
		/// locating a word in the first column, the second column or the notes.
		/// </summary>
		private void RunSearch(System.Object sender, System.EventArgs e)
		{
			// The empty test uses the untrimmed text. Whitespace-only input passes this check and
			// then searches for "".
			if (global::Borland.Delphi.System.Unit.CompareStrings(ColumnSearchBox.Text, "")!=0)
			{
				Cursor.Current = Cursors.WaitCursor;
				int row;
				string searchText = ColumnSearchBox.Text.Trim();
				if (CheckBoxEditAutoSave.Checked)
				{
					// Filter mode uses column 0 when FirstColumnRadio is checked and column 1
					// otherwise. The letter bar is refilled only in its VisualStudio style.
					ApplyColumnFilter(searchText, DictionaryGrid.Columns[(!FirstColumnRadio.Checked ? 1 : 0)].DataField );
					if (this.LetterBar.Style == Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio)
						FillLetterBar();
					Cursor.Current = Cursors.Default;
				}
				else
				{
					// The view's sort is saved here and put back at the end if it differs, so the
					// grid keeps its order after locating.
					string OldSort = DictDataView.Sort;
					// FirstColText is cleared first. After a second-column hit, the grid moves by
					// looking up FirstColText in the first column rather than by using the
					// returned row.
					global::frmMain.Unit.FirstColText = "";
					if (FirstColumnRadio.Checked)
						row = LocateWordRow(DictionaryGrid.Columns[0].DataField, searchText, CheckBoxExportHeaders.Checked);
					else if (RadioButtonPrefix.Checked)
						row = LocateWordRow(DictionaryGrid.Columns[1].DataField, searchText, CheckBoxExportHeaders.Checked);
					else
					{
						// Notes search starts at row 0. On a hit, TextForSearch and WhoSentIt = 1
						// are stored so F3 continues with the same CheckBoxExportHeaders flag.
						// This path returns before the sort is restored.
						global::frmMain.Unit.TextForSearch = "";
						if (SearchNotesFromRow(searchText, CheckBoxExportHeaders.Checked, 0))
						{
							global::frmMain.Unit.TextForSearch = searchText;
							global::frmMain.Unit.WhoSentIt = 1;
							if (ColumnSearchBox.Items.IndexOf(searchText) == -1)
								ColumnSearchBox.Items.Add(searchText);
						}
						else
							global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Word/Phrase not found", "The text your tried to find was not found.", 0);
						Cursor.Current = Cursors.Default;
						return;
					}
					// A row of -1 means nothing was found. Any other value is a hit.
					if (row != -1)
					{
						// Found text is added to the drop-down history only if the history does
						// not already hold it.
						if (this.ColumnSearchBox.Items.IndexOf(searchText) == -1)
							this.ColumnSearchBox.Items.Add(searchText);
						if (FirstColumnRadio.Checked)
							DictionaryGrid.Row = row;
						else
							DictionaryGrid.Row = this.FindRowByColumn(global::frmMain.Unit.FirstColText, DictionaryGrid.Columns[0].DataField);
					}
					else
						global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Word/Phrase not found", "The text your tried to find does not exists in this column/dictionary.", 0);
					if (global::Borland.Delphi.System.Unit.CompareStrings(DictDataView.Sort, OldSort) != 0)
						DictDataView.Sort = OldSort;
					Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// All-columns search is unavailable in filter mode. If it was selected, clicking
		/// FirstColumnRadio moves the choice to the first column.
		/// </summary>
		private void UpdateSearchOptions(System.Object sender, System.EventArgs e)
		{
			AllColumnsRadio.Enabled = !CheckBoxEditAutoSave.Checked;
			if (AllColumnsRadio.Checked && (!AllColumnsRadio.Enabled))
				FirstColumnRadio.PerformClick();
			// As in RefreshSearchBox, the search box gets focus with the caret at the end of its
			// text.
			ColumnSearchBox.BeginUpdate();
			ColumnSearchBox.Select();
			ColumnSearchBox.Select(ColumnSearchBox.Text.Length, 0);
			ColumnSearchBox.EndUpdate();
		}

		/// <summary>
		/// Looks up the text selected in the definition editor. The command states choose first
		/// column, second column or notes, and the extra search flag is always false.
		/// </summary>
		private void FindNextFromSelection(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			int row;
			string searchText = DefinitionEditor.SelectedText.Trim();
			if (global::Borland.Delphi.System.Unit.CompareStrings(searchText, "")!=0)
			{
				Cursor.Current = Cursors.WaitCursor;
				string OldSort = DictDataView.Sort;
				global::frmMain.Unit.FirstColText = "";
				if (CommandSearchOptions.Checked)
					row = LocateWordRow(DictionaryGrid.Columns[0].DataField, searchText, false);
				else if (CommandSearchReplace.Checked)
					row = LocateWordRow(DictionaryGrid.Columns[1].DataField, searchText, false);
				else
				{
					global::frmMain.Unit.TextForSearch = "";
					// A notes hit stores WhoSentIt = 0, so F3 continues with the flag false. A
					// miss shows no message and leaves the grid where it is.
					if (SearchNotesFromRow(searchText, false, 0))
					{
						global::frmMain.Unit.TextForSearch = searchText;
						global::frmMain.Unit.WhoSentIt = 0;
					}
					Cursor.Current = Cursors.Default;
					return;
				}
				// Unlike RunSearch, a hit here is not added to the search box history, and a miss
				// in a column shows no message.
				if (row != -1)
				{
					if (CommandSearchOptions.Checked) 
						DictionaryGrid.Row = row;
					else
						DictionaryGrid.Row = this.FindRowByColumn(global::frmMain.Unit.FirstColText, DictionaryGrid.Columns[0].DataField);
				}
				if (global::Borland.Delphi.System.Unit.CompareStrings(DictDataView.Sort, OldSort)!=0)
					DictDataView.Sort = OldSort;
				Cursor.Current = Cursors.Default;
			}
		}
		
		/// <summary>
		/// F3 repeats the last notes search from the row after the current one. BrowserSearch and
		/// Pause move focus to ComboEditFont.
		/// </summary>
		private void HandleFindShortcut(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F3 && global::Borland.Delphi.System.Unit.CompareStrings(global::frmMain.Unit.TextForSearch, "")!=0)
			{
				Cursor.Current = Cursors.WaitCursor;
				// The search continues only while startRow is at most DictDataView.Count. For
				// example, with Count 50 and Row 49, startRow is 50 and the search still runs.
				int startRow = DictionaryGrid.Row + 1;
				if (startRow <= DictDataView.Count)
				{

					// WhoSentIt records which search stored the text: 1 reuses
					// CheckBoxExportHeaders, 0 passes false. Neither branch changes WhoSentIt, so
					// at most one of them runs.
					if (global::frmMain.Unit.WhoSentIt == 1)
						if (!SearchNotesFromRow(global::frmMain.Unit.TextForSearch, CheckBoxExportHeaders.Checked, startRow))
						{
							// When no more matches are found, TextForSearch is cleared, so further
							// F3 presses do nothing until a new search stores text.
							global::frmMsgBox.Unit.ShowMessage(1, global::frmMain.Unit.sProductName, "The search item was not found", "Top Dictionary has finished searching the dictionary. The search item was not found.", 0);
							global::frmMain.Unit.TextForSearch = "";
						}
					if (global::frmMain.Unit.WhoSentIt == 0)
						if (!SearchNotesFromRow(global::frmMain.Unit.TextForSearch, false, startRow))
						{
							global::frmMsgBox.Unit.ShowMessage(1, global::frmMain.Unit.sProductName, "The search item was not found", "Top Dictionary has finished searching the dictionary. The search item was not found.", 0);
							global::frmMain.Unit.TextForSearch = "";
						}
					Cursor.Current = Cursors.Default; 
				}
			}
			else if (e.KeyCode == Keys.BrowserSearch || e.KeyCode == Keys.Pause)
			{
				ComboEditFont.BeginUpdate();
				ComboEditFont.Select();
				ComboEditFont.Select(ComboEditFont.Text.Length, 0);
				ComboEditFont.EndUpdate();
			}
		}

		private void OpenFindDialog(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// The caret moves to the start of the definition text with nothing selected before the
			// modeless find form opens. Focus then returns to the active control.
			DefinitionEditor.SelectionStart = 0;
			DefinitionEditor.SelectionLength = 0;
			frmFind.TFindForm findForm =new frmFind.TFindForm();
			findForm.HelpFile = global::frmMain.Unit.TDEdition.HelpFile;
			findForm.Show();
			FocusActiveControl();
		}

		/// <summary>
		/// Puts the current row's first-column value on the clipboard as rich text in the grid
		/// column's display font.
		/// </summary>
		private void CopyFirstColumn(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			int row = DictionaryGrid.Row;
			// The grid's Row is used as an index into DictDataView, so the grid rows must line up
			// with the view's rows.
			string text = DictDataView[row].Row[0].ToString();
			RichTextPreview.Text = text;
			RichTextPreview.SelectAll();
			// The text is set first and then fully selected, so SelectionFont applies the column
			// font to all of it before Copy.
			RichTextPreview.SelectionFont = DictionaryGrid.Splits[0].DisplayColumns[0].Style.Font;
			RichTextPreview.Copy();
		}

		private void CopySecondColumn(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			int row = DictionaryGrid.Row;
			// Same as CopyFirstColumn, but it copies the second column's value in that column's
			// font.
			string text = DictDataView[row].Row[1].ToString();
			RichTextPreview.Text = text;
			RichTextPreview.SelectAll();
			RichTextPreview.SelectionFont = DictionaryGrid.Splits[0].DisplayColumns[1].Style.Font;
			RichTextPreview.Copy();
		}

		private void CopyRichTextSelection(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Copies all the definition text and then puts the user's previous selection back.
			// HideSelection is set around the temporary select-all and cleared once the old
			// selection is restored.
			TRichTextBoxEx editor = DefinitionEditor;
			editor.HideSelection = true;
			int OldSelStart = editor.SelectionStart;
			int OldSelLength = editor.SelectionLength;
			editor.SelectAll();
			editor.Copy();
			editor.SelectionStart = OldSelStart;
			editor.SelectionLength = OldSelLength;
			editor.HideSelection = false;
		}

		/// <summary>
		/// Enables and presses formatting commands from the current selection in the definition
		/// editor. ApplyDialogFont and ChooseFont call it directly with null arguments.
		/// </summary>
		private void UpdateFormattingButtons(System.Object sender, System.EventArgs e)
		{
			// Two commands need selected text. Everything else is updated only when Unit.EditMode
			// is set.
			CommandSpeakWord.Enabled = global::Borland.Delphi.System.Unit.CompareStrings(DefinitionEditor.SelectedText, "")!=0;
			CommandFontBigger.Enabled = CommandSpeakWord.Enabled;
			if (Unit.EditMode)
			{
				CommandAlignRight.Enabled = CommandSpeakWord.Enabled;
				// Under Mono SelectionFont follows the last length set (its field selection_length), not a
				// mouse or keyboard selection. The field is set alone, on each selection change (the
				// formatting commands read it too): setting SelectionLength moves the selection's anchor.
				typeof(TextBoxBase).GetField("selection_length", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.SetValue(DefinitionEditor, DefinitionEditor.SelectionLength);
				global::System.Drawing.Font selectionFont = DefinitionEditor.SelectionFont;
				// SelectionFont is null when no single font can be reported. The bold, underline
				// and italic commands are then disabled.
				CommandInsertTable.Enabled = selectionFont != null;
				CommandInsertDate.Enabled = CommandInsertTable.Enabled;
				CommandInsertLine.Enabled = CommandInsertTable.Enabled;
				// Each comparison with 1 just tests selectionFont != null. Because &&
				// short-circuits, Bold, Underline and Italic are never read from a null font.
				CommandInsertTable.Pressed = ((selectionFont!=null ? 1 : 0) == 1) && selectionFont.Bold;
				CommandInsertDate.Pressed = ((selectionFont != null ? 1 : 0) == 1) && selectionFont.Underline;
				CommandInsertLine.Pressed = ((selectionFont != null ? 1 : 0) == 1) && selectionFont.Italic;
				// A combo is left alone while its list is dropped down, so the user's open list is
				// not changed under them.
				if (!ComboSearchScope.DroppedDown)
					if (((selectionFont!=null ? 1 : 0)) == 1)
						SelectComboItem(selectionFont.Name, ref ComboSearchScope);
					else
						ComboSearchScope.SelectedIndex = -1;
				if (!ComboPreviewFont.DroppedDown)
				{
					ComboPreviewFont.Enabled = selectionFont != null;
					if (selectionFont != null)
						SelectComboItem(Convert.ToInt64(Math.Round( selectionFont.Size)).ToString(), ref ComboPreviewFont);
					else
						ComboPreviewFont.SelectedIndex = -1;
				}
				// Bullet and the three alignment commands mirror the editor: CommandInsertTime is
				// left, CommandInsertLink is right and CommandInsertSymbol is center.
				CommandInsertNote.Pressed = DefinitionEditor.SelectionBullet;
				CommandInsertTime.Checked = DefinitionEditor.SelectionAlignment == HorizontalAlignment.Left;
				CommandInsertLink.Checked = DefinitionEditor.SelectionAlignment == HorizontalAlignment.Right;
				CommandInsertSymbol.Checked = DefinitionEditor.SelectionAlignment == HorizontalAlignment.Center;
			}
		}

		private void ToggleBold(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Focus goes back to the editor when the font-name combo holds it.
			if (ComboSearchScope.Focused)
				DefinitionEditor.Select();
			FontStyle style;
			// XOR removes Bold when it is set and OR adds it when it is not. For example,
			// Bold|Italic ^ Bold gives Italic.
			if (DefinitionEditor.SelectionFont.Bold)
				style = DefinitionEditor.SelectionFont.Style ^ FontStyle.Bold;
			else
				style = DefinitionEditor.SelectionFont.Style | FontStyle.Bold;
			// A new Font keeps the selection's name and size and changes only the style.
			// CommandInsertTable then shows the result.
			DefinitionEditor.SelectionFont = new Font(DefinitionEditor.SelectionFont.Name, DefinitionEditor.SelectionFont.Size, style);
			CommandInsertTable.Pressed = DefinitionEditor.SelectionFont.Bold;
		}

		private void ToggleItalic(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (ComboSearchScope.Focused)
				DefinitionEditor.Select();
			FontStyle style;
			if (DefinitionEditor.SelectionFont.Italic)
				style = DefinitionEditor.SelectionFont.Style ^ FontStyle.Italic;
			else
				style = DefinitionEditor.SelectionFont.Style | FontStyle.Italic;
			DefinitionEditor.SelectionFont = new Font(DefinitionEditor.SelectionFont.Name, DefinitionEditor.SelectionFont.Size, style);
			// CommandInsertLine is the italic command, matching UpdateFormattingButtons.
			CommandInsertLine.Pressed = DefinitionEditor.SelectionFont.Italic;
		}

		private void ToggleUnderline(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Unlike bold and italic, underline always focuses the editor first. CommandInsertDate
			// shows the result.
			DefinitionEditor.Select();
			FontStyle style;
			if (DefinitionEditor.SelectionFont.Underline)
				style = DefinitionEditor.SelectionFont.Style ^ FontStyle.Underline;
			else
				style = DefinitionEditor.SelectionFont.Style | FontStyle.Underline;
			DefinitionEditor.SelectionFont = new Font(DefinitionEditor.SelectionFont.Name, DefinitionEditor.SelectionFont.Size, style);
			CommandInsertDate.Pressed = DefinitionEditor.SelectionFont.Underline;
		}

		private void ToggleBullets(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Flips bullet formatting for the selection. CommandInsertNote mirrors the new state.
			DefinitionEditor.SelectionBullet = DefinitionEditor.SelectionBullet == false ;
			CommandInsertNote.Pressed = DefinitionEditor.SelectionBullet;
		}

		private void AlignLeft(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// The other two alignment commands are unchecked and this one is toggled. The
			// alignment is set to Left even when the toggle leaves the command unchecked.
			CommandInsertSymbol.Checked = false;
			CommandInsertLink.Checked = false;
			CommandInsertTime.Checked = CommandInsertTime.Checked == false ;
			DefinitionEditor.SelectionAlignment = HorizontalAlignment.Left;
		}

		private void AlignCenter(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Same pattern as AlignLeft, for center (CommandInsertSymbol).
			CommandInsertTime.Checked = false;
			CommandInsertLink.Checked = false;
			CommandInsertSymbol.Checked = CommandInsertSymbol.Checked == false ;
			DefinitionEditor.SelectionAlignment = HorizontalAlignment.Center;
		}

		private void AlignRight(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Same pattern as AlignLeft, for right (CommandInsertLink).
			CommandInsertTime.Checked = false;
			CommandInsertSymbol.Checked = false;
			CommandInsertLink.Checked = CommandInsertLink.Checked == false ;
			DefinitionEditor.SelectionAlignment = HorizontalAlignment.Right;
		}

		private void ApplyDialogFont(System.Object sender, System.EventArgs e)
		{
			// Applies the dialog's current font and color to the selection, then refreshes the
			// formatting commands.
			DefinitionEditor.SelectionFont = FontDialogPreview.Font;
			DefinitionEditor.SelectionColor = FontDialogPreview.Color;
			UpdateFormattingButtons(null, null);
		}

		private void ChooseFont(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// The dialog opens showing the selection's font and color. Only OK applies the user's
			// choice.
			FontDialogPreview.Font = DefinitionEditor.SelectionFont;
			FontDialogPreview.Color = DefinitionEditor.SelectionColor;
			if (FontDialogPreview.ShowDialog() == DialogResult.OK )
			{
				DefinitionEditor.SelectionFont = FontDialogPreview.Font;
				DefinitionEditor.SelectionColor = FontDialogPreview.Color;
				UpdateFormattingButtons(null, null);
			}
		}

		/// <summary>
		/// Same as FindNextFromSelection, but the search text comes from GetClipboardText, trimmed.
		/// </summary>
		private void FindNextFromInput(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			int row;
			string searchText = GetClipboardText().Trim();
			if (global::Borland.Delphi.System.Unit.CompareStrings(searchText, "")!=0)
			{
				Cursor.Current = Cursors.WaitCursor;
				String OldSort = DictDataView.Sort;
				global::frmMain.Unit.FirstColText = "";
				if (CommandSearchOptions.Checked == true)
					row = LocateWordRow(DictionaryGrid.Columns[0].DataField, searchText, false);
				else if (CommandSearchReplace.Checked == true)
					row = LocateWordRow(DictionaryGrid.Columns[1].DataField, searchText, false);
				else
				{
					global::frmMain.Unit.TextForSearch = "";
					if (SearchNotesFromRow(searchText, false, 0) == true)
					{
						global::frmMain.Unit.TextForSearch = searchText;
						global::frmMain.Unit.WhoSentIt = 0;
					}
					Cursor.Current = Cursors.Default;
					return;
				}
				if (row != -1)
				{
					if (CommandSearchOptions.Checked) 
						DictionaryGrid.Row = row;
					else
						DictionaryGrid.Row = this.FindRowByColumn(global::frmMain.Unit.FirstColText, DictionaryGrid.Columns[0].DataField);
				}
				if (global::Borland.Delphi.System.Unit.CompareStrings(DictDataView.Sort, OldSort) != 0)
					DictDataView.Sort = OldSort;
				Cursor.Current = Cursors.Default;
			}
		}

		private void AddBookmark(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			int index = DictionaryGrid.Row;
			C1.Win.C1Command.C1CommandLinks links;
			// The bookmark text is the first-column value of the current grid row.
			string word = DictDataView[index].Row[0].ToString();
			if (CommandPreviewPrint.Visible)
			{
				// When CommandPreviewPrint is visible, ShiftCommandLinkTexts runs and the new word
				// goes into CommandPreviewPrint and its link.
				ShiftCommandLinkTexts();
				CommandPreviewPrint.Text = word;
				LinkPreviewPrint.Text = word;
			}
			else
			{
				links = MenuView.CommandLinks;
				// Otherwise the links are scanned from index 10 down to 1, and the first hidden
				// link gets the word. For example, if links 10 and 9 are visible and 8 is hidden,
				// link 8 is filled and gets a delimiter, and link 9 loses its delimiter. Index 0
				// is never checked, and if none of 1 to 10 is hidden, nothing is added.
				index = 10;
				do
				{
					if (!links[index].Visible)
					{
						links[index].Command.Text = word;
						links[index].Text = word;
						links[index].Command.Visible = true;
						links[index].Delimiter = true;
						// Slot 10 has no link after it. Reading links[index + 1] here would go past the
						// last bookmark slot.
						if (index == 10)
							break;
						links[index + 1].Delimiter = false;
						break;
					}
					index = index - 1;
				} while (index != 0);
			}
		}

		private void GoToBookmark(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			int row;
			C1.Win.C1Command.C1Command bookmark = (C1.Win.C1Command.C1Command)sender;
			// The clicked command's text is looked up in the first column. A result of -1 means
			// the word is no longer there.
			row = this.FindRowByColumn(bookmark.Text, DictionaryGrid.Columns[0].DataField);
			if (row > -1)
				DictionaryGrid.Row = row;
			else
				global::frmMsgBox.Unit.ShowMessage(1, global::frmMain.Unit.sProductName, "The bookmark cannot be found", "The bookmarked word cannot be found. Maybe it is modified or deleted.", 0);

		}

		private void PasteText(System.Object sender, System.EventArgs e)
		{
			TextBoxPreviewFilter.Paste();
		}

		private void CopyTextOrAll(System.Object sender, System.EventArgs e)
		{
 			TextBox filterBox = TextBoxPreviewFilter;
			// Copies the selection if there is one. Otherwise it copies the whole filter text and
			// leaves the caret at the start, without restoring the earlier caret position.
			if (global::Borland.Delphi.System.Unit.CompareStrings(filterBox.SelectedText, "")!=0)
				TextBoxPreviewFilter.Copy();
			else
			{
				filterBox.HideSelection = true;
				filterBox.SelectAll();
				filterBox.Copy();
				filterBox.SelectionStart = 0;
				filterBox.SelectionLength = 0;
				filterBox.HideSelection = false;
			}
		}

		private void ToggleSidePanel(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Unpressing selects tab 0 without hiding the panel. Pressing shows SandBarMain and
			// selects the Annotations tab.
			CommandPreviewPrintAll.Pressed = !CommandPreviewPrintAll.Pressed;
			if (!CommandPreviewPrintAll.Pressed)
				DetailTabs.SelectedTab = DetailTabs.Tabs[0];
			else
			{
				SandBarMain.Visible = true;
				DetailTabs.SelectedTab = DetailTabs.Tabs[2];
			}
		}

		private void MarkPrintRequested(System.Object sender, System.EventArgs e)
		{
			// CurrentEditMode is set to 1 here.
			CurrentEditMode = 1;
		}

		private void FinishPrintRange(System.Object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// Ends the FormatRange sequence that PrintPageContent runs page by page.
			DefinitionEditor.FormatRangeDone();
		}

		private void PrintPageContent(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Each page renders from FFirstCharOnPage to the end of the text. The returned
			// position is where the next page starts. For example, with 5000 characters, a first
			// call returning 2100 asks for another page, and a later call returning 5000 ends the
			// job.
			Unit.FFirstCharOnPage = DefinitionEditor.FormatRange(false, e, Unit.FFirstCharOnPage, DefinitionEditor.TextLength);
			e.HasMorePages = Unit.FFirstCharOnPage < DefinitionEditor.TextLength;
		}

		private void ShowPrintPreview(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// CommandListenPronunciation stays pressed while the preview is open and is released
			// whether or not an error occurred.
			CommandListenPronunciation.Pressed = true;
			try
			{
				// PrintDocumentMain is shared with PrintDocument, so each command sets its own
				// print controller before use. The preview controller renders pages into the
				// preview dialog.
				PrintDocumentMain.PrintController = new System.Drawing.Printing.PreviewPrintController();
				PrintPreviewDialogMain.ShowDialog();
			}
			catch (System.Exception ex)
			{
				global::Borland.Delphi.System.Unit.ExceptObject = ex;
				global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error while trying to print", ex.Message, 0);
				global::Borland.Delphi.System.Unit.ExceptObject = null;
			}
			CommandListenPronunciation.Pressed = false;
			Application.DoEvents();
		}

		private void ShowPageSetup(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			try
			{
				// Any error from the page setup dialog is shown in a message box instead of
				// propagating.
				PageSetupDialogMain.ShowDialog();
			}
			catch (System.Exception ex)
			{
				global::Borland.Delphi.System.Unit.ExceptObject = ex;
				global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to print", ex.Message, 0);
				global::Borland.Delphi.System.Unit.ExceptObject = null;
			}

		}

		private void PrintDocument(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// CommandRecordPronunciation stays pressed from the print dialog through printing and
			// is released even when the dialog is cancelled.
			CommandRecordPronunciation.Pressed = true;
			if (PrintDialogMain.ShowDialog() == DialogResult.OK)
			{
				try
				{						
					// The standard controller is wrapped so a status dialog appears while pages go
					// to the printer. It replaces any preview controller left from
					// ShowPrintPreview.
					PrintDocumentMain.PrintController = new PrintControllerWithStatusDialog(new System.Drawing.Printing.StandardPrintController());
					PrintDocumentMain.Print();
				}
				catch (System.Exception ex)
				{
					global::Borland.Delphi.System.Unit.ExceptObject = ex;
					global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to print", ex.Message, 0);
					global::Borland.Delphi.System.Unit.ExceptObject = null;
				}
			}
			CommandRecordPronunciation.Pressed = false;
		}

		private void ShowAbout(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			frmAbout.TAboutForm I =new frmAbout.TAboutForm();
			// The about form receives IsFullVersion through MyBool before it is shown modally.
			I.MyBool = IsFullVersion;
			I.ShowDialog();
			Application.DoEvents();
			FocusActiveControl();
		}

		private void ShowIntro(System.Object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			frmIntro.TIntroForm introForm =new frmIntro.TIntroForm();
			introForm.HelpIcon = LabelLinkPrint.Icon;
			// The edition name from TDEdition is appended to the intro form's title.
			introForm.Text = introForm.Text + ": " + global::frmMain.Unit.TDEdition.Name;
			introForm.ShowDialog();
			introForm.Close();
			Application.DoEvents();
			FocusActiveControl();
		}

		private void ClickSidePanelButton(System.Object sender, System.EventArgs e)
		{
			// Clicks CommandPreviewPrintAll in code, so this button runs through the command's own
			// click handler.
			CommandPreviewPrintAll.PerformClick();
		}
	}
}
