using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
	public class EComponentError : Exception
	{
		[CLSCompliant(false), ComVisible(false)]
		public class EComponentErrorClass : ClassReference
		{
			public static EComponentErrorClass Instance;
			public EComponentErrorClass() { FInstanceTypeHandle = typeof(EComponentError).TypeHandle; }
			static EComponentErrorClass()
			{
				Instance = new EComponentErrorClass();
				RuntimeHelpers.RunClassConstructor(typeof(EComponentError).TypeHandle);
			}
			public virtual object CreateInstance(string message) { return new EComponentError(message); }
		}

		public static Exception CreateFmt(EComponentErrorClass Self, [In] string Msg, [In] params object[] Args)
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args);
		}

		static EComponentError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
		public EComponentError() { }
		public EComponentError(string message) : base(message) { }
		public EComponentError(string message, Exception innerException) : base(message, innerException) { }
	}
}
