using System.Windows.Forms;

namespace DALMEMEX.Library
{
	public sealed class ControlUtil
	{
		private ControlUtil() {}

		/// <summary>
		/// Removes a control from a collection, first moving the focus off it to the owner.
		/// </summary>
		public static void Remove(Control.ControlCollection controls, Control control)
		{
			if (control.ContainsFocus && controls.Owner != null)
				controls.Owner.Focus();
			controls.Remove(control);
		}
	}
}
