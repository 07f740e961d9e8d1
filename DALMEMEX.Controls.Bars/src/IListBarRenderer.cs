using System.Drawing;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Represents the renderer for the ListBar control.
	/// </summary>
	public interface IListBarRenderer
	{
		/// <summary>
		/// Draw the command bar bar.
		/// </summary>
		/// <param name="bar">The command bar to draw.</param>
		/// <param name="group">The list group for the bar.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="bounds">The bounds of the command bar.</param>
		void DrawBar(ListBar bar, ListBarGroup group, Graphics g, Rectangle bounds);

		/// <summary>
		/// Draw a list group button.
		/// </summary>
		/// <param name="bar">The command bar.</param>
		/// <param name="group">The group for the button.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		void DrawButton(ListBar bar, ListBarGroup group, Graphics g);

		/// <summary>
		/// Draw the control border of the ListBar.
		/// </summary>
		/// <param name="bar">The ListBar to draw.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		void DrawControlBorder(ListBar bar, Graphics g);

		/// <summary>
		/// Draw the background of the ListBar.
		/// </summary>
		/// <param name="bar">The ListBar to draw.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		void DrawBackground(ListBar bar, Graphics g);

		/// <summary>
		/// Draw the insert point and the images of the ListBar.
		/// </summary>
		/// <param name="bar">The ListBar to draw.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="group">The ListBarGroup that will contain the insert image.</param>
		/// <param name="dragInsertPoint">The object representing the position to insert into.</param>
		void DrawInsertPoint(ListBar bar, Graphics g, ListBarGroup group, ListBarInsertPoint dragInsertPoint);

		/// <summary>
		/// Draw a scrolling button.
		/// </summary>
		/// <param name="bar">The ListBar to draw.</param>
		/// <param name="sb">The button to draw.</param>
		/// <param name="g">The Graphics object to draw on.</param>
		void DrawScrollButton(ListBar bar, ListBarScrollButton sb, Graphics g);
	}
}
