/*
 * Type initialization only: the static constructor brings up the Delphi runtime unit, then calls
 * the empty frmRegCode hook.
 */
using Borland.Delphi.System;

namespace frmRegCode
{
	public class Unit
	{
        static Unit()
		{
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            frmRegCode();
		}

        public static void frmRegCode()
        {
        }
    }
}
