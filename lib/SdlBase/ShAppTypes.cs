// The maker's base library SdlBase: the Semper applications. A user is authorised for some of them
// (flags); SdlDB.CurrentApp is the one running. The forms name the same applications under other
// type names: those stand here once, their members with the same values.
namespace SdlBase
{
	[System.Flags]
	public enum ShAppTypes
	{
		None = 0,
		Accommodation = 2,
		Reservations = 4,
		ConferencesMgmt = 8,
		Events = 16,
		Kiosk = 32,
		Lite = 64,
		Conference = 128,
		CRS = 256,
		Venue = 1024,
		POS = 2048,
		Housekeeping = 16384,
	}

	public static class NetApp
	{
		public const ShAppTypes SemperVenue = ShAppTypes.Venue;
	}

	public static class ApplicationModule
	{
		public const ShAppTypes POS = ShAppTypes.POS;
		public const ShAppTypes Conference = ShAppTypes.Conference;
	}

	public static class AppID
	{
		public const ShAppTypes SPMC = ShAppTypes.Accommodation;
	}

	public static class EApplication
	{
		public const ShAppTypes Kiosk = ShAppTypes.Kiosk;
	}

	public static class SemperApp
	{
		public const ShAppTypes SolberexPos = ShAppTypes.POS;
	}

	public static class CApp
	{
		public static class AppProgram
		{
			public const ShAppTypes APP_LITE = ShAppTypes.Lite;
		}
	}

	public static class EnumCRS_USGNRS
	{
		public const ShAppTypes SEMS_D_Accomodation = ShAppTypes.Accommodation;
		public const ShAppTypes SEMS_D_ConferenceManagement = ShAppTypes.Conference;
		public const ShAppTypes SEMS_D_POS = ShAppTypes.POS;
		public const ShAppTypes SEMS_D_Security = ShAppTypes.CRS;
	}
}
