namespace DALMEMEX.Win32
{
	public enum LayeredFlags
	{
		LWA_ALPHA = 0x2
	}
}
