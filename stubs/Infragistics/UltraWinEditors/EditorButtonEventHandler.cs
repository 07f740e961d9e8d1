// Stand-in for the vendor library (Infragistics.Win.UltraWinEditors): handler of EditorButtonClick.
namespace Infragistics.Win.UltraWinEditors
{
	public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);
}
