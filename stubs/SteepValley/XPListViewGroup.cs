// Stand-in for SteepValley.Windows.Forms.XPListViewGroup (not in the tree): a named item group of
// XPListView, over a Windows Forms ListViewGroup.
using System.Windows.Forms;

namespace SteepValley.Windows.Forms
{
    public class XPListViewGroup
    {
        internal readonly ListViewGroup Group = new ListViewGroup();

        public XPListViewGroup() { }

        public XPListViewGroup(string text, int index) { GroupText = text; GroupIndex = index; }

        public string GroupText { get => Group.Header; set => Group.Header = value; }
        public int GroupIndex { get; set; }
    }
}
