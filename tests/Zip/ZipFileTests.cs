using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.Zip
{
    public class ZipFileTests : IDisposable
    {
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ziptest" + Guid.NewGuid().ToString("N"))).FullName;
        readonly CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
        readonly global::ZipFile.Main_App app = new global::ZipFile.Main_App();
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        readonly List<string> boxes = new List<string>();   // captions of the message boxes shown
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public ZipFileTests()
        {
            timer.Tick += (s, e) => Answer();
            timer.Start();
            app.Show();
        }

        public void Dispose()
        {
            timer.Dispose();
            app.Dispose();
            Thread.CurrentThread.CurrentUICulture = ui;
            Directory.Delete(dir, true);
        }

        static object F(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
            return null;
        }

        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));
        MenuItem Menu(string name) => (MenuItem)F(app, name);
        string[] Column(int i) => ((ListView)F(app, "listviewfiles")).Items.Cast<ListViewItem>().Select(x => x.SubItems[i].Text).ToArray();

        // Runs inside the modal loops: message boxes are noted and closed, other dialogs get the next
        // queued answer or are cancelled, so no test can hang on a dialog.
        void Answer()
        {
            var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x != app && x.Visible && x.Modal);
            if (f == null) return;
            if (f.GetType().Name == "MessageBoxForm") { boxes.Add(f.Text); f.DialogResult = DialogResult.OK; }
            else if (answers.Count > 0) answers.Dequeue()(f);
            else f.DialogResult = DialogResult.Cancel;
        }

        // Mono's file dialog: types the name into its file name box and presses Open/Save.
        void FileAnswer(string text) => answers.Enqueue(f =>
        {
            var d = new[] { "openFileDialog", "saveFileDialog" }.Select(n => F(app, n)).First(x => F(x, "form") == f);
            ((ComboBox)F(d, "fileNameComboBox")).Text = text;
            ((Button)F(d, "openSaveButton")).PerformClick();
        });

        // Mono's folder dialog: opens the tree down to the folder, selects it and presses OK.
        void FolderAnswer(string path) => answers.Enqueue(f =>
        {
            var tv = All(f).OfType<TreeView>().First();
            var todo = new Queue<TreeNode>(tv.Nodes.Cast<TreeNode>());
            while (todo.Count > 0 && tv.SelectedNode == null)
            {
                var n = todo.Dequeue();
                var rp = (string)n.GetType().GetProperty("RealPath")?.GetValue(n, null);
                if (rp == path) tv.SelectedNode = n;
                else if (n.Level < 2 || rp == "/" || (rp != null && path.StartsWith(rp.TrimEnd('/') + "/")))
                {
                    n.Expand();
                    foreach (TreeNode k in n.Nodes) todo.Enqueue(k);
                }
            }
            All(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
        });

        string Make(string name, byte[] bytes)
        {
            string p = Path.Combine(dir, name);
            File.WriteAllBytes(p, bytes);
            return p;
        }

        [Fact]
        public void ListIsZippedThenTheArchiveListsAndExtractsTheSameFiles()
        {
            var data = new byte[70000];
            new Random(1).NextBytes(data);
            string a = Make("notes.txt", new byte[] { 66, 111, 110, 106, 111, 117, 114 }), b = Make("data.bin", data);
            string zip = Path.Combine(dir, "test.zip"), outDir = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;

            FileAnswer("\"" + a + "\" \"" + b + "\"");
            Menu("menuItem6").PerformClick();                   // Ajouter des fichiers
            Assert.Equal(new[] { "notes.txt", "data.bin" }, Column(1));
            FileAnswer(zip);
            Menu("menuItem5").PerformClick();                   // Zipper !
            Assert.True(File.Exists(zip));

            FileAnswer(zip);
            Menu("menuItem27").PerformClick();                  // Ouvrir l'archive: the list now holds its entries
            Assert.Equal(new[] { "notes.txt", "data.bin" }, Column(0));
            Assert.Equal(new[] { "7 o", "68 Ko" }, Column(2));

            foreach (ListViewItem i in ((ListView)F(app, "listviewfiles")).Items) i.Selected = true;
            FolderAnswer(outDir);
            Menu("menuItem30").PerformClick();                  // Décompresser les fichiers
            Assert.Equal("Bonjour", File.ReadAllText(Path.Combine(outDir, "notes.txt")));
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(outDir, "data.bin")));
            Assert.Empty(answers);
        }

        [Fact]
        public void FilesAddedAfterOpeningAnArchiveLeaveItTheOneToExtractFrom()
        {
            string zip = Path.Combine(dir, "test.zip"), outDir = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            FileAnswer(Make("notes.txt", new byte[] { 66, 111, 110, 106, 111, 117, 114 }));
            Menu("menuItem6").PerformClick();                   // Ajouter des fichiers
            FileAnswer(zip);
            Menu("menuItem5").PerformClick();                   // Zipper !
            FileAnswer(zip);
            Menu("menuItem27").PerformClick();                  // Ouvrir l'archive
            FileAnswer(Make("other.txt", new byte[] { 120 }));
            Menu("menuItem6").PerformClick();                   // then a plain file is added

            ((ListView)F(app, "listviewfiles")).Items[0].Selected = true;
            FolderAnswer(outDir);
            Menu("menuItem30").PerformClick();                  // Décompresser les fichiers
            Assert.Equal("Bonjour", File.ReadAllText(Path.Combine(outDir, "notes.txt")));
        }

        [Fact]
        public void ArchiveTypeOptionWritesATarPlainOrCompressed()
        {
            FileAnswer(Make("notes.txt", new byte[] { 66, 111, 110, 106, 111, 117, 114 }));
            Menu("menuItem6").PerformClick();                   // Ajouter des fichiers
            var types = new[] {                                 // Options: Tar, GZip, BZip2
                Tuple.Create("menuItem13", "test.tar", (Func<Stream, Stream>)(x => x)),
                Tuple.Create("menuItem14", "test.gzip", (Func<Stream, Stream>)(x => new ICSharpCode.SharpZipLib.GZip.GZipInputStream(x))),
                Tuple.Create("menuItem19", "test.bzip2", (Func<Stream, Stream>)(x => new ICSharpCode.SharpZipLib.BZip2.BZip2InputStream(x))) };
            foreach (var type in types)
            {
                string archive = Path.Combine(dir, type.Item2);
                Menu(type.Item1).PerformClick();
                FileAnswer(archive);
                Menu("menuItem5").PerformClick();               // Zipper !
                using (var tar = new ICSharpCode.SharpZipLib.Tar.TarInputStream(type.Item3(File.OpenRead(archive)), System.Text.Encoding.UTF8))
                {
                    Assert.Equal("notes.txt", tar.GetNextEntry().Name);
                    Assert.Equal("Bonjour", new StreamReader(tar).ReadToEnd());
                }
            }
        }

        [Fact]
        public void LanguageSwitchRewritesTheMenuTexts()
        {
            string[] names = { "menuItem1", "menuItem6", "menuItem5", "menuItem15" };
            Assert.Equal(new[] { "&Fichier", "&Ajouter des fichiers", "&Zipper !", "&Ajouter des fichiers" }, names.Select(n => Menu(n).Text));

            Menu("menuItem22").PerformClick();                  // Anglais
            Assert.Equal(new[] { "&File", "&Add files", "&Zip!", "&Add files" }, names.Select(n => Menu(n).Text));
            Assert.True(Menu("menuItem22").Checked);
            Assert.False(Menu("menuItem21").Checked);

            Menu("menuItem21").PerformClick();                  // Français
            Assert.Equal("&Fichier", Menu("menuItem1").Text);
        }

        [Fact]
        public void PropertiesShowNameFolderSizeTypeAndIconOfTheFile()
        {
            FileAnswer(Make("photo.jpg", new byte[1536]));
            Menu("menuItem6").PerformClick();
            var list = (ListView)F(app, "listviewfiles");
            list.Items[0].Selected = true;
            list.FocusedItem = list.Items[0];
            Menu("menuItem25").PerformClick();                  // Propriétés

            var infos = Application.OpenForms.OfType<global::ZipFile.Infos>().Single();
            Assert.Equal(new[] { "photo.jpg", dir, "1 Ko", "Image" },
                new[] { "textBox1", "labelCompletFolder", "labelCompletTaille", "labelTypeComplet" }.Select(n => ((Control)F(infos, n)).Text));
            Assert.NotNull(F(infos, "ico"));
            ((Button)F(infos, "xpButton")).PerformClick();
            Assert.True(infos.IsDisposed);
        }

        [Fact]
        public void CommandsOnAnEmptyListOnlyShowTheNoFilesError()
        {
            foreach (var m in new[] { "menuItem5", "menuItem23", "menuItem25", "menuItem30" }) Menu(m).PerformClick();
            Assert.Equal(new[] { "Aucun fichier", "Erreur", "Erreur", "Erreur" }, boxes);
            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public void SizesTakeTheLargestWholeUnit()
        {
            Assert.Equal(new[] { "1023 o", "1 Ko", "1023 Ko", "1 Mo", "3 Go" },
                new long[] { 1023, 1024, 1048575, 1048576, 3L << 30 }.Select(app.ConvertirTaille));
        }
    }
}
