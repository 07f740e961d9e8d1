namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Represents the method that will handle the when the list group is expanded
	/// or contracted.  This is basically fired by the ListBar itself.
	/// </summary>
	public delegate void ExpandedEventHandler(object sender, ExpandedEventArgs e);
}
