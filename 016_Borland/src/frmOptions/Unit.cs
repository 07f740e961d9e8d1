using System;
using System.Windows.Forms;
using frmOpen;
using frmMain;
using Borland.Vcl.Registry;
using TrialWatcher;

using Borland.Vcl.SysUtils;
using Borland.Delphi.System;


namespace frmOptions
{
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmOpen.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
            frmOptions();
        }

        /// <summary>
        /// Returns the display name of a key or key combination, produced by the Windows Forms key
        /// converter. For example, Control plus F gives Ctrl+F.
        /// </summary>
        public static String GetStringFromKey(System.Windows.Forms.Keys K)
        {
            KeysConverter converter = new KeysConverter();
            return converter.ConvertToString(K);
        }

        public static System.Windows.Forms.Keys GetKeyFromString(String S)
        {
            KeysConverter converter = new KeysConverter();
            return (System.Windows.Forms.Keys)converter.ConvertFromString(S);
        }

        public static void frmOptions()
        {
        }
    }
}
