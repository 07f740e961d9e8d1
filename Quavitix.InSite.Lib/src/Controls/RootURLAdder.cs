using System;
using System.Windows.Forms;

namespace Quavitix.Controls
{
    /// <summary>
    /// Shows a project's root URL and edits the further root URLs its crawl starts from.
    /// </summary>
    public class RootURLAdder : UserControl
    {
        private Label lRoot = new Label();
        private TextBox tbRoot = new TextBox();
        private TextBox tbURL = new TextBox();
        private Button bAdd = new Button();
        private Button bRemove = new Button();
        private ListBox lbURLs = new ListBox();

        public RootURLAdder()
        {
            lRoot.SetBounds(0, 3, 70, 20);
            lRoot.Text = "Root URL:";
            tbRoot.SetBounds(75, 0, 325, 20);
            tbRoot.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbRoot.ReadOnly = true;
            tbURL.SetBounds(0, 30, 315, 20);
            tbURL.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            bAdd.SetBounds(325, 30, 75, 23);
            bAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bAdd.Text = "Add";
            bAdd.Click += new EventHandler(bAdd_Click);
            lbURLs.SetBounds(0, 60, 315, 215);
            lbURLs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            bRemove.SetBounds(325, 60, 75, 23);
            bRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bRemove.Text = "Remove";
            bRemove.Click += new EventHandler(bRemove_Click);
            this.Controls.AddRange(new Control[] { lRoot, tbRoot, tbURL, bAdd, lbURLs, bRemove });
            this.Size = new System.Drawing.Size(405, 278);
        }

        public string RootURL
        {
            get { return tbRoot.Text; }
            set { tbRoot.Text = value; }
        }

        public string[] AdditionalRootURLs
        {
            get
            {
                string[] urls = new string[lbURLs.Items.Count];
                lbURLs.Items.CopyTo(urls, 0);
                return urls;
            }
            set
            {
                lbURLs.Items.Clear();
                lbURLs.Items.AddRange(value);
            }
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            string url = tbURL.Text.Trim();
            if (url.Length > 0 && url != tbRoot.Text && !lbURLs.Items.Contains(url))
                lbURLs.Items.Add(url);
            tbURL.Clear();
        }

        private void bRemove_Click(object sender, EventArgs e)
        {
            if (lbURLs.SelectedIndex >= 0)
                lbURLs.Items.RemoveAt(lbURLs.SelectedIndex);
        }
    }
}
