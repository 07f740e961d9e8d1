using System;

namespace DALMEMEX.Win32
{
	[Flags]
	public enum AnimationFlags
	{
		AW_HOR_POSITIVE = 0x1, AW_VER_POSITIVE = 0x4, AW_SLIDE = 0x40000, AW_BLEND = 0x80000
	}
}
