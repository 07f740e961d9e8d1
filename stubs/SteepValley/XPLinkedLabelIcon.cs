// Stand-in for SteepValley.Windows.Forms.XPLinkedLabelIcon (not in the tree): a link label with an
// icon drawn to the left of its text; LinkClicked carries plain EventArgs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SteepValley.Windows.Forms
{
    public class XPLinkedLabelIcon : LinkLabel
    {
        public delegate void LinkClickedEventHandler(object sender, EventArgs e);

        Icon icon;

        public new event LinkClickedEventHandler LinkClicked;

        public Icon Icon
        {
            get => icon;
            set { icon = value; Padding = new Padding(value == null ? 0 : 18, 0, 0, 0); Invalidate(); }
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            LinkClicked?.Invoke(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (icon != null) e.Graphics.DrawIcon(icon, new Rectangle(0, (Height - 16) / 2, 16, 16));
        }
    }
}
