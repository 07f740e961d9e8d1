using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GalriTix;
using JalriVia;
using Quavitix.Controls;
using Quavitix.InSite;
using Quavitix.InSite.Lib;
using Quavitix.InSite.SpellChecker;
using Tests.Libraries;
using Xunit;


namespace Tests.InSiteApp
{
    /// <summary>
    /// Version 2's main window on a fresh data folder (XDG_CONFIG_HOME), checking a small site served
    /// on 127.0.0.1. The window is non-interactive (Form2(false)), so no message box waits.
    /// </summary>
    public class Form2Tests : IDisposable
    {
        const string Words = "a and another doubled good has home mistake next page second spelling the this with word words gone";
        readonly string dir = Path.Combine(Path.GetTempPath(), "insite2-" + Guid.NewGuid().ToString("N"));
        readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly List<Form2> forms = new List<Form2>();

        public Form2Tests()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
        }

        /// <summary>
        /// Form2 lists the dictionaries beside the program, here the shared test host folder: the
        /// test's own language keeps clear of other tests' files there.
        /// </summary>
        static void WriteDictionary()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DictFile));
            File.WriteAllLines(DictFile, Words.Split(' '));
        }

        static readonly string DictFile = Path.Combine(Application.StartupPath, "Dictionaries", "InSiteTest.dic");

        public void Dispose()
        {
            foreach (Form2 f in forms) f.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            Directory.Delete(dir, true);
            File.Delete(DictFile);
        }

        static Dictionary<string, string> Site(int extraPages)
        {
            var pages = new Dictionary<string, string> {
                { "/", "<html><head><title>Home page</title></head><body><p>This page has a speling mistake and the the doubled word.</p>" +
                       "<a href=\"page2.html\">next</a> <a href=\"missing.html\">gone</a></body></html>" },
                { "/page2.html", "<html><head><title>Second page</title></head><body><p>Another page with good wrds.</p></body></html>" } };
            for (int i = 0; i < extraPages; i++) {
                pages["/"] = pages["/"].Replace("</body>", "<a href=\"p" + i + ".html\">next</a></body>");
                pages["/p" + i + ".html"] = "<html><body><p>Another good page.</p></body></html>";
            }
            return pages;
        }

        Form2 Open()
        {
            WriteDictionary();
            Form2 f = new Form2(false);
            forms.Add(f);
            f.Show();
            Application.DoEvents();
            return f;
        }

        static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType) {
                FieldInfo fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (fi != null) return (T)fi.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        static void Pump(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.Elapsed.TotalSeconds < 30) { Application.DoEvents(); Thread.Sleep(10); }
            Application.DoEvents();
            Assert.True(done(), "timed out");
        }

        static void Check(Form2 f, string root)
        {
            f.CurrentProject.RootURL = root;
            f.CurrentProject.Language = "InSiteTest";
            f.CurrentProject.AddWordsAlert = false;
            WriteDictionary();
            f.bGo_Click(f, EventArgs.Empty);
            Pump(() => !Get<Thread>(f, "crawlerThread").IsAlive);
        }

        static List<T> Rows<T>(Form2 f, string list)
        {
            return new List<QuavitixListViewable>(Get<QuavitixListView>(f, list).Items).ConvertAll(r => (T)(object)r);
        }

        /// <summary>
        /// As a right click on the control does (Mono sets the menu's source control only then).
        /// </summary>
        static void OpenMenu(ContextMenuStrip menu, Control source)
        {
            MethodInfo set = typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance);
            if (set != null) set.Invoke(menu, new object[] { source });
            menu.Show(source, 1, 1);
            menu.Close();
        }

        static string Status(Form2 f) { return Get<Label>(f, "lStatus").Text; }

        [Fact]
        public void OpensOnAFreshDataFolderAndCreatesItsDefaultProject()
        {
            Form2 f = Open();
            Assert.True(File.Exists(Path.Combine(dir, "Quavitix InSite", "Projects", "Default.pro")));
            Assert.Equal(new object[] { "Default" }, Get<ListBox>(f, "lbProjects").Items.Cast());
            Assert.Equal("Default", f.CurrentProject.Name);
            Assert.EndsWith("Trial", f.Text);
        }

        [Fact]
        public void TrialListsOnlyOneProject()
        {
            string projects = Path.Combine(dir, "Quavitix InSite", "Projects");
            Directory.CreateDirectory(projects);
            foreach (string n in new[] { "One", "Two" }) new InSiteProject().WriteProject(Path.Combine(projects, n + ".pro"));
            Assert.Equal(1, Get<ListBox>(Open(), "lbProjects").Items.Count);
        }

        [Fact]
        public void ChecksASiteAndShowsTheResultsAgainAfterARestart()
        {
            using (var site = new TestSite(Site(0))) {
                Form2 f = Open();
                Check(f, site.Root);
                Assert.Equal("Done!", Status(f));
                var words = Rows<MisspelledWord>(f, "lvSpellingMistakes");
                Assert.Contains(words, w => w.Word == "speling" && w.Type == WordErrorType.Spelling);
                Assert.Contains(words, w => w.Word == "the" && w.Type == WordErrorType.Duplicate);
                Assert.Contains(words, w => w.Word == "wrds" && w.Page.EndsWith("page2.html"));
                Assert.Single(Rows<LinkErrorRow>(f, "lvLinkErrors"), e => e.Link.EndsWith("missing.html") && e.Error.StartsWith("404"));
                Assert.Equal(2, Rows<SpellCheckedPage>(f, "lvSpellCheckedPages").Count);
                Assert.Equal("Spelling Errors: 3", Get<TabPage>(f, "tpSpell").Text);
                Assert.Equal(2, Get<ListView>(f, "lvKeywordPages").Items.Count);
                Get<TabControl>(f, "tcResults").SelectedTab = Get<TabPage>(f, "tpKeywordDensity");
                Get<ListView>(f, "lvKeywordPages").Items[1].Selected = true;
                Application.DoEvents();
                Assert.Contains(Get<QuavitixListView>(f, "lvKeywordDensity").Items, k => ((KeywordDensityItem)k).Keyword == "page");
                Assert.Equal(2, WordCounter.GetURLs(f.CurrentProject).Length);

                Call(f, "Save_Click", f, EventArgs.Empty);
                Form2 again = Open();
                Assert.Equal(3, Rows<MisspelledWord>(again, "lvSpellingMistakes").Count);
                Assert.Single(Rows<LinkErrorRow>(again, "lvLinkErrors"));
                Assert.Equal(2, Get<ListView>(again, "lvKeywordPages").Items.Count);
            }
        }

        [Fact]
        public void TrialChecksAtMostTenPages()
        {
            using (var site = new TestSite(Site(12))) {
                Form2 f = Open();
                Check(f, site.Root);
                // The 404 page counts as an HTML page as well (the crawler keeps its HTML flag).
                Assert.Equal(10, Rows<SpellCheckedPage>(f, "lvSpellCheckedPages").Count + Rows<LinkErrorRow>(f, "lvLinkErrors").Count);
                Assert.Equal("Trial limit reached. Checking stopped.", Status(f));
            }
        }

        [Fact]
        public void LinkDepthAndNameExclusionsLimitTheCheck()
        {
            var pages = Site(0);
            pages["/page2.html"] = pages["/page2.html"].Replace("</body>", "<a href=\"deep.html\">next</a></body>");
            pages["/deep.html"] = "<html><body><p>Another wrds page.</p></body></html>";
            using (var site = new TestSite(pages)) {
                Form2 f = Open();
                f.CurrentProject.MaxLinkDepth = 1;
                f.CurrentProject.ExcludedURLs = new[] { new ExclusionPath("missing.html", ExclusionType.NameOnly) };
                Check(f, site.Root);
                Assert.Equal(2, Rows<SpellCheckedPage>(f, "lvSpellCheckedPages").Count);
                Assert.Empty(Rows<LinkErrorRow>(f, "lvLinkErrors"));
            }
        }

        [Fact]
        public void SuggestionsGoToTheClipboardAndTheWordToTheCustomDictionary()
        {
            using (var site = new TestSite(Site(0))) {
                Form2 f = Open();
                Check(f, site.Root);
                var lv = Get<QuavitixListView>(f, "lvSpellingMistakes");
                lv.SelectedItem = Rows<MisspelledWord>(f, "lvSpellingMistakes").Find(w => w.Word == "speling");
                Call(f, "cmResults_Popup", f, new System.ComponentModel.CancelEventArgs());
                ToolStripItem suggestion = Get<ToolStripMenuItem>(f, "miSpellingSuggestions").DropDownItems[0];
                Assert.Equal("spelling", suggestion.Text);
                Call(f, "miSuggest_Click", suggestion, EventArgs.Empty);
                Assert.Equal("spelling", Clipboard.GetText());

                Call(f, "miCopyWordToClipboard_Click", f, EventArgs.Empty);
                Assert.Equal("speling", Clipboard.GetText());

                Call(f, "miAddWord_Click", f, EventArgs.Empty);
                Assert.Contains("speling", Dictionary.ReadDictionary(f.CurrentProject.CustomDictionaryFilename));
                Assert.DoesNotContain(Rows<MisspelledWord>(f, "lvSpellingMistakes"), w => w.Word == "speling");
            }
        }

        [Fact]
        public void ExcludingAPageDropsItsRowsAndAddsItToTheExclusions()
        {
            using (var site = new TestSite(Site(0))) {
                Form2 f = Open();
                Check(f, site.Root);
                var lv = Get<QuavitixListView>(f, "lvSpellingMistakes");
                lv.SelectedItem = Rows<MisspelledWord>(f, "lvSpellingMistakes").Find(w => w.Word == "wrds");
                OpenMenu(Get<ContextMenuStrip>(f, "cmResults"), lv);
                Call(f, "miExclude_Click", Get<ToolStripMenuItem>(f, "miExclude"), EventArgs.Empty);
                Assert.DoesNotContain(Rows<MisspelledWord>(f, "lvSpellingMistakes"), w => w.Page.EndsWith("page2.html"));
                Assert.Contains(f.CurrentProject.ExcludedURLs, e => e.Path == "page2.html");

                Func<int> page2 = () => site.Requests.FindAll(r => r == "/page2.html").Count;
                int before = page2();
                Check(f, site.Root);
                Assert.Equal(before, page2());
            }
        }

        [Fact]
        public void RecheckRunsThatPageAlone()
        {
            using (var site = new TestSite(Site(0))) {
                Form2 f = Open();
                Check(f, site.Root);
                var lv = Get<QuavitixListView>(f, "lvSpellingMistakes");
                lv.SelectedItem = Rows<MisspelledWord>(f, "lvSpellingMistakes").Find(w => w.Word == "wrds");
                OpenMenu(Get<ContextMenuStrip>(f, "cmResults"), lv);
                int requests = site.Requests.Count;
                Call(f, "miRecheck_Click", Get<ToolStripMenuItem>(f, "miRecheck"), EventArgs.Empty);
                Pump(() => !Get<Thread>(f, "crawlerThread").IsAlive);
                Assert.Equal(new[] { "/page2.html" }, site.Requests.GetRange(requests, site.Requests.Count - requests).ToArray());
                Assert.Single(Rows<MisspelledWord>(f, "lvSpellingMistakes"), w => w.Word == "wrds");
                Assert.Equal(3, lv.Count);
            }
        }

        [Fact]
        public void APagePasswordSetFromTheResultsGoesToTheProject()
        {
            using (var site = new TestSite(Site(0))) {
                Form2 f = Open();
                Check(f, site.Root);
                var lv = Get<QuavitixListView>(f, "lvSpellingMistakes");
                lv.SelectedItem = Rows<MisspelledWord>(f, "lvSpellingMistakes").Find(w => w.Word == "wrds");
                OpenMenu(Get<ContextMenuStrip>(f, "cmResults"), lv);
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += delegate {
                    foreach (Form d in Application.OpenForms) {
                        if (!(d is global::Quavitix.PasswordPageDialog)) continue;
                        timer.Stop();
                        Get<ComboBox>(d, "cbMode").SelectedItem = "HTTP";
                        Get<TextBox>(d, "tbCredentials").Text = "user:pw";
                        Call(d, "bAdd_Click", d, EventArgs.Empty);
                        Call(d, "bOK_Click", d, EventArgs.Empty);
                        return;
                    }
                };
                timer.Start();
                Call(f, "miSetPasswordInfo_Click", Get<ToolStripMenuItem>(f, "miSetPasswordInfo"), EventArgs.Empty);
                PassSite p = Assert.Single(f.CurrentProject.Passwords);
                Assert.Equal("page2.html|HTTP|user:pw", p.Serialize());
                Assert.Single(Get<ListView>(f, "lvPasswords").Items);
            }
        }

        [Fact]
        public void CheckedRowsAreHiddenWhenTheProjectSaysSo()
        {
            using (var site = new TestSite(Site(0))) {
                Form2 f = Open();
                Check(f, site.Root);
                f.CurrentProject.HideCheckedResults = true;
                var lv = Get<QuavitixListView>(f, "lvSpellingMistakes");
                ((ListView)lv).Items[0].Checked = true;
                Pump(() => lv.Count == 2);
                Assert.Equal(2, lv.Count);
                Assert.Equal("Spelling Errors: 2", Get<TabPage>(f, "tpSpell").Text);
            }
        }

        [Fact]
        public void WordCountSumsTheCheckedPages()
        {
            using (var site = new TestSite(Site(0))) {
                Form2 f = Open();
                Check(f, site.Root);
                WordCountDialog wc = new WordCountDialog(f.CurrentProject, f);
                wc.Show();
                Pump(() => Get<Label>(wc, "lStatus").Text.StartsWith("Total Words"));
                Assert.Contains(Get<QuavitixListView>(wc, "lvByWord").Items, w => ((WordCountByWordItem)w).Word == "page" && ((WordCountByWordItem)w).Count == 4);
                Assert.Equal(2, Get<QuavitixListView>(wc, "lvByPage").Count);
                wc.Close();
            }
        }

        [Fact]
        public void StopEndsACheckThatWaitsOnTheSite()
        {
            var silent = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            silent.Start();
            try {
                Form2 f = Open();
                f.CurrentProject.RootURL = "http://127.0.0.1:" + ((System.Net.IPEndPoint)silent.LocalEndpoint).Port + "/";
                f.CurrentProject.Language = "InSiteTest";
                WriteDictionary();
                f.bGo_Click(f, EventArgs.Empty);
                Pump(() => Status(f).StartsWith("Crawling"));
                Call(f, "bStop_Click", f, EventArgs.Empty);
                Pump(() => !Get<Thread>(f, "crawlerThread").IsAlive);
                Assert.Equal("Stopped", Status(f));
                Assert.True(Get<Button>(f, "bGo").Enabled);
            }
            finally { silent.Stop(); }
        }

        [Fact]
        public void DeleteOnTheClickedProjectListDeletesTheProjectOnceConfirmed()
        {
            Form2 f = Open();
            var lb = Get<ListBox>(f, "lbProjects");
            string two = Path.Combine(dir, "Quavitix InSite", "Projects", "Two.pro");
            f.CurrentProject.WriteProject(two);
            lb.Items.Add("Two");
            // The focus is elsewhere (after a dialog, Mono without a window manager leaves none in the
            // form): the click on the project gives the list the keys.
            Get<TextBox>(f, "tbURL").Focus();
            System.Drawing.Rectangle r = lb.GetItemRectangle(1);
            Call(lb, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, r.Y + 5, 0));
            Assert.True(lb.Focused);
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate {
                foreach (Form d in Application.OpenForms)
                    if (d.Modal && d.Text == "Confirm Delete") { timer.Stop(); d.DialogResult = DialogResult.Yes; return; }
            };
            timer.Start();
            Call(lb, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.False(File.Exists(two));
            Assert.Equal(new object[] { "Default" }, lb.Items.Cast());
        }

        [Fact]
        public void ClosingTheWindowEndsWithoutLooping()
        {
            Form2 f = Open();
            f.Close();
            Pump(() => f.IsDisposed || !f.Visible);
        }

        [Fact]
        public void DensityIsTheShareAmongPhrasesOfTheSameLength()
        {
            var items = Form2.GetDensityItems(new[] {
                new WordCount("red", WordLocation.Body, 3), new WordCount("blue", WordLocation.Body, 1),
                new WordCount("red car", WordLocation.Body, 2) }, 30.0, "p");
            Assert.Equal(new[] { "red", "red car" }, Array.ConvertAll(items, i => i.Keyword));
        }
    }

    static class Ext
    {
        public static object[] Cast(this ListBox.ObjectCollection c) { object[] a = new object[c.Count]; c.CopyTo(a, 0); return a; }
    }
}
