namespace DALMEMEX.Win32
{
	public enum SNDFLAG
	{
		SND_ASYNC = 0x1, SND_NODEFAULT = 0x2
	}
}
