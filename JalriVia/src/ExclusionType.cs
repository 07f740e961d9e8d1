namespace JalriVia {
    /// <summary>
    /// Path: a URL prefix; Regex: a pattern (written "REGEX:"); NameOnly: a page or folder name
    /// wherever it appears (written "NAME:").
    /// </summary>
    public enum ExclusionType { Path, Regex, NameOnly };
}
