using System;
using System.ComponentModel;

namespace DALMEMEX.Library
{
	/// <summary>
	/// Licence provider of the DALMEMEX controls. No licence key format exists, so no key is made
	/// or accepted: every control gets the evaluation licence, which Utility.Pause2K slows down.
	/// </summary>
	public class DalmeMexLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return new EvaluationLicense(type.FullName);
		}

		internal sealed class EvaluationLicense : License
		{
			private readonly string key;

			public EvaluationLicense(string typeName) { key = "Evaluation:" + typeName; }

			public override string LicenseKey { get { return key; } }

			public override void Dispose() {}
		}
	}
}
