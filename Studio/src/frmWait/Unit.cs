/*
 * Type initialization only: the static constructor brings up the Delphi runtime unit, then calls
 * the empty frmWait hook.
 */
using Borland.Vcl.SysUtils;
using Borland.Delphi.System;


namespace frmWait
{
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            frmWait();
        }

        public static void frmWait()
        {
        }
    }
}
