// The maker's base library SdlBase: a column of a DataGrid whose cells are ticks of which one in a row
// is chosen, as radio buttons are: a click on a cell calls the Click handlers with its row and column,
// which tick that cell and clear the others of the row.
using System.Drawing;
using System.Windows.Forms;

namespace SdlBase
{
	public class RadioButtonColumnEventArgs : System.EventArgs
	{
		public int RowIndex { get; }
		public int ColIndex { get; }

		public RadioButtonColumnEventArgs(int pRowIndex, int pColIndex)
		{
			RowIndex = pRowIndex;
			ColIndex = pColIndex;
		}
	}

	public class SulRadioButtonColumn : DataGridBoolColumn
	{
		public delegate void RadioButtonColumnClickHandler(RadioButtonColumnEventArgs e);

		public event RadioButtonColumnClickHandler Click;

		// The column's index in the rows of the grid's table.
		public int ColumnNumber { get; set; }

		public SulRadioButtonColumn()
		{
			AllowNull = false;
		}

		// The cell is clicked: its row's choice becomes this column.
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
			if (!readOnly && !ReadOnly && Click != null)
				Click(new RadioButtonColumnEventArgs(rowNum, ColumnNumber));
		}
	}
}
