// Stand-in for the vendor library (Infragistics.Win): marks a control that hosts an element tree.
namespace Infragistics.Win
{
	public interface IUltraControl
	{
	}
}
