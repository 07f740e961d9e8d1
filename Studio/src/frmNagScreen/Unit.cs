/*
 * Type initialization only: the static constructor brings up the Delphi runtime, SysUtils,
 * frmMain, frmRegCode and TrialWatcher units, in that order, then calls the empty frmNagScreen
 * hook.
 */
using System.Windows.Forms;
using frmMain;
using frmRegCode;
using TrialWatcher;

using Borland.Vcl.SysUtils;
using Borland.Delphi.System;

namespace frmNagScreen
{
	public class Unit
	{
        static Unit()
		{
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            // frmRegCode depends only on the Delphi runtime, which the first call here has already
            // initialized, so it adds no further cycle.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmRegCode.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            frmNagScreen();
        }

        public static void frmNagScreen()
        {
        }
    }
}
