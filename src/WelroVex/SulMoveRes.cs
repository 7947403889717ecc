/*
 * Provides a dialog for moving an existing reservation to another room and/or new dates. The
 * constructor runs eligibility checks and fills the date pickers. It then lists every room that
 * has no reservations in the chosen range. The date pickers and the nights box drive one another
 * through their change handlers, and each change reloads the room list. On Move, the checks run
 * again and the user confirms rate and longstay choices before one server call performs the move.
 * The outcome is stored in MovedDetails and announced through the static openRes event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;


namespace WelroVex
{
    public class SulMoveRes : SdlBase.FormTemplate
    {
        #region struct MoveDetails
        /// <summary>
        /// Result of the dialog that the caller can read after the form closes; it holds the target
        /// room and the dates actually used.
        /// </summary>
        public struct MoveDetails
        {
            /// <summary>
            /// True only after the server reports a successful move.
            /// </summary>
            public bool Moved;
            public int ProductID;
            public DateTime DateArrival;
            public DateTime DateDeparture;
        };
        #endregion struct MoveDetails

        /// <summary>
        /// Handler type for openRes; it receives the ID of the reservation that was just moved.
        /// </summary>
        public delegate void openResFunc(int pReservationID);
        /// <summary>
        /// Static, so subscribers receive moves made from any instance of this dialog; it is raised
        /// only after a successful move.
        /// </summary>
        public static event openResFunc openRes = null;


        #region private members


        /// <summary>
        /// Progress dialog shown only while MoveReservationToWithDates runs, and removed after it
        /// returns.
        /// </summary>
        private SdlBase.SulWaitDiag mWaitDiag;

        /// <summary>
        /// While true, loadRooms returns at once, so setting both pickers in the constructor does
        /// not query the server from every ValueChanged handler they trigger.
        /// </summary>
        private bool mLoading = false;
        /// <summary>
        /// Set by doLoadChecks when a check fails; the Load handler reads it to close the form
        /// before it is shown.
        /// </summary>
        private bool mDoClose = false;

        #endregion private members

        #region public members

        /// <summary>
        /// Starts as Moved = false with ProductID -1, so a caller can tell a cancelled or failed
        /// dialog from a real move.
        /// </summary>
        public SulMoveRes.MoveDetails MovedDetails { get; set; }

        /// <summary>
        /// Reservation being moved; passed by ref to the move call, which may replace it, and its
        /// ID is then used when openRes is raised.
        /// </summary>
        private SdlBase.SemperWCF.SdhReservation mRes = null;

        #endregion public members

        #region designer


        private System.Windows.Forms.GroupBox RoomsGroupBox;
        private System.Windows.Forms.ListView AvailProductsListView;
        private System.Windows.Forms.ColumnHeader columnProducts;
        private System.Windows.Forms.Label ArrLabel;
        private System.Windows.Forms.TextBox NightsTextBox;
        private System.Windows.Forms.Label DepLabel;
        private System.Windows.Forms.Label NightsLabel;
        private System.Windows.Forms.DateTimePicker ArrTimePicker;
        private System.Windows.Forms.DateTimePicker DepTimePicker;
        private System.Windows.Forms.Button MoveBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.ColumnHeader columnStatus;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs doLoadChecks before the pickers are filled. If a check fails, the constructor
        /// returns with the designer's default dates, mDoClose stays true and SulMoveRes_Load
        /// closes the form.
        /// </summary>
        public SulMoveRes(SdlBase.SemperWCF.SdhReservation pRes)
        {
            this.InitializeComponent();

            this.mRes = pRes;

            this.MovedDetails = new SulMoveRes.MoveDetails
            {
                Moved = false,
                ProductID = -1,
                DateArrival = DateTime.Now,
                DateDeparture = DateTime.Now
            };

            if (this.doLoadChecks() == false)
                return;

            this.mLoading = true;

            this.ArrTimePicker.Value = this.mRes.DateArrival;
            this.DepTimePicker.Value = this.mRes.DateDeparture;
            // Days truncates to whole days, so a stay from the 10th to the 13th shows 3 even if
            // the times of day differ.
            this.NightsTextBox.Text = (this.DepTimePicker.Value - this.ArrTimePicker.Value).Days.ToString();

            this.mLoading = false;
            // Called after mLoading is cleared so that it actually queries; the handlers fired
            // while mLoading was true skipped their reloads.
            this.loadRooms();
        }

        /// <summary>
        /// A form cannot be closed from inside its constructor, so a failed check is acted on here,
        /// once the form is loading.
        /// </summary>
        private void SulMoveRes_Load(object sender, System.EventArgs e)
        {
            if (this.mDoClose == true) this.Close();
        }

        /// <summary>
        /// Sets mDoClose first and clears it only when every check passes, so any early return
        /// leaves the form marked for closing. A missing reservation, an ID of zero or less, or a
        /// failed permission check returns false without a message. Each of the other failed checks
        /// shows its own warning first. MoveBtn_Click calls this again so that the checks are
        /// repeated at the moment of the move.
        /// </summary>
        private bool doLoadChecks()
        {
            this.mDoClose = true;

            if (this.mRes == null || this.mRes.ReservationID <= 0)
                return false;
            if (SdlCache.ActiveUserMayExecute(203, this) == false)
                return false;
            if (SdlDB.DBServer.IsRoomLocked(this.mRes.ConfResID) == true)
            {
                MessageBox.Show(this, SdlResources.getValue("strResLockConf"), "Semper", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            if (this.mRes.NoMove == true)
            {
                MessageBox.Show(this, "This reservation is not allowed to move.", "Semper", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            // Reservations whose status ID is 3 or 4 are refused.
            if (this.mRes.ReservationStatusID == 3 || this.mRes.ReservationStatusID == 4)
            {
                MessageBox.Show(this, "You may not move a reservation with this status.", "Semper", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            if (SdlDB.DBServer.IsDatesLockedFromConferences(this.mRes.ConfResID) == true)
            {
                MessageBox.Show(this, SdlResources.getValue("strDatesLocked"), "Semper", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            this.mDoClose = false;
            return true;
        }

        /// <summary>
        /// Rebuilds the room list for the current picker dates and returns true on every path. If
        /// the server returns null, the list keeps its previous contents.
        /// </summary>
        private bool loadRooms()
        {
            if (this.mLoading == true)
                return false;

            List<int> countReservationsOnAllProducts = null;
            int prodId = -1;

            bool res = true;

            if ((countReservationsOnAllProducts = SdlDB.DBServer.CountReservationsOnAllProducts(this.ArrTimePicker.Value, this.DepTimePicker.Value,
                "", "", -1)) != null)
            {
                this.AvailProductsListView.BeginUpdate();
                this.AvailProductsListView.Items.Clear();

                // The loop treats position i of the count list as belonging to
                // SdlCache.Products[i]. Positions with no matching cached product are skipped.
                for (int resCount = 0; resCount < countReservationsOnAllProducts.Count; ++resCount)
                {
                    if (resCount >= SdlCache.Products.Count)
                        continue;

                    // A room is listed only when it has zero reservations in the range. It must
                    // also be active, not hidden, of a 24-hour product type, and of an
                    // accommodation type in the active venue.
                    if (countReservationsOnAllProducts[resCount] == 0)
                    {
                        if (SdlCache.Products[resCount].IsActive == false || SdlCache.Products[resCount].IsHidden == true)
                            continue;

                        if (SdlCache.GetProductType(SdlCache.Products[resCount].ProductTypeID).Is24Hours == false)
                            continue;

                        prodId = SdlCache.Products[resCount].ProductID;

                        // Linear search for the product's type. The loop stops at the first
                        // matching type ID, whether or not that type qualified for the list.
                        foreach (SdhProductType pt in SdlCache.ProductTypes)
                        {
                            if (pt.ProductTypeID == SdlCache.Products[resCount].ProductTypeID)
                            {
                                if (pt.ProductTypeType == ProductTypeTypes.Accommodation && pt.VenueID == SdlCache.ActiveVenueID)
                                {
                                    ListViewItem item = new ListViewItem(SdlCache.GetProductName(prodId) + " - " +
                                        SdlCache.GetProductDescription(prodId));
                                    // MoveBtn_Click casts this Tag back to int to obtain the
                                    // chosen product ID.
                                    item.Tag = prodId;
                                    SdhProductStatus ps = SdlCache.GetProductStatus(prodId);
                                    if (ps != null)
                                        item.SubItems.Add(ps.Name + " - " + ps.Description);
                                    this.AvailProductsListView.Items.Add(item);
                                }
                                break;
                            }
                        }
                    }
                }

                // With no qualifying rooms, the list is disabled and shows a single explanatory
                // row, so that row cannot be selected as a target.
                if (this.AvailProductsListView.Items.Count == 0)
                {
                    this.AvailProductsListView.Enabled = false;
                    this.AvailProductsListView.Items.Add("There are no rooms available for the selected dates !");
                }
                else
                {
                    this.AvailProductsListView.Enabled = true;
                }

                this.AvailProductsListView.EndUpdate();
            }

            return res;
        }

        /// <summary>
        /// Keeps the original reservation's length of stay rather than the value in the nights box.
        /// For example, a 10th–13th booking (3 nights) whose arrival is moved to the 20th gets a
        /// departure of the 23rd. Setting the departure fires DepTimePicker_ValueChanged and the
        /// text change fires NightsTextBox_TextChanged, so the room list can reload more than once
        /// per edit.
        /// </summary>
        private void ArrTimePicker_ValueChanged(object sender, System.EventArgs e)
        {
            int nights = (this.mRes.DateDeparture - this.mRes.DateArrival).Days;

            this.DepTimePicker.Value = this.ArrTimePicker.Value.AddDays(nights);
            this.NightsTextBox.Text = (this.DepTimePicker.Value - this.ArrTimePicker.Value).Days.ToString();

            this.loadRooms();
        }

        /// <summary>
        /// Re-derives the arrival from the departure minus a night count. The count is the original
        /// stay when the lengths match, otherwise the current gap, and the nights box is then
        /// refreshed.
        /// </summary>
        private void DepTimePicker_ValueChanged(object sender, System.EventArgs e)
        {
            int resNights = (this.mRes.DateDeparture - this.mRes.DateArrival).Days;
            int newNights = (this.DepTimePicker.Value - this.ArrTimePicker.Value).Days;

            // If the stay is the same length as it was initially, we want to keep the dates the same
            // as when the form opened first !
            if (resNights == newNights)
            {
                this.ArrTimePicker.Value = this.DepTimePicker.Value.AddDays(-resNights);
                this.NightsTextBox.Text = (this.DepTimePicker.Value - this.ArrTimePicker.Value).Days.ToString();
            }
            else if (resNights != newNights)
            {
                this.ArrTimePicker.Value = this.DepTimePicker.Value.AddDays(-newNights);
                this.NightsTextBox.Text = (this.DepTimePicker.Value - this.ArrTimePicker.Value).Days.ToString();
            }

            // Guarantees at least one night. For example, if the departure is set equal to an
            // arrival on the 20th, the gap is 0, so the arrival becomes the 19th and the nights
            // box shows 1.
            if (this.DepTimePicker.Value <= this.ArrTimePicker.Value)
            {
                this.ArrTimePicker.Value = this.DepTimePicker.Value.Date.AddDays(-1);
                this.NightsTextBox.Text = (this.DepTimePicker.Value - this.ArrTimePicker.Value).Days.ToString();
            }

            this.loadRooms();
        }

        /// <summary>
        /// Acts only when every character satisfies char.IsNumber, so a typed minus sign or letter
        /// is ignored until the text is numeric again. Empty text passes the loop and reaches
        /// changeNights.
        /// </summary>
        private void NightsTextBox_TextChanged(object sender, System.EventArgs e)
        {
            bool isNumber = true;
            char[] characters = this.NightsTextBox.Text.ToCharArray();
            for (int x = 0; x < characters.Length; x++)
            {
                if (!char.IsNumber(characters[x]))
                {
                    isNumber = false;
                    break;
                }
            }
            if (isNumber == true)
                this.changeNights();
        }

        /// <summary>
        /// Empty text is replaced by the current picker gap. The departure is then set to arrival
        /// plus the box's value, which fires DepTimePicker_ValueChanged.
        /// </summary>
        private void changeNights()
        {
            int currentNights = 0;
            if (this.NightsTextBox.Text.Trim() == "")
            {
                currentNights = (this.DepTimePicker.Value - this.ArrTimePicker.Value).Days;
                this.NightsTextBox.Text = currentNights.ToString();
            }
            else if (Convert.ToInt32(this.NightsTextBox.Text.Trim()) < 0)
            {
                currentNights = (this.DepTimePicker.Value - this.ArrTimePicker.Value).Days;
                this.NightsTextBox.Text = currentNights.ToString();
            }

            this.DepTimePicker.Value = this.ArrTimePicker.Value.AddDays(Convert.ToDouble(this.NightsTextBox.Text));
        }

        private void CancelBtn_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Does nothing if the checks now fail or no room is selected. The form stays open when the
        /// chosen room is already booked for the dates or when the user declines the move. Once the
        /// move is confirmed, the form closes after the server call whether it succeeded or not.
        /// </summary>
        private void MoveBtn_Click(object sender, System.EventArgs e)
        {
            if (this.doLoadChecks() == false)
                return;

            if (this.AvailProductsListView.SelectedItems == null || this.AvailProductsListView.SelectedItems.Count <= 0)
                return;

            string displayMessage = string.Empty;
            string titleMessage   = string.Empty;

            bool resetRate = false;
            bool moveVenueRes = false;

            bool applyLongstay = true;
            bool forceLongstay = true;

            // Tag was set to the product ID in loadRooms; the single-select list means only the
            // first selected item matters.
            int newProductID = (int)this.AvailProductsListView.SelectedItems[0].Tag;
            SdhProduct resProd = SdlCache.GetProduct(this.mRes.ProductID);
            SdhProduct newProd = SdlCache.GetProduct(newProductID);

            // Any reservation count above zero for the chosen room and dates stops the move with
            // an error message.
            if (SdlDB.DBServer.CountReservationsOnProduct1(this.ArrTimePicker.Value, this.DepTimePicker.Value, "", "", newProductID,
                this.mRes.ReservationID) > 0)
            {
                MessageBox.Show(this, "Room already reserved, select an empty room...", "Semper",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                bool invoiceMsgDisplayed = false;
                // Stops the move if the user cancels the invoice-date prompt. invoiceMsgDisplayed
                // is true whenever the reservation has invoiced transactions.
                if (this.checkInvoiceDates(out invoiceMsgDisplayed) == false)
                    return;

                // Looks up the chosen room among active, visible products to compare it with the
                // current room.
                foreach (SdhProduct prod in SdlCache.Products)
                {
                    if (prod.IsActive == false || prod.IsHidden == true)
                        continue;

                    if (prod.ProductID == newProductID)
                    {
                        int prodType = SdlCache.GetProductTypeID(resProd.ProductID);

                        // A different product type means the rate may differ. When the reservation
                        // is invoiced, the rate is reset without asking; otherwise the user
                        // decides.
                        if (prod.ProductTypeID != prodType)
                            resetRate = invoiceMsgDisplayed == true ? true : MessageBox.Show(SdlResources.getValue("strRateDiffer") + "\n\n" +
                                SdlResources.getValue("strApplyRoomRate"), SdlResources.getValue("strMoveBooking"), MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes ? true : false;

                        // Same room name means no confirmation is needed; otherwise the user must
                        // confirm moving from the old room to the new one.
                        if (resProd.Name == prod.Name)
                        {
                            moveVenueRes = true;
                        }
                        else
                            moveVenueRes = MessageBox.Show(string.Format(SdlResources.getValue("strMoveRes"), this.mRes.ReservationID, resProd.Name,
                                resProd.Description, prod.Name, prod.Description + ")\n\n"), SdlResources.getValue("strMoveBooking"),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes ? true : false;

                        if (moveVenueRes == true)
                            break;
                    }
                }

                if (moveVenueRes == true)
                {
                    // The return value is ignored; only the two out values are used. The first out
                    // value, which starts true and becomes false when the user accepts longstay
                    // tax, is passed as the last argument of the move call.
                    this.useLongstayTax(out applyLongstay, out forceLongstay);

                    this.mRes.ForceLongStayRule = forceLongstay;

                    this.mWaitDiag = new SdlBase.SulWaitDiag("Moving reservation " + this.mRes.ReservationID.ToString() +
                        " and editing transactions...", "Moving...");

                    // mRes is passed by ref, so after this call it may be the server's updated
                    // reservation. On failure, the server fills displayMessage and titleMessage.
                    if (SdlDB.DBServer.MoveReservationToWithDates(ref displayMessage, ref titleMessage, ref this.mRes,
                        this.ArrTimePicker.Value, this.DepTimePicker.Value, newProductID, true, resetRate, SdlCache.ActiveUserID,
                        applyLongstay) == true)
                    {
                        this.MovedDetails = new SulMoveRes.MoveDetails
                        {
                            Moved = true,
                            ProductID = newProd.ProductID,
                            DateArrival = this.ArrTimePicker.Value,
                            DateDeparture = this.DepTimePicker.Value
                        };

                        openRes?.Invoke(mRes.ReservationID);
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(displayMessage))
                        {
                            // Messages starting with "str" are treated as resource keys, and the
                            // title is looked up the same way; any other message is shown as
                            // given.
                            if (displayMessage.StartsWith("str"))
                                MessageBox.Show(this, SdlResources.getValue(displayMessage), SdlResources.getValue(titleMessage), MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                            else
                                MessageBox.Show(this, displayMessage, titleMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    this.mWaitDiag?.kill();
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Applies only to reservations with invoiced transactions. When the picker dates differ
        /// from the stored dates and the server's date check fails, the user sees its message and
        /// Cancel returns false. The out flag becomes true for every invoiced reservation that is
        /// not cancelled, even when the dates are unchanged.
        /// </summary>
        private bool checkInvoiceDates(out bool pInvMessageDisplayed)
        {
            pInvMessageDisplayed = false;
            
            if (SdlDB.DBServer.IsReservationTransactionInvoiced(this.mRes) == true)
            {
                string displayMsg = null, titleMsg = null;

                if (this.mRes.DateArrival != this.ArrTimePicker.Value.Date || this.mRes.DateDeparture != this.DepTimePicker.Value.Date)
                {
                    if (SdlDB.DBServer.CheckInvoiceDates(ref displayMsg, ref titleMsg, this.mRes.ReservationID, this.ArrTimePicker.Value.Date,
                        this.DepTimePicker.Value.Date) == false)
                        if (MessageBox.Show(this, displayMsg, titleMsg, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                            return false;
                }

                pInvMessageDisplayed = true;
            }

            return true;
        }

        /// <summary>
        /// Returns false on every path; callers use only the out values. The threshold is the rule
        /// day count for the tax of the reservation's current product, and a count of zero or less
        /// skips all prompts. With a threshold of 7 days: going from 5 to 10 nights asks "Use
        /// Longstay Tax?"; going from 10 to 5 marks an existing longstay without asking; going from
        /// 10 to 12 marks it and asks.
        /// </summary>
        private bool useLongstayTax(out bool pOutNoLongStay, out bool pOutForceLongStayRule)
        {
            pOutNoLongStay = true;
            pOutForceLongStayRule = false;

            int resNights = (this.mRes.DateDeparture - this.mRes.DateArrival).Days;
            int newNights = (this.DepTimePicker.Value - this.ArrTimePicker.Value).Days;

            bool hasLongStay = false;

            int days = SdlCache.GetRuleDays(SdlDB.DBServer.GetProductTaxID(this.mRes.ProductID));

            if (days > 0)
            {
                if (resNights <= days && newNights > days)
                {
                    if (MessageBox.Show(this, "Use Longstay Tax ?", "Semper", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (this.mRes.ReservationID > 0)
                            hasLongStay = true;
                        pOutNoLongStay = false;
                    }
                }
                else if (this.mRes.ReservationID > 0 && resNights > days && !(newNights > days))
                {
                    hasLongStay = true;
                }
                else if (this.mRes.ReservationID > 0 && newNights > days)
                {
                    hasLongStay = true;
                    if (MessageBox.Show(this, "Use Longstay Tax ?", "Semper", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                        pOutNoLongStay = false;
                }
            }

            // A stay that grows without reaching longstay needs no charge prompt, so the out
            // values are returned as set above.
            if (!hasLongStay && newNights > resNights)
            {
                return false;
            }
            else
            {

                if (hasLongStay == true)
                {
                    // Unless venue transactions are automatic, the user is asked whether to
                    // regenerate room charges. After a Yes, forcing the rule is offered only if
                    // the new stay still exceeds the threshold.
                    if (SdlDB.DBServer.AutomateVenueTransactions(this.mRes) != AutomateTransConsts.AutoTrans)
                    {
                        DialogResult dlgRep = MessageBox.Show(this,
                            SdlResources.getValue("strRoomChargeRem") + "\n\n" + SdlResources.getValue("strGenNewCharge"),
                            SdlResources.getValue("strDateChange"), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1);

                        if (dlgRep == DialogResult.Yes)
                        {
                            if (newNights > days)
                                pOutForceLongStayRule = MessageBox.Show(this, "Would you like to force long stay tax ?", "Semper",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes ? true : false;
                            else
                                pOutForceLongStayRule = false;
                        }
                    }
                }

                return false;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container when the form is disposed explicitly.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.RoomsGroupBox = new System.Windows.Forms.GroupBox();
            this.AvailProductsListView = new System.Windows.Forms.ListView();
            this.columnProducts = new System.Windows.Forms.ColumnHeader();
            this.columnStatus = new System.Windows.Forms.ColumnHeader();
            this.ArrLabel = new System.Windows.Forms.Label();
            this.NightsTextBox = new System.Windows.Forms.TextBox();
            this.DepLabel = new System.Windows.Forms.Label();
            this.NightsLabel = new System.Windows.Forms.Label();
            this.ArrTimePicker = new System.Windows.Forms.DateTimePicker();
            this.DepTimePicker = new System.Windows.Forms.DateTimePicker();
            this.MoveBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.RoomsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // RoomsGroupBox
            // 
            this.RoomsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RoomsGroupBox.Controls.Add(this.AvailProductsListView);
            this.RoomsGroupBox.Controls.Add(this.ArrLabel);
            this.RoomsGroupBox.Controls.Add(this.NightsTextBox);
            this.RoomsGroupBox.Controls.Add(this.DepLabel);
            this.RoomsGroupBox.Controls.Add(this.NightsLabel);
            this.RoomsGroupBox.Controls.Add(this.ArrTimePicker);
            this.RoomsGroupBox.Controls.Add(this.DepTimePicker);
            this.RoomsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.RoomsGroupBox.Name = "RoomsGroupBox";
            this.RoomsGroupBox.Size = new System.Drawing.Size(491, 562);
            this.RoomsGroupBox.TabIndex = 1;
            this.RoomsGroupBox.TabStop = false;
            this.RoomsGroupBox.Text = "Select the date range and a room";
            // 
            // AvailProductsListView
            // 
            this.AvailProductsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AvailProductsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnProducts,
            this.columnStatus});
            this.AvailProductsListView.FullRowSelect = true;
            this.AvailProductsListView.Location = new System.Drawing.Point(13, 70);
            this.AvailProductsListView.MultiSelect = false;
            this.AvailProductsListView.Name = "AvailProductsListView";
            this.AvailProductsListView.Size = new System.Drawing.Size(472, 479);
            this.AvailProductsListView.TabIndex = 4;
            this.AvailProductsListView.UseCompatibleStateImageBehavior = false;
            this.AvailProductsListView.View = System.Windows.Forms.View.Details;
            // 
            // columnProducts
            // 
            this.columnProducts.Text = "Available Products";
            this.columnProducts.Width = 250;
            // 
            // columnStatus
            // 
            this.columnStatus.Text = "Room Status";
            this.columnStatus.Width = 200;
            // 
            // ArrLabel
            // 
            this.ArrLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ArrLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ArrLabel.Location = new System.Drawing.Point(10, 20);
            this.ArrLabel.Name = "ArrLabel";
            this.ArrLabel.Size = new System.Drawing.Size(90, 20);
            this.ArrLabel.TabIndex = 229;
            this.ArrLabel.Text = "Arrival Date :";
            this.ArrLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NightsTextBox
            // 
            this.NightsTextBox.Location = new System.Drawing.Point(300, 20);
            this.NightsTextBox.Name = "NightsTextBox";
            this.NightsTextBox.Size = new System.Drawing.Size(55, 20);
            this.NightsTextBox.TabIndex = 2;
            this.NightsTextBox.TextChanged += new System.EventHandler(this.NightsTextBox_TextChanged);
            // 
            // DepLabel
            // 
            this.DepLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DepLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DepLabel.Location = new System.Drawing.Point(10, 46);
            this.DepLabel.Name = "DepLabel";
            this.DepLabel.Size = new System.Drawing.Size(90, 20);
            this.DepLabel.TabIndex = 230;
            this.DepLabel.Text = "Departure Date :";
            this.DepLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NightsLabel
            // 
            this.NightsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.NightsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.NightsLabel.Location = new System.Drawing.Point(244, 19);
            this.NightsLabel.Name = "NightsLabel";
            this.NightsLabel.Size = new System.Drawing.Size(50, 20);
            this.NightsLabel.TabIndex = 231;
            this.NightsLabel.Text = "Nights :";
            this.NightsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ArrTimePicker
            // 
            this.ArrTimePicker.CustomFormat = "dd MMMM yy";
            this.ArrTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ArrTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ArrTimePicker.Location = new System.Drawing.Point(106, 20);
            this.ArrTimePicker.Name = "ArrTimePicker";
            this.ArrTimePicker.Size = new System.Drawing.Size(118, 20);
            this.ArrTimePicker.TabIndex = 1;
            this.ArrTimePicker.Value = new System.DateTime(2004, 4, 30, 0, 0, 0, 0);
            this.ArrTimePicker.ValueChanged += new System.EventHandler(this.ArrTimePicker_ValueChanged);
            // 
            // DepTimePicker
            // 
            this.DepTimePicker.CustomFormat = "dd MMMM yy";
            this.DepTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DepTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DepTimePicker.Location = new System.Drawing.Point(106, 46);
            this.DepTimePicker.Name = "DepTimePicker";
            this.DepTimePicker.Size = new System.Drawing.Size(118, 20);
            this.DepTimePicker.TabIndex = 3;
            this.DepTimePicker.Value = new System.DateTime(2004, 5, 1, 0, 0, 0, 0);
            this.DepTimePicker.ValueChanged += new System.EventHandler(this.DepTimePicker_ValueChanged);
            // 
            // MoveBtn
            // 
            this.MoveBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MoveBtn.Location = new System.Drawing.Point(341, 580);
            this.MoveBtn.Name = "MoveBtn";
            this.MoveBtn.Size = new System.Drawing.Size(75, 23);
            this.MoveBtn.TabIndex = 2;
            this.MoveBtn.Text = "Move";
            this.MoveBtn.UseVisualStyleBackColor = true;
            this.MoveBtn.Click += new System.EventHandler(this.MoveBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(422, 580);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // SulMoveRes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(515, 615);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.MoveBtn);
            this.Controls.Add(this.RoomsGroupBox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(523, 646);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(523, 646);
            this.Name = "SulMoveRes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Move a room";
            this.Load += new System.EventHandler(this.SulMoveRes_Load);
            this.RoomsGroupBox.ResumeLayout(false);
            this.RoomsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
        #endregion designer
    }
}
