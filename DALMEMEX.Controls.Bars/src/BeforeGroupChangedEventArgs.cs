/*
 * Declares the handler signature that receives the sending object and a
 * BeforeGroupChangedEventArgs instance.
 */
namespace DALMEMEX.Controls.Bars
{
	public delegate void BeforeGroupChangedEventHandler(object sender, BeforeGroupChangedEventArgs e);
}
