// The maker's base library SdlBase: the settings of the active venue as the forms read them, its
// interfaces, currencies and the look-ups of the venue settings. The venue form saves them and then
// resets the venue (ResetVenue) and the interfaces (Interfaces = null: loaded again when next read).
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace SdlBase
{
	public static partial class SdlCache
	{
		public static List<CurrencyCode> CurrencyCodes;
		public static List<SdlCountry> Countries;
		public static SdlLookup LuLookupTitlesActive;

		private static SdlInterfaces mInterfaces;

		public static SdlInterfaces Interfaces
		{
			get { return mInterfaces ?? (mInterfaces = SdlDB.DBServer.LoadInterfaces()); }
			set { mInterfaces = value; }
		}

		// The active venue read again from the server, after its settings were saved.
		public static void ResetVenue()
		{
			ActiveVenue = SdlDB.DBServer.GetActiveVenue();
		}

		#region The active venue's settings

		public static string ActiveVenueChild1Text { get { return ActiveVenue.Child1Text; } }
		public static string ActiveVenueChild2Text { get { return ActiveVenue.Child2Text; } }
		public static string ActiveVenueChild3Text { get { return ActiveVenue.Child3Text; } }
		public static string ActiveVenueContactText1 { get { return ActiveVenue.ContactText1; } }
		public static string ActiveVenueContactText2 { get { return ActiveVenue.ContactText2; } }
		public static string ActiveVenueVenueType { get { return ActiveVenue.VenueType; } }
		public static string ActiveVenueTimeArrive { get { return ActiveVenue.TimeArrive; } }
		public static string ActiveVenueTimeDepart { get { return ActiveVenue.TimeDepart; } }
		public static string ActiveVenueCMSTimeArrive { get { return ActiveVenue.CMSTimeArrive; } }
		public static string ActiveVenueCMSTimeDepart { get { return ActiveVenue.CMSTimeDepart; } }
		public static bool ActiveVenueSingleGroupContact { get { return ActiveVenue.SingleGroupContact; } }
		public static bool ActiveVenueAllowSMSWebservice { get { return ActiveVenue.AllowSMSWebservice; } }
		public static bool ActiveVenueActivateForeignCurrency { get { return ActiveVenue.ActivateForeignCurrency; } }
		public static string ActiveVenueContactDatabaseName { get { return ActiveVenue.ContactDatabaseName; } }

		#endregion

		#region Currencies

		public static CurrencyCode GetCurrencyCode(int pCurrencyNumber)
		{
			return CurrencyCodes.FirstOrDefault(c => c.Number == pCurrencyNumber);
		}

		public static string GetCurrencyCodeSymbol(int pCurrencyNumber)
		{
			CurrencyCode code = GetCurrencyCode(pCurrencyNumber);
			return code == null ? "" : code.Symbol;
		}

		public static SdhCurrency GetCurrency(int pCurrencyID, List<SdhCurrency> pCurrencies)
		{
			return pCurrencies == null ? null : pCurrencies.FirstOrDefault(c => c.CurrencyID == pCurrencyID);
		}

		// The venue's foreign currency; null where it has none.
		public static SdhCurrency GetVenueAltCurrency()
		{
			return ActiveVenue.ForeignCurrencyID <= 0 ? null : GetCurrency(ActiveVenue.ForeignCurrencyID, SdlDB.DBServer.LoadAllCurrencies());
		}

		#endregion

		// Whether the options (flags of ReplicateOptions) hold the option.
		public static bool MayExecuteOption(int pOptions, ReplicateOptions pOption)
		{
			return (pOptions & (int)pOption) != 0;
		}

	}
}
