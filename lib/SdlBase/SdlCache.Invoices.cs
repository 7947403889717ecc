// The maker's base library SdlBase: what the invoice forms read of the cache: whether an amount is
// nil (to the cent) and the active venue's invoice settings.
namespace SdlBase
{
	public static partial class SdlCache
	{
		public static bool IsZero(decimal pAmount)
		{
			return decimal.Round(pAmount, 2) == decimal.Zero;
		}

		public static bool ActiveVenuePromptReason { get { return SdlDB.DBServer.GetActiveVenue().PromptReason; } }
	}
}
