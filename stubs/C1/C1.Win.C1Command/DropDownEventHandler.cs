// Stand-in for C1.Win.C1Command.DropDownEventHandler.
namespace C1.Win.C1Command
{
	public delegate void DropDownEventHandler(object sender, DropDownEventArgs e);
}
