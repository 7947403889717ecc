// The maker's base library SdlBase: the signed-in user and the look-up lists that the forms read,
// loaded from the server when the user signs in.
using System.Collections.Generic;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;

namespace SdlBase
{
	public static class SdlCache
	{
		// An item of a combo box: it shows mDesc.
		public struct ComboStruct
		{
			public int mID;
			public string mDesc;

			public override string ToString()
			{
				return mDesc;
			}
		}

		public static int ActiveUserID = -1;
		public static List<SdlReservationType> ResTypes;
		public static SdlReservationReasons ReservationReasons;
		public static List<SdlExpenseType> ExpenseTypes;
		public static List<SdlPaymentType> Payments;
		public static List<TaxInfo> Taxes;
		public static List<LevyInfo> Levies;

		// Signs the user in: the lists are loaded afresh.
		public static void initialise(int pUserID)
		{
			ActiveUserID = pUserID;
			ResTypes = SdlDB.DBServer.LoadAllResTypes();
			ReservationReasons = SdlDB.DBServer.LoadAllReservationReasons();
			Taxes = SdlDB.DBServer.LoadAllTaxes();
			Levies = SdlDB.DBServer.LoadAllLevies();
		}

		public static int UIColumnLength(string pTable, string pColumn)
		{
			return SdlDB.DBServer.UIColumnLength(pTable, pColumn);
		}

		public static string GetLevyName(int pLevyID)
		{
			foreach (LevyInfo levy in Levies)
				if (levy.mLevyID == pLevyID)
					return levy.mName;
			return "";
		}
	}
}
