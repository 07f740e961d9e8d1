using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Provides data for the LabelEdit event.
	/// </summary>
	public class ListBarLabelEditEventArgs : LabelEditEventArgs
	{
		/// <summary>
		/// Typed as object because the label being edited may belong to either an item or a group,
		/// so handlers must test the type before casting.
		/// </summary>
		private object labelEditObject;
		
		/// <summary>
		/// Gets the object for which label editing has been requested.  Either a ListBarItem or a ListBarGroup (or a subclass)
		/// </summary>
		[Description("Gets the object for which label editing has been requested.  Either a ListBarItem or a ListBarGroup (or a subclass)")]
		public object LabelEditObject
		{
			get { return labelEditObject; }
		}

		/// <summary>
		/// Constructs a new instance of this object.
		/// </summary>
		[Description("Constructs a new instance of this object.")]
		public ListBarLabelEditEventArgs(int item, string label, object labelEditObject) : base(item, label)
		{
			// The reference is kept as given, so changes a handler makes through it reach the live
			// item or group.
			this.labelEditObject = labelEditObject;
		}
	}
	
	/// <summary>
	/// Provides data for the BeforeGroupChanged event.
	/// </summary>
	public class BeforeGroupChangedEventArgs : EventArgs
	{

		private ListBarGroup group;
		/// <summary>
		/// Defaults to false, so the group change goes ahead unless a handler sets Cancel.
		/// </summary>
		private bool cancel;

		/// <summary>
		/// Gets the group that will be selected.
		/// </summary>
		[Description("Gets the group that will be selected.")]
		public ListBarGroup Group
		{
			get{return group;}
		}

		/// <summary>
		/// Gets/sets whether the group selection should be cancelled.
		/// </summary>
		[Description("Gets/sets whether the group selection should be cancelled.")]
		public bool Cancel
		{
			get{return cancel;}
			set{cancel = value;}
		}

		/// <summary>
		/// Constructs a new instance of this object.
		/// </summary>
		[Description("Constructs a new instance of this object.")]
		public BeforeGroupChangedEventArgs(ListBarGroup group)
		{
			this.group = group;			
		}
		
	}

	/// <summary>
	/// Provides data for the BeforeItemClicked event.
	/// </summary>
	public class BeforeItemClickedEventArgs : EventArgs
	{

		private ListBarItem item;
		/// <summary>
		/// Defaults to false, so the click goes ahead unless a handler sets Cancel.
		/// </summary>
		private bool cancel;

		/// <summary>
		/// Gets/sets whether the click should be cancelled or not.
		/// </summary>
		[Description("Gets/sets whether the click should be cancelled or not.")]
		public bool Cancel
		{
			get{return cancel;}
			set{cancel = value;}
		}

		/// <summary>
		/// Gets the ListBarItem that is about to be clicked.
		/// </summary>
		[Description("Gets the ListBarItem that is about to be clicked.")]
		public ListBarItem Item
		{
			get{return item;}
		}

		/// <summary>
		/// Constructs a new instance of this object.
		/// </summary>
		[Description("Constructs a new instance of this object.")]
		public BeforeItemClickedEventArgs(ListBarItem item)
		{
			this.item = item;			
		}
		
	}

	/// <summary>
	/// Provides data for the ItemClicked and GroupClicked events.
	/// </summary>
	public abstract class ObjectClickedEventArgs : EventArgs
	{
		
		private Point location;
		/// <summary>
		/// The initializer is always overwritten by the constructor, so handlers see the button
		/// that was passed in.
		/// </summary>
		private MouseButtons mouseButton = MouseButtons.Left;

		/// <summary>
		/// The location of the mouse relative to the control when the item was clicked.
		/// </summary>
		[Description("The location of the mouse relative to the control when the item was clicked.")]
		public Point Location
		{
			get{return location;}
		}
		
		/// <summary>
		/// The mouse button used to click this item.
		/// </summary>
		[Description("The mouse button used to click this item.")]
		public MouseButtons MouseButton
		{
			get{return mouseButton;}
		}

		/// <summary>
		/// When used in a subclass, constructs a new instance of this class.
		/// </summary>
		[Description("When used in a subclass, constructs a new instance of this class.")]
		public ObjectClickedEventArgs(Point location, MouseButtons mouseButton)
		{
			// Location is kept as passed in, in the control's client coordinates, and is read-only
			// afterwards.
			this.location = location;
			this.mouseButton = mouseButton;		
		}

	}

	/// <summary>
	/// Provides data for the ItemClicked event.
	/// </summary>
	public class ItemClickedEventArgs : ObjectClickedEventArgs
	{

		private ListBarItem item;

		/// <summary>
		/// Gets the ListBarItem that has been clicked.
		/// </summary>
		[Description("Gets the ListBarItem that has been clicked.")]
		public ListBarItem Item
		{
			get{return item;}
		}

		/// <summary>
		/// Constructs a new instance of this object
		/// </summary>
		[Description("Constructs a new instance of this object")]
		public ItemClickedEventArgs(ListBarItem item, Point location, MouseButtons mouseButton) : base(location, mouseButton)
		{
			this.item = item;			
		}
		
	}

	/// <summary>
	/// Provides data for the GroupClicked event
	/// </summary>
	public class GroupClickedEventArgs : ObjectClickedEventArgs
	{

		private ListBarGroup group;

		/// <summary>
		/// Gets the ListBarGroup that has been clicked.
		/// </summary>
		[Description("Gets the ListBarGroup that has been clicked.")]
		public ListBarGroup Group
		{
			get{return group;}
		}

		/// <summary>
		/// Constructs a new instance of this object.
		/// </summary>
		[Description("Constructs a new instance of this object.")]
		public GroupClickedEventArgs(ListBarGroup group, Point location, MouseButtons mouseButton) : base(location, mouseButton)
		{
			this.group = group;			
		}
		
	}
	
}
