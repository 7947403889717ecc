-- The WelroVex database (SQLite): the tables that the forms use, with the columns that the code
-- names. Rows below ID 1000 are the system's own; those that users add are numbered from 1000.

CREATE TABLE SdVenues (
	VenueID INTEGER PRIMARY KEY,
	CompanyName VARCHAR(100) NOT NULL
);

CREATE TABLE SdUsers (
	UserID INTEGER PRIMARY KEY,
	VenueID INT NOT NULL,
	FirstName VARCHAR(50) NOT NULL,
	LastName VARCHAR(50) NOT NULL,
	IsSuperUser BIT NOT NULL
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
	IsActive BIT NOT NULL
);

CREATE TABLE SdTransactions (
	TransactionID INTEGER PRIMARY KEY,
	POSTerminalIDs VARCHAR(20)
);

-- A new database: one venue, its super user, the tax that levies and expenses are taxed by, and
-- what the forms choose from but cannot make.
INSERT INTO SdVenues (VenueID, CompanyName) VALUES (1, 'Semper Hotel');
INSERT INTO SdUsers (UserID, VenueID, FirstName, LastName, IsSuperUser) VALUES (1, 1, 'Super', 'User', 1);
INSERT INTO SdlTaxes (TaxID, Name, Percentage, IsActive) VALUES (1, 'VAT', 15, 1);
-- No form makes storage areas or POS revenue centres: the venue starts with these.
INSERT INTO SdlStorageAreas (StorageAreaID, Name, IsActive) VALUES (1, 'Main Store', 1);
INSERT INTO SdlStorageAreas (StorageAreaID, Name, IsActive) VALUES (2, 'Bar Store', 1);
INSERT INTO SdlPOSRevenueCentres (POSRevenueID, Name, IsActive) VALUES (1, 'Restaurant', 1);
INSERT INTO SdlPOSRevenueCentres (POSRevenueID, Name, IsActive) VALUES (2, 'Bar', 1);
