// Stand-in for the vendor library (Infragistics.Win.UltraWinTabs): the tab state of a tab control.
namespace Infragistics.Win.UltraWinTabs
{
	public class TabManager
	{
		public object FirstDisplayedTabItem { get; set; }
		public object HotTrackTabItem { get; set; }
		public object SelectedTabItem { get; set; }
	}
}
