// StockOnHand: the stock list and its report (the first commit calls them but does not hold them):
// written from the list's columns, the filters and getValue.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using SdlBase;
using SemperWCF = SdlBase.SemperWCF;

namespace WelroVex
{
  public partial class StockOnHand
  {
    /// <summary>
    /// The stock of each product in each storage area that the filters let through: its full units
    /// and the smaller units the rest makes up, and (where asked) its value at its average cost
    /// </summary>
    private void loadData()
    {
      // A missing selection becomes -1, the same ID as the "< ALL >" entry, and every filter below
      // treats any ID of 0 or less as no filter.
      int tStorageAreaID = StorageAreaComboBox.SelectedItem == null ? -1 : ( ( SdlCache.ComboStruct )StorageAreaComboBox.SelectedItem ).mID;
      int tCategoryID = CategoriesComboBox.SelectedItem == null ? -1 : ( ( SdlCache.ComboStruct )CategoriesComboBox.SelectedItem ).mID;
      int tSubCategoryID = SubCategoriesComboBox.SelectedItem == null ? -1 : ( ( SdlCache.ComboStruct )SubCategoriesComboBox.SelectedItem ).mID;
      // The button offers the other kind of product, so bulk products are the ones being listed
      // while its text reads "Show Other Products".
      bool tShowBulk = ShowBulkProductsButton.Text == "Show Other Products";
      string tSearch = SearchTextBox.Text.Trim().ToUpper();

      // Only the storage area is filtered in SQL; one row comes back for each product and area,
      // with BalanceAvail summed. Category, sub-category and search are applied row by row below.
      DataTable tTable = SdlDB.GetDataSetTable( SdlDB.DBServer.GetDataSet1( "SELECT ProductID, StorageAreaID, SUM(BalanceAvail) FROM SdlGoodsOnHand"
        + ( tStorageAreaID > 0 ? " WHERE StorageAreaID = " + tStorageAreaID : "" ) + " GROUP BY ProductID, StorageAreaID" ) );

      // The total is rebuilt from the rows that pass the filters, so it must be cleared before the
      // loop.
      mTotalCostValue = 0;
      StockListView.BeginUpdate();
      StockListView.Items.Clear();
      foreach ( DataRow tRow in tTable.Rows )
      {
        SemperWCF.SdhProduct tProduct = SdlCache.GetProduct( SdlDB.SQLGetId( tRow[0] ) );
        int tAreaID = SdlDB.SQLGetId( tRow[1] );
        decimal tBalance = SdlDB.SQLGetDecimal( tRow[2] );
        // Products missing from the cache, non-stock items, the other bulk kind and zero balances
        // are skipped.
        if ( tProduct == null || !tProduct.IsStockItem || tProduct.IsBulkProduct != tShowBulk || tBalance == 0 ) continue;
        // A product matches if any of its five category fields equals the chosen one;
        // sub-categories work the same way.
        if ( tCategoryID > 0 && !new[] { tProduct.ProductTypeID, tProduct.CategoryID2, tProduct.CategoryID3, tProduct.CategoryID4, tProduct.CategoryID5 }.Contains( tCategoryID ) ) continue;
        if ( tSubCategoryID > 0 && !new[] { tProduct.SubCategoryID, tProduct.SubCategoryID2, tProduct.SubCategoryID3, tProduct.SubCategoryID4, tProduct.SubCategoryID5 }.Contains( tSubCategoryID ) ) continue;
        // Both sides are upper-cased, so the search ignores case and may match either the name or
        // the description.
        if ( tSearch.Length > 0 && !tProduct.Name.ToUpper().Contains( tSearch ) && !tProduct.Description.ToUpper().Contains( tSearch ) ) continue;

        // The balance is kept in the product's own measure (ml, mg or units): in full units as sold
        decimal tFullUnits = tBalance;
        // Bulk balance 2500 with measurement 1 gives 2500 / 1000 = 2.5 units; any other
        // measurement divides by 1,000,000. Non-bulk balance 1500 with SalesQuantity 750 gives 2.
        // Measurement 0 keeps the balance as it is.
        if ( tProduct.MeasurementTypeID != 0 )
          tFullUnits = tProduct.IsBulkProduct ? tBalance / ( tProduct.MeasurementTypeID == 1 ? 1000 : 1000000 ) : ( tProduct.SalesQuantity > 0 ? tBalance / tProduct.SalesQuantity : tBalance );
        decimal tSmallUnits = 0;
        SemperWCF.SdhProduct tSmallProduct = tProduct.SmallUnitsProductID > 0 ? SdlCache.GetProduct( tProduct.SmallUnitsProductID ) : null;
        // tWhole and the small product are passed by ref and may be changed, so tFullUnits stays
        // the full figure for the case where no small product is left.
        decimal tWhole = tFullUnits;
        SdlCache.doStockProductFractionUnits( tProduct, ref tWhole, ref tSmallUnits, ref tSmallProduct );

        ListViewItem tItem = new ListViewItem( SdlCache.GetStorageAreaName( tAreaID ) );
        tItem.SubItems.Add( tProduct.Name );
        tItem.SubItems.Add( tProduct.Description );
        tItem.SubItems.Add( ( tSmallProduct == null ? tFullUnits : tWhole ).ToString( "0.####" ) + " x " + SdlCache.GetProductMeasurementString( tProduct ) );
        tItem.SubItems.Add( tSmallProduct == null ? "" : tSmallUnits.ToString( "0.####" ) + " x " + SdlCache.GetProductMeasurementString( tSmallProduct ) );
        // The whole balance expressed in the small product's sales quantity, left blank when that
        // quantity is not positive.
        tItem.SubItems.Add( tSmallProduct == null || tSmallProduct.SalesQuantity <= 0 ? "" : ( tBalance / tSmallProduct.SalesQuantity ).ToString( "0.####" ) );
        if ( checkBoxShowCost.Checked )
        {
          // The average cost is fetched for this product in this area only, and read back by
          // product ID.
          decimal tAvgPrice = SdlDB.DBServer.GetCostPricesForProductInStorageArea( new List<int> { tProduct.ProductID }, tAreaID )[tProduct.ProductID].AverageCostPrice;
          decimal tValue = getValue( tProduct, tAreaID, tAvgPrice, tBalance );
          mTotalCostValue += tValue;
          tItem.SubItems.Add( tValue.ToString( "0.00" ) );
          tItem.SubItems.Add( tAvgPrice.ToString( "0.00" ) );
        }
        else
        {
          // Blank cells keep the same number of columns on every row.
          tItem.SubItems.Add( "" );
          tItem.SubItems.Add( "" );
        }
        // The tag carries the product ID for code that works on the selected row.
        tItem.Tag = tProduct.ProductID;
        StockListView.Items.Add( tItem );
      }
      StockListView.EndUpdate();
      TotalValueLabel.Text = checkBoxShowCost.Checked ? "Total Value : " + SdlCache.ActiveVenueCurrencySymbol + " " + mTotalCostValue.ToString( "0.00" ) : "";
    }

