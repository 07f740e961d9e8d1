/*
 * Declares the callback interfaces and delegate types that the runtime support unit keeps in its
 * static hooks. These cover a pre-free notification, method lookup by class and name, class-name
 * callbacks and finalize callbacks.
 */
using global::System;
using Borland.Delphi.System;

namespace Borland.Delphi
{
	public interface IFreeNotify
	{
		void BeforeFree();
	}
	public interface IProxySystemSupport
	{
		bool GetMethodAddress([TAliasType(typeof(TClass))] ClassReference AClass, [global::System.Runtime.InteropServices.In] string AName, out global::System.Reflection.MemberInfo ACode);
	}
	public delegate void TVCLFreeNotify(object AInstance);
	public delegate string TVCLGetClassName(global::System.Type AType, string ASuggestedName);
	public delegate void _FinalizeHandler();
}
