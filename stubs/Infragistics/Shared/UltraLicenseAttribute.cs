// Stand-in for the vendor library (Infragistics.Shared): names the licensed product of a control.
using System;

namespace Infragistics.Shared
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class UltraLicenseAttribute : Attribute
	{
		public UltraLicenseAttribute(string productName) { }
	}
}
