using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using DevExpress.XtraEditors;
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

		// The word grid as the main window joins it (behind the start-up checks, see JobTests): the French
		// dictionary (apple, house, tree) in edit mode; a word is typed into the current cell and ended with Enter.
		static void InMainWindow(Action<JobTests, C1TrueDBGrid, DataGridView, Action<string>> test)
		{
			using (JobTests main = new JobTests())
			{
				main.form.OpenDictionary(main.NewDictionary());
				main.ShowWindow();
				main.Click("CommandIndent");
				C1TrueDBGrid grid = main.Field<C1TrueDBGrid>("DictionaryGrid");
				DataGridView cells = grid.Controls.OfType<DataGridView>().Single();
				test(main, grid, cells, word =>
				{
					cells.BeginEdit(true);
					cells.EditingControl.Text = word;
					typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cells, new object[] { Keys.Enter });
				});
			}
		}

		static string[] Words(JobTests main) => main.form.DictDataSet.Tables[0].Select().Select(r => r["a"] as string ?? "").OrderBy(w => w).ToArray();

		[Fact]
		public void EnterAfterRenamingTheLastWordKeepsTheWord() => InMainWindow((main, grid, cells, type) =>
		{
			grid.Row = 2;
			type("trees");
			Assert.Equal(new[] { "apple", "house", "trees" }, Words(main));
			cells.CurrentCell = cells.Rows[0].Cells[0];
			Assert.Equal(main.form.DictDataView.Count + 1, cells.Rows.Count);
		});

		[Fact]
		public void NavigatorAddGivesOneNewRecordToTypeIn() => InMainWindow((main, grid, cells, type) =>
		{
			DataNavigator navigator = main.Field<DataNavigator>("NavigatorEntries");
			navigator.Buttons.Append.DoClick();
			navigator.Buttons.EndEdit.DoClick();
			Assert.Equal(main.form.DictDataView.Count + 1, cells.Rows.Count);
			cells.CurrentCell = cells.Rows[cells.NewRowIndex].Cells[0];
			type("yak");
			Assert.Equal(new[] { "", "apple", "house", "tree", "yak" }, Words(main));
		});

		[Fact]
		public void NavigatorAddInAnEmptyDictionaryGivesANewRecordToTypeIn() => InMainWindow((main, grid, cells, type) =>
		{
			DataNavigator navigator = main.Field<DataNavigator>("NavigatorEntries");
			for (int i = 0; i < 3; i++) navigator.Buttons.Remove.DoClick();
			navigator.Buttons.Append.DoClick();
			type("yak");
			Assert.Equal(new[] { "yak" }, Words(main));
		});

		[Fact]
		public void NavigatorCancelAfterAddDropsTheNewRecord() => InMainWindow((main, grid, cells, type) =>
		{
			grid.Row = 1;
			grid.Select();
			DataNavigator navigator = main.Field<DataNavigator>("NavigatorEntries");
			navigator.Buttons.Append.DoClick();
			// The window's idle pass (Mono's RaiseIdle) begins the new record's edit; a click on X takes the focus.
			typeof(Application).GetMethod("RaiseIdle").Invoke(null, new object[] { EventArgs.Empty });
			Button cancel = navigator.Controls.OfType<Button>().Single(b => b.Text == "X");
			cancel.Select();
			cancel.PerformClick();
			Assert.Equal(new[] { "apple", "house", "tree" }, main.form.DictDataView.Cast<DataRowView>().Select(r => r[0] as string ?? ""));
			Assert.Equal("house", main.form.DictDataView[grid.Row][0]);
		});

		[Fact]
		public void NavigatorDeleteOfAMiddleWordStandsOnTheNextWord() => InMainWindow((main, grid, cells, type) =>
		{
			grid.Row = 1;
			main.Field<DataNavigator>("NavigatorEntries").Buttons.Remove.DoClick();
			Assert.Equal("tree", main.form.DictDataView[grid.Row][0]);
		});
	}
}
