/*
 * Declares the handler signature taking the sender and a TornOffEventArgs instance, passed as
 * args.
 */
namespace DALMEMEX.Controls.Bars
{
	public delegate void TornOffEventHandler(object sender, TornOffEventArgs args);
}
