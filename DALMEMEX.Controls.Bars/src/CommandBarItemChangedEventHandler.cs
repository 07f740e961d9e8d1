namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Represents the method that will handle a change of a command bar item.
	/// </summary>
	public delegate void CommandBarItemChangedEventHandler(object sender, CommandBarItemChangedEventArgs e);
}
