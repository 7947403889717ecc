// Data types of the Semper server (SdlBase.SemperWCF): the venue and its settings (SdVenues), its
// interfaces to other systems (SdInterfaces), its currencies and its images.
using System;
using System.Collections.Generic;
using System.Drawing;
using SdlBase.SemperWCF.Enums;

namespace SdlBase.SemperWCF
{
	public class SdlVenueInfo
	{
		// The accounting system whose tax codes are set in the venue settings: none of those the venue exports to.
		public static class AccountingSystemType
		{
			public const int Other = (int)SharedUtils.SulAccounting.Accounting.None;
		}

		// A field of the guest check-in app, and whether it is shown.
		public class CheckInAppFieldsData
		{
		}

		public int VenueID { get; set; }
		public string CompanyName { get; set; } = "";
		public int EmployeeNotifyID { get; set; } = -1;
		public bool EmployeeDoNotify { get; set; }
		public string CurrencySymbol { get; set; } = "";
		public int AccountingSystem { get; set; }
		public string PastelDebtorControlAccount { get; set; } = "";
		public string PastelGuestControlAccount { get; set; } = "";
		public string PastelDepositCode { get; set; } = "";
		public string PastelDepositDescription { get; set; } = "";
		public bool PostSummary { get; set; }
		public bool PostSummaryTotals { get; set; }
		public bool PastelExludeSuppliersGRVs { get; set; }
		public string AutomatedEmailMessage { get; set; } = "";
		public bool AllowSMSWebservice { get; set; }
		public int DefaultRateNameID { get; set; } = -1;

