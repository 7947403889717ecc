/*
 * Shows a picker that fills one drop-down list from the cached data of the active venue: products,
 * product types (categories) or storage areas. It reports the ID of the chosen entry through
 * SelectedID. Each constructor builds the controls and, only when the database is active, calls
 * initialise. That method picks the title, label text and filter from the products flag and the
 * showType value. The list holds names only, so AddButton_Click maps the chosen name back to an ID
 * by searching the same cache again, with mStorageAreas, then mProduct, deciding which collection
 * is searched.
 */
namespace WelroVex
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    public class SulAddToGrid : SdlBase.FormTemplate
    {
        /// <summary>
        /// Chooses the subset initialise lists, and its meaning depends on the products flag. In
        /// product mode only All, RecipeProducts, Other, SmallUnits and VolumeWeightProducts have a
        /// filter, and any other value leaves the list empty. In category mode, StorageAreas,
        /// Accommodation, Conference, Other, OtherRecipes, Minibar and All each select entries.
        /// </summary>
        public enum showType
        {
            All = 0,
            Accommodation = 1,
            Conference = 2,
            Minibar = 3,
            Other = 4,
            RecipeProducts = 5,
            OtherRecipes = 6,
            SmallUnits = 7,
            StorageAreas = 8,
            VolumeWeightProducts = 9,
        }

        /// <summary>
        /// ID of the picked product, product type or storage area, set by AddButton_Click. It is -1
        /// after Cancel or when the chosen name matches nothing. It is 0 if the database was
        /// inactive at construction, because initialise never ran.
        /// </summary>
        public int SelectedID
        {
            get { return mSelectedID; }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Lists every qualifying product or category of the active venue (showType.All). Here
        /// mMeasurementTypeID stays 0 and storage-area mode stays off.
        /// </summary>
        public SulAddToGrid(bool products)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Returning here skips initialise, so the list stays empty and SelectedID reads 0
            // rather than -1.
            if (!SdlBase.SdlDB.Active)
            {
                return;
            }

            this.initialise(products, showType.All);
        }

        /// <summary>
        /// Used for the product filters that compare MeasurementTypeID (SmallUnits and
        /// VolumeWeightProducts). The ID must be stored before initialise runs, because those
        /// filters read it there.
        /// </summary>
        public SulAddToGrid(bool products, showType pShowOnly, int pMeasurementTypeID)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            if (!SdlBase.SdlDB.Active)
            {
                return;
            }

            this.mMeasurementTypeID = pMeasurementTypeID;
            this.initialise(products, pShowOnly);
        }

        /// <summary>
        /// Lists categories or, for showType.StorageAreas, storage areas. It is the only
        /// constructor that sets mStorageAreas, which AddButton_Click checks before mProduct.
        /// </summary>
        public SulAddToGrid(showType pShowOnly)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            if (!SdlBase.SdlDB.Active)
            {
                return;
            }

            this.mProduct = false;
            this.mStorageAreas = (pShowOnly == showType.StorageAreas ? true : false);
            this.initialise(this.mProduct, pShowOnly);
        }

        /// <summary>
        /// Resets the result, then fills AddComboBox between BeginUpdate and EndUpdate so the
        /// control is not redrawn for each item. Products mode filters SdlCache.Products by the
        /// active venue plus a rule for each showType. Other modes list active storage areas or
        /// active product types of the active venue. Only names are added, so two entries with the
        /// same name appear twice and both resolve to the first cached match on Add.
        /// </summary>
        private void initialise(bool products, showType pShowOnly)
        {
            this.mSelectedID = -1;
            this.mProduct = products;

            if (!SdlBase.SdlDB.Active)
            {
                return;
            }

            this.AddComboBox.BeginUpdate();
            this.AddComboBox.Items.Clear();

            if (this.mProduct)
            {
                this.Text = "Add Product";
                this.label1.Text = "Product :";
                // Lists active recipes only, with no ProductID >= 1000 threshold and no
                // accommodation or conference exclusion, unlike the other product filters.
                if (pShowOnly == showType.RecipeProducts)
                {
                    foreach (SdlBase.SemperWCF.SdhProduct tempProdRow in SdlBase.SdlCache.Products)
                    {
                        if (tempProdRow.VenueID == SdlBase.SdlCache.ActiveVenueID)
                        {
                            if (tempProdRow.IsActive)
                            {
                                if (tempProdRow.IsRecipe)
                                {
                                    this.AddComboBox.Items.Add(tempProdRow.Name);
                                }
                            }
                        }
                    }
                }
                else if (pShowOnly == showType.Other)
                {
                    foreach (SdlBase.SemperWCF.SdhProduct tempProdRow in SdlBase.SdlCache.Products)
                    {
                        if (tempProdRow.VenueID == SdlBase.SdlCache.ActiveVenueID)
                        {
                            if (tempProdRow.IsActive && !tempProdRow.IsRecipe)
                            {
                                // Only products with ID 1000 or above qualify, excluding those the
                                // cache classes as accommodation or conference. This is the same
                                // rule as showType.All below, but recipes are also excluded here.
                                if (tempProdRow.ProductID >= 1000)
                                {
                                    if (!SdlBase.SdlCache.IsAccommodation(tempProdRow.ProductID) && !SdlBase.SdlCache.IsConference(tempProdRow.ProductID))
                                    {
                                        this.AddComboBox.Items.Add(tempProdRow.Name);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (pShowOnly == showType.SmallUnits)
                {
                    foreach (SdlBase.SemperWCF.SdhProduct tempProdRow in SdlBase.SdlCache.Products)
                    {
                        if (tempProdRow.VenueID == SdlBase.SdlCache.ActiveVenueID)
                        {
                                if (tempProdRow.IsActive == false && tempProdRow.IsRecipe == false && tempProdRow.MasterProductID <= 0)
                                {
                                    if (tempProdRow.ProductID >= 1000)
                                    {
                                        // mMeasurementTypeID is 0 unless the three-argument
                                        // constructor supplied it, so with the other constructors
                                        // only products whose MeasurementTypeID is 0 match.
                                        if (tempProdRow.IsSmallProduct && tempProdRow.MeasurementTypeID == this.mMeasurementTypeID)
                                        {
                                            this.AddComboBox.Items.Add(tempProdRow.Name);
                                        }
                                    }
                                }
                        }
                    }
                }
                else if (pShowOnly == showType.All)
                {
                    // Unlike Other, recipes are kept in this list.
                    foreach (SdlBase.SemperWCF.SdhProduct tempProdRow in SdlBase.SdlCache.Products)
                    {
                        if (tempProdRow.VenueID == SdlBase.SdlCache.ActiveVenueID)
                        {
                            if (tempProdRow.IsActive)
                            {
                                if (tempProdRow.ProductID >= 1000)
                                {
                                    if (!SdlBase.SdlCache.IsAccommodation(tempProdRow.ProductID) && !SdlBase.SdlCache.IsConference(tempProdRow.ProductID))
                                    {
                                        this.AddComboBox.Items.Add(tempProdRow.Name);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (pShowOnly ==  showType.VolumeWeightProducts)
                {
                    // Only the title changes and label1 keeps "Product :". Active stock items of
                    // the given measurement type that are never sold in smaller units qualify,
                    // with no ProductID threshold.
                    this.Text = "Choose Master Product";
                    var masterProducts = from a in SdlBase.SdlCache.Products
                                   where a.VenueID == SdlBase.SdlCache.ActiveVenueID &&
                                         a.IsActive && 
                                         a.IsStockItem && 
                                         a.MeasurementTypeID == this.mMeasurementTypeID &&
                                         a.NeverSoldSmallerUnits
                                   select a;
                    foreach (var tempProdRow in masterProducts)
                    {
                        this.AddComboBox.Items.Add(tempProdRow.Name);
                    }
                }

            }
            else
            {
                // The first chain only sets captions, using Select for the picking modes and Add
                // Category otherwise. The second chain below fills the list.
                if (pShowOnly == showType.OtherRecipes)
                {
                    this.Text = "Select Category";
                    this.label1.Text = "Category :";
                    AddButton.Text = "Select";
                }
                else if (pShowOnly == showType.Minibar)
                {
                    this.Text = "Select MiniBar";
                    this.label1.Text = "MiniBar :";
                    AddButton.Text = "Select";
                }
                else if (pShowOnly == showType.OtherRecipes)
                {
                    this.Text = "Select Category";
                    this.label1.Text = "Category :";
                    AddButton.Text = "Select";
                }
                else if (pShowOnly == showType.StorageAreas)
                {
                    this.Text = "Select Storage Area";
                    this.label1.Text = "Storage Area :";
                    AddButton.Text = "Select";
                }
                else
                {
                    this.Text = "Add Category";
                    this.label1.Text = "Category :";
                }

                // Storage areas are filtered only by IsActive, not by venue.
                if (pShowOnly == showType.StorageAreas)
                {
                    foreach (SdlBase.SemperWCF.StorageArea tempProdRow in SdlBase.SdlCache.StorageAreas)
                    {
                        if (tempProdRow.IsActive)
                        {
                            this.AddComboBox.Items.Add(tempProdRow.Name);
                        }
                    }
                }
                else
                {
                    foreach (SdlBase.SemperWCF.SdhProductType tempPTRow in SdlBase.SdlCache.ProductTypes)
                    {
                        if (tempPTRow.VenueID == SdlBase.SdlCache.ActiveVenueID)
                        {
                            if (tempPTRow.IsActive)
                            {
                                // Product types below 1000 are never listed, and AddButton_Click
                                // applies the same threshold when mapping the name back.
                                if (tempPTRow.ProductTypeID >= 1000)
                                {
                                    // At most one branch adds each type. With RecipeProducts,
                                    // SmallUnits or VolumeWeightProducts no branch matches and the
                                    // list stays empty.
                                    if (pShowOnly == showType.Accommodation && tempPTRow.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.Accommodation)
                                    {
                                        this.AddComboBox.Items.Add(tempPTRow.Name);
                                    }
                                    else if (pShowOnly == showType.Conference && tempPTRow.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.Conference)
                                    {
                                        this.AddComboBox.Items.Add(tempPTRow.Name);
                                    }
                                    else if ((pShowOnly == showType.Other || pShowOnly == showType.OtherRecipes) && tempPTRow.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.Miscellaneous)
                                    {
                                        this.AddComboBox.Items.Add(tempPTRow.Name);
                                    }
                                    else if (pShowOnly == showType.Minibar && tempPTRow.IsMiniBar == true)
                                    {
                                        this.AddComboBox.Items.Add(tempPTRow.Name);
                                    }
                                    else if (pShowOnly == showType.All)
                                    {
                                        this.AddComboBox.Items.Add(tempPTRow.Name);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Setting Sorted after filling sorts the items already added alphabetically, so the
            // cache order does not carry over.
            this.AddComboBox.Sorted = true;
            this.AddComboBox.EndUpdate();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(SulAddToGrid));
            this.AddComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.AddButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // AddComboBox
            // 
            this.AddComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.AddComboBox, "AddComboBox");
            this.AddComboBox.Name = "AddComboBox";
            this.AddComboBox.SelectedIndexChanged += new System.EventHandler(this.AddComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // AddButton
            // 
            resources.ApplyResources(this.AddButton, "AddButton");
            this.AddButton.Name = "AddButton";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // SulAddToGrid
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.AddComboBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SulAddToGrid";
            this.Load += new System.EventHandler(this.SulAddToGrid_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Keeps Add unusable while nothing is selected; AddButton_Click still rechecks
        /// SelectedItem itself.
        /// </summary>
        private void AddComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.AddButton.Enabled = (this.AddComboBox.SelectedItem != null);
        }

        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            // -1 tells the caller that nothing was chosen.
            this.mSelectedID = -1;
            this.Close();
        }

        private void AddButton_Click(object sender, System.EventArgs e)
        {
            if (this.AddComboBox.SelectedItem == null)
            {
                return;
            }

            // Storage-area mode is tested first; mProduct is false in that mode anyway.
            if (this.mStorageAreas)
            {
                foreach (SdlBase.SemperWCF.StorageArea tempArea in SdlBase.SdlCache.StorageAreas)
                {
                    if (this.AddComboBox.SelectedItem.ToString() == tempArea.Name)
                    {
                        this.mSelectedID = tempArea.AreaID;
                        break;
                    }
                }
            }
            else if (this.mProduct)
            {
                // Matches only by venue and display name, not by the active, recipe or ID filters
                // used to build the list. The first product with that name wins and break stops
                // the search. If nothing matches, mSelectedID keeps the -1 set by initialise.
                foreach (SdlBase.SemperWCF.SdhProduct tempProdRow in SdlBase.SdlCache.Products)
                {
                    if (tempProdRow.VenueID == SdlBase.SdlCache.ActiveVenueID && this.AddComboBox.SelectedItem.ToString() == tempProdRow.Name)
                    {
                        this.mSelectedID = tempProdRow.ProductID;
                        break;
                    }
                }
            }
            else
            {
                // Applies the same venue check and 1000 threshold as the list builder, so a chosen
                // name maps only to a type that could have been listed.
                foreach (SdlBase.SemperWCF.SdhProductType tempPTRow in SdlBase.SdlCache.ProductTypes)
                {
                    if (tempPTRow.VenueID == SdlBase.SdlCache.ActiveVenueID && tempPTRow.ProductTypeID >= 1000 && this.AddComboBox.SelectedItem.ToString() == tempPTRow.Name)
                    {
                        this.mSelectedID = tempPTRow.ProductTypeID;
                        break;
                    }
                }
            }

            // Closes in every case, including when no entry matched, so callers must check
            // SelectedID for -1.
            this.Close();
        }

        /// <summary>
        /// True when listing products; selects the product lookup in AddButton_Click.
        /// </summary>
        private bool mProduct;

        /// <summary>
        /// True only when built with showType.StorageAreas through the single-argument constructor.
        /// </summary>
        private bool mStorageAreas;

        /// <summary>
        /// Measurement type compared by the SmallUnits and VolumeWeightProducts product filters; it
        /// is 0 unless passed to the constructor.
        /// </summary>
        private int mMeasurementTypeID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button CloseButton;
        private Button AddButton;
        private ComboBox AddComboBox;

        private int mSelectedID;

        private void SulAddToGrid_Load(object sender, EventArgs e)
        {

        }
    }
}
