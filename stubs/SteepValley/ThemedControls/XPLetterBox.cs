// Stand-in for SteepValley.Windows.Forms.ThemedControls.XPLetterBox (not in the tree): a box with a
// header strip (HeaderText), a body shaded from TopBodyColor to BottomBodyColor and a footer strip,
// coloured by ThemeFormat. The child controls lie on the body.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SteepValley.Windows.Forms.ThemedControls
{
    public class XPLetterBox : Panel
    {
        const int HeaderHeight = 32, FooterHeight = 8;
        string headerText = "";

        public XPLetterBox() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        public ThemeStyle Theme { get; set; } = ThemeStyle.Luna;
        public ThemeFormat ThemeFormat { get; } = new ThemeFormat();
        public string HeaderText { get => headerText; set { headerText = value; Invalidate(); } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            if (r.Height <= HeaderHeight + FooterHeight || r.Width <= 0) return;
            using (var b = new LinearGradientBrush(r, ThemeFormat.TopBodyColor, ThemeFormat.BottomBodyColor, LinearGradientMode.Vertical))
                g.FillRectangle(b, r);
            using (var b = new SolidBrush(ThemeFormat.HeaderColor)) g.FillRectangle(b, 0, 0, r.Width, HeaderHeight);
            using (var b = new SolidBrush(ThemeFormat.FooterColor)) g.FillRectangle(b, 0, r.Height - FooterHeight, r.Width, FooterHeight);
            TextRenderer.DrawText(g, headerText, ThemeFormat.HeaderTextFont, new Rectangle(8, 0, r.Width - 8, HeaderHeight), ThemeFormat.HeaderTextColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
        }
    }
}
