// Stand-in for the vendor library (Infragistics.Win): border measures of the button styles.
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static class DrawUtility
	{
		internal static bool IsPressed(UIElementButtonState state)
		{
			const UIElementButtonState downAndOver = UIElementButtonState.MouseDown | UIElementButtonState.MouseOver;
			return (state & (UIElementButtonState.ButtonDown | UIElementButtonState.StateButtonDown)) != 0 || (state & downAndOver) == downAndOver;
		}

		// Flat borderless buttons have a 1 pixel border, the others a 3D border of 2; a default button
		// adds a 1 pixel frame. Sides left out have none.
		public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle style, UIElementButtonState state, Border3DSide sides, UIElement element, bool isDefault)
		{
			int w = (style == UIElementButtonStyle.FlatBorderless ? 1 : 2) + (isDefault ? 1 : 0);
			UIElementBorderWidths widths;
			widths.Left = (sides & Border3DSide.Left) != 0 ? w : 0;
			widths.Top = (sides & Border3DSide.Top) != 0 ? w : 0;
			widths.Right = (sides & Border3DSide.Right) != 0 ? w : 0;
			widths.Bottom = (sides & Border3DSide.Bottom) != 0 ? w : 0;
			return widths;
		}
	}
}
