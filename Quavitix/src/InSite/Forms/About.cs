namespace Quavitix.Forms
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using JalriVia;

    /// <summary>
    /// About box of a Quavitix product: name, edition, version and description of the given
    /// version, the unlicensed state, an order link and the manual.
    /// </summary>
    public class About : DALMEMEX.Forms.About
    {
        private string helpFile;
        private string buyURL;

        public About(QuavitixVersion version, string helpFile, string description, string buyURL)
        {
            this.helpFile = helpFile;
            this.buyURL = buyURL;
            this.Text = "About " + version.ProductName();
            this.BigTitle.Text = version.ProductName();
            this.AppName.Text = version.ProductName();
            this.AppDesc.Text = description;
            this.ProdVer.Text = version.VersionNumber();
            this.ProdEdition.Text = version.ProductEdition();
            this.LicTo.Text = "Unlicensed";
            this.Company.Text = "Unlicensed";
            this.SerialNo.Text = String.Empty;
            this.ProdInfoLink.Text = "Manual";
            this.ProdInfoLink.Click += new EventHandler(this.ProdInfoLink_Click);
            this.OrderOnlineLink.Click += new EventHandler(this.OrderOnlineLink_Click);
            this.LookForUpdatesLink.Visible = false;
        }

        private void OrderOnlineLink_Click(object sender, EventArgs e)
        {
            URLStarter.RunURL(this.buyURL);
        }

        private void ProdInfoLink_Click(object sender, EventArgs e)
        {
            URLStarter.RunURL(Path.Combine(Application.StartupPath, this.helpFile));
        }
    }
}
