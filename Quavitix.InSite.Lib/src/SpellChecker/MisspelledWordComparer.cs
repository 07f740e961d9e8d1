using GalriTix;
using JalriVia;

namespace Quavitix.InSite.SpellChecker
{
    /// <summary>
    /// Sorts MisspelledWord rows by page, word, error type or context (columns 0 to 3).
    /// </summary>
    public class MisspelledWordComparer : QuavitixListViewItemComparer
    {
        private bool isReport;

        public bool ReportMode
        {
            get { return isReport; }
            set { isReport = value; }
        }

        /// <summary>
        /// Report mode orders by page, then word, and ignores column and ascending. As in the
        /// other comparers, ascending set reverses the order.
        /// </summary>
        public override int Compare(object x, object y)
        {
            MisspelledWord a = (MisspelledWord)x;
            MisspelledWord b = (MisspelledWord)y;
            int result = 0;

            if (isReport)
            {
                result = a.Page.CompareTo(b.Page);
                return result != 0 ? result : a.Word.CompareTo(b.Word);
            }

            switch (column)
            {
                case 0: result = a.Page.CompareTo(b.Page); break;
                case 1: result = a.Word.CompareTo(b.Word); break;
                case 2: result = MisspelledWord.WordErrorString(a.Type).CompareTo(MisspelledWord.WordErrorString(b.Type)); break;
                case 3: result = a.Context.CompareTo(b.Context); break;
            }

            return ascending ? -result : result;
        }
    }
}
