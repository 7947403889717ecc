// The designer part of SolberexVenueForm, which the first commit did not hold: its controls, laid out
// in tabs of group boxes (a caption and a box a row), and the events that the other parts handle.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
	partial class SolberexVenueForm
	{
		private imageType mImageType;
		private SkinTypes mOriginalSkin;
		private List<ComboStruct> mZapperCurrencies;

		private TabControl VenueTabControl;
		private TabPage TabDeposits;
		private TabPage TabEnforcedFields;
		private TabPage TabFiscal;
		private TabPage TabGeneral;
		private TabPage tabGuestRegistrationSetup;
		private TabPage TabInvoices;
		private TabPage TabMessages;
		private TabPage tabPageRemote;
		private TabPage TabPosSettings;
		private TabPage TabSettings;
		private TabPage TabSettings2;
		private TabPage TabSystem;
		private GroupBox ActivateGroupBox;
		private GroupBox AnniversaryMessagegroupBox;
		private GroupBox BirthdayMessagegroupBox;
		private GroupBox ConfDepositsGroupBox;
		private GroupBox DepositsGroupBox;
		private GroupBox eGuestSurvgroupBox;
		private GroupBox groupBox3;
		private GroupBox groupBox4;
		private GroupBox groupBox5;
		private GroupBox groupBoxAccounting;
		private GroupBox groupBoxAccountingProtectedValues;
		private GroupBox groupBoxAutoCancel;
		private GroupBox groupBoxAutomateTransactions;
		private GroupBox groupBoxBrochure;
		private GroupBox groupBoxCancellation;
		private GroupBox groupBoxCMSCalenderView;
		private GroupBox groupBoxContact;
		private GroupBox groupBoxCRSSettings;
		private GroupBox groupBoxCurrency;
		private GroupBox groupBoxDayEnd;
		private GroupBox groupBoxDefaults;
		private GroupBox groupBoxDeposit;
		private GroupBox groupBoxDepositSettings;
		private GroupBox groupBoxDetails;
		private GroupBox groupBoxEnforcedGuest;
		private GroupBox groupBoxEnforcedReservation;
		private GroupBox groupBoxeRes;
		private GroupBox groupBoxESD;
		private GroupBox groupBoxIn1;
		private GroupBox groupBoxInvoice;
		private GroupBox groupBoxLogo;
		private GroupBox groupBoxMap;
		private GroupBox groupBoxPayments;
		private GroupBox groupBoxPDFSettings;
		private GroupBox groupBoxPOS;
		private GroupBox groupBoxProForma;
		private GroupBox groupBoxProtected;
		private GroupBox groupBoxQuotation;
		private GroupBox groupBoxRemoteRes;
		private GroupBox groupBoxReportServers;
		private GroupBox groupBoxReservationOptions;
		private GroupBox groupBoxSync;
		private GroupBox groupBoxTimes;
		private GroupBox groupBoxWaitlist;
		private GroupBox groupBoxWatermark;
		private GroupBox manageGratuityBox;
		private GroupBox ProtectedPosGroupBox;
		private GroupBox SurveygroupBox;
		private GroupBox TaxGroupBox;
		private Label AllocDaysLabel;
		private Label InterfaceLabel;
		private Label label20;
		private Label label35;
		private Label label37;
		private Label label6;
		private Label labelReplicationType;
		private Label labelVenueType;
		private Label LOLabel;
		private Label ResponsibleLabel;
		private Label TentativeLabel;
		private Label UserCatLabel;
		private Label UserText1Label;
		private Label UserText2Label;
		private Label UserText3Label;
		private TextBox AccountNoTextBox;
		private TextBox AcctgCompanyNametextBox;
		private TextBox AllocDaysTextBox;
		private TextBox AnniversaryEmailSubjectBox;
		private TextBox AnniversaryMessageBox;
		private TextBox BirthdayEmailSubjectBox;
		private TextBox BirthdayMessageBox;
		private TextBox CelTextBox;
		private TextBox Child1TextBox;
		private TextBox Child2TextBox;
		private TextBox Child3TextBox;
		private TextBox CompNameTxt;
		private TextBox ConfDaysTextBox;
		private TextBox ConfPercTextBox;
		private TextBox ContactDatabaseNameTextBox;
		private TextBox ContactText1TextBox;
		private TextBox ContactText2TextBox;
		private TextBox CurrencyTextBox;
		private TextBox DaysTextBox;
		private TextBox DepositTextBox;
		private TextBox eGuestEstIDtextBox;
		private TextBox eGuestPasswordtextBox;
		private TextBox eGuestUserIDtextBox;
		private TextBox EmailTextBox;
		private TextBox EverlyticAPIKeyTextBox;
		private TextBox EverlyticUserNameTextBox;
		private TextBox ExportTextBox;
		private TextBox GOSMsgCellNo;
		private TextBox InvoiceTextBox;
		private TextBox LatTextBox;
		private TextBox LongTextBox;
		private TextBox MerchantTxt;
		private TextBox NameTxt;
		private TextBox NightsBridgeBBIDTxb;
		private TextBox PastelCompanyIDTextBox;
		private TextBox PayGatePasswordTextBox;
		private TextBox PayGateTokenTextBox;
		private TextBox PayNowIDTextBox;
		private TextBox PercTextBox;
		private TextBox POSRemoteResIPAddrTextBox;
		private TextBox POSRemoteResIPPortTextBox;
		private TextBox ProFormaTextBox;
		private TextBox QuotationTextBox;
		private TextBox RegNoTxt;
		private TextBox ResponsibleTextBox;
		private TextBox RevinatePasswordTextBox;
		private TextBox RevinateUsernameTextBox;
		private TextBox ServerNoTextBox;
		private TextBox SurveyEmailTextBox;
		private TextBox TaxRegNoTxt;
		private TextBox TentativeTextBox;
		private TextBox textBoxCRSWebServer;
		private TextBox textBoxeResHotelCode;
		private TextBox textBoxESDIP;
		private TextBox textBoxESDPort;
		private TextBox textBoxESDPosSerialNumber;
		private TextBox textBoxESDPosVendor;
		private TextBox textBoxIn1HotelCode;
		private TextBox textBoxIn1Password;
		private TextBox textBoxIn1Username;
		private TextBox textBoxIPAddress;
		private TextBox textBoxLevyHeading;
		private TextBox textBoxPassword;
		private TextBox textBoxPort;
		private TextBox textBoxSagePassword;
		private TextBox textBoxSageUserName;
		private TextBox textBoxUserName;
		private TextBox textBoxZapperIP;
		private TextBox textBoxZapperMerchantID;
		private TextBox textBoxZapperPort;
		private TextBox textBoxZapperPosKey;
		private TextBox textBoxZapperPosToken;
		private TextBox textBoxZapperSiteID;
		private TextBox UserCatTextBox;
		private TextBox UserText1TextBox;
		private TextBox UserText2TextBox;
		private TextBox UserText3TextBox;
		private TextBox WaitlistTextBox;
		private TextBox WebsiteTextBox;
		private TextBox WorkFaxTextBox;
		private TextBox WorkTelTextBox;
		private RichTextBox CancellationPolicyRichTextBox;
		private RichTextBox DepositRichTextBox;
		private RichTextBox GOARichTextBox;
		private RichTextBox IndemnityRichTextBox;
		private RichTextBox InvoiceRichTextBox;
		private RichTextBox ProFormaRichTextBox;
		private RichTextBox QuotationRichTextBox;
		private RichTextBox richTextBoxCancelConfPolicy;
		private RichTextBox WaitlistRichTextBox;
		private ComboBox AccountingSystemComboBox;
		private ComboBox AltCurrencyCodesCombo;
		private ComboBox ComboBox_Country;
		private ComboBox comboBoxBadDebtTaxCode;
		private ComboBox comboBoxBDCReviewuser;
		private ComboBox comboBoxDepositFormat;
		private ComboBox comboBoxGDCCharacter;
		private ComboBox comboBoxInvoiceFormat;
		private ComboBox comboBoxLongStayTaxCode;
		private ComboBox comboBoxPrimaryTaxCode;
		private ComboBox comboBoxProformaFormat;
		private ComboBox comboBoxQuotationFormat;
		private ComboBox comboBoxSTDAccomTaxCode;
		private ComboBox comboBoxVenueType;
		private ComboBox comboBoxWaitlistFormat;
		private ComboBox comboBoxZapperCurrencY;
		private ComboBox comboBoxZeroRatedTaxCode;
		private ComboBox CRSTimerSpeedComboBox;
		private ComboBox FiscalComboBox;
		private ComboBox ForceDayEndDaysCombo;
		private ComboBox InterfaceComboBox;
		private ComboBox LocalCurrencyCodesCombo;
		private ComboBox PastelCategoryComboBox;
		private ComboBox TitleComboBox;
		private ComboBox WordDepositTemplateComboBox;
		private ComboBox WordInvoiceTemplateComboBox;
		private ComboBox WordProformaTemplateComboBox;
		private ComboBox WordQuotationTemplateComboBox;
		private ComboBox WordWaitlistTemplateComboBox;
		private ComboBox YearEndComboBox;
		private CheckBox ActiveOutInPOSCheckBox;
		private CheckBox AllowCancelPayCheckBox;
		private CheckBox AllowInviceCancelcheckBox;
		private CheckBox AutoMoveTempStorage;
		private CheckBox BankingDepositCheckBox;
		private CheckBox BankingInvoiceCheckBox;
		private CheckBox BankingProFormaCheckBox;
		private CheckBox BankingQuotationCheckBox;
		private CheckBox BankingWaitlistCheckBox;
		private CheckBox BlockPosCheckBox;
		private CheckBox BOSinCMSCheckBox;
		private CheckBox CancelDepositCheckBox;
		private CheckBox CancelInvoiceCheckBox;
		private CheckBox CancelProFormaCheckBox;
		private CheckBox CancelQuotationCheckBox;
		private CheckBox CancelWaitlistCheckBox;
		private CheckBox checkBoxActivateForeignCurrency;
		private CheckBox checkBoxAllocatePayToWaiter;
		private CheckBox checkBoxAutomateConfAccom;
		private CheckBox checkBoxAutomateConfVenue;
		private CheckBox checkBoxBussSource;
		private CheckBox checkBoxCarReg1;
		private CheckBox checkBoxCMSStartMonday;
		private CheckBox checkBoxConfDepositAccomConfOnly;
		private CheckBox checkBoxContactText1;
		private CheckBox checkBoxContactText2;
		private CheckBox checkBoxDepositAccomOnly;
		private CheckBox checkBoxEmail;
		private CheckBox checkBoxEnforceOnCheckIn;
		private CheckBox checkBoxExcludePayments;
		private CheckBox checkBoxFax;
		private CheckBox checkBoxFixComms;
		private CheckBox checkBoxFname;
		private CheckBox checkBoxForceCashUp;
		private CheckBox checkBoxForceTaxSelection;
		private CheckBox checkBoxGenAccommFromRates;
		private CheckBox checkBoxGenerateAllDays;
		private CheckBox checkBoxLname;
		private CheckBox checkBoxMobile;
		private CheckBox checkBoxNationality;
		private CheckBox checkBoxNoShowCancel;
		private CheckBox CheckBoxPermitInHouseCheckedOutOnly;
		private CheckBox checkBoxProvinceState;
		private CheckBox checkBoxReason;
		private CheckBox checkBoxReservationText1;
		private CheckBox checkBoxReservationText2;
		private CheckBox checkBoxReservationText3;
		private CheckBox checkBoxReservationText4;
		private CheckBox checkBoxShowCustomHeader;
		private CheckBox checkBoxShowRatePDF;
		private CheckBox checkBoxShowSubtotals;
		private CheckBox CheckBoxShowSummary;
		private CheckBox checkBoxSingleGroupContact;
		private CheckBox checkBoxSmallForms;
		private CheckBox checkBoxTelNo;
		private CheckBox checkBoxVouchNum;
		private CheckBox CheckOutWithoutInvoiceCheckBox;
		private CheckBox CheckOutWithoutPaymentCheckBox;
		private CheckBox chkAccLessComm;
		private CheckBox CommsAccomCheckBox;
		private CheckBox ConvertCustDocPDF;
		private CheckBox CRSCheckBox;
		private CheckBox DepositConfirmCheckBox;
		private CheckBox ExcludeSuppliersGRVsCheckBox;
		private CheckBox ForceDepositCheckBox;
		private CheckBox ForceRateAskCheckBox;
		private CheckBox ManageByInvoiceControlCheckBox;
		private CheckBox PackageDepositCheckBox;
		private CheckBox PackageInvoiceCheckBox;
		private CheckBox PackageProFormaCheckBox;
		private CheckBox PackageQuoteCheckBox;
		private CheckBox PackageWaitlistCheckBox;
		private CheckBox PermitActiveOutDayEndCheckBox;
		private CheckBox POSRemoteResPostCasualSalesCbx;
		private CheckBox PrintNotePadCheckBox;
		private CheckBox PromptCashupCheckBox;
		private CheckBox ProtectCheckBox;
		private CheckBox ProtectInvoicesCheckBox;
		private CheckBox ResetColorCheckBox;
		private CheckBox SMSCheckBox;
		private CheckBox TransEditAnyCheckBox;
		private CheckBox TransReverseAnyCheckBox;
		private CheckBox UseLiveSystemCheckBox;
		private RadioButton ConfDepositArrivalRadioButton;
		private RadioButton ConfDepositCreateRadioButton;
		private RadioButton DepositArrivalRadioButton;
		private RadioButton DepositCreateRadioButton;
		private RadioButton posGratuityRadio;
		private RadioButton radioButtonAutomateTransactionsAlways;
		private RadioButton radioButtonAutomateTransactionsAtDayEnd;
		private RadioButton radioButtonAutomateTransactionsNever;
		private RadioButton radioButtonCMSDayView;
		private RadioButton radioButtonCMSMonthView;
		private RadioButton radioButtonCMSWeekView;
		private RadioButton radioButtonNewAcc;
		private RadioButton radioButtonSingleGuestAcc;
		private RadioButton radioButtonTotals;
		private RadioButton rdoFirstTransCap;
		private RadioButton resGratuityRadio;
		private DateTimePicker ArrivalDateTimePicker;
		private DateTimePicker BreakfastEndDateTimePicker;
		private DateTimePicker CMSArriveDateTimePicker;
		private DateTimePicker CMSDepartDateTimePicker;
		private DateTimePicker DepartureDateTimePicker;
		private DateTimePicker DinnerEndDateTimePicker;
		private DateTimePicker DinnerStartDateTimePicker;
		private DateTimePicker ESDStartDatePicker;
		private DateTimePicker LunchEndDateTimePicker;
		private Button BrowseDirButton;
		private Button buttonAccValues;
		private Button buttonChange;
		private Button buttonCheckBDCReviews;
		private Button buttonCheckESDStatus;
		private Button buttonEditDayEnd;
		private Button buttonSyncDatabases;
		private Button buttonWebServerChange;
		private Button EnableButton;
		private Button ProtectedPosBtn;
		private PictureBox BrochurePictureBox;
		private PictureBox LogoPictureBox;
		private PictureBox MapPictureBox;
		private PictureBox WatermarkPictureBox;
		private DataGrid DataGridReplication;
		private DataGridView DataGridViewReportServers;
		private AutoCancelReservationsSetup autoCancelReservationsSetup;
		private SulBankInfo SulBankInfo;
		private SulAddress SulPhyAddress;
		private SulAddress SulPosAddress;
		private SulOkCancel SulOkCancel;
		private ContextMenu PictureContextMenu;
		private MenuItem AddMenuItem;
		private MenuItem RemoveMenuItem;
		private FolderBrowserDialog FolderBrowserDialog;
		private OpenFileDialog OpenFileDialog;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.VenueTabControl = new TabControl { Name = "VenueTabControl" };
			this.TabDeposits = new TabPage { Name = "TabDeposits" };
			this.TabEnforcedFields = new TabPage { Name = "TabEnforcedFields" };
			this.TabFiscal = new TabPage { Name = "TabFiscal" };
			this.TabGeneral = new TabPage { Name = "TabGeneral" };
			this.tabGuestRegistrationSetup = new TabPage { Name = "tabGuestRegistrationSetup" };
			this.TabInvoices = new TabPage { Name = "TabInvoices" };
			this.TabMessages = new TabPage { Name = "TabMessages" };
			this.tabPageRemote = new TabPage { Name = "tabPageRemote" };
			this.TabPosSettings = new TabPage { Name = "TabPosSettings" };
			this.TabSettings = new TabPage { Name = "TabSettings" };
			this.TabSettings2 = new TabPage { Name = "TabSettings2" };
			this.TabSystem = new TabPage { Name = "TabSystem" };
			this.ActivateGroupBox = new GroupBox { Name = "ActivateGroupBox" };
			this.AnniversaryMessagegroupBox = new GroupBox { Name = "AnniversaryMessagegroupBox" };
			this.BirthdayMessagegroupBox = new GroupBox { Name = "BirthdayMessagegroupBox" };
			this.ConfDepositsGroupBox = new GroupBox { Name = "ConfDepositsGroupBox" };
			this.DepositsGroupBox = new GroupBox { Name = "DepositsGroupBox" };
			this.eGuestSurvgroupBox = new GroupBox { Name = "eGuestSurvgroupBox" };
			this.groupBox3 = new GroupBox { Name = "groupBox3" };
			this.groupBox4 = new GroupBox { Name = "groupBox4" };
			this.groupBox5 = new GroupBox { Name = "groupBox5" };
			this.groupBoxAccounting = new GroupBox { Name = "groupBoxAccounting" };
			this.groupBoxAccountingProtectedValues = new GroupBox { Name = "groupBoxAccountingProtectedValues" };
			this.groupBoxAutoCancel = new GroupBox { Name = "groupBoxAutoCancel" };
			this.groupBoxAutomateTransactions = new GroupBox { Name = "groupBoxAutomateTransactions" };
			this.groupBoxBrochure = new GroupBox { Name = "groupBoxBrochure" };
			this.groupBoxCancellation = new GroupBox { Name = "groupBoxCancellation" };
			this.groupBoxCMSCalenderView = new GroupBox { Name = "groupBoxCMSCalenderView" };
			this.groupBoxContact = new GroupBox { Name = "groupBoxContact" };
			this.groupBoxCRSSettings = new GroupBox { Name = "groupBoxCRSSettings" };
			this.groupBoxCurrency = new GroupBox { Name = "groupBoxCurrency" };
			this.groupBoxDayEnd = new GroupBox { Name = "groupBoxDayEnd" };
			this.groupBoxDefaults = new GroupBox { Name = "groupBoxDefaults" };
			this.groupBoxDeposit = new GroupBox { Name = "groupBoxDeposit" };
			this.groupBoxDepositSettings = new GroupBox { Name = "groupBoxDepositSettings" };
			this.groupBoxDetails = new GroupBox { Name = "groupBoxDetails" };
			this.groupBoxEnforcedGuest = new GroupBox { Name = "groupBoxEnforcedGuest" };
			this.groupBoxEnforcedReservation = new GroupBox { Name = "groupBoxEnforcedReservation" };
			this.groupBoxeRes = new GroupBox { Name = "groupBoxeRes" };
			this.groupBoxESD = new GroupBox { Name = "groupBoxESD" };
			this.groupBoxIn1 = new GroupBox { Name = "groupBoxIn1" };
			this.groupBoxInvoice = new GroupBox { Name = "groupBoxInvoice" };
			this.groupBoxLogo = new GroupBox { Name = "groupBoxLogo" };
			this.groupBoxMap = new GroupBox { Name = "groupBoxMap" };
			this.groupBoxPayments = new GroupBox { Name = "groupBoxPayments" };
			this.groupBoxPDFSettings = new GroupBox { Name = "groupBoxPDFSettings" };
			this.groupBoxPOS = new GroupBox { Name = "groupBoxPOS" };
			this.groupBoxProForma = new GroupBox { Name = "groupBoxProForma" };
			this.groupBoxProtected = new GroupBox { Name = "groupBoxProtected" };
			this.groupBoxQuotation = new GroupBox { Name = "groupBoxQuotation" };
			this.groupBoxRemoteRes = new GroupBox { Name = "groupBoxRemoteRes" };
			this.groupBoxReportServers = new GroupBox { Name = "groupBoxReportServers" };
			this.groupBoxReservationOptions = new GroupBox { Name = "groupBoxReservationOptions" };
			this.groupBoxSync = new GroupBox { Name = "groupBoxSync" };
			this.groupBoxTimes = new GroupBox { Name = "groupBoxTimes" };
			this.groupBoxWaitlist = new GroupBox { Name = "groupBoxWaitlist" };
			this.groupBoxWatermark = new GroupBox { Name = "groupBoxWatermark" };
			this.manageGratuityBox = new GroupBox { Name = "manageGratuityBox" };
			this.ProtectedPosGroupBox = new GroupBox { Name = "ProtectedPosGroupBox" };
			this.SurveygroupBox = new GroupBox { Name = "SurveygroupBox" };
			this.TaxGroupBox = new GroupBox { Name = "TaxGroupBox" };
			this.AllocDaysLabel = new Label { Name = "AllocDaysLabel", Text = "Allocation days :" };
			this.InterfaceLabel = new Label { Name = "InterfaceLabel", Text = "Interfaces by :" };
			this.label20 = new Label { Name = "label20", Text = "Server no :" };
			this.label35 = new Label { Name = "label35", Text = "SMS cell no :" };
			this.label37 = new Label { Name = "label37", Text = "Conference policy :" };
			this.label6 = new Label { Name = "label6", Text = "Cancellation policy :" };
			this.labelReplicationType = new Label { Name = "labelReplicationType" };
			this.labelVenueType = new Label { Name = "labelVenueType", Text = "Venue type :" };
			this.LOLabel = new Label { Name = "LOLabel" };
			this.ResponsibleLabel = new Label { Name = "ResponsibleLabel", Text = "Responsible :" };
			this.TentativeLabel = new Label { Name = "TentativeLabel", Text = "Tentative :" };
			this.UserCatLabel = new Label { Name = "UserCatLabel", Text = "Reservation field 1 :" };
			this.UserText1Label = new Label { Name = "UserText1Label", Text = "Reservation field 2 :" };
			this.UserText2Label = new Label { Name = "UserText2Label", Text = "Reservation field 3 :" };
			this.UserText3Label = new Label { Name = "UserText3Label", Text = "Reservation field 4 :" };
			this.AccountNoTextBox = new TextBox { Name = "AccountNoTextBox" };
			this.AcctgCompanyNametextBox = new TextBox { Name = "AcctgCompanyNametextBox" };
			this.AllocDaysTextBox = new TextBox { Name = "AllocDaysTextBox" };
			this.AnniversaryEmailSubjectBox = new TextBox { Name = "AnniversaryEmailSubjectBox" };
			this.AnniversaryMessageBox = new TextBox { Name = "AnniversaryMessageBox" };
			this.BirthdayEmailSubjectBox = new TextBox { Name = "BirthdayEmailSubjectBox" };
			this.BirthdayMessageBox = new TextBox { Name = "BirthdayMessageBox" };
			this.CelTextBox = new TextBox { Name = "CelTextBox" };
			this.Child1TextBox = new TextBox { Name = "Child1TextBox" };
			this.Child2TextBox = new TextBox { Name = "Child2TextBox" };
			this.Child3TextBox = new TextBox { Name = "Child3TextBox" };
			this.CompNameTxt = new TextBox { Name = "CompNameTxt" };
			this.ConfDaysTextBox = new TextBox { Name = "ConfDaysTextBox" };
			this.ConfPercTextBox = new TextBox { Name = "ConfPercTextBox" };
			this.ContactDatabaseNameTextBox = new TextBox { Name = "ContactDatabaseNameTextBox" };
			this.ContactText1TextBox = new TextBox { Name = "ContactText1TextBox" };
			this.ContactText2TextBox = new TextBox { Name = "ContactText2TextBox" };
			this.CurrencyTextBox = new TextBox { Name = "CurrencyTextBox" };
			this.DaysTextBox = new TextBox { Name = "DaysTextBox" };
			this.DepositTextBox = new TextBox { Name = "DepositTextBox" };
			this.eGuestEstIDtextBox = new TextBox { Name = "eGuestEstIDtextBox" };
			this.eGuestPasswordtextBox = new TextBox { Name = "eGuestPasswordtextBox" };
			this.eGuestUserIDtextBox = new TextBox { Name = "eGuestUserIDtextBox" };
			this.EmailTextBox = new TextBox { Name = "EmailTextBox" };
			this.EverlyticAPIKeyTextBox = new TextBox { Name = "EverlyticAPIKeyTextBox" };
			this.EverlyticUserNameTextBox = new TextBox { Name = "EverlyticUserNameTextBox" };
			this.ExportTextBox = new TextBox { Name = "ExportTextBox" };
			this.GOSMsgCellNo = new TextBox { Name = "GOSMsgCellNo" };
			this.InvoiceTextBox = new TextBox { Name = "InvoiceTextBox" };
			this.LatTextBox = new TextBox { Name = "LatTextBox" };
			this.LongTextBox = new TextBox { Name = "LongTextBox" };
			this.MerchantTxt = new TextBox { Name = "MerchantTxt" };
			this.NameTxt = new TextBox { Name = "NameTxt" };
			this.NightsBridgeBBIDTxb = new TextBox { Name = "NightsBridgeBBIDTxb" };
			this.PastelCompanyIDTextBox = new TextBox { Name = "PastelCompanyIDTextBox" };
			this.PayGatePasswordTextBox = new TextBox { Name = "PayGatePasswordTextBox" };
			this.PayGateTokenTextBox = new TextBox { Name = "PayGateTokenTextBox" };
			this.PayNowIDTextBox = new TextBox { Name = "PayNowIDTextBox" };
			this.PercTextBox = new TextBox { Name = "PercTextBox" };
			this.POSRemoteResIPAddrTextBox = new TextBox { Name = "POSRemoteResIPAddrTextBox" };
			this.POSRemoteResIPPortTextBox = new TextBox { Name = "POSRemoteResIPPortTextBox" };
			this.ProFormaTextBox = new TextBox { Name = "ProFormaTextBox" };
			this.QuotationTextBox = new TextBox { Name = "QuotationTextBox" };
			this.RegNoTxt = new TextBox { Name = "RegNoTxt" };
			this.ResponsibleTextBox = new TextBox { Name = "ResponsibleTextBox" };
			this.RevinatePasswordTextBox = new TextBox { Name = "RevinatePasswordTextBox" };
			this.RevinateUsernameTextBox = new TextBox { Name = "RevinateUsernameTextBox" };
			this.ServerNoTextBox = new TextBox { Name = "ServerNoTextBox" };
			this.SurveyEmailTextBox = new TextBox { Name = "SurveyEmailTextBox" };
			this.TaxRegNoTxt = new TextBox { Name = "TaxRegNoTxt" };
			this.TentativeTextBox = new TextBox { Name = "TentativeTextBox" };
			this.textBoxCRSWebServer = new TextBox { Name = "textBoxCRSWebServer" };
			this.textBoxeResHotelCode = new TextBox { Name = "textBoxeResHotelCode" };
			this.textBoxESDIP = new TextBox { Name = "textBoxESDIP" };
			this.textBoxESDPort = new TextBox { Name = "textBoxESDPort" };
			this.textBoxESDPosSerialNumber = new TextBox { Name = "textBoxESDPosSerialNumber" };
			this.textBoxESDPosVendor = new TextBox { Name = "textBoxESDPosVendor" };
			this.textBoxIn1HotelCode = new TextBox { Name = "textBoxIn1HotelCode" };
			this.textBoxIn1Password = new TextBox { Name = "textBoxIn1Password" };
			this.textBoxIn1Username = new TextBox { Name = "textBoxIn1Username" };
			this.textBoxIPAddress = new TextBox { Name = "textBoxIPAddress" };
			this.textBoxLevyHeading = new TextBox { Name = "textBoxLevyHeading" };
			this.textBoxPassword = new TextBox { Name = "textBoxPassword" };
			this.textBoxPort = new TextBox { Name = "textBoxPort" };
			this.textBoxSagePassword = new TextBox { Name = "textBoxSagePassword" };
			this.textBoxSageUserName = new TextBox { Name = "textBoxSageUserName" };
			this.textBoxUserName = new TextBox { Name = "textBoxUserName" };
			this.textBoxZapperIP = new TextBox { Name = "textBoxZapperIP" };
			this.textBoxZapperMerchantID = new TextBox { Name = "textBoxZapperMerchantID" };
			this.textBoxZapperPort = new TextBox { Name = "textBoxZapperPort" };
			this.textBoxZapperPosKey = new TextBox { Name = "textBoxZapperPosKey" };
			this.textBoxZapperPosToken = new TextBox { Name = "textBoxZapperPosToken" };
			this.textBoxZapperSiteID = new TextBox { Name = "textBoxZapperSiteID" };
			this.UserCatTextBox = new TextBox { Name = "UserCatTextBox" };
			this.UserText1TextBox = new TextBox { Name = "UserText1TextBox" };
			this.UserText2TextBox = new TextBox { Name = "UserText2TextBox" };
			this.UserText3TextBox = new TextBox { Name = "UserText3TextBox" };
			this.WaitlistTextBox = new TextBox { Name = "WaitlistTextBox" };
			this.WebsiteTextBox = new TextBox { Name = "WebsiteTextBox" };
			this.WorkFaxTextBox = new TextBox { Name = "WorkFaxTextBox" };
			this.WorkTelTextBox = new TextBox { Name = "WorkTelTextBox" };
			this.CancellationPolicyRichTextBox = new RichTextBox { Name = "CancellationPolicyRichTextBox" };
			this.DepositRichTextBox = new RichTextBox { Name = "DepositRichTextBox" };
			this.GOARichTextBox = new RichTextBox { Name = "GOARichTextBox" };
			this.IndemnityRichTextBox = new RichTextBox { Name = "IndemnityRichTextBox" };
			this.InvoiceRichTextBox = new RichTextBox { Name = "InvoiceRichTextBox" };
			this.ProFormaRichTextBox = new RichTextBox { Name = "ProFormaRichTextBox" };
			this.QuotationRichTextBox = new RichTextBox { Name = "QuotationRichTextBox" };
			this.richTextBoxCancelConfPolicy = new RichTextBox { Name = "richTextBoxCancelConfPolicy" };
			this.WaitlistRichTextBox = new RichTextBox { Name = "WaitlistRichTextBox" };
			this.AccountingSystemComboBox = new ComboBox { Name = "AccountingSystemComboBox" };
			this.AltCurrencyCodesCombo = new ComboBox { Name = "AltCurrencyCodesCombo" };
			this.ComboBox_Country = new ComboBox { Name = "ComboBox_Country" };
			this.comboBoxBadDebtTaxCode = new ComboBox { Name = "comboBoxBadDebtTaxCode" };
			this.comboBoxBDCReviewuser = new ComboBox { Name = "comboBoxBDCReviewuser" };
			this.comboBoxDepositFormat = new ComboBox { Name = "comboBoxDepositFormat" };
			this.comboBoxGDCCharacter = new ComboBox { Name = "comboBoxGDCCharacter" };
			this.comboBoxInvoiceFormat = new ComboBox { Name = "comboBoxInvoiceFormat" };
			this.comboBoxLongStayTaxCode = new ComboBox { Name = "comboBoxLongStayTaxCode" };
			this.comboBoxPrimaryTaxCode = new ComboBox { Name = "comboBoxPrimaryTaxCode" };
			this.comboBoxProformaFormat = new ComboBox { Name = "comboBoxProformaFormat" };
			this.comboBoxQuotationFormat = new ComboBox { Name = "comboBoxQuotationFormat" };
			this.comboBoxSTDAccomTaxCode = new ComboBox { Name = "comboBoxSTDAccomTaxCode" };
			this.comboBoxVenueType = new ComboBox { Name = "comboBoxVenueType" };
			this.comboBoxWaitlistFormat = new ComboBox { Name = "comboBoxWaitlistFormat" };
			this.comboBoxZapperCurrencY = new ComboBox { Name = "comboBoxZapperCurrencY" };
			this.comboBoxZeroRatedTaxCode = new ComboBox { Name = "comboBoxZeroRatedTaxCode" };
			this.CRSTimerSpeedComboBox = new ComboBox { Name = "CRSTimerSpeedComboBox" };
			this.FiscalComboBox = new ComboBox { Name = "FiscalComboBox" };
			this.ForceDayEndDaysCombo = new ComboBox { Name = "ForceDayEndDaysCombo" };
			this.InterfaceComboBox = new ComboBox { Name = "InterfaceComboBox" };
			this.LocalCurrencyCodesCombo = new ComboBox { Name = "LocalCurrencyCodesCombo" };
			this.PastelCategoryComboBox = new ComboBox { Name = "PastelCategoryComboBox" };
			this.TitleComboBox = new ComboBox { Name = "TitleComboBox" };
			this.WordDepositTemplateComboBox = new ComboBox { Name = "WordDepositTemplateComboBox" };
			this.WordInvoiceTemplateComboBox = new ComboBox { Name = "WordInvoiceTemplateComboBox" };
			this.WordProformaTemplateComboBox = new ComboBox { Name = "WordProformaTemplateComboBox" };
			this.WordQuotationTemplateComboBox = new ComboBox { Name = "WordQuotationTemplateComboBox" };
			this.WordWaitlistTemplateComboBox = new ComboBox { Name = "WordWaitlistTemplateComboBox" };
			this.YearEndComboBox = new ComboBox { Name = "YearEndComboBox" };
			this.ActiveOutInPOSCheckBox = new CheckBox { Name = "ActiveOutInPOSCheckBox" };
			this.AllowCancelPayCheckBox = new CheckBox { Name = "AllowCancelPayCheckBox" };
			this.AllowInviceCancelcheckBox = new CheckBox { Name = "AllowInviceCancelcheckBox" };
			this.AutoMoveTempStorage = new CheckBox { Name = "AutoMoveTempStorage" };
			this.BankingDepositCheckBox = new CheckBox { Name = "BankingDepositCheckBox" };
			this.BankingInvoiceCheckBox = new CheckBox { Name = "BankingInvoiceCheckBox" };
			this.BankingProFormaCheckBox = new CheckBox { Name = "BankingProFormaCheckBox" };
			this.BankingQuotationCheckBox = new CheckBox { Name = "BankingQuotationCheckBox" };
			this.BankingWaitlistCheckBox = new CheckBox { Name = "BankingWaitlistCheckBox" };
			this.BlockPosCheckBox = new CheckBox { Name = "BlockPosCheckBox" };
			this.BOSinCMSCheckBox = new CheckBox { Name = "BOSinCMSCheckBox" };
			this.CancelDepositCheckBox = new CheckBox { Name = "CancelDepositCheckBox" };
			this.CancelInvoiceCheckBox = new CheckBox { Name = "CancelInvoiceCheckBox" };
			this.CancelProFormaCheckBox = new CheckBox { Name = "CancelProFormaCheckBox" };
			this.CancelQuotationCheckBox = new CheckBox { Name = "CancelQuotationCheckBox" };
			this.CancelWaitlistCheckBox = new CheckBox { Name = "CancelWaitlistCheckBox" };
			this.checkBoxActivateForeignCurrency = new CheckBox { Name = "checkBoxActivateForeignCurrency" };
			this.checkBoxAllocatePayToWaiter = new CheckBox { Name = "checkBoxAllocatePayToWaiter" };
			this.checkBoxAutomateConfAccom = new CheckBox { Name = "checkBoxAutomateConfAccom" };
			this.checkBoxAutomateConfVenue = new CheckBox { Name = "checkBoxAutomateConfVenue" };
			this.checkBoxBussSource = new CheckBox { Name = "checkBoxBussSource" };
			this.checkBoxCarReg1 = new CheckBox { Name = "checkBoxCarReg1" };
			this.checkBoxCMSStartMonday = new CheckBox { Name = "checkBoxCMSStartMonday" };
			this.checkBoxConfDepositAccomConfOnly = new CheckBox { Name = "checkBoxConfDepositAccomConfOnly" };
			this.checkBoxContactText1 = new CheckBox { Name = "checkBoxContactText1" };
			this.checkBoxContactText2 = new CheckBox { Name = "checkBoxContactText2" };
			this.checkBoxDepositAccomOnly = new CheckBox { Name = "checkBoxDepositAccomOnly" };
			this.checkBoxEmail = new CheckBox { Name = "checkBoxEmail" };
			this.checkBoxEnforceOnCheckIn = new CheckBox { Name = "checkBoxEnforceOnCheckIn" };
			this.checkBoxExcludePayments = new CheckBox { Name = "checkBoxExcludePayments" };
			this.checkBoxFax = new CheckBox { Name = "checkBoxFax" };
			this.checkBoxFixComms = new CheckBox { Name = "checkBoxFixComms" };
			this.checkBoxFname = new CheckBox { Name = "checkBoxFname" };
			this.checkBoxForceCashUp = new CheckBox { Name = "checkBoxForceCashUp" };
			this.checkBoxForceTaxSelection = new CheckBox { Name = "checkBoxForceTaxSelection" };
			this.checkBoxGenAccommFromRates = new CheckBox { Name = "checkBoxGenAccommFromRates" };
			this.checkBoxGenerateAllDays = new CheckBox { Name = "checkBoxGenerateAllDays" };
			this.checkBoxLname = new CheckBox { Name = "checkBoxLname" };
			this.checkBoxMobile = new CheckBox { Name = "checkBoxMobile" };
			this.checkBoxNationality = new CheckBox { Name = "checkBoxNationality" };
			this.checkBoxNoShowCancel = new CheckBox { Name = "checkBoxNoShowCancel" };
			this.CheckBoxPermitInHouseCheckedOutOnly = new CheckBox { Name = "CheckBoxPermitInHouseCheckedOutOnly" };
			this.checkBoxProvinceState = new CheckBox { Name = "checkBoxProvinceState" };
			this.checkBoxReason = new CheckBox { Name = "checkBoxReason" };
			this.checkBoxReservationText1 = new CheckBox { Name = "checkBoxReservationText1" };
			this.checkBoxReservationText2 = new CheckBox { Name = "checkBoxReservationText2" };
			this.checkBoxReservationText3 = new CheckBox { Name = "checkBoxReservationText3" };
			this.checkBoxReservationText4 = new CheckBox { Name = "checkBoxReservationText4" };
			this.checkBoxShowCustomHeader = new CheckBox { Name = "checkBoxShowCustomHeader" };
			this.checkBoxShowRatePDF = new CheckBox { Name = "checkBoxShowRatePDF" };
			this.checkBoxShowSubtotals = new CheckBox { Name = "checkBoxShowSubtotals" };
			this.CheckBoxShowSummary = new CheckBox { Name = "CheckBoxShowSummary" };
			this.checkBoxSingleGroupContact = new CheckBox { Name = "checkBoxSingleGroupContact" };
			this.checkBoxSmallForms = new CheckBox { Name = "checkBoxSmallForms" };
			this.checkBoxTelNo = new CheckBox { Name = "checkBoxTelNo" };
			this.checkBoxVouchNum = new CheckBox { Name = "checkBoxVouchNum" };
			this.CheckOutWithoutInvoiceCheckBox = new CheckBox { Name = "CheckOutWithoutInvoiceCheckBox" };
			this.CheckOutWithoutPaymentCheckBox = new CheckBox { Name = "CheckOutWithoutPaymentCheckBox" };
			this.chkAccLessComm = new CheckBox { Name = "chkAccLessComm" };
			this.CommsAccomCheckBox = new CheckBox { Name = "CommsAccomCheckBox" };
			this.ConvertCustDocPDF = new CheckBox { Name = "ConvertCustDocPDF" };
			this.CRSCheckBox = new CheckBox { Name = "CRSCheckBox" };
			this.DepositConfirmCheckBox = new CheckBox { Name = "DepositConfirmCheckBox" };
			this.ExcludeSuppliersGRVsCheckBox = new CheckBox { Name = "ExcludeSuppliersGRVsCheckBox" };
			this.ForceDepositCheckBox = new CheckBox { Name = "ForceDepositCheckBox" };
			this.ForceRateAskCheckBox = new CheckBox { Name = "ForceRateAskCheckBox" };
			this.ManageByInvoiceControlCheckBox = new CheckBox { Name = "ManageByInvoiceControlCheckBox" };
			this.PackageDepositCheckBox = new CheckBox { Name = "PackageDepositCheckBox" };
			this.PackageInvoiceCheckBox = new CheckBox { Name = "PackageInvoiceCheckBox" };
			this.PackageProFormaCheckBox = new CheckBox { Name = "PackageProFormaCheckBox" };
			this.PackageQuoteCheckBox = new CheckBox { Name = "PackageQuoteCheckBox" };
			this.PackageWaitlistCheckBox = new CheckBox { Name = "PackageWaitlistCheckBox" };
			this.PermitActiveOutDayEndCheckBox = new CheckBox { Name = "PermitActiveOutDayEndCheckBox" };
			this.POSRemoteResPostCasualSalesCbx = new CheckBox { Name = "POSRemoteResPostCasualSalesCbx" };
			this.PrintNotePadCheckBox = new CheckBox { Name = "PrintNotePadCheckBox" };
			this.PromptCashupCheckBox = new CheckBox { Name = "PromptCashupCheckBox" };
			this.ProtectCheckBox = new CheckBox { Name = "ProtectCheckBox" };
			this.ProtectInvoicesCheckBox = new CheckBox { Name = "ProtectInvoicesCheckBox" };
			this.ResetColorCheckBox = new CheckBox { Name = "ResetColorCheckBox" };
			this.SMSCheckBox = new CheckBox { Name = "SMSCheckBox" };
			this.TransEditAnyCheckBox = new CheckBox { Name = "TransEditAnyCheckBox" };
			this.TransReverseAnyCheckBox = new CheckBox { Name = "TransReverseAnyCheckBox" };
			this.UseLiveSystemCheckBox = new CheckBox { Name = "UseLiveSystemCheckBox" };
			this.ConfDepositArrivalRadioButton = new RadioButton { Name = "ConfDepositArrivalRadioButton" };
			this.ConfDepositCreateRadioButton = new RadioButton { Name = "ConfDepositCreateRadioButton" };
			this.DepositArrivalRadioButton = new RadioButton { Name = "DepositArrivalRadioButton" };
			this.DepositCreateRadioButton = new RadioButton { Name = "DepositCreateRadioButton" };
			this.posGratuityRadio = new RadioButton { Name = "posGratuityRadio" };
			this.radioButtonAutomateTransactionsAlways = new RadioButton { Name = "radioButtonAutomateTransactionsAlways" };
			this.radioButtonAutomateTransactionsAtDayEnd = new RadioButton { Name = "radioButtonAutomateTransactionsAtDayEnd" };
			this.radioButtonAutomateTransactionsNever = new RadioButton { Name = "radioButtonAutomateTransactionsNever" };
			this.radioButtonCMSDayView = new RadioButton { Name = "radioButtonCMSDayView" };
			this.radioButtonCMSMonthView = new RadioButton { Name = "radioButtonCMSMonthView" };
			this.radioButtonCMSWeekView = new RadioButton { Name = "radioButtonCMSWeekView" };
			this.radioButtonNewAcc = new RadioButton { Name = "radioButtonNewAcc" };
			this.radioButtonSingleGuestAcc = new RadioButton { Name = "radioButtonSingleGuestAcc" };
			this.radioButtonTotals = new RadioButton { Name = "radioButtonTotals" };
			this.rdoFirstTransCap = new RadioButton { Name = "rdoFirstTransCap" };
			this.resGratuityRadio = new RadioButton { Name = "resGratuityRadio" };
			this.ArrivalDateTimePicker = new DateTimePicker { Name = "ArrivalDateTimePicker" };
			this.BreakfastEndDateTimePicker = new DateTimePicker { Name = "BreakfastEndDateTimePicker" };
			this.CMSArriveDateTimePicker = new DateTimePicker { Name = "CMSArriveDateTimePicker" };
			this.CMSDepartDateTimePicker = new DateTimePicker { Name = "CMSDepartDateTimePicker" };
			this.DepartureDateTimePicker = new DateTimePicker { Name = "DepartureDateTimePicker" };
			this.DinnerEndDateTimePicker = new DateTimePicker { Name = "DinnerEndDateTimePicker" };
			this.DinnerStartDateTimePicker = new DateTimePicker { Name = "DinnerStartDateTimePicker" };
			this.ESDStartDatePicker = new DateTimePicker { Name = "ESDStartDatePicker" };
			this.LunchEndDateTimePicker = new DateTimePicker { Name = "LunchEndDateTimePicker" };
			this.BrowseDirButton = new Button { Name = "BrowseDirButton" };
			this.buttonAccValues = new Button { Name = "buttonAccValues" };
			this.buttonChange = new Button { Name = "buttonChange" };
			this.buttonCheckBDCReviews = new Button { Name = "buttonCheckBDCReviews" };
			this.buttonCheckESDStatus = new Button { Name = "buttonCheckESDStatus" };
			this.buttonEditDayEnd = new Button { Name = "buttonEditDayEnd" };
			this.buttonSyncDatabases = new Button { Name = "buttonSyncDatabases" };
			this.buttonWebServerChange = new Button { Name = "buttonWebServerChange" };
			this.EnableButton = new Button { Name = "EnableButton" };
			this.ProtectedPosBtn = new Button { Name = "ProtectedPosBtn" };
			this.BrochurePictureBox = new PictureBox { Name = "BrochurePictureBox" };
			this.LogoPictureBox = new PictureBox { Name = "LogoPictureBox" };
			this.MapPictureBox = new PictureBox { Name = "MapPictureBox" };
			this.WatermarkPictureBox = new PictureBox { Name = "WatermarkPictureBox" };
			this.DataGridReplication = new DataGrid { Name = "DataGridReplication" };
			this.DataGridViewReportServers = new DataGridView { Name = "DataGridViewReportServers" };
			this.autoCancelReservationsSetup = new AutoCancelReservationsSetup { Name = "autoCancelReservationsSetup" };
			this.SulBankInfo = new SulBankInfo { Name = "SulBankInfo" };
			this.SulPhyAddress = new SulAddress { Name = "SulPhyAddress" };
			this.SulPosAddress = new SulAddress { Name = "SulPosAddress" };
			this.SulOkCancel = new SulOkCancel { Name = "SulOkCancel" };
			this.PictureContextMenu = new ContextMenu();
			this.AddMenuItem = new MenuItem();
			this.RemoveMenuItem = new MenuItem();
			this.FolderBrowserDialog = new FolderBrowserDialog();
			this.OpenFileDialog = new OpenFileDialog();
			this.SuspendLayout();
			//
			// Venue: its details and images
			//
			this.comboBoxVenueType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBox_Country.DropDownStyle = ComboBoxStyle.DropDownList;
			this.TitleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.InterfaceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.BrowseDirButton.Text = "Browse...";
			tab(this.TabGeneral, "Venue",
				group(this.groupBoxDetails, "Details", 370,
					"Name :", this.NameTxt,
					"Company name :", this.CompNameTxt,
					"Registration no :", this.RegNoTxt,
					"Tax registration no :", this.TaxRegNoTxt,
					"Merchant no :", this.MerchantTxt,
					"Account no :", this.AccountNoTextBox,
					this.labelVenueType, this.comboBoxVenueType,
					"Venue code :", this.LOLabel),
				group(this.groupBoxContact, "Contact", 370,
					"Telephone :", this.WorkTelTextBox,
					"Fax :", this.WorkFaxTextBox,
					"After hours :", this.CelTextBox,
					"E-mail (manager) :", this.EmailTextBox,
					"Website :", this.WebsiteTextBox,
					"Longitude :", this.LongTextBox,
					"Latitude :", this.LatTextBox),
				group(this.groupBoxDefaults, "Defaults", 370,
					"Country :", this.ComboBox_Country,
					"Title :", this.TitleComboBox,
					this.InterfaceLabel, this.InterfaceComboBox,
					"Export folder :", this.ExportTextBox,
					null, this.BrowseDirButton),
				pictureGroup(this.groupBoxLogo, "Logo", this.LogoPictureBox),
				pictureGroup(this.groupBoxMap, "Map", this.MapPictureBox),
				pictureGroup(this.groupBoxBrochure, "Brochure", this.BrochurePictureBox),
				pictureGroup(this.groupBoxWatermark, "Watermark", this.WatermarkPictureBox),
				group(new GroupBox(), "Physical address", 370, null, this.SulPhyAddress),
				group(new GroupBox(), "Postal address", 370, null, this.SulPosAddress),
				group(new GroupBox(), "Bank details", 370, null, this.SulBankInfo));
			//
			// Reservations: times, user fields and options
			//
			timePicker(this.ArrivalDateTimePicker);
			timePicker(this.DepartureDateTimePicker);
			timePicker(this.CMSArriveDateTimePicker);
			timePicker(this.CMSDepartDateTimePicker);
			timePicker(this.BreakfastEndDateTimePicker);
			timePicker(this.LunchEndDateTimePicker);
			timePicker(this.DinnerStartDateTimePicker);
			timePicker(this.DinnerEndDateTimePicker);
			this.checkBoxSingleGroupContact.Text = "One contact for a group";
			this.checkBoxNoShowCancel.Text = "Save cancellations as no shows";
			this.checkBoxGenAccommFromRates.Text = "Accommodation from the rates";
			this.checkBoxCMSStartMonday.Text = "Calendar starts on Monday";
			this.ResetColorCheckBox.Text = "Reset the reservation colour";
			this.ForceRateAskCheckBox.Text = "Always ask the rate";
			this.BOSinCMSCheckBox.Text = "Bookings on the conference calendar";
			this.PrintNotePadCheckBox.Text = "Print the note pad";
			this.checkBoxSmallForms.Text = "Small remarks box";
			this.radioButtonCMSDayView.Text = "Day";
			this.radioButtonCMSWeekView.Text = "Week";
			this.radioButtonCMSMonthView.Text = "Month";
			tab(this.TabSettings, "Reservations",
				group(this.groupBoxTimes, "Times", 370,
					"Arrival :", this.ArrivalDateTimePicker,
					"Departure :", this.DepartureDateTimePicker,
					"Conference start :", this.CMSArriveDateTimePicker,
					"Conference end :", this.CMSDepartDateTimePicker,
					"Breakfast ends :", this.BreakfastEndDateTimePicker,
					"Lunch ends :", this.LunchEndDateTimePicker,
					"Dinner starts :", this.DinnerStartDateTimePicker,
					"Dinner ends :", this.DinnerEndDateTimePicker),
				group(this.groupBox4, "Captions", 370,
					"Child 1 :", this.Child1TextBox,
					"Child 2 :", this.Child2TextBox,
					"Child 3 :", this.Child3TextBox,
					this.UserCatLabel, this.UserCatTextBox,
					this.UserText1Label, this.UserText1TextBox,
					this.UserText2Label, this.UserText2TextBox,
					this.UserText3Label, this.UserText3TextBox,
					"Contact field 1 :", this.ContactText1TextBox,
					"Contact field 2 :", this.ContactText2TextBox,
					this.ResponsibleLabel, this.ResponsibleTextBox,
					this.TentativeLabel, this.TentativeTextBox),
				group(this.groupBoxReservationOptions, "Options", 370,
					this.AllocDaysLabel, this.AllocDaysTextBox,
					null, this.checkBoxSingleGroupContact,
					null, this.checkBoxNoShowCancel,
					null, this.checkBoxGenAccommFromRates,
					null, this.checkBoxCMSStartMonday,
					null, this.ResetColorCheckBox,
					null, this.ForceRateAskCheckBox,
					null, this.BOSinCMSCheckBox,
					null, this.PrintNotePadCheckBox,
					null, this.checkBoxSmallForms),
				group(this.groupBoxCMSCalenderView, "Conference calendar view", 370,
					null, this.radioButtonCMSDayView,
					null, this.radioButtonCMSWeekView,
					null, this.radioButtonCMSMonthView));
			//
			// Enforced fields: what a reservation must hold
			//
			this.checkBoxEnforceOnCheckIn.Text = "Only on check in";
			this.checkBoxFname.Text = "First name";
			this.checkBoxLname.Text = "Last name";
			this.checkBoxEmail.Text = "E-mail";
			this.checkBoxTelNo.Text = "Telephone";
			this.checkBoxMobile.Text = "Mobile";
			this.checkBoxFax.Text = "Fax";
			this.checkBoxNationality.Text = "Nationality";
			this.checkBoxProvinceState.Text = "Province / state";
			this.checkBoxBussSource.Text = "Business source";
			this.checkBoxReason.Text = "Reason";
			this.checkBoxCarReg1.Text = "Car registration";
			this.checkBoxVouchNum.Text = "Voucher number";
			tab(this.TabEnforcedFields, "Enforced Fields",
				group(this.groupBoxEnforcedGuest, "Guest", 370,
					null, this.checkBoxEnforceOnCheckIn,
					null, this.checkBoxFname,
					null, this.checkBoxLname,
					null, this.checkBoxEmail,
					null, this.checkBoxTelNo,
					null, this.checkBoxMobile,
					null, this.checkBoxFax,
					null, this.checkBoxNationality,
					null, this.checkBoxProvinceState,
					null, this.checkBoxContactText1,
					null, this.checkBoxContactText2),
				group(this.groupBoxEnforcedReservation, "Reservation", 370,
					null, this.checkBoxBussSource,
					null, this.checkBoxReason,
					null, this.checkBoxCarReg1,
					null, this.checkBoxVouchNum,
					null, this.checkBoxReservationText1,
					null, this.checkBoxReservationText2,
					null, this.checkBoxReservationText3,
					null, this.checkBoxReservationText4));
			//
			// Deposits
			//
			this.DepositArrivalRadioButton.Text = "Days before arrival";
			this.DepositCreateRadioButton.Text = "Days after booking";
			this.rdoFirstTransCap.Text = "Days after the first charge";
			this.checkBoxDepositAccomOnly.Text = "On accommodation only";
			this.ConfDepositArrivalRadioButton.Text = "Days before arrival";
			this.ConfDepositCreateRadioButton.Text = "Days after booking";
			this.checkBoxConfDepositAccomConfOnly.Text = "On accommodation and venues only";
			this.ForceDepositCheckBox.Text = "Force a deposit";
			this.DepositConfirmCheckBox.Text = "Confirm only when the deposit is paid";
			this.chkAccLessComm.Text = "Deposit less commission";
			this.CancellationPolicyRichTextBox.Height = 60;
			this.richTextBoxCancelConfPolicy.Height = 60;
			tab(this.TabDeposits, "Deposits",
				group(this.DepositsGroupBox, "Reservations", 370,
					"Percentage :", this.PercTextBox,
					"Days :", this.DaysTextBox,
					null, this.DepositArrivalRadioButton,
					null, this.DepositCreateRadioButton,
					null, this.rdoFirstTransCap,
					null, this.checkBoxDepositAccomOnly),
				group(this.ConfDepositsGroupBox, "Conferences", 370,
					"Percentage :", this.ConfPercTextBox,
					"Days :", this.ConfDaysTextBox,
					null, this.ConfDepositArrivalRadioButton,
					null, this.ConfDepositCreateRadioButton,
					null, this.checkBoxConfDepositAccomConfOnly),
				group(this.groupBoxDepositSettings, "Settings", 370,
					null, this.ForceDepositCheckBox,
					null, this.DepositConfirmCheckBox,
					null, this.chkAccLessComm),
				group(this.groupBoxCancellation, "Cancellation policies", 370,
					this.label6, this.CancellationPolicyRichTextBox,
					this.label37, this.richTextBoxCancelConfPolicy),
				group(this.groupBoxAutoCancel, "Provisional reservations", 370,
					null, this.autoCancelReservationsSetup));
			//
			// Accounting and day end
			//
			this.AccountingSystemComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.AccountingSystemComboBox.Items.AddRange(new object[] { "None", "Pastel", "Xero", "Sage One" });
			this.PastelCategoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.PastelCategoryComboBox.Items.AddRange(numbers(0, 20));
			this.YearEndComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.YearEndComboBox.Items.AddRange(new object[] { "31 January", "29 February", "31 March", "30 April", "31 May", "30 June", "31 July", "31 August", "30 September", "31 October", "30 November", "31 December" });
			this.ForceDayEndDaysCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ForceDayEndDaysCombo.Items.AddRange(numbers(0, 10));
			this.ForceDayEndDaysCombo.Enabled = false;
			foreach (ComboBox taxCode in new[] { this.comboBoxPrimaryTaxCode, this.comboBoxLongStayTaxCode, this.comboBoxZeroRatedTaxCode, this.comboBoxSTDAccomTaxCode, this.comboBoxBadDebtTaxCode })
			{
				taxCode.DropDownStyle = ComboBoxStyle.DropDownList;
				taxCode.Items.AddRange(numbers(0, 30));
			}
			this.UseLiveSystemCheckBox.Text = "Post to the live system";
			this.checkBoxExcludePayments.Text = "Exclude payments";
			this.ExcludeSuppliersGRVsCheckBox.Text = "Exclude suppliers' goods received";
			this.radioButtonNewAcc.Text = "A new account for each guest";
			this.radioButtonSingleGuestAcc.Text = "One guest account";
			this.radioButtonTotals.Text = "Totals only";
			this.buttonAccValues.Text = "Edit Protected Values";
			this.buttonEditDayEnd.Text = "Edit Protected Values";
			this.checkBoxForceCashUp.Text = "Cash ups before the day end";
			this.checkBoxForceCashUp.Enabled = false;
			this.PermitActiveOutDayEndCheckBox.Text = "Day end with active departures";
			this.PermitActiveOutDayEndCheckBox.Enabled = false;
			this.CheckBoxPermitInHouseCheckedOutOnly.Text = "Day end with in-house guests checked out only";
			this.CheckBoxPermitInHouseCheckedOutOnly.Enabled = false;
			this.PromptCashupCheckBox.Text = "Prompt for a cash up";
			this.radioButtonAutomateTransactionsAlways.Text = "Always";
			this.radioButtonAutomateTransactionsAtDayEnd.Text = "At the day end";
			this.radioButtonAutomateTransactionsNever.Text = "Never";
			this.checkBoxGenerateAllDays.Text = "Only the day of the day end";
			this.checkBoxAutomateConfAccom.Text = "Not conference accommodation";
			this.checkBoxAutomateConfVenue.Text = "Not conference venues";
			this.TransReverseAnyCheckBox.Text = "Reverse any transaction";
			this.TransEditAnyCheckBox.Text = "Edit any transaction";
			this.AllowInviceCancelcheckBox.Text = "Cancel invoices";
			this.AllowCancelPayCheckBox.Text = "Cancel reservations with payments";
			this.CheckOutWithoutInvoiceCheckBox.Text = "Check out without an invoice";
			this.CheckOutWithoutPaymentCheckBox.Text = "Check out with a balance";
			this.ManageByInvoiceControlCheckBox.Text = "Manage by invoice control";
			this.ProtectInvoicesCheckBox.Text = "Protect invoices";
			this.ProtectCheckBox.Text = "Protect reports";
			this.checkBoxForceTaxSelection.Text = "Force the tax selection";
			this.CommsAccomCheckBox.Text = "Commission on accommodation only";
			this.checkBoxFixComms.Text = "Fixed commission";
			this.comboBoxGDCCharacter.DropDownStyle = ComboBoxStyle.DropDownList;
			for (char c = 'A'; c <= 'Z'; c++)
				this.comboBoxGDCCharacter.Items.Add(c.ToString());
			tab(this.TabSettings2, "Accounting && Day End",
				group(this.groupBoxAccounting, "Accounting system", 370,
					"System :", this.AccountingSystemComboBox,
					"Company ID :", this.PastelCompanyIDTextBox,
					"Company name :", this.AcctgCompanyNametextBox,
					"User name :", this.textBoxSageUserName,
					"Password :", this.textBoxSagePassword,
					null, this.UseLiveSystemCheckBox,
					null, this.checkBoxExcludePayments,
					null, this.ExcludeSuppliersGRVsCheckBox,
					null, this.radioButtonNewAcc,
					null, this.radioButtonSingleGuestAcc,
					null, this.radioButtonTotals,
					null, this.buttonAccValues),
				group(this.TaxGroupBox, "Tax codes", 370,
					"Year end :", this.YearEndComboBox,
					"Customer category :", this.PastelCategoryComboBox,
					"Primary :", this.comboBoxPrimaryTaxCode,
					"Long stay :", this.comboBoxLongStayTaxCode,
					"Zero rated :", this.comboBoxZeroRatedTaxCode,
					"Accommodation :", this.comboBoxSTDAccomTaxCode,
					"Bad debt :", this.comboBoxBadDebtTaxCode,
					"GDC character :", this.comboBoxGDCCharacter),
				group(this.groupBoxAccountingProtectedValues, "Day end", 370,
					"Force a day end after (days) :", this.ForceDayEndDaysCombo,
					null, this.checkBoxForceCashUp,
					null, this.PermitActiveOutDayEndCheckBox,
					null, this.CheckBoxPermitInHouseCheckedOutOnly),
				group(this.groupBoxDayEnd, "", 370,
					null, this.buttonEditDayEnd,
					null, this.PromptCashupCheckBox),
				group(this.groupBoxAutomateTransactions, "Post recurring charges", 370,
					null, this.radioButtonAutomateTransactionsAlways,
					null, this.radioButtonAutomateTransactionsAtDayEnd,
					null, this.radioButtonAutomateTransactionsNever,
					null, this.checkBoxGenerateAllDays,
					null, this.checkBoxAutomateConfAccom,
					null, this.checkBoxAutomateConfVenue),
				group(this.groupBox3, "Transactions and invoices", 370,
					null, this.TransReverseAnyCheckBox,
					null, this.TransEditAnyCheckBox,
					null, this.AllowInviceCancelcheckBox,
					null, this.AllowCancelPayCheckBox,
					null, this.CheckOutWithoutInvoiceCheckBox,
					null, this.CheckOutWithoutPaymentCheckBox,
					null, this.ManageByInvoiceControlCheckBox,
					null, this.ProtectInvoicesCheckBox,
					null, this.ProtectCheckBox,
					null, this.checkBoxForceTaxSelection,
					null, this.CommsAccomCheckBox,
					null, this.checkBoxFixComms));
			this.groupBoxAccountingProtectedValues.Enabled = false;
			//
			// System: foreign currency, the CRS, the protected values and the database sync
			//
			this.LocalCurrencyCodesCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.AltCurrencyCodesCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.CurrencyTextBox.ReadOnly = true;
			this.checkBoxActivateForeignCurrency.Text = "Foreign currency";
			this.CRSTimerSpeedComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.CRSTimerSpeedComboBox.Enabled = false;
			this.buttonChange.Text = "Change Timer";
			this.buttonWebServerChange.Text = "Update Web Server";
			this.CRSCheckBox.Text = "Synchronise with the CRS";
			this.AutoMoveTempStorage.Text = "Move temporary bookings by themselves";
			this.EnableButton.Text = "Edit Protected Values";
			this.SMSCheckBox.Text = "SMS web service activated";
			this.ContactDatabaseNameTextBox.Enabled = false;
			this.buttonSyncDatabases.Text = "Sync Databases";
			this.buttonSyncDatabases.Enabled = false;
			this.DataGridReplication.Height = 150;
			this.DataGridReplication.CaptionVisible = false;
			tab(this.TabSystem, "System",
				group(this.groupBoxCurrency, "Currency", 370,
					"Local currency :", this.LocalCurrencyCodesCombo,
					"Symbol :", this.CurrencyTextBox,
					null, this.checkBoxActivateForeignCurrency,
					"Foreign currency :", this.AltCurrencyCodesCombo),
				group(this.groupBoxCRSSettings, "CRS", 370,
					"Web server :", this.textBoxCRSWebServer,
					null, this.buttonWebServerChange,
					"Timer :", this.CRSTimerSpeedComboBox,
					null, this.buttonChange,
					null, this.CRSCheckBox,
					null, this.AutoMoveTempStorage),
				group(this.groupBoxProtected, "", 370,
					null, this.EnableButton,
					null, this.ActivateGroupBox),
				group(this.groupBoxSync, "Database sync", 480,
					this.label20, this.ServerNoTextBox,
					"Shared contact database :", this.ContactDatabaseNameTextBox,
					null, this.buttonSyncDatabases,
					null, this.labelReplicationType,
					null, this.DataGridReplication));
			group(this.ActivateGroupBox, "Protected values", 340,
				null, this.SMSCheckBox);
			this.ActivateGroupBox.Enabled = false;
			//
			// Documents: their templates, texts and the report servers
			//
			documentGroup(this.groupBoxInvoice, "Invoice", this.comboBoxInvoiceFormat, this.WordInvoiceTemplateComboBox, this.InvoiceTextBox, this.InvoiceRichTextBox, this.BankingInvoiceCheckBox, this.CancelInvoiceCheckBox, this.PackageInvoiceCheckBox);
			documentGroup(this.groupBoxProForma, "Pro forma", this.comboBoxProformaFormat, this.WordProformaTemplateComboBox, this.ProFormaTextBox, this.ProFormaRichTextBox, this.BankingProFormaCheckBox, this.CancelProFormaCheckBox, this.PackageProFormaCheckBox);
			documentGroup(this.groupBoxDeposit, "Deposit", this.comboBoxDepositFormat, this.WordDepositTemplateComboBox, this.DepositTextBox, this.DepositRichTextBox, this.BankingDepositCheckBox, this.CancelDepositCheckBox, this.PackageDepositCheckBox);
			documentGroup(this.groupBoxQuotation, "Quotation", this.comboBoxQuotationFormat, this.WordQuotationTemplateComboBox, this.QuotationTextBox, this.QuotationRichTextBox, this.BankingQuotationCheckBox, this.CancelQuotationCheckBox, this.PackageQuoteCheckBox);
			documentGroup(this.groupBoxWaitlist, "Waitlist", this.comboBoxWaitlistFormat, this.WordWaitlistTemplateComboBox, this.WaitlistTextBox, this.WaitlistRichTextBox, this.BankingWaitlistCheckBox, this.CancelWaitlistCheckBox, this.PackageWaitlistCheckBox);
			this.checkBoxShowSubtotals.Text = "Show subtotals";
			this.checkBoxShowCustomHeader.Text = "Show the custom header";
			this.CheckBoxShowSummary.Text = "Show the summary";
			this.checkBoxShowRatePDF.Text = "Show the rates";
			this.ConvertCustDocPDF.Text = "Convert custom documents to PDF";
			this.DataGridViewReportServers.Height = 90;
			this.DataGridViewReportServers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGridViewReportServers.Columns.Add("ReportServer", "Report server");
			this.DataGridViewReportServers.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			tab(this.TabInvoices, "Documents",
				this.groupBoxInvoice, this.groupBoxProForma, this.groupBoxDeposit, this.groupBoxQuotation, this.groupBoxWaitlist,
				group(this.groupBoxPDFSettings, "PDF documents", 325,
					null, this.checkBoxShowSubtotals,
					null, this.checkBoxShowCustomHeader,
					null, this.CheckBoxShowSummary,
					null, this.checkBoxShowRatePDF,
					null, this.ConvertCustDocPDF,
					"Levy heading :", this.textBoxLevyHeading),
				group(this.groupBoxReportServers, "Report servers", 325,
					null, this.DataGridViewReportServers));
			//
			// Fiscal device (ESD)
			//
			this.FiscalComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.FiscalComboBox.Items.AddRange(new object[] { "None", "ESD printer", "ESD device on the network" });
			this.ESDStartDatePicker.Format = DateTimePickerFormat.Short;
			this.buttonCheckESDStatus.Text = "Check Status";
			tab(this.TabFiscal, "Fiscal Device",
				group(this.groupBoxESD, "Fiscal device (ESD)", 370,
					"Device :", this.FiscalComboBox,
					"Start date :", this.ESDStartDatePicker,
					"POS serial number :", this.textBoxESDPosSerialNumber,
					"POS vendor :", this.textBoxESDPosVendor,
					"Host name / IP :", this.textBoxESDIP,
					"Port :", this.textBoxESDPort,
					null, this.buttonCheckESDStatus));
			//
			// SMS, messages to guests, surveys and reviews
			//
			this.GOARichTextBox.Height = 60;
			this.IndemnityRichTextBox.Height = 60;
			this.BirthdayMessageBox.Multiline = true;
			this.BirthdayMessageBox.Height = 40;
			this.AnniversaryMessageBox.Multiline = true;
			this.AnniversaryMessageBox.Height = 40;
			this.comboBoxBDCReviewuser.DropDownStyle = ComboBoxStyle.DropDownList;
			this.buttonCheckBDCReviews.Text = "Get Reviews";
			this.eGuestPasswordtextBox.UseSystemPasswordChar = true;
			this.RevinatePasswordTextBox.UseSystemPasswordChar = true;
			tab(this.TabMessages, "SMS && Messages",
				group(this.groupBox5, "Guest online", 370,
					this.label35, this.GOSMsgCellNo,
					"Guest online text :", this.GOARichTextBox,
					"Indemnity :", this.IndemnityRichTextBox),
				group(this.BirthdayMessagegroupBox, "Birthdays", 370,
					"Subject :", this.BirthdayEmailSubjectBox,
					"Message :", this.BirthdayMessageBox),
				group(this.AnniversaryMessagegroupBox, "Anniversaries", 370,
					"Subject :", this.AnniversaryEmailSubjectBox,
					"Message :", this.AnniversaryMessageBox),
				group(this.SurveygroupBox, "Surveys and reviews", 370,
					"Survey e-mail :", this.SurveyEmailTextBox,
					"Revinate user :", this.RevinateUsernameTextBox,
					"Revinate password :", this.RevinatePasswordTextBox,
					"Everlytic user :", this.EverlyticUserNameTextBox,
					"Everlytic API key :", this.EverlyticAPIKeyTextBox,
					"Booking.com reviews to :", this.comboBoxBDCReviewuser,
					null, this.buttonCheckBDCReviews),
				group(this.eGuestSurvgroupBox, "eGuest surveys", 370,
					"Establishment ID :", this.eGuestEstIDtextBox,
					"User ID :", this.eGuestUserIDtextBox,
					"Password :", this.eGuestPasswordtextBox));
			//
			// POS
			//
			this.BlockPosCheckBox.Text = "Block the POS";
			this.ActiveOutInPOSCheckBox.Text = "Active departures in the POS";
			this.ProtectedPosBtn.Text = "Edit Protected Values";
			this.resGratuityRadio.Text = "Gratuities managed by reservations";
			this.posGratuityRadio.Text = "Gratuities managed by the POS";
			this.checkBoxAllocatePayToWaiter.Text = "Supervisors' payments to the waiter";
			group(this.manageGratuityBox, "Gratuities", 320,
				null, this.resGratuityRadio,
				null, this.posGratuityRadio);
			group(this.ProtectedPosGroupBox, "Protected values", 340,
				null, this.manageGratuityBox,
				null, this.checkBoxAllocatePayToWaiter);
			tab(this.TabPosSettings, "POS",
				group(this.groupBoxPOS, "POS", 370,
					null, this.BlockPosCheckBox,
					null, this.ActiveOutInPOSCheckBox,
					null, this.ProtectedPosBtn,
					null, this.ProtectedPosGroupBox));
			this.ProtectedPosGroupBox.Enabled = false;
			//
			// Interfaces: remote reservations, PMS links and payment gateways
			//
			this.POSRemoteResPostCasualSalesCbx.Text = "Post casual sales";
			this.comboBoxZapperCurrencY.DropDownStyle = ComboBoxStyle.DropDownList;
			this.PayGatePasswordTextBox.UseSystemPasswordChar = true;
			this.textBoxIn1Password.UseSystemPasswordChar = true;
			this.textBoxPassword.UseSystemPasswordChar = true;
			tab(this.tabPageRemote, "Interfaces",
				group(this.groupBoxRemoteRes, "Remote reservations", 370,
					"IP address :", this.POSRemoteResIPAddrTextBox,
					"Port :", this.POSRemoteResIPPortTextBox,
					null, this.POSRemoteResPostCasualSalesCbx,
					"NightsBridge BB ID :", this.NightsBridgeBBIDTxb),
				group(this.groupBoxIn1, "In1", 370,
					"User name :", this.textBoxIn1Username,
					"Password :", this.textBoxIn1Password,
					"Hotel code :", this.textBoxIn1HotelCode),
				group(this.groupBoxeRes, "eRes", 370,
					"IP address :", this.textBoxIPAddress,
					"Port :", this.textBoxPort,
					"User name :", this.textBoxUserName,
					"Password :", this.textBoxPassword,
					"Hotel code :", this.textBoxeResHotelCode),
				group(this.groupBoxPayments, "Payment gateways", 370,
					"PayNow ID :", this.PayNowIDTextBox,
					"PayGate ID :", this.PayGateTokenTextBox,
					"PayGate password :", this.PayGatePasswordTextBox,
					"Zapper merchant ID :", this.textBoxZapperMerchantID,
					"Zapper site ID :", this.textBoxZapperSiteID,
					"Zapper POS key :", this.textBoxZapperPosKey,
					"Zapper POS token :", this.textBoxZapperPosToken,
					"Zapper IP :", this.textBoxZapperIP,
					"Zapper port :", this.textBoxZapperPort,
					"Zapper currency :", this.comboBoxZapperCurrencY));
			//
			// Guest registration (not offered: the form takes it off)
			//
			this.tabGuestRegistrationSetup.Text = "Guest Registration";
			//
			// The pictures' menu and the dialogs
			//
			this.AddMenuItem.Text = "Add Image...";
			this.RemoveMenuItem.Text = "Remove Image";
			this.PictureContextMenu.MenuItems.AddRange(new MenuItem[] { this.AddMenuItem, this.RemoveMenuItem });
			//
			// Events
			//
			this.BrowseDirButton.Click += new System.EventHandler(this.BrowseDirButton_Click);
			this.PictureContextMenu.Popup += new System.EventHandler(this.PictureContextMenu_Popup);
			this.AddMenuItem.Click += new System.EventHandler(this.AddMenuItem_Click);
			this.RemoveMenuItem.Click += new System.EventHandler(this.RemoveMenuItem_Click);
			this.OpenFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OpenFileDialog_FileOk);
			this.DepositArrivalRadioButton.CheckedChanged += new System.EventHandler(this.DepositArrivalRadioButton_CheckedChanged);
			this.DepositCreateRadioButton.CheckedChanged += new System.EventHandler(this.DepositCreateRadioButton_CheckedChanged);
			this.rdoFirstTransCap.CheckedChanged += new System.EventHandler(this.rdoFirstTransCap_CheckedChanged);
			this.ConfDepositArrivalRadioButton.CheckedChanged += new System.EventHandler(this.ConfDepositArrivalRadioButton_CheckedChanged);
			this.ConfDepositCreateRadioButton.CheckedChanged += new System.EventHandler(this.ConfDepositCreateRadioButton_CheckedChanged);
			this.PercTextBox.Leave += new System.EventHandler(this.PercTextBox_Leave);
			this.ConfPercTextBox.Leave += new System.EventHandler(this.ConfPercTextBox_Leave);
			this.radioButtonAutomateTransactionsAlways.CheckedChanged += new System.EventHandler(this.radioButtonAutomateTransactionsAlways_CheckedChanged);
			this.radioButtonAutomateTransactionsAtDayEnd.CheckedChanged += new System.EventHandler(this.radioButtonAutomateTransactionsAlways_CheckedChanged);
			this.radioButtonAutomateTransactionsNever.CheckedChanged += new System.EventHandler(this.radioButtonAutomateTransactionsAlways_CheckedChanged);
			this.buttonEditDayEnd.Click += new System.EventHandler(this.buttonEditDayEnd_Click);
			this.ManageByInvoiceControlCheckBox.CheckedChanged += new System.EventHandler(this.ManageByInvoiceControlCheckBox_CheckedChanged);
			this.AccountingSystemComboBox.SelectedIndexChanged += new System.EventHandler(this.AccountingSystemComboBox_SelectedIndexChanged);
			this.buttonAccValues.Click += new System.EventHandler(this.buttonAccValues_Click);
			this.LocalCurrencyCodesCombo.SelectionChangeCommitted += new System.EventHandler(this.LocalCurrencyCodesCombo_SelectionChangeCommitted);
			this.checkBoxActivateForeignCurrency.CheckedChanged += new System.EventHandler(this.checkBoxActivateForeignCurrency_CheckedChanged);
			this.buttonWebServerChange.Click += new System.EventHandler(this.buttonWebServerChange_Click);
			this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
			this.EnableButton.Click += new System.EventHandler(this.EnableButton_Click);
			this.SMSCheckBox.Click += new System.EventHandler(this.SMSCheckBox_Click);
			this.ContactDatabaseNameTextBox.TextChanged += new System.EventHandler(this.ContactDatabaseNameTextBox_TextChanged);
			this.buttonSyncDatabases.Click += new System.EventHandler(this.buttonSyncDatabases_Click);
			this.DataGridReplication.MouseLeave += new System.EventHandler(this.DataGridReplication_MouseLeave);
			this.DataGridReplication.Leave += new System.EventHandler(this.DataGridReplication_Leave);
			this.comboBoxInvoiceFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxInvoiceFormat_SelectedIndexChanged);
			this.comboBoxProformaFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxProformaFormat_SelectedIndexChanged);
			this.comboBoxDepositFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxDepositFormat_SelectedIndexChanged);
			this.comboBoxQuotationFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxQuotationFormat_SelectedIndexChanged);
			this.comboBoxWaitlistFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxWaitlistFormat_SelectedIndexChanged);
			this.FiscalComboBox.SelectedIndexChanged += new System.EventHandler(this.FiscalComboBox_SelectedIndexChanged);
			this.ESDStartDatePicker.CloseUp += new System.EventHandler(this.ESDStartDatePicker_CloseUp);
			this.buttonCheckESDStatus.Click += new System.EventHandler(this.buttonCheckESDStatus_Click);
			this.buttonCheckBDCReviews.Click += new System.EventHandler(this.buttonCheckBDCReviews_Click);
			this.ProtectedPosBtn.Click += new System.EventHandler(this.ProtectedPosBtn_Click);
			this.POSRemoteResPostCasualSalesCbx.CheckedChanged += new System.EventHandler(this.POSRemoteResPostCasualSalesCbx_CheckedChanged);
			this.POSRemoteResIPAddrTextBox.TextChanged += new System.EventHandler(this.POSRemoteResIPAddrTextBox_TextChanged);
			this.NightsBridgeBBIDTxb.TextChanged += new System.EventHandler(this.NightsBridgeBBIDTxb_TextChanged);
			//
			// SolberexVenueForm
			//
			this.VenueTabControl.TabPages.Add(this.tabGuestRegistrationSetup);
			this.VenueTabControl.Location = new Point(4, 4);
			this.VenueTabControl.Size = new Size(1016, 686);
			this.SulOkCancel.Size = new Size(170, 25);
			this.SulOkCancel.Location = new Point(this.VenueTabControl.Right - this.SulOkCancel.Width, this.VenueTabControl.Bottom + 8);
			this.ClientSize = new Size(1024, 730);
			this.Controls.Add(this.VenueTabControl);
			this.Controls.Add(this.SulOkCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "SolberexVenueForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Venue Settings";
			this.Load += new System.EventHandler(this.SolberexVenueForm_Load);
			this.ResumeLayout(false);
		}

		// A tab of group boxes, laid out in columns.
		private void tab(TabPage pPage, string pText, params GroupBox[] pGroups)
		{
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = true, AutoScroll = true };
			panel.Controls.AddRange(pGroups);
			pPage.Text = pText;
			pPage.Controls.Add(panel);
			this.VenueTabControl.TabPages.Add(pPage);
		}

		// A group box of rows, each a caption (a text or a label; null: the control takes the whole row) and its control.
		internal static GroupBox group(GroupBox pBox, string pText, int pWidth, params object[] pRows)
		{
			TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
			int height = 0;
			for (int i = 0; i < pRows.Length; i += 2)
			{
				Control control = (Control)pRows[i + 1];
				int rowHeight = System.Math.Max(control.Height, 22) + 6;
				table.RowStyles.Add(new RowStyle(SizeType.Absolute, rowHeight));
				if (control is Button)
					control.AutoSize = true;
				else
					control.Dock = DockStyle.Fill;
				if (pRows[i] == null)
				{
					table.Controls.Add(control, 0, i / 2);
					table.SetColumnSpan(control, 2);
				}
				else
				{
					Label label = pRows[i] as Label ?? new Label { Text = (string)pRows[i] };
					label.Dock = DockStyle.Fill;
					label.TextAlign = ContentAlignment.MiddleLeft;
					table.Controls.Add(label, 0, i / 2);
					table.Controls.Add(control, 1, i / 2);
				}
				height += rowHeight;
			}
			pBox.Text = pText;
			pBox.Size = new Size(pWidth, height + 26);
			pBox.Controls.Add(table);
			return pBox;
		}

		// A group box of a picture, which its menu changes.
		private GroupBox pictureGroup(GroupBox pBox, string pText, PictureBox pPicture)
		{
			pPicture.Dock = DockStyle.Fill;
			pPicture.SizeMode = PictureBoxSizeMode.Zoom;
			pPicture.BorderStyle = BorderStyle.FixedSingle;
			pPicture.ContextMenu = this.PictureContextMenu;
			pBox.Text = pText + " (right click to change)";
			pBox.Size = new Size(180, 130);
			pBox.Controls.Add(pPicture);
			return pBox;
		}

		// The group box of a document: its format, template, heading, message and what it shows.
		private static void documentGroup(GroupBox pBox, string pText, ComboBox pFormat, ComboBox pTemplate, TextBox pHeading, RichTextBox pMessage, CheckBox pBanking, CheckBox pCancel, CheckBox pPackage)
		{
			pFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			pFormat.Items.AddRange(new object[] { "Standard", "Word template", "Custom document", "PDF template" });
			pTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
			pTemplate.Items.AddRange(new object[] { "Template1", "Template2", "Template3", "Template4", "Template5", "Template6" });
			pMessage.Height = 40;
			pBanking.Text = "Banking details";
			pCancel.Text = "Cancellation policy";
			pPackage.Text = "Package details";
			group(pBox, pText, 325,
				"Format :", pFormat,
				"Template :", pTemplate,
				"Heading :", pHeading,
				"Message :", pMessage,
				null, pBanking,
				null, pCancel,
				null, pPackage);
		}

		// A picker of a time of day.
		internal static void timePicker(DateTimePicker pPicker)
		{
			pPicker.Format = DateTimePickerFormat.Custom;
			pPicker.CustomFormat = "HH:mm";
			pPicker.ShowUpDown = true;
		}

		// The numbers from the first to the last, as the items of a combo box.
		private static object[] numbers(int pFirst, int pLast)
		{
			List<object> items = new List<object>();
			for (int n = pFirst; n <= pLast; n++)
				items.Add(n.ToString());
			return items.ToArray();
		}
	}
}
