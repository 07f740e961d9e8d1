// Stand-in for SteepValley.Windows.Forms.ThemedControls.XPTaskBox (not in the tree): a task-pane
// box, a header strip with Icon and Text above a body in ThemeFormat.BodyColor that holds the
// child controls. Theme is the desktop theme, Luna unless set.
using System.Drawing;
using System.Windows.Forms;

namespace SteepValley.Windows.Forms.ThemedControls
{
    public class XPTaskBox : Panel
    {
        const int HeaderHeight = 25;
        Icon icon;

        public XPTaskBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Padding = new Padding(0, HeaderHeight, 0, 0);
        }

        public ThemeStyle Theme { get; set; } = ThemeStyle.Luna;
        public ThemeFormat ThemeFormat { get; } = new ThemeFormat();
        public Icon Icon { get => icon; set { icon = value; Invalidate(); } }

        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (var b = new SolidBrush(ThemeFormat.BodyColor)) g.FillRectangle(b, ClientRectangle);
            using (var b = new SolidBrush(ThemeFormat.HeaderColor)) g.FillRectangle(b, 0, 0, Width, HeaderHeight);
            int x = 6;
            if (icon != null) { g.DrawIcon(icon, new Rectangle(x, (HeaderHeight - 16) / 2, 16, 16)); x += 20; }
            TextRenderer.DrawText(g, Text, ThemeFormat.HeaderTextFont, new Rectangle(x, 0, Width - x, HeaderHeight), ThemeFormat.HeaderTextColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
        }
    }
}
