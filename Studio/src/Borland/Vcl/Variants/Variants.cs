/*
 * Declares the variant-array error family and an error for too many custom types, each paired with
 * a nested metaclass. EVariantArrayError and EVariantTooManyCustomTypes derive from EVariantError,
 * and the other three derive from EVariantArrayError. Each metaclass records its parent's
 * metaclass in FClassParent, so the class-reference chain mirrors inheritance. Every metaclass
 * creates its singleton in its static constructor and then forces its error type's static
 * constructor, which in turn runs the Variants unit's initialization. A small table at the end
 * maps two positions to the not-equal and equal relationships.
 */
namespace Borland.Vcl.Variants {
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	using Borland.Vcl.Types;
	using Borland.Vcl.SysUtils;
	using Borland.Vcl.Classes;
	using Borland.Vcl.RTLConsts;
	using Borland.Vcl.TypInfo;
	using Borland.Vcl.SysConst;
	using Borland.Vcl.Windows;
	public class EVariantArrayError : EVariantError {
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class EVariantArrayErrorClass : EVariantError.VariantErrorMetaclass {
			static public EVariantArrayError.EVariantArrayErrorClass Instance;
			public EVariantArrayErrorClass() : base() {
				FInstanceTypeHandle = typeof(EVariantArrayError).TypeHandle;
				FClassParent = EVariantError.VariantErrorMetaclass.VariantErrorInstance;
			}
			static EVariantArrayErrorClass() {
				Instance = new EVariantArrayError.EVariantArrayErrorClass();
				RuntimeHelpers.RunClassConstructor(typeof(EVariantArrayError).TypeHandle);
			}
			/// <summary>
			/// The three overloads mirror the three constructors, so code holding only the
			/// metaclass can build this exception.
			/// </summary>
			public override object CreateInstance() {
				return new EVariantArrayError();
			}
			public override object CreateInstance(string message) {
				return new EVariantArrayError(message);
			}
			public override object CreateInstance(string message, Exception innerException) {
				return new EVariantArrayError(message, innerException);
			}
		}
		static EVariantArrayError() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
		}
		public EVariantArrayError() {}
		public EVariantArrayError(string message) : base(message) {}
		public EVariantArrayError(string message, Exception innerException) : base(message, innerException){}
	}
	public class EVariantIsAnArrayError : EVariantArrayError {
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class EVariantIsAnArrayErrorClass : EVariantArrayError.EVariantArrayErrorClass {
			static public EVariantIsAnArrayError.EVariantIsAnArrayErrorClass Instance10;
			public EVariantIsAnArrayErrorClass() : base() {
				FInstanceTypeHandle = typeof(EVariantIsAnArrayError).TypeHandle;
				FClassParent = EVariantArrayError.EVariantArrayErrorClass.Instance;
			}
			static EVariantIsAnArrayErrorClass() {
				Instance10 = new EVariantIsAnArrayError.EVariantIsAnArrayErrorClass();
				RuntimeHelpers.RunClassConstructor(typeof(EVariantIsAnArrayError).TypeHandle);
			}
			public override object CreateInstance() {
				return new EVariantIsAnArrayError();
			}
			public override object CreateInstance(string message) {
				return new EVariantIsAnArrayError(message);
			}
			public override object CreateInstance(string message, Exception innerException) {
				return new EVariantIsAnArrayError(message, innerException);
			}
		}
		static EVariantIsAnArrayError() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
		}
		public EVariantIsAnArrayError() {}
		public EVariantIsAnArrayError(string message) : base(message) {}
		public EVariantIsAnArrayError(string message, Exception innerException) : base(message, innerException){}
	}
	public class EVariantArrayCreateError : EVariantArrayError {
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class EVariantArrayCreateErrorClass : EVariantArrayError.EVariantArrayErrorClass {
			static public EVariantArrayCreateError.EVariantArrayCreateErrorClass Instance8;
			public EVariantArrayCreateErrorClass() : base() {
				FInstanceTypeHandle = typeof(EVariantArrayCreateError).TypeHandle;
				FClassParent = EVariantArrayError.EVariantArrayErrorClass.Instance;
			}
			static EVariantArrayCreateErrorClass() {
				Instance8 = new EVariantArrayCreateError.EVariantArrayCreateErrorClass();
				RuntimeHelpers.RunClassConstructor(typeof(EVariantArrayCreateError).TypeHandle);
			}
			public override object CreateInstance() {
				return new EVariantArrayCreateError();
			}
			public override object CreateInstance(string message) {
				return new EVariantArrayCreateError(message);
			}
			public override object CreateInstance(string message, Exception innerException) {
				return new EVariantArrayCreateError(message, innerException);
			}
		}
		static EVariantArrayCreateError() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
		}
		public EVariantArrayCreateError() {}
		public EVariantArrayCreateError(string message) : base(message) {}
		public EVariantArrayCreateError(string message, Exception innerException) : base(message, innerException){}
	}
	public class EVariantArrayInvalidDim : EVariantArrayError {
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class EVariantArrayInvalidDimClass : EVariantArrayError.EVariantArrayErrorClass {
			static public EVariantArrayInvalidDim.EVariantArrayInvalidDimClass Instance9;
			public EVariantArrayInvalidDimClass() : base() {
				FInstanceTypeHandle = typeof(EVariantArrayInvalidDim).TypeHandle;
				FClassParent = EVariantArrayError.EVariantArrayErrorClass.Instance;
			}
			static EVariantArrayInvalidDimClass() {
				Instance9 = new EVariantArrayInvalidDim.EVariantArrayInvalidDimClass();
				RuntimeHelpers.RunClassConstructor(typeof(EVariantArrayInvalidDim).TypeHandle);
			}
			public override object CreateInstance() {
				return new EVariantArrayInvalidDim();
			}
			public override object CreateInstance(string message) {
				return new EVariantArrayInvalidDim(message);
			}
			public override object CreateInstance(string message, Exception innerException) {
				return new EVariantArrayInvalidDim(message, innerException);
			}
		}
		static EVariantArrayInvalidDim() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
		}
		public EVariantArrayInvalidDim() {}
		public EVariantArrayInvalidDim(string message) : base(message) {}
		public EVariantArrayInvalidDim(string message, Exception innerException) : base(message, innerException){}
	}
	public class EVariantTooManyCustomTypes : EVariantError {
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class EVariantTooManyCustomTypesClass : EVariantError.VariantErrorMetaclass {
			static public EVariantTooManyCustomTypes.EVariantTooManyCustomTypesClass Instance;
			public EVariantTooManyCustomTypesClass() : base() {
				FInstanceTypeHandle = typeof(EVariantTooManyCustomTypes).TypeHandle;
				FClassParent = EVariantError.VariantErrorMetaclass.VariantErrorInstance;
			}
			static EVariantTooManyCustomTypesClass() {
				Instance = new EVariantTooManyCustomTypes.EVariantTooManyCustomTypesClass();
				RuntimeHelpers.RunClassConstructor(typeof(EVariantTooManyCustomTypes).TypeHandle);
			}
			public override object CreateInstance() {
				return new EVariantTooManyCustomTypes();
			}
			public override object CreateInstance(string message) {
				return new EVariantTooManyCustomTypes(message);
			}
			public override object CreateInstance(string message, Exception innerException) {
				return new EVariantTooManyCustomTypes(message, innerException);
			}
		}
		static EVariantTooManyCustomTypes() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
		}
		public EVariantTooManyCustomTypes() {}
		public EVariantTooManyCustomTypes(string message) : base(message) {}
		public EVariantTooManyCustomTypes(string message, Exception innerException) : base(message, innerException){}
	}
}
/// <summary>
/// A one-byte struct with no instance data, used only to hold the static Relationships table.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, Size=1)]
internal struct VariantRelationshipTable {
	internal static Borland.Vcl.Variants.TVariantRelationship[] Relationships;
	/// <summary>
	/// Runs the Variants unit's initialization before filling the table. Position 0 holds
	/// vrNotEqual and position 1 holds vrEqual, so an index of 0 or 1 selects the relationship
	/// directly.
	/// </summary>
	static VariantRelationshipTable() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
		Relationships = (new Borland.Vcl.Variants.TVariantRelationship[]{Borland.Vcl.Variants.TVariantRelationship.vrNotEqual, Borland.Vcl.Variants.TVariantRelationship.vrEqual});
	}
}
