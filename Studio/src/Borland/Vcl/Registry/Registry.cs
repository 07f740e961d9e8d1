/*
 * Declares the registry key handle class, the registry exception type and the record structs that
 * carry registry key and value information, all over the Delphi runtime helpers. TRegKeyHandle and
 * ERegistryException each pair with a nested metaclass whose shared Instance stands for the class
 * itself, so class-level calls such as ClassName take that metaclass as Self and forward it to
 * TObjectHelper. Each type's static constructor forces the Unit class constructor to run first.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
using System;
using Borland.Delphi.System;
namespace Borland.Vcl.Registry {
using DWORD = System.UInt32;
using HKEY = Borland.Vcl.Windows.HKEY;
using FILETIME = Borland.Vcl.Windows._FILETIME;
using Borland.Vcl.Windows;
using Borland.Vcl.SysUtils;

/// <summary>
/// Holds a raw key handle as a uint plus a lazy-write flag. Neither property checks or converts its
/// value.
/// </summary>
public class TRegKeyHandle
{
	/// <summary>
	/// Handle : uint
	/// </summary>
	internal uint HandleValue;
	/// <summary>
	/// Hides the property from designer property grids, since a handle has no meaning at design
	/// time.
	/// </summary>
	[System.ComponentModel.BrowsableAttribute(false)]
	public uint Handle
	{
		// Marks the plain uint as an HKEY through the type-modifier attribute, without changing
		// what is stored.
		[return: Borland.Vcl.Windows.HKEY]
		get
        {
            return this.HandleValue;
        }
		[param: Borland.Vcl.Windows.HKEY]
		set
        {
            this.HandleValue = value;
        }
	}
	/// <summary>
	/// LazyWrite : bool
	/// </summary>
	internal bool LazyWriteEnabled;
	[System.ComponentModel.BrowsableAttribute(false)]
	public bool LazyWrite
	{
		get
        {
            return this.LazyWriteEnabled;
        }
		set
        {
            this.LazyWriteEnabled = value;
        }
	}
	/// <summary>
	/// Forwards to TObjectHelper so the handle can be released in the same way as other Delphi
	/// objects.
	/// </summary>
	public void Free()
	{
		Borland.Delphi.System.TObjectHelper.Free(this);
	}
	[return: TAliasType(typeof(TClass))]
	public ClassReference ClassType()
	{
		return TObjectHelper.ClassType(this);
	}
	/// <summary>
	/// Class-level methods take the metaclass as Self, which mirrors calling a method on a class
	/// reference rather than on an instance.
	/// </summary>
	public static string ClassName(TRegKeyHandleMetaclass Self)
	{
		return Borland.Delphi.System.TObjectHelper.ClassName(Self);
	}
	public static bool ClassNameIs(TRegKeyHandleMetaclass Self, [In] string Name)
	{
		return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
	}
	[return: TAliasType(typeof(TClass))]
	public static ClassReference ClassParent(TRegKeyHandleMetaclass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}
	public static System.Type ClassInfo(TRegKeyHandleMetaclass Self)
	{
		return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
	}
	public static bool InheritsFrom(TRegKeyHandleMetaclass Self, ClassReference AClass)
	{
		return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
	}
	public static MemberInfo MethodAddress(TRegKeyHandleMetaclass Self, [In] string AName)
	{
		return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
	}
	public static string MethodName(TRegKeyHandleMetaclass Self, MemberInfo ACode)
	{
		return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
	}
	public Object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}
	public void Dispatch(ref Object Message)
	{
		Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
	}

/// <summary>
/// Runs the Unit class constructor before this type is first used, so initialization at unit level
/// has finished.
/// </summary>
static TRegKeyHandle()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}

public TRegKeyHandle()
{
}


	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[System.CLSCompliantAttribute(false)]
	public class TRegKeyHandleMetaclass : Borland.Delphi.System.ClassReference
	{
		/// <summary>
		/// Single shared class reference for TRegKeyHandle. It is set once, by the static
		/// constructor below.
		/// </summary>
		public static TRegKeyHandle.TRegKeyHandleMetaclass Instance;
		public TRegKeyHandleMetaclass()
		{
			// Binds this class reference to TRegKeyHandle, which ClassName and InheritsFrom then
			// resolve against.
			FInstanceTypeHandle = typeof(TRegKeyHandle).TypeHandle;
		}
		static TRegKeyHandleMetaclass()
		{
			Instance = new TRegKeyHandle.TRegKeyHandleMetaclass();
			// Runs after Instance is assigned, so the TRegKeyHandle static constructor sees a
			// metaclass that is already set.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRegKeyHandle).TypeHandle);
		}
		/// <summary>
		/// Builds an object through the class reference alone, which is how a virtual constructor
		/// call is made here.
		/// </summary>
		public virtual object CreateInstance()
		{
			return new /*instance*/TRegKeyHandle();
		}
	}
}
}
namespace Borland.Vcl.Windows {

/// <summary>
/// Type tag for key handles. GetImplType reports uint as the storage type behind it.
/// </summary>
public class HKEY : Borland.Delphi.System.TUniqueTypeModifier
{
	public static Type GetImplType()
	{
		return typeof(uint);
	}
	public HKEY()
	{
	}
}
}
namespace Borland.Vcl.Registry {

using DWORD = System.UInt32;
using HKEY = Borland.Vcl.Windows.HKEY;
using FILETIME = Borland.Vcl.Windows._FILETIME;
using Borland.Vcl.Windows;
using Borland.Vcl.SysUtils;
/// <summary>
/// Exception type for registry failures. It can be built through its constructors or through its
/// metaclass.
/// </summary>
public class ERegistryException : System.Exception
{
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[System.CLSCompliantAttribute(false)]
	public class ERegistryExceptionMetaclass : Borland.Delphi.System.ClassReference
	{
		public static ERegistryException.ERegistryExceptionMetaclass Instance;
		public ERegistryExceptionMetaclass()
		{
			FInstanceTypeHandle = typeof(ERegistryException).TypeHandle;
		}
		static ERegistryExceptionMetaclass()
		{
			Instance = new ERegistryException.ERegistryExceptionMetaclass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ERegistryException).TypeHandle);
		}
		public virtual object CreateInstance()
		{
			return new /*instance*/ERegistryException();
		}
		/// <summary>
		/// One overload for each public constructor, so a class reference can produce any form of
		/// the exception.
		/// </summary>
		public virtual object CreateInstance(string message)
		{
			return new /*instance*/ERegistryException(message);
		}
		public virtual object CreateInstance(string message, System.Exception innerException)
		{
			return new /*instance*/ERegistryException(message, innerException);
		}
	}
	/// <summary>
	/// Returns the formatted exception and does not throw it, so the caller must throw the result.
	/// </summary>
	public static Exception CreateFmt(ERegistryException.ERegistryExceptionMetaclass Self, [In] string Msg, [In] params Object[] Args)
	{
		return Borland.Vcl.SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args);
	}
	public static Exception CreateHelp(ERegistryException.ERegistryExceptionMetaclass Self, [In] string Msg, int AHelpContext)
	{
		return Borland.Vcl.SysUtils.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
	}
	public static Exception CreateFmtHelp(ERegistryException.ERegistryExceptionMetaclass Self, [In] string Msg, [In] Object[] Args, int AHelpContext)
	{
		return Borland.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
	}
	public int HResult()
	{
		return Borland.Vcl.SysUtils.ExceptionHelper.HResult(this);
	}
	public void Free()
	{
		Borland.Delphi.System.TObjectHelper.Free(this);
	}
	[return: TAliasType(typeof(TClass))]
	public ClassReference ClassType()
	{
		return TObjectHelper.ClassType(this);
	}
	public static string ClassName(ERegistryExceptionMetaclass Self)
	{
		return Borland.Delphi.System.TObjectHelper.ClassName(Self);
	}
	public static bool ClassNameIs(ERegistryExceptionMetaclass Self, [In] string Name)
	{
		return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
	}
	[return: TAliasType(typeof(TClass))]
	public static ClassReference ClassParent(ERegistryExceptionMetaclass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}
	public static System.Type ClassInfo(ERegistryExceptionMetaclass Self)
	{
		return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
	}
	public static bool InheritsFrom(ERegistryExceptionMetaclass Self, ClassReference AClass)
	{
		return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
	}
	public static MemberInfo MethodAddress(ERegistryExceptionMetaclass Self, [In] string AName)
	{
		return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
	}
	public static string MethodName(ERegistryExceptionMetaclass Self, MemberInfo ACode)
	{
		return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
	}
	public Object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}
	public void Dispatch(ref Object Message)
	{
		Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
	}
