using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using SharedUtils;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;

using SdImages;
using Account = SharedUtils.SulXeroInterface.Account;

namespace WelroVex
{
    /// <summary>
    /// The form keeps two views of the same rows: CodesDataGrid shows only the groups whose filter
    /// boxes are ticked, while mRows holds rows for every group, so code that needs all rows either
    /// reads mRows or ticks every filter box first, as okClicked does.
    /// </summary>
    public class SolberexGLCodes : FormTemplate
    {
        /// <summary>
        /// Filled at the end of loadCodes from the freshly built grid; updateRowsList and
        /// addToArray replace or append rows when a group is hidden, and getRows reads them back
        /// when the group is shown again. Set to null before loadCodes runs again after an
        /// accounting update.
        /// </summary>
        DataGridViewRow[] mRows;
        /// <summary>
        /// Set in the constructor only when SdlDB is active. Four of its properties are data-bound
        /// to the deposit, guest and debtor text boxes, so typing there writes into this object;
        /// okClicked, however, copies the box texts onto a freshly loaded venue record before
        /// saving.
        /// </summary>
        SdlVenueInfo mActiveVenue = null;
        /// <summary>
        /// Row index of the last current cell, written by CodesDataGrid_CurrentCellChanged and read
        /// by CopyDownButton_Click; it stays -1 until a cell becomes current, which makes Copy Down
        /// do nothing.
        /// </summary>
        int mCurrentRowNumber = -1;
        /// <summary>
        /// Saved GL codes from the server, searched by getGLCode to pre-fill rows and merged into
        /// the combo lists by populateCodesComboBox; reloaded after the accounting update.
        /// </summary>
        List<SdlGLCode> mGLCodes = null;
        /// <summary>
        /// Default code returned by getGLCode whenever no saved code matches an item, so every
        /// unmatched row starts from the values of this one instance.
        /// </summary>
        SdlGLCode mNewGLCode = SdlDB.DBServer.LoadGLCode1();
        /// <summary>
        /// Known accounts used to pair a code with its description while the user edits;
        /// populateCodesComboBox replaces this with the list it is given and appends saved codes to
        /// it.
        /// </summary>
        List<Account> mAccounts = new List<Account>();

        #region RowFilter Enum

        /// <summary>
        /// Group numbers written into grid column 7 and compared with the FilterTag cell by the
        /// filter code. loadCodes writes Accom for product and purchase rows, Other for levies,
        /// Payment for payment types and Expense for expense types; Purchases is used only by the
        /// purchases check box and its filtering.
        /// </summary>
        enum RowFilter
        {
            Accom = 1,
            Other = 2,
            Payment = 3,
            Expense = 4,
            Purchases = 5
        }

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Builds the controls, then, only when the database is active, loads the venue, accounts
        /// and codes and fills the grid. The editing handlers are attached before loadCodes; the
        /// check-box handlers come from InitializeComponent, where every box starts ticked so
        /// loadCodes shows all groups.
        /// </summary>
        public SolberexGLCodes() 
        {
            InitializeComponent();
            // Hidden by default; it is shown again below only when the venue's accounting system
            // is Xero.
            buttonConnectXero.Visible = false;

            // Without an active database nothing is loaded: the grid stays empty and mActiveVenue
            // stays null.
            if (!SdlDB.Active) return;

            mActiveVenue = SdlDB.DBServer.GetActiveVenue();
            buttonConnectXero.Visible = mActiveVenue.AccountingSystem == (int)SulAccounting.Accounting.Xero;
            // Two-way bindings: edits in these four text boxes update the matching properties of
            // mActiveVenue, and the venue's current values appear in the boxes when the form
            // opens.
            DebtorAccountTextBox.DataBindings.Add("Text", mActiveVenue, "PastelDebtorControlAccount");
            GuestAccountTextBox.DataBindings.Add("Text", mActiveVenue, "PastelGuestControlAccount");
            textBoxDepositCode.DataBindings.Add("Text", mActiveVenue, "PastelDepositCode");
            textBoxDepositDesc.DataBindings.Add("Text", mActiveVenue, "PastelDepositDescription");

            // Starts empty so populateCodesComboBox still runs when there is no Xero organisation;
            // accounts are read from a SulXeroInterface built with this form's name only when
            // SdlCache.XeroOrganisation is set.
            List<Account> accts = new List<Account>();
            if (!string.IsNullOrEmpty(SdlCache.XeroOrganisation))
            {
                // The two flags passed here differ from the ones used by the connect and update
                // buttons; this instance is only used to read its Accounts list.
                SulXeroInterface xif = new SulXeroInterface(this.Name, false, true);
                accts = xif.Accounts;
            }

            // Loaded before populateCodesComboBox and loadCodes, which both read mGLCodes; the
            // combo columns must list every saved code and description so loaded cell values are
            // valid items.
            mGLCodes = SdlDB.DBServer.LoadGLCodes();

            // Must run before loadCodes: the combo columns need their Items in place before rows
            // carrying those values are added.
            populateCodesComboBox(accts);            
            
            //hook up events

            CodesDataGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(CodesDataGrid_EditingControlShowing);
            // These handlers make combo cells accept typed text, record the current row, toggle
            // the reversal flag and add typed values to the combo lists.
            CodesDataGrid.CurrentCellChanged += new System.EventHandler(this.CodesDataGrid_CurrentCellChanged);
            CodesDataGrid.CellValidating += new DataGridViewCellValidatingEventHandler(CodesDataGrid_CellValidating);

            // Fills the grid and takes the mRows snapshot; this must come after mGLCodes and the
            // combo items are ready.
            loadCodes();
            UpdateAccountingButton.Visible = true;

            // In the APP_LITE program the accommodation filter box cannot be changed, so that
            // group stays visible.
            if ((int)SdlDB.CurrentApp == (int)CApp.AppProgram.APP_LITE)
            {
                AccCheckBox.Enabled = false;
            }

            // The guest and debtor boxes, with their labels, show only when the venue posts
            // summaries or summary totals; okClicked saves a box's value only while the box is
            // visible.
            GuestAccountTextBox.Visible = label2.Visible = mActiveVenue.PostSummary;
            DebtorAccountTextBox.Visible = label1.Visible = mActiveVenue.PostSummaryTotals;
            // Deposit fields and the accounting update button appear only for the Pastel and Xero
            // accounting settings; for any other system the button is hidden.
            if (mActiveVenue.AccountingSystem == (int)SulAccounting.Accounting.Pastel || mActiveVenue.AccountingSystem == (int)SulAccounting.Accounting.Xero)
            {
                labelDepositCode.Visible = labelDepositDesc.Visible = textBoxDepositCode.Visible =
                textBoxDepositDesc.Visible = UpdateAccountingButton.Visible = true;
            }
            else
            {
                UpdateAccountingButton.Visible = false;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Accepts free text typed into the two combo columns. A combo cell only holds values
        /// present in its column's Items, so a new value is added to Items; a value already listed
        /// instead pulls its partner from mAccounts, e.g. choosing code "4000" fills the
        /// description cell with that account's name. The typed value is then stored in the current
        /// cell.
        /// </summary>
        private void CodesDataGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Column indexes are taken from DisplayIndex here, which equals the cell index only
            // while the columns keep their designer order.
            if (e.ColumnIndex == GLAccountCode.DisplayIndex)
            {
                if (!GLAccountCode.Items.Contains(e.FormattedValue))
                {
                    GLAccountCode.Items.Add(e.FormattedValue);
                }
                else
                {
                    // The account is looked up by code; its name is copied only when not empty.
                    // mAccounts also holds saved codes appended by populateCodesComboBox, so
                    // values from earlier saves are found too.
                    Account acct = mAccounts.Find(A => A.Code == e.FormattedValue.ToString());
                    if (!string.IsNullOrEmpty(acct.Name)) 
                        CodesDataGrid.Rows[e.RowIndex].Cells[GLAccountDescription.DisplayIndex].Value = acct.Name;
                }
                // Stores the typed text as the cell's value so the edit is kept.
                CodesDataGrid.CurrentCell.Value = e.FormattedValue;
            }
            else if (e.ColumnIndex == GLAccountDescription.DisplayIndex)
            {
                if (!GLAccountDescription.Items.Contains(e.FormattedValue))
                {
                    GLAccountDescription.Items.Add(e.FormattedValue);
                }
                else
                {
                    // Reverse lookup by description: the first account with that name supplies the
                    // code for the GLAccountCode cell of the edited row, if that code is not
                    // empty.
                    Account acct = mAccounts.Find(A => A.Name == e.FormattedValue.ToString());
                    if (!string.IsNullOrEmpty(acct.Code)) 
                        CodesDataGrid.Rows[e.RowIndex].Cells[GLAccountCode.DisplayIndex].Value = acct.Code;
                }
                // Stores the typed description as the cell's value.
                CodesDataGrid.CurrentCell.Value = e.FormattedValue;
            }
        }

        /// <summary>
        /// Merges the given accounts with the saved GL codes into mAccounts and fills both combo
        /// columns from the result. Items are only ever added, never removed, so calling it again
        /// after a reconnect only widens the lists. Any failure is logged and swallowed.
        /// </summary>
        private void populateCodesComboBox(List<Account> pAccounts)
        {
            try
            {
                // mAccounts becomes the caller's list itself, so saved codes appended below also
                // end up in that list; a null argument becomes an empty list.
                mAccounts = pAccounts;
                if (mAccounts == null) mAccounts = new List<Account>();
                if (!SdlCache.ListIsNullOrEmpty<SdlGLCode>(mGLCodes))
                {
                    for (int i = 0; i < mGLCodes.Count; i++)
                    {
                        // A saved code is skipped only when its code and its description each
                        // already appear among the accounts, not necessarily on the same account.
                        // Example: account "4000"/"Revenue" and saved code "4000"/"Sales": "Sales"
                        // is not found, so a second entry "4000"/"Sales" is appended.
                        if (!SdlCache.ListIsNullOrEmpty<Account>(mAccounts) && mAccounts.Any(A => A.Code == mGLCodes[i].GLAccount) &&
                            mAccounts.Any(A => A.Name == mGLCodes[i].GLAccountDescription))
                            continue;
                        mAccounts.Add(new Account { Code = mGLCodes[i].GLAccount, Name = mGLCodes[i].GLAccountDescription });
                    }
                }

                if (!SdlCache.ListIsNullOrEmpty<Account>(mAccounts))
                {
                    for (int i = 0; i < mAccounts.Count; i++)
                    {
                        // Codes and names go into separate Items lists, each checked on its own so
                        // neither list holds duplicates.
                        if (!GLAccountCode.Items.Contains(mAccounts[i].Code)) GLAccountCode.Items.Add(mAccounts[i].Code);
                        if (!GLAccountDescription.Items.Contains(mAccounts[i].Name)) GLAccountDescription.Items.Add(mAccounts[i].Name);
                    }
                }

                // An empty entry lets cells with no code or description hold a valid value.
                if (!GLAccountCode.Items.Contains(string.Empty)) GLAccountCode.Items.Add(string.Empty);
                if (!GLAccountDescription.Items.Contains(string.Empty)) GLAccountDescription.Items.Add(string.Empty);
            }
            catch (Exception exp)
            {
                // Errors are only logged, so the form still opens with whatever items were added
                // before the failure.
                SdlDB.WriteLog(exp, SdlDB.LogType.ERROR);
            }
        }

        /// <summary>
        /// Switches combo editors to DropDown so the user can type a value that is not in the list;
        /// CodesDataGrid_CellValidating then adds it to the Items.
        /// </summary>
        private void CodesDataGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewComboBoxEditingControl)
            {
                DataGridViewComboBoxEditingControl cb = e.Control as DataGridViewComboBoxEditingControl;
                cb.DropDownStyle = ComboBoxStyle.DropDown;
            }
        }

