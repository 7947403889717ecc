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
	AllowSMSWebservice BIT NOT NULL DEFAULT 0,
	DefaultRateNameID INT NOT NULL DEFAULT 2,
	VenueType VARCHAR(20) NOT NULL DEFAULT 'Hotel',
	CMSTimeArrive VARCHAR(5) NOT NULL DEFAULT '08:00',
	CMSTimeDepart VARCHAR(5) NOT NULL DEFAULT '17:00',
	Name VARCHAR(100) NOT NULL DEFAULT '',
	MerchantNumber VARCHAR(50) NOT NULL DEFAULT '',
	CompanyRegNumber VARCHAR(50) NOT NULL DEFAULT '',
	VATRegNo VARCHAR(50) NOT NULL DEFAULT '',
	EmailManager VARCHAR(100) NOT NULL DEFAULT '',
	WebSite VARCHAR(100) NOT NULL DEFAULT '',
	AccountNumber VARCHAR(50) NOT NULL DEFAULT '',
	TelAfterHours VARCHAR(20) NOT NULL DEFAULT '',
	TelBusiness VARCHAR(20) NOT NULL DEFAULT '',
	TelFax VARCHAR(20) NOT NULL DEFAULT '',
	Longitude FLOAT NOT NULL DEFAULT 0,
	Latitude FLOAT NOT NULL DEFAULT 0,
	SkinType INT NOT NULL DEFAULT 0,
	DefaultCountryID INT NOT NULL DEFAULT -1,
	DefaultTitleID INT NOT NULL DEFAULT -1,
	ExportPath VARCHAR(250) NOT NULL DEFAULT '',
	InterfaceUserID INT NOT NULL DEFAULT -1,
	LogoImageID INT NOT NULL DEFAULT -1,
	MapImageID INT NOT NULL DEFAULT -1,
	BrochureImageID INT NOT NULL DEFAULT -1,
	WatermarkImageID INT NOT NULL DEFAULT -1,
	BankName VARCHAR(50) NOT NULL DEFAULT '',
	BankBranchName VARCHAR(50) NOT NULL DEFAULT '',
	BankBranchCode VARCHAR(10) NOT NULL DEFAULT '',
	BankAccountHolder VARCHAR(50) NOT NULL DEFAULT '',
	BankAccountNumber VARCHAR(30) NOT NULL DEFAULT '',
	BankSwiftCode VARCHAR(20) NOT NULL DEFAULT '',
	BankAccountTypeID INT NOT NULL DEFAULT -1,
	TimeArrive VARCHAR(5) NOT NULL DEFAULT '14:00',
	TimeDepart VARCHAR(5) NOT NULL DEFAULT '10:00',
	CMSStartMonday BIT NOT NULL DEFAULT 0,
	DefaultCMSCalenderView INT NOT NULL DEFAULT 1,
	BreakFastEnd VARCHAR(5) NOT NULL DEFAULT '10:00',
	LunchEnd VARCHAR(5) NOT NULL DEFAULT '14:00',
	DinnerStart VARCHAR(5) NOT NULL DEFAULT '18:00',
	DinnerEnd VARCHAR(5) NOT NULL DEFAULT '22:00',
	Child1Text VARCHAR(8) NOT NULL DEFAULT 'Child1',
	Child2Text VARCHAR(8) NOT NULL DEFAULT 'Child2',
	Child3Text VARCHAR(8) NOT NULL DEFAULT 'Child3',
	ReservationText1 VARCHAR(50) NOT NULL DEFAULT '',
	ReservationText2 VARCHAR(50) NOT NULL DEFAULT '',
	ReservationText3 VARCHAR(50) NOT NULL DEFAULT '',
	ReservationText4 VARCHAR(50) NOT NULL DEFAULT '',
	ContactText1 VARCHAR(50) NOT NULL DEFAULT '',
	ContactText2 VARCHAR(50) NOT NULL DEFAULT '',
	ResResponsibleText VARCHAR(40) NOT NULL DEFAULT '',
	TentativeText VARCHAR(40) NOT NULL DEFAULT '',
	AllocationDays INT NOT NULL DEFAULT 0,
	SingleGroupContact BIT NOT NULL DEFAULT 0,
	SaveCancelAsNoShow BIT NOT NULL DEFAULT 0,
	SmallRemarksBox BIT NOT NULL DEFAULT 0,
	ResetReserColor BIT NOT NULL DEFAULT 0,
	ForceRateAsk BIT NOT NULL DEFAULT 0,
	BOSinCMS BIT NOT NULL DEFAULT 0,
	PrintNotePad BIT NOT NULL DEFAULT 0,
	GenAccommFromRates BIT NOT NULL DEFAULT 0,
	AutoCancelReservations BIT NOT NULL DEFAULT 0,
	EnforceOnCheckIn BIT NOT NULL DEFAULT 0,
	EnforceContactText1 BIT NOT NULL DEFAULT 0,
	EnforceContactText2 BIT NOT NULL DEFAULT 0,
	EnforceBussinessSource BIT NOT NULL DEFAULT 0,
	EnforceCarReg1 BIT NOT NULL DEFAULT 0,
	EnforceEmail BIT NOT NULL DEFAULT 0,
	EnforceFax BIT NOT NULL DEFAULT 0,
	EnforceFname BIT NOT NULL DEFAULT 0,
	EnforceLname BIT NOT NULL DEFAULT 0,
	EnforceMobile BIT NOT NULL DEFAULT 0,
	EnforceNationality BIT NOT NULL DEFAULT 0,
	EnforceReason BIT NOT NULL DEFAULT 0,
	EnforceReservationText1 BIT NOT NULL DEFAULT 0,
	EnforceReservationText2 BIT NOT NULL DEFAULT 0,
	EnforceReservationText3 BIT NOT NULL DEFAULT 0,
	EnforceReservationText4 BIT NOT NULL DEFAULT 0,
	EnforceVoucherNumber BIT NOT NULL DEFAULT 0,
	EnforceTelNo BIT NOT NULL DEFAULT 0,
	EnforceProvinceState BIT NOT NULL DEFAULT 0,
	DepositPercentage FLOAT NOT NULL DEFAULT 0,
	DepositDue INT NOT NULL DEFAULT 0,
	DepositDateType INT NOT NULL DEFAULT 0,
	DepositAccomOnly BIT NOT NULL DEFAULT 0,
	ConfDepositPercentage FLOAT NOT NULL DEFAULT 0,
	ConfDepositDue INT NOT NULL DEFAULT 0,
	ConfDepositAccomConfOnly BIT NOT NULL DEFAULT 0,
	ForceDeposit BIT NOT NULL DEFAULT 0,
	ForceDepositPayment BIT NOT NULL DEFAULT 0,
	DepositLessComm BIT NOT NULL DEFAULT 0,
	CancellationPolicy VARCHAR(2000) NOT NULL DEFAULT '',
	CancellationPolicyConference VARCHAR(2000) NOT NULL DEFAULT '',
	YearEnd INT NOT NULL DEFAULT 2,
	ForceDayEndDays INT NOT NULL DEFAULT 0,
	ForceCashupsBeforeDayEnd BIT NOT NULL DEFAULT 0,
	PermitActiveOutDayEnd BIT NOT NULL DEFAULT 0,
	PermitInHouseCheckedOutOnly BIT NOT NULL DEFAULT 0,
	PromptCashup BIT NOT NULL DEFAULT 0,
	AutomateTrans INT NOT NULL DEFAULT 0,
	GenerateAllDays BIT NOT NULL DEFAULT 1,
	CMSAutomateAccomChg BIT NOT NULL DEFAULT 1,
	CMSAutomateConfChg BIT NOT NULL DEFAULT 1,
	PastelCategory INT NOT NULL DEFAULT 0,
	PastelCompanyID INT NOT NULL DEFAULT -1,
	Pastel_UseLiveSystem BIT NOT NULL DEFAULT 0,
	PastelExcludePayments BIT NOT NULL DEFAULT 0,
	AccountingCompanyName VARCHAR(50) NOT NULL DEFAULT '',
	SageUserName VARCHAR(50) NOT NULL DEFAULT '',
	SagePassword VARCHAR(50) NOT NULL DEFAULT '',
	PrimaryTaxCode INT NOT NULL DEFAULT 0,
	LongStayTaxCode INT NOT NULL DEFAULT 0,
	ZeroRatedTaxCode INT NOT NULL DEFAULT 0,
	StandardAccommodationTaxCode INT NOT NULL DEFAULT 0,
	BadDebtTaxCode INT NOT NULL DEFAULT 0,
	GDCCharacter VARCHAR(1) NOT NULL DEFAULT 'A',
	AllowTransReverseAny BIT NOT NULL DEFAULT 0,
	AllowTransEditAny BIT NOT NULL DEFAULT 0,
	AllowInvoiceCancel BIT NOT NULL DEFAULT 0,
	CancelReservationWithPayments BIT NOT NULL DEFAULT 0,
	AllowCheckOutWithoutInvoice BIT NOT NULL DEFAULT 0,
	AllowCheckOutWithBalance BIT NOT NULL DEFAULT 0,
	ManageByInvoiceControl BIT NOT NULL DEFAULT 0,
	ProtectInvoices BIT NOT NULL DEFAULT 0,
	ProtectReports BIT NOT NULL DEFAULT 0,
	ForceTaxSelection BIT NOT NULL DEFAULT 0,
	CommOnAccomOnly BIT NOT NULL DEFAULT 0,
	FixCommission BIT NOT NULL DEFAULT 0,
	CurrencyNumber INT NOT NULL DEFAULT 710,
	ForeignCurrencyID INT NOT NULL DEFAULT -1,
	ActivateForeignCurrency BIT NOT NULL DEFAULT 0,
	ServerNo INT NOT NULL DEFAULT 1,
	ContactDatabaseName VARCHAR(100) NOT NULL DEFAULT '',
	IDPrefix INT NOT NULL DEFAULT 0,
	ReplicateOptionsMaster INT NOT NULL DEFAULT 0,
	ReplicateOptionsSlave1 INT NOT NULL DEFAULT 0,
	ReplicateOptionsSlave2 INT NOT NULL DEFAULT 0,
	ProformaFormat INT NOT NULL DEFAULT 1,
	InvoiceFormat INT NOT NULL DEFAULT 1,
	DepositFormat INT NOT NULL DEFAULT 1,
	QuotationFormat INT NOT NULL DEFAULT 1,
	WaitlistFormat INT NOT NULL DEFAULT 1,
	WordProformaTemplate INT NOT NULL DEFAULT 1,
	WordInvoiceTemplate INT NOT NULL DEFAULT 1,
	WordDepositTemplate INT NOT NULL DEFAULT 1,
	WordQuotationTemplate INT NOT NULL DEFAULT 1,
	WordWaitlistTemplate INT NOT NULL DEFAULT 1,
	InvoiceHeader VARCHAR(100) NOT NULL DEFAULT '',
	ProFormaHeader VARCHAR(100) NOT NULL DEFAULT '',
	DepositHeader VARCHAR(100) NOT NULL DEFAULT '',
	WaitlistHeader VARCHAR(100) NOT NULL DEFAULT '',
	QuotationHeader VARCHAR(100) NOT NULL DEFAULT '',
	InvoiceMessage VARCHAR(2000) NOT NULL DEFAULT '',
	ProFormaMessage VARCHAR(2000) NOT NULL DEFAULT '',
	DepositMessage VARCHAR(2000) NOT NULL DEFAULT '',
	WaitlistMessage VARCHAR(2000) NOT NULL DEFAULT '',
	QuotationMessage VARCHAR(2000) NOT NULL DEFAULT '',
	InvoiceBanking BIT NOT NULL DEFAULT 0,
	ProFormaBanking BIT NOT NULL DEFAULT 0,
	DepositBanking BIT NOT NULL DEFAULT 0,
	WaitlistBanking BIT NOT NULL DEFAULT 0,
	QuotationBanking BIT NOT NULL DEFAULT 0,
	InvoiceCancel BIT NOT NULL DEFAULT 0,
	ProFormaCancel BIT NOT NULL DEFAULT 0,
	DepositCancel BIT NOT NULL DEFAULT 0,
	WaitlistCancel BIT NOT NULL DEFAULT 0,
	QuotationCancel BIT NOT NULL DEFAULT 0,
	InvoicePackage BIT NOT NULL DEFAULT 0,
	ProFormaPackage BIT NOT NULL DEFAULT 0,
	DepositPackage BIT NOT NULL DEFAULT 0,
	WaitlistPackage BIT NOT NULL DEFAULT 0,
	QuotationPackage BIT NOT NULL DEFAULT 0,
	ShowSubTotals BIT NOT NULL DEFAULT 0,
	ShowCustomHeader BIT NOT NULL DEFAULT 0,
	ShowSummary BIT NOT NULL DEFAULT 0,
	ShowRatePDF BIT NOT NULL DEFAULT 0,
	ConvertCustomDocsPDF BIT NOT NULL DEFAULT 0,
	LevyHeading VARCHAR(50) NOT NULL DEFAULT '',
	ReportServers VARCHAR(2000) NOT NULL DEFAULT '',
	BirthdayMessage VARCHAR(2000) NOT NULL DEFAULT '',
	BirthdayEmailSubject VARCHAR(100) NOT NULL DEFAULT '',
	AnniversaryMessage VARCHAR(2000) NOT NULL DEFAULT '',
	AnniversaryEmailSubject VARCHAR(100) NOT NULL DEFAULT '',
	GOSMsgCellNo VARCHAR(20) NOT NULL DEFAULT '',
	GOAText VARCHAR(2000) NOT NULL DEFAULT '',
	IndemnityText VARCHAR(2000) NOT NULL DEFAULT '',
	BlockPos BIT NOT NULL DEFAULT 0,
	ActiveOutsInPOS BIT NOT NULL DEFAULT 0,
	ManageRESGratuities BIT NOT NULL DEFAULT 1,
	ManagePOSGratuities BIT NOT NULL DEFAULT 0,
	AllocateSupervisorPaymentsToWaiter BIT NOT NULL DEFAULT 0,
	POSRemoteResIPAddress VARCHAR(50) NOT NULL DEFAULT '',
	POSRemoteResIPPort INT NOT NULL DEFAULT 0,
	POSRemoteResPostCasualSales BIT NOT NULL DEFAULT 1,
	NightsBridgeBBID VARCHAR(50) NOT NULL DEFAULT '',
	In1UserName VARCHAR(50) NOT NULL DEFAULT '',
	In1Password VARCHAR(50) NOT NULL DEFAULT '',
	In1HotelCode VARCHAR(50) NOT NULL DEFAULT '',
	eResPort INT NOT NULL DEFAULT 0,
	eResIPAddress VARCHAR(50) NOT NULL DEFAULT '',
	eResUserName VARCHAR(50) NOT NULL DEFAULT '',
	eResPassword VARCHAR(50) NOT NULL DEFAULT '',
	eResHotelCode VARCHAR(50) NOT NULL DEFAULT '',
	PayNowID INT NOT NULL DEFAULT -1,
	PayGateCompanyID BIGINT NOT NULL DEFAULT -1,
	PayGatePassword VARCHAR(50) NOT NULL DEFAULT '',
	ZapperMerchantID BIGINT NOT NULL DEFAULT -1,
	ZapperSiteID BIGINT NOT NULL DEFAULT -1,
	ZapperKey VARCHAR(36) NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000',
	ZapperToken VARCHAR(36) NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000',
	ZapperIP VARCHAR(50) NOT NULL DEFAULT '',
	ZapperPort INT NOT NULL DEFAULT -1,
	ZapperCurrencyID INT NOT NULL DEFAULT -1,
	AccountID INT,
	AddressPostalAddress VARCHAR(200) NOT NULL DEFAULT '',
	AddressPostalCity VARCHAR(50) NOT NULL DEFAULT '',
	AddressPostalCntryID INT,
	AddressPostalProv VARCHAR(50) NOT NULL DEFAULT '',
	AddressPostalCode VARCHAR(10) NOT NULL DEFAULT '',
	AddressWorkAddress VARCHAR(200) NOT NULL DEFAULT '',
	AddressWorkCity VARCHAR(50) NOT NULL DEFAULT '',
	AddressWorkCntryID INT,
	AddressWorkProv VARCHAR(50) NOT NULL DEFAULT '',
	AddressWorkCode VARCHAR(10) NOT NULL DEFAULT '',
	-- H. Internet: what the venue shows on the internet (lists are kept a line an item).
	DefaultReservationRateNameID INT NOT NULL DEFAULT 2,
	Location VARCHAR(1000) NOT NULL DEFAULT '',
	FacilitiesProvided VARCHAR(2000) NOT NULL DEFAULT '',
	ExtWebsites VARCHAR(1000) NOT NULL DEFAULT '',
	SinglesFrom DECIMAL(10, 2) NOT NULL DEFAULT 0,
	DormsFrom DECIMAL(10, 2) NOT NULL DEFAULT 0,
	SharingFrom DECIMAL(10, 2) NOT NULL DEFAULT 0,
	StarGrading INT NOT NULL DEFAULT -1,
	MainImageID INT NOT NULL DEFAULT -1,
	SmallImageID INT NOT NULL DEFAULT -1,
	RoomsImageID INT NOT NULL DEFAULT -1,
	FacilitiesImageID INT NOT NULL DEFAULT -1,
	WebDescription VARCHAR(4000) NOT NULL DEFAULT '',
	TermsAndConditions VARCHAR(4000) NOT NULL DEFAULT '',
	WebCancellationPolicy VARCHAR(2000) NOT NULL DEFAULT '',
	ChildPolicy VARCHAR(1000) NOT NULL DEFAULT '',
	WebDescriptionShort VARCHAR(500) NOT NULL DEFAULT '',
	LanguagesSpoken VARCHAR(500) NOT NULL DEFAULT '',
	Attractions VARCHAR(2000) NOT NULL DEFAULT '',
	EventsActivities VARCHAR(2000) NOT NULL DEFAULT '',
	Directions VARCHAR(4000) NOT NULL DEFAULT '',
	AirportName VARCHAR(50) NOT NULL DEFAULT '',
	DistFromAirport VARCHAR(10) NOT NULL DEFAULT '',
	MaxGuests INT NOT NULL DEFAULT 0,
	EnforceOnlineModeOfTravel BIT NOT NULL DEFAULT 0,
	EnforceOnlineBusinessSource BIT NOT NULL DEFAULT 0,
	eGuestTextLordalia VARCHAR(2000) NOT NULL DEFAULT '',
	PromptReason BIT NOT NULL DEFAULT 0,
	InvoiceDescAcc VARCHAR(100) NOT NULL DEFAULT '',
	InvoiceDescNonAcc VARCHAR(100) NOT NULL DEFAULT '',
	InvoiceShowRateNameAcc BIT NOT NULL DEFAULT 0,
	InvoiceShowRateNameNonAcc BIT NOT NULL DEFAULT 0,
	InvoiceSummariseAcc INT NOT NULL DEFAULT 0,
	InvoiceSummariseNonAcc INT NOT NULL DEFAULT 0,
	InvoiceSummarisePayExp INT NOT NULL DEFAULT 0,
	InvoiceDisplayAcc INT NOT NULL DEFAULT 0,
	InvoiceDisplayNonAcc INT NOT NULL DEFAULT 0,
	InvoiceDisplayPayExp INT NOT NULL DEFAULT 0,
	InvoiceSummarisePackages BIT NOT NULL DEFAULT 0,
	InvoiceExclLevyFromPackage BIT NOT NULL DEFAULT 0,
	InvoiceSummarisePackagesByDay BIT NOT NULL DEFAULT 0,
	InvoiceSummarisePackagesByReservation BIT NOT NULL DEFAULT 0,
	InvoiceSummarisePackagesByPax BIT NOT NULL DEFAULT 0,
	InvoiceDetailedAccConfDesc BIT NOT NULL DEFAULT 0,
	InvoiceSummarisePOSTrans BIT NOT NULL DEFAULT 0,
	AllowGOA BIT NOT NULL DEFAULT 0,
	SurveyActive BIT NOT NULL DEFAULT 0,
	SurveyManualControl BIT NOT NULL DEFAULT 0,
	SemperBPayClient BIT NOT NULL DEFAULT 0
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
	IsActive BIT NOT NULL,
	RuleDays INT NOT NULL DEFAULT 0,
	RulePercentage FLOAT NOT NULL DEFAULT 0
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
	BlockPOS BIT NOT NULL,
	Is24Hours BIT NOT NULL DEFAULT 0,
	PlateControl BIT NOT NULL DEFAULT 0,
	UseCustomReport BIT NOT NULL DEFAULT 0,
	CustomReportPath VARCHAR(250) NOT NULL DEFAULT '',
	MaxPax INT NOT NULL DEFAULT 0,
	Grading INT NOT NULL DEFAULT 2,
	ImageIndex INT NOT NULL DEFAULT 0,
	-- H. Internet: a room type as the internet shows it, and its codes at the In1 and eRes systems.
	InternetDescription VARCHAR(1000) NOT NULL DEFAULT '',
	DisplayDateTime DATETIME NOT NULL DEFAULT '2000-01-01 06:00:00',
	AlwaysVisible BIT NOT NULL DEFAULT 0,
	ChildPolicy VARCHAR(1000) NOT NULL DEFAULT '',
	VideoLink VARCHAR(250) NOT NULL DEFAULT '',
	Image1ID INT NOT NULL DEFAULT -1,
	Image2ID INT NOT NULL DEFAULT -1,
	Image3ID INT NOT NULL DEFAULT -1,
	Image4ID INT NOT NULL DEFAULT -1,
	In1RoomCode VARCHAR(20) NOT NULL DEFAULT '',
	eResRoomCode VARCHAR(20) NOT NULL DEFAULT ''
);

