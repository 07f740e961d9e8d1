using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
	public class EComponentError : Exception
	{
		[CLSCompliant(false), ComVisible(false)]
		public class fc : ClassReference
		{
			public static fc bfn;
			public fc() { FInstanceTypeHandle = typeof(EComponentError).TypeHandle; }
			static fc()
			{
				bfn = new fc();
				RuntimeHelpers.RunClassConstructor(typeof(EComponentError).TypeHandle);
			}
			public virtual object CreateInstance(string message) { return new EComponentError(message); }
		}

		public static Exception CreateFmt(fc Self, [In] string Msg, [In] params object[] Args)
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args);
		}

		static EComponentError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
		public EComponentError() { }
		public EComponentError(string message) : base(message) { }
		public EComponentError(string message, Exception innerException) : base(message, innerException) { }
	}
}
