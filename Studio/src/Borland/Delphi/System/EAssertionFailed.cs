/*
 * Defines an exception type for failed assertions, with public fields for a short message, a file
 * name and a line number that the constructors leave unset. A nested class-reference type holds
 * one shared Instance, built in its static constructor. Its CreateInstance overloads build the
 * exception through the same three constructor forms, so code holding only the class reference can
 * still create it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace Borland.Delphi.System
{
	#region Class: EAssertionFailed
	/// <summary>
	/// Assertion failed class.
	/// </summary>
	public class EAssertionFailed : Exception
	{
		public String ShortMessage;
		public String Filename;
		public int LineNumber;
		static EAssertionFailed()
		{
			// Forces the static constructor of Unit to run before this exception type is first
			// used.
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public EAssertionFailed() : base() { }
		public EAssertionFailed(String message) : base(message) { }
		public EAssertionFailed(String message, Exception innerException) : base(message, innerException) { }
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class EAssertionFailedClass : ClassReference
		{
			public static EAssertionFailedClass Instance;
			public EAssertionFailedClass() { FInstanceTypeHandle = typeof(EAssertionFailed).TypeHandle; }
			static EAssertionFailedClass()
			{
				Instance = new EAssertionFailedClass();
				RuntimeHelpers.RunClassConstructor(typeof(EAssertionFailed).TypeHandle);
			}
			public virtual object CreateInstance() { return new EAssertionFailed(); }
			public virtual object CreateInstance(String message) { return new EAssertionFailed(message); }
			public virtual object CreateInstance(String message, Exception innerException) { return new EAssertionFailed(message, innerException); }
		}
	}
	#endregion
}
