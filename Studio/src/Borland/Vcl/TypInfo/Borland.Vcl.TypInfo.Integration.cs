/*
 * Maps Delphi-style runtime type information calls onto .NET reflection, so callers can find,
 * list, read and write properties and events by name. The static constructor seeds the shared
 * fields, forces the class constructors of the units this one depends on, and then calls
 * InitializeTypeInfo to fill the Boolean names, reset the caches and build the type display-name
 * table. Lookup goes through GetPropInfo or GetPublishedProps, which filter members by kind and by
 * browsability attributes. Typed getters and setters all end in GetObjectProp and SetObjectProp,
 * which invoke the property's public accessors. The ordinal, float and Int64 entry points choose
 * the right typed accessor from the property's TypeCode.
 */
#pragma warning disable 109


namespace Borland.Vcl.TypInfo {
	public partial class Unit {
		/// <summary>
		/// Separator string, set to a single period by the static constructor.
		/// </summary>
		public static string DotSep;
		/// <summary>
		/// Two-slot table: index 0 holds the name for false and index 1 the name for true.
		/// InitializeTypeInfo fills it from bool.FalseString and bool.TrueString, giving "False"
		/// and "True".
		/// </summary>
		public static string[] BooleanIdents;
		/// <summary>
		/// Optional hook consulted first by GetMethodProp and SetMethodProp. Reflection is used
		/// only when this is null or the hook returns false. It starts out null.
		/// </summary>
		public static Borland.Vcl.TypInfo.IProxyTypInfoSupport ProxyTypInfoSupport;
		/// <summary>
		/// Hashtable that ClearTypeInfoCache discards and replaces with a new empty one; replacing
		/// the table is how the cache is cleared.
		/// </summary>
		internal static System.Collections.Hashtable classTypeInfoCache;
		/// <summary>
		/// Cleared together with classTypeInfoCache by ClearTypeInfoCache.
		/// </summary>
		internal static System.Collections.Hashtable propTypeInfoCache;
		/// <summary>
		/// Maps a System.Type to the display name GetDelphiTypeName returns for it. A missing key
		/// reads back as null from the Hashtable indexer, which sends that method to its class-name
		/// fallback.
		/// </summary>
		internal static System.Collections.Hashtable typeDisplayNames;
		/// <summary>
		/// Ordinal values for false (index 0) and true (index 1). GetOrdProp reads a true Boolean
		/// property as -1, not 1.
		/// </summary>
		internal static readonly int[] boolOrdinalValues;
		/// <summary>
		/// Order matters here. BooleanIdents must exist before InitializeTypeInfo writes into its
		/// two slots, so the arrays are built first and InitializeTypeInfo runs last.
		/// </summary>
		static Unit() {
			Unit.DotSep = ".";
			// Both entries are replaced by InitializeTypeInfo at the end of this constructor.
			string[] identifiers = new string[2];
			identifiers[0] = "";
			identifiers[1] = "";
			Borland.Vcl.TypInfo.Unit.BooleanIdents = identifiers;
			Borland.Vcl.TypInfo.Unit.ProxyTypInfoSupport = null;
			int[] ordinals = new int[2];
			ordinals[0] = 0;
			ordinals[1] = -1;
			Borland.Vcl.TypInfo.Unit.boolOrdinalValues = ordinals;
			// RunClassConstructor runs each listed unit's static constructor now if it has not run
			// yet, and does nothing if it has. This makes their static state ready before any
			// member of this unit uses them.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysConst.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.RTLConsts.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StrUtils.Unit).TypeHandle);
			Borland.Vcl.TypInfo.Unit.InitializeTypeInfo();
		}
		/// <summary>
		/// Returns "" for null. Otherwise it looks the type up in typeDisplayNames and falls back
		/// to the class name of the type's metaclass, then trims array markers from the end.
		/// </summary>
		internal static string GetDelphiTypeName(System.Type AType) {
			object lvTypeInfo;
			string Result;

			if (AType == null) { 
				Result = "";
				return Result;
			}
			// From here on AType is the element type, so a by-ref int is named like int.
			if (AType.IsByRef) AType = AType.GetElementType();
			lvTypeInfo = typeDisplayNames[AType];
			if (lvTypeInfo != null) {
				Result = (lvTypeInfo as string);
			} else {
				Result = Borland.Delphi.System.TObjectHelper.ClassName(Borland.Delphi.System.Unit.GetMetaFromHandle(AType.TypeHandle));
			}
			if (AType.IsByRef && Borland.Vcl.StrUtils.Unit.EndsStr("&", Result)) Result = Borland.Delphi.System.Unit.Copy(Result, 1, Result.Length - 1);
			// Array types have the trailing "[]" cut. For a name such as "Foo[]", Copy(Result, 1,
			// Length - 2) keeps the first 3 characters, giving "Foo".
			if (AType.IsArray || (AType.IsByRef && AType.HasElementType && AType.GetElementType().IsArray)) if (Borland.Vcl.StrUtils.Unit.EndsStr("[]", Result)) Result = Borland.Delphi.System.Unit.Copy(Result, 1, Result.Length - 2);

			return Result;
		}
		/// <summary>
		/// Discards both caches by replacing them, so entries built before the call are no longer
		/// reachable through these fields.
		/// </summary>
		public static void ClearTypeInfoCache() {
			Borland.Vcl.TypInfo.Unit.classTypeInfoCache = new System.Collections.Hashtable();
			Borland.Vcl.TypInfo.Unit.propTypeInfoCache = new System.Collections.Hashtable();
		}
		/// <summary>
		/// Always throws: the error message comes from the SInvalidPropertyType resource string
		/// with ATypeName formatted in. Callers use it as the failure path of their type switches.
		/// </summary>
		internal static void RaiseInvalidPropertyType(string ATypeName) {
			throw Borland.Vcl.TypInfo.EPropertyError.CreateFmt(Borland.Vcl.TypInfo.EPropertyConvertError.EPropertyConvertErrorClass.EPropertyConvertErrorMeta, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidPropertyType"), new object[] { ATypeName });
		}
		/// <summary>
		/// Always throws an enumeration error. A name equal to the empty string is reported as
		/// "(None)", so the message never shows a blank name.
		/// </summary>
		internal static void RaiseUnknownEnumName(string AName) {
			if (Borland.Delphi.System.Unit.CompareStrings(AName, "") != 0) {
				throw Borland.Vcl.TypInfo.EPropertyError.CreateFmt(Borland.Vcl.TypInfo.EEnumerationError.EEnumerationErrorClass.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SUnknownEnumName"), new object[] { AName });
			} else {
				throw Borland.Vcl.TypInfo.EPropertyError.CreateFmt(Borland.Vcl.TypInfo.EEnumerationError.EEnumerationErrorClass.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SUnknownEnumName"), new object[] { "(None)" });
			}
		}
		/// <summary>
		/// Always throws an enumeration error with the numeric value formatted into
		/// SUnknownEnumValue.
		/// </summary>
		internal static void RaiseUnknownEnumValue(int Value) {
			throw Borland.Vcl.TypInfo.EPropertyError.CreateFmt(Borland.Vcl.TypInfo.EEnumerationError.EEnumerationErrorClass.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SUnknownEnumValue"), new object[] { Value });
		}
		/// <summary>
		/// Returns the Value of the member's DefaultValueAttribute, found through FindAttribute. It
		/// returns null when there is no such attribute or when the attribute itself holds null.
		/// </summary>
		public static object GetPropDefault(System.Reflection.MemberInfo APropInfo) {
			System.Attribute LAttribute;
			object Result;

			if (Borland.Vcl.TypInfo.Unit.FindAttribute(APropInfo, ((Borland.Delphi.System.ClassReference)Borland.Delphi.System.Unit.GetMetaFromHandle(typeof(System.ComponentModel.DefaultValueAttribute).TypeHandle)), out LAttribute)) { 
				Result = ((System.ComponentModel.DefaultValueAttribute)LAttribute).Value;
			} else {
				Result = null;
			}

			return Result;
		}
		/// <summary>
		/// int.MinValue means "no default". A default is converted with Convert.ToInt32, so a true
		/// default gives 1, and a value Convert cannot handle (such as the text "abc") throws.
		/// </summary>
		public static int GetOrdPropDefault(System.Reflection.MemberInfo APropInfo) {
			object LValue;
			int Result;

			LValue = Borland.Vcl.TypInfo.Unit.GetPropDefault(APropInfo);
			if ((LValue != null)) { 
				Result = System.Convert.ToInt32(LValue);
			} else {
				Result = int.MinValue;
			}

			return Result;
		}
		/// <summary>
		/// For bool, any nonzero Value gives true. Any other type goes through Enum.ToObject, which
		/// accepts ints that are not named members; it fails only when ATypeInfo is not an enum.
		/// Such a failure is caught, turned into null, and then reported as an unknown enum value
		/// instead of the original exception.
		/// </summary>
		public static object GetEnumObject(System.Type ATypeInfo, int Value) {
			object Result;

			try {
				if (ATypeInfo.Equals(typeof(bool))) { 
					Result = ((bool)(Value != 0));
				} else {
					Result = System.Enum.ToObject(ATypeInfo, Value);
				}
			} catch (System.Exception E) {
				// A non-Exception object thrown by other CLR languages arrives wrapped in
				// RuntimeWrappedException. The wrapped object is unpacked so ExceptObject holds
				// what was actually thrown.
				object wrapped = E is System.Runtime.CompilerServices.RuntimeWrappedException ? (object)((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : (object)E;
				Borland.Delphi.System.Unit.ExceptObject = wrapped;
				Result = null;
				Borland.Delphi.System.Unit.ExceptObject = null;
			}

			if ((Result == null)) { 
				Borland.Vcl.TypInfo.Unit.RaiseUnknownEnumValue(Value);
			}
			return Result;
		}
		/// <summary>
		/// For bool, the name is parsed by StrToBool with false as the second argument. For enums,
		/// Enum.Parse is case-sensitive, accepts comma-separated names and numeric text such as
		/// "3", and throws ArgumentException on an unknown name.
		/// </summary>
		public static object GetEnumObject(System.Type ATypeInfo, string AName) {
			object Result;

			if (ATypeInfo.Equals(typeof(bool))) { 
				Result = ((bool)Borland.Vcl.SysUtils.Unit.StrToBool(AName, false));
			} else {
				Result = System.Enum.Parse(ATypeInfo, AName);
			}

			if ((Result == null)) { 
				Borland.Vcl.TypInfo.Unit.RaiseUnknownEnumName(AName);
			}
			return Result;
		}
		/// <summary>
		/// Thin entry point over TTypeInfoHelper.TypeData, kept so callers can use the unit-level
		/// name.
		/// </summary>
		public static Borland.Vcl.TypInfo.TTypeData GetTypeData(System.Type ATypeInfo) {
			Borland.Vcl.TypInfo.TTypeData Result;

			Result = Borland.Vcl.TypInfo.TTypeInfoHelper.TypeData(ATypeInfo);
			return Result;
		}
		/// <summary>
		/// The name comes from ToString on the boxed value. For a bool this gives "True" or
		/// "False". For an int with no named member, such as 7, the enum's ToString gives "7".
		/// </summary>
		public static string GetEnumName(System.Type ATypeInfo, int Value) {
			string Result;

			Result = Borland.Vcl.TypInfo.Unit.GetEnumObject(ATypeInfo, Value).ToString();
			return Result;
		}
		/// <summary>
		/// Splits Names on tab, space, comma and square brackets, parses each token with Enum.Parse
		/// and ORs the results into an int. Null or empty Names yields the enum's zero value. L is
		/// a 1-based index, matching Delphi's Copy.
		/// </summary>
		internal static object ParseEnumSet(System.Type ATypeInfo, string Names) {
			int Value;
			int L;
			int E;
			int namesLength;
			object Result;
			char lvChar;
			string EnumName;
			object EnumTypeInfo;

			Value = 0;
			L = 1;
			namesLength = Names == null ? 0 : Names.Length;
			// Trace for "[A,B]" (length 5). L=1 is '[' and is skipped. At L=2, E grows to 1 and
			// stops at ','. Copy(Names, 2, 1) gives "A", and L becomes 3. ',' is skipped, "B" is
			// read at L=4, and ']' at L=5 is skipped. L=6 ends the loop.
			while (L <= namesLength) {
				lvChar = Names[L - 1];
				if (lvChar == '\t' || lvChar == ' ' || lvChar == ',' || lvChar == '[' || lvChar == ']') {
					L++;
					continue;
				}
				E = 0;
				while (L + E <= namesLength) {
					lvChar = Names[L + E - 1];
					if (lvChar == '\t' || lvChar == ' ' || lvChar == ',' || lvChar == '[' || lvChar == ']') break;
					E++;
				}
				if ((E != 0)) { 
					EnumName = Borland.Delphi.System.Unit.Copy(Names, L, E);
					// Enum.Parse throws ArgumentException for an unknown token, so a bad name
					// leaves this method as that exception.
					EnumTypeInfo = System.Enum.Parse(ATypeInfo, EnumName);
					if ((EnumTypeInfo != null)) { 
						// OR-ing only combines distinct members correctly when their values are
						// separate bits, as in a [Flags] enum. Values are limited to the int range
						// by Convert.ToInt32.
						Value = Value | System.Convert.ToInt32(EnumTypeInfo);
					} else {
						Borland.Vcl.TypInfo.Unit.RaiseUnknownEnumName(EnumName);
					}
				}
				L = L + E;
			}

			Result = System.Enum.ToObject(ATypeInfo, Value);
			if ((Result == null)) { 
				Borland.Vcl.TypInfo.Unit.RaiseUnknownEnumName(Names);
			}
			return Result;
		}
		/// <summary>
		/// Same parse as ParseEnumSet, returned as the int bit pattern. For example, members 1 and
		/// 4 give 5.
		/// </summary>
		public static int GetSetValue(System.Type ATypeInfo, string Names) {
			int Result;

			Result = System.Convert.ToInt32(Borland.Vcl.TypInfo.Unit.ParseEnumSet(ATypeInfo, Names));
			return Result;
		}
		/// <summary>
		/// The kind is that of the member's type info, so a property and an event can map to
		/// different kinds.
		/// </summary>
		public static Borland.Vcl.TypInfo.TTypeKind KindOf(System.Reflection.MemberInfo APropInfo) {
			Borland.Vcl.TypInfo.TTypeKind Result;

			Result = Borland.Vcl.TypInfo.TTypeInfoHelper.TypeKind(Borland.Vcl.TypInfo.TPropInfoHelper.TypeInfo(APropInfo));
			return Result;
		}
		/// <summary>
		/// True only when FlagsAttribute (or a subclass of it) is among the type's attributes.
		/// </summary>
		internal static bool IsFlagsType(System.Type AType) {
			bool Result;
			System.Attribute LAAttribute;

			Result = Borland.Vcl.TypInfo.Unit.FindAttribute(AType, ((Borland.Delphi.System.ClassReference)Borland.Delphi.System.Unit.GetMetaFromHandle(typeof(System.FlagsAttribute).TypeHandle)), out LAAttribute);
			return Result;
		}
		/// <summary>
		/// Requires TSubrangeAttribute. After that, if a public static MaxValue field exists, its
		/// type must be AType itself. If there is no such field, the type passes only when it has
		/// no public static fields at all.
		/// </summary>
		internal static bool IsSubrangeType(System.Type AType) {
			bool Result;
			System.Attribute LAAttribute;
			System.Reflection.FieldInfo LFld;

			Result = Borland.Vcl.TypInfo.Unit.FindAttribute(AType, ((Borland.Delphi.System.ClassReference)Borland.Delphi.System.TSubrangeAttribute.TSubrangeAttributeMetaclass.Instance), out LAAttribute);
			if (Result) { 
				LFld = AType.GetField("MaxValue", ((System.Reflection.BindingFlags)(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)));
				if ((LFld == null)) { 
					Result = (int)(AType.GetFields(((System.Reflection.BindingFlags)(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)))?.Length ?? 0) == 0;
				} else {
					Result = AType.Equals(LFld.FieldType);
				}

			}

			return Result;
		}
		/// <summary>
		/// Follows one level of indirection. A TUniqueTypeModifier descendant is asked for its
		/// static GetImplType, and a TAliasTypeBase descendant for its static GetOriginalType. If
		/// that invocation fails, or the type is neither, AType is returned unchanged.
		/// </summary>
		internal static System.Type ResolveImplType(System.Type AType) {
			System.Type Result;
			object E;

			if (Borland.Delphi.System.TObjectHelper.InheritsFrom(Borland.Delphi.System.Unit.GetMetaFromHandle(AType.TypeHandle), Borland.Delphi.System.TUniqueTypeModifier.TUniqueTypeModifierMetaclass.Instance)) { 
				try {
					// InvokeMember with a null target and null arguments calls a public static
					// parameterless method. A missing method or a throwing one lands in the catch
					// and falls back to AType.
					Result = ((System.Type)AType.InvokeMember("GetImplType", ((System.Reflection.BindingFlags)(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod)), null, null, null));
				} catch (System.Exception ex) {
					E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (object)((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : (object)ex;
					Borland.Delphi.System.Unit.ExceptObject = E;
					Result = AType;
					Borland.Delphi.System.Unit.ExceptObject = null;
				}
			} else {
				if (Borland.Delphi.System.TObjectHelper.InheritsFrom(Borland.Delphi.System.Unit.GetMetaFromHandle(AType.TypeHandle), Borland.Delphi.System.TAliasTypeBase.TAliasTypeBaseMetaclass.Instance)) { 
					try {
						Result = ((System.Type)AType.InvokeMember("GetOriginalType", ((System.Reflection.BindingFlags)(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod)), null, null, null));
					} catch (System.Exception ex) {
						E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (object)((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : (object)ex;
						Borland.Delphi.System.Unit.ExceptObject = E;
						Result = AType;
						Borland.Delphi.System.Unit.ExceptObject = null;
					}
				} else {
					Result = AType;
				}
			}

			return Result;
		}
		/// <summary>
		/// Looks only at attributes declared directly on the provider (inherit is false). A
		/// TUniqueTypeModifier attribute takes precedence, and the attribute's own runtime type is
		/// returned. Otherwise the first TAliasTypeAttribute's AliasType is returned, and with
		/// neither, AType.
		/// </summary>
		internal static System.Type ResolveAliasType(System.Type AType, System.Reflection.ICustomAttributeProvider ACustomAttributeProvider) {
			System.Type Result;
			object[] lvTypeInfoConst;

			lvTypeInfoConst = ACustomAttributeProvider.GetCustomAttributes(typeof(Borland.Delphi.System.TUniqueTypeModifier), false);
			if ((int)(lvTypeInfoConst?.Length ?? 0) > 0) { 
				Result = lvTypeInfoConst[0].GetType();
			} else {
				lvTypeInfoConst = ACustomAttributeProvider.GetCustomAttributes(typeof(Borland.Delphi.System.TAliasTypeAttribute), false);
				if ((int)(lvTypeInfoConst?.Length ?? 0) > 0) { 
					Result = ((Borland.Delphi.System.TAliasTypeAttribute)lvTypeInfoConst[0]).AliasType;
				} else {
					Result = AType;
				}
			}

			return Result;
		}
		/// <summary>
		/// Turns the class reference into its System.Type with ClassInfo and defers to the Type
		/// overload.
		/// </summary>
		public static System.Reflection.MemberInfo GetPropInfo(Borland.Delphi.System.ClassReference AClass, string APropName, Borland.Vcl.TypInfo.TTypeKinds AKinds) {
			System.Reflection.MemberInfo Result;

			Result = Borland.Vcl.TypInfo.Unit.GetPropInfo(Borland.Delphi.System.TObjectHelper.ClassInfo(AClass), APropName, AKinds);
			return Result;
		}
		/// <summary>
		/// Returns the first attribute, in the order GetCustomAttributes returns them, that is an
		/// instance of AAttributeClass's instance type, so subclasses of the requested attribute
		/// also match. A null member gives false with AAttribute null.
		/// </summary>
		public static bool FindAttribute(System.Reflection.MemberInfo APropInfo, Borland.Delphi.System.ClassReference AAttributeClass, out System.Attribute AAttribute) {
			bool Result;
			int i;
			int lastIndex;
			System.Attribute[] LAttr;

			AAttribute = null;
			if ((APropInfo != null)) { 
				LAttr = System.Attribute.GetCustomAttributes(APropInfo);
				for (i = 0, lastIndex = ((int)(LAttr?.Length ?? 0) - 1); i <= lastIndex; i++) {
					if (AAttributeClass.InstanceType().IsInstanceOfType(LAttr[i])) { 
						AAttribute = LAttr[i];
						break;
					}
				}
			}
			Result = AAttribute != null;
			return Result;
		}
		/// <summary>
		/// Overload for types, chosen whenever the argument is statically a System.Type. It follows
		/// the same first-match rule as the MemberInfo version.
		/// </summary>
		public static bool FindAttribute(System.Type ATypeInfo, Borland.Delphi.System.ClassReference AAttributeClass, out System.Attribute AAttribute) {
			bool Result;
			int i;
			int lastIndex;
			System.Attribute[] LAttr;

			AAttribute = null;
			if ((ATypeInfo != null)) { 
				LAttr = System.Attribute.GetCustomAttributes(ATypeInfo);
				for (i = 0, lastIndex = ((int)(LAttr?.Length ?? 0) - 1); i <= lastIndex; i++) {
					if (AAttributeClass.InstanceType().IsInstanceOfType(LAttr[i])) { 
						AAttribute = LAttr[i];
						break;
					}
				}
			}
			Result = AAttribute != null;
			return Result;
		}
		/// <summary>
		/// A member is browsable unless it is marked [Browsable(false)] or
		/// DesignerSerializationVisibility.Hidden, or is a set whose type data has no CompType.
		/// Missing attributes count as passing. A null member is never browsable.
		/// </summary>
		internal static bool IsBrowsableProp(System.Reflection.MemberInfo APropInfo) {
			bool Result;
			System.Attribute LAAttribute;

			Result = false;
			if ((APropInfo != null)) { 
				// The three tests are chained with short-circuit ||. Each attribute cast runs only
				// when FindAttribute found that attribute, and the set test runs only after both
				// attribute checks pass.
				if (!Borland.Vcl.TypInfo.Unit.FindAttribute(APropInfo, ((Borland.Delphi.System.ClassReference)Borland.Delphi.System.Unit.GetMetaFromHandle(typeof(System.ComponentModel.BrowsableAttribute).TypeHandle)), out LAAttribute) || ((System.ComponentModel.BrowsableAttribute)LAAttribute).Browsable) if (!Borland.Vcl.TypInfo.Unit.FindAttribute(APropInfo, ((Borland.Delphi.System.ClassReference)Borland.Delphi.System.Unit.GetMetaFromHandle(typeof(System.ComponentModel.DesignerSerializationVisibilityAttribute).TypeHandle)), out LAAttribute) || ((System.ComponentModel.DesignerSerializationVisibilityAttribute)LAAttribute).Visibility != System.ComponentModel.DesignerSerializationVisibility.Hidden) if ((Borland.Vcl.TypInfo.TTypeInfoHelper.TypeKind(Borland.Vcl.TypInfo.TPropInfoHelper.TypeInfo(APropInfo)) != Borland.Vcl.TypInfo.TTypeKind.tkSet) || (Borland.Vcl.TypInfo.TTypeInfoHelper.TypeData(Borland.Vcl.TypInfo.TPropInfoHelper.TypeInfo(APropInfo)).CompType() != null)) Result = true;
			}

			return Result;
		}
		/// <summary>
		/// Finds a public property by name and falls back to a public event when allowed. It then
		/// drops members whose kind is outside AKinds and members that are not browsable, returning
		/// null for any of these.
		/// </summary>
		public static System.Reflection.MemberInfo GetPropInfo(System.Type ATypeInfo, string APropName, Borland.Vcl.TypInfo.TTypeKinds AKinds) {
			System.Reflection.MemberInfo Result;
			Borland.Vcl.TypInfo.TTypeKind LKind;

			Result = null;
			try {
				// GetProperty throws AmbiguousMatchException when more than one public property
				// has this name, for example when a derived class redeclares a base property with
				// a different type.
				Result = ATypeInfo.GetProperty(APropName);
			} catch (System.Reflection.AmbiguousMatchException ambiguous) {
				Borland.Delphi.System.Unit.ExceptObject = ambiguous;
				// Walks from the most derived type toward the root, looking only at properties
				// declared on each level. The most derived declaration wins. ATypeInfo moves to
				// the base type on every pass, whether or not a match was found.
				while ((Result == null) && (ATypeInfo != null)) {
					try {
						Result = ATypeInfo.GetProperty(APropName, System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
						ATypeInfo = ATypeInfo.BaseType;
					} catch (System.Reflection.AmbiguousMatchException innerAmbiguous) {
						Borland.Delphi.System.Unit.ExceptObject = innerAmbiguous;
						ATypeInfo = ATypeInfo.BaseType;
						Borland.Delphi.System.Unit.ExceptObject = null;
					} catch (System.Exception innerEx) {
						object innerWrapped = innerEx is System.Runtime.CompilerServices.RuntimeWrappedException ? (object)((System.Runtime.CompilerServices.RuntimeWrappedException)innerEx).WrappedException : (object)innerEx;
						Borland.Delphi.System.Unit.ExceptObject = innerWrapped;
						// An exception thrown inside a catch block is not handled by the sibling
						// catch below. That catch therefore sees only non-ambiguity failures of
						// the first GetProperty, such as a null name.
						throw;
					}
				}
				Borland.Delphi.System.Unit.ExceptObject = null;
			} catch (System.Exception ex) {
				object wrapped = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (object)((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : (object)ex;
				Borland.Delphi.System.Unit.ExceptObject = wrapped;
				throw;
			}

			// AKinds is a bit set indexed by TTypeKind ordinal. For example, a kind with ordinal 3
			// is allowed only if bit value 8 is set.
			if ((Result != null) && (AKinds != 0)) { 
				LKind = Borland.Vcl.TypInfo.Unit.KindOf(Result);
				// A property whose kind bit is not set in AKinds is rejected here and null is
				// returned. Kinds numbered 32 or higher skip this test, and an AKinds of 0 skips
				// it entirely.
				if (((byte)LKind < 32) && ((((int)(uint)AKinds & (1 << (byte)LKind))) == 0)) { 
					Result = null;
					return Result;
				}
			}
			// Events are looked up only when no property matched and the caller allowed any kind
			// (0) or asked for tkMethod.
			if ((Result == null) && ((AKinds == 0) || (((AKinds & Borland.Vcl.TypInfo.TTypeKinds.tkMethod)) != 0))) if ((ATypeInfo != null)) { 
				Result = ATypeInfo.GetEvent(APropName);
			}
			// IsBrowsableProp returns false for null, so a missing member stays null and a hidden
			// one becomes null.
			if (!Borland.Vcl.TypInfo.Unit.IsBrowsableProp(Result)) Result = null;
			return Result;
		}
		/// <summary>
		/// Collects public instance properties first and public instance events after them, keeping
		/// only browsable ones. Reflection order is kept within each group.
		/// </summary>
		internal static System.Collections.ArrayList GetPublishedProps(System.Type AType) {
			System.Reflection.PropertyInfo[] LPropInfo;
			System.Reflection.EventInfo[] LEventInfo;
			int i;
			int propCount;
			int eventCount;
			System.Reflection.BindingFlags LFlags;
			System.Collections.ArrayList Result;

			LFlags = ((System.Reflection.BindingFlags)(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance));
			LPropInfo = AType.GetProperties(LFlags);
			LEventInfo = AType.GetEvents(LFlags);
			Result = new System.Collections.ArrayList();
			propCount = LPropInfo == null ? 0 : LPropInfo.Length;
			for (i = 0; i < propCount; i++) {
				if (Borland.Vcl.TypInfo.Unit.IsBrowsableProp(LPropInfo[i])) { 
					Result.Add(LPropInfo[i]);
				}
			}

			eventCount = LEventInfo == null ? 0 : LEventInfo.Length;
			for (i = 0; i < eventCount; i++) {
				if (Borland.Vcl.TypInfo.Unit.IsBrowsableProp(LEventInfo[i])) { 
					Result.Add(LEventInfo[i]);
				}
			}

			return Result;
		}
		internal static System.Reflection.MemberInfo[] ToMemberInfoArray(System.Collections.ArrayList AList) {
			System.Reflection.MemberInfo[] Result;

			// The array is sized to the list so CopyTo fills it exactly. Every element must be a
			// MemberInfo, which holds for lists built by GetPublishedProps.
			Result = new System.Reflection.MemberInfo[AList.Count];
			AList.CopyTo((System.Array)Result);
			return Result;
		}
		/// <summary>
		/// Browsable properties followed by browsable events of the type, as a typed array.
		/// </summary>
		public static System.Reflection.MemberInfo[] GetPropInfos(System.Type ATypeInfo) {
			System.Reflection.MemberInfo[] Result;

			Result = Borland.Vcl.TypInfo.Unit.ToMemberInfoArray(Borland.Vcl.TypInfo.Unit.GetPublishedProps(ATypeInfo));
			return Result;
		}
		public static System.Reflection.MemberInfo[] GetPropList(object AObject) {
			System.Reflection.MemberInfo[] Result;

			// Uses the runtime type of AObject, so properties added by subclasses are included.
			// AObject must not be null.
			Result = Borland.Vcl.TypInfo.Unit.GetPropInfos(AObject.GetType());
			return Result;
		}
		/// <summary>
		/// Decides whether a member should be stored, checking in this order. NonSerialized means
		/// false. A DesignerSerializationVisibility attribute means true only for Visible, so
		/// Content and Hidden give false. Otherwise, for properties, the first public accessor
		/// returning bool whose name starts with "stored_" is invoked on AInstance. The default is
		/// true.
		/// </summary>
		public static bool IsStoredProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			bool Result;
			int i;
			int lastIndex;
			System.Attribute LAAttr;

			Result = true;
			if (Borland.Vcl.TypInfo.Unit.FindAttribute(APropInfo, ((Borland.Delphi.System.ClassReference)Borland.Delphi.System.Unit.GetMetaFromHandle(typeof(System.NonSerializedAttribute).TypeHandle)), out LAAttr)) { 
				Result = false;
			} else {
				if (Borland.Vcl.TypInfo.Unit.FindAttribute(APropInfo, ((Borland.Delphi.System.ClassReference)Borland.Delphi.System.Unit.GetMetaFromHandle(typeof(System.ComponentModel.DesignerSerializationVisibilityAttribute).TypeHandle)), out LAAttr)) { 
					Result = ((System.ComponentModel.DesignerSerializationVisibilityAttribute)LAAttr).Visibility == System.ComponentModel.DesignerSerializationVisibility.Visible;
				} else {
					if (APropInfo is System.Reflection.PropertyInfo) { 
						System.Reflection.PropertyInfo E;
						E = APropInfo as System.Reflection.PropertyInfo;
						System.Reflection.MethodInfo[] Accessors = E.GetAccessors();

						if ((Accessors != null)) { for (i = 0, lastIndex = Accessors.Length - 1; i <= lastIndex; i++) {
							if ((Accessors[i].ReturnType.Equals(typeof(bool))) && Borland.Vcl.StrUtils.Unit.StartsStr("stored_", Accessors[i].Name)) { 
								Result = (System.Convert.ToBoolean(Accessors[i].Invoke(AInstance, null)));
								break;
							}
						}

						}
					}
				}
			}

			return Result;
		}
		/// <summary>
		/// Each typed getter unboxes GetObjectProp's result with a cast. The boxed value must be
		/// exactly that type, so a boxed int read through GetInt16Prop throws InvalidCastException;
		/// callers pick the getter from the property's TypeCode.
		/// </summary>
		internal static bool GetBoolProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			bool Result;

			Result = (bool)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		/// <summary>
		/// Passes ValidateClass false, so SetObjectProp skips the property-class check and goes
		/// straight to the setter.
		/// </summary>
		internal static void SetBoolProp(object AInstance, System.Reflection.MemberInfo APropInfo, bool Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((bool)Value), false);

		}
		internal static short GetInt16Prop(object AInstance, System.Reflection.MemberInfo APropInfo) {
			short Result;

			Result = (short)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		internal static void SetInt16Prop(object AInstance, System.Reflection.MemberInfo APropInfo, short Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((short)Value), false);

		}
		internal static sbyte GetInt8Prop(object AInstance, System.Reflection.MemberInfo APropInfo) {
			sbyte Result;

			Result = (sbyte)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		internal static void SetInt8Prop(object AInstance, System.Reflection.MemberInfo APropInfo, sbyte Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((sbyte)Value), false);

		}
		internal static int GetInt32Prop(object AInstance, System.Reflection.MemberInfo APropInfo) {
			int Result;

			Result = (int)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		internal static void SetInt32Prop(object AInstance, System.Reflection.MemberInfo APropInfo, int Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((int)Value), false);

		}
		internal static byte GetBytePropValue(object AInstance, System.Reflection.MemberInfo APropInfo) {
			byte Result;

			Result = (byte)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		internal static void SetBytePropValue(object AInstance, System.Reflection.MemberInfo APropInfo, byte Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((byte)Value), false);

		}
		internal static ushort GetUInt16Prop(object AInstance, System.Reflection.MemberInfo APropInfo) {
			ushort Result;

			Result = (ushort)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		internal static void SetUInt16Prop(object AInstance, System.Reflection.MemberInfo APropInfo, ushort Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((ushort)Value), false);

		}
		internal static uint GetUInt32Prop(object AInstance, System.Reflection.MemberInfo APropInfo) {
			uint Result;

			Result = (uint)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		internal static void SetUInt32Prop(object AInstance, System.Reflection.MemberInfo APropInfo, uint Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((uint)Value), false);

		}
		/// <summary>
		/// Same unboxing rule as the other typed getters, for the AnsiChar type.
		/// </summary>
		internal static Borland.Delphi.System.AnsiChar GetAnsiCharProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			return (Borland.Delphi.System.AnsiChar)Unit.GetObjectProp(AInstance, APropInfo, null);
		}
		internal static void SetAnsiCharProp(object AInstance, System.Reflection.MemberInfo APropInfo, Borland.Delphi.System.AnsiChar Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((Borland.Delphi.System.AnsiChar)Value), false);

		}
		internal static char GetCharProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			char Result;

			Result = (char)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		internal static void SetCharProp(object AInstance, System.Reflection.MemberInfo APropInfo, char Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((char)Value), false);

		}
		/// <summary>
		/// Reads any integer-like property as an int. Type.GetTypeCode on an enum returns its
		/// underlying type's code, so enum properties land in the matching integer case.
		/// Non-properties and other type codes throw through RaiseInvalidPropertyType.
		/// </summary>
		public static int GetOrdProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			int Result;
			System.Type LType;

			Result = 0;
			if (APropInfo is System.Reflection.PropertyInfo) { 
				LType = (APropInfo as System.Reflection.PropertyInfo).PropertyType;
				switch (System.Type.GetTypeCode(LType)) {
				case System.TypeCode.Boolean:
					// boolOrdinalValues maps true to -1 and false to 0.
					Result = Borland.Vcl.TypInfo.Unit.boolOrdinalValues[Borland.Vcl.TypInfo.Unit.GetBoolProp(AInstance, APropInfo) ? 1 : 0];
					break;
				case System.TypeCode.SByte:
					Result = (sbyte)Unit.GetInt8Prop(AInstance, APropInfo);
					break;
				case System.TypeCode.Int16:
					Result = (short)Unit.GetInt16Prop(AInstance, APropInfo);
					break;
				case System.TypeCode.Int32:
					Result = (int)Unit.GetInt32Prop(AInstance, APropInfo);
					break;
				case System.TypeCode.Byte:
					{
						// Byte-coded properties whose type info is AnsiChar are read through the
						// AnsiChar getter, and all others as plain bytes.
						if (Borland.Vcl.TypInfo.TPropInfoHelper.TypeInfo(APropInfo).Equals(typeof(Borland.Delphi.System.AnsiChar))) { 
							Result = (byte)Unit.GetAnsiCharProp(AInstance, APropInfo);
						} else {
							Result = (byte)Unit.GetBytePropValue(AInstance, APropInfo);
						}
						;
					}
					break;
				case System.TypeCode.UInt16:
					Result = (ushort)Unit.GetUInt16Prop(AInstance, APropInfo);
					break;
				case System.TypeCode.UInt32:
					// In C#'s default unchecked context, a uint above int.MaxValue wraps negative,
					// so 4294967295 reads as -1.
					Result = (int)Unit.GetUInt32Prop(AInstance, APropInfo);
					break;
				case System.TypeCode.Char:
					// A char becomes its UTF-16 code, so 'A' gives 65.
					Result = (char)Unit.GetCharProp(AInstance, APropInfo);
					break;
				default:
					Borland.Vcl.TypInfo.Unit.RaiseInvalidPropertyType(APropInfo.Name);
					break;
				}
				;
			} else {
				Borland.Vcl.TypInfo.Unit.RaiseInvalidPropertyType(APropInfo.Name);
			}

			return Result;
		}
		/// <summary>
		/// Writes an int into an integer-like property. Enum properties are converted through
		/// GetEnumObject first, and all other values are narrowed by casts to the property's type.
		/// </summary>
		public static void SetOrdProp(object AInstance, System.Reflection.MemberInfo APropInfo, int Value) {
			if (APropInfo is System.Reflection.PropertyInfo) { 
				if (Borland.Vcl.TypInfo.TPropInfoHelper.TypeInfo(APropInfo).IsEnum) { 
					Borland.Vcl.TypInfo.Unit.SetObjectProp(AInstance, APropInfo, Borland.Vcl.TypInfo.Unit.GetEnumObject((APropInfo as System.Reflection.PropertyInfo).PropertyType, Value), false);
					return ;
				}
				switch (System.Type.GetTypeCode((APropInfo as System.Reflection.PropertyInfo).PropertyType)) {
				case System.TypeCode.Boolean:
					// Any nonzero value sets true, so the -1 that GetOrdProp returns for true sets
					// the property back to true.
					Unit.SetBoolProp(AInstance, APropInfo, Value != 0);
					break;
				case System.TypeCode.SByte:
					// Narrowing keeps only the low bits in the default unchecked context. For
					// example, 300 stored into a byte property becomes 44, which is 300 - 256.
					Unit.SetInt8Prop(AInstance, APropInfo, (sbyte)(sbyte)Value);
					break;
				case System.TypeCode.Int16:
					Unit.SetInt16Prop(AInstance, APropInfo, (short)(short)Value);
					break;
				case System.TypeCode.Int32:
					Unit.SetInt32Prop(AInstance, APropInfo, (int)(int)Value);
					break;
				case System.TypeCode.Byte:
					{
						if (Borland.Vcl.TypInfo.TPropInfoHelper.TypeInfo(APropInfo).Equals(typeof(Borland.Delphi.System.AnsiChar))) { 
							Unit.SetAnsiCharProp(AInstance, APropInfo, (Borland.Delphi.System.AnsiChar)(byte)Value);
						} else {
							Unit.SetBytePropValue(AInstance, APropInfo, (byte)(byte)Value);
						}
						;
					}
					break;
				case System.TypeCode.UInt16:
					Unit.SetUInt16Prop(AInstance, APropInfo, (ushort)(ushort)Value);
					break;
				case System.TypeCode.UInt32:
					Unit.SetUInt32Prop(AInstance, APropInfo, (uint)(uint)Value);
					break;
				case System.TypeCode.Char:
					Unit.SetCharProp(AInstance, APropInfo, (char)(char)Value);
					break;
				default:
					Borland.Vcl.TypInfo.Unit.RaiseInvalidPropertyType(APropInfo.Name);
					break;
				}
				;
			} else {
				Borland.Vcl.TypInfo.Unit.RaiseInvalidPropertyType(APropInfo.Name);
			}

		}
		/// <summary>
		/// The direct cast to PropertyInfo means an EventInfo argument throws InvalidCastException.
		/// The name is converted by GetEnumObject, so an unknown name throws before any setter
		/// runs.
		/// </summary>
		public static void SetEnumProp(object AInstance, System.Reflection.MemberInfo APropInfo, string Value) {
			Borland.Vcl.TypInfo.Unit.SetObjectProp(AInstance, APropInfo, Borland.Vcl.TypInfo.Unit.GetEnumObject(((System.Reflection.PropertyInfo)APropInfo).PropertyType, Value), false);
		}
		/// <summary>
		/// Parses Value with ParseEnumSet, for example "[A, B]", and stores the resulting enum
		/// value.
		/// </summary>
		public static void SetSetProp(object AInstance, System.Reflection.MemberInfo APropInfo, string Value) {
			Borland.Vcl.TypInfo.Unit.SetObjectProp(AInstance, APropInfo, Borland.Vcl.TypInfo.Unit.ParseEnumSet(((System.Reflection.PropertyInfo)APropInfo).PropertyType, Value), false);
		}
		/// <summary>
		/// Returns the element type recorded in the set type's TSetElementTypeAttribute, or null
		/// when the type carries none.
		/// </summary>
		public static System.Type GetSetEnumType(System.Type ATypeInfo) 
		{
			System.Type Result;
			System.Attribute LAttr;

			if (Borland.Vcl.TypInfo.Unit.FindAttribute(ATypeInfo, ((Borland.Delphi.System.ClassReference)Borland.Delphi.System.TSetElementTypeAttribute.SetElementTypeAttributeFactory.Instance), out LAttr)) { 
				Result = ((System.Type) ((Borland.Delphi.System.TSetElementTypeAttribute)LAttr).ElementType);
			} else {
				Result = null;
			}

			return Result;
		}
		/// <summary>
		/// Requires a PropertyInfo with a public getter, which is invoked with no arguments. With
		/// MinClass given, a non-null result that is not an instance of MinClass's instance type is
		/// turned into null.
		/// </summary>
		public static object GetObjectProp(object AInstance, System.Reflection.MemberInfo APropInfo, Borland.Delphi.System.ClassReference MinClass = null) {
			object Result;

			Result = ((System.Reflection.MethodInfo) ((APropInfo as System.Reflection.PropertyInfo).GetGetMethod())).Invoke(AInstance, ((object[])(new object[0])));
			// When MinClass is null the null-conditional yields null, and null == false is false,
			// so no filtering happens.
			if ((Result != null) && MinClass?.InstanceType().IsInstanceOfType(Result) == false) { 
				Result = null;
			}

			return Result;
		}
		/// <summary>
		/// Returns false without calling the setter when ValidateClass is set and a non-null Value
		/// is not an instance of the property's class. Null always passes the check.
		/// </summary>
		public static bool SetObjectProp(object AInstance, System.Reflection.MemberInfo APropInfo, object Value, bool ValidateClass = true) {
			bool Result;
			object[] LvArray;
			System.Reflection.TargetInvocationException E;

			// GetObjectPropClass gives the metaclass of the property's type. For example, a
			// property typed as a class rejects a string Value unless validation is turned off.
			Result = (Value == null) || !ValidateClass || Borland.Vcl.TypInfo.Unit.GetObjectPropClass(APropInfo).InstanceType().IsInstanceOfType(Value);

			if (Result) { 
				LvArray = new object[1];
				LvArray[0] = Value;
				try {
					((System.Reflection.MethodInfo) ((APropInfo as System.Reflection.PropertyInfo).GetSetMethod())).Invoke(AInstance, LvArray);
				} catch (System.Reflection.TargetInvocationException ex) {
					Borland.Delphi.System.Unit.ExceptObject = ex;
					E = ex;
					// Reflection wraps any exception thrown by the setter in
					// TargetInvocationException. Rethrowing the inner exception lets callers see
					// the setter's own exception type.
					throw ((System.Exception)E).InnerException;
				}
			}
			return Result;
		}
		/// <summary>
		/// Returns the metaclass of the member's type info, or null when the helper reports no type
		/// info.
		/// </summary>
		public static Borland.Delphi.System.ClassReference GetObjectPropClass(System.Reflection.MemberInfo APropInfo) {
			Borland.Delphi.System.ClassReference Result;

			Result = null;
			if (Borland.Vcl.TypInfo.TPropInfoHelper.TypeInfo(APropInfo) != null) Result = Borland.Delphi.System.Unit.GetMetaFromHandle(Borland.Vcl.TypInfo.TPropInfoHelper.TypeInfo(APropInfo).TypeHandle);
			return Result;
		}
		/// <summary>
		/// A null property value reads as "". A non-string value also yields null here, because the
		/// as-cast gives null.
		/// </summary>
		public static string GetWideStrProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			object LResult;
			string Result;

			LResult = Borland.Vcl.TypInfo.Unit.GetObjectProp(AInstance, APropInfo, null);
			if ((LResult != null)) { 
				Result = (LResult as string);
			} else {
				Result = "";
			}

			return Result;
		}
		/// <summary>
		/// Stores the string with class validation off, so null is written as-is.
		/// </summary>
		public static void SetWideStrProp(object AInstance, System.Reflection.MemberInfo APropInfo, string Value) {
			Borland.Vcl.TypInfo.Unit.SetObjectProp(AInstance, APropInfo, Value as object, false);
		}
		public static void SetAnsiStrProp(object AInstance, System.Reflection.MemberInfo APropInfo, Borland.Delphi.System.AnsiString Value) {
			Borland.Vcl.TypInfo.Unit.SetObjectProp(AInstance, APropInfo, Value, false);
		}
		/// <summary>
		/// Float typed getters follow the same exact-unboxing rule as the integer ones.
		/// </summary>
		internal static float GetSingleProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			float Result;

			Result = (float)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		internal static void SetSingleProp(object AInstance, System.Reflection.MemberInfo APropInfo, float Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((float)Value), false);

		}
		internal static double GetDoubleProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			double Result;

			Result = (double)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		internal static void SetDoubleProp(object AInstance, System.Reflection.MemberInfo APropInfo, double Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((double)Value), false);

		}
		internal static Borland.Delphi.System.TDateTime GetDateTimeProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			Borland.Delphi.System.TDateTime Result;

			Result = (Borland.Delphi.System.TDateTime)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		internal static void SetDateTimeProp(object AInstance, System.Reflection.MemberInfo APropInfo, Borland.Delphi.System.TDateTime Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((Borland.Delphi.System.TDateTime)Value), false);

		}
		internal static Borland.Delphi.System.Currency GetCurrencyProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			Borland.Delphi.System.Currency Result;

			Result = (Borland.Delphi.System.Currency)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		internal static void SetCurrencyProp(object AInstance, System.Reflection.MemberInfo APropInfo, Borland.Delphi.System.Currency Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((Borland.Delphi.System.Currency)Value), false);

		}
		/// <summary>
		/// Reads Single, Double, TDateTime or Currency properties as a double. The last two are
		/// converted with their explicit double conversions. Any other type, and any non-property
		/// member, throws.
		/// </summary>
		public static double GetFloatProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			double Result;
			System.Type LType;

			Result = 0;
			if (APropInfo is System.Reflection.PropertyInfo) { 
				LType = (APropInfo as System.Reflection.PropertyInfo).PropertyType;
				switch (System.Type.GetTypeCode(LType)) {
				case System.TypeCode.Single:
					Result = (float)Unit.GetSingleProp(AInstance, APropInfo);
					break;
				case System.TypeCode.Double:
					Result = (double)Unit.GetDoubleProp(AInstance, APropInfo);
					break;
				default:
					{
						if (LType.Equals(typeof(Borland.Delphi.System.TDateTime))) { 
							Result = (double)((Borland.Delphi.System.TDateTime)Unit.GetDateTimeProp(AInstance, APropInfo));
						} else {
							if (LType.Equals(typeof(Borland.Delphi.System.Currency))) { 
								Result = (double)((Borland.Delphi.System.Currency)Unit.GetCurrencyProp(AInstance, APropInfo));
							} else {
								Borland.Vcl.TypInfo.Unit.RaiseInvalidPropertyType(APropInfo.Name);
							}
						}
					}
					break;
				}
				;
			} else {
				Borland.Vcl.TypInfo.Unit.RaiseInvalidPropertyType(APropInfo.Name);
			}

			return Result;
		}
		/// <summary>
		/// Writes a double into a Single, Double, TDateTime or Currency property. Other types and
		/// non-properties throw.
		/// </summary>
		public static void SetFloatProp(object AInstance, System.Reflection.MemberInfo APropInfo, double Value) {
			float LSingle;
			System.TypeCode LvType;

			if (APropInfo is System.Reflection.PropertyInfo) { 
				System.Type LType = (APropInfo as System.Reflection.PropertyInfo).PropertyType;
				LvType = System.Type.GetTypeCode(LType);
				switch (LvType) {
				case System.TypeCode.Single:
					{
						// A value outside float's range, such as 1e39, becomes infinity when
						// narrowed and is rejected with OverflowException. NaN input is rejected
						// the same way.
						if (float.IsInfinity(LSingle = (float)Value) || float.IsNaN(LSingle)) { 
							throw new System.OverflowException();
						} else {
							Unit.SetSingleProp(AInstance, APropInfo, LSingle);
						}
					}
					break;
				case System.TypeCode.Double:
					Unit.SetDoubleProp(AInstance, APropInfo, (double)Value);
					break;
				default:
					{
						if (LType.Equals(typeof(Borland.Delphi.System.TDateTime))) { 
							Unit.SetDateTimeProp(AInstance, APropInfo, (Borland.Delphi.System.TDateTime)Value);
						} else {
							if (LType.Equals(typeof(Borland.Delphi.System.Currency))) { 
								Unit.SetCurrencyProp(AInstance, APropInfo, (Borland.Delphi.System.Currency)Value);
							} else {
								Borland.Vcl.TypInfo.Unit.RaiseInvalidPropertyType(APropInfo.Name);
							}
						}
					}
					break;
				}
				;
			} else {
				Borland.Vcl.TypInfo.Unit.RaiseInvalidPropertyType(APropInfo.Name);
			}

		}
		/// <summary>
		/// Returns the boxed property value unchanged.
		/// </summary>
		public static object GetVariantProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			object Result;

			Result = Borland.Vcl.TypInfo.Unit.GetObjectProp(AInstance, APropInfo, null);
			return Result;
		}
		/// <summary>
		/// Stores Value without the class check.
		/// </summary>
		public static void SetVariantProp(object AInstance, System.Reflection.MemberInfo APropInfo, object Value) {
			Borland.Vcl.TypInfo.Unit.SetObjectProp(AInstance, APropInfo, Value, false);
		}
		/// <summary>
		/// Like the other typed getters, this needs the property's boxed value to be exactly this
		/// type.
		/// </summary>
		internal static long GetLongProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			long Result;

