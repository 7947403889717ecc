// Part of the Semper server stand-in: reservations (SdReservations) with their guests
// (SxReservationContacts) and rates by night (SxReservationRates), the rooms they take, their statuses
// (check-in and check-out), groups, conferences, splits and moves, quotes, online reservations and the
// guests invited to the venue's guest online account.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		// The statuses of reservations that no longer hold their room: checked out, active out, no show, cancelled, wait list.
		private const string FreedStatuses = "3, 4, 5, 6, 7";

		#region Statuses

		public List<SdlReservationStatus> LoadAllReservationStatuses()
		{
			return select<SdlReservationStatus>("SdlReservationStatuses", "ORDER BY ReservationStatusID");
		}

		public int GetReservationStatusID(int pReservationID)
		{
			DataTable table = GetDataSet1("SELECT ReservationStatusID FROM SdReservations WHERE ReservationID = " + pReservationID).Tables[0];
			return table.Rows.Count == 0 ? -1 : SdlDB.SQLGetId(table.Rows[0][0]);
		}

		#endregion

		#region Loading and saving

		// A new reservation of the active venue, at its times of arrival and departure.
		public SdhReservation LoadReservation()
		{
			SdhReservation res = new SdhReservation();
			InitialiseReservation(ref res);
			return res;
		}

		public void InitialiseReservation(ref SdhReservation pRes)
		{
			SdlVenueInfo venue = GetActiveVenue();
			pRes.VenueID = SdlCache.ActiveVenueID;
			pRes.ETA = venue.TimeArrive;
			pRes.ETD = venue.TimeDepart;
			pRes.UserID = SdlCache.ActiveUserID;
			pRes.DateCreated = DateTime.Now;
			pRes.IsActive = true;
		}

		// The reservation of that number with its guests and rates by night; null where there is none.
		public SdhReservation LoadReservation1(int pReservationID)
		{
			SdhReservation res = select<SdhReservation>("SdReservations", "WHERE ReservationID = " + pReservationID).FirstOrDefault();
			if (res == null)
				return null;
			res.Contacts = select<SdlContact>("(SELECT C.*, X.HaveAccount FROM SxReservationContacts X INNER JOIN " + shared("SdContacts") + " C ON C.ContactID = X.ContactID WHERE X.ReservationID = " + pReservationID + ")", "ORDER BY ContactID");
			List<ReservationRates> rates = select<ReservationRates>("SxReservationRates", "WHERE ReservationID = " + pReservationID + " ORDER BY RateDate");
			res.ReservationRates = rates.Count > 0 ? rates : null;
			return res;
		}

		public SdhReservation CloneSdlReservation(SdhReservation pRes)
		{
			SdhReservation clone = (SdhReservation)pRes.GetType().GetMethod("MemberwiseClone", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(pRes, null);
			clone.Contacts = pRes.Contacts == null ? null : new List<SdlContact>(pRes.Contacts);
			clone.ReservationRates = null;
			return clone;
		}

		// Saves the reservation, its guests (the one it is in the name of among them) and its rates by night.
		// A room is refused where another reservation holds it over those dates.
		public bool SaveReservation(ref SdhReservation pRes, int pUserID)
		{
			if (pRes.Is24Hours && pRes.ProductID > 0)
			{
				pRes.DateArrival = pRes.DateArrival.Date;
				pRes.DateDeparture = pRes.DateDeparture.Date;
			}
			if (pRes.IsActive && !pRes.NoShow && pRes.ProductID > 0 && !pRes.IsConference
				&& CountReservationsOnProduct1(pRes.DateArrival, pRes.DateDeparture, pRes.StartTime, pRes.EndTime, pRes.ProductID, pRes.ReservationID) > 0)
				return false;
			bool isNew = pRes.ReservationID <= 0;
			if (isNew)
			{
				pRes.DateCreated = DateTime.Now;
				pRes.UserID = pUserID;
			}
			store("SdReservations", "ReservationID", ref pRes);
			nullUnsetIDs("SdReservations", "ReservationID", pRes.ReservationID, "ProductID", "ContactID", "Other_AccountID", "Agent_AccountID", "Agent2_AccountID",
				"Group_ReservationID", "Conf_ReservationID", "CustomRateID", "Split_ReservationID", "Restored_ReservationID", "Cancel_UserID", "CRSFolio", "CurrencyNumber");
			int contactID = pRes.ContactID;
			List<SdlContact> contacts = pRes.Contacts ?? select<SdlContact>("(SELECT C.*, X.HaveAccount FROM SxReservationContacts X INNER JOIN " + shared("SdContacts") + " C ON C.ContactID = X.ContactID WHERE X.ReservationID = " + pRes.ReservationID + ")", "");
			SetDataSet1("DELETE FROM SxReservationContacts WHERE ReservationID = " + pRes.ReservationID);
			if (contactID > 0 && !contacts.Any(c => c.ContactID == contactID))
				SetDataSet1("INSERT INTO SxReservationContacts (ReservationID, ContactID, HaveAccount) VALUES (" + pRes.ReservationID + ", " + pRes.ContactID + ", 1)");
			foreach (SdlContact contact in contacts.Where(c => c.ContactID > 0).GroupBy(c => c.ContactID).Select(g => g.First()))
				SetDataSet1("INSERT INTO SxReservationContacts (ReservationID, ContactID, HaveAccount) VALUES (" + pRes.ReservationID + ", " + contact.ContactID + ", "
					+ SdlDB.SQLBoolean(contact.HaveAccount || contact.ContactID == contactID) + ")");
			if (pRes.ReservationRates != null)
			{
				SetDataSet1("DELETE FROM SxReservationRates WHERE ReservationID = " + pRes.ReservationID);
				foreach (ReservationRates rate in pRes.ReservationRates)
				{
					rate.ReservationID = pRes.ReservationID;
					rate.LinkID = -1;
					ReservationRates saved = rate;
					store("SxReservationRates", "LinkID", ref saved);
				}
			}
			if (isNew)
				AddActivity("User added reservation #" + pRes.ReservationID, ActivityCategory.Reservation, pRes.ReservationID, pUserID);
			return true;
		}

		// A guest added to the reservation (billed on his own where pHaveAccount).
		public void AddContact1(ref SdhReservation pRes, int pContactID, bool pHaveAccount)
		{
			SdlContact contact = LoadContact(pContactID);
			contact.HaveAccount = pHaveAccount;
			(pRes.Contacts = pRes.Contacts ?? new List<SdlContact>()).Add(contact);
		}

		// The reservation is given to another guest: in the list of its guests, and the old guest's own transactions with it.
		public void ChangeContact(ref SdhReservation pRes, int pOldContactID, int pNewContactID, int pUserID)
		{
			pRes.Contacts = (pRes.Contacts ?? new List<SdlContact>()).Where(c => c.ContactID != pOldContactID && c.ContactID != pNewContactID).ToList();
			AddContact1(ref pRes, pNewContactID, true);
			pRes.ContactID = pNewContactID;
			SetDataSet1("UPDATE SdTransactions SET ContactID = " + pNewContactID + " WHERE ReservationID = " + pRes.ReservationID + " AND ContactID = " + pOldContactID + " AND AccountID IS NULL");
			AddActivity("User changed the guest of reservation #" + pRes.ReservationID + " to " + GetContactNameSurname(pNewContactID), ActivityCategory.Reservation, pRes.ReservationID, pUserID);
		}

		public bool SaveReservationDepositValues(ReservationDepositValues pValues)
		{
			return 1 == SetDataSet2("UPDATE SdReservations SET DepositDate = @Date, DepositPercentage = @Percentage, DepositAmount = @Amount, CustomDeposit = @Custom WHERE ReservationID = " + pValues.ReservationID,
				new List<DBParam> { param("@Date", pValues.DepositDate), param("@Percentage", pValues.DepositPercentage), param("@Amount", pValues.DepositAmount), param("@Custom", pValues.CustomDeposit) });
		}

		// The reservation (or its group) shown in the foreign currency at this rate.
		public bool UpdateReservationExchangeRate(ref SdhReservation pRes, bool pGroup, decimal pRate)
		{
			if (pRes.CurrencyNumber <= 0)
			{
				SdhCurrency currency = SdlCache.GetVenueAltCurrency();
				pRes.CurrencyNumber = currency == null ? -1 : currency.CurrencyNumber;
			}
			pRes.CurrencyRate = pRate;
			string where = pGroup && pRes.GroupReservationFolio > 0 ? "Group_ReservationID = " + pRes.GroupReservationFolio : "ReservationID = " + pRes.ReservationID;
			SetDataSet2("UPDATE SdReservations SET CurrencyRate = @Rate, CurrencyNumber = " + SdlDB.SQLSetIdStr(pRes.CurrencyNumber) + ", ExcludeLocalPricePDF = @Exclude WHERE " + where,
				new List<DBParam> { param("@Rate", pRate), param("@Exclude", pRes.ExcludeLocalPricePDF) });
			return true;
		}

		public bool ContactIsRedFlag(int pContactID)
		{
			return CountRows(shared("SdContacts"), "WHERE ContactID = " + pContactID + " AND RedFlag = 1") > 0;
		}

		public string GetContactTitleSurname(int pContactID)
		{
			DataTable table = GetDataSet1("SELECT T.Name, C.Lastname FROM " + shared("SdContacts") + " C LEFT JOIN " + shared("SdlTitles") + " T ON T.TitleID = C.TitleID WHERE C.ContactID = " + pContactID).Tables[0];
			return table.Rows.Count == 0 ? "" : (SdlDB.SQLGetString(table.Rows[0][0]) + " " + SdlDB.SQLGetString(table.Rows[0][1])).Trim();
		}

		public string GetContactEmail(int pContactID)
		{
			DataTable table = GetDataSet1("SELECT EmailAddress FROM " + shared("SdContacts") + " WHERE ContactID = " + pContactID).Tables[0];
			return table.Rows.Count == 0 ? "" : SdlDB.SQLGetString(table.Rows[0][0]);
		}

		// The guest the reservation is in the name of.
		public int GetContactID(int pReservationID)
		{
			DataTable table = GetDataSet1("SELECT ContactID FROM SdReservations WHERE ReservationID = " + pReservationID).Tables[0];
			return table.Rows.Count == 0 ? -1 : SdlDB.SQLGetId(table.Rows[0][0]);
		}

		// The rate an account books at: its default rate, else the venue's.
		public int GetDefaultReservationRateNameID(int pAccountID)
		{
			DataTable table = GetDataSet1("SELECT RateNameID FROM SxAccountRates WHERE AccountID = " + pAccountID + " ORDER BY IsDefaultRate DESC, AgentRateID").Tables[0];
			return table.Rows.Count == 0 ? GetActiveVenue().DefaultRateNameID : SdlDB.SQLGetId(table.Rows[0][0]);
		}

		public double GetCommissionPercentage(int pAccountID, int pRateNameID)
		{
			DataTable table = GetDataSet1("SELECT Commission FROM SxAccountRates WHERE AccountID = " + pAccountID + " AND RateNameID = " + pRateNameID).Tables[0];
			return table.Rows.Count == 0 ? 0 : SdlDB.SQLGetDouble(table.Rows[0][0]);
		}

		public bool DeleteCustomRate(int pCustomRateID)
		{
			SetDataSet1("DELETE FROM SxCustomRateProducts WHERE CustomRateID = " + pCustomRateID);
			return 1 == SetDataSet1("DELETE FROM SdCustomRates WHERE CustomRateID = " + pCustomRateID);
		}

		// The taxes of the room type (its first that of long stays), and the tax of a product's type.
		public List<TaxInfo> GetTaxInfos(int pProductTypeID, int pReservationID)
		{
			List<int> taxIDs = GetDataSet1("SELECT TaxID FROM SxProductTypeTax WHERE ProductTypeID = " + pProductTypeID + " ORDER BY TaxID").Tables[0].Rows.Cast<DataRow>().Select(r => SdlDB.SQLGetId(r[0])).ToList();
			List<TaxInfo> taxes = SdlCache.Taxes.Where(t => taxIDs.Contains(t.mTaxID)).ToList();
			return taxes.Count > 0 ? taxes : null;
		}

		public int GetProductTaxID(int pProductID)
		{
			List<TaxInfo> taxes = GetTaxInfos(SdlCache.GetProductTypeID(pProductID), -1);
			return taxes == null ? -1 : taxes[0].mTaxID;
		}

		#endregion

		#region Rooms taken

		// The reservations that hold the product over the dates (and, for a venue booked by the hour, the times), but pReservationID.
		private int countBookings(DateTime pArrival, DateTime pDeparture, string pStartTime, string pEndTime, int pProductID, int pReservationID)
		{
			bool byTheHour = !SdlCache.Is24Hours(pProductID) && !string.IsNullOrEmpty(pStartTime) && !string.IsNullOrEmpty(pEndTime);
			string where = "WHERE ProductID = " + pProductID + " AND IsActive = 1 AND NoShow = 0 AND IsConference = 0 AND ReservationStatusID NOT IN (" + FreedStatuses + ")"
				+ " AND ReservationID <> " + pReservationID;
			if (byTheHour)
				where += " AND date(DateArrival) <= date(@Departure) AND date(DateDepart) >= date(@Arrival) AND StartTime < @EndTime AND EndTime > @StartTime";
			else
				where += " AND date(DateArrival) < date(@Departure) AND date(DateDepart) > date(@Arrival)";
			return Convert.ToInt32(GetDataSet2("SELECT COUNT(*) FROM SdReservations " + where,
				new List<DBParam> { param("@Arrival", pArrival), param("@Departure", pDeparture), param("@StartTime", time(pStartTime)), param("@EndTime", time(pEndTime)) }).Tables[0].Rows[0][0]);
		}

		// A time as the reservations keep it (HH:mm).
		private static string time(string pTime)
		{
			DateTime value;
			return DateTime.TryParse(pTime, out value) ? value.ToString("HH:mm") : pTime ?? "";
		}

		// For each product of the cache (in its order), how many reservations hold it over the dates.
		public List<int> CountReservationsOnAllProducts(DateTime pArrival, DateTime pDeparture, string pStartTime, string pEndTime, int pReservationID)
		{
			return SdlCache.Products.Select(p => countBookings(pArrival, pDeparture, pStartTime, pEndTime, p.ProductID, pReservationID)).ToList();
		}

		public int CountReservationsOnProduct(DateTime pArrival, DateTime pDeparture, string pStartTime, string pEndTime, int pProductID)
		{
			return countBookings(pArrival, pDeparture, pStartTime, pEndTime, pProductID, -1);
		}

		public int CountReservationsOnProduct1(DateTime pArrival, DateTime pDeparture, string pStartTime, string pEndTime, int pProductID, int pReservationID)
		{
			return countBookings(pArrival, pDeparture, pStartTime, pEndTime, pProductID, pReservationID);
		}

		#endregion

		#region Statuses changed

		// Changes the status of the reservation (of its whole group where pDoGroup). A guest who owes may not be
		// checked out as settled but by a user with the authority (pMayOverride) or where the venue lets him;
		// a room that another guest is checked in to may not be checked in to. Checked in, the stay is
		// charged where the venue's accommodation is charged by itself; the room gets the status of the change.
		public bool ChangeReservationStatus(ref SdhReservation pRes, ref string pError, int pChangeToStatus, bool pCheck, bool pMayOverride, bool pDoGroup,
			StatusChangeAllowed pCheckOut, int pUserID)
		{
			SdlVenueInfo venue = GetActiveVenue();
			List<SdhReservation> reservations = pDoGroup && pRes.GroupReservationFolio > 0 ? GetGroupReservations(pRes.GroupReservationFolio) : new List<SdhReservation> { pRes };
			if (pCheck)
				foreach (SdhReservation res in reservations)
				{
					if (pChangeToStatus == (int)ReservationStatus.CheckedOut && pCheckOut == StatusChangeAllowed.Txss && CalculateReservationBalance(res.ReservationID) != 0
						&& !venue.AllowCheckOutWithBalance && !pMayOverride)
					{
						pError = "strErrNoCheckOutBalOuts,strReqCorrectAuthority";
						return false;
					}
					if (pChangeToStatus == (int)ReservationStatus.CheckedIn && res.ProductID > 0
						&& CountRows("SdReservations", "WHERE ProductID = " + res.ProductID + " AND ReservationStatusID = 2 AND IsActive = 1 AND ReservationID <> " + res.ReservationID) > 0)
					{
						pError = "strRoomOccupied";
						return false;
					}
				}
			foreach (SdhReservation res in reservations)
			{
				SdhReservation saved = res.ReservationID == pRes.ReservationID ? pRes : res;
				saved.ReservationStatusID = pChangeToStatus;
				SetDataSet1("UPDATE SdReservations SET ReservationStatusID = " + pChangeToStatus + ", SurveyManualControl = " + SdlDB.SQLBoolean(pRes.SurveyManualControl) + " WHERE ReservationID = " + saved.ReservationID);
				if (pChangeToStatus == (int)ReservationStatus.CheckedIn && venue.AutomateTrans == AutomateTransConsts.Automate)
				{
					SdhTransactionGenerate generate = LoadTransactionGenerate(SdlCache.ActiveTerminal.TerminalNo);
					chargeStay(ref generate, saved, saved.ChargeMaster && saved.GroupReservationFolio > 0 ? saved.GroupReservationFolio : saved.ReservationID, pUserID);
				}
				AddActivity("User changed the status of reservation #" + saved.ReservationID + " to " + SdlCache.GetReservationStatus(pChangeToStatus).Description,
					ActivityCategory.Reservation, saved.ReservationID, pUserID);
			}
			return true;
		}

		public bool SetWebChecked(int pReservationID)
		{
			return 1 == SetDataSet1("UPDATE SdReservations SET IntChecked = 1 WHERE ReservationID = " + pReservationID);
		}

		public bool SetConfirmationDocumentSent(int pReservationID)
		{
			return 1 == SetDataSet1("UPDATE SdReservations SET ConfirmationSent = 1 WHERE ReservationID = " + pReservationID);
		}

		#endregion

		#region Groups

		// The active reservations of the group, its master first; null where it has none.
		public List<SdhReservation> GetGroupReservations(int pGroupReservationID)
		{
			List<SdhReservation> reservations = GetDataSet1("SELECT ReservationID FROM SdReservations WHERE Group_ReservationID = " + pGroupReservationID + " AND IsActive = 1 ORDER BY CASE WHEN ReservationID = "
				+ pGroupReservationID + " THEN 0 ELSE 1 END, ReservationID").Tables[0].Rows.Cast<DataRow>().Select(r => LoadReservation1(SdlDB.SQLGetId(r[0]))).ToList();
			return reservations.Count > 0 ? reservations : null;
		}

		public List<int> GetGroupProducts(int pGroupReservationID)
		{
			List<int> products = GetDataSet1("SELECT DISTINCT ProductID FROM SdReservations WHERE Group_ReservationID = " + pGroupReservationID + " AND IsActive = 1 AND ProductID IS NOT NULL")
				.Tables[0].Rows.Cast<DataRow>().Select(r => SdlDB.SQLGetId(r[0])).ToList();
			return products.Count > 0 ? products : null;
		}

		// Who pays the group's stay: its master (pChargeMaster) or each room.
		public bool ChangeReservationGroupAllocation(int pGroupReservationID, bool pChargeMaster)
		{
			SetDataSet1("UPDATE SdReservations SET ChargeMaster = " + SdlDB.SQLBoolean(pChargeMaster) + " WHERE Group_ReservationID = " + pGroupReservationID);
			return true;
		}

		public bool ChangeGroupNoShow(int pReservationID, int pGroupReservationID, bool pNoShow)
		{
			SetDataSet1("UPDATE SdReservations SET NoShow = " + SdlDB.SQLBoolean(pNoShow) + " WHERE Group_ReservationID = " + pGroupReservationID + " AND IsActive = 1");
			return true;
		}

		// A column of the group's reservations set to the value (but the reservation's own, where pIncludeSelf is false).
		public bool ChangeGroupVals(int pReservationID, int pGroupReservationID, string pColumn, int pValue, bool pIncludeSelf)
		{
			if (!tableInfo("SdReservations").Cast<DataRow>().Any(r => string.Equals((string)r["name"], pColumn, StringComparison.OrdinalIgnoreCase)))
				return false;
			SetDataSet1("UPDATE SdReservations SET " + pColumn + " = " + pValue + " WHERE Group_ReservationID = " + pGroupReservationID + " AND IsActive = 1"
				+ (pIncludeSelf ? "" : " AND ReservationID <> " + pReservationID));
			return true;
		}

		// The reservations split off (pReservationIDs) and the one split are a group under that name.
		public bool CreateNewSplitGroup(List<int> pReservationIDs, int pGroupReservationID, string pGroupName)
		{
			SetDataSet2("UPDATE SdReservations SET Group_ReservationID = " + pGroupReservationID + ", GroupName = @Name WHERE ReservationID IN (" + string.Join(", ", pReservationIDs.Concat(new[] { pGroupReservationID })) + ")",
				new List<DBParam> { param("@Name", pGroupName) });
			return true;
		}

		#endregion

		#region Conferences

		// A conference and what is booked for it (its venues and rooms), the conference first; null where there is none.
		public List<SdhReservation> GetConferenceReservations(int pConferenceID)
		{
			List<SdhReservation> reservations = GetDataSet1("SELECT ReservationID FROM SdReservations WHERE ReservationID = " + pConferenceID + " OR Conf_ReservationID = " + pConferenceID
				+ " ORDER BY CASE WHEN IsConference = 1 THEN 0 ELSE 1 END, ReservationID").Tables[0].Rows.Cast<DataRow>().Select(r => LoadReservation1(SdlDB.SQLGetId(r[0]))).ToList();
			return reservations.Count > 0 ? reservations : null;
		}

		private bool conferenceLock(int pConferenceID, string pColumn)
		{
			return pConferenceID > 0 && CountRows("SdReservations", "WHERE ReservationID = " + pConferenceID + " AND " + pColumn + " = 1") > 0;
		}

		// What a conference does not let the rooms booked for it do: move, change dates, be cancelled, leave the group.
		public bool IsRoomLocked(int pConferenceID)
		{
			return conferenceLock(pConferenceID, "DisableMovingRooms");
		}

		public bool IsDatesLockedFromConferences(int pConferenceID)
		{
			return conferenceLock(pConferenceID, "DisableDates");
		}

		public bool IsDisableCancelRooms(int pConferenceID)
		{
			return conferenceLock(pConferenceID, "DisableCancelRooms");
		}

		public bool IsDisableRemoveFromGroup(int pConferenceID)
		{
			return conferenceLock(pConferenceID, "DisableRemoveFromGroup");
		}

		// A cancelled conference is active again with what was booked for it; the products another booking
		// holds meanwhile stay cancelled: those are handed back (null where none is).
		public List<int> RestoreConference(int pConferenceID, int pUserID)
		{
			List<int> notRestored = new List<int>();
			SetDataSet1("UPDATE SdReservations SET IsActive = 1, CancelReason = '', CancelDate = NULL, Cancel_UserID = NULL, ReservationStatusID = " + (int)ReservationStatus.Conference + " WHERE ReservationID = " + pConferenceID);
			foreach (DataRow row in GetDataSet1("SELECT ReservationID, ProductID, DateArrival, DateDepart, StartTime, EndTime FROM SdReservations WHERE Conf_ReservationID = " + pConferenceID
				+ " AND ReservationID <> " + pConferenceID + " AND IsActive = 0").Tables[0].Rows)
			{
				int productID = SdlDB.SQLGetId(row[1]);
				if (productID > 0 && countBookings(SdlDB.SQLGetDateTime(row[2]), SdlDB.SQLGetDateTime(row[3]), SdlDB.SQLGetString(row[4]), SdlDB.SQLGetString(row[5]), productID, -1) > 0)
				{
					notRestored.Add(productID);
					continue;
				}
				SetDataSet1("UPDATE SdReservations SET IsActive = 1, CancelReason = '', CancelDate = NULL, Cancel_UserID = NULL WHERE ReservationID = " + SdlDB.SQLGetId(row[0]));
			}
			AddActivity("User restored the cancelled conference #" + pConferenceID, ActivityCategory.Conference, pConferenceID, pUserID);
			return notRestored.Count > 0 ? notRestored : null;
		}

		#endregion

		#region Moves

		// Moves the reservation to the room over the dates. Its stay's charges follow it: at the new room's rate
		// where pResetRate (those made reversed and made again), else onto the new room; those that fall
		// outside the new dates are reversed.
		public bool MoveReservationToWithDates(ref string pMessage, ref string pTitle, ref SdhReservation pRes, DateTime pArrival, DateTime pDeparture, int pProductID,
			bool pMoveTransactions, bool pResetRate, int pUserID, bool pNoLongStay)
		{
			if (countBookings(pArrival, pDeparture, pRes.StartTime, pRes.EndTime, pProductID, pRes.ReservationID) > 0)
			{
				pMessage = "strRoomTaken";
				pTitle = "strMoveBooking";
				return false;
			}
			int oldProductID = pRes.ProductID;
			bool charged = AccommodationChargeExist2(pRes.ReservationID, DateTime.MinValue, true);
			pRes.ProductID = pProductID;
			pRes.DateArrival = pArrival.Date;
			pRes.DateDeparture = pDeparture.Date;
			if (!SaveReservation(ref pRes, pUserID))
			{
				pMessage = "strRoomTaken";
				pTitle = "strMoveBooking";
				return false;
			}
			if (pMoveTransactions && charged)
			{
				if (pResetRate)
					ReverseAccommodation(pRes, "Room was moved", pUserID);
				else
				{
					SetDataSet2("UPDATE SdTransactions SET ProductID = " + pProductID + ", Comments = @Comments WHERE (ReservationID = " + pRes.ReservationID + " OR OriginalReservationID = " + pRes.ReservationID
						+ ") AND ProductID = " + oldProductID + " AND Cancel_TransactionID IS NULL", new List<DBParam> { param("@Comments", SdlCache.GetProductDescription(pProductID)) });
					List<string> messages = null;
					CheckTransactionDates(ref messages, pRes, pUserID, pArrival);
				}
				// The nights not charged yet: all of them where the rate is reset, the new ones where the charges moved with the stay.
				SdhTransactionGenerate generate = LoadTransactionGenerate(SdlCache.ActiveTerminal.TerminalNo);
				chargeStay(ref generate, pRes, pRes.ChargeMaster && pRes.GroupReservationFolio > 0 ? pRes.GroupReservationFolio : pRes.ReservationID, pUserID);
			}
			AddActivity("User moved reservation #" + pRes.ReservationID + " from " + SdlCache.GetProductName(oldProductID) + " to " + SdlCache.GetProductName(pProductID)
				+ " (" + pRes.DateArrival.ToShortDateString() + " - " + pRes.DateDeparture.ToShortDateString() + ")", ActivityCategory.Reservation, pRes.ReservationID, pUserID);
			return true;
		}

		#endregion

		#region Quotes

		public SdhQuote LoadQuote(int pQuoteID, ShAppTypes pApp)
		{
			SdhQuote quote = select<SdhQuote>("SdQuotes", "WHERE QuoteID = " + pQuoteID).FirstOrDefault() ?? new SdhQuote { VenueID = SdlCache.ActiveVenueID, IsConference = pApp == ShAppTypes.Conference };
			quote.AccProducts = select<SdhQuote.SdhQuoteProduct>("SxQuoteProducts", "WHERE QuoteID = " + quote.QuoteID);
			return quote;
		}

		// Saves the quote with the rooms quoted.
		public bool SaveQuote(ref SdhQuote pQuote)
		{
			if (pQuote.AccProducts == null || pQuote.AccProducts.Count == 0 || pQuote.ContactID <= 0)
				return false;
			store("SdQuotes", "QuoteID", ref pQuote);
			nullUnsetIDs("SdQuotes", "QuoteID", pQuote.QuoteID, "Other_AccountID", "CustomRateID");
			SetDataSet1("DELETE FROM SxQuoteProducts WHERE QuoteID = " + pQuote.QuoteID);
			foreach (SdhQuote.SdhQuoteProduct product in pQuote.AccProducts)
			{
				product.QuoteID = pQuote.QuoteID;
				insert("SxQuoteProducts", product);
			}
			AddActivity("User saved quote #" + pQuote.QuoteID, ActivityCategory.Reservation, pQuote.QuoteID, pQuote.UserID);
			return true;
		}

		#endregion

		#region Guest online account

		// Invites the guest to the venue's guest online account with a code of his own: by e-mail (the message
		// is put in the mail client's outbox) or by SMS (kept as the SMS gateway would send it).
		public bool SendGOANotification(ref string pError, GuestOnlineAccountGuestsStruct pGuest, bool pBySMS, int pUserID, bool pResend)
		{
			string address = pBySMS ? (pGuest.Cell ?? "").Trim() : (pGuest.Email ?? "").Trim();
			if (address == "")
			{
				pError = "The guest has no " + (pBySMS ? "cell number" : "e-mail address") + " !";
				return false;
			}
			string code = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
			SdlVenueInfo venue = GetActiveVenue();
			string text = (venue.GOAText.Trim() != "" ? venue.GOAText.Trim() : "Welcome to " + venue.CompanyName + ". Activate your guest online account with the code") + " " + code;
			bool sent = pBySMS ? SendSMS(pGuest.ContactID, address, text, pUserID)
				: new SdlMapiEmail().sendClient("Subject: " + venue.CompanyName + " guest online account\r\n\r\nDear " + pGuest.Name + ",\r\n\r\n" + text, new[] { address }, null, null, null);
			if (!sent)
			{
				pError = "The invitation could not be sent !";
				return false;
			}
			SetDataSet2("INSERT INTO GOAActivations (ReservationID, ContactID, BySMS, SentTo, ActivationCode, UserID, DateSent) VALUES (" + pGuest.ResID + ", " + pGuest.ContactID + ", "
				+ SdlDB.SQLBoolean(pBySMS) + ", @SentTo, @Code, " + pUserID + ", @Now)", new List<DBParam> { param("@SentTo", address), param("@Code", code), param("@Now", DateTime.Now) });
			AddActivity("User invited " + pGuest.Name + " to the guest online account by " + (pBySMS ? "SMS" : "e-mail"), ActivityCategory.Reservation, pGuest.ResID, pUserID);
			return true;
		}

		// Whether the venue takes payments through Semper's BPay.
		public bool IsSemperBpayClient(int pVenueID)
		{
			return CountRows("SdVenues", "WHERE VenueID = " + pVenueID + " AND SemperBPayClient = 1") > 0;
		}

		#endregion
	}
}
