/*
 * Type initialization only: the static constructor brings up the Delphi runtime, frmMain and
 * Registry units, in that order, then calls the empty frmDeleteEntryReminder hook.
 */
using frmMain;
using Borland.Vcl.Registry;
using Borland.Vcl.SysUtils;
using Borland.Delphi.System;

namespace frmDeleteEntryReminder
{
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
            frmDeleteEntryReminder();
        }

        public static void frmDeleteEntryReminder()
        {
        }
    }
}
