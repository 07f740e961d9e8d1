using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Command;
using Xunit;

namespace Tests.Studio
{
	public class CommandTests
	{
		[Fact]
		public void ToolbarButtonClicksItsCommandWhileEnabled()
		{
			C1Command command = new C1Command { Text = "Save" };
			C1CommandLink link = new C1CommandLink { Command = command };
			object sender = null;
			int clicks = 0;
			command.Click += (s, e) => { sender = s; clicks++; };
			using (Form form = new Form())
			{
				C1ToolBar toolBar = new C1ToolBar();
				toolBar.CommandLinks.Add(link);
				form.Controls.Add(toolBar);
				form.Show();
				ToolStripItem button = toolBar.Items.OfType<ToolStripButton>().Single();
				button.PerformClick();
				Assert.Same(command, sender);
				command.Enabled = false;
				Assert.False(button.Enabled);
				command.PerformClick();
				Assert.Equal(1, clicks);
				command.Visible = false;
				Assert.False(link.Visible);
			}
		}
	}
}
