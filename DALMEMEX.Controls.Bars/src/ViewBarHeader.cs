/*
 * Header strip that paints a ViewBarPage through a renderer, which is Office2003 unless replaced.
 * Its height follows the page's icon and font; it is recalculated on layout and when the page is
 * set, and both setters repaint at once.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Controls.Bars
{
	internal class ViewBarHeader : Control
	{
		private IViewBarRenderer renderer;
		private ViewBarPage page;

		public ViewBarHeader() : base()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer,true);
			renderer = new DALMEMEX.Controls.Bars.ViewBarRenderers.Office2003();
			this.ResizeRedraw = true;
		}

		/// <summary>
		/// Height is the larger of the icon height and the font height plus 8. For example, a
		/// 16-pixel icon and a 13-pixel font give 21, and a 32-pixel icon gives 32. With no page
		/// the height is left unchanged.
		/// </summary>
		private void CalculateSize()
		{
			int height = 0;
			if (page != null)
			{
				if (page.Icon != null)
				{
					height = page.Icon.Height;
				}
				if ((page.Icon != null) && (this.Font.Height + 8 > height))
				{
					height = this.Font.Height + 8;
				}
				if (page.Icon == null)
				{
					height = this.Font.Height + 8;
				}
				// Assigning only on a difference keeps an unchanged height from causing another
				// resize.
				if (height != this.Height)
				{
					this.Height = height;
				}
			}
		}
	
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			this.CalculateSize();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			renderer.DrawHeader(e.Graphics, page, this.ClientRectangle, this.Font);
		}

		public ViewBarPage Page
		{
			get { return page; }
			set
			{
				page = value;
				CalculateSize();
				this.Refresh();
			}
		}

		public IViewBarRenderer Renderer
		{
			get { return renderer; }
			set
			{
				renderer = value;
				this.Refresh ();
			}
		}
	}
}
