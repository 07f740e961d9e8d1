// Stand-in for the operating system's task scheduler (a host this machine lacks): a task is recorded as
// "<name>.job" in the "Scheduled Tasks" folder of the application data, with its program, arguments,
// first run and frequency, one "Key=value" line each. Nothing runs it.
using System;
using System.IO;

namespace TaskScheduler
{
    public static class ScheduledTasks
    {
        public static void Add(string name, string program, string arguments, DateTime start, string frequency)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Scheduled Tasks");
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, name + ".job"), new string[] {
                "Program=" + program, "Arguments=" + arguments, "Start=" + start.ToString("s"), "Frequency=" + frequency });
        }
    }
}
