// Stand-in for C1.Win.C1Command.C1CommandMenu: a command holding links shown as a drop-down;
// DropDown is raised each time it opens (for a menu without links: each time it is clicked).
namespace C1.Win.C1Command
{
	public class C1CommandMenu : C1Command
	{
		public event DropDownEventHandler DropDown;
		public C1CommandLinks CommandLinks { get; } = new C1CommandLinks();

		internal void OnDropDown() { DropDown?.Invoke(this, new DropDownEventArgs()); }
	}
}
