// Stand-in for the vendor library (Infragistics.Shared): tells which sub object changed.
namespace Infragistics.Shared
{
	public class PropChangeInfo
	{
		public PropChangeInfo(object source) { Source = source; }

		public object Source { get; private set; }
	}
}
