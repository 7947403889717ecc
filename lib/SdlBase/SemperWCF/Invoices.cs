// Data types of the Semper server (SdlBase.SemperWCF): what the invoice forms read and write of invoices
// (SdInvoices) and their transactions beyond the reservations' part: the issue date, the write-offs and
// credit notes raised on an invoice, the terminal and tax rate of a transaction, and an invoice's totals.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace SdlBase.SemperWCF
{
	public partial class SdhTransaction
	{
		// The conference it is of, the terminal it was made at and its tax rate (a percentage).
		[Column("Conf_ReservationID")]
		public int ConfResID { get; set; } = -1;
		public string TerminalID { get; set; } = "";
		public double Tax1Perc { get; set; }
		// The invoice a write-off or a credit note was raised on.
		public int WriteOff_InvoiceID { get; set; } = -1;
		public int CreditNote_InvoiceID { get; set; } = -1;
		// The credit note that credits it (or that it is).
		public int CreditNoteID { get; set; } = -1;
		// A reversed transaction (or the reversal of one).
		[NotMapped]
		public bool IsCancelled { get { return Cancel_TransactionID > 0; } }
	}

	public partial class SdhInvoice
	{
		[Column("Conf_ReservationID")]
		public int ConfResID { get; set; } = -1;
		// The date the invoice is dated by (its date of making until changed).
		public DateTime IssueDate { get; set; } = DateTime.Now;
		public string CancelReason { get; set; } = "";
	}

	// A reservation with transactions not invoiced, of its guest (AgentAccountID -1) or of an account, and their total.
	public class UnInvoicedCheckedOutReservations
	{
		public int Folio { get; set; }
		public string Room { get; set; } = "";
		public string GuestName { get; set; } = "";
		public string GroupName { get; set; } = "";
		public DateTime ArrivalDate { get; set; }
		public DateTime DepartureDate { get; set; }
		public int ReservationStatusID { get; set; }
		public decimal Amount { get; set; }
		public int AgentAccountID { get; set; } = -1;
	}

	// How the invoices of conferences show their lines (SdConfInvoiceSetup, one row a venue): as SolberexInvoiceLayout's
	// settings, for conferences, accommodation, other sales and payments; packages summarised by (-1: not summarised).
	public class ConfInvoiceSetup
	{
		public int VenueID { get; set; } = -1;
		public bool ConfDetailedDesc { get; set; }
		public int ConfPackagesSummariseBy { get; set; } = -1;
		public bool ConfPackagesExclLevy { get; set; }
		public int ConfSummariseBy { get; set; }
		public int ConfDisplayInvoiceLineAs { get; set; }
		public bool ConfShowRateNameIfPackage { get; set; }
		public string ConfCustomDescription { get; set; } = "";
		public bool AccomDetailedDesc { get; set; }
		public bool SummarisePOSTrans { get; set; }
		public int AccomPackagesSummariseBy { get; set; } = -1;
		public bool AccomPackagesExclLevy { get; set; }
		public int AccomSummariseBy { get; set; }
		public int AccomDisplayInvoiceLineAs { get; set; }
		public bool AccomShowRateNameIfPackage { get; set; }
		public string AccomCustomDescription { get; set; } = "";
		public int NonAccomSummariseBy { get; set; }
		public int NonAccomDisplayInvoiceLineAs { get; set; }
		public bool NonAccomShowRateNameIfPackage { get; set; }
		public string NonAccomCustomDescription { get; set; } = "";
		public int PayExpSummariseBy { get; set; }
		public int PayExpDisplayInvoiceLineAs { get; set; }
		public bool PDFShowSubTotal { get; set; }
		public bool PDFShowCustomHeader { get; set; }
		public bool PDFShowSummary { get; set; }
	}

	// A credit note (SdCreditNotes) of lines of an invoice, with the reason it was given.
	public class SdhCreditNote
	{
		public int CreditNoteID { get; set; } = -1;
		public int InvoiceID { get; set; } = -1;
		public int VenueID { get; set; } = -1;
		public decimal Amount { get; set; }
		public decimal Tax1 { get; set; }
		public string Comments { get; set; } = "";
		public int UserID { get; set; } = -1;
		public DateTime DateCreated { get; set; } = DateTime.Now;
	}
}

namespace SdlBase.SemperWCF.Structs
{
	// A product, or a product type, that invoices show on lines of its own (SdInvoiceLayouts).
	public struct InvoiceLayoutInfo
	{
		public int mInvoiceLayoutID { get; set; }
		public int mVenueID { get; set; }
		public int mProductID { get; set; }
		public int mProductTypeID { get; set; }
	}

	// Whom an invoice may be made out to: a reservation's guest or an account, by its name.
	public struct toStruct
	{
		public int mAccountID { get; set; }
		public int mReservationID { get; set; }
		public string mName { get; set; }
	}

	// What invoices are searched by: the guest's names (their start), the account, the reservation, the number,
	// and, where mOnDate, the dates of issue.
	public struct Criteria
	{
		public string mFirstName { get; set; }
		public string mLastName { get; set; }
		public int mAccountID { get; set; }
		public int mReservationID { get; set; }
		public int mInvoiceID { get; set; }
		public bool mOnDate { get; set; }
		public DateTime mFromDate { get; set; }
		public DateTime mToDate { get; set; }
	}

	// The totals of an invoice: its lines (Total), and the payments and other expenses than write-offs allocated to it.
	public struct InvoiceDetailsStruct
	{
		public int InvoiceID { get; set; }
		public decimal Total { get; set; }
		public decimal Payments { get; set; }
		public decimal Expenses { get; set; }
	}
}

namespace SdlBase.SemperWCF.Structs2
{
	// A transaction of an account's statement, by its number.
	public struct AccountingTransStruct
	{
		public int TransactionID { get; set; }
	}
}

namespace SdlBase.SemperWCF.Enums
{
	// Who a new invoice of a reservation is made out to: its guest, its agent's account, another guest, its group.
	public enum InvResp
	{
		Contact = 0,
		Agent = 1,
		Other = 2,
		Group = 3,
	}

	// What an invoice document is.
	public enum invType
	{
		PROFORMA = 0,
		INVOICE = 1,
		DEPOSIT_PROFORMA = 2,
	}

	// The statuses under the name the invoice forms give them: an active reservation is one checked in.
	public static class ResStatus
	{
		public const ReservationStatus Active = ReservationStatus.CheckedIn;
	}
}
