using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Command;
using Xunit;

namespace Tests.Studio
{
	// The jobs of the main window and its dialogs, each from its control, behind the start-up checks:
	// what Studio.Unit.Studio() sets up once they pass (MyPath = the folder holding the shipped
	// Default.xsd and Edition.ini, the two registry stores, the opened key), then frmMain.TMainForm.
	public class JobTests : IDisposable
	{
		const string Key = "SOFTWARE\\Dalvibex Solutions\\Top Dictionary Studio 2005\\2.0";
		static readonly string Shipped = Path.GetDirectoryName(new Uri(typeof(frmMain.TMainForm).Assembly.CodeBase).LocalPath);
		readonly string dir = Path.Combine(Path.GetTempPath(), "studio-jobs-" + Guid.NewGuid().ToString("N"));
		internal readonly frmMain.TMainForm form;

		internal T Field<T>(string name) => (T)typeof(frmMain.TMainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
		internal void Click(string command) => Field<C1Command>(command).PerformClick();
		string CurrentWord => (string)form.DictDataView[Field<C1.Win.C1TrueDBGrid.C1TrueDBGrid>("DictionaryGrid").Row][0];

		// Message boxes that no test step waits for are closed and their text kept, so that a job
		// that fails shows why instead of waiting for a click.
		readonly System.Collections.Generic.List<string> boxes = new System.Collections.Generic.List<string>();
		readonly EventHandler closer;
		int waiting;

		// Runs action on the first idle pass of a message loop that shows a T (not one run by
		// Application.DoEvents in the form's own Load).
		void WhenShown<T>(Action<T> action) where T : Form
		{
			EventHandler idle = null;
			waiting++;
			idle = (s, e) =>
			{
				T shown = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (shown == null || InnerLoad()) return;
				Application.Idle -= idle;
				waiting--;
				action(shown);
			};
			Application.Idle += idle;
		}

		// True inside a form's Load that has not shown a modal dialog of its own yet.
		static bool InnerLoad()
		{
			string[] frames = new System.Diagnostics.StackTrace().GetFrames().Select(f => f.GetMethod().Name).ToArray();
			int load = Array.IndexOf(frames, "OnLoad"), dialog = Array.IndexOf(frames, "ShowDialog");
			return load >= 0 && (dialog < 0 || load < dialog);
		}

		public JobTests()
		{
			closer = (s, e) =>
			{
				frmMsgBox.MessageBoxForm box = Application.OpenForms.OfType<frmMsgBox.MessageBoxForm>().FirstOrDefault(f => f.Visible);
				if (box == null || waiting > 0) return;
				boxes.Add(box.lblInfo2.Text + ": " + box.lblMessage.Text);
				box.Close();
			};
			Application.Idle += closer;
			Directory.CreateDirectory(dir);
			frmMain.Unit.MyPath = Shipped;
			frmMain.Unit.CurrDict = "";
			frmMain.Unit.RegistryStoreSecond = new Borland.Vcl.Registry.TRegIniFile { RootKey = 2147483650u };
			frmMain.Unit.RegistryStore = new Borland.Vcl.Registry.TRegIniFile();
			frmMain.Unit.RegistryStore.OpenKey(Key, true);
			frmMain.Unit.RegistryStore.WriteBool("Configuration", "Firstrun", false);
			frmMain.Unit.RegistryStore.WriteString("Paths", "My Dictionaries", dir);
			frmMain.Unit.RegistryStore.WriteInteger("Configuration", "Clipboard Lookup Options", 0);
			frmMain.Unit.RegistryStore.WriteBool("Configuration", "Enable HotKey", false);
			foreach (string reminder in new[] { "Edit Mode", "Delete Entry", "Search In Definition" })
				frmMain.Unit.RegistryStore.WriteBool("Configuration", "Show " + reminder + " Reminder", false);
			frmMain.Unit.RegistryStore.WriteBool("Configuration", "Show Welcome Screen At Startup", false);
			frmMain.Unit.RegistryStore.EraseSection("Favorites");
			frmMain.Unit.MainForm = form = new frmMain.TMainForm();
			frmMain.Unit.CommonDictPath = frmMain.Unit.UserDictPath = dir;
		}

		public void Dispose()
		{
			Application.Idle -= closer;
			form.Dispose();
			frmMain.Unit.CurrDict = "";
			Directory.Delete(dir, true);
		}

		// Shows the main window: its Load runs the trial check, whose nag screen goes to onNag (by
		// default Continue). The trial's expiry entry is removed afterwards.
		internal void ShowWindow(Action<frmNagScreen.TNagScreen> onNag = null)
		{
			WhenShown<frmNagScreen.TNagScreen>(onNag ?? (nag => Of<Infragistics.Win.Misc.UltraButton>(nag, "btnContinue").PerformClick()));
			try { form.Show(); }
			finally { Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Intel\\Indeo\\5.0", true)?.DeleteValue(Dalvibex.EnDeCrypt.EncDec.Encrypt(frmMain.Unit.TDEdition.Name, frmMain.Unit.MyGuid), false); }
		}

		internal string NewDictionary(string name = "French")
		{
			XMLDictionary.TXMLDictionary file = new XMLDictionary.TXMLDictionary(Path.Combine(dir, name + ".dictionary"), null);
			DataSet ds = new DataSet();
			ds.ReadXmlSchema(Path.Combine(Shipped, "Default.xsd"));
			ds.Tables[0].Rows.Add("apple", "pomme", file.CompressString("a round fruit"), null);
			ds.Tables[0].Rows.Add("house", "maison", null, null);
			ds.Tables[0].Rows.Add("tree", "arbre", file.CompressString("a tall plant with a trunk"), null);
			ds.Tables[1].Rows.Add("Ana", "ana@example.org", "", "Everyday words");
			file.SaveAsXML(ds);
			return Path.Combine(dir, name + ".dictionary");
		}

		[Fact]
		public void StudioAloneShowsItsRefusal()
		{
			string refusal = null;
			WhenShown<Form>(box => { refusal = box.Text; box.Close(); });
			global::Studio.Unit.Studio();
			Assert.Equal("Error starting program", refusal);
		}

		[Fact]
		public void NewDictionaryIsWrittenAndOpenedForEditing()
		{
			WhenShown<frmNewDict.TWizardForm>(wizard =>
			{
				wizard.editDictName.Text = "Spanish";
				WhenShown<frmMsgBox.MessageBoxForm>(box => box.Button2.PerformClick());
				for (int i = 0; i < 5; i++) wizard.Controls.OfType<WizardControl.Wizard>().Single().NextButton.PerformClick();
			});
			Click("CommandFileNew");
			Assert.True(File.Exists(Path.Combine(dir, "Spanish.dictionary")));
			Assert.True(File.Exists(Path.Combine(dir, "Spanish.vpf")));
			Assert.Equal(Path.Combine(dir, "Spanish.dictionary"), frmMain.Unit.CurrDict);
			Assert.True(frmMain.Unit.EditMode);
		}

		[Fact]
		public void OpenDialogOpensTheChosenDictionary()
		{
			string file = NewDictionary();
			WhenShown<frmOpen.TOpenForm>(open =>
			{
				ListView list = (ListView)typeof(frmOpen.TOpenForm).GetField("lstvCommon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(open);
				list.Items[0].Selected = true;
				((Button)typeof(frmOpen.TOpenForm).GetField("btnOK", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(open)).PerformClick();
			});
			Click("CommandFileOpen");
			Assert.False(boxes.Any(), string.Join(" | ", boxes));
			Assert.Equal(file, frmMain.Unit.CurrDict);
			Assert.Equal(3, form.DictDataView.Count);
		}

		[Fact]
		public void TypingInTheFindBoxMovesToTheWord()
		{
			form.OpenDictionary(NewDictionary());
			Field<ComboBox>("ComboEditFont").Text = "tr";
			Assert.Equal("tree", CurrentWord);
		}

		[Fact]
		public void StartPageLinkOpensTheDictionaryAfterClosingASearchedOne()
		{
			string file = NewDictionary();
			form.OpenDictionary(file);
			ShowWindow();
			Field<ComboBox>("ComboEditFont").Select();
			Field<ComboBox>("ComboEditFont").Text = "tr";
			Click("CommandFileSave");
			// A click on the link (its mouse down takes the focus from the Find box).
			LinkLabel link = Field<Control>("LabelLinkBrowse").Controls.OfType<LinkLabel>().Single();
			MethodInfo wndProc = typeof(LinkLabel).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (int message in new[] { 0x201, 0x202 })
				wndProc.Invoke(link, new object[] { Message.Create(link.Handle, message, (IntPtr)(message == 0x202 ? 0 : 1), (IntPtr)(5 << 16 | 5)) });
			Assert.Equal(file, frmMain.Unit.CurrDict);
		}

		[Fact]
		public void FuzzySearchFindsTheClosestWord()
		{
			form.OpenDictionary(NewDictionary());
			Field<ComboBox>("ComboEditFont").Text = "hause";
			Assert.Equal("house", CurrentWord);
		}

		[Fact]
		public void DefinitionSearchSelectsTheWordInTheDefinition()
		{
			form.OpenDictionary(NewDictionary());
			Click("CommandSearchFilter");
			Field<ComboBox>("ComboEditFont").Text = "trunk";
			Click("MenuSearch");
			Assert.Equal("tree", CurrentWord);
			Assert.Equal("trunk", Field<RichTextBox>("DefinitionEditor").SelectedText);
		}

		[Fact]
		public void DefinitionsSearchIsOffInFilterModeFromTheStart()
		{
			form.OpenDictionary(NewDictionary());
			Click("CommandThesaurus");
			Assert.False(Field<RadioButton>("AllColumnsRadio").Enabled);
			Field<CheckBox>("CheckBoxEditAutoSave").Checked = false;
			Field<RadioButton>("AllColumnsRadio").PerformClick();
			Field<ComboBox>("ColumnSearchBox").Text = "trunk";
			Field<Infragistics.Win.Misc.UltraButton>("ApplySearchButton").PerformClick();
			Assert.Equal("tree", CurrentWord);
		}

		[Fact]
		public void OtherTaskPanesButtonOpensTheTaskPaneList()
		{
			ShowWindow();
			ToolStrip bar = Field<Control>("SandBarMain").Controls.OfType<ToolStrip>().Single();
			bar.Items[3].PerformClick();
			Assert.True(Until(() => ((ToolStripDropDownItem)bar.Items[2]).DropDown.Visible));
		}

		static T Of<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

		// The open dialog on the common folder with its first dictionary selected; action runs in it,
		// then the dialog is cancelled.
		void InOpenDialog(Action<frmOpen.TOpenForm> action)
		{
			frmMain.Unit.CommonDictPath = Directory.CreateDirectory(Path.Combine(dir, "common")).FullName;
			frmMain.Unit.UserDictPath = Directory.CreateDirectory(Path.Combine(dir, "user")).FullName;
			File.Move(NewDictionary(), Path.Combine(frmMain.Unit.CommonDictPath, "French.dictionary"));
			WhenShown<frmOpen.TOpenForm>(open => { action(open); open.Close(); });
			Click("CommandFileOpen");
		}

		[Fact]
		public void OpenDialogCopiesAndMovesBetweenCommonAndMyDictionaries()
		{
			InOpenDialog(open =>
			{
				Of<MenuItem>(open, "mnuCopy").PerformClick();
				File.Delete(Path.Combine(frmMain.Unit.UserDictPath, "French.dictionary"));
				Of<MenuItem>(open, "mnuMove").PerformClick();
			});
			Assert.Equal(new[] { "Dictionary 'French' was successfully copied.", "Dictionary 'French' was successfully moved." }, boxes.Select(b => b.Substring(b.IndexOf(": ") + 2)));
			Assert.True(File.Exists(Path.Combine(frmMain.Unit.UserDictPath, "French.dictionary")));
			Assert.False(File.Exists(Path.Combine(frmMain.Unit.CommonDictPath, "French.dictionary")));
		}

		[Fact]
		public void OpenDialogDeletesTheChosenFavoriteAfterAMissingOne()
		{
			frmMain.Unit.CommonDictPath = Directory.CreateDirectory(Path.Combine(dir, "common")).FullName;
			string[] names = { "French", "Spanish" };
			for (int i = 0; i < names.Length; i++)
			{
				string file = Path.Combine(frmMain.Unit.CommonDictPath, names[i] + ".dictionary");
				File.Move(NewDictionary(names[i]), file);
				frmMain.Unit.RegistryStore.WriteString("Favorites", "(" + (i + 1) + ") Favorite Dictionary Name", file);
				frmMain.Unit.RegistryStore.WriteString("Favorites", "(" + (i + 1) + ") Favorite Display Name", names[i]);
			}
			form.LoadFavorites();
			WhenShown<frmOpen.TOpenForm>(open =>
			{
				// French, first in the common list, is deleted, so its favorite is not listed.
				WhenShown<frmMsgBox.MessageBoxForm>(box => box.Button2.PerformClick());
				Of<MenuItem>(open, "MenuItem5").PerformClick();
				Of<C1Command>(open, "cmdFavorites").PerformClick();
				Of<ListView>(open, "lstvCommon").Items[0].Focused = true;
				WhenShown<frmMsgBox.MessageBoxForm>(box => box.Button2.PerformClick());
				Of<MenuItem>(open, "MenuItem5").PerformClick();
				open.Close();
			});
			Click("CommandFileOpen");
			Assert.Equal(new[] { "French" }, Field<ListView>("lstvFavorites").Items.Cast<ListViewItem>().Select(i => i.Text));
		}

		[Fact]
		public void AFourthRecentDictionaryDropsTheOldest()
		{
			string[] files = new[] { "a", "b", "c", "d" }.Select(name => NewDictionary(name)).ToArray();
			foreach (string file in files)
				form.OpenDictionary(file);
			Assert.Equal(files.Skip(1), new[] { "LabelLinkBrowse", "LabelLinkAdd", "LabelLinkRemove" }.Select(name => (string)Field<Control>(name).Tag));
		}

		[Fact]
		public void OpenDialogDeletesTheDictionaryWhenConfirmed()
		{
			InOpenDialog(open =>
			{
				WhenShown<frmMsgBox.MessageBoxForm>(box => box.Button2.PerformClick());
				Of<MenuItem>(open, "MenuItem5").PerformClick();
			});
			Assert.False(boxes.Any(), string.Join(" | ", boxes));
			Assert.False(File.Exists(Path.Combine(frmMain.Unit.CommonDictPath, "French.dictionary")));
		}

		[Fact]
		public void PublishIsRefusedInTheTrial()
		{
			InOpenDialog(open => Of<MenuItem>(open, "MenuItem7").PerformClick());
			Assert.Equal(new[] { "This feature is not available in the trial version: You have to buy the full version of the program in order to publish dictionaries to the Online Dictionary Gallery." }, boxes);
			Assert.Empty(Application.OpenForms.OfType<frmPublish.TPublishForm>());
		}

		[Fact]
		public void FilterShowsOnlyMatchingWordsUntilCancelled()
		{
			form.OpenDictionary(NewDictionary());
			Field<CheckBox>("CheckBoxEditAutoSave").Checked = true;
			Field<ComboBox>("ColumnSearchBox").Text = "h";
			Field<Infragistics.Win.Misc.UltraButton>("ApplySearchButton").PerformClick();
			Assert.Equal(new[] { "house" }, form.DictDataView.Cast<DataRowView>().Select(r => (string)r[0]));
			frmCancelFilter.Unit.CancelForm.Controls.OfType<Button>().Single().PerformClick();
			Assert.Equal(3, form.DictDataView.Count);
		}

		// Drags the mouse over the editor from one character to another, as a user selects words.
		static void Drag(RichTextBox editor, int from, int to)
		{
			MethodInfo wndProc = typeof(RichTextBox).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (var (message, at) in new[] { (0x201, from), (0x200, to), (0x202, to) })
			{
				System.Drawing.Point p = editor.GetPositionFromCharIndex(at);
				wndProc.Invoke(editor, new object[] { Message.Create(editor.Handle, message, (IntPtr)(message == 0x202 ? 0 : 1), (IntPtr)((p.Y + 3) << 16 | (p.X + 1))) });
			}
		}

		[Fact]
		public void BoldTogglesTheSelectedWordOnAndOff()
		{
			form.OpenDictionary(NewDictionary());
			ShowWindow();
			Click("CommandIndent");
			RichTextBox editor = Field<RichTextBox>("DefinitionEditor");
			Drag(editor, 2, 7);
			Click("CommandInsertTable");
			bool bold = Field<C1Command>("CommandInsertTable").Pressed;
			Assert.Contains(bold ? "\\b round" : "\\b0 round", editor.Rtf);
			Click("CommandInsertTable");
			Assert.Equal(!bold, Field<C1Command>("CommandInsertTable").Pressed);
			Assert.Contains(bold ? "\\b0 round" : "\\b round", editor.Rtf);
		}

		// Presses keys in the editor as the user does, shift held down or not (Mono's keyboard state).
		static void Press(RichTextBox editor, bool shift, Keys key, int times = 1)
		{
			object keyboard = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			byte[] state = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
			state[(int)Keys.ShiftKey] = (byte)(shift ? 0x80 : 0);
			for (int i = 0; i < times; i++)
				typeof(RichTextBox).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { Message.Create(editor.Handle, 0x100, (IntPtr)key, IntPtr.Zero) });
			state[(int)Keys.ShiftKey] = 0;
		}

		[Fact]
		public void KeyboardSelectionIsKeptAndShowsItsBoldState()
		{
			form.OpenDictionary(NewDictionary());
			Click("CommandIndent");
			RichTextBox editor = Field<RichTextBox>("DefinitionEditor");
			Press(editor, false, Keys.End);
			Press(editor, true, Keys.Left, 5);
			Assert.Equal("fruit", editor.SelectedText);
			Click("CommandInsertTable");
			bool bold = Field<C1Command>("CommandInsertTable").Pressed;
			Press(editor, false, Keys.End);
			Press(editor, true, Keys.Left, 5);
			Assert.Equal("fruit", editor.SelectedText);
			Assert.Equal(bold, Field<C1Command>("CommandInsertTable").Pressed);
			// "round fruit" mixes both: no bold state.
			Press(editor, true, Keys.Left, 6);
			Assert.Equal("round fruit", editor.SelectedText);
			Assert.False(Field<C1Command>("CommandInsertTable").Enabled);
		}

		[Fact]
		public void FindInDefinitionSelectsEachOccurrenceInTurn()
		{
			form.OpenDictionary(NewDictionary());
			Field<C1.Win.C1TrueDBGrid.C1TrueDBGrid>("DictionaryGrid").Row = 2;
			Click("CommandWordCount");
			frmFind.TFindForm find = Application.OpenForms.OfType<frmFind.TFindForm>().Single();
			Of<Infragistics.Win.UltraWinEditors.UltraTextEditor>(find, "editFind").Text = "a";
			Of<CheckBox>(find, "btnCheckWhole").Checked = true;
			RichTextBox editor = Field<RichTextBox>("DefinitionEditor");
			int[] found = Enumerable.Range(0, 2).Select(i => { Of<Button>(find, "btnOK").PerformClick(); return editor.SelectionStart; }).ToArray();
			find.Close();
			Assert.Equal(new[] { 0, 18 }, found);
			Assert.Equal("a", editor.SelectedText);
		}

		[Fact]
		public void PrintPreviewShowsTheDefinitionOnAsManyPagesAsItNeeds()
		{
			// Without a printer Mono's preview waits on its own error box (.ci/run sets up a PDF printer).
			Assert.NotEmpty(System.Drawing.Printing.PrinterSettings.InstalledPrinters);
			form.OpenDictionary(NewDictionary());
			Field<RichTextBox>("DefinitionEditor").Text = string.Join("\n", Enumerable.Range(1, 150).Select(i => "line " + i));
			int pages = 0;
			Field<System.Drawing.Printing.PrintDocument>("PrintDocumentMain").PrintPage += (s, e) => pages++;
			WhenShown<PrintPreviewDialog>(preview => { preview.PrintPreviewControl.Refresh(); preview.Close(); });
			Click("CommandListenPronunciation");
			Assert.False(boxes.Any(), string.Join(" | ", boxes));
			Assert.InRange(pages, 2, 5);
		}

		[Fact]
		public void FavoriteIsAddedAndOpensTheDictionary()
		{
			string file = NewDictionary();
			form.OpenDictionary(file);
			Click("CommandNavigatePrevious");
			C1CommandLink favorite = Field<C1CommandMenu>("FavoritesMenu").CommandLinks[2];
			Assert.Equal("French", favorite.Text);
			Click("CommandFileSave");
			favorite.Command.PerformClick();
			Assert.Equal(file, frmMain.Unit.CurrDict);
		}

		[Fact]
		public void PropertiesShowTheAuthor()
		{
			form.OpenDictionary(NewDictionary());
			string author = null;
			WhenShown<frmProperties.TPropForm>(props => { author = Of<Label>(props, "lblAuthorName").Text; props.Close(); });
			Click("CommandDictionaryReset");
			Assert.EndsWith(" Ana", author);
		}

		[Fact]
		public void OptionsTurnFindAsYouTypeOff()
		{
			WhenShown<frmOptions.TOptionsForm>(options =>
			{
				options.btnCheckFindAsYouType.Checked = false;
				Of<Button>(options, "btnOK").PerformClick();
			});
			Click("CommandSettings");
			Assert.False(Field<C1Command>("CommandEditDefault").Checked);
		}

		[Fact]
		public void OptionsKeepADefinitionFontSizeTheListLacks()
		{
			RichTextBox definition = Field<RichTextBox>("DefinitionEditor");
			definition.Font = new System.Drawing.Font(definition.Font.FontFamily, 13f);
			int size = 0;
			WhenShown<frmOptions.TOptionsForm>(options =>
			{
				size = Of<ComboBox>(options, "comboSize").SelectedIndex;
				Of<Button>(options, "btnOK").PerformClick();
			});
			Click("CommandSettings");
			Assert.Equal(-1, size);
			Assert.Equal(13f, definition.Font.Size);
		}

		[Fact]
		public void LookOptionsSchemeColoursTheGrid()
		{
			form.OpenDictionary(NewDictionary());
			WhenShown<frmDisplayOptions.TDisplayOptions>(look =>
			{
				look.Controls.OfType<ListBox>().Single().SelectedIndex = 2;
				look.AcceptButton.PerformClick();
			});
			Click("CommandHelpContents");
			Assert.False(boxes.Any(), string.Join(" | ", boxes));
			Assert.Equal(System.Drawing.Color.AliceBlue, Field<C1.Win.C1TrueDBGrid.C1TrueDBGrid>("DictionaryGrid").Style.BackColor);
			Assert.True(Field<C1.Win.C1TrueDBGrid.C1TrueDBGrid>("DictionaryGrid").Splits[0].DisplayColumns[0].Width > TextRenderer.MeasureText("house", form.Font).Width);
		}

		[Fact]
		public void ClosingGoesToTheTrayAndTheTrayMenuBringsItBack()
		{
			ShowWindow();
			form.Close();
			HansBlomme.Windows.Forms.NotifyIcon tray = Field<HansBlomme.Windows.Forms.NotifyIcon>("NotifyIconTray");
			Assert.False(form.Visible);
			Assert.True(tray.Visible);
			tray.ContextMenu.MenuItems[0].PerformClick();
			Assert.True(form.Visible);
			Assert.False(tray.Visible);
		}

		// Runs the message loop until done() holds, for at most 5 s.
		static bool Until(Func<bool> done)
		{
			for (int i = 0; i < 50 && !done(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
			return done();
		}

		[Fact]
		public void CopiedWordsPopUpTheirTranslations()
		{
			form.OpenDictionary(NewDictionary());
			ShowWindow();
			Field<MenuItem>("MenuItemTrayOptions").PerformClick();
			// Look-up whenever the clipboard changes (the options' third clipboard choice).
			typeof(frmMain.TMainForm).GetField("ZoomLevel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, (byte)2);
			string Popup() => string.Join("|", Application.OpenForms.OfType<PopupDescription.TPopupWindow>().SelectMany(Controls).Select(c => c.Text));
			Clipboard.SetText("house");
			Assert.True(Until(() => Popup().Contains("maison")), Popup());
			// Each look-up sets the watcher up again (a second later); it then takes the next copy.
			Func<bool> watching = () => Field<object>("ClipboardNotifier") != null && Field<bool>("IsHotkeyEnabled");
			Until(watching);
			Clipboard.SetText("tree");
			Assert.True(Until(() => Popup().Contains("a tall plant with a trunk")), Popup());
			Until(watching);
			Field<MenuItem>("MenuItemTrayOptions").PerformClick();
			foreach (Form popup in Application.OpenForms.OfType<PopupDescription.TPopupWindow>().ToArray()) popup.Close();
		}

		static System.Collections.Generic.IEnumerable<Control> Controls(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));

		// The help index search (one word: by keyword; several: by title) lists the topics it found.
		string[] HelpIndexSearch(string words)
		{
			string help = Path.Combine(dir, "Studio.chm");
			File.WriteAllText(Path.ChangeExtension(help, ".hindx"), "<Index><Topic><Title></Title><URL>x.htm</URL><Keywords>x</Keywords></Topic><Topic><Title>Printing definitions</Title><URL>print.htm</URL><Keywords>print,printing</Keywords></Topic><Topic><Title>Favorites</Title><URL>fav.htm</URL><Keywords>favorites</Keywords></Topic></Index>");
			frmMain.Unit.TDEdition.HelpFile = help;
			Field<TextBox>("TextBoxOptionsName").Text = words;
			Field<Infragistics.Win.Misc.UltraButton>("ButtonOptionsApply").PerformClick();
			return Field<ListView>("ListViewTray").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		// The shipped Edition.ini names the help file in the current folder: the program's, as the
		// start-up check requires, and the test host's here, which holds the shipped files too.
		[Fact]
		public void HelpSearchWithTheShippedIndexFindsNoTopics()
		{
			ShowWindow();
			Field<TextBox>("TextBoxOptionsName").Text = "print";
			Field<Infragistics.Win.Misc.UltraButton>("ButtonOptionsApply").PerformClick();
			Assert.True(Field<Label>("LabelTrayStatus").Visible);
			Assert.Equal("No help topics were found.", Field<Label>("LabelTrayStatus").Text);
		}

		[Fact]
		public void F1OpensTheHelpPane()
		{
			ShowWindow();
			Message f1 = Message.Create(form.Handle, 0x100, (IntPtr)Keys.F1, IntPtr.Zero);
			Assert.True(form.PreProcessMessage(ref f1));
			Assert.True(Field<C1Command>("CommandFavoritesAdd").Pressed);
			Assert.Equal(3, Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>("DetailTabs").SelectedTab.Index);
		}

		[Fact]
		public void OrganizeFavoritesButtonsStayClickableBesideTheList()
		{
			ShowWindow();
			form.Size = new System.Drawing.Size(1000, 700);
			Click("CommandNavigateNext");
			Control add = Field<Control>("ButtonSaveEdit");
			Assert.Same(add, add.Parent.GetChildAtPoint(new System.Drawing.Point(add.Left + add.Width / 2, add.Top + add.Height / 2)));
		}

		[Fact]
		public void HelpIndexListsTheMatchingTopics() => Assert.Equal(new[] { "Printing definitions" }, HelpIndexSearch("print"));

		[Fact]
		public void HelpIndexSearchByTitleSkipsEmptyTitles() => Assert.Equal(new[] { "Printing definitions" }, HelpIndexSearch("printing definitions"));

		[Fact]
		public void NavigatorAddsAndDeletesEntries()
		{
			string file = NewDictionary();
			form.OpenDictionary(file);
			Click("CommandIndent");
			DevExpress.XtraEditors.DataNavigator navigator = Field<DevExpress.XtraEditors.DataNavigator>("NavigatorEntries");
			Field<C1.Win.C1TrueDBGrid.C1TrueDBGrid>("DictionaryGrid").Row = 2;
			navigator.Buttons.Remove.DoClick();
			Assert.Equal("house", CurrentWord);
			navigator.Buttons.Append.DoClick();
			form.DictDataView[form.DictDataView.Count - 1][0] = "zebra";
			navigator.Buttons.EndEdit.DoClick();
			Click("CommandTranslate");
			Assert.Equal(new[] { "apple", "house", "zebra" }, new XMLDictionary.TXMLDictionary(file, null).LoadFromXML().Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["a"]).OrderBy(w => w));
		}

		[Fact]
		public void WordsTypedInTheNewRowAreSavedAsEntries()
		{
			string file = NewDictionary();
			form.OpenDictionary(file);
			ShowWindow();
			Click("CommandIndent");
			DataGridView grid = Field<Control>("DictionaryGrid").Controls.OfType<DataGridView>().Single();
			foreach (string word in new[] { "yak", "cat" })
			{
				grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0];
				grid.BeginEdit(true);
				grid.EditingControl.Text = word;
				// Enter, as the user ends the word.
				typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { Keys.Enter });
			}
			Click("CommandTranslate");
			Assert.Equal(new[] { "apple", "cat", "house", "tree", "yak" }, new XMLDictionary.TXMLDictionary(file, null).LoadFromXML().Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["a"]).OrderBy(w => w));
		}

		[Fact]
		public void PrintAfterPreviewGoesToThePrinter()
		{
			Assert.NotEmpty(System.Drawing.Printing.PrinterSettings.InstalledPrinters);
			form.OpenDictionary(NewDictionary());
			System.Drawing.Printing.PrintDocument document = Field<System.Drawing.Printing.PrintDocument>("PrintDocumentMain");
			System.Collections.Generic.List<bool> previews = new System.Collections.Generic.List<bool>();
			document.BeginPrint += (s, e) => previews.Add(document.PrintController.IsPreview);
			WhenShown<PrintPreviewDialog>(preview => { preview.PrintPreviewControl.Refresh(); preview.Close(); });
			Click("CommandListenPronunciation");
			WhenShown<Form>(dialog => Controls(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick());
			Click("CommandRecordPronunciation");
			Assert.Equal(new[] { true, false }, previews);
		}

		[Fact]
		public void LookOptionsAreKeptAfterClosingAndReopening()
		{
			string file = NewDictionary();
			form.OpenDictionary(file);
			WhenShown<frmDisplayOptions.TDisplayOptions>(look =>
			{
				look.Controls.OfType<ListBox>().Single().SelectedIndex = 2;
				look.AcceptButton.PerformClick();
			});
			Click("CommandHelpContents");
			Click("CommandFileSave");
			form.OpenDictionary(file);
			Assert.Equal(System.Drawing.Color.AliceBlue, Field<C1.Win.C1TrueDBGrid.C1TrueDBGrid>("DictionaryGrid").Style.BackColor);
			Click("CommandIndent");
			Click("CommandTranslate");
			// One layout file beside the dictionary, the one the open dialog copies, moves and deletes.
			Assert.Equal(new[] { "French.dictionary", "French.vpf" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f));
		}

		[Fact]
		public void AboutAndWelcomeScreensShowTheTrialEdition()
		{
			string about = null, welcome = null;
			WhenShown<frmAbout.TAboutForm>(f => { about = f.Text; f.Close(); });
			Click("CommandHelpAbout");
			WhenShown<frmIntro.TIntroForm>(f => { welcome = f.Text; f.Close(); });
			Click("CommandViewFullscreen");
			Assert.False(boxes.Any(), string.Join(" | ", boxes));
			Assert.EndsWith(": Standard Edition Trial", about);
			Assert.EndsWith(": Standard Edition", welcome);
		}

		[Fact]
		public void WebCommandsAndTheWelcomeScreensHomePageHandTheirAddressOn()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT) return;
			using (UrlOpener opener = new UrlOpener())
			{
				Click("CommandZoomIn");
				Click("CommandFavoritesExport");
				WhenShown<frmIntro.TIntroForm>(f => { typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Of<Control>(f, "linkHomePage"), new object[] { EventArgs.Empty }); f.Close(); });
				Click("CommandViewFullscreen");
				Assert.Equal(new[] { "http://premium.vendor.example", "http://www.dalvibex-solutions.example", "http://www.vendor.example" }, opener.Opened(3).OrderBy(u => u));
			}
		}

