using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DALMEMEX.Library;

namespace DALMEMEX.Controls.TaskPane
{
	/// <summary>
    /// Represents the visual state of an <see cref="XPTaskPaneGroup"/>.
	/// </summary>
    public enum GroupState
    {
        /// <summary>
        /// The group is in its visually extended state.
        /// </summary>
        Expanded,
        /// <summary>
        /// The group is in its visually collapsed state.
        /// </summary>
        Collapsed
    }

    /// <summary>
    /// Signature for handlers that are told about a change in a group's GroupState.
    /// </summary>
    public delegate void GroupStateChangedEventHandler(object sender, GroupEventArgs e);
}
