/*
 * Edits a product sold as a smaller unit of a master product. It links the two products, derives
 * the small unit's cost from the master's last cost and the quantity typed, and keeps selling
 * price incl, price excl, GP percentage and GP amount in step. The constructor resolves both
 * products, fills the category lists and fields, and locks the form for inactive products. Editing
 * any of the four price fields looks up the product type's tax rate and recomputes the other three
 * through SdlCache. The shared mIgnoreTextChanged flag stops those writes from setting each other
 * off. Update Rates writes a price to the default rate name through doRates, and Choose relinks
 * the master to a different small-unit product.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SdlBase.SemperWCF;
using Enums = SdlBase.SemperWCF.Enums;
using SdlBase;

namespace WelroVex
{
    public partial class SmallUnitProducts : SdlBase.FormTemplate
    {
        /// <summary>
        /// The small-unit product being edited. ChooseButton_Click can replace it with another
        /// product. A ProductID below zero marks an unsaved product, which blocks price updates and
        /// turns on the duplicate-name checks.
        /// </summary>
        private SdhProduct mProduct;
        /// <summary>
        /// Supplies the measurement type, bulk flag and sales quantity that every cost and price
        /// derivation divides by.
        /// </summary>
        private SdhProduct mMasterProduct;
        /// <summary>
        /// Last price passed to the rate list by doRates. NeverSoldCheckBox_CheckedChanged restores
        /// it into the selling price when selling is ticked again.
        /// </summary>
        private decimal mPrice;
        private decimal mLoadedSellingPrice;
        private Boolean mIgnoreDeleteCheckChanged;
        /// <summary>
        /// Shared re-entrancy guard for the four price handlers and the quantity handler. While one
        /// handler writes the other fields, their TextChanged events return at once instead of
        /// recalculating back.
        /// </summary>
        private bool mIgnoreTextChanged = false;
        /// <summary>
        /// Cost of one small unit as derived by setLastCostPrice. It keeps its previous value when
        /// the quantity is empty, unparsable or zero.
        /// </summary>
        private decimal mLastCostPrice = 0;
        /// <summary>
        /// The master's last cost supplied by the caller. With the default of 0, every derived
        /// small-unit cost is 0.
        /// </summary>
        private decimal mMasterLastCostPrice = 0;
        private bool mUpdatePriceButtonClicked = false;

        /// <summary>
        /// Reports the product currently in mProduct, so after Choose it gives the newly linked
        /// product rather than the one the form opened with.
        /// </summary>
        public int SmallUnitProductID
        {
            get { return mProduct.ProductID; }
        }

        #region Windows Form Designer generated code

        public SmallUnitProducts(int pSmallUnitProductID, int pMasterProductID, decimal pMasterProductLastCostPrice = 0)
        {
            InitializeComponent();

            mProduct = SdlCache.GetProduct(pSmallUnitProductID);
            mMasterProduct = SdlCache.GetProduct(pMasterProductID);
            mMasterLastCostPrice = pMasterProductLastCostPrice;
            // A product missing from the cache is loaded from the database with ID -1 under the
            // other product's type. Both must be resolved before initialise, which filters sub
            // categories by mProduct.ProductTypeID.
            if (mProduct == null)
                mProduct = (SdhProduct)SdlDB.DBServer.LoadProduct1(mMasterProduct.ProductTypeID, -1);
            if (mMasterProduct == null)
                mMasterProduct = (SdhProduct)SdlDB.DBServer.LoadProduct1(mProduct.ProductTypeID, -1);

            initialise();
            initProduct();

            // A new product must start active, and the box is locked so it cannot be created
            // inactive.
            if (mProduct.ProductID < 0)
            {
                IsActiveCheckBox.Checked = true;
                IsActiveCheckBox.Enabled = false;
            }
            // Inactive products open read-only, apart from reactivating and closing.
            if (!mProduct.IsActive)
            {
                disableInactiveProperties();
            }
        }

        /// <summary>
        /// Disable all controls except for the IsActive checkbox and the close buttons
        /// </summary>
        private void disableInactiveProperties()
        {
            // Only the form's direct children are visited. Every control here is added straight to
            // the form, so all are disabled before the three exceptions are turned back on.
            foreach (Control c in Controls)
            {
                c.Enabled = false;
            }
            IsActiveCheckBox.Enabled = true;
            SaveCloseButton.Enabled = true;
            CloseButton.Enabled = true;
        }

        /// <summary>
        /// set last cost price of small unit product
        /// </summary>
        private void setLastCostPrice()
        {
            // Derives the cost of one small unit from the master's last cost in proportion to the
            // quantity typed. An empty or unparsable quantity leaves this at 0, writes 0.00 into
            // GP% (which fires its handler) and skips the derivation.
            decimal lSmallUnitValue;
            lSmallUnitValue = 0;

            try
            {
                if (!string.IsNullOrEmpty(SalesQtyTextBox.Text))
                    lSmallUnitValue = Convert.ToDecimal(SalesQtyTextBox.Text);
                else
                    ProfitMarginTextBox.Text = "0.00";
            }
            catch (Exception)
            {
                lSmallUnitValue = 0;
                ProfitMarginTextBox.Text = "0.00";
            }

            if (lSmallUnitValue > 0) //solve divide by zero error
            {
                // Bulk masters scale by measurement type. Litre divides the quantity by 1000, so
                // 330 at a master cost of 20.00 gives 0.33 × 20.00 = 6.60. Kilogram divides by
                // 1,000,000. Any other type leaves the cost unchanged.
                if (mMasterProduct.IsBulkProduct)
                {
                    switch ((Enums.MeasurementTypes)mMasterProduct.MeasurementTypeID)
                    {
                        case (Enums.MeasurementTypes.kilogram):
                            mLastCostPrice = (lSmallUnitValue / 1000000) * mMasterLastCostPrice;  //(Qty small unit/gr in Kg) * Master Last Cost Price
                            break;
                        case (Enums.MeasurementTypes.litre):
                            mLastCostPrice = (lSmallUnitValue / 1000) * mMasterLastCostPrice;  //(Qty small unit/ml in Ltr) * Master Last Cost Price
                            break;
                    }
                }
                else if (mMasterProduct.SalesQuantity > 0)
                    mLastCostPrice = lSmallUnitValue / mMasterProduct.SalesQuantity * mMasterLastCostPrice; //(Qty small unit/Qty per master product) * Master Last Cost Price
            }

            // Shown rounded to two decimals. ProfitMarginTextBox_TextChanged reads this rounded
            // text as its cost.
            CostPriceTextBox.Text = mLastCostPrice.ToString("0.00");
        }

        private void initialise()
        {
            // Each field gets a maximum length and its allowed characters, listed comma-separated
            // as single characters and ranges. Database-backed fields take their length from the
            // column size in SdlCache; the money fields use fixed lengths.
            SulValidateText.initialise(NameTextBox, SdlCache.UIColumnLength("SdlProducts", "Name"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
            SulValidateText.initialise(DescTextBox, SdlCache.UIColumnLength("SdlProducts", "Description"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
            SulValidateText.initialise(SalesQtyTextBox, SdlCache.UIColumnLength("SdlProducts", "SalesQuantity"), "0-9,.", false);
            SulValidateText.initialise(textBoxPrice, 10, "0-9,.", true);
            SulValidateText.initialise(ProfitMarginTextBox, 7, "0-9,.,-", true);
            SulValidateText.initialise(textBoxPriceExcl, 10, "0-9,.,-", true);
            SulValidateText.initialise(ProfitMarginAmount, 10, "0-9,.,-", true);
            SulValidateText.initialise(textBoxBarCode, SdlCache.UIColumnLength("SdlProducts", "BarCode"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);


            // Both lists filter or select by mProduct's values, so they must be filled after the
            // constructor has resolved it.
            loadSubCategories();
            loadMealCategory();
        }

        private void loadMealCategory()
        {
            // Puts a "< None >" entry with ID -1 first, then every active meal category, and
            // selects the one matching the product's MealCategoryID. When none matches, "< None >"
            // stays selected.
            SdlCache.ComboStruct lCombo = new SdlCache.ComboStruct();

            // Drawing is suspended until EndUpdate while the list is rebuilt.
            MealCategoryComboBox.BeginUpdate();

            MealCategoryComboBox.Items.Clear();

            lCombo.mDesc = "< None >";
            lCombo.mID = -1;
            MealCategoryComboBox.Items.Add(lCombo);
            MealCategoryComboBox.SelectedItem = lCombo;  //need to select entry here to avoid ? value to be displayed

            foreach (SdlMealCategory lTmp in SdlCache.MealCategory)
            {
                if (!lTmp.IsActive) continue;

                lCombo.mDesc = lTmp.Description;
                lCombo.mID = lTmp.MealCategoryID;
                MealCategoryComboBox.Items.Add(lCombo);

                if (mProduct.MealCategoryID == lTmp.MealCategoryID)
                    MealCategoryComboBox.SelectedItem = lCombo;
            }

            MealCategoryComboBox.EndUpdate();
        }

        #region initialise

        /// <summary>
        /// load subcategories
        /// </summary>
        private void loadSubCategories()
        {
            // Rebuilt from scratch on each call, so ChangeCategoryButton_Click can refill it for a
            // new product type. Only active sub categories of mProduct's type are listed, and "<
            // None >" (ID -1) stays selected when no entry matches SubCategoryID.
            SubCategoryComboBox.Items.Clear();
            SdlCache.ComboStruct lCombo = new SdlCache.ComboStruct();

            lCombo.mDesc = "< None >";
            lCombo.mID = -1;
            SubCategoryComboBox.Items.Add(lCombo);
            SubCategoryComboBox.SelectedItem = lCombo;  //need to select entry here to avoid ? value to be displayed

            foreach (SubCategory lS in SdlCache.SubCategories)
            {
                if (!lS.IsActive)
                    continue;
                if (!(lS.ProductTypeID == mProduct.ProductTypeID))
                    continue;
                lCombo.mID = lS.SubCategoryID;
                lCombo.mDesc = lS.Name;
                SubCategoryComboBox.Items.Add(lCombo);
                if (mProduct.SubCategoryID == lCombo.mID) SubCategoryComboBox.SelectedItem = lCombo;
            }
            SubCategoryComboBox.DisplayMember = "Name";
        }

        #endregion

        /// <summary>
        /// Check if user input is OK
        /// </summary>
        /// <returns></returns>
        private bool inputOK()
        {
            // Checks run in this order and stop at the first failure, which shows a message and
            // focuses the field: name present, GP% present, description present, GP% numeric,
            // quantity above zero, quantity dividing the master, unique name for new products, and
            // unique barcode.
            if (!(NameTextBox.Text.Length > 0))
            {
                MessageBox.Show("Please enter the name of the product !", "Semper",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                NameTextBox.SelectAll();
                NameTextBox.Focus();
                return false;
            }
            else if (!(ProfitMarginTextBox.Text.Length > 0))
            {
                MessageBox.Show("Please enter the profit margin of the product !", "Semper",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ProfitMarginTextBox.SelectAll();
                ProfitMarginTextBox.Focus();
                return false;
            }
            else if (!(DescTextBox.Text.Length > 0))
            {
                MessageBox.Show("Please enter the description of the product !", "Semper",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                DescTextBox.SelectAll();
                DescTextBox.Focus();
                return false;
            }
            else
            {
                try
                {
                    double lTmp = Convert.ToDouble(ProfitMarginTextBox.Text);
                }
                catch
                {
                    MessageBox.Show(this, "Profit margin must be a number !", "Semper",
                           MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ProfitMarginTextBox.Focus();
                    ProfitMarginTextBox.SelectAll();
                    return false;
                }

                if (string.IsNullOrEmpty(SalesQtyTextBox.Text) || Convert.ToDecimal(SalesQtyTextBox.Text) <= 0)
                {
                    MessageBox.Show(this, "Please enter a quantity !", "Semper",
                           MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    SalesQtyTextBox.Focus();
                    return false;
                }
                else
                {
                    if (!mMasterProduct.IsBulkProduct)
                    {
                        // A non-bulk master must split into whole small units. A 750 master
                        // accepts 25 (750 % 25 = 0) but rejects 40 (750 % 40 = 30). Bulk masters
                        // skip this check.
                        if (mMasterProduct.SalesQuantity % Convert.ToDecimal(SalesQtyTextBox.Text) != 0)
                        {
                            MessageBox.Show(this, "The quantity does not divide equally into the size of the " +
                                "master product. Please correct the size specified for the master product or the quantity !",
                                "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            SalesQtyTextBox.Focus();
                            SalesQtyTextBox.SelectAll();
                            return false;
                        }
                    }
                    // Name uniqueness is checked only for new products. The trimmed name is
                    // compared case-sensitively against every cached product name and sub category
                    // name.
                    if (mProduct.ProductID < 0)
                    {
                        foreach (SdhProduct iProd in SdlCache.Products)
                            if (iProd.Name == NameTextBox.Text.Trim())
                            {
                                MessageBox.Show(this, "The product already exists ! Please change the name !",
                                "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                NameTextBox.Focus();
                                NameTextBox.SelectAll();
                                return false;
                            }
                        foreach (SubCategory iSub in SdlCache.SubCategories)
                            if (iSub.Name == NameTextBox.Text.Trim())
                            {
                                MessageBox.Show(this, "The name you entered is already in use for a sub category ! Please change the name !",
                                "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                NameTextBox.Focus();
                                NameTextBox.SelectAll();
                                return false;
                            }
                    }
                    // The barcode is compared trimmed and case-insensitively against every other
                    // product. The product's own ID is skipped, so an existing product keeps its
                    // current barcode.
                    if (textBoxBarCode.Text.Trim().Length > 0)
                    {
                        if (SdlCache.Products != null)
                        {
                            foreach (SdhProduct ib in SdlCache.Products)
                            {
                                if (ib.ProductID == mProduct.ProductID)
                                {
                                    continue;
                                }
                                else
                                {
                                    if (string.Compare(ib.BarCode.ToUpper().Trim(), textBoxBarCode.Text.ToUpper().Trim(), true) == 0)
                                    {
                                        MessageBox.Show(this, "Barcode is already in use !" +
                                            "\nPlease change the barcode !", "Semper",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        textBoxBarCode.Focus();
                                        textBoxBarCode.SelectAll();

                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    return true;
                }
            }
        }

        #region Control events

        private void SaveButton_Click(object sender, EventArgs e)
        {
            save();
        }

        private void SaveCloseButton_Click(object sender, EventArgs e)
        {
            // The form closes only when save reports success.
            if (save())
                Close();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {


            Close();
        }

        private void ChooseButton_Click(object sender, EventArgs e)
        {
            // The picker is limited to small-unit products of the master's measurement type. A
            // SelectedID of 0 or below means nothing was chosen.
            SulAddToGrid lA = new SulAddToGrid(true, SulAddToGrid.showType.SmallUnits, mMasterProduct.MeasurementTypeID);
            lA.ShowDialog(this);
            if (lA.SelectedID > 0)
            {
                // Switching to a different active product first deactivates the current one,
                // unlinks it from the master and saves it.
                if (mProduct.ProductID != lA.SelectedID && mProduct.IsActive)
                {
                    mProduct.IsActive = false;
                    mProduct.MasterProductID = -1;
                    SdlDB.DBServer.SaveProduct(ref mProduct);
                }
                mProduct = SdlCache.GetProduct(lA.SelectedID);
                mProduct.MasterProductID = mMasterProduct.ProductID;
                mProduct.IsActive = true;
                // The master is re-read from the cache and made to point at one child only:
                // PortionedProductID for portioned masters, otherwise SmallUnitsProductID, with
                // the other set to -1.
                SdhProduct lTmp = SdlCache.GetProduct(mMasterProduct.ProductID);
                if (mMasterProduct.IsPortioned)
                {

                    lTmp.PortionedProductID = lA.SelectedID;
                    lTmp.SmallUnitsProductID = -1;
                }
                else
                {
                    lTmp.SmallUnitsProductID = lA.SelectedID;
                    lTmp.PortionedProductID = -1;
                }
                // Only the master is saved here; the chosen product's link and active flag are set
                // in memory only. The whole product cache is then reloaded before initProduct
                // refreshes the fields.
                SdlDB.DBServer.SaveProduct(ref lTmp);
                SdlCache.Products = SdlDB.DBServer.LoadAllProducts();
                initProduct();
            }
        }

        private void ChangeCategoryButton_Click(object sender, EventArgs e)
        {
            SulAddToGrid lA = new SulAddToGrid(false, SulAddToGrid.showType.Other, -1);
            lA.ShowDialog(this);
            if (lA.SelectedID > 0)
            {
                // Changing the category clears the sub category, because sub categories are listed
                // per product type.
                mProduct.ProductTypeID = lA.SelectedID;
                mProduct.SubCategoryID = -1;
                if (mProduct.ProductTypeID > 0)
                    TypeTextBox.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.ProductTypeID);
                loadSubCategories();
            }
        }

        /// <summary>
        /// Has two paths. With pCalculatePrice, it derives the price from the master's last
        /// goods-received price and the product's cached GP%, then asks whether to update the price
        /// list. Otherwise it uses the typed selling price and always updates rates. Each guard
        /// returns with a message before anything changes.
        /// </summary>
        private void updatePrice(bool pCalculatePrice, bool pMasterButtonClicked)
        {
            if (mProduct.ProductID < 0)
            {
                MessageBox.Show(this, "Product must be saved before the price can be calculated !", "Semper",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Price text is required only on the typed-price path. GP% above 0 and a master last
            // price above 0 are required only on the calculated path. GP% over 99.99 is rejected
            // on both paths.
            if ((textBoxPrice.Text.Length <= 0) & (pMasterButtonClicked))
            {
                MessageBox.Show(this, "No price specified !\nCannot update price !", "Semper",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            else if ((ProfitMarginTextBox.Text.Length <= 0) && (!pMasterButtonClicked))
            {
                MessageBox.Show(this, "No profit margin specified !\nCannot update price !", "Semper",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            else if ((Convert.ToDecimal(ProfitMarginTextBox.Text) <= 0) && (!pMasterButtonClicked))
            {
                MessageBox.Show(this, "No profit margin specified !\nCannot update price !", "Semper",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            else if (Convert.ToDecimal(ProfitMarginTextBox.Text) > 99.99m)
            {
                MessageBox.Show(this, "GP% cannot be more than 99.99!\nCannot update price !", "Semper",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            else if ((SdlDB.DBServer.GetProductLastPrice(mProduct.MasterProductID) <= 0) && (!pMasterButtonClicked))
            {
                MessageBox.Show(this, "No goods received found for this product !" +
                "\nCannot update price !", "Semper",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            bool lUpdateRates;
            if (!pMasterButtonClicked)
                lUpdateRates = (MessageBox.Show(this, "Would you like to update the price list ?", "Semper",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes);
            else
                lUpdateRates = true;

            decimal lMasterMeasure;
            lMasterMeasure = 0;

            if (pCalculatePrice)
            {
                try
                {
                    // Splits the master's last price by how many small units it holds. For a bulk
                    // master, type 1 uses 1000 / quantity and any other type uses 1,000,000 /
                    // quantity. For a non-bulk master, for example, 90.00 / (750 / 25) = 3.00. A
                    // quantity of 0 counts as 1. The saved mProduct.SalesQuantity is used, not the
                    // text box.
                    if (mMasterProduct.IsBulkProduct)
                        lMasterMeasure = SdlDB.DBServer.GetProductLastPrice(mMasterProduct.ProductID) / ((decimal)(mMasterProduct.MeasurementTypeID == 1 ? 1000 : 1000000)
                                                                            / (mProduct.SalesQuantity > 0 ? mProduct.SalesQuantity : 1));

                    else
                        lMasterMeasure = SdlDB.DBServer.GetProductLastPrice(mMasterProduct.ProductID) / ((mMasterProduct.SalesQuantity > 0 ? mMasterProduct.SalesQuantity : 1)
                                                                             / (mProduct.SalesQuantity > 0 ? mProduct.SalesQuantity : 1));
                }
                catch (Exception ex)
                {
                    throw new Exception("Could not calculate price!", ex);
                }

                // Marks the unit cost up by the cached GP%, so 3.00 at 40 gives 3.00 + 1.20 =
                // 4.20. Writing the text box then runs textBoxPrice_TextChanged, which refreshes
                // the other price fields.
                mProduct.Price = lMasterMeasure + (lMasterMeasure * (SdlCache.GetProductProfitMargin(mProduct.ProductID)
                                                                     / 100));
                textBoxPrice.Text = mProduct.Price.ToString("0.00");
            }
            else
            {
                try
                {
                    // On the typed path, an unparsable price returns before the rate list is
                    // touched.
                    mProduct.Price = Convert.ToDecimal(textBoxPrice.Text);
                }
                catch
                {
                    MessageBox.Show(this, "Price must be a number !", "Semper",
                           MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // doRates re-reads the price from textBoxPrice, so it must run after that box holds
            // the final price.
            if (lUpdateRates == true)
            {
                doRates(false);
                MessageBox.Show(this, "Price has been set for the next 12 months.", "Semper", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
        }

        private void doRates(bool pIsNew)
        {
            // pIsNew only picks the wait dialog's wording. The dialog is killed on both exits
            // below.
            SulWaitDiag lWD = pIsNew == true ? new SulWaitDiag("Adding product to rates...", "Saving Rate") :
                                    new SulWaitDiag("Updating price list...", "Saving Rate");

            decimal lPriceExcl;

            try
            {
                lPriceExcl = Convert.ToDecimal(textBoxPrice.Text);
            }
            catch
            {
                lWD.kill();
                MessageBox.Show(this, "Price must be a number !", "Semper",
                       MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Kept so NeverSoldCheckBox_CheckedChanged can restore this price later.
            mPrice = lPriceExcl;

            // When the active default rate name does not already list the product, the product is
            // added to the venue's default rate name, or to the first rate name if the default is
            // not cached. The add and save are skipped if that rate already holds the ID.
            if (SdlCache.RateNames != null && !IsProductLinkedToRate())
            {
                SdhRateName lR;
                lR = SdlCache.RateNames.FirstOrDefault(r => r.RateNameID == SdlCache.ActiveVenueDefaultRateNameID) ?? SdlCache.RateNames.FirstOrDefault();

                if ((lR != null) && (!(lR.ProductIDs.Contains(mProduct.ProductID))))
                {
                    lR.ProductIDs.Add(mProduct.ProductID);
                    SdlDB.DBServer.SaveRateName(ref lR);
                }
            }
            // The 12 passed here is the period that updatePrice's confirmation reports as the next
            // 12 months.
            SdlDB.DBServer.UpdateProductMonthRate(mProduct.ProductID, -1, SdlCache.ActiveVenueDefaultRateNameID, 12,
                                                       lPriceExcl);
            lWD.kill();
        }

        private bool IsProductLinkedToRate()
        {
            // Reads the ProductIDs text of the active default rate name and splits it on every run
            // of non-digits, so IDs match as whole tokens: "12,45,7" contains 45 but not 4. No
            // matching row gives false.
            string lSQL = "SELECT ProductIDs FROM SdlRateNames WHERE RateNameID=" + SdlCache.ActiveVenueDefaultRateNameID + " " +
                          "AND IsActive=" + SdlDB.SQLBoolean(true);
            DataTable lt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSQL));

            return lt.Rows.Cast<DataRow>().Any(IDs => Regex.Split(SdlDB.SQLGetString(IDs[0]), @"\D+").Contains(mProduct.ProductID.ToString()));
        }


        private void buttonUpdatePrice_Click(object sender, EventArgs e)
        {
            updatePrice(true, false);
        }

        private void buttonUpdateRate_Click(object sender, EventArgs e)
        {
            // Typed-price path: the rate list is updated without asking.
            mUpdatePriceButtonClicked = true;
            updatePrice(false, true);
        }

        private void NeverSoldCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // This box is captioned "Can be Sold". Clearing it locks the price fields and zeroes
            // the price, which recomputes GP and excl through textBoxPrice_TextChanged. Ticking it
            // restores mPrice.
            if (!NeverSoldCheckBox.Checked)
            {
                buttonUpdateRate.Enabled = textBoxPrice.Enabled = textBoxPriceExcl.Enabled = ProfitMarginAmount.Enabled = ProfitMarginTextBox.Enabled = false;
                textBoxPrice.Text = "0.00";
            }
            else
            {
                buttonUpdateRate.Enabled = textBoxPrice.Enabled = textBoxPriceExcl.Enabled = ProfitMarginAmount.Enabled = ProfitMarginTextBox.Enabled = true;
                textBoxPrice.Text = mPrice.ToString("0.00");
            }
        }



        #endregion

        #region Calculations

        private void SalesQtyTextBox_TextChanged(object sender, EventArgs e)
        {
            // With no quantity, only the conversion label is reset: "(0 litre)" for measurement
            // type 1, "(0 gram)" for type 2, blank otherwise. Cost and margins are left as they
            // were.
            if (string.IsNullOrEmpty(SalesQtyTextBox.Text))
            {
                ConverterLabel.Text = mMasterProduct.MeasurementTypeID == 1 ? "(0 litre)" : mMasterProduct.MeasurementTypeID == 2 ? "(0 gram)" : "";
            }
            else
            {
                try
                {
                    // Non-numeric text stops here silently, with label and cost unchanged.
                    decimal lTst = Convert.ToDecimal(SalesQtyTextBox.Text);
                }
                catch
                {
                    return;
                }

                if (mMasterProduct.MeasurementTypeID != 0)
                {
                    string lConv;
                    if (SalesQtyTextBox.Text == "")
                        lConv = "(0" + (UnitLabel.Text == "ml" ? " litre)" : " gram)");
                    else
                    {
                        // Converts the quantity for display. With an "ml" unit it is always
                        // divided by 1000, so 1500 gives "(1.5 litre)" and 2500 gives "(2.5
                        // litres)". Otherwise it is divided by 1000 with gram or grams below
                        // 1,000,000, and 2,500,000 gives "(2.5 kg)". The plural switches at 2000.
                        if ((Convert.ToDecimal(SalesQtyTextBox.Text) < 1000000) || (UnitLabel.Text == "ml"))
                            lConv = "(" + (Convert.ToDecimal(SalesQtyTextBox.Text) / 1000).ToString() +
                                (UnitLabel.Text == "ml" ? (Convert.ToDecimal(SalesQtyTextBox.Text) < 2000 ? " litre)" : " litres)")
                                                        : (Convert.ToDecimal(SalesQtyTextBox.Text) < 2000 ? " gram)" : " grams)"));
                        else
                            lConv = "(" + (Convert.ToDecimal(SalesQtyTextBox.Text) / 1000000).ToString() + " kg)";
                    }
                    ConverterLabel.Text = lConv;

                }
                // While another handler is writing the fields, only the label is updated.
                if (mIgnoreTextChanged) return;
                setLastCostPrice();

                if (!string.IsNullOrEmpty(SalesQtyTextBox.Text))
                {
                    // With cost and price both above zero, the price handler reruns so GP is
                    // recomputed against the new cost. Otherwise GP% is only filled with 0.00 when
                    // empty.
                    if ((mLastCostPrice > 0) && (Convert.ToDecimal(textBoxPrice.Text) > 0))
                    {
                        textBoxPrice_TextChanged(textBoxPrice, EventArgs.Empty);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(ProfitMarginTextBox.Text))
                            ProfitMarginTextBox.Text = "0.00";
                    }
                }
            }
        }

        private void textBoxPrice_TextChanged(object sender, EventArgs e)
        {
            // Derives GP amount, GP% and price excl from the selling price incl against
            // mLastCostPrice. GP% is displayed capped at 99.99. Any failure, including an
            // unparsable price, zeroes the three fields.
            if (mIgnoreTextChanged)
                return;
            mIgnoreTextChanged = true;

            try
            {
                decimal mTax;
                mTax = 0;

                // The tax rate for the product's type is queried on every change. If several rows
                // return, the last one wins, and an empty value counts as 0. Non-taxable products
                // use 0.
                if (mProduct.IsTaxable)
                {
                    DataTable lDT = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(
                                    "SELECT Percentage FROM SdlTaxes sdt INNER JOIN SxProductTypeTax sxt ON sdt.TaxID = sxt.TaxID WHERE sxt.ProductTypeID = "
                                    + mProduct.ProductTypeID));

                    foreach (System.Data.DataRow r in lDT.Rows)
                        mTax = (r[0].ToString().Length > 0 ? decimal.Parse(r[0].ToString()) : 0);
                }

                SdlCache.CalculationType lCl = SdlCache.CalculateAmountsFromPriceIncl(Convert.ToDecimal(textBoxPrice.Text),
                                                                    mLastCostPrice, mTax, mProduct.IsTaxable);
                ProfitMarginAmount.Text = lCl.mGpAmount.ToString("0.00");
                ProfitMarginTextBox.Text = lCl.mGpPercentage > 99.99m ? "99.99" : lCl.mGpPercentage.ToString("0.00");
                textBoxPriceExcl.Text = lCl.mPriceExcl.ToString("0.00");
            }
            catch
            {
                ProfitMarginTextBox.Text = "0.00";
                ProfitMarginAmount.Text = "0.00";
                textBoxPriceExcl.Text = "0.00";
            }
            mIgnoreTextChanged = false;
        }

        private void ProfitMarginTextBox_TextChanged(object sender, EventArgs e)
        {
            // Derives GP amount, price excl and price incl from the typed GP%. A failure zeroes
            // those three fields.
            if (mIgnoreTextChanged)
                return;
            try
            {
                decimal lPercent = decimal.Parse(ProfitMarginTextBox.Text);
                // Above 99.99 the text is reset to 99.99 while the flag is clear. This handler
                // then runs again and prices from 99.99.
                if (lPercent > 99.99m)
                {
                    MessageBox.Show(this, "GP% cannot be more than 99.99!", "Semper",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ProfitMarginTextBox.Text = "99.99";
                    mIgnoreTextChanged = false;
                    return;
                }

                // The flag is set only after parsing succeeds. If parsing fails, the flag is still
                // clear when the catch writes zeros, so those writes set off the other handlers in
                // turn.
                mIgnoreTextChanged = true;

                decimal mTax;
                mTax = 0;

                if (mProduct.IsTaxable)
                {
                    DataTable lDT = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(
                                    "SELECT Percentage FROM SdlTaxes sdt INNER JOIN SxProductTypeTax sxt ON sdt.TaxID = sxt.TaxID WHERE sxt.ProductTypeID = "
                                    + mProduct.ProductTypeID));

                    foreach (System.Data.DataRow r in lDT.Rows)
                        mTax = (r[0].ToString().Length > 0 ? decimal.Parse(r[0].ToString()) : 0);
                }

                // Cost is read from CostPriceTextBox's two-decimal text, while the other handlers
                // use mLastCostPrice.
                SdlCache.CalculationType lCl = SdlCache.CalculateAmountsFromGpPercent(lPercent,
                                                            decimal.Parse(CostPriceTextBox.Text), mTax, mProduct.IsTaxable);

                ProfitMarginAmount.Text = lCl.mGpAmount.ToString("0.00");
                textBoxPriceExcl.Text = lCl.mPriceExcl.ToString("0.00");
                textBoxPrice.Text = lCl.mPriceIncl.ToString("0.00");
            }
            catch
            {
                ProfitMarginAmount.Text = "0.00";
                textBoxPriceExcl.Text = "0.00";
                textBoxPrice.Text = "0.00";
            }

            mIgnoreTextChanged = false;
        }

        private void ProfitMarginAmount_TextChanged(object sender, EventArgs e)
        {
            // Derives GP%, price incl and price excl from the typed GP amount. Unlike the price
            // handler, GP% is not capped here.
            if (mIgnoreTextChanged)
                return;

            mIgnoreTextChanged = true;

            try
            {
                decimal mTax;
                mTax = 0;

                if (mProduct.IsTaxable)
                {
                    DataTable lDT = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(
                                    "SELECT Percentage FROM SdlTaxes sdt INNER JOIN SxProductTypeTax sxt ON sdt.TaxID = sxt.TaxID WHERE sxt.ProductTypeID = "
                                    + mProduct.ProductTypeID));

                    foreach (System.Data.DataRow r in lDT.Rows)
                        mTax = (r[0].ToString().Length > 0 ? decimal.Parse(r[0].ToString()) : 0);
                }

                SdlCache.CalculationType lCl = SdlCache.CalculateAmountsFromGpAmount(decimal.Parse(ProfitMarginAmount.Text),
                                                                                    mLastCostPrice, mTax, mProduct.IsTaxable);
                ProfitMarginTextBox.Text = lCl.mGpPercentage.ToString("0.00");
                textBoxPrice.Text = lCl.mPriceIncl.ToString("0.00");
                textBoxPriceExcl.Text = lCl.mPriceExcl.ToString("0.00");
            }
            catch
            {
                ProfitMarginTextBox.Text = "0.00";
                textBoxPriceExcl.Text = "0.00";
                textBoxPrice.Text = "0.00";
            }

            mIgnoreTextChanged = false;
        }

        private void textBoxPriceExcl_TextChanged(object sender, EventArgs e)
        {
            // Derives GP amount, GP% and price incl from the typed price excl.
            if (mIgnoreTextChanged)
                return;
            mIgnoreTextChanged = true;

            try
            {
                decimal lTot;
                lTot = 0;

                decimal mCls;
                mCls = 0;
                decimal mTax;
                mTax = 0;

                if (mProduct.IsTaxable)
                {
                    DataTable lDT = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(
                                    "SELECT Percentage FROM SdlTaxes sdt INNER JOIN SxProductTypeTax sxt ON sdt.TaxID = sxt.TaxID WHERE sxt.ProductTypeID = "
                                    + mProduct.ProductTypeID));

                    foreach (System.Data.DataRow r in lDT.Rows)
                        mTax = (r[0].ToString().Length > 0 ? decimal.Parse(r[0].ToString()) : 0);
                }

                SdlCache.CalculationType lCl = SdlCache.CalculateAmountsFromPriceExcl(decimal.Parse(textBoxPriceExcl.Text),
                                                                mLastCostPrice, mTax, mProduct.IsTaxable);
                mCls = lCl.mGpAmount;
                lTot = lCl.mGpPercentage;
                // mTax is reused from here on to carry the derived price incl.
                mTax = lCl.mPriceIncl;

                ProfitMarginAmount.Text = mCls.ToString("0.00");
                ProfitMarginTextBox.Text = lTot.ToString("0.00");
                textBoxPrice.Text = mTax.ToString("0.00");
            }
            catch
            {
                ProfitMarginTextBox.Text = "0.00";
                ProfitMarginAmount.Text = "0.00";
                textBoxPrice.Text = "0.00";
            }
            mIgnoreTextChanged = false;
        }
        private void NameTextBox_TextChanged(object sender, EventArgs e)
        {
            // For products with ID 0 or below, the description mirrors the name as it is typed.
            // Saved products keep their own description.
            if (mProduct.ProductID > 0)
                return;
            DescTextBox.Text = NameTextBox.Text;
        }

        #endregion

        // leave events to fill empty fields with 0.00
        private void ProfitMarginTextBox_Leave(object sender, System.EventArgs e)
        {
            // Writing 0.00 fires the field's TextChanged handler, so leaving an empty price field
            // recomputes the others from zero.
            if (string.IsNullOrEmpty(ProfitMarginTextBox.Text))
                ProfitMarginTextBox.Text = "0.00";
        }

        private void textBoxPrice_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxPrice.Text))
                textBoxPrice.Text = "0.00";
        }

        private void ProfitMarginAmount_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(ProfitMarginAmount.Text))
                ProfitMarginAmount.Text = "0.00";
        }

        private void textBoxPriceExcl_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxPriceExcl.Text))
                textBoxPriceExcl.Text = "0.00";
        }

        private void buttonResetCalculations_Click(object sender, EventArgs e)
        {
            // Zeroing the price incl runs textBoxPrice_TextChanged, which resets the GP and excl
            // fields from it.
            textBoxPrice.Text = "0.00";
        }

        private void IsActiveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Deactivation is refused while any recipe current as of now contains the product. The
            // box and mProduct.IsActive go back to true, the recipes are listed, and the box is
            // disabled.
            if (!IsActiveCheckBox.Checked)
            {
                if (mIgnoreDeleteCheckChanged)
                    return;

                List<SdhProduct> products = SdlDB.DBServer.LoadRecipeProductsContainingProduct(mProduct.ProductID, DateTime.Now);
                if (products != null && products.Count > 0)
                {
                    // This flag is never cleared, so once a deactivation has been refused, later
                    // unticks skip the recipe check.
                    mIgnoreDeleteCheckChanged = true;
                    // Setting Checked back to true fires this handler again, but the unchecked
                    // branch does not run.
                    IsActiveCheckBox.Checked = mProduct.IsActive = true;

                    string lMessage = "Product is active on Recipe/s\n";
                    foreach (SdhProduct prod in products)
                    {
                        lMessage += "\n" +
                                    prod.Name;
                    }
                    lMessage += "\n\nPlease remove it from Recipe/s before making it inactive.";
                    MessageBox.Show(this, lMessage, "Can not Deactivate Product",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                    IsActiveCheckBox.Enabled = false;
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container before the base form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Fields
        private TextBox NameTextBox;
        private Label CodeLabel;
        private Label DescriptionLabel;
        private TextBox DescTextBox;
        private Label ProfitMarginLabel;
        private TextBox ProfitMarginTextBox;
        private Label TypeLabel;
        private TextBox TypeTextBox;
        private CheckBox IsActiveCheckBox;
        private Label SubCategoryLabel;
        private ComboBox SubCategoryComboBox;
        private Button SaveCloseButton;
        private Button CloseButton;
        private Label MasterLabel;
        private TextBox MasterTextBox;
        private Button ChooseButton;
        private Label SalesQtyLabel;
        private TextBox SalesQtyTextBox;
        private Label UnitLabel;
        private CheckBox NeverSoldCheckBox;
        private CheckBox NeverIssuedCheckBox;
        private Button ChangeCategoryButton;
        private TextBox textBoxPrice;
        private Label PriceLabel;
        private Button buttonUpdateRate;
        private Label ConverterLabel;
        private TextBox textBoxBarCode;
        private Label label1;
        private Label EmployeeLabel;
        private ComboBox MealCategoryComboBox;
        private TextBox textBoxPriceExcl;
        private Label label3;
        /// <summary>
        /// Disabled and read-only; only setLastCostPrice writes it in the code shown.
        /// </summary>
        private TextBox CostPriceTextBox;
        private Label CostLabel;
        private TextBox ProfitMarginAmount;
        private Label label2;
        private Button buttonResetCalculations;
        private CheckBox CanBeSoldAsDoubleCbx;
        private IContainer components = null;
        #endregion

        /// <summary>
        /// Builds the fixed-size layout and wires the TextChanged and Leave handlers of the price
        /// fields and quantity, along with the buttons and check boxes. Is Active and Can be Sold
        /// start ticked, and UnitLabel starts as "ml", which SalesQtyTextBox_TextChanged reads for
        /// its conversion.
        /// </summary>
        void InitializeComponent()
        {
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.CodeLabel = new System.Windows.Forms.Label();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.DescTextBox = new System.Windows.Forms.TextBox();
            this.ProfitMarginLabel = new System.Windows.Forms.Label();
            this.ProfitMarginTextBox = new System.Windows.Forms.TextBox();
            this.TypeLabel = new System.Windows.Forms.Label();
            this.TypeTextBox = new System.Windows.Forms.TextBox();
            this.IsActiveCheckBox = new System.Windows.Forms.CheckBox();
            this.SubCategoryLabel = new System.Windows.Forms.Label();
            this.SubCategoryComboBox = new System.Windows.Forms.ComboBox();
            this.SaveCloseButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.MasterLabel = new System.Windows.Forms.Label();
            this.MasterTextBox = new System.Windows.Forms.TextBox();
            this.ChooseButton = new System.Windows.Forms.Button();
            this.SalesQtyLabel = new System.Windows.Forms.Label();
            this.SalesQtyTextBox = new System.Windows.Forms.TextBox();
            this.UnitLabel = new System.Windows.Forms.Label();
            this.NeverSoldCheckBox = new System.Windows.Forms.CheckBox();
            this.NeverIssuedCheckBox = new System.Windows.Forms.CheckBox();
            this.ChangeCategoryButton = new System.Windows.Forms.Button();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.PriceLabel = new System.Windows.Forms.Label();
            this.buttonUpdateRate = new System.Windows.Forms.Button();
            this.ConverterLabel = new System.Windows.Forms.Label();
            this.textBoxBarCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.EmployeeLabel = new System.Windows.Forms.Label();
            this.MealCategoryComboBox = new System.Windows.Forms.ComboBox();
            this.textBoxPriceExcl = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CostPriceTextBox = new System.Windows.Forms.TextBox();
            this.CostLabel = new System.Windows.Forms.Label();
            this.ProfitMarginAmount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonResetCalculations = new System.Windows.Forms.Button();
            this.CanBeSoldAsDoubleCbx = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new System.Drawing.Point(100, 83);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(122, 20);
            this.NameTextBox.TabIndex = 1;
            this.NameTextBox.TextChanged += new System.EventHandler(this.NameTextBox_TextChanged);
            // 
            // CodeLabel
            // 
            this.CodeLabel.Location = new System.Drawing.Point(11, 82);
            this.CodeLabel.Name = "CodeLabel";
            this.CodeLabel.Size = new System.Drawing.Size(83, 20);
            this.CodeLabel.TabIndex = 3;
            this.CodeLabel.Text = "Code :";
            this.CodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new System.Drawing.Point(11, 108);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(83, 20);
            this.DescriptionLabel.TabIndex = 5;
            this.DescriptionLabel.Text = "Description :";
            this.DescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DescTextBox
            // 
            this.DescTextBox.Location = new System.Drawing.Point(100, 109);
            this.DescTextBox.Name = "DescTextBox";
            this.DescTextBox.Size = new System.Drawing.Size(198, 20);
            this.DescTextBox.TabIndex = 4;
            // 
            // ProfitMarginLabel
            // 
            this.ProfitMarginLabel.Location = new System.Drawing.Point(176, 261);
            this.ProfitMarginLabel.Name = "ProfitMarginLabel";
            this.ProfitMarginLabel.Size = new System.Drawing.Size(51, 20);
            this.ProfitMarginLabel.TabIndex = 7;
            this.ProfitMarginLabel.Text = "GP (%) :";
            this.ProfitMarginLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProfitMarginTextBox
            // 
            this.ProfitMarginTextBox.Location = new System.Drawing.Point(229, 262);
            this.ProfitMarginTextBox.Name = "ProfitMarginTextBox";
            this.ProfitMarginTextBox.Size = new System.Drawing.Size(69, 20);
            this.ProfitMarginTextBox.TabIndex = 6;
            this.ProfitMarginTextBox.TextChanged += new System.EventHandler(this.ProfitMarginTextBox_TextChanged);
            this.ProfitMarginTextBox.Leave += new System.EventHandler(this.ProfitMarginTextBox_Leave);
            // 
            // TypeLabel
            // 
            this.TypeLabel.Location = new System.Drawing.Point(11, 134);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(83, 20);
            this.TypeLabel.TabIndex = 9;
            this.TypeLabel.Text = "Category :";
            this.TypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TypeTextBox
            // 
            this.TypeTextBox.Location = new System.Drawing.Point(100, 135);
            this.TypeTextBox.Name = "TypeTextBox";
            this.TypeTextBox.ReadOnly = true;
            this.TypeTextBox.Size = new System.Drawing.Size(122, 20);
            this.TypeTextBox.TabIndex = 8;
            // 
            // IsActiveCheckBox
            // 
            this.IsActiveCheckBox.Checked = true;
            this.IsActiveCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IsActiveCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.IsActiveCheckBox.ForeColor = System.Drawing.Color.Red;
            this.IsActiveCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.IsActiveCheckBox.Location = new System.Drawing.Point(17, 9);
            this.IsActiveCheckBox.Name = "IsActiveCheckBox";
            this.IsActiveCheckBox.Size = new System.Drawing.Size(77, 20);
            this.IsActiveCheckBox.TabIndex = 96;
            this.IsActiveCheckBox.Text = "Is Active";
            this.IsActiveCheckBox.CheckedChanged += new System.EventHandler(this.IsActiveCheckBox_CheckedChanged);
            // 
            // SubCategoryLabel
            // 
            this.SubCategoryLabel.BackColor = System.Drawing.Color.Transparent;
            this.SubCategoryLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.SubCategoryLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.SubCategoryLabel.Location = new System.Drawing.Point(11, 160);
            this.SubCategoryLabel.Name = "SubCategoryLabel";
            this.SubCategoryLabel.Size = new System.Drawing.Size(83, 20);
            this.SubCategoryLabel.TabIndex = 98;
            this.SubCategoryLabel.Text = "Sub Category :";
            this.SubCategoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SubCategoryComboBox
            // 
            this.SubCategoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SubCategoryComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.SubCategoryComboBox.ItemHeight = 13;
            this.SubCategoryComboBox.Location = new System.Drawing.Point(100, 161);
            this.SubCategoryComboBox.Name = "SubCategoryComboBox";
            this.SubCategoryComboBox.Size = new System.Drawing.Size(198, 21);
            this.SubCategoryComboBox.TabIndex = 97;
            // 
            // SaveCloseButton
            // 
            this.SaveCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SaveCloseButton.Location = new System.Drawing.Point(132, 370);
            this.SaveCloseButton.Name = "SaveCloseButton";
            this.SaveCloseButton.Size = new System.Drawing.Size(85, 25);
            this.SaveCloseButton.TabIndex = 99;
            this.SaveCloseButton.Text = "Save && Close";
            this.SaveCloseButton.UseVisualStyleBackColor = true;
            this.SaveCloseButton.Click += new System.EventHandler(this.SaveCloseButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.Location = new System.Drawing.Point(223, 370);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 25);
            this.CloseButton.TabIndex = 101;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // MasterLabel
            // 
            this.MasterLabel.Location = new System.Drawing.Point(-2, 56);
            this.MasterLabel.Name = "MasterLabel";
            this.MasterLabel.Size = new System.Drawing.Size(96, 20);
            this.MasterLabel.TabIndex = 103;
            this.MasterLabel.Text = "Master Product :";
            this.MasterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MasterTextBox
            // 
            this.MasterTextBox.Enabled = false;
            this.MasterTextBox.Location = new System.Drawing.Point(100, 57);
            this.MasterTextBox.Name = "MasterTextBox";
            this.MasterTextBox.Size = new System.Drawing.Size(198, 20);
            this.MasterTextBox.TabIndex = 102;
            // 
            // ChooseButton
            // 
            this.ChooseButton.Location = new System.Drawing.Point(223, 83);
            this.ChooseButton.Name = "ChooseButton";
            this.ChooseButton.Size = new System.Drawing.Size(75, 20);
            this.ChooseButton.TabIndex = 104;
            this.ChooseButton.Text = "Choose";
            this.ChooseButton.UseVisualStyleBackColor = true;
            this.ChooseButton.Click += new System.EventHandler(this.ChooseButton_Click);
            // 
            // SalesQtyLabel
            // 
            this.SalesQtyLabel.Location = new System.Drawing.Point(32, 235);
            this.SalesQtyLabel.Name = "SalesQtyLabel";
            this.SalesQtyLabel.Size = new System.Drawing.Size(62, 20);
            this.SalesQtyLabel.TabIndex = 106;
            this.SalesQtyLabel.Text = "Quantity :";
            this.SalesQtyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SalesQtyTextBox
            // 
            this.SalesQtyTextBox.Location = new System.Drawing.Point(100, 237);
            this.SalesQtyTextBox.Name = "SalesQtyTextBox";
            this.SalesQtyTextBox.Size = new System.Drawing.Size(117, 20);
            this.SalesQtyTextBox.TabIndex = 105;
            this.SalesQtyTextBox.TextChanged += new System.EventHandler(this.SalesQtyTextBox_TextChanged);
            // 
            // UnitLabel
            // 
            this.UnitLabel.Location = new System.Drawing.Point(216, 236);
            this.UnitLabel.Name = "UnitLabel";
            this.UnitLabel.Size = new System.Drawing.Size(22, 20);
            this.UnitLabel.TabIndex = 107;
            this.UnitLabel.Text = "ml";
            this.UnitLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // NeverSoldCheckBox
            // 
            this.NeverSoldCheckBox.AutoSize = true;
            this.NeverSoldCheckBox.Checked = true;
            this.NeverSoldCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.NeverSoldCheckBox.Location = new System.Drawing.Point(100, 11);
            this.NeverSoldCheckBox.Name = "NeverSoldCheckBox";
            this.NeverSoldCheckBox.Size = new System.Drawing.Size(84, 17);
            this.NeverSoldCheckBox.TabIndex = 108;
            this.NeverSoldCheckBox.Text = "Can be Sold";
            this.NeverSoldCheckBox.UseVisualStyleBackColor = true;
            this.NeverSoldCheckBox.CheckedChanged += new System.EventHandler(this.NeverSoldCheckBox_CheckedChanged);
            // 
            // NeverIssuedCheckBox
            // 
            this.NeverIssuedCheckBox.AutoSize = true;
            this.NeverIssuedCheckBox.Checked = true;
            this.NeverIssuedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.NeverIssuedCheckBox.Location = new System.Drawing.Point(190, 11);
            this.NeverIssuedCheckBox.Name = "NeverIssuedCheckBox";
            this.NeverIssuedCheckBox.Size = new System.Drawing.Size(94, 17);
            this.NeverIssuedCheckBox.TabIndex = 109;
            this.NeverIssuedCheckBox.Text = "Can be Issued";
            this.NeverIssuedCheckBox.UseVisualStyleBackColor = true;
            // 
            // ChangeCategoryButton
            // 
            this.ChangeCategoryButton.Location = new System.Drawing.Point(223, 135);
            this.ChangeCategoryButton.Name = "ChangeCategoryButton";
            this.ChangeCategoryButton.Size = new System.Drawing.Size(75, 20);
            this.ChangeCategoryButton.TabIndex = 110;
            this.ChangeCategoryButton.Text = "Choose";
            this.ChangeCategoryButton.UseVisualStyleBackColor = true;
            this.ChangeCategoryButton.Click += new System.EventHandler(this.ChangeCategoryButton_Click);
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPrice.Location = new System.Drawing.Point(101, 289);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.Size = new System.Drawing.Size(69, 20);
            this.textBoxPrice.TabIndex = 111;
            this.textBoxPrice.TextChanged += new System.EventHandler(this.textBoxPrice_TextChanged);
            this.textBoxPrice.Leave += new System.EventHandler(this.textBoxPrice_Leave);
            // 
            // PriceLabel
            // 
            this.PriceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PriceLabel.Location = new System.Drawing.Point(24, 288);
            this.PriceLabel.Name = "PriceLabel";
            this.PriceLabel.Size = new System.Drawing.Size(71, 20);
            this.PriceLabel.TabIndex = 112;
            this.PriceLabel.Text = "Selling Incl :";
            this.PriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonUpdateRate
            // 
            this.buttonUpdateRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUpdateRate.Location = new System.Drawing.Point(219, 315);
            this.buttonUpdateRate.Name = "buttonUpdateRate";
            this.buttonUpdateRate.Size = new System.Drawing.Size(79, 45);
            this.buttonUpdateRate.TabIndex = 114;
            this.buttonUpdateRate.Text = "Update Rates";
            this.buttonUpdateRate.UseVisualStyleBackColor = true;
            this.buttonUpdateRate.Click += new System.EventHandler(this.buttonUpdateRate_Click);
            // 
            // ConverterLabel
            // 
            this.ConverterLabel.AutoSize = true;
            this.ConverterLabel.Location = new System.Drawing.Point(233, 240);
            this.ConverterLabel.Name = "ConverterLabel";
            this.ConverterLabel.Size = new System.Drawing.Size(43, 13);
            this.ConverterLabel.TabIndex = 117;
            this.ConverterLabel.Text = "( x litre )";
            this.ConverterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxBarCode
            // 
            this.textBoxBarCode.Location = new System.Drawing.Point(100, 211);
            this.textBoxBarCode.Name = "textBoxBarCode";
            this.textBoxBarCode.Size = new System.Drawing.Size(117, 20);
            this.textBoxBarCode.TabIndex = 152;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(41, 214);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 151;
            this.label1.Text = "Barcode :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // EmployeeLabel
            // 
            this.EmployeeLabel.BackColor = System.Drawing.Color.Transparent;
            this.EmployeeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.EmployeeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.EmployeeLabel.Location = new System.Drawing.Point(9, 185);
            this.EmployeeLabel.Name = "EmployeeLabel";
            this.EmployeeLabel.Size = new System.Drawing.Size(85, 21);
            this.EmployeeLabel.TabIndex = 154;
            this.EmployeeLabel.Text = "Meal Category : ";
            this.EmployeeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MealCategoryComboBox
            // 
            this.MealCategoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MealCategoryComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.MealCategoryComboBox.ItemHeight = 13;
            this.MealCategoryComboBox.Location = new System.Drawing.Point(100, 186);
            this.MealCategoryComboBox.Name = "MealCategoryComboBox";
            this.MealCategoryComboBox.Size = new System.Drawing.Size(198, 21);
            this.MealCategoryComboBox.TabIndex = 153;
            // 
            // textBoxPriceExcl
            // 
            this.textBoxPriceExcl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBoxPriceExcl.Location = new System.Drawing.Point(101, 315);
            this.textBoxPriceExcl.Name = "textBoxPriceExcl";
            this.textBoxPriceExcl.Size = new System.Drawing.Size(69, 20);
            this.textBoxPriceExcl.TabIndex = 156;
            this.textBoxPriceExcl.TextChanged += new System.EventHandler(this.textBoxPriceExcl_TextChanged);
            this.textBoxPriceExcl.Leave += new System.EventHandler(this.textBoxPriceExcl_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(28, 318);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 157;
            this.label3.Text = "Selling Excl :";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CostPriceTextBox
            // 
            this.CostPriceTextBox.Enabled = false;
            this.CostPriceTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.CostPriceTextBox.Location = new System.Drawing.Point(101, 263);
            this.CostPriceTextBox.MaxLength = 7;
            this.CostPriceTextBox.Name = "CostPriceTextBox";
            this.CostPriceTextBox.ReadOnly = true;
            this.CostPriceTextBox.Size = new System.Drawing.Size(69, 20);
            this.CostPriceTextBox.TabIndex = 159;
            this.CostPriceTextBox.Text = "0.00";
            // 
            // CostLabel
            // 
            this.CostLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.CostLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CostLabel.Location = new System.Drawing.Point(-1, 261);
            this.CostLabel.Name = "CostLabel";
            this.CostLabel.Size = new System.Drawing.Size(96, 20);
            this.CostLabel.TabIndex = 158;
            this.CostLabel.Text = "Cost Price (Excl) :";
            this.CostLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProfitMarginAmount
            // 
            this.ProfitMarginAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ProfitMarginAmount.Location = new System.Drawing.Point(229, 288);
            this.ProfitMarginAmount.MaxLength = 7;
            this.ProfitMarginAmount.Name = "ProfitMarginAmount";
            this.ProfitMarginAmount.Size = new System.Drawing.Size(69, 20);
            this.ProfitMarginAmount.TabIndex = 160;
            this.ProfitMarginAmount.TextChanged += new System.EventHandler(this.ProfitMarginAmount_TextChanged);
            this.ProfitMarginAmount.Leave += new System.EventHandler(this.ProfitMarginAmount_Leave);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(187, 287);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 20);
            this.label2.TabIndex = 161;
            this.label2.Text = "GP :";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonResetCalculations
            // 
            this.buttonResetCalculations.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonResetCalculations.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonResetCalculations.Location = new System.Drawing.Point(100, 341);
            this.buttonResetCalculations.Name = "buttonResetCalculations";
            this.buttonResetCalculations.Size = new System.Drawing.Size(70, 23);
            this.buttonResetCalculations.TabIndex = 162;
            this.buttonResetCalculations.Text = "Reset";
            this.buttonResetCalculations.Click += new System.EventHandler(this.buttonResetCalculations_Click);
            // 
            // CanBeSoldAsDoubleCbx
            // 
            this.CanBeSoldAsDoubleCbx.AutoSize = true;
            this.CanBeSoldAsDoubleCbx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.CanBeSoldAsDoubleCbx.ForeColor = System.Drawing.Color.Black;
            this.CanBeSoldAsDoubleCbx.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CanBeSoldAsDoubleCbx.Location = new System.Drawing.Point(17, 34);
            this.CanBeSoldAsDoubleCbx.Name = "CanBeSoldAsDoubleCbx";
            this.CanBeSoldAsDoubleCbx.Size = new System.Drawing.Size(142, 17);
            this.CanBeSoldAsDoubleCbx.TabIndex = 163;
            this.CanBeSoldAsDoubleCbx.Text = "Can be sold as a Double";
            // 
            // SmallUnitProducts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 407);
            this.Controls.Add(this.CanBeSoldAsDoubleCbx);
            this.Controls.Add(this.buttonResetCalculations);
            this.Controls.Add(this.ProfitMarginAmount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CostPriceTextBox);
            this.Controls.Add(this.CostLabel);
            this.Controls.Add(this.textBoxPriceExcl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonUpdateRate);
            this.Controls.Add(this.textBoxPrice);
            this.Controls.Add(this.PriceLabel);
            this.Controls.Add(this.EmployeeLabel);
            this.Controls.Add(this.MealCategoryComboBox);
            this.Controls.Add(this.textBoxBarCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ConverterLabel);
            this.Controls.Add(this.ChangeCategoryButton);
            this.Controls.Add(this.NeverIssuedCheckBox);
            this.Controls.Add(this.NeverSoldCheckBox);
            this.Controls.Add(this.SalesQtyTextBox);
            this.Controls.Add(this.UnitLabel);
            this.Controls.Add(this.SalesQtyLabel);
            this.Controls.Add(this.ChooseButton);
            this.Controls.Add(this.MasterLabel);
            this.Controls.Add(this.MasterTextBox);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SaveCloseButton);
            this.Controls.Add(this.SubCategoryLabel);
            this.Controls.Add(this.SubCategoryComboBox);
            this.Controls.Add(this.IsActiveCheckBox);
            this.Controls.Add(this.TypeLabel);
            this.Controls.Add(this.TypeTextBox);
            this.Controls.Add(this.ProfitMarginLabel);
            this.Controls.Add(this.ProfitMarginTextBox);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.DescTextBox);
            this.Controls.Add(this.CodeLabel);
            this.Controls.Add(this.NameTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(324, 440);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(324, 440);
            this.Name = "SmallUnitProducts";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Smaller Unit Product";
            this.ResumeLayout(false);
            this.PerformLayout();

        }



    }
}
