namespace DALMEMEX.Win32
{
	public enum WindowStyles : uint
	{
		WS_CLIPCHILDREN = 0x02000000, WS_CLIPSIBLINGS = 0x04000000, WS_POPUP = 0x80000000
	}
}
