// Stand-in for the vendor library (Infragistics.Win.UltraWinEditors): which editor button was clicked.
using System;

namespace Infragistics.Win.UltraWinEditors
{
	public class EditorButtonEventArgs : EventArgs
	{
		public EditorButtonEventArgs(EditorButton button) { Button = button; }

		public EditorButton Button { get; private set; }
	}
}
