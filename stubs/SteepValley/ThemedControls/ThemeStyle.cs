// Stand-in for SteepValley.Windows.Forms.ThemedControls.ThemeStyle (not in the tree): the desktop
// colour themes the themed controls know.
namespace SteepValley.Windows.Forms.ThemedControls
{
    public enum ThemeStyle { WindowsXP, Luna, OliveGreen, Royale, Aqua }
}
