/*
 * Type initialization only: the static constructor brings up the Delphi runtime, SysUtils,
 * Classes, frmMain, TrialWatcher and Registry units, then calls the empty frmNewDict hook.
 */
using frmMain;
using Borland.Vcl.Registry;
using TrialWatcher;

using Borland.Vcl.SysUtils;
using Borland.Delphi.System;

namespace frmNewDict
{
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            // frmMain runs this unit back during its own initializer, so this call returns at once
            // when frmMain is already mid-initialization.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
            frmNewDict();
        }

        public static void frmNewDict()
        {
        }
    }
}
