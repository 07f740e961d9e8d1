using System.Drawing;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Tracks the mouse state of an item so the bar can decide how to draw it and when to show its
	/// tool tip.
	/// </summary>
	public interface IMouseHandler
	{
		/// <summary>
		/// Gets or sets the screen coordinates that were last updated in MouseDown event.
		/// Read/Write.
		/// </summary>
		/// <value>The screen coordinates that were last updated in MouseDown event.</value>
		Point MouseDownPoint { get; set; }

		/// <summary>
		/// Gets or sets the tool tip text for the mouse handler.
		/// </summary>
		/// <value>
		/// A string containing the text displayed when the mouse hovers over a CommandBarButtonItem.
		/// </value>
		/// <remarks>
		/// When a CommandBarButtonItem is displayed on a CommandBar, UserControl, 
		/// or form, you can supply tooltip text by setting this property.  The
		/// tooltip is used by a TipWindow.  It is the current TipWindow that supplies the appearance
		/// of the tool tip.  You can set the default ToolTipWindowType (that will be used on any forms
		/// or UserControls that have not been loaded), or you can set the ToolTipWindowType property
		/// for a specific form or UserControl like a specific ListBar.
		/// </remarks>
		string ToolTipText { get; set; }

		/// <summary>
		/// Gets or sets whether the mouse has chosen the object and is hovering.
		/// </summary>
		/// <value>
		/// true if the mouse is hovering over the object; otherwise, false.
		/// </value>
		/// <remarks>
		/// This tells whether the mouse is hovering, but it does not 
		/// check the state of the command bar to determine whether the 
		/// command bar is currently being hot.  For that information, you
		/// should inspect the CommandBarContainer to determine whether
		/// a mouse state would be displayed to the user.
		/// </remarks>
		bool MouseOver { get; set; }

		/// <summary>
		/// Gets or sets whether the mouse button has been depressed.
		/// </summary>
		/// <value>
		/// true if the mouse button has been depressed while the mouse
		/// was over the object; otherwise, false.
		/// </value>
		bool MouseDown { get; set; }

	}
}
