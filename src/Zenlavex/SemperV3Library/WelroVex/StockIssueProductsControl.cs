/*
 * Lists every stock product that has a positive balance in a storage area, lets the user type full
 * master units and smaller units to issue, checks each entry against what is available, and posts
 * the issue to the server. Call initialize first: loadData builds mProductsList, one entry per
 * product and storage area, then loadCacheData draws a grid row per entry.
 * StockGridView_CellValueChanged checks edits using only the row's cell texts and the product
 * cache. IssueStock gathers rows through getProductsToIssue, which finds each row's entry in
 * mProductsList, then asks for a reason and a confirmation before calling the server, deducting
 * stock on hand, logging and reloading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;
using ShMSOffice;

namespace WelroVex
{
    /// <summary>
    /// Contains a DataGridView that allows the issuing of products.
    /// </summary>
    public class StockIssueProductsControl : UserControl
    {
        //Helper struct to store details related to the product to be issued
        private struct ProductDetailsStruct
        {
            public SdhProduct Product;
            public decimal ProductBalance; //Qty of full units available
            public decimal SmallProductBalance; //Additional full units qty of the small product available after deducting the full units available from the base product
            public int StorageAreaID;
            public SdhProduct SmallProduct;
            /* <summary>
             * Small product refers to the product that will be issued to pick up additional units due to fractional units involved.
             * This will happen when the master product is set to have a certain fraction of its quantity issued, eg masterprod = 1l, issue 750ml, thus - 
             * the masterprod = 1l and smallprod = 750ml (1000ml - 750ml = 250ml which is 1/4 of a larger unit).
             * </summary>
             */
        }

        /// <summary>
        /// One entry per product and storage-area pair that loadData kept; getProductsToIssue reads
        /// balances back from here, matching each grid row by product and storage area.
        /// </summary>
        List<ProductDetailsStruct> mProductsList;

        private DataGridView StockGridView;
        private DataGridViewTextBoxColumn hdrStorageAreaName;
        private DataGridViewTextBoxColumn hdrCategory;
        private DataGridViewTextBoxColumn hdrSubCategory;
        private DataGridViewTextBoxColumn hdrProduct;
        private DataGridViewTextBoxColumn hdrDescription;
        private DataGridViewTextBoxColumn hdrUnitsAvail;
        private DataGridViewTextBoxColumn hdrMasterMeasurement;
        private DataGridViewTextBoxColumn hdrSmallUnitsAvail;
        private DataGridViewTextBoxColumn hdrSmallMeasurement;
        private DataGridViewTextBoxColumn hdrUnitsIssue;
        private DataGridViewTextBoxColumn hdrSmallerUnitsToIssue;
        private DataGridViewTextBoxColumn hdrSmallAvailFullFraction;
        private DataGridViewTextBoxColumn hdrStorageAreaID;
        private DataGridViewTextBoxColumn hdrCategoryID;
        private DataGridViewTextBoxColumn hdrSubCategoryID;

        /// <summary>
        /// Every method here works on StockGridView, so setting this swaps the grid they all use.
        /// </summary>
        public DataGridView DataGridViewReference
        {
            get { return StockGridView; }
            set { StockGridView = value; }
        }

        /// <summary>
        /// Set true at the end of initialize; nothing in this class reads it.
        /// </summary>
        public Boolean mInitialized = false;

        private System.ComponentModel.IContainer components = null;

        #region Constructor, Destructor
        /// <summary>
        /// default constructor
        /// </summary>
        public StockIssueProductsControl()
        {
            InitializeComponent();
            mProductsList = new List<ProductDetailsStruct>();
        }
        #endregion

        /// <summary>
        /// Initializes the datagridview.
        /// </summary>
        public void initialize()
        {
            // loadData must run first because it fills the rows that the layout pass below styles.
            loadData();
            setGridRestrictionsAndLayout();
            mInitialized = true;
        }

        /// <summary>
        /// Sets the datagridview readonly,lock,type restrictions and default cell styles and layout
        /// </summary>
        public void setGridRestrictionsAndLayout()
        {
            // Column-level default only; loadCacheData sets each row's own ValueType on the issue
            // cells.
            hdrUnitsIssue.ValueType = typeof(int);
            hdrUnitsAvail.DefaultCellStyle.Alignment = hdrUnitsIssue.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            //loop through each column in the grid
            for (int lcolCount = 0; lcolCount < StockGridView.ColumnCount; lcolCount++)
            {
                //assign a reference to the current column
                DataGridViewColumn column = StockGridView.Columns[lcolCount];
                // In the designer only hdrUnitsIssue and hdrSmallerUnitsToIssue are editable, so
                // every other column gets the grey background.
                if (column.ReadOnly)
                {
                    column.DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
                }
            }
        }

        /// <summary>
        /// Load data into gridview
        /// </summary>
        private void loadData()
        {
            Cursor = Cursors.WaitCursor;
            // Yields distinct product and storage-area pairs that have some BalanceAvail; the grid
            // is sorted again by product after filling.
            string lStrSQL = "SELECT DISTINCT SdlGoodsOnHand.ProductID ,StorageAreaID ,SdlProducts.Name " +
                                "FROM SdlGoodsOnHand " +
                                "INNER JOIN SdlProducts " +
                                "ON SdlGoodsOnHand.ProductID = SdlProducts.ProductID " +
                                "WHERE BalanceAvail > 0 " +
                                "ORDER BY SdlProducts.Name";
            StockGridView.Rows.Clear();
            // Rebuilt on each load, so entries from an earlier load never mix with the current
            // rows.
            mProductsList = new List<ProductDetailsStruct>();
            DataTable lDT = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lStrSQL));
            foreach (DataRow lRow in lDT.Rows)
            {
                SdhProduct lProduct = SdlCache.GetProduct(SdlDB.SQLGetId(lRow[0]));
                SdhProduct lSmallProduct = null;

                if (!lProduct.IsStockItem) continue; //Ignore mod items
                if (lProduct.SmallUnitsProductID > 0) lSmallProduct = SdlCache.GetProduct(lProduct.SmallUnitsProductID);
                // A product marked NeverIssued is kept only when it has a small product that can
                // itself be issued.
                if (lProduct.NeverIssued)
                {
                    if ((lSmallProduct == null) || (lSmallProduct.NeverIssued)) continue;
                }

                // The balance is fetched per product and area from the server, not taken from the
                // query's BalanceAvail.
                decimal lBalance = SdlDB.DBServer.GetProductBalanceInStorageArea(lProduct.ProductID, SdlDB.SQLGetId(lRow[1]));
                decimal lSmallBalance = 0;
                if (lBalance <= 0) continue; // Ignore those with nil balances
                // Measurement type 1 is formatted as ml/L and type 2 as mg/g/kg further down; bulk
                // balances are scaled up to litres or kilograms here.
                if (lProduct.IsBulkProduct)
                {
                    if (lProduct.MeasurementTypeID == 1) lBalance = lBalance / 1000; else if (lProduct.MeasurementTypeID == 2) lBalance = lBalance / 1000000;
                }
                else
                    if ((lProduct.MeasurementTypeID == 2) || (lProduct.MeasurementTypeID == 1)) lBalance = lBalance / (lProduct.SalesQuantity > 0 ? lProduct.SalesQuantity : 1);

                int lStorageAreaID = SdlDB.SQLGetId(lRow[1]);

                // All three values go by ref, so the balance, small balance and small product
                // stored below are whatever this helper leaves in them.
                SdlCache.doStockProductFractionUnits(lProduct, ref lBalance, ref lSmallBalance, ref lSmallProduct);

                ProductDetailsStruct lProductStruct = new ProductDetailsStruct
                {
                    Product = lProduct,
                    ProductBalance = lBalance,
                    StorageAreaID = lStorageAreaID,
                    SmallProductBalance = lSmallBalance,
                    SmallProduct = lSmallProduct
                };
                mProductsList.Add(lProductStruct);
            }

            loadCacheData();

            Cursor = Cursors.Default;

        }

        private void loadCacheData()
        {
            Cursor = Cursors.WaitCursor;

            StockGridView.Rows.Clear();
            object[] cells = null;
            String lMasterUnitH = String.Empty;
            String lSmallUnitH = String.Empty;
            // Detached before adding rows so the validation handler does not run on freshly loaded
            // rows; reattached after the loop.
            StockGridView.CellValueChanged -= StockGridView_CellValueChanged; // Mono's grid raises CellValueChanged for the rows added, .NET's does not
            foreach (ProductDetailsStruct lProdStruct in mProductsList)
            {
                // Sized to the column count and indexed by column position, so indices 0 to 14
                // must follow the AddRange order in InitializeComponent; indices 9 and 10, the
                // issue cells, stay null so entries start empty.
                cells = new object[StockGridView.ColumnCount];
                lMasterUnitH = SdlCache.GetProductMeasurementString(lProdStruct.Product);
                cells[0] = SdlCache.GetStorageAreaName(lProdStruct.StorageAreaID);
                cells[1] = SdlCache.GetProductTypeNameFromProductTypeID(lProdStruct.Product.ProductTypeID);
                cells[2] = SdlCache.GetSubCategoryName(lProdStruct.Product.SubCategoryID) == "Unknown" ? "< None >" : SdlCache.GetSubCategoryName(lProdStruct.Product.SubCategoryID);
                cells[3] = lProdStruct.Product.Name;
                cells[4] = lProdStruct.Product.Description;
                // The text is something like "4 x " plus the measurement; validation reads it back
                // through GetStockCellAmount, so changing this format affects those checks.
                cells[5] = lProdStruct.ProductBalance.ToString("0.####") + " x " + lMasterUnitH;
                cells[6] = lMasterUnitH;

                // When true, the smaller-units cells are greyed and made read-only below; it
                // becomes false only when a small product exists that is not NeverIssued.
                bool lShowSmallGrid = true;
                string lUnitName = "";
                if (lProdStruct.SmallProduct != null)
                {
                    if (!lProdStruct.SmallProduct.NeverIssued) lShowSmallGrid = false;
                    switch (lProdStruct.Product.MeasurementTypeID)
                    {
                        case 1:
                            // e.g. SalesQuantity 750 shows "750 ml", 1500 shows "1.5 L".
                            lUnitName = lProdStruct.SmallProduct.SalesQuantity < 1000 ? lProdStruct.SmallProduct.SalesQuantity.ToString("0.####") + " ml" : (lProdStruct.SmallProduct.SalesQuantity / 1000).ToString("0.####") + " L";
                            break;
                        case 2:
                            // e.g. 500 shows "500 mg", 250000 shows "250 g", 2000000 shows "2 kg";
                            // values from 1000 upward switch to grams.
                            lUnitName = lProdStruct.SmallProduct.SalesQuantity < 1000000 ? lProdStruct.SmallProduct.SalesQuantity > 999 ? (lProdStruct.SmallProduct.SalesQuantity / 1000).ToString("0.####") + " g" : lProdStruct.SmallProduct.SalesQuantity.ToString("0.####") + " mg" : (lProdStruct.SmallProduct.SalesQuantity / 1000000).ToString("0.####") + " kg";
                            break;
                    }
                    // Cells 7, 8 and 11 are filled only with a positive small balance; hidden cell
                    // 11 stays null otherwise, which the units check in the change handler treats
                    // as no small stock.
                    if (lProdStruct.SmallProductBalance > 0)
                    {
                        cells[7] = lProdStruct.SmallProductBalance.ToString("0.####") + " x " + lUnitName;
                        cells[8] = lUnitName;
                        cells[11] = lProdStruct.SmallProductBalance;
                    }
                }
                
                cells[12] = lProdStruct.StorageAreaID;
                // Pipe-joined category IDs for the hidden columns; nothing in this class reads
                // them back.
                cells[13] = lProdStruct.Product.ProductTypeID.ToString() + "|" + lProdStruct.Product.CategoryID2.ToString() +
                                "|" + lProdStruct.Product.CategoryID3.ToString() + "|" + lProdStruct.Product.CategoryID4.ToString() +
                                "|" + lProdStruct.Product.CategoryID5.ToString();
                cells[14] = lProdStruct.Product.SubCategoryID.ToString() + "|" + lProdStruct.Product.SubCategoryID2.ToString() +
                                "|" + lProdStruct.Product.SubCategoryID3.ToString() + "|" + lProdStruct.Product.SubCategoryID4.ToString() +
                                "|" + lProdStruct.Product.SubCategoryID5.ToString();
                StockGridView.Rows.Add(cells);

                // Bulk and measured products accept decimal entries; other products take Int32, so
                // a fraction there raises DataError. Rows.Count - 1 is the row just added, since
                // sorting happens only after the loop.
                if ((lProdStruct.Product.IsBulkProduct) || (lProdStruct.Product.MeasurementTypeID != 0))
                {
                    StockGridView.Rows[StockGridView.Rows.Count - 1].Cells[hdrUnitsIssue.Index].ValueType =
                        StockGridView.Rows[StockGridView.Rows.Count - 1].Cells[hdrSmallerUnitsToIssue.Index].ValueType = typeof(Decimal);
                }
                else
                    StockGridView.Rows[StockGridView.Rows.Count - 1].Cells[hdrUnitsIssue.Index].ValueType =
                        StockGridView.Rows[StockGridView.Rows.Count - 1].Cells[hdrSmallerUnitsToIssue.Index].ValueType = typeof(Int32);

                // The full-units cell is locked for NeverIssued products; such rows reach here
                // only because their small product can be issued.
                if (lProdStruct.Product.NeverIssued)
                {
                    StockGridView.Rows[StockGridView.Rows.Count - 1].Cells[hdrMasterMeasurement.Index].Style.BackColor =
                    StockGridView.Rows[StockGridView.Rows.Count - 1].Cells[hdrUnitsIssue.Index].Style.BackColor = System.Drawing.Color.Gainsboro;
                    StockGridView.Rows[StockGridView.Rows.Count - 1].Cells[hdrUnitsIssue.Index].ReadOnly = true;
                }
                if (lShowSmallGrid)
                {
                    StockGridView.Rows[StockGridView.Rows.Count - 1].Cells[hdrSmallMeasurement.Index].Style.BackColor = 
                    StockGridView.Rows[StockGridView.Rows.Count - 1].Cells[hdrSmallerUnitsToIssue.Index].Style.BackColor = System.Drawing.Color.Gainsboro;
                    StockGridView.Rows[StockGridView.Rows.Count - 1].Cells[hdrSmallerUnitsToIssue.Index].ReadOnly = true;
                }
            }
            // Removing first and adding here keeps exactly one subscription, however often the
            // grid is reloaded.
            StockGridView.CellValueChanged += StockGridView_CellValueChanged;
            StockGridView.Sort((DataGridViewColumn)hdrProduct, System.ComponentModel.ListSortDirection.Ascending);

            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Perform the issue stock function a requested user.
        /// </summary>
        /// <param name="pIssuingUserID">Populated with the UserID of the requested user performing the function.</param>
        public void IssueStock(int pIssuingUserID)
        {
            StringBuilder lIssueProductsString = new StringBuilder();
            // Slot 0 holds the items to issue, or null when the user cancelled the shortage
            // dialog; slot 1 holds the rows left out for short stock, or null when they were
            // cancelled or merged into slot 0.
            List<IssueStockStruct>[] lImmFinal = getProductsToIssue(ref lIssueProductsString);
            List<IssueStockStruct> lIssueProductsStruct = lImmFinal[0];
            List<IssueStockStruct> lNoStockToIssueProds = lImmFinal[1];
            if (lIssueProductsStruct == null) return;
            
            // Empty when no row had a quantity, or when every entered row was short and the user
            // chose Ignore.
            if (lIssueProductsStruct.Count <= 0)
            {
                MessageBox.Show("No quantities have been entered to be issued !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else
            {
                IssueReasons f = new IssueReasons();
                f.ShowDialog(this);
                // Closing the reason dialog without a reason aborts before anything is sent to the
                // server.
                if ((f.ReasonString == null) || (f.ReasonString.Length <= 0)) return;
                String lReasonString = f.ReasonString;
                String lUserName = SdlCache.DisplayName(pIssuingUserID);
                // The product list is cut to 297 characters plus "..." once it reaches 300, so the
                // confirmation box stays a usable size.
                if (MessageBox.Show("The following products will be issued to " + lUserName + " :\n" + (lIssueProductsString.Length < 300 ?
                                         lIssueProductsString.ToString() : lIssueProductsString.ToString().Substring(0, 297) + "...") + "\n\nReason : " + lReasonString + "\n\nContinue ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    SdlDB.DBServer.IssueStock(pIssuingUserID, lIssueProductsStruct, SdlCache.ActiveUserID, lReasonString);
                    
                    // After the server issue, stock on hand is reduced item by item with a
                    // negative quantity.
                    for (int i = 0; i < lIssueProductsStruct.Count; i++)
                    {
                        IssueStockStruct lFuncStruct = lIssueProductsStruct[i];
                        SdhProduct lProduct = SdlCache.GetProduct(lFuncStruct.ProductID);
                        if (lProduct.IsBulkProduct)
                        {
                            // Undoes the scaling in getIssueStockDetails, e.g. 1.5 L of a bulk
                            // product was sent as 1500 and is deducted here as 1.5.
                            if (lProduct.MeasurementTypeID == 1) lFuncStruct.Quantity = lFuncStruct.Quantity / 1000; else if (lProduct.MeasurementTypeID == 2) lFuncStruct.Quantity = lFuncStruct.Quantity / 1000000;
                        }
                        SdlDB.DBServer.UpdateStockOnHand(lFuncStruct.ProductID, lFuncStruct.StorageAreaID, lFuncStruct.Quantity * -1, false, SdlCache.ActiveUserID, 0, "");
                    }
                    string lActivity = createIssueActivityLogString(lUserName, lReasonString, lNoStockToIssueProds);
                    SdlDB.DBServer.AddActivity(lActivity, ActivityCategory.StockIssue, -1, SdlCache.ActiveUserID);
                    // Reloading refreshes balances and clears every entered quantity.
                    loadData();
                }
            }
        }

        private string createIssueActivityLogString(string pUserName, string pReason, List<IssueStockStruct> pNoStockToIssueProds)
        {
            StringBuilder lBuild = new StringBuilder("User issued stock to ").Append(pUserName).Append(", Reason: '").Append(pReason).Append("'");
            // The excluded list is present only when the user chose Ignore in the shortage dialog.
            if (pNoStockToIssueProds != null)
            {
                if (pNoStockToIssueProds.Count > 0)
                {
                    lBuild.AppendLine().Append("The following products were excluded from the issue due to insufficient stock:").AppendLine();
                    foreach (IssueStockStruct lProd in pNoStockToIssueProds)
                    {
                        lBuild.Append(SdlCache.GetProductName(lProd.ProductID));
                        // A separator is added unless the product is the last entry's product, so
                        // A, B, C gives "A, B, C".
                        if (pNoStockToIssueProds[pNoStockToIssueProds.Count-1].ProductID != lProd.ProductID)
                        {
                            lBuild.Append(", ");
                        }
                    }
                }
            }
            return lBuild.ToString();
        }

        private List<IssueStockStruct>[] getProductsToIssue(ref StringBuilder pIssueProductsString)
        {
            // Gathers the summary text for rows whose typed full units exceed the stored balance;
            // a non-empty result triggers the shortage dialog.
            StringBuilder lAkskkdBuild = new StringBuilder();
            List<IssueStockStruct> lIssueProductsStruct = new List<IssueStockStruct>();
            List<IssueStockStruct> lTmpIssueProdStructure = new List<IssueStockStruct>();
            foreach (DataGridViewRow R in this.StockGridView.Rows)
            {
                if (R.IsNewRow) continue;
                
                // Convert.ToDecimal turns a null cell into 0, so rows with both issue cells empty
                // or zero are skipped.
                if ((Convert.ToDecimal(R.Cells["hdrUnitsIssue"].Value) <= 0) && (Convert.ToDecimal(R.Cells[hdrSmallerUnitsToIssue.Index].Value) <= 0)) continue; //Ignore items with nil items to issue

                decimal lUnitsToIssue = Convert.ToDecimal(R.Cells["hdrUnitsIssue"].Value);
                // Found by product ID, looked up from the row's name, plus storage area, so grid
                // sorting does not matter; First throws when nothing matches.
                ProductDetailsStruct lProductStruct = mProductsList.First(P => (P.Product.ProductID == SdlCache.GetProductID(R.Cells["hdrProduct"].Value.ToString())) && (P.StorageAreaID == Convert.ToInt32(R.Cells["hdrStorageAreaID"].Value)));
                SdhProduct lProduct = lProductStruct.Product;
                SdhProduct lSmallProduct = null;
                if (lProduct.IsRecipe) continue; //Ignore recipes

                if (lProduct.SmallUnitsProductID > 0) lSmallProduct = SdlCache.GetProduct(lProduct.SmallUnitsProductID);
                if (lSmallProduct != null) //If a smaller unit was detected
                {
                    var lSmallItemsVal = R.Cells[hdrSmallerUnitsToIssue.Index].Value;
                    // Small units become a fraction of full units: with a 1000 ml master and a 750
                    // ml small product, 2 small units add 2 x 750 / 1000 = 1.5. Without a master
                    // SalesQuantity, type 1 divides by 1000 and type 2 by 1000000, which matches
                    // bulk balances held in litres or kilograms.
                    if ((lSmallItemsVal != null) && (lSmallItemsVal != DBNull.Value))
                        lUnitsToIssue += Convert.ToDecimal(lSmallItemsVal) * lSmallProduct.SalesQuantity / (lProduct.SalesQuantity > 0 ? lProduct.SalesQuantity : (lProduct.MeasurementTypeID == 1 ? 1000 : (lProduct.MeasurementTypeID == 2 ? 1000000 : 1)));
                }

                decimal lSmallQuantity = default(decimal);
                decimal lTmpQuantity = lUnitsToIssue;

                // The results are used only to choose whether the summary names the master or the
                // small product.
                SdlCache.doStockProductFractionUnits(lProduct, ref lTmpQuantity, ref lSmallQuantity, ref lSmallProduct);

                // Only the typed full units are compared with ProductBalance; smaller units
                // entered do not take part in this shortage test.
                if (lProductStruct.ProductBalance < Convert.ToDecimal(R.Cells["hdrUnitsIssue"].Value))
                {
                    lTmpIssueProdStructure.Add(getIssueStockDetails(lTmpQuantity, ref lAkskkdBuild, lProduct, lUnitsToIssue, lSmallProduct, lSmallQuantity, R));
                    continue;
                }
                lIssueProductsStruct.Add(getIssueStockDetails(lTmpQuantity, ref pIssueProductsString, lProduct, lUnitsToIssue, lSmallProduct, lSmallQuantity, R));
            }
            if (!string.IsNullOrEmpty(lAkskkdBuild.ToString()))
            {
                string lMsg = "No stock available for Product/s: " + lAkskkdBuild.ToString() + ". \nPlease select 'Ignore' to exclude these products from being issued, \n'Continue' to issue the products into a negative amount, \nelse select 'Cancel' to not proceed with the issuing of the products.";
                SemperMessageBox lDlg = new SemperMessageBox(lMsg, "Issue Stock", "Ignore", "Continue", "Cancel");
                lDlg.ShowDialog();
                // Ignore leaves the short rows out and returns them in slot 1; Continue merges
                // them, letting stock go negative; any other result, including closing the dialog,
                // nulls both lists so IssueStock returns.
                switch (lDlg.Result)
                {
                    case "Ignore":
                        break;
                    case "Continue":
                        pIssueProductsString.Append(lAkskkdBuild.ToString());
                        lIssueProductsStruct.AddRange(lTmpIssueProdStructure);
                        lTmpIssueProdStructure = null;
                        break;
                    default:
                    lIssueProductsStruct = null;
                    lTmpIssueProdStructure = null;
                        break;
                }
                
            }
            List<IssueStockStruct>[] lImmediateFinal = new List<IssueStockStruct>[2];
            lImmediateFinal[0] = lIssueProductsStruct;
            lImmediateFinal[1] = lTmpIssueProdStructure;

            return lImmediateFinal;
            
        }

        private IssueStockStruct getIssueStockDetails(decimal tmpQuantity, ref StringBuilder products, SdhProduct product, decimal unitsToIssue, SdhProduct smallProduct, decimal smallQuantity, DataGridViewRow R)
        {
            IssueStockStruct lFuncStruct = default(IssueStockStruct);
            // Fixed at -1 because only plain products are issued here; recipes were skipped
            // earlier.
            lFuncStruct.RecipeID = -1;
            if (product.IsBulkProduct)
            {
                if (product.MeasurementTypeID == 1)
                {
                    if ((tmpQuantity > 0) || (smallProduct == null)) products.Append("\n" + product.Name + " (" + unitsToIssue.ToString("0.####") + " Litre)"); else products.Append("\n" + smallProduct.Name + " (" + smallQuantity.ToString("0.####") + " units)");
                    // Bulk litres are sent in millilitres, e.g. 1.5 becomes 1500; IssueStock
                    // divides by 1000 again before deducting stock on hand.
                    unitsToIssue = unitsToIssue * 1000; lFuncStruct.Measurement = "ML";
                }
                else if (product.MeasurementTypeID == 2)
                {
                    if ((tmpQuantity > 0) || (smallProduct == null)) products.Append("\n" + product.Name + " (" + unitsToIssue.ToString("0.####") + " KG)"); else products.Append("\n" + smallProduct.Name + " (" + smallQuantity.ToString("0.####") + " units)");
                    // Bulk kilograms are multiplied by 1000000; bulk products with any other
                    // measurement type are neither scaled nor given a Measurement.
                    unitsToIssue = unitsToIssue * 1000000; lFuncStruct.Measurement = "KG";
                }
            }
            else
            {
                if ((tmpQuantity > 0) || (smallProduct == null)) products.Append("\n" + product.Name + " (" + unitsToIssue.ToString("0.####") + " units)"); else products.Append("\n" + smallProduct.Name + " (" + smallQuantity.ToString("0.####") + " units)");
                bool lFilledUnits = false;
                if (product.MeasurementTypeID == 1)
                {
                    // Uses the name of the cached volume whose ml amount equals the sale size,
                    // else falls back to text such as "750 ml".
                    foreach (var tmpUnitMeasurement in SdlCache.ProductVolumes)
                    {
                        if (product.SalesQuantity == (decimal)tmpUnitMeasurement.AmountInML)
                        {
                            lFuncStruct.Measurement = tmpUnitMeasurement.Name; lFilledUnits = true;
                            break;
                        }
                    }
                    if (!lFilledUnits)
                        lFuncStruct.Measurement = product.SalesQuantity.ToString() + " ml";
                }
                else if (product.MeasurementTypeID == 2)
                {
                    // Same lookup for weights; with no match, 250000 becomes "250 gram".
                    foreach (var tmpWeight in SdlCache.ProductWeights)
                    {
                        if (product.SalesQuantity == (decimal)tmpWeight.AmountInMG)
                        {
                            lFuncStruct.Measurement = tmpWeight.Name; lFilledUnits = true;
                            break;
                        }
                    }
                    if (!lFilledUnits)
                        lFuncStruct.Measurement = (product.SalesQuantity / 1000).ToString() + " gram";
                }
                else
                    lFuncStruct.Measurement = "Units";
            }
            // Non-bulk quantities stay in full units, including any fraction added from small
            // units.
            lFuncStruct.ProductID = product.ProductID; lFuncStruct.Quantity = unitsToIssue;
            lFuncStruct.StorageAreaID = Convert.ToInt32(R.Cells["hdrStorageAreaID"].Value);
            return lFuncStruct;
        }

        #region Validating and stock control

        private void StockGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex < 0) || (e.RowIndex < 0)) return;  // User might have just clicked on datagridview header

            // The cell's position in its row, which equals e.ColumnIndex; cases 9 and 10 are the
            // positions of hdrUnitsIssue and hdrSmallerUnitsToIssue in the AddRange order, so
            // reordering columns changes which cells are checked.
            var lSelectedColumn = StockGridView.Rows[e.RowIndex].Cells.IndexOf(StockGridView[e.ColumnIndex, e.RowIndex]);
            // Assigning 0 raises this event again for that cell; on that pass the value is set and
            // 0 passes no check.
            if ((StockGridView.Rows[e.RowIndex].Cells["hdrUnitsIssue"].Value == System.DBNull.Value) || (StockGridView.Rows[e.RowIndex].Cells["hdrUnitsIssue"].Value == null)) StockGridView.Rows[e.RowIndex].Cells["hdrUnitsIssue"].Value = 0;
            if ((StockGridView.Rows[e.RowIndex].Cells["hdrSmallerUnitsToIssue"].Value == System.DBNull.Value) || (StockGridView.Rows[e.RowIndex].Cells["hdrSmallerUnitsToIssue"].Value == null)) StockGridView.Rows[e.RowIndex].Cells["hdrSmallerUnitsToIssue"].Value = 0;

            switch (lSelectedColumn)
            {

                #region hdrIncludeInIssue
                case 0:
                    {
                        StockGridView.Rows[e.RowIndex].Cells["hdrUnitsIssue"].ReadOnly = Convert.ToInt32(StockGridView.Rows[e.RowIndex].Cells[e.ColumnIndex]) <= 0;
                        break;
                    }
                #endregion

                #region hdrUnitsIssue
                // Entries up to the full units shown are accepted; beyond that the small stock is
                // converted to full units, e.g. 4 available plus 2 x 750 / 1000 = 1.5 allows up to
                // 5.5, and 6 is reset to 0.
                case 9:
                    {
                        if (SdlCache.GetStockCellAmount(StockGridView.Rows[e.RowIndex].Cells["hdrUnitsIssue"].Value.ToString()) > 0) //If the units entered are not zero
                        {
                            if (StockGridView.Rows[e.RowIndex].Cells["hdrUnitsAvail"].Value.ToString().ToUpper() != "N/A")
                                if (SdlCache.GetStockCellAmount(StockGridView.Rows[e.RowIndex].Cells["hdrUnitsIssue"].Value.ToString()) > SdlCache.GetStockCellAmount(StockGridView.Rows[e.RowIndex].Cells["hdrUnitsAvail"].Value.ToString())) // And the units issuing are more than the total units available
                                {
                                    // Null means loadCacheData found no small balance for this
                                    // row.
                                    if (StockGridView.Rows[e.RowIndex].Cells[hdrSmallAvailFullFraction.Index].Value == null) // And there is no small units goods on hand available
                                    {
                                        MessageBox.Show("Units entered exceeds stock on hand.\nPlease reduce the units.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                        StockGridView.Rows[e.RowIndex].Cells[hdrUnitsIssue.Index].Value = 0; //Reset the units issue field
                                    }
                                    else 
                                    { // There is some small product units left, so now calculate the total additional units issued if it exceeds the available
                                        SdhProduct lProduct = SdlCache.GetProduct(SdlCache.GetProductID(StockGridView.Rows[e.RowIndex].Cells[hdrProduct.Index].Value.ToString()));
                                        SdhProduct lSmallProd = SdlCache.GetProduct(lProduct.SmallUnitsProductID);
                                        if (lSmallProd != null)
                                        {
                                            decimal lAdditionalUnits = Convert.ToDecimal(StockGridView.Rows[e.RowIndex].Cells[hdrSmallAvailFullFraction.Index].Value) * lSmallProd.SalesQuantity / (lProduct.SalesQuantity > 0 ? lProduct.SalesQuantity : (lProduct.MeasurementTypeID == 1 ? 1000 : (lProduct.MeasurementTypeID == 2 ? 1000000 : 1)));
                                            if (Convert.ToDecimal(StockGridView.Rows[e.RowIndex].Cells[hdrUnitsIssue.Index].Value) > SdlCache.GetStockCellAmount(StockGridView.Rows[e.RowIndex].Cells[hdrUnitsAvail.Index].Value.ToString()) + (lAdditionalUnits))
                                            {
                                                MessageBox.Show("Units entered exceeds stock on hand.\nPlease reduce the units .", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                                StockGridView.Rows[e.RowIndex].Cells["hdrUnitsIssue"].Value = 0; //Reset the units issue field
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show("Units entered exceeds stock on hand.\nPlease reduce the units .", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                            StockGridView.Rows[e.RowIndex].Cells["hdrUnitsIssue"].Value = 0;
                                        }
                                    }
                                }
                        }
                        break;
                    }
                #endregion

                #region hdrSmallerUnitsToIssue
                
                case 10:
                    {
                        // Compares the combined request with the combined stock, both in full
                        // units: with 4 full units and 1.5 of small stock, entering 5 full and 1
                        // small gives 5.75 > 5.5, so the small entry is reset.
                        if (SdlCache.GetStockCellAmount(StockGridView.Rows[e.RowIndex].Cells[hdrSmallerUnitsToIssue.Index].Value.ToString()) > 0) //If the smaller units entered are not zero
                        {
                            SdhProduct lProduct = SdlCache.GetProduct(SdlCache.GetProductID(StockGridView.Rows[e.RowIndex].Cells[hdrProduct.Index].Value.ToString()));
                            SdhProduct lSmallProd = SdlCache.GetProduct(lProduct.SmallUnitsProductID);
                            if (lSmallProd != null)
                            {
                                var lFullUnitVal = StockGridView.Rows[e.RowIndex].Cells[hdrUnitsIssue.Index].Value;
                                decimal lUnitsToIssue = Convert.ToDecimal(StockGridView.Rows[e.RowIndex].Cells[hdrSmallerUnitsToIssue.Index].Value) * lSmallProd.SalesQuantity / (lProduct.SalesQuantity > 0 ? lProduct.SalesQuantity : (lProduct.MeasurementTypeID == 1 ? 1000 : (lProduct.MeasurementTypeID == 2 ? 1000000 : 1))) +
                                                        (lFullUnitVal != null ? Convert.ToDecimal(lFullUnitVal) : 0);
                                // A null hidden small-stock cell converts to 0, leaving only the
                                // full units available.
                                decimal lTotalAvailable = Convert.ToDecimal(StockGridView.Rows[e.RowIndex].Cells[hdrSmallAvailFullFraction.Index].Value) * lSmallProd.SalesQuantity / (lProduct.SalesQuantity > 0 ? lProduct.SalesQuantity : (lProduct.MeasurementTypeID == 1 ? 1000 : (lProduct.MeasurementTypeID == 2 ? 1000000 : 1))) +
                                                        SdlCache.GetStockCellAmount(StockGridView.Rows[e.RowIndex].Cells[hdrUnitsAvail.Index].Value.ToString());
                                if (lUnitsToIssue > lTotalAvailable)
                                {
                                    MessageBox.Show("Units entered exceeds stock on hand.\nPlease reduce the units .", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    StockGridView.Rows[e.RowIndex].Cells[hdrSmallerUnitsToIssue.Index].Value = 0; //Reset the units issue field
                                }
                            }
                        }
                        break;
                    }
                #endregion
            }
        }

        /// <summary>
        /// Counts the digits, commas and periods in the text being edited: "2a" has 1 of 2, so it
        /// asks for numbers only; "2.5" in an Int32 cell matches all 3 characters, so it asks for
        /// whole numbers. The text is then cleared.
        /// </summary>
        private void StockGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        { //Throws error but *does not* cancel the user from typing.
            int lCount = System.Text.RegularExpressions.Regex.Matches(StockGridView.EditingControl.Text, "[0-9,.]").Count;
            MessageBox.Show(lCount != StockGridView.EditingControl.Text.Length ? "Please enter only numbers !" : "Please ensure you enter whole numbers\nif the product is not a bulk product !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            StockGridView.EditingControl.Text = "";
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal of the components container before the base control
            // disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the AddRange order of the columns fixes the positions used by the cell
        /// arrays in loadCacheData and by the switch in the change handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.StockGridView = new System.Windows.Forms.DataGridView();
            this.hdrStorageAreaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrSubCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrUnitsAvail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrMasterMeasurement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrSmallUnitsAvail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrSmallMeasurement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrUnitsIssue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrSmallerUnitsToIssue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrSmallAvailFullFraction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrStorageAreaID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrCategoryID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrSubCategoryID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.StockGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // StockGridView
            // 
            this.StockGridView.AllowUserToAddRows = false;
            this.StockGridView.AllowUserToResizeRows = false;
            this.StockGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StockGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.StockGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.hdrStorageAreaName,
            this.hdrCategory,
            this.hdrSubCategory,
            this.hdrProduct,
            this.hdrDescription,
            this.hdrUnitsAvail,
            this.hdrMasterMeasurement,
            this.hdrSmallUnitsAvail,
            this.hdrSmallMeasurement,
            this.hdrUnitsIssue,
            this.hdrSmallerUnitsToIssue,
            this.hdrSmallAvailFullFraction,
            this.hdrStorageAreaID,
            this.hdrCategoryID,
            this.hdrSubCategoryID});
            this.StockGridView.Location = new System.Drawing.Point(0, 0);
            this.StockGridView.Name = "StockGridView";
            this.StockGridView.RowHeadersVisible = false;
            this.StockGridView.Size = new System.Drawing.Size(843, 388);
            this.StockGridView.TabIndex = 18;
            this.StockGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.StockGridView_CellValueChanged);
            this.StockGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.StockGridView_DataError);
            // 
            // hdrStorageAreaName
            // 
            this.hdrStorageAreaName.HeaderText = "Storage Area";
            this.hdrStorageAreaName.Name = "hdrStorageAreaName";
            this.hdrStorageAreaName.ReadOnly = true;
            // 
            // hdrCategory
            // 
            this.hdrCategory.HeaderText = "Category";
            this.hdrCategory.Name = "hdrCategory";
            this.hdrCategory.ReadOnly = true;
            this.hdrCategory.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.hdrCategory.Visible = false;
            this.hdrCategory.Width = 110;
            // 
            // hdrSubCategory
            // 
            this.hdrSubCategory.HeaderText = "Sub Category";
            this.hdrSubCategory.Name = "hdrSubCategory";
            this.hdrSubCategory.ReadOnly = true;
            this.hdrSubCategory.Visible = false;
            this.hdrSubCategory.Width = 110;
            // 
            // hdrProduct
            // 
            this.hdrProduct.HeaderText = "Product";
            this.hdrProduct.Name = "hdrProduct";
            this.hdrProduct.ReadOnly = true;
            this.hdrProduct.Width = 110;
            // 
            // hdrDescription
            // 
            this.hdrDescription.HeaderText = "Description";
            this.hdrDescription.Name = "hdrDescription";
            this.hdrDescription.ReadOnly = true;
            // 
            // hdrUnitsAvail
            // 
            this.hdrUnitsAvail.HeaderText = "Full Master Units Available";
            this.hdrUnitsAvail.Name = "hdrUnitsAvail";
            this.hdrUnitsAvail.ReadOnly = true;
            this.hdrUnitsAvail.Width = 105;
            // 
            // hdrMasterMeasurement
            // 
            this.hdrMasterMeasurement.HeaderText = "Master Measurement";
            this.hdrMasterMeasurement.Name = "hdrMasterMeasurement";
            this.hdrMasterMeasurement.ReadOnly = true;
            this.hdrMasterMeasurement.Width = 105;
            // 
            // hdrSmallUnitsAvail
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.hdrSmallUnitsAvail.DefaultCellStyle = dataGridViewCellStyle1;
            this.hdrSmallUnitsAvail.HeaderText = "Smaller Units Available (Excludes Full Units)";
            this.hdrSmallUnitsAvail.Name = "hdrSmallUnitsAvail";
            this.hdrSmallUnitsAvail.ReadOnly = true;
            this.hdrSmallUnitsAvail.Width = 105;
            // 
            // hdrSmallMeasurement
            // 
            this.hdrSmallMeasurement.HeaderText = "Small Measurement";
            this.hdrSmallMeasurement.Name = "hdrSmallMeasurement";
            this.hdrSmallMeasurement.ReadOnly = true;
            this.hdrSmallMeasurement.Width = 105;
            // 
            // hdrUnitsIssue
            // 
            this.hdrUnitsIssue.HeaderText = "Full Master Units to Issue";
            this.hdrUnitsIssue.Name = "hdrUnitsIssue";
            this.hdrUnitsIssue.Width = 105;
            // 
            // hdrSmallerUnitsToIssue
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.hdrSmallerUnitsToIssue.DefaultCellStyle = dataGridViewCellStyle2;
            this.hdrSmallerUnitsToIssue.HeaderText = "Smaller Units (Excludes Full Units) to Issue";
            this.hdrSmallerUnitsToIssue.Name = "hdrSmallerUnitsToIssue";
            this.hdrSmallerUnitsToIssue.Width = 105;
            // 
            // hdrSmallAvailFullFraction
            // 
            this.hdrSmallAvailFullFraction.HeaderText = "";
            this.hdrSmallAvailFullFraction.Name = "hdrSmallAvailFullFraction";
            this.hdrSmallAvailFullFraction.ReadOnly = true;
            this.hdrSmallAvailFullFraction.Visible = false;
            // 
            // hdrStorageAreaID
            // 
            this.hdrStorageAreaID.HeaderText = "StorageAreaID";
            this.hdrStorageAreaID.Name = "hdrStorageAreaID";
            this.hdrStorageAreaID.ReadOnly = true;
            this.hdrStorageAreaID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.hdrStorageAreaID.Visible = false;
            // 
            // hdrCategoryID
            // 
            this.hdrCategoryID.HeaderText = "CategoryID";
            this.hdrCategoryID.Name = "hdrCategoryID";
            this.hdrCategoryID.ReadOnly = true;
            this.hdrCategoryID.Visible = false;
            // 
            // hdrSubCategoryID
            // 
            this.hdrSubCategoryID.HeaderText = "SubCategoryID";
            this.hdrSubCategoryID.Name = "hdrSubCategoryID";
            this.hdrSubCategoryID.ReadOnly = true;
            this.hdrSubCategoryID.Visible = false;
            // 
            // StockIssueProductsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.StockGridView);
            this.Name = "StockIssueProductsControl";
            this.Size = new System.Drawing.Size(843, 388);
            ((System.ComponentModel.ISupportInitialize)(this.StockGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
