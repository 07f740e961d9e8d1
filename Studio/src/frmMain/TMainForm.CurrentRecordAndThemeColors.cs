/*
 * Handles part of the main window: tray and menu clicks are forwarded to existing commands, help
 * buttons open fixed topics in the help file, the current grid row is shown in the definition
 * editor and labels, and panel colors follow the active visual theme. RefreshCurrentRecord reads
 * the row at DictionaryGrid.Row from DictDataView, so the grid's row number and the view's index
 * must refer to the same record. OnClearDefinitionLinkClicked writes through that same index.
 * ApplyThemeColors sets colors per theme first and then copies task-box and sizer colors onto
 * labels, so its two halves must stay in that order. OpenDictionaryFromMenu shows a wait window
 * while the dictionary chosen by menu position is opened.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTabControl;

using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.SysUtils;

namespace frmMain
{
  public partial class TMainForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Raising the button's click instead of repeating its work keeps the tray menu's Open action
    /// defined in one place, wherever that button's click is handled.
    /// </summary>
    private void OnTrayOpenClick(object sender, System.EventArgs e)
    {
      this.ButtonTrayOpen.PerformClick();
    }

    /// <summary>
    /// Exit from the tray raises CommandTrayExit's click, so the exit work is whatever that
    /// command's handler does.
    /// </summary>
    private void OnTrayExitClick(object sender, System.EventArgs e)
    {
      this.CommandTrayExit.PerformClick();
    }

    /// <summary>
    /// Runs on every layout pass of the control it is attached to, and processes queued window
    /// messages, such as pending paints, before layout continues.
    /// </summary>
    private void ProcessPendingOnLayout(object sender, System.Windows.Forms.LayoutEventArgs e)
    {
      System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>
    /// Clears the current record's "d" field by writing DBNull rather than an empty string.
    /// RefreshCurrentRecord later reads that field through ToString, which gives "" for DBNull, so
    /// both values hide the same controls. The link is hidden here at once instead of waiting for
    /// the next refresh.
    /// </summary>
    private void OnClearDefinitionLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      TextBoxPreviewFilter.Text = "";
      DictDataView[DictionaryGrid.Row]["d"] = System.DBNull.Value as object;
      LinkLabelHome.Visible = false;
    }

    /// <summary>
    /// Opens a fixed web address through Unit.OpenURL. The parameter type is the command library's
    /// click event arguments rather than a standard EventArgs, so this handler is wired to a
    /// command, not a control.
    /// </summary>
    private void OpenPremiumSite(object sender, C1.Win.C1Command.ClickEventArgs e)
    {
      Unit.OpenURL("http://premium.vendor.example");
    }

    /// <summary>
    /// Forwards to the favorites Remove command so that the removal itself happens in that
    /// command's handler.
    /// </summary>
    private void OnFavoritesRemoveClick(object sender, System.EventArgs e)
    {
      CommandFavoritesRemove.PerformClick();
    }

    /// <summary>
    /// Each help handler builds an HTML Help topic path of the form "&lt;help file
    /// name&gt;::/&lt;page&gt;.htm" and passes it as the keyword, which ShowHelp opens as a topic
    /// inside HelpFile. Only the file name, lower-cased and without its folder, goes before "::".
    /// For a HelpFile of "C:\App\Studio.CHM", the keyword here becomes
    /// "studio.chm::/using_printdef_print_pagesetup.htm".
    /// </summary>
    private void ShowPageSetupHelp(object sender, System.EventArgs e)
    {
      System.Windows.Forms.Help.ShowHelp(this, Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/using_printdef_print_pagesetup.htm");
    }

    private void ShowPrintHelp(object sender, System.EventArgs e)
    {
      System.Windows.Forms.Help.ShowHelp(this, Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/using_printdef_print.htm");
    }

    private void ShowFavoritesHelp(object sender, System.EventArgs e)
    {
      System.Windows.Forms.Help.ShowHelp(this, Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/using_favorites_organizing.htm");
    }

    /// <summary>
    /// The contact topic is reached from a command click, hence the different event argument type;
    /// the topic path is built the same way as in the other help handlers.
    /// </summary>
    private void ShowContactHelp(object sender, C1.Win.C1Command.ClickEventArgs e)
    {
      System.Windows.Forms.Help.ShowHelp(this, Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/contact_us.htm");
    }

    private void ShowTranslateHelp(object sender, System.EventArgs e)
    {
      System.Windows.Forms.Help.ShowHelp(this, Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/using_translate_taskpane_intro.htm");
    }

    private void ShowAnnotatingHelp(object sender, System.EventArgs e)
    {
      System.Windows.Forms.Help.ShowHelp(this, Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/using_annotating_addview.htm");
    }

    private void ShowIntroHelp(object sender, System.EventArgs e)
    {
      System.Windows.Forms.Help.ShowHelp(this, Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/introducing_intro.htm");
    }

    private void ShowGettingStartedHelp(object sender, System.EventArgs e)
    {
      System.Windows.Forms.Help.ShowHelp(this, Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/introducing_getting_intro.htm");
    }

    private void ShowWhatsNewHelp(object sender, System.EventArgs e)
    {
      System.Windows.Forms.Help.ShowHelp(this, Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/introducing_whatsnew.htm");
    }

    private void ShowCommonTasksHelp(object sender, System.EventArgs e)
    {
      System.Windows.Forms.Help.ShowHelp(this, Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/introduction_commontasks.htm");
    }

    private void ShowSupportHelp(object sender, System.EventArgs e)
    {
      System.Windows.Forms.Help.ShowHelp(this, Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/support_intro.htm");
    }

    private void ShowFontDialogHelp(object sender, System.EventArgs e)
    {
      System.Windows.Forms.Help.ShowHelp(this, Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(Unit.TDEdition.HelpFile).ToLower() + "::/fontdialog.htm");
    }

    /// <summary>
    /// Components holds the designer-created non-visual components. They are disposed only on an
    /// explicit Dispose (Disposing true), not on the finalizer path. The base call runs in both
    /// cases, so the form's own window and controls are always released.
    /// </summary>
    protected override void Dispose(bool Disposing)
    {
      if (Disposing && this.Components != null)
      {
        this.Components.Dispose();
      }
      base.Dispose(Disposing);
    }

    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
      // When Windows asks whether the session may end, ClosingAllowed is raised before the message
      // is handed to the default processing, so it is already true while that processing runs.
      // Every other message passes through unchanged.
      if (m.Msg == Unit.WM_QUERYENDSESSION)
        this.ClosingAllowed = true;
      base.WndProc(ref m);
    }

    /// <summary>Update info about the current dictionary record</summary>
    internal void RefreshCurrentRecord()
    {
      // With no dictionary open (CurrDict is ""), nothing is touched, not even the undo and redo
      // commands further down.
      if (Unit.CurrDict != "")
      {
        // Whether the grid had focus is read first, before any control below is filled, because
        // filling those controls can take focus away. This flag alone decides whether the grid is
        // selected again at the end.
        bool fFocusOnList = DictionaryGrid.Focused;
        int intCurrRow = DictionaryGrid.Row;


        // A row index equal to DictDataView.Count is the grid's empty new-record row. With 5
        // records, rows 0 to 4 take this branch, and row 5 takes the else branch, which prepares a
        // new entry.
        if (intCurrRow <= DictDataView.Count - 1)
        {

          //------------------------ automatically jump to the matching letter tab
          if (this.LetterBar.Style == UltraTabControlStyle.Excel)
          {
            // Column 0 of the view gives the entry's text, and only its first character,
            // upper-cased, is used as a tab key, so "apple" selects the "A" tab. A null or
            // non-string value is skipped by the IsNullOrEmpty check. A letter with no matching
            // tab leaves the current selection as it is.
            string strTabName = DictDataView[intCurrRow][0] as string;
            if (!string.IsNullOrEmpty(strTabName))
            {
              strTabName = Borland.Vcl.SysUtils.Unit.UpperCase(strTabName[0].ToString());
              int intTabIndex = this.LetterBar.Tabs.IndexOf(strTabName);
              // IsWholeWord is true only while SelectedTab is being assigned, so anything that
              // runs because the tab changes sees it set. It is reset to false right afterwards.
              IsWholeWord = true;
              if (intTabIndex > -1)
                this.LetterBar.SelectedTab = this.LetterBar.Tabs[intTabIndex];
              IsWholeWord = false;
            }
          }

          // The "d" field is tested through ToString, so DBNull and an empty string both count as
          // empty. The print-cancel button also stays hidden while CommandPreviewPrintAll is
          // pressed.
          ButtonPrintCancel.Visible = DictDataView[intCurrRow]["d"].ToString() != "" && CommandPreviewPrintAll.Pressed == false;
          LinkLabelHome.Visible = DictDataView[intCurrRow]["d"].ToString() != "";
          //------------------------ update annotation memo box
          string anno;
          // The "c" field holds packed bytes that ExpandDictionaryText turns into text. When the
          // field is DBNull or not a byte array, the as-cast yields null and the editor gets an
          // empty string.
          byte[] annoData = DictDataView[intCurrRow]["c"] as byte[];
          if (annoData != null)
            anno = ExpandDictionaryText(annoData);
          else
            anno = "";

          // The first grid column's DataField names the field used for the heading labels, so
          // reordering the grid's columns changes what they show. QuotedStr wraps the value in
          // single quotes and doubles any quote inside it, so it's becomes 'it''s'.
          string currDataField = DictionaryGrid.Columns[0].DataField;
          LabelPronunciation.Text = DictDataView[intCurrRow][currDataField].ToString();
          LabelPreviewTitle.Text = "Annotations About " + Borland.Vcl.SysUtils.Unit.QuotedStr(DictDataView[intCurrRow][currDataField].ToString());

          // A second field is shown only when the grid has exactly two columns. With one column,
          // EditCountLabel keeps whatever text it had before.
          if (DictionaryGrid.Columns.Count == 2)
          {
            currDataField = DictionaryGrid.Columns[1].DataField;
            EditCountLabel.Text = DictDataView[intCurrRow][currDataField].ToString();
          }

          //------------------------ fill the RTB
          if (string.IsNullOrEmpty(anno) || anno[0] != '{')
          {
            // Content that does not start with '{' is loaded as plain text with scroll bars off.
            // Content that does start with '{' is taken as RTF, whose documents open with "{\rtf",
            // and gets a vertical scroll bar.
            this.DefinitionEditor.ScrollBars = RichTextBoxScrollBars.None;
            DefinitionEditor.Text = anno;
          }
          else
          {
            this.DefinitionEditor.ScrollBars = RichTextBoxScrollBars.Vertical;
            DefinitionEditor.Rtf = anno;
          }
          // LastSearchText is read back from the Rtf property after loading, so even plain text is
          // stored in its RTF form. Modified is cleared so that loading a record does not count as
          // an edit.
          LastSearchText = DefinitionEditor.Rtf;
          DefinitionEditor.Modified = false;
          // Called with null arguments because it is an event handler; here it is used only to
          // resync the formatting buttons with the newly loaded content.
          UpdateFormattingButtons(null, null);
          // set the focus back on the grid after all Text setting operations
          if (fFocusOnList)
            DictionaryGrid.Select();
        }
        else
        {
          // On the new-record row, the editor and LastSearchText are emptied and the heading
          // labels show placeholders built from column captions. For example, a column captioned
          // Word gives "<new Word>".
          DefinitionEditor.Clear();
          LastSearchText = "";
          this.ButtonPrintCancel.Visible = false;
          LabelPronunciation.Text = "<new " + DictionaryGrid.Columns[0].Caption + ">";
          if (DictionaryGrid.Columns.Count == 2) EditCountLabel.Text = "<new " + DictionaryGrid.Columns[1].Caption + ">";
          // The grid is put into edit mode on the new row. fFocusOnList is cleared so that the
          // grid is not selected again below.
          DictionaryGrid.EditActive = true;
          fFocusOnList = false;
        }

        //------------------------ disable undo and redo buttons
        CommandFormat.Text = "Can't Undo";
        // A freshly loaded record has nothing to undo or redo, so both commands are disabled and
        // relabelled, and each tooltip repeats its label. This runs for existing rows and the
        // new-record row alike.
        CommandFormat.ToolTipText = CommandFormat.Text;
        CommandFormat.Enabled = false;

        CommandFormatItalic.Text = "Can't Redo";
        CommandFormatItalic.ToolTipText = CommandFormatItalic.Text;
        CommandFormatItalic.Enabled = false;

        //------------------------ restore focus to the grid so that navigation via up/down etc. is enabled
        if (fFocusOnList)
          DictionaryGrid.Select();

      }
    }

    /// <summary>
    /// Handler for the theme-changed event. Each recognized theme (Aqua, Luna, OliveGreen, Royale)
    /// has its own branch of explicit colors. A theme matching none of them leaves those colors as
    /// they were, but the task-box label colors at the end are still updated.
    /// </summary>
    internal void ApplyThemeColors(object sender, SteepValley.Windows.Forms.ThemedControls.ThemeChangedEventArgs e)
    {
      CommandHolder.LookAndFeel = this.CommandHolder.LookAndFeel;
      // The resource manager reads this form's embedded resources. Each non-Royale branch uses it
      // to reload the watermark images that the Royale branch sets to null, so switching from
      // Royale back to another theme restores them.
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TMainForm));

      if (e.Theme == SteepValley.Windows.Forms.ThemedControls.ThemeStyle.Aqua)
      {
        PanelSearch.BackColor = System.Drawing.SystemColors.Highlight;
        PanelLeft.BackColor = System.Drawing.SystemColors.Highlight;
        // The center, right and bottom panels copy PanelLeft's color, so changing PanelLeft's line
        // recolors all four panels.
        PanelCenter.BackColor = PanelLeft.BackColor;
        PanelRight.BackColor = PanelLeft.BackColor;
        PanelBottom.BackColor = PanelLeft.BackColor;
        SplitterMain.BackColor = System.Drawing.SystemColors.Highlight;
        SplitterLeft.BackColor = SplitterMain.BackColor;

        GradientPanelBottom.StartColor = System.Drawing.Color.White;
        GradientPanelBottom.EndColor = System.Drawing.SystemColors.InactiveCaption;

        GradientPanelStatus.StartColor = System.Drawing.Color.White;
        GradientPanelStatus.EndColor = System.Drawing.SystemColors.InactiveCaption;

        GradientPanelFavorites.StartColor = System.Drawing.Color.White;
        GradientPanelFavorites.EndColor = System.Drawing.SystemColors.InactiveCaption;

        GradientPanelHistory.StartColor = System.Drawing.Color.White;
        GradientPanelHistory.EndColor = System.Drawing.SystemColors.InactiveCaption;

        GradientPanelTop.StartColor = System.Drawing.Color.FromArgb(224, 231, 187);
        GradientPanelTop.EndColor = System.Drawing.SystemColors.InactiveCaption;


        SizerSecondary.BackColor = System.Drawing.SystemColors.ActiveCaption;

        this.lblDefinition.Appearance.BackColor = System.Drawing.SystemColors.InactiveCaption;
        this.lblDefinition.Appearance.BackColor2 = System.Drawing.SystemColors.Highlight;


        CaptionDefinitions.InactiveGradientLowColor = System.Drawing.SystemColors.Highlight;
        CaptionDefinitions.InactiveGradientHighColor = System.Drawing.SystemColors.InactiveCaption;
        CaptionDefinitions.ForeColor = System.Drawing.Color.White;

        GradientPanelEdit.StartColor = System.Drawing.SystemColors.ControlLight;
        GradientPanelEdit.EndColor = System.Drawing.SystemColors.ControlLight;

        GradientPanelTray.StartColor = GradientPanelEdit.StartColor;
        GradientPanelTray.EndColor = GradientPanelEdit.EndColor;

        DetailTabs.ClientAreaAppearance.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
        DetailTabs.ClientAreaAppearance.BackColor2 = System.Drawing.SystemColors.Highlight;

        LineSeparator.LineColor = System.Drawing.SystemColors.Highlight;

        //---------------------------------------
        LabelEditHint.BackColor = System.Drawing.SystemColors.ControlLight;
        LabelTrayTitle.BackColor = LabelEditHint.BackColor;
        LabelEditSubtitle.BackColor = LabelEditHint.BackColor;
        PictureBoxEdit.BackColor = LabelEditHint.BackColor;
        LineEdit.BackColor = LabelEditHint.BackColor;
        CheckBoxEditAutoSave.BackColor = System.Drawing.SystemColors.ControlLight;
        CheckBoxExportHeaders.BackColor = System.Drawing.SystemColors.ControlLight;
        LetterBar.BackColor = System.Drawing.SystemColors.Control;


        frmOpen.Unit.colorBannerStart = System.Drawing.SystemColors.InactiveCaption;
        frmOpen.Unit.colorBannerEnd = System.Drawing.SystemColors.Highlight;
        // The banner colors are stored in frmOpen.Unit's fields rather than on this form, so they
        // stay set after this handler returns. CaptionPaneTray's caption gradient is given the
        // same pair, with the start color as the high color and the end color as the low color.
        CaptionPaneTray.CaptionControl.InactiveGradientHighColor = frmOpen.Unit.colorBannerStart;
        CaptionPaneTray.CaptionControl.InactiveGradientLowColor = frmOpen.Unit.colorBannerEnd;

        this.GradientPanelFavorites.Watermark = resources.GetObject("panelFavorites.Watermark") as System.Drawing.Image;
        this.GradientPanelEdit.Watermark = resources.GetObject("panelAdvSearch.Watermark") as System.Drawing.Image;
        this.GradientPanelTray.Watermark = resources.GetObject("panelHelpResults.Watermark") as System.Drawing.Image;

        ButtonOptionsApply.Top = 70;
      }
      else if (e.Theme == SteepValley.Windows.Forms.ThemedControls.ThemeStyle.Luna)
      {

        // ---------------
        PanelSearch.BackColor = System.Drawing.SystemColors.Highlight;
        PanelLeft.BackColor = System.Drawing.SystemColors.Highlight;
        PanelCenter.BackColor = PanelLeft.BackColor;
        PanelRight.BackColor = PanelLeft.BackColor;
        PanelBottom.BackColor = PanelLeft.BackColor;
        SplitterMain.BackColor = System.Drawing.SystemColors.Highlight;
        SplitterLeft.BackColor = SplitterMain.BackColor;

        GradientPanelBottom.StartColor = System.Drawing.Color.White;
        GradientPanelBottom.EndColor = System.Drawing.Color.FromArgb(90, 135, 215);

        GradientPanelStatus.StartColor = System.Drawing.Color.White;
        GradientPanelStatus.EndColor = System.Drawing.SystemColors.InactiveCaptionText;

        GradientPanelFavorites.StartColor = System.Drawing.Color.White;
        GradientPanelFavorites.EndColor = System.Drawing.SystemColors.InactiveCaptionText;

        GradientPanelHistory.StartColor = System.Drawing.Color.White;
        GradientPanelHistory.EndColor = System.Drawing.SystemColors.InactiveCaptionText;

        GradientPanelTop.StartColor = System.Drawing.SystemColors.InactiveCaptionText;
        GradientPanelTop.EndColor = System.Drawing.SystemColors.InactiveCaption;

        SizerSecondary.BackColor = System.Drawing.SystemColors.InactiveCaption;

        this.lblDefinition.Appearance.BackColor = System.Drawing.SystemColors.InactiveCaption;
        this.lblDefinition.Appearance.BackColor2 = System.Drawing.SystemColors.Highlight;


        CaptionDefinitions.InactiveGradientLowColor = System.Drawing.SystemColors.Highlight;
        CaptionDefinitions.InactiveGradientHighColor = System.Drawing.SystemColors.InactiveCaption;
        CaptionDefinitions.ForeColor = System.Drawing.Color.White;

        GradientPanelEdit.StartColor = System.Drawing.SystemColors.InactiveCaptionText;
        GradientPanelEdit.EndColor = System.Drawing.SystemColors.InactiveCaptionText;

        GradientPanelTray.StartColor = GradientPanelEdit.StartColor;
        GradientPanelTray.EndColor = GradientPanelEdit.EndColor;

        DetailTabs.ClientAreaAppearance.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
        DetailTabs.ClientAreaAppearance.BackColor2 = System.Drawing.SystemColors.Highlight;

        LineSeparator.LineColor = System.Drawing.Color.White;

        //---------------------------------------
        LabelEditHint.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
        LabelTrayTitle.BackColor = LabelEditHint.BackColor;
        LabelEditSubtitle.BackColor = LabelEditHint.BackColor;
        PictureBoxEdit.BackColor = LabelEditHint.BackColor;
        LineEdit.BackColor = LabelEditHint.BackColor;
        CheckBoxEditAutoSave.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
        CheckBoxExportHeaders.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
        LetterBar.BackColor = System.Drawing.SystemColors.InactiveCaptionText;

        // Unlike Aqua, Luna's banner colors are fixed RGB values rather than system colors, so
        // they do not follow a change to the Windows color settings.
        frmOpen.Unit.colorBannerStart = System.Drawing.Color.FromArgb(90, 135, 215);
        frmOpen.Unit.colorBannerEnd = System.Drawing.Color.FromArgb(3, 5, 145);
        CaptionPaneTray.CaptionControl.InactiveGradientHighColor = frmOpen.Unit.colorBannerStart;
        CaptionPaneTray.CaptionControl.InactiveGradientLowColor = frmOpen.Unit.colorBannerEnd;

        this.GradientPanelFavorites.Watermark = resources.GetObject("panelFavorites.Watermark") as System.Drawing.Image;
        this.GradientPanelEdit.Watermark = resources.GetObject("panelAdvSearch.Watermark") as System.Drawing.Image;
        this.GradientPanelTray.Watermark = resources.GetObject("panelHelpResults.Watermark") as System.Drawing.Image;

        ButtonOptionsApply.Top = 70;
      }
      else if (e.Theme == SteepValley.Windows.Forms.ThemedControls.ThemeStyle.OliveGreen)
      {
        // ---------------
        PanelSearch.BackColor = System.Drawing.SystemColors.Highlight;
        PanelLeft.BackColor = System.Drawing.SystemColors.Highlight;
        PanelCenter.BackColor = PanelLeft.BackColor;
        PanelRight.BackColor = PanelLeft.BackColor;
        PanelBottom.BackColor = PanelLeft.BackColor;
        SplitterMain.BackColor = System.Drawing.SystemColors.Highlight;
        SplitterLeft.BackColor = SplitterMain.BackColor;

        GradientPanelBottom.StartColor = System.Drawing.Color.WhiteSmoke;
        GradientPanelBottom.EndColor = System.Drawing.SystemColors.Highlight;

        GradientPanelStatus.StartColor = System.Drawing.Color.White;
        GradientPanelStatus.EndColor = System.Drawing.Color.LightGray;

        GradientPanelFavorites.StartColor = System.Drawing.Color.White;
        GradientPanelFavorites.EndColor = System.Drawing.Color.LightGray;

        GradientPanelHistory.StartColor = System.Drawing.Color.White;
        GradientPanelHistory.EndColor = System.Drawing.Color.LightGray;

        GradientPanelTop.StartColor = System.Drawing.Color.Gainsboro;
        GradientPanelTop.EndColor = System.Drawing.SystemColors.InactiveCaptionText;

        SizerSecondary.BackColor = System.Drawing.SystemColors.ControlDark;

        this.lblDefinition.Appearance.BackColor = System.Drawing.Color.Gainsboro;
        this.lblDefinition.Appearance.BackColor2 = System.Drawing.SystemColors.Highlight;

        CaptionDefinitions.InactiveGradientLowColor = System.Drawing.SystemColors.Highlight;
        CaptionDefinitions.InactiveGradientHighColor = System.Drawing.Color.LightGray;
        CaptionDefinitions.ForeColor = System.Drawing.Color.White;

        GradientPanelEdit.StartColor = System.Drawing.Color.FromArgb(238, 238, 244);
        // In OliveGreen the edit panel's gradient has equal start and end colors, which gives a
        // flat fill. The tray panel, edit labels, picture box, line and checkboxes below all copy
        // this start color, so it must be set before them.
        GradientPanelEdit.EndColor = GradientPanelEdit.StartColor;

        GradientPanelTray.StartColor = GradientPanelEdit.StartColor;
        GradientPanelTray.EndColor = GradientPanelEdit.EndColor;

        DetailTabs.ClientAreaAppearance.BackColor = System.Drawing.Color.Gainsboro;
        DetailTabs.ClientAreaAppearance.BackColor2 = System.Drawing.SystemColors.ControlDark;

        LineSeparator.LineColor = System.Drawing.SystemColors.InactiveCaptionText;
        //---------------------------------------

        LabelEditHint.BackColor = GradientPanelEdit.StartColor;
        LabelTrayTitle.BackColor = LabelEditHint.BackColor;
        LabelEditSubtitle.BackColor = LabelEditHint.BackColor;
        PictureBoxEdit.BackColor = LabelEditHint.BackColor;
        LineEdit.BackColor = LabelEditHint.BackColor;
        CheckBoxEditAutoSave.BackColor = GradientPanelEdit.StartColor;
        CheckBoxExportHeaders.BackColor = GradientPanelEdit.StartColor;
        LetterBar.BackColor = System.Drawing.SystemColors.Control;


        frmOpen.Unit.colorBannerStart = System.Drawing.Color.LightGray;
        frmOpen.Unit.colorBannerEnd = System.Drawing.SystemColors.Highlight;
        CaptionPaneTray.CaptionControl.InactiveGradientHighColor = frmOpen.Unit.colorBannerStart;
        CaptionPaneTray.CaptionControl.InactiveGradientLowColor = frmOpen.Unit.colorBannerEnd;

        this.GradientPanelFavorites.Watermark = resources.GetObject("panelFavorites.Watermark") as System.Drawing.Image;
        this.GradientPanelEdit.Watermark = resources.GetObject("panelAdvSearch.Watermark") as System.Drawing.Image;
        this.GradientPanelTray.Watermark = resources.GetObject("panelHelpResults.Watermark") as System.Drawing.Image;

        ButtonOptionsApply.Top = 70;
      }


      else if (e.Theme == SteepValley.Windows.Forms.ThemedControls.ThemeStyle.Royale)
      {
        // ---------------
        PanelSearch.BackColor = System.Drawing.Color.Gray;
        PanelLeft.BackColor = System.Drawing.Color.Gray;
        PanelCenter.BackColor = PanelLeft.BackColor;
        PanelRight.BackColor = PanelLeft.BackColor;
        PanelBottom.BackColor = PanelLeft.BackColor;
        SplitterMain.BackColor = System.Drawing.Color.Gray;
        SplitterLeft.BackColor = SplitterMain.BackColor;

        GradientPanelBottom.StartColor = System.Drawing.Color.White;
        GradientPanelBottom.EndColor = System.Drawing.SystemColors.InactiveCaptionText;

        GradientPanelStatus.StartColor = System.Drawing.Color.White;
        GradientPanelStatus.EndColor = System.Drawing.SystemColors.InactiveCaptionText;

        GradientPanelFavorites.StartColor = System.Drawing.Color.White;
        GradientPanelFavorites.EndColor = System.Drawing.SystemColors.InactiveCaptionText;

        GradientPanelHistory.StartColor = System.Drawing.Color.White;
        GradientPanelHistory.EndColor = System.Drawing.SystemColors.InactiveCaptionText;

        GradientPanelTop.StartColor = System.Drawing.SystemColors.InactiveCaptionText;
        GradientPanelTop.EndColor = System.Drawing.SystemColors.InactiveCaption;

        SizerSecondary.BackColor = System.Drawing.SystemColors.ControlDark;

        this.lblDefinition.Appearance.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
        this.lblDefinition.Appearance.BackColor2 = System.Drawing.SystemColors.InactiveCaption;

        CaptionDefinitions.InactiveGradientLowColor = System.Drawing.Color.Gray;
        CaptionDefinitions.InactiveGradientHighColor = System.Drawing.Color.LightGray;
        CaptionDefinitions.ForeColor = System.Drawing.Color.White;

        GradientPanelEdit.StartColor = System.Drawing.SystemColors.InactiveCaptionText;
        GradientPanelEdit.EndColor = System.Drawing.SystemColors.InactiveCaptionText;

        DetailTabs.ClientAreaAppearance.BackColor = System.Drawing.Color.WhiteSmoke;
        DetailTabs.ClientAreaAppearance.BackColor2 = System.Drawing.SystemColors.InactiveCaptionText;

        LineSeparator.LineColor = System.Drawing.SystemColors.InactiveCaption;

        //---------------------------------------
        LabelEditHint.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
        LabelTrayTitle.BackColor = LabelEditHint.BackColor;
        LabelEditSubtitle.BackColor = LabelEditHint.BackColor;
        PictureBoxEdit.BackColor = LabelEditHint.BackColor;
        LineEdit.BackColor = LabelEditHint.BackColor;
        CheckBoxEditAutoSave.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
        CheckBoxExportHeaders.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
        LetterBar.BackColor = System.Drawing.SystemColors.Control;

        frmOpen.Unit.colorBannerStart = System.Drawing.Color.LightGray;
        frmOpen.Unit.colorBannerEnd = System.Drawing.Color.Gray;
        CaptionPaneTray.CaptionControl.InactiveGradientHighColor = frmOpen.Unit.colorBannerStart;
        CaptionPaneTray.CaptionControl.InactiveGradientLowColor = frmOpen.Unit.colorBannerEnd;

        // TextBoxPreviewFilter's background is set only in the Royale branch.
        this.TextBoxPreviewFilter.BackColor = System.Drawing.SystemColors.Window;

        // Royale places the options Apply button two pixels higher than the other themes do.
        ButtonOptionsApply.Top = 68;

        // no watermarks in the Royale color scheme
        GradientPanelEdit.Watermark = null;
        GradientPanelFavorites.Watermark = null;
        GradientPanelTray.Watermark = null;
      }

      // This part runs after whichever branch was taken. Each control takes the body color of a
      // task box's current theme format, read at this point so it matches the theme just applied.
      LabelLinkBrowse.BackColor = TaskBoxFileOpen.ThemeFormat.BodyColor;
      LabelLinkAdd.BackColor = TaskBoxFileOpen.ThemeFormat.BodyColor;
      LabelLinkRemove.BackColor = TaskBoxFileOpen.ThemeFormat.BodyColor;
      LabelLinkBrowse.BackColor = TaskBoxFileOpen.ThemeFormat.BodyColor;
      this.LabelLinkEditHelp.BackColor = TaskBoxFileOpen.ThemeFormat.BodyColor;
      this.LabelLinkSearch.BackColor = TaskBoxFileOpen.ThemeFormat.BodyColor;
      this.LabelLinkSettingsMore.BackColor = TaskBoxFileOpen.ThemeFormat.BodyColor;
      this.WatermarkTopRight.BackColor = TaskBoxFileOpen.ThemeFormat.BodyColor;
      this.LabelOptionsHint.BackColor = TaskBoxFileOpen.ThemeFormat.BodyColor;
      this.LineSeparator.BackColor = TaskBoxFileOpen.ThemeFormat.BodyColor;


      this.LabelLinkPrint.BackColor = this.TaskBoxSearch.ThemeFormat.BodyColor;
      this.LabelLinkCopy.BackColor = this.TaskBoxSearch.ThemeFormat.BodyColor;
      this.LabelLinkFavorite.BackColor = this.TaskBoxSearch.ThemeFormat.BodyColor;
      this.WatermarkTopLeft.BackColor = this.TaskBoxSearch.ThemeFormat.BodyColor;

      this.LabelOptionsTitle.BackColor = this.TaskBoxOptions.ThemeFormat.BodyColor;
      this.LabelLinkOptionsReset.BackColor = this.TaskBoxOptions.ThemeFormat.BodyColor;

      this.LabelLinkOptionsKeys.BackColor = this.TaskBoxOptionsFonts.ThemeFormat.BodyColor;
      this.LabelLinkOptionsColors.BackColor = this.TaskBoxOptionsFonts.ThemeFormat.BodyColor;
      this.LabelLinkOptionsFonts.BackColor = this.TaskBoxOptionsFonts.ThemeFormat.BodyColor;
      this.LabelLinkTrayHelp.BackColor = this.TaskBoxOptionsFonts.ThemeFormat.BodyColor;
      this.LabelLinkTrayAbout.BackColor = this.TaskBoxOptionsFonts.ThemeFormat.BodyColor;
      this.WatermarkBottomRight.BackColor = this.TaskBoxOptionsFonts.ThemeFormat.BodyColor;

      // These two labels copy SizerSecondary's color, which each branch sets above, so these lines
      // must stay after the branches. For an unrecognized theme, they take whatever color
      // SizerSecondary already had.
      LabelFilter.BackColor = SizerSecondary.BackColor;
      LabelCount.BackColor = SizerSecondary.BackColor;

    }


    internal void OpenDictionaryFromMenu(object sender, System.EventArgs e)
    {
      // A new wait window is created on each call and given TaskBoxFileOpen's theme. Refresh makes
      // it paint at once, because OpenDictionary runs on this same thread right after.
      this.WaitCursorForm = new frmHourGlass.THourGlassForm();
      this.WaitCursorForm.LetterBox.Theme = TaskBoxFileOpen.Theme;
      this.WaitCursorForm.Show();
      this.WaitCursorForm.Refresh();
      // The cast requires this handler to be attached only to MenuItem clicks. The item's position
      // in its menu is used as the index into Unit.DictList, so the menu items must be in the same
      // order as that list; for example, the third item opens DictList entry 2.
      MenuItem menuItem = (MenuItem)sender;
      int intIndex = menuItem.Index;
      OpenDictionary(Unit.DictList.get_Strings(intIndex));
      // The wait window is closed once OpenDictionary has returned.
      this.WaitCursorForm.Close();
    }
  }
}
