/*
 * Shows the active venue's invoice settings in a dialog, lets the user change them, and writes
 * them back to the server when OK is pressed. The constructor copies the venue's values into the
 * controls. The CheckedChanged handlers then keep dependent controls enabled, disabled or checked
 * in step with each other. doSave fetches the venue again, copies every control's state into it
 * and saves it. The product and product-type list is different: it changes through the server as
 * soon as the add and remove buttons are used, and each change reloads the cached layouts and
 * rebuilds the list. Summarise modes are stored as integers, where 0 means off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.Resources;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;

using SharedUtils;

namespace WelroVex
{
	/// <summary>
	///Class for configuring invoice layouts.
	/// </summary>
	public partial class SolberexInvoiceLayout : FormTemplate
	{
        /// <summary>
        /// Filled once when the form is built. The constructor reads it, and the summarise and
        /// package handlers read it again to restore the stored choice when a box is re-ticked.
        /// doSave replaces it with a fresh copy before writing.
        /// </summary>
        SdlVenueInfo mActiveVenue = SdlDB.DBServer.GetActiveVenue();

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SolberexInvoiceLayout"/> class.
		/// </summary>
		public SolberexInvoiceLayout()
		{
			// Must run first, because every later line reads or sets controls that it creates.
			InitializeComponent();

            // Without an active database the form keeps its designer defaults and returns before
            // the OK and Cancel handlers are attached.
            if (!SdlDB.Active)
                return;

            // remove functionality which his not for this app
            if (SdlDB.CurrentApp == SemperApp.SolberexPos)
            {
                // These controls are only disabled. Their values are still loaded below and still
                // written back by doSave.
                DetailedAccDescCheckBox.Enabled = false;
                GroupBoxAcc.Enabled = false;
                PackagesGroupBox.Enabled = false;
            }

			// OK runs doSave and Cancel runs doCancel. Both close the form.
			SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(doSave);
			SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(doCancel);

			// Maps Enter and Escape to the OK and Cancel buttons.
			this.AcceptButton = this.SulOkCancel.OKButton;
			this.CancelButton = this.SulOkCancel.CancelButton;

			// Assigning Checked raises CheckedChanged only when the value actually changes. A true
			// value here therefore runs SinglePackagesCheckBox_CheckedChanged, which enables the
			// package options and retitles the group boxes.
			SinglePackagesCheckBox.Checked = mActiveVenue.InvoiceSummarisePackages;
            ExclLevyCheckBox.Checked = mActiveVenue.InvoiceExclLevyFromPackage;
            CheckBoxPackageByDay.Checked = mActiveVenue.InvoiceSummarisePackagesByDay;
            PackagesByResCheckBox.Checked = mActiveVenue.InvoiceSummarisePackagesByReservation;
            DetailedAccDescCheckBox.Checked = mActiveVenue.InvoiceDetailedAccConfDesc;
            // This is loaded after the by-day and by-reservation boxes on purpose. If it is true,
            // its handler clears and disables both of them. For example, a venue with ByDay and
            // ByPax both true opens with ByDay unticked.
            PackagesByPaxCheckBox.Checked = mActiveVenue.InvoiceSummarisePackagesByPax;


			TextBoxAccCustomDesc.Text = mActiveVenue.InvoiceDescAcc;
			checkBoxDescRateNameAcc.Checked = mActiveVenue.InvoiceShowRateNameAcc;

            // Summarise codes are 0 off, 1 day, 2 category and price, 3 single, 4 category only
            // and 5 product and price. Ticking the box runs its handler, which selects the
            // matching radio, and the lines below then set each radio explicitly. For example, a
            // value of 5 ticks the box and selects only the product-price radio.
            CheckBoxAccSummarise.Checked = mActiveVenue.InvoiceSummariseAcc != 0;
			// These radios share GroupBoxAcc, so checking one unchecks the others. Assigning false
			// to the rest has no effect on the one that is selected.
			RadioButtonAccDaySummarise.Checked = mActiveVenue.InvoiceSummariseAcc == 1;
			RadioButtonAccCategoryPriceSummarise.Checked = mActiveVenue.InvoiceSummariseAcc == 2;
            RadioButtonAccProductPriceSummarise.Checked = mActiveVenue.InvoiceSummariseAcc == 5;
			RadioButtonAccCategoryOnlySummarise.Checked = mActiveVenue.InvoiceSummariseAcc == 4;
			// If this radio becomes checked, its handler disables the other description radios and
			// selects the custom description.
			RadioButtonAccSingleSummarise.Checked = mActiveVenue.InvoiceSummariseAcc == 3;

			TextBoxNonAccCustomDesc.Text = mActiveVenue.InvoiceDescNonAcc;
			checkBoxDescRateNameNonAcc.Checked = mActiveVenue.InvoiceShowRateNameNonAcc;

            CheckBoxNonAccSummarise.Checked = mActiveVenue.InvoiceSummariseNonAcc != 0;
			RadioButtonNonAccDaySummarise.Checked = mActiveVenue.InvoiceSummariseNonAcc == 1;
			RadioButtonNonAccCategoryPriceSummarise.Checked = mActiveVenue.InvoiceSummariseNonAcc == 2;
            RadioButtonNonAccProdPriceSummarise.Checked = mActiveVenue.InvoiceSummariseNonAcc == 5;
			RadioButtonNonAccCategoryOnlySummarise.Checked = mActiveVenue.InvoiceSummariseNonAcc == 4;
			RadioButtonNonAccSingleSummarise.Checked = mActiveVenue.InvoiceSummariseNonAcc == 3;

			// Pay-expense summarising uses only codes 1, 2 and 4.
			CheckBoxPayExpSummarise.Checked = mActiveVenue.InvoiceSummarisePayExp != 0;
			RadioButtonPayExpDaySummarise.Checked = mActiveVenue.InvoiceSummarisePayExp == 1;
			RadioButtonPayExpCategoryPriceSummarise.Checked = mActiveVenue.InvoiceSummarisePayExp == 2;
			RadioButtonPayExpCategoryOnlySummarise.Checked = mActiveVenue.InvoiceSummarisePayExp == 4;

			checkBoxShowSubtotals.Checked = mActiveVenue.ShowSubTotals;
			checkBoxShowCustomHeader.Checked = mActiveVenue.ShowCustomHeader;
			CheckBoxShowSummary.Checked = mActiveVenue.ShowSummary;
			checkBoxShowRatePDF.Checked = mActiveVenue.ShowRatePDF;
			ConvertCustDocPDF.Checked = mActiveVenue.ConvertCustomDocsPDF;

			// Description codes are 0 for DescTran, 1 for DescProd, 2 for DescProdType and 3 for
			// custom. Any other value leaves the designer default, with DescTran checked.
			switch (mActiveVenue.InvoiceDisplayAcc)
			{
				case 0: DescTranRadioButtonAcc.Checked = true; break; 
				case 1: DescProdRadioButtonAcc.Checked = true; break; 
				case 2: DescProdTypeRadioButtonAcc.Checked = true; break; 
				case 3: DescCustomRadioButtonAcc.Checked = true; break; 
			}
			switch (mActiveVenue.InvoiceDisplayNonAcc)
			{
				case 0: DescTranRadioButtonNonAcc.Checked = true; break; 
				case 1: DescProdRadioButtonNonAcc.Checked = true; break; 
				case 2: DescProdTypeRadioButtonNonAcc.Checked = true; break;
				case 3: DescCustomRadioButtonNonAcc.Checked = true; break; 
			}
			// Only codes 0 and 1 exist for pay expenses.
			switch (mActiveVenue.InvoiceDisplayPayExp)
			{
				case 0: DescTranRadioButtonPayExp.Checked = true; break; 
                case 1: DescPayRadioButtonPayExp.Checked = true; break; 
			}

			// Set directly because the box's handler does not run when it stays unticked at load.
			// Without this, the radios would stay enabled while summarising is off.
			RadioButtonAccDaySummarise.Enabled = 
				RadioButtonAccCategoryOnlySummarise.Enabled = 
				RadioButtonAccCategoryPriceSummarise.Enabled = 
                RadioButtonAccProductPriceSummarise.Enabled = 
				RadioButtonAccSingleSummarise.Enabled = CheckBoxAccSummarise.Checked;

			RadioButtonNonAccDaySummarise.Enabled = 
				RadioButtonNonAccCategoryOnlySummarise.Enabled = 
				RadioButtonNonAccCategoryPriceSummarise.Enabled =
                RadioButtonNonAccProdPriceSummarise.Enabled = 
				RadioButtonNonAccSingleSummarise.Enabled = CheckBoxNonAccSummarise.Checked;

			RadioButtonPayExpDaySummarise.Enabled = RadioButtonPayExpCategoryOnlySummarise.Enabled = CheckBoxPayExpSummarise.Checked;

			// The custom text can only be edited while the custom description is selected.
			TextBoxAccCustomDesc.ReadOnly = !DescCustomRadioButtonAcc.Checked;
			TextBoxNonAccCustomDesc.ReadOnly = !DescCustomRadioButtonNonAcc.Checked;

			checkBoxPOSSummarise.Checked = mActiveVenue.InvoiceSummarisePOSTrans;

			// Fills the exclusion list from the cached layouts and sets the remove button's state.
			refresh();
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer's component container.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Builds every control, applies text and placement from the form's resources, and wires
		/// the event handlers. Radio buttons become mutually exclusive through the group box they
		/// are added to.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexInvoiceLayout));
			this.ExcludeGroupBox = new System.Windows.Forms.GroupBox();
            this.AddProductTypeButton = new System.Windows.Forms.Button();
            this.AddProductButton = new System.Windows.Forms.Button();
            this.ProductsListView = new System.Windows.Forms.ListView();
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.DescHeader = new System.Windows.Forms.ColumnHeader();
            this.RemoveProductTypeButton = new System.Windows.Forms.Button();
            this.SinglePackagesCheckBox = new System.Windows.Forms.CheckBox();
            this.GroupBoxAccDesc = new System.Windows.Forms.GroupBox();
            this.TextBoxAccCustomDesc = new System.Windows.Forms.TextBox();
            this.DescCustomRadioButtonAcc = new System.Windows.Forms.RadioButton();
            this.checkBoxDescRateNameAcc = new System.Windows.Forms.CheckBox();
            this.DescTranRadioButtonAcc = new System.Windows.Forms.RadioButton();
            this.DescProdTypeRadioButtonAcc = new System.Windows.Forms.RadioButton();
            this.DescProdRadioButtonAcc = new System.Windows.Forms.RadioButton();
            this.ExclLevyCheckBox = new System.Windows.Forms.CheckBox();
            this.GroupBoxNonAccDesc = new System.Windows.Forms.GroupBox();
            this.TextBoxNonAccCustomDesc = new System.Windows.Forms.TextBox();
            this.DescCustomRadioButtonNonAcc = new System.Windows.Forms.RadioButton();
            this.checkBoxDescRateNameNonAcc = new System.Windows.Forms.CheckBox();
            this.DescTranRadioButtonNonAcc = new System.Windows.Forms.RadioButton();
            this.DescProdTypeRadioButtonNonAcc = new System.Windows.Forms.RadioButton();
            this.DescProdRadioButtonNonAcc = new System.Windows.Forms.RadioButton();
            this.GroupBoxAcc = new System.Windows.Forms.GroupBox();
            this.RadioButtonAccProductPriceSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonAccCategoryPriceSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonAccSingleSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonAccCategoryOnlySummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonAccDaySummarise = new System.Windows.Forms.RadioButton();
            this.CheckBoxAccSummarise = new System.Windows.Forms.CheckBox();
            this.GroupBoxNonAcc = new System.Windows.Forms.GroupBox();
            this.RadioButtonNonAccProdPriceSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonNonAccCategoryPriceSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonNonAccSingleSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonNonAccCategoryOnlySummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonNonAccDaySummarise = new System.Windows.Forms.RadioButton();
            this.CheckBoxNonAccSummarise = new System.Windows.Forms.CheckBox();
            this.DetailedAccDescCheckBox = new System.Windows.Forms.CheckBox();
            this.CheckBoxPackageByDay = new System.Windows.Forms.CheckBox();
            this.groupBoxPDFSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxShowRatePDF = new System.Windows.Forms.CheckBox();
            this.ConvertCustDocPDF = new System.Windows.Forms.CheckBox();
            this.CheckBoxShowSummary = new System.Windows.Forms.CheckBox();
            this.checkBoxShowSubtotals = new System.Windows.Forms.CheckBox();
            this.checkBoxShowCustomHeader = new System.Windows.Forms.CheckBox();
            this.PackagesGroupBox = new System.Windows.Forms.GroupBox();
            this.PackagesByPaxCheckBox = new System.Windows.Forms.CheckBox();
            this.PackagesByResCheckBox = new System.Windows.Forms.CheckBox();
            this.GroupBoxPayExpDesc = new System.Windows.Forms.GroupBox();
            this.DescTranRadioButtonPayExp = new System.Windows.Forms.RadioButton();
            this.DescPayRadioButtonPayExp = new System.Windows.Forms.RadioButton();
            this.CheckBoxPayExpSummarise = new System.Windows.Forms.CheckBox();
            this.RadioButtonPayExpDaySummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonPayExpCategoryOnlySummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonPayExpCategoryPriceSummarise = new System.Windows.Forms.RadioButton();
            this.GroupBoxPayExp = new System.Windows.Forms.GroupBox();
            this.checkBoxPOSSummarise = new System.Windows.Forms.CheckBox();
            this.SulOkCancel = new SulOkCancel();
            this.ExcludeGroupBox.SuspendLayout();
            this.GroupBoxAccDesc.SuspendLayout();
            this.GroupBoxNonAccDesc.SuspendLayout();
            this.GroupBoxAcc.SuspendLayout();
            this.GroupBoxNonAcc.SuspendLayout();
            this.groupBoxPDFSettings.SuspendLayout();
            this.PackagesGroupBox.SuspendLayout();
            this.GroupBoxPayExpDesc.SuspendLayout();
            this.GroupBoxPayExp.SuspendLayout();
            this.SuspendLayout();
            // 
            // ExcludeGroupBox
            // 
            this.ExcludeGroupBox.Controls.Add(this.AddProductTypeButton);
            this.ExcludeGroupBox.Controls.Add(this.AddProductButton);
            this.ExcludeGroupBox.Controls.Add(this.ProductsListView);
            this.ExcludeGroupBox.Controls.Add(this.RemoveProductTypeButton);
            resources.ApplyResources(this.ExcludeGroupBox, "ExcludeGroupBox");
            this.ExcludeGroupBox.Name = "ExcludeGroupBox";
            this.ExcludeGroupBox.TabStop = false;
            // 
            // AddProductTypeButton
            // 
            resources.ApplyResources(this.AddProductTypeButton, "AddProductTypeButton");
            this.AddProductTypeButton.Name = "AddProductTypeButton";
            this.AddProductTypeButton.Click += new System.EventHandler(this.AddProductTypeButton_Click);
            // 
            // AddProductButton
            // 
            resources.ApplyResources(this.AddProductButton, "AddProductButton");
            this.AddProductButton.Name = "AddProductButton";
            this.AddProductButton.Click += new System.EventHandler(this.AddProductButton_Click);
            // 
            // ProductsListView
            // 
            resources.ApplyResources(this.ProductsListView, "ProductsListView");
            this.ProductsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.DescHeader});
            this.ProductsListView.FullRowSelect = true;
            this.ProductsListView.GridLines = true;
            this.ProductsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ProductsListView.HideSelection = false;
            this.ProductsListView.Name = "ProductsListView";
            this.ProductsListView.UseCompatibleStateImageBehavior = false;
            this.ProductsListView.View = System.Windows.Forms.View.Details;
            this.ProductsListView.SelectedIndexChanged += new System.EventHandler(this.ProductsListView_SelectedIndexChanged);
            // 
            // NameHeader
            // 
            resources.ApplyResources(this.NameHeader, "NameHeader");
            // 
            // DescHeader
            // 
            resources.ApplyResources(this.DescHeader, "DescHeader");
            // 
            // RemoveProductTypeButton
            // 
            resources.ApplyResources(this.RemoveProductTypeButton, "RemoveProductTypeButton");
            this.RemoveProductTypeButton.Name = "RemoveProductTypeButton";
            this.RemoveProductTypeButton.Click += new System.EventHandler(this.RemoveProductTypeButton_Click);
            // 
            // SinglePackagesCheckBox
            // 
            resources.ApplyResources(this.SinglePackagesCheckBox, "SinglePackagesCheckBox");
            this.SinglePackagesCheckBox.Name = "SinglePackagesCheckBox";
            this.SinglePackagesCheckBox.CheckedChanged += new System.EventHandler(this.SinglePackagesCheckBox_CheckedChanged);
            // 
            // GroupBoxAccDesc
            // 
            resources.ApplyResources(this.GroupBoxAccDesc, "GroupBoxAccDesc");
            this.GroupBoxAccDesc.Controls.Add(this.TextBoxAccCustomDesc);
            this.GroupBoxAccDesc.Controls.Add(this.DescCustomRadioButtonAcc);
            this.GroupBoxAccDesc.Controls.Add(this.checkBoxDescRateNameAcc);
            this.GroupBoxAccDesc.Controls.Add(this.DescTranRadioButtonAcc);
            this.GroupBoxAccDesc.Controls.Add(this.DescProdTypeRadioButtonAcc);
            this.GroupBoxAccDesc.Controls.Add(this.DescProdRadioButtonAcc);
            this.GroupBoxAccDesc.Name = "GroupBoxAccDesc";
            this.GroupBoxAccDesc.TabStop = false;
            // 
            // TextBoxAccCustomDesc
            // 
            resources.ApplyResources(this.TextBoxAccCustomDesc, "TextBoxAccCustomDesc");
            this.TextBoxAccCustomDesc.Name = "TextBoxAccCustomDesc";
            // 
            // DescCustomRadioButtonAcc
            // 
            resources.ApplyResources(this.DescCustomRadioButtonAcc, "DescCustomRadioButtonAcc");
            this.DescCustomRadioButtonAcc.Name = "DescCustomRadioButtonAcc";
            this.DescCustomRadioButtonAcc.CheckedChanged += new System.EventHandler(this.DescCustomRadioButtonAcc_CheckedChanged);
            // 
            // checkBoxDescRateNameAcc
            // 
            resources.ApplyResources(this.checkBoxDescRateNameAcc, "checkBoxDescRateNameAcc");
            this.checkBoxDescRateNameAcc.Name = "checkBoxDescRateNameAcc";
            this.checkBoxDescRateNameAcc.UseVisualStyleBackColor = true;
            // 
            // DescTranRadioButtonAcc
            // 
            resources.ApplyResources(this.DescTranRadioButtonAcc, "DescTranRadioButtonAcc");
            this.DescTranRadioButtonAcc.Checked = true;
            this.DescTranRadioButtonAcc.Name = "DescTranRadioButtonAcc";
            this.DescTranRadioButtonAcc.TabStop = true;
            // 
            // DescProdTypeRadioButtonAcc
            // 
            resources.ApplyResources(this.DescProdTypeRadioButtonAcc, "DescProdTypeRadioButtonAcc");
            this.DescProdTypeRadioButtonAcc.Name = "DescProdTypeRadioButtonAcc";
            // 
            // DescProdRadioButtonAcc
            // 
            resources.ApplyResources(this.DescProdRadioButtonAcc, "DescProdRadioButtonAcc");
            this.DescProdRadioButtonAcc.Name = "DescProdRadioButtonAcc";
            // 
            // ExclLevyCheckBox
            // 
            resources.ApplyResources(this.ExclLevyCheckBox, "ExclLevyCheckBox");
            this.ExclLevyCheckBox.Name = "ExclLevyCheckBox";
            // 
            // GroupBoxNonAccDesc
            // 
            resources.ApplyResources(this.GroupBoxNonAccDesc, "GroupBoxNonAccDesc");
            this.GroupBoxNonAccDesc.Controls.Add(this.TextBoxNonAccCustomDesc);
            this.GroupBoxNonAccDesc.Controls.Add(this.DescCustomRadioButtonNonAcc);
            this.GroupBoxNonAccDesc.Controls.Add(this.checkBoxDescRateNameNonAcc);
            this.GroupBoxNonAccDesc.Controls.Add(this.DescTranRadioButtonNonAcc);
            this.GroupBoxNonAccDesc.Controls.Add(this.DescProdTypeRadioButtonNonAcc);
            this.GroupBoxNonAccDesc.Controls.Add(this.DescProdRadioButtonNonAcc);
            this.GroupBoxNonAccDesc.Name = "GroupBoxNonAccDesc";
            this.GroupBoxNonAccDesc.TabStop = false;
            // 
            // TextBoxNonAccCustomDesc
            // 
            resources.ApplyResources(this.TextBoxNonAccCustomDesc, "TextBoxNonAccCustomDesc");
            this.TextBoxNonAccCustomDesc.Name = "TextBoxNonAccCustomDesc";
            // 
            // DescCustomRadioButtonNonAcc
            // 
            resources.ApplyResources(this.DescCustomRadioButtonNonAcc, "DescCustomRadioButtonNonAcc");
            this.DescCustomRadioButtonNonAcc.Name = "DescCustomRadioButtonNonAcc";
            this.DescCustomRadioButtonNonAcc.CheckedChanged += new System.EventHandler(this.DescCustomRadioButtonNonAcc_CheckedChanged);
            // 
            // checkBoxDescRateNameNonAcc
            // 
            resources.ApplyResources(this.checkBoxDescRateNameNonAcc, "checkBoxDescRateNameNonAcc");
            this.checkBoxDescRateNameNonAcc.Name = "checkBoxDescRateNameNonAcc";
            this.checkBoxDescRateNameNonAcc.UseVisualStyleBackColor = true;
            // 
            // DescTranRadioButtonNonAcc
            // 
            resources.ApplyResources(this.DescTranRadioButtonNonAcc, "DescTranRadioButtonNonAcc");
            this.DescTranRadioButtonNonAcc.Checked = true;
            this.DescTranRadioButtonNonAcc.Name = "DescTranRadioButtonNonAcc";
            this.DescTranRadioButtonNonAcc.TabStop = true;
            // 
            // DescProdTypeRadioButtonNonAcc
            // 
            resources.ApplyResources(this.DescProdTypeRadioButtonNonAcc, "DescProdTypeRadioButtonNonAcc");
            this.DescProdTypeRadioButtonNonAcc.Name = "DescProdTypeRadioButtonNonAcc";
            // 
            // DescProdRadioButtonNonAcc
            // 
            resources.ApplyResources(this.DescProdRadioButtonNonAcc, "DescProdRadioButtonNonAcc");
            this.DescProdRadioButtonNonAcc.Name = "DescProdRadioButtonNonAcc";
            // 
            // GroupBoxAcc
            // 
            this.GroupBoxAcc.Controls.Add(this.RadioButtonAccProductPriceSummarise);
            this.GroupBoxAcc.Controls.Add(this.RadioButtonAccCategoryPriceSummarise);
            this.GroupBoxAcc.Controls.Add(this.RadioButtonAccSingleSummarise);
            this.GroupBoxAcc.Controls.Add(this.RadioButtonAccCategoryOnlySummarise);
            this.GroupBoxAcc.Controls.Add(this.RadioButtonAccDaySummarise);
            this.GroupBoxAcc.Controls.Add(this.CheckBoxAccSummarise);
            this.GroupBoxAcc.Controls.Add(this.GroupBoxAccDesc);
            resources.ApplyResources(this.GroupBoxAcc, "GroupBoxAcc");
            this.GroupBoxAcc.Name = "GroupBoxAcc";
            this.GroupBoxAcc.TabStop = false;
            // 
            // RadioButtonAccProductPriceSummarise
            // 
            resources.ApplyResources(this.RadioButtonAccProductPriceSummarise, "RadioButtonAccProductPriceSummarise");
            this.RadioButtonAccProductPriceSummarise.Name = "RadioButtonAccProductPriceSummarise";
            // 
            // RadioButtonAccCategoryPriceSummarise
            // 
            resources.ApplyResources(this.RadioButtonAccCategoryPriceSummarise, "RadioButtonAccCategoryPriceSummarise");
            this.RadioButtonAccCategoryPriceSummarise.Name = "RadioButtonAccCategoryPriceSummarise";
            // 
            // RadioButtonAccSingleSummarise
            // 
            resources.ApplyResources(this.RadioButtonAccSingleSummarise, "RadioButtonAccSingleSummarise");
            this.RadioButtonAccSingleSummarise.Name = "RadioButtonAccSingleSummarise";
            this.RadioButtonAccSingleSummarise.CheckedChanged += new System.EventHandler(this.RadioButtonAccSingleSummarise_CheckedChanged);
            // 
            // RadioButtonAccCategoryOnlySummarise
            // 
            resources.ApplyResources(this.RadioButtonAccCategoryOnlySummarise, "RadioButtonAccCategoryOnlySummarise");
            this.RadioButtonAccCategoryOnlySummarise.Name = "RadioButtonAccCategoryOnlySummarise";
            // 
            // RadioButtonAccDaySummarise
            // 
            resources.ApplyResources(this.RadioButtonAccDaySummarise, "RadioButtonAccDaySummarise");
            this.RadioButtonAccDaySummarise.Name = "RadioButtonAccDaySummarise";
            // 
            // CheckBoxAccSummarise
            // 
            resources.ApplyResources(this.CheckBoxAccSummarise, "CheckBoxAccSummarise");
            this.CheckBoxAccSummarise.Name = "CheckBoxAccSummarise";
            this.CheckBoxAccSummarise.CheckedChanged += new System.EventHandler(this.CheckBoxAccSummarise_CheckedChanged);
            // 
            // GroupBoxNonAcc
            // 
            this.GroupBoxNonAcc.Controls.Add(this.RadioButtonNonAccProdPriceSummarise);
            this.GroupBoxNonAcc.Controls.Add(this.RadioButtonNonAccCategoryPriceSummarise);
            this.GroupBoxNonAcc.Controls.Add(this.RadioButtonNonAccSingleSummarise);
            this.GroupBoxNonAcc.Controls.Add(this.RadioButtonNonAccCategoryOnlySummarise);
            this.GroupBoxNonAcc.Controls.Add(this.RadioButtonNonAccDaySummarise);
            this.GroupBoxNonAcc.Controls.Add(this.CheckBoxNonAccSummarise);
            this.GroupBoxNonAcc.Controls.Add(this.GroupBoxNonAccDesc);
            resources.ApplyResources(this.GroupBoxNonAcc, "GroupBoxNonAcc");
            this.GroupBoxNonAcc.Name = "GroupBoxNonAcc";
            this.GroupBoxNonAcc.TabStop = false;
            // 
            // RadioButtonNonAccProdPriceSummarise
            // 
            resources.ApplyResources(this.RadioButtonNonAccProdPriceSummarise, "RadioButtonNonAccProdPriceSummarise");
            this.RadioButtonNonAccProdPriceSummarise.Name = "RadioButtonNonAccProdPriceSummarise";
            // 
            // RadioButtonNonAccCategoryPriceSummarise
            // 
            resources.ApplyResources(this.RadioButtonNonAccCategoryPriceSummarise, "RadioButtonNonAccCategoryPriceSummarise");
            this.RadioButtonNonAccCategoryPriceSummarise.Name = "RadioButtonNonAccCategoryPriceSummarise";
            // 
            // RadioButtonNonAccSingleSummarise
            // 
            resources.ApplyResources(this.RadioButtonNonAccSingleSummarise, "RadioButtonNonAccSingleSummarise");
            this.RadioButtonNonAccSingleSummarise.Name = "RadioButtonNonAccSingleSummarise";
            this.RadioButtonNonAccSingleSummarise.CheckedChanged += new System.EventHandler(this.RadioButtonNonAccSingleSummarise_CheckedChanged);
            // 
            // RadioButtonNonAccCategoryOnlySummarise
            // 
            resources.ApplyResources(this.RadioButtonNonAccCategoryOnlySummarise, "RadioButtonNonAccCategoryOnlySummarise");
            this.RadioButtonNonAccCategoryOnlySummarise.Name = "RadioButtonNonAccCategoryOnlySummarise";
            // 
            // RadioButtonNonAccDaySummarise
            // 
            resources.ApplyResources(this.RadioButtonNonAccDaySummarise, "RadioButtonNonAccDaySummarise");
            this.RadioButtonNonAccDaySummarise.Name = "RadioButtonNonAccDaySummarise";
            // 
            // CheckBoxNonAccSummarise
            // 
            resources.ApplyResources(this.CheckBoxNonAccSummarise, "CheckBoxNonAccSummarise");
            this.CheckBoxNonAccSummarise.Name = "CheckBoxNonAccSummarise";
            this.CheckBoxNonAccSummarise.CheckedChanged += new System.EventHandler(this.CheckBoxNonAccSummarise_CheckedChanged);
            // 
            // DetailedAccDescCheckBox
            // 
            resources.ApplyResources(this.DetailedAccDescCheckBox, "DetailedAccDescCheckBox");
            this.DetailedAccDescCheckBox.Name = "DetailedAccDescCheckBox";
            // 
            // CheckBoxPackageByDay
            // 
            resources.ApplyResources(this.CheckBoxPackageByDay, "CheckBoxPackageByDay");
            this.CheckBoxPackageByDay.Name = "CheckBoxPackageByDay";
            // 
            // groupBoxPDFSettings
            // 
            this.groupBoxPDFSettings.Controls.Add(this.checkBoxShowRatePDF);
            this.groupBoxPDFSettings.Controls.Add(this.ConvertCustDocPDF);
            this.groupBoxPDFSettings.Controls.Add(this.CheckBoxShowSummary);
            this.groupBoxPDFSettings.Controls.Add(this.checkBoxShowSubtotals);
            this.groupBoxPDFSettings.Controls.Add(this.checkBoxShowCustomHeader);
            resources.ApplyResources(this.groupBoxPDFSettings, "groupBoxPDFSettings");
            this.groupBoxPDFSettings.Name = "groupBoxPDFSettings";
            this.groupBoxPDFSettings.TabStop = false;
            // 
            // checkBoxShowRatePDF
            // 
            resources.ApplyResources(this.checkBoxShowRatePDF, "checkBoxShowRatePDF");
            this.checkBoxShowRatePDF.Name = "checkBoxShowRatePDF";
            this.checkBoxShowRatePDF.UseVisualStyleBackColor = true;
            // 
            // ConvertCustDocPDF
            // 
            resources.ApplyResources(this.ConvertCustDocPDF, "ConvertCustDocPDF");
            this.ConvertCustDocPDF.Name = "ConvertCustDocPDF";
            this.ConvertCustDocPDF.UseVisualStyleBackColor = true;
            // 
            // CheckBoxShowSummary
            // 
            resources.ApplyResources(this.CheckBoxShowSummary, "CheckBoxShowSummary");
            this.CheckBoxShowSummary.Name = "CheckBoxShowSummary";
            this.CheckBoxShowSummary.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowSubtotals
            // 
            resources.ApplyResources(this.checkBoxShowSubtotals, "checkBoxShowSubtotals");
            this.checkBoxShowSubtotals.Name = "checkBoxShowSubtotals";
            this.checkBoxShowSubtotals.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowCustomHeader
            // 
            resources.ApplyResources(this.checkBoxShowCustomHeader, "checkBoxShowCustomHeader");
            this.checkBoxShowCustomHeader.Name = "checkBoxShowCustomHeader";
            this.checkBoxShowCustomHeader.UseVisualStyleBackColor = true;
            // 
            // PackagesGroupBox
            // 
            this.PackagesGroupBox.Controls.Add(this.PackagesByPaxCheckBox);
            this.PackagesGroupBox.Controls.Add(this.PackagesByResCheckBox);
            this.PackagesGroupBox.Controls.Add(this.SinglePackagesCheckBox);
            this.PackagesGroupBox.Controls.Add(this.ExclLevyCheckBox);
            this.PackagesGroupBox.Controls.Add(this.CheckBoxPackageByDay);
            resources.ApplyResources(this.PackagesGroupBox, "PackagesGroupBox");
            this.PackagesGroupBox.Name = "PackagesGroupBox";
            this.PackagesGroupBox.TabStop = false;
            // 
            // PackagesByPaxCheckBox
            // 
            resources.ApplyResources(this.PackagesByPaxCheckBox, "PackagesByPaxCheckBox");
            this.PackagesByPaxCheckBox.Name = "PackagesByPaxCheckBox";
            this.PackagesByPaxCheckBox.CheckedChanged += new System.EventHandler(this.PackagesByPaxCheckBox_CheckedChanged);
            // 
            // PackagesByResCheckBox
            // 
            resources.ApplyResources(this.PackagesByResCheckBox, "PackagesByResCheckBox");
            this.PackagesByResCheckBox.Name = "PackagesByResCheckBox";
            // 
            // GroupBoxPayExpDesc
            // 
            resources.ApplyResources(this.GroupBoxPayExpDesc, "GroupBoxPayExpDesc");
            this.GroupBoxPayExpDesc.Controls.Add(this.DescTranRadioButtonPayExp);
            this.GroupBoxPayExpDesc.Controls.Add(this.DescPayRadioButtonPayExp);
            this.GroupBoxPayExpDesc.Name = "GroupBoxPayExpDesc";
            this.GroupBoxPayExpDesc.TabStop = false;
            // 
            // DescTranRadioButtonPayExp
            // 
            resources.ApplyResources(this.DescTranRadioButtonPayExp, "DescTranRadioButtonPayExp");
            this.DescTranRadioButtonPayExp.Checked = true;
            this.DescTranRadioButtonPayExp.Name = "DescTranRadioButtonPayExp";
            this.DescTranRadioButtonPayExp.TabStop = true;
            // 
            // DescPayRadioButtonPayExp
            // 
            resources.ApplyResources(this.DescPayRadioButtonPayExp, "DescPayRadioButtonPayExp");
            this.DescPayRadioButtonPayExp.Name = "DescPayRadioButtonPayExp";
            // 
            // CheckBoxPayExpSummarise
            // 
            resources.ApplyResources(this.CheckBoxPayExpSummarise, "CheckBoxPayExpSummarise");
            this.CheckBoxPayExpSummarise.Name = "CheckBoxPayExpSummarise";
            this.CheckBoxPayExpSummarise.CheckedChanged += new System.EventHandler(this.CheckBoxPayExpSummarise_CheckedChanged);
            // 
            // RadioButtonPayExpDaySummarise
            // 
            resources.ApplyResources(this.RadioButtonPayExpDaySummarise, "RadioButtonPayExpDaySummarise");
            this.RadioButtonPayExpDaySummarise.Name = "RadioButtonPayExpDaySummarise";
            // 
            // RadioButtonPayExpCategoryOnlySummarise
            // 
            resources.ApplyResources(this.RadioButtonPayExpCategoryOnlySummarise, "RadioButtonPayExpCategoryOnlySummarise");
            this.RadioButtonPayExpCategoryOnlySummarise.Name = "RadioButtonPayExpCategoryOnlySummarise";
            // 
            // RadioButtonPayExpCategoryPriceSummarise
            // 
            resources.ApplyResources(this.RadioButtonPayExpCategoryPriceSummarise, "RadioButtonPayExpCategoryPriceSummarise");
            this.RadioButtonPayExpCategoryPriceSummarise.Name = "RadioButtonPayExpCategoryPriceSummarise";
            // 
            // GroupBoxPayExp
            // 
            this.GroupBoxPayExp.Controls.Add(this.RadioButtonPayExpCategoryPriceSummarise);
            this.GroupBoxPayExp.Controls.Add(this.RadioButtonPayExpCategoryOnlySummarise);
            this.GroupBoxPayExp.Controls.Add(this.RadioButtonPayExpDaySummarise);
            this.GroupBoxPayExp.Controls.Add(this.CheckBoxPayExpSummarise);
            this.GroupBoxPayExp.Controls.Add(this.GroupBoxPayExpDesc);
            resources.ApplyResources(this.GroupBoxPayExp, "GroupBoxPayExp");
            this.GroupBoxPayExp.Name = "GroupBoxPayExp";
            this.GroupBoxPayExp.TabStop = false;
            // 
            // checkBoxPOSSummarise
            // 
            resources.ApplyResources(this.checkBoxPOSSummarise, "checkBoxPOSSummarise");
            this.checkBoxPOSSummarise.Name = "checkBoxPOSSummarise";
            // 
            // SulOkCancel
            // 
            this.SulOkCancel.Changed = false;
            resources.ApplyResources(this.SulOkCancel, "SulOkCancel");
            this.SulOkCancel.Name = "SulOkCancel";
            // 
            // SolberexInvoiceLayout
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.checkBoxPOSSummarise);
            this.Controls.Add(this.PackagesGroupBox);
            this.Controls.Add(this.groupBoxPDFSettings);
            this.Controls.Add(this.DetailedAccDescCheckBox);
            this.Controls.Add(this.GroupBoxPayExp);
            this.Controls.Add(this.GroupBoxNonAcc);
            this.Controls.Add(this.GroupBoxAcc);
            this.Controls.Add(this.SulOkCancel);
            this.Controls.Add(this.ExcludeGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexInvoiceLayout";
            this.Load += new System.EventHandler(this.SolberexInvoiceLayout_Load);
            this.ExcludeGroupBox.ResumeLayout(false);
            this.GroupBoxAccDesc.ResumeLayout(false);
            this.GroupBoxAccDesc.PerformLayout();
            this.GroupBoxNonAccDesc.ResumeLayout(false);
            this.GroupBoxNonAccDesc.PerformLayout();
            this.GroupBoxAcc.ResumeLayout(false);
            this.GroupBoxAcc.PerformLayout();
            this.GroupBoxNonAcc.ResumeLayout(false);
            this.GroupBoxNonAcc.PerformLayout();
            this.groupBoxPDFSettings.ResumeLayout(false);
            this.groupBoxPDFSettings.PerformLayout();
            this.PackagesGroupBox.ResumeLayout(false);
            this.PackagesGroupBox.PerformLayout();
            this.GroupBoxPayExpDesc.ResumeLayout(false);
            this.GroupBoxPayExpDesc.PerformLayout();
            this.GroupBoxPayExp.ResumeLayout(false);
            this.GroupBoxPayExp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        /// <summary>
        /// Designer-created controls. Radios under the same parent group box form one exclusive
        /// set, so the Acc summarise radios and the Acc description radios are separate choices.
        /// </summary>
        private System.Windows.Forms.GroupBox ExcludeGroupBox;
		private System.Windows.Forms.ListView ProductsListView;
        private System.Windows.Forms.Button RemoveProductTypeButton;
        private System.Windows.Forms.Button AddProductButton;
		private System.Windows.Forms.Button AddProductTypeButton;
        private System.Windows.Forms.ColumnHeader NameHeader;
        private System.Windows.Forms.ColumnHeader DescHeader;
		private System.Windows.Forms.CheckBox SinglePackagesCheckBox;
		private SulOkCancel SulOkCancel;
		private System.Windows.Forms.GroupBox GroupBoxAccDesc;
		private System.Windows.Forms.RadioButton DescTranRadioButtonAcc;
		private System.Windows.Forms.RadioButton DescProdTypeRadioButtonAcc;
		private System.Windows.Forms.RadioButton DescProdRadioButtonAcc;
		private System.Windows.Forms.CheckBox ExclLevyCheckBox;
		private System.Windows.Forms.GroupBox GroupBoxNonAccDesc;
		private System.Windows.Forms.RadioButton DescTranRadioButtonNonAcc;
		private System.Windows.Forms.RadioButton DescProdTypeRadioButtonNonAcc;
		private System.Windows.Forms.RadioButton DescProdRadioButtonNonAcc;
        private System.Windows.Forms.CheckBox checkBoxDescRateNameAcc;
		private System.Windows.Forms.CheckBox checkBoxDescRateNameNonAcc;
		private System.Windows.Forms.GroupBox GroupBoxAcc;
		private System.Windows.Forms.GroupBox GroupBoxNonAcc;
		private System.Windows.Forms.RadioButton RadioButtonAccSingleSummarise;
		private System.Windows.Forms.RadioButton RadioButtonAccCategoryOnlySummarise;
		private System.Windows.Forms.RadioButton RadioButtonAccDaySummarise;
		private System.Windows.Forms.CheckBox CheckBoxAccSummarise;
		private System.Windows.Forms.RadioButton RadioButtonNonAccSingleSummarise;
		private System.Windows.Forms.RadioButton RadioButtonNonAccCategoryOnlySummarise;
		private System.Windows.Forms.RadioButton RadioButtonNonAccDaySummarise;
		private System.Windows.Forms.CheckBox CheckBoxNonAccSummarise;
		private System.Windows.Forms.RadioButton DescCustomRadioButtonAcc;
		private System.Windows.Forms.TextBox TextBoxNonAccCustomDesc;
		private System.Windows.Forms.RadioButton DescCustomRadioButtonNonAcc;
		private System.Windows.Forms.TextBox TextBoxAccCustomDesc;
        private System.Windows.Forms.CheckBox DetailedAccDescCheckBox;
		private System.Windows.Forms.RadioButton RadioButtonAccCategoryPriceSummarise;
		private System.Windows.Forms.RadioButton RadioButtonNonAccCategoryPriceSummarise;
        private System.Windows.Forms.CheckBox CheckBoxPackageByDay;
		private System.Windows.Forms.GroupBox groupBoxPDFSettings;
		private System.Windows.Forms.CheckBox CheckBoxShowSummary;
		private System.Windows.Forms.CheckBox checkBoxShowSubtotals;
		private System.Windows.Forms.CheckBox checkBoxShowCustomHeader;
		private System.Windows.Forms.GroupBox PackagesGroupBox;
        private System.Windows.Forms.CheckBox PackagesByResCheckBox;
		private System.Windows.Forms.GroupBox GroupBoxPayExpDesc;
		private System.Windows.Forms.RadioButton DescTranRadioButtonPayExp;
		private System.Windows.Forms.RadioButton DescPayRadioButtonPayExp;
		private System.Windows.Forms.CheckBox CheckBoxPayExpSummarise;
		private System.Windows.Forms.RadioButton RadioButtonPayExpDaySummarise;
		private System.Windows.Forms.RadioButton RadioButtonPayExpCategoryOnlySummarise;
		private System.Windows.Forms.RadioButton RadioButtonPayExpCategoryPriceSummarise;
		private System.Windows.Forms.GroupBox GroupBoxPayExp;
		private System.Windows.Forms.CheckBox checkBoxPOSSummarise;
		private System.Windows.Forms.RadioButton RadioButtonAccProductPriceSummarise;
		private System.Windows.Forms.RadioButton RadioButtonNonAccProdPriceSummarise;
        private System.Windows.Forms.CheckBox PackagesByPaxCheckBox;
		private System.Windows.Forms.CheckBox checkBoxShowRatePDF;
		private System.Windows.Forms.CheckBox ConvertCustDocPDF;

		/// <summary>
		/// Stays null unless the designer adds components. Dispose checks for null before releasing
		/// it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region local methods

		/// <summary>
		/// Save.
		/// </summary>
		private void doSave()
		{
			// Fetches the venue again so that fields this form does not show keep the server's
			// values. Only the fields below are overwritten.
			mActiveVenue = SdlDB.DBServer.GetActiveVenue();

			// Surrounding whitespace is removed, so text made only of spaces is stored empty.
			mActiveVenue.InvoiceDescAcc = TextBoxAccCustomDesc.Text.Trim();
			mActiveVenue.InvoiceDescNonAcc = TextBoxNonAccCustomDesc.Text.Trim();
            mActiveVenue.InvoiceExclLevyFromPackage = ExclLevyCheckBox.Checked;
            mActiveVenue.InvoiceSummarisePackagesByDay = CheckBoxPackageByDay.Checked;
            mActiveVenue.InvoiceSummarisePackagesByReservation = PackagesByResCheckBox.Checked;
            mActiveVenue.InvoiceSummarisePackagesByPax = PackagesByPaxCheckBox.Checked;

			mActiveVenue.InvoiceShowRateNameAcc = checkBoxDescRateNameAcc.Checked;
			mActiveVenue.InvoiceShowRateNameNonAcc = checkBoxDescRateNameNonAcc.Checked;

            mActiveVenue.InvoiceSummarisePackages = SinglePackagesCheckBox.Checked;
            mActiveVenue.InvoiceDetailedAccConfDesc = DetailedAccDescCheckBox.Checked;
			mActiveVenue.InvoiceSummarisePOSTrans = checkBoxPOSSummarise.Checked;
			mActiveVenue.ShowSubTotals = checkBoxShowSubtotals.Checked;
			mActiveVenue.ShowCustomHeader = checkBoxShowCustomHeader.Checked;
			mActiveVenue.ShowSummary = CheckBoxShowSummary.Checked;
			mActiveVenue.ShowRatePDF = checkBoxShowRatePDF.Checked;
			mActiveVenue.ConvertCustomDocsPDF = ConvertCustDocPDF.Checked;

			// If no radio is checked, the code fetched on the line above stays unchanged.
			if (DescTranRadioButtonAcc.Checked) mActiveVenue.InvoiceDisplayAcc = 0;
			else if (DescProdRadioButtonAcc.Checked) mActiveVenue.InvoiceDisplayAcc = 1;
			else if (DescProdTypeRadioButtonAcc.Checked) mActiveVenue.InvoiceDisplayAcc = 2;
			else if (DescCustomRadioButtonAcc.Checked) mActiveVenue.InvoiceDisplayAcc = 3;

			if (DescTranRadioButtonNonAcc.Checked) mActiveVenue.InvoiceDisplayNonAcc = 0;
			else if (DescProdRadioButtonNonAcc.Checked) mActiveVenue.InvoiceDisplayNonAcc = 1;
			else if (DescProdTypeRadioButtonNonAcc.Checked) mActiveVenue.InvoiceDisplayNonAcc = 2;
			else if (DescCustomRadioButtonNonAcc.Checked) mActiveVenue.InvoiceDisplayNonAcc = 3;

			if (DescTranRadioButtonPayExp.Checked) mActiveVenue.InvoiceDisplayPayExp = 0;
            else if(DescPayRadioButtonPayExp.Checked) mActiveVenue.InvoiceDisplayPayExp = 1;

			// Separate ifs work here because the radios are exclusive. If the box is ticked but no
			// radio is selected, the fetched value is kept. Unticking stores 0.
			if (CheckBoxAccSummarise.Checked)
			{
				if (RadioButtonAccDaySummarise.Checked) mActiveVenue.InvoiceSummariseAcc = 1;
				if (RadioButtonAccCategoryPriceSummarise.Checked) mActiveVenue.InvoiceSummariseAcc = 2;
				if (RadioButtonAccProductPriceSummarise.Checked) mActiveVenue.InvoiceSummariseAcc = 5;
				if (RadioButtonAccCategoryOnlySummarise.Checked) mActiveVenue.InvoiceSummariseAcc = 4;
				if (RadioButtonAccSingleSummarise.Checked) mActiveVenue.InvoiceSummariseAcc = 3;
			}
			else mActiveVenue.InvoiceSummariseAcc = 0;
			if (CheckBoxNonAccSummarise.Checked)
			{
				if (RadioButtonNonAccDaySummarise.Checked) mActiveVenue.InvoiceSummariseNonAcc = 1;
				if (RadioButtonNonAccCategoryPriceSummarise.Checked) mActiveVenue.InvoiceSummariseNonAcc = 2;
				if (RadioButtonNonAccProdPriceSummarise.Checked) mActiveVenue.InvoiceSummariseNonAcc = 5;
				if (RadioButtonNonAccCategoryOnlySummarise.Checked) mActiveVenue.InvoiceSummariseNonAcc = 4;
				if (RadioButtonNonAccSingleSummarise.Checked) mActiveVenue.InvoiceSummariseNonAcc = 3;
			}
			else mActiveVenue.InvoiceSummariseNonAcc = 0;
			if (CheckBoxPayExpSummarise.Checked)
			{
				if (RadioButtonPayExpDaySummarise.Checked) mActiveVenue.InvoiceSummarisePayExp = 1;
				if (RadioButtonPayExpCategoryPriceSummarise.Checked) mActiveVenue.InvoiceSummarisePayExp = 2;
				if (RadioButtonPayExpCategoryOnlySummarise.Checked) mActiveVenue.InvoiceSummarisePayExp = 4;
			}
			else mActiveVenue.InvoiceSummarisePayExp = 0;

			// The layout is saved before the venue record. The venue is passed by ref, so the call
			// can replace mActiveVenue.
			SdlDB.DBServer.SaveInvoiceLayout();

            SdlDB.DBServer.SaveVenueInfo(ref mActiveVenue);

			// Records the change against the current user in the activity log.
			SdlDB.DBServer.AddActivity("User updated invoice layout settings", SdlBase.SemperWCF.Enums.ActivityCategory.Changed, -1, SdlCache.ActiveUserID);

			this.Close();
		}

		/// <summary>
		/// Cancel.
		/// </summary>
		private void doCancel()
		{
			// Reloads the layouts on the server and replaces the cache, so the cache matches the
			// server after any add or remove made while the dialog was open.
			SdlDB.DBServer.ReloadInvoiceLayout();
			SdlCache.InvoiceLayout.InvoiceLayouts = SdlDB.DBServer.LoadAllInvoiceLayouts();

			this.Close();
		}

		/// <summary>
		/// Refresh.
		/// </summary>
        private void refresh()
        {
            // BeginUpdate and EndUpdate stop the list from redrawing for every item while it is
            // rebuilt.
            ProductsListView.BeginUpdate();
            ProductsListView.Items.Clear();
            if (SdlCache.InvoiceLayout.InvoiceLayouts != null)
            {
                foreach (InvoiceLayoutInfo layout in SdlCache.InvoiceLayout.InvoiceLayouts)
                {
                    // A layout with a product ID is listed as a product. Otherwise one with a
                    // product type ID is listed as a type. Entries with neither are skipped.
                    if (layout.mProductID > 0)
                    {
                        // The second argument is the image index, set to the item's position in
                        // the list.
                        ListViewItem lvi = new ListViewItem(SdlCache.GetProductName(layout.mProductID), ProductsListView.Items.Count);
                        lvi.SubItems.Add(SdlCache.GetProductDescription(layout.mProductID));
                        // Only two columns exist, so this third sub-item is never shown.
                        // RemoveProductTypeButton_Click reads it to pick the right server call,
                        // and the ID is kept in Tag.
                        lvi.SubItems.Add("product");
                        lvi.Tag = layout.mProductID;
                        ProductsListView.Items.Add(lvi);
                    }
                    else if (layout.mProductTypeID > 0)
                    {
                        ListViewItem lvi = new ListViewItem(SdlCache.GetProductTypesName(layout.mProductTypeID), ProductsListView.Items.Count);
                        lvi.SubItems.Add(SdlCache.GetProductTypeDescription(layout.mProductTypeID));
                        lvi.SubItems.Add("productType");
                        lvi.Tag = layout.mProductTypeID;
                        ProductsListView.Items.Add(lvi);
                    }
                }
            }
            ProductsListView.EndUpdate();

            // Clearing the items also clears the selection, so the remove button ends up disabled.
            doEnables();
        }

        private void AddProductButton_Click(object sender, EventArgs e)
        {
            // The constructor flag is true here and false in the product-type handler. A
            // SelectedID of 0 or less means nothing was picked, and nothing changes.
            SulAddToGrid addTo = new SulAddToGrid(true);
            addTo.ShowDialog();

            if (addTo.SelectedID > 0)
            {
                SdlDB.DBServer.AddNewProductID(addTo.SelectedID);

                SdlCache.InvoiceLayout.InvoiceLayouts = SdlDB.DBServer.LoadAllInvoiceLayouts();

                refresh();
            }
        }

        private void AddProductTypeButton_Click(object sender, EventArgs e)
        {
            SulAddToGrid addTo = new SulAddToGrid(false);
            addTo.ShowDialog();

            if (addTo.SelectedID > 0)
            {
                SdlDB.DBServer.AddNewProductTypeID(addTo.SelectedID);

                SdlCache.InvoiceLayout.InvoiceLayouts = SdlDB.DBServer.LoadAllInvoiceLayouts();

                refresh();
            }
		}

        private void RemoveProductTypeButton_Click(object sender, EventArgs e)
        {
            int id;
            // Each selected row is removed on the server according to its stored "product" or
            // "productType" marker. Any marker other than "product" is treated as a type. The
            // cache is reloaded once after the loop.
            for (int i = 0; i < ProductsListView.SelectedItems.Count; i++)
            {
                id = (int)ProductsListView.SelectedItems[i].Tag;
                if (ProductsListView.SelectedItems[i].SubItems[2].Text == "product")
                    SdlDB.DBServer.RemoveProductID(id);
                else
                    SdlDB.DBServer.RemoveProductTypeID(id);
            }
            
            SdlCache.InvoiceLayout.InvoiceLayouts = SdlDB.DBServer.LoadAllInvoiceLayouts();

            refresh();
        }

        private void ProductsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            doEnables();
        }

		private void doEnables()
		{
			// Removing needs at least one selected row.
			RemoveProductTypeButton.Enabled = (ProductsListView.SelectedItems.Count > 0);
		}

		private void CheckBoxAccSummarise_CheckedChanged(object sender, EventArgs e)
		{
			// Re-ticking restores the stored code from mActiveVenue, not an unsaved pick made
			// earlier in this dialog. Codes 0 or unknown fall back to category and price.
			if (CheckBoxAccSummarise.Checked)
			{
				switch (mActiveVenue.InvoiceSummariseAcc)
				{
					case 1: RadioButtonAccDaySummarise.Checked = true; break;
					case 2: RadioButtonAccCategoryPriceSummarise.Checked = true; break;
					case 5: RadioButtonAccProductPriceSummarise.Checked = true; break;
					case 4: RadioButtonAccCategoryOnlySummarise.Checked = true; break;
					case 3: RadioButtonAccSingleSummarise.Checked = true; break;
					default: RadioButtonAccCategoryPriceSummarise.Checked = true; break;
				}
			}
			else
			{
				// Clears every radio, so a later re-tick starts from the stored code.
				RadioButtonAccDaySummarise.Checked = false;
				RadioButtonAccCategoryOnlySummarise.Checked = false;
				RadioButtonAccCategoryPriceSummarise.Checked = false;
                RadioButtonAccProductPriceSummarise.Checked = false;
				RadioButtonAccSingleSummarise.Checked = false;
			}
			RadioButtonAccDaySummarise.Enabled = 
				RadioButtonAccCategoryOnlySummarise.Enabled = 
				RadioButtonAccCategoryPriceSummarise.Enabled = 
                RadioButtonAccProductPriceSummarise.Enabled = 
				RadioButtonAccSingleSummarise.Enabled = CheckBoxAccSummarise.Checked;
		}

		private void CheckBoxNonAccSummarise_CheckedChanged(object sender, EventArgs e)
		{
			// Same restore-or-default logic as the Acc handler, using InvoiceSummariseNonAcc.
			if (CheckBoxNonAccSummarise.Checked)
			{
				switch (mActiveVenue.InvoiceSummariseNonAcc)
				{
					case 1: RadioButtonNonAccDaySummarise.Checked = true; break;
					case 2: RadioButtonNonAccCategoryPriceSummarise.Checked = true; break;
					case 5: RadioButtonNonAccProdPriceSummarise.Checked = true; break;
					case 4: RadioButtonNonAccCategoryOnlySummarise.Checked = true; break;
					case 3: RadioButtonNonAccSingleSummarise.Checked = true; break;
					default: RadioButtonNonAccCategoryPriceSummarise.Checked = true; break;
				}
			}
			else
			{
				RadioButtonNonAccDaySummarise.Checked = false;
				RadioButtonNonAccCategoryOnlySummarise.Checked = false;
				RadioButtonNonAccCategoryPriceSummarise.Checked = false;
				RadioButtonNonAccSingleSummarise.Checked = false;
                RadioButtonNonAccProdPriceSummarise.Checked = false;
			}
			RadioButtonNonAccDaySummarise.Enabled = 
				RadioButtonNonAccCategoryOnlySummarise.Enabled = 
				RadioButtonNonAccCategoryPriceSummarise.Enabled =
                RadioButtonNonAccProdPriceSummarise.Enabled = 
				RadioButtonNonAccSingleSummarise.Enabled = CheckBoxNonAccSummarise.Checked;
		}

		private void SolberexInvoiceLayout_Load(object sender, EventArgs e)
		{
			// Closes the form during Load if the current user may not configure invoice layouts.
			if (!SdlCache.ActiveUserMayExecute((int)SpmsUiNumbers.ConfiguringInvoiceLayout, this)) Close();
		}

		private void SinglePackagesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
            // The four package options are usable only while packages are summarised.
            ExclLevyCheckBox.Enabled = 
            CheckBoxPackageByDay.Enabled = 
			PackagesByResCheckBox.Enabled = 
            PackagesByPaxCheckBox.Enabled = SinglePackagesCheckBox.Checked;

            if (SinglePackagesCheckBox.Checked)
			{
				GroupBoxAcc.Text = "Accommodation (Excl. package transactions)";
                GroupBoxNonAcc.Text = "Non-Accommodation (Excl. package transactions)";
            }
            else
			{
                // Unticking clears only the levy and by-day options. The reservation and pax
                // options keep their checked state but are disabled.
                ExclLevyCheckBox.Checked = 
                CheckBoxPackageByDay.Checked = false;
                GroupBoxAcc.Text = "Accommodation";
                GroupBoxNonAcc.Text = "Non-Accommodation";
            }
		}

		/// <summary>
		/// Keeps the custom text editable exactly while the custom description is selected.
		/// </summary>
		private void DescCustomRadioButtonNonAcc_CheckedChanged(object sender, EventArgs e)
		{
			TextBoxNonAccCustomDesc.ReadOnly = !DescCustomRadioButtonNonAcc.Checked;
		}

		private void DescCustomRadioButtonAcc_CheckedChanged(object sender, EventArgs e)
		{
			TextBoxAccCustomDesc.ReadOnly = !DescCustomRadioButtonAcc.Checked;
		}

		private void RadioButtonNonAccSingleSummarise_CheckedChanged(object sender, EventArgs e)
		{
			// Single summarising allows only the custom description. This disables the other three
			// and selects custom, which also makes the text box editable. Leaving single mode
			// re-enables them but keeps custom selected.
			if (RadioButtonNonAccSingleSummarise.Checked)
			{
				DescTranRadioButtonNonAcc.Enabled = DescProdRadioButtonNonAcc.Enabled = DescProdTypeRadioButtonNonAcc.Enabled = false;
				DescCustomRadioButtonNonAcc.Checked = true;
			}
			else
			{
				DescTranRadioButtonNonAcc.Enabled = DescProdRadioButtonNonAcc.Enabled = DescProdTypeRadioButtonNonAcc.Enabled = true;
			}
		}

		private void RadioButtonAccSingleSummarise_CheckedChanged(object sender, EventArgs e)
		{
			// Same rule as the NonAcc handler, applied to the Acc description radios.
			if (RadioButtonAccSingleSummarise.Checked)
			{
				DescTranRadioButtonAcc.Enabled = DescProdRadioButtonAcc.Enabled = DescProdTypeRadioButtonAcc.Enabled = false;
				DescCustomRadioButtonAcc.Checked = true;
			}
			else
			{
				DescTranRadioButtonAcc.Enabled = DescProdRadioButtonAcc.Enabled = DescProdTypeRadioButtonAcc.Enabled = true;
			}
		}

		private void CheckBoxPayExpSummarise_CheckedChanged(object sender, EventArgs e)
		{
			// Clears all three radios first. The stored code then selects at most one.
			RadioButtonPayExpDaySummarise.Checked = false;
			RadioButtonPayExpCategoryOnlySummarise.Checked = false;
			RadioButtonPayExpCategoryPriceSummarise.Checked = false;

			if (CheckBoxPayExpSummarise.Checked)
			{
				// There is no default. For example, a stored value of 0 with the box ticked leaves
				// no radio selected, and doSave then keeps the fetched value of 0.
				switch (mActiveVenue.InvoiceSummarisePayExp)
				{
					case 1: RadioButtonPayExpDaySummarise.Checked = true; break;
					case 4: RadioButtonPayExpCategoryOnlySummarise.Checked = true; break;
					case 2: RadioButtonPayExpCategoryPriceSummarise.Checked = true; break;
				}
			}

			RadioButtonPayExpDaySummarise.Enabled = RadioButtonPayExpCategoryOnlySummarise.Enabled = RadioButtonPayExpCategoryPriceSummarise.Enabled = CheckBoxPayExpSummarise.Checked;
		}

		private void PackagesByPaxCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Summarising by pax excludes the by-day and by-reservation options.
            CheckBoxPackageByDay.Enabled = PackagesByResCheckBox.Enabled = !PackagesByPaxCheckBox.Checked;
			if (PackagesByPaxCheckBox.Checked)
			{
				CheckBoxPackageByDay.Checked = false;
				PackagesByResCheckBox.Checked = false;
            }
            else
            {
                // Unticking restores the two options from the venue values read when the form was
                // built.
                CheckBoxPackageByDay.Checked = mActiveVenue.InvoiceSummarisePackagesByDay;
                PackagesByResCheckBox.Checked = mActiveVenue.InvoiceSummarisePackagesByReservation;
            }
        }

		#endregion
	}
}
