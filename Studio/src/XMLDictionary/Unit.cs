/*
 * Its static constructor forces the system and SysUtils units to initialize, in that order, and
 * then calls an empty method of the same name.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.SysUtils;

namespace XMLDictionary
{
	public class Unit
	{
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
			XMLDictionary();
		}
		public static void XMLDictionary()
		{
		}
	}
}
