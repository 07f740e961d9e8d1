using System;
using System.Collections;

namespace DALMEMEX.Controls
{
	/// <summary>
	/// The items of a Graph; Changed is raised whenever the list changes.
	/// </summary>
	public class GraphItemCollection : CollectionBase
	{
		public event EventHandler Changed;

		public GraphItem this[int index]
		{
			get { return (GraphItem)List[index]; }
			set { List[index] = value; }
		}

		public int Add(GraphItem item)
		{
			return List.Add(item);
		}

		protected override void OnInsertComplete(int index, object value) { OnChanged(); }
		protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
		protected override void OnSetComplete(int index, object oldValue, object newValue) { OnChanged(); }
		protected override void OnClearComplete() { OnChanged(); }

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
