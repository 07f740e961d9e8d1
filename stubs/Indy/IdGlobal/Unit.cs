// Stand-in for the two routines of Indy's IdGlobal unit (not in the tree) that the tree's
// IdFTP.Unit calls.
using System;

namespace IdGlobal
{
    public class Unit
    {
        // 1-based position of ASubStr in AStr, 0 when absent.
        public static Func<string, string, int> IndyPos = (ASubStr, AStr) => (AStr ?? "").IndexOf(ASubStr, StringComparison.Ordinal) + 1;

        // Returns the text before the first ADelim (all of it when there is none); with ADelete the
        // returned text and the delimiter are removed from AInput.
        public static string Fetch(ref string AInput, string ADelim, bool ADelete, bool ACaseSensitive)
        {
            string input = AInput ?? "";
            int i = input.IndexOf(ADelim, ACaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            string result = i < 0 ? input : input.Substring(0, i);
            if (ADelete) AInput = i < 0 ? "" : input.Substring(i + ADelim.Length);
            return result;
        }
    }
}
