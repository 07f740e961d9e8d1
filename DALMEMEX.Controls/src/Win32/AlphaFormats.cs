namespace DALMEMEX.Win32
{
	public enum AlphaFormats
	{
		AC_SRC_ALPHA = 0x1
	}
}
