using System;
using System.IO;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.IniFiles;
using Xunit;
using SysUtils = Borland.Vcl.SysUtils.Unit;

namespace Tests.Delphi
{
	public class SysUtilsTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "delphi-rt-" + Guid.NewGuid().ToString("N"));

		public SysUtilsTests() { Directory.CreateDirectory(dir); }
		public void Dispose() { Directory.Delete(dir, true); }

		[Fact]
		public void FormatFollowsDelphiSyntax()
		{
			Assert.Equal("List index out of bounds (7)", SysUtils.Format(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SListIndexError"), 7));
			Assert.Equal("Array of Integer", SysUtils.Format("Array of %s", "Integer"));
			Assert.Equal("[ab   |  42|007|1.50|FF|42 ab|42%]", SysUtils.Format("[%-5s|%4d|%.3d|%.2f|%x|%1:s %0:s|%d%%]", "ab", 42, 7, 1.5, 255));
			Assert.Throws<EConvertError>(() => SysUtils.Format("%d and %d", 1));
			Assert.Equal("1 234", SysUtils.FormatFloat("# ###", 1234));
			Assert.Equal(" 12", SysUtils.FormatFloat("# ###", 12));
		}

		[Fact]
		public void ConversionsAcceptDelphiFormsAndRejectTheRest()
		{
			Assert.Equal(255, SysUtils.StrToInt("$FF"));
			Assert.Equal(-3, SysUtils.StrToIntDef("x", -3));
			Assert.Throws<EConvertError>(() => SysUtils.StrToInt("12a"));
			Assert.True(SysUtils.StrToBool("true", true));
			Assert.True(SysUtils.StrToBool("2", true));
			Assert.False(SysUtils.StrToBool("maybe", false));
			Assert.Throws<EConvertError>(() => SysUtils.StrToBool("maybe", true));
			Assert.Equal("c:\\dir", SysUtils.ExtractFileDir("c:\\dir\\a.ini"));
			Assert.Equal("a.dictionary", SysUtils.ExtractFileName("/x/y\\a.dictionary"));
			Assert.Equal("Studio.exe", SysUtils.ChangeFileExt("Studio", ".exe"));
			Assert.Equal("ab", SysUtils.Trim("\t ab \r\n"));
		}

		[Fact]
		public void DateTimeTextRoundTripsWithTheTrialFormats()
		{
			string sep = SysUtils.DateSeparator, fmt = SysUtils.ShortDateFormat;
			try
			{
				SysUtils.DateSeparator = "/";
				SysUtils.ShortDateFormat = "MM/DD/YY";
				TDateTime d = TDateTime.FromOADate(new DateTime(2026, 3, 9, 14, 5, 7).ToOADate());
				Assert.Equal("03/09/26 14:05:07", SysUtils.DateTimeToStr(d));
				Assert.Equal(d.ToOADate(), SysUtils.StrToDateTime("03/09/26 14:05:07").ToOADate(), 6);
				Assert.Throws<EConvertError>(() => SysUtils.StrToDateTime("13/40/26"));
			}
			finally { SysUtils.DateSeparator = sep; SysUtils.ShortDateFormat = fmt; }
		}

		[Fact]
		public void FindFirstListsMatchingFilesOnly()
		{
			File.WriteAllText(Path.Combine(dir, "a.dictionary"), "");
			File.WriteAllText(Path.Combine(dir, "b.dictionary"), "");
			File.WriteAllText(Path.Combine(dir, "c.txt"), "");
			Directory.CreateDirectory(Path.Combine(dir, "d.dictionary"));
			var names = new System.Collections.Generic.List<string>();
			Borland.Vcl.SysUtils.TSearchRec sr = new Borland.Vcl.SysUtils.TSearchRec();
			if (SysUtils.FindFirst(dir + "\\*.dictionary", 39, ref sr) == 0)
				do names.Add(sr.Name); while (SysUtils.FindNext(ref sr) == 0);
			SysUtils.FindClose(ref sr);
			names.Sort();
			Assert.Equal(new[] { "a.dictionary", "b.dictionary" }, names);
			Assert.NotEqual(0, SysUtils.FindFirst(dir + "\\*.none", 63, ref sr));
		}

		[Fact]
		public void StringListTextFormsSortAndValues()
		{
			TStringList list = new TStringList();
			list.CommaText = "pear, \"big apple\",fig,,\"say \"\"hi\"\"\"";
			Assert.Equal(new[] { "pear", "big apple", "fig", "", "say \"hi\"" }, Items(list));
			Assert.Equal("pear,\"big apple\",fig,\"\",\"say \"\"hi\"\"\"", list.CommaText);
			list.Sort();
			Assert.Equal(new[] { "", "big apple", "fig", "pear", "say \"hi\"" }, Items(list));
			Assert.Equal(2, list.IndexOf("FIG"));
			list.Text = "a=1\r\nb=2\nc";
			list.set_Values("B", "3");
			list.set_Values("a", "");
			Assert.Equal("B=3\r\nc\r\n", list.Text);
			Assert.ThrowsAny<Exception>(() => list.get_Strings(5));
		}

		[Fact]
		public void IniFileWritesThenReadsBack()
		{
			string path = Path.Combine(dir, "Edition.ini");
			File.WriteAllText(path, "[Edition]\r\nEditionName = \"Home\"\r\nWebEdition=0\r\n");
			TIniFile ini = new TIniFile(path);
			Assert.Equal("Home", ini.ReadString("edition", "EDITIONNAME", ""));
			Assert.False(ini.ReadBool("Edition", "WebEdition", true));
			Assert.True(ini.ReadBool("Edition", "Missing", true));
			ini.WriteString("Home", "Serial", "X-1");
			ini.UpdateFile();
			TIniFile again = new TIniFile(path);
			Assert.Equal("X-1", again.ReadString("Home", "Serial", ""));
			Assert.Equal("Home", again.ReadString("Edition", "EditionName", ""));
		}

		[Fact]
		public void StreamsRoundTripThroughMemoryAndFile()
		{
			TMemoryStream mem = new TMemoryStream();
			byte[] data = { 1, 2, 3, 4, 5 };
			mem.Write(data, 0, 5);
			mem.Position = 1;
			byte[] back = new byte[3];
			Assert.Equal(3, mem.Read(ref back, 0, 3));
			Assert.Equal(new byte[] { 2, 3, 4 }, back);
			string path = Path.Combine(dir, "s.bin");
			TFileStream file = new TFileStream(path, 0xFFFF);
			mem.Position = 0;
			file.CopyFrom(mem, 0);
			file.Free();
			TMemoryStream loaded = new TMemoryStream();
			loaded.LoadFromFile(path);
			Assert.Equal(5L, loaded.Size);
			Assert.Equal(data, new ArraySegment<byte>(loaded.Memory, 0, 5));
		}

		private static string[] Items(TStrings s)
		{
			string[] r = new string[s.Count];
			for (int i = 0; i < r.Length; i++) r[i] = s.get_Strings(i);
			return r;
		}
	}
}
