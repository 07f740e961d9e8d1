// Stand-in for the vendor library (Infragistics.Win.UltraWinEditors): a button of a text editor.
namespace Infragistics.Win.UltraWinEditors
{
	public class EditorButton
	{
		public string Text { get; set; }
	}
}
