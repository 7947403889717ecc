/*
 * Shows a dialog that loads one custom room rate from the database server, lets the user edit its
 * price lines and extra-product prices in two grids, and saves it back. Every constructor calls
 * initialise, which loads the rate, wires the OK and Cancel callbacks, builds the grid columns and
 * then fills the grids, in that order. The rates table holds every price line in one fixed order,
 * and a row filter shows only the lines for the chosen rate type. okClicked reads the rows back by
 * that same position. The public members expose the rate, its ID, whether its total changed and
 * the complimentary flag.
 */
#region USING DIRECTIVES

using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using SdlBase;
using SdlBase.SemperWCF;

using WelroVex;
using SdlBase.SemperWCF.Structs;

#endregion

namespace WelroVex
{
    /// <summary>
    /// Form for viewing and editing a custom room rate.
    /// </summary>
    public class SolberexCustomRate : SdlBase.FormTemplate
    {
        #region CONSTANTS AND VARIABLES

        private SulOkCancel SulOkCancel;
        /// <summary>
        /// Set in okClicked when the sum of all price fields differs from the sum before the edit.
        /// </summary>
        private bool mCustomRateChanged = false;
        /// <summary>
        /// When true, the Adult4 to Adult9p lines are neither shown nor written back, and the
        /// package box is disabled.
        /// </summary>
        private bool mLockedByCRS = false;
        /// <summary>
        /// Starts as the reservation's complimentary state; okClicked sets it true when the user
        /// accepts turning a zero price into a complimentary reservation.
        /// </summary>
        public bool mIsComplimentary = false;

        private SdhCustomRate mCustomRate = null;

        public int CustomRateID
        {
            // Returns -1 when no rate was loaded, for example when the database was inactive
            // during construction.
            get { if (mCustomRate == null) return -1; else return mCustomRate.CustomRateID; }
        }

        public bool CustomRateChanged
        {
            get { return mCustomRateChanged; }
            set { mCustomRateChanged = value; }
        }

        public SdhCustomRate CustomRate
        {
            get { return mCustomRate; }
        }
        /// <summary>
        /// Views over the two tables; the grids bind to these so that the rates view's row filter
        /// can hide lines.
        /// </summary>
        private DataView mRatesDataView = null;
        private DataView mProductsDataView = null;

        private DataTable mRatesDataTable = new DataTable();
        private DataTable mProductsDataTable = new DataTable();

        private DataGridTableStyle mRatesTableStyle = new DataGridTableStyle();
        private DataGridTableStyle mProductsTableStyle = new DataGridTableStyle();
        private System.Windows.Forms.RadioButton PerUnitRadioButton;
        private System.Windows.Forms.RadioButton PerPersonRadioButton;
        private System.Windows.Forms.RadioButton SlidingRadioButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGrid RatesDataGrid;
        private System.Windows.Forms.CheckBox checkBoxPackage;
        private System.Windows.Forms.DataGrid ProductsDataGrid;
        private Label labelPackageNote;
        private TextBox PackageNameTextBox;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// When false, OK closes with an OK result without saving.
        /// </summary>
        private bool mMaySave = true;
        /// <summary>
        /// Set only by the third constructor; it makes Cancel save the current values instead of
        /// just closing.
        /// </summary>
        private bool mCreateOnCancel = false;
        /// <summary>
        /// Set by the create-on-cancel path so that okClicked skips the package-name and zero-price
        /// prompts.
        /// </summary>
        private bool mIgnoreMessages = false;

        #endregion

        #region CONSTRUCTORS AND DESTRUCTORS

        //custom rate
        public SolberexCustomRate(int pCustomRateID, bool pMayEdit, bool pIsResComplimentary)
        {
            InitializeComponent();

            initialise(false, pCustomRateID, pMayEdit, pIsResComplimentary);
        }
        public SolberexCustomRate(SdhReservation pRes, bool pMayEdit, bool pIsResComplimentary)
        {
            InitializeComponent();

            // The lock state comes from the reservation, and the rate loaded is the one the
            // reservation references.
            initialise(SdlCache.IsLockedByCRS(pRes), pRes.CustomRateID, pMayEdit, pIsResComplimentary);
        }

        public SolberexCustomRate(bool pLockedByCRS, int pCustomRateID, bool pMayEdit, bool pIsResComplimentary, bool pCreateOnCancel)
        {
            InitializeComponent();

            mCreateOnCancel = pCreateOnCancel;

            initialise(pLockedByCRS, pCustomRateID, pMayEdit, pIsResComplimentary);
        }

