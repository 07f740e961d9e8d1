// Stand-in for SteepValley.Windows.Forms.ThemedControls.ThemeListener (not in the tree), which
// reports desktop theme changes. The stand-in reads no desktop theme (the themed controls always
// report Luna), so ThemeChanged is never raised.
using System.Windows.Forms;

namespace SteepValley.Windows.Forms.ThemedControls
{
    public class ThemeListener
    {
        public delegate void ThemeChangedEventHandler(object sender, ThemeChangedEventArgs e);

        public event ThemeChangedEventHandler ThemeChanged;

        public ThemeListener(Control control, bool listen) { }
    }
}
