// Stand-in for the vendor library (Infragistics.Shared): design-time editor of the About property.
using System.Drawing.Design;

namespace Infragistics.Shared
{
	public class AboutDialogEditor : UITypeEditor
	{
	}
}
