/*
 * Converts a boxed variant value to string, Boolean, decimal, integer, currency, date-time, char
 * or byte-array form, and also supplies the helpers that throw the variant error exceptions. The
 * switching converters classify the value with VarTypeOfObject and branch on the returned type
 * code. A null-type code either leaves the target's zero value or, when NullStrictConvert is set,
 * throws through VarTypeNullCastError. An exception raised during a conversion is stored in
 * ExceptObject and passed with the source and target codes to UnhandledConversionException, then
 * cleared. The narrow integer converters build on ToInteger or VarToUInt32 and add their own range
 * checks, and the static constructor sets the rule fields these methods read.
 */
using System; 
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.SysUtils; 
using Borland.Vcl.SysConst; 



namespace Borland.Vcl.Variants { 

public  partial class VariantHelper: TClassHelperBase {

  /// <summary>
  /// Returns the text form of any variant value by switching on its type code. Numeric cases go
  /// through the IntToStr, UIntToStr, FloatToStr and CurrToStr helpers, both date kinds go through
  /// DateTimeToStr, and Booleans also apply BooleanToStringRule. Unknown codes fall back to
  /// Convert.ToString. The result starts as an empty string, so code 0 and a non-strict null both
  /// return "".
  /// </summary>
  internal static String VarToString([In] Object value) {
    
    Exception error; 
    String result = default(String);  result = "";
    try { 
      switch (VarTypeOfObject(value)) {
        // Code 1 is the null case: with NullStrictConvert off it breaks out and returns the empty
        // string; with it on, VarTypeNullCastError throws, and the catch below reports it with
        // target code 8.
        case (1):
          if (! NullStrictConvert)
            break;
          
          VarTypeNullCastError(8);
          break;

        case (2):
          // Small signed codes are widened to int before formatting, so a short -5 prints as "-5"
          // with no sign-extension surprises.
          result = ((String) (Borland.Vcl.SysUtils.Unit.IntToStr((int) ((short) value))));
          break;

        case (3):
          result = ((String) (Borland.Vcl.SysUtils.Unit.IntToStr((int) ((int) value))));
          break;

        case (4):
          result = ((String) (Borland.Vcl.SysUtils.Unit.FloatToStr((float) ((float) value))));
          break;

        case (5):
          result = ((String) (Borland.Vcl.SysUtils.Unit.FloatToStr((double) ((double) value))));
          break;

        case (6):
          result = ((String) (Borland.Vcl.SysUtils.Unit.CurrToStr((Borland.Delphi.System.Currency) ((Borland.Delphi.System.Currency) value))));
          break;

        case (7):
          result = ((String) (Borland.Vcl.SysUtils.Unit.DateTimeToStr((Borland.Delphi.System.TDateTime) ((Borland.Delphi.System.TDateTime) value))));
          break;

        case (8):
          // VarTypeOfObject reported code 8, which the switch handles as a string, so the as-cast
          // hands back the same string.
          result = value as String;
          break;

        case (11):
          // BoolToStr with true asks for the word form instead of a digit. bsrLower and bsrUpper
          // then recase that word, and any other rule, such as the default bsrAsIs, leaves it
          // unchanged.
          result = ((String) (Borland.Vcl.SysUtils.Unit.BoolToStr((bool) ((bool) value), (bool) true)));
          if (  BooleanToStringRule == Borland.Vcl.Variants.TBooleanToStringRule.bsrLower ) 
            result = ((String) (Borland.Vcl.SysUtils.Unit.LowerCase((String) result)));
          else if (  BooleanToStringRule == Borland.Vcl.Variants.TBooleanToStringRule.bsrUpper ) 
            result = ((String) (Borland.Vcl.SysUtils.Unit.UpperCase((String) result)));
          break;

        case (12):
          // Code 12 and the default case both defer to Convert.ToString, which formats the boxed
          // value with the runtime's own rules rather than the helpers used above.
          result = ((String) (System.Convert.ToString((object) value)));
          break;

        case (14):
          decimal decimalValue;
          decimalValue = ((decimal) value);
          // decimal.ToString without a format uses the current culture, so the decimal separator
          // depends on the thread's culture.
          result = ((String) (decimalValue.ToString()));
          break;

        case (16):
          result = ((String) (Borland.Vcl.SysUtils.Unit.IntToStr((int) ((sbyte) value))));
          break;

        case (17):
          // Unsigned codes go through UIntToStr so a large value such as 4000000000 is never
          // printed as a negative number.
          result = ((String) (Borland.Vcl.SysUtils.Unit.UIntToStr((uint) ((byte) value))));
          break;

        case (18):
          result = ((String) (Borland.Vcl.SysUtils.Unit.UIntToStr((uint) ((ushort) value))));
          break;

        case (19):
          result = ((String) (Borland.Vcl.SysUtils.Unit.UIntToStr((uint) ((uint) value))));
          break;

        case (20):
          result = ((String) (Borland.Vcl.SysUtils.Unit.IntToStr((long) ((long) value))));
          break;

        case (21):
          result = ((String) (Borland.Vcl.SysUtils.Unit.UIntToStr((ulong) ((ulong) value))));
          break;

        case (22):
          // A char becomes a one-character string through CharToString.
          result = Borland.Delphi.System.Unit.CharToString((char) ((char) value));
          break;

        case (23):
          // A System.DateTime is turned into a TDateTime first, so code 23 is formatted by the
          // same DateTimeToStr as code 7.
          result = ((String) (Borland.Vcl.SysUtils.Unit.DateTimeToStr((Borland.Delphi.System.TDateTime) ((System.DateTime) value))));
          break;

        // Code 0 leaves the initial empty string.
        case 0:
          break;

        default:
          result = ((String) (System.Convert.ToString((object) value)));
          break;
      }
    } catch (Exception caught) {
      // The caught exception is published in ExceptObject while UnhandledConversionException runs.
      // If that handler returns instead of throwing, the next lines clear it and the method
      // returns the result as it stood when the exception happened.
      Borland.Delphi.System.Unit.ExceptObject = caught as Exception;
      error = caught as Exception;
      // The type code is read again here because nothing earlier in the try kept it. Target 8 is
      // the code this switch treats as string.
      UnhandledConversionException((Exception) error, (int) VarTypeOfObject((object) value), 8);
      Borland.Delphi.System.Unit.ExceptObject = null;
    }
    return result;
  }

