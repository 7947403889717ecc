using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
	// The invoice forms as the main program opens them: for the reservation (or invoice) of the number typed.
	public static class SulInvoiceEntries
	{
		// The invoice forms that open a reservation open its view on the calendar.
		public static void hook()
		{
			SolberexUninvoiced.callerClickFunc += SulReservationEntries.openMenu;
			SolberexInvoiceSearch.openReserSkinFunction += SulReservationEntries.openMenu;
			SolberexInvoiceTransView.callerOpenResFunc += SulReservationEntries.openMenu;
		}

		// The reservation's transactions to be invoiced to its guest, or (pAccount) to its agent's account.
		public static Form create(int pReservationID, bool pAccount)
		{
			return SulReservationEntries.reservation(pReservationID, res => new SolberexInvoiceCreate(res,
				SdlDB.DBServer.GetReservationGroupTransactions(SdlDB.DBServer.LoadTransaction(TransactionTypes.Invoice), res.ReservationID, false), pAccount));
		}

		// A new invoice of the reservation's transactions not yet invoiced, made out as pType says.
		public static Form invoiceNew(int pReservationID, InvResp pType)
		{
			return SulReservationEntries.reservation(pReservationID, res =>
			{
				SolberexInvoiceNew form = new SolberexInvoiceNew();
				form.initRes(res, pType);
				return form;
			});
		}

		// The pro forma invoice of the reservation's transactions of its guest, or (pAccount) of its agent's account.
		public static Form proforma(int pReservationID, bool pAccount)
		{
			return SulReservationEntries.reservation(pReservationID, res => new SolberexInvoiceProforma(res.ReservationID,
				new SdlBase.SemperWCF.Structs.BillAccount { AccountID = pAccount ? res.AgentID : -1, ContactID = pAccount ? -1 : res.ContactID }, pAccount ? res.AgentID : -1));
		}

		// The options of an invoice (its number), reproduced when they are run; or of a pro forma invoice of a reservation
		// (its number): run, the transactions not invoiced of the one chosen (its guest, or an account) are written as a pro
		// forma invoice; either to the one chosen, at the address typed, in the layout chosen.
		public static Form options(int pNumber, invType pType)
		{
			SolberexInvoiceOptions form = new SolberexInvoiceOptions(pType);
			if (pType == invType.INVOICE)
				form.initInv(pNumber);
			else
				form.initProforma(pNumber);
			form.FormClosed += (s, e) =>
			{
				if (form.DialogResult != DialogResult.OK)
					return;
				toStruct to = form.InvoiceTo;
				if (pType == invType.INVOICE)
				{
					SolberexInvoices.ReproduceInvoice(false, pNumber, to, form.Address, form.Summarised);
					return;
				}
				SdhReservation res = SdlDB.DBServer.LoadReservation1(pNumber);
				List<SdhTransaction> trans = null;
				SdlDB.DBServer.FilterTransactionArray(SdlDB.DBServer.GetReservationGroupTransactions(SdlDB.DBServer.LoadTransaction(TransactionTypes.Invoice), pNumber, false), ref trans, res, to.mAccountID <= 0, res.ContactID, to.mAccountID);
				form.tranArr = trans;
				new ShMSOffice.SulWordInvoiceClass(-1, true, false, res, res.ContactID, to.mAccountID > 0 ? SdlDB.DBServer.LoadAccount(to.mAccountID) : null, form.tranArr, null,
					to.mAccountID > 0 ? InvoiceTypeConsts.Account : InvoiceTypeConsts.Guest, false, false, form.Address, form.Summarised);
			};
			return form;
		}

		// A new invoice of the account's transactions (of no reservation) not yet invoiced.
		public static Form invoiceNewAccount(int pAccountID)
		{
			SolberexInvoiceNew form = new SolberexInvoiceNew();
			form.initAccounting(pAccountID, true);
			return form;
		}
	}
}
