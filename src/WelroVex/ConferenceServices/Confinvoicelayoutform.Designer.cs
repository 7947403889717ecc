using System;

namespace WelroVex
{
    public class ConfInvoiceLayoutForm : SdlBase.FormTemplate
    {
        private System.Windows.Forms.RadioButton RadioButtonAccProductPriceSummarise;
        private System.Windows.Forms.RadioButton RadioButtonAccSingleSummarise;
        private System.Windows.Forms.GroupBox GroupBoxNonAcc;
        private System.Windows.Forms.RadioButton RadioButtonNonAccProdPriceSummarise;
        private System.Windows.Forms.RadioButton RadioButtonNonAccCategoryPriceSummarise;
        private System.Windows.Forms.RadioButton RadioButtonNonAccSingleSummarise;
        private System.Windows.Forms.RadioButton RadioButtonNonAccCategoryOnlySummarise;
        private System.Windows.Forms.RadioButton RadioButtonNonAccDaySummarise;
        private System.Windows.Forms.CheckBox CheckBoxNonAccSummarise;
        private System.Windows.Forms.GroupBox GroupBoxNonAccDesc;
        private System.Windows.Forms.TextBox TextBoxNonAccCustomDesc;
        private System.Windows.Forms.RadioButton DescCustomRadioButtonNonAcc;
        private System.Windows.Forms.CheckBox checkBoxDescRateNameNonAcc;
        private System.Windows.Forms.RadioButton DescTranRadioButtonNonAcc;
        private System.Windows.Forms.RadioButton DescProdTypeRadioButtonNonAcc;
        private System.Windows.Forms.RadioButton DescProdRadioButtonNonAcc;
        private System.Windows.Forms.CheckBox DetailedAccDescCheckBox;
        private System.Windows.Forms.GroupBox groupBoxPDFSettings;
        private System.Windows.Forms.CheckBox CheckBoxShowSummary;
        private System.Windows.Forms.CheckBox checkBoxShowSubtotals;
        private System.Windows.Forms.CheckBox checkBoxShowCustomHeader;
        private System.Windows.Forms.RadioButton RadioButtonAccCategoryPriceSummarise;
        private System.Windows.Forms.CheckBox PackagesExclLevyCheckBox;
        private System.Windows.Forms.GroupBox GroupBoxPayExpDesc;
        private System.Windows.Forms.RadioButton DescTranRadioButtonPayExp;
        private System.Windows.Forms.RadioButton DescPayRadioButtonPayExp;
        private System.Windows.Forms.RadioButton RadioButtonPayExpCategoryPriceSummarise;
        private System.Windows.Forms.RadioButton RadioButtonPayExpCategoryOnlySummarise;
        private System.Windows.Forms.RadioButton RadioButtonPayExpDaySummarise;
        private System.Windows.Forms.CheckBox CheckBoxPayExpSummarise;
        private System.Windows.Forms.GroupBox GroupBoxPayExp;
        private SulOkCancel SulOkCancel;
        private System.Windows.Forms.RadioButton RadioButtonAccCategoryOnlySummarise;
        private System.Windows.Forms.GroupBox GroupBoxAccDesc;
        private System.Windows.Forms.TextBox TextBoxAccCustomDesc;
        private System.Windows.Forms.RadioButton DescCustomRadioButtonAcc;
        private System.Windows.Forms.CheckBox checkBoxDescRateNameAcc;
        private System.Windows.Forms.RadioButton DescTranRadioButtonAcc;
        private System.Windows.Forms.RadioButton DescProdTypeRadioButtonAcc;
        private System.Windows.Forms.RadioButton DescProdRadioButtonAcc;
        private System.Windows.Forms.CheckBox checkBoxPOSSummarise;
        private System.Windows.Forms.GroupBox GroupBoxAcc;
        private System.Windows.Forms.RadioButton RadioButtonAccDaySummarise;
        private System.Windows.Forms.CheckBox CheckBoxAccSummarise;
        private System.Windows.Forms.GroupBox ConfPackagesGroupBox;
        private System.Windows.Forms.CheckBox ConfSummarisePackagesCheckBox;
        private System.Windows.Forms.CheckBox ConfPackagesExclLevyCheckBox;
        private System.Windows.Forms.GroupBox GroupBoxConf;
        private System.Windows.Forms.RadioButton RadioButtonConfProductPriceSummarise;
        private System.Windows.Forms.RadioButton RadioButtonConfCategoryPriceSummarise;
        private System.Windows.Forms.RadioButton RadioButtonConfSingleSummarise;
        private System.Windows.Forms.RadioButton RadioButtonConfCategoryOnlySummarise;
        private System.Windows.Forms.RadioButton RadioButtonConfDaySummarise;
        private System.Windows.Forms.CheckBox CheckBoxConfSummarise;
        private System.Windows.Forms.GroupBox GroupBoxConfDesc;
        private System.Windows.Forms.TextBox TextBoxConfCustomDesc;
        private System.Windows.Forms.RadioButton DescCustomRadioButtonConf;
        private System.Windows.Forms.CheckBox checkBoxDescRateNameConf;
        private System.Windows.Forms.RadioButton DescTranRadioButtonConf;
        private System.Windows.Forms.RadioButton DescProdTypeRadioButtonConf;
        private System.Windows.Forms.RadioButton DescProdRadioButtonConf;
        private System.Windows.Forms.CheckBox DetailedConfDescCheckBox;
        private System.Windows.Forms.RadioButton ConfPackageByDayRadioBtn;
        private System.Windows.Forms.RadioButton ConfPackagesBySingleEntryRadioBtn;
        private System.Windows.Forms.RadioButton ConfPackageByDayPriceRadioBtn;
        private System.Windows.Forms.GroupBox AccomPackagesGroupBox;
        private System.Windows.Forms.RadioButton PackageByDayRadioBtn;
        private System.Windows.Forms.RadioButton PackagesBySingleEntryRadioBtn;
        private System.Windows.Forms.RadioButton PackageByDayPriceRadioBtn;
        private System.Windows.Forms.CheckBox SummarisePackagesCheckBox;
        private System.Windows.Forms.RadioButton ConfPackagesByPackageRadioBtn;
        private System.Windows.Forms.RadioButton PackagesByPackageRadioBtn;

        private SdlBase.SemperWCF.SdlVenueInfo mActiveVenue = SdlBase.SdlDB.DBServer.GetActiveVenue();
        
        #region Form Members

        #region Private Methods

        private void loadConfSettings()
        {
            DetailedConfDescCheckBox.Checked = mActiveVenue.ConfInvoiceSetup.ConfDetailedDesc;

            ConfSummarisePackagesCheckBox.Checked = mActiveVenue.ConfInvoiceSetup.ConfPackagesSummariseBy >= 0;
            switch (mActiveVenue.ConfInvoiceSetup.ConfPackagesSummariseBy)
            {
                case 0: ConfPackagesByPackageRadioBtn.Checked = true; break;
                case 1: ConfPackageByDayPriceRadioBtn.Checked = true; break;
                case 3: ConfPackagesBySingleEntryRadioBtn.Checked = true; break;
                default: ConfPackageByDayRadioBtn.Checked = true; break;
            }
            ConfPackagesExclLevyCheckBox.Checked = mActiveVenue.ConfInvoiceSetup.ConfPackagesExclLevy;

            CheckBoxConfSummarise.Checked = mActiveVenue.ConfInvoiceSetup.ConfSummariseBy != 0;
            RadioButtonConfDaySummarise.Checked = mActiveVenue.ConfInvoiceSetup.ConfSummariseBy == 1;
            RadioButtonConfSingleSummarise.Checked = mActiveVenue.ConfInvoiceSetup.ConfSummariseBy == 3;
            RadioButtonConfCategoryOnlySummarise.Checked = mActiveVenue.ConfInvoiceSetup.ConfSummariseBy == 4;
            RadioButtonConfCategoryPriceSummarise.Checked = mActiveVenue.ConfInvoiceSetup.ConfSummariseBy == 2;
            RadioButtonConfProductPriceSummarise.Checked = mActiveVenue.ConfInvoiceSetup.ConfSummariseBy == 5;

            switch (mActiveVenue.ConfInvoiceSetup.ConfDisplayInvoiceLineAs)
            {
                case 0: DescTranRadioButtonConf.Checked = true; break;
                case 1: DescProdRadioButtonConf.Checked = true; break;
                case 2: DescProdTypeRadioButtonConf.Checked = true; break;
                case 3: DescCustomRadioButtonConf.Checked = true; break;
            }

            checkBoxDescRateNameConf.Checked = mActiveVenue.ConfInvoiceSetup.ConfShowRateNameIfPackage;
            TextBoxConfCustomDesc.Text = mActiveVenue.ConfInvoiceSetup.ConfCustomDescription;
        }

        private void loadSettings()
        {
            DetailedAccDescCheckBox.Checked = mActiveVenue.ConfInvoiceSetup.AccomDetailedDesc;

            checkBoxPOSSummarise.Checked = mActiveVenue.ConfInvoiceSetup.SummarisePOSTrans;

            SummarisePackagesCheckBox.Checked = mActiveVenue.ConfInvoiceSetup.AccomPackagesSummariseBy >= 0;
            switch (mActiveVenue.ConfInvoiceSetup.AccomPackagesSummariseBy)
            {
                case 0: PackagesByPackageRadioBtn.Checked = true; break;
                case 1: PackageByDayPriceRadioBtn.Checked = true; break;
                case 3: PackagesBySingleEntryRadioBtn.Checked = true; break;
                default: PackageByDayRadioBtn.Checked = true; break;
            }
            PackagesExclLevyCheckBox.Checked = mActiveVenue.ConfInvoiceSetup.AccomPackagesExclLevy;

            CheckBoxAccSummarise.Checked = mActiveVenue.ConfInvoiceSetup.AccomSummariseBy != 0;
            RadioButtonAccDaySummarise.Checked = mActiveVenue.ConfInvoiceSetup.AccomSummariseBy == 1;
            RadioButtonAccSingleSummarise.Checked = mActiveVenue.ConfInvoiceSetup.AccomSummariseBy == 3;
            RadioButtonAccCategoryOnlySummarise.Checked = mActiveVenue.ConfInvoiceSetup.AccomSummariseBy == 4;
            RadioButtonAccCategoryPriceSummarise.Checked = mActiveVenue.ConfInvoiceSetup.AccomSummariseBy == 2;
            RadioButtonAccProductPriceSummarise.Checked = mActiveVenue.ConfInvoiceSetup.AccomSummariseBy == 5;
            switch (mActiveVenue.ConfInvoiceSetup.AccomDisplayInvoiceLineAs)
            {
                case 0: DescTranRadioButtonAcc.Checked = true; break;
                case 1: DescProdRadioButtonAcc.Checked = true; break;
                case 2: DescProdTypeRadioButtonAcc.Checked = true; break;
                case 3: DescCustomRadioButtonAcc.Checked = true; break;
            }
            checkBoxDescRateNameAcc.Checked = mActiveVenue.ConfInvoiceSetup.AccomShowRateNameIfPackage;
            TextBoxAccCustomDesc.Text = mActiveVenue.ConfInvoiceSetup.AccomCustomDescription;

            CheckBoxNonAccSummarise.Checked = mActiveVenue.ConfInvoiceSetup.NonAccomSummariseBy != 0;
            RadioButtonNonAccDaySummarise.Checked = mActiveVenue.ConfInvoiceSetup.NonAccomSummariseBy == 1;
            RadioButtonNonAccSingleSummarise.Checked = mActiveVenue.ConfInvoiceSetup.NonAccomSummariseBy == 3;
            RadioButtonNonAccCategoryOnlySummarise.Checked = mActiveVenue.ConfInvoiceSetup.NonAccomSummariseBy == 4;
            RadioButtonNonAccCategoryPriceSummarise.Checked = mActiveVenue.ConfInvoiceSetup.NonAccomSummariseBy == 2;
            RadioButtonNonAccProdPriceSummarise.Checked = mActiveVenue.ConfInvoiceSetup.NonAccomSummariseBy == 5;
            switch (mActiveVenue.ConfInvoiceSetup.NonAccomDisplayInvoiceLineAs)
            {
                case 0: DescTranRadioButtonNonAcc.Checked = true; break;
                case 1: DescProdRadioButtonNonAcc.Checked = true; break;
                case 2: DescProdTypeRadioButtonNonAcc.Checked = true; break;
                case 3: DescCustomRadioButtonNonAcc.Checked = true; break;
            }
            checkBoxDescRateNameNonAcc.Checked = mActiveVenue.ConfInvoiceSetup.NonAccomShowRateNameIfPackage;
            TextBoxNonAccCustomDesc.Text = mActiveVenue.ConfInvoiceSetup.NonAccomCustomDescription;

            CheckBoxPayExpSummarise.Checked = mActiveVenue.ConfInvoiceSetup.PayExpSummariseBy != 0;
            RadioButtonPayExpDaySummarise.Checked = mActiveVenue.ConfInvoiceSetup.PayExpSummariseBy == 1;
            RadioButtonPayExpCategoryOnlySummarise.Checked = mActiveVenue.ConfInvoiceSetup.PayExpSummariseBy == 4;
            RadioButtonPayExpCategoryPriceSummarise.Checked = mActiveVenue.ConfInvoiceSetup.PayExpSummariseBy == 2;
            switch (mActiveVenue.ConfInvoiceSetup.PayExpDisplayInvoiceLineAs)
            {
                case 0: DescTranRadioButtonPayExp.Checked = true; break;
                case 1: DescPayRadioButtonPayExp.Checked = true; break;
            }

            checkBoxShowSubtotals.Checked = mActiveVenue.ConfInvoiceSetup.PDFShowSubTotal;
            checkBoxShowCustomHeader.Checked = mActiveVenue.ConfInvoiceSetup.PDFShowCustomHeader;
            CheckBoxShowSummary.Checked = mActiveVenue.ConfInvoiceSetup.PDFShowSummary;
        }

