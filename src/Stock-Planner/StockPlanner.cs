/*
 * Shows stock levels for the active terminal's products in a grid, colours rows that are out of
 * stock or below their re-order level, and gathers typed order quantities into a purchase order.
 * loadProducts fetches products once into mProducts, and packDataGridView redraws them from that
 * list, either as one summary row per product or as one row per storage area. The filter combos,
 * the search button, Clear and the zero-stock checkbox all end in doFilters, which passes every
 * grid row through checkProduct. The mLoading flag stays true for the whole constructor so the
 * checkbox handlers don't act while data is still loading. A closed transfer dialog, or a saved
 * purchase order, reloads products from the database.
 */
namespace WelroVex
{
    using SdlBase;
    using static SdlBase.SdlDB;
    using SdlBase.SemperWCF;
    using SdlBase.SemperWCF.Enums;
    using SdlBase.SemperWCF.Structs;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class StockPlanner : FormTemplate
    {
        private GroupBox FilterGroupBox;
        private Button SearchBtn;
        private TextBox SearchTextBox;
        private Label CategoryLabel;
        private Label SearchLabel;
        private ComboBox SubCategoriesComboBox;
        private Button ClearBtn;
        private ComboBox StorageAreaComboBox;
        private Label StorageAreaLabel;
        private Label SubCategoryLabel;
        private ComboBox CategoryComboBox;
        private Button OrderBtn;
        private Button ExportBtn;
        private Button CloseBtn;
        private CheckBox ShowSummaryCbx;
        private DataGridView ProductsDataGridView;
        private CheckBox ExcludeZeroStockCbx;
        private DataGridViewTextBoxColumn hdrCategory;
        private DataGridViewTextBoxColumn hdrProductCode;
        private DataGridViewTextBoxColumn hdrProductDescription;
        /// <summary>
        /// The cell Tag holds storage area IDs: a comma-joined string in summary rows, a single ID
        /// in detailed rows.
        /// </summary>
        private DataGridViewTextBoxColumn hdrStorageAreas;
        /// <summary>
        /// The cell Tag keeps the numeric stock on hand; Value holds the formatted text.
        /// </summary>
        private DataGridViewTextBoxColumn hdrOnHand;
        private DataGridViewTextBoxColumn hdrReOrderLevel;
        /// <summary>
        /// This is the only column not set ReadOnly, and each row sets its value type: decimal for
        /// bulk measurements, Int32 for "Units".
        /// </summary>
        private DataGridViewTextBoxColumn hdrOrderQty;
        private DataGridViewButtonColumn hdrTransferBtn;
        /// <summary>
        /// Both grid layouts are built from this list, and the order and transfer actions find
        /// products in it by the ProductID kept in each row's Tag.
        /// </summary>
        private List<StockPlannerProduct> mProducts = new List<StockPlannerProduct>();
        /// <summary>
        /// Only the two CheckedChanged handlers test this flag; the combo handlers run even during
        /// construction, when the grid is still empty.
        /// </summary>
        private bool mLoading = true;
        /// <summary>
        /// Dispose releases this only when it is non-null.
        /// </summary>
        private IContainer components = null;

        public StockPlanner()
            : base()
        {
            InitializeComponent();
            this.mLoading = true;
            // Order stays disabled until some row holds a positive quantity.
            this.OrderBtn.Enabled = false;
            this.loadStorageAreas();
            this.loadCategories();
            // loadCategories already ends by calling loadSubCategories, so this fills the
            // sub-category list a second time.
            this.loadSubCategories();
            // Products load after every combo has been filled and given a selection, so the first
            // filter pass uses those initial selections.
            this.loadProducts();
            this.mLoading = false;
        }

        private void loadProducts()
        {
            // Replaces the whole cached list; the grid is then rebuilt in the layout
            // ShowSummaryCbx currently selects.
            this.mProducts = SdlDB.DBServer.LoadStockPlannerProducts(SdlCache.ActiveTerminal.TerminalNo);
            this.packDataGridView(this.mProducts);
        }

        private void packDataGridView(List<StockPlannerProduct> pProducts)
        {
            this.ProductsDataGridView.SuspendLayout();
            // Clearing drops every row, together with any order quantities typed into them.
            this.ProductsDataGridView.Rows.Clear();
            // A null or empty list leaves the grid empty and skips sorting and filtering.
            if (pProducts != null && pProducts.Count > 0)
            {
                foreach (StockPlannerProduct P in pProducts)
                {
                    if (this.ShowSummaryCbx.Checked)
                        this.addSummaryRow(P);
                    else
                        this.addDetailedRow(P);
                }
                // Rows are sorted by product code before filtering, so both layouts list rows in
                // the same order.
                this.ProductsDataGridView.Sort(this.hdrProductCode, ListSortDirection.Ascending);
                this.doFilters();
            }
            this.ProductsDataGridView.ResumeLayout();
        }

        private void ShowSummaryCbx_CheckedChanged(object sender, EventArgs e)
        {
            if (this.mLoading)
                return;

            // Rebuilds from the cached list without a database call; quantities already typed are
            // lost.
            this.packDataGridView(this.mProducts);
        }

        private void addSummaryRow(StockPlannerProduct P)
        {
            this.ProductsDataGridView.Rows.Add();
            this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrTransferBtn.Index].Value = "Transfer";
            // The row Tag carries the ProductID that the order and transfer handlers use to find
            // the product again.
            this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Tag = P.ProductID;
            this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrCategory.Index].Value = P.ProductTypeName;
            this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrProductCode.Index].Value = P.ProductName;
            this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrProductDescription.Index].Value = P.ProductDescription;
            // Shown with up to four decimals, with " x " and the measurement added unless it is
            // "Units"; for example 2.5 with "Kg" shows "2.5 x Kg".
            this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrReOrderLevel.Index].Value = P.ReOrderLevelUnits.ToString("0.####") + (P.MeasurementString == "Units" ? "" : " x " + P.MeasurementString);
            this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrOrderQty.Index].Value = 0;
            // A whole-number cell type for "Units" products makes the grid reject a value like
            // 1.5, which raises DataError.
            if (P.MeasurementString != "Units")
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrOrderQty.Index].ValueType = typeof(decimal);
            else
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrOrderQty.Index].ValueType = typeof(Int32);

            string storageAreaNames;
            string storageAreaIDStr;
            decimal stockOnHand;
            decimal stockOnHandDB;
            // Sums every storage area of the product into one set of values for this single row.
            this.getStorageAreaData(P.StorageAreas, out storageAreaIDStr, out storageAreaNames, out stockOnHand, out stockOnHandDB);
            this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrStorageAreas.Index].Tag = storageAreaIDStr;                    // Storage Area IDs
            this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrStorageAreas.Index].Value = storageAreaNames;               // Storage Area Names
            this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrOnHand.Index].Tag = stockOnHand;
            this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrOnHand.Index].Value = stockOnHand.ToString("0.####") + (P.MeasurementString == "Units" ? "" : " x " + P.MeasurementString);
            // The colour depends on the summed StockOnHandDB, not on the displayed StockOnHand,
            // and the test uses ReOrderLevel rather than ReOrderLevelUnits: a total of 0 gives
            // red, 3 against a level of 5 gives orange, and 7 keeps the default colour.
            if (stockOnHandDB <= 0.0M)
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Red;
            else if (stockOnHandDB < (decimal)P.ReOrderLevel)
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Orange;
        }

        /// <summary>
        /// Joins IDs and names with ", " and adds up both stock figures; a null list gives empty
        /// strings and zero totals.
        /// </summary>
        private void getStorageAreaData(List<StockPlannerStorageAreaInfo> pStorageAreas, out string storageAreaIDStr, out string storageAreaNames, out decimal stockOnHand, out decimal stockOnHandDB)
        {
            storageAreaNames = string.Empty;
            storageAreaIDStr = string.Empty;
            stockOnHand = 0.0M;
            stockOnHandDB = 0.0M;
            if (pStorageAreas != null)
            foreach (StockPlannerStorageAreaInfo saInfo in pStorageAreas)
            {
                storageAreaIDStr += saInfo.StorageAreaID.ToString() + ", ";
                storageAreaNames += saInfo.StorageAreaName + ", ";
                stockOnHand += saInfo.StockOnHand;
                stockOnHandDB += saInfo.StockOnHandDB;
            }
            // Trim removes the trailing space and TrimEnd the comma, so IDs 3 and 7 go from "3, 7,
            // " to "3, 7".
            storageAreaIDStr = storageAreaIDStr.Trim().TrimEnd(',');
            storageAreaNames = storageAreaNames.Trim().TrimEnd(',');
        }

        private void addDetailedRow(StockPlannerProduct P)
        {
            // A product with no storage areas still gets one row through the summary layout, so it
            // stays listed.
            if (P.StorageAreas == null || !(P.StorageAreas.Count > 0))
            {
                this.addSummaryRow(P);
                return;
            }

            foreach (StockPlannerStorageAreaInfo saInfo in P.StorageAreas)
            {
                this.ProductsDataGridView.Rows.Add();
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrTransferBtn.Index].Value = "Transfer";
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Tag = P.ProductID;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrCategory.Index].Value = P.ProductTypeName;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrProductCode.Index].Value = P.ProductName;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrProductDescription.Index].Value = P.ProductDescription;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrReOrderLevel.Index].Value = P.ReOrderLevelUnits.ToString("0.####") + (P.MeasurementString == "Units" ? "" : " x " + P.MeasurementString);
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrOrderQty.Index].Value = 0;
                if (P.MeasurementString != "Units")
                    this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrOrderQty.Index].ValueType = typeof(decimal);
                else
                    this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrOrderQty.Index].ValueType = typeof(Int32);

                // Unlike the summary layout, the Tag here is the single area ID itself, not a
                // string.
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrStorageAreas.Index].Tag = saInfo.StorageAreaID;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrStorageAreas.Index].Value = saInfo.StorageAreaName;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrOnHand.Index].Tag = saInfo.StockOnHand;
                this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].Cells[this.hdrOnHand.Index].Value = saInfo.StockOnHand.ToString("0.####") + (P.MeasurementString == "Units" ? "" : " x " + P.MeasurementString);
                if (saInfo.StockOnHandDB <= 0.0M)
                    this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Red;
                else if (saInfo.StockOnHandDB < (decimal)P.ReOrderLevel)
                    this.ProductsDataGridView.Rows[this.ProductsDataGridView.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Orange;
            }
        }

        private void ProductsDataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 && e.ColumnIndex < 0)
                return;

            DataGridView senderGrid = (DataGridView)sender;
            // Button cells carry only the "Transfer" caption, so they are never checked as
            // quantities.
            if (senderGrid.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
                return;

            // Only the order-quantity column is editable, so this test limits the check to
            // quantity cells.
            if (!senderGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
            {
                string orderQtyStr = senderGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                decimal orderQty;
                // Unparsable, zero or negative entries, for example "-2", are reset to 0, and the
                // button state is worked out again from all rows.
                if (!decimal.TryParse(orderQtyStr, out orderQty) || orderQty <= 0.0M)
                {
                    senderGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                    this.checkOrderBtnEnable();
                }
                else
                {
                    // One positive quantity is enough to allow ordering, so no rescan is needed.
                    this.OrderBtn.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Disables Order, then enables it at the first row whose quantity parses to a value above
        /// zero.
        /// </summary>
        private void checkOrderBtnEnable()
        {
            this.OrderBtn.Enabled = false;

            if (!(this.ProductsDataGridView != null && this.ProductsDataGridView.Rows != null && this.ProductsDataGridView.Rows.Count > 0))
                return;

            // Hidden rows are scanned too, although OrderBtn_Click later skips them.
            for (int rInd = 0; rInd < this.ProductsDataGridView.Rows.Count; rInd++)
            {
                string orderQtyStr = this.ProductsDataGridView.Rows[rInd].Cells[this.hdrOrderQty.Index].Value.ToString();
                decimal orderQty;
                if (decimal.TryParse(orderQtyStr, out orderQty))
                {
                    if (orderQty > 0.0M)
                    {
                        this.OrderBtn.Enabled = true;
                        return;
                    }
                }
            }
        }

        private void ProductsDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Counts characters that are digits, commas or periods, to tell bad characters apart
            // from a decimal typed into a whole-number cell.
            int count = System.Text.RegularExpressions.Regex.Matches(this.ProductsDataGridView.EditingControl.Text, "[0-9,.]").Count;
            // With "1a" only 1 of 2 characters match, so the numbers-only message shows; with
            // "1.5" all 3 match, so the whole-number message shows.
            MessageBox.Show((count != this.ProductsDataGridView.EditingControl.Text.Length) ? "Please enter only numbers !" : "Please ensure you enter whole numbers\nif the product is not a bulk product !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // Empties the editor so the rejected text is not left in the cell.
            this.ProductsDataGridView.EditingControl.Text = "";
        }

        private void ProductsDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            // Header clicks have RowIndex -1 and are ignored.
            if (senderGrid.Columns[e.ColumnIndex] is DataGridViewButtonColumn &&
                e.RowIndex >= 0)
            {
                if (senderGrid.Columns[e.ColumnIndex] == this.hdrTransferBtn)
                {
                    // The ProductID in the row Tag is matched against the cached list.
                    StockPlannerProduct productToTransfer = this.mProducts.FirstOrDefault(p => p.ProductID == Convert.ToInt32(senderGrid.Rows[e.RowIndex].Tag));
                    if (productToTransfer.ProductID > 0)
                    {
                        StockPlannerTransfer transfer = new StockPlannerTransfer(productToTransfer);
                        transfer.ShowDialog(this);
                        // The grid is reloaded after the dialog closes, whatever was done in it,
                        // which rebuilds all rows and drops any typed quantities.
                        loadProducts();
                    }
                }
            }
        }

        /// <summary>
        /// Collects visible rows that have a positive quantity, puts each quantity on the matching
        /// cached product, and hands that list to the purchase order dialog.
        /// </summary>
        private void OrderBtn_Click(object sender, EventArgs e)
        {
            if (this.mProducts == null || !(this.mProducts.Count > 0))
                return;

            List<StockPlannerProduct> spProducts = new List<StockPlannerProduct>();
            foreach (DataGridViewRow r in this.ProductsDataGridView.Rows)
            {
                // Rows hidden by the filters are left out even if they hold a quantity.
                if (!r.Visible)
                    continue;

                decimal orderQty;
                if (!decimal.TryParse(r.Cells[this.hdrOrderQty.Index].Value.ToString(), out orderQty))
                    continue;

                if (orderQty <= 0.0M)
                    continue;

                int productID = Convert.ToInt32(r.Tag);
                if (!(productID > 0))
                    continue;

                // Every cached product with this ProductID is added, once for each qualifying row.
                foreach (StockPlannerProduct spProduct in this.mProducts)
                {
                    if (spProduct.ProductID != productID)
                        continue;

                    StockPlannerProduct sp = spProduct;
                    sp.OrderQty = orderQty;
                    spProducts.Add(sp);
                }
            }

            // The list is passed even when it is empty.
            PurchaseOrder po = new PurchaseOrder(string.Empty, true, false, false, false, false, spProducts);
            po.ShowDialog(this);
            // Only a saved order refreshes stock and resets the filters; PerformClick runs
            // ClearBtn_Click, which also filters again.
            if (po.Saved)
            {
                this.loadProducts();
                this.ClearBtn.PerformClick();
            }
        }

        private void ExportBtn_Click(object sender, EventArgs e)
        {
            // The report gets the grid itself, so it follows the current layout, rows and
            // visibility.
            ShMSOffice.StockPlannerReport spReport = new ShMSOffice.StockPlannerReport(this.ProductsDataGridView);
            spReport.GenerateReport();
        }

        private void ExcludeZeroStockCbx_CheckedChanged(object sender, EventArgs e)
        {
            // The flag keeps this handler from filtering while the constructor is running.
            if (this.mLoading)
                return;

            this.doFilters();
        }

        private void loadStorageAreas()
        {
            SdlCache.ComboStruct cboItem = new SdlCache.ComboStruct();
            this.StorageAreaComboBox.BeginUpdate();
            this.StorageAreaComboBox.Items.Clear();
            // The "< ALL >" entry uses mID -1, the value the selection loop below looks for.
            SdlCache.ComboStruct all = new SdlCache.ComboStruct() { mDesc = "< ALL >", mID = -1 };
            this.StorageAreaComboBox.Items.Add(all);
            foreach (StorageArea s in SdlCache.StorageAreas)
            {
                // Inactive storage areas are not offered as filters.
                if (s.IsActive == false)
                    continue;

                cboItem.mID = s.AreaID;
                cboItem.mDesc = s.Name;
                this.StorageAreaComboBox.Items.Add(cboItem);
            }
            // Sorting moves items, so "< ALL >" is found by its ID afterwards and not assumed to
            // be at index 0.
            this.StorageAreaComboBox.Sorted = true;
            bool Added = false;
            foreach (SdlCache.ComboStruct cs in this.StorageAreaComboBox.Items)
            {
                if (cs.mID == -1)
                {
                    this.StorageAreaComboBox.SelectedItem = cs;
                    Added = true;
                    break;
                }
            }
            // If no item has ID -1, the first item is selected instead.
            if (!Added)
                this.StorageAreaComboBox.SelectedItem = this.StorageAreaComboBox.Items[0];
            this.StorageAreaComboBox.EndUpdate();
        }

        private void loadCategories()
        {
            this.CategoryComboBox.BeginUpdate();
            this.CategoryComboBox.Items.Clear();
            SdlCache.ComboStruct all = new SdlCache.ComboStruct() { mDesc = "< ALL >", mID = -1 };
            SdlCache.ComboStruct cboItem;
            this.CategoryComboBox.Items.Add(all);
            foreach (SdhProductType Ptype in SdlCache.ProductTypes)
            {
                // Only active, primary product types with an ID of 1000 or more become categories.
                if (Ptype.IsActive == false || Ptype.ProductTypeID < 1000 ||
                    Ptype.ProductTypeType != ProductTypeTypes.Primary)
                    continue;

                cboItem = new SdlCache.ComboStruct();
                cboItem.mDesc = Ptype.Name;
                cboItem.mID = Ptype.ProductTypeID;
                this.CategoryComboBox.Items.Add(cboItem);
            }
            this.CategoryComboBox.Sorted = true;
            bool Added = false;
            foreach (SdlCache.ComboStruct cs in this.CategoryComboBox.Items)
            {
                if (cs.mID == -1)
                {
                    this.CategoryComboBox.SelectedItem = cs;
                    Added = true;
                    break;
                }
            }
            if (!Added)
                this.CategoryComboBox.SelectedItem = this.CategoryComboBox.Items[0];
            this.CategoryComboBox.EndUpdate();
            // Sub categories are refilled after the category selection is set.
            this.loadSubCategories();
        }

        private void StorageAreaComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.doFilters();
        }

        private void CategoryComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sub-category list is rebuilt for the new category before the rows are filtered.
            this.loadSubCategories();
            this.doFilters();
        }

        private void SubCategoriesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.doFilters();
        }

        private void doFilters()
        {
            // Layout is suspended while checkProduct runs on every row, and resumed afterwards.
            this.ProductsDataGridView.SuspendLayout();
            foreach (DataGridViewRow row in this.ProductsDataGridView.Rows)
            {
                this.checkProduct(row);
            }
            this.ProductsDataGridView.ResumeLayout();
        }

        private void SearchBtn_Click(object sender, EventArgs e)
        {
            this.doFilters();
        }

        private void ClearBtn_Click(object sender, EventArgs e)
        {
            // A chained assignment sets all three combos to index 0; each combo whose index
            // actually changes fires its own handler and filters again.
            this.StorageAreaComboBox.SelectedIndex = this.CategoryComboBox.SelectedIndex =
            this.SubCategoriesComboBox.SelectedIndex = 0;
            this.SearchTextBox.Clear();
            // The final pass applies the cleared search text, which has no change handler.
            this.doFilters();
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed before the base form.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ShowSummaryCbx starts checked, so the first load uses the summary layout;
        /// AllowUserToAddRows is false, so every row has its quantity set when it is built.
        /// </summary>
        private void InitializeComponent()
        {
            this.FilterGroupBox = new GroupBox();
            this.SearchBtn = new Button();
            this.SearchTextBox = new TextBox();
            this.CategoryLabel = new Label();
            this.SearchLabel = new Label();
            this.SubCategoriesComboBox = new ComboBox();
            this.ClearBtn = new Button();
            this.StorageAreaComboBox = new ComboBox();
            this.StorageAreaLabel = new Label();
            this.SubCategoryLabel = new Label();
            this.CategoryComboBox = new ComboBox();
            this.OrderBtn = new Button();
            this.ExportBtn = new Button();
            this.CloseBtn = new Button();
            this.ShowSummaryCbx = new CheckBox();
            this.ProductsDataGridView = new DataGridView();
            this.ExcludeZeroStockCbx = new CheckBox();
            this.hdrCategory = new DataGridViewTextBoxColumn();
            this.hdrProductCode = new DataGridViewTextBoxColumn();
            this.hdrProductDescription = new DataGridViewTextBoxColumn();
            this.hdrStorageAreas = new DataGridViewTextBoxColumn();
            this.hdrOnHand = new DataGridViewTextBoxColumn();
            this.hdrReOrderLevel = new DataGridViewTextBoxColumn();
            this.hdrOrderQty = new DataGridViewTextBoxColumn();
            this.hdrTransferBtn = new DataGridViewButtonColumn();
            this.FilterGroupBox.SuspendLayout();
            ((ISupportInitialize)this.ProductsDataGridView).BeginInit();
            this.SuspendLayout();
            // 
            // FilterGroupBox
            // 
            this.FilterGroupBox.Controls.Add(this.SearchBtn);
            this.FilterGroupBox.Controls.Add(this.SearchTextBox);
            this.FilterGroupBox.Controls.Add(this.CategoryLabel);
            this.FilterGroupBox.Controls.Add(this.SearchLabel);
            this.FilterGroupBox.Controls.Add(this.SubCategoriesComboBox);
            this.FilterGroupBox.Controls.Add(this.ClearBtn);
            this.FilterGroupBox.Controls.Add(this.StorageAreaComboBox);
            this.FilterGroupBox.Controls.Add(this.StorageAreaLabel);
            this.FilterGroupBox.Controls.Add(this.SubCategoryLabel);
            this.FilterGroupBox.Controls.Add(this.CategoryComboBox);
            this.FilterGroupBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.FilterGroupBox.Location = new Point(4, 445);
            this.FilterGroupBox.Name = "FilterGroupBox";
            this.FilterGroupBox.Size = new Size(451, 97);
            this.FilterGroupBox.TabIndex = 14;
            this.FilterGroupBox.TabStop = false;
            this.FilterGroupBox.Text = "Filter";
            // 
            // SearchBtn
            // 
            this.SearchBtn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.SearchBtn.Location = new Point(364, 40);
            this.SearchBtn.Name = "SearchBtn";
            this.SearchBtn.Size = new Size(80, 25);
            this.SearchBtn.TabIndex = 19;
            this.SearchBtn.Text = "Search";
            this.SearchBtn.UseVisualStyleBackColor = true;
            this.SearchBtn.Click += new EventHandler(this.SearchBtn_Click);
            // 
            // SearchTextBox
            // 
            this.SearchTextBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.SearchTextBox.Location = new Point(324, 17);
            this.SearchTextBox.Name = "SearchTextBox";
            this.SearchTextBox.Size = new Size(121, 20);
            this.SearchTextBox.TabIndex = 17;
            // 
            // CategoryLabel
            // 
            this.CategoryLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.CategoryLabel.Location = new Point(14, 41);
            this.CategoryLabel.Name = "CategoryLabel";
            this.CategoryLabel.Size = new Size(70, 23);
            this.CategoryLabel.TabIndex = 11;
            this.CategoryLabel.Text = "Category :";
            this.CategoryLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // SearchLabel
            // 
            this.SearchLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.SearchLabel.Location = new Point(216, 16);
            this.SearchLabel.Name = "SearchLabel";
            this.SearchLabel.Size = new Size(104, 18);
            this.SearchLabel.TabIndex = 18;
            this.SearchLabel.Text = "Search by Product :";
            this.SearchLabel.TextAlign = ContentAlignment.BottomLeft;
            // 
            // SubCategoriesComboBox
            // 
            this.SubCategoriesComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SubCategoriesComboBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.SubCategoriesComboBox.FormattingEnabled = true;
            this.SubCategoriesComboBox.Location = new Point(89, 68);
            this.SubCategoriesComboBox.Name = "SubCategoriesComboBox";
            this.SubCategoriesComboBox.Size = new Size(121, 21);
            this.SubCategoriesComboBox.TabIndex = 7;
            this.SubCategoriesComboBox.SelectedIndexChanged += new EventHandler(this.SubCategoriesComboBox_SelectedIndexChanged);
            // 
            // ClearBtn
            // 
            this.ClearBtn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ClearBtn.Location = new Point(364, 68);
            this.ClearBtn.Name = "ClearBtn";
            this.ClearBtn.Size = new Size(80, 25);
            this.ClearBtn.TabIndex = 16;
            this.ClearBtn.Text = "Clear";
            this.ClearBtn.UseVisualStyleBackColor = true;
            this.ClearBtn.Click += new EventHandler(this.ClearBtn_Click);
            // 
            // StorageAreaComboBox
            // 
            this.StorageAreaComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.StorageAreaComboBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.StorageAreaComboBox.FormattingEnabled = true;
            this.StorageAreaComboBox.Location = new Point(89, 19);
            this.StorageAreaComboBox.Name = "StorageAreaComboBox";
            this.StorageAreaComboBox.Size = new Size(121, 21);
            this.StorageAreaComboBox.TabIndex = 8;
            this.StorageAreaComboBox.SelectedIndexChanged += new EventHandler(this.StorageAreaComboBox_SelectedIndexChanged);
            // 
            // StorageAreaLabel
            // 
            this.StorageAreaLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.StorageAreaLabel.Location = new Point(3, 17);
            this.StorageAreaLabel.Name = "StorageAreaLabel";
            this.StorageAreaLabel.Size = new Size(81, 23);
            this.StorageAreaLabel.TabIndex = 10;
            this.StorageAreaLabel.Text = "Storage Area :";
            this.StorageAreaLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // SubCategoryLabel
            // 
            this.SubCategoryLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.SubCategoryLabel.Location = new Point(-1, 64);
            this.SubCategoryLabel.Name = "SubCategoryLabel";
            this.SubCategoryLabel.Size = new Size(85, 23);
            this.SubCategoryLabel.TabIndex = 12;
            this.SubCategoryLabel.Text = "Sub Category :";
            this.SubCategoryLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // CategoryComboBox
            // 
            this.CategoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CategoryComboBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.CategoryComboBox.FormattingEnabled = true;
            this.CategoryComboBox.Location = new Point(89, 43);
            this.CategoryComboBox.Name = "CategoryComboBox";
            this.CategoryComboBox.Size = new Size(121, 21);
            this.CategoryComboBox.TabIndex = 9;
            this.CategoryComboBox.SelectedIndexChanged += new EventHandler(this.CategoryComboBox_SelectedIndexChanged);
            // 
            // OrderBtn
            // 
            this.OrderBtn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.OrderBtn.Location = new Point(761, 517);
            this.OrderBtn.Name = "OrderBtn";
            this.OrderBtn.Size = new Size(80, 25);
            this.OrderBtn.TabIndex = 20;
            this.OrderBtn.Text = "Order";
            this.OrderBtn.UseVisualStyleBackColor = true;
            this.OrderBtn.Click += new EventHandler(this.OrderBtn_Click);
            // 
            // ExportBtn
            // 
            this.ExportBtn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ExportBtn.Location = new Point(847, 517);
            this.ExportBtn.Name = "ExportBtn";
            this.ExportBtn.Size = new Size(80, 25);
            this.ExportBtn.TabIndex = 21;
            this.ExportBtn.Text = "Export";
            this.ExportBtn.UseVisualStyleBackColor = true;
            this.ExportBtn.Click += new EventHandler(this.ExportBtn_Click);
            // 
            // CloseBtn
            // 
            this.CloseBtn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.CloseBtn.Location = new Point(933, 517);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new Size(80, 25);
            this.CloseBtn.TabIndex = 22;
            this.CloseBtn.Text = "Close";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new EventHandler(this.CloseBtn_Click);
            // 
            // ShowSummaryCbx
            // 
            this.ShowSummaryCbx.AutoSize = true;
            this.ShowSummaryCbx.Checked = true;
            this.ShowSummaryCbx.CheckState = CheckState.Checked;
            this.ShowSummaryCbx.Location = new Point(914, 445);
            this.ShowSummaryCbx.Name = "ShowSummaryCbx";
            this.ShowSummaryCbx.Size = new Size(99, 17);
            this.ShowSummaryCbx.TabIndex = 23;
            this.ShowSummaryCbx.Text = "Show Summary";
            this.ShowSummaryCbx.UseVisualStyleBackColor = true;
            this.ShowSummaryCbx.CheckedChanged += new EventHandler(this.ShowSummaryCbx_CheckedChanged);
            // 
            // ProductsDataGridView
            // 
            this.ProductsDataGridView.AllowUserToAddRows = false;
            this.ProductsDataGridView.AllowUserToDeleteRows = false;
            this.ProductsDataGridView.AllowUserToResizeRows = false;
            this.ProductsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ProductsDataGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.hdrCategory,
                this.hdrProductCode,
                this.hdrProductDescription,
                this.hdrStorageAreas,
                this.hdrOnHand,
                this.hdrReOrderLevel,
                this.hdrOrderQty,
                this.hdrTransferBtn});
            this.ProductsDataGridView.Location = new Point(4, 3);
            this.ProductsDataGridView.Name = "ProductsDataGridView";
            this.ProductsDataGridView.RowHeadersVisible = false;
            this.ProductsDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.ProductsDataGridView.Size = new Size(1009, 436);
            this.ProductsDataGridView.TabIndex = 24;
            this.ProductsDataGridView.CellContentClick += new DataGridViewCellEventHandler(this.ProductsDataGridView_CellContentClick);
            this.ProductsDataGridView.CellValidated += new DataGridViewCellEventHandler(this.ProductsDataGridView_CellValidated);
            this.ProductsDataGridView.DataError += new DataGridViewDataErrorEventHandler(this.ProductsDataGridView_DataError);
            // 
            // ExcludeZeroStockCbx
            // 
            this.ExcludeZeroStockCbx.AutoSize = true;
            this.ExcludeZeroStockCbx.Location = new Point(741, 445);
            this.ExcludeZeroStockCbx.Name = "ExcludeZeroStockCbx";
            this.ExcludeZeroStockCbx.Size = new Size(167, 17);
            this.ExcludeZeroStockCbx.TabIndex = 25;
            this.ExcludeZeroStockCbx.Text = "Exclude out of stock products";
            this.ExcludeZeroStockCbx.UseVisualStyleBackColor = true;
            this.ExcludeZeroStockCbx.CheckedChanged += new EventHandler(this.ExcludeZeroStockCbx_CheckedChanged);
            // 
            // hdrCategory
            // 
            this.hdrCategory.HeaderText = "Category";
            this.hdrCategory.Name = "hdrCategory";
            this.hdrCategory.ReadOnly = true;
            this.hdrCategory.Width = 120;
            // 
            // hdrProductCode
            // 
            this.hdrProductCode.HeaderText = "Product Code";
            this.hdrProductCode.Name = "hdrProductCode";
            this.hdrProductCode.ReadOnly = true;
            this.hdrProductCode.Width = 130;
            // 
            // hdrProductDescription
            // 
            this.hdrProductDescription.HeaderText = "Description";
            this.hdrProductDescription.Name = "hdrProductDescription";
            this.hdrProductDescription.ReadOnly = true;
            this.hdrProductDescription.Width = 140;
            // 
            // hdrStorageAreas
            // 
            this.hdrStorageAreas.HeaderText = "Storage Area(s)";
            this.hdrStorageAreas.Name = "hdrStorageAreas";
            this.hdrStorageAreas.ReadOnly = true;
            this.hdrStorageAreas.Width = 150;
            // 
            // hdrOnHand
            // 
            this.hdrOnHand.HeaderText = "On Hand";
            this.hdrOnHand.Name = "hdrOnHand";
            this.hdrOnHand.ReadOnly = true;
            this.hdrOnHand.Width = 120;
            // 
            // hdrReOrderLevel
            // 
            this.hdrReOrderLevel.HeaderText = "Re-Order Level";
            this.hdrReOrderLevel.Name = "hdrReOrderLevel";
            this.hdrReOrderLevel.ReadOnly = true;
            this.hdrReOrderLevel.Width = 120;
            // 
            // hdrOrderQty
            // 
            this.hdrOrderQty.HeaderText = "Order Qty";
            this.hdrOrderQty.Name = "hdrOrderQty";
            this.hdrOrderQty.Width = 120;
            // 
            // hdrTransferBtn
            // 
            this.hdrTransferBtn.HeaderText = "Transfer";
            this.hdrTransferBtn.Name = "hdrTransferBtn";
            this.hdrTransferBtn.ReadOnly = true;
            this.hdrTransferBtn.Text = "Transfer";
            this.hdrTransferBtn.ToolTipText = "Transfer";
            this.hdrTransferBtn.Width = 87;
            // 
            // StockPlanner
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1016, 545);
            this.Controls.Add(this.ExcludeZeroStockCbx);
            this.Controls.Add(this.ProductsDataGridView);
            this.Controls.Add(this.ShowSummaryCbx);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.ExportBtn);
            this.Controls.Add(this.OrderBtn);
            this.Controls.Add(this.FilterGroupBox);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(1024, 576);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(1024, 576);
            this.Name = "StockPlanner";
            this.ShowInTaskbar = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Stock Planner";
            this.FilterGroupBox.ResumeLayout(false);
            this.FilterGroupBox.PerformLayout();
            ((ISupportInitialize)this.ProductsDataGridView).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