    /// <summary>
    /// The sub categories of the category chosen; the stock of that category
    /// </summary>
    private void CategoriesComboBox_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      // mAllow is cleared while the sub-category list is rebuilt, so a nested call returns at once
      // and loadData runs only once, after it is set again.
      if ( !mAllow ) return;
      mAllow = false;
      int tCategoryID = ( ( SdlCache.ComboStruct )CategoriesComboBox.SelectedItem ).mID;
      // The ID -1 makes this entry mean no sub-category filter in loadData.
      SdlCache.ComboStruct tStruct = new SdlCache.ComboStruct { mDesc = "< ALL >", mID = -1 };
      SubCategoriesComboBox.BeginUpdate();
      SubCategoriesComboBox.Items.Clear();
      SubCategoriesComboBox.Items.Add( tStruct );
      foreach ( SemperWCF.SubCategory tSC in SdlCache.SubCategories )
      {
        // Only active sub-categories of the chosen category are offered.
        if ( !tSC.IsActive || tSC.ProductTypeID != tCategoryID ) continue;
        SubCategoriesComboBox.Items.Add( new SdlCache.ComboStruct { mDesc = tSC.Name, mID = tSC.SubCategoryID } );
      }
      SubCategoriesComboBox.EndUpdate();
      SubCategoriesComboBox.Text = "< ALL >";
      mAllow = true;
      loadData();
    }

    /// <summary>
    /// The stock listed, as a report
    /// </summary>
    private void PrintStockOnHandButton_Click( object sender, System.EventArgs e )
    {
      // The report is built from the list as it is shown, so the current filters and cost columns
      // carry into it.
      SuReports.StockReports.show( "Stock On Hand", StockListView );
    }
  }
}