			Result = (long)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		internal static void SetLongProp(object AInstance, System.Reflection.MemberInfo APropInfo, long Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((long)Value), false);

		}
		internal static ulong GetULongProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			ulong Result;

			Result = (ulong)Unit.GetObjectProp(AInstance, APropInfo, null);

			return Result;
		}
		internal static void SetULongProp(object AInstance, System.Reflection.MemberInfo APropInfo, ulong Value) {
			Unit.SetObjectProp(AInstance, APropInfo, ((ulong)Value), false);

		}
		/// <summary>
		/// Int64 and UInt64 properties are read directly. Everything else goes through GetOrdProp,
		/// so narrower integers, chars, bools and enums also work.
		/// </summary>
		public static long GetInt64Prop(object AInstance, System.Reflection.MemberInfo APropInfo) {
			long Result;
			System.Type LType;

			Result = 0L;
			if (APropInfo is System.Reflection.PropertyInfo) { 
				LType = (APropInfo as System.Reflection.PropertyInfo).PropertyType;
				switch (System.Type.GetTypeCode(LType)) {
				case System.TypeCode.Int64:
					Result = (long)Unit.GetLongProp(AInstance, APropInfo);
					break;
				case System.TypeCode.UInt64:
					// A ulong above long.MaxValue wraps in the unchecked cast, so ulong.MaxValue
					// reads as -1.
					Result = (long)Unit.GetULongProp(AInstance, APropInfo);
					break;
				default:
					Result = Borland.Vcl.TypInfo.Unit.GetOrdProp(AInstance, APropInfo);
					break;
				}
				;
			} else {
				Borland.Vcl.TypInfo.Unit.RaiseInvalidPropertyType(APropInfo.Name);
			}

			return Result;
		}
		/// <summary>
		/// Mirrors GetInt64Prop. Note that a negative Value cast to ulong wraps, so -1 is stored as
		/// ulong.MaxValue.
		/// </summary>
		public static void SetInt64Prop(object AInstance, System.Reflection.MemberInfo APropInfo, long Value) {
			System.TypeCode LvType;

			if (APropInfo is System.Reflection.PropertyInfo) { 
				System.Type LType = (APropInfo as System.Reflection.PropertyInfo).PropertyType;
				LvType = System.Type.GetTypeCode(LType);
				switch (LvType) {
				case System.TypeCode.Int64:
					Unit.SetLongProp(AInstance, APropInfo, (long)Value);
					break;
				case System.TypeCode.UInt64:
					Unit.SetULongProp(AInstance, APropInfo, (ulong)Value);
					break;
				default:
					// Other types get only the low 32 bits. For example, 0x100000005 becomes 5
					// before SetOrdProp narrows it further to the property's type.
					Borland.Vcl.TypInfo.Unit.SetOrdProp(AInstance, APropInfo, (int)Value);
					break;
				}
				;
			} else {
				Borland.Vcl.TypInfo.Unit.RaiseInvalidPropertyType(APropInfo.Name);
			}

		}
		/// <summary>
		/// Events and any other non-property member are reported as readable.
		/// </summary>
		public static bool CanRead(System.Reflection.MemberInfo APropInfo) {
			bool Result;

			if (APropInfo is System.Reflection.PropertyInfo) { 
				Result = (APropInfo as System.Reflection.PropertyInfo).CanRead;
			} else {
				Result = true;
			}

			return Result;
		}
		/// <summary>
		/// Events and any other non-property member are reported as writable.
		/// </summary>
		public static bool CanWrite(System.Reflection.MemberInfo APropInfo) {
			bool Result;

			if (APropInfo is System.Reflection.PropertyInfo) { 
				Result = (APropInfo as System.Reflection.PropertyInfo).CanWrite;
			} else {
				Result = true;
			}

			return Result;
		}
		/// <summary>
		/// Reads an event as a TMethod. The proxy hook is tried first. For an event, a public
		/// instance method named "get_" plus the event name is looked up and invoked. If that
		/// method is missing but the event exists, an empty TMethod built from a null delegate is
		/// returned. If neither exists, or the member is not an event, it throws.
		/// </summary>
		public static Borland.Delphi.System.TMethod GetMethodProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			System.Reflection.MethodInfo LInternalResult;
			Borland.Delphi.System.TMethod Result;

			if (Borland.Vcl.TypInfo.Unit.ProxyTypInfoSupport == null || !Borland.Vcl.TypInfo.Unit.ProxyTypInfoSupport.GetMethodProp(AInstance, APropInfo, out Result)) { 
				if (APropInfo is System.Reflection.EventInfo) { 
					LInternalResult = Borland.Delphi.System.TObjectHelper.ClassInfo(Borland.Delphi.System.Unit.GetMetaFromObject(AInstance)).GetMethod("get_" + APropInfo.Name, (System.Reflection.BindingFlags)((System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod)));
					if ((LInternalResult == null)) { 
						if ((Borland.Delphi.System.TObjectHelper.ClassInfo(Borland.Delphi.System.Unit.GetMetaFromObject(AInstance)).GetEvent(APropInfo.Name, (System.Reflection.BindingFlags)((System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod))) != null)) { 
							Result = (Borland.Delphi.System.TMethod)(System.Delegate)null;
						} else {
							throw Borland.Vcl.TypInfo.EPropertyError.CreateFmt(Borland.Vcl.TypInfo.EMethodPropertyAccessError.EMethodPropertyAccessErrorClass.EMethodPropertyAccessErrorMeta, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidMethodPropertyAccessor"), ((object[])(new object[] { APropInfo.Name })));
						}
					} else {
						Result = (Borland.Delphi.System.TMethod)(LInternalResult.Invoke(AInstance, ((object[])(new object[0]))) as System.Delegate);
					}
				} else {
					throw Borland.Vcl.TypInfo.EPropertyError.CreateFmt(Borland.Vcl.TypInfo.EMethodPropertyError.EMethodPropertyErrorClass.EMethodPropertyErrorMeta, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidPropertyType"), ((object[])(new object[] { APropInfo.Name })));
				}
			}
			return Result;
		}
		/// <summary>
		/// Attaches a handler to an event. An empty TMethod becomes a null delegate. Otherwise a
		/// delegate of the event's handler type is bound to Value.Data and the method named by
		/// Value.Code.Name. The event is looked up again on AInstance's class before use.
		/// </summary>
		public static void SetMethodProp(object AInstance, System.Reflection.MemberInfo APropInfo, Borland.Delphi.System.TMethod Value) {
			System.Reflection.EventInfo LInternalResult;
			System.Delegate LDelegate;

			if (Borland.Vcl.TypInfo.Unit.ProxyTypInfoSupport == null || !Borland.Vcl.TypInfo.Unit.ProxyTypInfoSupport.SetMethodProp(AInstance, APropInfo, Value)) { 
				if (APropInfo is System.Reflection.EventInfo) { 
					if (!Value.IsEmpty()) { 
						// This Delegate.CreateDelegate overload binds an instance method by name
						// on the target object and throws ArgumentException when no matching
						// method exists.
						LDelegate = System.Delegate.CreateDelegate((APropInfo as System.Reflection.EventInfo).EventHandlerType, Value.Data, Value.Code.Name);
						if ((LDelegate == null)) { 
							throw Borland.Vcl.TypInfo.EPropertyError.CreateFmt(Borland.Vcl.TypInfo.EMethodPropertyDelegateError.MethodPropertyDelegateErrorKind.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidMethodPropertyDelegate"), ((object[])(new object[] { APropInfo.Name })));
						}
					} else {
						LDelegate = null;
					}

					LInternalResult = Borland.Delphi.System.TObjectHelper.ClassInfo(Borland.Delphi.System.Unit.GetMetaFromObject(AInstance)).GetEvent(APropInfo.Name, (System.Reflection.BindingFlags)((System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod)));

					if ((LInternalResult != null)) { 
						// AddEventHandler calls the event's add accessor with the delegate. What
						// happens to handlers already attached is decided by that accessor.
						LInternalResult.AddEventHandler(AInstance, LDelegate);
					} else {
						throw Borland.Vcl.TypInfo.EPropertyError.CreateFmt(Borland.Vcl.TypInfo.EMethodPropertyAccessError.EMethodPropertyAccessErrorClass.EMethodPropertyAccessErrorMeta, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidMethodPropertyAccessor"), ((object[])(new object[] { APropInfo.Name })));
					}
				} else {
					throw Borland.Vcl.TypInfo.EPropertyError.CreateFmt(Borland.Vcl.TypInfo.EMethodPropertyError.EMethodPropertyErrorClass.EMethodPropertyErrorMeta, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidPropertyType"), ((object[])(new object[] { APropInfo.Name })));
				}
			}
		}
		/// <summary>
		/// Returns the property value as a plain object without any interface check.
		/// </summary>
		public static System.Object GetInterfaceProp(object AInstance, System.Reflection.MemberInfo APropInfo) {
			System.Object Result;

			Result = Borland.Vcl.TypInfo.Unit.GetObjectProp(AInstance, APropInfo, null) as object;
			return Result;
		}
		/// <summary>
		/// Fills the Boolean names, resets both caches and rebuilds typeDisplayNames from scratch.
		/// Calling it again discards all cached entries. After this runs,
		/// GetDelphiTypeName(typeof(int)) returns "Integer", and types not listed fall back to
		/// their class name.
		/// </summary>
		public static void InitializeTypeInfo() {
			Borland.Vcl.TypInfo.Unit.BooleanIdents[0] = bool.FalseString;
			Borland.Vcl.TypInfo.Unit.BooleanIdents[1] = bool.TrueString;
			Borland.Vcl.TypInfo.Unit.ClearTypeInfoCache();
			Borland.Vcl.TypInfo.Unit.typeDisplayNames = new System.Collections.Hashtable();
			Borland.Vcl.TypInfo.Unit.typeDisplayNames[typeof(string)] = "string";
			Borland.Vcl.TypInfo.Unit.typeDisplayNames[typeof(sbyte)] = "ShortInt";
			Borland.Vcl.TypInfo.Unit.typeDisplayNames[typeof(short)] = "SmallInt";
			Borland.Vcl.TypInfo.Unit.typeDisplayNames[typeof(int)] = "Integer";
			Borland.Vcl.TypInfo.Unit.typeDisplayNames[typeof(ushort)] = "Word";
			Borland.Vcl.TypInfo.Unit.typeDisplayNames[typeof(uint)] = "LongWord";
		}
	}
}
#pragma warning restore 109
