// Stand-in for the vendor library (Infragistics.Win.UltraWinEditors): the buttons of a text editor.
namespace Infragistics.Win.UltraWinEditors
{
	public class EditorButtonsCollection
	{
		readonly UltraTextEditor editor;

		internal EditorButtonsCollection(UltraTextEditor editor) { this.editor = editor; }

		public void Add(EditorButton button) { editor.AddButton(button); }
	}
}
