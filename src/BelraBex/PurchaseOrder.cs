/*
 * Runs a two-step purchase order form. The first step is a header panel for the supplier
 * reference, tax rate, discount, delivery charge, supplier contact and employee. The second is a
 * product grid where quantities and prices are typed in. The constructor raises the mIgnore guard,
 * styles the grid, fills the user and storage-area lists, then either seeds defaults for a new
 * order or loads an existing one before picking which panel to show. Grid edits pass through
 * CellLeave, which keeps units outstanding and line totals in step and then recomputes the order
 * totals from the selected rows. Continue first trims the grid to the selected rows and then
 * saves. Receive Order saves, converts the order into a goods-received record and opens that form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SdlBase;
using SharedUtils;
using static SdlBase.SdlDB;

using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SdlBase.SemperWCF.Interfaces;

using ShInterface;

namespace WelroVex
{
    public partial class PurchaseOrder : FormTemplate
    {
        #region Members

        /// <summary>
        /// Account ID chosen through ChangeSupplierButton_Click; 0 means none yet, and
        /// loadSupplierContacts returns at once for any value of 0 or below.
        /// </summary>
        private int mSupplierID 			    = 0;
        /// <summary>
        /// Reference the order is stored under. doHeaderChecks compares the typed reference with it
        /// and replaces it after a successful rename, and checkSupplierRef puts it back into the
        /// text box when a duplicate is rejected.
        /// </summary>
        private string mOrderNumber 		    = String.Empty;
        /// <summary>
        /// Holds the pCopyPo constructor argument.
        /// </summary>
        private bool mCopyOrder 			    = false;
        /// <summary>
        /// Guard that is true while the form changes the grid or controls itself. CellValidated,
        /// CellLeave, PreviewKeyDown, CellValueChanged and ChangeSupplierButton_Click return
        /// immediately while it is set.
        /// </summary>
        private bool mIgnore 					= false;
        /// <summary>
        /// True when opened for a new order. doHeaderChecks then always runs the
        /// duplicate-reference check, and SaveHeaderBtn_Click loads the full purchasable product
        /// list.
        /// </summary>
        private bool mIsNewOrder 				= false;
        private bool mIsCancelled 				= false;
        private bool mHasChanged 				= false;
        /// <summary>
        /// Holds the pRecievedOrder constructor argument.
        /// </summary>
        private bool mRecievedOrder 			= false;
        /// <summary>
        /// Stock planner lines for a new order. When present, loadProducts pre-fills their ordered
        /// quantities, and SaveHeaderBtn_Click clicks Continue automatically if the list has
        /// entries.
        /// </summary>
        private List<StockPlannerProduct> mStockPlannerProducts = null;

        /// <summary>
        /// Wait dialog shown while saving or converting; it is created just before the save calls
        /// and killed afterwards.
        /// </summary>
        private SulWaitDiag waitDialog 			= null;
        
        #endregion

        #region -- Construction and Destruction --

        /// <summary>
        /// Builds the form for one order. pToDetails opens straight on the product grid instead of
        /// the header, pIsCancelled and pRecievedOrder control which inputs are enabled, and
        /// pStockPlannerProducts is only used together with pIsNewOrder.
        /// </summary>
        public PurchaseOrder(  string      pOrderNumber
                             , bool        pIsNewOrder                 = false
                             , bool        pIsCancelled                = false
                             , bool        pToDetails                  = false
                             , bool        pCopyPo                     = false
                             , bool        pRecievedOrder              = false
                             , List<StockPlannerProduct>    pStockPlannerProducts       = null)
		{
            // Must run first, because every later step reads or writes the designer's controls.
            this.InitializeComponent();
		
			// Stays true until the end of the constructor, so events raised while combos and text
			// boxes are filled are skipped by the guarded handlers.
			this.mIgnore 				= true;
			this.mOrderNumber 			= pOrderNumber;
			this.mIsNewOrder 			= pIsNewOrder;
			this.mIsCancelled 			= pIsCancelled;
            this.mCopyOrder             = pCopyPo;
            this.mRecievedOrder         = pRecievedOrder;
			
			// Column value types and read-only columns are set before any rows exist, so every
			// added row inherits them.
			this.styleDataGridView();
            
            // disableAll writes its argument to every listed control's Enabled flag. A received
            // order passes true; a cancelled order or one opened straight to details passes false,
            // which switches the header inputs, the grid and most buttons off.
            if (pRecievedOrder) this.disableAll(true);
            else if (pIsCancelled | pToDetails) this.disableAll(false);

            // Runs after the disabling step, so an order opened on the details panel that is not
            // cancelled can still be converted even though its editing is off.
            if (pToDetails && !pIsCancelled)  this.RecieveBtn.Enabled = true;           
            
            // Attaches length limits and allowed-character rules to the header text boxes.
            doValidateText();

			this.loadUsers();
            this.loadStorageAreas();

            // New orders get today as the delivery date, the default tax rate, zero discount and
            // delivery charge, both inclusive boxes ticked, and a fresh internal number from the
            // server.
            if (pIsNewOrder)
            {
                this.DeliveryDatePicker.Value           = DateTime.Now;

                // This text is later parsed with Convert.ToDecimal by the totals and price
                // calculations, so it has to stay numeric.
                this.TaxPercTextBox.Text                = SdlCache.GetTaxInfo(SdlCache.GetDefaultTaxID()).mPercentage.ToString();
                this.DeliveryChargesTextBox.Text        = "0.00";
                this.SupplierDiscountTextBox.Text       = "0.00";
                this.DeliveryIncludeTaxCheckBox.Checked = this.DiscountIncludeTaxCheckBox.Checked = true;
                generateNewInternalOrderNumber();

                // The planner entries go into a new list owned by the form; they are applied later
                // by setStockPlannerOrderQty once the product rows exist.
                if (pStockPlannerProducts != null)
                {
                    this.mStockPlannerProducts = new List<StockPlannerProduct>();
                    this.mStockPlannerProducts.AddRange(pStockPlannerProducts);
                }
            }
            else
            {
                // Existing orders fill the header and grid through LaodPurchaseOrder instead of
                // the defaults above.
                this.LaodPurchaseOrder();
            }

            // The Ex. Vat column appears only when the tax rate is above zero; at 0% getTaxAmount
            // returns 0, so the per-row flag would change nothing.
            this.ProductsDataGridView.Columns["hdrExclVat"].Visible = Convert.ToDouble(this.TaxPercTextBox.Text) > 0;

            // The header panel is shown unless the caller asked to open directly on the details.
            this.changeFormSize( !pToDetails );

            // From here on, user edits and selections reach the guarded handlers.
            this.mIgnore = false;
       }

        #endregion

        #region -- Methods --

        /// <summary>
        /// Builds one DetailsStruct per grid row, whether or not its Selected box is ticked. It
        /// stores each product's new cost price along the way and finally saves all details in one
        /// call, returning that call's result.
        /// </summary>
        private bool convertDetails(string pOrderNumber)
        {
            List<DetailsStruct> lDetails = new List<DetailsStruct>();

            foreach (DataGridViewRow lGridRow in ProductsDataGridView.Rows)
            {
                DetailsStruct TmpDetails  = new DetailsStruct();

                TmpDetails.OrderNumber    = pOrderNumber;

                // Row tags hold the product ID as set by addProductToDataGridView; the direct cast
                // needs every row to carry an int tag.
                TmpDetails.ProductID =  (int)lGridRow.Tag;

                TmpDetails.UnitsReceived = Convert.ToDecimal(lGridRow.Cells["hdrUnitsRecieved"].Value);

                // The unit price column holds a tax-inclusive price unless the row is flagged Ex.
                // Vat. Tax is stripped only for unflagged rows when the rate is above 0: 115.00 at
                // 15% becomes 100.00.
                decimal lUnitPriceIncl = Convert.ToDecimal(lGridRow.Cells["hdrUnitPriceIncl"].Value);
                decimal lUnitPriceExcl = lUnitPriceIncl;

                if (!Convert.ToBoolean(lGridRow.Cells["hdrExclVat"].Value))
                    lUnitPriceExcl = Convert.ToDecimal(this.TaxPercTextBox.Text) > 0
                        ? removeTax(Convert.ToDecimal(this.TaxPercTextBox.Text), lUnitPriceIncl)
                        : lUnitPriceIncl;

                TmpDetails.UnitPrice = lUnitPriceExcl;

                // The measurement text is turned into an ID according to the hidden type code:
                // "mg" uses the weight lookup, "ml" the volume lookup, and "Units" or an empty
                // measurement gives 0. The type cell must be filled whenever the measurement cell
                // is.
                if (lGridRow.Cells["hdrMeasurement"].Value != null)
                {
                    if (lGridRow.Cells["hdrMeasurementType"].Value.ToString() == "mg")
                        TmpDetails.MeasurementID = SdlCache.GetProductWeightID(lGridRow.Cells["hdrMeasurement"].Value.ToString());
                    else if (lGridRow.Cells["hdrMeasurementType"].Value.ToString() == "ml")
                        TmpDetails.MeasurementID = SdlCache.GetProductVolumeID(lGridRow.Cells["hdrMeasurement"].Value.ToString());
                    else if (lGridRow.Cells["hdrMeasurementType"].Value.ToString() == "Units")
                        TmpDetails.MeasurementID = 0;
                }
                else
                   TmpDetails.MeasurementID = 0;
                
                // Convert.ToInt32 rounds the received quantity to a whole number, sending halves
                // to the even neighbour: 2.5 becomes 2 and 3.5 becomes 4.
                TmpDetails.TotalUnits       = (decimal)Convert.ToInt32(TmpDetails.UnitsReceived);
                // Goods on hand for the new line starts equal to the whole received count.
                TmpDetails.TotalGoodsOnHand = TmpDetails.TotalUnits;

                // Each line records the order's tax rate, or 0 when the row is flagged Ex. Vat.
                if (!Convert.ToBoolean(lGridRow.Cells["hdrExclVat"].Value))
                    TmpDetails.TaxPercentage = Convert.ToDouble(this.TaxPercTextBox.Text);
                else
                    TmpDetails.TaxPercentage = 0;

                lDetails.Add(TmpDetails);

                // The product's cost price becomes the tax-exclusive unit price and is saved row
                // by row, before the details list itself is saved.
                SdhProduct lProduct = SdlCache.GetProduct(TmpDetails.ProductID);
                lProduct.CostPrice = TmpDetails.UnitPrice;
                
                DBServer.SaveProduct(ref lProduct);
            }

            // The method's result is whatever the server reports for saving the whole details
            // list.
            return DBServer.SaveGoodsReceivedDetails(lDetails);
        }

        /// <summary>
        /// Updates the PO Totals
        /// </summary>
        private bool updateOrderTotals(string pOrderNumber)
        {
            // Reads the stored TotalAmount and TotalTax of the order header, hands them to
            // UpdateOrderTotals, and refreshes the product cache when the server says products
            // changed. With no matching header row, both totals stay 0.0.
            bool    lbOK         = false;
            double  lWHTotalIncl = 0.0;
            double  lWHTotalTax  = 0.0;

            // The order number is quoted through SQLString before being placed into the statement.
            string lsSql = "SELECT TotalAmount, TotalTax FROM SdlPurchaseOrderHeader WHERE OrderNumber=" + SQLString(pOrderNumber);
            DataTable ltb = SdlDB.GetDataSetTable(DBServer.GetDataSet1(lsSql));
            foreach (DataRow lDataRow in ltb.Rows)
            {
                lWHTotalIncl = SdlDB.SQLGetDouble(lDataRow[0]);
                lWHTotalTax  = SdlDB.SQLGetDouble(lDataRow[1]);
                // Only the first returned row is used.
                break;
            }

            lbOK =  DBServer.UpdateOrderTotals(pOrderNumber, lWHTotalIncl, lWHTotalTax);

            // The cache refresh does not affect the result, which comes solely from
            // UpdateOrderTotals.
            if (DBServer.ReloadProducts())
                SdlCache.Products = DBServer.LoadAllProducts();

            return lbOK;
        }

        /// <summary>
        /// Validates the Header info and returns true/false.
        /// </summary>
        private bool doHeaderChecks()
        {
            // Checks the header fields in a fixed order. The order is: reference present;
            // reference unique for new or renamed orders; delivery charge and tax numeric;
            // discount in decimal form; supplier chosen; employee chosen. The first failure shows
            // a message, focuses the field and returns false.
            bool lbOK             = false;

            // Trimmed and upper-cased, so " ab-1" and "AB-1" count as the same reference in every
            // later comparison.
            string lsRefNo        = this.SupplierRefNoTextBox.Text.Trim().ToUpper();
            
            if (String.IsNullOrEmpty(lsRefNo))
            {
                MessageBox.Show("First enter the reference number !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.SupplierRefNoTextBox.Focus();
                return false;
            }
            else
            {
                if (this.mIsNewOrder == true)
                {
                    if (!checkSupplierRef(lsRefNo))
                        return false;
                }
                // An existing order whose reference was changed is checked for duplicates and
                // renamed in the store at once, before the remaining checks run; mOrderNumber then
                // follows the new reference.
                if (this.mIsNewOrder == false && mOrderNumber != lsRefNo)
                {
                    if (!checkSupplierRef(lsRefNo))
                        return false;

                    if (SdlDB.DBServer.UpdatePurchaseOrderSupplierRef(mOrderNumber, lsRefNo) == false)
                    {
                        MessageBox.Show("Unable to save the new supplier ref number !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    mOrderNumber = lsRefNo;
                }
                decimal lTaxAmountDel     = 0m;

                try
                {
                    // The delivery tax is worked out here only so that non-numeric charge or tax
                    // text, including empty text, throws and lands in the catch. Inclusive
                    // example: 115 × 15 / 115 = 15; exclusive example: 100 × 0.15 = 15.
                    lTaxAmountDel = this.DeliveryIncludeTaxCheckBox.Checked
                                    ? Convert.ToDecimal(this.DeliveryChargesTextBox.Text) * Convert.ToDecimal(this.TaxPercTextBox.Text.Trim()) / (100m + Convert.ToDecimal(this.TaxPercTextBox.Text.Trim()))
                                    : Convert.ToDecimal(this.DeliveryChargesTextBox.Text) * (Convert.ToDecimal(this.TaxPercTextBox.Text.Trim()) / 100m);
                }
                catch
                {
                    MessageBox.Show(this, "Please enter a valid delivery cost amount!", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.DeliveryChargesTextBox.Focus();
                    return false;
                }
                // IsDouble reports through the ref flag, which starts false, so only a confirmed
                // valid discount lets the checks continue.
                SulValidate.mSulValidate.IsDouble(this.SupplierDiscountTextBox, ref lbOK);
                if (lbOK == false)
                {
                    MessageBox.Show("Supplier Discount is in incorrect format !\nPlease use '0.00' format !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.SupplierDiscountTextBox.Focus();
                    return false;
                }
                else if (String.IsNullOrEmpty(this.SupplierNameTextBox.Text))
                {
                    MessageBox.Show("First select the supplier !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.ChangeSupplierButton.Focus();
                    return false;
                }
                else if (this.UsersComboBox.SelectedIndex < 0)
                {
                    MessageBox.Show("First select the employee !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.UsersComboBox.Focus();
                    return false;
                }
                else
                {
                    decimal rateFinal;

                    //If the tax rate is 0 then the unit price is captured exclusive of tax
                    if (decimal.TryParse(this.TaxPercTextBox.Text, out rateFinal) && rateFinal <= 0)
                    {
                        this.ProductsDataGridView.Columns["hdrUnitPriceIncl"].HeaderText = "Unit Price (Excl.)";
                    }

                    // Reaching here means every check passed; apart from a reference rename,
                    // nothing has been written to the store.
                    return true;
                }
            }
        }
        /// <summary>
        /// Checks the SupplierRef Number does not already exist
        /// </summary>
        private bool checkSupplierRef(string currentOrderNumber)
        {
            // Counts rows with this order number in both the goods-received and the purchase-order
            // header tables; any match in either table rejects the reference.
            var lgrvCount = DBServer.CountRows("SdlGoodsReceivedHeader", "WHERE OrderNumber=" + SdlDB.SQLString(currentOrderNumber));
            lgrvCount += DBServer.CountRows("SdlPurchaseOrderHeader", "WHERE OrderNumber=" + SdlDB.SQLString(currentOrderNumber));
            if (lgrvCount > 0)
            {
                MessageBox.Show("The reference number already exists !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A rejected reference is replaced in the box by mOrderNumber before focus returns
                // to it.
                this.SupplierRefNoTextBox.Text = mOrderNumber;
                this.SupplierRefNoTextBox.Focus();
                return false;
            }
            return true;
        }

        #endregion

        #region -- Properties --


        /// <summary>
        /// Lets the code that opened the form see whether an order was saved or converted; only
        /// code in the same assembly can set it.
        /// </summary>
        public bool Saved
        {
            get;
            internal set;
        } = false;
        #endregion 

        #region -- Event handlers --

        /// <summary>
        /// Moves to the details step only after the header passes its checks. Categories (and with
        /// them subcategories) are always loaded, but product rows are added here only for new
        /// orders.
        /// </summary>
        private void SaveHeaderBtn_Click(object sender, EventArgs e)
        {
            if (this.doHeaderChecks() == true)
            {
                this.loadCategories();
                if (this.mIsNewOrder == true)
                    this.loadProducts();

                this.changeFormSize(false);

                // With planner lines, Continue is clicked straight away so the grid is cut down to
                // the selected rows without further input.
                if (this.mStockPlannerProducts != null && this.mStockPlannerProducts.Count > 0)
                    this.ContinueBtn.PerformClick();
            }
        }

        /// <summary>
        /// Opens the account picker and applies the chosen account. The venue account forces tax to
        /// 0, zero charges and locked inputs; any other positive ID unlocks them. Cancelling leaves
        /// the fields as they were.
        /// </summary>
        private void ChangeSupplierButton_Click(object sender, EventArgs e)
        {
            if (this.mIgnore) return;
            
            SolberexAccountsContacts lAccount = new SolberexAccountsContacts(SolberexAccountsContacts.AccountTypes.SupplierAndVenue);
            lAccount.ShowDialog(this);

            // The venue check comes first, so the venue account takes this branch even though its
            // ID is positive.
            if (lAccount.AccountID == SdlCache.ActiveVenueAccountID)
            {
                SdlAccount lSdlAccount      = DBServer.LoadAccount(lAccount.AccountID);
                
                this.mSupplierID            = lAccount.AccountID;               
                this.SupplierNameTextBox.Text = lSdlAccount.name;
                this.VenueAccountTextBox.Text = "Venue Account";

                this.TaxPercTextBox.Text            = "0";
                this.DeliveryChargesTextBox.Text    = SupplierDiscountTextBox.Text = "0.00";
                this.TaxPercTextBox.Enabled         = this.DiscountIncludeTaxCheckBox.Enabled = this.DeliveryIncludeTaxCheckBox.Enabled
                    = this.DeliveryChargesTextBox.Enabled = this.VenueAccountTextBox.Enabled = this.SupplierDiscountTextBox.Enabled = false;
            }
            else if (lAccount.AccountID > 0)
            {
                var lSdlAccount                     = DBServer.LoadAccount(lAccount.AccountID);
                this.mSupplierID                    = lAccount.AccountID;
                this.SupplierNameTextBox.Text       = lSdlAccount.name;
                this.VenueAccountTextBox.Text       = "Venue Account";

                // Only a tax text of exactly "0", as left by a venue choice, is replaced by the
                // default rate, so a custom rate typed earlier survives a change of supplier.
                if(this.TaxPercTextBox.Text == "0")
                    this.TaxPercTextBox.Text = SdlCache.GetTaxInfo(SdlCache.GetDefaultTaxID()).mPercentage.ToString();
                this.TaxPercTextBox.Enabled         = this.SupplierDiscountTextBox.Enabled = this.DiscountIncludeTaxCheckBox.Enabled = this.DeliveryIncludeTaxCheckBox.Enabled
                    = this.SupplierRefNoTextBox.Enabled = this.DeliveryChargesTextBox.Enabled = this.VenueAccountTextBox.Enabled = true;

                if (string.IsNullOrEmpty(this.DeliveryChargesTextBox.Text)) this.DeliveryChargesTextBox.Text = "0.00";
            }

            // Runs for every outcome, so even after cancelling, the current supplier's contacts
            // are reloaded and the selection goes back to "< None >".
            loadSupplierContacts();

        }

        private void CloseHeaderBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion


        /// <summary>
        /// Each call limits a text box to the length of its matching header-table column and to the
        /// listed characters. The last flag is false for the reference, charge and tax boxes and
        /// true for the two phone boxes.
        /// </summary>
        private void doValidateText()
		{
			SulValidateText.initialise( 	this.SupplierRefNoTextBox		, SdlCache.UIColumnLength( "SdlPurchaseOrderHeader", "OrderNumber"       	    ), "a-z,A-Z,0-9,.,&,@,_,;,-", false );  
			SulValidateText.initialise( 	this.DeliveryChargesTextBox		, SdlCache.UIColumnLength( "SdlPurchaseOrderHeader", "DeliveryCost"	     	    ), "0-9,.", false );
			SulValidateText.initialise( 	this.TaxPercTextBox			    , SdlCache.UIColumnLength( "SdlPurchaseOrderHeader", "TaxPercent "			    ), "0-9,.", false );
			
			SulValidateText.initialise( 	this.SupplierContactTelTxb	    , SdlCache.UIColumnLength( "SdlPurchaseOrderHeader", "SupplierContacTelNo"		), "0-9,(,),-, ,+", true );
			SulValidateText.initialise( 	this.SupplierContactCellTxb    	, SdlCache.UIColumnLength( "SdlPurchaseOrderHeader", "SupplierContacCellNo"		), "0-9,(,),-, ,+", true );
            
		}


        /// <summary>
        /// Gets the Capture Date for a Purchase Order
        /// </summary>
        private DateTime getCaptureDate(string pOrderNum)
        {
            // Exactly one matching row gives the stored capture time; zero or several rows fall
            // back to the current time.
            string sql = "SELECT CaptureDateTime FROM SdlPurchaseOrderHeader WHERE OrderNumber=" + SQLString(pOrderNum);
            DataTable tb = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql));
            if (tb.Rows.Count == 1)
                return SdlDB.SQLGetDateTime(tb.Rows[0].ItemArray[0]);
            else
                return DateTime.Now;
        }

        /// <summary>
        /// Lists only active users by display name and preselects the signed-in user. If that user
        /// is inactive or absent, nothing is selected and doHeaderChecks asks for an employee.
        /// </summary>
        private void loadUsers()
        {
            SdlCache.EmployeeInfo lEmployeeInfo = new SdlCache.EmployeeInfo();

            foreach (SdlUser lSdlUser in SdlCache.Users)
            {
                if (!lSdlUser.IsActive) continue;

                lEmployeeInfo.mName = SdlCache.DisplayName(lSdlUser.UserID);
                lEmployeeInfo.mUserID = lSdlUser.UserID;

                this.UsersComboBox.Items.Add(lEmployeeInfo);

                if (lSdlUser.UserID == SdlCache.ActiveUserID)
                    this.UsersComboBox.SelectedItem = lEmployeeInfo;
            }


        }

        /// <summary>
        /// Rebuilds the contact list for mSupplierID. The first entry is "&lt; None &gt;" with ID
        /// -1, followed by each contact's full name with its contact ID. The list is locked for the
        /// venue account.
        /// </summary>
        void loadSupplierContacts()
        {
            if (mSupplierID <= 0) return;

            if (mSupplierID == SdlCache.ActiveVenueAccountID)
            {
                SupplierContactPersonCbx.Enabled = false;
            }
            else
            {
                SupplierContactPersonCbx.Enabled = true;
            }

            SdlCache.EmployeeInfo lEmployeeInfo = new SdlCache.EmployeeInfo();
            List<SdlContact> lsContacts = SdlDB.DBServer.GetAccountContacts(mSupplierID);

            SupplierContactPersonCbx.Items.Clear();
            lEmployeeInfo.mUserID = -1;
            lEmployeeInfo.mName = "< None >";
            SupplierContactPersonCbx.Items.Add(lEmployeeInfo);

            if (lsContacts.Count > 0)
            {
                foreach (SdlContact lContact in lsContacts)
                {
                    lEmployeeInfo.mUserID = lContact.ContactID;
                    lEmployeeInfo.mName = lContact.Firstname + " " + lContact.Lastname;

                    SupplierContactPersonCbx.Items.Add(lEmployeeInfo);
                }
            }


            // Index 0 is always the "< None >" entry, so a rebuilt list never keeps an earlier
            // contact choice.
            SupplierContactPersonCbx.SelectedIndex = 0;
        }

        /// <summary>
        /// The internal order number always comes from the server and is shown in a disabled box.
        /// </summary>
        private void generateNewInternalOrderNumber()
        {
            this.InternalOrderNoTextBox.Text = SdlDB.DBServer.GenerateNewInternalOrderNumber();
        }


        /// <summary>
        /// Switches between the two panels and resizes the window to fit. Either way the size is
        /// fixed by making the minimum and maximum equal to it, and the window is centred on the
        /// primary screen's working area.
        /// </summary>
        public void changeFormSize(bool pShowHeader)
        {
            if (pShowHeader)
            {
                this.ClientSize = new Size(HeaderPanel.Right, HeaderPanel.Bottom);
                // Assigning the current size to both limits stops the user from resizing the
                // header view.
                this.MaximumSize = this.MinimumSize = this.Size;

                HeaderPanel.Visible = true;
                DetailsPanel.Visible = false;
            }
            else
            {
                // The details window is the panel plus a margin of 35 by 50: a 1100 × 608 panel
                // gives a 1135 × 658 window.
                this.Size = this.MaximumSize = this.MinimumSize = new Size(DetailsPanel.Width + 35, DetailsPanel.Height + 50);

                HeaderPanel.Visible = false;
                DetailsPanel.Visible = true;

                // Centres the panel with 45 extra pixels set aside vertically: (1135 − 1100) / 2 =
                // 17 across and (658 − 608 − 45) / 2 = 2 down.
                DetailsPanel.Location = new Point((this.Width - DetailsPanel.Width) / 2, (this.Height - DetailsPanel.Height - 45) / 2);

                // The title shows the internal-order label text and number, the supplier reference
                // and the supplier name.
                this.Text = "Purchase Order Entry - " + this.OrderNoLabel.Text.Trim() + " " + this.InternalOrderNoTextBox.Text.Trim()
                    + " / Supplier Ref : " + this.SupplierRefNoTextBox.Text.Trim() + " / Supplier Name : " + this.SupplierNameTextBox.Text.Trim();

                this.SearchTextBox.Focus();
                this.SearchTextBox.Select();
            }

            // Example: a working area 1920 wide and a 1135-wide window give x = (1920 − 1135) / 2
            // = 392.
            this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);


        }

        /// <summary>
        /// Writes one Enabled value to the header inputs, the grid, the filters and the grid
        /// buttons, and makes the Ex. Vat column read-only when that value is false. Both close
        /// buttons, the header Continue button and Receive All are not in the list, so they keep
        /// their state.
        /// </summary>
        private void disableAll(bool enabled = false)
        {
            SupplierRefNoTextBox.Enabled = InternalOrderNoTextBox.Enabled = DeliveryDatePicker.Enabled = DeliveryTimePicker.Enabled = TaxPercTextBox.Enabled
                = SupplierDiscountTextBox.Enabled = DiscountIncludeTaxCheckBox.Enabled = DeliveryChargesTextBox.Enabled = DeliveryIncludeTaxCheckBox.Enabled
                = VenueAccountTextBox.Enabled = SupplierNameTextBox.Enabled = SupplierContactTelTxb.Enabled = SupplierContactCellTxb.Enabled = UsersComboBox.Enabled
                = SupplierContactPersonCbx.Enabled = ChangeSupplierButton.Enabled = ProductsDataGridView.Enabled = FilterGroupBox.Enabled = SelectAllButton.Enabled
                = DeselectButton.Enabled = AddProductBtn.Enabled = RemoveProductBtn.Enabled = RecieveBtn.Enabled = ContinueBtn.Enabled
                = StorageAreaComboBox.Enabled = ProductsViewStorageAreaComboBox.Enabled = enabled;

            ProductsDataGridView.Columns["hdrExclVat"].ReadOnly = !enabled;

        }



        private void CategoryComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Subcategories are reloaded before filtering, so the filter sees the subcategory list
            // that matches the new category.
            loadSubCategories(); filterByCategory();
        }

        private void SubCatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            filterByCategory();
        }

        private void SearchTextBox_TextChanged(object sender, EventArgs e)
        {
            // Rows matching the search go through checkProduct, which decides their visibility;
            // rows that do not match are hidden. Both combos need a selection before anything is
            // done.
            this.ProductsDataGridView.SuspendLayout();

            if (SearchTextBox.Text.Length > 0)
            {
                if (this.SubCatComboBox.SelectedItem == null || this.CategoryComboBox.SelectedItem == null)
                    return;
                {
                    string lsFind = this.SearchTextBox.Text.Trim().ToUpper();
                    string lsProd = String.Empty;
                    string lsDesc = String.Empty;

                    foreach (DataGridViewRow lDataGridRow in this.ProductsDataGridView.Rows)
                    {
                        // Both cells must hold values; addProductToDataGridView fills them from
                        // the product's name and description.
                        lsProd = lDataGridRow.Cells["hdrProduct"].Value.ToString().ToUpper();
                        lsDesc = lDataGridRow.Cells["hdrDescription"].Value.ToString().ToUpper();

                        // Matching is a case-insensitive substring test on name or description:
                        // "cola" finds "Coca-Cola" through its upper-cased form "COCA-COLA".
                        if (lsProd.Contains(lsFind) || lsDesc.Contains(lsFind))
                            this.checkProduct(lDataGridRow);
                        else
                            lDataGridRow.Visible = false;
                    }
                }
            }
            else
            {
                // Empty search text sends every row back through checkProduct, so the category
                // filters alone decide visibility.
                if (this.SubCatComboBox.SelectedItem == null || this.CategoryComboBox.SelectedItem == null)
                    return;
                {
                    foreach (DataGridViewRow lDataGridRow in this.ProductsDataGridView.Rows)
                        this.checkProduct(lDataGridRow);
                }
            }

            this.ProductsDataGridView.ResumeLayout();
        }

        private void ResetFilterBtn_Click(object sender, EventArgs e)
        {
            // Setting the category index raises its change handler, which reloads subcategories
            // and filters; clearing the search then raises the search handler.
            this.CategoryComboBox.SelectedIndex = this.SubCatComboBox.SelectedIndex = 0;
            this.SearchTextBox.Clear();
        }
        /// <summary>
        /// Fills the category list with a "&lt; ALL &gt;" entry (ID -1) plus every active
        /// category-type product type whose ID is at least 1000, sorts it, selects the first item
        /// and then loads subcategories.
        /// </summary>
        private void loadCategories()
        {
            CategoryComboBox.BeginUpdate();
            this.CategoryComboBox.Items.Clear();

            SdlCache.ComboStruct lks;

            lks = new SdlCache.ComboStruct();
            lks.mDesc = "< ALL >";
            lks.mID = -1;
            CategoryComboBox.Items.Add(lks);

            foreach (SdhProductType lProductType in SdlCache.ProductTypes)
            {
                // The 1000 threshold matches the product-type check in loadProducts, so the filter
                // lists only categories whose products can appear in the grid.
                if (!lProductType.IsActive || lProductType.ProductTypeType != SdlBase.SemperWCF.Enums.ProductTypeTypes.Category || lProductType.ProductTypeID < 1000) continue;

                lks = new SdlCache.ComboStruct();
                lks.mDesc = lProductType.Name;
                lks.mID = lProductType.ProductTypeID;

                this.CategoryComboBox.Items.Add(lks);
            }

            // Sorting is switched on after all items are added, so the list is reordered before
            // the first item is picked.
            CategoryComboBox.Sorted = true;

            this.CategoryComboBox.SelectedItem = CategoryComboBox.Items[0];

            CategoryComboBox.EndUpdate();
            loadSubCategories();
        }

        private void filterByCategory()
        {
            // Both combos need a selection first, since checkProduct reads them for every row.
            if (this.SubCatComboBox.SelectedItem == null || this.CategoryComboBox.SelectedItem == null)
                return;
            // Clearing the search text raises SearchTextBox_TextChanged, which also runs
            // checkProduct over all rows before the loop below does.
            this.SearchTextBox.Text = String.Empty;

            this.ProductsDataGridView.SuspendLayout();

            foreach (DataGridViewRow lDataGridRow in this.ProductsDataGridView.Rows)
                this.checkProduct(lDataGridRow);

            this.ProductsDataGridView.ResumeLayout();
        }

        /// <summary>
        /// Raised when typed text cannot become the cell's value type, such as letters in a decimal
        /// column; the text being edited is replaced by "0" instead of showing an error.
        /// </summary>
        private void ProductsDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            this.ProductsDataGridView.EditingControl.Text = "0";
        }

        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            // Ticks every row, hidden ones included, with the guard raised so the grid handlers
            // skip these writes.
            mIgnore = true;
            foreach (DataGridViewRow lDataGridRow in this.ProductsDataGridView.Rows)
            {
                lDataGridRow.Cells["Selected"].Value = true;
            }
            mIgnore = false;
        }

        private void DeselectButton_Click(object sender, EventArgs e)
        {
            mIgnore = true;
            foreach (DataGridViewRow lDataGridRow in this.ProductsDataGridView.Rows)
            {
                lDataGridRow.Cells["Selected"].Value = false;
            }
            mIgnore = false;
        }

        /// <summary>
        /// After a cell passes validation, an emptied price cell is set to "0.00" and an emptied
        /// unit cell to "0", so later parsing and Convert calls get a number. The Ex. Vat checkbox
        /// column is skipped.
        /// </summary>
        private void ProductsDataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (mIgnore) return; 

            if (e.RowIndex < 0) return;

            if (e.ColumnIndex == this.ProductsDataGridView.Rows[e.RowIndex].Cells["hdrExclVat"].ColumnIndex) return;

            DataGridViewCell lDataGridViewCell = this.ProductsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (lDataGridViewCell == null) return;

            if (String.IsNullOrEmpty(lDataGridViewCell.EditedFormattedValue.ToString()))
            {
                switch (lDataGridViewCell.OwningColumn.Name)
                {
                    case "hdrUnitPriceIncl":
                    case "hdrPriceIncl":
                    case "hdrPriceExcl":
                        this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells[lDataGridViewCell.OwningColumn.Name].Value = "0.00";
                        break;

                    case "hdrUnitsOrdered":
                    case "hdrUnitsRecieved":
                        this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells[lDataGridViewCell.OwningColumn.Name].Value = "0";
                        break;

                    default: break;
                }
            }
        }

        /// <summary>
        /// Main recalculation on leaving a cell. The first switch keeps ordered and received units
        /// non-negative and consistent; the second recomputes the line's totals or unit price from
        /// whichever price column was edited; the order totals are then refreshed.
        /// </summary>
        private void ProductsDataGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (mIgnore) return; 

            if (e.RowIndex < 0) return;

            if (e.ColumnIndex == this.ProductsDataGridView.Rows[e.RowIndex].Cells["hdrExclVat"].ColumnIndex) return;

            DataGridViewCell lDataGridViewCell = this.ProductsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (lDataGridViewCell == null) return;

            // Empty cells and cells with a per-cell Gainsboro background, which marks the price
            // total that is not editable for the row, end the handler before any recalculation.
            if (String.IsNullOrEmpty(lDataGridViewCell.EditedFormattedValue.ToString())
                || lDataGridViewCell.Style.BackColor == Color.Gainsboro) return;

            switch (lDataGridViewCell.OwningColumn.Name)
            {
                case "hdrUnitsOrdered":
                case "hdrUnitsRecieved":
                    // CHECK "UNIT RECEIVED" AND "UNIT ORDERED" VALUES
                    decimal lUnitsOrd;
                    decimal lUnitsRec;
                    decimal lUnitsOut;

                    // TryParse leaves 0 when the text is not a number, and negative counts are
                    // written back as "0".
                    decimal.TryParse(this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrUnitsOrdered"].EditedFormattedValue.ToString(), out lUnitsOrd);
                    if (lUnitsOrd < 0)
                    {
                        lUnitsOrd = 0;
                        this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrUnitsOrdered"].Value = "0";
                    }

                    decimal.TryParse(this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrUnitsRecieved"].EditedFormattedValue.ToString(), out lUnitsRec);
                    if (lUnitsRec < 0)
                    {
                        lUnitsRec = 0;
                        this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrUnitsRecieved"].Value = "0";
                    }

                    // Received units are capped at ordered units. Ordered 10 and received 12 gives
                    // received 10 and outstanding 0; ordered 10 and received 4 gives outstanding
                    // 6.
                    if (lUnitsRec > lUnitsOrd)
                    {
                        lUnitsRec = lUnitsOrd;
                        this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrUnitsRecieved"].Value = lUnitsOrd.ToString();
                    }

                    lUnitsOut = lUnitsOrd - lUnitsRec;
                    this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrUnitsOutstanding"].Value = lUnitsOut.ToString();

                    // Any positive quantity ticks the row, so it counts in the totals and survives
                    // the Continue trim.
                    if (lUnitsRec > 0 || lUnitsOrd > 0)
                    {
                        mHasChanged = true;
                        this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["Selected"].Value = true;
                    }
                    
                    break;

                default: break;
            }

            switch (lDataGridViewCell.OwningColumn.Name)
            {
                case "hdrUnitsOrdered":
                case "hdrUnitPriceIncl":
                case "hdrPriceIncl":
                case "hdrPriceExcl":
                    decimal lUnitsOrd;
                    decimal.TryParse(this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrUnitsOrdered"].EditedFormattedValue.ToString(), out lUnitsOrd);
                    // With no units ordered, both line totals are zeroed, which also keeps the
                    // divisions below from running with a zero quantity.
                    if (lUnitsOrd <= 0)
                    {
                        this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceExcl"].Value = "0.00";
                        this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceIncl"].Value = "0.00";
                    }
                    else
                    {
                        decimal lUnitPriceIncl;
                        decimal.TryParse(this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrUnitPriceIncl"].EditedFormattedValue.ToString(), out lUnitPriceIncl);

                        decimal lPrice;
                        decimal.TryParse(this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceIncl"].EditedFormattedValue.ToString(), out lPrice);

                        decimal lPriceExcl;
                        decimal.TryParse(this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceExcl"].EditedFormattedValue.ToString(), out lPriceExcl);

                        switch (lDataGridViewCell.OwningColumn.Name)
                        {
                            // Units changed: the inclusive total is unit price × quantity, for
                            // example 11.50 × 4 = 46.00, and at 15% the exclusive total is 40.00.
                            // Rows flagged Ex. Vat copy the inclusive total into the exclusive
                            // column unchanged.
                            case "hdrUnitsOrdered":
                                this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceIncl"].Value = (lUnitPriceIncl * lUnitsOrd).ToString("0.00");
                                if (!Convert.ToBoolean(this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrExclVat"].Value))
                                {
                                    this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceExcl"].Value = removeTax(Convert.ToDecimal(this.TaxPercTextBox.Text), (lUnitPriceIncl * lUnitsOrd)).ToString("0.00");
                                }
                                else
                                    this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceExcl"].Value = this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceIncl"].Value;

                                // Fills the unit-price tooltip the first time this row's quantity
                                // is set.
                                setUnitToolTipText(ProductsDataGridView.Rows[lDataGridViewCell.RowIndex]);

                                break;
                            // Inclusive total typed: the exclusive total has tax removed and the
                            // unit price is derived from it, so 46.00 for 4 units gives 40.00
                            // exclusive and 11.50 per unit.
                            case "hdrPriceIncl":
                                this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceExcl"].Value = removeTax(Convert.ToDecimal(this.TaxPercTextBox.Text), lPrice).ToString("0.00");
                                if (lPrice > 0)
                                    this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrUnitPriceIncl"].Value = (lPrice / lUnitsOrd).ToString("0.00");
                                break;
                            // Exclusive total typed: the same figure is copied into the inclusive
                            // total without adding tax, then the unit price is derived from it, so
                            // 40.00 for 4 units gives 10.00 per unit.
                            case "hdrPriceExcl":
                                this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceIncl"].Value = lPriceExcl.ToString("0.00");
                                if (lPriceExcl > 0)
                                {
                                    decimal.TryParse(this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceIncl"].EditedFormattedValue.ToString(), out lPrice);

                                    this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrUnitPriceIncl"].Value = (lPrice / lUnitsOrd).ToString("0.00");
                                }
                                break;
                            // Unit price typed: recomputes both totals the same way as a quantity
                            // change.
                            case "hdrUnitPriceIncl":
                                this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceIncl"].Value = (lUnitPriceIncl * lUnitsOrd).ToString("0.00");
                                if (Convert.ToBoolean(this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrExclVat"].Value) == false)
                                    this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceExcl"].Value = removeTax(Convert.ToDecimal(this.TaxPercTextBox.Text), (lUnitPriceIncl * lUnitsOrd)).ToString("0.00");
                                else
                                    this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceExcl"].Value = this.ProductsDataGridView.Rows[lDataGridViewCell.RowIndex].Cells["hdrPriceIncl"].Value;
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                default: break;
            }

            // Reached by every cell leave that passes the early returns, even when neither switch
            // matched the column.
            calculateOrderTotals();
        }

        private void ProductsDataGridView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (mIgnore) return; 

            // Delete acts like the Remove button only while that button is enabled, so a disabled
            // grid cannot lose rows this way.
            if (e.KeyCode == Keys.Delete)
                if(this.RemoveProductBtn.Enabled)
                    this.RemoveProductBtn.PerformClick();

        }

        private void ProductsDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Recomputes totals on every cell click, which picks up ticks in the Selected box.
            calculateOrderTotals();
        }

        /// <summary>
        /// Opens the product picker and adds each returned product found in the cache as a ticked
        /// row. The only category ID passed to the picker is -1.
        /// </summary>
        private void AddProductBtn_Click(object sender, EventArgs e)
        {
            List<int> lrelaventCategoryID = new List<int>();
            lrelaventCategoryID.Add(-1);
            
            SulProductSelect lFrmProductSelect = new SulProductSelect(true, true, lrelaventCategoryID);
            lFrmProductSelect.ShowDialog();

            if (lFrmProductSelect.SelectedIDs != null)
            {
                foreach (int lProductID in lFrmProductSelect.SelectedIDs)
                {
                    SdhProduct lProduct = SdlCache.GetProduct(lProductID);
                    if (lProduct != null)
                        this.addProductToDataGridView(lProduct, true);
                }
            }
            calculateOrderTotals();
        }

        private void RemoveProductBtn_Click(object sender, EventArgs e)
        {
            // Works on the grid's highlighted rows, not on the Selected tick boxes; nothing
            // happens when no row is highlighted.
            if (this.ProductsDataGridView.SelectedRows.Count <= 0) return;

            DialogResult lResult = MessageBox.Show(this, "Are you sure you want to remove the selected item(s) from the Order?", "Lordalia", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (lResult == DialogResult.OK)
            {
                foreach (DataGridViewRow lRow in this.ProductsDataGridView.SelectedRows)
                {
                        ProductsDataGridView.Rows.Remove(lRow);
                }
                calculateOrderTotals();
            }
        }

        /// <summary>
        /// Two-step button whose stage is kept in its own text. "Continue" trims the grid to the
        /// ticked rows and turns into "Save"; "Save" confirms and writes the order.
        /// </summary>
        private void ContinueBtn_Click(object sender, EventArgs e)
        {
            if (ContinueBtn.Text == "Continue")
            {
                bool lbAny = false;
                foreach (DataGridViewRow lDataGridRow in this.ProductsDataGridView.Rows)
                {
                    // The direct cast needs a value in every Selected cell; rows added by
                    // addProductToDataGridView always have one.
                    if ((bool)lDataGridRow.Cells["Selected"].Value)
                    {
                        lbAny = true;
                        break;
                    }
                }

                if (!lbAny)
                {
                    MessageBox.Show("Please select at least one product!", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    ContinueBtn.Text = "Save";

                    // Walks backwards so that removing a row does not shift rows still to be
                    // visited. Kept rows are made visible again, since filtering may have hidden
                    // them.
                    for (int i = this.ProductsDataGridView.Rows.Count - 1; i >= 0; i--)
                    {
                        if (!(bool)this.ProductsDataGridView.Rows[i].Cells["Selected"].FormattedValue)
                            this.ProductsDataGridView.Rows.RemoveAt(i);
                        else
                            this.ProductsDataGridView.Rows[i].Visible = true;
                    }

                    // After the trim, ticks and filters are locked, so the grid shows exactly the
                    // lines that will be saved.
                    ProductsDataGridView.Columns["Selected"].ReadOnly = true;
                    this.FilterGroupBox.Enabled = this.SelectAllButton.Enabled = this.DeselectButton.Enabled = false;

                    this.ContinueBtn.ForeColor = Color.ForestGreen;
                }
            }
            else
            {
                // Save stage: an empty grid is refused before anything is written.
                if (this.ProductsDataGridView.Rows.Count <= 0)
                {
                    MessageBox.Show("At least one product is required to be one the purchase order!", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                bool lbOK = false;

                // The confirmation quotes the totals boxes as last filled by calculateOrderTotals.
                string lsMsg = "Please verify that the information below is correct as per supplier invoice. Once captured, this cannot be reversed.\n\n"
                    + "Total Incl. : " + SdlCache.ActiveVenueCurrencySymbol + " " + this.DetailsTotalInclTxb.Text +
                   "\nTotal Excl. : " + SdlCache.ActiveVenueCurrencySymbol + " " + this.DetailsTotalExclTxb.Text +
                   "\nTax Total : " + SdlCache.ActiveVenueCurrencySymbol + " " + this.DetailsTaxAmmountTxb.Text;

                lsMsg += "\n\n" + "Continue ?";

                if (MessageBox.Show(lsMsg, "Lordalia", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes) return;

                waitDialog = new SulWaitDiag("Saving Purchase Order...", "Saving");

                this.Cursor = Cursors.WaitCursor;

                // The details are saved only after the header succeeds, and Saved is set only when
                // both succeed.
                if (this.saveHeader())
                {
                    if (this.saveDetails())
                    {
                        this.Saved = lbOK = true;
                    }
                }

                waitDialog.kill();
                this.Cursor = Cursors.Default;

                // On failure the form stays open with its data, so the user can retry.
                if (lbOK) this.Close();
                else
                {
                    MessageBox.Show("Could not save the order!", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Turns the order into a goods-received record. It checks that rows exist, that at least
        /// one is ticked and that a reference is present, then asks for confirmation. Unticked rows
        /// and rows with nothing received are removed. Header, details and conversion run in that
        /// order, and the goods-received form opens on success.
        /// </summary>
        private void CompleteBtn_Click(object sender, EventArgs e)
        {
            if (this.ProductsDataGridView.Rows.Count <= 0)
            {
                MessageBox.Show("At least one product is required to be one the purchase order!", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (this.ProductsDataGridView.Rows.Cast<DataGridViewRow>().Count(R => R.Cells["Selected"].FormattedValue != null && (bool)R.Cells["Selected"].FormattedValue) <= 0)
            {
                MessageBox.Show("At least one product is required to be one the purchase order!", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                string lsRefNo = this.SupplierRefNoTextBox.Text.Trim().ToUpper();
                if (String.IsNullOrEmpty(lsRefNo))
                    return;

                DialogResult lResult = MessageBox.Show(this, "This will convert the order into a Goods Received and can not be reversed.\n\nWould you like to continue?",
                    "Lordalia", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (lResult == DialogResult.No) return;

                for (int i = this.ProductsDataGridView.Rows.Count - 1; i >= 0; i--)
                {
                    object SelectCellValue = this.ProductsDataGridView.Rows[i].Cells["Selected"].FormattedValue;
                    // Only rows whose box is clearly unticked are removed; a null formatted value
                    // keeps the row.
                    if (SelectCellValue != null && !(bool)SelectCellValue)
                        this.ProductsDataGridView.Rows.RemoveAt(i);
                }

                // Example: three rows received 5, 0 and empty give a count of 2. That is not all
                // rows, so the user is asked, and on yes two rows are removed, leaving one.
                bool lbIsZero = false; int lUnitsRecievedEqZero = 0;
                for (int i = this.ProductsDataGridView.Rows.Count - 1; i >= 0; i--)
                {
                    object lUnitsRecievedValue = this.ProductsDataGridView.Rows[i].Cells["hdrUnitsRecieved"].Value;
                    if (lUnitsRecievedValue == null || Convert.ToDecimal(lUnitsRecievedValue) <= 0)
                    {
                        lbIsZero = true;
                        lUnitsRecievedEqZero++;
                    }
                }

                if (lbIsZero)
                {
                    // If every remaining row has nothing received, the conversion stops without
                    // changing the grid.
                    if(lUnitsRecievedEqZero == this.ProductsDataGridView.Rows.Count)
                    {
                        MessageBox.Show("Total Units received may not be zero!", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    DialogResult lboxResult = MessageBox.Show("There are products that have no units received and will be taken off the order should you choose to continue.\n\nContinue Anyway?"
                        , "Lordalia", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (lboxResult == DialogResult.No) 
                        return;

                    for (int i = this.ProductsDataGridView.Rows.Count - 1; i >= 0; i--)
                    {
                        object lUnitsRecievedValue = this.ProductsDataGridView.Rows[i].Cells["hdrUnitsRecieved"].Value;
                        if (lUnitsRecievedValue == null || Convert.ToDecimal(lUnitsRecievedValue) <= 0)
                            this.ProductsDataGridView.Rows.RemoveAt(i);
                    }
                    // Totals are recomputed because rows were removed.
                    this.calculateOrderTotals();
                }

                waitDialog = new SulWaitDiag("Converting Purchase Order...", "Saving");
                // The current cursor is kept so it can be restored on both the success and the
                // failure paths.
                var lSaveCursor = System.Windows.Forms.Cursor.Current;
                this.Cursor = Cursors.WaitCursor;


                if (this.saveHeader())
                {
                    if (this.saveDetails())
                    {
                        if (this.convertOrderToGRV(lsRefNo))
                        {
                            // This form is hidden while the goods-received form runs modally with
                            // the same reference, and it closes only after that dialog returns.
                            this.Hide();
                            waitDialog.kill();
                            this.Cursor = lSaveCursor;
                            GoodsReceive lGoodsRec = new GoodsReceive(lsRefNo, false, false, false);
                            lGoodsRec.RefNoTextBox.Enabled = true;
                            lGoodsRec.ShowDialog();

                            this.Saved = true;
                            this.Close();
                        }
                    }
                }
                // A failure at any of the three steps ends here without a message, after removing
                // the wait dialog and restoring the cursor.
                waitDialog.kill();
                this.Cursor = lSaveCursor;
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Adds a row for every active product that can be purchased, is not a small product or
        /// recipe, and has a type ID of at least 1000. The rows are then sorted by product name and
        /// given the planner quantities.
        /// </summary>
        public void loadProducts()
        {
            foreach (SdhProduct lSdhProduct in SdlCache.Products)
            {
                if (!lSdhProduct.IsActive || !lSdhProduct.CanBePurchased || lSdhProduct.IsSmallProduct || lSdhProduct.IsRecipe ||
                    lSdhProduct.ProductTypeID < 1000) continue;

                addProductToDataGridView(lSdhProduct);
            }

            // Column 1 is the Product column, because the hidden Selected column is column 0.
            this.ProductsDataGridView.Sort(this.ProductsDataGridView.Columns[1], ListSortDirection.Ascending);

            if(mStockPlannerProducts != null)
            {
                setStockPlannerOrderQty();
            }
        }

        /// <summary>
        /// For each row, every planner line with the same product ID sets the ordered quantity
        /// through a begin/end edit cycle on that cell. A product listed twice ends with the later
        /// quantity. The current cell finally moves to the first row.
        /// </summary>
        private void setStockPlannerOrderQty()
        {
            if (this.ProductsDataGridView.Rows != null && this.ProductsDataGridView.Rows.Count > 0)
            {
                foreach (DataGridViewRow lDataGridViewRow in this.ProductsDataGridView.Rows)
                {
                    foreach (StockPlannerProduct lStockPlannerProduct in mStockPlannerProducts)
                    {
                        if (Convert.ToInt32(lDataGridViewRow.Tag) == lStockPlannerProduct.ProductID)
                        {
                            // Moving the current cell between matched cells makes the grid raise
                            // CellLeave for the cell just left; the final move to the first row
                            // does the same for the last match.
                            this.ProductsDataGridView.CurrentCell = lDataGridViewRow.Cells["hdrUnitsOrdered"];
                            this.ProductsDataGridView.BeginEdit(true);
                            lDataGridViewRow.Cells["hdrUnitsOrdered"].Value = lStockPlannerProduct.OrderQty;
                            // Mono's grid ends the edit with the text of its editing box, not the value set
                            if (this.ProductsDataGridView.EditingControl != null) this.ProductsDataGridView.EditingControl.Text = lStockPlannerProduct.OrderQty.ToString();
                            this.ProductsDataGridView.EndEdit();
                        }
                    }
                }
                // Requires at least one row, which the surrounding check ensures.
                this.ProductsDataGridView.CurrentCell = this.ProductsDataGridView.Rows[0].Cells["hdrUnitsOrdered"];
            }
        }


        /// <summary>
        /// Appends one row, under the mIgnore guard, only when the product's type is a category
        /// type. The row tag holds the product ID and the goods ID cell is set to -1. Quantities
        /// and totals start at zero, and the Selected tick comes from pSetSelected.
        /// </summary>
        private void addProductToDataGridView(SdhProduct P, bool pSetSelected = false)
        {
            SdhProductType lProductType = SdlCache.GetProductType(P.ProductTypeID);

            if (lProductType.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.Category)
            {
                this.mIgnore = true;

                this.ProductsDataGridView.Rows.Add();
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Tag = P.ProductID;

                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrGoodsID"].Value = -1;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["Selected"].Value = pSetSelected;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrProduct"].Value = P.Name;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrDescription"].Value = P.Description;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrUnitsOrdered"].Value = Convert.ToDecimal(0);
                // The last purchase price is taken as tax-exclusive and gets tax added: 100.00 at
                // 15% shows as 115.00.
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrUnitPriceIncl"].Value = addTax(Convert.ToDecimal(this.TaxPercTextBox.Text), Convert.ToDecimal(SdlDB.DBServer.GetProductLastPrice(P.ProductID))).ToString("0.00");
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrPriceIncl"].Value = "0.00";
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrPriceExcl"].Value = "0.00";
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrRemarks"].Value = string.Empty;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrUnitsRecieved"].Value = Convert.ToDecimal(0);
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrUnitsOutstanding"].Value = Convert.ToDecimal(0);
                // The hidden type code set here ("Units", "mg" or "ml") is what convertDetails
                // uses to resolve the measurement ID.
                switch (SdlCache.GetProductMeasurementType(P.ProductID))
                {
                    case SdlBase.SemperWCF.Enums.MeasurementTypes.eUnit:
                        this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value = "Units";
                        this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurementType"].Value = "Units";
                        break;
                    case SdlBase.SemperWCF.Enums.MeasurementTypes.eWeight:
                        this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurementType"].Value = "mg";
                        this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value = SdlCache.GetProductMeasurementString(SdlCache.GetProduct(P.ProductID));
                        // An "Unspecified" weight or volume is shown as a prompt naming the unit
                        // to use.
                        if (this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value.ToString() == "Unspecified")
                            this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value = "Enter in KG";
                        break;
                    case SdlBase.SemperWCF.Enums.MeasurementTypes.eVolume:
                        this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurementType"].Value = "ml";
                        this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value = SdlCache.GetProductMeasurementString(SdlCache.GetProduct(P.ProductID));
                        if (this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value.ToString() == "Unspecified")
                            this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value = "Enter in Litre";
                        break;
                }

                // New rows start with tax included, matching the tax-inclusive unit price above.
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrExclVat"].Value = false;

                // The inclusive total is the editable one and the exclusive total is read-only and
                // grey; CellLeave skips grey cells.
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrPriceIncl"].ReadOnly = false;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrPriceIncl"].Style.BackColor = Color.White;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrPriceExcl"].ReadOnly = true;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells["hdrPriceExcl"].Style.BackColor = Color.Gainsboro;
                
                this.mIgnore = false;
            }
        }

        /// <summary>
        /// Marks product, description, outstanding and measurement columns read-only and grey. It
        /// also gives both price columns the "0.00##" format, which shows 2 to 4 decimals (1.5
        /// shows as 1.50, 1.23456 as 1.2346). Typed values in the quantity and price columns become
        /// decimals, and the two tick columns hold booleans.
        /// </summary>
        private void styleDataGridView()
        {
            this.ProductsDataGridView.Columns["hdrProduct"].ReadOnly = true;
            this.ProductsDataGridView.Columns["hdrProduct"].DefaultCellStyle.BackColor = Color.Gainsboro;

            this.ProductsDataGridView.Columns["hdrDescription"].ReadOnly = true;
            this.ProductsDataGridView.Columns["hdrDescription"].DefaultCellStyle.BackColor = Color.Gainsboro;

            this.ProductsDataGridView.Columns["hdrUnitsOutstanding"].ReadOnly = true;
            this.ProductsDataGridView.Columns["hdrUnitsOutstanding"].DefaultCellStyle.BackColor = Color.Gainsboro;

            this.ProductsDataGridView.Columns["hdrMeasurement"].ReadOnly = true;
            this.ProductsDataGridView.Columns["hdrMeasurement"].DefaultCellStyle.BackColor = Color.Gainsboro;

            this.ProductsDataGridView.Columns["hdrPriceIncl"].DefaultCellStyle.Format = "0.00##";

            this.ProductsDataGridView.Columns["hdrUnitPriceIncl"].DefaultCellStyle.Format = "0.00##";


            this.ProductsDataGridView.Columns["hdrUnitsOrdered"].CellTemplate.ValueType = typeof(Decimal);
            this.ProductsDataGridView.Columns["hdrUnitsRecieved"].CellTemplate.ValueType = typeof(Decimal);
            this.ProductsDataGridView.Columns["hdrUnitPriceIncl"].CellTemplate.ValueType = typeof(Decimal);
            this.ProductsDataGridView.Columns["hdrPriceIncl"].CellTemplate.ValueType = typeof(Decimal);
            
            this.ProductsDataGridView.Columns["Selected"].CellTemplate.ValueType = typeof(Boolean);
            this.ProductsDataGridView.Columns["hdrExclVat"].CellTemplate.ValueType = typeof(Boolean);
        }

        private void calculatePrices(string pColName, int pRowIndex)
        {
        }

        /// <summary>
        /// Puts delivery and discount on a tax-inclusive basis, then adds the inclusive totals of
        /// ticked rows. Example at 15%: delivery 100 exclusive becomes 115 (tax 15); discount 23
        /// inclusive has tax 3; one ticked row of 230 has tax 30. Inclusive total = 115 − 23 + 230
        /// = 322, tax = 15 − 3 + 30 = 42, exclusive total = 280.
        /// </summary>
        void calculateOrderTotals()
        {
            decimal lsRowTotalsIncl;

            decimal lDeliveryCharges    = 0m; decimal lTaxAmountDel  = 0m; 
            decimal lOrderDiscount      = 0m; decimal lTaxAmountDis  = 0m; 
            decimal lTotalIncl          = 0m; decimal lTaxAmount     = 0m; decimal lTotalExcl = 0m;
            // Empty or non-numeric tax text makes Convert.ToDecimal throw here.
            decimal lTaxPercent         = Convert.ToDecimal(this.TaxPercTextBox.Text);

            // Get Delivery charges total and tax amount.
            if (DeliveryChargesTextBox.Text.Length > 0)
            {
                lDeliveryCharges    = this.DeliveryIncludeTaxCheckBox.Checked     ? Convert.ToDecimal(DeliveryChargesTextBox.Text)     : addTax(lTaxPercent, Convert.ToDecimal(DeliveryChargesTextBox.Text));
                lTaxAmountDel       = getTaxAmount(lTaxPercent, lDeliveryCharges);
            }

            // Get Discount total and tax amount.
            if (SupplierDiscountTextBox.Text.Length > 0)
            {
                lOrderDiscount      = this.DiscountIncludeTaxCheckBox.Checked      ? Convert.ToDecimal(SupplierDiscountTextBox.Text)    : addTax(lTaxPercent, Convert.ToDecimal(SupplierDiscountTextBox.Text));
                lTaxAmountDis       = getTaxAmount(lTaxPercent, lOrderDiscount);
            }
           
            // The discount is subtracted both from the total and from the tax, since both are
            // treated as inclusive amounts.
            lTotalIncl              = lDeliveryCharges  - lOrderDiscount;
            lTaxAmount              = lTaxAmountDel     - lTaxAmountDis;

            // Get the row tax amounts.
            foreach (DataGridViewRow lDataRow in this.ProductsDataGridView.Rows)
            {
                lsRowTotalsIncl = 0m;

                // Only selected rows are counted.
                if (lDataRow.Cells["Selected"].Value != null && (bool)lDataRow.Cells["Selected"].Value == true)
                {
                    // Rows whose inclusive total cell does not parse add nothing.
                    if (lDataRow.Cells["hdrPriceIncl"].Value != null && decimal.TryParse(lDataRow.Cells["hdrPriceIncl"].Value.ToString(), out lsRowTotalsIncl))
                    {
                        lTotalIncl += lsRowTotalsIncl;
                        // Rows flagged Ex. Vat add their full amount to the inclusive total but no
                        // tax, so that amount also lands wholly in the exclusive total.
                        if (lDataRow.Cells["hdrExclVat"].Value != null && !(bool)lDataRow.Cells["hdrExclVat"].Value) lTaxAmount += getTaxAmount(lTaxPercent, lsRowTotalsIncl);
                    }
                }
                else continue;
            }

            lTotalExcl = lTotalIncl - lTaxAmount;

            // The format string includes a leading space, so every figure is shown with one space
            // before it.
            this.DetailsDiscountTxb.Text        = lOrderDiscount.ToString(" 0.00");
            this.DetailsDeliveryChargesTxb.Text = lDeliveryCharges.ToString(" 0.00");
            this.DetailsTotalExclTxb.Text       = lTotalExcl.ToString(" 0.00");
            this.DetailsTotalInclTxb.Text       = lTotalIncl.ToString(" 0.00");
            this.DetailsTaxAmmountTxb.Text      = lTaxAmount.ToString(" 0.00");
        }
        /// <summary>
        /// Adds tax to an exclusive amount: 100 at 15% gives 100 × 1.15 = 115.
        /// </summary>
        private decimal addTax(decimal pTaxPercentage, decimal pAmountExcl)
        {
            return pAmountExcl * (1 + (pTaxPercentage / 100));
        }
        /// <summary>
        /// Removes tax from an inclusive amount: 115 at 15% gives 115 − 15 = 100.
        /// </summary>
        private decimal removeTax(decimal pTaxPercentage, decimal pAmountInc)
        {
            return pAmountInc - getTaxAmount(pTaxPercentage, pAmountInc);
        }

        /// <summary>
        /// Returns the tax portion of an inclusive amount: 115 − 115 / 1.15 = 15. At 0% it returns
        /// 0.
        /// </summary>
        private decimal getTaxAmount(decimal pTaxPercentage, decimal pAmountIncl)
        {
            return (pAmountIncl - (pAmountIncl / (1 + (pTaxPercentage / 100))));
        }
        #region WarehouseCode
        

        /// <summary>
        /// Lists each active storage area in both storage combos and preselects area ID 1 in both;
        /// without an active area 1, nothing is preselected.
        /// </summary>
        private void loadStorageAreas()
        {
            SdlCache.ComboStruct lStorageAreaCombo = new SdlCache.ComboStruct();
            foreach (StorageArea sa in SdlCache.StorageAreas)
            {
                if (!sa.IsActive) continue;
                lStorageAreaCombo.mID = sa.AreaID;
                lStorageAreaCombo.mDesc = sa.Name;
                this.StorageAreaComboBox.Items.Add(lStorageAreaCombo);
                this.ProductsViewStorageAreaComboBox.Items.Add(lStorageAreaCombo);

                if (sa.AreaID == 1)
                {
                    this.StorageAreaComboBox.SelectedItem = lStorageAreaCombo;
                    this.ProductsViewStorageAreaComboBox.SelectedItem = lStorageAreaCombo;
                }

            }

        }

        /// <summary>
        /// Selects the area with the given ID in both combos; an unknown ID leaves both as they
        /// were.
        /// </summary>
        private void setSelectedStorageArea(int pStorageAreaID)
        {
            foreach (SdlCache.ComboStruct lc in StorageAreaComboBox.Items)
            {
                if (pStorageAreaID == lc.mID)
                {
                    this.StorageAreaComboBox.SelectedItem = lc;
                    this.ProductsViewStorageAreaComboBox.SelectedItem = lc;
                    break;
                }
            }
        }

        #endregion
        #region UIChanges

        /// <summary>
        /// Also wired to the grid's value-changed event. A click on an Ex. Vat checkbox is
        /// committed at once, so the new value applies without first leaving the cell.
        /// </summary>
        private void ProductsDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == this.ProductsDataGridView.Rows[e.RowIndex].Cells["hdrExclVat"].ColumnIndex)
                this.ProductsDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        /// <summary>
        /// Toggling Ex. Vat swaps which total column is editable. Checked makes the inclusive total
        /// grey and copies the exclusive total into it; unchecked rebuilds it as unit price ×
        /// quantity, for example 11.50 × 4 = 46.00. Totals are then recomputed.
        /// </summary>
        private void ProductsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (mIgnore) return;

            if (e.RowIndex < 0) return;

            if (e.ColumnIndex == this.ProductsDataGridView.Rows[e.RowIndex].Cells["hdrExclVat"].ColumnIndex)
            {
                DataGridViewCheckBoxCell lCheckCell = (DataGridViewCheckBoxCell)ProductsDataGridView.Rows[e.RowIndex].Cells["hdrExclVat"];
                // Reads the value being edited, so the change in the box is seen before it is
                // committed.
                bool lbIncludes = Convert.ToBoolean(lCheckCell.EditedFormattedValue);
                this.ProductsDataGridView.Rows[e.RowIndex].Cells["hdrPriceIncl"].ReadOnly = lbIncludes;
                this.ProductsDataGridView.Rows[e.RowIndex].Cells["hdrPriceIncl"].Style.BackColor = (lbIncludes ? Color.Gainsboro : Color.White);

                this.ProductsDataGridView.Rows[e.RowIndex].Cells["hdrPriceExcl"].ReadOnly = !lbIncludes;
                this.ProductsDataGridView.Rows[e.RowIndex].Cells["hdrPriceExcl"].Style.BackColor = (!lbIncludes ? Color.Gainsboro : Color.White);

                decimal lsTaxPercent = Convert.ToDecimal(this.TaxPercTextBox.Text);

                decimal lsUnitsOrdered;
                decimal.TryParse(this.ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitsOrdered"].EditedFormattedValue.ToString(), out lsUnitsOrdered);

                decimal lsUnitPriceIncl;
                decimal.TryParse(this.ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].EditedFormattedValue.ToString(), out lsUnitPriceIncl);

                // The guard stops this write from coming back into value-change handling.
                mIgnore = true;
                this.ProductsDataGridView.Rows[e.RowIndex].Cells["hdrPriceIncl"].Value = lbIncludes
                    ? this.ProductsDataGridView.Rows[e.RowIndex].Cells["hdrPriceExcl"].Value
                    : (lsUnitPriceIncl * lsUnitsOrdered).ToString("0.00");
                mIgnore = false;

                this.calculateOrderTotals();
            }
        }

        private void StorageAreaComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only areas with a positive ID are mirrored into the product view's storage combo.
            if (this.StorageAreaComboBox.SelectedItem != null)
            {
                SdlCache.ComboStruct lCombo = (SdlCache.ComboStruct)this.StorageAreaComboBox.SelectedItem;
                if (lCombo.mID > 0)
                {
                    this.ProductsViewStorageAreaComboBox.SelectedItem = lCombo;
                }
            }
        }

        private void SearchTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marks Tab as an input key, so KeyDown receives it instead of focus moving to the
            // next control.
            if (e.KeyData == Keys.Tab)
                e.IsInputKey = true;
        }

        private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Tab jumps from the search box into the units-ordered cell of the first visible row
            // and starts editing. With no displayed rows the index is negative and nothing
            // happens.
            if (e.KeyData == Keys.Tab)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                int i = ProductsDataGridView.FirstDisplayedScrollingRowIndex;
                if (i < 0) return;
                this.ProductsDataGridView.CurrentCell = this.ProductsDataGridView.Rows[i].Cells[hdrUnitsOrdered.Index];
                this.ProductsDataGridView.BeginEdit(true);
            }
        }

        private void ProductsDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // Clicking a unit-price cell fills its tooltip on demand.
            if (e.ColumnIndex == hdrUnitPriceIncl.Index) setUnitToolTipText(this.ProductsDataGridView.Rows[e.RowIndex]);
        }

        private void setUnitToolTipText(DataGridViewRow pDataGridViewRow)
        {
            DataGridViewCell lDataGridViewCell = pDataGridViewRow.Cells[hdrUnitPriceIncl.Index];
            // The server is asked for the last price only once per cell; later calls reuse the
            // stored tooltip.
            if (String.IsNullOrEmpty(lDataGridViewCell.ToolTipText))
            {
                int lsProductID = Convert.ToInt32(pDataGridViewRow.Tag);
                lDataGridViewCell.ToolTipText = getUnitTooltipText(lsProductID);
            }
        }

        private string getUnitTooltipText(int pProductID)
        {
            string lsTooltipText = String.Empty;
            decimal lLastPrice = 0;

            // Product IDs of 0 or below skip the lookup and show 0.00.
            if(pProductID > 0)
            {
                lLastPrice = DBServer.GetProductLastPrice(pProductID);
            }

            lsTooltipText += "Last Unit Price (Excl.) = " + lLastPrice.ToString("0.00");

            return lsTooltipText;
        }
        #endregion

        /// <summary>
        /// Receive All. Pending edits are first committed by cycling through the first row's
        /// quantity cells. Then, once any row has had positive quantities entered, every row's
        /// received units are set to its ordered units, outstanding is recomputed and the row is
        /// ticked. The grid needs at least one row.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Moving the current cell and running a begin/end edit pushes any pending typed value
            // through CellLeave, which sets the flag checked below.
            this.ProductsDataGridView.CurrentCell = this.ProductsDataGridView.Rows[0].Cells["hdrUnitsOrdered"];
            this.ProductsDataGridView.BeginEdit(true);
            this.ProductsDataGridView.EndEdit();
            this.ProductsDataGridView.CurrentCell = this.ProductsDataGridView.Rows[0].Cells["hdrUnitsRecieved"];
            this.ProductsDataGridView.BeginEdit(true);
            this.ProductsDataGridView.EndEdit();
            foreach (DataGridViewRow lDataGridViewRow in this.ProductsDataGridView.Rows)
            {
                if (mHasChanged)
                {
                    decimal lUnitsOrd;
                    decimal lUnitsRec;
                    decimal.TryParse(this.ProductsDataGridView.Rows[lDataGridViewRow.Index].Cells["hdrUnitsOrdered"].EditedFormattedValue.ToString(), out lUnitsOrd);
                    this.ProductsDataGridView.Rows[lDataGridViewRow.Index].Cells["hdrUnitsRecieved"].Value = lUnitsOrd;

                    decimal.TryParse(this.ProductsDataGridView.Rows[lDataGridViewRow.Index].Cells["hdrUnitsRecieved"].EditedFormattedValue.ToString(), out lUnitsRec);

                    // Outstanding is recomputed from the received value just written, so it
                    // normally comes out as 0.
                    this.ProductsDataGridView.Rows[lDataGridViewRow.Index].Cells["hdrUnitsOutstanding"].Value = (lUnitsOrd - lUnitsRec).ToString();

                    this.ProductsDataGridView.Rows[lDataGridViewRow.Index].Cells["Selected"].Value = true;
                }
            }
        }


    }
}
