namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Represents the method to call when processing mouse events.
	/// </summary>
	internal delegate void MouseHookEventHandler(object sender, ref MouseHookEventArgs e);

}
