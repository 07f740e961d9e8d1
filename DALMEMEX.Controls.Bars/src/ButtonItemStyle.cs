using System;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Values start at 1, so a default of zero is neither a command nor a dropdown button.
	/// </summary>
	[Serializable]
	public enum ButtonItemStyle
	{
		/// <summary>
		/// Represents a standard button
		/// </summary>
		Command = 1,
		/// <summary>
		/// Represents a dropdown button.  Uses subitems
		/// </summary>
		DropDown = 2
	}
}
