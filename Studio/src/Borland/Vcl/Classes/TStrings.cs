using System.IO;
using System.Text;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
	/// <summary>
	/// A list of strings: the text forms (Text, CommaText, Name=Value) over the storage a descendant supplies.
	/// </summary>
	public abstract class TStrings
	{
		public abstract int Count { get; }
		public abstract string get_Strings(int Index);
		public abstract void Put(int Index, string S);
		public abstract int Add(string S);
		public abstract void Delete(int Index);
		public abstract void Clear();
		public virtual void BeginUpdate() { }
		public virtual void EndUpdate() { }

		public virtual int CompareStrings(string S1, string S2)
		{
			return string.Compare(S1, S2, System.StringComparison.CurrentCultureIgnoreCase);
		}

		public virtual int IndexOf(string S)
		{
			for (int i = 0; i < Count; i++)
				if (CompareStrings(get_Strings(i), S) == 0) return i;
			return -1;
		}

		public int IndexOfName(string Name)
		{
			for (int i = 0; i < Count; i++)
			{
				string s = get_Strings(i);
				int p = s.IndexOf('=');
				if (p >= 0 && CompareStrings(s.Substring(0, p), Name) == 0) return i;
			}
			return -1;
		}

		/// <summary>Sets Name=Value; an empty Value removes the entry.</summary>
		public void set_Values(string Name, string Value)
		{
			int i = IndexOfName(Name);
			if (Value != "")
			{
				if (i < 0) Add(Name + "=" + Value);
				else Put(i, Name + "=" + Value);
			}
			else if (i >= 0) Delete(i);
		}

		public string Text
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < Count; i++) sb.Append(get_Strings(i)).Append("\r\n");
				return sb.ToString();
			}
			set
			{
				BeginUpdate();
				try
				{
					Clear();
					int p = 0, len = value == null ? 0 : value.Length;
					while (p < len)
					{
						int start = p;
						while (p < len && value[p] != '\r' && value[p] != '\n') p++;
						Add(value.Substring(start, p - start));
						if (p < len && value[p] == '\r') p++;
						if (p < len && value[p] == '\n') p++;
					}
				}
				finally { EndUpdate(); }
			}
		}

		/// <summary>Items separated by commas; items holding spaces, commas or quotes are double-quoted.</summary>
		public string CommaText
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < Count; i++)
				{
					string s = get_Strings(i);
					if (i > 0) sb.Append(',');
					bool quote = s.Length == 0;
					foreach (char c in s) if (c <= ' ' || c == ',' || c == '"') quote = true;
					sb.Append(quote ? "\"" + s.Replace("\"", "\"\"") + "\"" : s);
				}
				return sb.ToString();
			}
			set
			{
				BeginUpdate();
				try
				{
					Clear();
					string v = value ?? "";
					int p = 0, len = v.Length;
					while (p < len && v[p] <= ' ') p++;
					while (p < len)
					{
						StringBuilder item = new StringBuilder();
						if (v[p] == '"')
						{
							p++;
							while (p < len)
							{
								if (v[p] == '"')
								{
									if (p + 1 < len && v[p + 1] == '"') { item.Append('"'); p += 2; continue; }
									p++;
									break;
								}
								item.Append(v[p++]);
							}
						}
						else
							while (p < len && v[p] > ' ' && v[p] != ',') item.Append(v[p++]);
						Add(item.ToString());
						while (p < len && v[p] <= ' ') p++;
						if (p < len && v[p] == ',')
						{
							if (p + 1 == len) Add("");
							do p++; while (p < len && v[p] <= ' ');
						}
					}
				}
				finally { EndUpdate(); }
			}
		}

		public void SaveToFile(string FileName)
		{
			File.WriteAllText(Borland.Vcl.SysUtils.Unit.NativePath(FileName), Text, Borland.Delphi.System.Unit.AnsiEncoding);
		}

		public void Free() { TObjectHelper.Free(this); }
	}
}
