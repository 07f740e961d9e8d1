// Stand-in for the vendor library (Infragistics.Shared): the licence a control receives. It is always
// unlicensed; nothing makes or accepts a key.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	public class UltraLicense : License
	{
		public override string LicenseKey { get { return null; } }

		public override void Dispose() { }
	}
}
