// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): a tab control whose tabs show
// pages.
using System.Drawing;

namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTabControl : UltraTabControlBase
	{
		protected override Size DefaultSize { get { return new Size(200, 100); } }

		protected override UltraTabPageControl CreateTabPage(UltraTab tab)
		{
			return tab == null ? new UltraTabSharedControlsPage() : new UltraTabPageControl();
		}
	}
}
