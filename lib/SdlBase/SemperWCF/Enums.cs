// Enums of the Semper server (SdlBase.SemperWCF.Enums). A member that the forms write under several
// names has each name once, with the same value.
namespace SdlBase.SemperWCF.Enums
{
	// The category of an activity: the groups of the activity log (SdlDict.ACTIVITY_CATEGORY).
	public enum ActivityCategory
	{
		Invoice = 1, Invoicing = Invoice, Invoice_Reproduced = Invoice,
		Contact = 2, GuestDetails = Contact, Business = Contact,
		POS = 3, Sales = POS,
		Reservation = 4, RESERVATION = Reservation, Reservations = Reservation, RESERVATIONS = Reservation,
		ccReservations = Reservation, Booking = Reservation, Group = Reservation,
		SystemNote = 5, SYSTEM = SystemNote, General = SystemNote, Information = SystemNote, InfoUpdate = SystemNote,
		Changed = SystemNote, UPDATE = SystemNote, userAction = SystemNote, Warning = SystemNote, Report = SystemNote,
		Admin = SystemNote, ADMIN = SystemNote, Administration = SystemNote, Setup = SystemNote, Configuration = SystemNote,
		ClTypes = SystemNote, Utilities = SystemNote, User = SystemNote, UserPreference = SystemNote,
		TimeAndAttendance = SystemNote, WebServer = SystemNote, AC_INTERNETLINKING = SystemNote, Merge = SystemNote,
		Product = SystemNote, Products = SystemNote, PRODUCTADD = SystemNote, PRODUCTUPD = SystemNote,
		CategoryLeaving = SystemNote, OUT = SystemNote, fD = SystemNote,
		Transaction = 6, Transactions = Transaction, Billing = Transaction,
		Conference = 7,
		Stock = 8, StockIssue = Stock, InventoryTransfer = Stock, GoodsReceived = Stock, Physical = Stock,
		Rates = 9,
		Accounting = 10, FINANCE = Accounting,
		Reviews = 11,
		Housekeeping = 12,
	}

	public enum CashDenominationType
	{
		Note = 1,
		Coin = 2,
	}

	public enum LevyAmountTypes
	{
		Percentage = 0,
		FixedAmount = 1,
	}

	// What a product type holds: rooms, conference venues, or other products (categories).
	public enum ProductTypeTypes
	{
		Accommodation = 0, Accom = Accommodation, Accomodation = Accommodation, e_Accommodation = Accommodation,
		AccommodationRoom = Accommodation, Room = Accommodation, ROOM = Accommodation, Rooms = Accommodation,
		Conference = 1, Conferencing = Conference, Confrence = Conference, e_Conference = Conference,
		Other = 2, Miscellaneous = Other, e_Other = Other, NonAccom = Other, NonAccommodation = Other,
		Category = Other, CAT = Other, Sale = Other, Product = Other, PRODUCT = Other, ProductType = Other,
		Primary = Other, RECIPIENT = Other,
		Services = 3,
		Stock = 4,
		Expense = 5,
		SmallProduct = 6,
	}

	// How a product is measured: the index of its units-of-measure list.
	public enum MeasurementTypes
	{
		e_None = 0, mmNone = e_None, Units = e_None, eUnit = e_None, NONE = e_None,
		e_Volume = 1, litre = e_Volume, Volume = e_Volume, Millilitre = e_Volume, eVolume = e_Volume, VOLUME = e_Volume, Multiple = e_Volume,
		e_Weight = 2, kilogram = e_Weight, Weight = e_Weight, Milligram = e_Weight, eWeight = e_Weight, WEIGHT = e_Weight, Unit = e_Weight,
	}
}
