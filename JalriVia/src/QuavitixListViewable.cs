namespace JalriVia {
    /// <summary>
    /// A result row that a Quavitix list view shows; Checked is kept in step with its list item.
    /// </summary>
    public abstract class QuavitixListViewable {
        private bool isChecked;

        public bool Checked {
            get { return isChecked; }
            set { isChecked = value; }
        }

        public abstract QuavitixListViewItem ToListViewItem();
    }
}
