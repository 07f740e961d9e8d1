namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Specifies the style to draw a control in.
	/// </summary>
	public enum DrawStyle
	{ 
		/// <summary>
		/// Normal drawing  for the current theme.  Features contrast from its background.
		/// </summary>
		Normal,
		/// <summary>
		/// Hot drawing.  Features a raised 3D appearance.
		/// </summary>
		Raised,
		/// <summary>
		/// Pressed in drawing.  Features appearance as though the mouse is being depressed.
		/// </summary>
		Pressed
	}

}
