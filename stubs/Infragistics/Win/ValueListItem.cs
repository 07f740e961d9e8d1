// Stand-in for the vendor library (Infragistics.Win): an item of a value list (an option set's item).
namespace Infragistics.Win
{
	public class ValueListItem
	{
		public object DataValue { get; set; }

		public string DisplayText { get; set; }
	}
}
