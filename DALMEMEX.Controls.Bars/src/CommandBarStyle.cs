namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Specifies the behavior of the CommandBar, either as a menu bar or 
	/// a toolbar with all button items.
	/// </summary>
	public enum CommandBarStyle
	{
		/// <summary>
		/// Create a Command Bar with button items on it.
		/// </summary>
		Menu = 0,
		/// <summary>
		/// Create a ToolBar with only buttonitems on it.
		/// </summary>
		ToolBar = 1
	}
}
