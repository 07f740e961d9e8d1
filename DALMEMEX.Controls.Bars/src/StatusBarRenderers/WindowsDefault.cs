/*
 * Status bar renderer in the classic Windows style. When UXTheme.IsThemed, it takes each part from
 * the visual-style classes "STATUS" and "PROGRESS" through Common.DrawThemeBg; otherwise it uses
 * system colors and ControlPaint. DrawItem and DrawProgressBar both shrink the panel bounds and
 * frame them with DrawPane before drawing their content.
 */
using System.Drawing;
using System.Windows.Forms;
using DALMEMEX.Library;
using DALMEMEX.Win32;
using DALMEMEX.Controls.Bars;
using DALMEMEX.Controls.Bars.CommandBarRenderers;

namespace DALMEMEX.Controls.Bars.StatusBarRenderers
{
	public sealed class WindowsDefault : IStatusBarRenderer
	{
		public WindowsDefault()
		{
		}

		private void DrawPane(System.Windows.Forms.Control bar, Graphics g, Rectangle rect, StatusBarDrawItemEventArgs sbdevent)
		{
			if (UXTheme.IsThemed)
			{
				DALMEMEX.Controls.Bars.CommandBarRenderers.Common.DrawThemeBg(bar, g, rect, "STATUS", 1, 1);

				return;
			}
			
			// Without a theme, the frame grows one pixel on each side and one more at the bottom
			// before the border is drawn. A panel whose border style is None gets no frame.
			rect.Inflate(new Size(1, 1));

			rect.Height += 1;

			if (sbdevent.Panel.BorderStyle != StatusBarPanelBorderStyle.None)
			{
				if (sbdevent.Panel.BorderStyle == StatusBarPanelBorderStyle.Sunken)
				{
					ControlPaint.DrawBorder3D(g, rect, Border3DStyle.SunkenOuter, Border3DSide.All);
				}
				else
				{
					ControlPaint.DrawBorder3D(g, rect, Border3DStyle.RaisedOuter, Border3DSide.All);
				}
			}
		}

		public void DrawBackground(StatusBar bar, Graphics g)
		{
			if (UXTheme.IsThemed)
			{
				DALMEMEX.Controls.Bars.CommandBarRenderers.Common.DrawThemeBg(bar, g, bar.ClientRectangle, "STATUS", 0, 0);

				return;
			}

			g.FillRectangle(SystemBrushes.Control, bar.ClientRectangle);
		}

		public void DrawSizeGrip(StatusBar bar, Graphics g, Rectangle gripRect)
		{
			if (UXTheme.IsThemed)
			{
				DALMEMEX.Controls.Bars.CommandBarRenderers.Common.DrawThemeBg(bar, g, gripRect, "STATUS", 3, 1);

				return;
			}

			ControlPaint.DrawSizeGrip(g, SystemColors.Control, gripRect);
		}

		public void DrawProgressBar(StatusBar bar, StatusBarDrawItemEventArgs sbdevent, ProgressPanel ProgressPanel)
		{
			// The filled length is Value over Maximum times the panel's Width, so Value 50,
			// Maximum 100 and Width 200 give 100 pixels.
			int width = (int)(((double)ProgressPanel.Value / (double)ProgressPanel.Maximum) * (double)ProgressPanel.Width);

			Rectangle rect = sbdevent.Bounds;

			rect.Width -= 2;
			rect.Height -= 3;

			Graphics g = sbdevent.Graphics;

			DrawPane(bar, g, rect, sbdevent);

			if (UXTheme.IsThemed)
			{
				DALMEMEX.Controls.Bars.CommandBarRenderers.Common.DrawThemeBg(bar, g, rect, "PROGRESS", 1, 1);

				// Blocks are 8 pixels wide, one every 10 pixels from Left + 3, and each must start
				// before Left + width - 8. With width 100 and Left 0 that draws 9 blocks, starting
				// at 3 through 83.
				for (int i = rect.Left + 3; i < rect.Left + width - 8; i += 10)
				{
					DALMEMEX.Controls.Bars.CommandBarRenderers.Common.DrawThemeBg(bar, g, new Rectangle(i, rect.Top + 3, 8, rect.Height - 6), "PROGRESS", 3, 1);
				}

				return;
			}

			Brush b = new SolidBrush(SystemColors.Highlight);

			for (int i = rect.Left + 3; i < rect.Left + width - 8; i += 10)
			{
				g.FillRectangle(b, i, rect.Top + 2, 8, rect.Height - 3);
			}

			b.Dispose();
		}

		public void DrawItem(StatusBar bar, StatusBarDrawItemEventArgs sbdevent)
		{
			StringFormat sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Center;
			sf.FormatFlags = StringFormatFlags.NoWrap;

			StatusBarPanel panel = sbdevent.Panel;

			// Right alignment falls through to Far.
			if (panel.Alignment == HorizontalAlignment.Center)
			{
				sf.Alignment = StringAlignment.Center;
			}
			else if (panel.Alignment == HorizontalAlignment.Left)
			{
				sf.Alignment = StringAlignment.Near;
			}
			else
			{
				sf.Alignment = StringAlignment.Far;
			}

			Rectangle rect = sbdevent.Bounds;

			rect.Width -= 2;
			rect.Height -= 3;

			Graphics g = sbdevent.Graphics;

			DrawPane(bar, g, rect, sbdevent);

			// The text area is inset a further 2 pixels from the left and 1 from the top inside
			// the frame.
			rect.Width -= 2;
			rect.Height -= 1;

			rect.X += 2;
			rect.Y += 1;

			Rectangle textRect = new Rectangle(rect.Location, rect.Size);

			if (sbdevent.Panel.Icon != null)
			{
				// An icon is drawn at the top-left corner, and the text starts one pixel past it.
				textRect.X += sbdevent.Panel.Icon.Width + 1;

				g.DrawIcon(sbdevent.Panel.Icon, rect.X, rect.Y);
			}

			g.DrawString(panel.Text, bar.Font, SystemBrushes.ControlText, textRect, sf);
		}
	}
}
