using System.Runtime.CompilerServices;

namespace Borland.Vcl.Types
{
	/// <summary>The Types unit (TRect, TPoint, TSize); its static constructor runs the System unit's.</summary>
	public class Unit
	{
		static Unit() { RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle); }
	}
}
