using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelroVex
{
    /// <summary>
    /// Time-only editing control for a DataGridView cell: a DateTimePicker with spin buttons
    /// instead of a drop-down calendar.
    /// </summary>
    internal class TimeEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        public TimeEditingControl()
        {
            Format = DateTimePickerFormat.Time;
            ShowUpDown = true;
        }
        #region IDataGridViewEditingControl Members

        public object EditingControlFormattedValue
        {
            get
            {
                // Short time in the current culture, for example "14:30" or "2:30 PM". The setter
                // parses the same text back.
                return Value.ToShortTimeString();
            }
            set
            {
                // Non-string values are ignored and leave Value unchanged.
                if (value is string)
                {
                    try
                    {
                        // This will throw an exception of the string is 
                        // null, empty, or not in the format of a date.
                        Value = DateTime.Parse((string)value);
                    }
                    catch
                    {
                        // In the case of an exception, just use the default
                        // value so we're not left with a null value.
                        Value = DateTime.Now;
                    }
                }
            }
        }

        public object GetEditingControlFormattedValue(
            DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }
        private int rowIndex;
        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Navigation keys always stay with the picker so it can step hours and minutes. Other
            // keys go to the grid only when it asks for them.
            switch (key & Keys.KeyCode)
            {
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Nothing to prepare; selectAll is ignored.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            // The control's size does not depend on its value.
            get { return false; }
        }
        private DataGridView dataGridView;
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }
        private bool valueChanged = false;
        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }
        // Simple override of the DateTimePicker's OnValueChanged. This will allow
        // the DataGridView to be notified that the value in the editing
        // control has changed.
        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Notify the DataGridView, that the value has changed.
            valueChanged = true;
            // The control must be hosted by a grid before Value changes, because
            // EditingControlDataGridView is used here without a null check.
            EditingControlDataGridView.NotifyCurrentCellDirty(true);

            // Call the base method so the DateTimePicker control
            // can handle its own events.
            base.OnValueChanged(eventargs);
        }
        #endregion
    }
}
