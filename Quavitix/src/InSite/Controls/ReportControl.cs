namespace Quavitix.InSite.Controls
{
    using System;
    using System.Windows.Forms;
    using Quavitix.InSite.Lib;

    /// <summary>
    /// Report choices: the sections to include, the output type, the file or e-mail address it
    /// goes to and whether it is zipped.
    /// </summary>
    public class ReportControl : UserControl
    {
        private CheckBox cbSpelling, cbLinkErrors, cbPageSummary, cbLinkSummary, cbWordCountByWord, cbWordCountByPage, cbWordDensity, cbZip;
        private ComboBox cbType = new ComboBox();
        private TextBox tbOutput = new TextBox();

        public ReportControl()
        {
            GroupBox gb = new GroupBox();
            gb.Text = "Include";
            gb.SetBounds(0, 0, 320, 150);
            gb.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbSpelling = Check(gb, "Spelling Errors", 8, 18);
            this.cbLinkErrors = Check(gb, "Link Errors", 8, 42);
            this.cbPageSummary = Check(gb, "Spell Checked Pages", 8, 66);
            this.cbLinkSummary = Check(gb, "Verified Links", 8, 90);
            this.cbWordCountByWord = Check(gb, "Word Count by Word", 164, 18);
            this.cbWordCountByPage = Check(gb, "Word Count by Page", 164, 42);
            this.cbWordDensity = Check(gb, "Keyword Density", 164, 66);
            Label lType = new Label();
            lType.Text = "Report Type:";
            lType.SetBounds(0, 162, 100, 20);
            this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbType.Items.AddRange(Enum.GetNames(typeof(OutputType)));
            this.cbType.SelectedIndex = 0;
            this.cbType.SetBounds(104, 160, 120, 22);
            Label lOutput = new Label();
            lOutput.Text = "Save to file or e-mail to:";
            lOutput.SetBounds(0, 190, 200, 20);
            this.tbOutput.SetBounds(0, 212, 240, 22);
            this.tbOutput.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Button bBrowse = new DALMEMEX.Controls.XPButton();
            bBrowse.Text = "Browse...";
            bBrowse.SetBounds(246, 210, 74, 26);
            bBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bBrowse.Click += new EventHandler(this.bBrowse_Click);
            this.cbZip = Check(this, "Zip the e-mailed report", 0, 242);
            this.Controls.AddRange(new Control[] { gb, lType, this.cbType, lOutput, this.tbOutput, bBrowse });
            this.Size = new System.Drawing.Size(328, 275);
        }

        private static CheckBox Check(Control parent, string text, int x, int y)
        {
            CheckBox cb = new CheckBox();
            cb.Text = text;
            cb.Checked = true;
            cb.SetBounds(x, y, 152, 22);
            parent.Controls.Add(cb);
            return cb;
        }

        /// <summary>
        /// A report needs a section and somewhere to go.
        /// </summary>
        public bool ValidateInput()
        {
            if (!(cbSpelling.Checked || cbLinkErrors.Checked || cbPageSummary.Checked || cbLinkSummary.Checked
                || cbWordCountByWord.Checked || cbWordCountByPage.Checked || cbWordDensity.Checked)) {
                MessageBox.Show("Please choose at least one section for the report.", "Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (this.tbOutput.Text.Trim() == String.Empty) {
                MessageBox.Show("Please enter a file name or an e-mail address for the report.", "Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        public ReportOptions GetOptions()
        {
            return new ReportOptions(cbSpelling.Checked, cbLinkErrors.Checked, cbPageSummary.Checked, cbLinkSummary.Checked,
                cbWordCountByWord.Checked, cbWordCountByPage.Checked, cbWordDensity.Checked,
                (OutputType)Enum.Parse(typeof(OutputType), (string)cbType.SelectedItem), tbOutput.Text.Trim(), cbZip.Checked);
        }

        private void bBrowse_Click(object sender, EventArgs e)
        {
            OutputType type = (OutputType)Enum.Parse(typeof(OutputType), (string)cbType.SelectedItem);
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = type == OutputType.PDF ? "PDF files (*.pdf)|*.pdf" : type == OutputType.Excel ? "Excel files (*.xls)|*.xls" : "CSV files (*.csv)|*.csv";
            if (sfd.ShowDialog(this) == DialogResult.OK) this.tbOutput.Text = sfd.FileName;
        }
    }
}
