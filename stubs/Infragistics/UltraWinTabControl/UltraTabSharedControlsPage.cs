// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): the hidden page that holds the
// controls shown on every page.
namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTabSharedControlsPage : UltraTabPageControl
	{
	}
}
