/*
 * Extender that gives every Control a CommandContextMenu property at design time. At run time it
 * shows the assigned menu when the control is right-clicked or receives the keyboard context-menu
 * keys. The control-to-menu map in hash is the state that both event handlers read.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// The CommandContextMenuProvider MUST be dropped on the form to use it
	/// </summary>
	[ProvideProperty( "CommandContextMenu", typeof( Control ))]
	[ToolboxBitmap(typeof(System.Windows.Forms.ContextMenu))]
	[ToolboxItem(true)]
	public sealed class CommandContextMenuProvider : System.ComponentModel.Component, IExtenderProvider
	{
		Hashtable hash = new Hashtable ();
		#region IExtenderProvider Members
		/// <summary>
		/// Handlers are attached only the first time a control is added; later calls just replace
		/// the menu, so handlers are never doubled. A null menu keeps the entry, and the handlers
		/// then show nothing.
		/// </summary>
		public void SetCommandContextMenu (Control ctl, CommandContextMenu menu)
		{
			if (!hash.Contains (ctl))
			{
				hash.Add (ctl, menu);
				ctl.MouseUp += new System.Windows.Forms.MouseEventHandler(ctl_MouseUp);
				ctl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ctl_KeyUp);
			}
			else
				hash [ctl] = menu;
		}
		public CommandContextMenu GetCommandContextMenu (Control ctl)
		{
			if (hash.Contains (ctl))
				return ((CommandContextMenu) hash [ctl]);
			return null;
		}
		public bool CanExtend(object extendee)
		{
			return extendee is Control;
		}

		private void ctl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Precedence groups this as (Shift and F10) or Apps. The menu opens at the control's
			// top-left corner.
			if (e.Shift && e.KeyCode.Equals (Keys.F10) || e.KeyCode.Equals (Keys.Apps))
			{
				CommandContextMenu menu = (CommandContextMenu) hash [sender];
				if (menu != null)
					menu.Show (sender as Control, new Point (0,0));
			}
		}
		private void ctl_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				CommandContextMenu menu = (CommandContextMenu) hash [sender];
				if (menu != null)
					menu.Show (sender as Control, new Point (e.X, e.Y));
			}
		}
		#endregion
	}
}
