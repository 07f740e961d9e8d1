using System;
using System.Text.RegularExpressions;
using System.Collections;

namespace GalriTix
{
	/// <summary>
	/// Class for spell checking HTML files.
	/// </summary>
	public class PageChecker
	{
		/// <summary>
		/// Non-greedy, so each tag is removed on its own; (.|\n) lets a tag span lines.
		/// </summary>
		private const string HTML_CLEAN_REGEX = "<(.|\n)*?>";
		private const string SPACE = " ";
		private const string NONBR_SPACE = "&nbsp;";

		private const string SCRIPT_START = "<script";
		private const string SCRIPT_END = "</script>";
		private const string ALT_END = "/>";

		private const string STYLE_START = "<style";
		private const string STYLE_END = "</style>";
		
		private const string COMMENT_START = "<!--";
		private const string COMMENT_END = "-->";

		private const string EMAIL_REGEX = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
		private const string FILENAME_REGEX = @"^([^\.]+[\.][^\.]+)+$";

		/// <summary>
		/// Number of words kept on each side of a flagged word for its context.
		/// </summary>
		private const int CONTEXT_LEN = 5;

		SpellCheckOptions spellOptions;
		Dictionary dict;
		Dictionary customDict;

		/// <summary>
		/// Characters that are used to end a sentence (used to check if a word is the first one in the sentence).
		/// </summary>
		private char[] SENTENCE_PUNCT = {'.','!','?'};


		/// <summary>
		/// Initializes a new instance of the PageChecker class.
		/// </summary>
		/// <param name="dictFilename">The file location of the dictionary to use when checking words.</param>
		/// <param name="customDictFilename">The file location of an additional dictionary to use when checking words.</param>
		/// <param name="spellOptions">
		/// A SpellCheckOptions object containing the options for this page checker instance.
		/// </param>
		public PageChecker(string dictFilename, string customDictFilename, SpellCheckOptions spellOptions)
		{
			dict = new Dictionary();
			if (!dict.Load(dictFilename))
				throw new Exception("Unable to open dictionary file.");

			customDict = new Dictionary();
			// A custom list is optional and its load result is ignored, so a bad path just leaves
			// it empty.
			if (customDictFilename != null && customDictFilename != String.Empty)
				customDict.Load(customDictFilename);

			this.spellOptions = spellOptions;
		}


		private bool IsMixed(string word, ref WordErrorType reason)
		{
			//if we check mixed case, and the word is more than one letter...
			if (spellOptions.CheckMixedCase && word.Length > 1)
			{
				//move past non-letters until we reach the first letter
				int i = 1;
				// Starts at index 1, so a leading apostrophe or other first character is skipped;
				// a plain first letter is skipped as well, so "Hello" is compared from 'e'.
				for (; i < word.Length && !Char.IsLetter(word[i]); i++);

				//word contains no letters
				if (i >= word.Length)
					return false;
				
				//Is the first char after the apostraphe uppercase?
				bool firstCharUpper = Char.IsUpper(word[i]);
			
				//Start at second letter after apostraphe (account for dashes and other non-letters)
				for (int j = i+1; j < word.Length; j++)
					if (Char.IsLetter(word[j]) && (Char.IsUpper(word[j]) != firstCharUpper))
					{
						reason = WordErrorType.Mixed_Case;
						return true;
					}
			}
			return false;
		}


		private bool IsDouble(string word, string before, ref WordErrorType reason)
		{
			if (spellOptions.CheckDoubleWords
				&& word.Length > 0
				&& before.Length > 0
				&& word.ToLower() == Dictionary.CleanWordForUI(before).ToLower())
			{
				reason = WordErrorType.Duplicate;
				return true;
			}

			return false;
		}


		private bool IsAcronym(string word)
		{
			if (spellOptions.IgnoreAcronyms)
			{
				foreach(char c in word)
					if (Char.IsLower(c))
						return false;
				return true;
			}
			return false;
		}



		private bool IsProperName(string word, string before)
		{
			if (spellOptions.IgnoreProperNames && before.Length > 0)
			{
				//word cannot be first in sentence to be proper name
				foreach(char c in SENTENCE_PUNCT)
					if (c == before[before.Length-1])
						return false;

				//first letter must be uppercase to be proper name
				if (word.Length > 0 && Char.IsUpper(word[0]))
					return true;
			}
			return false;
		}

