// Stand-in for the vendor library (Infragistics.Win): lays out and paints an image and a text inside its
// rect. An image aligned left or right sits beside the text, a centred one above it; the pair is placed
// by the text alignment.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class ImageAndTextUIElementEx : UIElement
	{
		internal const int Gap = 2;
		ImageUIElement imageElement;
		Rectangle textRect;
		bool stacked;

		public ImageAndTextUIElementEx(UIElement parent) : base(parent) { }

		public string Text { get; set; }
		public bool DrawsImageBackground { get; set; }
		public bool DrawsBackColor { get; set; }
		public HotkeyPrefix HotkeyPrefix { get; set; }
		public bool UseTextPlacement { get; set; }
		public bool WrapText { get; set; }
		public bool MultiLine { get; set; }
		public bool ReserveShadowSpace { get; set; }
		public bool ShadowImage { get; set; }
		public Padding Padding { get; set; }
		public HAlign ImageHAlign { get; set; }
		public VAlign ImageVAlign { get; set; }
		public HAlign TextHAlign { get; set; }
		public VAlign TextVAlign { get; set; }
		public Image Image { get; set; }
		public Size ScaledImageSize { get; set; }
		public ScaleImage ScaleImage { get; set; }

		public ImageUIElement ImageElement
		{
			get { return imageElement ?? (imageElement = new ImageUIElement(this)); }
		}

		internal override bool DrawsBack { get { return DrawsBackColor; } }

		// The image shrinks to the scaled size only when it is larger.
		internal static Size DrawnImageSize(Image image, Size scaledSize)
		{
			if (image == null)
				return Size.Empty;
			Size s = image.Size;
			if (scaledSize.Width <= 0 || scaledSize.Height <= 0 || (s.Width <= scaledSize.Width && s.Height <= scaledSize.Height))
				return s;
			double f = Math.Min((double)scaledSize.Width / s.Width, (double)scaledSize.Height / s.Height);
			return new Size(Math.Max(1, (int)(s.Width * f)), Math.Max(1, (int)(s.Height * f)));
		}

		internal static TextFormatFlags Flags(HAlign h, VAlign v, bool wrap, HotkeyPrefix prefix)
		{
			TextFormatFlags f = wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
			f |= h == HAlign.Center ? TextFormatFlags.HorizontalCenter : h == HAlign.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
			f |= v == VAlign.Top ? TextFormatFlags.Top : v == VAlign.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter;
			if (prefix == HotkeyPrefix.None) f |= TextFormatFlags.NoPrefix;
			if (prefix == HotkeyPrefix.Hide) f |= TextFormatFlags.HidePrefix;
			return f;
		}

		// The size an image and a text take together under the layout rule above.
		internal static Size Combine(Size image, Size text, HAlign imageHAlign)
		{
			if (image.IsEmpty || text.IsEmpty)
				return image.IsEmpty ? text : image;
			return imageHAlign == HAlign.Center
				? new Size(Math.Max(image.Width, text.Width), image.Height + Gap + text.Height)
				: new Size(image.Width + Gap + text.Width, Math.Max(image.Height, text.Height));
		}

		Font Font { get { return Control != null ? Control.Font : Control.DefaultFont; } }

		bool Wraps { get { return WrapText && MultiLine; } }

		protected override void PositionChildElements()
		{
			ChildElements.Clear();
			Rectangle r = Rect;
			r = new Rectangle(r.X + Padding.Left, r.Y + Padding.Top, r.Width - Padding.Horizontal, r.Height - Padding.Vertical);
			if (ReserveShadowSpace)
				r.Inflate(-1, -1);
			Size img = DrawnImageSize(Image, ScaledImageSize);
			Size text = string.IsNullOrEmpty(Text) ? Size.Empty : TextRenderer.MeasureText(Text, Font,
				new Size(ImageHAlign == HAlign.Center || img.IsEmpty ? r.Width : Math.Max(1, r.Width - img.Width - Gap), int.MaxValue), Flags(TextHAlign, TextVAlign, Wraps, HotkeyPrefix));
			text = new Size(Math.Min(text.Width, r.Width), Math.Min(text.Height, r.Height));
			Rectangle imageRect;
			if (img.IsEmpty)
			{
				imageRect = Rectangle.Empty;
				textRect = r;
			}
			else if (ImageHAlign == HAlign.Center)
			{
				// the image stacked above the text, the pair placed by the text's vertical alignment
				int h = text.IsEmpty ? img.Height : img.Height + Gap + text.Height;
				int top = Place(r.Y, r.Height, h, text.IsEmpty ? ImageVAlign : TextVAlign);
				imageRect = new Rectangle(r.X + (r.Width - img.Width) / 2, top, img.Width, img.Height);
				textRect = new Rectangle(r.X, imageRect.Bottom + Gap, r.Width, Math.Max(0, r.Bottom - imageRect.Bottom - Gap));
			}
			else
			{
				int x = ImageHAlign == HAlign.Left ? r.X : r.Right - img.Width;
				imageRect = new Rectangle(x, Place(r.Y, r.Height, img.Height, ImageVAlign), img.Width, img.Height);
				textRect = ImageHAlign == HAlign.Left
					? new Rectangle(imageRect.Right + Gap, r.Y, Math.Max(0, r.Right - imageRect.Right - Gap), r.Height)
					: new Rectangle(r.X, r.Y, Math.Max(0, imageRect.X - Gap - r.X), r.Height);
			}
			stacked = !img.IsEmpty && ImageHAlign == HAlign.Center;
			if (ShadowImage)
				imageRect.Offset(1, 1);
			if (!img.IsEmpty)
			{
				ImageElement.Image = Image;
				ImageElement.Rect = imageRect;
				ChildElements.Add(ImageElement);
			}
		}

		static int Place(int start, int extent, int size, VAlign align)
		{
			return align == VAlign.Top ? start : align == VAlign.Bottom ? start + extent - size : start + (extent - size) / 2;
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (!string.IsNullOrEmpty(Text))
			{
				VAlign v = stacked ? VAlign.Top : TextVAlign;
				drawParams.DrawText(Text, Font, textRect, Flags(TextHAlign, v, Wraps, HotkeyPrefix));
			}
		}
	}
}
