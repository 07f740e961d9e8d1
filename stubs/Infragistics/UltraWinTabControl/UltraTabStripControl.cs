// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): a strip of tabs with no pages.
namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTabStripControl : UltraTabControlBase
	{
		protected override UltraTabPageControl CreateTabPage(UltraTab tab)
		{
			return null;
		}
	}
}
