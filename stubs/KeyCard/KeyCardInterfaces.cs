// Stand-in for the key card encoders that room keys are cut on (Salto, VingCard, Adel, Miwa,
// HotelTronix), devices driven through the maker's SolberexVingCardInterface library: none is attached
// here, so cutting a key reports that the venue's encoder does not answer. Whether the venue cuts keys
// at all is its setting (SdlInterfaces.KeyCardProvider).
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace SdlBase.SemperWCF.Enums
{
	// The key card systems (SdlInterfaces.KeyCardProvider); 0 is none.
	public enum SignalType
	{
		None = 0,
		SALTO = 1,
		VING = 2,
		ADEL = 3,
		MIWA = 4,
		HOTELTRONIX = 5,
	}
}

namespace SolberexVingCardInterface
{
	internal static class KeyCardEncoder
	{
		// Cuts the key of the reservation's room: no encoder of the system answers.
		public static bool CheckInGuest(SignalType pSystem, int pReservationID)
		{
			MessageBox.Show("The " + pSystem + " key card encoder does not answer: the key of reservation #" + pReservationID + " was not cut.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}
	}

	public static class SolberexVingCardInterface
	{
		// Whether the venue cuts its rooms' keys on a key card system.
		public static bool KeyCardActive(SdlVenueInfo pVenue)
		{
			return SdlCache.Interfaces.KeyCardProvider > (int)SignalType.None;
		}

		public static bool CheckInGuest(int pReservationID, SdlVenueInfo pVenue)
		{
			return KeyCardEncoder.CheckInGuest(SignalType.VING, pReservationID);
		}
	}

	public static class SolberexSaltoCardInterface
	{
		public static bool CheckInGuest(int pReservationID, SdlVenueInfo pVenue)
		{
			return KeyCardEncoder.CheckInGuest(SignalType.SALTO, pReservationID);
		}
	}

	public static class SolberexAdelCardInterface
	{
		public static bool CheckInGuest(int pReservationID, SdlVenueInfo pVenue)
		{
			return KeyCardEncoder.CheckInGuest(SignalType.ADEL, pReservationID);
		}
	}

	public static class Miwa
	{
		public static bool CheckInGuest(int pReservationID, SdlVenueInfo pVenue)
		{
			return KeyCardEncoder.CheckInGuest(SignalType.MIWA, pReservationID);
		}
	}

	public static class HotelTronix
	{
		public static bool CheckInGuest(int pReservationID, SdlVenueInfo pVenue)
		{
			return KeyCardEncoder.CheckInGuest(SignalType.HOTELTRONIX, pReservationID);
		}
	}
}