        /// <summary>
        /// Has no body; the grid's columns are all created in InitializeComponent.
        /// </summary>
        private void createCodesGridColumns()
        {
        }

        /// <summary>
        /// Builds a row array for one item from its saved code, or the default code, sized to the
        /// grid's ten columns. Slots 1 to 6 are filled here; the caller sets 0 (name), 7 (group), 8
        /// (item ID) and 9 (GL type). fillGrid calls ToString on slots 0 to 6, so each must be
        /// non-null by then.
        /// </summary>
        private object[] getCodeInfo(int pProductID, int pPaymentID, int pExpenseID, int pLevyID, int pPurchase_ProductID)
        {
            SdlGLCode temp = getGLCode(pProductID, pPaymentID, pExpenseID, pLevyID, pPurchase_ProductID);

            //Name					GLAccountCode		GLAccountDescription	AccountingSystem		EnforcedAccount		GenerateReversal	ReverseAccount	SdlBaseSemperWCFGLType	Tag	FilterTag
            object[] result = new object[CodesDataGrid.Columns.Count];
            result[1] = temp.GLAccount;
            result[2] = temp.GLAccountDescription;

            // Column 3 shows the Xero GUID for Xero venues and the Pastel ID otherwise; an empty
            // GUID or a negative ID such as -1 shows as an empty string.
            if (mActiveVenue.AccountingSystem == (int)SulAccounting.Accounting.Xero)
                result[3] = !SdlCache.GuidIsNullOrEmpty(temp.InternalGUID) ? temp.InternalGUID.ToString() : "";
            else
                result[3] = temp.GLPastelID < 0 ? "" : temp.GLPastelID.ToString();


            result[4] = temp.DefaultAccount;
            // Stored as the strings "True" and "False"; CodesDataGrid_CurrentCellChanged compares
            // these exact strings and Convert.ToBoolean parses them when saving.
            result[5] = temp.GenerateReversal ? "True" : "False";
            result[6] = temp.ReverseAccount;

            return result;
        }

        /// <summary>
        /// Returns the saved code for the positive ID among the arguments. Each test that passes
        /// overwrites result, so with several positive IDs the last one checked, the purchase
        /// product, wins. Find returns the first match; no match yields null, which becomes
        /// mNewGLCode. Example: getGLCode(-1, 7, -1, -1, -1) returns the first saved code with
        /// PaymentTypeID 7, or the default.
        /// </summary>
        private SdlGLCode getGLCode(int pProductID, int pPaymentID, int pExpenseID, int pLevyID, int pPurchase_ProductID)
        {
            SdlGLCode result = mNewGLCode;

            if (pProductID > 0)
                result = mGLCodes.Find(G => G.ProductID == pProductID);
            if (pPaymentID > 0)
                result = mGLCodes.Find(G => G.PaymentTypeID == pPaymentID);
            if (pExpenseID > 0)
                result = mGLCodes.Find(G => G.ExpenseTypeID == pExpenseID);
            if (pLevyID > 0)
                result = mGLCodes.Find(G => G.LevyID == pLevyID);
            if (pPurchase_ProductID > 0)
                result = mGLCodes.Find(G => G.Purchase_ProductID == pPurchase_ProductID);

            // The null test covers both a failed Find and a search that never ran.
            return result == null ? mNewGLCode : result;
        }

        /// <summary>
        /// Rebuilds the grid from SdlCache: accommodation products, other products, purchase rows,
        /// levies, payment types and expense types, in that order, each included only when it has
        /// transactions or is in use. The finished grid is copied into mRows, which the filter
        /// boxes later depend on.
        /// </summary>
        private void loadCodes()
        {
            // Each append below gets a new array from getCodeInfo, so reusing this variable never
            // shares an array between rows.
            object[] codeInfo = null;

            //clear datagridview and data

            try
            {
                // Clearing DataSource can throw; the finally block still clears the rows so the
                // grid is always empty before it is refilled.
                CodesDataGrid.DataSource = null;
                CodesDataGrid.Rows.Clear();
            }
            catch (Exception) { }
            finally
            {
                CodesDataGrid.Rows.Clear();
            }

            // The three product lists keep accommodation rows ahead of other-sales and purchase
            // rows whatever order the products come in from SdlCache.
            List<object[]> temp1 = new List<object[]>();
            List<object[]> temp2 = new List<object[]>();
            List<object[]> temp4 = new List<object[]>();
            //products
            foreach (SdhProduct p in SdlCache.Products)
            {
                // Products that are not accommodation can yield up to two rows each: a sales row
                // and a purchase row.
                if (SdlCache.IsNonAccommodation(p.ProductID))
                {
                    // Other products appear when they have transactions, or are active and not
                    // marked as never sold.
                    if (p.TransExist || (p.IsActive && !p.NeverSold))
                    {
                        codeInfo = getCodeInfo(p.ProductID, -1, -1, -1, -1);
                        codeInfo[0] = p.Name;
                        // Other products are still put in the Accom group; only the GL type in
                        // slot 9, OTHER_SALES, tells them apart from accommodation.
                        codeInfo[7] = (int)RowFilter.Accom;
                        codeInfo[8] = p.ProductID;
                        codeInfo[9] = (int)SdlGLCode.GLType.OTHER_SALES;
                        temp2.Add(codeInfo);
                    }

                    // A purchase row is added for the same product when the venue does not exclude
                    // supplier GRVs, the product ID is at least 1000, and the product was
                    // purchased or is active and purchasable; its saved code is looked up by
                    // Purchase_ProductID and " (Purchases)" is appended to its name.
                    if (!mActiveVenue.PastelExludeSuppliersGRVs && p.ProductID >= 1000 && (p.Purchased || (p.IsActive && p.CanBePurchased)))
                    {
                        codeInfo = getCodeInfo(-1, -1, -1, -1, p.ProductID);
                        codeInfo[0] = p.Name + " (Purchases)";
                        codeInfo[7] = (int)RowFilter.Accom;
                        codeInfo[8] = p.ProductID;
                        codeInfo[9] = (int)SdlGLCode.GLType.PURCHASE;
                        temp4.Add(codeInfo);
                    }
                }
                else if (p.TransExist || p.IsActive)
                {
                    // Accommodation products need only transactions or being active.
                    codeInfo = getCodeInfo(p.ProductID, -1, -1, -1, -1);
                    codeInfo[0] = p.Name;
                    codeInfo[7] = (int)RowFilter.Accom;
                    codeInfo[8] = p.ProductID;
                    codeInfo[9] = (int)SdlGLCode.GLType.ACCOMMODATION;
                    temp1.Add(codeInfo);
                }
            }

            // Each list is added to the grid only when it has rows.
            if (!SdlCache.ListIsNullOrEmpty<object[]>(temp1))
            {
                for (int i = 0; i < temp1.Count; i++) fillGrid(temp1[i]);
            }

            if (!SdlCache.ListIsNullOrEmpty<object[]>(temp2))
            {
                for (int i = 0; i < temp2.Count; i++) fillGrid(temp2[i]);
            }

            if (!SdlCache.ListIsNullOrEmpty<object[]>(temp4))
            {
                for (int i = 0; i < temp4.Count; i++) fillGrid(temp4[i]);
            }
            //levies
            foreach (SdlBase.SemperWCF.Structs.LevyInfo levy in SdlCache.Levies)
            {
                // Levies go into the Other group with GL type OTHER_SALES.
                if (levy.mTransExist || levy.mIsActive)
                {
                    codeInfo = getCodeInfo(-1, -1, -1, levy.mLevyID, -1);
                    codeInfo[0] = levy.mName;
                    codeInfo[7] = (int)RowFilter.Other;
                    codeInfo[8] = levy.mLevyID;
                    codeInfo[9] = (int)SdlGLCode.GLType.OTHER_SALES;
                    fillGrid(codeInfo);
                }
            }
            //payments
            foreach (SdlPaymentType p in SdlCache.Payments)
            {
                // Payment types with transactions or still active become Payment rows with GL type
                // PAYMENT.
                if (p.TransExist || p.IsActive)
                {
                    codeInfo = getCodeInfo(-1, p.PaymentTypeID, -1, -1, -1);
                    codeInfo[0] = p.Name;
                    codeInfo[7] = (int)RowFilter.Payment;
                    codeInfo[8] = p.PaymentTypeID;
                    codeInfo[9] = (int)SdlGLCode.GLType.PAYMENT;
                    fillGrid(codeInfo);
                }
            }
            //expenses
            foreach (SdlExpenseType et in SdlCache.ExpenseTypes)
            {
                // Expense types with transactions or still active become Expense rows with GL type
                // EXPENSE; slot 8 holds the expense type ID, which the validation rules compare
                // with ExpenseTypeEnum values.
                if (et.TransExist || et.IsActive)
                {
                    codeInfo = getCodeInfo(-1, -1, et.ExpenseTypeID, -1, -1);
                    codeInfo[0] = et.Name;
                    codeInfo[7] = (int)RowFilter.Expense;
                    codeInfo[8] = et.ExpenseTypeID;
                    codeInfo[9] = (int)SdlGLCode.GLType.EXPENSE;
                    fillGrid(codeInfo);
                }
            }
            // Sized to the grid's row count at this point, which covers every group because all
            // filter boxes start ticked.
            mRows = new DataGridViewRow[CodesDataGrid.Rows.Count];
            CodesDataGrid.Rows.CopyTo(mRows, 0);
        }

        /// <summary>
        /// Adds one grid row from a ten-value array: slots 0 to 6 become trimmed strings, while 7
        /// to 9 keep their original objects, which the filter and validation code later cast back
        /// to int. A null in slots 0 to 6 throws.
        /// </summary>
        private void fillGrid(object[] pCodeInfo)
        {
            CodesDataGrid.Rows.Add(pCodeInfo[0].ToString().Trim(), pCodeInfo[1].ToString().Trim(), pCodeInfo[2].ToString().Trim(), pCodeInfo[3].ToString().Trim(),
                pCodeInfo[4].ToString().Trim(), pCodeInfo[5].ToString().Trim(), pCodeInfo[6].ToString().Trim(), pCodeInfo[7], pCodeInfo[8], pCodeInfo[9]);
        }

