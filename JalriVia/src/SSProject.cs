/*
 * Keeps a project's name, dictionary language, root URL, excluded URLs and password sites, and
 * tracks whether they changed since the last load or save. Setters and AddExcludedURL mark the
 * project modified, and a successful WriteProject or ReadProject clears that mark. The file stores
 * one UTF-8 line per value, each starting with a field prefix.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;

namespace JalriVia {
    public class SSProject {

        #region Members
        /// <summary>
        /// No prefix begins another, so ReadProject's checks could run in any order.
        /// </summary>
        private const string F_ROOT_URL = "RootURL=";
        private const string F_LANG = "Language=";
        private const string F_PASS = "Password=";
        private const string F_EXCLUDE = "Exclude=";
        private const string F_NAME = "Name=";

        private string name;
        private string language;
        private string rootURL;
        private ArrayList exclude;
        private PassSite[] passwords;
        private bool modified;
        #endregion

        public SSProject() {
            name = "Default";
            language = Globals.DICT_DEFAULT;
            exclude = new ArrayList();
            passwords = new PassSite[0];
            modified = false;
        }

        public string Name {
            get { return name; }
            set { name = value; modified = true; }
        }

        public string Language {
            get { return language; }
            set {
                // Only a differing value marks the project modified. The Name, ExcludedURLs and
                // Passwords setters mark it on every assignment.
                if (language != value) {
                    language = value;
                    modified = true;
                }
            }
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

        public ArrayList ExcludedURLs {
            // Returns the live list, so items added through it leave the modified flag unchanged.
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

        #region Load and save
        /// <summary>
        /// Name is not written, because ReadProject takes it from the file name. Any exception
        /// returns false and leaves the modified flag as it was.
        /// </summary>
        public bool WriteProject(string filename) {
            try {
                StreamWriter sw = new StreamWriter(filename , false, Encoding.UTF8);
                sw.WriteLine(F_LANG + Language);
                sw.WriteLine(F_ROOT_URL + RootURL);
                foreach (PassSite ps in passwords)
                    sw.WriteLine(F_PASS + ps.Serialize());
                foreach (string url in exclude)
                    sw.WriteLine(F_EXCLUDE + url);
                sw.Close();
                modified = false;
                return true;
            }
            catch {
                return false;
            }
        }

        public void AddExcludedURL(string url) {
            if (url != string.Empty)
            {
                exclude.Add(url);
                modified = true;
            }
        }

        /// <summary>
        /// Lines without a known prefix are skipped. Excluded URLs are appended to the current
        /// list, while passwords replace the old array. If an exception occurs, for example from a
        /// password line with fewer than three segments, fields already read keep their new values
        /// and false is returned.
        /// </summary>
        public bool ReadProject(string filename) {
            try {
                ArrayList list = new ArrayList();
                StreamReader sr = new StreamReader(filename , Encoding.UTF8);
                string line;
                while ((line = sr.ReadLine()) != null) {
                    if (line.StartsWith(F_LANG))
                        Language = line.Substring(F_LANG.Length);
                    else if (line.StartsWith(F_ROOT_URL))
                        RootURL = line.Substring(F_ROOT_URL.Length);
                    else if (line.StartsWith(F_PASS))
                        list.Add(new PassSite(line.Substring(F_PASS.Length)));
                    else if (line.StartsWith(F_EXCLUDE))
                        exclude.Add(line.Substring(F_EXCLUDE.Length));
                }

                sr.Close();

                // Setting Passwords and Name marks the project modified, so the flag is cleared
                // afterwards. A file at projects/site.txt gets the name site.
                Passwords = (PassSite[])list.ToArray(typeof(PassSite));
                Name = Path.GetFileNameWithoutExtension(filename);
                modified = false;
                return true;
            }
            catch {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Accepts letters, digits, separator characters such as space, and control characters. For
        /// example, 'a', '7' and ' ' pass, while '.' and '/' do not.
        /// </summary>
        public static bool IsValidProjNameChar(char c) {
            if (char.IsLetterOrDigit(c) || char.IsSeparator(c) || char.IsControl(c))
                return true;
            else
                return false;
        }

    }
}
