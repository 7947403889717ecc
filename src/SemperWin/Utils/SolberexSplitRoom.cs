/*
 * Lets a user split a room reservation by moving the later part of its stay to another
 * accommodation room. The constructor shows the reservation's product and dates, builds a
 * seven-column DataTable and fills it with the other active, non-hidden rooms in the active venue.
 * Clicking a Book cell toggles that row and clears every other row. MoveButton runs doSplit, which
 * repairs and validates the ticked row, checks availability and invoices, saves a clone
 * reservation for the new room, shortens the original to end on the clone's arrival, groups them
 * and then calls doTrans to move transactions. DialogResult is OK after a split and No after
 * Close.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using SdlBase;
using SdlBase.SemperWCF;
using Structs = SdlBase.SemperWCF.Structs;

namespace WelroVex {
    public class SolberexSplitRoom : FormTemplate {
        private Button MoveButton;
        private Button CloseButton;
        private DataGrid ReservationsDataGrid;
        /// <summary>
        /// View over mDataTable that the grid is bound to. It is created in createGridColumns with
        /// adding and deleting rows switched off, so the grid only edits the rows loadAll supplies.
        /// </summary>
        private DataView mDataView = null;
        /// <summary>
        /// One row per candidate room. Columns 0–6 are Book, ProductID, Type, Name, Description,
        /// Arrival and Departure, and the methods below read and write rows by these indexes
        /// through ItemArray.
        /// </summary>
        private DataTable mDataTable = new DataTable();
        private DataGridTableStyle mTableStyle = new DataGridTableStyle();
        /// <summary>
        /// Reservation being split. doSplit rewrites its departure, rate total, group fields and
        /// split link before saving it.
        /// </summary>
        private SdhReservation mRes = null;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// One entry per clone saved by doSplit. doTrans uses these entries to decide which
        /// transactions move to which new reservation.
        /// </summary>
        private List<NewResDetails> mNewResers = new List<NewResDetails>();
        private TextBox PTNameTextBox;
        private TextBox PNameTextBox;
        private TextBox PDescTextBox;
        private TextBox ArrivalDateTextBox;
        private TextBox DepartDateTextBox;

        /// <summary>
        /// Expects a non-null reservation whose product is in SdlCache, because the product is read
        /// straight away for the read-only header boxes. Columns are created before the
        /// CurrentCellChanged handler is attached and before loadAll, since loadAll adds rows by
        /// position into the table those columns define.
        /// </summary>
        public SolberexSplitRoom(SdhReservation pRes) {
            InitializeComponent();

            mRes = pRes;

            SdhProduct hProd = SdlCache.GetProduct(mRes.ProductID);

            PTNameTextBox.Text = SdlCache.GetProductTypeNameFromProductTypeID(hProd.ProductTypeID);
            PNameTextBox.Text = hProd.Name;
            PDescTextBox.Text = hProd.Description;
            ArrivalDateTextBox.Text = mRes.DateArrival.ToLongDateString();
            DepartDateTextBox.Text = mRes.DateDeparture.ToLongDateString();

            createGridColumns();

            ReservationsDataGrid.CurrentCellChanged += new EventHandler(ReservationsDataGrid_CurrentCellChanged);

            loadAll();
        }

        protected override void Dispose( bool disposing ) {
            if (disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexSplitRoom));
            this.MoveButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.ReservationsDataGrid = new System.Windows.Forms.DataGrid();
            this.PTNameTextBox = new System.Windows.Forms.TextBox();
            this.PNameTextBox = new System.Windows.Forms.TextBox();
            this.PDescTextBox = new System.Windows.Forms.TextBox();
            this.ArrivalDateTextBox = new System.Windows.Forms.TextBox();
            this.DepartDateTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ReservationsDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // MoveButton
            // 
            resources.ApplyResources(this.MoveButton, "MoveButton");
            this.MoveButton.Name = "MoveButton";
            this.MoveButton.Click += new System.EventHandler(this.MoveButton_Click);
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // ReservationsDataGrid
            // 
            resources.ApplyResources(this.ReservationsDataGrid, "ReservationsDataGrid");
            this.ReservationsDataGrid.CaptionVisible = false;
            this.ReservationsDataGrid.DataMember = "";
            this.ReservationsDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.ReservationsDataGrid.Name = "ReservationsDataGrid";
            // 
            // PTNameTextBox
            // 
            resources.ApplyResources(this.PTNameTextBox, "PTNameTextBox");
            this.PTNameTextBox.Name = "PTNameTextBox";
            this.PTNameTextBox.ReadOnly = true;
            // 
            // PNameTextBox
            // 
            resources.ApplyResources(this.PNameTextBox, "PNameTextBox");
            this.PNameTextBox.Name = "PNameTextBox";
            this.PNameTextBox.ReadOnly = true;
            // 
            // PDescTextBox
            // 
            resources.ApplyResources(this.PDescTextBox, "PDescTextBox");
            this.PDescTextBox.Name = "PDescTextBox";
            this.PDescTextBox.ReadOnly = true;
            // 
            // ArrivalDateTextBox
            // 
            resources.ApplyResources(this.ArrivalDateTextBox, "ArrivalDateTextBox");
            this.ArrivalDateTextBox.Name = "ArrivalDateTextBox";
            this.ArrivalDateTextBox.ReadOnly = true;
            // 
            // DepartDateTextBox
            // 
            resources.ApplyResources(this.DepartDateTextBox, "DepartDateTextBox");
            this.DepartDateTextBox.Name = "DepartDateTextBox";
            this.DepartDateTextBox.ReadOnly = true;
            // 
            // SolberexSplitRoom
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.DepartDateTextBox);
            this.Controls.Add(this.ArrivalDateTextBox);
            this.Controls.Add(this.PDescTextBox);
            this.Controls.Add(this.PNameTextBox);
            this.Controls.Add(this.PTNameTextBox);
            this.Controls.Add(this.ReservationsDataGrid);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.MoveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SolberexSplitRoom";
            this.Load += new System.EventHandler(this.SolberexSplitRoom_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ReservationsDataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        #region Private Methods
        private void createGridColumns() {
            // Guard so a second call does not add the columns and the table style twice.
            if (mDataTable.Columns.Count > 0) return;
            // This column order fixes the ItemArray indexes 0–6 used by fillGrid, the cell
            // handler, CheckAvail, doChecks, checkDates, checkInvoices and doSplit. Reordering the
            // columns breaks all of them.
            mDataTable.Columns.Add(new DataColumn("Book", typeof(bool)));
            mDataTable.Columns.Add(new DataColumn("ProductID", typeof(System.Int32)));
            mDataTable.Columns.Add(new DataColumn("Type", typeof(System.String)));
            mDataTable.Columns.Add(new DataColumn("Name", typeof(System.String)));
            mDataTable.Columns.Add(new DataColumn("Description", typeof(System.String)));
            mDataTable.Columns.Add(new DataColumn("Arrival", typeof(System.DateTime)));
            mDataTable.Columns.Add(new DataColumn("Departure", typeof(System.DateTime)));

            String colName;
            DataGridColumnStyle col = null;

            colName = "Book";
            // Book is the only checkbox column and one of two editable columns. A tick here is
            // what marks a room as the split target.
            col = new DataGridBoolColumn();
            if (col != null) {
                col.MappingName = col.HeaderText = colName;
                col.ReadOnly = false;
                col.Width = 40;
                mTableStyle.GridColumnStyles.Add(col);
            }

            colName = "ProductID";
            col = new DataGridTextBoxColumn();
            if (col != null) {
                col.MappingName = col.HeaderText = colName;
                col.ReadOnly = true;
                // Width 0 hides ProductID but keeps it as grid column 1, which
                // ReservationsDataGrid_CurrentCellChanged reads to find the clicked room.
                col.Width = 0;
                mTableStyle.GridColumnStyles.Add(col);
            }

            colName = "Type";
            col = new DataGridTextBoxColumn();
            if (col != null) {
                col.MappingName = col.HeaderText = colName;
                col.ReadOnly = true;
                col.Width = 135;
                col.NullText = "Firstname";
                mTableStyle.GridColumnStyles.Add(col);
            }

            colName = "Name";
            col = new DataGridTextBoxColumn();
            if (col != null) {
                col.MappingName = col.HeaderText = colName;
                col.ReadOnly = true;
                col.Width = 135;
                col.NullText = "Lastname";
                mTableStyle.GridColumnStyles.Add(col);
            }

            colName = "Description";
            col = new DataGridTextBoxColumn();
            if (col != null) {
                col.MappingName = col.HeaderText = colName;
                col.ReadOnly = true;
                col.Width = 135;
                col.NullText = "Lastname";
                mTableStyle.GridColumnStyles.Add(col);
            }

            colName = "Arrival";
            // Arrival uses the date picker column and stays editable, so the user can pick the day
            // the moved part of the stay begins. Departure stays read-only.
            col = new SulDataGridDatePickerColumn();
            if (col != null) {
                col.MappingName = col.HeaderText = colName;
                col.ReadOnly = false;
                col.Width = 100;
                mTableStyle.GridColumnStyles.Add(col);
            }

            colName = "Departure";
            col = new DataGridTextBoxColumn();
            if (col != null) {
                col.MappingName = col.HeaderText = colName;
                col.ReadOnly = true;
                col.Width = 100;
                mTableStyle.GridColumnStyles.Add(col);
            }

            ReservationsDataGrid.TableStyles.Add(mTableStyle);

            // loadAll binds the grid to this view, not directly to the table.
            mDataView = new DataView(mDataTable);
            mDataView.AllowDelete = false;
            mDataView.AllowNew = false;
        }

        /// <summary>
        /// Rebuilds the candidate list from SdlCache. For each active, non-hidden product in the
        /// active venue, the inner loop finds its product type and adds a row only when that type
        /// is AccommodationRoom. The grid is unbound and the rows cleared first, so the method can
        /// be rerun. If either cache list is null, the grid is rebound to an empty table.
        /// </summary>
        private void loadAll() {
              object[] info = null;

            ReservationsDataGrid.DataSource = null;
            mDataTable.Rows.Clear();

            if (SdlCache.Products != null)
                if (SdlCache.ProductTypes != null)
                    foreach (SdhProduct hProduct in SdlCache.Products)
                        if (hProduct.IsActive && !hProduct.IsHidden)
                            if (hProduct.VenueID == SdlCache.ActiveVenueID)
                                foreach (SdhProductType hProductType in SdlCache.ProductTypes)
                                    if (hProductType.ProductTypeID == hProduct.ProductTypeID)
                                        if (hProductType.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.AccommodationRoom) {
                                            // The room the reservation already occupies is not
                                            // offered as a target.
                                            if (mRes.ProductID == hProduct.ProductID) continue;
                                            // Default dates: arrival is the day after the original
                                            // arrival, and departure is the original departure.
                                            // For example, a 10th–15th stay proposes the
                                            // 11th–15th. Departure is passed as short date text
                                            // and stored into the DateTime column.
                                            info = new object[] { false,
                                                             hProduct.ProductID,
                                                             hProductType.Name,
                                                             hProduct.Name,
                                                             hProduct.Description,
                                                             mRes.DateArrival.AddDays(1).Date, 
                                                             mRes.DateDeparture.ToShortDateString()};
                                            fillGrid(info);
                                            // Stops scanning product types once this product's
                                            // type has matched.
                                            break;
                                        }

            // Setting DataSource and then SetDataBinding to the view leaves the grid showing
            // mDataView.
            ReservationsDataGrid.DataSource = mDataTable;
            ReservationsDataGrid.SetDataBinding(mDataView, "");
        }

        /// <summary>
        /// Adds a row in column order and trims the three text fields and the departure text.
        /// pInfo[5] goes in unchanged. ToString on any trimmed entry throws if that entry is null.
        /// </summary>
        private void fillGrid(object[] pInfo) {
            mDataTable.Rows.Add(new object[] {pInfo[0],
                                              pInfo[1],
                                              pInfo[2].ToString().Trim(),
                                              pInfo[3].ToString().Trim(),
                                              pInfo[4].ToString().Trim(),
                                              pInfo[5],
                                              pInfo[6].ToString().Trim()});
        }

        /// <summary>
        /// Acts only when the current cell is in column 0 (Book). It flips the Book value of the
        /// clicked row and sets Book to false on every other row. The clicked row is matched by
        /// ProductID read from hidden grid column 1, not by row index. Example: with row A ticked
        /// and row B unticked, moving to B's Book cell leaves B ticked and A cleared.
        /// </summary>
        private void ReservationsDataGrid_CurrentCellChanged(object sender, EventArgs e) {
            object[] info = new object[] {false,
                                         0,
                                         "",
                                         "",
                                         "",
                                         "",
                                         ""};

            // Moving to any other column leaves all ticks as they are.
            if (ReservationsDataGrid.CurrentCell.ColumnNumber != 0) return;

            if (mDataTable.Rows.Count > 0) {
                int iProdID = Convert.ToInt32(ReservationsDataGrid[ReservationsDataGrid.CurrentRowIndex, 1].ToString());
                for (int i = 0; i < mDataTable.Rows.Count; i++) {
                    if (iProdID == Convert.ToInt32(mDataTable.Rows[i].ItemArray[1])) {
                        // A DBNull Book is set to false rather than toggled. Otherwise true
                        // becomes false and false becomes true.
                        if (mDataTable.Rows[i].ItemArray[0] == DBNull.Value) {
                            info[0] = false;
                        }
                        else if ((bool)mDataTable.Rows[i].ItemArray[0]) {
                            info[0] = false;
                        }
                        else if (!(bool)mDataTable.Rows[i].ItemArray[0]) {
                            info[0] = true;
                        }
                        else {
                            info[0] = mDataTable.Rows[i].ItemArray[0];
                        }
                        info[1] = mDataTable.Rows[i].ItemArray[1];
                        info[2] = mDataTable.Rows[i].ItemArray[2];
                        info[3] = mDataTable.Rows[i].ItemArray[3];
                        info[4] = mDataTable.Rows[i].ItemArray[4];
                        info[5] = mDataTable.Rows[i].ItemArray[5];
                        info[6] = mDataTable.Rows[i].ItemArray[6];
                        // Assigning a new ItemArray replaces all seven values of the row. The
                        // shared info array is refilled for each row before it is assigned.
                        mDataTable.Rows[i].ItemArray = info;
                    }
                    else {
                        // Every row except the clicked room is unticked, which keeps the selection
                        // to one room.
                        info[0] = false;
                        info[1] = mDataTable.Rows[i].ItemArray[1];
                        info[2] = mDataTable.Rows[i].ItemArray[2];
                        info[3] = mDataTable.Rows[i].ItemArray[3];
                        info[4] = mDataTable.Rows[i].ItemArray[4];
                        info[5] = mDataTable.Rows[i].ItemArray[5];
                        info[6] = mDataTable.Rows[i].ItemArray[6];
                        mDataTable.Rows[i].ItemArray = info;
                    }
                }
            }
        }

        /// <summary>
        /// Performs the split and returns true once a clone reservation has been saved. The steps
        /// run in a fixed order: checkDates repairs rows, doChecks and CheckAvail validate them,
        /// checkInvoices may abort or reverse accommodation, then come the long-stay prompt, rate
        /// totals, the clone save, grouping and doTrans. When no clone is saved, including an empty
        /// table or no ticked row, it shows the select-room message and returns false.
        /// </summary>
        private bool doSplit() {
            bool ok = false;

            if (mDataTable.Rows.Count > 0) {
                // checkDates must run before doChecks and CheckAvail. It turns DBNull ticks into
                // false, which their (bool) casts need, and resets rows whose arrival is not
                // before departure.
                checkDates();
                if (!doChecks()) {
                    return false;
                }

                // CheckAvail has already unticked each clashing row, so the grid shows the cleared
                // ticks behind this message.
                if (!CheckAvail()) {
                    MessageBox.Show(this, SdlResources.getValue("strRoomsNotAvail")+"\n"+
                                          SdlResources.getValue("strDispUp"), "Semper", 
                                          MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // checkInvoices returns true only when invoiced transactions forbid the split.
                if (checkInvoices()) return false;

                List<Structs.TaxInfo> hTI = SdlDB.DBServer.GetTaxInfos(SdlCache.GetProductTypeID(mRes.ProductID), mRes.ReservationID);
                mRes.ForceLongStayRule = false;
                // Only the first tax entry (index 0) is examined. If it is active and the original
                // stay is longer than its rule days, the user is asked whether to force the
                // long-stay rule. Example: with a 7-day rule, a 10-night stay prompts and a
                // 7-night stay does not.
                if (hTI != null)
                    for (int i = 0; i < hTI.Count; i++)
                        switch (i) {
                            case 0:
                                if (hTI[i].mIsActive)
                                    if ((mRes.DateDeparture - mRes.DateArrival).Days > hTI[i].mRuleDays)
                                        mRes.ForceLongStayRule = MessageBox.Show(this, SdlResources.getValue("strForceLongStay"), "Semper",
                                                                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                                break;
                        }

                SdhTransactionGenerate hTG = SdlDB.DBServer.LoadTransactionGenerate(SdlCache.ActiveTerminal.TerminalNo);

                // The original's rate total is recalculated before any of its dates change.
                SdlDB.DBServer.ChangeRateTotal(mRes.ReservationID, SdlDB.DBServer.GetReservationRateAmount(ref hTG, mRes));

                NewResDetails newRD = new NewResDetails();
                List<int> resIDs = new List<int>();
                SdhReservation hResClone = null;
                // Clones stay Optional if the original is Optional; any other status becomes
                // UnConfirmed.
                int stat = (mRes.ReservationStatusID == (int)SdlBase.SemperWCF.Enums.ReservationStatus.Optional) ?
                            mRes.ReservationStatusID : (int)SdlBase.SemperWCF.Enums.ReservationStatus.UnConfirmed;

                // Only the first ticked row is handled. The break after it ends the loop whether
                // or not the save succeeded.
                for (int i = 0; i < mDataTable.Rows.Count; i++)
                    if ((bool)mDataTable.Rows[i].ItemArray[0]) {
                        hResClone = SdlDB.DBServer.CloneSdlReservation(mRes);
                        hResClone.ReservationStatusID = stat;
                        hResClone.ProductID = Convert.ToInt32(mDataTable.Rows[i].ItemArray[1]);
                        hResClone.DateArrival = Convert.ToDateTime(mDataTable.Rows[i].ItemArray[5]);
                        hResClone.DateDeparture = Convert.ToDateTime(mDataTable.Rows[i].ItemArray[6]);

                        // Once doChecks has passed, this holds for the ticked row. A clone whose
                        // arrival is not later than the original's is never saved.
                        if (hResClone.DateArrival.Date > mRes.DateArrival.Date) { //Room has been selected to move
                            if (mRes.GroupReservationFolio > 0) {
                                hResClone.GroupName = mRes.GroupName;
                                hResClone.GroupReservationFolio = mRes.GroupReservationFolio;
                                hResClone.ChargeMaster = mRes.ChargeMaster;
                            }
                            hResClone.Split_ReservationID = mRes.ReservationID;
                            // ReservationID and CRSFolio are reset to -1 before saving. The ID
                            // read back from hResClone after SaveReservation is what resIDs and
                            // mNewResers record.
                            hResClone.ReservationID = -1;
                            hResClone.CRSFolio = -1;
                            if (SdlDB.DBServer.SaveReservation(ref hResClone, SdlCache.ActiveUserID)) {
                                resIDs.Add(hResClone.ReservationID);
                                newRD = new NewResDetails();
                                newRD.ResID = hResClone.ReservationID;
                                newRD.DateArrival = hResClone.DateArrival;
                                newRD.DateDeparture = hResClone.DateDeparture;
                                newRD.ProductID = hResClone.ProductID;
                                mNewResers.Add(newRD);
                                SdlDB.DBServer.ChangeRateTotal(hResClone.ReservationID, SdlDB.DBServer.GetReservationRateAmount(ref hTG, hResClone));
                                // The original is cut to end on the clone's arrival. For example,
                                // an original 10th–15th stay with a clone arriving on the 12th
                                // becomes 10th–12th, and the clone runs 12th–15th. The !ok guard
                                // applies this only for the first clone saved.
                                if (!ok) mRes.DateDeparture = hResClone.DateArrival;
                                ok = true;
                            }
                        }
                        break;
                    }

                if (ok) {
                    // The original's accommodation total is recomputed from its shortened dates
                    // and stored.
                    mRes.AccomodationTotal = SdlDB.DBServer.GetReservationRateAmount(ref hTG, mRes);
                    SdlDB.DBServer.ChangeRateTotal(mRes.ReservationID, mRes.AccomodationTotal);
                    SdlDB.DBServer.AddActivity("User split the reservation", SdlBase.SemperWCF.Enums.ActivityCategory.Booking, mRes.ReservationID, SdlCache.ActiveUserID);
                    if (resIDs.Count > 0) {
                        // The group folio is the original's existing folio if it has one;
                        // otherwise it is the last new reservation ID. The group is named after
                        // the original contact's last name. The original then becomes charge
                        // master and points Split_ReservationID at the clone, and doTrans runs
                        // only if that save succeeds.
                        if (SdlDB.DBServer.CreateNewSplitGroup(resIDs, ((mRes.GroupReservationFolio > 0) ? mRes.GroupReservationFolio : resIDs[resIDs.Count - 1]), SdlCache.GetContact(mRes.ContactID).Lastname)) {
                            mRes.GroupName = SdlCache.GetContact(mRes.ContactID).Lastname;
                            mRes.GroupReservationFolio = (mRes.GroupReservationFolio > 0) ? mRes.GroupReservationFolio : resIDs[resIDs.Count - 1];
                            mRes.ChargeMaster = true;
                            mRes.Split_ReservationID = hResClone.ReservationID;
                            if (SdlDB.DBServer.SaveReservation(ref mRes, SdlCache.ActiveUserID)) doTrans();
                        }
                    }

                    // Set once a clone has been saved, even if grouping or the final save did not
                    // succeed.
                    DialogResult = DialogResult.OK;
                    return true;
                }
            }

            MessageBox.Show(this, SdlResources.getValue("strPlsSelRoom"), "Semper", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }

        /// <summary>
        /// Returns true to stop the split. It takes the first ticked row's dates and compares the
        /// new length with the original length against the rule days of the original product's tax.
        /// Crossing that threshold in either direction counts as a rate change. Example: with a
        /// 7-day rule, a 10-night original and a 3-night new part cross it. Invoiced transactions
        /// then block the split. Otherwise a rate change reverses accommodation.
        /// </summary>
        private bool checkInvoices() {
            bool rateChanged = false;
            DateTime departDate = DateTime.Now;
            DateTime arriveDate = DateTime.Now;
            for (int i = 0; i < mDataTable.Rows.Count; i++) {
                if ((bool)mDataTable.Rows[i].ItemArray[0]) {
                    arriveDate = Convert.ToDateTime(mDataTable.Rows[i].ItemArray[5]);
                    departDate = Convert.ToDateTime(mDataTable.Rows[i].ItemArray[6]);
                    rateChanged = true;
                    break;
                }
            }

            if (rateChanged) {
                int newLen = (int)(departDate - arriveDate).Days;
                int oldLen = (int)(mRes.DateDeparture - mRes.DateArrival).Days;
                int oldRule = SdlCache.GetRuleDays(SdlDB.DBServer.GetProductTaxID(mRes.ProductID));
                bool rateChange = false;
                // A rule of 0 or less means there is no threshold, so rateChange stays false.
                if (oldRule > 0) {
                    if (oldLen <= oldRule && newLen > oldRule) {
                        rateChange = true;
                    } else if (oldLen > oldRule && newLen <= oldRule) {
                        rateChange = true;
                    }
                }
                // A longer new stay that crosses no threshold skips the invoice check and allows
                // the split. With no ticked row the method also ends at false.
                if (!rateChange && newLen > oldLen) return false;
                if (SdlDB.DBServer.IsReservationTransactionInvoiced(mRes)) {
                    MessageBox.Show(this, SdlResources.getValue("strTransInvSplit"), SdlResources.getValue("strSplitRoom"),
                                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                            return true;
                }
                if (rateChange) {
                    List<String> str = null;
                    SdlDB.DBServer.ReverseAccommodation1( ref str, mRes, "Tax was changed", SdlCache.ActiveUserID );
                }
            }
            return false;
        }

        /// <summary>
        /// Runs after the split is saved and loads the group transactions for the original.
        /// Accommodation transactions still on the original that fall inside a new reservation's
        /// span are reassigned to it. Those that also fall outside the shortened original take the
        /// new product, its description and the new ID as OriginalReservationID. Other charges go
        /// to the group folio when the original is charge master and is not the folio itself. It
        /// then optionally re-applies room rates and warns about zero-amount charges.
        /// </summary>
        private void doTrans() {
            SdhTransaction hTrans = SdlDB.DBServer.LoadTransaction(SdlBase.SemperWCF.Enums.TransactionTypes.Basic);
            List<SdhTransaction> transes = null;
            bool ratesDiff = false;

            transes = SdlDB.DBServer.GetReservationGroupTransactions(hTrans, mRes.ReservationID, false);
            if (transes != null) {
                foreach (SdhTransaction hT in transes) {
                    if (hT.ReservationID == mRes.ReservationID) {
                        if (SdlCache.IsAccommodation(hT.ProductID)) {
                            foreach (NewResDetails nrd in mNewResers) {
                                // The span includes the arrival date and excludes the departure
                                // date. Example: for a new reservation running 12th–15th,
                                // transactions dated the 12th, 13th and 14th move to it, and the
                                // 15th does not.
                                if (hT.DateEffective.Date >= nrd.DateArrival.Date && hT.DateEffective.Date < nrd.DateDeparture.Date) {
                                    if (hT.DateEffective.Date < mRes.DateArrival.Date || hT.DateEffective.Date >= mRes.DateDeparture.Date) {
                                        hT.OriginalReservationID = nrd.ResID;
                                        hT.ProductID = nrd.ProductID;

                                        hT.Comments = SdlCache.GetProductDescription(nrd.ProductID);
                                    }
                                    hT.ReservationID = nrd.ResID;
                                    SdlDB.DBServer.UpdateID(SdlBase.SemperWCF.SdhTransaction.UpdateType.ProductID, hT.TransactionID, hT.ProductID, hT.OriginalReservationID);
                                    SdlDB.DBServer.UpdateID(SdlBase.SemperWCF.SdhTransaction.UpdateType.ReservationID, hT.TransactionID, hT.ReservationID, -1);
                                    // ratesDiff keeps the result for the last transaction moved.
                                    // It is true when the new room's product type differs from the
                                    // original's.
                                    ratesDiff = (SdlCache.GetProductTypeID(mRes.ProductID) != SdlCache.GetProductTypeID(nrd.ProductID));
                                    break;
                                }
                            }
                        }
                        else { //chargemaster
                            if (mRes.ChargeMaster && 
                                mRes.ReservationID != mRes.GroupReservationFolio && 
                                !(hT.ReservationID == mRes.GroupReservationFolio)) {

                                // The reservation it came from is kept as OriginalReservationID
                                // when the charge moves to the group folio.
                                hT.OriginalReservationID = hT.ReservationID;
                                hT.ReservationID = mRes.GroupReservationFolio;
                                SdlDB.DBServer.UpdateID(SdlBase.SemperWCF.SdhTransaction.UpdateType.ReservationID, hT.TransactionID, hT.ReservationID, hT.OriginalReservationID);
                            }
                        }
                    }
                }
            }

            #region auto transfer
            bool apply = false;

            // The room-rate question is asked only when a moved accommodation transaction changed
            // product type.
            if (ratesDiff)
                apply = (MessageBox.Show(SdlResources.getValue("strRateDiffer")+"\n\n"+
                                         SdlResources.getValue("strApplyRoomRate"),
                                         SdlResources.getValue("strMoveBooking"),
                                         MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);

            // Re-charging happens only when the venue automates accommodation transactions and the
            // reservation has a group folio.
            if (SdlDB.DBServer.AutomateVenueTransactions(mRes) == SdlBase.SemperWCF.Enums.AutomateTransConsts.Accommodation)
                if (mRes.GroupReservationFolio > 0) {
                    SdhTransactionGenerate hTG = SdlDB.DBServer.LoadTransactionGenerate(SdlCache.ActiveTerminal.TerminalNo);
                    // If the user accepted the new rate, existing accommodation is reversed, and
                    // the group is re-charged only when the reversal succeeds. Otherwise the group
                    // is charged without a reversal. If the reversal fails, transes still holds
                    // the list loaded earlier, and that list is what the zero-amount scan reads.
                    if (apply) {
                        if (SdlDB.DBServer.ReverseAccommodation(mRes, "Room was split", SdlCache.ActiveUserID))
                            transes = SdlDB.DBServer.ChargeGroupReservations(ref hTG, mRes.GroupReservationFolio, mRes.ChargeMaster, SdlCache.ActiveUserID, mRes.DateArrival);
                    }
                    else {
                        transes = SdlDB.DBServer.ChargeGroupReservations(ref hTG, mRes.GroupReservationFolio, mRes.ChargeMaster, SdlCache.ActiveUserID, mRes.DateArrival);
                    }

                    // For reservations whose ResTypeID is not Toolbar, each returned transaction
                    // with an amount of exactly zero is listed by date, product name and
                    // description in one warning box.
                    if (mRes.ResTypeID != (int)SdlBase.SemperWCF.Enums.ProductAPIConsts.Toolbar) {
                        if (transes != null) {
                            bool muppit = false;
                            string strMuppit = "No rate has been defined for the following:\n";
                            for (int i = 0; i < transes.Count; i++)
                                if (transes[i].Amount == 0M) {
                                    muppit = true;
                                    strMuppit += "\n" + transes[i].DateEffective.ToString("dd MMMM yyyy") + " - "
                                                      + SdlCache.GetProductName(transes[i].ProductID) + " - "
                                                      + SdlCache.GetProductDescription(transes[i].ProductID);
                                }

                            if (muppit) MessageBox.Show(this, strMuppit, "Rates", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            #endregion
        }

        /// <summary>
        /// Returns false when any ticked row's room already has reservations counted for its
        /// arrival and departure dates, using the original's ETA and ETD. Each such row is
        /// rewritten with Book false, so a failed check also clears that tick. Every ticked row is
        /// checked, not only the first.
        /// </summary>
        private bool CheckAvail() {
            bool avail = true;

            object[] info = new object[] {false,
                                         0,
                                         "",
                                         "",
                                         "",
                                         "",
                                         ""};

            if (mDataTable.Rows.Count > 0) {
                for (int i = 0; i < mDataTable.Rows.Count; i++) {
                    if ((bool)mDataTable.Rows[i].ItemArray[0]) {
                        if (SdlDB.DBServer.CountReservationsOnProduct(Convert.ToDateTime(mDataTable.Rows[i].ItemArray[5]), Convert.ToDateTime(mDataTable.Rows[i].ItemArray[6]), mRes.ETA, mRes.ETD, Convert.ToInt32(mDataTable.Rows[i].ItemArray[1])) != 0) {
                            info[0] = false;
                            info[1] = mDataTable.Rows[i].ItemArray[1];
                            info[2] = mDataTable.Rows[i].ItemArray[2];
                            info[3] = mDataTable.Rows[i].ItemArray[3];
                            info[4] = mDataTable.Rows[i].ItemArray[4];
                            info[5] = mDataTable.Rows[i].ItemArray[5];
                            info[6] = mDataTable.Rows[i].ItemArray[6];
                            mDataTable.Rows[i].ItemArray = info;
        
                            avail = false;
                        }
                    }
                }
            }

            return avail;
        }

        /// <summary>
        /// Rejects a ticked row whose arrival is not strictly between the original arrival and
        /// departure, comparing dates only. Example: for an original 10th–15th stay, the 11th to
        /// the 14th are accepted and the 10th and 15th are rejected. It shows the message and
        /// returns at the first bad row. With no ticked row it returns true.
        /// </summary>
        private bool doChecks() {
            if (mDataTable.Rows.Count > 0) {
                for (int i = 0; i < mDataTable.Rows.Count; i++) {
                    if ((bool)mDataTable.Rows[i].ItemArray[0]) {
                        if (Convert.ToDateTime(mDataTable.Rows[i].ItemArray[5]).Date <= mRes.DateArrival.Date ||
                             Convert.ToDateTime(mDataTable.Rows[i].ItemArray[5]).Date > mRes.DateDeparture.Date ||
                             Convert.ToDateTime(mDataTable.Rows[i].ItemArray[5]).Date == mRes.DateDeparture.Date) {
                            MessageBox.Show(this, SdlResources.getValue("strArrDate"), "Semper", 
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Prepares rows for the later (bool) casts and date checks. A DBNull Book becomes false. A
        /// row whose arrival is on or after its departure gets the loadAll defaults: the day after
        /// the original arrival, and the original departure. Both fixes can apply to one row,
        /// because the second test reads the row after the first rewrite.
        /// </summary>
        private void checkDates() {
            object[] info = new object[] {false,
                                         0,
                                         "",
                                         "",
                                         "",
                                         "",
                                         ""};

            if (mDataTable.Rows.Count > 0) {
                foreach (DataRow dr in mDataTable.Rows) {
                    if (dr.ItemArray[0] == DBNull.Value) {
                        info = new object[] { false,
                                              dr.ItemArray[1],
                                              dr.ItemArray[2],
                                              dr.ItemArray[3],
                                              dr.ItemArray[4],
                                              dr.ItemArray[5],
                                              dr.ItemArray[6]};
                        dr.ItemArray = info;
                    }
                    if (Convert.ToDateTime(dr.ItemArray[5]) >= Convert.ToDateTime(dr.ItemArray[6])) {
                        info = new object[] { dr.ItemArray[0],
                                              dr.ItemArray[1],
                                              dr.ItemArray[2],
                                              dr.ItemArray[3],
                                              dr.ItemArray[4],
                                              mRes.DateArrival.AddDays(1).Date, 
                                              mRes.DateDeparture.ToShortDateString()};  
 
                        dr.ItemArray = info;
                    }
                }
            }
        }
        #endregion

        #region Button Events
        /// <summary>
        /// The form closes only after a successful split. On failure it stays open with its message
        /// already shown, so the user can change the selection.
        /// </summary>
        private void MoveButton_Click(object sender, EventArgs e) {
            if (doSplit()) {
                this.Close();
            }
        }

        /// <summary>
        /// Returns No to the caller to signal that nothing was split.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.No;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Snapshot of one saved clone, filled in doSplit. doTrans matches transaction dates
        /// against DateArrival and DateDeparture, then moves matching transactions to ResID and
        /// ProductID.
        /// </summary>
        private struct NewResDetails {
            public int ResID;
            public DateTime DateArrival;
            public DateTime DateDeparture;
            public int ProductID;
        }


        private void SolberexSplitRoom_Load(object sender, EventArgs e) {

        }
    }
}
