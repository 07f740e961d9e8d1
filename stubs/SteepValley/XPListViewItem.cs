// Stand-in for SteepValley.Windows.Forms.XPListViewItem (not in the tree): a list item that may
// name the GroupIndex of the XPListViewGroup it belongs to (-1: none).
using System.Windows.Forms;

namespace SteepValley.Windows.Forms
{
    public class XPListViewItem : ListViewItem
    {
        public XPListViewItem(string text, int imageIndex) : this(text, imageIndex, -1) { }

        public XPListViewItem(string text, int imageIndex, int groupIndex) : base(text, imageIndex) { GroupIndex = groupIndex; }

        public int GroupIndex { get; set; }
    }
}
