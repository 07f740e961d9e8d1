namespace DALMEMEX.Library
{
	/// <summary>
	/// Index of a colour in a <see cref="ColorCollection"/>.
	/// </summary>
	public enum TableColor
	{
		ActiveEnd, ActiveStart, Background, Background0, Background1, BackgroundBorder, Border,
		ButtonChecked1, ButtonChecked2, ButtonHot1, ButtonHot2, ButtonPressed1, ButtonPressed2,
		ButtonPressedText, ButtonSelectedText, CheckBackground, CheckPressedBackground,
		ContainerBackground1, ContainerBackground2, ControlLight, Desktop, DesktopAlertBottom,
		DesktopAlertNormalFore, DesktopAlertOverFore, DesktopAlertTop, DockDarkBorder, DockGripper,
		FocusEnd, FocusStart, GradientEnd, GripperDarkBorder, GripperLightBorder, Highlight,
		HotLightEnd, HotLightStart, ImageGradientBegin, ImageGradientDropDownBegin,
		ImageGradientDropDownEnd, ImageGradientEnd, InactiveEnd, InactiveStart, MenuBackground,
		MenuDivider, MenuHighlight, MenuItemBackground, MenuItemHighlight, MenuPressed1, MenuPressed2,
		MenuSelected, MenuSelectedBorder, MouseOver, Shadow, StatusBarDefault, StatusBarFilledPrgDef,
		StatusBarGrip, ToolStripDark, ToolStripDarkDown, Toolstripborder, ViewBarItemBackground,
		ViewBarItemFocus, ViewBarItemSelected, WindowFrame
	}
}
