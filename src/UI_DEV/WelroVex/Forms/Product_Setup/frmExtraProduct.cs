/*
 * Lists products for setup and, when View Deleted is checked, lists inactive products, categories
 * or sub categories instead. ViewDeletedCheckBox.Checked is the mode switch: changeFormDisplay
 * resizes the form and shows one set of controls, and the search, filter and checkbox handlers
 * call loadProductsListView or loadDeletedListViews depending on it. The category combo is rebuilt
 * from SdlCache.ProductTypes and keeps "< ALL >" at index 0, so "a real category is chosen" is
 * tested everywhere as SelectedIndex > 0. Edits open modal dialogs and then reload the active
 * list. On close the product cache is reset and SdlCache.Products is reloaded from the server.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using static SdlBase.SdlDB;
using SharedUtils;
using ComboStruct = SdlBase.SdlCache.ComboStruct;

namespace WelroVex
{
    public partial class ExtraProductSetup : FormTemplate
    {
        #region Member Variables

        #region [ Variables declaration ]

        /// <summary>
        /// Kept in step with showSmallerUnits.Checked by showSmallerUnits_CheckedChanged, which
        /// sets it before reloading. loadDeletedListViews reads it in its small-unit branch to
        /// decide whether inactive products and sub categories are listed at all.
        /// </summary>
        bool mShowSmallUnit = false;

		#endregion


		#region [ Designer Controls declaration ]

        private Button AddCategoryButton;
        private Button EditCategoryButton;
        private Button AddSubCategroyButton;
        private Button EditSubCategoryButton;
        private Button EditProductButton;
        private Button CloseButton;
        private CheckBox ViewDeletedCheckBox;
        private Button AddNewProductButton;
        private ListView DeletedListView;
        private ColumnHeader hdrProduct;
        private RadioButton ProductsRadioButton;
        private RadioButton CategoriesRadioButton;
        private RadioButton SubCategoriesRadioButton;
        private Panel DeletedViewPanel;
        private ListView ProductsListView;
        private ColumnHeader hdrName;
        private Panel FilterPanel;
        private ComboBox CategoriesComboBox;
        private ComboBox SubCategoriesComboBox;
        private Label SubCategoryLabel;
        private Label CategoryLabel;
        private ColumnHeader hdrDescription;
        private ColumnHeader hdrCategory;
        private ColumnHeader hdrSubCategory;
        private ColumnHeader hdrSold;
        private ColumnHeader hdrPurchased;
        private ColumnHeader hdrIssued;
        private ColumnHeader hdrStock;
        private ColumnHeader hdrBulk;
        private ColumnHeader hdrRecipe;
        private TextBox SearchTextBox;
        private Label SearchLabel;
        private Button ClearSearchButton;
        private CheckBox showSmallerUnits;

        #endregion

		#endregion

		/// <summary>
		/// InitializeComponent must run first, because the load methods touch the controls and
		/// because it wires the SelectedIndexChanged handlers that fire while the combos are being
		/// filled.
		/// </summary>
		public ExtraProductSetup()
        {
            InitializeComponent();

            loadCategories();
            loadSubCategories();
            loadProductsListView();

            // ViewDeletedCheckBox starts unchecked, so this takes the normal branch, which calls
            // the three load methods a second time.
            changeFormDisplay();
        }

		#region [ Form Events, procedures.Functions]

        /// <summary>
        /// Switches between the two layouts. Normal mode sets the form to 854x550 and shows the
        /// product list, the filter panel and the search controls, then reloads them. Deleted mode
        /// shrinks the form to MinimumSize (550x565) and shows the narrower deleted list with its
        /// radio buttons. It then lines up Close and View Deleted with the list's right edge and
        /// hides the search controls, which loadDeletedListViews does not use.
        /// </summary>
        private void changeFormDisplay()
        {
            if (!ViewDeletedCheckBox.Checked)
            {
                Size = new Size(854, 550);
                DeletedListView.Visible = DeletedViewPanel.Visible = false;

                // The small-units checkbox is moved into the top row in both modes, next to the
                // filter panel here and next to the radio panel below.
                showSmallerUnits.Location = new Point(550, 15);
                ProductsListView.Visible = FilterPanel.Visible = true;
                loadCategories();
                loadSubCategories();
                loadProductsListView();

                SearchTextBox.Visible = ClearSearchButton.Visible = SearchLabel.Visible = true;
            }
            else
            {
                Size = MinimumSize;
                // Shrinks the deleted list from its designer size of 810x450 so it fits the
                // minimum-size form.
                DeletedListView.Size = new Size(520, 400);
                DeletedListView.Visible = DeletedViewPanel.Visible = true;

                showSmallerUnits.Location = new Point(375, 17);
                DeletedViewPanel.Location = new Point(12, 12);
                // Right-aligns the button with the list. With the list at Left 12 and width 520,
                // Right is 532, so the 80-wide Close button gets Left 452.
                CloseButton.Left = DeletedListView.Right - CloseButton.Width;
                ViewDeletedCheckBox.Left = DeletedListView.Right - ViewDeletedCheckBox.Width;
                ProductsListView.Visible = FilterPanel.Visible = false;
                loadDeletedListViews();

                SearchTextBox.Visible = ClearSearchButton.Visible = SearchLabel.Visible = false;
            }
        }

		private readonly string SpecialText = "✓";
		/// <summary>
		/// Rebuilds the category combo: "&lt; ALL &gt;" with mID -1 first, then every active
		/// product type except SmallProduct and Expense types, sorted by name. pSelectText chooses
		/// which entry ends selected, and an empty value selects "&lt; ALL &gt;".
		/// </summary>
		private void loadCategories(String pSelectText = "")
        {
            List<ComboStruct> theSortedCategories = new List<ComboStruct>();

            ComboStruct aCombo = new ComboStruct();

            CategoriesComboBox.BeginUpdate();

            CategoriesComboBox.Items.Clear();
            aCombo = new ComboStruct();
            aCombo.mDesc = "< ALL >";
            aCombo.mID = -1;
            CategoriesComboBox.Items.Add(aCombo);
            // Changing the selection raises SelectedIndexChanged even inside BeginUpdate, which
            // only stops repainting. CategoriesComboBox_SelectedIndexChanged therefore runs here
            // and reloads the sub categories and products.
            CategoriesComboBox.SelectedItem = aCombo;

            foreach (SdhProductType aProduct in SdlCache.ProductTypes)
            {
                if (aProduct.ProductTypeType == ProductTypeTypes.SmallProduct || aProduct.ProductTypeType == ProductTypeTypes.Expense || !aProduct.IsActive)
                    continue;
                aCombo = new ComboStruct();
                aCombo.mDesc = aProduct.Name;
                aCombo.mID = aProduct.ProductTypeID;
                theSortedCategories.Add(aCombo);
            }

            // Sort combobox
            theSortedCategories.Sort(delegate (ComboStruct x, ComboStruct y)
            {
                // Uses culture-aware string comparison, ascending. For example, "Bread" sorts
                // before "drinks" because b comes before d, whatever the case.
                return x.mDesc.CompareTo(y.mDesc);
            }
                );
            foreach (ComboStruct aProduct in theSortedCategories)
            {
                CategoriesComboBox.Items.Add(aProduct);
            }

            // Selects by display text, so a category is found by its name rather than by its ID.
            CategoriesComboBox.Text = String.IsNullOrEmpty(pSelectText) ? "< ALL >" : pSelectText;
            CategoriesComboBox.EndUpdate();
        }

        /// <summary>
        /// Opens the category dialog modally, then reloads all product types from the server so
        /// that a new or renamed category appears. It reselects the name the dialog reports, or
        /// else the one that was already selected.
        /// </summary>
        private void AddCategoryButton_Click(object sender, EventArgs e)
        {
            SolberexProductType aForm = new SolberexProductType();
            aForm.ShowDialog(this);
            SdlCache.ProductTypes = DBServer.LoadAllProductTypes1();

            loadProductsListView();

            // CategoriesComboBox.Text is read as an argument before loadCategories clears the
            // items, so the previous selection is still available here.
            loadCategories(String.IsNullOrEmpty(aForm.SelectedText) ? CategoriesComboBox.Text : aForm.SelectedText);
        }

        /// <summary>
        /// Edits the selected row of whichever list is visible; nothing happens if that list has no
        /// selection. Ordinary products open SolberexProduct. Small-unit products open
        /// SmallUnitProducts with their master product's last price, or 0 when MasterProductID is
        /// not positive.
        /// </summary>
        private void EditProductButton_Click(object sender, EventArgs e)
        {
            if (ViewDeletedCheckBox.Checked && DeletedListView.SelectedItems.Count <= 0) return;
            if (!ViewDeletedCheckBox.Checked && ProductsListView.SelectedItems.Count <= 0) return;

            // Tag holds the boxed int ID set when the row was added, so the (int) cast unboxes it
            // directly.
            SdhProduct aProduct = !ViewDeletedCheckBox.Checked ? SdlCache.GetProduct((int)ProductsListView.SelectedItems[0].Tag) : SdlCache.GetProduct((int)DeletedListView.SelectedItems[0].Tag);
            if (!aProduct.IsSmallProduct)
            {
                SolberexProduct aForm = new SolberexProduct(aProduct);
                aForm.ShowDialog(this);
            }
            else
            {
                SmallUnitProducts aform = new SmallUnitProducts(aProduct.ProductID,
                                                                aProduct.MasterProductID,
                                                                (aProduct.MasterProductID > 0
                                                                    ? DBServer.GetProductLastPrice(aProduct.MasterProductID)
                                                                    : 0));
                aform.ShowDialog(this);                
            }

            // Refresh the selection
            if (!ViewDeletedCheckBox.Checked)
                loadProductsListView();
            else
                loadDeletedListViews();

            // The selection was lost by the reload, so the button states are recomputed from the
            // combos and the list.
            EditCategoryButton.Enabled = CategoriesComboBox.SelectedIndex > 0;
            EditSubCategoryButton.Enabled = SubCategoriesComboBox.SelectedIndex > 0;
            EditProductButton.Enabled = ProductsListView.SelectedItems.Count > 0;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Before entering deleted mode, both combos are reset to index 0, i.e. "&lt; ALL &gt;".
        /// The chained assignment sets the sub-category combo first, then the category combo, and
        /// each raises its SelectedIndexChanged handler. Add Category is disabled while deleted
        /// items are shown.
        /// </summary>
        private void ViewDeletedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ViewDeletedCheckBox.Checked)
            {
                CategoriesComboBox.SelectedIndex = SubCategoriesComboBox.SelectedIndex = 0;
                AddCategoryButton.Enabled = false;
            }
            else
                AddCategoryButton.Enabled = true;
            changeFormDisplay();
            // Recentred because changeFormDisplay has changed the form size.
            CenterToScreen();
        }

        /// <summary>
        /// Fills DeletedListView from the cache according to the checked radio button. It lists
        /// only inactive entries, each tagged with its ID, renames the single column to match, and
        /// sorts the list ascending by text. Only the edit button for the shown kind can be
        /// enabled. When showSmallerUnits is checked, products are limited to small-unit ones; sub
        /// categories and products appear only while mShowSmallUnit is true; categories are listed
        /// as in the other branch.
        /// </summary>
        private void loadDeletedListViews()
        {
            DeletedListView.Sorting = SortOrder.Ascending;

            if (!showSmallerUnits.Checked) //False: if large unit product only
            {
                if (ProductsRadioButton.Checked) // Products are selected
                {
	                DeletedListView.Items.Clear();
	                DeletedListView.BeginUpdate();
	                DeletedListView.Columns[0].Text = "Products";

	                foreach (SdhProduct aProduct in SdlCache.Products)
	                {
		                if (!aProduct.IsActive)
		                {
			                ListViewItem item = new ListViewItem(aProduct.Name) {Tag = aProduct.ProductID};
			                DeletedListView.Items.Add(item);
		                }
	                }
	                DeletedListView.EndUpdate();
                    DeletedListView.Sort();
	                // This is false after every rebuild, because newly added items start
	                // unselected; DeletedListView_SelectedIndexChanged enables the button later.
	                EditProductButton.Enabled = DeletedListView.SelectedItems.Count > 0;
                    EditCategoryButton.Enabled = EditSubCategoryButton.Enabled = false;
                }
                else if (CategoriesRadioButton.Checked) //Categories are selected
                {
	                DeletedListView.Items.Clear();
	                DeletedListView.BeginUpdate();
	                DeletedListView.Columns[0].Text = "Categories";

	                foreach (SdhProductType aProduct in SdlCache.ProductTypes)
	                {
		                if (!aProduct.IsActive)
		                {
			                ListViewItem item = new ListViewItem(aProduct.Name){Tag = aProduct.ProductTypeID};
			                DeletedListView.Items.Add(item);
		                }
	                }
	                DeletedListView.EndUpdate();
                    DeletedListView.Sort();
	                EditCategoryButton.Enabled = DeletedListView.SelectedItems.Count > 0;
                    EditProductButton.Enabled = EditSubCategoryButton.Enabled = false;
                }
                else if (SubCategoriesRadioButton.Checked) //SubCategories are selected
                {
	                DeletedListView.Items.Clear();
	                DeletedListView.BeginUpdate();
	                DeletedListView.Columns[0].Text = "Sub Categories";

	                foreach (SubCategory aProduct in SdlCache.SubCategories)
	                {
		                if (!aProduct.IsActive)
		                {
			                ListViewItem item = new ListViewItem(aProduct.Name){Tag = aProduct.SubCategoryID};
			                DeletedListView.Items.Add(item);
		                }
	                }
	                DeletedListView.EndUpdate();
                    DeletedListView.Sort();
                    EditProductButton.Enabled = EditCategoryButton.Enabled = false;
                    EditSubCategoryButton.Enabled = DeletedListView.SelectedItems.Count > 0;
                }
            }
            else //Smaller value + Larger values
            { 
                if (ProductsRadioButton.Checked) // Products are selected
                {
                    DeletedListView.Items.Clear();
                    DeletedListView.BeginUpdate();
                    DeletedListView.Columns[0].Text = "Products";

                    foreach (SdhProduct aProduct in SdlCache.Products)
                    {
                        // Both the inactive test and mShowSmallUnit must hold before the
                        // small-unit test below is reached.
                        if (!aProduct.IsActive && mShowSmallUnit)
                        {
                            if (aProduct.IsSmallProduct)
                            {
                                ListViewItem item = new ListViewItem(aProduct.Name) {Tag = aProduct.ProductID};
                                DeletedListView.Items.Add(item);
                            }

                        }
                    }
                    DeletedListView.EndUpdate();
                    DeletedListView.Sort();
                    EditProductButton.Enabled = DeletedListView.SelectedItems.Count > 0;
                    EditCategoryButton.Enabled = EditSubCategoryButton.Enabled = false;

                }
                else if (CategoriesRadioButton.Checked) //Categories are selected
                {
                    DeletedListView.Items.Clear();
                    DeletedListView.BeginUpdate();
                    DeletedListView.Columns[0].Text = "Categories";

                    foreach (SdhProductType aProduct in SdlCache.ProductTypes)
                    {
                        if (!aProduct.IsActive)
                        {
                            ListViewItem item = new ListViewItem(aProduct.Name){Tag = aProduct.ProductTypeID};
                            DeletedListView.Items.Add(item);
                        }
                    }
                    DeletedListView.EndUpdate();
                    DeletedListView.Sort();
                    EditCategoryButton.Enabled = DeletedListView.SelectedItems.Count > 0;
                    EditProductButton.Enabled = EditSubCategoryButton.Enabled = false;
                }
                else if (SubCategoriesRadioButton.Checked) //SubCategories are selected
                {
                    DeletedListView.Items.Clear();
                    DeletedListView.BeginUpdate();
                    DeletedListView.Columns[0].Text = "Sub Categories";

                    foreach (SubCategory aProduct in SdlCache.SubCategories)
                    {
                        // This differs from the first branch only by requiring mShowSmallUnit; sub
                        // categories are not filtered by unit size.
                        if (!aProduct.IsActive && mShowSmallUnit)
                        {
                            ListViewItem item = new ListViewItem(aProduct.Name){Tag = aProduct.SubCategoryID};
                            DeletedListView.Items.Add(item);
                        }
                    }
                    DeletedListView.EndUpdate();
                    DeletedListView.Sort();
                    EditProductButton.Enabled = EditCategoryButton.Enabled = false;
                    EditSubCategoryButton.Enabled = DeletedListView.SelectedItems.Count > 0;
                }
            }
        }

        /// <summary>
        /// Enables the matching edit button for exactly one selected row. A multi-row selection
        /// leaves it disabled, since editing reads only SelectedItems[0].
        /// </summary>
        private void DeletedListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ProductsRadioButton.Checked) EditProductButton.Enabled = DeletedListView.SelectedItems.Count == 1;
            else if (CategoriesRadioButton.Checked) EditCategoryButton.Enabled = DeletedListView.SelectedItems.Count == 1;
            else if (SubCategoriesRadioButton.Checked) EditSubCategoryButton.Enabled = DeletedListView.SelectedItems.Count == 1;
        }

        /// <summary>
        /// Routes a double-click to the edit button for the shown kind. PerformClick raises Click
        /// only when the button can be selected, so a disabled button ignores the double-click.
        /// </summary>
        private void DeletedListView_DoubleClick(object sender, EventArgs e)
        {
            if (ProductsRadioButton.Checked) EditProductButton.PerformClick();
            else if (CategoriesRadioButton.Checked) EditCategoryButton.PerformClick();
            else if (SubCategoriesRadioButton.Checked) EditSubCategoryButton.PerformClick();
        }

        private void DeletedListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            SulListViewSorterClass.SortListView(sender, e.Column);
        }

        /// <summary>
        /// Shared by all three radio buttons. Switching kind unchecks one button and checks
        /// another, so the list is rebuilt twice per switch.
        /// </summary>
        private void CategoriesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            loadDeletedListViews();
        }

        private void ExtraProductSetup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The cache is reset before the products are reloaded, so the reload reflects any
            // changes made in this form's dialogs.
            DBServer.ResetProductCache();
            SdlCache.Products = DBServer.LoadAllProducts();
        }

        private void CategoriesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadSubCategories();
            loadProductsListView();
            // Index 0 is "< ALL >", so adding a sub category or product, or editing the category,
            // requires a real category.
            AddSubCategroyButton.Enabled = AddNewProductButton.Enabled = EditCategoryButton.Enabled = CategoriesComboBox.SelectedIndex > 0;
        }

        private void SubCategoriesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadProductsListView();
            EditSubCategoryButton.Enabled = SubCategoriesComboBox.SelectedIndex > 0;
            EditProductButton.Enabled = ProductsListView.SelectedItems.Count > 0;
        }

        private void ProductsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enabled either by a category filter or by any product selection, so a product's
            // category can be edited without filtering first.
            EditCategoryButton.Enabled = CategoriesComboBox.SelectedIndex > 0 || ProductsListView.SelectedItems.Count > 0;
            EditProductButton.Enabled = ProductsListView.SelectedItems.Count > 0;
            if (ProductsListView.SelectedItems.Count > 0)
            {
                // Looks up the sub category of the first selected product; an ID of 0 or less
                // means it has none, which keeps the edit button disabled.
                int theSubTypeID = SdlCache.GetProductSubCategory(Convert.ToInt32(ProductsListView.SelectedItems[0].Tag));
                EditSubCategoryButton.Enabled = ProductsListView.SelectedItems.Count > 0 ? theSubTypeID > 0 : false;
            }
            else
                EditSubCategoryButton.Enabled = false;
        }

        private void ProductsListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Columns 5 to 9 are Purchase, Issue, Stock, Bulk and Recipe and are not sortable;
            // Sell, at index 4, still sorts.
            if (e.Column == 5 || e.Column == 6 || e.Column == 7 || e.Column == 8 || e.Column == 9 || e.Column == 10) return;
            SulListViewSorterClass.SortListView(sender, e.Column);
        }

        private void ProductsListView_DoubleClick(object sender, EventArgs e)
        {
            EditProductButton.PerformClick();
        }

        private void ExtraProductSetup_SizeChanged(object sender, EventArgs e)
        {
            // In deleted mode, any resize snaps back to MinimumSize unless the height equals the
            // primary screen's working-area height. Setting Size raises this event again, but then
            // the size no longer changes, so it stops.
            if (Height != Screen.PrimaryScreen.WorkingArea.Height)
                if (ViewDeletedCheckBox.Checked)
                    Size = MinimumSize;
        }

        /// <summary>
        /// Reloads the visible list on every keystroke.
        /// </summary>
        private void SearchTextBox_TextChanged(object sender, EventArgs e)
        {
            if (ViewDeletedCheckBox.Checked)
                loadDeletedListViews();
            else
                loadProductsListView();
        }

        private void ClearSearchButton_Click(object sender, EventArgs e)
        {
            // Clearing non-empty text raises SearchTextBox_TextChanged, which already reloads. The
            // explicit reload below then runs a second time.
            SearchTextBox.Text = "";
            if (ViewDeletedCheckBox.Checked)
                loadDeletedListViews();
            else
                loadProductsListView();
        }

        #endregion

        /// <summary>
        /// Both branches differ only in the flag value; the flag is set before the reload so that
        /// loadDeletedListViews sees the new state.
        /// </summary>
        private void showSmallerUnits_CheckedChanged(object sender, EventArgs e)
        {
            if (showSmallerUnits.Checked)
            {
	            mShowSmallUnit = true;
	            if (ViewDeletedCheckBox.Checked)
		            loadDeletedListViews();
	            else
                    loadProductsListView();
            }
            else
            {
	            mShowSmallUnit = false;
	            if (ViewDeletedCheckBox.Checked)
		            loadDeletedListViews();
	            else
                    loadProductsListView();
            }
        }
    }
}
