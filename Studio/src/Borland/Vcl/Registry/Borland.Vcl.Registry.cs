/*
 * Translates between TRegDataType values and integer type codes and raises an ERegistryException
 * when a value has the wrong type. The static constructor fills a two-entry string table, then
 * forces the system, Windows, classes, SysUtils, IniFiles and RTLConsts units to initialize before
 * an empty hook.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.RTLConsts;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.Windows;
using Borland.Vcl.IniFiles;

namespace Borland.Vcl.Registry
{
	public class Unit
	{
		/// <summary>
		/// Holds "0" at index 0 and "1" at index 1, and is filled before any dependency unit is
		/// initialized.
		/// </summary>
		internal static readonly String[] RegistryBooleanStrings;
		static Unit()
		{
			RegistryBooleanStrings = new String[2] { "0", "1" };
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.IniFiles.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.RTLConsts.Unit).TypeHandle);
			InitializeRegistry();
		}
		/// <summary>
		/// Loads the format string stored under the RTLConsts key SInvalidRegType and formats it
		/// with value as its only argument. It then throws the ERegistryException built through the
		/// metaclass instance, so it never returns normally.
		/// </summary>
		internal static void ThrowInvalidRegType([System.Runtime.InteropServices.In] String value)
		{
			Borland.Vcl.Registry.ERegistryException.ERegistryExceptionMetaclass metaclass = ERegistryException.ERegistryExceptionMetaclass.Instance;
			String format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidRegType");
			Object[] args = new Object[1] { value };
			throw Borland.Vcl.Registry.ERegistryException.CreateFmt(metaclass, format, args);
		}
		/// <summary>
		/// Returns false only when key is non-empty and its first character is code 92, a
		/// backslash; an empty key, or one starting with any other character, gives true.
		/// </summary>
		internal static bool IsRootedKey([System.Runtime.InteropServices.In] String key)
		{
			return (Borland.Delphi.System.Unit.CompareStrings(key, "") != 0 && key[0] == 92) ? false : true;
		}
		/// <summary>
		/// Maps the four known kinds to codes 1 to 4, with rdBinary as 3 and rdInteger as 4; every
		/// other value, rdUnknown included, gives 0.
		/// </summary>
		internal static int ToRegTypeCode(Borland.Vcl.Registry.TRegDataType dataType)
		{
			switch (dataType) {
				case Borland.Vcl.Registry.TRegDataType.rdString:
					return 1;
				case Borland.Vcl.Registry.TRegDataType.rdExpandString:
					return 2;
				case Borland.Vcl.Registry.TRegDataType.rdInteger:
					return 4;
				case Borland.Vcl.Registry.TRegDataType.rdBinary:
					return 3;
			}
			return 0;
		}
		/// <summary>
		/// Reverses ToRegTypeCode for codes 1 to 4, so rdBinary goes to 3 and back to rdBinary; 0
		/// or any other code, such as 7, gives rdUnknown.
		/// </summary>
		internal static Borland.Vcl.Registry.TRegDataType FromRegTypeCode(int code)
		{
			if (code == 1) return Borland.Vcl.Registry.TRegDataType.rdString;
			else if (code == 2) return Borland.Vcl.Registry.TRegDataType.rdExpandString;
			else if (code == 4) return Borland.Vcl.Registry.TRegDataType.rdInteger;
			else if (code == 3) return Borland.Vcl.Registry.TRegDataType.rdBinary;
			else return Borland.Vcl.Registry.TRegDataType.rdUnknown;
		}
		public static void InitializeRegistry()
		{
		}
	}
}
