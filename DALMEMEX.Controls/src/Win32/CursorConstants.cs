namespace DALMEMEX.Win32
{
	public enum CursorConstants
	{
		IDC_ARROW = 32512
	}
}
