// The maker's SharedUtils library: a column of a DataGrid whose cells are radio buttons, one of the
// rows chosen (the column's value true); clicking a cell tells the form which row, and the form chooses it.
using System.Drawing;
using System.Windows.Forms;

namespace SharedUtils
{
	public class RadioButtonColumnEventArgs
	{
		public int RowIndex { get; }
		public int ColumnNumber { get; }

		public RadioButtonColumnEventArgs(int pRowIndex, int pColumnNumber)
		{
			RowIndex = pRowIndex;
			ColumnNumber = pColumnNumber;
		}
	}

	public class SulRadioButtonColumn : DataGridBoolColumn
	{
		public delegate void RadioButtonClickHandler(RadioButtonColumnEventArgs e);

		public event RadioButtonClickHandler Click;

		// The column's place in the grid.
		public int ColumnNumber { get; set; }

		public SulRadioButtonColumn()
		{
			AllowNull = false;
		}

		protected override void Edit(CurrencyManager pSource, int pRowNum, Rectangle pBounds, bool pReadOnly, string pDisplayText, bool pCellIsVisible)
		{
			if (!ReadOnly)
				Click?.Invoke(new RadioButtonColumnEventArgs(pRowNum, ColumnNumber));
		}

		protected override void Paint(Graphics g, Rectangle pBounds, CurrencyManager pSource, int pRowNum, Brush pBackBrush, Brush pForeBrush, bool pAlignToRight)
		{
			g.FillRectangle(pBackBrush, pBounds);
			object value = GetColumnValueAtRow(pSource, pRowNum);
			Rectangle box = new Rectangle(pBounds.X + (pBounds.Width - 13) / 2, pBounds.Y + (pBounds.Height - 13) / 2, 13, 13);
			ControlPaint.DrawRadioButton(g, box, value is bool && (bool)value ? ButtonState.Checked : ButtonState.Normal);
		}
	}
}
