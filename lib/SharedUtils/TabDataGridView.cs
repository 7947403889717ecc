// The maker's SharedUtils library: a grid whose Tab and Enter keys move to the next cell that can be
// edited (the order lines of goods received and purchase orders are typed in a row at a time).
using System.Windows.Forms;

namespace SharedUtils
{
	public class TabDataGridView : DataGridView
	{
		protected override bool ProcessDialogKey(Keys pKeyData)
		{
			if ((pKeyData == Keys.Tab || pKeyData == Keys.Enter) && nextEditableCell())
				return true;
			return base.ProcessDialogKey(pKeyData);
		}

		protected override bool ProcessDataGridViewKey(KeyEventArgs pArgs)
		{
			if ((pArgs.KeyData == Keys.Tab || pArgs.KeyData == Keys.Enter) && nextEditableCell())
				return true;
			return base.ProcessDataGridViewKey(pArgs);
		}

		// Moves to the next visible cell that is not read-only, on this row or the next ones.
		private bool nextEditableCell()
		{
			if (CurrentCell == null)
				return false;
			int column = CurrentCell.ColumnIndex + 1;
			for (int row = CurrentCell.RowIndex; row < Rows.Count; row++, column = 0)
				for (; column < Columns.Count; column++)
				{
					DataGridViewCell cell = Rows[row].Cells[column];
					if (cell.Visible && !cell.ReadOnly)
					{
						EndEdit();
						CurrentCell = cell;
						return true;
					}
				}
			return false;
		}
	}
}
