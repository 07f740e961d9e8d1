using System;

namespace Studio
{
    // C# needs a Main; the program itself starts in Studio.Unit.Studio().
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Unit.Studio();
        }
    }
}
