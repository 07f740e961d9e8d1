/*
 * Currency is a fixed-point number kept as a 64-bit integer scaled by FFactor (10000), which is
 * the layout decimal.ToOACurrency and decimal.FromOACurrency use. Values from double are scaled
 * and rounded through Unit.Round, and a failure there is reported through Unit.OverflowError.
 * Values from decimal, strings and most objects go through decimal.ToOACurrency. The arithmetic
 * and comparison operators work directly on the raw scaled integers, mostly in checked arithmetic.
 * The IConvertible members divide by FFactor with truncation toward zero and then range-check the
 * result. Every member reads the scale and bounds that the static constructor sets.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Delphi.System
{
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct Currency : IFormattable, IComparable, IConvertible
    {
        /// <summary>
        /// Raw amount times FFactor, so 1.5 is stored as 15000 and the smallest step is 0.0001.
        /// </summary>
        private long FValue;

        /// <summary>
        /// FMinValue and FMaxValue are raw scaled bounds, so MinValue() stands for long.MinValue /
        /// 10000, about -922337203685477.5808.
        /// </summary>
        private static long FMinValue;
        private static long FMaxValue;
        private static long FFactor;

        static Currency()
        {
            FMinValue = long.MinValue;
            FMaxValue = long.MaxValue;
            FFactor = 10000L;
        }

        public Currency([In] double Value)
        {
            // The field must be definitely assigned before the try, because the catch path does
            // not assign it. If Unit.OverflowError returns, the value stays 0.
            FValue = 0;

            try
            {
                // Scales first and rounds second. For example, 1.23456 becomes 12345.6, and
                // Unit.Round then turns that into the raw integer.
                FValue = Unit.Round(Value * (double)FFactor);
            }
            catch (Exception E)
            {
                // Objects thrown that are not Exception arrive wrapped in RuntimeWrappedException.
                // Unwrapping them lets ExceptObject hold what was really thrown.
                object inner = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;

                // The caught exception is stored in Unit.ExceptObject while the error call runs, then
                // cleared.
                Unit.ExceptObject = inner;

                Unit.OverflowError(Unit.LoadResourceString(typeof(Unit), "Borland.Delphi.System:SCurrencyOutOfRangeError"));

                Unit.ExceptObject = null;
            }
        }

        public Currency([In] decimal Value)
        {
            // ToOACurrency multiplies by 10000 and throws OverflowException when the result falls
            // outside the long range.
            FValue = decimal.ToOACurrency(Value);
        }

        public override string ToString()
        {
            return ToString(GeneralFormatString(), null);
        }

        /// <summary>
        /// Picks the format used by the parameterless ToString overloads. "0.####" shows up to four
        /// decimals with no trailing zeros, so raw 15000 prints as "1.5".
        /// </summary>
        public String GeneralFormatString()
        {
            if (FValue == 0)
            {
                return "0";
            }
            else
            {
                return "0.####";
            }
        }

        public static Currency Parse([In] string AValue)
        {
            Currency result;

            // Parse errors from Decimal.Parse (format, null or overflow) propagate to the caller.
            // "12.34" ends up as raw 123400.
            result.FValue = decimal.ToOACurrency(Decimal.Parse(AValue));

            return result;
        }

        public static Currency Parse([In] string AValue, IFormatProvider AProvider)
        {
            Currency result;

            result.FValue = decimal.ToOACurrency(Decimal.Parse(AValue, AProvider));

            return result;
        }

        public static Currency Parse([In] string AValue, global::System.Globalization.NumberStyles AStyle)
        {
            Currency result;

            result.FValue = decimal.ToOACurrency(Decimal.Parse(AValue, AStyle));

            return result;
        }

        public static Currency Parse([In] string AValue, global::System.Globalization.NumberStyles AStyle, IFormatProvider AProvider)
        {
            Currency result;

            result.FValue = decimal.ToOACurrency(Decimal.Parse(AValue, AStyle, AProvider));

            return result;
        }

        public static bool TryParse([In] string AValue, global::System.Globalization.NumberStyles AStyle, IFormatProvider AProvider, out Currency AResult)
        {
            bool result;

            // The out parameter is assigned up front, so any failure leaves AResult at zero.
            AResult = default(Currency);

            try
            {
                AResult.FValue = decimal.ToOACurrency(Decimal.Parse(AValue, AStyle, AProvider));

                result = true;
            }
            catch (Exception E)
            {
                object inner = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;

                Unit.ExceptObject = inner;

                result = false;

                Unit.ExceptObject = null;
            }

            return result;
        }

        public static Currency MinValue()
        {
            Currency result;

            result.FValue = FMinValue;

            return result;
        }

        public static Currency MaxValue()
        {
            Currency result;

            result.FValue = FMaxValue;

            return result;
        }

        /// <summary>
        /// Takes an already scaled raw value with no multiplication, so FromOACurrency(15000)
        /// equals 1.5.
        /// </summary>
        public static Currency FromOACurrency([In] long Value)
        {
            Currency result;

            result.FValue = Value;

            return result;
        }

        public long ToOACurrency()
        {
            return FValue;
        }

        /// <summary>
        /// Reads 8 bytes from offset 0 in the machine's byte order, the same order ToBytes writes.
        /// BitConverter throws on a null array or on one shorter than 8 bytes.
        /// </summary>
        public static Currency FromBytes([In] byte[] AValue)
        {
            Currency result;

            result.FValue = BitConverter.ToInt64(AValue, 0);

            return result;
        }

        public static byte[] ToBytes([In] Currency Value)
        {
            return BitConverter.GetBytes(Value.FValue);
        }

        /// <summary>
        /// Known types are mapped directly. Null and false become 0, and true becomes -1 (raw
        /// -10000). Anything else is turned into text and parsed, and if that throws,
        /// Convert.ToDecimal is tried instead. Exceptions from that fallback propagate.
        /// </summary>
        public static Currency FromObject(object AObject)
        {
            Currency result;
            if (AObject == null)
                result.FValue = (long) 0;
            else if (AObject is Currency)
                result.FValue = ((Currency)AObject).FValue;
            else if (AObject is decimal)
                result.FValue = decimal.ToOACurrency((decimal)AObject);
            else if (AObject is bool)
                if ((bool)AObject)
                    result.FValue = checked((long)0 - FFactor);
                else
                    result.FValue = (long) 0;
            else
            {
                try
                {
                    // Convert.ToString and Parse both use the current culture unless AObject
                    // formats itself otherwise.
                    result = Parse(Convert.ToString(AObject));
                }
                catch (Exception E)
                {
                    object inner = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;

                    Unit.ExceptObject = inner;

                    result.FValue = decimal.ToOACurrency(Convert.ToDecimal(AObject));

                    Unit.ExceptObject = null;
                }
            }


            return result;
        }

        /// <summary>
        /// Integer division truncates toward zero, so raw -15000 (-1.5) gives -1.
        /// </summary>
        public static long op_Trunc([In] Currency Value)
        {
            return Value.FValue / FFactor;
        }

        public static long op_Round([In] Currency Value)
        {
            // Math.Round on a double rounds midpoints to even. Raw 25000 (2.5) gives 2, and raw
            // 35000 (3.5) gives 4.
            return checked((long)Math.Round((double)Value.FValue / (double)FFactor));
        }

        public static Currency operator -([In] Currency Value)
        {
            Currency result;

            // Checked, so negating the raw long.MinValue throws OverflowException.
            result.FValue = checked((long)0 - Value.FValue);

            return result;
        }

        public static Currency operator +([In] Currency Value)
        {
            Currency result;

            result.FValue = Value.FValue;

            return result;
        }

        public static Currency operator ++([In] Currency Value)
        {
            Currency result;

            // Adds one whole unit (FFactor), not one raw step of 0.0001.
            result.FValue = checked(Value.FValue + FFactor);

            return result;
        }

        public static Currency operator --([In] Currency Value)
        {
            Currency result;

            result.FValue = checked(Value.FValue - FFactor);

            return result;
        }

        public static Currency operator +([In] Currency Left, [In] Currency Right)
        {
            Currency result;

            // Both operands share the same scale, so the raw values add directly. Overflow throws.
            result.FValue = checked(Left.FValue + Right.FValue);

            return result;
        }

        public static Currency operator -([In] Currency Left, [In] Currency Right)
        {
            Currency result;

            result.FValue = checked(Left.FValue - Right.FValue);

            return result;
        }

        public static Currency operator *([In] Currency Left, [In] Currency Right)
        {
            Currency result;

            // The raw product has scale 10^8, and dividing by FFactor brings it back to 10^4. For
            // 1.5 * 2, 15000 * 20000 = 300000000, and / 10000 gives 30000, which is 3.0. The
            // intermediate raw product must fit in a long, and extra digits are truncated toward
            // zero.
            result.FValue = checked(Left.FValue * Right.FValue) / FFactor;

            return result;
        }

        public static double operator /([In] Currency Left, [In] Currency Right)
        {
            // The scales cancel in the quotient, so 6 / 2 returns 3.
            double result = (double)Left.FValue / (double)Right.FValue;

            // A zero divisor yields infinity, or NaN for 0 / 0. Either one is reported as
            // OverflowException rather than DivideByZeroException.
            if (double.IsNaN(result) || double.IsInfinity(result))
                throw new OverflowException();

            return result;
        }

        public static double operator %([In] Currency Left, [In] Currency Right)
        {
            // The remainder of the raw values is scaled back. For 7.5 % 2, 75000 % 20000 = 15000,
            // which gives 1.5. A zero Right throws DivideByZeroException from the long remainder.
            return (double)(Left.FValue % Right.FValue) / (double)FFactor;
        }

        public static bool operator ==([In] Currency Left, [In] Currency Right)
        {
            // Equality and ordering compare raw integers, which is exact because both sides share
            // one scale.
            return Left.FValue == Right.FValue;
        }

        public static bool operator !=([In] Currency Left, [In] Currency Right)
        {
            return Left.FValue != Right.FValue;
        }

        public static bool operator <([In] Currency Left, [In] Currency Right)
        {
            return Left.FValue < Right.FValue;
        }

        public static bool operator <=([In] Currency Left, [In] Currency Right)
        {
            return Left.FValue <= Right.FValue;
        }

        public static bool operator >([In] Currency Left, [In] Currency Right)
        {
            return Left.FValue > Right.FValue;
        }

        public static bool operator >=([In] Currency Left, [In] Currency Right)
        {
            return Left.FValue >= Right.FValue;
        }

        public static implicit operator Currency([In] int Value)
        {
            Currency result;

            // An int times 10000 always fits in a long, so this check cannot fail. The long
            // overload below can overflow.
            result.FValue = checked((long)Value * FFactor);

            return result;
        }

        public static implicit operator Currency([In] long Value)
        {
            Currency result;

            result.FValue = checked(Value * FFactor);

            return result;
        }

        public static implicit operator Currency([In] double Value)
        {
            Currency result = default(Currency);

            try
            {
                // Goes through decimal before rounding. Converting NaN, infinity or a magnitude
                // beyond decimal throws OverflowException, which the catch reports as a currency
                // range error.
                result.FValue = Unit.Round((double)((decimal)Value * (decimal)10000));
            }
            catch (Exception E)
            {
                object inner = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;

                Unit.ExceptObject = inner;

                Unit.OverflowError(Unit.LoadResourceString(typeof(Unit), "Borland.Delphi.System:SCurrencyOutOfRangeError"));

                Unit.ExceptObject = null;
            }

            return result;
        }

        public static implicit operator double([In] Currency Value)
        {
            // Raw values above 2^53 in magnitude can lose low digits in the double.
            return (double)Value.FValue / (double)FFactor;
        }

        public static implicit operator Currency([In] decimal Value)
        {
            Currency result;

            result.FValue = decimal.ToOACurrency(Value);

            return result;
        }

        public static implicit operator decimal([In] Currency Value)
        {
            return decimal.FromOACurrency(Value.FValue);
        }

        public String ToString(string AFormat, IFormatProvider AProvider)
        {
            // Formats through decimal, so AFormat follows decimal format strings; for example
            // "0.00" turns raw 15000 into "1.50".
            return decimal.FromOACurrency(FValue).ToString(AFormat, AProvider);
        }

        public Int32 CompareTo(object AValue)
        {
            Currency other;
            if (AValue is Currency)
                other = (Currency)AValue;
            else
                other = FromOACurrency(decimal.ToOACurrency(Convert.ToDecimal(AValue)));

            if (FValue < other.FValue)
                return -1;
            else
                if (FValue > other.FValue)
                    return 1;
                else
                    return 0;
        }

        public TypeCode GetTypeCode()
        {
            // Returning Object makes Convert treat this type as non-primitive, so
            // Convert.ChangeType goes through ToType.
            return TypeCode.Object;
        }

        public Int16 ToInt16(IFormatProvider AProvider)
        {
            long value = FValue / FFactor;

            // Adding 32768 shifts the valid range [-32768, 32767] onto [0, 65535]. Anything below
            // it wraps to a huge ulong, so one comparison rejects both ends. For example, -32769
            // becomes -1, which as a ulong is far above 65535.
            if ((ulong)(value + 32768L) > 65535UL)
                throw (Exception)Unit.CreateRangeError();

            return (short)value;
        }

        public Int32 ToInt32(IFormatProvider AProvider)
        {
            long value = FValue / FFactor;

            // Same shift test as ToInt16, for the 32-bit range.
            if ((ulong)(value + 2147483648L) > 4294967295UL)
                throw (Exception)Unit.CreateRangeError();

            return (int)value;
        }

        public Single ToSingle(IFormatProvider AProvider)
        {
            return (float)((double)FValue / (double)FFactor);
        }

        public Double ToDouble(IFormatProvider AProvider)
        {
            return (double)FValue / (double)FFactor;
        }

        public DateTime ToDateTime(IFormatProvider AProvider)
        {
            // Reads the value as an OLE Automation date: the whole part counts days and the
            // fraction is the time of day.
            return DateTime.FromOADate(ToDouble(AProvider));
        }

        public Boolean ToBoolean(IFormatProvider AProvider)
        {
            return FValue != (long) 0;
        }

        public decimal ToDecimal(IFormatProvider AProvider)
        {
            return decimal.FromOACurrency(FValue);
        }

        public SByte ToSByte(IFormatProvider AProvider)
        {
            long value = FValue / FFactor;

            if ((ulong)(value + 128L) > 255UL)
                throw (Exception)Unit.CreateRangeError();

            return (sbyte)value;
        }

        public Byte ToByte(IFormatProvider AProvider)
        {
            long value = FValue / FFactor;

            // Casting a negative value to ulong makes it huge, so this single comparison rejects
            // both negatives and values above 255.
            if ((ulong)value > 255U)
                throw (Exception)Unit.CreateRangeError();

            return (byte)value;
        }

        public UInt16 ToUInt16(IFormatProvider AProvider)
        {
            long value = FValue / FFactor;

            if ((ulong)value > (ulong)ushort.MaxValue)
                throw (Exception)Unit.CreateRangeError();

            return (ushort)value;
        }

        public UInt32 ToUInt32(IFormatProvider AProvider)
        {
            long value = FValue / FFactor;

            if ((ulong)value > (ulong)uint.MaxValue)
                throw (Exception)Unit.CreateRangeError();

            return (uint)value;
        }

        public Int64 ToInt64(IFormatProvider AProvider)
        {
            return FValue / FFactor;
        }

        public UInt64 ToUInt64(IFormatProvider AProvider)
        {
            long value = FValue / FFactor;

            // ulong.MaxValue / 2 equals long.MaxValue, and value can be at most long.MaxValue /
            // 10000, so in effect only negatives fail.
            if ((ulong)value > ulong.MaxValue / 2U)
                throw (Exception)Unit.CreateRangeError();

            return (ulong)value;
        }

        public String ToString(IFormatProvider AProvider)
        {
            return ToString(GeneralFormatString(), AProvider);
        }

        public char ToChar(IFormatProvider AProvider)
        {
            // Takes the first character of the general format. 12.5 gives '1', and a negative
            // value gives '-'.
            return ToString(AProvider)[(1 - 1)];
        }

        public Object ToType(Type AType, IFormatProvider AProvider)
        {
            // Returns a boxed copy of this value for its own type.
            if (AType == typeof(Currency))
                return this;

            TypeCode typeCode = Type.GetTypeCode(AType);

            // Type.GetTypeCode returns Empty for a null type, so a null AType yields null.
            if (typeCode == TypeCode.Empty)
                return null;
            else
                return Convert.ChangeType((double)FValue / (double)FFactor, AType, AProvider);
        }
    }
}
