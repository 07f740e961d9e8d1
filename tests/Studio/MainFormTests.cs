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
	// The main window behind the start-up checks: what Studio.Unit.Studio() sets up once they pass
	// (MyPath, the two registry stores, the opened key), then frmMain.TMainForm made as it makes it.
	// Its Load (the trial check and nag screen) is not run.
	public class MainFormTests : IDisposable
	{
		const string Key = "SOFTWARE\\Dalvibex Solutions\\Top Dictionary Studio 2005\\2.0";
		readonly string dir = Path.Combine(Path.GetTempPath(), "studio-main-" + Guid.NewGuid().ToString("N"));
		readonly frmMain.TMainForm form;

		static string DataDir() => Path.GetDirectoryName(new Uri(typeof(frmMain.TMainForm).Assembly.CodeBase).LocalPath);

		static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		T Field<T>(string name) => Field<T>(form, name);

		public MainFormTests()
		{
			Directory.CreateDirectory(dir);
			frmMain.Unit.MyPath = dir;
			frmMain.Unit.CurrDict = "";
			frmMain.Unit.RegistryStoreSecond = new Borland.Vcl.Registry.TRegIniFile { RootKey = 2147483650u };
			frmMain.Unit.RegistryStore = new Borland.Vcl.Registry.TRegIniFile();
			frmMain.Unit.RegistryStore.OpenKey(Key, true);
			// A user who has run it before: no first-run folder in the home directory, no reminders.
			frmMain.Unit.RegistryStore.WriteBool("Configuration", "Firstrun", false);
			frmMain.Unit.RegistryStore.WriteString("Paths", "My Dictionaries", dir);
			frmMain.Unit.RegistryStore.WriteInteger("Configuration", "Clipboard Lookup Options", 0);
			frmMain.Unit.RegistryStore.WriteBool("Configuration", "Enable HotKey", false);
			foreach (string reminder in new[] { "Edit Mode", "Delete Entry", "Search In Definition" })
				frmMain.Unit.RegistryStore.WriteBool("Configuration", "Show " + reminder + " Reminder", false);
			frmMain.Unit.RegistryStore.EraseSection("Favorites");
			frmMain.Unit.MainForm = form = new frmMain.TMainForm();
		}

		public void Dispose()
		{
			form.Dispose();
			frmMain.Unit.CurrDict = "";
			Directory.Delete(dir, true);
		}

		string NewDictionary(params string[][] words)
		{
			DataSet ds = new DataSet();
			ds.ReadXmlSchema(Path.Combine(DataDir(), "Default.xsd"));
			foreach (string[] w in words)
				ds.Tables[0].Rows.Add(w[0], w[1], null, null);
			string file = Path.Combine(dir, "French.dictionary");
			new XMLDictionary.TXMLDictionary(file, null).SaveAsXML(ds);
			return file;
		}

		[Fact]
		public void EveryMenuCommandHasItsHandler()
		{
			C1CommandHolder holder = Field<C1CommandHolder>("CommandHolder");
			FieldInfo click = typeof(C1Command).GetField("Click", BindingFlags.Instance | BindingFlags.NonPublic);
			string[] unwired = Field<C1MainMenu>("MainMenu").CommandLinks.SelectMany(l => ((C1CommandMenu)l.Command).CommandLinks)
				.Select(l => l.Command).Where(c => !(c is C1CommandMenu) && click.GetValue(c) == null).Select(c => c.Text).ToArray();
			Assert.Empty(unwired);
			Assert.Equal(11, Field<C1CommandMenu>("MenuView").CommandLinks.Count);
			Assert.Equal(12, Field<C1CommandMenu>("FavoritesMenu").CommandLinks.Count);
			Assert.True(Field<C1CommandMenu>("MenuInsert").CommandLinks.Count >= 8);
		}

		[Fact]
		public void FavoriteAfterAMissingOneSurvivesSaving()
		{
			string file = NewDictionary(new[] { "apple", "pomme" });
			frmMain.Unit.RegistryStore.WriteString("Favorites", "(1) Favorite Dictionary Name", Path.Combine(dir, "Gone.dictionary"));
			frmMain.Unit.RegistryStore.WriteString("Favorites", "(1) Favorite Display Name", "Gone");
			frmMain.Unit.RegistryStore.WriteString("Favorites", "(2) Favorite Dictionary Name", file);
			frmMain.Unit.RegistryStore.WriteString("Favorites", "(2) Favorite Display Name", "French");
			form.LoadFavorites();
			form.StoreFavorites();
			form.LoadFavorites();
			Assert.Equal(new[] { "French" }, Field<ListView>("lstvFavorites").Items.Cast<ListViewItem>().Select(i => i.Text));
		}

		[Fact]
		public void FindMovesToTheMatchingEntry()
		{
			form.OpenDictionary(NewDictionary(new[] { "apple", "pomme" }, new[] { "house", "maison" }, new[] { "tree", "arbre" }));
			Assert.Equal(3, form.DictDataView.Count);
			Field<ComboBox>("ComboEditFont").Text = "house";
			C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = Field<C1.Win.C1TrueDBGrid.C1TrueDBGrid>("DictionaryGrid");
			grid.Row = 0;
			// The tool bar's Find button (its arrow drops the search scopes down).
			C1ToolBar bar = Field<C1ToolBar>("ToolBarEdit");
			Assert.NotEqual(IntPtr.Zero, bar.Handle);
			bar.Items.OfType<ToolStripSplitButton>().Single().PerformButtonClick();
			Assert.Equal("house", form.DictDataView[grid.Row][0]);
		}

		[Fact]
		public void EditModeThenSaveWritesTheNewEntry()
		{
			string file = NewDictionary(new[] { "apple", "pomme" });
			form.OpenDictionary(file);
			Field<C1Command>("CommandIndent").PerformClick();
			Assert.True(frmMain.Unit.EditMode);
			Assert.True(Field<C1Command>("CommandTranslate").Visible);
			form.DictDataSet.Tables[0].Rows.Add("house", "maison", null, null);
			Field<C1Command>("CommandTranslate").PerformClick();
			Assert.Equal(new[] { "apple", "house" }, new XMLDictionary.TXMLDictionary(file, null).LoadFromXML().Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["a"]).OrderBy(a => a));
		}

		[Fact]
		public void BookmarkCommandGoesBackToTheWord()
		{
			form.OpenDictionary(NewDictionary(new[] { "apple", "pomme" }, new[] { "house", "maison" }, new[] { "tree", "arbre" }));
			C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = Field<C1.Win.C1TrueDBGrid.C1TrueDBGrid>("DictionaryGrid");
			grid.Row = 2;
			Field<C1Command>("CommandBookmark").PerformClick();
			C1CommandLink bookmark = Field<C1CommandMenu>("MenuView").CommandLinks[10];
			Assert.True(bookmark.Visible);
			Assert.Equal("tree", bookmark.Text);
			grid.Row = 0;
			bookmark.Command.PerformClick();
			Assert.Equal(2, grid.Row);
		}

		[Fact]
		public void CloseCommandReturnsToTheStartPage()
		{
			form.OpenDictionary(NewDictionary(new[] { "apple", "pomme" }));
			Field<C1Command>("CommandFileSave").PerformClick();
			Assert.Equal("", frmMain.Unit.CurrDict);
			Assert.Equal(1, Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>("ModeTabs").SelectedTab.Index);
			Assert.False(Field<C1Command>("CommandFormatUnderline").Enabled);
		}

		[Fact]
		public void LetterBarTabMovesToTheFirstWordOfItsLetter()
		{
			form.OpenDictionary(NewDictionary(new[] { "apple", "pomme" }, new[] { "house", "maison" }, new[] { "tree", "arbre" }));
			Infragistics.Win.UltraWinTabControl.UltraTabStripControl letters = form.LetterBar;
			Assert.Equal(new[] { "A", "H", "T" }, Enumerable.Range(0, letters.Tabs.Count).Select(i => letters.Tabs[i].Text));
			letters.SelectedTab = letters.Tabs[2];
			Assert.Equal("tree", form.DictDataView[Field<C1.Win.C1TrueDBGrid.C1TrueDBGrid>("DictionaryGrid").Row][0]);
		}
	}
}
