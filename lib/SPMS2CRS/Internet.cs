// The maker's SPMS2CRS library: what a venue puts on the internet through the CRS: its details, rooms,
// extra products, the channels it sells through (with the rates and rate rules of each) and the
// specials it offers. All are sent to the CRS serialised.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace SPMS2CRS
{
	// The venue as the CRS shows it.
	[Serializable]
	public class SdlVenue
	{
		public int VenueID { get; set; }
		public int Rooms { get; set; }
		public string Name { get; set; } = "";
		public string Groupname1 { get; set; } = "";
		public string Groupname2 { get; set; } = "";
		public string Groupname3 { get; set; } = "";
		public string PostalAddress { get; set; } = "";
		public string PostalProv { get; set; } = "";
		public string PostalCode { get; set; } = "";
		public string PostalCity { get; set; } = "";
		public int PostalCountryID { get; set; } = -1;
		public string PhysicalAddress { get; set; } = "";
		public string PhysicalProv { get; set; } = "";
		public string PhysicalCode { get; set; } = "";
		public string PhysicalCity { get; set; } = "";
		public int PhysicalCountryID { get; set; } = -1;
		public string AdminFirstname { get; set; } = "";
		public string AdminLastname { get; set; } = "";
		public string AdminCell { get; set; } = "";
		public string AdminTell { get; set; } = "";
		public string AdminFax { get; set; } = "";
		public string AdminEmail { get; set; } = "";
		public string TechicalFirstname { get; set; } = "";
		public string TechicalLastname { get; set; } = "";
		public string TechicalCell { get; set; } = "";
		public string TechicalTell { get; set; } = "";
		public string TechicalFax { get; set; } = "";
		public string TechicalEmail { get; set; } = "";
		public string Child1Text { get; set; } = "";
		public string Child2Text { get; set; } = "";
		public string Child3Text { get; set; } = "";
		// The commission the venue pays the CRS.
		public float CommPerc { get; set; }
		public decimal CommAmount { get; set; }
		public decimal CommMontlyAmount { get; set; }
		public int CommCurrency { get; set; }
		public int CommAuthorised { get; set; }
		public string VenueType { get; set; } = "";
		public decimal SinglesFrom { get; set; }
		public decimal DormsFrom { get; set; }
		public decimal SharingFrom { get; set; }
		public int StarGrading { get; set; }
		public bool UseTax { get; set; }
		public float TaxPercentage { get; set; }
		public string Website { get; set; } = "";
		public string ChildPolicy { get; set; } = "";
		public int MaxGuests { get; set; }
		public string WebDescriptionShort { get; set; } = "";
		public string TermsAndConditions { get; set; } = "";
		public string Attractions { get; set; } = "";
		public string EventsAcivities { get; set; } = "";
		public string LanguagesSpoken { get; set; } = "";
		public string TimeArrive { get; set; } = "";
		public string TimeDepart { get; set; } = "";
		public string Directions { get; set; } = "";
		public string WebCancellationPolicy { get; set; } = "";
		public string DistFromAirport { get; set; } = "";
		public string AirportName { get; set; } = "";
		public double Longitude { get; set; }
		public double Latitude { get; set; }
		public bool EnforceModeOfTravel { get; set; }
		public bool EnforceBusinessSource { get; set; }
		// The colours (HTML) that the bookings of each status are shown in.
		public string ProvisionalStatusFontColour { get; set; } = "";
		public string ProvisionalStatusFillColour { get; set; } = "";
		public string ConfirmedStatusFontColour { get; set; } = "";
		public string ConfirmedStatusFillColour { get; set; } = "";
		public string InHouseStatusFontColour { get; set; } = "";
		public string InHouseStatusFillColour { get; set; } = "";
		public string CheckedOutStatusFontColour { get; set; } = "";
		public string CheckedOutStatusFillColour { get; set; } = "";
		public string ActiveOutStatusFontColour { get; set; } = "";
		public string ActiveOutStatusFillColour { get; set; } = "";
		// Lists of texts: where it is, what it offers, its pages on other websites.
		public ArrayList Location { get; set; } = new ArrayList();
		public ArrayList FacilitiesProvided { get; set; } = new ArrayList();
		public ArrayList ExtWebsites { get; set; } = new ArrayList();
		public Bitmap LogoImage { get; set; }
		public Bitmap MainImage { get; set; }
		public Bitmap SmallImage { get; set; }
		public Bitmap RoomsImage { get; set; }
		public Bitmap FacilitiesImage { get; set; }
	}

	// A room of the venue (ProductID) that is booked on the internet; RoomID is its number at the CRS.
	[Serializable]
	public class SdlRoom
	{
		public int RoomID { get; set; } = -1;
		public int VenueID { get; set; }
		public int ProductID { get; set; }
		public int ProductTypeID { get; set; }
		public string ProductName { get; set; } = "";
		public string Description { get; set; } = "";
		public int DispSequence { get; set; }
		public bool ShowCRS { get; set; } = true;
		public bool ShowWebsite { get; set; } = true;
		public bool ShowIntegrator { get; set; } = true;
	}

	// A category of extra products at the CRS (ProductTypeID is its number there), of a channel's.
	[Serializable]
	public class SdlProductType
	{
		public int ProductTypeID { get; set; } = -1;
		public int VenueID { get; set; }
		public int ChannelID { get; set; } = -1;
		public string Type { get; set; } = "";
		public bool Levy1Applied { get; set; }
		public bool Levy2Applied { get; set; }
		public bool Taxed { get; set; }
	}

	// An extra product that guests may book with their rooms (Code is the venue's product name);
	// ProductID is its number at the CRS, PMSProductID the venue's.
	[Serializable]
	public class SdlProduct
	{
		public int ProductID { get; set; } = -1;
		public int VenueID { get; set; }
		public int ChannelID { get; set; } = -1;
		public int ProductTypeID { get; set; } = -1;
		public int PMSProductID { get; set; } = -1;
		public string Type { get; set; } = "";
		public string Code { get; set; } = "";
		public string Description { get; set; } = "";
		public decimal Price { get; set; }
		public int MaxQuantity { get; set; } = 1;
		public bool DisplayOnWeb { get; set; } = true;
	}

	// A special that the CRS offers venues: its text has the places {0} and {1} (or {d1} and {d2}, the
	// dates of a voucher) for the values the venue gives.
	[Serializable]
	public class SdlSpecial
	{
		public int SpecialID { get; set; }
		public string Description { get; set; } = "";
	}

	// A special that the venue offers (on a channel, or -1: on all), between two dates.
	[Serializable]
	public class SdlChannelVenueSpecial
	{
		public int ChannelVenueSpecialID { get; set; } = -1;
		public int VenueID { get; set; }
		public int ChannelID { get; set; } = -1;
		public int SpecialID { get; set; }
		public string Description { get; set; } = "";
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
		public string Value1 { get; set; } = "";
		public string Value2 { get; set; } = "";
		public string Voucher { get; set; } = "";
	}

	// A channel that the CRS sells venues through (an integrator's); the own-website channel is the venue's own booking page.
	[Serializable]
	public class SdlChannel
	{
		public int ChannelID { get; set; }
		public int IntegratorID { get; set; }
		public string Name { get; set; } = "";
		public bool OwnWebsiteChannel { get; set; }
		public bool CommissionDeducted { get; set; }
	}

	// What the venue sells through a channel: its public rate (the own website has four, each with what
	// is included in it), deposit, commission and currency, and whether it accepted the channel's contract.
	[Serializable]
	public class SdlVenueChannel
	{
		public int ChannelID { get; set; }
		public int VenueID { get; set; }
		public int RateNameID { get; set; } = -1;
		public int RateNameID2 { get; set; } = -1;
		public int RateNameID3 { get; set; } = -1;
		public int RateNameID4 { get; set; } = -1;
		public string RateName { get; set; } = "";
		public string RateName2 { get; set; } = "";
		public string RateName3 { get; set; } = "";
		public string RateName4 { get; set; } = "";
		public string IncludedPriceText { get; set; } = "";
		public string IncludedPriceText2 { get; set; } = "";
		public string IncludedPriceText3 { get; set; } = "";
		public string IncludedPriceText4 { get; set; } = "";
		public double DepositPerc { get; set; }
		public double CommissionPerc { get; set; }
		public decimal CommAmount { get; set; }
		public decimal CommMonthly { get; set; }
		public string CurrencySymbol { get; set; } = "";
		public bool AcceptedContract { get; set; }
	}

	// A channel with what the venue sells through it.
	[Serializable]
	public class VenueChannelInfo
	{
		public SdlChannel mChannel = new SdlChannel();
		public SdlVenueChannel mVenueChannel = new SdlVenueChannel();
	}

	// A rule of the rates of a room type on a channel: the room closed, closed on arrival or departure
	// (Value yes or no), a minimum or maximum length of stay, booked at least or at most so long in
	// advance (Value a number, OffsetType H, D, M or Y), between two dates.
	[Serializable]
	public class RateRule
	{
		public int RateRuleID { get; set; } = -1;
		public int VenueID { get; set; }
		public int ChannelID { get; set; }
		public int ProductTypeID { get; set; }
		public int PublicRateID { get; set; } = -1;
		public int CompanyRateID { get; set; } = -1;
		public SdlDB.RateRuleType Type { get; set; }
		// Yes or no (bool), or a number (int).
		public object Value { get; set; }
		public string OffsetType { get; set; }
		public DateTime FromDate { get; set; }
		public DateTime ToDate { get; set; }
		public DateTime DateUpdated { get; set; }
		public bool IsActive { get; set; } = true;
		// Whether the channel has been sent the rule.
		public bool Updated { get; set; }

		public override string ToString()
		{
			string value = Value is bool ? ((bool)Value ? "Yes" : "No") : Convert.ToString(Value) + (string.IsNullOrEmpty(OffsetType) ? "" : " " + OffsetType);
			string dates = FromDate.Date == System.Data.SqlTypes.SqlDateTime.MinValue.Value.Date ? "" : " from " + FromDate.ToShortDateString();
			if (ToDate.Date != System.Data.SqlTypes.SqlDateTime.MaxValue.Value.Date)
				dates += " until " + ToDate.ToShortDateString();
			return Type + ": " + value + dates;
		}

		// A rule as the CRS keeps it (RuleType the number of its SdlDB.RateRuleType, RuleValue 1 for yes).
		[Serializable]
		public class Rule
		{
			public int RateRuleID { get; set; } = -1;
			public int VenueID { get; set; }
			public int ChannelID { get; set; }
			public int ProductTypeID { get; set; }
			public int PublicRateID { get; set; } = -1;
			public int CompanyRateID { get; set; } = -1;
			public int RuleType { get; set; }
			public int RuleValue { get; set; }
			public string OffsetType { get; set; }
			public DateTime FromDate { get; set; }
			public DateTime ToDate { get; set; }
			public DateTime DateCreated { get; set; }
			public DateTime DateUpdated { get; set; }
			public bool IsActive { get; set; } = true;
			public bool Updated { get; set; }
		}
	}

	// What guests fill in on the venue's online registration (eGuest): the fields of the form, whether
	// each is shown and must be filled in, the form's header and footer, and the products they may buy.
	[Serializable]
	public class GuestRegistrationSetup
	{
		public int VenueID { get; set; }
		public List<FieldInfo> Fields { get; set; } = new List<FieldInfo>();
		public HeadFoot HeaderAndFooter { get; set; } = new HeadFoot();
		public List<int> Products { get; set; } = new List<int>();

		// A field of the form; those after the venue's own (above 17) are texts of the venue's own.
		[Serializable]
		public class FieldInfo
		{
			public int FieldID { get; set; }
			public bool Display { get; set; }
			public bool Enforce { get; set; }
			public string DisplayText { get; set; } = "";
			public string WhereSaved { get; set; } = "";
		}

		[Serializable]
		public class HeadFoot
		{
			public string Header { get; set; } = "";
			public string Footer { get; set; } = "";
		}
	}
}

// The CRS's names of its database: the kinds of rate rule (a namespace, so that the forms that name
// both SdlBase and SPMS2CRS still mean SdlBase.SdlDB by SdlDB).
namespace SPMS2CRS.SdlDB
{
	public enum RateRuleType
	{
		CloseRoom = 0,
		MinLOS = 1,
		MaxLOS = 2,
		ClosedArrival = 3,
		ClosedDeparture = 4,
		MinAdvance = 5,
		MaxAdvance = 6,
	}
}
