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

    // A cell of a time column: a time, shown short.
    public class TimeCell : DataGridViewTextBoxCell
    {
        public TimeCell()
        {
            Style.Format = "t";
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            TimeEditingControl control = DataGridView.EditingControl as TimeEditingControl;
            control.Value = Value is DateTime ? (DateTime)Value : DateTime.Now;
        }

        public override Type EditType
        {
            get { return typeof(TimeEditingControl); }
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
