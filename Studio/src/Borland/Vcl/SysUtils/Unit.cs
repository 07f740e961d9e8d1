using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi.System;

namespace Borland.Vcl.SysUtils
{
	/// <summary>
	/// The SysUtils unit: file names and searches, text and number conversion, Format, dates. File
	/// routines accept both '\' and '/' as separators.
	/// </summary>
	public class Unit
	{
		public const int faReadOnly = 1, faHidden = 2, faSysFile = 4, faVolumeID = 8, faDirectory = 16, faArchive = 32, faAnyFile = 63;
		public static string DateSeparator, TimeSeparator, ShortDateFormat, LongDateFormat, LongTimeFormat;
		public static char DecimalSeparator, ThousandSeparator;
		public static string[] TrueBoolStrs = { "True" }, FalseBoolStrs = { "False" };
		public static TSysLocale SysLocale;
		public static int Win32Platform;

		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			CultureInfo c = CultureInfo.CurrentCulture;
			DateSeparator = c.DateTimeFormat.DateSeparator;
			TimeSeparator = c.DateTimeFormat.TimeSeparator;
			ShortDateFormat = c.DateTimeFormat.ShortDatePattern;
			LongDateFormat = c.DateTimeFormat.LongDatePattern;
			LongTimeFormat = "hh:nn:ss";
			DecimalSeparator = c.NumberFormat.NumberDecimalSeparator[0];
			ThousandSeparator = c.NumberFormat.NumberGroupSeparator.Length > 0 ? c.NumberFormat.NumberGroupSeparator[0] : ',';
			SysLocale.DefaultLCID = c.LCID;
			SysLocale.PriLangID = c.LCID & 0x3FF;
			SysLocale.SubLangID = c.LCID >> 10;
			Win32Platform = Environment.OSVersion.Platform == PlatformID.Win32NT ? 2 : 0;
		}

		internal static string NativePath(string FileName)
		{
			return Path.DirectorySeparatorChar == '/' ? FileName.Replace('\\', '/') : FileName;
		}

		private static int LastDelimiter(string S, string Delimiters)
		{
			return S.LastIndexOfAny(Delimiters.ToCharArray());
		}

		public static string ExtractFileName(string FileName) { return FileName.Substring(LastDelimiter(FileName, "\\/:") + 1); }

		public static string ExtractFileDir(string FileName)
		{
			int i = LastDelimiter(FileName, "\\/:");
			if (i > 0 && "\\/".IndexOf(FileName[i]) >= 0 && "\\/:".IndexOf(FileName[i - 1]) < 0) i--;
			return FileName.Substring(0, i + 1);
		}

		public static string ExtractFileExt(string FileName)
		{
			int i = LastDelimiter(FileName, ".\\/:");
			return i >= 0 && FileName[i] == '.' ? FileName.Substring(i) : "";
		}

		public static string ChangeFileExt(string FileName, string Extension)
		{
			int i = LastDelimiter(FileName, ".\\/:");
			if (i < 0 || FileName[i] != '.') i = FileName.Length;
			return FileName.Substring(0, i) + Extension;
		}

		public static bool FileExists(string FileName) { return File.Exists(NativePath(FileName)); }

		public static bool DeleteFile(string FileName)
		{
			if (!FileExists(FileName)) return false;
			File.Delete(NativePath(FileName));
			return true;
		}

		public static int CreateGUID(out Guid Guid) { Guid = System.Guid.NewGuid(); return 0; }

		public static bool DirectoryExists(string Directory) { return System.IO.Directory.Exists(NativePath(Directory)); }

		/// <summary>Returns 0 and fills F with the first match, or an error code (2: nothing found).</summary>
		public static int FindFirst(string Path, int Attr, ref TSearchRec F)
		{
			string path = NativePath(Path), dir = System.IO.Path.GetDirectoryName(path);
			if (string.IsNullOrEmpty(dir)) dir = ".";
			F.ExcludeAttr = ~Attr & (faHidden | faSysFile | faVolumeID | faDirectory);
			F.FEntries = System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFileSystemEntries(dir, System.IO.Path.GetFileName(path)) : new string[0];
			F.FIndex = -1;
			return FindNext(ref F) == 0 ? 0 : 2;
		}

