/*
 * Status bar painted entirely by an IStatusBarRenderer, Office2003 by default. OnPaint switches
 * every panel to owner draw, draws the background, then lays the panels out left to right and
 * sends each through OnDrawItem. OnDrawItem picks progress drawing for a ProgressPanel whose Value
 * exceeds Minimum. SetStatusText replaces the panels with a single text until ClearStatusText
 * brings them back. The sizing grip shows only when ShowSizeGrip is on and a parent Form is in its
 * normal window state, and this is rechecked on every resize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Resources;
using DALMEMEX.Library;
using DALMEMEX.Win32;
using DALMEMEX.Controls.Bars;
using DALMEMEX.Controls.Bars.CommandBarRenderers;

namespace DALMEMEX.Controls.Bars
{
	[Designer(typeof(StatusBarDesigner), typeof(IDesigner))]
	[LicenseProvider(typeof(DalmeMexLicenseProvider))]
	[System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.StatusBar))]
	public sealed class StatusBar : System.Windows.Forms.StatusBar, IStatusMessageAcceptor
	{
		/// <summary>
		/// Gets whether the status bar has a sizing grip when needed.
		/// </summary>
		[Category("Appearance"), Description("Show the sizing grip to the right of the status bar?"), DefaultValue(true)]
		public bool ShowSizeGrip
		{
			get
			{
				return showSizeGrip;
			}
			set
			{
				showSizeGrip = value;

				UpdateGrip();

				Refresh();
			}
		}

		/// <summary>
		/// Gets or sets the renderer used by this StatusBar object.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IStatusBarRenderer Renderer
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

		private bool showSizeGrip = true;
			
		public StatusBar() : base()
		{
			// The license is held until Dispose and is passed to Utility.Pause2K once the handle
			// exists.
			license = LicenseManager.Validate(typeof(StatusBar), this);

			renderer = new DALMEMEX.Controls.Bars.StatusBarRenderers.Office2003();

			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			ShowPanels = true;

			// The base grip starts off. UpdateGrip sets it from ShowSizeGrip on resize or when
			// that property changes.
			SizingGrip = false;
			
			Size = new Size(292, FontHeight + 7);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (license != null)
				{
					license.Dispose();
					license = null;
				}
			}

			base.Dispose (disposing);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);

			Utility.Pause2K(license);
		}

		protected override void OnDrawItem(StatusBarDrawItemEventArgs sbdevent)
		{
			base.OnDrawItem (sbdevent);

			if (sbdevent.Panel.GetType().ToString().EndsWith("ProgressPanel"))
			{
				ProgressPanel panel = (ProgressPanel)sbdevent.Panel;

				// A ProgressPanel at or below Minimum draws like an ordinary panel.
				if (panel.Value > panel.Minimum)
				{
					renderer.DrawProgressBar(this, sbdevent, panel);
				}
				else
				{
					renderer.DrawItem(this, sbdevent);
				}
			}
			else
			{
				renderer.DrawItem(this, sbdevent);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			foreach (StatusBarPanel panel in Panels)
			{
				if (panel.Style != StatusBarPanelStyle.OwnerDraw)
				{
					panel.Style = StatusBarPanelStyle.OwnerDraw;
				}
			}

			renderer.DrawBackground(this, e.Graphics);

			if (ShowPanels)
			{
				int left = 2;
			
				foreach (StatusBarPanel panel in Panels)
				{
					// With panel widths 100 and 50, the rectangles start at x 2 and 102, are 98
					// and 48 wide, and are each 1 pixel shorter than the bar.
					OnDrawItem(new StatusBarDrawItemEventArgs(e.Graphics, Font, new Rectangle(left, 2, panel.Width - 2, Height - 1), 1, DrawItemState.Default, panel));

					left += panel.Width;
				}
			}
			else
			{
				e.Graphics.DrawString(Text, Font, SystemBrushes.ControlText, new RectangleF(2, 2, Width, Height));
			}

			if (SizingGrip)
			{
				// The 16-pixel grip sits one pixel in from the bottom-right corner, so a 292 by 22
				// bar puts it at (275, 5).
				renderer.DrawSizeGrip(this, e.Graphics, new Rectangle(Width - 17, Height - 17, 16, 16));
			}

			base.OnPaint (e);
		}

		private void UpdateGrip()
		{
			if (showSizeGrip)
			{
				// A parent form that is maximized or minimized gets no grip even with ShowSizeGrip
				// on. A parent that is not a Form does get one.
				if (Parent is Form && (Parent as Form).WindowState != FormWindowState.Normal)
				{
					SizingGrip = false;
				}
				else
				{
					SizingGrip = true;
				}
			}
			else
			{
				SizingGrip = false;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			UpdateGrip();

			base.OnResize (e);
		}

		public override DockStyle Dock
		{
			get
			{
				return base.Dock;
			}
			set
			{
				// Left and Right throw ArgumentException; every other DockStyle passes to the
				// base.
				if (value == DockStyle.Left || value == DockStyle.Right)
				{
					throw new ArgumentException("A status bar can only be docked Top or Bottom.", "Dock");
				}
				else
				{
					base.Dock = value;
				}
			}
		}

		public void SetStatusText(string text)
		{
			// With panels hidden, OnPaint draws Text instead of the panels.
			ShowPanels = false;
			Text = text;

			Refresh();
		}

		public void ClearStatusText()
		{
			ShowPanels = true;
			Text = null;

			Refresh();
		}
		
		private License license;
		private IStatusBarRenderer renderer;
	}
}
