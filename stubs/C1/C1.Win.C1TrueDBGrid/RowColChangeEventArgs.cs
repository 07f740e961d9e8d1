// Stand-in for C1.Win.C1TrueDBGrid.RowColChangeEventArgs (the forms read nothing from it).
using System;

namespace C1.Win.C1TrueDBGrid
{
	public class RowColChangeEventArgs : EventArgs
	{
	}
}
