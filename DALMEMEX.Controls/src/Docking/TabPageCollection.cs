using System.Collections;

namespace DALMEMEX.Controls.Docking
{
	/// <summary>
	/// The pages of a <see cref="TabControl"/> in tab order; adding a page adds it to the control.
	/// </summary>
	public class TabPageCollection : CollectionBase
	{
		private readonly TabControl owner;

		public TabPageCollection(TabControl owner)
		{
			this.owner = owner;
		}

		public TabPage this[int index]
		{
			get { return (TabPage) List[index]; }
		}

		public int Add(TabPage page)
		{
			return List.Add(page);
		}

		public void AddRange(TabPage[] pages)
		{
			foreach (TabPage page in pages) Add(page);
		}

		public int IndexOf(TabPage page)
		{
			return List.IndexOf(page);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			owner.PageAdded((TabPage) value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			owner.PageRemoved((TabPage) value);
		}

		protected override void OnClearComplete()
		{
			owner.PageRemoved(null);
		}
	}
}
