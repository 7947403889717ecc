// Data types of the Semper server (SdlBase.SemperWCF): the venue and its settings (SdVenues).
using SdlBase.SemperWCF.Enums;

namespace SdlBase.SemperWCF
{
	public class SdlVenueInfo
	{
		public int VenueID { get; set; }
		public string CompanyName { get; set; } = "";
		public int EmployeeNotifyID { get; set; } = -1;
		public bool EmployeeDoNotify { get; set; }
		public string Name { get; set; } = "";
		// The venue's own account, the captions of its own contact fields, and where its contacts are kept.
		public int AccountID { get; set; } = -1;
		public string ContactText1 { get; set; } = "";
		public string ContactText2 { get; set; } = "";
		public string ContactDatabaseName { get; set; } = "";
		public int DefaultTitleID { get; set; } = -1;
		public int DefaultRateNameID { get; set; } = -1;
		public bool SmallRemarksBox { get; set; }
		public VenueAccountingSystem AccountingSystem { get; set; }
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
	}

	// The interfaces of the venue to other systems.
	public class SdlInterfaces
	{
		// Whether the venue is registered with the CRS (contacts and undesirable guests are shared through it).
		public bool CRSSync { get; set; }
	}
}
