namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Denotes either an Non-client type mouse event, such as on the border or
	/// another area, or a client type mouse event, such as on the inner part of
	/// the UserControl.
	/// </summary>
	internal enum MouseHookEventLocation
	{
		/// <summary>
		/// Client covers the inner area of the control; NonClient covers the border and similar
		/// areas.
		/// </summary>
		Client,
		NonClient
	}

}
