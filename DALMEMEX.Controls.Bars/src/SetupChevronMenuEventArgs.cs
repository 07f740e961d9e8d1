using System;

namespace DALMEMEX.Controls.Bars
{
	public class SetupChevronMenuEventArgs : EventArgs
	{
		private readonly CommandBarItemCollection items;

		public SetupChevronMenuEventArgs(CommandBarItemCollection items) { this.items = items; }

		/// <summary>
		/// The items of the chevron menu; handlers may change them before it is shown.
		/// </summary>
		public CommandBarItemCollection Items { get { return items; } }
	}
}
