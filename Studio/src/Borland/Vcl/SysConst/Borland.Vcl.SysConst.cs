/*
 * Declares the resource keys for the runtime's error message texts, each marked with
 * TResourceKeyString. Every value follows the form "Borland.Vcl.SysConst:" plus the constant's own
 * name, so the key points back to its declaration. The constants are compile-time strings, so code
 * that uses them gets the key itself, not a translated text. The static constructor initializes
 * the System unit before running the empty InitSysConst hook.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;


namespace Borland.Vcl.SysConst
{
   public class Unit
{
      /// <summary>
      /// Being const, each value is copied into every calling assembly at compile time. Changing a
      /// value here therefore only takes effect where callers are rebuilt.
      /// </summary>
      [TResourceKeyString]
      public const string SInvalidInteger = "Borland.Vcl.SysConst:SInvalidInteger";
      [TResourceKeyString]
      public const string SInvalidFloat = "Borland.Vcl.SysConst:SInvalidFloat";
      [TResourceKeyString]
      public const string SInvalidDate = "Borland.Vcl.SysConst:SInvalidDate";
      [TResourceKeyString]
      public const string SInvalidTime = "Borland.Vcl.SysConst:SInvalidTime";
      [TResourceKeyString]
      public const string SInvalidDateTime = "Borland.Vcl.SysConst:SInvalidDateTime";
      [TResourceKeyString]
      public const string SInvalidBoolean = "Borland.Vcl.SysConst:SInvalidBoolean";
      [TResourceKeyString]
      public const string SDivByZero = "Borland.Vcl.SysConst:SDivByZero";
      /// <summary>
      /// The value, not the constant name, identifies each entry. Constants that differ only by a
      /// trailing 1 or 2 still get distinct keys.
      /// </summary>
      [TResourceKeyString]
      public const string SVariantInvalidOpOn1 = "Borland.Vcl.SysConst:SVariantInvalidOpOn1";
      [TResourceKeyString]
      public const string SVariantInvalidOpOn2 = "Borland.Vcl.SysConst:SVariantInvalidOpOn2";
      [TResourceKeyString]
      public const string SVariantInvalidOpXOn1 = "Borland.Vcl.SysConst:SVariantInvalidOpXOn1";
      [TResourceKeyString]
      public const string SVariantInvalidOpXOn2 = "Borland.Vcl.SysConst:SVariantInvalidOpXOn2";
      [TResourceKeyString]
      public const string SVariantInvalidInvoke = "Borland.Vcl.SysConst:SVariantInvalidInvoke";
      [TResourceKeyString]
      public const string SVariantInvalidVarType = "Borland.Vcl.SysConst:SVariantInvalidVarType";
      [TResourceKeyString]
      public const string SVariantTypeCastOn = "Borland.Vcl.SysConst:SVariantTypeCastOn";
      [TResourceKeyString]
      public const string SVariantTypeCastTo = "Borland.Vcl.SysConst:SVariantTypeCastTo";
      [TResourceKeyString]
      public const string SVariantArrayCreateErrorIllegalBounds = "Borland.Vcl.SysConst:SVariantArrayCreateErrorIllegalBounds";
      [TResourceKeyString]
      public const string SVariantArrayInvalidDim = "Borland.Vcl.SysConst:SVariantArrayInvalidDim";
      [TResourceKeyString]
      public const string SInvalidVarCast = "Borland.Vcl.SysConst:SInvalidVarCast";
      [TResourceKeyString]
      public const string SInvalidVarOp = "Borland.Vcl.SysConst:SInvalidVarOp";
      [TResourceKeyString]
      public const string SInvalidVarNullOp = "Borland.Vcl.SysConst:SInvalidVarNullOp";
      [TResourceKeyString]
      public const string SVarTypeTooManyCustomTypes = "Borland.Vcl.SysConst:SVarTypeTooManyCustomTypes";
      [TResourceKeyString]
      public const string SVarTypeConvertOverflow1 = "Borland.Vcl.SysConst:SVarTypeConvertOverflow1";
      [TResourceKeyString]
      public const string SVarTypeConvertOverflow2 = "Borland.Vcl.SysConst:SVarTypeConvertOverflow2";
      [TResourceKeyString]
      public const string SVarInvalid = "Borland.Vcl.SysConst:SVarInvalid";
      [TResourceKeyString]
      public const string SVarIsEmpty = "Borland.Vcl.SysConst:SVarIsEmpty";
      /// <summary>
      /// SOSError and SUnkOSError follow the same key pattern as the conversion and variant entries
      /// above.
      /// </summary>
      [TResourceKeyString]
      public const string SOSError = "Borland.Vcl.SysConst:SOSError";
      [TResourceKeyString]
      public const string SUnkOSError = "Borland.Vcl.SysConst:SUnkOSError";
      /// <summary>
      /// The System unit must be initialized before InitSysConst runs.
      /// </summary>
      static Unit()
      {
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
        InitSysConst();
      }

      public static void InitSysConst() {}
}
}
