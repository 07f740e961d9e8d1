/*
 * Declares the handler signature taking the sender and a SetupChevronMenuEventArgs instance,
 * passed as args.
 */
namespace DALMEMEX.Controls.Bars
{
	public delegate void SetupChevronMenuEventHandler(object sender, SetupChevronMenuEventArgs args);
}
