/*
 * Declares the handler signature for events that carry ItemClickedEventArgs data along with the
 * sending object.
 */
namespace DALMEMEX.Controls.Bars
{
	public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs e);
}
