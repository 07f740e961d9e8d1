using System;

namespace Borland.Delphi.System
{
	public class TUnitNameAttribute : Attribute { }
}
