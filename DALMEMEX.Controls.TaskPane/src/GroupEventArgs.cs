using System;

namespace DALMEMEX.Controls.TaskPane
{
    /// <summary>
    /// Data of <see cref="XPTaskPaneGroup.GroupStateChanged"/>: the group whose state changed.
    /// </summary>
    public class GroupEventArgs : EventArgs
    {
        XPTaskPaneGroup group;

        public GroupEventArgs(XPTaskPaneGroup group)
        {
            this.group = group;
        }

        public XPTaskPaneGroup Group
        {
            get { return group; }
        }
    }
}
