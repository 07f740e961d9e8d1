namespace Borland.Delphi.System
{
	/// <summary>A one-byte character of the ANSI code page.</summary>
	public enum AnsiChar : byte { }
}