  /// <summary>
  /// Returns a Boolean for any variant value. Numeric kinds are true when non-zero, strings and
  /// chars go through ParseBool, and code 12 and unknown codes use Convert.ToBoolean. The result
  /// starts false, so code 0 and a non-strict null give false.
  /// </summary>
  internal static bool VarToBoolean([In] Object value) {
    // zero is a local so the decimal case can compare against a decimal built from 0.
    int zero = default(int);  zero = 0;
    Exception error; 
    bool result = default(bool);  result = false;
    try { 
      switch (VarTypeOfObject(value)) {
        case (1):
          if (! NullStrictConvert)
            break;
          
          // Passes 11, the code this file uses as the Boolean target when reporting failures.
          VarTypeNullCastError(11);
          break;

        case (2):
          result = ((bool) (((short) value) != 0));
          break;

        case (3):
          result = ((bool) (((int) value) != 0));
          break;

        case (4):
          // A float is true unless it equals zero exactly, so 0.0001 gives true and -0.0 gives
          // false.
          result = ((bool) (! ((float) value == 0f)));
          break;

        case (5):
          result = ((bool) (! ((double) value == 0f)));
          break;

        case (6):
          // Currency and TDateTime are compared with their own zero values. A date-time of exactly
          // 0 is false, and any fractional day is true.
          result = (((Borland.Delphi.System.Currency) value != (Borland.Delphi.System.Currency) 0) ? true : false);
          break;

        case (7):
          result = (((Borland.Delphi.System.TDateTime) value != (Borland.Delphi.System.TDateTime) 0) ? true : false);
          break;

        case (8):
          // Strings are not tested for emptiness. ParseBool decides, and whatever it throws is
          // routed to UnhandledConversionException.
          result = ((bool) (ParseBool((String) (value as String))));
          break;

        case (11):
          result = ((bool) ((bool) value));
          break;

        case (12):
          result = ((bool) (System.Convert.ToBoolean((object) value)));
          break;

        case (14):
          result = ((bool) (((decimal) value) != (decimal) (sbyte) zero));
          break;

        case (16):
          result = ((bool) (((sbyte) value) != 0));
          break;

        case (17):
          result = ((bool) (((byte) value) != 0));
          break;

        case (18):
          result = ((bool) (((ushort) value) != 0));
          break;

        case (19):
          result = ((bool) (((uint) value) != 0));
          break;

        case (20):
          result = ((bool) (! ((long) value == 0L)));
          break;

        case (21):
          result = ((bool) (! ((ulong) value == 0ul)));
          break;

        case (22):
          // A char is turned into a one-character string and parsed the same way as a string.
          result = ((bool) (ParseBool(Borland.Delphi.System.Unit.CharToString((char) ((char) value)))));
          break;

        case (23):
          System.DateTime dateValue;
          dateValue = ((System.DateTime) value);
          // A DateTime is compared through its OLE Automation date number, so only the instant
          // whose OADate is 0 gives false.
          result = ((bool) (! ((double) dateValue.ToOADate() == 0f)));
          break;

        case 0:
          break;

        default:
          result = ((bool) (System.Convert.ToBoolean((object) value)));
          break;
      }
    } catch (Exception caught) {
      Borland.Delphi.System.Unit.ExceptObject = caught as Exception;
      error = caught as Exception;
      // Reports with target code 11, matching the Boolean case of the switch.
      UnhandledConversionException((Exception) error, (int) VarTypeOfObject((object) value), 11);
      Borland.Delphi.System.Unit.ExceptObject = null;
    }
    return result;
  }

  /// <summary>
  /// Returns a decimal for any variant value. Integers convert exactly, floating-point values go
  /// through the decimal constructors, strings and chars through ParseDecimal, and Booleans through
  /// BooleanToOrdinal. Out-of-range input, such as a NaN or a huge double, makes those constructors
  /// throw OverflowException, which the catch passes on with target code 14.
  /// </summary>
  internal static decimal VarToDecimal([In] Object value) {
    Exception error; 
    int zero = default(int);  zero = 0;
    // The zero start value is what code 0 and a non-strict null return.
    decimal result = default(decimal);  result = ((decimal) (sbyte) zero);
    try { 
      switch (VarTypeOfObject(value)) {
        case (1):
          if (! NullStrictConvert)
            break;
          
          VarTypeNullCastError(14);
          break;

        case (2):
          result = ((decimal) (((short) value)));
          break;

        case (3):
          result = ((decimal) (((int) value)));
          break;

        case (4):
          // new decimal(float) keeps at most 7 significant digits, so 1.2345678f becomes
          // 1.234568m. The double constructor below keeps up to 15.
          result = ((decimal) (new decimal((float) ((float) value))));
          break;

        case (5):
          result = ((decimal) (new decimal((double) ((double) value))));
          break;

        case (6):
          result = ((decimal) (((Borland.Delphi.System.Currency) value)));
          break;

        case (7):
          // A TDateTime is taken as its double value, so whole days and fractional time both carry
          // into the decimal.
          result = ((decimal) (new decimal((double) ((Borland.Delphi.System.TDateTime) ((Borland.Delphi.System.TDateTime) value)))));
          break;

        case (8):
          result = ((decimal) (ParseDecimal((String) (value as String))));
          break;

        case (11):
          // The value for true comes from BooleanToOrdinal rather than a fixed 1, and false goes
          // through the same helper.
          result = ((decimal) (((decimal) BooleanToOrdinal((bool) ((bool) value)))));
          break;

        case (12):
          result = ((decimal) (System.Convert.ToDecimal((object) value)));
          break;

        case (14):
          result = ((decimal) ((decimal) value));
          break;

        case (16):
          result = ((decimal) (((sbyte) value)));
          break;

        case (17):
          result = ((decimal) (((byte) value)));
          break;

        case (18):
          result = ((decimal) (((ushort) value)));
          break;

        case (19):
          result = ((decimal) (((uint) value)));
          break;

        case (20):
          result = ((decimal) (((long) value)));
          break;

        case (21):
          // Every ulong fits a decimal, so this conversion never overflows.
          result = ((decimal) (((decimal) ((ulong) value))));
          break;

        case (22):
          result = ((decimal) (ParseDecimal(Borland.Delphi.System.Unit.CharToString((char) ((char) value)))));
          break;

        case (23):
          System.DateTime dateValue;
          dateValue = ((System.DateTime) value);
          // A DateTime becomes its OLE Automation date number before conversion, the same number
          // the date-time cases elsewhere in this file use.
          result = ((decimal) (new decimal((double) dateValue.ToOADate())));
          break;

        case 0:
          break;

        default:
          result = ((decimal) (System.Convert.ToDecimal((object) value)));
          break;
      }
    } catch (Exception caught) {
      Borland.Delphi.System.Unit.ExceptObject = caught as Exception;
      error = caught as Exception;
      UnhandledConversionException((Exception) error, (int) VarTypeOfObject((object) value), 14);
      Borland.Delphi.System.Unit.ExceptObject = null;
    }
    return result;
  }

