/*
 * Shows a dialog listing reservations returned by the server's uninvoiced-reservations query,
 * filtered by two check boxes, with folio, room, names, group, dates, status and balance. The
 * constructor builds the controls and then calls loadReservations, and toggling either check box
 * rebuilds the list. Each row's Tag holds a tagVal, which the selection handler, openRes and both
 * invoice handlers unbox to get the folio and the guest-or-company choice. Opening a row hands the
 * folio to whoever subscribed to the static callerClickFunc event. The invoice buttons produce a
 * pro-forma or a saved tax invoice, and every action ends by reloading the list.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using ShInterface;

using ShMSOffice;

#endregion

namespace WelroVex
{
    public partial class SolberexUninvoiced : SdlBase.FormTemplate
    {
        #region Delegates
        /// <summary>
        /// Signature of the handler that receives the folio of the row the user opens.
        /// </summary>
        public delegate void doubleClickFunc(int reservationID);
        /// <summary>
        /// Static, so one subscriber list is shared by every instance of this form; openRes does
        /// nothing while it has no subscriber.
        /// </summary>
        public static event doubleClickFunc callerClickFunc = null;
        #endregion

        #region Private Members
        /// <summary>
        /// Evaluated by a field initializer, so the server call runs once per instance, before the
        /// constructor body and InitializeComponent.
        /// </summary>
        private SdlVenueInfo mActiveVenue = SdlDB.DBServer.GetActiveVenue();
        /// <summary>
        /// Boxed into each ListViewItem.Tag by loadReservations and unboxed with a cast by the
        /// handlers; isGuest decides between the guest (contact) and company (agent account)
        /// invoice paths.
        /// </summary>
        private struct tagVal
        {
            public int resID;
            public bool isGuest;
        }
        private Button CloseButton;
        private ColumnHeader FoliocolumnHeader;
        private ColumnHeader RoomcolumnHeader;
        private ColumnHeader NamescolumnHeader;
        private ColumnHeader GroupcolumnHeader;
        private ColumnHeader ArrivalcolumnHeader;
        private ColumnHeader DepartcolumnHeader;
        private ColumnHeader StatuscolumnHeader;
        private ColumnHeader BalancecolumnHeader;
        private Button OpenButton;
        private ListView DebtorsListView;
        private CheckBox AOUTCheckBox;
        private CheckBox INCheckBox;
        private SulEmailDisplayButton SulInvoiceEmailDisplayButton;
        private SulEmailDisplayButton SulProformaEmailDisplayButton;
        private GroupBox groupBoxDisplay;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the controls and loads the list straight away.
        /// </summary>
        public SolberexUninvoiced()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Must follow InitializeComponent because it reads both check boxes and fills the list
            // view; both boxes start checked, so the first query asks for both kinds of
            // reservation.
            loadReservations();
        }

        /// <summary>
        /// Disposes the designer container if there is one, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(
                              bool disposing)
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent never assigns this, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Each check box gets Checked set before its change handler is attached, so building the
        /// form does not trigger extra reloads on top of the constructor's call.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexUninvoiced));
            CloseButton = new System.Windows.Forms.Button();
            DebtorsListView = new System.Windows.Forms.ListView();
            FoliocolumnHeader = new System.Windows.Forms.ColumnHeader();
            RoomcolumnHeader = new System.Windows.Forms.ColumnHeader();
            NamescolumnHeader = new System.Windows.Forms.ColumnHeader();
            GroupcolumnHeader = new System.Windows.Forms.ColumnHeader();
            ArrivalcolumnHeader = new System.Windows.Forms.ColumnHeader();
            DepartcolumnHeader = new System.Windows.Forms.ColumnHeader();
            StatuscolumnHeader = new System.Windows.Forms.ColumnHeader();
            BalancecolumnHeader = new System.Windows.Forms.ColumnHeader();
            OpenButton = new System.Windows.Forms.Button();
            AOUTCheckBox = new System.Windows.Forms.CheckBox();
            INCheckBox = new System.Windows.Forms.CheckBox();
            SulInvoiceEmailDisplayButton = new SulEmailDisplayButton();
            SulProformaEmailDisplayButton = new SulEmailDisplayButton();
            groupBoxDisplay = new System.Windows.Forms.GroupBox();
            groupBoxDisplay.SuspendLayout();
            SuspendLayout();
            // 
            // CloseButton
            // 
            resources.ApplyResources(CloseButton, "CloseButton");
            CloseButton.Name = "CloseButton";
            CloseButton.UseVisualStyleBackColor = true;
            CloseButton.Click += new System.EventHandler(CloseButton_Click);
            // 
            // DebtorsListView
            // 
            DebtorsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { FoliocolumnHeader, RoomcolumnHeader, NamescolumnHeader, GroupcolumnHeader, ArrivalcolumnHeader, DepartcolumnHeader, StatuscolumnHeader, BalancecolumnHeader });
            DebtorsListView.FullRowSelect = true;
            DebtorsListView.GridLines = true;
            DebtorsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            DebtorsListView.HideSelection = false;
            resources.ApplyResources(DebtorsListView, "DebtorsListView");
            DebtorsListView.MultiSelect = false;
            DebtorsListView.Name = "DebtorsListView";
            DebtorsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            DebtorsListView.UseCompatibleStateImageBehavior = false;
            DebtorsListView.View = System.Windows.Forms.View.Details;
            DebtorsListView.SelectedIndexChanged += new System.EventHandler(DebtorsListView_SelectedIndexChanged);
            DebtorsListView.DoubleClick += new System.EventHandler(DebtorsListView_DoubleClick);
            // 
            // FoliocolumnHeader
            // 
            resources.ApplyResources(FoliocolumnHeader, "FoliocolumnHeader");
            // 
            // RoomcolumnHeader
            // 
            resources.ApplyResources(RoomcolumnHeader, "RoomcolumnHeader");
            // 
            // NamescolumnHeader
            // 
            resources.ApplyResources(NamescolumnHeader, "NamescolumnHeader");
            // 
            // GroupcolumnHeader
            // 
            resources.ApplyResources(GroupcolumnHeader, "GroupcolumnHeader");
            // 
            // ArrivalcolumnHeader
            // 
            resources.ApplyResources(ArrivalcolumnHeader, "ArrivalcolumnHeader");
            // 
            // DepartcolumnHeader
            // 
            resources.ApplyResources(DepartcolumnHeader, "DepartcolumnHeader");
            // 
            // StatuscolumnHeader
            // 
            resources.ApplyResources(StatuscolumnHeader, "StatuscolumnHeader");
            // 
            // BalancecolumnHeader
            // 
            resources.ApplyResources(BalancecolumnHeader, "BalancecolumnHeader");
            // 
            // OpenButton
            // 
            resources.ApplyResources(OpenButton, "OpenButton");
            OpenButton.Name = "OpenButton";
            OpenButton.UseVisualStyleBackColor = true;
            OpenButton.Click += new System.EventHandler(OpenButton_Click);
            // 
            // AOUTCheckBox
            // 
            resources.ApplyResources(AOUTCheckBox, "AOUTCheckBox");
            AOUTCheckBox.Checked = true;
            AOUTCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            AOUTCheckBox.Name = "AOUTCheckBox";
            AOUTCheckBox.UseVisualStyleBackColor = true;
            AOUTCheckBox.CheckedChanged += new System.EventHandler(AOUTCheckBox_CheckedChanged);
            // 
            // INCheckBox
            // 
            resources.ApplyResources(INCheckBox, "INCheckBox");
            INCheckBox.Checked = true;
            INCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            INCheckBox.Name = "INCheckBox";
            INCheckBox.UseVisualStyleBackColor = true;
            INCheckBox.CheckStateChanged += new System.EventHandler(INCheckBox_CheckStateChanged);
            // 
            // SulInvoiceEmailDisplayButton
            // 
            SulInvoiceEmailDisplayButton.ButtonEnabled = true;
            SulInvoiceEmailDisplayButton.ButtonText = "Invoice";
            resources.ApplyResources(SulInvoiceEmailDisplayButton, "SulInvoiceEmailDisplayButton");
            SulInvoiceEmailDisplayButton.Name = "SulInvoiceEmailDisplayButton";
            SulInvoiceEmailDisplayButton.evButtonClick += new SulEmailDisplayButton.delButtonClick(SulInvoiceEmailDisplayButton_evButtonClick);
            // 
            // SulProformaEmailDisplayButton
            // 
            SulProformaEmailDisplayButton.ButtonEnabled = true;
            SulProformaEmailDisplayButton.ButtonText = "Proforma";
            resources.ApplyResources(SulProformaEmailDisplayButton, "SulProformaEmailDisplayButton");
            SulProformaEmailDisplayButton.Name = "SulProformaEmailDisplayButton";
            SulProformaEmailDisplayButton.evButtonClick += new SulEmailDisplayButton.delButtonClick(SulProformaEmailDisplayButton_evButtonClick);
            // 
            // groupBoxDisplay
            // 
            groupBoxDisplay.Controls.Add(AOUTCheckBox);
            groupBoxDisplay.Controls.Add(INCheckBox);
            resources.ApplyResources(groupBoxDisplay, "groupBoxDisplay");
            groupBoxDisplay.Name = "groupBoxDisplay";
            groupBoxDisplay.TabStop = false;
            // 
            // SolberexUninvoiced
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(groupBoxDisplay);
            Controls.Add(SulProformaEmailDisplayButton);
            Controls.Add(SulInvoiceEmailDisplayButton);
            Controls.Add(OpenButton);
            Controls.Add(DebtorsListView);
            Controls.Add(CloseButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SolberexUninvoiced";
            Load += new System.EventHandler(SolberexUninvoiced_Load);
            groupBoxDisplay.ResumeLayout(false);
            groupBoxDisplay.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        #region Functions
        /// <summary>
        /// Clears and refills the list from the server, using the two check boxes as query flags,
        /// then resets the buttons to the no-selection state. Example: with only AOUTCheckBox
        /// checked, the query receives (DateTime.MinValue, true, false, true). With both unchecked,
        /// the list is just emptied and no query is made.
        /// </summary>
        private void loadReservations()
        {
            // Only holds each row's folio inside the loop.
            int reservationID = -1;
            // can not load without database
            if (!SdlDB.Active) return;

            try
            {
                // Suspends repainting while the rows are rebuilt; EndUpdate below redraws once.
                DebtorsListView.BeginUpdate();
                DebtorsListView.Items.Clear();

                // Passed as the query's last argument and never changed; the per-row guest flag
                // comes from AgentAccountID instead.
                bool isGuest = true;
                if (INCheckBox.Checked || AOUTCheckBox.Checked)
                {
                    List<UnInvoicedCheckedOutReservations> unInvoicedCheckedOutReservations;
                    unInvoicedCheckedOutReservations = SdlDB.DBServer.GetUnInvoicedCheckedOutResers(DateTime.MinValue, AOUTCheckBox.Checked, INCheckBox.Checked, isGuest);
                    foreach (UnInvoicedCheckedOutReservations uInvoiced in unInvoicedCheckedOutReservations)
                    {
                        reservationID = uInvoiced.Folio;
                        // The list sorts ascending on this first column's text, so folios order as
                        // strings: "100" comes before "99".
                        ListViewItem lvi = new ListViewItem(reservationID.ToString());
                        lvi.SubItems.Add(uInvoiced.Room);
                        lvi.SubItems.Add(uInvoiced.GuestName);
                        lvi.SubItems.Add(uInvoiced.GroupName);
                        // A date equal to SqlDateTime.MinValue is shown as an empty cell instead
                        // of a date.
                        lvi.SubItems.Add(uInvoiced.ArrivalDate == SqlDateTime.MinValue ? "" : uInvoiced.ArrivalDate.ToShortDateString());
                        lvi.SubItems.Add(uInvoiced.DepartureDate == SqlDateTime.MinValue ? "" : uInvoiced.DepartureDate.ToShortDateString());
                        // Turns the status id into its description via the cache.
                        lvi.SubItems.Add(SdlCache.GetReservationStatus(uInvoiced.ReservationStatusID).Description);
                        // Two decimals, so 1234.5 displays as "1234.50".
                        lvi.SubItems.Add(uInvoiced.Amount.ToString("0.00"));
                        tagVal tVal;
                        tVal.resID = reservationID;
                        // A negative agent account id marks the row as a guest: -1 gives true, 42
                        // gives false (company).
                        tVal.isGuest = uInvoiced.AgentAccountID < 0;
                        lvi.Tag = tVal;
                        DebtorsListView.Items.Add(lvi);
                    }
                }
                // The list was just cleared, so nothing is selected and all three buttons are
                // disabled; the labels go back to their plain form until a row is selected.
                SulInvoiceEmailDisplayButton.ButtonEnabled = SulProformaEmailDisplayButton.ButtonEnabled = OpenButton.Enabled = DebtorsListView.SelectedItems.Count > 0;
                SulInvoiceEmailDisplayButton.ButtonText = "Tax Invoice";
                SulProformaEmailDisplayButton.ButtonText = "Pro-forma";
                DebtorsListView.EndUpdate();
            }
            catch (Exception err)
            {
                // Any failure while loading is rethrown with this message, with the original
                // exception kept as the inner exception.
                throw new Exception("Could not load debtors", err);
            }
        }
        #endregion

        #region Form Event Handlers
        /// <summary>
        /// Same action as the Open button.
        /// </summary>
        private void DebtorsListView_DoubleClick(object sender, EventArgs e)
        {
            openRes();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DebtorsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The three action buttons are enabled together, only while a row is selected.
            OpenButton.Enabled = SulInvoiceEmailDisplayButton.ButtonEnabled = SulProformaEmailDisplayButton.ButtonEnabled = DebtorsListView.SelectedItems.Count > 0;
            if (DebtorsListView.SelectedItems != null && DebtorsListView.SelectedItems.Count > 0)
            {
                // The row's tag chooses Guest or Company wording, matching the invoice path the
                // handlers will take.
                if (((tagVal)DebtorsListView.SelectedItems[0].Tag).isGuest)
                {
                    SulInvoiceEmailDisplayButton.ButtonText = "Tax Invoice Guest";
                    SulProformaEmailDisplayButton.ButtonText = "Pro-forma Guest";
                }
                else
                {
                    SulInvoiceEmailDisplayButton.ButtonText = "Tax Invoice Company";
                    SulProformaEmailDisplayButton.ButtonText = "Pro-forma Company";
                }
            }
            else
            {
                SulInvoiceEmailDisplayButton.ButtonText = "Tax Invoice";
                SulProformaEmailDisplayButton.ButtonText = "Pro-forma";
            }
        }

        /// <summary>
        /// Rebuilding drops the selection, which disables the buttons again.
        /// </summary>
        private void AOUTCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            loadReservations();
        }

        /// <summary>
        /// Listens to CheckStateChanged rather than CheckedChanged; for a two-state box both fire
        /// on each user toggle, so either reloads once.
        /// </summary>
        private void INCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            loadReservations();
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            openRes();
        }
        #endregion

        #region General Methods
        /// <summary>
        /// Hands the selected folio to the external subscriber and then reloads the list. It does
        /// nothing without a subscriber, without a selection, or when the folio is not positive.
        /// </summary>
        private void openRes()
        {
            if (callerClickFunc == null) return;
            if (DebtorsListView.SelectedItems != null && DebtorsListView.SelectedItems.Count > 0)
            {
                tagVal tVal = (tagVal)DebtorsListView.SelectedItems[0].Tag;
                if (tVal.resID > 0)
                {
                    Cursor c = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    // Runs synchronously under the wait cursor; the previous cursor is restored
                    // once it returns.
                    callerClickFunc(tVal.resID);
                    Cursor.Current = c;

                    // Reloads so that the list reflects any changes the subscriber made.
                    loadReservations();
                }
            }
        }

        /// <summary>
        /// Produces a pro-forma document for the selected folio without saving an invoice. It
        /// gathers charges for the whole group, or for the single reservation when there is no
        /// group, filters them for the guest contact or the agent account, and picks the type:
        /// guest+group GroupCreditCo, guest CreditCo, company+group GroupDebtorCo, company
        /// DebtorCo.
        /// </summary>
        private void SulProformaEmailDisplayButton_evButtonClick(bool email)
        {
            if (DebtorsListView.SelectedItems != null && DebtorsListView.SelectedItems.Count > 0)
            {
                tagVal tVal = (tagVal)DebtorsListView.SelectedItems[0].Tag;
                if (tVal.resID > 0)
                {
                    SdhTransaction tr;
                    // This loaded charge transaction is passed to the transaction query and its
                    // TransactionID is used for the activity entry at the end.
                    tr = SdlDB.DBServer.LoadTransaction(TransactionTypes.Charge);
                    SdhReservation r;
                    r = SdlDB.DBServer.LoadReservation1(tVal.resID);

                    // get the invoice
                    List<SdhTransaction> trans = null;
                    // A positive group folio pulls the transactions of the whole group with the
                    // flag true; otherwise only this reservation's id is used, with false.
                    if (r.GroupReservationFolio > 0)
                    {
                        trans = SdlDB.DBServer.GetReservationGroupTransactions(tr, r.GroupReservationFolio, true);
                    }
                    else
                    {
                        trans = SdlDB.DBServer.GetReservationGroupTransactions(tr, r.ReservationID, false);
                    }

                    // create invoice
                    if (tVal.isGuest)
                    {
                        // filter transactions
                        List<SdhTransaction> trs = null;
                        // trs is filled through the ref argument; the guest path passes the
                        // reservation's ContactID and -1 as the account.
                        SdlDB.DBServer.FilterTransactionArray(trans, ref trs, r, true, r.ContactID, -1);

                        if (r.GroupReservationFolio > 0)
                        {
                            List<SdhReservation> reservations = null;
                            reservations = SdlDB.DBServer.GetGroupReservations(r.GroupReservationFolio);
                            SulWordInvoiceClass sInvoice = new SulWordInvoiceClass(-1, true, false, r, r.ContactID, null, trs, reservations, InvoiceTypeConsts.GroupCreditCo, email, true);
                        }
                        else
                        {
                            SulWordInvoiceClass sInvoice = new SulWordInvoiceClass(-1, true, false, r, r.ContactID, null, trs, null, InvoiceTypeConsts.CreditCo, email, true);
                        }
                    }
                    else
                    {
                        // Loaded from the reservation's AgentID and passed to the document as the
                        // billed account.
                        SdlAccount account = SdlDB.DBServer.LoadAccount(r.AgentID);

                        // filter transactions
                        List<SdhTransaction> trs = null;
                        // The company path passes -1 as the contact and the AgentID as the
                        // account.
                        SdlDB.DBServer.FilterTransactionArray(trans, ref trs, r, false, -1, r.AgentID);

                        if (r.GroupReservationFolio > 0)
                        {
                            List<SdhReservation> reservations = null;
                            reservations = SdlDB.DBServer.GetGroupReservations(r.GroupReservationFolio);
                            SulWordInvoiceClass sInvoice = new SulWordInvoiceClass(-1, true, false, r, r.PaymentContactID, account, trs, reservations, InvoiceTypeConsts.GroupDebtorCo, email, true);
                        }
                        else
                        {
                            SulWordInvoiceClass sInvoice = new SulWordInvoiceClass(-1, true, false, r, r.PaymentContactID, account, trs, null, InvoiceTypeConsts.DebtorCo, email, true);
                        }
                    }

                    // Reloads before the activity entry is written.
                    loadReservations();

                    // add activity entry
                    SdlDB.DBServer.AddActivity("User create a new pro-forma invoice", ActivityCategory.Reservation, tr.TransactionID, SdlCache.ActiveUserID);
                }
            }
        }



        /// <summary>
        /// Saves a tax invoice for the selected folio and prints it only when it is the only
        /// invoice of its kind on the reservation. The paths mirror the pro-forma handler, but here
        /// an SdhInvoice is filled, saved and reloaded, and the saved transactions are what get
        /// printed.
        /// </summary>
        private void SulInvoiceEmailDisplayButton_evButtonClick(bool email)
        {
            SdhInvoice iv;
            SdhTransaction tr;
            SdhReservation r;
            List<SdhTransaction> trans, trs;
            string invvalid = null;
            List<SdhReservation> reservations;
            SulWordInvoiceClass sInvoice;

            if (DebtorsListView.SelectedItems != null && DebtorsListView.SelectedItems.Count > 0)
            {
                tagVal tVal = (tagVal)DebtorsListView.SelectedItems[0].Tag;
                if (tVal.resID > 0)
                {
                    iv = SdlDB.DBServer.LoadInvoice();
                    tr = SdlDB.DBServer.LoadTransaction(TransactionTypes.Charge);
                    r = SdlDB.DBServer.LoadReservation1(tVal.resID);
                    trans = new List<SdhTransaction>();
                    trs = new List<SdhTransaction>();

                    // A reservation locked by CRS is refused before anything is saved.
                    if (SdlCache.IsLockedByCRS(r))
                    {
                        MessageBox.Show(this, SdlResources.getValue("strCRSDisabled"), "Semper",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // get the invoice
                    if (r.GroupReservationFolio > 0)
                    {
                        trans = SdlDB.DBServer.GetReservationGroupTransactions(tr, r.GroupReservationFolio, true);
                    }
                    else
                    {
                        trans = SdlDB.DBServer.GetReservationGroupTransactions(tr, r.ReservationID, false);
                    }

                    if (tVal.isGuest)
                    {
                        // filter invoice
                        iv.ReservationID = r.ReservationID;
                        iv.AccountID = -1;
                        iv.ContactID = r.ContactID;
                        // Produces text such as "Folio: 123 - " followed by the guest name the
                        // server returns.
                        iv.Comments = String.Concat("Folio: ", r.ReservationID.ToString(), " - ", (SdlDB.DBServer.GetGuestName(r.ReservationID)));
                        SdlDB.DBServer.FilterTransactionArray(trans, ref trs, r, true, iv.ContactID, iv.AccountID);
                        // save invoice
                        iv.Transactions = trs;
                        // Saves only when filtering produced a list; a failed save shows the
                        // server's message in invvalid and returns without reloading.
                        if (iv.Transactions != null)
                        {
                            // save the invoice
                            if (!SdlDB.DBServer.SaveInvoice(ref iv, ref invvalid, SdlCache.ActiveUserID))
                            {
                                MessageBox.Show(invvalid, "Semper",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }

                        // print invoice?
                        if (SdlDB.DBServer.CountGuestInvoicesOnReservation(r.ReservationID) == 1)
                        {
                            if (SdlDB.DBServer.GetInvoiceIDOnReservation(r.ReservationID, false) > 0)
                            {
                                // Overwrites iv with the stored invoice, so the document uses its
                                // saved id, transactions and UseGroupPax.
                                SdlDB.DBServer.LoadInvoice1(ref iv, SdlDB.DBServer.GetInvoiceIDOnReservation(r.ReservationID, false));
                                if (iv.Transactions != null)
                                {
                                    if (r.GroupReservationFolio > 0)
                                    {
                                        reservations = null;
                                        reservations = SdlDB.DBServer.GetGroupReservations(r.GroupReservationFolio);
                                        sInvoice = new SulWordInvoiceClass(iv.InvoiceID, false, false, r, r.ContactID, null, iv.Transactions, reservations, InvoiceTypeConsts.GroupCreditCo, email, iv.UseGroupPax);
                                    }
                                    else
                                    {
                                        sInvoice = new SulWordInvoiceClass(iv.InvoiceID, false, false, r, r.ContactID, null, iv.Transactions, null, InvoiceTypeConsts.CreditCo, email, iv.UseGroupPax);
                                    }

                                    // add activity entry
                                    SdlDB.DBServer.AddActivity(String.Concat("User created invoice #", iv.InvoiceID.ToString()), ActivityCategory.Invoice, iv.InvoiceID, SdlCache.ActiveUserID);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The billed account for the company invoice, taken from the reservation's
                        // AgentID.
                        SdlAccount account = SdlDB.DBServer.LoadAccount(r.AgentID);

                        // filter invoice
                        iv.ReservationID = r.ReservationID;
                        iv.AccountID = r.AgentID;
                        iv.ContactID = -1;
                        iv.Comments = String.Concat("Folio: ", r.ReservationID.ToString(), " - ", SdlDB.DBServer.GetGuestName(r.ReservationID));
                        SdlDB.DBServer.FilterTransactionArray(trans, ref trs, r, false, iv.ContactID, iv.AccountID);
                        // save invoice
                        iv.Transactions = trs;
                        if (iv.Transactions != null)
                        {
                            // Stops at the first transaction with ProductID 1 and asks the user
                            // only once.
                            foreach (SdhTransaction tran in iv.Transactions)
                            {
                                if (tran.ProductID == 1)
                                {
                                    if (MessageBox.Show("There are transactions that are unallocated.\n\nWould you like to continue ?",
                                        "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                    {
                                        // Answering No skips the save below; the print step after
                                        // it still runs, and with one existing account invoice it
                                        // prints that one.
                                        iv.Transactions = null;
                                    }
                                    break;
                                }
                            }
                        }
                        if (iv.Transactions != null)
                        {
                            // save the invoice
                            if (!SdlDB.DBServer.SaveInvoice(ref iv, ref invvalid, SdlCache.ActiveUserID))
                            {
                                MessageBox.Show(invvalid, "Semper",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }

                        // print invoice?
                        if (SdlDB.DBServer.CountAccountInvoicesOnReservation(r.ReservationID) == 1)
                        {
                            if (SdlDB.DBServer.GetInvoiceIDOnReservation(r.ReservationID, true) > 0)
                            {
                                SdlDB.DBServer.LoadInvoice1(ref iv, SdlDB.DBServer.GetInvoiceIDOnReservation(r.ReservationID, true));
                                if (iv.Transactions != null)
                                {
                                    if (r.GroupReservationFolio > 0)
                                    {
                                        reservations = SdlDB.DBServer.GetGroupReservations(r.GroupReservationFolio);
                                        sInvoice = new SulWordInvoiceClass(iv.InvoiceID, false, false, r, r.PaymentContactID, account, iv.Transactions, reservations, InvoiceTypeConsts.GroupDebtorCo, email, iv.UseGroupPax);
                                    }
                                    else
                                    {
                                        sInvoice = new SulWordInvoiceClass(iv.InvoiceID, false, false, r, r.PaymentContactID, account, iv.Transactions, null, InvoiceTypeConsts.DebtorCo, email, iv.UseGroupPax);
                                    }
                                }
                            }
                        }
                    }
                    // Reached on every path that does not return early, so the list and buttons
                    // reset after each attempt.
                    loadReservations();
                }
            }
        }
        #endregion

        /// <summary>
        /// Closes the form during Load when ActiveUserMayExecute refuses the check for this form;
        /// by then the constructor has already loaded the list.
        /// </summary>
        private void SolberexUninvoiced_Load(object sender, EventArgs e)
        {
            if (!SdlCache.ActiveUserMayExecute(308, this))
                Close();
        }
    }
}
