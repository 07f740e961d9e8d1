// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): data of SelectedTabChanging;
// setting Cancel keeps the current tab.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTabControl
{
	public class SelectedTabChangingEventArgs : CancelEventArgs
	{
		public SelectedTabChangingEventArgs(UltraTab tab) { Tab = tab; }

		public UltraTab Tab { get; private set; }
	}
}
