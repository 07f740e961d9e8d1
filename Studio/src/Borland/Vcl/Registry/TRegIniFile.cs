/*
 * Gives INI-style Section/Ident/Value access on top of the registry: each section is a subkey
 * under the current key and each ident is a named value in it. Every per-section method follows
 * the same steps. It gets a handle to the section with GetKey and makes it current, then calls the
 * inherited single-key read, write or delete. Afterwards it restores the previous current key and
 * closes the section handle. Write methods call CreateKey first so the section exists. The nested
 * factory builds instances through the same constructors.
 */
using System.Runtime.InteropServices;

namespace Borland.Vcl.Registry
{

  public class TRegIniFile
        : TRegistry
  {

    /// <summary>
    /// Holds the name given to the file-name constructors, and is exposed through FileName; the
    /// other constructors leave it null.
    /// </summary>
    internal string IniFileName;

    public TRegIniFile([In] string FileName)
        : this(FileName,983103)
    {
    }

      public TRegIniFile([In] string FileName,uint AAccess)
          : base(AAccess)
      {
          IniFileName = FileName;
          // The key named by FileName becomes the base that sections hang under, and the true
          // argument lets TRegistry's OpenKey create it if it is missing.
          OpenKey(FileName, true);
      }

      public TRegIniFile()
      {
      }

      public TRegIniFile(uint AAccess)
          : base(AAccess)
      {
      }

      public string ReadString([In] string Section, [In] string Ident, [In] string Default)
    {
      uint LSectionKey;

      string tmpValue;
      tmpValue = Default;
      // A zero handle means the section could not be opened, so the default comes back without
      // touching the registry.
      LSectionKey = GetKey(Section);
      if ( LSectionKey != 0 )
      {
        try
        {
          uint TempKey;
          TempKey = CurrentKey;
          // The section is made current only for the inner read, because the one-argument
          // ReadString and ValueExists act on the current key.
          SetCurrentKey(LSectionKey);
          try
          {
            if ( ValueExists(Ident) )
              tmpValue = ReadString(Ident);
          }
          finally
          {
            // The previous key is restored before the outer finally closes the section handle, so
            // CurrentKey is never left pointing at a closed handle, even when the read throws.
            SetCurrentKey(TempKey);
          }
        }
        finally
        {
          Borland.Vcl.Windows.Unit.RegCloseKey(LSectionKey);
        }
      }
      return tmpValue;
    }

    public int ReadInteger([In] string Section, [In] string Ident, int Default)
    {
      uint LSectionKey;
      string S;
        int result;

      result = Default;
      LSectionKey = GetKey(Section);
      if ( LSectionKey != 0 )
      {
        try
        {
          uint TempKey;
          TempKey = CurrentKey;
          SetCurrentKey(LSectionKey);
          try
          {
            if ( ValueExists(Ident) )
            {
              S = ReadString(Ident);
              // StrToIntDef falls back to Default for text that is not an integer, so a stored
              // "abc" yields Default while "42" yields 42.
              result = Borland.Vcl.SysUtils.Unit.StrToIntDef(S, Default);
            }
          }
          finally
          {
            SetCurrentKey(TempKey);
          }
        }
        finally
        {
          Borland.Vcl.Windows.Unit.RegCloseKey(LSectionKey);
        }
      }
      return result;
    }

    public void WriteInteger([In] string Section, [In] string Ident, int Value)
    {
      uint LSectionKey;
      // Creating the section first means a missing section is added rather than skipped. The value
      // is then stored as decimal text that ReadInteger parses back.
      CreateKey(Section);
      LSectionKey = GetKey(Section);
      if ( LSectionKey != 0 )
      {
        try
        {
          uint TempKey;
          TempKey = CurrentKey;
          SetCurrentKey(LSectionKey);
          try
          {
            WriteString(Ident, Vcl.SysUtils.Unit.IntToStr(Value));
          }
          finally
          {
            SetCurrentKey(TempKey);
          }
        }
        finally
        {
          Borland.Vcl.Windows.Unit.RegCloseKey(LSectionKey);
        }
      }
    }

    public void WriteString([In] string Section, [In] string Ident, [In] string Value)
    {
      uint LSectionKey;

      CreateKey(Section);
      LSectionKey = GetKey(Section);
      if ( LSectionKey != 0 )
      {
        try
        {
          uint TempKey;
          TempKey = CurrentKey;
          SetCurrentKey(LSectionKey);
          try
          {
            // With two arguments this resolves to the inherited WriteString and acts on the
            // section key just made current, not on this three-argument method.
            WriteString(Ident, Value);
          }
          finally
          {
            SetCurrentKey(TempKey);
          }
        }
        finally
        {
          Borland.Vcl.Windows.Unit.RegCloseKey(LSectionKey);
        }
      }
    }

    public bool ReadBool([In] string Section, [In] string Ident, bool Default)
    {
      // Any non-zero integer reads as true. With Default true, a missing or non-numeric value
      // becomes 1 and so returns true.
      return (ReadInteger(Section, Ident, Default ? 1 : 0) != 0);
    }

    public void WriteBool([In] string Section, [In] string Ident, bool Value)
    {
      uint LSectionKey;
      CreateKey(Section);
      LSectionKey = GetKey(Section);
      if ( LSectionKey != 0 )
      {
        try
        {
          uint TempKey;
          TempKey = CurrentKey;
          SetCurrentKey(LSectionKey);
          try
          {
            // Booleans are written as the strings in Borland.Vcl.IniFiles.Unit.BooleanStrings, indexed 0 for false and 1 for true,
            // while ReadBool parses them back as integers.
            WriteString(Ident, Borland.Vcl.IniFiles.Unit.BooleanStrings[Value ? 1 : 0]);
          }
          finally
          {
            SetCurrentKey(TempKey);
          }
        }
        finally
        {
          Borland.Vcl.Windows.Unit.RegCloseKey(LSectionKey);
        }
      }
    }

    public void ReadSection([In] string Section, Borland.Vcl.Classes.TStrings Strings)
    {
      uint LSectionKey;

      LSectionKey = GetKey(Section);
      if ( LSectionKey != 0 )
      {
        try
        {
          uint TempKey;
          TempKey = CurrentKey;
          SetCurrentKey(LSectionKey);
          try
          {
            // Adds the value names of the section, which act as the idents, to Strings; a missing
            // section leaves Strings unchanged.
            GetValueNames( Strings);
          }
          finally
          {
            SetCurrentKey(TempKey);
          }
        }
        finally
        {
          Borland.Vcl.Windows.Unit.RegCloseKey(LSectionKey);
        }
      }
    }

    public void ReadSections(Borland.Vcl.Classes.TStrings Strings)
    {
      // Section names are the subkey names of the current key.
      GetKeyNames(Strings);
    }

    public void ReadSectionValues([In] string Section, Borland.Vcl.Classes.TStrings Strings)
    {
      int I, Last;
      Borland.Vcl.Classes.TStringList KeyList;

      KeyList = new Borland.Vcl.Classes.TStringList();
      ReadSection(Section, KeyList);
      Strings.BeginUpdate();
      try
      {
        Last = KeyList.Count - 1;
        I = 0;
        if ( Last >= I )
        {
          Last++;
          do
          {
            // Each value is read through the three-argument ReadString, which reopens the section
            // for every name. It is stored as a Name=Value entry in Strings.
            Strings.set_Values(KeyList.get_Strings(I), ReadString(Section, KeyList.get_Strings(I), ""));
            I++;
          }
          while ( I != Last );
        }
      }
      finally
      {
        Strings.EndUpdate();
      }
    }

    public void EraseSection([In] string Section)
    {
      // The one-argument call goes to the inherited DeleteKey and removes the whole section
      // subkey.
      DeleteKey(Section);
    }
    /// <summary>
    /// Despite its name, this removes only one value from a section; nothing happens if the section
    /// cannot be opened.
    /// </summary>
    public void DeleteKey([In] string Section, [In] string Ident)
    {
      uint LSectionKey;

      LSectionKey = GetKey(Section);
      if ( LSectionKey != 0 )
      {
        try
        {
          uint TempKey;
          TempKey = CurrentKey;
          SetCurrentKey(LSectionKey);
          try
          {
            DeleteValue(Ident);
          }
          finally
          {
            SetCurrentKey(TempKey);
          }
        }
        finally
        {
          Borland.Vcl.Windows.Unit.RegCloseKey(LSectionKey);
        }
      }
    }
    #region Properties
    [System.ComponentModel.Browsable(false)]
    public string FileName
    {
      get
      {
        return IniFileName;
      }
    }
    #endregion Properties

      static TRegIniFile()
      {
          // Runs the Unit class constructor first so Borland.Vcl.IniFiles.Unit.BooleanStrings is initialised before any instance
          // uses it.
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
      }

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class IniFileFactory
            : TRegistry.RegistryMetaclass
        {

            /// <summary>
            /// The single factory object, created by the static constructor below.
            /// </summary>
            public static IniFileFactory Instance7;

            public IniFileFactory()
            {
                base.FInstanceTypeHandle = typeof(TRegIniFile).TypeHandle;
                // Links this factory to the TRegistry factory as its parent class entry.
                base.FClassParent = TRegistry.RegistryMetaclass.Instance;
            }

            static IniFileFactory()
            {
                Instance7 = new IniFileFactory();
                // Makes sure TRegIniFile's static setup has run once the factory exists.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRegIniFile).TypeHandle);
            }

            /// <summary>
            /// Each CreateInstance overload maps to the TRegIniFile constructor with the same
            /// parameters.
            /// </summary>
            public virtual object CreateInstance([In] string FileName)
            {
                return new TRegIniFile(FileName);
            }

            public virtual object CreateInstance([In] string FileName, uint AAccess)
            {
                return new TRegIniFile(FileName, AAccess);
            }

            public override object CreateInstance()
            {
                return new TRegIniFile();
            }

            public override object CreateInstance(uint AAccess)
            {
                return new TRegIniFile(AAccess);
            }
        }

        
    }

}
