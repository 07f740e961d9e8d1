// Stand-in for the vendor library (Infragistics.Win.UltraWinTabs): the tab layout and scrolling enums.
namespace Infragistics.Win.UltraWinTabs
{
	public enum TabLayoutStyle { MultiRowAutoSize, MultiRowFixed, MultiRowSizeToFit, MultiRowTabsPerRow }

	public enum MultiRowSelectionStyle { CondensedUnselectedRows }

	public enum ScrollArrowStyle { ForwardBackAndHome }

	public enum TabScrollButtons { SingleAtEnd }

	public enum ScrollButtonTypes { NextPrevious }
}
