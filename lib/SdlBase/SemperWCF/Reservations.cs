// Data types of the Semper server (SdlBase.SemperWCF): reservations, as far as the forms brought in
// read them so far (the reservations area brings the rest).
using System.ComponentModel.DataAnnotations.Schema;
using System.Drawing;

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

	// A status of reservations and the colours they are shown in (kept as ARGB numbers).
	public class SdlReservationStatus
	{
		public int ReservationStatusID { get; set; }
		public string Name { get; set; } = "";
		public bool IsActive { get; set; } = true;
		public int FontColour { get; set; }
		public int FillColour { get; set; }

		[NotMapped]
		public Color FontColor { get { return Color.FromArgb(FontColour); } }
		[NotMapped]
		public Color FillColor { get { return Color.FromArgb(FillColour); } }
	}
}

namespace SdlBase.SemperWCF.Enums
{
	public enum ReservationStatus
	{
		Provisional = 1,
		Confirmed = 2,
		InHouse = 3,
		CheckedOut = 4,
		ActiveOut = 5,
	}
}
