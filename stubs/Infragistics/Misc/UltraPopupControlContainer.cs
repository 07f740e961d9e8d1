// Stand-in for the vendor library (Infragistics.Win.Misc): the popup container, named only by the
// button's toolbox attribute; nothing in the programs shows one.
using System.ComponentModel;

namespace Infragistics.Win.Misc
{
	public class UltraPopupControlContainer : Component
	{
	}
}
