// Stand-in for the vendor library (Infragistics.Shared): handler of a sub object's change.
namespace Infragistics.Shared
{
	public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChangeInfo);
}
