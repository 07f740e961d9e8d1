// Stand-in for the vendor library (Infragistics.Win): licence validation through the component's
// licence provider (the stand-in provider answers "unlicensed").
using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public static class Utilities
	{
		public static UltraLicense ValidateLicense(Type type, object instance)
		{
			return LicenseManager.Validate(type, instance) as UltraLicense;
		}
	}
}
