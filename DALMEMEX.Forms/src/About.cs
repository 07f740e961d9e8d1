using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DALMEMEX.Forms
{
	/// <summary>
	/// Base About box: product name and description, version and licence details, links for
	/// ordering, updates and product information, and the list of loaded assemblies.
	/// Derived forms fill in the texts and handle the links.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Panel MainPanel;
		protected System.Windows.Forms.PictureBox Logo;
		protected System.Windows.Forms.Label BigTitle;
		protected System.Windows.Forms.Label AppName;
		protected System.Windows.Forms.Label AppDesc;
		protected System.Windows.Forms.GroupBox VerInfoGrp;
		protected System.Windows.Forms.Label ProdVerLabel;
		protected System.Windows.Forms.Label ProdVer;
		protected System.Windows.Forms.Label ProdEdition;
		protected System.Windows.Forms.Label LicToLabel;
		protected System.Windows.Forms.Label LicTo;
		protected System.Windows.Forms.Label CompanyLabel;
		protected System.Windows.Forms.Label Company;
		protected System.Windows.Forms.Label SerialNo;
		protected System.Windows.Forms.Label CopyrightLabel;
		protected System.Windows.Forms.LinkLabel OrderOnlineLink;
		protected System.Windows.Forms.LinkLabel LookForUpdatesLink;
		protected System.Windows.Forms.LinkLabel ProdInfoLink;
		protected System.Windows.Forms.GroupBox AssembliesGrp;
		protected System.Windows.Forms.ComboBox ListOfAssemblies;
		protected DALMEMEX.Controls.XPButton CloseButton;

		public About()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.MainPanel = new System.Windows.Forms.Panel();
			this.Logo = new System.Windows.Forms.PictureBox();
			this.BigTitle = new System.Windows.Forms.Label();
			this.AppName = new System.Windows.Forms.Label();
			this.AppDesc = new System.Windows.Forms.Label();
			this.VerInfoGrp = new System.Windows.Forms.GroupBox();
			this.ProdVerLabel = new System.Windows.Forms.Label();
			this.ProdVer = new System.Windows.Forms.Label();
			this.ProdEdition = new System.Windows.Forms.Label();
			this.LicToLabel = new System.Windows.Forms.Label();
			this.LicTo = new System.Windows.Forms.Label();
			this.CompanyLabel = new System.Windows.Forms.Label();
			this.Company = new System.Windows.Forms.Label();
			this.SerialNo = new System.Windows.Forms.Label();
			this.CopyrightLabel = new System.Windows.Forms.Label();
			this.OrderOnlineLink = new System.Windows.Forms.LinkLabel();
			this.LookForUpdatesLink = new System.Windows.Forms.LinkLabel();
			this.ProdInfoLink = new System.Windows.Forms.LinkLabel();
			this.AssembliesGrp = new System.Windows.Forms.GroupBox();
			this.ListOfAssemblies = new System.Windows.Forms.ComboBox();
			this.CloseButton = new DALMEMEX.Controls.XPButton();
			this.VerInfoGrp.SuspendLayout();
			this.AssembliesGrp.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.SuspendLayout();
			// BigTitle
			this.BigTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.BigTitle.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold);
			this.BigTitle.Size = new System.Drawing.Size(530, 48);
			this.BigTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// Logo
			this.Logo.Location = new System.Drawing.Point(19, 8);
			this.Logo.Size = new System.Drawing.Size(64, 64);
			this.Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// AppName
			this.AppName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.AppName.Location = new System.Drawing.Point(96, 16);
			this.AppName.Size = new System.Drawing.Size(320, 20);
			// AppDesc
			this.AppDesc.Location = new System.Drawing.Point(96, 40);
			this.AppDesc.Size = new System.Drawing.Size(320, 32);
			// VerInfoGrp
			this.VerInfoGrp.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.ProdVerLabel, this.ProdVer, this.ProdEdition, this.LicToLabel, this.LicTo,
				this.CompanyLabel, this.Company, this.SerialNo, this.CopyrightLabel,
				this.OrderOnlineLink, this.LookForUpdatesLink, this.ProdInfoLink});
			this.VerInfoGrp.Location = new System.Drawing.Point(19, 80);
			this.VerInfoGrp.Size = new System.Drawing.Size(490, 161);
			this.VerInfoGrp.Text = "Version Information";
			// ProdVerLabel
			this.ProdVerLabel.Location = new System.Drawing.Point(19, 32);
			this.ProdVerLabel.Size = new System.Drawing.Size(88, 16);
			this.ProdVerLabel.Text = "Version:";
			// ProdVer
			this.ProdVer.Location = new System.Drawing.Point(112, 32);
			this.ProdVer.Size = new System.Drawing.Size(104, 16);
			// ProdEdition
			this.ProdEdition.Location = new System.Drawing.Point(224, 32);
			this.ProdEdition.Size = new System.Drawing.Size(256, 16);
			// LicToLabel
			this.LicToLabel.Location = new System.Drawing.Point(224, 56);
			this.LicToLabel.Size = new System.Drawing.Size(76, 19);
			this.LicToLabel.Text = "Licensed to:";
			// LicTo
			this.LicTo.Location = new System.Drawing.Point(304, 56);
			this.LicTo.Size = new System.Drawing.Size(176, 19);
			// CompanyLabel
			this.CompanyLabel.Location = new System.Drawing.Point(224, 80);
			this.CompanyLabel.Size = new System.Drawing.Size(76, 19);
			this.CompanyLabel.Text = "Company:";
			// Company
			this.Company.Location = new System.Drawing.Point(304, 80);
			this.Company.Size = new System.Drawing.Size(176, 19);
			// SerialNo
			this.SerialNo.Location = new System.Drawing.Point(224, 104);
			this.SerialNo.Size = new System.Drawing.Size(256, 19);
			// CopyrightLabel
			this.CopyrightLabel.Location = new System.Drawing.Point(19, 135);
			this.CopyrightLabel.Size = new System.Drawing.Size(240, 16);
			// OrderOnlineLink
			this.OrderOnlineLink.Location = new System.Drawing.Point(19, 56);
			this.OrderOnlineLink.Size = new System.Drawing.Size(180, 16);
			this.OrderOnlineLink.Text = "Order online";
			// LookForUpdatesLink
			this.LookForUpdatesLink.Location = new System.Drawing.Point(19, 80);
			this.LookForUpdatesLink.Size = new System.Drawing.Size(180, 16);
			this.LookForUpdatesLink.Text = "Look for updates";
			// ProdInfoLink
			this.ProdInfoLink.Location = new System.Drawing.Point(19, 104);
			this.ProdInfoLink.Size = new System.Drawing.Size(180, 16);
			this.ProdInfoLink.Text = "Product information";
			// AssembliesGrp
			this.AssembliesGrp.Controls.Add(this.ListOfAssemblies);
			this.AssembliesGrp.Location = new System.Drawing.Point(19, 244);
			this.AssembliesGrp.Size = new System.Drawing.Size(395, 48);
			this.AssembliesGrp.Text = "Loaded Assemblies";
			// ListOfAssemblies
			this.ListOfAssemblies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ListOfAssemblies.Location = new System.Drawing.Point(10, 20);
			this.ListOfAssemblies.Size = new System.Drawing.Size(376, 23);
			// CloseButton
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(424, 256);
			this.CloseButton.Size = new System.Drawing.Size(88, 23);
			this.CloseButton.Text = "Close";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// MainPanel
			this.MainPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.Logo, this.AppName, this.AppDesc, this.VerInfoGrp, this.AssembliesGrp, this.CloseButton});
			this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainPanel.Size = new System.Drawing.Size(530, 295);
			// About
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(530, 343);
			this.Controls.Add(this.MainPanel);
			this.Controls.Add(this.BigTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.Load += new System.EventHandler(this.About_Load);
			this.VerInfoGrp.ResumeLayout(false);
			this.AssembliesGrp.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void About_Load(object sender, EventArgs e)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				ListOfAssemblies.Items.Add(assembly.GetName().Name + " " + assembly.GetName().Version);
			if (ListOfAssemblies.Items.Count > 0)
				ListOfAssemblies.SelectedIndex = 0;
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
