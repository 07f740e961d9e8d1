using System;
using System.Collections.Generic;
using System.IO;
using JalriVia;

namespace GalriTix
{
	/// <summary>
	/// MisspelledWord as a row of the version 2 result list and of its saved .lv file.
	/// </summary>
	public partial class MisspelledWord
	{
		/// <summary>
		/// Cells are page, word, error type and context.
		/// </summary>
		public override QuavitixListViewItem ToListViewItem()
		{
			QuavitixListViewItem item = new QuavitixListViewItem(new string[] { page, word, WordErrorString(type), context });
			item.QuavitixParent = this;
			return item;
		}

		/// <summary>
		/// Lines are "[X]|page|word|type|context"; the context is the rest of the line. A line that
		/// cannot be read is skipped, and a missing file gives an empty list.
		/// </summary>
		public static List<QuavitixListViewable> Load(string filename)
		{
			List<QuavitixListViewable> lst = new List<QuavitixListViewable>();
			try
			{
				StreamReader f = new StreamReader(File.OpenRead(filename));
				string line;
				while ((line = f.ReadLine()) != null)
				{
					string[] v = line.Split(new char[] { '|' }, 5);
					if (v.Length < 5)
						continue;
					MisspelledWord w = new MisspelledWord(v[4], v[2], v[1], WordErrorEnum(v[3]));
					w.Checked = v[0].Length > 0;
					lst.Add(w);
				}
				f.Close();
			}
			catch (Exception) { }
			return lst;
		}

		/// <summary>
		/// Every item must be a MisspelledWord; an existing file is replaced.
		/// </summary>
		public static bool Save(string filename, QuavitixListViewable[] items)
		{
			StreamWriter f = new StreamWriter(File.Open(filename, FileMode.Create));
			foreach (QuavitixListViewable item in items)
			{
				MisspelledWord w = (MisspelledWord)item;
				f.WriteLine((w.Checked ? "X" : "") + "|" + w.page + "|" + w.word + "|" + WordErrorString(w.type) + "|" + w.context);
			}
			f.Close();
			return true;
		}
	}
}
