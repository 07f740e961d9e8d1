using System;
using System.ComponentModel.Design;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Design-time editor of an item collection, offering every item class.
	/// </summary>
	public class CommandBarItemCollectionEditor : CollectionEditor
	{
		public CommandBarItemCollectionEditor(Type type) : base(type) {}

		protected override Type[] CreateNewItemTypes()
		{
			return new Type[] { typeof(CommandBarButtonItem), typeof(CommandBarSeparatorItem), typeof(CommandBarLabelItem), typeof(CommandBarComboItem), typeof(CommandBarControlItem) };
		}
	}
}
