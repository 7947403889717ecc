// PurchaseOrder: loading and saving the order, its conversion into goods received, and the filters of
// its products (the first commit calls them but does not hold them): written from the header's and the
// grid's fields, and from convertDetails and updateOrderTotals, which the conversion ends with.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;
using static SdlBase.SdlDB;

namespace WelroVex
{
    public partial class PurchaseOrder
    {
        // The order of mOrderNumber and its lines; a copy of it (mCopyOrder) is a new order of the same
        // supplier whose products are ordered again as they were (as the stock planner hands them).
        private void LaodPurchaseOrder()
        {
            // An order number with no header loads nothing and leaves the form as it was.
            PurchaseOrderHeader lHeader = DBServer.LoadPurchaseOrderHeader(this.mOrderNumber);
            if (lHeader == null) return;

            // saveHeader and convertOrderToGRV read the supplier from this field, not from the
            // name box.
            this.mSupplierID = lHeader.SupplierID;
            this.SupplierNameTextBox.Text = SdlCache.GetAccountName(lHeader.SupplierID);
            // The form sets this fixed text whatever the order, and convertOrderToGRV copies it
            // into the goods received header.
            this.VenueAccountTextBox.Text = "Venue Account";
            // The contacts must be listed before the loop below searches them; a contact ID not in
            // the list leaves the selection as loadSupplierContacts left it.
            this.loadSupplierContacts();
            foreach (SdlCache.EmployeeInfo lContact in this.SupplierContactPersonCbx.Items)
                if (lContact.mUserID == lHeader.SupplierContactID) this.SupplierContactPersonCbx.SelectedItem = lContact;
            // These come after the contact is chosen, so the order's stored numbers replace any
            // that the contact's selection writes.
            this.SupplierContactTelTxb.Text = lHeader.SupplierContacTelNo;
            this.SupplierContactCellTxb.Text = lHeader.SupplierContacCellNo;
            foreach (SdlCache.EmployeeInfo lUser in this.UsersComboBox.Items)
                if (lUser.mUserID == lHeader.UserID) this.UsersComboBox.SelectedItem = lUser;
            this.setSelectedStorageArea(lHeader.StorageAreaID);
            // Tax shows up to two decimals without trailing zeros (15.50 gives "15.5", 15 gives
            // "15"); the money fields always show two decimals.
            this.TaxPercTextBox.Text = lHeader.TaxPercent.ToString("0.##");
            this.DeliveryChargesTextBox.Text = lHeader.DeliveryCost.ToString("0.00");
            this.DeliveryIncludeTaxCheckBox.Checked = lHeader.DeliveryInclTax;
            this.SupplierDiscountTextBox.Text = lHeader.SupplierDiscount.ToString("0.00");
            this.DiscountIncludeTaxCheckBox.Checked = lHeader.DiscountInclTax;

            // Details are loaded before the branch because a copy needs them too.
            List<PurchaseOrderDetail> lDetails = DBServer.LoadPurchaseOrderDetails(this.mOrderNumber);
            // A copy becomes a new order: the number is cleared so saveHeader takes the supplier
            // reference typed, delivery is today, and its lines go to mStockPlannerProducts with
            // only product and units ordered, leaving received units, prices and remarks behind.
            // It returns before the grid, categories and totals are filled.
            if (this.mCopyOrder)
            {
                this.mIsNewOrder = true;
                this.mOrderNumber = String.Empty;
                this.DeliveryDatePicker.Value = DateTime.Now;
                this.generateNewInternalOrderNumber();
                this.mStockPlannerProducts = lDetails.Select(D => new StockPlannerProduct { ProductID = D.ProductID, OrderQty = D.UnitsOrdered }).ToList();
                return;
            }

            this.SupplierRefNoTextBox.Text = lHeader.OrderNumber;
            this.InternalOrderNoTextBox.Text = lHeader.InternalOrderNumber;
            // One stored value feeds both pickers: the date picker gets its date part, and
            // saveHeader later takes only the time of day from the time picker.
            this.DeliveryDatePicker.Value = lHeader.DeliveryDateTime.Date;
            this.DeliveryTimePicker.Value = lHeader.DeliveryDateTime;
            this.loadCategories();
            foreach (PurchaseOrderDetail lDetail in lDetails)
            {
                SdhProduct lProduct = SdlCache.GetProduct(lDetail.ProductID);
                // A line whose product is no longer in the cache gets no row, so saveDetails does
                // not pass it on.
                if (lProduct == null) continue;
                this.addProductToDataGridView(lProduct, true);
                // The values below are written into the grid's last row, where the product just
                // added is looked for.
                DataGridViewRow lRow = this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1];
                // mIgnore is set for each line while its cells are filled, so handlers that test
                // it do nothing, and cleared when the line is done.
                this.mIgnore = true;
                lRow.Cells["hdrUnitsOrdered"].Value = lDetail.UnitsOrdered;
                lRow.Cells["hdrUnitsRecieved"].Value = lDetail.UnitsReceived;
                // Outstanding is ordered minus received, stored as text: 10 ordered and 4 received
                // shows "6".
                lRow.Cells["hdrUnitsOutstanding"].Value = (lDetail.UnitsOrdered - lDetail.UnitsReceived).ToString();
                lRow.Cells["hdrUnitPriceIncl"].Value = lDetail.UnitPriceIncl.ToString("0.00");
                lRow.Cells["hdrPriceIncl"].Value = lDetail.PriceIncl.ToString("0.00");
                lRow.Cells["hdrPriceExcl"].Value = lDetail.PriceExcl.ToString("0.00");
                // ExclVat decides which price is typed: a tax-exclusive line makes the inclusive
                // price read-only and the exclusive price editable, and the other way round
                // otherwise.
                lRow.Cells["hdrExclVat"].Value = lDetail.ExclVat;
                lRow.Cells["hdrPriceIncl"].ReadOnly = lDetail.ExclVat;
                lRow.Cells["hdrPriceExcl"].ReadOnly = !lDetail.ExclVat;
                lRow.Cells["hdrRemarks"].Value = lDetail.Remarks;
                this.mIgnore = false;
            }
            // Totals are worked out once, after every line is in the grid.
            this.calculateOrderTotals();
        }

