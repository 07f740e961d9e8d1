/*
 * Its static constructor only forces the system unit to initialize and then calls an empty method.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace frmHourGlass
{
	public class Unit
	{
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			frmHourGlass();
		}
		public static void frmHourGlass()
		{
		}
	}
}
