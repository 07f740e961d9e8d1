using System;
using Borland.Vcl.Classes;
using Borland.Vcl.Registry;
using Xunit;

namespace Tests.Delphi
{
	public class RegistryTests : IDisposable
	{
		private readonly string path = "Software\\DelphiRuntimeTests\\" + Guid.NewGuid().ToString("N");

		public void Dispose()
		{
			TRegistry reg = new TRegistry();
			reg.DeleteKey(path);
			reg.Free();
		}

		[Fact]
		public void RegistryWritesReadsAndDeletesKeysAndValues()
		{
			TRegistry reg = new TRegistry();
			Assert.False(reg.KeyExists(path));
			Assert.True(reg.OpenKey(path, true));
			reg.WriteString("Name", "Caf\u00e9");
			reg.WriteInteger("Count", -5);
			reg.WriteBool("On", true);
			reg.CloseKey();

			Assert.True(reg.KeyExists(path));
			Assert.True(reg.OpenKey(path, false));
			Assert.True(reg.ValueExists("Name"));
			Assert.Equal("Caf\u00e9", reg.ReadString("Name"));
			Assert.Equal(-5, reg.ReadInteger("Count"));
			Assert.True(reg.ReadBool("On"));
			Assert.Equal("", reg.ReadString("Missing"));
			Assert.Throws<ERegistryException>(() => reg.ReadInteger("Name"));
			Assert.True(reg.DeleteValue("Count"));
			Assert.False(reg.ValueExists("Count"));
			reg.CloseKey();

			Assert.True(reg.DeleteKey(path));
			Assert.False(reg.KeyExists(path));
			Assert.False(reg.OpenKey(path, false));
		}

		[Fact]
		public void RegIniFileKeepsSectionsAsSubkeys()
		{
			TRegIniFile ini = new TRegIniFile();
			Assert.True(ini.OpenKey(path, true));
			ini.WriteString("Options", "Font", "Arial");
			ini.WriteBool("Options", "Bold", true);
			ini.WriteInteger("Window", "Left", 12);
			TStringList sections = new TStringList();
			ini.ReadSections(sections);
			Assert.Equal("Options,Window", sections.CommaText, true); // Mono's registry keeps key names in lower case
			Assert.True(ini.ReadBool("Options", "Bold", false));
			Assert.Equal(12, ini.ReadInteger("Window", "Left", 0));
			Assert.Equal("none", ini.ReadString("Window", "Top", "none"));
			TStringList values = new TStringList();
			ini.ReadSectionValues("Options", values);
			Assert.Equal("Bold=1\r\nFont=Arial\r\n", values.Text);
			ini.EraseSection("Options");
			ini.ReadSections(sections);
			Assert.Equal("Window", sections.CommaText, true);
			Assert.False(ini.KeyExists("NoSuchKey"));
			ini.Free();
			TRegIniFile machine = new TRegIniFile();
			machine.RootKey = 2147483650u;
			Assert.False(machine.KeyExists("SOFTWARE\\Dalvibex Solutions\\Top Dictionary Studio 2005\\2.0"));
		}
	}
}
