using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DALMEMEX.Controls.Bars;
using Xunit;

namespace Tests.Dalmemex
{
	public class BarsTests
	{
		// A form set up as the manager's designer does: four docks, then bars in the top dock.
		internal static CommandBarManager NewManager(Form form)
		{
			CommandBarManager manager = new CommandBarManager();
			manager.Form = form;
			foreach (DockStyle side in new[] { DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom })
			{
				CommandBarDock dock = new CommandBarDock();
				dock.Manager = manager;
				dock.Dock = side;
				form.Controls.Add(dock);
				dock.SendToBack();
				if (side == DockStyle.Left) manager.LeftDock = dock;
				else if (side == DockStyle.Right) manager.RightDock = dock;
				else if (side == DockStyle.Top) manager.TopDock = dock;
				else manager.BottomDock = dock;
			}
			return manager;
		}

		static CommandBar AddBar(CommandBarManager manager, int id, params CommandBarItem[] items)
		{
			CommandBar bar = new CommandBar();
			bar.ID = id;
			bar.Style = CommandBarStyle.ToolBar;
			bar.Items.AddRange(items);
			bar.RowNumber = manager.TopDock.GetFreeRow();
			manager.TopDock.Controls.Add(bar);
			return bar;
		}

		static void Call(Control c, string method, EventArgs e)
		{
			c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
		}

