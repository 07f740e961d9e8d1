/*
 * Defines the exception raised for failed value conversions, plus a nested class-reference object
 * whose CreateObject overloads build it with no arguments, with a message, or with a message and
 * inner exception. The static constructors make Unit's type initializer run before this type is
 * used, and this type's initializer run before its class-reference object is used.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Borland.Delphi.System
{
	public class EConvertError : Exception
	{
		static EConvertError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

		#region Class type

		[CLSCompliant(false), ComVisible(false)]
		public class EConvertErrorClassInfo : ClassReference
		{
			public static EConvertErrorClassInfo Instance = new EConvertErrorClassInfo();

			public EConvertErrorClassInfo() { FInstanceTypeHandle = typeof(EConvertError).TypeHandle; }

			static EConvertErrorClassInfo()
			{
				RuntimeHelpers.RunClassConstructor(typeof(EConvertError).TypeHandle);
			}

				public virtual object CreateObject() { return new EConvertError(); }

				public virtual object CreateObject(string message) { return new EConvertError(message); }

				public virtual object CreateObject(string message, Exception innerException) { return new EConvertError(message, innerException); }
		}

		#endregion

		#region Structure functions

		public EConvertError() : base()
		{
		}

		public EConvertError(string message) : base(message)
		{
		}

		public EConvertError(string message, Exception innerException) : base(message, innerException)
		{
		}

		#endregion
	}
}
