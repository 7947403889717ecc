-- The WelroVex database (SQLite): the tables that the forms use, with the columns that the code
-- names. Rows below ID 1000 are the system's own; those that users add are numbered from 1000.

CREATE TABLE SdVenues (
	VenueID INTEGER PRIMARY KEY,
	CompanyName VARCHAR(100) NOT NULL,
	EmployeeNotifyID INT,
	EmployeeDoNotify BIT NOT NULL DEFAULT 0,
	CurrencySymbol VARCHAR(5) NOT NULL DEFAULT 'R',
	AccountingSystem INT NOT NULL DEFAULT 0,
	PastelDebtorControlAccount VARCHAR(20),
	PastelGuestControlAccount VARCHAR(20),
	PastelDepositCode VARCHAR(20),
	PastelDepositDescription VARCHAR(50),
	PostSummary BIT NOT NULL DEFAULT 0,
	PostSummaryTotals BIT NOT NULL DEFAULT 0,
	PastelExludeSuppliersGRVs BIT NOT NULL DEFAULT 0,
	AutomatedEmailMessage VARCHAR(1000) NOT NULL DEFAULT '',
	AllowSMSWebservice BIT NOT NULL DEFAULT 0
);

CREATE TABLE SdUsers (
	UserID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	Firstname VARCHAR(50) NOT NULL,
	Lastname VARCHAR(50) NOT NULL,
	Username VARCHAR(20) NOT NULL DEFAULT '',
	Password BLOB,
	IsSuperUser BIT NOT NULL,
	IsActive BIT NOT NULL DEFAULT 1,
	AuthApps INT NOT NULL DEFAULT 0,
	RefreshSpeed INT NOT NULL DEFAULT 60,
	FloatControl BIT NOT NULL DEFAULT 0,
	TimeAndAttendance BIT NOT NULL DEFAULT 0,
	PerHourRate DECIMAL(10, 2) NOT NULL DEFAULT 0,
	CommCalculateExclTaxes BIT NOT NULL DEFAULT 0,
	CommInclResExtras BIT NOT NULL DEFAULT 0,
	CommInclConfExtras BIT NOT NULL DEFAULT 0,
	CommDeductCCPerc DECIMAL(5, 2) NOT NULL DEFAULT 0,
	CommPercOnPosSales DECIMAL(5, 2) NOT NULL DEFAULT 0,
	CommPercOnAccomSales DECIMAL(5, 2) NOT NULL DEFAULT 0,
	CommPercOnConfSales DECIMAL(5, 2) NOT NULL DEFAULT 0,
	DashboardItems VARCHAR(200) NOT NULL DEFAULT '',
	Fingerprint1 BLOB,
	Fingerprint2 BLOB,
	Fingerprint3 BLOB
);

CREATE TABLE SdlEmployeeGroups (
	EmployeeGroupID INTEGER PRIMARY KEY,
	GroupName VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL,
	ResponsibleEmployeeID INT
);

CREATE TABLE SxEmployeeGroupUsers (
	EmployeeGroupID INT NOT NULL,
	UserID INT NOT NULL,
	PRIMARY KEY (EmployeeGroupID, UserID)
);

CREATE TABLE SdTimeAndAttendance (
	TimeAndAttendanceID INTEGER PRIMARY KEY,
	UserID INT NOT NULL,
	DateTimeClockin DATETIME NOT NULL,
	DateTimeClockout DATETIME NOT NULL,
	ClockOutUserID INT,
	OriginalClockInDate DATETIME NOT NULL,
	OriginalClockOutDate DATETIME NOT NULL,
	ChangedClockInUserID INT,
	ChangedClockOutUserID INT
);

-- The catalog of rights that users are given, and who has which.
CREATE TABLE SdlAppSecurities (
	AppSecurityID INTEGER PRIMARY KEY,
	Header VARCHAR(50) NOT NULL,
	Name VARCHAR(50) NOT NULL,
	Description VARCHAR(200) NOT NULL
);

CREATE TABLE SxUserSecurity (
	UserID INT NOT NULL,
	AppSecurityID INT NOT NULL,
	PRIMARY KEY (UserID, AppSecurityID)
);

CREATE TABLE SdActivities (
	ActivityID INTEGER PRIMARY KEY,
	Description VARCHAR(500) NOT NULL,
	Category INT NOT NULL,
	RefID INT,
	UserID INT,
	ActionDate DATETIME NOT NULL
);

