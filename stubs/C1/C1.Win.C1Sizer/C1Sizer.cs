// Stand-in for C1.Win.C1Sizer.C1Sizer: a plain panel holding the controls it lays out.
using System.Windows.Forms;

namespace C1.Win.C1Sizer
{
	public class C1Sizer : Panel
	{
	}
}
