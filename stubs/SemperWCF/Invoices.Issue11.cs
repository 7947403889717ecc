// Part of the Semper server stand-in: what the allocation of payments needs of the invoices area (issue 11,
// stubs/SemperWCF/Invoices.cs of its branch), the same there: a payment or expense allocated to an invoice
// is a row of SxInvoiceTransaction with IsAllocated = 1 (the invoice's own lines have 0). Where the
// invoices area is merged, its copies stand and this file goes.
using System;
using System.Collections.Generic;
using System.Linq;
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		// The transaction of that number into pTran.
		public bool LoadTransaction1(ref SdhTransaction pTran, int pTransactionID)
		{
			pTran = select<SdhTransaction>("SdTransactions", "WHERE TransactionID = " + pTransactionID).FirstOrDefault() ?? new SdhTransaction();
			return pTran.TransactionID > 0;
		}

		// Balances are summed when read: there is none kept to bring up to date; whether the reservation is there.
		public bool UpdateBalances(int pReservationID)
		{
			return CountRows("SdReservations", "WHERE ReservationID = " + pReservationID) > 0;
		}

		// Allocates the amount of the payment (or expense) to the invoice.
		public bool SavePaymentAllocation(int pTransactionID, int pInvoiceID, decimal pAmount, DateTime pDate)
		{
			if (pTransactionID <= 0 || CountRows("SdInvoices", "WHERE IsCancelled = 0 AND InvoiceID = " + pInvoiceID) == 0)
				return false;
			return 1 == SetDataSet2("INSERT INTO SxInvoiceTransaction (InvoiceID, TransactionID, Amount, IsPayment, IsAllocated, IsCancelled) VALUES (" + pInvoiceID + ", " + pTransactionID
				+ ", @Amount, (SELECT PaymentTypeID IS NOT NULL FROM SdTransactions WHERE TransactionID = " + pTransactionID + "), 1, 0)",
				new List<DBParam> { param("@Amount", pAmount) });
		}
	}
}
