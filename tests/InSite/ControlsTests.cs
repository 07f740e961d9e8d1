using System;
using System.Windows.Forms;
using GalriTix;
using JalriVia;
using Quavitix.Controls;
using Quavitix.InSite.Lib;
using Quavitix.InSite.SpellChecker;
using Xunit;

namespace Tests.InSite
{
    public class ControlsTests
    {
        private class ClickableListView : QuavitixListView
        {
            public void ClickColumn(int column)
            {
                OnColumnClick(new ColumnClickEventArgs(column));
            }
        }

        private static string[] Words(QuavitixListView lv)
        {
            return Array.ConvertAll(lv.Items, x => ((MisspelledWord)x).Word);
        }

        [Fact]
        public void ListViewSortsByTheClickedColumnAndShowsItsNoItemTextWhenEmpty()
        {
            using (Form f = new Form())
            {
                ClickableListView lv = new ClickableListView();
                lv.Columns.Add("Page");
                lv.Columns.Add("Word");
                lv.NoItemText = "No spelling mistakes found.";
                lv.ShowNoItemText = true;
                lv.Comparer = new MisspelledWordComparer();
                f.Controls.Add(lv);
                f.Show();
                Label empty = (Label)Array.Find(ControlsOf(lv), c => c is Label);
                Assert.True(empty.Visible);
                Assert.Equal("No spelling mistakes found.", empty.Text);

                MisspelledWord b = new MisspelledWord("", "beta", "p1", WordErrorType.Spelling);
                lv.AddRange(new QuavitixListViewable[] { b, new MisspelledWord("", "gamma", "p3", WordErrorType.Spelling), new MisspelledWord("", "alpha", "p2", WordErrorType.Spelling) });
                Assert.False(empty.Visible);
                lv.ClickColumn(1);
                Assert.Equal(new[] { "alpha", "beta", "gamma" }, Words(lv));
                lv.ClickColumn(1);
                Assert.Equal(new[] { "gamma", "beta", "alpha" }, Words(lv));
                lv.ClickColumn(0);
                Assert.Equal(new[] { "beta", "alpha", "gamma" }, Words(lv));

                lv.SelectedItem = b;
                Assert.Same(b, lv.SelectedItem);
                lv.RemoveAt(new[] { 2, 0 });
                Assert.Equal(new[] { "alpha" }, Words(lv));
                lv.Clear();
                Assert.True(empty.Visible);
            }
        }

        [Fact]
        public void CheckingARowChecksItsResult()
        {
            QuavitixListView lv = new QuavitixListView();
            lv.CheckBoxes = true;
            lv.CheckedStrikeout = true;
            LinkErrorRow row = new LinkErrorRow("a", "404", "r", 1);
            lv.Add(row);
            ((ListView)lv).Items[0].Checked = true;
            Assert.True(row.Checked);
            Assert.True(((ListView)lv).Items[0].Font.Strikeout);
        }

        [Fact]
        public void ClonedMenuItemRaisesTheOriginalsClickHandler()
        {
            CloneableToolStripMenuItem item = new CloneableToolStripMenuItem();
            item.Text = "Open Page in Browser";
            object clicked = null;
            item.Click += (s, e) => clicked = s;
            ToolStripItem clone = item.Clone();
            Assert.Equal("Open Page in Browser", clone.Text);
            clone.PerformClick();
            Assert.Same(clone, clicked);
        }

        private static Control[] ControlsOf(Control c)
        {
            Control[] all = new Control[c.Controls.Count];
            c.Controls.CopyTo(all, 0);
            return all;
        }
    }
}