  /// <summary>
  /// Returns an sbyte by getting an int from ToInteger and then checking that it lies between -128
  /// and 127.
  /// </summary>
  internal static sbyte VarToSByte([In] Object value) {
    Exception error; 
    sbyte result = default(sbyte);
    try { 
      int intValue;
      intValue = ToInteger((object) value);
      // Shifting by 128 and comparing unsigned checks both bounds at once. For 127 the shift gives
      // 255, which passes. For 128 it gives 256, and for -129 it gives -1, which reads as
      // 4294967295 unsigned; both raise a range error.
      if ((uint) (intValue - -128) > 255u) 
        throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
      
      result = ((sbyte) (intValue));
    } catch (Exception caught) {
      Borland.Delphi.System.Unit.ExceptObject = caught as Exception;
      error = caught as Exception;
      UnhandledConversionException((Exception) error, (int) VarTypeOfObject((object) value), 16);
      // Unlike the switching converters, this one resets the result to 0 explicitly when the error
      // handler returns.
      result = ((sbyte) 0);
      Borland.Delphi.System.Unit.ExceptObject = null;
    }
    return result;
  }

  /// <summary>
  /// Returns a byte by reusing VarToUInt32, which already rejects negatives, and then capping at
  /// 255. If UnhandledConversionException throws from inside VarToUInt32, the exception lands here
  /// too and is reported a second time with target code 17.
  /// </summary>
  internal static byte VarToByte([In] Object value) {
    Exception error; 
    byte result = default(byte);
    try { 
      uint uintValue;
      uintValue = VarToUInt32((object) value);
      // 256 or more raises a range error, and the catch turns it into a report with target 17 and
      // a result of 0.
      if (uintValue > 255) 
        throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
      
      result = ((byte) (uintValue));
    } catch (Exception caught) {
      Borland.Delphi.System.Unit.ExceptObject = caught as Exception;
      error = caught as Exception;
      UnhandledConversionException((Exception) error, (int) VarTypeOfObject((object) value), 17);
      result = ((byte) 0);
      Borland.Delphi.System.Unit.ExceptObject = null;
    }
    return result;
  }

  /// <summary>
  /// Same scheme as VarToByte with an upper bound of 65535, and failures are reported with target
  /// code 18.
  /// </summary>
  internal static ushort VarToUInt16([In] Object value) {
    Exception error; 
    ushort result = default(ushort);
    try { 
      uint uintValue;
      uintValue = VarToUInt32((object) value);
      if (uintValue > 65535) 
        throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
      
      result = ((ushort) (uintValue));
    } catch (Exception caught) {
      Borland.Delphi.System.Unit.ExceptObject = caught as Exception;
      error = caught as Exception;
      UnhandledConversionException((Exception) error, (int) VarTypeOfObject((object) value), 18);
      result = ((ushort) 0);
      Borland.Delphi.System.Unit.ExceptObject = null;
    }
    return result;
  }

