// The maker's base library SdlBase: the cache of the reservations area: the statuses of reservations,
// the venue's reservation settings, and the helpers the reservation forms share (check-out allowed,
// deposits, transactions gathered, the rooms' statuses and the SMS of the automated correspondence).
using System.Collections.Generic;
using System.Linq;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace SdlBase
{
	public static partial class SdlCache
	{
		public static List<SdlReservationStatus> ReservationStatuses;

		public static bool ActiveVenueAllowGOA
		{
			get { return SdlDB.DBServer.GetActiveVenue().AllowGOA; }
		}

		public static bool ActiveVenueSurveyActive
		{
			get { return SdlDB.DBServer.GetActiveVenue().SurveyActive; }
		}

		public static bool ActiveVenueSurveyManualControl
		{
			get { return SdlDB.DBServer.GetActiveVenue().SurveyManualControl; }
		}

		// The rate new reservations are booked at: the venue's default rate.
		public static int ActiveVenueDefaultReservationRateNameID
		{
			get { return SdlDB.DBServer.GetActiveVenue().DefaultRateNameID; }
		}

		// The status of that number; an empty one where there is none.
		public static SdlReservationStatus GetReservationStatus(int pReservationStatusID)
		{
			return ReservationStatuses.FirstOrDefault(s => s.ReservationStatusID == pReservationStatusID) ?? new SdlReservationStatus { ReservationStatusID = pReservationStatusID };
		}

		public static string GetRateName(int pRateNameID)
		{
			SdhRateName rateName = RateNames.FirstOrDefault(r => r.RateNameID == pRateNameID);
			return rateName == null ? "" : rateName.Name;
		}

		// The contact of that number; null where there is none.
		public static SdlContact GetContact(int pContactID)
		{
			SdlContact contact = SdlDB.DBServer.LoadContact(pContactID);
			return contact.ContactID == pContactID && pContactID > 0 ? contact : null;
		}

		public static bool Is24Hours(int pProductID)
		{
			SdhProductType type = GetProductType2(pProductID);
			return type != null && type.Is24Hours;
		}

		// The status the room is in; null where it has none.
		public static SdhProductStatus GetProductStatus(int pProductID)
		{
			SdhProduct product = GetProduct(pProductID);
			return product == null ? null : ProductStatuses.FirstOrDefault(s => s.ProductStatusID == product.ProductStatusID);
		}

		// The nights after which a stay is taxed at the tax's long-stay rate (0: never).
		public static int GetRuleDays(int pTaxID)
		{
			return Taxes.Where(t => t.mTaxID == pTaxID).Select(t => t.mRuleDays).FirstOrDefault();
		}

		// The deposit asked of the reservation, as a %: its account's where the account asks one, else the venue's.
		public static float GetDepositPerc(SdhReservation pRes)
		{
			foreach (int accountID in new[] { pRes.AgentID, pRes.OtherAccID })
				if (accountID > 0)
				{
					SdlAccount account = SdlDB.DBServer.LoadAccount(accountID);
					if (account.DepositPercentage > 0)
						return (float)account.DepositPercentage;
				}
			SdlVenueInfo venue = SdlDB.DBServer.GetActiveVenue();
			return (float)(pRes.IsConference ? venue.ConfDepositPercentage : venue.DepositPercentage);
		}

		// Whether the reservation (or the group) may be checked out as settled (Txss), or only as an Active Out
		// (Manu): with a balance still owed, where the venue lets its guests leave so.
		public static StatusChangeAllowed AllowCheckOut(int pReservationID, bool pIsGroup, bool pIsConference)
		{
			decimal balance = pIsGroup ? SdlDB.DBServer.CalculateBalanceOnGroup(pReservationID) : SdlDB.DBServer.CalculateReservationBalance(pReservationID);
			if (balance != 0 && SdlDB.DBServer.GetActiveVenue().AllowCheckOutWithBalance)
				return StatusChangeAllowed.Manu;
			return StatusChangeAllowed.Txss;
		}

		public static void AddTranToTranArray(SdhTransaction pTran, ref List<SdhTransaction> pTrans)
		{
			(pTrans = pTrans ?? new List<SdhTransaction>()).Add(pTran);
		}

		// The transactions of an invoice with the payments that another invoice holds already left out.
		public static List<SdhTransaction> CheckInvoicePayments(List<SdhTransaction> pTrans)
		{
			return pTrans == null ? null : pTrans.Where(t => t.PaymentTypeID <= 0 || !SdlDB.DBServer.IsInvoiced(t.TransactionID)).ToList();
		}

		// Whether the correspondence of a confirmed reservation is sent by itself (its first rule is on).
		public static bool AutomateCorrespondenceActive(bool pOnStatusChange)
		{
			AutomateCorrespondence = AutomateCorrespondence ?? SdlDB.DBServer.LoadAutomateEntries();
			return pOnStatusChange && AutomateCorrespondence != null && AutomateCorrespondence.Count > 0 && AutomateCorrespondence[0].Active;
		}

		// Texts the reservation's guest, where the guest has a cell number.
		public static bool SendSMS(SdhReservation pRes, string pText)
		{
			SdlContact contact = GetContact(pRes.ContactID);
			if (contact == null || contact.TelNumberCell.Trim() == "")
				return false;
			string text = pText.Replace("#Firstname", contact.Firstname).Replace("#Lastname", contact.Lastname);
			return SdlDB.DBServer.SendSMS(contact.ContactID, contact.TelNumberCell.Trim(), text, ActiveUserID);
		}

		// The maker's own PCs, where errors are shown as well as logged: those that run the program under a debugger.
		public static bool IsLordaliaPC()
		{
			return System.Diagnostics.Debugger.IsAttached;
		}
	}
}
