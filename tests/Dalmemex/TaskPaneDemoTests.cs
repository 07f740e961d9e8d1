using System.Linq;
using System.Windows.Forms;
using DALMEMEX.Controls.TaskPane;
using DALMEMEX.Library;
using Xunit;

namespace Tests.Dalmemex
{
	public class TaskPaneDemoTests
	{
		[Fact]
		public void RadioButtonsSwitchThePaneColourTable()
		{
			using (var form = new global::TaskPane.Form1())
			{
				XPTaskPane pane = form.Controls.OfType<XPTaskPane>().Single();
				RadioButton[] radios = form.Controls.OfType<Panel>().Single().Controls.OfType<RadioButton>().ToArray();
				Assert.Same(ColorTables.Dynamic, pane.ColorTable);
				radios.Single(r => r.Text == "Custom Colors").Checked = true;
				Assert.Equal("CustomColors", pane.ColorTable.GetType().Name);
				foreach (XPTaskPaneGroup group in pane.Controls)
					Assert.Same(pane.ColorTable, group.ColorTable);
				radios.Single(r => r.Text == "Windows Default Colors").Checked = true;
				Assert.Same(ColorTables.Dynamic, pane.ColorTable);
			}
		}
	}
}
