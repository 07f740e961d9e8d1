// Stand-in for C1.Win.C1TrueDBGrid.C1TrueDBGrid: a DataGridView bound to a DataView with a caption
// above it. Row/Col are the current cell (Row = index in the view, Count = the new row);
// RowColChange is raised when they change. The layout (caption, styles, columns) is saved as XML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace C1.Win.C1TrueDBGrid
{
	public class C1TrueDBGrid : Control
	{
		readonly DataGridView grid = new Grid { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToDeleteRows = false };
		readonly Label caption = new Label { Dock = DockStyle.Top, Visible = false, TextAlign = ContentAlignment.MiddleCenter, BackColor = SystemColors.Control };
		int lastRow = -1, lastCol = -1;
		bool extendRightColumn;

		public event RowColChangeEventHandler RowColChange;

		public C1TrueDBGrid()
		{
			Columns = new C1DataColumnCollection(SyncColumns);
			Splits = new[] { new Split(Columns) };
			Styles = new Dictionary<string, Style> { { "Normal", new Style(grid.DefaultCellStyle.Clone(), () => Font) } };
			Controls.Add(grid);
			Controls.Add(caption);
			grid.Leave += (s, e) => BeginInvoke((Action)FocusActiveControl);
			grid.CurrentCellChanged += (s, e) =>
			{
				// Mono's grid adds the new row's record just after it is entered: the move is reported then.
				// Adding, it removes that row, which cancels the record while the row's cell is current
				// (and adds it again and again on a sorted view): the grid first stands on the last record.
				int count = (DataSource as IList)?.Count ?? 0;
				if (Grid.Adding != null && grid.CurrentCellAddress.Y == grid.NewRowIndex && grid.CurrentCellAddress.Y == count)
					grid.CurrentCell = count > 0 ? grid.Rows[count - 1].Cells[grid.CurrentCellAddress.X] : null;
				if (grid.CurrentCellAddress.Y >= count) return;
				if (grid.CurrentCellAddress.Y >= 0 && (Row != lastRow || Col != lastCol))
					RowColChange?.Invoke(this, new RowColChangeEventArgs());
				lastRow = Row;
				lastCol = Col;
			};
			grid.MouseWheel += (s, e) => OnMouseWheel(e);
			grid.KeyDown += (s, e) => OnKeyDown(e);
			grid.KeyPress += (s, e) => OnKeyPress(e);
			grid.RowPostPaint += PaintRowPicture;
			// Mono's grid sizes a filling column again on layout only, not when another column's width changes.
			grid.ColumnWidthChanged += (s, e) => grid.PerformLayout();
			// An ended cell edit is written to its record at once, so a word typed in the new row is a
			// record (a new record with nothing typed in it is left new); Mono's grid is first told its
			// new row is done (else it adds a record for the row again).
			grid.CellEndEdit += (s, e) =>
			{
				Grid.Adding?.SetValue(grid, false);
				CurrencyManager list = grid.BindingContext?[grid.DataSource] as CurrencyManager;
				if (!(list?.Current is DataRowView record && record.IsNew && string.Concat(record.Row.ItemArray) == ""))
					list?.EndCurrentEdit();
			};
			// The record is edited with its cell (Mono's grid writes the cell straight into it, which a
			// sorted view moves while the cell is still being edited).
			grid.CellBeginEdit += (s, e) => ((grid.BindingContext?[grid.DataSource] as CurrencyManager)?.Current as IEditableObject)?.BeginEdit();
		}

		public C1DataColumnCollection Columns { get; }
		public Split[] Splits { get; }
		public Dictionary<string, Style> Styles { get; }
		public Style Style { get { return new Style(grid.DefaultCellStyle, () => Font); } set { grid.DefaultCellStyle = value.Cell.Clone(); } }
		public Style SelectedStyle => new Style(grid.DefaultCellStyle, () => Font, true);
		public Style RecordSelectorStyle => new Style(grid.RowHeadersDefaultCellStyle, () => Font);
		public Image PictureAddnewRow { get; set; }
		public Image PictureCurrentRow { get; set; }
		public Image PictureModifiedRow { get; set; }
		public bool EmptyRows { get; set; }
		public bool AllowDelete { get; set; } = true;
		public bool AllowAddNew { get { return grid.AllowUserToAddRows; } set { grid.AllowUserToAddRows = value; } }
		public bool AllowUpdate { get { return !grid.ReadOnly; } set { grid.ReadOnly = !value; } }
		public bool AllowColMove { get { return grid.AllowUserToOrderColumns; } set { grid.AllowUserToOrderColumns = value; } }
		public BorderStyle BorderStyle { get { return grid.BorderStyle; } set { grid.BorderStyle = value; } }
		public FlatModeEnum FlatStyle { get { return grid.EnableHeadersVisualStyles ? FlatModeEnum.System : FlatModeEnum.Standard; } set { grid.EnableHeadersVisualStyles = value == FlatModeEnum.System; } }
		public override Color BackColor { get { return grid.BackgroundColor; } set { grid.BackgroundColor = value; } }
		public string Caption { get { return caption.Text; } set { caption.Text = value; caption.Visible = !string.IsNullOrEmpty(value); } }
		public bool ExtendRightColumn { get { return extendRightColumn; } set { extendRightColumn = value; SyncColumns(); } }
		public new bool Focused => grid.Focused;
		public int FirstRow => grid.FirstDisplayedScrollingRowIndex;
		public int VisibleRows => grid.DisplayedRowCount(false);

		public object DataSource
		{
			get { return grid.DataSource; }
			set
			{
				grid.DataSource = value;
				if (value is DataView view)
				{
					Columns.Clear();
					foreach (DataColumn column in view.Table.Columns)
						Columns.Add(new C1DataColumn(this, column.ColumnName, column.ColumnName));
					// Mono's grid adds a row for the view's notice of a committed new record too: once it has
					// (it hears the view through its currency manager), its rows are made again, its new row
					// taken away meanwhile (Mono's grid keeps its last row when it clears them).
					if (grid.BindingContext?[view] is CurrencyManager list)
						view.ListChanged += (s, e) =>
						{
							if (e.ListChangedType != ListChangedType.ItemAdded || grid.Rows.Count <= list.Count + 1) return;
							grid.AllowUserToAddRows = false;
							list.Refresh();
							grid.AllowUserToAddRows = true;
						};
				}
			}
		}

		public int Row
		{
			// Never negative: on an empty grid the row is the add-new row 0.
			get { return Math.Max(grid.CurrentCellAddress.Y, 0); }
			set { if (value >= 0 && value < grid.Rows.Count) grid.CurrentCell = grid.Rows[value].Cells[Math.Max(Col, 0)]; }
		}

		public int Col
		{
			get { return grid.CurrentCellAddress.X; }
			set { if (Row >= 0 && value >= 0 && value < grid.Columns.Count) grid.CurrentCell = grid.Rows[Row].Cells[value]; }
		}

		public bool EditActive
		{
			get { return grid.IsCurrentCellInEditMode; }
			set { if (value) grid.BeginEdit(true); else grid.EndEdit(); }
		}

		public new void Select() { grid.Select(); }

		public void Delete()
		{
			if (AllowDelete && DataSource is IList list && Row >= 0 && Row < list.Count)
			{
				// The grid first leaves the row: it then stands on the next record (the one before, for the last).
				int row = Row;
				Row = row + 1 < list.Count ? row + 1 : row - 1;
				list.RemoveAt(row);
				// Mono's grid keeps the old address of a cell whose row moves up: the cell is taken again.
				grid.CurrentCell = grid.CurrentCell;
			}
		}

		public void RefreshCol(int col) { grid.InvalidateColumn(col); }

		void SyncColumns()
		{
			grid.Columns.Clear();
			foreach (C1DataColumn column in Columns)
			{
				// Mono's grid makes the rest of the width the filling column's own: a column no longer last takes back its width.
				bool fill = extendRightColumn && column == Columns.Last();
				column.GridColumn.AutoSizeMode = fill ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
				if (!fill)
					column.GridColumn.Width = column.OwnWidth;
				grid.Columns.Add(column.GridColumn);
			}
		}

		void PaintRowPicture(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			DataGridViewRow row = grid.Rows[e.RowIndex];
			Image picture = row.IsNewRow ? PictureAddnewRow : e.RowIndex != Row ? null : EditActive ? PictureModifiedRow : PictureCurrentRow;
			if (picture != null && grid.RowHeadersVisible)
				e.Graphics.DrawImage(picture, e.RowBounds.Left + (grid.RowHeadersWidth - picture.Width) / 2, e.RowBounds.Top + (e.RowBounds.Height - picture.Height) / 2);
		}

		// Mono's grid ends an edit on leaving by removing its focused editor before the control being
		// entered takes the focus, so nothing would have it: that control gets it once the click is done.
		void FocusActiveControl()
		{
			Control active = FindForm();
			if (active == null || active.ContainsFocus)
				return;
			while (active is ContainerControl container && container.ActiveControl != null)
				active = container.ActiveControl;
			active.Focus();
		}

		static readonly TypeConverter FontText = TypeDescriptor.GetConverter(typeof(Font)), ColorText = TypeDescriptor.GetConverter(typeof(Color));
		static string Text(Font font) => font == null ? "" : FontText.ConvertToInvariantString(font);
		static string Text(Color color) => ColorText.ConvertToInvariantString(color);
		static Font ToFont(XAttribute a) => string.IsNullOrEmpty((string)a) ? null : (Font)FontText.ConvertFromInvariantString((string)a);
		static Color ToColor(XAttribute a) => string.IsNullOrEmpty((string)a) ? Color.Empty : (Color)ColorText.ConvertFromInvariantString((string)a);

		public void SaveLayout(string fileName)
		{
			using (FileStream stream = File.Create(fileName))
				SaveLayout(stream);
		}

		public void SaveLayout(Stream stream)
		{
			DataGridViewCellStyle cells = grid.DefaultCellStyle;
			new XElement("Grid",
				new XAttribute("Caption", Caption), new XAttribute("BackColor", Text(BackColor)),
				new XAttribute("Font", Text(cells.Font)), new XAttribute("CellBack", Text(cells.BackColor)), new XAttribute("CellFore", Text(cells.ForeColor)),
				new XAttribute("SelectedBack", Text(cells.SelectionBackColor)), new XAttribute("SelectedFore", Text(cells.SelectionForeColor)),
				new XAttribute("RecordSelectorBack", Text(grid.RowHeadersDefaultCellStyle.BackColor)),
				Columns.Select(c => new XElement("Column",
					new XAttribute("DataField", c.DataField), new XAttribute("Caption", c.Caption), new XAttribute("FooterText", c.FooterText),
					new XAttribute("Width", c.Width), new XAttribute("Font", Text(c.GridColumn.DefaultCellStyle.Font)),
					new XAttribute("HeadingFont", Text(c.GridColumn.HeaderCell.Style.Font))))).Save(stream);
		}

		public void LoadLayout(Stream stream)
		{
			XElement layout = XElement.Load(stream);
			DataGridViewCellStyle cells = grid.DefaultCellStyle;
			Caption = (string)layout.Attribute("Caption");
			BackColor = ToColor(layout.Attribute("BackColor"));
			cells.Font = ToFont(layout.Attribute("Font"));
			cells.BackColor = ToColor(layout.Attribute("CellBack"));
			cells.ForeColor = ToColor(layout.Attribute("CellFore"));
			cells.SelectionBackColor = ToColor(layout.Attribute("SelectedBack"));
			cells.SelectionForeColor = ToColor(layout.Attribute("SelectedFore"));
			grid.RowHeadersDefaultCellStyle.BackColor = ToColor(layout.Attribute("RecordSelectorBack"));
			Columns.Clear();
			foreach (XElement c in layout.Elements("Column"))
			{
				C1DataColumn column = new C1DataColumn(this, (string)c.Attribute("DataField"), (string)c.Attribute("Caption")) { FooterText = (string)c.Attribute("FooterText"), Width = (int)c.Attribute("Width") };
				column.GridColumn.DefaultCellStyle.Font = ToFont(c.Attribute("Font"));
				column.GridColumn.HeaderCell.Style.Font = ToFont(c.Attribute("HeadingFont"));
				Columns.Add(column);
			}
		}

		// Mono's grid takes the cell it moves to before it ends the edit, whose record a sorted view may
		// move (the rows are then made again, that cell no longer among them): the edit ends first. Leaving
		// its new row's record untouched, it drops the record and moves back into the row, which adds it
		// again: those moves are not made. Left for another control, it keeps that record (which the next
		// record added or ended would make a blank word): the grid then leaves the row.
		sealed class Grid : DataGridView
		{
			internal static readonly FieldInfo Adding = typeof(DataGridView).GetField("new_row_editing", BindingFlags.Instance | BindingFlags.NonPublic);
			bool dropping;

			protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
			{
				// Mono's grid moves from a removed record's row to the next row, its new row too (adding a record
				// for it): the grid then stands on the record before, if any.
				if (rowIndex == NewRowIndex && NewRowIndex > (DataSource as IList)?.Count)
					return SetCurrentCellAddressCore(rowIndex > 1 ? columnIndex : -1, rowIndex - 2, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
				// A first record added moves the list onto it before the grid has its row: the move to the new
				// row (not being added) would add a record for it; the grid moves onto the record once it has the row.
				if (rowIndex >= 0 && rowIndex == NewRowIndex && rowIndex < (DataSource as IList)?.Count && Equals(Adding?.GetValue(this), false))
					return false;
				if (dropping && rowIndex == NewRowIndex || IsCurrentCellInEditMode && !EndEdit())
					return dropping;
				if (Equals(Adding?.GetValue(this), true) && CurrentCellAddress.Y == NewRowIndex && CurrentCellAddress != new Point(columnIndex, rowIndex))
				{
					Adding.SetValue(this, false);
					dropping = true;
					CancelEdit();
					dropping = false;
				}
				return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
			}

			protected override void OnLeave(EventArgs e)
			{
				if (Equals(Adding?.GetValue(this), true) && !IsCurrentCellInEditMode)
					CurrentCell = NewRowIndex > 0 ? Rows[NewRowIndex - 1].Cells[CurrentCellAddress.X] : null;
				base.OnLeave(e);
			}
		}
	}
}
