// Stand-in for the item lists of the SandBar stand-ins (not in the tree).
using System.Windows.Forms;

namespace TD.SandBar
{
    public class ToolbarItemCollection
    {
        readonly ToolStripItemCollection items;

        internal ToolbarItemCollection(ToolStripItemCollection items) { this.items = items; }

        public void Add(ToolbarItemBase item) => items.Add(item.Item);

        public void AddRange(ToolbarItemBase[] range)
        {
            foreach (ToolbarItemBase item in range) Add(item);
        }
    }
}
