using System;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	// The charge and payment forms as the main program's transactions form opens them: for the transaction
	// of the number typed, their results saved as that form would.
	public static class SulChargeEntries
	{
		// The in-house reservation of the group that the transaction (a charge or payment of one of the
		// group's reservations) is moved to; moved there, the guest's own going to that reservation's guest.
		public static Form transfer(int pTransactionID)
		{
			SdhTransaction tran = null;
			SdlDB.DBServer.LoadTransaction1(ref tran, pTransactionID);
			return SulReservationEntries.reservation(tran.ReservationID, res =>
			{
				SolberexTransferForm form = new SolberexTransferForm(res.ReservationID, true, res.GroupReservationFolio);
				form.FormClosed += (s, e) =>
				{
					if (form.SelectedReservationAccountID <= 0)
						return;
					SdhReservation to = SdlDB.DBServer.LoadReservation1(form.SelectedReservationAccountID);
					SdlDB.DBServer.UpdateReservationID(ref tran, to.ReservationID, tran.AccountID > 0 ? -1 : to.ContactID, SdlCache.ActiveUserID);
				};
				return form;
			});
		}
	}
}
