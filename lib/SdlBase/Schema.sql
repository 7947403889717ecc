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
	CRSSync BIT NOT NULL DEFAULT 0,
	ESDDeviceID INT NOT NULL DEFAULT 0,
	Child1Text VARCHAR(8) NOT NULL DEFAULT 'Child1',
	Child2Text VARCHAR(8) NOT NULL DEFAULT 'Child2',
	Child3Text VARCHAR(8) NOT NULL DEFAULT 'Child3'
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
	BlockPOS BIT NOT NULL,
	Is24Hours BIT NOT NULL DEFAULT 0,
	PlateControl BIT NOT NULL DEFAULT 0,
	UseCustomReport BIT NOT NULL DEFAULT 0,
	CustomReportPath VARCHAR(250) NOT NULL DEFAULT '',
	MaxPax INT NOT NULL DEFAULT 0,
	Grading INT NOT NULL DEFAULT 2,
	ImageIndex INT NOT NULL DEFAULT 0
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
	Price DECIMAL(10, 2) NOT NULL DEFAULT 0,
	CostPrice DECIMAL(10, 2) NOT NULL DEFAULT 0,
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
	BookingIntervalID INT NOT NULL DEFAULT 0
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
	POSTerminalIDs VARCHAR(20),
	Amount DECIMAL(12, 2) NOT NULL DEFAULT 0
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
	BackColorR INT NOT NULL, BackColorG INT NOT NULL, BackColorB INT NOT NULL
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
	ProductIDs TEXT NOT NULL DEFAULT ''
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
	InvoiceAmount DECIMAL(12, 2) NOT NULL,
	InvTaxTotal DECIMAL(12, 2) NOT NULL
);

CREATE TABLE SdlGoodsReceivedDetail (
	GoodsReceivedDetailID INTEGER PRIMARY KEY,
	OrderNumber VARCHAR(20) NOT NULL,
	ProductID INT NOT NULL,
	NumUnitsReceived DECIMAL(12, 2) NOT NULL,
	UnitPrice DECIMAL(12, 2) NOT NULL,
	TaxPerc DECIMAL(5, 2) NOT NULL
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
	ProductID INT NOT NULL
);

CREATE TABLE SdlStockSchedule (
	ScheduleId INTEGER PRIMARY KEY
);

CREATE TABLE SdlStockTake (
	StockTakeID INTEGER PRIMARY KEY,
	ScheduleId INT NOT NULL,
	ProductId INT NOT NULL
);

CREATE TABLE SdlRecipeProductsQty (
	RecipeID INT NOT NULL,
	ProductID INT NOT NULL,
	Quantity DECIMAL(12, 3) NOT NULL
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
	Child3 INT NOT NULL DEFAULT 0
);

-- The rooms that the CRS stand-in (stubs/PMS2WEB) has online.
CREATE TABLE PMS2WEBRooms (
	VenueID INT NOT NULL,
	ProductID INT NOT NULL
);

-- The scripts of the database's meta-data, run again after products are merged.
CREATE TABLE SdlDBScripts (
	DBScriptID INTEGER PRIMARY KEY,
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
-- C. Products, types and rates
INSERT INTO SdlAppSecurities (AppSecurityID, Header, Name, Description) VALUES
	(900, 'Products', 'Manage products', 'Change the stock, sales and measurement settings of products'),
	(901, 'Products', 'Add products when charging', 'Add a new product from the tree of the charges'),
	(919, 'Stock', 'Stock administration', 'Clear the stock history of a product');
