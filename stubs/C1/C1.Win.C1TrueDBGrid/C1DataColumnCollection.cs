// Stand-in for the column list of C1.Win.C1TrueDBGrid.C1TrueDBGrid; the grid shows the columns
// in this order.
using System;
using System.Collections.ObjectModel;

namespace C1.Win.C1TrueDBGrid
{
	public class C1DataColumnCollection : Collection<C1DataColumn>
	{
		readonly Action changed;

		internal C1DataColumnCollection(Action changed)
		{
			this.changed = changed;
		}

		protected override void InsertItem(int index, C1DataColumn item) { base.InsertItem(index, item); changed(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); changed(); }
		protected override void ClearItems() { base.ClearItems(); changed(); }
	}
}
