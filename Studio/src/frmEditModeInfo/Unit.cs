/*
 * Type initialization only: the static constructor brings up the Delphi runtime, SysUtils,
 * frmMain, TrialWatcher and Registry units, in that order, then calls the empty frmEditModeInfo
 * hook.
 */
using Borland.Vcl.Registry;
using frmMain;
using TrialWatcher;

using Borland.Vcl.SysUtils;
using Borland.Delphi.System;


namespace frmEditModeInfo
{
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            // frmMain's initializer runs this unit back, so this call returns at once if frmMain
            // is already mid-initialization on this thread.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
            frmEditModeInfo();
        }

        public static void frmEditModeInfo()
        {
        }
    }
}
