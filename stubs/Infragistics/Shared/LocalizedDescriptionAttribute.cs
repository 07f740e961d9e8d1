// Stand-in for the vendor library (Infragistics.Shared): a property description keyed into SR.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string key) : base(SR.GetString(key)) { }
	}
}
