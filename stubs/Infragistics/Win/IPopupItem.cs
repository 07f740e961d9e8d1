// Stand-in for the vendor library (Infragistics.Win): something a drop-down button can show.
using System;

namespace Infragistics.Win
{
	public interface IPopupItem
	{
		event EventHandler Closed;
		void Show(PopupInfo popupInfo);
		bool IsDisplayed { get; }
		void Close();
	}
}