        private void doEnables()
        {
            PackageByDayRadioBtn.Enabled = PackageByDayPriceRadioBtn.Enabled = PackagesBySingleEntryRadioBtn.Enabled = PackagesExclLevyCheckBox.Enabled = PackagesByPackageRadioBtn.Enabled = SummarisePackagesCheckBox.Checked;

            ConfPackageByDayRadioBtn.Enabled = ConfPackageByDayPriceRadioBtn.Enabled = ConfPackagesBySingleEntryRadioBtn.Enabled = ConfPackagesExclLevyCheckBox.Enabled = ConfPackagesByPackageRadioBtn.Enabled = ConfSummarisePackagesCheckBox.Checked;

            RadioButtonConfDaySummarise.Enabled = RadioButtonConfCategoryOnlySummarise.Enabled = RadioButtonConfCategoryPriceSummarise.Enabled = RadioButtonConfProductPriceSummarise.Enabled = RadioButtonConfSingleSummarise.Enabled = CheckBoxConfSummarise.Checked;

            TextBoxConfCustomDesc.ReadOnly = !DescCustomRadioButtonConf.Checked;

            RadioButtonAccDaySummarise.Enabled = RadioButtonAccCategoryOnlySummarise.Enabled = RadioButtonAccCategoryPriceSummarise.Enabled = RadioButtonAccProductPriceSummarise.Enabled = RadioButtonAccSingleSummarise.Enabled = CheckBoxAccSummarise.Checked;

            TextBoxAccCustomDesc.ReadOnly = !DescCustomRadioButtonAcc.Checked;

            RadioButtonNonAccDaySummarise.Enabled = RadioButtonNonAccCategoryOnlySummarise.Enabled = RadioButtonNonAccCategoryPriceSummarise.Enabled = RadioButtonNonAccProdPriceSummarise.Enabled = RadioButtonNonAccSingleSummarise.Enabled = CheckBoxNonAccSummarise.Checked;

            TextBoxNonAccCustomDesc.ReadOnly = !DescCustomRadioButtonNonAcc.Checked;

            RadioButtonPayExpDaySummarise.Enabled = RadioButtonPayExpCategoryOnlySummarise.Enabled = RadioButtonPayExpCategoryPriceSummarise.Enabled = CheckBoxPayExpSummarise.Checked;
        }

        private void doSave()
        {
            // we update venue again in case the Settings window has been visited that changed the VenueInfo
            mActiveVenue = SdlBase.SdlDB.DBServer.GetActiveVenue();

            // Core
            mActiveVenue.ConfInvoiceSetup.ConfDetailedDesc = DetailedConfDescCheckBox.Checked;
            mActiveVenue.ConfInvoiceSetup.AccomDetailedDesc = DetailedAccDescCheckBox.Checked;

            mActiveVenue.ConfInvoiceSetup.SummarisePOSTrans = checkBoxPOSSummarise.Checked;

            if (ConfSummarisePackagesCheckBox.Checked)
            {
                if (ConfPackageByDayRadioBtn.Checked) mActiveVenue.ConfInvoiceSetup.ConfPackagesSummariseBy = 6;
                else if (ConfPackageByDayPriceRadioBtn.Checked) mActiveVenue.ConfInvoiceSetup.ConfPackagesSummariseBy = 1;
                else if (ConfPackagesBySingleEntryRadioBtn.Checked) mActiveVenue.ConfInvoiceSetup.ConfPackagesSummariseBy = 3;
                else if (ConfPackagesByPackageRadioBtn.Checked) mActiveVenue.ConfInvoiceSetup.ConfPackagesSummariseBy = 0;
            }
            else mActiveVenue.ConfInvoiceSetup.ConfPackagesSummariseBy = -1;
            mActiveVenue.ConfInvoiceSetup.ConfPackagesExclLevy = ConfPackagesExclLevyCheckBox.Checked;

            if (CheckBoxConfSummarise.Checked)
            {
                if (RadioButtonConfDaySummarise.Checked) mActiveVenue.ConfInvoiceSetup.ConfSummariseBy = 1;
                else if (RadioButtonConfCategoryPriceSummarise.Checked) mActiveVenue.ConfInvoiceSetup.ConfSummariseBy = 2;
                else if (RadioButtonConfProductPriceSummarise.Checked) mActiveVenue.ConfInvoiceSetup.ConfSummariseBy = 5;
                else if (RadioButtonConfCategoryOnlySummarise.Checked) mActiveVenue.ConfInvoiceSetup.ConfSummariseBy = 4;
                else if (RadioButtonConfSingleSummarise.Checked) mActiveVenue.ConfInvoiceSetup.ConfSummariseBy = 3;
            }
            else mActiveVenue.ConfInvoiceSetup.ConfSummariseBy = 0;

            if (DescTranRadioButtonConf.Checked) mActiveVenue.ConfInvoiceSetup.ConfDisplayInvoiceLineAs = 0;
            else if (DescProdRadioButtonConf.Checked) mActiveVenue.ConfInvoiceSetup.ConfDisplayInvoiceLineAs = 1;
            else if (DescProdTypeRadioButtonConf.Checked) mActiveVenue.ConfInvoiceSetup.ConfDisplayInvoiceLineAs = 2;
            else if (DescCustomRadioButtonConf.Checked) mActiveVenue.ConfInvoiceSetup.ConfDisplayInvoiceLineAs = 3;

            mActiveVenue.ConfInvoiceSetup.ConfShowRateNameIfPackage = checkBoxDescRateNameConf.Checked;
            mActiveVenue.ConfInvoiceSetup.ConfCustomDescription = TextBoxConfCustomDesc.Text.Trim();

            if (SummarisePackagesCheckBox.Checked)
            {
                if (PackageByDayRadioBtn.Checked) mActiveVenue.ConfInvoiceSetup.AccomPackagesSummariseBy = 6;
                else if (PackageByDayPriceRadioBtn.Checked) mActiveVenue.ConfInvoiceSetup.AccomPackagesSummariseBy = 1;
                else if (PackagesBySingleEntryRadioBtn.Checked) mActiveVenue.ConfInvoiceSetup.AccomPackagesSummariseBy = 3;
                else if (PackagesByPackageRadioBtn.Checked) mActiveVenue.ConfInvoiceSetup.AccomPackagesSummariseBy = 0;
            }
            else mActiveVenue.ConfInvoiceSetup.AccomPackagesSummariseBy = -1;
            mActiveVenue.ConfInvoiceSetup.AccomPackagesExclLevy = PackagesExclLevyCheckBox.Checked;

            if (CheckBoxAccSummarise.Checked)
            {
                if (RadioButtonAccDaySummarise.Checked) mActiveVenue.ConfInvoiceSetup.AccomSummariseBy = 1;
                else if (RadioButtonAccCategoryPriceSummarise.Checked) mActiveVenue.ConfInvoiceSetup.AccomSummariseBy = 2;
                else if (RadioButtonAccProductPriceSummarise.Checked) mActiveVenue.ConfInvoiceSetup.AccomSummariseBy = 5;
                else if (RadioButtonAccCategoryOnlySummarise.Checked) mActiveVenue.ConfInvoiceSetup.AccomSummariseBy = 4;
                else if (RadioButtonAccSingleSummarise.Checked) mActiveVenue.ConfInvoiceSetup.AccomSummariseBy = 3;
            }
            else mActiveVenue.ConfInvoiceSetup.AccomSummariseBy = 0;

            if (DescTranRadioButtonAcc.Checked) mActiveVenue.ConfInvoiceSetup.AccomDisplayInvoiceLineAs = 0;
            else if (DescProdRadioButtonAcc.Checked) mActiveVenue.ConfInvoiceSetup.AccomDisplayInvoiceLineAs = 1;
            else if (DescProdTypeRadioButtonAcc.Checked) mActiveVenue.ConfInvoiceSetup.AccomDisplayInvoiceLineAs = 2;
            else if (DescCustomRadioButtonAcc.Checked) mActiveVenue.ConfInvoiceSetup.AccomDisplayInvoiceLineAs = 3;
            mActiveVenue.ConfInvoiceSetup.AccomShowRateNameIfPackage = checkBoxDescRateNameAcc.Checked;
            mActiveVenue.ConfInvoiceSetup.AccomCustomDescription = TextBoxAccCustomDesc.Text.Trim();

            if (CheckBoxNonAccSummarise.Checked)
            {
                if (RadioButtonNonAccDaySummarise.Checked) mActiveVenue.ConfInvoiceSetup.NonAccomSummariseBy = 1;
                else if (RadioButtonNonAccCategoryPriceSummarise.Checked) mActiveVenue.ConfInvoiceSetup.NonAccomSummariseBy = 2;
                else if (RadioButtonNonAccProdPriceSummarise.Checked) mActiveVenue.ConfInvoiceSetup.NonAccomSummariseBy = 5;
                else if (RadioButtonNonAccCategoryOnlySummarise.Checked) mActiveVenue.ConfInvoiceSetup.NonAccomSummariseBy = 4;
                else if (RadioButtonNonAccSingleSummarise.Checked) mActiveVenue.ConfInvoiceSetup.NonAccomSummariseBy = 3;
            }
            else mActiveVenue.ConfInvoiceSetup.NonAccomSummariseBy = 0;

            if (DescTranRadioButtonNonAcc.Checked) mActiveVenue.ConfInvoiceSetup.NonAccomDisplayInvoiceLineAs = 0;
            else if (DescProdRadioButtonNonAcc.Checked) mActiveVenue.ConfInvoiceSetup.NonAccomDisplayInvoiceLineAs = 1;
            else if (DescProdTypeRadioButtonNonAcc.Checked) mActiveVenue.ConfInvoiceSetup.NonAccomDisplayInvoiceLineAs = 2;
            else if (DescCustomRadioButtonNonAcc.Checked) mActiveVenue.ConfInvoiceSetup.NonAccomDisplayInvoiceLineAs = 3;

            mActiveVenue.ConfInvoiceSetup.NonAccomShowRateNameIfPackage = checkBoxDescRateNameNonAcc.Checked;
            mActiveVenue.ConfInvoiceSetup.NonAccomCustomDescription = TextBoxNonAccCustomDesc.Text.Trim();

            if (CheckBoxPayExpSummarise.Checked)
            {
                if (RadioButtonPayExpDaySummarise.Checked) mActiveVenue.ConfInvoiceSetup.PayExpSummariseBy = 1;
                else if (RadioButtonPayExpCategoryPriceSummarise.Checked) mActiveVenue.ConfInvoiceSetup.PayExpSummariseBy = 2;
                else if (RadioButtonPayExpCategoryOnlySummarise.Checked) mActiveVenue.ConfInvoiceSetup.PayExpSummariseBy = 4;
            }
            else mActiveVenue.ConfInvoiceSetup.PayExpSummariseBy = 0;

            if (DescTranRadioButtonPayExp.Checked) mActiveVenue.ConfInvoiceSetup.PayExpDisplayInvoiceLineAs = 0;
            else if (DescPayRadioButtonPayExp.Checked) mActiveVenue.ConfInvoiceSetup.PayExpDisplayInvoiceLineAs = 1;

            mActiveVenue.ConfInvoiceSetup.PDFShowSubTotal = checkBoxShowSubtotals.Checked;
            mActiveVenue.ConfInvoiceSetup.PDFShowCustomHeader = checkBoxShowCustomHeader.Checked;
            mActiveVenue.ConfInvoiceSetup.PDFShowSummary = CheckBoxShowSummary.Checked;

            SdlBase.SdlDB.DBServer.SaveVenueInfo(ref mActiveVenue);

            SdlBase.SdlDB.DBServer.AddActivity("User updated Conference invoice layout settings", SdlBase.SemperWCF.Enums.ActivityCategory.UPDATE, -1, SdlBase.SdlCache.ActiveUserID);

            this.Close();
        }