        // The order's header under its supplier reference (a new order takes the one typed).
        private bool saveHeader()
        {
            // A new order takes its key from the supplier reference, trimmed and upper-cased, so "
            // ab12 " and "AB12" name the same order.
            if (this.mIsNewOrder)
                this.mOrderNumber = this.SupplierRefNoTextBox.Text.Trim().ToUpper();

            // The stored header is read only to carry over CompletedIndicator; a header not yet
            // stored starts at 0.
            PurchaseOrderHeader lOld = DBServer.LoadPurchaseOrderHeader(this.mOrderNumber);
            PurchaseOrderHeader lHeader = new PurchaseOrderHeader();
            lHeader.OrderNumber = this.mOrderNumber;
            lHeader.InternalOrderNumber = this.InternalOrderNoTextBox.Text.Trim();
            lHeader.SupplierID = this.mSupplierID;
            // No contact chosen saves -1; the user and the totals are read without such checks, so
            // a user must be selected.
            lHeader.SupplierContactID = this.SupplierContactPersonCbx.SelectedItem == null ? -1 : ((SdlCache.EmployeeInfo)this.SupplierContactPersonCbx.SelectedItem).mUserID;
            lHeader.SupplierContacTelNo = this.SupplierContactTelTxb.Text.Trim();
            lHeader.SupplierContacCellNo = this.SupplierContactCellTxb.Text.Trim();
            lHeader.UserID = ((SdlCache.EmployeeInfo)this.UsersComboBox.SelectedItem).mUserID;
            lHeader.StorageAreaID = this.StorageAreaComboBox.SelectedItem == null ? -1 : ((SdlCache.ComboStruct)this.StorageAreaComboBox.SelectedItem).mID;
            lHeader.CaptureDateTime = this.getCaptureDate(this.mOrderNumber);
            // Delivery joins the date picker's date with the time picker's time of day.
            lHeader.DeliveryDateTime = this.DeliveryDatePicker.Value.Date + this.DeliveryTimePicker.Value.TimeOfDay;
            // Convert.ToDecimal throws FormatException for text that is not a number in the
            // current culture, so each of these boxes must hold a number.
            lHeader.TaxPercent = Convert.ToDecimal(this.TaxPercTextBox.Text);
            lHeader.DeliveryCost = Convert.ToDecimal(this.DeliveryChargesTextBox.Text);
            lHeader.DeliveryInclTax = this.DeliveryIncludeTaxCheckBox.Checked;
            lHeader.SupplierDiscount = Convert.ToDecimal(this.SupplierDiscountTextBox.Text);
            lHeader.DiscountInclTax = this.DiscountIncludeTaxCheckBox.Checked;
            lHeader.TotalAmount = Convert.ToDecimal(this.DetailsTotalInclTxb.Text.Trim());
            lHeader.TotalTax = Convert.ToDecimal(this.DetailsTaxAmmountTxb.Text.Trim());
            lHeader.CompletedIndicator = lOld == null ? 0 : lOld.CompletedIndicator;

            // Only a successful save logs the activity and clears mIsNewOrder; after a failure the
            // next try takes the supplier reference again.
            if (!DBServer.SavePurchaseOrderHeader(lHeader)) return false;
            DBServer.AddActivity("User saved the purchase order " + lHeader.InternalOrderNumber + " (Supplier Ref : " + lHeader.OrderNumber + ")", SdlBase.SemperWCF.Enums.ActivityCategory.Stock, -1, SdlCache.ActiveUserID);
            this.mIsNewOrder = false;
            return true;
        }

