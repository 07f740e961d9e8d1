using System.Windows.Forms;

namespace DALMEMEX.Controls
{
	/// <summary>
	/// Group box of the DALMEMEX controls; it paints as the system's group box.
	/// </summary>
	public class XPGroupBox : GroupBox
	{
	}
}
