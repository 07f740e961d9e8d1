// Stand-in for C1.Win.C1Command.DropDownEventArgs (the forms read nothing from it).
using System;

namespace C1.Win.C1Command
{
	public class DropDownEventArgs : EventArgs
	{
	}
}
