// Stand-in for the vendor library (Infragistics.Win.Misc): a popup item that shows a control in a
// drop-down below the point it is given.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraPopupControlContainer : Component, IPopupItem
	{
		ToolStripDropDown dropDown;

		public Control PopupControl { get; set; }

		public event EventHandler Closed;

		public bool IsDisplayed { get { return dropDown != null && dropDown.Visible; } }

		public void Show(PopupInfo popupInfo)
		{
			if (PopupControl == null || IsDisplayed)
				return;
			dropDown = new ToolStripDropDown { Padding = Padding.Empty };
			dropDown.Items.Add(new ToolStripControlHost(PopupControl) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = PopupControl.Size });
			dropDown.Closed += delegate
			{
				dropDown = null;
				if (Closed != null) Closed(this, EventArgs.Empty);
			};
			Point p = popupInfo.PreferredLocation;
			if (popupInfo.AlignRight)
				p.X -= PopupControl.Width;
			dropDown.Show(p);
		}

		public void Close()
		{
			if (dropDown != null)
				dropDown.Close();
		}
	}
}