        // The products left on the order, with the units ordered and received.
        private bool saveDetails()
        {
            // Every grid row is saved, rows hidden by checkProduct included, since the filters
            // only change Visible.
            List<PurchaseOrderDetail> lDetails = new List<PurchaseOrderDetail>();
            foreach (DataGridViewRow lRow in this.ProductsDataGridView.Rows)
            {
                PurchaseOrderDetail lDetail = new PurchaseOrderDetail();
                // Each row's Tag carries its product ID.
                lDetail.ProductID = Convert.ToInt32(lRow.Tag);
                // Convert.ToDecimal of a null cell gives 0, Convert.ToBoolean gives false and
                // Convert.ToString gives an empty string, so empty cells save as zero, false or
                // blank.
                lDetail.UnitsOrdered = Convert.ToDecimal(lRow.Cells["hdrUnitsOrdered"].Value);
                lDetail.UnitsReceived = Convert.ToDecimal(lRow.Cells["hdrUnitsRecieved"].Value);
                lDetail.UnitPriceIncl = Convert.ToDecimal(lRow.Cells["hdrUnitPriceIncl"].Value);
                lDetail.PriceIncl = Convert.ToDecimal(lRow.Cells["hdrPriceIncl"].Value);
                lDetail.PriceExcl = Convert.ToDecimal(lRow.Cells["hdrPriceExcl"].Value);
                lDetail.ExclVat = Convert.ToBoolean(lRow.Cells["hdrExclVat"].Value);
                lDetail.Remarks = Convert.ToString(lRow.Cells["hdrRemarks"].Value);
                lDetails.Add(lDetail);
            }
            // The lines are saved under mOrderNumber, so for a new order saveHeader has to run
            // first to set it.
            return DBServer.SavePurchaseOrderDetails(this.mOrderNumber, lDetails);
        }

        // The order becomes goods received under the supplier's reference: its header, the units received
        // of its lines (convertDetails), their stock in the order's storage area, and its totals.
        private bool convertOrderToGRV(string pOrderNumber)
        {
            GoodsReceivedHeader lHeader = DBServer.LoadGoodsReceivedHeader();
            lHeader.OrderNumber = pOrderNumber;
            lHeader.InternalOrderNumber = this.InternalOrderNoTextBox.Text.Trim();
            lHeader.Supplier = DBServer.LoadAccount(this.mSupplierID);
            lHeader.VenueAccountNumber = this.VenueAccountTextBox.Text.Trim();
            // Unlike saveHeader, which saves -1 for none, this reads the storage area and user
            // selections directly, so both must be chosen before converting.
            lHeader.StorageAreaID = ((SdlCache.ComboStruct)this.StorageAreaComboBox.SelectedItem).mID;
            lHeader.UserID = ((SdlCache.EmployeeInfo)this.UsersComboBox.SelectedItem).mUserID;
            lHeader.DateTimeReceived = this.DeliveryDatePicker.Value.Date + this.DeliveryTimePicker.Value.TimeOfDay;
            // The goods received header takes the tax as a double; the order header took it as a
            // decimal.
            lHeader.TaxPercentage = Convert.ToDouble(this.TaxPercTextBox.Text);
            lHeader.DeliveryCost = Convert.ToDecimal(this.DeliveryChargesTextBox.Text);
            lHeader.DeliveryIncludeTax = this.DeliveryIncludeTaxCheckBox.Checked;
            lHeader.SupplierDiscount = Convert.ToDecimal(this.SupplierDiscountTextBox.Text);
            lHeader.DiscountInclTax = this.DiscountIncludeTaxCheckBox.Checked;
            // The header is passed by ref, so the StorageAreaID used for stock below is the one
            // held after the save.
            if (!DBServer.SaveGoodsReceivedHeader(ref lHeader, "")) return false;

            // A false from the header or the details ends the conversion there; stock, completion
            // and totals follow only when both succeed.
            if (!this.convertDetails(pOrderNumber)) return false;
            foreach (DataGridViewRow lRow in this.ProductsDataGridView.Rows)
            {
                // Stock goes up only for stock items still in the cache, by each row's units
                // received, hidden rows included, into the header's storage area.
                SdhProduct lProduct = SdlCache.GetProduct(Convert.ToInt32(lRow.Tag));
                if (lProduct != null && lProduct.IsStockItem)
                    DBServer.UpdateStockOnHand(lProduct.ProductID, lHeader.StorageAreaID, Convert.ToDecimal(lRow.Cells["hdrUnitsRecieved"].Value), false, SdlCache.ActiveUserID, 0, pOrderNumber);
            }
            // Past this point the result is that of updateOrderTotals.
            DBServer.UpdatePurchaseOrderCompleted(pOrderNumber);
            DBServer.AddActivity("User received the purchase order " + lHeader.InternalOrderNumber + " as goods received (Supplier Ref : " + pOrderNumber + ")", SdlBase.SemperWCF.Enums.ActivityCategory.GoodsReceived, -1, SdlCache.ActiveUserID);
            return this.updateOrderTotals(pOrderNumber);
        }

