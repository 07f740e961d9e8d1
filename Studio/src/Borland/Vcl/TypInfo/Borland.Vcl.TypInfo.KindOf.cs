using System;
using Borland.Delphi.System;

namespace Borland.Vcl.TypInfo
{
	public partial class Unit
	{
		/// <summary>The Delphi type kind of a CLR type (TTypeInfoHelper.TypeKind), after resolving unique and alias types.</summary>
		public static TTypeKind KindOf(Type ATypeInfo)
		{
			Type t = ResolveImplType(ATypeInfo);
			if (t == typeof(AnsiChar)) return TTypeKind.tkChar;
			if (t == typeof(AnsiString)) return TTypeKind.tkLString;
			if (t == typeof(ShortString)) return TTypeKind.tkString;
			if (t == typeof(TDateTime) || t == typeof(Currency)) return TTypeKind.tkFloat;
			if (t == typeof(object)) return TTypeKind.tkVariant;
			if (t.IsEnum) return IsFlagsType(t) ? TTypeKind.tkSet : IsSubrangeType(t) ? TTypeKind.tkInteger : TTypeKind.tkEnumeration;
			switch (Type.GetTypeCode(t))
			{
				case TypeCode.Boolean: return TTypeKind.tkEnumeration;
				case TypeCode.Char: return TTypeKind.tkWChar;
				case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32: case TypeCode.UInt32: return TTypeKind.tkInteger;
				case TypeCode.Int64: case TypeCode.UInt64: return TTypeKind.tkInt64;
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: case TypeCode.DateTime: return TTypeKind.tkFloat;
				case TypeCode.String: return TTypeKind.tkWString;
				case TypeCode.DBNull: return TTypeKind.tkVariant;
			}
			if (typeof(Delegate).IsAssignableFrom(t)) return TTypeKind.tkMethod;
			if (t.IsInterface) return TTypeKind.tkInterface;
			if (t.IsArray) return TTypeKind.tkDynArray;
			if (t.IsValueType) return TTypeKind.tkRecord;
			return t.IsClass ? TTypeKind.tkClass : TTypeKind.tkUnknown;
		}
	}
}
