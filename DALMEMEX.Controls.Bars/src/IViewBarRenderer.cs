using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Defines a renderer for the ViewBar control.
	/// </summary>
	public interface IViewBarRenderer
	{
		/// <summary>
		/// Draw the ViewBar background.
		/// </summary>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the background in.</param>
		void DrawBackground(Graphics g, Rectangle rect);

		/// <summary>
		/// Draw the the ViewBar background when the ViewBar button item is not selected.
		/// </summary>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the background in.</param>
		void DrawNavBackground(Graphics g, Rectangle rect);
		
		/// <summary>
		/// Draw the header item (above the main button groups, below the title).
		/// </summary>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="item">The ViewBarPage item describing the content.</param>
		/// <param name="rect">The rectangle to draw the item in.</param>
		/// <param name="font">The font in which to draw the header item.</param>
		void DrawHeader(Graphics g, ViewBarPage item, Rectangle rect, Font font);
		
		/// <summary>
		/// Draw a main button.
		/// </summary>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="item">The ViewBarPage item describing the content.</param>
		/// <param name="rect">The rectangle to draw the button in.</param>
		/// <param name="state">The draw state of the item's button.</param>
		/// <param name="font">The font in which to draw the button.</param>
		void DrawMainItem(Graphics g, ViewBarPage item, Rectangle rect, 
			DrawItemState state, Font font);
		
		/// <summary>
		/// Draw the footer of the viewbar.
		/// </summary>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the item in.</param>
		void DrawFooter(Graphics g, Rectangle rect);

		/// <summary>
		/// Draw the splitter between the main items and the navigation items.
		/// </summary>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="rect">The rectangle to draw the splitter in.</param>
		void DrawSplitter(Graphics g, Rectangle rect);

		/// <summary>
		/// Draw the navigation buttons - such as a button in a group
		/// 'contents' or 'options'.  This is not the lower button bar.
		/// </summary>
		/// <param name="g">The Graphics object to draw on.</param>
		/// <param name="item">The ViewBarPage item describing the content.</param>
		/// <param name="rect">The rectangle to draw the navigation buttons in.</param>
		/// <param name="state">The draw state of the item's button.</param>
		void DrawFooterItem(Graphics g, ViewBarPage item, Rectangle rect, 
			DrawItemState state);
	}
}