        // The active sub-categories of the category chosen.
        private void loadSubCategories()
        {
            // With no category chosen, or < ALL > (ID -1), only < ALL > is listed, since the loop
            // needs a positive category.
            int lCategoryID = this.CategoryComboBox.SelectedItem == null ? -1 : ((SdlCache.ComboStruct)this.CategoryComboBox.SelectedItem).mID;
            this.SubCatComboBox.BeginUpdate();
            this.SubCatComboBox.Items.Clear();
            SdlCache.ComboStruct lAll = new SdlCache.ComboStruct { mDesc = "< ALL >", mID = -1 };
            this.SubCatComboBox.Items.Add(lAll);
            foreach (SubCategory lSubCategory in SdlCache.SubCategories)
            {
                // A sub-category belongs to the category chosen when its ProductTypeID equals that
                // category's ID.
                if (!lSubCategory.IsActive || lCategoryID <= 0 || lSubCategory.ProductTypeID != lCategoryID) continue;
                this.SubCatComboBox.Items.Add(new SdlCache.ComboStruct { mDesc = lSubCategory.Name, mID = lSubCategory.SubCategoryID });
            }
            // < ALL > is selected after each rebuild, so changing the category clears the
            // sub-category filter.
            this.SubCatComboBox.SelectedItem = lAll;
            this.SubCatComboBox.EndUpdate();
        }

        // Shows the product's row where it is of the category and sub-category chosen.
        private void checkProduct(DataGridViewRow pRow)
        {
            SdhProduct lProduct = SdlCache.GetProduct(Convert.ToInt32(pRow.Tag));
            // Both combos are cast without a check, so each needs a selection; loadSubCategories
            // gives SubCatComboBox one.
            int lCategoryID = ((SdlCache.ComboStruct)this.CategoryComboBox.SelectedItem).mID;
            int lSubCategoryID = ((SdlCache.ComboStruct)this.SubCatComboBox.SelectedItem).mID;
            // A product matches a category on any of its five category fields and a sub-category
            // on any of five; an ID of 0 or less filters nothing. Category 7 shows a product whose
            // CategoryID3 is 7 though its ProductTypeID is 2. Rows of products missing from the
            // cache are hidden.
            pRow.Visible = lProduct != null
                && (lCategoryID <= 0 || new[] { lProduct.ProductTypeID, lProduct.CategoryID2, lProduct.CategoryID3, lProduct.CategoryID4, lProduct.CategoryID5 }.Contains(lCategoryID))
                && (lSubCategoryID <= 0 || new[] { lProduct.SubCategoryID, lProduct.SubCategoryID2, lProduct.SubCategoryID3, lProduct.SubCategoryID4, lProduct.SubCategoryID5 }.Contains(lSubCategoryID));
        }

        // The supplier's contact chosen gives the order its telephone numbers.
        private void SupplierContactPersonCbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.mIgnore || this.SupplierContactPersonCbx.SelectedItem == null) return;
            int lContactID = ((SdlCache.EmployeeInfo)this.SupplierContactPersonCbx.SelectedItem).mUserID;
            // An ID of 0 or less, or a contact not in the cache, blanks both numbers.
            SdlContact lContact = lContactID > 0 ? SdlCache.GetContact(lContactID) : null;
            this.SupplierContactTelTxb.Text = lContact == null ? "" : lContact.TelNumberWork;
            this.SupplierContactCellTxb.Text = lContact == null ? "" : lContact.TelNumberCell;
        }
    }
}
