using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Status bar panel that shows a progress bar; it is drawn only by the DALMEMEX StatusBar, which
	/// checks Value against Minimum.
	/// </summary>
	[ToolboxItem(false)]
	public sealed class ProgressPanel : StatusBarPanel
	{
		public ProgressPanel() : base()
		{
			Style = StatusBarPanelStyle.OwnerDraw;
		}

		/// <summary>
		/// Gets or sets the minimum value of the progress bar.
		/// </summary>
		[System.ComponentModel.Category("Progress Bar")]
		public int Minimum
		{
			get
			{
				return minimum;
			}
			set
			{
				minimum = value;

				// Each setter repaints the owning bar at once, so setting all three values in a
				// row repaints three times.
				if (Parent != null)
				{
					Parent.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets or sets the maximum value of the progress bar.
		/// </summary>
		[System.ComponentModel.Category("Progress Bar")]
		public int Maximum
		{
			get
			{
				return maximum;
			}
			set
			{
				maximum = value;

				if (Parent != null)
				{
					Parent.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets or sets the current value of the progress bar.
		/// </summary>
		[System.ComponentModel.Category("Progress Bar")]
		public int Value
		{
			get
			{
				return val;
			}
			set
			{
				val = value;

				if (Parent != null)
				{
					Parent.Refresh();
				}
			}
		}

		private int val;
		/// <summary>
		/// With Minimum 1 a default Value of 0 shows the panel as plain text until progress starts.
		/// </summary>
		private int minimum = 1;
		private int maximum = 100;
	}
}
