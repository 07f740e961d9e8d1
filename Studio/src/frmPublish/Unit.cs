/*
 * Type initialization only: the static constructor brings up the runtime and VCL units, IdFTP with
 * the Indy units it needs, frmMain, frmMsgBox, TrialWatcher and Registry, then calls the empty
 * frmPublish hook.
 */
using IdFTP;
using System.Windows.Forms;

using Borland.Vcl.Classes;
using frmMain;
using TrialWatcher;

using Borland.Vcl.Windows;
using Borland.Vcl.Registry;
using Borland.Vcl.SysUtils;

using Borland.Delphi.System;

namespace frmPublish
{
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            // IdFTP's own initializer already runs IdComponent, IdFTPCommon and IdTCPConnection,
            // so when those calls below are reached they return at once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdFTP.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdComponent.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdFTPCommon.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            // frmMsgBox is named by its full type rather than imported; the type handle is all
            // RunClassConstructor needs.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMsgBox.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdTCPConnection.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
            frmPublish();
        }

        public static void frmPublish()
        {
        }
    }
}