        /// <summary>
        /// Validates and saves all rows. It first ticks every filter box, which brings every group
        /// back into the grid, then runs checkValues, checkGroupValues and checkReversals. On
        /// success it saves one GL code per row plus the visible venue account boxes. Every exit
        /// except an exception clears again the boxes the user had cleared. Returns true only after
        /// a save; an empty grid returns false with no message.
        /// </summary>
        private bool okClicked(bool pCheckAccountingSystem)
        {
            // Xero requires the deposit code, deposit description and debtor control account
            // before anything else; the first missing one gets a message and focus.
            if (mActiveVenue.AccountingSystem == (int)SulAccounting.Accounting.Xero)
            {
                if (string.IsNullOrEmpty(textBoxDepositCode.Text))
                {
                    MessageBox.Show("Deposit GL Account code needs to be specified", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    textBoxDepositCode.Focus(); return false;
                }
                if (string.IsNullOrEmpty(textBoxDepositDesc.Text))
                {
                    MessageBox.Show("Deposit GL Account description needs to be specified", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    textBoxDepositDesc.Focus(); return false;
                }
                if (string.IsNullOrEmpty(DebtorAccountTextBox.Text))
                {
                    MessageBox.Show("Debtor Control Account needs to be specified", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    DebtorAccountTextBox.Focus(); return false;
                }
            }

            int type = -1;
            int typeID = -1;

            List<SdlGLCode> codes = null;

            // Remembers which boxes were cleared so doCheckBoxes can clear exactly those again
            // afterwards.
            bool pUncheckPayCheckBox = PayCheckBox.Checked == false;
            bool pUncheckExpCheckBox = ExpCheckBox.Checked == false;
            bool pUncheckAccCheckBox = AccCheckBox.Checked == false;
            bool pUncheckOtherCheckBox = OtherCheckBox.Checked == false;
            bool pUncheckcheckBoxPurchases = checkBoxPurchases.Checked == false;

            // Each change of Checked fires that box's handler, which adds the group's rows back
            // from mRows, so the checks below see the whole set.
            PayCheckBox.Checked = ExpCheckBox.Checked = AccCheckBox.Checked = OtherCheckBox.Checked = checkBoxPurchases.Checked = true;

            // With no rows there is nothing to validate or save, and the method returns false.
            if (CodesDataGrid.Rows.Count > 0)
            {
                // do a check to see if the codes are correct
                checkValues();
                // do a check on the group of codes
                if (!checkGroupValues())
                {
                    // Boxes are restored before returning so the user sees the same filter as
                    // before, now with error marks.
                    doCheckBoxes(false, pUncheckPayCheckBox, pUncheckExpCheckBox, pUncheckAccCheckBox, pUncheckOtherCheckBox, pUncheckcheckBoxPurchases);
                    return false;
                }

                if (!checkReversals())
                {
                    doCheckBoxes(false, pUncheckPayCheckBox, pUncheckExpCheckBox, pUncheckAccCheckBox, pUncheckOtherCheckBox, pUncheckcheckBoxPurchases);
                    // The message text comes from the resource key strRevAcc.
                    MessageBox.Show(this, SdlResources.getValue("strRevAcc"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                Cursor saveCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                codes = new List<SdlGLCode>();
                // The wait dialog is closed on success and in the catch block.
                SulWaitDiag wait = new SulWaitDiag("Saving GL Codes...", "Accounting");

                try
                {
                    for (int i = 0; i < CodesDataGrid.Rows.Count; i++)
                    {
                        // Each row gets its own fresh object from LoadGLCode1, so rows never share
                        // an instance; its GLCodeID is set to -1 and the other fields come only
                        // from the row.
                        SdlGLCode code = mNewGLCode;

                        code = SdlDB.DBServer.LoadGLCode1();
                        code.GLCodeID = -1;

                        // Convert.ToString turns a null cell into an empty string; column 5 holds
                        // "True"/"False" text or a bool, both accepted by Convert.ToBoolean.
                        code.GLAccount = Convert.ToString(CodesDataGrid.Rows[i].Cells[1].Value);
                        code.GLAccountDescription = Convert.ToString(CodesDataGrid.Rows[i].Cells[2].Value);
                        code.AccountingSystem = Convert.ToString(CodesDataGrid.Rows[i].Cells[3].Value);
                        code.DefaultAccount = Convert.ToString(CodesDataGrid.Rows[i].Cells[4].Value);
                        code.GenerateReversal = Convert.ToBoolean(CodesDataGrid.Rows[i].Cells[5].Value);
                        code.ReverseAccount = Convert.ToString(CodesDataGrid.Rows[i].Cells[6].Value);

                        // Column 7 holds the group, 8 the item ID and 9 the GL type, as written by
                        // loadCodes.
                        type = Convert.ToInt32(CodesDataGrid.Rows[i].Cells[7].Value);
                        typeID = Convert.ToInt32(CodesDataGrid.Rows[i].Cells[8].Value);

                        // Every saved code is stamped with the active venue.
                        code.VenueID = SdlCache.ActiveVenueID;

                        // The group decides which ID field receives the item ID; the other ID
                        // fields are set to -1. Within Accom, column 9 separates purchase rows
                        // (Purchase_ProductID) from product rows (ProductID).
                        if (type == (int)RowFilter.Accom)
                        {
                            if (Convert.ToInt32(CodesDataGrid.Rows[i].Cells[9].Value) == (int)SdlGLCode.GLType.PURCHASE)
                                code.Purchase_ProductID = typeID;
                            else
                                code.ProductID = typeID;
                            code.LevyID = -1;
                            code.PaymentTypeID = -1;
                            code.ExpenseTypeID = -1;
                        }
                        else if (type == (int)RowFilter.Other)
                        {
                            code.ProductID = -1;
                            code.LevyID = typeID;
                            code.PaymentTypeID = -1;
                            code.ExpenseTypeID = -1;
                        }
                        else if (type == (int)RowFilter.Payment)
                        {
                            code.ProductID = -1;
                            code.LevyID = -1;
                            code.PaymentTypeID = typeID;
                            code.ExpenseTypeID = -1;
                        }
                        else if (type == (int)RowFilter.Expense)
                        {
                            code.ProductID = -1;
                            code.LevyID = -1;
                            code.PaymentTypeID = -1;
                            code.ExpenseTypeID = typeID;
                        }
                        codes.Add(code);
                    }

                    // The whole list goes to the server in one call, passed by ref.
                    SdlDB.DBServer.SaveAllGLCodes(ref codes);

                    // The venue is reloaded and only fields whose boxes are visible are
                    // overwritten, so hidden settings keep their stored values.
                    SdlVenueInfo vi = SdlDB.DBServer.GetActiveVenue();
                    if (DebtorAccountTextBox.Visible) vi.PastelDebtorControlAccount = DebtorAccountTextBox.Text;
                    if (textBoxDepositCode.Visible) vi.PastelDepositCode = textBoxDepositCode.Text;
                    if (textBoxDepositDesc.Visible) vi.PastelDepositDescription = textBoxDepositDesc.Text;
                    if (GuestAccountTextBox.Visible) vi.PastelGuestControlAccount = GuestAccountTextBox.Text;

                    SdlDB.DBServer.SaveVenueInfo(ref vi);

                    Cursor.Current = saveCursor;
                    wait.kill();

                    doCheckBoxes(false, pUncheckPayCheckBox, pUncheckExpCheckBox, pUncheckAccCheckBox, pUncheckOtherCheckBox, pUncheckcheckBoxPurchases);
                    
                    return true;
                }
                catch (Exception Exp)
                {
                    // The wait dialog is closed and the error logged before being rethrown
                    // wrapped, so callers see "Error saving GL Codes" with the cause inside.
                    wait.kill();
                    SdlDB.WriteLog(Exp, SdlDB.LogType.ERROR);
                    throw new Exception("Error saving GL Codes", Exp);
                }
            }
            else
            {
                // Restores the user's boxes even when there is nothing to save.
                doCheckBoxes(false, pUncheckPayCheckBox, pUncheckExpCheckBox, pUncheckAccCheckBox, pUncheckOtherCheckBox, pUncheckcheckBoxPurchases);

                return false;
            }
        }

        /// <summary>
        /// Sets each box whose flag is true to pChecked and leaves the others alone. okClicked
        /// passes false with the flags of the boxes that were cleared before it ticked them all.
        /// </summary>
        private void doCheckBoxes(bool pChecked, bool pUncheckPayCheckBox, bool pUncheckExpCheckBox, bool pUncheckAccCheckBox, bool pUncheckOtherCheckBox, bool pUncheckcheckBoxPurchases)
        {
            if (pUncheckPayCheckBox) PayCheckBox.Checked = pChecked;
            if (pUncheckExpCheckBox) ExpCheckBox.Checked = pChecked;
            if (pUncheckAccCheckBox) AccCheckBox.Checked = pChecked;
            if (pUncheckOtherCheckBox) OtherCheckBox.Checked = pChecked;
            if (pUncheckcheckBoxPurchases) checkBoxPurchases.Checked = pChecked;
        }

        /// <summary>
        /// Returns false at the first row that has Generate Reversal on and an empty or blank
        /// Reverse Account; an empty grid passes.
        /// </summary>
        private bool checkReversals()
        {
            bool result = true;
            bool generateReversals = false;
            string reverseCode = "";

            if (CodesDataGrid.Rows.Count > 0)
            {
                for (int i = 0; i < CodesDataGrid.Rows.Count; i++)
                {
                    // Convert.ToBoolean accepts both the stored "True"/"False" text and a bool set
                    // by the toggle handler.
                    generateReversals = Convert.ToBoolean(CodesDataGrid.Rows[i].Cells[GenerateReversal.DisplayIndex].Value);
                    reverseCode = Convert.ToString(CodesDataGrid.Rows[i].Cells[ReverseAccount.DisplayIndex].Value);

                    if (generateReversals && reverseCode.Trim() == "")
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Copies the six editable columns from one selected row to every other selected row; with
        /// one or no selected rows nothing happens. The source is the row at the last position of
        /// SelectedRows.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            if (CodesDataGrid.SelectedRows.Count > 1)
            {
                DataGridViewRow copyRow = CodesDataGrid.SelectedRows[CodesDataGrid.SelectedRows.Count - 1];

                foreach (DataGridViewRow row in CodesDataGrid.SelectedRows)
                {
                    // The source row is skipped so it is not copied onto itself.
                    if (copyRow == row) continue;


                    row.Cells[GLAccountCode.DisplayIndex].Value = copyRow.Cells[GLAccountCode.DisplayIndex].Value;
                    row.Cells[GLAccountDescription.DisplayIndex].Value = copyRow.Cells[GLAccountDescription.DisplayIndex].Value;
                    row.Cells[AccountingSystem.DisplayIndex].Value = copyRow.Cells[AccountingSystem.DisplayIndex].Value;
                    row.Cells[EnforcedAccount.DisplayIndex].Value = copyRow.Cells[EnforcedAccount.DisplayIndex].Value;
                    row.Cells[GenerateReversal.DisplayIndex].Value = copyRow.Cells[GenerateReversal.DisplayIndex].Value;
                    row.Cells[ReverseAccount.DisplayIndex].Value = copyRow.Cells[ReverseAccount.DisplayIndex].Value;
                }
            }
        }

        /// <summary>
        /// Stores the current row for Copy Down and acts as the toggle of the read-only Generate
        /// Reversal column: moving into that column flips the cell. "True" becomes false and makes
        /// Reverse Account editable; "False" becomes true and makes it read-only; a DBNull value
        /// becomes false and editable.
        /// </summary>
        private void CodesDataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridView sender_grid = (DataGridView)sender;

            // The handler can fire with no current cell, for example while the grid is cleared and
            // refilled.
            if (sender_grid == null || sender_grid.CurrentCell == null) return;

            int rowNo = sender_grid.CurrentCell.RowIndex;

            mCurrentRowNumber = rowNo;

            // Only the Generate Reversal column is toggled; other columns just update
            // mCurrentRowNumber.
            if (sender_grid.CurrentCell.ColumnIndex != GenerateReversal.DisplayIndex) return;

            if (CodesDataGrid.Rows[rowNo].Cells[GenerateReversal.DisplayIndex] == null || CodesDataGrid.Rows[rowNo].Cells[GenerateReversal.DisplayIndex].Value == DBNull.Value)
            {
                CodesDataGrid.Rows[rowNo].Cells[GenerateReversal.DisplayIndex].Value = false;
                CodesDataGrid.Rows[rowNo].Cells[ReverseAccount.DisplayIndex].ReadOnly = false;
            }
            else
                if (CodesDataGrid.Rows[rowNo].Cells[GenerateReversal.DisplayIndex].Value.ToString().Trim() == "True")
                {
                    CodesDataGrid.Rows[rowNo].Cells[GenerateReversal.DisplayIndex].Value = false;
                    CodesDataGrid.Rows[rowNo].Cells[ReverseAccount.DisplayIndex].ReadOnly = false;
                }
                else
                    if (CodesDataGrid.Rows[rowNo].Cells[GenerateReversal.DisplayIndex].Value.ToString().Trim() == "False")
                    {
                        CodesDataGrid.Rows[rowNo].Cells[GenerateReversal.DisplayIndex].Value = true;
                        CodesDataGrid.Rows[rowNo].Cells[ReverseAccount.DisplayIndex].ReadOnly = true;
                    }
        }

        /// <summary>
        /// For every row in mRows whose Enforced Account cell (index 4) is DBNull, sets the
        /// Generate Reversal cell (index 5) to false.
        /// </summary>
        private void checkValues()
        {
            if (mRows.Length > 0)
            {
                foreach (DataGridViewRow row in mRows)
                {
                    if (row.Cells[4].Value == DBNull.Value)
                    {
                        row.Cells[5].Value = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the checks across rows before saving: when the venue posts summaries the guest
        /// account must be filled, then checkCodes validates every row behind a wait dialog.
        /// Returns false with no rows, with a missing guest account, or when any row has an error,
        /// showing a message in the last two cases.
        /// </summary>
        private bool checkGroupValues()
        {
            string errorText = "";
            //check for Guest Control Account
            if (mActiveVenue.PostSummary)
            {
                if (string.IsNullOrEmpty(GuestAccountTextBox.Text))
                {
                    errorText = "Please fill in the Guest Account #.";
                    MessageBox.Show(this, errorText, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    GuestAccountTextBox.Focus();
                    return false;
                }
            }
            //check for empty codes and duplicates

            if (CodesDataGrid.Rows.Count > 0)
            {
                SulWaitDiag wait = new SulWaitDiag("Checking Values...", "Accounting");

                try
                {
                    // checkCodes updates the wait dialog's label as it moves through its stages.
                    bool result = checkCodes(wait);
                    wait.kill();
                    if (!result)
                        MessageBox.Show(this, "Please correct the items with errors.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return result;
                }
                catch (Exception Exp)
                {
                    wait.kill();
                    SdlDB.WriteLog(Exp, SdlDB.LogType.ERROR);
                    // Errors are logged and rethrown wrapped with the same text used for save
                    // errors.
                    throw new Exception("Error saving GL Codes", Exp);
                }
                finally { if (wait != null && !wait.IsDisposed) wait.kill(); }
            }

            return false;
        }

        /// <summary>
        /// Validates the grid in stages, each marking failing rows with ErrorText and returning
        /// false before the next stage if anything failed: blank codes or descriptions; for Xero,
        /// length limits and clashes with the deposit account; rules between pairs of rows; and
        /// consistency of rows that share a code. Exceptions are logged and rethrown wrapped.
        /// </summary>
        private bool checkCodes(SulWaitDiag pWait = null)
        {
            try
            {
                bool errorFound = false;
                string errorText = string.Empty;
                object[] inner_vals = null;
                if (pWait != null) pWait.changeLabel("Checking for empty values");

                // Old marks are cleared first; a row missing both code and description ends with
                // the description message, because it is written last.
                foreach (DataGridViewRow row in CodesDataGrid.Rows)
                {
                    row.ErrorText = string.Empty;

                    if (row.Cells[1] == null || row.Cells[1].Value == null || row.Cells[1].Value == DBNull.Value || string.IsNullOrEmpty(row.Cells[1].Value.ToString()) ||
                        string.IsNullOrEmpty(row.Cells[1].Value.ToString().Trim()))
                    {
                        errorFound = true;
                        errorText = "All the products must have a GL Account Code specified.";
                        row.ErrorText = errorText;
                    }

                    if (row.Cells[2] == null || row.Cells[2].Value == null || row.Cells[2].Value == DBNull.Value || string.IsNullOrEmpty(row.Cells[2].Value.ToString()) ||
                        string.IsNullOrEmpty(row.Cells[2].Value.ToString().Trim()))
                    {
                        errorFound = true;
                        errorText = "All the products must have a GL Account Description specified.";
                        row.ErrorText = errorText;
                    }
                }

                // From here on every code and description is non-blank, which the ToString calls
                // below depend on.
                if (errorFound) return false;

                if (mActiveVenue.AccountingSystem == (int)SulAccounting.Accounting.Xero)
                {
                    foreach (DataGridViewRow row in CodesDataGrid.Rows)
                    {
                        row.ErrorText = string.Empty;
                        // Only rows whose FilterTag cell has a value are checked.
                        if (row.Cells[FilterTag.DisplayIndex] != null && row.Cells[FilterTag.DisplayIndex].Value != null)
                        {
                            // Codes up to 10 characters pass. Longer codes pass up to 20
                            // characters only when the FilterTag cell equals RowFilter.Payment;
                            // otherwise the row is marked and its deposit comparison is skipped.
                            // Example: a 12-character code passes on such a row and fails on any
                            // other.
                            if (row.Cells[GLAccountCode.DisplayIndex].Value.ToString().Trim().Length > 10)
                            {
                                if ((int)row.Cells[FilterTag.DisplayIndex].Value == (int)RowFilter.Payment)
                                {
                                    if (row.Cells[GLAccountCode.DisplayIndex].Value.ToString().Trim().Length > 20)
                                    {
                                        errorFound = true;
                                        errorText = "Payments GL Account codes may not exceed 20 characters.";
                                        row.ErrorText = errorText;
                                    }
                                }
                                else
                                {
                                    errorFound = true;
                                    errorText = "GL Account codes may not exceed 10 characters.";
                                    row.ErrorText = errorText;
                                    continue;
                                }
                            }

                            // A row clashes when its code or description equals the deposit code
                            // or description text, in any of the four pairings; the message gets a
                            // prefix naming the kind of row.
                            if (row.Cells[GLAccountCode.DisplayIndex].Value.ToString() == textBoxDepositCode.Text || row.Cells[GLAccountCode.DisplayIndex].Value.ToString() == textBoxDepositDesc.Text ||
                                row.Cells[GLAccountDescription.DisplayIndex].Value.ToString() == textBoxDepositCode.Text || row.Cells[GLAccountDescription.DisplayIndex].Value.ToString() == textBoxDepositDesc.Text)
                            {
                                errorText = "";
                                // The prefix is Payments, Commissions Paid, Gratuities or Refund,
                                // chosen from the FilterTag and Tag cells; other rows get no
                                // prefix.
                                if ((int)row.Cells[FilterTag.DisplayIndex].Value == (int)RowFilter.Payment)
                                    errorText += "Payments";
                                else if ((int)row.Cells[FilterTag.DisplayIndex].Value == (int)RowFilter.Expense)
                                {
                                    if (row.Cells[Tag.DisplayIndex] != null && row.Cells[Tag.DisplayIndex].Value != null)
                                    {
                                        switch ((int)row.Cells[Tag.DisplayIndex].Value)
                                        {
                                            case (int)SdlExpenseType.ExpenseTypeEnum.COMMISSION:
                                                errorText += "Commissions Paid";
                                                break;
                                            case (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY:
                                            case (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY_1:
                                            case (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY_2:
                                                errorText += "Gratuities";
                                                break;
                                            default:
                                                if (SdlCache.IsRefund((int)row.Cells[Tag.DisplayIndex].Value))
                                                    errorText += "Refund";
                                                break;
                                        }
                                    }
                                }

                                // Only the first matching pairing is reported for a row.
                                if (row.Cells[GLAccountCode.DisplayIndex].Value.ToString() == textBoxDepositCode.Text)
                                {
                                    errorFound = true;
                                    errorText += " GL Account codes may not match Deposit account code.";
                                    row.ErrorText = errorText;
                                }
                                else if (row.Cells[GLAccountCode.DisplayIndex].Value.ToString() == textBoxDepositDesc.Text)
                                {
                                    errorFound = true;
                                    errorText += " GL Account codes may not match Deposit account description.";
                                    row.ErrorText = errorText;
                                }
                                else if (row.Cells[GLAccountDescription.DisplayIndex].Value.ToString() == textBoxDepositCode.Text)
                                {
                                    errorFound = true;
                                    errorText += " GL Account descriptions may not match Deposit account code.";
                                    row.ErrorText = errorText;
                                }
                                else if (row.Cells[GLAccountDescription.DisplayIndex].Value.ToString() == textBoxDepositDesc.Text)
                                {
                                    errorFound = true;
                                    errorText += " GL Account descriptions may not match Deposit account description.";
                                    row.ErrorText = errorText;
                                }
                            }
                        }
                    }

                    if (errorFound) return false;
                }

                if (pWait != null) pWait.changeLabel("Checking unique values");

                // Every row i is compared with each later row j, so each pair is seen once. Pairs
                // with different codes matter only for Xero, where they must also have different
                // descriptions; pairs with the same code are tested against the rules in the else
                // branch.
                for (int i = 0; i < CodesDataGrid.Rows.Count - 1; i++)
                {
                    DataGridViewRow outer_row = CodesDataGrid.Rows[i];
                    object[] outer_vals = getVals(CodesDataGrid.Rows[i].Cells);
                    
                    for (int j = i + 1; j < CodesDataGrid.Rows.Count; j++)
                    {
                        DataGridViewRow inner_row = CodesDataGrid.Rows[j];
                        // A blank code on the later row counts as different, so it never triggers
                        // the same-code rules.
                        if (inner_row.Cells[1] == null || inner_row.Cells[1].Value == DBNull.Value || string.IsNullOrEmpty(inner_row.Cells[1].Value.ToString().Trim()) ||
                            outer_vals[1].ToString().Trim() != inner_row.Cells[1].Value.ToString().Trim())
                        {
                            if (mActiveVenue.AccountingSystem == (int)SulAccounting.Accounting.Xero)
                            {
                                // A later row without a description is not compared.
                                if (inner_row.Cells[2] == null || inner_row.Cells[2].Value == DBNull.Value || string.IsNullOrEmpty(inner_row.Cells[2].Value.ToString().Trim()))
                                    continue;

                                if (outer_vals[2].ToString().Trim() == inner_row.Cells[2].Value.ToString().Trim())
                                {
                                    errorFound = true;
                                    errorText = "Accounts with different GL Account Codes must have a unique GL Account Description!";
                                    outer_row.ErrorText = errorText;
                                    inner_row.ErrorText = errorText;
                                }
                            }
                        }
                        else
                        {
                            // The first four same-code rules form an else-if chain, so a pair gets
                            // at most one of their messages; the expense and payment rules after
                            // the chain run separately and can overwrite it. The first rule marks
                            // a pair whose outer GL type value equals RowFilter.Accom while the
                            // later row's does not, and whose names differ.
                            if (outer_vals[9].ToString() == ((int)RowFilter.Accom).ToString() && inner_row.Cells[9].Value.ToString() != ((int)RowFilter.Accom).ToString() &&
                                outer_vals[0].ToString().Trim() != inner_row.Cells[0].Value.ToString().Trim())
                            {
                                errorFound = true;
                                errorText = "Accommodation must have a unique GL Account Code!";
                                outer_row.ErrorText = errorText;
                                inner_row.ErrorText = errorText;
                            }
                            else if (outer_vals[7].ToString() == ((int)RowFilter.Expense).ToString() && outer_vals[8].ToString() == ((int)SdlGLCode.GLType.OTHER_SALES).ToString() &&
                                outer_vals[0].ToString().Trim() != inner_row.Cells[0].Value.ToString().Trim())
                            {
                                errorFound = true;
                                errorText = outer_vals[0] + " must have a unique GL Account Code!";
                                outer_row.ErrorText = errorText;
                                inner_row.ErrorText = errorText;
                            }
                            else if (Convert.ToInt32(outer_vals[8]) != Convert.ToInt32(inner_row.Cells[8].Value) &&
                                     Convert.ToInt32(outer_vals[8]) == (int)SdlExpenseType.ExpenseTypeEnum.COMMISSION && Convert.ToInt32(outer_vals[7]) == (int)RowFilter.Expense)
                            {
                                errorFound = true;
                                errorText = "Commission Paid GL Account Value must be unique. Please correct.";
                                inner_row.ErrorText = errorText;
                            }
                            else if ((outer_vals[9].ToString() == ((int)SdlGLCode.GLType.PURCHASE).ToString() && inner_row.Cells[9].Value.ToString() == ((int)SdlGLCode.GLType.OTHER_SALES).ToString()) ||
                                     (outer_vals[9].ToString() == ((int)SdlGLCode.GLType.OTHER_SALES).ToString() && inner_row.Cells[9].Value.ToString() == ((int)SdlGLCode.GLType.PURCHASE).ToString()))
                            {
                                errorFound = true;
                                errorText = "The purchase GL Account Values may not be the same as the Other Sales GL Account Values. Please correct.";
                                outer_row.ErrorText = errorText;
                                inner_row.ErrorText = errorText;
                            }

                            // When the outer row is an expense: the REVERSAL item may not share a
                            // code with any row that is not REVERSAL, and refund or gratuity items
                            // may not share one with rows outside that set. The two refund and
                            // gratuity branches cover both orders of the pair.
                            if (Convert.ToInt32(outer_vals[7]) == (int)RowFilter.Expense)
                            {
                                if ((Convert.ToInt32(outer_vals[8]) == (int)SdlExpenseType.ExpenseTypeEnum.REVERSAL &&
                                     Convert.ToInt32(inner_row.Cells[8].Value) != (int)SdlExpenseType.ExpenseTypeEnum.REVERSAL) ||
                                    (Convert.ToInt32(outer_vals[8]) != (int)SdlExpenseType.ExpenseTypeEnum.REVERSAL &&
                                     Convert.ToInt32(inner_row.Cells[8].Value) == (int)SdlExpenseType.ExpenseTypeEnum.REVERSAL))
                                {
                                    errorFound = true;
                                    errorText = "Credit notes must have a unique GL Account Code!";
                                    outer_row.ErrorText = errorText;
                                    inner_row.ErrorText = errorText;
                                }
                                if ((SdlCache.IsRefund(Convert.ToInt32(inner_row.Cells[8].Value)) ||
                                     Convert.ToInt32(inner_row.Cells[8].Value) == (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY ||
                                     Convert.ToInt32(inner_row.Cells[8].Value) == (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY_1 ||
                                     Convert.ToInt32(inner_row.Cells[8].Value) == (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY_2) &&
                                    (!SdlCache.IsRefund(Convert.ToInt32(outer_vals[8])) &&
                                      Convert.ToInt32(outer_vals[8]) != (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY &&
                                      Convert.ToInt32(outer_vals[8]) != (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY_1 &&
                                      Convert.ToInt32(outer_vals[8]) != (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY_2))
                                {
                                    errorFound = true;
                                    errorText = "Refunds and gratuities must have a unique GL Account Code!";
                                    outer_row.ErrorText = errorText;
                                    inner_row.ErrorText = errorText;
                                }
                                else if ((SdlCache.IsRefund(Convert.ToInt32(outer_vals[8])) ||
                                          Convert.ToInt32(outer_vals[8]) == (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY ||
                                          Convert.ToInt32(outer_vals[8]) == (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY_1 ||
                                          Convert.ToInt32(outer_vals[8]) == (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY_2) &&
                                         (!SdlCache.IsRefund(Convert.ToInt32(inner_row.Cells[8].Value)) &&
                                           Convert.ToInt32(inner_row.Cells[8].Value) != (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY &&
                                           Convert.ToInt32(inner_row.Cells[8].Value) != (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY_1 &&
                                           Convert.ToInt32(inner_row.Cells[8].Value) != (int)SdlExpenseType.ExpenseTypeEnum.GRATUITY_2))
                                {
                                    errorFound = true;
                                    errorText = "Refunds and gratuities must have a unique GL Account Code!";
                                    outer_row.ErrorText = errorText;
                                    inner_row.ErrorText = errorText;
                                }
                            }
                            else if (Convert.ToInt32(outer_vals[7]) == (int)RowFilter.Payment)
                            {
                                if ((Convert.ToInt32(outer_vals[8]) == (int)SdlPaymentType.PaymentTypeEnum.CASHOUT &&
                                     Convert.ToInt32(inner_row.Cells[8].Value) != (int)SdlPaymentType.PaymentTypeEnum.CASHOUT) ||
                                    (Convert.ToInt32(outer_vals[8]) != (int)SdlPaymentType.PaymentTypeEnum.CASHOUT &&
                                     Convert.ToInt32(inner_row.Cells[8].Value) == (int)SdlPaymentType.PaymentTypeEnum.CASHOUT))
                                {
                                    errorFound = true;
                                    errorText = "Payouts must have a unique GL Account Code!";
                                    outer_row.ErrorText = errorText;
                                    inner_row.ErrorText = errorText;
                                }
                            }
                        }
                    }
                }

                if (errorFound) return false;

                #region Check Duplicate GLAccountCodes

                // Rows that share a code must agree on description, Enforced Account, Generate
                // Reversal, Reverse Account and group; each pair gets the first rule it breaks.
                // The outer loop stops at the outer row after the first one that produced an
                // error, once that row has been compared with all later rows.
                int TaxIDNo = 0;
                string code = "";

                for (int i = 0; i < CodesDataGrid.Rows.Count - 1; i++)
                {
                    if (errorFound) break;
                    if (pWait != null) pWait.changeLabel("Checking Row " + (i + 1) + " of " + CodesDataGrid.Rows.Count);
                    DataGridViewRow outer_row = CodesDataGrid.Rows[i];
                    inner_vals = getVals(outer_row.Cells);
                    // TaxIDNumber is looked up for every scanned outer row, which may involve a
                    // server call for product and levy rows.
                    TaxIDNo = TaxIDNumber(Convert.ToInt32(inner_vals[7]), Convert.ToInt32(inner_vals[8]));

                    // An outer row whose code equals the last scanned code is skipped, because the
                    // earlier row was already compared with every later row. Example: rows 3 and 4
                    // both "4000": row 4 is not scanned again.
                    if (code == inner_vals[1].ToString().Trim()) continue;

                    code = inner_vals[1].ToString().Trim();

                    for (int j = i + 1; j < CodesDataGrid.Rows.Count; j++)
                    {
                        DataGridViewRow inner_row = CodesDataGrid.Rows[j];

                        // Later rows with a blank code are ignored.
                        if (inner_row.Cells[1].Value == DBNull.Value || string.IsNullOrEmpty(inner_row.Cells[1].Value.ToString().Trim()))
                            continue;

                        if (code != inner_row.Cells[1].Value.ToString().Trim())
                            continue;

                        else if (inner_vals[2].ToString().Trim() != inner_row.Cells[2].Value.ToString().Trim())
                        {
                            errorFound = true;
                            errorText = "GL Account Codes with the same value must all have the same description. Please correct.";
                            outer_row.ErrorText = errorText;
                            inner_row.ErrorText = errorText;
                        }
                        else if (inner_vals[4].ToString().Trim() != inner_row.Cells[4].Value.ToString().Trim())
                        {
                            errorFound = true;
                            errorText = "GL Account Codes with the same value must all have the same Enforced Account setting. Please correct.";
                            outer_row.ErrorText = errorText;
                            inner_row.ErrorText = errorText;
                        }
                        else if (Convert.ToBoolean(inner_vals[5]) != Convert.ToBoolean(inner_row.Cells[5].Value))
                        {
                            errorFound = true;
                            errorText = "When the Generate Reversal is set, then all GL Account Codes with the same value must also have the Generate Reversal set. Please correct.";
                            outer_row.ErrorText = errorText;
                            inner_row.ErrorText = errorText;
                        }
                        else if (inner_vals[6].ToString().Trim() != inner_row.Cells[6].Value.ToString().Trim())
                        {
                            errorFound = true;
                            errorText = "When the Reverse Account contains a value, then all GL Account Codes with the same value must also have the Reverse Account set to the same value. Please correct.";
                            outer_row.ErrorText = errorText;
                            inner_row.ErrorText = errorText;
                        }
                        else if (Convert.ToInt32(inner_vals[7]) != Convert.ToInt32(inner_row.Cells[7].Value))
                        {
                            errorFound = true;
                            errorText = "GL Account Codes with the same value must also be part of the same group. E.g. An Expense type and a Payment type may not have the same GL Account Value. Please correct.";
                            outer_row.ErrorText = errorText;
                            inner_row.ErrorText = errorText;
                        }
                    }
                }

                return !errorFound;

                #endregion
            }
            catch (Exception Exp)
            {
                SdlDB.WriteLog(Exp, SdlDB.LogType.ERROR);
                throw new Exception("Error checking GL Codes", Exp);
            }
        }

        /// <summary>
        /// Copies the cell values into a plain array so a row's values can be compared by slot
        /// index.
        /// </summary>
        private object[] getVals(DataGridViewCellCollection pCells)
        {
            object[] vals = new object[pCells.Count];
            for (int i = 0; i < vals.Length; i++)
                vals[i] = pCells[i].Value;
            return vals;
        }

        /// <summary>
        /// Tax ID for an item by group: the product type's tax for Accom, the first tax of the levy
        /// for Other, the expense type's tax for Expense; -1 for Payment, unknown groups or a levy
        /// without taxes.
        /// </summary>
        private int TaxIDNumber(int type, int typeID)
        {
            int result = -1;

            if (type == (int)RowFilter.Accom)
                result = SdlDB.DBServer.GetProductTypeTaxIDNumber(typeID);
            else
                if (type == (int)RowFilter.Other)
                {
                    List<TaxInfo> taxes = SdlDB.DBServer.GetLevyTaxInfos(typeID);
                    if (taxes != null && taxes.Count > 0)
                    {
                        result = taxes[0].mTaxID;
                    }
                }
                else
                    if (type == (int)RowFilter.Expense)
                        result = SdlCache.GetExpenseType(typeID).TaxID;

            return result;
        }

        /// <summary>
        /// Whether an item is taxable by group. For Other it is true whenever GetLevyTaxInfos
        /// returns a list, even an empty one; Payment and unknown groups give false.
        /// </summary>
        private bool isTaxable(int type, int typeID)
        {
            bool result = false;

            if (type == (int)RowFilter.Accom)
            {
                result = SdlCache.GetProduct(typeID).IsTaxable;
            }
            else
                if (type == (int)RowFilter.Other)
                {
                    List<TaxInfo> taxes = SdlDB.DBServer.GetLevyTaxInfos(typeID);
                    result = taxes != null;
                }
                else
                    if (type == (int)RowFilter.Payment)
                        result = false;
                    else
                        if (type == (int)RowFilter.Expense)
                            result = SdlCache.GetExpenseType(typeID).IsTaxable;

            return result;
        }

        /// <summary>
        /// Filter handler for payments. getRows() collects the rows of the groups still ticked; if
        /// this box was just cleared, its rows are first stored into mRows so their edits survive,
        /// otherwise its rows are added back from mRows. The grid is then rebuilt in doSort order.
        /// </summary>
        private void PayExpCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = getRows();

            if (!PayCheckBox.Checked)
                updateRowsList((int)RowFilter.Payment);
            else
                getRows(ref rows, (int)RowFilter.Payment, true);

            rows = doSort(rows);
            updateDataGridView(rows);
        }

        /// <summary>
        /// Same pattern as the payment box, for the Expense group.
        /// </summary>
        private void ExpCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = getRows();

            if (!ExpCheckBox.Checked)
            {
                updateRowsList((int)RowFilter.Expense);
            }
            else
                getRows(ref rows, (int)RowFilter.Expense, true);

            rows = doSort(rows);
            updateDataGridView(rows);
        }

        /// <summary>
        /// Same pattern, for the Other group.
        /// </summary>
        private void OtherCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = getRows();

            if (!OtherCheckBox.Checked)
            {
                updateRowsList((int)RowFilter.Other);
            }
            else
                getRows(ref rows, (int)RowFilter.Other, true);

            rows = doSort(rows);
            updateDataGridView(rows);
        }

        /// <summary>
        /// Same pattern, for the Accom group.
        /// </summary>
        private void AccCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = getRows();

            if (!AccCheckBox.Checked)
                updateRowsList((int)RowFilter.Accom);
            else
                getRows(ref rows, (int)RowFilter.Accom, true);

            rows = doSort(rows);
            updateDataGridView(rows);
        }

        /// <summary>
        /// Same pattern, for the Purchases group.
        /// </summary>
        private void checkBoxPurchases_CheckedChanged(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = getRows();

            if (!checkBoxPurchases.Checked)
            {
                updateRowsList((int)RowFilter.Purchases);
            }
            else
                getRows(ref rows, (int)RowFilter.Purchases, true);

            rows = doSort(rows);
            updateDataGridView(rows);
        }

        /// <summary>
        /// Orders rows into blocks by comparing the FilterTag cell (written from the GL type by
        /// loadCodes) and the SdlBaseSemperWCFGLType cell (written from the group) with RowFilter
        /// numbers: FilterTag Accom; FilterTag Other with group Accom; FilterTag Purchases;
        /// FilterTag Other with group Other; FilterTag Payment; FilterTag Expense. A row matching
        /// none of these blocks is left out of the result.
        /// </summary>
        private List<DataGridViewRow> doSort(List<DataGridViewRow> pRows)
        {
            List<DataGridViewRow> returnRows = new List<DataGridViewRow>();

            returnRows.AddRange(pRows.Where(R => (int)R.Cells[FilterTag.DisplayIndex].Value == (int)RowFilter.Accom).ToList());
            returnRows.AddRange(pRows.Where(R => (int)R.Cells[FilterTag.DisplayIndex].Value == (int)RowFilter.Other && (int)R.Cells[SdlBaseSemperWCFGLType.DisplayIndex].Value == (int)RowFilter.Accom).ToList());
            returnRows.AddRange(pRows.Where(R => (int)R.Cells[FilterTag.DisplayIndex].Value == (int)RowFilter.Purchases).ToList());
            returnRows.AddRange(pRows.Where(R => (int)R.Cells[FilterTag.DisplayIndex].Value == (int)RowFilter.Other && (int)R.Cells[SdlBaseSemperWCFGLType.DisplayIndex].Value == (int)RowFilter.Other).ToList());
            returnRows.AddRange(pRows.Where(R => (int)R.Cells[FilterTag.DisplayIndex].Value == (int)RowFilter.Payment).ToList());
            returnRows.AddRange(pRows.Where(R => (int)R.Cells[FilterTag.DisplayIndex].Value == (int)RowFilter.Expense).ToList());

            return returnRows;
        }

        /// <summary>
        /// Clears the grid and re-adds each row's values in the given order through fillGrid,
        /// carrying over any ErrorText so validation marks stay visible. The grid gets new rows,
        /// not the passed-in objects.
        /// </summary>
        private void updateDataGridView(List<DataGridViewRow> pRows)
        {
            CodesDataGrid.Rows.Clear();
            for (int i = 0; i < pRows.Count; i++)
            {
                try
                {
                    object[] items = new object[pRows[i].Cells.Count];
                    for (int j = 0; j < pRows[i].Cells.Count; j++) items[j] = pRows[i].Cells[j].Value;
                    fillGrid(items);
                    if (!string.IsNullOrEmpty(pRows[i].ErrorText)) CodesDataGrid.Rows[CodesDataGrid.Rows.Count - 1].ErrorText = pRows[i].ErrorText;
                }
                catch (Exception) { throw; }
            }
        }

        /// <summary>
        /// Stores the grid rows of one group into mRows before that group disappears from the grid:
        /// a stored row with the same Tag is replaced, otherwise the row is appended with
        /// addToArray. The group is matched on the FilterTag cell.
        /// </summary>
        private void updateRowsList(int pFilterTag)
        {
            for (int rowCount = 0; rowCount < CodesDataGrid.Rows.Count; rowCount++)
            {
                int intDataGridViewRowIndex = CodesDataGrid.Rows[rowCount].Index;

                // Rows with a negative Index are skipped.
                if (intDataGridViewRowIndex >= 0)
                {
                    if ((int)CodesDataGrid.Rows[intDataGridViewRowIndex].Cells[FilterTag.DisplayIndex].Value == pFilterTag)
                    {
                        bool found = false;
                        for (int i = 0; i < mRows.Length; i++)
                            try
                            {
                                if ((int)mRows[i].Cells[FilterTag.DisplayIndex].Value == pFilterTag)
                                {
                                    if (mRows[i].Cells[Tag.DisplayIndex].Value == CodesDataGrid.Rows[intDataGridViewRowIndex].Cells[Tag.DisplayIndex].Value)
                                    {
                                        mRows[i] = CodesDataGrid.Rows[intDataGridViewRowIndex];
                                        found = true;
                                        break;
                                    }
                                }
                            }
                            catch (Exception) { }

                        if (!found)
                        {
                            addToArray(CodesDataGrid.Rows[intDataGridViewRowIndex]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects the grid rows of every group whose box is ticked, in the order Accom, Other,
        /// Purchases, Expense, Payment; doSort sets the final order.
        /// </summary>
        private List<DataGridViewRow> getRows()
        {
            List<DataGridViewRow> result = new List<DataGridViewRow>();

            if (AccCheckBox.Checked)
            {
                List<DataGridViewRow> rows = new List<DataGridViewRow>();
                getRows(ref rows, (int)RowFilter.Accom, false);

                result.AddRange(rows);
            }
            if (OtherCheckBox.Checked)
            {
                List<DataGridViewRow> rows = new List<DataGridViewRow>();
                getRows(ref rows, (int)RowFilter.Other, false);

                result.AddRange(rows);
            }
            if (checkBoxPurchases.Checked)
            {
                List<DataGridViewRow> rows = new List<DataGridViewRow>();
                getRows(ref rows, (int)RowFilter.Purchases, false);

                result.AddRange(rows);
            }
            if (ExpCheckBox.Checked)
            {
                List<DataGridViewRow> rows = new List<DataGridViewRow>();
                getRows(ref rows, (int)RowFilter.Expense, false);

                result.AddRange(rows);
            }
            if (PayCheckBox.Checked)
            {
                List<DataGridViewRow> rows = new List<DataGridViewRow>();
                getRows(ref rows, (int)RowFilter.Payment, false);

                result.AddRange(rows);
            }

            return result;
        }

        /// <summary>
        /// Fills pRows with the rows of one group. From mRows, each stored row replaces an entry
        /// with the same Tag or is appended; from the grid, a row is appended only when no entry
        /// with that Tag is present yet. A null list is replaced by a new one.
        /// </summary>
        private void getRows(ref List<DataGridViewRow> pRows, int pFilterTag, bool pFromRowsList)
        {
            if (pRows == null) pRows = new List<DataGridViewRow>();
            if (pFromRowsList)
            {
                for (int j = 0; j < mRows.Length; j++)
                {
                    if ((int)mRows[j].Cells[FilterTag.DisplayIndex].Value == pFilterTag)
                    {
                        bool found = false;
                        if (!SdlCache.ListIsNullOrEmpty<DataGridViewRow>(pRows))
                        {
                            for (int k = 0; k < pRows.Count; k++)
                            {
                                if (pRows[k].Cells[Tag.DisplayIndex].Value == mRows[j].Cells[Tag.DisplayIndex].Value)
                                {
                                    pRows[k] = mRows[j];
                                    found = true;
                                    break;
                                }
                            }
                        }
                        if (!found) pRows.Add(mRows[j]);
                    }
                }
            }
            else
            {
                for (int i = 0; i < CodesDataGrid.Rows.Count; i++)
                {
                    if ((int)CodesDataGrid.Rows[i].Cells[FilterTag.DisplayIndex].Value == pFilterTag)
                        if (SdlCache.ListIsNullOrEmpty<DataGridViewRow>(pRows) || !pRows.Any(R => R.Cells[Tag.DisplayIndex].Value == CodesDataGrid.Rows[i].Cells[Tag.DisplayIndex].Value))
                            pRows.Add(CodesDataGrid.Rows[i]);
                }
            }
        }

        /// <summary>
        /// With pAdd true, re-adds a group's stored rows to the grid; with pAdd false, moves its
        /// grid rows into mRows, matched on the name in column 0, and removes them from the grid.
        /// </summary>
        private void filter(int pFilterTag, bool pAdd)
        {
            if (pAdd)
            {
                for (int i = 0; i < mRows.Length; i++)
                {
                    try
                    {
                        if ((int)mRows[i].Cells[FilterTag.DisplayIndex].Value == pFilterTag)
                        {
                            object[] items = new object[mRows[i].Cells.Count];
                            for (int j = 0; j < mRows[i].Cells.Count; j++) items[j] = mRows[i].Cells[j].Value;
                            fillGrid(items);
                        }
                    }
                    catch (Exception) { throw; }
                }
            }
            else
            {
                for (int i = 0; i < CodesDataGrid.Rows.Count; i++)
                {
                    int index = CodesDataGrid.Rows[i].Index;
                    // After each removal i steps back so the row that moved into the freed index
                    // is not skipped.
                    if (index < 0) { CodesDataGrid.Rows.Remove(CodesDataGrid.Rows[i]); i--; continue; }
                    if (CodesDataGrid.Rows[index].Cells[FilterTag.DisplayIndex].Value != null && (int)CodesDataGrid.Rows[index].Cells[FilterTag.DisplayIndex].Value == pFilterTag)
                    {
                        bool found = false;
                        for (int j = 0; j < mRows.Length; j++)
                        {
                            try
                            {
                                if (mRows[j].Cells[SemperProductCode.DisplayIndex].Value.ToString() == CodesDataGrid.Rows[index].Cells[SemperProductCode.DisplayIndex].Value.ToString())
                                {
                                    mRows[j] = CodesDataGrid.Rows[index];
                                    found = true;
                                    break;
                                }
                            }
                            catch (Exception) { }
                        }

                        if (!found)
                        {
                            addToArray(CodesDataGrid.Rows[index]);
                        }

                        CodesDataGrid.Rows.Remove(CodesDataGrid.Rows[index]);
                        i--;
                    }
                }
                CodesDataGrid.Update();
            }
        }

        /// <summary>
        /// Appends one row by copying mRows into an array one element longer, so each call copies
        /// the whole array.
        /// </summary>
        private void addToArray(DataGridViewRow pDataGridViewRow)
        {
            DataGridViewRow[] row = new DataGridViewRow[mRows.Length];
            mRows.CopyTo(row, 0);
            mRows = new DataGridViewRow[row.Length + 1];
            row.CopyTo(mRows, 0);
            mRows[mRows.Length - 1] = pDataGridViewRow;
        }

        /// <summary>
        /// Closes the form when the active user may not edit GL codes. For venues set to Pastel, an
        /// empty guest account box gets "Guest Control".
        /// </summary>
        private void SolberexGLCodes_Load(object sender, EventArgs e)
        {
            //check if the user may open this window

            if (!SdlCache.ActiveUserMayExecute((int)AppEvent.AppEvents.EDIT_GL_CODES, this)) Close();

            if (mActiveVenue.AccountingSystem == (int)SulAccounting.Accounting.Pastel)
                if (string.IsNullOrEmpty(GuestAccountTextBox.Text))
                    GuestAccountTextBox.Text = "Guest Control";
        }

        /// <summary>
        /// Saves first and stops if that fails. Xero venues then open the Xero dialog; others call
        /// UpdateGLMapping on the server and report the result. In both cases the saved codes are
        /// reloaded and the grid rebuilt, with mRows replaced by loadCodes. Errors close the wait
        /// dialog, are logged as accounting errors and rethrown wrapped.
        /// </summary>
        private void UpdateAccountingButton_Click(object sender, EventArgs e)
        {
            if (!okClicked(false)) return;

            string msg;
            bool success = false;

            SulWaitDiag wait = null;
            try
            {
                if (mActiveVenue.AccountingSystem == (int)SulAccounting.Accounting.Xero)
                {
                    SulXeroInterface xif = new SulXeroInterface(this.Name, false, false);
                    xif.ShowDialog();
                }
                else
                {
                    wait = new SulWaitDiag("Updating Accounting Tables...", "Accounting");

                    if (!SdlDB.DBServer.UpdateGLMapping(SdlCache.ActiveUserID))
                        msg = "An error occured while trying to update the Accounting Tables !";
                    else
                    {
                        msg = "The Accounting Tables were successfully updated !";
                        success = true;
                    }
                    wait.kill();

                    // The icon follows the outcome: error on failure, information on success.
                    MessageBox.Show(this, msg, "Semper", MessageBoxButtons.OK, !success ? MessageBoxIcon.Error : MessageBoxIcon.Information);
                }

                wait = new SulWaitDiag("Loading GL Codes...", "Accounting");

                // Reload order matters: loadCodes reads mGLCodes to pre-fill every row.
                mGLCodes = SdlDB.DBServer.LoadGLCodes();
                mRows = null;
                loadCodes();
                wait.kill();
            }
            catch (Exception Exp)
            {
                if (wait != null) wait.kill();
                SdlDB.WriteLog(Exp, SdlDB.LogType.ACCOUNTING);
                throw new Exception("An error occured while trying to update the Accounting Tables", Exp);
            }
        }

        /// <summary>
        /// Fills rows lacking a code or description with one default used for both: the product
        /// type name for Accom rows, the row name plus " control" for payments (e.g. "Cash" becomes
        /// "Cash control"), and the row name otherwise. Purchase rows that still qualify get the
        /// supplier prefix from textBoxSuppPrefix. New values are added to the combo Items so the
        /// cells accept them. Only rows in the grid change, not hidden groups.
        /// </summary>
        private void InsertCategoriesButton_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in CodesDataGrid.Rows)
            {
                if (row.Cells[1].Value == null || string.IsNullOrEmpty(row.Cells[1].Value.ToString()) ||
                    row.Cells[2].Value == null || string.IsNullOrEmpty(row.Cells[2].Value.ToString()))
                {
                    object temp;

                    if ((int)row.Cells[7].Value == (int)RowFilter.Accom)
                        row.Cells[2].Value = row.Cells[1].Value = temp = SdlCache.GetProductTypeNameFromProductID((int)row.Cells[8].Value);
                    else
                        if ((int)row.Cells[7].Value == (int)RowFilter.Payment)
                            row.Cells[2].Value = row.Cells[1].Value = temp = row.Cells[0].Value + " control";
                        else
                            row.Cells[2].Value = row.Cells[1].Value = temp = row.Cells[0].Value;

                    // The purchase test repeats the one loadCodes used when it created purchase
                    // rows.
                    if ((int)row.Cells[9].Value == (int)SdlGLCode.GLType.PURCHASE)
                    {
                        SdhProduct product = SdlCache.GetProduct((int)row.Cells[8].Value);
                        if (!mActiveVenue.PastelExludeSuppliersGRVs && product.ProductID >= 1000 && (product.Purchased || (product.IsActive && product.CanBePurchased)))
                        {
                            row.Cells[1].Value = textBoxSuppPrefix.Text + row.Cells[1].Value;
                            row.Cells[2].Value = textBoxSuppPrefix.Text + row.Cells[2].Value;
                        }
                    }

                    if (row.Cells[1].Value != null && !GLAccountCode.Items.Contains(row.Cells[1].Value.ToString())) GLAccountCode.Items.Add(row.Cells[1].Value.ToString());
                    if (row.Cells[2].Value != null && !GLAccountDescription.Items.Contains(row.Cells[2].Value.ToString())) GLAccountDescription.Items.Add(row.Cells[2].Value.ToString());
                }
            }
        }

        /// <summary>
        /// Blanks the code, description and reverse account on the rows currently in the grid; rows
        /// of hidden groups held in mRows keep their values.
        /// </summary>
        private void ClearsAllButton_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in CodesDataGrid.Rows)
            {
                row.Cells[1].Value = "";
                row.Cells[2].Value = "";
                row.Cells[6].Value = "";
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The result is ignored; okClicked's own messages tell the user what failed.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            okClicked(true);
        }

        private void buttonSaveClose_Click(object sender, EventArgs e)
        {
            // Closes only after a successful save.
            if (okClicked(true)) Close();
        }

        /// <summary>
        /// Copies the current row's code and description to every later row with the same group
        /// (column 7) and GL type (column 9). When both rows are expenses for different items and
        /// either is the commission expense or has item ID 2, all six editable columns are copied
        /// instead. Errors are logged, not thrown.
        /// </summary>
        private void CopyDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (mCurrentRowNumber >= 0 && mCurrentRowNumber < CodesDataGrid.Rows.Count)
                {
                    DataGridViewRow row = CodesDataGrid.Rows[mCurrentRowNumber];

                    for (int i = 0; i < CodesDataGrid.Rows.Count; i++)
                    {
                        // Only rows below the current one receive values.
                        if (i <= mCurrentRowNumber) continue;
                        if ((int)CodesDataGrid.Rows[i].Cells[7].Value == (int)row.Cells[7].Value &&
                            (int)CodesDataGrid.Rows[i].Cells[9].Value == (int)row.Cells[9].Value)
                        {
                            if (Convert.ToInt32(CodesDataGrid.Rows[i].Cells[7].Value) == (int)RowFilter.Expense &&
                                (int)CodesDataGrid.Rows[i].Cells[8].Value != (int)row.Cells[8].Value &&
                                (Convert.ToInt32(CodesDataGrid.Rows[i].Cells[8].Value) == (int)SdlExpenseType.ExpenseTypeEnum.COMMISSION ||
                                 Convert.ToInt32(row.Cells[8].Value) == (int)SdlExpenseType.ExpenseTypeEnum.COMMISSION ||
                                 Convert.ToInt32(CodesDataGrid.Rows[i].Cells[8].Value) == 2 ||
                                 Convert.ToInt32(row.Cells[8].Value) == 2))
                            {
                                CodesDataGrid.Rows[i].Cells[GLAccountCode.DisplayIndex].Value = row.Cells[GLAccountCode.DisplayIndex].Value;
                                CodesDataGrid.Rows[i].Cells[GLAccountDescription.DisplayIndex].Value = row.Cells[GLAccountDescription.DisplayIndex].Value;
                                CodesDataGrid.Rows[i].Cells[AccountingSystem.DisplayIndex].Value = row.Cells[AccountingSystem.DisplayIndex].Value;
                                CodesDataGrid.Rows[i].Cells[EnforcedAccount.DisplayIndex].Value = row.Cells[EnforcedAccount.DisplayIndex].Value;
                                CodesDataGrid.Rows[i].Cells[GenerateReversal.DisplayIndex].Value = row.Cells[GenerateReversal.DisplayIndex].Value;
                                CodesDataGrid.Rows[i].Cells[ReverseAccount.DisplayIndex].Value = row.Cells[ReverseAccount.DisplayIndex].Value;
                            }
                            else
                            {
                                // Copied as strings so the target cells hold text like the rest of
                                // the grid.
                                CodesDataGrid.Rows[i].Cells[1].Value = row.Cells[1].Value.ToString();
                                CodesDataGrid.Rows[i].Cells[2].Value = row.Cells[2].Value.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception Exp) { SdlDB.WriteLog(Exp, SdlDB.LogType.ERROR); }
        }

        /// <summary>
        /// Opens the Xero dialog, asking it to disconnect when the button currently reads
        /// "Disconnect from Xero", then refreshes the button text and merges the accounts the
        /// dialog returns into the combo lists.
        /// </summary>
        private void buttonConnectXero_Click(object sender, EventArgs e)
        {
            SulXeroInterface xif = new SulXeroInterface(this.Name, buttonConnectXero.Text == "Disconnect from Xero", false);
            xif.ShowDialog();
            List<Account> accts = xif.Accounts;
            UpdateGLMapping(accts);
        }

        /// <summary>
        /// Refreshes the Xero button and window title, then merges pAccounts into the combo lists;
        /// a null list counts as no accounts.
        /// </summary>
        public void UpdateGLMapping(List<Account> pAccounts)
        {
            doButtonConnectXeroText();
            populateCodesComboBox(pAccounts);
        }

        /// <summary>
        /// Button text and window title follow whether SdlCache.XeroOrganisation is set; when it
        /// is, the title also shows the organisation name.
        /// </summary>
        private void doButtonConnectXeroText()
        {
            buttonConnectXero.Text = !string.IsNullOrEmpty(SdlCache.XeroOrganisation) ? "Disconnect from Xero" : "Connect to Xero";
            this.Text = !string.IsNullOrEmpty(SdlCache.XeroOrganisation) ? "GL Account Codes - Connected to Organtisation : " + SdlCache.XeroOrganisation : "GL Account Codes";
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private DataGridView CodesDataGrid;
        private Button CopyButton;
        private CheckBox AccCheckBox;
        private CheckBox OtherCheckBox;
        private CheckBox ExpCheckBox;
        private CheckBox PayCheckBox;
        private Label label1;
        private TextBox GuestAccountTextBox;
        private Label label2;
        private TextBox DebtorAccountTextBox;
        private Button UpdateAccountingButton;
        private Button InsertCategoriesButton;
        private Button ClearsAllButton;
        private Button buttonSaveClose;
        private Button buttonClose;
        private TextBox textBoxDepositDesc;
        private Label labelDepositCode;
        private TextBox textBoxDepositCode;
        private Label labelDepositDesc;
        private Button CopyDownButton;
        private CheckBox checkBoxPurchases;
        private Label labelSuppPrefix;
        private TextBox textBoxSuppPrefix;
        private Button buttonConnectXero;
        /// <summary>
        /// The order in which InitializeComponent adds these columns fixes the cell indexes 0 to 9
        /// that the rest of the form uses by number.
        /// </summary>
        private DataGridViewTextBoxColumn SemperProductCode;
        private DataGridViewComboBoxColumn GLAccountCode;
        private DataGridViewComboBoxColumn GLAccountDescription;
        private DataGridViewTextBoxColumn AccountingSystem;
        private DataGridViewTextBoxColumn EnforcedAccount;
        private DataGridViewCheckBoxColumn GenerateReversal;
        private DataGridViewTextBoxColumn ReverseAccount;
        private DataGridViewTextBoxColumn SdlBaseSemperWCFGLType;
        private DataGridViewTextBoxColumn Tag;
        private DataGridViewTextBoxColumn FilterTag;

        /// <summary>
        /// Disposes the designer components when disposing, then the base form.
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
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and the ten grid columns in their fixed order; the grid allows no
        /// added or deleted rows, so its row count equals the data rows. Generate Reversal is
        /// read-only here, which is why the current-cell handler toggles it, and every filter box
        /// starts ticked with its CheckedChanged handler attached.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexGLCodes));
            this.CodesDataGrid = new DataGridView();
            this.SemperProductCode = new DataGridViewTextBoxColumn();
            this.GLAccountCode = new DataGridViewComboBoxColumn();
            this.GLAccountDescription = new DataGridViewComboBoxColumn();
            this.AccountingSystem = new DataGridViewTextBoxColumn();
            this.EnforcedAccount = new DataGridViewTextBoxColumn();
            this.GenerateReversal = new DataGridViewCheckBoxColumn();
            this.ReverseAccount = new DataGridViewTextBoxColumn();
            this.SdlBaseSemperWCFGLType = new DataGridViewTextBoxColumn();
            this.Tag = new DataGridViewTextBoxColumn();
            this.FilterTag = new DataGridViewTextBoxColumn();
            this.CopyButton = new Button();
            this.AccCheckBox = new CheckBox();
            this.OtherCheckBox = new CheckBox();
            this.PayCheckBox = new CheckBox();
            this.ExpCheckBox = new CheckBox();
            this.label1 = new Label();
            this.GuestAccountTextBox = new TextBox();
            this.label2 = new Label();
            this.DebtorAccountTextBox = new TextBox();
            this.UpdateAccountingButton = new Button();
            this.InsertCategoriesButton = new Button();
            this.ClearsAllButton = new Button();
            this.buttonSaveClose = new Button();
            this.buttonClose = new Button();
            this.textBoxDepositDesc = new TextBox();
            this.labelDepositCode = new Label();
            this.textBoxDepositCode = new TextBox();
            this.labelDepositDesc = new Label();
            this.CopyDownButton = new Button();
            this.checkBoxPurchases = new CheckBox();
            this.labelSuppPrefix = new Label();
            this.textBoxSuppPrefix = new TextBox();
            this.buttonConnectXero = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.CodesDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // CodesDataGrid
            // 
            this.CodesDataGrid.AllowUserToAddRows = false;
            this.CodesDataGrid.AllowUserToDeleteRows = false;
            this.CodesDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CodesDataGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.SemperProductCode,
            this.GLAccountCode,
            this.GLAccountDescription,
            this.AccountingSystem,
            this.EnforcedAccount,
            this.GenerateReversal,
            this.ReverseAccount,
            this.SdlBaseSemperWCFGLType,
            this.Tag,
            this.FilterTag});
            resources.ApplyResources(this.CodesDataGrid, "CodesDataGrid");
            this.CodesDataGrid.Name = "CodesDataGrid";
            // 
            // SemperProductCode
            // 
            resources.ApplyResources(this.SemperProductCode, "SemperProductCode");
            this.SemperProductCode.Name = "SemperProductCode";
            this.SemperProductCode.ReadOnly = true;
            // 
            // GLAccountCode
            // 
            resources.ApplyResources(this.GLAccountCode, "GLAccountCode");
            this.GLAccountCode.Name = "GLAccountCode";
            this.GLAccountCode.Sorted = true;
            this.GLAccountCode.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // GLAccountDescription
            // 
            resources.ApplyResources(this.GLAccountDescription, "GLAccountDescription");
            this.GLAccountDescription.Name = "GLAccountDescription";
            this.GLAccountCode.Sorted = true;
            this.GLAccountCode.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // AccountingSystem
            // 
            resources.ApplyResources(this.AccountingSystem, "AccountingSystem");
            this.AccountingSystem.Name = "AccountingSystem";
            this.AccountingSystem.ReadOnly = true;
            // 
            // EnforcedAccount
            // 
            resources.ApplyResources(this.EnforcedAccount, "EnforcedAccount");
            this.EnforcedAccount.Name = "EnforcedAccount";
            this.EnforcedAccount.ReadOnly = false;
            // 
            // GenerateReversal
            // 
            resources.ApplyResources(this.GenerateReversal, "GenerateReversal");
            this.GenerateReversal.Name = "GenerateReversal";
            this.GenerateReversal.ReadOnly = true;
            // 
            // ReverseAccount
            // 
            resources.ApplyResources(this.ReverseAccount, "ReverseAccount");
            this.ReverseAccount.Name = "ReverseAccount";
            this.ReverseAccount.ReadOnly = true;
            // 
            // SdlBaseSemperWCFGLType
            // 
            resources.ApplyResources(this.SdlBaseSemperWCFGLType, "SdlBaseSemperWCFGLType");
            this.SdlBaseSemperWCFGLType.Name = "SdlBaseSemperWCFGLType";
            this.SdlBaseSemperWCFGLType.ReadOnly = true;
            // 
            // Tag
            // 
            resources.ApplyResources(this.Tag, "Tag");
            this.Tag.Name = "Tag";
            this.Tag.ReadOnly = true;
            // 
            // FilterTag
            // 
            resources.ApplyResources(this.FilterTag, "FilterTag");
            this.FilterTag.Name = "FilterTag";
            this.FilterTag.ReadOnly = true;
            // 
            // CopyButton
            // 
            resources.ApplyResources(this.CopyButton, "CopyButton");
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // AccCheckBox
            // 
            resources.ApplyResources(this.AccCheckBox, "AccCheckBox");
            this.AccCheckBox.Checked = true;
            this.AccCheckBox.CheckState = CheckState.Checked;
            this.AccCheckBox.Name = "AccCheckBox";
            this.AccCheckBox.UseVisualStyleBackColor = true;
            this.AccCheckBox.CheckedChanged += new System.EventHandler(this.AccCheckBox_CheckedChanged);
            // 
            // OtherCheckBox
            // 
            resources.ApplyResources(this.OtherCheckBox, "OtherCheckBox");
            this.OtherCheckBox.Checked = true;
            this.OtherCheckBox.CheckState = CheckState.Checked;
            this.OtherCheckBox.Name = "OtherCheckBox";
            this.OtherCheckBox.UseVisualStyleBackColor = true;
            this.OtherCheckBox.CheckedChanged += new System.EventHandler(this.OtherCheckBox_CheckedChanged);
            // 
            // PayCheckBox
            // 
            resources.ApplyResources(this.PayCheckBox, "PayCheckBox");
            this.PayCheckBox.Checked = true;
            this.PayCheckBox.CheckState = CheckState.Checked;
            this.PayCheckBox.Name = "PayCheckBox";
            this.PayCheckBox.UseVisualStyleBackColor = true;
            this.PayCheckBox.CheckedChanged += new System.EventHandler(this.PayExpCheckBox_CheckedChanged);
            // 
            // ExpCheckBox
            // 
            resources.ApplyResources(this.ExpCheckBox, "ExpCheckBox");
            this.ExpCheckBox.Checked = true;
            this.ExpCheckBox.CheckState = CheckState.Checked;
            this.ExpCheckBox.Name = "ExpCheckBox";
            this.ExpCheckBox.UseVisualStyleBackColor = true;
            this.ExpCheckBox.CheckedChanged += new System.EventHandler(this.ExpCheckBox_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // GuestAccountTextBox
            // 
            resources.ApplyResources(this.GuestAccountTextBox, "GuestAccountTextBox");
            this.GuestAccountTextBox.Name = "GuestAccountTextBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // DebtorAccountTextBox
            // 
            resources.ApplyResources(this.DebtorAccountTextBox, "DebtorAccountTextBox");
            this.DebtorAccountTextBox.Name = "DebtorAccountTextBox";
            // 
            // UpdateAccountingButton
            // 
            resources.ApplyResources(this.UpdateAccountingButton, "UpdateAccountingButton");
            this.UpdateAccountingButton.Name = "UpdateAccountingButton";
            this.UpdateAccountingButton.Click += new System.EventHandler(this.UpdateAccountingButton_Click);
            // 
            // InsertCategoriesButton
            // 
            resources.ApplyResources(this.InsertCategoriesButton, "InsertCategoriesButton");
            this.InsertCategoriesButton.Name = "InsertCategoriesButton";
            this.InsertCategoriesButton.Click += new System.EventHandler(this.InsertCategoriesButton_Click);
            // 
            // ClearsAllButton
            // 
            resources.ApplyResources(this.ClearsAllButton, "ClearsAllButton");
            this.ClearsAllButton.Name = "ClearsAllButton";
            this.ClearsAllButton.Click += new System.EventHandler(this.ClearsAllButton_Click);
            // 
            // buttonSaveClose
            // 
            resources.ApplyResources(this.buttonSaveClose, "buttonSaveClose");
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // textBoxDepositDesc
            // 
            resources.ApplyResources(this.textBoxDepositDesc, "textBoxDepositDesc");
            this.textBoxDepositDesc.Name = "textBoxDepositDesc";
            // 
            // labelDepositCode
            // 
            resources.ApplyResources(this.labelDepositCode, "labelDepositCode");
            this.labelDepositCode.Name = "labelDepositCode";
            // 
            // textBoxDepositCode
            // 
            resources.ApplyResources(this.textBoxDepositCode, "textBoxDepositCode");
            this.textBoxDepositCode.Name = "textBoxDepositCode";
            // 
            // labelDepositDesc
            // 
            resources.ApplyResources(this.labelDepositDesc, "labelDepositDesc");
            this.labelDepositDesc.Name = "labelDepositDesc";
            // 
            // CopyDownButton
            // 
            resources.ApplyResources(this.CopyDownButton, "CopyDownButton");
            this.CopyDownButton.Name = "CopyDownButton";
            this.CopyDownButton.Click += new System.EventHandler(this.CopyDownButton_Click);
            // 
            // checkBoxPurchases
            // 
            resources.ApplyResources(this.checkBoxPurchases, "checkBoxPurchases");
            this.checkBoxPurchases.Checked = true;
            this.checkBoxPurchases.CheckState = CheckState.Checked;
            this.checkBoxPurchases.Name = "checkBoxPurchases";
            this.checkBoxPurchases.UseVisualStyleBackColor = true;
            this.checkBoxPurchases.CheckedChanged += new System.EventHandler(this.checkBoxPurchases_CheckedChanged);
            // 
            // labelSuppPrefix
            // 
            resources.ApplyResources(this.labelSuppPrefix, "labelSuppPrefix");
            this.labelSuppPrefix.Name = "labelSuppPrefix";
            // 
            // textBoxSuppPrefix
            // 
            resources.ApplyResources(this.textBoxSuppPrefix, "textBoxSuppPrefix");
            this.textBoxSuppPrefix.Name = "textBoxSuppPrefix";
            // 
            // buttonConnectXero
            // 
            resources.ApplyResources(this.buttonConnectXero, "buttonConnectXero");
            this.buttonConnectXero.Name = "buttonConnectXero";
            this.buttonConnectXero.Click += new System.EventHandler(this.buttonConnectXero_Click);
            // 
            // SolberexGLCodes
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonConnectXero);
            this.Controls.Add(this.labelSuppPrefix);
            this.Controls.Add(this.textBoxSuppPrefix);
            this.Controls.Add(this.checkBoxPurchases);
            this.Controls.Add(this.CopyDownButton);
            this.Controls.Add(this.textBoxDepositDesc);
            this.Controls.Add(this.labelDepositCode);
            this.Controls.Add(this.textBoxDepositCode);
            this.Controls.Add(this.labelDepositDesc);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.ClearsAllButton);
            this.Controls.Add(this.InsertCategoriesButton);
            this.Controls.Add(this.UpdateAccountingButton);
            this.Controls.Add(this.DebtorAccountTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.GuestAccountTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PayCheckBox);
            this.Controls.Add(this.ExpCheckBox);
            this.Controls.Add(this.OtherCheckBox);
            this.Controls.Add(this.AccCheckBox);
            this.Controls.Add(this.CopyButton);
            this.Controls.Add(this.CodesDataGrid);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexGLCodes";
            this.Load += new System.EventHandler(this.SolberexGLCodes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.CodesDataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