		// I. Venue settings: what the venue form sets.
		// Details
		public string Name { get; set; } = "";
		public string MerchantNumber { get; set; } = "";
		public string CompanyRegNumber { get; set; } = "";
		public string VATRegNo { get; set; } = "";
		public string EmailManager { get; set; } = "";
		public string WebSite { get; set; } = "";
		public string AccountNumber { get; set; } = "";
		public string TelAfterHours { get; set; } = "";
		public string TelBusiness { get; set; } = "";
		public string TelFax { get; set; } = "";
		public double Longitude { get; set; }
		public double Latitude { get; set; }
		public string VenueType { get; set; } = "";
		public SkinTypes SkinType { get; set; }
		public int DefaultCountryID { get; set; } = -1;
		public int DefaultTitleID { get; set; } = -1;
		public string ExportPath { get; set; } = "";
		public int InterfaceUserID { get; set; } = -1;
		public int LogoImageID { get; set; } = -1;
		public int MapImageID { get; set; } = -1;
		public int BrochureImageID { get; set; } = -1;
		public int WatermarkImageID { get; set; } = -1;
		// The bank details (SulBankInfo shows them)
		public string BankName { get; set; } = "";
		public string BankBranchName { get; set; } = "";
		public string BankBranchCode { get; set; } = "";
		public string BankAccountHolder { get; set; } = "";
		public string BankAccountNumber { get; set; } = "";
		public string BankSwiftCode { get; set; } = "";
		public int BankAccountTypeID { get; set; } = -1;
		// Reservations: times, user fields and what a booking must have
		public string TimeArrive { get; set; } = "14:00";
		public string TimeDepart { get; set; } = "10:00";
		public string CMSTimeArrive { get; set; } = "08:00";
		public string CMSTimeDepart { get; set; } = "17:00";
		public bool CMSStartMonday { get; set; }
		public int DefaultCMSCalenderView { get; set; } = 1;
		public string BreakFastEnd { get; set; } = "10:00";
		public string LunchEnd { get; set; } = "14:00";
		public string DinnerStart { get; set; } = "18:00";
		public string DinnerEnd { get; set; } = "22:00";
		public string Child1Text { get; set; } = "Child1";
		public string Child2Text { get; set; } = "Child2";
		public string Child3Text { get; set; } = "Child3";
		public string ReservationText1 { get; set; } = "";
		public string ReservationText2 { get; set; } = "";
		public string ReservationText3 { get; set; } = "";
		public string ReservationText4 { get; set; } = "";
		public string ContactText1 { get; set; } = "";
		public string ContactText2 { get; set; } = "";
		public string ResResponsibleText { get; set; } = "";
		public string TentativeText { get; set; } = "";
		public int AllocationDays { get; set; }
		public bool SingleGroupContact { get; set; }
		public bool SaveCancelAsNoShow { get; set; }
		public bool SmallRemarksBox { get; set; }
		public bool ResetReserColor { get; set; }
		public bool ForceRateAsk { get; set; }
		public bool BOSinCMS { get; set; }
		public bool PrintNotePad { get; set; }
		public bool GenAccommFromRates { get; set; }
		public bool AutoCancelReservations { get; set; }
		public bool EnforceOnCheckIn { get; set; }
		public bool EnforceContactText1 { get; set; }
		public bool EnforceContactText2 { get; set; }
		public bool EnforceBussinessSource { get; set; }
		public bool EnforceCarReg1 { get; set; }
		public bool EnforceEmail { get; set; }
		public bool EnforceFax { get; set; }
		public bool EnforceFname { get; set; }
		public bool EnforceLname { get; set; }
		public bool EnforceMobile { get; set; }
		public bool EnforceNationality { get; set; }
		public bool EnforceReason { get; set; }
		public bool EnforceReservationText1 { get; set; }
		public bool EnforceReservationText2 { get; set; }
		public bool EnforceReservationText3 { get; set; }
		public bool EnforceReservationText4 { get; set; }
		public bool EnforceVoucherNumber { get; set; }
		public bool EnforceTelNo { get; set; }
		public bool EnforceProvinceState { get; set; }
		// Deposits
		public float DepositPercentage { get; set; }
		public int DepositDue { get; set; }
		public int DepositDateType { get; set; }
		public bool DepositAccomOnly { get; set; }
		public float ConfDepositPercentage { get; set; }
		public int ConfDepositDue { get; set; }
		public bool ConfDepositAccomConfOnly { get; set; }
		public bool ForceDeposit { get; set; }
		public bool ForceDepositPayment { get; set; }
		public bool DepositLessComm { get; set; }
		public string CancellationPolicy { get; set; } = "";
		public string CancellationPolicyConference { get; set; } = "";
		// Accounting and day end
		public int YearEnd { get; set; } = 2;
		public int ForceDayEndDays { get; set; }
		public bool ForceCashupsBeforeDayEnd { get; set; }
		public bool PermitActiveOutDayEnd { get; set; }
		public bool PermitInHouseCheckedOutOnly { get; set; }
		public bool PromptCashup { get; set; }
		public AutomateTransConsts AutomateTrans { get; set; }
		public bool GenerateAllDays { get; set; } = true;
		public bool CMSAutomateAccomChg { get; set; } = true;
		public bool CMSAutomateConfChg { get; set; } = true;
		public int PastelCategory { get; set; }
		public int PastelCompanyID { get; set; } = -1;
		public bool Pastel_UseLiveSystem { get; set; }
		public bool PastelExcludePayments { get; set; }
		public string AccountingCompanyName { get; set; } = "";
		public string SageUserName { get; set; } = "";
		public string SagePassword { get; set; } = "";
		public int PrimaryTaxCode { get; set; }
		public int LongStayTaxCode { get; set; }
		public int ZeroRatedTaxCode { get; set; }
		public int StandardAccommodationTaxCode { get; set; }
		public int BadDebtTaxCode { get; set; }
		public string GDCCharacter { get; set; } = "A";
		public bool AllowTransReverseAny { get; set; }
		public bool AllowTransEditAny { get; set; }
		public bool AllowInvoiceCancel { get; set; }
		// Whether a reason is asked when an invoice is voided.
		public bool PromptReason { get; set; }
		// How invoices show their lines (SolberexInvoiceLayout): summarised (0 none, 1 by day, 2 by category and price, 3 as one
		// line, 4 by category, 5 by product and price), described (0 transaction, 1 product, 2 product type, 3 custom), packages.
		public string InvoiceDescAcc { get; set; } = "";
		public string InvoiceDescNonAcc { get; set; } = "";
		public bool InvoiceShowRateNameAcc { get; set; }
		public bool InvoiceShowRateNameNonAcc { get; set; }
		public int InvoiceSummariseAcc { get; set; }
		public int InvoiceSummariseNonAcc { get; set; }
		public int InvoiceSummarisePayExp { get; set; }
		public int InvoiceDisplayAcc { get; set; }
		public int InvoiceDisplayNonAcc { get; set; }
		public int InvoiceDisplayPayExp { get; set; }
		public bool InvoiceSummarisePackages { get; set; }
		public bool InvoiceExclLevyFromPackage { get; set; }
		public bool InvoiceSummarisePackagesByDay { get; set; }
		public bool InvoiceSummarisePackagesByReservation { get; set; }
		public bool InvoiceSummarisePackagesByPax { get; set; }
		public bool InvoiceDetailedAccConfDesc { get; set; }
		public bool InvoiceSummarisePOSTrans { get; set; }
		// How the invoices of conferences show their lines.
		public ConfInvoiceSetup ConfInvoiceSetup { get; set; } = new ConfInvoiceSetup();
		public bool CancelReservationWithPayments { get; set; }
		public bool AllowCheckOutWithoutInvoice { get; set; }
		public bool AllowCheckOutWithBalance { get; set; }
		public bool ManageByInvoiceControl { get; set; }
		public bool ProtectInvoices { get; set; }
		public bool ProtectReports { get; set; }
		public bool ForceTaxSelection { get; set; }
		public bool CommOnAccomOnly { get; set; }
		public bool FixCommission { get; set; }
		// Foreign currency: the local currency (its ISO number) and the venue's foreign one (SdlCurrencies)
		public int CurrencyNumber { get; set; } = 710;
		public int ForeignCurrencyID { get; set; } = -1;
		public bool ActivateForeignCurrency { get; set; }
		// Database sync and replication
		public int ServerNo { get; set; } = 1;
		public string ContactDatabaseName { get; set; } = "";
		public int IDPrefix { get; set; }
		public int ReplicateOptionsMaster { get; set; }
		public int ReplicateOptionsSlave1 { get; set; }
		public int ReplicateOptionsSlave2 { get; set; }
		// Document templates and report servers
		public int ProformaFormat { get; set; } = 1;
		public int InvoiceFormat { get; set; } = 1;
		public int DepositFormat { get; set; } = 1;
		public int QuotationFormat { get; set; } = 1;
		public int WaitlistFormat { get; set; } = 1;
		public int WordProformaTemplate { get; set; } = 1;
		public int WordInvoiceTemplate { get; set; } = 1;
		public int WordDepositTemplate { get; set; } = 1;
		public int WordQuotationTemplate { get; set; } = 1;
		public int WordWaitlistTemplate { get; set; } = 1;
		public string InvoiceHeader { get; set; } = "";
		public string ProFormaHeader { get; set; } = "";
		public string DepositHeader { get; set; } = "";
		public string WaitlistHeader { get; set; } = "";
		public string QuotationHeader { get; set; } = "";
		public string InvoiceMessage { get; set; } = "";
		public string ProFormaMessage { get; set; } = "";
		public string DepositMessage { get; set; } = "";
		public string WaitlistMessage { get; set; } = "";
		public string QuotationMessage { get; set; } = "";
		public bool InvoiceBanking { get; set; }
		public bool ProFormaBanking { get; set; }
		public bool DepositBanking { get; set; }
		public bool WaitlistBanking { get; set; }
		public bool QuotationBanking { get; set; }
		public bool InvoiceCancel { get; set; }
		public bool ProFormaCancel { get; set; }
		public bool DepositCancel { get; set; }
		public bool WaitlistCancel { get; set; }
		public bool QuotationCancel { get; set; }
		public bool InvoicePackage { get; set; }
		public bool ProFormaPackage { get; set; }
		public bool DepositPackage { get; set; }
		public bool WaitlistPackage { get; set; }
		public bool QuotationPackage { get; set; }
		public bool ShowSubTotals { get; set; }
		public bool ShowCustomHeader { get; set; }
		public bool ShowSummary { get; set; }
		public bool ShowRatePDF { get; set; }
		public bool ConvertCustomDocsPDF { get; set; }
		public string LevyHeading { get; set; } = "";
		public string ReportServers { get; set; } = "";
		// Messages to guests
		public string BirthdayMessage { get; set; } = "";
		public string BirthdayEmailSubject { get; set; } = "";
		public string AnniversaryMessage { get; set; } = "";
		public string AnniversaryEmailSubject { get; set; } = "";
		public string GOSMsgCellNo { get; set; } = "";
		public string GOAText { get; set; } = "";
		public string IndemnityText { get; set; } = "";
		// POS and remote interfaces
		public bool BlockPos { get; set; }
		public bool ActiveOutsInPOS { get; set; }
		public bool ManageRESGratuities { get; set; } = true;
		public bool ManagePOSGratuities { get; set; }
		public bool AllocateSupervisorPaymentsToWaiter { get; set; }
		// Kept in the columns POSRemoteResIPAddress, POSRemoteResIPPort and POSRemoteResPostCasualSales.
		public POSRemoteRes POSRemoteRes { get; set; } = new POSRemoteRes();
		public string NightsBridgeBBID { get; set; } = "";
		public string In1UserName { get; set; } = "";
		public string In1Password { get; set; } = "";
		public string In1HotelCode { get; set; } = "";
		public int eResPort { get; set; }
		public string eResIPAddress { get; set; } = "";
		public string eResUserName { get; set; } = "";
		public string eResPassword { get; set; } = "";
		public string eResHotelCode { get; set; } = "";
		// Payment gateways
		public int PayNowID { get; set; } = -1;
		public long PayGateCompanyID { get; set; } = -1;
		public string PayGatePassword { get; set; } = "";
		public long ZapperMerchantID { get; set; } = -1;
		public long ZapperSiteID { get; set; } = -1;
		public Guid ZapperKey { get; set; }
		public Guid ZapperToken { get; set; }
		public string ZapperIP { get; set; } = "";
		public int ZapperPort { get; set; } = -1;
		public int ZapperCurrencyID { get; set; } = -1;
		// D. Contacts: the venue's own account and its addresses.
		public int AccountID { get; set; } = -1;
		public string AddressPostalAddress { get; set; } = "";
		public string AddressPostalCity { get; set; } = "";
		public int AddressPostalCntryID { get; set; } = -1;
		public string AddressPostalProv { get; set; } = "";
		public string AddressPostalCode { get; set; } = "";
		public string AddressWorkAddress { get; set; } = "";
		public string AddressWorkCity { get; set; } = "";
		public int AddressWorkCntryID { get; set; } = -1;
		public string AddressWorkProv { get; set; } = "";
		public string AddressWorkCode { get; set; } = "";
		// H. Internet: what the venue shows on the internet, and the rate that reservations and channels take by default.
		public int DefaultReservationRateNameID { get; set; } = 2;
		public List<string> Location { get; set; } = new List<string>();
		public List<string> FacilitiesProvided { get; set; } = new List<string>();
		// Its pages on Facebook, Twitter, MySpace, YouTube and another website.
		public List<string> ExtWebsites { get; set; } = new List<string>();
		public decimal SinglesFrom { get; set; }
		public decimal DormsFrom { get; set; }
		public decimal SharingFrom { get; set; }
		public int StarGrading { get; set; } = -1;
		public int MainImageID { get; set; } = -1;
		public int SmallImageID { get; set; } = -1;
		public int RoomsImageID { get; set; } = -1;
		public int FacilitiesImageID { get; set; } = -1;
		public string TermsAndConditions { get; set; } = "";
		public string WebCancellationPolicy { get; set; } = "";
		public string ChildPolicy { get; set; } = "";
		public string WebDescriptionShort { get; set; } = "";
		public string LanguagesSpoken { get; set; } = "";
		public string Attractions { get; set; } = "";
		public string EventsActivities { get; set; } = "";
		public string Directions { get; set; } = "";
		public string AirportName { get; set; } = "";
		public string DistFromAirport { get; set; } = "";
		public int MaxGuests { get; set; }
		public bool EnforceOnlineModeOfTravel { get; set; }
		public bool EnforceOnlineBusinessSource { get; set; }
		// The message that guests are sent to register online (eGuest).
		public string eGuestTextLordalia { get; set; } = "";
		// The venue's subscriptions to Semper's guest online account, its surveys and its BPay payments.
		public bool AllowGOA { get; set; }
		public bool SurveyActive { get; set; }
		public bool SurveyManualControl { get; set; }
		public bool SemperBPayClient { get; set; }
	}

