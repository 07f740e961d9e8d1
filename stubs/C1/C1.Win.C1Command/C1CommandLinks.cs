// Stand-in for C1.Win.C1Command.C1CommandLinks: the links of a toolbar or menu, and the
// ToolStrip items that show them (each item follows later changes of its link and command; on a
// toolbar a menu with a Click of its own is a split button: the button clicks, the arrow drops down).
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public class C1CommandLinks : Collection<C1CommandLink>
	{
		internal event EventHandler Changed;

		protected override void InsertItem(int index, C1CommandLink item)
		{
			base.InsertItem(index, item);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		internal void Fill(ToolStripItemCollection items, bool inMenu, ButtonLookFlags look, int minButtonSize = 0, bool horizontal = true)
		{
			Release(items);
			items.Clear();
			foreach (C1CommandLink link in this)
			{
				C1Command command = link.Command;
				C1CommandMenu menu = command as C1CommandMenu;
				ToolStripItem item;
				if (!inMenu && command is C1CommandControl control && control.Control != null)
					item = new ToolStripControlHost(control.Control);
				else if (menu != null && menu.CommandLinks.Count > 0)
				{
					ToolStripDropDownItem dropDown = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : menu.HasClick ? new ToolStripSplitButton() : new ToolStripDropDownButton();
					if (dropDown is ToolStripSplitButton split)
						split.ButtonClick += (s, e) => command.PerformClick();
					menu.CommandLinks.Fill(dropDown.DropDownItems, true, ButtonLookFlags.TextAndImage);
					dropDown.DropDownOpening += (s, e) => { menu.OnDropDown(); menu.CommandLinks.Fill(dropDown.DropDownItems, true, ButtonLookFlags.TextAndImage); };
					item = dropDown;
				}
				else
				{
					item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
					item.Click += (s, e) => { if (menu != null) menu.OnDropDown(); else command.PerformClick(); };
				}
				if (!horizontal)
					item.TextImageRelation = TextImageRelation.ImageAboveText;
				ToolStripSeparator separator = new ToolStripSeparator();
				EventHandler apply = (s, e) => Apply(item, separator, link, look);
				apply(null, EventArgs.Empty);
				link.Changed += apply;
				item.Tag = (Action)(() => link.Changed -= apply);
				if (minButtonSize > 0)
				{
					Size size = item.GetPreferredSize(Size.Empty);
					item.AutoSize = false;
					item.Size = horizontal ? new Size(Math.Max(size.Width, minButtonSize), size.Height) : new Size(size.Width, Math.Max(size.Height, minButtonSize));
				}
				items.Add(separator);
				items.Add(item);
			}
		}

		static void Release(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				(item.Tag as Action)?.Invoke();
				if (item is ToolStripDropDownItem dropDown && dropDown.HasDropDownItems)
					Release(dropDown.DropDownItems);
			}
		}

		static void Apply(ToolStripItem item, ToolStripSeparator separator, C1CommandLink link, ButtonLookFlags look)
		{
			C1Command command = link.Command;
			separator.Visible = link.Delimiter && link.Visible;
			item.Visible = link.Visible;
			item.Enabled = command.Enabled;
			item.ToolTipText = link.ToolTipText;
			if (item is ToolStripControlHost)
				return;
			item.Text = link.Text;
			item.Image = command.Image;
			item.DisplayStyle = look == ButtonLookFlags.Text ? ToolStripItemDisplayStyle.Text : look == ButtonLookFlags.Image ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
			if (item is ToolStripButton button)
				button.Checked = command.Checked || command.Pressed;
			else if (item is ToolStripMenuItem menuItem)
			{
				menuItem.Checked = command.Checked || command.Pressed;
				menuItem.ShortcutKeys = (Keys)command.Shortcut;
			}
		}
	}
}
