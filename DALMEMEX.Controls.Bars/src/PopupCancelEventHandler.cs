using System;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Delegate event receiver for the cancel event.
	/// </summary>
	/// <param name="sender">The object (FloatingForm) that sent the event.</param>
	/// <param name="e"># Not used.</param>
	/// <remarks>This is used internally, and basically hides the form from view.</remarks>
	internal delegate void PopupCancelEventHandler(object sender, System.EventArgs e);

}
