/*
 * Shared state and helpers for the main form's unit. Its public static fields hold the main form,
 * the dictionary table and paths, the registry stores and the edit-mode flag, which the other form
 * units read and write. Only CurrDict, EditMode and the readonly fields get values here; the rest
 * start as null, 0 or false. The static constructor brings up the runtime and library units and
 * then every form unit, and those form units run frmMain back, so they see it part-way through
 * initialization. OpenURL and TrimWorkingSet are standalone helpers that branch on
 * Environment.OSVersion.Platform.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Data;
using System.Diagnostics;
using XMLDictionary;
using frmIntro;
using frmOpen;
using frmPublish;
using frmAbout;
using frmCancelFilter;
using frmDictLook;
using frmFind;
using frmEditModeInfo;
using frmFindReminder;
using frmDeleteEntryReminder;
using frmDisplayOptions;
using frmNagScreen; 
using frmNagScreen2;
using frmOptions;
using frmProperties;
using frmReminder;
using frmNewDict;
using frmHourGlass;
using frmMsgBox;
using frmWait;

using Borland.Examples.Delphi.RichTextBoxEx;
using Borland.Vcl.Registry;
using PopupDescription;
using SteepValley.Windows.Forms.ThemedControls;
using Borland.Vcl.Windows;

using Borland.Vcl.Classes;
using Borland.Vcl.SysUtils;
using Borland.Delphi.System;
using Borland.Vcl.IniFiles;

using HelpIndexViewer;

using TrialWatcher;
using System.Security.Permissions;
using StringCompare;
using Borland.Vcl.StrUtils;
using Borland.Vcl.Types;

namespace frmMain
{
    public class Unit
    {
        /// <summary>
        /// These are static readonly fields rather than const, so they are read at run time and
        /// cannot serve as case labels in a switch.
        /// </summary>
        public static readonly int WM_QUERYENDSESSION = 17;
        public static readonly int WM_PAINT = 15;

        public static readonly string MyGuid = "{00000000-0000-0000-0000-000000000000}";
        public static readonly string sProductName = "Top Dictionary Studio 2005";

        /// <summary>
        /// Assigned by other units and null until then, so code running during type initialization
        /// cannot rely on it.
        /// </summary>
        public static TMainForm MainForm;
        public static ThemeListener ThemeListen;

        public static DataTable DictTable;
        public static String CommonDictPath;
        public static String UserDictPath;
        /// <summary>
        /// Starts as an empty string, not null, so code that compares it or takes its length needs
        /// no null check.
        /// </summary>
        public static String CurrDict = "";
        public static String MyPath;
        public static String FirstColText;
        public static TStringList DictList;
        public static TRegIniFile RegistryStore;
        public static TRegIniFile RegistryStoreSecond;
        public static String TextForSearch;
        public static int WhoSentIt;
        public static int FFirstCharOnPage;
        public static bool EditMode = false;

        public static Process[] LogoProcess;

        public static TrialWatcher.TTDEdition TDEdition;

        /// <summary>
        /// Static field initializers run before this body, so CurrDict and EditMode already hold
        /// their values when the form units below run frmMain back during their own initializers.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Examples.Delphi.RichTextBoxEx.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XMLDictionary.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PopupDescription.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmHourGlass.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StringCompare.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StrUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.IniFiles.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrialWatcher.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpIndexViewer.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmOpen.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMsgBox.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmProperties.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmCancelFilter.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmFind.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmAbout.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmDictLook.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmDisplayOptions.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmNagScreen.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmNagScreen2.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmNewDict.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmOptions.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmWait.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmReminder.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmEditModeInfo.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmIntro.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmDeleteEntryReminder.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmFindReminder.Unit).TypeHandle);
            // Runs only after every unit above, including every form unit, is initialized.
            frmMain();
        }
        
        /// <summary>
        /// Opens a web or e-mail address in the user's program for it. Off Windows the address goes
        /// to the desktop's URL opener itself: Mono's shell execute does not hand addresses on.
        /// </summary>
        public static void OpenURL(string URL)
        {
            bool OnWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            // On Windows the URL itself is started with an empty argument string, so the shell
            // picks the handler. Elsewhere, xdg-open is started with the URL wrapped in double
            // quotes, so a URL containing spaces still reaches it as one argument.
            Process.Start(OnWindows ? URL : "xdg-open", OnWindows ? "" : "\"" + URL + "\"");
        }

        /// <summary>
        /// Sets the maximum and minimum working set of the application.
        /// </summary>
        /// <param name="Max">Hard max memory</param>
        /// <param name="Min">Hard min memory</param>
        public static void TrimWorkingSet(int Max, int Min)
        {
            // Skipped only on the Win32Windows platform; on Win32NT and any other platform the
            // limits are applied.
            if (Environment.OSVersion.Platform != PlatformID.Win32Windows)
            {
                try
                {
                    Process process;
                    process = System.Diagnostics.Process.GetCurrentProcess();
                    // Both values are byte counts cast to IntPtr, so as an int they stay below 2
                    // GB. Max is set before Min, so a call fails if Max is below the current
                    // minimum or if Min exceeds Max. The catch below then takes over, and in the
                    // second case Max has already changed.
                    process.MaxWorkingSet = (IntPtr)Max;
                    process.MinWorkingSet = (IntPtr)Min;
                }
                catch (System.Exception ex)
                {
                    // A non-Exception object thrown by other code arrives wrapped in
                    // RuntimeWrappedException. It is unwrapped so that ExceptObject holds the
                    // object that was actually thrown.
                    bool wrapped = ex is System.Runtime.CompilerServices.RuntimeWrappedException;
                    object exceptionObject = wrapped ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;                   
                    Borland.Delphi.System.Unit.ExceptObject = exceptionObject;
                    // Cleared at once, so the failure is discarded: the method returns normally
                    // and ExceptObject is null afterwards.
                    Borland.Delphi.System.Unit.ExceptObject = null;
                }
            }
            return;
        }

        public static void frmMain()
        {
        }
    }
}
