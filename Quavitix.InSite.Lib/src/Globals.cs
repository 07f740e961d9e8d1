/*
 * Central constants for the library: per-user folder paths built from the application data folder,
 * default file and folder names, command-line switch strings, numeric error codes and the encoding
 * used for reports. The folder paths are recomputed on every read, so they follow whichever user
 * runs the process.
 */
using System;
using System.Text;

using System.IO;

namespace Quavitix.InSite.Lib
{
    public class Globals
    {
        public static string COMMON_APP_DIR
        {
            // Ends with a directory separator; callers may add file names directly or through Path.Combine.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Quavitix InSite") + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// Path.Combine accepts the trailing separator left by COMMON_APP_DIR without doubling it.
        /// The result has no trailing separator, so add file names with Path.Combine rather than by
        /// concatenation.
        /// </summary>
        public static string PROJECT_FILES_DIR
        {
            get
            {
                return Path.Combine(Globals.COMMON_APP_DIR, "Project Data");
            }
        }

        public const string DICT_DEFAULT = "English";
        public const string MASTER_PROJ = "Master.proj";
        public const string DICT_DIR = "Dictionaries";
		public const string DICT_EXT = ".dic";
        /// <summary>
        /// Always a backslash, independent of the Path.DirectorySeparatorChar used in
        /// COMMON_APP_DIR.
        /// </summary>
        public const string PATH_SEPERATOR = "\\";
        public const string URL_PATH_SEPERATOR = "/";
        public const string REPORT_PATH = "Reports";
        public const string REPORT_DEFAULT = "InSiteReport.html";
        public const string REPORT_NAME = "Report";
        public const string HELP_FILE = "QuavitixInSite.chm";
        public const string HTML_ESC_FILE = "htmlescape.esc";
        /// <summary>
        /// Switches ending in '=' are prefixes with a value written straight after them; the others
        /// carry no '='.
        /// </summary>
        public const string CL_OUTPUTTYPE = "-outtype=";
        public const string CL_OUTPUTFILE = "-output=";
        public const string CL_SPELLING = "-spelling";
        public const string CL_LINKERRORS = "-linkerrors";
        public const string CL_LINKSUMMARY = "-linksummary";
        public const string CL_PAGESUMMARY = "-pagesummary";
        public const string CL_WORDCOUNT = "-wordcount";
        public const string CL_WORDCOUNTBYWORD = "-wordcountbyword";
        public const string CL_WORDCOUNTBYPAGE = "-wordcountbypage";
        public const string CL_WORDDENSITY = "-worddensity";
        public const string CL_PROJECT = "-project=";
        public const string CL_ZIP = "-zip";
        public const int E_NOT_REGISTERED = 1;
        public const int E_REPORT_ENG = 2;
        public const int E_CRAWLER = 3;

        /// <summary>
        /// With ASCII, characters outside the 0-127 range are replaced by '?' when text is encoded.
        /// </summary>
        public static Encoding REPORT_ENCODING
        {
            get
            {
                return Encoding.ASCII;
            }
        }
    }
}
