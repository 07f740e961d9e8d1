using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Implements a command bar button renderer.
	/// </summary>
	public interface ICommandBarRenderer
	{
		/// <summary>
		/// Draw the background of a CommandBarContainer.
		/// </summary>
		/// <param name="dock"> The CommandBarDock container to draw.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="clip">The clipping region for the draw operation.</param>
		void DrawContainerBackground(CommandBarDock dock, Graphics g, Rectangle clip);

		/// <summary>
		/// Draw the background of FloatingForm.
		/// </summary>
		/// <param name="form">The form to draw.</param>
		/// <param name="bar">The command bar being displayed.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		void DrawFloatingWindowBackground(FloatingForm form, CommandBar bar, Graphics g);

		/// <summary>
		/// Draw a button on a FloatingForm.
		/// </summary>
		/// <param name="form">The form to draw.</param>
		/// <param name="bar">The command bar being displayed.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the button in.</param>
		/// <param name="state">The current draw state of the button.</param>
		void DrawFloatingWindowButton(FloatingForm form, CommandBar bar, Graphics g, 
			Rectangle rect, DrawItemState state);

		/// <summary>
		/// Draw the background of a command bar.
		/// </summary>
		/// <param name="bar">The command bar to draw.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the button in.</param>
		/// <param name="vertical">True if the command bar is drawn in a vertical docking window.</param>
		void DrawCommandBarBackground(CommandBar bar, Graphics g, Rectangle rect, 
			bool vertical);

		/// <summary>
		/// Draw a command bar's gripper.
		/// </summary>
		/// <param name="bar">The command bar being displayed.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="gripRect">The rectangle to draw the gripper in.</param>
		/// <param name="vertical">True if the gripper is drawn in a vertical docking window.</param>
		void DrawGripper(CommandBar bar, Graphics g, Rectangle gripRect, bool vertical);

		/// <summary>
		/// Draw a button item on a standard command bar, not a context menu (mouse right-click) or menu item.
		/// </summary>
		/// <param name="item">The button item to draw.</param>
		/// <param name="bar">The command bar being displayed.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="state">The current draw state of the button.</param>
		/// <param name="rect">The rectangle to draw the button in.</param>
		/// <param name="dropDown">True if the button is presenting a dropdown list.</param>
		void DrawButtonItem(CommandBarButtonItem item, CommandBar bar, Graphics g, 
			DrawItemState state, Rectangle rect, bool dropDown);

		/// <summary>
		/// Draw a command bar separator item.
		/// </summary>
		/// <param name="item">The separator item to draw.</param>
		/// <param name="bar">The command bar being displayed.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the separator item in.</param>
		void DrawSeparatorItem(CommandBarSeparatorItem item, CommandBar bar, Graphics g,
			Rectangle rect);

		/// <summary>
		/// Draws the chevron item
		/// </summary>
		/// <param name="item">The expansion item to draw.</param>
		/// <param name="bar">The command bar being displayed.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="state">The current draw state of the button.</param>
		/// <param name="rect">The rectangle to draw the button in.</param>
		/// <param name="dropDown">True if the button is presenting a dropdown list.</param>
		/// <param name="chevron">True if it is a chevron.</param>
		void DrawExpansionItem(CommandBarExpansionItem item, CommandBar bar, Graphics g, 
			DrawItemState state, Rectangle rect, bool dropDown, bool chevron);

		/// <summary>
		/// Draw a command bar label item.
		/// </summary>
		/// <param name="item">The label item to draw.</param>
		/// <param name="bar">The command bar being displayed.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the label in.</param>
		void DrawLabelItem(CommandBarLabelItem item, CommandBar bar, Graphics g, 
			Rectangle rect);

		/// <summary>
		/// Draw a combo box.
		/// </summary>
		/// <param name="box">The box to draw.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the combo box in.</param>
		/// <param name="enabled">True if the combo box is enabled.</param>
		/// <param name="rightToLeft">True if drawing for a writing system that 
		/// is drawn right-to-left is preferred.</param>
		/// <param name="drawStyle">Predefined drawing styles that will indicate whether you want 
		/// to draw a hot, raised up, pressed, or normal contrast style combo box.</param>
		/// <returns>Returns true if custom drawing was done or returns false if 
		/// the combo box should be drawn with the standard system method.</returns>
		bool DrawComboBox(ComboBox box, Graphics g, Rectangle rect, bool enabled, 
			bool rightToLeft, DrawStyle drawStyle);

		/// <summary>
		/// Draw the background of a menu bar (a command bar with menu style).
		/// </summary>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the background in.</param>
		/// <param name="menuGapLocation">Point of the menu gap.</param>
		/// <param name="menuGapSize">The integer size of the menu gap.</param>
		void DrawMenuBackground(Graphics g, Rectangle rect, Point menuGapLocation, int menuGapSize);

		/// <summary>
		/// Draw a button item on a context menu or a menu item (drop down item).
		/// </summary>
		/// <param name="item">The button item to draw.</param>
		/// <param name="menu">The menu being displayed.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="state">The current draw state of the button.</param>
		/// <param name="rect">The rectangle to draw the button in.</param>
		void DrawMenuButtonItem(CommandBarButtonItem item, CommandContextMenu menu, 
			Graphics g, DrawItemState state, Rectangle rect);

		/// <summary>
		/// Draw a menu separator item.
		/// </summary>
		/// <param name="item">The separator item to draw.</param>
		/// <param name="menu">The menu being displayed.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the separator item in.</param>
		void DrawMenuSeparatorItem(CommandBarSeparatorItem item, 
			CommandContextMenu menu, Graphics g, Rectangle rect);

		/// <summary>
		/// Draw the expansion item of a menu.
		/// </summary>
		/// <param name="item">The expansion item to draw.</param>
		/// <param name="menu">The menu being displayed.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="state">The current draw state of the button.</param>
		/// <param name="rect">The rectangle to draw the button in.</param>
		void DrawMenuExpansionItem(CommandBarExpansionItem item, CommandContextMenu menu, 
			Graphics g, DrawItemState state, Rectangle rect);

		/// <summary>
		/// Draw a menu label item.
		/// </summary>
		/// <param name="item">The label item to draw.</param>
		/// <param name="menu">The menu being displayed.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the label item in.</param>
		void DrawMenuLabelItem(CommandBarLabelItem item, CommandContextMenu menu, 
			Graphics g, Rectangle rect);
		
		/// <summary>
		/// Draw a menu scroll arrow.
		/// </summary>
		/// <param name="bounds">The rectangle to draw the arrow in.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="up">True if the arrow is an up arrow.</param>
		void DrawMenuScrollArrow(Rectangle bounds, Graphics g, bool up);

		/// <summary>
		/// Draw a shadow on a horizontal menu.
		/// </summary>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the shadow in.</param>
		/// <param name="menuGapLocation">Point of the menu gap.</param>
		/// <param name="menuGapSize">The integer size of the menu gap.</param>
		void DrawMenuShadowHorizontal(Graphics g, Rectangle rect, 
			Point menuGapLocation, int menuGapSize);

		/// <summary>
		/// Draw a shadow on a vertical menu.
		/// </summary>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the shadow in.</param>
		void DrawMenuShadowVertical(Graphics g, Rectangle rect);

		/// <summary>
		/// Update the rendering colors with the current settings of the operating system.
		/// </summary>
		void UpdateColorTable();
	}
}
