/*
 * Gives the main form its dictionary lookup and housekeeping steps. Keyboard and timer handlers
 * drive clipboard lookups. LocateWordRow finds the best row for a word in one column of
 * DictDataView, SearchNotesFromRow scans definition text, and ApplyColumnFilter narrows the view
 * by prefix. Exact lookups go through FindRowByColumn, which keeps the view sorted on the searched
 * column, and the CurrentSearch cache remembers where single-letter searches landed so later scans
 * can start there. Other methods relabel the search panel from the grid's columns, drive the
 * favorites editor, keep a three-slot recent-dictionary list saved to and loaded from the registry
 * store, and tear down a dictionary; an empty Unit.CurrDict means none is open.
 */
using System;

namespace frmMain
{
  #region TMainForm

  public partial class TMainForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// The handler receives plain EventArgs with no key data, so keys are polled with GetKeyState
    /// and judged by IsKeyDown. Branches are tried in order and only the first whose condition
    /// holds runs: a focused ComboEditFont, then edit mode 1, then edit mode 3 outside the
    /// definition editor, then a pending appended record. That last branch fires on any key.
    /// </summary>
    internal void OnSearchBoxKeyDown(object sender, System.EventArgs e)
    {
      if (ComboEditFont.Focused == true)
      {
        // Virtual-key code 13 while the combo has focus runs MenuSearch's click handler.
        if (IsKeyDown(Borland.Vcl.Windows.Unit.GetKeyState(13)) == true)
          MenuSearch.PerformClick();
      }
      else if ((CurrentEditMode == 1) || (ComboEditFont.Focused == true))
      {
        // Code 27 empties the combo text and keeps focus in it; BeginUpdate and EndUpdate bracket
        // the change.
        if (IsKeyDown(Borland.Vcl.Windows.Unit.GetKeyState(27)) == true)
        {
          ComboEditFont.BeginUpdate();
          ComboEditFont.Text = "";
          ComboEditFont.Select();
          ComboEditFont.EndUpdate();
        }
        else if (IsKeyDown(Borland.Vcl.Windows.Unit.GetKeyState(9)) == true)
        {
          // Code 9 ends in the grid taking focus from the combo.
          ComboEditFont.BeginUpdate();
          ComboEditFont.Select();
          ComboEditFont.EndUpdate();
          DictionaryGrid.Select();
        }
      }
      else if ((CurrentEditMode == 3) && (DefinitionEditor.Focused == false) && Unit.EditMode == false)
      {
        // In mode 3, code 9 moves to the grid only while the definition editor is not focused and
        // Unit.EditMode is off.
        if (IsKeyDown(Borland.Vcl.Windows.Unit.GetKeyState(9)) == true)
          DictionaryGrid.Select();
      }
      else if (AppendingRecord == true)
      {
        // The flag is cleared first so the next key does not start cell editing on column 0 again.
        AppendingRecord = false;
        DictionaryGrid.Select();
        DictionaryGrid.Col = 0;
        DictionaryGrid.EditActive = true;
      }
    }

    /// <summary>
    /// Refreshes command enablement from the clipboard and, when the change notifier is not used,
    /// performs clipboard lookups itself. CommandFontSmaller is enabled when the clipboard holds
    /// text in edit mode with a dictionary open. It is disabled in that same state without text and
    /// left as it was otherwise. CommandSpellCheck simply follows whether there is clipboard text.
    /// </summary>
    internal void OnClipboardCheckTick(object sender, System.EventArgs e)
    {
      // DoEvents lets pending messages run before the clipboard is read.
      System.Windows.Forms.Application.DoEvents();
      string clipboardText = GetClipboardText();
      if ((Borland.Delphi.System.Unit.CompareStrings(clipboardText, "") != 0) && (Unit.EditMode == true) && (Borland.Delphi.System.Unit.CompareStrings(Unit.CurrDict, "") != 0))
        CommandFontSmaller.Enabled = true;
      else if ((Unit.EditMode == true) && (Borland.Delphi.System.Unit.CompareStrings(Unit.CurrDict, "") != 0)) CommandFontSmaller.Enabled = false;
      CommandSpellCheck.Enabled = Borland.Delphi.System.Unit.CompareStrings(clipboardText, "") != 0;
      // A tick that finds IsHotkeyEnabled false only sets it and skips the lookup path; later
      // ticks reach the zoom check.
      if (IsHotkeyEnabled == false) IsHotkeyEnabled = true;
      else if (ZoomLevel != 0)
      {
        // Outside zoom level 1, or while the main window is minimized, the change notifier is
        // removed, and lookups then come from this timer. Under Mono a hidden window reports Normal:
        // in the tray the state MinimizeToTray set counts (Minimized unless it was maximized).
        if ((ZoomLevel != 1) || (Unit.MainForm.WindowState == System.Windows.Forms.FormWindowState.Minimized) || (NotifyIconTray.Visible && (WasMaximized == false)))
        {
          // The notifier is uninstalled, released with the field left null, and TimerAutoHide is
          // started.
          ClipboardNotifier.Uninstall();
          object notifier = ClipboardNotifier;
          Borland.Vcl.SysUtils.Unit.FreeAndNil( ref notifier );
          ClipboardNotifier = notifier as vbAccelerator.Components.Clipboard.ClipboardChangeNotifier;
          TimerAutoHide.Start();
          // A lookup needs IsClipboardWatching off, an open dictionary and the window not
          // minimized to the tray. PendingText holds the last text looked up: new or changed text
          // is looked up and stored. The same text on the next tick only clears PendingText, and
          // an empty clipboard clears it too.
          if ((IsClipboardWatching == false) && (Borland.Delphi.System.Unit.CompareStrings(Unit.CurrDict, "") != 0) && (IsMinimizedToTray == false))
            if (Borland.Delphi.System.Unit.CompareStrings(clipboardText, "") != 0)
              if ((Borland.Delphi.System.Unit.CompareStrings(PendingText, "") == 0) || (Borland.Delphi.System.Unit.CompareStrings(PendingText, clipboardText) != 0))
              {
                PendingText = clipboardText;
                LookupWord(clipboardText);
              }
              else PendingText = "";
            else PendingText = "";
        }
      }
    }

