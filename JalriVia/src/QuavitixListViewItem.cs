using System.Windows.Forms;

namespace JalriVia {
    /// <summary>
    /// A list view row that knows the result object it shows.
    /// </summary>
    public class QuavitixListViewItem : ListViewItem {
        private QuavitixListViewable parent;

        public QuavitixListViewItem(string[] items) : base(items) {
        }

        public QuavitixListViewable QuavitixParent {
            get { return parent; }
            set { parent = value; }
        }
    }
}
