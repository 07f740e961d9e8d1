using System.Drawing;

namespace DALMEMEX.Controls
{
	/// <summary>
	/// A bar, a point of a line graph or a slice of a pie.
	/// </summary>
	public class GraphItem
	{
		public double X;
		public double Y;
		public double Value;
		public Color BarColor;
		public Color GradientTop;
		public Color GradientBottom;
		public string AxisLabel = string.Empty;
		public bool ShowValueOnTop;
	}
}