CREATE TABLE SdlTaxes (
	TaxID INTEGER PRIMARY KEY,
	Name VARCHAR(15) NOT NULL,
	Percentage FLOAT NOT NULL,
	IsActive BIT NOT NULL
);

CREATE TABLE SdlReservationTypes (
	ReservationTypeID INTEGER PRIMARY KEY,
	Code VARCHAR(15) NOT NULL,
	Description VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL,
	IsComplimentary BIT NOT NULL
);

CREATE TABLE SdlReservationReasons (
	ReservationReasonID INTEGER PRIMARY KEY,
	Description VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL
);

CREATE TABLE SdlExpenseTypes (
	ExpenseTypeID INTEGER PRIMARY KEY,
	Name VARCHAR(15) NOT NULL,
	Description VARCHAR(50) NOT NULL,
	IsCredit BIT NOT NULL,
	IsActive BIT NOT NULL,
	RepByEffDate BIT NOT NULL,
	ShowAsRefund BIT NOT NULL,
	IsTaxable BIT NOT NULL,
	TaxID INT NOT NULL
);

CREATE TABLE SdlPaymentTypes (
	PaymentTypeID INTEGER PRIMARY KEY,
	Name VARCHAR(15) NOT NULL,
	Description VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL,
	DispSelection BIT NOT NULL,
	PosSelectable BIT NOT NULL
);

CREATE TABLE SdlCashDenominations (
	CashDenominationID INTEGER PRIMARY KEY,
	CashDenominationType INT NOT NULL,
	Value DECIMAL(10, 2) NOT NULL,
	IsActive BIT NOT NULL
);

CREATE TABLE SdlLevies (
	LevyID INTEGER PRIMARY KEY,
	Name VARCHAR(15) NOT NULL,
	Description VARCHAR(50) NOT NULL,
	Amount FLOAT NOT NULL,
	AmountType INT NOT NULL,
	IsActive BIT NOT NULL,
	AccomOnly BIT NOT NULL
);

CREATE TABLE SxLevyTax (
	LevyID INT NOT NULL,
	TaxID INT NOT NULL,
	PRIMARY KEY (LevyID, TaxID)
);

CREATE TABLE SdlStorageAreas (
	StorageAreaID INTEGER PRIMARY KEY,
	Name VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL
);

CREATE TABLE SdlPOSRevenueCentres (
	POSRevenueID INTEGER PRIMARY KEY,
	Name VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL,
	Accomodation BIT NOT NULL DEFAULT 0,
	Conference BIT NOT NULL DEFAULT 0,
	POS BIT NOT NULL DEFAULT 1
);

CREATE TABLE SdPosTerminals (
	POSTerminalID INTEGER PRIMARY KEY,
	TerminalName VARCHAR(50) NOT NULL,
	TerminalNo VARCHAR(20) NOT NULL,
	IsActive BIT NOT NULL,
	RevGroup INT NOT NULL,
	Printer VARCHAR(100)
);

CREATE TABLE SxTerminalCategories (
	PosTerminalID INT NOT NULL,
	CategoryID INT NOT NULL,
	StorageAreaID INT,
	Printer VARCHAR(100),
	Printer2 VARCHAR(100),
	CombinedPrint BIT NOT NULL,
	UseRecipeStorageArea BIT NOT NULL
);

CREATE TABLE SdlPOSComments (
	POSCommentID INTEGER PRIMARY KEY,
	POSComment VARCHAR(50) NOT NULL,
	Price DECIMAL(10, 2) NOT NULL,
	Quantity INT NOT NULL,
	GroupID INT NOT NULL,
	ProductID INT NOT NULL,
	IsActive BIT NOT NULL
);

CREATE TABLE SdlConferenceSetups (
	ConferenceSetupID INTEGER PRIMARY KEY,
	ConferenceSetupTypeID INT NOT NULL,
	Description VARCHAR(100) NOT NULL,
	QTY INT NOT NULL,
	StartTime VARCHAR(5),
	IsActive BIT NOT NULL
);

CREATE TABLE SdlConferenceTypes (
	ConferenceTypeID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	Name VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL
);

CREATE TABLE SdlAttractions (
	AttractionID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	Name VARCHAR(100) NOT NULL,
	Type VARCHAR(50) NOT NULL,
	Distance DECIMAL(10, 2) NOT NULL,
	DistanceUnit VARCHAR(20) NOT NULL,
	IsActive BIT NOT NULL
);

