// GoodsRecieveProductSelect: the sub-categories and the filter of the products (the first commit calls
// them but does not hold them): written from the filter controls.
using System;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public partial class GoodsRecieveProductSelect
    {
        // The active sub-categories of the category chosen.
        void loadSubCategories()
        {
            int categoryID = CategoryComboBox.SelectedItem == null ? -1 : ((SdlCache.ComboStruct)CategoryComboBox.SelectedItem).mID;
            SubCatComboBox.BeginUpdate();
            SubCatComboBox.Items.Clear();
            SdlCache.ComboStruct all = new SdlCache.ComboStruct { mDesc = "< All >", mID = -1 };
            SubCatComboBox.Items.Add(all);
            foreach (SubCategory subCategory in SdlCache.SubCategories)
            {
                if (!subCategory.IsActive || categoryID <= 0 || subCategory.ProductTypeID != categoryID)
                    continue;
                SubCatComboBox.Items.Add(new SdlCache.ComboStruct { mDesc = subCategory.Name, mID = subCategory.SubCategoryID });
            }
            SubCatComboBox.SelectedItem = all;
            SubCatComboBox.EndUpdate();
        }

        // Shows the product's row where it is of the category and sub-category chosen.
        void checkProduct(DataGridViewRow pRow)
        {
            SdhProduct product = SdlCache.GetProduct(Convert.ToInt32(pRow.Tag));
            int categoryID = ((SdlCache.ComboStruct)CategoryComboBox.SelectedItem).mID;
            int subCategoryID = ((SdlCache.ComboStruct)SubCatComboBox.SelectedItem).mID;
            pRow.Visible = product != null
                && (categoryID <= 0 || new[] { product.ProductTypeID, product.CategoryID2, product.CategoryID3, product.CategoryID4, product.CategoryID5 }.Contains(categoryID))
                && (subCategoryID <= 0 || new[] { product.SubCategoryID, product.SubCategoryID2, product.SubCategoryID3, product.SubCategoryID4, product.SubCategoryID5 }.Contains(subCategoryID));
        }
    }
}
