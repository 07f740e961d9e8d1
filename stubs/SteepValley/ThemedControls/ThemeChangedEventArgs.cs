// Stand-in for SteepValley.Windows.Forms.ThemedControls.ThemeChangedEventArgs (not in the tree).
using System;

namespace SteepValley.Windows.Forms.ThemedControls
{
    public class ThemeChangedEventArgs : EventArgs
    {
        public ThemeChangedEventArgs(ThemeStyle theme) { Theme = theme; }

        public ThemeStyle Theme { get; }
    }
}