		public static int FindNext(ref TSearchRec F)
		{
			while (F.FEntries != null && ++F.FIndex < F.FEntries.Length)
			{
				FileSystemInfo info = System.IO.Directory.Exists(F.FEntries[F.FIndex]) ? (FileSystemInfo)new DirectoryInfo(F.FEntries[F.FIndex]) : new FileInfo(F.FEntries[F.FIndex]);
				int attr = (int)info.Attributes & (faReadOnly | faHidden | faSysFile | faDirectory | faArchive);
				if ((attr & F.ExcludeAttr) != 0) continue;
				F.Name = info.Name;
				F.Attr = attr;
				F.Size = info is FileInfo ? ((FileInfo)info).Length : 0;
				return 0;
			}
			return 18;
		}

		public static void FindClose(ref TSearchRec F) { F.FEntries = null; }

		public static string QuotedStr(string S) { return "'" + S.Replace("'", "''") + "'"; }

		public static string QuotedStr(string S, char Quote) { string q = Quote.ToString(); return q + S.Replace(q, q + q) + q; }

		public static string UpperCase(string S) { return S.ToUpperInvariant(); }

		public static string LowerCase(string S) { return S.ToLowerInvariant(); }

		public static string Trim(string S)
		{
			int b = 0, e = S.Length - 1;
			while (b <= e && S[b] <= ' ') b++;
			while (e >= b && S[e] <= ' ') e--;
			return S.Substring(b, e - b + 1);
		}

		public static bool SameText(string S1, string S2) { return string.Compare(S1, S2, StringComparison.OrdinalIgnoreCase) == 0; }

		public static bool IsValidIdent(string Ident, bool AllowDots)
		{
			if (string.IsNullOrEmpty(Ident) || !(char.IsLetter(Ident[0]) || Ident[0] == '_')) return false;
			for (int i = 1; i < Ident.Length; i++)
			{
				char c = Ident[i];
				if (c == '.' && AllowDots && Ident[i - 1] != '.' && i < Ident.Length - 1) continue;
				if (!(char.IsLetterOrDigit(c) || c == '_')) return false;
			}
			return true;
		}

		public static string IntToStr(int Value) { return Value.ToString(CultureInfo.InvariantCulture); }
		public static string IntToStr(long Value) { return Value.ToString(CultureInfo.InvariantCulture); }
		public static string UIntToStr(uint Value) { return Value.ToString(CultureInfo.InvariantCulture); }
		public static string UIntToStr(ulong Value) { return Value.ToString(CultureInfo.InvariantCulture); }
		public static string FloatToStr(double Value) { return Value.ToString("G15", FormatSettings()); }
		public static string CurrToStr(Currency Value) { return ((decimal)Value).ToString(FormatSettings()); }
		public static string BoolToStr(bool B, bool UseBoolStrs) { return UseBoolStrs ? (B ? TrueBoolStrs[0] : FalseBoolStrs[0]) : (B ? "-1" : "0"); }

		public static int StrToInt(string S)
		{
			int result;
			if (!TryStrToInt(S, out result)) ConvertErrorFmt("Borland.Vcl.SysConst:SInvalidInteger", S);
			return result;
		}

		public static int StrToIntDef(string S, int Default)
		{
			int result;
			return TryStrToInt(S, out result) ? result : Default;
		}

		public static bool TryStrToInt(string S, out int Value)
		{
			long v;
			bool ok = TryStrToInt64(S, out v) && v >= int.MinValue && v <= int.MaxValue;
			Value = ok ? (int)v : 0;
			return ok;
		}

		/// <summary>Decimal, or hexadecimal after '$' or "0x"; leading blanks and a sign are allowed.</summary>
		public static bool TryStrToInt64(string S, out long Value)
		{
			Value = 0;
			string s = (S ?? "").TrimStart(' ');
			bool neg = s.StartsWith("-");
			if (neg || s.StartsWith("+")) s = s.Substring(1);
			ulong u;
			if (!TryParseUnsigned(s, out u) || u > (neg ? 9223372036854775808UL : long.MaxValue)) return false;
			Value = neg ? (long)(0 - u) : (long)u;
			return true;
		}

		public static bool TryStrToLongWord(string S, out uint Value)
		{
			long v;
			bool ok = TryStrToInt64(S, out v) && v >= 0 && v <= uint.MaxValue;
			Value = ok ? (uint)v : 0;
			return ok;
		}

