using System;
using System.Windows.Forms;

namespace Quavitix.Controls
{
    /// <summary>
    /// Edits a project's domain aliases: other host names that count as the same site.
    /// </summary>
    public class DomainAliasAdder : UserControl
    {
        private TextBox tbAlias = new TextBox();
        private Button bAdd = new Button();
        private Button bRemove = new Button();
        private ListBox lbAliases = new ListBox();

        public DomainAliasAdder()
        {
            tbAlias.SetBounds(0, 0, 310, 20);
            tbAlias.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            bAdd.SetBounds(320, 0, 75, 23);
            bAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bAdd.Text = "Add";
            bAdd.Click += new EventHandler(bAdd_Click);
            lbAliases.SetBounds(0, 30, 310, 230);
            lbAliases.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            bRemove.SetBounds(320, 30, 75, 23);
            bRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bRemove.Text = "Remove";
            bRemove.Click += new EventHandler(bRemove_Click);
            this.Controls.AddRange(new Control[] { tbAlias, bAdd, lbAliases, bRemove });
            this.Size = new System.Drawing.Size(400, 266);
        }

        public string[] Aliases
        {
            get
            {
                string[] aliases = new string[lbAliases.Items.Count];
                lbAliases.Items.CopyTo(aliases, 0);
                return aliases;
            }
            set
            {
                lbAliases.Items.Clear();
                lbAliases.Items.AddRange(value);
            }
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            string alias = tbAlias.Text.Trim();
            if (alias.Length > 0 && !lbAliases.Items.Contains(alias))
                lbAliases.Items.Add(alias);
            tbAlias.Clear();
        }

        private void bRemove_Click(object sender, EventArgs e)
        {
            if (lbAliases.SelectedIndex >= 0)
                lbAliases.Items.RemoveAt(lbAliases.SelectedIndex);
        }
    }
}
