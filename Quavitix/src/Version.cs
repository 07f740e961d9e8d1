using System;

namespace Quavitix
{
	/// <summary>
	/// Name, version and edition of this build, shown in the title bar, messages and About.
	/// </summary>
	public class Version
	{
		private static JalriVia.QuavitixVersion version = new JalriVia.QuavitixVersion("InSite", "Trial Edition", "1.0.0", "20001");

		public static string ProductName()
		{
			return version.ProductName();
		}

		public static string VersionNumber()
		{
			return version.VersionNumber();
		}

		public static string ProductEdition()
		{
			return version.ProductEdition();
		}
	}
}
