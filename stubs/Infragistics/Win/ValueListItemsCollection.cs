// Stand-in for the vendor library (Infragistics.Win): the items of a value list; adding repaints the
// owner.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class ValueListItemsCollection
	{
		readonly Control owner;
		readonly List<ValueListItem> items = new List<ValueListItem>();

		internal ValueListItemsCollection(Control owner) { this.owner = owner; }

		public int Count { get { return items.Count; } }

		public ValueListItem this[int index] { get { return items[index]; } }

		public void Add(ValueListItem item)
		{
			items.Add(item);
			owner.Invalidate();
		}
	}
}