CREATE TABLE SdlAutomateEntries (
	RuleNo INT PRIMARY KEY,
	Active BIT NOT NULL,
	SendSMS BIT NOT NULL,
	SendDOC BIT NOT NULL,
	SMSText VARCHAR(500) NOT NULL,
	DOCName VARCHAR(200) NOT NULL,
	RuleValue INT NOT NULL
);

CREATE TABLE SdlProductTypes (
	ProductTypeID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	Name VARCHAR(50) NOT NULL,
	Description VARCHAR(100) NOT NULL,
	ProductTypeType INT NOT NULL,
	IsActive BIT NOT NULL,
	IsMiniBar BIT NOT NULL,
	BlockPOS BIT NOT NULL
);

CREATE TABLE SdlProducts (
	ProductID INTEGER PRIMARY KEY,
	ProductTypeID INT NOT NULL,
	SubCategoryID INT,
	Name VARCHAR(50) NOT NULL,
	Description VARCHAR(100) NOT NULL,
	IsActive BIT NOT NULL,
	ResponsibleEmployee1ID INT,
	ResponsibleEmployee2ID INT,
	Responsible_UserID INT,
	IsTaxable BIT NOT NULL DEFAULT 0,
	NeverSold BIT NOT NULL DEFAULT 0,
	CanBePurchased BIT NOT NULL DEFAULT 0,
	Purchased BIT NOT NULL DEFAULT 0
);

CREATE TABLE SdNotes (
	NoteID INTEGER PRIMARY KEY,
	EmployeeGroupID INT,
	Reminded BIT NOT NULL DEFAULT 0
);

CREATE TABLE SdPOSTabs (
	POSTabID INTEGER PRIMARY KEY,
	UserID INT,
	Closed BIT NOT NULL DEFAULT 0
);

CREATE TABLE SdTransactions (
	TransactionID INTEGER PRIMARY KEY,
	ProductID INT,
	PaymentTypeID INT,
	ExpenseTypeID INT,
	LevyID INT,
	POSTerminalIDs VARCHAR(20)
);

-- The GL codes of what is posted, and the accounts that they map to for the accounting system.
CREATE TABLE SdlGLCodes (
	GLCodeID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	ProductID INT,
	Purchase_ProductID INT,
	LevyID INT,
	PaymentTypeID INT,
	ExpenseTypeID INT,
	GLAccount VARCHAR(20) NOT NULL,
	GLAccountDescription VARCHAR(50) NOT NULL,
	AccountingSystem VARCHAR(50),
	DefaultAccount VARCHAR(20),
	GenerateReversal BIT NOT NULL,
	ReverseAccount VARCHAR(20),
	GLPastelID INT,
	InternalGUID VARCHAR(36)
);

CREATE TABLE SdlGLAccounts (
	GLAccount VARCHAR(20) PRIMARY KEY,
	GLAccountDescription VARCHAR(50) NOT NULL,
	UserID INT,
	DateUpdated DATETIME NOT NULL
);

-- C. Products, types and rates

CREATE TABLE SxProductTypeTax (
	ProductTypeID INT NOT NULL,
	TaxID INT NOT NULL,
	PRIMARY KEY (ProductTypeID, TaxID)
);

-- D. Contacts, accounts, notes and profiles

-- E. Reservations

-- F. Invoices, payments and transactions

-- G. Stock, purchasing and recipes

-- H. Internet, channels and guest online

-- I. Venue settings

