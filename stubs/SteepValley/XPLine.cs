// Stand-in for SteepValley.Windows.Forms.XPLine (not in the tree): a horizontal separator line in
// one of five looks; LineColor, when set, is its dark (or only) colour.
using System.Drawing;
using System.Windows.Forms;

namespace SteepValley.Windows.Forms
{
    public class XPLine : Control
    {
        public enum LineStyle { Etched, Raised, Sunken, ThreeDimensional, Unicolor }

        LineStyle appearance;
        Color lineColor;

        public XPLine() { SetStyle(ControlStyles.ResizeRedraw, true); Size = new Size(100, 2); }

        public LineStyle Appearance { get => appearance; set { appearance = value; Invalidate(); } }
        public Color LineColor { get => lineColor; set { lineColor = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color dark = lineColor.IsEmpty ? SystemColors.ControlDark : lineColor, light = SystemColors.ControlLightLight;
            int w = Width, y = (Height - 2) / 2;
            Graphics g = e.Graphics;
            if (appearance == LineStyle.Unicolor)
            {
                using (var b = new SolidBrush(dark)) g.FillRectangle(b, 0, y, w, 2);
                return;
            }
            Color top = appearance == LineStyle.Raised ? light : dark, bottom = appearance == LineStyle.Raised ? dark : light;
            if (appearance == LineStyle.ThreeDimensional) { top = SystemColors.ControlDarkDark; bottom = light; }
            using (var p = new Pen(top)) g.DrawLine(p, 0, y, w, y);
            using (var p = new Pen(bottom)) g.DrawLine(p, 0, y + 1, w, y + 1);
        }
    }
}