CREATE TABLE SdlProducts (
	ProductID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL DEFAULT 1,
	ProductTypeID INT NOT NULL,
	SubCategoryID INT,
	CategoryID2 INT, SubCategoryID2 INT, CategoryID3 INT, SubCategoryID3 INT,
	CategoryID4 INT, SubCategoryID4 INT, CategoryID5 INT, SubCategoryID5 INT,
	Name VARCHAR(50) NOT NULL,
	Description VARCHAR(100) NOT NULL,
	BarCode VARCHAR(30) NOT NULL DEFAULT '',
	IsActive BIT NOT NULL,
	ResponsibleEmployee1ID INT,
	ResponsibleEmployee2ID INT,
	Responsible_UserID INT,
	ImageIndex INT NOT NULL DEFAULT 0,
	IsTaxable BIT NOT NULL DEFAULT 1,
	Price DECIMAL(10, 2) DEFAULT 0,
	CostPrice DECIMAL(10, 2) DEFAULT 0,
	ProfitMargin DECIMAL(5, 2) NOT NULL DEFAULT 0,
	RRP DECIMAL(10, 2) NOT NULL DEFAULT 0,
	ReOrderLevel INT NOT NULL DEFAULT 0,
	IsStockItem BIT NOT NULL DEFAULT 0,
	IsRecipe BIT NOT NULL DEFAULT 0,
	PermitWithinRecipe BIT NOT NULL DEFAULT 0,
	IsBulkProduct BIT NOT NULL DEFAULT 0,
	SoldViaScale BIT NOT NULL DEFAULT 0,
	CanBePurchased BIT NOT NULL DEFAULT 0,
	Purchased BIT NOT NULL DEFAULT 0,
	NeverSold BIT NOT NULL DEFAULT 0,
	NeverIssued BIT NOT NULL DEFAULT 0,
	OwnWebsiteProduct BIT NOT NULL DEFAULT 0,
	IsCustomRatePackage BIT NOT NULL DEFAULT 0,
	MaySwopInPos BIT NOT NULL DEFAULT 0,
	CanBeSoldAsDouble BIT NOT NULL DEFAULT 0,
	MealCategoryID INT,
	MeasurementTypeID INT NOT NULL DEFAULT 0,
	SalesQuantity DECIMAL(12, 2) NOT NULL DEFAULT 0,
	CanBeSoldSmallerUnits BIT NOT NULL DEFAULT 0,
	NeverSoldSmallerUnits BIT NOT NULL DEFAULT 1,
	OnlySoldSmallerUnits BIT NOT NULL DEFAULT 0,
	SmallUnitsProductID INT,
	MasterProductID INT,
	IsSmallProduct BIT NOT NULL DEFAULT 0,
	IsPortioned BIT NOT NULL DEFAULT 0,
	PortionedProductID INT,
	ScaleProductID INT,
	ScaleProductPrice DECIMAL(10, 2) NOT NULL DEFAULT 0,
	MiniBarCategoryID INT,
	MiniBarStorageAreaID INT,
	IsHidden BIT NOT NULL DEFAULT 0,
	ExcludeFromSurveys BIT NOT NULL DEFAULT 0,
	ProductStatusID INT,
	ForeColorR INT NOT NULL DEFAULT 0, ForeColorG INT NOT NULL DEFAULT 0, ForeColorB INT NOT NULL DEFAULT 0,
	BackColorR INT NOT NULL DEFAULT 255, BackColorG INT NOT NULL DEFAULT 255, BackColorB INT NOT NULL DEFAULT 255,
	StartTime VARCHAR(5),
	EndTime VARCHAR(5),
	BookingIntervalID INT NOT NULL DEFAULT 0,
	-- H. Internet: the images of an extra product and the order rooms are shown in.
	Image1ID INT NOT NULL DEFAULT -1,
	Image2ID INT NOT NULL DEFAULT -1,
	Image3ID INT NOT NULL DEFAULT -1,
	Image4ID INT NOT NULL DEFAULT -1,
	DisplaySequence INT NOT NULL DEFAULT 0,
	CostPriceDate DATETIME,
	StockItem BIT GENERATED ALWAYS AS (IsStockItem) VIRTUAL,
	SmallUnitProductID INT GENERATED ALWAYS AS (SmallUnitsProductID) VIRTUAL
);

