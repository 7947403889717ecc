// SmallUnitProducts: showing and saving the smaller unit (the first commit calls initProduct and
// save but holds neither: they are written from the form's fields and its neighbours).
using System;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public partial class SmallUnitProducts
    {
        // Shows the smaller unit and its master product.
        private void initProduct()
        {
            // The flag is held true while the fields are filled and set false again before
            // setLastCostPrice runs and the price box is written, so those last two steps run with
            // it false.
            mIgnoreTextChanged = true;
            NameTextBox.Text = mProduct.Name;
            DescTextBox.Text = mProduct.Description;
            textBoxBarCode.Text = mProduct.BarCode;
            TypeTextBox.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.ProductTypeID);
            MasterTextBox.Text = mMasterProduct.Name;
            IsActiveCheckBox.Checked = mProduct.IsActive;
            // The ticks show the opposite of NeverSold and NeverIssued, so a ticked box means the
            // unit can be sold or issued; save inverts them back the same way.
            NeverSoldCheckBox.Checked = !mProduct.NeverSold;
            NeverIssuedCheckBox.Checked = !mProduct.NeverIssued;
            CanBeSoldAsDoubleCbx.Checked = mProduct.CanBeSoldAsDouble;
            // A master with measurement type 1 shows ml, type 2 shows mg, and any other type shows
            // no unit.
            UnitLabel.Text = mMasterProduct.MeasurementTypeID == 1 ? "ml" : mMasterProduct.MeasurementTypeID == 2 ? "mg" : "";
            // A sales quantity of zero or less shows as an empty box; under the 0.## format 2.5
            // shows as 2.5 and 3 shows as 3.
            SalesQtyTextBox.Text = mProduct.SalesQuantity > 0 ? mProduct.SalesQuantity.ToString("0.##") : "";
            ProfitMarginTextBox.Text = mProduct.ProfitMargin.ToString("0.00");
            // A new unit (ProductID 0 or less) starts at a price of 0 without a server call;
            // mLoadedSellingPrice keeps the loaded price so that save can tell whether the price
            // box changed.
            mPrice = mLoadedSellingPrice = mProduct.ProductID > 0 ? SdlDB.DBServer.GetProductPriceWeb(SdlCache.ActiveVenueDefaultRateNameID, mProduct.ProductID) : 0;
            loadSubCategories();
            loadMealCategory();
            mIgnoreTextChanged = false;
            setLastCostPrice();
            textBoxPrice.Text = mPrice.ToString("0.00");
        }

        // Saves the smaller unit, linked to its master product, and its price on the default rate.
        private bool save()
        {
            // Nothing is written and false is returned when inputOK rejects the input.
            if (!inputOK())
                return false;

            // Read before the save, because it decides further down whether doRates is told that
            // the unit is new.
            bool isNew = mProduct.ProductID <= 0;
            mProduct.Name = NameTextBox.Text.Trim();
            mProduct.Description = DescTextBox.Text;
            mProduct.BarCode = textBoxBarCode.Text.Trim();
            mProduct.IsActive = IsActiveCheckBox.Checked;
            mProduct.NeverSold = !NeverSoldCheckBox.Checked;
            mProduct.NeverIssued = !NeverIssuedCheckBox.Checked;
            mProduct.CanBeSoldAsDouble = CanBeSoldAsDoubleCbx.Checked;
            mProduct.SalesQuantity = Convert.ToDecimal(SalesQtyTextBox.Text);
            mProduct.ProfitMargin = Convert.ToDouble(ProfitMarginTextBox.Text);
            mProduct.CostPrice = mLastCostPrice;
            mProduct.SubCategoryID = ((SdlCache.ComboStruct)SubCategoryComboBox.SelectedItem).mID;
            mProduct.MealCategoryID = ((SdlCache.ComboStruct)MealCategoryComboBox.SelectedItem).mID;
            mProduct.MeasurementTypeID = mMasterProduct.MeasurementTypeID;
            mProduct.IsSmallProduct = true;
            mProduct.MasterProductID = mMasterProduct.ProductID;
            mProduct.Price = Convert.ToDecimal(textBoxPrice.Text);
            SdlDB.DBServer.SaveProduct(ref mProduct);

            // The cached copy of the master is used when there is one, otherwise the form's copy.
            // A portioned master records the unit as its portioned product, any other master as
            // its small-units product, and the master is then saved as well.
            SdhProduct master = SdlCache.GetProduct(mMasterProduct.ProductID) ?? mMasterProduct;
            if (master.IsPortioned)
                master.PortionedProductID = mProduct.ProductID;
            else
                master.SmallUnitsProductID = mProduct.ProductID;
            SdlDB.DBServer.SaveProduct(ref master);

            // Rates are rewritten only for a unit that can be sold, and only when it is new, the
            // update-price button was clicked, or the price box differs from the loaded price; for
            // example, loaded 10.00 and a box showing 12.50 runs doRates.
            if (!mProduct.NeverSold && (isNew || mUpdatePriceButtonClicked || Convert.ToDecimal(textBoxPrice.Text) != mLoadedSellingPrice))
                doRates(isNew);
            mLoadedSellingPrice = mPrice;

            SdlDB.DBServer.AddActivity("User saved the smaller unit " + mProduct.Name + " of " + mMasterProduct.Name, SdlBase.SemperWCF.Enums.ActivityCategory.Product, mProduct.ProductID, SdlCache.ActiveUserID);
            // The product cache is reloaded so that SdlCache.Products holds the saved unit and its
            // master.
            SdlCache.Products = SdlDB.DBServer.LoadAllProducts();
            return true;
        }
    }
}
