// ExtraProductSetup: the sub-category and product lists and the buttons that edit categories,
// sub-categories and products (the first commit wires them but does not hold them: they are
// written from the designer's controls, the column headers and the form's other handlers).
using System;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using ComboStruct = SdlBase.SdlCache.ComboStruct;

namespace WelroVex
{
    public partial class ExtraProductSetup
    {
        // The active sub-categories of the category chosen.
        private void loadSubCategories()
        {
            // This is -1 where no category is chosen. Any ID of zero or less turns the category
            // filter off below.
            int categoryID = CategoriesComboBox.SelectedItem == null ? -1 : ((ComboStruct)CategoriesComboBox.SelectedItem).mID;
            SubCategoriesComboBox.BeginUpdate();
            SubCategoriesComboBox.Items.Clear();
            // The < ALL > entry with ID -1 heads the list and is selected. loadProductsListView
            // reads it as no sub-category filter.
            ComboStruct aCombo = new ComboStruct { mDesc = "< ALL >", mID = -1 };
            SubCategoriesComboBox.Items.Add(aCombo);
            SubCategoriesComboBox.SelectedItem = aCombo;
            foreach (SubCategory aSub in SdlCache.SubCategories)
                if (aSub.IsActive && (categoryID <= 0 || aSub.ProductTypeID == categoryID))
                    SubCategoriesComboBox.Items.Add(new ComboStruct { mDesc = aSub.Name, mID = aSub.SubCategoryID });
            SubCategoriesComboBox.EndUpdate();
        }

        // The active products of the category and sub-category chosen that hold the search text;
        // the smaller units only where they are asked for.
        private void loadProductsListView()
        {
            int categoryID = CategoriesComboBox.SelectedItem == null ? -1 : ((ComboStruct)CategoriesComboBox.SelectedItem).mID;
            int subCategoryID = SubCategoriesComboBox.SelectedItem == null ? -1 : ((ComboStruct)SubCategoriesComboBox.SelectedItem).mID;
            ProductsListView.BeginUpdate();
            ProductsListView.Items.Clear();
            foreach (SdhProduct aProduct in SdlCache.Products)
            {
                // && binds tighter than ||. A product is skipped when it is inactive, or when it
                // is a small unit and mShowSmallUnit is off.
                if (!aProduct.IsActive || aProduct.IsSmallProduct && !mShowSmallUnit)
                    continue;
                // Each filter applies only when its ID is above zero. For example, category 3 with
                // sub-category -1 keeps every product of type 3.
                if (categoryID > 0 && aProduct.ProductTypeID != categoryID || subCategoryID > 0 && aProduct.SubCategoryID != subCategoryID)
                    continue;
                // This is a case-insensitive substring match. An empty search text keeps every
                // product.
                if (SearchTextBox.Text.Length > 0 && aProduct.Name.IndexOf(SearchTextBox.Text, StringComparison.OrdinalIgnoreCase) < 0)
                    continue;
                SubCategory aSub = SdlCache.GetSubCategory(aProduct.SubCategoryID);
                // Tag holds the ProductID, which the edit handlers cast back to int.
                ListViewItem item = new ListViewItem(aProduct.Name) { Tag = aProduct.ProductID };
                item.SubItems.Add(aProduct.Description);
                item.SubItems.Add(SdlCache.GetProductTypesName(aProduct.ProductTypeID));
                item.SubItems.Add(aSub == null ? "" : aSub.Name);
                // The six flag columns show SpecialText where the flag holds. NeverSold and
                // NeverIssued are negated, so those columns mark a product that is sold or issued.
                item.SubItems.Add(!aProduct.NeverSold ? SpecialText : "");
                item.SubItems.Add(aProduct.CanBePurchased ? SpecialText : "");
                item.SubItems.Add(!aProduct.NeverIssued ? SpecialText : "");
                item.SubItems.Add(aProduct.IsStockItem ? SpecialText : "");
                item.SubItems.Add(aProduct.IsBulkProduct ? SpecialText : "");
                item.SubItems.Add(aProduct.IsRecipe ? SpecialText : "");
                ProductsListView.Items.Add(item);
            }
            ProductsListView.EndUpdate();
            // The clear above dropped every selection and the new items are added unselected, so
            // the edit button follows that.
            EditProductButton.Enabled = ProductsListView.SelectedItems.Count > 0;
        }

