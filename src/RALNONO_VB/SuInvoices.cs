/*
 * Shows a window that lists the invoices for one reservation, one group or one account, and acts
 * on the row the user picks: it can reproduce or email the invoice, void it, change its date, show
 * its transactions, raise a credit note or write-off against it, or remove its allocations. The
 * caller builds the form and then calls one initialise method. That method stores the id and two
 * mode flags, and every action reloads the list through loadInvoices with those stored values.
 * Each change of selection recomputes which buttons are enabled. It uses the row's colour (red
 * means cancelled), the text in its columns and row counts from the database. ReproduceInvoice is
 * static, so it works without an open form.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using SdlBase;
using SdlBase.SemperWCF.Structs;
using SemperWCF = SdlBase.SemperWCF;
namespace WelroVex
{
    public class SolberexInvoices : SdlBase.FormTemplate
    {
        /// <summary>
        /// Holds the reservation, group or account id, depending on mIsAccount and mIsGroup; every
        /// reload passes all three back into loadInvoices.
        /// </summary>
        int mID;
        /// <summary>
        /// Read once, when the form is constructed; VoidButton_Click checks its AllowInvoiceCancel
        /// setting.
        /// </summary>
        SdlBase.SemperWCF.SdlVenueInfo mActiveVenue = SdlBase.SdlDB.DBServer.GetActiveVenue();
        bool mIsAccount;
        bool mIsGroup;
        private System.Windows.Forms.GroupBox AccountDetailsGroupBox;
        private System.Windows.Forms.GroupBox InvoiceDetailsGroupBox;
        private System.Windows.Forms.ListView InvoicesListView;
        private System.Windows.Forms.ColumnHeader InvoiceIDHeader;
        private System.Windows.Forms.ColumnHeader CommentHeader;
        private System.Windows.Forms.Button Closebutton;
        private System.Windows.Forms.Label DetailLabel;
        private System.Windows.Forms.ColumnHeader ToHeader;
        private System.Windows.Forms.Button VoidButton;
        private System.Windows.Forms.CheckBox ShowCancelCheckBox;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader AmountHeader;
        private System.Windows.Forms.Button ShowTranButton;
        private System.Windows.Forms.Button EditDateButton;
        private SulEmailDisplayButton SulEmailDisplayButton;
        private Button CreditNoteButton;
        private Button WriteOffButton;
        private ColumnHeader CreditNoteColumn;
        private ColumnHeader WriteOffColumn;
        private Button RemoveAllocButton;

        /// <summary>
        /// Set by the constructor; voiding is only enabled when this is true as well as the row
        /// checks in InvoicesListView_SelectedIndexChanged.
        /// </summary>
        bool mMayVoid;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ColumnHeader PaymentsAllocatedHeader;
        private System.Windows.Forms.ColumnHeader BalanceHeader;

        /// <summary>
        /// When the ESD interface is active, void and date editing stay disabled from the start.
        /// The reproduce control gets its handler here because the designer code does not wire it.
        /// The list stays empty until one of the initialise methods runs.
        /// </summary>
        public SolberexInvoices(bool pMayVoid)
        {
            InitializeComponent();
            if (SdlCache.Interfaces.ESDActive)
            {
                VoidButton.Enabled = false;
                EditDateButton.Enabled = false;
            }

            SulEmailDisplayButton.evButtonClick += showInvoice;

            this.mMayVoid = pMayVoid;
        }

        /// <summary>
        /// The email flag comes from the reproduce control's radio choice. The row is read from
        /// FocusedItem, which with MultiSelect off is the selected row. The activity is logged
        /// after the document has been produced.
        /// </summary>
        private void showInvoice(bool email)
        {
            if (!SdlCache.ActiveUserMayExecute(812, this)) return;
            if (this.InvoicesListView.SelectedItems.Count > 0)
            {
                ReproduceInvoice(email, (int)InvoicesListView.FocusedItem.Tag);
                SdlDB.DBServer.AddActivity("User reproduced an invoice", SdlBase.SemperWCF.Enums.ActivityCategory.Transaction, (int)InvoicesListView.FocusedItem.Tag, SdlCache.ActiveUserID);
            }
        }


        // pTo, pAddress, pSummarised: the one chosen (none: to whom it was made), the address and the layout of SolberexInvoiceOptions.
        public static void ReproduceInvoice(bool pEmail, int pInvoiceID, toStruct pTo = default(toStruct), string pAddress = "", bool pSummarised = false)
        {
            // The invoice type passed to the document class depends on the invoice. With no
            // reservation but an account, it is Account. With a reservation that belongs to a
            // group folio, it is SubAccount or Group, and the group's reservations are included.
            // Otherwise it is IndiAccount or Individual, split on whether an account is set. An
            // invoice with neither a reservation nor an account falls through to Individual, with
            // the blank reservation from LoadReservation.
            Cursor lTmpCursor;
            ShMSOffice.SulWordInvoiceClass lGenerateList;
            lTmpCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            SemperWCF.SdhInvoice lInvoice;
            SemperWCF.SdhReservation lReservation;
            int lContactID;
            lInvoice = SdlDB.DBServer.LoadInvoice();
            SdlDB.DBServer.LoadInvoice1(ref lInvoice, pInvoiceID);

            lReservation = SdlDB.DBServer.LoadReservation();
            // The contact stays -1 unless the invoice has a reservation. In that case the
            // invoice's own contact wins over the reservation's contact whenever it is positive.
            lContactID = -1;
            SemperWCF.SdlAccount lAcc = null;

            if (lInvoice.ReservationID > 0)
            {
                lReservation = SdlDB.DBServer.LoadReservation1(lInvoice.ReservationID);
                lContactID = lInvoice.ContactID > 0 ? lInvoice.ContactID : lReservation.ContactID;
                if (lInvoice.AccountID > 0)
                    lAcc = SdlDB.DBServer.LoadAccount(lInvoice.AccountID);
            }
            else if (lInvoice.AccountID > 0)
            {
                lAcc = SdlDB.DBServer.LoadAccount(lInvoice.AccountID);
            }
            // A recipient in pTo overrides the account found above. An account id loads that
            // account; a recipient with only a reservation id clears the account to null.
            if (pTo.mReservationID > 0 || pTo.mAccountID > 0)
                lAcc = pTo.mAccountID > 0 ? SdlDB.DBServer.LoadAccount(pTo.mAccountID) : null;
            
            // An invoice loaded without transactions produces no document and only shows the
            // "select an invoice" message.
            if (lInvoice.Transactions != null)
            {

                if (lInvoice.ReservationID <= 0 && lInvoice.AccountID > 0)
                {
                    lGenerateList = new ShMSOffice.SulWordInvoiceClass(lInvoice.InvoiceID, false, false, lReservation, lContactID, lAcc, lInvoice.Transactions, null, SemperWCF.Enums.InvoiceTypeConsts.Account, pEmail, lInvoice.UseGroupPax, pAddress, pSummarised);
                }
                else
                {
                    if (lReservation.GroupReservationFolio > 0)
                    {
                        List<SdlBase.SemperWCF.SdhReservation> lGroupResList = null;

                        lGroupResList = getGroupInfo(lReservation.GroupReservationFolio);

                        ShMSOffice.SulWordInvoiceClass lGroupInvoice = new ShMSOffice.SulWordInvoiceClass(lInvoice.InvoiceID, false, false, lReservation, lContactID, lAcc, lInvoice.Transactions, lGroupResList, lInvoice.AccountID > 0 ? SemperWCF.Enums.InvoiceTypeConsts.SubAccount : SemperWCF.Enums.InvoiceTypeConsts.Group, pEmail, lInvoice.UseGroupPax, pAddress, pSummarised);
                    }
                    else
                    {
                        lGenerateList = new ShMSOffice.SulWordInvoiceClass(lInvoice.InvoiceID, false, false, lReservation, lContactID, lAcc, lInvoice.Transactions, null, lInvoice.AccountID > 0 ? SemperWCF.Enums.InvoiceTypeConsts.IndiAccount : SemperWCF.Enums.InvoiceTypeConsts.Individual, pEmail, lInvoice.UseGroupPax, pAddress, pSummarised);
                    }

                }
            }
            else
            {
                MessageBox.Show(SdlResources.getValue("strErrSelInv"), SdlResources.getValue("strInv"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // The cursor is restored on both branches; an exception thrown above would leave the
            // wait cursor showing.
            Cursor.Current = lTmpCursor;

        }

        /// <summary>
        /// A positive id relabels the group box and loads the reservation's invoices; zero or a
        /// negative id stores the mode but leaves the list as it was.
        /// </summary>
        public void initialiseRes(int pResID)
        {
            mID = pResID;
            mIsAccount = false;
            mIsGroup = false;
            if (pResID > 0)
            {
                AccountDetailsGroupBox.Text = "Reservation Details";
                DetailLabel.Text = "Folio : " + pResID.ToString();
                loadInvoices(pResID, false, false);
            }
            else
            {

            }
        }

        /// <summary>
        /// The label is not changed here; a group id of zero or less loads nothing.
        /// </summary>
        public void initialiseGroup(int pGroupID)
        {
            mID = pGroupID;
            mIsAccount = false;
            mIsGroup = true;

            if (pGroupID > 0) loadInvoices(pGroupID, false, true);
            else
            {

            }
        }

        /// <summary>
        /// The account name is looked up even when the id is not positive; loading happens only for
        /// a positive id.
        /// </summary>
        public void initialiseAccount(int pAccID)
        {
            mID = pAccID;
            mIsAccount = true;
            mIsGroup = false;
            DetailLabel.Text = SdlDB.DBServer.GetAccountName(pAccID);
            if (pAccID > 0) loadInvoices(pAccID, true, false);
            else
            {

            }

        }

        #region " Windows Form Designer generated code "

        /// <summary>
    /// Clean up any resources being used.
    /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base form disposes its own
            // controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
        #region "Windows Form Designer generated code"


        /// <summary>
        /// The order of the list columns here sets the SubItem positions that loadInvoices fills
        /// and that the handlers read through AmountHeader.Index, WriteOffColumn.Index and
        /// PaymentsAllocatedHeader.Index. Reordering the columns without reordering the
        /// SubItems.Add calls would make the handlers read the wrong values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexInvoices));
            this.AccountDetailsGroupBox = new System.Windows.Forms.GroupBox();
            this.DetailLabel = new System.Windows.Forms.Label();
            this.InvoiceDetailsGroupBox = new System.Windows.Forms.GroupBox();
            this.RemoveAllocButton = new System.Windows.Forms.Button();
            this.WriteOffButton = new System.Windows.Forms.Button();
            this.CreditNoteButton = new System.Windows.Forms.Button();
            this.SulEmailDisplayButton = new WelroVex.SulEmailDisplayButton();
            this.EditDateButton = new System.Windows.Forms.Button();
            this.ShowTranButton = new System.Windows.Forms.Button();
            this.ShowCancelCheckBox = new System.Windows.Forms.CheckBox();
            this.VoidButton = new System.Windows.Forms.Button();
            this.Closebutton = new System.Windows.Forms.Button();
            this.InvoicesListView = new System.Windows.Forms.ListView();
            this.InvoiceIDHeader = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.CommentHeader = new System.Windows.Forms.ColumnHeader();
            this.ToHeader = new System.Windows.Forms.ColumnHeader();
            this.AmountHeader = new System.Windows.Forms.ColumnHeader();
            this.CreditNoteColumn = new System.Windows.Forms.ColumnHeader();
            this.WriteOffColumn = new System.Windows.Forms.ColumnHeader();
            this.PaymentsAllocatedHeader = new System.Windows.Forms.ColumnHeader();
            this.BalanceHeader = new System.Windows.Forms.ColumnHeader();
            this.AccountDetailsGroupBox.SuspendLayout();
            this.InvoiceDetailsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // AccountDetailsGroupBox
            // 
            resources.ApplyResources(this.AccountDetailsGroupBox, "AccountDetailsGroupBox");
            this.AccountDetailsGroupBox.Controls.Add(this.DetailLabel);
            this.AccountDetailsGroupBox.Controls.Add(this.InvoiceDetailsGroupBox);
            this.AccountDetailsGroupBox.Name = "AccountDetailsGroupBox";
            this.AccountDetailsGroupBox.TabStop = false;
            // 
            // DetailLabel
            // 
            resources.ApplyResources(this.DetailLabel, "DetailLabel");
            this.DetailLabel.Name = "DetailLabel";
            // 
            // InvoiceDetailsGroupBox
            // 
            resources.ApplyResources(this.InvoiceDetailsGroupBox, "InvoiceDetailsGroupBox");
            this.InvoiceDetailsGroupBox.Controls.Add(this.RemoveAllocButton);
            this.InvoiceDetailsGroupBox.Controls.Add(this.WriteOffButton);
            this.InvoiceDetailsGroupBox.Controls.Add(this.CreditNoteButton);
            this.InvoiceDetailsGroupBox.Controls.Add(this.SulEmailDisplayButton);
            this.InvoiceDetailsGroupBox.Controls.Add(this.EditDateButton);
            this.InvoiceDetailsGroupBox.Controls.Add(this.ShowTranButton);
            this.InvoiceDetailsGroupBox.Controls.Add(this.ShowCancelCheckBox);
            this.InvoiceDetailsGroupBox.Controls.Add(this.VoidButton);
            this.InvoiceDetailsGroupBox.Controls.Add(this.Closebutton);
            this.InvoiceDetailsGroupBox.Controls.Add(this.InvoicesListView);
            this.InvoiceDetailsGroupBox.Name = "InvoiceDetailsGroupBox";
            this.InvoiceDetailsGroupBox.TabStop = false;
            // 
            // RemoveAllocButton
            // 
            resources.ApplyResources(this.RemoveAllocButton, "RemoveAllocButton");
            this.RemoveAllocButton.Name = "RemoveAllocButton";
            this.RemoveAllocButton.Click += new System.EventHandler(this.RemovAllocButton_Click);
            // 
            // WriteOffButton
            // 
            resources.ApplyResources(this.WriteOffButton, "WriteOffButton");
            this.WriteOffButton.Name = "WriteOffButton";
            this.WriteOffButton.Click += new System.EventHandler(this.WriteOffButton_Click);
            // 
            // CreditNoteButton
            // 
            resources.ApplyResources(this.CreditNoteButton, "CreditNoteButton");
            this.CreditNoteButton.Name = "CreditNoteButton";
            this.CreditNoteButton.Click += new System.EventHandler(this.CreditNoteButton_Click);
            // 
            // SulEmailDisplayButton
            // 
            resources.ApplyResources(this.SulEmailDisplayButton, "SulEmailDisplayButton");
            this.SulEmailDisplayButton.ButtonEnabled = true;
            this.SulEmailDisplayButton.ButtonText = "Re-Produce Invoice";
            this.SulEmailDisplayButton.Name = "SulEmailDisplayButton";
            this.SulEmailDisplayButton.RadioButton1Text = "Email";
            this.SulEmailDisplayButton.RadioButton2Text = "Display";
            // 
            // EditDateButton
            // 
            resources.ApplyResources(this.EditDateButton, "EditDateButton");
            this.EditDateButton.Name = "EditDateButton";
            this.EditDateButton.Click += new System.EventHandler(this.EditDateButton_Click);
            // 
            // ShowTranButton
            // 
            resources.ApplyResources(this.ShowTranButton, "ShowTranButton");
            this.ShowTranButton.Name = "ShowTranButton";
            this.ShowTranButton.Click += new System.EventHandler(this.ShowTranButton_Click);
            // 
            // ShowCancelCheckBox
            // 
            resources.ApplyResources(this.ShowCancelCheckBox, "ShowCancelCheckBox");
            this.ShowCancelCheckBox.Name = "ShowCancelCheckBox";
            this.ShowCancelCheckBox.CheckedChanged += new System.EventHandler(this.ShowCancelCheckBox_CheckedChanged);
            // 
            // VoidButton
            // 
            resources.ApplyResources(this.VoidButton, "VoidButton");
            this.VoidButton.ForeColor = System.Drawing.Color.Red;
            this.VoidButton.Name = "VoidButton";
            this.VoidButton.Click += new System.EventHandler(this.VoidButton_Click);
            // 
            // Closebutton
            // 
            resources.ApplyResources(this.Closebutton, "Closebutton");
            this.Closebutton.Name = "Closebutton";
            this.Closebutton.Click += new System.EventHandler(this.Closebutton_Click);
            // 
            // InvoicesListView
            // 
            resources.ApplyResources(this.InvoicesListView, "InvoicesListView");
            this.InvoicesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.InvoiceIDHeader,
            this.columnHeader1,
            this.CommentHeader,
            this.ToHeader,
            this.AmountHeader,
            this.CreditNoteColumn,
            this.WriteOffColumn,
            this.PaymentsAllocatedHeader,
            this.BalanceHeader});
            this.InvoicesListView.FullRowSelect = true;
            this.InvoicesListView.GridLines = true;
            this.InvoicesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.InvoicesListView.HideSelection = false;
            this.InvoicesListView.MultiSelect = false;
            this.InvoicesListView.Name = "InvoicesListView";
            this.InvoicesListView.UseCompatibleStateImageBehavior = false;
            this.InvoicesListView.View = System.Windows.Forms.View.Details;
            this.InvoicesListView.SelectedIndexChanged += new System.EventHandler(this.InvoicesListView_SelectedIndexChanged);
            // 
            // InvoiceIDHeader
            // 
            resources.ApplyResources(this.InvoiceIDHeader, "InvoiceIDHeader");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // CommentHeader
            // 
            resources.ApplyResources(this.CommentHeader, "CommentHeader");
            // 
            // ToHeader
            // 
            resources.ApplyResources(this.ToHeader, "ToHeader");
            // 
            // AmountHeader
            // 
            resources.ApplyResources(this.AmountHeader, "AmountHeader");
            // 
            // CreditNoteColumn
            // 
            resources.ApplyResources(this.CreditNoteColumn, "CreditNoteColumn");
            // 
            // WriteOffColumn
            // 
            resources.ApplyResources(this.WriteOffColumn, "WriteOffColumn");
            
            resources.ApplyResources(this.PaymentsAllocatedHeader, "PaymentsAllocatedHeader");
             
            resources.ApplyResources(this.BalanceHeader, "BalanceHeader");
            // 
            // SolberexInvoices
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.AccountDetailsGroupBox);
            this.Name = "SolberexInvoices";
            this.Load += new System.EventHandler(this.SolberexInvoices_Load);
            this.AccountDetailsGroupBox.ResumeLayout(false);
            this.InvoiceDetailsGroupBox.ResumeLayout(false);
            this.InvoiceDetailsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Only invoices with at least one unallocated link row in SxInvoiceTransaction are listed,
        /// because the inner join and the IsAllocated filter sit in the WHERE clause. Each row's
        /// balance is then worked out from a separate invoice-details load, and the list is
        /// replaced in a single update.
        /// </summary>
        private void loadInvoices(int pID, bool isAccount, bool isGroup)
        {
            //retrieve all invoices - that have not been allocated yet.
            string SQLString = "";

            int lInvoiceID;
            decimal lAmount;
            decimal lAllocAmount = 0;
            decimal lPayments = 0;
            int lResID = -1;

            List<InvoiceDetailsStruct> lInvDetList = new List<InvoiceDetailsStruct>();
            // The subquery is non-null when a credit-note transaction that has not been cancelled
            // points at the invoice; loadInvoices only tests column 10 for DBNull and never uses
            // its value.
            string SQLCreditNoteInvoiceID = ",(SELECT SdTransactions.CreditNote_InvoiceID FROM SdTransactions (nolock) WHERE SdTransactions.CreditNote_InvoiceID = SdInvoices.InvoiceID AND Cancel_TransactionID IS NULL) AS CreditNoteInvoiceID";

            //we need: InvoiceID, Res.ContactID or Invoice.ConctactID, Invoice.AccountID, Invoice.IssueDate, Invoice.Comments, Invoice.UserID, sum(Invoice Balance)
            // so first with Comments against invoices...
            SQLString = "SELECT SdInvoices.InvoiceID,SdInvoices.ReservationID,(SELECT ISNULL(FirstName,'') + ' ' + ISNULL(LastName,'') FROM SdContacts (NOLOCK) WHERE SdContacts.ContactID = SdInvoices.ContactID),(SELECT Name FROM SdAccounts (NOLOCK) WHERE SdAccounts.AccountID = SdInvoices.AccountID),IssueDate,SdInvoices.Comments,SdInvoices.UserID,SdInvoices.IsCancelled";


            //Task 723 - Invoice Amount must include tax, so removing Amount - Tax1
            if (isGroup)
            {
                // Group mode reaches invoices through reservations whose Group_ReservationID
                // matches, and sums the Amount stored on the unallocated link rows.
                SQLString += ",SUM(SxInvoiceTransaction.Amount),(SELECT SUM(Amount) FROM SdTransactions (nolock) WHERE WriteOff_InvoiceID=SdInvoices.InvoiceID AND Cancel_TransactionID IS NULL)" + SQLCreditNoteInvoiceID + " FROM SdInvoices (nolock) INNER JOIN SxInvoiceTransaction ON SdInvoices.InvoiceID=SxInvoiceTransaction.InvoiceID INNER JOIN SdReservations ON SdInvoices.ReservationID=SdReservations.ReservationID WHERE SdReservations.Group_ReservationID=" + pID.ToString() + " AND SxInvoiceTransaction.IsAllocated=" + SdlBase.SdlDB.SQLBoolean(false);
            }
            else if (isAccount)
            {
                // Account mode filters on the invoice's AccountID and sums the link rows' own
                // Amount, as group mode does.
                SQLString += ",SUM(SxInvoiceTransaction.Amount),(SELECT SUM(Amount) FROM SdTransactions (nolock) WHERE WriteOff_InvoiceID=SdInvoices.InvoiceID AND Cancel_TransactionID IS NULL)" + SQLCreditNoteInvoiceID + " FROM SdInvoices (nolock) INNER JOIN SxInvoiceTransaction ON SdInvoices.InvoiceID=SxInvoiceTransaction.InvoiceID WHERE AccountID=" + pID.ToString() + " AND SxInvoiceTransaction.IsAllocated=" + SdlBase.SdlDB.SQLBoolean(false);
            }
            else
            {
                //Just reservation level
                //Task 723 - Invoice Amount must include tax, so removing Amount - Tax1
                SQLString += ",(SELECT SUM(SdTransactions.Amount) FROM SdTransactions (nolock) WHERE SdTransactions.TransactionID IN (SELECT TransactionID FROM SxInvoiceTransaction WHERE InvoiceID=SdInvoices.InvoiceID AND IsAllocated=" + SdlBase.SdlDB.SQLBoolean(false) + ") AND SdTransactions.Cancel_TransactionID IS NULL),(SELECT SUM(Amount) FROM SdTransactions (nolock) WHERE WriteOff_InvoiceID=SdInvoices.InvoiceID AND Cancel_TransactionID IS NULL)" + SQLCreditNoteInvoiceID + " FROM SdInvoices (nolock) INNER JOIN SxInvoiceTransaction ON SdInvoices.InvoiceID=SxInvoiceTransaction.InvoiceID WHERE SdInvoices.ReservationID=" + pID.ToString() + " AND SxInvoiceTransaction.IsAllocated=" + SdlBase.SdlDB.SQLBoolean(false);
            }
            // Task 4059 - Filter Cancelled Inv
            if (!ShowCancelCheckBox.Checked) SQLString += " AND SdInvoices.IsCancelled=" + SdlBase.SdlDB.SQLBoolean(false);

            // Grouping keeps one row per invoice, so the join to several link rows collapses into
            // the SUM in column 8.
            SQLString += " GROUP BY SdInvoices.InvoiceID,SdInvoices.ReservationID,SdInvoices.ContactID,SdInvoices.AccountID,IssueDate,SdInvoices.Comments,SdInvoices.UserID,SdInvoices.IsCancelled";

            try
            {
                DataTable SqlTable;

                SqlTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(SQLString));

                List<ListViewItem> lList = new List<ListViewItem>();
                foreach (DataRow DataRow in SqlTable.Rows)
                {
                    // The same row supplies the id shown as text and the int Tag that every
                    // handler casts back from.
                    lInvoiceID = SdlDB.SQLGetId(DataRow[0]);
                    //Task 723 - Invoice Amounts are displaying the Amount ex tax, not the inc tax amount
                    lAmount = SdlDB.SQLGetDecimal(DataRow[8]);
                    lResID = SdlDB.SQLGetId(DataRow[1]);


                    // Check this against payments to date..
                    ListViewItem lvi = new ListViewItem(lInvoiceID.ToString()); //col1 - 'invoiceID'
                    lvi.SubItems.Add(SdlDB.SQLGetDateTime(DataRow[4]).ToString("dd MMMM yy"));  //col2 -- IssueDate
                    lvi.SubItems.Add(SdlDB.SQLGetString(DataRow[5]));  //col3 -- Comments
                    // The account name is shown when present; otherwise the contact's name is
                    // shown.
                    if (!string.IsNullOrEmpty(SdlDB.SQLGetString(DataRow[3])))  //col4 - Account or Contact
                        lvi.SubItems.Add(SdlDB.SQLGetString(DataRow[3]));
                    else
                        lvi.SubItems.Add(SdlDB.SQLGetString(DataRow[2]));
                    //Task 723 - Invoice Amounts are displaying the Amount ex tax, not the inc tax amount
                    lvi.SubItems.Add(lAmount.ToString("0.00"));  //col5 - Amount Total
                    lvi.Tag = SdlDB.SQLGetId(DataRow[0]); //Tag - InvoiceID

                    // Cancelled invoices are painted red. The selection handler and
                    // doCreditNoteButtonEnable treat red as the cancelled flag, so the colour
                    // carries state.
                    if (DataRow[7] != null)
                        if (System.Convert.ToBoolean(DataRow[7]))
                            lvi.ForeColor = Color.Red;

                    // When a credit note exists, the credit column shows the invoice amount
                    // negated: an amount of 115 shows as -115.00.
                    lvi.SubItems.Add(DataRow[10] != System.DBNull.Value ? (lAmount * -1).ToString("0.00") : "");

                    decimal lWriteOff = SdlDB.SQLGetDecimal(DataRow[9]);
                    // A write-off sum of zero or NULL leaves the cell empty. The handlers rely on
                    // an empty cell to mean that no write-off has been made.
                    lvi.SubItems.Add(SdlCache.IsZero(lWriteOff) ? "" : lWriteOff.ToString("0.00"));

                    // Account mode passes -1 for the guest id, group mode the reservation of the
                    // current row, and reservation mode mID. The details list is reloaded for
                    // every row; only the entries whose InvoiceID matches are read.
                    SdlBase.SdlDB.DBServer.LoadInvoiceDetailsForGuestOrAcc(mIsAccount ? -1 : mIsGroup ? lResID : mID, -1, mIsAccount, ref lInvDetList, true, false);
                    lPayments = 0;
                    lAllocAmount = 0;
                    foreach (InvoiceDetailsStruct lInvoice in lInvDetList)
                    {
                        if (lInvoice.InvoiceID != lInvoiceID) continue;

                        // Payments are negated and expenses are added as a positive value. For
                        // example, Payments -50 and Expenses -10 give 60.
                        lPayments = (lInvoice.Payments * -1) + (lInvoice.Expenses < 0 ? (lInvoice.Expenses * -1) : lInvoice.Expenses);
                        // For a positive total, the balance is the total minus payments plus the
                        // write-off sum: total 200, payments 60 and write-off -20 give 120. For a
                        // negative total, the payments are added instead: -100 + 30 + 0 gives -70.
                        // If several entries match, the last one wins; if none matches, both stay
                        // 0.
                        lAllocAmount = lInvoice.Total < 0 ? (lInvoice.Total + lPayments + lWriteOff) : (lInvoice.Total - lPayments + lWriteOff);
                    }

                    // Zero payments leaves the allocated cell empty; WriteOffButton_Click reads an
                    // empty cell as zero.
                    lvi.SubItems.Add(lPayments == 0 ? "" : lPayments.ToString("0.00"));
                    lvi.SubItems.Add(lAllocAmount.ToString("0.00"));
                    lList.Add(lvi);
                }
                // The rows are built in memory first, so the list is only cleared once the query
                // and all the detail loads have finished.
                InvoicesListView.BeginUpdate();
                InvoicesListView.Items.Clear();
                InvoicesListView.Items.AddRange(lList.ToArray());
                InvoicesListView.EndUpdate();
                // Clearing the items drops the selection, so void stays off until the selection
                // handler runs again.
                VoidButton.Enabled = false;
            }
            catch (System.Exception ex)
            {
                // The exception is rethrown with the same message and the original as its inner
                // exception, so the caller still sees the failure.
                throw new System.Exception(ex.Message, ex);
            }
        }
        private void Closebutton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns null when the database is not active or the group has no active reservations at
        /// the current venue. Otherwise it returns each active member as a reservation loaded one
        /// by one, in the order the query returns them.
        /// </summary>
        private static List<SdlBase.SemperWCF.SdhReservation> getGroupInfo(int groupID)
        {
            int lCount;
            string SQLString;

            List<SdlBase.SemperWCF.SdhReservation> lReturn = null;
            if (!SdlBase.SdlDB.Active) return lReturn;
            lCount = 0;
            try
            {
                SQLString = "WHERE Group_ReservationID=" + groupID.ToString() + " AND VenueID=" + SdlCache.ActiveVenueID.ToString() + " AND IsActive=" + SdlDB.SQLBoolean(true);
                // The count sizes the id array and the list below, so it must match the rows that
                // the following SELECT returns.
                lCount = SdlBase.SdlDB.DBServer.CountRows("SdReservations", SQLString);
                SQLString = "";

                if (lCount > 0) // We have a group
                {
                    int ResID;
                    int lCounter;
                    int[] lResArr = new int[lCount];

                    lCounter = 0;
                    SQLString = "SELECT ReservationID FROM SdReservations WHERE Group_ReservationID=" + groupID.ToString() + " AND VenueID=" + SdlCache.ActiveVenueID.ToString() + " AND IsActive=" + SdlDB.SQLBoolean(true);

                    DataTable SqlTable;
                    SqlTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(SQLString));

                    foreach (DataRow DataRow in SqlTable.Rows)
                    {
                        ResID = SdlDB.SQLGetId(DataRow[0]);
                        lResArr[lCounter] = ResID;
                        lCounter++;
                    }
                    lReturn = new List<SdlBase.SemperWCF.SdhReservation>(lCount);

                    // Now load the reservation structs..
                    lCounter = 0;
                    // Each reservation is loaded in a separate call after the ids have been
                    // collected.
                    for (lCounter = 0; lCounter < lCount; lCounter++)
                    {
                        lReturn.Add(SdlBase.SdlDB.DBServer.LoadReservation1(lResArr[lCounter]));
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure during the count, the query or the loads is rethrown with a fixed
                // message and the cause attached.
                throw new Exception("Could not load group details", e);
            }
            return lReturn;
        }


        /// <summary>
        /// Adds one transaction to a summary array, merging it by its first positive key. The order
        /// of keys is ProductID, then LevyID, then ExpenseTypeID, then PaymentTypeID. For example,
        /// an entry for product 5 with amount 100 becomes 150 when a product 5 transaction of 50 is
        /// added. A transaction with no positive key never merges and always gets a new entry.
        /// </summary>
        private void addTran2Arr(int tranID, ref SemperWCF.SdhTransaction[] tranArr)
        {
            SemperWCF.SdhTransaction lSdh;
            
            lSdh = SdlDB.DBServer.LoadTransaction(SemperWCF.Enums.TransactionTypes.Standard);
            SdlDB.DBServer.LoadTransaction1(ref lSdh, tranID);

            // A null array starts a one-element array holding a fresh copy made by addVals.
            if (tranArr == null)
            {
                tranArr = new SemperWCF.SdhTransaction[1];
                addVals(lSdh, ref tranArr[0]);
            }
            else
            {
                bool lExists = false;
                foreach (SemperWCF.SdhTransaction lTransaction in tranArr)
                {
                    if (lSdh.ProductID > 0)
                    {
                        if (lSdh.ProductID == lTransaction.ProductID)
                        {
                            // Amount and Tax1 are added into the array element itself. The
                            // language forbids assigning to a member of a struct foreach variable,
                            // so SdhTransaction is a reference type.
                            lTransaction.Amount += lSdh.Amount;
                            lTransaction.Tax1 += lSdh.Tax1;
                            lExists = true;
                            break;
                        }
                    }
                    else if (lSdh.LevyID > 0)
                    {
                        if (lSdh.LevyID == lTransaction.LevyID)
                        {
                            lTransaction.Amount += lSdh.Amount;
                            lTransaction.Tax1 += lSdh.Tax1;
                            lExists = true;
                            break;
                        }
                    }
                    else if (lSdh.ExpenseTypeID > 0)
                    {
                        if (lSdh.ExpenseTypeID == lTransaction.ExpenseTypeID)
                        {
                            lTransaction.Amount += lSdh.Amount;
                            lTransaction.Tax1 += lSdh.Tax1;
                            lExists = true;
                            break;
                        }
                    }
                    else if (lSdh.PaymentTypeID > 0)
                    {
                        if (lSdh.PaymentTypeID == lTransaction.PaymentTypeID)
                        {
                            lTransaction.Amount += lSdh.Amount;
                            lTransaction.Tax1 += lSdh.Tax1;
                            lExists = true;
                            break;
                        }
                    }
                }

                if (!lExists)
                {
                    // The array grows by exactly one: existing entries are copied into a new array
                    // and the copy goes into the last slot.
                    SemperWCF.SdhTransaction[] tmpTransArr = new SemperWCF.SdhTransaction[tranArr.Length + 1];
                    for (int lIndex = 0; lIndex < tranArr.Length; lIndex++)
                    {
                        tmpTransArr[lIndex] = tranArr[lIndex];
                    }
                    addVals(lSdh, ref tmpTransArr[tranArr.Length]);
                    if (tmpTransArr != null) tranArr = tmpTransArr;
                }
            }
        }


        /// <summary>
        /// Builds a new standard transaction and copies in only the four keys, the amount and the
        /// tax, so later merges change this copy and not the loaded transaction.
        /// </summary>
        private void addVals(SemperWCF.SdhTransaction tran, ref SemperWCF.SdhTransaction tranArr)
        {
            tranArr = SdlBase.SdlDB.DBServer.LoadTransaction(SemperWCF.Enums.TransactionTypes.Standard);
            tranArr.ProductID = tran.ProductID;
            tranArr.PaymentTypeID = tran.PaymentTypeID;
            tranArr.ExpenseTypeID = tran.ExpenseTypeID;
            tranArr.LevyID = tran.LevyID;
            tranArr.Amount = tran.Amount;
            tranArr.Tax1 = tran.Tax1;
        }

        /// <summary>
        /// The checks run in a fixed order: the user's permission, the venue setting, whether the
        /// allocations can still be reversed, then whether the invoice has been exported. The user
        /// is then offered a printout and asked to confirm, with No as the default button. After a
        /// successful void the actions are logged, and a reservation in status 3 is moved to status
        /// 4.
        /// </summary>
        private void VoidButton_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult lResult;
            Cursor lTmpCursor;
            if (!SdlCache.ActiveUserMayExecute(810, this)) return;
            if (!mActiveVenue.AllowInvoiceCancel)
            {
                lResult = MessageBox.Show(this, SdlResources.getValue("strVenSetCancInv"), SdlResources.getValue("strTrans"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                VoidButton.Enabled = false;
                return;
            }

            // This check and the export check read FocusedItem before the selection test further
            // down.
            bool lInvoiceAllocsCanBeCancelled = SdlDB.DBServer.AllowInvoiceCancel((int)InvoicesListView.FocusedItem.Tag);

            if (!lInvoiceAllocsCanBeCancelled)
            {
                lResult = MessageBox.Show(this, "Allocation is already fixed on a month end and cannot be reversed.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                VoidButton.Enabled = false;
                return;
            }

            //If already exported the invoice cannot be cancelled.
            if (SdlBase.SdlDB.DBServer.CountRows("SdInvoices", "WHERE Pastel_ExportID IS NOT NULL AND InvoiceID=" + InvoicesListView.FocusedItem.Tag.ToString()) > 0)
            {
                lResult = MessageBox.Show(this, "This invoice has already been exported to your accounting system. It may not be cancelled !",
                                       "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            lTmpCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if (InvoicesListView.SelectedItems.Count > 0)
            {
                System.Windows.Forms.DialogResult lRes;

                // The reproduced copy is always a display and not an email, because showInvoice is
                // passed false.
                lRes = MessageBox.Show(this, SdlResources.getValue("strPrintInv"), SdlResources.getValue("strHPrintInv"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (lRes == DialogResult.Yes)
                {
                    showInvoice(false);
                }

                lRes = MessageBox.Show(this, SdlResources.getValue("strVoidInv"), SdlResources.getValue("strHVoidInv"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (lRes == DialogResult.Yes)
                {
                    string lCancelReason = string.Empty;

                    // When the venue requires a reason, cancelling the reason dialog aborts the
                    // void.
                    if (SdlCache.ActiveVenuePromptReason)
                    {
                        var lApp = new SharedUtils.SulReason(SdlResources.getValue("strReasCancInv"));

                        lApp.ShowDialog(this);

                        if (!lApp.Cancel)
                            lCancelReason = lApp.ReasonString;
                        else
                            return;
                    }

                    SemperWCF.SdhInvoice lInvoice;
                    lInvoice = SdlDB.DBServer.LoadInvoice();
                    SdlDB.DBServer.LoadInvoice1(ref lInvoice, (int)(InvoicesListView.FocusedItem.Tag));

                    // The invoice is reloaded from the database so that VoidInvoice gets its
                    // current state; activities are written only when the void succeeds.
                    if (SdlDB.DBServer.VoidInvoice(lInvoice, (int)InvoicesListView.FocusedItem.Tag, lCancelReason, SdlCache.ActiveUserID, true))
                    {
                        SdlDB.DBServer.AddActivity("User cancelled invoice #" + lInvoice.InvoiceID.ToString(),
                                                            SemperWCF.Enums.ActivityCategory.Transaction, lInvoice.InvoiceID, SdlCache.ActiveUserID);
                        if (lInvoice.ReservationID > 0)
                        {
                            SdlDB.DBServer.AddActivity("User cancelled invoice #" + lInvoice.InvoiceID.ToString(),
                                                            SemperWCF.Enums.ActivityCategory.Reservation, lInvoice.ReservationID, SdlCache.ActiveUserID);
                            //if we're cancelling the debtors we also need to check whether the reservation status is 'depart', if so set it back to now in house to allow edit on res
                            SemperWCF.SdhReservation lSdh = SdlDB.DBServer.LoadReservation1(lInvoice.ReservationID);
                            if (lSdh.ReservationStatusID == 3) // 3=res status checked out/debtors
                            {
                                lSdh.ReservationStatusID = 4; // Res Status = checked in
                                SdlDB.DBServer.SaveReservation(ref lSdh, SdlCache.ActiveUserID);
                            }
                        }
                    }
                    // The list is reloaded even when the void failed, so the row reflects the
                    // database.
                    loadInvoices(mID, mIsAccount, mIsGroup);
                }
            }
            else
                MessageBox.Show(this, SdlResources.getValue("strErrSelInv"), SdlResources.getValue("strInv"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // The reload above clears the selection, so these two buttons are switched off to
            // match; the selection handler turns them back on.
            RemoveAllocButton.Enabled = WriteOffButton.Enabled = false;

            Cursor.Current = lTmpCursor;
        }

        /// <summary>
        /// Reruns the query so that the IsCancelled filter in loadInvoices follows the box.
        /// </summary>
        private void ShowCancelCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            loadInvoices(mID, mIsAccount, mIsGroup);
        }

        /// <summary>
        /// Opens the transaction view modally only when the invoice has transactions. The list is
        /// reloaded afterwards in every case, even when nothing was selected.
        /// </summary>
        private void ShowTranButton_Click(object sender, System.EventArgs e)
        {
            if (!SdlCache.ActiveUserMayExecute(813, this)) return;
            Cursor lCurCursor;

            lCurCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (InvoicesListView.SelectedItems.Count > 0)
            {
                SemperWCF.SdhInvoice lInvoice;

                lInvoice = SdlDB.DBServer.LoadInvoice();
                SdlDB.DBServer.LoadInvoice1(ref lInvoice, (int)InvoicesListView.FocusedItem.Tag);

                if (lInvoice.Transactions != null)
                {
                    var lFrm = new SolberexInvoiceTransView(lInvoice, null, "");

                    lFrm.ShowDialog(this);
                }
            }
            else
                MessageBox.Show(this, SdlResources.getValue("strErrSelInv"), SdlResources.getValue("strInv"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            Cursor.Current = lCurCursor;
            loadInvoices(mID, mIsAccount, mIsGroup);
        }

        /// <summary>
        /// An exported invoice keeps its date. Otherwise a dialog, seeded with the last closed
        /// accounting date, offers a new one. A cancelled dialog or a date before the close stops
        /// the change. The invoice is reloaded and updated, and the activity is logged only when
        /// the update succeeds.
        /// </summary>
        private void EditDateButton_Click(object sender, System.EventArgs e)
        {
            if (!SdlCache.ActiveUserMayExecute(811, this)) return;
            Cursor lCurCursor;

            lCurCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (InvoicesListView.SelectedItems.Count > 0)
            {
                //Task 101 : If already exported cannot change date.
                if (SdlDB.DBServer.CountRows("SdInvoices", "WHERE Pastel_ExportID IS NOT NULL AND InvoiceID=" + InvoicesListView.FocusedItem.Tag.ToString()) > 0)
                {
                    Cursor.Current = lCurCursor;
                    MessageBox.Show(this, "The date may not be altered. The invoice has already been exported to your accounting system.",
                                           "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                var lFrm = new SolberexInvoiceDate(SdlDB.DBServer.GetLastClosedAccountingDate());
                lFrm.ShowDialog(this);

                // This return leaves the wait cursor in place.
                if (lFrm.Result == DialogResult.Cancel)
                    return;


                if (!SdlDB.DBServer.IsValidInvoiceDate(lFrm.NewDate))
                {
                    Cursor.Current = lCurCursor;
                    MessageBox.Show(this, "Date selected prior to latest accounting close", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //no date chosen
                if (lFrm.NewDate != System.Data.SqlTypes.SqlDateTime.MinValue.Value)
                {
                    SemperWCF.SdhInvoice lInvoice;

                    lInvoice = SdlDB.DBServer.LoadInvoice();
                    SdlDB.DBServer.LoadInvoice1(ref lInvoice, (int)InvoicesListView.FocusedItem.Tag);
                    lInvoice.IssueDate = lFrm.NewDate;
                    if (SdlDB.DBServer.UpdateInvoice(ref lInvoice))
                        SdlDB.DBServer.AddActivity("User updated invoice date", SemperWCF.Enums.ActivityCategory.Transaction, lInvoice.InvoiceID, SdlCache.ActiveUserID);
                    loadInvoices(mID, mIsAccount, mIsGroup);
                }
            }
            else
                MessageBox.Show(this, SdlResources.getValue("strErrSelInv"), SdlResources.getValue("strInv"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            Cursor.Current = lCurCursor;
        }

        /// <summary>
        /// The permission check runs on Load, so a form without that permission closes before the
        /// user can use it.
        /// </summary>
        private void SolberexInvoices_Load(object sender, System.EventArgs e)
        {
            if (!SdlCache.ActiveUserMayExecute(809, this))
                Close();
        }

        /// <summary>
        /// Void needs a row that is not red, the mMayVoid flag, no live credit note and ESD
        /// inactive. Remove-allocation only needs a row that is not red. Write-off needs no credit
        /// note and a row that is not red. When ESD device 2 is in use, it also needs no existing
        /// write-off. If a write-off exists, its value must stay below the absolute invoice amount.
        /// </summary>
        private void InvoicesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InvoicesListView.SelectedItems != null && InvoicesListView.SelectedItems.Count > 0)
            {
                bool r = InvoicesListView.FocusedItem.ForeColor != Color.Red;
                //check if we've got a credit note generated
                int lInvID = (int)InvoicesListView.FocusedItem.Tag;
                // Counts credit-note transactions that have not been cancelled and point at the
                // invoice; true means there are none.
                bool lCreditNoteNotExist = SdlBase.SdlDB.DBServer.CountRows("SdTransactions", "WHERE Cancel_TransactionID IS NULL AND CreditNote_InvoiceID = " + lInvID.ToString()) <= 0;
                // Despite its name, this counts write-off transactions that have not been
                // cancelled; true means at least one exists.
                bool lCreditNoteExist = SdlBase.SdlDB.DBServer.CountRows("SdTransactions", "WHERE Cancel_TransactionID IS NULL AND WriteOff_InvoiceID = " + lInvID.ToString()) > 0;
                VoidButton.Enabled = r && mMayVoid && lCreditNoteNotExist && !SdlCache.Interfaces.ESDActive; // Not CancelledInvoice
                RemoveAllocButton.Enabled = r;
                CreditNoteButton.Enabled = doCreditNoteButtonEnable( lCreditNoteNotExist,lInvID);
                WriteOffButton.Enabled = false;
                if (lCreditNoteNotExist && InvoicesListView.FocusedItem.ForeColor != Color.Red && (SdlCache.Interfaces.ESDDeviceID != 2 || !lCreditNoteExist))
                {
                    // An empty write-off cell means there is no write-off yet, so the button is
                    // enabled.
                    if (string.IsNullOrEmpty(InvoicesListView.SelectedItems[0].SubItems[this.WriteOffColumn.Index].Text))
                        WriteOffButton.Enabled = true;
                    else
                    {
                        decimal lVal = Convert.ToDecimal(InvoicesListView.SelectedItems[0].SubItems[this.AmountHeader.Index].Text);
                        if (lVal < decimal.Zero)
                            lVal *= -1;
                        // The write-off text is compared as written with the absolute amount. With
                        // amount 115 and write-off "-20.00", -20 < 115 enables the button.
                        WriteOffButton.Enabled = Convert.ToDecimal(InvoicesListView.SelectedItems[0].SubItems[this.WriteOffColumn.Index].Text) < lVal;
                    }
                }
            }
            else
                WriteOffButton.Enabled = CreditNoteButton.Enabled = VoidButton.Enabled = RemoveAllocButton.Enabled = false;
        }

        /// <summary>
        /// Returns true only when there is no credit note, the user has the permission, the invoice
        /// is not cancelled and its export id is NULL or non-zero, the row is not red and its
        /// write-off cell is empty; the first failing check returns false.
        /// </summary>
        private bool doCreditNoteButtonEnable(bool pCreditNoteNotExist, int pInvoiceID)
        {
            if (!pCreditNoteNotExist)
                return false;

            if (!SdlCache.ActiveUserMayExecute(110))
                return false;

            // The export condition lets through a NULL export id or any value other than 0, so
            // only an export id of exactly 0 fails here.
            if (SdlBase.SdlDB.DBServer.CountRows("SdInvoices", "WHERE IsCancelled=" + SdlDB.SQLBoolean(false) + " AND InvoiceID = " + pInvoiceID.ToString() +
                                                                 " AND (Pastel_ExportID IS NULL OR (Pastel_ExportID IS NOT NULL AND Pastel_ExportID <> 0))") <= 0)
                return false;

            if (InvoicesListView.FocusedItem.ForeColor == Color.Red)
                return false;

            if (!string.IsNullOrEmpty(InvoicesListView.SelectedItems[0].SubItems[this.WriteOffColumn.Index].Text))
                return false;

            return true;
        }


        /// <summary>
        /// After one confirmation, and a second when ESD is active, a credit-note transaction is
        /// built from the invoice amount including tax. It is saved, then allocated against the
        /// invoice, and the form reloads. A failed save stops before the allocation and the reload.
        /// </summary>
        private void CreditNoteButton_Click(object sender, EventArgs e)
        {
            if (!(InvoicesListView.SelectedItems.Count > 0))
                return;

            if (MessageBox.Show(this, "This will generate a Credit Note for invoice no. " + ((int)InvoicesListView.FocusedItem.Tag).ToString() +  "\n\nDo you wish to continue ?",
                                                  "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;



            if (SdlCache.Interfaces.ESDActive)
            {
                if (MessageBox.Show(this, "This will send the Credit Note to the ESD printer\n\nDo you wish to continue ?",
                                                      "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            }


            try
            {
                SemperWCF.SdhInvoice lInv = SdlDB.DBServer.LoadInvoice();
                SdlDB.DBServer.LoadInvoice1(ref lInv, (int)InvoicesListView.FocusedItem.Tag);

                SemperWCF.SdhTransaction lTrans = SdlDB.DBServer.LoadTransaction(SemperWCF.Enums.TransactionTypes.Reservation);

                decimal lAmt;
                decimal lTax = 0;
                // GetInvoiceAmount returns the amount and fills lTax through the ref argument.
                // Both are negated below: an invoice of 115 with tax 15 produces a transaction of
                // -115 with tax -15.
                lAmt = SdlDB.DBServer.GetInvoiceAmount(ref lTax, lInv.InvoiceID, true);

                lTrans.VenueID = lInv.VenueID;
                lTrans.ExpenseTypeID = 24; // Credit Note
                lTrans.Comments = "Credit Note (" + lInv.InvoiceID.ToString() + ")";
                lTrans.Amount = lAmt * -1;
                lTrans.Tax1 = lTax * -1;
                lTrans.UserID = SdlCache.ActiveUserID;
                lTrans.AccountID = lInv.AccountID;
                lTrans.DateEffective = lTrans.DateCreated = DateTime.Now;
                // This link is what the credit-note column and the checks in the selection handler
                // find afterwards.
                lTrans.CreditNote_InvoiceID = lInv.InvoiceID;
                lTrans.ReservationID = lInv.ReservationID;
                // The conference reservation and the contact are set only when the invoice has no
                // account.
                if (!(lTrans.AccountID > 0))
                {
                    lTrans.ConfResID = lInv.ConfResID;
                    lTrans.ContactID = lInv.ContactID;
                }

                if (!SdlDB.DBServer.SaveReservationTransaction(ref lTrans, SdlCache.ActiveUserID))
                    MessageBox.Show(this, "Error generating the Credit Note !",
                                          "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    // The allocation uses the negated transaction amount. A failed allocation is
                    // reported, but the transaction stays saved and the list still reloads.
                    if (!SdlDB.DBServer.SavePaymentAllocation(lTrans.TransactionID, lInv.InvoiceID, lTrans.Amount, DateTime.Now))
                        MessageBox.Show(this, SdlResources.getValue("strNotAllPay"), SdlResources.getValue("strErr"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show(this, "The Credit Note was successfully processed !",
                                              "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    SdlDB.DBServer.AddActivity("User generated Write Off", SemperWCF.Enums.ActivityCategory.Transaction, lInv.InvoiceID, SdlCache.ActiveUserID);
                    WriteOffButton.Enabled = CreditNoteButton.Enabled = false;
                    loadInvoices(mID, mIsAccount, mIsGroup);
                }

            }
            catch (Exception lException)
            {
                // Any exception is rethrown with its message attached to a fixed prefix, so the
                // handler does not keep the form running past a failure.
                throw new Exception("Could not generate Credit Note\n" + lException.Message, lException);
            }


        }

        /// <summary>
        /// Collects the distinct tax percentages on the invoice. With more than one, a separate
        /// dialog handles the whole write-off. Otherwise the amount dialog is seeded with the
        /// balance, and a transaction is built with its sign set against the invoice's sign. It is
        /// saved and allocated, and the list reloads. Exceptions are shown in a message rather than
        /// rethrown.
        /// </summary>
        private void WriteOffButton_Click(object sender, EventArgs e)
        {
            if (!(InvoicesListView.SelectedItems.Count > 0))
                return;

            try
            {
                if (SdlCache.Interfaces.ESDActive && SdlCache.Interfaces.ESDDeviceID == 2)
                {
                    string m = "This will activate the ESD printer.\nPlease note that only one Write Off can be added to an invoice\n" +
                               "Once printed, the Write Off cannot be altered.\n\nDo you wish to continue?";
                    if (MessageBox.Show(this, m, SdlResources.getValue("strInv"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
                        return;
                }

                decimal lInvAmount = Convert.ToDecimal(InvoicesListView.FocusedItem.SubItems[this.AmountHeader.Index].Text);
                // The balance is the amount cell minus the allocated cell, where an empty cell
                // counts as zero: 200 minus 60 gives 140.
                decimal lBalance = lInvAmount - (!string.IsNullOrEmpty(InvoicesListView.FocusedItem.SubItems[this.PaymentsAllocatedHeader.Index].Text) ? Convert.ToDecimal(InvoicesListView.FocusedItem.SubItems[this.PaymentsAllocatedHeader.Index].Text) : decimal.Zero);

                SemperWCF.SdhInvoice lInv = SdlDB.DBServer.LoadInvoice();
                SdlDB.DBServer.LoadInvoice1(ref lInv, (int)InvoicesListView.FocusedItem.Tag);

                List<double> lTaxList = new List<double>();

                if (lInv.Transactions != null && lInv.Transactions.Count > 0)
                {
                    for (int i = 0; i < lInv.Transactions.Count; i++)
                    {
                        if (!lTaxList.Contains(lInv.Transactions[i].Tax1Perc))
                            lTaxList.Add(lInv.Transactions[i].Tax1Perc);
                    }
                }

                // With several tax rates the single-amount path below is skipped entirely; the
                // list only reloads when that dialog returns OK.
                if (lTaxList.Count > 1)
                {
                    var lApp = new SulWriteOffTransactions(lInv, lTaxList);
                    lApp.ShowDialog();

                    if (lApp.Result == DialogResult.OK)
                    {
                        WriteOffButton.Enabled = CreditNoteButton.Enabled = false;
                        loadInvoices(mID, mIsAccount, mIsGroup);
                    }

                    return;
                }

                var lDlg = new SulGetAmount((int)InvoicesListView.FocusedItem.Tag, lBalance);
                lDlg.ShowDialog(this);

                // A zero amount, also returned when the user closes the dialog, ends the handler
                // with nothing saved.
                if (lDlg.Amount == decimal.Zero)
                    return;

                decimal lAmt = lDlg.Amount;

                if (lAmt < decimal.Zero)
                    lAmt *= -1;

                // The sign is first removed and then set opposite to the invoice. For an invoice
                // of 115, an entry of 20 or -20 becomes -20; for a negative invoice it stays +20.
                lAmt = lAmt * (lInvAmount < decimal.Zero ? 1 : -1);

                SemperWCF.SdhTransaction lTrans = SdlDB.DBServer.LoadTransaction(SemperWCF.Enums.TransactionTypes.Reservation);
                lTrans.VenueID = lInv.VenueID;
                lTrans.ExpenseTypeID = 14; // Write Off
                lTrans.Comments = "Write Off (" + lInv.InvoiceID.ToString() + ")";
                lTrans.Amount = lAmt;
                lTrans.UserID = SdlCache.ActiveUserID;
                lTrans.AccountID = lInv.AccountID > 0 ? lInv.AccountID : -1;
                lTrans.ConfResID = lInv.ConfResID;
                lTrans.ReservationID = lInv.ReservationID;
                lTrans.TerminalID = SdlCache.ActiveTerminal.TerminalNo;
                // Tax is extracted from the amount, which already includes tax, at the single
                // rate: -115 at 15 gives -115 × 15 / 115 = -15. With no transactions the list is
                // empty, so no tax rate or tax is set.
                if (lTaxList.Count == 1)
                {
                    lTrans.Tax1Perc = lTaxList[0];
                    lTrans.Tax1 = lAmt * Convert.ToDecimal(lTaxList[0]) / (Convert.ToDecimal(lTaxList[0]) + 100);
                }
                
                // The contact is copied only when the account was set to -1 above.
                if (!(lTrans.AccountID > 0)) lTrans.ContactID = lInv.ContactID;
                lTrans.WriteOff_InvoiceID = lInv.InvoiceID;
                lTrans.DateEffective = lTrans.DateCreated = DateTime.Now;

                if (!SdlDB.DBServer.SaveReservationTransaction(ref lTrans, SdlCache.ActiveUserID))
                    MessageBox.Show(this, "An error occurred while processing the Write Off !",
                                          "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    // The allocation uses the signed transaction amount; whatever the outcome, the
                    // activity is logged and the list reloads.
                    if (!SdlDB.DBServer.SavePaymentAllocation(lTrans.TransactionID, lInv.InvoiceID, lTrans.Amount, DateTime.Now))
                        MessageBox.Show(this, SdlResources.getValue("strNotAllPay"), SdlResources.getValue("strErr"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show(this, "The Write Off was successfully processed !",
                                              "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    SdlDB.DBServer.AddActivity("User generated Write Off", SemperWCF.Enums.ActivityCategory.Transaction, lInv.InvoiceID, SdlCache.ActiveUserID);
                }

                WriteOffButton.Enabled = CreditNoteButton.Enabled = false;
                loadInvoices(mID, mIsAccount, mIsGroup);


            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error processing the Write Off.\n\n" + ex, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Returns the sum of write-off transactions that have not been cancelled for the invoice,
        /// or 0 when the sum comes back as DBNull because no rows match.
        /// </summary>
        private decimal getPrevWriteOffAmount(int pInvID)
        {
            decimal lRet;
            string SQLString = "SELECT SUM(Amount) FROM SdTransactions (nolock) WHERE WriteOff_InvoiceID=" + pInvID.ToString() + " AND Cancel_TransactionID IS NULL";

            DataTable SqlTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(SQLString));

            lRet = Convert.ToDecimal(SqlTable.Rows[0].ItemArray[0] != System.DBNull.Value ? SqlTable.Rows[0].ItemArray[0] : 0);

            return lRet;
        }

        /// <summary>
        /// Reads the invoice id from SelectedItems[0] rather than FocusedItem. It refuses when any
        /// live allocated link row has been exported, then asks for confirmation. It marks the
        /// allocated link rows cancelled, except those whose transactions are write-offs or credit
        /// notes, and reports from the affected-row count.
        /// </summary>
        private void RemovAllocButton_Click(object sender, EventArgs e)
        {
            if (!(InvoicesListView.SelectedItems.Count > 0))
                return;

            int lInvoiceID = (int)InvoicesListView.SelectedItems[0].Tag;

            // Only link rows that are allocated, not cancelled and have a positive export id block
            // the removal.
            if (SdlBase.SdlDB.DBServer.CountRows("SxInvoiceTransaction", " WHERE InvoiceID=" + lInvoiceID.ToString() + " AND IsCancelled=" +
                                                                            SdlDB.SQLBoolean(false) + " AND IsAllocated=" + SdlDB.SQLBoolean(true) + " AND Pastel_ExportID > 0") > 0)
            {
                MessageBox.Show(this, "The allocations for these invoices have already been closed for export and cannot be removed", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (MessageBox.Show(this, "This action will remove all allocations (except write offs and credit notes) on this invoice. Do you wish to continue?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                return;

            // The statement ends with SELECT @@ROWCOUNT, so the same round trip returns the number
            // of link rows the UPDATE changed. Transactions with a NULL ExpenseTypeID are
            // included, because NOT IN would exclude them.
            string SQLString = "UPDATE SxInvoiceTransaction SET IsCancelled=" + SdlDB.SQLBoolean(true) + " WHERE InvoiceID=" + lInvoiceID.ToString() + " AND IsAllocated=" + SdlDB.SQLBoolean(true) +
                               " AND TransactionID IN (SELECT TransactionID FROM SdTransactions WHERE ExpenseTypeID IS NULL OR ExpenseTypeID NOT IN (" + ((int)SemperWCF.Enums.ExpenseTypes.WriteOff).ToString() +
                               "," + ((int)SemperWCF.Enums.ExpenseTypes.CreditNote).ToString() + ")) SELECT @@ROWCOUNT";

            DataTable SqlTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(SQLString));
            // The guard accepts only a returned count greater than zero; an empty or missing
            // result falls through to the "none removed" message.
            if (SqlTable != null && SqlTable.Rows != null && SqlTable.Rows.Count > 0 && SqlTable.Rows[0] != null && SqlTable.Rows[0].ItemArray != null && SqlTable.Rows[0].ItemArray.Length > 0 &&
                                                    Convert.ToInt32(SqlTable.Rows[0].ItemArray[0]) > 0)
                MessageBox.Show(this, "All allocations have been removed from invoice #" + lInvoiceID.ToString() + ".", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(this, "No allocations have been removed from invoice #" + lInvoiceID.ToString() + ".", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The list is reloaded even when nothing was removed.
            loadInvoices(mID, mIsAccount, mIsGroup);
        }
    }
}
