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
		private void SaveDictionary(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			SaveDefinitionText(by, null);
			// Lets pending paint and input messages run before the wait cursor is shown, so the
			// form redraws after the edit flush.
			Application.DoEvents();
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Changes are accepted both before and after SaveAsXML. This leaves the data set
				// with no pending row states whether or not the writer touched them.
				DictDataSet.AcceptChanges();
				MyDict.SaveAsXML(DictDataSet);
				DictDataSet.AcceptChanges();
				// The layout file is written only after the XML save succeeds. If the save throws,
				// the ".vpf" file keeps its old contents and the current record is not refreshed.
				DictionaryGrid.SaveLayout(global::Borland.Vcl.SysUtils.Unit.ChangeFileExt(global::frmMain.Unit.CurrDict, ".vpf"));
				RefreshCurrentRecord();
			}
			catch (System.Security.SecurityException E)
			{
				// ExceptObject holds the exception only while the message box is shown and is set back to
				// null afterwards. Each catch below follows the same pattern.
				global::Borland.Delphi.System.Unit.ExceptObject = E;
				global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to save your dictionary", "Dictionary " + global::Borland.Vcl.SysUtils.Unit.QuotedStr(global::Borland.Vcl.SysUtils.Unit.ExtractFileName(global::frmMain.Unit.CurrDict)) + " cannot be saved because you do not have such privileges. Contact your computer/system administrator for more information.", 0);
				global::Borland.Delphi.System.Unit.ExceptObject = null;
			}
			catch (System.UnauthorizedAccessException E)
			{
				global::Borland.Delphi.System.Unit.ExceptObject = E;
				global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to save your dictionary", "Dictionary " + global::Borland.Vcl.SysUtils.Unit.QuotedStr(global::Borland.Vcl.SysUtils.Unit.ExtractFileName(global::frmMain.Unit.CurrDict)) + " cannot be saved because you do not have such privileges. Contact your computer/system administrator for more information.", 0);
				global::Borland.Delphi.System.Unit.ExceptObject = null;
			}
			catch (System.Exception E)
			{
				global::Borland.Delphi.System.Unit.ExceptObject = E;
				Exception Ex = E;
				global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to save your dictionary", Ex.Message, 0);
				global::Borland.Delphi.System.Unit.ExceptObject = null;
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// CurrDict is switched to the chosen name before the save is tried. If the save fails,
		/// CurrDict still points at the new name, but the caption is left unchanged.
		/// </summary>
		private void SaveDictionaryAs(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			// Result is true when any catch ran. The caption is updated only for a save that
			// succeeded.
			bool Result = false;
			SaveDefinitionText(by, null);
			SaveFileDialogExport.InitialDirectory = global::Borland.Vcl.SysUtils.Unit.ExtractFileDir(global::frmMain.Unit.CurrDict);
			SaveFileDialogExport.FileName = global::Borland.Vcl.SysUtils.Unit.ExtractFileName(global::frmMain.Unit.CurrDict);
			if (SaveFileDialogExport.ShowDialog() == DialogResult.OK)
			{
				global::frmMain.Unit.CurrDict = SaveFileDialogExport.FileName;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					Application.DoEvents();
					DictDataSet.AcceptChanges();
					MyDict.FileName = global::frmMain.Unit.CurrDict;
					MyDict.SaveAsXML(DictDataSet);
					DictionaryGrid.SaveLayout(global::Borland.Vcl.SysUtils.Unit.ChangeFileExt(global::frmMain.Unit.CurrDict, ".vpf"));
				}
				catch (System.Security.SecurityException E)
				{
					global::Borland.Delphi.System.Unit.ExceptObject = E;
					global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to save your dictionary", "Dictionary " + global::Borland.Vcl.SysUtils.Unit.QuotedStr(global::Borland.Vcl.SysUtils.Unit.ExtractFileName(global::frmMain.Unit.CurrDict)) + " cannot be saved because you do not have such privileges. Contact your computer/system administrator for more information.", 0);
					Result = true;
					global::Borland.Delphi.System.Unit.ExceptObject = null;
				}
				catch (System.UnauthorizedAccessException E)
				{
					global::Borland.Delphi.System.Unit.ExceptObject = E;
					global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to save your dictionary", "Dictionary " + global::Borland.Vcl.SysUtils.Unit.QuotedStr(global::Borland.Vcl.SysUtils.Unit.ExtractFileName(global::frmMain.Unit.CurrDict)) + " cannot be saved because you do not have such privileges. Contact your computer/system administrator for more information.", 0);
					Result = true;
					global::Borland.Delphi.System.Unit.ExceptObject = null;
				}
				catch (System.Exception E)
				{
					global::Borland.Delphi.System.Unit.ExceptObject = E;
					Exception Ex = E;
					global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to save your dictionary", Ex.Message, 0);
					Result = true;
					global::Borland.Delphi.System.Unit.ExceptObject = null;
				}
				Cursor.Current = Cursors.Default;
				if (!Result)
				{
					// Builds the caption from the file name with no folder and no extension.
					// Example: a CurrDict of "C:\Dicts\Legal.xml" shows as 'Legal'.
					string DictName = global::Borland.Vcl.SysUtils.Unit.ExtractFileName(global::Borland.Vcl.SysUtils.Unit.ChangeFileExt(global::frmMain.Unit.CurrDict, ""));
					CaptionDefinitions.Text = "Top Dictionary Studio 2005 - " + global::Borland.Vcl.SysUtils.Unit.QuotedStr(DictName, '\'');
				}
			}
		}
	
		/// <summary>
		/// Keeps the toolbar, the print drop-down and the side panel caption in step with the
		/// selected detail tab. Each case below sets the image, the caption text and the New/Open
		/// buttons for tab indexes 0 to 4. Any other index leaves the caption empty.
		/// </summary>
		private void UpdateTabState(System.Object by, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs ch)
		{
			CommandThesaurus.Pressed = false;
			CommandPreviewPrintAll.Pressed = false;
			CommandFavoritesAdd.Pressed = false;
			DropDownPrint.Enabled = true;
			// Convert.ToByte throws an OverflowException for an index above 255 or below zero. A
			// tab index of -1 therefore fails here instead of falling through the switch.
			int i = Convert.ToByte(DetailTabs.SelectedTab.Index);
			// The cancel button appears only while a filter is typed, and never on tab 2. Case 2
			// hides it again as well.
			if (global::Borland.Delphi.System.Unit.CompareStrings(TextBoxPreviewFilter.Text, "")==0 || i == 2)
				ButtonPrintCancel.Visible = false;
			else
				ButtonPrintCancel.Visible = true;
			string s = "";
			switch(i)
			{
				case 0: s = "Getting Started";
					DropDownPrint.Image = MenuButtonPrintPreview.Image;
					ButtonItemNew.Enabled = false;
					ButtonItemOpen.Enabled = true;
					break;
				// The command button mirrors its tab only while the side bar is visible. The other
				// tab cases follow the same rule.
				case 1: CommandThesaurus.Pressed = SandBarMain.Visible; s = "Advanced Search"; ColumnSearchBox.Select(); 
					ApplySearchButton.Enabled = false; DropDownPrint.Image = MenuButtonPrintSetup.Image;
					ButtonItemNew.Enabled = true;
					ButtonItemOpen.Enabled = true;
					Application.DoEvents();
					break;
				case 2: CommandPreviewPrintAll.Pressed = SandBarMain.Visible; ButtonPrintCancel.Visible = false; s = "Annotations";
					DropDownPrint.Image = MenuButtonPrintOptions.Image;
					ButtonItemNew.Enabled = true;
					ButtonItemOpen.Enabled = true;
					if (global::Borland.Delphi.System.Unit.CompareStrings(TextBoxPreviewFilter.Text, "") == 0) TextBoxPreviewFilter.Select();
					break;
				case 3: CommandFavoritesAdd.Pressed = SandBarMain.Visible; s = "Help";
					DropDownPrint.Image = MenuButtonPrintClose.Image;
					ButtonItemNew.Enabled = true;
					ButtonItemOpen.Enabled = false;
					TextBoxOptionsName.Select();
					break;
                case 4:
					DropDownPrint.Image = MenuButtonPrintClose.Image;
					s = "Search Results";
					ButtonItemNew.Enabled = false;
					ButtonItemOpen.Enabled = false;
					DropDownPrint.Enabled = false;
					CaptionPaneTray.Select();
					break;
			}
			DropDownPrint.Text = s;
			SandBarMain.Text = s;

		}

		/// <summary>
		/// When the side bar is hidden, all panel commands are released. If a dictionary is open,
		/// the pending grid edit is also committed through the navigator. The browse command and
		/// the splitter always follow the bar's visibility.
		/// </summary>
		private void RefreshPanelState(System.Object by, System.EventArgs ch)
		{
			if (!SandBarMain.Visible)
			{
				CommandThesaurus.Pressed = false;
				CommandPreviewPrintAll.Pressed = false;
				CommandFavoritesAdd.Pressed = false;
				CommandOptionsBrowse.Pressed = false;
				if (global::Borland.Delphi.System.Unit.CompareStrings(global::frmMain.Unit.CurrDict, "") != 0)
				{
					NavigatorEntries.Buttons.EndEdit.DoClick();
					ButtonPrintCancel.Visible = global::Borland.Delphi.System.Unit.CompareStrings(TextBoxPreviewFilter.Text, "") != 0;
				}
			}
			else if (DetailTabs.SelectedTab.Index == 2)
				ButtonPrintCancel.Visible = false;
			CommandOptionsBrowse.Pressed = SandBarMain.Visible;
			SplitterLeft.Visible = SandBarMain.Visible;
		}

		private void DoNothing(System.Object by, System.EventArgs ch)
		{
		}

		/// <summary>
		/// Runs at the start of each print job, so every preview or print starts from character 0.
		/// Without this reset, a second preview would resume from where the last job stopped.
		/// </summary>
		private void ResetPrintPosition(System.Object by, System.Drawing.Printing.PrintEventArgs ch)
		{
			Unit.FFirstCharOnPage = 0;
		}

		private void RefreshSearchBox(System.Object by, System.EventArgs ch)
		{
			// When CheckBoxExportHeaders is checked, filter mode is switched off and locked. When
			// it is cleared, filter mode is enabled and turned on.
			CheckBoxEditAutoSave.Enabled = !CheckBoxExportHeaders.Checked;
			CheckBoxEditAutoSave.Checked = CheckBoxEditAutoSave.Enabled;
			ColumnSearchBox.BeginUpdate();
			ColumnSearchBox.Select();
			// Puts the caret at the end of the text with nothing selected, so typing appends to
			// the search text instead of replacing it.
			ColumnSearchBox.Select(ColumnSearchBox.Text.Length, 0);
			ColumnSearchBox.EndUpdate();
		}

		private void SearchBoxKeyDown(System.Object by, System.Windows.Forms.KeyEventArgs ch)
		{
			if (ch.KeyCode == Keys.Enter)
				ApplySearchButton.PerformClick();
		}

		/// <summary>
		/// Filter mode narrows the grid to matching rows and does nothing more. Otherwise the
		/// search locates one row in the first or second column, or searches the notes and
		/// remembers the text so F3 can continue. An empty search box does nothing.
		/// </summary>
		private void RunSearch(System.Object by, System.EventArgs ch)
		{
			bool Yes = true;
			if (global::Borland.Delphi.System.Unit.CompareStrings(ColumnSearchBox.Text, "")!=0)
			{
				Cursor.Current = Cursors.WaitCursor;
				int I;
				string S = ColumnSearchBox.Text.Trim();
				if (CheckBoxEditAutoSave.Checked == Yes)
				{
					ApplyColumnFilter(S, DictionaryGrid.Columns[(!FirstColumnRadio.Checked ? 1 : 0)].DataField );
					if (this.LetterBar.Style == Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio)
						FillLetterBar();
					Cursor.Current = Cursors.Default;
				}
				else
				{
					// The locate helpers may re-sort the view. The old sort is put back
					// afterwards, so the grid order the user sees does not change.
					string OldSort = DictDataView.Sort;
					global::frmMain.Unit.FirstColText = "";
					if (FirstColumnRadio.Checked == Yes)
						I = LocateWordRow(DictionaryGrid.Columns[0].DataField, S, CheckBoxExportHeaders.Checked);
					else if (RadioButtonPrefix.Checked == Yes)
						I = LocateWordRow(DictionaryGrid.Columns[1].DataField, S, CheckBoxExportHeaders.Checked);
					else
					{
						global::frmMain.Unit.TextForSearch = "";
						if (SearchNotesFromRow(S, CheckBoxExportHeaders.Checked, 0) == Yes )
						{
							// Stores the text for F3. WhoSentIt set to 1 means that later searches
							// honour CheckBoxExportHeaders. The selection and clipboard searches
							// set it to 0, which passes false instead.
							global::frmMain.Unit.TextForSearch = S;
							global::frmMain.Unit.WhoSentIt = 1;
							if (ColumnSearchBox.Items.IndexOf(S) == -1)
								ColumnSearchBox.Items.Add(S);
						}
						else
							global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Word/Phrase not found", "The text your tried to find was not found.", 0);
						Cursor.Current = Cursors.Default;
						return;
					}
					if (I != -1)
					{
						if (this.ColumnSearchBox.Items.IndexOf(S) == -1)
							this.ColumnSearchBox.Items.Add(S);
						if (FirstColumnRadio.Checked == Yes )
							DictionaryGrid.Row = I;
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

		private void UpdateSearchOptions(System.Object by, System.EventArgs ch)
		{
			bool Yes = true;
			// The all-columns search cannot run in filter mode. If it was selected, the selection
			// falls back to the first column.
			AllColumnsRadio.Enabled = !CheckBoxEditAutoSave.Checked;
			if ((AllColumnsRadio.Checked == Yes ) && (!AllColumnsRadio.Enabled))
				FirstColumnRadio.PerformClick();
			ColumnSearchBox.BeginUpdate();
			ColumnSearchBox.Select();
			ColumnSearchBox.Select(ColumnSearchBox.Text.Length, 0);
			ColumnSearchBox.EndUpdate();
		}

		/// <summary>
		/// Searches for the text selected in the definition editor, using the scope chosen by the
		/// two command toggles. Nothing happens when the selection is empty or only whitespace.
		/// </summary>
		private void FindNextFromSelection(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			bool Yes = true;
			int I;
			string S = DefinitionEditor.SelectedText.Trim();
			if (global::Borland.Delphi.System.Unit.CompareStrings(S, "")!=0)
			{
				Cursor.Current = Cursors.WaitCursor;
				string OldSort = DictDataView.Sort;
				global::frmMain.Unit.FirstColText = "";
				if (CommandSearchOptions.Checked == Yes )
					I = LocateWordRow(DictionaryGrid.Columns[0].DataField, S, false);
				else if (CommandSearchReplace.Checked == Yes )
					I = LocateWordRow(DictionaryGrid.Columns[1].DataField, S, false);
				else
				{
					global::frmMain.Unit.TextForSearch = "";
					if (SearchNotesFromRow(S, false, 0) == Yes )
					{
						global::frmMain.Unit.TextForSearch = S;
						global::frmMain.Unit.WhoSentIt = 0;
					}
					Cursor.Current = Cursors.Default;
					return;
				}
				if (I != -1)
				{
					if (CommandSearchOptions.Checked == Yes ) 
						DictionaryGrid.Row = I;
					else
						DictionaryGrid.Row = this.FindRowByColumn(global::frmMain.Unit.FirstColText, DictionaryGrid.Columns[0].DataField);
				}
				if (global::Borland.Delphi.System.Unit.CompareStrings(DictDataView.Sort, OldSort)!=0)
					DictDataView.Sort = OldSort;
				Cursor.Current = Cursors.Default;
			}
		}
		
		private void HandleFindShortcut(System.Object by, System.Windows.Forms.KeyEventArgs ch)
		{
			if (ch.KeyCode == Keys.F3 && global::Borland.Delphi.System.Unit.CompareStrings(global::frmMain.Unit.TextForSearch, "")!=0)
			{
				Cursor.Current = Cursors.WaitCursor;
				// The next search starts on the row after the current one. The search stops once
				// that row is past DictDataView.Count.
				int I = DictionaryGrid.Row + 1;
				if (I <= DictDataView.Count)
				{

					if (global::frmMain.Unit.WhoSentIt == 1)
						if (!SearchNotesFromRow(global::frmMain.Unit.TextForSearch, CheckBoxExportHeaders.Checked, I))
						{
							global::frmMsgBox.Unit.ShowMessage(1, global::frmMain.Unit.sProductName, "The search item was not found", "Top Dictionary has finished searching the dictionary. The search item was not found.", 0);
							// Clearing the text ends the F3 chain, so the next F3 does nothing
							// until a new search succeeds.
							global::frmMain.Unit.TextForSearch = "";
						}
					if (global::frmMain.Unit.WhoSentIt == 0)
						if (!SearchNotesFromRow(global::frmMain.Unit.TextForSearch, false, I))
						{
							global::frmMsgBox.Unit.ShowMessage(1, global::frmMain.Unit.sProductName, "The search item was not found", "Top Dictionary has finished searching the dictionary. The search item was not found.", 0);
							global::frmMain.Unit.TextForSearch = "";
						}
					Cursor.Current = Cursors.Default; 
				}
			}
			else if (ch.KeyCode == Keys.BrowserSearch || ch.KeyCode == Keys.Pause)
			{
				ComboEditFont.BeginUpdate();
				ComboEditFont.Select();
				ComboEditFont.Select(ComboEditFont.Text.Length, 0);
				ComboEditFont.EndUpdate();
			}
		}

		private void OpenFindDialog(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			DefinitionEditor.SelectionStart = 0;
			DefinitionEditor.SelectionLength = 0;
			frmFind.TFindForm I =new frmFind.TFindForm();
			I.HelpFile = global::frmMain.Unit.TDEdition.HelpFile;
			I.Show();
			FocusActiveControl();
		}

		private void CopyFirstColumn(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			int I = DictionaryGrid.Row;
			// DictionaryGrid.Row is used directly as an index into DictDataView. This relies on
			// the grid and the view sharing the same order.
			string S = DictDataView[I].Row[0].ToString();
			// Copies the cell's text through the hidden rich text box, so the clipboard gets it in
			// the grid column's font.
			RichTextPreview.Text = S;
			RichTextPreview.SelectAll();
			RichTextPreview.SelectionFont = DictionaryGrid.Splits[0].DisplayColumns[0].Style.Font;
			RichTextPreview.Copy();
		}

		private void CopySecondColumn(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			int I = DictionaryGrid.Row;
			string S = DictDataView[I].Row[1].ToString();
			RichTextPreview.Text = S;
			RichTextPreview.SelectAll();
			RichTextPreview.SelectionFont = DictionaryGrid.Splits[0].DisplayColumns[1].Style.Font;
			RichTextPreview.Copy();
		}

		private void CopyRichTextSelection(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			// Copies the whole definition, then restores the user's caret and selection.
			// HideSelection stops the select-all from flickering on screen.
			TRichTextBoxEx Temp = DefinitionEditor;
			Temp.HideSelection = true;
			int OldSelStart = Temp.SelectionStart;
			int OldSelLength = Temp.SelectionLength;
			Temp.SelectAll();
			Temp.Copy();
			Temp.SelectionStart = OldSelStart;
			Temp.SelectionLength = OldSelLength;
			Temp.HideSelection = false;
		}

		private void UpdateFormattingButtons(System.Object by, System.EventArgs ch)
		{
			bool Yes = true;
			CommandSpeakWord.Enabled = global::Borland.Delphi.System.Unit.CompareStrings(DefinitionEditor.SelectedText, "")!=0;
			CommandFontBigger.Enabled = CommandSpeakWord.Enabled;
			// Formatting buttons are updated only in edit mode. SelectionFont is null when the
			// selection mixes fonts, and in that case the font-based buttons are disabled and the
			// font combos are cleared.
			if ((Unit.EditMode == Yes))
			{
				CommandAlignRight.Enabled = CommandSpeakWord.Enabled;
				// Under Mono SelectionFont follows the last length set (its field selection_length), not a
				// mouse or keyboard selection. The field is set alone, on each selection change (the
				// formatting commands read it too): setting SelectionLength moves the selection's anchor.
				typeof(TextBoxBase).GetField("selection_length", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.SetValue(DefinitionEditor, DefinitionEditor.SelectionLength);
				global::System.Drawing.Font TempFont = DefinitionEditor.SelectionFont;
				CommandInsertTable.Enabled = TempFont != null;
				CommandInsertDate.Enabled = CommandInsertTable.Enabled;
				CommandInsertLine.Enabled = CommandInsertTable.Enabled;
				CommandInsertTable.Pressed = ((TempFont!=null ? 1 : 0) == 1) && TempFont.Bold;
				CommandInsertDate.Pressed = ((TempFont != null ? 1 : 0) == 1) && TempFont.Underline;
				CommandInsertLine.Pressed = ((TempFont != null ? 1 : 0) == 1) && TempFont.Italic;
				// A combo that is dropped down is left as it is, so a refresh does not overwrite
				// the choice the user is making.
				if (!ComboSearchScope.DroppedDown)
					if (((TempFont!=null ? 1 : 0)) == 1)
						SelectComboItem(TempFont.Name, ref ComboSearchScope);
					else
						ComboSearchScope.SelectedIndex = -1;
				if (!ComboPreviewFont.DroppedDown)
				{
					ComboPreviewFont.Enabled = TempFont != null;
					if (TempFont != null)
						SelectComboItem(Convert.ToInt64(Math.Round( TempFont.Size)).ToString(), ref ComboPreviewFont);
					else
						ComboPreviewFont.SelectedIndex = -1;
				}
				CommandInsertNote.Pressed = DefinitionEditor.SelectionBullet;
				CommandInsertTime.Checked = DefinitionEditor.SelectionAlignment == HorizontalAlignment.Left;
				CommandInsertLink.Checked = DefinitionEditor.SelectionAlignment == HorizontalAlignment.Right;
				CommandInsertSymbol.Checked = DefinitionEditor.SelectionAlignment == HorizontalAlignment.Center;
			}
		}

		private void ToggleBold(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			bool Yes = true;
			if (ComboSearchScope.Focused == Yes)
				DefinitionEditor.Select();
			FontStyle I;
			// Removes the bold flag if it is set, and adds it if it is not. The other style flags
			// are kept.
			if (DefinitionEditor.SelectionFont.Bold)
				I = DefinitionEditor.SelectionFont.Style ^ FontStyle.Bold;
			else
				I = DefinitionEditor.SelectionFont.Style | FontStyle.Bold;
			// SelectionFont is null when the selection mixes fonts. That null makes the toggle
			// throw.
			DefinitionEditor.SelectionFont = new Font(DefinitionEditor.SelectionFont.Name, DefinitionEditor.SelectionFont.Size, I);
			CommandInsertTable.Pressed = DefinitionEditor.SelectionFont.Bold;
		}

		private void ToggleItalic(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			bool Yes = true;
			if (ComboSearchScope.Focused == Yes)
				DefinitionEditor.Select();
			FontStyle I;
			if (DefinitionEditor.SelectionFont.Italic)
				I = DefinitionEditor.SelectionFont.Style ^ FontStyle.Italic;
			else
				I = DefinitionEditor.SelectionFont.Style | FontStyle.Italic;
			DefinitionEditor.SelectionFont = new Font(DefinitionEditor.SelectionFont.Name, DefinitionEditor.SelectionFont.Size, I);
			CommandInsertLine.Pressed = DefinitionEditor.SelectionFont.Italic;
		}

		private void ToggleUnderline(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			DefinitionEditor.Select();
			FontStyle I;
			if (DefinitionEditor.SelectionFont.Underline)
				I = DefinitionEditor.SelectionFont.Style ^ FontStyle.Underline;
			else
				I = DefinitionEditor.SelectionFont.Style | FontStyle.Underline;
			DefinitionEditor.SelectionFont = new Font(DefinitionEditor.SelectionFont.Name, DefinitionEditor.SelectionFont.Size, I);
			CommandInsertDate.Pressed = DefinitionEditor.SelectionFont.Underline;
		}

		private void ToggleBullets(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			// Flips the bullet state of the selection and keeps the button in step with it.
			DefinitionEditor.SelectionBullet = DefinitionEditor.SelectionBullet == false ;
			CommandInsertNote.Pressed = DefinitionEditor.SelectionBullet;
		}

		private void AlignLeft(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			CommandInsertSymbol.Checked = false;
			CommandInsertLink.Checked = false;
			// Clicking the active alignment button releases it, but the text stays left-aligned.
			// AlignCenter and AlignRight behave the same way.
			CommandInsertTime.Checked = CommandInsertTime.Checked == false ;
			DefinitionEditor.SelectionAlignment = HorizontalAlignment.Left;
		}

		private void AlignCenter(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			CommandInsertTime.Checked = false;
			CommandInsertLink.Checked = false;
			CommandInsertSymbol.Checked = CommandInsertSymbol.Checked == false ;
			DefinitionEditor.SelectionAlignment = HorizontalAlignment.Center;
		}

		private void AlignRight(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			CommandInsertTime.Checked = false;
			CommandInsertSymbol.Checked = false;
			CommandInsertLink.Checked = CommandInsertLink.Checked == false ;
			DefinitionEditor.SelectionAlignment = HorizontalAlignment.Right;
		}

		private void ApplyDialogFont(System.Object by, System.EventArgs ch)
		{
			DefinitionEditor.SelectionFont = FontDialogPreview.Font;
			DefinitionEditor.SelectionColor = FontDialogPreview.Color;
			UpdateFormattingButtons(null, null);
		}

		private void ChooseFont(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			FontDialogPreview.Font = DefinitionEditor.SelectionFont;
			FontDialogPreview.Color = DefinitionEditor.SelectionColor;
			if (FontDialogPreview.ShowDialog() == DialogResult.OK )
			{
				DefinitionEditor.SelectionFont = FontDialogPreview.Font;
				DefinitionEditor.SelectionColor = FontDialogPreview.Color;
				UpdateFormattingButtons(null, null);
			}
		}

		private void FindNextFromInput(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			bool Yes = true;
			int I;
			string S = GetClipboardText().Trim();
			if (global::Borland.Delphi.System.Unit.CompareStrings(S, "")!=0)
			{
				Cursor.Current = Cursors.WaitCursor;
				String OldSort = DictDataView.Sort;
				global::frmMain.Unit.FirstColText = "";
				if (CommandSearchOptions.Checked == true)
					I = LocateWordRow(DictionaryGrid.Columns[0].DataField, S, false);
				else if (CommandSearchReplace.Checked == true)
					I = LocateWordRow(DictionaryGrid.Columns[1].DataField, S, false);
				else
				{
					global::frmMain.Unit.TextForSearch = "";
					if (SearchNotesFromRow(S, false, 0) == true)
					{
						global::frmMain.Unit.TextForSearch = S;
						global::frmMain.Unit.WhoSentIt = 0;
					}
					Cursor.Current = Cursors.Default;
					return;
				}
				if (I != -1)
				{
					if (CommandSearchOptions.Checked == Yes ) 
						DictionaryGrid.Row = I;
					else
						DictionaryGrid.Row = this.FindRowByColumn(global::frmMain.Unit.FirstColText, DictionaryGrid.Columns[0].DataField);
				}
				if (global::Borland.Delphi.System.Unit.CompareStrings(DictDataView.Sort, OldSort) != 0)
					DictDataView.Sort = OldSort;
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// When CommandPreviewPrint is visible, the existing bookmark texts are shifted first and
		/// the newest bookmark takes its place. Otherwise the search starts at link 10 and moves
		/// down to the highest hidden link, fills it in and shows it.
		/// </summary>
		private void AddBookmark(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			bool Yes = true;
			int I = DictionaryGrid.Row;
			C1.Win.C1Command.C1CommandLinks CL;
			string S = DictDataView[I].Row[0].ToString();
			if (CommandPreviewPrint.Visible == Yes)
			{
				ShiftCommandLinkTexts();
				CommandPreviewPrint.Text = S;
				LinkPreviewPrint.Text = S;
			}
			else
			{
				CL = MenuView.CommandLinks;
				// The loop stops before index 0, so link 0 is never used as a bookmark slot.
				I = 10;
				do
				{
					if (!CL[I].Visible)
					{
						CL[I].Command.Text = S;
						CL[I].Text = S;
						CL[I].Command.Visible = true;
						CL[I].Delimiter = true;
						// Slot 10 has no link after it. Reading CL[I + 1] here would go past the
						// last bookmark slot.
						if (I == 10)
							break;
						// The delimiter moves to the newly shown link, so only one separator sits
						// above the bookmark group.
						CL[I + 1].Delimiter = false;
						break;
					}
					I = I - 1;
				} while (I != 0);
			}
		}

		private void GoToBookmark(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			int I;
			C1.Win.C1Command.C1Command Temp = (C1.Win.C1Command.C1Command)by;
			// Bookmarks store the first-column word, not a row number. This lets them survive
			// re-sorting, but they fail once the word is edited.
			I = this.FindRowByColumn(Temp.Text, DictionaryGrid.Columns[0].DataField);
			if (I > -1)
				DictionaryGrid.Row = I;
			else
				global::frmMsgBox.Unit.ShowMessage(1, global::frmMain.Unit.sProductName, "The bookmark cannot be found", "The bookmarked word cannot be found. Maybe it is modified or deleted.", 0);

		}

		private void PasteText(System.Object by, System.EventArgs ch)
		{
			TextBoxPreviewFilter.Paste();
		}

		private void CopyTextOrAll(System.Object by, System.EventArgs ch)
		{
 			TextBox Temp = TextBoxPreviewFilter;
			if (global::Borland.Delphi.System.Unit.CompareStrings(Temp.SelectedText, "")!=0)
				TextBoxPreviewFilter.Copy();
			else
			{
				// With no selection, the whole filter text is copied and the selection is then
				// cleared.
				Temp.HideSelection = true;
				Temp.SelectAll();
				Temp.Copy();
				Temp.SelectionStart = 0;
				Temp.SelectionLength = 0;
				Temp.HideSelection = false;
			}
		}

		private void ToggleSidePanel(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			// Releasing the button returns to tab 0. Pressing it shows the side bar and opens tab
			// 2.
			CommandPreviewPrintAll.Pressed = !CommandPreviewPrintAll.Pressed;
			if (!CommandPreviewPrintAll.Pressed)
				DetailTabs.SelectedTab = DetailTabs.Tabs[0];
			else
			{
				SandBarMain.Visible = true;
				DetailTabs.SelectedTab = DetailTabs.Tabs[2];
			}
		}

		private void MarkPrintRequested(System.Object by, System.EventArgs ch)
		{
			CurrentEditMode = 1;
		}

		/// <summary>
		/// Releases the formatting state that FormatRange built up while the pages were rendered.
		/// It runs once per print job, after the last page.
		/// </summary>
		private void FinishPrintRange(System.Object by, System.Drawing.Printing.PrintEventArgs ch)
		{
			DefinitionEditor.FormatRangeDone();
		}

		private void PrintPageContent(System.Object by, System.Drawing.Printing.PrintPageEventArgs ch)
		{
			// Renders the page that starts at FFirstCharOnPage and returns the index of the first
			// character that did not fit. That index becomes the next page's start. Example: with
			// TextLength 5000, if page one ends at 1800, the next page starts at 1800 and
			// HasMorePages stays true until the returned index reaches 5000.
			Unit.FFirstCharOnPage = DefinitionEditor.FormatRange(false, ch, Unit.FFirstCharOnPage, DefinitionEditor.TextLength);
			ch.HasMorePages = Unit.FFirstCharOnPage < DefinitionEditor.TextLength;
		}

		private void ShowPrintPreview(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			// The command is held pressed while the modal preview is open. It is released even if
			// the preview fails, because the exception is caught here.
			CommandListenPronunciation.Pressed = true;
			try
			{
				PrintDocumentMain.PrintController = new System.Drawing.Printing.PreviewPrintController();
				PrintPreviewDialogMain.ShowDialog();
			}
			catch (System.Exception E)
			{
				global::Borland.Delphi.System.Unit.ExceptObject = E;
				Exception Ex = E;
				global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error while trying to print", Ex.Message, 0);
				global::Borland.Delphi.System.Unit.ExceptObject = null;
			}
			CommandListenPronunciation.Pressed = false;
			Application.DoEvents();
		}

		private void ShowPageSetup(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			try
			{
				PageSetupDialogMain.ShowDialog();
			}
			catch (System.Exception E)
			{
				global::Borland.Delphi.System.Unit.ExceptObject = E;
				Exception Ex = E;
				global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to print", Ex.Message, 0);
				global::Borland.Delphi.System.Unit.ExceptObject = null;
			}

		}

		private void PrintDocument(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			CommandRecordPronunciation.Pressed = true;
			if (PrintDialogMain.ShowDialog() == DialogResult.OK)
			{
				try
				{						
					PrintDocumentMain.PrintController = new PrintControllerWithStatusDialog(new System.Drawing.Printing.StandardPrintController());
					PrintDocumentMain.Print();
				}
				catch (System.Exception E)
				{
					global::Borland.Delphi.System.Unit.ExceptObject = E;
					Exception Ex = E;
					global::frmMsgBox.Unit.ShowMessage(0, global::frmMain.Unit.sProductName, "Error occured while trying to print", Ex.Message, 0);
					global::Borland.Delphi.System.Unit.ExceptObject = null;
				}
			}
			CommandRecordPronunciation.Pressed = false;
		}

		private void ShowAbout(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			frmAbout.TAboutForm I =new frmAbout.TAboutForm();
			I.MyBool = IsFullVersion;
			I.ShowDialog();
			Application.DoEvents();
			FocusActiveControl();
		}

		private void ShowIntro(System.Object by, C1.Win.C1Command.ClickEventArgs ch)
		{
			frmIntro.TIntroForm I =new frmIntro.TIntroForm();
			I.HelpIcon = LabelLinkPrint.Icon;
			I.Text = I.Text + ": " + global::frmMain.Unit.TDEdition.Name;
			I.ShowDialog();
			// Close is called after the modal dialog returns, so the form's resources are freed.
			I.Close();
			Application.DoEvents();
			FocusActiveControl();
		}

		private void ClickSidePanelButton(System.Object by, System.EventArgs ch)
		{
			CommandPreviewPrintAll.PerformClick();
		}
	}
}