CREATE TABLE SdNotes (
	NoteID INTEGER PRIMARY KEY,
	EmployeeGroupID INT,
	Reminded BIT NOT NULL DEFAULT 0,
	MasterNoteID INT,
	Description VARCHAR(1000) NOT NULL DEFAULT '',
	DueDate DATETIME,
	UserID INT,
	FirstEmployeeCompletes BIT NOT NULL DEFAULT 0,
	ReservationID INT,
	ContactID INT,
	AccountID INT,
	QuoteID INT,
	BDCReviewID VARCHAR(50),
	UserCreatedID INT,
	DateCreated DATETIME
);

CREATE TABLE SdPOSTabs (
	POSTabID INTEGER PRIMARY KEY,
	UserID INT,
	Closed BIT NOT NULL DEFAULT 0,
	Name VARCHAR(50) NOT NULL,
	RoomName VARCHAR(50),
	AccountID INT,
	ContactID INT,
	Covers INT NOT NULL DEFAULT 0
);

CREATE TABLE SdTransactions (
	TransactionID INTEGER PRIMARY KEY,
	ProductID INT,
	PaymentTypeID INT,
	ExpenseTypeID INT,
	LevyID INT,
	POSTerminalIDs VARCHAR(20),
	Amount DECIMAL(12, 2) NOT NULL DEFAULT 0,
	VenueID INT,
	ReservationID INT,
	ContactID INT,
	Cancel_TransactionID INT,
	AccountID INT,
	OriginalReservationID INT,
	LevySource_TransactionID INT,
	PackageID INT,
	IsCashSale BIT NOT NULL DEFAULT 0,
	Quantity DECIMAL(12, 2) NOT NULL DEFAULT 1,
	Tax1 DECIMAL(12, 2) NOT NULL DEFAULT 0,
	Comments VARCHAR(200) NOT NULL DEFAULT '',
	UserID INT,
	DateEffective DATETIME,
	DateCreated DATETIME,
	Conf_ReservationID INT,
	TerminalID VARCHAR(20),
	Tax1Perc FLOAT NOT NULL DEFAULT 0,
	Tax2 DECIMAL(12, 2) NOT NULL DEFAULT 0,
	Tax3 DECIMAL(12, 2) NOT NULL DEFAULT 0,
	Tax4 DECIMAL(12, 2) NOT NULL DEFAULT 0,
	Tax5 DECIMAL(12, 2) NOT NULL DEFAULT 0,
	WriteOff_InvoiceID INT,
	CreditNote_InvoiceID INT,
	MonthEndID INT,
	-- The closes that took it (day end, month end) or reversed it, its cash-up, and the reservation it was moved from.
	SalesReconID INT,
	Debtors_DayEnd INT NOT NULL DEFAULT 0,
	InHouse_DayEnd INT NOT NULL DEFAULT 0,
	Reversed_SalesReconID INT,
	Reversed_MonthEndID INT,
	CashUpNumber INT,
	BankDate DATETIME,
	Transferedfrom_ReservationID INT,
	CreditNoteID INT,
	StorageAreaID INT,
	Stock_ProductID INT,
	StockUpdated BIT NOT NULL DEFAULT 0,
	StockExcluded BIT NOT NULL DEFAULT 0,
	IsPOSPrinted BIT NOT NULL DEFAULT 0,
	CostPrice DECIMAL(12, 4),
	DateChanged DATETIME,
	ChangeReason VARCHAR(250),
	POSTabID INT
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

-- Semper support (SulSemperSupport): the server's closes (day ends, month ends and their suspense,
-- accounting exports, cash-ups, stock closes), its sequences, and the history that the support form
-- clears. Other programs (the front office, the POS) write them.
CREATE TABLE SdSalesRecon (
	SalesReconID INTEGER PRIMARY KEY,
	SalesReconDate DATETIME NOT NULL
);
CREATE TABLE SdlMonthlySuspense (
	MonthlySuspenseID INTEGER PRIMARY KEY,
	MonthEndID INT,
	Amount DECIMAL(12, 2) NOT NULL DEFAULT 0
);
CREATE TABLE SdlAccountingExports (
	AccountingExportID INTEGER PRIMARY KEY,
	DateClosed DATETIME NOT NULL,
	DateExported DATETIME
);
CREATE TABLE SxCashUps (
	CashUpNumber INT NOT NULL,
	DateCashedUp DATETIME
);
CREATE TABLE SxConsCashup (
	CashUpNumber INT NOT NULL,
	DateCashedUp DATETIME NOT NULL
);
CREATE TABLE SdClosingStockList (
	ClosingStockListID INTEGER PRIMARY KEY,
	DateClosed DATETIME NOT NULL
);
CREATE TABLE SdClosingStockData (
	ClosingStockDataID INTEGER PRIMARY KEY,
	ClosingStockListID INT NOT NULL,
	ProductID INT,
	Quantity DECIMAL(12, 4) NOT NULL DEFAULT 0
);
CREATE TABLE SsSequences (
	TableName VARCHAR(50) PRIMARY KEY,
	NextValue INT NOT NULL
);
CREATE TABLE SdPosTransactions (
	PosTransactionID INTEGER PRIMARY KEY,
	EffDate DATETIME NOT NULL
);
CREATE TABLE SdTelTransactions (
	TelTransactionID INTEGER PRIMARY KEY,
	EffDate DATETIME NOT NULL
);
CREATE TABLE SdReceipts (
	ReceiptID INTEGER PRIMARY KEY,
	TransactionID INT NOT NULL
);
CREATE TABLE SdCommissions (
	CommissionID INTEGER PRIMARY KEY,
	TransactionID INT NOT NULL
);
CREATE TABLE SdARInvoices (
	ARInvoiceID INTEGER PRIMARY KEY,
	InvoiceID INT NOT NULL
);
CREATE TABLE SdQuoteTransactions (
	QuoteTransactionID INTEGER PRIMARY KEY,
	PaymentTypeID INT,
	BankDate DATETIME,
	DateEffective DATETIME
);
CREATE TABLE SxReservationTransaction (
	ReservationID INT NOT NULL,
	TransactionID INT NOT NULL
);
CREATE TABLE SxTransactionInvoice (
	TransactionID INT NOT NULL,
	InvoiceID INT NOT NULL
);

-- C. Products, types and rates

-- The taxes of a product type.
CREATE TABLE SdlSubCategories (
	SubCategoryID INTEGER PRIMARY KEY,
	ProductTypeID INT NOT NULL,
	Name VARCHAR(50) NOT NULL,
	Description VARCHAR(100) NOT NULL,
	IsActive BIT NOT NULL
);

CREATE TABLE SxProductSellingOptions (
	ProductID INT NOT NULL,
	POSCommentID INT NOT NULL,
	PRIMARY KEY (ProductID, POSCommentID)
);

CREATE TABLE SdlMealCategories (
	MealCategoryID INTEGER PRIMARY KEY,
	Description VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL
);

CREATE TABLE SdlProductVolumes (
	VolumeID INTEGER PRIMARY KEY,
	Name VARCHAR(30) NOT NULL,
	AmountInML FLOAT NOT NULL,
	IsActive BIT NOT NULL
);

CREATE TABLE SdlProductWeights (
	WeightID INTEGER PRIMARY KEY,
	Name VARCHAR(30) NOT NULL,
	AmountInMG FLOAT NOT NULL,
	IsActive BIT NOT NULL
);

CREATE TABLE SdlProductStatuses (
	ProductStatusID INTEGER PRIMARY KEY,
	Name VARCHAR(30) NOT NULL,
	Description VARCHAR(100) NOT NULL,
	IsActive BIT NOT NULL,
	ForeColorR INT NOT NULL, ForeColorG INT NOT NULL, ForeColorB INT NOT NULL,
	BackColorR INT NOT NULL, BackColorG INT NOT NULL, BackColorB INT NOT NULL,
	OnCheckIn BIT NOT NULL DEFAULT 0,
	OnCheckOut BIT NOT NULL DEFAULT 0
);

-- The modifier rules and the rules applied to products.
CREATE TABLE SdlModifierRules (
	ModifierRuleID INTEGER PRIMARY KEY,
	Description VARCHAR(200) NOT NULL,
	IsActive BIT NOT NULL
);

CREATE TABLE SxModifierRules (
	LinkID INTEGER PRIMARY KEY,
	ModifierRuleID INT NOT NULL,
	ProductID INT,
	Description VARCHAR(250) NOT NULL,
	ReplaceValueX VARCHAR(10),
	ReplaceValueY VARCHAR(10),
	ValueFrom VARCHAR(5),
	ValueTo VARCHAR(5),
	WeekDays VARCHAR(13) NOT NULL,
	IsActive BIT NOT NULL
);

-- The rate names (price lists) with the products on them, and the products' prices by month.
CREATE TABLE SdlRateNames (
	RateNameID INTEGER PRIMARY KEY,
	Name VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL,
	IsPackage BIT NOT NULL DEFAULT 0,
	IsMonthRate BIT NOT NULL DEFAULT 1,
	Description VARCHAR(100) NOT NULL DEFAULT '',
	ProductIDs TEXT NOT NULL DEFAULT '',
	IsConference BIT NOT NULL DEFAULT 0,
	IsInternet BIT NOT NULL DEFAULT 0
);

-- A row a rate name, month and product (its Price) or room type (ProductTypeID): RateType says how its
-- amounts go (0 by unit, 1 per person, 2 sliding by adults), each a list of the days' values.
CREATE TABLE SdlRates (
	RateID INTEGER PRIMARY KEY,
	RateNameID INT NOT NULL,
	ProductID INT,
	ProductTypeID INT,
	RateMonth DATETIME NOT NULL,
	Price DECIMAL(10, 2) NOT NULL DEFAULT 0,
	RateType INT NOT NULL DEFAULT 0,
	IsActive BIT NOT NULL DEFAULT 1,
	Quantity TEXT NOT NULL DEFAULT '',
	Adult1 TEXT NOT NULL DEFAULT '', Adult2 TEXT NOT NULL DEFAULT '', Adult3 TEXT NOT NULL DEFAULT '',
	Adult4 TEXT NOT NULL DEFAULT '', Adult5 TEXT NOT NULL DEFAULT '', Adult6 TEXT NOT NULL DEFAULT '',
	Adult7 TEXT NOT NULL DEFAULT '', Adult8 TEXT NOT NULL DEFAULT '', Adult9p TEXT NOT NULL DEFAULT '',
	Child1 TEXT NOT NULL DEFAULT '', Child2 TEXT NOT NULL DEFAULT '', Child3 TEXT NOT NULL DEFAULT '',
	Unit TEXT NOT NULL DEFAULT '',
	Adultpp TEXT NOT NULL DEFAULT '', Child1pp TEXT NOT NULL DEFAULT '', Child2pp TEXT NOT NULL DEFAULT '', Child3pp TEXT NOT NULL DEFAULT ''
);

