/*
 * Declares an error class derived from EPropertyError, together with a nested metaclass. The
 * metaclass keeps a single Instance, records EPropertyError's metaclass as its class parent, and
 * builds instances through three CreateInstance overloads that match the three constructors.
 */
namespace Borland.Vcl.TypInfo {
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
	public class EEnumerationError : EPropertyError {
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class EEnumerationErrorClass : EPropertyError.EPropertyErrorClass {
			static public EEnumerationError.EEnumerationErrorClass Instance;
			public EEnumerationErrorClass() : base() {
				FInstanceTypeHandle = typeof(EEnumerationError).TypeHandle;
				FClassParent = EPropertyError.EPropertyErrorClass.EPropertyErrorMeta;
			}
			static EEnumerationErrorClass() {
				Instance = new EEnumerationError.EEnumerationErrorClass();
				RuntimeHelpers.RunClassConstructor(typeof(EEnumerationError).TypeHandle);
			}
			public override object CreateInstance() {
				return new EEnumerationError();
			}
			public override object CreateInstance(string message) {
				return new EEnumerationError(message);
			}
			public override object CreateInstance(string message, Exception innerException) {
				return new EEnumerationError(message, innerException);
			}
		}
		/// <summary>
		/// Runs the TypInfo unit's static initialization before the error type is first used.
		/// </summary>
		static EEnumerationError() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.TypInfo.Unit).TypeHandle);
		}
		public EEnumerationError() {}
		public EEnumerationError(string message) : base(message) {}
		public EEnumerationError(string message, Exception innerException) : base(message, innerException){}
	}
}
