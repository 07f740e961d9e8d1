// Stand-in for a column of C1.Win.C1TrueDBGrid.C1TrueDBGrid (also its display column): the field
// shown, caption, footer text, the current row's cell text, width and fonts.
using System;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
	public class C1DataColumn
	{
		internal readonly DataGridViewTextBoxColumn GridColumn = new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.NotSortable };
		readonly C1TrueDBGrid grid;

		internal C1DataColumn(C1TrueDBGrid grid, string dataField, string caption)
		{
			this.grid = grid;
			DataField = dataField;
			Caption = caption;
		}

		public string DataField { get { return GridColumn.DataPropertyName; } set { GridColumn.DataPropertyName = value; } }
		public string Caption { get { return GridColumn.HeaderText; } set { GridColumn.HeaderText = value; } }
		public string FooterText { get; set; } = "";
		public int Width { get { return GridColumn.Width; } set { GridColumn.Width = OwnWidth = value; } }
		// The width set, which a column that filled the grid as its last takes back (see ExtendRightColumn).
		internal int OwnWidth = 100;
		public Style Style => new Style(GridColumn.DefaultCellStyle, () => grid.Style.Font);
		public Style HeadingStyle => new Style(GridColumn.HeaderCell.Style, () => grid.Font);

		public string Text
		{
			get { return Convert.ToString(CurrentCell?.Value); }
			set { if (CurrentCell != null) CurrentCell.Value = value; }
		}

		DataGridViewCell CurrentCell
		{
			get
			{
				DataGridView view = GridColumn.DataGridView;
				return view?.CurrentRow?.Cells[GridColumn.Index];
			}
		}

		public void AutoSize()
		{
			GridColumn.DataGridView?.AutoResizeColumn(GridColumn.Index, DataGridViewAutoSizeColumnMode.AllCells);
		}

		public void Refresh()
		{
			GridColumn.DataGridView?.InvalidateColumn(GridColumn.Index);
		}
	}
}
