namespace Quavitix.Controls
{
    /// <summary>
    /// The column a plain list view is sorted on, and its direction.
    /// </summary>
    public class SortInfo
    {
        private int column;
        private bool ascending;

        public SortInfo(int column, bool ascending)
        {
            this.column = column;
            this.ascending = ascending;
        }

        public int Column
        {
            get { return column; }
            set { column = value; }
        }

        public bool Ascending
        {
            get { return ascending; }
            set { ascending = value; }
        }
    }
}
