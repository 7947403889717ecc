/*
 * Shows a grid of recipes with ingredient cost, markup, gross profit and tax-inclusive and
 * tax-exclusive selling prices, and writes edited prices back to products and monthly rate rows.
 * The constructor receives tree nodes whose Tags are recipe structs, and loadRecipes fills one
 * grid row per recipe from the current month's default-rate row and the product type's tax table.
 * When a cell edit ends, recalc recomputes the dependent columns of that row. While it writes
 * cells, the mIgnore flag makes nested recalc calls return at once. The Update Rate Table button
 * walks every row: it links the product to the default rate name when needed, saves the product's
 * price and margin, updates the recipe cost, and copies the price into six months of rate rows.
 * Each grid row's Tag keeps its recipe struct so that later edits can recompute ingredient costs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using System.Data;
using System.Text.RegularExpressions;
using Structs = SdlBase.SemperWCF.Structs;

namespace WelroVex
{
    /// <summary>
    /// Costing form for a list of recipes; all state lives in the grid cells and row Tags plus the
    /// few fields below.
    /// </summary>
    public class SolberexRecipesCosting : FormTemplate
    {
        /// <summary>
        /// Set to true by recalc while its GP and selling-price branches write cells, so any recalc
        /// reached meanwhile returns at once; both the success and the error paths set it back to
        /// false.
        /// </summary>
        private bool mIgnore = false;
        /// <summary>
        /// Supplied by the caller; each node's Tag must be a Structs.RecipeStruct, because
        /// loadRecipes casts it directly.
        /// </summary>
        private TreeNodeCollection mRecipeList;
        /// <summary>
        /// Read only by SaveRecipeCostToMonthRate, which returns without doing anything while this
        /// is null or holds no rate rows.
        /// </summary>
        private SdhMonthRates mMonthRates = null;
        /// <summary>
        /// Product of the grid row currently being saved; IsProductLinkedToRate reads its
        /// ProductID, so it must be assigned before that call.
        /// </summary>
        private SdhProduct mProduct;
        /// <summary>
        /// Builds one grid row per recipe node: the cost from stored ingredient prices, today's
        /// selling price from the rate table, the markup, the exclusive price and the GP
        /// percentage; it then sorts the rows by recipe name.
        /// </summary>
        private void loadRecipes()
        {
            // Working values reused across recipes; lSelPrice and lSelPriceExc are set again for
            // every row, but productTaxpercent is only overwritten when a tax row is found, so a
            // type without tax rows keeps the previous recipe's percentage.
            decimal lSelPrice = 0;
            decimal lSelPriceExc = 0;
            decimal productTaxpercent = 0;
            string lSelPriceText = "";
            string recIdTypeText = "";
            int recIdType = 0;

            foreach (TreeNode node in mRecipeList)
            {
                Structs.RecipeStruct r = (Structs.RecipeStruct)node.Tag;

                // Uses the cost prices already stored on the recipe's ingredients, without asking
                // the server for current ones.
                decimal totalCost = calculateTotalPrice(r);

                string lSql;

                // Selects one rate row for this recipe for the current month and year under the
                // venue's default rate name, active rows only, joined to the product's taxable
                // flag.
                lSql = "SELECT TOP 1  sdm.RateType, sdm.Adultpp, sdm.Unit, sdp.IsTaxable FROM SdMonthRates sdm " +
                    " LEFT JOIN SdlProducts sdp ON sdm.ProductID = sdp.ProductID " +
                    " WHERE sdm.ProductID=" + r.RecipeID.ToString() + " AND sdm.MonthVal=" + DateTime.Now.Month.ToString() + " AND sdm.YearVal=" +
                    DateTime.Now.Year.ToString() + " AND sdm.RateNameID=" + SdlCache.ActiveVenueDefaultRateNameID.ToString() +
                    " AND sdm.IsActive=" + SdlDB.SQLBoolean(true);

                DataTable recipesTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSql));

                // Reset for each recipe, so a recipe with no rate row, or with too few day values,
                // shows a selling price of 0.00 and an empty taxable flag.
                int rt = 0;
                String[] vals = null;
                string recisTaxable = "";
                decimal selPrice = 0;

                foreach (DataRow dr in recipesTable.Rows)
                {
                    // RateType 1 keeps its per-day prices in the Adultpp column and 0 in the Unit
                    // column; any other type leaves vals null, so the price stays 0.
                    rt = SdlDB.SQLGetId(dr[0]);

                    if (rt == 1)
                        vals = SdlDB.SQLGetString(dr[1]).Split(Convert.ToChar(","));       //adultpp
                    else if (rt == 0)
                        vals = SdlDB.SQLGetString(dr[2]).Split(Convert.ToChar(","));       //unit

                    // Upper-cased so the later comparison with "TRUE" does not depend on how the
                    // flag was stored.
                    recisTaxable = (SdlDB.SQLGetString(dr[3]).ToString().ToUpper());
                    // The rate text holds comma-separated prices, one per day, and today's price
                    // sits at index Day - 1; for example, on the 5th the string "10,10,12,12,15"
                    // yields 15, while a string with fewer than Day entries leaves the price at 0.
                    if (vals != null && vals.Length >= DateTime.Now.Day)
                        selPrice = Convert.ToDecimal(vals[DateTime.Now.Day - 1]);
                }

                // The user cannot add rows, so the row just added is always the last one, and
                // every write below addresses it as Count - 1.
                RecipesDataGrid.Rows.Add();
                RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrRecipeProduct"].Value = r.Name;
                // The currency symbol is put in front of the number format, for example "$ 12.50";
                // recalc strips the symbol and trims the text before parsing it back.
                RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrCostPrice"].Value = totalCost.ToString(SdlCache.ActiveVenueCurrencySymbol + " 0.00");
                RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrRecipeProductTypeId"].Value = r.ProductTypeID;
                RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrRecipeProductId"].Value = r.RecipeID.ToString();
                RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrSellingPrice"].Value = selPrice.ToString("0.00");
                RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrTaxable"].Value = recisTaxable;

                // Markup over cost, not gross profit: with a selling price of 15 and a cost of 10,
                // (15 / 10 - 1) * 100 gives 50.00; it is "0" when either value is zero.
                if (selPrice > 0 && totalCost > 0)
                    RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrProfitMarginPercent"].Value = (((selPrice / totalCost) - 1) * 100).ToString("0.00");
                else
                    RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrProfitMarginPercent"].Value = "0";

                #region  calculate selling price excl.
                lSelPrice = 0;
                // Reads the price back from the cell, so lSelPrice is selPrice rounded to two
                // decimals, with an empty cell treated as 0.
                lSelPriceText = RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrSellingPrice"].Value.ToString().Length > 0 ? RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrSellingPrice"].Value.ToString() : "0";
                lSelPrice = decimal.Parse(lSelPriceText.Trim());

                // load product tax percent
                recIdTypeText = RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrRecipeProductTypeId"].Value.ToString();
                // The product type ID is parsed from its hidden cell and used to look up the tax
                // percentage.
                recIdType = int.Parse(recIdTypeText);

                // Tax percentages linked to the product type; if several rows come back, the last
                // one wins.
                DataTable recipesTaxTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Percentage FROM SdlTaxes sdt INNER JOIN SxProductTypeTax sxt ON " +
                    " sdt.TaxID = sxt.TaxID WHERE sxt.ProductTypeID = " + recIdType.ToString()));

                foreach (DataRow dr in recipesTaxTable.Rows)
                {
                    // An empty Percentage value counts as 0%.
                    productTaxpercent = (dr[0].ToString().Length > 0 ? decimal.Parse(dr[0].ToString()) : 0);
                }

                // calculate selling price excl.
                SdlCache.CalculationType calcType = SdlCache.CalculateAmountsFromPriceIncl(lSelPrice, totalCost, productTaxpercent, true);
                // An exclusive price is shown only for taxable recipes that have a selling price;
                // all others show 0.00.
                if (lSelPrice > 0 && recisTaxable == "TRUE")
                    lSelPriceExc = calcType.mPriceExcl;
                else
                    lSelPriceExc = 0.0M;
                #endregion                
                RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrSellingPriceExcl"].Value = lSelPriceExc.ToString("0.00");

                // The GP % column comes from the inclusive-price calculation but is forced to
                // "0.00" when either the cost or the selling price is zero.
                RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrProfit"].Value = ( (totalCost == 0 || selPrice == 0) ? "0.00" : calcType.mGpPercentage.ToString("0.00") );
                 
                // The recipe struct stays on the row; recalc's GP branch reads it to price the
                // ingredients again, and its selling-price error path reads it to rebuild a price.
                RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Tag = r;
                // Hidden copy of the cost without currency formatting.
                RecipesDataGrid.Rows[RecipesDataGrid.Rows.Count - 1].Cells["hdrRecipeCostPrice"].Value = totalCost.ToString();
            }

            //sort list
            RecipesDataGrid.Sort(hdrRecipeProduct, System.ComponentModel.ListSortDirection.Ascending);
        }
        
        //calculate total cost price
        private decimal calculateTotalPrice(Structs.RecipeStruct pRecipe)
        {
            // Each ingredient line's CostPrice * Units is rounded to two decimals before it is
            // added, and the total is rounded again; for example, 0.333 × 3 = 0.999 becomes 1.00,
            // and 2.005 × 1 becomes 2.01, so the total is 3.01; a recipe with no ingredients costs
            // 0.
            decimal lTotalCost = 0;

            if (pRecipe.Products.Count > 0)
            {
                foreach (Structs.RecipeProductDetails r in pRecipe.Products)
                {
                    
                    // The round trip through ToString("0.00") rounds half away from zero to cents.
                    lTotalCost += Convert.ToDecimal((r.CostPrice * r.Units).ToString("0.00"));
                }
            }

            return Convert.ToDecimal(lTotalCost.ToString("0.00"));
        }
        //calculate recipe cost price
        private decimal calculateRecipeCostPrice(Structs.RecipeStruct pRecipe)
        {
            // Prices each ingredient at its current server cost for the ingredient quantity; only
            // when that cost is lower than the stored one is the user asked whether to accept it,
            // and declining keeps the stored cost; costs that are the same or higher are applied
            // without asking.
            decimal result = 0;
            decimal lCurrentCostPrice = 0;

            foreach (Structs.RecipeProductDetails r in pRecipe.Products)
            {
                Structs.RecipeProductDetails d = r;

                SdhProduct product = SdlCache.GetProduct(d.ProductId);
                decimal qty = d.Qty;

                lCurrentCostPrice = SdlDB.DBServer.GetProductCurrentCostPrice(product, qty, -1);

                DialogResult result2 = DialogResult.No;

                //propose new cost price
                if (Math.Round(lCurrentCostPrice, 2) < Math.Round(d.CostPrice, 2))
                {
                    result2 = MessageBox.Show(this, "The price for " + product.Name + " is lower than the current one. Do you wish to apply the new price ?", "Semper",
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result2 == DialogResult.Yes)
                    {
                        d.CostPrice = lCurrentCostPrice;
                        // Unlike calculateTotalPrice, the lines are summed unrounded and only the
                        // total is rounded to cents.
                        result += lCurrentCostPrice * d.Units;
                    }
                    else
                        result += d.CostPrice * d.Units;
                }
                else
                {
                    // The stored cost is replaced by the current cost whether it rose or stayed
                    // the same.
                    d.CostPrice = lCurrentCostPrice;
                    result += lCurrentCostPrice * d.Units;
                }    

            }

            return Convert.ToDecimal(result.ToString("0.00"));
        }

        /// <summary>
        /// InitializeComponent must run first so the grid and its columns exist, and mRecipeList
        /// must be set before loadRecipes reads it.
        /// </summary>
        public SolberexRecipesCosting(TreeNodeCollection pRecipesList)
        {
            InitializeComponent();
            mRecipeList = pRecipesList;
            loadRecipes();
            applyGridStyles();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves every grid row's GP % and inclusive selling price to its product, its recipe cost
        /// and six months of default-rate rows, under a wait dialog; it then reloads the cached
        /// rate names.
        /// </summary>
        private void UpdateRateTableButton_Click(object sender, EventArgs e)
        {
            int lCurrentRecipeID = -1;
            // Counts rows skipped because no default rate name could be found; it decides whether
            // the success message appears.
            int linkedRecipes = 0;

            SulWaitDiag mWaiter = new SulWaitDiag("Saving Recipe Costing...", "Recipe");

            for (int i = 0; i < RecipesDataGrid.Rows.Count; i++)
            {
                mWaiter.changeLabel("Saving Recipe " + (i + 1).ToString() + " from " + RecipesDataGrid.Rows.Count.ToString() + " Recipes...");
                decimal newRecipePrice;

                // Rows with an empty GP or selling price cell are skipped entirely and not
                // counted.
                if (RecipesDataGrid.Rows[i].Cells["hdrProfit"].Value == null || RecipesDataGrid.Rows[i].Cells["hdrSellingPrice"].Value == null)
                {
                    continue;
                }
                else
                {
                    // The product is found by the row's display name through the cache, not
                    // through the hidden product ID column.
                    lCurrentRecipeID = SdlCache.GetProductID(RecipesDataGrid.Rows[i].Cells["hdrRecipeProduct"].Value.ToString());
                    mProduct = SdlCache.GetProduct(lCurrentRecipeID);

                    //check if product is linked to default rate
                    if (!IsProductLinkedToRate())
                    {
                        //if not linked to the default rate update rate name
                        SdhRateName lDefaultRateName = SdlDB.DBServer.LoadRateName();

                        // Takes the first cached rate name whose ID is the venue default; if none
                        // matches, the object returned by LoadRateName is kept.
                        foreach (var rn in SdlCache.RateNames.Where(r => r.RateNameID == SdlCache.ActiveVenueDefaultRateNameID))
                        {
                            lDefaultRateName = rn;
                            break;
                        }

                        // A positive ID means a default rate name was found, so the product is
                        // added to its product list and saved; otherwise the row is reported,
                        // counted and skipped before any product data is written.
                        if (lDefaultRateName.RateNameID > 0)
                        {
                            lDefaultRateName.ProductIDs.Add(mProduct.ProductID);
                            SdlDB.DBServer.SaveRateName(ref lDefaultRateName);
                        }
                        else
                        {
                            MessageBox.Show(this, (mProduct.Name + " must be linked to the default rate\nbefore updating the master rate !"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            linkedRecipes += 1;
                            continue;
                        }
                    }

                    // The GP % becomes the product's ProfitMargin, and the inclusive selling price
                    // becomes its Price.
                    mProduct.ProfitMargin = Convert.ToDouble(RecipesDataGrid.Rows[i].Cells["hdrProfit"].Value.ToString());
                    mProduct.Price = Convert.ToDecimal(RecipesDataGrid.Rows[i].Cells["hdrSellingPrice"].Value);

                    SdlDB.DBServer.SaveProduct(ref mProduct);

                    newRecipePrice = Convert.ToDecimal(RecipesDataGrid.Rows[i].Cells["hdrSellingPrice"].Value);

                    // Receives the same inclusive selling price that was just saved as the product
                    // Price.
                    SdlDB.DBServer.UpdateRecipeCost(mProduct.ProductID, newRecipePrice);

                    saveRecipeSellingPrice(mProduct.ProductID, newRecipePrice);
                }
            }

            SdlCache.RateNames = SdlDB.DBServer.LoadAllRateNames();

            mWaiter.kill();

            // Shown unless every row was skipped for lacking a default rate name; for example,
            // with three rows and one unlinked it still appears, and with an empty grid (0 < 0) it
            // does not.
            if (linkedRecipes < RecipesDataGrid.Rows.Count)
                MessageBox.Show(this, ("All linked recipes were saved successfully\nto the price list !"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        //save recipe selling price 
        private void saveRecipeSellingPrice(int pRecipeID, decimal pPrice)
        {
            // Writes one price into every day of the current month and the five following months
            // for the recipe under the default rate name, creating the current month's rate row
            // first if it is missing.
            int lMonth = DateTime.Now.Month;
            int lYear = DateTime.Now.Year;
            string lSql;
            string values = "";
            string lSqlWhere = " WHERE ProductID=" + SdlDB.SQLSetIdStr(pRecipeID) + " AND MonthVal=" + SdlDB.SQLSetIdStr(lMonth) + " AND YearVal=" +
                        SdlDB.SQLSetIdStr(lYear) + " AND RateNameID=" + SdlDB.SQLSetIdStr(SdlCache.ActiveVenueDefaultRateNameID);


            // Only the current month's row is created when missing; later months are updated only
            // if rows already exist for them.
            if (SdlDB.DBServer.CountRows("SdMonthRates", lSqlWhere) <= 0)
                SdlDB.DBServer.AddProductMonthRate(pRecipeID, -1, SdlCache.ActiveVenueDefaultRateNameID);

            //set rate values string for update
            for (int i = 0; i < 31; i++) values += pPrice.ToString() + ",";

            //update rates of all months
            for (int i = 1; i <= 6; i++)
            {
                // Rolls over into the next year; starting in October, the six passes cover October
                // through March, with January to March in the following year.
                if (lMonth > 12)
                {
                    lMonth = 1;
                    lYear++;
                }

                lSql = "SELECT MonthRateID, RateType FROM SdMonthRates " +
                        " WHERE ProductID=" + SdlDB.SQLSetIdStr(pRecipeID) + " AND MonthVal=" + SdlDB.SQLSetIdStr(lMonth) +
                        " AND YearVal=" + SdlDB.SQLSetIdStr(lYear) + " AND RateNameID=" + SdlDB.SQLSetIdStr(SdlCache.ActiveVenueDefaultRateNameID);

                DataTable monthsTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSql));

                foreach (DataRow dr in monthsTable.Rows)
                {
                    int MonthRateID = SdlDB.SQLGetId(dr.ItemArray[0]);
                    int lRateType = SdlDB.SQLGetId(dr.ItemArray[1]);

                    // Type 0 rows store their prices in Unit and type 1 rows in Adultpp; type 2
                    // rows are left untouched.
                    if (lRateType == 0)
                        lSql = "UPDATE SdMonthRates SET Unit=" + SdlDB.SQLString(values, false) + " WHERE MonthRateID=" + MonthRateID.ToString();
                    else if (lRateType == 1)
                        lSql = "UPDATE SdMonthRates SET Adultpp=" + SdlDB.SQLString(values, false) + " WHERE MonthRateID=" + MonthRateID.ToString();
                    else if (lRateType == 2)
                        continue;

                    SdlDB.DBServer.SetDataSet1(lSql);
                }

                // Advanced after the queries so the first pass covers the current month.
                lMonth++;
            }
        }

        //check if product is linked to a rate
        private bool IsProductLinkedToRate()
        {
            // Reads the ProductIDs text of the active default rate name and splits it on every run
            // of non-digits, so any separator works; for example, "3,12;40" gives "3", "12" and
            // "40", and ID 12 does not match "112" because whole tokens are compared.
            string sql = "SELECT ProductIDs FROM SdlRateNames WHERE RateNameID=" + SdlCache.ActiveVenueDefaultRateNameID + " AND IsActive=" + SdlDB.SQLBoolean(true);

            DataTable rnTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql));
            foreach (DataRow dr1 in rnTable.Rows)
            {
                if (Regex.Split(SdlDB.SQLGetString(dr1[0]), @"\D+").Contains(mProduct.ProductID.ToString()))
                    return true;
            }

            return false;
        }

        //save recipe cost to month rate
        private void SaveRecipeCostToMonthRate(int pRecipeID, decimal pTotalCost)
        {
            // Each guard ends the method before any row is touched or saved.
            if (mMonthRates == null) return;
            if (mMonthRates.mRateVals == null) return;
            if (mMonthRates.mRateVals.Count < 1) return;

            int mRecipeID = pRecipeID;

            // Accommodation products are never written by this method.
            if (SdlCache.IsAccommodation(mRecipeID)) return;

            // First pass: finds the one row for this product that has no product type, turns it
            // into a new current-month row for the default rate name (MonthRateID -1), and fills
            // its price list with 31 copies of the cost rounded to cents.
            for (int i = 0; i < mMonthRates.mRateVals.Count; i++)
            {
                if (mMonthRates.mRateVals[i].mProductTypeID > 0) continue;

                if (mMonthRates.mRateVals[i].mProductID == mRecipeID)
                {
                    SdhMonthRates.kRateVals mMonthRateRow = mMonthRates.mRateVals[i];

                    mMonthRateRow.mProductID = mRecipeID;
                    mMonthRateRow.mIsActive = true;
                    mMonthRateRow.mIsPackage = false;
                    mMonthRateRow.mMonthRateID = -1;
                    mMonthRateRow.mMonth = DateTime.Now.Month;
                    mMonthRateRow.mYear = DateTime.Now.Year;
                    mMonthRateRow.mVenueID = SdlCache.ActiveVenueID;
                    mMonthRateRow.mRateNameID = SdlCache.ActiveVenueDefaultRateNameID;
                    mMonthRateRow.mRateType = mMonthRates.mRateVals[i].mRateType;

                    // Only the list matching the rate type is replaced with a new empty list, so
                    // the 31 values below are appended to a fresh list.
                    if (mMonthRates.mRateVals[i].mRateType == 0)                             //RateType_e.Unit
                        mMonthRateRow.mUnit = new List<decimal>();
                    else if (1 == mMonthRates.mRateVals[i].mRateType)                       //RateType_e.ADULTPP
                        mMonthRateRow.mAdultpp = new List<decimal>();

                    // Written back before the fill loop, so the loop appends to the lists that the
                    // stored row now holds.
                    mMonthRates.mRateVals[i] = mMonthRateRow;

                    for (int i2 = 0; i2 < 31; i2++)
                    {
                        if (1 == mMonthRates.mRateVals[i].mRateType)
                        {
                            mMonthRates.mRateVals[i].mAdultpp.Add(Convert.ToDecimal(pTotalCost.ToString("0.00")));

                        }
                        else
                        {
                            mMonthRates.mRateVals[i].mUnit.Add(Convert.ToDecimal(pTotalCost.ToString("0.00")));
                            mMonthRateRow.mRateType = 0;
                        }
                    }

                    break;                  //only 1 row will be found
                }
            }

            // Second pass: for the current month and the five after it, the row is stamped with
            // that month and year, extra days are padded, and the whole rate set is saved once per
            // month.
            int numDaysInThisMonth = 0;
            int numDaysInNextMonth = 0;
            DateTime mTempMonth = DateTime.Now;

            // repeat for each month
            for (int mMonthsCount = 0; mMonthsCount < 6; mMonthsCount++)
            {
                for (int i = 0; i < mMonthRates.mRateVals.Count; i++)
                {
                    if (mMonthRates.mRateVals[i].mProductTypeID > 0) continue;
                    if (mMonthRates.mRateVals[i].mProductID != mRecipeID) continue;

                    SdhMonthRates.kRateVals mMonthRateRow = mMonthRates.mRateVals[i];

                    mMonthRateRow.mMonth = mTempMonth.Month;
                    mMonthRateRow.mYear = mTempMonth.Year;

                    mMonthRates.mRateVals[i] = mMonthRateRow;

                    // The first count is always the current month's length and the second is the
                    // target month's; when the target is longer, its extra days copy the current
                    // month's last day. For example, from February (28 days) to March (31), j = 1
                    // to 3 fills indexes 30, 29 and 28 from index 27; a shorter target changes
                    // nothing.
                    numDaysInThisMonth = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);
                    numDaysInNextMonth = DateTime.DaysInMonth(mTempMonth.Year, mTempMonth.Month);

                    if (numDaysInThisMonth < numDaysInNextMonth)
                    {
                        for (int j = 1; j <= (numDaysInNextMonth - numDaysInThisMonth); j++)
                        {
                            mMonthRates.mRateVals[i].mQuantity[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mQuantity[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mAdult1[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mAdult1[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mAdult2[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mAdult2[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mAdult3[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mAdult3[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mAdult4[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mAdult4[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mAdult5[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mAdult5[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mAdult6[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mAdult6[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mAdult7[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mAdult7[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mAdult8[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mAdult8[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mAdult9p[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mAdult9p[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mChild1[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mChild1[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mChild2[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mChild2[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mChild3[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mChild3[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mUnit[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mUnit[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mAdultpp[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mAdultpp[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mChild1pp[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mChild1pp[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mChild2pp[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mChild2pp[numDaysInThisMonth - 1];
                            mMonthRates.mRateVals[i].mChild3pp[numDaysInNextMonth - j] = mMonthRates.mRateVals[i].mChild3pp[numDaysInThisMonth - 1];
                        }
                    }

                    break;                  //only 1 row will be found
                }

                // Saved on every pass, so the store receives six saves, one per month stamp.
                SdlDB.DBServer.SaveMonthRates(ref mMonthRates, false, mRecipeID);

                mTempMonth = mTempMonth.AddMonths(1);
            }

        }

        /// <summary>
        /// Recomputes the row each time the user leaves an edited cell.
        /// </summary>
        private void RecipesDataGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            recalc(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Recomputes a row according to the edited column: Profit % (markup) sets the selling
        /// price and re-enters recalc as a selling-price edit, GP % prices the ingredients again
        /// and derives both prices, and Selling Price (Incl.) derives the exclusive price, the GP %
        /// and the markup. Other columns still go through the parsing steps, but no branch writes
        /// anything.
        /// </summary>
        private void recalc(int pRow, int pCol)
        {
            if (mIgnore) return;

            decimal GpAmount = 0.0M;
            decimal GpPercentage = 0.0M;
            decimal lCostPrice = 0.0M;
            decimal lSelPriceInc = 0.0M;
            decimal lSelPriceExc = 0.0M;
            decimal productTaxpercent = 0.0M;
            string lCostPriceTxt = "";
            string lProfitTxt = "";
            string lSelPriceTxt = "";
            string recipeIdText = "";
            string recipeStrProdTypeId = "";
            int recipeProdTypeId = 0;
            int recipeId = 0;

            recipeIdText = RecipesDataGrid.Rows[pRow].Cells["hdrRecipeProductId"].Value.ToString();
            recipeId = int.Parse(recipeIdText);

            recipeStrProdTypeId = RecipesDataGrid.Rows[pRow].Cells["hdrRecipeProductTypeId"].Value.ToString();
            // The product type of the row decides which tax percentage is used.
            recipeProdTypeId = int.Parse(recipeStrProdTypeId);
            // load product tax percent
            DataTable recipesTaxTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Percentage FROM SdlTaxes sdt INNER JOIN SxProductTypeTax sxt ON " +
                    " sdt.TaxID = sxt.TaxID WHERE sxt.ProductTypeID = " + recipeProdTypeId.ToString()));

            // Starts at 0, so a product type without a tax row is calculated with no tax; with
            // several rows, the last one wins.
            foreach (DataRow dr in recipesTaxTable.Rows)
            {
                productTaxpercent = (dr[0].ToString().Length > 0 ? decimal.Parse(dr[0].ToString()) : 0);
            }
            try
            {
                // GP is capped at 99.99; for example, an entered 120 is used as 99.99; text that
                // does not parse resets the current row's GP to 0.00 and stops the recalculation.
                lProfitTxt = RecipesDataGrid.Rows[pRow].Cells["hdrProfit"].Value.ToString().Length > 0 ? RecipesDataGrid.Rows[pRow].Cells["hdrProfit"].Value.ToString() : "0";
                GpPercentage = (decimal.Parse(lProfitTxt) > Convert.ToDecimal(99.99) ? Convert.ToDecimal(99.99) : decimal.Parse(lProfitTxt));
            }
            catch(Exception err)
            {
                string message = err.Message;
                RecipesDataGrid.CurrentRow.Cells["hdrProfit"].Value = "0.00";
                return;
            }

            lCostPrice = 0.0M;
            // The cost cell carries the currency prefix written by loadRecipes, for example "$
            // 12.50", so the symbol is removed and the text trimmed before parsing.
            lCostPriceTxt = RecipesDataGrid.Rows[pRow].Cells["hdrCostPrice"].Value.ToString().Length > 0 ? RecipesDataGrid.Rows[pRow].Cells["hdrCostPrice"].Value.ToString() : "0";
            lCostPriceTxt = lCostPriceTxt.Replace(SdlCache.ActiveVenueCurrencySymbol, "");
            lCostPrice = decimal.Parse(lCostPriceTxt.Trim());

            GpAmount = 0.0M;
            try
            {
                // A selling price that cannot be parsed is reset to 0.00, and the recalculation
                // stops.
                lSelPriceTxt = RecipesDataGrid.Rows[pRow].Cells["hdrSellingPrice"].Value.ToString().Length > 0 ? RecipesDataGrid.Rows[pRow].Cells["hdrSellingPrice"].Value.ToString() : "0";
                lSelPriceInc = decimal.Parse(lSelPriceTxt.Trim());
            }
            catch(Exception err)
            {
                string message = err.Message;
                RecipesDataGrid.CurrentRow.Cells["hdrSellingPrice"].Value = "0.00";
                return;
            }

            SdlCache.CalculationType calcType;
            // Event row indexes are -1 for the header row, which has no data to recalculate.
            if (pRow > -1)
            {
                if (pCol == RecipesDataGrid.Columns["hdrProfitMarginPercent"].Index)
                {
                    if (RecipesDataGrid.Rows[pRow].Cells["hdrProfitMarginPercent"].Value != null)
                    {
                        // The markup as implied by the current selling price, restored if the new
                        // entry cannot be used.
                        string prevPercent = "0";
                        decimal rowSelPrice = Convert.ToDecimal(RecipesDataGrid.Rows[pRow].Cells["hdrSellingPrice"].Value.ToString());

                        if (rowSelPrice > 0 && lCostPrice > 0)
                            prevPercent = (((rowSelPrice / lCostPrice) - 1) * 100).ToString("0.00");

                        // Calculate based on profit %
                        try
                        {
                            // Without a cost, no markup can be applied, so it is forced back to 0.
                            if (lCostPrice <= 0)
                            {
                                RecipesDataGrid.Rows[pRow].Cells["hdrProfitMarginPercent"].Value = "0";
                                return;
                            }

                            decimal mProfitMarginPercent = Convert.ToDecimal(RecipesDataGrid.Rows[pRow].Cells["hdrProfitMarginPercent"].Value.ToString());

                            // With a 50% markup and a cost of 10: (50 / 100 + 1) × 10 = 15; it is
                            // written unrounded, and the nested recalc rounds it and fills the GP,
                            // exclusive price and markup columns.
                            lSelPriceInc = ((mProfitMarginPercent / 100) + 1) * lCostPrice;

                            RecipesDataGrid.Rows[pRow].Cells["hdrSellingPrice"].Value = lSelPriceInc.ToString();

                            //recalculate
                            recalc(pRow, RecipesDataGrid.Rows[pRow].Cells["hdrSellingPrice"].ColumnIndex);
                        }
                        catch(Exception err)
                        {
                            String message = err.Message;
                            MessageBox.Show(this, "Only numbers allowed !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            RecipesDataGrid.Rows[pRow].Cells["hdrProfitMarginPercent"].Value = prevPercent;
                        }                        
                    }                  
                }         
                else if (pCol == RecipesDataGrid.Columns["hdrProfit"].Index)
                {
                    if (RecipesDataGrid.Rows[pRow].Cells["hdrProfit"].Value != null)
                    {
                        try
                        {                          
                            // Set before calculateRecipeCostPrice, which may show message boxes,
                            // so cell writes and prompts do not start further recalculations.
                            mIgnore = true;             // ignore recalcs

                            Structs.RecipeStruct mRecipe = (Structs.RecipeStruct)RecipesDataGrid.Rows[pRow].Tag;
                            // Uses current server costs, which may prompt the user; the visible
                            // cost column is not rewritten with this value.
                            lCostPrice = calculateRecipeCostPrice(mRecipe);     // recalculate the total cost price of ingredient

                            if (lCostPrice > 0)
                            {
                                calcType = SdlCache.CalculateAmountsFromGpPercent(GpPercentage, lCostPrice, productTaxpercent, true);

                                lSelPriceExc = calcType.mPriceExcl;
                                lSelPriceInc = calcType.mPriceIncl;
                            }
                            else
                            {
                                lSelPriceExc = 0.0M;
                                lSelPriceInc = 0.0M;
                            }

                            // Writes back the capped GP, so an entry of 120 is shown as 99.99.
                            RecipesDataGrid.Rows[pRow].Cells["hdrProfit"].Value = GpPercentage.ToString("0.00");
                            RecipesDataGrid.Rows[pRow].Cells["hdrSellingPriceExcl"].Value = lSelPriceExc.ToString("0.00");
                            RecipesDataGrid.Rows[pRow].Cells["hdrSellingPrice"].Value = lSelPriceInc.ToString("0.00");

                            // The markup follows from the new inclusive price and the recalculated
                            // cost.
                            if (lSelPriceInc > 0 && lCostPrice > 0)
                                RecipesDataGrid.Rows[pRow].Cells["hdrProfitMarginPercent"].Value = (((lSelPriceInc / lCostPrice) - 1) * 100).ToString("0.00");
                            else
                                RecipesDataGrid.Rows[pRow].Cells["hdrProfitMarginPercent"].Value = "0";                   

                            mIgnore = false;
                        }
                        catch(Exception err)
                        {
                            String message = err.Message;
                            MessageBox.Show(this, "Only numbers allowed !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // On failure, the GP goes back to the product's cached profit margin,
                            // or to 0.
                            decimal prevProfPercent = SdlCache.GetProductProfitMargin(SdlCache.GetProductID(RecipesDataGrid.Rows[pRow].Cells["hdrRecipeProduct"].Value.ToString()));
                            RecipesDataGrid.Rows[pRow].Cells["hdrProfit"].Value = (prevProfPercent > 0 ? prevProfPercent : 0.00M);
                            mIgnore = false;
                        }
                    }                           
                } 
                else if (pCol == RecipesDataGrid.Columns["hdrSellingPrice"].Index)
                {
                    if (RecipesDataGrid.Rows[pRow].Cells["hdrSellingPrice"].Value != null)
                    {
                        Structs.RecipeStruct mRec = new Structs.RecipeStruct();
                        decimal tmpSelPrice = 0.0M;

                        try
                        {
                            mIgnore = true;             // ignore recalcs

                            mRec = (Structs.RecipeStruct)RecipesDataGrid.Rows[pRow].Tag;

                            // A zero selling price sets the exclusive price and the GP to zero
                            // without calling the calculation.
                            if (lSelPriceInc > 0)
                            {
                                calcType = SdlCache.CalculateAmountsFromPriceIncl(lSelPriceInc, lCostPrice, productTaxpercent, true);

                                GpAmount = calcType.mGpAmount;
                                GpPercentage = calcType.mGpPercentage;
                                lSelPriceExc = calcType.mPriceExcl;
                            }
                            else
                            {
                                lSelPriceExc = 0.0M;
                                GpAmount = 0.0M;
                                GpPercentage = 0.0M;
                            }

                            RecipesDataGrid.Rows[pRow].Cells["hdrSellingPrice"].Value = lSelPriceInc.ToString("0.00");
                            RecipesDataGrid.Rows[pRow].Cells["hdrSellingPriceExcl"].Value = lSelPriceExc.ToString("0.00");

                            //case of greater than desired gp percentage (99.99)
                            if (GpPercentage <= Convert.ToDecimal(99.99))
                                RecipesDataGrid.Rows[pRow].Cells["hdrProfit"].Value = GpPercentage.ToString("0.00");
                            else
                            {
                                tmpSelPrice = GpPercentage = Convert.ToDecimal(99.99);
                                RecipesDataGrid.Rows[pRow].Cells["hdrProfit"].Value = tmpSelPrice.ToString("0.00");
                                GpPercentage = tmpSelPrice;
                            }


                            if (lSelPriceInc > 0 && lCostPrice > 0)
                                RecipesDataGrid.Rows[pRow].Cells["hdrProfitMarginPercent"].Value = (((lSelPriceInc / lCostPrice) - 1) * 100).ToString("0.00");
                            else
                                RecipesDataGrid.Rows[pRow].Cells["hdrProfitMarginPercent"].Value = "0";

                            mIgnore = false;
                        }
                        catch(Exception err)
                        {
                            String message = err.Message;
                            MessageBox.Show(this, "Only numbers allowed !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            // Rebuilds a selling price: a positive product margin M gives the
                            // ingredient total × (M + 100) / 100, for example a cost of 10 with M
                            // = 25 gives 12.50; otherwise the product's Price is used, or 0.00.
                            SdhProduct item = SdlCache.GetProduct(SdlCache.GetProductID(RecipesDataGrid.Rows[pRow].Cells["hdrRecipeProduct"].Value.ToString()));
                            RecipesDataGrid.Rows[pRow].Cells["hdrSellingPrice"].Value =
                                (item.ProfitMargin > 0 ? (calculateTotalPrice(mRec) * ((Convert.ToDecimal(item.ProfitMargin) + 100) / 100)).ToString("0.00") :
                                (item.Price > 0 ? item.Price.ToString("0.00") : "0.00"));

                            mIgnore = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shades the three visible read-only columns grey so they read as not editable.
        /// </summary>
        private void applyGridStyles()
        {
            hdrRecipeProduct.DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
            hdrCostPrice.DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
            hdrSellingPriceExcl.DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
        }

        /// <summary>
        /// Designer container released by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: a grid of ten columns, four of them hidden, wired to CellEndEdit, plus
        /// the Update Rate Table and Close buttons wired to their click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.RecipesDataGrid = new System.Windows.Forms.DataGridView();
            this.UpdateRateTableButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrRecipeProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrCostPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrProfitMarginPercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrProfit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrSellingPriceExcl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrSellingPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrRecipeCostPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrRecipeProductId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrRecipeProductTypeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrTaxable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.RecipesDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // RecipesDataGrid
            // 
            this.RecipesDataGrid.AllowUserToAddRows = false;
            this.RecipesDataGrid.AllowUserToDeleteRows = false;
            this.RecipesDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.RecipesDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.hdrRecipeProduct,
            this.hdrCostPrice,
            this.hdrProfitMarginPercent,
            this.hdrProfit,
            this.hdrSellingPriceExcl,
            this.hdrSellingPrice,
            this.hdrRecipeCostPrice,
            this.hdrRecipeProductId,
            this.hdrRecipeProductTypeId,
            this.hdrTaxable});
            this.RecipesDataGrid.Location = new System.Drawing.Point(10, 12);
            this.RecipesDataGrid.MultiSelect = false;
            this.RecipesDataGrid.Name = "RecipesDataGrid";
            this.RecipesDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.RecipesDataGrid.Size = new System.Drawing.Size(662, 326);
            this.RecipesDataGrid.TabIndex = 1;
            this.RecipesDataGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.RecipesDataGrid_CellEndEdit);
            // 
            // UpdateRateTableButton
            // 
            this.UpdateRateTableButton.Location = new System.Drawing.Point(479, 343);
            this.UpdateRateTableButton.Name = "UpdateRateTableButton";
            this.UpdateRateTableButton.Size = new System.Drawing.Size(107, 25);
            this.UpdateRateTableButton.TabIndex = 4;
            this.UpdateRateTableButton.Text = "Update Rate Table";
            this.UpdateRateTableButton.UseVisualStyleBackColor = true;
            this.UpdateRateTableButton.Click += new System.EventHandler(this.UpdateRateTableButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.Location = new System.Drawing.Point(592, 343);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(80, 25);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Recipe Product";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 190;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Cost Price";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Profit %";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 70;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Selling Price";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // hdrRecipeProduct
            // 
            this.hdrRecipeProduct.HeaderText = "Recipe Product";
            this.hdrRecipeProduct.Name = "hdrRecipeProduct";
            this.hdrRecipeProduct.ReadOnly = true;
            this.hdrRecipeProduct.Width = 220;
            // 
            // hdrCostPrice
            // 
            this.hdrCostPrice.HeaderText = "Cost Price";
            this.hdrCostPrice.Name = "hdrCostPrice";
            this.hdrCostPrice.ReadOnly = true;
            // 
            // hdrProfitMarginPercent
            // 
            this.hdrProfitMarginPercent.HeaderText = "Profit %";
            this.hdrProfitMarginPercent.Name = "hdrProfitMarginPercent";
            this.hdrProfitMarginPercent.Width = 70;
            // 
            // hdrProfit
            // 
            this.hdrProfit.HeaderText = "GP %";
            this.hdrProfit.MaxInputLength = 5;
            this.hdrProfit.Name = "hdrProfit";
            this.hdrProfit.Width = 70;
            // 
            // hdrSellingPriceExcl
            // 
            this.hdrSellingPriceExcl.HeaderText = "Selling Price (Excl.)";
            this.hdrSellingPriceExcl.Name = "hdrSellingPriceExcl";
            this.hdrSellingPriceExcl.ReadOnly = true;
            this.hdrSellingPriceExcl.Width = 93;
            // 
            // hdrSellingPrice
            // 
            this.hdrSellingPrice.HeaderText = "Selling Price (Incl.)";
            this.hdrSellingPrice.Name = "hdrSellingPrice";
            this.hdrSellingPrice.Width = 96;
            // 
            // hdrRecipeCostPrice
            // 
            this.hdrRecipeCostPrice.HeaderText = "RecipeCostPrice";
            this.hdrRecipeCostPrice.Name = "hdrRecipeCostPrice";
            this.hdrRecipeCostPrice.ReadOnly = true;
            this.hdrRecipeCostPrice.Visible = false;
            // 
            // hdrRecipeProductId
            // 
            this.hdrRecipeProductId.HeaderText = "ProductId";
            this.hdrRecipeProductId.Name = "hdrRecipeProductId";
            this.hdrRecipeProductId.ReadOnly = true;
            this.hdrRecipeProductId.Visible = false;
            // 
            // hdrRecipeProductTypeId
            // 
            this.hdrRecipeProductTypeId.HeaderText = "ProductTypeId";
            this.hdrRecipeProductTypeId.Name = "hdrRecipeProductTypeId";
            this.hdrRecipeProductTypeId.ReadOnly = true;
            this.hdrRecipeProductTypeId.Visible = false;
            // 
            // hdrTaxable
            // 
            this.hdrTaxable.HeaderText = "Taxable";
            this.hdrTaxable.Name = "hdrTaxable";
            this.hdrTaxable.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.hdrTaxable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hdrTaxable.Visible = false;
            // 
            // SolberexRecipesCosting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 380);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.UpdateRateTableButton);
            this.Controls.Add(this.RecipesDataGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(690, 408);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(554, 408);
            this.Name = "SolberexRecipesCosting";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recipes Costing";
            ((System.ComponentModel.ISupportInitialize)(this.RecipesDataGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Visible columns hold the editable markup, GP and inclusive price; the hidden columns
        /// carry the raw cost, product ID, product type ID and taxable flag for recalc.
        /// </summary>
        private System.Windows.Forms.DataGridView RecipesDataGrid;
        private System.Windows.Forms.Button UpdateRateTableButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrRecipeProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrCostPrice;
        /// <summary>
        /// Markup over cost, (price / cost - 1) × 100, as opposed to the GP % column.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrProfitMarginPercent;
        /// <summary>
        /// GP % column; its maximum input length of 5 fits the capped value "99.99".
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrProfit;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrSellingPriceExcl;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrSellingPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrRecipeCostPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrRecipeProductId;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrRecipeProductTypeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrTaxable;
    }
}
