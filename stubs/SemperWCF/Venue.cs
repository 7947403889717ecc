// Part of the Semper server stand-in: the venue and its settings.
using System.Linq;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		public SdlVenueInfo GetActiveVenue()
		{
			return select<SdlVenueInfo>("SdVenues", "WHERE VenueID = " + SdlCache.ActiveVenueID).First();
		}

		public bool SaveVenueInfo(ref SdlVenueInfo pVenue)
		{
			return store("SdVenues", "VenueID", ref pVenue);
		}
	}
}