        private void doCancel()
        {
            this.Close();
        }
        #endregion
        #endregion


        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.RadioButtonAccProductPriceSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonAccSingleSummarise = new System.Windows.Forms.RadioButton();
            this.GroupBoxNonAcc = new System.Windows.Forms.GroupBox();
            this.RadioButtonNonAccProdPriceSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonNonAccCategoryPriceSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonNonAccSingleSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonNonAccCategoryOnlySummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonNonAccDaySummarise = new System.Windows.Forms.RadioButton();
            this.CheckBoxNonAccSummarise = new System.Windows.Forms.CheckBox();
            this.GroupBoxNonAccDesc = new System.Windows.Forms.GroupBox();
            this.TextBoxNonAccCustomDesc = new System.Windows.Forms.TextBox();
            this.DescCustomRadioButtonNonAcc = new System.Windows.Forms.RadioButton();
            this.checkBoxDescRateNameNonAcc = new System.Windows.Forms.CheckBox();
            this.DescTranRadioButtonNonAcc = new System.Windows.Forms.RadioButton();
            this.DescProdTypeRadioButtonNonAcc = new System.Windows.Forms.RadioButton();
            this.DescProdRadioButtonNonAcc = new System.Windows.Forms.RadioButton();
            this.DetailedAccDescCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBoxPDFSettings = new System.Windows.Forms.GroupBox();
            this.CheckBoxShowSummary = new System.Windows.Forms.CheckBox();
            this.checkBoxShowSubtotals = new System.Windows.Forms.CheckBox();
            this.checkBoxShowCustomHeader = new System.Windows.Forms.CheckBox();
            this.RadioButtonAccCategoryPriceSummarise = new System.Windows.Forms.RadioButton();
            this.PackagesExclLevyCheckBox = new System.Windows.Forms.CheckBox();
            this.GroupBoxPayExpDesc = new System.Windows.Forms.GroupBox();
            this.DescTranRadioButtonPayExp = new System.Windows.Forms.RadioButton();
            this.DescPayRadioButtonPayExp = new System.Windows.Forms.RadioButton();
            this.RadioButtonPayExpCategoryPriceSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonPayExpCategoryOnlySummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonPayExpDaySummarise = new System.Windows.Forms.RadioButton();
            this.CheckBoxPayExpSummarise = new System.Windows.Forms.CheckBox();
            this.GroupBoxPayExp = new System.Windows.Forms.GroupBox();
            this.SulOkCancel = new SulOkCancel();
            this.RadioButtonAccCategoryOnlySummarise = new System.Windows.Forms.RadioButton();
            this.GroupBoxAccDesc = new System.Windows.Forms.GroupBox();
            this.TextBoxAccCustomDesc = new System.Windows.Forms.TextBox();
            this.DescCustomRadioButtonAcc = new System.Windows.Forms.RadioButton();
            this.checkBoxDescRateNameAcc = new System.Windows.Forms.CheckBox();
            this.DescTranRadioButtonAcc = new System.Windows.Forms.RadioButton();
            this.DescProdTypeRadioButtonAcc = new System.Windows.Forms.RadioButton();
            this.DescProdRadioButtonAcc = new System.Windows.Forms.RadioButton();
            this.checkBoxPOSSummarise = new System.Windows.Forms.CheckBox();
            this.GroupBoxAcc = new System.Windows.Forms.GroupBox();
            this.RadioButtonAccDaySummarise = new System.Windows.Forms.RadioButton();
            this.CheckBoxAccSummarise = new System.Windows.Forms.CheckBox();
            this.ConfPackagesGroupBox = new System.Windows.Forms.GroupBox();
            this.ConfPackageByDayRadioBtn = new System.Windows.Forms.RadioButton();
            this.ConfPackagesBySingleEntryRadioBtn = new System.Windows.Forms.RadioButton();
            this.ConfPackageByDayPriceRadioBtn = new System.Windows.Forms.RadioButton();
            this.ConfSummarisePackagesCheckBox = new System.Windows.Forms.CheckBox();
            this.ConfPackagesExclLevyCheckBox = new System.Windows.Forms.CheckBox();
            this.GroupBoxConf = new System.Windows.Forms.GroupBox();
            this.RadioButtonConfProductPriceSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonConfCategoryPriceSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonConfSingleSummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonConfCategoryOnlySummarise = new System.Windows.Forms.RadioButton();
            this.RadioButtonConfDaySummarise = new System.Windows.Forms.RadioButton();
            this.CheckBoxConfSummarise = new System.Windows.Forms.CheckBox();
            this.GroupBoxConfDesc = new System.Windows.Forms.GroupBox();
            this.TextBoxConfCustomDesc = new System.Windows.Forms.TextBox();
            this.DescCustomRadioButtonConf = new System.Windows.Forms.RadioButton();
            this.checkBoxDescRateNameConf = new System.Windows.Forms.CheckBox();
            this.DescTranRadioButtonConf = new System.Windows.Forms.RadioButton();
            this.DescProdTypeRadioButtonConf = new System.Windows.Forms.RadioButton();
            this.DescProdRadioButtonConf = new System.Windows.Forms.RadioButton();
            this.DetailedConfDescCheckBox = new System.Windows.Forms.CheckBox();
            this.AccomPackagesGroupBox = new System.Windows.Forms.GroupBox();
            this.PackagesByPackageRadioBtn = new System.Windows.Forms.RadioButton();
            this.PackageByDayRadioBtn = new System.Windows.Forms.RadioButton();
            this.SummarisePackagesCheckBox = new System.Windows.Forms.CheckBox();
            this.PackagesBySingleEntryRadioBtn = new System.Windows.Forms.RadioButton();
            this.PackageByDayPriceRadioBtn = new System.Windows.Forms.RadioButton();
            this.ConfPackagesByPackageRadioBtn = new System.Windows.Forms.RadioButton();
            this.GroupBoxNonAcc.SuspendLayout();
            this.GroupBoxNonAccDesc.SuspendLayout();
            this.groupBoxPDFSettings.SuspendLayout();
            this.GroupBoxPayExpDesc.SuspendLayout();
            this.GroupBoxPayExp.SuspendLayout();
            this.GroupBoxAccDesc.SuspendLayout();
            this.GroupBoxAcc.SuspendLayout();
            this.ConfPackagesGroupBox.SuspendLayout();
            this.GroupBoxConf.SuspendLayout();
            this.GroupBoxConfDesc.SuspendLayout();
            this.AccomPackagesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // RadioButtonAccProductPriceSummarise
            // 
            this.RadioButtonAccProductPriceSummarise.AutoSize = true;
            this.RadioButtonAccProductPriceSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonAccProductPriceSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonAccProductPriceSummarise.Location = new System.Drawing.Point(219, 42);
            this.RadioButtonAccProductPriceSummarise.Name = "RadioButtonAccProductPriceSummarise";
            this.RadioButtonAccProductPriceSummarise.Size = new System.Drawing.Size(98, 17);
            this.RadioButtonAccProductPriceSummarise.TabIndex = 11;
            this.RadioButtonAccProductPriceSummarise.Text = "Product && Price";
            // 
            // RadioButtonAccSingleSummarise
            // 
            this.RadioButtonAccSingleSummarise.AutoSize = true;
            this.RadioButtonAccSingleSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonAccSingleSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonAccSingleSummarise.Location = new System.Drawing.Point(219, 19);
            this.RadioButtonAccSingleSummarise.Name = "RadioButtonAccSingleSummarise";
            this.RadioButtonAccSingleSummarise.Size = new System.Drawing.Size(81, 17);
            this.RadioButtonAccSingleSummarise.TabIndex = 7;
            this.RadioButtonAccSingleSummarise.Text = "Single Entry";
            this.RadioButtonAccSingleSummarise.CheckedChanged += new System.EventHandler(this.RadioButtonAccSingleSummarise_CheckedChanged);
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
            this.GroupBoxNonAcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.GroupBoxNonAcc.Location = new System.Drawing.Point(6, 291);
            this.GroupBoxNonAcc.Name = "GroupBoxNonAcc";
            this.GroupBoxNonAcc.Size = new System.Drawing.Size(334, 158);
            this.GroupBoxNonAcc.TabIndex = 52;
            this.GroupBoxNonAcc.TabStop = false;
            this.GroupBoxNonAcc.Text = "Non-Accommodation";
            // 
            // RadioButtonNonAccProdPriceSummarise
            // 
            this.RadioButtonNonAccProdPriceSummarise.AutoSize = true;
            this.RadioButtonNonAccProdPriceSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonNonAccProdPriceSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonNonAccProdPriceSummarise.Location = new System.Drawing.Point(217, 43);
            this.RadioButtonNonAccProdPriceSummarise.Name = "RadioButtonNonAccProdPriceSummarise";
            this.RadioButtonNonAccProdPriceSummarise.Size = new System.Drawing.Size(98, 17);
            this.RadioButtonNonAccProdPriceSummarise.TabIndex = 12;
            this.RadioButtonNonAccProdPriceSummarise.Text = "Product && Price";
            // 
            // RadioButtonNonAccCategoryPriceSummarise
            // 
            this.RadioButtonNonAccCategoryPriceSummarise.AutoSize = true;
            this.RadioButtonNonAccCategoryPriceSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonNonAccCategoryPriceSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonNonAccCategoryPriceSummarise.Location = new System.Drawing.Point(108, 41);
            this.RadioButtonNonAccCategoryPriceSummarise.Name = "RadioButtonNonAccCategoryPriceSummarise";
            this.RadioButtonNonAccCategoryPriceSummarise.Size = new System.Drawing.Size(103, 17);
            this.RadioButtonNonAccCategoryPriceSummarise.TabIndex = 22;
            this.RadioButtonNonAccCategoryPriceSummarise.Text = "Category && Price";
            // 
            // RadioButtonNonAccSingleSummarise
            // 
            this.RadioButtonNonAccSingleSummarise.AutoSize = true;
            this.RadioButtonNonAccSingleSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonNonAccSingleSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonNonAccSingleSummarise.Location = new System.Drawing.Point(217, 19);
            this.RadioButtonNonAccSingleSummarise.Name = "RadioButtonNonAccSingleSummarise";
            this.RadioButtonNonAccSingleSummarise.Size = new System.Drawing.Size(81, 17);
            this.RadioButtonNonAccSingleSummarise.TabIndex = 20;
            this.RadioButtonNonAccSingleSummarise.Text = "Single Entry";
            this.RadioButtonNonAccSingleSummarise.CheckedChanged += new System.EventHandler(this.RadioButtonNonAccSingleSummarise_CheckedChanged);
            // 
            // RadioButtonNonAccCategoryOnlySummarise
            // 
            this.RadioButtonNonAccCategoryOnlySummarise.AutoSize = true;
            this.RadioButtonNonAccCategoryOnlySummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonNonAccCategoryOnlySummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonNonAccCategoryOnlySummarise.Location = new System.Drawing.Point(35, 42);
            this.RadioButtonNonAccCategoryOnlySummarise.Name = "RadioButtonNonAccCategoryOnlySummarise";
            this.RadioButtonNonAccCategoryOnlySummarise.Size = new System.Drawing.Size(67, 17);
            this.RadioButtonNonAccCategoryOnlySummarise.TabIndex = 21;
            this.RadioButtonNonAccCategoryOnlySummarise.Text = "Category";
            // 
            // RadioButtonNonAccDaySummarise
            // 
            this.RadioButtonNonAccDaySummarise.AutoSize = true;
            this.RadioButtonNonAccDaySummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonNonAccDaySummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonNonAccDaySummarise.Location = new System.Drawing.Point(109, 18);
            this.RadioButtonNonAccDaySummarise.Name = "RadioButtonNonAccDaySummarise";
            this.RadioButtonNonAccDaySummarise.Size = new System.Drawing.Size(80, 17);
            this.RadioButtonNonAccDaySummarise.TabIndex = 19;
            this.RadioButtonNonAccDaySummarise.Text = "Day && Price";
            // 
            // CheckBoxNonAccSummarise
            // 
            this.CheckBoxNonAccSummarise.AutoSize = true;
            this.CheckBoxNonAccSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.CheckBoxNonAccSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CheckBoxNonAccSummarise.Location = new System.Drawing.Point(6, 19);
            this.CheckBoxNonAccSummarise.Name = "CheckBoxNonAccSummarise";
            this.CheckBoxNonAccSummarise.Size = new System.Drawing.Size(97, 17);
            this.CheckBoxNonAccSummarise.TabIndex = 18;
            this.CheckBoxNonAccSummarise.Text = "Summarise by :";
            this.CheckBoxNonAccSummarise.CheckedChanged += new System.EventHandler(this.CheckBoxNonAccSummarise_CheckedChanged);
            // 
            // GroupBoxNonAccDesc
            // 
            this.GroupBoxNonAccDesc.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.GroupBoxNonAccDesc.Controls.Add(this.TextBoxNonAccCustomDesc);
            this.GroupBoxNonAccDesc.Controls.Add(this.DescCustomRadioButtonNonAcc);
            this.GroupBoxNonAccDesc.Controls.Add(this.checkBoxDescRateNameNonAcc);
            this.GroupBoxNonAccDesc.Controls.Add(this.DescTranRadioButtonNonAcc);
            this.GroupBoxNonAccDesc.Controls.Add(this.DescProdTypeRadioButtonNonAcc);
            this.GroupBoxNonAccDesc.Controls.Add(this.DescProdRadioButtonNonAcc);
            this.GroupBoxNonAccDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.GroupBoxNonAccDesc.Location = new System.Drawing.Point(8, 66);
            this.GroupBoxNonAccDesc.Name = "GroupBoxNonAccDesc";
            this.GroupBoxNonAccDesc.Size = new System.Drawing.Size(319, 86);
            this.GroupBoxNonAccDesc.TabIndex = 23;
            this.GroupBoxNonAccDesc.TabStop = false;
            this.GroupBoxNonAccDesc.Text = "What must display on invoice lines";
            // 
            // TextBoxNonAccCustomDesc
            // 
            this.TextBoxNonAccCustomDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.TextBoxNonAccCustomDesc.Location = new System.Drawing.Point(77, 61);
            this.TextBoxNonAccCustomDesc.Name = "TextBoxNonAccCustomDesc";
            this.TextBoxNonAccCustomDesc.Size = new System.Drawing.Size(238, 20);
            this.TextBoxNonAccCustomDesc.TabIndex = 29;
            this.TextBoxNonAccCustomDesc.Text = "Extras";
            // 
            // DescCustomRadioButtonNonAcc
            // 
            this.DescCustomRadioButtonNonAcc.AutoSize = true;
            this.DescCustomRadioButtonNonAcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescCustomRadioButtonNonAcc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescCustomRadioButtonNonAcc.Location = new System.Drawing.Point(6, 61);
            this.DescCustomRadioButtonNonAcc.Name = "DescCustomRadioButtonNonAcc";
            this.DescCustomRadioButtonNonAcc.Size = new System.Drawing.Size(60, 17);
            this.DescCustomRadioButtonNonAcc.TabIndex = 28;
            this.DescCustomRadioButtonNonAcc.Text = "Custom";
            this.DescCustomRadioButtonNonAcc.CheckedChanged += new System.EventHandler(this.DescCustomRadioButtonNonAcc_CheckedChanged);
            // 
            // checkBoxDescRateNameNonAcc
            // 
            this.checkBoxDescRateNameNonAcc.AutoSize = true;
            this.checkBoxDescRateNameNonAcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.checkBoxDescRateNameNonAcc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxDescRateNameNonAcc.Location = new System.Drawing.Point(168, 38);
            this.checkBoxDescRateNameNonAcc.Name = "checkBoxDescRateNameNonAcc";
            this.checkBoxDescRateNameNonAcc.Size = new System.Drawing.Size(134, 17);
            this.checkBoxDescRateNameNonAcc.TabIndex = 27;
            this.checkBoxDescRateNameNonAcc.Text = "Rate Name if Package";
            this.checkBoxDescRateNameNonAcc.UseVisualStyleBackColor = true;
            // 
            // DescTranRadioButtonNonAcc
            // 
            this.DescTranRadioButtonNonAcc.AutoSize = true;
            this.DescTranRadioButtonNonAcc.Checked = true;
            this.DescTranRadioButtonNonAcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescTranRadioButtonNonAcc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescTranRadioButtonNonAcc.Location = new System.Drawing.Point(6, 37);
            this.DescTranRadioButtonNonAcc.Name = "DescTranRadioButtonNonAcc";
            this.DescTranRadioButtonNonAcc.Size = new System.Drawing.Size(137, 17);
            this.DescTranRadioButtonNonAcc.TabIndex = 26;
            this.DescTranRadioButtonNonAcc.TabStop = true;
            this.DescTranRadioButtonNonAcc.Text = "Transaction Description";
            // 
            // DescProdTypeRadioButtonNonAcc
            // 
            this.DescProdTypeRadioButtonNonAcc.AutoSize = true;
            this.DescProdTypeRadioButtonNonAcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescProdTypeRadioButtonNonAcc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescProdTypeRadioButtonNonAcc.Location = new System.Drawing.Point(168, 14);
            this.DescProdTypeRadioButtonNonAcc.Name = "DescProdTypeRadioButtonNonAcc";
            this.DescProdTypeRadioButtonNonAcc.Size = new System.Drawing.Size(145, 17);
            this.DescProdTypeRadioButtonNonAcc.TabIndex = 25;
            this.DescProdTypeRadioButtonNonAcc.Text = "Product Type Description";
            // 
            // DescProdRadioButtonNonAcc
            // 
            this.DescProdRadioButtonNonAcc.AutoSize = true;
            this.DescProdRadioButtonNonAcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescProdRadioButtonNonAcc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescProdRadioButtonNonAcc.Location = new System.Drawing.Point(6, 14);
            this.DescProdRadioButtonNonAcc.Name = "DescProdRadioButtonNonAcc";
            this.DescProdRadioButtonNonAcc.Size = new System.Drawing.Size(118, 17);
            this.DescProdRadioButtonNonAcc.TabIndex = 24;
            this.DescProdRadioButtonNonAcc.Text = "Product Description";
            // 
            // DetailedAccDescCheckBox
            // 
            this.DetailedAccDescCheckBox.AutoSize = true;
            this.DetailedAccDescCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DetailedAccDescCheckBox.Location = new System.Drawing.Point(212, 12);
            this.DetailedAccDescCheckBox.Name = "DetailedAccDescCheckBox";
            this.DetailedAccDescCheckBox.Size = new System.Drawing.Size(200, 17);
            this.DetailedAccDescCheckBox.TabIndex = 50;
            this.DetailedAccDescCheckBox.Text = "Detailed Accommodation Description";
            // 
            // groupBoxPDFSettings
            // 
            this.groupBoxPDFSettings.Controls.Add(this.CheckBoxShowSummary);
            this.groupBoxPDFSettings.Controls.Add(this.checkBoxShowSubtotals);
            this.groupBoxPDFSettings.Controls.Add(this.checkBoxShowCustomHeader);
            this.groupBoxPDFSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxPDFSettings.Location = new System.Drawing.Point(6, 455);
            this.groupBoxPDFSettings.Name = "groupBoxPDFSettings";
            this.groupBoxPDFSettings.Size = new System.Drawing.Size(344, 48);
            this.groupBoxPDFSettings.TabIndex = 55;
            this.groupBoxPDFSettings.TabStop = false;
            this.groupBoxPDFSettings.Text = "PDF Settings";
            // 
            // CheckBoxShowSummary
            // 
            this.CheckBoxShowSummary.AutoSize = true;
            this.CheckBoxShowSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.CheckBoxShowSummary.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CheckBoxShowSummary.Location = new System.Drawing.Point(6, 19);
            this.CheckBoxShowSummary.Name = "CheckBoxShowSummary";
            this.CheckBoxShowSummary.Size = new System.Drawing.Size(97, 17);
            this.CheckBoxShowSummary.TabIndex = 44;
            this.CheckBoxShowSummary.Text = "Show summary";
            this.CheckBoxShowSummary.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowSubtotals
            // 
            this.checkBoxShowSubtotals.AutoSize = true;
            this.checkBoxShowSubtotals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.checkBoxShowSubtotals.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxShowSubtotals.Location = new System.Drawing.Point(109, 19);
            this.checkBoxShowSubtotals.Name = "checkBoxShowSubtotals";
            this.checkBoxShowSubtotals.Size = new System.Drawing.Size(98, 17);
            this.checkBoxShowSubtotals.TabIndex = 45;
            this.checkBoxShowSubtotals.Text = "Show subtotals";
            this.checkBoxShowSubtotals.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowCustomHeader
            // 
            this.checkBoxShowCustomHeader.AutoSize = true;
            this.checkBoxShowCustomHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.checkBoxShowCustomHeader.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxShowCustomHeader.Location = new System.Drawing.Point(212, 19);
            this.checkBoxShowCustomHeader.Name = "checkBoxShowCustomHeader";
            this.checkBoxShowCustomHeader.Size = new System.Drawing.Size(126, 17);
            this.checkBoxShowCustomHeader.TabIndex = 46;
            this.checkBoxShowCustomHeader.Text = "Show custom header";
            this.checkBoxShowCustomHeader.UseVisualStyleBackColor = true;
            // 
            // RadioButtonAccCategoryPriceSummarise
            // 
            this.RadioButtonAccCategoryPriceSummarise.AutoSize = true;
            this.RadioButtonAccCategoryPriceSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonAccCategoryPriceSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonAccCategoryPriceSummarise.Location = new System.Drawing.Point(110, 42);
            this.RadioButtonAccCategoryPriceSummarise.Name = "RadioButtonAccCategoryPriceSummarise";
            this.RadioButtonAccCategoryPriceSummarise.Size = new System.Drawing.Size(103, 17);
            this.RadioButtonAccCategoryPriceSummarise.TabIndex = 9;
            this.RadioButtonAccCategoryPriceSummarise.Text = "Category && Price";
            // 
            // PackagesExclLevyCheckBox
            // 
            this.PackagesExclLevyCheckBox.AutoSize = true;
            this.PackagesExclLevyCheckBox.Enabled = false;
            this.PackagesExclLevyCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.PackagesExclLevyCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PackagesExclLevyCheckBox.Location = new System.Drawing.Point(4, 38);
            this.PackagesExclLevyCheckBox.Name = "PackagesExclLevyCheckBox";
            this.PackagesExclLevyCheckBox.Size = new System.Drawing.Size(94, 17);
            this.PackagesExclLevyCheckBox.TabIndex = 3;
            this.PackagesExclLevyCheckBox.Text = "Exclude levies";
            // 
            // GroupBoxPayExpDesc
            // 
            this.GroupBoxPayExpDesc.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.GroupBoxPayExpDesc.Controls.Add(this.DescTranRadioButtonPayExp);
            this.GroupBoxPayExpDesc.Controls.Add(this.DescPayRadioButtonPayExp);
            this.GroupBoxPayExpDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.GroupBoxPayExpDesc.Location = new System.Drawing.Point(8, 64);
            this.GroupBoxPayExpDesc.Name = "GroupBoxPayExpDesc";
            this.GroupBoxPayExpDesc.Size = new System.Drawing.Size(319, 65);
            this.GroupBoxPayExpDesc.TabIndex = 35;
            this.GroupBoxPayExpDesc.TabStop = false;
            this.GroupBoxPayExpDesc.Text = "What must display on invoice lines";
            // 
            // DescTranRadioButtonPayExp
            // 
            this.DescTranRadioButtonPayExp.AutoSize = true;
            this.DescTranRadioButtonPayExp.Checked = true;
            this.DescTranRadioButtonPayExp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescTranRadioButtonPayExp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescTranRadioButtonPayExp.Location = new System.Drawing.Point(6, 19);
            this.DescTranRadioButtonPayExp.Name = "DescTranRadioButtonPayExp";
            this.DescTranRadioButtonPayExp.Size = new System.Drawing.Size(137, 17);
            this.DescTranRadioButtonPayExp.TabIndex = 36;
            this.DescTranRadioButtonPayExp.TabStop = true;
            this.DescTranRadioButtonPayExp.Text = "Transaction Description";
            // 
            // DescPayRadioButtonPayExp
            // 
            this.DescPayRadioButtonPayExp.AutoSize = true;
            this.DescPayRadioButtonPayExp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescPayRadioButtonPayExp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescPayRadioButtonPayExp.Location = new System.Drawing.Point(6, 42);
            this.DescPayRadioButtonPayExp.Name = "DescPayRadioButtonPayExp";
            this.DescPayRadioButtonPayExp.Size = new System.Drawing.Size(174, 17);
            this.DescPayRadioButtonPayExp.TabIndex = 37;
            this.DescPayRadioButtonPayExp.Text = "Payment / Expense Description";
            // 
            // RadioButtonPayExpCategoryPriceSummarise
            // 
            this.RadioButtonPayExpCategoryPriceSummarise.AutoSize = true;
            this.RadioButtonPayExpCategoryPriceSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonPayExpCategoryPriceSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonPayExpCategoryPriceSummarise.Location = new System.Drawing.Point(182, 41);
            this.RadioButtonPayExpCategoryPriceSummarise.Name = "RadioButtonPayExpCategoryPriceSummarise";
            this.RadioButtonPayExpCategoryPriceSummarise.Size = new System.Drawing.Size(103, 17);
            this.RadioButtonPayExpCategoryPriceSummarise.TabIndex = 34;
            this.RadioButtonPayExpCategoryPriceSummarise.Text = "Category && Price";
            // 
            // RadioButtonPayExpCategoryOnlySummarise
            // 
            this.RadioButtonPayExpCategoryOnlySummarise.AutoSize = true;
            this.RadioButtonPayExpCategoryOnlySummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonPayExpCategoryOnlySummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonPayExpCategoryOnlySummarise.Location = new System.Drawing.Point(109, 41);
            this.RadioButtonPayExpCategoryOnlySummarise.Name = "RadioButtonPayExpCategoryOnlySummarise";
            this.RadioButtonPayExpCategoryOnlySummarise.Size = new System.Drawing.Size(67, 17);
            this.RadioButtonPayExpCategoryOnlySummarise.TabIndex = 33;
            this.RadioButtonPayExpCategoryOnlySummarise.Text = "Category";
            // 
            // RadioButtonPayExpDaySummarise
            // 
            this.RadioButtonPayExpDaySummarise.AutoSize = true;
            this.RadioButtonPayExpDaySummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonPayExpDaySummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonPayExpDaySummarise.Location = new System.Drawing.Point(109, 18);
            this.RadioButtonPayExpDaySummarise.Name = "RadioButtonPayExpDaySummarise";
            this.RadioButtonPayExpDaySummarise.Size = new System.Drawing.Size(80, 17);
            this.RadioButtonPayExpDaySummarise.TabIndex = 32;
            this.RadioButtonPayExpDaySummarise.Text = "Day && Price";
            // 
            // CheckBoxPayExpSummarise
            // 
            this.CheckBoxPayExpSummarise.AutoSize = true;
            this.CheckBoxPayExpSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.CheckBoxPayExpSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CheckBoxPayExpSummarise.Location = new System.Drawing.Point(6, 19);
            this.CheckBoxPayExpSummarise.Name = "CheckBoxPayExpSummarise";
            this.CheckBoxPayExpSummarise.Size = new System.Drawing.Size(97, 17);
            this.CheckBoxPayExpSummarise.TabIndex = 31;
            this.CheckBoxPayExpSummarise.Text = "Summarise by :";
            this.CheckBoxPayExpSummarise.CheckedChanged += new System.EventHandler(this.CheckBoxPayExpSummarise_CheckedChanged);
            // 
            // GroupBoxPayExp
            // 
            this.GroupBoxPayExp.Controls.Add(this.RadioButtonPayExpCategoryPriceSummarise);
            this.GroupBoxPayExp.Controls.Add(this.RadioButtonPayExpCategoryOnlySummarise);
            this.GroupBoxPayExp.Controls.Add(this.RadioButtonPayExpDaySummarise);
            this.GroupBoxPayExp.Controls.Add(this.CheckBoxPayExpSummarise);
            this.GroupBoxPayExp.Controls.Add(this.GroupBoxPayExpDesc);
            this.GroupBoxPayExp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.GroupBoxPayExp.Location = new System.Drawing.Point(355, 291);
            this.GroupBoxPayExp.Name = "GroupBoxPayExp";
            this.GroupBoxPayExp.Size = new System.Drawing.Size(334, 135);
            this.GroupBoxPayExp.TabIndex = 53;
            this.GroupBoxPayExp.TabStop = false;
            this.GroupBoxPayExp.Text = "Payments / Expenses";
            // 
            // SulOkCancel
            // 
            this.SulOkCancel.Changed = false;
            this.SulOkCancel.Location = new System.Drawing.Point(519, 478);
            this.SulOkCancel.Name = "SulOkCancel";
            this.SulOkCancel.Size = new System.Drawing.Size(170, 25);
            this.SulOkCancel.TabIndex = 56;
            // 
            // RadioButtonAccCategoryOnlySummarise
            // 
            this.RadioButtonAccCategoryOnlySummarise.AutoSize = true;
            this.RadioButtonAccCategoryOnlySummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonAccCategoryOnlySummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonAccCategoryOnlySummarise.Location = new System.Drawing.Point(38, 42);
            this.RadioButtonAccCategoryOnlySummarise.Name = "RadioButtonAccCategoryOnlySummarise";
            this.RadioButtonAccCategoryOnlySummarise.Size = new System.Drawing.Size(67, 17);
            this.RadioButtonAccCategoryOnlySummarise.TabIndex = 8;
            this.RadioButtonAccCategoryOnlySummarise.Text = "Category";
            // 
            // GroupBoxAccDesc
            // 
            this.GroupBoxAccDesc.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.GroupBoxAccDesc.Controls.Add(this.TextBoxAccCustomDesc);
            this.GroupBoxAccDesc.Controls.Add(this.DescCustomRadioButtonAcc);
            this.GroupBoxAccDesc.Controls.Add(this.checkBoxDescRateNameAcc);
            this.GroupBoxAccDesc.Controls.Add(this.DescTranRadioButtonAcc);
            this.GroupBoxAccDesc.Controls.Add(this.DescProdTypeRadioButtonAcc);
            this.GroupBoxAccDesc.Controls.Add(this.DescProdRadioButtonAcc);
            this.GroupBoxAccDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.GroupBoxAccDesc.Location = new System.Drawing.Point(8, 60);
            this.GroupBoxAccDesc.Name = "GroupBoxAccDesc";
            this.GroupBoxAccDesc.Size = new System.Drawing.Size(319, 97);
            this.GroupBoxAccDesc.TabIndex = 10;
            this.GroupBoxAccDesc.TabStop = false;
            this.GroupBoxAccDesc.Text = "What must display on invoice lines";
            // 
            // TextBoxAccCustomDesc
            // 
            this.TextBoxAccCustomDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.TextBoxAccCustomDesc.Location = new System.Drawing.Point(77, 63);
            this.TextBoxAccCustomDesc.Name = "TextBoxAccCustomDesc";
            this.TextBoxAccCustomDesc.Size = new System.Drawing.Size(238, 20);
            this.TextBoxAccCustomDesc.TabIndex = 16;
            this.TextBoxAccCustomDesc.Text = "Accommodation";
            // 
            // DescCustomRadioButtonAcc
            // 
            this.DescCustomRadioButtonAcc.AutoSize = true;
            this.DescCustomRadioButtonAcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescCustomRadioButtonAcc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescCustomRadioButtonAcc.Location = new System.Drawing.Point(6, 64);
            this.DescCustomRadioButtonAcc.Name = "DescCustomRadioButtonAcc";
            this.DescCustomRadioButtonAcc.Size = new System.Drawing.Size(60, 17);
            this.DescCustomRadioButtonAcc.TabIndex = 15;
            this.DescCustomRadioButtonAcc.Text = "Custom";
            this.DescCustomRadioButtonAcc.CheckedChanged += new System.EventHandler(this.DescCustomRadioButtonAcc_CheckedChanged);
            // 
            // checkBoxDescRateNameAcc
            // 
            this.checkBoxDescRateNameAcc.AutoSize = true;
            this.checkBoxDescRateNameAcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.checkBoxDescRateNameAcc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxDescRateNameAcc.Location = new System.Drawing.Point(168, 40);
            this.checkBoxDescRateNameAcc.Name = "checkBoxDescRateNameAcc";
            this.checkBoxDescRateNameAcc.Size = new System.Drawing.Size(134, 17);
            this.checkBoxDescRateNameAcc.TabIndex = 14;
            this.checkBoxDescRateNameAcc.Text = "Rate Name if Package";
            this.checkBoxDescRateNameAcc.UseVisualStyleBackColor = true;
            // 
            // DescTranRadioButtonAcc
            // 
            this.DescTranRadioButtonAcc.AutoSize = true;
            this.DescTranRadioButtonAcc.Checked = true;
            this.DescTranRadioButtonAcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescTranRadioButtonAcc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescTranRadioButtonAcc.Location = new System.Drawing.Point(6, 39);
            this.DescTranRadioButtonAcc.Name = "DescTranRadioButtonAcc";
            this.DescTranRadioButtonAcc.Size = new System.Drawing.Size(137, 17);
            this.DescTranRadioButtonAcc.TabIndex = 13;
            this.DescTranRadioButtonAcc.TabStop = true;
            this.DescTranRadioButtonAcc.Text = "Transaction Description";
            // 
            // DescProdTypeRadioButtonAcc
            // 
            this.DescProdTypeRadioButtonAcc.AutoSize = true;
            this.DescProdTypeRadioButtonAcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescProdTypeRadioButtonAcc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescProdTypeRadioButtonAcc.Location = new System.Drawing.Point(168, 17);
            this.DescProdTypeRadioButtonAcc.Name = "DescProdTypeRadioButtonAcc";
            this.DescProdTypeRadioButtonAcc.Size = new System.Drawing.Size(145, 17);
            this.DescProdTypeRadioButtonAcc.TabIndex = 12;
            this.DescProdTypeRadioButtonAcc.Text = "Product Type Description";
            // 
            // DescProdRadioButtonAcc
            // 
            this.DescProdRadioButtonAcc.AutoSize = true;
            this.DescProdRadioButtonAcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescProdRadioButtonAcc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescProdRadioButtonAcc.Location = new System.Drawing.Point(6, 17);
            this.DescProdRadioButtonAcc.Name = "DescProdRadioButtonAcc";
            this.DescProdRadioButtonAcc.Size = new System.Drawing.Size(118, 17);
            this.DescProdRadioButtonAcc.TabIndex = 11;
            this.DescProdRadioButtonAcc.Text = "Product Description";
            // 
            // checkBoxPOSSummarise
            // 
            this.checkBoxPOSSummarise.AutoSize = true;
            this.checkBoxPOSSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxPOSSummarise.Location = new System.Drawing.Point(12, 35);
            this.checkBoxPOSSummarise.Name = "checkBoxPOSSummarise";
            this.checkBoxPOSSummarise.Size = new System.Drawing.Size(210, 17);
            this.checkBoxPOSSummarise.TabIndex = 58;
            this.checkBoxPOSSummarise.Text = "Summarise POS Transactions per table";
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
            this.GroupBoxAcc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.GroupBoxAcc.Location = new System.Drawing.Point(355, 122);
            this.GroupBoxAcc.Name = "GroupBoxAcc";
            this.GroupBoxAcc.Size = new System.Drawing.Size(334, 163);
            this.GroupBoxAcc.TabIndex = 51;
            this.GroupBoxAcc.TabStop = false;
            this.GroupBoxAcc.Text = "Accommodation (Excl. package transactions)";
            // 
            // RadioButtonAccDaySummarise
            // 
            this.RadioButtonAccDaySummarise.AutoSize = true;
            this.RadioButtonAccDaySummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonAccDaySummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonAccDaySummarise.Location = new System.Drawing.Point(111, 19);
            this.RadioButtonAccDaySummarise.Name = "RadioButtonAccDaySummarise";
            this.RadioButtonAccDaySummarise.Size = new System.Drawing.Size(80, 17);
            this.RadioButtonAccDaySummarise.TabIndex = 6;
            this.RadioButtonAccDaySummarise.Text = "Day && Price";
            // 
            // CheckBoxAccSummarise
            // 
            this.CheckBoxAccSummarise.AutoSize = true;
            this.CheckBoxAccSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.CheckBoxAccSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CheckBoxAccSummarise.Location = new System.Drawing.Point(8, 20);
            this.CheckBoxAccSummarise.Name = "CheckBoxAccSummarise";
            this.CheckBoxAccSummarise.Size = new System.Drawing.Size(97, 17);
            this.CheckBoxAccSummarise.TabIndex = 5;
            this.CheckBoxAccSummarise.Text = "Summarise by :";
            this.CheckBoxAccSummarise.CheckedChanged += new System.EventHandler(this.CheckBoxAccSummarise_CheckedChanged);
            // 
            // ConfPackagesGroupBox
            // 
            this.ConfPackagesGroupBox.Controls.Add(this.ConfPackagesByPackageRadioBtn);
            this.ConfPackagesGroupBox.Controls.Add(this.ConfPackageByDayRadioBtn);
            this.ConfPackagesGroupBox.Controls.Add(this.ConfPackagesBySingleEntryRadioBtn);
            this.ConfPackagesGroupBox.Controls.Add(this.ConfPackageByDayPriceRadioBtn);
            this.ConfPackagesGroupBox.Controls.Add(this.ConfSummarisePackagesCheckBox);
            this.ConfPackagesGroupBox.Controls.Add(this.ConfPackagesExclLevyCheckBox);
            this.ConfPackagesGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.ConfPackagesGroupBox.Location = new System.Drawing.Point(6, 58);
            this.ConfPackagesGroupBox.Name = "ConfPackagesGroupBox";
            this.ConfPackagesGroupBox.Size = new System.Drawing.Size(334, 58);
            this.ConfPackagesGroupBox.TabIndex = 58;
            this.ConfPackagesGroupBox.TabStop = false;
            this.ConfPackagesGroupBox.Text = "Conference Room Packages";
            // 
            // ConfPackageByDayRadioBtn
            // 
            this.ConfPackageByDayRadioBtn.AutoSize = true;
            this.ConfPackageByDayRadioBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ConfPackageByDayRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ConfPackageByDayRadioBtn.Location = new System.Drawing.Point(104, 15);
            this.ConfPackageByDayRadioBtn.Name = "ConfPackageByDayRadioBtn";
            this.ConfPackageByDayRadioBtn.Size = new System.Drawing.Size(44, 17);
            this.ConfPackageByDayRadioBtn.TabIndex = 14;
            this.ConfPackageByDayRadioBtn.Text = "Day";
            // 
            // ConfPackagesBySingleEntryRadioBtn
            // 
            this.ConfPackagesBySingleEntryRadioBtn.AutoSize = true;
            this.ConfPackagesBySingleEntryRadioBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ConfPackagesBySingleEntryRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ConfPackagesBySingleEntryRadioBtn.Location = new System.Drawing.Point(240, 15);
            this.ConfPackagesBySingleEntryRadioBtn.Name = "ConfPackagesBySingleEntryRadioBtn";
            this.ConfPackagesBySingleEntryRadioBtn.Size = new System.Drawing.Size(81, 17);
            this.ConfPackagesBySingleEntryRadioBtn.TabIndex = 13;
            this.ConfPackagesBySingleEntryRadioBtn.Text = "Single Entry";
            // 
            // ConfPackageByDayPriceRadioBtn
            // 
            this.ConfPackageByDayPriceRadioBtn.AutoSize = true;
            this.ConfPackageByDayPriceRadioBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ConfPackageByDayPriceRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ConfPackageByDayPriceRadioBtn.Location = new System.Drawing.Point(154, 15);
            this.ConfPackageByDayPriceRadioBtn.Name = "ConfPackageByDayPriceRadioBtn";
            this.ConfPackageByDayPriceRadioBtn.Size = new System.Drawing.Size(80, 17);
            this.ConfPackageByDayPriceRadioBtn.TabIndex = 12;
            this.ConfPackageByDayPriceRadioBtn.Text = "Day && Price";
            // 
            // ConfSummarisePackagesCheckBox
            // 
            this.ConfSummarisePackagesCheckBox.AutoSize = true;
            this.ConfSummarisePackagesCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ConfSummarisePackagesCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ConfSummarisePackagesCheckBox.Location = new System.Drawing.Point(6, 15);
            this.ConfSummarisePackagesCheckBox.Name = "ConfSummarisePackagesCheckBox";
            this.ConfSummarisePackagesCheckBox.Size = new System.Drawing.Size(97, 17);
            this.ConfSummarisePackagesCheckBox.TabIndex = 1;
            this.ConfSummarisePackagesCheckBox.Text = "Summarise by :";
            this.ConfSummarisePackagesCheckBox.CheckedChanged += new System.EventHandler(this.ConfSummarisePackagesCheckBox_CheckedChanged);
            // 
            // ConfPackagesExclLevyCheckBox
            // 
            this.ConfPackagesExclLevyCheckBox.AutoSize = true;
            this.ConfPackagesExclLevyCheckBox.Enabled = false;
            this.ConfPackagesExclLevyCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ConfPackagesExclLevyCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ConfPackagesExclLevyCheckBox.Location = new System.Drawing.Point(6, 38);
            this.ConfPackagesExclLevyCheckBox.Name = "ConfPackagesExclLevyCheckBox";
            this.ConfPackagesExclLevyCheckBox.Size = new System.Drawing.Size(94, 17);
            this.ConfPackagesExclLevyCheckBox.TabIndex = 3;
            this.ConfPackagesExclLevyCheckBox.Text = "Exclude levies";
            // 
            // GroupBoxConf
            // 
            this.GroupBoxConf.Controls.Add(this.RadioButtonConfProductPriceSummarise);
            this.GroupBoxConf.Controls.Add(this.RadioButtonConfCategoryPriceSummarise);
            this.GroupBoxConf.Controls.Add(this.RadioButtonConfSingleSummarise);
            this.GroupBoxConf.Controls.Add(this.RadioButtonConfCategoryOnlySummarise);
            this.GroupBoxConf.Controls.Add(this.RadioButtonConfDaySummarise);
            this.GroupBoxConf.Controls.Add(this.CheckBoxConfSummarise);
            this.GroupBoxConf.Controls.Add(this.GroupBoxConfDesc);
            this.GroupBoxConf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.GroupBoxConf.Location = new System.Drawing.Point(6, 122);
            this.GroupBoxConf.Name = "GroupBoxConf";
            this.GroupBoxConf.Size = new System.Drawing.Size(334, 163);
            this.GroupBoxConf.TabIndex = 52;
            this.GroupBoxConf.TabStop = false;
            this.GroupBoxConf.Text = "Conferencing (Excl. package transactions)";
            // 
            // RadioButtonConfProductPriceSummarise
            // 
            this.RadioButtonConfProductPriceSummarise.AutoSize = true;
            this.RadioButtonConfProductPriceSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonConfProductPriceSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonConfProductPriceSummarise.Location = new System.Drawing.Point(219, 42);
            this.RadioButtonConfProductPriceSummarise.Name = "RadioButtonConfProductPriceSummarise";
            this.RadioButtonConfProductPriceSummarise.Size = new System.Drawing.Size(98, 17);
            this.RadioButtonConfProductPriceSummarise.TabIndex = 11;
            this.RadioButtonConfProductPriceSummarise.Text = "Product && Price";
            // 
            // RadioButtonConfCategoryPriceSummarise
            // 
            this.RadioButtonConfCategoryPriceSummarise.AutoSize = true;
            this.RadioButtonConfCategoryPriceSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonConfCategoryPriceSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonConfCategoryPriceSummarise.Location = new System.Drawing.Point(110, 42);
            this.RadioButtonConfCategoryPriceSummarise.Name = "RadioButtonConfCategoryPriceSummarise";
            this.RadioButtonConfCategoryPriceSummarise.Size = new System.Drawing.Size(103, 17);
            this.RadioButtonConfCategoryPriceSummarise.TabIndex = 9;
            this.RadioButtonConfCategoryPriceSummarise.Text = "Category && Price";
            // 
            // RadioButtonConfSingleSummarise
            // 
            this.RadioButtonConfSingleSummarise.AutoSize = true;
            this.RadioButtonConfSingleSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonConfSingleSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonConfSingleSummarise.Location = new System.Drawing.Point(219, 19);
            this.RadioButtonConfSingleSummarise.Name = "RadioButtonConfSingleSummarise";
            this.RadioButtonConfSingleSummarise.Size = new System.Drawing.Size(81, 17);
            this.RadioButtonConfSingleSummarise.TabIndex = 7;
            this.RadioButtonConfSingleSummarise.Text = "Single Entry";
            this.RadioButtonConfSingleSummarise.CheckedChanged += new System.EventHandler(this.RadioButtonConfSingleSummarise_CheckedChanged);
            // 
            // RadioButtonConfCategoryOnlySummarise
            // 
            this.RadioButtonConfCategoryOnlySummarise.AutoSize = true;
            this.RadioButtonConfCategoryOnlySummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonConfCategoryOnlySummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonConfCategoryOnlySummarise.Location = new System.Drawing.Point(38, 42);
            this.RadioButtonConfCategoryOnlySummarise.Name = "RadioButtonConfCategoryOnlySummarise";
            this.RadioButtonConfCategoryOnlySummarise.Size = new System.Drawing.Size(67, 17);
            this.RadioButtonConfCategoryOnlySummarise.TabIndex = 8;
            this.RadioButtonConfCategoryOnlySummarise.Text = "Category";
            // 
            // RadioButtonConfDaySummarise
            // 
            this.RadioButtonConfDaySummarise.AutoSize = true;
            this.RadioButtonConfDaySummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RadioButtonConfDaySummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonConfDaySummarise.Location = new System.Drawing.Point(111, 19);
            this.RadioButtonConfDaySummarise.Name = "RadioButtonConfDaySummarise";
            this.RadioButtonConfDaySummarise.Size = new System.Drawing.Size(80, 17);
            this.RadioButtonConfDaySummarise.TabIndex = 6;
            this.RadioButtonConfDaySummarise.Text = "Day && Price";
            // 
            // CheckBoxConfSummarise
            // 
            this.CheckBoxConfSummarise.AutoSize = true;
            this.CheckBoxConfSummarise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.CheckBoxConfSummarise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CheckBoxConfSummarise.Location = new System.Drawing.Point(8, 20);
            this.CheckBoxConfSummarise.Name = "CheckBoxConfSummarise";
            this.CheckBoxConfSummarise.Size = new System.Drawing.Size(97, 17);
            this.CheckBoxConfSummarise.TabIndex = 5;
            this.CheckBoxConfSummarise.Text = "Summarise by :";
            this.CheckBoxConfSummarise.CheckedChanged += new System.EventHandler(this.CheckBoxConfSummarise_CheckedChanged);
            // 
            // GroupBoxConfDesc
            // 
            this.GroupBoxConfDesc.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.GroupBoxConfDesc.Controls.Add(this.TextBoxConfCustomDesc);
            this.GroupBoxConfDesc.Controls.Add(this.DescCustomRadioButtonConf);
            this.GroupBoxConfDesc.Controls.Add(this.checkBoxDescRateNameConf);
            this.GroupBoxConfDesc.Controls.Add(this.DescTranRadioButtonConf);
            this.GroupBoxConfDesc.Controls.Add(this.DescProdTypeRadioButtonConf);
            this.GroupBoxConfDesc.Controls.Add(this.DescProdRadioButtonConf);
            this.GroupBoxConfDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.GroupBoxConfDesc.Location = new System.Drawing.Point(8, 60);
            this.GroupBoxConfDesc.Name = "GroupBoxConfDesc";
            this.GroupBoxConfDesc.Size = new System.Drawing.Size(319, 97);
            this.GroupBoxConfDesc.TabIndex = 10;
            this.GroupBoxConfDesc.TabStop = false;
            this.GroupBoxConfDesc.Text = "What must display on invoice lines";
            // 
            // TextBoxConfCustomDesc
            // 
            this.TextBoxConfCustomDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.TextBoxConfCustomDesc.Location = new System.Drawing.Point(77, 63);
            this.TextBoxConfCustomDesc.Name = "TextBoxConfCustomDesc";
            this.TextBoxConfCustomDesc.Size = new System.Drawing.Size(238, 20);
            this.TextBoxConfCustomDesc.TabIndex = 16;
            this.TextBoxConfCustomDesc.Text = "Conference";
            // 
            // DescCustomRadioButtonConf
            // 
            this.DescCustomRadioButtonConf.AutoSize = true;
            this.DescCustomRadioButtonConf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescCustomRadioButtonConf.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescCustomRadioButtonConf.Location = new System.Drawing.Point(6, 64);
            this.DescCustomRadioButtonConf.Name = "DescCustomRadioButtonConf";
            this.DescCustomRadioButtonConf.Size = new System.Drawing.Size(60, 17);
            this.DescCustomRadioButtonConf.TabIndex = 15;
            this.DescCustomRadioButtonConf.Text = "Custom";
            this.DescCustomRadioButtonConf.CheckedChanged += new System.EventHandler(this.DescCustomRadioButtonConf_CheckedChanged);
            // 
            // checkBoxDescRateNameConf
            // 
            this.checkBoxDescRateNameConf.AutoSize = true;
            this.checkBoxDescRateNameConf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.checkBoxDescRateNameConf.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxDescRateNameConf.Location = new System.Drawing.Point(168, 40);
            this.checkBoxDescRateNameConf.Name = "checkBoxDescRateNameConf";
            this.checkBoxDescRateNameConf.Size = new System.Drawing.Size(134, 17);
            this.checkBoxDescRateNameConf.TabIndex = 14;
            this.checkBoxDescRateNameConf.Text = "Rate Name if Package";
            this.checkBoxDescRateNameConf.UseVisualStyleBackColor = true;
            // 
            // DescTranRadioButtonConf
            // 
            this.DescTranRadioButtonConf.AutoSize = true;
            this.DescTranRadioButtonConf.Checked = true;
            this.DescTranRadioButtonConf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescTranRadioButtonConf.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescTranRadioButtonConf.Location = new System.Drawing.Point(6, 39);
            this.DescTranRadioButtonConf.Name = "DescTranRadioButtonConf";
            this.DescTranRadioButtonConf.Size = new System.Drawing.Size(137, 17);
            this.DescTranRadioButtonConf.TabIndex = 13;
            this.DescTranRadioButtonConf.TabStop = true;
            this.DescTranRadioButtonConf.Text = "Transaction Description";
            // 
            // DescProdTypeRadioButtonConf
            // 
            this.DescProdTypeRadioButtonConf.AutoSize = true;
            this.DescProdTypeRadioButtonConf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescProdTypeRadioButtonConf.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescProdTypeRadioButtonConf.Location = new System.Drawing.Point(168, 17);
            this.DescProdTypeRadioButtonConf.Name = "DescProdTypeRadioButtonConf";
            this.DescProdTypeRadioButtonConf.Size = new System.Drawing.Size(145, 17);
            this.DescProdTypeRadioButtonConf.TabIndex = 12;
            this.DescProdTypeRadioButtonConf.Text = "Product Type Description";
            // 
            // DescProdRadioButtonConf
            // 
            this.DescProdRadioButtonConf.AutoSize = true;
            this.DescProdRadioButtonConf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DescProdRadioButtonConf.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescProdRadioButtonConf.Location = new System.Drawing.Point(6, 17);
            this.DescProdRadioButtonConf.Name = "DescProdRadioButtonConf";
            this.DescProdRadioButtonConf.Size = new System.Drawing.Size(118, 17);
            this.DescProdRadioButtonConf.TabIndex = 11;
            this.DescProdRadioButtonConf.Text = "Product Description";
            // 
            // DetailedConfDescCheckBox
            // 
            this.DetailedConfDescCheckBox.AutoSize = true;
            this.DetailedConfDescCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DetailedConfDescCheckBox.Location = new System.Drawing.Point(12, 12);
            this.DetailedConfDescCheckBox.Name = "DetailedConfDescCheckBox";
            this.DetailedConfDescCheckBox.Size = new System.Drawing.Size(179, 17);
            this.DetailedConfDescCheckBox.TabIndex = 59;
            this.DetailedConfDescCheckBox.Text = "Detailed Conference Description";
            // 
            // AccomPackagesGroupBox
            // 
            this.AccomPackagesGroupBox.Controls.Add(this.PackagesByPackageRadioBtn);
            this.AccomPackagesGroupBox.Controls.Add(this.PackageByDayRadioBtn);
            this.AccomPackagesGroupBox.Controls.Add(this.SummarisePackagesCheckBox);
            this.AccomPackagesGroupBox.Controls.Add(this.PackagesBySingleEntryRadioBtn);
            this.AccomPackagesGroupBox.Controls.Add(this.PackagesExclLevyCheckBox);
            this.AccomPackagesGroupBox.Controls.Add(this.PackageByDayPriceRadioBtn);
            this.AccomPackagesGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.AccomPackagesGroupBox.Location = new System.Drawing.Point(348, 58);
            this.AccomPackagesGroupBox.Name = "AccomPackagesGroupBox";
            this.AccomPackagesGroupBox.Size = new System.Drawing.Size(334, 58);
            this.AccomPackagesGroupBox.TabIndex = 59;
            this.AccomPackagesGroupBox.TabStop = false;
            this.AccomPackagesGroupBox.Text = "Accommodation Room Packages";
            // 
            // PackagesByPackageRadioBtn
            // 
            this.PackagesByPackageRadioBtn.AutoSize = true;
            this.PackagesByPackageRadioBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.PackagesByPackageRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PackagesByPackageRadioBtn.Location = new System.Drawing.Point(104, 35);
            this.PackagesByPackageRadioBtn.Name = "PackagesByPackageRadioBtn";
            this.PackagesByPackageRadioBtn.Size = new System.Drawing.Size(68, 17);
            this.PackagesByPackageRadioBtn.TabIndex = 16;
            this.PackagesByPackageRadioBtn.Text = "Package";
            // 
            // PackageByDayRadioBtn
            // 
            this.PackageByDayRadioBtn.AutoSize = true;
            this.PackageByDayRadioBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.PackageByDayRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PackageByDayRadioBtn.Location = new System.Drawing.Point(104, 15);
            this.PackageByDayRadioBtn.Name = "PackageByDayRadioBtn";
            this.PackageByDayRadioBtn.Size = new System.Drawing.Size(44, 17);
            this.PackageByDayRadioBtn.TabIndex = 14;
            this.PackageByDayRadioBtn.Text = "Day";
            // 
            // SummarisePackagesCheckBox
            // 
            this.SummarisePackagesCheckBox.AutoSize = true;
            this.SummarisePackagesCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.SummarisePackagesCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.SummarisePackagesCheckBox.Location = new System.Drawing.Point(4, 14);
            this.SummarisePackagesCheckBox.Name = "SummarisePackagesCheckBox";
            this.SummarisePackagesCheckBox.Size = new System.Drawing.Size(97, 17);
            this.SummarisePackagesCheckBox.TabIndex = 1;
            this.SummarisePackagesCheckBox.Text = "Summarise by :";
            this.SummarisePackagesCheckBox.CheckedChanged += new System.EventHandler(this.SummarisePackagesCheckBox_CheckedChanged);
            // 
            // PackagesBySingleEntryRadioBtn
            // 
            this.PackagesBySingleEntryRadioBtn.AutoSize = true;
            this.PackagesBySingleEntryRadioBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.PackagesBySingleEntryRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PackagesBySingleEntryRadioBtn.Location = new System.Drawing.Point(240, 15);
            this.PackagesBySingleEntryRadioBtn.Name = "PackagesBySingleEntryRadioBtn";
            this.PackagesBySingleEntryRadioBtn.Size = new System.Drawing.Size(81, 17);
            this.PackagesBySingleEntryRadioBtn.TabIndex = 13;
            this.PackagesBySingleEntryRadioBtn.Text = "Single Entry";
            // 
            // PackageByDayPriceRadioBtn
            // 
            this.PackageByDayPriceRadioBtn.AutoSize = true;
            this.PackageByDayPriceRadioBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.PackageByDayPriceRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PackageByDayPriceRadioBtn.Location = new System.Drawing.Point(154, 15);
            this.PackageByDayPriceRadioBtn.Name = "PackageByDayPriceRadioBtn";
            this.PackageByDayPriceRadioBtn.Size = new System.Drawing.Size(80, 17);
            this.PackageByDayPriceRadioBtn.TabIndex = 12;
            this.PackageByDayPriceRadioBtn.Text = "Day && Price";
            // 
            // ConfPackagesByPackageRadioBtn
            // 
            this.ConfPackagesByPackageRadioBtn.AutoSize = true;
            this.ConfPackagesByPackageRadioBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ConfPackagesByPackageRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ConfPackagesByPackageRadioBtn.Location = new System.Drawing.Point(104, 35);
            this.ConfPackagesByPackageRadioBtn.Name = "ConfPackagesByPackageRadioBtn";
            this.ConfPackagesByPackageRadioBtn.Size = new System.Drawing.Size(68, 17);
            this.ConfPackagesByPackageRadioBtn.TabIndex = 15;
            this.ConfPackagesByPackageRadioBtn.Text = "Package";
            // 
            // ConfInvoiceLayoutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 523);
            this.Controls.Add(this.AccomPackagesGroupBox);
            this.Controls.Add(this.DetailedConfDescCheckBox);
            this.Controls.Add(this.GroupBoxConf);
            this.Controls.Add(this.ConfPackagesGroupBox);
            this.Controls.Add(this.GroupBoxNonAcc);
            this.Controls.Add(this.DetailedAccDescCheckBox);
            this.Controls.Add(this.groupBoxPDFSettings);
            this.Controls.Add(this.GroupBoxPayExp);
            this.Controls.Add(this.SulOkCancel);
            this.Controls.Add(this.checkBoxPOSSummarise);
            this.Controls.Add(this.GroupBoxAcc);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(703, 538);
            this.Name = "ConfInvoiceLayoutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conference - Invoice Summarise Options";
            this.Load += new System.EventHandler(this.ConfInvoiceLayoutForm_Load);
            this.GroupBoxNonAcc.ResumeLayout(false);
            this.GroupBoxNonAcc.PerformLayout();
            this.GroupBoxNonAccDesc.ResumeLayout(false);
            this.GroupBoxNonAccDesc.PerformLayout();
            this.groupBoxPDFSettings.ResumeLayout(false);
            this.groupBoxPDFSettings.PerformLayout();
            this.GroupBoxPayExpDesc.ResumeLayout(false);
            this.GroupBoxPayExpDesc.PerformLayout();
            this.GroupBoxPayExp.ResumeLayout(false);
            this.GroupBoxPayExp.PerformLayout();
            this.GroupBoxAccDesc.ResumeLayout(false);
            this.GroupBoxAccDesc.PerformLayout();
            this.GroupBoxAcc.ResumeLayout(false);
            this.GroupBoxAcc.PerformLayout();
            this.ConfPackagesGroupBox.ResumeLayout(false);
            this.ConfPackagesGroupBox.PerformLayout();
            this.GroupBoxConf.ResumeLayout(false);
            this.GroupBoxConf.PerformLayout();
            this.GroupBoxConfDesc.ResumeLayout(false);
            this.GroupBoxConfDesc.PerformLayout();
            this.AccomPackagesGroupBox.ResumeLayout(false);
            this.AccomPackagesGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion


