/*
 * Borderless top-level window that hosts a floating CommandBar as its first child and paints its
 * own caption and close button through the bar's renderer. The mouse handlers share lastPoint,
 * sizeRight, pressed and the current cursor. A move without capture picks a cursor by edge zone,
 * and a move with capture drags or resizes the form according to that cursor. WndProc applies the
 * form's size limits to native tracking sizes and passes keyboard messages to the bar. Non-client
 * activation messages sent to the owner keep its caption drawn as active while the floating window
 * has focus.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DALMEMEX.Win32;

namespace DALMEMEX.Controls.Bars
{
	public sealed class FloatingForm :
		System.Windows.Forms.Form,
		System.Windows.Forms.IMessageFilter
	{
		public const int BorderWidth = 6;
		public const int BorderHeight = 23;
		public const int CaptionHeight = 17;
		/// <summary>
		/// These sizes lay out the frame: the client area is padded by BorderSize on each side plus
		/// CaptionHeight on top, and the close button is a CaptionHeight square inside the
		/// top-right border.
		/// </summary>
		public const int BorderSize = 3;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		public FloatingForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// With UserPaint and double buffering, OnPaint draws the whole frame into an
			// off-screen buffer, and ResizeRedraw repaints it on every size change.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			

			//
			// FloatingForm
			//
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.DockPadding.Top = CaptionHeight + BorderSize;
			this.DockPadding.Left = BorderSize;
			this.DockPadding.Right = BorderSize;
			this.DockPadding.Bottom = BorderSize;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			TopMost = false;
			StartPosition = FormStartPosition.Manual;
		}
		#endregion
	
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Registration here is paired with the RemoveMessageFilter call in OnClosing.
			Application.AddMessageFilter(this);
		}
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// The native caption is a fixed marker string. PreFilterMessage reads window text
				// and compares it to this string to recognise floating toolbar windows.
				cp.Caption = "_DALMEMEX30__FloatingToolbar32_";
				return cp;
			}
		}
		string text = "Floating Window";
		[Browsable(false)]
		public string Text
		{
			get { return text; }
			// Setting Text only stores the field; it does not change the native caption set in
			// CreateParams.
			set
			{
				text = value;
			}
		}		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			pressed = false;
			this.Refresh ();
			// A left release inside the close button hides the bar, but only when the bar allows
			// closing. pressed is cleared first so the button repaints unpressed.
			if (this.Controls.Count > 0 && e.Button == MouseButtons.Left && (this.Controls [0] as CommandBar).AllowClose)
			{
				Rectangle closeRect = GetCloseButtonRect ();
				if (closeRect.Contains (new Point (e.X, e.Y)))
					(this.Controls[0] as CommandBar).HideBar ();
			}
		}
		/// <summary>
		/// Client point where the mouse was last pressed, used as the grab offset while dragging.
		/// </summary>
		Point lastPoint = new Point (6, 12);
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			lastPoint = new Point (e.X, e.Y);
			if (e.Button == MouseButtons.Left && (this.Controls [0] as CommandBar).AllowClose)
			{
				// get close button rect
				Rectangle closeRect = GetCloseButtonRect ();
				if (closeRect.Contains (new Point (e.X, e.Y)))
				{
					pressed = true;
					// Releasing capture on the close button stops the following mouse moves from
					// dragging the window.
					this.Capture = false;
					this.Refresh ();
					return;
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				pressed = false;
				this.Capture = false;
				this.Refresh ();
			}
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			pressed = false;
			this.Invalidate ();
		}
		/// <summary>
		/// True when the resize cursor was picked at the right edge and false at the left edge. It
		/// is set while the mouse is not captured and read while dragging.
		/// </summary>
		bool sizeRight;
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			Rectangle closeRect = GetCloseButtonRect ();
			if (!closeRect.Contains (new Point (e.X, e.Y)))
				pressed = false;
			if (!this.Capture)
				this.Invalidate ();

			if (this.Capture)
			{
				bool allowClose = (this.Controls [0] as CommandBar).AllowClose;
				if (  this.Cursor == Cursors.Arrow
					|| (this.Cursor == Cursors.SizeAll && (allowClose || !GetCloseButtonRect().Contains (new Point (e.X, e.Y)))))
				{
					this.Cursor = Cursors.SizeAll;
					// Subtracting the grab offset keeps the grabbed point under the cursor.
					// Grabbed at (10, 5) with the cursor at screen (300, 200), the form moves to
					// (290, 195).
					Point newP = this.PointToScreen (new Point(e.X, e.Y)) - new Size(lastPoint.X, lastPoint.Y);
					this.Location = newP;
				}
				else if (this.Cursor == Cursors.SizeWE)
				{
					if (sizeRight)
					{
						this.Width = this.PointToScreen (new Point (e.X,e.Y)).X - this.Left;
						if (this.Width > this.MaximumSize.Width)
							this.Width = this.MaximumSize.Width;
						if (this.Width < this.MinimumSize.Width)
							this.Width = this.MinimumSize.Width;
					}
					else
					{
						// The width grows by how far the cursor is left of Left. With Left 100,
						// Width 200 and the cursor at screen x 90, Width becomes 210 and Left 90.
						// When a size limit is hit, Left is not moved.
						this.Width = this.Width + (this.Left - this.PointToScreen (new Point (e.X,e.Y)).X); 
						bool resizeEvent = false;
						if (this.Width >= this.MaximumSize.Width)
						{
							resizeEvent = true;
							this.Width = this.MaximumSize.Width;
						}
						if (this.Width <= this.MinimumSize.Width)
						{
							resizeEvent = true;
							this.Width = this.MinimumSize.Width;
						}
						if (!resizeEvent)
							this.Left = this.PointToScreen (new Point (e.X,e.Y)).X;
					}
				}
			}
			else
			{
				this.Cursor = Cursors.Arrow;
				// Zones are checked in order: left edge, top strip, right edge, bottom strip, each
				// BorderSize pixels deep. Corners fall to the left or right edge test.
				if (e.X <= BorderSize)
				{
					this.Cursor = Cursors.SizeWE;
					sizeRight = false;
					return;
				}
				if (e.X < this.Width - BorderSize && e.Y <= BorderSize && e.X > BorderSize)
				{
					this.Cursor = Cursors.SizeNS;
					return;
				}
				if (e.X >= this.Width - BorderSize)
				{
					this.Cursor = Cursors.SizeWE;
					sizeRight = true;
					return;
				}
				if (e.X < this.Width - BorderSize && e.Y >= this.Height - BorderSize && e.X > BorderSize)
				{
					this.Cursor = Cursors.SizeNS;
				}
			}
		}
		bool pressed;
		protected override void OnPaint(PaintEventArgs e)
		{
			(this.Controls[0] as CommandBar).Renderer.UpdateColorTable ();
			(this.Controls[0] as CommandBar).Renderer.DrawFloatingWindowBackground(this, (this.Controls[0] as CommandBar), e.Graphics);

			if ((this.Controls [0] as CommandBar).AllowClose)
			{
				Point pt = this.PointToClient(Cursor.Position);
				bool found = false;
				Rectangle closeRect = GetCloseButtonRect();
				if (closeRect.Contains (pt))
					found = true;

				// Pressed wins over hot, which wins over the default state.
				DrawItemState state = DrawItemState.Default;
				if (found)
					state = DrawItemState.HotLight;
				if (pressed)
					state = DrawItemState.Selected;

				Rectangle rect = GetCloseButtonRect ();
				// The close button is drawn into a separate 32-bit ARGB bitmap at origin (0, 0)
				// and then copied to its place on the form.
				Bitmap bmp = new Bitmap (rect.Width, rect.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				Graphics g = Graphics.FromImage (bmp);
				(this.Controls [0] as CommandBar).Renderer.DrawFloatingWindowButton (this, (this.Controls [0] as CommandBar), g, new Rectangle (0,0,bmp.Width,bmp.Height), state);
				e.Graphics.DrawImage (bmp, rect, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel);
				g.Dispose ();
				bmp.Dispose ();
			}
		}
		private struct POINTAPI
		{
			public int x;
			public int y;
		}
		private struct MINMAXINFO
		{
			public POINTAPI ptReserved;
			public POINTAPI ptMaxSize;
			public POINTAPI ptMaxPosition;
			public POINTAPI ptMinTrackSize;
			public POINTAPI ptMaxTrackSize;
		}
		/// <summary>
		/// Reads the native structure from LParam and overwrites the minimum and maximum tracking
		/// sizes only for limits that are not empty, then writes it back. The private structs are
		/// marshalled directly, so they must keep the native field order.
		/// </summary>
		private void GetMinMaxInfoHelper(ref Message m) 
		{
			MINMAXINFO minMax = (MINMAXINFO) m.GetLParam(typeof(MINMAXINFO));

			// process the limits if set
			Size s = this.MinimumSize;

			if (!s.IsEmpty) 
			{
				minMax.ptMinTrackSize.x = this.MinimumSize.Width;
				minMax.ptMinTrackSize.y = this.MinimumSize.Height;
			}

			s = this.MaximumSize;

			if (!s.IsEmpty) 
			{
				minMax.ptMaxTrackSize.x = this.MaximumSize.Width;
				minMax.ptMaxTrackSize.y = this.MaximumSize.Height;
			}

			System.Runtime.InteropServices.Marshal.StructureToPtr(minMax, m.LParam, true);
			m.Result = IntPtr.Zero;
		}
		Rectangle GetCloseButtonRect ()
		{
			// For a form 200 wide this gives x = 200 - 3 - 17 = 180 and y = 3, a 17 by 17 square.
			return new Rectangle(this.Width-BorderSize-CaptionHeight, BorderSize, CaptionHeight, CaptionHeight);
		}
		protected override void WndProc(ref Message m)
		{
			// This message is answered by GetMinMaxInfoHelper and is not passed on to the base
			// procedure.
			if (m.Msg == 0x24) 
			{
				GetMinMaxInfoHelper(ref m);
				return;
			}
			if (m.Msg == 0x100 || m.Msg == 0x101 || m.Msg == 0x104 || m.Msg == 0x105)
			{
				// The listed messages go to the bar first and are still handled by the base
				// procedure afterwards.
				if (this.Controls.Count > 0)
					(this.Controls[0] as CommandBar).PreProcessMessage (ref m);
			}
			base.WndProc (ref m);
		}
		#region IMessageFilter Members
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// Sending an active flag to the owner keeps its caption looking active while the
			// floating window has focus.
			if (this.Owner != null && this.Owner.IsHandleCreated)
				DALMEMEX.Win32.API.SendMessage (this.Owner.Handle, (int) Win32.WMessages.WM_NCACTIVATE, (int)1, IntPtr.Zero);	
		}
		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			// The owner is told to draw inactive only if it is not itself the active window.
			if (this.Owner != null && this.Owner.IsHandleCreated && DALMEMEX.Win32.API.GetActiveWindow () != this.Owner.Handle)
			{
 				DALMEMEX.Win32.API.SendMessage (this.Owner.Handle, (int) Win32.WMessages.WM_NCACTIVATE, (int) 0, IntPtr.Zero);
 			}
 		}
		protected override void OnClosing(CancelEventArgs e)
		{
			// For a bar that disallows closing, OnDoubleClick is raised before closing continues.
			// The message filter is removed in either case.
			if (this.Controls.Count > 0 && !(this.Controls [0] as CommandBar).AllowClose)
			{
				this.OnDoubleClick (EventArgs.Empty);
			}
			Application.RemoveMessageFilter(this);
			base.OnClosing (e);			
		}
		#endregion

		#region IMessageFilter Members

		public bool PreFilterMessage(ref Message m)
		{
			// Only messages addressed to the owner's window are examined, and false is always
			// returned so that they are still dispatched.
			if (this.Owner != null && m.HWnd == this.Owner.Handle)
			{
				int msg			= m.Msg;
				IntPtr wParam	= m.WParam;
				IntPtr lParam	= m.LParam;
				IntPtr self		= m.HWnd;
				if (msg == (int)Win32.WMessages.WM_ACTIVATE)
				{
					// When the owner loses activation to a floating toolbar window, an active
					// caption is sent back to the owner.
					if (Win32.API.LOWORD(wParam.ToInt32()).Equals(0)) // WA_INACTIVE
					{
						IntPtr newWindow = lParam;
						if (newWindow != IntPtr.Zero)
						{
							StringBuilder sb = new StringBuilder(300);
							API.GetWindowText(newWindow, sb, 300);
							if (sb.ToString().Equals("_DALMEMEX30__FloatingToolbar32_"))
								DALMEMEX.Win32.API.SendMessage(self, (int) Win32.WMessages.WM_NCACTIVATE, (int) 1,IntPtr.Zero);
						}
					}
				}
				if (msg == 0x1C) // WM_ACTIVATEAPP
				{
					// When the application loses activation, an inactive caption is posted to the
					// owner.
					if (wParam == IntPtr.Zero)
					{
						DALMEMEX.Win32.API.PostMessage(self, (int) Win32.WMessages.WM_NCACTIVATE, (int) 0, (IntPtr)12345);
					}
				}
			}
			return false;
		}

		#endregion
	}
}
