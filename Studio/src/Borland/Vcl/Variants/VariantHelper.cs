namespace Borland.Vcl.Variants
{
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl;
    using Borland.Vcl.SysUtils;
    using System;
    using System.Reflection;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using SystemUnit = Borland.Delphi.System.Unit;

    [ComVisible(false), CLSCompliant(false), DefaultMember("Items")]
    public partial class VariantHelper : TClassHelperBase
    {
        internal static int ConversionDepth;
        internal static Type[] CustomTypes;
        internal static TMultiReadExclusiveWriteSynchronizer CacheLock;
        public static bool NullStrictOperations;
        public static TNullCompareRule NullEqualityRule;
        public static TNullCompareRule NullMagnitudeRule;
        public static string NullAsStringValue;
        public static bool NullStrictConvert;
        public static TBooleanToStringRule BooleanToStringRule;
        public static int BooleanTrueAsOrdinalValue;

        /// <summary>
        /// Null maps to TypeCode.Empty. Otherwise Convert.GetTypeCode gives the IConvertible type
        /// code, or TypeCode.Object for types that do not implement IConvertible.
        /// </summary>
        internal static TypeCode TypeCodeOf([In, Variant] object value)
        {
            if (value == null)
            {
                return TypeCode.Empty;
            }
            return Convert.GetTypeCode(value);
        }

        /// <summary>
        /// Maps a value to its simple-type class through two lookup tables: type code to variant
        /// type, then variant type to simple type. Either index falling outside its table raises
        /// the error from SystemUnit.CreateRangeError instead of an IndexOutOfRangeException.
        /// </summary>
        internal static TSimpleType GetSimpleType([In, Variant] object value, out int varType)
        {
            int[] typeIndex = Unit.VariantTypeIndex;
            int index = (int) TypeCodeOf(value);
            // The unsigned comparison rejects negative indexes and indexes above 20 in a single
            // test.
            if (((uint) index) > 20)
            {
                throw SystemUnit.CreateRangeError();
            }
            varType = typeIndex[index];
            // Entry 12 of the first table is refined by the boxed type. Currency becomes 6 and
            // TDateTime becomes 7, so those two types reach their own simple-type entries instead
            // of sharing entry 12's.
            if (varType == 12)
            {
                if (value is Currency)
                {
                    varType = 6;
                }
                else if (value is TDateTime)
                {
                    varType = 7;
                }
            }
            TSimpleType[] simpleTypes = Unit.VariantSimpleTypes;
            int simpleIndex = varType;
            if (((uint) simpleIndex) > 23)
            {
                throw SystemUnit.CreateRangeError();
            }
            return simpleTypes[simpleIndex];
        }

        /// <summary>
        /// Looks up the result class of a binary operation in a square table indexed by the two
        /// operands' simple types. Left is classified before right, and either one can raise the
        /// range error described on GetSimpleType.
        /// </summary>
        internal static TSimpleType GetCombinedSimpleType([In, Variant] object left, [In, Variant] object right, out int leftType, out int rightType) => 
            Unit.OperandResultTypes[(int) GetSimpleType(left, out leftType), (int) GetSimpleType(right, out rightType)];

        /// <summary>
        /// Null has no runtime type, so it is treated as object. Reflection lookups therefore
        /// search System.Object for a null operand, and a null argument matches parameters of type
        /// object.
        /// </summary>
        internal static Type GetRuntimeType([In] object value) => 
            ((value == null) ? typeof(object) : value.GetType());

        /// <summary>
        /// Tries public methods named FromObject, op_Implicit and op_Explicit, in that order, on
        /// the target type, taking the first whose parameter accepts the value's runtime type and
        /// calling it with no instance. Convert.ChangeType runs whenever TryInvokeMethod returns
        /// false, including when no such method exists.
        /// </summary>
        [return: Variant]
        internal static object CastToType([In, Variant] object value, [In] Type targetType)
        {
            object result = null;
            string[] names = new string[] { "FromObject", "op_Implicit", "op_Explicit" };
            object[] parameters = new object[] { value };
            if (!TryInvokeMethod(targetType, null, names, parameters, out result))
            {
                result = Convert.ChangeType(value, targetType);
            }
            return result;
        }

        /// <summary>
        /// Turns a caught conversion exception into the variant cast error for the type code.
        /// DivideByZeroException is rethrown first because it derives from ArithmeticException and
        /// would otherwise be reported as a cast error. The overflow group is tested before the
        /// cast group for a similar reason: OverflowException derives from ArithmeticException and
        /// ArgumentOutOfRangeException from ArgumentException. A TargetInvocationException from
        /// reflection is unwrapped and its inner exception classified the same way.
        /// </summary>
        internal static bool HandleConversionException(Exception exception, [In] int varType)
        {
            bool handled = true;
            if ((exception is DivideByZeroException) || (exception is DivideByZeroException))
            {
                throw exception;
            }
            if ((((exception is OverflowException) || (exception is ERangeError)) || ((exception is OverflowException) || (exception is ArgumentOutOfRangeException))) || (exception is EVariantTypeCastOverflowError))
            {
                VarTypeCastOverflowError(varType);
                return handled;
            }
            if ((((exception is FormatException) || (exception is ArithmeticException)) || (((exception is InvalidCastException) || (exception is EConvertError)) || ((exception is ArgumentException) || (exception is EVariantTypeCastError)))))
            {
                VarTypeCastError(varType);
                return handled;
            }
            if (exception is TargetInvocationException)
            {
                handled = HandleConversionException((exception as TargetInvocationException).InnerException, varType);
            }
            return handled;
        }

        /// <summary>
        /// Applies the same classification and test order as HandleConversionException, but the
        /// raised errors name both the source and the destination type codes. Keep the two methods
        /// in step.
        /// </summary>
        internal static bool HandleRangedConversionException(Exception exception, [In] int sourceType, [In] int destType)
        {
            bool handled = true;
            if ((exception is DivideByZeroException) || (exception is DivideByZeroException))
            {
                throw exception;
            }
            if ((((exception is OverflowException) || (exception is ERangeError)) || ((exception is OverflowException) || (exception is ArgumentOutOfRangeException))) || (exception is EVariantTypeCastOverflowError))
            {
                VarTypeCastOverflowError(sourceType, destType);
                return handled;
            }
            if ((((exception is FormatException) || (exception is ArithmeticException)) || (((exception is InvalidCastException) || (exception is EConvertError)) || ((exception is ArgumentException) || (exception is EVariantTypeCastError)))))
            {
                VarTypeCastError(sourceType, destType);
                return handled;
            }
            if (exception is TargetInvocationException)
            {
                handled = HandleRangedConversionException((exception as TargetInvocationException).InnerException, sourceType, destType);
            }
            return handled;
        }

        /// <summary>
        /// Copies the arguments and records each one's runtime type. It then takes the first name
        /// in methodNames for which the type has a public method accepting those types, and tries
        /// no later names. Returns false without invoking when methodNames is null or empty, or
        /// when no name matches.
        /// </summary>
        internal static bool TryInvokeMethod([In] Type type, [In, Variant] object target, [In] string[] methodNames, [In] object[] arguments, [Variant] out object result)
        {
            bool invoked = false;
            result = null;
            int count = (arguments != null) ? arguments.Length : 0;
            object[] parameters = new object[count];
            Type[] argTypes = new Type[count];
            for (int index = 0; index < count; index++)
            {
                parameters[index] = arguments[index];
                argTypes[index] = GetRuntimeType(parameters[index]);
            }
            MethodInfo method = null;
            int nameCount = (methodNames != null) ? methodNames.Length : 0;
            for (int index = 0; index < nameCount; index++)
            {
                method = type.GetMethod(methodNames[index], argTypes);
                if (method != null)
                {
                    break;
                }
            }
            if (method != null)
            {
                try
                {
                    // Target is null for static calls such as the casts tried by CastToType.
                    // Invoke wraps exceptions thrown by the method in TargetInvocationException,
                    // which the conversion handlers unwrap.
                    result = method.Invoke(target, parameters);
                    invoked = true;
                }
                catch (Exception exception)
                {
                    SystemUnit.ExceptObject = exception;
                    // With at least one argument, the failure goes to UnhandledInvokeException
                    // with the method name and the first argument, plus the target when there is
                    // one, and invoked stays false if that returns. With no arguments the
                    // exception is rethrown unchanged.
                    if (count > 0)
                    {
                        if (target != null)
                        {
                            UnhandledInvokeException(exception, method.Name, target, arguments[0]);
                        }
                        else
                        {
                            UnhandledInvokeException(exception, method.Name, arguments[0]);
                        }
                    }
                    else
                    {
                        throw;
                    }
                    SystemUnit.ExceptObject = null;
                }
            }
            return invoked;
        }

        /// <summary>
        /// Methods are searched on typeSource's runtime type, so a null typeSource searches
        /// System.Object.
        /// </summary>
        internal static bool TryInvokeMethodOnType([In, Variant] object typeSource, [In, Variant] object target, [In] string[] methodNames, [In] object[] arguments, [Variant] out object result) => 
            TryInvokeMethod(GetRuntimeType(typeSource), target, methodNames, arguments, out result);

        /// <summary>
        /// Searches value's runtime type but passes Unassigned() as the invocation target rather
        /// than value itself. TryInvokeSelf is the variant that passes value.
        /// </summary>
        internal static bool TryInvokeWithoutArgument([In, Variant] object value, [In] string[] methodNames, [In] object[] arguments, [Variant] out object result) => 
            TryInvokeMethodOnType(value, Unassigned(), methodNames, arguments, out result);

        /// <summary>
        /// Result stays false when nothing was invoked. Otherwise the returned object is converted
        /// with VarToBoolean.
        /// </summary>
        internal static bool TryInvokeWithoutArgumentBool([In, Variant] object value, [In] string[] methodNames, [In] object[] arguments, out bool result)
        {
            result = false;
            bool invoked = TryInvokeMethodOnType(value, Unassigned(), methodNames, arguments, out object invokeResult);
            if (invoked)
            {
                result = VarToBoolean(invokeResult);
            }
            return invoked;
        }

        /// <summary>
        /// Value supplies both the type to search and the instance to invoke on.
        /// </summary>
        internal static bool TryInvokeSelf([In, Variant] object value, [In] string[] methodNames, [In] object[] arguments, [Variant] out object result) => 
            TryInvokeMethodOnType(value, value, methodNames, arguments, out result);

        internal static bool TryInvokeSelfBool([In, Variant] object value, [In] string[] methodNames, [In] object[] arguments, out bool result)
        {
            result = false;
            bool invoked = TryInvokeMethodOnType(value, value, methodNames, arguments, out object invokeResult);
            if (invoked)
            {
                result = VarToBoolean(invokeResult);
            }
            return invoked;
        }

        /// <summary>
        /// Finds one runtime type both operands can share, preferring the left type. Right is first
        /// cast to left's type, and only if that throws is left cast to right's type. Example: left
        /// 3 (int) and right 2.5 (double) give common type Int32, and right becomes 2 because Int32
        /// declares none of the tried cast methods and Convert.ChangeType rounds half to even. Two
        /// nulls both count as object and succeed unchanged.
        /// </summary>
        internal static bool TryGetCommonType([In, Variant] object left, [In, Variant] object right, out Type commonType, [Variant] out object convertedLeft, [Variant] out object convertedRight)
        {
            object leftValue = left;
            object rightValue = right;
            Type leftType = GetRuntimeType(leftValue);
            Type rightType = GetRuntimeType(rightValue);
            if (leftType.Equals(rightType))
            {
                commonType = leftType;
            }
            else
            {
                try
                {
                    rightValue = CastToType(rightValue, leftType);
                    commonType = leftType;
                }
                catch (Exception exception)
                {
                    // Throwables that are not Exceptions arrive wrapped in
                    // RuntimeWrappedException. The wrapped object is what ExceptObject holds while
                    // the handler runs.
                    object caught = (exception is RuntimeWrappedException) ? ((object) ((RuntimeWrappedException) exception).WrappedException) : ((object) exception);
                    SystemUnit.ExceptObject = caught;
                    try
                    {
                        leftValue = CastToType(leftValue, rightType);
                        commonType = rightType;
                    }
                    catch (Exception innerException)
                    {
                        object innerCaught = (innerException is RuntimeWrappedException) ? ((object) ((RuntimeWrappedException) innerException).WrappedException) : ((object) innerException);
                        SystemUnit.ExceptObject = innerCaught;
                        // When both casts fail, every output is cleared along with commonType, so
                        // callers see null values alongside the false result.
                        leftValue = null;
                        rightValue = null;
                        commonType = null;
                        SystemUnit.ExceptObject = null;
                    }
                    SystemUnit.ExceptObject = null;
                }
            }
            convertedLeft = leftValue;
            convertedRight = rightValue;
            return (commonType != null);
        }

        /// <summary>
        /// Compares through IComparable on the converted left value. It returns false, with
        /// relationship left at vrNotEqual, when there is no common type, when the left value is
        /// not IComparable, or when CompareTo throws. Example: 5 and "7" convert "7" to Int32 7, so
        /// CompareTo is negative and the result is vrLessThan.
        /// </summary>
        internal static bool TryCompare([In, Variant] object left, [In, Variant] object right, out TVariantRelationship relationship)
        {
            bool compared;
            relationship = TVariantRelationship.vrNotEqual;
            if (TryGetCommonType(left, right, out Type commonType, out object leftValue, out object rightValue) && (leftValue is IComparable))
            {
                try
                {
                    int comparison = (leftValue as IComparable).CompareTo(rightValue);
                    // Only the sign of CompareTo's result matters, so any negative number maps to
                    // less-than and any positive one to greater-than.
                    if (comparison < 0)
                    {
                        relationship = TVariantRelationship.vrLessThan;
                    }
                    else if (comparison > 0)
                    {
                        relationship = TVariantRelationship.vrGreaterThan;
                    }
                    else
                    {
                        relationship = TVariantRelationship.vrEqual;
                    }
                    compared = true;
                }
                catch (Exception exception)
                {
                    object caught = (exception is RuntimeWrappedException) ? ((object) ((RuntimeWrappedException) exception).WrappedException) : ((object) exception);
                    SystemUnit.ExceptObject = caught;
                    compared = false;
                    SystemUnit.ExceptObject = null;
                }
            }
            else
            {
                compared = false;
            }
            return compared;
        }

        /// <summary>
        /// Scans every public method of one operand's runtime type, the left's when matchLeft is
        /// set and the right's otherwise. It looks for a two-parameter method whose name matches
        /// one of methodNames ignoring case. The matched operand must fit its own parameter as it
        /// is, and the other operand is copied to the other parameter's type with CopyAsSystemType.
        /// The first candidate whose copy succeeds is returned, with the copy in converted.
        /// </summary>
        internal static MethodInfo FindConversionMethod([In, Variant] object left, [In, Variant] object right, bool matchLeft, [In] string[] methodNames, [Variant] out object converted)
        {
            MethodInfo found = null;
            converted = null;
            MethodInfo[] methods = matchLeft ? GetRuntimeType(left).GetMethods() : GetRuntimeType(right).GetMethods();
            int methodCount = (methods != null) ? methods.Length : 0;
            int nameCount = (methodNames != null) ? methodNames.Length : 0;
            for (int methodIndex = 0; methodIndex < methodCount; methodIndex++)
            {
                MethodInfo candidate = methods[methodIndex];
                for (int nameIndex = 0; nameIndex < nameCount; nameIndex++)
                {
                    if (!Borland.Vcl.SysUtils.Unit.SameText(candidate.Name, methodNames[nameIndex]))
                    {
                        continue;
                    }
                    ParameterInfo[] parameters = candidate.GetParameters();
                    // Methods with any other parameter count are skipped, such as one-parameter
                    // overloads sharing the operator's name.
                    if (((parameters != null) ? parameters.Length : 0) != 2)
                    {
                        continue;
                    }
                    if (matchLeft)
                    {
                        if (parameters[0].ParameterType.IsInstanceOfType(left))
                        {
                            try
                            {
                                converted = CopyAsSystemType(right, parameters[1].ParameterType, true);
                                found = candidate;
                                SystemUnit.ExceptObject = null;
                                return found;
                            }
                            catch (Exception exception)
                            {
                                object caught = (exception is RuntimeWrappedException) ? ((object) ((RuntimeWrappedException) exception).WrappedException) : ((object) exception);
                                SystemUnit.ExceptObject = caught;
                                SystemUnit.ExceptObject = null;
                            }
                        }
                    }
                    else if (parameters[1].ParameterType.IsInstanceOfType(right))
                    {
                        try
                        {
                            converted = CopyAsSystemType(left, parameters[0].ParameterType, true);
                            found = candidate;
                            SystemUnit.ExceptObject = null;
                            return found;
                        }
                        catch (Exception exception)
                        {
                            object caught = (exception is RuntimeWrappedException) ? ((object) ((RuntimeWrappedException) exception).WrappedException) : ((object) exception);
                            SystemUnit.ExceptObject = caught;
                            SystemUnit.ExceptObject = null;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Resolves a binary operation by name in two stages. First comes an exact lookup per name,
        /// searching the left operand's type before the right's, with target following whichever
        /// type declared the method. If no name matches, FindConversionMethod is tried on the left
        /// type, converting right, and then on the right type, converting left. The converted value
        /// replaces that operand in its slot, so arguments stay in left, right order.
        /// </summary>
        internal static bool TryInvokeBinary([In, Variant] object left, [In, Variant] object right, [In] string[] methodNames, [Variant] out object result)
        {
            bool invoked = false;
            MethodInfo method = null;
            result = null;
            object[] arguments = new object[] { left, right };
            object target = left;
            Type[] types = new Type[] { GetRuntimeType(arguments[0]), GetRuntimeType(arguments[1]) };
            int nameCount = (methodNames != null) ? methodNames.Length : 0;
            for (int index = 0; index < nameCount; index++)
            {
                method = GetRuntimeType(left).GetMethod(methodNames[index], types);
                if (method != null)
                {
                    break;
                }
                method = GetRuntimeType(right).GetMethod(methodNames[index], types);
                if (method != null)
                {
                    target = right;
                    break;
                }
            }
            if (method == null)
            {
                method = FindConversionMethod(left, right, true, methodNames, out object converted);
                if (method != null)
                {
                    arguments[1] = converted;
                }
                else
                {
                    method = FindConversionMethod(left, right, false, methodNames, out converted);
                    if (method != null)
                    {
                        target = right;
                        arguments[0] = converted;
                    }
                }
            }
            if (method != null)
            {
                try
                {
                    // Static operators ignore target. An instance method found on the right
                    // operand's type is invoked on right.
                    result = method.Invoke(target, arguments);
                    invoked = true;
                }
                catch (Exception exception)
                {
                    // The failure is reported with the original operands, not any converted copy,
                    // and invoked stays false if the handler returns.
                    SystemUnit.ExceptObject = exception;
                    UnhandledInvokeException(exception, method.Name, left, right);
                    SystemUnit.ExceptObject = null;
                }
            }
            return invoked;
        }

        internal static bool TryInvokeBinaryBool([In, Variant] object left, [In, Variant] object right, [In] string[] methodNames, out bool result)
        {
            result = false;
            // Result is false unless a method actually ran, and then it is the returned object
            // passed through VarToBoolean.
            bool invoked = TryInvokeBinary(left, right, methodNames, out object invokeResult);
            if (invoked)
            {
                result = VarToBoolean(invokeResult);
            }
            return invoked;
        }

        internal static int BooleanToOrdinal([In] bool value) => 
            (value ? BooleanTrueAsOrdinalValue : 0);

        /// <summary>
        /// Whatever value is passed, the result is Null(). The input only decides whether
        /// VarTypeNullCastError is called, which happens for non-DBNull inputs while
        /// NullStrictConvert is set.
        /// </summary>
        internal static DBNull ToDBNull([In] object value)
        {
            if (value is DBNull)
            {
                return (DBNull)Null();
            }
            DBNull result = (DBNull)Null();
            if (NullStrictConvert)
            {
                VarTypeNullCastError(5);
            }
            return result;
        }

        /// <summary>
        /// Narrows through ToInteger and then range-checks, so conversion failures inside ToInteger
        /// are handled there with its own destination code.
        /// </summary>
        internal static short ToSmallInt([In] object value)
        {
            try
            {
                int number = ToInteger(value);
                // Example: 40000 raises the range error, which this catch passes on with
                // destination code 2, while -32768 and 32767 pass.
                if ((number < -32768) || (number > 0x7fff))
                {
                    throw SystemUnit.CreateRangeError();
                }
                return (short) number;
            }
            catch (Exception exception)
            {
                SystemUnit.ExceptObject = exception;
                UnhandledConversionException(exception, VarTypeOfObject(value), 2);
                SystemUnit.ExceptObject = null;
                return 0;
            }
        }

        /// <summary>
        /// Dispatches on VarTypeOfObject. Integer types are unboxed or range-checked, float,
        /// double, Currency and date values are rounded first, and strings and chars are parsed.
        /// Codes without a case fall through to Convert.ToInt32. Any exception goes to
        /// UnhandledConversionException with destination code 3, and if that returns, the result is
        /// 0.
        /// </summary>
        internal static int ToInteger([In] object value)
        {
            int number = 0;
            try
            {
                switch (VarTypeOfObject(value))
                {
                    case 0:
                        return number;

                    // Var type 1 gives 0, or calls VarTypeNullCastError when NullStrictConvert is
                    // set.
                    case 1:
                        if (NullStrictConvert)
                        {
                            VarTypeNullCastError(3);
                        }
                        return number;

                    case 2:
                        return (short) value;

                    case 3:
                        return (int) value;

                    case 4:
                    {
                        // Math.Round uses banker's rounding, so 2.5 gives 2 and 3.5 gives 4. The
                        // checked cast makes NaN and values beyond long's range throw
                        // OverflowException.
                        long rounded = checked((long) Math.Round((double) ((float) value)));
                        // Adding 2^31 shifts the int range onto 0..0xFFFFFFFF, so one unsigned
                        // test catches both ends. 2147483647 becomes 0xFFFFFFFF and passes,
                        // 2147483648 becomes 0x100000000 and fails, and -2147483649 becomes -1,
                        // which as ulong is huge and fails.
                        if (((ulong) (rounded + 0x80000000L)) > 0xffffffffL)
                        {
                            throw SystemUnit.CreateRangeError();
                        }
                        return (int) rounded;
                    }
                    case 5:
                    {
                        long rounded = checked((long) Math.Round((double) value));
                        if (((ulong) (rounded + 0x80000000L)) > 0xffffffffL)
                        {
                            throw SystemUnit.CreateRangeError();
                        }
                        return (int) rounded;
                    }
                    case 6:
                    {
                        // The rounded Currency and TDateTime values get the same shifted range
                        // test as the floating cases.
                        long rounded = Currency.op_Round((Currency) value);
                        if (((ulong) (rounded + 0x80000000L)) > 0xffffffffL)
                        {
                            throw SystemUnit.CreateRangeError();
                        }
                        return (int) rounded;
                    }
                    case 7:
                    {
                        long rounded = TDateTime.op_Round((TDateTime) value);
                        if (((ulong) (rounded + 0x80000000L)) > 0xffffffffL)
                        {
                            throw SystemUnit.CreateRangeError();
                        }
                        return (int) rounded;
                    }
                    case 8:
                        return ParseInt32(value as string);

                    case 11:
                        return BooleanToOrdinal((bool) value);

                    case 12:
                        return Convert.ToInt32(value);

                    case 14:
                        return decimal.ToInt32((decimal) value);

                    case 0x10:
                        return (sbyte) value;

                    case 0x11:
                        return ((byte) value);

                    case 0x12:
                        return ((ushort) value);

                    case 0x13:
                    {
                        uint unsigned = (uint) value;
                        // Reinterpreting as int turns anything above int.MaxValue negative. For
                        // example, 3000000000 becomes -1294967296 and raises a range error.
                        if (((int) unsigned) < 0)
                        {
                            throw SystemUnit.CreateRangeError();
                        }
                        return (int) unsigned;
                    }
                    case 20:
                    {
                        long wide = (long) value;
                        if (((ulong) (wide + 0x80000000L)) > 0xffffffffL)
                        {
                            throw SystemUnit.CreateRangeError();
                        }
                        return (int) wide;
                    }
                    case 0x15:
                        // Convert.ToInt32 throws OverflowException for any unsigned 64-bit value
                        // above int.MaxValue.
                        return Convert.ToInt32(Convert.ToUInt64(value));

                    case 0x16:
                        // A char is parsed as a one-character string, so '7' gives 7.
                        return ParseInt32(SystemUnit.CharToString((char) value));

                    case 0x17:
                    {
                        // A DateTime becomes its OLE Automation date number, whole days plus the
                        // time of day as a fraction. It is then rounded and range-checked like a
                        // double.
                        long rounded = checked((long) Math.Round(((DateTime) value).ToOADate()));
                        if (((ulong) (rounded + 0x80000000L)) > 0xffffffffL)
                        {
                            throw SystemUnit.CreateRangeError();
                        }
                        return (int) rounded;
                    }
                }
                // Reached only for type codes with no case above.
                number = Convert.ToInt32(value);
            }
            catch (Exception exception)
            {
                SystemUnit.ExceptObject = exception;
                UnhandledConversionException(exception, VarTypeOfObject(value), 3);
                SystemUnit.ExceptObject = null;
            }
            return number;
        }

        internal static float ToSingle([In] object value)
        {
            float single;
            float result;
            try
            {
                single = (float) ToDouble(value);
                if (float.IsInfinity(single) || float.IsNaN(single))
                {
                    throw new OverflowException();
                }
                result = single;
            }
            catch (Exception exception)
            {
                SystemUnit.ExceptObject = exception;
                UnhandledConversionException(exception, VarTypeOfObject(value), 4);
                SystemUnit.ExceptObject = null;
                result = 0f;
            }
            return result;
        }

        /// <summary>
        /// Uses the same dispatch as ToInteger, but widens instead of range-checking. Type code 0,
        /// and code 1 without NullStrictConvert, leave 0.0. Any exception goes to
        /// UnhandledConversionException with destination code 5, after which 0.0 is returned.
        /// </summary>
        internal static double ToDouble([In] object value)
        {
            double signedValue;
            double unsignedValue;
            double result = 0.0;
            try
            {
                switch (VarTypeOfObject(value))
                {
                    case 0:
                        break;

                    case 1:
                        if (NullStrictConvert)
                        {
                            VarTypeNullCastError(5);
                        }
                        break;

                    case 2:
                        result = (short) value;
                        break;

                    case 3:
                        result = (int) value;
                        break;

                    case 4:
                        result = (float) value;
                        break;

                    case 5:
                        result = (double) value;
                        break;

                    case 6:
                        result = (double) (Currency) value;
                        break;

                    case 7:
                        result = (double) (TDateTime) value;
                        break;

                    case 8:
                        result = ParseDouble(value as string);
                        break;

                    case 11:
                        result = BooleanToOrdinal((bool) value);
                        break;

                    case 12:
                        result = Convert.ToDouble(value);
                        break;

                    case 14:
                        result = decimal.ToDouble((decimal) value);
                        break;

                    case 0x10:
                        result = (sbyte) value;
                        break;

                    case 0x11:
                        result = (uint) ((byte) value);
                        break;

                    case 0x12:
                        result = (uint) ((ushort) value);
                        break;

                    case 0x13:
                        result = (uint) value;
                        break;

                    case 0x14:
                    {
                        signedValue = (long) value;
                        if (double.IsInfinity(signedValue) || double.IsNaN(signedValue))
                        {
                            throw new OverflowException();
                        }
                        result = signedValue;
                        break;
                    }
                    case 0x15:
                    {
                        unsignedValue = (ulong) value;
                        if (double.IsInfinity(unsignedValue) || double.IsNaN(unsignedValue))
                        {
                            throw new OverflowException();
                        }
                        result = unsignedValue;
                        break;
                    }
                    case 0x16:
                        result = ParseDouble(SystemUnit.CharToString((char) value));
                        break;

                    case 0x17:
                        // DateTime becomes its OLE Automation date number, with whole days plus
                        // the time of day as a fraction.
                        result = ((DateTime) value).ToOADate();
                        break;

                    default:
                        result = Convert.ToDouble(value);
                        break;
                }
            }
            catch (Exception exception)
            {
                SystemUnit.ExceptObject = exception;
                UnhandledConversionException(exception, VarTypeOfObject(value), 5);
                SystemUnit.ExceptObject = null;
            }
            return result;
        }

        /// <summary>
        /// A boxed DateTime is unboxed directly. Anything else goes through VarToDateTime, and its
        /// result is cast to DateTime.
        /// </summary>
        internal static DateTime ToDateTime([In] object value) => 
            ((value is DateTime) ? ((DateTime) value) : ((DateTime) VarToDateTime(value)));
    }
}
