// Stand-in for the operating system's task scheduler (a host this machine lacks): a task is recorded as
// "<name>.job" in the "Scheduled Tasks" folder of the application data, with its program, arguments,
// first run and frequency, one "Key=value" line each; Folder is where they are shown. Nothing runs them.
using System;
using System.IO;

namespace TaskScheduler
{
    public static class ScheduledTasks
    {
        public static string Folder
        {
            get { return Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Scheduled Tasks")).FullName; }
        }

        public static void Add(string name, string program, string arguments, DateTime start, string frequency)
        {
            File.WriteAllLines(Path.Combine(Folder, name + ".job"), new string[] {
                "Program=" + program, "Arguments=" + arguments, "Start=" + start.ToString("s"), "Frequency=" + frequency });
        }
    }
}
