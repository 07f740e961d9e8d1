using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Quavitix.InSite.Lib;

namespace Quavitix.InSite.SpellChecker
{
    /// <summary>
    /// Counts the words and key phrases of crawled pages and keeps them per page in the project's
    /// data folder (WordCount\&lt;hash&gt;.words and .phrases: the page URL on the first line, then
    /// "word|location|count" lines).
    /// </summary>
    public class WordCounter
    {
        private const string WORDS_EXT = ".words";
        private const string PHRASES_EXT = ".phrases";
        private const RegexOptions OPT = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        private static string GetDir(InSiteProject proj)
        {
            return Path.Combine(Path.Combine(Globals.PROJECT_FILES_DIR, proj.Name), "WordCount");
        }

        private static string GetFile(InSiteProject proj, string page, string ext)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(page));
            return Path.Combine(GetDir(proj), BitConverter.ToString(hash).Replace("-", "") + ext);
        }

        /// <summary>
        /// Counts the words of one page (title, meta description and keywords, alt texts and body)
        /// and its phrases of up to MaxKeyPhraseLength words, then stores both. Words shorter than
        /// WordCountThreshold, pure numbers and words with digits count only when the project
        /// includes them; meta text only with WordCountIncludeMeta. Phrases take words of at least
        /// MinDensityWordLen letters.
        /// </summary>
        public static void CountWords(InSiteProject proj, string page, string html)
        {
            SortedList<string, WordCount> words = new SortedList<string, WordCount>();
            SortedList<string, WordCount> phrases = new SortedList<string, WordCount>();

            List<KeyValuePair<string, WordLocation>> texts = new List<KeyValuePair<string, WordLocation>>();
            foreach (Match m in Regex.Matches(html, "<title[^>]*>(.*?)</title>", OPT))
                texts.Add(new KeyValuePair<string, WordLocation>(m.Groups[1].Value, WordLocation.Title));
            foreach (Match m in Regex.Matches(html, @"<[a-z][^>]*>", OPT))
            {
                string alt = Attribute(m.Value, "alt");
                if (alt != null)
                    texts.Add(new KeyValuePair<string, WordLocation>(alt, WordLocation.Alt));
                if (!m.Value.ToLower().StartsWith("<meta"))
                    continue;
                string name = (Attribute(m.Value, "name") ?? string.Empty).ToLower();
                string content = Attribute(m.Value, "content") ?? string.Empty;
                if (name == "description")
                    texts.Add(new KeyValuePair<string, WordLocation>(content, WordLocation.MetaDescription));
                else if (name == "keywords")
                    texts.Add(new KeyValuePair<string, WordLocation>(content, WordLocation.MetaKeywords));
            }
            Match body = Regex.Match(html, "<body[^>]*>(.*)</body>", OPT);
            string text = body.Success ? body.Groups[1].Value : Regex.Replace(html, "<head[^>]*>.*?</head>", " ", OPT);
            text = Regex.Replace(text, "<script.*?</script>|<style.*?</style>|<!--.*?-->", " ", OPT);
            texts.Add(new KeyValuePair<string, WordLocation>(Regex.Replace(text, "<[^>]*>", " "), WordLocation.Body));

            foreach (KeyValuePair<string, WordLocation> t in texts)
            {
                bool meta = t.Value == WordLocation.MetaDescription || t.Value == WordLocation.MetaKeywords;
                List<string> tokens = new List<string>();
                foreach (Match m in Regex.Matches(HttpUtility.HtmlDecode(t.Key), @"[\p{L}\p{Nd}]+('[\p{L}\p{Nd}]+)*"))
                    tokens.Add(m.Value.ToLower());

                for (int i = 0; i < tokens.Count; i++)
                {
                    string w = tokens[i];
                    bool number = Regex.IsMatch(w, @"^\p{Nd}+$");
                    bool mixed = !number && Regex.IsMatch(w, @"\p{Nd}");
                    if (w.Length >= proj.WordCountThreshold && (!meta || proj.WordCountIncludeMeta)
                        && (!number || proj.WordCountIncludeNumbers) && (!mixed || proj.WordCountIncludeMixed))
                        Add(words, w, t.Value);

                    string phrase = string.Empty;
                    for (int n = 0; n < proj.MaxKeyPhraseLength && i + n < tokens.Count && tokens[i + n].Length >= proj.MinDensityWordLen; n++)
                    {
                        phrase += (n > 0 ? " " : string.Empty) + tokens[i + n];
                        Add(phrases, phrase, t.Value);
                    }
                }
            }

            Directory.CreateDirectory(GetDir(proj));
            Write(GetFile(proj, page, WORDS_EXT), page, words.Values);
            Write(GetFile(proj, page, PHRASES_EXT), page, phrases.Values);
        }

        private static string Attribute(string tag, string name)
        {
            Match m = Regex.Match(tag, @"\s" + name + @"\s*=\s*(""([^""]*)""|'([^']*)'|([^\s>]+))", OPT);
            if (!m.Success)
                return null;
            return m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
        }

        private static void Add(SortedList<string, WordCount> list, string word, WordLocation loc)
        {
            if (list.ContainsKey(word))
                list[word].Add(1, loc);
            else
                list.Add(word, new WordCount(word, loc, 1));
        }

        private static void Write(string filename, string page, IList<WordCount> counts)
        {
            StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8);
            sw.WriteLine(page);
            foreach (WordCount wc in counts)
                sw.WriteLine(wc.Word + "|" + (int)wc.Location + "|" + wc.Count);
            sw.Close();
        }

        private static WordCount[] Read(string filename)
        {
            List<WordCount> counts = new List<WordCount>();
            if (File.Exists(filename))
            {
                string[] lines = File.ReadAllLines(filename, Encoding.UTF8);
                for (int i = 1; i < lines.Length; i++)
                {
                    string[] v = lines[i].Split('|');
                    counts.Add(new WordCount(v[0], (WordLocation)int.Parse(v[1]), int.Parse(v[2])));
                }
            }
            return counts.ToArray();
        }

        public static WordCount[] LoadWords(InSiteProject proj, string page)
        {
            return Read(GetFile(proj, page, WORDS_EXT));
        }

        public static WordCount[] LoadPhrases(InSiteProject proj, string page)
        {
            return Read(GetFile(proj, page, PHRASES_EXT));
        }

        /// <summary>
        /// The pages that have stored counts, in URL order.
        /// </summary>
        public static string[] GetURLs(InSiteProject proj)
        {
            List<string> urls = new List<string>();
            if (Directory.Exists(GetDir(proj)))
                foreach (string f in Directory.GetFiles(GetDir(proj), "*" + WORDS_EXT))
                    using (StreamReader sr = new StreamReader(f, Encoding.UTF8))
                        urls.Add(sr.ReadLine());
            urls.Sort();
            return urls.ToArray();
        }

        public static void DeleteWordCountPage(string page, InSiteProject proj)
        {
            File.Delete(GetFile(proj, page, WORDS_EXT));
            File.Delete(GetFile(proj, page, PHRASES_EXT));
        }

        public static void ClearWordCountData(InSiteProject proj)
        {
            if (Directory.Exists(GetDir(proj)))
                Directory.Delete(GetDir(proj), true);
        }
    }
}
