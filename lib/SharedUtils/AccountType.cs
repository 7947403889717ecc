// The maker's SharedUtils library: the account types, and the types of the contacts that accounts of
// each type have, under their older constant names.
using SdlBase.SemperWCF.Enums;

namespace SharedUtils
{
	public static class AccountType
	{
		public const SdlBase.SemperWCF.Enums.AccountType ACCOUNT_TYPE_PRIVATE = SdlBase.SemperWCF.Enums.AccountType.Private;
		public const SdlBase.SemperWCF.Enums.AccountType ACCOUNT_TYPE_AGENT = SdlBase.SemperWCF.Enums.AccountType.Agent;
		public const SdlBase.SemperWCF.Enums.AccountType ACCOUNT_TYPE_OPERATOR = SdlBase.SemperWCF.Enums.AccountType.Operator;
		public const SdlBase.SemperWCF.Enums.AccountType ACCOUNT_TYPE_AIRLINE = SdlBase.SemperWCF.Enums.AccountType.Airline;
		public const SdlBase.SemperWCF.Enums.AccountType ACCOUNT_TYPE_CRUISE = SdlBase.SemperWCF.Enums.AccountType.Cruise;
		public const SdlBase.SemperWCF.Enums.AccountType ACCOUNT_TYPE_EMPLOYEE = SdlBase.SemperWCF.Enums.AccountType.Employee;
		public const SdlBase.SemperWCF.Enums.AccountType ACCOUNT_TYPE_BOAT = SdlBase.SemperWCF.Enums.AccountType.Boat;
		public const SdlBase.SemperWCF.Enums.AccountType ACCOUNT_TYPE_RENTAL = SdlBase.SemperWCF.Enums.AccountType.Rental;
		public const SdlBase.SemperWCF.Enums.AccountType ACCOUNT_TYPE_SUPPLIER = SdlBase.SemperWCF.Enums.AccountType.Supplier;
		// The accounts that earn commission, as the tax of commissions names them: agents (of the merchant model too) and operators (contracted, gross or net).
		public const SdlBase.SemperWCF.Enums.AccountType SolberexAgent = SdlBase.SemperWCF.Enums.AccountType.Agent;
		public const SdlBase.SemperWCF.Enums.AccountType SolberexAgentMerc = SdlBase.SemperWCF.Enums.AccountType.Agent;
		public const SdlBase.SemperWCF.Enums.AccountType SolberexContractor = SdlBase.SemperWCF.Enums.AccountType.Operator;
		public const SdlBase.SemperWCF.Enums.AccountType SolberexContractorGross = SdlBase.SemperWCF.Enums.AccountType.Operator;

		public const ContactType ACCOUNT_TYPE_CUSTOMER = ContactType.GuestCard;
		public const ContactType ACCOUNT_TYPE_CONTACT = ContactType.Company;
		public const ContactType ACCOUNT_TYPE_SUPPLIER_CONTACT = ContactType.Supplier;
		public const ContactType ACCOUNT_TYPE_BOAT_CONTACT = ContactType.Boat;
		public const ContactType ACCOUNT_TYPE_FERRY_CONTACT = ContactType.Ferry;
		public const ContactType ACCOUNT_TYPE_AIRLINE_CONTACT = ContactType.Airline;
		public const ContactType ACCOUNT_TYPE_CRUISE_CONTACT = ContactType.Cruise;
		public const ContactType ACCOUNT_TYPE_RENTAL_CONTACT = ContactType.Rental;
	}
}
