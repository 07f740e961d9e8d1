// Stand-in for DevExpress.XtraEditors.DataNavigatorButtons: the navigator's move, append, remove,
// end-edit and cancel-edit buttons.
namespace DevExpress.XtraEditors
{
	public class DataNavigatorButtons
	{
		internal DataNavigatorButtons(DataNavigator n)
		{
			int before = 0;
			new NavigatorButton(n, "|<", l => l.Position = 0);
			new NavigatorButton(n, "<", l => l.Position--);
			new NavigatorButton(n, ">", l => l.Position++);
			new NavigatorButton(n, ">|", l => l.Position = l.Count - 1);
			Append = new NavigatorButton(n, "+", l => { before = l.Position; l.AddNew(); });
			Remove = new NavigatorButton(n, "-", l => { if (l.Count > 0) l.RemoveAt(l.Position); });
			EndEdit = new NavigatorButton(n, "OK", l => l.EndCurrentEdit());
			CancelEdit = new NavigatorButton(n, "X", l => { int count = l.Count; l.CancelCurrentEdit(); if (l.Count < count) l.Position = before; });
		}

		public NavigatorButton Append { get; }
		public NavigatorButton Remove { get; }
		public NavigatorButton EndEdit { get; }
		public NavigatorButton CancelEdit { get; }
	}
}
