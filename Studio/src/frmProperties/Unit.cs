/*
 * Type initialization only: the static constructor brings up the Delphi runtime, SysUtils, frmMain
 * and TrialWatcher units, in that order, then calls the empty frmProperties hook.
 */
using System.Windows.Forms;

using frmMain;
using TrialWatcher;

using Borland.Vcl.SysUtils;
using Borland.Delphi.System;


namespace frmProperties
{
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            // frmMain runs this unit back, so this returns at once while frmMain's own initializer
            // is still running.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            frmProperties();
        }

        public static void frmProperties()
        {
        }
    }
}