        // The category chosen, of the product selected or (deleted view) of the list.
        private void EditCategoryButton_Click(object sender, EventArgs e)
        {
            // The ID is picked in this order. In the deleted view it is the Tag of the first
            // selected deleted row. Otherwise it is the category of the selected product,
            // otherwise the combo's category, and -1 where none applies.
            int categoryID = ViewDeletedCheckBox.Checked ? (DeletedListView.SelectedItems.Count > 0 ? (int)DeletedListView.SelectedItems[0].Tag : -1)
                : ProductsListView.SelectedItems.Count > 0 ? SdlCache.GetProduct((int)ProductsListView.SelectedItems[0].Tag).ProductTypeID
                : CategoriesComboBox.SelectedItem == null ? -1 : ((ComboStruct)CategoriesComboBox.SelectedItem).mID;
            // Zero or less means there is nothing to edit, so no dialog opens.
            if (categoryID <= 0) return;
            SolberexProductType aForm = new SolberexProductType(SdlCache.GetProductType(categoryID));
            aForm.ShowDialog(this);
            // The cached product types are reloaded after the dialog closes, whatever its result,
            // so the refresh below sees any change.
            SdlCache.ProductTypes = SdlDB.DBServer.LoadAllProductTypes1();
            if (ViewDeletedCheckBox.Checked)
                loadDeletedListViews();
            else
            {
                // The categories are refilled with the dialog's SelectedText before the products,
                // because the products read the category chosen.
                loadCategories(aForm.SelectedText);
                loadProductsListView();
            }
        }

        private void AddSubCategroyButton_Click(object sender, EventArgs e)
        {
            // SelectedIndex 0 or -1 stops here, so a sub-category is only added under an entry
            // past the combo's first.
            if (CategoriesComboBox.SelectedIndex <= 0) return;
            SubCategorySetup aForm = new SubCategorySetup(-1, ((ComboStruct)CategoriesComboBox.SelectedItem).mID);
            aForm.ShowDialog(this);
            loadSubCategories();
            // The refilled list first selects < ALL >. The dialog's SelectedText is then set as
            // the combo's text.
            SubCategoriesComboBox.Text = aForm.SelectedText;
        }

        // The sub-category of the product selected, the one chosen or (deleted view) of the list.
        private void EditSubCategoryButton_Click(object sender, EventArgs e)
        {
            // This follows the same order as the category edit, but takes the sub-category of the
            // selected product.
            int subCategoryID = ViewDeletedCheckBox.Checked ? (DeletedListView.SelectedItems.Count > 0 ? (int)DeletedListView.SelectedItems[0].Tag : -1)
                : ProductsListView.SelectedItems.Count > 0 ? SdlCache.GetProductSubCategory((int)ProductsListView.SelectedItems[0].Tag)
                : SubCategoriesComboBox.SelectedItem == null ? -1 : ((ComboStruct)SubCategoriesComboBox.SelectedItem).mID;
            // A null result, such as no cached sub-category for the ID, ends here.
            SubCategory aSub = SdlCache.GetSubCategory(subCategoryID);
            if (aSub == null) return;
            // The dialog gets the sub-category's own ProductTypeID, not the combo's category.
            SubCategorySetup aForm = new SubCategorySetup(aSub.SubCategoryID, aSub.ProductTypeID);
            aForm.ShowDialog(this);
            if (ViewDeletedCheckBox.Checked)
                loadDeletedListViews();
            else
            {
                loadSubCategories();
                loadProductsListView();
            }
        }

        // A new product in the category (and sub-category) chosen.
        private void AddNewProductButton_Click(object sender, EventArgs e)
        {
            // As with adding a sub-category, nothing happens unless an entry past the first
            // category is chosen.
            if (CategoriesComboBox.SelectedIndex <= 0) return;
            // The sub-category passed is -1 where none is selected. The < ALL > entry passes its
            // own -1.
            SolberexProduct aForm = new SolberexProduct(((ComboStruct)CategoriesComboBox.SelectedItem).mID, -1,
                SubCategoriesComboBox.SelectedItem == null ? -1 : ((ComboStruct)SubCategoriesComboBox.SelectedItem).mID);
            aForm.ShowDialog(this);
            // Only the products are reloaded, since a new product changes no category or
            // sub-category list.
            loadProductsListView();
        }
    }
}
