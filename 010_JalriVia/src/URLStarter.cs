using System;
using System.Diagnostics;

namespace JalriVia {
    /// <summary>
    /// Opens a URL or file with the program the system has for it (off Windows through xdg-open: Mono
    /// would try to run a file itself).
    /// </summary>
    public class URLStarter {
        public static void RunURL(string url) {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + url + "\"");
            else
                Process.Start(url);
        }
    }
}
