#pragma warning disable 109
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
namespace Borland.Vcl.Variants {
    /// <summary>
    /// A set of convenience routines and types for direct use of Variants.
    /// </summary>
    public partial class VariantHelper : TClassHelperBase {
        /// <summary>
        /// Raises EVariantTypeCastOverflowError.
        /// </summary>
        public static void VarTypeCastOverflowError([System.Runtime.InteropServices.In] Int32 ASourceType) {
            // The message names the source type through VarTypeAsText, so a code with no known
            // name fails there before this exception is built.
            throw EVariantError.CreateFmt(EVariantTypeCastOverflowError.VariantTypeCastOverflowMetaclass.VariantTypeCastOverflowErrorInstance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVarTypeConvertOverflow1"), new Object[] { VarTypeAsText(ASourceType) });
        }

        /// <summary>
        /// Raises EVariantTypeCastOverflowError.
        /// </summary>
        public static void VarTypeCastOverflowError([System.Runtime.InteropServices.In] Int32 ASourceType, [System.Runtime.InteropServices.In] Int32 ADestType) {
            // Both the source and destination type names go into the message, in that order, to
            // fill the two placeholders of the format string.
            throw EVariantError.CreateFmt(EVariantTypeCastOverflowError.VariantTypeCastOverflowMetaclass.VariantTypeCastOverflowErrorInstance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVarTypeConvertOverflow2"), new Object[] { VarTypeAsText(ASourceType), VarTypeAsText(ADestType) });
        }

        /// <summary>
        /// Accompanies EVariantIsEmptyError.
        /// </summary>
        public static void VarIsEmptyError() {
            throw new EVariantIsEmptyError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVarIsEmpty"));
        }

        /// <summary>
        /// Accompanies EVariantNotAnArrayError.
        /// </summary>
        public static void VarNotAnArrayError() {
            throw new EVariantNotAnArrayError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVarInvalid"));
        }

        /// <summary>
        /// Accompanies EVariantIsAnArrayError.
        /// </summary>
        public static void VarIsAnArrayError() {
            throw new EVariantIsAnArrayError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVarInvalid"));
        }

        /// <summary>
        /// Accompanies EVariantArrayCreateError.
        /// </summary>
        public static void VarArrayCreateIllegalBoundsError() {
            throw new EVariantArrayCreateError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVariantArrayCreateErrorIllegalBounds"));
        }

        /// <summary>
        /// Accompanies EVariantArrayInvalidDim.
        /// </summary>
        public static void VarArrayInvalidDimError(Int32 Dim) {
            throw EVariantError.CreateFmt(EVariantArrayInvalidDim.EVariantArrayInvalidDimClass.Instance9, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVariantArrayInvalidDim"), new Object[] { Dim });
        }

        /// <summary>
        /// Accompanies EVariantTooManyCustomTypes.
        /// </summary>
        public static void VarTooManyCustomTypesError() {
            throw new EVariantTooManyCustomTypes(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SVarTypeTooManyCustomTypes"));
        }

        /// <summary>
        /// Accompanies System.DivideByZeroException.
        /// </summary>
        public static void VarDivideByZeroError() {
            throw new System.DivideByZeroException(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SDivByZero"));
        }

        /// <summary>
        /// Helps to handle unexpected conversion exceptions (for example system ones).
        /// </summary>
        public static void UnhandledConversionException(System.Exception E, [System.Runtime.InteropServices.In] Int32 OldType, [System.Runtime.InteropServices.In] Int32 NewType) {
            // VarTypeCastError is reached only when HandleRangedConversionException returns true
            // for this exception and these type codes. Otherwise control returns to the caller.
            if (HandleRangedConversionException(E, OldType, NewType)) VarTypeCastError(OldType, NewType);
        }

        /// <summary>
        /// Helps to handle unexpected operation exceptions (for example system ones).
        /// </summary>
        public static void UnhandledOperationException(System.Exception E, [System.Runtime.InteropServices.In] String AOperation, [System.Runtime.InteropServices.In][Variant] Object ALeft, [System.Runtime.InteropServices.In][Variant] Object ARight) {
            // The type codes of both operands are passed, so the message can name the left and
            // right types of the failed operation.
            if (HandleRangedConversionException(E, VarType(ALeft), VarType(ARight))) VarInvalidOpError(AOperation, VarType(ALeft), VarType(ARight));
        }

        /// <summary>
        /// Helps to handle unexpected operation exceptions (for example system ones).
        /// </summary>
        public static void UnhandledOperationException(System.Exception E, [System.Runtime.InteropServices.In] String AOperation, [System.Runtime.InteropServices.In][Variant] Object AValue) {
            // This single-operand form checks the exception against one type code, not a range of
            // two.
            if (HandleConversionException(E, VarType(AValue))) VarInvalidOpError(AOperation, VarType(AValue));
        }

        /// <summary>
        /// Helps to handle unexpected method-invocation exceptions (for example system ones).
        /// </summary>
        public static void UnhandledInvokeException(System.Exception E, [System.Runtime.InteropServices.In] String AMethod, [System.Runtime.InteropServices.In][Variant] Object ALeft, [System.Runtime.InteropServices.In][Variant] Object ARight) {
            if (HandleRangedConversionException(E, VarType(ALeft), VarType(ARight))) VarInvalidInvokeError(AMethod, VarType(ALeft), VarType(ARight));
        }

        /// <summary>
        /// Helps to handle unexpected method-invocation exceptions (for example system ones).
        /// </summary>
        public static void UnhandledInvokeException(System.Exception E, [System.Runtime.InteropServices.In] String AMethod, [System.Runtime.InteropServices.In][Variant] Object AValue) {
            if (HandleConversionException(E, VarType(AValue))) VarInvalidInvokeError(AMethod, VarType(AValue));
        }

        /// <summary>
        /// Attempts to register the specified system-type as new top-level variant type.
        /// </summary>
        /// <param name="ASystemType">
        /// Variant of the type to register.
        /// </param>
        /// <returns>
        /// A variant-type code of the successfully registered type. If the
        /// eventual registration fails, -1.
        /// </returns>
        public static Int32 RegisterCustomVariantType([System.Runtime.InteropServices.In] Type ASystemType) {
            Int32 Result__;
            Int32 LIndex;
            // When BeginWrite returns false, nothing is registered and the method returns -1
            // without touching CustomTypes.
            if (CacheLock.BeginWrite()) {
                try {
                    // Entries 0 to ConversionDepth are the registered types. Registering a type
                    // already present returns its existing code, so a duplicate never takes a
                    // second slot.
                    for (LIndex = 0; LIndex <= ConversionDepth; LIndex++) {
                        // A custom type code is its slot index plus 256, so the first registered
                        // type gets code 256.
                        if (CustomTypes[LIndex].Equals(ASystemType)) return (LIndex + 256);
                    }

                    // The new slot is one past ConversionDepth, the highest index in use.
                    Result__ = (ConversionDepth + 1);
                    // Index 3839 is the last allowed slot, which gives the largest custom code
                    // 3839 + 256 = 4095. Past that, the error is raised before anything is stored.
                    if (Result__ > 3839) VarTooManyCustomTypesError();
                    // The array grows in blocks of 15. For example, index 15 resizes it to (15 /
                    // 15 + 1) * 15 = 30 slots, so index 15 fits.
                    if (Result__ >= CustomTypes.Length) Array.Resize<Type>(ref CustomTypes, (Result__ / 15 + 1) * 15);
                    CustomTypes[Result__] = ASystemType;
                    // ConversionDepth is raised only after the slot is filled. Every loop bounded
                    // by ConversionDepth therefore reads an assigned entry.
                    ConversionDepth = Result__;
                    // The index is turned into the public code by the same +256 offset that
                    // VarType and VarTypeToSystemType reverse.
                    Result__ = (Result__ + 256);
                }
                finally {
                    // The write lock is released even when VarTooManyCustomTypesError throws.
                    CacheLock.EndWrite();
                }
            }

            else Result__ = -1;
            return Result__;
        }

        /// <summary>
        /// Seeks for the custom variant type with the specified class-name.
        /// </summary>
        /// <param name="AClassName">
        /// Class-name that identifies the sought type.
        /// </param>
        /// <param name="ACustomVariant">
        /// Variable that'll receive an instance of the first matching type if any found;
        /// otherwise unassigned.
        /// </param>
        /// <returns>
        /// A boolean value indicating whether a matching type has indeed been found.
        /// </returns>
        public static Boolean FindCustomVariantType([System.Runtime.InteropServices.In] String AClassName, [Variant][System.Runtime.InteropServices.Out] out Object ACustomVariant) {
            // The out value is set before the search, so it is defined on every path, including no
            // match.
            ACustomVariant = Unassigned();
            CacheLock.BeginRead();
            try {
                for (Int32 LIndex = 0; LIndex <= ConversionDepth; LIndex++) {
                    // A zero result from the name comparison counts as a match.
                    if (Borland.Delphi.System.Unit.CompareStrings(TObjectHelper.ClassName(Borland.Delphi.System.Unit.GetMetaFromHandle(CustomTypes[LIndex].TypeHandle)), AClassName) == 0) {
                        System.Reflection.ConstructorInfo LC = CustomTypes[LIndex].GetConstructor(new Type[] {});
                        // The search stops at the first type whose name matches, even if it has no
                        // parameterless constructor. Later entries with the same name are not
                        // tried.
                        if (LC == null) {
                            break;
                        }

                        // A new instance is built on every call. The registered Type itself is not
                        // returned.
                        ACustomVariant = LC.Invoke(new Object[] {});
                        break;
                    }
                }
            }
            finally {
                CacheLock.EndRead();
            }

            // The result depends only on whether an instance was assigned to ACustomVariant.
            return ACustomVariant != null;
        }

        /// <summary>
        /// Returns the code of the variant type of AValue.
        /// </summary>
        public static Int32 VarType([System.Runtime.InteropServices.In][Variant] Object AValue) {
            return VarTypeOfObject(AValue);
        }

        /// <summary>
        /// Returns the variant type-code corresponding to the specified system-type.
        /// </summary>
        /// <param name="ASystemType">
        /// System type to inquire about.
        /// </param>
        /// <returns>
        /// A variant type-code corresponding to ASystemType.
        /// </returns>
        public static Int32 VarType([System.Runtime.InteropServices.In] Type ASystemType) {
            Int32 Result__;
            Int32 LIndex;
            Type LElementType;
            // A null type maps to code 0, the same code VarTypeOfObject gives a null value.
            if (ASystemType == null) Result__ = 0;
            else {
                // The TypeCode of the type is the index into VariantTypeIndex. A result of 12
                // marks object-coded types, which need further checks below.
                Result__ = Unit.VariantTypeIndex[((Int32)Type.GetTypeCode(ASystemType))];
                if (Result__ == 12) {
                    // TDateTime and Currency have TypeCode Object, so they are picked out by
                    // identity here and given codes 7 and 6.
                    if (ASystemType.Equals(typeof(TDateTime))) Result__ = 7;
                    else
                    if (ASystemType.Equals(typeof(Currency))) Result__ = 6;
                    else
                    if (ASystemType.IsArray) {
                        // Code 8204 is the array flag 8192 combined with 12. It is kept for arrays
                        // whose elements are themselves arrays.
                        Result__ = 8204;
                        if (ASystemType.HasElementType) {
                            LElementType = ASystemType.GetElementType();
                            // For a one-level array, the element's code is OR-ed into the array
                            // flag. For example, an array of a type with code 3 gives 8192 | 3 =
                            // 8195.
                            if (!LElementType.IsArray) Result__ = (8192 | VarType(ASystemType.GetElementType()));
                        }
                    }
                    else {
                        CacheLock.BeginRead();
                        try {
                            // An exact match with a registered custom type is tried first and
                            // returns index + 256.
                            for (LIndex = 0; LIndex <= ConversionDepth; LIndex++) {
                                if (CustomTypes[LIndex].Equals(ASystemType)) return (LIndex + 256);
                            }

                            for (LIndex = 0; LIndex <= ConversionDepth; LIndex++) {
                                if (CustomTypes[LIndex].IsAssignableFrom(ASystemType)) return (LIndex + 256);
                            }
                        }
                        finally {
                            CacheLock.EndRead();
                        }
                    }
                }
            }

            // An object-coded type that matches no registered type keeps code 12.
            return Result__;
        }

        /// <summary>
        /// Returns the code of the variant type of AObject.
        /// </summary>
        public static Int32 VarTypeOfObject([System.Runtime.InteropServices.In] Object AObject) {
            // A null value gives code 0, the code IsEmpty and SameValue treat as empty.
            if (AObject == null) return 0;
            else return VarType(AObject.GetType());
        }

        /// <summary>
        /// Returns a textual description of the type of AValue.
        /// </summary>
        /// <param name="AValue">
        /// Value to inquire about.
        /// </param>
        /// <returns>
        /// A descriptive text.
        /// </returns>
        public static String VarTypeAsText([System.Runtime.InteropServices.In][Variant] Object AValue) {
            Int32 LVarType = VarType(AValue);
            // The array flag is known to be set here, so XOR clears it and leaves the element
            // code. 8195 ^ 8192 = 3.
            if ((LVarType & 8192) != 0) return Vcl.SysUtils.Unit.Format("Array of %s", new Object[] { VarTypeAsText(LVarType ^ 8192) });
            else
            if (LVarType == 12) return TObjectHelper.ClassName(Borland.Delphi.System.Unit.GetMetaFromObject(AValue));
            else return VarTypeAsText(LVarType);
        }

        /// <summary>
        /// Returns a textual description of AVarType.
        /// </summary>
        /// <param name="AVarType">
        /// Type-code to inquire about.
        /// </param>
        /// <returns>
        /// A descriptive text.
        /// </returns>
        public static String VarTypeAsText([System.Runtime.InteropServices.In] Int32 AVarType) {
            Type LSystemType;
            String Result__ = default(String);
            // Array codes are named recursively, giving text of the form "Array of <element
            // name>".
            if ((AVarType & 8192) != 0) Result__ = Vcl.SysUtils.Unit.Format("Array of %s", new Object[] { VarTypeAsText(AVarType ^ 8192) });
            else
            if ((AVarType >= 0 && AVarType <= 23)) Result__ = Unit.VariantTypeNames[AVarType];
            else {
                // Codes outside 0 to 23 without the array flag go through VarTypeToSystemType, so
                // its range check applies to them too.
                LSystemType = VarTypeToSystemType(AVarType);
                if (LSystemType != null) Result__ = TObjectHelper.ClassName(Borland.Delphi.System.Unit.GetMetaFromHandle(LSystemType.TypeHandle));
                else VarInvalidVarTypeError(AVarType);
            }

            return Result__;
        }

        /// <summary>
        /// Returns the system-type corresponding to the specified variant type-code.
        /// </summary>
        /// <param name="AVarType">
        /// Type-code to inquire about.
        /// </param>
        /// <returns>
        /// A system type, or nil if it could not be ascertained.
        /// </returns>
        public static Type VarTypeToSystemType([System.Runtime.InteropServices.In] Int32 AVarType) {
            Int32 LIndex;
            Type Result__ = null;
            // Codes 0 to 23 map directly through VariantClrTypes. This check comes before the
            // array-flag test, and none of these codes has that flag set.
            if ((AVarType >= 0 && AVarType <= 23)) Result__ = Unit.VariantClrTypes[AVarType];
            else
            if ((AVarType & 8192) != 0) VarIsAnArrayError();
            else {
                CacheLock.BeginRead();
                try {
                    // The +256 offset used at registration is removed to get back the slot index.
                    // For example, code 258 gives slot 2.
                    LIndex = (AVarType - 256);
                    // Slot indexes below 0 or above ConversionDepth, such as codes 24 to 255, are
                    // not registered types.
                    if (LIndex < 0 || LIndex > ConversionDepth) VarInvalidVarTypeError(AVarType);
                    Result__ = CustomTypes[LIndex];
                }
                finally {
                    CacheLock.EndRead();
                }
            }

            return Result__;
        }

        /// <summary>
        /// Returns an "unassigned" variant value.
        /// </summary>
        [return: Variant]public static Object Unassigned() {
            // Every path that produces an unassigned value goes through this method, so they all
            // share one representation.
            Object Result__ = op_Implicit((Byte[])null);
            return Result__;
        }

        /// <summary>
        /// Returns a null variant value.
        /// </summary>
        [return: Variant]public static Object Null() {
            // Null is DBNull.Value, which is a different object from an unassigned value.
            return System.Convert.DBNull;
        }

        /// <summary>
        /// Indicates whether the value of AValue is equivalent to unassigned.
        /// </summary>
        /// <param name="AValue">
        /// Variant value to examine.
        /// </param>
        /// <returns>
        /// A boolean. True if AValue is equivalent to unassigned.
        /// </returns>
        public static Boolean IsEmpty([System.Runtime.InteropServices.In][Variant] Object AValue) {
            // Empty means a null reference. A DBNull value is not empty.
            return AValue == null;
        }

        /// <summary>
        /// Indicates whether the value of AValue is null.
        /// </summary>
        /// <param name="AValue">
        /// Variant value to examine.
        /// </param>
        /// <returns>
        /// A boolean. True if AValue is null.
        /// </returns>
        public static Boolean IsNull([System.Runtime.InteropServices.In][Variant] Object AValue) {
            // Only DBNull counts as null here. A null reference does not.
            return AValue is DBNull;
        }

        /// <summary>
        /// Indicates whether AValue is empty, or an object that reports itself as clear.
        /// </summary>
        /// <param name="AValue">
        /// Value to examine.
        /// </param>
        /// <returns>
        /// A boolean. True if AValue is empty or an object reporting itself as clear.
        /// </returns>
        public static Boolean IsClear([System.Runtime.InteropServices.In][Variant] Object AValue) {
            Boolean Result__;
            Int32 LVarType;
            // LVarType is required by GetSimpleType but not used here.
            switch (GetSimpleType(AValue, out LVarType)) {
                case TSimpleType.stEmp: 
                    return true;
                case TSimpleType.stObj: 
                    // An object counts as clear only if it answers an IsClear method or property
                    // getter. Objects that answer neither are not clear.
                    if (TryInvokeSelfBool(AValue, new String[] {"IsClear", "get_IsClear"}, new Object[] {}, out Result__)) {
                        return Result__;
                    }

                    return false;
            }

            // Every other simple type, including null, is reported as not clear.
            return false;
        }

        /// <summary>
        /// Effects a "garbage" disposal of AValue by setting it to unassigned.
        /// </summary>
        public static void Clear([Variant]ref Object AValue) {
            AValue = Unassigned();
        }

        /// <summary>
        /// Returns a copy of AValue.
        /// </summary>
        /// <param name="AValue">
        /// Value to copy.
        /// </param>
        /// <returns>
        /// A copy of AValue.
        /// </returns>
        [return: Variant]public static Object Copy([System.Runtime.InteropServices.In][Variant] Object AValue) {
            // Copying an empty value gives a fresh unassigned value.
            if (AValue == null) return Unassigned();
            else
            if (AValue is System.ValueType) return AValue;
            else
            if (AValue is System.ICloneable) return (AValue as System.ICloneable).Clone();
            else {
                // The return that follows is reached only if VarInvalidOpError returns normally.
                VarInvalidOpError("Copy", VarType(AValue));
                return Unassigned();
            }
        }

        /// <summary>
        /// Returns a copy of AValue but allocated the specified variant-type.
        /// </summary>
        /// <param name="AValue">
        /// Value to dispense.
        /// </param>
        /// <param name="AVarType">
        /// Type of the value to allocate for.
        /// </param>
        [return: Variant]public static Object CopyAsVarType([System.Runtime.InteropServices.In][Variant] Object AValue, [System.Runtime.InteropServices.In] Int32 AVarType) {
            // Reattempt is always true here, so a failed direct conversion is retried once.
            return CopyAsSystemType(AValue, VarTypeToSystemType(AVarType), true);
        }

        /// <summary>
        /// Returns a copy of AValue but allocated using the specified system-type.
        /// </summary>
        /// <param name="AValue">
        /// Value to dispense.
        /// </param>
        /// <param name="ASystemType">
        /// Type of the value to allocate for.
        /// </param>
        /// <param name="Reattempt">
        /// If true and the straight derivation fails, attempts another conversion of AValue
        /// into the target type.
        /// </param>
        [return: Variant]public static Object CopyAsSystemType([System.Runtime.InteropServices.In][Variant] Object AValue, [System.Runtime.InteropServices.In] Type ASystemType, [System.Runtime.InteropServices.DefaultParameterValue(true)] Boolean Reattempt) {
            Object Result__;
            try {
                // A value that is already an instance of the target type is returned as the same
                // reference, with no conversion.
                if (ASystemType != null && ASystemType.IsInstanceOfType(AValue)) {
                    Result__ = AValue;
                }

                else {
                    // A null target type maps to TypeCode.Empty, so converting to no type gives an
                    // unassigned value.
                    TypeCode LTypeCode = (ASystemType == null) ? TypeCode.Empty : Type.GetTypeCode(ASystemType);
                    // When NullStrictConvert is on, a DBNull value converts only to a DBNull
                    // target. Any other target goes to VarTypeNullCastError.
                    if (NullStrictConvert && IsNull(AValue)) {
                        if (LTypeCode == TypeCode.DBNull) Result__ = Null();
                        else {
                            VarTypeNullCastError(VarType(ASystemType));
                            Result__ = Unassigned();
                        }
                    }

                    else {
                        try {
                            // Each primitive TypeCode has its own converter. Object-coded targets
                            // fall to the default branch.
                            switch (LTypeCode) {
                                case TypeCode.Empty: 
                                    Result__ = Unassigned();
                                    break;
                                case TypeCode.DBNull: 
                                    Result__ = Null();
                                    break;
                                case TypeCode.Boolean: 
                                    Result__ = op_Implicit(VarToBoolean(AValue));
                                    break;
                                case TypeCode.Char: 
                                    Result__ = op_Implicit(VarToChar(AValue));
                                    break;
                                case TypeCode.SByte: 
                                    Result__ = op_Implicit(VarToSByte(AValue));
                                    break;
                                case TypeCode.Byte: 
                                    Result__ = op_Implicit(VarToByte(AValue));
                                    break;
                                case TypeCode.Int16: 
                                    Result__ = op_Implicit(ToSmallInt(AValue));
                                    break;
                                case TypeCode.UInt16: 
                                    Result__ = op_Implicit(VarToUInt16(AValue));
                                    break;
                                case TypeCode.Int32: 
                                    Result__ = op_Implicit(ToInteger(AValue));
                                    break;
                                case TypeCode.UInt32: 
                                    Result__ = op_Implicit(VarToUInt32(AValue));
                                    break;
                                case TypeCode.Int64: 
                                    Result__ = op_Implicit(VarToInt64(AValue));
                                    break;
                                case TypeCode.UInt64: 
                                    Result__ = op_Implicit(VarToUInt64(AValue));
                                    break;
                                case TypeCode.Single: 
                                    Result__ = op_Implicit(ToSingle(AValue));
                                    break;
                                case TypeCode.Double: 
                                    Result__ = op_Implicit(ToDouble(AValue));
                                    break;
                                case TypeCode.Decimal: 
                                    Result__ = op_Implicit(VarToDecimal(AValue));
                                    break;
                                case TypeCode.DateTime: 
                                    Result__ = op_Implicit(ToDateTime(AValue));
                                    break;
                                case TypeCode.String: 
                                    Result__ = op_Implicit(VarToString(AValue));
                                    break;
                                default: 
                                    // Currency and TDateTime have TypeCode Object, so they are
                                    // matched by identity before falling back to CastToType.
                                    if (ASystemType.Equals(typeof(Currency))) {
                                        Result__ = op_Implicit(VarToCurrency(AValue));
                                    }

                                    else if (ASystemType.Equals(typeof(TDateTime))) {
                                        Result__ = op_Implicit(VarToDateTime(AValue));
                                    }

                                    else {
                                        Result__ = CastToType(AValue, ASystemType);
                                    }

                                    break;
                            }
                        }
                        catch (System.Exception LConversionError) {
                            Borland.Delphi.System.Unit.ExceptObject = LConversionError;
                            // A failed conversion is retried once through CastToType2 when
                            // Reattempt is true. Overflow errors are never retried and are rethrown.
                            if (Reattempt && !(LConversionError is EVariantTypeCastOverflowError)) Result__ = CastToType2(AValue, ASystemType);
                            else throw LConversionError;
                            Borland.Delphi.System.Unit.ExceptObject = null;
                        }
                    }
                }
            }

            catch (System.Exception LError) {
                Borland.Delphi.System.Unit.ExceptObject = LError;
                // Every failure ends here, including a rethrown overflow or a failed retry. The
                // result is unassigned only if UnhandledConversionException returns normally.
                UnhandledConversionException(LError, VarType(AValue), VarType(ASystemType));
                Result__ = Unassigned();
                Borland.Delphi.System.Unit.ExceptObject = null;
            }

            return Result__;
        }

        /// <summary>
        /// Returns the string representation of a value.
        /// </summary>
        /// <param name="AValue">
        /// The value to convert.
        /// </param>
        /// <param name="ANullString">
        /// Text returned when AValue is null.
        /// </param>
        /// <returns>
        /// A String containing the string representation of AValue.
        /// </returns>
        public static String ToStr([System.Runtime.InteropServices.In][Variant] Object AValue, [System.Runtime.InteropServices.In] String ANullString = "") {
            String Result__ = "";
            Int32 LVarType;
            // LVarType is required by GetSimpleType but not used here.
            switch (GetSimpleType(AValue, out LVarType)) {
                case TSimpleType.stNul: 
                    // Null values give ANullString, which defaults to an empty string. Empty
                    // values always give an empty string.
                    Result__ = ANullString;
                    break;
                case TSimpleType.stEmp: 
                    break;
                default: 
                    Result__ = VarToString(AValue);
                    break;
            }

            return Result__;
        }

        /// <summary>
        /// Returns whether AValue is netween AMin and AMax inclusively.
        /// </summary>
        /// <param name="AValue">
        /// The number that needs to be checked.
        /// </param>
        /// <returns>
        /// true if AValue is greater than or equal to AMin and less than or equal to AMax;
        /// otherwise, false.
        /// </returns>
        public static Boolean InRange([System.Runtime.InteropServices.In][Variant] Object AValue, [System.Runtime.InteropServices.In][Variant] Object AMin, [System.Runtime.InteropServices.In][Variant] Object AMax) {
            Boolean Result__;
            // Both bounds are inclusive, and the check relies on the variant comparison operators
            // for mixed types. For example, 5 is in range [1, 5].
            if (op_GreaterThanOrEqual(AValue, AMin) && op_LessThanOrEqual(AValue, AMax)) Result__ = true;
            else Result__ = false;
            return Result__;
        }

        /// <summary>
        /// Returns a value that lies between AMin and AMax inclusively.
        /// </summary>
        /// <param name="AValue">
        /// The number that needs to be checked.
        /// </param>
        /// <param name="AMin">
        /// The minimum number in the range.
        /// </param>
        /// <param name="AMax">
        /// The maximum number in the range.
        /// </param>
        /// <returns>
        /// If AValue is less than AMin, AMin is returned. if larger than AMax, AMax is
        /// returned. Otherwise, AValue is returned.
        /// </returns>
        [return: Variant]public static Object EnsureRange([System.Runtime.InteropServices.In][Variant] Object AValue, [System.Runtime.InteropServices.In][Variant] Object AMin, [System.Runtime.InteropServices.In][Variant] Object AMax) {
            // AMin is tested first, so when AMin is greater than AMax, a value below AMin returns
            // AMin.
            if (op_LessThan(AValue, AMin)) return AMin;
            else
            if (op_GreaterThan(AValue, AMax)) return AMax;
            else return AValue;
        }

        /// <summary>
        /// Returns whether ALeft and ARight are equal. Comparable to the = operator.
        /// </summary>
        /// <param name="ALeft">
        /// The first value.
        /// </param>
        /// <param name="ARight">
        /// The second value.
        /// </param>
        /// <returns>
        /// A boolean.
        /// </returns>
        public static Boolean SameValue([System.Runtime.InteropServices.In][Variant] Object ALeft, [System.Runtime.InteropServices.In][Variant] Object ARight) {
            Int32 LLeftType = VarType(ALeft);
            Int32 LRightType = VarType(ARight);
            // Empty (0) equals only empty, and null (1) equals only null.
            if (LLeftType == 0) return LRightType == 0;
            else
            if (LLeftType == 1) return LRightType == 1;
            else
            if (LRightType >= 0 && LRightType < 2) return false;
            else return op_Equality(ALeft, ARight);
        }

        /// <summary>
        /// Compares two expressions and returns a variant-relationship value.
        /// </summary>
        /// <param name="ALeft">
        /// The first value.
        /// </param>
        /// <param name="ARight">
        /// The second value.
        /// </param>
        /// <returns>
        /// A relation-ship flag.
        /// </returns>
        public static TVariantRelationship CompareValue([System.Runtime.InteropServices.In][Variant] Object ALeft, [System.Runtime.InteropServices.In][Variant] Object ARight) {
            Int32 LLeftType = VarType(ALeft);
            Int32 LRightType = VarType(ARight);
            // Index 1 of the table is used when both sides have the same empty or null code, and
            // index 0 otherwise.
            if (LLeftType == 0) return global::VariantRelationshipTable.Relationships[(LRightType == 0) ? 1 : 0];
            else
            if (LLeftType == 1) return global::VariantRelationshipTable.Relationships[(LRightType == 1) ? 1 : 0];
            else
            if (LRightType >= 0 && LRightType < 2) return TVariantRelationship.vrNotEqual;
            else
            if (op_Equality(ALeft, ARight)) return TVariantRelationship.vrEqual;
            else
            if (op_LessThan(ALeft, ARight)) return TVariantRelationship.vrLessThan;
            else
            if (op_GreaterThan(ALeft, ARight)) return TVariantRelationship.vrGreaterThan;
            else return TVariantRelationship.vrNotEqual;
        }

        /// <summary>
        /// Returns whether AValue is an array of variants.
        /// </summary>
        /// <param name="AValue">
        /// The value to inquire about.
        /// </param>
        /// <returns>
        /// A boolean indicating whether AValue is an array.
        /// </returns>
        public static Boolean IsArray([System.Runtime.InteropServices.In][Variant] Object AValue) {
            // An array is any value whose type code has the 8192 flag, including jagged arrays,
            // which have code 8204.
            return (VarType(AValue) & 8192) != 0;
        }

        /// <summary>
        /// Determines the variant type of AValue's elements.
        /// </summary>
        public static Boolean ArrayElementsType([System.Runtime.InteropServices.In][Variant] Object AValue, [System.Runtime.InteropServices.Out] out Int32 AVarType) {
            Int32 LVarType = VarType(AValue);
            Boolean LIsArray = (LVarType & 8192) != 0;
            // For non-arrays, AVarType is 0 and the result is false.
            if (LIsArray) AVarType = (LVarType ^ 8192);
            else AVarType = 0;
            return LIsArray;
        }

        /// <summary>
        /// Determines the variant-type of AValue's array-elements.
        /// </summary>
        /// <returns>
        /// An integer.
        /// </returns>
        public static Int32 ArrayElementsType([System.Runtime.InteropServices.In][Variant] Object AValue) {
            Int32 Result__;
            // For a value that is not an array, VarNotAnArrayError is called instead of returning
            // 0.
            if (!ArrayElementsType(AValue, out Result__)) VarNotAnArrayError();
            return Result__;
        }

        /// <summary>
        /// Returns a variant array with the specified dimensions.
        /// </summary>
        [return: Variant]public static Object ArrayCreate([System.Runtime.InteropServices.In] Int32[] ABounds, Int32 AVarType) {
            return ArrayCreate(ABounds, VarTypeToSystemType(AVarType));
        }

        /// <summary>
        /// Returns a variant array with the specified dimensions.
        /// </summary>
        /// <param name="ABounds">
        /// Specifies alternating low and high bounds for all dimensions, from least to most
        /// rapidly varying. It should therefore hold (ABounds.Length mod 2) = 0.
        /// </param>
        /// <param name="ASystemType">
        /// System-type of the array elements.
        /// </param>
        /// <returns>
        /// An array with elements of ASystemType.
        /// </returns>
        [return: Variant]public static Object ArrayCreate([System.Runtime.InteropServices.In] Int32[] ABounds, Type ASystemType) {
            if ((ABounds.Length - 1 & 1) == 0) VarArrayCreateIllegalBoundsError();
            Int32 LDim;
            // ABounds holds a low and a high bound for each dimension. For example, {1, 5, 0, 2}
            // gives 4 / 2 = 2 dimensions.
            Int32 LDimCount = (ABounds.Length - 1 + 1) / 2;
            Int32[] LLowBounds = new Int32[LDimCount];
            Int32[] LLengths = new Int32[LDimCount];
            for (LDim = 0; LDim < LDimCount; LDim++) {
                LLowBounds[LDim] = ABounds[(LDim * 2)];
                // Both bounds are inclusive. For example, low 1 and high 5 give length 5 - 1 + 1 =
                // 5.
                LLengths[LDim] = (ABounds[(LDim * 2 + 1)] - LLowBounds[LDim] + 1);
            }

            // Array.CreateInstance keeps the given low bounds, so the result may be a
            // non-zero-based array.
            return Array.CreateInstance(ASystemType, LLengths, LLowBounds) as Object;
        }

        /// <summary>
        /// Returns a variant array that contains a specified set of elements.
        /// </summary>
        /// <param name="AValues">
        /// Set of elements for the Variant array.
        /// </param>
        /// <returns>
        /// A variant array conforming to AValues.
        /// </returns>
        [return: Variant]public static Object ArrayOf([System.Runtime.InteropServices.In] params object[] AValues) {
            Int32 LIndex;
            // Passing null gives an empty array, not an error.
            Int32 LCount = (AValues != null) ? AValues.Length : 0;
            Object[] LValues = new Object[LCount];
            for (LIndex = 0; LIndex < LCount; LIndex++) {
                // Elements are copied one by one into a new object array, so the result never
                // shares storage with the params array.
                LValues[LIndex] = AValues[LIndex];
            }

            return LValues as Object;
        }

        /// <summary>
        /// Returns the number of dimensions in a Variant array. Zero if AValue is not a
        /// Variant array.
        /// </summary>
        public static Int32 ArrayDimCount([System.Runtime.InteropServices.In][Variant] Object AValue) {
            Int32 Result__ = 0;
            // A list that is not a System.Array counts as one dimension. Any other array-coded
            // value goes to VarInvalidArgError.
            if (IsArray(AValue)) if (AValue is System.Array) Result__ = (AValue as System.Array).Rank;
            else
            if (AValue is System.Collections.IList) Result__ = 1;
            else VarInvalidArgError();
            return Result__;
        }

        /// <summary>
        /// Returns the lower bound of ADim in AValue.
        /// </summary>
        public static Int32 ArrayLowBound([System.Runtime.InteropServices.In][Variant] Object AValue, Int32 ADim) {
            Int32 Result__ = 0;
            // ADim is one-based, while System.Array dimensions are zero-based, hence ADim - 1.
            if (IsArray(AValue)) if (AValue is System.Array) Result__ = (AValue as System.Array).GetLowerBound((ADim - 1));
            else VarInvalidArgError();
            else VarNotAnArrayError();
            return Result__;
        }

        /// <summary>
        /// Returns the upper bound of ADim in AValue.
        /// </summary>
        public static Int32 ArrayHighBound([System.Runtime.InteropServices.In][Variant] Object AValue, Int32 ADim) {
            // The starting value -1 is returned only if the error routine returns normally.
            Int32 Result__ = -1;
            // ADim is one-based, so it is shifted to the zero-based dimension index.
            if (IsArray(AValue)) if (AValue is System.Array) Result__ = (AValue as System.Array).GetUpperBound((ADim - 1));
            else VarInvalidArgError();
            else VarNotAnArrayError();
            return Result__;
        }

        /// <summary>
        /// Returns the value referenced by AIndices in AValue.
        /// </summary>
        /// <param name="AValue">
        /// A Variant array, or a list when a single index is given.
        /// </param>
        [return: Variant]public static Object ArrayGetElement([System.Runtime.InteropServices.In][Variant] Object AValue, [System.Runtime.InteropServices.In] params int[] AIndices) {
            Object Result__ = Unassigned();
            if (IsArray(AValue)) if (AValue is System.Array) Result__ = (AValue as System.Array).GetValue(AIndices);
            else
            if (AIndices.Length == 1 && AValue is System.Collections.IList) Result__ = (AValue as System.Collections.IList)[AIndices[0]];
            else VarInvalidArgError();
            else VarNotAnArrayError();
            return Result__;
        }

        /// <summary>
        /// Stores AData in the element referenced by AIndices in AValue.
        /// </summary>
        /// <param name="AValue">
        /// A Variant array, or a list when a single index is given.
        /// </param>
        public static void ArrayPutElement([System.Runtime.InteropServices.In][Variant] Object AValue, [System.Runtime.InteropServices.In][Variant] Object AData, [System.Runtime.InteropServices.In] params int[] AIndices) {
            // For a System.Array, AData is first converted to the array's element type. A list
            // stores AData without conversion.
            if (IsArray(AValue)) if (AValue is System.Array) (AValue as System.Array).SetValue(CopyAsSystemType(AData, GetRuntimeType(AValue).GetElementType(), true), AIndices);
            else
            if (AIndices.Length == 1 && AValue is System.Collections.IList) (AValue as System.Collections.IList)[AIndices[0]] = AData;
            else VarInvalidArgError();
            else VarNotAnArrayError();
        }

        /// <summary>
        /// Returns the value referenced by AIndices in Self.
        /// </summary>
        [return: Variant]
        [System.Runtime.CompilerServices.SpecialName]
        public static Object get_Items([Variant]Object Self, params int[] AIndices) {
            return ArrayGetElement(Self, AIndices);
        }

        /// <summary>
        /// Stores AValue in the element referenced by AIndices in Self.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static void set_Items([Variant]Object Self, int[] AIndices, [System.Runtime.InteropServices.In][Variant] Object AValue) {
            ArrayPutElement(Self, AValue, AIndices);
        }

        /// <summary>
        /// Returns whether AValue represents an error.
        /// </summary>
        /// <returns>
        /// A boolean.
        /// </returns>
        public static Boolean IsError([System.Runtime.InteropServices.In][Variant] Object AValue) {
            return AValue is System.Exception;
        }

        /// <summary>
        /// Returns whether AValue represents an error and, if so, its error number.
        /// </summary>
        public static Boolean IsError([System.Runtime.InteropServices.In][Variant] Object AValue, [System.Runtime.InteropServices.Out] out Int32 AResult) {
            Boolean Result__ = IsError(AValue);
            // For an error value, AResult is the exception's HResult. Otherwise it is 0.
            if (Result__) AResult = Vcl.SysUtils.ExceptionHelper.HResult(AValue as System.Exception);
            else AResult = 0;
            return Result__;
        }

        /// <summary>
        /// Returns whether AValue represents an error and, if so, its exception.
        /// </summary>
        public static Boolean IsError([System.Runtime.InteropServices.In][Variant] Object AValue, [System.Runtime.InteropServices.Out] out System.Exception AException) {
            Boolean Result__ = IsError(AValue);
            if (Result__) AException = AValue as System.Exception;
            else AException = null;
            return Result__;
        }

        /// <summary>
        /// Saves the API return-code in a variant.
        /// </summary>
        [return: Variant]public static Object FromErrorCode([System.Runtime.InteropServices.In] Int32 AResult) {
            Object Result__ = Unassigned();
            try {
                // Only failure codes make ThrowExceptionForHR throw. For a success code, nothing
                // is caught and the result stays unassigned.
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(AResult);
            }
            catch (System.Exception LError) {
                Borland.Delphi.System.Unit.ExceptObject = LError;
                // The exception object itself becomes the value, which is what IsError recognizes.
                Result__ = LError as Object;
                Borland.Delphi.System.Unit.ExceptObject = null;
            }

            return Result__;
        }

        /// <summary>
        /// Saves the exception in a variant.
        /// </summary>
        [return: Variant]public static Object FromException([System.Runtime.InteropServices.In] System.Exception AException) {
            return AException as Object;
        }

        /// <summary>
        /// Returns an exception attained from a variant.
        /// </summary>
        /// <param name="AValue">
        /// The variant exception value.
        /// </param>
        public static System.Exception ToException([System.Runtime.InteropServices.In][Variant] Object AValue) {
            System.Exception Result__;
            if (!IsError(AValue, out Result__)) {
                // A value that is not an exception reports a cast failure to type code 10.
                VarTypeCastError(VarType(AValue), 10);
                Result__ = null;
            }

            return Result__;
        }

        /// <summary>
        /// Increments the value of AValue.
        /// </summary>
        [return: Variant]
        [System.Runtime.CompilerServices.SpecialName]
        public static Object op_Increment([System.Runtime.InteropServices.In][Variant] Object AValue) {
            // One is added as an SByte through the variant addition operator, so the result type
            // follows op_Addition's rules for the operand.
            Object Result__ = op_Addition(AValue, op_Implicit((SByte)1));
            return Result__;
        }

        /// <summary>
        /// Decrements the value of AValue.
        /// </summary>
        [return: Variant]
        [System.Runtime.CompilerServices.SpecialName]
        public static Object op_Decrement([System.Runtime.InteropServices.In][Variant] Object AValue) {
            // One is subtracted as an SByte through the variant subtraction operator, mirroring
            // op_Increment.
            Object Result__ = op_Subtraction(AValue, op_Implicit((SByte)1));
            return Result__;
        }
    }
}
