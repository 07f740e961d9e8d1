// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): data of SelectedTabChanged.
using System;

namespace Infragistics.Win.UltraWinTabControl
{
	public class SelectedTabChangedEventArgs : EventArgs
	{
		public SelectedTabChangedEventArgs(UltraTab previousSelectedTab, UltraTab tab)
		{
			PreviousSelectedTab = previousSelectedTab;
			Tab = tab;
		}

		public UltraTab PreviousSelectedTab { get; private set; }

		public UltraTab Tab { get; private set; }
	}
}
