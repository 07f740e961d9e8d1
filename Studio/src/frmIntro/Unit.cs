/*
 * Type initialization only: the static constructor brings up the Delphi runtime, SysUtils,
 * Classes, frmMain, Registry and TrialWatcher units, then calls the empty frmIntro hook.
 */
using System.Windows.Forms;

using Borland.Vcl.Registry;

using Borland.Vcl.SysUtils;
using Borland.Delphi.System;

using frmMain;
using TrialWatcher;

namespace frmIntro
{
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            // frmMain lists frmIntro among its own dependencies, so this call returns without
            // waiting when frmMain's initializer is already running on this thread.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            frmIntro();
        }

        public static void frmIntro()
        {
        }
    }
}
