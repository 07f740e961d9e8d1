/*
 * Implements the comparison operators and the implicit conversions for a variant value carried as
 * an object, plus private helpers for casting, negation and addition. Each comparison operator
 * here passes both operands to GetCombinedSimpleType and switches on the simple type it returns.
 * Null operands obey NullEqualityRule, and object operands try TryCompare, then a user-defined
 * operator found by TryInvokeBinaryBool, then general routines. When a typed attempt throws, the
 * caught exception is published in Borland.Delphi.System.Unit.ExceptObject while a wider fallback
 * runs, and it is reset to null afterwards. Addition falls back in a chain from Int64 to decimal
 * to double to string concatenation.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;

namespace Borland.Vcl.Variants
{
public partial class VariantHelper : Borland.Delphi.System.TClassHelperBase
{
/// <summary>
/// Returns true when the operands differ. GetCombinedSimpleType folds both operands into one simple
/// type that picks the path, and returns each side's type code through the out parameters. Those
/// codes drive the empty and null rules and the error reports.
/// </summary>
[SpecialName]
public static bool op_Inequality([In][Variant] object ALeft, [In][Variant] object ARight)
{
	bool result = default;
	int LLeftType;
	int LRightType;
	Exception E;
	switch ( GetCombinedSimpleType(ALeft, ARight, out LLeftType, out LRightType) ) {
		// If VarInvalidOpError returns instead of throwing, the comparison reports false.
		case TSimpleType.stErr:VarInvalidOpError("NotEqual", LLeftType, LRightType);
		result = false;
		break;
		// Equal only when both type codes are 0. Left 0 and right 5, for example, gives true.
		case TSimpleType.stEmp:result = (((LLeftType == 0) && (LRightType == 0)) ? 0 : 1) != 0;
		break;
		// Starts false, so ncrError (if its error routine returns) and any rule not listed below
		// both yield false.
		case TSimpleType.stNul:result = false;
		switch ( NullEqualityRule ) {
			case TNullCompareRule.ncrError:VarInvalidNullOpError("NotEqual");
			break;
			// Under the loose rule the operands count as unequal unless both type codes are 1.
			case TNullCompareRule.ncrLoose:result = (((LLeftType == 1) && (LRightType == 1)) ? 0 : 1) != 0;
			break;
		}
		break;
		// Tries a boolean comparison first. If a side can't become a boolean, the caught exception
		// goes into ExceptObject while NotEqualDouble decides, then ExceptObject is cleared. A
		// thrown non-Exception object arrives wrapped in RuntimeWrappedException and is unwrapped
		// first.
		case TSimpleType.stBoo:try {
			result = (VarToBoolean(ALeft) != VarToBoolean(ARight));
		} catch ( Exception LException ) {
			object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
			Borland.Delphi.System.Unit.ExceptObject = LExcept;
			result = NotEqualDouble(ALeft, ARight);
			Borland.Delphi.System.Unit.ExceptObject = null;
		}
		break;
		// The integer and decimal simple types each go straight to a fixed helper with no catch,
		// so their failures propagate to the caller.
		case TSimpleType.stI32:result = NotEqualDouble(ALeft, ARight);
		break;
		case TSimpleType.stU32:result = NotEqualNative(ALeft, ARight);
		break;
		case TSimpleType.stI64:result = NotEqualInt32(ALeft, ARight);
		break;
		case TSimpleType.stU64:result = NotEqualInt16(ALeft, ARight);
		break;
		case TSimpleType.stDec:result = NotEqualInt64(ALeft, ARight);
		break;
		// Uses the same scheme as the boolean case: a date comparison first, with NotEqualSingle
		// taking over if a conversion throws.
		case TSimpleType.stDtm:try {
			result = (ToDateTime(ALeft) != ToDateTime(ARight));
		} catch ( Exception LException ) {
			object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
			Borland.Delphi.System.Unit.ExceptObject = LExcept;
			result = NotEqualSingle(ALeft, ARight);
			Borland.Delphi.System.Unit.ExceptObject = null;
		}
		break;
		case TSimpleType.stDbl:
		case TSimpleType.stStr:result = NotEqualSingle(ALeft, ARight);
		break;
		// For objects, TryCompare goes first, and its relationship's byte value is tested against
		// 0. Next comes a user-defined op_Inequality through TryInvokeBinaryBool, and then
		// NotEqualSingle.
		case TSimpleType.stObj:TVariantRelationship LRelation;
		if ( TryCompare(ALeft, ARight, out LRelation) ) result = (byte)LRelation != 0U;
		else {
			if ( (!(TryInvokeBinaryBool(ALeft, ARight, new string[]{"op_Inequality"}, out result))) ) {
				try {
					result = NotEqualSingle(ALeft, ARight);
				} catch ( Exception LException ) {
					object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
					Borland.Delphi.System.Unit.ExceptObject = LExcept;
					// If NotEqualSingle throws, the result is the negation of op_Equality, while
					// ExceptObject holds the outer exception.
					try {
						result = !(op_Equality(ALeft, ARight));
					} catch ( Exception LInnerException ) {
						Borland.Delphi.System.Unit.ExceptObject = LInnerException;
						E = LInnerException;
						UnhandledOperationException(E, "NotEqual", ALeft, ARight);
						result = false;
						Borland.Delphi.System.Unit.ExceptObject = null;
					}
					Borland.Delphi.System.Unit.ExceptObject = null;
				}
			}
		}
		break;
	}
	return result;
}

/// <summary>
/// True when the left operand orders before the right. Dispatch matches op_Inequality, but the
/// object path has no final catch, so an exception from LessThanSingle there reaches the caller.
/// </summary>
[SpecialName]
public static bool op_LessThan([In][Variant] object ALeft, [In][Variant] object ARight)
{
	bool result = default;
	int LLeftType;
	int LRightType;
	switch ( GetCombinedSimpleType(ALeft, ARight, out LLeftType, out LRightType) ) {
		case TSimpleType.stErr:VarInvalidOpError("LessThan", LLeftType, LRightType);
		result = false;
		break;
		// True only when the left code is 0 and the right code is not. Left 0 with right 5 gives
		// true, and both 0 gives false.
		case TSimpleType.stEmp:result = (((LLeftType != 0) || (LRightType == 0)) ? 0 : 1) != 0;
		break;
		case TSimpleType.stNul:result = false;
		switch ( NullEqualityRule ) {
			case TNullCompareRule.ncrError:VarInvalidNullOpError("LessThan");
			break;
			// The loose null rule mirrors the empty case with code 1: true only when the left code
			// is 1 and the right code isn't.
			case TNullCompareRule.ncrLoose:result = (((LLeftType != 1) || (LRightType == 1)) ? 0 : 1) != 0;
			break;
		}
		break;
		case TSimpleType.stBoo:try {
			// Booleans compare as 0 and 1, so false is less than true.
			result = Convert.ToUInt32(VarToBoolean(ALeft) ? 1 : 0) < Convert.ToUInt32(VarToBoolean(ARight) ? 1 : 0);
		} catch ( Exception LException ) {
			object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
			Borland.Delphi.System.Unit.ExceptObject = LExcept;
			result = LessThanDouble(ALeft, ARight);
			Borland.Delphi.System.Unit.ExceptObject = null;
		}
		break;
		case TSimpleType.stI32:result = LessThanDouble(ALeft, ARight);
		break;
		case TSimpleType.stU32:result = LessThanNative(ALeft, ARight);
		break;
		case TSimpleType.stI64:result = LessThanInt32(ALeft, ARight);
		break;
		case TSimpleType.stU64:result = LessThanInt16(ALeft, ARight);
		break;
		case TSimpleType.stDec:result = LessThanInt64(ALeft, ARight);
		break;
		case TSimpleType.stDtm:try {
			result = ToDateTime(ALeft) < ToDateTime(ARight);
		} catch ( Exception LException ) {
			object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
			Borland.Delphi.System.Unit.ExceptObject = LExcept;
			result = LessThanSingle(ALeft, ARight);
			Borland.Delphi.System.Unit.ExceptObject = null;
		}
		break;
		case TSimpleType.stDbl:
		case TSimpleType.stStr:result = LessThanSingle(ALeft, ARight);
		break;
		case TSimpleType.stObj:TVariantRelationship LRelation;
		// Only vrLessThan yields true; every other relationship yields false.
		if ( TryCompare(ALeft, ARight, out LRelation) ) result = LRelation == TVariantRelationship.vrLessThan;
		else {
			if ( (!(TryInvokeBinaryBool(ALeft, ARight, new string[]{"op_LessThan"}, out result))) ) result = LessThanSingle(ALeft, ARight);
		}
		break;
	}
	return result;
}

/// <summary>
/// True when the left operand orders before or equal to the right. It follows op_LessThan's
/// dispatch but ends with a composed fallback on the object path.
/// </summary>
[SpecialName]
public static bool op_LessThanOrEqual([In][Variant] object ALeft, [In][Variant] object ARight)
{
	bool result = default;
	int LLeftType;
	int LRightType;
	Exception E;
	switch ( GetCombinedSimpleType(ALeft, ARight, out LLeftType, out LRightType) ) {
		case TSimpleType.stErr:VarInvalidOpError("LessThanOrEqual", LLeftType, LRightType);
		result = false;
		break;
		// The strict case (left 0, right not 0) joined with the equal case (both 0) reduces to a
		// left code of 0, whatever the right code is.
		case TSimpleType.stEmp:result = LLeftType == 0;
		break;
		case TSimpleType.stNul:result = false;
		switch ( NullEqualityRule ) {
			case TNullCompareRule.ncrError:VarInvalidNullOpError("LessThanOrEqual");
			break;
			// The same reduction with code 1: true whenever the left code is 1.
			case TNullCompareRule.ncrLoose:result = LLeftType == 1;
			break;
		}
		break;
		case TSimpleType.stBoo:try {
			result = Convert.ToUInt32(VarToBoolean(ALeft) ? 1 : 0) <= Convert.ToUInt32(VarToBoolean(ARight) ? 1 : 0);
		} catch ( Exception LException ) {
			object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
			Borland.Delphi.System.Unit.ExceptObject = LExcept;
			result = LessThanOrEqualDouble(ALeft, ARight);
			Borland.Delphi.System.Unit.ExceptObject = null;
		}
		break;
		case TSimpleType.stI32:result = LessThanOrEqualDouble(ALeft, ARight);
		break;
		case TSimpleType.stU32:result = LessThanOrEqualNative(ALeft, ARight);
		break;
		case TSimpleType.stI64:result = LessThanOrEqualInt32(ALeft, ARight);
		break;
		case TSimpleType.stU64:result = LessThanOrEqualInt16(ALeft, ARight);
		break;
		case TSimpleType.stDec:result = LessThanOrEqualInt64(ALeft, ARight);
		break;
		case TSimpleType.stDtm:try {
			result = ToDateTime(ALeft) <= ToDateTime(ARight);
		} catch ( Exception LException ) {
			object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
			Borland.Delphi.System.Unit.ExceptObject = LExcept;
			result = LessThanOrEqualSingle(ALeft, ARight);
			Borland.Delphi.System.Unit.ExceptObject = null;
		}
		break;
		case TSimpleType.stDbl:
		case TSimpleType.stStr:result = LessThanOrEqualSingle(ALeft, ARight);
		break;
		case TSimpleType.stObj:TVariantRelationship LRelation;
		// Holds when the relationship's byte value is below 2, so this line depends on the
		// numbering of TVariantRelationship.
		if ( TryCompare(ALeft, ARight, out LRelation) ) result = (byte)LRelation < 2U;
		else {
			// If TryCompare can't decide, a user op_LessThanOrEqual is tried next, then
			// LessThanOrEqualSingle.
			if ( (!(TryInvokeBinaryBool(ALeft, ARight, new string[]{"op_LessThanOrEqual"}, out result))) ) {
				try {
					result = LessThanOrEqualSingle(ALeft, ARight);
				} catch ( Exception LException ) {
					object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
					Borland.Delphi.System.Unit.ExceptObject = LExcept;
					try {
						// As a last attempt the two other operators are combined, and op_Equality
						// runs only when op_LessThan returns false.
						result = (op_LessThan(ALeft, ARight) || op_Equality(ALeft, ARight));
					} catch ( Exception LInnerException ) {
						Borland.Delphi.System.Unit.ExceptObject = LInnerException;
						E = LInnerException;
						UnhandledOperationException(E, "LessThanOrEqual", ALeft, ARight);
						result = false;
						Borland.Delphi.System.Unit.ExceptObject = null;
					}
					Borland.Delphi.System.Unit.ExceptObject = null;
				}
			}
		}
		break;
	}
	return result;
}

/// <summary>
/// True when the left operand orders after the right. Like op_LessThan, the object path's final
/// LessThanSingle-style fallback has no catch.
/// </summary>
[SpecialName]
public static bool op_GreaterThan([In][Variant] object ALeft, [In][Variant] object ARight)
{
	bool result = default;
	int LLeftType;
	int LRightType;
	switch ( GetCombinedSimpleType(ALeft, ARight, out LLeftType, out LRightType) ) {
		case TSimpleType.stErr:VarInvalidOpError("GreaterThan", LLeftType, LRightType);
		result = false;
		break;
		// True only when the left code is not 0 and the right code is 0, the mirror of
		// op_LessThan.
		case TSimpleType.stEmp:result = (((LLeftType == 0) || (LRightType != 0)) ? 0 : 1) != 0;
		break;
		case TSimpleType.stNul:result = false;
		switch ( NullEqualityRule ) {
			case TNullCompareRule.ncrError:VarInvalidNullOpError("GreaterThan");
			break;
			// Under the loose rule it is true only when the right code is 1 and the left code
			// isn't.
			case TNullCompareRule.ncrLoose:result = (((LLeftType == 1) || (LRightType != 1)) ? 0 : 1) != 0;
			break;
		}
		break;
		case TSimpleType.stBoo:try {
			result = Convert.ToUInt32(VarToBoolean(ALeft) ? 1 : 0) > Convert.ToUInt32(VarToBoolean(ARight) ? 1 : 0);
		} catch ( Exception LException ) {
			object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
			Borland.Delphi.System.Unit.ExceptObject = LExcept;
			result = GreaterThanDouble(ALeft, ARight);
			Borland.Delphi.System.Unit.ExceptObject = null;
		}
		break;
		case TSimpleType.stI32:result = GreaterThanDouble(ALeft, ARight);
		break;
		case TSimpleType.stU32:result = GreaterThanNative(ALeft, ARight);
		break;
		case TSimpleType.stI64:result = GreaterThanInt32(ALeft, ARight);
		break;
		case TSimpleType.stU64:result = GreaterThanInt16(ALeft, ARight);
		break;
		case TSimpleType.stDec:result = GreaterThanInt64(ALeft, ARight);
		break;
		case TSimpleType.stDtm:try {
			result = ToDateTime(ALeft) > ToDateTime(ARight);
		} catch ( Exception LException ) {
			object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
			Borland.Delphi.System.Unit.ExceptObject = LExcept;
			result = GreaterThanSingle(ALeft, ARight);
			Borland.Delphi.System.Unit.ExceptObject = null;
		}
		break;
		case TSimpleType.stDbl:
		case TSimpleType.stStr:result = GreaterThanSingle(ALeft, ARight);
		break;
		case TSimpleType.stObj:TVariantRelationship LRelation;
		// Only vrGreaterThan yields true.
		if ( TryCompare(ALeft, ARight, out LRelation) ) result = LRelation == TVariantRelationship.vrGreaterThan;
		else {
			if ( (!(TryInvokeBinaryBool(ALeft, ARight, new string[]{"op_GreaterThan"}, out result))) ) result = GreaterThanSingle(ALeft, ARight);
		}
		break;
	}
	return result;
}

/// <summary>
/// True when the left operand orders after or equal to the right, with the same composed fallback
/// as op_LessThanOrEqual.
/// </summary>
[SpecialName]
public static bool op_GreaterThanOrEqual([In][Variant] object ALeft, [In][Variant] object ARight)
{
	bool result = default;
	int LLeftType;
	int LRightType;
	Exception E;
	switch ( GetCombinedSimpleType(ALeft, ARight, out LLeftType, out LRightType) ) {
		case TSimpleType.stErr:VarInvalidOpError("GreaterThanOrEqual", LLeftType, LRightType);
		result = false;
		break;
		// The strict case joined with the equal case reduces to a right code of 0.
		case TSimpleType.stEmp:result = LRightType == 0;
		break;
		case TSimpleType.stNul:result = false;
		switch ( NullEqualityRule ) {
			case TNullCompareRule.ncrError:VarInvalidNullOpError("GreaterThanOrEqual");
			break;
			// Under the loose rule this is true whenever the right code is 1.
			case TNullCompareRule.ncrLoose:result = LRightType == 1;
			break;
		}
		break;
		case TSimpleType.stBoo:try {
			result = Convert.ToUInt32(VarToBoolean(ALeft) ? 1 : 0) >= Convert.ToUInt32(VarToBoolean(ARight) ? 1 : 0);
		} catch ( Exception LException ) {
			object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
			Borland.Delphi.System.Unit.ExceptObject = LExcept;
			result = GreaterThanOrEqualDouble(ALeft, ARight);
			Borland.Delphi.System.Unit.ExceptObject = null;
		}
		break;
		case TSimpleType.stI32:result = GreaterThanOrEqualDouble(ALeft, ARight);
		break;
		case TSimpleType.stU32:result = GreaterThanOrEqualNative(ALeft, ARight);
		break;
		case TSimpleType.stI64:result = GreaterThanOrEqualInt32(ALeft, ARight);
		break;
		case TSimpleType.stU64:result = GreaterThanOrEqualInt16(ALeft, ARight);
		break;
		case TSimpleType.stDec:result = GreaterThanOrEqualInt64(ALeft, ARight);
		break;
		case TSimpleType.stDtm:try {
			result = ToDateTime(ALeft) >= ToDateTime(ARight);
		} catch ( Exception LException ) {
			object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
			Borland.Delphi.System.Unit.ExceptObject = LExcept;
			result = GreaterThanOrEqualSingle(ALeft, ARight);
			Borland.Delphi.System.Unit.ExceptObject = null;
		}
		break;
		case TSimpleType.stDbl:
		case TSimpleType.stStr:result = GreaterThanOrEqualSingle(ALeft, ARight);
		break;
		case TSimpleType.stObj:TVariantRelationship LRelation;
		// Equal or greater yields true; vrLessThan and any other relationship yield false.
		if ( TryCompare(ALeft, ARight, out LRelation) ) result = (LRelation == TVariantRelationship.vrEqual) || (LRelation == TVariantRelationship.vrGreaterThan);
		else {
			if ( (!(TryInvokeBinaryBool(ALeft, ARight, new string[]{"op_GreaterThanOrEqual"}, out result))) ) {
				try {
					result = GreaterThanOrEqualSingle(ALeft, ARight);
				} catch ( Exception LException ) {
					object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
					Borland.Delphi.System.Unit.ExceptObject = LExcept;
					try {
						// op_Equality runs only when op_GreaterThan returns false.
						result = (op_GreaterThan(ALeft, ARight) || op_Equality(ALeft, ARight));
					} catch ( Exception LInnerException ) {
						Borland.Delphi.System.Unit.ExceptObject = LInnerException;
						E = LInnerException;
						UnhandledOperationException(E, "GreaterThanOrEqual", ALeft, ARight);
						result = false;
						Borland.Delphi.System.Unit.ExceptObject = null;
					}
					Borland.Delphi.System.Unit.ExceptObject = null;
				}
			}
		}
		break;
	}
	return result;
}

/// <summary>
/// The conversions into a variant box the value as object unchanged, and its runtime type stays
/// readable from the box.
/// </summary>
[SpecialName]
[return: Variant]
public static object op_Implicit([In]DBNull AValue) => (object)AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]short AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]int AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]float AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]double AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]DateTime AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]string AValue) => (object)AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]bool AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]decimal AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]sbyte AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]byte AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]ushort AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]uint AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]long AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]ulong AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]char AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]Currency AValue) => AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]TDateTime AValue) => AValue;

/// <summary>
/// This can't also be named op_Implicit, because its parameter is a double just like the double
/// overload's. It boxes the double as it is.
/// </summary>
[SpecialName]
[return: Variant]
public static object op_ImplicitFromExtended([In][Extended]double AValue) => (object)AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]byte[] AValue) => (object)AValue;

[SpecialName]
[return: Variant]
public static object op_Implicit([In]AnsiString AValue) {
	// The variant holds a string, not the AnsiString: Data is decoded by AnsiDataToString and
	// passed through the string overload.
	object result = op_Implicit(Borland.Delphi.System.Unit.AnsiDataToString(AValue.Data));
	return result;
}

/// <summary>
/// Each conversion out of a variant delegates to a single conversion routine and adds no checks of
/// its own.
/// </summary>
[SpecialName]
public static DBNull op_ImplicitToDBNull([In][Variant] object AValue) => ToDBNull(AValue);

[SpecialName]
public static short op_ImplicitToShort([In][Variant] object AValue) => ToSmallInt(AValue);

[SpecialName]
public static int op_ImplicitToInt([In][Variant] object AValue) => ToInteger(AValue);

[SpecialName]
public static float op_ImplicitToFloat([In][Variant] object AValue) => ToSingle(AValue);

[SpecialName]
public static double op_ImplicitToDouble([In][Variant] object AValue) => ToDouble(AValue);

[SpecialName]
public static DateTime op_ImplicitToDateTime([In][Variant] object AValue) => ToDateTime(AValue);

[SpecialName]
public static string op_ImplicitToString([In][Variant] object AValue) => VarToString(AValue);

[SpecialName]
public static bool op_ImplicitToBool([In][Variant] object AValue) => VarToBoolean(AValue);

[SpecialName]
public static decimal op_ImplicitToDecimal([In][Variant] object AValue) => VarToDecimal(AValue);

[SpecialName]
public static sbyte op_ImplicitToSbyte([In][Variant] object AValue) => VarToSByte(AValue);

[SpecialName]
public static byte op_ImplicitToByte([In][Variant] object AValue) => VarToByte(AValue);

[SpecialName]
public static ushort op_ImplicitToUshort([In][Variant] object AValue) => VarToUInt16(AValue);

[SpecialName]
public static uint op_ImplicitToUint([In][Variant] object AValue) => VarToUInt32(AValue);

[SpecialName]
public static long op_ImplicitToLong([In][Variant] object AValue) => VarToInt64(AValue);

[SpecialName]
public static ulong op_ImplicitToUlong([In][Variant] object AValue) => VarToUInt64(AValue);

[SpecialName]
public static char op_ImplicitToChar([In][Variant] object AValue) => VarToChar(AValue);

[SpecialName]
public static Currency op_ImplicitToCurrency([In][Variant] object AValue) => VarToCurrency(AValue);

[SpecialName]
public static TDateTime op_ImplicitToTDateTime([In][Variant] object AValue) => VarToDateTime(AValue);

[SpecialName]
[return: Extended]
public static double op_ImplicitToExtended([In][Variant] object AValue) => ToDouble(AValue);

[SpecialName]
public static byte[] op_ImplicitToByteArray([In][Variant] object AValue) => VarToBytes(AValue);

[SpecialName]
public static AnsiString op_ImplicitToAnsiString([In][Variant] object AValue) {
	AnsiString result;
	// This is the reverse of the AnsiString overload: VarToString produces a string, and
	// StringToAnsiData encodes it into Data.
	result.Data = Borland.Delphi.System.Unit.StringToAnsiData(VarToString(AValue));
	return result;
}

/// <summary>
/// Negating the 0 or 1 makes true -1, with all bits of the short set, and false 0.
/// </summary>
[SpecialName]
public static WordBool op_ImplicitToWordBool([In][Variant] object AValue) => (WordBool)(short)(-(VarToBoolean(AValue) ? 1 : 0));

/// <summary>
/// The same negation as the WordBool case, here at 32 bits: true is -1 and false is 0.
/// </summary>
[SpecialName]
public static LongBool op_ImplicitToLongBool([In][Variant] object AValue) => (LongBool)(-(VarToBoolean(AValue) ? 1 : 0));
public VariantHelper()
{
}

/// <summary>
/// Indexed access forwards to set_Items and get_Items on this helper's FInstance, passing the index
/// array unchanged.
/// </summary>
internal void SetIndexedItem(int[] AIndices, [In][Variant] object AValue) => set_Items(FInstance, AIndices, AValue);

[return: Variant]
internal object GetIndexedItem(params int[] AIndices) => get_Items(FInstance, AIndices);

/// <summary>
/// Last-resort cast through string, then to ASystemType. A value that is already a string gets
/// no second try and raises a cast error; the result is Unassigned if that routine returns.
/// </summary>
[return: Variant]
private static object CastToType2([In][Variant] object AValue, [In]Type ASystemType)
{
	object result;
	if ( AValue is string ) {
		VarTypeCastError(VarType(AValue), VarType(ASystemType));
		result = Unassigned();
	} else {
		result = CopyAsSystemType(AValue, typeof(string), false);
		result = CopyAsSystemType(result, ASystemType, false);
	}
	return result;
}

/// <summary>
/// Casts to ASystemType through an intermediate double. A value that is already a double goes
/// straight to CastToType2, which routes through string. If either step via double throws,
/// CastToType2 is tried with the original value.
/// </summary>
[return: Variant]
private static object CastViaDouble([In][Variant] object AValue, [In]Type ASystemType)
{
	object result;
	if ( AValue is double ) result = CastToType2(AValue, ASystemType);
	else {
		try {
			result = CopyAsSystemType(AValue, typeof(double), false);
			result = CopyAsSystemType(result, ASystemType, false);
		} catch ( Exception LException ) {
			object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
			Borland.Delphi.System.Unit.ExceptObject = LExcept;
			result = CastToType2(AValue, ASystemType);
			Borland.Delphi.System.Unit.ExceptObject = null;
		}
	}
	return result;
}

[return: Variant]
private static object NegateWithFallback([In][Variant] object AValue)
{
	object result;
	double LFloatResult = default;
	try {
		result = op_Implicit((double.IsNaN(LFloatResult = -(ToDouble(AValue))) || double.IsInfinity(LFloatResult)) ? throw new OverflowException() : LFloatResult);
	} catch ( Exception LException ) {
		object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
		Borland.Delphi.System.Unit.ExceptObject = LExcept;
		try {
			// The fallback treats the value as a boolean, negates its ordinal with overflow
			// checking, and truncates the result to a byte without checking. An ordinal of 1
			// becomes -1, stored as 255.
			result = op_Implicit(unchecked((byte)checked(-(BooleanToOrdinal(VarToBoolean(AValue))))));
		} catch ( Exception E ) {
			Borland.Delphi.System.Unit.ExceptObject = E;
			Exception LErr = E;
			UnhandledOperationException(LErr, "Negative", AValue);
			result = Unassigned();
			Borland.Delphi.System.Unit.ExceptObject = null;
		}
		Borland.Delphi.System.Unit.ExceptObject = null;
	}
	return result;
}

/// <summary>
/// Negates integers as Int64 where possible. A value above long.MaxValue, tested through
/// op_GreaterThan, has no Int64 form and is negated as a double. For example, 9223372036854775808
/// becomes the double -9223372036854775808.
/// </summary>
[return: Variant]
private static object NegateWide([In][Variant] object AValue)
{
	object result;
	double LFloatResult = default;
	if ( op_GreaterThan(AValue, op_Implicit(long.MaxValue)) ) {
		result = op_Implicit((double.IsNaN(LFloatResult = -(ToDouble(AValue))) || double.IsInfinity(LFloatResult)) ? throw new OverflowException() : LFloatResult);
	} else {
		// This negation is checked, so long.MinValue, which has no positive counterpart, throws
		// OverflowException, and this method does not catch it.
		result = op_Implicit(checked(-(VarToInt64(AValue))));
	}
	return result;
}

/// <summary>
/// Adds by concatenating both operands' string forms, the last step of the addition chain. If that
/// fails it reports "Add" and returns Unassigned if the report returns.
/// </summary>
[return: Variant]
private static object AddStrings([In][Variant] object ALeft, [In][Variant] object ARight)
{
	object result;
	try {
		result = op_Implicit(VarToString(ALeft) + VarToString(ARight));
	} catch ( Exception LException ) {
		Borland.Delphi.System.Unit.ExceptObject = LException;
		Exception LErr = LException;
		UnhandledOperationException(LErr, "Add", ALeft, ARight);
		result = Unassigned();
		Borland.Delphi.System.Unit.ExceptObject = null;
	}
	return result;
}

/// <summary>
/// Adds as doubles. A NaN or infinite sum, such as 1e308 + 1e308, is raised as OverflowException so
/// it joins conversion failures in the catch.
/// </summary>
[return: Variant]
private static object AddDoubles([In][Variant] object ALeft, [In][Variant] object ARight)
{
	object result;
	double LFloatResult = default;
	try {
		result = op_Implicit((double.IsNaN(LFloatResult = (ToDouble(ALeft)) + ( ToDouble(ARight) )) || double.IsInfinity(LFloatResult)) ? throw new OverflowException() : LFloatResult);
	} catch ( Exception LException ) {
		Borland.Delphi.System.Unit.ExceptObject = LException;
		Exception LErr = LException;
		// Concatenation is the fallback only when either operand's VarType is 8 or 22, with the
		// left operand checked first. Otherwise the failure is reported and Unassigned is returned
		// if the report returns.
		switch ( VarType(ALeft) ) {
			case 8:case 22:result = AddStrings(ALeft, ARight);
			break;
			default:switch ( VarType(ARight) ) {
				case 8:case 22:result = AddStrings(ALeft, ARight);
				break;
				default:UnhandledOperationException(LErr, "Add", ALeft, ARight);
				result = Unassigned();
				break;
			}
			break;
		}
		Borland.Delphi.System.Unit.ExceptObject = null;
	}
	return result;
}

/// <summary>
/// Adds as decimals. A decimal overflow or a failed decimal conversion passes on to AddDoubles.
/// </summary>
[return: Variant]
private static object AddDecimals([In][Variant] object ALeft, [In][Variant] object ARight)
{
	object result;
	try {
		result = op_Implicit((VarToDecimal(ALeft)) + ( VarToDecimal(ARight) ));
	} catch ( Exception LException ) {
		object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
		Borland.Delphi.System.Unit.ExceptObject = LExcept;
		result = AddDoubles(ALeft, ARight);
		Borland.Delphi.System.Unit.ExceptObject = null;
	}
	return result;
}

/// <summary>
/// This is the first step of the addition chain: a checked Int64 sum, then AddDecimals, AddDoubles
/// and AddStrings. For example, long.MaxValue + 1 overflows here and comes back from AddDecimals as
/// the decimal 9223372036854775808.
/// </summary>
[return: Variant]
private static object AddInt64s([In][Variant] object ALeft, [In][Variant] object ARight)
{
	object result;
	try {
		result = op_Implicit(checked((VarToInt64(ALeft)) + ( VarToInt64(ARight) )));
	} catch ( Exception LException ) {
		object LExcept = LException is RuntimeWrappedException ? ( (RuntimeWrappedException)LException ).WrappedException : LException;
		Borland.Delphi.System.Unit.ExceptObject = LExcept;
		result = AddDecimals(ALeft, ARight);
		Borland.Delphi.System.Unit.ExceptObject = null;
	}
	return result;
}
}
}
