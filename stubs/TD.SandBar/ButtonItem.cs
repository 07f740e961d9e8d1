// Stand-in for TD.SandBar.ButtonItem (not in the tree): a toolbar button.
using System.Windows.Forms;

namespace TD.SandBar
{
    public class ButtonItem : ToolbarItemBase
    {
        public ButtonItem() : base(new ToolStripButton()) { }
    }
}
