// Stand-in for TD.SandBar.DropDownMenuItem (not in the tree): a toolbar button that opens a menu
// of MenuButtonItems (Items); Show opens it by code.
using System.Windows.Forms;

namespace TD.SandBar
{
    public class DropDownMenuItem : ToolbarItemBase
    {
        public DropDownMenuItem() : base(new ToolStripDropDownButton()) { Items = new ToolbarItemCollection(((ToolStripDropDownButton)Item).DropDownItems); }

        public ToolbarItemCollection Items { get; }

        // Opened once the click that asks for it is done: Mono's ToolStripButton closes its strip's
        // drop-downs after its Click handlers have run.
        public void Show() => Item.Owner.BeginInvoke((MethodInvoker)((ToolStripDropDownButton)Item).ShowDropDown);
    }
}
