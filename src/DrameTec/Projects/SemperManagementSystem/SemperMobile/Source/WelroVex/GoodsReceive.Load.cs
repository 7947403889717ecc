// GoodsReceive: the constructor (a new entry, an entry to view, to copy, or to return goods of), the
// loading of an entry saved before, and the saving of its header and of the stock it puts in (the
// first commit calls them but does not hold them): written from the form's fields and its saveDetails.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public partial class GoodsReceive
    {
        // pOrderNumber: the entry (supplier reference) to view, copy (pCopyGRV) or return goods of
        // (pSupplierReturn); pNewEntry: a new entry.
        public GoodsReceive(string pOrderNumber, bool pCopyGRV, bool pSupplierReturn, bool pNewEntry)
        {
            // The controls must exist before anything below sets them, so this call comes first.
            InitializeComponent();

            // The entry is only viewed when a number is given and it is neither new, a copy nor a
            // return; a new entry or a copy starts with a blank number. For example ("X", true,
            // false, false) gives a copy, mViewPrevEntry false and mOrderNumber "".
            mCopyGRV = pCopyGRV;
            mSupplierReturn = pSupplierReturn;
            mViewPrevEntry = !pNewEntry && !pCopyGRV && !pSupplierReturn && !string.IsNullOrEmpty(pOrderNumber);
            mOrderNumber = pNewEntry || pCopyGRV ? "" : pOrderNumber;
            mAccount = new SdlAccount();

            // The users and storage areas are loaded before loadGoodsReceived, which picks the
            // header's user and area out of these combo items.
            doEnforcing();
            loadUsers();
            loadStorageAreas();
            // mIgnore stays true from here until the loading ends, while the fields are set in
            // code rather than typed.
            mIgnore = true;
            InvTaxPercTextBox.Text = SdlCache.GetTaxInfo(SdlCache.GetDefaultTaxID()).mPercentage.ToString();
            DeliveryTextBox.Text = SupplierDiscountTextBox.Text = "0.00";
            DeliveryDatedateTimePicker.Value = DateTime.Now;
            // A header is read for any non-empty number, which includes a copy and a return; with
            // none, the defaults above stay.
            GoodsReceivedHeader header = string.IsNullOrEmpty(pOrderNumber) ? null : SdlDB.DBServer.LoadGoodsReceivedHeader1(pOrderNumber);
            // With no header, -1 is passed as the currency number.
            loadForeignCurrencies(header == null ? -1 : header.CurrencyNumber);
            if (header != null)
                loadGoodsReceived(header);
            mIgnore = false;

            if (mViewPrevEntry || mSupplierReturn)
            {
                // What was received stands: only its reference may be corrected, or goods sent back (saved and closed).
                RefNoTextBox.Enabled = OrderNoTextBox.Enabled = ChangeSupplierButton.Enabled = InvTaxPercTextBox.Enabled = SupplierDiscountTextBox.Enabled
                    = DiscountIncludeTaxCheckBox.Enabled = DeliveryTextBox.Enabled = DeliveryIncludeTaxCheckBox.Enabled = StorageAreaComboBox.Enabled
                    = UsersComboBox.Enabled = DeliveryDatedateTimePicker.Enabled = comboBoxForeignCurrency.Enabled = VenueAccountTextBox.Enabled = false;
                // Save is switched off for a viewed entry too; a return switches it back on below.
                AddProducts.Enabled = AddProductButton.Enabled = buttonSelectAll.Enabled = buttonDeSelectAll.Enabled = SaveCloseButton.Enabled = false;
                // Every column is made read-only; for a return, only hdrUnitsToReturn is opened
                // again after this.
                foreach (DataGridViewColumn column in OrderDataGrid.Columns)
                    column.ReadOnly = true;
                if (mSupplierReturn)
                {
                    Text = "Goods Return - " + pOrderNumber;
                    SaveCloseButton.Enabled = true;
                    // Only a return shows the units-to-return column and lets it be typed in.
                    OrderDataGrid.Columns["hdrUnitsToReturn"].Visible = true;
                    OrderDataGrid.Columns["hdrUnitsToReturn"].ReadOnly = false;
                }
                else
                    Text = "Goods Received Entry - " + pOrderNumber;
            }
            // The window shrinks to the header group box, with the box's left offset used as the
            // right and bottom margin. For example, Left 12, Right 412 and Bottom 300 give a size
            // of 424 by 312.
            if (!mSupplierReturn)
            {
                // The header first (as changeFormSize shows it); the products once it is filled in.
                ClientSize = new System.Drawing.Size(HeaderGroupBox.Right + HeaderGroupBox.Left, HeaderGroupBox.Bottom + HeaderGroupBox.Left);
                HeaderGroupBox.Visible = true;
                DetailsPanel.Visible = false;
            }
        }

        // The header and the lines of the entry saved before; a copy takes its supplier, figures and
        // products, but is a new entry (no reference yet).
        private void loadGoodsReceived(GoodsReceivedHeader pHeader)
        {
            // A header with no supplier gets an empty account, so mAccount is never null after
            // loading.
            mAccount = pHeader.Supplier ?? new SdlAccount();
            SupplierNameTextBox.Text = mAccount.name;
            VenueAccountTextBox.Text = pHeader.VenueAccountNumber;
            OrderNoTextBox.Text = pHeader.InternalOrderNumber;
            InvTaxPercTextBox.Text = pHeader.TaxPercentage.ToString();
            DeliveryTextBox.Text = pHeader.DeliveryCost.ToString("0.00");
            DeliveryIncludeTaxCheckBox.Checked = pHeader.DeliveryIncludeTax;
            SupplierDiscountTextBox.Text = pHeader.SupplierDiscount.ToString("0.00");
            DiscountIncludeTaxCheckBox.Checked = pHeader.DiscountInclTax;
            // An item is selected only where its ID matches the header's; with no match, the
            // selection made while loading stays. With duplicate IDs, the last match wins.
            foreach (SdlCache.ComboStruct area in StorageAreaComboBox.Items)
                if (area.mID == pHeader.StorageAreaID) StorageAreaComboBox.SelectedItem = area;
            foreach (SdlCache.EmployeeInfo user in UsersComboBox.Items)
                if (user.mUserID == pHeader.UserID) UsersComboBox.SelectedItem = user;
            // A copy leaves the reference blank and keeps the delivery date the constructor set
            // (now).
            if (!mCopyGRV)
            {
                RefNoTextBox.Text = pHeader.OrderNumber;
                DeliveryDatedateTimePicker.Value = pHeader.DateTimeReceived;
            }

            // The lines come back in GoodsID order; the loop after addGRVProducts pairs grid row
            // i, lines.Rows[i] and products[i] by this order.
            DataTable lines = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT GoodsID, ProductID, NumUnitsReceived, TotUnitsReceived, NumUnitsReturned, UnitPrice, TaxPerc, Discount"
                + " FROM SdlGoodsReceivedDetail WHERE OrderNumber = " + SdlDB.SQLString(pHeader.OrderNumber) + " ORDER BY GoodsID"));
            List<GoodsRecieveProductSelect.ProductDetails> products = new List<GoodsRecieveProductSelect.ProductDetails>();
            foreach (DataRow line in lines.Rows)
            {
                decimal units = SdlDB.SQLGetDecimal(line["NumUnitsReceived"]);
                decimal discount = SdlDB.SQLGetDecimal(line["Discount"]);
                double taxPerc = SdlDB.SQLGetDouble(line["TaxPerc"]);
                // The unit price kept is net of the line's discount.
                decimal unitPrice = SdlDB.SQLGetDecimal(line["UnitPrice"]) + (units > 0 ? discount / units : 0);
                decimal totalExcl = unitPrice * units;
                // The tax is taken on the ex-tax line total. For example, 10 × 5 = 50 at 15% gives
                // 7.5, so TotalIncl is 57.5. The strings below keep at most four decimals, with
                // trailing zeros dropped.
                decimal tax = totalExcl * (decimal)taxPerc / 100;
                products.Add(new GoodsRecieveProductSelect.ProductDetails
                {
                    ProdID = SdlDB.SQLGetId(line["ProductID"]),
                    UnitsRecieved = units.ToString("0.####"),
                    TotalUnits = SdlDB.SQLGetDecimal(line["TotUnitsReceived"]).ToString("0.####"),
                    TotalUnitsRecieved = units.ToString("0.####"),
                    UnitPriceTaxExcl = unitPrice.ToString("0.####"),
                    UnitPriceTaxIncl = (unitPrice * (1 + (decimal)taxPerc / 100)).ToString("0.####"),
                    TaxAmmount = tax.ToString("0.####"),
                    TotalExcl = totalExcl.ToString("0.####"),
                    TotalIncl = (totalExcl + tax).ToString("0.####"),
                    ExVatTick = taxPerc <= 0,
                    Discount = discount.ToString("0.####"),
                });
            }
            // For a copy the loop below does not run, so its rows carry no GoodsID or returned
            // units and are saved as new lines.
            addGRVProducts(products);
            for (int i = 0; i < lines.Rows.Count && !mCopyGRV; i++)
            {
                DataGridViewRow row = OrderDataGrid.Rows[i];
                row.Cells["hdrGoodsID"].Value = SdlDB.SQLGetId(lines.Rows[i]["GoodsID"]);
                row.Cells["hdrNumUnitsReturned"].Value = SdlDB.SQLGetDecimal(lines.Rows[i]["NumUnitsReturned"]);
                // Each line starts with nothing to return; the user fills this column in when
                // returning goods.
                row.Cells["hdrUnitsToReturn"].Value = 0;
                // The cell's Tag keeps the ex-tax unit price as text, next to the value the grid
                // shows.
                row.Cells["hdrUnitPrice"].Tag = products[i].UnitPriceTaxExcl;
                row.Cells["hdrTaxPerc"].Value = SdlDB.SQLGetDouble(lines.Rows[i]["TaxPerc"]);
            }
        }

        // The entry's header, under the supplier's reference.
        private bool saveHeader()
        {
            // The header object obtained without a number is filled from every field of the form.
            GoodsReceivedHeader header = SdlDB.DBServer.LoadGoodsReceivedHeader();
            ComboStruct currency = (ComboStruct)comboBoxForeignCurrency.SelectedItem;
            // The trimmed reference becomes OrderNumber, the key loadGoodsReceived reads the lines
            // under.
            header.OrderNumber = RefNoTextBox.Text.Trim();
            header.InternalOrderNumber = OrderNoTextBox.Text.Trim();
            header.VenueAccountNumber = VenueAccountTextBox.Text.Trim();
            header.Supplier = mAccount;
            // The storage area, the user and the currency casts below need an item selected in
            // each combo.
            header.StorageAreaID = ((SdlCache.ComboStruct)StorageAreaComboBox.SelectedItem).mID;
            header.UserID = ((SdlCache.EmployeeInfo)UsersComboBox.SelectedItem).mUserID;
            header.DateTimeReceived = DeliveryDatedateTimePicker.Value;
            header.TaxPercentage = Convert.ToDouble(InvTaxPercTextBox.Text);
            header.DeliveryCost = Convert.ToDecimal(DeliveryTextBox.Text);
            header.DeliveryTaxAmount = mDeliveryTaxAmount;
            header.DeliveryIncludeTax = DeliveryIncludeTaxCheckBox.Checked;
            header.SupplierDiscount = Convert.ToDecimal(SupplierDiscountTextBox.Text);
            header.DiscountInclTax = DiscountIncludeTaxCheckBox.Checked;
            header.CurrencyNumber = currency.ID;
            header.ExchangeRate = currency.Rate;
            // The header is passed by ref, so the server can hand it back as saved.
            if (SdlDB.DBServer.SaveGoodsReceivedHeader(ref header, ""))
                return true;
            MessageBox.Show("Could not save the entry !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            // On failure, wait is ended before false is returned.
            wait.kill();
            return false;
        }

        // The stock the entry's stock items put into its storage area, in their own measure.
        private bool saveGoodsOnHand()
        {
            // Every stock line goes into the one storage area chosen on the header.
            int storageAreaID = ((SdlCache.ComboStruct)StorageAreaComboBox.SelectedItem).mID;
            foreach (DataGridViewRow row in OrderDataGrid.Rows)
            {
                // The grid's blank new row carries no product Tag, so it is skipped.
                if (row.IsNewRow)
                    continue;
                // The row's Tag holds the product ID; products not found and those that are not
                // stock items add nothing.
                SdhProduct product = SdlCache.GetProduct((int)row.Tag);
                if (product == null || !product.IsStockItem)
                    continue;
                // hdrTotalUnits is used when it is above 0, otherwise hdrNumUnits. For example,
                // total 24 and number 2 give 24; total 0 and number 2 give 2.
                decimal total = Convert.ToDecimal(row.Cells["hdrTotalUnits"].Value.ToString()) > 0 ? Convert.ToDecimal(row.Cells["hdrTotalUnits"].Value.ToString()) : Convert.ToDecimal(row.Cells["hdrNumUnits"].Value);
                SdlDB.DBServer.UpdateStockOnHand(product.ProductID, storageAreaID, total, true, SdlCache.ActiveUserID, 0, RefNoTextBox.Text.Trim());
            }
            // Reaching the end it returns true; an exception from a conversion or a call is not
            // caught here.
            return true;
        }
    }
}
