/*
 * Drives a two-stage goods-received entry form. In the header stage the user supplies the
 * supplier, reference numbers, delivery date, invoice tax percentage, supplier discount, delivery
 * charge, currency, storage area and employee; SaveHeaderButton_Click checks them through
 * doChecks, and changeFormSize(false) then swaps to the detail grid. Products reach the grid only
 * through addGRVProducts, which stores each product ID in the row Tag for saves and returns to
 * read back. Grid edits go to OrderDataGrid_CellValueChanged, which derives the sibling price, tax
 * and total cells and calls updateOrderTotal to rebuild the totals boxes; the flags mUpdate,
 * mIgnore and mDoDataChangeCheck keep the code's own cell writes from starting another pass.
 * doSave either runs saveHeader, saveDetails and saveGoodsOnHand in turn, stopping at the first
 * false, or, in return mode, runs saveGoodsReturned, which checks stock balances before it writes.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using Logging = System.Diagnostics.Debug;
using SdlBase;
using SulReports;
using System.Linq;
using SharedUtils;
using SdlBase.SemperWCF.Structs;
using System.Text.RegularExpressions;
using System.ComponentModel;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF;
using System.Drawing;
using System.Globalization;
#endregion Using directives

namespace WelroVex
{
    public partial class GoodsReceive : FormTemplate
    {

        #region struct ComboStruct
        /// <summary>
        /// Item type for the foreign-currency combo box. It carries the exchange rate and symbol
        /// that convertCurrAmount and the total labels read back from the selected item, so the
        /// list itself holds every value needed to convert amounts.
        /// </summary>
        private struct ComboStruct
        {
            /// <summary>
            /// Exchange rate applied by convertCurrAmount; the &lt;None&gt; entry carries 1, and
            /// convertCurrAmounts skips any entry whose ID is not above zero, so that entry never
            /// changes an amount.
            /// </summary>
            public decimal Rate;
            public string Text;
            public Int32 ID;
            /// <summary>
            /// Symbol placed in front of " 0.00" in the custom numeric format strings that
            /// updateOrderTotal and doSave use, so every total box shows it as a prefix.
            /// </summary>
            public string CurrancySymbol;

            /// <summary>
            /// ComboBox shows each item through ToString, so returning Text makes the drop-down
            /// list the currency names.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }
        #endregion struct ComboStruct

        #region Fields

        /// <summary>
        /// Supplier or venue account chosen in ChangeSupplierButton_Click; an accountID of zero or
        /// less counts as "no supplier" in SaveHeaderButton_Click, and its name goes into the
        /// details window title and the return confirmation.
        /// </summary>
        private SdlBase.SemperWCF.SdlAccount mAccount;
        /// <summary>
        /// True when the chosen account has a VenueReference. It makes the header step fetch lines
        /// from the supplier service, disables manual product adding, makes doChecks demand an
        /// internet connection, and stops changeFormSize from opening the product picker.
        /// </summary>
        private bool mIsOnlineSupplier;
        /// <summary>
        /// False while addGRVProducts fills rows, so CellValueChanged only reacts to the
        /// units-received column during that time; addGRVProducts sets it back to true when it
        /// finishes.
        /// </summary>
        private bool mDoDataChangeCheck = false;
        /// <summary>
        /// Main gate for OrderDataGrid_CellValueChanged: when false the handler returns before
        /// recalculating. Each switch case clears it while it writes sibling cells and sets it
        /// again afterwards, so derived writes do not run the calculation again. doChecks also
        /// reads it to relax one duplicate-number test.
        /// </summary>
        private bool mUpdate;
        /// <summary>
        /// One-shot skip flag: when set, the next CellValueChanged pass clears it and returns
        /// without recalculating. It is raised before the code resets a cell after bad input and
        /// while exclVatChanged rewrites a row.
        /// </summary>
        private bool mIgnore;
        /// <summary>
        /// True when the form shows an entry that is already saved. The header Continue button then
        /// only renames the reference number, and editing the tax-inclusive unit price keeps the
        /// row's stored tax percentage instead of taking the invoice percentage.
        /// </summary>
        private bool mViewPrevEntry;
        private bool mCopyGRV;
        /// <summary>
        /// Return mode. doSave routes to saveGoodsReturned, closing the form never deletes the
        /// header row, and units-to-return edits larger than the units still held disable Save
        /// &amp; Close.
        /// </summary>
        private bool mSupplierReturn;

        /// <summary>
        /// WAIT DIALOG
        /// </summary>
        private SdlBase.SulWaitDiag wait;

        /// <summary>
        /// ORDER NUMBER TO VIEW
        /// </summary>
        private readonly string mOrderNumber;

        /// <summary>
        /// Tax part of the delivery charge, shared between SaveHeaderButton_Click, updateOrderTotal
        /// and the save confirmation in doSave. Inclusive delivery of 115 at 15% gives 115*15/115 =
        /// 15; exclusive delivery of 100 at 15% gives 100*15/100 = 15.
        /// </summary>
        private decimal mDeliveryTaxAmount = 0;

        /// <summary>
        /// EVENT TO CALL REFRESH METHOD AFTER SAVING AN ORDER
        /// </summary>
        public static event refreshFunc callerRefreshFunc;

        /// <summary>
        /// DELETATE
        /// </summary>
        public delegate void refreshFunc();

        #endregion Fields

        #region Designer Crap

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.GroupBox HeaderGroupBox;
        public System.Windows.Forms.TextBox RefNoTextBox;
        private System.Windows.Forms.Label InvNoLabel;
        private System.Windows.Forms.TextBox OrderNoTextBox;
        private System.Windows.Forms.Label OrderNoLabel;
        private System.Windows.Forms.Button ChangeSupplierButton;
        private System.Windows.Forms.TextBox SupplierNameTextBox;
        private System.Windows.Forms.Label SupplierName;
        private System.Windows.Forms.Label EmployeeLabel;
        private System.Windows.Forms.ComboBox UsersComboBox;
        /// <summary>
        /// Line-item grid. Each row's Tag holds the product ID that addGRVProducts assigns, and
        /// saveDetails, saveGoodsReturned and the product-change recalculation all cast it back to
        /// an int.
        /// </summary>
        private SharedUtils.TabDataGridView OrderDataGrid;
        private System.Windows.Forms.Button SaveCloseButton;
        private System.Windows.Forms.Button SaveHeaderButton;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.TextBox VenueAccountTextBox;
        private System.Windows.Forms.Label VenueAccountLabel;
        private System.Windows.Forms.Label OrderTotalLabel;
        private System.Windows.Forms.ComboBox StorageAreaComboBox;
        private System.Windows.Forms.Label StorageAreaLabel;
        private System.Windows.Forms.TextBox InvTaxPercTextBox;
        private System.Windows.Forms.Label InvTaxLabel;
        private System.Windows.Forms.TextBox SupplierDiscountTextBox;
        private System.Windows.Forms.Label SupplierDiscountLabel;
        private System.Windows.Forms.Button AddProductButton;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.CheckBox DiscountIncludeTaxCheckBox;
        private System.Windows.Forms.TextBox DeliveryTextBox;
        private System.Windows.Forms.Label DeliveryLabel;
        private System.Windows.Forms.GroupBox TotalsGroupBox;
        private System.Windows.Forms.TextBox InvoiceTotalExclTextBox;
        private System.Windows.Forms.Label LineItemsLabel;
        private System.Windows.Forms.TextBox InvoiceTotalTextBox;
        private System.Windows.Forms.Label InvoiceTotalLabel;
        private System.Windows.Forms.TextBox PlusDeliveryTextBox;
        private System.Windows.Forms.Label PlusDeliveryLabel;
        private System.Windows.Forms.TextBox LessDiscountTextBox;
        private System.Windows.Forms.Label LessDiscountLabel;
        private System.Windows.Forms.Panel DetailsPanel;
        private System.Windows.Forms.Button AddProducts;
        private System.Windows.Forms.Button RemoveButton;
        private System.Windows.Forms.Button HeaderCloseButton;
        private System.Windows.Forms.CheckBox DeliveryIncludeTaxCheckBox;
        private System.Windows.Forms.Label DeliveryIncludingTaxTotalLabel;
        private System.Windows.Forms.TextBox InvoiceTaxTextBox;
        private System.Windows.Forms.Label InvoiceTaxLabel;
        private System.Windows.Forms.Label LineTaxLabel;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.DateTimePicker DeliveryDatedateTimePicker;
        private System.Windows.Forms.Button buttonDeSelectAll;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.TextBox LineItemsDiscountTxb;
        private System.Windows.Forms.Label label1;
        private DataGridViewTextBoxColumn hdrProduct;
        private DataGridViewTextBoxColumn hdrUnitsToReturn;
        private DataGridViewTextBoxColumn hdrMeasurementType;
        private DataGridViewTextBoxColumn hdrMeasurement;
        private DataGridViewTextBoxColumn hdrTotNumUnits;
        private DataGridViewTextBoxColumn hdrTotalUnits;
        private DataGridViewTextBoxColumn hdrTaxPerc;
        private DataGridViewTextBoxColumn hdrNumUnits;
        private DataGridViewTextBoxColumn hdrNumUnitsReturned;
        /// <summary>
        /// Tax-exclusive unit price column. The units-to-return recalculation reads this cell's Tag
        /// rather than its Value as the base price.
        /// </summary>
        private DataGridViewTextBoxColumn hdrUnitPrice;
        private DataGridViewTextBoxColumn hdrUnitPriceIncl;
        private DataGridViewTextBoxColumn hdrTotalExcl;
        private DataGridViewTextBoxColumn hdrTaxAmount;
        private DataGridViewTextBoxColumn hdrTotal;
        /// <summary>
        /// Per-row "Ex Vat" flag. When it is set the row carries no tax, and the editable cells
        /// move from the tax-inclusive columns to the tax-exclusive ones.
        /// </summary>
        private DataGridViewCheckBoxColumn hdrExclVat;
        /// <summary>
        /// Hidden column whose value saveGoodsReturned copies into each return record's GoodsID.
        /// </summary>
        private DataGridViewTextBoxColumn hdrGoodsID;
        private DataGridViewTextBoxColumn hdrLineItemDiscountExcl;
        private DataGridViewTextBoxColumn hdrLineItemDiscountIncl;
        private Label labelForeignCurrency;
        /// <summary>
        /// View-in-local-currency toggle. Each change runs convertCurrAmounts, and updateOrderTotal
        /// picks the local or the selected foreign symbol from its state.
        /// </summary>
        private CheckBox checkBoxViewLocalCurr;
        /// <summary>
        /// Currency list filled by loadForeignCurrencies. The selected ComboStruct supplies the
        /// rate and symbol used across the totals and the save confirmation.
        /// </summary>
        private ComboBox comboBoxForeignCurrency;

        #endregion

        /// <summary>
        /// Rebuilds the currency list as a &lt;None&gt; entry followed by every currency from the
        /// database, and selects the entry whose number matches pCurrencyNumber (-1 selects
        /// &lt;None&gt;). Each struct is boxed when it is added, and assigning SelectedItem boxes
        /// an equal copy; ValueType equality compares fields, so the list still finds the matching
        /// item.
        /// </summary>
        private void loadForeignCurrencies(int pCurrencyNumber)
        {
            ComboStruct combo = new ComboStruct();
            // The database is queried on every call; nothing is cached here.
            List<SdhCurrency> allCurrencies = SdlDB.DBServer.LoadAllCurrencies();
            comboBoxForeignCurrency.Items.Clear();

            //Add none to default combo
            combo.Text = "<None>";
            // ID -1 marks "no foreign currency"; convertCurrAmounts only converts when the ID is
            // above zero.
            combo.ID = -1;
            // A rate of 1 leaves amounts unchanged if this entry is ever used in a conversion.
            combo.Rate = 1m;
            combo.CurrancySymbol = SdlCache.ActiveVenueCurrencySymbol;
            comboBoxForeignCurrency.Items.Add(combo);
            // When the caller passes -1, the local entry is the starting selection.
            if (pCurrencyNumber == -1)
                comboBoxForeignCurrency.SelectedItem = combo;

            if (SdlCache.ListIsNullOrEmpty(allCurrencies) == false)
            {
                foreach (SdhCurrency currency in allCurrencies)
                {
                    combo = new ComboStruct();
                    combo.Text = currency.Name;
                    combo.ID = currency.CurrencyNumber;
                    combo.Rate = currency.ExchangeRate;
                    combo.CurrancySymbol = currency.Symbol;
                    comboBoxForeignCurrency.Items.Add(combo);
                    // The currency whose number matches the caller's becomes the selection; if
                    // none matches and the caller did not pass -1, nothing is selected.
                    if (currency.CurrencyNumber == pCurrencyNumber)
                        comboBoxForeignCurrency.SelectedItem = combo;
                }
            }
            else
            {
                // With no currencies available the combo is disabled, leaving only the <None>
                // entry.
                comboBoxForeignCurrency.Enabled = false;
            }
        }

        /// <summary>
        /// Passes straight through to the base form caption; changeFormSize writes it to build the
        /// detail-view title from the order, reference and supplier.
        /// </summary>
        public sealed override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        private void setDataGridTypes()
        {

        }


        #region Methods

        /// <summary>
        /// Enforce data enhring rules
        /// </summary>
        private void doEnforcing()
        {
            // Limits each header box to the stored column length from SdlCache.UIColumnLength and
            // to a list of allowed characters passed to SulValidateText; the delivery box accepts
            // only digits and a dot.
            SulValidateText.initialise(RefNoTextBox, SdlCache.UIColumnLength("SdlGoodsReceivedHeader", "InvoiceNumber"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü");
            SulValidateText.initialise(OrderNoTextBox, SdlCache.UIColumnLength("SdlGoodsReceivedHeader", "OrderNumber"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            SulValidateText.initialise(VenueAccountTextBox, SdlCache.UIColumnLength("SdlGoodsReceivedHeader", "VenueAccountNumber"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            SulValidateText.initialise(DeliveryTextBox, SdlCache.UIColumnLength("SdlGoodsReceivedHeader", "DeliveryCost"), "0-9,.");
        }
        /// <summary>
        /// Load registered users
        /// </summary>
        private void loadUsers()
        {

            // Adds every active user to the employee combo under its display name and selects the
            // entry of the user who is logged in; inactive users are skipped.
            SdlCache.EmployeeInfo combo = new SdlCache.EmployeeInfo();

            foreach (SdlUser user in SdlCache.Users)
            {
                if (user.IsActive == false)
                    continue;

                combo.mName = SdlCache.DisplayName(user.UserID);
                combo.mUserID = user.UserID;
                UsersComboBox.Items.Add(combo);
                if (user.UserID == SdlCache.ActiveUserID)
                    UsersComboBox.SelectedItem = combo;
            }
        }
        /// <summary>
        /// Load storage areas
        /// </summary>
        private void loadStorageAreas()
        {
            // Adds every active storage area to the combo and preselects the area whose AreaID is
            // 1; if that area is inactive or missing, nothing is selected and doChecks later asks
            // for an area.
            SdlCache.ComboStruct combo = new SdlCache.ComboStruct();
            foreach (StorageArea storage in SdlCache.StorageAreas)
            {
                if (storage.IsActive == false)
                    continue;

                combo.mID = storage.AreaID;
                combo.mDesc = storage.Name;
                StorageAreaComboBox.Items.Add(combo);
                if (storage.AreaID == 1)
                    StorageAreaComboBox.SelectedItem = combo;
            }
        }
        /// <summary>
        /// Save header info
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveHeaderButton_Click(object sender, EventArgs e)
        {
            // Works out the delivery tax before any check, using the inclusive formula
            // D*t/(100+t), for example 115*15/115 = 15. It is 0 when delivery excludes tax or is
            // blank; updateOrderTotal later fills in the exclusive case.
            this.mDeliveryTaxAmount = DeliveryIncludeTaxCheckBox.Checked && !string.IsNullOrEmpty(DeliveryTextBox.Text) ? Convert.ToDecimal(DeliveryTextBox.Text) * Convert.ToDecimal(this.InvTaxPercTextBox.Text.Trim()) / (100 + Convert.ToDecimal(this.InvTaxPercTextBox.Text.Trim())) : 0;

            // A supplier has to be chosen before the header can move on; the account ID is the
            // test, not the name box.
            if (this.mAccount.accountID <= 0)
            {
                MessageBox.Show("First select the supplier !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                ChangeSupplierButton.Focus();
                return;
            }
            // The account counts as an online supplier only when it has a venue reference; manual
            // product buttons are then turned off so lines come from the supplier's data.
            this.mIsOnlineSupplier = this.mAccount.accountID > 0 && !string.IsNullOrEmpty(this.mAccount.VenueReference);
            if (mIsOnlineSupplier)
                AddProductButton.Enabled = AddProducts.Enabled = false;

            OrderDataGrid.Columns["hdrProduct"].HeaderText = "Product";
            // An existing entry skips doChecks entirely; the only header change allowed is
            // renaming the reference number.
            if (mViewPrevEntry)
            {
                try
                {
                    // Nothing runs when the reference is unchanged; the form just moves to the
                    // detail view.
                    if (mOrderNumber != RefNoTextBox.Text)
                    {
                        // The new reference is rejected if any goods-received header already uses
                        // it as its order number.
                        if (SdlDB.DBServer.CountRows("SdlGoodsReceivedHeader", "WHERE OrderNumber=" + SdlDB.SQLString(RefNoTextBox.Text.ToString(), false)) > 0)
                        {
                            MessageBox.Show(this, "Reference number already exists! \nPlease correct this before continuing.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            RefNoTextBox.Focus();
                            RefNoTextBox.SelectAll();
                            return;
                        }
                        else
                        {
                            this.wait = new SulWaitDiag("Updating Reference Number...", "Updating");
                            Cursor = Cursors.WaitCursor;
                            // Moves the entry to the new reference in the header, detail and
                            // goods-on-hand tables, matching on the original mOrderNumber passed
                            // to this form.
                            SdlDB.DBServer.SetDataSet1("UPDATE SdlGoodsReceivedHeader SET OrderNumber=" + SdlDB.SQLString(RefNoTextBox.Text, false) + " WHERE OrderNumber=" + SdlDB.SQLString(mOrderNumber, false));
                            SdlDB.DBServer.SetDataSet1("UPDATE SdlGoodsReceivedDetail SET OrderNumber=" + SdlDB.SQLString(RefNoTextBox.Text, false) + " WHERE OrderNumber=" + SdlDB.SQLString(mOrderNumber, false));
                            SdlDB.DBServer.SetDataSet1("UPDATE SdlGoodsOnHand SET OrderNumber=" + SdlDB.SQLString(RefNoTextBox.Text, false) + " WHERE OrderNumber=" + SdlDB.SQLString(mOrderNumber, false));
                            wait.kill();
                            Cursor = Cursors.Default;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The wait dialog may not exist yet if the duplicate check threw, so it is
                    // only closed when it was created.
                    if (this.wait != null)
                        this.wait.kill();
                    Cursor = Cursors.Default;
                    MessageBox.Show(this, "Could not update the reference number !\n" + ex.Message, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                // Totals are rebuilt from the loaded rows before the detail panel is shown.
                this.updateOrderTotal();
                changeFormSize(false);
            }
            else
            {
                // A new entry must pass every header check in doChecks before the grid is
                // unlocked.
                if (doChecks())
                {
                    if (this.mIsOnlineSupplier)
                    {
                        // For an online supplier, every line of every goods-received document from
                        // the ShInterface service becomes a ProductDetails with ProdID -1. That
                        // tells addGRVProducts to match the venue product by the supplier's
                        // product name.
                        ShInterface.Bidfoods service = new ShInterface.Bidfoods(this.mAccount);
                        List<ShInterface.Bidfoods.GRV> GRVs = service.GRVs;
                        List<GoodsRecieveProductSelect.ProductDetails> grvProducts = new List<GoodsRecieveProductSelect.ProductDetails>();
                        if (GRVs != null)
                        {
                            foreach (ShInterface.Bidfoods.GRV grv in GRVs)
                            {
                                foreach (ShInterface.Bidfoods.GRVLine line in grv.LineItems)
                                {
                                    grvProducts.Add(new GoodsRecieveProductSelect.ProductDetails()
                                    {
                                        ProdID = -1,
                                        UnitsRecieved = line.Qty.ToString(),
                                        TotalUnitsRecieved = line.Qty.ToString(),
                                        UnitPriceTaxExcl = line.UnitpriceExcl.ToString(),
                                        UnitPriceTaxIncl = line.UnitpriceIncl.ToString(),
                                        TaxAmmount = line.VatAmount.ToString(),
                                        TotalExcl = line.ExtendedCostExcl.ToString(),
                                        TotalIncl = line.ExtendedCostIncl.ToString(),
                                        TotalUnits = "0",
                                        Discount = "0",
                                        ExVatTick = false,
                                        SupplierProduct = line.ProductName,
                                        SupplierUOM = line.UOM
                                    });
                                }
                            }
                        }
                        // An empty or null list makes addGRVProducts return at once, so a supplier
                        // with no documents simply adds no rows.
                        addGRVProducts(grvProducts);
                    }

                    // Once the header is accepted it is frozen and the grid becomes the place to
                    // edit.
                    OrderDataGrid.Enabled = true;
                    HeaderGroupBox.Enabled = false;

                    // The units-to-return column is shown for new entries as well, so returns can
                    // be entered in this grid.
                    OrderDataGrid.Columns["hdrUnitsToReturn"].Visible = true;
                    this.updateOrderTotal();
                    this.changeFormSize(false);
                }
            }
        }

        /// <summary>
        /// Turns each grid row into a DetailsStruct for the current reference, updates the
        /// product's cost price as it goes, and returns the result of SaveGoodsReceivedDetails. A
        /// row missing a product, units or price closes the wait dialog that doSave opened and
        /// returns false.
        /// </summary>
        private bool saveDetails()
        {
            List<DetailsStruct> pGoodsReceivedDetailsLists = new List<DetailsStruct>();
            foreach (DataGridViewRow tmpRow in OrderDataGrid.Rows)
            {
                if (tmpRow.IsNewRow == false)
                {
                    DetailsStruct tmpDetail = new DetailsStruct();
                    tmpDetail.OrderNumber = RefNoTextBox.Text.Trim();
                    // The product ID comes from the row Tag set by addGRVProducts; the product
                    // cell only has to be non-null here.
                    if (tmpRow.Cells["hdrProduct"].Value != null)
                        tmpDetail.ProductID = (int)tmpRow.Tag;
                    else
                    {
                        MessageBox.Show("Please select a product first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        wait.kill();
                        return false;
                    }
                    if (tmpRow.Cells["hdrNumUnits"].Value == null)
                    {
                        MessageBox.Show("Please enter the number of units received !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        wait.kill();
                        return false;
                    }
                    if (tmpRow.Cells["hdrUnitPrice"].Value == null)
                    {
                        MessageBox.Show("Please enter the unit price !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        wait.kill();
                        return false;
                    }
                    tmpDetail.UnitsReceived = Convert.ToDecimal(tmpRow.Cells["hdrNumUnits"].Value);
                    // Unit price is worked back from the tax-exclusive line total, e.g. 100 / 4
                    // units = 25. inputOK has already rejected rows with zero units, so the
                    // decimal division does not divide by zero.
                    tmpDetail.UnitPrice = Convert.ToDecimal(tmpRow.Cells["hdrTotalExcl"].Value) / Convert.ToDecimal(tmpRow.Cells["hdrNumUnits"].Value);
                    // The measured total (such as millilitres) is used when it is positive;
                    // otherwise the raw units received count, e.g. TotalUnits 3000 for four 750 ml
                    // bottles, or 4 for plain units.
                    tmpDetail.TotalUnits = Convert.ToDecimal(Convert.ToDecimal(tmpRow.Cells["hdrTotalUnits"].Value.ToString()) > 0 ? tmpRow.Cells["hdrTotalUnits"].Value.ToString() : tmpRow.Cells["hdrNumUnits"].Value.ToString());
                    // Stock on hand for this line starts out equal to everything received.
                    tmpDetail.TotalGoodsOnHand = tmpDetail.TotalUnits;
                    tmpDetail.TaxPercentage = Convert.ToDouble(tmpRow.Cells["hdrTaxPerc"].Value);
                    // Maps the measurement text to an ID by type: a weight lookup for "mg", a
                    // volume lookup for "ml", and 0 for plain units or when no measurement is set.
                    if (tmpRow.Cells["hdrMeasurement"].Value != null)
                    {
                        if (tmpRow.Cells["hdrMeasurementType"].Value.ToString() == "mg")
                        {
                            tmpDetail.MeasurementID = SdlCache.GetProductWeightID(tmpRow.Cells["hdrMeasurement"].Value.ToString());
                        }
                        else if (tmpRow.Cells["hdrMeasurementType"].Value.ToString() == "ml")
                        {
                            tmpDetail.MeasurementID = SdlCache.GetProductVolumeID(tmpRow.Cells["hdrMeasurement"].Value.ToString());
                        }
                        else if (tmpRow.Cells["hdrMeasurementType"].Value.ToString() == "Units")
                        {
                            tmpDetail.MeasurementID = 0;
                        }
                    }
                    else
                    {
                        tmpDetail.MeasurementID = 0;
                    }
                    tmpDetail.Discount = Convert.ToDecimal(tmpRow.Cells["hdrLineItemDiscountExcl"].Value.ToString());
                    // Spreads the tax-exclusive line discount over the units. With unit price 25,
                    // discount 8 and 4 units, the stored price is 25 - 8/4 = 23.
                    tmpDetail.UnitPrice = tmpDetail.UnitPrice - tmpDetail.Discount / Convert.ToDecimal(tmpRow.Cells["hdrNumUnits"].Value);
                    pGoodsReceivedDetailsLists.Add(tmpDetail);

                    // The product's cost price is saved as each row is processed, before the batch
                    // of details is written at the end.
                    SdhProduct product = SdlCache.GetProduct(tmpDetail.ProductID);
                    product.CostPrice = tmpDetail.UnitPrice;
                    SdlDB.DBServer.SaveProduct(ref product);
                }
            }
            return SdlDB.DBServer.SaveGoodsReceivedDetails(pGoodsReceivedDetailsLists);
        }

        /// <summary>
        /// Builds return records for every row with a positive units-to-return value, asks the user
        /// to confirm, and saves them. Stock items are first checked against the balance this
        /// delivery left in the chosen storage area, and the user may split the return across areas
        /// when that area alone is short. It returns false on bad rows, on a shortage, when nothing
        /// is to be returned, or when the user declines.
        /// </summary>
        private bool saveGoodsReturned()
        {
            GoodsReturnDetailsStruct grDetails;
            List<GoodsReturnDetailsStruct> grsToSave = new List<GoodsReturnDetailsStruct>();
            List<string> pGoodsList = new List<string>();
            // Storage area for the return comes from the header combo; doChecks required one to be
            // selected before the grid could open.
            SdlCache.ComboStruct storageAreaStruct = ((SdlCache.ComboStruct)(this.StorageAreaComboBox.SelectedItem));
            int storageAreaID = Convert.ToInt32(storageAreaStruct.mID.ToString());
            string orderNumber = RefNoTextBox.Text.Trim();
            SdhProduct tmpProduct = null;
            decimal unitsToReturn = 0;
            Int32 goodsID = -1; //match(Header) GRHeader to GRDetails which are exceptions
            double taxPercentage = 0;
            decimal totalGoodsOnHand = 0;
            Int32 measurementID = 0;

            //VALIDATE DATA:
            foreach (DataGridViewRow tmpRow in OrderDataGrid.Rows)
            {
                // Designer settings forbid user-added rows, so this guard only matters if that
                // setting changes.
                if (tmpRow.IsNewRow)
                    continue;

                if (tmpRow.Cells["hdrProduct"].Value == null)
                {
                    MessageBox.Show("Please select a product first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    wait.kill();
                    return false;
                }

                if (tmpRow.Cells["hdrNumUnits"].Value == null)
                {
                    MessageBox.Show("Please enter the number of units received !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    wait.kill();
                    return false;
                }

                if (tmpRow.Cells["hdrUnitPrice"].Value == null)
                {
                    MessageBox.Show("Please enter the unit price !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    wait.kill();
                    return false;
                }
            }

            //SEE IF STOCK IS AVAILABLE
            foreach (DataGridViewRow tmpRow in OrderDataGrid.Rows)
            {
                // Convert.ToDecimal turns a null cell into 0, so rows without a value are skipped
                // by the next test.
                unitsToReturn = Convert.ToDecimal(tmpRow.Cells["hdrUnitsToReturn"].Value);
                if (unitsToReturn <= 0)
                    continue;

                // Rows whose Tag no longer maps to a cached product are left out of the return
                // without a message.
                tmpProduct = SdlCache.GetProduct((Int32)tmpRow.Tag);
                if (tmpProduct == null)
                    continue;


                goodsID = Convert.ToInt32(tmpRow.Cells["hdrGoodsID"].Value);
                taxPercentage = Convert.ToDouble(tmpRow.Cells["hdrTaxPerc"].Value);
                // Same total-units rule as saveDetails: the measured total when positive,
                // otherwise units received.
                totalGoodsOnHand = Convert.ToDecimal(Convert.ToDecimal(tmpRow.Cells["hdrTotalUnits"].Value) > 0 ? tmpRow.Cells["hdrTotalUnits"].Value : tmpRow.Cells["hdrNumUnits"].Value);
                measurementID = 0;
                if (tmpRow.Cells["hdrMeasurement"].Value != null)
                {
                    if (tmpRow.Cells["hdrMeasurementType"].Value.ToString() == "mg")
                    {
                        measurementID = SdlCache.GetProductWeightID(tmpRow.Cells["hdrMeasurement"].Value.ToString());
                    }
                    else if (tmpRow.Cells["hdrMeasurementType"].Value.ToString() == "ml")
                    {
                        measurementID = SdlCache.GetProductVolumeID(tmpRow.Cells["hdrMeasurement"].Value.ToString());
                    }
                    else if (tmpRow.Cells["hdrMeasurementType"].Value.ToString() == "Units")
                    {
                        measurementID = 0;
                    }
                }

                Decimal unitPrice;
                // If the price text does not parse, unitPrice stays 0 and the return still goes
                // ahead at that price.
                decimal.TryParse(tmpRow.Cells["hdrUnitPrice"].Value.ToString(), out unitPrice);

                grDetails = new GoodsReturnDetailsStruct();
                grDetails.GoodsID = goodsID;
                grDetails.OrderNumber = orderNumber;
                grDetails.ProductID = tmpProduct.ProductID;
                grDetails.UnitPrice = unitPrice;
                grDetails.TaxPercentage = taxPercentage;
                grDetails.TotalGoodsOnHand =  totalGoodsOnHand;
                grDetails.MeasurementID = measurementID;
                grDetails.UnitsReturned = unitsToReturn;

                // Only stock items affect balances; other products are saved with storage area -1
                // further down.
                if (tmpProduct.IsStockItem)
                {
                    // Sums what this reference still holds of the product in the selected storage
                    // area, in the product's base measurement.
                    decimal remainingGRVAmount = this.getRemainingGRVAmmount(grDetails.OrderNumber, grDetails.ProductID, storageAreaID);
                    // Converts the returned units into the same base measurement as the balance,
                    // e.g. 2 bottles of 750 ml become 1500 ml.
                    decimal unitsToMesurement = this.unitsToMeasurement(grDetails.ProductID, grDetails.UnitsReturned);

                    // Example: balance 1000 ml against a 1500 ml return falls into this branch and
                    // checks every storage area.
                    if (remainingGRVAmount < unitsToMesurement)
                    { //See if outlets have same stock of selected GRV
                        // Balance of this product for this reference across all storage areas.
                        decimal unitBalanceAvailable = SdlDB.DBServer.GetGRVProductBalanceInAllStorageAreas(grDetails.ProductID, grDetails.OrderNumber);

                        // Stops the whole save if even the combined balance is short; the message
                        // shows the available amount with two decimals.
                        if (unitBalanceAvailable < unitsToMesurement)
                        {
                            MessageBox.Show("Can not return stock amount as there is only " + unitBalanceAvailable.ToString("0.00") + " " + tmpRow.Cells["hdrMeasurementType"].Value.ToString() + " of stock remaining for this product (" + tmpRow.Cells["hdrProduct"].Value.ToString() + ") for the GRV!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        //Arrange stock differently
                        bool isProductAlreadyReturned = OrderDataGrid.Rows.Cast<DataGridViewRow>().Count(row => (int)row.Tag == grDetails.ProductID) > 0;
                        // Opens a dialog that lets the user split the return among storage areas;
                        // its ReturnData lists one area and quantity per part.
                        GoodsReturnByStorageArea frmByStorage = new GoodsReturnByStorageArea(grDetails.ProductID, grDetails.OrderNumber, grDetails.UnitsReturned, isProductAlreadyReturned ? grDetails.UnitPrice : (decimal?)null);
                        frmByStorage.ShowDialog();

                        // If the dialog returns nothing, this row adds no record and raises no
                        // message.
                        if (frmByStorage.ReturnData != null && frmByStorage.ReturnData.Count > 0)
                        {
                            foreach (GoodsReturnByStorageArea.ReturnDataItem data in frmByStorage.ReturnData)
                            {
                                // One copy per storage-area split, so each record gets its own
                                // area and quantity while grDetails stays as it was.
                                GoodsReturnDetailsStruct grDetailsCopy = this.cloneGoodsReturnDetails(grDetails);
                                grDetailsCopy.StorageAreaID = data.StorageAreaID;
                                grDetailsCopy.UnitsReturned = data.UnitsToReturn;

                                grsToSave.Add(grDetailsCopy);
                                pGoodsList.Add(tmpRow.Cells["hdrProduct"].Value.ToString() + " (" + grDetailsCopy.UnitsReturned.ToString() + " units - " + SdlCache.GetStorageAreaName(grDetailsCopy.StorageAreaID) + ") \n");
                            }
                        }
                    }
                    else
                    {
                        // The selected area holds enough, so the whole return is taken from it.
                        grDetails.StorageAreaID = storageAreaID;
                        grsToSave.Add(grDetails);
                        pGoodsList.Add(tmpRow.Cells["hdrProduct"].Value.ToString() + " (" + grDetails.UnitsReturned.ToString() + " units) \n");
                    }
                }
                else
                {
                    grDetails.StorageAreaID = -1; //Non-stock items use a -1 to identify that a transaction should not take place in the balance table
                    grsToSave.Add(grDetails);
                    pGoodsList.Add(tmpRow.Cells["hdrProduct"].Value.ToString() + " (" + grDetails.UnitsReturned.ToString() + " units) \n");
                }
            }

            //CONTINUE
            if (grsToSave.Count > 0)
            {
                // Confirmation lists each product with its units and, for split returns, the
                // storage area name.
                string message = "The following products will be returned to " + this.mAccount.name + " :\n";
                foreach (string prod in pGoodsList)
                {
                    message += prod.ToString();
                }
                message += "\nContinue ?";
                // Records are saved only on Yes; the ID of the logged-in user goes with them.
                if (DialogResult.Yes == MessageBox.Show(this, message, "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    return SdlDB.DBServer.SaveGoodsReturnedDetails(grsToSave, SdlCache.ActiveUserID);
            }
            // Reached when nothing qualified for return or the user declined.
            return false;
        }

        /// <summary>
        /// Field-by-field copy of all nine fields, so a split can change area and quantity without
        /// touching the original record.
        /// </summary>
        private GoodsReturnDetailsStruct cloneGoodsReturnDetails(GoodsReturnDetailsStruct pGrDetails)
        {
            GoodsReturnDetailsStruct newGrDetails = new GoodsReturnDetailsStruct();
            newGrDetails.GoodsID = pGrDetails.GoodsID;
            newGrDetails.OrderNumber = pGrDetails.OrderNumber;
            newGrDetails.ProductID = pGrDetails.ProductID;
            newGrDetails.UnitsReturned = pGrDetails.UnitsReturned;
            newGrDetails.UnitPrice = pGrDetails.UnitPrice;
            newGrDetails.TaxPercentage = pGrDetails.TaxPercentage;
            newGrDetails.MeasurementID = pGrDetails.MeasurementID;
            newGrDetails.TotalGoodsOnHand = pGrDetails.TotalGoodsOnHand;
            newGrDetails.StorageAreaID = pGrDetails.StorageAreaID;
            return newGrDetails;
        }

        /// <summary>
        /// Converts a count of product units into the product's base measurement. Bulk millilitre
        /// products count each unit as 1000 ml and bulk milligram products as 1,000,000 mg; other
        /// ml or mg products multiply by SalesQuantity; plain units pass through unchanged.
        /// Example: 2.5 bulk ml units give 2500, and 3 units of a 330 ml product give 990.
        /// </summary>
        private decimal unitsToMeasurement(int pProductID, decimal pUnits)
        {
            decimal useUnits = 0;
            switch (SdlCache.GetProductMeasurementType(pProductID))
            {
                case MeasurementTypes.Millilitre:
                {
                    SdhProduct prod = SdlCache.GetProduct(pProductID);
                    if (prod.IsBulkProduct)
                    {
                        useUnits = pUnits * 1000;
                    }
                    else
                    {
                        // Non-bulk products use their per-unit size, e.g. 6 units with
                        // SalesQuantity 500 give 3000.
                        useUnits = pUnits * prod.SalesQuantity;
                    }
                    break;
                }

                case MeasurementTypes.Milligram:
                {
                    SdhProduct prod = SdlCache.GetProduct(pProductID);
                    if (prod.IsBulkProduct)
                    { 
                        useUnits = pUnits * 1000000;
                    }
                    else
                    {
                        useUnits = pUnits * prod.SalesQuantity;
                    }

                    break;
                }
                case MeasurementTypes.Units:
                // Plain units and any measurement type not listed are returned as given.
                default:
                    useUnits = pUnits;
                    break;
            }
            return useUnits;
        }

        /// <summary>
        /// Gets the amount of product still availeble on GRV
        /// </summary>
        /// <param name="pOrderNumber"></param>
        /// <param name="pProductID"></param>
        /// <returns></returns>
        private decimal getRemainingGRVAmmount(string pOrderNumber, int pProductID, int pStorageAreaID)
        {
            // Sums BalanceAvail over all non-negative goods-on-hand rows for the reference,
            // product and storage area. It returns 0 when the query gives no table or no rows.
            decimal productRemaningAmount = 0;
            // The order number goes through SdlDB.SQLString before it is placed in the query; the
            // IDs are integers formatted directly.
            string strQuery =
                "SELECT BalanceAvail " +
                "FROM SdlGoodsOnHand (NOLOCK) " +
                "WHERE OrderNumber=" + SdlDB.SQLString(pOrderNumber, false) + " " +
                "AND BalanceAvail>=0 " +
                "AND ProductID=" + pProductID.ToString() + " " +
                "AND StorageAreaID=" + pStorageAreaID.ToString() + "";
            DataTable dataTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(strQuery));

            if (dataTable == null)
                return 0;

            foreach (DataRow row in dataTable.Rows)
            {
                productRemaningAmount += SdlDB.SQLGetDecimal(row[0]);
            }
            return productRemaningAmount;
        }

        /// <summary>
        /// Check if input is ok
        /// </summary>
        /// <returns></returns>
        private bool inputOK()
        {
            // Final row check before saving: there must be rows, no row may have an empty product
            // name, and each row needs a positive units-received value. The first failure shows a
            // message and marks the problem column.
            if (OrderDataGrid.Rows.Count <= 0)
            {
                MessageBox.Show("Please select a product first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            
            foreach (DataGridViewRow tmpRow in OrderDataGrid.Rows)
            {
                if (tmpRow.IsNewRow)
                    continue;

                // A null product cell passes this test; only an empty string is rejected here.
                if (tmpRow.Cells["hdrProduct"].Value != null)
                {
                    if (tmpRow.Cells["hdrProduct"].Value.ToString() == "")
                    {
                        MessageBox.Show("Please select a product first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        hdrProduct.Selected = true;
                        return false;
                    }
                }
                // Convert.ToDecimal maps a null cell to 0, so a missing value fails this test just
                // like a zero.
                if (Convert.ToDecimal(tmpRow.Cells["hdrNumUnits"].Value) <= 0)
                {
                    MessageBox.Show("Please make sure the Units Received column is completed !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    hdrNumUnits.Selected = true;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Perform checks
        /// </summary>
        /// <returns></returns>
        private bool doChecks()
        {
            // Header checks run in a fixed order and stop at the first failure, moving focus to
            // the field at fault: reference present, reference unused, internal order number
            // unused, stock not closed, discount format, delivery parse, supplier, storage area,
            // employee, internet.
            bool result = false;
            if (RefNoTextBox.Text == "")
            {
                MessageBox.Show("First enter the reference number !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                RefNoTextBox.Focus();
                return false;
            }
            
            // Because && binds tighter than ||, mUpdate only relaxes the purchase-order test; a
            // match among goods-received headers always blocks the reference.
            if (
                SdlDB.DBServer.CountRows("SdlGoodsReceivedHeader", "WHERE OrderNumber=" + SdlDB.SQLString(RefNoTextBox.Text.Trim(), false)) > 0 || 
                    SdlDB.DBServer.CountRows("SdlPurchaseOrderHeader", "WHERE OrderNumber=" + SdlDB.SQLString(RefNoTextBox.Text.Trim().ToUpper(), false)) > 0 &&
                mUpdate == false)
            {
                MessageBox.Show("The reference number already exists !\nReference numbers cannot be the same !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                RefNoTextBox.Focus();
                return false;
            }

            //Check if internal order number exists
            if(SdlDB.DBServer.CountRows("SdlPurchaseOrderHeader", "WHERE InternalOrderNumber=" + SdlDB.SQLString(this.OrderNoTextBox.Text.Trim().ToUpper(), false)) > 0 && mUpdate == false)
            {
                MessageBox.Show("The Internal Order Number already exits on a Purchase Order !\nInternal Order Numbers cannot be the same !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.OrderNoTextBox.Focus();
                return false;
            }
            //check if stock is closed for the active delivery date:
            if (SdlDB.DBServer.CountRows1("SdClosingStock", DeliveryDatedateTimePicker.Value, "WHERE DateClosed >=@SelectedDate", "@SelectedDate") > 0)
            {
                MessageBox.Show("Stock has already been closed for this day, please select a different delivery date !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                DeliveryDatedateTimePicker.Focus();
                return false;
            }

            //Check double format
            SharedUtils.SulValidate.mSulValidate.IsDouble(SupplierDiscountTextBox, ref result);
            if (result == false)
            {
                MessageBox.Show("Supplier Discount is in incorrect format !\nPlease use '0.00' format !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                SupplierDiscountTextBox.Focus();
                return false;
            }

            try
            {
                // This block only proves that the tax percent and delivery text convert; the
                // computed value is not kept. Blank delivery text makes Convert.ToDecimal throw,
                // which brings up the delivery message.
                double taxPercent = Convert.ToDouble(InvTaxPercTextBox.Text.Trim());
                decimal DeliveryTaxAmmount = DeliveryIncludeTaxCheckBox.Checked ? Convert.ToDecimal(DeliveryTextBox.Text) * Convert.ToDecimal(taxPercent) / (100 + Convert.ToDecimal(taxPercent)) : Convert.ToDecimal(DeliveryTextBox.Text) * (Convert.ToDecimal(taxPercent) / 100);
            }
            catch
            {
                MessageBox.Show(this, "Please enter a valid delivery cost amount!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                DeliveryTextBox.Focus();
                return false;
            }

            // The name box is read-only and is filled only by ChangeSupplierButton_Click, so an
            // empty box means no supplier was picked.
            if (SupplierNameTextBox.Text == "")
            {
                MessageBox.Show("First select the supplier !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                ChangeSupplierButton.Focus();
                return false;
            }
            if (StorageAreaComboBox.SelectedIndex < 0)
            {
                MessageBox.Show("First select the storage area !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                StorageAreaComboBox.Focus();
                return false;
            }
            if (UsersComboBox.SelectedIndex < 0)
            {
                MessageBox.Show("First select the employee !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                UsersComboBox.Focus();
                return false;
            }
            //check for internet if account is online
            if (mIsOnlineSupplier && !SdlDB.IsConnectedToInternet())
            {
                MessageBox.Show("Internet required for online supplier !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                OrderNoTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Close this window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // In normal mode with Save & Close enabled, the user must confirm before closing, and
            // the header stored under the typed reference is deleted first. In return mode, or
            // when Save & Close is disabled, the form just closes.
            if (!mSupplierReturn)
            {
                if (SaveCloseButton.Enabled == true)
                {
                    if (MessageBox.Show(this, "Closing this window will cause you to lose all entries that you have entered so far and cannot be undone !\nContinue ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        if (!mSupplierReturn)
                            SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("DELETE FROM SdlGoodsReceivedHeader WHERE OrderNumber=" + SdlDB.SQLString(RefNoTextBox.Text.Trim(), false)));

                        Close();
                    }
                }
                else
                    Close();
            }
            else
                Close();
        }
        /// <summary>
        /// change supplier
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeSupplierButton_Click(object sender, EventArgs e)
        {
            // Opens the account picker for suppliers and venues. A result of zero or less changes
            // nothing.
            SolberexAccountsContacts pForm = new SolberexAccountsContacts(SolberexAccountsContacts.AccountTypes.SupplierAndVenue);
            pForm.ShowDialog(this);

            // Choosing the venue's own account zeroes and disables tax, discount and delivery, so
            // an internal transfer carries no charges.
            if (pForm.AccountID == SdlCache.ActiveVenueAccountID)
            {
                mAccount = SdlDB.DBServer.LoadAccount(pForm.AccountID);
                SupplierNameTextBox.Text = mAccount.name;
                VenueAccountTextBox.Text = "Venue Account";
                InvTaxPercTextBox.Text = "0";
                DeliveryTextBox.Text = SupplierDiscountTextBox.Text = "0.00";
                InvTaxPercTextBox.Enabled = DiscountIncludeTaxCheckBox.Enabled = DeliveryIncludeTaxCheckBox.Enabled = DeliveryTextBox.Enabled = VenueAccountTextBox.Enabled = SupplierDiscountTextBox.Enabled = false;
            }
            else if (pForm.AccountID > 0)
            {
                mAccount = SdlDB.DBServer.LoadAccount(pForm.AccountID);
                SupplierNameTextBox.Text = mAccount.name;
                VenueAccountTextBox.Text = "Venue Account";

                // The default tax percentage is filled in only when the box reads "0", so a
                // percentage the user typed is kept.
                if (InvTaxPercTextBox.Text == "0")
                    InvTaxPercTextBox.Text = SdlCache.GetTaxInfo(SdlCache.GetDefaultTaxID()).mPercentage.ToString();

                // Re-enables the fields the venue branch disabled, together with the reference
                // box.
                InvTaxPercTextBox.Enabled = DiscountIncludeTaxCheckBox.Enabled = DeliveryIncludeTaxCheckBox.Enabled = RefNoTextBox.Enabled = DeliveryTextBox.Enabled = VenueAccountTextBox.Enabled = SupplierDiscountTextBox.Enabled = true;

                // A blank delivery box becomes "0.00", so the delivery conversion in doChecks
                // succeeds.
                if (string.IsNullOrEmpty(DeliveryTextBox.Text))
                    DeliveryTextBox.Text = "0.00";     
            }    
        }
        /// <summary>
        /// Save to db
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveCloseButton_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow tmpRow in OrderDataGrid.Rows)
                {
                    bool p = (bool)tmpRow.Cells[hdrExclVat.Index].Value;
                }
            }
            catch { }

            // The form closes only after a successful save; then the static refresh event tells
            // any subscriber to reload.
            if (this.doSave(mSupplierReturn))
            {
                this.Close();
                // The event is raised only when it has subscribers.
                if (callerRefreshFunc != null)
                    GoodsReceive.callerRefreshFunc();
            }
        }

        /// <summary>
        /// Saves and stays open; the designer keeps this button hidden.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            this.doSave(mSupplierReturn);
        }

        /// <summary>
        /// Saves either a receipt or a return and reports whether it succeeded. For a receipt it
        /// checks the rows, shows the invoice figures for confirmation, then saves the header,
        /// details and goods on hand, the order totals and a product-cache refresh. Each step runs
        /// only if the previous one succeeded.
        /// </summary>
        private bool doSave(bool isReturn = false)
        {
            bool isSaved = false;
            if (!isReturn)
            {
                if (this.inputOK() == false) return false;

                #region Warning to user when exchageRate is available
                // Clearing the check box fires convertCurrAmounts(false), which multiplies the
                // amounts by the selected rate; with <None> selected nothing is converted.
                if (checkBoxViewLocalCurr.Checked)//Must be unchecked to calculate in decimal format
                    checkBoxViewLocalCurr.Checked = false;

                // The selected currency supplies the symbol for the figures shown in the
                // confirmation.
                ComboStruct combo = (ComboStruct)comboBoxForeignCurrency.SelectedItem;
                // The confirmation shows the order total and the tax, delivery tax and line
                // discount figures from the totals boxes and fields.
                DialogResult mDialogResult = MessageBox.Show("Please verify that the information below is correct as per supplier invoice. Once captured, this cannot be reversed.\n\n" +
                                                              "Order Total : " + InvoiceTotalTextBox.Text.Trim() + "\n" +
                                                              "Tax Total : " + getTotal(InvoiceTaxTextBox.Text).ToString(combo.CurrancySymbol + " 0.00") + "\n" +
                                                              "Delivery Tax : " + this.mDeliveryTaxAmount.ToString(combo.CurrancySymbol + " 0.00") + "\n" +
                                                              "Line Item Discount : " + getTotal(LineItemsDiscountTxb.Text).ToString(combo.CurrancySymbol + " 0.00") + "\n\n" +
                                                              "Continue ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                // If the user answers No, nothing is saved and the view-local check box stays
                // cleared.
                if (mDialogResult == DialogResult.Yes)
                {
                    // Checking the box again divides the converted amounts back by the rate before
                    // the values are saved.
                    checkBoxViewLocalCurr.Checked = true;
                    // saveDetails closes this wait dialog itself when a row fails validation.
                    this.wait = new SulWaitDiag("Saving entry...", "Saving");
                    Cursor = Cursors.WaitCursor;
                    if (saveHeader()) // save header info
                    {
                        if (saveDetails())//save Details
                        {
                            if (saveGoodsOnHand()) //Save or update onHand
                            {
                                // Stored totals are read back from the formatted display boxes
                                // through getTotal.
                                if (SdlDB.DBServer.UpdateOrderTotals(RefNoTextBox.Text.Trim(), getTotal(InvoiceTotalTextBox.Text), getTotal(InvoiceTaxTextBox.Text)))
                                {
                                    // The product cache is reloaded only when the server reports a
                                    // reload, picking up the cost prices saveDetails changed.
                                    if (SdlDB.DBServer.ReloadProducts())
                                    {
                                        SdlCache.Products = SdlDB.DBServer.LoadAllProducts();
                                    }
                                    wait.kill();
                                    Cursor = Cursors.Default;
                                    // Writes an activity entry with the delivery date and the
                                    // upper-cased reference.
                                    SdlDB.DBServer.AddActivity(string.Format("Goods Received was saved for the Delivery Date : {0}, Supplier Ref Number : {1}", DeliveryDatedateTimePicker.Value, RefNoTextBox.Text.Trim().ToUpper()), ActivityCategory.GoodsReceived);
                                    isSaved = true;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            else
            {
                // In return mode the order totals are updated only after the returns were saved.
                isSaved = this.saveGoodsReturned();
                if (isSaved)
                    SdlDB.DBServer.UpdateOrderTotals(RefNoTextBox.Text.Trim(), getTotal(InvoiceTotalTextBox.Text), getTotal(InvoiceTaxTextBox.Text));
            }
            return isSaved;
        }

        /// <summary>
        /// Strips currency amount to double format
        /// </summary>
        /// <param name="pAmount"></param>
        /// <returns></returns>
        private double getTotal(string pAmount)
        {
            // Removes everything except digits, commas, dots and minus signs, then parses with the
            // current culture. For example "$ 1,234.50" becomes 1234.5 under a culture that uses
            // commas to group digits; text with no digits throws a FormatException.
            return (Convert.ToDouble(Regex.Replace(pAmount, @"[^0-9,.-]", "")));
        }
        /// <summary>
        /// Update totals
        /// </summary>
        /// <returns></returns>
        private bool updateOrderTotal()
        {
            // Rebuilds every totals label and box from the grid rows and the header fields, in the
            // currency symbol that is active. It returns false, after resetting the failing row's
            // tax-exclusive total to 0, when a line value does not convert.
            double OrderLineDiscount = 0;
            double TaxAmount = 0;
            double OrderLineTotalExclTax = 0;
            double AmountReturned = 0;
            double UnitPrice = 0;
            double LineItemsDiscountInc = 0;
            double LineItemsDiscountExc = 0;
            double LineTaxDiscountTotal = 0;
            double TaxOnInvoiceDiscount = 0;
            double finalTotalTemp = 0;

            // A blank supplier discount counts as 0.
            double InvoiceDiscount = SupplierDiscountTextBox.Text.Trim().Length <= 0 ? 0 : Convert.ToDouble(this.SupplierDiscountTextBox.Text.Trim());
            double InvoiceTaxAmountalculated = 0;
            double InvoiceLineDiscountTaxAmount = 0;
            double InvoiceDiscountTaxAmount = 0;
            double InvoiceLineDiscountExclTax = 0;

            // A blank tax percentage counts as 0.
            double InvoiceTax = Convert.ToDouble(this.InvTaxPercTextBox.Text.Trim().Length <= 0 ? "0" : this.InvTaxPercTextBox.Text.Trim());
            string orderCurrancySymbol;


            #region Calculate each line totals - SdlGoodsDetails
            foreach (DataGridViewRow tmpRow in OrderDataGrid.Rows)
            {
                if (tmpRow.IsNewRow)
                    continue;

                // Line tax is counted only for rows without the Ex Vat flag, each rounded to two
                // places with midpoints away from zero, e.g. 2.125 becomes 2.13.
                if (tmpRow.Cells["hdrTaxAmount"].Value != null)
                    TaxAmount = TaxAmount + ((tmpRow.Cells[hdrExclVat.Index].Value == null || tmpRow.Cells[hdrExclVat.Index].Value.ToString() == "" || (bool)tmpRow.Cells[hdrExclVat.Index].Value == false) ? Math.Round(Convert.ToDouble(tmpRow.Cells["hdrTaxAmount"].Value), 2, MidpointRounding.AwayFromZero) : 0);

                if (tmpRow.Cells["hdrTotalExcl"].Value != null)
                {
                    try
                    {
                        OrderLineTotalExclTax = OrderLineTotalExclTax + Convert.ToDouble(tmpRow.Cells["hdrTotalExcl"].Value);
                        AmountReturned = AmountReturned + Convert.ToDouble(tmpRow.Cells["hdrNumUnitsReturned"].Value ?? 0);
                        UnitPrice = UnitPrice + Convert.ToDouble(tmpRow.Cells["hdrUnitPrice"].Value);
                        LineItemsDiscountInc = LineItemsDiscountInc + Convert.ToDouble(tmpRow.Cells["hdrLineItemDiscountIncl"].Value ?? 0);
                        LineItemsDiscountExc = LineItemsDiscountExc + Convert.ToDouble(tmpRow.Cells["hdrLineItemDiscountExcl"].Value ?? 0);

                        // Rows with a positive tax rate add the tax held in their tax-inclusive
                        // discount, e.g. 115 at 15% adds 15.
                        if (Convert.ToDouble(tmpRow.Cells["hdrTaxPerc"].Value) > 0)
                            LineTaxDiscountTotal += getTaxAmount(Convert.ToDouble(tmpRow.Cells["hdrTaxPerc"].Value), Convert.ToDouble(tmpRow.Cells["hdrLineItemDiscountIncl"].Value ?? 0));
                    }
                    catch (Exception)
                    {
                        // Any bad line value stops the whole pass; mIgnore makes the reset write
                        // below skip its own recalculation.
                        MessageBox.Show(this, "The value inserted is not valid!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        mIgnore = true;
                        tmpRow.Cells["hdrTotalExcl"].Value = 0;
                        return false;
                    }
                }
            }
            #endregion Calculate each line totals - SdlGoodsDetails

            // Local symbol by default; the selected foreign currency's symbol is used when viewing
            // in foreign currency.
            orderCurrancySymbol = SdlCache.ActiveVenueCurrencySymbol; //Local
            if (!checkBoxViewLocalCurr.Checked)
            {
                orderCurrancySymbol = ((ComboStruct)this.comboBoxForeignCurrency.SelectedItem).CurrancySymbol;
            }

            // Line tax and the tax-inclusive line total are shown before invoice-level discounts
            // and delivery are applied.
            this.LineTaxLabel.Text = "Line Tax : " + TaxAmount.ToString(orderCurrancySymbol + " 0.00");
            this.OrderTotalLabel.Text = "Line Total (Tax incl) : " + (OrderLineTotalExclTax + TaxAmount).ToString(orderCurrancySymbol + " 0.00");

            //Consider Tax totals on Delivery Tax
            if (!string.IsNullOrEmpty(DeliveryTextBox.Text) && !string.IsNullOrEmpty(InvTaxPercTextBox.Text))
            {
                // Delivery tax: inclusive delivery 115 at 15% gives 15, and exclusive delivery 100
                // at 15% also gives 15.
                this.mDeliveryTaxAmount = DeliveryIncludeTaxCheckBox.Checked ? Convert.ToDecimal(DeliveryTextBox.Text) * Convert.ToDecimal(InvTaxPercTextBox.Text.Trim()) / (100 + Convert.ToDecimal(InvTaxPercTextBox.Text.Trim())) : Convert.ToDecimal(DeliveryTextBox.Text) * Convert.ToDecimal(InvTaxPercTextBox.Text.Trim()) / 100;
            }
            // Shows line tax plus delivery tax.
            this.DeliveryIncludingTaxTotalLabel.Text = "Line Tax (Incl Delivery Tax) : " + (Convert.ToDecimal(TaxAmount) + this.mDeliveryTaxAmount).ToString(orderCurrancySymbol + " 0.00");

            #region Discount calculations
            if (SupplierDiscountTextBox.Text.Length > 0)
            {
                this.LessDiscountTextBox.Text = InvoiceDiscount.ToString(orderCurrancySymbol + " 0.00");
                
                if (this.DiscountIncludeTaxCheckBox.Checked)
                {
                    // When the discount includes tax, this holds the discount with its tax taken
                    // out, e.g. 115 at 15% gives 100; otherwise it is the discount as entered.
                    InvoiceDiscountTaxAmount = InvoiceDiscount - (InvoiceDiscount * (InvoiceTax / (100 + InvoiceTax)));
                }
                else
                {
                    InvoiceDiscountTaxAmount = InvoiceDiscount;
                }
            }
            else
            {
                // A blank discount shows as zero in the active symbol.
                this.LessDiscountTextBox.Text = orderCurrancySymbol + " 0.00";
            }

            // Shows the tax-inclusive total of all line discounts.
            this.LineItemsDiscountTxb.Text = LineItemsDiscountInc.ToString(orderCurrancySymbol + " 0.00");
            //consider delivery discount below.
            if (this.DeliveryTextBox.Text.Length > 0)
            {
                // The delivery charge is shown formatted and later read back through getTotal.
                PlusDeliveryTextBox.Text = Convert.ToDecimal(DeliveryTextBox.Text).ToString(orderCurrancySymbol + " 0.00");
            }
            else
            {
                PlusDeliveryTextBox.Text = orderCurrancySymbol + " 0.00";
            }
            #endregion Discount calculations


            // Incl total = lines incl tax - supplier discount - line discounts incl + delivery +
            // delivery tax (added only when delivery excludes tax). Example: 1000 + 150 - 50 - 0 +
            // 100 + 15 = 1215.
            finalTotalTemp = OrderLineTotalExclTax + TaxAmount;
            // Despite its name, this variable now holds the delivery charge parsed back from its
            // display box.
            InvoiceLineDiscountExclTax = DeliveryTextBox.Text.Trim().Length <= 0 ? 0 : getTotal(PlusDeliveryTextBox.Text);
            double deliveryTaxAmount = DeliveryIncludeTaxCheckBox.Checked ? 0 : Convert.ToDouble(this.mDeliveryTaxAmount);
            double finalTotal = finalTotalTemp - InvoiceDiscount - LineItemsDiscountInc + InvoiceLineDiscountExclTax + deliveryTaxAmount;
            this.InvoiceTotalTextBox.Text = finalTotal.ToString(orderCurrancySymbol + " 0.00");

            //calculated tax amount
            double invoiceTaxPercentage = Convert.ToDouble(InvTaxPercTextBox.Text) / (Convert.ToDouble(InvTaxPercTextBox.Text) + 100);
            // Tax taken out for discounts applies only when the discount includes tax:
            // discount*t/(100+t) plus the tax in line discounts, e.g. 50 at 15% gives 6.52.
            TaxOnInvoiceDiscount = DiscountIncludeTaxCheckBox.Checked ? (getTotal(LessDiscountTextBox.Text) * (invoiceTaxPercentage) + LineTaxDiscountTotal) : 0;
            // Delivery tax is recomputed from the parsed delivery amount when delivery includes
            // tax; otherwise the stored exclusive amount is used.
            InvoiceLineDiscountTaxAmount = DeliveryIncludeTaxCheckBox.Checked ? InvoiceLineDiscountExclTax * (invoiceTaxPercentage) : Convert.ToDouble(this.mDeliveryTaxAmount);
            // For tax-inclusive delivery the charge is reduced to its tax-exclusive part, e.g. 115
            // becomes 100.
            InvoiceLineDiscountExclTax = DeliveryIncludeTaxCheckBox.Checked ? (InvoiceLineDiscountExclTax - InvoiceLineDiscountTaxAmount) : InvoiceLineDiscountExclTax;
            // Invoice tax = line tax + delivery tax - tax on discounts, e.g. 150 + 15 - 6.52 =
            // 158.48.
            InvoiceTaxAmountalculated = TaxAmount + InvoiceLineDiscountTaxAmount - TaxOnInvoiceDiscount;
            this.InvoiceTaxTextBox.Text = InvoiceTaxAmountalculated.ToString(orderCurrancySymbol + " 0.00");

            // Excl total = tax-exclusive lines - tax-exclusive supplier discount - tax-exclusive
            // line discounts + tax-exclusive delivery.
            this.InvoiceTotalExclTextBox.Text = (OrderLineTotalExclTax - InvoiceDiscountTaxAmount - LineItemsDiscountExc + InvoiceLineDiscountExclTax).ToString(orderCurrancySymbol + " 0.00");

            return true;
        }
        /// <summary>
        /// Runs when user makes chnages on tje dgv
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderDataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts to every grid cell change. It first screens tax-inclusive totals and
            // units-to-return for bad values, then applies the gating flags, fills null cells in
            // the row with zero, and recalculates the sibling cells for the edited column. Each
            // case lowers mUpdate while it writes so that its own writes do not set off another
            // pass.
            double result = 0;
            int rowIndex = e.RowIndex;
            string column = OrderDataGrid.Columns[e.ColumnIndex].Name;

            // A tax-inclusive total that does not parse zeroes all three total cells of the row;
            // mIgnore keeps the reset from being recalculated.
            if (e.RowIndex > -1 && column == "hdrTotal")
            {
                if (OrderDataGrid.CurrentRow != null)
                {
                    if (OrderDataGrid.CurrentRow.Cells["hdrTotal"].Value == null)
                        return;

                    bool IsValid = double.TryParse(OrderDataGrid.CurrentRow.Cells["hdrTotal"].Value.ToString(), out result);
                    if (IsValid == false)
                    {
                        MessageBox.Show(this, "The value inserted is not valid!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        mIgnore = true;
                        OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value = 0;
                        OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = 0;
                        OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = 0;
                        return;
                    }
                }
            }
            // Editing units to return turns recalculation on, fills blank cells with "0" in every
            // row, and stops if any row's value does not parse.
            if (e.RowIndex > -1 && column == "hdrUnitsToReturn")
            {
                mUpdate = true;

                for (int i = 0; i < OrderDataGrid.Rows.Count; i++)
                {
                    if (OrderDataGrid.Rows[i].Cells["hdrUnitsToReturn"].Value == null)
                    {
                        OrderDataGrid.Rows[i].Cells["hdrUnitsToReturn"].Value = "0";
                    }

                    var IsValid = double.TryParse(OrderDataGrid.Rows[i].Cells["hdrUnitsToReturn"].Value.ToString(), out result);
                    if (IsValid == false)
                    {
                        OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitsToReturn"].Value = 0;
                        if (mSupplierReturn)
                        {
                            this.SaveCloseButton.Enabled = false;
                        }
                        return;
                    }
                }

                
                // Limits the return to what is still held: with 10 received and 3 already
                // returned, a request of 8 (more than 7) is reset to 0 in return mode.
                double unitsReturned = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitsToReturn"].Value);
                double unitsPreviousReturned = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells[hdrNumUnitsReturned.Index].Value);
                double unitsReceived = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells[hdrNumUnits.Index].Value);
                //----------------------GRV UPDATE

                if (unitsReturned > (unitsReceived - unitsPreviousReturned) && mSupplierReturn)
                {
                    OrderDataGrid.Rows[rowIndex].Cells["hdrUnitsToReturn"].Value = "0";
                    MessageBox.Show(this, "Please enter valid amount of units to return !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    OrderDataGrid.CurrentCell = OrderDataGrid.Rows[rowIndex].Cells["hdrUnitsToReturn"];
                    mUpdate = true;
                    SaveCloseButton.Enabled = false;
                    return;
                }
                // A valid return value enables Save & Close again.
                SaveCloseButton.Enabled = true;
            }
            //To check only for num units is correct
            int unitsColumnIndex = OrderDataGrid.Columns["hdrNumUnits"] != null ? OrderDataGrid.Columns["hdrNumUnits"].Index : 9;
            // While rows are being added, only changes to units received get past this point.
            if (!mDoDataChangeCheck && !(e.ColumnIndex == unitsColumnIndex))
                return;
            // Writes made while a case is recalculating, or before the detail view opens, stop
            // here.
            if (mUpdate == false)
                return;
            // Consumes the one-shot skip set after a reset or during an Ex Vat toggle.
            if (mIgnore == true)
            {
                mIgnore = false;
                return;
            }
            if (e.ColumnIndex < 0)
                return;
            if (e.RowIndex < 0)
                return;
            // Totals are refreshed before the row is recalculated; an invalid line ends the
            // handler here.
            if (this.updateOrderTotal() == false) return;

            #region reset value
            // Null or DBNull cells in the edited row become zero, so the conversions in the cases
            // below always have a value to read.
            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value == null ||
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value == DBNull.Value)
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value = 0;
            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value == null ||
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value == DBNull.Value)
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value = 0.0;
            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value == null ||
               OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value == DBNull.Value)
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value = 0.0;
            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value == null ||
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value == DBNull.Value)
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = 0.0;
            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value == null ||
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value == DBNull.Value)
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = 0.0;
            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value == null ||
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value == DBNull.Value)
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value = 0.0;
            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value == null ||
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value == DBNull.Value)
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = 0.0;
            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitsToReturn"].Value == null ||
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitsToReturn"].Value == DBNull.Value)
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitsToReturn"].Value = 0;
            #endregion reset value
            // Any exception in a case is swallowed, and mUpdate is restored so later edits still
            // recalculate.
            try
            {
                // Controls which column to change when it is different
                switch (OrderDataGrid.Columns[e.ColumnIndex].Name)
                {
                    // Units to return reprice the line for the units still kept: with 10 received,
                    // 2 already returned and 3 now returned, 5 units at 20 give 100 excl and 115
                    // incl at 15%, so tax is 15.
                    case "hdrUnitsToReturn":
                        {
                            mUpdate = false;

                            double unitsToReturn1 = 0;


                            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitsToReturn"].Value != null)
                            {
                                try
                                {
                                    unitsToReturn1 = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells[hdrUnitsToReturn.Index].Value);
                                    double unitsPreviousReturned1 = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells[hdrNumUnitsReturned.Index].Value);
                                    double newRecievedUnits = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells[hdrNumUnits.Index].Value) - unitsToReturn1 - unitsPreviousReturned1;
                                    // The tax-exclusive base price is read from the unit-price
                                    // cell's Tag rather than its Value; a null Tag converts to 0.
                                    double unitPrice1 = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells[hdrUnitPrice.Index].Tag); //Excluding tax UnitPrice
                                    ComboStruct combo = (ComboStruct)this.comboBoxForeignCurrency.SelectedItem;
                                    // When viewing in foreign currency, the base price is
                                    // multiplied by the selected rate first.
                                    if (!checkBoxViewLocalCurr.Checked)
                                        unitPrice1 = (double)this.convertCurrAmount(Convert.ToDecimal(unitPrice1), combo.Rate, false);
                                    double taxPerc1 = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells[hdrTaxPerc.Index].Value);


                                    double taxIncl1 = newRecievedUnits * unitPrice1 * ((100 + taxPerc1) / 100);
                                    double taxExcl1 = newRecievedUnits * unitPrice1;
                                    double taxAmount1 = taxIncl1 - taxExcl1;

                                    OrderDataGrid.Rows[e.RowIndex].Cells[hdrTotalExcl.Index].Value = taxExcl1.ToString();
                                    OrderDataGrid.Rows[e.RowIndex].Cells[hdrTotal.Index].Value = taxIncl1.ToString();
                                    OrderDataGrid.Rows[e.RowIndex].Cells[hdrTaxAmount.Index].Value = taxAmount1.ToString();
                                    updateOrderTotal();
                                }
                                catch
                                {
                                    // Non-numeric input resets the return to 0 and moves focus
                                    // back to that cell.
                                    OrderDataGrid.Rows[rowIndex].Cells["hdrUnitsToReturn"].Value = "0";
                                    MessageBox.Show(this, "Please enter a numeric value !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    OrderDataGrid.CurrentCell = OrderDataGrid.Rows[rowIndex].Cells["hdrUnitsToReturn"];
                                    mUpdate = true;
                                    break;
                                }
                            }
                            mUpdate = true;
                            break;
                        }
                    // A product change takes the rate of the first tax tied to the product type,
                    // and works out tax as units*price*t/(100+t).
                    case "hdrProduct":
                        {
                            SdhProduct tmpProd = SdlCache.GetProduct((Int32)OrderDataGrid.Rows[e.RowIndex].Tag);
                            if (tmpProd != null)
                            {
                                List<Int32> tmpTaxIDs = SdlDB.DBServer.GetTaxIDs(tmpProd.ProductTypeID);
                                if (tmpTaxIDs != null && tmpTaxIDs.Count > 0)
                                {
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = SdlCache.GetTaxInfo(tmpTaxIDs[0]).mPercentage.ToString();
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = (Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value) * Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value) * SdlCache.GetTaxInfo(tmpTaxIDs[0]).mPercentage / (100 + SdlCache.GetTaxInfo(tmpTaxIDs[0]).mPercentage)).ToString();
                                }
                            }
                            break;
                        }
                    // The measurement text is looked up to a size per unit (ml or mg) and
                    // multiplied by the units received; "< None >" sets the total to 0.
                    case "hdrMeasurement":
                        {
                            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrMeasurementType"].Value.ToString() == "ml")
                            {
                                if (OrderDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "< None >")
                                {
                                    int measurement2 = SdlCache.GetProductVolume(SdlCache.GetProductVolumeID(OrderDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())).AmountInML;
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = measurement2 * Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value);
                                }
                                else OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = 0;
                            }
                            else if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrMeasurementType"].Value.ToString() == "mg")
                            {
                                if (OrderDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "< None >")
                                {
                                    int measurement3 = SdlCache.GetProductWeight(SdlCache.GetProductWeightID(OrderDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())).AmountInMG;
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = measurement3 * Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value);
                                }
                                else OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = 0;
                            }
                            break;
                        }
                    // Units received set the measured total and its display text, then the
                    // tax-exclusive total, the tax-inclusive total and the tax amount for the
                    // line.
                    case "hdrNumUnits":
                        {
                            mUpdate = false;
                            //Final TotalLine:-
                            if (e.RowIndex > -1 && OrderDataGrid.Columns[e.ColumnIndex].Name == "hdrNumUnits")
                            {
                                if (OrderDataGrid.CurrentRow != null)
                                {
                                    if (OrderDataGrid.CurrentRow.Cells["hdrNumUnits"].Value == null)
                                        break;
                                    // Text that is not a number resets the units to 0 and leaves
                                    // the case without recalculating.
                                    bool IsValid = double.TryParse(OrderDataGrid.CurrentRow.Cells["hdrNumUnits"].Value.ToString(), out result);
                                    if (IsValid == false)
                                    {
                                        MessageBox.Show(this, "Please enter only numbers!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                        OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value = 0;
                                        mUpdate = true;
                                        break;
                                    }
                                }
                            }
                            // The type test ignores case, so "ml" and "ML" both take the volume
                            // path.
                            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrMeasurementType"].Value != null && OrderDataGrid.Rows[e.RowIndex].Cells["hdrMeasurementType"].Value.ToString().ToUpper().Contains("ML"))
                            {
                                if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrMeasurement"].Value.ToString() != "< None >")
                                {
                                    int measurement = 0;
                                    try
                                    {
                                        measurement = SdlCache.GetProductVolume(SdlCache.GetProductVolumeID(OrderDataGrid.Rows[e.RowIndex].Cells["hdrMeasurement"].Value.ToString())).AmountInML;
                                    }
                                    catch
                                    {
                                        // A failed volume lookup falls back to 1000 ml per unit.
                                        measurement = -1;
                                    }

                                    if (measurement < 0) measurement = 1000;
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = measurement * Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value);
                                }
                                // Totals under 1000 show as millilitres; otherwise as litres,
                                // plural from 2 up, e.g. 1500 shows "1.5 Litre" and 2000 shows "2
                                // Litres".
                                if (Convert.ToDecimal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value) < 1000)
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotNumUnits"].Value = Convert.ToDecimal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value) + " ML";
                                else
                                {
                                    decimal litres = Convert.ToDecimal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value) / 1000;
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotNumUnits"].Value = litres >= 2 ? litres + " Litres" : litres + " Litre";
                                }
                            }
                            else if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrMeasurementType"].Value != null && OrderDataGrid.Rows[e.RowIndex].Cells["hdrMeasurementType"].Value.ToString().ToUpper().Contains("MG"))
                            {
                                if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrMeasurement"].Value.ToString() != "< None >")
                                {
                                    int measurement = 0;
                                    try
                                    {
                                        measurement = SdlCache.GetProductWeight(SdlCache.GetProductWeightID(OrderDataGrid.Rows[e.RowIndex].Cells["hdrMeasurement"].Value.ToString())).AmountInMG;
                                    }
                                    catch
                                    {
                                        measurement = -1;
                                    }

                                    // A failed weight lookup falls back to 1,000,000 mg per unit.
                                    if (measurement < 0) measurement = 1000000;
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = measurement * Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value);
                                }
                                // Totals under 1,000,000 mg show as grams (divided by 1000), e.g.
                                // 500000 shows "500 Grams"; larger totals show as KG.
                                if (Convert.ToDecimal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value) < 1000000)
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotNumUnits"].Value = (Convert.ToDecimal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value) / 1000) + " Grams";
                                else
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotNumUnits"].Value = (Convert.ToDecimal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value) / 1000000) + " KG";
                            }
                            else
                            {
                                // Plain units need no conversion; the total equals the units
                                // received.
                                OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value;
                                OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotNumUnits"].Value = Convert.ToDecimal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value) + " Units";
                            }
                            // Tax-exclusive total is units times unit price, e.g. 4 × 25 = 100.
                            // The tax-inclusive total uses the invoice tax percentage unless the
                            // row is Ex Vat, giving 115 and tax 15 at 15%.
                            double num5 = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value);
                            double num6 = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value);
                            OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = (num5 * num6).ToString();
                            if(!Convert.ToBoolean(OrderDataGrid.Rows[e.RowIndex].Cells["hdrExclVat"].Value))
                                OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value = this.addTax(Convert.ToDouble(InvTaxPercTextBox.Text), (num5 * num6)).ToString();
                            else
                                OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value = (num5 * num6).ToString();
                            OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = (Convert.ToBoolean(OrderDataGrid.Rows[e.RowIndex].Cells["hdrExclVat"].Value) ? 0 : Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value) - Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value)).ToString();
                            updateOrderTotal();
                            mUpdate = true;
                            break;
                        }
                    // Editing the tax-inclusive total works backwards using the invoice tax rate:
                    // 115 over 4 units at 15% gives tax 15, excl 100, unit price 25 and unit price
                    // incl 28.75. With zero units the total is reset and the user is told.
                    case "hdrTotal": //hdrTotalIncl
                        {
                            mUpdate = false;
                            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value != null)
                            {
                                if (Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value) > 0)
                                {
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = Convert.ToDouble(InvTaxPercTextBox.Text);
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value =
                                    (Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value) * Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value) / (100 + Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value))).ToString();
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = (Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value) - Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value)).ToString();
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value = (Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value) / Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value)).ToString();
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value = addTax(Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value), Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value)).ToString();
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value).ToString();
                                }
                                else
                                {
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value = 0;
                                    MessageBox.Show(this, "Please enter the number of units first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                            }
                            updateOrderTotal();
                            mUpdate = true;
                            break;
                        }
                    // Editing the tax-exclusive total (Ex Vat rows) makes the inclusive total
                    // equal to it, with zero tax, and sets the unit price to total / units.
                    case "hdrTotalExcl": //hdrTotalExcl
                        {
                            mUpdate = false;
                            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value != null)
                            {
                                if (Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value) > 0)
                                {
                                    if (((string)OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value).Contains("."))
                                        OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = (Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value) * 1).ToString();
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value).ToString();
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = 0;
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = 0;
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value = (Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value) / Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value)).ToString();
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value = addTax(Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value), Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value)).ToString();
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value).ToString();
                                }
                                else
                                {
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = 0;
                                    MessageBox.Show(this, "Please enter the number of units first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                            }
                            updateOrderTotal();
                            mUpdate = true;
                            break;
                        }
                    // Editing the tax-inclusive unit price multiplies it by the units still kept
                    // (received - returned - to return), e.g. 11.50 × 10 = 115. It then derives
                    // tax 15 and excl 100 at 15%, and sets the exclusive unit price from the full
                    // units received, here 10.
                    case "hdrUnitPriceIncl": //hdrUnitPrice
                        {
                            mUpdate = false;

                            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value != null && OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value != DBNull.Value)
                            {
                                double totalUnits = getTotal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value.ToString());
                                double unitsReturned = OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnitsReturned"].Value == null ? 0 : getTotal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnitsReturned"].Value.ToString());
                                double unitsToReturn = OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitsToReturn"].Value == null ? 0 : getTotal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitsToReturn"].Value.ToString());
                                if (totalUnits > 0)
                                {
                                    double addedUnitPriceIncl = getTotal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value.ToString());
                                    double recivedTotal = (double)(addedUnitPriceIncl * (totalUnits - unitsReturned - unitsToReturn));

                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value = recivedTotal.ToString();

                                    // Saved entries keep their stored row rate; new entries take
                                    // the invoice rate, or 0 for Ex Vat rows.
                                    if (!mViewPrevEntry)
                                    {
                                        if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrExclVat"].Value == null || !(bool)OrderDataGrid.Rows[e.RowIndex].Cells["hdrExclVat"].Value)
                                            OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = Convert.ToDouble(InvTaxPercTextBox.Text);
                                        else OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = 0;
                                    }

                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value =
                                        (Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value) * Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value) / (100 + Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value))).ToString();
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = (Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value) - Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value)).ToString();

                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value = (Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value) / Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value)).ToString();
                                }
                                else
                                {
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value = 0.00;
                                    MessageBox.Show(this, "Please enter the number of units first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                            }
                            updateOrderTotal();
                            mUpdate = true;
                            break;
                        }
                    // Editing the tax-exclusive unit price (Ex Vat rows) sets both totals to price
                    // times units, with zero tax.
                    case "hdrUnitPrice"://hdrUnitPriceExcl
                        {
                            mUpdate = false;
                            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value != null && OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value != DBNull.Value)
                            {
                                double totalUnits = getTotal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrNumUnits"].Value.ToString());

                                if (totalUnits > 0)
                                {
                                    double ExcUnitPrice = getTotal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value.ToString());
                                    double recivedTotal = (double)(ExcUnitPrice * totalUnits);

                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = recivedTotal.ToString();
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value).ToString();

                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = 0;
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = 0;
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value =
                                        addTax(Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value), Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value)).ToString();
                                }
                                else
                                {
                                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value = 0.0;
                                    MessageBox.Show(this, "Please enter the number of units first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                            }
                            updateOrderTotal();
                            mUpdate = true;
                            break;
                        }
                    // A tax-inclusive line discount is stored cleaned of symbols, and its
                    // exclusive value is derived, e.g. 11.50 at 15% gives 10.
                    case "hdrLineItemDiscountIncl":
                        {
                            mUpdate = false;
                            if(OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value != null && OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value != DBNull.Value)
                            {
                                double unitPriceExcl = getTotal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value.ToString());
                                double taxPerc = getTotal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value.ToString());

                                OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value = unitPriceExcl.ToString();
                                OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value = removeTax(taxPerc, unitPriceExcl).ToString();
                            }
                            updateOrderTotal();
                            mUpdate = true;
                            break;
                        }
                    // A tax-exclusive line discount gets its inclusive value by adding tax at the
                    // row's rate, e.g. 10 at 15% gives 11.50.
                    case "hdrLineItemDiscountExcl":
                        {
                            mUpdate = false;
                            if (OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value != null && OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value != DBNull.Value)
                            {
                                double unitPriceExcl = getTotal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value.ToString());
                                double taxPerc = getTotal(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value.ToString());

                                OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value = unitPriceExcl.ToString();
                                OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value = addTax(taxPerc, unitPriceExcl).ToString();
                            }
                            updateOrderTotal();
                            mUpdate = true;
                            break;
                        }
                }
            }
            catch
            {
                // Whatever failed, recalculation stays switched on for the next edit.
                mUpdate = true;
            }
        }


        
        /// <summary>
        /// Raised when a cell rejects its value, such as a decimal in a units cell whose ValueType
        /// is Int32; the editor text is reset to "0".
        /// </summary>
        private void OrderDataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show(this, "Please enter only whole numbers when the measurement is in units !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            OrderDataGrid.EditingControl.Text = "0";
        }
        /// <summary>
        /// Add new product
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddProductButton_Click(object sender, EventArgs e)
        {
            // The user must pass this permission check before the new-product form opens.
            if (!SdlCache.ActiveUserMayExecute(917, this))
                return;
            SolberexProduct formAdd = new SolberexProduct(-1, -1);
            formAdd.ShowDialog(this);
            // A positive ID means the product form created a product.
            if (formAdd.NewAddedProductID > 0)
            {
                SdhProduct searchProd = SdlCache.GetProduct(formAdd.NewAddedProductID);
                // A product missing from the cache is logged as a warning and reported, and no row
                // is added.
                if (searchProd == null || searchProd.ProductID <= 0)
                {
                    SdlDB.WriteLog("Could NOT find product in Cache after user added it from GRV 'AddProductButton_Click()' "
                        + "(Name: " + formAdd.AddedProductStr + ", ID: " + formAdd.NewAddedProductID + ")", SdlDB.LogType.Warning);
                    MessageBox.Show(this, "Could not add '" + formAdd.AddedProductStr + "' to GRV !",
                       "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                // The new product enters the grid as one row with every quantity and amount set to
                // zero.
                var tmpList = new List<GoodsRecieveProductSelect.ProductDetails>()
                    {
                        new GoodsRecieveProductSelect.ProductDetails() {
                            ProdID=formAdd.NewAddedProductID,
                            UnitsRecieved="0",
                            TotalUnitsRecieved="0",
                            UnitPriceTaxExcl="0",
                            TaxAmmount="0",
                            TotalExcl="0",
                            TotalIncl="0",
                            TotalUnits="0",
                            ExVatTick = false,
                            Discount="0"} };
                if(tmpList != null && tmpList.Count > 0)
                    this.addGRVProducts(tmpList);
            }
        }

        private void OrderNoTextBox_Leave(object sender, System.EventArgs e)
        {
            // Stored internal order numbers are upper case, matching the upper-case lookup in
            // doChecks.
            OrderNoTextBox.Text = OrderNoTextBox.Text.ToUpper();
        }

        private void DeliveryTextBox_TextChanged(object sender, EventArgs e)
        {
        }
        private void SupplierDiscountTextBox_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// A blank tax percentage is replaced with "0.00". That write fires this handler once more
        /// with non-empty text, so it does not repeat.
        /// </summary>
        private void InvTaxPercTextBox_TextChanged(object sender, EventArgs e)
        {
            if (InvTaxPercTextBox.Text.Trim().Length <= 0)
                InvTaxPercTextBox.Text = "0.00";
        }
        /// <summary>
        /// Changing whether the discount includes tax changes the invoice tax and totals, so they
        /// are rebuilt.
        /// </summary>
        private void DiscountIncludeTaxCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.updateOrderTotal();
        }

        /// <summary>
        /// change form size
        /// </summary>
        public void changeFormSize(bool pShowHeader)
        {
            // The header view uses the small layout; the detail view enlarges the form, centres
            // the panel, sets the title and turns on recalculation. Both then centre the form on
            // the primary screen.
            if (pShowHeader)
            {
                Size = new Size(312, 429);
                HeaderGroupBox.Visible = true;
                DetailsPanel.Visible = false;
            }
            else
            {
                // From here on grid edits recalculate.
                mUpdate = true;

                Size = new Size(958, 700);
                DetailsPanel.Size = new Size(940, 648);

                HeaderGroupBox.Visible = false;
                DetailsPanel.Visible = true;
                // Centres the panel within the form, allowing for the border.
                DetailsPanel.Location = new Point((Width - DetailsPanel.Width - 10) / 2, (Height - DetailsPanel.Height - 20) / 2);
                Text = "Goods Receive Entry - " + OrderNoLabel.Text + " " + OrderNoTextBox.Text
                    + " / Supplier Ref : " + RefNoTextBox.Text
                    + " / Supplier Name : " + this.mAccount.name;
            }
            Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);

            // For a supplier that is not online, an empty grid opens the product picker at once.
            if (!mIsOnlineSupplier && !(OrderDataGrid.Rows.Count > 0))
                AddProducts.PerformClick();
        }

        /// <summary>
        /// Add product selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddProducts_Click(object sender, EventArgs e)
        {
            List<Int32> exceptions = new List<int>();
            foreach (DataGridViewRow tmpRow in OrderDataGrid.Rows)
                exceptions.Add((Int32)tmpRow.Tag);

            // The picker receives the invoice tax percentage.
            GoodsRecieveProductSelect pForm =
                  new GoodsRecieveProductSelect(InvTaxPercTextBox.Text);
            pForm.ShowDialog(this);

            // Cancelling the picker leaves the grid as it was.
            if (pForm.SelectedProducts != null)
                this.addGRVProducts(pForm.SelectedProducts);
        }

        /// <summary>
        /// Adds one row per product and fills its units, prices, tax, totals and discounts. It
        /// marks which side, tax-inclusive or tax-exclusive, is editable according to the Ex Vat
        /// flag, and sets the measurement columns from the product's type. Recalculation for other
        /// columns is off while rows are added, and the totals are rebuilt once at the end.
        /// </summary>
        private void addGRVProducts(List<GoodsRecieveProductSelect.ProductDetails> pSelectedProducts)
        {
            if (pSelectedProducts == null || pSelectedProducts.Count <= 0)
                return;
            this.mDoDataChangeCheck = false;
            foreach (GoodsRecieveProductSelect.ProductDetails product in pSelectedProducts)
            {
                SdhProduct prdouctDetails = null;
                OrderDataGrid.ReadOnly = false;
                OrderDataGrid.Rows.Add();

                // Online lines with no product ID are matched to the first cached venue product
                // whose name equals the supplier's product name.
                if (mIsOnlineSupplier)
                {
                    if (product.ProdID > 0)
                        prdouctDetails = SdlCache.GetProduct(product.ProdID);
                    else //The venue's product of the supplier's product name
                        prdouctDetails = SdlCache.Products.FirstOrDefault(p => p.Name == product.SupplierProduct);
                }
                else
                {
                    prdouctDetails = SdlCache.GetProduct(product.ProdID);
                }

                // When no product matched, SdlDB.DBServer.LoadProduct2 supplies the row's product.
                if (prdouctDetails == null)
                    prdouctDetails = SdlDB.DBServer.LoadProduct2();

                // Rows.Add appends at the end, so the last row is the one just created.
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrProduct"].Value = prdouctDetails.Name;
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrNumUnits"].Value = product.UnitsRecieved;
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTotalUnits"].Value = product.TotalUnits;
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTotNumUnits"].Value = product.TotalUnitsRecieved;
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTotal"].Value = product.TotalIncl;
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrUnitPrice"].Value = product.UnitPriceTaxExcl;
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrUnitPrice"].ToolTipText = product.UnitPriceTaxExclToolTipText;
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrUnitPriceIncl"].Value = product.UnitPriceTaxIncl;
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTaxAmount"].Value = product.TaxAmmount;
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTotalExcl"].Value = product.TotalExcl;
                // Ex Vat lines carry a 0% rate; others take the invoice percentage.
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTaxPerc"].Value = product.ExVatTick ? 0 : Convert.ToDouble(InvTaxPercTextBox.Text);
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrExclVat"].Value = product.ExVatTick;
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrLineItemDiscountExcl"].Value = product.Discount;
                // The tax-inclusive discount is derived from the exclusive discount, e.g. 10 at
                // 15% gives 11.50.
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrLineItemDiscountIncl"].Value = this.addTax(product.ExVatTick ? 0 : Convert.ToDouble(InvTaxPercTextBox.Text), Convert.ToDouble(product.Discount)).ToString();

                // Ex Vat rows are edited on their tax-exclusive cells (white, writable) and their
                // tax-inclusive cells are greyed and locked; taxed rows are the reverse.
                if(product.ExVatTick)
                {
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTotal"].Style.BackColor =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrUnitPriceIncl"].Style.BackColor =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrLineItemDiscountIncl"].Style.BackColor = 
                    Color.Gainsboro;

                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTotal"].ReadOnly =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrUnitPriceIncl"].ReadOnly =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrLineItemDiscountIncl"].ReadOnly =
                    true;

                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTotalExcl"].Style.BackColor =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrUnitPrice"].Style.BackColor = 
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrLineItemDiscountExcl"].Style.BackColor = 
                    Color.White;

                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTotalExcl"].ReadOnly =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrUnitPrice"].ReadOnly =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrLineItemDiscountExcl"].ReadOnly =
                    false;
                }
                else
                {
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTotal"].Style.BackColor =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrUnitPriceIncl"].Style.BackColor =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrLineItemDiscountIncl"].Style.BackColor =
                    Color.White;

                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTotal"].ReadOnly =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrUnitPriceIncl"].ReadOnly =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrLineItemDiscountIncl"].ReadOnly =
                    false;

                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTotalExcl"].Style.BackColor =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrUnitPrice"].Style.BackColor =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrLineItemDiscountExcl"].Style.BackColor =
                    Color.Gainsboro;

                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrTotalExcl"].ReadOnly =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrUnitPrice"].ReadOnly =
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrLineItemDiscountExcl"].ReadOnly =
                    true;
                }

                // The product ID in the Tag is what saves, returns and product-change
                // recalculation read back.
                OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Tag = prdouctDetails.ProductID;
                // Products with measurement type 0 accept only whole numbers of units; a decimal
                // raises DataError.
                if (prdouctDetails.MeasurementTypeID == 0)
                    OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrNumUnits"].ValueType = typeof(Int32);

                switch (SdlCache.GetProductMeasurementType(prdouctDetails.ProductID))
                {
                    case MeasurementTypes.Millilitre:
                        OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrMeasurementType"].Value = "ml";
                        OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrMeasurement"].Value =
                            SdlCache.GetProductMeasurementString(prdouctDetails);
                        // Products with no stored size show a prompt to enter the amount in litres
                        // or kilograms, and their units cell is made writable.
                        if (OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrMeasurement"].Value.ToString() == "Unspecified")
                        {
                            OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrMeasurement"].Value = "Enter in Litre";
                            OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrNumUnits"].ReadOnly = false;
                        }
                        break;

                    case MeasurementTypes.Milligram:
                        OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrMeasurementType"].Value = "mg";
                        OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrMeasurement"].Value =
                            SdlCache.GetProductMeasurementString(prdouctDetails);
                        if (OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrMeasurement"].Value.ToString() == "Unspecified")
                        {
                            OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrMeasurement"].Value = "Enter in KG";
                            OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrNumUnits"].ReadOnly = false;
                        }
                        break;

                    case MeasurementTypes.Units:
                    default:
                        OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrMeasurementType"].Value = "Units";
                        OrderDataGrid.Rows[OrderDataGrid.Rows.Count - 1].Cells["hdrMeasurement"].Value = "Units";
                        break;
                }
            }
            // Recalculation for every column is back on once all rows exist.
            this.mDoDataChangeCheck = true;
            hdrProduct.ReadOnly = true;
            // With more than 24 rows, the third column is narrowed; RemoveButton_Click restores
            // its width.
            if (OrderDataGrid.Rows.Count > 24) OrderDataGrid.Columns[2].Width = 58;
            updateOrderTotal();
            // The Ex Vat column is locked for editing; it changes only through clicks handled in
            // OrderDataGrid_CellClick and through the select buttons.
            OrderDataGrid.Columns["hdrExclVat"].ReadOnly = true;
        }
        /// <summary>
        /// remove selected product
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            // Deletes the selected rows and rebuilds the totals; nothing happens when no row is
            // selected.
            if (OrderDataGrid.SelectedRows.Count <= 0)
                return;

            foreach (DataGridViewRow tmpRow in OrderDataGrid.SelectedRows)
                OrderDataGrid.Rows.Remove(tmpRow);

            // Column width follows the same 24-row threshold as addGRVProducts.
            if (OrderDataGrid.Rows.Count > 24) OrderDataGrid.Columns[2].Width = 58; else OrderDataGrid.Columns[2].Width = 75;
            updateOrderTotal();
        }

        private void OrderDataGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Rows can be removed only from a new entry (empty mOrderNumber) with at least one row
            // selected.
            RemoveButton.Enabled = (mOrderNumber == "" && OrderDataGrid.SelectedRows.Count > 0);
        }

        private void HeaderCloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void RefNoTextBox_Leave(object sender, EventArgs e)
        {
            // The reference is stored in upper case once the box loses focus.
            RefNoTextBox.Text = RefNoTextBox.Text.ToUpper();
        }

        /// <summary>
        /// Applies an Ex Vat value to one row. Setting it moves editing to the tax-exclusive cells,
        /// zeroes the tax and copies exclusive amounts into the inclusive columns. Clearing it
        /// applies the invoice rate, e.g. 100 excl at 15% gives 115 incl and 15 tax, and makes the
        /// tax-inclusive cells the editable ones.
        /// </summary>
        private void exclVatChanged(bool pCellValue, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            if (OrderDataGrid.Columns[e.ColumnIndex].Name == "hdrExclVat")
            {
                DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
                DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
                // Suppresses the recalculation that these cell writes would otherwise start.
                mIgnore = true;
                cell1 = (DataGridViewTextBoxCell)OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"];
                cell2 = (DataGridViewTextBoxCell)OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"];
                double tax = 0;
                OrderDataGrid.Rows[e.RowIndex].Cells["hdrExclVat"].Value = pCellValue;
                if (pCellValue == false)
                {
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Style.BackColor = System.Drawing.Color.White;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Style.BackColor = System.Drawing.Color.Gainsboro;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].ReadOnly = false;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].ReadOnly = true;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = tax = Convert.ToDouble(InvTaxPercTextBox.Text); 

                    double num11 = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value);
                    double num12 = addTax(tax, num11);
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = num11.ToString();
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value = num12.ToString();
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = (num12 - num11).ToString();

                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Style.BackColor = System.Drawing.Color.Gainsboro;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].ReadOnly = true;

                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Style.BackColor = System.Drawing.Color.White;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].ReadOnly = false;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Style.BackColor = System.Drawing.Color.Gainsboro;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].ReadOnly = true;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Style.BackColor = System.Drawing.Color.White;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].ReadOnly = false;
                    // Lowering mUpdate around the unit-price and discount writes keeps the handler
                    // from repricing the row from them.
                    mUpdate = false;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value = this.addTax(tax, Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value)).ToString();
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value = 
                        this.removeTax(tax, Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value)).ToString();
                    mUpdate = true;
                }
                else
                {
                    // Unlocks the whole tax-exclusive total column so the per-cell setting below
                    // can take effect.
                    OrderDataGrid.Columns["hdrTotalExcl"].ReadOnly = false;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Style.BackColor = System.Drawing.Color.Gainsboro;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Style.BackColor = System.Drawing.Color.White;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].ReadOnly = true;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].ReadOnly = false;

                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value).ToString();
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value =
                        Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTotal"].Value).ToString();
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = "0.00";
                    tax = Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value);
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = 0;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Style.BackColor = System.Drawing.Color.White;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].ReadOnly = false;

                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Style.BackColor = System.Drawing.Color.Gainsboro;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].ReadOnly = true;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Style.BackColor = System.Drawing.Color.White;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].ReadOnly = false;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Style.BackColor = System.Drawing.Color.Gainsboro;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].ReadOnly = true;

                    mUpdate = false;
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value =
                        Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value).ToString();
                    OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value =
                        Convert.ToDouble(OrderDataGrid.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value).ToString();
                    mUpdate = true;
                }
                // Clears the skip flag once the row is consistent again.
                mIgnore = false;
            }
        }
        /// <summary>
        /// A click on the Ex Vat cell flips its value; a null or empty cell counts as unset, so the
        /// first click applies tax (false).
        /// </summary>
        private void OrderDataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            if (e.ColumnIndex == OrderDataGrid.Rows[e.RowIndex].Cells["hdrExclVat"].ColumnIndex)
            {
                DataGridView dataGridView = (DataGridView)sender;
                DataGridViewCell cell = dataGridView[e.ColumnIndex, e.RowIndex];
                bool cellValue = false;

                if (cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
                    cellValue = !Convert.ToBoolean(cell.Value);
                exclVatChanged(cellValue, e);
            }
        }

        /// <summary>
        /// The Delete key removes rows only when the remove button is enabled.
        /// </summary>
        private void OrderDataGrid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (Keys.Delete == e.KeyCode)
                if (RemoveButton.Enabled)
                    RemoveButton.PerformClick();
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            // Marks every row Ex Vat, with recalculation suppressed during the loop.
            mIgnore = true;
            foreach (DataGridViewRow row in OrderDataGrid.Rows)
            {
                exclVatChanged(true, new DataGridViewCellEventArgs(hdrExclVat.Index, row.Index));
            }
            mIgnore = false;
        }

        private void buttonDeSelectAll_Click(object sender, EventArgs e)
        {
            // Clears Ex Vat on every row and applies the invoice tax rate to each.
            mIgnore = true;
            foreach (DataGridViewRow row in OrderDataGrid.Rows)
            {
                exclVatChanged(false, new DataGridViewCellEventArgs(hdrExclVat.Index, row.Index));
            }
            mIgnore = false;
        }

        /// <summary>
        /// Gets discounts amount for a line
        /// </summary>
        /// <param name="pOrderNumber"></param>
        /// <returns></returns>
        private double getDetailsDiscount(string pOrderNumber)
        {
            double discount = 0.00;
            string strQuery =
                "SELECT Discount, TaxPerc " +
                "FROM SdlGoodsReceivedDetail (NOLOCK) " +
                "WHERE OrderNumber=" + SdlDB.SQLString(pOrderNumber, false);

            DataTable dataTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(strQuery));

            if (dataTable == null)
                return 0.00;

            double tempDiscount = 0.00;
            double tempTaxPercentage = 0.00;
            foreach (DataRow row in dataTable.Rows)
            {
                tempDiscount = SdlDB.SQLGetDouble(row[0]);
                tempTaxPercentage = SdlDB.SQLGetDouble(row[1]);
                discount += (tempTaxPercentage <= 0.00) ? tempDiscount : Math.Round(this.addTax(tempTaxPercentage, tempDiscount), 2);
            }
            return Math.Round(discount, 2);
        }
        /// <summary>
        /// Add tax amount to line
        /// </summary>
        /// <param name="taxPercentage"></param>
        /// <param name="amountExcl"></param>
        /// <returns></returns>
        private double addTax(double pTaxPercentage, double pAmountExcl)
        {
            // Adds tax to an exclusive amount: 100 at 15% gives 115.
            return pAmountExcl * (1 + (pTaxPercentage / 100));
        }
        /// <summary>
        /// Removes tax amount from line
        /// </summary>
        /// <param name="taxPercentage"></param>
        /// <param name="amountExcl"></param>
        /// <returns></returns>
        private double removeTax(double pTaxPercentage, double pAmountInc)
        {
            // Takes tax out of an inclusive amount: 115 at 15% gives 100.
            return (double)(pAmountInc - this.getTaxAmount(pTaxPercentage, pAmountInc));
        }
        /// <summary>
        /// Gets tax amount of tax inclusive line amount
        /// </summary>
        /// <param name="pTaxPercentage"></param>
        /// <param name="pAmountExcl"></param>
        /// <returns></returns>
        private double getTaxAmount(double pTaxPercentage, double pAmountIncl)
        {
            // Tax held inside an inclusive amount: 115 - 115/1.15 = 15.
            return (double)(pAmountIncl - (pAmountIncl / (1 + (pTaxPercentage / 100))));
        }

        /// <summary>
        /// Datagrid cell formatting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderDataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Money columns always display two decimals; a value that does not parse as a number
            // is shown unformatted.
            switch (OrderDataGrid.Columns[e.ColumnIndex].Name)
            {
                case "hdrTotal":
                case "hdrTotalExcl":
                case "hdrUnitPriceIncl":
                case "hdrUnitPrice":
                case "hdrLineItemDiscountIncl":
                case "hdrLineItemDiscountExcl":
                case "hdrTaxAmount":
                    try
                    {
                        if (e != null && e.Value != null)
                        {
                            e.Value = Convert.ToDecimal(e.Value).ToString("0.00");
                            e.FormattingApplied = true;
                        }
                    }
                    catch (FormatException)
                    {
                        e.FormattingApplied = false;
                    }
                    break;
            }
        }
        private void checkBoxViewLocalCurr_CheckedChanged(object sender, EventArgs e)
        {
            // Converts all amounts whenever the view-local box changes.
            this.convertCurrAmounts(checkBoxViewLocalCurr.Checked);
        }

        /// <summary>
        /// Converts all the amount fields, redraws the Grid and updates the totals 
        /// </summary>
        /// <param name="pIsForeignCurrency"></param>
        private void convertCurrAmounts(bool pIsForeignCurrency)
        {
            // Converts the amounts only when a real foreign currency (ID above zero) is selected.
            // It converts each row's tax-inclusive unit price and discount, then the supplier
            // discount and the delivery charge, and rebuilds the totals. Writing the unit price
            // fires CellValueChanged, so rows are repriced from the converted price while
            // recalculation is on.
            ComboStruct combo = (ComboStruct)this.comboBoxForeignCurrency.SelectedItem;
            if (combo.ID > 0)
            {
                //Convert Grid Values
                for (int i = 0; i < OrderDataGrid.Rows.Count; i++)
                {
                    // Grid values are parsed with the "en" culture, so a dot is always read as the
                    // decimal separator.
                    decimal currUnitPriceIncl = Convert.ToDecimal(OrderDataGrid.Rows[i].Cells["hdrUnitPriceIncl"].Value, System.Globalization.CultureInfo.GetCultureInfo("en"));
                    OrderDataGrid.Rows[i].Cells["hdrUnitPriceIncl"].Value = this.convertCurrAmount(currUnitPriceIncl, combo.Rate, pIsForeignCurrency);
                    if (OrderDataGrid.Rows[i].Cells["hdrLineItemDiscountIncl"] != null && 
                        OrderDataGrid.Rows[i].Cells["hdrLineItemDiscountIncl"].Value != DBNull.Value)
                    {
                        currUnitPriceIncl = Convert.ToDecimal(OrderDataGrid.Rows[i].Cells["hdrLineItemDiscountIncl"].Value, System.Globalization.CultureInfo.GetCultureInfo("en"));
                        OrderDataGrid.Rows[i].Cells["hdrLineItemDiscountIncl"].Value = convertCurrAmount(currUnitPriceIncl, combo.Rate, pIsForeignCurrency);
                    }
                      
                }

                //Convert Invoice Amounts
                double num = SupplierDiscountTextBox.Text.Trim().Length <= 0 ? 0 : Convert.ToDouble(this.SupplierDiscountTextBox.Text.Trim());
                // Supplier discount and delivery are converted with the same rate and written back
                // with two decimals.
                num = (double)(double)convertCurrAmount((decimal)num, combo.Rate, pIsForeignCurrency);
                SupplierDiscountTextBox.Text = num.ToString("0.00");

                double num2 = DeliveryTextBox.Text.Trim().Length <= 0 ? 0 : Convert.ToDouble(this.DeliveryTextBox.Text.Trim());
                num2 = (double)(double)convertCurrAmount((decimal)num2, combo.Rate, pIsForeignCurrency);
                DeliveryTextBox.Text = num2.ToString("0.00");

                this.updateOrderTotal();
            }
        }

        /// <summary>
        /// Multiplies or divides an amount by an exchange rate
        /// </summary>
        /// <param name="pAmount"></param>
        /// <param name="pExchangeRate"></param>
        /// <param name="pIsForeignCurrency"></param>
        /// <returns></returns>
        private decimal convertCurrAmount(decimal pAmount, decimal pExchangeRate, bool pIsForeignCurrency)
        {
            // Multiplies by the rate when the flag is false and divides when true: 10 at rate 15
            // gives 150 or about 0.67. A rate of 0 with the flag true throws
            // DivideByZeroException.
            return !pIsForeignCurrency ? pAmount * pExchangeRate : pAmount / pExchangeRate;
        }

        #region IDisposable Overrides

        /// <summary>
        /// Clean up any resource being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer components container when disposing, then lets the base form
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.HeaderGroupBox = new System.Windows.Forms.GroupBox();
            this.comboBoxForeignCurrency = new System.Windows.Forms.ComboBox();
            this.labelForeignCurrency = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.DeliveryDatedateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.DeliveryIncludeTaxCheckBox = new System.Windows.Forms.CheckBox();
            this.HeaderCloseButton = new System.Windows.Forms.Button();
            this.DeliveryTextBox = new System.Windows.Forms.TextBox();
            this.DeliveryLabel = new System.Windows.Forms.Label();
            this.OrderNoTextBox = new System.Windows.Forms.TextBox();
            this.OrderNoLabel = new System.Windows.Forms.Label();
            this.DiscountIncludeTaxCheckBox = new System.Windows.Forms.CheckBox();
            this.SupplierDiscountTextBox = new System.Windows.Forms.TextBox();
            this.SupplierDiscountLabel = new System.Windows.Forms.Label();
            this.InvTaxPercTextBox = new System.Windows.Forms.TextBox();
            this.StorageAreaComboBox = new System.Windows.Forms.ComboBox();
            this.StorageAreaLabel = new System.Windows.Forms.Label();
            this.VenueAccountTextBox = new System.Windows.Forms.TextBox();
            this.VenueAccountLabel = new System.Windows.Forms.Label();
            this.SaveHeaderButton = new System.Windows.Forms.Button();
            this.UsersComboBox = new System.Windows.Forms.ComboBox();
            this.EmployeeLabel = new System.Windows.Forms.Label();
            this.ChangeSupplierButton = new System.Windows.Forms.Button();
            this.SupplierNameTextBox = new System.Windows.Forms.TextBox();
            this.SupplierName = new System.Windows.Forms.Label();
            this.RefNoTextBox = new System.Windows.Forms.TextBox();
            this.InvTaxLabel = new System.Windows.Forms.Label();
            this.InvNoLabel = new System.Windows.Forms.Label();
            this.OrderDataGrid = new SharedUtils.TabDataGridView();
            this.hdrProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrUnitsToReturn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrMeasurementType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrMeasurement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrTotNumUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrTotalUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrTaxPerc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrNumUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrNumUnitsReturned = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrUnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrUnitPriceIncl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrTotalExcl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrExclVat = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.hdrGoodsID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrLineItemDiscountExcl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrLineItemDiscountIncl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaveCloseButton = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.OrderTotalLabel = new System.Windows.Forms.Label();
            this.AddProductButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.TotalsGroupBox = new System.Windows.Forms.GroupBox();
            this.LineItemsDiscountTxb = new System.Windows.Forms.TextBox();
            this.InvoiceTaxTextBox = new System.Windows.Forms.TextBox();
            this.InvoiceTotalTextBox = new System.Windows.Forms.TextBox();
            this.PlusDeliveryTextBox = new System.Windows.Forms.TextBox();
            this.PlusDeliveryLabel = new System.Windows.Forms.Label();
            this.LessDiscountTextBox = new System.Windows.Forms.TextBox();
            this.LessDiscountLabel = new System.Windows.Forms.Label();
            this.InvoiceTotalExclTextBox = new System.Windows.Forms.TextBox();
            this.InvoiceTotalLabel = new System.Windows.Forms.Label();
            this.InvoiceTaxLabel = new System.Windows.Forms.Label();
            this.LineItemsLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.DetailsPanel = new System.Windows.Forms.Panel();
            this.checkBoxViewLocalCurr = new System.Windows.Forms.CheckBox();
            this.buttonDeSelectAll = new System.Windows.Forms.Button();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.AddProducts = new System.Windows.Forms.Button();
            this.DeliveryIncludingTaxTotalLabel = new System.Windows.Forms.Label();
            this.LineTaxLabel = new System.Windows.Forms.Label();
            this.HeaderGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OrderDataGrid)).BeginInit();
            this.TotalsGroupBox.SuspendLayout();
            this.DetailsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderGroupBox
            // 
            this.HeaderGroupBox.Controls.Add(this.comboBoxForeignCurrency);
            this.HeaderGroupBox.Controls.Add(this.labelForeignCurrency);
            this.HeaderGroupBox.Controls.Add(this.labelDate);
            this.HeaderGroupBox.Controls.Add(this.DeliveryDatedateTimePicker);
            this.HeaderGroupBox.Controls.Add(this.DeliveryIncludeTaxCheckBox);
            this.HeaderGroupBox.Controls.Add(this.HeaderCloseButton);
            this.HeaderGroupBox.Controls.Add(this.DeliveryTextBox);
            this.HeaderGroupBox.Controls.Add(this.DeliveryLabel);
            this.HeaderGroupBox.Controls.Add(this.OrderNoTextBox);
            this.HeaderGroupBox.Controls.Add(this.OrderNoLabel);
            this.HeaderGroupBox.Controls.Add(this.DiscountIncludeTaxCheckBox);
            this.HeaderGroupBox.Controls.Add(this.SupplierDiscountTextBox);
            this.HeaderGroupBox.Controls.Add(this.SupplierDiscountLabel);
            this.HeaderGroupBox.Controls.Add(this.InvTaxPercTextBox);
            this.HeaderGroupBox.Controls.Add(this.StorageAreaComboBox);
            this.HeaderGroupBox.Controls.Add(this.StorageAreaLabel);
            this.HeaderGroupBox.Controls.Add(this.VenueAccountTextBox);
            this.HeaderGroupBox.Controls.Add(this.VenueAccountLabel);
            this.HeaderGroupBox.Controls.Add(this.SaveHeaderButton);
            this.HeaderGroupBox.Controls.Add(this.UsersComboBox);
            this.HeaderGroupBox.Controls.Add(this.EmployeeLabel);
            this.HeaderGroupBox.Controls.Add(this.ChangeSupplierButton);
            this.HeaderGroupBox.Controls.Add(this.SupplierNameTextBox);
            this.HeaderGroupBox.Controls.Add(this.SupplierName);
            this.HeaderGroupBox.Controls.Add(this.RefNoTextBox);
            this.HeaderGroupBox.Controls.Add(this.InvTaxLabel);
            this.HeaderGroupBox.Controls.Add(this.InvNoLabel);
            this.HeaderGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderGroupBox.Location = new System.Drawing.Point(7, 12);
            this.HeaderGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.HeaderGroupBox.Name = "HeaderGroupBox";
            this.HeaderGroupBox.Size = new System.Drawing.Size(292, 386);
            this.HeaderGroupBox.TabIndex = 0;
            this.HeaderGroupBox.TabStop = false;
            this.HeaderGroupBox.Text = "Order Header Details";
            // 
            // comboBoxForeignCurrency
            // 
            this.comboBoxForeignCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxForeignCurrency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxForeignCurrency.FormattingEnabled = true;
            this.comboBoxForeignCurrency.Location = new System.Drawing.Point(111, 245);
            this.comboBoxForeignCurrency.Name = "comboBoxForeignCurrency";
            this.comboBoxForeignCurrency.Size = new System.Drawing.Size(175, 21);
            this.comboBoxForeignCurrency.TabIndex = 115;
            // 
            // labelForeignCurrency
            // 
            this.labelForeignCurrency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelForeignCurrency.Location = new System.Drawing.Point(-3, 244);
            this.labelForeignCurrency.Name = "labelForeignCurrency";
            this.labelForeignCurrency.Size = new System.Drawing.Size(106, 20);
            this.labelForeignCurrency.TabIndex = 114;
            this.labelForeignCurrency.Text = "Foreign Currency :";
            this.labelForeignCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDate.Location = new System.Drawing.Point(28, 99);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(77, 13);
            this.labelDate.TabIndex = 113;
            this.labelDate.Text = "Delivery Date :";
            // 
            // DeliveryDatedateTimePicker
            // 
            this.DeliveryDatedateTimePicker.AccessibleRole = System.Windows.Forms.AccessibleRole.Clock;
            this.DeliveryDatedateTimePicker.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeliveryDatedateTimePicker.CustomFormat = "dd MMMM yyyy HH:mm:ss";
            this.DeliveryDatedateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeliveryDatedateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DeliveryDatedateTimePicker.Location = new System.Drawing.Point(111, 93);
            this.DeliveryDatedateTimePicker.Name = "DeliveryDatedateTimePicker";
            this.DeliveryDatedateTimePicker.Size = new System.Drawing.Size(175, 20);
            this.DeliveryDatedateTimePicker.TabIndex = 112;
            // 
            // DeliveryIncludeTaxCheckBox
            // 
            this.DeliveryIncludeTaxCheckBox.AutoSize = true;
            this.DeliveryIncludeTaxCheckBox.Checked = true;
            this.DeliveryIncludeTaxCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DeliveryIncludeTaxCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeliveryIncludeTaxCheckBox.Location = new System.Drawing.Point(111, 222);
            this.DeliveryIncludeTaxCheckBox.Name = "DeliveryIncludeTaxCheckBox";
            this.DeliveryIncludeTaxCheckBox.Size = new System.Drawing.Size(141, 17);
            this.DeliveryIncludeTaxCheckBox.TabIndex = 111;
            this.DeliveryIncludeTaxCheckBox.Text = "Delivery inclusive of Tax";
            this.DeliveryIncludeTaxCheckBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DeliveryIncludeTaxCheckBox.UseVisualStyleBackColor = true;
            // 
            // HeaderCloseButton
            // 
            this.HeaderCloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderCloseButton.Location = new System.Drawing.Point(206, 352);
            this.HeaderCloseButton.Name = "HeaderCloseButton";
            this.HeaderCloseButton.Size = new System.Drawing.Size(80, 25);
            this.HeaderCloseButton.TabIndex = 13;
            this.HeaderCloseButton.Text = "Close";
            this.HeaderCloseButton.UseVisualStyleBackColor = true;
            this.HeaderCloseButton.Click += new System.EventHandler(this.HeaderCloseButton_Click);
            // 
            // DeliveryTextBox
            // 
            this.DeliveryTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeliveryTextBox.Location = new System.Drawing.Point(111, 196);
            this.DeliveryTextBox.Name = "DeliveryTextBox";
            this.DeliveryTextBox.Size = new System.Drawing.Size(175, 20);
            this.DeliveryTextBox.TabIndex = 6;
            this.DeliveryTextBox.TextChanged += new System.EventHandler(this.DeliveryTextBox_TextChanged);
            // 
            // DeliveryLabel
            // 
            this.DeliveryLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeliveryLabel.Location = new System.Drawing.Point(-1, 196);
            this.DeliveryLabel.Name = "DeliveryLabel";
            this.DeliveryLabel.Size = new System.Drawing.Size(106, 20);
            this.DeliveryLabel.TabIndex = 110;
            this.DeliveryLabel.Text = "Delivery Charges :";
            this.DeliveryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // OrderNoTextBox
            // 
            this.OrderNoTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OrderNoTextBox.Location = new System.Drawing.Point(111, 69);
            this.OrderNoTextBox.Name = "OrderNoTextBox";
            this.OrderNoTextBox.Size = new System.Drawing.Size(175, 20);
            this.OrderNoTextBox.TabIndex = 1;
            this.OrderNoTextBox.Leave += new System.EventHandler(this.OrderNoTextBox_Leave);
            // 
            // OrderNoLabel
            // 
            this.OrderNoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OrderNoLabel.Location = new System.Drawing.Point(1, 63);
            this.OrderNoLabel.Name = "OrderNoLabel";
            this.OrderNoLabel.Size = new System.Drawing.Size(103, 26);
            this.OrderNoLabel.TabIndex = 0;
            this.OrderNoLabel.Text = "Internal Order # :";
            this.OrderNoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DiscountIncludeTaxCheckBox
            // 
            this.DiscountIncludeTaxCheckBox.AutoSize = true;
            this.DiscountIncludeTaxCheckBox.Checked = true;
            this.DiscountIncludeTaxCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DiscountIncludeTaxCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DiscountIncludeTaxCheckBox.Location = new System.Drawing.Point(111, 173);
            this.DiscountIncludeTaxCheckBox.Name = "DiscountIncludeTaxCheckBox";
            this.DiscountIncludeTaxCheckBox.Size = new System.Drawing.Size(145, 17);
            this.DiscountIncludeTaxCheckBox.TabIndex = 5;
            this.DiscountIncludeTaxCheckBox.Text = "Discount inclusive of Tax";
            this.DiscountIncludeTaxCheckBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DiscountIncludeTaxCheckBox.UseVisualStyleBackColor = true;
            this.DiscountIncludeTaxCheckBox.CheckedChanged += new System.EventHandler(this.DiscountIncludeTaxCheckBox_CheckedChanged);
            // 
            // SupplierDiscountTextBox
            // 
            this.SupplierDiscountTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierDiscountTextBox.Location = new System.Drawing.Point(111, 147);
            this.SupplierDiscountTextBox.Name = "SupplierDiscountTextBox";
            this.SupplierDiscountTextBox.Size = new System.Drawing.Size(175, 20);
            this.SupplierDiscountTextBox.TabIndex = 4;
            this.SupplierDiscountTextBox.TextChanged += new System.EventHandler(this.SupplierDiscountTextBox_TextChanged);
            // 
            // SupplierDiscountLabel
            // 
            this.SupplierDiscountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierDiscountLabel.Location = new System.Drawing.Point(2, 139);
            this.SupplierDiscountLabel.Name = "SupplierDiscountLabel";
            this.SupplierDiscountLabel.Size = new System.Drawing.Size(103, 34);
            this.SupplierDiscountLabel.TabIndex = 107;
            this.SupplierDiscountLabel.Text = "Supplier Discount  \r\nAmount :";
            this.SupplierDiscountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InvTaxPercTextBox
            // 
            this.InvTaxPercTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InvTaxPercTextBox.Location = new System.Drawing.Point(111, 121);
            this.InvTaxPercTextBox.Name = "InvTaxPercTextBox";
            this.InvTaxPercTextBox.Size = new System.Drawing.Size(46, 20);
            this.InvTaxPercTextBox.TabIndex = 3;
            this.InvTaxPercTextBox.TextChanged += new System.EventHandler(this.InvTaxPercTextBox_TextChanged);
            // 
            // StorageAreaComboBox
            // 
            this.StorageAreaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StorageAreaComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StorageAreaComboBox.FormattingEnabled = true;
            this.StorageAreaComboBox.Location = new System.Drawing.Point(111, 298);
            this.StorageAreaComboBox.Name = "StorageAreaComboBox";
            this.StorageAreaComboBox.Size = new System.Drawing.Size(175, 21);
            this.StorageAreaComboBox.TabIndex = 9;
            // 
            // StorageAreaLabel
            // 
            this.StorageAreaLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StorageAreaLabel.Location = new System.Drawing.Point(-1, 299);
            this.StorageAreaLabel.Name = "StorageAreaLabel";
            this.StorageAreaLabel.Size = new System.Drawing.Size(106, 20);
            this.StorageAreaLabel.TabIndex = 102;
            this.StorageAreaLabel.Text = "Storage Area :";
            this.StorageAreaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // VenueAccountTextBox
            // 
            this.VenueAccountTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VenueAccountTextBox.Location = new System.Drawing.Point(111, 272);
            this.VenueAccountTextBox.Name = "VenueAccountTextBox";
            this.VenueAccountTextBox.Size = new System.Drawing.Size(175, 20);
            this.VenueAccountTextBox.TabIndex = 7;
            // 
            // VenueAccountLabel
            // 
            this.VenueAccountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VenueAccountLabel.Location = new System.Drawing.Point(-1, 271);
            this.VenueAccountLabel.Name = "VenueAccountLabel";
            this.VenueAccountLabel.Size = new System.Drawing.Size(106, 20);
            this.VenueAccountLabel.TabIndex = 101;
            this.VenueAccountLabel.Text = "Venue Account :";
            this.VenueAccountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SaveHeaderButton
            // 
            this.SaveHeaderButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SaveHeaderButton.Location = new System.Drawing.Point(117, 352);
            this.SaveHeaderButton.Name = "SaveHeaderButton";
            this.SaveHeaderButton.Size = new System.Drawing.Size(80, 25);
            this.SaveHeaderButton.TabIndex = 11;
            this.SaveHeaderButton.Text = "Continue";
            this.SaveHeaderButton.UseVisualStyleBackColor = true;
            this.SaveHeaderButton.Click += new System.EventHandler(this.SaveHeaderButton_Click);
            // 
            // UsersComboBox
            // 
            this.UsersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UsersComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UsersComboBox.FormattingEnabled = true;
            this.UsersComboBox.Location = new System.Drawing.Point(111, 325);
            this.UsersComboBox.Name = "UsersComboBox";
            this.UsersComboBox.Size = new System.Drawing.Size(175, 21);
            this.UsersComboBox.TabIndex = 10;
            // 
            // EmployeeLabel
            // 
            this.EmployeeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EmployeeLabel.Location = new System.Drawing.Point(2, 324);
            this.EmployeeLabel.Name = "EmployeeLabel";
            this.EmployeeLabel.Size = new System.Drawing.Size(106, 20);
            this.EmployeeLabel.TabIndex = 9;
            this.EmployeeLabel.Text = "Employee :";
            this.EmployeeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ChangeSupplierButton
            // 
            this.ChangeSupplierButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChangeSupplierButton.Location = new System.Drawing.Point(234, 17);
            this.ChangeSupplierButton.Name = "ChangeSupplierButton";
            this.ChangeSupplierButton.Size = new System.Drawing.Size(52, 20);
            this.ChangeSupplierButton.TabIndex = 8;
            this.ChangeSupplierButton.Text = "Change";
            this.ChangeSupplierButton.UseVisualStyleBackColor = true;
            this.ChangeSupplierButton.Click += new System.EventHandler(this.ChangeSupplierButton_Click);
            // 
            // SupplierNameTextBox
            // 
            this.SupplierNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierNameTextBox.Location = new System.Drawing.Point(111, 17);
            this.SupplierNameTextBox.Name = "SupplierNameTextBox";
            this.SupplierNameTextBox.ReadOnly = true;
            this.SupplierNameTextBox.Size = new System.Drawing.Size(120, 20);
            this.SupplierNameTextBox.TabIndex = 100;
            // 
            // SupplierName
            // 
            this.SupplierName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierName.Location = new System.Drawing.Point(-1, 17);
            this.SupplierName.Name = "SupplierName";
            this.SupplierName.Size = new System.Drawing.Size(106, 20);
            this.SupplierName.TabIndex = 6;
            this.SupplierName.Text = "Supplier Name :";
            this.SupplierName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RefNoTextBox
            // 
            this.RefNoTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RefNoTextBox.Location = new System.Drawing.Point(111, 43);
            this.RefNoTextBox.Name = "RefNoTextBox";
            this.RefNoTextBox.Size = new System.Drawing.Size(175, 20);
            this.RefNoTextBox.TabIndex = 0;
            this.RefNoTextBox.Leave += new System.EventHandler(this.RefNoTextBox_Leave);
            // 
            // InvTaxLabel
            // 
            this.InvTaxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InvTaxLabel.Location = new System.Drawing.Point(51, 120);
            this.InvTaxLabel.Name = "InvTaxLabel";
            this.InvTaxLabel.Size = new System.Drawing.Size(54, 20);
            this.InvTaxLabel.TabIndex = 105;
            this.InvTaxLabel.Text = "Tax % :";
            this.InvTaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InvNoLabel
            // 
            this.InvNoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InvNoLabel.Location = new System.Drawing.Point(6, 40);
            this.InvNoLabel.Name = "InvNoLabel";
            this.InvNoLabel.Size = new System.Drawing.Size(98, 24);
            this.InvNoLabel.TabIndex = 2;
            this.InvNoLabel.Text = "Supplier Ref # :";
            this.InvNoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // OrderDataGrid
            // 
            this.OrderDataGrid.AllowUserToAddRows = false;
            this.OrderDataGrid.AllowUserToDeleteRows = false;
            this.OrderDataGrid.AllowUserToResizeRows = false;
            this.OrderDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OrderDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.OrderDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.hdrProduct,
            this.hdrUnitsToReturn,
            this.hdrMeasurementType,
            this.hdrMeasurement,
            this.hdrTotNumUnits,
            this.hdrTotalUnits,
            this.hdrTaxPerc,
            this.hdrNumUnits,
            this.hdrNumUnitsReturned,
            this.hdrUnitPrice,
            this.hdrUnitPriceIncl,
            this.hdrTotalExcl,
            this.hdrTaxAmount,
            this.hdrTotal,
            this.hdrExclVat,
            this.hdrGoodsID,
            this.hdrLineItemDiscountExcl,
            this.hdrLineItemDiscountIncl});
            this.OrderDataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.OrderDataGrid.Location = new System.Drawing.Point(3, 2);
            this.OrderDataGrid.Name = "OrderDataGrid";
            this.OrderDataGrid.Size = new System.Drawing.Size(989, 353);
            this.OrderDataGrid.TabIndex = 12;
            this.OrderDataGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OrderDataGrid_CellClick);
            this.OrderDataGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OrderDataGrid_CellFormatting);
            this.OrderDataGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OrderDataGrid_CellValueChanged);
            this.OrderDataGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.OrderDataGrid_DataError);
            this.OrderDataGrid.SelectionChanged += new System.EventHandler(this.OrderDataGrid_SelectionChanged);
            this.OrderDataGrid.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OrderDataGrid_PreviewKeyDown);
            // 
            // hdrProduct
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            this.hdrProduct.DefaultCellStyle = dataGridViewCellStyle1;
            this.hdrProduct.HeaderText = "Product";
            this.hdrProduct.Name = "hdrProduct";
            this.hdrProduct.ReadOnly = true;
            this.hdrProduct.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.hdrProduct.Width = 145;
            // 
            // hdrUnitsToReturn
            // 
            this.hdrUnitsToReturn.HeaderText = "Units To Return";
            this.hdrUnitsToReturn.Name = "hdrUnitsToReturn";
            this.hdrUnitsToReturn.ReadOnly = true;
            this.hdrUnitsToReturn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hdrUnitsToReturn.Visible = false;
            this.hdrUnitsToReturn.Width = 75;
            // 
            // hdrMeasurementType
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Gainsboro;
            this.hdrMeasurementType.DefaultCellStyle = dataGridViewCellStyle2;
            this.hdrMeasurementType.HeaderText = "Unit Type";
            this.hdrMeasurementType.Name = "hdrMeasurementType";
            this.hdrMeasurementType.ReadOnly = true;
            this.hdrMeasurementType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hdrMeasurementType.Visible = false;
            this.hdrMeasurementType.Width = 50;
            // 
            // hdrMeasurement
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Gainsboro;
            this.hdrMeasurement.DefaultCellStyle = dataGridViewCellStyle3;
            this.hdrMeasurement.HeaderText = "Measurement";
            this.hdrMeasurement.Name = "hdrMeasurement";
            this.hdrMeasurement.ReadOnly = true;
            this.hdrMeasurement.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.hdrMeasurement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hdrMeasurement.Width = 80;
            // 
            // hdrTotNumUnits
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Gainsboro;
            this.hdrTotNumUnits.DefaultCellStyle = dataGridViewCellStyle4;
            this.hdrTotNumUnits.HeaderText = "Total Units Received";
            this.hdrTotNumUnits.Name = "hdrTotNumUnits";
            this.hdrTotNumUnits.ReadOnly = true;
            this.hdrTotNumUnits.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hdrTotNumUnits.Width = 70;
            // 
            // hdrTotalUnits
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Gainsboro;
            this.hdrTotalUnits.DefaultCellStyle = dataGridViewCellStyle5;
            this.hdrTotalUnits.HeaderText = "Total Units";
            this.hdrTotalUnits.Name = "hdrTotalUnits";
            this.hdrTotalUnits.ReadOnly = true;
            this.hdrTotalUnits.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hdrTotalUnits.Visible = false;
            this.hdrTotalUnits.Width = 90;
            // 
            // hdrTaxPerc
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Gainsboro;
            this.hdrTaxPerc.DefaultCellStyle = dataGridViewCellStyle6;
            this.hdrTaxPerc.HeaderText = "Tax%";
            this.hdrTaxPerc.Name = "hdrTaxPerc";
            this.hdrTaxPerc.ReadOnly = true;
            this.hdrTaxPerc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hdrTaxPerc.Width = 42;
            // 
            // hdrNumUnits
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.hdrNumUnits.DefaultCellStyle = dataGridViewCellStyle7;
            this.hdrNumUnits.HeaderText = "Units Received";
            this.hdrNumUnits.Name = "hdrNumUnits";
            this.hdrNumUnits.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hdrNumUnits.Width = 65;
            // 
            // hdrNumUnitsReturned
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.hdrNumUnitsReturned.DefaultCellStyle = dataGridViewCellStyle8;
            this.hdrNumUnitsReturned.HeaderText = "Units Returned";
            this.hdrNumUnitsReturned.Name = "hdrNumUnitsReturned";
            this.hdrNumUnitsReturned.ReadOnly = true;
            this.hdrNumUnitsReturned.Width = 60;
            // 
            // hdrUnitPrice
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.Gainsboro;
            this.hdrUnitPrice.DefaultCellStyle = dataGridViewCellStyle9;
            this.hdrUnitPrice.HeaderText = "Unit Price (Tax Excl)";
            this.hdrUnitPrice.Name = "hdrUnitPrice";
            this.hdrUnitPrice.ReadOnly = true;
            this.hdrUnitPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hdrUnitPrice.Width = 70;
            // 
            // hdrUnitPriceIncl
            // 
            this.hdrUnitPriceIncl.HeaderText = "Unit Price (Tax Incl)";
            this.hdrUnitPriceIncl.Name = "hdrUnitPriceIncl";
            this.hdrUnitPriceIncl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hdrUnitPriceIncl.Width = 80;
            // 
            // hdrTotalExcl
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.Gainsboro;
            this.hdrTotalExcl.DefaultCellStyle = dataGridViewCellStyle10;
            this.hdrTotalExcl.HeaderText = "Total (Tax Excl)";
            this.hdrTotalExcl.Name = "hdrTotalExcl";
            this.hdrTotalExcl.ReadOnly = true;
            this.hdrTotalExcl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // hdrTaxAmount
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.Gainsboro;
            this.hdrTaxAmount.DefaultCellStyle = dataGridViewCellStyle11;
            this.hdrTaxAmount.HeaderText = "Tax Amount";
            this.hdrTaxAmount.Name = "hdrTaxAmount";
            this.hdrTaxAmount.ReadOnly = true;
            this.hdrTaxAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hdrTaxAmount.Width = 60;
            // 
            // hdrTotal
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.Gainsboro;
            this.hdrTotal.DefaultCellStyle = dataGridViewCellStyle12;
            this.hdrTotal.HeaderText = "Total (Tax Incl)";
            this.hdrTotal.Name = "hdrTotal";
            this.hdrTotal.ReadOnly = true;
            this.hdrTotal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // hdrExclVat
            // 
            this.hdrExclVat.FalseValue = "";
            this.hdrExclVat.HeaderText = "Ex Vat";
            this.hdrExclVat.IndeterminateValue = "";
            this.hdrExclVat.Name = "hdrExclVat";
            this.hdrExclVat.TrueValue = "";
            this.hdrExclVat.Width = 60;
            // 
            // hdrGoodsID
            // 
            this.hdrGoodsID.HeaderText = "GoodsID";
            this.hdrGoodsID.Name = "hdrGoodsID";
            this.hdrGoodsID.Visible = false;
            // 
            // hdrLineItemDiscountExcl
            // 
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.Gainsboro;
            this.hdrLineItemDiscountExcl.DefaultCellStyle = dataGridViewCellStyle13;
            this.hdrLineItemDiscountExcl.HeaderText = "Discount (Tax Excl)";
            this.hdrLineItemDiscountExcl.Name = "hdrLineItemDiscountExcl";
            this.hdrLineItemDiscountExcl.ReadOnly = true;
            // 
            // hdrLineItemDiscountIncl
            // 
            this.hdrLineItemDiscountIncl.HeaderText = "Discount (Tax Incl)";
            this.hdrLineItemDiscountIncl.Name = "hdrLineItemDiscountIncl";
            // 
            // SaveCloseButton
            // 
            this.SaveCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveCloseButton.Location = new System.Drawing.Point(816, 422);
            this.SaveCloseButton.Name = "SaveCloseButton";
            this.SaveCloseButton.Size = new System.Drawing.Size(85, 25);
            this.SaveCloseButton.TabIndex = 13;
            this.SaveCloseButton.Text = "Save && Close";
            this.SaveCloseButton.UseVisualStyleBackColor = true;
            this.SaveCloseButton.Click += new System.EventHandler(this.SaveCloseButton_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ButtonCancel.Location = new System.Drawing.Point(904, 422);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(85, 25);
            this.ButtonCancel.TabIndex = 14;
            this.ButtonCancel.Text = "Close";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // OrderTotalLabel
            // 
            this.OrderTotalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OrderTotalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OrderTotalLabel.Location = new System.Drawing.Point(735, 402);
            this.OrderTotalLabel.Name = "OrderTotalLabel";
            this.OrderTotalLabel.Size = new System.Drawing.Size(254, 15);
            this.OrderTotalLabel.TabIndex = 102;
            this.OrderTotalLabel.Text = "Line Total (Tax incl) : R 0.00";
            this.OrderTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AddProductButton
            // 
            this.AddProductButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AddProductButton.Location = new System.Drawing.Point(0, 392);
            this.AddProductButton.Name = "AddProductButton";
            this.AddProductButton.Size = new System.Drawing.Size(105, 25);
            this.AddProductButton.TabIndex = 103;
            this.AddProductButton.Text = "Add New Product";
            this.AddProductButton.UseVisualStyleBackColor = true;
            this.AddProductButton.Click += new System.EventHandler(this.AddProductButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveButton.Location = new System.Drawing.Point(713, 419);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(85, 25);
            this.SaveButton.TabIndex = 105;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Visible = false;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // TotalsGroupBox
            // 
            this.TotalsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.TotalsGroupBox.Controls.Add(this.LineItemsDiscountTxb);
            this.TotalsGroupBox.Controls.Add(this.InvoiceTaxTextBox);
            this.TotalsGroupBox.Controls.Add(this.InvoiceTotalTextBox);
            this.TotalsGroupBox.Controls.Add(this.PlusDeliveryTextBox);
            this.TotalsGroupBox.Controls.Add(this.PlusDeliveryLabel);
            this.TotalsGroupBox.Controls.Add(this.LessDiscountTextBox);
            this.TotalsGroupBox.Controls.Add(this.LessDiscountLabel);
            this.TotalsGroupBox.Controls.Add(this.InvoiceTotalExclTextBox);
            this.TotalsGroupBox.Controls.Add(this.InvoiceTotalLabel);
            this.TotalsGroupBox.Controls.Add(this.InvoiceTaxLabel);
            this.TotalsGroupBox.Controls.Add(this.LineItemsLabel);
            this.TotalsGroupBox.Controls.Add(this.label1);
            this.TotalsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TotalsGroupBox.Location = new System.Drawing.Point(143, 365);
            this.TotalsGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.TotalsGroupBox.Name = "TotalsGroupBox";
            this.TotalsGroupBox.Size = new System.Drawing.Size(524, 75);
            this.TotalsGroupBox.TabIndex = 111;
            this.TotalsGroupBox.TabStop = false;
            this.TotalsGroupBox.Text = "Order Totals";
            // 
            // LineItemsDiscountTxb
            // 
            this.LineItemsDiscountTxb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LineItemsDiscountTxb.Enabled = false;
            this.LineItemsDiscountTxb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LineItemsDiscountTxb.Location = new System.Drawing.Point(426, 16);
            this.LineItemsDiscountTxb.Name = "LineItemsDiscountTxb";
            this.LineItemsDiscountTxb.Size = new System.Drawing.Size(75, 20);
            this.LineItemsDiscountTxb.TabIndex = 11;
            // 
            // InvoiceTaxTextBox
            // 
            this.InvoiceTaxTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.InvoiceTaxTextBox.Enabled = false;
            this.InvoiceTaxTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InvoiceTaxTextBox.Location = new System.Drawing.Point(252, 15);
            this.InvoiceTaxTextBox.Name = "InvoiceTaxTextBox";
            this.InvoiceTaxTextBox.Size = new System.Drawing.Size(75, 20);
            this.InvoiceTaxTextBox.TabIndex = 9;
            // 
            // InvoiceTotalTextBox
            // 
            this.InvoiceTotalTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.InvoiceTotalTextBox.Enabled = false;
            this.InvoiceTotalTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InvoiceTotalTextBox.Location = new System.Drawing.Point(426, 41);
            this.InvoiceTotalTextBox.Name = "InvoiceTotalTextBox";
            this.InvoiceTotalTextBox.Size = new System.Drawing.Size(75, 20);
            this.InvoiceTotalTextBox.TabIndex = 7;
            // 
            // PlusDeliveryTextBox
            // 
            this.PlusDeliveryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PlusDeliveryTextBox.Enabled = false;
            this.PlusDeliveryTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PlusDeliveryTextBox.Location = new System.Drawing.Point(100, 43);
            this.PlusDeliveryTextBox.Name = "PlusDeliveryTextBox";
            this.PlusDeliveryTextBox.Size = new System.Drawing.Size(75, 20);
            this.PlusDeliveryTextBox.TabIndex = 5;
            // 
            // PlusDeliveryLabel
            // 
            this.PlusDeliveryLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PlusDeliveryLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PlusDeliveryLabel.Location = new System.Drawing.Point(4, 41);
            this.PlusDeliveryLabel.Name = "PlusDeliveryLabel";
            this.PlusDeliveryLabel.Size = new System.Drawing.Size(97, 20);
            this.PlusDeliveryLabel.TabIndex = 4;
            this.PlusDeliveryLabel.Text = "Delivery Charge :";
            this.PlusDeliveryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LessDiscountTextBox
            // 
            this.LessDiscountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LessDiscountTextBox.Enabled = false;
            this.LessDiscountTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LessDiscountTextBox.Location = new System.Drawing.Point(100, 14);
            this.LessDiscountTextBox.Name = "LessDiscountTextBox";
            this.LessDiscountTextBox.Size = new System.Drawing.Size(75, 20);
            this.LessDiscountTextBox.TabIndex = 3;
            // 
            // LessDiscountLabel
            // 
            this.LessDiscountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LessDiscountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LessDiscountLabel.Location = new System.Drawing.Point(14, 12);
            this.LessDiscountLabel.Name = "LessDiscountLabel";
            this.LessDiscountLabel.Size = new System.Drawing.Size(86, 20);
            this.LessDiscountLabel.TabIndex = 2;
            this.LessDiscountLabel.Text = "Discount :";
            this.LessDiscountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InvoiceTotalExclTextBox
            // 
            this.InvoiceTotalExclTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.InvoiceTotalExclTextBox.Enabled = false;
            this.InvoiceTotalExclTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InvoiceTotalExclTextBox.Location = new System.Drawing.Point(252, 43);
            this.InvoiceTotalExclTextBox.Name = "InvoiceTotalExclTextBox";
            this.InvoiceTotalExclTextBox.Size = new System.Drawing.Size(75, 20);
            this.InvoiceTotalExclTextBox.TabIndex = 1;
            // 
            // InvoiceTotalLabel
            // 
            this.InvoiceTotalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.InvoiceTotalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InvoiceTotalLabel.Location = new System.Drawing.Point(333, 41);
            this.InvoiceTotalLabel.Name = "InvoiceTotalLabel";
            this.InvoiceTotalLabel.Size = new System.Drawing.Size(87, 20);
            this.InvoiceTotalLabel.TabIndex = 6;
            this.InvoiceTotalLabel.Text = "Incl Total :";
            this.InvoiceTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InvoiceTaxLabel
            // 
            this.InvoiceTaxLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.InvoiceTaxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InvoiceTaxLabel.Location = new System.Drawing.Point(162, 14);
            this.InvoiceTaxLabel.Name = "InvoiceTaxLabel";
            this.InvoiceTaxLabel.Size = new System.Drawing.Size(90, 20);
            this.InvoiceTaxLabel.TabIndex = 8;
            this.InvoiceTaxLabel.Text = "Invoice Tax :";
            this.InvoiceTaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LineItemsLabel
            // 
            this.LineItemsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LineItemsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LineItemsLabel.Location = new System.Drawing.Point(159, 43);
            this.LineItemsLabel.Name = "LineItemsLabel";
            this.LineItemsLabel.Size = new System.Drawing.Size(93, 20);
            this.LineItemsLabel.TabIndex = 0;
            this.LineItemsLabel.Text = "Excl Total :";
            this.LineItemsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(321, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 20);
            this.label1.TabIndex = 10;
            this.label1.Text = "Line Discounts:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DetailsPanel
            // 
            this.DetailsPanel.Controls.Add(this.checkBoxViewLocalCurr);
            this.DetailsPanel.Controls.Add(this.buttonDeSelectAll);
            this.DetailsPanel.Controls.Add(this.buttonSelectAll);
            this.DetailsPanel.Controls.Add(this.OrderTotalLabel);
            this.DetailsPanel.Controls.Add(this.RemoveButton);
            this.DetailsPanel.Controls.Add(this.AddProducts);
            this.DetailsPanel.Controls.Add(this.OrderDataGrid);
            this.DetailsPanel.Controls.Add(this.AddProductButton);
            this.DetailsPanel.Controls.Add(this.TotalsGroupBox);
            this.DetailsPanel.Controls.Add(this.SaveCloseButton);
            this.DetailsPanel.Controls.Add(this.SaveButton);
            this.DetailsPanel.Controls.Add(this.ButtonCancel);
            this.DetailsPanel.Controls.Add(this.DeliveryIncludingTaxTotalLabel);
            this.DetailsPanel.Controls.Add(this.LineTaxLabel);
            this.DetailsPanel.Location = new System.Drawing.Point(310, 12);
            this.DetailsPanel.Name = "DetailsPanel";
            this.DetailsPanel.Size = new System.Drawing.Size(992, 447);
            this.DetailsPanel.TabIndex = 112;
            // 
            // checkBoxViewLocalCurr
            // 
            this.checkBoxViewLocalCurr.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.checkBoxViewLocalCurr.AutoSize = true;
            this.checkBoxViewLocalCurr.Checked = true;
            this.checkBoxViewLocalCurr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxViewLocalCurr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxViewLocalCurr.Location = new System.Drawing.Point(686, 364);
            this.checkBoxViewLocalCurr.Name = "checkBoxViewLocalCurr";
            this.checkBoxViewLocalCurr.Size = new System.Drawing.Size(129, 17);
            this.checkBoxViewLocalCurr.TabIndex = 116;
            this.checkBoxViewLocalCurr.Text = "View in local currency";
            this.checkBoxViewLocalCurr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxViewLocalCurr.UseVisualStyleBackColor = true;
            this.checkBoxViewLocalCurr.CheckedChanged += new System.EventHandler(this.checkBoxViewLocalCurr_CheckedChanged);
            // 
            // buttonDeSelectAll
            // 
            this.buttonDeSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDeSelectAll.Location = new System.Drawing.Point(713, 423);
            this.buttonDeSelectAll.Name = "buttonDeSelectAll";
            this.buttonDeSelectAll.Size = new System.Drawing.Size(85, 25);
            this.buttonDeSelectAll.TabIndex = 114;
            this.buttonDeSelectAll.Text = "DeSelect All";
            this.buttonDeSelectAll.UseVisualStyleBackColor = true;
            this.buttonDeSelectAll.Click += new System.EventHandler(this.buttonDeSelectAll_Click);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectAll.Location = new System.Drawing.Point(713, 397);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(85, 25);
            this.buttonSelectAll.TabIndex = 113;
            this.buttonSelectAll.Text = "Select All";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // RemoveButton
            // 
            this.RemoveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RemoveButton.Enabled = false;
            this.RemoveButton.Location = new System.Drawing.Point(0, 423);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(104, 25);
            this.RemoveButton.TabIndex = 113;
            this.RemoveButton.Text = "Delete";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // AddProducts
            // 
            this.AddProducts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AddProducts.Location = new System.Drawing.Point(0, 361);
            this.AddProducts.Name = "AddProducts";
            this.AddProducts.Size = new System.Drawing.Size(104, 25);
            this.AddProducts.TabIndex = 112;
            this.AddProducts.Text = "Select Products";
            this.AddProducts.UseVisualStyleBackColor = true;
            this.AddProducts.Click += new System.EventHandler(this.AddProducts_Click);
            // 
            // DeliveryIncludingTaxTotalLabel
            // 
            this.DeliveryIncludingTaxTotalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.DeliveryIncludingTaxTotalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeliveryIncludingTaxTotalLabel.Location = new System.Drawing.Point(735, 383);
            this.DeliveryIncludingTaxTotalLabel.Name = "DeliveryIncludingTaxTotalLabel";
            this.DeliveryIncludingTaxTotalLabel.Size = new System.Drawing.Size(254, 17);
            this.DeliveryIncludingTaxTotalLabel.TabIndex = 114;
            this.DeliveryIncludingTaxTotalLabel.Text = "Line Tax (Incl Delivery Tax) : R 0.00";
            this.DeliveryIncludingTaxTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LineTaxLabel
            // 
            this.LineTaxLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LineTaxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LineTaxLabel.Location = new System.Drawing.Point(735, 365);
            this.LineTaxLabel.Name = "LineTaxLabel";
            this.LineTaxLabel.Size = new System.Drawing.Size(254, 18);
            this.LineTaxLabel.TabIndex = 115;
            this.LineTaxLabel.Text = "Line Tax : R 0.00";
            this.LineTaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GoodsReceive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1860, 1029);
            this.Controls.Add(this.HeaderGroupBox);
            this.Controls.Add(this.DetailsPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "GoodsReceive";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Goods Received Entry";
            this.HeaderGroupBox.ResumeLayout(false);
            this.HeaderGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OrderDataGrid)).EndInit();
            this.TotalsGroupBox.ResumeLayout(false);
            this.TotalsGroupBox.PerformLayout();
            this.DetailsPanel.ResumeLayout(false);
            this.DetailsPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion IDisposable Overrides
    }
}
