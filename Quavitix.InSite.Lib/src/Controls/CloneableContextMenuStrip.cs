using System.ComponentModel;
using System.Windows.Forms;

namespace Quavitix.Controls
{
    /// <summary>
    /// A context menu that holds CloneableToolStripMenuItems shared with other menus.
    /// </summary>
    public class CloneableContextMenuStrip : ContextMenuStrip
    {
        public CloneableContextMenuStrip(IContainer container) : base(container)
        {
        }
    }
}
