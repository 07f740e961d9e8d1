using System;
using System.Drawing;
using Microsoft.Win32;
using DALMEMEX.Library;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Used to serialize the layout
	/// </summary>
	[DoNotObfuscate, Serializable]
	public class BarSerializeInfo
	{
		/// <summary>
		/// The docking style
		/// </summary>
		public DockLocation Dock;
		/// <summary>
		/// The given float state
		/// </summary>
		public bool IsFloating;
		/// <summary>
		/// The location of the <c>CommandBar</c>
		/// </summary>
		public Point FloatingLocation;
		/// <summary>
		/// The rownumber (1-based)
		/// </summary>
		public int RowNumber;
		/// <summary>
		/// The position (1-based)
		/// </summary>
		public int RowPosition;
		/// <summary>
		/// The ID
		/// </summary>
		public int ID;
		/// <summary>
		/// The visibility
		/// </summary>
		public bool Visible;
		/// <summary>
		/// Should the gripper be visible or not
		/// </summary>
		public bool ShowGripper;
		
		/// <summary>
		/// Class contrsuctor
		/// </summary>
		public BarSerializeInfo() {}		
	}
}
