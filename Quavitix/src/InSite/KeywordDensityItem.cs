/*
 * Holds one keyword's count, density and location flags for a page, shows it as a list row, and
 * sorts such items. ToListViewItem builds an eight-column row whose order matches the comparer's
 * column numbers. In report mode the comparer ignores the chosen column and orders by page, then
 * by density with the highest first.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using JalriVia;
using Quavitix.InSite.Lib;
using Quavitix.InSite.SpellChecker;

namespace Quavitix.InSite
{
	/// <summary>
	/// Summary description for KeywordDensityItem.
	/// </summary>
	public class KeywordDensityItem : QuavitixListViewable
	{
		private string keyword;
		private int count;
		/// <summary>
		/// A WordLocation bit set, so one word can be marked in several places at once; each
		/// boolean property below tests a single bit.
		/// </summary>
		private WordLocation location;
		private string page;
		private double density;
		
		public KeywordDensityItem(string page, string keyword, int count, WordLocation loc, double density)
		{
			this.keyword = keyword;
			this.count = count;
			this.location = loc;
			this.page = page;
			this.density = density;
		}

		public string Keyword
		{
			get { return keyword; }
		}

		public int Count
		{
			get { return count; }
		}

		public string Page
		{
			get { return page; }
		}

		public bool Alt
		{
			get { return ((location & WordLocation.Alt) != 0); }
		}

		public bool Body
		{
			get { return ((location & WordLocation.Body) != 0); }
		}

		public bool MetaDescription
		{
			get { return ((location & WordLocation.MetaDescription) != 0); }
		}

		public bool MetaKeywords
		{
			get { return ((location & WordLocation.MetaKeywords) != 0); }
		}

		public bool Title
		{
			get { return ((location & WordLocation.Title) != 0); }
		}

		public double Density
		{
			get { return density; }
		}

		public override QuavitixListViewItem ToListViewItem()
		{
			string alt = string.Empty;
			string body = string.Empty;
			string description = string.Empty;
			string keywords = string.Empty;
			string title = string.Empty;

			// Each set location bit puts an X in its column, and the other columns stay empty.
			if ((location & WordLocation.Alt) > 0)
				alt = "X";

			if ((location & WordLocation.Body) > 0)
				body = "X";

			if ((location & WordLocation.MetaDescription) > 0)
				description = "X";

			if ((location & WordLocation.MetaKeywords) > 0)
				keywords = "X";

			if ((location & WordLocation.Title) > 0)
				title = "X";

			// Columns are word, count, density with one decimal and a percent sign, then body,
			// alt, description, keywords and title, matching the comparer's cases 0 to 7; e.g.
			// density 12.345 shows as 12.3%.
			QuavitixListViewItem item = new QuavitixListViewItem(new string[] {keyword, 
																				  count.ToString(),
																				  density.ToString("#0.0") + "%",
																				  body, 
																				  alt, 
																				  description,
																				  keywords, 
																				  title});
			// Keeps a link from the row back to the item it was built from.
			item.QuavitixParent = this;
			return item;
		}
	}

	/// <summary>
	/// Comparer that allows the sorting of KeywordDensityItems.
	/// </summary>
	public class KeywordDensityItemComparer : QuavitixListViewItemComparer
	{
		private bool isReport = false;

		public bool ReportMode 
		{
			set { isReport = value; }
			get { return isReport; }
		}

		public override int Compare(object x, object y)
		{
			int result = 0;
			KeywordDensityItem item1 = (KeywordDensityItem)x;
			KeywordDensityItem item2 = (KeywordDensityItem)y;

			//Special sorting if in report mode
			if (isReport)
			{
				//sort by page and attempt to sort by word density within that page
				result = item1.Page.CompareTo(item2.Page);

				// Within one page the density comparison is negated so the densest words come
				// first; e.g. 5.0 sorts before 2.5.
				if (result == 0)
					result = -item1.Density.CompareTo(item2.Density);

				return result;
			}


			switch (column)
			{
				case 0: //"Word"
					result = item1.Keyword.CompareTo(item2.Keyword);
					break;
				case 1: //Count
					result = item1.Count - item2.Count;
					break;
				case 2: //"Density"
					// Density is a double, so the difference is reduced to -1, 0 or 1; casting it
					// to int would turn a gap like 0.4 into 0.
					double diff = item1.Density - item2.Density;

					if (diff > 0)
						result = 1;
					else if (diff < 0)
						result = -1;
					else
						result = 0;

					break;
				case 3: //"Body"
					result = item1.Body.CompareTo(item2.Body);
					break;
				case 4: //"Alt"
					result = item1.Alt.CompareTo(item2.Alt);
					break;
				case 5: //"Description"
					result = item1.MetaDescription.CompareTo(item2.MetaDescription);
					break;
				case 6: //"Meta"
					result = item1.MetaKeywords.CompareTo(item2.MetaKeywords);
					break;
				case 7: //"Title"
					result = item1.Title.CompareTo(item2.Title);
					break;
			}

			// When ascending is set the sign is flipped, so the comparer's natural order is
			// reversed.
			if (ascending)
				return(-result);
			else
				return(result);
		}
	}
}
