using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DALMEMEX.Library;

namespace DALMEMEX.Controls.Bars.StatusBarRenderers {
	/// <summary>
	/// Renders a status bar in the Office 2003 style: a gradient bar, panels divided by
	/// separator lines, a dotted size grip and a gradient progress bar.
	/// </summary>
	public sealed class Office2003 : IStatusBarRenderer {
		private IColorTable colorTable;

		public Office2003() {
			this.colorTable = ColorTables.Dynamic;
		}

		public Office2003(IColorTable colorTable) {
			this.colorTable = colorTable;
		}

		public IColorTable ColorTable {
			get { return this.colorTable; }
			set { this.colorTable = value; }
		}

		public void DrawBackground(StatusBar bar, Graphics g) {
			ColorCollection c = ColorTable.Colors;
			Rectangle rect = bar.ClientRectangle;
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			using (LinearGradientBrush b = new LinearGradientBrush(rect, c[TableColor.ContainerBackground1], c[TableColor.ContainerBackground2], LinearGradientMode.Vertical))
				g.FillRectangle(b, rect);
		}

		public void DrawSizeGrip(StatusBar bar, Graphics g, Rectangle gripRect) {
			ColorCollection c = ColorTable.Colors;
			using (Brush dark = new SolidBrush(c[TableColor.StatusBarGrip]))
				// Six dots in a triangle at the bottom-right corner, each with a white highlight.
				for (int row = 0; row < 3; row++)
					for (int col = 0; col <= row; col++) {
						int x = gripRect.Right - 4 - col * 4, y = gripRect.Bottom - 4 - (2 - row + col) * 4;
						g.FillRectangle(Brushes.White, x + 1, y + 1, 2, 2);
						g.FillRectangle(dark, x, y, 2, 2);
					}
		}

		public void DrawProgressBar(StatusBar bar, StatusBarDrawItemEventArgs sbdevent, ProgressPanel ProgressPanel) {
			ColorCollection c = ColorTable.Colors;
			Rectangle bounds = sbdevent.Bounds;
			bounds.Width -= 2;
			bounds.Height -= 3;
			Graphics g = sbdevent.Graphics;
			g.DrawRectangle(new Pen(c[TableColor.Border]), bounds);
			int x = (int) ((double) ProgressPanel.Value / (double) ProgressPanel.Maximum * (bounds.Width - 3));
			if (x <= 0)
				return;
			Rectangle fill = new Rectangle(bounds.Left + 2, bounds.Top + 2, x, bounds.Height - 3);
			using (LinearGradientBrush b = new LinearGradientBrush(fill, c[TableColor.ButtonPressed1], c[TableColor.ButtonPressed2], LinearGradientMode.Vertical))
				g.FillRectangle(b, fill);
		}

		public void DrawItem(StatusBar bar, StatusBarDrawItemEventArgs sbdevent) {
			ColorCollection c = ColorTable.Colors;
			StatusBarPanel panel = sbdevent.Panel;
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.FormatFlags = StringFormatFlags.NoWrap;
			if (panel.Alignment == HorizontalAlignment.Center)
				format.Alignment = StringAlignment.Center;
			else if (panel.Alignment == HorizontalAlignment.Left)
				format.Alignment = StringAlignment.Near;
			else
				format.Alignment = StringAlignment.Far;

			Rectangle bounds = sbdevent.Bounds;
			Graphics g = sbdevent.Graphics;
			// Bordered panels end in a separator line: dark with a light line beside it.
			if (panel.BorderStyle != StatusBarPanelBorderStyle.None) {
				g.DrawLine(new Pen(c[TableColor.GripperDarkBorder]), bounds.Right - 2, bounds.Top + 2, bounds.Right - 2, bounds.Bottom - 3);
				g.DrawLine(new Pen(c[TableColor.GripperLightBorder]), bounds.Right - 1, bounds.Top + 3, bounds.Right - 1, bounds.Bottom - 2);
			}
			Rectangle textRect = new Rectangle(bounds.X + 2, bounds.Y + 1, bounds.Width - 6, bounds.Height - 2);
			if (panel.Icon != null) {
				g.DrawIcon(panel.Icon, textRect.X, textRect.Y);
				textRect.X += panel.Icon.Width + 1;
				textRect.Width -= panel.Icon.Width + 1;
			}
			g.DrawString(panel.Text, bar.Font, SystemBrushes.ControlText, textRect, format);
		}
	}
}
