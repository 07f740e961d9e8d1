/*
 * Builds a fixed, non-resizable dialog with a banner, message captions and links, then counts down
 * from 21 seconds on a one-second timer and clicks its own Close button when the count reaches
 * zero. The Close button carries DialogResult.OK and is both the accept and the cancel button, so
 * Enter, Escape and the countdown all end the dialog the same way. Link clicks pass a fixed web
 * address, a mail address or the caller-set OrderURL to frmMain.Unit.OpenURL.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SteepValley.Windows.Forms;
namespace frmNagScreen2
{
	public class TNagScreen2 : Form {
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class NagScreenMeta : Borland.Delphi.System.ClassReference {
			public static TNagScreen2.NagScreenMeta Instance;
			public NagScreenMeta() {
				FInstanceTypeHandle = typeof(TNagScreen2).TypeHandle;
			}
			static NagScreenMeta() {
				Instance = new TNagScreen2.NagScreenMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNagScreen2).TypeHandle);
			}
			public virtual System.Object CreateInstance()
			{
				return new TNagScreen2();
			}
		}
		private System.ComponentModel.IContainer components;
		private SteepValley.Windows.Forms.XPGradientPanel panelSeparator3;
		private SteepValley.Windows.Forms.XPGradientPanel panelSeparator4;
		private SteepValley.Windows.Forms.XPGradientPanel panelBanner;
		private System.Windows.Forms.Label lblIntro;
		private System.Windows.Forms.Panel panelSeparator2;
		private SteepValley.Windows.Forms.XPGradientPanel panelSeparator1;
		private SteepValley.Windows.Forms.XPGradientPanel panelFooter;
		private System.Windows.Forms.Label lblFooter;
		private SteepValley.Windows.Forms.XPGradientPanel panelSeparator;
		private System.Windows.Forms.Button btnClose;
		private SteepValley.Windows.Forms.XPCaption linkHomePage;
		private System.Windows.Forms.Timer tmrOpen;
		private SteepValley.Windows.Forms.XPCaption lblEmail;
		private SteepValley.Windows.Forms.XPCaption lblInfo7;
		private SteepValley.Windows.Forms.XPCaption lblInfo6;
		private SteepValley.Windows.Forms.XPCaption lblInfo5;
		private SteepValley.Windows.Forms.XPCaption lblInfo4;
		private SteepValley.Windows.Forms.XPCaption lblInfo3;
		private SteepValley.Windows.Forms.XPCaption lblInfo2;
		private SteepValley.Windows.Forms.XPCaption lblInfo1;
		private System.Windows.Forms.PictureBox imgLogo;
		private System.Windows.Forms.ToolTip toolTip;
		private SteepValley.Windows.Forms.XPCaption linkBuyNow;
		/// <summary>
		/// Drops by one on each timer tick, and tmrOpen_Tick acts only when it reaches exactly
		/// zero, so the starting value must be positive.
		/// </summary>
		internal int secondsRemaining;
		public string OrderURL;
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TNagScreen2));
			this.panelSeparator3 = new SteepValley.Windows.Forms.XPGradientPanel();
			this.panelSeparator4 = new SteepValley.Windows.Forms.XPGradientPanel();
			this.panelBanner = new SteepValley.Windows.Forms.XPGradientPanel();
			this.imgLogo = new System.Windows.Forms.PictureBox();
			this.lblIntro = new System.Windows.Forms.Label();
			this.panelSeparator2 = new System.Windows.Forms.Panel();
			this.panelSeparator1 = new SteepValley.Windows.Forms.XPGradientPanel();
			this.panelFooter = new SteepValley.Windows.Forms.XPGradientPanel();
			this.lblFooter = new System.Windows.Forms.Label();
			this.panelSeparator = new SteepValley.Windows.Forms.XPGradientPanel();
			this.btnClose = new System.Windows.Forms.Button();
			this.linkHomePage = new SteepValley.Windows.Forms.XPCaption();
			this.tmrOpen = new System.Windows.Forms.Timer(components);
			this.lblInfo7 = new SteepValley.Windows.Forms.XPCaption();
			this.lblInfo6 = new SteepValley.Windows.Forms.XPCaption();
			this.lblInfo5 = new SteepValley.Windows.Forms.XPCaption();
			this.lblInfo4 = new SteepValley.Windows.Forms.XPCaption();
			this.lblInfo3 = new SteepValley.Windows.Forms.XPCaption();
			this.lblInfo2 = new SteepValley.Windows.Forms.XPCaption();
			this.lblInfo1 = new SteepValley.Windows.Forms.XPCaption();
			this.lblEmail = new SteepValley.Windows.Forms.XPCaption();
			this.toolTip = new System.Windows.Forms.ToolTip(components);
			this.linkBuyNow = new SteepValley.Windows.Forms.XPCaption();
			this.panelBanner.SuspendLayout();
			this.panelFooter.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelSeparator3
			// 
			this.panelSeparator3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSeparator3.EndColor = System.Drawing.Color.DarkOrange;
			this.panelSeparator3.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelSeparator3.Location = new System.Drawing.Point(0, 13);
			this.panelSeparator3.Name = "panelSeparator3";
			this.panelSeparator3.Size = new System.Drawing.Size(402, 3);
			this.panelSeparator3.StartColor = System.Drawing.Color.Orange;
			this.panelSeparator3.TabIndex = 3;
			// 
			// panelSeparator4
			// 
			this.panelSeparator4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSeparator4.EndColor = System.Drawing.Color.RoyalBlue;
			this.panelSeparator4.Location = new System.Drawing.Point(0, 0);
			this.panelSeparator4.Name = "panelSeparator4";
			this.panelSeparator4.Size = new System.Drawing.Size(402, 13);
			this.panelSeparator4.StartColor = System.Drawing.Color.CornflowerBlue;
			this.panelSeparator4.TabIndex = 2;
			// 
			// panelBanner
			// 
			this.panelBanner.Controls.Add(this.imgLogo);
			this.panelBanner.Controls.Add(this.lblIntro);
			this.panelBanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBanner.EndColor = System.Drawing.Color.LightSteelBlue;
			this.panelBanner.Location = new System.Drawing.Point(0, 16);
			this.panelBanner.Name = "panelBanner";
			this.panelBanner.Size = new System.Drawing.Size(402, 45);
			this.panelBanner.StartColor = System.Drawing.Color.AliceBlue;
			this.panelBanner.TabIndex = 4;
			this.panelBanner.WatermarkSize = new System.Drawing.Size(710, 168);
			// 
			// imgLogo
			// 
			this.imgLogo.BackColor = System.Drawing.Color.Transparent;
			this.imgLogo.Image = ((System.Drawing.Image)(resources.GetObject("imgLogo.Image")));
			this.imgLogo.Location = new System.Drawing.Point(8, 8);
			this.imgLogo.Name = "imgLogo";
			this.imgLogo.Size = new System.Drawing.Size(32, 32);
			this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgLogo.TabIndex = 1;
			this.imgLogo.TabStop = false;
			// 
			// lblIntro
			// 
			this.lblIntro.BackColor = System.Drawing.Color.Transparent;
			this.lblIntro.Font = new System.Drawing.Font("Arial Black", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIntro.ForeColor = System.Drawing.Color.SteelBlue;
			this.lblIntro.Location = new System.Drawing.Point(96, 10);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(304, 24);
			this.lblIntro.TabIndex = 0;
			this.lblIntro.Text = "Top Dictionary Studio 2005";
			// 
			// panelSeparator2
			// 
			this.panelSeparator2.BackColor = System.Drawing.Color.SteelBlue;
			this.panelSeparator2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSeparator2.Location = new System.Drawing.Point(0, 61);
			this.panelSeparator2.Name = "panelSeparator2";
			this.panelSeparator2.Size = new System.Drawing.Size(402, 3);
			this.panelSeparator2.TabIndex = 5;
			// 
			// panelSeparator1
			// 
			this.panelSeparator1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSeparator1.EndColor = System.Drawing.Color.DarkOrange;
			this.panelSeparator1.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelSeparator1.Location = new System.Drawing.Point(0, 335);
			this.panelSeparator1.Name = "panelSeparator1";
			this.panelSeparator1.Size = new System.Drawing.Size(402, 3);
			this.panelSeparator1.StartColor = System.Drawing.Color.Orange;
			this.panelSeparator1.TabIndex = 11;
			// 
			// panelFooter
			// 
			this.panelFooter.Controls.Add(this.lblFooter);
			this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelFooter.EndColor = System.Drawing.Color.CornflowerBlue;
			this.panelFooter.Location = new System.Drawing.Point(0, 338);
			this.panelFooter.Name = "panelFooter";
			this.panelFooter.Size = new System.Drawing.Size(402, 20);
			this.panelFooter.StartColor = System.Drawing.Color.SkyBlue;
			this.panelFooter.TabIndex = 10;
			// 
			// lblFooter
			// 
			this.lblFooter.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblFooter.BackColor = System.Drawing.Color.Transparent;
			this.lblFooter.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblFooter.ForeColor = System.Drawing.Color.White;
			this.lblFooter.Location = new System.Drawing.Point(62, 3);
			this.lblFooter.Name = "lblFooter";
			this.lblFooter.Size = new System.Drawing.Size(278, 17);
			this.lblFooter.TabIndex = 0;
			this.lblFooter.Text = "Copyright © 1996-2005 Dalvibex Solutions, Inc.";
			// 
			// panelSeparator
			// 
			this.panelSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelSeparator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(166)), ((System.Byte)(177)), ((System.Byte)(85)));
			this.panelSeparator.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(166)), ((System.Byte)(177)), ((System.Byte)(85)));
			this.panelSeparator.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panelSeparator.Location = new System.Drawing.Point(8, 297);
			this.panelSeparator.Name = "panelSeparator";
			this.panelSeparator.Size = new System.Drawing.Size(392, 3);
			this.panelSeparator.StartColor = System.Drawing.Color.White;
			this.panelSeparator.TabIndex = 12;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(312, 306);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 23);
			this.btnClose.TabIndex = 13;
			this.btnClose.Text = "&Close";
			// 
			// linkHomePage
			// 
			this.linkHomePage.AllowActive = false;
			this.linkHomePage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkHomePage.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.linkHomePage.InactiveGradientHighColor = System.Drawing.Color.DarkOrange;
			this.linkHomePage.InactiveGradientLowColor = System.Drawing.Color.DarkOrange;
			this.linkHomePage.Location = new System.Drawing.Point(10, 308);
			this.linkHomePage.Name = "linkHomePage";
			this.linkHomePage.Size = new System.Drawing.Size(136, 20);
			this.linkHomePage.TabIndex = 14;
			this.linkHomePage.Text = "Dalvibex Solutions";
			this.toolTip.SetToolTip(this.linkHomePage, "Visit Our Web Site!");
			this.linkHomePage.Click += new System.EventHandler(this.linkHomePage_Click);
			// 
			// tmrOpen
			// 
			this.tmrOpen.Enabled = true;
			this.tmrOpen.Interval = 1000;
			this.tmrOpen.Tick += new System.EventHandler(this.tmrOpen_Tick);
			// 
			// lblInfo7
			// 
			this.lblInfo7.AllowActive = false;
			this.lblInfo7.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblInfo7.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo7.InactiveGradientHighColor = System.Drawing.Color.White;
			this.lblInfo7.InactiveGradientLowColor = System.Drawing.Color.White;
			this.lblInfo7.InactiveTextColor = System.Drawing.Color.SteelBlue;
			this.lblInfo7.Location = new System.Drawing.Point(5, 257);
			this.lblInfo7.Name = "lblInfo7";
			this.lblInfo7.Size = new System.Drawing.Size(168, 20);
			this.lblInfo7.TabIndex = 28;
			this.lblInfo7.Text = "please e-mail us at:";
			// 
			// lblInfo6
			// 
			this.lblInfo6.AllowActive = false;
			this.lblInfo6.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblInfo6.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo6.InactiveGradientHighColor = System.Drawing.Color.White;
			this.lblInfo6.InactiveGradientLowColor = System.Drawing.Color.White;
			this.lblInfo6.InactiveTextColor = System.Drawing.Color.SteelBlue;
			this.lblInfo6.Location = new System.Drawing.Point(5, 233);
			this.lblInfo6.Name = "lblInfo6";
			this.lblInfo6.Size = new System.Drawing.Size(392, 20);
			this.lblInfo6.TabIndex = 27;
			this.lblInfo6.Text = "If you have any qustions or suggestions, ";
			// 
			// lblInfo5
			// 
			this.lblInfo5.AllowActive = false;
			this.lblInfo5.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblInfo5.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo5.InactiveGradientHighColor = System.Drawing.Color.White;
			this.lblInfo5.InactiveGradientLowColor = System.Drawing.Color.White;
			this.lblInfo5.InactiveTextColor = System.Drawing.Color.SteelBlue;
			this.lblInfo5.Location = new System.Drawing.Point(6, 193);
			this.lblInfo5.Name = "lblInfo5";
			this.lblInfo5.Size = new System.Drawing.Size(391, 20);
			this.lblInfo5.TabIndex = 26;
			this.lblInfo5.Text = "after initial 30 days trial period, please register!";
			// 
			// lblInfo4
			// 
			this.lblInfo4.AllowActive = false;
			this.lblInfo4.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblInfo4.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo4.InactiveGradientHighColor = System.Drawing.Color.White;
			this.lblInfo4.InactiveGradientLowColor = System.Drawing.Color.White;
			this.lblInfo4.InactiveTextColor = System.Drawing.Color.SteelBlue;
			this.lblInfo4.Location = new System.Drawing.Point(6, 169);
			this.lblInfo4.Name = "lblInfo4";
			this.lblInfo4.Size = new System.Drawing.Size(391, 20);
			this.lblInfo4.TabIndex = 25;
			this.lblInfo4.Text = "is commercial software-if you want to use it ";
			// 
			// lblInfo3
			// 
			this.lblInfo3.AllowActive = false;
			this.lblInfo3.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblInfo3.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo3.InactiveGradientHighColor = System.Drawing.Color.White;
			this.lblInfo3.InactiveGradientLowColor = System.Drawing.Color.White;
			this.lblInfo3.InactiveTextColor = System.Drawing.Color.SteelBlue;
			this.lblInfo3.Location = new System.Drawing.Point(5, 145);
			this.lblInfo3.Name = "lblInfo3";
			this.lblInfo3.Size = new System.Drawing.Size(392, 20);
			this.lblInfo3.TabIndex = 24;
			this.lblInfo3.Text = "Please don\'t forget: Top Dictionary Studio 2005 ";
			// 
			// lblInfo2
			// 
			this.lblInfo2.AllowActive = false;
			this.lblInfo2.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblInfo2.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo2.InactiveGradientHighColor = System.Drawing.Color.White;
			this.lblInfo2.InactiveGradientLowColor = System.Drawing.Color.White;
			this.lblInfo2.InactiveTextColor = System.Drawing.Color.SteelBlue;
			this.lblInfo2.Location = new System.Drawing.Point(5, 105);
			this.lblInfo2.Name = "lblInfo2";
			this.lblInfo2.Size = new System.Drawing.Size(392, 20);
			this.lblInfo2.TabIndex = 23;
			this.lblInfo2.Text = "We hope you have enjoyed this session.";
			// 
			// lblInfo1
			// 
			this.lblInfo1.AllowActive = false;
			this.lblInfo1.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblInfo1.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo1.InactiveGradientHighColor = System.Drawing.Color.White;
			this.lblInfo1.InactiveGradientLowColor = System.Drawing.Color.White;
			this.lblInfo1.InactiveTextColor = System.Drawing.Color.SteelBlue;
			this.lblInfo1.Location = new System.Drawing.Point(5, 81);
			this.lblInfo1.Name = "lblInfo1";
			this.lblInfo1.Size = new System.Drawing.Size(392, 20);
			this.lblInfo1.TabIndex = 22;
			this.lblInfo1.Text = "Thank you for using Top Dictionary Studio 2005.";
			// 
			// lblEmail
			// 
			this.lblEmail.AllowActive = false;
			this.lblEmail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblEmail.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblEmail.InactiveGradientHighColor = System.Drawing.Color.White;
			this.lblEmail.InactiveGradientLowColor = System.Drawing.Color.White;
			this.lblEmail.InactiveTextColor = System.Drawing.Color.DodgerBlue;
			this.lblEmail.Location = new System.Drawing.Point(168, 256);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(240, 20);
			this.lblEmail.TabIndex = 29;
			this.lblEmail.Text = "support@dalvibex-solutions.com";
			this.toolTip.SetToolTip(this.lblEmail, "Send E-Mail To Us!");
			this.lblEmail.Click += new System.EventHandler(this.lblEmail_Click);
			// 
			// linkBuyNow
			// 
			this.linkBuyNow.AllowActive = false;
			this.linkBuyNow.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkBuyNow.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.linkBuyNow.InactiveGradientHighColor = System.Drawing.Color.CornflowerBlue;
			this.linkBuyNow.InactiveGradientLowColor = System.Drawing.Color.RoyalBlue;
			this.linkBuyNow.Location = new System.Drawing.Point(152, 308);
			this.linkBuyNow.Name = "linkBuyNow";
			this.linkBuyNow.Size = new System.Drawing.Size(96, 20);
			this.linkBuyNow.TabIndex = 30;
			this.linkBuyNow.Text = "Buy Now!";
			this.toolTip.SetToolTip(this.linkBuyNow, "Purchase Top Dictionary Studio 2005 Online Now!");
			this.linkBuyNow.Click += new System.EventHandler(this.linkBuyNow_Click);
			// 
			// TNagScreen2
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(402, 358);
			this.Controls.Add(this.linkBuyNow);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.lblInfo7);
			this.Controls.Add(this.lblInfo6);
			this.Controls.Add(this.lblInfo5);
			this.Controls.Add(this.lblInfo4);
			this.Controls.Add(this.lblInfo3);
			this.Controls.Add(this.lblInfo2);
			this.Controls.Add(this.lblInfo1);
			this.Controls.Add(this.linkHomePage);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.panelSeparator);
			this.Controls.Add(this.panelSeparator1);
			this.Controls.Add(this.panelFooter);
			this.Controls.Add(this.panelSeparator2);
			this.Controls.Add(this.panelBanner);
			this.Controls.Add(this.panelSeparator3);
			this.Controls.Add(this.panelSeparator4);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TNagScreen2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Thank You for Using Top Dictionary Studio 2005";
			this.Load += new System.EventHandler(this.TNagScreen2_Load);
			this.panelBanner.ResumeLayout(false);
			this.panelFooter.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private void tmrOpen_Tick(System.Object sender, System.EventArgs e)
		{
			// Starting from 21, the first tick shows "(20)" and the 21st tick shows "(0)", stops
			// the timer so it cannot tick past zero, and clicks Close.
			secondsRemaining--;
			this.btnClose.Text = ("&Close (" + secondsRemaining.ToString() + ")");
			if (secondsRemaining == 0) {
				this.tmrOpen.Stop();
				this.btnClose.PerformClick();
			}
		}
		private void linkHomePage_Click(System.Object sender, System.EventArgs e)
		{
			frmMain.Unit.OpenURL("http://www.dalvibex-solutions.com");
		}
		private void lblEmail_Click(System.Object sender, System.EventArgs e)
		{
			frmMain.Unit.OpenURL("mailto:support@dalvibex-solutions.com");
		}
		private void linkBuyNow_Click(System.Object sender, System.EventArgs e)
		{
			frmMain.Unit.OpenURL(this.OrderURL);
		}
		private void TNagScreen2_Load(System.Object sender, System.EventArgs e)
		{
			System.Windows.Forms.Application.DoEvents();
		}
		/// <summary>
		/// The timer and tooltip were created on components, so disposing that container releases
		/// both of them.
		/// </summary>
		protected override void Dispose(bool Disposing) {
			if (Disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}
		public TNagScreen2() : base() {
			//  Initialize controls
			InitializeComponent();
			secondsRemaining = 21;
		}
		static TNagScreen2() {
			// Forces the class constructor of Unit to run before this form type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
