// Stand-in for the colour and font settings (ThemeFormat) of the SteepValley themed controls (not
// in the tree).
using System.Drawing;

namespace SteepValley.Windows.Forms.ThemedControls
{
    public class ThemeFormat
    {
        public Color BodyColor = SystemColors.Window, TopBodyColor = SystemColors.Window, BottomBodyColor = SystemColors.Window;
        public Color HeaderColor = SystemColors.ActiveCaption, HeaderTextColor = SystemColors.ActiveCaptionText, FooterColor = SystemColors.ActiveCaption;
        public Font HeaderTextFont = new Font(FontFamily.GenericSansSerif, 8.25F, FontStyle.Bold);
    }
}
