// Stand-in for the vendor library (Infragistics.Win): where a popup item is to be shown.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class PopupInfo
	{
		public PopupInfo(Control sourceControl) { SourceControl = sourceControl; }

		public bool AlignRight { get; set; }
		public Point PreferredLocation { get; set; }
		public Rectangle ExclusionRect { get; set; }
		public Control SourceControl { get; set; }
	}
}
