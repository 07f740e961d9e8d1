/*
 * Wraps a reflected System.Type and answers Delphi-style type-data questions about it. The
 * constructor keeps the type as given, resolves its implementation type, and caches that type's
 * kind and TypeCode. Most queries then switch on those cached values, while UnitName and its
 * aliases read the unresolved type. A query that does not fit the current kind raises
 * EPropertyTypeInfoError, and indexed parameter lookups go through the Params indexer. The nested
 * metaclass and the two static constructors run the TypInfo unit's static initialization before
 * TTypeData is first used.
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
	public partial class TTypeData
	{
			 /// <summary>
			 /// The type exactly as passed to the constructor; only UnitName reads it, through its
			 /// namespace.
			 /// </summary>
			 internal System.Type sourceType;
			 /// <summary>
			 /// The implementation type from ResolveImplType; kind, typeCode and every other query
			 /// are based on it.
			 /// </summary>
			 internal System.Type resolvedType;
			 internal TTypeKind kind;
			 internal System.TypeCode typeCode;
			 internal TCachedDataBits cachedBits;
			 internal long minValue;
			 internal long maxValue;
			 internal System.Reflection.MethodInfo methodInfo;
			 internal System.Reflection.ParameterInfo[] parameters;
			

		/// <summary>
		/// Class reference (metaclass) for TTypeData; Self in the static class-method wrappers
		/// below is an instance of it.
		/// </summary>
		[ComVisibleAttribute(false), CLSCompliantAttribute(false)]
		public  class TTypeDataClass : Borland.Delphi.System.ClassReference
		{
			/// <summary>
			/// Shared singleton, created by the static constructor below.
			/// </summary>
			public static TTypeDataClass Instance;
			public TTypeDataClass()
			{
				FInstanceTypeHandle = typeof(TTypeData).TypeHandle;
			}
			static TTypeDataClass()
			{
				Instance = new TTypeDataClass();
				// Forces TTypeData's static constructor, which in turn runs the TypInfo unit's
				// static constructor, so creating the metaclass sets up both.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTypeData).TypeHandle);
			}

			/// <summary>
			/// Virtual factory, so a class reference can create instances without naming TTypeData
			/// directly.
			/// </summary>
			public virtual object CreateTypeData(System.Type ATypeInfo)
			{
				return (object) (new TTypeData(ATypeInfo));
			}
			
		}

		internal void ThrowInvalidTypeInfo()
		{
			throw new EPropertyTypeInfoError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidTypeInfoType"));
		}
		
		internal void ThrowIndexError(int Index)
		{
			EPropertyTypeInfoIndexError.EPropertyTypeInfoIndexErrorClass errorClass = EPropertyTypeInfoIndexError.EPropertyTypeInfoIndexErrorClass.EPropertyTypeInfoIndexErrorMeta;
			string fmt = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SListIndexError");
			object[] args = new object[1];
			args[0] = Index;
			// The SListIndexError format string gets the bad index as its only argument.
			throw EPropertyError.CreateFmt(errorClass, fmt, args);
		}
		
		public TTypeData(System.Type ATypeInfo)
		{
			sourceType = ATypeInfo;
			// Resolving first means kind and typeCode describe the implementation type, not the
			// type that was passed in.
			resolvedType = Borland.Vcl.TypInfo.Unit.ResolveImplType(ATypeInfo);
			kind = TTypeInfoHelper.TypeKind(resolvedType);
			typeCode = System.Type.GetTypeCode(resolvedType);
		}
		
		public TTypeKind TypeKind()
		{
			return this.kind;
		}
		
		/// <summary>
		/// Maps only the six 8/16/32-bit integer type codes; Int64, UInt64, Char, Boolean and every
		/// other code throw.
		/// </summary>
		public TOrdType OrdType()
		{
			switch (this.typeCode)
			{
				case System.TypeCode.Int16:
				return TOrdType.otSWord;
				
				case System.TypeCode.Int32:
				return TOrdType.otSLong;
				
				case System.TypeCode.SByte:
				return TOrdType.otSByte;
				
				case System.TypeCode.Byte:
				return TOrdType.otUByte;
				
				case System.TypeCode.UInt16:
				return TOrdType.otUWord;
				
				case System.TypeCode.UInt32:
				return TOrdType.otULong;
				
				default:
				this.ThrowInvalidTypeInfo();
				// Never reached; the compiler cannot see that ThrowInvalidTypeInfo always throws,
				// so a return value is still needed.
				return TOrdType.otSByte;
				
			}
		}
		
		public string EnumUnitName()
		{
			return UnitName();
		}
		
		public TFloatType FloatType()
		{
			switch (this.typeCode)
			{
				case System.TypeCode.Single:
				return TFloatType.ftSingle;
				
				case System.TypeCode.Double:
				return TFloatType.ftDouble;
				
				default:
				// TDateTime has no float TypeCode of its own and is reported as ftDouble, and
				// Currency as ftCurr; Decimal and any other type throw.
				if (this.resolvedType.Equals(typeof(Borland.Delphi.System.TDateTime)))
				    return TFloatType.ftDouble;
				else if (this.resolvedType.Equals(typeof(Borland.Delphi.System.Currency)))
				    return TFloatType.ftCurr;
				else 
				{
					this.ThrowInvalidTypeInfo();
					return TFloatType.ftSingle;
				}
				
			}
		}
		
		public long MinInt64Value()
		{
			return MinValue();
		}
		
		public long MaxInt64Value()
		{
			return MaxValue();
		}
		
		public byte MaxLength()
		{
			// 255 is returned when the type has no TShortStringAttribute; otherwise the first such
			// attribute's Size wins.
			byte Result = 255;
			Borland.Delphi.System.TShortStringAttribute LAttribute;
			// Inherited attributes are ignored because inherit is false.
			object[] LAttributes = ((System.Reflection.MemberInfo) this.resolvedType).GetCustomAttributes(typeof(Borland.Delphi.System.TShortStringAttribute), false);
			if ((LAttributes != null? LAttributes.Length : 0) > 0)
			{
				LAttribute = (Borland.Delphi.System.TShortStringAttribute) LAttributes[0];
				Result = LAttribute.Size;
			}
			return Result;
		}
		
		public System.Type CompType()
		{
			// Only set types have a component (element) type; the enum type comes from
			// GetSetEnumType.
			if (this.kind == TTypeKind.tkSet)
			    return Borland.Vcl.TypInfo.Unit.GetSetEnumType(this.resolvedType);
			else
			{
				this.ThrowInvalidTypeInfo();
				return null;
			}
		}
		
		[return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
		public Borland.Delphi.System.ClassReference ClassType()
		{
			if (this.kind == TTypeKind.tkClass)
			    return Borland.Delphi.System.Unit.GetMetaFromHandle(this.resolvedType.TypeHandle);
			else
			{
				this.ThrowInvalidTypeInfo();
				return null;
			}
		}
		
		public System.Type ParentInfo()
		{
			// For a class kind, returns the parent's type info, or null when the class has no
			// parent; other kinds throw.
			if (this.kind == TTypeKind.tkClass)
			    if (Borland.Delphi.System.TObjectHelper.ClassParent(ClassType()) != null)
				    return Borland.Delphi.System.TObjectHelper.ClassInfo(Borland.Delphi.System.TObjectHelper.ClassParent(ClassType()));
				else
				    return null;
			else
			{
				this.ThrowInvalidTypeInfo();
				return null;
			}
		}
		
		public short PropCount()
		{
			// The count of published properties is narrowed to short; above 32767 it would wrap in
			// the default unchecked context.
			return (short) Borland.Vcl.TypInfo.Unit.GetPublishedProps(this.resolvedType).Count;
		}
		
		public string UnitName()
		{
			string Result;
			// A registered proxy may supply the unit name; when there is none or it reports
			// failure, the source type's namespace is used.
			if (Borland.Vcl.TypInfo.Unit.ProxyTypInfoSupport == null
			    || !Borland.Vcl.TypInfo.Unit.ProxyTypInfoSupport.GetUnitName(this.sourceType, out Result))
			    Result = this.sourceType.Namespace;
			return Result;
		}
		
		public TMethodKind MethodKind()
		{
			// A void return makes ResultType null, which is what separates mkProcedure from
			// mkFunction.
			if (this.IsValueMethod())
			    if ((object) ResultType() == null)
				    return TMethodKind.mkProcedure;
				else
				    return TMethodKind.mkFunction;
			else
			{
				this.ThrowInvalidTypeInfo();
				return TMethodKind.mkProcedure;
			}
		}
		
		public int ParamCount()
		{
			if (this.IsValueMethod())
			{
				System.Reflection.ParameterInfo[] LParameters = this.parameters;
				return LParameters != null? LParameters.Length : 0;
			}
			else
			{
				this.ThrowInvalidTypeInfo();
				return 0;
			}
		}
		
		public System.Reflection.ParameterInfo get_Param(int Index)
		{
			System.Reflection.ParameterInfo Result = null;
			if (this.IsValueMethod())
			    if (Index < ParamCount())
				    Result = this.parameters[Index];
				else
				    this.ThrowIndexError(Index);
			else
			    this.ThrowInvalidTypeInfo();
			return Result;
		}
		
		/// <summary>
		/// Exposed as the Params indexer and hidden from designers; each access goes through
		/// get_Param and its checks.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Params")]
		[System.ComponentModel.Browsable(false)]
		public System.Reflection.ParameterInfo this[int Index]
		{
			get
			{
				return get_Param(Index);
			}
		}
		
		public TParamFlags ParamFlags(int Index)
		{
			System.Type LParamType;
			System.Reflection.ParameterInfo P = this[Index];
			TParamFlags Result;
			// IsOut is tested first because out parameters also have a by-ref type and would
			// otherwise be reported as pfVar.
			if (P.IsOut)
			    Result = TParamFlags.pfOut;
			else if (P.ParameterType.IsByRef)
			    Result = TParamFlags.pfVar;
			else 
			{
				// The const marker is looked up on the parameter itself, not on its type.
				if (((System.Reflection.ICustomAttributeProvider) P).IsDefined(typeof(Borland.Delphi.System.TConstantParamAttribute), false))
				    Result = TParamFlags.pfConst;
				else
				    Result = (TParamFlags) 0;
			}
			LParamType = P.ParameterType;
			// pfArray is added on top of the other flags for array parameters and for by-ref
			// arrays, so a ref int[] parameter gives pfVar plus pfArray.
			if (LParamType.IsArray || LParamType.IsByRef && LParamType.HasElementType && LParamType.GetElementType().IsArray)
			    Result |= TParamFlags.pfArray;
			return Result;
		}
		
		public string ParamName(int Index)
		{
			System.Reflection.ParameterInfo P = this[Index];
			return P.Name;
		}
		
		public System.Type ParamType(int Index)
		{
			System.Reflection.ParameterInfo P = this[Index];
			// Attributes on the parameter itself can map its CLR type to an alias type.
			return Borland.Vcl.TypInfo.Unit.ResolveAliasType(P.ParameterType, (object) P as System.Reflection.ICustomAttributeProvider);
		}
		
		public string ParamTypeName(int Index)
		{
			return Borland.Vcl.TypInfo.Unit.GetDelphiTypeName(ParamType(Index));
		}
		
		public System.Type ResultType()
		{
			System.Type Result = null;
			if (this.IsValueMethod())
			{
				Result = this.methodInfo.ReturnType;
				// Void becomes null rather than typeof(void), and MethodKind and ResultTypeName
				// rely on that.
				if (Result.Equals(typeof(void)))
				    Result = null;
				else
				    Result = Borland.Vcl.TypInfo.Unit.ResolveAliasType(Result, this.methodInfo.ReturnTypeCustomAttributes);
			}
			else
			    this.ThrowInvalidTypeInfo();
			return Result;
		}
		
		public string ResultTypeName()
		{
			return Borland.Vcl.TypInfo.Unit.GetDelphiTypeName(ResultType());
		}
		
		public string IntfUnit()
		{
			return UnitName();
		}
		
		public System.Guid Guid()
		{
			System.Guid Result = default(System.Guid);
			// Only interfaces have a GUID here; other types throw.
			if (this.resolvedType.IsInterface)
			    Result = this.resolvedType.GUID;
			else
			    this.ThrowInvalidTypeInfo();
			return Result;
		}
		
		public string DynUnitName()
		{
			return UnitName();
		}
		
		public void Free()
		{
			Borland.Delphi.System.TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// The static wrappers below forward class-level calls on the metaclass to TObjectHelper.
		/// </summary>
		public static string ClassName(Borland.Vcl.TypInfo.TTypeData.TTypeDataClass Self)
		{
			return Borland.Delphi.System.TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(Borland.Vcl.TypInfo.TTypeData.TTypeDataClass Self, [In] string Name)
		{
			return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
		public static Borland.Delphi.System.ClassReference ClassParent(Borland.Vcl.TypInfo.TTypeData.TTypeDataClass Self)
		{
			return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
		}
		
		public static System.Type ClassInfo(Borland.Vcl.TypInfo.TTypeData.TTypeDataClass Self)
		{
			return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(Borland.Vcl.TypInfo.TTypeData.TTypeDataClass Self, Borland.Delphi.System.ClassReference AClass)
		{
			return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static System.Reflection.MemberInfo MethodAddress(Borland.Vcl.TypInfo.TTypeData.TTypeDataClass Self, [In] string AName)
		{
			return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(Borland.Vcl.TypInfo.TTypeData.TTypeDataClass Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TTypeData()
		{
			// Runs the TypInfo unit's static constructor before any TTypeData member is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.TypInfo.Unit).TypeHandle);
		}
		}
	
}
