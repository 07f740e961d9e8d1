// Stand-in for the vendor library (Infragistics.Win.UltraWinEditors): a set of option (radio) items, one
// below the other from ItemOrigin; clicking an item checks it.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraOptionSet : UltraControlBase, ISupportInitialize
	{
		UltraOptionSetUIElement controlElement;
		AppearanceHolder itemAppearanceHolder;
		int checkedIndex = -1, itemSpacingVertical;
		Point itemOrigin;
		UIElementBorderStyle borderStyle = UIElementBorderStyle.Solid;

		public UltraOptionSet()
		{
			Items = new ValueListItemsCollection(this);
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get { return controlElement ?? (controlElement = new UltraOptionSetUIElement(this)); }
		}

		public ValueListItemsCollection Items { get; private set; }

		public int ItemSpacingVertical { get { return itemSpacingVertical; } set { itemSpacingVertical = value; NotifyPropChange(null); } }

		public Point ItemOrigin { get { return itemOrigin; } set { itemOrigin = value; NotifyPropChange(null); } }

		AppearanceHolder ItemAppearanceHolder
		{
			get
			{
				if (itemAppearanceHolder == null)
				{
					itemAppearanceHolder = new AppearanceHolder();
					itemAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}
				return itemAppearanceHolder;
			}
		}

		public AppearanceBase ItemAppearance
		{
			get { return ItemAppearanceHolder.Appearance; }
			set { ItemAppearanceHolder.Appearance = value; NotifyPropChange(null); }
		}

		internal bool HasItemAppearance { get { return itemAppearanceHolder != null && itemAppearanceHolder.HasAppearance; } }

		public new UIElementBorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; NotifyPropChange(null); } }

		[DefaultValue(-1)]
		public int CheckedIndex
		{
			get { return checkedIndex; }
			set
			{
				if (checkedIndex == value)
					return;
				checkedIndex = value;
				NotifyPropChange(null);
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler ValueChanged;

		void ISupportInitialize.BeginInit() { }

		void ISupportInitialize.EndInit() { }
	}
}
