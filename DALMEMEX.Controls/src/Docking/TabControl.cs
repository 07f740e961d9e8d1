using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Controls.Docking
{
	/// <summary>
	/// A row of tabs, one for each <see cref="TabPage"/>; clicking a tab shows its page and hides the others.
	/// </summary>
	public class TabControl : Control, ISupportInitialize
	{
		private const int StripHeight = 24;
		private readonly TabPageCollection tabPages;
		private readonly ToolTip toolTip = new ToolTip();
		private int selectedIndex = -1;
		private bool boldSelectedPage, positionTop;
		private BorderStyle borderStyle = BorderStyle.None;

		public event EventHandler PageGotFocus;

		public TabControl()
		{
			tabPages = new TabPageCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TabPageCollection TabPages
		{
			get { return tabPages; }
		}

		public TabPosition Appearance { get; set; }
		public bool PixelArea { get; set; }
		public bool PixelBorder { get; set; }
		public bool MultilineFullWidth { get; set; }
		public bool ShrinkPagesToFit { get; set; }
		public bool ShowArrows { get; set; }
		public bool ShowClose { get; set; }
		public bool DragDropReorder { get; set; }
		public bool DragFromControl { get; set; }
		public bool DragOverSelect { get; set; }

		public bool BoldSelectedPage
		{
			get { return boldSelectedPage; }
			set { boldSelectedPage = value; Invalidate(); }
		}

		/// <summary>Tabs above the pages when true, below them when false.</summary>
		public bool PositionTop
		{
			get { return positionTop; }
			set { positionTop = value; PerformLayout(); Invalidate(); }
		}

		public BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; PerformLayout(); Invalidate(); }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				if (value == selectedIndex || value >= tabPages.Count) return;
				selectedIndex = value;
				for (int i = 0; i < tabPages.Count; i++) tabPages[i].Visible = i == value;
				Invalidate();
				if (value >= 0 && PageGotFocus != null) PageGotFocus(tabPages[value], EventArgs.Empty);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TabPage SelectedTab
		{
			get { return selectedIndex < 0 ? null : tabPages[selectedIndex]; }
			set { SelectedIndex = tabPages.IndexOf(value); }
		}

		public void BeginInit() {}

		public void EndInit()
		{
			PerformLayout();
		}

		internal void PageAdded(TabPage page)
		{
			page.Visible = false;
			Controls.Add(page);
			if (selectedIndex < 0) SelectedIndex = tabPages.IndexOf(page);
			PerformLayout();
			Invalidate();
		}

		internal void PageRemoved(TabPage page)
		{
			for (int i = Controls.Count - 1; i >= 0; i--)
				if (Controls[i] == page || (page == null && Controls[i] is TabPage)) Controls.RemoveAt(i);
			int keep = Math.Min(selectedIndex, tabPages.Count - 1);
			selectedIndex = -1;
			SelectedIndex = keep;
			Invalidate();
		}

		private Rectangle StripRectangle
		{
			get { return new Rectangle(0, positionTop ? 0 : Height - StripHeight, Width, StripHeight); }
		}

		private Font TabFont(int index)
		{
			return boldSelectedPage && index == selectedIndex ? new Font(Font, FontStyle.Bold) : Font;
		}

		private Rectangle TabRectangle(int index)
		{
			int x = 4;
			Rectangle strip = StripRectangle;
			for (int i = 0; ; i++)
			{
				Image icon = tabPages[i].Icon;
				int width = TextRenderer.MeasureText(tabPages[i].Title, TabFont(i)).Width + 12 + (icon == null ? 0 : icon.Width + 4);
				if (i == index) return new Rectangle(x, strip.Y + (positionTop ? 3 : 0), width, strip.Height - 3);
				x += width;
			}
		}

		private int TabAt(Point p)
		{
			for (int i = 0; i < tabPages.Count; i++)
				if (TabRectangle(i).Contains(p)) return i;
			return -1;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			int b = borderStyle == BorderStyle.None ? 0 : 1;
			Rectangle area = new Rectangle(b, (positionTop ? StripHeight : 0) + b, Width - 2 * b, Height - StripHeight - 2 * b);
			foreach (TabPage page in tabPages) page.Bounds = area;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int i = TabAt(new Point(e.X, e.Y));
			if (i >= 0) SelectedIndex = i;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int i = TabAt(new Point(e.X, e.Y));
			string tip = i < 0 ? "" : tabPages[i].ToolTipText;
			if (toolTip.GetToolTip(this) != tip) toolTip.SetToolTip(this, tip);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle strip = StripRectangle;
			g.FillRectangle(SystemBrushes.Control, ClientRectangle);
			int edge = positionTop ? strip.Bottom - 1 : strip.Top;
			g.DrawLine(SystemPens.ControlDark, 0, edge, Width, edge);
			for (int i = 0; i < tabPages.Count; i++)
			{
				Rectangle r = TabRectangle(i);
				Font font = TabFont(i);
				if (i == selectedIndex)
				{
					g.FillRectangle(SystemBrushes.Control, r);
					int far = positionTop ? r.Top : r.Bottom - 1;
					g.DrawLines(SystemPens.ControlDark, new Point[] { new Point(r.Left, edge), new Point(r.Left, far), new Point(r.Right - 1, far), new Point(r.Right - 1, edge) });
					g.DrawLine(SystemPens.Control, r.Left + 1, edge, r.Right - 2, edge);
				}
				else if (i + 1 != selectedIndex)
					g.DrawLine(SystemPens.ControlDark, r.Right - 1, r.Top + 4, r.Right - 1, r.Bottom - 4);
				Image icon = tabPages[i].Icon;
				if (icon != null)
				{
					g.DrawImage(icon, r.X + 6, r.Y + (r.Height - icon.Height) / 2, icon.Width, icon.Height);
					r = new Rectangle(r.X + icon.Width + 4, r.Y, r.Width - icon.Width - 4, r.Height);
				}
				TextRenderer.DrawText(g, tabPages[i].Title, font, r, i == selectedIndex ? SystemColors.ControlText : SystemColors.GrayText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
				if (font != Font) font.Dispose();
			}
			if (borderStyle != BorderStyle.None)
				g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
