/*
 * A borderless, topmost alert window that shows a sender, a subject and a clickable message over
 * gradients drawn from the shared ColorTables.Dynamic palette. InitializeComponent builds a thin
 * title strip with a drag gripper above a main panel holding the labels, an icon and a close box,
 * and the two Paint handlers redraw those strips. Most hover handlers follow one pattern on the
 * inherited Timer2 and Timer3 and the form's Opacity: 1.0 while the pointer is inside, 0.9 after
 * it leaves. Clicking the message or the close box raises the matching event first and closes the
 * form afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DALMEMEX.Library;

namespace DALMEMEX.Controls
{
	/// <summary>
	/// Timer2 and Timer3, which every hover handler switches, come from DesktopAlertBase.
	/// </summary>
	public class DesktopAlert: DesktopAlertBase 
	{
		protected System.Windows.Forms.Panel TitlePanel;
		protected System.Windows.Forms.PictureBox TopGripper;
		protected System.Windows.Forms.Panel MainPanel;
		protected System.Windows.Forms.Label SubjectLabel;
		protected System.Windows.Forms.Label FromLabel;
		protected System.Windows.Forms.Panel CloseButtonPanel;
		protected System.Windows.Forms.PictureBox CloseButton;
		protected System.Windows.Forms.PictureBox MessageIcon;
		protected System.Windows.Forms.Label MessageLabel;

		/// <summary>
		/// Backing delegates for the two events below, null until something subscribes, which is
		/// why the click handlers test them before invoking.
		/// </summary>
		private EventHandler LinkClickedEventHandler;
		private EventHandler CloseClickedEventHandler;
		
		/// <summary>
		/// 'new' hides a base member of this name, so code holding a DesktopAlertBase reference
		/// reaches the base member, not this event.
		/// </summary>
		[Description("Occurs when the link is clicked."), Category("Action")]
		public new event EventHandler LinkClicked 
		{
			add 
			{
				LinkClickedEventHandler += value;
			}
			remove 
			{
				LinkClickedEventHandler -= value;
			}
		}

		[Description("Occurs when the close button is clicked."), Category("Action")]
		public event EventHandler CloseClicked 
		{
			add 
			{
				CloseClickedEventHandler += value;
			}
			remove 
			{
				CloseClickedEventHandler -= value;
			}
		}

		/// <summary>
		/// The texts are set after InitializeComponent, which would otherwise overwrite them with
		/// the designer's placeholders.
		/// </summary>
		public DesktopAlert(string from, string subject, string message)
		{
			InitializeComponent();

			// The label fields stay null until InitializeComponent creates them, so these
			// assignments would throw if moved above that call.
			this.FromLabel.Text = from;
			this.SubjectLabel.Text = subject;
			this.MessageLabel.Text = message;
		}

		/// <summary>
		/// Leaves the designer texts "Something", "Testing" and "Link" in place until a caller
		/// replaces them.
		/// </summary>
		public DesktopAlert()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose (disposing);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// The Suspend/ResumeLayout pairs hold off layout until every size, dock and anchor is set.
		/// MainPanel is added before TitlePanel, so the Top-docked title claims its 7 pixels first
		/// and the Fill panel takes the remaining 54 of the 61-pixel client height.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DesktopAlert));
			this.TitlePanel = new System.Windows.Forms.Panel();
			this.TopGripper = new System.Windows.Forms.PictureBox();
			this.MainPanel = new System.Windows.Forms.Panel();
			this.SubjectLabel = new System.Windows.Forms.Label();
			this.FromLabel = new System.Windows.Forms.Label();
			this.CloseButtonPanel = new System.Windows.Forms.Panel();
			this.CloseButton = new System.Windows.Forms.PictureBox();
			this.MessageIcon = new System.Windows.Forms.PictureBox();
			this.MessageLabel = new System.Windows.Forms.Label();
			this.TitlePanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.CloseButtonPanel.SuspendLayout();
			this.SuspendLayout();

			// TitlePanel
			this.TitlePanel.Controls.Add(this.TopGripper);
			this.TitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TitlePanel.Location = new System.Drawing.Point(0, 0);
			this.TitlePanel.Name = "TitlePanel";
			this.TitlePanel.Size = new System.Drawing.Size(259, 7);
			this.TitlePanel.TabIndex = 1;
			this.TitlePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.TitlePanel_Paint);
			this.TitlePanel.MouseEnter += new System.EventHandler(this.TitlePanel_MouseEnter);
			this.TitlePanel.MouseLeave += new System.EventHandler(this.TitlePanel_MouseLeave);
			
			// TopGripper
			this.TopGripper.BackColor = System.Drawing.Color.Transparent;
			this.TopGripper.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.TopGripper.Image = ((System.Drawing.Image)(resources.GetObject("TopGripper.Image")));
			this.TopGripper.Location = new System.Drawing.Point(113, 2);
			this.TopGripper.Name = "TopGripper";
			this.TopGripper.Size = new System.Drawing.Size(31, 3);
			this.TopGripper.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.TopGripper.TabIndex = 0;
			this.TopGripper.TabStop = false;
			this.TopGripper.MouseEnter += new System.EventHandler(this.TopGripper_MouseEnter);
			this.TopGripper.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TopGripper_MouseMove);
			this.TopGripper.MouseLeave += new System.EventHandler(this.TopGripper_MouseLeave);
			
			// MainPanel
			this.MainPanel.Controls.Add(this.SubjectLabel);
			this.MainPanel.Controls.Add(this.FromLabel);
			this.MainPanel.Controls.Add(this.CloseButtonPanel);
			this.MainPanel.Controls.Add(this.MessageIcon);
			this.MainPanel.Controls.Add(this.MessageLabel);
			this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainPanel.Location = new System.Drawing.Point(0, 7);
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Size = new System.Drawing.Size(259, 54);
			this.MainPanel.TabIndex = 2;
			this.MainPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.MainPanel_Paint);
			this.MainPanel.MouseEnter += new System.EventHandler(this.MainPanel_MouseEnter);
			this.MainPanel.MouseLeave += new System.EventHandler(this.MainPanel_MouseLeave);
			
			// SubjectLabel
			this.SubjectLabel.BackColor = System.Drawing.Color.Transparent;
			this.SubjectLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SubjectLabel.Location = new System.Drawing.Point(40, 16);
			this.SubjectLabel.Name = "SubjectLabel";
			this.SubjectLabel.Size = new System.Drawing.Size(160, 13);
			this.SubjectLabel.TabIndex = 4;
			this.SubjectLabel.Text = "Testing";
			this.SubjectLabel.MouseEnter += new System.EventHandler(this.TitlePanel_MouseEnter);
			this.SubjectLabel.MouseLeave += new System.EventHandler(this.TitlePanel_MouseLeave);

			
			// FromLabel
			this.FromLabel.BackColor = System.Drawing.Color.Transparent;
			this.FromLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FromLabel.Location = new System.Drawing.Point(40, 0);
			this.FromLabel.Name = "FromLabel";
			this.FromLabel.Size = new System.Drawing.Size(133, 16);
			this.FromLabel.TabIndex = 3;
			this.FromLabel.Text = "Something";
			this.FromLabel.MouseEnter += new System.EventHandler(this.TitlePanel_MouseEnter);
			this.FromLabel.MouseLeave += new System.EventHandler(this.TitlePanel_MouseLeave);

			
			// CloseButtonPanel
			this.CloseButtonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.CloseButtonPanel.BackColor = System.Drawing.Color.Transparent;
			this.CloseButtonPanel.Controls.Add(this.CloseButton);
			this.CloseButtonPanel.Location = new System.Drawing.Point(243, 0);
			this.CloseButtonPanel.Name = "CloseButtonPanel";
			this.CloseButtonPanel.Size = new System.Drawing.Size(15, 15);
			this.CloseButtonPanel.TabIndex = 2;
			
			// CloseButton
			this.CloseButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
			this.CloseButton.Location = new System.Drawing.Point(0, 0);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(15, 15);
			this.CloseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.CloseButton.TabIndex = 0;
			this.CloseButton.TabStop = false;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			this.CloseButton.MouseEnter += new System.EventHandler(this.CloseButton_MouseEnter);
			this.CloseButton.MouseLeave += new System.EventHandler(this.CloseButton_MouseLeave);
			
			// MessageIcon
			this.MessageIcon.BackColor = System.Drawing.Color.Transparent;
			this.MessageIcon.Image = ((System.Drawing.Image)(resources.GetObject("MessageIcon.Image")));
			this.MessageIcon.Location = new System.Drawing.Point(0, 0);
			this.MessageIcon.Name = "MessageIcon";
			this.MessageIcon.Size = new System.Drawing.Size(33, 33);
			this.MessageIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.MessageIcon.TabIndex = 1;
			this.MessageIcon.TabStop = false;
			this.MessageIcon.MouseEnter += new System.EventHandler(this.TitlePanel_MouseEnter);
			this.MessageIcon.MouseLeave += new System.EventHandler(this.TitlePanel_MouseLeave);
			
			// MessageLabel
			this.MessageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.MessageLabel.BackColor = System.Drawing.Color.Transparent;
			this.MessageLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.MessageLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(54)), ((System.Byte)(72)), ((System.Byte)(143)));
			this.MessageLabel.Location = new System.Drawing.Point(40, 28);
			this.MessageLabel.Name = "MessageLabel";
			this.MessageLabel.Size = new System.Drawing.Size(212, 26);
			this.MessageLabel.TabIndex = 0;
			this.MessageLabel.Text = "Link";
			this.MessageLabel.Click += new System.EventHandler(this.MessageLabel_Click);
			this.MessageLabel.MouseEnter += new System.EventHandler(this.MessageLabel_MouseEnter);
			this.MessageLabel.MouseLeave += new System.EventHandler(this.MessageLabel_MouseLeave);
			
			// DesktopAlert
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(259, 61);
			this.Controls.Add(this.MainPanel);
			this.Controls.Add(this.TitlePanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "DesktopAlert";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DesktopAlert";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.DesktopAlert_Load);
			this.TitlePanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.CloseButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Runs once when the form first loads, so later palette changes reach this label only
		/// through the hover handlers.
		/// </summary>
		protected virtual void DesktopAlert_Load(object sender, EventArgs e)
		{
			// The theme colour replaces the fixed colour the designer assigns.
			MessageLabel.ForeColor = ColorTables.Dynamic.Colors[TableColor.DesktopAlertNormalFore];
		}

		protected virtual void MainPanel_Paint(object sender, PaintEventArgs e) 
		{
			// Drawing goes to an offscreen bitmap first and is then copied to the panel in a
			// single call.
			Bitmap bmp = new Bitmap(MainPanel.Width, MainPanel.Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics g = Graphics.FromImage(bmp);
			Pen p = new Pen(ColorTables.Dynamic.Colors[TableColor.BackgroundBorder], 1);
			Rectangle rct = new Rectangle(0, 0, MainPanel.Width, MainPanel.Height);
			if (rct.Width <= 0 || rct.Height <= 0)
				return;
			// A vertical gradient from DesktopAlertTop at the top row to DesktopAlertBottom at the
			// bottom row, covering the whole panel.
			System.Drawing.Drawing2D.LinearGradientBrush lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rct, ColorTables.Dynamic.Colors[TableColor.DesktopAlertTop], ColorTables.Dynamic.Colors[TableColor.DesktopAlertBottom], System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			g.FillRectangle(lgb, rct);
			// The left and top borders sit on column 0 and row 0. Their far ends at Height and
			// Width lie one pixel past the bitmap and are clipped.
			g.DrawLine(p, 0, 0, 0, MainPanel.Height);
			g.DrawLine(p, 0, 0, MainPanel.Width, 0);
			// The bottom and right borders use Height - 1 and Width - 1, the last pixel inside the
			// bitmap. For the 259-pixel-wide panel that is column 258.
			g.DrawLine(p, 0, MainPanel.Height - 1, MainPanel.Width - 1, MainPanel.Height - 1);
			g.DrawLine(p, MainPanel.Width - 1, 0, MainPanel.Width - 1, MainPanel.Height);
			lgb.Dispose();
			// Source and destination are the same size, so the bitmap is copied at 1:1 with no
			// scaling.
			e.Graphics.DrawImage(bmp, rct, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel);
			g.Dispose();
			bmp.Dispose();
		}

		/// <summary>
		/// Same steps as MainPanel_Paint, but the 7-pixel title strip gets the Background0 to
		/// Background1 gradient.
		/// </summary>
		protected virtual void TitlePanel_Paint(object sender, PaintEventArgs e) 
		{
			Bitmap bmp = new Bitmap(TitlePanel.Width, TitlePanel.Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics g = Graphics.FromImage(bmp);
			Pen p = new Pen(ColorTables.Dynamic.Colors[TableColor.BackgroundBorder], 1);
			Rectangle rct = new Rectangle(0, 0, TitlePanel.Width, TitlePanel.Height);
			if (rct.Width <= 0 || rct.Height <= 0)
				return;
			System.Drawing.Drawing2D.LinearGradientBrush lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rct, ColorTables.Dynamic.Colors[TableColor.Background0], ColorTables.Dynamic.Colors[TableColor.Background1], System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			g.FillRectangle(lgb, rct);
			g.DrawLine(p, 0, 0, 0, TitlePanel.Height);
			g.DrawLine(p, 0, 0, TitlePanel.Width, 0);
			g.DrawLine(p, 0, TitlePanel.Height - 1, TitlePanel.Width - 1, TitlePanel.Height - 1);
			g.DrawLine(p, TitlePanel.Width - 1, 0, TitlePanel.Width - 1, TitlePanel.Height);
			lgb.Dispose();
			e.Graphics.DrawImage(bmp, rct, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel);
			g.Dispose();
			bmp.Dispose();
		}

		/// <summary>
		/// Every hover handler stops both timers and makes the form fully opaque. Leaving restarts
		/// only Timer3, so Timer2 stays off after the first hover.
		/// </summary>
		protected virtual void MessageLabel_MouseEnter(object sender, EventArgs e)
		{
			Timer3.Enabled = false;
			Timer2.Enabled = false;
			Opacity = 1.0;
			// The new font is derived from the form's Font, not the label's, and a new Font is
			// created on every hover.
			MessageLabel.Font = new Font(Font,FontStyle.Underline);
			MessageLabel.ForeColor = ColorTables.Dynamic.Colors[TableColor.DesktopAlertOverFore];
		}

		protected virtual void MessageLabel_MouseLeave(object sender, EventArgs e)
		{
			// Leaving restores 0.9 opacity and the normal font and colour, so the label shows its
			// hover look only while the pointer is over it.
			Timer3.Enabled = true;
			Opacity = 0.9;
			MessageLabel.Font = new Font(Font,FontStyle.Regular);
			MessageLabel.ForeColor = ColorTables.Dynamic.Colors[TableColor.DesktopAlertNormalFore];
			// Forces an immediate repaint so the font and colour change shows at once.
			MessageLabel.Refresh();
		}

		/// <summary>
		/// MainPanel covers only the gaps between its children, so entering a label or the icon
		/// raises that child's handlers.
		/// </summary>
		protected virtual void MainPanel_MouseEnter(object sender, EventArgs e)
		{
			Timer3.Enabled = false;
			Timer2.Enabled = false;
			Opacity = 1.0;	
		}

		protected virtual void MainPanel_MouseLeave(object sender, EventArgs e)
		{
			Timer3.Enabled = true;
			Opacity = 0.9;
		}

		/// <summary>
		/// Subscribers run before Close, while the form is still open. The sender they receive is
		/// the label, not the form.
		/// </summary>
		protected virtual void MessageLabel_Click(object sender, EventArgs e)
		{
			// Subscribers run synchronously, so Close waits until every handler has returned.
			if(LinkClickedEventHandler != null)
				LinkClickedEventHandler(sender, e);
			Close();
		}

		/// <summary>
		/// Same body as TitlePanel_MouseEnter.
		/// </summary>
		protected virtual void MessageIcon_MouseEnter(object sender, EventArgs e)
		{
			Timer3.Enabled = false;
			Timer2.Enabled = false;
			Opacity = 1.0;
		}

		protected virtual void MessageIcon_MouseLeave(object sender, EventArgs e)
		{
			Timer3.Enabled = true;
			Opacity = 0.9;
		}

		protected virtual void CloseButton_MouseEnter(object sender, EventArgs e)
		{
			Timer3.Enabled = false;
			Timer2.Enabled = false;
			Opacity = 1.0;
			// The highlight colour and a single-line border draw a box around the close image
			// while it is hovered.
			CloseButtonPanel.BackColor = ColorTables.Dynamic.Colors[TableColor.MouseOver];
			CloseButtonPanel.BorderStyle = BorderStyle.FixedSingle;
		}

		protected virtual void CloseButton_MouseLeave(object sender, EventArgs e)
		{
			// Under Mono a new BorderStyle recreates the box's window under the pointer, which
			// reports a leave: the box keeps its hover state while the pointer is on it.
			if (CloseButton.ClientRectangle.Contains(CloseButton.PointToClient(Control.MousePosition))) return;
			// Unlike the other leave handlers, this one does not lower Opacity, so the form stays
			// at 1.0 after the pointer leaves the close box.
			Timer3.Enabled = true;
			CloseButtonPanel.BackColor = Color.Transparent;
			CloseButtonPanel.BorderStyle = BorderStyle.None;
		}

		/// <summary>
		/// Wired to the title strip and also to FromLabel, SubjectLabel and MessageIcon, so
		/// hovering any of them pauses the timers.
		/// </summary>
		protected virtual void TitlePanel_MouseEnter(object sender, EventArgs e)
		{
			Timer3.Enabled = false;
			Timer2.Enabled = false;
			Opacity = 1.0;
		}

		/// <summary>
		/// Also serves as the leave handler for those three child controls.
		/// </summary>
		protected virtual void TitlePanel_MouseLeave(object sender, EventArgs e)
		{
			Timer3.Enabled = true;
			Opacity = 0.9;
		}

		/// <summary>
		/// Gives the gripper the same hover behaviour as the title strip around it.
		/// </summary>
		protected virtual void TopGripper_MouseEnter(object sender, EventArgs e)
		{
			Timer3.Enabled = false;
			Timer2.Enabled = false;
			Opacity = 1.0;	
		}

		protected virtual void TopGripper_MouseLeave(object sender, EventArgs e)
		{
			Timer3.Enabled = true;
			Opacity = 0.9;
		}

		/// <summary>
		/// Unlike LinkClicked, this event passes the form itself as sender.
		/// </summary>
		protected virtual void CloseButton_Click(object sender, EventArgs e)
		{
			// Raised before Close, so subscribers can still read the form's state.
			if (CloseClickedEventHandler != null)
				CloseClickedEventHandler(this, EventArgs.Empty);
			Close();
		}

		protected virtual void TopGripper_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Capture stays true while the button pressed on the gripper is held, so the form
			// moves only during a drag. The new location equals the old one shifted by the
			// cursor's offset within the form. Example: with the gripper at x = 113, a cursor 10
			// px into it moves the form 10 px right, which leaves the gripper's left edge under
			// the cursor.
			if (TopGripper.Capture)
				Location = TopGripper.PointToScreen(new Point(e.X - TopGripper.Left, e.Y));
		}
	}
}
