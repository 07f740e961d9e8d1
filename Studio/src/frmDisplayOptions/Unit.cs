/*
 * Declares the shared DisplayOptions reference. The static constructor brings up the Delphi
 * runtime, SysUtils, frmMain, frmDictLook, TrialWatcher and Registry units before calling the
 * empty frmDisplayOptions hook.
 */
using System.Windows.Forms;

using frmMain;
using frmDictLook;
using Borland.Vcl.Registry;
using TrialWatcher;

using Borland.Vcl.SysUtils;
using Borland.Delphi.System;

namespace frmDisplayOptions
{
    public class Unit
    {
        /// <summary>
        /// Public and static, so all units share one reference. It is null until some other code
        /// assigns it; nothing in this unit does.
        /// </summary>
        public static TDisplayOptions DisplayOptions;

        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmDictLook.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
			
            frmDisplayOptions();
        }

        public static void frmDisplayOptions()
        {
        }
    }
}
