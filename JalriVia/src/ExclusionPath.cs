namespace JalriVia {
    /// <summary>
    /// One excluded URL of a project, stored in the "Exclude=" line as ToString gives it.
    /// </summary>
    public class ExclusionPath {
        private const string REGEX_KEY = "REGEX:";
        private const string NAME_KEY = "NAME:";

        private string path;
        private ExclusionType type;

        public ExclusionPath(string path, ExclusionType type) {
            this.path = path;
            this.type = type;
        }

        public string Path {
            get { return path; }
        }

        public ExclusionType ExcludeType {
            get { return type; }
        }

        /// <summary>
        /// Reads a plain prefix (as version 1 projects hold), "REGEX:pattern" or "NAME:name".
        /// </summary>
        public static ExclusionPath FromString(string s) {
            if (s.StartsWith(REGEX_KEY))
                return new ExclusionPath(s.Substring(REGEX_KEY.Length), ExclusionType.Regex);
            if (s.StartsWith(NAME_KEY))
                return new ExclusionPath(s.Substring(NAME_KEY.Length), ExclusionType.NameOnly);
            return new ExclusionPath(s, ExclusionType.Path);
        }

        public override string ToString() {
            if (type == ExclusionType.Regex)
                return REGEX_KEY + path;
            if (type == ExclusionType.NameOnly)
                return NAME_KEY + path;
            return path;
        }
    }
}
