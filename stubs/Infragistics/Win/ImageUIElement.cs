// Stand-in for the vendor library (Infragistics.Win): an element that paints an image over its rect.
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win
{
	public class ImageUIElement : UIElement
	{
		public ImageUIElement(UIElement parent) : base(parent) { }

		public Image Image { get; set; }

		public ColorMap[] ColorMaps { get; set; }

		internal override bool DrawsBack { get { return false; } }

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (Image != null && Rect.Width > 0 && Rect.Height > 0)
				drawParams.DrawImage(Image, Rect, ColorMaps);
		}
	}
}
