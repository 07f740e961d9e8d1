// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): data of SelectedTabChanged.
using System;

namespace Infragistics.Win.UltraWinTabControl
{
	public class SelectedTabChangedEventArgs : EventArgs
	{
		public SelectedTabChangedEventArgs(UltraTab tab)
		{
			Tab = tab;
		}

		public UltraTab Tab { get; private set; }
	}
}
