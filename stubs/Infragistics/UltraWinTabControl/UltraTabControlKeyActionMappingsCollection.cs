// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): custom key mappings. None are
// used here.
namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTabControlKeyActionMappingsCollection
	{
	}
}