		[Fact]
		public void ShowingTheWindowShowsTheNagScreenAndBuyingIsRefused()
		{
			string days = null, refusal = null;
			ShowWindow(nag =>
			{
				days = Of<Label>(nag, "lblDaysLeft").Text;
				EventHandler idle = null;
				idle = (s, e) =>
				{
					Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().DeclaringType == typeof(MessageBox));
					if (box == null) return;
					Application.Idle -= idle;
					refusal = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box) ?? box.Text;
					box.Close();
				};
				Application.Idle += idle;
				Of<Infragistics.Win.Misc.UltraButton>(nag, "btnBuyNow").PerformClick();
				Of<Infragistics.Win.Misc.UltraButton>(nag, "btnContinue").PerformClick();
			});
			Assert.Equal("30 days left of your FREE evaluation period.", days);
			Assert.Equal("The eSellerate Purchase engine was not found!", refusal);
			Assert.False(Field<bool>("IsFullVersion"));
		}

		// Under ten days the kept "5." must lose the decimal separator of the locale, not only ','.
		[Fact]
		public void TrialCountsItsLastDays()
		{
			frmMain.Unit.TDEdition.Name = "Days " + Guid.NewGuid().ToString("N");
			TrialWatcher.TTrialEdition trial = new TrialWatcher.TTrialEdition("none.lic", frmMain.Unit.MyGuid, frmMain.Unit.TDEdition, 5);
			try { Assert.Equal(5, trial.ReturnNumberOfDaysLeft()); }
			finally { Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Intel\\Indeo\\5.0", true).DeleteValue(Dalvibex.EnDeCrypt.EncDec.Encrypt(frmMain.Unit.TDEdition.Name, frmMain.Unit.MyGuid)); }
		}
	}
}
