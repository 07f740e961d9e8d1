// Stand-in for the vendor library (Infragistics.Win.Misc.Design): the drop-down button's designer.
namespace Infragistics.Win.Misc.Design
{
	public class UltraDropDownButtonDesigner : AutoSizeControlBaseDesigner
	{
	}
}
