extern alias QuavitixV1;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Tests.Libraries;
using Xunit;
using V1 = QuavitixV1::Quavitix;

namespace Tests.Quavitix
{
    /// <summary>Version 1 (Form1) driven through its own buttons, menus and dialogs; data lives beside the running exe.</summary>
    public class Form1Tests : IDisposable
    {
        static readonly string Dir = Application.StartupPath;
        static readonly string[] Words = { "our", "is", "bad", "and", "the", "cat", "sat", "a", "next", "old", "about", "secret", "page", "in" };
        readonly TestSite site;
        readonly V1.Form1 form;
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        readonly List<Form> handled = Application.OpenForms.Cast<Form>().ToList();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        DateTime unanswered = DateTime.MaxValue;

        public Form1Tests()
        {
            Cleanup();
            Directory.CreateDirectory(Path.Combine(Dir, "Dictionaries"));
            Directory.CreateDirectory(Path.Combine(Dir, "Projects"));
            File.WriteAllLines(Path.Combine(Dir, "Dictionaries/English.dic"), Words);
            site = new TestSite(new Dictionary<string, string> {
                { "/site/index.html", "<p>Our speling is bad and the the cat sat.</p><a href=\"page2.html\">next</a> <a href=\"gone.html\">old</a> <a href=\"/about.html\">about</a> <a href=\"private/secret.html\">secret</a>" },
                { "/site/page2.html", "<p>A zork is in our page and zork is bad and zork sat.</p>" },
                { "/site/private/secret.html", "secret" },
                { "/about.html", "about" } });
            Project("Site", site.Root + "site/index.html");
            form = new V1.Form1();
            form.Show();
            // Each new modal window gets the next answer; one nobody answers is closed after 10 s so a test fails instead of hanging.
            timer.Tick += (s, e) => {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != form && f.Modal && f.Visible && !f.InvokeRequired && !handled.Contains(f));
                if (dialog == null) return;
                if (unanswered == DateTime.MaxValue) unanswered = DateTime.Now.AddSeconds(10);
                if (answers.Count == 0 && DateTime.Now < unanswered) return;
                handled.Add(dialog);
                unanswered = DateTime.MaxValue;
                if (answers.Count > 0) answers.Dequeue()(dialog); else dialog.Close();
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
            form.Dispose();
            site.Dispose();
            Cleanup();
        }

        static void Cleanup()
        {
            foreach (var d in new[] { "Dictionaries", "Projects" }) if (Directory.Exists(Path.Combine(Dir, d))) Directory.Delete(Path.Combine(Dir, d), true);
            foreach (var f in new[] { "custom.dic", "Options.cfg" }) File.Delete(Path.Combine(Dir, f));
        }

        static void Project(string name, string root)
        {
            File.WriteAllLines(Path.Combine(Dir, "Projects/" + name + ".pro"), new[] { "Language=English", "RootURL=" + root });
        }

        T Get<T>(string field, object owner = null)
        {
            owner = owner ?? form;
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>The next modal window (message box or dialog) is handed to act.</summary>
        void Answer(Action<Form> act) { answers.Enqueue(act); }
        void Answer(DialogResult result, List<string> captions = null) { Answer(f => { if (captions != null) captions.Add(f.Text); f.DialogResult = result; }); }
        void Click(string button, object owner = null) { Get<Button>(button, owner).PerformClick(); }

        /// <summary>Clicks an item of a context menu as if it had been opened over the list.</summary>
        void Menu(string menu, string item, string list)
        {
            var cm = Get<ContextMenu>(menu);
            typeof(ContextMenu).GetField("src_control", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cm, Get<Control>(list));
            cm.MenuItems.Cast<MenuItem>().First(m => m.Text == item).PerformClick();
        }

        /// <summary>Types a root URL and leaves the box, which stores it in the project.</summary>
        void Root(string url) { Get<TextBox>("tbURL").Text = url; Get<TextBox>("tbURL").Focus(); Get<ListBox>("lbProjects").Focus(); }
        string Status { get { return Get<Label>("lStatus").Text; } }
        string[] Rows(string list) { return Get<ListView>(list).Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray(); }
        string[] Crawled { get { return Get<ListBox>("lbCrawled").Items.Cast<string>().ToArray(); } }

        void WaitFor(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(10); }
            Assert.True(done(), "timed out; status " + Status);
        }

