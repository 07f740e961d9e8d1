/*
 * Turns a string into a double, bool, decimal, signed or unsigned 32- or 64-bit integer, or
 * Currency by trying readers in a fixed order, and the first reader that accepts the text wins.
 * Each method starts with the target's own reader, moves on to a float or Int64 reader and then a
 * date-time parse, and all but the bool reader end with a yes/no reading whose ordinal becomes the
 * number. While that last reading runs, the caught exception sits in
 * Borland.Delphi.System.Unit.ExceptObject and is cleared once the reading returns. Int32 and
 * UInt32 raise a range error when a rounded value does not fit.
 */
using System;
using System.Runtime.InteropServices;
using Type = System.Type;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Types;
using Borland.Vcl.Messages;
using Borland.Vcl.Classes;

#pragma warning disable 109
#pragma warning disable 219
#pragma warning disable 162

namespace Borland.Vcl.Variants
{
	public partial class VariantHelper : TClassHelperBase
	{
		/// <summary>
		/// Reads text as a double in this order: the float reader, then Int64, then the numeric
		/// value of a parsed date-time, then the yes/no reading. Whatever StrToBool throws leaves
		/// this method.
		/// </summary>
		private static double ParseDouble([In] string text)
		{
			double result;
			{
				if (!Borland.Vcl.SysUtils.Unit.TryStrToFloat(text, out result))
				{
					long intValue;
					// Tried only after the float reader has refused the text.
					if (Borland.Vcl.SysUtils.Unit.TryStrToInt64(text, out intValue))
					{
						{
							result = ((double)intValue);
						}
					}
					else
					{
						try
						{
							result = ((double)Borland.Delphi.System.TDateTime.Parse(text));
						}
						catch (System.Exception caught)
						{
							object current = (caught is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)caught).WrappedException : (object)caught);
							// The caught exception is held in Borland.Delphi.System.Unit.ExceptObject only while the yes/no
							// reading runs. It is set back to null only if StrToBool returns; if
							// that reading throws, its exception propagates.
							Borland.Delphi.System.Unit.ExceptObject = current;
							{
								result = BooleanToOrdinal(Borland.Vcl.SysUtils.Unit.StrToBool(text, true));
							}
							Borland.Delphi.System.Unit.ExceptObject = null;
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Reads text as a bool in this order: the bool reader, then Int64, then a date-time parse,
		/// with no yes/no fallback after the date.
		/// </summary>
		private static bool ParseBool([In] string text)
		{
			bool result;
			{
				if (!Borland.Vcl.SysUtils.Unit.TryStrToBool(text, out result, false))
				{
					long intValue;
					if (Borland.Vcl.SysUtils.Unit.TryStrToInt64(text, out intValue))
					{
						{
							// Any non-zero integer is true, so "0" gives false and "-3" gives
							// true.
							result = !(intValue == 0L);
						}
					}
					else
					{
						{
							// Gives true unless the parsed date-time equals zero. There is no
							// catch here, so text the date parser rejects leaves with that
							// parser's exception.
							result = Borland.Delphi.System.TDateTime.Parse(text) != ((TDateTime)0.0);
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Starts with Decimal.Parse, which throws rather than reporting failure. The whole
		/// fallback chain of float, Int64, date and yes/no reading therefore runs inside its catch,
		/// with the caught exception kept in ExceptObject.
		/// </summary>
		private static decimal ParseDecimal([In] string text)
		{
			decimal result;
			try
			{
				result = Decimal.Parse(text);
			}
			catch (System.Exception caught)
			{
				object current = (caught is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)caught).WrappedException : (object)caught);
				Borland.Delphi.System.Unit.ExceptObject = current;
				{
					double floatValue;
					if (Borland.Vcl.SysUtils.Unit.TryStrToFloat(text, out floatValue))
					{
						{
							result = new decimal(floatValue);
						}
					}
					else
					{
						long intValue;
						if (Borland.Vcl.SysUtils.Unit.TryStrToInt64(text, out intValue))
						{
							{
								result = ((decimal)intValue);
							}
						}
						else
						{
							try
							{
								result = new decimal((double)Borland.Delphi.System.TDateTime.Parse(text));
							}
							catch (System.Exception innerCaught)
							{
								object innerCurrent = (innerCaught is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)innerCaught).WrappedException : (object)innerCaught);
								// The date failure replaces the outer exception in ExceptObject
								// for the duration of the yes/no reading.
								Borland.Delphi.System.Unit.ExceptObject = innerCurrent;
								{
									result = ((decimal)BooleanToOrdinal(Borland.Vcl.SysUtils.Unit.StrToBool(text, true)));
								}
								Borland.Delphi.System.Unit.ExceptObject = null;
							}
						}
					}
				}
				// Cleared only after a fallback reader succeeds; if the chain throws, ExceptObject
				// stays set as the exception propagates.
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			return result;
		}
		
		/// <summary>
		/// Reads text as an int in this order: the Int32 reader, then a rounded float, then a
		/// rounded date-time, then the yes/no reading.
		/// </summary>
		private static int ParseInt32([In] string text)
		{
			int result;
			{
				if (!Borland.Vcl.SysUtils.Unit.TryStrToInt(text, out result))
				{
					double floatValue;
					if (Borland.Vcl.SysUtils.Unit.TryStrToFloat(text, out floatValue))
					{
						long rounded;
						{
							// Math.Round sends halves to the even neighbour, so "2.5" gives 2 and
							// "3.5" gives 4. The checked cast throws OverflowException if the
							// rounded value lies outside the Int64 range.
							rounded = checked((long)System.Math.Round(floatValue));
						}
						// Adding 2^31 maps the Int32 range onto 0..4294967295. For example,
						// -2147483648 becomes 0 and passes, and 2147483648 becomes 4294967296 and
						// fails. -2147483649 becomes -1, which as a ulong is huge and also fails.
						if ((ulong)(rounded + 2147483648L) > 4294967295UL)
						{
							throw (System.Exception)Borland.Delphi.System.Unit.CreateRangeError();
						}
						{
							result = (int)rounded;
						}
					}
					else
					{
						// A range error thrown inside this try for an out-of-range date is caught
						// below like a parse failure, so such text goes on to the yes/no reading.
						try
						{
							long dateValue;
							{
								dateValue = Borland.Delphi.System.TDateTime.op_Round(Borland.Delphi.System.TDateTime.Parse(text));
							}
							if ((ulong)(dateValue + 2147483648L) > 4294967295UL)
							{
								throw (System.Exception)Borland.Delphi.System.Unit.CreateRangeError();
							}
							{
								result = (int)dateValue;
							}
						}
						catch (System.Exception caught)
						{
							object current = (caught is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)caught).WrappedException : (object)caught);
							Borland.Delphi.System.Unit.ExceptObject = current;
							{
								result = BooleanToOrdinal(Borland.Vcl.SysUtils.Unit.StrToBool(text, true));
							}
							Borland.Delphi.System.Unit.ExceptObject = null;
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Reads text as a uint, following the same order as ParseInt32.
		/// </summary>
		private static uint ParseUInt32([In] string text)
		{
			uint result;
			{
				if (!Borland.Vcl.SysUtils.Unit.TryStrToLongWord(text, out result))
				{
					double floatValue;
					if (Borland.Vcl.SysUtils.Unit.TryStrToFloat(text, out floatValue))
					{
						long rounded;
						{
							rounded = checked((long)System.Math.Round(floatValue));
						}
						// The ulong cast pushes negatives above the limit: -1 becomes
						// 18446744073709551615 and raises a range error, while 4294967295 passes.
						if ((ulong)rounded > 4294967295UL)
						{
							throw (System.Exception)Borland.Delphi.System.Unit.CreateRangeError();
						}
						{
							result = (uint)rounded;
						}
					}
					else
					{
						try
						{
							long dateValue;
							{
								dateValue = Borland.Delphi.System.TDateTime.op_Round(Borland.Delphi.System.TDateTime.Parse(text));
							}
							if ((ulong)dateValue > 4294967295UL)
							{
								throw (System.Exception)Borland.Delphi.System.Unit.CreateRangeError();
							}
							{
								result = (uint)dateValue;
							}
						}
						catch (System.Exception caught)
						{
							object current = (caught is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)caught).WrappedException : (object)caught);
							Borland.Delphi.System.Unit.ExceptObject = current;
							int ordinal;
							{
								// Math.Abs makes a negative ordinal positive before the cast to
								// uint.
								ordinal = System.Math.Abs(BooleanToOrdinal(Borland.Vcl.SysUtils.Unit.StrToBool(text, true)));
							}
							if (ordinal < 0)
							{
								throw (System.Exception)Borland.Delphi.System.Unit.CreateRangeError();
							}
							{
								result = (uint)ordinal;
							}
							Borland.Delphi.System.Unit.ExceptObject = null;
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Reads text as a long in this order: the Int64 reader, then a rounded float, then a
		/// rounded date-time, then the yes/no reading.
		/// </summary>
		private static long ParseInt64([In] string text)
		{
			long result;
			{
				if (!Borland.Vcl.SysUtils.Unit.TryStrToInt64(text, out result))
				{
					double floatValue;
					if (Borland.Vcl.SysUtils.Unit.TryStrToFloat(text, out floatValue))
					{
						{
							// The checked cast throws OverflowException for text such as "1e19",
							// whose rounded value exceeds the Int64 range.
							result = checked((long)System.Math.Round(floatValue));
						}
					}
					else
					{
						try
						{
							{
								result = Borland.Delphi.System.TDateTime.op_Round(Borland.Delphi.System.TDateTime.Parse(text));
							}
						}
						catch (System.Exception caught)
						{
							object current = (caught is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)caught).WrappedException : (object)caught);
							Borland.Delphi.System.Unit.ExceptObject = current;
							{
								result = BooleanToOrdinal(Borland.Vcl.SysUtils.Unit.StrToBool(text, true));
							}
							Borland.Delphi.System.Unit.ExceptObject = null;
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Math.Round sends halves to even, and Convert.ToUInt64 throws OverflowException when the
		/// result is below zero or above UInt64.MaxValue. For example, -0.4 rounds to 0 and passes,
		/// while -0.6 rounds to -1 and throws.
		/// </summary>
		private static ulong RoundToUInt64([In] double value)
		{
			return Convert.ToUInt64(System.Math.Round(value));
		}
		
		/// <summary>
		/// Follows the same order as ParseInt64, but floats and date values pass through
		/// RoundToUInt64. Negative or oversized values therefore throw OverflowException there
		/// instead of a range error.
		/// </summary>
		private static ulong ParseUInt64([In] string text)
		{
			ulong result;
			{
				if (!Borland.Vcl.SysUtils.Unit.TryStrToUInt64(text, out result))
				{
					double floatValue;
					if (Borland.Vcl.SysUtils.Unit.TryStrToFloat(text, out floatValue))
					{
						{
							result = RoundToUInt64(floatValue);
						}
					}
					else
					{
						try
						{
							{
								result = RoundToUInt64((double)Borland.Delphi.System.TDateTime.Parse(text));
							}
						}
						catch (System.Exception caught)
						{
							object current = (caught is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)caught).WrappedException : (object)caught);
							Borland.Delphi.System.Unit.ExceptObject = current;
							long ordinal;
							{
								// The absolute value of the ordinal, widened to long before the
								// unsigned cast.
								ordinal = System.Math.Abs(BooleanToOrdinal(Borland.Vcl.SysUtils.Unit.StrToBool(text, true)));
							}
							if ((ulong)ordinal > 9223372036854775807UL)
							{
								throw (System.Exception)Borland.Delphi.System.Unit.CreateRangeError();
							}
							{
								result = (ulong)ordinal;
							}
							Borland.Delphi.System.Unit.ExceptObject = null;
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Reads text as Currency in this order: the Currency reader, then Int64, then the value
		/// ToOADate returns for a parsed date-time, then the yes/no reading.
		/// </summary>
		private static Currency ParseCurrency([In] string text)
		{
			Currency result;
			{
				if (!Borland.Vcl.SysUtils.Unit.TryStrToCurr(text, out result))
				{
					long intValue;
					if (Borland.Vcl.SysUtils.Unit.TryStrToInt64(text, out intValue))
					{
						{
							result = ((Currency)intValue);
						}
					}
					else
					{
						try
						{
							result = ((Currency)Borland.Delphi.System.TDateTime.Parse(text).ToOADate());
						}
						catch (System.Exception caught)
						{
							object current = (caught is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)caught).WrappedException : (object)caught);
							Borland.Delphi.System.Unit.ExceptObject = current;
							{
								result = ((Currency)BooleanToOrdinal(Borland.Vcl.SysUtils.Unit.StrToBool(text, true)));
							}
							Borland.Delphi.System.Unit.ExceptObject = null;
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Takes the same readers in the same order as ParseDouble. The yes/no reading's exception
		/// still leaves this method when every reader rejects the text.
		/// </summary>
		private static double ParseDoubleSafe([In] string text)
		{
			double result;
			{
				if (!Borland.Vcl.SysUtils.Unit.TryStrToFloat(text, out result))
				{
					long intValue;
					if (Borland.Vcl.SysUtils.Unit.TryStrToInt64(text, out intValue))
					{
						{
							result = ((double)intValue);
						}
					}
					else
					{
						try
						{
							result = ((double)Borland.Delphi.System.TDateTime.Parse(text));
						}
						catch (System.Exception caught)
						{
							object current = (caught is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)caught).WrappedException : (object)caught);
							Borland.Delphi.System.Unit.ExceptObject = current;
							{
								result = BooleanToOrdinal(Borland.Vcl.SysUtils.Unit.StrToBool(text, true));
							}
							Borland.Delphi.System.Unit.ExceptObject = null;
						}
					}
				}
			}
			return result;
		}
	}
}
