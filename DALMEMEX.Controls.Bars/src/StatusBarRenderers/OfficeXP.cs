using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DALMEMEX.Library;


namespace DALMEMEX.Controls.Bars.StatusBarRenderers {
	/// <summary>
	/// Renders a status bar in the Office XP style.
	/// </summary>
	public sealed class OfficeXP : IStatusBarRenderer {
		private IColorTable colorTable;

		/// <summary>
		/// Creates a new instance of this type.
		/// </summary>
		public OfficeXP() {
			// Without a table argument, the renderer uses the Classic colors.
			this.colorTable = ColorTables.Classic;
		}

		/// <summary>
		/// Creates a new instance of this type
		/// </summary>
		/// <param name="colorTable">The color table to use with this renderer.</param>
		public OfficeXP(IColorTable colorTable) {
			this.colorTable = colorTable;
		}

		/// <summary>
		/// Gets or sets the color table to use with this renderer.
		/// </summary>
		public IColorTable ColorTable {
			get { return this.colorTable; }
			set { this.colorTable = value; }
		}

		/// <summary>
		/// Draws the background of the status bar
		/// </summary>
		/// <param name="bar">The control itself.</param>
		/// <param name="g">The graphics object.</param>
		public void DrawBackground(StatusBar bar, Graphics g) {
			ColorCollection c = ColorTable.Colors;

			g.FillRectangle(new SolidBrush(c[TableColor.StatusBarDefault]), bar.ClientRectangle);
		}

		/// <summary>
		/// Draws the size grip.
		/// </summary>
		/// <param name="bar">The control itself.</param>
		/// <param name="g">The graphics object.</param>
		/// <param name="gripRect">The size grip rect.</param>
		public void DrawSizeGrip(StatusBar bar, Graphics g, Rectangle gripRect) {
			ColorCollection c = ColorTable.Colors;
			ControlPaint.DrawSizeGrip(g, c[TableColor.StatusBarGrip], gripRect);
		}

		/// <summary>
		/// Draws the progress bar panel.
		/// </summary>
		/// <param name="bar">The control itself.</param>
		/// <param name="sbdevent">The owner draw item event.</param>
		/// <param name="ProgressPanel">The panel being drawn.</param>
		public void DrawProgressBar(StatusBar bar, StatusBarDrawItemEventArgs sbdevent, ProgressPanel ProgressPanel) {
			ColorCollection c = ColorTable.Colors;
			// The filled width is proportional to Value / Maximum, scaled by the panel width. For
			// example, Value 30, Maximum 100 and Width 200 give x = 60.
			int x = (int) ((double) ((double) ProgressPanel.Value / (double) ProgressPanel.Maximum) * ProgressPanel.Width);

			Brush redBrush = new SolidBrush(c[TableColor.StatusBarFilledPrgDef]);

			Rectangle bounds = sbdevent.Bounds;
			// GDI+ DrawRectangle covers Width + 1 by Height + 1 pixels, so the frame is shrunk to
			// stay inside the panel.
			bounds.Width-=2;
			bounds.Height-=3;
			Graphics g = sbdevent.Graphics;

			if (sbdevent.Panel.BorderStyle!=StatusBarPanelBorderStyle.None)
				g.DrawRectangle(new Pen(c[TableColor.WindowFrame]), bounds);

			// Blocks are 8 pixels wide on a 10-pixel pitch, starting 3 pixels in. A block is drawn
			// only while it ends before x. With Left 0 and x 60, blocks start at 3, 13, 23, 33 and
			// 43. If x is below 11, no block is drawn.
			for (int i = bounds.Left + 3; i < bounds.Left + x - 8; i+=10)
				g.FillRectangle(redBrush, i, bounds.Top+2, 8, bounds.Height - 3);

			redBrush.Dispose();
		}

		/// <summary>
		/// Draws an item.
		/// </summary>
		/// <param name="bar">The control itself.</param>
		/// <param name="sbdevent">The owner draw item event.</param>
		public void DrawItem(StatusBar bar, StatusBarDrawItemEventArgs sbdevent) {
			ColorCollection c = ColorTable.Colors;
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			// NoWrap keeps the panel text on a single line.
			format.FormatFlags = StringFormatFlags.NoWrap;

			StatusBarPanel panel = sbdevent.Panel;

			// Right, and any other alignment value, maps to Far.
			if (panel.Alignment == HorizontalAlignment.Center)
				format.Alignment = StringAlignment.Center;
			else if (panel.Alignment== HorizontalAlignment.Left)
				format.Alignment = StringAlignment.Near;
			else
				format.Alignment = StringAlignment.Far;

			Rectangle bounds = sbdevent.Bounds;
			bounds.Width-=2;
			bounds.Height-=3;
			Graphics g = sbdevent.Graphics;

			if (sbdevent.Panel.BorderStyle!=StatusBarPanelBorderStyle.None)
				g.DrawRectangle(new Pen(c[TableColor.WindowFrame]), bounds);

			// The text and icon area is inset 2 pixels from the left and 1 pixel from the top,
			// inside the frame.
			bounds.Width-=2;
			bounds.Height-=1;
			bounds.X+=2;
			bounds.Y+=1;

			Rectangle textRect = new Rectangle(bounds.Location, bounds.Size);

			if (sbdevent.Panel.Icon!=null) {
				// The text starts 1 pixel past the icon's right edge.
				textRect.X += sbdevent.Panel.Icon.Width + 1;
				g.DrawIcon(sbdevent.Panel.Icon, bounds.X, bounds.Y);
			}

			g.DrawString(panel.Text, bar.Font, SystemBrushes.ControlText, textRect, format);
		}					
	}
}
