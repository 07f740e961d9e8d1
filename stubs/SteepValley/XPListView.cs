// Stand-in for SteepValley.Windows.Forms.XPListView (not in the tree): a ListView with the
// ExtendedView views, tile columns and groups. Items join the group their GroupIndex names; in
// AutoGroupMode they are grouped by their text in AutoGroupColumn instead. Groups are (re)applied
// when the handle is created and when ShowGroups or AutoGroupMode is set.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SteepValley.Windows.Forms
{
    public class XPListView : ListView
    {
        public class XPListViewGroupCollection : List<XPListViewGroup>
        {
            readonly XPListView owner;
            internal XPListViewGroupCollection(XPListView owner) { this.owner = owner; }
            public new void Add(XPListViewGroup group) { base.Add(group); owner.BaseGroups.Add(group.Group); }
        }

        ExtendedView view = ExtendedView.LargeIcons;
        bool autoGroupMode;

        public XPListView() { Groups = new XPListViewGroupCollection(this); }

        public XPListView(IContainer container) : this() { container.Add(this); }

        public new XPListViewGroupCollection Groups { get; }
        ListViewGroupCollection BaseGroups => base.Groups;
        public ColumnHeader AutoGroupColumn { get; set; }
        public int[] TileColumns { get; set; }

        public bool AutoGroupMode { get => autoGroupMode; set { autoGroupMode = value; ApplyGroups(); } }

        public new bool ShowGroups { get => base.ShowGroups; set { base.ShowGroups = value; ApplyGroups(); } }

        public new ExtendedView View
        {
            get => view;
            set
            {
                view = value;
                base.View = value == ExtendedView.LargeIcons ? System.Windows.Forms.View.LargeIcon
                    : value == ExtendedView.SmallIcons ? System.Windows.Forms.View.SmallIcon
                    : value == ExtendedView.List ? System.Windows.Forms.View.List
                    : value == ExtendedView.Details ? System.Windows.Forms.View.Details : System.Windows.Forms.View.Tile;
            }
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            ApplyGroups();
        }

        void ApplyGroups()
        {
            int column = autoGroupMode && AutoGroupColumn != null ? AutoGroupColumn.Index : -1;
            if (column >= 0)
            {
                BaseGroups.Clear();
                Groups.Clear();
            }
            var byText = new Dictionary<string, ListViewGroup>();
            foreach (ListViewItem item in Items)
            {
                if (column >= 0)
                {
                    string text = column < item.SubItems.Count ? item.SubItems[column].Text : "";
                    if (!byText.TryGetValue(text, out ListViewGroup g))
                        BaseGroups.Add(byText[text] = g = new ListViewGroup(text));
                    item.Group = g;
                }
                else if (item is XPListViewItem x && x.GroupIndex >= 0)
                    item.Group = Groups.Find(g => g.GroupIndex == x.GroupIndex)?.Group;
            }
        }
    }
}