		public static bool TryStrToUInt64(string S, out ulong Value)
		{
			string s = (S ?? "").TrimStart(' ');
			if (s.StartsWith("+")) s = s.Substring(1);
			return TryParseUnsigned(s, out Value);
		}

		private static bool TryParseUnsigned(string S, out ulong Value)
		{
			if (S.StartsWith("$")) return ulong.TryParse(S.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out Value);
			if (S.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) return ulong.TryParse(S.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out Value);
			return ulong.TryParse(S, NumberStyles.None, CultureInfo.InvariantCulture, out Value);
		}

		public static bool TryStrToFloat(string S, out double Value)
		{
			return double.TryParse(S, NumberStyles.Float, FormatSettings(), out Value);
		}

		public static bool TryStrToCurr(string S, out Currency Value)
		{
			decimal d;
			bool ok = decimal.TryParse(S, NumberStyles.Float, FormatSettings(), out d) && d >= -922337203685477.5808m && d <= 922337203685477.5807m;
			Value = ok ? (Currency)d : default(Currency);
			return ok;
		}

		/// <summary>TrueBoolStrs / FalseBoolStrs, ignoring case; with AllowNumbers any whole number (nonzero is true).</summary>
		public static bool TryStrToBool(string S, out bool Value, bool AllowNumbers)
		{
			Value = false;
			foreach (string t in TrueBoolStrs) if (SameText(S, t)) { Value = true; return true; }
			foreach (string f in FalseBoolStrs) if (SameText(S, f)) return true;
			long n;
			if (!AllowNumbers || !TryStrToInt64(S, out n)) return false;
			Value = n != 0;
			return true;
		}

		/// <summary>Numbers count too; an unrecognised text raises EConvertError when RaiseError, else gives false.</summary>
		public static bool StrToBool(string S, bool RaiseError)
		{
			bool result;
			if (!TryStrToBool(S, out result, true) && RaiseError) ConvertErrorFmt("Borland.Vcl.SysConst:SInvalidBoolean", S);
			return result;
		}

		public static TDateTime Now() { return TDateTime.Now(); }

		/// <summary>ShortDateFormat, then the time (LongTimeFormat) when it is not midnight.</summary>
		public static string DateTimeToStr(TDateTime DateTime)
		{
			DateTime d = System.DateTime.FromOADate(DateTime.ToOADate());
			string s = FormatDateTime(ShortDateFormat, d);
			return d.TimeOfDay == TimeSpan.Zero ? s : s + " " + FormatDateTime(LongTimeFormat, d);
		}

		/// <summary>Delphi date format: d dd ddd dddd, m mm mmm mmmm, yy yyyy, h hh, n nn, s ss, z zzz; '/' and ':' are the separators; "..." or '...' are literal.</summary>
		public static string FormatDateTime(string Format, DateTime D)
		{
			StringBuilder sb = new StringBuilder();
			DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
			bool afterHour = false;
			for (int i = 0; i < Format.Length; )
			{
				char c = char.ToLowerInvariant(Format[i]);
				int n = 1;
				while (i + n < Format.Length && char.ToLowerInvariant(Format[i + n]) == c) n++;
				switch (c)
				{
					case 'y': sb.Append(n <= 2 ? (D.Year % 100).ToString("00") : D.Year.ToString("0000")); break;
					case 'm':
						if (afterHour && n <= 2) sb.Append(D.Minute.ToString(n == 1 ? "0" : "00"));
						else sb.Append(n == 1 ? D.Month.ToString() : n == 2 ? D.Month.ToString("00") : n == 3 ? dtf.GetAbbreviatedMonthName(D.Month) : dtf.GetMonthName(D.Month));
						break;
					case 'd': sb.Append(n == 1 ? D.Day.ToString() : n == 2 ? D.Day.ToString("00") : n == 3 ? dtf.GetAbbreviatedDayName(D.DayOfWeek) : dtf.GetDayName(D.DayOfWeek)); break;
					case 'h': sb.Append(D.Hour.ToString(n == 1 ? "0" : "00")); break;
					case 'n': sb.Append(D.Minute.ToString(n == 1 ? "0" : "00")); break;
					case 's': sb.Append(D.Second.ToString(n == 1 ? "0" : "00")); break;
					case 'z': sb.Append(D.Millisecond.ToString(n == 1 ? "0" : "000")); break;
					case '/': sb.Append(DateSeparator, 0, DateSeparator.Length); n = 1; break;
					case ':': sb.Append(TimeSeparator); n = 1; break;
					case '"':
					case '\'':
						int close = Format.IndexOf(Format[i], i + 1);
						if (close < 0) close = Format.Length;
						sb.Append(Format, i + 1, close - i - 1);
						n = close - i + 1;
						break;
					default: sb.Append(Format, i, n); break;
				}
				if (char.IsLetter(c)) afterHour = c == 'h';
				i += n;
			}
			return sb.ToString();
		}

