/*
 * Shows time and attendance records for a date range in a grid, lets a permitted user tick rows
 * and edit clock in and out times through two floating time pickers, saves those edits with audit
 * fields, and exports the loaded records to an Excel report. The constructor fills the user filter
 * and then calls LoadList, which fetches records for the two date pickers, applies the user
 * filter, fills the grid and keeps a parallel list mTAAUsers of the loaded values. The pickers
 * write edited times straight into grid cells. The save handler deep-copies mTAAUsers, applies the
 * grid values of ticked rows to the copies, and compares them with the originals to decide which
 * audit fields to set before writing each record. Across the file, a clock-out equal to
 * SqlDateTime.MaxValue marks an open shift, an OriginalClockInDate of SqlDateTime.MinValue means
 * no original clock-in is recorded, and an OriginalClockOutDate of SqlDateTime.MaxValue means no
 * original clock-out is recorded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using System.Data.SqlTypes;
using ShMSOffice;
using System.IO;
using System.Runtime.Serialization;

namespace WelroVex
{
    public partial class SulTimeAndAttendance : FormTemplate
    {
        #region "FIELDS"

        /// <summary>
        /// Starts true so the combo, date picker, grid and picker handlers return at once while the
        /// constructor fills the controls; LoadList clears it only after a complete fill, and
        /// nothing sets it back, so if the first fetch returns null every guarded handler stays
        /// inert.
        /// </summary>
        bool mIgnoreEvents = true;

        /// <summary>
        /// Combo item pairing a user ID with the text to show; mID -1 is the "&lt; ALL &gt;" entry,
        /// and LoadList treats only positive IDs as a filter.
        /// </summary>
        private struct ComboStruct
        {
            public Int32 mID;
            public string mDesc;
            /// <summary>
            /// The ComboBox shows each item through ToString, so this override makes the list
            /// display mDesc.
            /// </summary>
            public override string ToString()
            {
                return mDesc;
            }
        }

        /// <summary>
        /// Scratch value holding the last cell display rectangle, reused when sizing and placing
        /// the pickers.
        /// </summary>
        private Rectangle rectangle;
        /// <summary>
        /// Time picker laid over the Clock In cells (cell index 4); being a child of the grid, its
        /// location is in grid coordinates as returned by GetCellDisplayRectangle.
        /// </summary>
        private DateTimePicker dtp;
        /// <summary>
        /// Time picker laid over the Clock Out cells (cell index 5), handled the same way as dtp.
        /// </summary>
        private DateTimePicker dtp1;
        /// <summary>
        /// Copies of the records LoadList put in the grid, matched to rows by TimeAndAttendanceID
        /// and UserID; the save handler compares edits against these and the report reads them.
        /// </summary>
        private List<TimeAndAttendance> mTAAUsers = null;
        /// <summary>
        /// Workbook for the report; DoExcelReport replaces it with a new one on every call.
        /// </summary>
        private SulExcelApplication1 mExcelView = null;
        #endregion

        #region "INITIALIZATIONS"

        /// <summary>
        /// InitializeComponent must run first so the grid exists before the pickers are added to
        /// it, and LoadUsers must run before LoadList so the combo already has "&lt; ALL &gt;"
        /// selected when LoadList reads it.
        /// </summary>
        public SulTimeAndAttendance()
        {
            InitializeComponent();
            dtp = new DateTimePicker();
            dtp1 = new DateTimePicker();
            // Adding the picker to the grid's own Controls collection keeps it inside the grid and
            // lets cell rectangles be used directly as its location.
            this.dataGridView.Controls.Add(dtp);
            dtp.Visible = false;
            dtp.Format = DateTimePickerFormat.Time;
            // Each picker handler writes the picked time into the grid's current row and
            // recomputes that row's total time.
            dtp.ValueChanged += new EventHandler(dtp_TextChange);

            this.dataGridView.Controls.Add(dtp1);
            dtp1.Visible = false;
            dtp1.Format = DateTimePickerFormat.Time;
            dtp1.ValueChanged += new EventHandler(dtp1_TextChange);

            // Save starts disabled; the checkbox branch of the cell click handler enables it once
            // at least one row is ticked.
            ClockOutButton.Enabled = false;
            ExcelRadioButton.Checked = true; // Default 
            if (!SdlCache.ActiveUserMayExecute(714)) ClockOutButton.Enabled = false; // Can clock out users
            // Both format radios are hidden, and Excel was just checked, so Generate Report always
            // takes the Excel path.
            pdfRadio.Visible = false;
            ExcelRadioButton.Visible = false;

            LoadUsers();
            LoadList();
        }

        /// <summary>
        /// Refills the user filter with "&lt; ALL &gt;" (ID -1) first and selected, followed by one
        /// entry per active user flagged for time and attendance; mIgnoreEvents is still true here,
        /// so selecting an item does not reload the grid.
        /// </summary>
        private void LoadUsers()
        {
            usersComboBox.BeginUpdate();
            usersComboBox.Items.Clear();
            ComboStruct a;
            a.mID = -1;
            a.mDesc = "< ALL >";
            // ComboStruct is a value type, so Items.Add stores a boxed copy and reusing the local
            // a for later entries does not change items already added.
            usersComboBox.Items.Add(a);
            // Selecting by value works because the default struct Equals compares field values,
            // matching the boxed copy just added.
            usersComboBox.SelectedItem = a;
            foreach (SdlUser u in SdlCache.Users)
            {
                if (u.IsActive && u.TimeAndAttendance)
                {
                    a.mID = u.UserID;
                    a.mDesc = u.LoginName;
                    usersComboBox.Items.Add(a);
                }
            }
            usersComboBox.EndUpdate();
        }

        #endregion

        #region "EVENT HANDLERS"

        /// <summary>
        /// Fetches records between the start and end picker values, resets mTAAUsers, and rebuilds
        /// the grid. For each record it works out the duration text and wage, then adds a grid row
        /// and a copy to mTAAUsers if no user is selected or the record belongs to the selected
        /// user.
        /// </summary>
        private void LoadList()
        {
            List<TimeAndAttendance> mTAAUsersTemp = SdlDB.DBServer.LoadAllClockedInUsers(startDatePicker.Value, endDatePicker.Value);
            mTAAUsers = new List<TimeAndAttendance>();

            // The grid is only cleared after this check, so on a null result the old rows stay
            // visible while mTAAUsers is already empty.
            if (mTAAUsersTemp == null)
            {
                return;
            }

            Int32 lFirstUser = -1;

            dataGridView.Rows.Clear();

            if (usersComboBox.SelectedItem != null)
            {
                ComboStruct selected = (ComboStruct)(usersComboBox.SelectedItem);
                // The "< ALL >" entry has mID -1, which leaves lFirstUser at -1 and means no
                // filtering.
                if (selected.mID > 0)
                {
                    lFirstUser = selected.mID;
                }
            }

            Decimal lAmount = 0;

            foreach (TimeAndAttendance t in mTAAUsersTemp)
            {
                TimeAndAttendance taa = new TimeAndAttendance();

                string ciso = "";
                lAmount = 0;
                TimeSpan ts;

                {
                    // For an open shift the span is measured up to now; a closed shift uses its
                    // own clock-out.
                    if ((SqlDateTime)t.DateTimeClockout == SqlDateTime.MaxValue)
                    {
                        ts = DateTime.Now - t.DateTimeClockin;
                    }
                    else
                    {
                        ts = t.DateTimeClockout - t.DateTimeClockin;
                    }

                    // Whole days are folded into the hour count: a span of 1 day, 3 hours and 20
                    // minutes gives iTime 27 and the text "27 H, 20 M". A negative span has Days
                    // of zero or less, so nothing is added.
                    Int32 lDaysConvert = 0;
                    if (ts.Days > 0)
                    {
                        lDaysConvert = ts.Days * 24;
                    }
                    Int32 iTime = 0;
                    iTime = ts.Hours + lDaysConvert;

                    // Open shifts display "0 H, 0 M" even though ts was measured to now.
                    if ((SqlDateTime)t.DateTimeClockout == SqlDateTime.MaxValue)
                    {
                        ciso = String.Format("{0} H, {1} M", 0, 0);

                    }
                    else
                    {
                        ciso = String.Format("{0} H, {1} M", iTime, ts.Minutes);
                    }


                    // The user record is loaded for every row to get its hourly rate.
                    SdlUser user = SdlDB.DBServer.LoadUser(t.UserID);
                    if (user.PerHourRate > 0)
                    {
                        String PerHourRateval = user.PerHourRate.ToString();
                        // Wage is worked out only for closed shifts.
                        SqlBoolean bPer = (PerHourRateval != "" && (SqlDateTime)t.DateTimeClockout != SqlDateTime.MaxValue);
                        if (bPer)
                        {
                            // Wage uses whole minutes, with seconds dropped: 7 H, 30 M at a rate
                            // of 20 gives 450 minutes, 7.5 hours and an amount of 150.00.
                            Decimal lhr = iTime * 60 + ts.Minutes;
                            Decimal res = lhr / 60;
                            lAmount = res * user.PerHourRate;
                        }
                    }

                    // When a user is selected, records of other users are skipped entirely: they
                    // go neither into the grid nor into mTAAUsers.
                    if (lFirstUser > 0)
                    {
                        if (t.UserID == lFirstUser)
                        {
                            // Values follow the designer's column order: Time ID, User ID, tick,
                            // name, clock in, clock out, total time, clock-out user, original in,
                            // original out, changed-in user, changed-out user, rate, wage. Date
                            // cells hold formatted text, which the save handler and pickers later
                            // parse back with Convert.ToDateTime under the current culture.
                            dataGridView.Rows.Add(
                                                     t.TimeAndAttendanceID,
                                                     t.UserID,
                                                     false,
                                                     SdlCache.GetUserFirstLastName(t.UserID),
                                                     t.DateTimeClockin.ToString("dd/MM/yyyy HH:mm:ss"),
                                                     (SqlDateTime)t.DateTimeClockout == SqlDateTime.MaxValue ? String.Empty : t.DateTimeClockout.ToString("dd/MM/yyyy HH:mm:ss"),
                                                     ciso,
                                                     SdlCache.GetUserFirstLastName(t.ClockOutUserID),
                                                     (SqlDateTime)t.OriginalClockInDate == SqlDateTime.MinValue ? String.Empty : t.OriginalClockInDate.ToString("dd/MM/yyyy HH:mm:ss"),
                                                     (SqlDateTime)t.OriginalClockOutDate == SqlDateTime.MaxValue ? String.Empty : t.OriginalClockOutDate.ToString("dd/MM/yyyy HH:mm:ss"),
                                                     SdlCache.GetUserFirstLastName(t.ChangedClockInUserID),
                                                     SdlCache.GetUserFirstLastName(t.ChangedClockOutUserID),
                                                     user.PerHourRate.ToString() == "" ? String.Empty : user.PerHourRate.ToString("0.00"),
                                                     lAmount == 0 ? "" : lAmount.ToString("0.00")
                                                  );

                            // A separate TimeAndAttendance is filled field by field, so later
                            // edits to the copies do not touch the fetched record t.
                            taa.TimeAndAttendanceID = t.TimeAndAttendanceID;
                            taa.UserID = t.UserID;
                            taa.DateTimeClockin = t.DateTimeClockin;
                            taa.DateTimeClockout = t.DateTimeClockout;
                            taa.ClockOutUserID = t.ClockOutUserID;
                            taa.OriginalClockInDate = t.OriginalClockInDate;
                            taa.OriginalClockOutDate = t.OriginalClockOutDate;
                            taa.ChangedClockInUserID = t.ChangedClockInUserID;
                            taa.ChangedClockOutUserID = t.ChangedClockOutUserID;

                            mTAAUsers.Add(taa);

                            // Rows.Count - 1 is the row just added; cell 2 is the tick box, cells
                            // 4 and 5 the clock in and out times.
                            if (!SdlCache.ActiveUserMayExecute(714)) // Can clock out users
                            {
                                dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[2].ReadOnly = true;
                            }
                            if (!SdlCache.ActiveUserMayExecute(715)) // Can change clock in/out times
                            {
                                dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[4].ReadOnly = true;
                                dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[5].ReadOnly = true;
                            }
                            // Rate and wage cells (12 and 13) are made read-only on every row,
                            // whatever the user's permissions.
                            dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[12].ReadOnly = true;
                            dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[13].ReadOnly = true;
                        }
                    }
                    else
                    {
                        // Unfiltered case: every record gets a row, with the same values and
                        // read-only rules as the filtered branch.
                        dataGridView.Rows.Add(
                                                t.TimeAndAttendanceID,
                                                t.UserID,
                                                false,
                                                SdlCache.GetUserFirstLastName(t.UserID),
                                                t.DateTimeClockin.ToString("dd/MM/yyyy HH:mm:ss"),
                                                (SqlDateTime)t.DateTimeClockout == SqlDateTime.MaxValue ? String.Empty : t.DateTimeClockout.ToString("dd/MM/yyyy HH:mm:ss"),
                                                ciso,
                                                SdlCache.GetUserFirstLastName(t.ClockOutUserID),
                                                (SqlDateTime)t.OriginalClockInDate == SqlDateTime.MinValue ? String.Empty : t.OriginalClockInDate.ToString("dd/MM/yyyy HH:mm:ss"),
                                                (SqlDateTime)t.OriginalClockOutDate == SqlDateTime.MaxValue ? String.Empty : t.OriginalClockOutDate.ToString("dd/MM/yyyy HH:mm:ss"),
                                                SdlCache.GetUserFirstLastName(t.ChangedClockInUserID),
                                                SdlCache.GetUserFirstLastName(t.ChangedClockOutUserID),
                                                user.PerHourRate.ToString() == "" ? String.Empty : user.PerHourRate.ToString("0.00"),
                                                lAmount == 0 ? "" : lAmount.ToString("0.00")
                                             );


                        taa.TimeAndAttendanceID = t.TimeAndAttendanceID;
                        taa.UserID = t.UserID;
                        taa.DateTimeClockin = t.DateTimeClockin;
                        taa.DateTimeClockout = t.DateTimeClockout;
                        taa.ClockOutUserID = t.ClockOutUserID;
                        taa.OriginalClockInDate = t.OriginalClockInDate;
                        taa.OriginalClockOutDate = t.OriginalClockOutDate;
                        taa.ChangedClockInUserID = t.ChangedClockInUserID;
                        taa.ChangedClockOutUserID = t.ChangedClockOutUserID;

                        mTAAUsers.Add(taa);

                        if (!SdlCache.ActiveUserMayExecute(714)) // Can clock out users
                        {
                            dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[2].ReadOnly = true;
                        }
                        if (!SdlCache.ActiveUserMayExecute(715)) // Can change clock in/out times
                        {
                            dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[4].ReadOnly = true;
                            dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[5].ReadOnly = true;
                        }
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[12].ReadOnly = true;
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[13].ReadOnly = true;
                    }

                }
            }
            // Sorts rows by the Time ID column; mTAAUsers keeps its load order, which does no harm
            // because the save handler matches rows by IDs, not by position.
            dataGridView.Sort(dataGridView.Columns[0], ListSortDirection.Ascending);
            // Handlers become active only after the first complete load.
            mIgnoreEvents = false;
        }

        /// <summary>
        /// Writes the item to a memory stream with DataContractSerializer and reads it back, giving
        /// an independent object graph so changes to the copy leave the source untouched; T must be
        /// serializable by DataContractSerializer.
        /// </summary>
        private static T DeepCopy<T>(T item)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, item);
            stream.Seek(0, SeekOrigin.Begin);
            T result = (T)serializer.ReadObject(stream);
            stream.Close();
            return result;
        }

        /// <summary>
        /// Runs in three phases: copy each ticked row's edited times onto deep copies of the loaded
        /// records, ask for confirmation, then for each edited copy find its original and its grid
        /// row, set the audit fields, save it and log an activity. The form closes only when every
        /// attempted save reports success.
        /// </summary>
        private void ClockOutButton_Click(object sender, EventArgs e)
        {
            if (mTAAUsers == null || mTAAUsers.Count <= 0)
            {
                return;
            }

            List<string> userNames = new List<string>();
            List<TimeAndAttendance> savedRows = new List<TimeAndAttendance>();

            // Sorting before the copy means mTAAUsers1 comes out in Time ID order as well.
            mTAAUsers = mTAAUsers.OrderBy(t => t.TimeAndAttendanceID).ToList();
            List<TimeAndAttendance> mTAAUsers1 = DeepCopy(mTAAUsers);
            // For each grid row, the matching copy is the one with the same Time ID and User ID;
            // ticked rows stop the inner search at their match, unticked rows are left unchanged.
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                foreach (TimeAndAttendance t in mTAAUsers1)
                {
                    if (dataGridView.Rows[i].Cells[0].Value.ToString() == t.TimeAndAttendanceID.ToString() &&
                       dataGridView.Rows[i].Cells[1].Value.ToString() == t.UserID.ToString())
                    {

                        if (Convert.ToBoolean(dataGridView.Rows[i].Cells[2].Value) == true)
                        {
                            String userid = dataGridView.Rows[i].Cells[1].Value.ToString();
                            SdlUser user = SdlCache.GetUserFromUserID(Convert.ToInt32(userid));
                            userNames.Add(user.Firstname + " " + user.Lastname);

                            // The cell may hold formatted text from LoadList or a DateTime written
                            // by a picker; Convert.ToDateTime accepts both.
                            t.DateTimeClockin = Convert.ToDateTime(dataGridView.Rows[i].Cells[4].Value);
                            SqlBoolean bCheckClockOutTime = (dataGridView.Rows[i].Cells[5].Value.ToString() != "");
                            // An open shift keeps its MaxValue clock-out here; a clock-out typed
                            // for it is applied in the third phase, where it counts as a new
                            // clock-out.
                            if (bCheckClockOutTime && (SqlDateTime)t.DateTimeClockout != SqlDateTime.MaxValue)
                            {
                                t.DateTimeClockout = Convert.ToDateTime(dataGridView.Rows[i].Cells[5].Value);
                            }

                            savedRows.Add(t);
                            break;
                        }
                    }
                }
            }


            // Names are joined with ",\n", so two users give "Ann Lee,\nBo Kim,\n" inside the
            // prompt.
            if (savedRows.Count > 0)
            {
                string names = "";
                foreach (string name in userNames)
                {
                    names += name + ",\n";
                }
                // No is the default button, and any answer other than Yes returns without saving
                // anything.
                if (MessageBox.Show(this, "The following user(s) " + names + " clock in/out times has been changed. Continue?",
                    "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

                Boolean bAllSaved = true;
                // For each edited copy, first find the untouched original by IDs, then the grid
                // row by IDs so the clock-out cell can be read again.
                foreach (TimeAndAttendance savRow in savedRows)
                {
                    foreach (TimeAndAttendance mTAAUser in mTAAUsers)
                    {
                        if (mTAAUser.TimeAndAttendanceID == savRow.TimeAndAttendanceID &&
                            mTAAUser.UserID == savRow.UserID)
                        {
                            for (Int32 i = 0; i < dataGridView.Rows.Count; i++)
                            {
                                if (dataGridView.Rows[i].Cells[0].Value.ToString() == savRow.TimeAndAttendanceID.ToString() &&
                                dataGridView.Rows[i].Cells[1].Value.ToString() == savRow.UserID.ToString())
                                {
                                    // The first change of a clock-in records the value it
                                    // replaced; later changes keep that earliest original because
                                    // it is only set while still MinValue. The active user is
                                    // recorded as the editor either way.
                                    if (savRow.DateTimeClockin != mTAAUser.DateTimeClockin)
                                    {
                                        if ((SqlDateTime)savRow.OriginalClockInDate == SqlDateTime.MinValue)
                                        {
                                            savRow.OriginalClockInDate = mTAAUser.DateTimeClockin;
                                        }
                                        savRow.ChangedClockInUserID = SdlCache.ActiveUserID;
                                    }
                                    else
                                    {
                                        // Clock-in unchanged: the editor is only overwritten if
                                        // the copy's changed-by user differs from the original's.
                                        if (savRow.ChangedClockInUserID != mTAAUser.ChangedClockInUserID)
                                        {
                                            savRow.ChangedClockInUserID = SdlCache.ActiveUserID;
                                        }
                                    }

                                    // An open shift with a clock-out now entered in the grid
                                    // counts as a clock-out: it takes the grid time, stamps
                                    // OriginalClockOutDate with now and records the active user as
                                    // the one who clocked out.
                                    SqlBoolean bCheckClockOutTime = (dataGridView.Rows[i].Cells[5].Value.ToString() != "");
                                    if (bCheckClockOutTime && (SqlDateTime)savRow.DateTimeClockout == SqlDateTime.MaxValue)
                                    {
                                        savRow.DateTimeClockout = Convert.ToDateTime(dataGridView.Rows[i].Cells[5].Value);
                                        savRow.OriginalClockOutDate = DateTime.Now;
                                        savRow.ClockOutUserID = SdlCache.ActiveUserID;

                                        // A user with unclosed rows in SdPOSTabs cannot be clocked
                                        // out; continue moves on to the next grid row, so this
                                        // record is neither saved nor counted as a failed save,
                                        // and bAllSaved stays as it was.
                                        if (SdlDB.DBServer.CountRows("SdPOSTabs", "WHERE UserID=" + SdlDB.SQLSetIdParm(savRow.UserID) + " AND Closed=" + SdlDB.SQLBoolean(false)) > 0)
                                        {
                                            MessageBox.Show(this, SdlCache.GetUserFirstLastName(savRow.UserID) + " has open tables in POS.\nPlease close the tables before Clocking out.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        // Closed shift: a changed clock-out records the value it
                                        // replaced and the editor, but only the first time, while
                                        // OriginalClockOutDate is still MaxValue.
                                        bCheckClockOutTime = (savRow.DateTimeClockout != mTAAUser.DateTimeClockout);
                                        if (bCheckClockOutTime && (SqlDateTime)savRow.OriginalClockOutDate == SqlDateTime.MaxValue)
                                        {
                                            savRow.OriginalClockOutDate = mTAAUser.DateTimeClockout;
                                            savRow.ChangedClockOutUserID = SdlCache.ActiveUserID;
                                        }
                                        else
                                        {
                                            if (savRow.ChangedClockOutUserID != mTAAUser.ChangedClockOutUserID)
                                            {
                                                savRow.ChangedClockOutUserID = SdlCache.ActiveUserID;
                                            }
                                        }
                                    }

                                    // A failed save only clears bAllSaved; the loop carries on
                                    // with the remaining records.
                                    Boolean bOK = SdlDB.DBServer.SaveUserTimeAndAttendance(savRow, true);
                                    if (!bOK) bAllSaved = false;

                                    // Add activity
                                    if (bOK)
                                    {
                                        // The activity entry is written only after a successful
                                        // save.
                                        SdlDB.DBServer.AddActivity(
                                                                    SdlCache.GetUserFirstLastName(SdlCache.ActiveUserID) +
                                                                    " changed Time & Attendance Clockin/out times for " + SdlCache.GetUserFirstLastName(savRow.UserID),
                                                                    ActivityCategory.TimeAndAttendance, SdlCache.ActiveUserID, SdlCache.ActiveUserID);
                                    }
                                    // This break leaves the grid row search once the matching row
                                    // is handled; the break below then leaves the search for the
                                    // original.
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }

                // Success closes the form; otherwise the form stays open with the grid as edited.
                if (bAllSaved) this.Close();
                else MessageBox.Show(this, "Not all changes could be saved.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(this, "No users selected.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Changing the user filter reloads the grid from the server, discarding unsaved edits.
        /// </summary>
        private void usersComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mIgnoreEvents) return;
            LoadList();
        }

        /// <summary>
        /// Reloads only when the dropdown calendar closes; a date typed into the picker does not
        /// reload here.
        /// </summary>
        private void startDatePicker_CloseUp(object sender, EventArgs e)
        {
            if (mIgnoreEvents) return;
            LoadList();
        }

        /// <summary>
        /// Same reload rule as the start date picker.
        /// </summary>
        private void endDatePicker_CloseUp(object sender, EventArgs e)
        {
            if (mIgnoreEvents) return;
            LoadList();
        }

        /// <summary>
        /// Hides both pickers, then acts on the clicked column. On a clock cell, the pickers are
        /// enabled only if the row is ticked. On the tick column, and only with permission 714, it
        /// toggles the tick and recomputes whether Save is enabled. Finally it lays the matching
        /// picker over a clicked clock cell; without permission 715 the picker is shown but
        /// disabled.
        /// </summary>
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (mIgnoreEvents) return;

            dtp.Visible = false;
            dtp1.Visible = false;

            // Header clicks come with a row or column index of -1 and are ignored.
            if (dataGridView.Rows == null || dataGridView.Rows.Count <= 0 || e.RowIndex < 0 || e.ColumnIndex < 0) return;

            string UserID = dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString();

            if (dataGridView.Columns[e.ColumnIndex].Name == "clockIn" ||
                dataGridView.Columns[e.ColumnIndex].Name == "clockOut")
            {
                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    if (i == e.RowIndex)
                    {
                        if (!Convert.ToBoolean(dataGridView.Rows[i].Cells[2].Value))
                        {
                            dtp.Enabled = false;
                            dtp1.Enabled = false;
                        }
                        else
                        {
                            dtp.Enabled = true;
                            dtp1.Enabled = true;
                        }
                    }
                }
            }
            else if (dataGridView.Columns[e.ColumnIndex].Name == "checkbox" && SdlCache.ActiveUserMayExecute(714)) // Can clock out users
            {
                // newR counts down by one for each unticked row it passes and up by one when the
                // clicked row becomes ticked, which ends the loop. Save is enabled when newR >
                // -rowCount, meaning at least one row is ticked. With 3 rows, unticking row 1
                // while row 2 stays ticked gives -1, -1, 0, so newR is -2 > -3 and Save stays
                // enabled; with nothing ticked newR reaches -3 and Save is disabled.
                Int32 newR = 0;
                Int32 totalNewR;
                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    DataGridView dgv = (DataGridView)(sender);
                    DataGridViewCell cell = dgv[e.ColumnIndex, e.RowIndex];
                    bool m = false;
                    if (e.RowIndex == i)
                    {
                        // A null or empty cell value leaves m false, so the click unticks the row.
                        if (cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
                            m = !Convert.ToBoolean(cell.Value);
                        if (m)
                        {
                            dgv.Rows[i].Cells[2].Value = true;
                            if (SdlCache.ActiveUserMayExecute(714)) newR++;  // Can clock out users
                            break;
                        }
                        else
                        {
                            dgv.Rows[i].Cells[2].Value = false;
                        }
                    }
                    if (Convert.ToBoolean(dgv.Rows[i].Cells[2].Value) == false) newR--; //if checkbox not checked  
                }

                totalNewR = dataGridView.Rows.Count * -1;
                if (newR > totalNewR) ClockOutButton.Enabled = true;
                else ClockOutButton.Enabled = false;
            }

            if (!SdlCache.ActiveUserMayExecute(715)) // Can change clock in/out times
            {
                // Clock Out Time Select
                if (dataGridView.Columns[e.ColumnIndex].Name == "clockOut" && dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString() == UserID)
                {
                    rectangle = this.dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    dtp1.Size = new Size(rectangle.Width, rectangle.Height);
                    dtp1.Location = new Point(rectangle.X, rectangle.Y);

                    dtp1.Visible = true;
                    dtp1.Enabled = false;
                    dtp1.ValueChanged -= new EventHandler(dtp1_TextChange);
                    // The handler is detached while the picker is loaded from the cell, so showing
                    // the current value does not write back into the grid; an empty clock-out cell
                    // blanks the picker text.
                    if (dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString() == "") dtp1.Text = "";
                    else dtp1.Value = Convert.ToDateTime(dataGridView.Rows[e.RowIndex].Cells[5].Value);
                    dtp1.ValueChanged += new EventHandler(dtp1_TextChange);
                }

                // Clock In Time Select
                if (dataGridView.Columns[e.ColumnIndex].Name == "clockIn" && dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString() == UserID)
                {
                    rectangle = this.dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    dtp.Size = new Size(rectangle.Width, rectangle.Height);
                    dtp.Location = new Point(rectangle.X, rectangle.Y);

                    dtp.Visible = true;
                    dtp.Enabled = false;
                    // Same detach and reload as above, for the clock-in picker.
                    dtp.ValueChanged -= new EventHandler(dtp_TextChange);
                    dtp.Value = Convert.ToDateTime(dataGridView.Rows[e.RowIndex].Cells[4].Value);
                    dtp.ValueChanged += new EventHandler(dtp_TextChange);
                }
            }
            else if (dataGridView.Columns[e.ColumnIndex].Name == "clockOut")
            {
                // With permission 715, the picker's enabled state is the one set earlier from the
                // row's tick.
                rectangle = this.dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                dtp1.Size = new Size(rectangle.Width, rectangle.Height);
                dtp1.Location = new Point(rectangle.X, rectangle.Y);

                dtp1.Visible = true;
                dtp1.ValueChanged -= new EventHandler(dtp1_TextChange);
                if (dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString() == "") dtp1.Text = "";
                else dtp1.Value = Convert.ToDateTime(dataGridView.Rows[e.RowIndex].Cells[5].Value);
                dtp1.ValueChanged += new EventHandler(dtp1_TextChange);
            }
            else if (dataGridView.Columns[e.ColumnIndex].Name == "clockIn")
            {
                rectangle = this.dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                dtp.Size = new Size(rectangle.Width, rectangle.Height);
                dtp.Location = new Point(rectangle.X, rectangle.Y);

                dtp.Visible = true;
                dtp.ValueChanged -= new EventHandler(dtp_TextChange);
                dtp.Value = Convert.ToDateTime(dataGridView.Rows[e.RowIndex].Cells[4].Value);
                dtp.ValueChanged += new EventHandler(dtp_TextChange);
            }

        }

        /// <summary>
        /// Handles a new clock-out picked by the user. A clock-out earlier than the clock-in pulls
        /// the clock-in back to the same value, so the span never goes negative. It then stores the
        /// picked value in the current cell and rewrites the total time cell (6): clock-in 09:00
        /// and clock-out 17:45 give "8 H, 45 M".
        /// </summary>
        private void dtp1_TextChange(object sender, EventArgs e)
        {
            if (mIgnoreEvents) return;

            Int32 Time;
            DateTime clockInTime = Convert.ToDateTime(dataGridView.CurrentRow.Cells[4].Value);
            DateTime clockOutTime = dtp1.Value;

            if (clockOutTime < clockInTime)
            {
                dtp.Value = clockOutTime;
                dataGridView.CurrentRow.Cells[4].Value = dtp.Value;
            }

            DateTime ClockoutTime = dtp1.Value;

            // The cell now holds a DateTime rather than text; later reads go through
            // Convert.ToDateTime either way.
            dataGridView.CurrentCell.Value = dtp1.Value;

            String ctime = "";
            TimeSpan ts;
            if ((SqlDateTime)ClockoutTime != SqlDateTime.MaxValue)
            {
                ts = ClockoutTime - Convert.ToDateTime(dataGridView.CurrentRow.Cells[4].Value);
            }
            else
            {
                ts = DateTime.Now - clockInTime;
            }


            Int32 lDaysConvert = 0;
            if (ts.Days > 0)
            {
                lDaysConvert = ts.Days * 24;
            }
            Time = ts.Hours + lDaysConvert;

            ctime = String.Format("{0} H, {1} M", Time, ts.Minutes);
            dataGridView.CurrentRow.Cells[6].Value = ctime;
        }

        /// <summary>
        /// Handles a new clock-in picked by the user. If a clock-out exists and is now earlier, it
        /// is pushed forward to the clock-in, then the total time cell is recomputed the same way
        /// as for the clock-out picker. For an open shift (empty clock-out cell) only the clock-in
        /// cell is written.
        /// </summary>
        private void dtp_TextChange(object sender, EventArgs e)
        {
            if (mIgnoreEvents) return;

            DateTime clockInTime = dtp.Value;

            if (dataGridView.CurrentRow.Cells[5].Value != null && dataGridView.CurrentRow.Cells[5].Value.ToString() != "")
            {
                DateTime clockOutTime = Convert.ToDateTime(dataGridView.CurrentRow.Cells[5].Value);
                if (clockInTime > clockOutTime)
                {
                    dtp1.Value = clockInTime;
                    dataGridView.CurrentRow.Cells[5].Value = dtp1.Value;
                }

                DateTime ClockoutTime = Convert.ToDateTime(dataGridView.CurrentRow.Cells[5].Value);

                dataGridView.CurrentCell.Value = dtp.Value;

                String ctime = "";
                TimeSpan ts;
                if ((SqlDateTime)ClockoutTime != SqlDateTime.MaxValue)
                {
                    ts = ClockoutTime - dtp.Value;
                }
                else
                {
                    ts = DateTime.Now - clockInTime;
                }

                Int32 lDaysConvert = 0;
                if (ts.Days > 0)
                {
                    lDaysConvert = ts.Days * 24;
                }
                Int32 Time = ts.Hours + lDaysConvert;

                ctime = String.Format("{0} H, {1} M", Time, ts.Minutes);
                dataGridView.CurrentRow.Cells[6].Value = ctime;
            }
            else
            {
                dataGridView.CurrentCell.Value = dtp.Value;
            }
        }

        private void GenerateReportButton_Click(object sender, EventArgs e)
        {
            // No report is produced until the first load has finished.
            if (mIgnoreEvents) return;

            if (pdfRadio.Checked)
            {
            }
            else if (ExcelRadioButton.Checked)
            {
                // The constructor checks the Excel radio and hides both radios, so this is the
                // branch that runs.
                DoExcelReport();
            }
        }

        /// <summary>
        /// Builds the report from mTAAUsers, that is, the records of the last load with its user
        /// filter, not the unsaved grid edits. Rows 1 to 5 hold venue, date range, timestamp, a
        /// blank row and a description; row 6 is blank; column headers go on row 7. Records follow,
        /// sorted by user and then clock-in, with a bold subtotal row of time and wage at the end
        /// of each user's group.
        /// </summary>
        private void DoExcelReport()
        {
            Cursor OC = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            mExcelView = new SulExcelApplication1("Time & Attendance");

            // This is the same list object, not a copy; the OrderBy further down builds a new
            // list, so mTAAUsers keeps its order.
            List<TimeAndAttendance> mTAAUsers1 = mTAAUsers;
            SdlUser user = null;
            Decimal iAmount = 0;

            Int32 iCol = 1;
            Int32 iRow = 1;

            try
            {
                if (mTAAUsers1 == null || mTAAUsers1.Count <= 0)
                {
                    this.Cursor = OC;
                    MessageBox.Show("No data to display", "", MessageBoxButtons.OK);
                    return;
                }

                mExcelView.setCellValue(iRow++, iCol, SdlCache.ActiveVenueName);
                mExcelView.setCellValue(iRow++, iCol,
                    "Time & Attendance Report from " + startDatePicker.Value.ToString("dd/MM/yyyy") + " to " + endDatePicker.Value.ToString("dd/MM/yyyy"));
                mExcelView.setCellValue(iRow++, iCol, "Generated on " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                iRow++;
                mExcelView.setCellValue(iRow++, iCol, "this report lists all clocked in/out info for users within the selected dates.");
                iRow++;
                mExcelView.setRowFontBold(iRow);
                mExcelView.setColWidth(iCol, 25);
                mExcelView.setColFontSize(iCol, 8);
                mExcelView.setColAlignment(iCol, HorizontalAlignment.Left);
                mExcelView.setCellValue(iRow, iCol, "Employee Name");

                iCol++;
                mExcelView.setColWidth(iCol, 25);
                mExcelView.setColFontSize(iCol, 8);
                mExcelView.setColAlignment(iCol, HorizontalAlignment.Left);
                mExcelView.setCellValue(iRow, iCol, "Clock In");
                mExcelView.setColFormat(iCol, "MM/dd/yyyy HH:mm:ss");

                iCol++;
                mExcelView.setColWidth(iCol, 25);
                mExcelView.setColFontSize(iCol, 8);
                mExcelView.setColAlignment(iCol, HorizontalAlignment.Left);
                mExcelView.setCellValue(iRow, iCol, "Clock Out");
                mExcelView.setColFormat(iCol, "MM/dd/yyyy HH:mm:ss");

                iCol++;
                mExcelView.setColWidth(iCol, 25);
                mExcelView.setColFontSize(iCol, 8);
                mExcelView.setColAlignment(iCol, HorizontalAlignment.Center);
                mExcelView.setCellValue(iRow, iCol, "Total Time");

                iCol++;
                mExcelView.setColWidth(iCol, 25);
                mExcelView.setColFontSize(iCol, 8);
                mExcelView.setColAlignment(iCol, HorizontalAlignment.Left);
                mExcelView.setCellValue(iRow, iCol, "Clock Out User");

                iCol++;
                mExcelView.setColWidth(iCol, 25);
                mExcelView.setColFontSize(iCol, 8);
                mExcelView.setColAlignment(iCol, HorizontalAlignment.Left);
                mExcelView.setCellValue(iRow, iCol, "Original Clock In");
                mExcelView.setColFormat(iCol, "MM/dd/yyyy HH:mm:ss");

                iCol++;
                mExcelView.setColWidth(iCol, 25);
                mExcelView.setColFontSize(iCol, 8);
                mExcelView.setColAlignment(iCol, HorizontalAlignment.Left);
                mExcelView.setCellValue(iRow, iCol, "Original Clock Out");
                mExcelView.setColFormat(iCol, "MM/dd/yyyy HH:mm:ss");

                iCol++;
                mExcelView.setColWidth(iCol, 25);
                mExcelView.setColFontSize(iCol, 8);
                mExcelView.setColAlignment(iCol, HorizontalAlignment.Left);
                mExcelView.setCellValue(iRow, iCol, "Changed Clock In User");

                iCol++;
                mExcelView.setColWidth(iCol, 25);
                mExcelView.setColFontSize(iCol, 8);
                mExcelView.setColAlignment(iCol, HorizontalAlignment.Left);
                mExcelView.setCellValue(iRow, iCol, "Changed Clock Out User");

                iCol++;
                mExcelView.setColWidth(iCol, 20);
                mExcelView.setColFontSize(iCol, 8);
                mExcelView.setColAlignment(iCol, HorizontalAlignment.Right);
                mExcelView.setCellValue(iRow, iCol, "Rate Per Hour");

                iCol++;
                mExcelView.setColWidth(iCol, 20);
                mExcelView.setColFontSize(iCol, 8);
                mExcelView.setColAlignment(iCol, HorizontalAlignment.Right);
                mExcelView.setCellValue(iRow, iCol, "Total Wage");

                // Sorting by user groups each user's rows together, which the subtotal logic below
                // depends on.
                mTAAUsers1 = mTAAUsers1.OrderBy(U => U.UserID).ThenBy(U => U.DateTimeClockin).ToList();
                Int32 iTotMins, iTotHrs, subCol, subCol2;
                iTotHrs = 0;
                iTotMins = 0;
                // -1 means no group has started yet, so the first record opens a group without
                // writing a subtotal first.
                Int32 iLastUser = -1; // First Create a dummy
                // Start values for the subtotal label columns; each record resets them to the
                // column before Total Time (3) and before Total Wage (10).
                subCol = 3;
                subCol2 = 10;
                decimal PerHourRateTotal = 0; //Reset PerHourRateTotal

                foreach (TimeAndAttendance t in mTAAUsers1)
                {
                    iCol = 1;
                    iAmount = 0; // Reset PerDayRate
                    iRow++;
                    // A new group starts when the user ID changes; the previous group's subtotal
                    // goes on the row just reserved for this record.
                    if (iLastUser <= 0 || iLastUser != t.UserID || user == null)
                    {
                        if (iLastUser > 0) // Totals for previous user
                        {
                            // Convert Mins > 60 to hrs
                            while (iTotMins >= 60)
                            {
                                iTotMins -= 60;
                                iTotHrs++;
                            }

                            mExcelView.setRowFontBold(iRow);
                            mExcelView.setCellAlignment(iRow, subCol, HorizontalAlignment.Right);
                            mExcelView.setCellValue(iRow, subCol, "Total Time");
                            mExcelView.setCellValue(iRow, subCol + 1, String.Format("{0} hours, {1} minutes", iTotHrs, iTotMins));

                            mExcelView.setCellValue(iRow, subCol2, "Total Wage");
                            mExcelView.setCellValue(iRow, subCol2 + 1, (PerHourRateTotal == 0 ? String.Empty : SdlCache.ActiveVenueCurrencySymbol + PerHourRateTotal.ToString("0.00")));
                            // Two increments leave one blank row between a subtotal and the next
                            // group's first record.
                            iRow++;
                            iRow++;
                        }

                        PerHourRateTotal = 0; //Reset Total
                        Int32 First = 0;
                        iTotMins = First;
                        iTotHrs = First;

                        iLastUser = t.UserID;

                        // Rate and display name for the whole group come from this one load.
                        user = SdlDB.DBServer.LoadUser(t.UserID);


                    }


                    mExcelView.setCellValue(iRow, iCol++, SdlCache.DisplayName(user));
                    mExcelView.setCellValue(iRow, iCol++, t.DateTimeClockin.ToString());
                    mExcelView.setCellValue(iRow, iCol++, (SqlDateTime)t.DateTimeClockout == SqlDateTime.MaxValue ? String.Empty : t.DateTimeClockout.ToString());
                    string time = "";
                    TimeSpan ts;
                    if ((SqlDateTime)t.DateTimeClockout == SqlDateTime.MaxValue)
                    {
                        ts = DateTime.Now - t.DateTimeClockin;
                    }
                    else
                    {
                        ts = t.DateTimeClockout - t.DateTimeClockin;
                    }

                    // A zero-length span shows an empty cell instead of "0 hours, 0 minutes".
                    if ((Int32)ts.TotalHours == 0 && ts.Minutes == 0)
                    {
                        time = "";
                    }
                    else
                    {
                        time = string.Format("{0} hours, {1} minutes", (Int32)ts.TotalHours, ts.Minutes);
                    }

                    // Add Time
                    iTotHrs += (Int32)ts.TotalHours;
                    iTotMins += ts.Minutes;

                    Int32 lDaysConvert = 0;
                    if (ts.Days > 0)
                    {
                        lDaysConvert = ts.Days * 24;
                    }
                    Int32 Time = 0;
                    Time = ts.Hours + lDaysConvert;

                    // Same wage rule as LoadList: whole minutes times the hourly rate, and only
                    // for closed shifts, so an open shift adds time to the subtotal but no wage.
                    if (user.PerHourRate > 0)
                    {
                        String PerHourRateval = user.PerHourRate.ToString();
                        SqlBoolean bPer = (PerHourRateval != "" && (SqlDateTime)t.DateTimeClockout != SqlDateTime.MaxValue);


                        if (bPer)
                        {
                            Decimal seco = Time * 60 + ts.Minutes;
                            Decimal result = seco / 60;
                            iAmount = result * user.PerHourRate;
                        }
                    }

                    // iCol is 4 at this point, so subCol is 3 and the subtotal label sits left of
                    // the Total Time column.
                    subCol = iCol - 1;

                    mExcelView.setCellValue(iRow, iCol++, time);
                    mExcelView.setCellValue(iRow, iCol++, SdlCache.GetUserFirstLastName(t.ClockOutUserID));
                    mExcelView.setCellValue(iRow, iCol++, (SqlDateTime)t.OriginalClockInDate == SqlDateTime.MinValue ? String.Empty : t.OriginalClockInDate.ToString());
                    mExcelView.setCellValue(iRow, iCol++, (SqlDateTime)t.OriginalClockOutDate == SqlDateTime.MaxValue ? String.Empty : t.OriginalClockOutDate.ToString());
                    mExcelView.setCellValue(iRow, iCol++, SdlCache.GetUserFirstLastName(t.ChangedClockInUserID));
                    mExcelView.setCellValue(iRow, iCol++, SdlCache.GetUserFirstLastName(t.ChangedClockOutUserID));
                    mExcelView.setColAlignment(iCol, HorizontalAlignment.Right);
                    mExcelView.setCellValue(iRow, iCol++, (user.PerHourRate.ToString() == "" ? String.Empty : SdlCache.ActiveVenueCurrencySymbol + user.PerHourRate.ToString("0.00")));
                    mExcelView.setColAlignment(iCol, HorizontalAlignment.Right);
                    // iCol is 11 at this point, so subCol2 is 10: the "Total Wage" label lands in
                    // the rate column and the amount in the wage column.
                    subCol2 = iCol - 1;

                    // Group wage subtotal; it is reset whenever a new user group starts.
                    PerHourRateTotal += iAmount;

                    mExcelView.setCellValue(iRow, iCol++, (iAmount == 0 ? "" : SdlCache.ActiveVenueCurrencySymbol + iAmount.ToString("0.00")));
                }



                // The last group gets its subtotal on the row straight after its final record,
                // with no blank row between them.
                if (iLastUser > 0)
                {
                    iRow++;
                    // Convert Mins > 60 to hrs
                    while (iTotMins >= 60)
                    {
                        iTotMins -= 60;
                        iTotHrs++;
                    }

                    mExcelView.setRowFontBold(iRow);
                    mExcelView.setCellAlignment(iRow, subCol, HorizontalAlignment.Right);
                    mExcelView.setCellValue(iRow, subCol, "Total Time");
                    mExcelView.setCellValue(iRow, subCol + 1, String.Format("{0} hours, {1} minutes", iTotHrs, iTotMins));

                    mExcelView.setCellValue(iRow, subCol2, "Total Wage");
                    mExcelView.setCellValue(iRow, subCol2 + 1, (PerHourRateTotal == 0 ? String.Empty : SdlCache.ActiveVenueCurrencySymbol + PerHourRateTotal.ToString("0.00")));
                }

                mExcelView.showExcel();
                this.Cursor = OC;

            }
            catch (Exception e)
            {
                // Rethrows with the same message and keeps the caught exception as the inner
                // exception.
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Each pass overwrites the last, so both pickers end up over the clock in and out cells of
        /// the last row; their visibility is not changed.
        /// </summary>
        private void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                rectangle = this.dataGridView.GetCellDisplayRectangle(4, i, true);

                dtp.Size = new Size(rectangle.Width, rectangle.Height);
                dtp.Location = new Point(rectangle.X, rectangle.Y);

                rectangle = this.dataGridView.GetCellDisplayRectangle(5, i, true);

                dtp1.Size = new Size(rectangle.Width, rectangle.Height);
                dtp1.Location = new Point(rectangle.X, rectangle.Y);
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SulTimeAndAttendance_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so the grid is already filled when this permission
            // check closes the form.
            if (!SdlCache.ActiveUserMayExecute(716, this)) { this.Close(); return; } // Access Time & Attendance report
        }

        /// <summary>
        /// Repositions the pickers on scroll the same way as after a column width change.
        /// </summary>
        private void dataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                rectangle = this.dataGridView.GetCellDisplayRectangle(4, i, true);

                dtp.Size = new Size(rectangle.Width, rectangle.Height);
                dtp.Location = new Point(rectangle.X, rectangle.Y);

                rectangle = this.dataGridView.GetCellDisplayRectangle(5, i, true);

                dtp1.Size = new Size(rectangle.Width, rectangle.Height);
                dtp1.Location = new Point(rectangle.X, rectangle.Y);
            }
        }
        #endregion
    }
}
