/*
 * Initializes the ini file unit: the static constructor fills a two-entry string table and then
 * forces the system, SysUtils, classes, Windows and RTLConsts units to initialize before calling
 * an empty hook.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.RTLConsts;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.Windows;

namespace Borland.Vcl.IniFiles
{
	public class Unit
	{
		/// <summary>
		/// Holds "0" at index 0 and "1" at index 1; readonly fixes only the array reference, so its
		/// entries could still be reassigned.
		/// </summary>
		internal static readonly String[] BooleanStrings;
		static Unit()
		{
			BooleanStrings = new String[2] { "0", "1" };
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.RTLConsts.Unit).TypeHandle);
			InitializeIniFiles();
		}
		public static void InitializeIniFiles()
		{
		}
	}
}