        #endregion

        #region METHODS

        private void initialise(bool pLockedByCRS, int pCustomRateID, bool pMayEdit, bool pIsResComplimentary)
        {
            // With no database the form stays empty: mCustomRate stays null and no OK or Cancel
            // callbacks are wired.
            if (!SdlDB.Active) return;

            mLockedByCRS = pLockedByCRS;

            mCustomRate = SdlDB.DBServer.LoadCustomRates(pCustomRateID);
            mIsComplimentary = pIsResComplimentary;

            this.SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(okClicked);
            this.SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(cancelClicked);
            // Cleared after wiring so that the dialog starts in an unchanged state.
            this.SulOkCancel.Changed = false;

            PackageNameTextBox.Text = mCustomRate.PackageName;
            // Setting Checked fires checkBoxPackage_CheckedChanged only if the value changes from
            // the unchecked default; the handler then enables the name box and the products grid.
            checkBoxPackage.Checked = mCustomRate.IsPackage;

            // Columns must exist before loadData adds rows, because fillGrid assigns values by
            // column position.
            createGridColumns();
            loadData();

            // The package flag can't be changed on CRS-locked rates; the edit check below may
            // disable it as well.
            checkBoxPackage.Enabled = !mLockedByCRS;

            // Read-only mode: the grids can't be edited, OK is hidden and Cancel becomes Close, so
            // the only way out is cancelClicked, which still saves when mCreateOnCancel is set.
            if (!pMayEdit)
            {
                checkBoxPackage.Enabled = false;
                RatesDataGrid.ReadOnly = true;
                ProductsDataGrid.ReadOnly = true;
                SulOkCancel.OKButton.Visible = false;
                SulOkCancel.CancelButton.Text = "Close";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region WINDOWS FORM DESIGNER GENERATED CODE

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexCustomRate));
            this.PerUnitRadioButton = new System.Windows.Forms.RadioButton();
            this.PerPersonRadioButton = new System.Windows.Forms.RadioButton();
            this.SlidingRadioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.RatesDataGrid = new System.Windows.Forms.DataGrid();
            this.checkBoxPackage = new System.Windows.Forms.CheckBox();
            this.ProductsDataGrid = new System.Windows.Forms.DataGrid();
            this.labelPackageNote = new System.Windows.Forms.Label();
            this.SulOkCancel = new WelroVex.SulOkCancel();
            this.PackageNameTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.RatesDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductsDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // PerUnitRadioButton
            // 
            resources.ApplyResources(this.PerUnitRadioButton, "PerUnitRadioButton");
            this.PerUnitRadioButton.Name = "PerUnitRadioButton";
            this.PerUnitRadioButton.CheckedChanged += new System.EventHandler(this.SlidingRadioButton_CheckedChanged);
            // 
            // PerPersonRadioButton
            // 
            resources.ApplyResources(this.PerPersonRadioButton, "PerPersonRadioButton");
            this.PerPersonRadioButton.Name = "PerPersonRadioButton";
            this.PerPersonRadioButton.CheckedChanged += new System.EventHandler(this.SlidingRadioButton_CheckedChanged);
            // 
            // SlidingRadioButton
            // 
            resources.ApplyResources(this.SlidingRadioButton, "SlidingRadioButton");
            this.SlidingRadioButton.Checked = true;
            this.SlidingRadioButton.Name = "SlidingRadioButton";
            this.SlidingRadioButton.TabStop = true;
            this.SlidingRadioButton.CheckedChanged += new System.EventHandler(this.SlidingRadioButton_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // RatesDataGrid
            // 
            resources.ApplyResources(this.RatesDataGrid, "RatesDataGrid");
            this.RatesDataGrid.CaptionVisible = false;
            this.RatesDataGrid.DataMember = "";
            this.RatesDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.RatesDataGrid.Name = "RatesDataGrid";
            // 
            // checkBoxPackage
            // 
            resources.ApplyResources(this.checkBoxPackage, "checkBoxPackage");
            this.checkBoxPackage.Name = "checkBoxPackage";
            this.checkBoxPackage.UseVisualStyleBackColor = true;
            this.checkBoxPackage.CheckedChanged += new System.EventHandler(this.checkBoxPackage_CheckedChanged);
            // 
            // ProductsDataGrid
            // 
            resources.ApplyResources(this.ProductsDataGrid, "ProductsDataGrid");
            this.ProductsDataGrid.CaptionVisible = false;
            this.ProductsDataGrid.DataMember = "";
            this.ProductsDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.ProductsDataGrid.Name = "ProductsDataGrid";
            // 
            // labelPackageNote
            // 
            resources.ApplyResources(this.labelPackageNote, "labelPackageNote");
            this.labelPackageNote.Name = "labelPackageNote";
            // 
            // SulOkCancel
            // 
            resources.ApplyResources(this.SulOkCancel, "SulOkCancel");
            this.SulOkCancel.Changed = false;
            this.SulOkCancel.Name = "SulOkCancel";
            // 
            // PackageNameTextBox
            // 
            resources.ApplyResources(this.PackageNameTextBox, "PackageNameTextBox");
            this.PackageNameTextBox.Name = "PackageNameTextBox";
            // 
            // SolberexCustomRate
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.labelPackageNote);
            this.Controls.Add(this.ProductsDataGrid);
            this.Controls.Add(this.PackageNameTextBox);
            this.Controls.Add(this.checkBoxPackage);
            this.Controls.Add(this.PerUnitRadioButton);
            this.Controls.Add(this.PerPersonRadioButton);
            this.Controls.Add(this.SlidingRadioButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RatesDataGrid);
            this.Controls.Add(this.SulOkCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SolberexCustomRate";
            ((System.ComponentModel.ISupportInitialize)(this.RatesDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductsDataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region LOADING AND INITIALISING DATA
        /// <summary>
        /// Builds each table's columns and view once; the Columns.Count check stops repeated calls
        /// from adding duplicate columns, while addStyles rebuilds the grid styles on every call.
        /// </summary>
        private void createGridColumns()
        {
            if (!SdlDB.Active) return;

            if (mRatesDataTable.Columns.Count <= 0)
            {
                mRatesTableStyle.MappingName = RatesDataGrid.DataMember;
                RatesDataGrid.TableStyles.Add(mRatesTableStyle);

                // Rates table layout: label, then price; okClicked reads the price at index 1.
                mRatesDataTable.Columns.Add(new DataColumn("RateText", typeof(String)));
                mRatesDataTable.Columns.Add(new DataColumn("Rate", typeof(Decimal)));

                // Adding and deleting rows through the grid is blocked because okClicked relies on
                // the exact row count and order.
                mRatesDataView = new DataView(mRatesDataTable);
                mRatesDataView.AllowDelete = false;
                mRatesDataView.AllowNew = false;



            }
            if (mProductsDataTable.Columns.Count <= 0)
            {
                mProductsTableStyle.MappingName = ProductsDataGrid.DataMember;
                ProductsDataGrid.TableStyles.Add(mProductsTableStyle);

                // Products table layout: ID, label, price; okClicked reads index 0 and index 2.
                mProductsDataTable.Columns.Add(new DataColumn("ProductID", typeof(Int32)));
                mProductsDataTable.Columns.Add(new DataColumn("RateText", typeof(String)));
                mProductsDataTable.Columns.Add(new DataColumn("Rate", typeof(Decimal)));

                mProductsDataView = new DataView(mProductsDataTable);
                mProductsDataView.AllowDelete = false;
                mProductsDataView.AllowNew = false;


            }
            addStyles();
        }

        /// <summary>
        /// Replaces the column styles of both grids; only the Rate columns are editable, and the
        /// label and ID columns are read-only.
        /// </summary>
        private void addStyles()
        {
            if (!SdlDB.Active) return;

            //Rate Data Grid
            if (mRatesDataTable.Columns.Count > 0)
            {
                // Clearing first lets this method run again without stacking duplicate column
                // styles.
                mRatesTableStyle.GridColumnStyles.Clear();
                RatesDataGrid.TableStyles.Clear();

                DataGridTextBoxColumn Rates = new DataGridTextBoxColumn();
                Rates.Width = 180;
                Rates.ReadOnly = true;
                Rates.HeaderText = "Accommodation";
                Rates.MappingName = "RateText";
                Rates.Alignment = HorizontalAlignment.Left;
                mRatesTableStyle.GridColumnStyles.Add(Rates);

                Rates = new DataGridTextBoxColumn();
                Rates.Width = 70;
                Rates.ReadOnly = false;
                Rates.HeaderText = "Rate";
                Rates.MappingName = "Rate";
                Rates.Alignment = HorizontalAlignment.Center;
                mRatesTableStyle.GridColumnStyles.Add(Rates);


                RatesDataGrid.TableStyles.Add(mRatesTableStyle);
            }

            //Product data grid
            if (mProductsDataTable.Columns.Count > 0)
            {
                mProductsTableStyle.GridColumnStyles.Clear();
                ProductsDataGrid.TableStyles.Clear();

                DataGridTextBoxColumn Products = new DataGridTextBoxColumn();
                // Width 0 hides the product ID while keeping it in each row for okClicked.
                Products.Width = 0;
                Products.ReadOnly = true;
                Products.HeaderText = "ProductID";
                Products.MappingName = "ProductID";
                Products.Alignment = HorizontalAlignment.Left;
                mProductsTableStyle.GridColumnStyles.Add(Products);

                Products = new DataGridTextBoxColumn();
                Products.Width = 180;
                Products.ReadOnly = true;
                Products.HeaderText = "Extra Products";
                Products.MappingName = "RateText";
                Products.Alignment = HorizontalAlignment.Left;
                mProductsTableStyle.GridColumnStyles.Add(Products);

                Products = new DataGridTextBoxColumn();
                Products.Width = 70;
                Products.ReadOnly = false;
                Products.HeaderText = "Rate";
                Products.MappingName = "Rate";
                Products.Alignment = HorizontalAlignment.Center;
                mProductsTableStyle.GridColumnStyles.Add(Products);


                ProductsDataGrid.TableStyles.Add(mProductsTableStyle);
            }



        }

        /// <summary>
        /// Selects the radio button for the stored rate type and fills the rates table with every
        /// price line in a fixed order. It then applies the filter and fills the products table.
        /// The row order here is the contract that okClicked depends on.
        /// </summary>
        private void loadData()
        {
            if (!SdlDB.Active) return;
            if (mCustomRate == null) return;

            Object[] DataSet = null;

            // Rate type codes: 2 is sliding, 1 is per person, 0 is per unit; any other value
            // leaves the current radio button selected, which is Sliding by default.
            if (mCustomRate.RateType == 2) { SlidingRadioButton.Checked = true; }
            else if (mCustomRate.RateType == 1) { PerPersonRadioButton.Checked = true; }
            else if (mCustomRate.RateType == 0) { PerUnitRadioButton.Checked = true; }

            #region RateGrid

            // The grid is unbound while the table is cleared and refilled, then rebound at the
            // end.
            RatesDataGrid.DataSource = null;

            mRatesDataTable.Rows.Clear();

            // Prices go in as two-decimal text and are stored in the Decimal Rate column.
            DataSet = new Object[2];
            DataSet[0] = "Adult1";
            DataSet[1] = mCustomRate.Adult1.ToString("0.00");
            fillGrid(mRatesDataTable, DataSet);

            DataSet = new Object[2];
            DataSet[0] = "Adult2";
            DataSet[1] = mCustomRate.Adult2.ToString("0.00");
            fillGrid(mRatesDataTable, DataSet);

            DataSet = new Object[2];
            DataSet[0] = "Adult3";
            DataSet[1] = mCustomRate.Adult3.ToString("0.00");
            fillGrid(mRatesDataTable, DataSet);

            // CRS-locked rates get only three adult lines, so the table has 17 rows when unlocked
            // and 11 when locked; okClicked skips the same six rows under the same flag.
            if (!mLockedByCRS)
            {
                DataSet = new Object[2];
                DataSet[0] = "Adult4";
                DataSet[1] = mCustomRate.Adult4.ToString("0.00");
                fillGrid(mRatesDataTable, DataSet);


                DataSet = new Object[2];
                DataSet[0] = "Adult5";
                DataSet[1] = mCustomRate.Adult5.ToString("0.00");
                fillGrid(mRatesDataTable, DataSet);


                DataSet = new Object[2];
                DataSet[0] = "Adult6";
                DataSet[1] = mCustomRate.Adult6.ToString("0.00");
                fillGrid(mRatesDataTable, DataSet);


                DataSet = new Object[2];
                DataSet[0] = "Adult7";
                DataSet[1] = mCustomRate.Adult7.ToString("0.00");
                fillGrid(mRatesDataTable, DataSet);


                DataSet = new Object[2];
                DataSet[0] = "Adult8";
                DataSet[1] = mCustomRate.Adult8.ToString("0.00");
                fillGrid(mRatesDataTable, DataSet);

                DataSet = new Object[2];
                DataSet[0] = "Adult9p";
                DataSet[1] = mCustomRate.Adult9p.ToString("0.00");
                fillGrid(mRatesDataTable, DataSet);
            }


            // Child labels come from the active venue, so setFilter builds its match text from the
            // same cache values.
            DataSet = new Object[2];
            DataSet[0] = SdlCache.ActiveVenueChild1Text;
            DataSet[1] = mCustomRate.Child1.ToString("0.00");
            fillGrid(mRatesDataTable, DataSet);

            DataSet = new Object[2];
            DataSet[0] = SdlCache.ActiveVenueChild2Text;
            DataSet[1] = mCustomRate.Child2.ToString("0.00");
            fillGrid(mRatesDataTable, DataSet);

            DataSet = new Object[2];
            DataSet[0] = SdlCache.ActiveVenueChild3Text;
            DataSet[1] = mCustomRate.Child3.ToString("0.00");
            fillGrid(mRatesDataTable, DataSet);

            DataSet = new Object[2];
            DataSet[0] = "Unit";
            DataSet[1] = mCustomRate.Unit.ToString("0.00");
            fillGrid(mRatesDataTable, DataSet);

            DataSet = new Object[2];
            DataSet[0] = "Adultpp";
            DataSet[1] = mCustomRate.Adultpp.ToString("0.00");
            fillGrid(mRatesDataTable, DataSet);

            DataSet = new Object[2];
            // Per-person child labels are the venue child label plus pp, and setFilter matches
            // them the same way.
            DataSet[0] = SdlCache.ActiveVenueChild1Text + "pp";
            DataSet[1] = mCustomRate.Child1pp.ToString("0.00");
            fillGrid(mRatesDataTable, DataSet);

            DataSet = new Object[2];
            DataSet[0] = SdlCache.ActiveVenueChild2Text + "pp";
            DataSet[1] = mCustomRate.Child2pp.ToString("0.00");
            fillGrid(mRatesDataTable, DataSet);

            DataSet = new Object[2];
            DataSet[0] = SdlCache.ActiveVenueChild3Text + "pp";
            DataSet[1] = mCustomRate.Child3pp.ToString("0.00");
            fillGrid(mRatesDataTable, DataSet);

            RatesDataGrid.DataSource = mRatesDataTable;
            RatesDataGrid.SetDataBinding(mRatesDataView, "");

            mRatesDataView.RowFilter = mRatesDataView.RowFilter;
            // Called explicitly because selecting the radio button above raises no event when the
            // stored type matches the one already checked.
            setFilter();
            #endregion

            #region ProductDataGrid
            ProductsDataGrid.DataSource = null;

            mProductsDataTable.Rows.Clear();

            // A product is listed when it is active and marked for custom-rate packages, or when
            // this rate already has a price for it, so inactive products that are already priced
            // still show.
            if (SdlCache.Products != null && SdlCache.Products.Count > 0)
            {
                foreach (SdhProduct oProduct in SdlCache.Products)
                {
                    if ((oProduct.IsActive && oProduct.IsCustomRatePackage) || productExistCustomRate(mCustomRate, oProduct.ProductID))
                    {
                        DataSet = new Object[3];
                        DataSet[0] = oProduct.ProductID;
                        DataSet[1] = oProduct.Name + " - " + oProduct.Description;
                        // The displayed price comes from the server for this rate and product.
                        DataSet[2] = SdlDB.DBServer.GetExtraProductRate(mCustomRate, oProduct.ProductID).ToString("0.00");
                        fillGrid(mProductsDataTable, DataSet);
                    }
                }
            }
            ProductsDataGrid.DataSource = mProductsDataTable;
            ProductsDataGrid.SetDataBinding(mProductsDataView, "");
            #endregion

        }

        /// <summary>
        /// Returns false without a server call when the ID is not positive or the rate has no extra
        /// products; otherwise the server decides.
        /// </summary>
        private bool productExistCustomRate(SdhCustomRate pCustomRate, int productID)
        {
            if (productID <= 0)
                return false;

            if (pCustomRate.ExtraProducts == null || pCustomRate.ExtraProducts.Count <= 0)
                return false;

            return SdlDB.DBServer.ProductExistCustomRate(pCustomRate, productID);
        }
        #endregion

        /// <summary>
        /// Values must follow the table's column order and count, since ItemArray assigns by
        /// position.
        /// </summary>
        private void fillGrid(DataTable pDataTable, Object[] vals)
        {
            if (!SdlDB.Active) return;
            DataRow dr = pDataTable.NewRow();
            dr.ItemArray = vals;
            pDataTable.Rows.Add(dr);
        }

        /// <summary>
        /// Doubles single quotes so that a label such as Kid's becomes Kid''s inside a quoted
        /// RowFilter literal; null is returned unchanged and concatenates as empty text.
        /// </summary>
        private static String escapeFilterValue(String pValue)
        {
            if (pValue == null) return null;
            return pValue.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds the rates view's row filter from the checked radio button; hidden lines keep
        /// their values in the table. Sliding shows Adult1 to Adult9p and the three child lines,
        /// per unit shows only Unit, and per person shows Adultpp and the three child pp lines.
        /// With none checked the filter is empty and every line shows.
        /// </summary>
        private void setFilter()
        {
            if (!SdlDB.Active) return;
            String MyFilter = "";

            if (SlidingRadioButton.Checked)
            {
                MyFilter = "(RateText='Adult1' OR RateText='Adult2' OR RateText='Adult3' OR RateText='Adult4' OR RateText='Adult5' OR RateText='Adult6' OR RateText='Adult7' OR RateText='Adult8' OR RateText='Adult9p' OR RateText='" + escapeFilterValue(SdlCache.ActiveVenueChild1Text) + "' OR RateText='" + escapeFilterValue(SdlCache.ActiveVenueChild2Text) + "' OR RateText='" + escapeFilterValue(SdlCache.ActiveVenueChild3Text) + "')";
            }
            else if (PerUnitRadioButton.Checked)
            {
                MyFilter = MyFilter + "RateText='Unit'";
            }
            else if (PerPersonRadioButton.Checked)
            {
                MyFilter = "(RateText='Adultpp' OR RateText='" + escapeFilterValue(SdlCache.ActiveVenueChild1Text) + "pp' OR RateText='" + escapeFilterValue(SdlCache.ActiveVenueChild2Text) + "pp' OR RateText='" + escapeFilterValue(SdlCache.ActiveVenueChild3Text) + "pp')";
            }

            mRatesDataView.RowFilter = MyFilter;
        }

        /// <summary>
        /// Validates the input, copies the form back into mCustomRate, handles zero prices, then
        /// saves and closes.
        /// </summary>
        private void okClicked()
        {
            // A package needs a non-blank name unless prompts are suppressed; if the name is
            // missing, the form stays open.
            if (checkBoxPackage.Checked && string.IsNullOrEmpty(PackageNameTextBox.Text.Trim()) && !mIgnoreMessages)
            {
                MessageBox.Show(this, "Please enter a package name.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                PackageNameTextBox.Focus();
                PackageNameTextBox.SelectAll();
                return;
            }
            // Total of the rate as loaded, taken before any field is overwritten, for the change
            // check below.
            decimal decRateTotal = getRateTotal();

            mCustomRate.PackageName = PackageNameTextBox.Text;
            mCustomRate.IsPackage = checkBoxPackage.Checked;

            if (SlidingRadioButton.Checked)
                mCustomRate.RateType = 2;
            else if (PerPersonRadioButton.Checked)
                mCustomRate.RateType = 1;
            else if (PerUnitRadioButton.Checked)
                mCustomRate.RateType = 0;

            // Rows are read by position, not by label, in exactly the order loadData added them;
            // rows hidden by the filter are still in the table and are saved too.
            int intIndex = 0;

            mCustomRate.Adult1 = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
            mCustomRate.Adult2 = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
            mCustomRate.Adult3 = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);

            // Same skip as in loadData; when locked, Adult4 to Adult9p keep their loaded values.
            // Example: when locked, rows 0 to 2 are adults, 3 to 5 are children, 6 is Unit, 7 is
            // Adultpp and 8 to 10 are the child pp lines.
            if (!mLockedByCRS)
            {
                mCustomRate.Adult4 = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
                mCustomRate.Adult5 = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
                mCustomRate.Adult6 = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
                mCustomRate.Adult7 = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
                mCustomRate.Adult8 = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
                mCustomRate.Adult9p = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
            }

            mCustomRate.Child1 = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
            mCustomRate.Child2 = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
            mCustomRate.Child3 = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
            mCustomRate.Unit = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
            mCustomRate.Adultpp = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
            mCustomRate.Child1pp = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
            mCustomRate.Child2pp = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);
            mCustomRate.Child3pp = Convert.ToDecimal(mRatesDataTable.Rows[intIndex++].ItemArray[1]);

            Decimal decUnit = 0;
            ExtraProduct extraProduct = new ExtraProduct();
            // The list is rebuilt from the products grid and keeps only rows priced above zero, so
            // entering 0 removes a product from the rate.
            mCustomRate.ExtraProducts = new List<ExtraProduct>();
            if (mProductsDataTable.Rows.Count > 0)
            {
                foreach (DataRow oRow in mProductsDataTable.Rows)
                {
                    decUnit = Convert.ToDecimal(oRow.ItemArray[2]);
                    if (decUnit > 0)
                    {
                        extraProduct.ProductID = Convert.ToInt32(oRow.ItemArray[0]);
                        extraProduct.Unit = decUnit;
                    
                        mCustomRate.ExtraProducts.Add(extraProduct);
                    }
                }
            }

            // The zero check uses the sum of all 17 price fields, including lines hidden by the
            // filter. A non-complimentary reservation is offered conversion, and answering No
            // still saves at zero. A complimentary one is asked to confirm; No returns with the
            // form open, while mCustomRate already holds the edited values.
            if (!mIgnoreMessages && getRateTotal() == 0)
            {
                if (!mIsComplimentary)
                {
                    if (MessageBox.Show(this, "Zero price has been entered. Do you wish to change this reservation type to COMPLIMENTARY ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        mIsComplimentary = true;
                }
                else
                {
                    if (MessageBox.Show(this, "Zero price has been entered.\nDo you wish to continue with a rate set as zero ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        return;
                }
            }
            if (mMaySave)
            {
                // True when the sum changed; an edit that moves money between lines but keeps the
                // same total counts as unchanged. Example: Adult1 going from 100 to 90 and Adult2
                // from 50 to 60 leaves 150, so the flag is false.
                CustomRateChanged = decRateTotal != getRateTotal();

                // The save may replace mCustomRate through ref; a failed save closes the form with
                // a Cancel result.
                if (!SdlDB.DBServer.SaveCustomRates(ref mCustomRate)) DialogResult = DialogResult.Cancel;
                else DialogResult = DialogResult.OK;
            }
            else DialogResult = DialogResult.OK;

            Close();
        }

        /// <summary>
        /// Sums every price field, whatever the rate type or lock state.
        /// </summary>
        private Decimal getRateTotal()
        {
            return mCustomRate.Adult1 + mCustomRate.Adult2 + mCustomRate.Adult3 + mCustomRate.Adult4 + mCustomRate.Adult5 + mCustomRate.Adult6 + mCustomRate.Adult7 + mCustomRate.Adult8 + mCustomRate.Adult9p
                + mCustomRate.Child1 + mCustomRate.Child2 + mCustomRate.Child3 + mCustomRate.Unit + mCustomRate.Adultpp + mCustomRate.Child1pp + mCustomRate.Child2pp + mCustomRate.Child3pp;
        }

        private bool hasValues()
        {
            bool MyHasValues = false;

            return MyHasValues;
        }

        /// <summary>
        /// In create-on-cancel mode, Cancel asks for confirmation and then saves the current values
        /// as a non-package rate: unchecking the box clears the package name, and mIgnoreMessages
        /// skips both prompts in okClicked.
        /// </summary>
        private void cancelClicked()
        {
            if (mCreateOnCancel)
            {
                if (MessageBox.Show(this, "This wil create transaction with zero value.\nDo you wish to continue ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return;

                checkBoxPackage.Checked = false;
                mIgnoreMessages = true;
                okClicked();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        #endregion

        /// <summary>
        /// Shared by all three radio buttons; a switch raises it for the button being unchecked and
        /// for the one being checked, and each call rebuilds the same filter.
        /// </summary>
        private void SlidingRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            setFilter();
        }

        private void checkBoxPackage_CheckedChanged(object sender, EventArgs e)
        {
            // The name box and the products grid are usable only for packages; unchecking also
            // clears the name, which okClicked then saves.
            PackageNameTextBox.Enabled = ProductsDataGrid.Enabled = checkBoxPackage.Checked;

            if (!checkBoxPackage.Checked) PackageNameTextBox.Text = "";
        }
    }
}
