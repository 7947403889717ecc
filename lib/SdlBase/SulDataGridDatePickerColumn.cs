// The maker's base library SdlBase: a column of a DataGrid whose dates are edited with a date picker
// that opens over the cell being edited.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SdlBase
{
	/// <summary>
	/// One date picker serves every cell of the column: Edit places it over the cell being edited,
	/// and Commit or Abort hides it again.
	/// </summary>
	public class SulDataGridDatePickerColumn : DataGridColumnStyle
	{
		private readonly DateTimePicker mPicker = new DateTimePicker { Visible = false, Format = DateTimePickerFormat.Short };
		/// <summary>
		/// Set only when the user changes the picker after Edit, so Commit writes a value back only
		/// when a date was picked.
		/// </summary>
		private bool mIsEditing;

		public SulDataGridDatePickerColumn()
		{
			mPicker.ValueChanged += (s, e) =>
			{
				mIsEditing = true;
				// Tells the grid that the cell is being edited, so that the grid later ends the
				// edit through Commit or Abort.
				ColumnStartedEditing(mPicker);
			};
		}

		protected override void Abort(int rowNum)
		{
			mIsEditing = false;
			mPicker.Visible = false;
			Invalidate();
		}

		// The date picked is the cell's value.
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			mPicker.Visible = false;
			if (!mIsEditing)
				return true;
			mIsEditing = false;
			// Only the date is stored; the picker's time of day is dropped.
			SetColumnValueAtRow(dataSource, rowNum, mPicker.Value.Date);
			Invalidate();
			return true;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
			object value = GetColumnValueAtRow(source, rowNum);
			// A value that is not a DateTime, such as a null from the data source, starts the
			// picker at today.
			mPicker.Value = value is DateTime ? (DateTime)value : DateTime.Today;
			// Cleared after the value is set, because setting the value can raise ValueChanged and
			// would otherwise count as a user's pick.
			mIsEditing = false;
			if (cellIsVisible && !readOnly && !ReadOnly)
			{
				mPicker.Bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
				mPicker.Visible = true;
			}
			else
				mPicker.Visible = false;
		}

		protected override void SetDataGridInColumn(DataGrid value)
		{
			base.SetDataGridInColumn(value);
			// Moves the picker from the grid it was in to the new one; a null grid leaves it in
			// none.
			if (mPicker.Parent != null)
				mPicker.Parent.Controls.Remove(mPicker);
			if (value != null)
				value.Controls.Add(mPicker);
		}

		protected override int GetMinimumHeight()
		{
			return mPicker.PreferredHeight;
		}

		protected override int GetPreferredHeight(Graphics g, object value)
		{
			return mPicker.PreferredHeight;
		}

		protected override Size GetPreferredSize(Graphics g, object value)
		{
			return new Size(100, mPicker.PreferredHeight);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
		{
			Paint(g, bounds, source, rowNum, false);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
			Paint(g, bounds, source, rowNum, SystemBrushes.Window, SystemBrushes.WindowText, alignToRight);
		}

		// The cell's date, short.
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			object value = GetColumnValueAtRow(source, rowNum);
			g.FillRectangle(backBrush, bounds);
			// Non-dates show NullText, and the default font is used until the column belongs to a
			// grid.
			g.DrawString(value is DateTime ? ((DateTime)value).ToShortDateString() : NullText, DataGridTableStyle == null || DataGridTableStyle.DataGrid == null ? SystemFonts.DefaultFont : DataGridTableStyle.DataGrid.Font,
				foreBrush, new RectangleF(bounds.X + 2, bounds.Y + 2, bounds.Width - 4, bounds.Height - 4));
		}
	}
}
