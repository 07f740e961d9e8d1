using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Borland.Delphi.System;

namespace Borland.Vcl.IniFiles
{
	/// <summary>
	/// An INI file ("[Section]" lines and "Name=Value" lines), read when created and written back on
	/// every change, as the Windows profile functions do. Section and key names ignore case; values
	/// are trimmed and lose one pair of surrounding quotes.
	/// </summary>
	public class TIniFile
	{
		private readonly string FFileName;
		private readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> FSections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

		public TIniFile(string FileName)
		{
			FFileName = Borland.Vcl.SysUtils.Unit.NativePath(FileName);
			if (!File.Exists(FFileName)) return;
			List<KeyValuePair<string, string>> section = null;
			foreach (string raw in File.ReadAllLines(FFileName, Borland.Delphi.System.Unit.AnsiEncoding))
			{
				string line = raw.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
					section = GetSection(line.Substring(1, line.Length - 2).Trim(), true);
				else if (section != null && line.IndexOf('=') > 0 && !line.StartsWith(";"))
				{
					int eq = line.IndexOf('=');
					string value = line.Substring(eq + 1).Trim();
					if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
						value = value.Substring(1, value.Length - 2);
					section.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), value));
				}
			}
		}

		private List<KeyValuePair<string, string>> GetSection(string Section, bool Create)
		{
			foreach (var s in FSections)
				if (string.Equals(s.Key, Section, StringComparison.OrdinalIgnoreCase)) return s.Value;
			if (!Create) return null;
			var added = new List<KeyValuePair<string, string>>();
			FSections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(Section, added));
			return added;
		}

		public string ReadString(string Section, string Ident, string Default)
		{
			var section = GetSection(Section, false);
			if (section != null)
				foreach (var kv in section)
					if (string.Equals(kv.Key, Ident, StringComparison.OrdinalIgnoreCase)) return kv.Value;
			return Default;
		}

		private int ReadInteger(string Section, string Ident, int Default)
		{
			return Borland.Vcl.SysUtils.Unit.StrToIntDef(ReadString(Section, Ident, ""), Default);
		}

		public bool ReadBool(string Section, string Ident, bool Default)
		{
			return ReadInteger(Section, Ident, Default ? 1 : 0) != 0;
		}

		public void WriteString(string Section, string Ident, string Value)
		{
			var section = GetSection(Section, true);
			int i = section.FindIndex(kv => string.Equals(kv.Key, Ident, StringComparison.OrdinalIgnoreCase));
			if (i >= 0) section[i] = new KeyValuePair<string, string>(section[i].Key, Value);
			else section.Add(new KeyValuePair<string, string>(Ident, Value));
			UpdateFile();
		}

		public void UpdateFile()
		{
			StringBuilder sb = new StringBuilder();
			foreach (var s in FSections)
			{
				sb.Append('[').Append(s.Key).Append("]\r\n");
				foreach (var kv in s.Value) sb.Append(kv.Key).Append('=').Append(kv.Value).Append("\r\n");
				sb.Append("\r\n");
			}
			try
			{
				File.WriteAllText(FFileName, sb.ToString(), Borland.Delphi.System.Unit.AnsiEncoding);
			}
			catch (Exception e)
			{
				throw new EIniFileException(Borland.Vcl.SysUtils.Unit.Format(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SIniFileWriteError"), FFileName), e);
			}
		}
	}
}
