/*
 * Edits one product in a user control: an initialise overload loads or creates the SdhProduct held
 * in mProduct, and initProduct fills the controls from it, reads cost, stock and default-rate
 * price, and enables or locks controls by type, recipe, bulk, measurement and permission. Event
 * handlers then write changes back to mProduct and keep the price, GP and cost boxes in step, with
 * mIgnoreTextChanged stopping them re-entering each other. Flags such as mIgnore,
 * mAllowMeasurementChange and mIsInitProd are raised around programmatic changes so handlers skip
 * prompts. Stock-history checks, rate membership and Close's reset from the clone go straight to
 * the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Drawing2D;

using SuReports.Report;
using SuReports.System.Drawing;

using SharedUtils;
using ShMSOffice;
using SdImages;
using SdlBase;
using WelroVex;
using SPMS2CRS;

using ShInterface;
using DPUruNet;
using System.Security.Cryptography;

using SDKSampleCSharp;

using SdlBase.SemperWCF;

namespace WelroVex
{
    public partial class SulProduct : UserControl
    {
        /// <summary>
        /// The product being edited. Every initialise overload sets it before initProduct runs, and
        /// nearly every handler reads or writes it directly, so no handler may fire before one of
        /// those overloads has been called.
        /// </summary>
        public SdhProduct mProduct;
        /// <summary>
        /// Set only when an existing product is opened through initialise(prodTypeID, prodID,
        /// pCanBePurchased); Close hands it to ResetProduct, and it stays null for every other way
        /// of opening the control.
        /// </summary>
        private SdhProduct mClonedProduct;

        /// <summary>
        /// Selling price parsed from textBoxPrice by doRates, or 0 when that text is not a number;
        /// disableSalesSection writes it back into the price box when sales are re-enabled.
        /// </summary>
        private decimal mPrice;
        /// <summary>
        /// Raised after the smaller-unit dialog has run, so the caller can tell through
        /// RefreshProductsList that the product list needs reloading.
        /// </summary>
        private bool mRefreshProductsList = false;
        public bool RefreshProductsList
        {
            get
            {
                return mRefreshProductsList;
            }
        }

        /// <summary>
        /// True for new products and for products the cache does not report as accommodation; it
        /// gates loading of cost, stock and price in initProduct and the rate removal in
        /// checkRemoveProductFromRate.
        /// </summary>
        private bool mIsNonAccommodation;
        /// <summary>
        /// Starts true. The three radio-button handlers treat it as a one-shot skip: the next
        /// CheckedChanged only clears it. The units-of-measure and cost-price handlers simply
        /// return while it is set.
        /// </summary>
        private bool mIgnore = true;
        /// <summary>
        /// Value given to IsBulkProductCheckBox.Enabled when purchasing is ticked with a measured
        /// unit; revertChanges and isStockLinked lower it so the bulk option stays locked for
        /// stock-linked products.
        /// </summary>
        private bool mAllowBulk = true;
        /// <summary>
        /// While false, the stock-item and bulk handlers return at once; code lowers it around
        /// changes it makes itself so those changes are not treated as user edits.
        /// </summary>
        private bool mAllowMeasurementChange = true;
        /// <summary>
        /// When true, stock-item, bulk and units changes must first pass mayChangeStockProduct.
        /// initProduct raises it near its end, and it is lowered once the product proves to have no
        /// stock history or that history is cleared.
        /// </summary>
        private bool mIsStockLinked = false;
        /// <summary>
        /// Raised while IsActiveCheckBox is being ticked again by code, so its own handler does not
        /// run its checks a second time.
        /// </summary>
        private bool mIgnoreDeleteCheckChanged = false;
        /// <summary>
        /// False until initProduct has finished, so loading a product whose GP works out above
        /// 99.99 does not pop up the GP warning.
        /// </summary>
        private bool mShowProfitMarginMessage = false;
        /// <summary>
        /// Cost used by every price calculation: the last goods-received price, or the product's
        /// CostPrice when there is none, and later whatever the user types into the cost box.
        /// </summary>
        private decimal mLastCostPrice = 0;
        /// <summary>
        /// Raised while NeverSoldCheckBox is changed by checkRemoveProductFromRate, so the
        /// handler's call into that method returns false at once instead of prompting again.
        /// </summary>
        private bool mIgnoreNeverSoldCheckChanged = false;
        /// <summary>
        /// Set by the update-rate button and cleared by any edit of the inclusive price, so callers
        /// can see whether the price shown was pushed to the rate.
        /// </summary>
        public Boolean mUpdatePriceButtonClicked = false;

        /// <summary>
        /// Re-entry guard for the price, excl price, GP% and GP amount handlers: each raises it
        /// while writing the other boxes so their TextChanged handlers return without
        /// recalculating.
        /// </summary>
        private bool mIgnoreTextChanged = false;
        /// <summary>
        /// Selling price read from the venue's default rate when a saved product is loaded.
        /// </summary>
        private decimal mLoadedSellingPrice = 0;

        /// <summary>
        /// True only while initProduct runs; enableSmallestUnit, productLinkedToRecipe and
        /// checkRemoveProductFromRate use it to skip dialogs during loading.
        /// </summary>
        private bool mIsInitProd = false;

        // controls

        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.Button Iconbutton;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.Label DescLabel;
        private System.Windows.Forms.TextBox DescTextBox;
        private System.Windows.Forms.CheckBox PackageCheckBox;
        private System.Windows.Forms.CheckBox StockItemCheckBox;
        private System.Windows.Forms.GroupBox StockItemGroupBox;
        private System.Windows.Forms.TextBox ReOrderLevelTextBox;
        private System.Windows.Forms.Label ReOrderLevelLabel;
        private System.Windows.Forms.TextBox ProfitMarginTextBox;
        private System.Windows.Forms.Label ProfitMarginLabel;
        private System.Windows.Forms.Label MainSubCategoryLabel;
        private System.Windows.Forms.ComboBox SubCategoryComboBox;
        private System.Windows.Forms.CheckBox NeverSoldCheckBox;
        private System.Windows.Forms.CheckBox IsActiveCheckBox;
        private System.Windows.Forms.Button ChangeButton;
        private System.Windows.Forms.TextBox TypeTextBox;
        private System.Windows.Forms.Label MainTypeLabel;
        private System.Windows.Forms.CheckBox RecipeCheckBox;
        private System.Windows.Forms.RadioButton MustOnlyBeSoldRadioButton;
        private System.Windows.Forms.RadioButton NeverSoldRadioButton;
        private System.Windows.Forms.RadioButton CanBeSoldRadioButton;
        private System.Windows.Forms.Button ChangeSmallestUnitButton;
        private System.Windows.Forms.TextBox SmallestUnitTextBox;
        private System.Windows.Forms.Label SmallestUnitLabel;
        private System.Windows.Forms.Button RemoveSmallUnitButton;
        private System.Windows.Forms.Label EmployeeLabel;
        private System.Windows.Forms.ComboBox MealCategoryComboBox;
        private System.Windows.Forms.Label MeasureLabel;
        private System.Windows.Forms.ComboBox UnitsOfMeasureComboBox;
        private System.Windows.Forms.Label SizeLabel;
        private System.Windows.Forms.GroupBox SmallerUnitGroupBox;
        private System.Windows.Forms.CheckBox NeverIssuedCheckBox;
        private System.Windows.Forms.Label CostLabel;
        private System.Windows.Forms.CheckBox OwnWebsiteCheckBox;
        private System.Windows.Forms.Button Category2ChangeButton;
        private System.Windows.Forms.TextBox Category2TextBox;
        private System.Windows.Forms.Label Category2Label;
        private System.Windows.Forms.ComboBox SubCategory2ComboBox;
        private System.Windows.Forms.Label SubCategory2Label;
        private System.Windows.Forms.Button Category3ChangeButton;
        private System.Windows.Forms.TextBox Category3TextBox;
        private System.Windows.Forms.Label Category3Label;
        private System.Windows.Forms.ComboBox SubCategory3ComboBox;
        private System.Windows.Forms.Label SubCategory3Label;
        private System.Windows.Forms.Button Category4ChangeButton;
        private System.Windows.Forms.TextBox Category4TextBox;
        private System.Windows.Forms.Label Category4Label;
        private System.Windows.Forms.ComboBox SubCategory4ComboBox;
        private System.Windows.Forms.Label SubCategory4Label;
        private System.Windows.Forms.Button Category5ChangeButton;
        private System.Windows.Forms.TextBox Category5TextBox;
        private System.Windows.Forms.Label Category5Label;
        private System.Windows.Forms.ComboBox SubCategory5ComboBox;
        private System.Windows.Forms.Label SubCategory5Label;
        private System.Windows.Forms.Panel ExtraCategoriesPanel;
        private System.Windows.Forms.TextBox textBoxPrice;
        private System.Windows.Forms.Label labelPrice;
        private System.Windows.Forms.Button buttonUpdatePrice;
        private System.Windows.Forms.Button buttonUpdateRate;
        private System.Windows.Forms.CheckBox checkBoxCanBePurchased;
        private System.Windows.Forms.CheckBox IsBulkProductCheckBox;
        private System.Windows.Forms.ComboBox SizeComboBox;
        private System.Windows.Forms.ComboBox ReOrderEmployee1ComboBox;
        private System.Windows.Forms.Label ReOrderLabel1;
        private System.Windows.Forms.Label StockOnHandLabel;
        private System.Windows.Forms.Label ProfitLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxBarCode;
        private System.Windows.Forms.TextBox CostPriceTextBox;
        private System.Windows.Forms.ToolTip ToolTipCostPrice;
        private System.Windows.Forms.TextBox textBoxPriceExcl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ProfitMarginAmount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonResetCalculations;
        private System.Windows.Forms.CheckBox MaySwopInPosCbx;
        private System.Windows.Forms.GroupBox ScaleGroupBox;
        private System.Windows.Forms.Label ScalePriceLabel;
        private System.Windows.Forms.Label ScaleProdIDLabel;
        private System.Windows.Forms.Button GenerateButton;
        private System.Windows.Forms.TextBox ScaleProdIDTextBox;
        private System.Windows.Forms.TextBox ScalePriceTextBox;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.CheckBox CanBeSoldAsDoubleCbx;
        private System.Windows.Forms.Button ModifiersButton;
        private System.Windows.Forms.Button ModifierRulesButton;
        private System.Windows.Forms.CheckBox checkBoxPermitWithinRecipe;
        private System.Windows.Forms.CheckBox checkBoxSoldViaScale;
        private System.Windows.Forms.TextBox textBoxRRP;
        private System.Windows.Forms.Label labelRRP;
        private System.ComponentModel.IContainer components;

        // constructor/destructor

        public SulProduct()
        {

            // Only builds the controls and wires their handlers; no product exists until an
            // initialise overload runs, so the control must not be shown or edited before that.
            InitializeComponent();
        }

        // overrides

        // methods

        public void initialise()
        {

            // create default product

            mProduct = SdlDB.DBServer.LoadProduct(-1);

            // The default product from LoadProduct(-1) has no saved ID, so initProduct takes its
            // new-product paths.
            initProduct();

            // Price entry is allowed only for taxable products; initProduct applies the same rule
            // at its end, so this repeats it for this overload.
            textBoxPrice.Enabled = mProduct.IsTaxable;
        }

        /// <summary>
        /// The new product is set up as a non-stock recipe whatever value is passed in pIsRecipe.
        /// </summary>
        public void initialise(bool pIsRecipe)
        {
            // create default product

            mProduct = SdlDB.DBServer.LoadProduct(-1);
            // The flags are set before initProduct so it ticks the recipe box, makes the cost
            // read-only and, with no type and no ID, enables the stock and purchase options for a
            // new recipe.
            mProduct.IsRecipe = true;
            mProduct.IsStockItem = false;

            initProduct();
        }

        /// <summary>
        /// A prodID of 0 or less creates a new product of the given type; a positive ID loads the
        /// cached product and takes a clone of it for Close to restore.
        /// </summary>
        public void initialise(int prodTypeID, int prodID, bool pCanBePurchased)
        {

            if (prodID <= 0)
                mProduct = SdlDB.DBServer.LoadProduct1(prodTypeID, -1);
            else
            {
                // The cached instance itself is edited, which is why a clone is kept for resetting
                // on Close.
                mProduct = SdlCache.GetProduct(prodID);
                mClonedProduct = SdlDB.DBServer.ShallowCloseProduct(ref mProduct);
            }


            // New products are always treated as non-accommodation; saved ones ask the cache.
            mIsNonAccommodation = prodID > 0 ? SdlCache.IsNonAccommodation(prodID) : true;
            // The caller's purchase setting replaces the stored one before the controls are
            // filled.
            mProduct.CanBePurchased = pCanBePurchased;

            initProduct();
        }

        /// <summary>
        /// A product is loaded only when prodID is negative; for 0 or above the product already
        /// held in mProduct is kept and only its type and sub category are replaced.
        /// </summary>
        public void initialise(int prodTypeID, int prodID, int pSubCategoryID)
        {

            if (prodID < 0)
                mProduct = SdlDB.DBServer.LoadProduct(-1);

            mProduct.ProductTypeID = prodTypeID;
            mProduct.SubCategoryID = pSubCategoryID;

            // Products opened this way are always treated as non-accommodation, so cost, stock and
            // price are loaded for them.
            mIsNonAccommodation = true;
            initProduct();
        }

        /// <summary>
        /// The caller's product object is edited directly; no clone is taken, so Close has nothing
        /// to restore for it.
        /// </summary>
        public void initialise(SdhProduct product)
        {
            mProduct = product;

            // Asked for the product's own ID, so a new product with a non-positive ID is looked up
            // as well.
            mIsNonAccommodation = SdlCache.IsNonAccommodation(mProduct.ProductID);

            initProduct();
        }

        /// <summary>
        /// Fills every control from mProduct and applies the enable rules. Order matters: values
        /// are loaded first, then type, recipe, accommodation, permission and bulk rules override
        /// the enable states, and mIsInitProd stays raised throughout so handlers fired by these
        /// assignments skip their dialogs.
        /// </summary>
        private void initProduct()
        {
            // Nothing to show without a product, and the cache and database calls below need a
            // live connection.
            if (mProduct == null) return;

            if (!SdlDB.Active) return;

            // Cleared so that the check-box changes made during loading do not trigger the
            // stock-history prompt; it is raised again near the end.
            mIsStockLinked = false;
            mIsInitProd = true;

            SdlCache.ComboStruct comboStruct;

            // Finds the product's category among the cached types to show its name and pick the
            // name rules; the loop stops at the first match.
            if (mProduct.ProductTypeID > 0)
            {
                foreach (SdhProductType type in SdlCache.ProductTypes)
                {

                    if (type.ProductTypeID == mProduct.ProductTypeID)
                    {
                        TypeTextBox.Text = type.Name;

                        // Package, barcode, POS swap and double-sale options only apply to types
                        // of the e_Other kind.
                        PackageCheckBox.Enabled = type.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Other;                        
                        textBoxBarCode.Enabled = type.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Other;
                        MaySwopInPosCbx.Enabled = type.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Other;
                        CanBeSoldAsDoubleCbx.Enabled = type.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Other;

                        // Accommodation names are capped at 15 characters; other names use the
                        // Name column length. Both use the same comma-separated list of allowed
                        // characters and ranges.
                        if (type.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Accommodation)
                            SulValidateText.initialise(this.NameTextBox, 15, "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
                        else
                            SulValidateText.initialise(this.NameTextBox, SdlCache.UIColumnLength("SdlProducts", "Name"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);

                        // The barcode box gets the Name character list but the BarCode column
                        // length.
                        SulValidateText.initialise(textBoxBarCode, SdlCache.UIColumnLength("SdlProducts", "BarCode"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
                        
                        // Only one type can match, so scanning stops here.
                        break;
                    }
                }
            }
            else if (mProduct.IsRecipe ||  mProduct.ProductID <= 0)
            {
                if (mProduct.ProductTypeID <= 0)    
                    SulValidateText.initialise(this.NameTextBox, SdlCache.UIColumnLength("SdlProducts", "Name"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
            }

            //to be able to cleanup, core data that should not be used anymore because it was not deleted (because it has been moved)
            if (this.mProduct.ProductID > 0 && this.mProduct.ProductID < 1000)
            {
                // For IDs from 1 to 999 the stock, sale, purchase and category switches are
                // locked; for example ID 500 is locked while ID 1000 is not.
                StockItemCheckBox.Enabled = RecipeCheckBox.Enabled = NeverSoldCheckBox.Enabled = checkBoxCanBePurchased.Enabled = NeverIssuedCheckBox.Enabled =
                        IsBulkProductCheckBox.Enabled = ChangeButton.Enabled = PackageCheckBox.Enabled = IsActiveCheckBox.Enabled = false;

                // These boxes show the inverse of their flags (ticked means NeverSold or
                // NeverIssued is false); the copy from the product further down overwrites them
                // again.
                this.NeverSoldCheckBox.Checked = this.NeverIssuedCheckBox.Checked = true;
                // The purchase flag is cleared in the product and in the box together so the two
                // agree.
                this.mProduct.CanBePurchased = this.checkBoxCanBePurchased.Checked = false;
                this.CanBeSoldAsDoubleCbx.Enabled = this.CanBeSoldAsDoubleCbx.Checked = false;
            }


            // Extra categories are looked up by ID; an empty slot (0 or less) leaves its text box
            // as it was.
            if (mProduct.CategoryID2 > 0)
                this.Category2TextBox.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.CategoryID2);

            if (mProduct.CategoryID3 > 0)
                this.Category3TextBox.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.CategoryID3);

            if (mProduct.CategoryID4 > 0)
                this.Category4TextBox.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.CategoryID4);

            if (mProduct.CategoryID5 > 0)
                this.Category5TextBox.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.CategoryID5);

            DescTextBox.Text = mProduct.Description;
            NameTextBox.Text = mProduct.Name;
            textBoxBarCode.Text = mProduct.BarCode;
            // These four values are copied one way; the four check boxes that follow are
            // data-bound instead, so ticking them writes straight into the matching product
            // properties.
            IsActiveCheckBox.Checked = mProduct.IsActive;

            // initialisation data bindings

            PackageCheckBox.DataBindings.Add("Checked", mProduct, "IsCustomRatePackage");
            MaySwopInPosCbx.DataBindings.Add("Checked", mProduct, "MaySwopInPOS");
            StockItemCheckBox.DataBindings.Add("Checked", mProduct, "IsStockItem");
            CanBeSoldAsDoubleCbx.DataBindings.Add("Checked", mProduct, "CanBeSoldAsDouble");

            // The RRP box is shown and editable only when the ESD device ID is 2; otherwise it
            // reads 0.00 and gets no validation.
            this.textBoxRRP.Visible = this.labelRRP.Visible = SdlCache.Interfaces.ESDDeviceID == 2;
            this.textBoxRRP.Enabled = SdlCache.Interfaces.ESDDeviceID == 2;
            this.textBoxRRP.Text = SdlCache.Interfaces.ESDDeviceID == 2 ? this.mProduct.RRP.ToString("0.00") : "0.00";
            // Up to ten characters of digits and dots.
            if (this.textBoxRRP.Enabled)
                SulValidateText.initialise(this.textBoxRRP, 10, "0-9,.", false);


            // update GUI

            ProfitMarginTextBox.Text = mProduct.ProfitMargin.ToString();
            // Ticked means the product is sold (NeverSold is false).
            NeverSoldCheckBox.Checked = !mProduct.NeverSold;
            checkBoxCanBePurchased.Checked = mProduct.CanBePurchased;
            checkBoxSoldViaScale.Checked = mProduct.SoldViaScale;
            // Selling by scale can only be chosen for bulk products.
            checkBoxSoldViaScale.Enabled = mProduct.IsBulkProduct;
            // Price and rate controls follow the sold box: unticked (never sold) disables them,
            // ticked enables them.
            if(!NeverSoldCheckBox.Checked)
            {
                this.buttonUpdatePrice.Enabled = this.buttonUpdateRate.Enabled = this.ProfitMarginTextBox.Enabled = this.textBoxPrice.Enabled = false;
            }else
            {
                this.buttonUpdatePrice.Enabled = this.buttonUpdateRate.Enabled = this.ProfitMarginTextBox.Enabled = this.textBoxPrice.Enabled = true;
            }
            // Ticked means NeverIssued is false.
            NeverIssuedCheckBox.Checked = !mProduct.NeverIssued;
            OwnWebsiteCheckBox.Checked = mProduct.OwnWebsiteProduct;
            // Zero or negative levels are shown as "0".
            ReOrderLevelTextBox.Text = mProduct.ReOrderLevel > 0 ? mProduct.ReOrderLevel.ToString() : "0";
            RecipeCheckBox.Checked = mProduct.IsRecipe;
            
            

            // update cost price

            if (!RecipeCheckBox.Checked && mIsNonAccommodation)
            {
                // Only non-recipe, non-accommodation products carry stock: the stock box follows
                // the product and the stock group and cost box are enabled.
                StockItemCheckBox.Checked = mProduct.IsStockItem;
                StockItemGroupBox.Enabled = CostPriceTextBox.Enabled = true;

                // When goods have been received, that last price becomes the cost and the box is
                // made read-only with its tooltip on; for example a last price of 12.40 shows
                // "12.40" locked. With no receipt (0 or less), the stored CostPrice is shown
                // instead; doCostPriceField later decides the final editability.
                mLastCostPrice = SdlDB.DBServer.GetProductLastPrice(mProduct.ProductID);

                if (mLastCostPrice <= 0)
                    mLastCostPrice = mProduct.CostPrice;
                else
                    ToolTipCostPrice.Active = CostPriceTextBox.ReadOnly = true;

                CostPriceTextBox.Text = mLastCostPrice.ToString("0.00");

                // update stock on hand

                decimal stock = SdlDB.DBServer.GetProductBalanceInAllStorageAreas(mProduct.ProductID);

                // Converts the raw balance into display units. For measurement type 1 a bulk
                // balance of 2500 shows as 2.5, and a non-bulk balance of 1500 with SalesQuantity
                // 750 shows as 2. Type 2 divides bulk balances by 1000000. Other types, or a
                // SalesQuantity of 0, leave the balance as is.
                switch (mProduct.MeasurementTypeID)
                {
                    case 1:                
                        if (mProduct.IsBulkProduct)                            
                            stock /= 1000;
                        else if ( mProduct.SalesQuantity > 0 )
                            stock /= mProduct.SalesQuantity;
                        break;
                    case 2:
                        if (mProduct.IsBulkProduct)
                            stock /= 1000000;
                        else if (mProduct.SalesQuantity > 0)
                            stock /= mProduct.SalesQuantity;
                        break;
                }

                // Every "0" in the label's design-time text is replaced by the balance; a value
                // containing a decimal point is shown with two decimals, so 2.5 becomes "2.50",
                // while 2 stays "2".
                StockOnHandLabel.Text = StockOnHandLabel.Text.Replace("0", (stock.ToString().Contains(".") ? stock.ToString("0.00") : stock.ToString()));
            }
            else
            {
                // Recipes and accommodation products never hold stock, so the stock group is
                // disabled and the stock box unticked.
                StockItemGroupBox.Enabled = StockItemCheckBox.Checked = false;
            }

            // update additional properties

            if (RecipeCheckBox.Checked)
            {
                // A recipe's price is not edited here and it cannot be stocked or purchased; its
                // cost is its stored CostPrice, and the issued box is unticked but left enabled.
                NeverIssuedCheckBox.Enabled = true;
                StockItemCheckBox.Enabled = NeverIssuedCheckBox.Checked = ProfitMarginTextBox.Enabled = ProfitMarginAmount.Enabled = 
                    this.buttonResetCalculations.Enabled = this.buttonUpdateRate.Enabled = textBoxPriceExcl.Enabled = 
                    textBoxPrice.Enabled = checkBoxCanBePurchased.Enabled = false;
                mLastCostPrice = mProduct.CostPrice;
                CostPriceTextBox.Text = mProduct.CostPrice.ToString("0.00");
            }

            // extra initialisations

            loadUnitsOfMeasure();
            // The description accepts a wider list of symbols than the name, capped at the
            // Description column length.
            SulValidateText.initialise(DescTextBox, SdlCache.UIColumnLength("SdlProducts", "Description"), "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
            // Re-order level accepts digits only.
            SulValidateText.initialise(ReOrderLevelTextBox, SdlCache.UIColumnLength("SdlProducts", "ReOrderLevel"), "0-9", false);
            // Price and cost accept digits and dots; GP% also accepts a minus sign and is limited
            // to seven characters.
            SulValidateText.initialise(textBoxPrice, 10, "0-9,.", true);
            SulValidateText.initialise(ProfitMarginTextBox, 7, "0-9,.,-", true);
            SulValidateText.initialise(CostPriceTextBox, SdlCache.UIColumnLength("SdlProducts", "CostPrice"), "0-9,.", true);

            // Only saved non-accommodation products have a price on the venue's default rate to
            // start from.
            if (mIsNonAccommodation && mProduct.ProductID > 0)
            {
                decimal income = 0.0M;

                int RateID = SdlCache.ActiveVenueDefaultRateNameID;

                // The selling price is read from the active venue's default rate.
                decimal SellPrice = SdlDB.DBServer.GetProductPriceWeb(RateID, mProduct.ProductID);
                mLoadedSellingPrice = SellPrice;

                // For taxable products the tax percentage comes from the product type's tax link;
                // when there are several rows the last one wins, and with no rows (or a
                // non-taxable product) it stays 0.
                if (mProduct.IsTaxable)
                {
                    DataTable tbTaxPerc = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Percentage FROM SdlTaxes sdt INNER JOIN SxProductTypeTax sxt ON sdt.TaxID = sxt.TaxID WHERE sxt.ProductTypeID = " + mProduct.ProductTypeID.ToString()));
                    foreach (DataRow row in tbTaxPerc.Rows)
                    {
                       income = row[0].ToString().Length > 0 ? Decimal.Parse(row[0].ToString()) : 0.00M;
                    }
                }

                // All four price boxes are derived from the inclusive price, the cost and the tax
                // percentage; assigning them fires their TextChanged handlers, which recalculate
                // from their own values.
                SdlCache.CalculationType calcResults = SdlCache.CalculateAmountsFromPriceIncl(SellPrice, mLastCostPrice, income, mProduct.IsTaxable);
                ProfitMarginAmount.Text = calcResults.mGpAmount.ToString("0.00");
                ProfitMarginTextBox.Text = calcResults.mGpPercentage.ToString("0.00");
                textBoxPriceExcl.Text = calcResults.mPriceExcl.ToString("0.00");
                textBoxPrice.Text = calcResults.mPriceIncl.ToString("0.00");
            }

            // The icon button shares the cached image list, and the product's ImageIndex picks the
            // picture.
            Iconbutton.ImageList = SdlCache.ImageList;
            Iconbutton.ImageIndex = mProduct.ImageIndex;

            // fill combobox with meal categories

            comboStruct = new SdlCache.ComboStruct();
            // A "< None >" entry with ID -1 comes first and is selected unless the product's meal
            // category is found below.
            comboStruct.mDesc = "< None >";
            comboStruct.mID = -1;

            MealCategoryComboBox.Items.Add(comboStruct);
            MealCategoryComboBox.SelectedItem = comboStruct;

            foreach (SdlMealCategory x in SdlCache.MealCategory)
            {
                // Inactive meal categories are not listed, so a product linked to one shows "<
                // None >".
                if (!x.IsActive)
                    continue;

                comboStruct.mDesc = x.Description;
                comboStruct.mID = x.MealCategoryID;
                MealCategoryComboBox.Items.Add(comboStruct);

                if (mProduct.MealCategoryID == x.MealCategoryID)
                    MealCategoryComboBox.SelectedItem = comboStruct;
            }


            // fill combobox with re-order auditor list 

            comboStruct.mDesc = "< None >";
            comboStruct.mID = -1;

            // Same pattern for the re-order auditor: "< None >" first, then each active user by
            // display name, selecting the product's ResponsibleEmployee1ID.
            ReOrderEmployee1ComboBox.Items.Add(comboStruct);
            ReOrderEmployee1ComboBox.SelectedItem = comboStruct;

            foreach (SdlUser x in SdlCache.Users)
            {
                if (!x.IsActive)
                    continue;

                comboStruct.mDesc = SdlCache.DisplayName(x.UserID);
                comboStruct.mID = x.UserID;
                ReOrderEmployee1ComboBox.Items.Add(comboStruct);

                if (mProduct.ResponsibleEmployee1ID == x.UserID)
                    ReOrderEmployee1ComboBox.SelectedItem = comboStruct;
            }

            // load all sub caegories for the combo box 
            loadAllSubCategories();

            // The active box is shown only for saved products; a recipe can be deactivated only
            // while no products are linked to it.
            IsActiveCheckBox.Visible = mProduct.ProductID > 0;
            if (mProduct.IsRecipe)
                IsActiveCheckBox.Enabled = SdlDB.DBServer.GetRecipeProducts(mProduct.ProductID, DateTime.Now).Count <= 0;

            // From here on, the radio, units-of-measure and cost-price handlers react to changes
            // instead of skipping them.
            mIgnore = false;


            // A brand-new recipe without a category may be made a stock, bulk or purchasable item,
            // so those options are enabled and the product is marked purchasable.
            if (mProduct.IsRecipe && mProduct.ProductTypeID <= 0 && mProduct.ProductID <= 0)
            {
                RecipeCheckBox.Enabled = StockItemGroupBox.Enabled = StockItemCheckBox.Enabled = ReOrderLevelTextBox.Enabled =
                    IsBulkProductCheckBox.Enabled = checkBoxCanBePurchased.Enabled = checkBoxCanBePurchased.Checked = mProduct.CanBePurchased = true;
            }
            else if (mProduct.ProductTypeID > 0 && SdlCache.GetProductType(mProduct.ProductTypeID).IsAccommodation || mProduct.ProductID > 0 && SdlCache.IsConference(mProduct.ProductID))
            {
                // && binds tighter than ||, so this branch runs for a product whose category is
                // accommodation, or for any saved product the cache reports as a conference. Such
                // products keep only their basic fields editable, and the scale group is hidden.
                RecipeCheckBox.Enabled = NeverSoldCheckBox.Enabled = buttonUpdateRate.Enabled = textBoxPrice.Enabled =
                    StockItemGroupBox.Enabled = StockItemCheckBox.Enabled = OwnWebsiteCheckBox.Enabled = 
                    ReOrderLevelTextBox.Enabled = NeverIssuedCheckBox.Enabled = ProfitMarginTextBox.Enabled = 
                    SubCategoryComboBox.Enabled = ExtraCategoriesPanel.Enabled =
                    IsBulkProductCheckBox.Enabled = checkBoxCanBePurchased.Enabled = ProfitMarginAmount.Enabled = 
                    textBoxPriceExcl.Enabled = buttonResetCalculations.Enabled = ModifiersButton.Enabled =
                    CanBeSoldAsDoubleCbx.Enabled = false;
                this.ScaleGroupBox.Visible = false;
            }


            // Sets the smaller-unit radio from the product flags in this order of priority. Each
            // change fires a radio handler; mIgnore is already cleared, so enableSmallestUnit
            // runs, but mIsInitProd keeps it from prompting.
            if (mProduct.CanBeSoldSmallerUnits)                                                                                                     //VALIDATE 
                CanBeSoldRadioButton.Checked = true;
            else if (mProduct.NeverSoldSmallerUnits)
                NeverSoldRadioButton.Checked = true;
            else if (mProduct.OnlySoldSmallerUnits)
                MustOnlyBeSoldRadioButton.Checked = true;
            else
            {
                // With no flag set, all three radios are cleared and the smaller-unit button
                // disabled.
                CanBeSoldRadioButton.Checked = MustOnlyBeSoldRadioButton.Checked = ChangeSmallestUnitButton.Enabled =
                    NeverSoldRadioButton.Checked = false;
            }
            // VALIDATE
            mAllowMeasurementChange = false;

            // Re-applied because the radio handlers above can change these boxes through
            // enableSmallestUnit.
            NeverSoldCheckBox.Checked = !mProduct.NeverSold;
            NeverIssuedCheckBox.Checked = !mProduct.NeverIssued;

            // Only purchasable products can be bulk. The bulk box is enabled when the product is
            // not accommodation and a unit other than the first entry ("Units") is selected.
            if (checkBoxCanBePurchased.Checked)
            {
                IsBulkProductCheckBox.Checked = mProduct.IsBulkProduct;
                IsBulkProductCheckBox.Enabled = !SdlCache.IsAccommodation(mProduct.ProductID) && checkBoxCanBePurchased.Checked && UnitsOfMeasureComboBox.SelectedIndex > 0;
            }
            else
            {
                IsBulkProductCheckBox.Checked = IsBulkProductCheckBox.Enabled = false;
            }

            if (IsBulkProductCheckBox.Checked)
            {
                // A bulk product is never sold in this screen.
                NeverSoldCheckBox.Checked = NeverSoldCheckBox.Enabled = false;              
            }

            // Fills the size list for the product's measurement type and selects the size whose
            // amount equals SalesQuantity.
            loadMeasurements((SdlBase.SemperWCF.Enums.MeasurementTypes)mProduct.MeasurementTypeID);

            mAllowMeasurementChange = true;

            // With a smaller unit linked, its name is shown and the button offers "Change";
            // otherwise it offers "Add New".
            if (mProduct.SmallUnitsProductID > 0)
            {
                SmallestUnitTextBox.Text = SdlCache.GetProductName(mProduct.SmallUnitsProductID);
                ChangeSmallestUnitButton.Text = "Change";
            }
            else
            {
                ChangeSmallestUnitButton.Text = "Add New";
            }

            // check product has not been stocked before.
            if (!SdlDB.DBServer.MayExecuteApp((int)SulDefines.MayExecuteConstants.rtManageProducts))
            {
                // Without the manage-products permission, the listed top-level stock and sale
                // switches are disabled and unticked. mAllowMeasurementChange stays false during
                // the loop so the stock-item handler does not react to these changes.
                mAllowMeasurementChange = false;

                foreach (Control control in this.Controls)
                {
                    if (control.Name == "StockItemCheckBox" || control.Name == "NeverSoldCheckBox" ||
                        control.Name == "NeverIssuedCheckBox" || control.Name == "RecipeCheckBox" ||
                        control.Name == "checkBoxCanBePurchased" || control.Name == "IsBulkProductCheckBox" ||
                        control.Name == "StockItemGroupBox" || control.Name == "SellingOptionsGroupBox" || control.Name == "CanBeSoldAsDoubleCbx")
                    {
                        control.Enabled = false;

                        // Only controls whose exact type is CheckBox are unticked; group boxes are
                        // just disabled.
                        if (control.GetType() == typeof(CheckBox))
                            ((CheckBox)control).Checked = false;
                    }
                }               

                mAllowMeasurementChange = true;
                // Such a user's product ends up not a stock item but marked as sold.
                mProduct.IsStockItem = false;
                NeverSoldCheckBox.Checked = true;
            }

            // A bulk product's price section follows the sold box, which bulk products have
            // unticked.
            if (mProduct.IsBulkProduct) disableSalesSection();

            // From now on, stock-related changes ask mayChangeStockProduct first, and GP values
            // above 99.99 show a warning.
            mIsStockLinked = mShowProfitMarginMessage = true;
            textBoxPrice.Enabled = mProduct.IsTaxable;

            // Applies the final cost-box rule, overriding the read-only state chosen while loading
            // cost above.
            doCostPriceField();

            // Scale barcode details
            if (NeverSoldCheckBox.Checked)
            {
                // Scale barcode details can only be edited for products that are sold.
                this.ScalePriceTextBox.Enabled = this.GenerateButton.Enabled = this.ScaleProdIDTextBox.Enabled = true;
            }
            else
            {
                this.ScalePriceTextBox.Enabled = this.GenerateButton.Enabled = this.ScaleProdIDTextBox.Enabled = false;
            }

            // Zero or negative scale values are shown as empty; the clear button is enabled only
            // when a scale ID is shown.
            this.ScalePriceTextBox.Text = mProduct.ScaleProductPrice > 0 ? this.mProduct.ScaleProductPrice.ToString("0.00") : string.Empty;
            this.ScaleProdIDTextBox.Text = mProduct.ScaleProductID > 0 ? this.mProduct.ScaleProductID.ToString() : string.Empty ;
            this.ClearButton.Enabled = !string.IsNullOrEmpty(this.ScaleProdIDTextBox.Text);

            if (mProduct.MeasurementTypeID == (int)SdlBase.SemperWCF.Enums.MeasurementTypes.e_Weight)
            {
                // Weighed products show a per-kg label, moved left to fit the longer text.
                ScalePriceLabel.Text = "Price per kg";
                this.ScalePriceLabel.Location = new System.Drawing.Point(6, 51);
            }
            else
            {
                ScalePriceLabel.Text = "Price";
                this.ScalePriceLabel.Location = new System.Drawing.Point(33, 51);
            }

            // Colours the two modifier buttons red when the product has selling options or
            // modifier rules.
            doModifierButtonForeColor();
            doModifierRuleButtonForeColor();

            if (!mProduct.IsActive)
            {
                // An inactive product shows everything disabled except the active box.
                disableInactiveProperties();
            }

            // The permit-within-recipe option exists only for recipes; a new recipe always starts
            // with it unticked.
            this.checkBoxPermitWithinRecipe.Visible = this.checkBoxPermitWithinRecipe.Enabled = this.mProduct.IsRecipe;
            checkBoxPermitWithinRecipe.Checked = (mProduct.ProductID > 0 || !mProduct.IsRecipe) && mProduct.PermitWithinRecipe;

            // Handlers may prompt again from here on.
            mIsInitProd = false;
        }
        /// <summary>
        /// Red marks a product that has at least one selling option; otherwise black.
        /// </summary>
        private void doModifierButtonForeColor()
        {
            if (this.mProduct.SellingOptions != null && this.mProduct.SellingOptions.Count > 0)                
                this.ModifiersButton.ForeColor = System.Drawing.Color.Red;
            else
                this.ModifiersButton.ForeColor = System.Drawing.Color.Black;
        }
        /// <summary>
        /// Red when the saved product has modifier rules; new products (ID 0 or less) keep the
        /// current colour.
        /// </summary>
        private void doModifierRuleButtonForeColor()
        {
            if (this.mProduct.ProductID > 0)
            {
                List<SdlModifierRules> productrules = SdlDB.DBServer.LoadProductModifierRules(this.mProduct.ProductID, false);
                if (productrules != null && productrules.Count > 0)
                    this.ModifierRulesButton.ForeColor = System.Drawing.Color.Red;
                else
                    this.ModifierRulesButton.ForeColor = System.Drawing.Color.Black;

            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Refills the main and four extra sub-category lists for the categories currently set on
        /// the product.
        /// </summary>
        private void loadAllSubCategories()
        {
            loadMainSubCategories();
            loadSubCategories2();
            loadSubCategories3();
            loadSubCategories4();
            loadSubCategories5();
        }

        /// <summary>
        /// Disables only the control's direct children, then re-enables the active box so the
        /// product can be reactivated.
        /// </summary>
        private void disableInactiveProperties()
        {
            foreach (Control x in this.Controls)
            {
                x.Enabled = false;
            }

            IsActiveCheckBox.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the main sub-category list: "&lt; None &gt;" with ID -1 first and selected by
        /// default, then each active sub category of the product's ProductTypeID, selecting the one
        /// equal to SubCategoryID. Called again whenever the main category changes.
        /// </summary>
        private void loadMainSubCategories()
        {
            SdlCache.ComboStruct comboStruct = new SdlCache.ComboStruct();

            SubCategoryComboBox.Items.Clear();
            comboStruct.mDesc = "< None >";
            comboStruct.mID = -1;

            SubCategoryComboBox.Items.Add(comboStruct);
            SubCategoryComboBox.SelectedItem = comboStruct;

            foreach (SubCategory subCat in SdlCache.SubCategories)
            {
                // if BCat is not active then continue

                if (!subCat.IsActive || subCat.ProductTypeID != mProduct.ProductTypeID)
                    continue;

                comboStruct.mID = subCat.SubCategoryID;
                comboStruct.mDesc = subCat.Name;
                SubCategoryComboBox.Items.Add(comboStruct);
                if (mProduct.SubCategoryID == comboStruct.mID)
                    SubCategoryComboBox.SelectedItem = comboStruct; 
            }

            SubCategoryComboBox.DisplayMember = "Name";
        }

        /// <summary>
        /// Same as the main list, for CategoryID2 and SubCategoryID2.
        /// </summary>
        private void loadSubCategories2()
        {
            SdlCache.ComboStruct comboStruct = new SdlCache.ComboStruct();

            SubCategory2ComboBox.Items.Clear();
            comboStruct.mDesc = "< None >";
            comboStruct.mID = -1;

            SubCategory2ComboBox.Items.Add(comboStruct);
            SubCategory2ComboBox.SelectedItem = comboStruct;

            foreach (SubCategory subCat in SdlCache.SubCategories)
            {
                // if BCat is not active then continue

                if (!subCat.IsActive || subCat.ProductTypeID != mProduct.CategoryID2)
                    continue;

                comboStruct.mID = subCat.SubCategoryID;
                comboStruct.mDesc = subCat.Name;
                SubCategory2ComboBox.Items.Add(comboStruct);
                if (mProduct.SubCategoryID2 == comboStruct.mID)
                    SubCategory2ComboBox.SelectedItem = comboStruct;
            }

            SubCategory2ComboBox.DisplayMember = "Name";
        }

        /// <summary>
        /// Same as the main list, for CategoryID3 and SubCategoryID3.
        /// </summary>
        private void loadSubCategories3()
        {
            SdlCache.ComboStruct comboStruct = new SdlCache.ComboStruct();

            SubCategory3ComboBox.Items.Clear();
            comboStruct.mDesc = "< None >";
            comboStruct.mID = -1;

            SubCategory3ComboBox.Items.Add(comboStruct);
            SubCategory3ComboBox.SelectedItem = comboStruct;

            foreach (SubCategory subCat in SdlCache.SubCategories)
            {
                // if BCat is not active then continue

                if (!subCat.IsActive || subCat.ProductTypeID != mProduct.CategoryID3)
                    continue;

                comboStruct.mID = subCat.SubCategoryID;
                comboStruct.mDesc = subCat.Name;
                SubCategory3ComboBox.Items.Add(comboStruct);
                if (mProduct.SubCategoryID3 == comboStruct.mID)
                    SubCategory3ComboBox.SelectedItem = comboStruct;
            }

            SubCategory3ComboBox.DisplayMember = "Name";
        }

        /// <summary>
        /// Same as the main list, for CategoryID4 and SubCategoryID4.
        /// </summary>
        private void loadSubCategories4()
        {
            SdlCache.ComboStruct comboStruct = new SdlCache.ComboStruct();

            SubCategory4ComboBox.Items.Clear();
            comboStruct.mDesc = "< None >";
            comboStruct.mID = -1;

            SubCategory4ComboBox.Items.Add(comboStruct);
            SubCategory4ComboBox.SelectedItem = comboStruct;

            foreach (SubCategory subCat in SdlCache.SubCategories)
            {
                // if BCat is not active then continue

                if (!subCat.IsActive || subCat.ProductTypeID != mProduct.CategoryID4)
                    continue;

                comboStruct.mID = subCat.SubCategoryID;
                comboStruct.mDesc = subCat.Name;
                SubCategory4ComboBox.Items.Add(comboStruct);
                if (mProduct.SubCategoryID4 == comboStruct.mID)
                    SubCategory4ComboBox.SelectedItem = comboStruct;
            }

            SubCategory4ComboBox.DisplayMember = "Name";
        }

        /// <summary>
        /// Same as the main list, for CategoryID5 and SubCategoryID5.
        /// </summary>
        private void loadSubCategories5()
        {
            SdlCache.ComboStruct comboStruct = new SdlCache.ComboStruct();

            SubCategory5ComboBox.Items.Clear();
            comboStruct.mDesc = "< None >";
            comboStruct.mID = -1;

            SubCategory5ComboBox.Items.Add(comboStruct);
            SubCategory5ComboBox.SelectedItem = comboStruct;

            foreach (SubCategory subCat in SdlCache.SubCategories)
            {
                // if BCat is not active then continue

                if (!subCat.IsActive || subCat.ProductTypeID != mProduct.CategoryID5)
                    continue;

                comboStruct.mID = subCat.SubCategoryID;
                comboStruct.mDesc = subCat.Name;
                SubCategory5ComboBox.Items.Add(comboStruct);
                if (mProduct.SubCategoryID5 == comboStruct.mID)
                    SubCategory5ComboBox.SelectedItem = comboStruct;
            }

            SubCategory5ComboBox.DisplayMember = "Name";
        }

        /// <summary>
        /// Creates every control, applies layout from the resource file and wires the event
        /// handlers; because these handlers also fire when code sets Text or Checked, the guard
        /// flags in this class are needed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SulProduct));
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.Iconbutton = new System.Windows.Forms.Button();
            this.NameLabel = new System.Windows.Forms.Label();
            this.DescLabel = new System.Windows.Forms.Label();
            this.DescTextBox = new System.Windows.Forms.TextBox();
            this.PackageCheckBox = new System.Windows.Forms.CheckBox();
            this.StockItemCheckBox = new System.Windows.Forms.CheckBox();
            this.StockItemGroupBox = new System.Windows.Forms.GroupBox();
            this.SizeComboBox = new System.Windows.Forms.ComboBox();
            this.SmallerUnitGroupBox = new System.Windows.Forms.GroupBox();
            this.MustOnlyBeSoldRadioButton = new System.Windows.Forms.RadioButton();
            this.CanBeSoldRadioButton = new System.Windows.Forms.RadioButton();
            this.NeverSoldRadioButton = new System.Windows.Forms.RadioButton();
            this.UnitsOfMeasureComboBox = new System.Windows.Forms.ComboBox();
            this.MeasureLabel = new System.Windows.Forms.Label();
            this.RemoveSmallUnitButton = new System.Windows.Forms.Button();
            this.ChangeSmallestUnitButton = new System.Windows.Forms.Button();
            this.SmallestUnitTextBox = new System.Windows.Forms.TextBox();
            this.SmallestUnitLabel = new System.Windows.Forms.Label();
            this.SizeLabel = new System.Windows.Forms.Label();
            this.buttonResetCalculations = new System.Windows.Forms.Button();
            this.textBoxPriceExcl = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ProfitMarginAmount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CostPriceTextBox = new System.Windows.Forms.TextBox();
            this.StockOnHandLabel = new System.Windows.Forms.Label();
            this.buttonUpdateRate = new System.Windows.Forms.Button();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.ProfitMarginTextBox = new System.Windows.Forms.TextBox();
            this.labelPrice = new System.Windows.Forms.Label();
            this.ProfitMarginLabel = new System.Windows.Forms.Label();
            this.ProfitLabel = new System.Windows.Forms.Label();
            this.CostLabel = new System.Windows.Forms.Label();
            this.ReOrderEmployee1ComboBox = new System.Windows.Forms.ComboBox();
            this.ReOrderLabel1 = new System.Windows.Forms.Label();
            this.ReOrderLevelLabel = new System.Windows.Forms.Label();
            this.ReOrderLevelTextBox = new System.Windows.Forms.TextBox();
            this.buttonUpdatePrice = new System.Windows.Forms.Button();
            this.NeverSoldCheckBox = new System.Windows.Forms.CheckBox();
            this.MainSubCategoryLabel = new System.Windows.Forms.Label();
            this.SubCategoryComboBox = new System.Windows.Forms.ComboBox();
            this.IsActiveCheckBox = new System.Windows.Forms.CheckBox();
            this.ChangeButton = new System.Windows.Forms.Button();
            this.TypeTextBox = new System.Windows.Forms.TextBox();
            this.MainTypeLabel = new System.Windows.Forms.Label();
            this.RecipeCheckBox = new System.Windows.Forms.CheckBox();
            this.EmployeeLabel = new System.Windows.Forms.Label();
            this.MealCategoryComboBox = new System.Windows.Forms.ComboBox();
            this.NeverIssuedCheckBox = new System.Windows.Forms.CheckBox();
            this.OwnWebsiteCheckBox = new System.Windows.Forms.CheckBox();
            this.Category2ChangeButton = new System.Windows.Forms.Button();
            this.Category2TextBox = new System.Windows.Forms.TextBox();
            this.Category2Label = new System.Windows.Forms.Label();
            this.SubCategory2ComboBox = new System.Windows.Forms.ComboBox();
            this.SubCategory2Label = new System.Windows.Forms.Label();
            this.Category3ChangeButton = new System.Windows.Forms.Button();
            this.Category3TextBox = new System.Windows.Forms.TextBox();
            this.Category3Label = new System.Windows.Forms.Label();
            this.SubCategory3ComboBox = new System.Windows.Forms.ComboBox();
            this.SubCategory3Label = new System.Windows.Forms.Label();
            this.Category4ChangeButton = new System.Windows.Forms.Button();
            this.Category4TextBox = new System.Windows.Forms.TextBox();
            this.Category4Label = new System.Windows.Forms.Label();
            this.SubCategory4ComboBox = new System.Windows.Forms.ComboBox();
            this.SubCategory4Label = new System.Windows.Forms.Label();
            this.Category5ChangeButton = new System.Windows.Forms.Button();
            this.Category5TextBox = new System.Windows.Forms.TextBox();
            this.Category5Label = new System.Windows.Forms.Label();
            this.SubCategory5ComboBox = new System.Windows.Forms.ComboBox();
            this.SubCategory5Label = new System.Windows.Forms.Label();
            this.ExtraCategoriesPanel = new System.Windows.Forms.Panel();
            this.checkBoxCanBePurchased = new System.Windows.Forms.CheckBox();
            this.IsBulkProductCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxBarCode = new System.Windows.Forms.TextBox();
            this.ToolTipCostPrice = new System.Windows.Forms.ToolTip(this.components);
            this.MaySwopInPosCbx = new System.Windows.Forms.CheckBox();
            this.ScaleGroupBox = new System.Windows.Forms.GroupBox();
            this.ClearButton = new System.Windows.Forms.Button();
            this.ScalePriceLabel = new System.Windows.Forms.Label();
            this.ScaleProdIDLabel = new System.Windows.Forms.Label();
            this.GenerateButton = new System.Windows.Forms.Button();
            this.ScaleProdIDTextBox = new System.Windows.Forms.TextBox();
            this.ScalePriceTextBox = new System.Windows.Forms.TextBox();
            this.CanBeSoldAsDoubleCbx = new System.Windows.Forms.CheckBox();
            this.ModifiersButton = new System.Windows.Forms.Button();
            this.ModifierRulesButton = new System.Windows.Forms.Button();
            this.checkBoxPermitWithinRecipe = new System.Windows.Forms.CheckBox();
            this.checkBoxSoldViaScale = new System.Windows.Forms.CheckBox();
            this.textBoxRRP = new System.Windows.Forms.TextBox();
            this.labelRRP = new System.Windows.Forms.Label();
            this.StockItemGroupBox.SuspendLayout();
            this.SmallerUnitGroupBox.SuspendLayout();
            this.ExtraCategoriesPanel.SuspendLayout();
            this.ScaleGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // NameTextBox
            // 
            resources.ApplyResources(this.NameTextBox, "NameTextBox");
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.TextChanged += new System.EventHandler(this.NameTextBox_TextChanged);
            // 
            // Iconbutton
            // 
            resources.ApplyResources(this.Iconbutton, "Iconbutton");
            this.Iconbutton.Name = "Iconbutton";
            this.Iconbutton.Click += new System.EventHandler(this.Iconbutton_Click);
            // 
            // NameLabel
            // 
            resources.ApplyResources(this.NameLabel, "NameLabel");
            this.NameLabel.Name = "NameLabel";
            // 
            // DescLabel
            // 
            resources.ApplyResources(this.DescLabel, "DescLabel");
            this.DescLabel.Name = "DescLabel";
            // 
            // DescTextBox
            // 
            resources.ApplyResources(this.DescTextBox, "DescTextBox");
            this.DescTextBox.Name = "DescTextBox";
            // 
            // PackageCheckBox
            // 
            resources.ApplyResources(this.PackageCheckBox, "PackageCheckBox");
            this.PackageCheckBox.ForeColor = System.Drawing.Color.Black;
            this.PackageCheckBox.Name = "PackageCheckBox";
            // 
            // StockItemCheckBox
            // 
            resources.ApplyResources(this.StockItemCheckBox, "StockItemCheckBox");
            this.StockItemCheckBox.ForeColor = System.Drawing.Color.Black;
            this.StockItemCheckBox.Name = "StockItemCheckBox";
            this.StockItemCheckBox.CheckedChanged += new System.EventHandler(this.StockItemCheckBox_CheckedChanged);
            this.StockItemCheckBox.MouseEnter += new System.EventHandler(this.StockItemCheckBox_MouseEnter);
            // 
            // StockItemGroupBox
            // 
            this.StockItemGroupBox.Controls.Add(this.SizeComboBox);
            this.StockItemGroupBox.Controls.Add(this.SmallerUnitGroupBox);
            this.StockItemGroupBox.Controls.Add(this.UnitsOfMeasureComboBox);
            this.StockItemGroupBox.Controls.Add(this.MeasureLabel);
            this.StockItemGroupBox.Controls.Add(this.RemoveSmallUnitButton);
            this.StockItemGroupBox.Controls.Add(this.ChangeSmallestUnitButton);
            this.StockItemGroupBox.Controls.Add(this.SmallestUnitTextBox);
            this.StockItemGroupBox.Controls.Add(this.SmallestUnitLabel);
            this.StockItemGroupBox.Controls.Add(this.SizeLabel);
            resources.ApplyResources(this.StockItemGroupBox, "StockItemGroupBox");
            this.StockItemGroupBox.Name = "StockItemGroupBox";
            this.StockItemGroupBox.TabStop = false;
            // 
            // SizeComboBox
            // 
            this.SizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SizeComboBox, "SizeComboBox");
            this.SizeComboBox.Name = "SizeComboBox";
            this.SizeComboBox.SelectedIndexChanged += new System.EventHandler(this.SizeComboBox_SelectedIndexChanged);
            // 
            // SmallerUnitGroupBox
            // 
            this.SmallerUnitGroupBox.Controls.Add(this.MustOnlyBeSoldRadioButton);
            this.SmallerUnitGroupBox.Controls.Add(this.CanBeSoldRadioButton);
            this.SmallerUnitGroupBox.Controls.Add(this.NeverSoldRadioButton);
            resources.ApplyResources(this.SmallerUnitGroupBox, "SmallerUnitGroupBox");
            this.SmallerUnitGroupBox.Name = "SmallerUnitGroupBox";
            this.SmallerUnitGroupBox.TabStop = false;
            // 
            // MustOnlyBeSoldRadioButton
            // 
            resources.ApplyResources(this.MustOnlyBeSoldRadioButton, "MustOnlyBeSoldRadioButton");
            this.MustOnlyBeSoldRadioButton.Name = "MustOnlyBeSoldRadioButton";
            this.MustOnlyBeSoldRadioButton.TabStop = true;
            this.MustOnlyBeSoldRadioButton.UseVisualStyleBackColor = true;
            this.MustOnlyBeSoldRadioButton.CheckedChanged += new System.EventHandler(this.MustOnlyBeSoldRadioButton_CheckedChanged);
            // 
            // CanBeSoldRadioButton
            // 
            resources.ApplyResources(this.CanBeSoldRadioButton, "CanBeSoldRadioButton");
            this.CanBeSoldRadioButton.Name = "CanBeSoldRadioButton";
            this.CanBeSoldRadioButton.TabStop = true;
            this.CanBeSoldRadioButton.UseVisualStyleBackColor = true;
            this.CanBeSoldRadioButton.CheckedChanged += new System.EventHandler(this.CanOnlyBeSoldRadioButton_CheckedChanged);
            // 
            // NeverSoldRadioButton
            // 
            resources.ApplyResources(this.NeverSoldRadioButton, "NeverSoldRadioButton");
            this.NeverSoldRadioButton.Name = "NeverSoldRadioButton";
            this.NeverSoldRadioButton.TabStop = true;
            this.NeverSoldRadioButton.UseVisualStyleBackColor = true;
            this.NeverSoldRadioButton.CheckedChanged += new System.EventHandler(this.NeverSoldRadioButton_CheckedChanged);
            // 
            // UnitsOfMeasureComboBox
            // 
            this.UnitsOfMeasureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.UnitsOfMeasureComboBox, "UnitsOfMeasureComboBox");
            this.UnitsOfMeasureComboBox.Name = "UnitsOfMeasureComboBox";
            this.UnitsOfMeasureComboBox.SelectedIndexChanged += new System.EventHandler(this.UnitsOfMeasureComboBox_SelectedIndexChanged);
            // 
            // MeasureLabel
            // 
            resources.ApplyResources(this.MeasureLabel, "MeasureLabel");
            this.MeasureLabel.Name = "MeasureLabel";
            // 
            // RemoveSmallUnitButton
            // 
            resources.ApplyResources(this.RemoveSmallUnitButton, "RemoveSmallUnitButton");
            this.RemoveSmallUnitButton.Name = "RemoveSmallUnitButton";
            this.RemoveSmallUnitButton.Click += new System.EventHandler(this.RemoveSmallUnitButton_Click);
            // 
            // ChangeSmallestUnitButton
            // 
            resources.ApplyResources(this.ChangeSmallestUnitButton, "ChangeSmallestUnitButton");
            this.ChangeSmallestUnitButton.Name = "ChangeSmallestUnitButton";
            this.ChangeSmallestUnitButton.Click += new System.EventHandler(this.ChangeSmallestUnitButton_Click);
            // 
            // SmallestUnitTextBox
            // 
            resources.ApplyResources(this.SmallestUnitTextBox, "SmallestUnitTextBox");
            this.SmallestUnitTextBox.Name = "SmallestUnitTextBox";
            this.SmallestUnitTextBox.ReadOnly = true;
            this.SmallestUnitTextBox.TabStop = false;
            // 
            // SmallestUnitLabel
            // 
            resources.ApplyResources(this.SmallestUnitLabel, "SmallestUnitLabel");
            this.SmallestUnitLabel.Name = "SmallestUnitLabel";
            // 
            // SizeLabel
            // 
            resources.ApplyResources(this.SizeLabel, "SizeLabel");
            this.SizeLabel.Name = "SizeLabel";
            // 
            // buttonResetCalculations
            // 
            resources.ApplyResources(this.buttonResetCalculations, "buttonResetCalculations");
            this.buttonResetCalculations.Name = "buttonResetCalculations";
            this.buttonResetCalculations.Click += new System.EventHandler(this.buttonResetCalculations_Click);
            // 
            // textBoxPriceExcl
            // 
            resources.ApplyResources(this.textBoxPriceExcl, "textBoxPriceExcl");
            this.textBoxPriceExcl.Name = "textBoxPriceExcl";
            this.textBoxPriceExcl.TextChanged += new System.EventHandler(this.textBoxPriceExcl_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ProfitMarginAmount
            // 
            resources.ApplyResources(this.ProfitMarginAmount, "ProfitMarginAmount");
            this.ProfitMarginAmount.Name = "ProfitMarginAmount";
            this.ProfitMarginAmount.TextChanged += new System.EventHandler(this.ProfitMarginAmount_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // CostPriceTextBox
            // 
            resources.ApplyResources(this.CostPriceTextBox, "CostPriceTextBox");
            this.CostPriceTextBox.Name = "CostPriceTextBox";
            this.CostPriceTextBox.ReadOnly = true;
            this.ToolTipCostPrice.SetToolTip(this.CostPriceTextBox, resources.GetString("CostPriceTextBox.ToolTip"));
            this.CostPriceTextBox.TextChanged += new System.EventHandler(this.CostPriceTextBox_TextChanged);
            this.CostPriceTextBox.Leave += new System.EventHandler(this.CostPriceTextBox_Leave);
            // 
            // StockOnHandLabel
            // 
            resources.ApplyResources(this.StockOnHandLabel, "StockOnHandLabel");
            this.StockOnHandLabel.Name = "StockOnHandLabel";
            // 
            // buttonUpdateRate
            // 
            resources.ApplyResources(this.buttonUpdateRate, "buttonUpdateRate");
            this.buttonUpdateRate.Name = "buttonUpdateRate";
            this.buttonUpdateRate.Click += new System.EventHandler(this.buttonUpdateRate_Click);
            // 
            // textBoxPrice
            // 
            resources.ApplyResources(this.textBoxPrice, "textBoxPrice");
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.TextChanged += new System.EventHandler(this.textBoxPrice_TextChanged);
            // 
            // ProfitMarginTextBox
            // 
            resources.ApplyResources(this.ProfitMarginTextBox, "ProfitMarginTextBox");
            this.ProfitMarginTextBox.Name = "ProfitMarginTextBox";
            this.ProfitMarginTextBox.TextChanged += new System.EventHandler(this.ProfitMarginTextBox_TextChanged);
            // 
            // labelPrice
            // 
            resources.ApplyResources(this.labelPrice, "labelPrice");
            this.labelPrice.Name = "labelPrice";
            // 
            // ProfitMarginLabel
            // 
            resources.ApplyResources(this.ProfitMarginLabel, "ProfitMarginLabel");
            this.ProfitMarginLabel.Name = "ProfitMarginLabel";
            // 
            // ProfitLabel
            // 
            resources.ApplyResources(this.ProfitLabel, "ProfitLabel");
            this.ProfitLabel.Name = "ProfitLabel";
            // 
            // CostLabel
            // 
            resources.ApplyResources(this.CostLabel, "CostLabel");
            this.CostLabel.Name = "CostLabel";
            // 
            // ReOrderEmployee1ComboBox
            // 
            this.ReOrderEmployee1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ReOrderEmployee1ComboBox, "ReOrderEmployee1ComboBox");
            this.ReOrderEmployee1ComboBox.Name = "ReOrderEmployee1ComboBox";
            // 
            // ReOrderLabel1
            // 
            this.ReOrderLabel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ReOrderLabel1, "ReOrderLabel1");
            this.ReOrderLabel1.Name = "ReOrderLabel1";
            // 
            // ReOrderLevelLabel
            // 
            resources.ApplyResources(this.ReOrderLevelLabel, "ReOrderLevelLabel");
            this.ReOrderLevelLabel.Name = "ReOrderLevelLabel";
            // 
            // ReOrderLevelTextBox
            // 
            resources.ApplyResources(this.ReOrderLevelTextBox, "ReOrderLevelTextBox");
            this.ReOrderLevelTextBox.Name = "ReOrderLevelTextBox";
            // 
            // buttonUpdatePrice
            // 
            resources.ApplyResources(this.buttonUpdatePrice, "buttonUpdatePrice");
            this.buttonUpdatePrice.Name = "buttonUpdatePrice";
            this.buttonUpdatePrice.Click += new System.EventHandler(this.buttonUpdatePrice_Click);
            // 
            // NeverSoldCheckBox
            // 
            resources.ApplyResources(this.NeverSoldCheckBox, "NeverSoldCheckBox");
            this.NeverSoldCheckBox.ForeColor = System.Drawing.Color.Black;
            this.NeverSoldCheckBox.Name = "NeverSoldCheckBox";
            this.NeverSoldCheckBox.CheckedChanged += new System.EventHandler(this.NeverSoldCheckBox_CheckedChanged);
            // 
            // MainSubCategoryLabel
            // 
            this.MainSubCategoryLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.MainSubCategoryLabel, "MainSubCategoryLabel");
            this.MainSubCategoryLabel.Name = "MainSubCategoryLabel";
            // 
            // SubCategoryComboBox
            // 
            this.SubCategoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SubCategoryComboBox, "SubCategoryComboBox");
            this.SubCategoryComboBox.Name = "SubCategoryComboBox";
            // 
            // IsActiveCheckBox
            // 
            resources.ApplyResources(this.IsActiveCheckBox, "IsActiveCheckBox");
            this.IsActiveCheckBox.ForeColor = System.Drawing.Color.Red;
            this.IsActiveCheckBox.Name = "IsActiveCheckBox";
            this.IsActiveCheckBox.CheckedChanged += new System.EventHandler(this.IsActiveCheckBox_CheckedChanged);
            // 
            // ChangeButton
            // 
            resources.ApplyResources(this.ChangeButton, "ChangeButton");
            this.ChangeButton.Name = "ChangeButton";
            this.ChangeButton.Click += new System.EventHandler(this.ChangeButton_Click);
            // 
            // TypeTextBox
            // 
            resources.ApplyResources(this.TypeTextBox, "TypeTextBox");
            this.TypeTextBox.Name = "TypeTextBox";
            this.TypeTextBox.ReadOnly = true;
            this.TypeTextBox.TabStop = false;
            // 
            // MainTypeLabel
            // 
            resources.ApplyResources(this.MainTypeLabel, "MainTypeLabel");
            this.MainTypeLabel.Name = "MainTypeLabel";
            // 
            // RecipeCheckBox
            // 
            resources.ApplyResources(this.RecipeCheckBox, "RecipeCheckBox");
            this.RecipeCheckBox.Name = "RecipeCheckBox";
            this.RecipeCheckBox.UseVisualStyleBackColor = true;
            this.RecipeCheckBox.CheckedChanged += new System.EventHandler(this.RecipeCheckBox_CheckedChanged);
            this.RecipeCheckBox.MouseEnter += new System.EventHandler(this.StockItemCheckBox_MouseEnter);
            // 
            // EmployeeLabel
            // 
            resources.ApplyResources(this.EmployeeLabel, "EmployeeLabel");
            this.EmployeeLabel.BackColor = System.Drawing.Color.Transparent;
            this.EmployeeLabel.Name = "EmployeeLabel";
            // 
            // MealCategoryComboBox
            // 
            this.MealCategoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.MealCategoryComboBox, "MealCategoryComboBox");
            this.MealCategoryComboBox.Name = "MealCategoryComboBox";
            // 
            // NeverIssuedCheckBox
            // 
            resources.ApplyResources(this.NeverIssuedCheckBox, "NeverIssuedCheckBox");
            this.NeverIssuedCheckBox.ForeColor = System.Drawing.Color.Black;
            this.NeverIssuedCheckBox.Name = "NeverIssuedCheckBox";
            // 
            // OwnWebsiteCheckBox
            // 
            resources.ApplyResources(this.OwnWebsiteCheckBox, "OwnWebsiteCheckBox");
            this.OwnWebsiteCheckBox.ForeColor = System.Drawing.Color.Black;
            this.OwnWebsiteCheckBox.Name = "OwnWebsiteCheckBox";
            // 
            // Category2ChangeButton
            // 
            resources.ApplyResources(this.Category2ChangeButton, "Category2ChangeButton");
            this.Category2ChangeButton.Name = "Category2ChangeButton";
            this.Category2ChangeButton.Click += new System.EventHandler(this.Category2ChangeButton_Click);
            // 
            // Category2TextBox
            // 
            resources.ApplyResources(this.Category2TextBox, "Category2TextBox");
            this.Category2TextBox.Name = "Category2TextBox";
            this.Category2TextBox.ReadOnly = true;
            this.Category2TextBox.TabStop = false;
            // 
            // Category2Label
            // 
            resources.ApplyResources(this.Category2Label, "Category2Label");
            this.Category2Label.Name = "Category2Label";
            // 
            // SubCategory2ComboBox
            // 
            this.SubCategory2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SubCategory2ComboBox, "SubCategory2ComboBox");
            this.SubCategory2ComboBox.Name = "SubCategory2ComboBox";
            // 
            // SubCategory2Label
            // 
            this.SubCategory2Label.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.SubCategory2Label, "SubCategory2Label");
            this.SubCategory2Label.Name = "SubCategory2Label";
            // 
            // Category3ChangeButton
            // 
            resources.ApplyResources(this.Category3ChangeButton, "Category3ChangeButton");
            this.Category3ChangeButton.Name = "Category3ChangeButton";
            this.Category3ChangeButton.Click += new System.EventHandler(this.Category3ChangeButton_Click);
            // 
            // Category3TextBox
            // 
            resources.ApplyResources(this.Category3TextBox, "Category3TextBox");
            this.Category3TextBox.Name = "Category3TextBox";
            this.Category3TextBox.ReadOnly = true;
            this.Category3TextBox.TabStop = false;
            // 
            // Category3Label
            // 
            resources.ApplyResources(this.Category3Label, "Category3Label");
            this.Category3Label.Name = "Category3Label";
            // 
            // SubCategory3ComboBox
            // 
            this.SubCategory3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SubCategory3ComboBox, "SubCategory3ComboBox");
            this.SubCategory3ComboBox.Name = "SubCategory3ComboBox";
            // 
            // SubCategory3Label
            // 
            this.SubCategory3Label.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.SubCategory3Label, "SubCategory3Label");
            this.SubCategory3Label.Name = "SubCategory3Label";
            // 
            // Category4ChangeButton
            // 
            resources.ApplyResources(this.Category4ChangeButton, "Category4ChangeButton");
            this.Category4ChangeButton.Name = "Category4ChangeButton";
            this.Category4ChangeButton.Click += new System.EventHandler(this.Category4ChangeButton_Click);
            // 
            // Category4TextBox
            // 
            resources.ApplyResources(this.Category4TextBox, "Category4TextBox");
            this.Category4TextBox.Name = "Category4TextBox";
            this.Category4TextBox.ReadOnly = true;
            this.Category4TextBox.TabStop = false;
            // 
            // Category4Label
            // 
            resources.ApplyResources(this.Category4Label, "Category4Label");
            this.Category4Label.Name = "Category4Label";
            // 
            // SubCategory4ComboBox
            // 
            this.SubCategory4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SubCategory4ComboBox, "SubCategory4ComboBox");
            this.SubCategory4ComboBox.Name = "SubCategory4ComboBox";
            // 
            // SubCategory4Label
            // 
            this.SubCategory4Label.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.SubCategory4Label, "SubCategory4Label");
            this.SubCategory4Label.Name = "SubCategory4Label";
            // 
            // Category5ChangeButton
            // 
            resources.ApplyResources(this.Category5ChangeButton, "Category5ChangeButton");
            this.Category5ChangeButton.Name = "Category5ChangeButton";
            this.Category5ChangeButton.Click += new System.EventHandler(this.Category5ChangeButton_Click);
            // 
            // Category5TextBox
            // 
            resources.ApplyResources(this.Category5TextBox, "Category5TextBox");
            this.Category5TextBox.Name = "Category5TextBox";
            this.Category5TextBox.ReadOnly = true;
            this.Category5TextBox.TabStop = false;
            // 
            // Category5Label
            // 
            resources.ApplyResources(this.Category5Label, "Category5Label");
            this.Category5Label.Name = "Category5Label";
            // 
            // SubCategory5ComboBox
            // 
            this.SubCategory5ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SubCategory5ComboBox, "SubCategory5ComboBox");
            this.SubCategory5ComboBox.Name = "SubCategory5ComboBox";
            // 
            // SubCategory5Label
            // 
            this.SubCategory5Label.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.SubCategory5Label, "SubCategory5Label");
            this.SubCategory5Label.Name = "SubCategory5Label";
            // 
            // ExtraCategoriesPanel
            // 
            this.ExtraCategoriesPanel.Controls.Add(this.Category2Label);
            this.ExtraCategoriesPanel.Controls.Add(this.SubCategory3Label);
            this.ExtraCategoriesPanel.Controls.Add(this.Category2ChangeButton);
            this.ExtraCategoriesPanel.Controls.Add(this.SubCategory3ComboBox);
            this.ExtraCategoriesPanel.Controls.Add(this.Category3Label);
            this.ExtraCategoriesPanel.Controls.Add(this.SubCategory2ComboBox);
            this.ExtraCategoriesPanel.Controls.Add(this.Category3TextBox);
            this.ExtraCategoriesPanel.Controls.Add(this.SubCategory2Label);
            this.ExtraCategoriesPanel.Controls.Add(this.Category5ChangeButton);
            this.ExtraCategoriesPanel.Controls.Add(this.Category3ChangeButton);
            this.ExtraCategoriesPanel.Controls.Add(this.Category2TextBox);
            this.ExtraCategoriesPanel.Controls.Add(this.Category5TextBox);
            this.ExtraCategoriesPanel.Controls.Add(this.SubCategory4Label);
            this.ExtraCategoriesPanel.Controls.Add(this.SubCategory4ComboBox);
            this.ExtraCategoriesPanel.Controls.Add(this.Category5Label);
            this.ExtraCategoriesPanel.Controls.Add(this.Category4Label);
            this.ExtraCategoriesPanel.Controls.Add(this.Category4TextBox);
            this.ExtraCategoriesPanel.Controls.Add(this.SubCategory5ComboBox);
            this.ExtraCategoriesPanel.Controls.Add(this.Category4ChangeButton);
            this.ExtraCategoriesPanel.Controls.Add(this.SubCategory5Label);
            resources.ApplyResources(this.ExtraCategoriesPanel, "ExtraCategoriesPanel");
            this.ExtraCategoriesPanel.Name = "ExtraCategoriesPanel";
            // 
            // checkBoxCanBePurchased
            // 
            resources.ApplyResources(this.checkBoxCanBePurchased, "checkBoxCanBePurchased");
            this.checkBoxCanBePurchased.ForeColor = System.Drawing.Color.Black;
            this.checkBoxCanBePurchased.Name = "checkBoxCanBePurchased";
            this.checkBoxCanBePurchased.CheckedChanged += new System.EventHandler(this.checkBoxCanBePurchased_CheckedChanged);
            // 
            // IsBulkProductCheckBox
            // 
            resources.ApplyResources(this.IsBulkProductCheckBox, "IsBulkProductCheckBox");
            this.IsBulkProductCheckBox.ForeColor = System.Drawing.Color.Black;
            this.IsBulkProductCheckBox.Name = "IsBulkProductCheckBox";
            this.IsBulkProductCheckBox.CheckedChanged += new System.EventHandler(this.IsBulkProductCheckBox_CheckedChanged);
            this.IsBulkProductCheckBox.MouseEnter += new System.EventHandler(this.StockItemCheckBox_MouseEnter);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // textBoxBarCode
            // 
            resources.ApplyResources(this.textBoxBarCode, "textBoxBarCode");
            this.textBoxBarCode.Name = "textBoxBarCode";
            // 
            // ToolTipCostPrice
            // 
            this.ToolTipCostPrice.Active = false;
            this.ToolTipCostPrice.AutomaticDelay = 0;
            this.ToolTipCostPrice.AutoPopDelay = 5000;
            this.ToolTipCostPrice.InitialDelay = 0;
            this.ToolTipCostPrice.IsBalloon = true;
            this.ToolTipCostPrice.ReshowDelay = 40;
            // 
            // MaySwopInPosCbx
            // 
            resources.ApplyResources(this.MaySwopInPosCbx, "MaySwopInPosCbx");
            this.MaySwopInPosCbx.ForeColor = System.Drawing.Color.Black;
            this.MaySwopInPosCbx.Name = "MaySwopInPosCbx";
            // 
            // ScaleGroupBox
            // 
            this.ScaleGroupBox.Controls.Add(this.ClearButton);
            this.ScaleGroupBox.Controls.Add(this.ScalePriceLabel);
            this.ScaleGroupBox.Controls.Add(this.ScaleProdIDLabel);
            this.ScaleGroupBox.Controls.Add(this.GenerateButton);
            this.ScaleGroupBox.Controls.Add(this.ScaleProdIDTextBox);
            this.ScaleGroupBox.Controls.Add(this.ScalePriceTextBox);
            resources.ApplyResources(this.ScaleGroupBox, "ScaleGroupBox");
            this.ScaleGroupBox.Name = "ScaleGroupBox";
            this.ScaleGroupBox.TabStop = false;
            // 
            // ClearButton
            // 
            resources.ApplyResources(this.ClearButton, "ClearButton");
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // ScalePriceLabel
            // 
            resources.ApplyResources(this.ScalePriceLabel, "ScalePriceLabel");
            this.ScalePriceLabel.Name = "ScalePriceLabel";
            // 
            // ScaleProdIDLabel
            // 
            resources.ApplyResources(this.ScaleProdIDLabel, "ScaleProdIDLabel");
            this.ScaleProdIDLabel.Name = "ScaleProdIDLabel";
            // 
            // GenerateButton
            // 
            resources.ApplyResources(this.GenerateButton, "GenerateButton");
            this.GenerateButton.Name = "GenerateButton";
            this.GenerateButton.UseVisualStyleBackColor = true;
            this.GenerateButton.Click += new System.EventHandler(this.GenerateButton_Click);
            // 
            // ScaleProdIDTextBox
            // 
            resources.ApplyResources(this.ScaleProdIDTextBox, "ScaleProdIDTextBox");
            this.ScaleProdIDTextBox.Name = "ScaleProdIDTextBox";
            this.ScaleProdIDTextBox.ReadOnly = true;
            this.ScaleProdIDTextBox.TextChanged += new System.EventHandler(this.ScaleProdIDTextBox_TextChanged);
            // 
            // ScalePriceTextBox
            // 
            resources.ApplyResources(this.ScalePriceTextBox, "ScalePriceTextBox");
            this.ScalePriceTextBox.Name = "ScalePriceTextBox";
            // 
            // CanBeSoldAsDoubleCbx
            // 
            resources.ApplyResources(this.CanBeSoldAsDoubleCbx, "CanBeSoldAsDoubleCbx");
            this.CanBeSoldAsDoubleCbx.ForeColor = System.Drawing.Color.Black;
            this.CanBeSoldAsDoubleCbx.Name = "CanBeSoldAsDoubleCbx";
            // 
            // ModifiersButton
            // 
            resources.ApplyResources(this.ModifiersButton, "ModifiersButton");
            this.ModifiersButton.Name = "ModifiersButton";
            this.ModifiersButton.Click += new System.EventHandler(this.ModifiersButton_Click);
            // 
            // ModifierRulesButton
            // 
            resources.ApplyResources(this.ModifierRulesButton, "ModifierRulesButton");
            this.ModifierRulesButton.Name = "ModifierRulesButton";
            this.ModifierRulesButton.Click += new System.EventHandler(this.ModifierRulesButton_Click);
            // 
            // checkBoxPermitWithinRecipe
            // 
            resources.ApplyResources(this.checkBoxPermitWithinRecipe, "checkBoxPermitWithinRecipe");
            this.checkBoxPermitWithinRecipe.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPermitWithinRecipe.Name = "checkBoxPermitWithinRecipe";
            // 
            // checkBoxSoldViaScale
            // 
            resources.ApplyResources(this.checkBoxSoldViaScale, "checkBoxSoldViaScale");
            this.checkBoxSoldViaScale.ForeColor = System.Drawing.Color.Black;
            this.checkBoxSoldViaScale.Name = "checkBoxSoldViaScale";
            // 
            // textBoxRRP
            // 
            resources.ApplyResources(this.textBoxRRP, "textBoxRRP");
            this.textBoxRRP.Name = "textBoxRRP";
            // 
            // labelRRP
            // 
            resources.ApplyResources(this.labelRRP, "labelRRP");
            this.labelRRP.Name = "labelRRP";
            // 
            // SulProduct
            // 
            this.Controls.Add(this.textBoxRRP);
            this.Controls.Add(this.labelRRP);
            this.Controls.Add(this.checkBoxSoldViaScale);
            this.Controls.Add(this.checkBoxPermitWithinRecipe);
            this.Controls.Add(this.ModifierRulesButton);
            this.Controls.Add(this.ModifiersButton);
            this.Controls.Add(this.CanBeSoldAsDoubleCbx);
            this.Controls.Add(this.ScaleGroupBox);
            this.Controls.Add(this.MaySwopInPosCbx);
            this.Controls.Add(this.StockOnHandLabel);
            this.Controls.Add(this.buttonResetCalculations);
            this.Controls.Add(this.ReOrderEmployee1ComboBox);
            this.Controls.Add(this.ReOrderLabel1);
            this.Controls.Add(this.buttonUpdateRate);
            this.Controls.Add(this.textBoxBarCode);
            this.Controls.Add(this.ProfitMarginAmount);
            this.Controls.Add(this.textBoxPriceExcl);
            this.Controls.Add(this.ProfitLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.IsBulkProductCheckBox);
            this.Controls.Add(this.checkBoxCanBePurchased);
            this.Controls.Add(this.ReOrderLevelLabel);
            this.Controls.Add(this.EmployeeLabel);
            this.Controls.Add(this.ReOrderLevelTextBox);
            this.Controls.Add(this.CostPriceTextBox);
            this.Controls.Add(this.OwnWebsiteCheckBox);
            this.Controls.Add(this.ProfitMarginTextBox);
            this.Controls.Add(this.textBoxPrice);
            this.Controls.Add(this.ProfitMarginLabel);
            this.Controls.Add(this.NeverIssuedCheckBox);
            this.Controls.Add(this.MealCategoryComboBox);
            this.Controls.Add(this.labelPrice);
            this.Controls.Add(this.NeverSoldCheckBox);
            this.Controls.Add(this.RecipeCheckBox);
            this.Controls.Add(this.ChangeButton);
            this.Controls.Add(this.TypeTextBox);
            this.Controls.Add(this.MainTypeLabel);
            this.Controls.Add(this.CostLabel);
            this.Controls.Add(this.IsActiveCheckBox);
            this.Controls.Add(this.StockItemCheckBox);
            this.Controls.Add(this.PackageCheckBox);
            this.Controls.Add(this.SubCategoryComboBox);
            this.Controls.Add(this.DescTextBox);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.Iconbutton);
            this.Controls.Add(this.DescLabel);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.StockItemGroupBox);
            this.Controls.Add(this.MainSubCategoryLabel);
            this.Controls.Add(this.ExtraCategoriesPanel);
            this.Controls.Add(this.buttonUpdatePrice);
            this.Name = "SulProduct";
            resources.ApplyResources(this, "$this");
            this.StockItemGroupBox.ResumeLayout(false);
            this.StockItemGroupBox.PerformLayout();
            this.SmallerUnitGroupBox.ResumeLayout(false);
            this.SmallerUnitGroupBox.PerformLayout();
            this.ExtraCategoriesPanel.ResumeLayout(false);
            this.ExtraCategoriesPanel.PerformLayout();
            this.ScaleGroupBox.ResumeLayout(false);
            this.ScaleGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Cost can be typed only for products that are neither recipes nor stock items; otherwise
        /// the box is disabled, shown grey and its tooltip is turned on.
        /// </summary>
        private void doCostPriceField()
        {
            if (!mProduct.IsRecipe && !mProduct.IsStockItem)
            {
                CostPriceTextBox.Enabled = true;
                ToolTipCostPrice.Active = CostPriceTextBox.ReadOnly = false;
                CostPriceTextBox.BackColor = Color.FromKnownColor(KnownColor.Window);
            }
            else if (mProduct.IsRecipe || mProduct.IsStockItem)
            {
                CostPriceTextBox.Enabled = false;
                ToolTipCostPrice.Active = CostPriceTextBox.ReadOnly = true;
                CostPriceTextBox.BackColor = Color.FromKnownColor(KnownColor.Gainsboro);
            }
        }

        /// <summary>
        /// Copies the master's POS swap setting to the smaller unit and saves the smaller unit at
        /// once.
        /// </summary>
        private void updateSmallerUnitMaySwapInPOS(SdhProduct smallProd)
        {
            smallProd.MaySwopInPos = mProduct.MaySwopInPos;
            SdlDB.DBServer.SaveProduct(ref smallProd);
        }

        /// <summary>
        /// Writes the price for a saved product: parses textBoxPrice into mPrice (0 when not a
        /// number), adds the product to the default rate if it is missing, falling back to the
        /// first rate when the default is not in the cache, then sets twelve months of that price
        /// on the default rate.
        /// </summary>
        private void doRates(bool pIsNew)
        {
            SulWaitDiag waitDiag = pIsNew ? new SulWaitDiag("Adding product to rates...", "Saving Rate") : new SulWaitDiag("Updating price list...", "Saving Rate");

            try
            { mPrice = Convert.ToDecimal(textBoxPrice.Text); }
            catch { mPrice = 0; }

            if (SdlCache.RateNames != null) //ensure products is linked to default rate
            {
                SdhRateName rateName = SdlCache.RateNames.Find(a => a.RateNameID == SdlCache.ActiveVenueDefaultRateNameID) ?? SdlCache.RateNames.First();

                if (!rateName.ProductIDs.Contains(mProduct.ProductID))
                {
                    rateName.ProductIDs.Add(mProduct.ProductID);
                    SdlDB.DBServer.SaveRateName(ref rateName);
                }
            }

            // Sets the price for 12 months on the active venue's default rate.
            SdlDB.DBServer.UpdateProductMonthRate(mProduct.ProductID, -1, SdlCache.ActiveVenueDefaultRateNameID, 12, mPrice);

            waitDiag.kill();
        }

        /// <summary>
        /// Applies the enable rules for the selected smaller-unit radio and returns whether the
        /// smaller-unit buttons should be enabled. mIgnore is raised first so radio and cost
        /// changes made here are not taken as user edits.
        /// </summary>
        private bool enableSmallestUnit()
        {
            mIgnore = true;

            if (CanBeSoldRadioButton.Checked && SmallerUnitGroupBox.Enabled)
            {                
                // Can be sold in smaller units: sold and issued follow the bulk box, so a bulk
                // product ends up unticked and disabled, a non-bulk one ticked and enabled; price
                // controls are all enabled.
                NeverIssuedCheckBox.Enabled = NeverSoldCheckBox.Enabled = NeverSoldCheckBox.Checked = !IsBulkProductCheckBox.Checked;
                buttonUpdatePrice.Enabled = textBoxPrice.Enabled = textBoxPriceExcl.Enabled = ProfitMarginTextBox.Enabled = 
                    ProfitMarginAmount.Enabled = buttonUpdateRate.Enabled = true;

                mIgnore = false;
                return true;
            }
            else if (MustOnlyBeSoldRadioButton.Checked && SmallerUnitGroupBox.Enabled)
            {
                // Only sold in smaller units: the master is not sold directly, so the sold box
                // ends up unticked and disabled with all price controls, and the issued box is
                // ticked only for bulk products.
                NeverSoldCheckBox.Checked = !IsBulkProductCheckBox.Checked;
                NeverIssuedCheckBox.Checked = IsBulkProductCheckBox.Checked;

                NeverIssuedCheckBox.Enabled = buttonUpdatePrice.Enabled = textBoxPrice.Enabled =
                    textBoxPriceExcl.Enabled = ProfitMarginAmount.Enabled = ProfitMarginTextBox.Enabled = 
                    buttonUpdateRate.Enabled = NeverSoldCheckBox.Checked = NeverSoldCheckBox.Enabled = false;

                mIgnore = false;
                return true;
            }
            else if (NeverSoldRadioButton.Checked && SmallerUnitGroupBox.Enabled)
            {
                // Never sold in smaller units: price controls are enabled only for a non-bulk
                // product whose sold box is ticked.
                NeverIssuedCheckBox.Enabled = NeverSoldCheckBox.Enabled = !IsBulkProductCheckBox.Checked;
                buttonUpdatePrice.Enabled = ProfitMarginAmount.Enabled = ProfitMarginTextBox.Enabled = textBoxPrice.Enabled = textBoxPriceExcl.Enabled = 
                    buttonUpdateRate.Enabled = !IsBulkProductCheckBox.Checked && NeverSoldCheckBox.Checked;



                // Looks up the currently linked smaller unit and the recipes using it.
                SdhProduct smallProd = SdlCache.GetProduct(mProduct.SmallUnitsProductID);
                List<SdhProduct> recipeLinks = SdlDB.DBServer.LoadRecipeProductsContainingProduct(mProduct.SmallUnitsProductID, DateTime.Now);

                // Only an existing smaller unit is de-linked; during loading nothing is asked and
                // false is returned.
                if (smallProd != null && (smallProd.IsSmallProduct))
                {
                    if (mProduct.SmallUnitsProductID > 0)
                    {
                        if (this.mIsInitProd) return false;

                        DialogResult dr = MessageBox.Show("The smaller unit will be de-linked from the master unit and then deactivated.\n\n Continue?",
                            "Semper",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning);

                        // On "No" the previous radio is restored from the product flags and the
                        // buttons stay disabled.
                        if (dr == DialogResult.No)
                        {
                            if (mProduct.CanBeSoldSmallerUnits)
                                CanBeSoldRadioButton.Checked = true;
                            else if (mProduct.OnlySoldSmallerUnits)
                                MustOnlyBeSoldRadioButton.Checked = true;
                            return false;
                        }

                        // A smaller unit not used in any recipe is deactivated, unlinked from this
                        // master and saved; the master's link is cleared only in memory here.
                        if (smallProd != null && recipeLinks.Count <= 0)
                        {
                            smallProd.IsActive = false;
                            smallProd.MasterProductID = -1;
                            SmallestUnitTextBox.Text = "";
                            mProduct.SmallUnitsProductID = -1;
                            SdlDB.DBServer.SaveProduct(ref smallProd);
                        }
                        else
                        {
                            // Builds a message listing each recipe that uses the smaller unit, one
                            // name per line.
                            string error = "Product is active on Recipe/s\n";

                            foreach (SdhProduct rec in recipeLinks)
                            {
                                error += "\n" + rec.Name;
                            }

                            error += "\n\nPlease remove it from Recipe/s first.";

                            MessageBox.Show(this,
                                error,
                                "Product is active on Recipe",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);

                            // The radios are put back to match the stored flags, with mIgnore
                            // raised for the first resulting event.
                            mIgnore = true;

                            if (mProduct.CanBeSoldSmallerUnits)                                                                                                     //VALIDATE 
                                CanBeSoldRadioButton.Checked = true;
                            else if (mProduct.NeverSoldSmallerUnits)
                                NeverSoldRadioButton.Checked = true;
                            else if (mProduct.OnlySoldSmallerUnits)
                                MustOnlyBeSoldRadioButton.Checked = true;
                            else
                            {
                                CanBeSoldRadioButton.Checked = MustOnlyBeSoldRadioButton.Checked = ChangeSmallestUnitButton.Enabled =
                                    NeverSoldRadioButton.Checked = false;
                            }

                            return false;
                        }
                    }
                }
            }

            // No radio applied (or the group is disabled), so the buttons are disabled.
            mIgnore = false;
            return false;
        }

        /// <summary>
        /// Fills the unit list with Units, Volume and Weight in enum order. The selected index is
        /// used as the MeasurementTypeID both ways, so item positions must stay in that order.
        /// </summary>
        private void loadUnitsOfMeasure()
        {
            SdlCache.ComboStruct comboStruct = new SdlCache.ComboStruct();

            UnitsOfMeasureComboBox.BeginUpdate();
            UnitsOfMeasureComboBox.Items.Clear();

            comboStruct.mDesc = "Units";
            comboStruct.mID = (int)SdlBase.SemperWCF.Enums.MeasurementTypes.e_None;
            this.UnitsOfMeasureComboBox.Items.Add(comboStruct);

            comboStruct.mDesc = "Volume";
            comboStruct.mID = (int)SdlBase.SemperWCF.Enums.MeasurementTypes.e_Volume;
            UnitsOfMeasureComboBox.Items.Add(comboStruct);

            comboStruct.mDesc = "Weight";
            comboStruct.mID = (int)SdlBase.SemperWCF.Enums.MeasurementTypes.e_Weight;
            UnitsOfMeasureComboBox.Items.Add(comboStruct);


            UnitsOfMeasureComboBox.EndUpdate();

            // A MeasurementTypeID of 0 or less selects the "Units" entry; a counted product then
            // cannot use smaller units, so the never-sold radio is ticked.
            UnitsOfMeasureComboBox.SelectedIndex = mProduct.MeasurementTypeID > 0 ? mProduct.MeasurementTypeID : (int)SdlBase.SemperWCF.Enums.MeasurementTypes.e_None;
            if ((int)UnitsOfMeasureComboBox.SelectedIndex == (int)SdlBase.SemperWCF.Enums.MeasurementTypes.e_None
                && !NeverSoldRadioButton.Checked) NeverSoldRadioButton.Checked = true;
        }

        /// <summary>
        /// Restores the product from its clone when it was opened by ID; otherwise does nothing.
        /// </summary>
        public void Close()
        {
            if (mClonedProduct != null)
            {
                SdlDB.DBServer.ResetProduct(mClonedProduct);
            }
        }

        /// <summary>
        /// Opens the icon picker on the current icon and applies whatever index it returns to both
        /// the button and the product.
        /// </summary>
        private void Iconbutton_Click(object sender, EventArgs e)
        {
            SolberexTreeViewIconsForm DispForm = new SolberexTreeViewIconsForm(
                Iconbutton.ImageIndex);

            DispForm.ShowDialog();

            Iconbutton.ImageIndex = DispForm.SelectedIconIndex;
            mProduct.ImageIndex = DispForm.SelectedIconIndex;
        }

        /// <summary>
        /// Runs the save checks in a fixed order and stops at the first failure, showing a message
        /// and focusing the field: name, description, GP%, category, re-order level, size for
        /// weight or volume, optional smaller unit, name characters, numeric re-order level,
        /// mini-bar storage, numeric GP%, name clash with a sub category, then duplicate barcode.
        /// </summary>
        private bool inputOK(bool pCheckSmallProduct)
        {
            bool t = false;

            if ((NameTextBox.Text.Length) <= 0)
            {
                MessageBox.Show(this,
                    SdlResources.getValue("strNameSpec"),
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                NameTextBox.Focus();
                NameTextBox.SelectAll();
                return false;
            }

            if (DescTextBox.Text.Length == 0)                                                           
            {
                MessageBox.Show(this,
                    SdlResources.getValue("strErrDescSpecify"),
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                DescTextBox.Focus();
                DescTextBox.SelectAll();

                return false;
            }

            if (ProfitMarginTextBox.Text.Length == 0)
            {
                MessageBox.Show(this,
                    "Please enter the product's profit margin !",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                ProfitMarginTextBox.Focus();
                ProfitMarginTextBox.SelectAll();
                return false;
            }

            if (TypeTextBox.Text.Length == 0)                                                            //VALIDATE IF CATEGORY IS SELECTED
            {
                MessageBox.Show(this,
                    "Please select the product's category !",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                ChangeButton.Focus();

                return false;
            }

            if (ReOrderLevelTextBox.Text.Length == 0)                                                 //VALIDATE IF RE-ORDER LEVEL IS SPECIFIED
            {
                MessageBox.Show(this,
                    "Please enter the re-order level for the product !",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                ReOrderLevelTextBox.Focus();
                ReOrderLevelTextBox.SelectAll();
                return false;
            }

            if (SizeComboBox.SelectedIndex < 0)                                                                 //VALIDATE IF PRODUCT CATEGORY REQUIRES SPECIFIED SIZE 
            {
                // A missing size blocks saving only for weight and volume products; counted
                // products have no size list.
                if (mProduct.MeasurementTypeID == (int)SdlBase.SemperWCF.Enums.MeasurementTypes.e_Weight
                    || mProduct.MeasurementTypeID == (int)SdlBase.SemperWCF.Enums.MeasurementTypes.e_Volume)
                {
                    MessageBox.Show(this,
                       "Please select the size of the product !",
                       "Semper",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Error);
                    SizeComboBox.DroppedDown = true;
                    return false;
                }
            }

            // When asked, an active product set to sell in smaller units must have a smaller unit
            // chosen.
            if (pCheckSmallProduct)
            {
                if ((MustOnlyBeSoldRadioButton.Checked || CanBeSoldRadioButton.Checked) &&                      //VALIDATE SMALLEST UNIT 
                     SmallestUnitTextBox.Text.Length <= 0 && IsActiveCheckBox.Checked)
                {
                    MessageBox.Show(this,
                        "Please select the smallest unit or change the smallest unit options !",
                        "Semper",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    ChangeSmallestUnitButton.Focus();
                    return false;
                }
            }

            // The validator writes its verdict into t through the ref argument.
            SulValidate.mSulValidate.IsName((Control)NameTextBox, ref t);
            if (!t)
            {
                MessageBox.Show(this,
                    SdlResources.getValue("strInvCharName"),
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                NameTextBox.Focus();
                NameTextBox.SelectAll();
                return false;
            }

            SulValidate.mSulValidate.IsInteger((Control)ReOrderLevelTextBox, ref t);
            if (!t)
            {
                MessageBox.Show(this,
                    "Re-Order level must be a number !",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                ReOrderLevelTextBox.Focus();
                ReOrderLevelTextBox.SelectAll();
                return false;
            }

            // A mini-bar category needs a storage area; the picker is opened, but false is still
            // returned so the user saves again.
            if (mProduct.MiniBarCategoryID > 0 && mProduct.MiniBarStorageAreaID < 1)
            {
                MessageBox.Show(this,
                    "Please select a mini bar storage area for the mini bar category !",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                selectMiniBarStorageArea();

                return false;
            }

            try
            {
                // Parsed only to test that GP% is a number; the value is not used.
                double ProfitMargin = Convert.ToDouble(ProfitMarginTextBox.Text);
            }
            catch
            {
                MessageBox.Show(this,
                    "Profit margin must be a number !",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                ProfitMarginTextBox.Focus();
                ProfitMarginTextBox.SelectAll();
                return false;
            }

            // The trimmed name must not equal the name of any sub category, compared exactly as
            // stored.
            foreach (SubCategory subCat in SdlCache.SubCategories)
            {
                if (subCat.Name == NameTextBox.Text.Trim())
                {
                    MessageBox.Show(this,
                        "Name is already in use for a Sub Category !\nPlease change the name !",
                        "Semper",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    NameTextBox.Focus();
                    NameTextBox.SelectAll();
                    return false;
                }
            }

            //Check if barcode is not empty
            if (textBoxBarCode.Text.Trim().Length > 0)
            {
                //check if cache is not null
                if (SdlCache.Products != null)
                {
                    // Barcodes are compared trimmed and case-insensitive against every other
                    // cached product, skipping this product itself.
                    foreach (SdhProduct product in SdlCache.Products)
                    {
                        if (product.ProductID != this.mProduct.ProductID)
                        {
                            if (string.Compare(product.BarCode.ToUpper().Trim(), textBoxBarCode.Text.ToUpper().Trim(), true) == 0)
                            {
                                MessageBox.Show(this,
                                             "Barcode is already in use !\nPlease change the barcode !",
                                             "Semper",
                                             MessageBoxButtons.OK,
                                             MessageBoxIcon.Error);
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
                
        /// <summary>
        /// Same smaller-unit check as inputOK, but only for active saved products, with a reminder
        /// to save afterwards.
        /// </summary>
        public bool DoSmallProductCheck()
        {
            if ((MustOnlyBeSoldRadioButton.Checked || CanBeSoldRadioButton.Checked) &&                      //VALIDATE SMALLEST UNIT 
                     SmallestUnitTextBox.Text.Length <= 0 && (IsActiveCheckBox.Checked && this.mProduct.ProductID > 0))
            {
                MessageBox.Show(this,
                    "Please select the smallest unit or change the smallest unit options !\nPlease save after changes have been made.",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                ChangeSmallestUnitButton.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs only when the box is unticked. A stock item needs zero stock on hand; an
        /// accommodation room under CRS sync needs an internet connection and must not be online.
        /// Then recipe links of the smaller unit and of the product decide whether
        /// MayDeactivateProduct is consulted. Every refusal re-ticks the box under
        /// mIgnoreDeleteCheckChanged.
        /// </summary>
        private void IsActiveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (mIgnoreDeleteCheckChanged) return;

            if (!IsActiveCheckBox.Checked)
            {
                if (mProduct.IsStockItem)
                {
                    decimal stockOnHand = SdlDB.DBServer.GetProductBalanceInAllStorageAreas(mProduct.ProductID);
                    // Any positive stock across all storage areas blocks deactivation; for example
                    // 0.5 units left still refuses.
                    if (stockOnHand > 0)
                    {
                        mIgnoreDeleteCheckChanged = true;
                        MessageBox.Show(this, "The stock on hand must be 0 to make " + mProduct.Name + " in-active.",
                            "Active Product",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        IsActiveCheckBox.Checked = true;
                        mIgnoreDeleteCheckChanged = false;
                        return;
                    }
                }
                else
                    if (SdlCache.GetProductType(mProduct.ProductTypeID).ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Accommodation)
                    {
                        // Only rooms synced to the CRS need the online checks.
                        if (SdlCache.Interfaces.CRSSync)
                        {

                            if (!SdlDB.IsConnectedToInternet())
                            {
                                mIgnoreDeleteCheckChanged = true;
                                MessageBox.Show(this, SdlResources.getValue("strConnectInt"), SdlResources.getValue("strResult"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                IsActiveCheckBox.Checked = true;
                                mIgnoreDeleteCheckChanged = false;
                                return;
                            }

                            if (SdlDB.PMS2WEB.IsRoomOnline(SdlCache.ActiveVenueID, mProduct.ProductID))
                            {
                                mIgnoreDeleteCheckChanged = true;
                                MessageBox.Show(this, "Remove room from online first before making it in-active.", "Active Product",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                IsActiveCheckBox.Checked = true;
                                mIgnoreDeleteCheckChanged = false;
                                return;
                            }
                        }
                    }

                // Both lookups run even when no smaller unit is linked; the smaller unit's links
                // are checked first.
                List<SdhProduct> smallLinks = SdlDB.DBServer.LoadRecipeProductsContainingProduct(mProduct.SmallUnitsProductID, DateTime.Now);
                List<SdhProduct> recipeLinks = SdlDB.DBServer.LoadRecipeProductsContainingProduct(mProduct.ProductID, DateTime.Now);
                int smallProdID = mProduct.SmallUnitsProductID;

                if (smallLinks != null && smallLinks.Count > 0)
                {
                    // If the product may not be deactivated, the box and the product flag are set
                    // active again; the recipe list is shown only for e_Other products with a
                    // smaller unit.
                    if (!SdlDB.DBServer.MayDeactivateProduct(ref mProduct))
                    {
                        this.mIgnoreDeleteCheckChanged = true;
                        IsActiveCheckBox.Checked = mProduct.IsActive = true;
                        if (SdlCache.GetProductType(mProduct.ProductTypeID).ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Other)
                        {
                            if (smallProdID > 0)
                            {
                                string error = "Product is active on a Recipe/s, Please remove it from the Recipe before making it inactive.";

                                if (smallLinks != null)
                                {
                                    error = "Product is active on Recipe/s\n";

                                    foreach (SdhProduct rec in smallLinks)
                                    {
                                        error += "\n" + rec.Name;
                                    }

                                    error += "\n\nPlease remove it from Recipe/s before making it inactive.";

                                    MessageBox.Show(this, error,
                                        "Can not Deactivate Product",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                    }

                    // Accommodation products get this notice in this branch whatever
                    // MayDeactivateProduct returned.
                    if (SdlCache.GetProductType(mProduct.ProductTypeID).ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Accommodation)
                        MessageBox.Show(this, SdlResources.getValue("strNotDeac"),
                           string.Format(SdlResources.getValue("strHProd"), mProduct.Name, mProduct.Description),
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Asterisk);

                    // After this branch the active box is disabled and the guard lowered.
                    IsActiveCheckBox.Enabled = mIgnoreDeleteCheckChanged = false;
                }
                else if (recipeLinks != null && recipeLinks.Count > 0)
                {
                    // Same rule for recipes that use the product itself, listing each of those
                    // recipes.
                    if (!SdlDB.DBServer.MayDeactivateProduct(ref mProduct))
                    {
                        this.mIgnoreDeleteCheckChanged = true;
                        IsActiveCheckBox.Checked = mProduct.IsActive = true;
                        string error = "Product is active on a Recipe/s, Please remove it from the Recipe before making it inactive.";

                        error = "Product is active on Recipe/s\n";

                        foreach (SdhProduct rec in recipeLinks)
                        {
                            error += "\n" + rec.Name;
                        }

                        error += "\n\nPlease remove it from Recipe/s before making it inactive.";

                        MessageBox.Show(this, error,
                            "Can not Deactivate Product",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }

                    if (SdlCache.GetProductType(mProduct.ProductTypeID).ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Accommodation)
                        MessageBox.Show(this, SdlResources.getValue("strNotDeac"),
                           string.Format(SdlResources.getValue("strHProd"), mProduct.Name, mProduct.Description),
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Asterisk);

                    IsActiveCheckBox.Enabled = mIgnoreDeleteCheckChanged = false;
                }
                else
                {
                    // With no recipe links only the confirmation is shown; the guard is left
                    // raised, so further changes to the box run none of these checks.
                    MessageBox.Show(this, "Product Deactivated succesfully ! ", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    IsActiveCheckBox.Checked = false;
                    mIgnoreDeleteCheckChanged = true;
                }
            }
        }

        /// <summary>
        /// Lets the user pick a new main category. For an accommodation product, the presence of
        /// any row in SdIntRates with IntRateID above 0 triggers a confirmation first. The picker
        /// lists categories of the product's current kind; a choice resets the sub category to -1
        /// and reloads that list.
        /// </summary>
        private void ChangeButton_Click(object sender, EventArgs e)
        {
            bool bProceed = true;

            if (mProduct.ProductTypeID > 0 &&
            SdlCache.GetProductType(mProduct.ProductTypeID).ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Accommodation)
            {
                if (SdlDB.DBServer.CountRows("SdIntRates", "WHERE IntRateID>0") > 0)
                {
                    DialogResult result = MessageBox.Show(this,
                        SdlResources.getValue("strErrProdChange") + "\n\n" + SdlResources.getValue("strContinue"),
                        SdlResources.getValue("strChangeProdType"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                    {
                        bProceed = true;
                    }
                    else
                    {
                        bProceed = false;
                    }
                }
            }

            if (bProceed)
            {
                SulAddToGrid.showType applySelGrid = SulAddToGrid.showType.Other;

                SdhProductType theProdType = SdlCache.GetProductType(mProduct.ProductTypeID);
                // An unknown category falls back to the Other list.
                if (theProdType == null) applySelGrid = SulAddToGrid.showType.Other;
                else if (theProdType.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Accommodation) applySelGrid = SulAddToGrid.showType.Accommodation;
                else if (theProdType.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Conference) applySelGrid = SulAddToGrid.showType.Conference;
                else if (theProdType.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Other) applySelGrid = SulAddToGrid.showType.Other;

                SulAddToGrid DispForm = new SulAddToGrid(false, applySelGrid, -1);

                DispForm.ShowDialog();

                // A cancelled picker (ID 0 or less) leaves the category unchanged.
                if (DispForm.SelectedID > 0)
                {
                    mProduct.ProductTypeID = DispForm.SelectedID;
                    mProduct.SubCategoryID = -1;
                    if (mProduct.ProductTypeID > 0)
                    {
                        TypeTextBox.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.ProductTypeID);
                        loadMainSubCategories();
                    }
                }
            }
        }

        /// <summary>
        /// Skipped while code is changing stock settings. For a stock-linked product the user must
        /// first agree to clear its stock history; on refusal the box is put back to the product's
        /// value without re-running this handler.
        /// </summary>
        private void StockItemCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!mAllowMeasurementChange) return;

            if (mIsStockLinked)
            {
                if (!mayChangeStockProduct())
                {
                    mAllowMeasurementChange = false;
                    StockItemCheckBox.Checked = mProduct.IsStockItem;
                    mAllowMeasurementChange = true;
                    return;
                }
            }

            // A stock item cannot be a recipe, needs a re-order level (empty becomes "0"), and can
            // be issued unless it is only sold in smaller units.
            if (StockItemCheckBox.Checked)
            {          
                ReOrderLevelTextBox.Text = ReOrderLevelTextBox.Text == "" ? "0" : ReOrderLevelTextBox.Text;
                RecipeCheckBox.Enabled = RecipeCheckBox.Checked = false;
                NeverIssuedCheckBox.Enabled = !MustOnlyBeSoldRadioButton.Checked;
            }
            else
                RecipeCheckBox.Enabled = true;
        }

        /// <summary>
        /// Ignored for users without the manage-products permission. Ticking makes the product a
        /// non-stock, non-purchasable recipe sold by unit; unticking a saved recipe is refused
        /// while products are linked to it.
        /// </summary>
        private void RecipeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!SdlDB.DBServer.MayExecuteApp((int)SulDefines.MayExecuteConstants.rtManageProducts))
                return;

            if (RecipeCheckBox.Checked)
            {
                // A recipe cannot be stocked or purchased, is marked sold and not issued, and gets
                // a fresh, unticked permit-within-recipe option.
                StockItemCheckBox.Checked = StockItemCheckBox.Enabled = checkBoxCanBePurchased.Enabled = checkBoxCanBePurchased.Checked = NeverIssuedCheckBox.Checked = StockItemGroupBox.Enabled = false;
                NeverIssuedCheckBox.Enabled = NeverSoldCheckBox.Checked = true;
                checkBoxPermitWithinRecipe.Checked = false;
                checkBoxPermitWithinRecipe.Visible = checkBoxPermitWithinRecipe.Enabled = true;
                try
                {
                    // Switches the unit list to its "none" entry; any exception from the selection
                    // change is swallowed.
                    UnitsOfMeasureComboBox.SelectedIndex = (int)SulDefines.MeasurementTypes.mmNone;
                }
                catch{ }
            }
            else
            {
                if ((mProduct != null) && (mProduct.ProductID > 0) &&
                    mProduct.IsRecipe && !RecipeCheckBox.Checked)
                {
                    // Only products linked now count; the box is then reset to the stored recipe
                    // flag.
                    List<int> recipeProducts = SdlDB.DBServer.GetRecipeProducts(mProduct.ProductID, DateTime.Now);
                    if (recipeProducts.Count > 0)
                    {
                        DialogResult message = MessageBox.Show("There are products linked to this recipe." +
                            "\nPlease remove these products first from the Manage Recipe function before continuing.",
                            "Semper",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        RecipeCheckBox.Checked = mProduct.IsRecipe;
                        return;
                    }
                }
                // Restores the stock and purchase options and marks the product not sold;
                // permit-within-recipe is hidden again.
                checkBoxCanBePurchased.Enabled = StockItemCheckBox.Enabled = true;
                StockItemGroupBox.Enabled = true;
                NeverSoldCheckBox.Checked = false;
                NeverSoldCheckBox.Enabled = true;
                NeverIssuedCheckBox.Enabled = true;

                checkBoxPermitWithinRecipe.Visible = checkBoxPermitWithinRecipe.Enabled = false;
            }
        }

        /// <summary>
        /// Checking one radio also unchecks another, so two events fire; when mIgnore is set, this
        /// event only clears it, so exactly one following event is swallowed. Otherwise the
        /// smaller-unit rules are applied and both buttons follow the result.
        /// </summary>
        private void CanOnlyBeSoldRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (mIgnore)
            {
                mIgnore = false;
            }
            else
                RemoveSmallUnitButton.Enabled = ChangeSmallestUnitButton.Enabled = enableSmallestUnit();
        }

        /// <summary>
        /// Same one-shot mIgnore handling as the can-be-sold radio.
        /// </summary>
        private void NeverSoldRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (mIgnore)
            {
                mIgnore = false;
            }
            else
                RemoveSmallUnitButton.Enabled = ChangeSmallestUnitButton.Enabled = enableSmallestUnit();
        }

        /// <summary>
        /// Same one-shot handling; when this radio is the one now checked, the price, excl price
        /// and GP amount boxes are also disabled.
        /// </summary>
        private void MustOnlyBeSoldRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (mIgnore)
            {
                mIgnore = false;
            }
            else
            {
                RemoveSmallUnitButton.Enabled = ChangeSmallestUnitButton.Enabled = enableSmallestUnit();
                    if (MustOnlyBeSoldRadioButton.Checked)
                        textBoxPrice.Enabled = textBoxPriceExcl.Enabled = ProfitMarginAmount.Enabled = false;
            }
        }

        /// <summary>
        /// The product is saved first so it has an ID to link to; the dialog gets the current
        /// smaller unit, this product's ID and the cost, and whatever smaller-unit ID it returns is
        /// stored on the product.
        /// </summary>
        private void ChangeSmallestUnitButton_Click(object sender, EventArgs e)
        {
            if (Save(false))
            {
                SmallUnitProducts smallUnitsProdLink = new SmallUnitProducts(
                    mProduct.SmallUnitsProductID,
                    mProduct.ProductID,
                    mLastCostPrice);

                smallUnitsProdLink.ShowDialog(this);

                mRefreshProductsList = true;
                mProduct.SmallUnitsProductID = smallUnitsProdLink.SmallUnitProductID ;

                if (mProduct.SmallUnitsProductID > 0)
                {
                    SmallestUnitTextBox.Text = SdlCache.GetProductName(mProduct.SmallUnitsProductID);
                    ChangeSmallestUnitButton.Text = "Change";
                }
                else
                {
                    ChangeSmallestUnitButton.Text = "Add New";
                }
            }
        }

        private void RemoveSmallUnitButton_Click(object sender, EventArgs e)
        {
            removeSmallerProduct(false);
        }

        private void removeSmallerProduct(bool pIsActive)
        {
            // Finds the linked smaller unit in the cache; only the first match is processed. It is
            // unlinked, set to pIsActive (false from the button), saved, and the whole product
            // cache is reloaded.
            List<SdhProduct> smallUnitsProds = SdlCache.Products.Where(a => a.ProductID == mProduct.SmallUnitsProductID).ToList();

            foreach(SdhProduct smallUnitsProd in smallUnitsProds)
            {
                smallUnitsProd.MasterProductID = -1;
                smallUnitsProd.IsActive = pIsActive;
                SdhProduct tempProd = smallUnitsProd;
                SdlDB.DBServer.SaveProduct(ref tempProd);
                SdlCache.Products = SdlDB.DBServer.LoadAllProducts();
                break;
            }

            // The master's link is cleared in memory only; with no linked smaller unit (-1) just
            // these lines have an effect.
            mProduct.SmallUnitsProductID = -1;
            SmallestUnitTextBox.Text = "";
            ChangeSmallestUnitButton.Text = "Add New";
        }

        /// <summary>
        /// Returns whether stock attributes may change. New products and products with no row in
        /// any of the four stock tables pass. Otherwise the user must confirm, hold
        /// stock-administration rights and pass the supervisor password, after which the stock
        /// history is deleted and the cost box unlocked. Any refusal calls revertChanges and
        /// returns false.
        /// </summary>
        private bool mayChangeStockProduct()
        {
            if (mProduct.ProductID <= 0)
            {
                mIsStockLinked = false;
                return true;
            }

            // A single row of 1 comes back when the product appears in received, on-hand, issued
            // or stock-take records; no row means no stock history.
            String sqlStr = "SELECT DISTINCT 1 FROM ( SELECT ProductID AS ProductID FROM SdlGoodsReceivedDetail UNION ALL " +
                                " SELECT ProductID FROM SdlGoodsOnHand UNION ALL " +
                                " SELECT ProductID FROM SdlIssuedStock UNION ALL " +
                                " SELECT ProductID FROM SdlStockTake ) StockTables WHERE ProductID = " + mProduct.ProductID.ToString();

            DataTable dataTbl = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sqlStr));
            if (dataTbl.Rows.Count <= 0)
            {
                mIsStockLinked = false;
                return true;
            }
            else
            {
                DialogResult result = MessageBox.Show(this, "Stock has been performed on product " + mProduct.Name + 
                    ".\nTo change the attributes of this product, all stock history for this product will first need to be cleared." +
                    "\n\nContinue?",
                    "Semper",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    if (!SdlCache.ActiveUserMayExecute((int)SulDefines.MayExecuteConstants.rtStockAdministration, this))
                    {
                        revertChanges();
                        return false;
                    }

                    SulSuperPassword password = new SulSuperPassword();
                    password.ShowDialog(this);
                    if (password.passwordAccepted)
                    {
                        SulWaitDiag waitDiag = new SulWaitDiag("Clearing stock...", "Semper");

                        // The activity is logged only when clearing reports success; after an
                        // accepted password the method still returns true.
                        if (clearProductStock())
                            SdlDB.DBServer.AddActivity("User cleared all stock for product " + mProduct.Name,
                                SdlBase.SemperWCF.Enums.ActivityCategory.Stock,
                                    mProduct.ProductID,
                                    SdlCache.ActiveUserID);

                        waitDiag.kill();

                        ToolTipCostPrice.Active = CostPriceTextBox.ReadOnly = false;

                        CostPriceTextBox.BackColor = Color.FromKnownColor(KnownColor.Window);
                        MessageBox.Show(this, "Stock cleared successfully !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        revertChanges();

                        return false;
                    }
                }
                else
                {
                    revertChanges();
                    return false;
                }

                mIsStockLinked = false;
                return true;
            }
        }

        /// <summary>
        /// Applies a new unit of measure to the product, unless the user lacks the permission,
        /// mIgnore is set, the product is used in recipes, or a stock-linked product's history is
        /// not cleared. mIgnore is raised while the selection is reverted so this handler does not
        /// run again.
        /// </summary>
        private void UnitsOfMeasureComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!SdlDB.DBServer.MayExecuteApp((int)SulDefines.MayExecuteConstants.rtManageProducts))
                return;

            if (mIgnore) return;

            if (productLinkedToRecipe())
                return;

            if (mIsStockLinked)
            {
                mIgnore = true;
                if (!mayChangeStockProduct())
                {
                    UnitsOfMeasureComboBox.SelectedIndex = mProduct.MeasurementTypeID;
                    mIgnore = false;
                    return;
                }
                mIgnore = false;
            }

            // The selected position is stored as the MeasurementTypeID.
            mProduct.MeasurementTypeID = UnitsOfMeasureComboBox.SelectedIndex;
            switch ((SdlBase.SemperWCF.Enums.MeasurementTypes)mProduct.MeasurementTypeID)
            {
                case SdlBase.SemperWCF.Enums.MeasurementTypes.e_None:
                    // Counted units cannot have smaller units: the linked smaller unit is removed
                    // through its button, the group is disabled and the never-sold radio ticked.
                    RemoveSmallUnitButton.PerformClick();
                    ChangeSmallestUnitButton.Enabled = RemoveSmallUnitButton.Enabled = this.SmallerUnitGroupBox.Enabled = false;
                    NeverSoldRadioButton.Checked = true;
                    break;
                case SdlBase.SemperWCF.Enums.MeasurementTypes.e_Volume:
                case SdlBase.SemperWCF.Enums.MeasurementTypes.e_Weight:
                    // Weight or volume: the smaller-unit buttons need a radio other than
                    // never-sold, and the group is closed to bulk products.
                    ChangeSmallestUnitButton.Enabled = RemoveSmallUnitButton.Enabled = !NeverSoldRadioButton.Checked;
                    this.SmallerUnitGroupBox.Enabled = !IsBulkProductCheckBox.Checked;
                    break;
            }

            // Bulk needs both a measured unit and purchasing; otherwise bulk is unticked and
            // disabled.
            if ((int)UnitsOfMeasureComboBox.SelectedIndex > (int)SdlBase.SemperWCF.Enums.MeasurementTypes.e_None
                && this.checkBoxCanBePurchased.Checked) IsBulkProductCheckBox.Enabled = true;
            else
                IsBulkProductCheckBox.Checked = IsBulkProductCheckBox.Enabled = false;
            loadMeasurements((SdlBase.SemperWCF.Enums.MeasurementTypes)mProduct.MeasurementTypeID);

            if (mProduct.MeasurementTypeID == (int)SdlBase.SemperWCF.Enums.MeasurementTypes.e_Weight)
            {
                ScalePriceLabel.Text = "Price per kg";
                this.ScalePriceLabel.Location = new System.Drawing.Point(6, 51);
            }
            else
            {
                ScalePriceLabel.Text = "Price";
                this.ScalePriceLabel.Location = new System.Drawing.Point(33, 51);
            }
        }

        /// <summary>
        /// Returns true, and reverts and locks the unit and size lists, when a saved e_Other
        /// product is used in any current recipe; the recipe list is shown except during loading.
        /// Other categories and new products always return false.
        /// </summary>
        private bool productLinkedToRecipe()
        {
            if (mProduct.ProductID <= 0) return false;

            if (SdlCache.GetProductType(mProduct.ProductTypeID).ProductTypeType != SdlBase.SemperWCF.Enums.ProductTypeTypes.e_Other)
                return false;

            List<SdhProduct> recipeLinks = SdlDB.DBServer.LoadRecipeProductsContainingProduct(mProduct.ProductID, DateTime.Now);

            if (recipeLinks == null || recipeLinks.Count <= 0) return false;            

            if (!mIsInitProd)
            {
                string error = "Product is active on Recipe/s\n";

                foreach (SdhProduct rec in recipeLinks)
                {
                    error += "\n" + rec.Name;
                }

                error += "\n\nPlease remove it from Recipe/s first.";

                MessageBox.Show(this,
                    error,
                    "Product is active on Recipe",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            mIgnore = true;
            UnitsOfMeasureComboBox.SelectedIndex = mProduct.MeasurementTypeID;
            loadMeasurements((SdlBase.SemperWCF.Enums.MeasurementTypes)mProduct.MeasurementTypeID);

            SizeComboBox.Enabled = UnitsOfMeasureComboBox.Enabled = false;
            mIgnore = false;

            return true;
        }

        /// <summary>
        /// Deletes all stock history for the product and resets its cost to 0. Each goods-received
        /// line is first removed from its order header: for 10 units at 5.00 with 15% tax, an
        /// invoice of 200.00 becomes 142.50 and a tax total of 30.00 becomes 22.50. A header left
        /// with no other products is deleted instead. Any exception shows its message and returns
        /// false.
        /// </summary>
        private bool clearProductStock()
        {
            try
            {
                String sqlStr = "SELECT OrderNumber,NumUnitsReceived,UnitPrice,TaxPerc FROM SdlGoodsReceivedDetail WHERE ProductID=" + SdlDB.SQLSetIdParm(mProduct.ProductID);
                DataTable dataTbl = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sqlStr));

                foreach (DataRow pRow in dataTbl.Rows)
                {
                    string orderNr = SdlDB.SQLGetString(pRow[0]);
                    decimal quantity = SdlDB.SQLGetDecimal(pRow[1]);
                    decimal unitPrice = SdlDB.SQLGetDecimal(pRow[2]);
                    decimal taxPerc = SdlDB.SQLGetDecimal(pRow[3]);

                    decimal amount = quantity * unitPrice;
                    //calculate total
                    sqlStr = "SELECT InvoiceAmount,InvTaxTotal FROM SdlGoodsReceivedHeader WHERE OrderNumber = " + SdlDB.SQLString(orderNr, false);
                    DataTable dataTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sqlStr));
                    foreach (DataRow Row in dataTable.Rows)
                    {
                        decimal invamt = SdlDB.SQLGetDecimal(Row[0]);
                        decimal invTaxTotal = SdlDB.SQLGetDecimal(Row[1]);
                        // Subtracts the line amount plus its tax from the invoice total, and just
                        // the tax from the tax total.
                        decimal totalamount = invamt - (amount + (amount * (taxPerc / 100)));
                        decimal taxAmount = invTaxTotal - (amount * (taxPerc / 100));

                        String statement = SdlDB.DBServer.CountRows("SdlGoodsReceivedDetail","WHERE ProductID <> " +
                            mProduct.ProductID.ToString() + " AND OrderNumber=" +
                                SdlDB.SQLString(orderNr,false))>0 ? 
                            "UPDATE SdlGoodsReceivedHeader SET InvoiceAmount=" + totalamount.ToString() + 
                            ",InvTaxTotal=" + taxAmount.ToString() + 
                            " WHERE OrderNumber=" + SdlDB.SQLString(orderNr, false) : 
                            "DELETE FROM SdlGoodsReceivedHeader WHERE OrderNumber=" + SdlDB.SQLString(orderNr, false);

                        SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(statement));
                    }
                }

                // Removes only stock-take schedules whose single stock-take row belongs to this
                // product; shared schedules stay.
                String strSql = "DELETE FROM SdlStockSchedule WHERE ScheduleId IN (SELECT ScheduleId FROM SdlStockTake WHERE ProductId = " + mProduct.ProductID.ToString() 
                    + ") AND (SELECT COUNT(*) FROM SdlStockTake WHERE SdlStockTake.ScheduleId = SdlStockSchedule.ScheduleId) = 1";
                SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(strSql));

                strSql = "DELETE FROM ";

                String whereClause = " WHERE ProductID = " + mProduct.ProductID.ToString();

                // These deletes must follow the header updates above, which read the
                // goods-received detail rows.
                SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(strSql + "SdlGoodsReceivedDetail" + whereClause));
                SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(strSql + "SdlGoodsOnHand" + whereClause));
                SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(strSql + "SdlIssuedStock" + whereClause));
                SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(strSql + "SdlStockTake" + whereClause));


                // Cost is zeroed in the database, in the product and in the box, which fires the
                // cost handler.
                String updateSql = "UPDATE SdlProducts SET CostPrice = '0.00' WHERE ProductID = " + mProduct.ProductID.ToString();
                SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(updateSql));
                mProduct.CostPrice = 0m;
                CostPriceTextBox.Text = "0.00";
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error clearing the stock for product " + mProduct.Name +
                    " !\n" + ex.Message, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Locks the stock, recipe, bulk, unit and size controls after a refused change and keeps
        /// the product marked stock-linked, so the next attempt asks again; the sold box stays
        /// editable only for non-bulk products.
        /// </summary>
        private void revertChanges()
        {
            StockItemCheckBox.Enabled = RecipeCheckBox.Enabled = IsBulkProductCheckBox.Enabled =
                UnitsOfMeasureComboBox.Enabled = SizeComboBox.Enabled = mAllowBulk = false;

            NeverSoldCheckBox.Enabled = !mProduct.IsBulkProduct;

            mIsStockLinked = true;
        }


        /// <summary>
        /// Rebuilds the size list for a measurement type with the stock handlers muted. A bulk
        /// product gets only the active "Unspecified" entry, selected. Otherwise every active size
        /// except "Unspecified" is listed, and the one whose amount equals SalesQuantity is
        /// selected; for example a SalesQuantity of 750 selects the volume whose AmountInML is 750.
        /// </summary>
        private void loadMeasurements(SdlBase.SemperWCF.Enums.MeasurementTypes pMeasurementType)
        {
            SizeComboBox.BeginUpdate();
            SizeComboBox.Items.Clear();
            SdlCache.ComboStruct comboStruct = new SdlCache.ComboStruct();

            mAllowMeasurementChange = false;
            switch (pMeasurementType)
            {
                case SdlBase.SemperWCF.Enums.MeasurementTypes.e_Volume:
                    foreach (ProductVolume vol in SdlCache.ProductVolumes)
                    {
                        if (!vol.IsActive)
                            continue;

                        if (IsBulkProductCheckBox.Checked)
                        {
                            if (vol.Name == "Unspecified")
                            {
                                comboStruct.mDesc = vol.Name;
                                comboStruct.mID = vol.VolumeID;
                                SizeComboBox.Items.Add(comboStruct);
                                SizeComboBox.Enabled = false;
                                SizeComboBox.SelectedItem = comboStruct;
                                break;
                            }
                        }
                        else
                        {
                            if (vol.Name == "Unspecified")
                                continue;

                            comboStruct.mDesc = vol.Name;
                            comboStruct.mID = vol.VolumeID;
                            SizeComboBox.Items.Add(comboStruct);
                            // Volumes match SalesQuantity on AmountInML; weights below match on
                            // AmountInMG.
                            if (mProduct.SalesQuantity == (decimal)vol.AmountInML) SizeComboBox.SelectedItem = comboStruct;
                        }
                    }
                    SizeComboBox.Enabled = true;
                    break;
                case SdlBase.SemperWCF.Enums.MeasurementTypes.e_Weight:
                    foreach (ProductWeight wgt in SdlCache.ProductWeights)
                    {
                        if (!wgt.IsActive)
                            continue;

                        if (IsBulkProductCheckBox.Checked)
                        {
                            if (wgt.Name == "Unspecified")
                            {
                                comboStruct.mDesc = wgt.Name;
                                comboStruct.mID = wgt.WeightID;
                                SizeComboBox.Items.Add(comboStruct);
                                SizeComboBox.Enabled = false;
                                SizeComboBox.SelectedItem = comboStruct;
                                break;
                            }
                        }
                        else
                        {
                            if (wgt.Name == "Unspecified")
                                continue;

                            comboStruct.mDesc = wgt.Name;
                            comboStruct.mID = wgt.WeightID;
                            SizeComboBox.Items.Add(comboStruct);
                            if (mProduct.SalesQuantity == (decimal)wgt.AmountInMG) SizeComboBox.SelectedItem = comboStruct;
                        }
                    }
                    SizeComboBox.Enabled = true;
                    break;
                default:
                   // Any other type has no sizes and no smaller units, so those controls are
                   // disabled and the never-sold radio ticked.
                   SizeComboBox.Enabled = this.ChangeSmallestUnitButton.Enabled = this.RemoveSmallUnitButton.Enabled = this.SmallerUnitGroupBox.Enabled = false;
                    NeverSoldRadioButton.Checked = true;
                    break;
            }
            SizeComboBox.DisplayMember = "Name";
            SizeComboBox.EndUpdate();

            mAllowMeasurementChange = true;
        }

        /// <summary>
        /// Returns true, after showing an error naming the category, when the ID is already the
        /// product's main category or one of categories 2 to 5; for example choosing the main
        /// category again for slot 3 is refused.
        /// </summary>
        private bool alreadySelected(int pCategoryID)
        {
            bool selected = pCategoryID == this.mProduct.ProductTypeID ||
                pCategoryID == this.mProduct.CategoryID2 ||
                pCategoryID == this.mProduct.CategoryID3 ||
                pCategoryID == this.mProduct.CategoryID4 ||
                pCategoryID == this.mProduct.CategoryID5;

            if(selected)
                MessageBox.Show(this,
                    "\"" + SdlCache.GetProductTypeNameFromProductTypeID(pCategoryID) + "\" has already been selected as a Category !\nPlease select another Category !",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

            return selected;
        }

        /// <summary>
        /// Picks extra category 2 from the Other list. Closing the picker without a choice, or
        /// choosing a category already used, clears this slot and its sub category.
        /// </summary>
        private void Category2ChangeButton_Click(object sender, EventArgs e)
        {
            SulAddToGrid DispForm = new SulAddToGrid(false, SulAddToGrid.showType.Other, -1);

            DispForm.ShowDialog();

            if (DispForm.SelectedID > 0 && !alreadySelected(DispForm.SelectedID))
            {
                mProduct.CategoryID2 = DispForm.SelectedID;
                mProduct.SubCategoryID2 = -1;
                if (mProduct.CategoryID2 > 0)
                {
                    Category2TextBox.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.CategoryID2);
                    loadSubCategories2();
                }
            }
            else
            {
                Category2TextBox.Text = "";
                mProduct.CategoryID2 = mProduct.SubCategoryID2 = -1;
            }
        }

        /// <summary>
        /// Same as category 2, for slot 3.
        /// </summary>
        private void Category3ChangeButton_Click(object sender, EventArgs e)
        {
            SulAddToGrid DispForm = new SulAddToGrid(false, SulAddToGrid.showType.Other, -1);

            DispForm.ShowDialog();

            if (DispForm.SelectedID > 0 && !alreadySelected(DispForm.SelectedID))
            {
                mProduct.CategoryID3 = DispForm.SelectedID;
                mProduct.SubCategoryID3 = -1;
                if (mProduct.CategoryID3 > 0)
                {
                    Category3TextBox.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.CategoryID3);
                    loadSubCategories3();
                }
            }
            else
            {
                Category3TextBox.Text = "";
                mProduct.CategoryID3 = mProduct.SubCategoryID3 = -1;
            }
        }

        /// <summary>
        /// Same as category 2, for slot 4.
        /// </summary>
        private void Category4ChangeButton_Click(object sender, EventArgs e)
        {
            SulAddToGrid DispForm = new SulAddToGrid(false, SulAddToGrid.showType.Other, -1);

            DispForm.ShowDialog();

            if (DispForm.SelectedID > 0 && !alreadySelected(DispForm.SelectedID))
            {
                mProduct.CategoryID4 = DispForm.SelectedID;
                mProduct.SubCategoryID4 = -1;
                if (mProduct.CategoryID4 > 0)
                {
                    Category4TextBox.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.CategoryID4);
                    loadSubCategories4();
                }
            }
            else
            {
                Category4TextBox.Text = "";
                mProduct.CategoryID4 = mProduct.SubCategoryID4 = -1;
            }
        }

        /// <summary>
        /// Same as category 2, for slot 5.
        /// </summary>
        private void Category5ChangeButton_Click(object sender, EventArgs e)
        {
            SulAddToGrid DispForm = new SulAddToGrid(false, SulAddToGrid.showType.Other, -1);

            DispForm.ShowDialog();

            if (DispForm.SelectedID > 0 && !alreadySelected(DispForm.SelectedID))
            {
                mProduct.CategoryID5 = DispForm.SelectedID;
                mProduct.SubCategoryID5 = -1;
                if (mProduct.CategoryID5 > 0)
                {
                    Category5TextBox.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.CategoryID5);
                    loadSubCategories5();
                }
            }
            else
            {
                Category5TextBox.Text = "";
                mProduct.CategoryID5 = mProduct.SubCategoryID5 = -1;
            }
        }        

        /// <summary>
        /// A cancelled picker leaves the storage area unchanged.
        /// </summary>
        private void selectMiniBarStorageArea()
        {
            SulAddToGrid DispForm = new SulAddToGrid(SulAddToGrid.showType.StorageAreas);

            DispForm.ShowDialog(this);

            if (DispForm.SelectedID > 0)
            {
                mProduct.MiniBarStorageAreaID = DispForm.SelectedID;
            }
        }

        /// <summary>
        /// Sets the product price after checks. With pCalculatePrice the price is the last
        /// goods-received price plus the cached margin: 20.00 at 50% gives 30.00. Otherwise the
        /// typed price is used. The rate is updated only when the user agrees or the master button
        /// was used; mProduct.Price is set before that choice.
        /// </summary>
        private void updatePrice(bool pCalculatePrice, bool pMasterButtonClicked)
        {
            if (mProduct.ProductID < 0)
            {
                MessageBox.Show(this,
                    "Product must be saved before the price can be calculated !",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            // The typed price is needed only for the master-rate path; GP% must be present and
            // above 0 only for the calculated path.
            if (textBoxPrice.Text.Length <= 0 & pMasterButtonClicked)
            {
                MessageBox.Show(this,
                    "No price specified !\nCannot update price !",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            if (ProfitMarginTextBox.Text.Length <= 0 && !pMasterButtonClicked)
            {
                MessageBox.Show(this,
                    "No profit margin specified !\nCannot update price !",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            if (Convert.ToDecimal(ProfitMarginTextBox.Text) <= 0 && !pMasterButtonClicked)
            {
                MessageBox.Show(this,
                    "No profit margin specified !\nCannot update price !",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            // GP% above 99.99 is refused on both paths.
            if (Convert.ToDecimal(ProfitMarginTextBox.Text) > 99.99M)
            {
                MessageBox.Show(this,
                    "GP% cannot be more than 99.99!\nCannot update price !",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            decimal updatePrice = SdlDB.DBServer.GetProductLastPrice(mProduct.ProductID);

            // The calculated path needs a goods-received price to start from.
            if (updatePrice <= 0 && !pMasterButtonClicked)
            {
                MessageBox.Show(this,
                    "No goods received found for this product !\nCannot update price !",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            bool proceed;

            if (!pMasterButtonClicked)
                proceed = MessageBox.Show(this,
                    "Would you like to update the price list ?",
                    "Semper",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Information) == DialogResult.Yes;
            else
                proceed = true;


            decimal prodLastPrice = 0;

            if (pCalculatePrice)
            {
                // Uses the last price only when the product is active in the cache; otherwise the
                // calculated price is 0.
                foreach (SdhProduct prod in SdlCache.Products)
                {
                    if (!prod.IsActive)
                        continue;

                    if (prod.ProductID == mProduct.ProductID)
                    {
                        prodLastPrice = SdlDB.DBServer.GetProductLastPrice(mProduct.ProductID);
                        break;
                    }
                }

                mProduct.Price = prodLastPrice + (prodLastPrice * (SdlCache.GetProductProfitMargin(mProduct.ProductID) / 100));
            }
            else
            {
                try
                { mProduct.Price = Convert.ToDecimal(textBoxPrice.Text); }
                catch
                {
                    MessageBox.Show(this, "Price must be a number !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            if (proceed)
            {
                if (pCalculatePrice) textBoxPrice.Text = mProduct.Price.ToString("0.00");
                doRates(false);
                MessageBox.Show(this,
                    "Price has been set for the next 12 months.",
                    "Semper",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Calculated path: price from last cost and margin, after a confirmation.
        /// </summary>
        private void buttonUpdatePrice_Click(object sender, EventArgs e)
        {
            updatePrice(true, false);
        }

        /// <summary>
        /// Master-rate path: a new product is saved first, the product is added to the active
        /// default rate when the database shows it missing, and then the typed price is written for
        /// twelve months.
        /// </summary>
        private void buttonUpdateRate_Click(object sender, EventArgs e)
        {
            this.mUpdatePriceButtonClicked = true;            

            //New product
            if(mProduct.ProductID <= 0)
                Save(false);

            if (!IsProductLinkedToRate())
            {
                SdhRateName rateName = SdlDB.DBServer.LoadRateName();

                // Takes the cached default rate when present; otherwise the blank rate from
                // LoadRateName, whose ID of 0 or less leads to the error below.
                foreach (SdhRateName rName in SdlCache.RateNames.Where(r => r.RateNameID == SdlCache.ActiveVenueDefaultRateNameID))
                {
                    rateName = rName;
                    break;
                }

                if (rateName.RateNameID > 0)
                {
                    rateName.ProductIDs.Add(mProduct.ProductID);
                    SdlDB.DBServer.SaveRateName(ref rateName);
                }
                else
                {
                    MessageBox.Show(this,
                        mProduct.Name + " must be linked to the default rate\nbefore updating the master rate !",
                        "Semper",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
            }

            updatePrice(false, true);
        }

        /// <summary>
        /// Reads the stored ProductIDs text of the active default rate and splits it on runs of
        /// non-digits, so "12,345,7" yields 12, 345 and 7; matching whole numbers keeps ID 34 from
        /// matching inside 345.
        /// </summary>
        private bool IsProductLinkedToRate()
        {
            string sqlString = "SELECT ProductIDs FROM SdlRateNames WHERE RateNameID=" + SdlCache.ActiveVenueDefaultRateNameID.ToString() +
                               " AND IsActive=" + SdlDB.SQLBoolean(true);
            DataTable rateProdDT = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sqlString));

            foreach (DataRow row in rateProdDT.Rows)
            {
                if (Regex.Split(SdlDB.SQLGetString(row[0]), @"\D+").Contains(mProduct.ProductID.ToString()))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Ignored for users without the manage-products permission. Ticking enables bulk (as far
        /// as mAllowBulk allows) only for a measured unit; otherwise, and when unticked, bulk is
        /// unticked and disabled.
        /// </summary>
        private void checkBoxCanBePurchased_CheckedChanged(object sender, EventArgs e)
        {
            if (!SdlDB.DBServer.MayExecuteApp((int)SulDefines.MayExecuteConstants.rtManageProducts))
                return;

            if (checkBoxCanBePurchased.Checked)
            {
                if ((int)UnitsOfMeasureComboBox.SelectedIndex > (int)SdlBase.SemperWCF.Enums.MeasurementTypes.e_None)
                    IsBulkProductCheckBox.Enabled = mAllowBulk;
                else
                {
                    mAllowMeasurementChange = IsBulkProductCheckBox.Enabled = IsBulkProductCheckBox.Checked = false;
                    mAllowMeasurementChange = true;
                }
            }
            else
            {
                mAllowMeasurementChange = IsBulkProductCheckBox.Enabled = IsBulkProductCheckBox.Checked = false;
                mAllowMeasurementChange = true;
            }
        }

        /// <summary>
        /// Ignored for users without the manage-products permission. The issued box is disabled on
        /// any tick before the other guards. A stock-linked product must pass
        /// mayChangeStockProduct, else the box returns to the product's value. Ticking makes the
        /// product unsold, issued and scale-capable; unticking restores sold and issued unless only
        /// sold in smaller units.
        /// </summary>
        private void IsBulkProductCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!SdlDB.DBServer.MayExecuteApp((int)SulDefines.MayExecuteConstants.rtManageProducts))
                return;

            if (IsBulkProductCheckBox.Checked) NeverIssuedCheckBox.Enabled = false;

            if (!mAllowMeasurementChange) return;

            if (mIsStockLinked)
            {
                if (!mayChangeStockProduct())
                {
                    mAllowMeasurementChange = false;
                    IsBulkProductCheckBox.Checked = mProduct.IsBulkProduct;
                    mAllowMeasurementChange = true;
                    return;
                }
            }

            if (IsBulkProductCheckBox.Checked)
            {
                loadMeasurements((SdlBase.SemperWCF.Enums.MeasurementTypes)mProduct.MeasurementTypeID);

                NeverSoldCheckBox.Checked = NeverSoldCheckBox.Enabled = false;
                checkBoxSoldViaScale.Enabled = true;
                NeverIssuedCheckBox.Checked = true;

                // With smaller units never sold, the buttons are disabled and the price section
                // follows the unticked sold box.
                if (NeverSoldRadioButton.Checked)
                {
                    RemoveSmallUnitButton.Enabled = ChangeSmallestUnitButton.Enabled = false;
                    disableSalesSection();
                }
                else
                {
                    RemoveSmallUnitButton.Enabled = ChangeSmallestUnitButton.Enabled = true;
                }
            }
            else
            {
                NeverIssuedCheckBox.Checked = NeverIssuedCheckBox.Enabled = NeverSoldCheckBox.Enabled =
                    NeverSoldCheckBox.Checked = !MustOnlyBeSoldRadioButton.Checked;

                checkBoxSoldViaScale.Checked = checkBoxSoldViaScale.Enabled = false;

                RemoveSmallUnitButton.Enabled = ChangeSmallestUnitButton.Enabled = !NeverSoldRadioButton.Checked;
            }

            // Reloaded after the change so the size list matches the bulk state.
            loadMeasurements((SdlBase.SemperWCF.Enums.MeasurementTypes)mProduct.MeasurementTypeID);
        }

        /// <summary>
        /// Ignored without the manage-products permission; when the rate check allows it, the price
        /// section follows the new sold state.
        /// </summary>
        private void NeverSoldCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!SdlDB.DBServer.MayExecuteApp((int)SulDefines.MayExecuteConstants.rtManageProducts))
                return;

            if (checkRemoveProductFromRate(true)) disableSalesSection();
        }

        /// <summary>
        /// With pJustCheck and the sold box just unticked on a saved non-accommodation product,
        /// outside loading and not only sold in smaller units, asks before removal; "No" re-ticks
        /// the box and returns false, "Yes" leaves mIgnoreNeverSoldCheckChanged raised, so later
        /// checks return false at once. The else branch runs whenever that condition fails,
        /// including during loading.
        /// </summary>
        private bool checkRemoveProductFromRate(bool pJustCheck)            
        {
            if (mIgnoreNeverSoldCheckChanged && pJustCheck) return false;

            if (!mIsInitProd && pJustCheck && !NeverSoldCheckBox.Checked &&
                        mIsNonAccommodation && mProduct.ProductID > 0 && !MustOnlyBeSoldRadioButton.Checked)
            {
                if (SdlCache.RateNames != null)
                {
                    foreach (SdhRateName rate in SdlCache.RateNames)
                    {
                        // The prompt is asked once, for the first rate or package found containing
                        // the product.
                        if (rate.ProductIDs.Contains(mProduct.ProductID))
                        {
                            DialogResult result = MessageBox.Show("The Products exists on a " +
                                (rate.IsPackage ? "package" : "rate") +
                                ".\n\nBy marking this product as never sold you will remove it from all rates/packages." +
                                "\n\nWould you like to continue?",
                                "Semper",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning);

                            if (result == DialogResult.No)
                            {
                                mIgnoreNeverSoldCheckChanged = true;
                                NeverSoldCheckBox.Checked = true;
                                mIgnoreNeverSoldCheckChanged = false;
                                return false;
                            }
                            else
                            {
                                mIgnoreNeverSoldCheckChanged = true;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // Removes the product from every rate that contains it when its stored NeverSold
                // is false and the box is unticked; each saved rate also loses its month prices,
                // and the rate names are logged once, joined by commas.
                if (!mProduct.NeverSold)
                {
                    if (!NeverSoldCheckBox.Checked &&
                        (mIsNonAccommodation && mProduct.ProductID > 0))
                    {
                        if (SdlCache.RateNames != null)
                        {
                            string removedFromRate = string.Empty;
                            bool removed = false;
                            foreach (SdhRateName rate in SdlCache.RateNames)
                            {
                                if (rate.ProductIDs.Contains(mProduct.ProductID))
                                {
                                    rate.ProductIDs.Remove(mProduct.ProductID);
                                    SdhRateName tmpRate = rate;
                                    if (SdlDB.DBServer.SaveRateName(ref tmpRate))
                                    {
                                        removedFromRate += tmpRate.Name + ", ";
                                        SdlDB.DBServer.RemoveMonthRate(mProduct.ProductID, -1, rate.RateNameID);
                                        removed = true;
                                    }
                                }
                            }

                            // add to activity log
                            if (removed)
                            {
                                SdlDB.DBServer.AddActivity("User marked " + mProduct.Name +
                                " as never sold and removed it from all rates (" + removedFromRate.TrimEnd(new char[] {','}) + ")",
                                    SdlBase.SemperWCF.Enums.ActivityCategory.Product, -1, SdlCache.ActiveUserID);
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Follows the sold box: unticked disables all price controls and empties the price, which
        /// the price handler turns into "0.00"; ticked enables them unless only sold in smaller
        /// units and restores mPrice, for example "0.00" when no price has been saved in this
        /// session.
        /// </summary>
        private void disableSalesSection()
        {
            if (NeverSoldCheckBox.Checked == false)
            {
                buttonUpdatePrice.Enabled = textBoxPrice.Enabled = textBoxPriceExcl.Enabled = false;
                ProfitMarginTextBox.Enabled = ProfitMarginAmount.Enabled = buttonUpdateRate.Enabled = false;
                textBoxPrice.Text = "";
            }
            else
            {
                buttonUpdatePrice.Enabled = textBoxPrice.Enabled = textBoxPriceExcl.Enabled = ProfitMarginTextBox.Enabled
                    = ProfitMarginAmount.Enabled = buttonUpdateRate.Enabled = !MustOnlyBeSoldRadioButton.Checked;
                textBoxPrice.Text = mPrice.ToString("0.00");
            }
        }

        private void StockItemCheckBox_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the same stock-history query as mayChangeStockProduct but offers no clearing: when
        /// history exists it reports it, locks the stock controls and keeps purchasing editable
        /// only for non-bulk products.
        /// </summary>
        private bool isStockLinked()
        {
            if (!SdlDB.DBServer.MayExecuteApp((int)SulDefines.MayExecuteConstants.rtManageProducts))
                return false;

            if (mProduct.ProductID <= 0) return false;            

            String sqlStr = " SELECT DISTINCT 1 FROM ( SELECT ProductID AS ProductID FROM SdlGoodsReceivedDetail UNION ALL " +
                                " SELECT ProductID FROM SdlGoodsOnHand UNION ALL " +
                                " SELECT ProductID FROM SdlIssuedStock UNION ALL " +
                                " SELECT ProductID FROM SdlStockTake ) StockTables WHERE ProductID = " + mProduct.ProductID.ToString();
            System.Data.DataTable dataTbl = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sqlStr));
            if (dataTbl.Rows.Count > 0)
            {
                MessageBox.Show(this, "The stock properties can't be changed if there is stock linked to " + 
                    mProduct.Name + " !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                StockItemCheckBox.Enabled = RecipeCheckBox.Enabled = IsBulkProductCheckBox.Enabled =
                    UnitsOfMeasureComboBox.Enabled = SizeComboBox.Enabled = mAllowBulk = false;

                NeverSoldCheckBox.Enabled = !mProduct.IsBulkProduct;

                mIsStockLinked = true;
                checkBoxCanBePurchased.Enabled = !mProduct.IsBulkProduct;
                return true;
            }
            else
            {
                mIsStockLinked = false;
                return false;
            }
        }


        /// <summary>
        /// Recalculates excl price, GP% and GP amount from the inclusive price, the current cost
        /// and the tax percentage. An empty box becomes "0.00", which fires this handler once more.
        /// GP% is shown capped, so 120.50 displays as 99.99. Any failure zeroes all four boxes.
        /// </summary>
        private void textBoxPrice_TextChanged(object sender, EventArgs e)
        {
            mUpdatePriceButtonClicked = false;
            if (mIgnoreTextChanged) return;
            if (string.IsNullOrEmpty(textBoxPrice.Text)) textBoxPrice.Text = "0.00";
            else
            {
                mIgnoreTextChanged = true;
                try
                {
                    decimal incl = 0M;
                    if (mProduct.IsTaxable)
                    {
                        // The last tax row wins; a non-taxable product uses 0%.
                        DataTable tbTaxPerc = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Percentage FROM SdlTaxes sdt INNER JOIN SxProductTypeTax sxt ON sdt.TaxID = sxt.TaxID WHERE sxt.ProductTypeID = " + mProduct.ProductTypeID.ToString()));
                        foreach (DataRow row in tbTaxPerc.Rows)
                        {
                            incl = row[0].ToString().Length > 0 ? Decimal.Parse(row[0].ToString()) : 0.00M;
                        }
                    }

                    SdlCache.CalculationType calcResults = SdlCache.CalculateAmountsFromPriceIncl(Convert.ToDecimal(textBoxPrice.Text), mLastCostPrice, incl, mProduct.IsTaxable);
                    ProfitMarginAmount.Text = calcResults.mGpAmount.ToString("0.00");
                    ProfitMarginTextBox.Text = (calcResults.mGpPercentage > Convert.ToDecimal(99.99) ? calcResults.mGpPercentage = Convert.ToDecimal(99.99) : calcResults.mGpPercentage).ToString("0.00");
                    textBoxPriceExcl.Text = calcResults.mPriceExcl.ToString("0.00");
                }
                catch
                {
                    ProfitMarginTextBox.Text = "0.00";
                    ProfitMarginAmount.Text = "0.00";
                    textBoxPriceExcl.Text = "0.00";
                    textBoxPrice.Text = "0.00";
                }
                mIgnoreTextChanged = false;
            }
        }

        /// <summary>
        /// Recalculates the prices from a typed GP%. Above 99.99 the user is warned (after loading)
        /// and the default-rate price is put back into the price box, whose handler recalculates
        /// GP. A non-numeric value zeroes the other boxes and the second parse below then zeroes
        /// them all.
        /// </summary>
        private void ProfitMarginTextBox_TextChanged(object sender, EventArgs e)
        {
            if (mIgnoreTextChanged) return;

            try
            {
                double ProfitMargin = double.Parse(ProfitMarginTextBox.Text);

                if (ProfitMargin > 99.99)
                {
                    if (mShowProfitMarginMessage)
                        MessageBox.Show(this, "GP% cannot be more than 99.99!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    decimal newSellPrice = SdlDB.DBServer.GetProductPriceWeb(SdlCache.ActiveVenueDefaultRateNameID, mProduct.ProductID);
                    textBoxPrice.Text = newSellPrice.ToString();

                    return;
                }
            }
            catch
            {
                ProfitMarginAmount.Text = "0.00";
                textBoxPriceExcl.Text = "0.00";
                textBoxPrice.Text = "0.00";
            }
            mIgnoreTextChanged = true;
            if (string.IsNullOrEmpty(ProfitMarginTextBox.Text)) ProfitMarginTextBox.Text = "0.00";
            else
            {
                try
                {
                    decimal income = 0M;
                    // This local hides the field of the same name, so the cost parsed from the
                    // cost box is used only for this calculation.
                    decimal mLastCostPrice = decimal.Parse(CostPriceTextBox.Text);
                    if (mProduct.IsTaxable)
                    {
                        DataTable tbTaxPerc = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Percentage FROM SdlTaxes sdt INNER JOIN SxProductTypeTax sxt ON sdt.TaxID = sxt.TaxID WHERE sxt.ProductTypeID = " + mProduct.ProductTypeID.ToString()));
                        foreach (DataRow row in tbTaxPerc.Rows)
                        {
                            income = row[0].ToString().Length > 0 ? Decimal.Parse(row[0].ToString()) : 0.00M;
                        }
                    }


                    SdlCache.CalculationType calcResults = SdlCache.CalculateAmountsFromGpPercent(decimal.Parse(ProfitMarginTextBox.Text), mLastCostPrice, income, mProduct.IsTaxable);
                    ProfitMarginAmount.Text = calcResults.mGpAmount.ToString("0.00");
                    textBoxPriceExcl.Text = calcResults.mPriceExcl.ToString("0.00");
                    textBoxPrice.Text = calcResults.mPriceIncl.ToString("0.00");
                }
                catch
                {
                    ProfitMarginTextBox.Text = "0.00";
                    ProfitMarginAmount.Text = "0.00";
                    textBoxPriceExcl.Text = "0.00";
                    textBoxPrice.Text = "0.00";
                }
            }
            mIgnoreTextChanged = false;
        }

        private void NameTextBox_TextChanged(object sender, EventArgs e)
        {
            // For a new product the description mirrors the name as it is typed.
            if (mProduct.ProductID <= 0) DescTextBox.Text = NameTextBox.Text;
        }

        /// <summary>
        /// Skipped while mIgnore is set. Stores the typed cost as mLastCostPrice and recomputes GP
        /// from the current inclusive price; the GP amount is price minus cost, so 115.00 less
        /// 60.00 shows 55.00. A non-numeric cost sets the cost to 0 and both GP boxes to "0".
        /// </summary>
        private void CostPriceTextBox_TextChanged(object sender, EventArgs e)
        {
            if (mIgnore) return;

            mIgnoreTextChanged = true;

            try
            {
                mLastCostPrice = Convert.ToDecimal(CostPriceTextBox.Text);
                decimal income = 0M;
                if (mProduct.IsTaxable)
                {
                    DataTable tbTaxPerc = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Percentage FROM SdlTaxes sdt INNER JOIN SxProductTypeTax sxt ON sdt.TaxID = sxt.TaxID WHERE sxt.ProductTypeID = " + mProduct.ProductTypeID.ToString()));
                    foreach (DataRow row in tbTaxPerc.Rows)
                    {
                        income = row[0].ToString().Length > 0 ? Decimal.Parse(row[0].ToString()) : 0.00M;
                    }
                }
                SdlCache.CalculationType calcResults = SdlCache.CalculateAmountsFromPriceIncl(Convert.ToDecimal(textBoxPrice.Text), mLastCostPrice, income, mProduct.IsTaxable);
                ProfitMarginTextBox.Text = (calcResults.mGpPercentage > Convert.ToDecimal(99.99) ? Convert.ToDecimal(99.99) : calcResults.mGpPercentage).ToString("0.00");
                ProfitMarginAmount.Text = (Convert.ToDecimal(textBoxPrice.Text) - mLastCostPrice).ToString("0.00");
            }
            catch
            {
                mLastCostPrice = 0;
                ProfitMarginTextBox.Text = "0";
                ProfitMarginAmount.Text = "0";
            }

            mIgnoreTextChanged = false;


        }

        private void CostPriceTextBox_Leave(object sender, EventArgs e)
        {
            // An empty cost box becomes "0.00" when focus leaves it.
            if (string.IsNullOrEmpty(CostPriceTextBox.Text)) CostPriceTextBox.Text = "0.00";
        }

        /// <summary>
        /// Recalculates GP%, inclusive and excl price from a typed GP amount with the stored cost
        /// and tax percentage; GP% is capped at 99.99 for display, and any failure zeroes all four
        /// boxes.
        /// </summary>
        private void ProfitMarginAmount_TextChanged(object sender, EventArgs e)
        {
            if (mIgnoreTextChanged) return;
            if (string.IsNullOrEmpty(ProfitMarginAmount.Text)) ProfitMarginAmount.Text = "0.00";
            else
            {
                mIgnoreTextChanged = true;
                try
                {
                    decimal income = 0M;
                    if (mProduct.IsTaxable)
                    {
                        DataTable tbTaxPerc = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Percentage FROM SdlTaxes sdt INNER JOIN SxProductTypeTax sxt ON sdt.TaxID = sxt.TaxID WHERE sxt.ProductTypeID = " + mProduct.ProductTypeID.ToString()));
                        foreach (DataRow row in tbTaxPerc.Rows)
                        {
                            income = row[0].ToString().Length > 0 ? Decimal.Parse(row[0].ToString()) : 0.00M;
                        }
                    }

                    SdlCache.CalculationType calcResults = SdlCache.CalculateAmountsFromGpAmount(decimal.Parse(ProfitMarginAmount.Text), mLastCostPrice, income, mProduct.IsTaxable);
                    ProfitMarginTextBox.Text = (calcResults.mGpPercentage > Convert.ToDecimal(99.99) ? calcResults.mGpPercentage = Convert.ToDecimal(99.99) : calcResults.mGpPercentage).ToString("0.00");
                    textBoxPrice.Text = calcResults.mPriceIncl.ToString("0.00");
                    textBoxPriceExcl.Text = calcResults.mPriceExcl.ToString("0.00");
                }
                catch
                {
                    ProfitMarginTextBox.Text = "0.00";
                    ProfitMarginAmount.Text = "0.00";
                    textBoxPriceExcl.Text = "0.00";
                    textBoxPrice.Text = "0.00";
                }
                mIgnoreTextChanged = false;
            }
        }

        /// <summary>
        /// Recalculates GP amount, GP% and inclusive price from a typed excl price with the stored
        /// cost and tax percentage; an empty box becomes "0.00" and any failure zeroes all four
        /// boxes.
        /// </summary>
        private void textBoxPriceExcl_TextChanged(object sender, EventArgs e)
        {
            if (mIgnoreTextChanged) return; if (string.IsNullOrEmpty(textBoxPriceExcl.Text)) textBoxPriceExcl.Text = "0.00";
            else
            {
                try
                {
                    mIgnoreTextChanged = true;
                    decimal income = 0M;
                    if (mProduct.IsTaxable)
                    {
                        DataTable tbTaxPerc = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Percentage FROM SdlTaxes sdt INNER JOIN SxProductTypeTax sxt ON sdt.TaxID = sxt.TaxID WHERE sxt.ProductTypeID = " + mProduct.ProductTypeID.ToString()));
                        foreach (DataRow row in tbTaxPerc.Rows)
                        {
                            income = row[0].ToString().Length > 0 ? Decimal.Parse(row[0].ToString()) : 0.00M;
                        }
                    }

                    SdlCache.CalculationType calcResults = SdlCache.CalculateAmountsFromPriceExcl(decimal.Parse(textBoxPriceExcl.Text), mLastCostPrice, income, mProduct.IsTaxable);
                    ProfitMarginAmount.Text = calcResults.mGpAmount.ToString("0.00");
                    ProfitMarginTextBox.Text = (calcResults.mGpPercentage > Convert.ToDecimal(99.99) ? calcResults.mGpPercentage = Convert.ToDecimal(99.99) : calcResults.mGpPercentage).ToString("0.00");
                    textBoxPrice.Text = calcResults.mPriceIncl.ToString("0.00");
                }
                catch
                {
                    ProfitMarginTextBox.Text = "0.00";
                    ProfitMarginAmount.Text = "0.00";
                    textBoxPriceExcl.Text = "0.00";
                    textBoxPrice.Text = "0.00";
                }
                mIgnoreTextChanged = false;
            }
        }

        /// <summary>
        /// Each assignment fires that box's handler, so the others are recalculated after every
        /// step; the final state comes from a GP amount of 0.00.
        /// </summary>
        private void buttonResetCalculations_Click(object sender, EventArgs e)
        {
            textBoxPrice.Text = "0.00";
            textBoxPriceExcl.Text = "0.00";
            ProfitMarginTextBox.Text = "0.00";
            ProfitMarginAmount.Text = "0.00";
        }
        
        /// <summary>
        /// The next scale product ID comes from the database; on failure the error is logged and
        /// the box keeps its text.
        /// </summary>
        private void GenerateButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ScaleProdIDTextBox.Text = SdlDB.DBServer.GetNextScaleProdID();
            }
            catch (Exception ex)
            {
                SdlDB.WriteLog(ex, SdlDB.LogType.Causeless);
            }                
        }

        /// <summary>
        /// Emptying the box lets its handler reset ScaleProductID to -1 and disable this button.
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ScaleProdIDTextBox.Text = string.Empty;
            } catch (Exception ex) { SdlDB.WriteLog(ex, SdlDB.LogType.Causeless); }
        }

        /// <summary>
        /// An empty box stores -1; any text that is not an integer is logged and leaves the stored
        /// scale ID unchanged.
        /// </summary>
        private void ScaleProdIDTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(ScaleProdIDTextBox.Text))
                {
                    mProduct.ScaleProductID = -1;
                    ClearButton.Enabled = false;
                }
                else
                {
                    mProduct.ScaleProductID = System.Convert.ToInt32(ScaleProdIDTextBox.Text);
                    ClearButton.Enabled = true;
                }     
            } catch(Exception ex) { 
                SdlDB.WriteLog(ex, SdlDB.LogType.Causeless);
            }
        }

        /// <summary>
        /// The product's options are passed in and whatever list the dialog returns replaces them,
        /// even if it is unchanged; the button colour is then refreshed.
        /// </summary>
        private void ModifiersButton_Click(object sender, EventArgs e)
        {
            FennolioModifiers SMD = new FennolioModifiers(mProduct.SellingOptions);
            
            SMD.ShowDialog();

            mProduct.SellingOptions = SMD.SellingOptions;
            this.doModifierButtonForeColor();
        }

        /// <summary>
        /// Rules can be edited only for saved products; the button colour is refreshed from the
        /// database afterwards.
        /// </summary>
        private void ModifierRulesButton_Click(object sender, EventArgs e)
        {
            if (this.mProduct.ProductID > 0)
            {
                SulModifierRules SMR = new SulModifierRules(this.mProduct);
                SMR.ShowDialog();

                this.doModifierRuleButtonForeColor();
            }
        }
            
    }   //public partial class SulProduct : UserControl
}   //namespace WelroVex
