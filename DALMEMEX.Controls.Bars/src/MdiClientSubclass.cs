using System.Windows.Forms;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Subclasses the MdiClient of a form whose menu is a CommandBar: the native window menu is
	/// not set or refreshed from the MDI children, everything else passes through.
	/// </summary>
	internal class MdiClientSubclass : NativeWindow
	{
		private const int WM_MDISETMENU = 0x230, WM_MDIREFRESHMENU = 0x234;

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_MDISETMENU || m.Msg == WM_MDIREFRESHMENU)
				return;
			base.WndProc(ref m);
		}
	}
}
