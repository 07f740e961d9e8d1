// Stand-in for the vendor library (Infragistics.Win): the widths of an element's four borders.
namespace Infragistics.Win
{
	public struct UIElementBorderWidths
	{
		public int Left, Top, Right, Bottom;
	}
}
