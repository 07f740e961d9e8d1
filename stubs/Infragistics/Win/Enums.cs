// Stand-in for the vendor library (Infragistics.Win): the enums that 003, 004 and their callers use.
using System;

namespace Infragistics.Win
{
	public enum UIElementButtonStyle { Default, FlatBorderless, WindowsVista, WindowsXPCommandButton }

	[Flags]
	public enum UIElementButtonState { Normal = 0, MouseOver = 1, MouseDown = 2, ButtonDown = 4, StateButtonDown = 8 }

	public enum UIElementBorderStyle { None, Solid, Raised }

	public enum UIElementButtonType { PushButton }

	public enum HAlign { Left, Center, Right }

	public enum VAlign { Top, Middle, Bottom }

	// 003 names the value IfNeeded, 004 OnlyWhenNeeded: one value under both names.
	public enum ScaleImage { OnlyWhenNeeded, IfNeeded = OnlyWhenNeeded }

	public enum DefaultableBoolean { Default, True, False }

	public enum GradientStyle { None, Vertical }

	[Flags]
	public enum AppearancePropFlags
	{
		BackColor = 1, BackColor2 = 2, BackGradientStyle = 4, ForeColor = 8, Image = 16,
		ImageHAlign = 32, ImageVAlign = 64, TextHAlign = 128, TextVAlign = 256, AlphaLevel = 512,
		AllRender = 1023
	}
}
