// Stand-in for C1.Win.C1TrueDBGrid.Style: font and colours of a grid part, kept in the
// DataGridView cell style it stands for (Selected: its selection colours).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
	public class Style
	{
		internal readonly DataGridViewCellStyle Cell;
		readonly Func<Font> inherited;
		readonly bool selected;

		internal Style(DataGridViewCellStyle cell, Func<Font> inherited, bool selected = false)
		{
			Cell = cell;
			this.inherited = inherited;
			this.selected = selected;
		}

		public Font Font { get { return Cell.Font ?? inherited(); } set { Cell.Font = value; } }
		public Color BackColor
		{
			get { return selected ? Cell.SelectionBackColor : Cell.BackColor; }
			set { if (selected) Cell.SelectionBackColor = value; else Cell.BackColor = value; }
		}
		public Color ForeColor
		{
			get { return selected ? Cell.SelectionForeColor : Cell.ForeColor; }
			set { if (selected) Cell.SelectionForeColor = value; else Cell.ForeColor = value; }
		}
	}
}
