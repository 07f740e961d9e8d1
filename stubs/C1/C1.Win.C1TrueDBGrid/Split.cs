// Stand-in for C1.Win.C1TrueDBGrid.Split: the grid's one view of its columns.
namespace C1.Win.C1TrueDBGrid
{
	public class Split
	{
		internal Split(C1DataColumnCollection columns)
		{
			DisplayColumns = columns;
		}

		public C1DataColumnCollection DisplayColumns { get; }
	}
}
