/*
 * Shows stock on hand for storage areas in a fixed dialog, with filters for storage area,
 * category, sub category, product search, bulk versus other products and cost display. The
 * constructor builds the controls, loads stock with loadData, then fills the three filter boxes.
 * Storage area and sub category changes, the search and clear buttons, the bulk toggle and the
 * cost checkbox each end in a loadData call. The mAllow flag is cleared while code itself changes
 * combo selections, so those changes do not each trigger a reload. getValue turns an average price
 * and a stock balance into a value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SdlBase;
using SharedUtils;
using SemperWCF = SdlBase.SemperWCF;


namespace WelroVex
{
  /// <summary>
  /// Stock on hand for storage areas
  /// </summary>
  public partial class StockOnHand : SdlBase.FormTemplate
  {
    #region Controls and Fields
    private System.Windows.Forms.ListView StockListView;
    private System.Windows.Forms.ColumnHeader hdrStorageArea;
    private System.Windows.Forms.ColumnHeader hdrProduct;
    private System.Windows.Forms.ColumnHeader hdrUnitsAvail;
    private System.Windows.Forms.ColumnHeader hdrAvgPrice;
    private System.Windows.Forms.ColumnHeader hdrValue;
    private System.Windows.Forms.Button CloseButton;
    private System.Windows.Forms.ComboBox SubCategoriesComboBox;
    private System.Windows.Forms.ComboBox StorageAreaComboBox;
    private System.Windows.Forms.ComboBox CategoriesComboBox;
    private System.Windows.Forms.Label StorageAreaLabel;
    private System.Windows.Forms.Label CategoryLabel;
    private System.Windows.Forms.Label SubCategoryLabel;
    private System.Windows.Forms.GroupBox FilterGroupBox;
    private System.Windows.Forms.Label TotalValueLabel;
    private System.Windows.Forms.TextBox SearchTextBox;
    private System.Windows.Forms.Label SearchLabel;
    private System.Windows.Forms.ColumnHeader hdrPortion;
    private System.Windows.Forms.Button ShowBulkProductsButton;
    private System.Windows.Forms.Button ClearFilterButton;
    private System.Windows.Forms.Button SearchButton;
    private System.Windows.Forms.Button PrintStockOnHandButton;
    private System.Windows.Forms.ColumnHeader hdrSmallUnitsAvail;
    private System.Windows.Forms.CheckBox checkBoxShowCost;
    private System.Windows.Forms.ColumnHeader hdrDescription;

    private decimal mTotalCostValue = 0;
    /// <summary>
    /// Cleared by loadComboBoxes and ClearFilterButton_Click while they set combo selections; the
    /// SelectedIndexChanged handlers and SearchButton_Click check it and skip loadData while it is
    /// false.
    /// </summary>
    private bool    mAllow          = true;  // Is it safe to load data ?

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public StockOnHand()
    {
      // Initialise the form
      InitializeComponent();         // Initialise Controls
      // loadData runs before loadComboBoxes, so this first load happens while the filter boxes are
      // still empty.
      loadData();                    // Load Stock Data
      loadComboBoxes();              // Load Filtering Comboboxes
    }

    // Use SAVG cost and strip of VAT as needed
    public decimal getValue( SemperWCF.SdhProduct pProduct, int pStorageAreaID, decimal pAvgPrice, decimal pBalance )
    {
      // For Multiple and Unit measurement types the balance is rescaled first. Non-bulk products
      // divide it by SalesQuantity; bulk products divide by 1000 when MeasurementTypeID is 1 and
      // by 1000000 otherwise. Every other type keeps the balance as given. Example: average price
      // 12.50, balance 48 and SalesQuantity 24 give 48 / 24 = 2, then 2 × 12.50 = 25.00. A
      // SalesQuantity of zero makes the decimal division throw.
      switch ( SdlCache.GetProductMeasurementType( pProduct.ProductID ) )
      {
        case SemperWCF.Enums.MeasurementTypes.Multiple:
        case SemperWCF.Enums.MeasurementTypes.Unit:
          if ( !SdlCache.GetProduct( pProduct.ProductID ).IsBulkProduct )
            pBalance = pBalance / SdlCache.GetProduct( pProduct.ProductID ).SalesQuantity;
          else
            pBalance = pBalance / ( SdlCache.GetProduct( pProduct.ProductID ).MeasurementTypeID == 1 ? 1000 : 1000000 );
          break;
      }

      // No rounding is applied; the caller receives the full decimal product.
      return pAvgPrice * pBalance;
    }
    #endregion

    #region Event Handler Methods
    /// <summary>
    /// Close down this form
    /// </summary>
    private void CloseButton_Click( object sender, System.EventArgs e )
    {
      this.Close();
    }

    /// <summary>
    /// Load the filter combo boxes with the correct displays
    /// and formatting
    /// </summary>
    private void loadComboBoxes()
    {
      // Cleared first because setting each box's Text below selects an item and raises
      // SelectedIndexChanged, which would otherwise reload stock once per box.
      mAllow = false;

      // One ComboStruct is reused for every entry; each entry pairs display text with an ID, and
      // -1 marks the "< ALL >" entry.
      SdlCache.ComboStruct tStruct = new SdlCache.ComboStruct();

      #region Load Storage Area Display
      // BeginUpdate and EndUpdate hold back redrawing while items are added one at a time.
      StorageAreaComboBox.BeginUpdate();
      StorageAreaComboBox.Items.Clear();
      tStruct.mDesc = "< ALL >";
      tStruct.mID = -1;
      StorageAreaComboBox.Items.Add( tStruct );

      foreach ( SemperWCF.StorageArea tSA in SdlCache.StorageAreas )
      {
        if ( !tSA.IsActive ) continue;
        tStruct.mDesc = tSA.Name;
        tStruct.mID = tSA.AreaID;
        StorageAreaComboBox.Items.Add( tStruct );
      }

      // Sorted is switched on only after filling, which sorts the items already added. The Text
      // assignment then selects "< ALL >" by its text, wherever sorting placed it.
      StorageAreaComboBox.Sorted = true;
      StorageAreaComboBox.EndUpdate();
      StorageAreaComboBox.Text = "< ALL >";
      #endregion
      #region Load Category Display
      CategoriesComboBox.BeginUpdate();
      CategoriesComboBox.Items.Clear();
      tStruct.mDesc = "< ALL >";
      tStruct.mID = -1;
      CategoriesComboBox.Items.Add( tStruct );

      // Only load Sale Type Categories
      foreach ( SemperWCF.SdhProductType tPT in SdlCache.ProductTypes )
      {
        // Keeps only active categories of the Sale type whose ID is at least 1000.
        if ( !tPT.IsActive || tPT.ProductTypeType != SemperWCF.Enums.ProductTypeTypes.Sale || tPT.ProductTypeID < 1000 ) continue;
        tStruct.mDesc = tPT.Name;
        tStruct.mID = tPT.ProductTypeID;
        CategoriesComboBox.Items.Add( tStruct );
      }

      CategoriesComboBox.Sorted = true;
      CategoriesComboBox.EndUpdate();
      CategoriesComboBox.Text = "< ALL >";
      #endregion
      #region Load Sub Category Display
      SubCategoriesComboBox.BeginUpdate();
      SubCategoriesComboBox.Items.Clear();
      tStruct.mDesc = "< ALL >";
      tStruct.mID = -1;
      SubCategoriesComboBox.Items.Add( tStruct );

      foreach ( SemperWCF.SubCategory tSC in SdlCache.SubCategories )
      {
        // Stops at once when the category box has nothing or its first entry selected, leaving the
        // sub category box with just "< ALL >".
        if ( CategoriesComboBox.SelectedIndex < 1 ) break;
        if ( !tSC.IsActive ) continue;
        // Only sub categories whose product type is of the Sale type are listed.
        if ( SdlCache.GetProductTypesType( tSC.ProductTypeID ) != SemperWCF.Enums.ProductTypeTypes.Sale ) continue;
        tStruct.mDesc = tSC.Name;
        tStruct.mID = tSC.SubCategoryID;
        SubCategoriesComboBox.Items.Add( tStruct );
      }

      SubCategoriesComboBox.Sorted = true;
      SubCategoriesComboBox.EndUpdate();
      SubCategoriesComboBox.Text = "< ALL >";
      #endregion

      // Restored only after all three boxes hold their final selection, so later user changes
      // reload again.
      mAllow = true;
    }

    /// <summary>
    /// Handle Sorting of a list view column click
    /// </summary>
    private void StockListView_ColumnClick( object sender, System.Windows.Forms.ColumnClickEventArgs e )
    {
      SharedUtils.SulListViewSorterClass.dataType tSortType = SharedUtils.SulListViewSorterClass.dataType.String;
      // Columns 4 and 5, the two smaller-unit counts, sort as integers; every other column sorts
      // as text.
      if ( e.Column == 4 || e.Column == 5 ) tSortType = SharedUtils.SulListViewSorterClass.dataType.Int;

      SharedUtils.SulListViewSorterClass.SortListView( sender, e.Column, tSortType );
    }

    /// <summary>
    /// Reload Stock data
    /// </summary>
    private void ShowBulkProductsCheckBox_CheckedChanged( object sender, System.EventArgs e )
    {
      loadData();
    }

    /// <summary>
    /// Toggle between bulk and other products and reload
    /// </summary>
    private void ShowBulkProductsButton_Click( object sender, System.EventArgs e )
    {
      // The caption doubles as the toggle state: each click swaps it between the two labels, then
      // reloads.
      if ( ShowBulkProductsButton.Text == "Show Bulk Products" )
        ShowBulkProductsButton.Text = "Show Other Products";
      else
        ShowBulkProductsButton.Text = "Show Bulk Products";

      loadData();
    }

    /// <summary>
    /// Reset all filters and reload
    /// </summary>
    private void ClearFilterButton_Click( object sender, System.EventArgs e )
    {
      // Suppresses the reloads the four resets below would otherwise trigger, so stock is loaded
      // once at the end.
      mAllow = false;
      // Index 0 always exists because loadComboBoxes adds at least one entry to each box.
      CategoriesComboBox.SelectedIndex = 0;
      SubCategoriesComboBox.SelectedIndex = 0;
      SearchTextBox.Text = "";
      StorageAreaComboBox.SelectedIndex = 0;
      mAllow = true;

      loadData();
    }

    /// <summary>
    /// Reload Stock data when the sub category changes
    /// </summary>
    private void SubCategoriesComboBox_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      // Skipped while mAllow is false, that is while code rather than the user is changing
      // selections.
      if ( mAllow ) loadData();
    }

    /// <summary>
    /// Reload Stock data when the storage area changes
    /// </summary>
    private void StorageAreaComboBox_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      if ( mAllow ) loadData();
    }

    /// <summary>
    /// Search for products
    /// </summary>
    private void SearchButton_Click( object sender, System.EventArgs e )
    {
      // Shares the flag with the combo handlers, so a search click made while mAllow is false does
      // nothing.
      if ( mAllow ) loadData();
    }

    /// <summary>
    /// Reload Stock data
    /// </summary>
    private void checkBoxShowCost_CheckedChanged( object sender, System.EventArgs e )
    {
      // Reloads on every toggle without checking mAllow.
      loadData();
    }

    #endregion
    #region Standard Code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Designer components are released only on explicit disposal; the base class disposal runs
      // in both cases.
      if ( disposing )
      {
        if ( components != null )
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.StockListView = new System.Windows.Forms.ListView();
      this.hdrStorageArea = new System.Windows.Forms.ColumnHeader();
      this.hdrProduct = new System.Windows.Forms.ColumnHeader();
      this.hdrDescription = new System.Windows.Forms.ColumnHeader();
      this.hdrUnitsAvail = new System.Windows.Forms.ColumnHeader();
      this.hdrSmallUnitsAvail = new System.Windows.Forms.ColumnHeader();
      this.hdrPortion = new System.Windows.Forms.ColumnHeader();
      this.hdrValue = new System.Windows.Forms.ColumnHeader();
      this.hdrAvgPrice = new System.Windows.Forms.ColumnHeader();
      this.CloseButton = new System.Windows.Forms.Button();
      this.SubCategoriesComboBox = new System.Windows.Forms.ComboBox();
      this.StorageAreaComboBox = new System.Windows.Forms.ComboBox();
      this.CategoriesComboBox = new System.Windows.Forms.ComboBox();
      this.StorageAreaLabel = new System.Windows.Forms.Label();
      this.CategoryLabel = new System.Windows.Forms.Label();
      this.SubCategoryLabel = new System.Windows.Forms.Label();
      this.FilterGroupBox = new System.Windows.Forms.GroupBox();
      this.SearchButton = new System.Windows.Forms.Button();
      this.ClearFilterButton = new System.Windows.Forms.Button();
      this.SearchTextBox = new System.Windows.Forms.TextBox();
      this.SearchLabel = new System.Windows.Forms.Label();
      this.TotalValueLabel = new System.Windows.Forms.Label();
      this.ShowBulkProductsButton = new System.Windows.Forms.Button();
      this.PrintStockOnHandButton = new System.Windows.Forms.Button();
      this.checkBoxShowCost = new System.Windows.Forms.CheckBox();
      this.FilterGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // StockListView
      // 
      this.StockListView.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.hdrStorageArea,
            this.hdrProduct,
            this.hdrDescription,
            this.hdrUnitsAvail,
            this.hdrSmallUnitsAvail,
            this.hdrPortion,
            this.hdrValue,
            this.hdrAvgPrice} );
      this.StockListView.FullRowSelect = true;
      this.StockListView.GridLines = true;
      this.StockListView.Location = new System.Drawing.Point( 12, 12 );
      this.StockListView.MaximumSize = new System.Drawing.Size( 879, 376 );
      this.StockListView.MultiSelect = false;
      this.StockListView.Name = "StockListView";
      this.StockListView.Size = new System.Drawing.Size( 879, 376 );
      this.StockListView.TabIndex = 3;
      this.StockListView.UseCompatibleStateImageBehavior = false;
      this.StockListView.View = System.Windows.Forms.View.Details;
      this.StockListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler( this.StockListView_ColumnClick );
      // 
      // hdrStorageArea
      // 
      this.hdrStorageArea.Text = "Storage Area";
      this.hdrStorageArea.Width = 120;
      // 
      // hdrProduct
      // 
      this.hdrProduct.Text = "Product";
      this.hdrProduct.Width = 150;
      // 
      // hdrDescription
      // 
      this.hdrDescription.Text = "Description";
      this.hdrDescription.Width = 150;
      // 
      // hdrUnitsAvail
      // 
      this.hdrUnitsAvail.Text = "Full Master Units";
      this.hdrUnitsAvail.Width = 120;
      // 
      // hdrSmallUnitsAvail
      // 
      this.hdrSmallUnitsAvail.Text = "Smaller Units (Excludes Full Units)";
      this.hdrSmallUnitsAvail.Width = 120;
      // 
      // hdrPortion
      // 
      this.hdrPortion.Text = "Total Smaller Units (Smaller + Full)";
      this.hdrPortion.Width = 120;
      // 
      // hdrValue
      // 
      this.hdrValue.Text = "Total Value (Excl)";
      this.hdrValue.Width = 110;
      // 
      // hdrAvgPrice
      // 
      this.hdrAvgPrice.Text = "Average Cost (Excl)";
      this.hdrAvgPrice.Width = 110;
      // 
      // CloseButton
      // 
      this.CloseButton.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
      this.CloseButton.Location = new System.Drawing.Point( 811, 467 );
      this.CloseButton.Name = "CloseButton";
      this.CloseButton.Size = new System.Drawing.Size( 80, 25 );
      this.CloseButton.TabIndex = 5;
      this.CloseButton.Text = "Close";
      this.CloseButton.UseVisualStyleBackColor = true;
      this.CloseButton.Click += new System.EventHandler( this.CloseButton_Click );
      // 
      // SubCategoriesComboBox
      // 
      this.SubCategoriesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.SubCategoriesComboBox.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
      this.SubCategoriesComboBox.FormattingEnabled = true;
      this.SubCategoriesComboBox.Location = new System.Drawing.Point( 116, 70 );
      this.SubCategoriesComboBox.Name = "SubCategoriesComboBox";
      this.SubCategoriesComboBox.Size = new System.Drawing.Size( 137, 21 );
      this.SubCategoriesComboBox.TabIndex = 7;
      this.SubCategoriesComboBox.SelectedIndexChanged += new System.EventHandler( this.SubCategoriesComboBox_SelectedIndexChanged );
      // 
      // StorageAreaComboBox
      // 
      this.StorageAreaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.StorageAreaComboBox.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
      this.StorageAreaComboBox.FormattingEnabled = true;
      this.StorageAreaComboBox.Location = new System.Drawing.Point( 116, 16 );
      this.StorageAreaComboBox.Name = "StorageAreaComboBox";
      this.StorageAreaComboBox.Size = new System.Drawing.Size( 137, 21 );
      this.StorageAreaComboBox.TabIndex = 8;
      this.StorageAreaComboBox.SelectedIndexChanged += new System.EventHandler( this.StorageAreaComboBox_SelectedIndexChanged );
      // 
      // CategoriesComboBox
      // 
      this.CategoriesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.CategoriesComboBox.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
      this.CategoriesComboBox.FormattingEnabled = true;
      this.CategoriesComboBox.Location = new System.Drawing.Point( 116, 43 );
      this.CategoriesComboBox.Name = "CategoriesComboBox";
      this.CategoriesComboBox.Size = new System.Drawing.Size( 137, 21 );
      this.CategoriesComboBox.TabIndex = 9;
      this.CategoriesComboBox.SelectedIndexChanged += new System.EventHandler( this.CategoriesComboBox_SelectedIndexChanged );
      // 
      // StorageAreaLabel
      // 
      this.StorageAreaLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
      this.StorageAreaLabel.Location = new System.Drawing.Point( 31, 14 );
      this.StorageAreaLabel.Name = "StorageAreaLabel";
      this.StorageAreaLabel.Size = new System.Drawing.Size( 81, 23 );
      this.StorageAreaLabel.TabIndex = 10;
      this.StorageAreaLabel.Text = "Storage Area :";
      this.StorageAreaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // CategoryLabel
      // 
      this.CategoryLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
      this.CategoryLabel.Location = new System.Drawing.Point( 34, 41 );
      this.CategoryLabel.Name = "CategoryLabel";
      this.CategoryLabel.Size = new System.Drawing.Size( 78, 23 );
      this.CategoryLabel.TabIndex = 11;
      this.CategoryLabel.Text = "Category :";
      this.CategoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // SubCategoryLabel
      // 
      this.SubCategoryLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
      this.SubCategoryLabel.Location = new System.Drawing.Point( 25, 67 );
      this.SubCategoryLabel.Name = "SubCategoryLabel";
      this.SubCategoryLabel.Size = new System.Drawing.Size( 85, 23 );
      this.SubCategoryLabel.TabIndex = 12;
      this.SubCategoryLabel.Text = "Sub Category :";
      this.SubCategoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // FilterGroupBox
      // 
      this.FilterGroupBox.Controls.Add( this.SearchButton );
      this.FilterGroupBox.Controls.Add( this.ClearFilterButton );
      this.FilterGroupBox.Controls.Add( this.SubCategoriesComboBox );
      this.FilterGroupBox.Controls.Add( this.StorageAreaComboBox );
      this.FilterGroupBox.Controls.Add( this.StorageAreaLabel );
      this.FilterGroupBox.Controls.Add( this.SubCategoryLabel );
      this.FilterGroupBox.Controls.Add( this.SearchTextBox );
      this.FilterGroupBox.Controls.Add( this.CategoriesComboBox );
      this.FilterGroupBox.Controls.Add( this.SearchLabel );
      this.FilterGroupBox.Controls.Add( this.CategoryLabel );
      this.FilterGroupBox.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
      this.FilterGroupBox.Location = new System.Drawing.Point( 12, 394 );
      this.FilterGroupBox.Name = "FilterGroupBox";
      this.FilterGroupBox.Size = new System.Drawing.Size( 497, 98 );
      this.FilterGroupBox.TabIndex = 13;
      this.FilterGroupBox.TabStop = false;
      this.FilterGroupBox.Text = "Filter";
      // 
      // SearchButton
      // 
      this.SearchButton.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
      this.SearchButton.Location = new System.Drawing.Point( 407, 40 );
      this.SearchButton.Name = "SearchButton";
      this.SearchButton.Size = new System.Drawing.Size( 80, 25 );
      this.SearchButton.TabIndex = 20;
      this.SearchButton.Text = "Search";
      this.SearchButton.UseVisualStyleBackColor = true;
      this.SearchButton.Click += new System.EventHandler( this.SearchButton_Click );
      // 
      // ClearFilterButton
      // 
      this.ClearFilterButton.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
      this.ClearFilterButton.Location = new System.Drawing.Point( 407, 67 );
      this.ClearFilterButton.Name = "ClearFilterButton";
      this.ClearFilterButton.Size = new System.Drawing.Size( 80, 25 );
      this.ClearFilterButton.TabIndex = 19;
      this.ClearFilterButton.Text = "Clear Filter";
      this.ClearFilterButton.UseVisualStyleBackColor = true;
      this.ClearFilterButton.Click += new System.EventHandler( this.ClearFilterButton_Click );
      // 
      // SearchTextBox
      // 
      this.SearchTextBox.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
      this.SearchTextBox.Location = new System.Drawing.Point( 350, 16 );
      this.SearchTextBox.Name = "SearchTextBox";
      this.SearchTextBox.Size = new System.Drawing.Size( 137, 20 );
      this.SearchTextBox.TabIndex = 16;
      // 
      // SearchLabel
      // 
      this.SearchLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
      this.SearchLabel.Location = new System.Drawing.Point( 259, 14 );
      this.SearchLabel.Name = "SearchLabel";
      this.SearchLabel.Size = new System.Drawing.Size( 96, 18 );
      this.SearchLabel.TabIndex = 16;
      this.SearchLabel.Text = "Search Product :";
      this.SearchLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // TotalValueLabel
      // 
      this.TotalValueLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
      this.TotalValueLabel.Location = new System.Drawing.Point( 694, 394 );
      this.TotalValueLabel.Name = "TotalValueLabel";
      this.TotalValueLabel.Size = new System.Drawing.Size( 197, 23 );
      this.TotalValueLabel.TabIndex = 14;
      this.TotalValueLabel.Text = "label1";
      this.TotalValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // ShowBulkProductsButton
      // 
      this.ShowBulkProductsButton.Location = new System.Drawing.Point( 515, 438 );
      this.ShowBulkProductsButton.Name = "ShowBulkProductsButton";
      this.ShowBulkProductsButton.Size = new System.Drawing.Size( 127, 25 );
      this.ShowBulkProductsButton.TabIndex = 18;
      this.ShowBulkProductsButton.Text = "Show Bulk Products";
      this.ShowBulkProductsButton.UseVisualStyleBackColor = true;
      this.ShowBulkProductsButton.Click += new System.EventHandler( this.ShowBulkProductsButton_Click );
      // 
      // PrintStockOnHandButton
      // 
      this.PrintStockOnHandButton.Location = new System.Drawing.Point( 515, 469 );
      this.PrintStockOnHandButton.Name = "PrintStockOnHandButton";
      this.PrintStockOnHandButton.Size = new System.Drawing.Size( 127, 23 );
      this.PrintStockOnHandButton.TabIndex = 19;
      this.PrintStockOnHandButton.Text = "Generate Report";
      this.PrintStockOnHandButton.UseVisualStyleBackColor = true;
      this.PrintStockOnHandButton.Click += new System.EventHandler( this.PrintStockOnHandButton_Click );
      // 
      // checkBoxShowCost
      // 
      this.checkBoxShowCost.AutoSize = true;
      this.checkBoxShowCost.Location = new System.Drawing.Point( 779, 420 );
      this.checkBoxShowCost.Name = "checkBoxShowCost";
      this.checkBoxShowCost.Size = new System.Drawing.Size( 112, 17 );
      this.checkBoxShowCost.TabIndex = 20;
      this.checkBoxShowCost.Text = "Show Cost Values";
      this.checkBoxShowCost.UseVisualStyleBackColor = true;
      this.checkBoxShowCost.CheckedChanged += new System.EventHandler( this.checkBoxShowCost_CheckedChanged );
      // 
      // StockOnHand
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 923, 524 );
      this.Controls.Add( this.checkBoxShowCost );
      this.Controls.Add( this.PrintStockOnHandButton );
      this.Controls.Add( this.ShowBulkProductsButton );
      this.Controls.Add( this.FilterGroupBox );
      this.Controls.Add( this.CloseButton );
      this.Controls.Add( this.TotalValueLabel );
      this.Controls.Add( this.StockListView );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "StockOnHand";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Stock On Hand";
      this.FilterGroupBox.ResumeLayout( false );
      this.FilterGroupBox.PerformLayout();
      this.ResumeLayout( false );
      this.PerformLayout();

    }
    #endregion
  }
}
