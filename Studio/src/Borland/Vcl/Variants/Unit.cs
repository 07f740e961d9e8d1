/*
 * Wraps variant operations as static methods whose Object arguments and results carry the Variant
 * attribute; each one passes its arguments straight to the matching VariantHelper method and
 * returns that result unchanged. Beside them sit read-only lookup tables. Three are parallel
 * arrays of 24 entries that give a simple-type kind, a CLR type and a display name for the same
 * index. Another is a 13 by 13 grid of result kinds for a pair of operands, and the last is a
 * 21-entry integer array. The static constructor initializes three other units in a fixed order
 * before calling the empty InitializeUnit.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.SysConst;
using Borland.Vcl.SysUtils;

namespace Borland.Vcl.Variants {
  public class Unit {
    /// <summary>
    /// Has 21 entries, each either -1 or a value from 0 to 23, which is within the bounds of the
    /// 24-entry arrays below. The -1 at positions 17, 19 and 20 is outside those bounds, so any use
    /// of an entry as an index must test for it first.
    /// </summary>
    internal static readonly int[] VariantTypeIndex = new int[] {0, 12, 1, 11, 22, 16, 17, 2, 18, 3, 19, 20, 21, 4, 5, 14, 23, -1, 8, -1, -1};
    /// <summary>
    /// Index k here matches index k in VariantClrTypes and VariantTypeNames; for example, entry 3
    /// is stI32, int and "Integer". Smaller types widen: entry 2 (short) and 16 (sbyte) give stI32,
    /// 17 (byte) gives stU32, 4 (float) gives stDbl, 6 (Currency) gives stDec and 22 (char) gives
    /// stStr. Entries 9, 10, 13 and 15 give stErr.
    /// </summary>
    internal static readonly TSimpleType[] VariantSimpleTypes = new TSimpleType[] {TSimpleType.stEmp, TSimpleType.stNul, TSimpleType.stI32, TSimpleType.stI32, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stStr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stBoo, TSimpleType.stObj, TSimpleType.stErr, TSimpleType.stDec, TSimpleType.stErr, TSimpleType.stI32, TSimpleType.stU32, TSimpleType.stU32, TSimpleType.stU32, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stStr, TSimpleType.stDtm};
    /// <summary>
    /// Row 0 and column 0 are stErr throughout, and row 2 and column 2 are stNul everywhere else,
    /// so a null on either side yields stNul. The grid is symmetric, so swapping operands gives the
    /// same cell; for example, [4,10] and [10,4] are both stDbl. The diagonal [k,k] equals row 1's
    /// entry k. Row 11 yields the other column's kind except in column 1, where it yields stStr, so
    /// [11,4] is stI32. Row 12 gives stObj outside columns 0 and 2.
    /// </summary>
    internal static readonly TSimpleType[,] OperandResultTypes = new TSimpleType[,] {{TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr}, {TSimpleType.stErr, TSimpleType.stEmp, TSimpleType.stNul, TSimpleType.stBoo, TSimpleType.stI32, TSimpleType.stU32, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stStr, TSimpleType.stObj}, {TSimpleType.stErr, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul}, {TSimpleType.stErr, TSimpleType.stBoo, TSimpleType.stNul, TSimpleType.stBoo, TSimpleType.stI32, TSimpleType.stU32, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stBoo, TSimpleType.stObj}, {TSimpleType.stErr, TSimpleType.stI32, TSimpleType.stNul, TSimpleType.stI32, TSimpleType.stI32, TSimpleType.stU32, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stI32, TSimpleType.stObj}, {TSimpleType.stErr, TSimpleType.stU32, TSimpleType.stNul, TSimpleType.stU32, TSimpleType.stU32, TSimpleType.stU32, TSimpleType.stU64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stU32, TSimpleType.stObj}, {TSimpleType.stErr, TSimpleType.stI64, TSimpleType.stNul, TSimpleType.stI64, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stI64, TSimpleType.stObj}, {TSimpleType.stErr, TSimpleType.stU64, TSimpleType.stNul, TSimpleType.stU64, TSimpleType.stU64, TSimpleType.stU64, TSimpleType.stU64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stU64, TSimpleType.stObj}, {TSimpleType.stErr, TSimpleType.stDec, TSimpleType.stNul, TSimpleType.stDec, TSimpleType.stDec, TSimpleType.stDec, TSimpleType.stDec, TSimpleType.stDec, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stDec, TSimpleType.stObj}, {TSimpleType.stErr, TSimpleType.stDtm, TSimpleType.stNul, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stObj}, {TSimpleType.stErr, TSimpleType.stDbl, TSimpleType.stNul, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stObj}, {TSimpleType.stErr, TSimpleType.stStr, TSimpleType.stNul, TSimpleType.stBoo, TSimpleType.stI32, TSimpleType.stU32, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stStr, TSimpleType.stObj}, {TSimpleType.stErr, TSimpleType.stObj, TSimpleType.stNul, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj}};
    /// <summary>
    /// Entries 0, 9, 13 and 15 are null, so a lookup here has to allow for a null result.
    /// </summary>
    internal static readonly Type[] VariantClrTypes = new Type[] {null, typeof(DBNull), typeof(short), typeof(int), typeof(float), typeof(double), typeof(Currency), typeof(TDateTime), typeof(string), null, typeof(Exception), typeof(bool), typeof(Object), null, typeof(decimal), null, typeof(sbyte), typeof(byte), typeof(ushort), typeof(uint), typeof(long), typeof(ulong), typeof(char), typeof(DateTime)};
    /// <summary>
    /// Entries 9, 13 and 15 are empty strings, at the same positions as the null CLR types; entry 0
    /// is "Empty" even though its CLR type is null.
    /// </summary>
    internal static readonly string[] VariantTypeNames = new string[] {"Empty", "Null", "SmallInt", "Integer", "Single", "Double", "Currency", "TDateTime", "String", "", "Error", "Boolean", "Object", "", "Decimal", "", "ShortInt", "Byte", "Word", "LongWord", "Int64", "UInt64", "Char", "DateTime"};
    /// <summary>
    /// No range check is made here; the integer goes back exactly as VariantHelper.VarType returns
    /// it.
    /// </summary>
    public static int VarType([In][Variant]Object AValue) {
      return VariantHelper.VarType(AValue);
    }
    public static bool VarIsClear([In][Variant]Object AValue) {
      return VariantHelper.IsClear(AValue);
    }
    /// <summary>
    /// Both values go to SameValue in the order given.
    /// </summary>
    public static bool VarSameValue([In][Variant]Object ALeft, [In][Variant]Object ARight) {
      return VariantHelper.SameValue(ALeft, ARight);
    }
    public static bool VarIsArray([In][Variant]Object AValue) {
      return VariantHelper.IsArray(AValue);
    }
    /// <summary>
    /// The Variant attribute on the return value matches the one on the parameters, so the result
    /// is again typed as a plain Object.
    /// </summary>
    [return: Variant]
    public static Object Unassigned() {
      return VariantHelper.Unassigned();
    }
    [return: Variant]
    public static Object Null() {
      return VariantHelper.Null();
    }
    /// <summary>
    /// Initializes Borland.Delphi.System first, then SysUtils, then SysConst, and InitializeUnit
    /// runs only after all three. RunClassConstructor runs a type initializer at most once, so
    /// these calls do nothing extra if those units are already set up.
    /// </summary>
    static Unit() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysConst.Unit).TypeHandle);
      InitializeUnit();
    }
    /// <summary>
    /// Empty, so calling it again from outside has no effect.
    /// </summary>
    public static void InitializeUnit() {
    }
  }
}
