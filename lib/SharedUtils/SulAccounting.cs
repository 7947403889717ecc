// The maker's SharedUtils library: the accounting systems that the venue exports to (SdVenues.AccountingSystem).
namespace SharedUtils
{
	public static class SulAccounting
	{
		public enum Accounting
		{
			None = 0,
			Pastel = 1,
			Xero = 2,
			SageOne = 3,
		}
	}
}
