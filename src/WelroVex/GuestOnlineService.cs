/*
 * Shows guest online comments in a grid and lets staff act on them. By default it lists active
 * comments; with View Historic checked it lists inactive comments that have an actioning user,
 * limited to a creation-date range. The two buttons either mark the selected comments as actioned
 * or turn a single comment into a note and then mark it actioned, and both reload the grid
 * afterwards. The mSkipLoad flag is shared between the checkbox handler and loadMessages so that
 * picker changes made in code do not reload the grid on their own. Double-clicking a row passes
 * its reservation ID to the static openResFunc event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using System.Data.SqlTypes;
using System.Linq;

namespace WelroVex
{
    public partial class GuestOnlineService : FormTemplate
    {
        /// <summary>
        /// Static, so one subscriber list serves every instance of this form; double-clicking a row
        /// in any open instance calls it.
        /// </summary>
        public static event openRes openResFunc = null;
        public delegate void openRes(int pReservationID);

        /// <summary>
        /// When true, loadMessages returns at once without clearing or filling the grid.
        /// </summary>
        private bool mSkipLoad;

        /// <summary>
        /// If SdlDB is not Active, the constructor returns straight after InitializeComponent, so
        /// the grid stays empty and the pickers keep their designer state.
        /// </summary>
        public GuestOnlineService()
        {
            InitializeComponent();

            if (!SdlDB.Active)
                return;

            // Starts in live mode: the date pickers are disabled because the active-comment filter
            // does not use a date range.
            ViewHistoricCbx.Checked = fromDateTimePicker.Enabled = ToDateTimePicker.Enabled = false;
            mSkipLoad = false;// Prevent the Time picker from loading the grid mid construction. (There are multiple events that get spawned when they reset their values)
            loadMessages();
        }

        /// <summary>
        /// Clears the grid and refills it from GuestOnlineComments. A row is skipped when its
        /// comment ID is negative, its contact is not in the cache or its reservation ID is not
        /// positive.
        /// </summary>
        private void loadMessages()
        {
            if (mSkipLoad)
                return; // Terminate if the grids are skipped due tro any reason. (Default should be false).

            DataGridView.Rows.Clear();
            // Live mode filter: active comments of any date. The date parameters below are still
            // sent, but this condition does not refer to them.
            string whereCond = " IsActive=" + SdlDB.SQLBoolean(true);

            if (ViewHistoricCbx.Checked)
            {
                // Historic range is half-open and includes the whole To day, e.g. From 1 Mar and
                // To 3 Mar gives DateCreated >= 1 Mar 00:00 and < 4 Mar 00:00.
                whereCond = " IsActive=" + SdlDB.SQLBoolean(false) +
                    " AND ActionedByUserID IS NOT NULL AND DateCreated >= @startDate " +
                    " AND DateCreated < @endDate";
            }
            string sql = @"SELECT CommentID, ContactID, ReservationID, DateCreated, Comments, ActionedByUserID, ActionedDate 
                        FROM GuestOnlineComments 
                        WHERE " + whereCond;

            var dbParams = new List<DBParam>();
            DBParam fromDateParam = new DBParam() { DBType = DbType.DateTime, Name = "@startDate", Value = fromDateTimePicker.Value.Date };
            dbParams.Add(fromDateParam);

            // The day after the To date is the exclusive upper bound, so comments created late on
            // the To date are still included.
            DBParam toDateParam = new DBParam() { DBType = DbType.DateTime, Name = "@endDate", Value = ToDateTimePicker.Value.Date.AddDays(1) };
            dbParams.Add(toDateParam);


            DataTable data = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(sql, dbParams));
            if (data.Rows.Count > 0)
            {
                foreach (DataRow row in data.Rows)
                {
                    int commentID = SdlDB.SQLGetId(row[0]);
                    if (commentID < 0)
                        continue;

                    SdlContact contact = SdlCache.GetContact(SdlDB.SQLGetId(row[1]));
                    if (contact == null)
                        continue;

                    int resID = SdlDB.SQLGetId(row[2]);
                    if (resID <= 0)
                        continue;//If there is no resID, then there is no point proceeding as the data will not be of use.

                    // The Room column is built from the name and description of the reservation's
                    // product.
                    int prodId = SdlDB.DBServer.GetReservationProductID(resID);
                    SdhProduct resProd = SdlCache.GetProduct(prodId);

                    System.DateTime dateCreated = SdlDB.SQLGetDateTime(row[3]);// log date it was created
                    string comment = SdlDB.SQLGetString(row[4]);
                    int actionedByusrID = SdlDB.SQLGetId(row[5]);
                    // Live rows show the time since creation. An actioned row whose ActionedDate
                    // is not SqlDateTime.MinValue shows the time from creation to action instead,
                    // e.g. created 10:00 and actioned 14:30 the same day gives 4h30m.
                    TimeSpan delay = System.DateTime.Now.Subtract(dateCreated);
                    if (actionedByusrID > 0)
                    {
                        // get action time.
                        System.DateTime courseDate = SdlDB.SQLGetDateTime(row[6]);
                        if (courseDate != SqlDateTime.MinValue.Value)
                            delay = courseDate.Subtract(dateCreated);
                    }
                    // Each new row is the last row, so it is addressed by Count - 1. Tag keeps the
                    // comment ID, which the selection and note code read back later.
                    DataGridView.Rows.Add();
                    DataGridView.Rows[DataGridView.Rows.Count - 1].Tag = commentID;
                    DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[this.ReservationID.Index].Value = resID;
                    DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[this.GuestName.Index].Value = contact.Firstname;
                    DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[this.GuestLastname.Index].Value = contact.Lastname;
                    DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[this.Room.Index].Value = resProd.Name + " - "
                                                + resProd.Description + " (Folio: " + resID.ToString() + ")";
                    DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[this.DateTime.Index].Value = dateCreated;
                    DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[this.Message.Index].Value = comment;
                    // The custom format shows days, then hours, minutes and seconds, e.g. 1 day 2h
                    // 5m 9s becomes "1d 02:05:09".
                    DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[this.TimeDelay.Index].Value = delay.ToString(@"d\d\ hh\:mm\:ss") ?? "";
                    DataGridView.Rows[DataGridView.Rows.Count - 1].Cells[this.ActionBy.Index].Value = SdlCache.GetUserFirstLastName(actionedByusrID);
                    // Mark the Guset State Red so the row is visible and can be seen that something is wrong
                    if (delay.TotalDays >= 1 && !ViewHistoricCbx.Checked)
                        DataGridView.Rows[DataGridView.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Does nothing but show a prompt when no row with a usable ID is selected.
        /// </summary>
        private void ActionedBtn_Click(object sender, EventArgs e)
        {
            List<int> commentIDs = getSelectedCommentIDs();
            if (commentIDs.Count <= 0)
                MessageBox.Show("Please Select at least 1 item !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                updateActionedBy(commentIDs);
        }

        /// <summary>
        /// Only positive IDs are joined into the IN list. The rows are set inactive and stamped
        /// with the current user and the database server's GETDATE(). The grid reloads only when
        /// the update reports at least one affected row.
        /// </summary>
        private void updateActionedBy(List<int> commentIDs)
        {
            // Check if its a valid ID///if probably not valid then don't Update//
            string ids = string.Join(",",commentIDs.Where(n => n > 0).Select(n => n.ToString()).ToArray());// Get Actual IDs to Send
            string update = "UPDATE GuestOnlineComments SET "
                            + " IsActive=" + SdlDB.SQLBoolean(false)
                            + " ,ActionedByUserID=" + SdlCache.ActiveUserID.ToString()
                            + " ,ActionedDate=GETDATE()" +
                            " WHERE CommentID IN (" + ids + ")";
            if (SdlDB.DBServer.SetDataSet1(update) > 0)
                loadMessages();// Refresh the List if any rows were updated
        }
        /// <summary>
        /// Returns the Tag comment IDs of the selected rows and leaves out negative ones. An empty
        /// list means nothing usable is selected.
        /// </summary>
        private List<int> getSelectedCommentIDs()
        {
            // first Check if there is a selection //
            List<int> ids = new List<int>();
            if (DataGridView.SelectedRows.Count <= 0 || DataGridView.Rows.Count <= 0)
                return ids;
            else
            {
                foreach (DataGridViewRow row in DataGridView.SelectedRows)
                {
                    int commentID = Convert.ToInt32(row.Tag);
                    if (commentID < 0)
                        continue;

                    ids.Add(commentID);
                }
                return ids;
            }
        }

        /// <summary>
        /// Needs exactly one selected row. It builds a note text from the row, saves the note for
        /// the current user, marks the comment actioned and then offers to reassign the note.
        /// </summary>
        private void ConvertToNoteBtn_Click(object sender, EventArgs e)
        {
            if (DataGridView.SelectedRows.Count <= 0 || DataGridView.Rows.Count <= 0)
                MessageBox.Show("Please Select at least 1 item !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else if (DataGridView.SelectedRows.Count > 1)
                    MessageBox.Show("Please Select only 1 item to convert to a note at a time !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
            {
                string noteDescription = "GOS -";
                // Generate a note to create from the select row
                bool isValidRow = false;
                int commentID = -1;
                // There is only one selected row here. The loop stops after the first row with a
                // non-negative ID, and commentID keeps that ID for the update below.
                foreach (DataGridViewRow row in DataGridView.SelectedRows)
                {
                    commentID = Convert.ToInt32(row.Tag);
                    if (commentID < 0)
                        continue;
                    noteDescription += Environment.NewLine +
                                        " Room: " + row.Cells[this.Room.Index].Value?.ToString() + Environment.NewLine +
                                        " Guest: " + row.Cells[this.GuestName.Index].Value?.ToString() + " " +
                                                            row.Cells[this.GuestLastname.Index].Value?.ToString() + Environment.NewLine +
                                        " Request: " + row.Cells[this.Message.Index].Value.ToString().Trim();
                    isValidRow = true;
                    break;
                }
                if (!isValidRow)
                    MessageBox.Show("Could not Create the Note, Item ID not found", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    // Create New Note and Pass the List to Update As Action By This User
                    SdlNote note = new SdlNote()
                    {
                        Description = noteDescription,
                        IsReminded = false,
                        UserID = SdlCache.ActiveUserID,
                        DueDate = System.DateTime.Now
                    };
                    // The note is passed by ref, and its NoteID is what the reassignment form
                    // opens afterwards. If the save fails, the comment stays active.
                    if (SdlDB.DBServer.SaveNote(ref note, SdlCache.ActiveUserID))
                    {
                        // Marks only this comment actioned. This reloads the grid when the update
                        // succeeds.
                        List<int> commentIDs = new List<int>() { commentID };
                        updateActionedBy(commentIDs);
                        DialogResult result = MessageBox.Show("The Reminder was successfully made under your account.\n\n"
                            +"Would you like to Re-allocate it to another employee?",
                        "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if(result == DialogResult.Yes)
                        {
                            // Shown modeless and owned by this form, so the grid stays usable
                            // while the note form is open.
                            SulNoteForm f = new SulNoteForm(note.NoteID, true);
                            f.Show(this);
                        }
                    }
                    else
                        MessageBox.Show("The Reminder was NOT set successfully.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Switches between live and historic mode and then reloads once. The action buttons are
        /// disabled in historic mode because those comments are already actioned.
        /// </summary>
        private void ViewHistoricCbx_CheckedChanged(object sender, EventArgs e)
        {
            if (ViewHistoricCbx.Checked)
            {
                fromDateTimePicker.Enabled = ToDateTimePicker.Enabled = true;
                // Stops the picker ValueChanged handlers, which each call loadMessages and may
                // adjust the To date, from reloading while both values are reset. The single
                // reload happens at the end of this method.
                mSkipLoad = true;
                // The default historic window is the last 30 days up to and including today.
                fromDateTimePicker.Value = System.DateTime.Today.Date.AddDays(-30);// Try to Add - 1 month from the current date
                ToDateTimePicker.Value = System.DateTime.Today.Date;
                mSkipLoad = false;
                DataGridView.Columns[this.TimeDelay.Index].HeaderText = "Time For Action";
                ActionedBtn.Enabled = ConvertToNoteBtn.Enabled = false;
            }
            else
            {
                fromDateTimePicker.Enabled = ToDateTimePicker.Enabled = false;
                DataGridView.Columns[this.TimeDelay.Index].HeaderText = "Elapsed time since message sent by guest";
                ActionedBtn.Enabled = ConvertToNoteBtn.Enabled = true;
            }
            loadMessages();
        }

        /// <summary>
        /// Keeps To after From: if From is 5 Mar and To is 5 Mar, To becomes 6 Mar. Setting To
        /// raises its own ValueChanged, which also reloads.
        /// </summary>
        private void fromDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Check if the To Date Cannot Go before the From DATE, THen Auto Increment the To Date By 1 day.
            if (fromDateTimePicker.Value.Date >= ToDateTimePicker.Value.Date )
                ToDateTimePicker.Value = fromDateTimePicker.Value.Date.AddDays(1);

            loadMessages();
        }

        /// <summary>
        /// Changes To to the day after From whenever To is not later than From, e.g. From 5 Mar and
        /// To 4 Mar gives To 6 Mar. With the inclusive end date the query then covers 5 and 6 Mar.
        /// </summary>
        private void ToDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (ToDateTimePicker.Value.Date <= fromDateTimePicker.Value.Date)
                ToDateTimePicker.Value = fromDateTimePicker.Value.Date.AddDays(1);
            loadMessages();
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            // Close Dialog
            Close();
        }

        /// <summary>
        /// Clicks on the header row (RowIndex -1) are ignored. The ID is read from the hidden
        /// ReservationID column, and only positive IDs are passed to the event.
        /// </summary>
        private void DataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Open reservation
            if(e.RowIndex > -1 && openResFunc != null)
            {
                int resID = Convert.ToInt32(DataGridView.Rows[e.RowIndex].Cells[ReservationID.Index].Value.ToString());
                if (resID > 0)
                    openResFunc(resID);
            }
        }
    }
}
