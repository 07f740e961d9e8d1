// Stand-in for TD.SandBar.ContainerBarClientPanel (not in the tree): the client area of a
// ContainerBar, filling it below its toolbar strip.
using System.Windows.Forms;

namespace TD.SandBar
{
    public class ContainerBarClientPanel : Panel
    {
        public ContainerBarClientPanel() { Dock = DockStyle.Fill; }
    }
}
