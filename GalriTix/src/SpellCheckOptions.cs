using System;
using System.IO;
using System.Text;
using System.Globalization;

namespace GalriTix
{
	/// <summary>
	/// Manages the options for spell checking operations
	/// </summary>
	public class SpellCheckOptions
	{
		#region Constants
		private const string I_EMAIL = "ignoreemail=";
		private const string I_NAMES = "ignorenames=";
		private const string I_ACRO = "ignoreacro=";
		private const string I_FILES = "ignorefiles=";
		private const string C_DWORD = "checkdoubles=";
		private const string C_MIXED = "checkmixed=";

		private const string SS_SENS = "ss_sensitivity=";
		#endregion

		private bool ignoreEmail;
		private bool ignoreProperNames;
		private bool ignoreAcronyms;
		private bool checkDoubleWords;
		private bool ignoreFilenames;
		private bool checkMixed;

		private int ssSensitivity;

		private string browserID;

		/// <summary>
		/// Constructs a new options object with default values.
		/// </summary>
		public SpellCheckOptions()
		{
			this.LoadDefaults();
		}

		/// <summary>
		/// Loads the default spell check options.
		/// </summary>
		public void LoadDefaults()
		{
			ignoreEmail = true;
			ignoreProperNames = false;
			ignoreAcronyms = true;
			checkDoubleWords = true;
			checkMixed = false;
			ignoreFilenames = true;

			// Default for SmartSense: 3 per page or 5 across pages.
			ssSensitivity = 3;
		}

		/// <summary>
		/// Loads a set of spell check options from a file.
		/// </summary>
		/// <param name="filename">The file to load the values from</param>
		/// <returns>True on success, false otherwise</returns>
		public bool LoadSettings(string filename)
		{
			try
			{
				// If an exception is thrown before Close the reader is not closed here.
				StreamReader reader = File.OpenText(filename);

				string line;
				
				// Parse values from settings file
				while((line = reader.ReadLine()) != null)
				{
					// Keys are matched case-sensitively at the start of each line; unknown lines
					// are ignored and later lines override earlier ones.
					if (line.StartsWith(I_EMAIL))
						ignoreEmail = Boolean.Parse(line.Substring(I_EMAIL.Length));
					else if (line.StartsWith(I_NAMES))
						ignoreProperNames = Boolean.Parse(line.Substring(I_NAMES.Length));
					else if (line.StartsWith(I_ACRO))
						ignoreAcronyms = Boolean.Parse(line.Substring(I_ACRO.Length));
					else if (line.StartsWith(I_FILES))
						ignoreFilenames = Boolean.Parse(line.Substring(I_FILES.Length));
					else if (line.StartsWith(C_DWORD))
						checkDoubleWords = Boolean.Parse(line.Substring(C_DWORD.Length));
					else if (line.StartsWith(C_MIXED))
						checkMixed = Boolean.Parse(line.Substring(C_MIXED.Length));
					else if (line.StartsWith(SS_SENS))
						ssSensitivity = Int32.Parse(line.Substring(SS_SENS.Length), CultureInfo.InvariantCulture);
				}

				reader.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}


		/// <summary>
		/// Saves the current set of spell check options to a file
		/// </summary>
		/// <param name="filename">The file to write to.</param>
		/// <returns>True on success, false otherwise.</returns>
		public bool SaveSettings(string filename)
		{
			try
			{
				// Overwrites the file; keys and formats must match what LoadSettings parses.
				StreamWriter writer = new StreamWriter(filename, 
					false, Encoding.UTF8);
            
				writer.WriteLine(I_EMAIL + ignoreEmail.ToString(CultureInfo.InvariantCulture));
				writer.WriteLine(I_NAMES + ignoreProperNames.ToString(CultureInfo.InvariantCulture));
				writer.WriteLine(I_ACRO + ignoreAcronyms.ToString(CultureInfo.InvariantCulture));
				writer.WriteLine(I_FILES + ignoreFilenames.ToString(CultureInfo.InvariantCulture));
				writer.WriteLine(C_DWORD + checkDoubleWords.ToString(CultureInfo.InvariantCulture));
				writer.WriteLine(C_MIXED + checkMixed.ToString(CultureInfo.InvariantCulture));
				
				writer.WriteLine(SS_SENS + ssSensitivity.ToString(CultureInfo.InvariantCulture));
				
				writer.Close();

				return true;
			}
			catch
			{
				return false;
			}
		}


		/// <summary>
		/// Flag a word as incorrect if its capitalization doesn't fit.
		/// </summary>
		public bool CheckMixedCase
		{
			get{ return checkMixed; }
			set{ checkMixed = value; }
		}

		/// <summary>
		/// Flag words that occur twice in a row.
		/// </summary>
		public bool CheckDoubleWords
		{
			get{ return checkDoubleWords; }
			set{ checkDoubleWords = value; }
		}

		/// <summary>
		/// Ignore email addresses when checking the file.
		/// </summary>
		public bool IgnoreEmailAddresses
		{
			get{ return ignoreEmail; }
			set{ ignoreEmail = value; }
		}

		/// <summary>
		/// Ignore filenames (i.e., "picture.jpg", "file.name.dat").
		/// </summary>
		public bool IgnoreFilenames
		{
			get{ return ignoreFilenames; }
			set{ ignoreFilenames = value; }
		}

		/// <summary>
		/// Ignore acronyms (words with all capital letters).
		/// </summary>
		public bool IgnoreAcronyms
		{
			get{ return ignoreAcronyms; }
			set{ ignoreAcronyms = value; }
		}

		/// <summary>
		/// Ignore proper names (words that are capitalized in the middle of a sentence).
		/// </summary>
		public bool IgnoreProperNames
		{
			get{ return ignoreProperNames; }
			set{ ignoreProperNames = value; }
		}

		/// <summary>
		/// Sets (or gets) the "smart sense" search configuration...
		/// </summary>
		public int SSSensitivity
		{
			get{ return ssSensitivity; }
			set{ ssSensitivity = value; }
		}
	}
}
