/*
 * Holds one site's credentials, password mode and URL, and converts them to and from a single
 * '|'-separated line, which SSProject uses to store each site in its project file.
 */
using System;

namespace JalriVia {
    public enum PasswordMode { POST, HTTP };

    public class PassSite {
        private const char SPLITTER = '|';
        public const char CREDENTIAL_SEPERATOR = ':';

        public static char Seperator {
            get { return SPLITTER; }
        }
        private string credentials;
        private PasswordMode mode;
        private string url;

        public PassSite(string credentials, PasswordMode mode, string url) {
            this.url = url;
            this.mode = mode;
            this.credentials = credentials;
        }

        /// <summary>
        /// Expects url|mode|credentials, so "site|HTTP|user:pw" gives URL "site", HTTP mode and
        /// credentials "user:pw". Fewer than three segments makes the indexing throw, and any
        /// segments after the third are ignored.
        /// </summary>
        public PassSite(string serialized) {
            string[] segments = serialized.Split(SPLITTER);
            url = segments[0];
            // Only the exact text HTTP selects HTTP. Any other mode text, POST included, becomes
            // POST.
            if (segments[1] == PasswordMode.HTTP.ToString())
                mode = PasswordMode.HTTP;
            else
                mode = PasswordMode.POST;
            credentials = segments[2];
        }

        public string Serialize() {
            // Mode is written by its enum name, which the parsing constructor reads back.
            return URL + SPLITTER + Mode + SPLITTER + Credentials;
        }

        public string Credentials {
            get { return credentials; }
        }

        public PasswordMode Mode {
            get { return mode; }
        }

        public string URL {
            get { return url; }
        }

        override public string ToString() {
            return URL + SPLITTER + Mode + SPLITTER + Credentials;
        }
    }
}
