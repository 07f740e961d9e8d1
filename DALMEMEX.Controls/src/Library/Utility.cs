using System.ComponentModel;
using System.Threading;

namespace DALMEMEX.Library
{
	public sealed class Utility
	{
		private Utility() {}

		/// <summary>
		/// The evaluation delay: about two seconds each time a control under the evaluation
		/// licence creates its handle.
		/// </summary>
		public static void Pause2K(License license)
		{
			if (license == null || license is DalmeMexLicenseProvider.EvaluationLicense)
				Thread.Sleep(2000);
		}
	}
}