		// A left click as Windows Forms delivers it: the control has the capture during the press.
		internal static void ClickAt(Control c, Point p)
		{
			c.Capture = true;
			Call(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			Call(c, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
		}

		static Point Center(Rectangle r) { return new Point(r.X + r.Width / 2, r.Y + r.Height / 2); }

		[Fact]
		public void ToolbarItemClickRaisesClick()
		{
			using (Form form = new Form())
			{
				CommandBarManager manager = NewManager(form);
				int clicks = 0;
				CommandBarButtonItem item = new CommandBarButtonItem("Go", delegate { clicks++; });
				item.ShowText = true;
				// The combo paints through BeginPaint/EndPaint, which must end each WM_PAINT off Windows too.
				CommandBarComboItem combo = new CommandBarComboItem("Zoom");
				CommandBar bar = AddBar(manager, 1, item, combo);
				form.Show();
				Application.DoEvents();
				combo.Combo.Refresh();
				Application.DoEvents();
				ClickAt(bar, Center(bar.GetItemRect(item)));
				Assert.Equal(1, clicks);
			}
		}

		[Fact]
		public void ToolbarDrawsItemImages()
		{
			using (Form form = new Form())
			using (Bitmap red = new Bitmap(16, 16))
			{
				using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
				CommandBarManager manager = NewManager(form);
				CommandBarButtonItem item = new CommandBarButtonItem("Red");
				item.Image = red;
				CommandBar bar = AddBar(manager, 1, item);
				form.Show();
				Application.DoEvents();
				using (Bitmap bmp = new Bitmap(bar.Width, bar.Height))
				{
					using (Graphics g = Graphics.FromImage(bmp))
						Call(bar, "OnPaint", new PaintEventArgs(g, bar.ClientRectangle));
					Rectangle r = bar.GetItemRect(item);
					Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(r.X + r.Width / 2, r.Y + r.Height / 2).ToArgb());
				}
			}
		}

		[Fact]
		public void HideAndShowBarAndLayoutRoundTrip()
		{
			using (Form form = new Form())
			{
				CommandBarManager manager = NewManager(form);
				CommandBar one = AddBar(manager, 1, new CommandBarButtonItem("One"));
				CommandBar two = AddBar(manager, 2, new CommandBarButtonItem("Two"));
				form.Show();
				Application.DoEvents();

				two.HideBar();
				Assert.False(two.Visible);
				two.ShowBar();
				Assert.True(two.Visible);

				MemoryStream xml = new MemoryStream(), bin = new MemoryStream();
				manager.SaveLayout(xml, false);
				manager.SaveLayout(bin, true);
				manager.TopDock.Controls.Remove(two);
				manager.LeftDock.Controls.Add(two);
				one.HideBar();
				xml.Position = 0;
				manager.LoadLayout(xml, false);
				Assert.Same(manager.TopDock, two.Parent);
				Assert.True(one.Visible);

				manager.TopDock.Controls.Remove(two);
				manager.BottomDock.Controls.Add(two);
				bin.Position = 0;
				manager.LoadLayout(bin, true);
				Assert.Same(manager.TopDock, two.Parent);
			}
		}

		[Fact]
		public void DropDownItemClickedRunsItsHandler()
		{
			using (Form form = new Form())
			using (Timer timer = new Timer())
			{
				CommandBarManager manager = NewManager(form);
				int clicks = 0;
				CommandBarButtonItem file = new CommandBarButtonItem("&File");
				CommandBarButtonItem exit = new CommandBarButtonItem("E&xit", delegate { clicks++; });
				file.Items.Add(exit);
				CommandBar bar = AddBar(manager, 1, file);
				bar.Style = CommandBarStyle.Menu;
				form.Show();
				Application.DoEvents();
				// Once the drop-down is open, the mouse clicks its item (Escape after, should it stay open).
				timer.Interval = 100;
				timer.Tick += delegate {
					CommandContextMenu menu = (CommandContextMenu) typeof(CommandBar).GetField("contextMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bar);
					if (menu == null || menu.Handle == IntPtr.Zero) return;
					timer.Stop();
					Point p = Center(menu.GetItemRect(exit));
					DALMEMEX.Win32.API.PostMessage(menu.Handle, 0x201, 1, (IntPtr) (p.Y << 16 | p.X));
					DALMEMEX.Win32.API.PostMessage(menu.Handle, 0x202, 0, (IntPtr) (p.Y << 16 | p.X));
					DALMEMEX.Win32.API.PostMessage(menu.Handle, DALMEMEX.Win32.API.WM_KEYDOWN, (int) Keys.Escape, IntPtr.Zero);
				};
				timer.Start();
				// Mono fires timers outside Application.Run only within DoEvents: the click runs there.
				form.BeginInvoke(new MethodInvoker(delegate { ClickAt(bar, Center(bar.GetItemRect(file))); }));
				Application.DoEvents();
				Assert.Equal(1, clicks);
			}
		}

		[Fact]
		public void StatusBarShowsPanelTextsAndProgress()
		{
			using (Form form = new Form())
			{
				DALMEMEX.Controls.Bars.StatusBar bar = new DALMEMEX.Controls.Bars.StatusBar();
				StatusBarPanel text = new StatusBarPanel();
				text.Text = "Ready";
				text.Width = 100;
				ProgressPanel progress = new ProgressPanel();
				progress.Width = 202;
				progress.Maximum = 100;
				progress.Value = 50;
				bar.Panels.AddRange(new StatusBarPanel[] { text, progress });
				form.Controls.Add(bar);
				form.Show();
				Application.DoEvents();

				List<string> drawn = new List<string>();
				bar.DrawItem += delegate(object s, StatusBarDrawItemEventArgs e) { drawn.Add(e.Panel.Text); };
				using (Bitmap bmp = new Bitmap(bar.Width, bar.Height))
				{
					using (Graphics g = Graphics.FromImage(bmp))
						Call(bar, "OnPaint", new PaintEventArgs(g, bar.ClientRectangle));
					Assert.Equal(new[] { "Ready", "" }, drawn.ToArray());
					int y = bar.Height / 2;
					Color filled = bmp.GetPixel(100 + 2 + 40, y), empty = bmp.GetPixel(100 + 2 + 160, y);
					Assert.NotEqual(filled.ToArgb(), empty.ToArgb());
				}
			}
		}

		[Fact]
		public void ViewBarSwitchesPages()
		{
			using (Form form = new Form())
			{
				ViewBar bar = new ViewBar();
				bar.Dock = DockStyle.Fill;
				ViewBarPage mail = new ViewBarPage(), notes = new ViewBarPage();
				mail.Caption = "Mail";
				notes.Caption = "Notes";
				bar.Pages.AddRange(new[] { mail, notes });
				form.Controls.Add(bar);
				form.Show();
				Application.DoEvents();
				int changes = 0;
				bar.SelectedIndexChanged += delegate { changes++; };
				bar.SelectedIndex = 1;
				Assert.Same(notes, bar.SelectedPage);
				Assert.NotNull(notes.Parent);
				Assert.Null(mail.Parent);
				Assert.Equal(1, changes);
			}
		}

		[Fact]
		public void EmptyViewBarTakesADragInItsNavigationPane()
		{
			using (Form form = new Form())
			{
				ViewBar bar = new ViewBar();
				bar.Dock = DockStyle.Fill;
				form.Controls.Add(bar);
				form.Show();
				Application.DoEvents();
				Control nav = null;
				foreach (Control c in bar.Controls)
					if (c.GetType().Name == "ViewBarNav") nav = c;
				nav.Capture = true;
				Call(nav, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 5, 3, 0));
				Assert.Equal(0, bar.Pages.Count);
			}
		}

		[Fact]
		public void ContextMenuTakesAnInfrequentItem()
		{
			CommandContextMenu menu = new CommandContextMenu();
			CommandBarButtonItem rare = new CommandBarButtonItem("Rare");
			rare.Infrequent = true;
			menu.Items.Add(rare);
			Assert.Equal(2, menu.Items.Count);   // with the expansion item
		}

		[Fact]
		public void MenuBarLeavesItsMdiContainerWhileAChildIsMaximized()
		{
			using (Form form = new Form())
			{
				form.IsMdiContainer = true;
				CommandBar bar = AddBar(NewManager(form), 1, new CommandBarButtonItem("&File"));
				bar.Style = CommandBarStyle.Menu;
				bar.MdiContainer = form;
				form.Show();
				Form child = new Form();
				child.MdiParent = form;
				child.WindowState = FormWindowState.Maximized;
				child.Show();
				Application.DoEvents();
				Assert.NotNull(typeof(CommandBar).GetField("activeChild", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bar));
				bar.MdiContainer = null;
				Assert.Null(bar.MdiContainer);
			}
		}
	}
}
