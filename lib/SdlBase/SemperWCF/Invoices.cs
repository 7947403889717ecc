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
		public int ConfResID { get; set; } = -1;
		// The date the invoice is dated by (its date of making until changed).
		public DateTime IssueDate { get; set; } = DateTime.Now;
		public string CancelReason { get; set; } = "";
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
