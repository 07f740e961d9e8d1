/*
 * Type initialization only: the static constructor brings up the Delphi runtime, SysUtils, frmMain
 * and TrialWatcher units, then calls the empty frmFind hook. The Registry and Windows units it
 * imports are not initialized here.
 */
using frmMain;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Registry;
using Borland.Vcl.Windows;

using Borland.Delphi.System;

using TrialWatcher;

namespace frmFind
{
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            frmFind();
        }

        public static void frmFind()
        {
        }
    }
}
