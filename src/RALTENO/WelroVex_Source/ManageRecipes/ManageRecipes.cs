/*
 * Lets the user edit recipes in a dialog: eligible products are listed on the left, recipes on the
 * right with their ingredients as child nodes, and quantity and cost boxes sit between the two
 * trees. Recipe nodes carry RecipeStruct tags and ingredient nodes carry RecipeProductDetails
 * tags; adding, removing and recalculating change these tags and the node texts in memory only.
 * saveRecipes then writes every recipe node's tag through DBServer and copies its cost onto the
 * product. The constructor loads recipes, then products, then snapshots the top-level nodes into
 * the two lists that the search boxes filter from. mIgnore stops programmatic quantity changes
 * from triggering a cost lookup, and mChangesMade drives the unsaved-changes warning on Close.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SharedUtils;
using static SdlBase.SdlCache;
using static SdlBase.SdlDB;
using SemperWCF = SdlBase.SemperWCF;
#endregion
 
namespace WelroVex
{
    public partial class ManageRecipes : FormTemplate
    {
        /// <summary>
        /// Recipes exactly as last loaded from the database. calculateTotalPrice,
        /// getRecipeCostPrice and doRecipePricing read ingredients from here, not from the node
        /// tags, so edits that are not yet saved do not reach those calculations.
        /// </summary>
        List<RecipeStruct> mRecipes = new List<RecipeStruct>();
        /// <summary>
        /// Filled by doRecipePricing just before SaveRecipeCostToMonthRate reads it; it is null
        /// until the first pricing run.
        /// </summary>
        SdhMonthRates mMonthRates;
        /// <summary>
        /// mChangesMade is set by the add and remove handlers and cleared only by a successful
        /// saveRecipes. While mIgnore is true, QtyTextBox_TextChanged returns at once.
        /// </summary>
        bool mChangesMade, mIgnore = false;
        /// <summary>
        /// Holds every top-level product node; SearchBox_TextChanged adds clones of these back into
        /// the tree, so the tree nodes and this list are separate objects.
        /// </summary>
        List<TreeNode> mProductsTreeViewOriginal = null; // Keeps a copy of the original list of products tree view.
        /// <summary>
        /// Holds the very recipe TreeNode instances, not copies, so edits to a node's tag or
        /// children also show in this list. Every handler that adds, replaces or drops a recipe
        /// node has to keep it in step.
        /// </summary>
        List<TreeNode> mRecipesTreeViewOriginal = null; // Keeps a copy of the original list of recipes tree view.
        #region Constructors
        public ManageRecipes()
        {
            // Must run first, because the loaders below fill the trees and text boxes it creates.
            InitializeComponent();

            // load products list
            mProductsTreeViewOriginal = new List<TreeNode>();

            // load recipe list
            mRecipesTreeViewOriginal = new List<TreeNode>();

            // load recipes
            LoadRecipes();

            // load products
            LoadProducts();

            // setup products list copy
            foreach (TreeNode node in RecipeTreeView.Nodes)
                mRecipesTreeViewOriginal.Add(node);

            // Snapshots are taken only after both trees are filled, so the search filters start
            // from the full lists.
            foreach (TreeNode node in ProductsTreeView.Nodes)
                mProductsTreeViewOriginal.Add(node);

            // Nothing is selected at start, so these buttons stay disabled until
            // RecipeTreeView_AfterSelect sees a top-level recipe node.
            ReCalcCostButton.Enabled = RemoveRecipeButton.Enabled = false;
            // Limits both boxes to digits, commas and dots, with a maximum length taken from the
            // matching database column.
            SulValidateText.initialise(QtyTextBox, UIColumnLength("SdlRecipeProductsQty", "Quantity"), "0-9,.", true);
            SulValidateText.initialise(CostPriceTextBox, UIColumnLength("SdlRecipeProductsQty", "CostPrice"), "0-9,.", true);
            // Blanking QtyLabel also matters beyond the display: QtyTextBox_TextChanged returns
            // early while that label is empty.
            mIgnore = true;
            QtyLabel.Text = "";
            SizeLabel.Text = "";
            mIgnore = false;
        }
        #endregion

        #region Other Methods
        /// <summary>
        /// Runs the checks in order and stops at the first one that fails, showing its message.
        /// Product node tags are int product ids; top-level recipe tags are RecipeStruct.
        /// </summary>
        public bool mayAdd()
        {
            if (ProductsTreeView.SelectedNode == null)
            {
                MessageBox.Show("Please select the product first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (RecipeTreeView.SelectedNode == null)
            {
                MessageBox.Show("Please select a recipe to transfer to first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Blocks adding a recipe to itself. The candidate id is compared with the selected
            // recipe's id or, when a child row is selected, with its parent recipe's id.
            if((int)ProductsTreeView.SelectedNode.Tag == ((RecipeStruct)RecipeTreeView.SelectedNode.Tag).RecipeID || 
                (RecipeTreeView.SelectedNode.Parent != null && (int)ProductsTreeView.SelectedNode.Tag == ((RecipeStruct)RecipeTreeView.SelectedNode.Parent.Tag).RecipeID))
            {
                MessageBox.Show("Can not add a recipe into itself !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (string.IsNullOrEmpty(QtyTextBox.Text))
            {
                MessageBox.Show("Please enter an amount first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                QtyTextBox.Focus();
                return false;
            }

            // mIgnore is raised so that any text change made during validation does not start a
            // cost lookup in QtyTextBox_TextChanged.
            mIgnore = true;
            bool lIsInt = false;
            // Measurement type 0 means a product counted in units, which must be a whole number;
            // other types accept decimals. Both validators report their result through lIsInt.
            if (GetProduct((int)ProductsTreeView.SelectedNode.Tag).MeasurementTypeID == 0)
                SulValidate.mSulValidate.IsInteger((Control)QtyTextBox, ref lIsInt);
            else
                SulValidate.mSulValidate.IsDouble((Control)QtyTextBox, ref lIsInt);
            mIgnore = false;

            if (lIsInt == false)
            {
                MessageBox.Show("Please enter a whole number if the measurement is units !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                QtyTextBox.Focus();
                QtyTextBox.SelectAll();
                return false;
            }

            // Ingredients can only be attached to a top-level recipe node (Level 0), never to
            // another ingredient row.
            if (RecipeTreeView.SelectedNode.Level != 0)
            {
                MessageBox.Show("Please select a recipe to transfer to first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // A product flagged to be sold only in smaller units is refused here; its smaller-unit
            // products are the ones offered in the list.
            if (GetProduct((int)ProductsTreeView.SelectedNode.Tag).OnlySoldSmallerUnits)
            {
                MessageBox.Show("Products that are set up as \"Must Be Sold As Smaller Units\"\n cannot be added to a recipe !",
                    "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // Nesting is limited to one level: a recipe that already has a recipe among its
            // ingredients cannot itself become an ingredient.
            if (ProductContainsRecipe((int)ProductsTreeView.SelectedNode.Tag))
            {
                MessageBox.Show("Recipes that already contain a recipe may not be added to a recipe !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only ingredient rows (Level 1) can be removed; whole recipes go through
        /// RemoveRecipeButton_Click instead.
        /// </summary>
        public bool mayRemove()
        {
            if (RecipeTreeView.SelectedNode == null)
            {
                MessageBox.Show("Please select a recipe first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (RecipeTreeView.SelectedNode.Level != 1)
            {
                MessageBox.Show("Please select a product to remove first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the recipe tree from the database. It does not touch mRecipesTreeViewOriginal,
        /// so callers that reload must rebuild that snapshot themselves.
        /// </summary>
        private void LoadRecipes()
        {
            mRecipes = DBServer.LoadRecipes(true, DateTime.Now);

            RecipeTreeView.Nodes.Clear();
            foreach (RecipeStruct recipe in mRecipes)
            {
                //create a node for the recipe with the subnodes being each product in it
                TreeNode recipeNode = getRecipeNode(recipe);
                RecipeTreeView.Nodes.Add(recipeNode);
                // A recipe with no products keeps just its header node.
                if (recipe.Products.Count == 0) continue;
                recipeNode.Nodes.AddRange(getProductNodes(recipe.Products));
            }

            // Resets the quantity box to its default of one.
            QtyTextBox.Text = "1";
        }

        /// <summary>
        /// Refreshes one recipe after its product dialog closes, but only when the selected node
        /// still belongs to that recipe. A loaded RecipeID above zero replaces the node at the same
        /// index; otherwise the recipe is treated as gone and its node is dropped. Both branches
        /// keep the search snapshot in step.
        /// </summary>
        private void updateRecipeNode(int pRecipeID)
        {
            if (((RecipeStruct)RecipeTreeView.SelectedNode.Tag).RecipeID == pRecipeID)
            {
                SemperWCF.Structs.RecipeStruct lRecipe = DBServer.LoadRecipe(pRecipeID, DateTime.Now);
                if (lRecipe.RecipeID > 0)
                {
                    TreeNode recipeNode = getRecipeNode(lRecipe);
                    recipeNode.Nodes.AddRange(getProductNodes(lRecipe.Products));
                    int recipeNodeIndex = RecipeTreeView.SelectedNode.Index;
                    RecipeTreeView.Nodes[recipeNodeIndex].Remove();
                    RecipeTreeView.Nodes.Insert(recipeNodeIndex, recipeNode);

                    // The match is made by RecipeID, because the rebuilt node is a new instance
                    // that the snapshot does not yet hold.
                    var existingTreeNode = mRecipesTreeViewOriginal
                        .FirstOrDefault(A => ((RecipeStruct)A.Tag).RecipeID == ((RecipeStruct)recipeNode.Tag).RecipeID);

                    if (existingTreeNode != null
                        && existingTreeNode.Tag != null)
                        mRecipesTreeViewOriginal.Remove(existingTreeNode);

                    // The new node is appended, so its place in the snapshot can differ from its
                    // place in the tree.
                    mRecipesTreeViewOriginal.Add(recipeNode);
                }
                else
                {
                    int recipeNodeIndex = RecipeTreeView.SelectedNode.Index;
                    RecipeTreeView.Nodes[recipeNodeIndex].Remove();

                    var existingTreeNode = mRecipesTreeViewOriginal.FirstOrDefault(A => ((RecipeStruct)A.Tag).RecipeID == pRecipeID);
                    if (existingTreeNode != null
                        && existingTreeNode.Tag != null)
                        mRecipesTreeViewOriginal.Remove(existingTreeNode);
                }
            }
            QtyTextBox.Text = "1";
        }

        /// <summary>
        /// Gets the recipe node.
        /// </summary>
        /// <param name="pRecipe">The pRecipe.</param>
        /// <returns>TreeNode.</returns>
        private TreeNode getRecipeNode(RecipeStruct pRecipe)
        {
            // Builds a header tag from only the listed fields. Products is given the same list
            // reference as pRecipe, so the list itself is shared rather than copied.
            TreeNode recipeNode = null;
            RecipeStruct recipeHeader = new RecipeStruct();
            recipeHeader.Name = pRecipe.Name;
            recipeHeader.RecipeID = pRecipe.RecipeID;
            recipeHeader.CostPrice = pRecipe.CostPrice;
            recipeHeader.Products = pRecipe.Products;
            recipeHeader.CostPriceDate = pRecipe.CostPriceDate;
            recipeHeader.ProductTypeID = pRecipe.ProductTypeID;

            // The cost is formatted with the currency symbol placed before the number, so 12.5
            // shows as that symbol followed by "12.50". The date and the trailing asterisk appear
            // only when CostPriceDate is later than the SQL minimum date.
            recipeNode = new TreeNode(pRecipe.Name + " (Cost: " + pRecipe.CostPrice.ToString(ActiveVenueCurrencySymbol + " 0.00") + ") " + ((SqlDateTime)pRecipe.CostPriceDate > SqlDateTime.MinValue ? pRecipe.CostPriceDate.ToString("dd/MM/yyyy HH:mm") + "*" : ""));
            recipeNode.Tag = recipeHeader;

            return recipeNode;
        }

        /// <summary>
        /// Gets the product nodes.
        /// </summary>
        /// <param name="pProducts">The pProducts.</param>
        /// <returns>TreeNode[].</returns>
        private TreeNode[] getProductNodes(List<RecipeProductDetails> pProducts)
        {
            // For each ingredient, builds a display row: the quantity scaled for reading, a unit
            // count and the line cost. Each row's tag is a fresh RecipeProductDetails.
            List<TreeNode> lNodes = new List<TreeNode>();
            //add a node into the recipe node for each product in the recipe
            foreach (RecipeProductDetails prod in pProducts)
            {
                SemperWCF.SdhProduct lProduct = GetProduct(prod.ProductId);
                decimal lUnitNo = prod.Qty;
                string lMeasurement = "";
                decimal qty = prod.Qty;
                // Volume quantities are stored in ml. Below 1000 they show as ml; otherwise they
                // are divided by 1000 and show as litres, so 1500 becomes "1.5 litre".
                if (lProduct.MeasurementTypeID == (int)SemperWCF.Enums.MeasurementTypes.Volume)
                {
                    if (qty < 1000)
                        lMeasurement = "ml";
                    else if (qty >= 1000)
                    {
                        qty = prod.Qty / 1000;
                        lMeasurement = "litre";
                    }
                }
                else if (lProduct.MeasurementTypeID == (int)SemperWCF.Enums.MeasurementTypes.Weight)
                {
                    if (qty < 1000)
                    {
                        lMeasurement = "gram";
                    }
                    else if (qty >= 1000)
                    {
                        qty = prod.Qty / 1000;
                        lMeasurement = "kg";
                    }
                }
                // qty is the scaled display value, while lUnitNo keeps the raw stored quantity for
                // the singular or plural test below.
                string lName = lProduct.Name + (lProduct.IsRecipe ? " (Recipe)" : "") + " (" + qty.ToString("0.##");
                SemperWCF.Enums.MeasurementTypes measureType = GetProductMeasurementType(prod.ProductId);
                try
                {
                    switch (measureType)
                    {
                        case SemperWCF.Enums.MeasurementTypes.Volume:
                            // The number shown is prod.Units, but "Unit" or "Units" is chosen from
                            // the raw quantity divided by SalesQuantity. For example, 1500 ml with
                            // a SalesQuantity of 750 gives 2, so the row ends in "Units)".
                            if (lProduct.SalesQuantity > 0)
                                lName = lName + " " + lMeasurement + " - " + prod.Units.ToString("0.##") + (lUnitNo / lProduct.SalesQuantity > 1 ? " Units)" : " Unit)");
                            else
                                lName = lName + " " + lMeasurement + " - " + prod.Units.ToString("0.##") + (lUnitNo / 1000 > 1 ? " Units)" : " Unit)");
                            break;
                        case SemperWCF.Enums.MeasurementTypes.Weight:
                            if (lProduct.SalesQuantity > 0)
                                lName = lName + " " + lMeasurement + " - " + prod.Units.ToString("0.##") + (lUnitNo / lProduct.SalesQuantity > 1 ? " Units)" : " Unit)");
                            else
                                lName = lName + " " + lMeasurement + " - " + prod.Units.ToString("0.##") + (lUnitNo / 1000000 > 1 ? " Units)" : " Unit)");
                            break;
                        // Products counted in units get no measurement word and no count after the
                        // dash, only "Unit)" or "Units)".
                        default:
                            lName = lName + " - " + (lUnitNo > 1 ? " Units)" : " Unit)");
                            break;
                    }

                    // Show recipe cost in tree node.
                    string lCostText = " (Cost: " + (prod.CostPrice * prod.Units).ToString(ActiveVenueCurrencySymbol + " 0.00") + ")";
                    lName += lCostText;

                    // MeasurementTypeId comes from GetProductMeasurementType rather than from the
                    // cached product's field.
                    TreeNode lNode = new TreeNode(lName)
                    {
                        Tag = new SemperWCF.Structs.RecipeProductDetails()
                        {
                            ProductId = prod.ProductId,
                            CostPrice = prod.CostPrice,
                            Qty = prod.Qty,
                            Units = prod.Units,
                            MeasurementTypeId = (int)measureType,
                            IsRecipe = prod.IsRecipe
                        }
                    };
                    lNodes.Add(lNode);
                }
                catch (Exception ex)
                {
                    // Any failure while building a row stops the whole load and is rethrown with
                    // the original exception inside.
                    throw new Exception("Could not load all recipes", ex);
                }
            }
            return lNodes.ToArray();
        }


        /// <summary>
        /// Do the recipe pricing.
        /// </summary>
        /// <param name="pSave">if true the product cost is saved into the database.</param>
        void doRecipePricing(bool pSave)
        {
            // Recomputes each listed recipe's cost from current prices and writes it into the
            // matching node's text and tag. When pSave is true, it also stores the cost on the
            // recipe and copies it into the month rates. The tree is sorted at the end.
            SulWaitDiag lWait = null;
            // The wait dialog exists only when saving, and it is closed only in the matching pSave
            // branch below.
            if (pSave) lWait = new SulWaitDiag("Saving Recipe Costing...", "Recipe");

            // Load the current month's rates.
            mMonthRates = DBServer.LoadAllMonthRates1(System.DateTime.Now.Month, System.DateTime.Now.Year, ActiveVenueDefaultRateNameID);

            // Update cost price in SdlRecipes table.
            foreach (RecipeStruct recipe in mRecipes)
            {
                foreach (TreeNode lNode in RecipeTreeView.Nodes)
                {
                    // Recipes whose node is not in the tree at the moment, for example because a
                    // search filter hides it, are not priced.
                    if (recipe.RecipeID != ((RecipeStruct)lNode.Tag).RecipeID)
                        continue;

                    decimal lPrice = calculateTotalPrice(recipe.RecipeID);

                    // The rewritten text takes its name from the product cache and leaves out the
                    // cost date and asterisk that getRecipeNode adds.
                    lNode.Text = GetProductName(recipe.RecipeID) + " (Cost: " + lPrice.ToString(ActiveVenueCurrencySymbol + " 0.00") + ")";
                    // The tag is read out, changed and assigned back, so the node keeps the
                    // updated cost.
                    RecipeStruct lNodeTag = (RecipeStruct)lNode.Tag;
                    lNodeTag.CostPrice = lPrice;
                    lNode.Tag = lNodeTag;

                    if (pSave)
                    {
                        DBServer.UpdateRecipeCost(recipe.RecipeID, lPrice);
                        SaveRecipeCostToMonthRate(recipe.RecipeID, lPrice);
                    }

                    // Each recipe id has at most one top-level node, so the search stops at the
                    // first match.
                    break;
                }
            }

            if (pSave)
            {
                lWait.kill();
                MessageBox.Show(this, "Recipe costs successfully saved !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            RecipeTreeView.Sort();
        }

        /// <summary>
        /// Saves the recipe cost to month rate.
        /// </summary>
        /// <param name="pRecipeID">The p recipe identifier.</param>
        /// <param name="pTotalCost">The p total cost.</param>
        void SaveRecipeCostToMonthRate(int pRecipeID, decimal pTotalCost)
        {
            // Does nothing when no month rates are loaded or the list is empty.
            if (mMonthRates == null) return;
            if (mMonthRates.mRateVals == null) return;
            if (mMonthRates.mRateVals.Count <= 0) return;

            int lRecipeID = pRecipeID;
            // Accommodation products are never given a recipe cost rate.
            if (IsAccommodation(lRecipeID)) return;    

            // Find the recipe to be saved.
            for (int i = 0; i < mMonthRates.mRateVals.Count; i++)
            {
                // Entries with a product type id are type-level rates and are skipped; only
                // product-level entries can match the recipe.
                if (mMonthRates.mRateVals[i].mProductTypeID > 0) continue;

                if (mMonthRates.mRateVals[i].mProductID == lRecipeID)
                {
                    // Set up the recipe's monthly rate.
                    SdhMonthRates.kRateVals lRateVal = mMonthRates.mRateVals[i];
                    lRateVal.mProductID = lRecipeID;
                    lRateVal.mIsActive = true;
                    lRateVal.mIsPackage = false;
                    lRateVal.mMonthRateID = -1;
                    lRateVal.mMonth = DateTime.Now.Month;
                    lRateVal.mYear = DateTime.Now.Year;
                    lRateVal.mVenueID = ActiveVenueID;
                    lRateVal.mRateNameID = ActiveVenueDefaultRateNameID;
                    lRateVal.mRateType = mMonthRates.mRateVals[i].mRateType;
                    // Rate type 1 fills the per-person adult list and any other type fills the
                    // unit list; only types 0 and 1 get a fresh empty list here.
                    if (mMonthRates.mRateVals[i].mRateType == 0)
                        lRateVal.mUnit = new List<decimal>();
                    else if (1 == mMonthRates.mRateVals[i].mRateType)
                        lRateVal.mAdultpp = new List<decimal>();
                    mMonthRates.mRateVals[i] = lRateVal;
                    // 31 entries cover the longest month. Each one is the cost rounded to two
                    // places through formatting, so 12.345 becomes 12.35.
                    for (int lDayIndex = 0; lDayIndex < 31; lDayIndex++)
                    {
                        if (1 == mMonthRates.mRateVals[i].mRateType)
                            mMonthRates.mRateVals[i].mAdultpp.Add(Convert.ToDecimal(pTotalCost.ToString("0.00")));
                        else
                        {
                            mMonthRates.mRateVals[i].mUnit.Add(Convert.ToDecimal(pTotalCost.ToString("0.00")));
                            lRateVal.mRateType = 0;
                        }
                    }
                    break;
                }
            }

            // Saves the rates for six months in a row, starting with the current one. Each pass
            // stamps every entry with that month and year before saving.
            DateTime lStartDate = DateTime.Now;
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < mMonthRates.mRateVals.Count; j++)
                {
                    SdhMonthRates.kRateVals lRateVal = mMonthRates.mRateVals[j];
                    lRateVal.mMonth = lStartDate.Month;
                    lRateVal.mYear = lStartDate.Year;
                    mMonthRates.mRateVals[j] = lRateVal;
                    // Check number of days in month.
                    int lActiveMonthDays = DateTime.DaysInMonth(System.DateTime.Now.Year, System.DateTime.Now.Month);
                    int lCopyToMonthDays = DateTime.DaysInMonth(lStartDate.Year, lStartDate.Month);
                    // When the target month is longer than the current month, its extra days are
                    // filled from the current month's last day. For example, going from 30 days to
                    // 31, j1 = 1 copies index 29 into index 30.
                    if (lActiveMonthDays < lCopyToMonthDays)
                    {
                        for (int j1 = 1; j1 <= lCopyToMonthDays - lActiveMonthDays; j1++)
                        {
                            // Copy last day being current month to cater for rolling over.
                            mMonthRates.mRateVals[j].mQuantity[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mQuantity[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mAdult1[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mAdult1[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mAdult2[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mAdult2[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mAdult3[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mAdult3[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mAdult4[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mAdult4[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mAdult5[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mAdult5[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mAdult6[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mAdult6[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mAdult7[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mAdult7[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mAdult8[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mAdult8[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mAdult9p[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mAdult9p[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mChild1[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mChild1[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mChild2[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mChild2[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mChild3[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mChild3[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mUnit[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mUnit[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mAdultpp[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mAdultpp[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mChild1pp[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mChild1pp[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mChild2pp[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mChild2pp[lActiveMonthDays - 1];
                            mMonthRates.mRateVals[j].mChild3pp[lCopyToMonthDays - j1] = mMonthRates.mRateVals[j].mChild3pp[lActiveMonthDays - 1];
                        }
                    }
                }
                // The whole rate set is saved once per month; lRecipeID is passed with it.
                DBServer.SaveMonthRates(ref mMonthRates, false, lRecipeID);
                lStartDate = lStartDate.AddMonths(1);
            }
        }

        /// <summary>
        /// Calculates the total price.
        /// </summary>
        /// <param name="pRecipeID">The pRecipeID.</param>
        /// <returns>System.Decimal.</returns>
        private decimal calculateTotalPrice(int pRecipeID)
        {
            // Sums the cost of a recipe's ingredients, taken from mRecipes, with each quantity
            // read fresh from the database. It adds only while a top-level node with that id is in
            // the tree.
            decimal lPrice = new decimal();

            // Recipe header.
            foreach (SemperWCF.Structs.RecipeStruct recipe in mRecipes)
            {
                if (pRecipeID != recipe.RecipeID) continue;

                lPrice = new decimal();
                // Number of products sold per this recipe.
                foreach (TreeNode treeNode in RecipeTreeView.Nodes)
                {
                    if (((SemperWCF.Structs.RecipeStruct)treeNode.Tag).RecipeID == recipe.RecipeID)
                    {
                        if (recipe.Products.Count > 0)
                        {
                            foreach (SemperWCF.Structs.RecipeProductDetails product in recipe.Products)
                            {
                                SemperWCF.SdhProduct lProduct = GetProduct(product.ProductId);
                                decimal lQty = DBServer.GetRecipeProductQuantity(pRecipeID, product.ProductId, DateTime.Now);

                                // Acquire same unit weight by dividing the qty to be sold with the sales qty.
                                lQty = Convert.ToDecimal(lQty) / (lProduct.SalesQuantity > 0 ? lProduct.SalesQuantity : 1);

                                // Bulk products are priced per litre or kg, so the cost is divided
                                // by 1000 for measurement type 1 and by 1000000 otherwise. Other
                                // normal products are last price × units.
                                if (lProduct.IsBulkProduct)
                                    lPrice += (DBServer.GetProductLastPrice(lProduct.ProductID) * lQty) / (lProduct.MeasurementTypeID == 1 ? 1000 : 1000000);
                                else if (lProduct.IsSmallProduct == false)
                                {
                                    decimal lLastCostPrice = DBServer.GetProductLastPrice(lProduct.ProductID);
                                    lPrice += lLastCostPrice * lQty;
                                }
                                else if (lProduct.IsSmallProduct && lProduct.MasterProductID > 0)
                                    if (GetProduct(lProduct.MasterProductID).IsBulkProduct)
                                        lPrice += (DBServer.GetProductLastPrice(lProduct.MasterProductID) * lQty) / (GetProduct(lProduct.MasterProductID).MeasurementTypeID == 1 ? 1000 / lProduct.SalesQuantity : 1000000 / lProduct.SalesQuantity);
                                    else
                                        lPrice += (DBServer.GetProductLastPrice(lProduct.MasterProductID) * lQty) / (GetProduct(lProduct.MasterProductID).SalesQuantity / lProduct.SalesQuantity);

                            }
                        }
                    }
                }
            }
            return lPrice;
        }

        /// <summary>
        /// Fills the product tree from the cached Products list and sorts it by text.
        /// mProductsTreeViewOriginal is filled only in the constructor, so reloads here do not
        /// change what the search box draws from.
        /// </summary>
        private void LoadProducts()
        {
            TreeNode lNode = new TreeNode();
            SizeLabel.Text = "";
            QtyTextBox.Text = "1";
            ProductsTreeView.Nodes.Clear();

            foreach (SemperWCF.SdhProduct product in Products)
            {
                // Skips inactive products, recipes not allowed inside recipes, master products
                // sold only as smaller units, products both never issued and never sold, and ids
                // below 1000.
                if (product.IsActive == false
                    || (product.IsRecipe == true && product.PermitWithinRecipe == false)
                    || (product.OnlySoldSmallerUnits == true && product.IsSmallProduct == false)
                    || (product.NeverIssued == true && product.NeverSold == true)
                    || product.ProductID < 1000)
                    continue;

                if (!IsNonAccommodation(product.ProductID))
                    continue;

                // A recipe is marked with " (Recipe)"; every node's tag is the int product id that
                // mayAdd and the select handler cast back.
                if (product.IsRecipe && product.PermitWithinRecipe)
                    lNode = new TreeNode(product.Name + " (Recipe)") { Tag = product.ProductID };
                else
                    lNode = new TreeNode(product.Name) { Tag = product.ProductID };

                ProductsTreeView.Nodes.Add(lNode);
            }

            ProductsTreeView.Sort();
        }
        #endregion

        #region Events
        /// <summary>
        /// Asks for confirmation only when there are unsaved changes; answering No keeps the dialog
        /// open.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            DialogResult lAnswer = DialogResult.Yes;
            if (mChangesMade)
                lAnswer = MessageBox.Show(this, "You will lose all unsaved changes !\n\nContinue ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (lAnswer == DialogResult.Yes)
                Close();
        }

        /// <summary>
        /// Saves first, with its success message, so edits held in memory are not lost when the
        /// tree is reloaded after the new-recipe dialog closes. The recipe snapshot is then rebuilt
        /// from the fresh nodes.
        /// </summary>
        private void AddRecipeButton_Click(object sender, EventArgs e)
        {
            saveRecipes(false);
            SolberexProduct u = new SolberexProduct(true);
            u.ShowDialog(this);
            LoadRecipes();
            mRecipesTreeViewOriginal.Clear();
            foreach (TreeNode node in RecipeTreeView.Nodes)
                mRecipesTreeViewOriginal.Add(node);
        }

        /// <summary>
        /// Only a recipe with no ingredient rows can be removed. After the database removal
        /// succeeds, the node leaves both the tree and the snapshot, the product cache is reloaded
        /// and an activity entry is written.
        /// </summary>
        private void RemoveRecipeButton_Click(object sender, EventArgs e)
        {
            if (RecipeTreeView.SelectedNode == null) return;
            if (RecipeTreeView.SelectedNode.Tag == null) return;
            // A recipe node's children are its ingredient rows, so any child blocks removal.
            if (RecipeTreeView.SelectedNode.Nodes.Count > 0)
            {
                MessageBox.Show("This Recipe Product has products assigned to it !\nRemove all the products before removing the recipe product !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                RecipeTreeView.Focus();
            }
            else
            {
                int lProductID = Convert.ToInt32(((RecipeStruct)RecipeTreeView.SelectedNode.Tag).RecipeID);
                if (DBServer.RemoveRecipeHeader(lProductID) == false)
                {
                    MessageBox.Show(this, "Could not remove recipe !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    RecipeStruct lRecipe = (RecipeStruct)RecipeTreeView.SelectedNode.Tag;
                    DBServer.SaveRecipe(lRecipe);//calling save recipe to be able to delete the recipe
                    mRecipesTreeViewOriginal.RemoveAll(A => A.Tag != null && ((RecipeStruct)A.Tag).RecipeID == lRecipe.RecipeID);
                    RecipeTreeView.SelectedNode.Remove();
                    Products = DBServer.LoadAllProducts();
                    DBServer.AddActivity("User removed a recipe product - " + GetProductName(lProductID), SdlBase.SemperWCF.Enums.ActivityCategory.Products,
                  -1, ActiveUserID);
                }
            }
        }

        /// <summary>
        /// Validates, reads the cost from the box, merges with an existing row for the same
        /// product, computes the unit count and display text, appends the row and then recomputes
        /// the recipe total from all its rows.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            bool lMayAdd = mayAdd(); 
            if (lMayAdd)
            {
                try
                {
                    SemperWCF.SdhProduct lProduct = GetProduct((int)ProductsTreeView.SelectedNode.Tag);
                    decimal lQty = Convert.ToDecimal(QtyTextBox.Text), lQtyBeforeAdd = lQty, lQtyInUnits = lQty, lCostPrice;
                    string lMeasurementType = "";

                    // Get the cost price to calculate the selected recipe cost.
                    if (getCostPrice(lProduct.ProductID, out lCostPrice) == false) return;

                    // A product appears at most once per recipe: an existing row's quantity is
                    // added to the new one and that row is removed. For example, 500 ml already
                    // there plus 250 entered gives a single 750 ml row.
                    foreach (TreeNode lChildNode in RecipeTreeView.SelectedNode.Nodes)
                    {
                        RecipeProductDetails lChildTag = (RecipeProductDetails)lChildNode.Tag;

                        if (lChildTag.ProductId != lProduct.ProductID) continue;

                        lQty = lQty + lChildTag.Qty;
                        lChildNode.Remove();
                        break;
                    }

                    // lQtyBeforeAdd becomes the Units stored on the row. Bulk products use
                    // quantity / 1000, other volume products quantity / SalesQuantity, and other
                    // weight products quantity / (SalesQuantity / 1000). For example, 1500 ml at a
                    // SalesQuantity of 750 gives 2 units, shown as "1.5 litre - 2 Units)".
                    switch (lProduct.MeasurementTypeID)
                    {
                        case (int)SemperWCF.Enums.MeasurementTypes.Volume:
                            if (lProduct.IsBulkProduct)
                                lQtyBeforeAdd = lQty / 1000;
                            else
                                lQtyBeforeAdd = lQty / (lProduct.SalesQuantity > 0 ? lProduct.SalesQuantity : 1);

                            if (lQty < 1000)
                            {
                                lQtyInUnits = lQty;
                                lMeasurementType = "ml";
                            }
                            else if (lQty >= 1000)
                            {
                                lQtyInUnits = lQty / 1000;
                                lMeasurementType = "litre";
                            }
                            break;
                        case (int)SemperWCF.Enums.MeasurementTypes.Weight:
                            if (lProduct.IsBulkProduct)
                                lQtyBeforeAdd = lQty / 1000;
                            else
                                lQtyBeforeAdd = lQty / (lProduct.SalesQuantity / 1000);

                            if (lQty < 1000)
                            {
                                lQtyInUnits = lQty;
                                lMeasurementType = "gram";
                            }
                            else
                            {
                                lQtyInUnits = lQty / 1000;
                                lMeasurementType = "kg";
                            }
                            break;
                        // Products counted in units use the entered count for both the units and
                        // the display.
                        default:
                            decimal lUnitsCounted = lQty;
                            lQtyBeforeAdd = lUnitsCounted;
                            lQtyInUnits = lUnitsCounted;
                            break;
                    }
                    // With no measurement word, the unit count after the dash is left out, so a
                    // units row reads like "(3  -  Units)".
                    string lQtyString = " (" + lQtyInUnits.ToString("0.##") + " " + lMeasurementType + " - " +
                        (string.IsNullOrEmpty(lMeasurementType) ? "" : lQtyBeforeAdd.ToString("0.##")) + " Unit" +
                        ((lQtyBeforeAdd > 1) ? "s)" : ")");
                    // The line cost is the cost price × units, matching how getProductNodes builds
                    // rows loaded from the database.
                    string lCostDisplay = " (Cost: " + ActiveVenueCurrencySymbol + " " + (lCostPrice * lQtyBeforeAdd).ToString("0.00") + ")";

                    RecipeProductDetails lTag = new SemperWCF.Structs.RecipeProductDetails()
                    {
                        CostPrice = lCostPrice,
                        Qty = lQty,
                        ProductId = lProduct.ProductID,
                        Units = lQtyBeforeAdd,
                        MeasurementTypeId = lProduct.MeasurementTypeID,
                        IsRecipe = lProduct.IsRecipe
                    };

                    // Show recipe cost in tree node.
                    TreeNode lNode = new TreeNode(lProduct.Name + (lProduct.IsRecipe ? " (Recipe)" : "") + lQtyString + lCostDisplay);

                    // Attach tag
                    lNode.Tag = lTag;

                    RecipeTreeView.SelectedNode.Nodes.Add(lNode);

                    // Calculate the selected recipe cost.
                    RecipeStruct lRecipe = (RecipeStruct)RecipeTreeView.SelectedNode.Tag;
                    // The total and the Products list are rebuilt from every child row, so they
                    // always match the tree, including any merged row.
                    lRecipe.CostPrice = 0;
                    lRecipe.Products = new List<RecipeProductDetails>();
                    foreach (TreeNode childNode in RecipeTreeView.SelectedNode.Nodes)
                    {
                        RecipeProductDetails productDetail = (RecipeProductDetails)childNode.Tag;

                        lRecipe.CostPrice += (productDetail.CostPrice * productDetail.Units);
                        lRecipe.Products.Add(productDetail);
                    }
                    RecipeTreeView.SelectedNode.Tag = lRecipe;
                    RecipeTreeView.SelectedNode.Text = lRecipe.Name + " (Cost: " + lRecipe.CostPrice.ToString(ActiveVenueCurrencySymbol + " 0.00") + ") " + ((SqlDateTime)lRecipe.CostPriceDate > SqlDateTime.MinValue ? lRecipe.CostPriceDate.ToString("dd/MM/yyyy HH:mm") + "*" : "");
                    mChangesMade = true;
                }
                catch (Exception ex)
                {
                    throw new Exception("Could not add product to recipe", ex);
                }
            }
        }

        /// <summary>
        /// Returns true when the candidate product is a recipe whose own node has at least one
        /// ingredient that is itself a recipe. Non-recipe products always return false.
        /// </summary>
        private bool ProductContainsRecipe(int pRecipeID)
        {
            SdhProduct lProduct = GetProduct(pRecipeID);
            int lRecipeID = Convert.ToInt32(((RecipeStruct)RecipeTreeView.SelectedNode.Tag).RecipeID);

            if (lProduct.IsRecipe)
            {
                foreach (TreeNode lNode in RecipeTreeView.Nodes)
                {
                    RecipeStruct lSelectedRecipe = (RecipeStruct)lNode.Tag;

                    if (lProduct.ProductID == lSelectedRecipe.RecipeID)
                    {
                        foreach (TreeNode lChildNode in lNode.Nodes)
                        {
                            if (((RecipeProductDetails)lChildNode.Tag).IsRecipe)
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the typed cost price. On a parse failure, it warns the user, puts the product's
        /// last database price back into the box and returns false.
        /// </summary>
        private bool getCostPrice(int productId, out decimal price)
        {
            try
            {
                price = Convert.ToDecimal(CostPriceTextBox.Text);
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Please make sure the cost\nprice entered is correct !",
                    "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                price = DBServer.GetProductLastPrice(productId);
                CostPriceTextBox.Text = price.ToString("0.00");
                CostPriceTextBox.Focus();
                return false;
            }
        }

        /// <summary>
        /// Takes the row's cost off its parent recipe, clamped at zero, drops the product from the
        /// recipe's list, rewrites the header text, points the snapshot at the parent node and then
        /// removes the row.
        /// </summary>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            
            bool lMayRemove = mayRemove();
            if (lMayRemove)
            {
                RecipeStruct RecipeSelected = (RecipeStruct)RecipeTreeView.SelectedNode.Parent.Tag;

                RecipeProductDetails productTag = (RecipeProductDetails)RecipeTreeView.SelectedNode.Tag;
                RecipeSelected.CostPrice -= (productTag.CostPrice * productTag.Units);
                if (RecipeSelected.CostPrice < 0) RecipeSelected.CostPrice = 0;
                // Only the first entry with this product id is removed, because of the break.
                var productRemoved = RecipeSelected.Products.Where(a => a.ProductId == productTag.ProductId).ToList();
                foreach (RecipeProductDetails prod in productRemoved)
                {
                    RecipeSelected.Products.Remove(prod);
                    break;
                }
                RecipeTreeView.SelectedNode.Parent.Tag = RecipeSelected;
                RecipeTreeView.SelectedNode.Parent.Text = RecipeSelected.Name + " (Cost: " + RecipeSelected.CostPrice.ToString(ActiveVenueCurrencySymbol + " 0.00") + ") "
                    + ((SqlDateTime)RecipeSelected.CostPriceDate > SqlDateTime.MinValue ? RecipeSelected.CostPriceDate.ToString("dd/MM/yyyy HH:mm") + "*" : "");

                // Entries are matched by RecipeID, so the snapshot holds the updated parent node.
                for (int i = 0; i < mRecipesTreeViewOriginal.Count; i++)
                {
                    RecipeStruct lRecipeTag = (RecipeStruct)mRecipesTreeViewOriginal[i].Tag;

                    if (lRecipeTag.RecipeID == RecipeSelected.RecipeID)
                        mRecipesTreeViewOriginal[i] = RecipeTreeView.SelectedNode.Parent;
                }

                RecipeTreeView.SelectedNode.Remove();

                mChangesMade = true;
            }
        }

        /// <summary>
        /// Recalculate and remove-recipe are offered only when a top-level recipe node is selected.
        /// </summary>
        private void RecipeTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (RecipeTreeView.SelectedNode == null) ReCalcCostButton.Enabled = RemoveRecipeButton.Enabled = false;
            else if (RecipeTreeView.SelectedNode.Level != 0) ReCalcCostButton.Enabled = RemoveRecipeButton.Enabled = false;
            else ReCalcCostButton.Enabled = RemoveRecipeButton.Enabled = true;
        }

        /// <summary>
        /// Saves silently first, so the product dialog works on what is stored; the recipe's node
        /// is then reloaded through updateRecipeNode.
        /// </summary>
        private void RecipeTreeView_DoubleClick(object sender, EventArgs e)
        {
            if (RecipeTreeView.SelectedNode == null) return;
            if (RecipeTreeView.SelectedNode.Level != 0) return;
            saveRecipes(false, false);    // save without messages.

            SemperWCF.SdhProduct lProduct = GetProduct(((RecipeStruct)RecipeTreeView.SelectedNode.Tag).RecipeID);
            SolberexProduct u = new SolberexProduct(lProduct);
            u.ShowDialog(this);
            updateRecipeNode(lProduct.ProductID);
        }

        /// <summary>
        /// Presets the quantity, size label, quantity prompt and per-measure cost label for the
        /// chosen product, then fills in its cost. mIgnore keeps these text changes from starting
        /// QtyTextBox_TextChanged.
        /// </summary>
        private void ProductsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (ProductsTreeView.SelectedNode == null) return;

            mIgnore = true;
            SemperWCF.SdhProduct lProduct = GetProduct((int)ProductsTreeView.SelectedNode.Tag);
            // Measurement type 0, counted in units, takes the else branch below with a quantity of
            // 1.
            if (lProduct.MeasurementTypeID > 0)
            {
                if (lProduct.MeasurementTypeID == (int)SemperWCF.Enums.MeasurementTypes.Volume)
                {                    
                    if (lProduct.IsBulkProduct)
                    {
                        QtyTextBox.Text = "1";
                        SizeLabel.Text = "";
                        CostPriceMeasurementLabel.Text = "( Per Litre )";
                    }
                    else
                    {
                        // Volume sales quantities are in ml: 750 shows as "( 750 ml )" and 1500 as
                        // "( 1.5 litre )", and the box gets the ml figure.
                        if (lProduct.SalesQuantity < 1000)
                            SizeLabel.Text = "( " + lProduct.SalesQuantity.ToString("0.####") + " ml )";
                        else
                            SizeLabel.Text = "( " + (lProduct.SalesQuantity / 1000).ToString("0.##") + " litre )";
                        QtyTextBox.Text = lProduct.SalesQuantity.ToString("0.####");
                    }
                    QtyLabel.Text = "Specify Quantity\nin ML :";
                }
                else if (lProduct.MeasurementTypeID == (int)SemperWCF.Enums.MeasurementTypes.Weight)
                {
                    if (lProduct.IsBulkProduct)
                    {
                        QtyTextBox.Text = "1";
                        SizeLabel.Text = "";
                        CostPriceMeasurementLabel.Text = "( Per KG )";
                    }
                    else
                    {
                        // The weight size label treats the sales quantity as mg below 1000, as
                        // grams (/1000) up to 1000000 and as kg (/1000000) above. The box always
                        // gets /1000; for example, 500000 shows "( 500 gram )" with 500 in the
                        // box.
                        if (lProduct.SalesQuantity < 1000 && lProduct.SalesQuantity > 0)
                        {
                            SizeLabel.Text = "( " + lProduct.SalesQuantity.ToString("0.####") + " mg )";
                            QtyTextBox.Text = (lProduct.SalesQuantity / 1000).ToString("0.####");
                        }
                        else if (lProduct.SalesQuantity >= 1000 && lProduct.SalesQuantity < 1000000)
                        {
                            SizeLabel.Text = "( " + (lProduct.SalesQuantity / 1000).ToString("0.####") + " gram )";
                            QtyTextBox.Text = (lProduct.SalesQuantity/1000).ToString("0.####");
                        }
                        else if (lProduct.SalesQuantity >= 1000000)
                        {
                            SizeLabel.Text = "( " + (lProduct.SalesQuantity / 1000000).ToString("0.####") + " kg )";
                            QtyTextBox.Text = (lProduct.SalesQuantity / 1000).ToString("0.####"); 
                        }
                    }
                    QtyLabel.Text = "Specify Quantity\nin Grams :";
                }
                else if (lProduct.IsSmallProduct)
                {
                    SizeLabel.Text = "( " + lProduct.SalesQuantity.ToString() + GetProductMeasurementString(lProduct) + " )";
                    QtyTextBox.Text = lProduct.SalesQuantity.ToString("0.####");
                }
                else
                    SizeLabel.Text = "( " + GetProductMeasurementString(lProduct) + " )";
            }
            else
            {
                QtyTextBox.Text = "1";
                SizeLabel.Text = "( Unit )";
                QtyLabel.Text = "Specify Quantity\nin Units :";
            }
            // The per-measure label is made from the size text, so "( 750 ml )" becomes "( Per 750
            // ml )". Bulk products keep the per-litre or per-kg text set above.
            if (!lProduct.IsBulkProduct)
                CostPriceMeasurementLabel.Text = SizeLabel.Text.Replace("(", "( Per");
            
            // A recipe's cost comes from its ingredients, a smaller unit's from its master
            // product, and anything else from its last purchase price.
            decimal lPrice = 0;
            if (lProduct.IsRecipe)
                lPrice = getRecipeCostPrice(lProduct.ProductID);
            else if (lProduct.IsSmallProduct)
                lPrice = getSmallerUnitLastCostPrice(lProduct);
            else
                lPrice = DBServer.GetProductLastPrice(lProduct.ProductID);
            CostPriceTextBox.Text = lPrice.ToString("0.00");

            mIgnore = false;
        }

        /// <summary>
        /// Both the costing button and the master-rate button use this handler, and both run
        /// pricing with saving.
        /// </summary>
        private void buttonReCalcCosting_Click(object sender, EventArgs e)
        {
            doRecipePricing(true);
        }

        private void ProductsTreeView_DoubleClick(object sender, EventArgs e)
        {
            if (ProductsTreeView.SelectedNode != null)
            {
                // Nodes whose text matches a product type or subcategory name are not opened as
                // products.
                bool isNormalProduct = !ProductTypes.Any(PT => ProductsTreeView.SelectedNode.Text == PT.Name);
                if (SubCategories.Any(SC => SC.Name == ProductsTreeView.SelectedNode.Text))
                    isNormalProduct = false;

                if (isNormalProduct == false) return;

                SemperWCF.SdhProduct lProduct = GetProduct((int)ProductsTreeView.SelectedNode.Tag);
                // A normal product opens the product editor, and a smaller-unit product opens its
                // own editor with the master's last price. The product list is reloaded afterwards
                // either way.
                if (!lProduct.IsSmallProduct)
                {
                    SolberexProduct frmProduct = new SolberexProduct(lProduct);
                    frmProduct.ShowDialog(this);
                }
                else
                {
                    SmallUnitProducts slProd = new SmallUnitProducts(lProduct.ProductID, lProduct.MasterProductID, lProduct.MasterProductID > 0 ? DBServer.GetProductLastPrice(lProduct.MasterProductID) : 0m);
                    slProd.ShowDialog(this);
                }
                LoadProducts();
            }
        }

        private void RecipeCostingButton_Click(object sender, EventArgs e)
        {
            // The costing dialog gets the live node collection, not a copy.
            SolberexRecipesCosting recipesPricing = new SolberexRecipesCosting(RecipeTreeView.Nodes);
            recipesPricing.ShowDialog(this);
        }

        /// <summary>
        /// Writes every recipe node's tag and copies its cost and cost date onto the matching
        /// product. On any failure, it names the recipe being saved, cancels the close and leaves
        /// mChangesMade as it was; recipes saved before the failure stay saved.
        /// </summary>
        private void saveRecipes(bool pClose, bool pShowMessage=true)
        {
            SulWaitDiag lWait = null;
            // The label starts empty and changes to "Saving Recipe 3 out of 10" style text for
            // each node.
            if (pShowMessage) lWait = new SulWaitDiag("", "Recipes");

            string lRecipeName = "";
            int lCounter = 1;
            try
            {
                // Clear the search box so recipes and products are not filtered.
                RecipesSearchBox.Text = string.Empty;

                foreach (TreeNode recipeNode in RecipeTreeView.Nodes)
                {
                    if (lWait!=null) lWait.changeLabel("Saving Recipe " + lCounter.ToString() + " out of " + RecipeTreeView.Nodes.Count.ToString());
                    RecipeStruct recipe = (RecipeStruct)recipeNode.Tag;
                    lRecipeName = recipe.Name;
                    DBServer.SaveRecipe(recipe);

                    // Use same cost price as product cost price on database.
                    SemperWCF.SdhProduct lProduct = GetProduct(recipe.RecipeID);
                    lProduct.CostPrice = recipe.CostPrice;
                    lProduct.CostPriceDate = recipe.CostPriceDate;
                    DBServer.SaveProduct(ref lProduct);
                    lCounter++;
                }

                if (lWait != null) lWait.kill();

                if (pClose == false && pShowMessage)
                    MessageBox.Show(this, "All recipes saved successfully !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                mChangesMade = false;
                // Update cache.
                Products = DBServer.LoadAllProducts();
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Error saving recipe " + lRecipeName,
                    "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (lWait != null) lWait.kill();
                pClose = false;
            }

            // pClose is reset in the catch, so the form closes only after a full save.
            if (pClose) Close();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            saveRecipes(false);
        }

        /// <summary>
        /// Refreshes each ingredient of the selected recipe from current prices, asks before
        /// accepting a lower price, sums cost × units into the header and stamps the cost date with
        /// the current time. It then recalculates every other recipe that contains this one.
        /// </summary>
        private void ReCalcCostButton_Click(object sender, EventArgs e)
        {
            if (RecipeTreeView.SelectedNode == null || RecipeTreeView.SelectedNode.Level != 0)
            {
                ReCalcCostButton.Enabled = false;
                return;
            }
            decimal lTotalProductCosts = 0;
            List<RecipeProductDetails> lProductsInNodes = new List<RecipeProductDetails>();
            foreach (TreeNode ins in RecipeTreeView.SelectedNode.Nodes)
            {
                RecipeProductDetails lProdDetails = (RecipeProductDetails)ins.Tag;
                SemperWCF.SdhProduct lProduct = GetProduct(lProdDetails.ProductId);
                decimal lNewCost = 0;
                if (lProduct.IsRecipe)
                    lNewCost = getRecipeCostPrice(lProduct.ProductID);
                else if (lProduct.IsSmallProduct)
                    lNewCost = getSmallerUnitLastCostPrice(lProduct);
                else
                    lNewCost = DBServer.GetProductLastPrice(lProduct.ProductID);
                DialogResult lAnswer = DialogResult.No;
                // Values are rounded to two places, so differences below a cent raise no prompt.
                // For example, an old price of 5.00 and a new one of 4.50 on 2 units prompts, and
                // Yes adds 9.00.
                if (Math.Round(lNewCost, 2) < Math.Round(lProdDetails.CostPrice, 2))
                {
                    lAnswer = MessageBox.Show(this, "The price for " + lProduct.Name + " is lower than the current one. Do you wish to apply the new price ?",
                        "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (lAnswer == DialogResult.Yes)
                    {
                        lProdDetails.CostPrice = lNewCost;
                        lTotalProductCosts += lNewCost * lProdDetails.Units;
                    }
                    else
                        lTotalProductCosts += lProdDetails.CostPrice * lProdDetails.Units;
                }
                else
                {
                    lProdDetails.CostPrice = lNewCost;
                    lTotalProductCosts += lNewCost * lProdDetails.Units;
                }

                /* Updates text display for selected node. */
                int Indx = ins.Text.IndexOf("(Cost:", StringComparison.Ordinal);
                string PostSubString = ins.Text.Substring(0, Indx);
                ins.Text = PostSubString + "(Cost: " + (lProdDetails.CostPrice * lProdDetails.Units).ToString(ActiveVenueCurrencySymbol + " 0.00") + ")";
                ins.Tag = lProdDetails;
                lProductsInNodes.Add(lProdDetails);
            }
            // Update recipe header cost price.
            RecipeStruct lRecipe = (RecipeStruct)RecipeTreeView.SelectedNode.Tag;
            lRecipe.CostPrice = lTotalProductCosts;
            lRecipe.CostPriceDate = DateTime.Now;
            // The products list is replaced by the row tags just updated, so the header and rows
            // agree.
            lRecipe.Products = lProductsInNodes;
            RecipeTreeView.SelectedNode.Tag = lRecipe;
            int lIndex = RecipeTreeView.SelectedNode.Text.IndexOf("(Cost:", StringComparison.Ordinal);
            string lPostSubString = RecipeTreeView.SelectedNode.Text.Substring(0, lIndex);
            RecipeTreeView.SelectedNode.Text = lPostSubString + "(Cost: " +
                lTotalProductCosts.ToString(ActiveVenueCurrencySymbol + " 0.00") + ") " + ((SqlDateTime)lRecipe.CostPriceDate > SqlDateTime.MinValue ? lRecipe.CostPriceDate.ToString("dd/MM/yyyy HH:mm") + "*" : "");
           
            RecipeTreeView.SelectedNode.Tag = lRecipe;

            /* Calculate the recipe cost for other recipes*/
            foreach (TreeNode lRecipeTreeNode in RecipeTreeView.Nodes)
            {
                if (((RecipeStruct)lRecipeTreeNode.Tag).RecipeID == lRecipe.RecipeID)
                {
                    continue;
                }

                foreach (TreeNode lProductTreeNode in lRecipeTreeNode.Nodes)
                {
                    if (((RecipeProductDetails)lProductTreeNode.Tag).ProductId == lRecipe.RecipeID)
                    {
                        RecipeTreeView.SelectedNode = lRecipeTreeNode;
                        ReCalcCostButton.PerformClick();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the recipe cost price.
        /// </summary>
        /// <param name="pRecipeID">The p recipe identifier.</param>
        /// <returns>System.Decimal.</returns>
        private decimal getRecipeCostPrice(int pRecipeID)
        {
            decimal lPrice = new decimal();

            // Retrieve recipe header.
            foreach (SemperWCF.Structs.RecipeStruct recipe in mRecipes)
            {
                if (pRecipeID != recipe.RecipeID) continue;

                TreeNode lRecipeNode = getRecipeNode(recipe);

                // Get the ingredient's cost price.
                if (recipe.Products.Count <= 0) continue;

                foreach (SemperWCF.Structs.RecipeProductDetails product in recipe.Products)
                {
                    SemperWCF.SdhProduct lProduct = GetProduct(product.ProductId);
                    decimal lTempPrice = 0;
                    if (lProduct.IsSmallProduct)
                        lTempPrice = getSmallerUnitLastCostPrice(lProduct);
                    else
                        lTempPrice = DBServer.GetProductLastPrice(lProduct.ProductID);

                    lPrice += lTempPrice * product.Units;
                }
            }

            return lPrice;
        }
        #endregion

        private void SaveCloseButton_Click(object sender, EventArgs e)
        {
            saveRecipes(true);
        }

        /// <summary>
        /// Does nothing when no product is selected, while QtyLabel is empty or while mIgnore is
        /// set. Text that is not a number, and any lookup failure, leave the cost box unchanged.
        /// </summary>
        private void QtyTextBox_TextChanged(object sender, EventArgs e)
        {
            if (ProductsTreeView.SelectedNode == null || String.IsNullOrEmpty(QtyLabel.Text)) return;
            if (mIgnore) return;
            decimal lQty;
            try
            { 
                lQty = Convert.ToDecimal(QtyTextBox.Text); 
            }
            catch
            {
                return;
            }

            try
            {
                // Caculate the cost price by the quantity entered
                SemperWCF.SdhProduct lProduct = GetProduct((int)ProductsTreeView.SelectedNode.Tag);
                // The cost for the entered quantity comes from the database rather than being
                // worked out here.
                decimal lCostPrice = DBServer.GetProductCurrentCostPrice(lProduct, lQty, -1);
                CostPriceTextBox.Text = lCostPrice.ToString("0.00");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Gets the smaller unit last cost price.
        /// </summary>
        /// <param name="pSmallerProduct">The pSmallerProduct.</param>
        /// <returns>System.Decimal.</returns>
        private decimal getSmallerUnitLastCostPrice(SemperWCF.SdhProduct pSmallerProduct)
        {
            decimal lLastPrice = 0, lCostPrice = 0;
            SemperWCF.SdhProduct lMasterProd = null;

            if (pSmallerProduct.MasterProductID <= 0)
                return pSmallerProduct.CostPrice;
            else
                lMasterProd = GetProduct(pSmallerProduct.MasterProductID);

            // Get the last cost price of the master product from database.
            lLastPrice = DBServer.GetProductLastPrice(lMasterProd.ProductID);

            decimal lQty = pSmallerProduct.SalesQuantity; // Represents the quantity per unit.
            if (lQty > 0)
            {
                if (lMasterProd.IsBulkProduct)
                {
                    // Calculate cost price of smaller unit through master bulk.
                    switch ((SemperWCF.Enums.MeasurementTypes)lMasterProd.MeasurementTypeID)
                    {
                        // For a bulk master priced per kg, the quantity is in mg: 250000 / 1000000
                        // × 80 = 20. For volume priced per litre, 330 ml / 1000 × 20 = 6.6.
                        case SemperWCF.Enums.MeasurementTypes.Weight:
                            // Qty = g (quantity converted from kg).
                            lCostPrice = (lQty / 1000000 * lLastPrice);
                            break;
                        case SemperWCF.Enums.MeasurementTypes.Volume:
                            // Qty = ml (quantity converted from litre).
                            lCostPrice = (lQty / 1000 * lLastPrice);
                            break;
                    }
                }
                else if(lMasterProd.SalesQuantity>0)
                    // Quantity for this smaller unit divided by quantity for
                    // master unit multiple by the master unit cost price.
                    lCostPrice = (lQty / lMasterProd.SalesQuantity * lLastPrice);
            }

            return lCostPrice;
        }

        /// <summary>
        /// Shows clones of the snapshot nodes whose text contains the trimmed search text, ignoring
        /// case, or all of them when the box is blank. The clones keep the int product id tags.
        /// </summary>
        private void SearchBox_TextChanged(object sender, EventArgs e)
        {
            //filters the products list as text changes 
            ProductsTreeView.BeginUpdate();
            ProductsTreeView.Nodes.Clear();
            if (!string.IsNullOrEmpty(ProductsSearchBox.Text.Trim()))
            {
                foreach (TreeNode treeNodes in mProductsTreeViewOriginal)
                {
                    if (treeNodes.Text.ToUpper().Contains(ProductsSearchBox.Text.ToUpper().Trim()))
                        ProductsTreeView.Nodes.Add((TreeNode)treeNodes.Clone());
                }
            }
            else
            {
                foreach (TreeNode treeNodes in mProductsTreeViewOriginal)
                    ProductsTreeView.Nodes.Add((TreeNode)treeNodes.Clone());
            }
            ProductsTreeView.EndUpdate();
        }

        /// <summary>
        /// Re-adds the snapshot's own nodes rather than clones, so a recipe's children and tag
        /// carry over from one filter to the next. The match is a case-insensitive substring test
        /// on the node text.
        /// </summary>
        private void RecipesSearchBox_TextChanged(object sender, EventArgs e)
        {
            //filters the recipe tree as text changed
            RecipeTreeView.BeginUpdate();
            RecipeTreeView.Nodes.Clear();
            if (!string.IsNullOrEmpty(RecipesSearchBox.Text.Trim()))
            {
                var lRecipes = mRecipesTreeViewOriginal.Where(node => node.Text.ToUpper().Contains(RecipesSearchBox.Text.ToUpper().Trim())).ToArray();

                RecipeTreeView.Nodes.AddRange(lRecipes);
            }
            else
            {
                RecipeTreeView.Nodes.AddRange(mRecipesTreeViewOriginal.ToArray());
            }
            
            RecipeTreeView.EndUpdate();
        }
    }
}