		/// <summary>Date fields in ShortDateFormat's order, split at DateSeparator; then an optional h:n[:s] time with AM/PM.</summary>
		public static TDateTime StrToDateTime(string S)
		{
			string s = Trim(S);
			int space = s.IndexOf(' ');
			string datePart = space < 0 ? s : s.Substring(0, space), timePart = space < 0 ? "" : Trim(s.Substring(space + 1));
			string[] f = datePart.Split(new[] { DateSeparator }, StringSplitOptions.None);
			string order = "";
			foreach (char c in ShortDateFormat.ToLowerInvariant())
				if ((c == 'd' || c == 'm' || c == 'y') && order.IndexOf(c) < 0) order += c;
			int[] v = new int[3];
			bool ok = f.Length == 3 && order.Length == 3;
			for (int i = 0; ok && i < 3; i++) ok = int.TryParse(f[i], NumberStyles.None, CultureInfo.InvariantCulture, out v[i]);
			double result = 0;
			if (ok)
			{
				int y = v[order.IndexOf('y')], m = v[order.IndexOf('m')], d = v[order.IndexOf('d')];
				if (f[order.IndexOf('y')].Length <= 2) y += DateTime.Today.Year / 100 * 100;
				ok = y >= 1 && y <= 9999 && m >= 1 && m <= 12 && d >= 1 && d <= DateTime.DaysInMonth(y, m);
				if (ok) result = new DateTime(y, m, d).ToOADate();
			}
			if (ok && timePart != "")
			{
				bool pm = timePart.EndsWith("PM", StringComparison.OrdinalIgnoreCase), am = timePart.EndsWith("AM", StringComparison.OrdinalIgnoreCase);
				if (pm || am) timePart = Trim(timePart.Substring(0, timePart.Length - 2));
				string[] t = timePart.Split(new[] { TimeSeparator }, StringSplitOptions.None);
				int[] tv = new int[3];
				ok = t.Length >= 2 && t.Length <= 3;
				for (int i = 0; ok && i < t.Length; i++) ok = int.TryParse(t[i], NumberStyles.None, CultureInfo.InvariantCulture, out tv[i]);
				if (ok && (pm || am)) { ok = tv[0] >= 1 && tv[0] <= 12; tv[0] = tv[0] % 12 + (pm ? 12 : 0); }
				ok = ok && tv[0] < 24 && tv[1] < 60 && tv[2] < 60;
				if (ok) result += new TimeSpan(tv[0], tv[1], tv[2]).TotalDays;
			}
			if (!ok) ConvertErrorFmt("Borland.Vcl.SysConst:SInvalidDateTime", S);
			return TDateTime.FromOADate(result);
		}

		public static void FreeAndNil(ref object Obj)
		{
			object temp = Obj;
			Obj = null;
			TObjectHelper.Free(temp);
		}

