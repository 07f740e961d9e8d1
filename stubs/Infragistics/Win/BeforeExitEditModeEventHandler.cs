// Stand-in for the vendor library (Infragistics.Win): handler of BeforeExitEditMode.
namespace Infragistics.Win
{
	public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);
}
