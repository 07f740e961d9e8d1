// Stand-in for missing parts of the button library (Infragistics.Win.Misc, beside 003): the property
// ids 003 reports changes under, and the drop-down button's display styles.
namespace Infragistics.Win.Misc
{
	public enum ButtonPropertyIds
	{
		ButtonStyle, PressedAppearance, AcceptsFocus, ShowFocusRect, ShowOutline, DialogResult,
		AutoRepeat, AutoRepeatDelay, AutoRepeatInterval, ShapeImage
	}

	public enum DropDownButtonPropertyIds { Style, PopupItem, RightAlignPopup }

	public enum SplitButtonDisplayStyle { SplitButton, DropDownButtonOnly }
}
