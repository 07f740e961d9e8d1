using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Defines a typed collection of CommandBarItem objects.
	/// </summary>
	[Editor(typeof(CommandBarItemCollectionEditor), typeof(UITypeEditor)),
	Serializable()]
	public sealed class CommandBarItemCollection : CollectionBase
	{
		#region Fields

		/// <summary>
		/// When true, Changed is not raised, which lets callers batch edits and raise one change
		/// themselves.
		/// </summary>
		private bool suppressEvents = false;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets if the <c>Changed</c> event should not be fired
		/// </summary>
		[Browsable(false)]
		public bool SuppressEvents
		{
			get { return suppressEvents; }
			set { suppressEvents = value; }
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when the <c>CommandBarItemCollection</c> changes.
		/// </summary>
		public event EventHandler Changed;

		#endregion

		#region Constructors

		/// <summary>
		/// Construct a new CommandBarItemCollection
		/// </summary>
		public CommandBarItemCollection() {}

		#endregion

		#region Methods

		/// <summary>
		/// Copy all elements of the collection to the specified one dimensional System.Array.
		/// </summary>
		/// <param name="array">The one dimensional System.Array that is the destination of the elements 
		///copied from collection.The System.Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(Array array, int index)
		{
			this.List.CopyTo(array, index);
		}
		
		/// <summary>
		/// Called when the clear list scucceeds.
		/// </summary>
		protected override void OnClearComplete()
		{
			// The base list hooks raise Changed; Add, AddRange, Insert, RemoveAt, Remove and the
			// setter also raise it themselves, so one edit can raise Changed twice.
			base.OnClearComplete();
			this.RaiseChanged();
		}
		
		/// <summary>
		/// Called when an insert to the list succeeds.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			this.RaiseChanged();
		}

		/// <summary>
		/// Called when a remove to the list succeeds.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			this.RaiseChanged();
		}

		/// <summary>
		/// Called when a set to the list succeeds.
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			base.OnSetComplete(index, oldValue, newValue);
			this.RaiseChanged();
		}

		/// <summary>
		/// Adds an instance of the <c>CommandBarItem</c> type to the end of this CommandBarItemCollection.
		/// </summary>
		/// <param name="item">The <c>CommandBarItem</c> to be added to the end of this CommandBarItemCollection.</param>
		/// <returns>The index at which the value has been added.s</returns>
		public int Add(CommandBarItem item)
		{		
			// Duplicates are refused; membership uses List.Contains.
			if (this.Contains(item)) throw new ArgumentException("This item already exists in the collection.", "item");

			int index = List.Add(item);
			RaiseChanged();
			return index;
		}

		/// <summary>
		/// Adds the elements of an array to the end of this CommandBarItemCollection.
		/// </summary>
		/// <param name="items">An array of type <c>CommandBarItem</c> containing the objects to add to the collection.</param>
		public void AddRange(CommandBarItem[] items)
		{
			// A duplicate found partway through throws after earlier items were already added, and
			// Changed is not raised for them.
			foreach (CommandBarItem item in items)
			{
				if (this.Contains(item)) throw new ArgumentException("An item already exists in the collection.", "item");
				List.Add(item);
			}
			RaiseChanged();
		}

		/// <summary>
		/// Permits to MoveUp an element. If the item has no succ item (equals last
		/// item) the call is ignored
		/// </summary>
		/// <param name="item">
		/// The item to move up.
		/// </param>
		public void MoveUp (CommandBarItem item)
		{
			int idx = this.IndexOf(item);
			// The first item (index 0) and an item not found (-1) are ignored.
			if (idx < 1)
				return;
			CommandBarItem temp = this[idx-1];
			this[idx-1] = item;
			this[idx] = temp;
			RaiseChanged();
		}

		/// <summary>
		/// Permits to MoveDown an element. If the item has no predecessor item
		/// (equals first item / single item) the call is ignored
		/// </summary>
		/// <param name="item">
		/// The item to move down.
		/// </param>
		public void MoveDown (CommandBarItem item)
		{
			int idx = this.IndexOf(item);
			// The last item and an item not found are ignored.
			if (idx < 0 || idx >= this.Count - 1)
				return;
			CommandBarItem temp = this[idx + 1];
			this[idx+1] = item;
			this[idx] = temp;
			RaiseChanged();
		}

		/// <summary>
		/// Inserts an item to this CommandBarItemCollection at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="item">The <c>CommandBarItem</c> to insert.</param>
		public void Insert(int index, CommandBarItem item)
		{			
			if (this.Contains(item)) throw new ArgumentException("This item already exists in the collection.", "item");

			List.Insert(index, item);
			RaiseChanged();
		}

		/// <summary>
		/// Removes an instance of the CommandBarItem type to this CommandBarItemCollection at the specified index.
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt(int index)
		{			
			CommandBarItem item = (CommandBarItem) List[index];
			List.RemoveAt(index);
			RaiseChanged();
		}

		/// <summary>
		/// Removes an instance of the CommandBarItem type from this CommandBarItemCollection.
		/// </summary>
		/// <param name="item">The CommandBarItemCollection value to remove.</param>
		public void Remove(CommandBarItem item)
		{
			if (!List.Contains(item)) return; 
			List.Remove(item);
			RaiseChanged();
		}
		
		/// <summary>
		/// Returns a value indicating whether an instance of the CommandBarItem type 
		/// exists in this CommandBarItemCollection.
		/// </summary>
		/// <param name="item">
		/// The item to look for.
		/// </param>
		/// <returns>
		/// True if found, otherwise false.
		/// </returns>
		public bool Contains(CommandBarItem item)
		{
			return List.Contains(item);
		}
		
		/// <summary>
		/// Returns the index of a CommandBarItem in this CommandBarItemCollection.
		/// </summary>
		/// <param name="item">
		/// The item to look for.
		/// </param>
		/// <returns>
		/// The index if found, otherwise -1.
		/// </returns>
		public int IndexOf(CommandBarItem item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// Gets or sets the CommandBarItem object stored at that index in the current 
		/// CommandBarItemCollection.
		/// </summary>
		public CommandBarItem this[int index]
		{
			get { 
				// The getter checks the range and reports the index; the setter leaves the check
				// to the list.
				if ((index < 0) || (index >= Count)) 
					throw new ArgumentOutOfRangeException("index", index.ToString(), "Index out of range." );
				return ((CommandBarItem)(List[index])); 
			}
			set { List[index] = value; RaiseChanged(); }
		}

		/// <summary>
		/// Gets the CommandBarItem objects associated with this keyboard shortcut.
		/// </summary>
		internal CommandBarItem[] this[Keys shortcut]
		{
			get 
			{ 
				ArrayList items = new ArrayList();
				
				//search for direct submenus
				foreach (CommandBarItem item in List)
				{
					// Errors while checking one item are ignored so the rest can still be
					// searched.
					try
					{
						if (item is CommandBarButtonItem)
						{
							CommandBarButtonItem butitem = item as CommandBarButtonItem;
							Shortcut sc = (Shortcut) shortcut;

							// Only enabled, visible items with a matching shortcut count.
							if ( sc.Equals(butitem.Shortcut) && item.Enabled && item.Visible)
							{
								items.Add(item);
							}
						}
					}
					catch (Exception){}
				}
				
				//search for indirect submenus
				foreach (CommandBarItem item in List)
				{
					if (item is CommandBarButtonItem)
					{
						CommandBarButtonItem butitem = item as CommandBarButtonItem;
						
						// Nested items are searched through their own collection's shortcut
						// lookup, so matches at any depth are returned after the direct ones.
						items.AddRange(butitem.Items[shortcut]);
					}
				}


				return (CommandBarItem[]) items.ToArray(typeof(CommandBarItem));
			}
		}

		/// <summary>
		/// Gets the CommandBarItem objects associated with the mnemonic
		/// </summary>
		internal CommandBarItem[] this[char mnemonic]
		{
			get
			{
				ArrayList items = new ArrayList();

				foreach (CommandBarItem item in List)
				{
					string text = item.Text;

					if (text != null)
					{
						for (int i = 0; i < text.Length; i++)
						{
							// "&&" is a literal ampersand and is not a mnemonic. The character
							// after "&" is upper-cased, so the caller must pass an upper-case
							// mnemonic. An item is added once for each matching "&" in its text.
							if (text[i] == '&' && (i + 1 < text.Length) && (text[i + 1] != '&') && (mnemonic == Char.ToUpper(text[i + 1])))
							{
								items.Add(item);
							}
						}
					}
				}
				return (CommandBarItem[]) items.ToArray(typeof(CommandBarItem));
			}
		}
		
		/// <summary>
		/// Permits to raise the Changed event if not SuppressEvents
		/// </summary>
		public void RaiseChanged()
		{
			if (Changed != null && ! this.SuppressEvents)
				Changed(this, null);
		}
		#endregion
	}
}
