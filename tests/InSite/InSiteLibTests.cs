using System;
using System.Collections.Generic;
using System.IO;
using GalriTix;
using JalriVia;
using Quavitix.InSite.Lib;
using Quavitix.InSite.SpellChecker;
using Quavitix.InSite.SpellChecker.DictionaryLib;
using Xunit;

namespace Tests.InSite
{
    public class InSiteLibTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "insite-" + Guid.NewGuid().ToString("N"));
        private readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public InSiteLibTests()
        {
            Directory.CreateDirectory(dir);
            // Mono places ApplicationData (and so Globals.COMMON_APP_DIR) under XDG_CONFIG_HOME.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ProjectIsWrittenAndReadBackWithItsSettings()
        {
            InSiteProject p = new InSiteProject();
            p.RootURL = "http://127.0.0.1/site/";
            p.Language = "English-UK";
            p.AddExcludedURL("http://127.0.0.1/site/private/");
            p.ExcludedURLs = new List<ExclusionPath>(p.ExcludedURLs) { ExclusionPath.FromString("REGEX:.*\\.pdf"), new ExclusionPath("print.html", ExclusionType.NameOnly) }.ToArray();
            p.Passwords = new PassSite[] { new PassSite("u:p", PasswordMode.HTTP, "http://127.0.0.1/site/admin/") };
            p.DomainAliases = new string[] { "www.example.test" };
            p.AdditionalRootURLs = new string[] { "http://127.0.0.1/other/" };
            p.CrawlerTimeout = 25;
            p.CrawlerDelay = 1.5m;
            p.UserAgent = "Agent/1";
            p.MinimumWordDensity = 3.5;
            p.DoLinkCheck = false;
            p.ExcludedCSSClasses = new string[] { "noise" };
            string file = Path.Combine(dir, "Shop.pro");
            Assert.True(p.WriteProject(file));
            Assert.False(p.Modified);

            InSiteProject q = new InSiteProject();
            Assert.True(q.ReadProject(file));
            Assert.Equal("Shop", q.Name);
            Assert.False(q.Modified);
            Assert.Equal("http://127.0.0.1/site/", q.RootURL);
            Assert.Equal("English-UK", q.Language);
            Assert.Equal(new[] { "http://127.0.0.1/site/private/", "REGEX:.*\\.pdf", "NAME:print.html" }, Array.ConvertAll(q.ExcludedURLs, e => e.ToString()));
            Assert.Equal(new[] { ExclusionType.Path, ExclusionType.Regex, ExclusionType.NameOnly }, Array.ConvertAll(q.ExcludedURLs, e => e.ExcludeType));
            Assert.Equal("http://127.0.0.1/site/admin/|HTTP|u:p", q.Passwords[0].Serialize());
            Assert.Equal(new[] { "www.example.test" }, q.DomainAliases);
            Assert.Equal(new[] { "http://127.0.0.1/other/" }, q.AdditionalRootURLs);
            Assert.Equal(25, q.CrawlerTimeout);
            Assert.Equal(1.5m, q.CrawlerDelay);
            Assert.Equal("Agent/1", q.UserAgent);
            Assert.Equal(3.5, q.MinimumWordDensity);
            Assert.False(q.DoLinkCheck);
            Assert.Equal(new[] { "noise" }, q.ExcludedCSSClasses);
        }

        [Fact]
        public void ResultRowsAreSavedAndLoadedInTheirLvForm()
        {
            string file = Path.Combine(dir, "LinkErrors.lv");
            LinkErrorRow row = new LinkErrorRow("http://127.0.0.1/a.html", "404 NotFound", "http://127.0.0.1/", 3);
            row.Checked = true;
            LinkErrorRow.Save(file, new QuavitixListViewable[] { row, new LinkErrorRow("b", "500", "c", 1) });
            List<QuavitixListViewable> rows = LinkErrorRow.Load(file);
            LinkErrorRow r = (LinkErrorRow)rows[0];
            Assert.Equal(2, rows.Count);
            Assert.True(r.Checked);
            Assert.False(rows[1].Checked);
            Assert.Equal(new[] { "http://127.0.0.1/a.html", "404 NotFound", "3", "http://127.0.0.1/" }, Cells(r));

            SpellCheckedPage.Save(file, new QuavitixListViewable[] { new SpellCheckedPage("http://127.0.0.1/x.html") });
            Assert.Equal("http://127.0.0.1/x.html", ((SpellCheckedPage)SpellCheckedPage.Load(file)[0]).Page);
        }

        [Fact]
        public void MisspelledWordKeepsACheckedRowAndAContextWithBars()
        {
            string file = Path.Combine(dir, "SpellingMistakes.lv");
            MisspelledWord w = new MisspelledWord("a | b teh c", "teh", "http://127.0.0.1/", WordErrorType.Spelling);
            w.Checked = true;
            MisspelledWord.Save(file, new QuavitixListViewable[] { w });
            MisspelledWord m = (MisspelledWord)MisspelledWord.Load(file)[0];
            Assert.True(m.Checked);
            Assert.Equal(new[] { "http://127.0.0.1/", "teh", "Spelling", "a | b teh c" }, Cells(m));
        }

        [Fact]
        public void ComparerSortsAColumnBothWays()
        {
            List<MisspelledWord> l = new List<MisspelledWord> {
                new MisspelledWord("", "beta", "p2", WordErrorType.Spelling),
                new MisspelledWord("", "alpha", "p3", WordErrorType.Duplicate),
                new MisspelledWord("", "gamma", "p1", WordErrorType.Mixed_Case) };
            MisspelledWordComparer c = new MisspelledWordComparer();
            c.Column = 1;
            l.Sort(c.Compare);
            Assert.Equal(new[] { "alpha", "beta", "gamma" }, l.ConvertAll(x => x.Word));
            c.Ascending = true;
            l.Sort(c.Compare);
            Assert.Equal(new[] { "gamma", "beta", "alpha" }, l.ConvertAll(x => x.Word));
            c.ReportMode = true;
            l.Sort(c.Compare);
            Assert.Equal(new[] { "p1", "p2", "p3" }, l.ConvertAll(x => x.Page));
        }

        [Fact]
        public void WordCounterCountsTheWordsOfAPage()
        {
            InSiteProject p = new InSiteProject();
            p.Name = "Count";
            p.WordCountThreshold = 3;
            p.MaxKeyPhraseLength = 2;
            p.MinDensityWordLen = 3;
            string html = "<html><head><title>Red Cars</title><meta name=\"keywords\" content=\"red, fast\">" +
                "<script>var red = 1;</script></head><body><p>Red cars &amp; red bikes in 2005.</p>" +
                "<img src=\"a.png\" alt=\"red car\"><!-- red --></body></html>";
            WordCounter.CountWords(p, "http://127.0.0.1/a.html", html);
            WordCounter.CountWords(p, "http://127.0.0.1/b.html", "<body>blue</body>");

            Assert.Equal(new[] { "http://127.0.0.1/a.html", "http://127.0.0.1/b.html" }, WordCounter.GetURLs(p));
            Dictionary<string, WordCount> words = new Dictionary<string, WordCount>();
            foreach (WordCount wc in WordCounter.LoadWords(p, "http://127.0.0.1/a.html"))
                words.Add(wc.Word, wc);
            Assert.Equal(new[] { "bikes", "car", "cars", "fast", "red" }, new List<string>(words.Keys).ToArray());
            Assert.Equal(5, words["red"].Count);
            Assert.Equal(WordLocation.Title | WordLocation.MetaKeywords | WordLocation.Body | WordLocation.Alt, words["red"].Location);

            WordCount redCars = Array.Find(WordCounter.LoadPhrases(p, "http://127.0.0.1/a.html"), x => x.Word == "red cars");
            Assert.Equal(2, redCars.Count);
            Assert.Equal(WordLocation.Title | WordLocation.Body, redCars.Location);

            WordCounter.DeleteWordCountPage("http://127.0.0.1/a.html", p);
            Assert.Equal(new[] { "http://127.0.0.1/b.html" }, WordCounter.GetURLs(p));
            Assert.Empty(WordCounter.LoadWords(p, "http://127.0.0.1/a.html"));
        }

        [Fact]
        public void DictionarySuggestsTheRightWord()
        {
            string file = Path.Combine(dir, "English.dic");
            File.WriteAllLines(file, new[] { "the", "then", "quick", "brown", "fox" });
            WordDictionary d = new WordDictionary();
            d.DictionaryFile = file;
            d.Initialize();
            Assert.Equal("the", d.Suggest("teh", 10)[0]);
            Assert.Contains("Quick", d.Suggest("Qiuk", 10));
            Assert.Single(d.Suggest("thn", 1));
        }

        private static string[] Cells(QuavitixListViewable row)
        {
            QuavitixListViewItem item = row.ToListViewItem();
            Assert.Same(row, item.QuavitixParent);
            string[] cells = new string[item.SubItems.Count];
            for (int i = 0; i < cells.Length; i++)
                cells[i] = item.SubItems[i].Text;
            return cells;
        }
    }
}
