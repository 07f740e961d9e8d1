// Stand-in for C1.Win.C1Command.C1CommandControl: a command shown in a toolbar as its Control.
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public class C1CommandControl : C1Command
	{
		public Control Control { get; set; }
	}
}
