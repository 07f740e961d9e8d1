// Stand-in for C1.Win.C1Command.C1ContextMenu: its links as a ContextMenuStrip to give a control.
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public class C1ContextMenu : C1CommandMenu
	{
		ContextMenuStrip strip;

		public ContextMenuStrip ContextMenuStrip
		{
			get
			{
				if (strip == null)
				{
					strip = new ContextMenuStrip();
					strip.Opening += (s, e) => { OnDropDown(); CommandLinks.Fill(strip.Items, true, ButtonLookFlags.TextAndImage); e.Cancel = CommandLinks.Count == 0; };
				}
				return strip;
			}
		}
	}
}
