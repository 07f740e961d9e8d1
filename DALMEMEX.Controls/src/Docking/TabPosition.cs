namespace DALMEMEX.Controls.Docking
{
	/// <summary>
	/// Look of the tabs of a <see cref="TabControl"/>.
	/// </summary>
	public enum TabPosition
	{
		Normal,
		Top
	}
}
