namespace Quavitix.InSite
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Net;
    using System.Text.RegularExpressions;
    using System.Threading;
    using BrivaVio;
    using GalriTix;
    using JalriVia;
    using Quavitix.InSite.Lib;
    using Quavitix.InSite.SpellChecker;
    using Quavitix.InSite.SpellChecker.DictionaryLib;

    /// <summary>
    /// Checks a site on the crawler thread: crawls it from the project's root URL, spell checks and
    /// counts the words of its own HTML pages, verifies the other links, and hands each result to
    /// the main form. The trial checks at most DEMO_LIMIT HTML pages a run.
    /// </summary>
    public class Worker
    {
        private const string HTTP_PROTO = "http://";
        private const string HTTPS_PROTO = "https://";
        private const int DEMO_LIMIT = 10;
        private const string CRAWLING = "Crawling: ";

        private Form2 parent;
        private InSiteProject project;
        private bool checkSingle;
        private WordDictionary dictionary;
        private List<string> addedWords = new List<string>();

        public Worker(Form2 parent, InSiteProject project, InSiteOptions options, bool checkSingle, WordDictionary dictionary)
        {
            this.parent = parent;
            this.project = project;
            this.checkSingle = checkSingle;
            this.dictionary = dictionary;
        }

        /// <summary>
        /// Words added to the custom dictionary while the crawl runs are no longer reported.
        /// </summary>
        public void AddWordsToCustomDictionary(string[] words)
        {
            lock (this.addedWords) {
                foreach (string w in words) this.addedWords.Add(w.ToLower());
            }
        }

        public void Run()
        {
            int pages = 0;
            bool done = false;
            HttpStatusCode status;

            try {
                SpellCheckOptions spellOptions = new SpellCheckOptions();
                spellOptions.CheckMixedCase = this.project.CheckMixedCase;
                spellOptions.CheckDoubleWords = this.project.CheckDoubleWords;
                spellOptions.IgnoreEmailAddresses = this.project.IgnoreEmailAddresses;
                spellOptions.IgnoreFilenames = this.project.IgnoreFilenames;
                spellOptions.IgnoreAcronyms = this.project.IgnoreAcronyms;
                spellOptions.IgnoreProperNames = this.project.IgnoreProperNames;
                spellOptions.SSSensitivity = this.project.SSSensitivity;
                PageChecker checker = new PageChecker(this.dictionary.DictionaryFile, this.project.CustomDictionaryFilename, spellOptions);

                string rootURL = this.project.RootURL;
                if (!rootURL.StartsWith(HTTP_PROTO) && !rootURL.StartsWith(HTTPS_PROTO))
                    rootURL = HTTP_PROTO + rootURL;

                Crawler c = new Crawler(rootURL, this.project.Passwords);
                ArrayList exceptions = new ArrayList();
                List<string> names = new List<string>();
                foreach (ExclusionPath ep in this.project.ExcludedURLs) {
                    if (ep.ExcludeType == ExclusionType.NameOnly) names.Add(ep.Path.ToLower());
                    else exceptions.Add(ep.ToString());
                }
                c.SetExceptions(exceptions, rootURL);

                Dictionary<string, int> depths = new Dictionary<string, int>();
                this.parent.Status(CRAWLING + c.CrawlPeek());
                string html; WebLink link; bool ht;
                while ((status = c.CrawlNext(out html, out link, out ht)) != HttpStatusCode.Unused) {
                    if (pages >= DEMO_LIMIT)
                        break;
                    // Stop aborts this thread; an abort that lands in a web request can come back
                    // (under Mono) as a failed request with the abort still pending.
                    if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) != 0)
                        break;

                    int depth = 0;
                    depths.TryGetValue(link.Referer, out depth);
                    depth = link.Referer == String.Empty ? 0 : depth + 1;
                    depths[link.URL] = depth;
                    if ((this.project.MaxLinkDepth > 0 && depth > this.project.MaxLinkDepth) || IsNameExcluded(link.URL, names)) {
                        this.parent.Status(CRAWLING + c.CrawlPeek());
                        continue;
                    }

                    if (ht)
                        pages++;

                    if (status != HttpStatusCode.OK) {
                        if (this.project.DoLinkCheck)
                            this.parent.AddErrorRow(new LinkErrorRow(link.URL, Diagnosis(status), link.Referer, 1));
                    }
                    else if (ht && !link.External) {
                        if (!this.CheckPage(checker, link.URL, html))
                            break;
                    }
                    else if (this.project.DoLinkCheck) {
                        this.parent.AddVerifiedLink(new VerifiedLink(link.URL, link.Referer, link.External));
                    }

                    if (this.checkSingle)
                        break;
                    this.parent.Status(CRAWLING + c.CrawlPeek());
                }
                done = status == HttpStatusCode.Unused || this.checkSingle;
            }
            catch (CrawlerURLException ue) {
                this.parent.AddErrorRow(new LinkErrorRow(ue.URL, "Not a valid URL", ue.Referrer, 1));
            }
            catch (ThreadAbortException) { }
            catch (Exception e) {
                this.parent.RaiseErrorBox(e);
            }
            finally {
                if (done)
                    this.parent.Status("Done!");
                else if (pages >= DEMO_LIMIT)
                    this.parent.Status("Trial limit reached. Checking stopped.");
                else
                    this.parent.Status("Stopped");
                this.parent.WorkerFinished();
            }
        }

        /// <summary>
        /// Spell checks one page (without the text of excluded CSS classes) and stores its word
        /// and phrase counts. False when the user stops the crawl after a parse error.
        /// </summary>
        private bool CheckPage(PageChecker checker, string url, string html)
        {
            try {
                if (this.project.DoSpellCheck) {
                    List<MisspelledWord> found = new List<MisspelledWord>();
                    foreach (MisspelledWord m in checker.FindMistakes(this.StripExcludedClasses(html), url)) {
                        lock (this.addedWords) {
                            if (!this.addedWords.Contains(m.Word.ToLower())) found.Add(m);
                        }
                    }
                    this.parent.AddResultRows(found.ToArray());
                    this.parent.AddSpellCheckedPage(new SpellCheckedPage(url));
                }
                if (this.project.DoWordCount || this.project.DoWordDensity) {
                    WordCounter.CountWords(this.project, url, html);
                    if (this.project.DoWordDensity)
                        this.parent.AddDensityPage(url);
                }
            }
            catch (ThreadAbortException) {
                throw;
            }
            catch (Exception) {
                return this.parent.ErrorPrompt("A parse error occurred on the following page: " + url + "\n\nWould you like to continue checking this site?", "Parse Error");
            }
            return true;
        }

        private string StripExcludedClasses(string html)
        {
            foreach (string css in this.project.ExcludedCSSClasses) {
                html = Regex.Replace(html, @"<(\w+)[^>]*class\s*=\s*[""']?[^""'>]*\b" + Regex.Escape(css) + @"\b[^>]*>.*?</\1\s*>", " ",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
            return html;
        }

        private static bool IsNameExcluded(string url, List<string> names)
        {
            foreach (string part in url.ToLower().Split('/', '?')) {
                if (names.Contains(part)) return true;
            }
            return false;
        }

        private static string Diagnosis(HttpStatusCode status)
        {
            switch (status) {
                case HttpStatusCode.NotFound: return (int)status + " - File Not Found";
                case HttpStatusCode.GatewayTimeout: return (int)status + " - Gateway Timeout";
                case HttpStatusCode.RequestTimeout: return (int)status + " - Request Timeout";
                case HttpStatusCode.Found: return (int)status + " - Permanently Redirected";
                case HttpStatusCode.RedirectKeepVerb: return (int)status + " - Temporary Redirect";
                case HttpStatusCode.Unauthorized: return (int)status + " - Unauthorized (Is this page password protected?)";
                case HttpStatusCode.Forbidden: return (int)status + " - Access Forbidden";
                case HttpStatusCode.InternalServerError: return (int)status + " - Internal Server Error";
                default: return (int)status + " - Unknown Error";
            }
        }
    }
}
