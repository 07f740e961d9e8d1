/*
 * Type initialization for the frmAbout unit: the static constructor brings up the Delphi runtime,
 * Classes, SysUtils, frmMain, TrialWatcher and Registry units, then calls the empty frmAbout hook.
 */
using System.Windows.Forms;
using frmMain;
using TrialWatcher;

using Borland.Vcl.Classes;
using Borland.Vcl.Registry;

using Borland.Vcl.SysUtils;
using Borland.Delphi.System;


namespace frmAbout
{
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            // frmMain's own initializer runs frmAbout back. When one of the pair is
            // mid-initialization on this thread, the runtime returns at once instead of waiting,
            // so its static fields may not be set yet.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
            frmAbout();
        }

        public static void frmAbout()
        {
        }
    }
}
