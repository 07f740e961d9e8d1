/*
 * Declares the handler signature that receives the sending object and a ListBarLabelEditEventArgs
 * instance.
 */
namespace DALMEMEX.Controls.Bars
{
	public delegate void ListBarLabelEditEventHandler(object sender, ListBarLabelEditEventArgs e);
}
