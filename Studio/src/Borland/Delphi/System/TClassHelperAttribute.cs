using System;

namespace Borland.Delphi.System
{
	public class TClassHelperAttribute : Attribute { }
}