    /// <summary>
    /// Does nothing once IsTrayMenuShown is set. Otherwise it closes the popup, restores the window
    /// from the tray or from minimized, and focuses the grid.
    /// </summary>
    internal void OnShowMainWindowRequest(object sender, System.EventArgs e)
    {
      if (IsTrayMenuShown != true)
      {
        DictionaryGrid.Row = PopupTimeout;
        PopupWindow.Close();
        // Restoring from the tray comes first; a minimized window is set back to Normal only when
        // the tray icon is hidden.
        if (NotifyIconTray.Visible == true)
          RestoreFromTray();
        else if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
          this.WindowState = System.Windows.Forms.FormWindowState.Normal;
        // Activate brings the form forward before the grid takes focus.
        Activate();
        DictionaryGrid.Select();
      }
    }

    /// <summary>
    /// Moves the grid selection by the system's wheel-scroll line count. The sign is read from the
    /// first character of Delta's text: a negative delta moves down, zero or positive moves up.
    /// Example: row 5, three lines per notch, delta -120 gives row 8. The result is then clamped to
    /// the range 0 to Count-1 of the view.
    /// </summary>
    internal void OnGridMouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      int NextLine;
      if (e.Delta.ToString()[0] == '-') NextLine = DictionaryGrid.Row + System.Windows.Forms.SystemInformation.MouseWheelScrollLines;
      else NextLine = DictionaryGrid.Row - System.Windows.Forms.SystemInformation.MouseWheelScrollLines;
      if (NextLine < 0) DictionaryGrid.Row = 0;
      else if (NextLine > DictDataView.Count - 1) DictionaryGrid.Row = DictDataView.Count - 1;
      else DictionaryGrid.Row = NextLine;
    }

    /// <summary>
    /// Closes the balloon that raised the event and writes false to "Show Notes Balloon" in the
    /// Configuration section.
    /// </summary>
    internal void OnBalloonHelpClosed(object sender, System.EventArgs e)
    {
      ((DALMEMEX.Controls.BalloonHelp)sender).Close();
      Unit.RegistryStore.WriteBool("Configuration", "Show Notes Balloon", false);
    }

    internal void OnPopupMoved(object sender, System.EventArgs e)
    {
      // Records the popup's Left and Top after each move.
      LastMouseLocation = new System.Drawing.Point(((PopupDescription.TPopupWindow)sender).Left, ((PopupDescription.TPopupWindow)sender).Top);
    }

    /// <summary>
    /// Rebuilds the search panel from the grid's column layout. The first column's data field
    /// drives TextBoxFilter's binding and the view sort, and column captions become label, command,
    /// link, radio and tooltip texts. A second column gets the same binding and font steps only
    /// when there are exactly two columns, while the layout switch below uses any count above one.
    /// Both layouts use fixed pixel heights and tops.
    /// </summary>
    internal void RefreshColumnHeaders()
    {
      System.Drawing.Font curFont;
      var grid = DictionaryGrid;
      System.Drawing.FontFamily headingFamily; System.Drawing.FontStyle headingStyle;
      string dataField = grid.Columns[0].DataField;
      // The filter box shows the current row's first-column value through a data binding on
      // DictDataView.
      BindingSearchText = new System.Windows.Forms.Binding("Text", DictDataView, dataField);
      TextBoxFilter.DataBindings.Add(BindingSearchText);
      TextBoxFilter.Font = grid.Splits[0].DisplayColumns[0].Style.Font;
      // The pronunciation label copies family and size only, so it gets regular style whatever the
      // cell font's style.
      curFont = new System.Drawing.Font(TextBoxFilter.Font.FontFamily, TextBoxFilter.Font.Size);
      LabelPronunciation.Font = curFont;
      headingFamily = grid.Splits[0].DisplayColumns[0].HeadingStyle.Font.FontFamily;
      headingStyle = grid.Splits[0].DisplayColumns[0].HeadingStyle.Font.Style;
      float headingSize = grid.Splits[0].DisplayColumns[0].HeadingStyle.Font.Size;
      // LabelWord uses the heading family at a fixed 9 points with bold added to the heading
      // style; LabelFilter keeps the heading's own size and style.
      curFont = new System.Drawing.Font(headingFamily, 9f, headingStyle | System.Drawing.FontStyle.Bold);
      LabelWord.Font = curFont;
      curFont = new System.Drawing.Font(headingFamily, headingSize, headingStyle);
      LabelFilter.Font = curFont;
      // This is the same sort FindRowByColumn sets, so a first-column lookup right after this does
      // not re-sort the view.
      DictDataView.Sort = dataField + " ASC";
      Borland.Delphi.System.TObjectHelper.Free(BindingSearchText);
      // The second-column steps mirror the first-column ones, onto TextBoxOptionsPath,
      // EditCountLabel, EditTitleLabel and LabelCount.
      if (DictionaryGrid.Columns.Count == 2)
      {
        dataField = grid.Columns[1].DataField;
        BindingSearchText = new System.Windows.Forms.Binding("Text", DictDataView, dataField);
        TextBoxOptionsPath.DataBindings.Add(BindingSearchText);
        TextBoxOptionsPath.Font = grid.Splits[0].DisplayColumns[1].Style.Font;
        curFont = new System.Drawing.Font(TextBoxOptionsPath.Font.FontFamily, TextBoxOptionsPath.Font.Size);
        EditCountLabel.Font = curFont;
        headingFamily = grid.Splits[0].DisplayColumns[1].HeadingStyle.Font.FontFamily;
        headingStyle = grid.Splits[0].DisplayColumns[1].HeadingStyle.Font.Style;
        headingSize =  grid.Splits[0].DisplayColumns[1].HeadingStyle.Font.Size;
        curFont = new System.Drawing.Font(headingFamily, 9f, headingStyle | System.Drawing.FontStyle.Bold);
        EditTitleLabel.Font = curFont;
        curFont = new System.Drawing.Font(headingFamily, headingSize, headingStyle);
        LabelCount.Font = curFont;
        Borland.Delphi.System.TObjectHelper.Free(BindingSearchText);
      }
      // Labels get the caption plus a colon, and command texts put & before the caption so its
      // first letter becomes the access key; a caption "Word" gives "Find in &Word", with W
      // underlined.
      LabelWord.Text = grid.Columns[0].Caption + ":";
      LabelFilter.Text = LabelWord.Text;
      CommandSearchOptions.Text = "Find in &" + grid.Columns[0].Caption;
      LinkSearchOptions.Text = CommandSearchOptions.Text;
      CommandFormatUnderline.Text = "Copy &" + grid.Columns[0].Caption;
      LinkDictionaryExport.Text = CommandFormatUnderline.Text;
      FirstColumnRadio.Text = grid.Columns[0].Caption;
      ToolTipMain.SetToolTip(FirstColumnRadio, "Perform search in " + grid.Columns[0].Caption);
      MenuItemNotifyOpen.Text = CommandFormatUnderline.Text;
      // Runs CommandSearchOptions' click handler once the captions are in place.
      CommandSearchOptions.PerformClick();
      if (DictionaryGrid.Columns.Count > 1)
      {
        CommandSearchReplace.Visible = true;
        CommandAlignLeft.Visible = true;
        RadioButtonPrefix.Visible = true;
        EditTitleLabel.Visible = true;
        EditCountLabel.Visible = true;
        LabelCount.Visible = true;
        TextBoxOptionsPath.Visible = true;
        MenuItemNotifyOpen.Visible = true;
        // With more than one column the bottom panel is 48 high and the settings box 104; with one
        // column they shrink to 28 and 77, and the third radio moves up from 64 to 40.
        GradientPanelBottom.Height = 48;
        EditTitleLabel.Text = grid.Columns[1].Caption + ":";
        LabelCount.Text = EditTitleLabel.Text;
        CommandSearchReplace.Text = "Find in &" + grid.Columns[1].Caption;
        LinkSearchReplace.Text = CommandSearchReplace.Text;
        CommandAlignLeft.Text = "Copy &" + grid.Columns[1].Caption;
        MenuItemNotifyClose.Text = CommandAlignLeft.Text;
        LinkDictionaryImport.Text = CommandAlignLeft.Text;
        RadioButtonPrefix.Text = grid.Columns[1].Caption;
        LabelWord.Top = 8;
        LabelPronunciation.Top = LabelWord.Top + 1;
        EditCountLabel.Top = EditTitleLabel.Top + 1;
        ButtonPrintCancel.Top = 4;
        AllColumnsRadio.Top = 64;
        GroupBoxSettings.Height = 104;
        ToolTipMain.SetToolTip(RadioButtonPrefix, "Perform search in " + grid.Columns[1].Caption);
      }
      else
      {
        CommandSearchReplace.Visible = false;
        CommandAlignLeft.Visible = false;
        RadioButtonPrefix.Visible = false;
        AllColumnsRadio.Top = 40;
        EditTitleLabel.Visible = false;
        EditCountLabel.Visible = false;
        LabelCount.Visible = false;
        TextBoxOptionsPath.Visible = false;
        MenuItemNotifyOpen.Visible = false;
        GradientPanelBottom.Height = 28;
        LabelWord.Top = 6;
        LabelPronunciation.Top = LabelWord.Top + 1;
        ButtonPrintCancel.Top = 2;
        GroupBoxSettings.Height = 77;
      }
    }

    /// <summary>
    /// Sets the favorites editor controls from lstvFavorites. An empty list disables and clears
    /// everything and shows LabelStatus. Otherwise the editors are enabled and, if an item has
    /// focus, filled from its text and second subitem. The two buttons then depend on its place:
    /// the first item disables ButtonAddWord, the last disables ButtonDeleteWord, and a middle item
    /// enables both. Without a focused item those buttons keep their previous state.
    /// </summary>
    internal void UpdateFavoriteButtons()
    {
      System.Windows.Forms.ListView list = lstvFavorites;
      if (list.Items.Count == 0)
      {
        ButtonCancelEdit.Enabled = false;
        ButtonAddWord.Enabled = false;
        ButtonDeleteWord.Enabled = false;
        GroupBoxEdit.Enabled = false;
        LabelStatus.Visible = true;
        NewFavoriteEditor.Enabled = false;
        FavoriteTitleEditor.Enabled = false;
        NewFavoriteEditor.Text = "";
        FavoriteTitleEditor.Text = "";
      }
      else
      {
        ButtonCancelEdit.Enabled = true;
        GroupBoxEdit.Enabled = true;
        LabelStatus.Visible = false;
        NewFavoriteEditor.Enabled = true;
        FavoriteTitleEditor.Enabled = true;
        if ((object)list.FocusedItem != null)
        {
          NewFavoriteEditor.Text = list.FocusedItem.Text;
          // SubItems[0] holds the item's own text, so index 1 is the first added subitem and each
          // item needs one.
          FavoriteTitleEditor.Text = list.FocusedItem.SubItems[1].Text;
          // A single item is both first and last, but this test wins: Count 1 is not above 1, so
          // both buttons end up disabled.
          if (lstvFavorites.FocusedItem.Index == 0)
          {
            ButtonAddWord.Enabled = false;
            if (lstvFavorites.Items.Count > 1) ButtonDeleteWord.Enabled = true;
            else ButtonDeleteWord.Enabled = false;
          }
          else if (lstvFavorites.FocusedItem.Index == lstvFavorites.Items.Count - 1)
          {
            ButtonDeleteWord.Enabled = false;
            ButtonAddWord.Enabled = true;
          }
          else
          {
            ButtonAddWord.Enabled = true;
            ButtonDeleteWord.Enabled = true;
          }
        }
      }
    }

    /// <summary>
    /// Copies the two editors back into the focused favorite, the reverse of the loading in
    /// UpdateFavoriteButtons; with no items or no focus nothing changes.
    /// </summary>
    internal void ApplyFavoriteEdits()
    {
      System.Windows.Forms.ListView list = lstvFavorites;
      if ((list.Items.Count != 0) && (object)list.FocusedItem != null)
      {
        list.FocusedItem.Text = NewFavoriteEditor.Text;
        list.FocusedItem.SubItems[1].Text = FavoriteTitleEditor.Text;
      }
    }

    /// <summary>
    /// Returns the view row that best matches searchText in the given column, or -1. When
    /// caseSensitive is false, both sides are lower-cased and an exact hit is tried first. Otherwise,
    /// or if that misses, rows sharing the first character are scored.
    /// </summary>
    internal int LocateWordRow(string column, string searchText, bool caseSensitive)
    {
      // The case flag is wrapped in an EnabledState because MatchScore takes it by reference.
      EnabledState searchState = new EnabledState();
      searchState.Enabled = caseSensitive;
      int foundRow = -1;
      int BestScore = 0;
      int BestRow = 0;
      // An empty search text returns -1 without touching the cache.
      if (Borland.Delphi.System.Unit.CompareStrings(searchText, "") != 0)
      {
        bool NeedScan = true;
        char cachedCharacter;
        if (searchState.Enabled == false)
        {
          // Lower-casing both the cached character and the search text keeps the cache comparison
          // below consistent in case-insensitive mode.
          cachedCharacter = char.ToLower(CurrentSearch.Character);
          searchText = Borland.Vcl.SysUtils.Unit.LowerCase(searchText);
          // The exact path needs a whole-value match in the sorted column, so "abc" finds only a
          // row equal to "abc".
          int exactRow = FindRowByColumn(searchText, column);
          if (exactRow != -1)
          {
            // Outside edit mode, a single-character hit is recorded in CurrentSearch.
            if ((Unit.EditMode == false) && (searchText.Length == 1))
            {
              CurrentSearch.Character = searchText[0];
              CurrentSearch.Position = BestRow;
            }
            foundRow = exactRow;
            // FirstColText always comes from column 0 of the hit, whichever column was searched.
            Unit.FirstColText = DictDataView[exactRow].Row[0].ToString();
            NeedScan = false;
          }
        }
        else cachedCharacter = CurrentSearch.Character;
        if (NeedScan == true)
        {
          int StartRow;
          // The scan reuses the cached position only outside edit mode, when the first letter is
          // the cached one and a position is stored. CloseDictionary resets Position to -1, so a
          // newly opened dictionary starts without a cached row.
          if ((Unit.EditMode == false) && (cachedCharacter == searchText[0]) && (CurrentSearch.Position > -1))
            StartRow = CurrentSearch.Position;
          else
          {
            // Otherwise the scan starts at the row whose whole value is the first character alone,
            // for example "a" for "apple", or at row 0 when there is no such row.
            StartRow = FindRowByColumn(searchText[0].ToString(), column);
            if (StartRow == -1) StartRow = 0;
          }
          int row;
          System.Data.DataRowView dataRow;
          string cellText;
          System.Data.DataView view = this.DictDataView;
          row = StartRow;
          int rowLimit = view.Count - 1;
          // A start row past the last row skips the loop, so nothing is scored.
          if (rowLimit >= row)
          {
            rowLimit++;
            do
            {
              dataRow = view[row];
              cellText = dataRow[column] as string;
              if (searchState.Enabled == false) cellText = Borland.Vcl.SysUtils.Unit.LowerCase(cellText);
              if (Borland.Delphi.System.Unit.CompareStrings(cellText, "") != 0)
              {
                // The view is sorted on this column, so rows sharing a first character sit
                // together. Once any row has scored, the first row starting with another character
                // ends the scan; empty cells are passed over.
                if ((BestScore > 0) && (searchText[0] != cellText[0]))
                {
                  break;
                }
                if (searchText[0] == cellText[0])
                {
                  // Cells are trimmed only after the first-character test, so a leading space
                  // still fails that test.
                  cellText = Borland.Vcl.SysUtils.Unit.Trim(cellText);
                  int Score = MatchScore(ref searchState, searchText, cellText);
                  // Strict less-than keeps the earliest row among equal scores, and a score of 100
                  // stops the scan at once.
                  if ((BestScore == 0) || (BestScore < Score))
                  {
                    BestScore = Score;
                    BestRow = row;
                  }
                  if (BestScore == 100)
                  {
                    break;
                  }
                }
              }
              row++;
            } while (row != rowLimit);
          }
          // No scored row means no match; foundRow stays -1.
          if (BestScore > 0)
          {
            // Same caching as the exact path: single characters outside edit mode remember the
            // best row, so searching "b" again starts its scan there.
            if (Unit.EditMode == false)
              if (searchText.Length == 1)
              {
                CurrentSearch.Character = searchText[0];
                CurrentSearch.Position = BestRow;
              }
            foundRow = BestRow;
            Unit.FirstColText = DictDataView[BestRow].Row[0].ToString();
          }
          else foundRow = -1;
        }
      }
      return foundRow;
    }

    /// <summary>
    /// Scans the definitions (column "c") from FirstRow onward for the text searchText,
    /// case-insensitively when caseSensitive is false. Returns true and selects the first hit. Returns
    /// false when nothing matches or the wait window is closed.
    /// </summary>
    internal bool SearchNotesFromRow(string searchText, bool caseSensitive, int FirstRow)
    {
      string definition;
      int position;
      bool found = false;
      System.Data.DataRowView dataRow;
      // Only the search text is lowered here; each definition is lowered inside the loop.
      if (caseSensitive == false) searchText = Borland.Vcl.SysUtils.Unit.LowerCase(searchText);
      // Closing the wait window cancels the search; the loop sees this after DoEvents on its next
      // pass.
      frmWait.TWaitForm waitForm = new frmWait.TWaitForm();
      waitForm.Show();
      System.Data.DataView view = this.DictDataView;
      int row = FirstRow;
      int rowLimit = view.Count - 1;
      if (rowLimit >= row)
      {
        rowLimit++;
        do
        {
          System.Windows.Forms.Application.DoEvents();
          if (waitForm.Visible == false)
          {
            RichTextPreview.Clear();
            return false;
          }
          dataRow = view[row];
          // Definitions are stored as bytes in column "c" and expanded to text. Text starting with
          // '{' is loaded as RTF, and reading Text back gives plain text, so RTF control words are
          // never matched. The length test keeps an empty definition from being indexed.
          definition = ExpandDictionaryText(dataRow["c"] as byte[]);
          if (definition.Length == 0 || definition[0] != '{') RichTextPreview.Text = definition;
          else RichTextPreview.Rtf = definition;
          definition = RichTextPreview.Text;
          if (caseSensitive == false) definition = Borland.Vcl.SysUtils.Unit.LowerCase(definition);
          // Pos returns 0 when the text is absent, so any positive value is a hit, and the break
          // leaves row on that row.
          found = Borland.Delphi.System.Unit.Pos(searchText, definition) > 0;
          if (found == true)
          {
            break;
          }
          row++;
        } while (row != rowLimit);
      }
      waitForm.Close();
      // After the break, row still holds the matching row. When nothing matched, it has run
      // past the last row and is not used.
      if (found == true)
      {
        // The grid row moves before DefinitionEditor is searched, and the selection is set only
        // when Find returns a position.
        DictionaryGrid.Row = row;
        position = DefinitionEditor.Find(searchText);
        if (position != -1)
        {
          DefinitionEditor.SelectionStart = position;
          DefinitionEditor.SelectionLength = searchText.Length;
        }
      }
      // The preview box is cleared on every exit.
      RichTextPreview.Clear();
      return found;
    }

    /// <summary>
    /// Fills ComboSearchScope with the names of installed families that offer all five styles:
    /// regular, bold, italic, underline and strikeout. A family lacking any one is left out.
    /// BeginUpdate and EndUpdate sit in try/finally so drawing resumes even if the listing throws,
    /// and "Arial" is then selected through SelectComboItem.
    /// </summary>
    internal void LoadFontFamilies()
    {
      ComboSearchScope.BeginUpdate();
      try
      {
        ComboSearchScope.Items.Clear();
        int i;
        System.Drawing.Text.InstalledFontCollection installedFonts = new System.Drawing.Text.InstalledFontCollection();
        int familyLimit;
        System.Drawing.FontFamily[] families = installedFonts.Families;
        // A null Families array gives -1, so the loop is skipped.
        familyLimit = families == null ? -1 : families.Length - 1;
        i = 0;
        if (familyLimit >= i)
        {
          familyLimit++;
          do
          {
            if (installedFonts.Families[i].IsStyleAvailable(System.Drawing.FontStyle.Regular))
              if (installedFonts.Families[i].IsStyleAvailable(System.Drawing.FontStyle.Bold))
                if (installedFonts.Families[i].IsStyleAvailable(System.Drawing.FontStyle.Italic))
                  if (installedFonts.Families[i].IsStyleAvailable(System.Drawing.FontStyle.Underline))
                    if (installedFonts.Families[i].IsStyleAvailable(System.Drawing.FontStyle.Strikeout))
                      ComboSearchScope.Items.Add(installedFonts.Families[i].Name);
            i++;
          } while (i != familyLimit);
        }
      }
      finally
      {
        ComboSearchScope.EndUpdate();
      }
      this.SelectComboItem("Arial", ref ComboSearchScope);
    }

    /// <summary>
    /// Returns "" when the clipboard holds no text format (Mono gives no data object at all for an
    /// empty clipboard).
    /// </summary>
    internal string GetClipboardText()
    {
      System.Windows.Forms.IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();
      if (data != null && data.GetDataPresent(System.Windows.Forms.DataFormats.Text)) return data.GetData(System.Windows.Forms.DataFormats.Text) as string;
      else return "";
    }

    /// <summary>
    /// Returns the view index of the row whose column value equals SearchValue, or -1, as
    /// DataView.Find does. Find works on the sort key, so the view is re-sorted on the column first
    /// when needed. Re-sorting reorders the view, so row indexes taken under another sort no longer
    /// point at the same rows.
    /// </summary>
    internal int FindRowByColumn(string SearchValue, string column)
    {
      System.Data.DataView view = this.DictDataView;
      object key = new object();
      key = SearchValue;
      if (Borland.Delphi.System.Unit.CompareStrings(view.Sort, column + " ASC") != 0) view.Sort = column + " ASC";
      int Result = view.Find(key);
      return Result;
    }

    /// <summary>
    /// Filters the view to rows whose column value starts with SearchValue, then shows the
    /// cancel-filter window. A null value filters on an empty prefix, which matches every non-null
    /// value.
    /// </summary>
    internal void ApplyColumnFilter(string SearchValue, string column)
    {
      // Brackets, asterisks and percent signs are wrapped in brackets so LIKE takes them
      // literally. For example, "50%" becomes "50[%]" and the filter reads column LIKE '50[%]*'.
      // QuotedStr doubles any single quote in the value.
      string escapedValue = System.Text.RegularExpressions.Regex.Replace(SearchValue ?? "", @"[\[\]\*%]", "[$0]");
      string filter = column + " LIKE " + Borland.Vcl.SysUtils.Unit.QuotedStr(escapedValue + "*", '\'');
      DictDataView.RowFilter = filter;
      // The cancel form is created through ShowDialog only when none exists; an existing one is
      // shown again.
      if (frmCancelFilter.Unit.CancelForm == null) frmCancelFilter.Unit.ShowDialog();
      else frmCancelFilter.Unit.CancelForm.Show();
    }

    /// <summary>
    /// Appends sixteen sizes, 8 through 72, to ComboPreviewFont as strings; the list is not cleared
    /// first.
    /// </summary>
    internal void FillFontSizes()
    {
      System.Windows.Forms.ComboBox.ObjectCollection sizes = ComboPreviewFont.Items;
      sizes.Add("8");
      sizes.Add("9");
      sizes.Add("10");
      sizes.Add("11");
      sizes.Add("12");
      sizes.Add("14");
      sizes.Add("16");
      sizes.Add("18");
      sizes.Add("20");
      sizes.Add("22");
      sizes.Add("24");
      sizes.Add("26");
      sizes.Add("28");
      sizes.Add("36");
      sizes.Add("48");
      sizes.Add("72");
    }

    /// <summary>
    /// Walks MenuView's command links from index 10 down to 1, hiding each link's command while the
    /// link itself is visible. The first link that is not visible ends the walk. Index 0 is never
    /// touched, and the collection must hold at least 11 links.
    /// </summary>
    internal void HideCommandLinks()
    {
      int i = 10;
      do
      {
        if (!MenuView.CommandLinks[i].Visible)
        {
          break;
        }
        MenuView.CommandLinks[i].Command.Visible = false;
        i--;
      } while (i != 0);
    }

    internal void ShiftCommandLinkTexts()
    {
      int i;
      C1.Win.C1Command.C1CommandLinks links;
      string[] captions = new string[10];
      links = MenuView.CommandLinks;
      i = 1;
      do
      {
        captions[i - 1] = links[i].Command.Text;
        i++;
      } while (i != 11);
      i = 1;
      do
      {
        // Both the command's text and the link's own text are set.
        links[i + 1].Command.Text = captions[i - 1];
        links[i + 1].Text = captions[i - 1];
        i++;
      } while (i != 10);
    }

    /// <summary>
    /// Keeps up to three recent dictionary paths in the Tag of LabelLinkBrowse, LabelLinkAdd and
    /// LabelLinkRemove, filling the first empty slot in that order. A path already held by any
    /// slot, compared case-insensitively, is ignored, so an existing entry keeps its place.
    /// </summary>
    internal void AddRecentDictionary(string pFilePath)
    {
      if ((Borland.Delphi.System.Unit.CompareStrings( Borland.Vcl.SysUtils.Unit.UpperCase((LabelLinkBrowse.Tag as string) ?? ""),  Borland.Vcl.SysUtils.Unit.UpperCase(pFilePath) ) != 0) &&
          (Borland.Delphi.System.Unit.CompareStrings(Borland.Vcl.SysUtils.Unit.UpperCase((LabelLinkAdd.Tag as string) ?? ""), Borland.Vcl.SysUtils.Unit.UpperCase(pFilePath)) != 0) &&
          (Borland.Delphi.System.Unit.CompareStrings(Borland.Vcl.SysUtils.Unit.UpperCase((LabelLinkRemove.Tag as string) ?? ""), Borland.Vcl.SysUtils.Unit.UpperCase(pFilePath)) != 0))
      {
        // The label shows the file name without extension. When the name is longer than 24
        // characters it is cut to its first 20 plus "..."; Delete counts from 1, so it removes
        // from character 21 on. A 30-character name thus shows as 23 characters, while the tooltip
        // always carries the full name.
        string displayName = Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(pFilePath), "");
        if (displayName.Length > 24)
        {
          Borland.Delphi.System.Unit.Delete(ref displayName, 21, displayName.Length);
          displayName += "...";
        }
        // Every accepted entry hides the hint label and shows the watermark.
        LabelOptionsHint.Visible = false;
        WatermarkTopRight.Visible = true;
        if (LabelLinkBrowse.Tag == null)
        {
          LabelLinkBrowse.Visible = true;
          LabelLinkBrowse.Text = displayName;
          ToolTipMain.SetToolTip(LabelLinkBrowse, Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(pFilePath), ""));
          LabelLinkBrowse.Tag = pFilePath;
        }
        else if (LabelLinkAdd.Tag == null)
        {
          LabelLinkAdd.Visible = true;
          LabelLinkAdd.Text = displayName;
          ToolTipMain.SetToolTip(LabelLinkAdd, Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(pFilePath), ""));
          LabelLinkAdd.Tag = pFilePath;
        }
        else if (LabelLinkRemove.Tag == null)
        {
          LabelLinkRemove.Visible = true;
          LabelLinkRemove.Text = displayName;
          ToolTipMain.SetToolTip(LabelLinkRemove, Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(pFilePath), ""));
          LabelLinkRemove.Tag = pFilePath;
        }
        else
        {
          // With all three slots full, entries shift up one place: Add moves to Browse, Remove
          // moves to Add, and the oldest entry, in Browse, is dropped. The new path goes into
          // Remove, so the slots keep the order in which they were filled, oldest first.
          LabelLinkBrowse.Text = LabelLinkAdd.Text;
          LabelLinkBrowse.Tag = LabelLinkAdd.Tag;
          string hint = ToolTipMain.GetToolTip(LabelLinkAdd);
          ToolTipMain.SetToolTip(LabelLinkBrowse, hint);
          LabelLinkAdd.Text = LabelLinkRemove.Text;
          LabelLinkAdd.Tag = LabelLinkRemove.Tag;
          hint = ToolTipMain.GetToolTip(LabelLinkRemove);
          ToolTipMain.SetToolTip(LabelLinkAdd, hint);
          LabelLinkRemove.Text = displayName;
          LabelLinkRemove.Tag = pFilePath;
          ToolTipMain.SetToolTip(LabelLinkRemove, Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.SysUtils.Unit.ExtractFileName(pFilePath), ""));
        }
      }
    }

    /// <summary>
    /// Reads at most three registry entries, Recent Dictionary 1 to 3, in order and stops at the
    /// first empty one. Paths whose file no longer exists are skipped, so later entries move into
    /// earlier slots.
    /// </summary>
    internal void LoadRecentDictionaries()
    {
      int i = 1;
      do
      {
        string filePath = Unit.RegistryStore.ReadString("Recent Dictionaries", "Recent Dictionary " + Borland.Vcl.SysUtils.Unit.IntToStr(i), "");
        if (Borland.Delphi.System.Unit.CompareStrings(filePath, "") == 0)
        {
          break;
        }
        if (Borland.Vcl.SysUtils.Unit.FileExists(filePath)) AddRecentDictionary(filePath);
        i++;
      } while (i != 4);
    }

    internal void SaveRecentDictionaries()
    {
      // Erasing the section first removes entries for slots that are now empty.
      Unit.RegistryStore.EraseSection("Recent Dictionaries");
      // Writing Browse as entry 1 keeps the oldest-first order, which LoadRecentDictionaries
      // rebuilds by adding in the same order.
      if (LabelLinkBrowse.Tag != null) Unit.RegistryStore.WriteString("Recent Dictionaries", "Recent Dictionary 1", LabelLinkBrowse.Tag as string);
      if (LabelLinkAdd.Tag != null) Unit.RegistryStore.WriteString("Recent Dictionaries", "Recent Dictionary 2", LabelLinkAdd.Tag as string);
      if (LabelLinkRemove.Tag != null) Unit.RegistryStore.WriteString("Recent Dictionaries", "Recent Dictionary 3", LabelLinkRemove.Tag as string);
    }

    /// <summary>
    /// Aligns tray, clipboard and hotkey state with the current options. ZoomLevel 0 unchecks the
    /// tray option and removes any clipboard notifier; CommandFontSmaller is then enabled only when
    /// no dictionary is open, and CommandSpellCheck copies it. Any other level checks the option
    /// and creates a notifier if there is none. The global hotkey is registered when IsEditing and
    /// IsReadOnly both hold and released otherwise, and ClosingAllowed is the inverse of
    /// IsReadOnly.
    /// </summary>
    internal void ApplyOptionState()
    {
      NavigatorEntries.Visible = IsDictionaryLoaded;
      if (ZoomLevel == 0)
      {
       MenuItemTrayOptions.Checked = false;
       if (Borland.Delphi.System.Unit.CompareStrings(Unit.CurrDict, "") != 0)
         CommandFontSmaller.Enabled = false;
       else CommandFontSmaller.Enabled = true;
       CommandSpellCheck.Enabled = CommandFontSmaller.Enabled;
       if (ClipboardNotifier != null)
       {
         ClipboardNotifier.Uninstall();
         object notifier = ClipboardNotifier;
         Borland.Vcl.SysUtils.Unit.FreeAndNil( ref notifier );
         ClipboardNotifier = notifier as vbAccelerator.Components.Clipboard.ClipboardChangeNotifier;
       }
      }
      else
      {
        MenuItemTrayOptions.Checked = true;
        if (ClipboardNotifier == null) this.InitClipboardMonitor();
      }
      if (IsEditing && IsReadOnly)
      {
        this.RegisterHotkey();
      }
      else if (GlobalHotkey != null)
      {
        object hotkey = GlobalHotkey;
        Borland.Vcl.SysUtils.Unit.FreeAndNil( ref hotkey );
        GlobalHotkey = hotkey as MCLHotkey.SystemWideHotkeyComponent;
      }
      ClosingAllowed = ! IsReadOnly;
    }

    /// <summary>
    /// Does nothing when Unit.CurrDict is empty, which is the state this method leaves behind.
    /// </summary>
    internal void CloseDictionary()
    {
      if (Borland.Delphi.System.Unit.CompareStrings( Unit.CurrDict, "" ) != 0) 
      {
        // In edit mode the definition text is saved before anything else.
        if (Unit.EditMode)
        {
          SaveDefinitionText(null, null);
        }
        if (IsFileWritable(Unit.CurrDict))
        {
          try
          {
            // The letter bar width is put in the first column's footer text so SaveLayout writes
            // it into the .vpf file beside the dictionary; any failure while saving the layout is
            // ignored.
            DictionaryGrid.Columns[0].FooterText = Borland.Vcl.SysUtils.Unit.IntToStr(LetterBar.Width);
            DictionaryGrid.SaveLayout(Borland.Vcl.SysUtils.Unit.ChangeFileExt(Unit.CurrDict, ".vpf"));
          }
          catch (System.Exception)
          {
          }
        }
        // Changed data on a writable file prompts once, with one message outside edit mode and
        // another inside it; OK runs CommandTranslate's click handler.
        if ((Unit.EditMode == false) && DictDataSet.HasChanges() && IsFileWritable(Unit.CurrDict) &&
            (frmMsgBox.Unit.ShowMessage(2, Unit.sProductName, "Save confirmation",
                                        "The dictionary is modified. Would you like to save the changes?", 0) ==
             System.Windows.Forms.DialogResult.OK)) CommandTranslate.PerformClick();
        if (Unit.EditMode && DictDataSet.HasChanges() && IsFileWritable(Unit.CurrDict))
          if (frmMsgBox.Unit.ShowMessage(2, Unit.sProductName, "Save Confirmation",
                                         "Before you close this dictionary, would you like to save it?", 0) ==
              System.Windows.Forms.DialogResult.OK)
          CommandTranslate.PerformClick();
        // The form and the wait cursor window are repainted before the teardown.
        if (WaitCursorForm != null)
        {
          this.Refresh();
          WaitCursorForm.Refresh();
        }
        DetailTabs.SelectedTab = DetailTabs.Tabs[0];
        // Position -1 makes the next LocateWordRow ignore the cached start row.
        CurrentSearch.Character = 'a';
        CurrentSearch.Position = -1;
        Unit.CurrDict = "";
        Unit.TextForSearch = "";
        CaptionDefinitions.Text = Unit.sProductName;
        NotifyIconTray.Text = CaptionDefinitions.Text;
        DefinitionEditor.Clear();
        // Bindings on the grid and text boxes are cleared before the data objects they point at
        // are released.
        DictionaryGrid.DataBindings.Clear();
        DictionaryGrid.DataSource = null;
        TextBoxFilter.DataBindings.Clear();
        TextBoxOptionsPath.DataBindings.Clear();
        TextBoxPreviewFilter.DataBindings.Clear();
        object cancelForm = frmCancelFilter.Unit.CancelForm;
        Borland.Vcl.SysUtils.Unit.FreeAndNil(ref cancelForm);
        frmCancelFilter.Unit.CancelForm = cancelForm as frmCancelFilter.TCancelFilterForm;
        // Tables are cleared and reset. Then the view, table, data set and MyDict are released,
        // and fresh empty ones are created so later code finds non-null objects holding no data.
        Unit.DictTable.Clear();
        Unit.DictTable.Reset();
        DictDataSet.Tables.Clear();
        DictDataSet.Clear();
        DictDataSet.Reset();
        object view = DictDataView;
        Borland.Vcl.SysUtils.Unit.FreeAndNil(ref view);
        DictDataView = view as System.Data.DataView;
        object table = Unit.DictTable;
        Borland.Vcl.SysUtils.Unit.FreeAndNil(ref table);
        Unit.DictTable = table as System.Data.DataTable;
        object dataSet = DictDataSet;
        Borland.Vcl.SysUtils.Unit.FreeAndNil(ref dataSet);
        DictDataSet = dataSet as System.Data.DataSet;
        object dictionary = MyDict;
        Borland.Vcl.SysUtils.Unit.FreeAndNil(ref dictionary);
        MyDict = dictionary as XMLDictionary.TXMLDictionary;
        DictDataSet = new System.Data.DataSet();
        Unit.DictTable = new System.Data.DataTable();
        DictDataView = new System.Data.DataView();
        // A forced collection follows the release of the dictionary data.
        System.GC.Collect();
        if (IsRegexSearch) LetterBar.Style = (Infragistics.Win.UltraWinTabControl.UltraTabControlStyle)5;
        this.HideCommandLinks();
        this.DisableControls();
        // With no filter active the mode tabs switch to their second tab; otherwise only the
        // filter flag is cleared.
        if (IsFilterActive == false) ModeTabs.SelectedTab = ModeTabs.Tabs[1];
        else IsFilterActive = false;
      }
    }

    /// <summary>
    /// Returns false when attribute bit 1 is set on the file, or when the file cannot be opened for
    /// writing with read sharing, for example when it is missing, locked or access is denied.
    /// </summary>
    internal bool IsFileWritable(string pFilePath)
    {
      bool writable = true;
      if (((int)new System.IO.FileInfo(pFilePath).Attributes & 1) == 1) writable = false;
      System.IO.FileStream probe = null;
      try
      {
        probe = new System.IO.FileStream(pFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Write, System.IO.FileShare.Read);
      }
      catch (System.Exception)
      {
        writable = false;
      }
      // The probe only tests that write access can be opened; it is closed straight away and
      // nothing is written.
      if (writable)
        probe.Close();
      return writable;
    }
  }
  #endregion
}
