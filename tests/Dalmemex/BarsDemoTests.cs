using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bars;
using DALMEMEX.Controls.Bars;
using Xunit;

namespace Tests.Dalmemex
{
	public class BarsDemoTests
	{
		static CommandBar BarIn(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is CommandBar) return (CommandBar) c;
				CommandBar inner = BarIn(c);
				if (inner != null) return inner;
			}
			return null;
		}

		static void Click(CommandBar bar, CommandBarItem item)
		{
			Rectangle r = bar.GetItemRect(item);
			BarsTests.ClickAt(bar, new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
			Application.DoEvents();
		}

		[Fact]
		public void ChildrenOpenPopupsThatTheirTestItemCloses()
		{
			using (MainForm main = new MainForm())
			{
				main.Show();
				Application.DoEvents();
				CommandBar toolBar = BarIn(main);
				Click(toolBar, toolBar.Items[0]);
				Click(toolBar, toolBar.Items[0]);
				Assert.Equal(2, main.MdiChildren.Length);

				foreach (Form child in main.MdiChildren)
				{
					Button button = child.Controls.OfType<Button>().Single();
					button.PerformClick();
					Application.DoEvents();
					TestPopup popup = Application.OpenForms.OfType<TestPopup>().Single();
					Assert.Equal(button.PointToScreen(new Point(0, button.Height)), popup.Location);
					Assert.Same(main, popup.Owner);
					CommandBar popupBar = BarIn(popup);
					Assert.Same(((CommandBarDock) toolBar.Parent).Manager.Renderer, popupBar.Renderer);

					Click(popupBar, popupBar.Items[0]);
					Assert.True(popup.IsDisposed);
				}
			}
		}
	}
}
