// Enums of the Semper server (SdlBase.SemperWCF.Enums).
namespace SdlBase.SemperWCF.Enums
{
	public enum ActivityCategory
	{
		SystemNote = 1,
		Report = 2,
	}

	public enum CashDenominationType
	{
		Note = 1,
		Coin = 2,
	}

	public enum LevyAmountTypes
	{
		Percentage = 0,
		FixedAmount = 1,
	}
}
