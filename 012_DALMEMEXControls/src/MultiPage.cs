using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Controls
{
	/// <summary>
	/// Tab control whose tab strip can be hidden, so that it shows one page at a time.
	/// </summary>
	public class MultiPage : TabControl
	{
		private bool showTabs = true;

		public bool ShowTabs
		{
			get { return showTabs; }
			set
			{
				if (showTabs == value)
					return;
				showTabs = value;
				Appearance = value ? TabAppearance.Normal : TabAppearance.FlatButtons;
				SizeMode = value ? TabSizeMode.Normal : TabSizeMode.Fixed;
				ItemSize = value ? Size.Empty : new Size(0, 1);
			}
		}
	}
}
