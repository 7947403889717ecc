using System;
using System.Windows.Forms;

namespace WelroVex
{
    // A column of a grid whose cells hold times, edited with TimeEditingControl.
    public class TimeColumn : DataGridViewColumn
    {
        public TimeColumn() : base(new TimeCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                if (value != null && !(value is TimeCell))
                    throw new InvalidCastException("The cells of a time column must be time cells.");
                base.CellTemplate = value;
            }
        }
    }

    // A cell of a time column: a time, shown short (not a text box cell: Mono edits those in a text box).
    public class TimeCell : DataGridViewCell
    {
        public TimeCell()
        {
            Style.Format = "t";
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // Mono gives the editing control its grid after this.
            TimeEditingControl control = DataGridView.EditingControl as TimeEditingControl;
            if (control != null)
            {
                control.EditingControlDataGridView = DataGridView;
                control.Value = Value is DateTime ? (DateTime)Value : DateTime.Now;
            }
        }

        public override Type EditType
        {
            get { return typeof(TimeEditingControl); }
        }

        public override Type FormattedValueType
        {
            get { return typeof(string); }
        }

        public override Type ValueType
        {
            get { return typeof(DateTime); }
        }

        public override object DefaultNewRowValue
        {
            get { return DateTime.Now; }
        }
    }
}
