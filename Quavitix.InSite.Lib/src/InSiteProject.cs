/*
 * Holds the settings of a site-checking project and reads and writes them as a UTF-8 text file of
 * key=value lines. It also defines two small types used for reports and link results. Most options
 * sit in private fields behind properties whose setters raise the inherited modified flag when the
 * value changes. WriteProject writes one line per option and clears that flag. ReadProject parses
 * such a file back, gathers repeated keys into lists and clears the flag at the end. ReportOptions
 * is a read-only bundle of report choices, and VerifiedLink is one checked link, shown as a list
 * row and stored in a pipe-separated file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JalriVia;
using BrivaVio;
using System.IO;

namespace Quavitix.InSite.Lib
{
    /// <summary>
    /// Project settings layered on QuavitixProject, which supplies the shared state used here, such
    /// as modified, name, passwords, exclude, RootURL, the crawler values and the URL lists.
    /// </summary>
    public class InSiteProject : QuavitixProject
    {
        /// <summary>
        /// Keys of the project file, each ending in '='. ReadProject compares the all-lowercase
        /// keys directly with the lowercased input line and lowercases the mixed-case keys before
        /// comparing. Reading therefore ignores case for every key in this list except Language=
        /// and CertFile=, which are matched exactly.
        /// </summary>
        private const string I_EMAIL = "ignoreemail=";
        private const string I_NAMES = "ignorenames=";
        private const string I_ACRO = "ignoreacro=";
        private const string I_FILES = "ignorefiles=";
        private const string C_DWORD = "checkdoubles=";
        private const string C_MIXED = "checkmixed=";
        private const string I_WORDS_WITH_NUMBERS = "sc_ignorenumberwords=";
        private const string I_META = "sc_ignoremeta=";
        private const string SS_SENS = "ss_sensitivity=";
        /// <summary>
        /// Older spellings of the crawler timeout and delay keys. ReadProject still accepts them
        /// and fills the same fields as CrawlerTimeout= and CrawlerDelay=, so whichever of the two
        /// lines comes later in the file wins. WriteProject writes only the newer keys.
        /// </summary>
        private const string OLD_CRAWLER_TIMEOUT = "timeout=";
        private const string OLD_CRAWLER_DELAY = "delay=";
        private const string WC_INCLUDE_NUMBERS = "wc_incl_numbers=";
        private const string WC_INCLUDE_MIXED = "wc_incl_mixed=";
        private const string WC_LEN_THRESH = "wc_len_threshold=";
        private const string WC_INCLUDE_META = "wc_incl_meta=";
        private const string WD_PHRASE_LEN = "wd_phrase_len=";
        private const string WD_MIN_DENSITY = "wd_min_density=";
        private const string WD_MIN_LEN = "wd_min_len=";
        private const string G_SAVE_RESULTS = "g_save_results=";
        private const string CSS_EXCLUDE = "ExcludeCSSClass=";
        private const string F_LANG = "Language=";
        private const string F_CERT_FILE = "CertFile=";
        private const string CRAWLER_MAXDEPTH = "MaxDepth=";
        private const string F_EDITOR = "Editor=";
        private const string F_LOCAL_PATH = "LocalPath=";
        private const string F_PARAM_SEPERATOR = "ParamSeperator=";
        private const string F_DEFAULT_FILENAME = "DefaultFilename=";
        private const string CUSTOM_DICTIONARY = "CustomDictionary=";
        private const string IGNORE_INVALID_RELATIVE = "IgnoreInvalidRelativeURLs=";
        private const string HIDE_CHECKED = "HideCheckedResults=";
        private const string ADD_WORDS_ALERT = "AddWordsNotification=";
        private const string DO_SPELLCHECK = "DoSpellCheck=";
        private const string DO_LINKCHECK = "DoLinkCheck=";
        private const string DO_WORDCOUNT = "DoWordCount=";
        private const string DO_DENSITY = "DoWordDensity=";

        /// <summary>
        /// Defaults for a new project. wc_threshold and maxDepth have no initializer and start at 0
        /// until LoadDefaults (threshold only) or ReadProject sets them. wd_minDensity starts at
        /// 2.5, while LoadDefaults sets it to 1.0.
        /// </summary>
        private bool spellCheckIgnoreMetaText = false;
        private bool spellCheckIgnoreWordsWithNumbers = true;
        private bool ignoreEmail = true;
        private bool ignoreProperNames = false;
        private bool ignoreAcronyms = true;
        private bool checkDoubleWords = true;
        private bool checkMixed = false;
        private bool ignoreFilenames = true;
        private int ssSensitivity = 3;
        private int wc_threshold;
        private bool wc_includeMixed = false;
        private bool wc_includeNumbers = false;
        private bool wc_includeMeta = true;
        private int wd_phraseLength = 3;
        private int wd_minLen = 3;
        private double wd_minDensity = (double)2.5;
        private string[] excludedCSSClasses;
        private bool g_saveResults = true;
        private bool doSpellCheck = true;
        private bool doLinkCheck = true;
        private bool doWordDensity = true;
        private bool doWordCount = true;
        private bool addWordsAlert = true;
        private bool hideChecked = false;
        private string[] alternateURLs;
        private string editor = "notepad.exe";
        private string localpath = string.Empty;
        private string language;
        private string certFile;
        private int maxDepth;
        /// <summary>
        /// Saved as a single character. ReadProject's char.Parse accepts exactly one character, so
        /// an empty or longer value is skipped and this field keeps its earlier value.
        /// </summary>
        private char paramSeperator = '?';
        private string defaultFilename = "index.html";
        private bool ignoreInvalidRelativeURLs;
        private string customDictionaryFile;

        /// <summary>
        /// Like most setters here, this one raises modified only when the new value differs, so
        /// assigning the current value leaves an unchanged project unmodified. WriteProject and
        /// ReadProject clear the flag again.
        /// </summary>
        public bool DoSpellCheck
        {
            get { return this.doSpellCheck; }
            set
            {
                if (doSpellCheck != value) this.modified = true;
                doSpellCheck = value;
            }
        }
        public bool DoLinkCheck
        {
            get { return this.doLinkCheck; }
            set
            {
                if (doLinkCheck != value) this.modified = true;
                this.doLinkCheck = value;
            }
        }
        public bool DoWordDensity
        {
            get { return this.doWordDensity; }
            set
            {
                if (doWordDensity != value) this.modified = true;
                doWordDensity = value;
            }
        }
        public bool DoWordCount
        {
            get { return this.doWordCount; }
            set
            {
                if (doWordCount != value) this.modified = true;
                this.doWordCount = value;
            }
        }
        /// <summary>
        /// Backed by spellCheckIgnoreMetaText and saved under the sc_ignoremeta= key.
        /// </summary>
        public bool SpellCheckIgnoreMetaSpellCheck
        {
            get { return spellCheckIgnoreMetaText; }
            set
            {
                if (spellCheckIgnoreMetaText != value) this.modified = true;
                spellCheckIgnoreMetaText = value;
            }
        }
        /// <summary>
        /// Saved under the sc_ignorenumberwords= key. ReadProject sets it through this setter
        /// rather than through the field.
        /// </summary>
        public bool SpellCheckIgnoreWordsWithNumbers
        {
            get { return this.spellCheckIgnoreWordsWithNumbers; }
            set
            {
                // Compares through the property getter, which reads the same field, so it behaves
                // like the other setters.
                if (this.SpellCheckIgnoreWordsWithNumbers != value) this.modified = true;
                this.spellCheckIgnoreWordsWithNumbers = value;
            }
        }
        /// <summary>
        /// Saved under the AddWordsNotification= key, not under a key matching the property name.
        /// </summary>
        public bool AddWordsAlert
        {
            get { return this.addWordsAlert; }
            set
            {
                if (addWordsAlert != value) this.modified = true;
                addWordsAlert = value;
            }
        }
        public bool HideCheckedResults
        {
            get { return this.hideChecked; }
            set
            {
                if (this.hideChecked != value) this.modified = true;
                this.hideChecked = value;
            }
        }
        public bool IgnoreInvalidRelativeURLs
        {
            get { return this.ignoreInvalidRelativeURLs; }
            set
            {
                if (this.ignoreInvalidRelativeURLs != value) this.modified = true;
                this.ignoreInvalidRelativeURLs = value;
            }
        }
        /// <summary>
        /// String != compares content, so assigning an equal but separate string does not mark the
        /// project modified.
        /// </summary>
        public string Editor
        {
            get { return this.editor; }
            set
            {
                if (this.editor != value) this.modified = true;
                this.editor = value;
            }
        }
        public string CustomDictionaryFilename
        {
            get { return this.customDictionaryFile; }
            set
            {
                if (this.customDictionaryFile != value) this.modified = true;
                this.customDictionaryFile = value;
            }
        }
        public string LocalPath
        {
            get { return this.localpath; }
            set
            {
                if (this.localpath != value) this.modified = true;
                this.localpath = value;
            }
        }
        public char ParamSeperator
        {
            get { return this.paramSeperator; }
            set
            {
                if (paramSeperator != value) this.modified = true;
                this.paramSeperator = value;
            }
        }
        public string DefaultFilename
        {
            get { return this.defaultFilename; }
            set
            {
                if (value != defaultFilename) this.modified = true;
                this.defaultFilename = value;
            }
        }
        /// <summary>
        /// Starts a project named Default in English with empty password, exclusion, alternate-URL
        /// and CSS-class arrays, so WriteProject's loops over passwords, exclude and
        /// excludedCSSClasses have an array to walk. The custom dictionary points at Custom.dic
        /// under Globals.COMMON_APP_DIR.
        /// </summary>
        public InSiteProject()
            : base()
        {
            this.name = "Default";
            this.language = "English";
            this.exclude = new ExclusionPath[] { };
            this.passwords = new PassSite[] { };
            // The direct field writes above raise no flag, and this line clears whatever base()
            // left, so a new project begins unmodified.
            this.modified = false;
            this.certFile = string.Empty;
            this.alternateURLs = new string[] { };
            this.customDictionaryFile = Path.Combine(Globals.COMMON_APP_DIR, "Custom.dic");
            this.excludedCSSClasses = new string[] { };
        }

        /// <summary>
        /// Assigns only when the value differs. ReadProject also goes through this setter, and the
        /// flag it raises is cleared at the end of loading.
        /// </summary>
        public string Language
        {
            get { return this.language; }
            set
            {
                if (this.language != value)
                {
                    language = value;
                    this.modified = true;
                }
            }
        }

        /// <summary>
        /// Resets the spell-check, word-count, word-density and save-results options listed here to
        /// fixed values. The Do* toggles, the meta and number-word spell options, the editor and
        /// the crawler settings are left alone. Fields are written directly, so the modified flag
        /// stays as it was.
        /// </summary>
        public void LoadDefaults()
        {
            this.ssSensitivity = 3;
            this.ignoreEmail = true;
            this.ignoreProperNames = false;
            this.ignoreAcronyms = true;
            this.checkDoubleWords = true;
            this.checkMixed = false;
            this.ignoreFilenames = true;
            this.wd_phraseLength = 3;
            this.wd_minLen = 3;
            this.wd_minDensity = (double)1.0;
            this.wc_threshold = 3;
            this.wc_includeMixed = false;
            this.wc_includeNumbers = false;
            this.wc_includeMeta = true;
            this.g_saveResults = true;
        }

        /// <summary>
        /// Raises modified without changing any setting, for changes that the setters here do not
        /// track.
        /// </summary>
        public void ResultsChanged()
        {
            this.modified = true;
        }

        /// <summary>
        /// Unlike most setters, this one raises modified on every assignment, even when the same
        /// path is assigned again.
        /// </summary>
        public string CertFile
        {
            get { return this.certFile; }
            set
            {
                certFile = value;
                this.modified = true;
            }
        }

        /// <summary>
        /// 0 until it is set or loaded. Any int is stored and saved as given.
        /// </summary>
        public int MaxLinkDepth
        {
            get { return this.maxDepth; }
            set
            {
                if (maxDepth != value) this.modified = true;
                maxDepth = value;
            }
        }

        /// <summary>
        /// Replaces the array reference and raises modified on every assignment. ReadProject
        /// rebuilds this array from ExcludeCSSClass= lines.
        /// </summary>
        public string[] ExcludedCSSClasses
        {
            get { return this.excludedCSSClasses; }
            set
            {
                this.excludedCSSClasses = value;
                this.modified = true;
            }
        }

        public bool CheckMixedCase
        {
            get { return this.checkMixed; }
            set
            {
                if (checkMixed != value) this.modified = true;
                checkMixed = value;
            }
        }

        public bool CheckDoubleWords
        {
            get { return checkDoubleWords; }
            set
            {
                if (checkDoubleWords != value) this.modified = true;
                checkDoubleWords = value;
            }
        }

        public bool IgnoreEmailAddresses
        {
            get { return this.ignoreEmail; }
            set
            {
                if (ignoreEmail != value) this.modified = true;
                ignoreEmail = value;
            }
        }

        public bool IgnoreFilenames
        {
            get { return this.ignoreFilenames; }
            set
            {
                if (ignoreFilenames != value) this.modified = true;
                ignoreFilenames = value;
            }
        }

        public bool IgnoreAcronyms
        {
            get { return this.ignoreAcronyms; }
            set
            {
                if (ignoreAcronyms != value) this.modified = true;
                ignoreAcronyms = value;
            }
        }

        public bool IgnoreProperNames
        {
            get { return this.ignoreProperNames; }
            set
            {
                if (ignoreProperNames != value) this.modified = true;
                ignoreProperNames = value;
            }
        }

        public bool SaveResults
        {
            get { return this.g_saveResults; }
            set
            {
                if (g_saveResults != value) this.modified = true;
                g_saveResults = value;
            }
        }

        /// <summary>
        /// No range is enforced; any int is stored and written as given.
        /// </summary>
        public int SSSensitivity
        {
            get { return this.ssSensitivity; }
            set
            {
                if (ssSensitivity != value) this.modified = true;
                ssSensitivity = value;
            }
        }

        public int WordCountThreshold
        {
            get { return wc_threshold; }
            set
            {
                if (wc_threshold != value) this.modified = true;
                wc_threshold = value;
            }
        }

        public bool WordCountIncludeMixed
        {
            get { return this.wc_includeMixed; }
            set
            {
                if (wc_includeMixed != value) this.modified = true;
                wc_includeMixed = value;
            }
        }

        public bool WordCountIncludeNumbers
        {
            get { return wc_includeNumbers; }
            set
            {
                if (wc_includeNumbers != value) this.modified = true;
                wc_includeNumbers = value;
            }
        }

        public bool WordCountIncludeMeta
        {
            get { return wc_includeMeta; }
            set
            {
                if (wc_includeMeta != value) this.modified = true;
                wc_includeMeta = value;
            }
        }

        public int MaxKeyPhraseLength
        {
            get { return this.wd_phraseLength; }
            set
            {
                if (wd_phraseLength != value) this.modified = true;
                wd_phraseLength = value;
            }
        }

        /// <summary>
        /// Stored as a double, but ReadProject parses it with float.Parse, so a saved 0.1 comes
        /// back as about 0.10000000149 after a reload.
        /// </summary>
        public double MinimumWordDensity
        {
            get { return this.wd_minDensity; }
            set
            {
                if (wd_minDensity != value) this.modified = true;
                wd_minDensity = value;
            }
        }

        public int MinDensityWordLen
        {
            get { return wd_minLen; }
            set
            {
                if (wd_minLen != value) this.modified = true;
                wd_minLen = value;
            }
        }

        /// <summary>
        /// Overwrites filename with one key=value line per setting, in a fixed order, as UTF-8. It
        /// returns true and clears modified only if every write and the close succeed. Any
        /// exception makes it return false and leaves modified unchanged.
        /// </summary>
        public override bool WriteProject(string filename)
        {
            StreamWriter o = null;
            bool t;
            try
            {
                // Passing false for append truncates an existing file. Encoding.UTF8 writes a
                // byte-order mark, which the UTF-8 reader in ReadProject consumes.
                o = new StreamWriter(filename, false, Encoding.UTF8);
                o.WriteLine(InSiteProject.F_LANG + this.Language);
                o.WriteLine("RootURL=" + this.RootURL);
                foreach (PassSite p in this.passwords) o.WriteLine("Password=" + p.Serialize());
                foreach (ExclusionPath e in this.exclude) o.WriteLine("Exclude=" + e.ToString());
                // CertFile= is skipped when the path is empty, so on reading the field keeps its
                // earlier value.
                if (certFile != string.Empty) o.WriteLine(F_CERT_FILE + certFile);
                o.WriteLine(F_EDITOR + this.editor);
                o.WriteLine(F_LOCAL_PATH + this.localpath);
                // Writes the char itself, for example ParamSeperator=?, which char.Parse reads
                // back as one character.
                o.WriteLine(F_PARAM_SEPERATOR + this.paramSeperator);
                o.WriteLine(F_DEFAULT_FILENAME + this.defaultFilename);
                // Invariant culture keeps digits and the decimal point the same in every locale,
                // matching the invariant parsing in ReadProject. Booleans come out as True or
                // False, which bool.Parse accepts.
                o.WriteLine(InSiteProject.CRAWLER_MAXDEPTH + maxDepth.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(I_EMAIL + ignoreEmail.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(I_NAMES + ignoreProperNames.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(I_ACRO + ignoreAcronyms.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(I_FILES + ignoreFilenames.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(C_DWORD + checkDoubleWords.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(C_MIXED + checkMixed.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // The user agent and the crawler timeout, delay and JavaScript flag are base-class
                // state, written here alongside the project's own options.
                o.WriteLine("UserAgent=" + this.userAgent);
                o.WriteLine("CrawlerTimeout=" + crawlerTimeout.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine("CrawlerDelay=" + crawlerDelay.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine("CrawlerProcessJavaScript=" + this.CrawlerProcessJavaScript.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(WC_INCLUDE_NUMBERS + wc_includeNumbers.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(WC_INCLUDE_MIXED + wc_includeMixed.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(WC_INCLUDE_META + wc_includeMeta.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(WC_LEN_THRESH + wc_threshold.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(WD_PHRASE_LEN + wd_phraseLength.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Written with a '.' decimal point, so 2.5 becomes wd_min_density=2.5 whatever the
                // current culture.
                o.WriteLine(WD_MIN_DENSITY + wd_minDensity.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(WD_MIN_LEN + wd_minLen.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(SS_SENS + ssSensitivity.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(G_SAVE_RESULTS + g_saveResults.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(CUSTOM_DICTIONARY + this.customDictionaryFile);
                // One line per alternate root URL and one per domain alias. ReadProject collects
                // these lines back into arrays.
                foreach (string s in this.additionalRootURLs)
                    o.WriteLine("AlternateURL=" + s);
                foreach (string s in this.domainAliases)
                    o.WriteLine("DomainAlias=" + s);
                o.WriteLine(InSiteProject.HIDE_CHECKED + hideChecked.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(InSiteProject.ADD_WORDS_ALERT + addWordsAlert.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // String concatenation calls bool.ToString(), which gives the same True/False text
                // as the invariant form used on the other lines.
                o.WriteLine(InSiteProject.IGNORE_INVALID_RELATIVE + this.ignoreInvalidRelativeURLs);
                o.WriteLine(DO_LINKCHECK + this.doLinkCheck.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(DO_SPELLCHECK + this.doSpellCheck.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(DO_WORDCOUNT + this.doWordCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(DO_DENSITY + this.doWordDensity.ToString(System.Globalization.CultureInfo.InvariantCulture));

                o.WriteLine(InSiteProject.I_WORDS_WITH_NUMBERS + this.SpellCheckIgnoreWordsWithNumbers.ToString(System.Globalization.CultureInfo.InvariantCulture));
                o.WriteLine(InSiteProject.I_META + this.spellCheckIgnoreMetaText.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // One ExcludeCSSClass= line per class, so an empty array writes none.
                foreach (string s in this.excludedCSSClasses)
                    o.WriteLine(InSiteProject.CSS_EXCLUDE + s);

                // Close flushes the buffered text, and modified is cleared only after it returns.
                o.Close();
                this.modified = false;
                t = true;
            }
            catch
            {
                // Any failure while opening, writing or closing ends here, and modified keeps its
                // earlier value.
                t = false;
            }

            return t;
        }

        /// <summary>
        /// Reads a file written by WriteProject line by line and applies each recognized key to
        /// this project. Repeated keys (passwords, exclusions, alternate URLs, domain aliases, CSS
        /// classes) are gathered into lists and swapped in only after the whole file is read,
        /// replacing the old arrays. Single-value settings are assigned as their lines arrive.
        /// Returns false if opening or reading the file throws.
        /// </summary>
        public override bool ReadProject(string filename)
        {
            try
            {
                List<PassSite> l = new List<PassSite>();
                List<ExclusionPath> e = new List<ExclusionPath>();
                List<string> urls = new List<string>();
                List<string> domains = new List<string>();
                List<string> otherurls = new List<string>();
                List<string> cssclasses = new List<string>();
                // Encoding.UTF8 with byte-order-mark detection reads the mark that WriteProject
                // writes.
                StreamReader i = new StreamReader(filename, Encoding.UTF8);
                string s;
                // Lines that match no key, blank lines included, fall through every branch and are
                // ignored.
                while ((s = i.ReadLine()) != null)
                {
                    // A bad value on one line is logged by the catch below and skipped, and the
                    // field keeps its earlier value. Examples are ignoreemail=yes for bool.Parse,
                    // MaxDepth=abc for int.Parse, or ParamSeperator= with zero or two characters
                    // for char.Parse.
                    try
                    {
                        // The lowercased copy lets most keys match in any case. The value is still
                        // cut from the original line s, so values keep their case.
                        string ol = s.ToLower();
                        // Branches are tried in order and the first match wins. Every key ends
                        // with its only '=', so no key is a prefix of another and reordering the
                        // branches does not change which one a line takes. The first eight tests
                        // use the original line s and are case-sensitive, so a lowercase rooturl=
                        // or domainalias= line is ignored. A lowercase alternateurl= line goes to
                        // the separate urls list.
                        if (s.StartsWith("DomainAlias="))
                            domains.Add(s.Substring("DomainAlias=".Length));
                        else if (s.StartsWith("AlternateURL="))
                            otherurls.Add(s.Substring("AlternateURL=".Length));
                        else if (s.StartsWith(InSiteProject.F_LANG))
                            this.Language = s.Substring(F_LANG.Length);
                        else if (s.StartsWith("RootURL="))
                            this.RootURL = s.Substring("RootURL=".Length);
                        else if (s.StartsWith("Password="))
                            l.Add(new PassSite(s.Substring("Password=".Length)));
                        else if (s.StartsWith("Exclude="))
                            e.Add(ExclusionPath.FromString(s.Substring("Exclude=".Length)));
                        else if (s.StartsWith(InSiteProject.F_CERT_FILE))
                            certFile = s.Substring(F_CERT_FILE.Length);
                        else if (s.StartsWith("AlternateURL=".ToLower()))
                            urls.Add(s.Substring("AlternateURL=".Length));
                        else if (ol.StartsWith(InSiteProject.CRAWLER_MAXDEPTH.ToLower()))
                            maxDepth = int.Parse(s.Substring(InSiteProject.CRAWLER_MAXDEPTH.Length),System.Globalization.CultureInfo.InvariantCulture);
                        else if (ol.StartsWith(InSiteProject.F_EDITOR.ToLower()))
                            this.editor = s.Substring(InSiteProject.F_EDITOR.Length);
                        else if (ol.StartsWith(InSiteProject.F_LOCAL_PATH.ToLower()))
                            this.localpath = s.Substring(InSiteProject.F_LOCAL_PATH.Length);
                        else if (ol.StartsWith(InSiteProject.F_DEFAULT_FILENAME.ToLower()))
                            this.defaultFilename = s.Substring(InSiteProject.F_DEFAULT_FILENAME.Length);
                        else if (ol.StartsWith(InSiteProject.F_PARAM_SEPERATOR.ToLower()))
                            this.paramSeperator = char.Parse(s.Substring(InSiteProject.F_PARAM_SEPERATOR.Length));
                        else if (ol.StartsWith(InSiteProject.I_EMAIL))
                            ignoreEmail = bool.Parse(s.Substring(InSiteProject.I_EMAIL.Length));
                        else if (ol.StartsWith(InSiteProject.I_NAMES))
                            ignoreProperNames = bool.Parse(s.Substring(InSiteProject.I_NAMES.Length));
                        else if (ol.StartsWith(InSiteProject.I_ACRO))
                            ignoreAcronyms = bool.Parse(s.Substring(InSiteProject.I_ACRO.Length));
                        else if (ol.StartsWith(InSiteProject.I_FILES))
                            ignoreFilenames = bool.Parse(s.Substring(InSiteProject.I_FILES.Length));
                        else if (ol.StartsWith(InSiteProject.C_DWORD))
                            checkDoubleWords = bool.Parse(s.Substring(InSiteProject.C_DWORD.Length));
                        else if (ol.StartsWith(InSiteProject.C_MIXED))
                            checkMixed = bool.Parse(s.Substring(InSiteProject.C_MIXED.Length));
                        else if (ol.StartsWith(InSiteProject.SS_SENS))
                            ssSensitivity = int.Parse(s.Substring(InSiteProject.SS_SENS.Length),System.Globalization.CultureInfo.InvariantCulture);
                        else if (ol.StartsWith("UserAgent=".ToLower()))
                            userAgent = s.Substring("UserAgent=".Length);
                        else if (ol.StartsWith(InSiteProject.WC_INCLUDE_NUMBERS))
                            wc_includeNumbers = bool.Parse(s.Substring(InSiteProject.WC_INCLUDE_NUMBERS.Length));
                        else if (ol.StartsWith(InSiteProject.WC_INCLUDE_MIXED))
                            wc_includeMixed = bool.Parse(s.Substring(InSiteProject.WC_INCLUDE_MIXED.Length));
                        else if (ol.StartsWith(InSiteProject.WC_LEN_THRESH))
                            wc_threshold = int.Parse(s.Substring(InSiteProject.WC_LEN_THRESH.Length),System.Globalization.CultureInfo.InvariantCulture);
                        else if (ol.StartsWith(InSiteProject.WD_PHRASE_LEN))
                            wd_phraseLength = int.Parse(s.Substring(InSiteProject.WD_PHRASE_LEN.Length),System.Globalization.CultureInfo.InvariantCulture);
                        else if (ol.StartsWith(InSiteProject.WD_MIN_DENSITY))
                            wd_minDensity = float.Parse(s.Substring(InSiteProject.WD_MIN_DENSITY.Length),System.Globalization.CultureInfo.InvariantCulture);
                        else if (ol.StartsWith(InSiteProject.WD_MIN_LEN))
                            wd_minLen = int.Parse(s.Substring(InSiteProject.WD_MIN_LEN.Length),System.Globalization.CultureInfo.InvariantCulture);
                        else if (ol.StartsWith(InSiteProject.WC_INCLUDE_META))
                            wc_includeMeta = bool.Parse(s.Substring(InSiteProject.WC_INCLUDE_META.Length));
                        else if (ol.StartsWith("CrawlerTimeout=".ToLower()))
                            this.crawlerTimeout = int.Parse(s.Substring("CrawlerTimeout=".Length),System.Globalization.CultureInfo.InvariantCulture);
                        else if (ol.StartsWith("CrawlerDelay=".ToLower()))
                            this.crawlerDelay = decimal.Parse(s.Substring("CrawlerDelay=".Length),System.Globalization.CultureInfo.InvariantCulture);
                        else if (ol.StartsWith("CrawlerProcessJavaScript=".ToLower()))
                            this.crawlerProcessJavaScript = bool.Parse(s.Substring("CrawlerProcessJavaScript=".Length));
                        else if (ol.StartsWith(InSiteProject.G_SAVE_RESULTS.ToLower()))
                            this.g_saveResults = bool.Parse(s.Substring(InSiteProject.G_SAVE_RESULTS.Length));
                        else if (ol.StartsWith(InSiteProject.CUSTOM_DICTIONARY.ToLower()))
                            this.customDictionaryFile = s.Substring(InSiteProject.CUSTOM_DICTIONARY.Length);
                        else if (ol.StartsWith(InSiteProject.ADD_WORDS_ALERT.ToLower()))
                            this.addWordsAlert = bool.Parse(s.Substring(InSiteProject.ADD_WORDS_ALERT.Length));
                        else if (ol.StartsWith(InSiteProject.HIDE_CHECKED.ToLower()))
                            this.hideChecked = bool.Parse(s.Substring(InSiteProject.HIDE_CHECKED.Length));
                        else if (ol.StartsWith(InSiteProject.OLD_CRAWLER_DELAY.ToLower()))
                            this.crawlerDelay = decimal.Parse(s.Substring(InSiteProject.OLD_CRAWLER_DELAY.Length),System.Globalization.CultureInfo.InvariantCulture);
                        else if (ol.StartsWith(InSiteProject.OLD_CRAWLER_TIMEOUT.ToLower()))
                            this.crawlerTimeout = int.Parse(s.Substring(InSiteProject.OLD_CRAWLER_TIMEOUT.Length),System.Globalization.CultureInfo.InvariantCulture);
                        else if (ol.StartsWith(InSiteProject.IGNORE_INVALID_RELATIVE.ToLower()))
                            this.ignoreInvalidRelativeURLs = bool.Parse(s.Substring(InSiteProject.IGNORE_INVALID_RELATIVE.Length));
                        else if (ol.StartsWith(InSiteProject.DO_DENSITY.ToLower()))
                            this.doWordDensity = bool.Parse(s.Substring(InSiteProject.DO_DENSITY.Length));
                        else if (ol.StartsWith(InSiteProject.DO_WORDCOUNT.ToLower()))
                            this.doWordCount = bool.Parse(s.Substring(InSiteProject.DO_WORDCOUNT.Length));
                        else if (ol.StartsWith(InSiteProject.DO_LINKCHECK.ToLower()))
                            this.doLinkCheck = bool.Parse(s.Substring(InSiteProject.DO_LINKCHECK.Length));
                        else if (ol.StartsWith(InSiteProject.DO_SPELLCHECK.ToLower()))
                            this.doSpellCheck = bool.Parse(s.Substring(InSiteProject.DO_SPELLCHECK.Length));
                        else if (ol.StartsWith(InSiteProject.CSS_EXCLUDE.ToLower()))
                            cssclasses.Add(s.Substring(InSiteProject.CSS_EXCLUDE.Length));
                        else if (ol.StartsWith(InSiteProject.I_META.ToLower()))
                            this.spellCheckIgnoreMetaText = bool.Parse(s.Substring(InSiteProject.I_META.Length));
                        else if (ol.StartsWith(InSiteProject.I_WORDS_WITH_NUMBERS.ToLower())) 
                            this.SpellCheckIgnoreWordsWithNumbers = bool.Parse(s.Substring(InSiteProject.I_WORDS_WITH_NUMBERS.Length));
                    }
                    catch (Exception incx)
                    {
                        // skip the line that could not be read and keep loading the rest
                        System.Diagnostics.Debug.Write(incx);
                    }
                }
                // The reader is closed before the lists are applied. If ReadLine throws earlier,
                // the outer catch returns false: the lists are never applied, but settings read
                // from earlier lines stay changed.
                i.Close();
                this.additionalRootURLs = urls.ToArray();
                this.passwords = l.ToArray();
                this.exclude = e.ToArray();
                // The project name comes from the file name, not from the file content, so loading
                // Blog.proj names the project Blog.
                this.name = Path.GetFileNameWithoutExtension(filename);
                this.domainAliases = domains.ToArray();
                // Replaces the array just set from urls, so additionalRootURLs ends up holding
                // only lines that began with AlternateURL= in that exact case.
                this.additionalRootURLs = otherurls.ToArray();
                // Each array is replaced outright, so a file with no ExcludeCSSClass= lines leaves
                // an empty array, not the previous classes.
                this.excludedCSSClasses = cssclasses.ToArray();
                // Cleared last because setters used during loading, such as Language and
                // SpellCheckIgnoreWordsWithNumbers, may have raised the flag.
                this.modified = false;
                return true;
            }
            catch
            {
                // Reached when opening or reading the file, or a step after the loop, throws.
                // Per-line parse errors never get here.
                return false;
            }
        }
    }

    /// <summary>
    /// Read-only set of report choices: which sections to include, the output type and destination,
    /// and whether to zip. The constructor fixes every value, and only getters are exposed.
    /// </summary>
    public class ReportOptions
    {
        #region Private Instance Variables
        private bool spellingErrors;
        private bool linkErrors;
        private bool spellCheckedPageSummary;
        private bool verifiedLinkSummary;
        private bool wordCountByWord;
        private bool wordCountByPage;
        private bool wordDensity;

        private OutputType type;
        private string outputPath;
        private bool zipAttachment = false;
        #endregion

        /// <summary>
        /// Parameters map by position. htmlSummary feeds SpellCheckedPageSummary, lSummary feeds
        /// VerifiedLinkSummary, and wordCountByWord comes before wordCountByPage. Swapping two
        /// adjacent bools at a call site still compiles.
        /// </summary>
        public ReportOptions(bool sErrors, bool lErrors, bool htmlSummary, bool lSummary, bool wordCountByWord, bool wordCountByPage, bool wordDensity, OutputType reportType, string outputPath, bool zipAttachment)
        {
            spellingErrors = sErrors;
            linkErrors = lErrors;
            spellCheckedPageSummary = htmlSummary;
            verifiedLinkSummary = lSummary;
            type = reportType;
            this.outputPath = outputPath;
            this.wordCountByWord = wordCountByWord;
            this.wordCountByPage = wordCountByPage;
            this.wordDensity = wordDensity;
            this.zipAttachment = zipAttachment;
        }

        #region Property Getters
        public bool SpellingErrors { get { return spellingErrors; } }
        public bool LinkErrors { get { return linkErrors; } }
        public bool SpellCheckedPageSummary { get { return spellCheckedPageSummary; } }
        public bool VerifiedLinkSummary { get { return verifiedLinkSummary; } }
        public bool WordCountByPage { get { return wordCountByPage; } }
        public bool WordCountByWord { get { return wordCountByWord; } }
        /// <summary>
        /// True when outputPath starts with a string shaped like an email address.
        /// </summary>
        public bool IsEmail
        {
            get
            {
                // The pattern needs a local part made of dot-separated runs without spaces or the
                // characters <>()[]\.,;:@", or a quoted string. Then comes @, then either a
                // bracketed address of four 1-to-3-digit numbers or dot-separated labels ending in
                // two or more letters. It is anchored only at the start, so text after the domain
                // still matches. A path such as C:\Reports\out.html has no @ and gives false.
                // Regex.IsMatch throws on a null outputPath.
                return System.Text.RegularExpressions.Regex.IsMatch(outputPath, @"^(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))");
            }
        }
        public bool WordDensity { get { return wordDensity; } }
        public OutputType ReportType { get { return type; } }
        public string OutputPath { get { return outputPath; } }

        public bool ZipAttachment
        {
            get { return zipAttachment; }
        }
        #endregion
    }

    /// <summary>
    /// One checked link: the page, the page that referred to it, and whether it is marked external.
    /// It is shown as a list row and stored one per line in a pipe-separated file.
    /// </summary>
    public class VerifiedLink : QuavitixListViewable
    {
        private string page;
        private string referrer;
        private bool isExternal;

        public VerifiedLink(string page, string referrer, bool external)
        {
            this.page = page;
            this.referrer = referrer;
            this.isExternal = external;
        }

        public bool External { get { return this.isExternal; } }
        public string Page { get { return this.page; } }
        public string Referrer { get { return this.referrer; } }

        /// <summary>
        /// The column order is page, Internal/External, referrer. QuavitixParent links the row back
        /// to this object.
        /// </summary>
        public override QuavitixListViewItem ToListViewItem()
        {
            // This Internal/External text is what Load's fallback compares against when a stored
            // flag is not True or False.
            string ext = this.External ? "External" : "Internal";
            QuavitixListViewItem i = new QuavitixListViewItem(new string[] { this.page, ext, this.referrer });
            i.QuavitixParent = this;
            return i;
        }

        /// <summary>
        /// Reads lines of page|flag|referrer into VerifiedLink objects, and no error reaches the
        /// caller. A missing or unreadable file gives an empty list, or the rows read so far. A
        /// malformed line is skipped.
        /// </summary>
        public static List<QuavitixListViewable> Load(string filename)
        {
            List<QuavitixListViewable> words = new List<QuavitixListViewable>();
            try
            {
                // A default StreamReader over File.OpenRead reads UTF-8 text and detects a
                // byte-order mark if one is present.
                StreamReader sr = new StreamReader(File.OpenRead(filename));
                string i;
                while ((i = sr.ReadLine()) != null)
                {
                    try
                    {
                        // Fields after the third are ignored. A line with fewer than three fields
                        // throws at x[1] or x[2] and is dropped by the per-line catch.
                        string[] x = i.Split('|');
                        bool external = false;
                        try
                        {
                            // Accepts the True/False text that Save writes. bool.Parse ignores
                            // case and surrounding spaces.
                            external = bool.Parse(x[1]);
                        }
                        catch
                        {
                            // Fallback for rows holding the list-view text: exactly External gives
                            // true, and Internal or anything else gives false.
                            external = x[1] == "External";
                        }
                        // Field order is page, flag, referrer, matching Save.
                        words.Add(new VerifiedLink(x[0], x[2], external));
                    }
                    catch (Exception) { }
                }
                sr.Close();
            }
            catch (Exception) { }
            return words;
        }

        /// <summary>
        /// Overwrites filename with one page|True-or-False|referrer line per item. Every item has
        /// to be a VerifiedLink, since any other type throws InvalidCastException at the cast. That
        /// exception and any I/O error go to the caller, so the method returns true whenever it
        /// returns at all.
        /// </summary>
        public static bool Save(string filename, QuavitixListViewable[] items)
        {
            // FileMode.Create truncates an existing file or creates a new one.
            StreamWriter sw = new StreamWriter(File.Open(filename, FileMode.Create));
            foreach (QuavitixListViewable s in items)
            {
                VerifiedLink v = (VerifiedLink)s;
                sw.Write(v.Page);
                sw.Write('|');
                // Invariant True/False text, which Load's bool.Parse reads back.
                sw.Write(v.External.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sw.Write('|');
                sw.Write(v.Referrer);
                sw.WriteLine();
            }
            sw.Close();
            return true;
        }
    }
}
