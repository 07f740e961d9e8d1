using System;
using System.ComponentModel;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Padding on the four sides; every change raises Changed.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Margins
	{
		private int left, top, right, bottom;

		public event EventHandler Changed;

		public Margins(int left, int top, int right, int bottom)
		{
			this.left = left; this.top = top; this.right = right; this.bottom = bottom;
		}

		public int Left { get { return left; } set { left = value; OnChanged(); } }
		public int Top { get { return top; } set { top = value; OnChanged(); } }
		public int Right { get { return right; } set { right = value; OnChanged(); } }
		public int Bottom { get { return bottom; } set { bottom = value; OnChanged(); } }

		private void OnChanged()
		{
			if (Changed != null) Changed(this, EventArgs.Empty);
		}
	}
}
