using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DALMEMEX.Components.Extenders
{
	/// <summary>
	/// Gives owner-drawn menu items an Image and draws them: image (or check mark) column, text with
	/// its mnemonic, shortcut on the right, checked and disabled states, "-" separators.
	/// </summary>
	[ProvideProperty("Image", typeof(MenuItem))]
	public class MenuImageExtender : Component, IExtenderProvider
	{
		private const int Margin = 4, ShortcutGap = 24, SeparatorHeight = 7;
		private readonly Hashtable images = new Hashtable();

		public MenuImageExtender(IContainer container)
		{
			container.Add(this);
		}

		public bool CanExtend(object extendee)
		{
			return extendee is MenuItem;
		}

		[DefaultValue(null)]
		public Image GetImage(MenuItem item)
		{
			return (Image) images[item];
		}

		public void SetImage(MenuItem item, Image image)
		{
			if (!images.ContainsKey(item))
			{
				item.MeasureItem += new MeasureItemEventHandler(item_MeasureItem);
				item.DrawItem += new DrawItemEventHandler(item_DrawItem);
			}
			images[item] = image;
		}

		private static Font MenuFont(MenuItem item)
		{
			return item.DefaultItem ? new Font(SystemInformation.MenuFont, FontStyle.Bold) : SystemInformation.MenuFont;
		}

		private static string ShortcutText(MenuItem item)
		{
			return item.ShowShortcut && item.Shortcut != Shortcut.None ? TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys) item.Shortcut) : "";
		}

		private int ColumnWidth(MenuItem item)
		{
			Image image = GetImage(item);
			return Margin + Math.Max(image == null ? 0 : image.Width, SystemInformation.MenuCheckSize.Width) + Margin;
		}

		private static StringFormat Format(bool showPrefix)
		{
			StringFormat fmt = new StringFormat();
			fmt.HotkeyPrefix = showPrefix ? HotkeyPrefix.Show : HotkeyPrefix.Hide;
			fmt.LineAlignment = StringAlignment.Center;
			return fmt;
		}

		private void item_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem item = (MenuItem) sender;
			if (item.Text == "-")
			{
				e.ItemHeight = SeparatorHeight;
				e.ItemWidth = 0;
				return;
			}
			Image image = GetImage(item);
			Font font = MenuFont(item);
			using (StringFormat fmt = Format(true))
			{
				SizeF text = e.Graphics.MeasureString(item.Text, font, PointF.Empty, fmt);
				string shortcut = ShortcutText(item);
				int shortcutWidth = shortcut.Length == 0 ? 0 : ShortcutGap + (int) e.Graphics.MeasureString(shortcut, font).Width;
				e.ItemWidth = ColumnWidth(item) + (int) Math.Ceiling(text.Width) + shortcutWidth + Margin;
				e.ItemHeight = Math.Max(SystemInformation.MenuHeight, Math.Max(font.Height, image == null ? 0 : image.Height) + 2 * Margin);
			}
			if (font != SystemInformation.MenuFont) font.Dispose();
		}

		private void item_DrawItem(object sender, DrawItemEventArgs e)
		{
			MenuItem item = (MenuItem) sender;
			Graphics g = e.Graphics;
			Rectangle r = e.Bounds;
			bool selected = (e.State & DrawItemState.Selected) != 0 && item.Enabled;
			g.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Menu, r);
			if (item.Text == "-")
			{
				int y = r.Top + r.Height / 2;
				g.DrawLine(SystemPens.ControlDark, r.Left + Margin, y, r.Right - Margin, y);
				g.DrawLine(SystemPens.ControlLightLight, r.Left + Margin, y + 1, r.Right - Margin, y + 1);
				return;
			}

			int column = ColumnWidth(item);
			Image image = GetImage(item);
			if (image != null)
			{
				Point p = new Point(r.Left + (column - image.Width) / 2, r.Top + (r.Height - image.Height) / 2);
				if (item.Checked) g.DrawRectangle(SystemPens.Highlight, p.X - 2, p.Y - 2, image.Width + 3, image.Height + 3);
				if (item.Enabled) g.DrawImage(image, p.X, p.Y, image.Width, image.Height);
				else ControlPaint.DrawImageDisabled(g, image, p.X, p.Y, SystemColors.Menu);
			}
			else if (item.Checked)
			{
				Size check = SystemInformation.MenuCheckSize;
				Rectangle box = new Rectangle(r.Left + (column - check.Width) / 2, r.Top + (r.Height - check.Height) / 2, check.Width, check.Height);
				ControlPaint.DrawMenuGlyph(g, box, item.RadioCheck ? MenuGlyph.Bullet : MenuGlyph.Checkmark, selected ? SystemColors.HighlightText : SystemColors.MenuText, Color.Transparent);
			}

			Color color = !item.Enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : SystemColors.MenuText;
			Font font = MenuFont(item);
			using (Brush brush = new SolidBrush(color))
			using (StringFormat fmt = Format((e.State & DrawItemState.NoAccelerator) == 0))
			{
				RectangleF text = new RectangleF(r.Left + column, r.Top, r.Width - column - Margin, r.Height);
				g.DrawString(item.Text, font, brush, text, fmt);
				fmt.Alignment = StringAlignment.Far;
				g.DrawString(ShortcutText(item), font, brush, text, fmt);
			}
			if (font != SystemInformation.MenuFont) font.Dispose();
		}
	}
}
