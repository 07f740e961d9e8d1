// Stand-in for SteepValley.Windows.Forms.XPLinkedLabelIcon (not in the tree): a link label with an
// icon to the left of its text; LinkClicked carries plain EventArgs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SteepValley.Windows.Forms
{
    public class XPLinkedLabelIcon : Control
    {
        public delegate void LinkClickedEventHandler(object sender, EventArgs e);

        readonly LinkLabel link = new LinkLabel { Dock = DockStyle.Fill };
        readonly PictureBox picture = new PictureBox { Dock = DockStyle.Left, Width = 20, SizeMode = PictureBoxSizeMode.CenterImage, Visible = false };
        Icon icon;

        public event LinkClickedEventHandler LinkClicked;

        public XPLinkedLabelIcon()
        {
            // Forms set a Transparent back colour on it (over gradient panels).
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Controls.Add(link);
            Controls.Add(picture);
            link.LinkClicked += (s, e) => LinkClicked?.Invoke(this, e);
        }

        public Icon Icon
        {
            get => icon;
            set { icon = value; picture.Image = value?.ToBitmap(); picture.Visible = value != null; }
        }

        public override string Text { get => link.Text; set => link.Text = value; }
        public LinkArea LinkArea { get => link.LinkArea; set => link.LinkArea = value; }
        public Color LinkColor { get => link.LinkColor; set => link.LinkColor = value; }
        public Color VisitedLinkColor { get => link.VisitedLinkColor; set => link.VisitedLinkColor = value; }
        public Color DisabledLinkColor { get => link.DisabledLinkColor; set => link.DisabledLinkColor = value; }
    }
}
