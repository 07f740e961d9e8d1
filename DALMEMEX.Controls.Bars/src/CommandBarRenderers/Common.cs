/*
 * Static drawing helpers for command bar rendering that keep no state between calls. Most glyph
 * helpers draw black artwork, either from the glyph image list or from ControlPaint.DrawMenuGlyph
 * onto a temporary bitmap, and then draw it through a color map that swaps black for the requested
 * color. Text uses the system menu font and system colors, and the caption font is read from the
 * Windows non-client metrics. Theme backgrounds go through the visual styles API on the Graphics'
 * device context.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using DALMEMEX.Win32;
using DALMEMEX.Library;

namespace DALMEMEX.Controls.Bars.CommandBarRenderers
{
	internal class Common
	{
		public static Font GetCaptionFont()
		{
			API.NONCLIENTMETRICS ncm = new API.NONCLIENTMETRICS();
			// SystemParametersInfo only fills NONCLIENTMETRICS correctly when cbSize holds the
			// structure's marshalled size.
			ncm.cbSize = Marshal.SizeOf( ncm.GetType() );
			API.SystemParametersInfo(API.SPI_GETNONCLIENTMETRICS, 0, ref ncm, 1);
			API.LOGFONT LogFont = ncm.lfSMCaptionFont;
			IntPtr ptrFont = API.CreateFontIndirect(ref LogFont);
			try
			{
				// If the GDI font handle cannot be turned into a managed Font, the handle is
				// deleted and a bold copy of the default control font is returned.
				return Font.FromHfont(ptrFont);
			}
			catch (Exception)
			{
				if (ptrFont != IntPtr.Zero) 
					API.DeleteObject(ptrFont);
				return new Font(Control.DefaultFont, FontStyle.Bold);
			}
		}

		public static void DrawButtonArrowGlyph(Graphics g, Rectangle rectangle, int stateId)
		{
			Color color = SystemColors.ControlText;
			// Only the disabled theme state switches to gray; every other state uses normal
			// control text.
			if(stateId == API.TS_DISABLED){
				color = SystemColors.GrayText;
			}			
			// The glyph origin is 7 pixels up and left of the centre; for a 20x20 rectangle at
			// (0,0) it lands at (3,3).
			DrawUtil.DrawGlyph(Glyph.TrianglePointingDown,
				color,
				g,
				rectangle.Left + (rectangle.Width / 2) - 7,
				rectangle.Top + (rectangle.Height / 2) - 7);				
		}

		public static void DrawExpansionGlyph(Glyph glyph, Color color, System.Drawing.Graphics g, int x, int y, bool vertical)
		{
			System.Windows.Forms.ImageList li = Resources.LoadGlyphs();
			Bitmap bmp = (Bitmap)(li.Images[(int)glyph]);
			// DrawImage takes upper-left, upper-right and lower-left points; at x=10, y=5 with a
			// 16x16 bitmap they are (10,5), (26,5), (10,21).
			Point[] pts = new Point[3];
			pts[0].X = x;
			pts[0].Y = y;
			pts[1].X = pts[0].X + bmp.Width;
			pts[1].Y = pts[0].Y;
			pts[2].X = pts[0].X;
			pts[2].Y = pts[1].Y + bmp.Height;
			// The destination points were taken from the bitmap's size before this rotation.
			if(vertical){
				bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
			}
			// Black pixels of the glyph artwork are remapped to the requested color as it is
			// drawn.
			ImageAttributes imgAttr = new ImageAttributes();
			ColorMap oColorNew = new ColorMap();
			oColorNew.OldColor = Color.Black;
			oColorNew.NewColor = color;
			imgAttr.SetRemapTable(new ColorMap[]{oColorNew});
			g.DrawImage(bmp, pts, new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel, imgAttr);
		}
		
		public static void DrawSubmenuArrow(Graphics g, Rectangle rectangle, Color color)
		{
			// The temporary bitmap takes the resolution of g; the arrow is drawn black on white,
			// white becomes transparent, and black is recolored when drawn onto g.
			Bitmap bmp = new Bitmap(rectangle.Width, rectangle.Height, g);
			Graphics bg = Graphics.FromImage(bmp);
			ControlPaint.DrawMenuGlyph(bg, 0, 0, rectangle.Width, rectangle.Height, MenuGlyph.Arrow);
			bmp.MakeTransparent(Color.White);
			ImageAttributes imgAttr = new ImageAttributes();
			ColorMap oColorNew = new ColorMap();
			oColorNew.OldColor = Color.Black;
			oColorNew.NewColor = color;
			imgAttr.SetRemapTable(new ColorMap[]{oColorNew});
			g.DrawImage(bmp, rectangle, 0, 0, rectangle.Width, rectangle.Height, GraphicsUnit.Pixel, imgAttr);
		}

		public static void DrawCheck(Graphics g, Rectangle rectangle, Color color)
		{
			// Same approach as DrawSubmenuArrow, using the checkmark menu glyph.
			Bitmap bmp = new Bitmap(rectangle.Width, rectangle.Height, g);
			Graphics bg = Graphics.FromImage(bmp);
			ControlPaint.DrawMenuGlyph(bg, 0, 0, rectangle.Width, rectangle.Height, MenuGlyph.Checkmark);
			bmp.MakeTransparent(Color.White);
			ImageAttributes imgAttr = new ImageAttributes();
			ColorMap oColorNew = new ColorMap();
			oColorNew.OldColor = Color.Black;
			oColorNew.NewColor = color;
			imgAttr.SetRemapTable(new ColorMap[]{oColorNew});
			g.DrawImage(bmp, rectangle, 0, 0, rectangle.Width, rectangle.Height, GraphicsUnit.Pixel, imgAttr);
		}

		public static void DrawDot(Graphics g, Rectangle rectangle, Color color)
		{
			// Same approach as DrawSubmenuArrow, using the bullet menu glyph.
			Bitmap bmp = new Bitmap(rectangle.Width, rectangle.Height, g);
			Graphics bg = Graphics.FromImage(bmp);
			ControlPaint.DrawMenuGlyph(bg, 0, 0, rectangle.Width, rectangle.Height, MenuGlyph.Bullet);
			bmp.MakeTransparent(Color.White);
			ImageAttributes imgAttr = new ImageAttributes();
			ColorMap oColorNew = new ColorMap();
			oColorNew.OldColor = Color.Black;
			oColorNew.NewColor = color;
			imgAttr.SetRemapTable(new ColorMap[]{oColorNew});
			g.DrawImage(bmp, rectangle, 0, 0, rectangle.Width, rectangle.Height, GraphicsUnit.Pixel, imgAttr);
		}

		public static void DrawText(Graphics graphics, string text, Point point, bool selected, bool disabled, bool keyboard, bool useHighlightColor, bool defaultItem)
		{
			StringFormat strFmt = new StringFormat(StringFormat.GenericTypographic);
			// With keyboard cues the '&' mnemonic character is underlined; otherwise prefixes are
			// hidden without underlining.
			if(keyboard){
				strFmt.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			} else {
				strFmt.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
			}
			// Disabled wins over selection; highlight text is used only when useHighlightColor and
			// selected are both true.
			Color color = (disabled ? SystemColors.GrayText : 
						  (useHighlightColor && selected) ? 
						  SystemColors.HighlightText : 
						  SystemColors.MenuText);
			// A default item is drawn in a bold copy of the menu font.
			Font fnt = defaultItem ? 
						(new Font(SystemInformation.MenuFont, FontStyle.Bold)) : 
						SystemInformation.MenuFont;
			graphics.DrawString(text, fnt, new SolidBrush(color), new PointF(point.X, point.Y), strFmt);
		}
		
		public static void DrawComboDropDownGlyph(Graphics g, Rectangle rect, Color color)
		{
			// Centres the glyph the same way as DrawButtonArrowGlyph.
			DrawUtil.DrawGlyph(Glyph.TrianglePointingDown, color, g, rect.Left + (rect.Width / 2) - 7, rect.Top + (rect.Height / 2) - 7);
		}

		public static void DrawOutlineRect(Graphics g, Rectangle rcItem, Color color)
		{
			// For (0,0,10,5) the four lines are (0,4)-(0,0), (0,0)-(9,0), (9,0)-(9,4) and
			// (9,4)-(0,4).
			Pen pen = new Pen(color, 1);
			// Draw the Left and Top Edges
			g.DrawLine(pen, rcItem.X, rcItem.Y + rcItem.Height - 1, rcItem.X, rcItem.Y);
			g.DrawLine(pen, rcItem.X, rcItem.Y, rcItem.X + rcItem.Width - 1, rcItem.Y);
			pen.Dispose();
			// With zero width only the left and top edges are drawn.
			if (rcItem.Width != 0)
			{
				Pen pen2 = new Pen(color, 1);
				// Draw the Right and Bottom Edges
				g.DrawLine(pen2, rcItem.X + rcItem.Width - 1, rcItem.Y, //Top right
						rcItem.X + rcItem.Width - 1, rcItem.Top + rcItem.Height - 1); // Bottom Right				   
				g.DrawLine(pen2, rcItem.X + rcItem.Width - 1, rcItem.Top + rcItem.Height - 1, //Bottom Right
						rcItem.X , rcItem.Top + rcItem.Height - 1); // Bottom Left

				pen2.Dispose();
			}
		}

		public static void DrawThemeBg(Control wnd, Graphics g, Rectangle rc, string cls, int part, int state)
		{
			// A null control passes a zero window handle to OpenThemeData.
			IntPtr hwnd = ((wnd == null) ? IntPtr.Zero : wnd.Handle);
			IntPtr hTheme = API.OpenThemeData(hwnd, cls);
			// The Graphics is locked while its device context is held, so ReleaseHdc must come
			// before g is used again.
			IntPtr hdc = g.GetHdc();
			API.RECT r = new API.RECT();
			r.left = rc.Left;
			r.top = rc.Top;
			r.right = rc.Right;
			r.bottom = rc.Bottom;
			// The same rectangle is passed as both the drawing bounds and the clip rectangle.
			API.DrawThemeBackground(hTheme, hdc, part, state, ref r, ref r);
			g.ReleaseHdc(hdc);
			API.CloseThemeData(hTheme);
		}
	}
}
