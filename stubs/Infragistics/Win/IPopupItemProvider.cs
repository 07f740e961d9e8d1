// Stand-in for the vendor library (Infragistics.Win): hands out popup items by key.
namespace Infragistics.Win
{
	public interface IPopupItemProvider
	{
		IPopupItem GetPopupItem(string key);
	}
}
