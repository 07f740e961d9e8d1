/*
 * Class helper that reads type information from a property or event member. TypeInfo picks the
 * property type or the event handler type, and then lets the member's attributes map it to an
 * alias type. TypeKind, TypeData and PropType build on TypeInfo, and the instance forms apply the
 * same lookups to the wrapped FInstance.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using System.Reflection;
using Borland.Vcl;
using Borland.Vcl.RTLConsts;
namespace Borland.Vcl.TypInfo
{
	[ComVisibleAttribute(false), CLSCompliantAttribute(false)]
	public class TPropInfoHelper : Borland.Delphi.System.TClassHelperBase
	{
		public static System.Type TypeInfo(System.Reflection.MemberInfo Self)
		{
			System.Type Result;
			// Only PropertyInfo and EventInfo are accepted; any other member goes to
			// RaiseInvalidPropertyType with its name.
			if ((object) Self is System.Reflection.PropertyInfo)
			    Result = ((object) Self as System.Reflection.PropertyInfo).PropertyType;
			else if ((object) Self is System.Reflection.EventInfo) 
			    Result = ((object) Self as System.Reflection.EventInfo).EventHandlerType;
			else 
			{
				Borland.Vcl.TypInfo.Unit.RaiseInvalidPropertyType(Self.Name);
				Result = null;
			}
			// Alias attributes are read from the member itself, not from its type.
			Result = Borland.Vcl.TypInfo.Unit.ResolveAliasType(Result, (object) Self as System.Reflection.ICustomAttributeProvider);
			return Result;
		}
	
		public static TTypeKind TypeKind(System.Reflection.MemberInfo Self)
		{
			return TTypeInfoHelper.TypeKind(Borland.Vcl.TypInfo.TPropInfoHelper.TypeInfo(Self));
		}
	
		public static TTypeData TypeData(System.Reflection.MemberInfo Self)
		{
			return TTypeInfoHelper.TypeData(Borland.Vcl.TypInfo.TPropInfoHelper.TypeInfo(Self));
		}
	
		public static System.Type PropType(System.Reflection.MemberInfo Self)
		{
			return Borland.Vcl.TypInfo.TPropInfoHelper.TypeInfo(Self);
		}
		
		/// <summary>
		/// The instance forms cast the helper's wrapped FInstance to MemberInfo and reuse the
		/// static lookups.
		/// </summary>
		internal System.Type GetPropTypeOfInstance()
		{
			return PropType((FInstance as System.Reflection.MemberInfo));
		}
		
		internal TTypeData GetTypeDataOfInstance()
		{
			return TypeData((FInstance as System.Reflection.MemberInfo));
		}
		
		internal TTypeKind GetTypeKindOfInstance()
		{
			return TypeKind((FInstance as System.Reflection.MemberInfo));
		}
		
		internal System.Type GetTypeInfoOfInstance()
		{
			return TypeInfo((FInstance as System.Reflection.MemberInfo));
		}
	}
}
