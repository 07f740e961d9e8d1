using System;
using System.Collections;
using System.Windows.Forms;

namespace Quavitix.Controls
{
    /// <summary>
    /// Sorts the rows of a plain ListView by the text of SortColumn; none until a column is set.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private SortInfo sortColumn = new SortInfo(-1, true);

        public SortInfo SortColumn
        {
            get { return sortColumn; }
            set { sortColumn = value; }
        }

        public int Compare(object x, object y)
        {
            ListViewItem a = (ListViewItem)x;
            ListViewItem b = (ListViewItem)y;
            int c = sortColumn.Column;
            if (c < 0 || c >= a.SubItems.Count || c >= b.SubItems.Count)
                return 0;
            int result = string.Compare(a.SubItems[c].Text, b.SubItems[c].Text, StringComparison.CurrentCultureIgnoreCase);
            return sortColumn.Ascending ? result : -result;
        }
    }
}
