// Stand-in for SteepValley.Windows.Forms.XPCaption (not in the tree): a label painted as a caption
// bar, a horizontal gradient from InactiveGradientHighColor to InactiveGradientLowColor, its text in
// InactiveTextColor (ForeColor when that is not set). AllowActive is kept; the bar always shows
// its inactive colours.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SteepValley.Windows.Forms
{
    public class XPCaption : Label
    {
        Color high = SystemColors.InactiveCaption, low = SystemColors.InactiveCaption, textColor;

        public XPCaption() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        public bool AllowActive { get; set; } = true;
        public Color InactiveGradientHighColor { get => high; set { high = value; Invalidate(); } }
        public Color InactiveGradientLowColor { get => low; set { low = value; Invalidate(); } }
        public Color InactiveTextColor { get => textColor; set { textColor = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0) return;
            using (var brush = new LinearGradientBrush(r, high, low, LinearGradientMode.Horizontal))
                e.Graphics.FillRectangle(brush, r);
            TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine
                | ((int)TextAlign >= 0x100 ? TextFormatFlags.Bottom : (int)TextAlign >= 0x10 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Top)
                | (((int)TextAlign & 0x444) != 0 ? TextFormatFlags.Right : ((int)TextAlign & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
            if (!UseMnemonic) flags |= TextFormatFlags.NoPrefix;
            TextRenderer.DrawText(e.Graphics, Text, Font, r, textColor.IsEmpty ? ForeColor : textColor, flags);
        }
    }
}
