// Stand-in for TD.SandBar.DropDownMenuItem (not in the tree): a toolbar button that opens a menu
// of MenuButtonItems (Items); Show opens it by code.
using System.Windows.Forms;

namespace TD.SandBar
{
    public class DropDownMenuItem : ToolbarItemBase
    {
        public DropDownMenuItem() : base(new ToolStripDropDownButton()) { Items = new ToolbarItemCollection(((ToolStripDropDownButton)Item).DropDownItems); }

        public ToolbarItemCollection Items { get; }

        public void Show() => ((ToolStripDropDownButton)Item).ShowDropDown();
    }
}