static ERegistryException()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}
public ERegistryException()
{
}
public ERegistryException(string message) : base(message)
{
}
public ERegistryException(string message, System.Exception innerException) : base(message, innerException)
{
}
}
/// <summary>
/// Auto layout lets the runtime reorder the fields, so this struct cannot be passed to native code
/// by its memory layout.
/// </summary>
[StructLayoutAttribute(LayoutKind.Auto)]
public struct TRegKeyInfo
{
	public uint NumSubKeys;
	public uint MaxSubKeyLen;
	public uint NumValues;
	public uint MaxValueLen;
	public uint MaxDataLen;
	/// <summary>
	/// Last-write time of the key, kept in two 32-bit halves.
	/// </summary>
	public Borland.Vcl.Windows._FILETIME FileTime;
static TRegKeyInfo()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}

}
}
namespace Borland.Vcl.Windows {
using DWORD = System.UInt32;

using Borland.Delphi.System;
using Borland.Vcl.Registry;
using Borland.Vcl.Windows;
/// <summary>
/// Packed in sequence to match the Win32 FILETIME layout. The full value is dwHighDateTime shifted
/// left 32, then ORed with dwLowDateTime. For example, high 1 and low 0 give 4294967296.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack=1)]
public struct _FILETIME
{
	public DWORD dwLowDateTime;
	public DWORD dwHighDateTime;
static _FILETIME()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}

}
}
namespace Borland.Vcl.Registry {
using DWORD = System.UInt32;
using HKEY = Borland.Vcl.Windows.HKEY;
using FILETIME = Borland.Vcl.Windows._FILETIME;
using Borland.Vcl.Windows;

/// <summary>
/// Describes one value by its registry type and its data size.
/// </summary>
[StructLayoutAttribute(LayoutKind.Auto)]
public struct TRegDataInfo
{
	public TRegDataType RegData;
	/// <summary>
	/// Size of the value's data, kept as an unsigned count.
	/// </summary>
	public uint DataSize;
static TRegDataInfo()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}

}
}
