/*
 * Builds a color table from the XPOlive colors with their channels shifted: red takes the source
 * green, while green and blue both take the source blue, and every entry is fully opaque.
 */
using System.Drawing;

namespace TaskPane
{
	/// <summary>
	/// Summary description for CustomColors.
	/// </summary>
	internal class CustomColors : DALMEMEX.Library.IColorTable
	{
		private DALMEMEX.Library.ColorCollection icolors;

		public virtual DALMEMEX.Library.ColorCollection Colors
		{
			get
			{
				return this.icolors;
			}
		}

		public CustomColors()
		{
			icolors = new DALMEMEX.Library.ColorCollection();

			// Example: the source color (10, 20, 30) becomes (20, 30, 30); the order and count of
			// the source colors are kept.
			foreach( Color c in DALMEMEX.Library.ColorTables.XPOlive.Colors )
				icolors.Add( Color.FromArgb( c.G, c.B, c.B ) );
		}
	}
}
