// Stand-in for Booking.com's guest reviews, which the Semper server fetches for the venue: a
// remote service that can't be reached here. It says so and fetches nothing; no network address
// is called.
namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		// Fetches the venue's Booking.com reviews into its surveys; pMessage says why it could not.
		public bool RetrieveBDCGuestReviews(ref string pMessage)
		{
			pMessage = "Booking.com can't be reached";
			return false;
		}
	}
}
