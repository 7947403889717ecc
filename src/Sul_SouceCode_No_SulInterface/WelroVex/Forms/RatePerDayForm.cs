/*
 * Lets the user review and edit a reservation's per-night rates in a grid: one row per night
 * between arrival and departure, with editable adult and child counts and a Rate drop-down. When
 * the database is active, construction takes the reservation's rate list, builds one entry per
 * night if the list is missing or empty, and fills zero counts from the reservation. It then loads
 * the drop-down choices and the rows. Rate edits are written at once into the ReservationRates
 * entry with the same date, and choosing Custom opens the custom-rate dialog. Complete copies the
 * counts back and closes with mCanceled false; any other close with mCanceled true leaves
 * mReservationRates null, which callers read as a cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using Enums = SdlBase.SemperWCF.Enums;
using WelroVex;

namespace WelroVex
{
    public partial class RatePerDayForm : FormTemplate
    {
        #region Private Vars

        /// <summary>
        /// The reservation being edited; its dates, counts, rate and IDs are the defaults for every
        /// night.
        /// </summary>
        private SdhReservation mRes;

        #endregion Private Vars

        /// <summary>
        /// Per-night entries, matched to grid rows by date; still set after Complete, set to null
        /// on a cancelled close.
        /// </summary>
        public List<ReservationRates> mReservationRates { get; set; }
        /// <summary>
        /// Set to true in initialise; only Complete sets it false, so closing any other way counts
        /// as a cancel.
        /// </summary>
        public Boolean mCanceled { get; set; }

        public RatePerDayForm(SdhReservation pRes)
        {
            InitializeComponent();
            // Mono does not parse the rate chosen into its cell (the edit then stays open): the combo's value is committed as it is chosen.
            dataGridViewRatesPerDay.EditingControlShowing += (s, e) => { if (e.Control is ComboBox) { ((ComboBox)e.Control).SelectionChangeCommitted -= rateChosen; ((ComboBox)e.Control).SelectionChangeCommitted += rateChosen; } };
            // A Rate value the drop-down cannot list raises DataError; the edit is cancelled
            // instead of the error being shown.
            dataGridViewRatesPerDay.DataError += (s, e) => { if (dataGridViewRatesPerDay.Columns[e.ColumnIndex].Name == "Rate") dataGridViewRatesPerDay.CancelEdit(); };

            // Without an active database the grid stays empty and mRes stays null.
            if (!SdlDB.Active)
                return;

            initialise(pRes);
        }

        private void initialise(SdhReservation pRes)
        {
            mRes = pRes;
            mReservationRates = pRes.ReservationRates;
            mCanceled = true;

            // A rate ID of zero or below, other than the custom-rate constant, falls back to the
            // venue's default, so new nights get a real rate.
            if (mRes.RateNameID <= 0 && mRes.RateNameID != (int)Enums.RateNameIDConsts.CustomRate)
                mRes.RateNameID = SdlCache.ActiveVenueDefaultReservationRateNameID;

            if (mReservationRates == null || mReservationRates.Count <= 0)
                createReservationRates();

            checkReservationRates();

            populateDatagridViewRatesPerDay();
        }

        private void checkReservationRates()
        {
            //This is check that no try to save 0 values for each person on the rates, this was having errors in the CRS when confirming
            if (mReservationRates != null && mReservationRates.Count > 0)
            {
                foreach (ReservationRates RR in mReservationRates)
                {
                    // Each count is filled separately, so an entry with 2 adults and 0 in Child1
                    // keeps its 2 adults and takes the reservation's Child1.
                    if (RR.Adults <= 0)
                        RR.Adults = (int)mRes.Adults;

                    if (RR.Child1 <= 0)
                        RR.Child1 = (int)mRes.Child1;

                    if (RR.Child2 <= 0)
                        RR.Child2 = (int)mRes.Child2;

                    if (RR.Child3 <= 0)
                        RR.Child3 = (int)mRes.Child3;
                }
            }
        }

        /// <summary>
        /// Creates one entry per night. Arrival on the 10th and departure on the 13th give 3
        /// entries, dated the 10th, 11th and 12th; the departure day gets none. CustomRateID -1
        /// marks no custom rate.
        /// </summary>
        private void createReservationRates()
        {
            mReservationRates = new List<ReservationRates>();
            ReservationRates RR;
            DateTime ResDate = mRes.DateArrival.Date;
            // Both dates are cut to midnight first, so their time parts cannot add a part night.
            int NoNights = Convert.ToInt32((mRes.DateDeparture.Date - mRes.DateArrival.Date).TotalDays);
            string RateName = SdlCache.GetRateName(mRes.RateNameID);

            for (int N = 0; N < NoNights; N++)
            {
                RR = new ReservationRates();

                RR.Date = ResDate.Date;
                RR.ReservationID = mRes.ReservationID;
                RR.RateNameID = mRes.RateNameID;
                RR.RateName = RateName;
                RR.CustomRateID = -1;
                RR.Adults = (int)mRes.Adults;
                RR.Child1 = (int)mRes.Child1;
                RR.Child2 = (int)mRes.Child2;
                RR.Child3 = (int)mRes.Child3;

                mReservationRates.Add(RR);

                ResDate = ResDate.AddDays(1);
            }
        }

        /// <summary>
        /// Builds the Rate column's choices from the cached rate names. A name qualifies if a night
        /// already uses it, if it is offered for this product and account over the stay, or if it
        /// is the reservation's own rate, but never the custom constant. A name stored on a night
        /// is shown in place of the cache's name.
        /// </summary>
        private void loadAccommodationRates()
        {
            SulRateNamesList RateList = new SulRateNamesList();
            List<int> ProductRateNameIDs = RateList.loadProductAccountRateNameIDs(mRes.ProductID, mRes.OtherAccID, Enums.RateConsts.Accommodation, true, mRes.DateArrival, mRes.DateDeparture);
            List<KeyValuePair<int, string>> DDRateNames = new List<KeyValuePair<int, string>>();

            if (ProductRateNameIDs != null)
            {
                foreach (SdhRateName R in SdlCache.RateNames)
                {
                    if (((mReservationRates != null && mReservationRates.Any((RR) => RR.RateNameID == R.RateNameID)) || ProductRateNameIDs.Contains(R.RateNameID) || mRes.RateNameID == R.RateNameID) && R.RateNameID != (int)Enums.RateNameIDConsts.CustomRate)
                    {
                        // Skips IDs already added so each rate appears once.
                        if (!DDRateNames.Any((A) => A.Key == R.RateNameID))
                        {
                            string RateName = R.Name;

                            if (mReservationRates != null && mReservationRates.Count > 0)
                            {
                                ReservationRates FoundRR = mReservationRates.FirstOrDefault((RR) => RR.RateNameID == R.RateNameID);

                                if (FoundRR != null && !string.IsNullOrEmpty(FoundRR.RateName))
                                    RateName = FoundRR.RateName;
                            }

                            DDRateNames.Add(new KeyValuePair<int, string>(R.RateNameID, RateName));
                        }
                    }
                }
            }

            DataTable dtRates = new DataTable();

            // When nothing qualifies, including when the product lookup returns null, the table
            // gets no columns or rows and the drop-down offers nothing, not even Custom.
            if (DDRateNames.Count > 0)
            {
                dtRates.Columns.Add("Value");
                dtRates.Columns.Add("Text");
                // Value is typed int so it matches the int RateNameID put into each row's Rate
                // cell.
                dtRates.Columns["Value"].DataType = typeof(int);

                // Custom is listed first, ahead of the named rates.
                dtRates.Rows.Add(new object[] { (int)Enums.RateNameIDConsts.CustomRate, "Custom" });

                foreach (KeyValuePair<int, string> KV in DDRateNames)
                    dtRates.Rows.Add(new object[] { KV.Key, KV.Value });
            }

            DataGridViewComboBoxColumn dgColumn = (DataGridViewComboBoxColumn)dataGridViewRatesPerDay.Columns["Rate"];
            dgColumn.ValueMember = "Value";
            dgColumn.DisplayMember = "Text";
            dgColumn.DataSource = dtRates;
        }

        /// <summary>
        /// Rebuilds the grid from mReservationRates by list position: night i shows entry i. Nights
        /// past the end of the list show the reservation's own values and get a new entry with
        /// LinkID -1 appended. Runs at start and after Reset.
        /// </summary>
        private void populateDatagridViewRatesPerDay()
        {
            dataGridViewRatesPerDay.Rows.Clear();

            dataGridViewRatesPerDay.Columns["DateTime"].DefaultCellStyle.Format = "dd/MMMM/yyyy";
            dataGridViewRatesPerDay.Columns["Child1"].HeaderText = SdlCache.ActiveVenueChild1Text;
            dataGridViewRatesPerDay.Columns["Child2"].HeaderText = SdlCache.ActiveVenueChild2Text;
            dataGridViewRatesPerDay.Columns["Child3"].HeaderText = SdlCache.ActiveVenueChild3Text;

            // The drop-down's data source is set before rows are added so each Rate cell's ID can
            // be shown by name.
            loadAccommodationRates();

            int NoNights = Convert.ToInt32((mRes.DateDeparture.Date - mRes.DateArrival.Date).TotalDays);
            DateTime ResDate = mRes.DateArrival.Date;
            bool RRFound = false;

            // Mono raises CellValueChanged for the rows added: the nights' rates are not chosen again as they are shown.
            dataGridViewRatesPerDay.CellValueChanged -= dataGridViewRatesPerDay_CellValueChanged;
            for (int i = 0; i < NoNights; i++)
            {
                if (mReservationRates != null)
                {
                    // Entries are matched by position, not date, so the list has to be in night
                    // order.
                    if (mReservationRates.Count >= i + 1)
                    {
                        // The Rate cell gets the int RateNameID, which the drop-down maps to its
                        // display text.
                        dataGridViewRatesPerDay.Rows.Add(new object[] { mReservationRates[i].LinkID.ToString(), mReservationRates[i].Date.ToLongDateString(), mReservationRates[i].Adults.ToString(), mReservationRates[i].Child1.ToString(), mReservationRates[i].Child2.ToString(), mReservationRates[i].Child3.ToString(), mReservationRates[i].RateNameID});
                        RRFound = true;
                    }
                }

                if (!RRFound)
                {
                    dataGridViewRatesPerDay.Rows.Add(new object[] { "0", ResDate.ToLongDateString(), mRes.Adults.ToString(), mRes.Child1.ToString(), mRes.Child2.ToString(), mRes.Child3.ToString(), mRes.RateNameID});

                    if (mReservationRates != null) 
                        mReservationRates.Add(new ReservationRates { LinkID = -1, Date = ResDate, Adults = (int)mRes.Adults, Child1 = (int)mRes.Child1, Child2 = (int)mRes.Child2, Child3 = (int)mRes.Child3, CustomRateID = mRes.CustomRateID, RateName = SdlCache.GetRateName(mRes.RateNameID), RateNameID = mRes.RateNameID, ReservationID = mRes.ReservationID });
                }

                ResDate = ResDate.AddDays(1);
                // Cleared for the next night, so each night decides afresh.
                RRFound = false;
            }
            dataGridViewRatesPerDay.CellValueChanged += dataGridViewRatesPerDay_CellValueChanged;
        }

        /// <summary>
        /// Sets every night back to the reservation's counts and rate, then redraws the grid.
        /// mCanceled is left as it is.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            if (mReservationRates != null)
            {
                // With a custom rate on the reservation, the name becomes the custom constant's
                // text instead of a cached rate name.
                string RateName = mRes.CustomRateID > 0 ? Enums.RateNameIDConsts.CustomRate.ToString() : SdlCache.GetRateName(mRes.RateNameID);

                foreach (ReservationRates RR in mReservationRates)
                {
                    RR.Adults = Convert.ToInt16(mRes.Adults);
                    RR.Child1 = Convert.ToInt16(mRes.Child1);
                    RR.Child2 = Convert.ToInt16(mRes.Child2);
                    RR.Child3 = Convert.ToInt16(mRes.Child3);
                    RR.RateNameID = Convert.ToInt32(mRes.RateNameID);
                    RR.CustomRateID = Convert.ToInt32(mRes.CustomRateID);
                    RR.RateName = RateName;
                }
            }

            populateDatagridViewRatesPerDay();
        }

        /// <summary>
        /// Copies the selected row's rate into every row below it; rows above are left unchanged.
        /// Values set here reach the entries through CellValueChanged, which for Custom opens the
        /// custom-rate dialog.
        /// </summary>
        private void buttonCopyRateDown_Click(object sender, EventArgs e)
        {
            int RowIndex = dataGridViewRatesPerDay.CurrentCell != null ? dataGridViewRatesPerDay.CurrentCell.RowIndex : -1;

            if (RowIndex < 0)
            {
                MessageBox.Show(this, "Please select a row to start copying down from!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            object ColumnValue = dataGridViewRatesPerDay.Rows[RowIndex].Cells["Rate"].Value;

            if (Convert.ToInt32(ColumnValue) == (int)Enums.RateNameIDConsts.CustomRate)
            {
                foreach (DataGridViewRow dr in dataGridViewRatesPerDay.Rows)
                {
                    if (dr.Index > RowIndex)
                    {
                        dr.Cells["Rate"].Value = (int)Enums.RateNameIDConsts.CustomRate;
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow dr in dataGridViewRatesPerDay.Rows)
                {
                    if (dr.Index > RowIndex)
                    {
                        dr.Cells["Rate"].Value = ColumnValue;
                    }
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            mCanceled = true;

            Close();
        }

        /// <summary>
        /// For a saved reservation (ID above zero) that already has accommodation transactions,
        /// asks before reversing them. Answering No keeps the form open with mCanceled true.
        /// Otherwise each row's counts go to the entry with the same date, and the form closes with
        /// mCanceled false.
        /// </summary>
        private void buttonComplete_Click(object sender, EventArgs e)
        {
            if (mRes != null && mRes.ReservationID > 0)
            {
                if (SdlDB.DBServer.AccommodationChargeExist2(mRes.ReservationID, SqlDateTime.MinValue.Value, true))
                {
                    if (DialogResult.No == MessageBox.Show(this, "Transactions exist for folio #" + mRes.ReservationID.ToString() + ".\nDo you wish to reverse the existing and generate new transactions based on the rate specified ?", "Transactions", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        mCanceled = true;
                        return;
                    }
                }
            }

            foreach (DataGridViewRow dr in dataGridViewRatesPerDay.Rows)
            {
                foreach (ReservationRates RR in mReservationRates)
                {
                    // Rows are matched to entries by date; the inner loop stops at the first
                    // match.
                    if (RR.Date.Date == Convert.ToDateTime(dr.Cells["DateTime"].Value).Date)
                    {
                        RR.Adults = Convert.ToInt32(dr.Cells["Adults"].Value);
                        RR.Child1 = Convert.ToInt32(dr.Cells["Child1"].Value);
                        RR.Child2 = Convert.ToInt32(dr.Cells["Child2"].Value);
                        RR.Child3 = Convert.ToInt32(dr.Cells["Child3"].Value);

                        // Only a Custom row whose entry has no custom rate yet asks for one here;
                        // entries that already have one keep it.
                        if (Convert.ToInt32(dr.Cells["Rate"].Value) == (int)Enums.RateNameIDConsts.CustomRate && RR.CustomRateID <= 0)
                        {
                            int CustomRateID = RR.CustomRateID;
                            bool RateChanged = false;

                            //Get Custom Rate
                            if (getCustomRateID(ref CustomRateID, ref RateChanged))
                            {
                                RR.RateNameID = (int)Enums.RateNameIDConsts.CustomRate;
                                RR.CustomRateID = CustomRateID;
                                RR.RateName = Enums.RateNameIDConsts.CustomRate.ToString();
                                RR.RateChanged = RateChanged;
                            }
                        }

                        break;
                    }
                }
            }

            mCanceled = false;
            Close();
        }

        /// <summary>
        /// Keeps the entry for the edited row's date in step with the Rate cell. For Custom it
        /// opens the custom-rate dialog and records the result only when the dialog returns one, so
        /// a cancel leaves the entry's previous rate. Any other ID replaces the rate and clears the
        /// custom rate. Count columns are copied only by Complete.
        /// </summary>
        private void dataGridViewRatesPerDay_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string ColumnName = dataGridViewRatesPerDay.Columns[e.ColumnIndex].Name;

            if (ColumnName == "Rate")
            {
                DataGridViewRow dr = dataGridViewRatesPerDay.Rows[e.RowIndex];

                DateTime date = Convert.ToDateTime(dr.Cells["DateTime"].Value);
                ReservationRates RR = mReservationRates.FirstOrDefault((R) => R.Date.Date == date.Date);

                // A row with no entry for its date is ignored.
                if (RR == null)
                    return;

                //Check each row Rate
                if (Convert.ToInt32(dr.Cells["Rate"].Value) == (int)Enums.RateNameIDConsts.CustomRate)
                {
                    //Get Custom Rate
                    int CustomRateID = RR.CustomRateID;
                    bool RateChanged = false;

                    //Get Custom Rate
                    if (getCustomRateID(ref CustomRateID, ref RateChanged))
                    {
                        RR.RateNameID = (int)Enums.RateNameIDConsts.CustomRate;
                        RR.CustomRateID = CustomRateID;
                        RR.RateName = Enums.RateNameIDConsts.CustomRate.ToString();
                        RR.RateChanged = RateChanged;
                    }
                }
                else
                {
                    RR.RateNameID = Convert.ToInt32(dr.Cells["Rate"].Value);
                    RR.CustomRateID = -1;   //Custom Rate is not used if any other RateName selected
                    RR.RateName = SdlCache.GetRateName(RR.RateNameID);   // Mono formats the combo's cell as its value, not the rate's name
                    RR.RateChanged = false;
                }
            }
        }

        /// <summary>
        /// Opens the custom-rate dialog seeded with the current ID. It returns true and updates
        /// pCustomRateID only when the dialog gives an ID above zero and was not cancelled.
        /// </summary>
        private Boolean getCustomRateID(ref int pCustomRateID, ref Boolean pRateChanged)
        {
            SolberexCustomRate SolberexCRDlg = new SolberexCustomRate(SdlCache.IsLockedByCRS(mRes), pCustomRateID, true, mRes.ResTypeID == (int)Enums.ReservationTypes.Account, true);
                
            SolberexCRDlg.ShowDialog(this);

            if (SolberexCRDlg.CustomRateID > 0 && SolberexCRDlg.DialogResult != System.Windows.Forms.DialogResult.Cancel)
            {
                // Counts as changed only when an existing custom rate (ID above zero) was altered;
                // a first custom rate never does.
                if (SolberexCRDlg.CustomRateChanged && pCustomRateID > 0)
                    pRateChanged = true;

                pCustomRateID = SolberexCRDlg.CustomRateID;

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Commits a Rate choice as soon as the cell turns dirty, so CellValueChanged fires on
        /// selection instead of when the user leaves the cell.
        /// </summary>
        private void dataGridViewRatesPerDay_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            string ColumnName = dataGridViewRatesPerDay.Columns[dataGridViewRatesPerDay.CurrentCell.ColumnIndex].Name;

            if (ColumnName == "Rate")
            {
                if (dataGridViewRatesPerDay.IsCurrentCellDirty)
                {
                    dataGridViewRatesPerDay.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// Hooked to the editing combo in the constructor; writes the combo's selected value
        /// straight into the current cell.
        /// </summary>
        private void rateChosen(object sender, EventArgs e)
        {
            dataGridViewRatesPerDay.CurrentCell.Value = ((ComboBox)sender).SelectedValue;
        }

        /// <summary>
        /// Double-clicking a Rate cell reopens the custom-rate dialog; header cells give negative
        /// indexes and are ignored.
        /// </summary>
        private void dataGridViewRatesPerDay_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            string ColumnName = dataGridViewRatesPerDay.Columns[e.ColumnIndex].Name;
            if (ColumnName == "Rate")
                editCustomRate(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// Hands callers a null list while mCanceled is true.
        /// </summary>
        private void RatePerDayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mCanceled)
                mReservationRates = null;
        }

        /// <summary>
        /// Row and column under the last right-click, kept for the menu's click handler; -1 means
        /// none.
        /// </summary>
        private int mColIndex = -1;
        private int mRowIndex = -1;
        /// <summary>
        /// A right-click on a Rate cell holding the custom constant offers an Edit Rate menu; any
        /// other mouse-up clears the saved position.
        /// </summary>
        private void dataGridViewRatesPerDay_MouseUp(object sender, MouseEventArgs e)
        {
            mRowIndex = -1;
            mColIndex = -1;

            if (e.Button == MouseButtons.Right)
            {
                mRowIndex = dataGridViewRatesPerDay.HitTest(e.X, e.Y).RowIndex;
                mColIndex = dataGridViewRatesPerDay.HitTest(e.X, e.Y).ColumnIndex;

                if (mRowIndex > -1 && mColIndex > -1)
                {
                    string ColumnName = dataGridViewRatesPerDay.Columns[mColIndex].Name;
                    if (ColumnName == "Rate")
                    {
                        //Check each row Rate
                        if (Convert.ToInt32(dataGridViewRatesPerDay.Rows[mRowIndex].Cells[mColIndex].Value) == (int)Enums.RateNameIDConsts.CustomRate)
                        {
                            ContextMenu menu = new ContextMenu();
                            MenuItem menuItem = new MenuItem("Edit Rate");
                            menuItem.Click += new EventHandler(menuItemEditRate_Click);
                            menu.MenuItems.Add(menuItem);

                            menu.Show(dataGridViewRatesPerDay, new Point(e.X, e.Y));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the position saved by the right-click, then clears it.
        /// </summary>
        private void menuItemEditRate_Click(object sender, EventArgs e)
        {
            editCustomRate(mColIndex, mRowIndex);

            mRowIndex = -1;
            mColIndex = -1;
        }

        /// <summary>
        /// Opens the custom-rate dialog for the entry whose date matches the row when the Rate cell
        /// holds the custom constant or a lower ID. A cancelled dialog leaves the entry unchanged.
        /// </summary>
        private void editCustomRate(int pColumnIndex, int pRowIndex)
        {
            if (mReservationRates != null)
            {
                string ColumnName = dataGridViewRatesPerDay.Columns[pColumnIndex].Name;

                if (ColumnName == "Rate")
                {
                    //Check each row Rate
                    if (Convert.ToInt32(dataGridViewRatesPerDay.Rows[pRowIndex].Cells["Rate"].Value) <= (int)Enums.RateNameIDConsts.CustomRate)
                    {
                        int CustomRateID = -1;
                        bool RateChanged = false;

                        foreach (ReservationRates RR in mReservationRates)
                        {
                            if (Convert.ToDateTime(dataGridViewRatesPerDay.Rows[pRowIndex].Cells["DateTime"].Value).Date == RR.Date.Date)
                            {
                                CustomRateID = RR.CustomRateID;

                                //Get Custom Rate
                                if (getCustomRateID(ref CustomRateID, ref RateChanged))
                                {
                                    RR.RateNameID = (int)Enums.RateNameIDConsts.CustomRate;
                                    RR.CustomRateID = CustomRateID;
                                    RR.RateName = Enums.RateNameIDConsts.CustomRate.ToString();
                                    RR.RateChanged = RateChanged;
                                }

                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
