// Stand-in for SteepValley.Windows.Forms.ExtendedView (not in the tree): the views of XPListView.
namespace SteepValley.Windows.Forms
{
    public enum ExtendedView { LargeIcons, SmallIcons, List, Details, Tile }
}
