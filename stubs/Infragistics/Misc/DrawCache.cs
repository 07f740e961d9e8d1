// Stand-in for a missing part of the button library (Infragistics.Win.Misc, beside 003): how far the
// image and arrow of a pressed button move.
using System.Drawing;

namespace Infragistics.Win.Misc
{
	internal static class DrawCache
	{
		internal static Size GetButtonImageOffset(UIElementButtonState state, UIElementButtonStyle style, UIElementButtonType type)
		{
			return DrawUtility.IsPressed(state) ? new Size(1, 1) : Size.Empty;
		}
	}
}
