// Stand-in for C1.Win.C1TrueDBGrid.RowColChangeEventHandler.
namespace C1.Win.C1TrueDBGrid
{
	public delegate void RowColChangeEventHandler(object sender, RowColChangeEventArgs e);
}