  /// <summary>
  /// Returns a uint. Each signed source is checked for negatives, and each floating source is
  /// rounded and then bounded. Math.Round(double) rounds halves to even, so 2.5 gives 2 and 3.5
  /// gives 4. Results outside 0 to 4294967295 raise a range error that the catch reports with
  /// target code 19.
  /// </summary>
  internal static uint VarToUInt32([In] Object value) {
    Exception error; 
    uint result = default(uint);  result = 0;
    try { 
      System.DateTime dateValue;
      switch (VarTypeOfObject(value)) {
        case (1):
          if (! NullStrictConvert)
            break;
          
          VarTypeNullCastError(19);
          break;

        case (2):
          short shortValue;
          shortValue = ((short) value);
          // A negative short such as -1 raises a range error instead of wrapping to 4294967295.
          if (shortValue < 0) 
            throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
          
          result = ((uint) (shortValue));
          break;

        case (3):
          int intValue;
          intValue = ((int) value);
          if (intValue < 0) 
            throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
          
          result = ((uint) (intValue));
          break;

        case (4):
          long roundedSingle;
          // The checked cast throws OverflowException when the rounded value is beyond long range,
          // for example 1e30f. NaN input also ends up in the catch.
          roundedSingle = checked((long) System.Math.Round((double) ((float) value)));
          // Casting to ulong folds the negative check into the upper bound. -1 becomes
          // 18446744073709551615 and fails, while 4294967295 itself passes.
          if ((ulong) roundedSingle > 4294967295ul) 
            throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
          
          result = ((uint) (roundedSingle));
          break;

        case (5):
          long roundedDouble;
          roundedDouble = checked((long) System.Math.Round((double) ((double) value)));
          if ((ulong) roundedDouble > 4294967295ul) 
            throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
          
          result = ((uint) (roundedDouble));
          break;

        case (6):
          long roundedCurrency;
          // Currency and TDateTime are rounded with their own op_Round operators, then face the
          // same unsigned bound as the floats.
          roundedCurrency = Borland.Delphi.System.Currency.op_Round((Borland.Delphi.System.Currency) value);
          if ((ulong) roundedCurrency > 4294967295ul) 
            throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
          
          result = ((uint) (roundedCurrency));
          break;

        case (7):
          long roundedDate;
          roundedDate = Borland.Delphi.System.TDateTime.op_Round((Borland.Delphi.System.TDateTime) value);
          if ((ulong) roundedDate > 4294967295ul) 
            throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
          
          result = ((uint) (roundedDate));
          break;

        case (8):
          // Strings and chars are parsed by ParseUInt32, so any range rules for text come from
          // that helper.
          result = ((uint) (ParseUInt32((String) (value as String))));
          break;

        case (11):
          int ordinal;
          // Math.Abs makes the ordinal non-negative. If BooleanToOrdinal returns -1 for true, the
          // result here is 1.
          ordinal = System.Math.Abs((int) BooleanToOrdinal((bool) ((bool) value)));
          if (ordinal < 0) 
            throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
          
          result = ((uint) (ordinal));
          break;

        case (12):
          // Convert.ToUInt32 throws OverflowException for values outside the uint range, and the
          // catch reports that failure.
          result = ((uint) (System.Convert.ToUInt32((object) value)));
          break;

        case (14):
          // decimal.ToUInt32 drops the fraction toward zero, so 3.9m gives 3, and it throws
          // OverflowException outside the uint range.
          result = ((uint) (decimal.ToUInt32((decimal) ((decimal) value))));
          break;

        case (16):
          sbyte sbyteValue;
          sbyteValue = ((sbyte) value);
          if (  sbyteValue < 0 ) 
            throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
          
          result = ((uint) (sbyteValue));
          break;

        case (17):
          result = ((uint) (((byte) value)));
          break;

        case (18):
          result = ((uint) (((ushort) value)));
          break;

        case (19):
          result = ((uint) ((uint) value));
          break;

        case (20):
          long longValue;
          longValue = ((long) value);
          // A long is bounded by the same unsigned comparison, so -5 and 4294967296 are both
          // rejected.
          if ((ulong) longValue > 4294967295ul) 
            throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
          
          result = ((uint) (longValue));
          break;

        case (21):
          // A ulong above 4294967295 makes Convert.ToUInt32 throw OverflowException.
          result = ((uint) (System.Convert.ToUInt32((object) ((ulong) value))));
          break;

        case (22):
          result = ((uint) (ParseUInt32(Borland.Delphi.System.Unit.CharToString((char) ((char) value)))));
          break;

        case (23):
          dateValue = ((System.DateTime) value);
          long roundedOADate;
          // A DateTime is converted to its OADate number, rounded half-to-even, and then bounded
          // like the other floating values.
          roundedOADate = checked((long) System.Math.Round((double) dateValue.ToOADate()));
          if ((ulong) roundedOADate > 4294967295ul) 
            throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
          
          result = ((uint) (roundedOADate));
          break;

        case 0:
          break;

        default:
          result = ((uint) (System.Convert.ToUInt32((object) value)));
          break;
      }
    } catch (Exception caught) {
      Borland.Delphi.System.Unit.ExceptObject = caught as Exception;
      error = caught as Exception;
      UnhandledConversionException((Exception) error, (int) VarTypeOfObject((object) value), 19);
      Borland.Delphi.System.Unit.ExceptObject = null;
    }
    return result;
  }

  /// <summary>
  /// Returns a long. Floating and date values are rounded half-to-even before a checked cast,
  /// decimals are truncated, and strings and chars go through ParseInt64. Failures are reported
  /// with target code 20.
  /// </summary>
  internal static long VarToInt64([In] Object value) {
    Exception error; 
    long result = default(long);  result = 0;
    try { 
      switch (VarTypeOfObject(value)) {
        case (1):
          if (! NullStrictConvert)
            break;
          
          VarTypeNullCastError(20);
          break;

        case (2):
          result = ((long) (((short) value)));
          break;

        case (3):
          result = ((long) (((int) value)));
          break;

        case (4):
          // checked makes a value beyond long range, such as 1e20f, throw OverflowException
          // instead of producing an undefined number.
          result = checked((long) (System.Math.Round((double) ((float) value))));
          break;

        case (5):
          result = checked((long) (System.Math.Round((double) ((double) value))));
          break;

        case (6):
          result = Borland.Delphi.System.Currency.op_Round((Borland.Delphi.System.Currency) value);
          break;

        case (7):
          result = Borland.Delphi.System.TDateTime.op_Round((Borland.Delphi.System.TDateTime) value);
          break;

        case (8):
          result = ((long) (ParseInt64((String) (value as String))));
          break;

        case (11):
          result = ((long) (BooleanToOrdinal((bool) ((bool) value))));
          break;

        case (12):
          result = ((long) (System.Convert.ToInt64((object) value)));
          break;

        case (14):
          // decimal.ToInt64 truncates toward zero, so -2.7m gives -2, unlike the rounding used for
          // floats.
          result = ((long) (decimal.ToInt64((decimal) ((decimal) value))));
          break;

        case (16):
          result = ((long) (((sbyte) value)));
          break;

        case (17):
          // Unsigned sources widen through ulong, so every byte, ushort and uint value keeps its
          // magnitude in the long.
          result = ((long) (((long) (ulong) ((byte) value))));
          break;

        case (18):
          result = ((long) (((long) (ulong) ((ushort) value))));
          break;

        case (19):
          result = ((long) (((long) (ulong) ((uint) value))));
          break;

        case (20):
          result = ((long) ((long) value));
          break;

        case (21):
          // A ulong above 9223372036854775807 makes Convert.ToInt64 throw OverflowException, so
          // such values never wrap to negative numbers.
          result = ((long) (System.Convert.ToInt64((object)  System.Convert.ToUInt64((object) value) )));
          break;

        case (22):
          result = ((long) (ParseInt64(Borland.Delphi.System.Unit.CharToString((char) ((char) value)))));
          break;

        case (23):
          System.DateTime dateValue;
          dateValue = ((System.DateTime) value);
          // A DateTime is rounded on its OADate number, so noon of a day rounds to the nearest
          // even whole-day number.
          result = checked((long) (System.Math.Round((double) dateValue.ToOADate())));
          break;

        case 0:
          break;

        default:
          result = ((long) (System.Convert.ToInt64((object) value)));
          break;
      }
    } catch (Exception caught) {
      Borland.Delphi.System.Unit.ExceptObject = caught as Exception;
      error = caught as Exception;
      UnhandledConversionException((Exception) error, (int) VarTypeOfObject((object) value), 20);
      Borland.Delphi.System.Unit.ExceptObject = null;
    }
    return result;
  }

