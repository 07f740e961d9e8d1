// Stand-in for SteepValley.Windows.Forms.ThemedControls.XPTaskBoxSpecial (not in the tree): the
// highlighted task box, drawn like XPTaskBox.
namespace SteepValley.Windows.Forms.ThemedControls
{
    public class XPTaskBoxSpecial : XPTaskBox
    {
    }
}
