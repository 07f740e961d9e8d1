namespace Borland.Delphi.System
{
	[TSignedSubrange(-2147483648, 2147483647, typeof(int))]
	[TSubrange]
	public enum LongBool : int {
		MinValue = 0,
		MaxValue = -1
	}
}
