using System;
using System.Collections.Generic;
using GalriTix;

namespace Quavitix.InSite.SpellChecker.DictionaryLib
{
    /// <summary>
    /// A language's word list, loaded from DictionaryFile, that offers spelling suggestions.
    /// </summary>
    public class WordDictionary
    {
        private const string LETTERS = "abcdefghijklmnopqrstuvwxyz";

        private string dictionaryFile;
        private Dictionary dict;

        public string DictionaryFile
        {
            get { return dictionaryFile; }
            set { dictionaryFile = value; }
        }

        public void Initialize()
        {
            dict = new Dictionary();
            if (!dict.Load(dictionaryFile))
                throw new Exception("Unable to open dictionary file.");
        }

        /// <summary>
        /// Known words one edit (a letter removed, swapped, changed or added) away, then two edits
        /// away, at most max of them. A capitalised word gets capitalised suggestions.
        /// </summary>
        public string[] Suggest(string word, int max)
        {
            List<string> found = new List<string>();
            string w = word.ToLower();
            List<string> edits = Edits(w);

            foreach (string e in edits)
                Take(e, w, found, max);
            foreach (string e in edits)
                foreach (string e2 in Edits(e))
                    if (found.Count < max)
                        Take(e2, w, found, max);

            if (word.Length > 0 && Char.IsUpper(word[0]))
                for (int i = 0; i < found.Count; i++)
                    found[i] = Char.ToUpper(found[i][0]) + found[i].Substring(1);
            return found.ToArray();
        }

        private void Take(string candidate, string word, List<string> found, int max)
        {
            if (found.Count < max && candidate.Length > 0 && candidate != word
                && !found.Contains(candidate) && dict.IsWord(candidate, false))
                found.Add(candidate);
        }

        private static List<string> Edits(string w)
        {
            List<string> edits = new List<string>();
            for (int i = 0; i < w.Length; i++)
                edits.Add(w.Remove(i, 1));
            for (int i = 0; i < w.Length - 1; i++)
                edits.Add(w.Substring(0, i) + w[i + 1] + w[i] + w.Substring(i + 2));
            for (int i = 0; i < w.Length; i++)
                foreach (char c in LETTERS)
                    edits.Add(w.Substring(0, i) + c + w.Substring(i + 1));
            for (int i = 0; i <= w.Length; i++)
                foreach (char c in LETTERS)
                    edits.Add(w.Insert(i, c.ToString()));
            return edits;
        }
    }
}
