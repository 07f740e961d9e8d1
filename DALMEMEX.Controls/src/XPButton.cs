using System.Windows.Forms;

namespace DALMEMEX.Controls
{
	/// <summary>
	/// Push button of the DALMEMEX controls; it paints as the system's button.
	/// </summary>
	public class XPButton : Button
	{
	}
}