        #region Form Controls Events

        public ConfInvoiceLayoutForm()
        {
            InitializeComponent();

            if (!SdlBase.SdlDB.Active) return;

            SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(this.doSave);
            SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(doCancel);

            this.AcceptButton = SulOkCancel.OKButton;
            this.CancelButton = SulOkCancel.CancelButton;

            loadConfSettings();

            loadSettings();

            doEnables();

            setNonAccText();
        }

        private void ConfInvoiceLayoutForm_Load(object sender, EventArgs e)
        {
            if (!SdlBase.SdlCache.ActiveUserMayExecute(305, this)) this.Close();
        }

        private void setNonAccText()
        {
            if (SummarisePackagesCheckBox.Checked || ConfSummarisePackagesCheckBox.Checked)
            {
                GroupBoxNonAcc.Text = "Non-Accommodation (Excl. package transactions)";
            }
            else
            {
                GroupBoxNonAcc.Text = "Non-Accommodation";
            }
        }

        private void SummarisePackagesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            PackageByDayRadioBtn.Enabled = PackageByDayPriceRadioBtn.Enabled = PackagesBySingleEntryRadioBtn.Enabled = PackagesExclLevyCheckBox.Enabled = PackagesByPackageRadioBtn.Enabled = SummarisePackagesCheckBox.Checked;
            if (SummarisePackagesCheckBox.Checked)
            {
                GroupBoxAcc.Text = "Accommodation (Excl. package transactions)";
            }
            else
            {
                PackagesExclLevyCheckBox.Checked = false;
                GroupBoxAcc.Text = "Accommodation";
            }
            setNonAccText();
        }

