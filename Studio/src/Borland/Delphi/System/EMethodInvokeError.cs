/*
 * Declares a base exception for method-reference errors and a subclass for failed invocations.
 * Each one is paired with a nested class-reference object that creates instances of its own
 * exception. The subclass's reference object derives from the base one and overrides every
 * CreateObject overload, so a caller holding the base reference type still gets the derived
 * exception. It also points FClassParent at the base's shared instance. Each static constructor
 * first forces Unit's type initializer, and each reference class forces its exception type's
 * initializer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Borland.Delphi.System
{
	public class EMethodInvokeError : EMethodError
	{
		static EMethodInvokeError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

		#region Class type

		[CLSCompliant(false), ComVisible(false)]
		public class EMethodInvokeErrorClassInfo : EMethodError.EMethodErrorClassInfo
		{
			/// <summary>
			/// Kept under its own name so it does not hide the inherited static field;
			/// EMethodInvokeErrorClassInfo.Instance still resolves to the base field and so to the
			/// base exception's reference object.
			/// </summary>
			public static EMethodInvokeErrorClassInfo Instance2 = new EMethodInvokeErrorClassInfo();

			/// <summary>
			/// The base constructor runs first and sets the handle to EMethodError; this body then
			/// overwrites it with the derived type and links the parent.
			/// </summary>
			public EMethodInvokeErrorClassInfo() { FInstanceTypeHandle = typeof(EMethodInvokeError).TypeHandle; FClassParent = EMethodError.EMethodErrorClassInfo.Instance; }

			static EMethodInvokeErrorClassInfo()
			{
				RuntimeHelpers.RunClassConstructor(typeof(EMethodInvokeError).TypeHandle);
			}

				public override object CreateObject() { return new EMethodInvokeError(); }

				public override object CreateObject(string message) { return new EMethodInvokeError(message); }

				public override object CreateObject(string message, Exception innerException) { return new EMethodInvokeError(message, innerException); }
		}

		#endregion

		#region Structure functions

		public EMethodInvokeError() : base()
		{
		}

		public EMethodInvokeError(string message) : base(message)
		{
		}

		public EMethodInvokeError(string message, Exception innerException) : base(message, innerException)
		{
		}

		#endregion
	}

	public class EMethodError : Exception
	{
		static EMethodError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

		#region Class type

		[CLSCompliant(false), ComVisible(false)]
		public class EMethodErrorClassInfo : ClassReference
		{
			public static EMethodErrorClassInfo Instance = new EMethodErrorClassInfo();

			public EMethodErrorClassInfo() { FInstanceTypeHandle = typeof(EMethodError).TypeHandle; }

			static EMethodErrorClassInfo()
			{
				RuntimeHelpers.RunClassConstructor(typeof(EMethodError).TypeHandle);
			}

				public virtual object CreateObject() { return new EMethodError(); }

				public virtual object CreateObject(string message) { return new EMethodError(message); }

				public virtual object CreateObject(string message, Exception innerException) { return new EMethodError(message, innerException); }
		}

		#endregion

		#region Structure functions

		public EMethodError() : base()
		{
		}

		public EMethodError(string message) : base(message)
		{
		}

		public EMethodError(string message, Exception innerException) : base(message, innerException)
		{
		}

		#endregion
	}
}
