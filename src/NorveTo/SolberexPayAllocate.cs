/*
 * Lists a debtor's unallocated payments and expenses beside the invoices that still carry a
 * balance, and saves allocations of one such transaction against one or several selected invoices.
 * A constructor fills mTag with IDs, and initialise loads the data. A reservation ID above zero
 * selects the reservation path through mGuestPaymentsAndInvoices; otherwise the account path
 * through mDebtor is used. Clicking an unallocated row calls doAllocation, which keeps the
 * transaction ID in PayBalanceTextBox.Tag. Clicking invoices then works out the largest amount
 * allowed, and AllocateButton_Click saves, updates reservation balances, logs activity and reloads
 * both lists.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

/*
 * Processes for adding/removing payments to/from debtor account and related invoices 
 * 
 */

namespace WelroVex
{
	/// <summary>
	/// Allocates debtor payments and expenses to invoices.
	/// </summary>
	public class SolberexPayAllocate : FormTemplate           
	{
		#region "Controls"
		private System.Windows.Forms.GroupBox UnallocatedGroupBox;
		private System.Windows.Forms.GroupBox AllocateGroupBox;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.Label PayDescriptionLabel;
		private System.Windows.Forms.TextBox PayBalanceTextBox;
		private System.Windows.Forms.Label AllocateLabel;
		private System.Windows.Forms.TextBox AllocateAmountTextBox;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ListView UnallocListView;
        private System.Windows.Forms.ListView InvListView;
		private System.Windows.Forms.Button OKButton;
        private Button AllocateButton;
        /// <summary>
        /// Carries the account, reservation and contact IDs given to the constructor. Its
        /// ReservationID decides, in every loading method, whether the reservation path or the
        /// account path is used. Because mTag is a field and not a property, its struct members can
        /// be assigned in place.
        /// </summary>
        private IDsStruct mTag;
        /// <summary>
        /// Filled only on the reservation path, by getUnallocatedPayments, and read afterwards by
        /// loadInvoices and updateResBalance, so it must be loaded before they run.
        /// </summary>
        private SdlBase.SemperWCF.Structs.ReservationAllocateDetails mGuestPaymentsAndInvoices;
        private System.Windows.Forms.DateTimePicker dateTimePickerCreated;
        private System.Windows.Forms.Label PayDateLabel;
        /// <summary>
        /// Loaded in initialise when AccountID is above zero and reloaded after each successful
        /// allocation. The account path of getUnallocatedPayments and loadInvoices reads it without
        /// a null check.
        /// </summary>
        private SdlBase.SemperWCF.SdhDebtor mDebtor = null;
        private System.ComponentModel.Container components = null;
        #endregion "Controls"

		#region "Constructor,dispose and InitialiseComponent"

		#region "Alternative Constructors"
		/// <summary>
		/// Account-only entry point: ReservationID stays at its default of zero, so all loading
		/// takes the account path.
		/// </summary>
		public SolberexPayAllocate(int accountID)
		{
            InitializeComponent();
            mTag.AccountID = accountID;

            // Without an active database the form is built but left empty, with no validation set
            // up and no data loaded.
            if (!SdlDB.Active)
                return;

            // Limits the amount box to the characters in the pattern, with a maximum length taken
            // from the cached UI length of the Amount column of SxInvoiceTransaction.
            SulValidateText.initialise(AllocateAmountTextBox, SdlCache.UIColumnLength("SxInvoiceTransaction", "Amount"), "0-9,.", true);
            initialise();
		}
        /// <summary>
        /// Reservation entry point: a pResID above zero switches every loading method to the
        /// per-reservation data fetched for this reservation, contact and account.
        /// </summary>
        public SolberexPayAllocate(int pResID, int pContactID, int pAccountID)
		{
			InitializeComponent();
            mTag.ReservationID = pResID;
            mTag.ContactID = pContactID;
            mTag.AccountID = pAccountID;
            if (!SdlDB.Active)
                return;

            SulValidateText.initialise(AllocateAmountTextBox, SdlCache.UIColumnLength("SxInvoiceTransaction", "Amount"), "0-9,.", true);
            initialise();
		}
		#endregion "Alternative Constructors"

