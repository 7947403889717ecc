// Data types of the Semper server (SdlBase.SemperWCF): reservations, as far as the forms brought in
// read them so far (the reservations area brings the rest).
namespace SdlBase.SemperWCF
{
	public class SdhReservation
	{
		public int ReservationID { get; set; } = -1;
		// Its own rate (SdCustomRates), where it has one.
		public int CustomRateID { get; set; } = -1;
		// The folio of the CRS that it was booked through, where it was.
		public int CRSFolio { get; set; } = -1;
	}
}