-- The settings of the venue form (SdlVenueInfo); POSRemoteRes is kept in three columns.
ALTER TABLE SdVenues ADD COLUMN Name VARCHAR(100) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN MerchantNumber VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN CompanyRegNumber VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN VATRegNo VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN EmailManager VARCHAR(100) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN WebSite VARCHAR(100) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN AccountNumber VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN TelAfterHours VARCHAR(20) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN TelBusiness VARCHAR(20) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN TelFax VARCHAR(20) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN Longitude VARCHAR(10) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN Latitude VARCHAR(10) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN VenueType VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN SkinType INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN DefaultCountryID INT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN DefaultTitleID INT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN ExportPath VARCHAR(250) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN InterfaceUserID INT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN LogoImageID INT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN MapImageID INT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN BrochureImageID INT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN WatermarkImageID INT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN BankName VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN BankBranchName VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN BankBranchCode VARCHAR(10) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN BankAccountHolder VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN BankAccountNumber VARCHAR(30) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN BankSwiftCode VARCHAR(20) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN BankAccountTypeID INT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN TimeArrive VARCHAR(5) NOT NULL DEFAULT '14:00';
ALTER TABLE SdVenues ADD COLUMN TimeDepart VARCHAR(5) NOT NULL DEFAULT '10:00';
ALTER TABLE SdVenues ADD COLUMN CMSTimeArrive VARCHAR(5) NOT NULL DEFAULT '08:00';
ALTER TABLE SdVenues ADD COLUMN CMSTimeDepart VARCHAR(5) NOT NULL DEFAULT '17:00';
ALTER TABLE SdVenues ADD COLUMN CMSStartMonday BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN DefaultCMSCalenderView INT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN BreakFastEnd VARCHAR(5) NOT NULL DEFAULT '10:00';
ALTER TABLE SdVenues ADD COLUMN LunchEnd VARCHAR(5) NOT NULL DEFAULT '14:00';
ALTER TABLE SdVenues ADD COLUMN DinnerStart VARCHAR(5) NOT NULL DEFAULT '18:00';
ALTER TABLE SdVenues ADD COLUMN DinnerEnd VARCHAR(5) NOT NULL DEFAULT '22:00';
ALTER TABLE SdVenues ADD COLUMN Child1Text VARCHAR(8) NOT NULL DEFAULT 'Child1';
ALTER TABLE SdVenues ADD COLUMN Child2Text VARCHAR(8) NOT NULL DEFAULT 'Child2';
ALTER TABLE SdVenues ADD COLUMN Child3Text VARCHAR(8) NOT NULL DEFAULT 'Child3';
ALTER TABLE SdVenues ADD COLUMN ReservationText1 VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN ReservationText2 VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN ReservationText3 VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN ReservationText4 VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN ContactText1 VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN ContactText2 VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN ResResponsibleText VARCHAR(40) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN TentativeText VARCHAR(40) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN AllocationDays INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN SingleGroupContact BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN SaveCancelAsNoShow BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN SmallRemarksBox BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ResetReserColor BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ForceRateAsk BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN BOSinCMS BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN PrintNotePad BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN GenAccommFromRates BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN AutoCancelReservations BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceOnCheckIn BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceContactText1 BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceContactText2 BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceBussinessSource BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceCarReg1 BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceEmail BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceFax BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceFname BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceLname BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceMobile BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceNationality BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceReason BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceReservationText1 BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceReservationText2 BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceReservationText3 BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceReservationText4 BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceVoucherNumber BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceTelNo BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN EnforceProvinceState BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN DepositPercentage FLOAT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN DepositDue INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN DepositDateType INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN DepositAccomOnly BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ConfDepositPercentage FLOAT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ConfDepositDue INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ConfDepositAccomConfOnly BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ForceDeposit BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ForceDepositPayment BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN DepositLessComm BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN CancellationPolicy VARCHAR(2000) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN CancellationPolicyConference VARCHAR(2000) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN YearEnd INT NOT NULL DEFAULT 2;
ALTER TABLE SdVenues ADD COLUMN ForceDayEndDays INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ForceCashupsBeforeDayEnd BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN PermitActiveOutDayEnd BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN PermitInHouseCheckedOutOnly BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN PromptCashup BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN AutomateTrans INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN GenerateAllDays BIT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN CMSAutomateAccomChg BIT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN CMSAutomateConfChg BIT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN PastelCategory INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN PastelCompanyID INT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN Pastel_UseLiveSystem BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN PastelExcludePayments BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN AccountingCompanyName VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN SageUserName VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN SagePassword VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN PrimaryTaxCode INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN LongStayTaxCode INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ZeroRatedTaxCode INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN StandardAccommodationTaxCode INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN BadDebtTaxCode INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN GDCCharacter VARCHAR(1) NOT NULL DEFAULT 'A';
ALTER TABLE SdVenues ADD COLUMN AllowTransReverseAny BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN AllowTransEditAny BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN AllowInvoiceCancel BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN CancelReservationWithPayments BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN AllowCheckOutWithoutInvoice BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN AllowCheckOutWithBalance BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ManageByInvoiceControl BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ProtectInvoices BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ProtectReports BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ForceTaxSelection BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN CommOnAccomOnly BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN FixCommission BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN CurrencyNumber INT NOT NULL DEFAULT 710;
ALTER TABLE SdVenues ADD COLUMN ForeignCurrencyID INT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN ActivateForeignCurrency BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ServerNo INT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN ContactDatabaseName VARCHAR(100) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN IDPrefix INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ReplicateOptionsMaster INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ReplicateOptionsSlave1 INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ReplicateOptionsSlave2 INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ProformaFormat INT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN InvoiceFormat INT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN DepositFormat INT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN QuotationFormat INT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN WaitlistFormat INT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN WordProformaTemplate INT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN WordInvoiceTemplate INT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN WordDepositTemplate INT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN WordQuotationTemplate INT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN WordWaitlistTemplate INT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN InvoiceHeader VARCHAR(100) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN ProFormaHeader VARCHAR(100) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN DepositHeader VARCHAR(100) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN WaitlistHeader VARCHAR(100) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN QuotationHeader VARCHAR(100) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN InvoiceMessage VARCHAR(2000) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN ProFormaMessage VARCHAR(2000) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN DepositMessage VARCHAR(2000) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN WaitlistMessage VARCHAR(2000) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN QuotationMessage VARCHAR(2000) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN InvoiceBanking BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ProFormaBanking BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN DepositBanking BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN WaitlistBanking BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN QuotationBanking BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN InvoiceCancel BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ProFormaCancel BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN DepositCancel BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN WaitlistCancel BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN QuotationCancel BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN InvoicePackage BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ProFormaPackage BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN DepositPackage BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN WaitlistPackage BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN QuotationPackage BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ShowSubTotals BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ShowCustomHeader BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ShowSummary BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ShowRatePDF BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ConvertCustomDocsPDF BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN LevyHeading VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN ReportServers VARCHAR(2000) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN BirthdayMessage VARCHAR(2000) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN BirthdayEmailSubject VARCHAR(100) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN AnniversaryMessage VARCHAR(2000) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN AnniversaryEmailSubject VARCHAR(100) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN GOSMsgCellNo VARCHAR(20) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN GOAText VARCHAR(2000) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN IndemnityText VARCHAR(2000) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN BlockPos BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ActiveOutsInPOS BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN ManageRESGratuities BIT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN ManagePOSGratuities BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN AllocateSupervisorPaymentsToWaiter BIT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN POSRemoteResIPAddress VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN POSRemoteResIPPort INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN POSRemoteResPostCasualSales BIT NOT NULL DEFAULT 1;
ALTER TABLE SdVenues ADD COLUMN NightsBridgeBBID VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN In1UserName VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN In1Password VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN In1HotelCode VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN eResPort INT NOT NULL DEFAULT 0;
ALTER TABLE SdVenues ADD COLUMN eResIPAddress VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN eResUserName VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN eResPassword VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN eResHotelCode VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN PayNowID INT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN PayGateCompanyID BIGINT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN PayGatePassword VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN ZapperMerchantID BIGINT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN ZapperSiteID BIGINT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN ZapperKey VARCHAR(36) NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
ALTER TABLE SdVenues ADD COLUMN ZapperToken VARCHAR(36) NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
ALTER TABLE SdVenues ADD COLUMN ZapperIP VARCHAR(50) NOT NULL DEFAULT '';
ALTER TABLE SdVenues ADD COLUMN ZapperPort INT NOT NULL DEFAULT -1;
ALTER TABLE SdVenues ADD COLUMN ZapperCurrencyID INT NOT NULL DEFAULT -1;

