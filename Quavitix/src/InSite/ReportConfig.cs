namespace Quavitix.InSite
{
    using System;
    using System.Windows.Forms;
    using Quavitix.InSite.Controls;
    using Quavitix.InSite.Lib;

    /// <summary>
    /// Export dialog: the report choices of a ReportControl, taken on OK once they are valid.
    /// </summary>
    public class ReportConfig : Form
    {
        private ReportControl repCtl = new ReportControl();

        public ReportConfig(bool scheduled)
        {
            this.Text = "Export Results";
            this.ClientSize = new System.Drawing.Size(344, 326);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.repCtl.Location = new System.Drawing.Point(8, 8);
            Button bOK = new DALMEMEX.Controls.XPButton();
            bOK.Text = "OK";
            bOK.SetBounds(176, 292, 76, 26);
            bOK.Click += new EventHandler(this.bOK_Click);
            Button bCancel = new DALMEMEX.Controls.XPButton();
            bCancel.Text = "Cancel";
            bCancel.SetBounds(260, 292, 76, 26);
            bCancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = bCancel;
            this.Controls.AddRange(new Control[] { this.repCtl, bOK, bCancel });
        }

        public ReportOptions GetReportOptions()
        {
            return this.repCtl.GetOptions();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            if (this.repCtl.ValidateInput()) this.DialogResult = DialogResult.OK;
        }
    }
}
