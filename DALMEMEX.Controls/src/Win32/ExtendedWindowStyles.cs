using System;

namespace DALMEMEX.Win32
{
	[Flags]
	public enum ExtendedWindowStyles
	{
		WS_EX_TOPMOST = 0x8, WS_EX_TOOLWINDOW = 0x80, WS_EX_LAYERED = 0x80000
	}
}
