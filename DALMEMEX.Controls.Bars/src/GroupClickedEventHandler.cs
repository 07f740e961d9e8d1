/*
 * Declares the handler signature for events that carry GroupClickedEventArgs, with the raising
 * object as sender.
 */
namespace DALMEMEX.Controls.Bars
{
	public delegate void GroupClickedEventHandler(object sender, GroupClickedEventArgs e);
}
