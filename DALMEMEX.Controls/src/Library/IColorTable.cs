namespace DALMEMEX.Library
{
	/// <summary>
	/// A set of colours the renderers paint with.
	/// </summary>
	public interface IColorTable
	{
		ColorCollection Colors { get; }
	}
}
