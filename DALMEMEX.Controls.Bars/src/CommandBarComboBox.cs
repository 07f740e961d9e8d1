/*
 * Combo box whose whole look comes from an ICommandBarRenderer, an Office2003 one unless Renderer
 * is set. OnPaint, OnPaintBackground and the WM_PAINT branch of WndProc all go through
 * OnPaint(Graphics), which turns focus, hover and drop-down state into a DrawStyle and hands it to
 * the renderer. The mouseOver flag is raised by mouse enter and move. It is lowered by mouse
 * leave, by losing focus and by a 50 ms timer that starts once the handle exists. In design mode,
 * mouse-down and the mouse message range stop before the native control.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;

using DALMEMEX.Library;

using Common = DALMEMEX.Controls.Bars.CommandBarRenderers.Common;
using DALMEMEX.Win32;

namespace DALMEMEX.Controls.Bars
{
	[Designer("System.Windows.Forms.Design.ComboBoxDesigner", typeof(System.ComponentModel.Design.IDesigner)), ToolboxItem(false), DesignTimeVisible(false)]
	public class CommandBarComboBox : ComboBox
	{
		/// <summary>
		/// Setting this repaints at once. Draw calls the renderer on every paint, so a renderer
		/// must be in place whenever the control can paint.
		/// </summary>
		public ICommandBarRenderer Renderer
		{
			get
			{
				return renderer;
			}
			set
			{
				renderer = value;

				Refresh();
			}
		}

		public CommandBarComboBox()
		{
			renderer = new DALMEMEX.Controls.Bars.CommandBarRenderers.Office2003();
			
			timer = new Timer();
		}
		
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			// Done here because SetWindowTheme needs the native window handle.
			RemoveTheme();

			timer.Tick += new EventHandler(timer_Tick);
			// Every 50 ms, timer_Tick checks whether the cursor is still over the control.
			timer.Interval = 50;
			timer.Start();
		}
		
		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);

			timer.Stop();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);

			// In editable styles the highlighted text is cleared, so the box keeps no selection
			// once focus has moved away.
			if (DropDownStyle != ComboBoxStyle.DropDownList)
			{
				SelectionStart = 0;
				SelectionLength = 0;
			}

			mouseOver = false;

			Invalidate();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Return is turned into a KeyDown and reported as handled, so KeyDown handlers, such
			// as the one CommandBarComboItem attaches, see Enter.
			if (keyData == Keys.Return)
			{
				OnKeyDown(new KeyEventArgs(keyData));
				return true;
			}
			else
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}
		
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (!mouseOver)
			{
				bool hasDropDown = DroppedDown;

				IntPtr focusedWindow = API.GetFocus();
			
				// Hover is flagged, with one repaint, only when the box has neither focus nor an
				// open list.
				bool hasFocus = Focused ? true : hasDropDown;

				if (!hasFocus)
				{
					mouseOver = true;

					Invalidate();
				}
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			mouseOver = false;

			Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

			mouseOver = true;

			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			OnPaint(e.Graphics);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground (pevent);

			OnPaint(pevent.Graphics);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// In design mode the MouseDown event is not raised.
			if (!DesignMode)
			{
				base.OnMouseDown(e);
			}
		}

		protected override void WndProc(ref Message m)
		{
			// 15 = WM_PAINT
			if (m.Msg == 15)
			{
				bool skipPaint;

				using (Graphics cg = this.CreateGraphics())
				{
					// The first pass draws through a Graphics from CreateGraphics. The renderer's
					// return value decides whether a second pass inside BeginPaint/EndPaint takes
					// over the paint message.
					skipPaint = OnPaint(cg);
				}

				if (skipPaint)
				{
					API.PAINTSTRUCT paint = new API.PAINTSTRUCT();
					API.BeginPaint(m.HWnd, ref paint);

					IntPtr hdc = paint.hdc;

					Graphics g = Graphics.FromHdc(hdc);
				
					OnPaint(g);

					g.Dispose();

					API.EndPaint(m.HWnd, ref paint);

					// Returning here skips base.WndProc, so the native control does not paint over
					// the renderer's drawing.
					return;
				}
			}

			if (m.Msg >= 512 && m.Msg <= 521 && DesignMode)
			{
				// All mouse messages are processed by the designer
				m.Result = IntPtr.Zero;
			}
			else
			{
				base.WndProc(ref m);
			}
		}

		private bool OnPaint(Graphics g)
		{
			bool down = DroppedDown;
			// Hover counts as focus, so a hovered box draws Raised, and Pressed also needs the
			// list open. An open list without focus or hover draws Normal.
			bool focus = Focused || mouseOver;

			return OnPaint(focus, down, g);
		}

		private bool OnPaint(bool focus, bool down, Graphics g)
		{
			if (focus)
			{
				if (down)
				{
					return Draw(DrawStyle.Pressed, g);
				}
				else
				{
					return Draw(DrawStyle.Raised, g);
				}
			}
			else
			{
				return Draw(DrawStyle.Normal, g);
			}
		}

		private bool Draw(DrawStyle drawStyle, Graphics g)
		{
			Graphics g2 = g;

			Rectangle rect = ClientRectangle;
			
			renderer.UpdateColorTable();

			// The renderer's bool result is what WndProc uses to choose the BeginPaint path.
			return renderer.DrawComboBox(this, g2, rect, Enabled, RightToLeft == RightToLeft.Yes, drawStyle);
		}

		private void RemoveTheme()
		{
			bool doRemoveTheme = false;

			// SetWindowTheme is called only on version 5.1 or later, the first version with visual
			// styles. Environment.OSVersion gives the operating system's version, so this check
			// compares operating system version numbers.
			if (Environment.OSVersion.Version.Major > 5)
			{
				doRemoveTheme = true;
			}
			else if (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor >= 1)
			{
				doRemoveTheme = true;
			}

			if (doRemoveTheme)
			{
				// Passing single-space strings to SetWindowTheme turns off visual styles for this
				// window, leaving its look to the renderer.
				API.SetWindowTheme(Handle, " ", " ");
			}
		}
		
		/// <summary>
		/// True when it was set explicitly, as CommandBarComboItem does from its own DesignMode, or
		/// when the base reports design mode.
		/// </summary>
		public new bool DesignMode
		{
			get
			{
				return (designMode || base.DesignMode);
			}
			set
			{
				designMode = value;
			}
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}

			if (Parent != null)
			{
				// Bounds are in the parent's coordinates, so they are converted to screen space
				// before comparing with Cursor.Position. While the cursor is outside, hover is
				// cleared and the box is invalidated on each tick.
				if (!Parent.RectangleToScreen(Bounds).Contains(Cursor.Position))
				{
					mouseOver = false;

					Invalidate();
				}
			}
		}
	
		private ICommandBarRenderer renderer;
		private bool designMode;
		private bool mouseOver;

		private Timer timer;
	}
}
