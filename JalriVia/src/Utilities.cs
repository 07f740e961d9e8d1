using System;
using System.Threading;

namespace JalriVia {
    public class Utilities {
        /// <summary>
        /// True when the exception, or one it wraps, is a thread abort (a stopped crawl or report).
        /// </summary>
        public static bool CheckForThreadAbort(Exception e) {
            for (; e != null; e = e.InnerException)
                if (e is ThreadAbortException)
                    return true;
            return false;
        }
    }
}
