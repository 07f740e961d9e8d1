/*
 * Shows one word and its project count as a two-column list row and sorts such rows by word or
 * count, with the ascending flag reversing the sign of the result.
 */
using System;
using JalriVia;
using Quavitix.InSite.Lib;
using Quavitix.InSite.SpellChecker;

namespace Quavitix.InSite
{
	/// <summary>
	/// Summary description for WordCountByWordItem.
	/// </summary>
	public class WordCountByWordItem : QuavitixListViewable
	{
		private string word;
		private int count;

		public WordCountByWordItem(string word, int count)
		{
			this.word = word;
			this.count = count;
		}

		public string Word
		{
			get { return word; }
		}

		public int Count
		{
			get { return count; }
		}

		public override QuavitixListViewItem ToListViewItem()
		{
			QuavitixListViewItem item = new QuavitixListViewItem(new string[] { word, count.ToString() });
			item.QuavitixParent = this;

			return item;
		}
	}

	/// <summary>
	/// Sorting comparer for WordCountByWordItems.
	/// </summary>
	public class WordCountByWordItemComparer : QuavitixListViewItemComparer
	{
		public override int Compare(object x, object y)
		{
			int result = 0;
			WordCountByWordItem item1 = (WordCountByWordItem)x;
			WordCountByWordItem item2 = (WordCountByWordItem)y;

			switch (column) 
			{
				case 0:	//Word
					// String CompareTo uses culture-sensitive comparison.
					result = item1.Word.CompareTo(item2.Word);
					break;
				case 1: //Count
					// The count difference sets the order; e.g. 2 and 5 give -3, which becomes 3
					// when ascending is set.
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
