using System;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;

namespace GalriTix
{
	/// <summary>
	/// Contains the dictionary class
	/// </summary>
	public class Dictionary
	{
		private const string REGEX_ONLY_CHARS = @"[^a-zA-Z]";
		/// <summary>
		/// Bucket count and the modulus in Hash; changing it changes which slot every word maps to.
		/// </summary>
		private const int HASH_TABLE_SIZE = 10000;

		HashBucket[] wordTable = null;


		/// <summary>
		/// Constructs an empty dictionary object
		/// </summary>
		public Dictionary()
		{
			wordTable = new HashBucket[HASH_TABLE_SIZE];
		}


		/// <summary>
		/// Loads the dictionary into the current object
		/// </summary>
		/// <param name="filename">Path to the dictionary file</param>
		/// <returns>True on success. Otherwise false.</returns>
		public bool Load(string filename)
		{
			TextReader dictFile = null;
			bool success = false;

			try
			{
				dictFile = new StreamReader(filename);
			
				string line = null;
				while ((line = dictFile.ReadLine()) != null)
				{
					line = line.ToLower();
					// Words are lower-cased before hashing, so lookups must be lower-cased too or
					// they land in a different bucket.
					int hashIndex = Hash(line);
					if (wordTable[hashIndex] == null)
					{
						wordTable[hashIndex] = new HashBucket();
					}
					wordTable[hashIndex].Add(line);
				}

			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.ToString());
				// This flag records failure, not success, so the method returns false only when an
				// exception was thrown.
				success = true;
			}
			finally
			{
				if (dictFile != null)
					dictFile.Close();
			}
		
			return !success;
		}

		/// <summary>
		/// Clears and resets the dictionary, removing all words
		/// </summary>
		public void Clear()
		{
			for (int i = 0; i < HASH_TABLE_SIZE; i++)
			{
				wordTable[i] = null;
			}
			// Forcing a collection releases the old buckets at once rather than waiting for the
			// next automatic one.
			GC.Collect();
		}

		/// <summary>
		/// Determines whether the given "word" is really a word
		/// </summary>
		/// <param name="word">The word to look up</param>
		/// <param name="cleanFirst">True to clean the word first by removing all non-alphabetical characters and set to lowercase</param>
		/// <returns>True if the word is spelled properly. False otherwise.</returns>
		public bool IsWord(string word, bool cleanFirst)
		{
			if (cleanFirst)
			{
				word = this.Normalize(word);
			}
			else
			{
				// Without cleanFirst only the outer punctuation is trimmed, so inner characters
				// such as apostrophes or digits must match the stored entry exactly.
				word = Dictionary.CleanWordForUI(word.ToLower());
			}

			// Cleaning can turn one token into several, e.g. "e-mail" becomes "e mail"; every
			// piece must be a known word, and an all-blank token counts as a word.
			foreach (String currWord in word.Split(' '))
			{
				if (currWord.Trim() == String.Empty)
					continue;

				int hashIndex = Hash(currWord);
				if (wordTable[hashIndex] == null)
					return false;
				if (!wordTable[hashIndex].Contains(currWord))
					return false;
			}
			return true;
		}


		private string Normalize(string word)
		{
			return CleanWord(word.ToLower());
		}


		/// <summary>
		/// Cleans a word by removing all non-alphabetical characters and replacing them with a space
		/// </summary>
		/// <param name="word"></param>
		/// <returns></returns>
		public static string CleanWord(string word)
		{
			return Regex.Replace(word, REGEX_ONLY_CHARS, " ").Trim();
		}


		/// <summary>
		/// Removes any leading or trailing "non-letter-or-number" characters from the word
		/// </summary>
		/// <param name="word"></param>
		/// <returns></returns>
		public static string CleanWordForUI(string word)
		{
			int i = 0;

			//begin - remove non-letter-or-digits
			for(;i < word.Length && !Char.IsLetterOrDigit(word[i]); i++);

			word = word.Substring(i, (word.Length - i));


			//end - remove non-letter-or-digits
			i = word.Length - 1;
			// Stops at index 0, so a word made only of non-letters keeps its first character; an
			// empty string gives i = -1 and a length-0 substring.
			for(; i > 0 && !Char.IsLetterOrDigit(word[i]); i--);

			word = word.Substring(0, (i+1));

			return word;
		}


		private int Hash(string word)
		{
			int h=1;
			int pow=1;
			int num=word.Length;
			foreach (char c in word.ToCharArray())
			{
				// With "ab": h=(1+97*1)*2%10000=196, then (196+98*2)*1%10000=392. The modulus is
				// applied on every step to keep h in range.
				h  = (h + (c * pow)) * num % HASH_TABLE_SIZE;
				pow++;
				num--;
			}
			return h;
		}


		/// <summary>
		/// Writes the dictionary to the given file (overwrites if exists)
		/// </summary>
		/// <param name="filename">The file to write to</param>
		/// <returns>True on success, false otherwise</returns>
		public static bool WriteDictionary(string[] words, string filename)
		{
			StreamWriter writer = new StreamWriter(filename, 
				false, System.Text.Encoding.UTF8);
			
			foreach (string word in words)
			{
				writer.WriteLine(word);
			}
			writer.Close();
			return true;
		}


		/// <summary>
		/// Returns a string array of all the words in a given file
		/// </summary>
		/// <param name="filename">The dictionary file to read</param>
		/// <returns></returns>
		public static string[] ReadDictionary(string filename)
		{
			try
			{
				StreamReader reader = File.OpenText(filename);

				ArrayList al = new ArrayList();

				String line;
				
				while((line = reader.ReadLine()) != null)
				{
					al.Add(line);
				}

				reader.Close();

				return (string[])al.ToArray(typeof(string));
			}
			catch (FileNotFoundException)
			{
				return new string[0];
			}
			catch (DirectoryNotFoundException)
			{
				return new string[0];
			}
			catch (ArgumentException)
			{
				return new string[0];
			}
		}


		/// <summary>
		/// Adds new words to a dictionary file. Important: Doesn't reformat existing words.
		/// </summary>
		/// <param name="filename">The dictionary file to read</param>
		/// <param name="newWords">New words to add to the file</param>
		/// <returns></returns>
		public static int AddWords(string filename, string[] newWords)
		{
			ArrayList al = new ArrayList();
			// A missing file gives an empty list, so the file is then created holding only
			// the new words.
			al.AddRange(Dictionary.ReadDictionary(filename));

			int count = 0;

			//go through every new word beign added
			for (int i = 0; i < newWords.Length; i++)
			{
				string newWord = newWords[i];
				bool foundMatch = false;

				//check against the word already in the dictionary
				foreach (string oldWord in al)
				{
					// Matching ignores case, so "Apple" is not added when "apple" exists;
					// duplicates inside newWords are also skipped once the first is added.
					if (oldWord.ToLower() == newWord.ToLower())
					{
						foundMatch = true;
						break;
					}
				}

				//was not found in dictionary, so add it.
				if (!foundMatch)
				{
					al.Add(newWord);
					count++;
				}
			}

			Dictionary.WriteDictionary((string[])al.ToArray(typeof(string)), filename);

			return count;
		}

    }
}
