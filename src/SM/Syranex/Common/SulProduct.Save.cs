// SulProduct: the size chosen and the saving of the product (the first commit calls Save and
// wires SizeComboBox_SelectedIndexChanged but holds neither: they are written from the control's
// fields, its checks (inputOK) and its price handling (doRates)).
using System;
using System.Linq;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public partial class SulProduct
    {
        // The size the product is sold in: its millilitres or milligrams.
        private void SizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing changes while mAllowMeasurementChange is false or no size is selected.
            if (!mAllowMeasurementChange || SizeComboBox.SelectedItem == null)
                return;

            // The selected ID is looked up in the volume list or the weight list, depending on the
            // product's measurement type; any other type leaves SalesQuantity as it is.
            int sizeID = ((SdlCache.ComboStruct)SizeComboBox.SelectedItem).mID;
            if (mProduct.MeasurementTypeID == (int)SdlBase.SemperWCF.Enums.MeasurementTypes.e_Volume)
                mProduct.SalesQuantity = (decimal)SdlCache.ProductVolumes.First(v => v.VolumeID == sizeID).AmountInML;
            else if (mProduct.MeasurementTypeID == (int)SdlBase.SemperWCF.Enums.MeasurementTypes.e_Weight)
                mProduct.SalesQuantity = (decimal)SdlCache.ProductWeights.First(w => w.WeightID == sizeID).AmountInMG;
        }

        /// <summary>
        /// Gives -1 for a combo box with nothing selected, so unset lists are saved as -1.
        /// </summary>
        private static int selectedID(System.Windows.Forms.ComboBox pComboBox)
        {
            return pComboBox.SelectedItem == null ? -1 : ((SdlCache.ComboStruct)pComboBox.SelectedItem).mID;
        }

        // Saves the product as the control shows it, and its price on the default rate where it is
        // sold and the price is new or changed; false where a check fails.
        public bool Save(bool pCheckSmallProduct)
        {
            // Nothing is written to mProduct when inputOK fails.
            if (!inputOK(pCheckSmallProduct))
                return false;

            // Set before SaveProduct, which takes mProduct by ref.
            bool isNew = mProduct.ProductID <= 0;
            decimal price;
            // Text that does not parse leaves price at 0, e.g. "12,5x" gives 0.
            decimal.TryParse(textBoxPrice.Text, out price);

            mProduct.VenueID = SdlCache.ActiveVenueID;
            mProduct.Name = NameTextBox.Text.Trim();
            mProduct.Description = DescTextBox.Text;
            mProduct.BarCode = textBoxBarCode.Text.Trim();
            mProduct.IsActive = IsActiveCheckBox.Checked;
            mProduct.ProfitMargin = Convert.ToDouble(ProfitMarginTextBox.Text);
            mProduct.ReOrderLevel = Convert.ToInt32(ReOrderLevelTextBox.Text);
            mProduct.IsRecipe = RecipeCheckBox.Checked;
            // These two flags are stored as the opposite of their check boxes: a ticked
            // NeverSoldCheckBox gives NeverSold = false.
            mProduct.NeverSold = !NeverSoldCheckBox.Checked;
            mProduct.NeverIssued = !NeverIssuedCheckBox.Checked;
            mProduct.CanBePurchased = checkBoxCanBePurchased.Checked;
            mProduct.IsBulkProduct = IsBulkProductCheckBox.Checked;
            mProduct.SoldViaScale = checkBoxSoldViaScale.Checked;
            mProduct.OwnWebsiteProduct = OwnWebsiteCheckBox.Checked;
            mProduct.PermitWithinRecipe = checkBoxPermitWithinRecipe.Checked;
            mProduct.CanBeSoldSmallerUnits = CanBeSoldRadioButton.Checked;
            mProduct.NeverSoldSmallerUnits = NeverSoldRadioButton.Checked;
            mProduct.OnlySoldSmallerUnits = MustOnlyBeSoldRadioButton.Checked;
            // The list's index itself becomes the type ID, so the order of
            // UnitsOfMeasureComboBox's entries decides the stored type; no selection gives 0.
            mProduct.MeasurementTypeID = UnitsOfMeasureComboBox.SelectedIndex < 0 ? 0 : UnitsOfMeasureComboBox.SelectedIndex;
            mProduct.MealCategoryID = selectedID(MealCategoryComboBox);
            mProduct.ResponsibleEmployee1ID = selectedID(ReOrderEmployee1ComboBox);
            mProduct.SubCategoryID = selectedID(SubCategoryComboBox);
            mProduct.SubCategoryID2 = selectedID(SubCategory2ComboBox);
            mProduct.SubCategoryID3 = selectedID(SubCategory3ComboBox);
            mProduct.SubCategoryID4 = selectedID(SubCategory4ComboBox);
            mProduct.SubCategoryID5 = selectedID(SubCategory5ComboBox);
            // The product keeps its current CostPrice when the cost box is read-only.
            if (!CostPriceTextBox.ReadOnly)
                mProduct.CostPrice = mLastCostPrice;
            decimal scalePrice;
            // Scale price and RRP fall back to 0 when their text does not parse.
            mProduct.ScaleProductPrice = decimal.TryParse(ScalePriceTextBox.Text, out scalePrice) ? scalePrice : 0;
            decimal rrp;
            mProduct.RRP = decimal.TryParse(textBoxRRP.Text, out rrp) ? rrp : 0;
            mProduct.Price = price;

            // If the save fails, mProduct already holds the control's values but no rates are
            // written and the caches stay as they were.
            if (!SdlDB.DBServer.SaveProduct(ref mProduct))
                return false;

            // Only runs when the smaller-unit product is found in the cache.
            if (mProduct.SmallUnitsProductID > 0 && SdlCache.GetProduct(mProduct.SmallUnitsProductID) is SdhProduct smallProd)
                updateSmallerUnitMaySwapInPOS(smallProd);

            // Rates are written for a product that is sold, and only when it is new, the
            // update-price button was used, or the price differs from the loaded one. E.g. loaded
            // 10.00, typed 10.00, not new, no click: the rates are left alone.
            if (!mProduct.NeverSold && (isNew || mUpdatePriceButtonClicked || price != mLoadedSellingPrice))
            {
                doRates(isNew);
                // Keeps the next save with the same price from writing the rates again.
                mLoadedSellingPrice = price;
            }

            mClonedProduct = null;
            mRefreshProductsList = true;
            // Reloads the product and rate name caches so that other screens read the saved
            // values.
            SdlCache.Products = SdlDB.DBServer.LoadAllProducts();
            SdlCache.RateNames = SdlDB.DBServer.LoadAllRateNames();
            return true;
        }
    }
}
