namespace DALMEMEX.Win32
{
	public enum WMessages
	{
		WM_ACTIVATE = 0x6, WM_NCACTIVATE = 0x86
	}
}
