/*
 * A Windows Forms dialog that moves an unallocated debtor payment onto one open POS table. The
 * constructor records the account and transaction IDs and fills two lists: the payments that can
 * be allocated and the open tables. Selecting a payment calls doAllocation, which fills the
 * allocate panel and stores the transaction ID in PayBalanceTextBox.Tag. Selecting exactly one
 * table enables Allocate, and its click handler calls TransferTransactionToPOS, refreshes
 * reservation balances, logs an activity and closes the form. Data passes between handlers through
 * the Tag properties of controls and list items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WelroVex
{
    public class SolberexOpenTables : SdlBase.FormTemplate
    {
        /// <summary>
        /// Holds the IDs the form was opened with; a TransactionID of -1 makes
        /// getUnallocatedPayments list every payment for the account instead of one transaction.
        /// </summary>
        private struct IDsStruct
        {
            public int AccountID;
            public int TransactionID;
        }

        private SdlBase.SemperWCF.Structs.ReservationAllocateDetails mUnAllocatedPayments;
        private IDsStruct mTag;

        private System.Windows.Forms.GroupBox UnallocatedGroupBox;
        private System.Windows.Forms.GroupBox AllocateGroupBox;
        private System.Windows.Forms.ColumnHeader Date;
        private System.Windows.Forms.ColumnHeader Description;
        private System.Windows.Forms.ColumnHeader Amount;
        private System.Windows.Forms.ColumnHeader TableName;
        private System.Windows.Forms.ColumnHeader Covers;
        private System.Windows.Forms.Label PayDescriptionLabel;
        private System.Windows.Forms.TextBox PayBalanceTextBox;
        private System.Windows.Forms.ListView UnallocListView;
        private System.Windows.Forms.ListView TablesListView;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button AllocateButton;
        private System.Windows.Forms.ColumnHeader Balance;
        private System.ComponentModel.Container components = null;

        #region constructor / destructor
        /// <summary>
        /// Returns before InitializeComponent when the database is inactive or both IDs are zero or
        /// negative. With an account of 0 and a transaction of 5, the form still loads, because
        /// only both being non-positive stops it.
        /// </summary>
        public SolberexOpenTables(int pAccountID, int pTransactionID)
        {
            if (!SdlBase.SdlDB.Active)
                return;
            if (pAccountID <= 0 && pTransactionID <= 0)
                return;
            InitializeComponent();
            AllocateButton.Enabled = false;
            mTag = new IDsStruct { AccountID = pAccountID, TransactionID = pTransactionID };
            initialise();

        }
        /// <summary>
        /// Sets TransactionID to -1 so that getUnallocatedPayments takes the account-wide branch.
        /// </summary>
        public SolberexOpenTables(int pAccountID)
            {
                if (!SdlBase.SdlDB.Active)
                    return;

                if (pAccountID <= 0)
                    return;

                InitializeComponent();

                AllocateButton.Enabled = false;
                mTag = new IDsStruct { AccountID = pAccountID, TransactionID = -1 };
                initialise();

            }
        /// <summary>
        /// Keeps the allocate panel disabled until a payment is picked, then fills the payment list
        /// and the table list.
        /// </summary>
        private void initialise()
        {
            AllocateGroupBox.Enabled = false;
            getUnallocatedPayments();
            loadOpenTables();
        }

        protected override void Dispose(bool disposing)
        {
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

        #region component init
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexOpenTables));
            this.UnallocatedGroupBox = new System.Windows.Forms.GroupBox();
            this.UnallocListView = new System.Windows.Forms.ListView();
            this.Date = new System.Windows.Forms.ColumnHeader();
            this.Description = new System.Windows.Forms.ColumnHeader();
            this.Amount = new System.Windows.Forms.ColumnHeader();
            this.AllocateGroupBox = new System.Windows.Forms.GroupBox();
            this.PayBalanceTextBox = new System.Windows.Forms.TextBox();
            this.PayDescriptionLabel = new System.Windows.Forms.Label();
            this.TablesListView = new System.Windows.Forms.ListView();
            this.TableName = new System.Windows.Forms.ColumnHeader();
            this.Covers = new System.Windows.Forms.ColumnHeader();
            this.Balance = new System.Windows.Forms.ColumnHeader();
            this.AllocateButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.UnallocatedGroupBox.SuspendLayout();
            this.AllocateGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // UnallocatedGroupBox
            // 
            this.UnallocatedGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.UnallocatedGroupBox.Controls.Add(this.UnallocListView);
            this.UnallocatedGroupBox.Location = new System.Drawing.Point(45, 12);
            this.UnallocatedGroupBox.Name = "UnallocatedGroupBox";
            this.UnallocatedGroupBox.Size = new System.Drawing.Size(532, 135);
            this.UnallocatedGroupBox.TabIndex = 0;
            this.UnallocatedGroupBox.TabStop = false;
            this.UnallocatedGroupBox.Text = "Unallocated Payments";
            // 
            // UnallocListView
            // 
            this.UnallocListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UnallocListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Date,
            this.Description,
            this.Amount});
            this.UnallocListView.FullRowSelect = true;
            this.UnallocListView.GridLines = true;
            this.UnallocListView.HideSelection = false;
            this.UnallocListView.Location = new System.Drawing.Point(6, 19);
            this.UnallocListView.Name = "UnallocListView";
            this.UnallocListView.Size = new System.Drawing.Size(520, 110);
            this.UnallocListView.TabIndex = 1;
            this.UnallocListView.UseCompatibleStateImageBehavior = false;
            this.UnallocListView.View = System.Windows.Forms.View.Details;
            this.UnallocListView.SelectedIndexChanged += new System.EventHandler(this.UnallocListView_SelectedIndexChanged);
            // 
            // Date
            // 
            this.Date.Text = "Date";
            this.Date.Width = 130;
            // 
            // Description
            // 
            this.Description.Text = "Description";
            this.Description.Width = 275;
            // 
            // Amount
            // 
            this.Amount.Text = "Amount";
            this.Amount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Amount.Width = 110;
            // 
            // AllocateGroupBox
            // 
            this.AllocateGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AllocateGroupBox.Controls.Add(this.PayBalanceTextBox);
            this.AllocateGroupBox.Controls.Add(this.PayDescriptionLabel);
            this.AllocateGroupBox.Controls.Add(this.TablesListView);
            this.AllocateGroupBox.Enabled = false;
            this.AllocateGroupBox.Location = new System.Drawing.Point(12, 153);
            this.AllocateGroupBox.Name = "AllocateGroupBox";
            this.AllocateGroupBox.Size = new System.Drawing.Size(598, 418);
            this.AllocateGroupBox.TabIndex = 2;
            this.AllocateGroupBox.TabStop = false;
            this.AllocateGroupBox.Text = "Allocate Payment";
            // 
            // PayBalanceTextBox
            // 
            this.PayBalanceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PayBalanceTextBox.Enabled = false;
            this.PayBalanceTextBox.Location = new System.Drawing.Point(465, 17);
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
            this.PayDescriptionLabel.Size = new System.Drawing.Size(453, 20);
            this.PayDescriptionLabel.TabIndex = 1;
            this.PayDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TablesListView
            // 
            this.TablesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TablesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.TableName,
            this.Covers,
            this.Balance});
            this.TablesListView.FullRowSelect = true;
            this.TablesListView.GridLines = true;
            this.TablesListView.HideSelection = false;
            this.TablesListView.Location = new System.Drawing.Point(6, 43);
            this.TablesListView.Name = "TablesListView";
            this.TablesListView.Size = new System.Drawing.Size(586, 369);
            this.TablesListView.TabIndex = 4;
            this.TablesListView.UseCompatibleStateImageBehavior = false;
            this.TablesListView.View = System.Windows.Forms.View.Details;
            this.TablesListView.SelectedIndexChanged += new System.EventHandler(this.TablesListView_SelectedIndexChanged);
            // 
            // TableName
            // 
            this.TableName.Text = "Table Name";
            this.TableName.Width = 300;
            // 
            // Covers
            // 
            this.Covers.Text = "Covers";
            this.Covers.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Covers.Width = 102;
            // 
            // Balance
            // 
            this.Balance.Text = "Balance";
            this.Balance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Balance.Width = 120;
            // 
            // AllocateButton
            // 
            this.AllocateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AllocateButton.Location = new System.Drawing.Point(444, 577);
            this.AllocateButton.Name = "AllocateButton";
            this.AllocateButton.Size = new System.Drawing.Size(80, 25);
            this.AllocateButton.TabIndex = 6;
            this.AllocateButton.Text = "Allocate";
            this.AllocateButton.Click += new System.EventHandler(this.AllocateButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CancelButton.Location = new System.Drawing.Point(530, 577);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(80, 25);
            this.CancelButton.TabIndex = 7;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new System.EventHandler(this.CancelButtonButton_Click);
            // 
            // SolberexOpenTables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(622, 614);
            this.Controls.Add(this.AllocateButton);
            this.Controls.Add(this.AllocateGroupBox);
            this.Controls.Add(this.UnallocatedGroupBox);
            this.Controls.Add(this.CancelButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 420);
            this.Name = "SolberexOpenTables";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Debtor Payments";
            this.UnallocatedGroupBox.ResumeLayout(false);
            this.AllocateGroupBox.ResumeLayout(false);
            this.AllocateGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region private methods

        /// <summary>
        /// Fills the payment list. A positive TransactionID loads just that transaction. Otherwise
        /// the method loads the debtor and lists each payment whose amount is negative and whose
        /// transaction ID has no entry in PaymentAllocations. Each item's Tag holds the transaction
        /// ID, which the selection handler reads back.
        /// </summary>
        private void getUnallocatedPayments()
        {
            UnallocListView.BeginUpdate();
            UnallocListView.Items.Clear();
            if (mTag.TransactionID > 0)
            {
				 SdlBase.SemperWCF.SdhTransaction transaction = new SdlBase.SemperWCF.SdhTransaction();
                SdlBase.SdlDB.DBServer.LoadTransaction1(ref transaction, mTag.TransactionID);
                if (transaction != null)
                {
                    ListViewItem item = new ListViewItem(transaction.DateEffective.ToShortDateString());
                    item.SubItems.Add(transaction.Comments);
                    item.SubItems.Add(transaction.Amount.ToString("0.00"));
                    item.Tag = transaction.TransactionID;
                    UnallocListView.Items.Add(item);
                }
            }
            else
            {
                bool found = false;
				 SdlBase.SemperWCF.SdhDebtor debtor = SdlBase.SdlDB.DBServer.LoadAllDebtors(mTag.AccountID, DateTime.Now);
                if (debtor.DebtorPayments != null)
                {
                    for (int i = 0; i < debtor.DebtorPayments.Count; i++)
                    {
                        // Reset on every pass so that a match on one payment does not skip the
                        // next.
                        found = false;
                        if (debtor.PaymentAllocations != null)
                            found = debtor.PaymentAllocations.Any(t => t.mTransactionID == debtor.DebtorPayments[i].mTransactionID);
                        if (found)
                            continue;
                        // Only negative amounts are listed: -50.00 is shown and 20.00 is skipped.
                        if (debtor.DebtorPayments[i].mAmount < 0)
                        {
                            ListViewItem item = new ListViewItem(debtor.DebtorPayments[i].mDate.ToShortDateString(), i);
                            item.SubItems.Add(debtor.DebtorPayments[i].mDescription);
                            item.SubItems.Add(debtor.DebtorPayments[i].mAmount.ToString("0.00"));
                            item.Tag = debtor.DebtorPayments[i].mTransactionID;
                            UnallocListView.Items.Add(item);
                        }
                    }
                }
            }
            UnallocListView.EndUpdate();
        }

        /// <summary>
        /// Shows the chosen payment in the allocate panel. A negative amount is flipped, so -50
        /// becomes "50.00". The transaction ID is stored in PayBalanceTextBox.Tag for
        /// AllocateButton_Click. Both lists are reloaded only when AllocateButton.Tag is non-null.
        /// Allocate stays disabled until a table is selected.
        /// </summary>
        private void doAllocation(int pTransactionID, DateTime pCreatedDate, string pComments, decimal pAmount)
        {
            if (pTransactionID > 0)
            {
                if (pAmount < 0)
                    pAmount *= -1;
                PayDescriptionLabel.Text = pCreatedDate.ToShortDateString() + " - " + pComments;
                PayBalanceTextBox.Text = pAmount.ToString("0.00");
                PayBalanceTextBox.Tag = pTransactionID;
                if (AllocateButton.Tag != null)
                    loadOpenTables();
                if (AllocateButton.Tag != null)
                    getUnallocatedPayments();
                AllocateGroupBox.Enabled = true;
                AllocateButton.Enabled = false;
            }
        }

        /// <summary>
        /// Reloads the open tables from GetPosTablesWeb(false), showing name, covers and total as
        /// "0.00". Each item's Tag holds the PosTabID, which becomes the transfer target. A null or
        /// empty result leaves the list empty.
        /// </summary>
        private void loadOpenTables()
        {
            TablesListView.BeginUpdate();
            TablesListView.Items.Clear();

            List<SdlBase.SemperWCF.SdhPosTab> lst = SdlBase.SdlDB.DBServer.GetPosTablesWeb(false);
            if (lst != null && lst.Count > 0)
            {
                foreach (SdlBase.SemperWCF.SdhPosTab tab in lst)
                {
                    ListViewItem item = new ListViewItem(tab.Name.ToString());
                    item.SubItems.Add(tab.Covers.ToString());
                    item.SubItems.Add(tab.Total.ToString("0.00"));
                    item.Tag = tab.PosTabID;
                    TablesListView.Items.Add(item);
                }
            }
            TablesListView.EndUpdate();
        }
        #endregion

        #region control events

        /// <summary>
        /// Returns at once when more than one table is selected. Otherwise, if a payment has been
        /// chosen, sends its single transaction ID with the table ID and the active user to
        /// TransferTransactionToPOS. On success it updates reservation balances, logs the
        /// allocation, shows a confirmation and closes. On failure it warns and stays open.
        /// </summary>
        private void AllocateButton_Click(object sender, EventArgs e)
        {
            if (TablesListView.SelectedItems == null || TablesListView.SelectedItems.Count > 1) return;


            if (PayBalanceTextBox.Tag != null)
            {
                this.Cursor = Cursors.WaitCursor;

                decimal balance = 0;
                decimal total = 0;

                if (PayBalanceTextBox.Text != "" && PayBalanceTextBox.Text.Trim().Length > 0)
                {
                    balance = Convert.ToDecimal(PayBalanceTextBox.Text);
                }

                ListViewItem item = TablesListView.SelectedItems[0];
                if (item.SubItems[2].Text != "0.00" && item.SubItems[2].Text.Trim().Length > 0)
                {
                    total = Convert.ToDecimal(item.SubItems[2].Text);
                }

                if (total < 0)
                    total *= -1;
                if (balance < 0)
                    balance *= -1;

                List<SdlBase.SemperWCF.SdhPosTab> c = SdlBase.SdlDB.DBServer.GetPosTablesWeb(false);
                List<int> pTransactionIDs = new List<int>();
                // The transfer call takes a list, so the one chosen transaction is wrapped in a
                // list.
                pTransactionIDs.Add(Convert.ToInt32(PayBalanceTextBox.Tag));
                if (pTransactionIDs.Count > 0)
                {
                    if (SdlBase.SdlDB.DBServer.TransferTransactionToPOS(pTransactionIDs, Convert.ToInt32(item.Tag), SdlBase.SdlCache.ActiveUserID))
                    {
                        updateResBalance(Convert.ToInt32(PayBalanceTextBox.Tag));
                        // The logged text uses the balance box, which already holds the positive
                        // amount, e.g. the venue currency symbol followed by "50.00 Allocated to
                        // table : " and the table name.
                        SdlBase.SdlDB.DBServer.AddActivity("Payment Amount of " + SdlBase.SdlCache.ActiveVenueCurrencySymbol + PayBalanceTextBox.Text + " Allocated to table : " + item.SubItems[0].Text, SdlBase.SemperWCF.Enums.ActivityCategory.fD, (int)item.Tag, SdlBase.SdlCache.ActiveUserID);
                        MessageBox.Show("Payment Allocated successfully !", "Allocate Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                    }
                    else
                        MessageBox.Show("Payment could not be allocated to the table !", "Allocate Notice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Restores the cursor after either outcome.
                this.Cursor = Cursors.Default;
            }
            // Disabled after every attempt, so a table must be selected again before the next
            // allocation.
            AllocateButton.Enabled = false;
        }

        /// <summary>
        /// Reloads the debtor and calls UpdateBalances for each payment with this transaction ID
        /// that is tied to a reservation (ReservationID &gt; 0). Nothing is updated when none
        /// match.
        /// </summary>
        private void updateResBalance(int pTranID)
        {
            SdlBase.SemperWCF.SdhDebtor debtor = SdlBase.SdlDB.DBServer.LoadAllDebtors(mTag.AccountID, DateTime.Now);
            if (debtor.DebtorPayments != null)
            {
                for (int i = 0; i < debtor.DebtorPayments.Count; i++)
                    if (debtor.DebtorPayments[i].mReservationID > 0 && debtor.DebtorPayments[i].mTransactionID == pTranID)
                        SdlBase.SdlDB.DBServer.UpdateBalances(debtor.DebtorPayments[i].mReservationID);
            }
        }

        private void CancelButtonButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Two or more selected tables disable Allocate and show a notice. Exactly one enables it,
        /// and none disables it.
        /// </summary>
        private void TablesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TablesListView.SelectedItems.Count > 1)
            {
                AllocateButton.Enabled = false;
                MessageBox.Show("Payment can only be allocated to one table !", "Allocate Notice", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                AllocateButton.Enabled = TablesListView.SelectedItems != null && TablesListView.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Reads the focused item rather than a selected item. A positive integer Tag passes its
        /// subitem text back through Convert. The date, description and "0.00" amount written by
        /// getUnallocatedPayments must therefore parse under the current culture.
        /// </summary>
        private void UnallocListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (UnallocListView.SelectedItems.Count > 0)
            {
                if (UnallocListView.FocusedItem.Tag != null)
                {
                    if ((int)UnallocListView.FocusedItem.Tag > 0)
                    {
                        doAllocation((int)UnallocListView.FocusedItem.Tag,
                            Convert.ToDateTime(UnallocListView.FocusedItem.SubItems[0].Text),
                            UnallocListView.FocusedItem.SubItems[1].Text,
                            Convert.ToDecimal(UnallocListView.FocusedItem.SubItems[2].Text));
                    }
                }
            }
        }
        #endregion
    }
}