        void Go()
        {
            Click("bGo");
            WaitFor(() => Get<Button>("bGo").Enabled);
        }

        [Fact]
        public void GoFillsTheFourResultListsAndCounters()
        {
            Go();
            Assert.Equal("Done!", Status);
            string p = site.Root + "site/";
            Assert.Equal(new[] { p + "index.html|speling|Spelling|", p + "index.html|the|Duplicate|", p + "page2.html|zork|Spelling|", p + "page2.html|zork|Spelling|", p + "page2.html|zork|Spelling|" },
                Rows("lvResults").Select(r => r.Substring(0, r.LastIndexOf('|') + 1)).ToArray());
            Assert.Equal(new[] { p + "gone.html|404 - File Not Found|" + p + "index.html" }, Rows("lvErrors"));
            Assert.Contains(p + "page2.html", Crawled);
            Assert.Contains(p + "private/secret.html", Crawled);
            Assert.Equal(new[] { site.Root + "about.html|External" }, Rows("lvNonHtmlCrawled"));
            Assert.Equal("5", Get<Label>("lMistakes").Text);
            Assert.Equal("1", Get<Label>("lErrors").Text);
        }

        [Fact]
        public void OrderOnlineAndOpenPageHandTheirAddressOn()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) return;
            Go();
            using (var opener = new UrlOpener())
            {
                Get<ListView>("lvResults").Items[0].Selected = true;
                Menu("cmResults", "Open Page in Browser", "lvResults");
                Answer(about => { typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<LinkLabel>("OrderOnlineLink", about), new object[] { EventArgs.Empty }); about.Close(); });
                Click("bHelp");
                Assert.Equal(new[] { site.Root + "site/index.html", "http://www.vendor.example/Products/InSite.php" }, opener.Opened(2).OrderBy(u => u));
            }
        }

        [Fact]
        public void StopDuringASlowPageEndsTheCheckAndFetchesNoFurtherPage()
        {
            var asked = new List<string>();
            using (var slow = new Server(ctx => {
                lock (asked) asked.Add(ctx.Request.Url.AbsolutePath);
                if (ctx.Request.Url.AbsolutePath == "/slow.html") Thread.Sleep(3000);
                return "<a href=\"slow.html\">slow</a> <a href=\"page2.html\">next</a>";
            }))
            {
                Root(slow.Root + "index.html");
                Click("bGo");
                WaitFor(() => { lock (asked) return asked.Contains("/slow.html"); });
                Click("bStop");
                WaitFor(() => Get<Button>("bGo").Enabled);
            }
            Assert.Equal("Stopped", Status);
            Assert.Equal(new[] { "/index.html", "/slow.html" }, asked);
            Assert.False(Get<Button>("bStop").Enabled);
            Assert.True(Get<ListBox>("lbProjects").Enabled);
        }

        [Fact]
        public void StopWhileAPagesRowsAreListedAsksNothing()
        {
            var captions = new List<string>();
            Answer(DialogResult.No, captions);
            // Rows are added one Invoke at a time, all within one DoEvents: a timer's tick comes between them.
            var stop = new System.Windows.Forms.Timer { Interval = 10 };
            stop.Tick += (s, e) => { if (Get<ListView>("lvResults").Items.Count > 0) { stop.Dispose(); Click("bStop"); } };
            using (var big = new Server(ctx => string.Join(" ", Enumerable.Range(0, 600).Select(i => "zork" + i))))
            {
                Root(big.Root + "index.html");
                stop.Start();
                Go();
            }
            Assert.Equal("Stopped", Status);
            Assert.Empty(captions);
        }

        [Fact]
        public void EnterInTheAddressBoxDuringACheckStartsNoSecondCheck()
        {
            using (var slow = new Server(ctx => { Thread.Sleep(3000); return "slow"; }))
            {
                Root(slow.Root + "index.html");
                Click("bGo");
                var first = Get<Thread>("crawlerThread");
                var captions = new List<string>();
                Answer(DialogResult.Yes, captions);
                typeof(V1.Form1).GetMethod("tbURL_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { Get<TextBox>("tbURL"), new KeyEventArgs(Keys.Enter) });
                Assert.Same(first, Get<Thread>("crawlerThread"));
                Click("bStop");
                WaitFor(() => Get<Button>("bGo").Enabled);
                Assert.Empty(captions);
            }
        }

        [Fact]
        public void QuitDuringACheckEndsTheWorkerFirst()
        {
            using (var slow = new Server(ctx => { Thread.Sleep(3000); return "slow"; }))
            {
                Root(slow.Root + "index.html");
                Click("bGo");
                Thread.Sleep(500);
                Answer(DialogResult.No);
                Click("bQuit");
                Assert.False(Get<Thread>("crawlerThread").IsAlive);
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void CrawlStopsAtTheTrialLimitOfTenPages()
        {
            var pages = Enumerable.Range(0, 12).ToDictionary(i => "/p" + i + ".html", i => "<a href=\"p" + (i + 1) + ".html\">next</a>");
            using (var many = new TestSite(pages))
            {
                Root(many.Root + "p0.html");
                Go();
                Assert.Equal("Trial limit reached. Checking stopped.", Status);
                Assert.Equal(10, Crawled.Length);
                Assert.Equal("10", Get<Label>("lPageCount").Text);
            }
        }

        [Fact]
        public void OnlyOneProjectIsListedAndNewShowsTheTrialLimit()
        {
            Project("Other", "http://127.0.0.1/");
            using (var second = new V1.Form1())
                Assert.Single(Get<ListBox>("lbProjects", second).Items);
            var captions = new List<string>();
            Answer(DialogResult.OK, captions);
            Click("bNew");
            Assert.Equal(new[] { "Trial Version Limit" }, captions);
            Assert.Equal(2, Directory.GetFiles(Path.Combine(Dir, "Projects")).Length);
            Assert.Equal("Quavitix InSite", form.Text);
        }

        [Fact]
        public void AddWordSavesItToTheCustomListAndRemovesItsRows()
        {
            Go();
            Get<ListView>("lvResults").Items[2].Selected = true;
            Answer(DialogResult.OK);
            Menu("cmResults", "Add word to Custom Dictionary", "lvResults");
            Assert.Equal(new[] { "zork" }, File.ReadAllLines(Path.Combine(Dir, "custom.dic")));
            Assert.Equal(2, Rows("lvResults").Length);
            Assert.Equal("2", Get<Label>("lMistakes").Text);
            Go();
            Assert.DoesNotContain(Rows("lvResults"), r => r.Contains("|zork|"));
        }

        [Fact]
        public void ExcludePageFromResultsAddsItToTheProjectAndTheNextCrawlSkipsIt()
        {
            Go();
            Get<DALMEMEX.Controls.Docking.TabControl>("tcResults").SelectedTab = Get<DALMEMEX.Controls.Docking.TabPage>("tpBrokenLinks");
            Get<ListView>("lvErrors").Items[0].Selected = true;
            Menu("cmErrors", "Exclude Page from Future Crawls", "lvErrors");
            Assert.Equal(new[] { "gone.html" }, Get<ListView>("lvExcluded").Items.Cast<ListViewItem>().Select(i => i.Text));
            Click("bClearResults");
            Go();
            Assert.Empty(Rows("lvErrors"));
        }

        [Fact]
        public void ExclusionListDialogKeepsThePrivateFolderOutOfTheCrawl()
        {
            Answer(f => { Get<TextBox>("tbNewURL", f).Text = "private/"; Click("bNewURL", f); Click("bOK", f); });
            Click("bEditExclude");
            Go();
            Assert.DoesNotContain(site.Root + "site/private/secret.html", Crawled);
            Assert.Contains(site.Root + "site/page2.html", Crawled);
        }

        [Fact]
        public void ProtectedPagesUnderAFolderRootAreReadWithPostAndHttpCredentials()
        {
            using (var locked = new Server(ctx => {
                var path = ctx.Request.Url.AbsolutePath;
                if (path == "/") return "<a href=\"login.html\">a</a> <a href=\"members/page.html\">a</a>";
                if (path == "/login.html" && ctx.Request.HttpMethod == "POST" && new StreamReader(ctx.Request.InputStream).ReadToEnd() == "user=cat&pass=sat") return "secret";
                if (path == "/members/page.html" && ctx.Request.Headers["Authorization"] == "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("cat:sat"))) return "secret";
                ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"m\"");
                ctx.Response.StatusCode = 401;
                return null;
            }))
            {
                Root(locked.Root);
                Go();
                Assert.Equal(2, Rows("lvErrors").Count(r => r.Contains("401 - Unauthorized")));
                Answer(f => {
                    Get<TextBox>("tbPage", f).Text = "login.html"; Get<ComboBox>("cbMode", f).SelectedItem = "POST"; Get<TextBox>("tbCredentials", f).Text = "user=cat&pass=sat"; Click("bAdd", f);
                    Get<TextBox>("tbPage", f).Text = "members/"; Get<ComboBox>("cbMode", f).SelectedItem = "HTTP"; Get<TextBox>("tbCredentials", f).Text = "cat:sat"; Click("bAdd", f);
                    Click("bOK", f);
                });
                Click("bPasswordPages");
                Assert.Equal(new[] { "members/|HTTP|cat:sat", "login.html|POST|user=cat&pass=sat" }, Rows("lvPasswords"));
                Click("bClearResults");
                Go();
                Assert.Empty(Rows("lvErrors"));
                Assert.Contains(locked.Root + "members/page.html", Crawled);
            }
        }

        [Fact]
        public void OptionsAreSavedAndUsedByTheNextCrawl()
        {
            Answer(f => { Get<CheckBox>("cbCheckDouble", f).Checked = false; Get<TrackBar>("tbSensitivity", f).Value = 5; Click("bOK", f); });
            Click("bOptions");
            var cfg = File.ReadAllLines(Path.Combine(Dir, "Options.cfg"));
            Assert.Contains("checkdoubles=False", cfg);
            Assert.Contains("ss_sensitivity=5", cfg);
            Go();
            Assert.DoesNotContain(Rows("lvResults"), r => r.Contains("|Duplicate|"));
        }

        [Fact]
        public void CustomWordListDialogAddsAWordTheCrawlThenAccepts()
        {
            Answer(f => { Get<TextBox>("tbNewWord", f).Text = "speling"; Click("bNewWord", f); Click("bOK", f); });
            Click("bCustomWords");
            Assert.Equal(new[] { "speling" }, File.ReadAllLines(Path.Combine(Dir, "custom.dic")));
            Go();
            Assert.DoesNotContain(Rows("lvResults"), r => r.Contains("|speling|"));
        }

        [Fact]
        public void SmartSenseOffersTheRepeatedWordAndAddsIt()
        {
            Go();
            var offered = new List<string>();
            Answer(f => { offered.AddRange(((V1.InSite.SmartSenseUI)f).GetWords()); Click("bOK", f); });
            Click("bSmartSense");
            Assert.Equal(new[] { "zork" }, offered);
            Assert.Equal(new[] { "zork" }, File.ReadAllLines(Path.Combine(Dir, "custom.dic")));
            Assert.Equal(2, Rows("lvResults").Length);
        }

        [Fact]
        public void ExportWritesTheFourListsAsCsv()
        {
            Go();
            var file = Path.Combine(Path.GetTempPath(), "qv1-" + Guid.NewGuid().ToString("N") + ".csv");
            Get<SaveFileDialog>("sfdExport").FileName = file;
            Answer(f => f.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick());
            Click("bExport");
            var csv = File.ReadAllLines(file);
            File.Delete(file);
            string p = site.Root + "site/";
            Assert.Equal("Site(" + p + "index.html)", csv[0]);
            Assert.Contains("\"" + p + "index.html\",\"speling\",\"Spelling\",\"Our speling is bad and the\",", csv);
            Assert.Contains("\"" + p + "gone.html\",\"404 - File Not Found\",\"" + p + "index.html\",", csv);
            Assert.Contains("\"" + p + "page2.html\"", csv);
            Assert.Contains("\"" + site.Root + "about.html\",\"External\"", csv);
        }

        [Fact]
        public void ProjectIsSavedRenamedAndTheLastOneIsNotDeleted()
        {
            var url = Get<TextBox>("tbURL");
            url.Text = "http://127.0.0.1/new/";
            Answer(DialogResult.No);
            typeof(V1.Form1).GetMethod("tbURL_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { url, new KeyEventArgs(Keys.Enter) });
            Click("bSave");
            Assert.Contains("RootURL=http://127.0.0.1/new/", File.ReadAllLines(Path.Combine(Dir, "Projects/Site.pro")));
            Answer(f => { Get<TextBox>("tbName", f).Text = "Renamed"; Click("bOK", f); });
            Get<MenuItem>("miRename").PerformClick();
            Assert.Equal(new[] { "Renamed.pro" }, Directory.GetFiles(Path.Combine(Dir, "Projects")).Select(Path.GetFileName));
            Assert.Equal("Renamed", Get<ListBox>("lbProjects").SelectedItem);
            var captions = new List<string>();
            Answer(DialogResult.OK, captions);
            Get<MenuItem>("miDeleteProject").PerformClick();
            Assert.Equal(new[] { "Cannot Delete" }, captions);
            Assert.True(File.Exists(Path.Combine(Dir, "Projects/Renamed.pro")));
        }

        [Fact]
        public void AboutShowsTheTrialEditionUnlicensed()
        {
            string texts = null;
            Answer(f => { try { texts = string.Join("|", Controls(f).Select(c => c.Text)); } catch (Exception e) { texts = e.ToString(); } f.Close(); });
            Click("bHelp");
            Assert.Contains("Unlicensed", texts);
            Assert.Contains("Trial Edition", texts);
            Assert.Contains("1.0.0", texts);
        }

        static IEnumerable<Control> Controls(Control c) { return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Controls(k))); }

        [Fact]
        public void ClosingAsksToSaveChangesThenCloses()
        {
            Root("http://127.0.0.1/changed/");
            var captions = new List<string>();
            Answer(DialogResult.Cancel, captions);
            form.Close();
            Assert.True(form.Visible);
            Answer(DialogResult.Yes, captions);
            form.Close();
            Assert.Equal(new[] { "Unsaved Changes", "Unsaved Changes" }, captions);
            Assert.False(form.Visible);
            Application.DoEvents();
            Assert.Contains("RootURL=http://127.0.0.1/changed/", File.ReadAllLines(Path.Combine(Dir, "Projects/Site.pro")));
        }
    }

    /// <summary>A 127.0.0.1 server whose pages come from a handler (null: the handler set the status).</summary>
    sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly string Root = "http://127.0.0.1:" + new Random().Next(40000, 60000) + "/";

        public Server(Func<HttpListenerContext, string> page)
        {
            listener.Prefixes.Add(Root);
            listener.Start();
            new Thread(() => {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    ThreadPool.QueueUserWorkItem(_ => {
                        try
                        {
                            var body = page(ctx);
                            if (body != null) { ctx.Response.ContentType = "text/html"; var data = Encoding.UTF8.GetBytes(body); ctx.Response.OutputStream.Write(data, 0, data.Length); }
                            ctx.Response.Close();
                        }
                        catch { }
                    });
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { listener.Close(); }
    }
}
