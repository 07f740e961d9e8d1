using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Library
{
	/// <summary>
	/// The glyph strip, drawn in black on a transparent ground (callers recolour the black).
	/// </summary>
	public sealed class Resources
	{
		private Resources() {}

		private static ImageList glyphs;

		public static ImageList LoadGlyphs()
		{
			if (glyphs != null)
				return glyphs;
			ImageList list = new ImageList();
			list.ColorDepth = ColorDepth.Depth32Bit;
			list.ImageSize = new Size(16, 16);
			foreach (Glyph glyph in Enum.GetValues(typeof(Glyph)))
			{
				Bitmap bmp = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(bmp))
				using (Brush b = new SolidBrush(Color.Black))
					Draw(glyph, g, b);
				list.Images.Add(bmp);
			}
			return glyphs = list;
		}

		private static void Triangle(Graphics g, Brush b, int x1, int y1, int x2, int y2, int x3, int y3)
		{
			g.FillPolygon(b, new Point[] { new Point(x1, y1), new Point(x2, y2), new Point(x3, y3) });
		}

		private static void Draw(Glyph glyph, Graphics g, Brush b)
		{
			switch (glyph)
			{
				case Glyph.ArrowRight:
					Triangle(g, b, 6, 3, 6, 11, 10, 7);
					break;
				case Glyph.ComboBoxDropDown:
				case Glyph.DropDownArrow:
				case Glyph.Options:
				case Glyph.TrianglePointingDown:
				case Glyph.FtlDown:
					Triangle(g, b, 4, 6, 10, 6, 7, 9);
					break;
				case Glyph.FtlUp:
					Triangle(g, b, 4, 9, 10, 9, 7, 6);
					break;
				case Glyph.Down:
				case Glyph.Down2:
					g.FillRectangle(b, 2, 9, 5, 1);
					Triangle(g, b, 2, 11, 7, 11, 4, 14);
					if (glyph == Glyph.Down2)
						for (int i = 0; i < 3; i++)
						{
							g.FillRectangle(b, 1 + i, 3 + i, 1, 1); g.FillRectangle(b, 1 + i, 7 - i, 1, 1);
							g.FillRectangle(b, 4 + i, 3 + i, 1, 1); g.FillRectangle(b, 4 + i, 7 - i, 1, 1);
						}
					break;
				case Glyph.MenuExpand:
				case Glyph.Reset:
					for (int i = 0; i < 3; i++)
					{
						g.FillRectangle(b, 6 + i, 4 + i, 1, 2); g.FillRectangle(b, 10 - i, 4 + i, 1, 2);
						g.FillRectangle(b, 6 + i, 8 + i, 1, 2); g.FillRectangle(b, 10 - i, 8 + i, 1, 2);
					}
					break;
				case Glyph.SmallClose:
					for (int i = 0; i < 7; i++)
					{
						g.FillRectangle(b, 4 + i, 4 + i, 2, 1); g.FillRectangle(b, 10 - i, 4 + i, 2, 1);
					}
					break;
				case Glyph.Restore:
					g.FillRectangle(b, 6, 3, 7, 2); g.FillRectangle(b, 12, 5, 1, 4); g.FillRectangle(b, 6, 5, 1, 2);
					g.FillRectangle(b, 3, 6, 7, 2); g.FillRectangle(b, 3, 8, 1, 4); g.FillRectangle(b, 9, 8, 1, 4); g.FillRectangle(b, 3, 12, 7, 1);
					break;
				case Glyph.Minimize:
					g.FillRectangle(b, 4, 10, 7, 2);
					break;
			}
		}
	}
}
