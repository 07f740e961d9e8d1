// Stand-in for the vendor library (Infragistics.Shared): the licence provider. It answers "unlicensed"
// (an UltraLicense that is not licensed) and never throws.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return new UltraLicense();
		}
	}
}
