/*
 * Builds word counts for a whole project and for each page from stored word data, reports progress
 * through events, and lets words or pages be removed later. Summarize gets the project's URLs and
 * loads each page's counts. It adds them to a running total, to a merged per-word list and to a
 * per-page list, then sends a Done status and the finished event. RemoveWord and RemovePage keep
 * the total and per-word figures in step with the per-page lists.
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
	/// Summary description for WordCountEventArgs.
	/// </summary>
	public class WordCountEventArgs : System.EventArgs
	{
		string status;

		public WordCountEventArgs(string status)
		{
			this.status = status;
		}

		public string Status
		{
			get { return status; }
		}
	}

	/// <summary>
	/// Summary description for WordCountSummary.
	/// </summary>
	public class WordCountSummary
	{
		public event WordCountSummaryUpdateHandler WordCountSummaryUpdate;
		public event WordCountSummaryFinishedHandler WordCountSummaryFinished;

		//data
		private InSiteProject currentProject = null;		//currently loaded InSiteProject
		private int totalWordCount;							//total number of words in the project
		private int uniqueWords;							//number of unique words in the project
		private SortedList<string, WordCount> wordCountByWord;		//word count, indexed by the word itself
		/// <summary>
		/// Per-page counts keyed by URL, with each inner list keyed by word.
		/// </summary>
		private SortedList<string, SortedList<string, WordCount>> wordCountByPage;

		public WordCountSummary(InSiteProject proj)
		{
			currentProject = proj;

			wordCountByWord = new SortedList<string, WordCount>();
			wordCountByPage = new SortedList<string, SortedList<string, WordCount>>();
		}

		public void Summarize()
		{
			// A thread abort is caught and ends the run quietly, without the Done status or the
			// finished event.
			try
			{
				if (WordCountSummaryUpdate != null)
					WordCountSummaryUpdate(this, new WordCountEventArgs("Parsing URL Indexes"));
				
				string[] urls = WordCounter.GetURLs(currentProject);

				// Page number for the progress message, starting at 1; e.g. the first of 20 pages
				// reports Page 1 of 20.
				int i = 1;

				foreach (string url in urls)
				{
					if (WordCountSummaryUpdate != null)
						WordCountSummaryUpdate(this, new WordCountEventArgs("Summarizing Word Data (Page " + i + " of " + urls.Length + ")"));
					
					i++;
					WordCount[] words = WordCounter.LoadWords(currentProject, url);

					SortedList<string, WordCount> pageCounts = new SortedList<string, WordCount>();

					// A word already seen on an earlier page is merged into its project entry by
					// count and location. Each page stores its own new WordCount, so later changes
					// to the project entry don't affect it.
					foreach(WordCount word in words) 
					{
						//increment total word size
						totalWordCount += word.Count;
						
						//add wordcount
						if (wordCountByWord.ContainsKey(word.Word))
							wordCountByWord[word.Word].Add(word.Count, word.Location);
						else
							wordCountByWord.Add(word.Word, new WordCount(word.Word, word.Location, word.Count));

						//add to page count
						pageCounts.Add(word.Word, new WordCount(word.Word, word.Location, word.Count));
					}

					// URLs already present would make Add throw, so each instance expects one
					// Summarize run.
					wordCountByPage.Add(url, pageCounts);
				}

				//compute statistics
				uniqueWords = wordCountByWord.Count;

				if (WordCountSummaryUpdate != null)
					WordCountSummaryUpdate(this, new WordCountEventArgs("Done"));

				if (WordCountSummaryFinished != null)
					WordCountSummaryFinished(this, new EventArgs());
			}
			catch(System.Threading.ThreadAbortException) 
			{ }
		}

		public void RemoveWord(string word)
		{
			// Throws if the word is unknown; its whole count leaves the total, and it is removed
			// from every page.
			int count = wordCountByWord[word].Count;

			//decrement total word size
			totalWordCount -= count;

			//word was deleted
			uniqueWords--;

			//delete
			wordCountByWord.Remove(word);

			//remove each occurance from the page list
			foreach (SortedList<string, WordCount> words in wordCountByPage.Values)
			{
				if (words.ContainsKey(word))
					words.Remove(word);
			}
		}

		public void RemovePage(string page)
		{
			SortedList<string, WordCount> words = wordCountByPage[page];

			foreach (WordCount word in words.Values)
			{
				int count = word.Count;

				//update total word size
				totalWordCount -= count;

				// Adding a negative count takes this page's share off the project entry. The entry
				// stays even at zero, and uniqueWords is not changed.
				wordCountByWord[word.Word].Add(-count, word.Location);
			}

			wordCountByPage.Remove(page);
		}

		public int TotalWords
		{
			get { return totalWordCount; }
		}
		
		public int UniqueWords
		{
			get { return uniqueWords; }
		}

		//results accessors

		public WordCountByWordItem[] GetWordsByWords()
		{
			WordCountByWordItem[] wbw = new WordCountByWordItem[wordCountByWord.Count];
			int i = 0;

			foreach (WordCount word in wordCountByWord.Values)
			{
				wbw[i] = new WordCountByWordItem(word.Word, word.Count);
				i++;
			}

			return wbw;
		}

		public WordCountByPageItem[] GetWordsByPage()
		{
			WordCountByPageItem[] wbp = new WordCountByPageItem[wordCountByPage.Count];
			int i = 0;

			foreach (string page in wordCountByPage.Keys)
			{
				// Sums the page's word counts; e.g. words counted 3 and 4 give a page total of 7.
				int j = 0;

				foreach (WordCount word in wordCountByPage[page].Values)
				{
					j += word.Count;
				}

				wbp[i] = new WordCountByPageItem(page, j);
				i++;
			}

			return wbp;
		}
	}
}
