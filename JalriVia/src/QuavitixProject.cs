using System;
using System.Collections.Generic;

namespace JalriVia {
    /// <summary>
    /// Settings every Quavitix project has: root URL, exclusions, protected pages and crawler
    /// settings. The derived project writes and reads its file.
    /// </summary>
    public abstract class QuavitixProject {
        protected string name;
        protected ExclusionPath[] exclude;
        protected PassSite[] passwords;
        protected bool modified;
        protected string userAgent;
        protected int crawlerTimeout;
        protected decimal crawlerDelay;
        protected bool crawlerProcessJavaScript;
        protected string[] additionalRootURLs;
        protected string[] domainAliases;
        private string rootURL;

        /// <summary>
        /// Timeout in seconds; delay between pages in seconds.
        /// </summary>
        public QuavitixProject() {
            name = "Default";
            exclude = new ExclusionPath[0];
            passwords = new PassSite[0];
            userAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.0; en-GB; rv:1.7.8) Gecko/20050418 Firefox/1.0.4";
            crawlerTimeout = 10;
            crawlerDelay = 0;
            additionalRootURLs = new string[0];
            domainAliases = new string[0];
            modified = false;
        }

        public string Name {
            get { return name; }
            set { name = value; modified = true; }
        }

        public string RootURL {
            get { return rootURL; }
            set {
                if (rootURL != value) {
                    rootURL = value;
                    modified = true;
                }
            }
        }

        public ExclusionPath[] ExcludedURLs {
            get { return exclude; }
            set { exclude = value; modified = true; }
        }

        public PassSite[] Passwords {
            get { return passwords; }
            set { passwords = value; modified = true; }
        }

        public bool Modified {
            get { return modified; }
        }

        public string UserAgent {
            get { return userAgent; }
            set {
                if (userAgent != value) modified = true;
                userAgent = value;
            }
        }

        public int CrawlerTimeout {
            get { return crawlerTimeout; }
            set {
                if (crawlerTimeout != value) modified = true;
                crawlerTimeout = value;
            }
        }

        public decimal CrawlerDelay {
            get { return crawlerDelay; }
            set {
                if (crawlerDelay != value) modified = true;
                crawlerDelay = value;
            }
        }

        public bool CrawlerProcessJavaScript {
            get { return crawlerProcessJavaScript; }
            set {
                if (crawlerProcessJavaScript != value) modified = true;
                crawlerProcessJavaScript = value;
            }
        }

        public string[] AdditionalRootURLs {
            get { return additionalRootURLs; }
            set { additionalRootURLs = value; modified = true; }
        }

        public string[] DomainAliases {
            get { return domainAliases; }
            set { domainAliases = value; modified = true; }
        }

        /// <summary>
        /// Adds a plain prefix exclusion; an empty URL is ignored.
        /// </summary>
        public void AddExcludedURL(string url) {
            if (url != string.Empty) {
                List<ExclusionPath> l = new List<ExclusionPath>(exclude);
                l.Add(new ExclusionPath(url, ExclusionType.Path));
                exclude = l.ToArray();
                modified = true;
            }
        }

        public abstract bool WriteProject(string filename);

        public abstract bool ReadProject(string filename);
    }
}
