/*
 * Shows a grid of active products from RECIPIENT-type categories for a goods-receive entry. The
 * user filters the grid by category, sub-category or search text, then enters quantities, prices,
 * totals and discounts for each row, and the form returns the rows that received a positive
 * quantity. The constructor loads categories and then products with mIgnore set, so the grid's
 * CellValueChanged handler does not recalculate while rows are filled. After that, each user edit
 * reaches OrderDataGrid_CellValueChanged, which switches on the edited column and rewrites the
 * row's dependent cells. It holds mUpdate false during its own writes so they do not start another
 * recalculation. The Excl Vat tick, set per row or for all rows by the two bulk buttons, decides
 * which cell of each excl/incl pair is editable and recomputes the other through addTax.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using Enums = SdlBase.SemperWCF.Enums;

namespace WelroVex
{
    public partial class GoodsRecieveProductSelect : FormTemplate
    {
        /// <summary>
        /// Carries one chosen grid row out to the caller. Except ProdID and ExVatTick, every value
        /// is the cell value converted with ToString, so numbers arrive as text such as "46" or
        /// "0.00".
        /// </summary>
        public struct ProductDetails
        {
            /// <summary>
            /// Taken from the row's Tag, which loadProducts sets to the product ID.
            /// </summary>
            public int    ProdID;
            public string SupplierProduct;
            public string SupplierUOM;
            /// <summary>
            /// The quantity as typed in Units Received, e.g. "2.5" on a row whose measurement cell
            /// asks for litres.
            /// </summary>
            public string UnitsRecieved;
            /// <summary>
            /// Display text built by the hdrNumUnits recalculation, such as "750 ML", "3 Litres",
            /// "1.5 Grams" or "4 Units".
            /// </summary>
            public string TotalUnitsRecieved;
            public string UnitPriceTaxExcl;
            /// <summary>
            /// The "Last Unit Price (Excl.) = ..." text cached on the Unit Price cell; empty if
            /// that cell never had its tooltip filled.
            /// </summary>
            public string UnitPriceTaxExclToolTipText;
            public string UnitPriceTaxIncl;
            /// <summary>
            /// Tax share of the inclusive total; 0 on rows with Excl Vat ticked.
            /// </summary>
            public string TaxAmmount;
            /// <summary>
            /// On rows with Excl Vat ticked, TotalExcl and TotalIncl hold the same figure.
            /// </summary>
            public string TotalExcl;
            public string TotalIncl;
            /// <summary>
            /// The row's Excl Vat tick at the moment Continue was pressed.
            /// </summary>
            public bool ExVatTick;
            /// <summary>
            /// Quantity in the base unit held in hdrTotalUnits: millilitres, milligrams or plain
            /// units. For example, four 750 ml items give "3000".
            /// </summary>
            public string TotalUnits;
            public string Discount; //Tax Excl Discount
        }

        /// <summary>
        /// Tax percentage parsed once in the constructor, e.g. "15" gives 15.0. It is applied to
        /// every row whose Excl Vat tick is clear.
        /// </summary>
        private double         mTax;
        /// <summary>
        /// While true, OrderDataGrid_CellValueChanged returns at once. It is set around
        /// programmatic writes (loading rows, flipping Excl Vat, marking selection) so those writes
        /// do not trigger recalculation.
        /// </summary>
        private           bool            mIgnore;
        /// <summary>
        /// Filled by AddButton_Click; set to null by the Close button.
        /// </summary>
        private           List<ProductDetails> mSelectedProducts = new List<ProductDetails>();
        /// <summary>
        /// Last order number given to a row's hidden OrderSelected cell. It starts at -1, so the
        /// first row that receives a quantity gets 0.
        /// </summary>
        private           int             mSelectedSequesnce = -1;
        /// <summary>
        /// Each recalculation branch clears this while it rewrites cells of the same row, so the
        /// CellValueChanged events raised by those writes return early instead of recursing. It is
        /// restored afterwards, including in the catch.
        /// </summary>
        private           bool            mUpdate;
        
        /// <summary>
        /// Read by the caller after the form closes. It is null after Close, holds the chosen rows
        /// after a successful Continue, and otherwise holds the list as it stands, which is empty
        /// unless Continue got past its check.
        /// </summary>
        public List<ProductDetails> SelectedProducts{
            get { return mSelectedProducts; }
        }


        public GoodsRecieveProductSelect(string pTax)
        {
            InitializeComponent();

            MaximizeBox = false;
            // Keeps CellValueChanged quiet while categories and products are loaded; cleared at
            // the end of the constructor.
            mIgnore = true;
            mUpdate = true;
            mTax = Convert.ToDouble(pTax);

            // Categories come first. Selecting "< All >" inside loadCategories raises
            // CategoryComboBox_SelectedIndexChanged, which filters a grid that is still empty; the
            // product rows are added only afterwards.
            loadCategories();
            loadProducts();

            // The initial editing mode suits a row whose Excl Vat is clear: the user types the
            // tax-inclusive total and the exclusive total is derived. exclVatChanged swaps these
            // per cell.
            ProductsDataGridView.Columns["hdrTotal"].ReadOnly = false;
            ProductsDataGridView.Columns["hdrTotalExcl"].ReadOnly = true;

            // When the grid is editable, the inclusive total is shown white as an editable cell. A
            // read-only grid instead greys and locks the quantity column and both discount
            // columns.
            if (!ProductsDataGridView.ReadOnly)
                ProductsDataGridView.Columns["hdrTotal"].DefaultCellStyle.BackColor = System.Drawing.Color.White;
            else {
                ProductsDataGridView.Columns["hdrNumUnits"].DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
                ProductsDataGridView.Columns["hdrLineItemDiscountIncl"].ReadOnly = true;
                ProductsDataGridView.Columns["hdrLineItemDiscountIncl"].DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
                ProductsDataGridView.Columns["hdrLineItemDiscountExcl"].ReadOnly = true;
                ProductsDataGridView.Columns["hdrLineItemDiscountExcl"].DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
            }

            ProductsDataGridView.Columns["hdrTotalExcl"].DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
            ProductsDataGridView.Columns["hdrTotalExcl"].ReadOnly = true;
            ProductsDataGridView.Columns["hdrTotalExcl"].DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;

            // Tax% stays hidden; the percentage is kept in the cell only as an input to the tax
            // calculations.
            ProductsDataGridView.Columns["hdrTaxPerc"].Visible = false;

            // Numbering of selected rows restarts for this form instance.
            mSelectedSequesnce = -1;
            
            // Select makes the search box the active control, so typing filters the list as soon
            // as the form appears.
            SearchTextBox.Focus();
            SearchTextBox.Select();
            mIgnore = false;


        }

        /// <summary>
        /// Rebuilds the grid from the product cache with one row per product that passes the
        /// filters below, then sorts by product name. mIgnore stays true throughout because
        /// Rows.Add and every cell assignment raise CellValueChanged.
        /// </summary>
        public void loadProducts(){
            mIgnore = true;

            ProductsDataGridView.Rows.Clear();

            SdhProductType tmpPType;
            // When this permission check passes, only products that can be purchased and are
            // neither small products nor recipes are listed.
            bool lOnlyServices = SdlDB.DBServer.MayExecuteApp(2048);
            foreach (SdhProduct lProd in SdlCache.Products)
            {
                if (!lProd.IsActive)
                    continue;

                if (lOnlyServices)
                {
                    if (!(lProd.CanBePurchased && !lProd.IsSmallProduct && !lProd.IsRecipe))
                        continue;
                }

                // Products whose type ID is below 1000, and products whose type is not RECIPIENT,
                // are left out. loadCategories applies the same two tests, so the category list
                // and the rows agree.
                if (lProd.ProductTypeID < 1000)
                    continue;
                tmpPType = SdlCache.GetProductType(lProd.ProductTypeID);
                if (tmpPType.ProductTypeType != Enums.ProductTypeTypes.RECIPIENT)
                    continue;

                // Each new row is appended last, so Rows.Count - 1 addresses it in the assignments
                // that follow.
                ProductsDataGridView.Rows.Add();

                // The Tag carries the product ID for later lookups: tax IDs, the tooltip price and
                // the ProdID returned by Continue.
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Tag = lProd.ProductID;

                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["Selected"].Value = false;
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrProduct"].Value = lProd.Name;
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrDescription"].Value = lProd.Description;
                // This chained assignment sets Units Received, Measurement and Total Units
                // Received to 0; the switch below overwrites Measurement.
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrNumUnits"].Value =
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value =
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrTotNumUnits"].Value = 0;
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrUnitPrice"].Value =
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrUnitPriceIncl"].Value = 0m;

                // Every row starts at the form-wide tax percentage.
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrTaxPerc"].Value = mTax;

                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrTaxAmount"].Value =
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrTotalExcl"].Value =
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrTotal"].Value =
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrTotalUnits"].Value =
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrLineItemDiscountIncl"].Value =
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrLineItemDiscountExcl"].Value = 0m;
                // Integer 0 rather than false. Convert.ToBoolean(0) reads as unticked, which is
                // how CellContentClick and the recalculations interpret it.
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrExclVat"].Value = 0;
                
                // Products with no measurement type get an int-typed quantity cell. A fractional
                // entry such as "1.5" then fails to parse and goes to OrderDataGrid_DataError_1
                // instead of the value-changed handler.
                if (SdlCache.GetProduct(lProd.ProductID).MeasurementTypeID == 0)
                    ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrNumUnits"].ValueType = typeof(int);

                // hdrMeasurementType holds the base unit ("Units", "ml" or "mg") that the
                // hdrNumUnits recalculation checks for; hdrMeasurement holds the text shown to the
                // user.
                switch (SdlCache.GetProductMeasurementType(lProd.ProductID))
                {
                    case Enums.MeasurementTypes.NONE:
                    default:
                        ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurementType"].Value = "Units";
                        ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value = "Units";
                        break;
                    case Enums.MeasurementTypes.VOLUME:
                        ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurementType"].Value = "ml";
                        ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value = SdlCache.GetProductMeasurementString(SdlCache.GetProduct(lProd.ProductID));
                        // With no size on record, the quantity is taken in litres. The hdrNumUnits
                        // branch looks this hint text up as a volume, and if that lookup throws or
                        // gives a negative amount, it counts 1000 ml per entered unit.
                        if (ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value.ToString() == "Unspecified")
                        {
                            ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value = "Enter in Litre";
                            ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrNumUnits"].ReadOnly = false;
                        }
                        break;
                    case Enums.MeasurementTypes.WEIGHT:
                        ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurementType"].Value = "mg";
                        ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value = SdlCache.GetProductMeasurementString(SdlCache.GetProduct(lProd.ProductID));
                        // Same as the volume case but in kilograms: the fallback in the
                        // hdrNumUnits branch is 1,000,000 mg per entered unit.
                        if (ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value.ToString() == "Unspecified")
                        {
                            ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrMeasurement"].Value = "Enter in KG";
                            ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells["hdrNumUnits"].ReadOnly = false;
                        }
                        break;
                }
                
            }

            // Column 1 is Product, so rows appear in alphabetical order by name.
            ProductsDataGridView.Sort(ProductsDataGridView.Columns[1], ListSortDirection.Ascending);

            mIgnore = false;
        }

        /// <summary>
        /// Fills the category filter with "&lt; All &gt;" (ID -1), then active RECIPIENT product
        /// types with ID 1000 or above sorted by name, then calls loadSubCategories.
        /// </summary>
        void loadCategories()
        {
            List<SdlCache.ComboStruct> items = new List<SdlCache.ComboStruct>();
            SdlCache.ComboStruct item = new SdlCache.ComboStruct();

            CategoryComboBox.BeginUpdate();
            CategoryComboBox.Items.Clear();

            item = new SdlCache.ComboStruct();
            item.mDesc = "< All >";
            item.mID = -1;
            CategoryComboBox.Items.Add(item);
            // Selecting this item raises SelectedIndexChanged; BeginUpdate holds back repainting
            // but not the event.
            CategoryComboBox.SelectedItem = item;

            foreach (SdhProductType cat in SdlCache.ProductTypes)
            {
                if (!cat.IsActive || cat.ProductTypeType != Enums.ProductTypeTypes.RECIPIENT || cat.ProductTypeID < 1000)
                    continue;

                item = new SdlCache.ComboStruct();
                item.mDesc = cat.Name;
                item.mID = cat.ProductTypeID;
                items.Add(item);
            }

            // The list is sorted before its items are added, so "< All >" stays first however its
            // text compares with the category names.
            items.Sort(delegate(SdlCache.ComboStruct x, SdlCache.ComboStruct y) {
                    return x.mDesc.CompareTo(y.mDesc);
                });

            foreach (SdlCache.ComboStruct comboInfo in items)
            {
                CategoryComboBox.Items.Add(comboInfo);
            }

            CategoryComboBox.EndUpdate();

            loadSubCategories();
        }

        /// <summary>
        /// Raised when the grid cannot parse what was typed, for example "abc", or "1.5" in an
        /// int-typed quantity cell. It warns the user and puts "0" in the editor, with mIgnore held
        /// so any value-changed event raised meanwhile is ignored.
        /// </summary>
        private void OrderDataGrid_DataError_1(object sender, DataGridViewDataErrorEventArgs e)
        {
            mIgnore = true;
            MessageBox.Show(this, "Please enter only numbers!", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
            ProductsDataGridView.EditingControl.Text = "0";
            mIgnore = false;
        }

        /// <summary>
        /// Central recalculation. After the null and number checks, it switches on the edited
        /// column and rewrites the dependent cells of that row. It returns at once for header rows,
        /// while mUpdate is false (a branch is writing) and while mIgnore is true (bulk writes).
        /// </summary>
        private void OrderDataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !mUpdate || mIgnore) return;

            double lDouble = 0;

            // Tax-inclusive total: a cleared cell resets the total, the tax and the exclusive
            // total to 0, and text that is not a number warns and does the same. mUpdate is
            // dropped so these writes do not come back here.
            if (e.RowIndex > -1 && ProductsDataGridView.Columns[e.ColumnIndex].Name == "hdrTotal")
            {
                if (ProductsDataGridView.CurrentRow != null)
                {
                    if (ProductsDataGridView.CurrentRow.Cells["hdrTotal"].Value == DBNull.Value ||
                        ProductsDataGridView.CurrentRow.Cells["hdrTotal"].Value == null)
                    {
                        mUpdate = false;
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value = 0;
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = 0;
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = 0;
                        mUpdate = true;
                        return;
                    }

                    bool result = double.TryParse(ProductsDataGridView.CurrentRow.Cells["hdrTotal"].Value.ToString(), out lDouble);
                    if (!result)
                    {
                        MessageBox.Show(this, "Please enter only numbers!", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mUpdate = false;
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value = 0;
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = 0;
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = 0;
                        mUpdate = true;
                        return;
                    }
                }
            }

            lDouble = 0;
            // The same check for the exclusive total; a reset zeroes only it and the inclusive
            // total.
            if (e.RowIndex > -1 && ProductsDataGridView.Columns[e.ColumnIndex].Name == "hdrTotalExcl")
            {
                if (ProductsDataGridView.CurrentRow != null)
                {
                    if (ProductsDataGridView.CurrentRow.Cells["hdrTotalExcl"].Value == DBNull.Value ||
                        ProductsDataGridView.CurrentRow.Cells["hdrTotalExcl"].Value == null)
                    {
                        mUpdate = false;
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = 0;
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value = 0;
                        mUpdate = true;
                        return;
                    }

                    bool result = double.TryParse(ProductsDataGridView.CurrentRow.Cells["hdrTotalExcl"].Value.ToString(), out lDouble);
                    if (!result)
                    {
                        MessageBox.Show(this, "Please enter only numbers!", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mUpdate = false;
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = 0;
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value = 0;
                        mUpdate = true;
                        return;
                    }
                }
            }

            lDouble = 0;
            // The same check for Units Received. An empty or non-numeric quantity is set back to 0
            // and nothing else is recalculated.
            if (e.RowIndex > -1 && ProductsDataGridView.Columns[e.ColumnIndex].Name == "hdrNumUnits")
            {
                if (ProductsDataGridView.CurrentRow != null)
                {
                    if (ProductsDataGridView.CurrentRow.Cells["hdrNumUnits"].Value == DBNull.Value ||
                        ProductsDataGridView.CurrentRow.Cells["hdrNumUnits"].Value == null)
                    {
                        mUpdate = false;
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value = 0;
                        mUpdate = true;
                        return;
                    }

                    bool result = double.TryParse(ProductsDataGridView.CurrentRow.Cells["hdrNumUnits"].Value.ToString(), out lDouble);
                    if (!result)
                    {
                        MessageBox.Show(this, "Please enter only numbers!", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mUpdate = false;
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value = 0;
                        mUpdate = true;
                        return;
                    }
                }
            }

            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // Every still-empty quantity or money cell of the row is set to zero, so the
            // conversions below get a number rather than null or DBNull.
            if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value == null ||
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value == DBNull.Value)
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value = 0;

            if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value == null ||
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value == DBNull.Value)
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value = 0.00;

            if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value == null ||
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value == DBNull.Value)
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value = 0.00;

            if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value == null ||
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value == DBNull.Value)
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = 0.00;

            if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value == null ||
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value == DBNull.Value)
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = 0.00;

            if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value == null ||
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value == DBNull.Value)
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value = 0.00;

            if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value == null ||
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value == DBNull.Value)
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = 0.00;

            if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value == null ||
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value == DBNull.Value)
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value = 0.00;

            if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value == null ||
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value == DBNull.Value)
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value = 0.00;
            // Any exception in a branch is swallowed; the catch sets mUpdate back to true so later
            // edits still recalculate.
            try
            {
                switch (ProductsDataGridView.Columns[e.ColumnIndex].Name)
                {
                    // Takes the first tax ID of the product's type and stores its percentage. The
                    // tax amount is the tax share of units × unit price treated as tax-inclusive:
                    // 2 × 100 at 15% gives 200 × 15 / 115 ≈ 26.09. Nothing changes when the type
                    // has no tax IDs.
                    case "hdrProduct":
                        SdlBase.SemperWCF.SdhProduct lProduct = SdlCache.GetProduct((int)ProductsDataGridView.Rows[e.RowIndex].Tag);
                        if (lProduct != null)
                        {
                            List<int> lListOfTaxes = SdlDB.DBServer.GetTaxIDs(lProduct.ProductTypeID);
                            if (lListOfTaxes != null && lListOfTaxes.Count > 0)
                            {
                                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value =
                                    SdlCache.GetTaxInfo(lListOfTaxes[0]).mPercentage.ToString();

                                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = ((Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value) *
                                                                                                    Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value) *
                                                                                                    SdlCache.GetTaxInfo(lListOfTaxes[0]).mPercentage) /
                                                                                                    (100 + SdlCache.GetTaxInfo(lListOfTaxes[0]).mPercentage)).ToString();
                            }
                        }

                        break;
                    // Converts the chosen size to a base amount: volume in ml × units, or weight
                    // in mg × units. For example, 750 ml × 4 puts 3000 in Total Units; "< None >"
                    // gives 0.
                    case "hdrMeasurement":
                        //*** Get the amount in ML
                        if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrMeasurementType"].Value.ToString() == "ml")
                        {
                            if(ProductsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "< None >"){
                                int lML = SdlCache.GetProductVolume(SdlCache.GetProductVolumeID(ProductsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())).AmountInML;
                                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = lML * Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value);
                            }
                            else
                                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = 0;
                        }
                        else if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrMeasurementType"].Value.ToString() == "mg")
                        {
                            if (ProductsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "< None >")
                            {
                                int liMG = SdlCache.GetProductWeight(SdlCache.GetProductWeightID(ProductsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())).AmountInMG;
                                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = liMG * Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value);
                            }
                            else
                                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = 0;
                        }

                        break;
                    // Quantity edit, the main path. It derives the base-unit total and its display
                    // text, then the line totals, then marks the row selected. liUnits stays 0
                    // when the text does not parse as a double.
                    case "hdrNumUnits":
                        mUpdate = false;
                        double liUnits = 0d;
                        double.TryParse(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value.ToString(), out liUnits);

                        // Volume rows use the ml per item from the chosen size, or 1000 when the
                        // lookup throws or gives a negative, so "Enter in Litre" rows count each
                        // entered unit as one litre. With "< None >", Total Units keeps its
                        // previous value.
                        if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrMeasurementType"].Value.ToString().ToUpper().Contains("ML"))
                        {
                            //mL
                            if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrMeasurement"].Value.ToString() != "< None >")
                            {
                                int lML = 0;
                                try
                                {
                                    lML = SdlCache.GetProductVolume(SdlCache.GetProductVolumeID(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrMeasurement"].Value.ToString())).AmountInML;
                                }
                                catch
                                { lML = -1; }

                                if (lML < 0)
                                    lML = 1000;

                                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = lML * liUnits;
                            }
                            // The display switches to litres from 1000 ml: 600 shows "600 ML",
                            // 3000 shows "3 Litres" and 1500 shows "1.5 Litre", because only 2 or
                            // more takes the plural.
                            if (Convert.ToDecimal(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value) < 1000)
                                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotNumUnits"].Value =
                                        Convert.ToDecimal(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value).ToString() + " ML";
                            else
                            {
                                decimal liLitres = Convert.ToDecimal(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value) / 1000;
                                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotNumUnits"].Value = liLitres >= 2
                                    ? liLitres.ToString() + " Litres"
                                    : liLitres.ToString() + " Litre";
                            }
                        }
                        else if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrMeasurementType"].Value.ToString().ToUpper().Contains("MG"))
                        {
                            //mg
                            if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrMeasurement"].Value.ToString() != "< None >")
                            {
                                // Weight rows use the mg per item from the chosen size, or
                                // 1,000,000 (one kilogram) when the lookup throws or gives a
                                // negative, to match "Enter in KG".
                                int lWeight = 0;
                                try
                                {
                                    lWeight = SdlCache.GetProductWeight(SdlCache.GetProductWeightID(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrMeasurement"].Value.ToString())).AmountInMG;
                                }
                                catch
                                { lWeight = -1; }

                                if (lWeight < 0)
                                    lWeight = 1000 * 1000;

                                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = lWeight * liUnits;
                            }

                            // Below 1,000,000 mg the text is in grams, otherwise in kilograms:
                            // 1500 mg shows "1.5 Grams" and 2,500,000 mg shows "2.5 KG".
                            if (Convert.ToDecimal(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value) < 1000 * 1000)
                                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotNumUnits"].Value =
                                    (Convert.ToDecimal(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value) / 1000).ToString() + " Grams";
                            else
                                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotNumUnits"].Value =
                                    (Convert.ToDecimal(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value) / (1000 * 1000)).ToString() + " KG";
                        }
                        else
                        {
                            // For plain units, the base total is the entered count, shown as e.g.
                            // "4 Units".
                            ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value = liUnits;
                            ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotNumUnits"].Value =
                                Convert.ToDecimal(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalUnits"].Value).ToString() + " Units";
                        }

                        // Line totals come from the exclusive unit price. 4 × 10.00 gives 40
                        // exclusive. With Excl Vat clear and 15% tax, the inclusive total is 46
                        // and the tax 6; with the tick set, both totals are 40 and the tax is 0.
                        double liPrice = 0d;
                        double.TryParse(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value.ToString(), out liPrice);
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = (liUnits * liPrice).ToString();
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value = addTax(Convert.ToBoolean(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrExclVat"].Value) ? 0 : mTax, Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value)).ToString();
                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = (Convert.ToBoolean(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrExclVat"].Value)
                                                                                         ? 0
                                                                                         : Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value) - Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value)).ToString();

                        // A positive quantity selects the row. OrderSelected is set only the first
                        // time, so Continue returns rows in the order they first got a quantity,
                        // even if a quantity is later set to 0 and back.
                        if (liUnits > 0)
                        {
                            mIgnore = true;
                            // Pulls any negative counter back to -1 so the increment below starts
                            // at 0.
                            if (mSelectedSequesnce < 0)
                                mSelectedSequesnce = -1;

                            if (ProductsDataGridView.Rows[e.RowIndex].Cells["OrderSelected"].Value == null)
                                ProductsDataGridView.Rows[e.RowIndex].Cells["OrderSelected"].Value = ++mSelectedSequesnce;
                            ProductsDataGridView.Rows[e.RowIndex].Cells["Selected"].Value = true;

                            // Fills the Unit Price tooltip with the last unit price when the row
                            // is selected.
                            setUnitToolTipText(ProductsDataGridView.Rows[e.RowIndex]);

                            mIgnore = false;
                        }
                        else
                        {
                            // A zero or negative quantity deselects the row but keeps its
                            // OrderSelected number.
                            mIgnore = true;
                            ProductsDataGridView.Rows[e.RowIndex].Cells["Selected"].Value = false;
                            mIgnore = false;
                        }

                        mUpdate = true;
                        break;
                    // Inclusive total edit: splits the total into tax and exclusive parts at the
                    // form's rate, then derives both unit prices. At 15% with 5 units, 115 gives
                    // tax 15, exclusive 100, unit price 20 and inclusive unit price 23. With no
                    // quantity, the total goes back to 0 and the user is asked to enter units
                    // first.
                    case "hdrTotal":
                        {
                            mUpdate = false;
                            if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value != null)
                            {
                                if (Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value) > 0)
                                {
                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = mTax;

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value =
                                        ((Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value) *
                                         Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value)) /
                                        (100 + Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value))).ToString();

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value =
                                        (Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value) -
                                        Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value)).ToString();

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value =
                                        (Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value) /
                                        Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value)).ToString();

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value =
                                        addTax(Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value),
                                               Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value)).ToString();

                                    // Rewrites the typed text as a parsed number, so "115.0" is
                                    // stored as "115".
                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value =
                                        Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value).ToString();
                                }
                                else
                                {
                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value = 0;
                                    MessageBox.Show(this, "Please enter the number of units first !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                            }
                            mUpdate = true;
                            break;
                        }

                    // Exclusive total edit, used on rows with Excl Vat ticked. The line is treated
                    // as untaxed: the inclusive total equals the exclusive one, tax and Tax%
                    // become 0, and both unit prices are total ÷ units. For example, 90 over 3
                    // units gives 30 and 30.
                    case "hdrTotalExcl":
                        {
                            mUpdate = false;

                            if (ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value != null)
                            {
                                if (Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value) > 0)
                                {
                                    // The cast requires the cell to hold text, as it does after
                                    // typing; a value of another type throws and ends in the outer
                                    // catch.
                                    if (((string)ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value).Contains("."))
                                        ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = (Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value) * 1.0).ToString();

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value =
                                        Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value).ToString();

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = 0;

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = 0;

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value =
                                        (Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value) /
                                        Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value)).ToString();

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value =
                                        addTax(Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value),
                                               Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value)).ToString();

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value =
                                        Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value).ToString();
                                }
                                else
                                {
                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = 0;
                                    MessageBox.Show(this, "Please enter the number of units first !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }

                            mUpdate = true;
                            break;
                        }
                    // Inclusive unit price edit: the line total is price × units, split at the
                    // form's rate. For example, 23 × 5 = 115 at 15% gives tax 15, exclusive 100
                    // and exclusive unit price 20.
                    case "hdrUnitPriceIncl":
                        {
                            mUpdate = false;
                            if ((ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value != null) &&
                                !(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value == DBNull.Value))
                            {
                                double lUnits = Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value);
                                if (lUnits > 0)
                                {
                                    double lUnitPriceTaxIncl = Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value);
                                    double lPriceTaxIncl = lUnitPriceTaxIncl * lUnits;

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value = lPriceTaxIncl.ToString();

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = mTax;

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value =
                                        ((lPriceTaxIncl * Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value)) /
                                        (100 + Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value))).ToString();

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value =
                                        (lPriceTaxIncl - Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value)).ToString();

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value =
                                        (Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value) /
                                        Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value)).ToString();
                                }
                                else
                                {
                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value = 0.00;
                                    MessageBox.Show(this, "Please enter the number of units first !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            mUpdate = true;
                            break;
                        }
                    // Exclusive unit price edit, used on rows with Excl Vat ticked. Both totals
                    // become price × units, Tax% and tax become 0, and the inclusive unit price
                    // equals the exclusive one; 12.50 × 4 gives 50 for both totals.
                    case "hdrUnitPrice":
                        {
                            mUpdate = false;
                            if ((ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value != null) &&
                                !(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value == DBNull.Value))
                            {
                                double lUnits = Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrNumUnits"].Value.ToString());

                                if (lUnits > 0)
                                {
                                    double lUnitPrice = Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value.ToString());
                                    double lPrice = lUnitPrice * lUnits;

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value = lPrice.ToString();

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value = Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value).ToString();

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = 0;

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = 0;

                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value =
                                        addTax(Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value),
                                               Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value)).ToString();
                                }
                                else
                                {
                                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value = 0.00;
                                    MessageBox.Show(this, "Please enter the number of units first !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            mUpdate = true;
                            break;
                        }
                    // Inclusive discount edit: the exclusive discount is derived with the row's
                    // current Tax%, so 11.50 at 15% gives 10. A row with Tax% 0 gets the same
                    // amount in both cells.
                    case "hdrLineItemDiscountIncl":
                        mUpdate = false;
                        if ((ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value != null) &&
                                !(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value == DBNull.Value)
                            )
                        {
                            double liDiscountIncl = Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value.ToString());
                            double liTax = Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value.ToString());
                            ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value = liDiscountIncl.ToString();
                            ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value = removeTax(liTax, liDiscountIncl).ToString();
                        }
                        mUpdate = true;
                        break;
                    // Exclusive discount edit: the inclusive discount is the exclusive one plus
                    // the row's Tax%, so 10 at 15% gives 11.50. No branch in this handler feeds
                    // the discounts into the line totals.
                    case "hdrLineItemDiscountExcl":
                        mUpdate = false;
                        if ((ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value != null) &&
                                !(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value == DBNull.Value)
                            )
                        {
                            double liDiscountExcl = Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value.ToString());
                            double liTax = Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value.ToString());
                            ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value = liDiscountExcl.ToString();
                            ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value = addTax(liTax, liDiscountExcl).ToString();
                        }
                        mUpdate = true;
                        break;
                    default:
                        break;
                }
            }
            catch { mUpdate = true; }

        }

        /// <summary>
        /// Applies a new Excl Vat state to one row, but only when the event points at that column.
        /// mIgnore is set for the whole update, so every write here skips CellValueChanged and the
        /// values are computed directly.
        /// </summary>
        private void exclVatChanged(bool pCellValue, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            if (ProductsDataGridView.Columns[e.ColumnIndex].Name == "hdrExclVat")
            {
                mIgnore = true;
                ProductsDataGridView.Rows[e.RowIndex].Cells["hdrExclVat"].Value = pCellValue;
                // Tax applies: the inclusive total, inclusive unit price and inclusive discount
                // become the editable cells. Each is recomputed from its exclusive counterpart at
                // the form's rate, so 100 exclusive at 15% gives 115 and tax 15.
                if (pCellValue != true)
                {
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Style.BackColor = System.Drawing.Color.White;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Style.BackColor = System.Drawing.Color.Gainsboro;

                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].ReadOnly = false;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].ReadOnly = true;

                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = mTax;
                    double liExcl = Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value);
                    double liIncl = addTax(mTax, liExcl);

                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value = liIncl.ToString();

                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = (liIncl - liExcl).ToString();

                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Style.BackColor = System.Drawing.Color.Gainsboro;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Style.BackColor = System.Drawing.Color.White;

                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].ReadOnly = true;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].ReadOnly = false;

                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value =
                        addTax(Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value),
                               Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value)).ToString();

                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Style.BackColor = System.Drawing.Color.Gainsboro;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].ReadOnly = true;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Style.BackColor = System.Drawing.Color.White;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].ReadOnly = false;
                    // Uses mTax directly rather than the Tax% cell; both hold the same rate after
                    // the assignment above.
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value = addTax(mTax, Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value)).ToString();
                }
                else
                {
                    // Tax excluded: this unlocks the whole exclusive-total column, not only this
                    // row.
                    ProductsDataGridView.Columns["hdrTotalExcl"].ReadOnly = false;

                    // Exclusive cells become editable and inclusive cells read-only. Both totals
                    // then equal the exclusive amount, tax and Tax% become 0, and the inclusive
                    // unit price and discount copy the exclusive values.
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Style.BackColor = System.Drawing.Color.Gainsboro;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Style.BackColor = System.Drawing.Color.White;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].ReadOnly = true;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].ReadOnly = false;
                    // Copies the exclusive total to the inclusive cell and back, which also stores
                    // both as parsed-number text.
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value =
                        Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value).ToString();
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotalExcl"].Value =
                        Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTotal"].Value).ToString();
                    // Stored here as the text "0.00", while the recalculation branches store 0;
                    // CellFormatting shows both as 0.00.
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxAmount"].Value = "0.00";


                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrTaxPerc"].Value = 0;

                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Style.BackColor = System.Drawing.Color.White;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Style.BackColor = System.Drawing.Color.Gainsboro;

                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].ReadOnly = false;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].ReadOnly = true;

                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPriceIncl"].Value = Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrUnitPrice"].Value).ToString();


                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Style.BackColor = System.Drawing.Color.White;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].ReadOnly = false;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Style.BackColor = System.Drawing.Color.Gainsboro;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].ReadOnly = true;
                    ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountIncl"].Value = Convert.ToDouble(ProductsDataGridView.Rows[e.RowIndex].Cells["hdrLineItemDiscountExcl"].Value).ToString();
                }

                mIgnore = false;
            }
        }

        /// <summary>
        /// Handles clicks on the Excl Vat check box. The stored value is still the old one here, so
        /// the new state is its negation; a null or empty value gives false. The 0 loaded by
        /// loadProducts reads as false, so the first click yields true.
        /// </summary>
        private void OrderDataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignore clicks on the headers.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            if (ProductsDataGridView.CurrentCell.OwningColumn.Name == "hdrExclVat")
            {
                DataGridView dgv = (DataGridView)sender;
                DataGridViewCell buttonCell = dgv[e.ColumnIndex, e.RowIndex];

                bool cellValue = false;
                if (buttonCell.Value != null && !string.IsNullOrEmpty(buttonCell.Value.ToString()))
                    cellValue = !Convert.ToBoolean(buttonCell.Value);
                exclVatChanged(cellValue, e);
            }
        }

        /// <summary>
        /// Accepts every value. Non-numeric input is handled by DataError and by the checks in
        /// CellValueChanged.
        /// </summary>
        private void OrderDataGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

        }

        /// <summary>
        /// Clicking a Unit Price cell loads its tooltip on demand, so the last price is fetched
        /// only for rows the user clicks or selects.
        /// </summary>
        private void OrderDataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            if (e.ColumnIndex == hdrUnitPrice.Index)
            {
                setUnitToolTipText(ProductsDataGridView.Rows[e.RowIndex]);
            }
        }

        /// <summary>
        /// Typing filters by name or description. Clearing the box runs checkProduct on every row,
        /// but only when both filter combos have a selection.
        /// </summary>
        private void SearchTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Whitespace-only text also takes this branch; after trimming it matches every row.
            if (SearchTextBox.Text.Length > 0)
            {
                searchProduct(SearchTextBox.Text.Trim());
            }
            else
            {
                if (SubCatComboBox.SelectedItem == null || CategoryComboBox.SelectedItem == null)
                    return;

                ProductsDataGridView.SuspendLayout();

                foreach (DataGridViewRow dataGridViewRow in ProductsDataGridView.Rows)
                    checkProduct(dataGridViewRow);

                ProductsDataGridView.ResumeLayout();
            }
        }

        /// <summary>
        /// loadSubCategories runs before filterByCategory, so the filter reads the sub-category
        /// selection it leaves behind.
        /// </summary>
        private void CategoryComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadSubCategories();
            filterByCategory();
        }

        private void SubCatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            filterByCategory();
        }

        /// <summary>
        /// Case-insensitive substring match on name or description, so "jam" finds "Strawberry
        /// Jam". Matching rows go to checkProduct, which makes the final decision; rows that do not
        /// match are hidden.
        /// </summary>
        void searchProduct(string pSearchStr)
        {
            if (SubCatComboBox.SelectedItem == null || CategoryComboBox.SelectedItem == null)
                return;

            ProductsDataGridView.SuspendLayout();

            pSearchStr = pSearchStr.Trim().ToUpper();

            string lProductName = string.Empty;
            string lProductDescription = string.Empty;

            foreach (DataGridViewRow dataGridViewRow in ProductsDataGridView.Rows)
            {
                lProductName = dataGridViewRow.Cells["hdrProduct"].Value.ToString().ToUpper();
                lProductDescription = dataGridViewRow.Cells["hdrDescription"].Value.ToString().ToUpper();

                if (lProductName.Contains(pSearchStr) || lProductDescription.Contains(pSearchStr))
                    checkProduct(dataGridViewRow);
                else
                    dataGridViewRow.Visible = false;
            }

            ProductsDataGridView.ResumeLayout();
        }

        /// <summary>
        /// Clears the search text, then runs checkProduct on every row. If the box held text,
        /// clearing it raises TextChanged, whose empty branch has already walked all rows once.
        /// </summary>
        void filterByCategory()
        {
            if (SubCatComboBox.SelectedItem == null || CategoryComboBox.SelectedItem == null)
                return;

            SearchTextBox.Text = string.Empty;

            ProductsDataGridView.SuspendLayout();

            foreach (DataGridViewRow dataGridViewRow in ProductsDataGridView.Rows)
            {
                checkProduct(dataGridViewRow);
            }

            ProductsDataGridView.ResumeLayout();
        }

        /// <summary>
        /// Despite the caption, this ticks Excl Vat on every row, hidden rows included, by calling
        /// exclVatChanged(true) for each; Invalidate then repaints the grid.
        /// </summary>
        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            mIgnore = true;
            foreach (DataGridViewRow dataGridViewRow in ProductsDataGridView.Rows)
            {
                // The event args point at the Excl Vat column so the column test in exclVatChanged
                // passes.
                exclVatChanged(true, new DataGridViewCellEventArgs(hdrExclVat.Index, dataGridViewRow.Index));
            }
            mIgnore = false;
            ProductsDataGridView.Invalidate();
        }

        /// <summary>
        /// Clears Excl Vat on every row, hidden rows included, which recomputes each row's
        /// inclusive values at the form's rate.
        /// </summary>
        private void DeselectButton_Click(object sender, EventArgs e)
        {
            mIgnore = true;
            foreach (DataGridViewRow dataGridViewRow in ProductsDataGridView.Rows)
            {
                exclVatChanged(false, new DataGridViewCellEventArgs(hdrExclVat.Index, dataGridViewRow.Index));
            }
            mIgnore = false;
        }

        /// <summary>
        /// Collects every row whose hidden Selected flag is set into SelectedProducts, in
        /// OrderSelected order, and closes. With none selected it warns and stays open. The list is
        /// cleared first, so pressing Continue again after a warning starts empty.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            ProductDetails tmpProduct = new ProductDetails();

            mSelectedProducts.Clear();

            // Sorting by OrderSelected puts rows in the order they first received a positive
            // quantity.
            ProductsDataGridView.Sort(ProductsDataGridView.Columns["OrderSelected"], ListSortDirection.Ascending);

            foreach (DataGridViewRow dataGridViewRow in ProductsDataGridView.Rows)
            {
                // ProductDetails is a struct, so each Add stores a copy; reusing tmpProduct for
                // the next row does not change entries already added.
                DataGridViewCheckBoxCell tmpCell = (DataGridViewCheckBoxCell)ProductsDataGridView.Rows[dataGridViewRow.Index].Cells["hdrExclVat"];
                // In this form, Selected is set true only by the hdrNumUnits branch when the
                // quantity is positive.
                if (Convert.ToBoolean(dataGridViewRow.Cells["Selected"].Value) == true)
                {
                    tmpProduct.ProdID = Convert.ToInt32(ProductsDataGridView.Rows[dataGridViewRow.Index].Tag);
                    tmpProduct.UnitsRecieved = ProductsDataGridView.Rows[dataGridViewRow.Index].Cells["hdrNumUnits"].Value.ToString();
                    tmpProduct.TotalUnitsRecieved = ProductsDataGridView.Rows[dataGridViewRow.Index].Cells["hdrTotNumUnits"].Value.ToString();
                    tmpProduct.UnitPriceTaxExcl = ProductsDataGridView.Rows[dataGridViewRow.Index].Cells["hdrUnitPrice"].Value.ToString();
                    tmpProduct.UnitPriceTaxExclToolTipText = ProductsDataGridView.Rows[dataGridViewRow.Index].Cells["hdrUnitPrice"].ToolTipText;
                    tmpProduct.UnitPriceTaxIncl = ProductsDataGridView.Rows[dataGridViewRow.Index].Cells["hdrUnitPriceIncl"].Value.ToString();
                    tmpProduct.TaxAmmount = ProductsDataGridView.Rows[dataGridViewRow.Index].Cells["hdrTaxAmount"].Value.ToString();
                    tmpProduct.TotalExcl = ProductsDataGridView.Rows[dataGridViewRow.Index].Cells["hdrTotalExcl"].Value.ToString();
                    tmpProduct.TotalIncl = ProductsDataGridView.Rows[dataGridViewRow.Index].Cells["hdrTotal"].Value.ToString();
                    tmpProduct.ExVatTick = Convert.ToBoolean(tmpCell.Value);
                    tmpProduct.TotalUnits = ProductsDataGridView.Rows[dataGridViewRow.Index].Cells["hdrTotalUnits"].Value.ToString();
                    // The discount returned is the exclusive one, whichever discount cell the user
                    // edited.
                    tmpProduct.Discount = ProductsDataGridView.Rows[dataGridViewRow.Index].Cells["hdrLineItemDiscountExcl"].Value.ToString();
                    mSelectedProducts.Add(tmpProduct);
                }
            }

            // An empty result keeps the form open so the user can enter a quantity and try again.
            if (mSelectedProducts.Count <= 0)
            {
                MessageBox.Show(this, "Select at least 1 product !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Close();
        }

        /// <summary>
        /// A null list lets the caller tell this apart from Continue, which closes only with at
        /// least one entry.
        /// </summary>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            mSelectedProducts = null;
            Close();
        }

        /// <summary>
        /// Adds tax to an exclusive amount: 100 at 15% gives 115.
        /// </summary>
        private double addTax(double pTaxPercentage, double pAmountExcl)
        {
            return pAmountExcl * (1 + pTaxPercentage / 100);
        }

        /// <summary>
        /// Inverse of addTax: 115 at 15% gives 115 − 15 = 100.
        /// </summary>
        private double removeTax(double pTaxPercentage, double pAmountInc)
        {
            return pAmountInc - getTaxAmount(pTaxPercentage, pAmountInc);
        }

        /// <summary>
        /// Tax share of an inclusive amount: 115 at 15% gives 115 − 115 / 1.15 = 15. This equals
        /// the amount × rate / (100 + rate) form used in CellValueChanged.
        /// </summary>
        private double getTaxAmount(double pTaxPercentage, double pAmountIncl)
        {
            return pAmountIncl - (pAmountIncl / (1 + pTaxPercentage / 100));
        }

        /// <summary>
        /// Marking Tab as an input key keeps focus in the box, so the KeyDown handler below
        /// receives it.
        /// </summary>
        private void SearchTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyData == Keys.Tab)
                e.IsInputKey = true;
        }

        /// <summary>
        /// Tab moves to the Units Received cell of the first row shown in the grid and opens it for
        /// editing with its text selected. After a search, that is the first visible match.
        /// </summary>
        private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Tab)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                int firstRow = ProductsDataGridView.FirstDisplayedScrollingRowIndex;            
                // -1 means no row is displayed, for example when the filter hides every row.
                if (firstRow < 0)
                    return;
                ProductsDataGridView.CurrentCell = ProductsDataGridView.Rows[firstRow].Cells[hdrNumUnits.Index];
                ProductsDataGridView.BeginEdit(true);
            }
        }

        /// <summary>
        /// Fills the Unit Price tooltip once per cell and keeps the cached text afterwards, so the
        /// server is queried at most once per row.
        /// </summary>
        void setUnitToolTipText(DataGridViewRow pDataGridViewRow)
        {
            DataGridViewCell cell = pDataGridViewRow.Cells[hdrUnitPrice.Index];
            if (string.IsNullOrEmpty(cell.ToolTipText))
            {
                int prodID = Convert.ToInt32(pDataGridViewRow.Tag);
                cell.ToolTipText = getUnitTooltipText(prodID);
            }
        }

        /// <summary>
        /// A product ID of 0 or below skips the lookup, and the tooltip shows 0.
        /// </summary>
        private string getUnitTooltipText(int pProductID)
        {
            string lToolTipText = string.Empty;
            decimal lDec = new decimal();

            if (pProductID > 0)
            {
                lDec = SdlDB.DBServer.GetProductLastPrice(pProductID);
            }

            lToolTipText = "Last Unit Price (Excl.) = " + lDec.ToString();

            return lToolTipText;
        }

        /// <summary>
        /// Rounds for display only: money cells show two decimals, so a stored "26.0869565" appears
        /// as "26.09". The cell keeps the full value for later calculations and for Continue.
        /// </summary>
        private void ProductsDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            switch (ProductsDataGridView.Columns[e.ColumnIndex].Name)
            {
                case "hdrLineItemDiscountExcl":
                case "hdrTotal":
                case "hdrTotalExcl":
                case "hdrTaxAmount":
                case "hdrUnitPrice":
                case "hdrUnitPriceIncl":
                case "hdrLineItemDiscountIncl":
                    try
                    {
                        if (e != null && e.Value != null)
                        {
                            // Convert.ToDecimal accepts the decimal, double and text values these
                            // cells hold; text that is not a number raises FormatException and is
                            // shown as stored.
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
    }
}
