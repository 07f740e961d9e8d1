/*
 * Converts between Keys values and their display strings for the hotkey settings. The five keys in
 * NamedKeys use the fixed names in KeyNames, matched by index, and any other key goes through
 * KeysConverter in both directions.
 */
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

        public static String GetStringFromKey(System.Windows.Forms.Keys K)
        {
            // Array.IndexOf compares whole enum values. Keys.Delete gives index 1 and so Del.
            // Keys.Return and Keys.Prior share values with Keys.Enter and Keys.PageUp, so they
            // give Enter and PgUp. A combination such as Keys.Control | Keys.Delete matches
            // nothing and goes to the converter.
            int i = Array.IndexOf(NamedKeys, K);
            if (i >= 0) return KeyNames[i];
            KeysConverter converter = new KeysConverter();
            return converter.ConvertToString(K);
        }

        public static System.Windows.Forms.Keys GetKeyFromString(String S)
        {
            // The match is exact and case-sensitive, so del finds no entry and is passed to the
            // converter.
            int i = Array.IndexOf(KeyNames, S);
            if (i >= 0) return NamedKeys[i];
            KeysConverter converter = new KeysConverter();
            return (System.Windows.Forms.Keys)converter.ConvertFromString(S);
        }

        // The .NET converter's names for these keys, which the hotkey list of the options form
        // uses; Mono's converter names them Return, Delete, Insert, PageUp, PageDown (and reads no "Ins").
        static readonly String[] KeyNames = { "Enter", "Del", "Ins", "PgUp", "PgDn" };
        /// <summary>
        /// Parallel to KeyNames: entry i of each array belongs together, so both must keep the same
        /// length and order.
        /// </summary>
        static readonly System.Windows.Forms.Keys[] NamedKeys = { Keys.Enter, Keys.Delete, Keys.Insert, Keys.PageUp, Keys.PageDown };

        public static void frmOptions()
        {
        }
    }
}
