namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// A control that shows status messages (e.g. an item's help text).
	/// </summary>
	public interface IStatusMessageAcceptor
	{
		void SetStatusText(string text);
		void ClearStatusText();
	}
}