		private bool IsEmail(string word)
		{
			if (spellOptions.IgnoreEmailAddresses)
			{
				Regex eCheck = new Regex(EMAIL_REGEX);
				
				if (eCheck.IsMatch(word))
					return true;
			}
			return false;
		}


		private bool IsFilename(string word)
		{
			if (spellOptions.IgnoreFilenames)
			{
				Regex fCheck = new Regex(FILENAME_REGEX);
				if (fCheck.IsMatch(word))
					return true;
			}
			return false;
		}


		/// <summary>
		/// Finds the mistakes in a page acccording to the current configuration.
		/// </summary>
		/// <param name="pagebody">The entire page to be checked.</param>
		/// <param name="page">The URL of the HTML file.</param>
		/// <returns></returns>
		public ArrayList FindMistakes(string pagebody, string page)
		{
			ArrayList badWords = new ArrayList();

			//clean html elements from body
			pagebody = this.CleanPage(pagebody);

			//split pagebody into words by whitespace ( | |\v|\f|\n|\r\t )
			string[] words = pagebody.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);

			//spellcheck every word
			for (int i = 0; i < words.Length; i++)
			{
				WordErrorType errorType = WordErrorType.Spelling;

				string oldWord = Dictionary.CleanWordForUI(words[i]);
				// Duplicate and mixed-case checks run first so such words are reported even when
				// spelled correctly; words in the custom list are exempt from the mixed-case test.
				bool flagged = this.IsDouble(oldWord, (i > 0) ? words[i-1] : String.Empty, ref errorType)
					|| (!customDict.IsWord(words[i], false) && this.IsMixed(oldWord, ref errorType));

				if (!flagged
					&& (dict.IsWord(words[i], true)
					|| customDict.IsWord(words[i], false)
					|| this.IsProperName(oldWord, (i > 0) ? words[i-1] : String.Empty)
					|| this.IsAcronym(oldWord)
					|| this.IsEmail(oldWord)
					|| this.IsFilename(oldWord)))
				{
					continue;
				}

				//cut out context
				int start = (i < CONTEXT_LEN) ? 0 : i - CONTEXT_LEN;
				// end is exclusive, so a context holds up to 5 words before and 4 after the
				// flagged word, e.g. i=7 gives words 2 to 11.
				int end = (i + CONTEXT_LEN > words.Length) ? words.Length : i + CONTEXT_LEN;
        
				System.Text.StringBuilder context = new System.Text.StringBuilder();
				for (int j = start; j < end; j++)
				{
					context.Append(words[j]);
					context.Append(SPACE);
				}

				MisspelledWord newBadWord = new MisspelledWord(context.ToString().Trim(), oldWord, page, errorType);
				badWords.Add(newBadWord);

			}
			return badWords;
		}

		private string CleanPage(string pagebody)
		{
			// Scripts and styles are removed whole before tags are stripped, otherwise their code
			// would be checked as text.
			pagebody = CutSection(pagebody, SCRIPT_START, SCRIPT_END);
			pagebody = CutSection(pagebody, STYLE_START, STYLE_END);

			//remove HTML special entities
			pagebody = pagebody.Replace(NONBR_SPACE, SPACE);
			
			//strip tags
			pagebody = Regex.Replace(pagebody,HTML_CLEAN_REGEX,SPACE);

			//replace special HTML entities (like &nbsp;)
			pagebody = System.Web.HttpUtility.HtmlDecode(pagebody);

			return pagebody;
		}


private string CutSection(string pagebody, string beginTag, string endTag)
{
    int beginIndex;

    // Each pass restarts from the top on a lower-cased copy; positions match the original because
    // lower-casing here keeps the length.
    while ((beginIndex = pagebody.ToLower().IndexOf(beginTag)) != -1)
    {
        int endIndex;
        int endLength;

        //if there's a specific end tag, use it
        if (pagebody.ToLower().IndexOf(endTag, beginIndex) > -1)
        {
            endIndex = pagebody.ToLower().IndexOf(endTag, beginIndex);
            endLength = endTag.Length;
        }
        else
        {
            //else look for alt end (for <style /> and <script src=""/>)
            endIndex = pagebody.ToLower().IndexOf(ALT_END, beginIndex);
            endLength = ALT_END.Length;
        }

        // An unclosed section is left in place and stops further cutting.
        if (endIndex == -1)
            break;

        endIndex += endLength;
        pagebody = pagebody.Remove(beginIndex, (endIndex - beginIndex));
    }
    return pagebody;
}



	}
}