	// The POS of a remote reservations system that the venue's sales are posted to.
	public class POSRemoteRes
	{
		public string IPAddressString { get; set; } = "";
		public int IPPort { get; set; }
		public bool PostCasualSales { get; set; } = true;
	}

	// The venue's interfaces to other systems: the CRS, the fiscal device (ESD), reviews and surveys.
	public class SdlInterfaces
	{
		public int VenueID { get; set; }
		public string CRSAddress { get; set; } = "";
		public int CRSTimerSpeed { get; set; } = 5;
		public bool CRSSync { get; set; }
		public bool AutoMoveTempBookings { get; set; }
		public bool ESDActive { get; set; }
		public int ESDDeviceID { get; set; }
		public string ESDPosSerialNumber { get; set; } = "";
		public string ESDPosVendor { get; set; } = "";
		public string ESDHostName { get; set; } = "";
		public int ESDPort { get; set; } = -1;
		public DateTime ESDStartDate { get; set; } = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
		public string SurveyEmailAddress { get; set; } = "";
		public int EstID { get; set; } = -1;
		public int eGuestSurvUID { get; set; } = -1;
		public string eGuestSurvPDW { get; set; } = "";
		public string RevinateUsername { get; set; } = "";
		public string RevinatePassword { get; set; } = "";
		public string EverlyticUserName { get; set; } = "";
		public string EverlyticAPIKey { get; set; } = "";
		public int BDCReviewUserID { get; set; } = -1;
		// The key card system rooms' keys are cut on (SignalType), and whether a guest who owes must pay first.
		public int KeyCardProvider { get; set; }
		public bool PreventNonZeroCutCard { get; set; }
	}

