using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DALMEMEX.Components.Extenders;
using DALMEMEX.Controls.TaskPane;
using Xunit;
using Docking = DALMEMEX.Controls.Docking;

namespace Tests.Dalmemex
{
	public class TaskPaneTests
	{
		class Tabs : Docking.TabControl
		{
			public void Press(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
		}

		class ClickableGroup : XPTaskPaneGroup
		{
			public void Click(int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 20, y, 0)); }
		}

		class Item : MenuItem
		{
			public Item(string text) : base(text) { OwnerDraw = true; }
			public int Width(Graphics g) { var e = new MeasureItemEventArgs(g, 0); OnMeasureItem(e); return e.ItemWidth; }
			public void Draw(Graphics g) { OnDrawItem(new DrawItemEventArgs(g, SystemFonts.MenuFont, new Rectangle(0, 0, 150, 22), 0, DrawItemState.Selected)); }
		}

		static T Group<T>(XPTaskPane pane, string name, int top, int height) where T : XPTaskPaneGroup, new()
		{
			var g = new T { Name = name, Bounds = new Rectangle(8, top, 160, height) };
			pane.Controls.Add(g);
			return g;
		}

		[Fact]
		public void CollapsingAGroupMovesOnlyTheGroupsBelowIt()
		{
			using (var pane = new XPTaskPane())
			{
				XPTaskPaneGroup above = Group<XPTaskPaneGroup>(pane, "above", 0, 40), below = Group<XPTaskPaneGroup>(pane, "below", 140, 60);
				ClickableGroup middle = Group<ClickableGroup>(pane, "middle", 50, 80);
				int raised = 0;
				middle.GroupStateChanged += (s, e) => { Assert.Same(middle, e.Group); raised++; };
				middle.Click(10);
				Assert.Equal(GroupState.Collapsed, middle.State);
				Assert.Equal(25, middle.Height);
				Assert.Equal(85, below.Top);
				Assert.Equal(0, above.Top);
				middle.Click(10);
				middle.Click(40);
				Assert.Equal(80, middle.Height);
				Assert.Equal(140, below.Top);
				Assert.Equal(2, raised);
			}
		}

		[Fact]
		public void DockingTabControlSwitchesPages()
		{
			using (var tabs = new Tabs { Size = new Size(300, 200), PositionTop = true })
			{
				var pages = new[] { new Docking.TabPage { Title = "One" }, new Docking.TabPage { Title = "Two" } };
				tabs.TabPages.AddRange(pages);
				object focused = null;
				tabs.PageGotFocus += (s, e) => focused = s;
				Assert.Same(pages[0], tabs.SelectedTab);
				tabs.SelectedTab = pages[1];
				Assert.Equal(1, tabs.SelectedIndex);
				Assert.True(pages[1].Visible);
				Assert.False(pages[0].Visible);
				Assert.Same(pages[1], focused);
				Assert.Equal(new Rectangle(0, 24, 300, 176), pages[1].Bounds);
				tabs.Press(8, 12);
				Assert.Same(pages[0], tabs.SelectedTab);
				tabs.TabPages.RemoveAt(0);
				Assert.Same(pages[1], tabs.SelectedTab);
			}
		}

		[Fact]
		public void ExtenderMeasuresItemsWithImagesWiderAndDrawsChecks()
		{
			using (var container = new Container())
			using (var bmp = new Bitmap(200, 30))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				var extender = new MenuImageExtender(container);
				Item with = new Item("&Open"), without = new Item("&Open") { Checked = true };
				extender.SetImage(with, new Bitmap(16, 16));
				extender.SetImage(without, null);
				Assert.True(with.Width(g) > without.Width(g));
				without.Draw(g);
				with.Draw(g);
			}
		}
	}
}
