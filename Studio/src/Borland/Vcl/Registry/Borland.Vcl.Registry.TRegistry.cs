/*
 * Wraps the Windows registry API around one open "current" key and a root key. OpenKey,
 * OpenKeyReadOnly and ChangeKey make a handle current, and the Read* and Write* methods then act
 * on values of that key through GetData and PutData, which throw ERegistryException when the API
 * call fails. Key paths resolve through GetBaseKey, either against RootKey or against the current
 * key, depending on what Unit.IsRootedKey reports. DeleteKey, CopyKeys, CopyValues and CopyValue
 * open short-lived handles with GetKey and swap them in with SetCurrentKey. They restore the
 * caller's handle in finally blocks. The Access mask is shared state that GetKey and OpenKey pass
 * to every open.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Windows;

namespace Borland.Vcl.Registry
{
    public class TRegistry : IDisposable
    {
        /// <summary>
        /// Holds the current key handle, with 0 meaning no key is open, together with the LazyWrite
        /// flag that CloseKey consults before closing.
        /// </summary>
        internal TRegKeyHandle keyHandle;

        [return: HKEY]
        internal uint GetHandle() => keyHandle.Handle;

        /// <summary>
        /// Path of the current key as built by OpenKey; CloseKey resets it to an empty string.
        /// </summary>
        internal string currentPath;
        internal uint rootKey;
        /// <summary>
        /// True when rootKey came from RegistryConnect. SetRootKey then closes that handle before
        /// replacing it.
        /// </summary>
        internal bool rootConnected;
        /// <summary>
        /// Access mask passed to RegOpenKeyEx by GetKey and to both open calls in OpenKey.
        /// KeyExists and OpenKeyReadOnly change it.
        /// </summary>
        internal uint access;
        /// <summary>
        /// Set by Dispose so that a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;

        internal bool GetLazyWrite() => keyHandle.LazyWrite;

        internal void SetLazyWrite(bool Value) => keyHandle.LazyWrite = Value;

        /// <summary>
        /// Only a real change does anything. A connected root is closed, and the current key is
        /// closed because it was opened under the old root.
        /// </summary>
        internal void SetRootKey([HKEY] uint Value)
        {
            if (RootKey != Value)
            {
                if (rootConnected)
                {
                    Borland.Vcl.Windows.Unit.RegCloseKey(RootKey);
                    rootConnected = false;
                }
                rootKey = Value;
                CloseKey();
            }
        }

        /// <summary>
        /// CloseKey runs first, so the previous handle is flushed (when LazyWrite is off) and
        /// released before the new handle and path take its place.
        /// </summary>
        protected internal void ChangeKey([HKEY] uint Value, [In] string Path)
        {
            CloseKey();
            keyHandle.Handle = Value;
            currentPath = Path;
        }

        /// <summary>
        /// Falls back to RootKey when no key is open, even for relative paths. This lets
        /// OpenKey("A") with nothing open resolve under the root.
        /// </summary>
        [return: HKEY]
        protected internal uint GetBaseKey(bool Relative)
        {
            if (CurrentKey == 0 || !Relative)
                return RootKey;
            else
                return CurrentKey;
        }

        /// <summary>
        /// BufSize goes in as the buffer's capacity and comes back as the byte count actually
        /// stored, which is returned. Any nonzero API result throws with the value name in the
        /// message.
        /// </summary>
        protected internal int GetData([In] string Name, byte[] Buffer, uint BufSize, ref TRegDataType RegData)
        {
            int Result;
            uint RegDataType = 0;
            if (Borland.Vcl.Windows.Unit.RegQueryValueEx(CurrentKey, Name, IntPtr.Zero, out RegDataType, Buffer, ref BufSize) != 0)
                throw ERegistryException.CreateFmt(ERegistryException.ERegistryExceptionMetaclass.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SRegGetDataFailed"), new object[] { Name });
            Result = (int)BufSize;
            RegData = Unit.FromRegTypeCode((int)RegDataType);
            return Result;
        }

        /// <summary>
        /// Opens Key with the current Access mask and returns a new handle that the caller owns and
        /// must pass to RegCloseKey. Callers treat 0 as "not opened". The current key is left
        /// untouched.
        /// </summary>
        [return: HKEY]
        protected internal uint GetKey([In] string Key)
        {
            bool Relative;
            uint Result;
            string LKey = Key;
            // When IsRootedKey returns false, the first character is dropped and GetBaseKey gives
            // RootKey. Otherwise the path resolves under the current key, if one is open.
            Relative = Unit.IsRootedKey(LKey);
            if (!Relative)
                Borland.Delphi.System.Unit.Delete(ref LKey, 1, 1);
            Result = 0;
            Borland.Vcl.Windows.Unit.RegOpenKeyEx(GetBaseKey(Relative), LKey, 0, access, out Result);
            return Result;
        }

        /// <summary>
        /// Writes BufSize bytes of Buffer under Name in the current key, typed by the registry code
        /// mapped from RegData. Failure throws with the value name.
        /// </summary>
        protected internal void PutData([In] string Name, byte[] Buffer, int BufSize, TRegDataType RegData)
        {
            int RegDataType = Unit.ToRegTypeCode(RegData);
            if (Borland.Vcl.Windows.Unit.RegSetValueEx(CurrentKey, Name, 0, (uint)RegDataType, Buffer, (uint)BufSize) != 0)
                throw ERegistryException.CreateFmt(ERegistryException.ERegistryExceptionMetaclass.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SRegSetDataFailed"), new object[] { Name });
        }

        /// <summary>
        /// Swaps the handle without closing or flushing the old one. The copy and delete helpers
        /// rely on this to borrow the current slot and restore it afterwards.
        /// </summary>
        protected internal void SetCurrentKey([HKEY] uint Value)
        {
            keyHandle.Handle = Value;
        }

        /// <summary>
        /// keyHandle must exist before RootKey is assigned, because SetRootKey calls CloseKey,
        /// which reads CurrentKey through keyHandle. rootKey starts at 0, so the assignment always
        /// counts as a change.
        /// </summary>
        public TRegistry()
        {
            keyHandle = new TRegKeyHandle();
            this.RootKey = 0x80000001u;
            access = 0xF003Fu;
            LazyWrite = true;
        }

        /// <summary>
        /// Runs the default constructor first and then overrides only the Access mask.
        /// </summary>
        public TRegistry(uint AAccess)
            : this()
        {
            access = AAccess;
        }

        /// <summary>
        /// Closes the current key and suppresses finalization of keyHandle. Disposed_ makes
        /// repeated calls no-ops.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                CloseKey();
                GC.SuppressFinalize(keyHandle);
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Does nothing when no key is open. With LazyWrite off, the key is flushed before its
        /// handle is closed. Afterwards CurrentKey is 0 and CurrentPath is empty.
        /// </summary>
        public void CloseKey()
        {
            if (CurrentKey != 0)
            {
                if (!LazyWrite)
                    Borland.Vcl.Windows.Unit.RegFlushKey(CurrentKey);
                Borland.Vcl.Windows.Unit.RegCloseKey(CurrentKey);
                keyHandle.Handle = 0;
                currentPath = "";
            }
        }
        /// <summary>
        /// Creates the key, or opens it if it already exists, with a fixed access mask and closes
        /// the new handle at once. The current key does not change. The method returns true or
        /// throws, so false is never returned.
        /// </summary>
        public bool CreateKey([In] string Key)
        {
            bool Relative;
            uint LHandle = 0;
            string LKey = Key;
            Relative = Unit.IsRootedKey(LKey);
            if (!Relative)
                Borland.Delphi.System.Unit.Delete(ref LKey, 1, 1);
            uint Dummy;
            bool Result = Borland.Vcl.Windows.Unit.RegCreateKeyEx(GetBaseKey(Relative), LKey, 0, IntPtr.Zero, 0u, 0xF003Fu, IntPtr.Zero, out LHandle, out Dummy) == 0;
            if (Result)
                Borland.Vcl.Windows.Unit.RegCloseKey(LHandle);
            else
                throw ERegistryException.CreateFmt(ERegistryException.ERegistryExceptionMetaclass.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SRegCreateFailed"), new object[] { Key });
            return Result;
        }

        /// <summary>
        /// Removes Key and every key beneath it. Subkeys are deleted depth-first through recursive
        /// calls, and only then is Key itself deleted relative to its base.
        /// </summary>
        public bool DeleteKey([In] string Key)
        {
            uint LTargetKey;
            int I;
            bool Relative;
            StringBuilder Name;
            uint Len;
            string LKey = Key;
            Relative = Unit.IsRootedKey(LKey);
            if (!Relative)
                Borland.Delphi.System.Unit.Delete(ref LKey, 1, 1);
            // Saves the user's current key. The handle LTargetKey is made current while its
            // children are enumerated, so that the recursive DeleteKey(Name) calls resolve each
            // child relative to LTargetKey.
            uint OldCurKey = CurrentKey;
            // Passes the unmodified Key, because GetKey repeats the same path resolution itself.
            LTargetKey = GetKey(Key);
            TRegKeyInfo Info = default;
            if (LTargetKey != 0)
            {
                try
                {
                    SetCurrentKey(LTargetKey);
                    if (GetKeyInfo(ref Info))
                    {
                        Name = new StringBuilder((int)(Info.MaxSubKeyLen + 1));
                        // Indices run from NumSubKeys-1 down to 0. Each pass removes the child at
                        // the highest remaining index, so the lower indices still to be visited
                        // stay where they were.
                        I = (int)(Info.NumSubKeys - 1);
                        if (I >= 0)
                        {
                            do
                            {
                                // Len is in/out for RegEnumKeyEx and is shortened to the name just
                                // read, so it is reset to the full capacity before each call.
                                Len = (uint)Name.Capacity;
                                if (Borland.Vcl.Windows.Unit.RegEnumKeyEx(LTargetKey, (uint)I, Name, ref Len, IntPtr.Zero, null, IntPtr.Zero, IntPtr.Zero) == 0)
                                    this.DeleteKey(Name.ToString());
                                I--;
                            }
                            while (I != -1);
                        }
                    }
                }
                finally
                {
                    // Restores the caller's key before closing LTargetKey, so the current handle
                    // never refers to a closed key.
                    this.SetCurrentKey(OldCurKey);
                    Borland.Vcl.Windows.Unit.RegCloseKey(LTargetKey);
                }
            }
            // Runs whether or not the key could be opened, so the result reflects only the final
            // RegDeleteKey call on LKey under the base key.
            return Borland.Vcl.Windows.Unit.RegDeleteKey(GetBaseKey(Relative), LKey) == 0;
        }

    /// <summary>
    /// Copies one value from Source to Dest by borrowing the current-key slot: it reads with Source
    /// current, writes with Dest current, and then restores the caller's key. Values that are
    /// missing (size -1) or empty (size 0) are skipped.
    /// </summary>
    private static void CopyValue
(
    [In] TRegistry Registry,
    [HKEY] uint Source,
    [HKEY] uint Dest,
    [In] string Name
)
{
    int DataSize;
    uint OldCurKey = Registry.CurrentKey;
    Registry.SetCurrentKey(Source);
    byte[] Buffer = null;
    TRegDataType DataType = default;
    try
    {
        DataSize = Registry.GetDataSize(Name);
        if (DataSize > 0)
        {
            // Buffer is null at this point, so the result is a new zero-filled array of DataSize
            // bytes.
            byte[] LOldBuffer = Buffer;
            int LNewLength = DataSize;
            if (DataSize < 0) LNewLength = 0;
            byte[] LNewBuffer = new byte[LNewLength];
            if (DataSize > 0 && LOldBuffer != null)
            {
                int LCopyLength;
                if ((LCopyLength = LOldBuffer.Length) > DataSize) LCopyLength = DataSize;
                if (LCopyLength > 0) System.Array.Copy(LOldBuffer, LNewBuffer, LCopyLength);
            }
            Buffer = LNewBuffer;

            // DataSize is replaced by the byte count GetData actually read, so PutData writes
            // exactly that many bytes.
            DataSize = Registry.GetData(Name, Buffer, (uint)DataSize, ref DataType);
            // LCurKey is Source here. The inner finally switches back to it, and the outer finally
            // then restores the caller's key.
            uint LCurKey = Registry.CurrentKey;
            Registry.SetCurrentKey(Dest);
            try
            {
                Registry.PutData(Name, Buffer, DataSize, DataType);
            }
            finally
            {
                Registry.SetCurrentKey(LCurKey);
            }
        }
    }
    finally
    {
        Registry.SetCurrentKey(OldCurKey);
    }
}

    /// <summary>
    /// Copies the value with an empty name first, then every value that RegEnumValue lists on
    /// Source, into Dest. GetKeyInfo reads Source's counts because Source is made current first.
    /// </summary>
    private static void CopyValues
(
    [In] TRegistry Registry,
    [HKEY] uint Source,
    [HKEY] uint Dest
)
{
    uint OldCurKey = Registry.CurrentKey;
    Registry.SetCurrentKey(Source);
    StringBuilder Name;
    try
    {
        TRegKeyInfo Info = default;
        if (Registry.GetKeyInfo(ref Info))
        {
            CopyValue(Registry, Source, Dest, "");
            Name = new StringBuilder((int)(Info.MaxValueLen + 1));
            // The loop walks indices 0 through NumValues-1. LEnd is raised by one to serve as the
            // exclusive end. With NumValues 0, LEnd is -1 and the loop is skipped.
            int LEnd = (int)(Info.NumValues - 1);
            int LIndex = 0;
            if (LEnd >= LIndex )
            {
                LEnd++;
                do
                {
                    // Len is in/out and is reset to the full capacity of Name before each
                    // enumeration call.
                    uint Len = (uint)Name.Capacity;
                    // Indices that fail to enumerate are skipped without raising an error.
                    if (Borland.Vcl.Windows.Unit.RegEnumValue(Source, (uint)LIndex, Name, ref Len, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero) == 0)
                        CopyValue(Registry, Source, Dest, Name.ToString());
                    LIndex++;
                }
                while (LIndex != LEnd);
            }
        }
    }
    finally
    {
        Registry.SetCurrentKey(OldCurKey);
    }
}

    /// <summary>
    /// Recursively copies every subkey of Source, with all its values and descendants, under Dest.
    /// Each child is opened by name relative to Source, created and reopened relative to Dest,
    /// filled, and recursed into. Both child handles are closed in finally blocks.
    /// </summary>
    private static void CopyKeys
(
    [In] TRegistry Registry,
    [HKEY] uint Source,
    [HKEY] uint Dest
)
{
    TRegKeyInfo Info = default;
    StringBuilder Name;
    uint DestKey, LKey, Len;
    uint OldCurKey = Registry.CurrentKey;
    Registry.SetCurrentKey(Source);
    try
    {
        if (Registry.GetKeyInfo(ref Info))
        {
            Name = new StringBuilder((int)(Info.MaxSubKeyLen + 1));
            int LEnd = (int)(Info.NumSubKeys - 1);
            int LIndex = 0;
            if (LEnd >= LIndex )
            {
                LEnd++;
                do
                {
                    // Len is reset each time because RegEnumKeyEx overwrites it with the length of
                    // the name just read.
                    Len = Info.MaxSubKeyLen + 1;
                    if (Borland.Vcl.Windows.Unit.RegEnumKeyEx(Source, (uint)LIndex, Name, ref Len, IntPtr.Zero, null, IntPtr.Zero, IntPtr.Zero) == 0)
                    {
                        // Source is still current here, so GetKey opens the child relative to
                        // Source.
                        LKey = Registry.GetKey(Name.ToString());
                        if (LKey != 0)
                        {
                            try
                            {
                                uint LCurKey = Registry.CurrentKey;
                                // Dest becomes current so that CreateKey and GetKey act under the
                                // destination parent. LCurKey (Source) is restored afterwards for
                                // the next enumeration step.
                                Registry.SetCurrentKey(Dest);
                                try
                                {
                                    Registry.CreateKey(Name.ToString());
                                    DestKey = Registry.GetKey(Name.ToString());
                                    try
                                    {
                                        CopyValues(Registry, LKey, DestKey);
                                        CopyKeys(Registry, LKey, DestKey);
                                    }
                                    finally
                                    {
                                        Borland.Vcl.Windows.Unit.RegCloseKey(DestKey);
                                    }
                                }
                                finally
                                {
                                    Registry.SetCurrentKey(LCurKey);
                                }
                            }
                            finally
                            {
                                Borland.Vcl.Windows.Unit.RegCloseKey(LKey);
                            }
                        }
                    }
                    LIndex++;
                }
                while (LIndex != LEnd);
            }
        }
    }
    finally
    {
        Registry.SetCurrentKey(OldCurKey);
    }
}

        /// <summary>
        /// Deletes Name from the current key and returns true on success.
        /// </summary>
        public bool DeleteValue([In] string Name) => Borland.Vcl.Windows.Unit.RegDeleteValue(CurrentKey, Name) == 0;

        /// <summary>
        /// Passes no data buffer, so only the size and type are queried. Value.DataSize is both
        /// input and output and starts at 0 for callers that pass a default struct.
        /// </summary>
        public bool GetDataInfo([In] string ValueName, ref TRegDataInfo Value)
        {
            bool Result;
            uint RegType;
            Result = Borland.Vcl.Windows.Unit.RegQueryValueEx(CurrentKey, ValueName, IntPtr.Zero, out RegType, IntPtr.Zero, ref Value.DataSize) == 0;
            Value.RegData = Unit.FromRegTypeCode((int)RegType);
            return Result;
        }

        /// <summary>
        /// Returns -1 when the value cannot be queried, so callers test for a positive size before
        /// allocating a buffer.
        /// </summary>
        public int GetDataSize([In] string ValueName)
        {
            TRegDataInfo Info = default;
            if (GetDataInfo(ValueName, ref Info))
                return (int)Info.DataSize;
            else return -1;
        }

        /// <summary>
        /// Returns rdUnknown when the value cannot be queried.
        /// </summary>
        public TRegDataType GetDataType([In] string ValueName)
        {
            TRegDataInfo Info = default;
            if (GetDataInfo(ValueName, ref Info))
                return Info.RegData;
            else return TRegDataType.rdUnknown;
        }

        /// <summary>
        /// Fills subkey and value counts, maximum name and data lengths, and the last-write time of
        /// the current key.
        /// </summary>
        public bool GetKeyInfo(ref TRegKeyInfo Value)
        {
            bool Result = (Borland.Vcl.Windows.Unit.RegQueryInfoKey(CurrentKey, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, ref Value.NumSubKeys, ref Value.MaxSubKeyLen, IntPtr.Zero, out Value.NumValues, out Value.MaxValueLen, out Value.MaxDataLen, IntPtr.Zero, out Value.FileTime) == 0);
            // Under a FarEast locale with Win32Platform equal to 2, both maximum name lengths are
            // doubled. For example, a reported MaxSubKeyLen of 10 becomes 20, and callers then
            // allocate 21 characters.
            if (Borland.Vcl.SysUtils.Unit.SysLocale.FarEast && Borland.Vcl.SysUtils.Unit.Win32Platform == 2)
            {
                Value.MaxSubKeyLen = Value.MaxSubKeyLen * 2;
                Value.MaxValueLen = Value.MaxValueLen * 2;
            }
            return Result;
        }

        /// <summary>
        /// Replaces Strings' contents with the names of the current key's subkeys in enumeration
        /// order. Strings is cleared even when the key info cannot be read.
        /// </summary>
        public void GetKeyNames(TStrings Strings)
        {
            Strings.Clear();
            StringBuilder Name;
            uint Len;
            TRegKeyInfo Info = default;
            if (this.GetKeyInfo(ref Info))
            {
                Name = new StringBuilder((int)(Info.MaxSubKeyLen + 1));
                int LEnd = (int)(Info.NumSubKeys - 1);
                int LIndex = 0;
                if (LEnd >= LIndex )
                {
                    LEnd++;
                    do
                    {
                        // Len is in/out and is reset to Name's capacity before each RegEnumKeyEx
                        // call.
                        Len = (uint)Name.Capacity;
                        Borland.Vcl.Windows.Unit.RegEnumKeyEx(CurrentKey, (uint)LIndex, Name, ref Len, IntPtr.Zero, null, IntPtr.Zero, IntPtr.Zero);
                        Strings.Add(Name.ToString());
                        LIndex++;
                    }
                    while (LIndex != LEnd);
                }
            }
        }

        /// <summary>
        /// Replaces Strings' contents with the value names of the current key in enumeration order,
        /// using the same reset-length enumeration pattern as GetKeyNames.
        /// </summary>
        public void GetValueNames(TStrings Strings)
        {
            Strings.Clear();
            StringBuilder Name;
            uint Len;
            TRegKeyInfo Info = default;
            if (GetKeyInfo(ref Info))
            {
                Name = new StringBuilder((int)(Info.MaxValueLen + 1));
                int LEnd = (int)(Info.NumValues - 1);
                int LIndex = 0;
                if (LEnd >= LIndex )
                {
                    LEnd++;
                    do
                    {
                        Len = (uint)Name.Capacity;
                        Borland.Vcl.Windows.Unit.RegEnumValue(CurrentKey, (uint)LIndex, Name, ref Len, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                        Strings.Add(Name.ToString());
                        LIndex++;
                    }
                    while (LIndex != LEnd);
                }
            }
        }
    /// <summary>
    /// False both when the key info cannot be read and when the subkey count is zero.
    /// </summary>
    public bool HasSubKeys()
    {
        TRegKeyInfo Info = default;
        int LRes;
        if (! this.GetKeyInfo(ref Info) || Info.NumSubKeys <= 0)
          LRes = 0; else LRes = 1;
        return LRes == 1;
    }

        /// <summary>
        /// Probes Key by opening it under a temporary access mask and closing the handle at once.
        /// The finally block restores the caller's mask even if GetKey throws.
        /// </summary>
        public bool KeyExists([In] string Key)
        {
            uint TempKey, OldAccess = access;
            try
            {
                access = 0x00020009u;
                TempKey = GetKey(Key);
                if (TempKey != 0)
                    Borland.Vcl.Windows.Unit.RegCloseKey(TempKey);
                return TempKey != 0;
            }
            finally
            {
                access = OldAccess;
            }
        }

        /// <summary>
        /// Always loads relative to RootKey, never the current key. Unit.IsRootedKey only decides
        /// whether the first character is dropped.
        /// </summary>
        public bool LoadKey([In] string Key, [In] string FileName)
        {
            string LKey = Key;
            if (!Unit.IsRootedKey(LKey))
                Borland.Delphi.System.Unit.Delete(ref LKey, 1, 1);
            return Borland.Vcl.Windows.Unit.RegLoadKey(RootKey, LKey, FileName) == 0;
        }

        /// <summary>
        /// Runs only when OldName exists and NewName does not. It creates NewName, copies OldName's
        /// values and then its subtree into it, and deletes OldName when Delete is set. Both
        /// handles are closed in finally blocks.
        /// </summary>
        public void MoveKey([In] string OldName, [In] string NewName, bool Delete)
        {
            if (KeyExists(OldName) && !KeyExists(NewName))
            {
                uint OldKey = GetKey(OldName);
                if (OldKey != 0)
                {
                    try
                    {
                        CreateKey(NewName);
                        uint NewKey = GetKey(NewName);
                        if (NewKey != 0)
                        {
                            try
                            {
                                CopyValues(this, OldKey, NewKey);
                                CopyKeys(this, OldKey, NewKey);
                                if (Delete)
                                    DeleteKey(OldName);
                            }
                            finally
                            {
                                Borland.Vcl.Windows.Unit.RegCloseKey(NewKey);
                            }
                        }
                    }
                    finally
                    {
                        Borland.Vcl.Windows.Unit.RegCloseKey(OldKey);
                    }
                }
            }
        }

        /// <summary>
        /// Opens Key, or creates it when CanCreate is set, and makes it the current key. An empty
        /// path is always opened, never created. Both paths use the current Access mask.
        /// </summary>
        public bool OpenKey([In] string Key, bool CanCreate)
        {
            bool Relative, Result;
            string LKey = Key;
            Relative = Unit.IsRootedKey(LKey);
            if (!Relative)
                Borland.Delphi.System.Unit.Delete(ref LKey, 1, 1);
            uint LHandle = 0;
            if (!CanCreate || Borland.Delphi.System.Unit.CompareStrings(LKey, "") == 0)
                Result = Borland.Vcl.Windows.Unit.RegOpenKeyEx(GetBaseKey(Relative), LKey, 0, access, out LHandle) == 0;
            else
            {
                uint Dummy;
                Result = Borland.Vcl.Windows.Unit.RegCreateKeyEx(GetBaseKey(Relative), LKey, 0, IntPtr.Zero, 0u, access, IntPtr.Zero, out LHandle, out Dummy) == 0;
            }
            if (Result)
            {
                // The path is extended before ChangeKey runs, because ChangeKey's CloseKey clears
                // CurrentPath. For example, with CurrentPath "Software" and Key "App", the new
                // path is "Software\App".
                if (CurrentKey != 0 & Relative)
                    LKey = CurrentPath + @"\" + LKey;
                // The new key was opened relative to the old current key before ChangeKey closes
                // that old key, so the order of these steps matters.
                ChangeKey(LHandle, LKey);
            }
            return Result;
        }

        /// <summary>
        /// Tries three successively narrower access masks and keeps the first one that opens. That
        /// mask is written to Access and stays in force for later GetKey and OpenKey calls.
        /// </summary>
        public bool OpenKeyReadOnly([In] string Key)
        {
            bool Relative, Result;
            string LKey = Key;
            Relative = Unit.IsRootedKey(LKey);
            if (!Relative)
                Borland.Delphi.System.Unit.Delete(ref LKey, 1, 1);
            uint LHandle = 0;
            Result = Borland.Vcl.Windows.Unit.RegOpenKeyEx(GetBaseKey(Relative), LKey, 0, (uint)(0x00020019), out LHandle) == 0;
            if (Result)
            {
                access = (uint)(0x00020019);
                if (CurrentKey != 0 & Relative)
                    LKey = CurrentPath + @"\" + LKey;
                ChangeKey(LHandle, LKey);
            }
            else
            {
                Result = Borland.Vcl.Windows.Unit.RegOpenKeyEx(GetBaseKey(Relative), LKey, 0, 0x00020009u, out LHandle) == 0;
                if (Result)
                {
                    access = 0x00020009u;
                    if (CurrentKey != 0 & Relative)
                        LKey = CurrentPath + @"\" + LKey;
                    ChangeKey(LHandle, LKey);
                }
                else
                {
                    // Last fallback. If this open fails too, Access and the current key are left
                    // unchanged and false is returned.
                    Result = Borland.Vcl.Windows.Unit.RegOpenKeyEx(GetBaseKey(Relative), LKey, 0, 1u, out LHandle) == 0;
                    if (Result)
                    {
                        access = 1u;
                        if (CurrentKey != 0 & Relative)
                            LKey = CurrentPath + @"\" + LKey;
                        ChangeKey(LHandle, LKey);
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Reads 8 bytes into a fresh buffer and converts them with Currency.FromBytes, the
        /// counterpart of WriteCurrency's ToBytes.
        /// </summary>
        public Borland.Delphi.System.Currency ReadCurrency([In] string Name)
        {
            int OriginalDataSize;
            Borland.Delphi.System.Currency Result;
            byte[] Buffer = default;
            TRegDataType RegData = default;
            byte[] LOldBuffer = Buffer;
            byte[] LNewBuffer = new byte[8];
            if (LOldBuffer != null)
            {
                int LCopyLength;
                if ((LCopyLength = LOldBuffer.Length) > 8) LCopyLength = 8;
                if (LCopyLength > 0) System.Array.Copy(LOldBuffer, LNewBuffer, LCopyLength);
            }
            Buffer = LNewBuffer;
            // The value must be binary and exactly 8 bytes long; otherwise Unit.ThrowInvalidRegType(Name) runs after
            // the read.
            OriginalDataSize = GetData(Name, Buffer, 8, ref RegData);
            Result = Borland.Delphi.System.Currency.FromBytes(Buffer);
            if (RegData != TRegDataType.rdBinary || OriginalDataSize != 8)
                Unit.ThrowInvalidRegType(Name);
            return Result;
        }

        /// <summary>
        /// Returns the stored size, or 0 when the value cannot be queried. For example, a 12-byte
        /// binary value with BufSize 16 reads 12 bytes and returns 12. If BufSize were 8,
        /// ThrowInvalidRegType would be called instead.
        /// </summary>
        public int ReadBinaryData([In] string Name, byte[] Buffer, int BufSize)
        {
            TRegDataInfo Info = default;
            int Result;
            if (GetDataInfo(Name, ref Info))
            {
                Result = (int)Info.DataSize;
                TRegDataType RegData = Info.RegData;
                if ((RegData == TRegDataType.rdBinary || RegData == TRegDataType.rdUnknown) && Result <= BufSize)
                    GetData(Name, Buffer, (uint)Result, ref RegData);
                else
                    Unit.ThrowInvalidRegType(Name);
            }
            else
                Result = 0;
            return Result;
        }

        /// <summary>
        /// Any nonzero stored integer reads as true.
        /// </summary>
        public bool ReadBool([In] string Name) => ReadInteger(Name) != 0;

        public Borland.Delphi.System.TDateTime ReadDate([In] string Name) => ReadDateTime(Name);

        /// <summary>
        /// Date and time values are stored as 8-byte binary doubles, so they share ReadFloat's type
        /// and size checks.
        /// </summary>
        public Borland.Delphi.System.TDateTime ReadDateTime([In] string Name) => (Borland.Delphi.System.TDateTime)ReadFloat(Name);

        public double ReadFloat([In] string Name)
        {
            int OriginalDataSize;
            double Result;
            byte[] Buffer = default;
            TRegDataType RegData = default;
            byte[] LOldBuffer = Buffer;
            byte[] LNewBuffer = new byte[8];
            if (LOldBuffer != null)
            {
                int LCopyLength;
                if ((LCopyLength = LOldBuffer.Length) > 8) LCopyLength = 8;
                if (LCopyLength > 0) System.Array.Copy(LOldBuffer, LNewBuffer, LCopyLength);
            }
            Buffer = LNewBuffer;
            OriginalDataSize = GetData(Name, Buffer, 8, ref RegData);
            Result = BitConverter.ToDouble(Buffer, 0);
            if (RegData != TRegDataType.rdBinary || OriginalDataSize != 8)
                Unit.ThrowInvalidRegType(Name);
            return Result;
        }

        /// <summary>
        /// Reads 4 bytes with BitConverter.ToInt32. Only the type is checked, not the byte count
        /// that GetData returns.
        /// </summary>
        public int ReadInteger([In] string Name)
        {
            int Result;
            byte[] Buffer = default;
            TRegDataType RegData = default;
            byte[] LOldBuffer = Buffer;
            byte[] LNewBuffer = new byte[4];
            if (LOldBuffer != null)
            {
                int LCopyLength;
                if ((LCopyLength = LOldBuffer.Length) > 4) LCopyLength = 4;
                if (LCopyLength > 0) System.Array.Copy(LOldBuffer, LNewBuffer, LCopyLength);
            }
            Buffer = LNewBuffer;
            GetData(Name, Buffer, 4, ref RegData);
            Result = BitConverter.ToInt32(Buffer, 0);
            if (RegData != TRegDataType.rdInteger)
                Unit.ThrowInvalidRegType(Name);
            return Result;
        }

        /// <summary>
        /// Sizes the buffer from GetDataSize, reads the value, and drops its final byte before
        /// converting with PlatformStringOf. For example, a 6-byte value yields 5 bytes of text. A
        /// missing or empty value returns an empty string.
        /// </summary>
        public string ReadString([In] string Name)
        {
            int DataSize;
            string Result = default;
            TRegDataType RegData = default;
            DataSize = GetDataSize(Name);
            if (DataSize > 0)
            {
                byte[] Buffer = default;
                byte[] LOldBuffer = Buffer;
                byte[] LNewBuffer = new byte[DataSize];
                if (DataSize > 0 && LOldBuffer != null)
                {
                    int LCopyLength;
                    if ((LCopyLength = LOldBuffer.Length) > DataSize) LCopyLength = DataSize;
                    if (LCopyLength > 0) System.Array.Copy(LOldBuffer, LNewBuffer, LCopyLength);
                }
                Buffer = LNewBuffer;
                GetData(Name, Buffer, (uint)DataSize, ref RegData);
                if (RegData == TRegDataType.rdString || RegData == TRegDataType.rdExpandString)
                {
                    byte[] LFullBuffer = Buffer;
                    byte[] LTrimmedBuffer = new byte[DataSize - 1];
                    if (DataSize - 1 > 0 && LFullBuffer != null)
                    {
                        int LCopyLength;
                        if ((LCopyLength = LFullBuffer.Length) > DataSize - 1) LCopyLength = DataSize - 1;
                        if (LCopyLength > 0) System.Array.Copy(LFullBuffer, LTrimmedBuffer, LCopyLength);
                    }
                    Buffer = LTrimmedBuffer;
                    Result = Borland.Delphi.System.Unit.PlatformStringOf(Buffer);
                }
                else
                    Unit.ThrowInvalidRegType(Name);
            }
            else
                Result = "";
            return Result;
        }

        public Borland.Delphi.System.TDateTime ReadTime([In] string Name) => ReadDateTime(Name);

        /// <summary>
        /// Connects to the registry named by UNCName for the current RootKey. On success the
        /// returned handle becomes RootKey, which closes any open key. rootConnected is set
        /// afterwards so a later root change closes this handle.
        /// </summary>
        public bool RegistryConnect([In] string UNCName)
        {
            bool Result;
            uint TempKey;
            Result = Borland.Vcl.Windows.Unit.RegConnectRegistry(UNCName, RootKey, out TempKey) == 0;
            if (Result)
            {
                RootKey = TempKey;
                rootConnected = true;
            }
            return Result;
        }

        /// <summary>
        /// Runs only when OldName exists and NewName does not. The data and type are copied byte
        /// for byte. OldName is deleted before NewName is written. A zero-length value is left
        /// unrenamed.
        /// </summary>
        public void RenameValue([In] string OldName, [In] string NewName)
        {
            int DataSize;
            TRegDataType RegData = default;
            byte[] Buffer = default;
            if (ValueExists(OldName) && !ValueExists(NewName))
            {
                DataSize = this.GetDataSize(OldName);
                if (DataSize > 0)
                {
                    byte[] LOldBuffer = Buffer;
                    byte[] LNewBuffer = new byte[DataSize];
                    if (DataSize > 0 && LOldBuffer != null)
                    {
                        int LCopyLength;
                        if ((LCopyLength = LOldBuffer.Length) > DataSize) LCopyLength = DataSize;
                        if (LCopyLength > 0) System.Array.Copy(LOldBuffer, LNewBuffer, LCopyLength);
                    }
                    Buffer = LNewBuffer;
                    DataSize = GetData(OldName, Buffer, (uint)DataSize, ref RegData);
                    DeleteValue(OldName);
                    PutData(NewName, Buffer, DataSize, RegData);
                }
            }
        }

        /// <summary>
        /// Resolves Key the same way as OpenKey and hands both file names to RegReplaceKey.
        /// </summary>
        public bool ReplaceKey([In] string Key, [In] string FileName, [In] string BackUpFileName)
        {
            bool Relative;
            string LKey = Key;
            Relative = Unit.IsRootedKey(LKey);
            if (!Relative)
                Borland.Delphi.System.Unit.Delete(ref LKey, 1, 1);
            return Borland.Vcl.Windows.Unit.RegReplaceKey(GetBaseKey(Relative), LKey, FileName, BackUpFileName) == 0;
        }

        /// <summary>
        /// Opens Key with the current Access mask, restores the file into it, and closes the
        /// handle. Returns false when the key cannot be opened.
        /// </summary>
        public bool RestoreKey([In] string Key, [In] string FileName)
        {
            uint TempKey;
            bool Result = false;
            TempKey = GetKey(Key);
            if (TempKey != 0)
            {
                try
                {
                    Result = Borland.Vcl.Windows.Unit.RegRestoreKey(TempKey, FileName, 0) == 0;
                }
                finally
                {
                    Borland.Vcl.Windows.Unit.RegCloseKey(TempKey);
                }
            }
            return Result;
        }

        /// <summary>
        /// Saves Key and its subtree to FileName through a temporary handle opened with the current
        /// Access mask. Returns false when the key cannot be opened.
        /// </summary>
        public bool SaveKey([In] string Key, [In] string FileName)
        {
            uint TempKey;
            bool Result = false;
            TempKey = GetKey(Key);
            if (TempKey != 0)
            {
                try
                {
                    Result = Borland.Vcl.Windows.Unit.RegSaveKey(TempKey, FileName, IntPtr.Zero) == 0;
                }
                finally
                {
                    Borland.Vcl.Windows.Unit.RegCloseKey(TempKey);
                }
            }
            return Result;
        }

        /// <summary>
        /// Like LoadKey, always acts relative to RootKey.
        /// </summary>
        public bool UnLoadKey([In] string Key)
        {
            string LKey = Key;
            if (!Unit.IsRootedKey(LKey))
                Borland.Delphi.System.Unit.Delete(ref LKey, 1, 1);
            return Borland.Vcl.Windows.Unit.RegUnLoadKey(RootKey, LKey) == 0;
        }


        /// <summary>
        /// True exactly when the value's size and type can be queried on the current key.
        /// </summary>
        public bool ValueExists([In] string Name)
        {
            TRegDataInfo Info = default;
            return GetDataInfo(Name, ref Info);
        }

        /// <summary>
        /// Stores 8 binary bytes, which ReadCurrency expects back as exactly 8 bytes of type
        /// rdBinary.
        /// </summary>
        public void WriteCurrency([In] string Name, Borland.Delphi.System.Currency Value) => PutData(Name, Borland.Delphi.System.Currency.ToBytes(Value), 8, TRegDataType.rdBinary);

        public void WriteBinaryData([In] string Name, byte[] Buffer, int BufSize) => PutData(Name, Buffer, BufSize, TRegDataType.rdBinary);

        /// <summary>
        /// Stores 1 or 0 as a 4-byte integer. ReadBool treats any nonzero value as true.
        /// </summary>
        public void WriteBool([In] string Name, bool Value) => WriteInteger(Name, (sbyte)(Value ? 1 : 0));

        public void WriteDate([In] string Name, Borland.Delphi.System.TDateTime Value) => WriteDateTime(Name, Value);

        public void WriteDateTime([In] string Name, Borland.Delphi.System.TDateTime Value) => WriteFloat(Name, (double)Value);

        /// <summary>
        /// Stores the double as 8 binary bytes, matching the size and type checks in ReadFloat.
        /// </summary>
        public void WriteFloat([In] string Name, double Value) => PutData(Name, BitConverter.GetBytes(Value), 8, TRegDataType.rdBinary);

        public void WriteInteger([In] string Name, int Value) => PutData(Name, BitConverter.GetBytes(Value), 4, TRegDataType.rdInteger);

        /// <summary>
        /// A null byte array from PlatformBytesOf is written with size 0.
        /// </summary>
        public void WriteString([In] string Name, [In] string Value)
        {
            byte[] Bytes;
            Bytes = Borland.Delphi.System.Unit.PlatformBytesOf(Value);
            PutData(Name, Bytes, Bytes != null ? Bytes.Length : 0, TRegDataType.rdString);
        }

        public void WriteExpandString([In] string Name, [In] string Value)
        {
            byte[] Bytes;
            Bytes = Borland.Delphi.System.Unit.PlatformBytesOf(Value);
            PutData(Name, Bytes, Bytes != null ? Bytes.Length : 0, TRegDataType.rdExpandString);
        }

        public void WriteTime([In] string Name, Borland.Delphi.System.TDateTime Value) => WriteDateTime(Name, Value);

        /// <summary>
        /// The handle held in keyHandle. 0 means no key is open.
        /// </summary>
        [BrowsableAttribute(false)]
        public uint CurrentKey
        {
            [return: HKEY]
            get => this.GetHandle();
        }

        [BrowsableAttribute(false)]
        public string CurrentPath
        {
            get => currentPath;
        }

        [BrowsableAttribute(false)]
        public bool LazyWrite
        {
            get => this.GetLazyWrite();
            set => this.SetLazyWrite(value);
        }

        [BrowsableAttribute(false)]
        public uint RootKey
        {
            [return: HKEY]
            get => rootKey;
            [param: HKEY]
            set => this.SetRootKey(value);
        }

        [BrowsableAttribute(false)]
        public uint Access
        {
            get => access;
            set => access = value;
        }

        /// <summary>
        /// Class reference for TRegistry. Its CreateInstance overloads mirror the two constructors,
        /// and Instance is created once by the static constructor.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class RegistryMetaclass : ClassReference
        {
            public RegistryMetaclass()
            {
                FInstanceTypeHandle = typeof(TRegistry).TypeHandle;
            }

            static RegistryMetaclass() => Instance = new RegistryMetaclass();

            public static RegistryMetaclass Instance;
            
            public virtual object CreateInstance() => new TRegistry();

            public virtual object CreateInstance(uint AAccess) => new TRegistry(AAccess);
        }

        #region TObject
        /// <summary>
        /// These TObject-style members forward to TObjectHelper, passing this instance or the
        /// metaclass.
        /// </summary>
        public void Free() => TObjectHelper.Free(this);

        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);

        public static string ClassName(RegistryMetaclass Self) => TObjectHelper.ClassName(Self);

        public static bool ClassNameIs(RegistryMetaclass Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);

        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(RegistryMetaclass Self) => TObjectHelper.ClassParent(Self);

        public static Type ClassInfo(RegistryMetaclass Self) => TObjectHelper.ClassInfo(Self);

        public static bool InheritsFrom(RegistryMetaclass Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);

        public static System.Reflection.MemberInfo MethodAddress(RegistryMetaclass Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);

        public static string MethodName(RegistryMetaclass Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);

        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
        #endregion
    }
}
