using System.Windows.Forms;
using JalriVia;

namespace Quavitix.Controls
{
    /// <summary>
    /// The protected pages of a project: page, method (POST or HTTP) and credentials.
    /// </summary>
    public class ProctedPageListView : ListView
    {
        public ProctedPageListView()
        {
            this.View = View.Details;
            this.FullRowSelect = true;
            this.MultiSelect = false;
            this.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.Columns.Add("Protected Page", 122);
            this.Columns.Add("Method", 81);
            this.Columns.Add("Credentials", 122);
        }

        public new void Clear()
        {
            this.Items.Clear();
        }

        public void AddRange(PassSite[] sites)
        {
            foreach (PassSite site in sites)
                this.Items.Add(new ListViewItem(new string[] { site.URL, site.Mode.ToString(), site.Credentials }));
        }
    }
}
