using System;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Values start at 1, so a default of zero matches neither check style.
	/// </summary>
	[Serializable]
	public enum ButtonItemCheckType
	{
		/// <summary>
		/// Repres the Checkbox button style
		/// </summary>
		Checkmark = 1,
		/// <summary>
		/// Represents the radio button style
		/// </summary>
		Radio = 2
	}
}
