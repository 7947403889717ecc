/*
 * Lets the user pick stock held in one storage area and enter amounts to move to a storage area
 * chosen in a tree. Products with a positive balance in the filtered area are queried once per
 * area into a cache and turned into grid rows. doFilter then converts raw balances into master and
 * smaller units and hides rows that fail the storage area, category, sub-category or search
 * filters. Editing a transfer cell runs the CellValueChanged handler, which totals every row
 * through getUnitsAvailableAndTranfer and flags rows asking for more than is available. Cost
 * columns are filled by doCostPrices only while the cost checkbox is ticked, and the mAllow flag
 * is cleared while code writes cells so change handlers skip those writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;
using SharedUtils;
using SPMS2CRS;
using SuReports;

namespace WelroVex
{
    public partial class StockTransfer : FormTemplate
    {
        #region private struct ProductStruct

        /// <summary>
        /// One row of the balance query in cacheStorageAreasProducts, kept so a storage area's
        /// products are fetched only once.
        /// </summary>
        private struct ProductStruct
        {
            /// <summary>
            /// Read from column 0 of the query.
            /// </summary>
            public int ProductID;
            /// <summary>
            /// Read from column 1, and always equal to the storage area filter in force when the
            /// row was cached.
            /// </summary>
            public int StorageAreaID;
            /// <summary>
            /// Summed BalanceAvail of every goods-on-hand record for this product in this storage
            /// area, from column 3.
            /// </summary>
            public decimal BalanceAvail;
            /// <summary>
            /// Column 4: for each storage area, the BalanceAvail of the most recently received
            /// record is taken, and those values are summed. Records that tie on the latest
            /// DateTimeReceived all rank 1, so each of them is added.
            /// </summary>
            public decimal CurrentBalanceInAllStorageAreas;
        }

        #endregion private ProductStruct



        /// <summary>
        /// Storage area picked in the destination tree, set by enableTransferButton from the
        /// selected node's Tag.
        /// </summary>
        private int mSelectedStorageAreaID = -1;
        /// <summary>
        /// The three filter IDs use -1 for "no filter". doFilter applies a filter only when its ID
        /// is above zero, while the cache and query key on mFilterStorageAreaID as given.
        /// </summary>
        private int mFilterStorageAreaID = -1;
        private int mFilterProductTypeID = -1;
        private int mFilterSubCategoryID = -1;

        /// <summary>
        /// While true, loadProductsGrid and doFilter return at once. It is readonly, so the
        /// constructor can clear it only once, after the lookup lists are loaded, and it stays
        /// false for the life of the form.
        /// </summary>
        private readonly bool _ignoreEvents = true;
        /// <summary>
        /// Stored upper-cased by the search handler and compared case-insensitively against product
        /// name and description.
        /// </summary>
        private string mFilterSearch = "";
        /// <summary>
        /// Storage areas already queried into mCachedProducts. An ID is added before its query
        /// runs, so an area that returned no rows is not queried again until the cache is cleared.
        /// </summary>
        private List<int> mLoadedStorageAreaIDs;
        /// <summary>
        /// Products of every area loaded so far. loadProductsGrid picks out the current area's
        /// entries each time it builds rows.
        /// </summary>
        private List<ProductStruct> mCachedProducts;




        /// <summary>
        /// The lookup lists are loaded while _ignoreEvents is still true, so no grid work is done
        /// while the combos and tree fill. The grid is built once the flag is cleared.
        /// </summary>
        public StockTransfer()
        {
            InitializeComponent();

            mLoadedStorageAreaIDs = new List<int>();
            mCachedProducts = new List<ProductStruct>();

            // Transfers default to the moment the form opens.
            EffectiveDateTimePicker.Value = DateTime.Now;

            loadStorageAreas();
            loadToTree();
            loadCategories();
            loadSubCategories();

            _ignoreEvents = false;

            // The first grid load, made once every combo has its initial value.
            loadProductsGrid();

            // Stays off until enableTransferButton sees a tree node whose Tag is a positive
            // storage area ID.
            TransferButton.Enabled = false;
            // Declared decimal-capable after the rows exist. doFilter narrows these cells to int
            // for products that are neither weight nor volume, so fractional counts are allowed
            // only where a unit can be split.
            hdrUnitsToTransfer.ValueType = typeof(double);
            hdrMasterUnitsToTransfer.ValueType = typeof(double);
            hdrSmallerUnitsToTransfer.ValueType = typeof(double);

            // Sorting is blocked on the editable transfer columns, which keeps rows in product
            // order while quantities are typed.
            hdrMasterUnitsToTransfer.SortMode = DataGridViewColumnSortMode.NotSortable;
            hdrSmallerUnitsToTransfer.SortMode = DataGridViewColumnSortMode.NotSortable;

        }






        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }




        /// <summary>
        /// Returns true only when it has just added rows for mFilterStorageAreaID. It returns false
        /// both when the area was already cached and when the query found nothing, and
        /// loadProductsGrid only adds grid rows on true.
        /// </summary>
        private bool cacheStorageAreasProducts(bool pClearCache = false)
        {
            if (pClearCache)
            {
                mLoadedStorageAreaIDs.Clear();
                mCachedProducts.Clear();
            }
            // Prevents the same area's products from being cached, and later shown, twice.
            if (mLoadedStorageAreaIDs.Contains(mFilterStorageAreaID)) return false;

            mLoadedStorageAreaIDs.Add(mFilterStorageAreaID);

            // Subquery giving column 4. Rank() per StorageAreaID ordered by newest
            // DateTimeReceived keeps the latest record of each area, and their BalanceAvail values
            // are summed across areas.
            var activebalancetext = ",(SELECT SUM(SAs.BalanceAvail) FROM ( \t\tSELECT goh.StorageAreaID, goh.BalanceAvail, goh.DateTimeReceived, Rank() \t\t\tOVER(Partition BY StorageAreaID ORDER BY DateTimeReceived DESC) AS Rank \t\tFROM SdlGoodsOnHand as goh \t\tWHERE goh.ProductID=SdlProducts.ProductID ) AS SAs WHERE Rank <= 1)";
            // Correlated subquery for the product's total balance in the outer row's storage area.
            // It appears both as column 3 and in the WHERE clause, so only products with a
            // positive balance there are returned.
            var balancetext = "(SELECT Sum(G.BalanceAvail) FROM SdlGoodsOnHand AS G WHERE G.ProductID=SdlProducts.ProductID AND G.StorageAreaID=SdlGoodsOnHand.StorageAreaID)";
            // DISTINCT collapses the many goods-on-hand records of one product and area into one
            // row. The columns are product ID, area ID, name, area balance and latest-all-areas
            // balance, and the code below reads them by these indexes.
            var sqltxt = "SELECT DISTINCT  SdlGoodsOnHand.ProductID, SdlGoodsOnHand.StorageAreaID, SdlProducts.Name," + balancetext + activebalancetext + " FROM SdlGoodsOnHand INNER JOIN SdlProducts ON SdlGoodsOnHand.ProductID = SdlProducts.ProductID WHERE " + balancetext + " > 0 AND SdlGoodsOnHand.StorageAreaID=" + SdlDB.SQLSetIdStr(mFilterStorageAreaID) + " ORDER BY SdlProducts.Name";

            DataTable ds = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sqltxt));
            if (ds.Rows.Count <= 0) return false;

            foreach (DataRow dr in ds.Rows) 
            {
                mCachedProducts.Add(new ProductStruct
                {
                    ProductID = SdlDB.SQLGetId(dr[0]),
                    StorageAreaID = SdlDB.SQLGetId(dr[1]),
                    BalanceAvail = SdlDB.SQLGetDecimal(dr[3]),
                    CurrentBalanceInAllStorageAreas = SdlDB.SQLGetDecimal(dr[4])
                });
            }

            return true;
        }


        /// <summary>
        /// Builds grid rows for the current storage area filter, then re-filters and refreshes
        /// costs. With pClearCache the grid and the cache are emptied first, so the current area is
        /// queried afresh. Without it, rows of areas loaded earlier stay in the grid and doFilter
        /// hides them.
        /// </summary>
        private void loadProductsGrid(bool pClearCache = false)
        {
            if (_ignoreEvents) return;

            Cursor.Current = Cursors.WaitCursor;

            if (pClearCache) ProductsDataGrid.Rows.Clear();

            // isloaded is false when the area was already cached, and then no rows are added here.
            bool isloaded = cacheStorageAreasProducts(pClearCache);

            if (isloaded)
            {

                var lstrows = new List<DataGridViewRow>();

                // Keeps CellValueChanged from reacting while many new cells are given values.
                mAllow = false;

                foreach (ProductStruct lstProduct in mCachedProducts)
                {
                    // The cache holds every area loaded so far; only the current area's entries
                    // become rows.
                    if (lstProduct.StorageAreaID != mFilterStorageAreaID) continue;

                    if (lstProduct.BalanceAvail <= 0)
                    {
                        continue;
                    }

                    SdhProduct product = SdlCache.GetProduct(lstProduct.ProductID);
                    // Non-stock products and products the cache marks as accommodation or
                    // conference are never shown for transfer.
                    if (!product.IsStockItem || SdlCache.IsAccommodation(product.ProductID) ||
                        SdlCache.IsConference(product.ProductID))
                    {
                        continue;
                    }

                    var row = new DataGridViewRow();
                    row.CreateCells(ProductsDataGrid);

                    // Hidden columns and cell Tags carry the data the other methods read back:
                    // storage area, balance in this area with the all-areas balance in its Tag,
                    // and the product ID in the product cell's Tag.
                    row.Cells[hdrStorageAreaID.Index].Value = lstProduct.StorageAreaID;
                    row.Cells[hdrUnitsAvail.Index].Value = lstProduct.BalanceAvail;
                    row.Cells[hdrUnitsAvail.Index].Tag = lstProduct.CurrentBalanceInAllStorageAreas;
                    row.Cells[hdrProduct.Index].Value = product.Name;
                    row.Cells[hdrProduct.Index].Tag = product.ProductID;
                    row.Cells[hdrDescription.Index].Value = product.Description;
                    // Cost cells start at zero; doCostPrices fills them when the checkbox is
                    // ticked.
                    row.Cells[hdrCostPerUnit.Index].Value = 0;
                    row.Cells[hdrCostPerUnit.Index].Tag = 0;
                    row.Cells[hdrTotalCost.Index].Value = 0;
                    row.Cells[hdrTotalCost.Index].Tag = 0;
                    // Pipe-joined product type and category IDs, with sub-category IDs in the Tag.
                    // doFilter matches the category and sub-category filters against this text.
                    row.Cells[hdrCategoryIDs.Index].Value = product.ProductTypeID + "|" + product.CategoryID2 + "|" + product.CategoryID3 + "|" + product.CategoryID4 + "|" + product.CategoryID5;
                    row.Cells[hdrCategoryIDs.Index].Tag = product.SubCategoryID + "|" + product.SubCategoryID2 + "|" + product.SubCategoryID3 + "|" + product.SubCategoryID4 + "|" + product.SubCategoryID5;
                    row.Cells[hdrIsBulkProduct.Index].Value = product.IsBulkProduct;
                    row.Cells[hdrIsBulkProduct.Index].Tag = product.SalesQuantity;
                    row.Cells[hdrMeasurementType.Index].Value = product.MeasurementTypeID.ToString();
                    // Without a smaller-units product, both smaller-unit cells are locked and
                    // greyed; otherwise they are editable and white.
                    row.Cells[hdrSmallerUnitsToTransfer.Index].ReadOnly = row.Cells[hdrSmallerUnitsAvailable.Index].ReadOnly = product.SmallUnitsProductID <= 0;
                    row.Cells[hdrSmallerUnitsToTransfer.Index].Style.BackColor = row.Cells[hdrSmallerUnitsAvailable.Index].Style.BackColor = product.SmallUnitsProductID <= 0 ? Color.Gainsboro : Color.White;

                    lstrows.Add(row);
                }

                // AddRange adds all rows in one call.
                ProductsDataGrid.Rows.AddRange(lstrows.ToArray());
                mAllow = true;
            }

            ProductsDataGrid.Sort(hdrProduct, ListSortDirection.Ascending);

            // Rows.Count includes hidden rows, so the label shows only when the grid has no rows
            // at all.
            NoProductsLabel.Visible = ProductsDataGrid.Rows.Count <= 0;

            Cursor.Current = Cursors.Default;

            // Unit conversion is passed true only when new rows arrived; otherwise the existing
            // cell values are kept and just the filters run again.
            doFilter(isloaded);
            doCostPrices(); // fills your cost price column
        }


        /// <summary>
        /// Fills the average cost per unit and total cost of every visible row while the cost
        /// checkbox is ticked, and zeroes both columns on every row when it is not. Each visible
        /// row makes its own server call for one product in the filtered storage area.
        /// </summary>
        private void doCostPrices()
        {
            int productid = -1;
            decimal costperunit;
            costperunit = 0;
            SdhProduct product = null;

            foreach (DataGridViewRow row in ProductsDataGrid.Rows)
            {
                if (showCostValuesCbx.Checked)
                {
                    if (row.Visible)
                    {

                        // The product ID was stored in this cell's Tag by loadProductsGrid.
                        productid = Convert.ToInt32(row.Cells["hdrProduct"].Tag);

                        //Average Cost Price  

                var lstCostPricesForProduct = SdlDB.DBServer.GetCostPricesForProductInStorageArea(new List<int>{productid}, mFilterStorageAreaID);

                        costperunit = lstCostPricesForProduct[productid].AverageCostPrice;


                        product = SdlCache.GetProduct(productid);
                        if (product == null) continue;

                        // Stored as a two-decimal string, which TryParse below reads back.
                        row.Cells[hdrCostPerUnit.Index].Value = costperunit.ToString("0.00");
                        row.Cells[hdrCostPerUnit.Index].Tag = row.Cells[hdrCostPerUnit.Index].Value;
                        decimal totalcost = 0;
                        decimal costperunitvalue = 0;
                        decimal unitstotranfer = 0;
                        // Total cost is cost per unit times the displayed units to transfer, and
                        // stays 0 unless both are positive. Example: 12.50 per unit and 3 units
                        // gives 37.50.
                        decimal.TryParse(row.Cells["hdrCostPerUnit"].Value.ToString(), out costperunitvalue);
                        decimal.TryParse(row.Cells["hdrUnitsToTransfer"].FormattedValue.ToString(), out unitstotranfer);
                        if (costperunitvalue > 0 && unitstotranfer > 0)
                            totalcost = costperunitvalue * unitstotranfer;
                        row.Cells[hdrTotalCost.Index].Value = totalcost.ToString("0.00");
                        row.Cells[hdrTotalCost.Index].Tag = totalcost.ToString("0.00");
                    }
                }
                else
                {
                    row.Cells[hdrCostPerUnit.Index].Value = 0;
                    row.Cells[hdrCostPerUnit.Index].Tag = 0;
                    row.Cells[hdrTotalCost.Index].Value = 0;
                    row.Cells[hdrTotalCost.Index].Tag = 0;
                }

            }  
        }


        /// <summary>
        /// Runs the filters over every grid row and sets its Visible state. With pDoProductBalances
        /// it first converts each row's raw balance into master units and smaller units, fills the
        /// on-hand columns and sets the transfer Tag that getUnitsAvailableAndTranfer compares
        /// against. This conversion needs the row's product to be in SdlCache.
        /// </summary>
        private void doFilter(bool pDoProductBalances = false)
        {
            if (_ignoreEvents) return;

            Cursor.Current = Cursors.WaitCursor;

            string littext = "";
            int productID = -1;

            // The balance holds the raw base amount until converted into master units; the
            // fraction receives the smaller-unit remainder from doStockProductFractionUnits.
            decimal nCurrentBalanceCount;
            nCurrentBalanceCount = 0;
            decimal nCurrentBalanceCountfraction;
            nCurrentBalanceCountfraction = 0;



            SdhProduct product = null;
            SdhProduct smallProduct = null;


            foreach (DataGridViewRow row in ProductsDataGrid.Rows)
            {
                if (pDoProductBalances)
                {
                    productID = Convert.ToInt32(row.Cells["hdrProduct"].Tag);


                    // The raw balance in this storage area, as set in loadProductsGrid.
                    nCurrentBalanceCount = Convert.ToDecimal(row.Cells["hdrUnitsAvail"].Value);
                    nCurrentBalanceCountfraction = 0;

                    if (nCurrentBalanceCount <= 0)
                    {
                        row.Visible = false;
                        continue;
                    }

                    product = SdlCache.GetProduct(productID);
                    if (product == null) continue;

                    smallProduct = null;
                    if (product.SmallUnitsProductID > 0)
                        smallProduct = SdlCache.GetProduct(product.SmallUnitsProductID);

                    // Weight balances are divided by 1,000,000 for bulk products, labelled KG, so
                    // 2,500,000 becomes 2.5 KG. A negative sales quantity keeps the raw value
                    // labelled as bulk milligrams.
                    if ((ProductMeasurementTypes)product.MeasurementTypeID == ProductMeasurementTypes.Weight)
                    {
                        if (product.IsBulkProduct)
                        {
                            nCurrentBalanceCount = nCurrentBalanceCount / 1000000;
                            littext = "KG";
                        }
                        else if (product.SalesQuantity < 0)
                        {
                            littext = "Bulk Weight (mg)";
                        }
                        else
                        {
                            // A package size is matched against the known product weights. With a
                            // sales quantity of 500,000 and a balance of 3,000,000, the count
                            // becomes 6 of that named weight.
                            foreach (ProductWeight lstProductWeight in SdlCache.ProductWeights)
                            {
                                if (product.SalesQuantity == lstProductWeight.AmountInMG)
                                {
                                    nCurrentBalanceCount = nCurrentBalanceCount / product.SalesQuantity;
                                    littext = lstProductWeight.Name;
                                    break;
                                }
                            }
                        }

                        // The master-unit count before the smaller-unit split is kept in this Tag.
                        // It is the available amount getUnitsAvailableAndTranfer checks transfers
                        // against.
                        row.Cells["hdrUnitsToTransfer"].Tag = nCurrentBalanceCount;
                        // The ref arguments are updated in place, and the counts shown below are
                        // the values after this call.
                        SdlCache.doStockProductFractionUnits(product, ref nCurrentBalanceCount, ref nCurrentBalanceCountfraction, ref smallProduct);

                        row.Cells[hdrUnitsOnHand.Index].Value = nCurrentBalanceCount.ToString("0.####") + " x " + littext;
                        row.Cells[hdrUnitsOnHand.Index].Tag = (nCurrentBalanceCount).ToString("0.####");

                        // The smaller-units column is written only when a smaller product exists
                        // and a positive remainder came back.
                        if (smallProduct != null)
                        {
                            if (nCurrentBalanceCountfraction > 0)
                            {
                                littext = SdlCache.GetProductMeasurementString(smallProduct);
                                row.Cells[hdrSmallerUnitsAvailable.Index].Value = nCurrentBalanceCountfraction.ToString("0.####") + " x " + littext;
                                row.Cells[hdrSmallerUnitsAvailable.Index].Tag = (nCurrentBalanceCountfraction).ToString("0.####");
                            }

                        }

                    }
                    else if ((ProductMeasurementTypes)product.MeasurementTypeID == ProductMeasurementTypes.Volume)
                    {
                        // Volume mirrors weight with millilitres: bulk balances are divided by
                        // 1000 and shown in litres, a negative sales quantity keeps raw
                        // millilitres, and other products are matched against the known volumes.
                        if (product.IsBulkProduct)
                        {
                            nCurrentBalanceCount = nCurrentBalanceCount / 1000;
                            littext = "Litre";
                        }
                        else if (product.SalesQuantity < 0)
                        {
                            littext = "Bulk Volume (ml)";
                        }
                        else
                        {

                            foreach (ProductVolume lstProductVolume in SdlCache.ProductVolumes)
                            {
                                if (product.SalesQuantity == lstProductVolume.AmountInML)
                                {
                                    nCurrentBalanceCount = nCurrentBalanceCount / product.SalesQuantity;
                                    littext = lstProductVolume.Name;

                                    break;
                                }
                            }
                        }

                        row.Cells["hdrUnitsToTransfer"].Tag = nCurrentBalanceCount;
                        SdlCache.doStockProductFractionUnits(product, ref nCurrentBalanceCount, ref nCurrentBalanceCountfraction, ref smallProduct);

                        row.Cells[hdrUnitsOnHand.Index].Value = nCurrentBalanceCount.ToString("0.####") + " x " + littext;
                        row.Cells[hdrUnitsOnHand.Index].Tag = (nCurrentBalanceCount).ToString("0.####");

                        if (smallProduct != null)
                        {
                            if (nCurrentBalanceCountfraction > 0)
                            {
                                littext = SdlCache.GetProductMeasurementString(smallProduct);
                                row.Cells[hdrSmallerUnitsAvailable.Index].Value = nCurrentBalanceCountfraction.ToString("0.####") + " x " + littext;
                                row.Cells[hdrSmallerUnitsAvailable.Index].Tag = (nCurrentBalanceCountfraction).ToString("0.####");
                            }
                        }
                    }
                    else
                    {
                        // Products that are neither weight nor volume keep their raw count and get
                        // no unit label.
                        row.Cells["hdrUnitsToTransfer"].Tag = nCurrentBalanceCount;
                        SdlCache.doStockProductFractionUnits(product, ref nCurrentBalanceCount, ref nCurrentBalanceCountfraction, ref smallProduct);

                        row.Cells[hdrUnitsOnHand.Index].Value = nCurrentBalanceCount.ToString("0.####");
                        row.Cells[hdrUnitsOnHand.Index].Tag = (nCurrentBalanceCount).ToString("0.####");

                        // Integer cells make the grid reject fractional input, which raises
                        // DataError and its message.
                        row.Cells["hdrUnitsToTransfer"].ValueType = typeof(int);
                        row.Cells["hdrMasterUnitsToTransfer"].ValueType = typeof(int);
                        row.Cells["hdrSmallerUnitsToTransfer"].ValueType = typeof(int);
                    }

                    // Rows with nothing left in either master or smaller units are hidden and skip
                    // the filters below.
                    if (nCurrentBalanceCount <= 0 && nCurrentBalanceCountfraction <= 0)
                    {
                        row.Visible = false;
                        continue;
                    }

                    // The master-units input is locked and greyed when no whole master units are
                    // available.
                    row.Cells[hdrMasterUnitsToTransfer.Index].ReadOnly = nCurrentBalanceCount <= 0;
                    row.Cells[hdrMasterUnitsToTransfer.Index].Style.BackColor = nCurrentBalanceCount <= 0 ? Color.Gainsboro : Color.White;

                }


                // The filters run in this order and each hides the row and skips the rest: storage
                // area, category, sub-category, then search text.
                if (mFilterStorageAreaID > 0)
                    if (Convert.ToInt32(row.Cells["hdrStorageAreaID"].Value) != mFilterStorageAreaID)
                    {
                        row.Visible = false;

                        continue;
                    }

                // Category and sub-category matching is a substring test on the pipe-joined ID
                // text stored by loadProductsGrid.
                if (mFilterProductTypeID > 0)
                    if (!row.Cells["hdrCategoryIDs"].Value.ToString().Contains(mFilterProductTypeID.ToString()))
                    {
                        row.Visible = false;

                        continue;
                    }

                if (mFilterSubCategoryID > 0)
                    if (!row.Cells["hdrCategoryIDs"].Tag.ToString().Contains(mFilterSubCategoryID.ToString()))
                    {
                        row.Visible = false;

                        continue;
                    }

                // The search matches if either the product name or the description contains the
                // text, ignoring case.
                if (!string.IsNullOrEmpty(mFilterSearch))
                {
                    var num = row.Cells["hdrProduct"].Value.ToString().ToUpper();
                    var str = row.Cells["hdrDescription"].Value.ToString().ToUpper();
                    if (!num.Contains(mFilterSearch.ToUpper()) && !str.Contains(mFilterSearch.ToUpper()))
                    {
                        row.Visible = false;

                        continue;
                    }
                }

                row.Visible = true;
            }





            ProductsDataGrid.Sort(hdrProduct, ListSortDirection.Ascending);

            NoProductsLabel.Visible = ProductsDataGrid.Rows.Count <= 0;

            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Fills the category combo with an "&lt; ALL &gt;" entry (ID -1) followed by active
        /// product types of kind ProductType whose ID is at least 1000.
        /// </summary>
        private void loadCategories()
        {
            SdlCache.ComboStruct cs = new SdlCache.ComboStruct();

            CategoryComboBox.BeginUpdate();
            CategoryComboBox.Items.Clear();

            cs.mID = -1;
            cs.mDesc = "< ALL >";
            CategoryComboBox.Items.Add(cs);

            foreach (SdhProductType lstProductType in SdlCache.ProductTypes)
            {
                if (lstProductType.ProductTypeType != ProductTypeTypes.ProductType) continue;
                if (lstProductType.ProductTypeID < 1000 || !lstProductType.IsActive) continue;

                cs.mID = lstProductType.ProductTypeID;
                cs.mDesc = lstProductType.Name;
                CategoryComboBox.Items.Add(cs);
            }

            // mAllow is cleared around the sort and text change, so handlers that test it ignore
            // the changes raised meanwhile.
            mAllow = false;
            CategoryComboBox.Sorted = true;

            CategoryComboBox.EndUpdate();

            CategoryComboBox.Text = "< ALL >";
            mAllow = true;
        }


        /// <summary>
        /// Raised when a typed value cannot be stored in the cell's type, such as a decimal in a
        /// cell doFilter set to int. The editor text is reset to 0 so the edit can finish.
        /// </summary>
        private void ProductsDataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Please enter full numbers when the measurement is in units !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (ProductsDataGrid.EditingControl != null) ProductsDataGrid.EditingControl.Text = "0";
        }


        private void enableTransferButton()
        {
            if (ToTreeView.SelectedNode == null)
            {
                TransferButton.Enabled = false;
                return;
            }

            // The node's Tag holds the destination storage area ID; the button is enabled only
            // when it is positive.
            mSelectedStorageAreaID = Convert.ToInt32(ToTreeView.SelectedNode.Tag);
            TransferButton.Enabled = mSelectedStorageAreaID > 0;
        }


        private void ToTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            enableTransferButton();
        }


        /// <summary>
        /// Runs after any cell change and recomputes every row, not just the edited one. It clears
        /// mAllow while it writes cells, because those writes raise this event again.
        /// </summary>
        private void ProductsDataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!mAllow) return;

            decimal totalUnitsAvailable = 0;
            decimal totalUnitsToTransfer = 0;

            bool showError = false;

            mAllow = false;

            foreach (DataGridViewRow row in ProductsDataGrid.Rows)
            {
                ProductsDataGrid.Tag = null;

                // Empty inputs are turned into 0 so the Convert calls in
                // getUnitsAvailableAndTranfer get a number.
                if (row.Cells[hdrMasterUnitsToTransfer.Index].Value == null || string.IsNullOrEmpty(row.Cells[hdrMasterUnitsToTransfer.Index].Value.ToString())) row.Cells[hdrMasterUnitsToTransfer.Index].Value = 0;
                if (row.Cells[hdrSmallerUnitsToTransfer.Index].Value == null || string.IsNullOrEmpty(row.Cells[hdrSmallerUnitsToTransfer.Index].Value.ToString())) row.Cells[hdrSmallerUnitsToTransfer.Index].Value = 0;
                if (row.Cells[hdrCostPerUnit.Index].Value == null) row.Cells[hdrCostPerUnit.Index].Value = 0;
                if (row.Cells[hdrUnitsToTransfer.Index].FormattedValue == null) row.Cells[hdrUnitsToTransfer.Index].Value = 0;
                if (row.Cells[hdrStorageAreaID.Index].Value == null) row.Cells[hdrStorageAreaID.Index].Value = 0;

                // The returned storage area is not used here; only the two ref totals are.
                getUnitsAvailableAndTranfer(row, ref totalUnitsAvailable, ref totalUnitsToTransfer);

                // The read-only units-to-transfer column shows the combined master plus converted
                // smaller units.
                row.Cells["hdrUnitsToTransfer"].Value = totalUnitsToTransfer.ToString("0.####");

                // Over-transfer marks the three transfer cells with an error and left alignment.
                // The grid Tag is set to the current cell so ProductsDataGrid_CurrentCellChanged
                // drops its selection.
                if (totalUnitsToTransfer > totalUnitsAvailable)
                {
                    showError = true;
                    ProductsDataGrid.Rows[row.Index].Cells["hdrUnitsToTransfer"].ErrorText = "Units to transfer exceeds what you have available !";
                    ProductsDataGrid.Rows[row.Index].Cells["hdrMasterUnitsToTransfer"].ErrorText = "Units to transfer exceeds what you have available !";
                    ProductsDataGrid.Rows[row.Index].Cells["hdrSmallerUnitsToTransfer"].ErrorText = "Units to transfer exceeds what you have available !";

                    ProductsDataGrid.Rows[row.Index].Cells["hdrUnitsToTransfer"].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    ProductsDataGrid.Rows[row.Index].Cells["hdrMasterUnitsToTransfer"].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    ProductsDataGrid.Rows[row.Index].Cells["hdrSmallerUnitsToTransfer"].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    ProductsDataGrid.Tag = ProductsDataGrid.CurrentCell;
                }
            }

            mAllow = true;

            // The message box is shown after mAllow is restored, so one message covers all
            // offending rows.
            if (showError)
            {
                MessageBox.Show("Units to transfer exceeds what you have available !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            else
            {
                mAllow = false;
                // No row exceeds its availability, so error marks and right alignment are restored
                // on every row.
                foreach (DataGridViewRow row in ProductsDataGrid.Rows)
                {
                    ProductsDataGrid.Rows[row.Index].Cells["hdrUnitsToTransfer"].ErrorText = "";
                    ProductsDataGrid.Rows[row.Index].Cells["hdrMasterUnitsToTransfer"].ErrorText = "";
                    ProductsDataGrid.Rows[row.Index].Cells["hdrSmallerUnitsToTransfer"].ErrorText = "";
                    ProductsDataGrid.Rows[row.Index].Cells["hdrUnitsToTransfer"].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ProductsDataGrid.Rows[row.Index].Cells["hdrMasterUnitsToTransfer"].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ProductsDataGrid.Rows[row.Index].Cells["hdrSmallerUnitsToTransfer"].Style.Alignment = DataGridViewContentAlignment.MiddleRight;


                }




                // Only edits in the two input columns are truncated and re-costed.
                if (ProductsDataGrid.CurrentCell != null && (ProductsDataGrid.CurrentCell.ColumnIndex == hdrMasterUnitsToTransfer.Index || ProductsDataGrid.CurrentCell.ColumnIndex == hdrSmallerUnitsToTransfer.Index))
                {
                    int myRowindex = ProductsDataGrid.CurrentCell.RowIndex;

                    // Decimals beyond four places are cut, not rounded: 1.234567 becomes 1.2345.
                    // This matches the four-place format used elsewhere in the grid.
                    if (Convert.ToString(ProductsDataGrid.CurrentCell.Value).Contains("."))
                    {
                        var values = Convert.ToString(ProductsDataGrid.CurrentCell.Value).Split(Convert.ToChar("."));
                        if (values[1].Length > 4)
                        {
                            values[1] = values[1].Substring(0, 4);
                            ProductsDataGrid.CurrentCell.Value = Convert.ToDecimal(values[0] + "." + values[1]);
                        }
                    }


                    // Re-costs only the edited row, with the same rule as doCostPrices: cost per
                    // unit times units to transfer, or 0.
                    if (showCostValuesCbx.Checked)
                    {
                        decimal totalcost = 0;
                        decimal costperunitvalue = 0;
                        decimal unitstotranfer = 0;

                        if (ProductsDataGrid.Rows[myRowindex].Visible)
                        {

                            decimal.TryParse(ProductsDataGrid.Rows[myRowindex].Cells["hdrCostPerUnit"].Value.ToString(), out costperunitvalue);
                            decimal.TryParse(ProductsDataGrid.Rows[myRowindex].Cells["hdrUnitsToTransfer"].FormattedValue.ToString(), out unitstotranfer);
                            if (costperunitvalue > 0 && unitstotranfer > 0)
                                totalcost = costperunitvalue * unitstotranfer;
                            ProductsDataGrid.Rows[myRowindex].Cells[hdrTotalCost.Index].Value = Convert.ToDecimal(totalcost.ToString("0.00"));
                            ProductsDataGrid.Rows[myRowindex].Cells[hdrTotalCost.Index].Tag = Convert.ToDecimal(totalcost.ToString("0.00"));
                        }

                    }
                    else
                    {
                        ProductsDataGrid.Rows[myRowindex].Cells[hdrCostPerUnit.Index].Value = 0;
                        ProductsDataGrid.Rows[myRowindex].Cells[hdrCostPerUnit.Index].Tag = 0;
                        ProductsDataGrid.Rows[myRowindex].Cells[hdrTotalCost.Index].Value = 0;
                        ProductsDataGrid.Rows[myRowindex].Cells[hdrTotalCost.Index].Tag = 0;
                    }
                }  

                mAllow = true;
            }
        }

        /// <summary>
        /// Cleared by code that writes grid cells or combo text, so CellValueChanged and the search
        /// handler ignore those changes.
        /// </summary>
        private bool mAllow = true;

        /// <summary>
        /// Sets both totals in master units and returns the row's source storage area, or -1 when
        /// the row has no product ID. Available is the master-unit count doFilter stored in the
        /// units-to-transfer Tag. To transfer is the master input plus the smaller input scaled
        /// into master units.
        /// </summary>
        private int getUnitsAvailableAndTranfer(DataGridViewRow row, ref decimal totalUnitsAvailable, ref decimal totalUnitsToTransfer)
        {
            totalUnitsAvailable = 0;
            totalUnitsToTransfer = 0;
            int productID = Convert.ToInt32(row.Cells["hdrProduct"].Tag);
            int fromStorageArea = -1;

            if (productID > 0)
            {
                SdhProduct product = null;
                SdhProduct fractionproduct = null;

                double masterUnitsToTransfer = Convert.ToDouble(row.Cells[hdrMasterUnitsToTransfer.Index].Value);
                double SmallUnitsToTransfer = Convert.ToDouble(row.Cells[hdrSmallerUnitsToTransfer.Index].Value);
                totalUnitsToTransfer = Convert.ToDecimal(masterUnitsToTransfer);
                totalUnitsAvailable = Convert.ToDecimal(row.Cells["hdrUnitsToTransfer"].Tag);

                double smallerUnitsAvailable = Convert.ToDouble(row.Cells[hdrSmallerUnitsAvailable.Index].Tag);

                // Smaller units are added only when something is available in either unit.
                if (smallerUnitsAvailable > 0 || totalUnitsAvailable > 0)
                {
                    product = SdlCache.GetProduct(productID);
                    if (product.SmallUnitsProductID > 0)
                        fractionproduct = SdlCache.GetProduct(product.SmallUnitsProductID);

                    if (fractionproduct != null)
                    {
                        //because the actual smaller product is over and above what it packages into the normal unit we add up the actual amount plaus the amount we are transferring
                        totalUnitsToTransfer = totalUnitsToTransfer + Convert.ToDecimal(SmallUnitsToTransfer) * fractionproduct.SalesQuantity / (product.SalesQuantity > 0 ? product.SalesQuantity : (((ProductMeasurementTypes)product.MeasurementTypeID == ProductMeasurementTypes.Volume) ? 1000 : ((ProductMeasurementTypes)product.MeasurementTypeID == ProductMeasurementTypes.Weight ? 1000000 : 1)));

                    }
                }
                fromStorageArea = Convert.ToInt32(row.Cells[hdrStorageAreaID.Index].Value);

            }
            return fromStorageArea;
        }


        private void SearchTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!mAllow) return;
            // The filter runs without recomputing balances, so existing row values are kept.
            mFilterSearch = SearchTextBox.Text.ToUpper();
            doFilter();

        }


        private void HistoryButton_Click(object sender, EventArgs e)
        {
            // Shows the stock transfer history report modally over this form.
            var form = new StockControl(StockControl.reportType.StockTransferHistory, "", false);
            form.ShowDialog(this);
        }

        private void ProductsDataGrid_CurrentCellChanged(object sender, EventArgs e)
        {

            // A non-null Tag means the last value change found an over-transfer. The current cell
            // is deselected once and the marker is cleared.
            if (ProductsDataGrid.Tag != null)
            {
                ProductsDataGrid.CurrentCell.Selected = false;
                ProductsDataGrid.Tag = null;
            }
        }

        /// <summary>
        /// Costs are computed or zeroed again for every row whenever the checkbox changes.
        /// </summary>
        private void showCostValuesCbx_CheckedChanged(object sender, EventArgs e)
        {
            doCostPrices();
        }

    }
}
