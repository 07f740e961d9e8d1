namespace DALMEMEX.Controls
{
	/// <summary>
	/// The kinds of chart a Graph draws.
	/// </summary>
	public enum GraphType
	{
		Bar = 0,
		Line,
		Pie
	}
}
