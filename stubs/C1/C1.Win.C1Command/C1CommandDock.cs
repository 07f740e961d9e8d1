// Stand-in for C1.Win.C1Command.C1CommandDock: a panel along a form edge holding toolbars.
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public class C1CommandDock : Panel
	{
		public C1CommandDock()
		{
			Dock = DockStyle.Top;
			AutoSize = true;
		}
	}
}
