/*
 * A form that lists the transactions on one invoice, or, when the checkbox is ticked, the payment
 * allocations made against it, and lets the user change allocation dates or reverse allocations.
 * The constructor sums the balance and calls loadTrans, which fills the list from the invoice
 * object or from getAllocations and tracks the single reservation those rows share in
 * mSelectedFolio. Selection changes re-derive that reservation and enable the allocation buttons,
 * which read the AllocDetail stored in each row's Tag. Two static events let the host open a
 * reservation and refresh another form after allocations are removed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Data.SqlTypes;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs2;
using SdlBase.SemperWCF.Structs;

using SdhInv = SdlBase.SemperWCF.SdhInvoice;

namespace WelroVex {
	public class SolberexInvoiceTransView : FormTemplate {
		private ListView TranListView;
		private Button OpenResButton;
		private Button CloseButton;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader5;
        private CheckBox checkBoxShowAllocations;
        private Button buttonChangeAllocDate;
        private Button buttonRemoveAlloc;
		private SulEmailDisplayButton SulEmailDisplayButton;
        private Label BalanceLabel;
        private Label TotalSelectedLabel;

        /// <summary>
        /// Invoice whose transactions are shown; set once in the constructor and read by every
        /// handler for its ID and transaction list.
        /// </summary>
        private SdhInv mInvoice = null;
        private System.Drawing.Font mFontBold = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 11, FontStyle.Bold);
        /// <summary>
        /// Optional transactions to highlight in bold when the invoice's own transactions are
        /// listed; ignored in allocations mode.
        /// </summary>
        private List<AccountingTransStruct> mTrans = null;
        /// <summary>
        /// Reservation ID the Open button acts on. It is -1 until one is known, and any value at or
        /// below zero counts as "none".
        /// </summary>
        private int mSelectedFolio = -1;
        /// <summary>
        /// Name passed back through refreshFunc after allocations are removed; when empty, the
        /// refresh is skipped.
        /// </summary>
        private string mFormName = string.Empty;

		/// <summary>
		/// Static, so one handler registered by the host serves every open instance of this form;
		/// with no handler the Open button stays disabled on selection.
		/// </summary>
		public static event OpenResFunc callerOpenResFunc = null;
		public delegate void OpenResFunc(int reservationID);

        public static event RefreshFunc refreshFunc = null;
        public delegate void RefreshFunc(string pFormName);

		// The form's required designer variable
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// pTrans marks transactions to highlight, and pFormName identifies the caller for
        /// refreshFunc; both may be left at their defaults.
        /// </summary>
        public SolberexInvoiceTransView(SdhInv pInvoice, List<AccountingTransStruct> pTrans = null, string pFormName = "") {
			// Required designer support
			this.InitializeComponent();
			
            this.SulEmailDisplayButton.initialise(false, false);
            this.SulEmailDisplayButton.evButtonClick += new SulEmailDisplayButton.delButtonClick(showInvoice);

			// once off initialization on imported variables.
			this.mInvoice = pInvoice;
            mFormName = pFormName;
			// Balance sums only non-cancelled transactions, e.g. amounts 100 and -40 plus a
			// cancelled 30 give "60.00".
			decimal balance = 0;

			for (int i = 0; i < pInvoice.Transactions.Count; i++) {
				if (!pInvoice.Transactions[i].IsCancelled) balance += pInvoice.Transactions[i].Amount;
			}
			this.BalanceLabel.Text += " " + balance.ToString("0.00");
            // A cancelled invoice cannot switch to allocations mode, so its allocation buttons
            // never become visible.
            checkBoxShowAllocations.Visible = !mInvoice.IsCancelled;
			// by default unchecked as below its on check change event which loads transactions 
			this.mTrans = pTrans;
            // The checkbox starts unchecked, so this first load shows the invoice's own
            // transactions; ticking it reloads through the CheckedChanged handler.
            this.loadTrans();
            // Nothing is selected yet, so both allocation buttons start disabled until
            // TranListView_SelectedIndexChanged sees a selection.
            this.buttonChangeAllocDate.Enabled = this.buttonRemoveAlloc.Enabled = this.TranListView.SelectedItems != null && this.TranListView.SelectedItems.Count > 0;

			this.Text += " #" + pInvoice.InvoiceID.ToString();
		}

        #region Show Invoice

        /// <summary>
        /// Stops silently when the active user lacks permission 812; otherwise it reproduces the
        /// invoice by ID and records the action in the activity log.
        /// </summary>
        private void showInvoice(bool email) {
            if (!SdlCache.ActiveUserMayExecute(812, this))
                return;

            SolberexInvoices.ReproduceInvoice(false, mInvoice.InvoiceID);
            SdlDB.DBServer.AddActivity("User reproduced an invoice", ActivityCategory.Invoice_Reproduced, mInvoice.InvoiceID, SdlCache.ActiveUserID);
        }

        #endregion Show Invoice

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexInvoiceTransView));
            this.TranListView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.CloseButton = new System.Windows.Forms.Button();
			this.OpenResButton = new System.Windows.Forms.Button();
			this.checkBoxShowAllocations = new System.Windows.Forms.CheckBox();
			this.buttonChangeAllocDate = new System.Windows.Forms.Button();
			this.buttonRemoveAlloc = new System.Windows.Forms.Button();
			this.BalanceLabel = new System.Windows.Forms.Label();
			this.TotalSelectedLabel = new System.Windows.Forms.Label();
			this.SulEmailDisplayButton = new SulEmailDisplayButton();
			this.SuspendLayout();
			// 
			// TranListView
			// 
			resources.ApplyResources(this.TranListView, "TranListView");
			this.TranListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
			this.TranListView.FullRowSelect = true;
			this.TranListView.GridLines = true;
			this.TranListView.Name = "TranListView";
			this.TranListView.UseCompatibleStateImageBehavior = false;
			this.TranListView.View = System.Windows.Forms.View.Details;
            this.TranListView.SelectedIndexChanged += new EventHandler(TranListView_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// columnHeader5
			// 
			resources.ApplyResources(this.columnHeader5, "columnHeader5");
			// 
			// CloseButton
			// 
			resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// OpenResButton
			// 
			resources.ApplyResources(this.OpenResButton, "OpenResButton");
			this.OpenResButton.Name = "OpenResButton";
			this.OpenResButton.Click += new System.EventHandler(this.OpenResButton_Click);
			// 
			// checkBoxShowAllocations
			// 
			resources.ApplyResources(this.checkBoxShowAllocations, "checkBoxShowAllocations");
			this.checkBoxShowAllocations.Name = "checkBoxShowAllocations";
			this.checkBoxShowAllocations.UseVisualStyleBackColor = true;
			this.checkBoxShowAllocations.CheckedChanged += new System.EventHandler(this.checkBoxShowAllocations_CheckedChanged);
			// 
			// buttonChangeAllocDate
			// 
			resources.ApplyResources(this.buttonChangeAllocDate, "buttonChangeAllocDate");
			this.buttonChangeAllocDate.Name = "buttonChangeAllocDate";
			this.buttonChangeAllocDate.UseVisualStyleBackColor = true;
			this.buttonChangeAllocDate.Click += new System.EventHandler(this.buttonChangeAllocDate_Click);
			// 
			// buttonRemoveAlloc
			// 
			resources.ApplyResources(this.buttonRemoveAlloc, "buttonRemoveAlloc");
			this.buttonRemoveAlloc.Name = "buttonRemoveAlloc";
			this.buttonRemoveAlloc.UseVisualStyleBackColor = true;
			this.buttonRemoveAlloc.Click += new System.EventHandler(this.buttonRemoveAlloc_Click);
			// 
			// BalanceLabel
			// 
			resources.ApplyResources(this.BalanceLabel, "BalanceLabel");
			this.BalanceLabel.Name = "BalanceLabel";
			// 
			// TotalSelectedLabel
			// 
			resources.ApplyResources(this.TotalSelectedLabel, "TotalSelectedLabel");
			this.TotalSelectedLabel.Name = "TotalSelectedLabel";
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
			// SolberexInvoiceTransView
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.BalanceLabel);
			this.Controls.Add(this.TotalSelectedLabel);
			this.Controls.Add(this.SulEmailDisplayButton);
			this.Controls.Add(this.buttonRemoveAlloc);
			this.Controls.Add(this.buttonChangeAllocDate);
			this.Controls.Add(this.checkBoxShowAllocations);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.OpenResButton);
			this.Controls.Add(this.TranListView);
			this.Name = "SolberexInvoiceTransView";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// method to load the transactions on this invoice
		/// </summary>
		private void loadTrans() {
			// Rebuilds the whole list inside BeginUpdate/EndUpdate so the control repaints once.
			// It also disables the Open button when rows span more than one reservation, and it
			// shows the count of highlighted rows.
			if (this.mInvoice.Transactions != null) {
				int transactionsCount = 0;

				this.TranListView.BeginUpdate();
				this.TranListView.Items.Clear();

                if (checkBoxShowAllocations.Checked) {
                    List<AllocDetail> l = this.getAllocations();
                    foreach (AllocDetail a in l) {
                        SdhTransaction tran = new SdhTransaction();
                        // Each allocation row holds only the transaction ID, so the full
                        // transaction is loaded to get its reservation, account, comments and
                        // payment or expense type.
                        SdlDB.DBServer.LoadTransaction1(ref tran, a.TransactionID);
                        // The first positive reservation seen becomes the folio; a later row with
                        // a different reservation disables the Open button, so it only opens a
                        // reservation when all rows agree.
                        if (this.mSelectedFolio <= 0) {
                            this.mSelectedFolio = tran.ReservationID;
                        } else {
                            if (this.mSelectedFolio != tran.ReservationID)
                                this.OpenResButton.Enabled = false;
                        }

                        // Column order matters: TranListView_SelectedIndexChanged parses sub-item
                        // 2 as the reservation ID.
                        ListViewItem lvi = new ListViewItem(a.DateCreated.ToString("dd MMMM yy")); //0
                        lvi.SubItems.Add(tran.Comments); //1
                        lvi.SubItems.Add(tran.ReservationID.ToString()); //2
                        lvi.SubItems.Add(tran.AccountID > 0 ? SdlDB.DBServer.GetAccountName(tran.AccountID) : "Guest"); //3
                        lvi.SubItems.Add(a.Amount.ToString("0.00")); //4
                        // The buttons that change dates and remove allocations cast this Tag back
                        // to AllocDetail; only this branch sets it, and those buttons are visible
                        // only while this mode is on.
                        lvi.Tag = a;
                        // Colour by kind: a payment type wins over an expense type, and rows with
                        // neither are shown as room charges.
                        if (tran.PaymentTypeID > 0) {    // if payment
                            lvi.ForeColor = System.Drawing.Color.Blue;
                        } else if (tran.ExpenseTypeID > 0) { // if expense 
                            lvi.ForeColor = System.Drawing.Color.Orange;
                        } else {                        // if room charges,
                            lvi.ForeColor = System.Drawing.Color.DarkGreen;
                        }
                        this.TranListView.Items.Add(lvi);
                    }
                } else {
                    foreach (SdhTransaction t in this.mInvoice.Transactions) {	    // runs through the transaction objects
                        // create the new row to add
                        if (this.mSelectedFolio <= 0) {
                            this.mSelectedFolio = t.ReservationID;
                        } else {
                            if (this.mSelectedFolio != t.ReservationID)
                                this.OpenResButton.Enabled = false;
                        }

                        ListViewItem lvi = new ListViewItem(t.DateEffective.ToString("dd MMMM yy"), this.TranListView.Items.Count);
                        lvi.SubItems.Add(t.Comments); //1
                        lvi.SubItems.Add(t.ReservationID.ToString()); //2
                        lvi.SubItems.Add(t.AccountID > 0 ? SdlDB.DBServer.GetAccountName(t.AccountID) : "Guest"); //3
                        lvi.SubItems.Add(t.Amount.ToString("0.00")); //4
                        if (t.PaymentTypeID > 0) {    // if payment
                            lvi.ForeColor = System.Drawing.Color.Blue;
                        } else if (t.ExpenseTypeID > 0) { // if expense 
                            lvi.ForeColor = System.Drawing.Color.Orange;
                        } else {                        // if room charges,
                            lvi.ForeColor = System.Drawing.Color.DarkGreen;
                        }
                        // Each row is compared against every highlight entry, and each match adds
                        // one to the count shown in TotalSelectedLabel.
                        if (this.mTrans != null && this.mTrans.Count > 0) {	// if we are passed a list of transactions to highlight
                            for (int i = 0; i < this.mTrans.Count; i++) { // ...check if this is one of them, if it is highlight
                                if (this.mTrans[i].TransactionID == t.TransactionID) {
                                    lvi.Font = this.mFontBold;
                                    transactionsCount++;
                                }
                            }
                        }
                        this.TranListView.Items.Add(lvi);
                    }
                }
				if (this.mSelectedFolio <= 0)
					this.OpenResButton.Enabled = false;

				// show transaction count to user if there are transactions highlighted
				if (transactionsCount > 0) {
					this.TotalSelectedLabel.Text = "Total Selected : " + transactionsCount.ToString();
				}
				else
					this.TotalSelectedLabel.Visible = false;

				this.TranListView.EndUpdate();
			}
		}

        /// <summary>
        /// Reads the invoice's non-cancelled, allocated links and pulls comments and expense type
        /// from the matching transaction through subqueries. The column order of the select is the
        /// order the indexes below rely on.
        /// </summary>
        private List<AllocDetail> getAllocations() {
            List<AllocDetail> l = new List<AllocDetail>();
            string sql = "SELECT TransactionID, Amount, DateCreated, (SELECT ISNULL(Comments,'') FROM SdTransactions (NOLOCK) WHERE SdTransactions.TransactionID = SxInvoiceTransaction.TransactionID), (SELECT ExpenseTypeID FROM SdTransactions (NOLOCK) WHERE SdTransactions.TransactionID = SxInvoiceTransaction.TransactionID) FROM SxInvoiceTransaction with(NoLock) where InvoiceID =" + this.mInvoice.InvoiceID.ToString() + " AND IsCancelled=" + SdlDB.SQLBoolean(false) + " AND IsAllocated =" + SdlDB.SQLBoolean(true);
            DataTable dtSource = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql));
            foreach (DataRow dr in dtSource.Rows) {
                // ISNULL in the query turns missing comments into an empty Description, used later
                // when messages name the row.
                AllocDetail a = new AllocDetail() {TransactionID = SdlDB.SQLGetId(dr[0]), Amount = SdlDB.SQLGetDecimal(dr[1]), DateCreated = SdlDB.SQLGetDateTime(dr[2]), Description = SdlDB.SQLGetString(dr[3]), ExpenseTypeID = SdlDB.SQLGetId(dr[4])
                };
                l.Add(a);
            }
            return l;
        }

		#region Events
		// close button
		private void CloseButton_Click(object sender, System.EventArgs e) {
			Close();
		}

        // open folio button
		private void OpenResButton_Click(object sender, System.EventArgs e) {
            // Does nothing when no single reservation is known or when no host has subscribed.
            if (this.mSelectedFolio > 0 && callerOpenResFunc != null)
                callerOpenResFunc(this.mSelectedFolio);
		}

        // show allocations check changed
        private void checkBoxShowAllocations_CheckedChanged(object sender, EventArgs e) {
            // The allocation buttons only make sense in allocations mode, where rows carry an
            // AllocDetail Tag.
            this.buttonChangeAllocDate.Visible = this.buttonRemoveAlloc.Visible = this.checkBoxShowAllocations.Checked;
            this.loadTrans();
        }

        // selection has changed
        private void TranListView_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                this.buttonChangeAllocDate.Enabled = this.buttonRemoveAlloc.Enabled = this.TranListView.SelectedItems != null && this.TranListView.SelectedItems.Count > 0;

                // reset the selected folio
                this.mSelectedFolio = -1;
                // The folio is set only for exactly one selected row with a non-empty reservation
                // column and a subscribed handler; any other selection leaves the Open button
                // disabled.
                if (this.TranListView.SelectedItems != null && this.TranListView.SelectedItems.Count == 1 && this.TranListView.SelectedItems[0].SubItems.Count > 3 && !String.IsNullOrEmpty(this.TranListView.SelectedItems[0].SubItems[2].Text) && callerOpenResFunc != null) {
                    // Text that is not a number throws here; the catch logs it and leaves the
                    // button state as already set.
                    this.mSelectedFolio = Convert.ToInt32(this.TranListView.SelectedItems[0].SubItems[2].Text);
                    this.OpenResButton.Enabled = this.mSelectedFolio > 0;
                } else
                    this.OpenResButton.Enabled = false;
            } catch (Exception x) { SdlDB.WriteLog(x, SdlDB.LogType.Error); }
        }
        
        // change date payment / allocation date
        private void buttonChangeAllocDate_Click(object sender, EventArgs e) {
            if (this.TranListView.SelectedItems == null)
                return;

            if (!(this.TranListView.SelectedItems.Count > 0))
                return;

            SolberexInvoiceDate f = new SolberexInvoiceDate();
            f.ShowDialog(this);
            if (f.Result == DialogResult.Cancel)
                return;
            
            DateTime d = f.NewDate;
            // Rejects dates at or below the smallest value a SQL datetime column accepts, which is
            // what the dialog's default would fall to.
            if (d <= SqlDateTime.MinValue.Value) {
                MessageBox.Show(this, "The date could not be changed. Invalid Date selected.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (!SdlDB.DBServer.IsValidInvoiceDate(f.NewDate)) {
                MessageBox.Show(this, "Date selected prior to latest accounting close", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else {
                Cursor c = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                bool exported = false;
                
                string sqlUpd = "";
                // Builds one batch of UPDATE statements, one per selected allocation not yet
                // exported, and runs it in a single call with one shared @Date parameter.
                for (int i = 0; i < this.TranListView.SelectedItems.Count; i++) {
                    AllocDetail a = (AllocDetail) this.TranListView.SelectedItems[i].Tag;
                    // Exported allocations are skipped and reported after the update instead of
                    // stopping the batch, so the other selected dates still change.
                    if (SdlDB.DBServer.CountRows("SxInvoiceTransaction", "WHERE Pastel_ExportID IS NOT NULL AND TransactionID = " + a.TransactionID.ToString() + " AND InvoiceID = " + this.mInvoice.InvoiceID.ToString() + " AND IsCancelled = " + SdlDB.SQLBoolean(false) + " AND IsAllocated = " + SdlDB.SQLBoolean(true)) > 0) {
                        exported = true;
                        continue;
                    }

                    // The update repeats the not-exported condition so a row exported after the
                    // check above is still left alone.
                    sqlUpd += " UPDATE SxInvoiceTransaction SET DateCreated =@Date WHERE Pastel_ExportID IS NULL AND TransactionID = " + a.TransactionID.ToString() + " AND InvoiceID = " + this.mInvoice.InvoiceID.ToString() + " AND IsCancelled = " + SdlDB.SQLBoolean(false) + " AND IsAllocated = " + SdlDB.SQLBoolean(true);
                }

                List<DBParam> p = new List<DBParam>();
                DBParam dp = new DBParam() { Name = "@Date", DBType = DbType.DateTime, Value = f.NewDate };
                p.Add(dp);

                SdlDB.DBServer.SetDataSet2(sqlUpd, p);
                
                // Reloading rebuilds the rows, so the selection is lost and the buttons are
                // re-enabled only when the user selects again.
                this.loadTrans();
                Cursor.Current = c;
                if (exported) {
                    MessageBox.Show(this, "One or more dates may not be altered. The invoice has already been exported to your accounting system.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        // remove allocation
        private void buttonRemoveAlloc_Click(object sender, EventArgs e) {
            if (this.TranListView.SelectedItems == null)
                return;

            if (!(this.TranListView.SelectedItems.Count > 0))
                return;

            // This check covers every allocation on the invoice, not just the selected ones, so
            // one exported allocation blocks every removal.
            if (SdlDB.DBServer.CountRows("SxInvoiceTransaction", " WHERE InvoiceID=" + this.mInvoice.InvoiceID.ToString() + " AND IsCancelled=" + SdlDB.SQLBoolean(false) + " AND IsAllocated=" + SdlDB.SQLBoolean(true) + " AND Pastel_ExportID > 0") > 0) {
                MessageBox.Show(this, "The allocations for these invoices have already been closed for export and cannot be removed", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (MessageBox.Show(this, "This action will remove all allocations (except write offs and credit notes) on this invoice. Do you wish to continue?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                return;

            Cursor c = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The month-end check per transaction runs only when at least one month end has been
            // finalised to the ledger.
            bool canReverseByMonthend = SdlDB.DBServer.CountRows("SdlMonthEnds", " WHERE GLDateCreated IS NOT NULL") > 0;

            List<string> messages = new List<string>();

            for (int i = 0; i < this.TranListView.SelectedItems.Count; i++) {
                AllocDetail a = (AllocDetail)this.TranListView.SelectedItems[i].Tag;

                // do not reverse write off or credit notes
                if (a.ExpenseTypeID == 14) {
                    messages.Add(a.Description + " is a write-off");
                    continue;
                } 
                if (a.ExpenseTypeID == 24) {
                    messages.Add(a.Description + " is a credit note");
                    continue;
                }

                if (canReverseByMonthend) {
                    // do not reverse if somehow we've landed up here for finalized month
                    if (SdlDB.DBServer.CountRows("SdTransactions", " WHERE MonthEndID IS NOT NULL AND TransactionID=" + a.TransactionID.ToString()) > 0) {
                        messages.Add(a.Description + " has been recorded on your month end finalized figures");
                        continue;
                    }
                }

                // A failed reversal stops the loop right away; reversals done earlier in the loop
                // stay in place, and the list is not reloaded.
                if (!SdlDB.DBServer.ReversePaymentAllocation(a.TransactionID, this.mInvoice.InvoiceID)) {
                    Cursor.Current = c;
                    MessageBox.Show(this, SdlResources.getValue("strErrAllocation"), SdlResources.getValue("strErr"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Balances are refreshed after each reversal, once per reversed allocation, when
                // the invoice belongs to a reservation.
                if (this.mInvoice.ReservationID > 0) {
                    SdlDB.DBServer.UpdateBalances(this.mInvoice.ReservationID);
                }
            }

            this.loadTrans();
            Cursor.Current = c;

            // Skipped rows are reported instead of the success message, and the caller's refresh
            // is then not raised.
            if (messages != null && messages.Count > 0) {
                string msg = "";
                for (int i = 0; i < messages.Count; i++) {
                    if (i > 0) msg += "\n";
                    msg += messages[i];

                    // Stops once the message at index 20 is added, so 25 skipped rows show 21
                    // lines followed by "...".
                    if (i >= 20) {
                        msg += "\n...";
                        break;
                    }
                }
                msg += "\n\nand can not be reversed.";
                MessageBox.Show(this, msg, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            } else {
                // Only a run with no skipped rows triggers the host's refresh, and only when a
                // form name was supplied.
                if (refreshFunc != null && !string.IsNullOrEmpty(mFormName))
                    refreshFunc(mFormName);

                MessageBox.Show(this, "Allocations have been removed from invoice #" + this.mInvoice.InvoiceID.ToString() + ".", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Row data for allocations mode, filled by getAllocations and stored in each row's Tag so
        /// the date and removal handlers need no second query.
        /// </summary>
        private struct AllocDetail {
            public decimal Amount;
            public int TransactionID;
            public int ExpenseTypeID;
            public DateTime DateCreated;
            public string Description;
        }

		#endregion Events
	}
}
