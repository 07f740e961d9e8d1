// Stand-in for the vendor library (Infragistics.Win.Design): the designer of the controls.
using System.Windows.Forms.Design;

namespace Infragistics.Win.Design
{
	public class UltraControlDesigner : ControlDesigner
	{
	}
}
