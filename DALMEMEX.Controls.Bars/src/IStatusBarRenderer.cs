using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Defines a renderer for the StatusBar control.
	/// </summary>
	public interface IStatusBarRenderer
	{
		/// <summary>
		/// Each member draws one part of a StatusBar; DrawProgressBar receives the ProgressPanel
		/// being drawn as well as the item event data.
		/// </summary>
		void DrawBackground(StatusBar bar, Graphics g);
		void DrawSizeGrip(StatusBar bar, Graphics g, Rectangle bounds);
		void DrawItem(StatusBar bar, StatusBarDrawItemEventArgs sbdevent);
		void DrawProgressBar(StatusBar bar, StatusBarDrawItemEventArgs sbdevent, ProgressPanel panel);
	}
}
