// Data types of the Semper server (SdlBase.SemperWCF): the venue and its settings (SdVenues).
namespace SdlBase.SemperWCF
{
	public class SdlVenueInfo
	{
		public int VenueID { get; set; }
		public string CompanyName { get; set; } = "";
		public int EmployeeNotifyID { get; set; } = -1;
		public bool EmployeeDoNotify { get; set; }
		public string CurrencySymbol { get; set; } = "";
		public int AccountingSystem { get; set; }
		public string PastelDebtorControlAccount { get; set; } = "";
		public string PastelGuestControlAccount { get; set; } = "";
		public string PastelDepositCode { get; set; } = "";
		public string PastelDepositDescription { get; set; } = "";
		public bool PostSummary { get; set; }
		public bool PostSummaryTotals { get; set; }
		public bool PastelExludeSuppliersGRVs { get; set; }
		public string AutomatedEmailMessage { get; set; } = "";
		public bool AllowSMSWebservice { get; set; }
		public int DefaultRateNameID { get; set; } = -1;
		public string VenueType { get; set; } = "";
		public string CMSTimeArrive { get; set; } = "";
		public string CMSTimeDepart { get; set; } = "";
		public bool CRSSync { get; set; }
		public int ESDDeviceID { get; set; }
		// What the venue calls its three ages of children.
		public string Child1Text { get; set; } = "Child1";
		public string Child2Text { get; set; } = "Child2";
		public string Child3Text { get; set; } = "Child3";
	}
}
