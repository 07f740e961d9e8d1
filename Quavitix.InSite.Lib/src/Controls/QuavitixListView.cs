using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JalriVia;

namespace Quavitix.Controls
{
    /// <summary>
    /// A details list of QuavitixListViewable rows. Items gives the rows in display order; a
    /// column click sorts through Comparer (again on the same column reverses it); NoItemText is
    /// shown while the list is empty; with CheckedStrikeout a checked row is struck out, and the
    /// row object's Checked follows its check box.
    /// </summary>
    public class QuavitixListView : ListView
    {
        private QuavitixListViewItemComparer comparer;
        private int sortColumn = -1;
        private bool showNoItemText;
        private bool checkedStrikeout;
        private Label noItemLabel = new Label();

        public QuavitixListView()
        {
            this.View = View.Details;
            this.FullRowSelect = true;
            this.noItemLabel.AutoSize = false;
            this.noItemLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.noItemLabel.ForeColor = SystemColors.GrayText;
            this.noItemLabel.BackColor = SystemColors.Window;
            this.noItemLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(this.noItemLabel);
        }

        public new QuavitixListViewable[] Items
        {
            get
            {
                QuavitixListViewable[] items = new QuavitixListViewable[base.Items.Count];
                for (int i = 0; i < items.Length; i++)
                    items[i] = ((QuavitixListViewItem)base.Items[i]).QuavitixParent;
                return items;
            }
        }

        public new QuavitixListViewable[] SelectedItems
        {
            get
            {
                QuavitixListViewable[] items = new QuavitixListViewable[base.SelectedItems.Count];
                for (int i = 0; i < items.Length; i++)
                    items[i] = ((QuavitixListViewItem)base.SelectedItems[i]).QuavitixParent;
                return items;
            }
        }

        /// <summary>
        /// The first selected row, or null; setting it selects only that row (null clears).
        /// </summary>
        public QuavitixListViewable SelectedItem
        {
            get { return base.SelectedItems.Count > 0 ? ((QuavitixListViewItem)base.SelectedItems[0]).QuavitixParent : null; }
            set
            {
                foreach (QuavitixListViewItem item in base.Items)
                    item.Selected = value != null && item.QuavitixParent == value;
            }
        }

        public int Count
        {
            get { return base.Items.Count; }
        }

        public QuavitixListViewItemComparer Comparer
        {
            get { return comparer; }
            set { comparer = value; }
        }

        public string NoItemText
        {
            get { return noItemLabel.Text; }
            set { noItemLabel.Text = value; }
        }

        public bool ShowNoItemText
        {
            get { return showNoItemText; }
            set { showNoItemText = value; UpdateNoItemText(); }
        }

        public bool CheckedStrikeout
        {
            get { return checkedStrikeout; }
            set { checkedStrikeout = value; }
        }

        public void Add(QuavitixListViewable item)
        {
            base.Items.Add(MakeItem(item));
            UpdateNoItemText();
        }

        public void AddRange(QuavitixListViewable[] items)
        {
            ListViewItem[] lvItems = new ListViewItem[items.Length];
            for (int i = 0; i < items.Length; i++)
                lvItems[i] = MakeItem(items[i]);
            base.Items.AddRange(lvItems);
            UpdateNoItemText();
        }

        public void AddRange(List<QuavitixListViewable> items)
        {
            AddRange(items.ToArray());
        }

        public void Remove(QuavitixListViewable item)
        {
            foreach (QuavitixListViewItem lvItem in base.Items)
                if (lvItem.QuavitixParent == item)
                {
                    base.Items.Remove(lvItem);
                    break;
                }
            UpdateNoItemText();
        }

        /// <summary>
        /// Removes the rows at the given display positions.
        /// </summary>
        public void RemoveAt(int[] indices)
        {
            int[] sorted = (int[])indices.Clone();
            Array.Sort(sorted);
            this.BeginUpdate();
            for (int i = sorted.Length - 1; i >= 0; i--)
                base.Items.RemoveAt(sorted[i]);
            this.EndUpdate();
            UpdateNoItemText();
        }

        public new void Clear()
        {
            base.Items.Clear();
            UpdateNoItemText();
        }

        /// <summary>
        /// Puts the rows back in the order Comparer gives for its current column and direction.
        /// </summary>
        public void ReDoSort()
        {
            if (comparer == null)
                return;
            List<QuavitixListViewable> rows = new List<QuavitixListViewable>(this.Items);
            rows.Sort(comparer.Compare);
            QuavitixListViewable[] selected = this.SelectedItems;
            this.BeginUpdate();
            base.Items.Clear();
            AddRange(rows);
            foreach (QuavitixListViewItem item in base.Items)
                item.Selected = Array.IndexOf(selected, item.QuavitixParent) >= 0;
            this.EndUpdate();
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            if (comparer != null)
            {
                // The comparers treat "ascending" as reversed, so a first click gives A to Z.
                comparer.Ascending = e.Column == sortColumn && !comparer.Ascending;
                comparer.Column = sortColumn = e.Column;
                ReDoSort();
            }
            base.OnColumnClick(e);
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            QuavitixListViewItem item = e.Item as QuavitixListViewItem;
            if (item != null && item.QuavitixParent != null)
            {
                item.QuavitixParent.Checked = item.Checked;
                SetStrikeout(item);
            }
            base.OnItemChecked(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateNoItemText();
        }

        private QuavitixListViewItem MakeItem(QuavitixListViewable row)
        {
            QuavitixListViewItem item = row.ToListViewItem();
            item.Checked = row.Checked;
            SetStrikeout(item);
            return item;
        }

        private void SetStrikeout(ListViewItem item)
        {
            if (checkedStrikeout)
                item.Font = new Font(this.Font, item.Checked ? FontStyle.Strikeout : FontStyle.Regular);
        }

        private void UpdateNoItemText()
        {
            noItemLabel.SetBounds(0, 30, this.ClientSize.Width, 20);
            noItemLabel.Visible = showNoItemText && base.Items.Count == 0;
            if (noItemLabel.Visible)
                noItemLabel.BringToFront();
        }
    }
}
