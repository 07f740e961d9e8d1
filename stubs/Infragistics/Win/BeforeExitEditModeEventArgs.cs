// Stand-in for the vendor library (Infragistics.Win): raised before an editor leaves edit mode;
// setting Cancel keeps it editing.
using System.ComponentModel;

namespace Infragistics.Win
{
	public class BeforeExitEditModeEventArgs : CancelEventArgs
	{
	}
}
