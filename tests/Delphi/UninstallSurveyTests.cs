using System;
using System.Linq;
using Xunit;

namespace Tests.Delphi
{
	public class UninstallSurveyTests
	{
		[Fact]
		public void MainHandsTheSurveyPageToTheUrlOpener()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT) return;
			using (UrlOpener opener = new UrlOpener())
			{
				UninstallSurvey.Units.UninstallSurvey.Main();
				Assert.Equal("http://www.survey-vendor.example/uninstall-survey/", opener.Opened(1).Single());
			}
		}
	}
}
