using System;
using DALMEMEX.Library;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Specifies the side on which a bar is docked.
	/// </summary>
	[DoNotObfuscate, Serializable]
	public enum DockLocation
	{
		
		/// <summary>
		/// Explicit values fix the numbering, so stored or serialized dock sides keep their meaning
		/// if members are reordered.
		/// </summary>
		Top = 0x0,
		Left = 0x1,
		Bottom = 0x2,
		Right = 0x3
	}
}
