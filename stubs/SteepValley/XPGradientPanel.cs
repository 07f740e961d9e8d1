// Stand-in for SteepValley.Windows.Forms.XPGradientPanel (not in the tree): a panel painted with a
// linear gradient from StartColor to EndColor, with an optional watermark image in its
// bottom-right corner.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SteepValley.Windows.Forms
{
    public class XPGradientPanel : Panel
    {
        Color startColor, endColor;
        LinearGradientMode gradient;
        Image watermark;
        Size watermarkSize;

        public XPGradientPanel() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        public Color StartColor { get => startColor; set { startColor = value; Invalidate(); } }
        public Color EndColor { get => endColor; set { endColor = value; Invalidate(); } }
        public LinearGradientMode Gradient { get => gradient; set { gradient = value; Invalidate(); } }
        public Image Watermark { get => watermark; set { watermark = value; Invalidate(); } }
        public Size WatermarkSize { get => watermarkSize; set { watermarkSize = value; Invalidate(); } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0) return;
            using (var brush = new LinearGradientBrush(r, startColor.IsEmpty ? BackColor : startColor, endColor.IsEmpty ? BackColor : endColor, gradient))
                e.Graphics.FillRectangle(brush, r);
            if (watermark == null) return;
            Size s = watermarkSize.IsEmpty ? watermark.Size : watermarkSize;
            e.Graphics.DrawImage(watermark, r.Right - s.Width, r.Bottom - s.Height, s.Width, s.Height);
        }
    }
}
