using System.Data;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Xunit;

namespace Tests.Studio
{
	public class GridTests
	{
		[Fact]
		public void RowMovesCurrentRecordAndRaisesRowColChange()
		{
			DataTable table = new DataTable();
			table.Columns.Add("a");
			table.Columns.Add("b");
			table.Rows.Add("apple", "pomme");
			table.Rows.Add("house", "maison");
			table.Rows.Add("tree", "arbre");
			using (Form form = new Form())
			{
				C1TrueDBGrid grid = new C1TrueDBGrid { Dock = DockStyle.Fill };
				TextBox box = new TextBox();
				form.Controls.Add(grid);
				form.Controls.Add(box);
				grid.DataSource = table.DefaultView;
				box.DataBindings.Add("Text", table.DefaultView, "a");
				form.Show();
				int changes = 0;
				grid.RowColChange += (s, e) => changes++;
				grid.Row = 2;
				Assert.Equal(1, changes);
				Assert.Equal("arbre", grid.Columns[1].Text);
				Assert.Equal("tree", box.Text);

				grid.Columns[0].Caption = "Word";
				MemoryStream layout = new MemoryStream();
				grid.SaveLayout(layout);
				grid.DataSource = table.DefaultView;
				grid.LoadLayout(new MemoryStream(layout.ToArray()));
				Assert.Equal(new[] { "Word", "b" }, new[] { grid.Columns[0].Caption, grid.Columns[1].Caption });
			}
		}
	}
}
