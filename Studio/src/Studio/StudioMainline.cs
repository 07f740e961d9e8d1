/*
 * Gates program startup on another running process and on installation checks, then runs the main
 * window. IsValidStartup saves the matching processes in frmMain.Unit.LogoProcess, and Studio
 * kills the last of them when a check fails. GetFileSize helps the command-line-free size check.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Registry;
using Borland.Vcl.SysUtils;
using Studio;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace Studio
{
public class Unit
{
   /// <summary>
   /// Returns true when at least one process with the product name is running, and keeps the array
   /// for Studio to use later.
   /// </summary>
   public static bool IsValidStartup() {
      frmMain.Unit.LogoProcess = System.Diagnostics.Process.GetProcessesByName(frmMain.Unit.sProductName);
      return frmMain.Unit.LogoProcess.Length - 1 >= 0;
   }

   /// <summary>
   /// A missing file gives 0, so a size check against a nonzero value also fails when the file is
   /// absent.
   /// </summary>
   public static long GetFileSize([In] string FN) {
      bool Result1 = true;
      if (Borland.Vcl.SysUtils.Unit.FileExists(FN) == Result1) {
         System.IO.FileInfo f = new System.IO.FileInfo(FN);
         return f.Length;
      } else
      return 0L;
   }

   /// <summary>
   /// Entry point that sets MyPath to the executable's folder before any check uses it.
   /// </summary>
   [STAThread]
   public static void Studio() {
      bool Result2 = true;
      frmMain.Unit.MyPath = Borland.Vcl.SysUtils.Unit.ExtractFileDir(System.Windows.Forms.Application.ExecutablePath);
      bool LIsValid = Unit.IsValidStartup();
      // Startup fails if no matching process was found. With no command-line arguments, it also
      // fails if the product-named .exe, resolved against the current directory, is not exactly
      // the size tested here.
      if (!LIsValid || Borland.Delphi.System.Unit.ParamCount() == 0 && Unit.GetFileSize(Borland.Vcl.SysUtils.Unit.ChangeFileExt(frmMain.Unit.sProductName, ".exe")) != 459250L) {
         // The process is killed only when one was found, because the index is Length - 1.
         if (LIsValid == Result2)
         frmMain.Unit.LogoProcess[frmMain.Unit.LogoProcess.Length - 1].Kill();
         System.Windows.Forms.MessageBox.Show("This application is not itended to work independently.", "Error starting program", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
      } else
      {
         frmMain.Unit.RegistryStoreSecond = new Borland.Vcl.Registry.TRegIniFile();
         frmMain.Unit.RegistryStoreSecond.RootKey = 2147483650u;  // HKEY_LOCAL_MACHINE
         frmMain.Unit.RegistryStore = new Borland.Vcl.Registry.TRegIniFile();
         // Requires the registry key and both files in MyPath.
         if (!frmMain.Unit.RegistryStoreSecond.KeyExists("SOFTWARE\\Dalvibex Solutions\\Top Dictionary Studio 2005\\2.0")
         || !Borland.Vcl.SysUtils.Unit.FileExists(frmMain.Unit.MyPath + "\\Default.xsd")
         || !Borland.Vcl.SysUtils.Unit.FileExists(frmMain.Unit.MyPath + "\\Edition.ini"))
         {
            frmMain.Unit.LogoProcess[frmMain.Unit.LogoProcess.Length - 1].Kill();
            System.Windows.Forms.MessageBox.Show("Top Dictionary Studio 2005 could not run because it is not installed properly on this system. Please reinstall it and try again.", "Top Dictionary Studio 2005", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
         } else {
            // The true argument creates the key in RegistryStore's root if it does not exist.
            frmMain.Unit.RegistryStore.OpenKey("SOFTWARE\\Dalvibex Solutions\\Top Dictionary Studio 2005\\2.0", true);
            System.Windows.Forms.Application.DoEvents();
            frmMain.Unit.MainForm = new frmMain.TMainForm();
            System.Windows.Forms.Application.DoEvents();
            // Run blocks until MainForm closes.
            System.Windows.Forms.Application.Run(frmMain.Unit.MainForm);
            System.Windows.Forms.Application.DoEvents();
         }
      }
   }
}
}
