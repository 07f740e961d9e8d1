/*
 * Initializes the help index viewer: its static constructor forces the system, StringCompare,
 * SysUtils and classes units to initialize, in that order, so the string similarity unit is set up
 * before the empty HelpIndexViewer method runs.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using StringCompare;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;

namespace HelpIndexViewer
{
	public class Unit
	{
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StringCompare.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
			HelpIndexViewer();
		}
		public static void HelpIndexViewer()
		{
		}
	}
}
