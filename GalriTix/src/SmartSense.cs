using System;
using System.Collections;

namespace GalriTix
{
	public class SmartSense
	{
		private int maxPerPage;
		private int maxTotal;
		private MisspelledWord[] words;

		public SmartSense(MisspelledWord[] words, int sensitivity)
		{
			this.words = words;
			this.maxPerPage = sensitivity;
			// The total threshold is about twice the per-page one, e.g. sensitivity 3 gives 3 per
			// page or 5 overall.
			this.maxTotal = (sensitivity * 2) - 1;
		}

		/// <summary>
		/// Finds likely false positives from the given mistakes.
		/// </summary>
		/// <returns></returns>
		public ArrayList FindFalsePositives()
		{
			ArrayList ret = new ArrayList();

			string currPage = String.Empty;

			MistakeCounter mCounter = new MistakeCounter();

			foreach (MisspelledWord w in words)
			{
				//only count spelling mistakes and mixed case...
				if (w.Type == WordErrorType.Spelling || w.Type == WordErrorType.Mixed_Case)
				{
					//counter for page-based sensitivity (find words that occur on a lot of the same page)
					if (w.Page != currPage)
					{
						mCounter.NewPage();
						currPage = w.Page;
					}
					mCounter.AddCount(w.Word);
				}
			}

			// Commits the last page's counts; without it those would be missing from the max and
			// total.
			mCounter.NewPage();

			foreach (OccuranceCount c in mCounter.Counts)
			{
				// Either a word repeated a lot on one page or a word seen often overall is
				// reported as a likely false alarm.
				if (c.MaxPageCount >= maxPerPage || c.TotalCount >= maxTotal)
				{
					ret.Add(c);
				}
			}

			return ret;
		}
	}

	/// <summary>
	/// Defines a counter class for keeping track of false positives.
	/// </summary>
	public class MistakeCounter
	{
		private ArrayList occurances;

		/// <summary>
		/// Initializes an empty counter class
		/// </summary>
		public MistakeCounter()
		{
			occurances = new ArrayList();
		}


		/// <summary>
		/// Add a new occurance to the counter.
		/// </summary>
		/// <param name="word">The misspelled word.</param>
		public void AddCount(string word)
		{
			// See if there's an OccuranceCount with this word
			bool isNew = true;
			foreach(OccuranceCount oc in occurances)
			{
				//if the word is already found...
				if (oc.Word.ToLower() == word.ToLower())
				{
					oc.AddPageCount();
					isNew = false;
					break;
				}
			}

			//if its not found, add a new occurrance
			if (isNew)
			{
				occurances.Add(new OccuranceCount(word));
			}
		}
		
		
		/// <summary>
		/// Commits the current page counts to totals.
		/// </summary>
		/// <returns>Returns true on success. False otherwise.</returns>
		public bool NewPage()
		{
			foreach(OccuranceCount oc in occurances)
			{
				oc.ResetPageCount();
			}
			return true;
		}


		/// <summary>
		/// Returns an array containing all of the occurances in this counter.
		/// </summary>
		public OccuranceCount[] Counts
		{
			get
			{
				return (OccuranceCount[])occurances.ToArray(typeof(OccuranceCount));
			}
		}
	}

	public class OccuranceCount
	{
		private string word;
		private int thisPageCount = 0;
		private int maxPageCount = 0;
		private int totalCount = 0;

		public OccuranceCount(string word)
		{
			this.word = word;
			// Creation counts as the first occurrence on the current page.
			thisPageCount = 1;
		}

		/// <summary>
		/// Resets the page count. Also checks if current count
		/// is higher than the max on a single page. If so, the
		/// max is changed to the page count. Also updates the 
		/// total count.
		/// </summary>
		public void ResetPageCount()
		{
			// Must run before totals are read: counts on the current page reach MaxPageCount and
			// TotalCount only here.
			if (thisPageCount > maxPageCount)
				maxPageCount = thisPageCount;

			totalCount += thisPageCount;
			thisPageCount = 0;
		}

		/// <summary>
		/// Adds one to the current page count
		/// </summary>
		public void AddPageCount()
		{
			thisPageCount++;
		}

		/// <summary>
		/// Returns the maximum number of occurances on any single page.
		/// </summary>
		public int MaxPageCount{
			get{ return maxPageCount; }
		}


		/// <summary>
		/// Returns the total number of occurances over all pages.
		/// </summary>
		public int TotalCount{
			get{ return totalCount; }
		}

		public string Word{
			get{ return word; }
		}
	}
}
