using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Controls
{
	/// <summary>
	/// Tab control whose tab strip can be hidden: the pages then cover the whole control, so that
	/// it shows one page at a time.
	/// </summary>
	public class MultiPage : TabControl
	{
		private bool showTabs = true;

		public bool ShowTabs
		{
			get { return showTabs; }
			set
			{
				showTabs = value;
				PerformLayout();
			}
		}

		public override Rectangle DisplayRectangle
		{
			get { return showTabs ? base.DisplayRectangle : ClientRectangle; }
		}
	}
}
