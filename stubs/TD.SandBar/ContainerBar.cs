// Stand-in for TD.SandBar.ContainerBar (not in the tree): a side pane with a toolbar strip along its
// top holding its Items; the ContainerBarClientPanel added to it fills the rest.
using System.Windows.Forms;

namespace TD.SandBar
{
    public class ContainerBar : Panel
    {
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };

        public ContainerBar()
        {
            Items = new ToolbarItemCollection(strip.Items);
            Controls.Add(strip);
        }

        public ToolbarItemCollection Items { get; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Docking lays out the last control first: the strip goes last so it keeps the top.
            if (e.Control != strip) strip.SendToBack();
        }
    }
}
