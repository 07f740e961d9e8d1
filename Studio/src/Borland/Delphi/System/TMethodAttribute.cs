using System;

namespace Borland.Delphi.System
{
	public class TMethodAttribute : Attribute { }
}
