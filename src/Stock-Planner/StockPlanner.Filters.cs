// StockPlanner: the sub-categories and the filters of the products (the first commit calls them but
// does not hold them): written from the filter controls and the grid's cells.
namespace WelroVex
{
    using SdlBase;
    using SdlBase.SemperWCF;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    public partial class StockPlanner
    {
        // The active sub-categories of the category chosen.
        private void loadSubCategories()
        {
            int categoryID = this.CategoryComboBox.SelectedItem == null ? -1 : ((SdlCache.ComboStruct)this.CategoryComboBox.SelectedItem).mID;
            this.SubCategoriesComboBox.BeginUpdate();
            this.SubCategoriesComboBox.Items.Clear();
            SdlCache.ComboStruct all = new SdlCache.ComboStruct() { mDesc = "< ALL >", mID = -1 };
            this.SubCategoriesComboBox.Items.Add(all);
            foreach (SubCategory sc in SdlCache.SubCategories)
            {
                if (!sc.IsActive || categoryID <= 0 || sc.ProductTypeID != categoryID)
                    continue;
                this.SubCategoriesComboBox.Items.Add(new SdlCache.ComboStruct() { mDesc = sc.Name, mID = sc.SubCategoryID });
            }
            this.SubCategoriesComboBox.SelectedItem = all;
            this.SubCategoriesComboBox.EndUpdate();
        }

        // Shows the product's row where it is of the storage area, category and sub-category chosen,
        // holds the text searched for, and (where zero stock is left out) has stock.
        private void checkProduct(DataGridViewRow row)
        {
            SdhProduct product = SdlCache.GetProduct(Convert.ToInt32(row.Tag));
            int storageAreaID = this.StorageAreaComboBox.SelectedItem == null ? -1 : ((SdlCache.ComboStruct)this.StorageAreaComboBox.SelectedItem).mID;
            int categoryID = this.CategoryComboBox.SelectedItem == null ? -1 : ((SdlCache.ComboStruct)this.CategoryComboBox.SelectedItem).mID;
            int subCategoryID = this.SubCategoriesComboBox.SelectedItem == null ? -1 : ((SdlCache.ComboStruct)this.SubCategoriesComboBox.SelectedItem).mID;
            string search = this.SearchTextBox.Text.Trim().ToUpper();
            string areas = Convert.ToString(row.Cells[this.hdrStorageAreas.Index].Tag);
            row.Visible = product != null
                && (storageAreaID <= 0 || areas.Split(',').Select(a => a.Trim()).Contains(storageAreaID.ToString()))
                && (categoryID <= 0 || new[] { product.ProductTypeID, product.CategoryID2, product.CategoryID3, product.CategoryID4, product.CategoryID5 }.Contains(categoryID))
                && (subCategoryID <= 0 || new[] { product.SubCategoryID, product.SubCategoryID2, product.SubCategoryID3, product.SubCategoryID4, product.SubCategoryID5 }.Contains(subCategoryID))
                && (search.Length == 0 || product.Name.ToUpper().Contains(search) || product.Description.ToUpper().Contains(search))
                && (!this.ExcludeZeroStockCbx.Checked || Convert.ToDecimal(row.Cells[this.hdrOnHand.Index].Tag) > 0);
        }
    }
}
