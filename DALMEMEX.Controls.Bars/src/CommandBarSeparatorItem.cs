using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// A separator line between the items of a bar or menu.
	/// </summary>
	public class CommandBarSeparatorItem : CommandBarItem
	{
		public CommandBarSeparatorItem() {}

		public override void OnBoundsChanged() {}
		public override void OnContainerChanged() {}
		public override void ProcessMouseDown(CommandBar parent, MouseEventArgs e) {}
		public override void ProcessMouseMove(CommandBar parent, MouseEventArgs e) {}
		public override void ProcessMouseUp(CommandBar parent, MouseEventArgs e) {}

		public override void Draw(CommandBar parent, Graphics g, DrawItemState state, Rectangle rect)
		{
			parent.Renderer.DrawSeparatorItem(this, parent, g, rect);
		}

		public override void DrawMenu(CommandContextMenu parent, Graphics g, DrawItemState state, Rectangle rect)
		{
			parent.Renderer.DrawMenuSeparatorItem(this, parent, g, rect);
		}

		public override Size CalculateSize(CommandBar parent, Graphics g)
		{
			return parent.Vertical ? new Size(6, 6 + PadVertical) : new Size(6 + PadHorizontal, 6);
		}

		public override Size CalculateSizeMenu(CommandContextMenu parent, Graphics g)
		{
			return new Size(6, 3);
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Enabled { get { return false; } set {} }

		[Browsable(false)]
		public override bool MenuSelectable { get { return false; } }
	}
}
