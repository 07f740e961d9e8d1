namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Marks an item that gives status messages to an IStatusMessageAcceptor.
	/// </summary>
	public interface IStatusMessageProvider
	{
	}
}
