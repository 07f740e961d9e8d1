// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): the enums of the tab controls.
namespace Infragistics.Win.UltraWinTabControl
{
	public enum NavigationStyle { Default }

	public enum UltraTabControlPropertyId
	{
		HotTrack, HotTrackAppearance, ImageList, ImageSize, ImageTransparentColor, InterRowSpacing,
		InterTabSpacing, MaxTabWidth, MaxVisibleTabRows, MinTabWidth, MultiRowSelectionStyle, NavigationStyle,
		ScaleImages, ScrollArrowStyle, ScrollButtonAppearance, ScrollButtonStyle, ScrollButtonTypes,
		ScrollButtons, ScrollTrackAppearance, ScrollTrackExtent, SelectedTabAppearance, ShowButtonSeparators
	}
}
