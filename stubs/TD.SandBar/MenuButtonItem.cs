// Stand-in for TD.SandBar.MenuButtonItem (not in the tree): an entry of a DropDownMenuItem's menu.
using System.Windows.Forms;

namespace TD.SandBar
{
    public class MenuButtonItem : ToolbarItemBase
    {
        public MenuButtonItem() : base(new ToolStripMenuItem()) { }
    }
}
