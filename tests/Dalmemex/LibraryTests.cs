using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using DALMEMEX.Controls.Bars;
using DALMEMEX.Library;
using Microsoft.Win32;
using Xunit;

namespace Tests.Dalmemex
{
	public class LibraryTests
	{
		[LicenseProvider(typeof(DalmeMexLicenseProvider))]
		class Licensed {}

		[Fact]
		public void ValidateGrantsEvaluationLicenceWhichPause2KSlowsDown()
		{
			License license = LicenseManager.Validate(typeof(Licensed), new Licensed());
			Assert.NotNull(license);
			Stopwatch sw = Stopwatch.StartNew();
			Utility.Pause2K(license);
			Assert.True(sw.ElapsedMilliseconds >= 1900);
		}

		[Fact]
		public void SettingsRoundTripThroughRegistry()
		{
			string path = "Software\\DalmemexTests" + Guid.NewGuid().ToString("N");
			try
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
					Settings.Save(new BarSerializeInfo { Dock = DockLocation.Left, IsFloating = true, FloatingLocation = new Point(-5, 70), RowNumber = 3 }, key);
				BarSerializeInfo back = new BarSerializeInfo();
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
					Settings.Read(back, key);
				Assert.Equal(DockLocation.Left, back.Dock);
				Assert.True(back.IsFloating);
				Assert.Equal(new Point(-5, 70), back.FloatingLocation);
				Assert.Equal(3, back.RowNumber);
			}
			finally { Registry.CurrentUser.DeleteSubKeyTree(path, false); }
		}

		[Fact]
		public void ColorTablesAnswerEveryTableColor()
		{
			foreach (IColorTable table in new[] { ColorTables.Dynamic, ColorTables.Classic, ColorTables.XPOlive })
				Assert.Equal(Enum.GetValues(typeof(TableColor)).Length, table.Colors.Count);
			Assert.Equal(SystemColors.Highlight.ToArgb(), ColorTables.Dynamic.Colors[TableColor.Highlight].ToArgb());
		}
	}
}
