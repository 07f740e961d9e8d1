using System;
using System.Runtime.InteropServices;
using DALMEMEX.Win32;

namespace DALMEMEX.Library
{
	/// <summary>
	/// Visual-style state of the system; always false off Windows, where no native call is made.
	/// </summary>
	public sealed class UXTheme
	{
		private UXTheme() {}

		private const uint SPI_GETDROPSHADOW = 0x1024;

		[DllImport("uxtheme.dll")]
		private static extern bool IsAppThemed();

		[DllImport("uxtheme.dll")]
		private static extern bool IsThemeActive();

		public static bool IsThemed
		{
			get { return API.IsWindows && Environment.OSVersion.Version >= new Version(5, 1) && IsAppThemed() && IsThemeActive(); }
		}

		public static bool LayeredSupport
		{
			get { return API.IsWindows && Environment.OSVersion.Version.Major >= 5; }
		}

		public static bool MenuShadows
		{
			get
			{
				int on = 0;
				return API.IsWindows && API.SystemParametersInfo(SPI_GETDROPSHADOW, 0, ref on, 0) && on != 0;
			}
		}
	}
}
