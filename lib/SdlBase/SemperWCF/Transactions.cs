// Data types of the Semper server (SdlBase.SemperWCF): transactions (SdTransactions) as far as
// reservations make and read them: the charges of their rates, their payments, expenses and
// refunds, and the invoices (SdInvoices) that settle them. The charges and invoices area extends them.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace SdlBase.SemperWCF
{
	// A charge (a product or a levy), payment or expense of a reservation or account.
	public partial class SdhTransaction
	{
		// Which number of a transaction UpdateID changes.
		public enum UpdateType
		{
			ProductID = 0,
			ReservationID = 1,
		}

		public int TransactionID { get; set; } = -1;
		public int VenueID { get; set; } = -1;
		public int ProductID { get; set; } = -1;
		public int PaymentTypeID { get; set; } = -1;
		public int ExpenseTypeID { get; set; } = -1;
		public int LevyID { get; set; } = -1;
		// The charge a levy was raised on, and the package (rate name) a charge is part of.
		public int LevySource_TransactionID { get; set; } = -1;
		public int PackageID { get; set; } = -1;
		public string POSTerminalIDs { get; set; } = "";
		public decimal Quantity { get; set; } = 1;
		public decimal Amount { get; set; }
		public decimal Tax1 { get; set; }
		public string Comments { get; set; } = "";
		// The reservation it is on, the one it was made for (where it was moved to the group's master), and who pays it.
		public int ReservationID { get; set; } = -1;
		public int OriginalReservationID { get; set; } = -1;
		public int ContactID { get; set; } = -1;
		public int AccountID { get; set; } = -1;
		public int Cancel_TransactionID { get; set; } = -1;
		public int UserID { get; set; } = -1;
		public DateTime DateEffective { get; set; } = DateTime.Today;
		public DateTime DateCreated { get; set; } = DateTime.Now;
	}

	// What the charges of a terminal are made with: the terminal they are made at.
	public partial class SdhTransactionGenerate
	{
		public string TerminalNo { get; set; } = "";
		public int POSTerminalID { get; set; } = -1;
	}

	// An invoice of a reservation's (or an account's) transactions, for the guest or an account.
	public partial class SdhInvoice
	{
		public int InvoiceID { get; set; } = -1;
		public int VenueID { get; set; } = -1;
		public int ReservationID { get; set; } = -1;
		public int ContactID { get; set; } = -1;
		public int AccountID { get; set; } = -1;
		public string Comments { get; set; } = "";
		public decimal Amount { get; set; }
		public bool IsCancelled { get; set; }
		public bool UseGroupPax { get; set; }
		public int UserID { get; set; } = -1;
		public DateTime DateCreated { get; set; } = DateTime.Now;
		[NotMapped]
		public List<SdhTransaction> Transactions { get; set; }
	}
}

namespace SdlBase.SemperWCF.Structs
{
	// Who a bill is made out to: an account, or a guest (contact).
	public struct BillAccount
	{
		public int AccountID { get; set; }
		public int ContactID { get; set; }
		public string DisplayText { get; set; }
	}
}

namespace SdlBase.SemperWCF.Enums
{
	// What a transaction is loaded for.
	public enum TransactionTypes
	{
		None = 0, Basic = None, Unknown = None, Standard = None, Charge = None, REGULAR = None,
		Reservation = 1, Product = Reservation,
		Invoice = 2,
		RECEIPT = 3, Payment = RECEIPT,
		Commission = 4, GetCommissionTransactions = Commission,
	}

	// Whose transactions an invoice takes: a guest's or an account's, final or pro forma.
	public enum InvoiceType
	{
		Guest = 0,
		Account = 1,
		GuestProForma = 2,
		AccountProForma = 3,
	}

	// The layouts of an invoice document.
	public enum InvoiceTypeConsts
	{
		Guest = 0, GuestInvoice = Guest, Individual = Guest, CreditCo = Guest,
		Account = 1, AccountInvoice = Account, IndiAccount = Account, DebtorCo = Account, WordProformaAcc = Account, Debtors = Account,
		GroupGuest = 2, BatchGuest = GroupGuest, Group = GroupGuest, GroupCreditCo = GroupGuest,
		GroupAccount = 3, BatchAccount = GroupAccount, SubAccount = GroupAccount, GroupDebtorCo = GroupAccount,
	}

	// The system's own expense types (SdlExpenseTypes below 1000).
	public enum ExpenseTypes
	{
		Accommodation = 1,
		COMMISSION = 2, CommissionSale = COMMISSION, SaleCommission = COMMISSION,
		CREDIT = 3,
		CANCELLATION = 4,
		SEMPER_BPAY_REFUND = 5,
		SUNS = 6,
		WriteOff = 14,
		CreditNote = 24,
	}

	// The system's own payment types.
	public enum PaymentTypes
	{
		BPAY = 6,
	}

	// The letters of a reservation's correspondence.
	public enum WaitListTypeConsts
	{
		LetterRead = 0,
		Proforma = 1,
		Confirmation = 2,
	}

	// The documents made as HTML (and PDF).
	public enum HTMLDocType
	{
		eHTMLProformaStay = 0,
	}
}
