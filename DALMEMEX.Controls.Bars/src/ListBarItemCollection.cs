using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// A collection of ListBarItem objects
	/// </summary>
	[Serializable]
	public sealed class ListBarItemCollection: CollectionBase, ISerializable
	{

		private ListBar owner;

		/// <summary>
		/// Sorts the items in this collection using the specified comparer
		/// </summary>
		[Description("Sorts the items in this collection using the specified comparer")]
		public void Sort(IComparer comparer)
		{
			InnerList.Sort(comparer);
			// InnerList.Sort bypasses the CollectionBase hooks, so the owner is told directly. A
			// null item with true means the whole list changed.
			owner.ItemChanged(null, true);
		}
		
		/// <summary>		
		/// Sorts the items in this collection alphabetically.		
		/// </summary>				
		[Description("Sorts the items in this collection alphabetically.")]
		public void Sort()
		{
			InnerList.Sort();
			owner.ItemChanged(null, true);
		}

		/// <summary>
		/// Gets the overall height of all the items in the collection.
		/// </summary>
		[Description("Gets the overall height of all the items in the collection.")]
		public int Height
		{
			get{
				// The result is the lowest bottom edge, not a sum of heights. For example, items
				// at Y 0 and Y 24, each 20 high, give 44. An empty collection gives 0.
				int height = 0; 
				int itemHeight;
				foreach(ListBarItem item in InnerList){
					itemHeight = (item.Location.Y + item.Height);
					if(itemHeight > height){
						height = itemHeight;
					}
				}
				return height;
			}
		}
		
		/// <summary>
		/// Adds a ListBarItem object to the items in the group.
		/// </summary>
		[Description("Adds a ListBarItem object to the items in the group.")]
		public void Add(ListBarItem item)
		{
			// InnerList is used, so OnInsertComplete does not run, and owner and notification are
			// handled here instead.
			InnerList.Add(item);
			item.SetOwner(owner);
			EnsureSingleSelection(item);						
			NotifyOwner(item, true);
		}
		
		/// <summary>
		/// Adds of range of ListBarItem objects to the bar.
		/// </summary>
		[Description("Adds of range of ListBarItem objects to the bar.")]
		public void AddRange(ListBarItem[] values)
		{
			InnerList.AddRange(values);
			foreach(ListBarItem item in values){
				item.SetOwner(owner);
			}
			// An empty array adds nothing and sends no notification.
			if(values.Length == 0){
				return;
			}
			// The selection check runs against the collection's first item, not the first of
			// values.
			EnsureSingleSelection(this[0]);
			NotifyOwner(values[0], true);
		}
		
		/// <summary>
		/// Returns true if the specified ListBarItem is found in this collection, otherwise false.
		/// </summary>
		[Description("Returns true if the specified ListBarItem is found in this collection, otherwise false.")]
		public bool Contains(ListBarItem item)
		{
			return InnerList.Contains(item);
		}

		/// <summary>
		/// Returns the 0-based index of the specified item in the collection
		/// </summary>
		[Description("Returns the 0-based index of the specified item in the collection")]
		public int IndexOf(ListBarItem item)
		{
			return InnerList.IndexOf(item);		
		}
		
		/// <summary>
		/// Inserts a ListBarItem at the specified index in the bar.
		/// </summary>
		[Description("Inserts a ListBarItem at the specified index in the bar.")]
		public void Insert(int index, ListBarItem item)
		{
			InnerList.Insert(index, item);
			item.SetOwner(owner);
			EnsureSingleSelection(item);
			NotifyOwner(item, true);
		}
		
		/// <summary>
		/// Inserts a ListBarItem immediately before the specified ListBarItem.
		/// </summary>
		[Description("Inserts a ListBarItem immediately before the specified ListBarItem.")]
		public void InsertBefore(ListBarItem itemBefore, ListBarItem item)
		{
			// IndexOf gives -1 when itemBefore is absent, and Insert then throws
			// ArgumentOutOfRangeException.
			InnerList.Insert(InnerList.IndexOf(itemBefore), item);
			item.SetOwner(owner);
			EnsureSingleSelection(item);
			NotifyOwner(item, true);
		}
		
		/// <summary>
		/// Inserts a ListBarItem immediately after the specified ListBarItem.
		/// </summary>
		[Description("Inserts a ListBarItem immediately after the specified ListBarItem.")]
		public void InsertAfter(ListBarItem itemAfter, ListBarItem item)
		{
			int index = InnerList.IndexOf(itemAfter);
			// If itemAfter is the last item, the new item is appended.
			if(index == (InnerList.Count - 1)){
				Add(item);
			} else { 
				Insert(index + 1, item);
			}
			NotifyOwner(item, true);
		}
		
		/// <summary>
		/// Removes the specified ListBarItem from the collection.
		/// </summary>
		[Description("Removes the specified ListBarItem from the collection.")]
		public void Remove(ListBarItem item)
		{
			InnerList.Remove(item);
			// The owner is notified even when item was not in the collection.
			NotifyOwner(item, true);
		}
		
		/// <summary>
		/// Gets the ListBarItem at the specified 0-based index.
		/// </summary>
		[Description("Gets the ListBarItem at the specified 0-based index.")]
		public ListBarItem this[int index] 
		{
			get{return (ListBarItem)InnerList[index];}
		}		
		
		/// <summary>
		/// Gets the ListBarItem at the specified key.
		/// </summary>
		[Description("Gets the ListBarItem at the specified key.")]
		public ListBarItem this[string key] 
		{
			get{
				ListBarItem ret = null;
				foreach(ListBarItem item in InnerList){
					// This is a linear search where the first matching key wins, and null is
					// returned when none matches.
					if(item.Key.Equals(key)){
						ret = item;
						break;
					}
				}
				return ret;
			}
		}
		
		private void EnsureSingleSelection(ListBarItem newItem)
		{
			// At most one item stays selected. A selected newItem keeps its selection and clears
			// all others. Otherwise the first selected item in list order is kept. For example, if
			// A and B are selected, B is cleared.
			bool found = false;
			if(newItem.Selected){
				found = true;
			}
			foreach(ListBarItem item in InnerList){
				if(!item.Equals(newItem) && item.Selected){
					if(found){
						item.Selected = false;
					} else {
						found = true;
					}
				}
			}
		}	

		/// <summary>
		/// Overridden, refreshes the bar control.
		/// </summary>
		protected override void OnClearComplete()
		{
			// The On*Complete hooks run only for changes made through CollectionBase.List or
			// Clear, not through InnerList.
			NotifyOwner(null, true);
		}

		/// <summary>
		/// Overridden, refreshes the bar control.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			((ListBarItem)value).SetOwner(owner);
			NotifyOwner((ListBarItem)value, true);
		}

		/// <summary>
		/// Overridden, refreshes the bar control.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			NotifyOwner((ListBarItem)value, true);
		}

		/// <summary>
		/// Overridden, refreshes the bar control.
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			((ListBarItem)newValue).SetOwner(owner);
			NotifyOwner((ListBarItem)newValue, true);
		}

		private void NotifyOwner(ListBarItem item, bool addRemove)
		{
			// owner is null after the deserialization constructor, so notifications are skipped
			// until SetOwner is called.
			if(owner != null){
				owner.ItemChanged(item, addRemove);
			}
		}

		/// <summary>
		/// Implemented to support serialization
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Sets the owner of all items in this collection to the specified ListBar
		/// </summary>
		/// <param name="owner">The owning ListBar</param>
		public void SetOwner(ListBar owner)
		{
			// The new owner is pushed to every existing item, including items added while the
			// owner was null.
			this.owner = owner;
			foreach(ListBarItem item in InnerList){
				item.SetOwner(owner);
			} 
		}
		
		/// <summary>
		/// Constructs a new instance of this object for deserialization
		/// </summary>
		public ListBarItemCollection(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Constructs a new instance of this object for the specified ListBar
		/// </summary>
		public ListBarItemCollection(ListBar owner)
		{
			this.owner = owner;
		}
	}
}
