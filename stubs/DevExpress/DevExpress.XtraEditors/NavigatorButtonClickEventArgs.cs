// Stand-in for DevExpress.XtraEditors.NavigatorButtonClickEventArgs: the button clicked; Handled
// set by a handler keeps the navigator from doing the button's own action.
using System;

namespace DevExpress.XtraEditors
{
	public class NavigatorButtonClickEventArgs : EventArgs
	{
		public NavigatorButtonClickEventArgs(NavigatorButton button)
		{
			Button = button;
		}

		public NavigatorButton Button { get; }
		public bool Handled { get; set; }
	}
}