  /// <summary>
  /// Returns a ulong. Signed sources go through Convert.ToUInt64, which throws OverflowException on
  /// negatives, and floating, currency and date values are rounded by RoundToUInt64. Failures are
  /// reported with target code 21.
  /// </summary>
  internal static ulong VarToUInt64([In] Object value) {
    Exception error; 
    ulong result = default(ulong);  result = 0ul;
    try { 
      switch (VarTypeOfObject(value)) {
        case (1):
          if (! NullStrictConvert)
            break;
          
          VarTypeNullCastError(21);
          break;

        case (2):
          // A short of -1 makes Convert.ToUInt64 throw, so negatives never wrap to huge unsigned
          // values.
          result = ((ulong) (System.Convert.ToUInt64((object) ((short) value))));
          break;

        case (3):
          result = ((ulong) (System.Convert.ToUInt64((object) ((int) value))));
          break;

        case (4):
          result = ((ulong) (RoundToUInt64((double) ((float) value))));
          break;

        case (5):
          result = ((ulong) (RoundToUInt64((double) ((double) value))));
          break;

        case (6):
          // Currency and TDateTime are converted to double before rounding, so they share
          // RoundToUInt64 with the float cases.
          result = ((ulong) (RoundToUInt64((double) ((Borland.Delphi.System.Currency) value))));
          break;

        case (7):
          result = ((ulong) (RoundToUInt64((double) (Borland.Delphi.System.TDateTime) ((Borland.Delphi.System.TDateTime) value))));
          break;

        case (8):
          result = ((ulong) (ParseUInt64((String) (value as String))));
          break;

        case (11):
          long ordinal;
          // As in VarToUInt32, Math.Abs turns an ordinal of -1 for true into 1 before the cast.
          ordinal = System.Math.Abs((int) BooleanToOrdinal((bool) ((bool) value)));
          if ((ulong) ordinal > 9223372036854775807ul) 
            throw (Exception) Borland.Delphi.System.Unit.CreateRangeError();
          
          result = ((ulong) (ordinal));
          break;

        case (12):
          result = ((ulong) (System.Convert.ToUInt64((object) value)));
          break;

        case (14):
          // decimal.ToUInt64 truncates toward zero and throws OverflowException for negatives
          // below -1 and for values above the ulong range.
          result = ((ulong) (decimal.ToUInt64((decimal) ((decimal) value))));
          break;

        case (16):
          result = ((ulong) (System.Convert.ToUInt64((object) ((sbyte) value))));
          break;

        case (17):
          result = ((ulong) (((byte) value)));
          break;

        case (18):
          result = ((ulong) (((ushort) value)));
          break;

        case (19):
          result = ((ulong) ((uint) value));
          break;

        case (20):
          result = ((ulong) (System.Convert.ToUInt64((object) ((long) value))));
          break;

        case (21):
          result = ((ulong) (ulong) value);
          break;

        case (22):
          result = ((ulong) (ParseUInt64(Borland.Delphi.System.Unit.CharToString((char) ((char) value)))));
          break;

        case (23):
          System.DateTime dateValue;
          dateValue = ((System.DateTime) value);
          result = ((ulong) (RoundToUInt64((double) dateValue.ToOADate())));
          break;

        case 0:
          break;

        default:
          result = ((ulong) (System.Convert.ToUInt64((object) value)));
          break;
      }
    } catch (Exception caught) {
      Borland.Delphi.System.Unit.ExceptObject = caught as Exception;
      error = caught as Exception;
      UnhandledConversionException((Exception) error, (int) VarTypeOfObject((object) value), 21);
      Borland.Delphi.System.Unit.ExceptObject = null;
    }
    return result;
  }

  /// <summary>
  /// Returns a char without any conversion handler of its own. A boxed char comes back directly,
  /// and any other value yields the first character of its VarToString text.
  /// </summary>
  internal static char VarToChar([In] Object value) {
    if ( value is char ) 
      return ((char) (char) value);
    // The index expression evaluates to 0. When VarToString returns an empty string, for example
    // for code 0 or a non-strict null, the indexer throws IndexOutOfRangeException straight to the
    // caller, since this method has no catch.
    return ((char) VarToString((Object) value)[((int) (checked((uint) 1u - 1)))]);
  }

