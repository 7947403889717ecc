// Enums of the Semper server (SdlBase.SemperWCF.Enums) for contacts, accounts and notes. A type
// that the forms name under another name stands once here; the other names are classes of consts of it.
namespace SdlBase.SemperWCF.Enums
{
	// What a note is on.
	public enum NoteEntity
	{
		None = -1, Default = None,
		Reservation = 0,
		Contact = 1,
		Company = 2, Account = Company,
		Quote = 4,
		User = 5,
		Group = 6,
	}

	// The types of contact (SdlContactTypes).
	public enum ContactType
	{
		GuestCard = 1, Guest = GuestCard,
		Employee = 2,
		TravelAgent = 3,
		TourOperator = 4,
		Company = 5,
		Other = 6,
		PCO = 8,
		IntTourOperator = 10,
		Supplier = 11,
		Boat = 12,
		Ferry = 13,
		Airline = 14,
		Cruise = 15,
		Rental = 16,
	}

	public static class ContactTypes
	{
		public const ContactType Individual = ContactType.GuestCard;
	}

	// The types of account (SdlAccountTypes): those from Customer on are the venue's debtors and creditors.
	public enum AccountType
	{
		Private = 1,
		Customer = 2, Company = Customer,
		Agent = 3,
		Operator = 4,
		Airline = 5,
		Cruise = 6,
		Employee = 7,
		Boat = 8,
		Rental = 9,
		Supplier = 11,
	}

	// How a contact agrees to be reached (the flags of SdContacts.ContactFlag).
	[System.Flags]
	public enum CommunicationType
	{
		Mail = 0x01,
		SMS = 0x10,
	}

	// The accounting system the venue exports to.
	public enum VenueAccountingSystem
	{
		None = 0,
		pastel = 1,
		// The same numbers as SharedUtils.SulAccounting.Accounting, which the venue form chooses from.
		Xero = 2,
		SageOne = 3,
		gpsp2csvReverse = 4,
	}
}