-- The venue's interfaces to other systems (SdlInterfaces): one row a venue.
CREATE TABLE SdInterfaces (
	VenueID INTEGER PRIMARY KEY,
	CRSAddress VARCHAR(250) NOT NULL DEFAULT '',
	CRSTimerSpeed INT NOT NULL DEFAULT 5,
	CRSSync BIT NOT NULL DEFAULT 0,
	AutoMoveTempBookings BIT NOT NULL DEFAULT 0,
	ESDActive BIT NOT NULL DEFAULT 0,
	ESDDeviceID INT NOT NULL DEFAULT 0,
	ESDPosSerialNumber VARCHAR(50) NOT NULL DEFAULT '',
	ESDPosVendor VARCHAR(50) NOT NULL DEFAULT '',
	ESDHostName VARCHAR(100) NOT NULL DEFAULT '',
	ESDPort INT NOT NULL DEFAULT -1,
	ESDStartDate DATETIME NOT NULL DEFAULT '1753-01-01 00:00:00',
	SurveyEmailAddress VARCHAR(250) NOT NULL DEFAULT '',
	EstID INT NOT NULL DEFAULT -1,
	eGuestSurvUID INT NOT NULL DEFAULT -1,
	eGuestSurvPDW VARCHAR(250) NOT NULL DEFAULT '',
	RevinateUsername VARCHAR(50) NOT NULL DEFAULT '',
	RevinatePassword VARCHAR(50) NOT NULL DEFAULT '',
	EverlyticUserName VARCHAR(100) NOT NULL DEFAULT '',
	EverlyticAPIKey VARCHAR(100) NOT NULL DEFAULT '',
	BDCReviewUserID INT NOT NULL DEFAULT -1
);

