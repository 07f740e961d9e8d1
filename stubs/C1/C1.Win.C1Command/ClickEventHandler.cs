// Stand-in for C1.Win.C1Command.ClickEventHandler.
namespace C1.Win.C1Command
{
	public delegate void ClickEventHandler(object sender, ClickEventArgs e);
}