  /// <summary>
  /// Returns a Currency for any variant value. Small integers go through int, floats and dates
  /// through double, 32-bit unsigned values and longs through long, and decimals are cast directly.
  /// Strings and chars use ParseCurrency, and code 12 and unknown codes go through
  /// Convert.ToDecimal. Failures are reported with target code 6.
  /// </summary>
  internal static Borland.Delphi.System.Currency VarToCurrency([In] Object value) {
    Exception error; 
    Borland.Delphi.System.Currency result = default(Borland.Delphi.System.Currency);  result = ((Borland.Delphi.System.Currency) 0);
    try { 
      System.DateTime dateValue;
      int varType;
      // The type code is kept in a local for the switch, but the catch still asks VarTypeOfObject
      // again.
      varType = VarTypeOfObject(value);
      switch (varType) {
        case 0:
          break;

        case (1):
          if (! NullStrictConvert)
            break;
          
          VarTypeNullCastError(6);
          break;

        case (2):
          result = ((Borland.Delphi.System.Currency) (((int) (((short) value)))));
          break;

        case (3):
          result = ((Borland.Delphi.System.Currency) (((int) (((int) value)))));
          break;

        case (4):
          result = ((Borland.Delphi.System.Currency) (((double) (((float) value)))));
          break;

        case (5):
          result = ((Borland.Delphi.System.Currency) (((double) (((double) value)))));
          break;

        case (6):
          result = ((Borland.Delphi.System.Currency) (((Borland.Delphi.System.Currency) value)));
          break;

        case (7):
          result = ((Borland.Delphi.System.Currency) (((double) (((Borland.Delphi.System.TDateTime) value)))));
          break;

        case (8):
          result = ((Borland.Delphi.System.Currency) (ParseCurrency((String) (value as String))));
          break;

        case (11):
          // A Boolean becomes whatever ordinal BooleanToOrdinal gives, so true need not be 1.
          result = ((Borland.Delphi.System.Currency) (BooleanToOrdinal((bool) ((bool) value))));
          break;

        case (12):
          result = ((Borland.Delphi.System.Currency) (((Borland.Delphi.System.Currency) (System.Convert.ToDecimal((object) value)))));
          break;

        case (14):
          result = ((Borland.Delphi.System.Currency) (((Borland.Delphi.System.Currency) ((decimal) value))));
          break;

        case (16):
          result = ((Borland.Delphi.System.Currency) (((int) (((sbyte) value)))));
          break;

        case (17):
          result = ((Borland.Delphi.System.Currency) (((int) (((byte) value)))));
          break;

        case (18):
          result = ((Borland.Delphi.System.Currency) (((int) (((ushort) value)))));
          break;

        case (19):
          // A uint is widened through ulong to long, so 4294967295 keeps its full value.
          result = ((Borland.Delphi.System.Currency) (((long) (((long) (ulong) ((uint) value))))));
          break;

        case (20):
          result = ((Borland.Delphi.System.Currency) (((long) ((long) value))));
          break;

        case (21):
          // A ulong passes through double, so values above 2^53 are first rounded to the nearest
          // representable double.
          result = ((Borland.Delphi.System.Currency) ((double) (((ulong) value))));
          break;

        case (22):
          result = ((Borland.Delphi.System.Currency) (ParseCurrency(Borland.Delphi.System.Unit.CharToString((char) ((char) value)))));
          break;

        case (23):
          dateValue = ((System.DateTime) value);
          // A DateTime contributes its OADate number, so the currency holds the day count and
          // fraction.
          result = ((Borland.Delphi.System.Currency) (dateValue.ToOADate()));
          break;

        default:
          result = ((Borland.Delphi.System.Currency) (((Borland.Delphi.System.Currency) (System.Convert.ToDecimal((object) value)))));
          break;
      }
    } catch (Exception caught) {
      Borland.Delphi.System.Unit.ExceptObject = caught as Exception;
      error = caught as Exception;
      UnhandledConversionException((Exception) error, (int) VarTypeOfObject((object) value), 6);
      Borland.Delphi.System.Unit.ExceptObject = null;
    }
    return result;
  }

  /// <summary>
  /// Returns a TDateTime by treating numeric sources as their numeric value. Strings and chars go
  /// through ParseDoubleSafe, a System.DateTime is cast directly, and unknown codes go through
  /// Convert.ToDateTime. Failures are reported with target code 7.
  /// </summary>
  internal static Borland.Delphi.System.TDateTime VarToDateTime([In] Object value) {
    Exception error; 
    Borland.Delphi.System.TDateTime result = default(Borland.Delphi.System.TDateTime);  result = ((Borland.Delphi.System.TDateTime) 0);
    try { 
      int varType;
      varType = VarTypeOfObject(value);
      switch (varType) {
        case 0:
          break;

        case (1):
          if (! NullStrictConvert)
            break;
          
          // Passes 5 here, not 7, so the null-cast message names the type that code stands for.
          VarTypeNullCastError(5);
          break;

        case (2):
          result = ((Borland.Delphi.System.TDateTime) (((int) (((short) value)))));
          break;

        case (3):
          result = ((Borland.Delphi.System.TDateTime) (((int) (((int) value)))));
          break;

        case (4):
          result = ((Borland.Delphi.System.TDateTime) (((double) (((float) value)))));
          break;

        case (5):
          result = ((Borland.Delphi.System.TDateTime) (((double) (((double) value)))));
          break;

        case (6):
          result = ((Borland.Delphi.System.TDateTime) (((double) (((Borland.Delphi.System.Currency) value)))));
          break;

        case (7):
          result = ((Borland.Delphi.System.TDateTime) (((Borland.Delphi.System.TDateTime) value)));
          break;

        case (8):
          // Text is handed to ParseDoubleSafe, the same helper used for the char case below.
          result = ((Borland.Delphi.System.TDateTime) (ParseDoubleSafe((String) (value as String))));
          break;

        case (11):
          result = ((Borland.Delphi.System.TDateTime) (BooleanToOrdinal((bool) ((bool) value))));
          break;

        case (12):
          result = ((Borland.Delphi.System.TDateTime) (System.Convert.ToDouble((object) value)));
          break;

        case (14):
          // A decimal is narrowed to double before becoming a TDateTime, so digits beyond double
          // precision are lost.
          result = ((Borland.Delphi.System.TDateTime) (((double) decimal.ToDouble((decimal) ((decimal) value)))));
          break;

        case (16):
          result = ((Borland.Delphi.System.TDateTime) (((int) (((sbyte) value)))));
          break;

        case (17):
          result = ((Borland.Delphi.System.TDateTime) (((int) (((byte) value)))));
          break;

        case (18):
          result = ((Borland.Delphi.System.TDateTime) (((int) (((ushort) value)))));
          break;

        case (19):
          result = ((Borland.Delphi.System.TDateTime) (((long) (((long) (ulong) ((uint) value))))));
          break;

        case (20):
          result = ((Borland.Delphi.System.TDateTime) (((long) ((long) value))));
          break;

        case (21):
          result = ((Borland.Delphi.System.TDateTime) ((double) (((ulong) value))));
          break;

        case (22):
          result = ((Borland.Delphi.System.TDateTime) (ParseDoubleSafe(Borland.Delphi.System.Unit.CharToString((char) ((char) value)))));
          break;

        case (23):
          // Code 23 is the only branch that starts from a System.DateTime, and it relies on the
          // TDateTime cast from it.
          result = ((Borland.Delphi.System.TDateTime) (((System.DateTime) value)));
          break;

        default:
          // Convert.ToDateTime throws for types without a date conversion, and the catch passes
          // that failure on.
          result = ((Borland.Delphi.System.TDateTime) (((Borland.Delphi.System.TDateTime) (System.Convert.ToDateTime((object) value)))));
          break;
      }
    } catch (Exception caught) {
      Borland.Delphi.System.Unit.ExceptObject = caught as Exception;
      error = caught as Exception;
      UnhandledConversionException((Exception) error, (int) VarTypeOfObject((object) value), 7);
      Borland.Delphi.System.Unit.ExceptObject = null;
    }
    return result;
  }

