/*
 * Edits one product record in a WinForms user control. One of the initialise overloads loads the
 * product and shows its name, description, type, colours, icon and minibar links, plus a booking
 * time slot for conference types. Save writes the edited values back. The click handlers for icon,
 * type, minibar category and storage area change mProduct directly. Name, description, colours,
 * the active flag and the time slot reach it only through Save, after inputOK passes. Hide and
 * exclude-from-surveys are data-bound, so they flow into mProduct without Save. An existing
 * product loaded by ID gets a clone, and Close hands it to ResetProduct unless a successful Save
 * has cleared it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SharedUtils;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using System.Collections.Generic;


namespace WelroVex
{
    public class SulAccomProduct : UserControl
    {
        // PUBLIC VARIABLES
        #region type public variables
        public SdhProduct mProduct;
        #endregion

        // PRIVATE VARIABLES
        #region type private variables
        private SdhProduct mClonedProduct;
        /// <summary>
        /// Re-entrancy guard for IsActiveCheckBox_CheckedChanged. That handler sets Checked itself,
        /// which raises the event again, and while this flag is set the nested call returns at
        /// once.
        /// </summary>
        private bool mIgnoreDeleteCheckChanged;
        public bool mUpdatePriceButtonClicked = false;
        /// <summary>
        /// Computed in Save from mOldProductID and exposed through ProductTypeIDChanged.
        /// </summary>
        private bool mProductTypeIDChanged = false;
        /// <summary>
        /// Type ID recorded by ChangeButton_Click before an accommodation product's type is
        /// changed. At -1 no change was recorded, so Save reports no type change.
        /// </summary>
        private Int32 mOldProductID = -1;
        #endregion

        #region designer controls
        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.Button Iconbutton;
        private System.Windows.Forms.CheckBox HideCheckBox;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.Label DescLabel;
        private System.Windows.Forms.Button FGColorButton;
        private System.Windows.Forms.Button BGColorButton;
        private System.Windows.Forms.Label ColorLabel;
        private System.Windows.Forms.TextBox DescTextBox;
        private System.Windows.Forms.CheckBox ExcludeSurveysCheckBox;
        private System.Windows.Forms.CheckBox IsActiveCheckBox;
        private System.Windows.Forms.Button ChangeButton;
        private System.Windows.Forms.TextBox TypeTextBox;
        private System.Windows.Forms.Label MainTypeLabel;
        private System.Windows.Forms.TextBox TextBoxMiniBarCategory;
        private System.Windows.Forms.Label MiniBarCategoryLabel;
        private System.Windows.Forms.Label MiniBarStorageAreaLabel;
        private System.Windows.Forms.TextBox TextBoxMiniBarStorageArea;
        private System.Windows.Forms.Button buttonChangeMiniBarStorageArea;
        private System.Windows.Forms.Button buttonChangeMiniBarCategory;
        /// <summary>
        /// Holds the minibar category and storage area controls, so enabling or disabling this
        /// panel covers all of them.
        /// </summary>
        private System.Windows.Forms.Panel MiniBarPanel;
        private System.Windows.Forms.Button ButtonRemoveMiniBarSA;
        private System.Windows.Forms.Button RemoveMiniBarCategoryButton;
        /// <summary>
        /// Holds the start time, end time and interval controls. initProduct shows them only for
        /// conference types, and Save reads them only while this box is visible.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxTimeSlot;
        private System.Windows.Forms.Label labelEndTime;
        private System.Windows.Forms.Label labelStartTime;
        private System.Windows.Forms.ComboBox comboBoxIntervals;
        private System.Windows.Forms.Label labelIntervals;
        private System.Windows.Forms.DateTimePicker EndTimePicker;
        private System.Windows.Forms.DateTimePicker StartTimePicker;
        private System.ComponentModel.IContainer components;
        #endregion

        // PUBLIC FUNCTIONS
        #region WelroVex public functions

        #region SulAccomProduct()
        //
        // Initializes new instance of SulAccomProduct class
        //
        public SulAccomProduct()
        {
            InitializeComponent();
            if ( !SdlDB.Active ) return;
        }
        #endregion SulAccomProduct()

        /// <summary>
        /// Starts a new product from LoadProduct(-1); no clone is taken, so Close leaves it alone.
        /// </summary>
        public void initialise()
        {
            mProduct = SdlDB.DBServer.LoadProduct(-1);
            initProduct();
        }
        /// <summary>
        /// Starts a new product flagged as a recipe and not a stock item, so initProduct handles it
        /// through its recipe branches.
        /// </summary>
        public void initialise(Boolean pIsRecipe)
        {
            mProduct = SdlDB.DBServer.LoadProduct(-1);
            mProduct.IsRecipe = true;
            mProduct.IsStockItem = false;
            initProduct();
        }
        /// <summary>
        /// A prodID of 0 or less builds a new product for prodTypeID through LoadProduct1;
        /// otherwise the cached product is used and a clone is taken for Close. CanBePurchased
        /// comes from the caller either way, though initProduct clears it for IDs 1 to 999.
        /// </summary>
        public void initialise(Int32 prodTypeID,Int32 prodID,Boolean pCanBePurchased)
        {
            if (prodID <= 0)
                mProduct = SdlDB.DBServer.LoadProduct1(prodTypeID, -1);
            else
            {
                mProduct = SdlCache.GetProduct(prodID);
                mClonedProduct = SdlDB.DBServer.ShallowCloseProduct(ref mProduct);
            }
            mProduct.CanBePurchased = pCanBePurchased;
            initProduct();
        }
        /// <summary>
        /// Unlike the overload above, the type and subcategory IDs are written onto the product in
        /// both the new and the existing case, replacing what the cached product held.
        /// </summary>
        public void initialise(Int32 prodTypeID, Int32 prodID, Int32 pSubCategoryID)
        {
            if (prodID <= 0)
                mProduct = SdlDB.DBServer.LoadProduct(-1);
            else
            {
                mProduct = SdlCache.GetProduct(prodID);
                mClonedProduct = SdlDB.DBServer.ShallowCloseProduct(ref mProduct);
            }
            mProduct.ProductTypeID = prodTypeID;
            mProduct.SubCategoryID = pSubCategoryID;
            initProduct();
        }
        /// <summary>
        /// Uses the caller's product object as is, with no clone, so Close will not reset it.
        /// </summary>
        public void initialise(SdhProduct product)
        {
            mProduct = product;
            initProduct();
        }

        #region void initProduct()
        //
        // Display product details on the form elements
        //
        private void initProduct()
        {
          
            // These guards make the method do nothing before a product is set or while the
            // database is inactive, leaving the designer defaults on screen.
            if ( mProduct == null ) return;
            if ( !SdlDB.Active ) return;

            // For a typed product the matching cached type fills the type box and decides which
            // boxes are editable: hide only for accommodation, survey exclusion for all but Other.
            // Accommodation names are capped at 15 characters; other types use the UI column
            // length of SdlProducts.Name, with the same allowed characters.
            if ( mProduct.ProductTypeID > 0 )
            {
                foreach( SdhProductType productType in SdlCache.ProductTypes )
                {
                    if ( productType.ProductTypeID == mProduct.ProductTypeID )
                    {
                        TypeTextBox.Text = productType.Name;

                        HideCheckBox.Enabled = productType.ProductTypeType == ProductTypeTypes.Accommodation;
                        ExcludeSurveysCheckBox.Enabled = productType.ProductTypeType != ProductTypeTypes.Other;

                        if ( productType.ProductTypeType == ProductTypeTypes.Accommodation)
                             SulValidateText.initialise(NameTextBox, 15,
                                                        "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",
                                                        false);
                        else
                           SulValidateText.initialise(NameTextBox, SdlCache.UIColumnLength("SdlProducts", "Name"),
                              "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);

                        break;
                    }
                }
            }
            else if ( ( mProduct.IsRecipe || mProduct.ProductID <= 0 ) && mProduct.ProductTypeID <= 0 )
                SulValidateText.initialise(NameTextBox, SdlCache.UIColumnLength("SdlProducts", "Name"),
                    "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",false);

            // Products with IDs 1 to 999 cannot have their type, hide, survey or active settings
            // changed here, and their CanBePurchased flag is cleared.
            if (mProduct.ProductID > 0 && mProduct.ProductID < 1000)
            {
                ChangeButton.Enabled = HideCheckBox.Enabled = ExcludeSurveysCheckBox.Enabled = IsActiveCheckBox.Enabled = false;
                mProduct.CanBePurchased = false;//don't allow to change it if it is core product
            }

            // A minibar ID of 0 or less leaves the matching text box empty.
            if (mProduct.MiniBarCategoryID > 0)
                TextBoxMiniBarCategory.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.MiniBarCategoryID);
            if (mProduct.MiniBarStorageAreaID > 0)
                TextBoxMiniBarStorageArea.Text = SdlCache.GetStorageAreaName(mProduct.MiniBarStorageAreaID);

            // Description is filled before name because setting the name raises
            // NameTextBox_TextChanged. For a new product that handler copies the name into the
            // description.
            DescTextBox.Text = mProduct.Description;
            NameTextBox.Text = mProduct.Name;
            IsActiveCheckBox.Checked = mProduct.IsActive;
            // These two boxes are bound to the product, so they write straight into mProduct and
            // Save does not copy them.
            HideCheckBox.DataBindings.Add("Checked", (object)mProduct, "IsHidden");
            ExcludeSurveysCheckBox.DataBindings.Add("Checked", (object)mProduct, "ExcludeFromSurveys");

            // Descriptions allow a wider character set than names and are capped at the UI column
            // length of SdlProducts.Description.
            SulValidateText.initialise(DescTextBox, SdlCache.UIColumnLength("SdlProducts", "Description"),
                               "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);

            Iconbutton.ImageList = SdlCache.ImageList;
            Iconbutton.ImageIndex = mProduct.ImageIndex;
            // Colours are rebuilt from the stored RGB bytes. ColorLabel then carries them until
            // Save reads them back.
            Color color = Color.FromArgb(mProduct.ForeColorR,
                                         mProduct.ForeColorG,
                                         mProduct.ForeColorB);
            ColorLabel.ForeColor = color;
            color = Color.FromArgb(mProduct.BackColorR,
                                   mProduct.BackColorG,
                                   mProduct.BackColorB);
            ColorLabel.BackColor = color;

            // The active box is shown only for saved products, those with an ID above 0.
            IsActiveCheckBox.Visible = mProduct.ProductID > 0;

            // A recipe's active box is editable only when GetRecipeProducts for it at the current
            // time returns no entries.
            if ( mProduct.IsRecipe )
                IsActiveCheckBox.Enabled = SdlDB.DBServer.GetRecipeProducts( mProduct.ProductID, DateTime.Now ).Count <= 0;

            MiniBarPanel.Enabled = true;

            // isConf is false for untyped products. Otherwise it comes from the cached type's
            // IsConference flag and toggles the whole time-slot group.
            Boolean isConf = mProduct.ProductTypeID > 0 ? SdlCache.GetProductType(mProduct.ProductTypeID).IsConference : false;
            this.groupBoxTimeSlot.Visible = this.labelStartTime.Visible = this.StartTimePicker.Visible = this.labelEndTime.Visible = 
                this.EndTimePicker.Visible = this.labelIntervals.Visible = this.comboBoxIntervals.Visible= isConf;

            if (isConf)
            {
                this.loadAllBookingIntervals();
                // Empty stored times fall back to the active venue's arrive and depart times,
                // parsed by Convert.ToDateTime. Save writes them back as HH:mm.
                this.StartTimePicker.Value =string.IsNullOrEmpty(mProduct.StartTime) ? Convert.ToDateTime(SdlCache.ActiveVenueCMSTimeArrive) : Convert.ToDateTime(mProduct.StartTime);
                this.EndTimePicker.Value = string.IsNullOrEmpty(mProduct.EndTime) ? Convert.ToDateTime(SdlCache.ActiveVenueCMSTimeDepart) : Convert.ToDateTime(mProduct.EndTime);

            }

            // Inactive products are shown with every input disabled apart from the active box.
            if (!mProduct.IsActive)
            {
                this.disableInactiveProperties();
            }
           

        } // End initProduct()
        #endregion

        #region void GetColor( Boolean front )
        /// <summary>
        /// Opens a colour dialog seeded with ColorLabel's current fore or back colour and keeps the
        /// choice only on OK. The product itself is updated later by Save.
        /// </summary>
        void GetColor( Boolean front )
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.ShowHelp = true;
            colorDialog.Color = front ? ColorLabel.ForeColor : ColorLabel.BackColor;
            if ( colorDialog.ShowDialog() == DialogResult.OK )
            {
                if ( front )
                {
                    ColorLabel.ForeColor = colorDialog.Color;
                }
                else
                {
                    ColorLabel.BackColor = colorDialog.Color;
                }
            }
        } // End GetColor()
        #endregion

        /// <summary>
        /// Disposes the designer's component container before the base control's own cleanup.
        /// </summary>
        protected override void Dispose( Boolean disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Disables each direct child; controls inside MiniBarPanel and groupBoxTimeSlot follow
        /// their disabled container. The active box is re-enabled afterwards.
        /// </summary>
        private void disableInactiveProperties()
        {
            foreach (Control control in this.Controls)
            {
                control.Enabled = false;
            }
            this.IsActiveCheckBox.Enabled = true;
            

        }

        /// <summary>
        /// Set by Save: true when mOldProductID holds a type ID above 0 that differs from the
        /// product's type at save time.
        /// </summary>
        public Boolean ProductTypeIDChanged
        {
            get
            {
                return mProductTypeIDChanged;
            }
            set
            {
                mProductTypeIDChanged = value;
            }
        }
        /// <summary>
        /// Carries the type ID recorded by ChangeButton_Click. Callers may also set it, which
        /// changes what Save reports.
        /// </summary>
        public Int32 OldProductID
        {
            get
            {
                return mOldProductID;
            }
            set
            {
                mOldProductID = value;
            }
        }

        /// <summary>
		/// Loads predefined booking intervals types into the drop down box
		/// </summary>
		private void loadAllBookingIntervals()
        {
            // Offers 15, 30, 45, 60 and 120 minutes, with 30 as the fallback: it is selected when
            // 15 did not match, and a later match on 45, 60 or 120 replaces it. For example a
            // stored 60 selects 1 Hour, while 0 or 90 leaves 30 min selected.
            this.comboBoxIntervals.Items.Clear();
            SdlCache.ComboStruct cs = new SdlCache.ComboStruct();
            cs.mDesc = "15 min";
            cs.mID = 15;
            this.comboBoxIntervals.Items.Add(cs);
            if(mProduct.BookingIntervalID == 15) comboBoxIntervals.SelectedItem = cs;

            cs.mDesc = "30 min";
            cs.mID = 30;
            this.comboBoxIntervals.Items.Add(cs);
            if(this.comboBoxIntervals.SelectedItem == null) comboBoxIntervals.SelectedItem = cs;

            cs.mDesc = "45 min";
            cs.mID = 45;
            this.comboBoxIntervals.Items.Add(cs);
            if(mProduct.BookingIntervalID == 45) comboBoxIntervals.SelectedItem = cs;

            cs.mDesc = "1 Hour";
            cs.mID = 60;
            this.comboBoxIntervals.Items.Add(cs);
            if(mProduct.BookingIntervalID == 60) comboBoxIntervals.SelectedItem = cs;

            cs.mDesc = "2 Hours";
            cs.mID = 120;
            this.comboBoxIntervals.Items.Add(cs);
            if(mProduct.BookingIntervalID == 120) comboBoxIntervals.SelectedItem = cs;
        }

        #region InitializeComponent()
        /// <summary>
        /// Designer layout: each control's text, position and size come from the resource file
        /// through ApplyResources, and event handlers are wired here. Layout is suspended on the
        /// panel, the group box and the control while children are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SulAccomProduct));
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.Iconbutton = new System.Windows.Forms.Button();
            this.HideCheckBox = new System.Windows.Forms.CheckBox();
            this.NameLabel = new System.Windows.Forms.Label();
            this.DescLabel = new System.Windows.Forms.Label();
            this.FGColorButton = new System.Windows.Forms.Button();
            this.BGColorButton = new System.Windows.Forms.Button();
            this.ColorLabel = new System.Windows.Forms.Label();
            this.DescTextBox = new System.Windows.Forms.TextBox();
            this.ExcludeSurveysCheckBox = new System.Windows.Forms.CheckBox();
            this.IsActiveCheckBox = new System.Windows.Forms.CheckBox();
            this.ChangeButton = new System.Windows.Forms.Button();
            this.TypeTextBox = new System.Windows.Forms.TextBox();
            this.MainTypeLabel = new System.Windows.Forms.Label();
            this.TextBoxMiniBarCategory = new System.Windows.Forms.TextBox();
            this.MiniBarCategoryLabel = new System.Windows.Forms.Label();
            this.MiniBarStorageAreaLabel = new System.Windows.Forms.Label();
            this.TextBoxMiniBarStorageArea = new System.Windows.Forms.TextBox();
            this.buttonChangeMiniBarCategory = new System.Windows.Forms.Button();
            this.buttonChangeMiniBarStorageArea = new System.Windows.Forms.Button();
            this.MiniBarPanel = new System.Windows.Forms.Panel();
            this.RemoveMiniBarCategoryButton = new System.Windows.Forms.Button();
            this.ButtonRemoveMiniBarSA = new System.Windows.Forms.Button();
            this.groupBoxTimeSlot = new System.Windows.Forms.GroupBox();
            this.comboBoxIntervals = new System.Windows.Forms.ComboBox();
            this.labelIntervals = new System.Windows.Forms.Label();
            this.EndTimePicker = new System.Windows.Forms.DateTimePicker();
            this.StartTimePicker = new System.Windows.Forms.DateTimePicker();
            this.labelEndTime = new System.Windows.Forms.Label();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.MiniBarPanel.SuspendLayout();
            this.groupBoxTimeSlot.SuspendLayout();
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
            // HideCheckBox
            // 
            resources.ApplyResources(this.HideCheckBox, "HideCheckBox");
            this.HideCheckBox.ForeColor = System.Drawing.Color.Black;
            this.HideCheckBox.Name = "HideCheckBox";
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
            // FGColorButton
            // 
            resources.ApplyResources(this.FGColorButton, "FGColorButton");
            this.FGColorButton.Name = "FGColorButton";
            this.FGColorButton.Click += new System.EventHandler(this.FGColorButton_Click);
            // 
            // BGColorButton
            // 
            resources.ApplyResources(this.BGColorButton, "BGColorButton");
            this.BGColorButton.Name = "BGColorButton";
            this.BGColorButton.Click += new System.EventHandler(this.BGColorButton_Click);
            // 
            // ColorLabel
            // 
            this.ColorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.ColorLabel, "ColorLabel");
            this.ColorLabel.Name = "ColorLabel";
            // 
            // DescTextBox
            // 
            resources.ApplyResources(this.DescTextBox, "DescTextBox");
            this.DescTextBox.Name = "DescTextBox";
            // 
            // ExcludeSurveysCheckBox
            // 
            resources.ApplyResources(this.ExcludeSurveysCheckBox, "ExcludeSurveysCheckBox");
            this.ExcludeSurveysCheckBox.ForeColor = System.Drawing.Color.Black;
            this.ExcludeSurveysCheckBox.Name = "ExcludeSurveysCheckBox";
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
            // TextBoxMiniBarCategory
            // 
            this.TextBoxMiniBarCategory.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.TextBoxMiniBarCategory, "TextBoxMiniBarCategory");
            this.TextBoxMiniBarCategory.Name = "TextBoxMiniBarCategory";
            this.TextBoxMiniBarCategory.ReadOnly = true;
            this.TextBoxMiniBarCategory.TabStop = false;
            // 
            // MiniBarCategoryLabel
            // 
            resources.ApplyResources(this.MiniBarCategoryLabel, "MiniBarCategoryLabel");
            this.MiniBarCategoryLabel.Name = "MiniBarCategoryLabel";
            // 
            // MiniBarStorageAreaLabel
            // 
            this.MiniBarStorageAreaLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.MiniBarStorageAreaLabel, "MiniBarStorageAreaLabel");
            this.MiniBarStorageAreaLabel.Name = "MiniBarStorageAreaLabel";
            // 
            // TextBoxMiniBarStorageArea
            // 
            this.TextBoxMiniBarStorageArea.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.TextBoxMiniBarStorageArea, "TextBoxMiniBarStorageArea");
            this.TextBoxMiniBarStorageArea.Name = "TextBoxMiniBarStorageArea";
            this.TextBoxMiniBarStorageArea.ReadOnly = true;
            this.TextBoxMiniBarStorageArea.TextChanged += new System.EventHandler(this.TextBoxMiniBarStorageArea_TextChanged);
            this.TextBoxMiniBarStorageArea.TabStop = false;
            // 
            // buttonChangeMiniBarCategory
            // 
            resources.ApplyResources(this.buttonChangeMiniBarCategory, "buttonChangeMiniBarCategory");
            this.buttonChangeMiniBarCategory.Name = "buttonChangeMiniBarCategory";
            this.buttonChangeMiniBarCategory.Click += new System.EventHandler(this.buttonChangeMiniBarCategory_Click);
            // 
            // buttonChangeMiniBarStorageArea
            // 
            resources.ApplyResources(this.buttonChangeMiniBarStorageArea, "buttonChangeMiniBarStorageArea");
            this.buttonChangeMiniBarStorageArea.Name = "buttonChangeMiniBarStorageArea";
            this.buttonChangeMiniBarStorageArea.Click += new System.EventHandler(this.buttonChangeMiniBarStorageArea_Click);
            // 
            // MiniBarPanel
            // 
            this.MiniBarPanel.Controls.Add(this.RemoveMiniBarCategoryButton);
            this.MiniBarPanel.Controls.Add(this.ButtonRemoveMiniBarSA);
            this.MiniBarPanel.Controls.Add(this.buttonChangeMiniBarStorageArea);
            this.MiniBarPanel.Controls.Add(this.MiniBarCategoryLabel);
            this.MiniBarPanel.Controls.Add(this.buttonChangeMiniBarCategory);
            this.MiniBarPanel.Controls.Add(this.MiniBarStorageAreaLabel);
            this.MiniBarPanel.Controls.Add(this.TextBoxMiniBarCategory);
            this.MiniBarPanel.Controls.Add(this.TextBoxMiniBarStorageArea);
            resources.ApplyResources(this.MiniBarPanel, "MiniBarPanel");
            this.MiniBarPanel.Name = "MiniBarPanel";
            // 
            // RemoveMiniBarCategoryButton
            // 
            resources.ApplyResources(this.RemoveMiniBarCategoryButton, "RemoveMiniBarCategoryButton");
            this.RemoveMiniBarCategoryButton.Name = "RemoveMiniBarCategoryButton";
            this.RemoveMiniBarCategoryButton.Click += new System.EventHandler(this.RemoveMiniBarCategoryButton_Click);
            // 
            // ButtonRemoveMiniBarSA
            // 
            resources.ApplyResources(this.ButtonRemoveMiniBarSA, "ButtonRemoveMiniBarSA");
            this.ButtonRemoveMiniBarSA.Name = "ButtonRemoveMiniBarSA";
            this.ButtonRemoveMiniBarSA.Click += new System.EventHandler(this.ButtonRemoveMiniBarSA_Click);
            // 
            // groupBoxTimeSlot
            // 
            this.groupBoxTimeSlot.Controls.Add(this.comboBoxIntervals);
            this.groupBoxTimeSlot.Controls.Add(this.labelIntervals);
            this.groupBoxTimeSlot.Controls.Add(this.EndTimePicker);
            this.groupBoxTimeSlot.Controls.Add(this.StartTimePicker);
            this.groupBoxTimeSlot.Controls.Add(this.labelEndTime);
            this.groupBoxTimeSlot.Controls.Add(this.labelStartTime);
            resources.ApplyResources(this.groupBoxTimeSlot, "groupBoxTimeSlot");
            this.groupBoxTimeSlot.Name = "groupBoxTimeSlot";
            this.groupBoxTimeSlot.TabStop = false;
            // 
            // comboBoxIntervals
            // 
            this.comboBoxIntervals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIntervals.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxIntervals, "comboBoxIntervals");
            this.comboBoxIntervals.Name = "comboBoxIntervals";
            // 
            // labelIntervals
            // 
            resources.ApplyResources(this.labelIntervals, "labelIntervals");
            this.labelIntervals.Name = "labelIntervals";
            // 
            // EndTimePicker
            // 
            resources.ApplyResources(this.EndTimePicker, "EndTimePicker");
            this.EndTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EndTimePicker.Name = "EndTimePicker";
            this.EndTimePicker.ShowUpDown = true;
            // 
            // StartTimePicker
            // 
            resources.ApplyResources(this.StartTimePicker, "StartTimePicker");
            this.StartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StartTimePicker.Name = "StartTimePicker";
            this.StartTimePicker.ShowUpDown = true;
            // 
            // labelEndTime
            // 
            resources.ApplyResources(this.labelEndTime, "labelEndTime");
            this.labelEndTime.Name = "labelEndTime";
            // 
            // labelStartTime
            // 
            resources.ApplyResources(this.labelStartTime, "labelStartTime");
            this.labelStartTime.Name = "labelStartTime";
            // 
            // SulAccomProduct
            // 
            this.Controls.Add(this.groupBoxTimeSlot);
            this.Controls.Add(this.ChangeButton);
            this.Controls.Add(this.TypeTextBox);
            this.Controls.Add(this.MainTypeLabel);
            this.Controls.Add(this.IsActiveCheckBox);
            this.Controls.Add(this.ExcludeSurveysCheckBox);
            this.Controls.Add(this.HideCheckBox);
            this.Controls.Add(this.DescTextBox);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.Iconbutton);
            this.Controls.Add(this.BGColorButton);
            this.Controls.Add(this.FGColorButton);
            this.Controls.Add(this.ColorLabel);
            this.Controls.Add(this.DescLabel);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.MiniBarPanel);
            this.Name = "SulAccomProduct";
            resources.ApplyResources(this, "$this");
            this.MiniBarPanel.ResumeLayout(false);
            this.MiniBarPanel.PerformLayout();
            this.groupBoxTimeSlot.ResumeLayout(false);
            this.groupBoxTimeSlot.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
       
        #region Boolean Save( Boolean )
        // Saves the room (or conference venue) as the control shows it; false where a check fails.
        // (The first commit calls Save but does not hold it: written from the control's fields and inputOK.)
        public Boolean Save( Boolean pCheckSmallProduct )
        {
            // Validation runs first. On failure nothing is copied into the product, and inputOK
            // has already shown a message.
            if ( !inputOK( pCheckSmallProduct ) ) return false;

            // The name is trimmed but the description is stored as typed, and the product is
            // assigned to the active venue on every save.
            mProduct.VenueID = SdlCache.ActiveVenueID;
            mProduct.Name = NameTextBox.Text.Trim();
            mProduct.Description = DescTextBox.Text;
            mProduct.IsActive = IsActiveCheckBox.Checked;
            mProduct.ForeColorR = ColorLabel.ForeColor.R;
            mProduct.ForeColorG = ColorLabel.ForeColor.G;
            mProduct.ForeColorB = ColorLabel.ForeColor.B;
            mProduct.BackColorR = ColorLabel.BackColor.R;
            mProduct.BackColorG = ColorLabel.BackColor.G;
            mProduct.BackColorB = ColorLabel.BackColor.B;
            // Times and interval are written only for conference types, where the group is
            // visible. The interval stays unchanged when nothing is selected.
            if ( groupBoxTimeSlot.Visible )
            {
                mProduct.StartTime = StartTimePicker.Value.ToString( "HH:mm" );
                mProduct.EndTime = EndTimePicker.Value.ToString( "HH:mm" );
                if ( comboBoxIntervals.SelectedItem != null )
                    mProduct.BookingIntervalID = ( (SdlCache.ComboStruct)comboBoxIntervals.SelectedItem ).mID;
            }
            // Example: ChangeButton_Click recorded type 5 and the user picked 7, so this becomes
            // true; with no recorded type (-1) it is false.
            mProductTypeIDChanged = mOldProductID > 0 && mOldProductID != mProduct.ProductTypeID;

            // A failed database save keeps the clone, so Close can still reset the product.
            if ( !SdlDB.DBServer.SaveProduct( ref mProduct ) ) return false;

            // Clearing the clone marks the edit as committed. The product cache is then reloaded
            // from the database so other views see the saved values.
            mClonedProduct = null;
            SdlCache.Products = SdlDB.DBServer.LoadAllProducts();
            return true;
        }
        #endregion

        #region void updateSmallerUnitMaySwapInPOS( SdhProduct )
        /// <summary>
        /// Copies this product's MaySwopInPos flag onto the given smaller-unit product and saves
        /// that product at once.
        /// </summary>
        private void updateSmallerUnitMaySwapInPOS( SdhProduct smallProd )
        {
            smallProd.MaySwopInPos = mProduct.MaySwopInPos;
            SdhProduct sdhSmall = smallProd;
            SdlDB.DBServer.SaveProduct( ref sdhSmall );
        }
        #endregion

        /// <summary>
        /// Called when the editor closes. Only a product loaded by ID and not saved since still has
        /// a clone to hand to ResetProduct.
        /// </summary>
        public void Close()
        {
            if( mClonedProduct != null ) 
            {
                SdlDB.DBServer.ResetProduct( mClonedProduct );
            }
        }
        
		/// <summary>
		/// The foreground and background buttons share GetColor; its flag picks which ColorLabel
		/// colour is edited.
		/// </summary>
		private void FGColorButton_Click(object sender, System.EventArgs e)
		{
			GetColor(true);
		}

		private void BGColorButton_Click(object sender, System.EventArgs e)
		{
			GetColor(false);
		}

        /// <summary>
        /// The icon index the dialog reports goes to both the button and mProduct at once, without
        /// checking the dialog result.
        /// </summary>
        private void Iconbutton_Click(object sender, System.EventArgs e)
        {
            SdImages.SolberexTreeViewIconsForm imagesForm = new SdImages.SolberexTreeViewIconsForm(Iconbutton.ImageIndex);
            imagesForm.ShowDialog();
            Iconbutton.ImageIndex = imagesForm.SelectedIconIndex;
            mProduct.ImageIndex = imagesForm.SelectedIconIndex;
        }

        #region Boolean inputOK
        
        /// <summary>
        /// Checks run in order and stop at the first failure, each showing a message and focusing
        /// the input concerned. The order is empty name, empty description, no type, invalid name
        /// characters, minibar category without storage area, then name clash with a sub category.
        /// Returns true only when every check passes.
        /// </summary>
        private Boolean inputOK( Boolean pCheckSmallProduct )
        {
            Boolean isName = false;
   
            // Length is checked on the raw text; trimming happens only in the sub-category
            // comparison and in Save.
            if (NameTextBox.Text.Length <= 0)
            {
                MessageBox.Show(this, SdlResources.getValue("strNameSpec"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.NameTextBox.Focus();
                this.NameTextBox.SelectAll();
                return isName;
            }

            if (this.DescTextBox.Text.Length <= 0)
            {
                MessageBox.Show(this, SdlResources.getValue("strErrDescSpecify"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DescTextBox.Focus();
                this.DescTextBox.SelectAll();
                return isName;
            }

            if (this.TypeTextBox.Text.Length <= 0)
            {
                MessageBox.Show(this, "Please select the product's category !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.ChangeButton.Focus();
                return isName;
            }

            // IsName reports through its ref argument. isName is still false up to here, so every
            // earlier return gives false.
            SulValidate.mSulValidate.IsName(this.NameTextBox, ref isName);

            if (!isName)
            {
                MessageBox.Show(this, SdlResources.getValue("strInvCharName"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.NameTextBox.Focus();
                this.NameTextBox.SelectAll();
                return isName;
            }

            // Opens the storage-area picker but still returns false, so Save must be called again
            // after a choice.
            if (mProduct.MiniBarCategoryID > 0 && mProduct.MiniBarStorageAreaID <= 0)
            {
                MessageBox.Show(this, "Please select a mini bar storage area for the mini bar category !","Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                selectMiniBarStorageArea();
                return false;
            }

            // The comparison is exact and case-sensitive against the trimmed name: a sub category
            // named Suite blocks Suite but not suite.
            foreach (SubCategory s in SdlCache.SubCategories)
            {
                if (s.Name == this.NameTextBox.Text.Trim())
                {
                    MessageBox.Show(this, "Name is already in use for a Sub Category !\nPlease change the name !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.NameTextBox.Focus();
                    this.NameTextBox.SelectAll();
                    return false;
                }
            }
            
		    return isName;
        }
        #endregion inputOK()


        /// <summary>
        /// Acts only on unchecking; checking the box does nothing here. The box is ticked again
        /// when a stock item has stock on hand, or when an accommodation room under CRS sync has no
        /// internet or is still online. It is also ticked again when MayDeactivateProduct refuses.
        /// </summary>
        private void IsActiveCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            if ( mIgnoreDeleteCheckChanged ) return;

           
                if ( !IsActiveCheckBox.Checked )
                {
                    // Stock items are judged only on their stock balance. The accommodation online
                    // checks sit in the else branch and do not run for them.
                    if ( mProduct.IsStockItem )
                    {
                        Decimal stockOnHand = SdlDB.DBServer.GetProductBalanceInAllStorageAreas( mProduct.ProductID );
                        if ( stockOnHand > 0 )
                        {
                            // The guard is raised around the reset because setting Checked
                            // re-enters this handler.
                            mIgnoreDeleteCheckChanged = true;
                            MessageBox.Show(this, "The stock on hand must be 0 to make " + mProduct.Name + " in-active.", "Active Product",MessageBoxButtons.OK, MessageBoxIcon.Error );
                            IsActiveCheckBox.Checked = true;
                            mIgnoreDeleteCheckChanged = false;
                            return;
                        }
                    }

                    else if(SdlCache.GetProductType(mProduct.ProductTypeID).ProductTypeType == ProductTypeTypes.Accommodation)
                      if(SdlCache.Interfaces.CRSSync )
                      {
                          if (!SdlDB.IsConnectedToInternet())
                          {
                              
                                 mIgnoreDeleteCheckChanged = true;
                                 MessageBox.Show(this, SdlResources.getValue("strConnectInt"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                 IsActiveCheckBox.Checked = true;
                                 mIgnoreDeleteCheckChanged = false;
                                 return;
                            
                          }

                          // A room still listed online for the active venue must be taken offline
                          // before it can be deactivated.
                          if (SdlDB.PMS2WEB.IsRoomOnline(SdlCache.ActiveVenueID, mProduct.ProductID))
                          {
                              mIgnoreDeleteCheckChanged = true;
                              MessageBox.Show(this,"Remove room from online first before making it in-active.", "Active Product", MessageBoxButtons.OK, MessageBoxIcon.Error);
                              IsActiveCheckBox.Checked = true;
                              mIgnoreDeleteCheckChanged = false;
                              return;
                          }
                      }
                     

                    // MayDeactivateProduct receives the product by ref. On refusal the box and
                    // mProduct.IsActive are forced back to true and the box is disabled. The
                    // message lists recipes for Other types or comes from a resource for
                    // accommodation.
                    if ( !SdlDB.DBServer.MayDeactivateProduct( ref mProduct ) )
                    {
                        mIgnoreDeleteCheckChanged = true;
                        IsActiveCheckBox.Checked = mProduct.IsActive = true;
                        if (SdlCache.GetProductType(mProduct.ProductTypeID).ProductTypeType == ProductTypeTypes.Other)
                        {
                            // A null lookup keeps the generic message; otherwise each recipe name
                            // is listed on its own line.
                            List<SdhProduct> prod = SdlDB.DBServer.LoadRecipeProductsContainingProduct(mProduct.ProductID, DateTime.Now);
                            string str = "Product is active on a Recipe/s, Please remove it from the Recipe before making it inactive.";
                            if (prod != null)
                            {
                                str = "Product is active on Recipe/s\n";
                                foreach (SdhProduct p in prod)
                                    str += "\n" + p.Name;
                                str += "\n\nPlease remove it from Recipe/s before making it inactive.";
                            }

                            MessageBox.Show(this, str, "Can not Deactivate Product", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        if (SdlCache.GetProductType(mProduct.ProductTypeID).ProductTypeType == ProductTypeTypes.Accommodation)
                            MessageBox.Show(this, SdlResources.getValue("strNotDeac"), string.Format(SdlResources.getValue("strHProd"), mProduct.Name, mProduct.Description), MessageBoxButtons.OK, MessageBoxIcon.Information); 
                        IsActiveCheckBox.Enabled = mIgnoreDeleteCheckChanged = false;
                    }
                    else
                    {
                        // On success the guard stays set, so later changes of the box return at
                        // once without these checks. mProduct.IsActive takes the box's value only
                        // in Save.
                        MessageBox.Show(this, "Product Deactivated succesfully ! ", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        IsActiveCheckBox.Checked = false;
                        mIgnoreDeleteCheckChanged = true;
                    }
                }
            
        }

        #region void ChangeButton_Click ( object, EventArgs )
        /// <summary>
        /// For accommodation types the current type is recorded in mOldProductID first. If any
        /// SdIntRates rows with IntRateID above 0 exist, the user must confirm, and No cancels the
        /// change.
        /// </summary>
        private void ChangeButton_Click( object sender, System.EventArgs e )
        {
            Boolean ok = true;
            if (mProduct.ProductTypeID > 0)
            {
                if (SdlCache.GetProductType(mProduct.ProductTypeID).ProductTypeType == ProductTypeTypes.Accommodation)
                {
                    mOldProductID = mProduct.ProductTypeID;

                    if (SdlDB.DBServer.CountRows("SdIntRates", "WHERE IntRateID>0") > 0)
                    {

                        DialogResult r = MessageBox.Show(this, SdlResources.getValue("strErrProdChange") + "\n\n" +
                                                                       SdlResources.getValue("strContinue"),
                                                                       SdlResources.getValue("strChangeProdType"),
                                                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (r == DialogResult.No)
                        {
                            ok = false;
                        }
                    }
                }
            }
            if (ok)
            {
                // The picker is limited to the same kind of type as the current one; a missing or
                // unmatched type falls back to Other.
                SulAddToGrid.showType showType = SulAddToGrid.showType.Other;
                SdhProductType pt = SdlCache.GetProductType(mProduct.ProductTypeID);
                if (pt == null)
                    showType = SulAddToGrid.showType.Other;
                else
                    if (pt.ProductTypeType == ProductTypeTypes.Accommodation)
                        showType = SulAddToGrid.showType.Accommodation;
                    else
                        if (pt.ProductTypeType == ProductTypeTypes.Conference)
                            showType = SulAddToGrid.showType.Conference;
                        else
                            if (pt.ProductTypeType == ProductTypeTypes.Other)
                                showType = SulAddToGrid.showType.Other;

                SulAddToGrid dlg = new SulAddToGrid(false, showType,-1);
                dlg.ShowDialog();
                // A pick above 0 replaces the type and resets SubCategoryID to -1. A cancel leaves
                // both, and if mOldProductID was recorded, Save then reports no change because the
                // type still matches.
                if (dlg.SelectedID > 0)
                {
                    mProduct.ProductTypeID = dlg.SelectedID;
                    mProduct.SubCategoryID = -1;
                    if (mProduct.ProductTypeID > 0)
                    {
                        TypeTextBox.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.ProductTypeID);
                    }
                }
            }
        }//ChangeButton_Click
        #endregion

        #region Boolean alreadySelected
        /// <summary>
        /// Returns true, after showing a message, when the ID matches the product's main type or
        /// any of CategoryID2 to CategoryID5.
        /// </summary>
        private Boolean alreadySelected(Int32 pCategoryID)
        {
            Boolean asel = false;
            if (pCategoryID == mProduct.ProductTypeID || pCategoryID == mProduct.CategoryID2 || pCategoryID == mProduct.CategoryID3 ||
                pCategoryID == mProduct.CategoryID4 || pCategoryID == mProduct.CategoryID5)
                asel = true;
            if (asel)
                MessageBox.Show(this, "\"" + SdlCache.GetProductTypeNameFromProductTypeID(pCategoryID) + "\" has already been selected as a Category !\nPlease select another Category !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return asel;
        }
        #endregion

        /// <summary>
        /// A minibar category is accepted only if it is above 0 and not already one of the
        /// product's categories. The storage area is enforced later by inputOK.
        /// </summary>
        private void buttonChangeMiniBarCategory_Click(object sender, EventArgs e)
        {
            SulAddToGrid dlg = new SulAddToGrid(false, SulAddToGrid.showType.Minibar,-1);
            dlg.ShowDialog();
            if (dlg.SelectedID > 0 )
                if (!alreadySelected(dlg.SelectedID))
            {
                mProduct.MiniBarCategoryID = dlg.SelectedID;
                TextBoxMiniBarCategory.Text = SdlCache.GetProductTypeNameFromProductTypeID(mProduct.MiniBarCategoryID);
            }
        }

        /// <summary>
        /// Shared by the change button and inputOK; a pick of 0 or less leaves the current storage
        /// area in place.
        /// </summary>
        private void selectMiniBarStorageArea()
        {
            SulAddToGrid addToGrid = new SulAddToGrid(SulAddToGrid.showType.StorageAreas);
            addToGrid.ShowDialog(this);
            if (addToGrid.SelectedID > 0)
            {
                mProduct.MiniBarStorageAreaID = addToGrid.SelectedID;
                TextBoxMiniBarStorageArea.Text = SdlCache.GetStorageAreaName(addToGrid.SelectedID);
            }
        }

        private void buttonChangeMiniBarStorageArea_Click(object sender, EventArgs e)
        {
            selectMiniBarStorageArea();
        }

        /// <summary>
        /// Shows the read-only box with its first letter upper case and the rest lower case, so
        /// MAIN STORE becomes Main store, then puts the caret at the end.
        /// </summary>
        private void TextBoxMiniBarStorageArea_TextChanged(object sender, EventArgs e)
        {
            if (TextBoxMiniBarStorageArea.Text.Length == 1)
                TextBoxMiniBarStorageArea.Text = TextBoxMiniBarStorageArea.Text.ToUpper();
            else
                if (TextBoxMiniBarStorageArea.Text.Length > 1)
                    TextBoxMiniBarStorageArea.Text =
                        TextBoxMiniBarStorageArea.Text.Substring(0, 1).ToUpper() +
                        TextBoxMiniBarStorageArea.Text.Substring(1, TextBoxMiniBarStorageArea.Text.Length - 1).ToLower();
            TextBoxMiniBarStorageArea.Select(TextBoxMiniBarStorageArea.Text.Length, 0);
        }


        /// <summary>
        /// Setting -1 clears the link. inputOK requires a storage area only while a minibar
        /// category is set.
        /// </summary>
        private void ButtonRemoveMiniBarSA_Click(object sender, EventArgs e)
        {
            mProduct.MiniBarStorageAreaID = -1;
            TextBoxMiniBarStorageArea.Text = "";
        }

        /// <summary>
        /// For new products the description follows the name as it is typed; saved products keep
        /// their own description.
        /// </summary>
        private void NameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (mProduct.ProductID <= 0)
                DescTextBox.Text = NameTextBox.Text;
        }

        /// <summary>
        /// Clearing the category removes inputOK's need for a storage area, but any storage area
        /// already set stays.
        /// </summary>
        private void RemoveMiniBarCategoryButton_Click(object sender, EventArgs e)
        {
            mProduct.MiniBarCategoryID = -1;
            TextBoxMiniBarCategory.Text = "";
        }

        #endregion
    }

    
}
