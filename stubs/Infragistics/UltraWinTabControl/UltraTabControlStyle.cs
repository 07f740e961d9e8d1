// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): the look of a tab control.
// Wizard shows no tabs. The main form sets its letter bar "shown" as VisualStudio or (style)5 and tests
// for it as VisualStudio, StateButtons, Excel or (style)5, so these name one value.
namespace Infragistics.Win.UltraWinTabControl
{
	public enum UltraTabControlStyle
	{
		Default = 0,
		Wizard = 1,
		NotePageFlat = 2,
		VisualStudio = 5,
		StateButtons = VisualStudio,
		Excel = VisualStudio,
	}
}
