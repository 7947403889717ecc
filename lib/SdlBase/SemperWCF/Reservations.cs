// Data types of the Semper server (SdlBase.SemperWCF): the reservation as the contact card is opened
// with it (the reservation forms come in with their own issue).
namespace SdlBase.SemperWCF
{
	public class SdhReservation
	{
		public int ReservationID { get; set; } = -1;
	}
}
