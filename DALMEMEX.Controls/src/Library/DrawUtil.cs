using System.Drawing;
using System.Drawing.Imaging;

namespace DALMEMEX.Library
{
	public sealed class DrawUtil
	{
		private DrawUtil() {}

		/// <summary>
		/// Draws a glyph of the strip at (x, y) with its black pixels in the given colour.
		/// </summary>
		public static void DrawGlyph(Glyph glyph, Color color, Graphics g, int x, int y)
		{
			using (Image img = Resources.LoadGlyphs().Images[(int) glyph])
			using (ImageAttributes attr = new ImageAttributes())
			{
				ColorMap map = new ColorMap();
				map.OldColor = Color.Black;
				map.NewColor = color;
				attr.SetRemapTable(new ColorMap[] { map });
				g.DrawImage(img, new Rectangle(x, y, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attr);
			}
		}
	}
}
