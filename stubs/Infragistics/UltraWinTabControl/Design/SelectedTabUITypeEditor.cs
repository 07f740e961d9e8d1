// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl.Design): design-time editor of
// the selected tab.
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinTabControl.Design
{
	public class SelectedTabUITypeEditor : UITypeEditor
	{
	}
}
