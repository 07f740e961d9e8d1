// Stand-in for DevExpress.XtraEditors.DataNavigatorButtons: the navigator's move, append, remove,
// end-edit and cancel-edit buttons.
namespace DevExpress.XtraEditors
{
	public class DataNavigatorButtons
	{
		internal DataNavigatorButtons(DataNavigator n)
		{
			First = new NavigatorButton(n, "|<", l => l.Position = 0);
			Prev = new NavigatorButton(n, "<", l => l.Position--);
			Next = new NavigatorButton(n, ">", l => l.Position++);
			Last = new NavigatorButton(n, ">|", l => l.Position = l.Count - 1);
			Append = new NavigatorButton(n, "+", l => l.AddNew());
			Remove = new NavigatorButton(n, "-", l => { if (l.Count > 0) l.RemoveAt(l.Position); });
			EndEdit = new NavigatorButton(n, "OK", l => l.EndCurrentEdit());
			CancelEdit = new NavigatorButton(n, "X", l => l.CancelCurrentEdit());
		}

		public NavigatorButton First { get; }
		public NavigatorButton Prev { get; }
		public NavigatorButton Next { get; }
		public NavigatorButton Last { get; }
		public NavigatorButton Append { get; }
		public NavigatorButton Remove { get; }
		public NavigatorButton EndEdit { get; }
		public NavigatorButton CancelEdit { get; }
	}
}
