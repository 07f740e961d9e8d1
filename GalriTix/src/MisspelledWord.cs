using System;

namespace GalriTix
{
	/// <summary>
	/// Defines a misspelled word object.
	/// </summary>  
	public partial class MisspelledWord : JalriVia.QuavitixListViewable
	{
		private string context;
		private string word;
		private string page;
		private WordErrorType type;


///<summary>
/// Generates a new MisspelledWord object.
///</summary>
///<param name="context">
/// The "context" or text surrounding the "misspelled word".
///</param>
///<param name="word">
/// The misspelled word.
///</param>
///<param name="page">
/// The name of the page that holds the incorrect word.
///</param>
      public MisspelledWord(string context, string word, string page, WordErrorType type)
		{
			this.context = context;
			this.word = word;
			// Page is compared by exact string in SmartSense to tell pages apart.
			this.page = page;
			this.type = type;
		}


		/// <summary>
		/// The "context" or text surrounding the "misspelled word".
		/// </summary>
		public string Context
		{
			get{ return context; }
		}

		/// <summary>
		/// The misspelled word.
		/// </summary>
		public string Word
		{
			get{ return word; }
		}

		/// <summary>
		/// The page, URL, or name of the document that contains the incorrect word.
		/// </summary>
		public string Page
		{
			get{ return page; }
		}


		public WordErrorType Type
		{
			get{ return type; }
		}


		/// <summary>
		/// Gets the string value for the given WordErrorType enum
		/// </summary>
		/// <param name="t">A WordErrorType value</param>
		/// <returns>Returns the string representation for the enum value.</returns>
		public static string WordErrorString(WordErrorType t)
		{
			// The returned text is also what WordErrorEnum parses, so the two must stay in step.
			switch (t)
			{
				case WordErrorType.Duplicate:
					return "Duplicate";

				case WordErrorType.Mixed_Case:
					return "Mixed Case";

				case WordErrorType.Spelling:
					return "Spelling";

				default:
					return "Unknown";
			}
		}


		/// <summary>
		/// Converts a string to an error type (Duplicate to Duplicate)
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static WordErrorType WordErrorEnum(string s)
		{
			// Matching is case-sensitive and any other text, including the "Unknown" label, gives
			// Unknown.
			if (s == WordErrorString(WordErrorType.Duplicate))
				return WordErrorType.Duplicate;
			else if (s == WordErrorString(WordErrorType.Mixed_Case))
				return WordErrorType.Mixed_Case;
			else if (s == WordErrorString(WordErrorType.Spelling))
				return WordErrorType.Spelling;
			
			return WordErrorType.Unknown;
		}
	}
}
