/*
 * Shows an invoice's transactions grouped by tax percentage and lets the user enter write-offs per
 * group or per transaction, then saves one write-off transaction per percentage. The constructor
 * loads earlier write-offs from the database, builds the grid columns and fills the table. Each
 * group has a header row, followed by its transaction rows, with a blank separator row before
 * every group but the first. updateDataGridCells recomputes the available amounts from the table
 * whenever the current cell changes. OK_Clicked recomputes, validates, saves and resets the
 * entries; the dialog closes only when that returns true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SdlDB = SdlBase.SdlDB;
using SdlResources = SdlBase.SdlResources;
using SdlCache = SdlBase.SdlCache;
using Enums = SdlBase.SemperWCF.Enums;

namespace WelroVex
{
    public partial class SulWriteOffTransactions : FormTemplate
    {
        #region Variables

        /// <summary>
        /// Set to OK after a successful save or to Cancel on close, so the caller can read how the
        /// window ended.
        /// </summary>
        public DialogResult Result;

        /// <summary>
        /// Source of the transactions, IDs and account data used both for display and for the saved
        /// write-off transactions.
        /// </summary>
        private SdhInvoice mInvoice = null;
        private DataGridTableStyle mCodesTableStyle = new DataGridTableStyle();
        /// <summary>
        /// Backing table whose first column marks the row kind: -2 for a separator, -1 for a tax
        /// group header, and the transaction ID for a transaction row.
        /// </summary>
        private DataTable mCodesDataTable = new DataTable();
        /// <summary>
        /// View the grid is finally bound to; it blocks adding and deleting rows.
        /// </summary>
        private DataView mCodesDataView;

        /// <summary>
        /// One entry per tax percentage with the summed stored write-off amount; it stays null when
        /// the invoice has no ID or no stored write-offs, so every reader checks for null.
        /// </summary>
        private List<WriteOff> mPrevWriteOffs = null;
        /// <summary>
        /// Replaced by the constructor argument and re-sorted descending in loadTransactions, which
        /// fixes the group order.
        /// </summary>
        private List<double> mTaxPercentages = new List<double>();
        /// <summary>
        /// Loaded from the database as the object is created, before the constructor body runs;
        /// used only to name tax groups.
        /// </summary>
        private List<TaxInfo> mTaxes = SdlDB.DBServer.LoadAllTaxes();

        /// <summary>
        /// Column indexes filled in by createCodesGridColumns; they are 0 until it has run.
        /// </summary>
        private int mAvalWriteOffColumn = 0;
        private int mWriteOffColumn = 0;
        private int mAmountColumn = 0;
        private int mPercColumn = 0;

        /// <summary>
        /// Set while OK_Clicked resets write-off cells so the cell-change handler does not
        /// recompute for each row.
        /// </summary>
        private bool mIgnoreEvents = false;

        /// <summary>
        /// Value type, so entries read from a list are copies and must be written back after
        /// changes.
        /// </summary>
        struct WriteOff
        {
            /// <summary>
            /// For stored write-offs, the summed stored amount; for validated entries, the
            /// transaction amount the write-off applies to.
            /// </summary>
            public decimal Amount;
            public decimal WriteOffAmount;
            /// <summary>
            /// Matched against other percentages with exact double equality everywhere in this
            /// class.
            /// </summary>
            public double TaxPerc;
        }

        #endregion

        /// <summary>
        /// Constructor to create Write Off Transactions window
        /// </summary>
        /// <param name="pInvoice"> ... </param>
        /// <param name="pTaxPercentages"> ... </param>
        public SulWriteOffTransactions(SdhInvoice pInvoice, List<double> pTaxPercentages)
        {
            // The order matters: loadTransactions reads mPrevWriteOffs and the column indexes, so
            // both are set up before it runs.
            InitializeComponent();

            mTaxPercentages = pTaxPercentages;
            mInvoice = pInvoice;
            getPrevWriteOffAmount();

            createCodesGridColumns();
            CodesDataGrid.CurrentCellChanged += new EventHandler(CodesDataGrid_CurrentCellChanged);

            loadTransactions();
        }

        #region Methods

        /// <summary>
        /// Method to load Write Off Data Grid Columns
        /// </summary>
        private void createCodesGridColumns()
        {
            // Guard against adding the columns twice if the method runs again.
            if (mCodesDataTable.Columns.Count > 0) return;
            DataColumn column;

            // The style maps to the empty name the unnamed DataTable carries; the width and
            // read-only settings below index its column styles by position, so they depend on the
            // column order added here.
            mCodesTableStyle.MappingName = CodesDataGrid.DataMember;
            CodesDataGrid.TableStyles.Add(mCodesTableStyle);

            // Holds the row kind or transaction ID that updateDataGridCells and
            // validateWriteOffAmounts branch on.
            column = new DataColumn("Transaction ID", System.Type.GetType("System.Int32"));
            mCodesDataTable.Columns.Add(column);

            column = new DataColumn("Transaction Description", System.Type.GetType("System.String"));
            mCodesDataTable.Columns.Add(column);

            // Amounts are stored as strings formatted "0.00" and converted back with
            // Convert.ToDecimal when read.
            column = new DataColumn("Amount", System.Type.GetType("System.String"));
            mCodesDataTable.Columns.Add(column);
            mAmountColumn = mCodesDataTable.Columns.Count - 1;

            column = new DataColumn("Tax", System.Type.GetType("System.String"));
            mCodesDataTable.Columns.Add(column);

            column = new DataColumn("Available amount", System.Type.GetType("System.String"));
            mCodesDataTable.Columns.Add(column);
            mAvalWriteOffColumn = mCodesDataTable.Columns.Count - 1;

            column = new DataColumn("Write off amount", System.Type.GetType("System.String"));
            mCodesDataTable.Columns.Add(column);
            mWriteOffColumn = mCodesDataTable.Columns.Count - 1;

            column = new DataColumn("TaxPercentage", System.Type.GetType("System.String"));
            mCodesDataTable.Columns.Add(column);
            mPercColumn = mCodesDataTable.Columns.Count - 1;

            CodesDataGrid.DataSource = mCodesDataTable;
            // A width of 0 hides the ID and percentage columns; they still hold values the code
            // reads.
            CodesDataGrid.TableStyles[0].GridColumnStyles[0].Width = 0; // "Transaction ID"
            CodesDataGrid.TableStyles[0].GridColumnStyles[1].Width = 190; // "Transaction Description"
            CodesDataGrid.TableStyles[0].GridColumnStyles[2].Width = 60; // "Amount"
            CodesDataGrid.TableStyles[0].GridColumnStyles[3].Width = 60; // "Tax"
            CodesDataGrid.TableStyles[0].GridColumnStyles[4].Width = 105; // "Available amount"
            CodesDataGrid.TableStyles[0].GridColumnStyles[5].Width = 100; // "Write off amount"
            CodesDataGrid.TableStyles[0].GridColumnStyles[6].Width = 0; // "TaxPercentage"

            CodesDataGrid.TableStyles[0].GridColumnStyles[0].ReadOnly = true;
            CodesDataGrid.TableStyles[0].GridColumnStyles[1].ReadOnly = true;
            CodesDataGrid.TableStyles[0].GridColumnStyles[2].ReadOnly = true;
            CodesDataGrid.TableStyles[0].GridColumnStyles[3].ReadOnly = true;
            CodesDataGrid.TableStyles[0].GridColumnStyles[4].ReadOnly = true;
            // The write-off column is the only one the user can edit, for header and transaction
            // rows alike.
            CodesDataGrid.TableStyles[0].GridColumnStyles[5].ReadOnly = false;
            CodesDataGrid.TableStyles[0].GridColumnStyles[6].ReadOnly = true;

            mCodesDataView = new DataView(mCodesDataTable);
            mCodesDataView.AllowDelete = false;
            mCodesDataView.AllowNew = false;
        }

        /// <summary>
        /// Method to load transactions
        /// </summary>
        private void loadTransactions()
        {
            // The grid is detached while the rows are cleared and rebuilt, then rebound at the
            // end.
            CodesDataGrid.DataSource = null;
            mCodesDataTable.Rows.Clear();

            // Higher percentages are listed first; the sorted list also drives the save loop in
            // OK_Clicked.
            mTaxPercentages = mTaxPercentages.OrderByDescending(x => x).ToList();

            decimal totAvalAmt = 0;

            for (int i = 0; i < mTaxPercentages.Count; i++)
            {
                if (mCodesDataTable.Rows.Count > 0)
                {
                    // Separator row: ID -2 and every cell empty, so the checks for empty available
                    // or percentage cells skip it.
                    mCodesDataTable.Rows.Add(new object[] { -2, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty});
                }

                string taxRateDesc = String.Empty;
                if (mTaxPercentages[i] != 0)
                {
                    // The first tax in list order wins; for each tax its own percentage is checked
                    // before its rule percentage.
                    for (int j = 0; j < mTaxes.Count; j++)
                    {
                        if (mTaxes[j].mPercentage == mTaxPercentages[i])
                        {
                            taxRateDesc = mTaxes[j].mName;
                            break;
                        }
                        else if (mTaxes[j].mRulePercentage == mTaxPercentages[i])
                        {
                            taxRateDesc = mTaxes[j].mName + " - long stay";
                            break;
                        }
                    }
                    // Fallback label when no known tax matches, e.g. 12.5 becomes "12.50 % Tax".
                    if (String.IsNullOrEmpty(taxRateDesc)) taxRateDesc = mTaxPercentages[i].ToString("0.00") + " % Tax";

                }
                else taxRateDesc = "Zero Tax";

                decimal taxWriteOffAmt = 0;
                if (mPrevWriteOffs != null && mPrevWriteOffs.Count > 0)
                {
                    for (int j = 0; j < mPrevWriteOffs.Count; j++)
                        if (mTaxPercentages[i] == mPrevWriteOffs[j].TaxPerc) taxWriteOffAmt = mPrevWriteOffs[j].Amount;
                }

                decimal taxTransAmount = 0;
                decimal taxAmount = 0;
                getAmounts(mTaxPercentages[i], out taxTransAmount, out taxAmount);
                // For example, transactions totalling 200.00 at 15% with a stored write-off of
                // -50.00 give an available amount of 150.00.
                totAvalAmt += taxTransAmount + taxWriteOffAmt;

                // Header row: ID -1 and an empty write-off cell, which updateDataGridCells reads
                // as "no group-level write-off".
                mCodesDataTable.Rows.Add(new object[] { -1, taxRateDesc, taxTransAmount.ToString("0.00"), taxAmount.ToString("0.00"), (taxTransAmount + taxWriteOffAmt).ToString("0.00"), String.Empty, mTaxPercentages[i].ToString("0.00")});
                for (int j = 0; j < mInvoice.Transactions.Count; j++)
                {
                    if (mInvoice.Transactions[j].Tax1Perc == mTaxPercentages[i])
                    {
                        // Transaction rows start with a write-off of 0.00 and an empty available
                        // cell; the empty cell makes validation skip them in its header branch.
                        mCodesDataTable.Rows.Add(new object[] { mInvoice.Transactions[j].TransactionID, mInvoice.Transactions[j].Comments,
                            mInvoice.Transactions[j].Amount.ToString("0.00"), mInvoice.Transactions[j].Tax1.ToString("0.00"),
                            String.Empty, "0.00", mInvoice.Transactions[j].Tax1Perc.ToString("0.00")});
                    }
                }
            }

            AvailWriteOffTextBox.Text = totAvalAmt.ToString("0.00");

            CodesDataGrid.DataSource = mCodesDataTable;
            // Rebinding to the view replaces the table set just before, so the grid shows the view
            // without add and delete.
            CodesDataGrid.SetDataBinding(mCodesDataView, "");
            // Assigning the current filter back makes the view re-evaluate its rows.
            mCodesDataView.RowFilter = (String)mCodesDataView.RowFilter;
        }

        /// <summary>
        /// Method to get amounts and taxes for each tax percentage
        /// </summary>
        /// <param name="pTaxPerc"> ... </param>
        /// <param name="pAmount"> ... </param>
        /// <param name="pTaxAmount"> ... </param>
        private void getAmounts(double pTaxPerc, out decimal pAmount, out decimal pTaxAmount)
        {
            // Both totals stay 0 when no transaction has that exact percentage.
            pAmount = 0;
            pTaxAmount = 0;

            for (int i = 0; i < mInvoice.Transactions.Count; i++)
            {
                if (mInvoice.Transactions[i].Tax1Perc == pTaxPerc)
                {
                    pAmount = pAmount + mInvoice.Transactions[i].Amount;
                    pTaxAmount = pTaxAmount + mInvoice.Transactions[i].Tax1;
                }
            }
        }

        /// <summary>
        ///  Event method for when Codes Data Grid Cell Changed
        /// </summary>
        /// <param name="sender"> ... </param>
        /// <param name="e"> ... </param>
        private void CodesDataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (!mIgnoreEvents)
                updateDataGridCells();
        }

        /// <summary>
        /// Method to update Data Grid Cells
        /// </summary>
        private void updateDataGridCells()
        {
            // Rebuilds each header's available amount and the total from the current write-off
            // entries and the stored write-offs.
            decimal totAvalAmt = 0;
            object[] tmpObj = null;

            for (int i = 0; i < mCodesDataTable.Rows.Count; i++)
            {
                // Only header rows qualify; separators have ID -2 and transaction rows a positive
                // ID.
                if (Convert.ToInt32(mCodesDataTable.Rows[i].ItemArray[0]) == -1 && mCodesDataTable.Rows[i].ItemArray[mPercColumn] != null &&
                    !String.IsNullOrEmpty(mCodesDataTable.Rows[i].ItemArray[mPercColumn].ToString()))
                {
                    decimal prevWriteOffAmt = 0;

                    decimal writeOffAmt = 0;
                    decimal taxTransAmount = Convert.ToDecimal(mCodesDataTable.Rows[i].ItemArray[mAmountColumn]);
                    double taxPerc = Convert.ToDouble(mCodesDataTable.Rows[i].ItemArray[mPercColumn]);

                    if (mCodesDataTable.Rows[i].ItemArray[mWriteOffColumn] != null &&
                        !String.IsNullOrEmpty(mCodesDataTable.Rows[i].ItemArray[mWriteOffColumn].ToString()))
                    {
                        writeOffAmt = Convert.ToDecimal(mCodesDataTable.Rows[i].ItemArray[mWriteOffColumn]);
                        // Entries with the same sign as the amount are negated, so a write-off
                        // always runs against the amount; with an amount of 200.00, an entry of 50
                        // is stored as -50.
                        if ((taxTransAmount < 0 && writeOffAmt < 0) || (taxTransAmount > 0 && writeOffAmt > 0))
                        {
                            // ItemArray returns a new array, so the modified copy must be assigned
                            // back to change the row.
                            tmpObj = mCodesDataTable.Rows[i].ItemArray;
                            writeOffAmt = (writeOffAmt * -1);
                            tmpObj[mWriteOffColumn] = writeOffAmt;
                            mCodesDataTable.Rows[i].ItemArray = tmpObj;
                        }

                        prevWriteOffAmt = writeOffAmt;

                        // A group-level entry takes precedence: every transaction entry with the
                        // same percentage is reset to 0.00.
                        for (int j = 0; j < mCodesDataTable.Rows.Count; j++)
                        {
                            if (mCodesDataTable.Rows[j].ItemArray[mWriteOffColumn] != null &&
                                !String.IsNullOrEmpty(mCodesDataTable.Rows[j].ItemArray[mWriteOffColumn].ToString()) &&
                                mCodesDataTable.Rows[j].ItemArray[mPercColumn] != null &&
                                !String.IsNullOrEmpty(mCodesDataTable.Rows[j].ItemArray[mPercColumn].ToString()))
                            {
                                if (taxPerc == Convert.ToDouble(mCodesDataTable.Rows[j].ItemArray[mPercColumn]))
                                {
                                    if (Convert.ToInt32(mCodesDataTable.Rows[j].ItemArray[0]) > 0)
                                    {
                                        tmpObj = mCodesDataTable.Rows[j].ItemArray;
                                        tmpObj[mWriteOffColumn] = "0.00";
                                        mCodesDataTable.Rows[j].ItemArray = tmpObj;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a group-level entry, the transaction entries of that percentage
                        // are sign-normalised and summed instead.
                        for (int j = 0; j < mCodesDataTable.Rows.Count; j++)
                        {
                            if (mCodesDataTable.Rows[j].ItemArray[mWriteOffColumn] != null &&
                                !String.IsNullOrEmpty(mCodesDataTable.Rows[j].ItemArray[mWriteOffColumn].ToString()) &&
                                mCodesDataTable.Rows[j].ItemArray[mPercColumn] != null &&
                                !String.IsNullOrEmpty(mCodesDataTable.Rows[j].ItemArray[mPercColumn].ToString()))
                            {
                                if (taxPerc == Convert.ToDouble(mCodesDataTable.Rows[j].ItemArray[mPercColumn]))
                                {
                                    if (Convert.ToInt32(mCodesDataTable.Rows[j].ItemArray[0]) > 0)
                                    {
                                        writeOffAmt = Convert.ToDecimal(mCodesDataTable.Rows[j].ItemArray[mWriteOffColumn]);
                                        taxTransAmount = Convert.ToDecimal(mCodesDataTable.Rows[j].ItemArray[mAmountColumn]);
                                        if ((taxTransAmount < 0 && writeOffAmt < 0) || (taxTransAmount > 0 && writeOffAmt > 0))
                                        {
                                            tmpObj = mCodesDataTable.Rows[j].ItemArray;
                                            writeOffAmt = (writeOffAmt * -1);
                                            tmpObj[mWriteOffColumn] = writeOffAmt;
                                            mCodesDataTable.Rows[j].ItemArray = tmpObj;
                                        }

                                        prevWriteOffAmt += writeOffAmt;
                                    }
                                }
                            }
                        }
                    }

                    // Stored write-offs for the same percentage count against the available amount
                    // too.
                    if (mPrevWriteOffs != null && mPrevWriteOffs.Count > 0)
                    {
                        for (int j = 0; j < mPrevWriteOffs.Count; j++)
                            if (mPrevWriteOffs[j].TaxPerc == taxPerc) prevWriteOffAmt += mPrevWriteOffs[j].Amount;
                    }

                    tmpObj = mCodesDataTable.Rows[i].ItemArray;
                    decimal transAmt = Convert.ToDecimal(tmpObj[mAmountColumn]);
                    // For example, amount 200.00, entries summing to -50.00 and a stored -30.00
                    // give 120.00.
                    tmpObj[mAvalWriteOffColumn] = (transAmt + prevWriteOffAmt).ToString("0.00");

                    mCodesDataTable.Rows[i].ItemArray = tmpObj;

                    totAvalAmt += Convert.ToDecimal(mCodesDataTable.Rows[i].ItemArray[mAvalWriteOffColumn]);
                }
            }

            AvailWriteOffTextBox.Text = totAvalAmt.ToString("0.00");
        }

        /// <summary>
        /// Method to Get Previous Write Off Amount
        /// </summary>
        private void getPrevWriteOffAmount()
        {
            // An invoice without an ID has no stored write-offs; mPrevWriteOffs stays null.
            if (mInvoice.InvoiceID <= 0) return;

            // Only write-off transactions linked to this invoice and not cancelled are counted.
            string sqlText = "SELECT Amount,Tax1Perc FROM SdTransactions WHERE WriteOff_InvoiceID=" + mInvoice.InvoiceID.ToString() + " AND Cancel_TransactionID IS NULL";
            DataTable table = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sqlText));

            if (table != null && table.Rows != null && table.Rows.Count > 0)
            {
                mPrevWriteOffs = new List<WriteOff>();

                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Null amounts or percentages are read as 0.
                    decimal amount = Convert.ToDecimal(table.Rows[i].ItemArray[0] != DBNull.Value ? table.Rows[i].ItemArray[0] : 0);
                    double taxPerc = Convert.ToDouble(table.Rows[i].ItemArray[1] != DBNull.Value ? table.Rows[i].ItemArray[1] : 0);

                    WriteOff writeOff = new WriteOff();
                    bool foundTax = false;
                    if (mPrevWriteOffs != null && mPrevWriteOffs.Count > 0)
                    {
                        // Rows with the same percentage are summed into a single entry, so the
                        // list holds one entry per percentage.
                        for (int j = 0; j < mPrevWriteOffs.Count; j++)
                        {
                            if (mPrevWriteOffs[j].TaxPerc == taxPerc)
                            {
                                foundTax = true;
                                // Copy out, change and store back, because WriteOff is a struct.
                                writeOff = mPrevWriteOffs[j];
                                writeOff.Amount += amount;
                                mPrevWriteOffs[j] = writeOff;
                            }
                        }
                    }

                    if (!foundTax)
                    {
                        writeOff = new WriteOff();
                        writeOff.Amount = amount;
                        writeOff.TaxPerc = taxPerc;
                        mPrevWriteOffs.Add(writeOff);
                    }
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Event method for when Save Button was clicked
        /// </summary>
        /// <param name="sender"> ... </param>
        /// <param name="e"> ... </param>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            OK_Clicked();
        }

        /// <summary>
        /// Event method for when OK button was clicked
        /// </summary>
        /// <param name="sender"> ... </param>
        /// <param name="e"> ... </param>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // The window stays open when saving fails or validation rejects the amounts.
            if (OK_Clicked())
            {
                Result = DialogResult.OK;

                this.Close();
            }
        }

        /// <summary>
        /// Event method for when Cancel button was clicked
        /// </summary>
        /// <param name="sender"> ... </param>
        /// <param name="e"> ... </param>
        private void CancelResButton_Click(object sender, EventArgs e)
        {
            // The button also carries DialogResult.Cancel from the designer.
            Result = DialogResult.Cancel;

            this.Close();
        }

        /// <summary>
        /// Returns true when validation passes and no save step fails; exceptions are logged and
        /// give false without a message.
        /// </summary>
        private bool OK_Clicked()
        {
            bool haveErrors = false;
            try
            {
                // Recomputing first puts the signs and available amounts in their final form
                // before validation reads them.
                updateDataGridCells();

                List<WriteOff> writeOffs;
                if (!validateWriteOffAmounts(out writeOffs))
                {
                    MessageBox.Show(this, "Please enter valid amounts.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (mTaxPercentages.Count > 1 && writeOffs != null && writeOffs.Count > 0)
                {
                    for (int i = 0; i < mTaxPercentages.Count; i++)
                    {
                        decimal reservationAmt = 0;
                        decimal writeOffTaxAmt = 0;
                        for (int j = 0; j < writeOffs.Count; j++)
                            if (writeOffs[j].TaxPerc == mTaxPercentages[i])
                            {
                                reservationAmt += writeOffs[j].WriteOffAmount;
                                // Extracts the tax contained in a tax-inclusive amount: -115.00 at
                                // 15% gives -115 × 15 / 115 = -15.00.
                                writeOffTaxAmt += (writeOffs[j].WriteOffAmount * (decimal)writeOffs[j].TaxPerc / ((decimal)writeOffs[j].TaxPerc + 100));
                            }

                        // Percentages with no write-off produce no transaction.
                        if (reservationAmt == 0) continue;

                        SdhTransaction trans = SdlDB.DBServer.LoadTransaction((Enums.TransactionTypes)1);

                        trans.VenueID = mInvoice.VenueID;
                        trans.ExpenseTypeID = 14;
                        trans.Comments = "Write Off (" + mInvoice.InvoiceID.ToString() + ")";
                        trans.Amount = reservationAmt;
                        trans.Tax1Perc = mTaxPercentages[i];
                        trans.Tax1 = writeOffTaxAmt;
                        trans.UserID = SdlCache.ActiveUserID;
                        // -1 marks the lack of an account; in that case the contact is set
                        // instead, just below.
                        trans.AccountID = mInvoice.AccountID > 0 ? mInvoice.AccountID : -1;
                        trans.ConfResID = mInvoice.ConfResID;
                        trans.ReservationID = mInvoice.ReservationID;
                        trans.TerminalID = SdlCache.ActiveTerminal.TerminalNo;
                        if (trans.AccountID <= 0)
                            trans.ContactID = mInvoice.ContactID;

                        trans.WriteOff_InvoiceID = mInvoice.InvoiceID;
                        // Both dates are taken from one clock reading.
                        trans.DateEffective = trans.DateCreated = DateTime.Now;

                        // When the transaction cannot be saved, the loop stops before allocation
                        // and logging; transactions already saved for earlier percentages remain.
                        if (!SdlDB.DBServer.SaveReservationTransaction(ref trans, SdlCache.ActiveUserID))
                        {
                            // error :-( 
                            MessageBox.Show(this, "An error occurred while processing the Write Off !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            haveErrors = true;
                            break;
                        }

                        // Allocates the full write-off amount to this invoice; on failure the
                        // activity is still logged before the loop stops.
                        if (!SdlDB.DBServer.SavePaymentAllocation(trans.TransactionID, mInvoice.InvoiceID, trans.Amount,
                                            System.DateTime.Now))
                        {
                            // error :-( 
                            MessageBox.Show(this, SdlResources.getValue("strNotAllPay"), SdlResources.getValue("strErr"),
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            haveErrors = true;
                        }

                        SdlDB.DBServer.AddActivity("User generated Write Off", Enums.ActivityCategory.Billing, mInvoice.InvoiceID, SdlCache.ActiveUserID);

                        if (haveErrors)
                        {
                            break;
                        }
                    }

                    if (!haveErrors)
                    {
                        // The flag keeps the cell-change handler from recomputing while the
                        // entries are reset; one recompute follows at the end.
                        mIgnoreEvents = true;
                        for (int i = 0; i < mCodesDataTable.Rows.Count; i++)
                        {
                            object[] tmpObj = mCodesDataTable.Rows[i].ItemArray;
                            // Header and separator rows return to an empty entry and transaction
                            // rows to 0.00, matching the state loadTransactions creates.
                            if (Convert.ToInt32(mCodesDataTable.Rows[i].ItemArray[0]) <= 0) tmpObj[mWriteOffColumn] = string.Empty;
                            else tmpObj[mWriteOffColumn] = "0.00";
                            mCodesDataTable.Rows[i].ItemArray = tmpObj;
                        }
                        mIgnoreEvents = false;

                        updateDataGridCells();

                        MessageBox.Show(this, "The Write Off was successfully processed !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                SdlDB.WriteLog(ex, SdlDB.LogType.Error);
                return false;
            }
            return !haveErrors;
        }

        /// <summary>
        /// Checks the entries against the available and transaction amounts and collects them per
        /// percentage; it returns false for an empty table or on the first failing row.
        /// </summary>
        private bool validateWriteOffAmounts(out List<WriteOff> pWriteOffs)
        {
            pWriteOffs = new List<WriteOff>();
            bool valid = false;

            if (mCodesDataTable != null && mCodesDataTable.Rows.Count > 0)
            {
                valid = true;
                for (int i = 0; i < mCodesDataTable.Rows.Count; i++)
                {
                    DataRow row = mCodesDataTable.Rows[i];
                    // Header and separator rows.
                    if (Convert.ToInt32(mCodesDataTable.Rows[i].ItemArray[0]) <= 0)
                    {
                        // Separator rows have an empty available cell and are skipped here.
                        if (mCodesDataTable.Rows[i].ItemArray[mAvalWriteOffColumn] == null ||
                            String.IsNullOrEmpty(mCodesDataTable.Rows[i].ItemArray[mAvalWriteOffColumn].ToString())) continue;
                        decimal availWriteOffAmt = Convert.ToDecimal(mCodesDataTable.Rows[i].ItemArray[mAvalWriteOffColumn]);

                        decimal transAmount = Convert.ToDecimal(mCodesDataTable.Rows[i].ItemArray[mAmountColumn]);
                        // Brings the available amount to the sign of the group amount, so a
                        // negative result means the entries exceed it; amount 200.00 with
                        // available -20.00 fails.
                        if (transAmount < 0) availWriteOffAmt = (availWriteOffAmt * -1);

                        if (availWriteOffAmt < 0)
                        {
                            valid = false;
                            // RowError marks the offending row in the grid.
                            row.RowError = "Write off amount greater than amount available to write off";
                            break;
                        }
                        else if (mCodesDataTable.Rows[i].ItemArray[mWriteOffColumn] != null &&
                            !String.IsNullOrEmpty(mCodesDataTable.Rows[i].ItemArray[mWriteOffColumn].ToString()))
                        {
                            // A group-level entry is added as its own item and not merged with
                            // other items of the same percentage.
                            decimal writeOffAmt = Convert.ToDecimal(mCodesDataTable.Rows[i].ItemArray[mWriteOffColumn]);
                            WriteOff writeOff = new WriteOff();

                            writeOff.WriteOffAmount = writeOffAmt;
                            writeOff.Amount = Convert.ToDecimal(mCodesDataTable.Rows[i].ItemArray[mAmountColumn]);
                            writeOff.TaxPerc = Convert.ToDouble(mCodesDataTable.Rows[i].ItemArray[mPercColumn]);
                            pWriteOffs.Add(writeOff);
                        }
                    }
                    else
                    {
                        // Transaction rows always hold a number here, since their cell is 0.00 or
                        // an entry.
                        decimal writeOffAmt = Convert.ToDecimal(mCodesDataTable.Rows[i].ItemArray[mWriteOffColumn]);
                        if (writeOffAmt == 0)
                            continue;

                        decimal transAmount = Convert.ToDecimal(mCodesDataTable.Rows[i].ItemArray[mAmountColumn]);
                        // Rejects an entry with the same sign as its transaction that exceeds it,
                        // e.g. 120 against 100.00.
                        if ((transAmount < 0 && writeOffAmt < transAmount) || (transAmount > 0 && writeOffAmt > transAmount))
                        {
                            valid = false;
                            row.RowError = "Write off amount greater than transaction amount";
                            break;
                        }
                        double taxPerc = Convert.ToDouble(mCodesDataTable.Rows[i].ItemArray[mPercColumn]);

                        bool foundTax = false;
                        if (pWriteOffs != null && pWriteOffs.Count > 0)
                        {
                            // Transaction entries of the same percentage are summed into one item,
                            // read and written back as a struct copy.
                            for (int j = 0; j < pWriteOffs.Count; j++)
                            {
                                if (pWriteOffs[j].TaxPerc == taxPerc)
                                {
                                    WriteOff wOFF = pWriteOffs[j];
                                    wOFF.Amount += transAmount;
                                    wOFF.WriteOffAmount += writeOffAmt;
                                    pWriteOffs[j] = wOFF;
                                    foundTax = true;
                                    break;
                                }
                            }
                        }

                        if (!foundTax)
                        {
                            WriteOff writeOff = new WriteOff();
                            writeOff.WriteOffAmount = writeOffAmt;
                            writeOff.Amount = transAmount;
                            writeOff.TaxPerc = taxPerc;
                            pWriteOffs.Add(writeOff);
                        }
                    }
                }

                if (valid)
                {
                    if (pWriteOffs != null && pWriteOffs.Count > 0)
                    {
                        // availAmount starts at -1; valid changes only when the text parses as an
                        // integer, and then becomes whether that number is non-negative.
                        int availAmount = -1;
                        if (!String.IsNullOrEmpty(AvailWriteOffTextBox.Text))
                        {
                            if (Int32.TryParse(AvailWriteOffTextBox.Text, out availAmount))
                            {
                                valid = availAmount >= 0;
                            }
                        }
                    }
                }
            }

            return valid;
        }

        #endregion

    }
}
