// Stand-in for C1.Win.C1Command.C1OutBar: stacked page headers; clicking one shows its page
// (pages above it keep their headers at the top, the others at the bottom).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public class C1OutBar : Control, ISupportInitialize
	{
		const int HeaderHeight = 20;
		int selectedIndex;

		public bool ShowScrollButtons { get; set; }
		public int SelectedIndex { get { return selectedIndex; } set { selectedIndex = value; PerformLayout(); Invalidate(); } }

		List<C1OutPage> Pages => Controls.OfType<C1OutPage>().ToList();

		Rectangle HeaderBounds(int index, int count)
		{
			int top = index <= selectedIndex ? index * HeaderHeight : Height - (count - index) * HeaderHeight;
			return new Rectangle(0, top, Width, HeaderHeight);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.TextChanged += (s, a) => Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			List<C1OutPage> pages = Pages;
			for (int i = 0; i < pages.Count; i++)
			{
				pages[i].Visible = i == selectedIndex;
				if (i == selectedIndex)
					pages[i].SetBounds(0, (i + 1) * HeaderHeight, Width, Math.Max(0, Height - pages.Count * HeaderHeight));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			List<C1OutPage> pages = Pages;
			for (int i = 0; i < pages.Count; i++)
			{
				Rectangle r = HeaderBounds(i, pages.Count);
				ControlPaint.DrawButton(e.Graphics, r, ButtonState.Normal);
				TextRenderer.DrawText(e.Graphics, pages[i].Text, Font, r, ForeColor);
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			int count = Pages.Count;
			for (int i = 0; i < count; i++)
				if (HeaderBounds(i, count).Contains(e.Location))
					SelectedIndex = i;
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
