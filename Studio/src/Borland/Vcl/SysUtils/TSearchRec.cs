namespace Borland.Vcl.SysUtils
{
	/// <summary>The current match of FindFirst/FindNext and the state of the search.</summary>
	public struct TSearchRec
	{
		public string Name;
		public long Size;
		public int Attr;
		public int ExcludeAttr;
		internal string[] FEntries;
		internal int FIndex;
	}
}
