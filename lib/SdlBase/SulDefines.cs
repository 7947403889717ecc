// The maker's base library SdlBase: the numbers the forms name their rights (of the catalog
// SdlAppSecurities) and measurements by.
namespace SdlBase
{
	public static class SulDefines
	{
		public enum MayExecuteConstants
		{
			rtManageProducts = 900,
			rtStockAdministration = 919,
		}

		public static class MeasurementTypes
		{
			public const SemperWCF.Enums.MeasurementTypes mmNone = SemperWCF.Enums.MeasurementTypes.mmNone;
		}
	}
}
