using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace frmDisplayOptions
{
    /// <summary>
    /// "Dictionary Look Options": a preview of the open dictionary in its saved layout (the .vpf
    /// the main form writes before showing this), colour schemes and a font for it, and the
    /// author details of table 1. StyleModified and PropsModified tell the main form what to apply.
    /// </summary>
    public class TDisplayOptions : Form
    {
        public C1TrueDBGrid PreviewGrid;
        public TextBox memoDescription, editAuthorName, editAuthorMail, editAuthorURL;
        public bool StyleModified, PropsModified;
        public string CurrentVPF;
        private ListBox lstSchemes;

        // Name, cell back, cell fore, selected back, selected fore, record selector back.
        static readonly object[][] Schemes =
        {
            new object[] { "Standard", SystemColors.Window, SystemColors.WindowText, SystemColors.Highlight, SystemColors.HighlightText, SystemColors.Control },
            new object[] { "Classic", Color.White, Color.Black, Color.Navy, Color.White, Color.Silver },
            new object[] { "Ocean", Color.AliceBlue, Color.MidnightBlue, Color.SteelBlue, Color.White, Color.LightSteelBlue },
            new object[] { "Forest", Color.Honeydew, Color.DarkGreen, Color.SeaGreen, Color.White, Color.DarkSeaGreen },
            new object[] { "Desert", Color.Cornsilk, Color.SaddleBrown, Color.Peru, Color.White, Color.Khaki },
            new object[] { "Night", Color.Black, Color.Gainsboro, Color.DimGray, Color.Yellow, Color.DimGray },
        };

        public TDisplayOptions()
        {
            CurrentVPF = Borland.Vcl.SysUtils.Unit.ChangeFileExt(frmMain.Unit.CurrDict, ".vpf");
            PreviewGrid = new C1TrueDBGrid { Location = new Point(12, 12), Size = new Size(300, 180), AllowUpdate = false, AllowAddNew = false, AllowDelete = false };
            PreviewGrid.DataSource = new DataView(frmMain.Unit.DictTable);
            if (File.Exists(CurrentVPF))
                using (FileStream layout = File.OpenRead(CurrentVPF))
                    PreviewGrid.LoadLayout(layout);
            lstSchemes = new ListBox { Location = new Point(324, 28), Size = new Size(140, 134), IntegralHeight = false };
            foreach (object[] scheme in Schemes)
                lstSchemes.Items.Add(scheme[0]);
            lstSchemes.SelectedIndexChanged += new EventHandler(lstSchemes_SelectedIndexChanged);
            Button btnFont = new Button { Text = "&Font...", Location = new Point(324, 168), Size = new Size(140, 24), FlatStyle = FlatStyle.System };
            btnFont.Click += new EventHandler(btnFont_Click);
            GroupBox groupAuthor = new GroupBox { Text = "Author", Location = new Point(12, 200), Size = new Size(452, 140) };
            editAuthorName = Field("Name:", 20, groupAuthor);
            editAuthorMail = Field("E-mail:", 46, groupAuthor);
            editAuthorURL = Field("Web site:", 72, groupAuthor);
            memoDescription = Field("Description:", 98, groupAuthor);
            DataTable props = frmMain.Unit.DictTable.DataSet.Tables[1];
            if (props.Rows.Count > 0)
            {
                editAuthorName.Text = props.Rows[0]["AuthorName"] as string;
                editAuthorMail.Text = props.Rows[0]["AuthorEmail"] as string;
                editAuthorURL.Text = props.Rows[0]["AuthorURL"] as string;
                memoDescription.Text = props.Rows[0]["TableDescription"] as string;
            }
            foreach (TextBox box in new[] { editAuthorName, editAuthorMail, editAuthorURL, memoDescription })
                box.TextChanged += (s, e) => PropsModified = true;
            Button btnOK = new Button { Text = "OK", Location = new Point(308, 350), DialogResult = DialogResult.OK, FlatStyle = FlatStyle.System };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(389, 350), DialogResult = DialogResult.Cancel, FlatStyle = FlatStyle.System };
            Controls.AddRange(new Control[] { PreviewGrid, new Label { Text = "Schemes:", Location = new Point(324, 12), Size = new Size(140, 16) }, lstSchemes, btnFont, groupAuthor, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(476, 384);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Dictionary Look Options";
        }

        static TextBox Field(string text, int top, GroupBox group)
        {
            TextBox box = new TextBox { Location = new Point(96, top), Size = new Size(344, 21) };
            group.Controls.Add(new Label { Text = text, Location = new Point(8, top + 3), Size = new Size(86, 16) });
            group.Controls.Add(box);
            return box;
        }

        private void lstSchemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstSchemes.SelectedIndex < 0) return;
            object[] scheme = Schemes[lstSchemes.SelectedIndex];
            PreviewGrid.Style.BackColor = (Color)scheme[1];
            PreviewGrid.Style.ForeColor = (Color)scheme[2];
            PreviewGrid.SelectedStyle.BackColor = (Color)scheme[3];
            PreviewGrid.SelectedStyle.ForeColor = (Color)scheme[4];
            PreviewGrid.RecordSelectorStyle.BackColor = (Color)scheme[5];
            PreviewGrid.Refresh();
            StyleModified = true;
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            using (FontDialog dialog = new FontDialog { Font = PreviewGrid.Style.Font })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    PreviewGrid.Style.Font = dialog.Font;
                    StyleModified = true;
                }
        }
    }
}
