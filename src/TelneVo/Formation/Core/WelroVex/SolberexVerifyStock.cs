/*
 * Finds stock products whose stored on-hand balance does not match a balance rebuilt from their
 * movement totals, lists them, and lets the user post the differences back as goods-received lines
 * or stock losses. The constructor runs loadData, which fills mOutdatedProductsDetails through a
 * scratch StockVerify table, and then packListView, which turns that list into rows of
 * ProductsListView. A mouse-down records the row and point, the following click places
 * CostPriceTextBox over an editable New Cost Price cell, and Enter or losing focus writes the text
 * back into that cell. CorrectButton_Click reads those cells, writes receipts under a "SEMPER
 * VERIFY STOCK" order number or stock losses, then reloads. The Fix path cancels stock-issued
 * transactions, lists the venue's uncosted stock-variance totals in FixListView, and
 * UpdateCostButton_Click prices and posts them in the same way.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;
using Enums = SdlBase.SemperWCF.Enums;

namespace WelroVex
{
    public partial class SolberexVerifyStock : FormTemplate
    {
        /// <summary>
        /// Row under the last mouse-down in either list view. The click handler and the write-back
        /// handlers index into it, so a mouse-down over a row has to come before a cell can be
        /// edited.
        /// </summary>
        ListViewItem mLI;
        /// <summary>
        /// Mouse-down coordinates. MouseClick hit-tests these saved values rather than its own
        /// event coordinates.
        /// </summary>
        int mItemSelectedX;
        int mItemSelectedY;
        /// <summary>
        /// Column index of the cell being edited. The click handler sets it; the text filter and
        /// both write-back handlers read it.
        /// </summary>
        int subItemSelected;
        /// <summary>
        /// Cell text when editing starts, copied into the edit box so the user begins from the
        /// current value.
        /// </summary>
        string subItemText;
        /// <summary>
        /// Products whose rebuilt balance differs from the stored one. loadData only appends to it,
        /// so CorrectButton_Click clears it before reloading to avoid listing products twice.
        /// </summary>
        List<StockVerifyDetails> mOutdatedProductsDetails = new List<StockVerifyDetails>();

        public SolberexVerifyStock()
        {
            // The controls must exist before packListView fills ProductsListView. All the
            // verification queries run here, before the form is shown.
            InitializeComponent();

            loadData();
            packListView();
        }

        #region Methods
        /// <summary>
        /// For each product, takes the stored balance in sales units and totals receipts, sales,
        /// issues, stock-take variance, losses and reversals. Recipe sales and small-unit movements
        /// are converted and added in. A product is kept only when receipts minus all outflows
        /// differs from the balance.
        /// </summary>
        private void loadData()
        {
            // The wait dialog stays up until kill is called at the end of this method.
            SulWaitDiag mWaitScreen = new SulWaitDiag("Verifying Stock.\nPlease Wait...", "Verify Stock");

            // Drops a StockVerify table left by an earlier run, because the CREATE TABLE below
            // fails if the table already exists.
            SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("IF OBJECT_ID('dbo.StockVerify', 'U') IS NOT NULL DROP TABLE dbo.StockVerify"));

            SdhProduct Product;
            // Only active, purchasable products flagged as stock items are checked, in name order.
            String Sql = "SELECT ProductID FROM SdlProducts WHERE StockItem=" + SdlDB.SQLBoolean(true) + " AND IsActive=" + SdlDB.SQLBoolean(true) + " AND CanBePurchased=" + SdlDB.SQLBoolean(true) + " ORDER BY Name";
            DataTable DT = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

            // Every column is nullable because each SUM subquery yields NULL when it matches no
            // rows.
            Sql = "CREATE TABLE StockVerify(ProductID INT NULL, GRV FLOAT NULL,Sales FLOAT NULL,Issued FLOAT NULL,StockTakeVariance FLOAT NULL,StockLoss FLOAT NULL,ReversedProcess FLOAT NULL, SmallProductID INT NULL)";
            SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

            foreach (DataRow R1 in DT.Rows)
            {
                int ProductID = SdlDB.SQLGetId(R1[0]);
                // Balance across all storage areas, still in stored units; it is converted below.
                decimal value = SdlDB.DBServer.GetProductBalanceInAllStorageAreas(ProductID);

                try
                {
                    Product = SdlCache.GetProduct(ProductID);

                    // Converts the stored balance to sales units, rounded to 2 places. For
                    // example, a balance of 2250 with SalesQuantity 750 gives 3.00. This applies
                    // only to measured products with a positive SalesQuantity.
                    if (Product.MeasurementTypeID > 0 && Product.SalesQuantity > 0)
                        value = Math.Round((decimal)(value / Product.SalesQuantity), 2);

                    // Bulk products are further divided into litres or kilograms. For example,
                    // 2500 ml becomes 2.5. When SalesQuantity is also positive, this division
                    // follows the one above.
                    if (Product.IsBulkProduct)
                    {
                        if (Product.MeasurementTypeID == 1) //ml
                            value = value / (decimal)1000;
                        else if (Product.MeasurementTypeID == 2) //mg
                            value = value / (decimal)1000000;
                    }
                }
                catch
                {
                    // A product that cannot be loaded, or whose conversion throws, is left out of
                    // the list entirely.
                    continue;
                }

                // Removes any existing row for this product before inserting a fresh one. A row
                // can already exist because the small-unit branch below inserts rows keyed by a
                // small product's ID, and that ID may also appear in the outer list.
                Sql = "DELETE FROM StockVerify WHERE ProductID=" + SdlDB.SQLGetId(ProductID).ToString() + " INSERT INTO StockVerify(ProductID, GRV,Sales,Issued,StockTakeVariance,StockLoss,ReversedProcess,SmallProductID) ";
                Sql += "SELECT " + SdlDB.SQLGetId(ProductID).ToString() + ",";
                // Receipts leave out orders whose number starts with 'SEMPER VARIANCE'.
                Sql += "(SELECT SUM(NumUnitsReceived) FROM SdlGoodsReceivedDetail WHERE ProductID=" + SdlDB.SQLSetIdStr(ProductID) + " AND OrderNumber IN (SELECT OrderNumber FROM SdlGoodsReceivedHeader WHERE OrderNumber NOT LIKE 'SEMPER VARIANCE%')),";
                // Sales are uncancelled, stock-updated, POS-printed transactions whose comments do
                // not mark a stock issue or stock variance. Rows with NULL Comments are also left
                // out, because NOT LIKE and <> are not true for NULL in SQL.
                Sql += "(SELECT SUM(Quantity) FROM SdTransactions WHERE ProductID=" + SdlDB.SQLSetIdStr(ProductID) + " AND Cancel_TransactionID IS NULL AND StockUpdated=" + SdlDB.SQLBoolean(true) + " AND IsPOSPrinted=" + SdlDB.SQLBoolean(true) + " AND Comments NOT LIKE 'Stock Issued%' AND Comments <> 'Stock Variance'),";
                Sql += "(SELECT SUM(Quantity) FROM SdlIssuedStock WHERE ProductID=" + SdlDB.SQLSetIdStr(ProductID) + "),";
                // Each completed stock take adds recorded balance minus units counted, with NULL
                // read as 0. For example, a system balance of 10 and a count of 8 adds 2, which is
                // then subtracted from expected stock.
                Sql += "(SELECT SUM(ISNULL(BalanceAvailable,0) - ISNULL(UnitsRecorded,0)) FROM SdlStockTake WHERE ProductID=" + SdlDB.SQLSetIdStr(ProductID) + " AND IsTransCreated=" + SdlDB.SQLBoolean(true) + "),";
                Sql += "(SELECT SUM(Quantity) FROM SdlStockLoss WHERE ProductID=" + SdlDB.SQLSetIdStr(ProductID) + "),";
                // Reversals are cancelled transactions that updated stock, were not excluded from
                // stock, and whose effective date is not after their change date.
                Sql += "(SELECT SUM(Quantity) FROM SdTransactions WHERE ProductID=" + SdlDB.SQLSetIdStr(ProductID) + " AND Cancel_TransactionID IS NOT NULL AND StockUpdated=" + SdlDB.SQLBoolean(true) + " AND StockExcluded=" + SdlDB.SQLBoolean(false) + " AND DateEffective<=DateChanged),";
                // Links to a smaller-unit product whose movements are folded into this product's
                // totals below.
                Sql += "(SELECT SmallUnitProductID FROM SdlProducts WHERE ProductID=" + SdlDB.SQLSetIdStr(ProductID) + ") as SmallProductID";
                SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

                // Reads back the single row just written. The DELETE before the INSERT keeps it to
                // one row per product.
                Sql = "SELECT GRV,Sales,Issued,StockTakeVariance,StockLoss,ReversedProcess,SmallProductID FROM StockVerify WHERE ProductID=" + SdlDB.SQLGetId(ProductID).ToString();
                DataTable DT2 = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

                foreach (DataRow R2 in DT2.Rows)
                {
                    decimal GRV = SdlDB.SQLGetDecimal(R2[0]);
                    decimal Sales = SdlDB.SQLGetDecimal(R2[1]);
                    decimal Issued = SdlDB.SQLGetDecimal(R2[2]);
                    decimal StockTakeVariance = SdlDB.SQLGetDecimal(R2[3]);
                    decimal StockLoss = SdlDB.SQLGetDecimal(R2[4]);
                    decimal ReversedProcess = SdlDB.SQLGetDecimal(R2[5]);
                    int SmallProductID = SdlDB.SQLGetId(R2[6]);

                    // Small-unit branch: totals the small product's outflows, adds its recipe
                    // usage, converts the totals into the parent's units and adds them to the
                    // parent's totals.
                    if (SmallProductID > 0)
                    {
                        // This insert leaves GRV, StockTakeVariance and SmallProductID NULL in the
                        // small product's row, because only its outflows are needed.
                        Sql = "DELETE FROM StockVerify WHERE ProductID=" + SdlDB.SQLGetId(SmallProductID).ToString() + " INSERT INTO StockVerify(ProductID, Sales,Issued,StockLoss,ReversedProcess) ";
                        Sql += "SELECT " + SdlDB.SQLGetId(SmallProductID).ToString() + ",";
                        Sql += "(SELECT SUM(Quantity) FROM SdTransactions WHERE ProductID=" + SdlDB.SQLSetIdStr(SmallProductID) + " AND Cancel_TransactionID IS NULL AND StockUpdated=" + SdlDB.SQLBoolean(true) + " AND IsPOSPrinted=" + SdlDB.SQLBoolean(true) + " AND Comments NOT LIKE 'Stock Issued%' AND Comments <> 'Stock Variance'),";
                        Sql += "(SELECT SUM(Quantity) FROM SdlIssuedStock WHERE ProductID=" + SdlDB.SQLSetIdStr(SmallProductID) + "),";
                        Sql += "(SELECT SUM(Quantity) FROM SdlStockLoss WHERE ProductID=" + SdlDB.SQLSetIdStr(SmallProductID) + "),";
                        Sql += "(SELECT SUM(Quantity) FROM SdTransactions WHERE ProductID=" + SdlDB.SQLSetIdStr(SmallProductID) + " AND Cancel_TransactionID IS NOT NULL AND StockUpdated=" + SdlDB.SQLBoolean(true) + " AND StockExcluded=" + SdlDB.SQLBoolean(false) + " AND DateEffective<=DateChanged)";
                        SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

                        Sql = "SELECT Sales,Issued,StockLoss,ReversedProcess FROM StockVerify WHERE ProductID=" + SdlDB.SQLGetId(SmallProductID).ToString();
                        DataTable DT3 = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

                        foreach (DataRow R3 in DT3.Rows)
                        {
                            decimal SaleS = SdlDB.SQLGetDecimal(R3[0]);
                            decimal IssueS = SdlDB.SQLGetDecimal(R3[1]);
                            decimal LossT = SdlDB.SQLGetDecimal(R3[2]);
                            decimal ReversedT = SdlDB.SQLGetDecimal(R3[3]);

                            // Recipes containing the small product; each recipe sale uses some
                            // quantity of it.
                            Sql = "SELECT RecipeID FROM SdlRecipeProductsQty WHERE ProductID=" + SdlDB.SQLGetId(SmallProductID).ToString();
                            DataTable DT4 = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

                            foreach (DataRow R4 in DT4.Rows)
                            {
                                int rID = SdlDB.SQLGetId(R4[0]);

                                // Column 0 is the recipe product's net transaction quantity:
                                // uncancelled stock-updated sales plus qualifying reversals, under
                                // the same reversal rules as above. Column 2 is the recipe
                                // product's stock-loss total. Column 1 is read by neither loop.
                                Sql = "SELECT SUM(T.Quantity),(SELECT R.Quantity FROM SdlRecipeProductsQty R WHERE R.ProductID=" + SdlDB.SQLGetId(SmallProductID).ToString() + " AND R.RecipeID=" + SdlDB.SQLGetId(rID).ToString() + "),(SELECT SUM(Quantity) FROM SdlStockLoss L WHERE L.ProductID=" + SdlDB.SQLGetId(rID).ToString() + ") ";
                                Sql += "FROM SdTransactions T WHERE T.ProductID=" + SdlDB.SQLGetId(rID).ToString() + " AND ((Cancel_TransactionID IS NULL AND StockUpdated=" + SdlDB.SQLBoolean(true) + ") OR (Cancel_TransactionID IS NOT NULL AND StockUpdated=" + SdlDB.SQLBoolean(true) + " AND StockExcluded=" + SdlDB.SQLBoolean(false) + " AND DateEffective<=DateChanged))";
                                DataTable DT5 = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

                                foreach (DataRow R5 in DT5.Rows)
                                {
                                    decimal SaleS2 = SdlDB.SQLGetDecimal(R5[0]);
                                    decimal LossT2 = SdlDB.SQLGetDecimal(R5[2]);

                                    // A recipe with neither sales nor losses adds nothing, so the
                                    // recipe-quantity lookup is skipped for it.
                                    if (SaleS2 <= 0 && LossT2 <= 0)
                                        continue;

                                    // Uses the recipe quantity as of now, so all past sales are
                                    // weighted by today's recipe.
                                    decimal recQty = SdlDB.DBServer.GetRecipeProductQuantity(rID, SmallProductID, DateTime.Now);

                                    // The loss uses the recipe quantity before the unit conversion
                                    // below; only the sales term uses the converted value.
                                    LossT2 = recQty * LossT2;

                                    // Converts using the parent product's measurement. For
                                    // example, with a non-bulk parent of SalesQuantity 750 and a
                                    // recipe quantity of 25, recQty becomes 25/750, and 30 recipe
                                    // sales add 1 to Sales.
                                    if (Product.IsBulkProduct)
                                    {
                                        if (Product.MeasurementTypeID == 1) //ml
                                            recQty = recQty / (decimal)1000;
                                        else if (Product.MeasurementTypeID == 2) //mg
                                            recQty = recQty / (decimal)1000000;
                                    }
                                    else
                                    {
                                        if (Product.SalesQuantity > 0)
                                            recQty = recQty / Product.SalesQuantity;
                                    }

                                    Sales += SaleS2 * recQty;
                                    StockLoss += LossT2;
                                }
                            }

                            // The small product must be in the cache and have a positive
                            // SalesQuantity for its own totals to count. Recipe usage already
                            // added above stays in either case.
                            SdhProduct Product1 = SdlCache.GetProduct(SmallProductID);

                            if (Product1 == null)
                                continue;

                            if (Product1.SalesQuantity <= 0)
                                continue;


                            // Scales the small product's counts into parent units. For a bulk ml
                            // parent, 60 sales of a 25 ml small product add 60 × 25 / 1000 = 1.5
                            // litres.
                            if (Product.IsBulkProduct)
                            {
                                if (Product.MeasurementTypeID == 1) //ml
                                {
                                    SaleS = SaleS * (Product1.SalesQuantity / (decimal)1000);
                                    IssueS = IssueS * (Product1.SalesQuantity / (decimal)1000);
                                    LossT = LossT * (Product1.SalesQuantity / (decimal)1000);
                                    ReversedT = ReversedT * (Product1.SalesQuantity / (decimal)1000);
                                }
                                else if (Product.MeasurementTypeID == 2) //mg
                                {
                                    SaleS = SaleS * (Product1.SalesQuantity / (decimal)1000000);
                                    IssueS = IssueS * (Product1.SalesQuantity / (decimal)1000000);
                                    LossT = LossT * (Product1.SalesQuantity / (decimal)1000000);
                                    ReversedT = ReversedT * (Product1.SalesQuantity / (decimal)1000000);
                                }
                            }
                            else
                            {
                                // Non-bulk parents are scaled by the ratio of the small product's
                                // SalesQuantity to the parent's. A parent SalesQuantity of zero
                                // leaves the small product's counts unscaled.
                                if (Product.SalesQuantity > 0)
                                {
                                    SaleS = SaleS * (Product1.SalesQuantity / Product.SalesQuantity);
                                    IssueS = IssueS * (Product1.SalesQuantity / Product.SalesQuantity);
                                    LossT = LossT * (Product1.SalesQuantity / Product.SalesQuantity);
                                    ReversedT = ReversedT * (Product1.SalesQuantity / Product.SalesQuantity);
                                }
                            }

                            Sales += SaleS;
                            Issued += IssueS;
                            StockLoss += LossT;
                            ReversedProcess += ReversedT;
                        }
                    }

                    // Same recipe pass as above, this time for the product itself as an
                    // ingredient.
                    Sql = "SELECT RecipeID FROM SdlRecipeProductsQty WHERE ProductID=" + SdlDB.SQLGetId(ProductID).ToString();
                    DataTable DT6 = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

                    foreach (DataRow R6 in DT6.Rows)
                    {
                        int rID = SdlDB.SQLGetId(R6[0]);

                        Sql = "SELECT SUM(T.Quantity),(SELECT R.Quantity FROM SdlRecipeProductsQty R WHERE R.ProductID=" + SdlDB.SQLGetId(ProductID).ToString() + " AND R.RecipeID=" + SdlDB.SQLGetId(rID).ToString() + "),(SELECT SUM(Quantity) FROM SdlStockLoss L WHERE L.ProductID=" + SdlDB.SQLGetId(rID).ToString() + ") ";
                        Sql += "FROM SdTransactions T WHERE T.ProductID=" + SdlDB.SQLGetId(rID).ToString() + " AND ((Cancel_TransactionID IS NULL AND StockUpdated=" + SdlDB.SQLBoolean(true) + ") OR (Cancel_TransactionID IS NOT NULL AND StockUpdated=" + SdlDB.SQLBoolean(true) + " AND StockExcluded=" + SdlDB.SQLBoolean(false) + " AND DateEffective<=DateChanged))";
                        DataTable DT7 = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

                        foreach (DataRow R7 in DT7.Rows)
                        {
                            decimal SaleS2 = SdlDB.SQLGetDecimal(R7[0]);
                            decimal LossT2 = SdlDB.SQLGetDecimal(R7[2]);

                            if (SaleS2 <= 0 && LossT2 <= 0)
                                continue;

                            // Recipe quantity of this product in the recipe as of now.
                            decimal recQty = SdlDB.DBServer.GetRecipeProductQuantity(rID, ProductID, DateTime.Now);

                            LossT2 = recQty * LossT2;

                            if (Product.IsBulkProduct)
                            {
                                if (Product.MeasurementTypeID == 1) //ml
                                    recQty = recQty / (decimal)1000;
                                else if (Product.MeasurementTypeID == 2) //mg
                                    recQty = recQty / (decimal)1000000;
                            }
                            else
                            {
                                // Converts to the product's sales units. For example, recipe
                                // quantity 50 with SalesQuantity 1000 gives 0.05 per recipe sale.
                                if (Product.SalesQuantity > 0)
                                    recQty = recQty / Product.SalesQuantity;
                            }

                            Sales += SaleS2 * recQty;
                            StockLoss += LossT2;
                        }
                    }

                    // Brings the stock-take variance into the units used for the balance. Bulk
                    // products are divided by 1000 or 1000000; measured non-bulk products are
                    // divided by their SalesQuantity.
                    if (Product.IsBulkProduct)
                    {
                        if (Product.MeasurementTypeID == 1) //ml
                            StockTakeVariance = StockTakeVariance / (decimal)1000;
                        else if (Product.MeasurementTypeID == 2) //mg
                            StockTakeVariance = StockTakeVariance / (decimal)1000000;
                    }
                    else
                    {
                        if (Product.MeasurementTypeID != 0 && Product.SalesQuantity > 0)
                            StockTakeVariance = StockTakeVariance / Product.SalesQuantity;
                    }

                    // Expected stock is GRV − (Sales + StockTakeVariance + StockLoss +
                    // ReversedProcess + Issued). For example, 100 − (60 + 2 + 3 + 0 + 5) = 30, so
                    // a balance of 30 skips the product and 29.5 lists it. Only the balance is
                    // rounded, and the match must be exact.
                    if ((GRV - (Sales + StockTakeVariance + StockLoss + ReversedProcess + Issued)) == value)
                        continue;

                    // Keeps the separate parts so packListView can show each one and recompute the
                    // variance.
                    StockVerifyDetails Struct = new StockVerifyDetails()
                    {
                        ProductID = ProductID,
                        GoodsReceived = GRV,
                        Sales = Sales,
                        StockTakeVariance = StockTakeVariance,
                        StockLoss = StockLoss,
                        ReversedProcess = ReversedProcess,
                        StockOnHand = value,
                        Issued = Issued
                    };

                    mOutdatedProductsDetails.Add(Struct);
                }
            }

            // Drops the scratch table; the next run starts with a new CREATE TABLE.
            Sql = "DROP TABLE StockVerify";
            SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

            mWaitScreen.kill();
        }

        /// <summary>
        /// Builds one row per mismatched product, with subitems in the designer's column order.
        /// Each row's Tag holds the product ID that CorrectButton_Click posts against.
        /// </summary>
        private void packListView()
        {
            ProductsListView.BeginUpdate();
            ProductsListView.Items.Clear();

            foreach (StockVerifyDetails Details in this.mOutdatedProductsDetails)
            {
                ListViewItem LI = new ListViewItem(SdlCache.GetProductName(Details.ProductID));

                // Unit label: Litre or KG for bulk products; for other measured products, the name
                // of the volume or weight whose amount equals SalesQuantity. Anything unmatched
                // stays "Units".
                String measure = "Units";
                SdhProduct Product = SdlCache.GetProduct(Details.ProductID);

                if (Product.IsBulkProduct)
                {
                    if (Product.MeasurementTypeID == 1) //ml
                        measure = "Litre";
                    else if (Product.MeasurementTypeID == 2) //mg
                        measure = "KG";
                }
                else
                {
                    if (Product.MeasurementTypeID == 1) //ml
                    {
                        foreach (ProductVolume PV in SdlCache.ProductVolumes)
                        {
                            if (Product.SalesQuantity == PV.AmountInML)
                            {
                                measure = PV.Name;
                                break;
                            }
                        }
                    }
                    else if (Product.MeasurementTypeID == 2) //mg
                    {
                        foreach (ProductWeight PW in SdlCache.ProductWeights)
                        {
                            if (Product.SalesQuantity == PW.AmountInMG)
                            {
                                measure = PW.Name;
                                break;
                            }
                        }
                    }
                }

                LI.SubItems.Add(measure);

                decimal todayRate = 0.0M;

                // Today's sales price. Unit holds comma-separated values indexed by day of the
                // month, so on the 15th RA[14] is read. With no matching rate row, 0.00 is shown.
                DataTable DT = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT TOP 1 Unit FROM SdMonthRates WHERE ProductID=" + SdlDB.SQLSetIdStr(Product.ProductID) + " AND MonthVal=" + SdlDB.SQLSetIdStr(DateTime.Now.Month) + " AND YearVal=" + SdlDB.SQLSetIdStr(DateTime.Now.Year) + " AND RateNameID=" + SdlDB.SQLSetIdStr(SdlCache.ActiveVenueDefaultRateNameID) + " AND IsActive=" + SdlDB.SQLBoolean(true)));

                foreach (DataRow R1 in DT.Rows)
                {
                    String[] RA = SdlDB.SQLGetString(R1[0]).Split(Convert.ToChar(","));
                    todayRate = Convert.ToDecimal(RA[DateTime.Now.Day-1]);
                }

                LI.SubItems.Add(todayRate.ToString("0.00"));

                decimal LastPrice = SdlDB.DBServer.GetProductLastPrice(Details.ProductID);

                // The last cost price fills two columns. When it is positive, it is also the
                // pre-filled New Cost Price. When it is zero, New Cost Price is left empty; that
                // is the case the click handler opens for editing, and CorrectButton_Click
                // requires it to be filled.
                LI.SubItems.Add(LastPrice.ToString("0.00"));
                LI.SubItems.Add(LastPrice > 0 ? LastPrice.ToString("0.00") : "");
                LI.SubItems.Add(Details.StockOnHand.ToString());
                LI.SubItems.Add(Details.GoodsReceived.ToString());
                LI.SubItems.Add(Details.StockLoss.ToString("0.####"));
                // Stored stock-take variance is positive for a shortfall, so it is negated here
                // and displays as a negative movement.
                LI.SubItems.Add((Details.StockTakeVariance * -1).ToString());
                LI.SubItems.Add(Details.Sales.ToString());
                LI.SubItems.Add(Details.Issued.ToString());
                LI.SubItems.Add(Details.ReversedProcess.ToString());
                // Variance = StockOnHand − expected. For example, 29.5 − 30 = −0.5.
                // CorrectButton_Click parses this column: positive values become receipts and
                // other values become losses.
                decimal sStockOH = Details.GoodsReceived - (Details.ReversedProcess + Details.Sales + Details.StockLoss + Details.StockTakeVariance + Details.Issued);
                decimal sVariance = Details.StockOnHand - sStockOH;
                LI.SubItems.Add(sVariance.ToString("0.####"));

                LI.Tag = Details.ProductID;

                ProductsListView.Items.Add(LI);
            }

            ProductsListView.Sort();

            ProductsListView.EndUpdate();
        }

        #endregion

        #region Event handlers

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shared by both list views. Stores the row and point for the MouseClick that follows.
        /// </summary>
        private void ProductsListView_MouseDown(object sender, MouseEventArgs e)
        {
            ListView LV = (ListView)sender;
            this.mLI = LV.GetItemAt(e.X, e.Y);
            this.mItemSelectedX = e.X;
            this.mItemSelectedY = e.Y;
        }

        /// <summary>
        /// Enter (13) copies the edit box text into the cell and hides the box; Escape (27) hides
        /// it.
        /// </summary>
        private void editBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                this.mLI.SubItems[subItemSelected].Text = this.CostPriceTextBox.Text;
                this.CostPriceTextBox.Hide();
            }

            if (e.KeyChar == 27)
                this.CostPriceTextBox.Hide();
        }

        /// <summary>
        /// Leaving the edit box writes its text into the cell, as Enter does.
        /// </summary>
        private void FocusOver(object sender, EventArgs e)
        {
            this.mLI.SubItems[subItemSelected].Text = this.CostPriceTextBox.Text;
            this.CostPriceTextBox.Hide();
        }

        /// <summary>
        /// Opens the edit box over a New Cost Price cell. In ProductsListView this happens only
        /// when Last Cost Price is 0 and the product has no goods-received detail rows. In
        /// FixListView it happens for any New Cost Price cell.
        /// </summary>
        private void ProductsListView_MouseClick(object sender, MouseEventArgs e)
        {
            ListView LV = (ListView)sender;
            ListViewHitTestInfo info = LV.HitTest(this.mItemSelectedX, this.mItemSelectedY);

            // A click outside any cell, or below the last row, ends here.
            if (info.SubItem == null) return;

            int col = info.Item.SubItems.IndexOf(info.SubItem);

            if (LV == ProductsListView)
            {
                // Reads the selected row. FullRowSelect with MultiSelect off makes the clicked row
                // the single selection. The Last Cost Price text is the "0.00" form written by
                // packListView.
                if (col != hdrNewCostPrice.Index || Convert.ToDecimal(ProductsListView.SelectedItems[0].SubItems[hdrLastCostPrice.Index].Text) != 0)
                    return;

                if (col == hdrNewCostPrice.Index)
                    if (SdlDB.DBServer.CountRows("SdlGoodsReceivedDetail", "WHERE ProductID=" + SdlDB.SQLSetIdStr((int)info.Item.Tag)) > 0)
                        return;
            }
            else if (LV == FixListView)
            {
                if (col != hdrNewCostPriceFix.Index)
                    return;
            }

            // Finds the clicked column's left edge by adding up the widths of the columns before
            // it. For New Cost Price (index 4) in ProductsListView, 130 + 80 + 70 + 85 = 365.
            int subItemX = 0;
            int subItemL = 0;

            for (int i = 0; i < col + 1; i++)
            {
                subItemL = subItemX;
                subItemX += LV.Columns[i].Width;
            }

            this.subItemSelected = col;
            this.subItemText = this.mLI.SubItems[subItemSelected].Text;

            #region Editable textbox
            this.CostPriceTextBox.TextAlign = HorizontalAlignment.Right; ;
            // Sized to the column width and the row height.
            this.CostPriceTextBox.Size = new Size(LV.Columns[col].Width, this.mLI.Bounds.Bottom - this.mLI.Bounds.Top);
            // Row bounds are in list-view coordinates while the box is on the form, so offsets are
            // added. The Y offset matches the lists' top of 12 on the form.
            this.CostPriceTextBox.Location = new Point(subItemL + 10, this.mLI.Bounds.Y + 12);
            this.CostPriceTextBox.Show();
            // The text is set after the box is shown, and all of it is selected so typing replaces
            // the old value.
            this.CostPriceTextBox.Text = this.subItemText;
            this.CostPriceTextBox.SelectAll();
            this.CostPriceTextBox.Focus();
            #endregion
        }

        /// <summary>
        /// While a New Cost Price cell is being edited in the visible list, text that fails the
        /// digits, comma and dot check is replaced by removing the box's own text from itself,
        /// which leaves the box empty.
        /// </summary>
        private void CostPriceTextBox_TextChanged(object sender, EventArgs e)
        {
            if (((subItemSelected == hdrNewCostPrice.Index && this.ProductsListView.Visible) || (subItemSelected == hdrNewCostPriceFix.Index && this.FixListView.Visible)) && !SulValidateText.validateText(CostPriceTextBox.Text, "0-9,."))
                this.CostPriceTextBox.Text = this.CostPriceTextBox.Text.Replace(((TextBox)sender).Text, "");
        }

        /// <summary>
        /// A first pass requires every row to have a New Cost Price; the first empty row is
        /// selected and nothing is written. The second pass stamps cost prices and then posts each
        /// row's variance as a receipt or a loss.
        /// </summary>
        private void CorrectButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem LI in ProductsListView.Items)
            {
                if (string.IsNullOrEmpty(LI.SubItems[hdrNewCostPrice.Index].Text))
                {
                    MessageBox.Show(this, "Please fill in a cost price !", "Verify Stock", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    ProductsListView.Select();
                    LI.Selected = true;
                    return;
                }
            }

            Cursor.Current = Cursors.WaitCursor;

            List<DetailsStruct> DetailsList = new List<DetailsStruct>();
            double totalStock = 0.0;
            int orderNum = 1;
            String orderNo = "SEMPER VERIFY STOCK";

            foreach (ListViewItem LI in ProductsListView.Items)
            {
                decimal variance;
                decimal newCostPrice;
                int productID;

                try
                {
                    // Rows whose variance or cost does not parse are skipped without a message.
                    variance = Convert.ToDecimal(LI.SubItems[hdrVariance.Index].Text);
                    newCostPrice = Convert.ToDecimal(LI.SubItems[hdrNewCostPrice.Index].Text);
                    productID = (int)LI.Tag;
                }
                catch
                {
                    continue;
                }

                // Sets the entered cost on this product's uncancelled stock-variance transactions
                // that have no cost yet.
                String Sql = "UPDATE SdTransactions SET CostPrice=" + newCostPrice + " WHERE ProductID=" + SdlDB.SQLSetIdStr(productID) + " AND COMMENTS LIKE 'Stock Variance%' AND (CostPrice IS NULL OR CostPrice=0) AND Cancel_TransactionID IS NULL";
                SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

                // A positive variance (more on hand than movements explain) becomes a
                // goods-received line. Zero or negative becomes a stock loss of −variance; for
                // example, −0.5 saves a loss of 0.5, and 0 saves a loss of 0.
                if (variance > 0)
                {
                    SdhProduct Product = SdlCache.GetProduct(productID);

                    int measureID = 0;
                    decimal OrderMeasure = 1;

                    // The next order number follows the newest "SEMPER VERIFY STOCK" order. For
                    // example, "SEMPER VERIFY STOCK7" gives 8, and with no such order it stays 1.
                    // The header is saved only after this loop, so every line in one run gets the
                    // same number. A suffix that is not a whole number makes Convert.ToInt32
                    // throw.
                    String Sql1 = "SELECT TOP 1 OrderNumber FROM SdlGoodsReceivedHeader WHERE OrderNumber LIKE '" + orderNo + "%' ORDER BY DateTimeReceived DESC";
                    DataTable DT1 = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql1));
                    foreach (DataRow R1 in DT1.Rows)
                    {
                        String oNo = SdlDB.SQLGetString(R1[0]);
                        orderNum = Convert.ToInt32(oNo.Replace("SEMPER VERIFY STOCK", "")) + 1;
                    }

                    // OrderMeasure converts sales units to stored units. Bulk volume uses 1000 and
                    // bulk weight 1000000, each with measureID 0. Other measured products use the
                    // matching volume or weight. Unmeasured products keep 1.
                    switch (SdlCache.GetProductMeasurementType(productID))
                    {
                        case MeasurementTypes.Volume:

                            if (Product.IsBulkProduct)
                            {
                                measureID = 0;
                                OrderMeasure = 1000;
                            }
                            else
                            {
                                foreach (ProductVolume PV in SdlCache.ProductVolumes)
                                {
                                    if (Product.SalesQuantity == PV.AmountInML)
                                    {
                                        measureID = PV.VolumeID;
                                        OrderMeasure = PV.AmountInML;
                                        break;
                                    }
                                }
                            }
                            break;
                        case MeasurementTypes.Weight:

                            if (Product.IsBulkProduct)
                            {
                                measureID = 0;
                                OrderMeasure = 1000000;
                            }
                            else
                            {
                                foreach (ProductWeight PW in SdlCache.ProductWeights)
                                {
                                    if (Product.SalesQuantity == PW.AmountInMG)
                                    {
                                        measureID = PW.WeightID;
                                        OrderMeasure = PW.AmountInMG;
                                        break;
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }

                    // TotalUnits is truncated to an int. For example, 1.5 litres of a bulk product
                    // gives 1500, and 0.5 of a 750 ml product gives 375.
                    DetailsStruct Struct = new DetailsStruct()
                    {
                        OrderNumber = orderNo + orderNum.ToString(),
                        ProductID = productID,
                        TaxPercentage = SdlCache.GetTaxInfo(SdlCache.GetDefaultTaxID()).mPercentage,
                        TotalUnits = (int)(variance * OrderMeasure),
                        TotalGoodsOnHand = variance * OrderMeasure,
                        UnitPrice = newCostPrice,
                        MeasurementID = measureID,
                        UnitsReceived = variance
                    };

                    // Running cost total before tax, summed over receipt lines only.
                    totalStock += Convert.ToDouble(newCostPrice * variance);
                    DetailsList.Add(Struct);
                }
                else
                    SdlDB.DBServer.SaveStockLoss(-1, productID, -1, -1, -1, (variance * -1), "Stock Verify");
            }

            // The header is created only when there is at least one receipt line, and all lines
            // share its order number.
            if (DetailsList.Count > 0)
            {
                GoodsReceivedHeader Header = SdlDB.DBServer.LoadGoodsReceivedHeader();

                Header.DeliveryCost = Header.DeliveryTaxAmount = 0;
                Header.InvoiceInclTax = false;
                Header.DeliveryIncludeTax = Header.DiscountInclTax = true;
                Header.OrderNumber = orderNo + orderNum.ToString();
                // Needs at least one active storage area; with none, FirstOrDefault returns null
                // and reading AreaID throws.
                Header.StorageAreaID = SdlCache.StorageAreas.Where(S => S.IsActive).FirstOrDefault().AreaID;
                Header.SupplierDiscount = 0;
                Header.Supplier = SdlDB.DBServer.LoadAccount(SdlCache.ActiveVenueAccountID);
                Header.VenueAccountNumber = "Venue Account";
                Header.TaxPercentage = SdlCache.GetTaxInfo(SdlCache.GetDefaultTaxID()).mPercentage;
                Header.UserID = SdlCache.ActiveUserID;

                // The header is saved first, then the totals are set on that order number, then
                // the detail lines are saved.
                SdlDB.DBServer.SaveGoodsReceivedHeader(ref Header, "");

                // Tax is totalStock × TaxPercentage / 100, and the order total includes it.
                double totalTax = totalStock * (Header.TaxPercentage / 100);
                SdlDB.DBServer.UpdateOrderTotals(orderNo + orderNum.ToString(), totalStock + totalTax, totalTax);
                SdlDB.DBServer.SaveGoodsReceivedDetails(DetailsList);
            }

            Cursor.Current = Cursors.Default;

            // Runs when the list still has rows. The clear comes before loadData because loadData
            // appends to the list.
            if (ProductsListView.Items.Count > 0)
            {
                MessageBox.Show(this, "Stock updated successfully .", "Verify Stock", MessageBoxButtons.OK, MessageBoxIcon.Information);
                mOutdatedProductsDetails.Clear();

                loadData();
                packListView();
            }
        }

        private void FixButton_Click(object sender, EventArgs e)
        {
            FixButtonClick();
        }

        /// <summary>
        /// Loads the fix list first, then swaps the products view and its button for the fix view
        /// and its two buttons.
        /// </summary>
        private void FixButtonClick()
        {
            Cursor.Current = Cursors.WaitCursor;
            loadFix();

            this.ProductsListView.Visible = this.CorrectButton.Visible = false;
            this.FixListView.Visible = this.CopyCostPriceButton.Visible = this.UpdateCostButton.Visible = true;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// First cancels every uncancelled stock-issued transaction, voiding its linked invoice
        /// first when there is one. Then it lists, per product, the venue's stock-variance totals
        /// that have no cost price.
        /// </summary>
        private void loadFix()
        {
            SulWaitDiag mWaitScreen = new SulWaitDiag("Loading transactions.\nPlease Wait...", "Update Cost Price");

            try
            {
                String Sql;
                DataTable DT2;
                String TransRef = "Stock Transaction Fix";
                SdhInvoice invoice = SdlDB.DBServer.LoadInvoice();

                // Matches transactions whose comment starts with 'Stock Issued - ' and that have a
                // product, or that carry the stock-issued expense type. Only uncancelled
                // transactions are included.
                Sql = "SELECT T.TransactionID,(SELECT TOP 1 InvoiceID FROM SxInvoiceTransaction S WHERE S.TransactionID=T.TransactionID AND S.IsCancelled=" + SdlDB.SQLBoolean(false) + ") AS InvoiceID FROM SdTransactions T WHERE ((Comments LIKE 'Stock Issued - %' AND ProductID IS NOT NULL) OR (ExpenseTypeID=" + (int)Enums.Expenses.StockIssued + ")) AND Cancel_TransactionID IS NULL";
                DT2 = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

                foreach (DataRow R2 in DT2.Rows)
                {
                    int transID = SdlDB.SQLGetId(R2[0]);
                    int invID = SdlDB.SQLGetId(R2[1]);
                    bool success = true;

                    // A linked invoice is voided first. The transaction is cancelled only when
                    // there is no linked invoice or the void succeeds.
                    if (invID > 0)
                        success = SdlDB.DBServer.VoidInvoice(invoice, invID, TransRef, SdlCache.ActiveUserID, true);

                    if (success)
                    {
                        SdhTransaction trans = null;
                        SdlDB.DBServer.LoadTransaction1(ref trans, transID);
                        SdlDB.DBServer.CancelTransaction(trans, TransRef, SdlCache.ActiveUserID);
                    }
                }
            }
            catch { }

            // Groups by Stock_ProductID. The quantity and amount sums go into the zero-width Qty
            // and Amount columns, which UpdateCostButton_Click later reads.
            String Sql1 = "SELECT Stock_ProductID,SUM(Quantity),SUM(Amount) FROM SdTransactions WHERE Comments='Stock Variance' AND AccountID=" + SdlDB.SQLGetId(SdlCache.ActiveVenueAccountID).ToString() + " AND (CostPrice IS NULL OR CostPrice=0) AND Cancel_TransactionID IS NULL GROUP BY Stock_ProductID";
            DataTable DT1 = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql1));

            FixListView.BeginUpdate();
            FixListView.Items.Clear();

            foreach (DataRow R1 in DT1.Rows)
            {
                SdhProduct Product = SdlCache.GetProduct(SdlDB.SQLGetId(R1[0]));

                if (Product == null)
                    continue;

                ListViewItem LI = new ListViewItem(Product.Name);

                decimal todayRate = 0.0M;

                DataTable DT = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT TOP 1 Unit FROM SdMonthRates WHERE ProductID=" + Product.ProductID + " AND MonthVal=" + DateTime.Now.Month + " AND YearVal=" + DateTime.Now.Year + " AND RateNameID=" + SdlCache.ActiveVenueDefaultRateNameID + " AND IsActive=" + SdlDB.SQLBoolean(true)));

                foreach (DataRow R2 in DT.Rows)
                {
                    String[] RA = SdlDB.SQLGetString(R2[0]).Split(Convert.ToChar(","));
                    todayRate = Convert.ToDecimal(RA[DateTime.Now.Day - 1]);
                }

                LI.SubItems.Add(todayRate.ToString("0.00"));
                // The Cost Price column always starts at "0.00" and New Cost Price starts empty,
                // waiting for entry or for CopyCostPriceButton_Click.
                LI.SubItems.Add("0.00");
                LI.SubItems.Add(SdlDB.DBServer.GetProductLastPrice(Product.ProductID).ToString("0.00"));
                LI.SubItems.Add("");
                LI.SubItems.Add(SdlDB.SQLGetDecimal(R1[1]).ToString());
                LI.SubItems.Add(SdlDB.SQLGetDecimal(R1[2]).ToString());

                LI.Tag = Product.ProductID;

                FixListView.Items.Add(LI);
            }

            FixListView.EndUpdate();

            mWaitScreen.kill();
        }

        /// <summary>
        /// Mirrors CorrectButton_Click for the fix list. It requires every New Cost Price, stamps
        /// each product's uncosted stock-variance transactions, and posts a receipt or a loss,
        /// using the Amount sign to choose.
        /// </summary>
        private void UpdateCostButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem LI in FixListView.Items)
            {
                if (string.IsNullOrEmpty(LI.SubItems[hdrNewCostPriceFix.Index].Text))
                {
                    MessageBox.Show(this, "Please fill in a cost price !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    FixListView.Select();
                    LI.Selected = true;
                    return;
                }
            }

            bool update = false;
            int orderNum = 1;
            Cursor.Current = Cursors.WaitCursor;

            List<DetailsStruct> DetailsList = new List<DetailsStruct>();
            double totalStock = 0.0;
            String orderNo = "SEMPER VERIFY STOCK";

            foreach (ListViewItem LI in FixListView.Items)
            {
                if (string.IsNullOrEmpty(LI.SubItems[hdrNewCostPriceFix.Index].Text))
                    continue;

                decimal newValue = Convert.ToDecimal(LI.SubItems[hdrNewCostPriceFix.Index].Text);
                // Qty and Amount come from the zero-width columns that loadFix filled.
                decimal newQuantity = Convert.ToDecimal(LI.SubItems[hdrQuantity.Index].Text);
                int measureID = 0;
                decimal totalUnits = 0;
                decimal recAmount = Convert.ToDecimal(LI.SubItems[hdrAmount.Index].Text);
                int productID = (int)LI.Tag;

                update = true;

                // Targets the same transactions that loadFix listed, so once they carry a cost
                // they drop out of the reloaded list.
                String Sql = "UPDATE SdTransactions SET CostPrice=" + newValue + " WHERE Stock_ProductID=" + SdlDB.SQLSetIdStr(productID) + " AND Comments='Stock Variance' AND AccountID=" + SdlDB.SQLGetId(SdlCache.ActiveVenueAccountID).ToString() + " AND (CostPrice IS NULL OR CostPrice=0) AND Cancel_TransactionID IS NULL";
                SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql));

                // A non-negative Amount becomes a goods-received line. A negative Amount saves a
                // stock loss of newQuantity as it stands, without the sign flip used in
                // CorrectButton_Click.
                if (recAmount >= 0)
                {
                    SdhProduct Product = SdlCache.GetProduct(productID);

                    String Sql1 = "SELECT TOP 1 OrderNumber FROM SdlGoodsReceivedHeader WHERE OrderNumber LIKE '" + orderNo + "%' ORDER BY DateTimeReceived DESC";
                    DataTable DT1 = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(Sql1));
                    foreach (DataRow R1 in DT1.Rows)
                    {
                        String oNo = SdlDB.SQLGetString(R1[0]);
                        orderNum = Convert.ToInt32(oNo.Replace("SEMPER VERIFY STOCK", "")) + 1;
                    }

                    // Stored units per row. A bulk ml product with quantity 2 gives 2000, and a
                    // 750 ml product with quantity 4 gives 3000. A measurement ID other than 0, 1
                    // or 2 leaves totalUnits and measureID at 0.
                    switch (Product.MeasurementTypeID)
                    {
                        case 1: //Ml
                            if (Product.IsBulkProduct)
                            {
                                measureID = 0;
                                totalUnits = (decimal)1000 * newQuantity;
                            }
                            else
                            {
                                foreach (ProductVolume PV in SdlCache.ProductVolumes)
                                {
                                    if (Product.SalesQuantity == PV.AmountInML)
                                    {
                                        measureID = PV.VolumeID;
                                        totalUnits = PV.AmountInML * newQuantity;
                                        break;
                                    }
                                }
                            }
                            break;
                        case 2: //Mg
                            if (Product.IsBulkProduct)
                            {
                                measureID = 0;
                                totalUnits = (decimal)1000000 * newQuantity;
                            }
                            else
                            {
                                foreach (ProductWeight PW in SdlCache.ProductWeights)
                                {
                                    if (Product.SalesQuantity == PW.AmountInMG)
                                    {
                                        measureID = PW.WeightID;
                                        totalUnits = PW.AmountInMG * newQuantity;
                                        break;
                                    }
                                }
                            }
                            break;
                        case 0: //Units
                            totalUnits = newQuantity;
                            break;
                    }

                    // Unlike CorrectButton_Click, TotalGoodsOnHand is 0 for these lines.
                    DetailsStruct Struct = new DetailsStruct()
                    {
                        OrderNumber = orderNo + orderNum.ToString(),
                        ProductID = productID,
                        TaxPercentage = SdlCache.GetTaxInfo(SdlCache.GetDefaultTaxID()).mPercentage,
                        TotalUnits = (int)totalUnits,
                        TotalGoodsOnHand = 0,
                        UnitPrice = newValue,
                        MeasurementID = measureID,
                        UnitsReceived = newQuantity
                    };

                    totalStock += Convert.ToDouble(newValue * newQuantity);
                    DetailsList.Add(Struct);
                }
                else
                    SdlDB.DBServer.SaveStockLoss(-1, productID, -1, -1, -1, newQuantity, "Stock Verify");
            }

            if (DetailsList.Count > 0)
            {
                GoodsReceivedHeader Header = SdlDB.DBServer.LoadGoodsReceivedHeader();

                Header.DeliveryCost = Header.DeliveryTaxAmount = 0;
                Header.InvoiceInclTax = false;
                Header.DeliveryIncludeTax = Header.DiscountInclTax = true;
                Header.OrderNumber = orderNo + orderNum.ToString();
                Header.StorageAreaID = SdlCache.StorageAreas.Where(S => S.IsActive).FirstOrDefault().AreaID;
                Header.SupplierDiscount = 0;
                Header.Supplier = SdlDB.DBServer.LoadAccount(SdlCache.ActiveVenueAccountID);
                Header.VenueAccountNumber = "Venue Account";
                Header.TaxPercentage = SdlCache.GetTaxInfo(SdlCache.GetDefaultTaxID()).mPercentage;
                Header.UserID = SdlCache.ActiveUserID;

                SdlDB.DBServer.SaveGoodsReceivedHeader(ref Header, "");

                double totalTax = totalStock * (Header.TaxPercentage / 100);
                SdlDB.DBServer.UpdateOrderTotals(orderNo + orderNum.ToString(), totalStock + totalTax, totalTax);
                SdlDB.DBServer.SaveGoodsReceivedDetails(DetailsList);
            }

            Cursor.Current = Cursors.Default;

            if (FixListView.Items.Count > 0)
                MessageBox.Show(this, "Transactions updated successfully !", "Verify Stock", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Reloads only when at least one row was processed; the stamped rows then no longer
            // match the listing query.
            if (update)
            {
                Cursor.Current = Cursors.WaitCursor;
                loadFix();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies Last Cost Price into New Cost Price for every row where it is non-zero, replacing
        /// anything already typed. Rows with a zero last cost are left for manual entry.
        /// </summary>
        private void CopyCostPriceButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem LI in FixListView.Items)
            {
                if (Convert.ToDecimal(LI.SubItems[hdrCostPriceFix.Index].Text) == 0)
                    continue;

                LI.SubItems[hdrNewCostPriceFix.Index].Text = LI.SubItems[hdrCostPriceFix.Index].Text;
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer's component container, when there is one, before the base form's
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
