/*
 * Gives variant values their arithmetic, logical/bitwise, shift and equality operators. Every
 * operator first sorts its operand, or the pair of operands, into one TSimpleType category through
 * GetSimpleType or GetCombinedSimpleType, which also reports each operand's type index, and then
 * switches on that category. The error, empty and null categories get fixed outcomes, with null
 * handling set by NullStrictOperations or, for equality, NullEqualityRule. Numeric categories go
 * to per-category helpers. Object operands first try a named operator member on the object through
 * the TryInvoke* routines and fall back otherwise. Date-time paths catch conversion failures, hold
 * the exception in Unit.ExceptObject while a fallback runs, and clear it afterwards.
 */
namespace Borland.Vcl.Variants
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using _LocalBase = Borland.Delphi.System.TClassHelperBase;

	public partial class VariantHelper: _LocalBase
	{
		[return: Variant]
		[SpecialName]
		public static object op_Trunc([In] [Variant] object AValue)
		{
			System.Object RightMostResult = default;
			int UnknownVarTypeIndex;
			// The type index comes back only so the error branch can name the offending type in
			// its message.
			switch (VariantHelper.GetSimpleType(AValue, out UnknownVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						// Unassigned is assigned after the error call, so the method still has a
						// defined result if VarInvalidOpError returns instead of raising.
						VarInvalidOpError("Trunc", UnknownVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
				case TSimpleType.stBoo:
				case TSimpleType.stI32:
				case TSimpleType.stU32:
				case TSimpleType.stI64:
				case TSimpleType.stU64:
					{
						// The operand object itself is returned, so the result keeps its original
						// category; a boolean stays a boolean.
						RightMostResult = AValue;
					}
					break;

				case TSimpleType.stNul:
					{
						// Null propagates when strict mode is off: the same Null operand is handed
						// back. In strict mode the null-operation error is reported instead.
						if (!NullStrictOperations)
						{
							RightMostResult = AValue;
						}
						else
						{
							VarInvalidNullOpError("Trunc");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stDec:
					{
						// decimal.Truncate drops the fraction toward zero, for example -2.9m
						// becomes -2m, and the result stays a decimal.
						RightMostResult = op_Implicit(decimal.Truncate(VarToDecimal(AValue)));
					}
					break;

				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					{
						RightMostResult = op_Implicit(Borland.Delphi.System.Unit.Trunc(ToDouble(AValue)));
					}
					break;

				case TSimpleType.stObj:
					{
						// For an object operand, a member named Truncate is tried through
						// TryInvokeWithoutArgument. Only if that fails is an invalid-invoke error
						// raised, using the operand's VarType.
						if (!VariantHelper.TryInvokeWithoutArgument(AValue, new []{"Truncate"}, new []{AValue}, out RightMostResult))
						{
							VarInvalidInvokeError("Trunc", VarType(AValue));
							RightMostResult = Unassigned();
						}
					}
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Follows the same category layout as op_Trunc but rounds. The decimal branch keeps a
		/// decimal result, while the date, double and string branch always yields an Int64.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_Round([In] [Variant] object AValue)
		{
			System.Object RightMostResult = default;
			int UnknownVarTypeIndex;
			switch (VariantHelper.GetSimpleType(AValue, out UnknownVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("Round", UnknownVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
				case TSimpleType.stBoo:
				case TSimpleType.stI32:
				case TSimpleType.stU32:
				case TSimpleType.stI64:
				case TSimpleType.stU64:
					{
						RightMostResult = AValue;
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							RightMostResult = AValue;
						}
						else
						{
							VarInvalidNullOpError("Round");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stDec:
					{
						// decimal.Round with zero places uses round-half-to-even, so 2.5m gives 2m
						// and 3.5m gives 4m.
						RightMostResult = op_Implicit(decimal.Round(VarToDecimal(AValue), 0));
					}
					break;

				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					{
						// Math.Round(double) also rounds half to even, so 2.5 gives 2. The checked
						// cast to Int64 throws OverflowException for NaN or values beyond the
						// Int64 range, such as 1e19, instead of wrapping.
						RightMostResult = op_Implicit(checked((System.Int64)System.Math.Round(ToDouble(AValue))));
					}
					break;

				case TSimpleType.stObj:
					{
						// Object operands look for a member named Round. If it is missing, the
						// error is an invalid invoke rather than an invalid operation.
						if (!VariantHelper.TryInvokeWithoutArgument(AValue, new []{"Round"}, new []{AValue}, out RightMostResult))
						{
							VarInvalidInvokeError("Round", VarType(AValue));
							RightMostResult = Unassigned();
						}
					}
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Negates while widening each integer category where needed, so the result can hold the
		/// negated value. Empty becomes a byte zero, and null becomes a fresh Null when not strict.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_UnaryNegation([In] [Variant] object AValue)
		{
			System.Object RightMostResult = default;
			int UnknownVarTypeIndex;
			switch (VariantHelper.GetSimpleType(AValue, out UnknownVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("Negative", UnknownVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						// Unlike the binary operators, which return Unassigned for empty input,
						// negating Empty yields a numeric byte zero.
						RightMostResult = op_Implicit((System.Byte)0);
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							// Here a new Null() is returned rather than the operand itself, as
							// op_Trunc does.
							RightMostResult = Null();
						}
						else
						{
							VarInvalidNullOpError("Negative");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stBoo:
					// The negation and the byte cast are both checked. Any ordinal whose negation
					// falls outside 0..255 raises OverflowException instead of wrapping; an
					// ordinal of 0 gives 0.
					RightMostResult = op_Implicit((System.Byte)checked(-BooleanToOrdinal(VarToBoolean(AValue))));
					break;

				case TSimpleType.stI32:
					// Checked negation means int.MinValue (-2147483648) throws OverflowException
					// instead of wrapping back to itself.
					RightMostResult = op_Implicit(checked(-ToInteger(AValue)));
					break;

				case TSimpleType.stU32:
					// The unsigned 32-bit value is widened through UInt64 to Int64 without loss
					// before negation. For example, 4294967295 becomes -4294967295, which fits in
					// Int64, so this branch cannot overflow.
					RightMostResult = op_Implicit(checked(-(unchecked((System.Int64)((System.UInt64)VarToUInt32(AValue))))));
					break;

				case TSimpleType.stI64:
					// Checked: negating long.MinValue throws OverflowException.
					RightMostResult = op_Implicit(checked(-VarToInt64(AValue)));
					break;

				case TSimpleType.stU64:
					{
						// A UInt64 above long.MaxValue has no Int64 negation, so this category is
						// handed to NegateWide instead of using a checked cast.
						RightMostResult = NegateWide(op_Implicit(VarToUInt64(AValue)));
					}
					break;

				case TSimpleType.stDec:
					{
						// Decimal's range is symmetric around zero, so this negation is exact and
						// cannot overflow.
						RightMostResult = op_Implicit(-VarToDecimal(AValue));
					}
					break;

				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
					{
						// Date-time values are negated as their double form. A NaN or infinite
						// result is turned into OverflowException, so such values never leave this
						// operator.
						System.Double TempDouble = -ToDouble(AValue);
						if (double.IsNaN(TempDouble) || double.IsInfinity(TempDouble))
							throw new System.OverflowException();
						RightMostResult = op_Implicit(TempDouble);
					}
					break;

				case TSimpleType.stStr:
					{
						// Strings are not parsed here; NegateWithFallback decides how to negate
						// them.
						RightMostResult = NegateWithFallback(AValue);
					}
					break;

				case TSimpleType.stObj:
					{
						// If the object has no usable op_UnaryNegation, it goes to the same
						// NegateWithFallback path as strings, not to an invalid-invoke error.
						if (!VariantHelper.TryInvokeWithoutArgument(AValue, new []{"op_UnaryNegation"}, new []{AValue}, out RightMostResult))
						{
							RightMostResult = NegateWithFallback(AValue);
						}
					}
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Identity for every value category. Strings come back as strings, not converted to
		/// numbers. Only empty input changes, to a byte zero, and null gives a fresh Null when not
		/// strict.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_UnaryPlus([In] [Variant] object AValue)
		{
			System.Object RightMostResult = default;
			int UnknownVarTypeIndex;
			switch (VariantHelper.GetSimpleType(AValue, out UnknownVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("Positive", UnknownVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						RightMostResult = op_Implicit((System.Byte)0);
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							RightMostResult = Null();
						}
						else
						{
							VarInvalidNullOpError("Positive");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stBoo:
				case TSimpleType.stI32:
				case TSimpleType.stU32:
				case TSimpleType.stI64:
				case TSimpleType.stU64:
				case TSimpleType.stDec:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					{
						RightMostResult = AValue;
					}
					break;

				case TSimpleType.stObj:
					{
						if (!VariantHelper.TryInvokeWithoutArgument(AValue, new []{"op_UnaryPlus"}, new []{AValue}, out RightMostResult))
						{
							// An object without a usable op_UnaryPlus is returned unchanged rather
							// than reported.
							RightMostResult = AValue;
						}
					}
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Adds two variants. GetCombinedSimpleType folds the pair into one category and reports
		/// each operand's type index; later branches consult these indices. Each numeric category
		/// goes to its own helper, chosen only by category.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_Addition([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			System.Object RightMostResult = default;
			int LeftVarTypeIndex;
			int RightVarTypeIndex;
			switch (VariantHelper.GetCombinedSimpleType(ALeft, ARight, out LeftVarTypeIndex, out RightVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						// Both operands' type indices are passed, so the message can name the
						// pair.
						VarInvalidOpError("Add", LeftVarTypeIndex, RightVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						// For binary operators the empty category yields Unassigned, not a zero.
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							RightMostResult = Null();
						}
						else
						{
							VarInvalidNullOpError("Add");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stBoo:
				case TSimpleType.stDbl:
					// Boolean pairs share the AddDoubles path with doubles.
					RightMostResult = AddDoubles(ALeft, ARight);
					break;

				case TSimpleType.stI32:
					RightMostResult = AddDouble(ALeft, ARight);
					break;

				case TSimpleType.stU32:
					RightMostResult = AddNative(ALeft, ARight);
					break;

				case TSimpleType.stI64:
					RightMostResult = AddInt64s(ALeft, ARight);
					break;

				case TSimpleType.stU64:
					RightMostResult = AddPrimary(ALeft, ARight);
					break;

				case TSimpleType.stDec:
					RightMostResult = AddDecimals(ALeft, ARight);
					break;

				case TSimpleType.stDtm:
					{
						System.DateTime LLeftDate;
						try
						{
							// The left side becomes a DateTime and the right a number of days;
							// adding 1.5 moves the date 36 hours later. Any exception from the
							// conversions or from AddDays, such as a result outside DateTime's
							// range, is caught below.
							LLeftDate = ToDateTime(ALeft);
							RightMostResult = op_Implicit(LLeftDate.AddDays(ToDouble(ARight)));
						}
						catch (System.Exception ex)
						{
							// The caught exception is unwrapped from RuntimeWrappedException when
							// it carries a non-Exception throw object. It is held in Borland.Delphi.System.Unit.ExceptObject
							// while the fallback runs and cleared once that fallback returns.
							Borland.Delphi.System.Unit.ExceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
							// The numeric AddDoubles fallback runs while the caught exception is
							// held in ExceptObject.
							RightMostResult = AddDoubles(ALeft, ARight);
							Borland.Delphi.System.Unit.ExceptObject = null;
						}
					}
					break;

				case TSimpleType.stStr:
					// Concatenation happens only when both type indices are 8 or 22. Any other
					// pair that lands in the string category, such as a string index with some
					// other index, is added numerically through AddDoubles.
					if ((LeftVarTypeIndex == 8 || LeftVarTypeIndex == 22) && (RightVarTypeIndex == 8 || RightVarTypeIndex == 22))
						RightMostResult = AddStrings(ALeft, ARight);
					else
						RightMostResult = AddDoubles(ALeft, ARight);
					break;

				case TSimpleType.stObj:
					// Tries an op_Addition member through TryInvokeBinary. If none applies, the
					// pair is added numerically.
					if (!VariantHelper.TryInvokeBinary(ALeft, ARight, new []{"op_Addition"}, out RightMostResult))
						RightMostResult = AddDoubles(ALeft, ARight);
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Mirrors op_Addition, with two differences: the string category has no concatenation
		/// counterpart and is subtracted numerically, and date-time has a date-minus-date form.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_Subtraction([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			System.Object RightMostResult = default;
			int LeftVarTypeIndex;
			int RightVarTypeIndex;
			switch (VariantHelper.GetCombinedSimpleType(ALeft, ARight, out LeftVarTypeIndex, out RightVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("Subtract", LeftVarTypeIndex, RightVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							RightMostResult = Null();
						}
						else
						{
							VarInvalidNullOpError("Subtract");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stBoo:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					// Boolean, double and string pairs all go to SubtractDouble.
					RightMostResult = SubtractDouble(ALeft, ARight);
					break;

				case TSimpleType.stI32:
					RightMostResult = SubtractDecimal(ALeft, ARight);
					break;

				case TSimpleType.stU32:
					RightMostResult = SubtractNative(ALeft, ARight);
					break;

				case TSimpleType.stI64:
					RightMostResult = SubtractChecked(ALeft, ARight);
					break;

				case TSimpleType.stU64:
					RightMostResult = SubtractPrimary(ALeft, ARight);
					break;

				case TSimpleType.stDec:
					RightMostResult = SubtractFallback(ALeft, ARight);
					break;

				case TSimpleType.stDtm:
					{
						// When the right type index is 23, both sides are converted to DateTime
						// and the TimeSpan's TotalDays is returned as a double; two values 36
						// hours apart give 1.5.
						if (RightVarTypeIndex == 23)
						{
							System.TimeSpan LDifference = ToDateTime(ALeft) - ToDateTime(ARight);
							RightMostResult = op_Implicit(LDifference.TotalDays);
						}
						else
						{
							System.DateTime LLeftDate;
							try
							{
								LLeftDate = ToDateTime(ALeft);
								System.Double TempDouble = 0.0;
								// Otherwise the right side is a day count that is negated and
								// added. A NaN or infinite count throws OverflowException inside
								// the try, so it lands in the catch below like any conversion
								// failure.
								TempDouble = -ToDouble(ARight);
								if (double.IsNaN(TempDouble) || double.IsInfinity(TempDouble))
									throw new System.OverflowException();
								RightMostResult = op_Implicit(LLeftDate.AddDays(TempDouble));
							}
							catch (System.Exception ex)
							{
								Borland.Delphi.System.Unit.ExceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
								// The fallback is numeric subtraction of both operands, run with
								// the caught exception held in ExceptObject.
								RightMostResult = SubtractDouble(ALeft, ARight);
								Borland.Delphi.System.Unit.ExceptObject = null;
							}
						}
					}
					break;

				case TSimpleType.stObj:
					// Uses an op_Subtraction member if TryInvokeBinary finds one, else
					// SubtractDouble.
					if (!VariantHelper.TryInvokeBinary(ALeft, ARight, new []{"op_Subtraction"}, out RightMostResult))
						RightMostResult = SubtractDouble(ALeft, ARight);
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Unlike addition, booleans here share the MultiplyDouble path with date-time, double and
		/// string, and there is no special date or string handling.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_Multiply([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			System.Object RightMostResult = default;
			int LeftVarTypeIndex;
			int RightVarTypeIndex;
			switch (VariantHelper.GetCombinedSimpleType(ALeft, ARight, out LeftVarTypeIndex, out RightVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("Multiply", LeftVarTypeIndex, RightVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							RightMostResult = Null();
						}
						else
						{
							VarInvalidNullOpError("Multiply");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stI32:
					RightMostResult = MultiplyDoublePrimary(ALeft, ARight);
					break;

				case TSimpleType.stU32:
					RightMostResult = MultiplyNative(ALeft, ARight);
					break;

				case TSimpleType.stI64:
					RightMostResult = MultiplyChecked(ALeft, ARight);
					break;

				case TSimpleType.stU64:
					RightMostResult = MultiplyPrimary(ALeft, ARight);
					break;

				case TSimpleType.stDec:
					RightMostResult = MultiplyUnchecked(ALeft, ARight);
					break;

				case TSimpleType.stBoo:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					RightMostResult = MultiplyDouble(ALeft, ARight);
					break;

				case TSimpleType.stObj:
					// An object without a usable op_Multiply is multiplied through MultiplyDouble.
					if (!VariantHelper.TryInvokeBinary(ALeft, ARight, new []{"op_Multiply"}, out RightMostResult))
						RightMostResult = MultiplyDouble(ALeft, ARight);
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Divides two variants. The empty category is treated as division by zero instead of
		/// yielding Unassigned.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_Division([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			System.Object RightMostResult = default;
			int LeftVarTypeIndex;
			int RightVarTypeIndex;
			switch (VariantHelper.GetCombinedSimpleType(ALeft, ARight, out LeftVarTypeIndex, out RightVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("Divide", LeftVarTypeIndex, RightVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						// Unassigned is only the result if VarDivideByZeroError returns.
						VarDivideByZeroError();
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							RightMostResult = Null();
						}
						else
						{
							VarInvalidNullOpError("Divide");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stI32:
					RightMostResult = DivideDoubleChecked(ALeft, ARight);
					break;

				case TSimpleType.stU32:
					RightMostResult = DivideNative(ALeft, ARight);
					break;

				case TSimpleType.stI64:
					RightMostResult = DivideFloat(ALeft, ARight);
					break;

				case TSimpleType.stU64:
					RightMostResult = DivideFromPrimary(ALeft, ARight);
					break;

				case TSimpleType.stDec:
					RightMostResult = DivideInteger(ALeft, ARight);
					break;

				case TSimpleType.stBoo:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					// Boolean, date-time, double and string pairs all go to DivideDouble.
					RightMostResult = DivideDouble(ALeft, ARight);
					break;

				case TSimpleType.stObj:
					if (!VariantHelper.TryInvokeBinary(ALeft, ARight, new []{"op_Division"}, out RightMostResult))
						RightMostResult = DivideDouble(ALeft, ARight);
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Integer division: booleans join the 32-bit integer category, and the empty category is
		/// reported as division by zero.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_IntDivide([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			System.Object RightMostResult = default;
			int LeftVarTypeIndex;
			int RightVarTypeIndex;
			switch (VariantHelper.GetCombinedSimpleType(ALeft, ARight, out LeftVarTypeIndex, out RightVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("IntDivide", LeftVarTypeIndex, RightVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						VarDivideByZeroError();
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							RightMostResult = Null();
						}
						else
						{
							VarInvalidNullOpError("IntDivide");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stBoo:
				case TSimpleType.stI32:
					// Boolean and 32-bit integer pairs share IntDivideDoublePrimary; each other
					// category has its own helper.
					RightMostResult = IntDivideDoublePrimary(ALeft, ARight);
					break;

				case TSimpleType.stU32:
					RightMostResult = IntDivideNative(ALeft, ARight);
					break;

				case TSimpleType.stI64:
					RightMostResult = IntDivideUnchecked(ALeft, ARight);
					break;

				case TSimpleType.stU64:
					RightMostResult = IntDivideChecked(ALeft, ARight);
					break;

				case TSimpleType.stDec:
					RightMostResult = IntDivideDecimal(ALeft, ARight);
					break;

				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					RightMostResult = IntDivideDouble(ALeft, ARight);
					break;

				case TSimpleType.stObj:
					if (!VariantHelper.TryInvokeBinary(ALeft, ARight, new []{"op_IntDivide"}, out RightMostResult))
						RightMostResult = VariantHelper.op_Trunc(VariantHelper.op_Division(ALeft, ARight));
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Remainder follows op_IntDivide's layout: empty is division by zero and booleans join the
		/// 32-bit integer category.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_Modulus([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			System.Object RightMostResult = default;
			int LeftVarTypeIndex;
			int RightVarTypeIndex;
			switch (VariantHelper.GetCombinedSimpleType(ALeft, ARight, out LeftVarTypeIndex, out RightVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("Modulus", LeftVarTypeIndex, RightVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						VarDivideByZeroError();
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							RightMostResult = Null();
						}
						else
						{
							VarInvalidNullOpError("Modulus");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stBoo:
				case TSimpleType.stI32:
					RightMostResult = RemainderDoublePrimary(ALeft, ARight);
					break;

				case TSimpleType.stU32:
					RightMostResult = RemainderNative(ALeft, ARight);
					break;

				case TSimpleType.stI64:
					RightMostResult = RemainderUnchecked(ALeft, ARight);
					break;

				case TSimpleType.stU64:
					RightMostResult = RemainderChecked(ALeft, ARight);
					break;

				case TSimpleType.stDec:
					RightMostResult = RemainderInteger(ALeft, ARight);
					break;

				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					RightMostResult = RemainderDouble(ALeft, ARight);
					break;

				case TSimpleType.stObj:
					if (!VariantHelper.TryInvokeBinary(ALeft, ARight, new []{"op_Modulus"}, out RightMostResult))
						RightMostResult = RemainderDouble(ALeft, ARight);
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// One operator serves as both logical and bitwise not. Booleans get LogicalNot, and every
		/// other value category gets a bitwise form.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_LogicalNot([In] [Variant] object AValue)
		{
			System.Object RightMostResult = default;
			int UnknownVarTypeIndex;
			switch (VariantHelper.GetSimpleType(AValue, out UnknownVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("LogicalNot", UnknownVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						// Empty is treated as a zero byte and inverted, so all eight bits are set
						// and the result is byte 255.
						RightMostResult = op_Implicit((System.Byte)255);
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							RightMostResult = Null();
						}
						else
						{
							VarInvalidNullOpError("LogicalNot");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stBoo:
					RightMostResult = LogicalNot(AValue);
					break;

				case TSimpleType.stI32:
					// The 32-bit helpers also receive the type index, so each can choose a result
					// width for the operand's exact type.
					RightMostResult = BitwiseNotByTypeCode(AValue, UnknownVarTypeIndex);
					break;

				case TSimpleType.stU32:
					RightMostResult = BitwiseNotBySignedTypeCode(AValue, UnknownVarTypeIndex);
					break;

				case TSimpleType.stI64:
					RightMostResult = BitwiseNot(AValue);
					break;

				case TSimpleType.stU64:
					RightMostResult = BitwiseNotPrimary(AValue);
					break;

				case TSimpleType.stDec:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					// Decimal, date-time, double and string share the BitwiseNot helper used for
					// 64-bit integers.
					RightMostResult = BitwiseNot(AValue);
					break;

				case TSimpleType.stObj:
					// Tries op_OnesComplement first, then op_LogicalNot; falls back to BitwiseNot
					// if neither can be invoked.
					if (!VariantHelper.TryInvokeWithoutArgument(AValue, new []{"op_OnesComplement","op_LogicalNot"}, new []{AValue}, out RightMostResult))
					{
						RightMostResult = BitwiseNot(AValue);
					}
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// And on two variants: logical for booleans, bitwise for other categories. The null
		/// category uses three-valued rules keyed on type index 1 instead of plain propagation.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_LogicalAnd([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			System.Object RightMostResult = default;
			int LeftVarTypeIndex;
			int RightVarTypeIndex;
			switch (VariantHelper.GetCombinedSimpleType(ALeft, ARight, out LeftVarTypeIndex, out RightVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("LogicalAnd", LeftVarTypeIndex, RightVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							// If the left index is 1, the result is Null when the right index is
							// also 1 or the right converts to true; otherwise the false right
							// operand is returned. If only the right index is 1, a true left gives
							// Null and a false left is returned itself.
							if (LeftVarTypeIndex == 1)
							{
								if (RightVarTypeIndex == 1 || VarToBoolean(ARight))
									RightMostResult = Null();
								else
									RightMostResult = ARight;
							}
							else if (VarToBoolean(ALeft) && RightVarTypeIndex == 1)
								RightMostResult = Null();
							else
								RightMostResult = ALeft;
						}
						else
						{
							VarInvalidNullOpError("LogicalAnd");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stBoo:
					RightMostResult = LogicalAnd(ALeft, ARight);
					break;

				case TSimpleType.stI32:
					RightMostResult = BitwiseAndDouble(ALeft, ARight);
					break;

				case TSimpleType.stU32:
					RightMostResult = BitwiseAndNative(ALeft, ARight);
					break;

				case TSimpleType.stI64:
					RightMostResult = BitwiseAnd(ALeft, ARight);
					break;

				case TSimpleType.stU64:
					RightMostResult = BitwiseAndPrimary(ALeft, ARight);
					break;

				case TSimpleType.stDec:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					RightMostResult = BitwiseAnd(ALeft, ARight);
					break;

				case TSimpleType.stObj:
					// Tries op_BitwiseAnd, then op_LogicalAnd, before falling back to BitwiseAnd.
					if (!VariantHelper.TryInvokeBinary(ALeft, ARight, new []{"op_BitwiseAnd","op_LogicalAnd"}, out RightMostResult))
						RightMostResult = BitwiseAnd(ALeft, ARight);
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Or on two variants, with the same category routing as op_LogicalAnd and mirrored
		/// three-valued null rules.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_LogicalOr([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			System.Object RightMostResult = default;
			int LeftVarTypeIndex;
			int RightVarTypeIndex;
			switch (VariantHelper.GetCombinedSimpleType(ALeft, ARight, out LeftVarTypeIndex, out RightVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("LogicalOr", LeftVarTypeIndex, RightVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							// With left index 1, the result is Null when the right index is also 1
							// or the right converts to false; a true right is returned itself. If
							// only the right index is 1, a false left gives Null and a true left
							// is returned. For example, true with an index-1 right yields the true
							// left operand.
							if (LeftVarTypeIndex == 1)
							{
								if (RightVarTypeIndex == 1 || !VarToBoolean(ARight))
									RightMostResult = Null();
								else
									RightMostResult = ARight;
							}
							else if (!VarToBoolean(ALeft) && RightVarTypeIndex == 1)
								RightMostResult = Null();
							else
								RightMostResult = ALeft;
						}
						else
						{
							VarInvalidNullOpError("LogicalOr");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stBoo:
					RightMostResult = LogicalOr(ALeft, ARight);
					break;

				case TSimpleType.stI32:
					RightMostResult = BitwiseOrDouble(ALeft, ARight);
					break;

				case TSimpleType.stU32:
					RightMostResult = BitwiseOrNative(ALeft, ARight);
					break;

				case TSimpleType.stI64:
					RightMostResult = BitwiseOr(ALeft, ARight);
					break;

				case TSimpleType.stU64:
					RightMostResult = BitwiseOrPrimary(ALeft, ARight);
					break;

				case TSimpleType.stDec:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					RightMostResult = BitwiseOr(ALeft, ARight);
					break;

				case TSimpleType.stObj:
					// Tries op_BitwiseOr, then op_LogicalOr, before falling back to BitwiseOr.
					if (!VariantHelper.TryInvokeBinary(ALeft, ARight, new []{"op_BitwiseOr","op_LogicalOr"}, out RightMostResult))
						RightMostResult = BitwiseOr(ALeft, ARight);
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Exclusive or: the null category always gives Null when not strict, because neither
		/// operand value alone decides the outcome. Errors are reported under the name LogicalXor.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_ExclusiveOr([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			System.Object RightMostResult = default;
			int LeftVarTypeIndex;
			int RightVarTypeIndex;
			switch (VariantHelper.GetCombinedSimpleType(ALeft, ARight, out LeftVarTypeIndex, out RightVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("LogicalXor", LeftVarTypeIndex, RightVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							RightMostResult = Null();
						}
						else
						{
							VarInvalidNullOpError("LogicalXor");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stBoo:
					RightMostResult = LogicalXor(ALeft, ARight);
					break;

				case TSimpleType.stI32:
					RightMostResult = XorInteger(ALeft, ARight);
					break;

				case TSimpleType.stU32:
					RightMostResult = XorCardinal(ALeft, ARight);
					break;

				case TSimpleType.stI64:
					RightMostResult = XorOrdinal(ALeft, ARight);
					break;

				case TSimpleType.stU64:
					RightMostResult = XorLongInteger(ALeft, ARight);
					break;

				case TSimpleType.stDec:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					// Decimal, date-time, double and string pairs share XorOrdinal with the 64-bit
					// integer category.
					RightMostResult = XorOrdinal(ALeft, ARight);
					break;

				case TSimpleType.stObj:
					if (!VariantHelper.TryInvokeBinary(ALeft, ARight, new []{"op_ExclusiveOr"}, out RightMostResult))
						RightMostResult = XorOrdinal(ALeft, ARight);
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Left shift: booleans join the 32-bit integer category. The 64-bit integer category and
		/// the non-integer categories all go to LeftShiftUnhandled.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_LeftShift([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			System.Object RightMostResult = default;
			int LeftVarTypeIndex;
			int RightVarTypeIndex;
			switch (VariantHelper.GetCombinedSimpleType(ALeft, ARight, out LeftVarTypeIndex, out RightVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("LeftShift", LeftVarTypeIndex, RightVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							RightMostResult = Null();
						}
						else
						{
							VarInvalidNullOpError("LeftShift");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stBoo:
				case TSimpleType.stI32:
					RightMostResult = LeftShiftInteger(ALeft, ARight);
					break;

				case TSimpleType.stU32:
					RightMostResult = LeftShiftCardinal(ALeft, ARight);
					break;

				case TSimpleType.stI64:
					RightMostResult = LeftShiftUnhandled(ALeft, ARight);
					break;

				case TSimpleType.stU64:
					RightMostResult = LeftShiftLong(ALeft, ARight);
					break;

				case TSimpleType.stDec:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					RightMostResult = LeftShiftUnhandled(ALeft, ARight);
					break;

				case TSimpleType.stObj:
					// Tries op_LeftShift, then op_SignedLeftShift.
					if (!VariantHelper.TryInvokeBinary(ALeft, ARight, new []{"op_LeftShift","op_SignedLeftShift"}, out RightMostResult))
						RightMostResult = LeftShiftUnhandled(ALeft, ARight);
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Right shift, routed exactly like op_LeftShift with the matching RightShift helpers.
		/// </summary>
		[return: Variant]
		[SpecialName]
		public static object op_RightShift([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			System.Object RightMostResult = default;
			int LeftVarTypeIndex;
			int RightVarTypeIndex;
			switch (VariantHelper.GetCombinedSimpleType(ALeft, ARight, out LeftVarTypeIndex, out RightVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("RightShift", LeftVarTypeIndex, RightVarTypeIndex);
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stEmp:
					{
						RightMostResult = Unassigned();
					}
					break;

				case TSimpleType.stNul:
					{
						if (!NullStrictOperations)
						{
							RightMostResult = Null();
						}
						else
						{
							VarInvalidNullOpError("RightShift");
							RightMostResult = Unassigned();
						}
					}
					break;

				case TSimpleType.stBoo:
				case TSimpleType.stI32:
					RightMostResult = RightShiftInteger(ALeft, ARight);
					break;

				case TSimpleType.stU32:
					RightMostResult = RightShiftCardinal(ALeft, ARight);
					break;

				case TSimpleType.stI64:
					RightMostResult = RightShiftUnhandled(ALeft, ARight);
					break;

				case TSimpleType.stU64:
					RightMostResult = RightShiftLong(ALeft, ARight);
					break;

				case TSimpleType.stDec:
				case TSimpleType.stDtm:
				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					RightMostResult = RightShiftUnhandled(ALeft, ARight);
					break;

				case TSimpleType.stObj:
					// Tries op_RightShift, then op_SignedRightShift.
					if (!VariantHelper.TryInvokeBinary(ALeft, ARight, new []{"op_RightShift","op_SignedRightShift"}, out RightMostResult))
						RightMostResult = RightShiftUnhandled(ALeft, ARight);
					break;
			}
			return RightMostResult;
		}

		/// <summary>
		/// Returns a plain bool rather than a variant, so every branch that cannot compare,
		/// including error reporting, ends with false.
		/// </summary>
		[SpecialName]
		public static bool op_Equality([In] [Variant] object ALeft, [In] [Variant] object ARight)
		{
			bool RightMostResult = default;
			TVariantRelationship Relationship;
			int LeftVarTypeIndex;
			int RightVarTypeIndex;
			switch (VariantHelper.GetCombinedSimpleType(ALeft, ARight, out LeftVarTypeIndex, out RightVarTypeIndex))
			{
				case TSimpleType.stErr:
					{
						VarInvalidOpError("Equal", LeftVarTypeIndex, RightVarTypeIndex);
						RightMostResult = false;
					}
					break;

				case TSimpleType.stEmp:
					{
						// In the empty category, equality holds only when both type indices are 0;
						// any other pairing that falls here compares unequal.
						RightMostResult = LeftVarTypeIndex == 0 && RightVarTypeIndex == 0;
					}
					break;

				case TSimpleType.stNul:
					{
						RightMostResult = false;
						// With ncrError the null error is reported; with ncrLoose equality holds
						// only when both indices are 1. Any rule value not matched here leaves the
						// result false.
						switch (NullEqualityRule)
						{
							case TNullCompareRule.ncrError:
								VarInvalidNullOpError("Equal");
								break;

							case TNullCompareRule.ncrLoose:
								RightMostResult = LeftVarTypeIndex == 1 && RightVarTypeIndex == 1;
								break;
						}
					}
					break;

				case TSimpleType.stBoo:
					{
						try
						{
							// Booleans are compared after VarToBoolean. If either conversion
							// throws, the pair is compared through EqualDouble instead.
							RightMostResult = VarToBoolean(ALeft) == VarToBoolean(ARight);
						}
						catch (System.Exception ex)
						{
							Borland.Delphi.System.Unit.ExceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
							RightMostResult = EqualDouble(ALeft, ARight);
							Borland.Delphi.System.Unit.ExceptObject = null;
						}
					}
					break;

				case TSimpleType.stI32:
					RightMostResult = EqualDouble(ALeft, ARight);
					break;

				case TSimpleType.stU32:
					RightMostResult = EqualNative(ALeft, ARight);
					break;

				case TSimpleType.stI64:
					RightMostResult = EqualInt32(ALeft, ARight);
					break;

				case TSimpleType.stU64:
					RightMostResult = EqualInt16(ALeft, ARight);
					break;

				case TSimpleType.stDec:
					RightMostResult = EqualInt64(ALeft, ARight);
					break;

				case TSimpleType.stDtm:
					{
						try
						{
							// DateTime equality compares exact ticks. A failed conversion falls
							// back to EqualSingle with the exception held in ExceptObject.
							RightMostResult = ToDateTime(ALeft) == ToDateTime(ARight);
						}
						catch (System.Exception e)
						{
							Borland.Delphi.System.Unit.ExceptObject = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
							RightMostResult = EqualSingle(ALeft, ARight);
							Borland.Delphi.System.Unit.ExceptObject = null;
						}
					}
					break;

				case TSimpleType.stDbl:
				case TSimpleType.stStr:
					// Double and string pairs go straight to EqualSingle.
					RightMostResult = EqualSingle(ALeft, ARight);
					break;

				case TSimpleType.stObj:
					// Objects try four steps in order. First TryCompare, where only vrEqual counts
					// as equal. Then an op_Equality member. Then EqualSingle, and if that throws,
					// object.Equals.
					if (VariantHelper.TryCompare(ALeft, ARight, out Relationship))
						RightMostResult = Relationship == TVariantRelationship.vrEqual;
					else
					{
						if (!VariantHelper.TryInvokeBinaryBool(ALeft, ARight, new[] { "op_Equality" }, out RightMostResult))
						{
							try
							{
								RightMostResult = EqualSingle(ALeft, ARight);
							}
							catch (System.Exception ex)
							{
								Borland.Delphi.System.Unit.ExceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
								try
								{
									// This is the last fallback: it runs only after EqualSingle
									// has thrown.
									RightMostResult = object.Equals(ALeft, ARight);
								}
								catch (System.Exception E)
								{
									// The inner exception is stored as caught, without the
									// RuntimeWrappedException unwrapping done for the outer one.
									// It is then passed to UnhandledOperationException together
									// with both operands.
									Borland.Delphi.System.Unit.ExceptObject = E;
									UnhandledOperationException(E, "Equal", ALeft, ARight);
									RightMostResult = false;
									Borland.Delphi.System.Unit.ExceptObject = null;
								}
								// ExceptObject is cleared on both the success and the failure path
								// of the object.Equals attempt.
								Borland.Delphi.System.Unit.ExceptObject = null;
							}
						}
					}
					break;

			}
			return RightMostResult;
		}
	}
}
