// Data types of the Semper server (SdlBase.SemperWCF): contacts, accounts, their types and look-ups,
// notes, attachments and profiles. The server loads and saves them by property name = column name,
// or by the [Column] name where the forms name the column otherwise; [NotMapped] ones are no column.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Drawing;
using System.Linq;
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	// A contact (guest, employee, an account's contact...) of SdContacts.
	public class SdlContact
	{
		public int ContactID { get; set; } = -1;
		public int VenueID { get; set; } = -1;
		public int ContactTypeID { get; set; } = 1;
		[Column("AccountID")]
		public int accountID { get; set; } = -1;
		public int TitleID { get; set; } = -1;
		public string Firstname { get; set; } = "";
		public string Lastname { get; set; } = "";
		public string Nickname { get; set; } = "";
		public string CompanyName { get; set; } = "";
		public string IDNo { get; set; } = "";
		public string PassportNo { get; set; } = "";
		public string CarRegistration1 { get; set; } = "";
		public string CarRegistration2 { get; set; } = "";
		public string EmailAddress { get; set; } = "";
		public string TelNumberCell { get; set; } = "";
		public string TelNumberHome { get; set; } = "";
		public string TelNumberWork { get; set; } = "";
		public string FaxNumberHome { get; set; } = "";
		public string FaxNumberWork { get; set; } = "";
		public string Comment { get; set; } = "";
		public string statusComment { get; set; } = "";
		public bool IsMale { get; set; } = true;
		[NotMapped]
		public bool IsFemale { get { return !IsMale; } set { IsMale = !value; } }
		public bool RedFlag { get; set; }
		public bool IsActive { get; set; } = true;
		public bool BlockFromPOS { get; set; }
		public bool GuestConsent { get; set; }
		public bool IsCRSContact { get; set; }
		// The ways the contact may be reached, as flags: e-mail 0x01, post 0x02, home 0x04, work 0x08, cell 0x10, fax 0x20.
		public byte ContactFlag { get; set; }
		public int CountryID { get; set; } = -1;
		public int ContactText1ID { get; set; } = -1;
		public int ContactText2ID { get; set; } = -1;
		public int MarketCategoryID { get; set; } = -1;
		public int BankID { get; set; } = -1;
		public int CCardID { get; set; } = -1;
		public int CCardTypeID { get; set; }
		public string CCardNumber { get; set; } = "";
		public string CCardHolderName { get; set; } = "";
		public string CCardCVVCode { get; set; } = "";
		public int CCardExpMonth { get; set; } = 1;
		public int CCardExpYear { get; set; } = 2004;
		public string AddressHomeAddress { get; set; } = "";
		public string AddressHomeCity { get; set; } = "";
		public int AddressHomeCntryID { get; set; } = -1;
		public string AddressHomeProv { get; set; } = "";
		public string AddressHomeCode { get; set; } = "";
		public string AddressWorkAddress { get; set; } = "";
		public string AddressWorkCity { get; set; } = "";
		public int AddressWorkCntryID { get; set; } = -1;
		public string AddressWorkProv { get; set; } = "";
		public string AddressWorkCode { get; set; } = "";
		public string AddressPostalAddress { get; set; } = "";
		public string AddressPostalCity { get; set; } = "";
		public int AddressPostalCntryID { get; set; } = -1;
		public string AddressPostalProv { get; set; } = "";
		public string AddressPostalCode { get; set; } = "";
		public DateTime Birthdate { get; set; } = DateTime.Today;
		public bool birthDateKnown { get; set; }
		[Column("AnniversaryDate")]
		public DateTime anniversary { get; set; } = DateTime.Today;
		public bool anniversaryKnown { get; set; }
		public int language { get; set; } = -1;
		public int secondLanguage { get; set; } = -1;
		public int ethnicity { get; set; } = -1;
		public int religion { get; set; } = -1;
		public int status { get; set; } = -1;
		public int relationshipTypeID { get; set; } = -1;
		public int image { get; set; } = -1;
		public string BuyerAddress { get; set; } = "";
		public string BuyerLPONumber { get; set; } = "";
		public string BuyerRegName { get; set; } = "";
		public string BuyerTaxAccName { get; set; } = "";
		public string BuyerTPIN { get; set; } = "";
		// A guest of a reservation who is billed on his own (SxReservationContacts).
		public bool HaveAccount { get; set; }

		// The countries of the addresses by name.
		[NotMapped]
		public string AddressHomeCntry { get { return SdlCache.CountryGet(AddressHomeCntryID).Name; } }
		[NotMapped]
		public string AddressWorkCntry { get { return SdlCache.CountryGet(AddressWorkCntryID).Name; } }
		[NotMapped]
		public string AddressPostalCntry { get { return SdlCache.CountryGet(AddressPostalCntryID).Name; } }

		[NotMapped]
		public SdlContactType ContactType
		{
			get { return SdlCache.LuContactTypes.FirstOrDefault(t => t.ContactTypeID == ContactTypeID) ?? new SdlContactType(); }
		}
	}

	// A type of contact and the tabs of the contact card it has.
	public class SdlContactType
	{
		public int ContactTypeID { get; set; } = -1;
		[Column("Name")]
		public string ContactTypeName { get; set; } = "";
		[NotMapped]
		public string name { get { return ContactTypeName; } }
		public bool mustDisplay { get; set; } = true;
		public bool hasAddressData { get; set; } = true;
		public bool hasProfileData { get; set; } = true;
		public bool hasCommHistData { get; set; }
		public bool hasEmployeeData { get; set; }
	}

	// A debtor or creditor account (company, agent, supplier...) of SdAccounts.
	public class SdlAccount
	{
		// The POS account of an employee: what the employee pays for POS sales.
		public struct sPosAccount
		{
			public bool IsActive { get; set; }
			public int RateNameID { get; set; }
			public bool UseCostPrice { get; set; }
			public decimal Percentage { get; set; }
			public int RoundOption { get; set; }
		}

		[Column("AccountID")]
		public int accountID { get; set; } = -1;
		public int VenueID { get; set; } = -1;
		[Column("AccountTypeID")]
		public int accountTypeID { get; set; } = 2;
		[Column("Name")]
		public string name { get; set; } = "";
		public string CompanyName { get; set; } = "";
		public string AccountNumber { get; set; } = "";
		public bool Taxed { get; set; } = true;
		[Column("VATRegNo")]
		public string VATRegNumber { get; set; } = "";
		[Column("CompanyRegNo")]
		public string companyRegNumber { get; set; } = "";
		[Column("Email")]
		public string emailAddress { get; set; } = "";
		[Column("AddrWebURL")]
		public string webURL { get; set; } = "";
		[Column("Description")]
		public string description { get; set; } = "";
		[Column("Comment")]
		public string comment { get; set; } = "";
		public double DepositPercentage { get; set; }
		[Column("TelNumberCell")]
		public string cellNo { get; set; } = "";
		[Column("TelNumberWork")]
		public string telNo { get; set; } = "";
		[Column("FaxNumberWork")]
		public string faxNo { get; set; } = "";
		[Column("BlockPOS")]
		public bool BlockPos { get; set; }
		[Column("RedFlag")]
		public bool redFlag { get; set; }
		[Column("IsActive")]
		public bool isActive { get; set; } = true;
		// The account's default contact.
		[Column("ContactID")]
		public int defaultContactID { get; set; } = -1;
		[Column("CountryID")]
		public int countryID { get; set; } = -1;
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
		public bool SpecialAutoDisplay { get; set; }
		public string SpecialText { get; set; } = "";
		public bool HasCreditLimit { get; set; }
		public decimal CreditLimit { get; set; }
		public string GroupCode { get; set; } = "";
		public string VenueReference { get; set; } = "";
		public string BuyerAddress { get; set; } = "";
		public string BuyerLPONumber { get; set; } = "";
		public string BuyerRegName { get; set; } = "";
		public string BuyerTaxAccName { get; set; } = "";
		public string BuyerTPIN { get; set; } = "";
		public int ResponsibleUserID { get; set; } = -1;
		public string MerchantNumber { get; set; } = "";
		public int CCardTypeID { get; set; }
		public string CCardNumber { get; set; } = "";
		public string CCardHolderName { get; set; } = "";
		public string CCardCVVCode { get; set; } = "";
		public int CCardExpMonth { get; set; } = 1;
		public int CCardExpYear { get; set; } = 2004;
		public string BankName { get; set; } = "";
		public string BankBranchName { get; set; } = "";
		public string BankAccountHolder { get; set; } = "";
		public string BankAccountNumber { get; set; } = "";
		public string BankBranchCode { get; set; } = "";
		public string BankSwiftCode { get; set; } = "";
		public int BankAccountTypeID { get; set; } = -1;

		[NotMapped]
		public SdlAccountType AccountType
		{
			get { return SdlCache.LuAccountTypes.FirstOrDefault(t => t.AccountTypeID == accountTypeID); }
		}
	}

	// A type of account and the tabs of the account card it has.
	public class SdlAccountType
	{
		public int AccountTypeID { get; set; } = -1;
		public string Name { get; set; } = "";
		public bool mustDisplay { get; set; } = true;
		public bool hasBankDetailData { get; set; } = true;
		public bool hasContactData { get; set; } = true;
		public bool hasContactInfo { get; set; } = true;
		public bool hasRateDetails { get; set; } = true;
	}

	// The rates an account may book at (SxAccountRates).
	public class SdhAccountRates
	{
		public int AccountID { get; set; } = -1;
		public List<AccountRatesInfo> AgentRates { get; set; } = new List<AccountRatesInfo>();
	}

	public class SdlCountry
	{
		[Column("CountryID")]
		public int ID { get; set; } = -1;
		public string Name { get; set; } = "";
		public bool HasDivisions { get; set; }
		public List<SdlDivision> divisions { get; set; } = new List<SdlDivision>();
		// The cities of a country without divisions.
		public List<SdlCity> cities { get; set; } = new List<SdlCity>();
	}

	// A province or state of a country.
	public class SdlDivision
	{
		public int DivisionID { get; set; } = -1;
		public int CountryID { get; set; } = -1;
		public string Name { get; set; } = "";
		public List<SdlCity> cities { get; set; } = new List<SdlCity>();

		public override string ToString()
		{
			return Name;
		}
	}

	public class SdlCity
	{
		public int CityID { get; set; } = -1;
		public int CountryID { get; set; } = -1;
		public int DivisionID { get; set; } = -1;
		public string Name { get; set; } = "";
	}

	// The venue's own contact fields (their captions are the venue's ContactText1 / ContactText2).
	public class SdlContactText1
	{
		public int ContactText1ID { get; set; }
		public string Name { get; set; } = "";
		public bool IsActive { get; set; } = true;
	}

	public class SdlContactText2
	{
		public int ContactText2ID { get; set; }
		public string Name { get; set; } = "";
		public bool IsActive { get; set; } = true;
	}

	// An item of a look-up list (titles, languages, religions...): its ID is the value combo boxes bind.
	public class SdlLookupElement
	{
		[Column("LookupID")]
		public int ID { get; set; }
		[Column("Name")]
		public string name { get; set; } = "";
		public bool IsActive { get; set; } = true;
		[NotMapped]
		public int val { get { return ID; } }

		public override string ToString()
		{
			return name;
		}
	}

	public class SdlLookup
	{
		public List<SdlLookupElement> list { get; set; } = new List<SdlLookupElement>();
	}

	// A picture (a contact's photo), kept in SdImages.
	public class SdlImage
	{
		public int ImageID { get; set; } = -1;
		public Bitmap Image { get; set; }
		// An image of the venue's gallery on the internet.
		public bool IsGalleryImage { get; set; }
	}

	// A note or reminder: on a reservation, contact, account, quote or group, for a user or a group.
	public class SdlNote
	{
		public int NoteID { get; set; } = -1;
		public int MasterNoteID { get; set; } = -1;
		public string Description { get; set; } = "";
		public DateTime DueDate { get; set; } = DateTime.Today;
		public int UserID { get; set; } = -1;
		public int EmployeeGroupID { get; set; } = -1;
		public bool FirstEmployeeCompletes { get; set; }
		[Column("Reminded")]
		public bool IsReminded { get; set; }
		public int ReservationID { get; set; } = -1;
		public int ContactID { get; set; } = -1;
		public int AccountID { get; set; } = -1;
		public int QuoteID { get; set; } = -1;
		public string BDCReviewID { get; set; }
		public int UserCreatedID { get; set; } = -1;
		public DateTime DateCreated { get; set; } = DateTime.Now;
		// Read with the note: its group's name, its user's names and what it is on.
		public string EmployeeGroupName { get; set; } = "";
		public string FirstName { get; set; } = "";
		public string Lastname { get; set; } = "";
		public string EntityText { get; set; } = "";
	}

	// A file attached to a reservation, account or contact.
	public class SdlAttachment
	{
		public int AttachmentID { get; set; } = -1;
		public int ReservationID { get; set; } = -1;
		public int AccountID { get; set; } = -1;
		public int ContactID { get; set; } = -1;
		public int PosTabID { get; set; } = -1;
		public int UserID { get; set; } = -1;
		public string FileName { get; set; } = "";
		public byte[] FileData { get; set; }
		public int FileDataLength { get; set; }
		public DateTime DateCreated { get; set; } = DateTime.Now;
	}

	// A POS tab (an open table) that an attachment may belong to.
	public class SdhPosTab
	{
		public int PosTabID { get; set; } = -1;
		public string Name { get; set; } = "";
	}

	// A value shown in a list by its text.
	public class SdlDisplayValue
	{
		public object Value { get; set; }
		public string Display { get; set; } = "";

		public override string ToString()
		{
			return Display;
		}
	}

	// A table of the database and a column of a table, by their names in capitals.
	public class Table
	{
		public string mName { get; set; }
	}

	public class Column
	{
		public string mName { get; set; }
	}

	// The scripts that bring the database's views and procedures up to date after records were removed.
	public class SdlDBScripts
	{
		public List<string> Scripts { get; set; } = new List<string>();
	}

	// Profiles: classes of attributes (e.g. "Interests") and their instances (values, e.g. "Golf") that
	// contacts are given.
	public static class SdlProfiles
	{
		public class profileClass
		{
			[Column("ProfileClassID")]
			public int mID { get; set; }
			[Column("Name")]
			public string mName { get; set; }
			[Column("EnableMulti")]
			public bool mEnableMulti { get; set; }
		}

		public class profileInstance
		{
			[Column("ProfileInstanceID")]
			public int mID { get; set; }
			[Column("ProfileClassID")]
			public int mClassID { get; set; }
			[Column("Name")]
			public string mName { get; set; }
		}
	}
}
