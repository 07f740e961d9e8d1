/*
 * Type initialization only: the static constructor brings up the Delphi runtime, SysUtils,
 * frmMain, TrialWatcher and Registry units, in that order, then calls the empty frmReminder hook.
 */
using System.Windows.Forms;

using Borland.Vcl.Registry;
using frmMain;
using TrialWatcher;

using Borland.Vcl.SysUtils;
using Borland.Delphi.System;

namespace frmReminder
{
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            // frmMain runs this unit back, so this call returns at once while frmMain's own
            // initializer is running on this thread.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
            frmReminder();
        }

        public static void frmReminder()
        {
        }
    }
}
