using System.Collections;
using System.Drawing;

namespace DALMEMEX.Library
{
	/// <summary>
	/// Colours in <see cref="TableColor"/> order.
	/// </summary>
	public class ColorCollection : CollectionBase
	{
		public int Add(Color color)
		{
			return List.Add(color);
		}

		public Color this[TableColor index]
		{
			get { return (Color) List[(int) index]; }
		}
	}
}
