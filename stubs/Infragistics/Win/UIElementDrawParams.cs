// Stand-in for the vendor library (Infragistics.Win): what an element paints with (graphics, the
// invalid area, its resolved appearance) and the painting of backgrounds, borders, images and text.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public struct UIElementDrawParams
	{
		readonly Graphics graphics;
		readonly Rectangle invalidRect;
		readonly AppearanceData appearance;
		readonly bool enabled;

		internal UIElementDrawParams(Graphics graphics, Rectangle invalidRect, AppearanceData appearance, bool enabled)
		{
			this.graphics = graphics;
			this.invalidRect = invalidRect;
			this.appearance = appearance;
			this.enabled = enabled;
		}

		public Graphics Graphics { get { return graphics; } }

		public Rectangle InvalidRect { get { return invalidRect; } }

		public AppearanceData AppearanceData { get { return appearance; } }

		internal void DrawBackColor(Rectangle r)
		{
			if (appearance.BackColor.A == 0 || r.Width <= 0 || r.Height <= 0)
				return;
			if (appearance.BackGradientStyle == GradientStyle.Vertical && appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
				using (Brush b = new LinearGradientBrush(r, appearance.BackColor, appearance.BackColor2, LinearGradientMode.Vertical))
					graphics.FillRectangle(b, r);
			else
				using (Brush b = new SolidBrush(appearance.BackColor))
					graphics.FillRectangle(b, r);
		}

		internal void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Rectangle r)
		{
			if (style == UIElementBorderStyle.Solid)
				ControlPaint.DrawBorder(graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			else if (style == UIElementBorderStyle.Raised)
				ControlPaint.DrawBorder3D(graphics, r, Border3DStyle.RaisedInner, sides);
		}

		// Widths agree with DrawUtility.CalculateButtonBorderWidths.
		public void DrawButtonBorders(UIElementButtonStyle style, UIElementButtonState state, Border3DSide sides, Rectangle rect, Rectangle invalidRect, bool isDefault)
		{
			if (isDefault)
			{
				ControlPaint.DrawBorder(graphics, rect, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
				rect.Inflate(-1, -1);
			}
			bool pressed = DrawUtility.IsPressed(state);
			if (style == UIElementButtonStyle.FlatBorderless)
			{
				if (pressed || (state & UIElementButtonState.MouseOver) != 0)
					ControlPaint.DrawBorder3D(graphics, rect, pressed ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner, sides);
			}
			else
				ControlPaint.DrawBorder3D(graphics, rect, pressed ? Border3DStyle.Sunken : Border3DStyle.Raised, sides);
		}

		public void DrawFocusRectangle(Rectangle rect)
		{
			ControlPaint.DrawFocusRectangle(graphics, rect);
		}

		// A small filled triangle pointing the given way, centred in the rectangle and moved by offset.
		public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size size, Size offset, bool flag1, bool flag2, bool flag3)
		{
			int cx = rect.X + rect.Width / 2 + offset.Width, cy = rect.Y + rect.Height / 2 + offset.Height;
			Point[] pts;
			switch (direction)
			{
				case ScrollButton.Up: pts = new[] { new Point(cx - 3, cy + 1), new Point(cx + 4, cy + 1), new Point(cx, cy - 3) }; break;
				case ScrollButton.Left: pts = new[] { new Point(cx + 1, cy - 4), new Point(cx + 1, cy + 4), new Point(cx - 3, cy) }; break;
				case ScrollButton.Right: pts = new[] { new Point(cx - 1, cy - 4), new Point(cx - 1, cy + 4), new Point(cx + 3, cy) }; break;
				default: pts = new[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) }; break;
			}
			using (Brush b = new SolidBrush(enabled ? appearance.ForeColor : SystemColors.GrayText))
				graphics.FillPolygon(b, pts);
		}

		// The image with its colour remapping and the appearance's alpha level; greyed when disabled.
		internal void DrawImage(Image image, Rectangle r, ColorMap[] colorMaps)
		{
			if (!enabled)
			{
				using (Image scaled = new Bitmap(image, r.Size))
					ControlPaint.DrawImageDisabled(graphics, scaled, r.X, r.Y, appearance.BackColor);
				return;
			}
			using (ImageAttributes attributes = new ImageAttributes())
			{
				if (colorMaps != null)
					attributes.SetRemapTable(colorMaps);
				if (appearance.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel))
					attributes.SetColorMatrix(new ColorMatrix { Matrix33 = appearance.AlphaLevel / 255f });
				graphics.DrawImage(image, r, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		internal void DrawText(string text, Font font, Rectangle r, TextFormatFlags flags)
		{
			TextRenderer.DrawText(graphics, text, font, r, enabled ? appearance.ForeColor : SystemColors.GrayText, flags);
		}
	}
}
