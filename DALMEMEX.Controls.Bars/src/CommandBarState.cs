namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Describes the state of the command bar when the form is deactivated.
	/// </summary>
	public enum CommandBarState
	{
		/// <summary>
		/// The command bar is not active when the form is inactive.
		/// </summary>
		None = 0,
		/// <summary>
		/// The command bar can be hot when the form is inactive.
		/// </summary>
		Hot = 1,
		/// <summary>
		/// The command bar will always be hot even when the form is inactive.
		/// </summary>
		HotTracking = 2
	}
}
