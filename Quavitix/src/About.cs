/*
 * Shows the application's about box on top of the DALMEMEX.Forms.About base form. The constructor
 * fills the version and edition from Version and marks the licence fields as unlicensed. The
 * designer method changes inherited controls and adds a Manual button. Link clicks open fixed web
 * pages through URLStarter, and the button opens a help file from the program's folder.
 */
using System;
using DALMEMEX.Controls;

namespace Quavitix
{
	/// <summary>
	/// Summary description for About.
	/// </summary>
	public class About : DALMEMEX.Forms.About
	{
		#region Constants
		private const string PROD_URL = "http://www.vendor.example/Products/InSite.php";
		private const string BUY_URL = "http://www.vendor.example/Products/InSite.php";
		private const string UPDATES_URL = "http://www.vendor.example/Download.php";
		private const string HELP_FILE = "QuavitixInSite.chm";
		/// <summary>
		/// Created in InitializeComponent and added to the inherited MainPanel; its Click runs
		/// bHelp_Click.
		/// </summary>
		private DALMEMEX.Controls.XPButton bHelp;
		private System.ComponentModel.IContainer components = null;
		#endregion Constants

		#region Constructors
		/// <summary>
		/// InitializeComponent must run first, because it gives ProdVer a designer default that the
		/// lines below overwrite with the value from Version.
		/// </summary>
		public About()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//UnRegistered
			ProdVer.Text = Version.VersionNumber();
			ProdEdition.Text = Version.ProductEdition();		
			LicTo.Text = "Unlicensed";
			Company.Text = "Unlicensed";
			SerialNo.Text = String.Empty;
		}
		#endregion Constructors

