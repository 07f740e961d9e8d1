using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;

namespace Borland.Vcl.Windows
{
   /// <summary>
   /// The registry calls of Windows.Unit off Windows, over Microsoft.Win32.Registry (Mono keeps it in
   /// files): key handles are numbers mapped to open RegistryKey objects; results are Win32 error codes.
   /// </summary>
   internal static class ManagedRegistry
   {
      private const int ERROR_SUCCESS = 0, ERROR_FILE_NOT_FOUND = 2, ERROR_ACCESS_DENIED = 5, ERROR_INVALID_HANDLE = 6, ERROR_MORE_DATA = 234, ERROR_NO_MORE_ITEMS = 259;
      private const uint REG_SZ = 1, REG_EXPAND_SZ = 2, REG_BINARY = 3, REG_DWORD = 4, REG_MULTI_SZ = 7, REG_QWORD = 11;
      private static readonly Dictionary<uint, RegistryKey> Handles = new Dictionary<uint, RegistryKey>
      {
         { 0x80000000u, Microsoft.Win32.Registry.ClassesRoot }, { 0x80000001u, Microsoft.Win32.Registry.CurrentUser }, { 0x80000002u, Microsoft.Win32.Registry.LocalMachine },
         { 0x80000003u, Microsoft.Win32.Registry.Users }, { 0x80000005u, Microsoft.Win32.Registry.CurrentConfig },
      };
      private static uint NextHandle = 1;

      private static int Call(Func<int> Action)
      {
         try { return Action(); }
         catch (UnauthorizedAccessException) { return ERROR_ACCESS_DENIED; }
         catch (System.Security.SecurityException) { return ERROR_ACCESS_DENIED; }
         catch (InvalidOperationException) { return ERROR_ACCESS_DENIED; }
         catch (System.IO.IOException) { return ERROR_ACCESS_DENIED; }
      }

      private static uint Add(RegistryKey Key)
      {
         lock (Handles)
         {
            uint handle = NextHandle++;
            Handles[handle] = Key;
            return handle;
         }
      }

      private static RegistryKey Get(uint hKey)
      {
         lock (Handles) { RegistryKey key; return Handles.TryGetValue(hKey, out key) ? key : null; }
      }

      public static int CloseKey(uint hKey)
      {
         if (hKey >= 0x80000000u) return ERROR_SUCCESS;
         RegistryKey key;
         lock (Handles)
         {
            if (!Handles.TryGetValue(hKey, out key)) return ERROR_INVALID_HANDLE;
            Handles.Remove(hKey);
         }
         key.Close();
         return ERROR_SUCCESS;
      }

      public static int OpenKey(uint hKey, string SubKey, uint Sam, out uint Result)
      {
         uint handle = 0;
         int rc = Call(() =>
         {
            RegistryKey parent = Get(hKey);
            if (parent == null) return ERROR_INVALID_HANDLE;
            RegistryKey key = parent.OpenSubKey(string.IsNullOrEmpty(SubKey) ? "" : SubKey, (Sam & 6) != 0);
            if (key == null) return ERROR_FILE_NOT_FOUND;
            handle = Add(key);
            return ERROR_SUCCESS;
         });
         Result = handle;
         return rc;
      }

      public static int CreateKey(uint hKey, string SubKey, out uint Result, out uint Disposition)
      {
         uint handle = 0, disposition = 0;
         int rc = Call(() =>
         {
            RegistryKey parent = Get(hKey);
            if (parent == null) return ERROR_INVALID_HANDLE;
            using (RegistryKey existing = parent.OpenSubKey(SubKey)) disposition = existing != null ? 2u : 1u;
            handle = Add(parent.CreateSubKey(SubKey));
            return ERROR_SUCCESS;
         });
         Result = handle;
         Disposition = disposition;
         return rc;
      }

      public static int DeleteKey(uint hKey, string SubKey)
      {
         return Call(() =>
         {
            RegistryKey parent = Get(hKey);
            if (parent == null) return ERROR_INVALID_HANDLE;
            using (RegistryKey existing = parent.OpenSubKey(SubKey)) if (existing == null) return ERROR_FILE_NOT_FOUND;
            parent.DeleteSubKey(SubKey);
            return ERROR_SUCCESS;
         });
      }

      public static int DeleteValue(uint hKey, string Name)
      {
         return Call(() =>
         {
            RegistryKey key = Get(hKey);
            if (key == null) return ERROR_INVALID_HANDLE;
            if (!key.GetValueNames().Contains(Name ?? "", StringComparer.OrdinalIgnoreCase)) return ERROR_FILE_NOT_FOUND;
            key.DeleteValue(Name ?? "");
            return ERROR_SUCCESS;
         });
      }

      private static string[] Names(RegistryKey Key, bool Values)
      {
         string[] names = Values ? Key.GetValueNames() : Key.GetSubKeyNames();
         Array.Sort(names, StringComparer.OrdinalIgnoreCase);
         return names;
      }

