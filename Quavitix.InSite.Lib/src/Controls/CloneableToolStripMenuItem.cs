using System;
using System.Windows.Forms;

namespace Quavitix.Controls
{
    /// <summary>
    /// A menu item whose Clone, placed in another menu, keeps its text, state and Click handlers.
    /// </summary>
    public class CloneableToolStripMenuItem : ToolStripMenuItem
    {
        private EventHandler click;

        public new event EventHandler Click
        {
            add { click += value; base.Click += value; }
            remove { click -= value; base.Click -= value; }
        }

        public ToolStripItem Clone()
        {
            CloneableToolStripMenuItem item = new CloneableToolStripMenuItem();
            item.Text = this.Text;
            item.Enabled = this.Enabled;
            if (click != null)
                item.Click += click;
            return item;
        }
    }
}
