using System.Diagnostics;

namespace JalriVia {
    /// <summary>
    /// Opens a URL or file with the program the system has for it.
    /// </summary>
    public class URLStarter {
        public static void RunURL(string url) {
            Process.Start(url);
        }
    }
}
