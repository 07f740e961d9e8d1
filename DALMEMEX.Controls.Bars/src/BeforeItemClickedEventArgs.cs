using System;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// EventHandler for the BeforeItemClicked event, which is fired by the CommandBar
	/// just before it would call the Click event on its CommandBarItems.
	/// </summary>
	public delegate void BeforeItemClickedEventHandler(object sender, BeforeItemClickedEventArgs e);
}
