// The maker's SharedUtils library: the account types under the names of its accounting classes
// (a creditor is a supplier).
namespace SharedUtils
{
	public static class ShAccountTypes
	{
		public const SdlBase.SemperWCF.Enums.AccountType Creditor = SdlBase.SemperWCF.Enums.AccountType.Supplier;
	}
}
