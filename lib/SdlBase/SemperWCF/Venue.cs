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
	}
}
