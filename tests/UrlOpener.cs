using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Tests
{
	/// <summary>A fake xdg-open first on PATH, which writes each address it is handed to a log.</summary>
	sealed class UrlOpener : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "xdg-" + Guid.NewGuid().ToString("N")), path = Environment.GetEnvironmentVariable("PATH");
		string Log => Path.Combine(dir, "url.txt");

		public UrlOpener()
		{
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + Log + "'\n");
			Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
			Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
		}

		/// <summary>The addresses handed on so far, once there are count of them (or after 5 s).</summary>
		public string[] Opened(int count)
		{
			for (int i = 0; i < 50 && (!File.Exists(Log) || File.ReadAllLines(Log).Length < count); i++) Thread.Sleep(100);
			return File.Exists(Log) ? File.ReadAllLines(Log) : new string[0];
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("PATH", path);
			Directory.Delete(dir, true);
		}
	}
}
