// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): the page a tab shows; its
// background is the tab control's client area appearance.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTabPageControl : Panel
	{
		UltraTabControlBase tabControl;

		public UltraTab Tab { get; internal set; }

		internal UltraTabControlBase TabControl { get { return tabControl ?? Parent as UltraTabControlBase; } }

		internal void InitializeTabControl(UltraTabControlBase tabControl) { this.tabControl = tabControl; }

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			UltraTabControlBase owner = TabControl;
			if (owner != null && owner.HasClientAreaAppearance)
				owner.PaintClientArea(e.Graphics, ClientRectangle);
			else
				base.OnPaintBackground(e);
		}
	}
}