		public static void RaiseLastOSError()
		{
			int code = Borland.Delphi.System.Unit.GetLastError();
			EOSError error = code != 0
				? new EOSError(Format(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SOSError"), code, new System.ComponentModel.Win32Exception(code).Message))
				: new EOSError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), "Borland.Vcl.SysConst:SUnkOSError"));
			error.ErrorCode = (uint)code;
			throw error;
		}

		/// <summary>Number formatting: '0' and '#' digit places, '.' decimal point, ',' thousands, "E+", quoted text, ';' sections.</summary>
		public static string FormatFloat(string Format, double Value) { return Value.ToString(Format, FormatSettings()); }

		/// <summary>
		/// Delphi Format: %[index:][-][width][.precision]type with d u e f g n m p s x; '*' takes width or
		/// precision from the arguments; %% is a percent sign.
		/// </summary>
		public static string Format(string Format, params object[] Args)
		{
			StringBuilder sb = new StringBuilder();
			NumberFormatInfo nf = FormatSettings();
			int argIndex = 0;
			for (int i = 0; i < Format.Length; i++)
			{
				if (Format[i] != '%') { sb.Append(Format[i]); continue; }
				if (++i < Format.Length && Format[i] == '%') { sb.Append('%'); continue; }
				int width, prec = -1;
				bool left = false;
				int num = ReadFormatNumber(Format, ref i, Args, ref argIndex);
				if (i < Format.Length && Format[i] == ':') { argIndex = num; i++; num = ReadFormatNumber(Format, ref i, Args, ref argIndex); }
				if (i < Format.Length && Format[i] == '-' && num < 0) { left = true; i++; num = ReadFormatNumber(Format, ref i, Args, ref argIndex); }
				width = num;
				if (i < Format.Length && Format[i] == '.') { i++; prec = ReadFormatNumber(Format, ref i, Args, ref argIndex); }
				if (i >= Format.Length || argIndex >= Args.Length) throw new EConvertError("Format '" + Format + "' invalid or incompatible with argument");
				object arg = Args[argIndex++];
				string s;
				switch (char.ToLowerInvariant(Format[i]))
				{
					case 'd':
						s = Convert.ToInt64(arg).ToString(CultureInfo.InvariantCulture);
						if (prec > 0) s = s.StartsWith("-") ? "-" + s.Substring(1).PadLeft(prec, '0') : s.PadLeft(prec, '0');
						break;
					case 'u': s = (arg is int ? (ulong)(uint)(int)arg : Convert.ToUInt64(arg)).ToString(CultureInfo.InvariantCulture); if (prec > 0) s = s.PadLeft(prec, '0'); break;
					case 'x': s = Convert.ToInt64(arg).ToString("X", CultureInfo.InvariantCulture); if (arg is int) s = ((int)arg).ToString("X"); if (prec > 0) s = s.PadLeft(prec, '0'); break;
					case 'e': s = Convert.ToDouble(arg).ToString((prec < 0 ? 15 : prec) > 0 ? "0." + new string('0', (prec < 0 ? 15 : prec) - 1) + "E+000" : "0E+000", nf); break;
					case 'f': s = Convert.ToDouble(arg).ToString("F" + (prec < 0 ? 2 : prec), nf); break;
					case 'g': s = Convert.ToDouble(arg).ToString("G" + (prec < 0 ? 15 : prec), nf); break;
					case 'n': s = Convert.ToDouble(arg).ToString("N" + (prec < 0 ? 2 : prec), nf); break;
					case 'm': s = Convert.ToDouble(arg).ToString("C" + (prec < 0 ? 2 : prec), CultureInfo.CurrentCulture); break;
					case 'p': s = (arg == null ? 0L : (long)RuntimeHelpers.GetHashCode(arg)).ToString("X8"); break;
					case 's':
						s = arg == null ? "" : arg is char ? arg.ToString() : Convert.ToString(arg, CultureInfo.CurrentCulture);
						if (prec >= 0 && prec < s.Length) s = s.Substring(0, prec);
						break;
					default: throw new EConvertError("Format '" + Format + "' invalid or incompatible with argument");
				}
				if (width > s.Length) s = left ? s.PadRight(width) : s.PadLeft(width);
				sb.Append(s);
			}
			return sb.ToString();
		}

		private static int ReadFormatNumber(string Format, ref int i, object[] Args, ref int ArgIndex)
		{
			if (i < Format.Length && Format[i] == '*') { i++; return Convert.ToInt32(Args[ArgIndex++]); }
			int start = i;
			while (i < Format.Length && char.IsDigit(Format[i])) i++;
			return i > start ? int.Parse(Format.Substring(start, i - start), CultureInfo.InvariantCulture) : -1;
		}

		private static NumberFormatInfo FormatSettings()
		{
			NumberFormatInfo nf = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
			nf.NumberDecimalSeparator = nf.CurrencyDecimalSeparator = DecimalSeparator.ToString();
			nf.NumberGroupSeparator = nf.CurrencyGroupSeparator = ThousandSeparator.ToString();
			return nf;
		}

		private static void ConvertErrorFmt(string Key, string S)
		{
			throw new EConvertError(Format(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.SysConst.Unit), Key), S));
		}
	}
}
