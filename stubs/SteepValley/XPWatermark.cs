// Stand-in for SteepValley.Windows.Forms.XPWatermark (not in the tree): draws Image stretched over
// the control, faded to Opacity, with Gamma applied and the colours between TransparentColor.Low
// and TransparentColor.High left out.
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SteepValley.Windows.Forms
{
    public class XPWatermark : Control
    {
        public class ColorRange
        {
            public Color High, Low;
        }

        Image image;

        public XPWatermark() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        public Image Image { get => image; set { image = value; Invalidate(); } }
        public float Opacity { get; set; } = 1F;
        public float Gamma { get; set; } = 1F;
        public ColorRange TransparentColor { get; } = new ColorRange();

        protected override void OnPaint(PaintEventArgs e)
        {
            if (image == null) return;
            using (var attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(new ColorMatrix { Matrix33 = Opacity });
                if (Gamma > 0) attributes.SetGamma(Gamma);
                if (!TransparentColor.High.IsEmpty || !TransparentColor.Low.IsEmpty)
                    attributes.SetColorKey(TransparentColor.Low.IsEmpty ? TransparentColor.High : TransparentColor.Low,
                        TransparentColor.High.IsEmpty ? TransparentColor.Low : TransparentColor.High);
                e.Graphics.DrawImage(image, ClientRectangle, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
        }
    }
}