-- The venue's currencies (its foreign currency) and the ISO 4217 list they are chosen from.
CREATE TABLE SdlCurrencies (
	CurrencyID INTEGER PRIMARY KEY,
	CurrencyNumber INT NOT NULL,
	Name VARCHAR(50) NOT NULL,
	Symbol VARCHAR(5) NOT NULL,
	ExchangeRate DECIMAL(12, 4) NOT NULL
);

CREATE TABLE SlCurrencyCodes (
	Number INTEGER PRIMARY KEY,
	Code VARCHAR(3) NOT NULL,
	Name VARCHAR(50) NOT NULL,
	Symbol VARCHAR(5) NOT NULL
);

-- Images (the venue's logo, map, brochure and watermark), kept as PNG.
CREATE TABLE SdImages (
	ImageID INTEGER PRIMARY KEY,
	Image BLOB NOT NULL
);

-- How many days after its deposit's due date a provisional reservation is cancelled by itself.
CREATE TABLE SdlAutoCancelReservations (
	VenueID INTEGER PRIMARY KEY,
	DaysAfterDepositDue INT NOT NULL
);

-- The countries and titles that the venue's defaults are chosen from (the contact forms share them).
CREATE TABLE IF NOT EXISTS SlCountries (
	CountryID INTEGER PRIMARY KEY,
	Name VARCHAR(50) NOT NULL
);

CREATE TABLE IF NOT EXISTS SdlTitles (
	TitleID INTEGER PRIMARY KEY,
	Name VARCHAR(20) NOT NULL,
	IsActive BIT NOT NULL
);

-- The stand-in of the CRS web service (stubs/PMS2WEB): the address it is given.
CREATE TABLE PMS2WebService (
	Url VARCHAR(250) NOT NULL
);

-- A new database: one venue, its super user, the tax that levies and expenses are taxed by, and
-- what the forms choose from but cannot make.
INSERT INTO SdVenues (VenueID, CompanyName) VALUES (1, 'Semper Hotel');
INSERT INTO SdUsers (UserID, VenueID, Firstname, Lastname, Username, IsSuperUser, AuthApps) VALUES (1, 1, 'Super', 'User', 'super', 1, 18818);
INSERT INTO SdlTaxes (TaxID, Name, Percentage, IsActive) VALUES (1, 'VAT', 15, 1);
-- No form makes storage areas or POS revenue centres: the venue starts with these.
INSERT INTO SdlStorageAreas (StorageAreaID, Name, IsActive) VALUES (1, 'Main Store', 1);
INSERT INTO SdlStorageAreas (StorageAreaID, Name, IsActive) VALUES (2, 'Bar Store', 1);
INSERT INTO SdlPOSRevenueCentres (POSRevenueID, Name, IsActive) VALUES (1, 'Restaurant', 1);
INSERT INTO SdlPOSRevenueCentres (POSRevenueID, Name, IsActive) VALUES (2, 'Bar', 1);

-- Rows of the areas that a new database needs.
-- C. Products, types and rates
-- D. Contacts, accounts, notes and profiles
-- E. Reservations
-- F. Invoices, payments and transactions
-- G. Stock, purchasing and recipes
-- H. Internet, channels and guest online
-- I. Venue settings
-- The venue's default country and title for new guests.
UPDATE SdVenues SET DefaultCountryID = 1, DefaultTitleID = 1 WHERE VenueID = 1;
INSERT INTO SdInterfaces (VenueID) VALUES (1);
INSERT INTO PMS2WebService (Url) VALUES ('');
INSERT INTO SlCurrencyCodes (Number, Code, Name, Symbol) VALUES
	(710, 'ZAR', 'South African Rand', 'R'),
	(840, 'USD', 'US Dollar', '$'),
	(978, 'EUR', 'Euro', '€'),
	(826, 'GBP', 'Pound Sterling', '£'),
	(516, 'NAD', 'Namibian Dollar', 'N$'),
	(72, 'BWP', 'Botswana Pula', 'P'),
	(404, 'KES', 'Kenyan Shilling', 'KSh'),
	(36, 'AUD', 'Australian Dollar', 'A$');
INSERT OR IGNORE INTO SlCountries (CountryID, Name) VALUES
	(1, 'South Africa'), (2, 'Namibia'), (3, 'Botswana'), (4, 'Kenya'), (5, 'United Kingdom'), (6, 'United States'), (7, 'Germany'), (8, 'Australia');
INSERT OR IGNORE INTO SdlTitles (TitleID, Name, IsActive) VALUES
	(1, 'Mr', 1), (2, 'Mrs', 1), (3, 'Ms', 1), (4, 'Dr', 1), (5, 'Prof', 1);

-- The rights that the forms check.
INSERT INTO SdlAppSecurities (AppSecurityID, Header, Name, Description) VALUES
	(110, 'Invoices', 'Invoices', 'View and print invoices'),
	(200, 'Reservations', 'Edit reservation', 'Change a reservation from its menu'),
	(201, 'Reservations', 'Check in', 'Check a reservation in from its menu'),
	(202, 'Reservations', 'Check out', 'Check a reservation out from its menu'),
	(203, 'Reservations', 'Move reservation', 'Move a reservation to another room or date'),
	(204, 'Reservations', 'Cancel reservation', 'Cancel a reservation'),
	(205, 'Reservations', 'Group reservations', 'Work on the reservations of a group'),
	(206, 'Reservations', 'Split reservation', 'Split a reservation'),
	(302, 'Front Desk', 'Quick check in', 'Check reservations in'),
	(303, 'Front Desk', 'Quick check out', 'Check reservations out'),
	(305, 'Setup & Admin', 'Invoice layout', 'Configure the invoice layouts'),
	(306, 'Front Desk', 'No shows', 'Mark reservations as no shows'),
	(308, 'Invoices', 'Uninvoiced', 'View the transactions not invoiced'),
	(310, 'Front Desk', 'Reservation status', 'Change the status of a reservation'),
	(401, 'General', 'Reminders', 'View birthdays, anniversaries and reminders'),
	(405, 'Contacts', 'Contacts', 'Add and change contacts'),
	(502, 'Reservations', 'Quick book', 'Book rooms through the quick book'),
	(504, 'Accounts', 'Accounts', 'Add and change accounts'),
	(507, 'Contacts', 'Contact history', 'View the reservations of a contact'),
	(513, 'Reservations', 'Send SMS', 'Send an SMS to a guest'),
	(517, 'Reservations', 'Copy reservations', 'Copy a reservation or conference'),
	(518, 'Front Desk', 'Room status', 'Change the status of a room'),
	(520, 'Front Desk', 'Out of order', 'Put a room out of order'),
	(603, 'Reservations', 'Restore cancelled', 'Restore a cancelled reservation'),
	(607, 'Reservations', 'Online reservations', 'Accept online reservations'),
	(713, 'Setup & Admin', 'Venue settings', 'Change the venue settings'),
	(714, 'Time & Attendance', 'Clock out users', 'Clock other users out'),
	(715, 'Time & Attendance', 'Change clock times', 'Change clock in and out times'),
	(716, 'Time & Attendance', 'Time & Attendance report', 'View the hours worked'),
	(800, 'Transactions', 'Charges', 'Charge products to accounts and reservations'),
	(809, 'Invoices', 'Void invoice', 'Void an invoice'),
	(810, 'Invoices', 'Write off', 'Write off part of an invoice'),
	(811, 'Invoices', 'Credit note', 'Make a credit note'),
	(812, 'Invoices', 'Invoice transactions', 'View the transactions of an invoice'),
	(813, 'Invoices', 'Invoice date', 'Change the date of an invoice'),
	(815, 'Invoices', 'Pro forma invoice', 'Print pro forma invoices'),
	(818, 'Transactions', 'Payments', 'Take payments'),
	(820, 'Setup & Admin', 'GL codes', 'Edit the general-ledger codes'),
	(917, 'Stock', 'Goods received', 'Receive goods');
