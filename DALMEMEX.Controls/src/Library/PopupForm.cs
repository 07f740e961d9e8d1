using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Library
{
	/// <summary>
	/// A borderless window shown at a screen point, owned by a form, without a taskbar entry;
	/// it closes when it loses activation.
	/// </summary>
	public class PopupForm : Form
	{
		public PopupForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
		}

		public void ShowPopup(Form owner, Point location, bool modal)
		{
			Location = location;
			if (modal)
				ShowDialog(owner);
			else
			{
				Owner = owner;
				Show();
			}
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			if (!Modal)
				Close();
			else
				DialogResult = DialogResult.Cancel;
		}
	}
}
