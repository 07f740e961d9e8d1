using System.Diagnostics;

namespace JalriVia {
    /// <summary>
    /// Opens a URL or file with the program the system has for it.
    /// </summary>
    public class URLStarter {
        public static void RunURL(string url) {
            // Off Windows the shell would try to run a file such as a report itself.
            if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
                Process.Start("xdg-open", "\"" + url + "\"");
            else
                Process.Start(url);
        }
    }
}
