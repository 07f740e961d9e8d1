using System.Collections;

namespace JalriVia {
    /// <summary>
    /// Compares two QuavitixListViewable objects by the column the list view sorts on.
    /// </summary>
    public abstract class QuavitixListViewItemComparer : IComparer {
        protected int column;
        protected bool ascending;

        public int Column {
            get { return column; }
            set { column = value; }
        }

        public bool Ascending {
            get { return ascending; }
            set { ascending = value; }
        }

        public abstract int Compare(object x, object y);
    }
}
