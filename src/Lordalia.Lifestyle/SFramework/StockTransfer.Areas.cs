// StockTransfer: the storage areas to move stock from and to, the filters, and the transfer itself (the
// first commit calls them but does not hold them): written from the form's controls, its grid's columns
// and getUnitsAvailableAndTranfer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
    public partial class StockTransfer
    {
        // The storage areas to move stock from; the first is chosen.
        private void loadStorageAreas()
        {
            // Inactive areas are left out; BeginUpdate and EndUpdate redraw the combo once for the
            // whole list.
            StorageAreaComboBox.BeginUpdate();
            StorageAreaComboBox.Items.Clear();
            foreach (StorageArea area in SdlCache.StorageAreas)
            {
                if (!area.IsActive) continue;
                StorageAreaComboBox.Items.Add(new SdlCache.ComboStruct { mID = area.AreaID, mDesc = area.Name });
            }
            StorageAreaComboBox.EndUpdate();
            // With no active area nothing is selected, and mFilterStorageAreaID keeps its value.
            if (StorageAreaComboBox.Items.Count > 0)
            {
                StorageAreaComboBox.SelectedIndex = 0;
                // The filter is set directly here as well as by the selection.
                mFilterStorageAreaID = ((SdlCache.ComboStruct)StorageAreaComboBox.SelectedItem).mID;
            }
        }

        // The storage areas to move stock to.
        private void loadToTree()
        {
            ToTreeView.BeginUpdate();
            ToTreeView.Nodes.Clear();
            foreach (StorageArea area in SdlCache.StorageAreas)
            {
                if (!area.IsActive) continue;
                // Each node keeps its area's ID in its Tag.
                ToTreeView.Nodes.Add(new TreeNode(area.Name) { Tag = area.AreaID });
            }
            ToTreeView.EndUpdate();
        }

        // The active sub-categories of the category chosen.
        private void loadSubCategories()
        {
            SubCategoriesComboBox.BeginUpdate();
            SubCategoriesComboBox.Items.Clear();
            // "< ALL >" (ID -1) is always first; when no category is chosen (mFilterProductTypeID
            // of 0 or less), it is the only item.
            SdlCache.ComboStruct all = new SdlCache.ComboStruct { mID = -1, mDesc = "< ALL >" };
            SubCategoriesComboBox.Items.Add(all);
            foreach (SubCategory subCategory in SdlCache.SubCategories)
            {
                if (!subCategory.IsActive || mFilterProductTypeID <= 0 || subCategory.ProductTypeID != mFilterProductTypeID) continue;
                SubCategoriesComboBox.Items.Add(new SdlCache.ComboStruct { mID = subCategory.SubCategoryID, mDesc = subCategory.Name });
            }
            // mAllow is false while "< ALL >" is selected, so
            // SubCategoriesComboBox_SelectedIndexChanged returns early. The filter is reset
            // directly, and the caller runs doFilter once.
            mAllow = false;
            SubCategoriesComboBox.SelectedItem = all;
            mFilterSubCategoryID = -1;
            SubCategoriesComboBox.EndUpdate();
            mAllow = true;
        }

        private void StorageAreaComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (StorageAreaComboBox.SelectedItem == null) return;
            mFilterStorageAreaID = ((SdlCache.ComboStruct)StorageAreaComboBox.SelectedItem).mID;
            loadProductsGrid();
        }

        private void CategoryComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While mAllow is false, changes made in code do not reload the sub-categories or
            // filter.
            if (!mAllow || CategoryComboBox.SelectedItem == null) return;
            mFilterProductTypeID = ((SdlCache.ComboStruct)CategoryComboBox.SelectedItem).mID;
            loadSubCategories();
            doFilter();
        }

        private void SubCategoriesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!mAllow || SubCategoriesComboBox.SelectedItem == null) return;
            mFilterSubCategoryID = ((SdlCache.ComboStruct)SubCategoriesComboBox.SelectedItem).mID;
            doFilter();
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            // With mAllow false, setting the category text does not fire a reload; the filters are
            // reset by hand below, then the sub-categories are reloaded and the filter runs once.
            mAllow = false;
            CategoryComboBox.Text = "< ALL >";
            SearchTextBox.Text = "";
            mAllow = true;
            mFilterProductTypeID = -1;
            mFilterSearch = "";
            loadSubCategories();
            doFilter();
        }

        // Moves the units entered of the products shown to the storage area chosen, once they are confirmed.
        private void TransferButton_Click(object sender, EventArgs e)
        {
            // With no destination area chosen, nothing happens.
            if (mSelectedStorageAreaID <= 0) return;

            List<StockTransferInfo> transfers = new List<StockTransferInfo>();
            StringBuilder text = new StringBuilder();
            foreach (DataGridViewRow row in ProductsDataGrid.Rows)
            {
                // Only the rows the filters leave visible take part.
                if (!row.Visible) continue;
                // An error on any visible row stops the whole transfer before anything is saved.
                if (!string.IsNullOrEmpty(row.Cells["hdrUnitsToTransfer"].ErrorText))
                {
                    MessageBox.Show(this, "Units to transfer exceeds what you have available !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                decimal unitsAvailable = 0, unitsToTransfer = 0;
                // getUnitsAvailableAndTranfer fills both amounts and returns the area the row's
                // stock is moved from.
                int fromStorageAreaID = getUnitsAvailableAndTranfer(row, ref unitsAvailable, ref unitsToTransfer);
                // Rows with nothing to move, or whose source is already the destination, are
                // skipped.
                if (unitsToTransfer <= 0 || fromStorageAreaID == mSelectedStorageAreaID) continue;

                int productID = Convert.ToInt32(row.Cells["hdrProduct"].Tag);
                transfers.Add(new StockTransferInfo
                {
                    TransferDate = EffectiveDateTimePicker.Value,
                    UserID = SdlCache.ActiveUserID,
                    ProductID = productID,
                    FromStorageAreaID = fromStorageAreaID,
                    ToStorageAreaID = mSelectedStorageAreaID,
                    Units = unitsToTransfer
                });
                // Each row adds a summary line such as "2.5 x name from 'area'", shown in the
                // confirmation.
                text.AppendLine(unitsToTransfer.ToString("0.####") + " x " + SdlCache.GetProductName(productID) + " from '" + SdlCache.GetStorageAreaName(fromStorageAreaID) + "'");
            }

            // When there is nothing to move, no question is asked.
            if (transfers.Count == 0) return;
            if (MessageBox.Show(this, "The following will be transferred to '" + SdlCache.GetStorageAreaName(mSelectedStorageAreaID) + "' :\n" + text + "\nContinue ?", "Semper",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // The transfers are saved one at a time; an activity is logged only for those saved,
            // and one that fails does not stop the rest.
            foreach (StockTransferInfo transfer in transfers)
                if (SdlDB.DBServer.SaveStockTransferInfo(transfer))
                    SdlDB.DBServer.AddActivity("User transferred " + transfer.Units.ToString("0.####") + " x " + SdlCache.GetProductName(transfer.ProductID) + " from '"
                        + SdlCache.GetStorageAreaName(transfer.FromStorageAreaID) + "' to '" + SdlCache.GetStorageAreaName(transfer.ToStorageAreaID) + "'", ActivityCategory.InventoryTransfer, -1, SdlCache.ActiveUserID);

            // The grid is reloaded afterwards, so it shows the stock as it now stands.
            loadProductsGrid(true);
        }
    }
}
