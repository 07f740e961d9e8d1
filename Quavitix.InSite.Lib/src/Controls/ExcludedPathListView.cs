using System.Windows.Forms;
using JalriVia;

namespace Quavitix.Controls
{
    /// <summary>
    /// The excluded paths of a project, with a type column that is shown only when needed.
    /// </summary>
    public class ExcludedPathListView : UserControl
    {
        private ListView lvPaths = new ListView();
        private ColumnHeader chPath = new ColumnHeader();
        private ColumnHeader chType = new ColumnHeader();

        public ExcludedPathListView()
        {
            chPath.Text = "Excluded Path";
            chPath.Width = 200;
            chType.Text = "Type";
            chType.Width = 75;
            lvPaths.View = View.Details;
            lvPaths.FullRowSelect = true;
            lvPaths.MultiSelect = false;
            lvPaths.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvPaths.BorderStyle = BorderStyle.None;
            lvPaths.Dock = DockStyle.Fill;
            lvPaths.Columns.AddRange(new ColumnHeader[] { chPath, chType });
            this.Controls.Add(lvPaths);
        }

        public void Clear()
        {
            lvPaths.Items.Clear();
        }

        public void AddRange(ExclusionPath[] paths)
        {
            foreach (ExclusionPath p in paths)
                lvPaths.Items.Add(new ListViewItem(new string[] { p.Path, p.ExcludeType.ToString() }));
        }

        public void HideType()
        {
            if (lvPaths.Columns.Contains(chType))
                lvPaths.Columns.Remove(chType);
        }

        public void ShowType()
        {
            if (!lvPaths.Columns.Contains(chType))
                lvPaths.Columns.Add(chType);
        }
    }
}
