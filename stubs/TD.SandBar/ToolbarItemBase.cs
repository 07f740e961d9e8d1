// Stand-in for TD.SandBar.ToolbarItemBase (not in the tree): a toolbar or menu item of the
// SandBar stand-ins, over a Windows Forms ToolStripItem.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
    public abstract class ToolbarItemBase : Component
    {
        internal readonly ToolStripItem Item;

        protected ToolbarItemBase(ToolStripItem item)
        {
            Item = item;
            item.Click += (s, e) => Activate?.Invoke(this, e);
        }

        public event EventHandler Activate;

        public bool Enabled { get => Item.Enabled; set => Item.Enabled = value; }
        public bool Visible { get => Item.Available; set => Item.Available = value; }
        public string Text { get => Item.Text; set => Item.Text = value; }
        public string ToolTipText { get => Item.ToolTipText; set => Item.ToolTipText = value; }
        public Image Image { get => Item.Image; set => Item.Image = value; }
    }
}