  /// <summary>
  /// Returns the value as a byte array only when VarTypeOfObject reports 8209. Any other code
  /// reaches VarTypeCastError, which always throws, so no other input returns normally.
  /// </summary>
  internal static byte[] VarToBytes([In] Object value) {
    byte[] result = default(byte[]);
    if (  VarTypeOfObject(value) == 8209 ) 
      result = value as byte[];
    else 
      VarTypeCastError((int) VarTypeOfObject((object) value), 8209);
    return result;
  }

  /// <summary>
  /// Sets the default rule fields that the converters read. Null comparisons default to loose, null
  /// conversions default to strict, Booleans print as-is, and the ordinal stored for true is -1.
  /// </summary>
  static  VariantHelper() {
    // Forces the Variants unit's static constructor to run before these defaults are assigned, so
    // anything that unit sets up already exists when the fields below are written.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
    Borland.Vcl.Variants.VariantHelper.NullStrictOperations = ((bool) false);
    Borland.Vcl.Variants.VariantHelper.NullEqualityRule = ((Borland.Vcl.Variants.TNullCompareRule) Borland.Vcl.Variants.TNullCompareRule.ncrLoose);
    Borland.Vcl.Variants.VariantHelper.NullMagnitudeRule = ((Borland.Vcl.Variants.TNullCompareRule) Borland.Vcl.Variants.TNullCompareRule.ncrLoose);
    Borland.Vcl.Variants.VariantHelper.NullAsStringValue = ((String) "");
    // With this true, every switching converter's code-1 branch throws through
    // VarTypeNullCastError unless a caller turns it off.
    Borland.Vcl.Variants.VariantHelper.NullStrictConvert = ((bool) true);
    Borland.Vcl.Variants.VariantHelper.BooleanToStringRule = ((Borland.Vcl.Variants.TBooleanToStringRule) Borland.Vcl.Variants.TBooleanToStringRule.bsrAsIs);
    Borland.Vcl.Variants.VariantHelper.BooleanTrueAsOrdinalValue = ((int) -1);
    // ConversionDepth and CacheLock are only initialized here. The reader-writer lock object is
    // created once per type.
    Borland.Vcl.Variants.VariantHelper.ConversionDepth = ((int) -1);
    Borland.Vcl.Variants.VariantHelper.CacheLock = new Borland.Vcl.SysUtils.TMultiReadExclusiveWriteSynchronizer();
  }
  
  /// <summary>
  /// Throws EVariantInvalidOpError with the plain resource message. Like every error helper in this
  /// file it never returns, although it is declared void.
  /// </summary>
  public static void VarInvalidOpError() {
    throw new EVariantInvalidOpError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SInvalidVarOp"));
  }
  
  /// <summary>
  /// Loads a format string and passes it to EVariantError.CreateFmt with the error's metaclass
  /// instance, so the exception's type matches the metaclass. Type codes are turned into readable
  /// names by VarTypeAsText before formatting.
  /// </summary>
  public static void VarInvalidOpError([In] int ASourceType) {
    Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass metaclass = Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass.VariantInvalidOpErrorInstance;
    String format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVariantInvalidOpOn1");
    Object[] args = new Object[1] {VarTypeAsText((int) ASourceType)};
    throw EVariantError.CreateFmt((Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass) metaclass, format, args);
  }
  
  /// <summary>
  /// The two-type form names both the source and destination types in its message.
  /// </summary>
  public static void VarInvalidOpError([In] int ASourceType, [In] int ADestType) {
    Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass metaclass = Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass.VariantInvalidOpErrorInstance;
    String format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVariantInvalidOpOn2");
    Object[] args = new Object[2] {VarTypeAsText((int) ASourceType), VarTypeAsText((int) ADestType)};
    throw EVariantError.CreateFmt((Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass) metaclass, format, args);
  }
  
  /// <summary>
  /// The operation-name forms put the caller's operation text first, followed by the type names.
  /// </summary>
  public static void VarInvalidOpError([In] String AOperation, [In] int ASourceType) {
    Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass metaclass = Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass.VariantInvalidOpErrorInstance;
    String format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVariantInvalidOpXOn1");
    Object[] args = new Object[2] {AOperation, VarTypeAsText((int) ASourceType)};
    throw EVariantError.CreateFmt((Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass) metaclass, format, args);
  }
  
  public static void VarInvalidOpError([In] String AOperation, [In] int ASourceType, [In] int ADestType) {
    Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass metaclass = Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass.VariantInvalidOpErrorInstance;
    String format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVariantInvalidOpXOn2");
    Object[] args = new Object[3] {AOperation, VarTypeAsText((int) ASourceType), VarTypeAsText((int) ADestType)};
    throw EVariantError.CreateFmt((Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass) metaclass, format, args);
  }
  
