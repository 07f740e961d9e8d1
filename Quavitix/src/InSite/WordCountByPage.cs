/*
 * Shows one page and its total word count as a two-column list row (page, count) and sorts such
 * rows by either column. The comparer's column numbers follow that row order, and the ascending
 * flag reverses the sign of the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JalriVia;
using Quavitix.InSite.Lib;
using Quavitix.InSite.SpellChecker;

namespace Quavitix.InSite
{
	/// <summary>
	/// Summary description for WordCountByPageItem.
	/// </summary>
	public class WordCountByPageItem : QuavitixListViewable
	{
		private string page;
		private int count;

		public WordCountByPageItem(string page, int count)
		{
			this.page = page;
			this.count = count;
		}

		public string Page
		{
			get { return page; }
		}

		public int Count
		{
			get { return count; }
		}

		public override QuavitixListViewItem ToListViewItem()
		{
			QuavitixListViewItem item = new QuavitixListViewItem(new string[] { page, count.ToString() });
			item.QuavitixParent = this;

			return item;
		}
	}

	/// <summary>
	/// Comparer that allows the sorting of WordCountByPageItems.
	/// </summary>
	public class WordCountByPageItemComparer : QuavitixListViewItemComparer
	{
		public override int Compare(object x, object y)
		{
			int result = 0;
			WordCountByPageItem item1 = (WordCountByPageItem)x;
			WordCountByPageItem item2 = (WordCountByPageItem)y;

			switch (column) 
			{
				case 0:
					result = item1.Page.CompareTo(item2.Page);
					break;
				case 1:
					// The count difference sets the order; e.g. 10 and 7 give 3, so the first item
					// comes after the second until ascending flips it.
					result = item1.Count - item2.Count;
					break;
			}

			if (ascending)
				return(-result);
			else
				return(result);
		}
	}
}
