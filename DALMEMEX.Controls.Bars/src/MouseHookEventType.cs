namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Tells the mouse event type, such as mouse move, up, down, double-click, etc.
	/// </summary>
	internal enum MouseHookEventType
	{
		/// <summary>
		/// Lists the kinds of mouse events that a mouse hook event can report.
		/// </summary>
		MouseMove,
		MouseDown,
		MouseUp,
		MouseWheel,
		DblClick
	}

}
