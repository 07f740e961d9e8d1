using System;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests.Delphi
{
	public class UninstallSurveyTests
	{
		[Fact]
		public void MainHandsTheSurveyPageToTheUrlOpener()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT) return;
			string dir = Path.Combine(Path.GetTempPath(), "xdg-" + Guid.NewGuid().ToString("N")), log = Path.Combine(dir, "url.txt");
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + log + "'\n");
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			try
			{
				Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
				UninstallSurvey.Units.UninstallSurvey.Main();
				for (int i = 0; i < 50 && !File.Exists(log); i++) Thread.Sleep(100);
				Assert.Equal("http://www.survey-vendor.example/uninstall-survey/", File.ReadAllText(log).Trim());
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
				Directory.Delete(dir, true);
			}
		}
	}
}
