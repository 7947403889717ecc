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

-- A new database: one venue, its super user, and the tax that levies and expenses are taxed by.
INSERT INTO SdVenues (VenueID, CompanyName) VALUES (1, 'Semper Hotel');
INSERT INTO SdUsers (UserID, VenueID, FirstName, LastName, IsSuperUser) VALUES (1, 1, 'Super', 'User', 1);
INSERT INTO SdlTaxes (TaxID, Name, Percentage, IsActive) VALUES (1, 'VAT', 15, 1);
