// Stand-in for C1.Win.C1Command.ButtonLookFlags: what a toolbar button shows.
using System;

namespace C1.Win.C1Command
{
	[Flags]
	public enum ButtonLookFlags { Text = 1, Image = 2, TextAndImage = 3 }
}
