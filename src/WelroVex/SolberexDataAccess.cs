/*
 * CancelReservation runs a chain of checks and asks for a reason with SolberexCancelReason. It
 * then lets SolberexCancelReservation decide, separately for the guest's and the paying account's
 * receipts, what fee is kept and what is refunded. Those choices are queued as calls to addExpense
 * and run only after every payment dialog has allowed the cancelling. After that the stay's
 * charges are reversed and the new status saved. Each refusal or closed dialog returns false
 * before any transaction is written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	/// <summary>
	/// The work on reservations that several forms share: cancelling a reservation.
	/// </summary>
	public static class SolberexDataAccess
	{
		// Cancels the reservation, asked for the reason: the payments made on it are applied first (a cancellation
		// fee kept, the rest refunded now or later), its stay's charges reversed. Where the venue keeps its
		// cancellations as no shows, it becomes a no show. Whether it was cancelled.
		public static bool CancelReservation(SdhReservation pRes, IWin32Window pOwner, SdlVenueInfo pVenue)
		{
			if (pRes == null || pRes.ReservationID <= 0)
				return false;
			// The active user's right is checked, with pOwner passed along as the owner.
			if (!SdlCache.ActiveUserMayExecute(204, pOwner))
				return false;
			if (SdlCache.IsLockedByCRS(pRes))
			{
				MessageBox.Show(pOwner, SdlResources.getValue("strCRSDisabled"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			if (SdlDB.DBServer.IsDisableCancelRooms(pRes.ConfResID))
			{
				MessageBox.Show(pOwner, SdlResources.getValue("strResLockConf"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			if (pRes.ReservationStatusID == (int)ReservationStatus.CheckedIn)
			{
				MessageBox.Show(pOwner, SdlResources.getValue("strCancelCheckedIn"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			// A reservation that already has an invoice is not cancelled here.
			if (SdlDB.DBServer.GetInvoiceIDOnReservation(pRes.ReservationID, false) > 0)
			{
				MessageBox.Show(pOwner, SdlResources.getValue("strCancInv"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			string reason;
			using (SolberexCancelReason reasonForm = new SolberexCancelReason(pRes))
			{
				// Anything but OK, such as Close, ends here before any payment is touched.
				if (reasonForm.ShowDialog(pOwner) != DialogResult.OK)
					return false;
				reason = reasonForm.Reason;
			}

			// The payments of the guest, and of the account that pays, are applied.
			List<SdhTransaction> trans = SdlDB.DBServer.GetReservationGroupTransactions(SdlDB.DBServer.LoadTransaction(TransactionTypes.RECEIPT), pRes.ReservationID, false);
			List<Action> expenses = new List<Action>();
			// There are two passes. false covers the guest's receipts (AccountID zero or less),
			// and true covers the account's (AccountID above zero).
			foreach (bool isAccount in new[] { false, true })
			{
				// A side is asked about only when it holds a receipt with a payment type. For
				// example, a reservation paid only by its account opens the dialog once, with
				// isAccount true.
				if (!trans.Any(t => t.PaymentTypeID > 0 && (isAccount ? t.AccountID > 0 : t.AccountID <= 0)))
					continue;
				using (SolberexCancelReservation applyForm = new SolberexCancelReservation(pRes, isAccount))
				{
					applyForm.ShowDialog(pOwner);
					// Refusing on either pass returns false before the queued expenses run, so a
					// refusal on the account pass also drops the guest pass's choices.
					if (!applyForm.MayCancel)
						return false;
					// The values are copied out now because the lambdas run after the using block
					// has disposed the dialog.
					bool account = isAccount;
					var feeAmount = applyForm.CanFeeAmount;
					var refundTypeID = applyForm.RefundTypeID;
					var refundAmount = applyForm.RefundAmount;
					if (feeAmount != 0)
						expenses.Add(() => addExpense(pRes, account, (int)ExpenseTypes.CANCELLATION, feeAmount, "Cancellation fee"));
					// A refund is posted only when it is to be paid now. Otherwise nothing is
					// written for it here.
					if (applyForm.PayNow && refundAmount != 0)
						expenses.Add(() => addExpense(pRes, account, refundTypeID, refundAmount, "Refund of the cancelled reservation"));
				}
			}
			// This point is reached only once both passes have allowed the cancelling.
			foreach (Action expense in expenses)
				expense();

			SdlDB.DBServer.ReverseAccommodation(pRes, "Reservation was cancelled", SdlCache.ActiveUserID);
			// A no show stays active, while a cancellation is made inactive.
			// SolberexRestoreReservation reads IsActive to tell the two apart.
			if (pVenue.SaveCancelAsNoShow)
			{
				pRes.NoShow = true;
				pRes.ReservationStatusID = (int)ReservationStatus.NoShow;
			}
			else
			{
				pRes.IsActive = false;
				pRes.ReservationStatusID = (int)ReservationStatus.Cancelled;
			}
			pRes.CancelDate = DateTime.Now;
			pRes.CancelReason = reason;
			pRes.Cancel_UserID = SdlCache.ActiveUserID;
			// The expenses and the reversal are written before this save. A false here leaves them
			// in place and skips the activity entry.
			if (!SdlDB.DBServer.SaveReservation(ref pRes, SdlCache.ActiveUserID))
				return false;
			SdlDB.DBServer.AddActivity("User cancelled reservation #" + pRes.ReservationID + ": " + reason, ActivityCategory.Reservation, pRes.ReservationID, SdlCache.ActiveUserID);
			return true;
		}

		// An expense of the guest (or of the account that pays) on the reservation: a fee kept is charged, a refund paid out.
		private static void addExpense(SdhReservation pRes, bool pIsAccount, int pExpenseTypeID, decimal pAmount, string pComments)
		{
			SdhTransaction tran = SdlDB.DBServer.LoadTransaction(TransactionTypes.RECEIPT);
			tran.ReservationID = pRes.ReservationID;
			tran.ExpenseTypeID = pExpenseTypeID;
			// The sign is dropped, so -150 and 150 both post 150. pExpenseTypeID is the only other
			// thing that differs between a fee and a refund.
			tran.Amount = Math.Abs(pAmount);
			tran.Comments = pComments;
			tran.DateEffective = DateTime.Today;
			// The account side is posted to the reservation's AgentID, the guest side to its
			// ContactID.
			if (pIsAccount)
				tran.AccountID = pRes.AgentID;
			else
				tran.ContactID = pRes.ContactID;
			SdlDB.DBServer.SaveReservationTransaction(ref tran, SdlCache.ActiveUserID);
		}
	}

	/// <summary>
	/// Asks why the reservation is cancelled.
	/// </summary>
	public class SolberexCancelReason : FormTemplate
	{
		private Label ReasonLabel;
		private TextBox ReasonTextBox;
		private Button OKButton;
		private Button CloseButton;

		public string Reason
		{
			// The reason is trimmed, so a reason of only spaces reads as empty.
			get { return ReasonTextBox.Text.Trim(); }
		}

		public SolberexCancelReason(SdhReservation pRes)
		{
			ReasonLabel = new Label { Name = "ReasonLabel", Text = "Why is reservation #" + pRes.ReservationID + " cancelled ?", Location = new Point(10, 10), Size = new Size(360, 20) };
			ReasonTextBox = new TextBox { Name = "ReasonTextBox", Location = new Point(10, 35), Size = new Size(360, 20) };
			OKButton = new Button { Name = "OKButton", Text = "Cancel Reservation", Location = new Point(160, 65), Size = new Size(120, 25) };
			CloseButton = new Button { Name = "CloseButton", Text = "Close", Location = new Point(290, 65), Size = new Size(80, 25) };
			// The reason box is set up with the UI length of SdReservations.CancelReason and the
			// valid string character set.
			SulValidateText.initialise(ReasonTextBox, SdlCache.UIColumnLength("SdReservations", "CancelReason"), SulValidateText.ValidStringCharacterSet, true);
			OKButton.Click += new EventHandler(OKButton_Click);
			CloseButton.Click += new EventHandler(CloseButton_Click);
			Controls.AddRange(new Control[] { ReasonLabel, ReasonTextBox, OKButton, CloseButton });
			ClientSize = new Size(380, 100);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Cancel Reservation";
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			// An empty reason keeps the dialog open, with focus back in the box.
			if (Reason == "")
			{
				MessageBox.Show(this, SdlResources.getValue("strCancelReason"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				ReasonTextBox.Focus();
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			// Cancel makes CancelReservation return false before anything is written.
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
