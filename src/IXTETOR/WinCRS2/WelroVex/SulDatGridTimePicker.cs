/*
 * A DataGridView column whose cells hold DateTime values shown as HH:mm and edited with an up-down
 * time picker. The cell names the editor type; the grid creates the editor and calls
 * InitializeEditingControl to seed it with the cell's value. Each change in the picker marks the
 * current cell dirty, and the grid then reads the text back through EditingControlFormattedValue
 * and parses it into the cell's DateTime ValueType.
 */
using System;
using System.Windows.Forms;

namespace WelroVex
{
    // A column of a DataGridView whose cells hold a time of day (shown HH:mm), edited with a time picker.
    public class SulDatGridTimePicker : DataGridViewColumn
    {
        /// <summary>
        /// The cell passed here is the template that each cell of the column is copied from.
        /// </summary>
        public SulDatGridTimePicker() : base(new SulDatGridTimePickerCell())
        {
        }
    }

    public class SulDatGridTimePickerCell : DataGridViewTextBoxCell
    {
        public SulDatGridTimePickerCell()
        {
            Style.Format = "HH:mm";
        }

        public override Type EditType
        {
            get { return typeof(SulDatGridTimePickerEditor); }
        }

        public override Type ValueType
        {
            get { return typeof(DateTime); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            SulDatGridTimePickerEditor editor = (SulDatGridTimePickerEditor)DataGridView.EditingControl;
            object value = GetValue(rowIndex);
            // A value that is not a DateTime (empty or DBNull, as on a new row) opens the picker
            // at 06:00 today.
            editor.Value = value is DateTime ? (DateTime)value : DateTime.Today.AddHours(6);
        }
    }

    // The time picker that a cell of the column is edited with.
    public class SulDatGridTimePickerEditor : DateTimePicker, IDataGridViewEditingControl
    {
        private bool mValueChanged;

        public SulDatGridTimePickerEditor()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "HH:mm";
            ShowUpDown = true;
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }

        public object EditingControlFormattedValue
        {
            // Only the time is handed back as text; the date part of Value is not carried in it.
            get { return Value.ToString("HH:mm"); }
            set
            {
                DateTime time;
                // Text that is not a string or does not parse is ignored, and the picker keeps its
                // time.
                if (value is string && DateTime.TryParse((string)value, out time))
                    Value = time;
            }
        }

        public bool EditingControlValueChanged
        {
            get { return mValueChanged; }
            set { mValueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // The arrow keys stay with the picker so it can move between and step hours and
            // minutes; any other key goes to the grid whenever the grid wants it.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // The flag and NotifyCurrentCellDirty tell the grid an edit is pending, so the value
            // is committed when the edit ends. The null check covers changes made before the
            // editor is attached to a grid.
            mValueChanged = true;
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
