/*
 * Draws the parts of a view bar (background, header, main items, splitter, footer and footer
 * items) using colours looked up in an IColorTable. Each gradient brush is built with the same
 * colour at both ends, so every fill comes out solid. Items that have an icon get it at a 4-pixel
 * inset, with the caption shifted past it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DALMEMEX.Library;

namespace DALMEMEX.Controls.Bars.ViewBarRenderers
{
	public sealed class OfficeXP :
		IViewBarRenderer
	{
		IColorTable colorTable;
		public OfficeXP ()
		{
			// Without an argument the renderer starts with the Classic table. The ColorTable
			// setter can swap tables later, and each draw call reads the current one.
			colorTable = ColorTables.Classic;
		}
		public OfficeXP (IColorTable colorTable)
		{
			this.colorTable = colorTable;
		}
		public IColorTable ColorTable
		{
			get
			{
				return this.colorTable;
			}
			set
			{
				this.colorTable = value;
			}
		}
		public void DrawBackground(Graphics g, Rectangle rect)
		{
			SolidBrush brush = new SolidBrush(ColorTable.Colors [TableColor.MenuHighlight]);
			g.FillRectangle (brush, rect);
		}
		/// <summary>
		/// Draws nothing, leaving whatever the caller painted.
		/// </summary>
		public void DrawNavBackground(Graphics g, Rectangle rect)
		{
		}
		public void DrawHeader(Graphics g, ViewBarPage item, Rectangle rect, System.Drawing.Font font)
		{
			ColorCollection clrs = this.ColorTable.Colors;
			LinearGradientBrush brush = new LinearGradientBrush(rect, clrs [TableColor.MenuHighlight], clrs [TableColor.MenuHighlight], 90.0f, false);
			g.FillRectangle(brush, rect);
			// A null page shows the placeholder "(None)". The caption's x is 4 without an icon, or
			// icon width plus 8 with one, so a 16-pixel icon puts the caption at 24.
			if (item == null)
				g.DrawString ("(None)", font, SystemBrushes.HighlightText, 4, 4);
			else
			{
				g.DrawString (item.Caption, font, SystemBrushes.HighlightText, (item.Icon==null? 4: item.Icon.Width + 8), 4);
				if (item.Icon != null)
					g.DrawImage (item.Icon, new Point (4, 4));
			}
			brush.Dispose ();
		}
		public void DrawMainItem(Graphics g, ViewBarPage item, Rectangle rect, DrawItemState state, System.Drawing.Font font)
		{
			LinearGradientBrush brush = null;
			ColorCollection clrs = this.ColorTable.Colors;
			// Focus, Selected and HotLight each pick their own colour. Any other state, including
			// combined flags, uses the plain item background.
			if (state == DrawItemState.Focus)
			{
				brush = new LinearGradientBrush(rect, clrs [TableColor.ViewBarItemFocus], clrs [TableColor.ViewBarItemFocus], 90.0f, false);
			}
			else if (state == DrawItemState.Selected)
			{
				brush = new LinearGradientBrush(rect, clrs [TableColor.ViewBarItemSelected], clrs [TableColor.ViewBarItemSelected], 90.0f, false);
			}
			else if (state == DrawItemState.HotLight)
			{
				brush = new LinearGradientBrush(rect, clrs [TableColor.MenuItemHighlight], clrs [TableColor.MenuItemHighlight], 90.0f, false);
			}
			else
			{
				brush = new LinearGradientBrush(rect, clrs [TableColor.MenuItemBackground], clrs [TableColor.MenuItemBackground], 90.0f, false);
			}
			g.FillRectangle(brush, rect);
			if (item.Icon != null)
				g.DrawImage (item.Icon, new Point (4 + rect.Left, 4 + rect.Top));
			Pen pen = new Pen (clrs [TableColor.MenuHighlight]);
			g.DrawString (item.Caption, font, SystemBrushes.WindowText, (item.Icon==null? 4 + rect.Left: item.Icon.Width + 8 + rect.Left), 4 + rect.Top);
			// A one-pixel line on the bottom row separates stacked items.
			g.DrawLine (pen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
			brush.Dispose ();
			pen.Dispose ();
		}
		public void DrawFooter(Graphics g, Rectangle rect)
		{
			LinearGradientBrush brush;
			ColorCollection clrs = this.ColorTable.Colors;
			brush = new LinearGradientBrush(rect, clrs [TableColor.MenuItemBackground], clrs [TableColor.MenuItemBackground], 90.0f, false);
			g.FillRectangle(brush, rect);
			brush.Dispose ();
		}
		public void DrawSplitter(Graphics g, Rectangle rect)
		{
			ColorCollection clrs = this.ColorTable.Colors;
			LinearGradientBrush brush = new LinearGradientBrush(rect, clrs [TableColor.ViewBarItemBackground], clrs [TableColor.ViewBarItemBackground], 90.0f, false);
			g.FillRectangle(brush, rect);

			SolidBrush dot1 = new SolidBrush(clrs [TableColor.MenuBackground]);
			SolidBrush dot2 = new SolidBrush(clrs [TableColor.MenuHighlight]);

			// The grip is a 44-pixel band centred across rect, starting one pixel above the
			// vertical middle. For rect at left 0 and 100 wide it spans x 28 to 72, and the loop
			// draws dots at x 32, 36 and on up to 64, nine in all. Each dot is a 2-by-2 highlight
			// square over a shadow square offset one pixel down and right.
			Rectangle r = new Rectangle (rect.Width/2 - 22 + rect.Left, rect.Top + rect.Height/2 - 1, 44, rect.Height/2);
			for (int i = r.Left + 4; i < r.Right - 5; i += 4)
			{
				g.FillRectangle (dot1, i + 1, r.Top + 1, 2, 2);
				g.FillRectangle (dot2, i, r.Top, 2, 2);
			}

			brush.Dispose ();
			dot1.Dispose ();
			dot2.Dispose ();

			Pen pen = new Pen (clrs [TableColor.MenuHighlight]);
			// Lines on the top and bottom rows frame the splitter.
			g.DrawLine (pen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
			g.DrawLine (pen, rect.Left, rect.Top, rect.Right, rect.Top);
		}
		public void DrawFooterItem(Graphics g, ViewBarPage item, Rectangle rect, DrawItemState state)
		{
			LinearGradientBrush brush = null;
			Rectangle rect2 = new Rectangle (rect.Left, rect.Top - 1, rect.Width, rect.Height + 2);
			ColorCollection clrs = this.ColorTable.Colors;
			if (state == DrawItemState.Focus)
			{
				brush = new LinearGradientBrush(rect, clrs [TableColor.ViewBarItemFocus], clrs [TableColor.ViewBarItemFocus], 90.0f, false);
			}
			else if (state == DrawItemState.Selected)
			{
				brush = new LinearGradientBrush(rect, clrs [TableColor.ViewBarItemSelected], clrs [TableColor.ViewBarItemSelected], 90.0f, false);
			}
			else if (state == DrawItemState.HotLight)
			{
				brush = new LinearGradientBrush(rect, clrs [TableColor.MenuItemHighlight], clrs [TableColor.MenuItemHighlight], 90.0f, false);
			}
			else
			{
				brush = new LinearGradientBrush(rect, clrs [TableColor.MenuItemBackground], clrs [TableColor.MenuItemBackground], 90.0f, false);
			}
			g.FillRectangle(brush, rect);
			// A footer item without a page draws the Options glyph in place of an icon. Icons here
			// sit 6 pixels down rather than 4.
			if (item != null && item.Icon != null)
				g.DrawImage (item.Icon, new Point (4 + rect.Left, 6 + rect.Top));
			else if (item == null)
				DrawUtil.DrawGlyph (Glyph.Options, SystemColors.WindowText, g, 3 + rect.Left, 6 + rect.Top);
			brush.Dispose ();
		}
	}
}