      public static int EnumName(uint hKey, bool Values, uint Index, StringBuilder Name, ref uint Length)
      {
         RegistryKey key = Get(hKey);
         if (key == null) return ERROR_INVALID_HANDLE;
         string[] names = Names(key, Values);
         if (Index >= names.Length) return ERROR_NO_MORE_ITEMS;
         if (names[Index].Length >= Length) return ERROR_MORE_DATA;
         Name.Length = 0;
         Name.Append(names[Index]);
         Length = (uint)names[Index].Length;
         return ERROR_SUCCESS;
      }

      public static int QueryInfoKey(uint hKey, ref uint SubKeys, ref uint MaxSubKeyLen, out uint Values, out uint MaxValueNameLen, out uint MaxValueLen)
      {
         Values = MaxValueNameLen = MaxValueLen = 0;
         RegistryKey key = Get(hKey);
         if (key == null) return ERROR_INVALID_HANDLE;
         string[] keys = Names(key, false), values = Names(key, true);
         SubKeys = (uint)keys.Length;
         MaxSubKeyLen = (uint)keys.Select(k => k.Length).DefaultIfEmpty(0).Max();
         Values = (uint)values.Length;
         MaxValueNameLen = (uint)values.Select(v => v.Length).DefaultIfEmpty(0).Max();
         uint type;
         MaxValueLen = (uint)values.Select(v => ToBytes(key, v, out type).Length).DefaultIfEmpty(0).Max();
         return ERROR_SUCCESS;
      }

      private static byte[] ToBytes(RegistryKey Key, string Name, out uint Type)
      {
         object value = Key.GetValue(Name, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
         switch (Key.GetValueKind(Name))
         {
            case RegistryValueKind.DWord: Type = REG_DWORD; return BitConverter.GetBytes(Convert.ToInt32(value));
            case RegistryValueKind.QWord: Type = REG_QWORD; return BitConverter.GetBytes(Convert.ToInt64(value));
            case RegistryValueKind.Binary: Type = REG_BINARY; return (byte[])value;
            case RegistryValueKind.MultiString: Type = REG_MULTI_SZ; return Encoding.Unicode.GetBytes(string.Concat(((string[])value).Select(s => s + "\0")) + "\0");
            case RegistryValueKind.ExpandString: Type = REG_EXPAND_SZ; return Borland.Delphi.System.Unit.PlatformBytesOf((string)value);
            default: Type = REG_SZ; return Borland.Delphi.System.Unit.PlatformBytesOf(Convert.ToString(value));
         }
      }

      public static int QueryValue(uint hKey, string Name, out uint Type, byte[] Data, ref uint Size)
      {
         Type = 0;
         RegistryKey key = Get(hKey);
         if (key == null) return ERROR_INVALID_HANDLE;
         if (key.GetValue(Name ?? "") == null) return ERROR_FILE_NOT_FOUND;
         byte[] bytes = ToBytes(key, Name ?? "", out Type);
         if (Data == null) { Size = (uint)bytes.Length; return ERROR_SUCCESS; }
         if (Size < bytes.Length) { Size = (uint)bytes.Length; return ERROR_MORE_DATA; }
         Array.Copy(bytes, Data, bytes.Length);
         Size = (uint)bytes.Length;
         return ERROR_SUCCESS;
      }

      public static int SetValue(uint hKey, string Name, uint Type, byte[] Data, uint Size)
      {
         return Call(() =>
         {
            RegistryKey key = Get(hKey);
            if (key == null) return ERROR_INVALID_HANDLE;
            byte[] data = new byte[Size];
            Array.Copy(Data, data, Size);
            switch (Type)
            {
               case REG_DWORD: key.SetValue(Name ?? "", BitConverter.ToInt32(data, 0), RegistryValueKind.DWord); break;
               case REG_QWORD: key.SetValue(Name ?? "", BitConverter.ToInt64(data, 0), RegistryValueKind.QWord); break;
               case REG_SZ: key.SetValue(Name ?? "", Borland.Delphi.System.Unit.PlatformStringOf(data), RegistryValueKind.String); break;
               case REG_EXPAND_SZ: key.SetValue(Name ?? "", Borland.Delphi.System.Unit.PlatformStringOf(data), RegistryValueKind.ExpandString); break;
               case REG_MULTI_SZ: key.SetValue(Name ?? "", Encoding.Unicode.GetString(data).Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries), RegistryValueKind.MultiString); break;
               default: key.SetValue(Name ?? "", data, RegistryValueKind.Binary); break;
            }
            return ERROR_SUCCESS;
         });
      }

      public static int FlushKey(uint hKey)
      {
         RegistryKey key = Get(hKey);
         if (key == null) return ERROR_INVALID_HANDLE;
         key.Flush();
         return ERROR_SUCCESS;
      }
   }
}
