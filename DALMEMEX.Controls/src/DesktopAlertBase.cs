using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Controls
{
	/// <summary>
	/// Base of the desktop alerts: a top-most form shown at the bottom right of the working area.
	/// Timer2 is the display time; when it ends, Timer3 fades the form out and closes it.
	/// It adds no child controls of its own.
	/// </summary>
	public class DesktopAlertBase : Form
	{
		protected Timer Timer2;
		protected Timer Timer3;

		public event EventHandler LinkClicked;

		public DesktopAlertBase()
		{
			Timer2 = new Timer();
			Timer2.Interval = 5000;
			Timer2.Tick += new EventHandler(Timer2_Tick);
			Timer3 = new Timer();
			Timer3.Interval = 50;
			Timer3.Tick += new EventHandler(Timer3_Tick);
		}

		protected override void OnLoad(EventArgs e)
		{
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			Location = new Point(area.Right - Width, area.Bottom - Height);
			Opacity = 0.9;
			base.OnLoad(e);
			Timer2.Enabled = true;
		}

		private void Timer2_Tick(object sender, EventArgs e)
		{
			Timer2.Enabled = false;
			Timer3.Enabled = true;
		}

		private void Timer3_Tick(object sender, EventArgs e)
		{
			if (Opacity > 0.1)
			{
				Opacity -= 0.05;
				return;
			}
			Timer3.Enabled = false;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Timer2.Dispose();
				Timer3.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
