/*
 * Runs arithmetic and logical operations on variant values as chains of fallback stages. Each
 * stage converts both operands to one type and computes in it; if the conversion or the operation
 * throws, the catch stores the failure in Borland.Delphi.System.Unit.ExceptObject, hands the same
 * operands to the next stage, then clears it. Numeric chains mostly widen from UInt32 to UInt64 to
 * decimal to double, with a second entry per operation starting at ToInteger, then Int64. The
 * double and Logical stages end a chain, reporting through UnhandledOperationException and
 * returning Unassigned(). Bitwise chains end in the matching Logical operation on booleans.
 */
using System;
using Borland.Delphi.System;
using System.Runtime.CompilerServices;
namespace Borland.Vcl.Variants
{
    public partial class VariantHelper : TClassHelperBase
    {
        /// <summary>
        /// Second stage of the AddNative chain: adds as UInt64 in a checked context, so a sum past
        /// ulong.MaxValue throws rather than wraps and the work passes to AddDecimals.
        /// </summary>
        private static object AddPrimary(object A, object B)
        {
            object Result;
            try
            {
                // The op_Implicit overload is chosen by the static type of the sum, so a success
                // here yields a value built from a ulong, not from the narrower input types.
                Result = op_Implicit(checked(VarToUInt64(A) + VarToUInt64(B)));
            }
            catch (Exception E)
            {
                // A non-Exception object thrown from other code arrives wrapped in
                // RuntimeWrappedException. Unwrapping it means Borland.Delphi.System.Unit.ExceptObject holds the thrown
                // object itself while the fallback runs. ExceptObject is set only for the duration
                // of the fallback call and is then cleared to null, not restored to an earlier
                // value. This pattern repeats at every intermediate stage below.
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                // AddDecimals receives the original A and B, not the partial result, so every
                // stage converts the operands again from scratch.
                Result = AddDecimals(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the signed addition chain, whatever its name suggests: it adds the integers
        /// ToInteger returns in a checked context and, on overflow or a failed conversion, hands
        /// over to AddInt64s.
        /// </summary>
        private static object AddDouble(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(checked(ToInteger(A) + ToInteger(B)));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = AddInt64s(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the unsigned addition chain. It tries UInt32 first, then AddPrimary tries
        /// UInt64, then AddDecimals; the first stage that succeeds decides the numeric type behind
        /// the result.
        /// </summary>
        private static object AddNative(object A, object B)
        {
            object Result;
            try
            {
                // Example: 4,000,000,000 + 1,000,000,000 exceeds uint.MaxValue (4,294,967,295), so
                // checked throws OverflowException and AddPrimary returns 5,000,000,000 as UInt64.
                Result = op_Implicit(checked(VarToUInt32(A) + VarToUInt32(B)));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = AddPrimary(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Last stage of both subtraction chains, computing in double. Unlike the earlier stages,
        /// it has no further fallback: any failure is reported through UnhandledOperationException
        /// with the name "Subtract", and the result becomes Unassigned() if that call returns.
        /// </summary>
        private static object SubtractDouble(object A, object B)
        {
            object Result;
            double Temp = 0;
            try
            {
                Temp = ToDouble(A) - ToDouble(B);
                // Double arithmetic never throws on overflow, so a non-finite result is turned
                // into OverflowException here to reach the catch; for example, infinity minus
                // infinity gives NaN.
                if (double.IsNaN(Temp) || double.IsInfinity(Temp))
                {
                    throw new OverflowException();
                }
                Result = op_Implicit(Temp);
            }
            catch (Exception E)
            {
                // Here E is stored as caught, without the RuntimeWrappedException unwrapping the
                // intermediate stages do.
                Borland.Delphi.System.Unit.ExceptObject = E;
                UnhandledOperationException(E, "Subtract", A, B);
                Result = Unassigned();
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Third stage of both subtraction chains: decimal subtraction, which throws
        /// OverflowException on its own when the difference leaves the decimal range, passing
        /// control to SubtractDouble.
        /// </summary>
        private static object SubtractFallback(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(VarToDecimal(A) - VarToDecimal(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = SubtractDouble(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Second stage of the signed subtraction chain: checked Int64 subtraction, falling back to
        /// the decimal stage.
        /// </summary>
        private static object SubtractChecked(object A, object B)
        {
            object Result;
            try
            {
                // Example: long.MinValue - 1 overflows under checked and moves on to
                // SubtractFallback.
                Result = op_Implicit(checked(VarToInt64(A) - VarToInt64(B)));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = SubtractFallback(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Second stage of the unsigned subtraction chain. Any result below zero overflows under
        /// checked arithmetic on ulong, so a negative difference always moves on to the decimal
        /// stage.
        /// </summary>
        private static object SubtractPrimary(object A, object B)
        {
            object Result;
            try
            {
                // Example: A = 2, B = 5 overflows here as it did in SubtractNative;
                // SubtractFallback then yields decimal -3.
                Result = op_Implicit(checked(VarToUInt64(A) - VarToUInt64(B)));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = SubtractFallback(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the signed subtraction chain: subtracts the integers from ToInteger in a
        /// checked context, then falls back to Int64, decimal and double in turn.
        /// </summary>
        private static object SubtractDecimal(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(checked(ToInteger(A) - ToInteger(B)));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = SubtractChecked(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the unsigned subtraction chain: UInt32, then UInt64, decimal and double.
        /// </summary>
        private static object SubtractNative(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(checked(VarToUInt32(A) - VarToUInt32(B)));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = SubtractPrimary(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Last stage of both multiplication chains, in double; failures are reported as "Multiply"
        /// and give Unassigned().
        /// </summary>
        private static object MultiplyDouble(object A, object B)
        {
            object Result;
            double Temp = 0;
            try
            {
                // Example: 1e308 * 10 gives positive infinity, which the check below turns into
                // OverflowException.
                Temp = ToDouble(A) * ToDouble(B);
                if (double.IsNaN(Temp) || double.IsInfinity(Temp))
                {
                    throw new OverflowException();
                }
                Result = op_Implicit(Temp);
            }
            catch (Exception E)
            {
                Borland.Delphi.System.Unit.ExceptObject = E;
                UnhandledOperationException(E, "Multiply", A, B);
                Result = Unassigned();
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Third stage of both multiplication chains. The name aside, decimal multiplication throws
        /// OverflowException whenever the product leaves the decimal range, whatever the checked
        /// context, and the work then moves to MultiplyDouble.
        /// </summary>
        private static object MultiplyUnchecked(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(VarToDecimal(A) * VarToDecimal(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = MultiplyDouble(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Second stage of the signed multiplication chain: checked Int64 product, falling back to
        /// decimal.
        /// </summary>
        private static object MultiplyChecked(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(checked(VarToInt64(A) * VarToInt64(B)));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = MultiplyUnchecked(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Second stage of the unsigned multiplication chain: checked UInt64 product, falling back
        /// to decimal.
        /// </summary>
        private static object MultiplyPrimary(object A, object B)
        {
            object Result;
            try
            {
                // Example: 5,000,000,000 * 5,000,000,000 is 2.5e19, above ulong.MaxValue (about
                // 1.8e19), so it throws and MultiplyUnchecked computes it in decimal.
                Result = op_Implicit(checked(VarToUInt64(A) * VarToUInt64(B)));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = MultiplyUnchecked(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the signed multiplication chain: checked product of the ToInteger values, then
        /// Int64, decimal and double.
        /// </summary>
        private static object MultiplyDoublePrimary(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(checked(ToInteger(A) * ToInteger(B)));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = MultiplyChecked(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the unsigned multiplication chain: UInt32, then UInt64, decimal and double.
        /// </summary>
        private static object MultiplyNative(object A, object B)
        {
            object Result;
            try
            {
                // Example: 100,000 * 100,000 = 10,000,000,000 overflows uint, so MultiplyPrimary
                // returns it as UInt64.
                Result = op_Implicit(checked(VarToUInt32(A) * VarToUInt32(B)));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = MultiplyPrimary(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Last stage of both division chains, in double. A zero divisor is caught before dividing;
        /// failures are reported as "Divide" and give Unassigned().
        /// </summary>
        private static object DivideDouble(object A, object B)
        {
            object Result;
            double C = 0;
            double Temp = 0;
            try
            {
                C = ToDouble(B);
                if (C == 0)
                {
                    // This call sits inside the try, so if VarDivideByZeroError throws, this
                    // method's own catch receives it; if it returns, A / 0 produces infinity or
                    // NaN and the check below still raises OverflowException.
                    VarDivideByZeroError();
                }
                Temp = ToDouble(A) / C;
                if (double.IsNaN(Temp) || double.IsInfinity(Temp))
                {
                    throw new OverflowException();
                }
                Result = op_Implicit(Temp);
            }
            catch (Exception E)
            {
                Borland.Delphi.System.Unit.ExceptObject = E;
                UnhandledOperationException(E, "Divide", A, B);
                Result = Unassigned();
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Third stage of both division chains: decimal division, which throws
        /// DivideByZeroException on a zero divisor and OverflowException when the quotient leaves
        /// the decimal range, moving on to DivideDouble in either case.
        /// </summary>
        private static object DivideInteger(object A, object B)
        {
            object Result;
            try
            {
                // Example: 1 / 3 gives 0.3333333333333333333333333333, rounded to decimal's 28 to
                // 29 significant digits.
                Result = op_Implicit(VarToDecimal(A) / VarToDecimal(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = DivideDouble(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Second stage of the signed division chain: both Int64 values are converted to double
        /// before dividing, so the result is fractional, and values above 2^53 may lose precision
        /// in the cast.
        /// </summary>
        private static object DivideFloat(object A, object B)
        {
            object Result;
            double Temp = 0;
            try
            {
                // Dividing doubles by zero does not throw; 5.0 / 0.0 gives infinity and 0.0 / 0.0
                // gives NaN, and the check below turns both into OverflowException so the chain
                // continues.
                Temp = (double)VarToInt64(A) / (double)VarToInt64(B);
                if (double.IsNaN(Temp) || double.IsInfinity(Temp))
                {
                    throw new OverflowException();
                }
                Result = op_Implicit(Temp);
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = DivideInteger(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Second stage of the unsigned division chain: like DivideFloat but reading the operands
        /// as UInt64.
        /// </summary>
        private static object DivideFromPrimary(object A, object B)
        {
            object Result;
            double Temp = 0;
            try
            {
                Temp = (double)VarToUInt64(A) / (double)VarToUInt64(B);
                if (double.IsNaN(Temp) || double.IsInfinity(Temp))
                {
                    throw new OverflowException();
                }
                Result = op_Implicit(Temp);
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = DivideInteger(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the signed division chain: the ToInteger values are divided as doubles, then
        /// Int64-as-double, decimal and double stages follow.
        /// </summary>
        private static object DivideDoubleChecked(object A, object B)
        {
            object Result;
            double Temp = 0;
            try
            {
                Temp = (double)ToInteger(A) / (double)ToInteger(B);
                if (double.IsNaN(Temp) || double.IsInfinity(Temp))
                {
                    throw new OverflowException();
                }
                Result = op_Implicit(Temp);
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = DivideFloat(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the unsigned division chain. Every stage from here returns a fractional
        /// quotient; the whole-number quotient is the IntDivide chain's job.
        /// </summary>
        private static object DivideNative(object A, object B)
        {
            object Result;
            double Temp = 0;
            try
            {
                // Example: 7 and 2 give 3.5. With B = 0, each stage before DivideInteger fails
                // through the non-finite check.
                Temp = (double)VarToUInt32(A) / (double)VarToUInt32(B);
                if (double.IsNaN(Temp) || double.IsInfinity(Temp))
                {
                    throw new OverflowException();
                }
                Result = op_Implicit(Temp);
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = DivideFromPrimary(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Last stage of both integer-division chains: divides as double and truncates the
        /// quotient; failures are reported as "IntDivide".
        /// </summary>
        private static object IntDivideDouble(object A, object B)
        {
            object Result;
            double C = 0;
            try
            {
                C = ToDouble(B);
                if (C == 0)
                {
                    VarDivideByZeroError();
                }
                // Trunc drops the fraction toward zero: -7 / 2 = -3.5 becomes -3, and 7 / 2 = 3.5
                // becomes 3.
                Result = op_Implicit(Borland.Delphi.System.Unit.Trunc(ToDouble(A) / C));
            }
            catch (Exception E)
            {
                Borland.Delphi.System.Unit.ExceptObject = E;
                UnhandledOperationException(E, "IntDivide", A, B);
                Result = Unassigned();
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Third stage of both integer-division chains: decimal.Truncate keeps the whole part of
        /// the quotient, so -7 / 2 gives -3, matching the integer stages before it.
        /// </summary>
        private static object IntDivideDecimal(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(decimal.Truncate(VarToDecimal(A) / VarToDecimal(B)));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = IntDivideDouble(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Second stage of the signed integer-division chain: Int64 division already truncates
        /// toward zero; a zero divisor throws DivideByZeroException and passes on to
        /// IntDivideDecimal.
        /// </summary>
        private static object IntDivideUnchecked(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(VarToInt64(A) / VarToInt64(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = IntDivideDecimal(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Second stage of the unsigned integer-division chain: UInt64 division, falling back to
        /// decimal on a zero divisor or a failed conversion.
        /// </summary>
        private static object IntDivideChecked(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(VarToUInt64(A) / VarToUInt64(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = IntDivideDecimal(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the signed integer-division chain: divides the ToInteger values, then tries
        /// Int64, decimal and double.
        /// </summary>
        private static object IntDivideDoublePrimary(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(ToInteger(A) / ToInteger(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = IntDivideUnchecked(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the unsigned integer-division chain: UInt32, then UInt64, decimal and double.
        /// </summary>
        private static object IntDivideNative(object A, object B)
        {
            object Result;
            try
            {
                // Example: 7 / 2 gives 3 as UInt32; a zero divisor throws DivideByZeroException at
                // each integer stage and again at the decimal one.
                Result = op_Implicit(VarToUInt32(A) / VarToUInt32(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = IntDivideChecked(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Last stage of both remainder chains, using IEEE remainder on doubles; a zero divisor is
        /// checked first, as in DivideDouble.
        /// </summary>
        private static object RemainderDouble(object A, object B)
        {
            object Result;
            double C = 0;
            try
            {
                C = ToDouble(B);
                if (C == 0)
                {
                    VarDivideByZeroError();
                }
                // IEEERemainder rounds the quotient to the nearest integer instead of truncating
                // it, so 7 and 4 give 7 - 4 * 2 = -1 here, while the integer and decimal stages
                // give 3.
                Result = op_Implicit(System.Math.IEEERemainder(ToDouble(A), C));
            }
            catch (Exception E)
            {
                Borland.Delphi.System.Unit.ExceptObject = E;
                UnhandledOperationException(E, "IntDivide", A, B);
                Result = Unassigned();
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Third stage of both remainder chains: decimal %, whose sign follows the dividend; a zero
        /// divisor throws and moves on to RemainderDouble.
        /// </summary>
        private static object RemainderInteger(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(VarToDecimal(A) % VarToDecimal(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = RemainderDouble(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Second stage of the signed remainder chain: Int64 %, falling back to decimal.
        /// </summary>
        private static object RemainderUnchecked(object A, object B)
        {
            object Result;
            try
            {
                // Example: -7 % 2 gives -1, since C# % takes the sign of the dividend.
                Result = op_Implicit(VarToInt64(A) % VarToInt64(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = RemainderInteger(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Second stage of the unsigned remainder chain: UInt64 %, falling back to decimal.
        /// </summary>
        private static object RemainderChecked(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(VarToUInt64(A) % VarToUInt64(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = RemainderInteger(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the signed remainder chain: % on the ToInteger values, then Int64, decimal and
        /// double.
        /// </summary>
        private static object RemainderDoublePrimary(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(ToInteger(A) % ToInteger(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = RemainderUnchecked(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the unsigned remainder chain: UInt32, then UInt64, decimal and double; for
        /// example 7 % 4 gives 3.
        /// </summary>
        private static object RemainderNative(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(VarToUInt32(A) % VarToUInt32(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = RemainderChecked(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Last stage of the Not chains: boolean negation. A value that cannot be read as a boolean
        /// is reported as "LogicalNot" and gives Unassigned().
        /// </summary>
        private static object LogicalNot(object A)
        {
            object Result;
            try
            {
                Result = op_Implicit(!VarToBoolean(A));
            }
            catch (Exception E)
            {
                Borland.Delphi.System.Unit.ExceptObject = E;
                UnhandledOperationException(E, "LogicalNot", A);
                Result = Unassigned();
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Complement as Int64. Since ~ itself cannot throw, the fallback to LogicalNot runs only
        /// when A cannot be read as Int64; a value readable only as a boolean then gets logical
        /// negation.
        /// </summary>
        private static object BitwiseNot(object A)
        {
            object Result;
            try
            {
                Result = op_Implicit(~VarToInt64(A));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = LogicalNot(A);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Chooses the width of the signed complement from the code in B: 2 reads A through
        /// ToSmallInt, 3 through ToInteger, 16 through VarToSByte; any other code, or a failure in
        /// a case, goes to the Int64 complement in BitwiseNot.
        /// </summary>
        private static object BitwiseNotByTypeCode(object A, int B)
        {
            object Result;
            try
            {
                switch (B)
                {
                    case 2:
                        {
                            // ~ widens the short to int; for a signed value the complement always
                            // fits back into the narrower type, for example ~5 is -6.
                            Result = op_Implicit((short)~ToSmallInt(A));
                            break;
                        }
                    case 3:
                        {
                            Result = op_Implicit(~ToInteger(A));
                            break;
                        }
                    case 16:
                        {
                            Result = op_Implicit((sbyte)~VarToSByte(A));
                            break;
                        }
                    default:
                        {
                            Result = BitwiseNot(A);
                            break;
                        }
                }
            }
            catch (Exception E)
            {
                // A failed narrow conversion is retried at Int64 width rather than at the next
                // narrower case.
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = BitwiseNot(A);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Complement as UInt64, falling back to the Int64 complement and then to boolean negation.
        /// </summary>
        private static object BitwiseNotPrimary(object A)
        {
            object Result;
            try
            {
                // Example: ~0 gives 18,446,744,073,709,551,615 as UInt64.
                Result = op_Implicit(~VarToUInt64(A));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = BitwiseNot(A);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Unsigned counterpart of BitwiseNotByTypeCode: codes 17, 18 and 19 read A through
        /// VarToByte, VarToUInt16 and VarToUInt32; other codes and failures go to
        /// BitwiseNotPrimary.
        /// </summary>
        private static object BitwiseNotBySignedTypeCode(object A, int B)
        {
            object Result;
            try
            {
                switch (B)
                {
                    case 17:
                        {
                            // The byte is widened to uint before ~ and cast back: for 5, ~5u is
                            // 0xFFFFFFFA, whose low 8 bits are 250.
                            Result = op_Implicit((byte)~(uint)VarToByte(A));
                            break;
                        }
                    case 18:
                        {
                            Result = op_Implicit((ushort)~(uint)VarToUInt16(A));
                            break;
                        }
                    case 19:
                        {
                            Result = op_Implicit(~VarToUInt32(A));
                            break;
                        }
                    default:
                        {
                            Result = BitwiseNotPrimary(A);
                            break;
                        }
                }
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = BitwiseNotPrimary(A);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Last stage of the And chain. || stops at the first false operand, so when A reads as
        /// false, B is never converted and cannot cause a failure; an error from either conversion
        /// is reported as "LogicalAnd".
        /// </summary>
        private static object LogicalAnd(object A, object B)
        {
            object Result;
            try
            {
                int Flag;
                if (!VarToBoolean(A) || !VarToBoolean(B))
                {
                    Flag = 0;
                }
                else
                {
                    Flag = 1;
                }
                // Flag holds 1 only when both operands read as true, and the comparison turns it
                // back into a bool for op_Implicit.
                Result = op_Implicit(Flag != 0);
            }
            catch (Exception E)
            {
                Borland.Delphi.System.Unit.ExceptObject = E;
                UnhandledOperationException(E, "LogicalAnd", A, B);
                Result = Unassigned();
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Fourth stage of the And chain: Int64 &amp;; &amp; cannot throw, so only a failed
        /// conversion passes the operands to LogicalAnd.
        /// </summary>
        private static object BitwiseAnd(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(VarToInt64(A) & VarToInt64(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = LogicalAnd(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Third stage of the And chain: &amp; on the ToInteger values, falling back to Int64.
        /// </summary>
        private static object BitwiseAndDouble(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(ToInteger(A) & ToInteger(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = BitwiseAnd(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Second stage of the And chain: UInt64 &amp;. Unlike the arithmetic chains, the signed
        /// stages follow the unsigned ones here instead of forming a separate entry.
        /// </summary>
        private static object BitwiseAndPrimary(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(VarToUInt64(A) & VarToUInt64(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = BitwiseAndDouble(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the And chain: UInt32, UInt64, ToInteger, Int64, then boolean.
        /// </summary>
        private static object BitwiseAndNative(object A, object B)
        {
            object Result;
            try
            {
                // Example: 12 & 10 gives 8 (binary 1100 & 1010 = 1000).
                Result = op_Implicit(VarToUInt32(A) & VarToUInt32(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = BitwiseAndPrimary(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Last stage of the Or chain. &amp;&amp; stops at the first operand that reads as true, so
        /// B is converted only when A is false; failures are reported as "LogicalOr".
        /// </summary>
        private static object LogicalOr(object A, object B)
        {
            object Result;
            try
            {
                int Flag;
                if (!VarToBoolean(A) && !VarToBoolean(B))
                {
                    Flag = 0;
                }
                else
                {
                    Flag = 1;
                }
                Result = op_Implicit(Flag != 0);
            }
            catch (Exception E)
            {
                Borland.Delphi.System.Unit.ExceptObject = E;
                UnhandledOperationException(E, "LogicalOr", A, B);
                Result = Unassigned();
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Fourth stage of the Or chain: Int64 |, falling back to LogicalOr only when a conversion
        /// fails.
        /// </summary>
        private static object BitwiseOr(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(VarToInt64(A) | VarToInt64(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = LogicalOr(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Third stage of the Or chain: | on the ToInteger values, falling back to Int64.
        /// </summary>
        private static object BitwiseOrDouble(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(ToInteger(A) | ToInteger(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = BitwiseOr(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Second stage of the Or chain: UInt64 |, falling back to the ToInteger stage.
        /// </summary>
        private static object BitwiseOrPrimary(object A, object B)
        {
            object Result;
            try
            {
                Result = op_Implicit(VarToUInt64(A) | VarToUInt64(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = BitwiseOrDouble(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Entry of the Or chain: UInt32, UInt64, ToInteger, Int64, then boolean.
        /// </summary>
        private static object BitwiseOrNative(object A, object B)
        {
            object Result;
            try
            {
                // Example: 12 | 10 gives 14 (binary 1100 | 1010 = 1110).
                Result = op_Implicit(VarToUInt32(A) | VarToUInt32(B));
            }
            catch (Exception E)
            {
                object Dummy = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                Borland.Delphi.System.Unit.ExceptObject = Dummy;
                Result = BitwiseOrPrimary(A, B);
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
        /// <summary>
        /// Boolean exclusive or; both operands are always converted, since ^ does not
        /// short-circuit, and a failure in either is reported as "LogicalXor" with Unassigned() as
        /// the result.
        /// </summary>
        private static object LogicalXor(object A, object B)
        {
            object Result;
            try
            {
                // Example: true and false give true; two equal operands give false.
                Result = op_Implicit(VarToBoolean(A) ^ VarToBoolean(B));
            }
            catch (Exception E)
            {
                Borland.Delphi.System.Unit.ExceptObject = E;
                UnhandledOperationException(E, "LogicalXor", A, B);
                Result = Unassigned();
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
            return Result;
        }
    }
}
