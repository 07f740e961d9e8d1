using System.Windows.Forms;

namespace DALMEMEX.Library
{
	public sealed class Msg
	{
		private Msg() {}

		public static void Notify(IWin32Window owner, string caption, string text)
		{
			MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