	// A currency of the venue (its foreign currency) with its rate of exchange.
	public class SdhCurrency
	{
		public int CurrencyID { get; set; }
		public int CurrencyNumber { get; set; }
		public string Name { get; set; } = "";
		public string Symbol { get; set; } = "";
		public decimal ExchangeRate { get; set; } = 1;
	}

	// A currency of the ISO 4217 list: its number, name and symbol.
	public class CurrencyCode
	{
		public int Number { get; set; }
		public string Code { get; set; } = "";
		public string Name { get; set; } = "";
		public string Symbol { get; set; } = "";
	}
}

namespace SdlBase.SemperWCF.Structs
{
	// An interval (minutes) of the CRS timer, as its combo box shows it.
	public struct TimerSpeedStruct
	{
		public int mInterval;
		public string mDescription;

		public override string ToString()
		{
			return mDescription;
		}
	}

	// An item of a list that the server hands back (the currencies that Zapper takes).
	public struct ComboStruct
	{
		public int ID { get; set; }
		public string Text { get; set; }
	}
}

namespace SdlBase.SemperWCF.Enums
{
	// The colours of the Semper windows.
	public enum SkinTypes
	{
		LightGreen = 0,
		E = 1,
	}

	// When the venue's recurring charges (accommodation, conference venues) are posted by themselves.
	public enum AutomateTransConsts
	{
		None = 0, NEVER = None,
		Automate = 1, ALWAYS = Automate, Accommodation = Automate, autYes = Automate, AutoTrans = Automate,
		AutomateAtDayEnd = 2, DAY_END = AutomateAtDayEnd,
	}

	// The functions that a server of a replicated set-up runs (flags).
	public enum ReplicateOptions
	{
		OptionSetup = 1,
		OptionFrontDesk = 2,
		OptionReservations = 4,
		OptionStockControl = 8,
		OptionAccounting = 16,
		OptionDayEnd = 32,
	}
}
