/*
 * Its static constructor forces the system and SysUtils units to initialize, in that order, and
 * then calls an empty method of the same name.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.SysUtils;

namespace IdException
{
	public class Unit
	{
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
			IdException();
		}
		public static void IdException()
		{
		}
	}
}
