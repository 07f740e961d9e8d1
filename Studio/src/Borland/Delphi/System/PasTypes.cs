/*
 * Wraps byte-array strings in .NET value types and declares attributes that mark string and
 * parameter kinds. AnsiString and ShortString each hold one byte array and hand the real work to
 * static routines on Unit: decoding to text, length, concatenation, ordering and character writes.
 * Their own code only wraps, unwraps and routes. AnsiString adds operators and implicit
 * conversions from string, char, AnsiChar and byte arrays. It implements IConvertible by producing
 * its text first and letting System.Convert parse that. Each attribute has a nested creator class,
 * derived from ClassReference, that records the attribute's type handle and builds instances on
 * demand, and static constructors force Unit's type initializer to run before these types are
 * used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Borland.Vcl.Variants;

namespace Borland.Delphi.System
{
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct AnsiString : IFormattable, IComparable, IConvertible
    {
        #region Fields
        /// <summary>
        /// The only state. Copies of the struct share this array reference, and a default value of
        /// the struct leaves it null. Members below hand it to Unit routines rather than reading it
        /// themselves, except the indexer getter.
        /// </summary>
        public byte[] Data;
        #endregion

        #region Ctor/Dtor
        /// <summary>
        /// Stores the given array reference as is, so later writes to AData's elements are seen
        /// through this value.
        /// </summary>
        public AnsiString(byte[] AData)
        {
            Data = AData;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The IConvertible members reach the text through this method. The implicit string
        /// conversion calls the same Unit routine directly, so both give the same text.
        /// </summary>
        public override string ToString()
        {
            return Unit.AnsiDataToString(Data);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Character positions are 1-based: this[1] reads Data[0], and this[3] reads Data[2].
        /// IndexerName makes other .NET languages see this indexer as a property named Chars
        /// instead of Item.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerName("Chars")]
        [BrowsableAttribute(false)]
        public AnsiChar this[int At]
        {
            get { return (AnsiChar) (byte) Data[At - 1]; }
            // Data is passed by ref so Unit.AnsiSetChar can replace the array held by this struct,
            // not only change its bytes. If it does replace it, other copies of the struct keep
            // the old array.
            set { Unit.AnsiSetChar(ref Data, At, value); }
        }
        #endregion

        /// <summary>
        /// The length comes from Unit.AnsiLength on the bytes rather than from reading Data.Length
        /// here.
        /// </summary>
        public int Length()
        {
            return Unit.AnsiLength(Data);
        }

        #region Operators
        /// <summary>
        /// Builds a fresh value around the array returned by Unit.AnsiConcat, leaving both
        /// operands' fields untouched.
        /// </summary>
        public static AnsiString operator +([global::System.Runtime.InteropServices.In] AnsiString Left, [global::System.Runtime.InteropServices.In] AnsiString Right)
        {
            AnsiString LResult;
            LResult.Data = Unit.AnsiConcat(Left.Data, Right.Data);
            return LResult;
        }

        /// <summary>
        /// All six comparison operators reduce to the sign of Unit.AnsiCompare. For example, a
        /// negative result makes &lt;, &lt;= and != true and ==, &gt; and &gt;= false.
        /// </summary>
        public static bool operator ==([global::System.Runtime.InteropServices.In] AnsiString Left, [global::System.Runtime.InteropServices.In] AnsiString Right)
        {
            return Unit.AnsiCompare(Left.Data, Right.Data) == 0;
        }

        public static bool operator !=([global::System.Runtime.InteropServices.In] AnsiString Left, [global::System.Runtime.InteropServices.In] AnsiString Right)
        {
            return Unit.AnsiCompare(Left.Data, Right.Data) != 0;
        }

        public static bool operator <([global::System.Runtime.InteropServices.In] AnsiString Left, [global::System.Runtime.InteropServices.In] AnsiString Right)
        {
            return Unit.AnsiCompare(Left.Data, Right.Data) < 0;
        }

        public static bool operator <=([global::System.Runtime.InteropServices.In] AnsiString Left, [global::System.Runtime.InteropServices.In] AnsiString Right)
        {
            return Unit.AnsiCompare(Left.Data, Right.Data) <= 0;
        }

        public static bool operator >([global::System.Runtime.InteropServices.In] AnsiString Left, [global::System.Runtime.InteropServices.In] AnsiString Right)
        {
            return Unit.AnsiCompare(Left.Data, Right.Data) > 0;
        }

        public static bool operator >=([global::System.Runtime.InteropServices.In] AnsiString Left, [global::System.Runtime.InteropServices.In] AnsiString Right)
        {
            return Unit.AnsiCompare(Left.Data, Right.Data) >= 0;
        }

        /// <summary>
        /// Encodes a .NET string into bytes through Unit.StringToAnsiData, so assigning a string
        /// literal to an AnsiString variable runs that conversion.
        /// </summary>
        public static implicit operator AnsiString(string Value)
        {
            AnsiString LResult;
            LResult.Data = Unit.StringToAnsiData(Value);
            return LResult;
        }

        public static implicit operator AnsiString(char Value)
        {
            AnsiString LResult;
            LResult.Data = Unit.CharToAnsiData(Value);
            return LResult;
        }

        public static implicit operator AnsiString(AnsiChar Value)
        {
            AnsiString LResult;
            LResult.Data = Unit.AnsiCharToData(Value);
            return LResult;
        }

        /// <summary>
        /// Wraps the array without copying it. Together with the byte[] conversion below, a round
        /// trip hands back the same array instance.
        /// </summary>
        public static implicit operator AnsiString(byte[] Value)
        {
            AnsiString LResult;
            LResult.Data = Value;
            return LResult;
        }

        public static implicit operator string(AnsiString Value)
        {
            return Unit.AnsiDataToString(Value.Data);
        }

        public static implicit operator byte[](AnsiString Value)
        {
            return Value.Data;
        }
        #endregion

        #region Interface
        /// <summary>
        /// A non-null AFormat is used as a composite format string with the text as argument {0},
        /// not as a format specifier. For example, "[{0}]" turns abc into [abc], while a format
        /// without {0} drops the text. A null AFormat returns the plain text.
        /// </summary>
        public string ToString(string AFormat, IFormatProvider AProvider)
        {
            string LText = ToString();
            if (AFormat != null)
            {
                LText = string.Format(AProvider, AFormat, new object[] {LText});
            }

            return LText;
        }

        /// <summary>
        /// Orders only against other AnsiString values. Any other argument, including null, goes to
        /// Unit.InvalidCastError with the SInvalidCastString resource text, and the trailing return
        /// 0 is reached only if that call returns.
        /// </summary>
        public int CompareTo(object AValue)
        {
            if (AValue is AnsiString)
                return Unit.AnsiCompare(Data, ((AnsiString) AValue).Data);

            Unit.InvalidCastError(Unit.LoadResourceString(typeof (Unit), "Borland.Delphi.System:SInvalidCastString"));
            return 0;
        }

        /// <summary>
        /// Reports Object rather than String, so code that switches on TypeCode treats this as a
        /// general object.
        /// </summary>
        public TypeCode GetTypeCode()
        {
            return TypeCode.Object;
        }

        /// <summary>
        /// Each numeric, date, boolean and char conversion takes one path: ToString(AProvider)
        /// produces the text, then the one-argument System.Convert overload parses it with the
        /// current culture. For example, text 12 gives 12, and text that is not a number makes
        /// Convert throw.
        /// </summary>
        public short ToInt16(IFormatProvider AProvider)
        {
            return global::System.Convert.ToInt16(ToString(AProvider));
        }

        public int ToInt32(IFormatProvider AProvider)
        {
            return global::System.Convert.ToInt32(ToString(AProvider));
        }

        public float ToSingle(IFormatProvider AProvider)
        {
            return global::System.Convert.ToSingle(ToString(AProvider));
        }

        public double ToDouble(IFormatProvider AProvider)
        {
            return global::System.Convert.ToDouble(ToString(AProvider));
        }

        public DateTime ToDateTime(IFormatProvider AProvider)
        {
            return global::System.Convert.ToDateTime(ToString(AProvider));
        }

        public bool ToBoolean(IFormatProvider AProvider)
        {
            return global::System.Convert.ToBoolean(ToString(AProvider));
        }

        public decimal ToDecimal(IFormatProvider AProvider)
        {
            return global::System.Convert.ToDecimal(ToString(AProvider));
        }

        public sbyte ToSByte(IFormatProvider AProvider)
        {
            return global::System.Convert.ToSByte(ToString(AProvider));
        }

        public byte ToByte(IFormatProvider AProvider)
        {
            return global::System.Convert.ToByte(ToString(AProvider));
        }

        public ushort ToUInt16(IFormatProvider AProvider)
        {
            return global::System.Convert.ToUInt16(ToString(AProvider));
        }

        public uint ToUInt32(IFormatProvider AProvider)
        {
            return global::System.Convert.ToUInt32(ToString(AProvider));
        }

        public long ToInt64(IFormatProvider AProvider)
        {
            return global::System.Convert.ToInt64(ToString(AProvider));
        }

        public ulong ToUInt64(IFormatProvider AProvider)
        {
            return global::System.Convert.ToUInt64(ToString(AProvider));
        }

        /// <summary>
        /// string.ToString(IFormatProvider) returns the same string, so AProvider does not change
        /// the text here.
        /// </summary>
        public string ToString(IFormatProvider AProvider)
        {
            return ToString().ToString(AProvider);
        }

        public char ToChar(IFormatProvider AProvider)
        {
            return global::System.Convert.ToChar(ToString(AProvider));
        }

        /// <summary>
        /// Unlike the other conversions, ChangeType also receives AProvider, so culture-sensitive
        /// target types are parsed with it.
        /// </summary>
        public object ToType(Type AType, IFormatProvider AProvider)
        {
            return global::System.Convert.ChangeType(ToString(AProvider), AType, AProvider);
        }
        #endregion

        #region Ctor/Dtor
        /// <summary>
        /// Runs Unit's type initializer before AnsiString's static members are first used.
        /// RunClassConstructor does nothing more if that initializer has already run.
        /// </summary>
        static AnsiString()
        {
            RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
        }
        #endregion
    }
}

namespace Borland.Delphi.System
{
    /// <summary>
    /// StandardAttributes
    /// </summary>
    [AttributeUsage(AttributeTargets.Struct)]
    public class TShortStringAttribute : Attribute
    {
        #region Fields
        /// <summary>
        /// Declared size for the marked struct. Being a byte, it ranges from 0 to 255.
        /// </summary>
        private byte FSize;
        #endregion

        public TShortStringAttribute(byte Size)
        {
            FSize = Size;
        }

        /// <summary>
        /// Creator type for TShortStringAttribute
        /// </summary>
        [global::System.Runtime.InteropServices.ComVisible(false)] [CLSCompliant(false)]
        public class TShortStringAttributeClass : ClassReference
        {
            #region Methods
            /// <summary>
            /// Lets a caller build the attribute for a given size through a creator object, such as
            /// ShortStringAttributeMeta, without naming the attribute type.
            /// </summary>
            public virtual object CreateInstance(byte Size)
            {
                return new TShortStringAttribute(Size);
            }
            #endregion

            #region Fields
            /// <summary>
            /// Shared creator instance. Its constructor records TShortStringAttribute's type handle
            /// in the inherited FInstanceTypeHandle field.
            /// </summary>
            public static TShortStringAttributeClass ShortStringAttributeMeta = new TShortStringAttributeClass();
            #endregion

            #region Ctor/Dtor
            public TShortStringAttributeClass()
            {
                FInstanceTypeHandle = typeof (TShortStringAttribute).TypeHandle;
            }

            /// <summary>
            /// Initializing this creator class also runs the attribute's static constructor, which
            /// in turn runs Unit's.
            /// </summary>
            static TShortStringAttributeClass()
            {
                RuntimeHelpers.RunClassConstructor(typeof (TShortStringAttribute).TypeHandle);
            }
            #endregion
        }

        #region Properties
        [BrowsableAttribute(false)]
        public byte Size
        {
            get { return FSize; }
        }
        #endregion

        #region Ctor/Dtor
        static TShortStringAttribute()
        {
            RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
        }

        #endregion
    }
}

namespace Borland.Delphi.System
{
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct ShortString : IFormattable
    {
        #region Fields
        /// <summary>
        /// Raw short-string bytes, wrapped and unwrapped without copying by the conversions below.
        /// All decoding is left to Unit.ShortStringToString.
        /// </summary>
        public byte[] Data;
        #endregion

        #region Ctor/Dtor
        public ShortString(byte[] Value)
        {
            Data = Value;
        }
        #endregion

        #region Operator
        public static implicit operator ShortString(byte[] Value)
        {
            ShortString LResult;
            LResult.Data = Value;
            return LResult;
        }

        public static implicit operator byte[](ShortString Value)
        {
            return Value.Data;
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            return Unit.ShortStringToString(Data);
        }

        /// <summary>
        /// Hands formatting whole to the three-argument Unit overload. AnsiString, by contrast,
        /// applies string.Format itself.
        /// </summary>
        public string ToString(string AFormat, IFormatProvider AProvider)
        {
            return Unit.ShortStringToString(Data, AFormat, AProvider);
        }
        #endregion
    }
}

namespace Borland.Delphi.System
{
    /// <summary>
    /// Marker attribute with no data. Its constructor takes no arguments, and its creator builds it
    /// with none.
    /// </summary>
    public class TConstantParamAttribute : Attribute
    {
        /// <summary>
        /// Creator type for TConstantParamAttribute
        /// </summary>
        [global::System.Runtime.InteropServices.ComVisible(false)] [CLSCompliant(false)]
        public class ConstantParamAttributeClass : ClassReference
        {
            /// <summary>
            /// Shared creator instance, built the same way as the short-string attribute's.
            /// </summary>
            public static ConstantParamAttributeClass ConstantParamAttributeMeta = new ConstantParamAttributeClass();

            public ConstantParamAttributeClass()
            {
                FInstanceTypeHandle = typeof (TConstantParamAttribute).TypeHandle;
            }

            static ConstantParamAttributeClass()
            {
                RuntimeHelpers.RunClassConstructor(typeof (TConstantParamAttribute).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                return new TConstantParamAttribute();
            }
        }

        #region Ctor/Dtor
        static TConstantParamAttribute()
        {
            RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
        }

        public TConstantParamAttribute()
        {
        }
        #endregion
    }
}

namespace Borland.Vcl.Variants
{
    /// <summary>
    /// GetImplType is declared new, hiding the base member of that name when called through
    /// OleVariant, and reports object as the implementation type.
    /// </summary>
    public class OleVariant : Borland.Delphi.System.TUniqueTypeModifier
    {
        public static new System.Type GetImplType()
        {
            return typeof (object);
        }
    }
}
