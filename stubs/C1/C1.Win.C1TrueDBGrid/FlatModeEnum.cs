// Stand-in for C1.Win.C1TrueDBGrid.FlatModeEnum: Standard = the grid's own header colours,
// System = the system look.
namespace C1.Win.C1TrueDBGrid
{
	public enum FlatModeEnum { Standard, System }
}
