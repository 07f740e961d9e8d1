using System;
using System.Diagnostics;
using System.Text;

namespace Borland.Vcl.Windows
{
   /// <summary>
   /// The Win32 calls the runtime and the program make: on Windows they go to the DLL (the …Native
   /// declarations); elsewhere the registry calls go to ManagedRegistry (Microsoft.Win32.Registry),
   /// GetKeyState to KeyStateFilter, WinExec to Process.Start, and window calls do nothing.
   /// </summary>
   public partial class Unit
   {
      internal static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
      private const int ERROR_CALL_NOT_IMPLEMENTED = 120;

      public static int RegCloseKey(uint hKey) { return IsWindows ? RegCloseKeyNative(hKey) : ManagedRegistry.CloseKey(hKey); }
      public static int RegConnectRegistry(string lpMachineName, uint hKey, out uint phkResult)
      {
         if (IsWindows) return RegConnectRegistryNative(lpMachineName, hKey, out phkResult);
         phkResult = 0;
         return ERROR_CALL_NOT_IMPLEMENTED;
      }
      public static int RegCreateKeyEx(uint hKey, string lpSubKey, uint Reserved, IntPtr lpClass, uint dwOptions, uint samDesired, IntPtr lpSecurityAttributes, out uint phkResult, out uint lpdwDisposition)
      {
         return IsWindows ? RegCreateKeyExNative(hKey, lpSubKey, Reserved, lpClass, dwOptions, samDesired, lpSecurityAttributes, out phkResult, out lpdwDisposition) : ManagedRegistry.CreateKey(hKey, lpSubKey, out phkResult, out lpdwDisposition);
      }
      public static int RegDeleteKey(uint hKey, string lpSubKey) { return IsWindows ? RegDeleteKeyNative(hKey, lpSubKey) : ManagedRegistry.DeleteKey(hKey, lpSubKey); }
      public static int RegDeleteValue(uint hKey, string lpValueName) { return IsWindows ? RegDeleteValueNative(hKey, lpValueName) : ManagedRegistry.DeleteValue(hKey, lpValueName); }
      public static int RegEnumKeyEx(uint hKey, uint dwIndex, StringBuilder lpName, ref uint lpcbName, IntPtr lpReserved, StringBuilder lpClass, IntPtr lpcbClass, IntPtr lpftLastWriteTime)
      {
         return IsWindows ? RegEnumKeyExNative(hKey, dwIndex, lpName, ref lpcbName, lpReserved, lpClass, lpcbClass, lpftLastWriteTime) : ManagedRegistry.EnumName(hKey, false, dwIndex, lpName, ref lpcbName);
      }
      public static int RegEnumValue(uint hKey, uint dwIndex, StringBuilder lpValueName, ref uint lpcbValueName, IntPtr lpReserved, IntPtr lpType, IntPtr lpData, IntPtr lpcbData)
      {
         return IsWindows ? RegEnumValueNative(hKey, dwIndex, lpValueName, ref lpcbValueName, lpReserved, lpType, lpData, lpcbData) : ManagedRegistry.EnumName(hKey, true, dwIndex, lpValueName, ref lpcbValueName);
      }
      public static int RegFlushKey(uint hKey) { return IsWindows ? RegFlushKeyNative(hKey) : ManagedRegistry.FlushKey(hKey); }
      public static int RegLoadKey(uint hKey, string lpSubKey, string lpFile) { return IsWindows ? RegLoadKeyNative(hKey, lpSubKey, lpFile) : ERROR_CALL_NOT_IMPLEMENTED; }
      public static int RegOpenKeyEx(uint hKey, string lpSubKey, uint ulOptions, uint samDesired, out uint phkResult)
      {
         return IsWindows ? RegOpenKeyExNative(hKey, lpSubKey, ulOptions, samDesired, out phkResult) : ManagedRegistry.OpenKey(hKey, lpSubKey, samDesired, out phkResult);
      }
      public static int RegQueryInfoKey(uint hKey, IntPtr lpClass, IntPtr lpcbClass, IntPtr lpReserved, ref uint lpcSubKeys, ref uint lpcbMaxSubKeyLen, IntPtr lpcbMaxClassLen, out uint lpcValues, out uint lpcbMaxValueNameLen, out uint lpcbMaxValueLen, IntPtr lpcbSecurityDescriptor, out _FILETIME lpftLastWriteTime)
      {
         if (IsWindows) return RegQueryInfoKeyNative(hKey, lpClass, lpcbClass, lpReserved, ref lpcSubKeys, ref lpcbMaxSubKeyLen, lpcbMaxClassLen, out lpcValues, out lpcbMaxValueNameLen, out lpcbMaxValueLen, lpcbSecurityDescriptor, out lpftLastWriteTime);
         lpftLastWriteTime = default(_FILETIME);
         return ManagedRegistry.QueryInfoKey(hKey, ref lpcSubKeys, ref lpcbMaxSubKeyLen, out lpcValues, out lpcbMaxValueNameLen, out lpcbMaxValueLen);
      }
      public static int RegQueryValueEx(uint hKey, string lpValueName, IntPtr lpReserved, out uint lpType, byte[] lpData, ref uint lpcbData)
      {
         return IsWindows ? RegQueryValueExNative(hKey, lpValueName, lpReserved, out lpType, lpData, ref lpcbData) : ManagedRegistry.QueryValue(hKey, lpValueName, out lpType, lpData, ref lpcbData);
      }
      public static int RegQueryValueEx(uint hKey, string lpValueName, IntPtr lpReserved, out uint lpType, IntPtr lpData, ref uint lpcbData)
      {
         if (IsWindows) return RegQueryValueExNative(hKey, lpValueName, lpReserved, out lpType, lpData, ref lpcbData);
         if (lpData == IntPtr.Zero) return ManagedRegistry.QueryValue(hKey, lpValueName, out lpType, null, ref lpcbData);
         byte[] data = new byte[lpcbData];
         int result = ManagedRegistry.QueryValue(hKey, lpValueName, out lpType, data, ref lpcbData);
         if (result == 0) System.Runtime.InteropServices.Marshal.Copy(data, 0, lpData, (int)lpcbData);
         return result;
      }
      public static int RegReplaceKey(uint hKey, string lpSubKey, string lpNewFile, string lpOldFile) { return IsWindows ? RegReplaceKeyNative(hKey, lpSubKey, lpNewFile, lpOldFile) : ERROR_CALL_NOT_IMPLEMENTED; }
      public static int RegRestoreKey(uint hKey, string lpFile, uint dwFlags) { return IsWindows ? RegRestoreKeyNative(hKey, lpFile, dwFlags) : ERROR_CALL_NOT_IMPLEMENTED; }
      public static int RegSaveKey(uint hKey, string lpFile, IntPtr lpSecurityAttributes) { return IsWindows ? RegSaveKeyNative(hKey, lpFile, lpSecurityAttributes) : ERROR_CALL_NOT_IMPLEMENTED; }
      public static int RegSetValueEx(uint hKey, string lpValueName, uint Reserved, uint dwType, byte[] lpData, uint cbData)
      {
         return IsWindows ? RegSetValueExNative(hKey, lpValueName, Reserved, dwType, lpData, cbData) : ManagedRegistry.SetValue(hKey, lpValueName, dwType, lpData, cbData);
      }
      public static int RegUnLoadKey(uint hKey, string lpSubKey) { return IsWindows ? RegUnLoadKeyNative(hKey, lpSubKey) : ERROR_CALL_NOT_IMPLEMENTED; }

      public static int DefWindowProc(uint hWnd, uint Msg, int wParam, int lParam) { return IsWindows ? DefWindowProcNative(hWnd, Msg, wParam, lParam) : 0; }
      public static int SendMessage(uint hWnd, uint Msg, int wParam, int lParam) { return IsWindows ? SendMessageNative(hWnd, Msg, wParam, lParam) : 0; }

      /// <summary>Bit 15 set while the key is down (bit 0: toggled, for the lock keys).</summary>
      public static short GetKeyState(int nVirtKey) { return IsWindows ? GetKeyStateNative(nVirtKey) : KeyStateFilter.GetKeyState(nVirtKey); }

      /// <summary>Off Windows the command line (a program or a document) goes to the shell through Process.Start; above 31 is success.</summary>
      public static uint WinExec(string lpCmdLine, uint uCmdShow)
      {
         if (IsWindows) return WinExecNative(lpCmdLine, uCmdShow);
         try
         {
            Process.Start(new ProcessStartInfo(lpCmdLine) { UseShellExecute = true });
            return 33;
         }
         catch (System.ComponentModel.Win32Exception)
         {
            return 2;
         }
      }
   }
}
