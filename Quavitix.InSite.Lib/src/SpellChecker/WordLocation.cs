using System;

namespace Quavitix.InSite.SpellChecker
{
    /// <summary>
    /// Where on a page a word or phrase was found; one word can carry several places.
    /// </summary>
    [Flags]
    public enum WordLocation { Body = 1, Alt = 2, MetaDescription = 4, MetaKeywords = 8, Title = 16 }
}
