// Stand-in for C1.Win.C1Command.C1OutPage: one page of a C1OutBar; Text is its header caption.
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public class C1OutPage : Panel
	{
	}
}
