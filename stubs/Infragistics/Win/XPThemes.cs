// Stand-in for the vendor library (Infragistics.Win): operating system themes. Off: there is no theme
// engine here, so elements draw themselves.
namespace Infragistics.Win
{
	public static class XPThemes
	{
		public static bool IsThemeActive { get { return false; } }

		public static class ToolBar
		{
			public static bool DrawToolbarButton(bool split, bool dropDown, UIElementButtonState state, ref UIElementDrawParams drawParams, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect)
			{
				return false;
			}
		}
	}
}