        /// <summary>
        /// The date picker defaults to now and supplies the created date of every allocation saved.
        /// The allocate area stays disabled until a transaction is picked. The debtor is loaded
        /// with SqlDateTime.MaxValue as the date argument, so no date later than that limit is
        /// passed. Payments must be loaded before invoices because, on the reservation path,
        /// loadInvoices reads the data that getUnallocatedPayments fetched.
        /// </summary>
        private void initialise()
        {
            dateTimePickerCreated.Value = DateTime.Now;
            AllocateGroupBox.Enabled = false;
            if (mTag.AccountID > 0)
            {
                DateTime maxDate = SqlDateTime.MaxValue.Value;
                mDebtor = SdlDB.DBServer.LoadAllDebtors(mTag.AccountID, maxDate);
            }
            getUnallocatedPayments();
            loadInvoices();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexPayAllocate));
            this.UnallocatedGroupBox = new System.Windows.Forms.GroupBox();
            this.UnallocListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.AllocateGroupBox = new System.Windows.Forms.GroupBox();
            this.dateTimePickerCreated = new System.Windows.Forms.DateTimePicker();
            this.PayDateLabel = new System.Windows.Forms.Label();
            this.AllocateButton = new System.Windows.Forms.Button();
            this.AllocateAmountTextBox = new System.Windows.Forms.TextBox();
            this.AllocateLabel = new System.Windows.Forms.Label();
            this.PayBalanceTextBox = new System.Windows.Forms.TextBox();
            this.PayDescriptionLabel = new System.Windows.Forms.Label();
            this.InvListView = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.OKButton = new System.Windows.Forms.Button();
            this.UnallocatedGroupBox.SuspendLayout();
            this.AllocateGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // UnallocatedGroupBox
            // 
            this.UnallocatedGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.UnallocatedGroupBox.Controls.Add(this.UnallocListView);
            this.UnallocatedGroupBox.Location = new System.Drawing.Point(246, 12);
            this.UnallocatedGroupBox.Name = "UnallocatedGroupBox";
            this.UnallocatedGroupBox.Size = new System.Drawing.Size(469, 135);
            this.UnallocatedGroupBox.TabIndex = 0;
            this.UnallocatedGroupBox.TabStop = false;
            this.UnallocatedGroupBox.Text = "Unallocated Payments && Expenses";
            // 
            // UnallocListView
            // 
            this.UnallocListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UnallocListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.UnallocListView.FullRowSelect = true;
            this.UnallocListView.GridLines = true;
            this.UnallocListView.HideSelection = false;
            this.UnallocListView.Location = new System.Drawing.Point(6, 19);
            this.UnallocListView.Name = "UnallocListView";
            this.UnallocListView.Size = new System.Drawing.Size(457, 110);
            this.UnallocListView.TabIndex = 1;
            this.UnallocListView.UseCompatibleStateImageBehavior = false;
            this.UnallocListView.View = System.Windows.Forms.View.Details;
            this.UnallocListView.Click += new System.EventHandler(this.UnallocListView_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Date";
            this.columnHeader1.Width = 112;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 259;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Amount";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 80;
            // 
            // AllocateGroupBox
            // 
            this.AllocateGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AllocateGroupBox.Controls.Add(this.dateTimePickerCreated);
            this.AllocateGroupBox.Controls.Add(this.PayDateLabel);
            this.AllocateGroupBox.Controls.Add(this.AllocateButton);
            this.AllocateGroupBox.Controls.Add(this.AllocateAmountTextBox);
            this.AllocateGroupBox.Controls.Add(this.AllocateLabel);
            this.AllocateGroupBox.Controls.Add(this.PayBalanceTextBox);
            this.AllocateGroupBox.Controls.Add(this.PayDescriptionLabel);
            this.AllocateGroupBox.Controls.Add(this.InvListView);
            this.AllocateGroupBox.Enabled = false;
            this.AllocateGroupBox.Location = new System.Drawing.Point(12, 153);
            this.AllocateGroupBox.Name = "AllocateGroupBox";
            this.AllocateGroupBox.Size = new System.Drawing.Size(936, 537);
            this.AllocateGroupBox.TabIndex = 2;
            this.AllocateGroupBox.TabStop = false;
            this.AllocateGroupBox.Text = "Allocate Payment";
            // 
            // dateTimePickerCreated
            // 
            this.dateTimePickerCreated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dateTimePickerCreated.Location = new System.Drawing.Point(48, 509);
            this.dateTimePickerCreated.Name = "dateTimePickerCreated";
            this.dateTimePickerCreated.Size = new System.Drawing.Size(180, 20);
            this.dateTimePickerCreated.TabIndex = 56;
            // 
            // PayDateLabel
            // 
            this.PayDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PayDateLabel.AutoSize = true;
            this.PayDateLabel.Location = new System.Drawing.Point(6, 512);
            this.PayDateLabel.Name = "PayDateLabel";
            this.PayDateLabel.Size = new System.Drawing.Size(36, 13);
            this.PayDateLabel.TabIndex = 57;
            this.PayDateLabel.Text = "Date :";
            this.PayDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AllocateButton
            // 
            this.AllocateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AllocateButton.Location = new System.Drawing.Point(850, 506);
            this.AllocateButton.Name = "AllocateButton";
            this.AllocateButton.Size = new System.Drawing.Size(80, 25);
            this.AllocateButton.TabIndex = 6;
            this.AllocateButton.Text = "Allocate";
            this.AllocateButton.Click += new System.EventHandler(this.AllocateButton_Click);
            // 
            // AllocateAmountTextBox
            // 
            this.AllocateAmountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AllocateAmountTextBox.Location = new System.Drawing.Point(724, 509);
            this.AllocateAmountTextBox.Name = "AllocateAmountTextBox";
            this.AllocateAmountTextBox.Size = new System.Drawing.Size(120, 20);
            this.AllocateAmountTextBox.TabIndex = 5;
            this.AllocateAmountTextBox.Text = "0.00";
            this.AllocateAmountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // AllocateLabel
            // 
            this.AllocateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AllocateLabel.Location = new System.Drawing.Point(383, 508);
            this.AllocateLabel.Name = "AllocateLabel";
            this.AllocateLabel.Size = new System.Drawing.Size(335, 20);
            this.AllocateLabel.TabIndex = 3;
            this.AllocateLabel.Text = "Amount to Allocate to selected Invoice";
            this.AllocateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PayBalanceTextBox
            // 
            this.PayBalanceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PayBalanceTextBox.Enabled = false;
            this.PayBalanceTextBox.Location = new System.Drawing.Point(803, 17);
            this.PayBalanceTextBox.Name = "PayBalanceTextBox";
            this.PayBalanceTextBox.Size = new System.Drawing.Size(127, 20);
            this.PayBalanceTextBox.TabIndex = 3;
            this.PayBalanceTextBox.Text = "0.00";
            this.PayBalanceTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PayDescriptionLabel
            // 
            this.PayDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PayDescriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PayDescriptionLabel.Location = new System.Drawing.Point(6, 16);
            this.PayDescriptionLabel.Name = "PayDescriptionLabel";
            this.PayDescriptionLabel.Size = new System.Drawing.Size(791, 20);
            this.PayDescriptionLabel.TabIndex = 1;
            this.PayDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InvListView
            // 
            this.InvListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InvListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11});
            this.InvListView.FullRowSelect = true;
            this.InvListView.GridLines = true;
            this.InvListView.HideSelection = false;
            this.InvListView.Location = new System.Drawing.Point(6, 43);
            this.InvListView.Name = "InvListView";
            this.InvListView.Size = new System.Drawing.Size(924, 452);
            this.InvListView.TabIndex = 4;
            this.InvListView.UseCompatibleStateImageBehavior = false;
            this.InvListView.View = System.Windows.Forms.View.Details;
            this.InvListView.SelectedIndexChanged += new System.EventHandler(this.InvListView_SelectedIndexChanged);
            this.InvListView.Click += new System.EventHandler(this.InvListView_Click);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Invoice #";
            this.columnHeader4.Width = 58;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Date";
            this.columnHeader5.Width = 63;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Description";
            this.columnHeader6.Width = 221;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Charges";
            this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader7.Width = 80;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Expenses";
            this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader8.Width = 80;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Total";
            this.columnHeader9.Width = 80;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Amount Paid";
            this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader10.Width = 80;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Balance";
            this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader11.Width = 80;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKButton.Location = new System.Drawing.Point(868, 696);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(80, 25);
            this.OKButton.TabIndex = 7;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // SolberexPayAllocate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(960, 733);
            this.Controls.Add(this.AllocateGroupBox);
            this.Controls.Add(this.UnallocatedGroupBox);
            this.Controls.Add(this.OKButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 420);
            this.Name = "SolberexPayAllocate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Debtor Payments";
            this.UnallocatedGroupBox.ResumeLayout(false);
            this.AllocateGroupBox.ResumeLayout(false);
            this.AllocateGroupBox.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#endregion "Constructor,dispose and InitialiseComponent"

		#region "Handlers"
		/// <summary>
		/// Rebuilds the upper list from one of two sources and tags each row with its transaction
		/// ID. The amount column shows the signed remainder: the amount minus the sum of the
		/// allocations carrying the same transaction ID. Rows are collected first and swapped in
		/// between BeginUpdate and EndUpdate, so the list redraws once.
		/// </summary>
		private void getUnallocatedPayments()
		{
			List<ListViewItem> items = new List<ListViewItem>();
            ListViewItem lItem;
			decimal balance = 0;

            if (mTag.ReservationID > 0)  //by reservation
				{
                    balance = 0;
                    // The reservation data is reloaded from the server on every call, so this path
                    // always reflects saves made since the form opened.
                    mGuestPaymentsAndInvoices = new ReservationAllocateDetails();
                    SdlDB.DBServer.LoadGuestDebtorDetailsForReservation(mTag.ReservationID, mTag.ContactID, mTag.AccountID, ref mGuestPaymentsAndInvoices);
                    //load payments
                    if (mGuestPaymentsAndInvoices.DebtorPayments != null)
					{
						for (int i = 0; i < mGuestPaymentsAndInvoices.DebtorPayments.Count; i++)
						{
                            // The allocated sum is reset for each transaction; otherwise one row's
                            // allocations would carry into the next row's remainder.
                            balance = 0;
                            //paid
                            if (mGuestPaymentsAndInvoices.DebtorPayments[i].mCreditNotePaid)
                            {
                                continue;
                            }
                            if (mGuestPaymentsAndInvoices.PaymentAllocations != null)
                                balance += mGuestPaymentsAndInvoices.PaymentAllocations.Where(t => t.mTransactionID == mGuestPaymentsAndInvoices.DebtorPayments[i].mTransactionID).Sum(t => t.mAmount);
                            // A payment is listed only while a negative remainder is left.
                            // Example: an amount of -100 with allocations summing to -40 gives
                            // -100 - (-40) = -60, so the row shows -60.00. With allocations of
                            // -100 the remainder is 0 and the row is dropped.
                            if (mGuestPaymentsAndInvoices.DebtorPayments[i].mAmount - balance < 0)
							{
                                // The second constructor argument is the image index, set to the
                                // row's position in the source list.
                                lItem = new ListViewItem(mGuestPaymentsAndInvoices.DebtorPayments[i].mDate.ToShortDateString(), i);
                                lItem.SubItems.Add(mGuestPaymentsAndInvoices.DebtorPayments[i].mDescription);
                                lItem.SubItems.Add((mGuestPaymentsAndInvoices.DebtorPayments[i].mAmount - balance).ToString("0.00"));
                                lItem.Tag = mGuestPaymentsAndInvoices.DebtorPayments[i].mTransactionID;
                                items.Add(lItem);
							}
						}
                    }
                    if (mGuestPaymentsAndInvoices.DebtorExpenses != null)
                    {
                        for (int i = 0; i < mGuestPaymentsAndInvoices.DebtorExpenses.Count; i++)
                        {
                            balance = 0;
                            //paid
                            if (mGuestPaymentsAndInvoices.DebtorExpenses[i].mCreditNotePaid)
                            {
                                continue;
                            }
                            //Ignore room charges (prepayments to deposit account)
                            if (mGuestPaymentsAndInvoices.DebtorExpenses[i].mExpenseTypeID == (int)ExpenseType.RoomCharge)
                                continue;
                            if (mGuestPaymentsAndInvoices.PaymentAllocations != null)
                                balance += mGuestPaymentsAndInvoices.PaymentAllocations.Where(t => t.mTransactionID == mGuestPaymentsAndInvoices.DebtorExpenses[i].mTransactionID).Sum(t => t.mAmount);
                            // Expenses can have either sign, so an expense stays listed while its
                            // remainder keeps the sign of its original amount. Example: an expense
                            // of 50 with 20 allocated leaves 30 > 0 and is listed. An expense of
                            // -50 with -50 allocated leaves 0 and is dropped.
                            bool include = false;
                            if (mGuestPaymentsAndInvoices.DebtorExpenses[i].mAmount > 0)
                            {
                                if (mGuestPaymentsAndInvoices.DebtorExpenses[i].mAmount - balance > 0)
                                    include = true;
                            }
                            else
                            {
                                if (mGuestPaymentsAndInvoices.DebtorExpenses[i].mAmount - balance < 0)
                                    include = true;
                            }
                            if (include)
                            {
                                lItem = new ListViewItem(mGuestPaymentsAndInvoices.DebtorExpenses[i].mDate.ToShortDateString(), i);
                                lItem.SubItems.Add(mGuestPaymentsAndInvoices.DebtorExpenses[i].mDescription);
                                lItem.SubItems.Add((mGuestPaymentsAndInvoices.DebtorExpenses[i].mAmount - balance).ToString("0.00"));
                                lItem.Tag = mGuestPaymentsAndInvoices.DebtorExpenses[i].mTransactionID;
                                items.Add(lItem);
                            }
                        }
                    }
                }
			else  //by last debtor account ID
                {
                   // Account path: same rules as the reservation path, but it works on the
                   // preloaded mDebtor. Transactions dated after the current time are also
                   // skipped.
                   decimal allocatedAmount = 0;
                    
                   if (mDebtor.DebtorPayments != null)
					{
                        for (int i = 0; i < mDebtor.DebtorPayments.Count; i++)
						{
                            if (mDebtor.DebtorPayments[i].mDate <= DateTime.Now)
                            {
                                allocatedAmount = 0;

                                //paid
                                if (mDebtor.DebtorPayments[i].mCreditNotePaid)
                                {
                                    continue;
                                }

                                if (mDebtor.PaymentAllocations != null)
                                    allocatedAmount += mDebtor.PaymentAllocations.Where(t => t.mTransactionID == mDebtor.DebtorPayments[i].mTransactionID).Sum(t => t.mAmount);
                                if (mDebtor.DebtorPayments[i].mAmount - allocatedAmount < 0)
                                {
                                    lItem = new ListViewItem(mDebtor.DebtorPayments[i].mDate.ToShortDateString(), i);
                                    lItem.SubItems.Add(mDebtor.DebtorPayments[i].mDescription);
                                    lItem.SubItems.Add((mDebtor.DebtorPayments[i].mAmount - allocatedAmount).ToString("0.00"));
                                    lItem.Tag = mDebtor.DebtorPayments[i].mTransactionID;
                                    items.Add(lItem);
                                }
                            }
						}
					}
                    if (mDebtor.DebtorExpenses != null)
                    {
                        for (int i = 0; i < mDebtor.DebtorExpenses.Count; i++)
                        {
                            if (mDebtor.DebtorExpenses[i].mDate <= DateTime.Now)
                            {
                                allocatedAmount = 0;
                                //paid
                                if (mDebtor.DebtorExpenses[i].mCreditNotePaid)
                                {
                                    continue;
                                }
                                //Ignore room charges (prepayments to deposit account)
                                if (mDebtor.DebtorExpenses[i].mExpenseTypeID == (int)ExpenseType.RoomCharge)
                                    continue;
                                if (mDebtor.PaymentAllocations != null)
                                    allocatedAmount += mDebtor.PaymentAllocations.Where(t => t.mTransactionID == mDebtor.DebtorExpenses[i].mTransactionID).Sum(t => t.mAmount);
                                bool include = false;

                                if (mDebtor.DebtorExpenses[i].mAmount > 0)
                                {
                                    if (mDebtor.DebtorExpenses[i].mAmount - allocatedAmount > 0)
                                        include = true;
                                }
                                else
                                {
                                    if (mDebtor.DebtorExpenses[i].mAmount - allocatedAmount < 0)
                                        include = true;
                                }
                                if (include)
                                {
                                    lItem = new ListViewItem(mDebtor.DebtorExpenses[i].mDate.ToShortDateString(), i);
                                    lItem.SubItems.Add(mDebtor.DebtorExpenses[i].mDescription);
                                    lItem.SubItems.Add((mDebtor.DebtorExpenses[i].mAmount - allocatedAmount).ToString("0.00"));
                                    lItem.Tag = mDebtor.DebtorExpenses[i].mTransactionID;
                                    items.Add(lItem);
                                }
                            }
                        }
                    }
				}
			// Clearing before AddRange replaces the whole list, so a transaction that became fully
			// allocated disappears after a reload.
			UnallocListView.BeginUpdate();
			UnallocListView.Items.Clear();
			UnallocListView.Items.AddRange(items.ToArray());
			UnallocListView.EndUpdate();
		}

		/// <summary>
		/// Closing is the only action here; every allocation has already been saved when the
		/// Allocate button was clicked.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Prepares the allocate area for the chosen transaction and ignores IDs of zero or below.
		/// The balance is shown as an absolute value, so later handlers work with magnitudes and
		/// take the sign from the server. The amount box and button stay disabled until an invoice
		/// is clicked, because the allowed amount depends on the invoice selection.
		/// </summary>
		private void doAllocation(int transactionID, DateTime createdDate, string comments, decimal amount)
		{
			if (transactionID > 0)
			{
				if (amount < 0)
					amount *= -1;
				PayDescriptionLabel.Text = createdDate.ToShortDateString() + " - " + comments;
				PayBalanceTextBox.Text = amount.ToString("0.00");
				// AllocateButton_Click requires this tag and uses it as the transaction ID for
				// every allocation it saves.
				PayBalanceTextBox.Tag = transactionID;
				AllocateGroupBox.Enabled = true;
				AllocateAmountTextBox.Enabled = false;
				AllocateButton.Enabled = false;
			}
		}
        /// <summary>
        /// Rebuilds the invoice list from the same source as getUnallocatedPayments and shows only
        /// invoices whose balance is not zero according to SdlCache.IsZero. Column 7 holds the
        /// balance that InvListView_Click and AllocateButton_Click parse back. Column 6 shows the
        /// allocated sum, and the invoice ID is kept in Tag.
        /// </summary>
        private void loadInvoices()
        {
            List<ListViewItem> items = new List<ListViewItem>();
            ListViewItem lItem;
            decimal allocatedAmount = 0;
            if (mTag.ReservationID > 0) //by reservation
            {
                if (mGuestPaymentsAndInvoices.DebtorInvoices != null)
                {
                    for (int i = 0; i < mGuestPaymentsAndInvoices.DebtorInvoices.Count; i++)
                    {
                        if (!SdlCache.IsZero(mGuestPaymentsAndInvoices.DebtorInvoices[i].balance))
                        {
                            allocatedAmount = 0;
                            if (mGuestPaymentsAndInvoices.PaymentAllocations != null)
                                allocatedAmount += mGuestPaymentsAndInvoices.PaymentAllocations.Where(t => t.mInvoiceID == mGuestPaymentsAndInvoices.DebtorInvoices[i].mInvoiceID && t.mType == TransType.Invoice).Sum(t => t.mAmount);

                            int invoiceID = mGuestPaymentsAndInvoices.DebtorInvoices[i].mInvoiceID;
                            lItem = new ListViewItem(invoiceID.ToString(), i);
                            lItem.SubItems.Add(mGuestPaymentsAndInvoices.DebtorInvoices[i].mDate.ToShortDateString());
                            lItem.SubItems.Add(mGuestPaymentsAndInvoices.DebtorInvoices[i].mDescription); 
                            lItem.SubItems.Add(mGuestPaymentsAndInvoices.DebtorInvoices[i].mCharges.ToString("0.00"));
                            lItem.SubItems.Add(mGuestPaymentsAndInvoices.DebtorInvoices[i].mExpenses.ToString("0.00"));
                            lItem.SubItems.Add(mGuestPaymentsAndInvoices.DebtorInvoices[i].mTotal.ToString("0.00"));
                            lItem.SubItems.Add(allocatedAmount.ToString("0.00"));
                            lItem.SubItems.Add(mGuestPaymentsAndInvoices.DebtorInvoices[i].balance.ToString("0.00"));
                            lItem.Tag =  mGuestPaymentsAndInvoices.DebtorInvoices[i].mInvoiceID;
                            items.Add(lItem);
                        }
                    }
                }
            }
            else //all account payments
            {
                if (mDebtor.DebtorInvoices != null)
                {
                    for (int i = 0; i < mDebtor.DebtorInvoices.Count; i++)
                    {
                        if (!SdlCache.IsZero(mDebtor.DebtorInvoices[i].balance))
                        {
                            allocatedAmount = 0;
                            if (mDebtor.PaymentAllocations != null)
                            {
                                // On the account path, every allocation with a matching invoice ID
                                // is summed, whatever its type.
                                for (int j = 0; j < mDebtor.PaymentAllocations.Count; j++)
                                {
                                    if (mDebtor.PaymentAllocations[j].mInvoiceID == mDebtor.DebtorInvoices[i].mInvoiceID)
                                        allocatedAmount += mDebtor.PaymentAllocations[j].mAmount;
                                }
                            }
                            int invoiceID = mDebtor.DebtorInvoices[i].mInvoiceID;
                            lItem = new ListViewItem(invoiceID.ToString(), i);
                            lItem.SubItems.Add(mDebtor.DebtorInvoices[i].mDate.ToShortDateString());
                            lItem.SubItems.Add(mDebtor.DebtorInvoices[i].mDescription);
                            lItem.SubItems.Add(mDebtor.DebtorInvoices[i].mCharges.ToString("0.00"));
                            lItem.SubItems.Add(mDebtor.DebtorInvoices[i].mExpenses.ToString("0.00"));
                            lItem.SubItems.Add(mDebtor.DebtorInvoices[i].mTotal.ToString("0.00"));
                            lItem.SubItems.Add(allocatedAmount.ToString("0.00"));
                            lItem.SubItems.Add(mDebtor.DebtorInvoices[i].balance.ToString("0.00"));
                            lItem.Tag = mDebtor.DebtorInvoices[i].mInvoiceID;
                            items.Add(lItem);
                        }
                    }
                }
            }
            InvListView.BeginUpdate();
            InvListView.Items.Clear();
            InvListView.Items.AddRange(items.ToArray());
            InvListView.EndUpdate();
        }
		#endregion Handlers

		/// <summary>
		/// The row's date, description and amount are read back from the displayed text with
		/// Convert, so parsing follows the current culture used when the row was written. A tag of
		/// zero or below is ignored.
		/// </summary>
		private void UnallocListView_Click(object sender, System.EventArgs e) //payment to allocate
		{
			if (UnallocListView.SelectedItems.Count > 0)
			{
				if (UnallocListView.FocusedItem.Tag != null)
				{
					if ((int)UnallocListView.FocusedItem.Tag > 0)
					{
                        doAllocation((int)UnallocListView.FocusedItem.Tag, Convert.ToDateTime(UnallocListView.FocusedItem.SubItems[0].Text), UnallocListView.FocusedItem.SubItems[1].Text, Convert.ToDecimal(UnallocListView.FocusedItem.SubItems[2].Text));
					}
				}
			}
		}

        /// <summary>
        /// Works out the largest amount that may be allocated to the selected invoices and enables
        /// the controls to match. It runs only after an unallocated row has been focused.
        /// </summary>
        private void InvListView_Click(object sender, System.EventArgs e) //invoices that can be allocated to
		{
			if (InvListView.SelectedItems.Count > 0 && UnallocListView.FocusedItem != null)
			{
				decimal paymentBalance = 0;
				decimal invoiceBalancesTotal = 0;
                decimal maximumAllowed = 0;

                // The payment balance comes from the text box that doAllocation filled, not from
                // the data source.
                if (PayBalanceTextBox.Text != "" && PayBalanceTextBox.Text.Trim().Length > 0)
				{
					paymentBalance = Convert.ToDecimal(PayBalanceTextBox.Text);
				}

                // Each selected invoice's balance is added to the total unless its sign matches
                // the unallocated row's sign. A matching sign resets the total to zero and stops
                // the loop, which leaves the controls disabled below.
                foreach (ListViewItem lvItem in InvListView.SelectedItems)
				{
                    // Invoices Balance
                    if (lvItem.SubItems[7].Text != "" && lvItem.SubItems[7].Text.Trim().Length > 0)
                    {
                        if (UnallocListView.FocusedItem != null && Convert.ToDecimal(UnallocListView.FocusedItem.SubItems[2].Text) > 0 &&
                            Convert.ToDecimal(lvItem.SubItems[7].Text) > 0)
                        {
                            //Cannot allocate positive value to positive balanced invoice
                            invoiceBalancesTotal = 0;
                            MessageBox.Show(this, "Cannot allocate positive value to positive balanced invoice", SdlResources.getValue("strAllocate"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                        else if (UnallocListView.FocusedItem != null && Convert.ToDecimal(UnallocListView.FocusedItem.SubItems[2].Text) < 0 &&
                            Convert.ToDecimal(lvItem.SubItems[7].Text) < 0)
                        {
                            //Cannot allocate negative value to negative balanced invoice
                            invoiceBalancesTotal = 0;
                            MessageBox.Show(this, "Cannot allocate negative value to negative balanced invoice", SdlResources.getValue("strAllocate"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                        invoiceBalancesTotal += Convert.ToDecimal(lvItem.SubItems[7].Text);
                    }
                }
				// Magnitudes are compared from here on. Example: a payment of 150 with selected
				// balances 100 and 30 gives a total of 130, so the maximum is 130. A payment of 50
				// against a single balance of 80 gives a maximum of 50. The same payment against
				// two invoices totalling 80 gives a maximum of 0 and an error message.
				if (paymentBalance < 0)
					paymentBalance *= -1;
				if (invoiceBalancesTotal < 0)
					invoiceBalancesTotal *= -1;

				if (paymentBalance >= invoiceBalancesTotal)
				{
					maximumAllowed = invoiceBalancesTotal;
				}
				else
				{
                    if (InvListView.SelectedItems.Count > 1)
						{
                        maximumAllowed = 0;
                        MessageBox.Show(this, SdlResources.getValue("strNotAllMore"), SdlResources.getValue("strAllocate"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					else //one payment to allocate
						maximumAllowed = paymentBalance;
				}
                
				if (invoiceBalancesTotal == 0 || maximumAllowed == 0)
				{
					AllocateAmountTextBox.Enabled = AllocateButton.Enabled = false;
				}
				else
				{		
                    // The amount can be edited only when one invoice is selected. With several
                    // invoices, each selected invoice is allocated its full balance.
                    AllocateAmountTextBox.Enabled = (InvListView.SelectedItems.Count == 1);
					AllocateButton.Enabled = true;
				}

				// The box is rewritten even when the controls are disabled, so it always shows the
				// current maximum, which may be 0.00.
				AllocateAmountTextBox.Text = maximumAllowed.ToString("0.00");
			}
		}

        /// <summary>
        /// Saves allocations for the transaction held in PayBalanceTextBox.Tag. Several selected
        /// invoices each get their full balance; a single invoice gets the amount typed in. After
        /// any save both lists are rebuilt. The allocate area closes only when the allocated amount
        /// equals the whole remaining balance.
        /// </summary>
        private void AllocateButton_Click(object sender, System.EventArgs e) //debtor payment to allocate
        {
            if (PayBalanceTextBox.Tag != null)
            {
                if (InvListView.SelectedItems.Count > 1) //multi-allocation
                {
                    this.Cursor = Cursors.WaitCursor;
                    decimal maximumAmount = 0;
                    decimal paymentBalance = 0;
                    decimal invoiceBalance = 0;
                    if (AllocateAmountTextBox.Text != "" && AllocateAmountTextBox.Text.Trim().Length > 0)
                    {
                        maximumAmount = Convert.ToDecimal(AllocateAmountTextBox.Text);
                    }
                    if (PayBalanceTextBox.Text != "" && PayBalanceTextBox.Text.Trim().Length > 0)
                    {
                        paymentBalance = Convert.ToDecimal(PayBalanceTextBox.Text);
                    }
                    bool changed = false;
                    // Every selected invoice is saved on its own. A failed save is skipped
                    // quietly, and any success marks the data for reload.
                    foreach (ListViewItem lvItem in InvListView.SelectedItems)
                    {
                        //Amount
                        if (lvItem.SubItems[7].Text != "" && lvItem.SubItems[7].Text.Trim().Length > 0)
                        {
                            // A blank balance cell keeps the value parsed for the previous invoice
                            // in this loop.
                            invoiceBalance = Convert.ToDecimal(lvItem.SubItems[7].Text);
                        }
                        if (invoiceBalance < 0)
                            invoiceBalance *= -1;
                        if (paymentBalance < 0)
                            paymentBalance *= -1;
                        decimal toAllocate = 0;
                        // The sign comes from the server's view of the transaction. Negative
                        // transactions are saved as negative allocations and other transactions as
                        // positive ones. Example: a balance of 80 is saved as -80 for a payment
                        // and as 80 for an expense.
                        if (SdlDB.DBServer.IsNegativeAmount((int)PayBalanceTextBox.Tag)) //payment
                            toAllocate = invoiceBalance < 0 ? invoiceBalance : invoiceBalance * -1;
                        else //expense
                            toAllocate = invoiceBalance < 0 ? invoiceBalance * -1 : invoiceBalance;

                        if (SdlDB.DBServer.SavePaymentAllocation((int)PayBalanceTextBox.Tag, (int)lvItem.Tag, toAllocate, dateTimePickerCreated.Value))
                        {
                            //update balance
                            updateResBalance((int)lvItem.Tag);
                            SdlDB.DBServer.AddActivity("User allocated payment(s)", ActivityCategory.GuestDetails, (int)lvItem.Tag, SdlCache.ActiveUserID);
                            changed = true;
                        }
                    }
                    if (changed) //reload
                    {
                        DateTime maxDate = SqlDateTime.MaxValue.Value;
                        mDebtor = SdlDB.DBServer.LoadAllDebtors(mTag.AccountID, maxDate);
                    }
                    // Full allocation happens only when the summed invoice balances equal the
                    // payment balance. Example: a payment of 130 against balances of 100 and 30
                    // closes the allocate area. A payment of 150 leaves it open with zeroed
                    // amounts until another transaction is picked.
                    if (maximumAmount == paymentBalance) //payment fully allocated, clear it
                    {
                        AllocateGroupBox.Enabled = false;
                        UnallocatedGroupBox.Enabled = true;
                        getUnallocatedPayments();
                        loadInvoices();
                    }
                    else //payment part allocated
                    {
                        UnallocatedGroupBox.Enabled = true;
                        AllocateAmountTextBox.Text = PayBalanceTextBox.Text = "0.00";
                        getUnallocatedPayments();
                        loadInvoices();
                    }
                    this.Cursor = Cursors.Default;
                }

                else if (InvListView.SelectedItems.Count == 1)//one-to-one allocation
                {
                    decimal maximumAmount = 0;
                    decimal paymentBalance = 0;
                    decimal invoiceBalance = 0;

                    if (AllocateAmountTextBox.Text != "" && AllocateAmountTextBox.Text.Trim().Length > 0)
                    {
                        maximumAmount = Convert.ToDecimal(AllocateAmountTextBox.Text);
                    }
                    if (PayBalanceTextBox.Text != "" && PayBalanceTextBox.Text.Trim().Length > 0)
                    {
                        paymentBalance = Convert.ToDecimal(PayBalanceTextBox.Text);
                    }

                    if (InvListView.FocusedItem.SubItems[7].Text != "" && InvListView.FocusedItem.SubItems[7].Text.Trim().Length > 0)
                    {
                        invoiceBalance = Convert.ToDecimal(InvListView.FocusedItem.SubItems[7].Text);
                    }
                    if (maximumAmount < 0) maximumAmount *= -1;
                    if (paymentBalance < 0) paymentBalance *= -1;
                    if (invoiceBalance < 0) invoiceBalance *= -1;

                    // Refuses an amount larger than either the payment balance or the invoice
                    // balance, unless the invoice balance counts as zero. Example: a payment of 50
                    // and an invoice of 80 with 60 entered fails because 60 > 50. The amount box
                    // gets focus again so the value can be corrected.
                    if ((maximumAmount > paymentBalance || maximumAmount > invoiceBalance) && !SdlCache.IsZero(invoiceBalance)) //over allocating a non-zero invoice
                    {
                        MessageBox.Show(this, SdlResources.getValue("strNotAllMore"), SdlResources.getValue("strAllocate"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        AllocateAmountTextBox.Focus();
                        return;
                    }
                    else if (InvListView.FocusedItem.Tag != null)
                    {
                           decimal toAllocate = 0;
                           // Same sign rule as the multi-invoice path, applied to the typed
                           // amount, which is already non-negative here.
                           if (SdlDB.DBServer.IsNegativeAmount((int)PayBalanceTextBox.Tag)) //payment
                               toAllocate = maximumAmount < 0 ? maximumAmount : maximumAmount * -1;
                           else //expense
                               toAllocate = maximumAmount < 0 ? maximumAmount * -1 : maximumAmount;

                           bool saved = SdlDB.DBServer.SavePaymentAllocation((int)PayBalanceTextBox.Tag, (int)InvListView.FocusedItem.Tag, toAllocate, dateTimePickerCreated.Value);

                        // On a failed save the method returns with an error message before the
                        // button is disabled. The selection and typed amount stay as they are, so
                        // the allocation can be retried.
                        if (!saved)
                        {
                            MessageBox.Show(this, SdlResources.getValue("strNotAllPay"), SdlResources.getValue("strErr"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else //update it
                        {
                            updateResBalance((int)InvListView.FocusedItem.Tag);
                            SdlDB.DBServer.AddActivity("User allocated payment(s)", ActivityCategory.GuestDetails, (int)InvListView.FocusedItem.Tag, SdlCache.ActiveUserID);
                            //Reload
                            DateTime maxDate = SqlDateTime.MaxValue.Value;
                            // mDebtor is reloaded on both paths. The reservation path gets fresh
                            // data anyway, because getUnallocatedPayments reloads it.
                            mDebtor = SdlDB.DBServer.LoadAllDebtors(mTag.AccountID, maxDate);
                        }
                        // A typed amount equal to the whole payment balance, such as 50 of 50,
                        // closes the allocate area. A smaller amount, such as 30 of 50, zeroes the
                        // boxes and leaves the remainder to be picked again from the refreshed
                        // list.
                        if (maximumAmount == paymentBalance) //payment fully allocated, clear it
                        {
                            AllocateGroupBox.Enabled = false;
                            UnallocatedGroupBox.Enabled = true;
                            getUnallocatedPayments();
                            loadInvoices();
                        }
                        else //payment part allocated
                        {
                            UnallocatedGroupBox.Enabled = true;
                            AllocateAmountTextBox.Text = PayBalanceTextBox.Text = "0.00";
                            getUnallocatedPayments();
                            loadInvoices();
                        }
                    }
                 }
               }
             // Reached after every path that does not return early, so a new invoice click is
             // needed before the next allocation.
             AllocateButton.Enabled = false;
		  }

        /// <summary>
        /// Asks the server to refresh reservation balances for each reservation linked to the given
        /// invoice; invoices with no reservation ID above zero are skipped. On the reservation path
        /// the invoice is looked up in the data loaded before the save. On the account path the
        /// debtor is loaded again, with the current time as the date argument instead of
        /// SqlDateTime.MaxValue.
        /// </summary>
        private void updateResBalance(int invID)
        {
            //get reservationID from the invoice
            if (mTag.ReservationID > 0)  //by reservation
            {
                if (mGuestPaymentsAndInvoices.DebtorInvoices != null)
                {
                    foreach (var invoice in mGuestPaymentsAndInvoices.DebtorInvoices.Where(t => t.mReservationID > 0 && t.mInvoiceID == invID))
                        SdlDB.DBServer.UpdateBalances(invoice.mReservationID);
                }
            }
            else
            {
                SdhDebtor debt = SdlDB.DBServer.LoadAllDebtors(mTag.AccountID, DateTime.Now);
                if (debt.DebtorInvoices != null)
                {
                    for (int i = 0; i < debt.DebtorInvoices.Count; i++)
                        if (debt.DebtorInvoices[i].mReservationID > 0 && debt.DebtorInvoices[i].mInvoiceID == invID)
                            SdlDB.DBServer.UpdateBalances(debt.DebtorInvoices[i].mReservationID);
                }
            }
        }

        /// <summary>
        /// Intentionally empty: invoice selection is evaluated in InvListView_Click.
        /// </summary>
        private void InvListView_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A value type, so a new form's mTag starts with all three IDs at zero. A zero
        /// ReservationID selects the account path.
        /// </summary>
        private struct IDsStruct
        {
            public int AccountID;
            public int ReservationID;
            public int ContactID;
        }
	}
}
