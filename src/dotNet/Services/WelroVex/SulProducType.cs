/*
 * Provides a WinForms editor for one product type (category), held in mType and loaded through one
 * of the initialise overloads. Each overload sets mType and then calls initProduct, which binds or
 * copies its fields into the controls, fills the class list and sets which controls are enabled
 * from the type's kind and ID. Radio clicks for the kind go through a supervisor password and a
 * confirmation before mType changes. Save validates, rejects duplicate names for new types, copies
 * the unbound controls back, stores the type and its taxes, and then refreshes the cached type and
 * tax lists. mIgnoreEvents silences the handlers while the code itself changes controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SdlBase;
using SemperWCF = SdlBase.SemperWCF;

namespace WelroVex
{
	/// <summary>
	/// Summary description for SulProducType.
	/// </summary>
	public class SulProducType : System.Windows.Forms.UserControl
	{
		#region Private declarations
		private TextBox PaxTextBox;
		private TextBox DescTextBox;
		private TextBox NameTextBox;
		private Label PaxLabel;
		private ComboBox ClassComboBox;
		private Label Prodlabel;
		private CheckBox BlockPosCheckBox;
		private RadioButton ConfRadioButton;
		private GroupBox TaxGroupBox;
		private SulTaxes SulTaxes;
		private RadioButton OtherRadioButton;
		private RadioButton AccomRadioButton;
		private Button Iconbutton;
		private CheckBox IsFullDayCheckBox;
		private CheckBox IsActiveCheckBox;
		private Label ClassLabel;
		private Label NameLabel;
        private Button buttonBrowse;
        private TextBox textBoxCustomReportPath;
        private CheckBox checkBoxUseCustomReport;
        private FolderBrowserDialog CustomReportPathBrowserDialog;
        private CheckBox checkBoxMiniBar;
        private CheckBox PlateControlCbx;

		/// <summary>
		/// The type being edited. Name, IsActive, BlockPOS and UseCustomReport reach it through
		/// data bindings; the other fields are copied in by initProduct and written back only in
		/// Save.
		/// </summary>
		private SdlBase.SemperWCF.SdhProductType mType;
        public string SelectedName
        {
            get
            {
                // Throws if read before an initialise call has set mType.
                return mType.Name;
            }
        }

		/// <summary>
		/// Starts true, so radio and type-change handlers do nothing until initProduct has finished
		/// setting up the controls.
		/// </summary>
		private bool mIgnoreEvents = true;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor
		public SulProducType()
		{
			InitializeComponent();

            if (!SdlBase.SdlDB.Active)
            {
            }
		}

        public void initialise()
        {
            mType = SdlDB.DBServer.LoadProductType();
            initProduct();
        }

        /// <summary>
        /// A pTypeID of zero or less starts a fresh type from the server, preset to prodType only
        /// when that is Accommodation or Confrence; any other prodType keeps whatever kind the
        /// loaded type has. A positive ID takes the type from the cache.
        /// </summary>
        public void initialise(int pID, int pTypeID, SemperWCF.Enums.ProductTypeTypes prodType)
        {
            if (pTypeID <= 0)
            {
                mType = SdlDB.DBServer.LoadProductType();
                switch (prodType)
                {
                    case SemperWCF.Enums.ProductTypeTypes.Accommodation:
                        mType.ProductTypeType = SemperWCF.Enums.ProductTypeTypes.Accommodation;
                        break;
                    case SemperWCF.Enums.ProductTypeTypes.Confrence:
                        mType.ProductTypeType = SemperWCF.Enums.ProductTypeTypes.Confrence;
                        break;
                }
            }
            else
            {
                mType = SdlCache.GetProductType(pTypeID);
            }
            initProduct();
        }

        public void initialise(SemperWCF.SdhProductType pType)
        {
            mType = pType;
            initProduct();
        }

		/// <summary>
		/// Returns false, leaving the controls untouched, when the database is inactive or no type
		/// has been set; otherwise fills the form and returns true.
		/// </summary>
		public bool initProduct()
		{
            if (!SdlDB.Active)
                return false;

            if (mType == null)
                return false;

            // IDs 1 to 999 lock the kind, active flag, full-day flag and custom report controls,
            // so these types can only have their other fields edited.
            if (mType.ProductTypeID > 0 && mType.ProductTypeID < 1000)
            {
                IsActiveCheckBox.Enabled = false;
                IsFullDayCheckBox.Enabled = false;
                AccomRadioButton.Enabled = OtherRadioButton.Enabled = ConfRadioButton.Enabled = false;
                checkBoxUseCustomReport.Enabled = textBoxCustomReportPath.Enabled = buttonBrowse.Enabled = false;
            }

			// These bindings write user edits straight into mType, while the plain assignments
			// below need Save to copy them back.
			NameTextBox.DataBindings.Add("Text", mType, "Name");
			DescTextBox.Text = mType.Description;
			IsFullDayCheckBox.Checked = mType.Is24Hours;
            checkBoxMiniBar.Checked   = mType.IsMiniBar; 
            PlateControlCbx.Checked = mType.PlateControl;
			IsActiveCheckBox.DataBindings.Add("Checked", mType, "IsActive");
			BlockPosCheckBox.DataBindings.Add("Checked", mType, "BlockPOS");
            checkBoxUseCustomReport.DataBindings.Add("Checked", mType, "UseCustomReport");
            textBoxCustomReportPath.Text = mType.CustomReportPath;

			// Items are added in mClassID order 0 to 5, so a combo index equals the class ID and
			// Grading can be used directly as SelectedIndex. Because TypeClassStruct is a struct,
			// each Add boxes a copy and classVar can be reused.
			ClassComboBox.BeginUpdate();
			ClassComboBox.Items.Clear();
			TypeClassStruct classVar = new TypeClassStruct();
			classVar.mClassID = 0;classVar.mName = "Doubles";			
			ClassComboBox.Items.Add(classVar);
			classVar.mClassID = 1;classVar.mName = "Twins";			
			ClassComboBox.Items.Add(classVar);
			classVar.mClassID = 2;classVar.mName = "Units";			
			ClassComboBox.Items.Add(classVar);
			classVar.mClassID = 3;classVar.mName = "Singles";			
			ClassComboBox.Items.Add(classVar);
			classVar.mClassID = 4;classVar.mName = "Suites";			
			ClassComboBox.Items.Add(classVar);
			classVar.mClassID = 5;classVar.mName = "SpecialSuites";			
			ClassComboBox.Items.Add(classVar);
			ClassComboBox.EndUpdate();

            if (SdlBase.SdlCache.ActiveVenueVenueType == "Activities")
            {
                AccomRadioButton.Text = "Activity";
            }

			PaxTextBox.Text = mType.MaxPax.ToString();
			// Grading must lie in 0 to 5; any other value makes SelectedIndex throw
			// ArgumentOutOfRangeException.
			ClassComboBox.SelectedIndex = mType.Grading;

			// setup edit boxes.
			SulValidateText.initialise(NameTextBox, SdlCache.UIColumnLength("SdlProductTypes", "Name"), 
				"a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
			// The length limits come from the cached column sizes of the SdlProductTypes table.
			SulValidateText.initialise(DescTextBox, SdlCache.UIColumnLength("SdlProductTypes", "Description"),
				"a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
			SulValidateText.initialise(PaxTextBox, SdlCache.UIColumnLength("SdlProductTypes", "MaxPax"), "0-9", false);
			// Icons
			Iconbutton.ImageList = SdlCache.ImageList;
            // Custom report browsing is only possible while the custom report box is ticked.
            Iconbutton.ImageIndex = mType.ImageIndex;
            buttonBrowse.Enabled = checkBoxUseCustomReport.Checked;

		// Runs after the fields are filled because it overwrites the full-day, mini bar and plate
		// control boxes and the pax and class values according to the kind. The ID lock is then
		// applied again because that call re-enables the full-day and custom report controls for
		// accommodation.
		productTypeTypeChecks();
        if (mType.ProductTypeID > 0 && mType.ProductTypeID < 1000)
            IsFullDayCheckBox.Enabled = checkBoxUseCustomReport.Enabled = buttonBrowse.Enabled = false;

        // Held true while the tax list is set up; productTypeTypeChecks has just set it to false.
        mIgnoreEvents = true;
        // A new type has nothing to deactivate yet, so the active box is hidden and every tax
        // starts ticked; an existing type loads its own tax choices.
        if (mType.ProductTypeID <= 0 )
        {
            IsActiveCheckBox.Visible = false;
            SulTaxes.checkAll();
        }
        else
        {
            IsActiveCheckBox.Visible = true;
            SulTaxes.initialise(mType.ProductTypeID);
        }

        mIgnoreEvents = false;
		// Done last so that it overrides every Enabled value set above.
		if (!mType.IsActive) 
		{
			disableInactiveProperties();
		}
        return true;
		}

		private void disableInactiveProperties()
		{
			// Only direct children are changed; disabling TaxGroupBox also disables the tax list
			// inside it. Only the active box is enabled again, so the type can be reactivated.
			foreach (Control lControl in Controls)
			{
				lControl.Enabled = false;
			}
			IsActiveCheckBox.Enabled = true;
		}

		// classification is only valid on accommodation 
		// or conference categories
		private void doPaxCheck()
		{
            // For any other kind the pax count is forced to 0 and the class to index 2 (Units),
            // and both are locked. Save then stores these values.
            if (mType.ProductTypeType == SemperWCF.Enums.ProductTypeTypes.Accommodation ||
                mType.ProductTypeType == SemperWCF.Enums.ProductTypeTypes.Confrence)
			{
				PaxTextBox.Text = mType.MaxPax.ToString();
				ClassComboBox.SelectedIndex = mType.Grading;
				PaxTextBox.Enabled = true;
				ClassComboBox.Enabled = true;
			}
			else
			{
				PaxTextBox.Text = "0";
				ClassComboBox.SelectedIndex = 2;
				PaxTextBox.Enabled = false;
				ClassComboBox.Enabled = false;
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SulProducType));
            this.PaxTextBox = new System.Windows.Forms.TextBox();
            this.DescTextBox = new System.Windows.Forms.TextBox();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.PaxLabel = new System.Windows.Forms.Label();
            this.ClassComboBox = new System.Windows.Forms.ComboBox();
            this.Prodlabel = new System.Windows.Forms.Label();
            this.BlockPosCheckBox = new System.Windows.Forms.CheckBox();
            this.ConfRadioButton = new System.Windows.Forms.RadioButton();
            this.TaxGroupBox = new System.Windows.Forms.GroupBox();
            this.SulTaxes = new WelroVex.SulTaxes();
            this.OtherRadioButton = new System.Windows.Forms.RadioButton();
            this.AccomRadioButton = new System.Windows.Forms.RadioButton();
            this.Iconbutton = new System.Windows.Forms.Button();
            this.IsFullDayCheckBox = new System.Windows.Forms.CheckBox();
            this.IsActiveCheckBox = new System.Windows.Forms.CheckBox();
            this.ClassLabel = new System.Windows.Forms.Label();
            this.NameLabel = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxCustomReportPath = new System.Windows.Forms.TextBox();
            this.checkBoxUseCustomReport = new System.Windows.Forms.CheckBox();
            this.CustomReportPathBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.checkBoxMiniBar = new System.Windows.Forms.CheckBox();
            this.PlateControlCbx = new System.Windows.Forms.CheckBox();
            this.TaxGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // PaxTextBox
            // 
            resources.ApplyResources(this.PaxTextBox, "PaxTextBox");
            this.PaxTextBox.Name = "PaxTextBox";
            // 
            // DescTextBox
            // 
            resources.ApplyResources(this.DescTextBox, "DescTextBox");
            this.DescTextBox.Name = "DescTextBox";
            // 
            // NameTextBox
            // 
            resources.ApplyResources(this.NameTextBox, "NameTextBox");
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.TextChanged += new System.EventHandler(this.NameTextBox_TextChanged);
            // 
            // PaxLabel
            // 
            resources.ApplyResources(this.PaxLabel, "PaxLabel");
            this.PaxLabel.Name = "PaxLabel";
            // 
            // ClassComboBox
            // 
            this.ClassComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ClassComboBox, "ClassComboBox");
            this.ClassComboBox.Name = "ClassComboBox";
            // 
            // Prodlabel
            // 
            resources.ApplyResources(this.Prodlabel, "Prodlabel");
            this.Prodlabel.Name = "Prodlabel";
            // 
            // BlockPosCheckBox
            // 
            resources.ApplyResources(this.BlockPosCheckBox, "BlockPosCheckBox");
            this.BlockPosCheckBox.Name = "BlockPosCheckBox";
            // 
            // ConfRadioButton
            // 
            resources.ApplyResources(this.ConfRadioButton, "ConfRadioButton");
            this.ConfRadioButton.Name = "ConfRadioButton";
            this.ConfRadioButton.Click += new System.EventHandler(this.ConfRadioButton_CheckedChanged);
            // 
            // TaxGroupBox
            // 
            this.TaxGroupBox.Controls.Add(this.SulTaxes);
            resources.ApplyResources(this.TaxGroupBox, "TaxGroupBox");
            this.TaxGroupBox.Name = "TaxGroupBox";
            this.TaxGroupBox.TabStop = false;
            // 
            // SulTaxes
            // 
            resources.ApplyResources(this.SulTaxes, "SulTaxes");
            this.SulTaxes.Name = "SulTaxes";
            // 
            // OtherRadioButton
            // 
            resources.ApplyResources(this.OtherRadioButton, "OtherRadioButton");
            this.OtherRadioButton.Name = "OtherRadioButton";
            this.OtherRadioButton.Click += new System.EventHandler(this.OtherRadioButton_CheckedChanged);
            // 
            // AccomRadioButton
            // 
            resources.ApplyResources(this.AccomRadioButton, "AccomRadioButton");
            this.AccomRadioButton.Name = "AccomRadioButton";
            this.AccomRadioButton.Click += new System.EventHandler(this.AccomRadioButton_CheckedChanged);
            // 
            // Iconbutton
            // 
            resources.ApplyResources(this.Iconbutton, "Iconbutton");
            this.Iconbutton.Name = "Iconbutton";
            this.Iconbutton.Click += new System.EventHandler(this.Iconbutton_Click);
            // 
            // IsFullDayCheckBox
            // 
            resources.ApplyResources(this.IsFullDayCheckBox, "IsFullDayCheckBox");
            this.IsFullDayCheckBox.ForeColor = System.Drawing.Color.Black;
            this.IsFullDayCheckBox.Name = "IsFullDayCheckBox";
            // 
            // IsActiveCheckBox
            // 
            resources.ApplyResources(this.IsActiveCheckBox, "IsActiveCheckBox");
            this.IsActiveCheckBox.ForeColor = System.Drawing.Color.Red;
            this.IsActiveCheckBox.Name = "IsActiveCheckBox";
            this.IsActiveCheckBox.Click += new System.EventHandler(this.IsActiveCheckBox_CheckedChanged);
            // 
            // ClassLabel
            // 
            resources.ApplyResources(this.ClassLabel, "ClassLabel");
            this.ClassLabel.Name = "ClassLabel";
            // 
            // NameLabel
            // 
            resources.ApplyResources(this.NameLabel, "NameLabel");
            this.NameLabel.Name = "NameLabel";
            // 
            // buttonBrowse
            // 
            resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxCustomReportPath
            // 
            this.textBoxCustomReportPath.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxCustomReportPath, "textBoxCustomReportPath");
            this.textBoxCustomReportPath.Name = "textBoxCustomReportPath";
            this.textBoxCustomReportPath.ReadOnly = true;
            this.textBoxCustomReportPath.TabStop = false;
            // 
            // checkBoxUseCustomReport
            // 
            resources.ApplyResources(this.checkBoxUseCustomReport, "checkBoxUseCustomReport");
            this.checkBoxUseCustomReport.Name = "checkBoxUseCustomReport";
            this.checkBoxUseCustomReport.UseVisualStyleBackColor = true;
            this.checkBoxUseCustomReport.CheckedChanged += new System.EventHandler(this.checkBoxUseCustomReport_CheckedChanged);
            // 
            // checkBoxMiniBar
            // 
            resources.ApplyResources(this.checkBoxMiniBar, "checkBoxMiniBar");
            this.checkBoxMiniBar.ForeColor = System.Drawing.Color.Black;
            this.checkBoxMiniBar.Name = "checkBoxMiniBar";
            // 
            // PlateControlCbx
            // 
            resources.ApplyResources(this.PlateControlCbx, "PlateControlCbx");
            this.PlateControlCbx.ForeColor = System.Drawing.Color.Black;
            this.PlateControlCbx.Name = "PlateControlCbx";
            // 
            // SulProducType
            // 
            this.Controls.Add(this.PlateControlCbx);
            this.Controls.Add(this.checkBoxMiniBar);
            this.Controls.Add(this.checkBoxUseCustomReport);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.IsFullDayCheckBox);
            this.Controls.Add(this.textBoxCustomReportPath);
            this.Controls.Add(this.PaxTextBox);
            this.Controls.Add(this.DescTextBox);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.PaxLabel);
            this.Controls.Add(this.ClassComboBox);
            this.Controls.Add(this.Prodlabel);
            this.Controls.Add(this.BlockPosCheckBox);
            this.Controls.Add(this.ConfRadioButton);
            this.Controls.Add(this.TaxGroupBox);
            this.Controls.Add(this.OtherRadioButton);
            this.Controls.Add(this.AccomRadioButton);
            this.Controls.Add(this.Iconbutton);
            this.Controls.Add(this.IsActiveCheckBox);
            this.Controls.Add(this.ClassLabel);
            this.Controls.Add(this.NameLabel);
            this.Name = "SulProducType";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.SulProducType_Load);
            this.TaxGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#endregion
		#region Public methods
		/// <summary>
		/// Returns false without saving when validation fails or, for a new type, the name is
		/// already used.
		/// </summary>
		public bool Save()
		{

            if (!inputOK())
                return false;

			bool lValDup = false;
			// Only new types are checked. The compare is trimmed and ignores case, so " Rooms"
			// matches "rooms". Existing types are not checked against other names.
			if (mType.ProductTypeID <= 0 && SdlCache.ProductTypes != null)
			{
				foreach (SemperWCF.SdhProductType lTax in SdlCache.ProductTypes)
				{
					if (string.Compare(lTax.Name.Trim(), mType.Name.Trim(), true) == 0)
					{
						lValDup = true;
						break;
					}
				}
			}
			
			if (!lValDup)
			{
				mType.Description = DescTextBox.Text;
				mType.VenueID = SdlBase.SdlCache.ActiveVenueID;
				mType.Is24Hours = IsFullDayCheckBox.Checked;
				mType.IsMiniBar = checkBoxMiniBar.Checked;
                mType.PlateControl = PlateControlCbx.Checked;
				int lMaxPax;
				// Text that does not parse leaves lMaxPax at 0, which is then saved.
				int.TryParse(PaxTextBox.Text, out lMaxPax);
				mType.MaxPax = lMaxPax;
				mType.Grading = ClassComboBox.SelectedIndex;
                mType.CustomReportPath = textBoxCustomReportPath.Text;
				// mType is passed by ref and its ProductTypeID is read only afterwards, so any ID
				// the save sets is the one the taxes are stored under. The caches are reloaded
				// last so that they hold both writes.
				SdlBase.SdlDB.DBServer.SaveProductType(ref mType);
				SulTaxes.save(mType.ProductTypeID);
                SdlBase.SdlCache.ProductTypes = SdlDB.DBServer.LoadAllProductTypes();
                SdlBase.SdlCache.Taxes = SdlDB.DBServer.LoadAllTaxes();
				return true;
			}
			else
			{
                MessageBox.Show(this, SdlResources.getValue("strProdTypeExists"), "Semper");
				return false;
			}
		}

        /// <summary>
        /// Reloads the product types on the server side, so edits that were not saved do not stay
        /// in the loaded list.
        /// </summary>
        public void Close()
        {
            SdlDB.DBServer.ReloadProductTypes();
        }
		#endregion
		#region Events
		private void Iconbutton_Click(object sender, System.EventArgs e)
		{
            SdImages.SolberexTreeViewIconsForm lForm = new SdImages.SolberexTreeViewIconsForm(Iconbutton.ImageIndex);
			lForm.ShowDialog();
			// The dialog's result is not checked; whatever SelectedIconIndex holds after it closes
			// goes to both the button and mType.
			Iconbutton.ImageIndex = lForm.SelectedIconIndex;
			mType.ImageIndex = lForm.SelectedIconIndex;
		}
		#endregion

		#region Validation
		// All input must be validated.  ie all textboxes must have length > 0
		private  bool inputOK()
		{
			// Stays false for the early returns and is then set by the two shared validators
			// through ref; each failure shows a message, focuses the field and returns.
			bool lCC = false;
			
			if (!(NameTextBox.Text.Length > 0))
			{
                MessageBox.Show(this, SdlResources.getValue("strErrNameSpecify"), "Semper",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
				NameTextBox.Focus();
				NameTextBox.SelectAll();
				return lCC;
			}

			if (!(DescTextBox.Text.Length > 0))
			{
                MessageBox.Show(this, SdlResources.getValue("strErrDescSpecify"), "Semper",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
				DescTextBox.Focus();
				DescTextBox.SelectAll();
				return lCC;
			}

			// all chars ok?
			SharedUtils.SulValidate.mSulValidate.IsEmpty(NameTextBox, ref lCC);

			if (!lCC)
			{
                MessageBox.Show(this, SdlResources.getValue("strErrInvCharEmpty"), "Semper",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
				NameTextBox.Focus();
				NameTextBox.SelectAll();
				return lCC;
			}

			SharedUtils.SulValidate.mSulValidate.IsName(DescTextBox, ref lCC);

			if (!lCC)
			{
                MessageBox.Show(this, SdlResources.getValue("strErrInvCharDesc"), "Semper",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
				DescTextBox.Focus();
				DescTextBox.SelectAll();
				return lCC;
			}

			// An inactive type is refused while any active subcategory or active product still
			// points to its ID. Inactive ones are skipped.
			if (!mType.IsActive)
			{
				foreach (SemperWCF.SubCategory lSub in SdlCache.SubCategories)
				{
					if (!lSub.IsActive)
						continue;

					if (lSub.ProductTypeID == mType.ProductTypeID)
					{
						MessageBox.Show("This Category has Sub Categories assigned to it !\nRemove these first before deleting this Category !",
							"Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return false;
					}
				}

				foreach (SemperWCF.SdhProduct lProduct in SdlCache.Products)
				{
					if (!lProduct.IsActive)
						continue;

					if (lProduct.ProductTypeID == mType.ProductTypeID)
					{
						MessageBox.Show("This Category has Products assigned to it !\nRemove these first before deleting this Category !",
							"Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return false;
					}					
				}
			}

			return true;
		}

		/// <summary>
		/// This method makes sure that the product type
		/// has the proper changes applied.  
		/// Some of the property changes are dependent on 
		/// the accom/oth radio buttons and this takes care of
		/// that. Also sets the disabled controls correctly.
		/// </summary>
		private void productTypeTypeChecks()
		{
            mIgnoreEvents = true;
            // All three radios are cleared first so that exactly one is checked after the switch,
            // even if more than one was checked before.
            AccomRadioButton.Checked = OtherRadioButton.Checked = ConfRadioButton.Checked = false;

			switch (mType.ProductTypeType)
			{
                case SemperWCF.Enums.ProductTypeTypes.Accommodation:
                    AccomRadioButton.Checked = true;
                    IsFullDayCheckBox.Enabled = true;
                    checkBoxMiniBar.Enabled = checkBoxMiniBar.Checked = false;
                    PlateControlCbx.Enabled = PlateControlCbx.Checked = false;
                    IsFullDayCheckBox.Checked = mType.Is24Hours;
                    checkBoxUseCustomReport.Enabled = true;
                    break;
                // Only the Other kind allows mini bar and plate control, and it clears and locks
                // the full-day and custom report boxes. For example, switching Accommodation to
                // Other unticks Is24Hours on screen, which Save then stores.
                case SemperWCF.Enums.ProductTypeTypes.Other:
                    checkBoxMiniBar.Enabled = PlateControlCbx.Enabled = true;
                    OtherRadioButton.Checked = true;
                    IsFullDayCheckBox.Enabled = IsFullDayCheckBox.Checked = false;
                    checkBoxUseCustomReport.Enabled = false;
                    checkBoxUseCustomReport.Checked = false;
                    break;
                case SemperWCF.Enums.ProductTypeTypes.Confrence:
                    checkBoxMiniBar.Enabled = checkBoxMiniBar.Checked = false;
                    PlateControlCbx.Enabled = PlateControlCbx.Checked = false;
                    ConfRadioButton.Checked = true;
                    IsFullDayCheckBox.Enabled = IsFullDayCheckBox.Checked = false;
                    checkBoxUseCustomReport.Enabled = true;
                    
                    break;

			}
			// Runs while events are still ignored, because it changes pax and class values in
			// code.
			doPaxCheck();
            mIgnoreEvents = false;
		}

		/// <summary>
		/// supervisor password is required to change
		/// the Product Type Type.  Return false if this fails.
		/// </summary>
		private  bool doPasswordCheck()
		{
            // Returning false here makes productTypeTypeChange skip the change while the form is
            // being changed in code.
            if (mIgnoreEvents)
                return false;

            if (AccomRadioButton.Checked || ConfRadioButton.Checked || OtherRadioButton.Checked)
            {
                SulSuperPassword lPass = new SulSuperPassword();
                lPass.ShowDialog(this);
                // A rejected password puts the radios back to mType's stored kind, with events
                // ignored so the reset cannot start another check.
                if (!lPass.passwordAccepted)
                {
                    mIgnoreEvents = true;
                    AccomRadioButton.Checked = OtherRadioButton.Checked = ConfRadioButton.Checked = false;

                    switch (mType.ProductTypeType)
                    {
                        case SemperWCF.Enums.ProductTypeTypes.Accommodation:
                            AccomRadioButton.Checked = true;
                            break;
                        case SemperWCF.Enums.ProductTypeTypes.Other:
                            OtherRadioButton.Checked = true;
                            break;
                        case SemperWCF.Enums.ProductTypeTypes.Confrence:
                            ConfRadioButton.Checked = true;
                            break;
                    }
                    mIgnoreEvents = false;
                    return false;
                }
            }
			return true;
		}

		/// <summary>
		/// Handler to set ProductTypeType based on the OtherRadioButton,
		/// the AccomRadioButton and the ConfRadioButton.
		/// </summary>
		private void productTypeTypeChange()
		{
			if (mIgnoreEvents)
				return;

			if (doPasswordCheck())
			{
				// must ask a warning message
				if (MessageBox.Show(this, SdlResources.getValue("strSettSetup") + "\n" + SdlResources.getValue("strOKContinue"),
                    mType.Name, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation)
					 == DialogResult.OK)
				{
					if (OtherRadioButton.Checked)
						mType.ProductTypeType = SemperWCF.Enums.ProductTypeTypes.Other;
					else if (AccomRadioButton.Checked)
						mType.ProductTypeType = SemperWCF.Enums.ProductTypeTypes.Accommodation;
                    else if (ConfRadioButton.Checked)
                        mType.ProductTypeType = SemperWCF.Enums.ProductTypeTypes.Confrence;
				}
				productTypeTypeChecks();
			}
		}

		/// <summary>
		/// These handlers are wired to Click rather than CheckedChanged, so only user clicks start
		/// a change; setting Checked in code does not reach them.
		/// </summary>
		private void AccomRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (AccomRadioButton.Checked)
				productTypeTypeChange();
		}

		private void OtherRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (OtherRadioButton.Checked)
				productTypeTypeChange();
		}

        private void ConfRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ConfRadioButton.Checked)
                productTypeTypeChange();
        }



		#endregion

		/// <summary>
		/// Wired to Click, so it runs only on a user click. If any active product uses this type,
		/// the box and mType are set back to active and the box is locked.
		/// </summary>
		private void IsActiveCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// prevent you from uncheckin active if you have prod assigned to it.
			if (!IsActiveCheckBox.Checked)
			{
				foreach (SemperWCF.SdhProduct lProd in SdlCache.Products)
					if (lProd.ProductTypeID == mType.ProductTypeID && lProd.IsActive )
					{
						mIgnoreEvents = true;
						IsActiveCheckBox.Checked = mType.IsActive = true;
						MessageBox.Show(this, SdlResources.getValue("strErrDeacProdType") + SdlResources.getValue("strDeacProd"),
							mType.Name + " - " + mType.Description, MessageBoxButtons.OK, MessageBoxIcon.Information);
						IsActiveCheckBox.Enabled = false;
						mIgnoreEvents=false;
						break;
					}
			}
		}

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (CustomReportPathBrowserDialog.ShowDialog() == DialogResult.OK)
                textBoxCustomReportPath.Text = CustomReportPathBrowserDialog.SelectedPath + "\\";
        }

        private void checkBoxUseCustomReport_CheckedChanged(object sender, EventArgs e)
        {
            buttonBrowse.Enabled = checkBoxUseCustomReport.Checked;
        }

        private void SulProducType_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// While the type is new, the description follows every change to the name; once the type
        /// has an ID the two are edited separately.
        /// </summary>
        private void NameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (mType.ProductTypeID <= 0)
                DescTextBox.Text = NameTextBox.Text;
        }

        /// <summary>
        /// Display item for the class combo box; ToString supplies the text the ComboBox shows.
        /// </summary>
        private struct TypeClassStruct
        {
            public int mClassID;
            public string mName;

            public override string ToString()
            {
                return mName;
            }
        }
	}
}
