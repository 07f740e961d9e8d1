/*
 * Declares the exception raised when a method reference would need more than one target. Its
 * nested class-reference object derives from the base method-error one, overrides all three
 * CreateObject overloads to build this type, and links back to the base reference object through
 * FClassParent.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Borland.Delphi.System
{
	public class EMethodMultiError : EMethodError
	{
		static EMethodMultiError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

		#region Class type

		[CLSCompliant(false), ComVisible(false)]
		public class EMethodMultiErrorClassInfo : EMethodError.EMethodErrorClassInfo
		{
			/// <summary>
			/// Like the invoke-error reference, it uses a separate field name, so the inherited
			/// Instance still yields the base reference object.
			/// </summary>
			public static EMethodMultiErrorClassInfo Instance3 = new EMethodMultiErrorClassInfo();

			public EMethodMultiErrorClassInfo() { FInstanceTypeHandle = typeof(EMethodMultiError).TypeHandle; FClassParent = EMethodError.EMethodErrorClassInfo.Instance; }

			static EMethodMultiErrorClassInfo()
			{
				RuntimeHelpers.RunClassConstructor(typeof(EMethodMultiError).TypeHandle);
			}

				public override object CreateObject() { return new EMethodMultiError(); }

				public override object CreateObject(string message) { return new EMethodMultiError(message); }

				public override object CreateObject(string message, Exception innerException) { return new EMethodMultiError(message, innerException); }
		}

		#endregion

		#region Structure functions

		public EMethodMultiError() : base()
		{
		}

		public EMethodMultiError(string message) : base(message)
		{
		}

		public EMethodMultiError(string message, Exception innerException) : base(message, innerException)
		{
		}

		#endregion
	}
}
