/*
 * Wraps a single page address as a one-column list row, and reads or writes a list of them as a
 * text file with one page per line. The matching comparer orders rows by page text.
 */
using System;
using System.Collections.Generic;
using System.IO;

using JalriVia;

namespace Quavitix.InSite.Lib
{
    public class SpellCheckedPage : QuavitixListViewable
    {
        private string page;
        public SpellCheckedPage(string pg)
        {
            page = pg;
        }

        public string Page
        {
            get { return page; }
        }

        public override JalriVia.QuavitixListViewItem ToListViewItem()
        {
            QuavitixListViewItem item = new QuavitixListViewItem(new string[] { page });
            item.QuavitixParent = this;
            return item;
        }

        /// <summary>
        /// Every line becomes a page, blank lines included. A file that cannot be opened yields an
        /// empty list instead of an exception.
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
                        lst.Add(new SpellCheckedPage(line));
                    }
                    catch (Exception) { }
                }
                f.Close();
            }
            catch (Exception) { }
            return lst;
        }

        /// <summary>
        /// Overwrites the file. An item that is not a SpellCheckedPage throws at the cast, and
        /// errors are not caught here.
        /// </summary>
        public static bool Save(string filename, QuavitixListViewable[] items)
        {
            StreamWriter f = new StreamWriter(File.Open(filename, FileMode.Create));
            foreach (QuavitixListViewable item in items)
            {
                SpellCheckedPage p = (SpellCheckedPage)item;
                f.WriteLine(p.Page);
            }
            f.Close();
            return true;
        }
    }

    public class SpellCheckedPageComparer : QuavitixListViewItemComparer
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
            SpellCheckedPage a = (SpellCheckedPage)x;
            SpellCheckedPage b = (SpellCheckedPage)y;

            // Both branches compare the same way. Report mode returns before the ascending check,
            // so its order is never reversed.
            if (isReport)
            {
                return a.Page.CompareTo(b.Page);
            }
            else
            {
                result = a.Page.CompareTo(b.Page);
            }

            // Ascending negates the culture-sensitive string.CompareTo result, so 'b.htm' sorts
            // before 'a.htm'.
            if (ascending)
            {
                return -result;
            }
            else
                return result;
        }
    }
}
