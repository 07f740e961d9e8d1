// Stand-in for SteepValley.Windows.Forms.XPCaptionPane (not in the tree): a panel with an XPCaption
// docked along its top that shows the pane's Text.
using System.Windows.Forms;

namespace SteepValley.Windows.Forms
{
    public class XPCaptionPane : Panel
    {
        public XPCaptionPane() { Controls.Add(CaptionControl); }

        public XPCaption CaptionControl { get; } = new XPCaption { Dock = DockStyle.Top, Height = 20 };

        public override string Text { get => CaptionControl.Text; set => CaptionControl.Text = value; }
    }
}
