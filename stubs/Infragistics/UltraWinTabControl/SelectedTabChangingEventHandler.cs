// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): handler of SelectedTabChanging.
namespace Infragistics.Win.UltraWinTabControl
{
	public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);
}
