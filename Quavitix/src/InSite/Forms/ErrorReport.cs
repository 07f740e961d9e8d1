namespace Quavitix.Forms
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using JalriVia;

    /// <summary>
    /// Shows an unexpected error with the product and project it happened in; the details can be
    /// copied to the clipboard or saved to a file.
    /// </summary>
    public class ErrorReport : Form
    {
        private TextBox tbDetails = new TextBox();

        public ErrorReport(Exception ex, QuavitixVersion version, QuavitixProject project)
        {
            this.Text = "Unexpected Error";
            this.ClientSize = new System.Drawing.Size(520, 340);
            this.StartPosition = FormStartPosition.CenterParent;
            Label l = new Label();
            l.Text = "An unexpected error occurred. Please send the details below to support.";
            l.SetBounds(8, 8, 504, 20);
            this.tbDetails.Multiline = true;
            this.tbDetails.ReadOnly = true;
            this.tbDetails.ScrollBars = ScrollBars.Both;
            this.tbDetails.SetBounds(8, 32, 504, 264);
            this.tbDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tbDetails.Text = (version == null ? "" : version.ProductName() + " " + version.VersionNumber() + " " + version.ProductEdition()) + Environment.NewLine
                + (project == null ? "" : "Project: " + project.Name + " (" + project.RootURL + ")") + Environment.NewLine
                + DateTime.Now + Environment.NewLine + Environment.NewLine + ex;
            Button bCopy = this.AddButton("Copy", 8);
            bCopy.Click += delegate { Clipboard.SetDataObject(this.tbDetails.Text, true, 2, 100); };
            Button bSave = this.AddButton("Save...", 96);
            bSave.Click += new EventHandler(this.bSave_Click);
            Button bClose = this.AddButton("Close", 432);
            bClose.DialogResult = DialogResult.Cancel;
            this.CancelButton = bClose;
            this.Controls.AddRange(new Control[] { l, this.tbDetails });
        }

        private Button AddButton(string text, int x)
        {
            Button b = new DALMEMEX.Controls.XPButton();
            b.Text = text;
            b.SetBounds(x, 304, 80, 26);
            b.Anchor = AnchorStyles.Bottom | (x > 200 ? AnchorStyles.Right : AnchorStyles.Left);
            this.Controls.Add(b);
            return b;
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Text files (*.txt)|*.txt";
            sfd.FileName = "ErrorReport.txt";
            if (sfd.ShowDialog(this) == DialogResult.OK) {
                File.WriteAllText(sfd.FileName, this.tbDetails.Text);
            }
        }
    }
}
