// The maker's base library SdlBase: the system's own expense types and the rights of the catalog
// (SdlAppSecurities) under the names the calendar forms give them.
namespace SdlBase
{
	public static class SdlSettings
	{
		public enum ExpenseTypes
		{
			Accommodation = SemperWCF.Enums.ExpenseTypes.Accommodation,
		}

		public enum UserFunctions
		{
			EditGroupReservations = 205,
		}
	}
}
