-- The WelroVex database (SQLite): the tables that the forms use, with the columns that the code
-- names. Rows below ID 1000 are the system's own; those that users add are numbered from 1000.

CREATE TABLE SdVenues (
	VenueID INTEGER PRIMARY KEY,
	CompanyName VARCHAR(100) NOT NULL,
	EmployeeNotifyID INT,
	EmployeeDoNotify BIT NOT NULL DEFAULT 0,
	Name VARCHAR(100) NOT NULL DEFAULT '',
	AccountID INT,
	ContactText1 VARCHAR(50) NOT NULL DEFAULT '',
	ContactText2 VARCHAR(50) NOT NULL DEFAULT '',
	ContactDatabaseName VARCHAR(50) NOT NULL DEFAULT '',
	DefaultTitleID INT,
	DefaultRateNameID INT,
	SmallRemarksBox BIT NOT NULL DEFAULT 0,
	AccountingSystem INT NOT NULL DEFAULT 0,
	CRSSync BIT NOT NULL DEFAULT 0,
	AddressPostalAddress VARCHAR(200) NOT NULL DEFAULT '',
	AddressPostalCity VARCHAR(50) NOT NULL DEFAULT '',
	AddressPostalCntryID INT,
	AddressPostalProv VARCHAR(50) NOT NULL DEFAULT '',
	AddressPostalCode VARCHAR(10) NOT NULL DEFAULT '',
	AddressWorkAddress VARCHAR(200) NOT NULL DEFAULT '',
	AddressWorkCity VARCHAR(50) NOT NULL DEFAULT '',
	AddressWorkCntryID INT,
	AddressWorkProv VARCHAR(50) NOT NULL DEFAULT '',
	AddressWorkCode VARCHAR(10) NOT NULL DEFAULT ''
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
	Responsible_UserID INT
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

CREATE TABLE SdTransactions (
	TransactionID INTEGER PRIMARY KEY,
	POSTerminalIDs VARCHAR(20),
	VenueID INT,
	ReservationID INT,
	ContactID INT,
	ProductID INT,
	Amount DECIMAL(12, 2),
	Cancel_TransactionID INT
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

CREATE TABLE SdlTitles (
	TitleID INTEGER PRIMARY KEY,
	Name VARCHAR(20) NOT NULL,
	IsActive BIT NOT NULL DEFAULT 1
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

CREATE TABLE SlCountries (
	CountryID INTEGER PRIMARY KEY,
	Name VARCHAR(50) NOT NULL,
	HasDivisions BIT NOT NULL DEFAULT 0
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
	BuyerTPIN VARCHAR(50) NOT NULL DEFAULT ''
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

CREATE TABLE SdlRateNames (
	RateNameID INTEGER PRIMARY KEY,
	Name VARCHAR(50) NOT NULL,
	IsActive BIT NOT NULL DEFAULT 1,
	IsPackage BIT NOT NULL DEFAULT 0,
	IsConference BIT NOT NULL DEFAULT 0,
	IsInternet BIT NOT NULL DEFAULT 0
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

-- The reservations as the contact forms read them (their forms come in with area E).
CREATE TABLE SdReservations (
	ReservationID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	ContactID INT,
	Other_AccountID INT,
	ProductID INT,
	RateNameID INT,
	DateArrival DATETIME NOT NULL,
	DateDepart DATETIME NOT NULL,
	Remarks VARCHAR(1000),
	IsActive BIT NOT NULL DEFAULT 1,
	NoShow BIT NOT NULL DEFAULT 0
);

CREATE TABLE SxReservationContacts (
	ReservationID INT NOT NULL,
	ContactID INT NOT NULL,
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
CREATE TABLE SdAttachments (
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

CREATE TABLE SdPosTabs (
	PosTabID INTEGER PRIMARY KEY,
	Name VARCHAR(50) NOT NULL
);

CREATE TABLE SdImages (
	ImageID INTEGER PRIMARY KEY,
	Image BLOB NOT NULL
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

-- The scripts that bring the database's meta data up to date after records were removed.
CREATE TABLE SdlDBScripts (
	ScriptID INTEGER PRIMARY KEY,
	Script TEXT NOT NULL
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

-- E. Reservations

-- F. Invoices, payments and transactions

-- G. Stock, purchasing and recipes

-- H. Internet, channels and guest online

-- I. Venue settings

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
UPDATE SdVenues SET Name = 'Semper Hotel', ContactText1 = 'Market Segment', ContactText2 = 'Source of Business', DefaultTitleID = 1, DefaultRateNameID = 2,
	AddressPostalCntryID = 1, AddressWorkCntryID = 1 WHERE VenueID = 1;
-- Contact 1 is the system's unknown guest, rate name 1 an account's custom rate.
INSERT INTO SdContacts (ContactID, VenueID, ContactTypeID, Lastname) VALUES (1, 1, 1, 'Unknown');
INSERT INTO SdlRateNames (RateNameID, Name) VALUES (1, 'Custom Rate'), (2, 'Rack Rate');
INSERT INTO SdlContactTypes (ContactTypeID, Name, HasCommHistData, HasEmployeeData) VALUES
	(1, 'Guest', 1, 0), (2, 'Employee', 0, 1), (3, 'Travel Agent', 0, 0), (4, 'Tour Operator', 0, 0), (5, 'Company', 0, 0),
	(6, 'Other', 0, 0), (8, 'PCO', 0, 0), (10, 'Int. Tour Operator', 0, 0), (11, 'Supplier', 0, 0);
INSERT INTO SdlAccountTypes (AccountTypeID, Name, MustDisplay, HasRateDetails) VALUES
	(1, 'Private', 0, 0), (2, 'Company', 1, 1), (3, 'Travel Agent', 1, 1), (4, 'Tour Operator', 1, 1), (7, 'Employee', 1, 0), (11, 'Supplier', 1, 0);
INSERT INTO SdlTitles (TitleID, Name) VALUES (1, 'Mr'), (2, 'Mrs'), (3, 'Ms'), (4, 'Dr'), (5, 'Prof');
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
-- E. Reservations
-- F. Invoices, payments and transactions
-- G. Stock, purchasing and recipes
-- H. Internet, channels and guest online
-- I. Venue settings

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
