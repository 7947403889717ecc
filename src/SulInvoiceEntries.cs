using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	// The invoice forms as the main program opens them: for the reservation (or invoice) of the number typed.
	public static class SulInvoiceEntries
	{
		// The reservation's transactions to be invoiced to its guest, or (pAccount) to its agent's account.
		public static Form create(int pReservationID, bool pAccount)
		{
			return SulReservationEntries.reservation(pReservationID, res => new SolberexInvoiceCreate(res,
				SdlDB.DBServer.GetReservationGroupTransactions(SdlDB.DBServer.LoadTransaction(TransactionTypes.Invoice), res.ReservationID, false), pAccount));
		}
	}
}
