/*
 * Wraps a DateTime as a value type that also behaves as an OLE Automation date: a double counting
 * days from 1899-12-30, with the time of day as the fraction. Numeric conversions, arithmetic
 * between two values, and the casts to and from numbers all go through ToOADate and FromOADate.
 * Comparisons, decoding and the TimeSpan or day-offset operators work on the wrapped DateTime
 * directly. Encoding funnels into TryEncodeDateTime, which accepts only years 100 to 9999 with
 * valid fields; the throwing Encode variants report failure through Unit.ConvertError with a
 * resource message.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Borland.Delphi.System
{
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public partial struct TDateTime : IFormattable, IComparable, IConvertible
	{
		#region Private fields

		/// <summary>
		/// The only instance field; a default-initialized struct holds DateTime.MinValue, which
		/// ToOADate reports as 0.
		/// </summary>
		private DateTime FValue;
		private static DateTime FMinValue;
		private static DateTime FMaxValue;

		#endregion

		static TDateTime()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
			// Bounds that match the year 100 to 9999 window enforced by DecodeDate and
			// TryEncodeDateTime; MinValue and MaxValue hand them out.
			FMinValue = new DateTime(100, 1, 1, 0, 0, 0, 0);
			FMaxValue = new DateTime(9999, 12, 31, 23, 59, 59, 999);
		}

		#region Structure functions

		public TDateTime([In] double AValue)
		{
			// DateTime.FromOADate throws ArgumentException outside its OA range; 0.5 gives
			// 1899-12-30 12:00.
			FValue = DateTime.FromOADate(AValue);
		}

		public TDateTime([In] int ADays)
		{
			// Whole-day form: 1 maps to 1899-12-31 00:00.
			FValue = DateTime.FromOADate(ADays);
		}

		public TDateTime([In] int AYear, [In] int AMonth, [In] int ADay, [In] int AHour, [In] int AMinute, [In] int ASecond, [In] int AMilliSecond)
		{
			FValue = new DateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond);
		}

		#endregion
		#region System.Object methods

		public override string ToString()
		{
			return FValue.ToString();
		}

		#endregion
		#region System.IFormattable members

		public string ToString(string AFormat, IFormatProvider AProvider)
		{
			return FValue.ToString(AFormat, AProvider);
		}

		#endregion
		#region System.IComparable members

		public int CompareTo(object AValue)
		{
			// Tries each reading in turn: a TDateTime or DateTime compares directly, then
			// Convert.ToDateTime (so strings are parsed), and only if that throws is the value
			// read as an OA day count.
			if      (AValue is TDateTime) return FValue.CompareTo(((TDateTime)AValue).FValue);
			else if (AValue is DateTime)  return FValue.CompareTo((DateTime)AValue);
			else
				try
				{
					try                   { return FValue.CompareTo(Convert.ToDateTime(AValue)); }
					catch (Exception LEx)
					{
						// The caught exception is published in Unit.ExceptObject while the numeric
						// fallback runs and is cleared afterwards; if the fallback throws too, the
						// outer handler replaces it with the new exception.
						Unit.ExceptObject = LEx;
						int LResult = FValue.CompareTo(DateTime.FromOADate(Convert.ToDouble(AValue)));
						Unit.ExceptObject = null;
						return LResult;
					}
				}
				catch (Exception LEx)
				{
					Unit.ExceptObject = LEx;
					// Both readings failed, so a conversion error is raised with the resource
					// message; 0 is returned only if Unit.ConvertError comes back without
					// throwing.
					Unit.ConvertError(Unit.LoadResourceString(typeof(Unit), "Borland.Delphi.System:SObjectToDateError"));
					Unit.ExceptObject = null;
					return 0;
				}
		}

		#endregion
		#region System.IConvertible members

		public TypeCode GetTypeCode()
		{
			return TypeCode.Object;
		}

		public Int16 ToInt16(IFormatProvider AProvider)
		{
			long LValue = Unit.Trunc(ToOADate());
			// Adding 32768 shifts the Int16 range to 0..65535, and the unsigned cast turns any
			// negative sum into a huge value, so one comparison checks both ends; for example,
			// -32769 becomes -1, then 2^64-1, and fails.
			if ((ulong)(LValue + 32768L) > 0xFFFF) throw (Exception)Unit.CreateRangeError();
			return unchecked((Int16)LValue);
		}

		public int ToInt32(IFormatProvider AProvider)
		{
			long LValue = Unit.Trunc(ToOADate());
			// Same shift for Int32; for example, 2000-01-01 12:00 is OA 36526.5, which truncates
			// to 36526, well within range.
			if ((ulong)(LValue + 2147483648L) > 0xFFFFFFFF) throw (Exception)Unit.CreateRangeError();
			return (int)LValue;
		}

		public Single ToSingle(IFormatProvider AProvider)
		{
			Single LValue = unchecked((Single)ToOADate());
			if (Single.IsInfinity(LValue) || Single.IsNaN(LValue)) throw new OverflowException();
			return LValue;
		}

		public double ToDouble(IFormatProvider AProvider)
		{
			return ToOADate();
		}

		public DateTime ToDateTime(IFormatProvider AProvider)
		{
			return FValue;
		}

		public bool ToBoolean(IFormatProvider AProvider)
		{
			// True for every value except OA 0, that is 1899-12-30 00:00 and the default struct.
			return (ToOADate() != 0.0F);
		}

		public Decimal ToDecimal(IFormatProvider AProvider)
		{
			return Convert.ToDecimal(ToOADate());
		}

		public SByte ToSByte(IFormatProvider AProvider)
		{
			long LValue = Unit.Trunc(ToOADate());
			if ((ulong)(LValue + 128L) > 0xFF) throw (Exception)Unit.CreateRangeError();
			return unchecked((SByte)LValue);
		}

		public byte ToByte(IFormatProvider AProvider)
		{
			long LValue = Unit.Trunc(ToOADate());
			// Unsigned targets need no offset: a negative day count wraps to a huge ulong and
			// fails the same check.
			if ((ulong)LValue > 0xFF) throw (Exception)Unit.CreateRangeError();
			return unchecked((byte)LValue);
		}

		public ushort ToUInt16(IFormatProvider AProvider)
		{
			long LValue = Unit.Trunc(ToOADate());
			if ((ulong)LValue > 0xFFFF) throw (Exception)Unit.CreateRangeError();
			return unchecked((ushort)LValue);
		}

		public uint ToUInt32(IFormatProvider AProvider)
		{
			long LValue = Unit.Trunc(ToOADate());
			if ((ulong)LValue > 0xFFFFFFFF) throw (Exception)Unit.CreateRangeError();
			return unchecked((uint)LValue);
		}

		public Int64 ToInt64(IFormatProvider AProvider)
		{
			return Unit.Trunc(ToOADate());
		}

		public UInt64 ToUInt64(IFormatProvider AProvider)
		{
			long LValue = Unit.Trunc(ToOADate());
			// Int64 holds any truncated OA value, so only the sign needs checking.
			if (LValue < 0) throw (Exception)Unit.CreateRangeError();
			return unchecked((UInt64)LValue);
		}

		public string ToString(IFormatProvider AProvider)
		{
			return FValue.ToString(AProvider);
		}

		public char ToChar(IFormatProvider AProvider)
		{
			// Returns the first character of the provider-formatted text.
			return ToString(AProvider)[0];
		}

		public object ToType(Type AType, IFormatProvider AProvider)
		{
			// Asking for this type returns a boxed copy; every target other than a null type is
			// handed to DateTime's own IConvertible conversion, so numeric targets follow
			// DateTime's rules, not the OA-based methods above.
			if (AType == typeof(TDateTime)) return (object)this;
			switch (Type.GetTypeCode(AType))
			{
				// Type.GetTypeCode gives Empty for a null type, which yields the value at OA 0.
				case TypeCode.Empty: return (object)FromOADate(0.0);
				default: return ((IConvertible)(object)FValue).ToType(AType, AProvider);
			}
		}

		#endregion
		#region Decode methods

		public int Year()
		{
			return FValue.Year;
		}

		public int Month()
		{
			return FValue.Month;
		}

		public int Day()
		{
			return FValue.Day;
		}

		public int Hour()
		{
			return FValue.Hour;
		}

		public int Minute()
		{
			return FValue.Minute;
		}

		public int Second()
		{
			return FValue.Second;
		}

		public int MilliSecond()
		{
			return FValue.Millisecond;
		}

		public int DayOfYear()
		{
			return FValue.DayOfYear;
		}

		public TDateTime Time()
		{
			// Rebuilds only the clock fields through EncodeTime, which places them on 1899-12-30,
			// so the result's OA value is just the fraction of a day; for example, 2000-01-01
			// 06:00 gives 0.25.
			return EncodeTime((ushort)FValue.Hour, (ushort)FValue.Minute, (ushort)FValue.Second, (ushort)FValue.Millisecond);
		}

		public TDateTime Date()
		{
			TDateTime LResult;
			// Setting the field of an unassigned local is allowed because it is the struct's only
			// instance field.
			LResult.FValue = FValue.Date;
			return LResult;
		}

		public static bool IsLeapYear(ushort AYear)
		{
			return DateTime.IsLeapYear(AYear);
		}

		public static ushort DaysInMonth(ushort AYear, ushort AMonth)
		{
			return unchecked((ushort)DateTime.DaysInMonth(AYear, AMonth));
		}

		#endregion
		#region Encode methods

		public static TDateTime Now()
		{
			TDateTime LResult;
			LResult.FValue = DateTime.Now;
			return LResult;
		}

		public static TDateTime TheDate()
		{
			return Now().Date();
		}

		public static TDateTime TheTime()
		{
			return Now().Time();
		}

		public static ushort TheYear()
		{
			return unchecked((ushort)(Now().Year()));
		}

		public static void DecodeDate([In] TDateTime AValue, out ushort AYear, out ushort AMonth, out ushort ADay)
		{
			ushort LDOW;
			DecodeDate(AValue, out AYear, out AMonth, out ADay, out LDOW);
		}

		public static bool DecodeDate([In] TDateTime AValue, out ushort AYear, out ushort AMonth, out ushort ADay, out ushort ADOW)
		{
			AYear = unchecked((ushort)AValue.Year());
			// Outside the supported year window every output is zeroed and false is returned.
			// Inside it, the return value is the leap-year flag, not a success flag, so 2001-03-05
			// returns false even though decoding succeeded.
			if (AYear < 100 || AYear > 9999)
			{
				AYear = 0;
				AMonth = 0;
				ADay   = 0;
				ADOW   = 0;
				return false;
			}
			AMonth = unchecked((ushort)AValue.Month());
			ADay   = unchecked((ushort)AValue.Day());
			ADOW   = unchecked((ushort)AValue.DayOfWeek());
			return IsLeapYear(AYear);
		}

		public static void DecodeTime([In] TDateTime AValue, out ushort AHour, out ushort AMinute, out ushort ASecond, out ushort AMilliSecond)
		{
			AHour        = unchecked((ushort)AValue.Hour());
			AMinute      = unchecked((ushort)AValue.Minute());
			ASecond      = unchecked((ushort)AValue.Second());
			AMilliSecond = unchecked((ushort)AValue.MilliSecond());
		}

		public static void DecodeDateTime([In] TDateTime AValue, out ushort AYear, out ushort AMonth, out ushort ADay, out ushort AHour, out ushort AMinute, out ushort ASecond, out ushort AMilliSecond)
		{
			DecodeDate(AValue, out AYear, out AMonth, out ADay);
			DecodeTime(AValue, out AHour, out AMinute, out ASecond, out AMilliSecond);
		}

		public static TDateTime EncodeDate(ushort AYear, ushort AMonth, ushort ADay)
		{
			TDateTime LResult;
			// If Unit.ConvertError returns instead of throwing, the result is the
			// DateTime.MinValue left by TryEncodeDate.
			if (!TryEncodeDate(AYear, AMonth, ADay, out LResult)) Unit.ConvertError(Unit.LoadResourceString(typeof(Unit), "Borland.Delphi.System:SDateEncodeError"));
			return LResult;
		}

		public static TDateTime EncodeTime(ushort AHour, ushort AMinute, ushort ASecond, ushort AMilliSecond)
		{
			TDateTime LResult;
			if (!TryEncodeTime(AHour, AMinute, ASecond, AMilliSecond, out LResult)) Unit.ConvertError(Unit.LoadResourceString(typeof(Unit), "Borland.Delphi.System:STimeEncodeError"));
			return LResult;
		}

		public static TDateTime EncodeDateTime([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond)
		{
			TDateTime LResult;
			if (!TryEncodeDateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, out LResult)) Unit.ConvertError(Unit.LoadResourceString(typeof(Unit), "Borland.Delphi.System:SDateTimeEncodeError"));
			return LResult;
		}

		public static bool TryEncodeDate(ushort AYear, ushort AMonth, ushort ADay, out TDateTime ADate)
		{
			return TryEncodeDateTime(AYear, AMonth, ADay, 0, 0, 0, 0, out ADate);
		}

		public static bool TryEncodeTime(ushort AHour, ushort AMinute, ushort ASecond, ushort AMilliSecond, out TDateTime ATime)
		{
			// 1899-12-30 is OA day 0, so an encoded time carries no whole days; for example, 18:00
			// encodes as OA 0.75.
			return TryEncodeDateTime(1899, 12, 30, AHour, AMinute, ASecond, AMilliSecond, out ATime);
		}

		public static bool TryEncodeDateTime([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond, out TDateTime AValue)
		{
			// The short-circuit order matters: year and month are checked before DaysInMonth runs,
			// so DateTime.DaysInMonth never sees year 0 or month 13. For example, 2001-02-29
			// passes the month check, DaysInMonth returns 28, and the call fails.
			bool LResult = !(AYear < 100 || AYear > 9999 || AMonth < 1 || AMonth > 12 || ADay < 1 || (uint)ADay > (uint)(DaysInMonth(AYear, AMonth)) || AHour > 23 || AMinute > 59 || ASecond > 59 || AMilliSecond > 999);
			if (LResult) AValue.FValue = new DateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond);
			else AValue.FValue = DateTime.MinValue;
			return LResult;
		}

		#endregion
		#region Replace methods

		public TDateTime ReplaceDate(ushort AYear, ushort AMonth, ushort ADay)
		{
			ushort LHour, LMinute, LSecond, LMilliSecond;
			DecodeTime(this, out LHour, out LMinute, out LSecond, out LMilliSecond);
			// Keeps this value's clock time and swaps only the calendar fields.
			return EncodeDateTime(AYear, AMonth, ADay, LHour, LMinute, LSecond, LMilliSecond);
		}

		public TDateTime ReplaceDate([In] TDateTime ADate)
		{
			ushort LYear, LMonth, LDay;
			// If ADate's year lies outside 100 to 9999, DecodeDate yields zeros, which
			// EncodeDateTime then rejects.
			DecodeDate(ADate, out LYear, out LMonth, out LDay);
			return ReplaceDate(LYear, LMonth, LDay);
		}

		public TDateTime ReplaceTime(ushort AHour, ushort AMinute, ushort ASecond, ushort AMilliSecond)
		{
			ushort LYear, LMonth, LDay;
			DecodeDate(this, out LYear, out LMonth, out LDay);
			return EncodeDateTime(LYear, LMonth, LDay, AHour, AMinute, ASecond, AMilliSecond);
		}

		public TDateTime ReplaceTime([In] TDateTime ATime)
		{
			ushort LHour, LMinute, LSecond, LMilliSecond;
			DecodeTime(ATime, out LHour, out LMinute, out LSecond, out LMilliSecond);
			return ReplaceTime(LHour, LMinute, LSecond, LMilliSecond);
		}

		#endregion
		#region Calc methods

		public TDateTime AddMonth([DefaultParameterValue(1)]int AMonths)
		{
			TDateTime LResult;
			// DateTime.AddMonths clamps to the end of the target month, so January 31 plus one
			// month becomes February 28 or 29; negative counts go backwards.
			LResult.FValue = FValue.AddMonths(AMonths);
			return LResult;
		}

		public static TDateTime MinValue()
		{
			TDateTime LResult;
			LResult.FValue = FMinValue;
			return LResult;
		}

		public static TDateTime MaxValue()
		{
			TDateTime LResult;
			LResult.FValue = FMaxValue;
			return LResult;
		}

		#endregion
		#region Conversion methods

		public static TDateTime FromOADate([In] double AValue)
		{
			TDateTime LResult;
			LResult.FValue = DateTime.FromOADate(AValue);
			return LResult;
		}

		public double ToOADate()
		{
			// Before 1899-12-30, the OA value keeps the time of day as a positive fraction after
			// the minus sign; for example, -1.25 is 1899-12-29 06:00.
			return FValue.ToOADate();
		}

		public static TDateTime FromBytes([In] byte[] AValue)
		{
			// Reads eight bytes from index 0 in the machine's byte order, the same layout that
			// ToBytes writes.
			return FromOADate(BitConverter.ToDouble(AValue, 0));
		}

		public static byte[] ToBytes([In] TDateTime AValue)
		{
			return BitConverter.GetBytes(AValue.ToOADate());
		}

		public static TDateTime FromObject(object AObject)
		{
			TDateTime LResult;
			// Checked in order: TDateTime and DateTime copy the value, a double is an OA date,
			// true maps to OA -1 (1899-12-29) and false to OA 0. Anything else is converted to
			// double and, if that throws, parsed as text.
			if      (AObject is TDateTime)   { LResult.FValue = ((TDateTime)AObject).FValue; }
			else if (AObject is DateTime)    { LResult         = (TDateTime)(DateTime)AObject; } 
			else if (AObject is double)      { LResult         = FromOADate((double)AObject); }
			else if (AObject is bool)
				if ((bool)AObject)             LResult.FValue = FromOADate(-1);
				else                           LResult.FValue = FromOADate(0);
			else
				try                            { LResult         = FromOADate(Convert.ToDouble(AObject)); }
				catch (Exception LEx)
				{
					Unit.ExceptObject = LEx;
					LResult = Parse(Convert.ToString(AObject));
					Unit.ExceptObject = null;
				}
			return LResult;
		}

		#endregion
		#region Operators

		[SpecialName]
		public static Int64 op_Trunc([In] TDateTime AValue)
		{
			return Unit.Trunc(AValue.ToOADate());
		}

		[SpecialName]
		public static Int64 op_Round([In] TDateTime AValue)
		{
			// Math.Round rounds halves to even, so OA 2.5 gives 2 and 3.5 gives 4.
			return checked((Int64)Math.Round(AValue.ToOADate()));
		}

		public static double operator - ([In] TDateTime AValue)
		{
			double LValue;
			// Returns the negated OA day count as a double, not a date.
			if (Double.IsInfinity(LValue = -AValue.ToOADate()) || Double.IsNaN(LValue)) throw new OverflowException();
			return LValue;
		}

		public static double operator + ([In] TDateTime AValue)
		{
			return AValue.ToOADate();
		}

		public static double operator + ([In] TDateTime Left, [In] TDateTime Right)
		{
			double LValue;
			// Date-with-date arithmetic works on OA day counts and returns a plain double; an
			// infinite or NaN result becomes an OverflowException.
			if (Double.IsInfinity(LValue = Left.ToOADate() + Right.ToOADate()) || Double.IsNaN(LValue)) throw new OverflowException();
			return LValue;
		}

		public static TDateTime operator + ([In] TDateTime Left, [In] double Right)
		{
			TDateTime LResult;
			// The double is a day count turned into a TimeSpan, so adding 0.5 adds 12 hours, and
			// unlike the date-plus-date form the result stays a date.
			LResult.FValue = Left.FValue + TimeSpan.FromDays(Right);
			return LResult;
		}

		public static TDateTime operator + ([In] TDateTime Left, [In] TimeSpan Right)
		{
			TDateTime LResult;
			LResult.FValue = Left.FValue + Right;
			return LResult;
		}

		public static double operator - ([In] TDateTime Left, [In] TDateTime Right)
		{
			double LValue;
			// Gives the gap in OA days; for example, 2000-01-02 minus 2000-01-01 is 1.0.
			if (Double.IsInfinity(LValue = Left.ToOADate() - Right.ToOADate()) || Double.IsNaN(LValue)) throw new OverflowException();
			return LValue;
		}

		public static TDateTime operator - ([In] TDateTime Left, [In] double Right)
		{
			TDateTime LResult;
			LResult.FValue = Left.FValue - TimeSpan.FromDays(Right);
			return LResult;
		}

		public static TDateTime operator - ([In] TDateTime Left, [In] TimeSpan Right)
		{
			TDateTime LResult;
			LResult.FValue = Left.FValue - Right;
			return LResult;
		}

		public static double operator * ([In] TDateTime Left, [In] TDateTime Right)
		{
			double LValue;
			if (Double.IsInfinity(LValue = Left.ToOADate() * Right.ToOADate()) || Double.IsNaN(LValue)) throw new OverflowException();
			return LValue;
		}

		public static double operator * ([In] TDateTime Left, [In] double Right)
		{
			double LValue;
			if (Double.IsInfinity(LValue = Left.ToOADate() * Right) || Double.IsNaN(LValue)) throw new OverflowException();
			return LValue;
		}

		public static double operator / ([In] TDateTime Left, [In] TDateTime Right)
		{
			double LValue;
			// Dividing by a value at OA 0 yields infinity or NaN, which is reported as
			// OverflowException instead of being returned.
			if (Double.IsInfinity(LValue = Left.ToOADate() / Right.ToOADate()) || Double.IsNaN(LValue)) throw new OverflowException();
			return LValue;
		}

		public static double operator / ([In] TDateTime Left, [In] double Right)
		{
			double LValue;
			if (Double.IsInfinity(LValue = Left.ToOADate() / Right) || Double.IsNaN(LValue)) throw new OverflowException();
			return LValue;
		}

		public static bool operator == ([In] TDateTime Left, [In] TDateTime Right)
		{
			// DateTime equality compares ticks only, so two values with different Kind but the
			// same ticks are equal.
			return (Left.FValue == Right.FValue);
		}

		public static bool operator != ([In] TDateTime Left, [In] TDateTime Right)
		{
			return (Left.FValue != Right.FValue);
		}

		public static bool operator < ([In] TDateTime Left, [In] TDateTime Right)
		{
			return (Left.FValue < Right.FValue);
		}

		public static bool operator <= ([In] TDateTime Left, [In] TDateTime Right)
		{
			return (Left.FValue <= Right.FValue);
		}

		public static bool operator > ([In] TDateTime Left, [In] TDateTime Right)
		{
			return (Left.FValue > Right.FValue);
		}

		public static bool operator >= ([In] TDateTime Left, [In] TDateTime Right)
		{
			return (Left.FValue >= Right.FValue);
		}

		#endregion
		#region Cast operators

		public static implicit operator TDateTime([In] int AValue)
		{
			// Integers are read as OA day counts: 0 is 1899-12-30 and 1 is 1899-12-31.
			return FromOADate(AValue);
		}

		public static implicit operator TDateTime([In] Int64 AValue)
		{
			double LValue;
			if (Double.IsInfinity(LValue = (double)AValue)) throw new OverflowException();
			return FromOADate(LValue);
		}

		public static implicit operator TDateTime([In] double AValue)
		{
			return FromOADate(AValue);
		}

		public static implicit operator double([In] TDateTime AValue)
		{
			return AValue.ToOADate();
		}

		public static implicit operator TDateTime([In] DateTime aValue)
		{
			TDateTime LResult;
			// Wraps the DateTime as it is, Kind included.
			LResult.FValue = aValue;
			return LResult;
		}

		public static implicit operator DateTime([In] TDateTime AValue)
		{
			return AValue.FValue;
		}

		#endregion
		#region Parse & TryParse methods

		public static TDateTime Parse([In] string AValue)
		{
			TDateTime LResult;
			// Uses the current culture's formats; the overloads below take an explicit provider
			// and styles.
			LResult.FValue = DateTime.Parse(AValue);
			return LResult;
		}

		public static TDateTime Parse([In] string AValue, IFormatProvider AProvider)
		{
			TDateTime LResult;
			LResult.FValue = DateTime.Parse(AValue, AProvider);
			return LResult;
		}

		public static TDateTime Parse([In] string AValue, IFormatProvider AProvider, DateTimeStyles AStyle)
		{
			TDateTime LResult;
			LResult.FValue = DateTime.Parse(AValue, AProvider, AStyle);
			return LResult;
		}

		#endregion
	}
}
