// Data types of the Semper server (SdlBase.SemperWCF): what the charges, payments and tax forms add
// to transactions: the guests and rate a charge is priced for, the tax it carries, the charges that
// a price look-up makes, and how a product is priced on a rate.
using System;
using System.Collections.Generic;
using SdlBase.SemperWCF.Enums;
using System.ComponentModel.DataAnnotations.Schema;

namespace SdlBase.SemperWCF
{
	public partial class SdhTransaction
	{
		// The guests a charge per person is priced for, the rate it is priced on.
		[NotMapped]
		public short Adults { get; set; }
		[NotMapped]
		public short Child1 { get; set; }
		[NotMapped]
		public short Child2 { get; set; }
		[NotMapped]
		public short Child3 { get; set; }
		[NotMapped]
		public int RateNameID { get; set; } = -1;
		// Where the stock of a charged product is taken from, and the product type it is taxed as.
		[NotMapped]
		public int StorageAreaID { get; set; } = -1;
		[NotMapped]
		public int CategoryID { get; set; } = -1;
		[NotMapped]
		public int Tip_UserID { get; set; } = -1;
		// The tax of the charge: its tax, rate (Tax1Perc) and label, and whether it is the long-stay rate.
		[NotMapped]
		public int Tax1ID { get; set; } = -1;
		[NotMapped]
		public string TaxLabel { get; set; } = "";
		[NotMapped]
		public bool IsLongStay { get; set; }
		// The terminal it is made at (saved as POSTerminalIDs).
		[NotMapped]
		public string POSTerminalID { get; set; } = "";
	}

	public partial class SdhTransactionGenerate
	{
		// The charges that the last price look-up made.
		public List<SdhTransaction> mChargeTransactions { get; set; }
	}

	// What a debtor (an account) owes and paid: its invoices, and its payments and expenses with what of
	// them is allocated to invoices.
	public class SdhDebtor
	{
		public int AccountID { get; set; }
		public List<DebtorTransaction> DebtorPayments { get; set; }
		public List<DebtorTransaction> DebtorExpenses { get; set; }
		public List<DebtorInvoice> DebtorInvoices { get; set; }
		public List<PaymentAllocation> PaymentAllocations { get; set; }
	}

	// A payment or expense of a debtor (payments negative).
	public class DebtorTransaction
	{
		public int mTransactionID { get; set; }
		public int mReservationID { get; set; }
		public int mExpenseTypeID { get; set; }
		public DateTime mDate { get; set; }
		public string mDescription { get; set; }
		public decimal mAmount { get; set; }
		// Settled by a credit note.
		public bool mCreditNotePaid { get; set; }
	}

	// An invoice of a debtor: its charges and expenses, and what is still owed on it.
	public class DebtorInvoice
	{
		public int mInvoiceID { get; set; }
		public int mReservationID { get; set; }
		public DateTime mDate { get; set; }
		public string mDescription { get; set; }
		public decimal mCharges { get; set; }
		public decimal mExpenses { get; set; }
		public decimal mTotal { get; set; }
		public decimal balance { get; set; }
	}

	// An amount of a payment or expense allocated to an invoice.
	public class PaymentAllocation
	{
		public int mTransactionID { get; set; }
		public int mInvoiceID { get; set; }
		public decimal mAmount { get; set; }
		public TransType mType { get; set; }
	}
}

namespace SdlBase.SemperWCF.Structs
{
	// What a guest (or the account) of a reservation owes and paid on it.
	public struct ReservationAllocateDetails
	{
		public List<DebtorTransaction> DebtorPayments { get; set; }
		public List<DebtorTransaction> DebtorExpenses { get; set; }
		public List<DebtorInvoice> DebtorInvoices { get; set; }
		public List<PaymentAllocation> PaymentAllocations { get; set; }
	}
}

namespace SdlBase.SemperWCF.Enums
{
	// How a product is priced on a rate (SdlRates.RateType): by the unit, per person, or sliding by the number of adults.
	public enum RateTypeConsts
	{
		PER_UNIT = 0,
		PER_PERSON = 1,
		SLIDING = 2,
	}

	// The kinds of product types under the name the check of charges gives them.
	public static class ProductTypes
	{
		public const ProductTypeTypes Accommodation = ProductTypeTypes.Accommodation;
	}

	// The reports of the report form.
	public enum ReportFilter
	{
		Solberex_Outstanding_Deposits = 0,
	}

	// The rights (SdlAppSecurities) of the options of the program that the forms check under these names.
	public enum eOptions
	{
		Solberex_Dep_Track = 825,
	}

	// What a payment is allocated to.
	public enum TransType
	{
		Invoice = 0,
	}

	// The system's own expense types under the names the allocation forms give them.
	public static class ExpenseType
	{
		// An expense that is a prepayment of the stay, to the deposit account.
		public const ExpenseTypes RoomCharge = ExpenseTypes.Accommodation;
	}
}

namespace SdlBase
{
	// The statuses of reservations under the names the transfer of transactions gives them.
	public static class ReservationState
	{
		public const SemperWCF.Enums.ReservationStatus GuestInHouse = SemperWCF.Enums.ReservationStatus.CheckedIn;
	}
}

namespace SdlBase.SemperWCF
{
	// A card payment through the bank switch (card terminal) as the server takes it: its amount and
	// whether the bank approved it.
	public class SdhBankSwitch
	{
		public int TransactionType { get; set; }
		public decimal Amount { get; set; }
		public bool SuccessfulTran { get; set; }
	}
}

namespace SdlBase.SemperWCF.Structs
{
	// The answer of a step of the bank switch: whether it went through, and what to tell the user.
	public struct ReturnMessage
	{
		public bool mSuccessfull { get; set; }
		public string mMessage { get; set; }
	}
}
