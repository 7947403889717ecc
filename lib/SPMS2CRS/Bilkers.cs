// The maker's SPMS2CRS library: what a venue shares with the CRS about its guests: a contact, and an
// undesirable guest ("bilker") with what was done, the guest's other names and photos. Both are sent
// to the CRS serialised.
using System;
using System.Drawing;

namespace SPMS2CRS
{
	[Serializable]
	public class SdlContact
	{
		public int ContactID { get; set; }
		public int VenueID { get; set; }
		public int CompanyID { get; set; }
		public string Title { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Position { get; set; }
		public DateTime BirthDate { get; set; }
		public DateTime AnniversaryDate { get; set; }
		public string IdentityNumber { get; set; }
		public string PassPortNumber { get; set; }
		public string Nationality { get; set; }
		public string Email { get; set; }
		public string Cell { get; set; }
		public string TellHome { get; set; }
		public string TellWork { get; set; }
		public string CarReg { get; set; }
		public string SpecialRequirements { get; set; }
		public string Address { get; set; }
		public string AddressCity { get; set; }
		public string AddressCode { get; set; }
		public string AddressCountry { get; set; }
		public string UserText1 { get; set; }
		public string UserText2 { get; set; }
		public string CCardType { get; set; }
		public string CCardNumber { get; set; }
		public string CCardHolderName { get; set; }
		public string CCardCVVCode { get; set; }
		public int CCardExpMonth { get; set; }
		public int CCardExpYear { get; set; }
		public bool IsBlackListed { get; set; }
		public bool IsCRSContact { get; set; }
	}

	[Serializable]
	public class SdlBilkers
	{
		public int BilkerID { get; set; } = -1;
		// The contact of the CRS that the guest is.
		public int Row_ContactID { get; set; } = -1;
		public int VenueID { get; set; } = -1;
		public string Alias1 { get; set; } = "";
		public string Alias2 { get; set; } = "";
		public string Alias3 { get; set; } = "";
		public string Alias4 { get; set; } = "";
		public string Alias5 { get; set; } = "";
		public string CaseNumber { get; set; } = "";
		public string Category { get; set; }
		public string Offence { get; set; } = "";
		public Bitmap Photo1 { get; set; }
		public Bitmap Photo2 { get; set; }
	}
}
