// Stand-in for the vendor library (Infragistics.Win): the concrete appearance callers create.
namespace Infragistics.Win
{
	public class Appearance : AppearanceBase
	{
	}
}
