/*
 * Evaluates variant xor, left shift, right shift and the six comparisons through chains of steps.
 * Each step tries one conversion of both operands and, if anything throws, passes the same two
 * operands unchanged to the next step. Every catch block puts the caught exception into the shared
 * static Borland.Delphi.System.Unit.ExceptObject before calling on and clears it afterwards, so
 * later steps run with that failure recorded. Xor chains end in LogicalXor, shift chains end in an
 * Unhandled step that reports through UnhandledOperationException and gives Unassigned(), and
 * comparison chains end in a Generic step that compares text forms. The first step whose
 * conversions succeed settles the result and its boxed type, and no later step is tried.
 */
#pragma warning disable 1591

namespace Borland.Vcl.Variants
{
	using System;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	
	public partial class VariantHelper : TClassHelperBase
	{
		/// <summary>
		/// Reached from XorInteger: both operands become Int64 and the xor is boxed as long. If
		/// either conversion throws, the pair goes to LogicalXor and its result is returned as it
		/// is.
		/// </summary>
		[return: Variant]
		private static object XorOrdinal([In, Variant] object left, [In, Variant] object right)
		{
			object result;
			
			try
			{
				// Both conversions run before the xor, so a failure on either side sends the whole
				// pair on; for example 5 ^ 3 gives 6 as a long.
				result = (VarToInt64(left) ^ VarToInt64(right));
			}
			catch (System.Exception Ex)
			{
				// Objects thrown that do not derive from Exception arrive wrapped in
				// RuntimeWrappedException. Unwrapping here means Borland.Delphi.System.Unit.ExceptObject receives the object that
				// was actually thrown.
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				// Borland.Delphi.System.Unit.ExceptObject holds the caught failure only while the fallback runs. Each deeper
				// fallback overwrites it with its own exception and sets it to null before
				// returning, so it is already null when this call comes back. If the fallback
				// throws, the clear below is skipped.
				Borland.Delphi.System.Unit.ExceptObject = E;
				// The original operands are passed, not partly converted values, so LogicalXor
				// converts from the variants themselves.
				result = LogicalXor(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			// When no exception escapes, result has been set on either the try path or the catch
			// path.
			return result;
		}
		
		/// <summary>
		/// Third xor step when entered at XorCardinal: both operands through ToInteger, so the
		/// result is a boxed int; on failure XorOrdinal retries with Int64.
		/// </summary>
		[return: Variant]
		private static object XorInteger([In, Variant] object left, [In, Variant] object right)
		{
			object result;
			
			try
			{
				// Because int is signed, -1 ^ 1 evaluates to -2 at this step.
				result = (ToInteger(left) ^ ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				// Unwrapped in the same way as in XorOrdinal, so ExceptObject holds the thrown
				// object rather than its wrapper.
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = XorOrdinal(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Second xor step: unsigned 64-bit conversion with the result boxed as ulong. On failure
		/// it goes to XorInteger, so the chain narrows to int before widening again to Int64 in
		/// XorOrdinal.
		/// </summary>
		[return: Variant]
		private static object XorLongInteger([In, Variant] object left, [In, Variant] object right)
		{
			object result;
			
			try
			{
				// For example 240 ^ 255 gives 15, boxed as ulong.
				result = (VarToUInt64(left) ^ VarToUInt64(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = XorInteger(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// First xor step of the chain: both operands as UInt32, result boxed as uint. The boxed
		/// type of the final value therefore depends on which step succeeded: uint here, then
		/// ulong, int or long further down.
		/// </summary>
		[return: Variant]
		private static object XorCardinal([In, Variant] object left, [In, Variant] object right)
		{
			object result;
			
			try
			{
				result = (VarToUInt32(left) ^ VarToUInt32(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				// Recorded before the call, so XorLongInteger and every step below it run with
				// this failure in ExceptObject.
				Borland.Delphi.System.Unit.ExceptObject = E;
				result = XorLongInteger(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Last left-shift step: an Int64 value shifted by an int count. If that throws,
		/// UnhandledOperationException receives the operation name and both operands; when it
		/// returns, the caller gets Unassigned().
		/// </summary>
		[return: Variant]
		private static object LeftShiftUnhandled([In, Variant] object left, [In, Variant] object right)
		{
			object result;
			
			try
			{
				// C# masks a long shift count to its low six bits, so a count of 65 shifts by 1: 3
				// << 65 gives 6.
				result = (VarToInt64(left) << ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				// Unlike the numeric steps, the caught exception is stored without unwrapping, so
				// Borland.Delphi.System.Unit.ExceptObject and the report both receive Ex itself.
				Borland.Delphi.System.Unit.ExceptObject = Ex;
				Exception E = Ex;
				// If UnhandledOperationException throws, the assignment and the clear below are
				// skipped and ExceptObject keeps Ex.
				UnhandledOperationException(E, "LeftShift", left, right);
				// Reached only when the report returns normally; the caller then receives
				// Unassigned() instead of a number.
				result = Unassigned();
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Third left-shift step: int value and int count, result boxed as int; on failure the pair
		/// goes to LeftShiftUnhandled.
		/// </summary>
		[return: Variant]
		private static object LeftShiftInteger([In, Variant] object left, [In, Variant] object right)
		{
			object result;
			
			try
			{
				// An int shift count uses only its low five bits and overflowing bits are dropped
				// without an exception: 1 << 32 gives 1, and 1 << 31 gives int.MinValue.
				result = (ToInteger(left) << ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LeftShiftUnhandled(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Second left-shift step: the unsigned 64-bit value is cast to long before shifting, so
		/// the boxed result is long rather than ulong; on failure the pair goes to
		/// LeftShiftInteger.
		/// </summary>
		[return: Variant]
		private static object LeftShiftLong([In, Variant] object left, [In, Variant] object right)
		{
			object result;
			
			try
			{
				// As for any long shift, the count is masked to six bits, so a count of 64 leaves
				// the value unchanged.
				result = ((long)VarToUInt64(left) << ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LeftShiftInteger(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// First left-shift step: a UInt32 value shifted by an int count, result boxed as uint; on
		/// failure the pair goes to LeftShiftLong.
		/// </summary>
		[return: Variant]
		private static object LeftShiftCardinal([In, Variant] object left, [In, Variant] object right)
		{
			object result;
			
			try
			{
				// Bits pushed past bit 31 are lost and the count is masked to five bits: 1 << 33
				// gives 2, and 2147483648 << 1 gives 0.
				result = (VarToUInt32(left) << ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				// The order is Cardinal, Long, Integer, Unhandled, so the first step at which both
				// operands convert fixes the result type.
				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LeftShiftLong(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Last right-shift step: the Int64 value is reinterpreted as ulong so zeros fill from the
		/// left, then cast back to long. A failure is reported as "RightShift" and gives
		/// Unassigned() if the report returns.
		/// </summary>
		[return: Variant]
		private static object RightShiftUnhandled([In, Variant] object left, [In, Variant] object right)
		{
			object result;
			
			try
			{
				// Example: -2 as ulong is 18446744073709551614; shifted by 1 it is
				// 9223372036854775807, so the sign bit is not carried down.
				result = (long)((ulong)VarToInt64(left) >> ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				Borland.Delphi.System.Unit.ExceptObject = Ex;
				Exception E = Ex;
				// As in LeftShiftUnhandled, a throwing report skips the Unassigned() assignment
				// and the clear.
				UnhandledOperationException(E, "RightShift", left, right);
				result = Unassigned();
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Third right-shift step: the int value is shifted as uint so zeros enter from the left,
		/// and the result is boxed as int; on failure the pair goes to RightShiftUnhandled.
		/// </summary>
		[return: Variant]
		private static object RightShiftInteger([In, Variant] object left, [In, Variant] object right)
		{
			object result;
			
			try
			{
				// -8 as uint is 4294967288; shifted by 1 it becomes 2147483644, which fits back
				// into int. Only the low five bits of the count are used.
				result = (int)((uint)ToInteger(left) >> ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = RightShiftUnhandled(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Second right-shift step: the UInt64 value is shifted, then cast to long for the boxed
		/// result; on failure the pair goes to RightShiftInteger.
		/// </summary>
		[return: Variant]
		private static object RightShiftLong([In, Variant] object left, [In, Variant] object right)
		{
			object result;
			
			try
			{
				// Any effective shift of at least 1 clears the top bit, so the long is
				// non-negative; with a count of 0, or 64, which is masked to 0, the top bit stays.
				result = (long)(VarToUInt64(left) >> ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = RightShiftInteger(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// First right-shift step: a UInt32 value shifted by an int count, result boxed as uint; on
		/// failure the pair goes to RightShiftLong.
		/// </summary>
		[return: Variant]
		private static object RightShiftCardinal([In, Variant] object left, [In, Variant] object right)
		{
			object result;
			
			try
			{
				// For example 4294967295 >> 4 gives 268435455, and a count of 36 acts as 4 because
				// only five bits of it are used.
				result = (VarToUInt32(left) >> ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = RightShiftLong(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Last step of every equality chain. Both values are turned into text and compared with
		/// Borland.Delphi.System.Unit.CompareStrings, where zero means equal. If conversion or comparison fails and
		/// UnhandledOperationException returns, the result is false.
		/// </summary>
		private static bool EqualGeneric([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				// Both text conversions run before the comparison, so either operand failing to
				// become text leads to the catch.
				result = (Borland.Delphi.System.Unit.CompareStrings(VarToString(left), VarToString(right)) == 0);
			}
			catch (System.Exception Ex)
			{
				// Stored without unwrapping, like the Unhandled shift steps.
				Borland.Delphi.System.Unit.ExceptObject = Ex;
				Exception E = Ex;
				UnhandledOperationException(E, "Equal", left, right);
				// Reached only if UnhandledOperationException returns; false then counts as not
				// equal.
				result = false;
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Reached from EqualInt64: both operands as double. On failure the pair is compared as
		/// text by EqualGeneric.
		/// </summary>
		private static bool EqualSingle([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				// A floating comparison raises nothing, so if a conversion yields NaN the result
				// is false and the text step is never tried.
				result = (ToDouble(left) == ToDouble(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = EqualGeneric(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Decimal comparison, reached both from EqualInt32 and from EqualInt16; on failure the
		/// pair goes to EqualSingle.
		/// </summary>
		private static bool EqualInt64([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				// decimal keeps whole numbers exact where double rounds: 9007199254740993 and
				// 9007199254740992 differ as decimals but are the same double.
				result = (VarToDecimal(left) == VarToDecimal(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = EqualSingle(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Reached from EqualDouble: both operands as signed Int64, then EqualInt64 on failure.
		/// </summary>
		private static bool EqualInt32([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToInt64(left) == VarToInt64(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = EqualInt64(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Reached from EqualNative: both operands as UInt64. On failure it goes straight to
		/// EqualInt64, skipping EqualInt32, so the path through here never tries a signed Int64
		/// comparison.
		/// </summary>
		private static bool EqualInt16([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToUInt64(left) == VarToUInt64(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = EqualInt64(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Starts the signed path: int comparison through ToInteger, then EqualInt32, EqualInt64,
		/// EqualSingle and EqualGeneric in turn as each one throws.
		/// </summary>
		private static bool EqualDouble([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				// If both operands convert, for example 7 and 7, the answer is final and no wider
				// step runs, even when it is false.
				result = (ToInteger(left) == ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = EqualInt32(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Starts the unsigned path: UInt32 comparison, then EqualInt16 with UInt64, EqualInt64
		/// with decimal, EqualSingle with double and EqualGeneric with text.
		/// </summary>
		private static bool EqualNative([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				// Only a thrown exception moves the pair on; an unequal result from this step is
				// final.
				result = (VarToUInt32(left) == VarToUInt32(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = EqualInt16(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Text step of the not-equal chains: true when CompareStrings is non-zero. When a failure
		/// is reported and UnhandledOperationException returns, the result is false, the same value
		/// EqualGeneric gives on failure.
		/// </summary>
		private static bool NotEqualGeneric([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (Borland.Delphi.System.Unit.CompareStrings(VarToString(left), VarToString(right)) != 0);
			}
			catch (System.Exception Ex)
			{
				Borland.Delphi.System.Unit.ExceptObject = Ex;
				Exception E = Ex;
				UnhandledOperationException(E, "NotEqual", left, right);
				result = false;
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Reached from NotEqualInt64: negates the double equality, so if a conversion yields NaN
		/// the result is true and the text step is not tried.
		/// </summary>
		private static bool NotEqualSingle([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				// Every numeric not-equal step negates the equality computed with the same
				// conversions, so it gives the opposite of the matching Equal step.
				result = !(ToDouble(left) == ToDouble(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = NotEqualGeneric(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Decimal step reached from NotEqualInt32 and NotEqualInt16; on failure the pair goes to
		/// NotEqualSingle.
		/// </summary>
		private static bool NotEqualInt64([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToDecimal(left) != VarToDecimal(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = NotEqualSingle(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Signed Int64 step on the NotEqualDouble path; on failure the pair goes to NotEqualInt64.
		/// </summary>
		private static bool NotEqualInt32([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = !(VarToInt64(left) == VarToInt64(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = NotEqualInt64(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// UInt64 step on the NotEqualNative path; like EqualInt16 it skips the Int32 step and
		/// falls straight to NotEqualInt64.
		/// </summary>
		private static bool NotEqualInt16([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = !(VarToUInt64(left) == VarToUInt64(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = NotEqualInt64(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Starts the signed path with ToInteger; failures move through NotEqualInt32,
		/// NotEqualInt64, NotEqualSingle and NotEqualGeneric.
		/// </summary>
		private static bool NotEqualDouble([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = !(ToInteger(left) == ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = NotEqualInt32(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Starts the unsigned path with VarToUInt32; failures move through NotEqualInt16,
		/// NotEqualInt64, NotEqualSingle and NotEqualGeneric.
		/// </summary>
		private static bool NotEqualNative([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = !(VarToUInt32(left) == VarToUInt32(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = NotEqualInt16(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// At this step ordering follows the sign of Borland.Delphi.System.Unit.CompareStrings on the text forms, not numeric value.
		/// A failure that is reported and returns gives false.
		/// </summary>
		private static bool LessThanGeneric([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (Borland.Delphi.System.Unit.CompareStrings(VarToString(left), VarToString(right)) < 0);
			}
			catch (System.Exception Ex)
			{
				Borland.Delphi.System.Unit.ExceptObject = Ex;
				Exception E = Ex;
				UnhandledOperationException(E, "LessThan", left, right);
				// Reached only if the report returns; this false looks the same to the caller as a
				// real not-less-than answer.
				result = false;
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Reached from LessThanInt64: double ordering, then text on failure. If a conversion
		/// yields NaN the result is false and no text comparison happens.
		/// </summary>
		private static bool LessThanSingle([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (ToDouble(left) < ToDouble(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LessThanGeneric(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Decimal ordering, reached from LessThanInt32 and LessThanInt16; on failure the pair goes
		/// to LessThanSingle.
		/// </summary>
		private static bool LessThanInt64([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToDecimal(left) < VarToDecimal(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LessThanSingle(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Signed Int64 step on the LessThanDouble path; on failure the pair goes to LessThanInt64.
		/// </summary>
		private static bool LessThanInt32([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				// Signed here, so -1 < 1 is true, while the UInt64 step on the other path works
				// only with values that convert as unsigned.
				result = (VarToInt64(left) < VarToInt64(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LessThanInt64(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// UInt64 ordering on the LessThanNative path; on failure it goes straight to
		/// LessThanInt64.
		/// </summary>
		private static bool LessThanInt16([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToUInt64(left) < VarToUInt64(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LessThanInt64(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Starts the signed path: int ordering through ToInteger, then LessThanInt32,
		/// LessThanInt64, LessThanSingle and LessThanGeneric.
		/// </summary>
		private static bool LessThanDouble([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (ToInteger(left) < ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LessThanInt32(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Starts the unsigned path: UInt32 ordering, then LessThanInt16, LessThanInt64,
		/// LessThanSingle and LessThanGeneric.
		/// </summary>
		private static bool LessThanNative([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				// Which step settles a pair decides whether it is ordered as unsigned, signed,
				// decimal, double or text; the same pair can compare differently depending on
				// where the chain was entered.
				result = (VarToUInt32(left) < VarToUInt32(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LessThanInt16(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Text step: true when CompareStrings gives zero or less. A failure reported as
		/// "LessThanOrEqual" gives false if UnhandledOperationException returns.
		/// </summary>
		private static bool LessThanOrEqualGeneric([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (Borland.Delphi.System.Unit.CompareStrings(VarToString(left), VarToString(right)) <= 0);
			}
			catch (System.Exception Ex)
			{
				Borland.Delphi.System.Unit.ExceptObject = Ex;
				Exception E = Ex;
				UnhandledOperationException(E, "LessThanOrEqual", left, right);
				result = false;
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Double step before the text comparison; with NaN on either side &lt;= is false, and
		/// nothing throws, so the chain stops here.
		/// </summary>
		private static bool LessThanOrEqualSingle([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (ToDouble(left) <= ToDouble(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LessThanOrEqualGeneric(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Decimal step reached from LessThanOrEqualInt32 and LessThanOrEqualInt16; failures go to
		/// LessThanOrEqualSingle.
		/// </summary>
		private static bool LessThanOrEqualInt64([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToDecimal(left) <= VarToDecimal(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LessThanOrEqualSingle(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Signed Int64 step of the LessThanOrEqualDouble path; failures go to
		/// LessThanOrEqualInt64.
		/// </summary>
		private static bool LessThanOrEqualInt32([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToInt64(left) <= VarToInt64(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LessThanOrEqualInt64(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// UInt64 step of the LessThanOrEqualNative path, falling straight to the decimal step on
		/// failure.
		/// </summary>
		private static bool LessThanOrEqualInt16([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToUInt64(left) <= VarToUInt64(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LessThanOrEqualInt64(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Starts the signed path with ToInteger; for example 5 &lt;= 5 is settled here as true.
		/// </summary>
		private static bool LessThanOrEqualDouble([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (ToInteger(left) <= ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LessThanOrEqualInt32(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Starts the unsigned path with VarToUInt32; failures continue at LessThanOrEqualInt16.
		/// </summary>
		private static bool LessThanOrEqualNative([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToUInt32(left) <= VarToUInt32(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = LessThanOrEqualInt16(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Text step: true when CompareStrings is positive; a failure is reported as "GreaterThan"
		/// and gives false if the report returns.
		/// </summary>
		private static bool GreaterThanGeneric([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (Borland.Delphi.System.Unit.CompareStrings(VarToString(left), VarToString(right)) > 0);
			}
			catch (System.Exception Ex)
			{
				Borland.Delphi.System.Unit.ExceptObject = Ex;
				Exception E = Ex;
				UnhandledOperationException(E, "GreaterThan", left, right);
				result = false;
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Double step reached from GreaterThanInt64; NaN gives false without reaching the text
		/// step.
		/// </summary>
		private static bool GreaterThanSingle([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (ToDouble(left) > ToDouble(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = GreaterThanGeneric(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Decimal step reached from GreaterThanInt32 and GreaterThanInt16; failures go to
		/// GreaterThanSingle.
		/// </summary>
		private static bool GreaterThanInt64([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToDecimal(left) > VarToDecimal(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = GreaterThanSingle(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Signed Int64 step of the GreaterThanDouble path; failures go to GreaterThanInt64.
		/// </summary>
		private static bool GreaterThanInt32([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToInt64(left) > VarToInt64(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = GreaterThanInt64(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// UInt64 step of the GreaterThanNative path; failures skip GreaterThanInt32 and go to
		/// GreaterThanInt64.
		/// </summary>
		private static bool GreaterThanInt16([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToUInt64(left) > VarToUInt64(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = GreaterThanInt64(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Starts the signed path with ToInteger; failures continue at GreaterThanInt32.
		/// </summary>
		private static bool GreaterThanDouble([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (ToInteger(left) > ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = GreaterThanInt32(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Starts the unsigned path with VarToUInt32; failures continue at GreaterThanInt16.
		/// </summary>
		private static bool GreaterThanNative([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToUInt32(left) > VarToUInt32(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = GreaterThanInt16(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Same text rule as the other Generic steps: the sign of Borland.Delphi.System.Unit.CompareStrings decides, and a reported
		/// failure gives false.
		/// </summary>
		private static bool GreaterThanOrEqualGeneric([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (Borland.Delphi.System.Unit.CompareStrings(VarToString(left), VarToString(right)) >= 0);
			}
			catch (System.Exception Ex)
			{
				Borland.Delphi.System.Unit.ExceptObject = Ex;
				Exception E = Ex;
				// The report names "GreaterThanOrEqual"; if it returns, false is the result.
				UnhandledOperationException(E, "GreaterThanOrEqual", left, right);
				result = false;
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Double step reached from GreaterThanOrEqualInt64; NaN gives false without reaching the
		/// text step.
		/// </summary>
		private static bool GreaterThanOrEqualSingle([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (ToDouble(left) >= ToDouble(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = GreaterThanOrEqualGeneric(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Decimal step reached from GreaterThanOrEqualInt32 and GreaterThanOrEqualInt16; failures
		/// go to GreaterThanOrEqualSingle.
		/// </summary>
		private static bool GreaterThanOrEqualInt64([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToDecimal(left) >= VarToDecimal(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = GreaterThanOrEqualSingle(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Signed Int64 step of the GreaterThanOrEqualDouble path; failures go to
		/// GreaterThanOrEqualInt64.
		/// </summary>
		private static bool GreaterThanOrEqualInt32([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToInt64(left) >= VarToInt64(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = GreaterThanOrEqualInt64(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// UInt64 step of the GreaterThanOrEqualNative path; failures skip the Int32 step and go to
		/// GreaterThanOrEqualInt64.
		/// </summary>
		private static bool GreaterThanOrEqualInt16([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToUInt64(left) >= VarToUInt64(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = GreaterThanOrEqualInt64(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Starts the signed path with ToInteger; failures continue at GreaterThanOrEqualInt32.
		/// </summary>
		private static bool GreaterThanOrEqualDouble([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (ToInteger(left) >= ToInteger(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = GreaterThanOrEqualInt32(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Starts the unsigned path with VarToUInt32; failures continue at GreaterThanOrEqualInt16.
		/// </summary>
		private static bool GreaterThanOrEqualNative([In, Variant] object left, [In, Variant] object right)
		{
			bool result;
			
			try
			{
				result = (VarToUInt32(left) >= VarToUInt32(right));
			}
			catch (System.Exception Ex)
			{
				object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;

				Borland.Delphi.System.Unit.ExceptObject = E;
				result = GreaterThanOrEqualInt16(left, right);
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			
			return result;
		}
	}
}
