namespace DALMEMEX.Win32
{
	public enum ShowWindowStyles
	{
		SW_SHOWNOACTIVATE = 4
	}
}
