// Data types of the Semper server (SdlBase.SemperWCF): the rate names that rooms and accounts are
// booked at (brought in with SulRateNames, which the account forms choose a rate with).
namespace SdlBase.SemperWCF
{
	public class SdhRateName
	{
		public int RateNameID { get; set; } = -1;
		public string Name { get; set; } = "";
		public bool IsActive { get; set; } = true;
		public bool IsPackage { get; set; }
		public bool IsConference { get; set; }
		// A rate of the venue's own website and the channels only.
		public bool IsInternet { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}

namespace SdlBase.SemperWCF.Enums
{
	// Which rate names a list holds: plain rates, packages or both.
	public enum RateConsts
	{
		Rates = 1,
		Packages = 2,
		Rate_Both = 3,
	}
}
