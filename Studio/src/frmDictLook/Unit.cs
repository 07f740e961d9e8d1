/*
 * Type initialization only: the static constructor brings up frmMain, SysUtils, Classes,
 * frmDisplayOptions, frmMsgBox, TrialWatcher and Registry, then calls the empty frmDictLook hook.
 */
using frmDisplayOptions;
using frmMain;
using frmMsgBox;
using Borland.Vcl.Registry;
using Borland.Vcl.Windows;
using TrialWatcher;

using Borland.Vcl.SysUtils;
using Borland.Delphi.System;

namespace frmDictLook
{
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            // frmDisplayOptions runs frmDictLook back, so whichever of the two starts first is
            // seen by the other part-way through its initializer.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmDisplayOptions.Unit).TypeHandle);
            // frmMain was already run above, and a type initializer runs at most once, so this
            // second call returns without effect.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMsgBox.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
            frmDictLook();
        }

        public static void frmDictLook()
        {
        }
    }
}
