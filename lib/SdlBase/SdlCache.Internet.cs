// The maker's base library SdlBase: the cache of the internet area: the rate names as the channels
// are sent them, the venue's tax, and which channels keep their own copy of the rate rules.
using System.Collections.Generic;
using System.Linq;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;

namespace SdlBase
{
	public static partial class SdlCache
	{
		public static SdhRateName GetRateNameInfo(int pRateNameID)
		{
			return RateNames.FirstOrDefault(r => r.RateNameID == pRateNameID);
		}

		public static string GetRateDescription(int pRateNameID)
		{
			SdhRateName rate = GetRateNameInfo(pRateNameID);
			return rate == null ? "" : rate.Description;
		}

		public static bool GetRateIsPackage(int pRateNameID)
		{
			SdhRateName rate = GetRateNameInfo(pRateNameID);
			return rate != null && rate.IsPackage;
		}

		// The venue's tax: its first active one.
		public static int GetDefaultTaxID()
		{
			return Taxes.Where(t => t.mIsActive).OrderBy(t => t.mTaxID).Select(t => t.mTaxID).DefaultIfEmpty(-1).First();
		}

		// A channel of the CRS other than the venue's own website keeps its own copy of the rate rules:
		// a rule is taken off it by sending it the opposite rule.
		public static bool IsOnlineChannel(int pChannelID)
		{
			return pChannelID != (int)SdlDB.Channel.OwnWebsite;
		}
	}
}