        private void ConfSummarisePackagesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ConfPackageByDayRadioBtn.Enabled = ConfPackageByDayPriceRadioBtn.Enabled = ConfPackagesBySingleEntryRadioBtn.Enabled = ConfPackagesExclLevyCheckBox.Enabled = ConfPackagesByPackageRadioBtn.Enabled = ConfSummarisePackagesCheckBox.Checked;
            if (ConfSummarisePackagesCheckBox.Checked)
            {
                GroupBoxConf.Text = "Conferencing (Excl. package transactions)";
            }
            else
            {
                ConfPackagesExclLevyCheckBox.Checked = false;
                GroupBoxConf.Text = "Conferencing";
            }
            setNonAccText();
        }

        private void CheckBoxAccSummarise_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxAccSummarise.Checked)
            {
                switch (mActiveVenue.ConfInvoiceSetup.AccomSummariseBy)
                {
                    case 1:
                        RadioButtonAccDaySummarise.Checked = true;
                        break;
                    case 2:
                        RadioButtonAccCategoryPriceSummarise.Checked = true;
                        break;
                    case 5:
                        RadioButtonAccProductPriceSummarise.Checked = true;
                        break;
                    case 4:
                        RadioButtonAccCategoryOnlySummarise.Checked = true;
                        break;
                    case 3:
                        RadioButtonAccSingleSummarise.Checked = true;
                        break;
                    default:
                        RadioButtonAccCategoryPriceSummarise.Checked = true;
                        break;
                }
            }
            else
            {
                RadioButtonAccDaySummarise.Checked = false;
                RadioButtonAccCategoryOnlySummarise.Checked = false;
                RadioButtonAccCategoryPriceSummarise.Checked = false;
                RadioButtonAccProductPriceSummarise.Checked = false;
                RadioButtonAccSingleSummarise.Checked = false;
            }

            RadioButtonAccDaySummarise.Enabled = RadioButtonAccCategoryOnlySummarise.Enabled = RadioButtonAccCategoryPriceSummarise.Enabled = RadioButtonAccProductPriceSummarise.Enabled = RadioButtonAccSingleSummarise.Enabled = CheckBoxAccSummarise.Checked;
        }

        private void DescCustomRadioButtonAcc_CheckedChanged(object sender, EventArgs e)
        {
            TextBoxAccCustomDesc.ReadOnly = !DescCustomRadioButtonAcc.Checked;
        }

        private void RadioButtonAccSingleSummarise_CheckedChanged(object sender, EventArgs e)
        {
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

        private void CheckBoxConfSummarise_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxConfSummarise.Checked)
            {
                switch (mActiveVenue.ConfInvoiceSetup.ConfSummariseBy)
                {
                    case 1: RadioButtonConfDaySummarise.Checked = true;
                        break;
                    case 2: RadioButtonConfCategoryPriceSummarise.Checked = true;
                        break;
                    case 5: RadioButtonConfProductPriceSummarise.Checked = true;
                        break;
                    case 4: RadioButtonConfCategoryOnlySummarise.Checked = true;
                        break;
                    case 3: RadioButtonConfSingleSummarise.Checked = true;
                        break;
                    default: RadioButtonConfCategoryPriceSummarise.Checked = true;
                        break;
                }
            }
            else
            {
                RadioButtonConfDaySummarise.Checked = false;
                RadioButtonConfCategoryOnlySummarise.Checked = false;
                RadioButtonConfCategoryPriceSummarise.Checked = false;
                RadioButtonConfProductPriceSummarise.Checked = false;
                RadioButtonConfSingleSummarise.Checked = false;
            }

            RadioButtonConfDaySummarise.Enabled = RadioButtonConfCategoryOnlySummarise.Enabled = RadioButtonConfCategoryPriceSummarise.Enabled = RadioButtonConfProductPriceSummarise.Enabled = RadioButtonConfSingleSummarise.Enabled = CheckBoxConfSummarise.Checked;
        }

        private void DescCustomRadioButtonConf_CheckedChanged(object sender, EventArgs e)
        {
            TextBoxConfCustomDesc.ReadOnly = !DescCustomRadioButtonConf.Checked;
        }

        private void RadioButtonConfSingleSummarise_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioButtonConfSingleSummarise.Checked)
            {
                DescTranRadioButtonConf.Enabled = DescProdRadioButtonConf.Enabled = DescProdTypeRadioButtonConf.Enabled = false;
                DescCustomRadioButtonConf.Checked = true;
            }
            else
            {
                DescTranRadioButtonConf.Enabled = DescProdRadioButtonConf.Enabled = DescProdTypeRadioButtonConf.Enabled = true;
            }
        }

        private void CheckBoxNonAccSummarise_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxNonAccSummarise.Checked)
            {
                switch (mActiveVenue.ConfInvoiceSetup.NonAccomSummariseBy)
                {
                    case 1:
                        RadioButtonNonAccDaySummarise.Checked = true;
                        break;
                    case 2:
                        RadioButtonNonAccCategoryPriceSummarise.Checked = true;
                        break;
                    case 5:
                        RadioButtonNonAccProdPriceSummarise.Checked = true;
                        break;
                    case 4:
                        RadioButtonNonAccCategoryOnlySummarise.Checked = true;
                        break;
                    case 3:
                        RadioButtonNonAccSingleSummarise.Checked = true;
                        break;
                    default:
                        RadioButtonNonAccCategoryPriceSummarise.Checked = true;
                        break;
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

            RadioButtonNonAccDaySummarise.Enabled = RadioButtonNonAccCategoryOnlySummarise.Enabled = RadioButtonNonAccCategoryPriceSummarise.Enabled = RadioButtonNonAccProdPriceSummarise.Enabled = RadioButtonNonAccSingleSummarise.Enabled = CheckBoxNonAccSummarise.Checked;
        }

        private void DescCustomRadioButtonNonAcc_CheckedChanged(object sender, EventArgs e)
        {
            TextBoxNonAccCustomDesc.ReadOnly = !DescCustomRadioButtonNonAcc.Checked;
        }

        private void RadioButtonNonAccSingleSummarise_CheckedChanged(object sender, EventArgs e)
        {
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

        private void CheckBoxPayExpSummarise_CheckedChanged(object sender, EventArgs e)
        {
            RadioButtonPayExpDaySummarise.Checked = false;
            RadioButtonPayExpCategoryOnlySummarise.Checked = false;
            RadioButtonPayExpCategoryPriceSummarise.Checked = false;

            if (CheckBoxPayExpSummarise.Checked)
            {
                switch (mActiveVenue.ConfInvoiceSetup.PayExpSummariseBy)
                {
                    case 1:
                        RadioButtonPayExpDaySummarise.Checked = true;
                        break;
                    case 4:
                        RadioButtonPayExpCategoryOnlySummarise.Checked = true;
                        break;
                    case 2:
                        RadioButtonPayExpCategoryPriceSummarise.Checked = true;
                        break;
                }
            }

            RadioButtonPayExpDaySummarise.Enabled = RadioButtonPayExpCategoryOnlySummarise.Enabled = RadioButtonPayExpCategoryPriceSummarise.Enabled = CheckBoxPayExpSummarise.Checked;
        }

        #endregion
    }
}
