/*
 * Shows the reminder for an unregistered trial: the days left, plus three actions (buy, enter a
 * registration key, or continue evaluating). The caller sets DaysLeft and HelpIcon before the form
 * loads, and Load copies them into the label, progress bar and help link. Closing is cancelled
 * until canClose is set. Only the action handlers and the zero-day case set it. A stored valid key
 * or a successful purchase also sets MyBool.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SysUtils = Borland.Vcl.SysUtils.Unit;
namespace frmNagScreen
{
	public class TNagScreen : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private SteepValley.Windows.Forms.XPGradientPanel panelSeparator3;
		private SteepValley.Windows.Forms.XPGradientPanel panelSeparator4;
		private SteepValley.Windows.Forms.XPGradientPanel panelBanner;
		private System.Windows.Forms.Label lblIntro;
		private System.Windows.Forms.PictureBox imgLogo;
		private System.Windows.Forms.Panel panelSeparator2;
		private System.Windows.Forms.Label lblHint;
		private System.Windows.Forms.Label lblTipOfTheDay;
		private SteepValley.Windows.Forms.XPGradientPanel panelFooter;
		private System.Windows.Forms.Label lblFooter;
		private Infragistics.Win.Misc.UltraButton btnContinue;
		private SteepValley.Windows.Forms.XPGradientPanel panelSeparator1;
		private Infragistics.Win.Misc.UltraButton btnEnterKey;
		private Infragistics.Win.Misc.UltraButton btnBuyNow;
		private System.Windows.Forms.ToolTip ToolTip1;
		private SteepValley.Windows.Forms.XPGradientPanel panelActions;
		private SteepValley.Windows.Forms.XPGradientPanel panelActionsSeparator;
		private System.Windows.Forms.Label lblBanner;
		private SteepValley.Windows.Forms.XPGradientPanel panelDaysLeft;
		private System.Windows.Forms.Label lblHowMuchLeft;
		private System.Windows.Forms.ProgressBar BarDaysLeft;
		private System.Windows.Forms.Label lblDaysLeft;
		private System.Windows.Forms.TextBox memoReminder;
		private System.Windows.Forms.Label lblDaysAreOver;
		private SteepValley.Windows.Forms.XPLinkedLabelIcon linkShowHelp;
		/// <summary>
		/// Read by the Closing handler; while false, every close attempt, Alt+F4 included, is
		/// cancelled.
		/// </summary>
		internal bool canClose;
		/// <summary>
		/// Must stay within 0 to 30, the progress bar's Minimum and Maximum, or assigning it to the
		/// bar in Load throws.
		/// </summary>
		public int DaysLeft;
		public System.Drawing.Icon HelpIcon;
		/// <summary>
		/// Becomes true only after a valid key is stored or Purchase returns 0.
		/// </summary>
		public bool MyBool;
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TNagScreen));
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance(), appearance2 = new Infragistics.Win.Appearance();
			this.panelSeparator3 = new SteepValley.Windows.Forms.XPGradientPanel();
			this.panelSeparator4 = new SteepValley.Windows.Forms.XPGradientPanel();
			this.panelBanner = new SteepValley.Windows.Forms.XPGradientPanel();
			this.linkShowHelp = new SteepValley.Windows.Forms.XPLinkedLabelIcon();
			this.imgLogo = new System.Windows.Forms.PictureBox();
			this.lblIntro = new System.Windows.Forms.Label();
			this.panelSeparator2 = new System.Windows.Forms.Panel();
			this.panelActions = new SteepValley.Windows.Forms.XPGradientPanel();
			this.btnBuyNow = new Infragistics.Win.Misc.UltraButton();
			this.btnEnterKey = new Infragistics.Win.Misc.UltraButton();
			this.btnContinue = new Infragistics.Win.Misc.UltraButton();
			this.lblHint = new System.Windows.Forms.Label();
			this.lblTipOfTheDay = new System.Windows.Forms.Label();
			this.panelActionsSeparator = new SteepValley.Windows.Forms.XPGradientPanel();
			this.panelFooter = new SteepValley.Windows.Forms.XPGradientPanel();
			this.lblFooter = new System.Windows.Forms.Label();
			this.panelSeparator1 = new SteepValley.Windows.Forms.XPGradientPanel();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lblBanner = new System.Windows.Forms.Label();
			this.panelDaysLeft = new SteepValley.Windows.Forms.XPGradientPanel();
			this.lblDaysAreOver = new System.Windows.Forms.Label();
			this.lblDaysLeft = new System.Windows.Forms.Label();
			this.BarDaysLeft = new System.Windows.Forms.ProgressBar();
			this.lblHowMuchLeft = new System.Windows.Forms.Label();
			this.memoReminder = new System.Windows.Forms.TextBox();
			this.panelBanner.SuspendLayout();
			this.panelActions.SuspendLayout();
			this.panelFooter.SuspendLayout();
			this.panelDaysLeft.SuspendLayout();
			this.SuspendLayout();
			//
			// panelSeparator3
			//
			this.panelSeparator3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSeparator3.EndColor = System.Drawing.Color.DarkOrange;
			this.panelSeparator3.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelSeparator3.Location = new System.Drawing.Point((Int32)0,(Int32)13);
			this.panelSeparator3.Name = "panelSeparator3";
			this.panelSeparator3.Size = new System.Drawing.Size((Int32)578,(Int32)3);
			this.panelSeparator3.StartColor = System.Drawing.Color.Orange;
			this.panelSeparator3.TabIndex = 3;
			//
			// panelSeparator4
			//
			this.panelSeparator4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSeparator4.EndColor = System.Drawing.Color.RoyalBlue;
			this.panelSeparator4.Location = new System.Drawing.Point((Int32)0,(Int32)0);
			this.panelSeparator4.Name = "panelSeparator4";
			this.panelSeparator4.Size = new System.Drawing.Size((Int32)578,(Int32)13);
			this.panelSeparator4.StartColor = System.Drawing.Color.CornflowerBlue;
			this.panelSeparator4.TabIndex = 2;
			//
			// panelBanner
			//
			this.panelBanner.Controls.Add(this.linkShowHelp);
			this.panelBanner.Controls.Add(this.imgLogo);
			this.panelBanner.Controls.Add(this.lblIntro);
			this.panelBanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBanner.EndColor = System.Drawing.Color.LightSteelBlue;
			this.panelBanner.Location = new System.Drawing.Point((Int32)0,(Int32)16);
			this.panelBanner.Name = "panelBanner";
			this.panelBanner.Size = new System.Drawing.Size((Int32)578,(Int32)45);
			this.panelBanner.StartColor = System.Drawing.Color.AliceBlue;
			this.panelBanner.TabIndex = 4;
			this.panelBanner.WatermarkSize = new System.Drawing.Size((Int32)710,(Int32)168);
			//
			// linkShowHelp
			//
			this.linkShowHelp.BackColor = System.Drawing.Color.Transparent;
			this.linkShowHelp.DisabledLinkColor = System.Drawing.Color.FromArgb((Int32)((System.Byte)85),(Int32)((System.Byte)85),(Int32)((System.Byte)85));
			this.linkShowHelp.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.linkShowHelp.LinkArea = new System.Windows.Forms.LinkArea((Int32)0,(Int32)9);
			this.linkShowHelp.LinkColor = System.Drawing.Color.FromArgb((Int32)((System.Byte)0),(Int32)((System.Byte)0),(Int32)((System.Byte)255));
			this.linkShowHelp.Location = new System.Drawing.Point((Int32)48,(Int32)13);
			this.linkShowHelp.Name = "linkShowHelp";
			this.linkShowHelp.Size = new System.Drawing.Size((Int32)77,(Int32)19);
			this.linkShowHelp.TabIndex = 2;
			this.linkShowHelp.Text = "Show Help";
			this.linkShowHelp.VisitedLinkColor = System.Drawing.Color.FromArgb((Int32)((System.Byte)128),(Int32)((System.Byte)0),(Int32)((System.Byte)128));
			this.linkShowHelp.LinkClicked += new SteepValley.Windows.Forms.XPLinkedLabelIcon.LinkClickedEventHandler(this.linkShowHelp_LinkClicked);
			//
			// imgLogo
			//
			this.imgLogo.BackColor = System.Drawing.Color.Transparent;
			this.imgLogo.Image = (System.Drawing.Image)resources.GetObject("imgLogo.Image");
			this.imgLogo.Location = new System.Drawing.Point((Int32)8,(Int32)6);
			this.imgLogo.Name = "imgLogo";
			this.imgLogo.Size = new System.Drawing.Size((Int32)32,(Int32)32);
			this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.imgLogo.TabIndex = 1;
			this.imgLogo.TabStop = false;
			//
			// lblIntro
			//
			this.lblIntro.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.lblIntro.BackColor = System.Drawing.Color.Transparent;
			this.lblIntro.Font = new System.Drawing.Font("Arial Black", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIntro.ForeColor = System.Drawing.Color.SteelBlue;
			this.lblIntro.Location = new System.Drawing.Point((Int32)322,(Int32)10);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size((Int32)248,(Int32)26);
			this.lblIntro.TabIndex = 0;
			this.lblIntro.Text = "Registration Reminder";
			this.lblIntro.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// panelSeparator2
			//
			this.panelSeparator2.BackColor = System.Drawing.Color.SteelBlue;
			this.panelSeparator2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSeparator2.Location = new System.Drawing.Point((Int32)0,(Int32)61);
			this.panelSeparator2.Name = "panelSeparator2";
			this.panelSeparator2.Size = new System.Drawing.Size((Int32)578,(Int32)3);
			this.panelSeparator2.TabIndex = 5;
			//
			// panelActions
			//
			this.panelActions.Controls.Add(this.btnBuyNow);
			this.panelActions.Controls.Add(this.btnEnterKey);
			this.panelActions.Controls.Add(this.btnContinue);
			this.panelActions.Controls.Add(this.lblHint);
			this.panelActions.Controls.Add(this.lblTipOfTheDay);
			this.panelActions.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelActions.EndColor = System.Drawing.Color.Orange;
			this.panelActions.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panelActions.Location = new System.Drawing.Point((Int32)0,(Int32)289);
			this.panelActions.Name = "panelActions";
			this.panelActions.Size = new System.Drawing.Size((Int32)578,(Int32)104);
			this.panelActions.StartColor = System.Drawing.Color.White;
			this.panelActions.TabIndex = 7;
			//
			// btnBuyNow
			//
			this.btnBuyNow.AcceptsFocus = false;
			appearance.AlphaLevel = ((System.Int16)(150));
			appearance.Image = resources.GetObject("Appearance11.Image");
			appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance.TextVAlign = Infragistics.Win.VAlign.Bottom;
			this.btnBuyNow.Appearance = appearance;
			this.btnBuyNow.BackColor = System.Drawing.Color.Transparent;
			this.btnBuyNow.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnBuyNow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnBuyNow.ImageSize = new System.Drawing.Size((Int32)32,(Int32)32);
			this.btnBuyNow.Location = new System.Drawing.Point((Int32)324,(Int32)8);
			this.btnBuyNow.Name = "btnBuyNow";
			this.btnBuyNow.ShowFocusRect = false;
			this.btnBuyNow.ShowOutline = false;
			this.btnBuyNow.Size = new System.Drawing.Size((Int32)80,(Int32)88);
			this.btnBuyNow.TabIndex = 5;
			this.btnBuyNow.Text = "Buy Online Now!";
			this.ToolTip1.SetToolTip(this.btnBuyNow,"Buy Top Dictionary online via the Software Delivery Wizard.");
			this.btnBuyNow.Click += new System.EventHandler(this.btnBuyNow_Click);
			this.btnBuyNow.MouseEnter += new System.EventHandler(this.ToolTipMouseEnter);
			this.btnBuyNow.MouseLeave += new System.EventHandler(this.ToolTipMouseLeave);
			//
			// btnEnterKey
			//
			this.btnEnterKey.AcceptsFocus = false;
			appearance1.AlphaLevel = ((System.Int16)(150));
			appearance1.Image = resources.GetObject("Appearance12.Image");
			appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance1.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance1.TextVAlign = Infragistics.Win.VAlign.Bottom;
			this.btnEnterKey.Appearance = appearance1;
			this.btnEnterKey.BackColor = System.Drawing.Color.Transparent;
			this.btnEnterKey.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnEnterKey.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnEnterKey.ImageSize = new System.Drawing.Size((Int32)32,(Int32)32);
			this.btnEnterKey.Location = new System.Drawing.Point((Int32)408,(Int32)8);
			this.btnEnterKey.Name = "btnEnterKey";
			this.btnEnterKey.ShowFocusRect = false;
			this.btnEnterKey.ShowOutline = false;
			this.btnEnterKey.Size = new System.Drawing.Size((Int32)80,(Int32)88);
			this.btnEnterKey.TabIndex = 4;
			this.btnEnterKey.Text = "Enter Registration";
			this.ToolTip1.SetToolTip(this.btnEnterKey,"Already got registration key? Enter it here to unlock the program.");
			this.btnEnterKey.Click += new System.EventHandler(this.btnEnterKey_Click);
			this.btnEnterKey.MouseEnter += new System.EventHandler(this.ToolTipMouseEnter);
			this.btnEnterKey.MouseLeave += new System.EventHandler(this.ToolTipMouseLeave);
			//
			// btnContinue
			//
			this.btnContinue.AcceptsFocus = false;
			appearance2.AlphaLevel = ((System.Int16)(150));
			appearance2.Image = resources.GetObject("Appearance13.Image");
			appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance2.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance2.TextVAlign = Infragistics.Win.VAlign.Bottom;
			this.btnContinue.Appearance = appearance2;
			this.btnContinue.BackColor = System.Drawing.Color.Transparent;
			this.btnContinue.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnContinue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnContinue.ImageSize = new System.Drawing.Size((Int32)32,(Int32)32);
			this.btnContinue.Location = new System.Drawing.Point((Int32)492,(Int32)8);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.ShowFocusRect = false;
			this.btnContinue.ShowOutline = false;
			this.btnContinue.Size = new System.Drawing.Size((Int32)80,(Int32)88);
			this.btnContinue.TabIndex = 3;
			this.btnContinue.Text = "Continue Evaluation";
			this.ToolTip1.SetToolTip(this.btnContinue,"Continue evaluating Top Dictionary.");
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			this.btnContinue.MouseEnter += new System.EventHandler(this.ToolTipMouseEnter);
			this.btnContinue.MouseLeave += new System.EventHandler(this.ToolTipMouseLeave);
			//
			// lblHint
			//
			this.lblHint.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.lblHint.BackColor = System.Drawing.Color.Transparent;
			this.lblHint.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblHint.ForeColor = System.Drawing.Color.DimGray;
			this.lblHint.Location = new System.Drawing.Point((Int32)8,(Int32)32);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new System.Drawing.Size((Int32)288,(Int32)64);
			this.lblHint.TabIndex = 2;
			this.lblHint.UseMnemonic = false;
			//
			// lblTipOfTheDay
			//
			this.lblTipOfTheDay.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.lblTipOfTheDay.BackColor = System.Drawing.Color.Transparent;
			this.lblTipOfTheDay.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTipOfTheDay.ForeColor = System.Drawing.Color.SteelBlue;
			this.lblTipOfTheDay.Location = new System.Drawing.Point((Int32)8,(Int32)8);
			this.lblTipOfTheDay.Name = "lblTipOfTheDay";
			this.lblTipOfTheDay.Size = new System.Drawing.Size((Int32)232,(Int32)24);
			this.lblTipOfTheDay.TabIndex = 0;
			this.lblTipOfTheDay.Text = "What Would You Like to Do?";
			this.lblTipOfTheDay.UseMnemonic = false;
			//
			// panelActionsSeparator
			//
			this.panelActionsSeparator.BackColor = System.Drawing.Color.FromArgb((Int32)((System.Byte)166),(Int32)((System.Byte)177),(Int32)((System.Byte)85));
			this.panelActionsSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelActionsSeparator.EndColor = System.Drawing.Color.FromArgb((Int32)((System.Byte)166),(Int32)((System.Byte)177),(Int32)((System.Byte)85));
			this.panelActionsSeparator.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panelActionsSeparator.Location = new System.Drawing.Point((Int32)0,(Int32)286);
			this.panelActionsSeparator.Name = "panelActionsSeparator";
			this.panelActionsSeparator.Size = new System.Drawing.Size((Int32)578,(Int32)3);
			this.panelActionsSeparator.StartColor = System.Drawing.Color.White;
			this.panelActionsSeparator.TabIndex = 6;
			//
			// panelFooter
			//
			this.panelFooter.Controls.Add(this.lblFooter);
			this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelFooter.EndColor = System.Drawing.Color.CornflowerBlue;
			this.panelFooter.Location = new System.Drawing.Point((Int32)0,(Int32)396);
			this.panelFooter.Name = "panelFooter";
			this.panelFooter.Size = new System.Drawing.Size((Int32)578,(Int32)20);
			this.panelFooter.StartColor = System.Drawing.Color.SkyBlue;
			this.panelFooter.TabIndex = 8;
			//
			// lblFooter
			//
			this.lblFooter.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblFooter.BackColor = System.Drawing.Color.Transparent;
			this.lblFooter.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblFooter.ForeColor = System.Drawing.Color.White;
			this.lblFooter.Location = new System.Drawing.Point((Int32)150,(Int32)3);
			this.lblFooter.Name = "lblFooter";
			this.lblFooter.Size = new System.Drawing.Size((Int32)278,(Int32)17);
			this.lblFooter.TabIndex = 0;
			this.lblFooter.Text = "Copyright © 1996-2005 Dalvibex Solutions, Inc.";
			//
			// panelSeparator1
			//
			this.panelSeparator1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSeparator1.EndColor = System.Drawing.Color.DarkOrange;
			this.panelSeparator1.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelSeparator1.Location = new System.Drawing.Point((Int32)0,(Int32)393);
			this.panelSeparator1.Name = "panelSeparator1";
			this.panelSeparator1.Size = new System.Drawing.Size((Int32)578,(Int32)3);
			this.panelSeparator1.StartColor = System.Drawing.Color.Orange;
			this.panelSeparator1.TabIndex = 9;
			//
			// lblBanner
			//
			this.lblBanner.BackColor = System.Drawing.Color.White;
			this.lblBanner.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblBanner.ForeColor = System.Drawing.Color.FromArgb((Int32)((System.Byte)166),(Int32)((System.Byte)177),(Int32)((System.Byte)85));
			this.lblBanner.Location = new System.Drawing.Point((Int32)8,(Int32)68);
			this.lblBanner.Name = "lblBanner";
			this.lblBanner.Size = new System.Drawing.Size((Int32)216,(Int32)24);
			this.lblBanner.TabIndex = 10;
			this.lblBanner.Text = "Unregistered Mode";
			this.lblBanner.UseMnemonic = false;
			//
			// panelDaysLeft
			//
			this.panelDaysLeft.Controls.Add(this.lblDaysAreOver);
			this.panelDaysLeft.Controls.Add(this.lblDaysLeft);
			this.panelDaysLeft.Controls.Add(this.BarDaysLeft);
			this.panelDaysLeft.Controls.Add(this.lblHowMuchLeft);
			this.panelDaysLeft.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelDaysLeft.EndColor = System.Drawing.Color.DarkKhaki;
			this.panelDaysLeft.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panelDaysLeft.Location = new System.Drawing.Point((Int32)306,(Int32)64);
			this.panelDaysLeft.Name = "panelDaysLeft";
			this.panelDaysLeft.Size = new System.Drawing.Size((Int32)272,(Int32)222);
			this.panelDaysLeft.StartColor = System.Drawing.Color.White;
			this.panelDaysLeft.TabIndex = 11;
			this.panelDaysLeft.Watermark = (System.Drawing.Image)resources.GetObject("panelDaysLeft.Watermark");
			this.panelDaysLeft.WatermarkSize = new System.Drawing.Size((Int32)96,(Int32)96);
			//
			// lblDaysAreOver
			//
			this.lblDaysAreOver.BackColor = System.Drawing.Color.Transparent;
			this.lblDaysAreOver.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDaysAreOver.ForeColor = System.Drawing.Color.SaddleBrown;
			this.lblDaysAreOver.Location = new System.Drawing.Point((Int32)8,(Int32)104);
			this.lblDaysAreOver.Name = "lblDaysAreOver";
			this.lblDaysAreOver.Size = new System.Drawing.Size((Int32)264,(Int32)112);
			this.lblDaysAreOver.TabIndex = 3;
			this.lblDaysAreOver.Text = "Your evaluation period is over! If you like Top Dictionary Studio 2005 and you would like to continue working with it, you are entitled to buy the full version. Click the \'Buy Online Now!\' button to buy it instantly. Click \'Enter Registration\'  if you have already purchased a license.";
			this.lblDaysAreOver.UseMnemonic = false;
			this.lblDaysAreOver.Visible = false;
			//
			// lblDaysLeft
			//
			this.lblDaysLeft.AutoSize = true;
			this.lblDaysLeft.BackColor = System.Drawing.Color.Transparent;
			this.lblDaysLeft.Location = new System.Drawing.Point((Int32)12,(Int32)45);
			this.lblDaysLeft.Name = "lblDaysLeft";
			this.lblDaysLeft.Size = new System.Drawing.Size((Int32)208,(Int32)17);
			this.lblDaysLeft.TabIndex = 2;
			this.lblDaysLeft.Text = "days left of your FREE evaluation period.";
			this.lblDaysLeft.UseMnemonic = false;
			//
			// BarDaysLeft
			//
			this.BarDaysLeft.Location = new System.Drawing.Point((Int32)12,(Int32)64);
			this.BarDaysLeft.Maximum = 30;
			this.BarDaysLeft.Name = "BarDaysLeft";
			this.BarDaysLeft.Size = new System.Drawing.Size((Int32)254,(Int32)23);
			this.BarDaysLeft.TabIndex = 1;
			//
			// lblHowMuchLeft
			//
			this.lblHowMuchLeft.BackColor = System.Drawing.Color.Transparent;
			this.lblHowMuchLeft.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblHowMuchLeft.ForeColor = System.Drawing.Color.Black;
			this.lblHowMuchLeft.Location = new System.Drawing.Point((Int32)12,(Int32)10);
			this.lblHowMuchLeft.Name = "lblHowMuchLeft";
			this.lblHowMuchLeft.Size = new System.Drawing.Size((Int32)256,(Int32)16);
			this.lblHowMuchLeft.TabIndex = 0;
			this.lblHowMuchLeft.Text = "How Much Left of My Evaluation Period?";
			this.lblHowMuchLeft.UseMnemonic = false;
			//
			// memoReminder
			//
			this.memoReminder.BackColor = System.Drawing.SystemColors.Window;
			this.memoReminder.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.memoReminder.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.memoReminder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.memoReminder.Location = new System.Drawing.Point((Int32)8,(Int32)96);
			this.memoReminder.Multiline = true;
			this.memoReminder.Name = "memoReminder";
			this.memoReminder.ReadOnly = true;
			this.memoReminder.Size = new System.Drawing.Size((Int32)296,(Int32)184);
			this.memoReminder.TabIndex = 12;
			this.memoReminder.Text = "Top Dictionary Studio 2005 is currently working in unregistered mode. Until registe" + "red, Top Dictionary will have the following restrictions:\r\n" + "\r\n" + "1) You will only work with it for free for 30 days.\r\n" + "\r\n" + "2) Everytime you start Top Dictionary this registration reminder will appear.\r\n" + "\r\n" + "3) You will not able to access the premium online resources such as Online Dic" + "tionary Gallery.\r\n" + "\r\n" + "Once you have registered Top Dictionary Studio 2005 this reminder will no longe" + "r appear.";
			//
			// TNagScreen
			//
			this.AutoScaleBaseSize = new System.Drawing.Size((Int32)5,(Int32)14);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size((Int32)578,(Int32)416);
			this.ControlBox = false;
			this.Controls.Add(this.memoReminder);
			this.Controls.Add(this.panelDaysLeft);
			this.Controls.Add(this.lblBanner);
			this.Controls.Add(this.panelActionsSeparator);
			this.Controls.Add(this.panelActions);
			this.Controls.Add(this.panelSeparator1);
			this.Controls.Add(this.panelFooter);
			this.Controls.Add(this.panelSeparator2);
			this.Controls.Add(this.panelBanner);
			this.Controls.Add(this.panelSeparator3);
			this.Controls.Add(this.panelSeparator4);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.Location = new System.Drawing.Point((Int32)12,(Int32)0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TNagScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TNagScreen_KeyDown);
			this.Closing += new CancelEventHandler(this.TNagScreen_Closing);
			this.Load += new System.EventHandler(this.TNagScreen_Load);
			this.panelBanner.ResumeLayout(false);
			this.panelActions.ResumeLayout(false);
			this.panelFooter.ResumeLayout(false);
			this.panelDaysLeft.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		private void ToolTipMouseEnter(object Sender, System.EventArgs e)
		{
			// Only UltraButtons are wired to this handler, so the cast holds; the hint label
			// mirrors the hovered button's tooltip.
			lblHint.Text = ToolTip1.GetToolTip((Infragistics.Win.Misc.UltraButton)Sender);
		}
		private void ToolTipMouseLeave(object Sender, System.EventArgs e)
		{
			lblHint.Text = "";
		}
		private void btnContinue_Click(object Sender, System.EventArgs e)
		{
			canClose = true;
			Close();
		}
		private void TNagScreen_Closing(object Sender, CancelEventArgs e)
		{
			e.Cancel = !(canClose);
		}
		private void TNagScreen_Load(object Sender, System.EventArgs e)
		{
			// Prepends the number to the designer text, so 12 gives "12 days left of your FREE
			// evaluation period." and a bar at 12 of 30.
			lblDaysLeft.Text = SysUtils.IntToStr(DaysLeft) + " " + lblDaysLeft.Text;
			linkShowHelp.Icon = HelpIcon;
			BarDaysLeft.Value = DaysLeft;
			// At zero the restored control box is the way out, because canClose now lets Closing
			// through while Continue is disabled.
			if (DaysLeft == 0)
			{
				lblDaysAreOver.Visible = true;
				canClose = true;
				this.ControlBox = true;
				btnContinue.Enabled = false;
				this.ToolTip1.SetToolTip(btnContinue, "Your evaluation period is over. Please, click Buy Online Now button to buy the full version of Top Dictionary.");
			}
			Application.DoEvents();
		}
		private void btnEnterKey_Click(object Sender, System.EventArgs e)
		{
			const bool Valid = true;
			frmRegCode.TRegForm F = new frmRegCode.TRegForm();
			DialogResult Rc;
			Rc = F.ShowDialog();
			// The registration form returns OK to submit a key and Yes to ask to buy; Yes is
			// routed through the buy button's click handler.
			if (Rc == DialogResult.OK)
			{
				if (frmMain.Unit.MainForm.TrialEdition.ValidateSerial(F.editRegCode.Text) == Valid)
				{
					frmMain.Unit.MainForm.TrialEdition.PutSerial(F.editRegCode.Text);
					MessageBox.Show("You have registered Top Dictionary Studio 2005 successfuly!", "Top Dictionary Studio 2005", MessageBoxButtons.OK, MessageBoxIcon.Information);
					MyBool = true;
					canClose = true;
					Close();
				}
				else
				{
					// The form stays open after a rejected key so the user can retry or choose
					// another action.
					MessageBox.Show("The supplied registration code is invalid. Please enter your registration code again.\r\rIf you do not have a registration code, please purchase Top Dictionary Studio 2005 and you will recieve one.", "Top Dictionary Studio 2005", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else if (Rc == DialogResult.Yes)
			{
				btnBuyNow.PerformClick();
			}
		}
		private void btnBuyNow_Click(object Sender, System.EventArgs e)
		{
			int Rc;

			Rc = frmMain.Unit.MainForm.TrialEdition.Purchase();
			// A return of 0 is treated as a completed purchase; any other value leaves the
			// reminder open.
			if (Rc == 0)
			{
				MyBool = true;
				canClose = true;
				Close();
			}
		}
		private void TNagScreen_KeyDown(object Sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets F1 reach the form whichever control has focus; the handler ignores
			// its EventArgs, so null is passed.
			if (e.KeyCode == Keys.F1) linkShowHelp_LinkClicked(Sender, null);
		}
		private void linkShowHelp_LinkClicked(object Sender, System.EventArgs e)
		{
		   // The topic is addressed as the lowercased help file name plus
		   // "::/purchase_reminder.htm" inside that same file.
		   Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile,  SysUtils.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + "::/purchase_reminder.htm");
		}
		protected override void Dispose( bool Disposing )
		{
			if( Disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( Disposing );
		}

		public TNagScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			canClose = false;
			imgLogo.Select();
			MyBool = false;
		}
		static TNagScreen()
		{
			// Forces the static initializer of Unit to run before this form type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		[CLSCompliant(false), ComVisible(false)]
		public class NagScreenFactory : Borland.Delphi.System.ClassReference
		{
			public virtual object CreateInstance()
			{
				return new TNagScreen();
			}

			public static NagScreenFactory Instance = new NagScreenFactory();
			public NagScreenFactory()
			{
				// Records in the base class which type this reference stands for.
				base.FInstanceTypeHandle = typeof(TNagScreen).TypeHandle;
			}
			static NagScreenFactory()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNagScreen).TypeHandle);
			}
		}
	}
}