-- Custom rates (a reservation's own amounts) and the extra products of those that are packages.
CREATE TABLE SdCustomRates (
	CustomRateID INTEGER PRIMARY KEY,
	PackageName VARCHAR(50) NOT NULL DEFAULT '',
	IsPackage BIT NOT NULL DEFAULT 0,
	RateType INT NOT NULL DEFAULT 2,
	Adult1 DECIMAL(10, 2) NOT NULL DEFAULT 0, Adult2 DECIMAL(10, 2) NOT NULL DEFAULT 0, Adult3 DECIMAL(10, 2) NOT NULL DEFAULT 0,
	Adult4 DECIMAL(10, 2) NOT NULL DEFAULT 0, Adult5 DECIMAL(10, 2) NOT NULL DEFAULT 0, Adult6 DECIMAL(10, 2) NOT NULL DEFAULT 0,
	Adult7 DECIMAL(10, 2) NOT NULL DEFAULT 0, Adult8 DECIMAL(10, 2) NOT NULL DEFAULT 0, Adult9p DECIMAL(10, 2) NOT NULL DEFAULT 0,
	Child1 DECIMAL(10, 2) NOT NULL DEFAULT 0, Child2 DECIMAL(10, 2) NOT NULL DEFAULT 0, Child3 DECIMAL(10, 2) NOT NULL DEFAULT 0,
	Unit DECIMAL(10, 2) NOT NULL DEFAULT 0,
	Adultpp DECIMAL(10, 2) NOT NULL DEFAULT 0, Child1pp DECIMAL(10, 2) NOT NULL DEFAULT 0, Child2pp DECIMAL(10, 2) NOT NULL DEFAULT 0, Child3pp DECIMAL(10, 2) NOT NULL DEFAULT 0
);

CREATE TABLE SxCustomRateProducts (
	CustomRateID INT NOT NULL,
	ProductID INT NOT NULL,
	Unit DECIMAL(10, 2) NOT NULL
);

-- The internet rates (another program's): where there are some, a room is moved to another room type
-- only once the user agrees.
CREATE TABLE SdIntRates (
	IntRateID INTEGER PRIMARY KEY
);

-- The POS rate rules and the rules applied.
CREATE TABLE SdlPOSRateRules (
	POSRateRuleID INTEGER PRIMARY KEY,
	Description VARCHAR(200) NOT NULL,
	IsActive BIT NOT NULL
);

CREATE TABLE SxPOSRateRules (
	LinkID INTEGER PRIMARY KEY,
	POSRateRuleID INT NOT NULL,
	Description VARCHAR(250) NOT NULL,
	RateID INT,
	ProductID INT,
	ProductTypeID INT,
	ReplaceValue1 VARCHAR(10),
	ReplaceValue2 VARCHAR(10),
	ReplaceValue3 DECIMAL(10, 2) NOT NULL DEFAULT 0,
	ReplaceValue4 DECIMAL(10, 2) NOT NULL DEFAULT 0,
	ValueFrom VARCHAR(5),
	ValueTo VARCHAR(5),
	WeekDays VARCHAR(13) NOT NULL,
	TerminalNo VARCHAR(20),
	IsActive BIT NOT NULL
);

-- The nodes of the venue's tree: branches, product types, products and packages.
CREATE TABLE SdTreeNodes (
	TreeNodeID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	Name VARCHAR(50) NOT NULL,
	Description VARCHAR(100) NOT NULL,
	ProductTypeID INT,
	ProductID INT,
	PackageRateNameID INT,
	ImageIndex INT NOT NULL DEFAULT 0
);

-- Stock and reservations as far as the product forms read them: a product's stock history (its
-- last cost price, its balance, clearing it) and the bookings of rooms that are merged.
CREATE TABLE SdlGoodsReceivedHeader (
	OrderNumber VARCHAR(20) PRIMARY KEY,
	InternalOrderNumber VARCHAR(20) NOT NULL DEFAULT '',
	VenueAccountNumber VARCHAR(20) NOT NULL DEFAULT '',
	SupplierID INT,
	StorageAreaID INT,
	UserID INT,
	DateTimeReceived DATETIME,
	TaxPercentage DECIMAL(5, 2) NOT NULL DEFAULT 0,
	DeliveryCost DECIMAL(12, 2) NOT NULL DEFAULT 0,
	DeliveryTaxAmount DECIMAL(12, 2) NOT NULL DEFAULT 0,
	DeliveryIncludeTax BIT NOT NULL DEFAULT 1,
	SupplierDiscount DECIMAL(12, 2) NOT NULL DEFAULT 0,
	DiscountInclTax BIT NOT NULL DEFAULT 1,
	InvoiceInclTax BIT NOT NULL DEFAULT 0,
	CurrencyNumber INT NOT NULL DEFAULT -1,
	ExchangeRate DECIMAL(12, 6) NOT NULL DEFAULT 1,
	InvoiceAmount DECIMAL(12, 2),
	InvTaxTotal DECIMAL(12, 2)
);

CREATE TABLE SdlGoodsReceivedDetail (
	GoodsID INTEGER PRIMARY KEY,
	OrderNumber VARCHAR(20) NOT NULL,
	ProductID INT NOT NULL,
	NumUnitsReceived DECIMAL(12, 4) NOT NULL,
	TotUnitsReceived DECIMAL(14, 4) NOT NULL DEFAULT 0,
	GoodsOnHand DECIMAL(14, 4) NOT NULL DEFAULT 0,
	NumUnitsReturned DECIMAL(12, 4) NOT NULL DEFAULT 0,
	UnitPrice DECIMAL(12, 4) NOT NULL,
	TaxPerc DECIMAL(5, 2) NOT NULL,
	MeasurementID INT NOT NULL DEFAULT 0,
	Discount DECIMAL(12, 4) NOT NULL DEFAULT 0
);

CREATE TABLE SdlGoodsOnHand (
	GoodsOnHandID INTEGER PRIMARY KEY,
	OrderNumber VARCHAR(20),
	ProductID INT NOT NULL,
	StorageAreaID INT NOT NULL,
	BalanceAvail DECIMAL(12, 2) NOT NULL,
	DateTimeReceived DATETIME
);

CREATE TABLE SdlIssuedStock (
	IssuedStockID INTEGER PRIMARY KEY,
	ProductID INT NOT NULL,
	StorageAreaID INT,
	Quantity DECIMAL(14, 4) NOT NULL DEFAULT 0,
	Measurement VARCHAR(50),
	RecipeID INT,
	UserID INT,
	IssuedByUserID INT,
	Reason VARCHAR(250),
	DateIssued DATETIME
);

CREATE TABLE SdlStockSchedule (
	ScheduleId INTEGER PRIMARY KEY
);

CREATE TABLE SdlStockTake (
	StockTakeID INTEGER PRIMARY KEY,
	ScheduleId INT NOT NULL,
	ProductId INT NOT NULL,
	StorageAreaID INT,
	StockTakeDateTime DATETIME,
	BalanceAvailable DECIMAL(14, 4),
	UnitsRecorded DECIMAL(14, 4),
	IsTransCreated BIT NOT NULL DEFAULT 0
);

CREATE TABLE SdlRecipeProductsQty (
	RecipeID INT NOT NULL,
	ProductID INT NOT NULL,
	Quantity DECIMAL(12, 3) NOT NULL,
	Units DECIMAL(12, 4) NOT NULL DEFAULT 0,
	CostPrice DECIMAL(12, 4)
);

CREATE TABLE SdReservations (
	ReservationID INTEGER PRIMARY KEY,
	ProductID INT,
	DateArrival DATETIME,
	DateDepart DATETIME,
	ETA VARCHAR(5),
	ETD VARCHAR(5),
	StartTime VARCHAR(5),
	EndTime VARCHAR(5),
	Is24Hours BIT NOT NULL DEFAULT 1,
	Adults INT NOT NULL DEFAULT 0,
	Child1 INT NOT NULL DEFAULT 0,
	Child2 INT NOT NULL DEFAULT 0,
	Child3 INT NOT NULL DEFAULT 0,
	VenueID INT,
	ContactID INT,
	Other_AccountID INT,
	RateNameID INT,
	Remarks VARCHAR(1000),
	IsActive BIT NOT NULL DEFAULT 1,
	NoShow BIT NOT NULL DEFAULT 0,
	Agent_AccountID INT,
	Agent2_AccountID INT,
	AgentAsked BIT NOT NULL DEFAULT 0,
	BookedByContactID INT,
	PaymentContactID INT,
	IntTourOperatorID INT,
	InterNationalGroundHandler INT,
	Account_ContactID INT,
	CustomRateID INT,
	AccomodationTotal DECIMAL(12, 2) NOT NULL DEFAULT 0,
	ReservationStatusID INT NOT NULL DEFAULT 0,
	ResTypeID INT,
	ResReasonID INT,
	ReferalID INT,
	MarketCatID INT,
	IsTentative BIT NOT NULL DEFAULT 0,
	Voucher VARCHAR(50) NOT NULL DEFAULT '',
	UserText1 VARCHAR(50) NOT NULL DEFAULT '',
	ReservationText3ID INT,
	UserText3 VARCHAR(50) NOT NULL DEFAULT '',
	NoMove BIT NOT NULL DEFAULT 0,
	Group_ReservationID INT,
	GroupName VARCHAR(50) NOT NULL DEFAULT '',
	ChargeMaster BIT NOT NULL DEFAULT 0,
	Conf_ReservationID INT,
	IsConference BIT NOT NULL DEFAULT 0,
	IsConfRoom BIT NOT NULL DEFAULT 0,
	ChargeConference BIT NOT NULL DEFAULT 0,
	ConferenceTypeID INT,
	DisableDates BIT NOT NULL DEFAULT 0,
	DisableMovingRooms BIT NOT NULL DEFAULT 0,
	DisableCancelRooms BIT NOT NULL DEFAULT 0,
	DisableSplitRooms BIT NOT NULL DEFAULT 0,
	DisableRemoveFromGroup BIT NOT NULL DEFAULT 0,
	TempStorage BIT NOT NULL DEFAULT 0,
	Split_ReservationID INT,
	Restored_ReservationID INT,
	CancelDate DATETIME,
	CancelReason VARCHAR(200) NOT NULL DEFAULT '',
	Cancel_UserID INT,
	DepositDate DATETIME,
	DepositPercentage FLOAT NOT NULL DEFAULT 0,
	DepositAmount DECIMAL(12, 2) NOT NULL DEFAULT 0,
	CustomDeposit BIT NOT NULL DEFAULT 0,
	CurrencyNumber INT,
	CurrencyRate DECIMAL(12, 4) NOT NULL DEFAULT 0,
	ExcludeLocalPricePDF BIT NOT NULL DEFAULT 0,
	WebResNumber VARCHAR(50),
	IntChecked BIT NOT NULL DEFAULT 0,
	CRSFolio INT,
	SurveyUploaded BIT NOT NULL DEFAULT 0,
	SurveyManualControl BIT NOT NULL DEFAULT 0,
	ConfirmationSent BIT NOT NULL DEFAULT 0,
	UserID INT,
	DateCreated DATETIME
);

-- The rooms that the CRS stand-in (stubs/PMS2WEB) has online (RoomID its number there, Data the room as uploaded).
CREATE TABLE PMS2WEBRooms (
	RoomID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	ProductID INT NOT NULL,
	ProductTypeID INT,
	Data BLOB
);

-- The scripts of the database's meta-data, run again after products are merged.
CREATE TABLE SdlDBScripts (
	ScriptID INTEGER PRIMARY KEY,
	Script TEXT NOT NULL
);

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
-- The statuses of reservations and their colours (ARGB).
CREATE TABLE SdlReservationStatuses (
	ReservationStatusID INTEGER PRIMARY KEY,
	Description VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL DEFAULT 1,
	FontColorR INT NOT NULL DEFAULT 0, FontColorG INT NOT NULL DEFAULT 0, FontColorB INT NOT NULL DEFAULT 0,
	FillColorR INT NOT NULL DEFAULT 255, FillColorG INT NOT NULL DEFAULT 255, FillColorB INT NOT NULL DEFAULT 255
);

-- The requests that guests send through the guest online service (GOS), and who saw to them.
CREATE TABLE GuestOnlineComments (
	CommentID INTEGER PRIMARY KEY,
	ContactID INT,
	ReservationID INT,
	DateCreated DATETIME NOT NULL,
	Comments VARCHAR(2000) NOT NULL DEFAULT '',
	IsActive BIT NOT NULL DEFAULT 1,
	ActionedByUserID INT,
	ActionedDate DATETIME
);

-- Stand-in of the CRS (stubs/PMS2WEB): what venues upload (Data: the item as it was sent, serialised),
-- the channels and specials that it offers, the rate rules of the venues' channels.
CREATE TABLE CrsVenues (
	VenueID INTEGER PRIMARY KEY,
	Data BLOB NOT NULL
);

CREATE TABLE CrsImages (
	VenueID INT NOT NULL,
	TableName VARCHAR(50) NOT NULL,
	FieldName VARCHAR(50) NOT NULL,
	RefID INT NOT NULL,
	Data BLOB NOT NULL,
	PRIMARY KEY (VenueID, TableName, FieldName, RefID)
);

CREATE TABLE CrsGalleryImages (
	VenueID INT NOT NULL,
	ImageID INT NOT NULL,
	Data BLOB NOT NULL,
	PRIMARY KEY (VenueID, ImageID)
);

CREATE TABLE CrsRoomTypes (
	RoomTypeID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	ProductTypeID INT NOT NULL,
	Data BLOB NOT NULL
);

CREATE TABLE CrsRoomTypeFacilities (
	RoomTypeFacilityID INTEGER PRIMARY KEY,
	Description VARCHAR(50) NOT NULL
);

CREATE TABLE CrsChannels (
	ChannelID INTEGER PRIMARY KEY,
	IntegratorID INT NOT NULL,
	Name VARCHAR(50) NOT NULL,
	OwnWebsiteChannel BIT NOT NULL DEFAULT 0,
	CommissionDeducted BIT NOT NULL DEFAULT 0,
	CommissionPerc FLOAT NOT NULL DEFAULT 0,
	CurrencySymbol VARCHAR(5) NOT NULL DEFAULT 'R',
	Terms VARCHAR(2000) NOT NULL DEFAULT ''
);

CREATE TABLE CrsVenueChannels (
	VenueID INT NOT NULL,
	ChannelID INT NOT NULL,
	Data BLOB NOT NULL,
	PRIMARY KEY (VenueID, ChannelID)
);

CREATE TABLE CrsContracts (
	VenueID INT NOT NULL,
	ChannelID INT NOT NULL,
	DateAccepted DATETIME NOT NULL,
	Remarks VARCHAR(250) NOT NULL DEFAULT '',
	PRIMARY KEY (VenueID, ChannelID)
);

CREATE TABLE CrsRoomChannels (
	VenueID INT NOT NULL,
	ChannelID INT NOT NULL,
	RoomID INT NOT NULL,
	ProductID INT NOT NULL,
	PRIMARY KEY (VenueID, ChannelID, RoomID)
);

CREATE TABLE CrsRates (
	VenueID INT NOT NULL,
	RateNameID INT NOT NULL,
	RateMonth DATETIME NOT NULL,
	Data BLOB NOT NULL,
	PRIMARY KEY (VenueID, RateNameID, RateMonth)
);

CREATE TABLE CrsProductTypes (
	ProductTypeID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	ChannelID INT NOT NULL,
	Type VARCHAR(50) NOT NULL,
	Data BLOB NOT NULL
);

CREATE TABLE CrsProducts (
	ProductID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	ChannelID INT NOT NULL,
	ProductTypeID INT NOT NULL,
	Code VARCHAR(50) NOT NULL,
	Data BLOB NOT NULL
);

CREATE TABLE CrsSpecials (
	SpecialID INTEGER PRIMARY KEY,
	Description VARCHAR(250) NOT NULL
);

CREATE TABLE CrsVenueSpecials (
	ChannelVenueSpecialID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	ChannelID INT NOT NULL,
	SpecialID INT NOT NULL,
	Description VARCHAR(500) NOT NULL,
	StartDate DATETIME NOT NULL,
	EndDate DATETIME NOT NULL,
	Value1 VARCHAR(50) NOT NULL DEFAULT '',
	Value2 VARCHAR(50) NOT NULL DEFAULT '',
	Voucher VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE CrsRateRules (
	RateRuleID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	ChannelID INT NOT NULL,
	ProductTypeID INT NOT NULL,
	PublicRateID INT NOT NULL,
	CompanyRateID INT NOT NULL DEFAULT -1,
	RuleType INT NOT NULL,
	RuleValue INT NOT NULL,
	OffsetType VARCHAR(1),
	FromDate DATETIME NOT NULL,
	ToDate DATETIME NOT NULL,
	DateCreated DATETIME NOT NULL,
	DateUpdated DATETIME NOT NULL,
	IsActive BIT NOT NULL DEFAULT 1,
	Updated BIT NOT NULL DEFAULT 0
);

-- The rooms of each room code that the CRS has available, and the reservations it was sent.
CREATE TABLE CrsAvailability (
	VenueID INT NOT NULL,
	In1RoomCode VARCHAR(20) NOT NULL,
	eResRoomCode VARCHAR(20) NOT NULL,
	Rooms INT NOT NULL,
	PRIMARY KEY (VenueID, In1RoomCode, eResRoomCode)
);

CREATE TABLE CrsReservations (
	VenueID INT NOT NULL,
	ReservationID INT NOT NULL,
	ProductID INT NOT NULL,
	DateArrival DATETIME NOT NULL,
	DateDepart DATETIME NOT NULL,
	PRIMARY KEY (VenueID, ReservationID)
);

-- Stand-in of the eGuest guest API (stubs/GuestAPI): the venue's online registration form, serialised.
CREATE TABLE GuestRegistrationSetups (
	VenueID INTEGER PRIMARY KEY,
	Data BLOB NOT NULL
);

-- I. Venue settings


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
	BDCReviewUserID INT NOT NULL DEFAULT -1,
	PreventNonZeroCutCard BIT NOT NULL DEFAULT 0,
	KeyCardProvider INT NOT NULL DEFAULT 0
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
	Image BLOB NOT NULL,
	IsGalleryImage BIT NOT NULL DEFAULT 0
);

-- How many days after its deposit's due date a provisional reservation is cancelled by itself.
CREATE TABLE SdlAutoCancelReservations (
	VenueID INTEGER PRIMARY KEY,
	DaysAfterDepositDue INT NOT NULL
);

-- The countries and titles that the venue's defaults are chosen from (the contact forms share them).
CREATE TABLE SlCountries (
	CountryID INTEGER PRIMARY KEY,
	Name VARCHAR(50) NOT NULL,
	HasDivisions BIT NOT NULL DEFAULT 0
);

CREATE TABLE SdlTitles (
	TitleID INTEGER PRIMARY KEY,
	Name VARCHAR(20) NOT NULL,
	IsActive BIT NOT NULL
);

-- The stand-in of the CRS web service (stubs/PMS2WEB): the address it is given.
CREATE TABLE PMS2WebService (
	Url VARCHAR(250) NOT NULL
);

-- C. Products, types and rates

-- D. Contacts, accounts, notes and profiles
-- Contacts and their types; the shared contact tables (SdlCache.GetSharedTableName) are SdContacts,
-- SdAccounts, SdlTitles, SlCountries, SxContactProfileInstance and SxReservationContacts.
CREATE TABLE SdlContactTypes (
	ContactTypeID INTEGER PRIMARY KEY,
	Name VARCHAR(50) NOT NULL,
	MustDisplay BIT NOT NULL DEFAULT 1,
	HasAddressData BIT NOT NULL DEFAULT 1,
	HasProfileData BIT NOT NULL DEFAULT 1,
	HasCommHistData BIT NOT NULL DEFAULT 0,
	HasEmployeeData BIT NOT NULL DEFAULT 0
);

-- The other look-up lists of contacts and accounts, by LookupType (Language, Ethnicity, Religion,
-- Status, RelationshipType, BankAccountType).
CREATE TABLE SdlLookups (
	LookupID INT NOT NULL,
	LookupType VARCHAR(20) NOT NULL,
	Name VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL DEFAULT 1,
	PRIMARY KEY (LookupType, LookupID)
);

CREATE TABLE SlDivisions (
	DivisionID INTEGER PRIMARY KEY,
	CountryID INT NOT NULL,
	Name VARCHAR(50) NOT NULL
);

CREATE TABLE SlCities (
	CityID INTEGER PRIMARY KEY,
	CountryID INT NOT NULL,
	DivisionID INT,
	Name VARCHAR(50) NOT NULL
);

CREATE TABLE SdlContactText1 (
	ContactText1ID INTEGER PRIMARY KEY,
	Name VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL DEFAULT 1
);

CREATE TABLE SdlContactText2 (
	ContactText2ID INTEGER PRIMARY KEY,
	Name VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL DEFAULT 1
);

CREATE TABLE SdContacts (
	ContactID INTEGER PRIMARY KEY,
	VenueID INT,
	ContactTypeID INT NOT NULL,
	AccountID INT,
	TitleID INT,
	Firstname VARCHAR(50) NOT NULL DEFAULT '',
	Lastname VARCHAR(50) NOT NULL,
	Nickname VARCHAR(30) NOT NULL DEFAULT '',
	CompanyName VARCHAR(100) NOT NULL DEFAULT '',
	IDNo VARCHAR(20) NOT NULL DEFAULT '',
	PassportNo VARCHAR(20) NOT NULL DEFAULT '',
	CarRegistration1 VARCHAR(15) NOT NULL DEFAULT '',
	CarRegistration2 VARCHAR(15) NOT NULL DEFAULT '',
	EmailAddress VARCHAR(100) NOT NULL DEFAULT '',
	TelNumberCell VARCHAR(20) NOT NULL DEFAULT '',
	TelNumberHome VARCHAR(20) NOT NULL DEFAULT '',
	TelNumberWork VARCHAR(20) NOT NULL DEFAULT '',
	FaxNumberHome VARCHAR(20) NOT NULL DEFAULT '',
	FaxNumberWork VARCHAR(20) NOT NULL DEFAULT '',
	Comment VARCHAR(500) NOT NULL DEFAULT '',
	StatusComment VARCHAR(200) NOT NULL DEFAULT '',
	IsMale BIT NOT NULL DEFAULT 1,
	RedFlag BIT NOT NULL DEFAULT 0,
	IsActive BIT NOT NULL DEFAULT 1,
	BlockFromPOS BIT NOT NULL DEFAULT 0,
	GuestConsent BIT NOT NULL DEFAULT 0,
	IsCRSContact BIT NOT NULL DEFAULT 0,
	ContactFlag TINYINT NOT NULL DEFAULT 0,
	CountryID INT,
	ContactText1ID INT,
	ContactText2ID INT,
	MarketCategoryID INT,
	BankID INT,
	CCardID INT,
	CCardTypeID INT NOT NULL DEFAULT 0,
	CCardNumber VARCHAR(30) NOT NULL DEFAULT '',
	CCardHolderName VARCHAR(50) NOT NULL DEFAULT '',
	CCardCVVCode VARCHAR(5) NOT NULL DEFAULT '',
	CCardExpMonth INT NOT NULL DEFAULT 1,
	CCardExpYear INT NOT NULL DEFAULT 2004,
	AddressHomeAddress VARCHAR(200) NOT NULL DEFAULT '',
	AddressHomeCity VARCHAR(50) NOT NULL DEFAULT '',
	AddressHomeCntryID INT,
	AddressHomeProv VARCHAR(50) NOT NULL DEFAULT '',
	AddressHomeCode VARCHAR(10) NOT NULL DEFAULT '',
	AddressWorkAddress VARCHAR(200) NOT NULL DEFAULT '',
	AddressWorkCity VARCHAR(50) NOT NULL DEFAULT '',
	AddressWorkCntryID INT,
	AddressWorkProv VARCHAR(50) NOT NULL DEFAULT '',
	AddressWorkCode VARCHAR(10) NOT NULL DEFAULT '',
	AddressPostalAddress VARCHAR(200) NOT NULL DEFAULT '',
	AddressPostalCity VARCHAR(50) NOT NULL DEFAULT '',
	AddressPostalCntryID INT,
	AddressPostalProv VARCHAR(50) NOT NULL DEFAULT '',
	AddressPostalCode VARCHAR(10) NOT NULL DEFAULT '',
	Birthdate DATETIME,
	BirthDateKnown BIT NOT NULL DEFAULT 0,
	Anniversary DATETIME,
	AnniversaryKnown BIT NOT NULL DEFAULT 0,
	Language INT,
	SecondLanguage INT,
	Ethnicity INT,
	Religion INT,
	Status INT,
	RelationshipTypeID INT,
	Image INT,
	BuyerAddress VARCHAR(200) NOT NULL DEFAULT '',
	BuyerLPONumber VARCHAR(50) NOT NULL DEFAULT '',
	BuyerRegName VARCHAR(100) NOT NULL DEFAULT '',
	BuyerTaxAccName VARCHAR(100) NOT NULL DEFAULT '',
	BuyerTPIN VARCHAR(50) NOT NULL DEFAULT '',
	AnniversaryDate DATETIME
);

-- Accounts, their types, the rates they book at and an employee's POS account.
CREATE TABLE SdlAccountTypes (
	AccountTypeID INTEGER PRIMARY KEY,
	Name VARCHAR(50) NOT NULL,
	MustDisplay BIT NOT NULL DEFAULT 1,
	HasBankDetailData BIT NOT NULL DEFAULT 1,
	HasContactData BIT NOT NULL DEFAULT 1,
	HasContactInfo BIT NOT NULL DEFAULT 1,
	HasRateDetails BIT NOT NULL DEFAULT 1
);

CREATE TABLE SdAccounts (
	AccountID INTEGER PRIMARY KEY,
	VenueID INT,
	AccountTypeID INT NOT NULL,
	Name VARCHAR(100) NOT NULL,
	CompanyName VARCHAR(100) NOT NULL DEFAULT '',
	AccountNumber VARCHAR(20) NOT NULL DEFAULT '',
	Taxed BIT NOT NULL DEFAULT 1,
	VATRegNo VARCHAR(30) NOT NULL DEFAULT '',
	CompanyRegNo VARCHAR(30) NOT NULL DEFAULT '',
	Email VARCHAR(100) NOT NULL DEFAULT '',
	AddrWebURL VARCHAR(100) NOT NULL DEFAULT '',
	Description VARCHAR(200) NOT NULL DEFAULT '',
	Comment VARCHAR(500) NOT NULL DEFAULT '',
	DepositPercentage FLOAT NOT NULL DEFAULT 0,
	TelNumberCell VARCHAR(20) NOT NULL DEFAULT '',
	TelNumberWork VARCHAR(20) NOT NULL DEFAULT '',
	FaxNumberWork VARCHAR(20) NOT NULL DEFAULT '',
	BlockPOS BIT NOT NULL DEFAULT 0,
	RedFlag BIT NOT NULL DEFAULT 0,
	IsActive BIT NOT NULL DEFAULT 1,
	ContactID INT,
	CountryID INT,
	AddressPostalAddress VARCHAR(200) NOT NULL DEFAULT '',
	AddressPostalCity VARCHAR(50) NOT NULL DEFAULT '',
	AddressPostalCntryID INT,
	AddressPostalProv VARCHAR(50) NOT NULL DEFAULT '',
	AddressPostalCode VARCHAR(10) NOT NULL DEFAULT '',
	AddressWorkAddress VARCHAR(200) NOT NULL DEFAULT '',
	AddressWorkCity VARCHAR(50) NOT NULL DEFAULT '',
	AddressWorkCntryID INT,
	AddressWorkProv VARCHAR(50) NOT NULL DEFAULT '',
	AddressWorkCode VARCHAR(10) NOT NULL DEFAULT '',
	SpecialAutoDisplay BIT NOT NULL DEFAULT 0,
	SpecialText VARCHAR(1000) NOT NULL DEFAULT '',
	HasCreditLimit BIT NOT NULL DEFAULT 0,
	CreditLimit DECIMAL(10, 2) NOT NULL DEFAULT 0,
	GroupCode VARCHAR(20) NOT NULL DEFAULT '',
	VenueReference VARCHAR(20) NOT NULL DEFAULT '',
	BuyerAddress VARCHAR(200) NOT NULL DEFAULT '',
	BuyerLPONumber VARCHAR(50) NOT NULL DEFAULT '',
	BuyerRegName VARCHAR(100) NOT NULL DEFAULT '',
	BuyerTaxAccName VARCHAR(100) NOT NULL DEFAULT '',
	BuyerTPIN VARCHAR(50) NOT NULL DEFAULT '',
	ResponsibleUserID INT,
	MerchantNumber VARCHAR(30) NOT NULL DEFAULT '',
	CCardTypeID INT NOT NULL DEFAULT 0,
	CCardNumber VARCHAR(30) NOT NULL DEFAULT '',
	CCardHolderName VARCHAR(50) NOT NULL DEFAULT '',
	CCardCVVCode VARCHAR(5) NOT NULL DEFAULT '',
	CCardExpMonth INT NOT NULL DEFAULT 1,
	CCardExpYear INT NOT NULL DEFAULT 2004,
	BankName VARCHAR(50) NOT NULL DEFAULT '',
	BankBranchName VARCHAR(50) NOT NULL DEFAULT '',
	BankAccountHolder VARCHAR(50) NOT NULL DEFAULT '',
	BankAccountNumber VARCHAR(20) NOT NULL DEFAULT '',
	BankBranchCode VARCHAR(10) NOT NULL DEFAULT '',
	BankSwiftCode VARCHAR(15) NOT NULL DEFAULT '',
	BankAccountTypeID INT
);

CREATE TABLE SxAccountRates (
	AgentRateID INTEGER PRIMARY KEY,
	AccountID INT NOT NULL,
	RateNameID INT NOT NULL,
	IsDefaultRate BIT NOT NULL DEFAULT 0,
	CommDeducted BIT NOT NULL DEFAULT 0,
	Commission FLOAT NOT NULL DEFAULT 0
);

CREATE TABLE SdlPosAccounts (
	AccountID INT NOT NULL PRIMARY KEY,
	IsActive BIT NOT NULL,
	RateNameID INT,
	UseCostPrice BIT NOT NULL,
	Percentage DECIMAL(10, 2) NOT NULL,
	RoundOption INT NOT NULL
);

-- The accounts' codes in the accounting system (Pastel).
CREATE TABLE SdlPastelMappings (
	AccountID INT NOT NULL,
	PastelCode VARCHAR(20) NOT NULL
);

CREATE TABLE SxReservationContacts (
	ReservationID INT NOT NULL,
	ContactID INT NOT NULL,
	HaveAccount BIT NOT NULL DEFAULT 1,
	PRIMARY KEY (ReservationID, ContactID)
);

-- Profiles: classes of attributes, their values (instances), and the values contacts have.
CREATE TABLE SdlProfileClasses (
	ProfileClassID INTEGER PRIMARY KEY,
	Name VARCHAR(100) NOT NULL,
	EnableMulti BIT NOT NULL DEFAULT 0
);

CREATE TABLE SdlProfileInstances (
	ProfileInstanceID INTEGER PRIMARY KEY,
	ProfileClassID INT NOT NULL,
	Name VARCHAR(100) NOT NULL
);

CREATE TABLE SxContactProfileInstance (
	ContactID INT NOT NULL,
	ProfileInstanceID INT NOT NULL,
	PRIMARY KEY (ContactID, ProfileInstanceID)
);

-- Files attached to reservations, accounts and contacts, and pictures (contacts' photos).
CREATE TABLE SdFileAttachments (
	AttachmentID INTEGER PRIMARY KEY,
	ReservationID INT,
	AccountID INT,
	ContactID INT,
	PosTabID INT,
	UserID INT,
	FileName VARCHAR(260) NOT NULL,
	FileData BLOB,
	FileDataLength INT NOT NULL,
	DateCreated DATETIME NOT NULL
);

-- Guests' surveys and the venue's Booking.com reviews (BDCReviewID) with its replies.
CREATE TABLE SdSurveys (
	SurveyID INTEGER PRIMARY KEY,
	ContactID INT,
	ReservationID INT,
	BDCReviewID VARCHAR(50),
	Source VARCHAR(50),
	Link VARCHAR(200),
	Reviewer VARCHAR(100),
	ReviewerIsGenius BIT NOT NULL DEFAULT 0,
	CompletedDate DATETIME,
	ReviewHeader VARCHAR(200),
	Positive VARCHAR(2000),
	Negative VARCHAR(2000),
	Result1 INT,
	Result2 INT,
	Result3 INT,
	ReviewScore FLOAT NOT NULL DEFAULT 0,
	CleanScore FLOAT NOT NULL DEFAULT 0,
	FacilitiesScore FLOAT NOT NULL DEFAULT 0,
	LocationScore FLOAT NOT NULL DEFAULT 0,
	StaffScore FLOAT NOT NULL DEFAULT 0,
	ValueScore FLOAT NOT NULL DEFAULT 0,
	ComfortScore FLOAT NOT NULL DEFAULT 0,
	ServiceScore FLOAT NOT NULL DEFAULT 0,
	Reply VARCHAR(2000),
	DateReplied DATETIME,
	RepliedUserID INT
);

-- The SMS sent to contacts (what the SMS gateway would deliver).
CREATE TABLE SdSMSSent (
	SMSID INTEGER PRIMARY KEY,
	ContactID INT,
	CellNumber VARCHAR(20) NOT NULL,
	Message VARCHAR(500) NOT NULL,
	UserID INT,
	DateSent DATETIME NOT NULL
);

-- Stand-ins: what Booking.com holds of the venue's reviews, and the contacts and undesirable guests
-- uploaded to the CRS (their contact's number at the venue is VenueContactID).
CREATE TABLE BDCReviews (
	ReviewID VARCHAR(50) PRIMARY KEY,
	Reviewer VARCHAR(100),
	ReviewerIsGenius BIT NOT NULL DEFAULT 0,
	DateReceived DATETIME,
	Header VARCHAR(200),
	Positive VARCHAR(2000),
	Negative VARCHAR(2000),
	ReviewScore FLOAT NOT NULL DEFAULT 0,
	CleanScore FLOAT NOT NULL DEFAULT 0,
	FacilitiesScore FLOAT NOT NULL DEFAULT 0,
	LocationScore FLOAT NOT NULL DEFAULT 0,
	StaffScore FLOAT NOT NULL DEFAULT 0,
	ValueScore FLOAT NOT NULL DEFAULT 0,
	ComfortScore FLOAT NOT NULL DEFAULT 0,
	ServiceScore FLOAT NOT NULL DEFAULT 0,
	Reply VARCHAR(2000),
	DateReplied DATETIME
);

-- What Bidfoods holds of its deliveries waiting for a venue's reference (a supplier account's
-- VenueReference): a row a line of the delivery of that invoice number.
CREATE TABLE BidfoodsGRVs (
	GRVLineID INTEGER PRIMARY KEY,
	VenueReference VARCHAR(20) NOT NULL,
	InvoiceNumber VARCHAR(50) NOT NULL,
	ProductName VARCHAR(100) NOT NULL,
	UOM VARCHAR(20) NOT NULL DEFAULT '',
	Qty DECIMAL(12, 4) NOT NULL,
	UnitpriceExcl DECIMAL(12, 4) NOT NULL DEFAULT 0,
	UnitpriceIncl DECIMAL(12, 4) NOT NULL DEFAULT 0,
	VatAmount DECIMAL(12, 2) NOT NULL DEFAULT 0,
	ExtendedCostExcl DECIMAL(12, 2) NOT NULL DEFAULT 0,
	ExtendedCostIncl DECIMAL(12, 2) NOT NULL DEFAULT 0
);

CREATE TABLE CrsContacts (
	CrsContactID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	VenueContactID INT NOT NULL,
	FirstName VARCHAR(50),
	LastName VARCHAR(50),
	IdentityNumber VARCHAR(20),
	PassPortNumber VARCHAR(20),
	Nationality VARCHAR(50),
	IsBlackListed BIT NOT NULL DEFAULT 0,
	Data BLOB NOT NULL
);

CREATE TABLE CrsBilkers (
	BilkerID INTEGER PRIMARY KEY,
	CrsContactID INT NOT NULL,
	VenueID INT NOT NULL,
	Category VARCHAR(50),
	Offence VARCHAR(2000),
	Data BLOB NOT NULL
);

-- A reservation's rates by night, where they differ from its own.
CREATE TABLE SxReservationRates (
	LinkID INTEGER PRIMARY KEY,
	ReservationID INT NOT NULL,
	RateDate DATETIME NOT NULL,
	RateNameID INT,
	RateName VARCHAR(50) NOT NULL DEFAULT '',
	CustomRateID INT,
	Adults INT NOT NULL DEFAULT 0,
	Child1 INT NOT NULL DEFAULT 0,
	Child2 INT NOT NULL DEFAULT 0,
	Child3 INT NOT NULL DEFAULT 0
);

-- The accounts and guests of a conference that are billed on their own.
CREATE TABLE SxReservationBillAccounts (
	ReservationID INT NOT NULL,
	ContactID INT,
	AccountID INT
);

-- Quotes of rooms for a contact.
CREATE TABLE SdQuotes (
	QuoteID INTEGER PRIMARY KEY,
	VenueID INT,
	ContactID INT,
	Other_AccountID INT,
	UserID INT,
	RateNameID INT,
	CustomRateID INT,
	GroupName VARCHAR(50) NOT NULL DEFAULT '',
	IsActive BIT NOT NULL DEFAULT 1,
	IsConference BIT NOT NULL DEFAULT 0,
	DateCreated DATETIME,
	DateArrival DATETIME,
	DateDepart DATETIME,
	AccomArrivalDateTime DATETIME,
	AccomDepartureDateTime DATETIME
);

CREATE TABLE SxQuoteProducts (
	QuoteID INT NOT NULL,
	ProductID INT NOT NULL,
	ArrivalDate DATETIME NOT NULL,
	DepartureDate DATETIME NOT NULL,
	RateNameID INT,
	CustomRateNameID INT,
	Adults INT NOT NULL DEFAULT 0,
	Child1 INT NOT NULL DEFAULT 0,
	Child2 INT NOT NULL DEFAULT 0,
	Child3 INT NOT NULL DEFAULT 0
);

-- The invoices of reservations' transactions, and the transactions each holds.
CREATE TABLE SdInvoices (
	InvoiceID INTEGER PRIMARY KEY,
	VenueID INT,
	ReservationID INT,
	ContactID INT,
	AccountID INT,
	Comments VARCHAR(200) NOT NULL DEFAULT '',
	Amount DECIMAL(12, 2) NOT NULL DEFAULT 0,
	IsCancelled BIT NOT NULL DEFAULT 0,
	UseGroupPax BIT NOT NULL DEFAULT 0,
	UserID INT,
	DateCreated DATETIME,
	Conf_ReservationID INT,
	IssueDate DATETIME,
	CancelReason VARCHAR(200) NOT NULL DEFAULT '',
	Pastel_ExportID INT
);

CREATE TABLE SxInvoiceTransaction (
	InvoiceID INT NOT NULL,
	TransactionID INT NOT NULL,
	Amount DECIMAL(12, 2) NOT NULL DEFAULT 0,
	IsPayment BIT NOT NULL DEFAULT 0,
	IsAllocated BIT NOT NULL DEFAULT 1,
	IsCancelled BIT NOT NULL DEFAULT 0,
	DateCreated DATETIME,
	Pastel_ExportID INT
);

-- The guests invited to the venue's guest online account, by e-mail or SMS, with their activation code.
CREATE TABLE GOAActivations (
	ActivationID INTEGER PRIMARY KEY,
	ReservationID INT NOT NULL,
	ContactID INT NOT NULL,
	BySMS BIT NOT NULL DEFAULT 0,
	SentTo VARCHAR(100) NOT NULL,
	ActivationCode VARCHAR(36) NOT NULL,
	UserID INT,
	DateSent DATETIME NOT NULL
);

-- F. Invoices, payments and transactions
-- The credit notes of lines of invoices.
CREATE TABLE SdCreditNotes (
	CreditNoteID INTEGER PRIMARY KEY,
	InvoiceID INT NOT NULL,
	VenueID INT,
	Amount DECIMAL(12, 2) NOT NULL DEFAULT 0,
	Tax1 DECIMAL(12, 2) NOT NULL DEFAULT 0,
	Comments VARCHAR(255) NOT NULL DEFAULT '',
	UserID INT,
	DateCreated DATETIME
);

-- The products and product types that invoices show one by one (SolberexInvoiceLayout).
CREATE TABLE SdInvoiceLayouts (
	InvoiceLayoutID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	ProductID INT,
	ProductTypeID INT
);

-- How the invoices of conferences show their lines, a row a venue (ConfInvoiceLayoutForm).
CREATE TABLE SdConfInvoiceSetup (
	VenueID INTEGER PRIMARY KEY,
	ConfDetailedDesc BIT NOT NULL DEFAULT 0,
	ConfPackagesSummariseBy INT NOT NULL DEFAULT -1,
	ConfPackagesExclLevy BIT NOT NULL DEFAULT 0,
	ConfSummariseBy INT NOT NULL DEFAULT 0,
	ConfDisplayInvoiceLineAs INT NOT NULL DEFAULT 0,
	ConfShowRateNameIfPackage BIT NOT NULL DEFAULT 0,
	ConfCustomDescription VARCHAR(100) NOT NULL DEFAULT '',
	AccomDetailedDesc BIT NOT NULL DEFAULT 0,
	SummarisePOSTrans BIT NOT NULL DEFAULT 0,
	AccomPackagesSummariseBy INT NOT NULL DEFAULT -1,
	AccomPackagesExclLevy BIT NOT NULL DEFAULT 0,
	AccomSummariseBy INT NOT NULL DEFAULT 0,
	AccomDisplayInvoiceLineAs INT NOT NULL DEFAULT 0,
	AccomShowRateNameIfPackage BIT NOT NULL DEFAULT 0,
	AccomCustomDescription VARCHAR(100) NOT NULL DEFAULT '',
	NonAccomSummariseBy INT NOT NULL DEFAULT 0,
	NonAccomDisplayInvoiceLineAs INT NOT NULL DEFAULT 0,
	NonAccomShowRateNameIfPackage BIT NOT NULL DEFAULT 0,
	NonAccomCustomDescription VARCHAR(100) NOT NULL DEFAULT '',
	PayExpSummariseBy INT NOT NULL DEFAULT 0,
	PayExpDisplayInvoiceLineAs INT NOT NULL DEFAULT 0,
	PDFShowSubTotal BIT NOT NULL DEFAULT 0,
	PDFShowCustomHeader BIT NOT NULL DEFAULT 0,
	PDFShowSummary BIT NOT NULL DEFAULT 0
);

-- The month ends closed in the accounting system: no invoice may be dated on or before the last.
CREATE TABLE SdlMonthEnds (
	MonthEndID INTEGER PRIMARY KEY,
	MonthEndDate DATETIME NOT NULL,
	GLOpenBalance DECIMAL(12, 2) NOT NULL DEFAULT 0,
	GLCloseBalance DECIMAL(12, 2) NOT NULL DEFAULT 0,
	GLDateCreated DATETIME
);

-- D. Contacts, accounts, notes and profiles

-- E. Reservations

-- F. Invoices, payments and transactions

-- G. Stock, purchasing and recipes
-- Purchase orders: the supplier's reference is the order's number; CompletedIndicator 0 outstanding,
-- 1 partly received, 2 received in full, 3 cancelled.
CREATE TABLE SdlPurchaseOrderHeader (
	OrderNumber VARCHAR(20) PRIMARY KEY,
	InternalOrderNumber VARCHAR(20) NOT NULL DEFAULT '',
	SupplierID INT NOT NULL,
	SupplierContactID INT,
	SupplierContacTelNo VARCHAR(20) NOT NULL DEFAULT '',
	SupplierContacCellNo VARCHAR(20) NOT NULL DEFAULT '',
	UserID INT,
	StorageAreaID INT,
	CaptureDateTime DATETIME,
	DeliveryDateTime DATETIME,
	TaxPercent DECIMAL(5, 2) NOT NULL DEFAULT 0,
	DeliveryCost DECIMAL(12, 2) NOT NULL DEFAULT 0,
	DeliveryInclTax BIT NOT NULL DEFAULT 1,
	SupplierDiscount DECIMAL(12, 2) NOT NULL DEFAULT 0,
	DiscountInclTax BIT NOT NULL DEFAULT 1,
	TotalAmount DECIMAL(12, 2) NOT NULL DEFAULT 0,
	TotalTax DECIMAL(12, 2) NOT NULL DEFAULT 0,
	CompletedIndicator INT NOT NULL DEFAULT 0
);

CREATE TABLE SdlPurchaseOrderDetail (
	PurchaseOrderDetailID INTEGER PRIMARY KEY,
	OrderNumber VARCHAR(20) NOT NULL,
	ProductID INT NOT NULL,
	UnitsOrdered DECIMAL(12, 4) NOT NULL DEFAULT 0,
	UnitsReceived DECIMAL(12, 4) NOT NULL DEFAULT 0,
	UnitPriceIncl DECIMAL(12, 4) NOT NULL DEFAULT 0,
	PriceIncl DECIMAL(12, 2) NOT NULL DEFAULT 0,
	PriceExcl DECIMAL(12, 2) NOT NULL DEFAULT 0,
	ExclVat BIT NOT NULL DEFAULT 0,
	Remarks VARCHAR(250) NOT NULL DEFAULT ''
);

-- Goods sent back to the supplier from a line of a delivery (StorageAreaID -1: not a stock item).
CREATE TABLE SdlGoodsReturnedDetail (
	GoodsReturnedID INTEGER PRIMARY KEY,
	GoodsID INT,
	OrderNumber VARCHAR(20) NOT NULL,
	ProductID INT NOT NULL,
	UnitsReturned DECIMAL(12, 4) NOT NULL,
	UnitPrice DECIMAL(12, 4) NOT NULL DEFAULT 0,
	TaxPerc DECIMAL(5, 2) NOT NULL DEFAULT 0,
	MeasurementID INT NOT NULL DEFAULT 0,
	TotalGoodsOnHand DECIMAL(14, 4) NOT NULL DEFAULT 0,
	StorageAreaID INT,
	UserID INT,
	DateReturned DATETIME
);

-- Stock moved from one storage area to another (units as sold).
CREATE TABLE SdlStockTransfer (
	StockTransferID INTEGER PRIMARY KEY,
	TransferDate DATETIME NOT NULL,
	UserID INT,
	ProductID INT NOT NULL,
	FromStorageAreaID INT NOT NULL,
	ToStorageAreaID INT NOT NULL,
	Units DECIMAL(12, 4) NOT NULL
);

-- Stock lost: written off, or found short when stock is verified.
CREATE TABLE SdlStockLoss (
	StockLossID INTEGER PRIMARY KEY,
	TransactionID INT,
	ProductID INT NOT NULL,
	StorageAreaID INT,
	ReservationID INT,
	UserID INT,
	Quantity DECIMAL(14, 4) NOT NULL,
	Reason VARCHAR(250),
	DateLost DATETIME
);

-- The days up to which stock is closed: no goods may be received on them.
CREATE TABLE SdClosingStock (
	ClosingStockID INTEGER PRIMARY KEY,
	DateClosed DATETIME NOT NULL,
	ClosingStockListID INT,
	DayEndID INT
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
-- Rate name 1 is the forms' general rate, which they leave out of their lists: the venue's rack rate is 2.
INSERT INTO SdlRateNames (RateNameID, Name, IsActive) VALUES (2, 'Rack Rate', 1);
INSERT INTO SdlPOSRateRules (POSRateRuleID, Description, IsActive) VALUES
	(1, 'Buy (ReplaceValue1) (Product) get (ReplaceValue2) free between (From) and (To)', 1),
	(2, 'Discount of (ReplaceValue3)% on (Category) between (From) and (To)', 1),
	(3, 'Sell (Product) at (ReplaceValue4) between (From) and (To)', 1),
	(4, 'Rate (Rate) for (Category) between (From) and (To)', 1);
INSERT INTO SdlMealCategories (MealCategoryID, Description, IsActive) VALUES (1, 'Breakfast', 1), (2, 'Lunch', 1), (3, 'Dinner', 1);
INSERT INTO SdlProductVolumes (VolumeID, Name, AmountInML, IsActive) VALUES (1, 'Unspecified', 0, 1), (2, '250 ml', 250, 1), (3, '330 ml', 330, 1), (4, '500 ml', 500, 1), (5, '750 ml', 750, 1), (6, '1 litre', 1000, 1);
INSERT INTO SdlProductWeights (WeightID, Name, AmountInMG, IsActive) VALUES (1, 'Unspecified', 0, 1), (2, '100 g', 100000, 1), (3, '250 g', 250000, 1), (4, '500 g', 500000, 1), (5, '1 kg', 1000000, 1);
INSERT INTO SdlProductStatuses (ProductStatusID, Name, Description, IsActive, ForeColorR, ForeColorG, ForeColorB, BackColorR, BackColorG, BackColorB) VALUES
	(1, 'Clean', 'Room cleaned and ready', 1, 0, 0, 0, 255, 255, 255),
	(2, 'Dirty', 'Room to be cleaned', 1, 255, 255, 255, 192, 0, 0),
	(3, 'Inspected', 'Room cleaned and inspected', 1, 0, 0, 0, 192, 255, 192),
	(4, 'Out of order', 'Room out of order', 1, 255, 255, 255, 64, 64, 64);
INSERT INTO SdlModifierRules (ModifierRuleID, Description, IsActive) VALUES
	(1, 'Buy (x) get (y) free between (From) and (To)', 1),
	(2, 'Discount of (y%) between (From) and (To)', 1),
	(3, 'Sell at (R y) between (From) and (To)', 1);
-- D. Contacts, accounts, notes and profiles
-- E. Reservations
-- F. Invoices, payments and transactions
-- The system's expense type 2: the commission of an agent, a credit to its account, taxed at VAT where the agent is taxed (SdAccounts.Taxed).
INSERT INTO SdlExpenseTypes (ExpenseTypeID, Name, Description, IsCredit, IsActive, RepByEffDate, ShowAsRefund, IsTaxable, TaxID) VALUES (2, 'Commission', 'Agent commission', 1, 1, 0, 0, 1, 1);
-- G. Stock, purchasing and recipes
-- H. Internet, channels and guest online
-- What the CRS (its stand-in) offers: the channels venues sell through, the facilities of room types, the specials.
INSERT INTO CrsChannels (ChannelID, IntegratorID, Name, OwnWebsiteChannel, CommissionDeducted, CommissionPerc, Terms) VALUES
	(1, 1, 'Own Website', 1, 0, 0, ''),
	(12, 2, 'Travel Trade Portal', 0, 0, 10, ''),
	(20, 3, 'Tour Operators Extranet', 0, 1, 20, ''),
	(52, 4, 'Global Hotel Bookings', 0, 1, 15, ''),
	(84, 5, 'AAA Travel', 0, 0, 10, ''),
	(157, 6, 'Hotel Deals Online', 0, 1, 18, 'The venue sells its rooms through Hotel Deals Online at its public rate less the commission, and honours every booking made through it.'),
	(293, 7, 'Holiday Rentals Direct', 0, 0, 12, '');
INSERT INTO CrsRoomTypeFacilities (RoomTypeFacilityID, Description) VALUES
	(1, 'Air conditioning'), (2, 'Bath'), (3, 'Shower'), (4, 'Television'), (5, 'Mini bar'), (6, 'Safe'), (7, 'Wireless internet'), (8, 'Tea and coffee'), (9, 'Balcony'), (10, 'Sea view');
INSERT INTO CrsSpecials (SpecialID, Description) VALUES
	(1, 'Stay early or stay late: enjoy up to {0}% off when you stay {1} nights or more'),
	(2, 'Stay earlier, stay later: enjoy up to {0}% off when you stay {1} nights or more'),
	(3, 'Stay early: enjoy up to {0}% off when you book {1} days ahead'),
	(4, 'Stay late: enjoy up to {0}% off when you book within {1} days'),
	(5, 'Enjoy {0}% off {1}'),
	(6, 'Our cheapest room type {0} from {1}'),
	(7, 'Dinner, bed and breakfast: stay {0} nights and save {1}%'),
	(8, 'Breakfast package: stay {0} nights and save {1}%'),
	(9, 'Lunch package: stay {0} nights and save {1}%'),
	(10, '{0}% off our regular rate'),
	(11, '{0} all inclusive'),
	(12, 'Dinner package: stay {0} nights and save {1}%'),
	(13, 'Meal plan package: stay {0} nights and save {1}%'),
	(14, 'Self catering package: stay {0} nights and save {1}%'),
	(15, 'Dinner, bed and breakfast: stay {0} and save {1}%'),
	(16, 'Voucher: {0}% off stays from {d1} until {d2}'),
	(17, 'Voucher {0}: valid for stays from {d1} until {d2}');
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
-- C. Products, types and rates
INSERT INTO SdlAppSecurities (AppSecurityID, Header, Name, Description) VALUES
	(900, 'Products', 'Manage products', 'Change the stock, sales and measurement settings of products'),
	(901, 'Products', 'Add products when charging', 'Add a new product from the tree of the charges'),
	(919, 'Stock', 'Stock administration', 'Clear the stock history of a product');
-- F. Invoices, payments and transactions
INSERT INTO SdlAppSecurities (AppSecurityID, Header, Name, Description) VALUES
	(825, 'Transactions', 'Deposit tracking', 'Track the deposits of reservations and take them');

-- Rows of the areas that a new database needs.
-- C. Products, types and rates
-- D. Contacts, accounts, notes and profiles
UPDATE SdVenues SET Name = 'Semper Hotel', ContactText1 = 'Market Segment', ContactText2 = 'Source of Business', DefaultTitleID = 1, DefaultRateNameID = 2,
	AddressPostalCntryID = 1, AddressWorkCntryID = 1 WHERE VenueID = 1;
-- Contact 1 is the system's unknown guest, rate name 1 an account's custom rate.
INSERT INTO SdContacts (ContactID, VenueID, ContactTypeID, Lastname) VALUES (1, 1, 1, 'Unknown');
INSERT INTO SdlRateNames (RateNameID, Name, IsActive) VALUES (1, 'Custom Rate', 1);
INSERT INTO SdlContactTypes (ContactTypeID, Name, HasCommHistData, HasEmployeeData) VALUES
	(1, 'Guest', 1, 0), (2, 'Employee', 0, 1), (3, 'Travel Agent', 0, 0), (4, 'Tour Operator', 0, 0), (5, 'Company', 0, 0),
	(6, 'Other', 0, 0), (8, 'PCO', 0, 0), (10, 'Int. Tour Operator', 0, 0), (11, 'Supplier', 0, 0);
INSERT INTO SdlAccountTypes (AccountTypeID, Name, MustDisplay, HasRateDetails) VALUES
	(1, 'Private', 0, 0), (2, 'Company', 1, 1), (3, 'Travel Agent', 1, 1), (4, 'Tour Operator', 1, 1), (7, 'Employee', 1, 0), (11, 'Supplier', 1, 0);
INSERT INTO SdlTitles (TitleID, Name, IsActive) VALUES (1, 'Mr', 1), (2, 'Mrs', 1), (3, 'Ms', 1), (4, 'Dr', 1), (5, 'Prof', 1);
INSERT INTO SdlLookups (LookupType, LookupID, Name) VALUES
	('Language', 1, 'English'), ('Language', 2, 'Afrikaans'), ('Language', 3, 'French'), ('Language', 4, 'German'),
	('Status', 1, 'Regular'), ('Status', 2, 'VIP'),
	('RelationshipType', 1, 'Manager'), ('RelationshipType', 2, 'Director'), ('RelationshipType', 3, 'Reservations'), ('RelationshipType', 4, 'Accounts'),
	('BankAccountType', 1, 'Cheque'), ('BankAccountType', 2, 'Savings'), ('BankAccountType', 3, 'Transmission');
INSERT INTO SlCountries (CountryID, Name, HasDivisions) VALUES (1, 'South Africa', 1), (2, 'United Kingdom', 0), (3, 'Germany', 0), (4, 'United States', 0);
INSERT INTO SlDivisions (DivisionID, CountryID, Name) VALUES (1, 1, 'Gauteng'), (2, 1, 'Western Cape'), (3, 1, 'KwaZulu-Natal');
INSERT INTO SlCities (CityID, CountryID, DivisionID, Name) VALUES
	(1, 1, 1, 'Johannesburg'), (2, 1, 1, 'Pretoria'), (3, 1, 2, 'Cape Town'), (4, 1, 2, 'Stellenbosch'), (5, 1, 3, 'Durban'),
	(6, 2, NULL, 'London'), (7, 2, NULL, 'Manchester'), (8, 3, NULL, 'Berlin'), (9, 4, NULL, 'New York');
INSERT INTO SdlContactText1 (ContactText1ID, Name) VALUES (1, 'Leisure'), (2, 'Corporate');
INSERT INTO SdlContactText2 (ContactText2ID, Name) VALUES (1, 'Walk-in'), (2, 'Internet'), (3, 'Referral');
-- D. Contacts, accounts, notes and profiles
-- E. Reservations
INSERT INTO SdlReservationStatuses (ReservationStatusID, Description, FontColorR, FontColorG, FontColorB, FillColorR, FillColorG, FillColorB) VALUES
	(0, 'Provisional', 0, 0, 0, 255, 255, 160),
	(1, 'Confirmed', 0, 0, 0, 160, 208, 255),
	(2, 'Checked In', 255, 255, 255, 0, 128, 0),
	(3, 'Checked Out', 255, 255, 255, 128, 128, 128),
	(4, 'Active Out', 255, 255, 255, 192, 0, 0),
	(5, 'No Show', 0, 0, 0, 255, 192, 128),
	(6, 'Cancelled', 0, 0, 0, 224, 224, 224),
	(7, 'Wait List', 0, 0, 0, 255, 224, 255),
	(8, 'Master Group', 0, 0, 0, 255, 255, 255),
	(9, 'Conference', 0, 0, 0, 192, 255, 255),
	(10, 'Conference Venue', 0, 0, 0, 192, 255, 255),
	(11, 'Shared, Still In', 255, 255, 255, 0, 128, 0);
-- A room that its guest has left is to be cleaned.
UPDATE SdlProductStatuses SET OnCheckOut = 1 WHERE ProductStatusID = 2;

-- The prices of the months (SdlRates) as the recipe forms read them: a product's row by month and
-- year, its prices of the days (a price a day where only the month's price is kept).
CREATE VIEW SdMonthRates AS SELECT RateID AS MonthRateID, RateNameID, ProductID, ProductTypeID,
	CAST(strftime('%m', RateMonth) AS INTEGER) AS MonthVal, CAST(strftime('%Y', RateMonth) AS INTEGER) AS YearVal, RateType, IsActive,
	CASE WHEN Unit <> '' THEN Unit ELSE replace(printf('%31s', ''), ' ', printf('%.2f,', Price)) END AS Unit, Adultpp
	FROM SdlRates;
-- (The server parts the statements of a T-SQL batch before UPDATE: the comments keep the trigger whole.)
CREATE TRIGGER SdMonthRatesUpdate INSTEAD OF /**/UPDATE ON SdMonthRates BEGIN /**/UPDATE SdlRates SET Unit = NEW.Unit, Adultpp = NEW.Adultpp,
		Price = CASE WHEN NEW.RateType = 1 THEN CAST(substr(NEW.Adultpp, 1, instr(NEW.Adultpp || ',', ',') - 1) AS REAL) ELSE CAST(substr(NEW.Unit, 1, instr(NEW.Unit || ',', ',') - 1) AS REAL) END
		WHERE RateID = NEW.MonthRateID;
END;
-- D. Contacts, accounts, notes and profiles
-- E. Reservations
-- F. Invoices, payments and transactions
-- G. Stock, purchasing and recipes
INSERT INTO SdlAppSecurities (AppSecurityID, Header, Name, Description) VALUES
	(920, 'Stock', 'Purchase orders', 'Order goods from suppliers'),
	(921, 'Stock', 'Suppliers', 'Add and change the suppliers'),
	(922, 'Stock', 'View goods received', 'View the goods received'),
	(923, 'Stock', 'Void goods received', 'Void goods received of which no stock was used'),
	(924, 'Stock', 'Stock status', 'Process, re-enter and write off the stock of sales');