// Stand-in for the vendor library (Infragistics.Win): a control's shared appearances. Nothing here
// shares appearances by name, so the collection only ties holders to their control.
namespace Infragistics.Win
{
	public class AppearancesCollection
	{
	}
}
