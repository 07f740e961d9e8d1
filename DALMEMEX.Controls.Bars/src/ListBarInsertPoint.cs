/*
 * Immutable insert position in a list bar: the items on each side, and whether the point lies over
 * an empty bar. CompareTo returns 0 only when all three values match under ==, and 1 otherwise.
 */
using System;

namespace DALMEMEX.Controls.Bars
{
	public sealed class ListBarInsertPoint : IComparable
	{
		private ListBarItem itemBefore;
		private ListBarItem itemAfter;
		private bool overEmptyBar;
		
		public int CompareTo(object obj)
		{
			int result = 1;
			
			ListBarInsertPoint ip = (ListBarInsertPoint)obj;

			if (ip.ItemBefore == ItemBefore && ip.ItemAfter == ItemAfter && ip.OverEmptyBar == OverEmptyBar)
			{
				result = 0;
			}
			
			return result;
		}

		public ListBarItem ItemBefore
		{
			get
			{
				return itemBefore;
			}
		}

		public ListBarItem ItemAfter
		{
			get
			{
				return itemAfter;
			}
		}

		public bool OverEmptyBar
		{
			get
			{
				return overEmptyBar;
			}
		}

		public ListBarInsertPoint(ListBarItem itemBefore, ListBarItem itemAfter, bool overEmptyBar)
		{
			this.itemBefore = itemBefore;
			this.itemAfter = itemAfter;
			this.overEmptyBar = overEmptyBar;
		}
	}
}
