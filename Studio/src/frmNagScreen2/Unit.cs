/*
 * Type initialization only: the static constructor brings up the Delphi runtime unit and then
 * calls the empty frmNagScreen2 hook.
 */
using System.Windows.Forms;

using Borland.Vcl.Windows;
using Borland.Vcl.SysUtils;
using Borland.Delphi.System;

namespace frmNagScreen2
{
	public class Unit
	{
        static Unit()
		{
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            frmNagScreen2();
		}

        public static void frmNagScreen2()
        {
        }
    }
}
