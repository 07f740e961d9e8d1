namespace DALMEMEX.Win32
{
	public enum BlendOps
	{
		AC_SRC_OVER = 0x0
	}
}
