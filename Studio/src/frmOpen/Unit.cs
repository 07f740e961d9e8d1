/*
 * Declares the shared open-form reference and two banner colours. The static constructor brings up
 * the runtime, XMLDictionary, frmMain, frmMsgBox, frmHourGlass, frmPublish, TrialWatcher and
 * Registry units before calling the empty frmOpen hook. Through frmPublish, initializing this unit
 * also initializes IdFTP and every Indy unit IdFTP lists.
 */
using System.Windows.Forms;
using System.Drawing;


using Borland.Vcl.Registry;
using Borland.Vcl.Windows;
using XMLDictionary;
using frmMain;
using frmMsgBox;
using frmHourGlass;

using Borland.Vcl.SysUtils;
using Borland.Delphi.System;


namespace frmOpen
{
	public class Unit
	{
        public static TOpenForm OpenForm;
        /// <summary>
        /// Color is a struct, so both fields start as default(Color), which equals Color.Empty,
        /// until some code assigns them.
        /// </summary>
        public static System.Drawing.Color colorBannerStart;
        public static System.Drawing.Color colorBannerEnd;

        static Unit()
		{
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XMLDictionary.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMsgBox.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmHourGlass.Unit).TypeHandle);
            // frmPublish is named by its full type rather than imported; RunClassConstructor needs
            // only the type handle.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmPublish.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
            frmOpen();
		}

        public static void frmOpen()
        {
        }
    }
}
