using System;

namespace DALMEMEX.Library
{
	/// <summary>
	/// Marks a type whose names must stay as written.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false)]
	public sealed class DoNotObfuscateAttribute : Attribute
	{
	}
}
