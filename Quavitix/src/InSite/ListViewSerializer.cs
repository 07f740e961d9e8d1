/*
 * Saves a list view's rows to a UTF-8 text file, one pipe-separated line per item, and loads such
 * a file back into a list view. When the list has checkboxes, the first field is X for a checked
 * item and empty otherwise. Both methods return false on any exception instead of throwing, and
 * the file is closed in either case.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace Quavitix.InSite
{
	/// <summary>
	/// ListView serialization helper functions
	/// </summary>
	public class ListViewSerializer
	{
		public static bool ListViewToFile(ListView lv, string filename)
		{
			//Create directory if necessary
			if(!String.IsNullOrEmpty(Path.GetDirectoryName(filename)) && !Directory.Exists(Path.GetDirectoryName(filename)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(filename));
			}

			StreamWriter stream = null;
			try
			{
				stream = new StreamWriter(filename, false, System.Text.Encoding.UTF8);

				foreach(ListViewItem item in lv.Items)
				{
					// Example: a checked item with sub-items a and b becomes X|a|b once the
					// trailing pipe is removed.
					StringBuilder line = new StringBuilder();

					//Write out checkbox
					if (lv.CheckBoxes)
					{
						if (item.Checked)
							line.Append("X|");
						else
							line.Append("|");
					} 
					
					//Write out SubItems
					foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
						line.Append(subItem.Text + "|");

					//Remove the trailing pipe, and write everything out
					line.Remove(line.Length - 1, 1);
					stream.WriteLine(line.ToString());
				}
			}
			catch(Exception)
			{
				return false;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}

			return true;
		}

		public static bool ListViewFromFile(ListView lv, string filename)
		{
			// The sorter is cleared before loading so rows stay in file order, and EndUpdate runs
			// in finally even if reading fails.
			lv.BeginUpdate();
			lv.Items.Clear();
			lv.ListViewItemSorter = null;
			StreamReader stream = null ;
			
			try
			{
				stream = new StreamReader(filename, System.Text.Encoding.UTF8);
				string line;

				while((line = stream.ReadLine()) != null)
				{
					string[] vals = line.Split('|');
					ListViewItem newLine = null;

					//If the listview has checkboxes
					if (lv.CheckBoxes) {
						// The first field is the checkbox marker and is skipped; e.g. "|a|b" gives
						// an unchecked item with sub-items a and b.
						string[] subitems = new String[vals.Length - 1];

						Array.Copy(vals, 1, subitems, 0, subitems.Length);
						newLine = new ListViewItem(subitems);

						if (vals[0] == "X")
							newLine.Checked = true;
					} else {
						newLine = new ListViewItem(vals);
					}

					lv.Items.Add(newLine);
				}
			}
			catch(Exception)
			{
				return false;
			}
			finally
			{
				if (stream != null)
					stream.Close();
				
				lv.EndUpdate();
			}

			return true;
		}
	}
}
