/*
 * Declares P/Invoke entry points into advapi32, kernel32 and user32 for the registry, critical
 * sections, file search, message formatting, code pages, locale data, INI profile files and window
 * messages. The registry and some user32 functions carry a Native suffix, and EntryPoint maps them
 * to the real export. Handles are passed as unsigned or signed 32-bit integers, with the HKEY and
 * HWND attributes marking registry and window handles. The static constructor initializes the
 * System and Types units before InitWindowsUnit runs.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Types;



namespace Borland.Vcl.Windows
{
   public partial class Unit
{
      /// <summary>
      /// The Reg* functions return a Win32 error code, 0 on success, instead of relying on
      /// GetLastError. Callers must check the return value.
      /// </summary>
      [DllImport("advapi32.dll"
 , EntryPoint="RegCloseKey", CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern int RegCloseKeyNative([HKEY] uint hKey);
      /// <summary>
      /// With CharSet.Auto and no ExactSpelling, the runtime binds the A or W form of the export
      /// and marshals strings to match.
      /// </summary>
      [DllImport("advapi32.dll"
 , EntryPoint="RegConnectRegistry", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegConnectRegistryNative(string lpMachineName, [HKEY] uint hKey, [HKEY] out uint phkResult);
      /// <summary>
      /// Passing IntPtr.Zero for lpClass and lpSecurityAttributes sends NULL. lpdwDisposition
      /// reports whether the key was newly created or an existing one was opened.
      /// </summary>
      [DllImport("advapi32.dll"
 , EntryPoint="RegCreateKeyEx", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegCreateKeyExNative([HKEY] uint hKey, string lpSubKey, uint Reserved, IntPtr lpClass, uint dwOptions, uint samDesired, IntPtr lpSecurityAttributes, [HKEY] out uint phkResult,out uint lpdwDisposition);
      [DllImport("advapi32.dll"
 , EntryPoint="RegDeleteKey", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegDeleteKeyNative([HKEY] uint hKey, string lpSubKey);
      [DllImport("advapi32.dll"
 , EntryPoint="RegDeleteValue", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegDeleteValueNative([HKEY] uint hKey, string lpValueName);
      /// <summary>
      /// lpcbName is in and out: on input it gives the StringBuilder's capacity in characters, and
      /// on output the number of characters written without the terminator. Enumeration ends when
      /// the call returns ERROR_NO_MORE_ITEMS.
      /// </summary>
      [DllImport("advapi32.dll"
 , EntryPoint="RegEnumKeyEx", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegEnumKeyExNative([HKEY] uint hKey, uint dwIndex, StringBuilder lpName,ref uint lpcbName, IntPtr lpReserved, StringBuilder lpClass, IntPtr lpcbClass, IntPtr lpftLastWriteTime);
      /// <summary>
      /// Type, data and data size are IntPtr, so passing IntPtr.Zero enumerates value names only.
      /// </summary>
      [DllImport("advapi32.dll"
 , EntryPoint="RegEnumValue", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegEnumValueNative([HKEY] uint hKey, uint dwIndex, StringBuilder lpValueName,ref uint lpcbValueName, IntPtr lpReserved, IntPtr lpType, IntPtr lpData, IntPtr lpcbData);
      [DllImport("advapi32.dll"
 , EntryPoint="RegFlushKey", CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern int RegFlushKeyNative([HKEY] uint hKey);
      [DllImport("advapi32.dll"
 , EntryPoint="RegLoadKey", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegLoadKeyNative([HKEY] uint hKey, string lpSubKey, string lpFile);
      [DllImport("advapi32.dll"
 , EntryPoint="RegOpenKeyEx", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegOpenKeyExNative([HKEY] uint hKey, string lpSubKey, uint ulOptions, uint samDesired, [HKEY] out uint phkResult);
      /// <summary>
      /// lpcSubKeys and lpcbMaxSubKeyLen are ref, not out, so callers must initialize them before
      /// the call.
      /// </summary>
      [DllImport("advapi32.dll"
 , EntryPoint="RegQueryInfoKey", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegQueryInfoKeyNative([HKEY] uint hKey, IntPtr lpClass, IntPtr lpcbClass, IntPtr lpReserved,ref uint lpcSubKeys,ref uint lpcbMaxSubKeyLen, IntPtr lpcbMaxClassLen,out uint lpcValues,out uint lpcbMaxValueNameLen,out uint lpcbMaxValueLen, IntPtr lpcbSecurityDescriptor,out _FILETIME lpftLastWriteTime);
      /// <summary>
      /// The byte[] overload receives the data directly. lpcbData must give the buffer size in
      /// bytes; a too-small buffer gives ERROR_MORE_DATA with the needed size in lpcbData.
      /// </summary>
      [DllImport("advapi32.dll"
 , EntryPoint="RegQueryValueEx", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegQueryValueExNative([HKEY] uint hKey, string lpValueName, IntPtr lpReserved,out uint lpType,[In] [Out] byte[] lpData,ref uint lpcbData);
      /// <summary>
      /// Passing IntPtr.Zero as lpData queries only the type and the required byte count, so a
      /// caller can size the buffer for the byte[] overload.
      /// </summary>
      [DllImport("advapi32.dll"
 , EntryPoint="RegQueryValueEx", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegQueryValueExNative([HKEY] uint hKey, string lpValueName, IntPtr lpReserved,out uint lpType, IntPtr lpData,ref uint lpcbData);
      [DllImport("advapi32.dll"
 , EntryPoint="RegReplaceKey", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegReplaceKeyNative([HKEY] uint hKey, string lpSubKey, string lpNewFile, string lpOldFile);
      [DllImport("advapi32.dll"
 , EntryPoint="RegRestoreKey", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegRestoreKeyNative([HKEY] uint hKey, string lpFile, uint dwFlags);
      [DllImport("advapi32.dll"
 , EntryPoint="RegSaveKey", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegSaveKeyNative([HKEY] uint hKey, string lpFile, IntPtr lpSecurityAttributes);
      /// <summary>
      /// cbData is a byte count, not a character count.
      /// </summary>
      [DllImport("advapi32.dll"
 , EntryPoint="RegSetValueEx", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegSetValueExNative([HKEY] uint hKey, string lpValueName, uint Reserved, uint dwType, [In] byte[] lpData, uint cbData);
      [DllImport("advapi32.dll"
 , EntryPoint="RegUnLoadKey", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int RegUnLoadKeyNative([HKEY] uint hKey, string lpSubKey);
      /// <summary>
      /// A critical section must be set up by InitializeCriticalSection before any Enter, Leave or
      /// TryEnter call, and must be released by DeleteCriticalSection only once no thread holds it.
      /// </summary>
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern void DeleteCriticalSection(ref _RTL_CRITICAL_SECTION lpCriticalSection);
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern void EnterCriticalSection(ref _RTL_CRITICAL_SECTION lpCriticalSection);
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern LongBool FileTimeToDosDateTime([In] ref _FILETIME lpFileTime, out UInt16 lpFatDate, out UInt16 lpFatTime);
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern LongBool FileTimeToLocalFileTime([In] ref _FILETIME lpFileTime, out _FILETIME lpLocalFileTime);
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern LongBool FindClose(int hFindFile);
      /// <summary>
      /// The handle is an int, and a failed search returns -1 (INVALID_HANDLE_VALUE). Each
      /// successful handle must later be passed to FindClose.
      /// </summary>
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int FindFirstFile(string lpFileName,out _WIN32_FIND_DATA lpFindFileData);
      /// <summary>
      /// Returns false at the end of the listing, and the last error is then ERROR_NO_MORE_FILES.
      /// </summary>
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Auto, SetLastError=true)]
      public static extern LongBool FindNextFile(int hFindFile,out _WIN32_FIND_DATA lpFindFileData);
      /// <summary>
      /// nSize is the StringBuilder's capacity in characters. A return of 0 means failure, and the
      /// reason is in GetLastError.
      /// </summary>
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Auto, SetLastError=true)]
      public static extern uint FormatMessage(uint dwFlags, IntPtr lpSource, uint dwMessageId, uint dwLanguageId, StringBuilder lpBuffer, uint nSize, IntPtr Arguments);
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern uint GetACP();
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern LongBool GetCPInfo(uint CodePage,out _cpinfo lpCPInfo);
      /// <summary>
      /// With cchData 0, the call writes nothing and returns the buffer size needed, in characters.
      /// </summary>
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int GetLocaleInfo(uint Locale, uint LCType, StringBuilder lpLCData, int cchData);
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Auto, SetLastError=true)]
      public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);
      /// <summary>
      /// Passing IntPtr.Zero as the key name fills the buffer with the section's key names, each
      /// ending in a null character. The bytes hold characters in whichever A or W encoding the
      /// runtime bound.
      /// </summary>
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Auto, SetLastError=true)]
      public static extern uint GetPrivateProfileString(string lpAppName, IntPtr lpKeyName, IntPtr lpDefault, [Out] byte[] lpReturnedString, uint nSize, string lpFileName);
      /// <summary>
      /// Passing IntPtr.Zero as the section name as well returns the names of all sections in the
      /// file, in the same null-separated form.
      /// </summary>
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Auto, SetLastError=true)]
      public static extern uint GetPrivateProfileString(IntPtr lpAppName, IntPtr lpKeyName, IntPtr lpDefault, [Out] byte[] lpReturnedString, uint nSize, string lpFileName);
      /// <summary>
      /// The structure's dwOSVersionInfoSize field must be set to its size before the call, or the
      /// call fails.
      /// </summary>
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Auto, SetLastError=true)]
      public static extern LongBool GetVersionEx(ref _OSVERSIONINFO lpVersionInformation);
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern void InitializeCriticalSection(out _RTL_CRITICAL_SECTION lpCriticalSection);
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern void LeaveCriticalSection(ref _RTL_CRITICAL_SECTION lpCriticalSection);
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern LongBool TryEnterCriticalSection(ref _RTL_CRITICAL_SECTION lpCriticalSection);
      /// <summary>
      /// A return value above 31 means success; smaller values are error codes.
      /// </summary>
      [DllImport("kernel32.dll"
 , EntryPoint="WinExec", CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern uint WinExecNative(string lpCmdLine, uint uCmdShow);
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Auto, SetLastError=true)]
      public static extern LongBool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);
      /// <summary>
      /// IntPtr.Zero as lpString deletes the key from the section.
      /// </summary>
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Auto, SetLastError=true)]
      public static extern LongBool WritePrivateProfileString(string lpAppName, string lpKeyName, IntPtr lpString, string lpFileName);
      /// <summary>
      /// IntPtr.Zero as the key name deletes the whole section.
      /// </summary>
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Auto, SetLastError=true)]
      public static extern LongBool WritePrivateProfileString(string lpAppName, IntPtr lpKeyName, IntPtr lpString, string lpFileName);
      /// <summary>
      /// When section, key and value are all IntPtr.Zero, the call only flushes the cached profile
      /// data for the file.
      /// </summary>
      [DllImport("kernel32.dll"
 , CharSet=CharSet.Auto, SetLastError=true)]
      public static extern LongBool WritePrivateProfileString(IntPtr lpAppName, IntPtr lpKeyName, IntPtr lpString, string lpFileName);
      /// <summary>
      /// wParam and lParam are declared as 32-bit ints, so values passed through them are limited
      /// to 32 bits.
      /// </summary>
      [DllImport("user32.dll"
 , EntryPoint="DefWindowProc", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int DefWindowProcNative([HWND] uint hWnd, uint Msg, int wParam, int lParam);
      /// <summary>
      /// The high bit of the result (a negative short) means the key is down, and the low bit means
      /// the key is toggled.
      /// </summary>
      [DllImport("user32.dll"
 , EntryPoint="GetKeyState", CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern short GetKeyStateNative(int nVirtKey);
      [DllImport("user32.dll"
 , CharSet=CharSet.Ansi, SetLastError=true)]
      public static extern int GetSystemMetrics(int nIndex);
      [DllImport("user32.dll"
 , EntryPoint="SendMessage", CharSet=CharSet.Auto, SetLastError=true)]
      public static extern int SendMessageNative([HWND] uint hWnd, uint Msg, int wParam, int lParam);
      /// <summary>
      /// The System and Types units must be initialized first, because InitWindowsUnit relies on
      /// state they set up.
      /// </summary>
      static Unit()
      {
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
        InitWindowsUnit();
      }

      /// <summary>
      /// a forms the low word and b the high word, because the shift binds tighter than the OR. For
      /// example, MakeLong(0x1234,1) gives 0x11234 = 70196. A high word of 0x8000 or more makes the
      /// result negative.
      /// </summary>
      public static int MakeLong(UInt16 a,UInt16 b)
      {
        return (int)((a) | ((UInt32)((UInt16)(b))) << 16);
      }

      /// <summary>
      /// Reads the error code kept by the System unit, not by a direct kernel32 call, and
      /// reinterprets it as unsigned.
      /// </summary>
      public static UInt32 GetLastError()
      {
        return (UInt32)Borland.Delphi.System.Unit.GetLastError();
      }

      /// <summary>
      /// When IsWindows is false, installs KeyStateFilter; otherwise this does nothing. It runs
      /// once, from the static constructor.
      /// </summary>
      public static void InitWindowsUnit()
      {
        if (!IsWindows) KeyStateFilter.Install();
      }
}
}
