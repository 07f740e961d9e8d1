/*
 * Represents one broken-link finding (link, error text, referring page and occurrence count) as a
 * list row via ToListViewItem, plus a comparer for sorting such rows. Rows are persisted as
 * pipe-separated lines of check marker, link, error, referrer and count, which Load and Save read
 * and write. The column order of ToListViewItem matches the comparer's column numbers 0 to 3.
 */
using System;
using System.IO;
using System.Collections.Generic;
using JalriVia;
using System.Globalization;

namespace Quavitix.InSite.Lib
{
    public class LinkErrorRow : QuavitixListViewable
    {
        private string referrer;
        private string link;
        private int count;
        private string error;

        public LinkErrorRow(string link, string error, string referrer, int count)
        {
            this.referrer = referrer;
            this.link = link;
            this.count = count;
            this.error = error;
        }

        public string Referrer
        {
            get { return referrer; }
        }

        public string Link
        {
            get { return link; }
        }

        public int Count
        {
            get { return count; }
        }

        public string Error
        {
            get { return error; }
        }

        public override QuavitixListViewItem ToListViewItem()
        {
            // Columns are link, error, count and referrer, in the order LinkErrorRowComparer
            // numbers them. QuavitixParent lets the list item lead back to this row.
            QuavitixListViewItem item = new QuavitixListViewItem(new string[] { link, error, count.ToString(), referrer });
            item.QuavitixParent = this;
            return item;
        }

        /// <summary>
        /// Never throws: a file that cannot be opened gives an empty list, and a line that fails to
        /// parse is skipped on its own.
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
                    try
                    {
                        string[] values = line.Split('|');
                        LinkErrorRow er;
                        // A four-field line has no count, so the count is taken as 1. A line with
                        // fewer than four fields throws on the index and is skipped, and any
                        // fields beyond the fifth are ignored. For 'X|a.htm|404|index.htm|3' the
                        // row is checked with count 3.
                        if (values.Length == 4)
                        {
                            er = new LinkErrorRow(values[1], values[2], values[3], 1);
                        }
                        else
                        {
                            er = new LinkErrorRow(values[1], values[2], values[3], Int32.Parse(values[4], CultureInfo.InvariantCulture));
                        }
                        // Any non-empty first field marks the row checked, not only 'X'.
                        er.Checked = (values[0].Length > 0);

                        lst.Add(er);
                    }
                    catch(Exception) { }
                }
                f.Close();
            }
            catch(Exception) {}
            return lst;
        }

        /// <summary>
        /// Unlike Load, this lets exceptions propagate: a file that cannot be created throws, and
        /// so does an item that is not a LinkErrorRow, at the cast. The file is truncated first and
        /// the count is always written, so every saved line has five fields.
        /// </summary>
        public static bool Save(string filename, QuavitixListViewable[] items)
        {
            StreamWriter f = new StreamWriter(File.Open(filename, FileMode.Create));
            foreach (QuavitixListViewable item in items)
            {
                LinkErrorRow er = (LinkErrorRow)item;
                if (er.Checked)
                {
                    f.Write('X');
                }
                f.Write('|');
                f.Write(er.Link);
                f.Write('|');
                f.Write(er.Error);
                f.Write('|');
                f.Write(er.Referrer);
                f.Write('|');
                f.Write(er.Count.ToString(CultureInfo.InvariantCulture));
                f.WriteLine();                	
            }
            f.Close();
            return true;
        }
    }

    public class LinkErrorRowComparer : QuavitixListViewItemComparer
    {
        private bool isReport;
        public bool ReportMode
        {
            get { return isReport; }
            set { isReport = value; }
        }
        public override int Compare(object x, object y)
        {
            int result = 0;
            LinkErrorRow a = (LinkErrorRow)x;
            LinkErrorRow b = (LinkErrorRow)y;

            // Report mode ignores column and ascending: rows sort by referrer, then by count from
            // smallest to largest.
            if (isReport)
            {
                int r = a.Referrer.CompareTo(b.Referrer);
                if (r == 0)
				{
                    int ct = a.Count;
                	r = ct.CompareTo(b.Count);
				}
            	return r;	
            }

            switch (column)
            {
                case 0: result = a.Link.CompareTo(b.Link); break;
                case 1: result = a.Error.CompareTo(b.Error); break;
                case 2: result = a.Count - b.Count; break;
                case 3: result = a.Referrer.CompareTo(b.Referrer); break;
            }

            // When ascending is set, the sign is flipped, so for counts 5 and 3 the result 2
            // becomes -2 and the row with 5 sorts first. A column number outside 0 to 3 leaves the
            // result at 0, which keeps rows equal.
            if (ascending)
            {
                return -result;
            }
            else
                return result;
        }
    }
}