		#region Overrides
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Overrides

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(About));
			this.bHelp = new DALMEMEX.Controls.XPButton();
			this.VerInfoGrp.SuspendLayout();
			this.AssembliesGrp.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// BigTitle
			// 
			this.BigTitle.Name = "BigTitle";
			this.BigTitle.Text = "Quavitix InSite";
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(424, 256);
			this.CloseButton.Name = "CloseButton";
			// 
			// VerInfoGrp
			// 
			this.VerInfoGrp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.VerInfoGrp.Name = "VerInfoGrp";
			this.VerInfoGrp.Size = new System.Drawing.Size(490, 161);
			// 
			// ProdEdition
			// 
			this.ProdEdition.Location = new System.Drawing.Point(224, 32);
			this.ProdEdition.Name = "ProdEdition";
			this.ProdEdition.Text = "";
			this.ProdEdition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SerialNo
			// 
			this.SerialNo.Location = new System.Drawing.Point(224, 104);
			this.SerialNo.Name = "SerialNo";
			this.SerialNo.Size = new System.Drawing.Size(256, 19);
			this.SerialNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Company
			// 
			this.Company.Location = new System.Drawing.Point(304, 80);
			this.Company.Name = "Company";
			this.Company.Size = new System.Drawing.Size(176, 19);
			this.Company.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CompanyLabel
			// 
			this.CompanyLabel.Location = new System.Drawing.Point(224, 80);
			this.CompanyLabel.Name = "CompanyLabel";
			this.CompanyLabel.Size = new System.Drawing.Size(76, 19);
			this.CompanyLabel.Text = "Email Address:";
			this.CompanyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LicTo
			// 
			this.LicTo.Location = new System.Drawing.Point(304, 56);
			this.LicTo.Name = "LicTo";
			this.LicTo.Size = new System.Drawing.Size(176, 19);
			this.LicTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LicToLabel
			// 
			this.LicToLabel.Location = new System.Drawing.Point(224, 56);
			this.LicToLabel.Name = "LicToLabel";
			this.LicToLabel.Size = new System.Drawing.Size(76, 19);
			this.LicToLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// OrderOnlineLink
			// 
			this.OrderOnlineLink.Name = "OrderOnlineLink";
			this.OrderOnlineLink.Click += new System.EventHandler(this.OrderOnlineLink_Click);
			// 
			// LookForUpdatesLink
			// 
			this.LookForUpdatesLink.Name = "LookForUpdatesLink";
			this.LookForUpdatesLink.Visible = false;
			this.LookForUpdatesLink.Click += new System.EventHandler(this.LookForUpdatesLink_Click);
			// 
			// ProdInfoLink
			// 
			this.ProdInfoLink.Name = "ProdInfoLink";
			this.ProdInfoLink.Click += new System.EventHandler(this.ProdInfoLink_Click);
			// 
			// CopyrightLabel
			// 
			this.CopyrightLabel.Location = new System.Drawing.Point(19, 135);
			this.CopyrightLabel.Name = "CopyrightLabel";
			this.CopyrightLabel.Size = new System.Drawing.Size(240, 16);
			this.CopyrightLabel.Text = "Copyright © 2005 Quavitix Software Inc.";
			// 
			// ProdVer
			// 
			this.ProdVer.Location = new System.Drawing.Point(112, 32);
			this.ProdVer.Name = "ProdVer";
			this.ProdVer.Size = new System.Drawing.Size(104, 16);
			this.ProdVer.Text = "1.0.0";
			this.ProdVer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ProdVerLabel
			// 
			this.ProdVerLabel.Name = "ProdVerLabel";
			this.ProdVerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AssembliesGrp
			// 
			this.AssembliesGrp.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.AssembliesGrp.Location = new System.Drawing.Point(19, 244);
			this.AssembliesGrp.Name = "AssembliesGrp";
			this.AssembliesGrp.Size = new System.Drawing.Size(490, 56);
			this.AssembliesGrp.Visible = false;
			// 
			// ListOfAssemblies
			// 
			this.ListOfAssemblies.Name = "ListOfAssemblies";
			this.ListOfAssemblies.Size = new System.Drawing.Size(471, 23);
			// 
			// AppDesc
			// 
			this.AppDesc.Name = "AppDesc";
			this.AppDesc.Text = "Scan your entire site for spelling errors and dead links in seconds.";
			// 
			// AppName
			// 
			this.AppName.Name = "AppName";
			this.AppName.Text = "Quavitix InSite";
			// 
			// MainPanel
			// 
			this.MainPanel.Controls.Add(this.bHelp);
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Size = new System.Drawing.Size(530, 295);
			this.MainPanel.Controls.SetChildIndex(this.Logo, 0);
			this.MainPanel.Controls.SetChildIndex(this.AppName, 0);
			this.MainPanel.Controls.SetChildIndex(this.AppDesc, 0);
			this.MainPanel.Controls.SetChildIndex(this.AssembliesGrp, 0);
			this.MainPanel.Controls.SetChildIndex(this.VerInfoGrp, 0);
			this.MainPanel.Controls.SetChildIndex(this.CloseButton, 0);
			this.MainPanel.Controls.SetChildIndex(this.bHelp, 0);
			// 
			// Logo
			// 
			this.Logo.Image = ((System.Drawing.Bitmap)(resources.GetObject("Logo.Image")));
			this.Logo.Name = "Logo";
			// 
			// bHelp
			// 
			this.bHelp.BackColor = System.Drawing.SystemColors.Control;
			this.bHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bHelp.Image = ((System.Drawing.Image)(resources.GetObject("bHelp.Image")));
			this.bHelp.Location = new System.Drawing.Point(424, 16);
			this.bHelp.Name = "bHelp";
			this.bHelp.Size = new System.Drawing.Size(88, 23);
			this.bHelp.TabIndex = 1;
			this.bHelp.Text = "Manual";
			this.bHelp.Click += new System.EventHandler(this.bHelp_Click);
			// 
			// About
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(530, 343);
			this.Name = "About";
			this.VerInfoGrp.ResumeLayout(false);
			this.AssembliesGrp.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code

		#region Event Handlers
		private void ProdInfoLink_Click(object sender, EventArgs e)
		{
			// URLStarter hands the address to the system, so it opens in the user's default
			// browser.
			JalriVia.URLStarter.RunURL(PROD_URL);
		}
		private void LookForUpdatesLink_Click(object sender, EventArgs e)
		{
			JalriVia.URLStarter.RunURL(UPDATES_URL);
		}

		private void OrderOnlineLink_Click(object sender, System.EventArgs e)
		{
			JalriVia.URLStarter.RunURL(BUY_URL);
		}

		private void bHelp_Click(object sender, System.EventArgs e)
		{
			// Process.Start on a file path opens it with the program the system associates with
			// its extension. The path is built from Application.StartupPath, so the help file has
			// to sit beside the executable.
			System.Diagnostics.Process.Start(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath,HELP_FILE));
		}
		#endregion Event Handlers


	}
}
