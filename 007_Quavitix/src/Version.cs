using System;

namespace Quavitix
{
	/// <summary>
	/// Name, version and edition of this build, shown in the title bar, messages and About.
	/// </summary>
	public class Version
	{
		public static string ProductName()
		{
			return "Quavitix InSite";
		}

		public static string VersionNumber()
		{
			return "1.0.0";
		}

		public static string ProductEdition()
		{
			return "Trial Edition";
		}
	}
}