  /// <summary>
  /// Only the operation text is formatted, because a null operand has no further type to name.
  /// </summary>
  public static void VarInvalidNullOpError([In] String AOperation) {
    Borland.Vcl.Variants.EVariantInvalidNullOpError.VariantInvalidNullOpMetaclass metaclass = Borland.Vcl.Variants.EVariantInvalidNullOpError.VariantInvalidNullOpMetaclass.VariantInvalidNullOpErrorInstance;
    String format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SInvalidVarNullOp");
    Object[] args = new Object[1] {AOperation};
    throw EVariantError.CreateFmt((Borland.Vcl.Variants.EVariantInvalidNullOpError.VariantInvalidNullOpMetaclass) metaclass, format, args);
  }
  
  /// <summary>
  /// Both invoke overloads load the same format resource and differ only in how many arguments they
  /// supply.
  /// </summary>
  public static void VarInvalidInvokeError([In] String AMethod, [In] int ASourceType) {
    Borland.Vcl.Variants.EVariantInvalidInvokeError.VariantInvalidInvokeMetaclass metaclass = Borland.Vcl.Variants.EVariantInvalidInvokeError.VariantInvalidInvokeMetaclass.VariantInvalidInvokeErrorInstance;
    String format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVariantInvalidInvoke");
    Object[] args = new Object[2] {AMethod, VarTypeAsText((int) ASourceType)};
    throw EVariantError.CreateFmt((Borland.Vcl.Variants.EVariantInvalidInvokeError.VariantInvalidInvokeMetaclass) metaclass, format, args);
  }
  
  public static void VarInvalidInvokeError([In] String AMethod, [In] int ASourceType, [In] int ADestType) {
    Borland.Vcl.Variants.EVariantInvalidInvokeError.VariantInvalidInvokeMetaclass metaclass = Borland.Vcl.Variants.EVariantInvalidInvokeError.VariantInvalidInvokeMetaclass.VariantInvalidInvokeErrorInstance;
    String format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVariantInvalidInvoke");
    Object[] args = new Object[3] {AMethod, VarTypeAsText((int) ASourceType), VarTypeAsText((int) ADestType)};
    throw EVariantError.CreateFmt((Borland.Vcl.Variants.EVariantInvalidInvokeError.VariantInvalidInvokeMetaclass) metaclass, format, args);
  }
  
  /// <summary>
  /// Throws EVariantInvalidArgError with a fixed message and takes no arguments.
  /// </summary>
  public static void VarInvalidArgError() {
    throw new EVariantInvalidArgError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVarInvalid"));
  }
  
  /// <summary>
  /// The type code is formatted as the raw number, not through VarTypeAsText.
  /// </summary>
  public static void VarInvalidVarTypeError([In] int ASourceType) {
    Borland.Vcl.Variants.EVariantInvalidVarTypeError.VariantInvalidVarTypeMetaclass metaclass = Borland.Vcl.Variants.EVariantInvalidVarTypeError.VariantInvalidVarTypeMetaclass.VariantInvalidVarTypeErrorInstance;
    String format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVariantInvalidVarType");
    Object[] args = new Object[1] {ASourceType};
    throw EVariantError.CreateFmt((Borland.Vcl.Variants.EVariantInvalidVarTypeError.VariantInvalidVarTypeMetaclass) metaclass, format, args);
  }
  
  /// <summary>
  /// The parameterless cast error carries a fixed message without any type names.
  /// </summary>
  public static void VarTypeCastError() {
    throw new EVariantTypeCastError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SInvalidVarCast"));
  }
  
  public static void VarTypeCastError([In] int ASourceType) {
    Borland.Vcl.Variants.EVariantTypeCastError.VariantTypeCastMetaclass metaclass = Borland.Vcl.Variants.EVariantTypeCastError.VariantTypeCastMetaclass.VariantTypeCastErrorInstance;
    String format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVariantTypeCastOn");
    Object[] args = new Object[1] {VarTypeAsText((int) ASourceType)};
    throw EVariantError.CreateFmt((Borland.Vcl.Variants.EVariantTypeCastError.VariantTypeCastMetaclass) metaclass, format, args);
  }
  
  /// <summary>
  /// VarToBytes uses this overload, which formats the source and destination type names.
  /// </summary>
  public static void VarTypeCastError([In] int ASourceType, [In] int ADestType) {
    Borland.Vcl.Variants.EVariantTypeCastError.VariantTypeCastMetaclass metaclass = Borland.Vcl.Variants.EVariantTypeCastError.VariantTypeCastMetaclass.VariantTypeCastErrorInstance;
    String format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVariantTypeCastTo");
    Object[] args = new Object[2] {VarTypeAsText((int) ASourceType), VarTypeAsText((int) ADestType)};
    throw EVariantError.CreateFmt((Borland.Vcl.Variants.EVariantTypeCastError.VariantTypeCastMetaclass) metaclass, format, args);
  }
  
  /// <summary>
  /// Throws EVariantTypeNullCastError using the same format as the two-type cast error, with the
  /// passed code as the first name and code 1 as the second. The switching converters pass their
  /// own target code here.
  /// </summary>
  public static void VarTypeNullCastError([In] int ASourceType) {
    Borland.Vcl.Variants.EVariantTypeNullCastError.VariantTypeNullCastMetaclass metaclass = Borland.Vcl.Variants.EVariantTypeNullCastError.VariantTypeNullCastMetaclass.VariantTypeNullCastErrorInstance;
    String format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVariantTypeCastTo");
    Object[] args = new Object[2] {VarTypeAsText((int) ASourceType), VarTypeAsText((int) 1)};
    throw EVariantError.CreateFmt((Borland.Vcl.Variants.EVariantTypeNullCastError.VariantTypeNullCastMetaclass) metaclass, format, args);
  }
}


}
