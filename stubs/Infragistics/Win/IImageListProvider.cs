// Stand-in for the vendor library (Infragistics.Win): a control that offers an image list.
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface IImageListProvider
	{
		ImageList ImageList { get; }
	}
}
