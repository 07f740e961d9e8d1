namespace DALMEMEX.Win32
{
	public enum WindowShowMode
	{
		SHOW_HIDE = 0, SHOW_NOACTIVATE = 4
	}
}
