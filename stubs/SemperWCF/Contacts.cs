// Part of the Semper server stand-in: contacts, accounts and their rates, their look-ups (types,
// countries, titles...), notes, attachments, pictures, profiles, surveys, SMS and the database's
// own tables. The shared contact tables are those of SdlCache.GetSharedTableName: of the venue's contact
// database where the venue names one (attached beside the venue's own), else of the venue's own.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		private static string shared(string pTable)
		{
			return SdlCache.GetSharedTableName(pTable);
		}

		private static DBParam param(string pName, object pValue)
		{
			return new DBParam { Name = pName, Value = pValue };
		}

		// Where a record's reference is not set (<= 0) its column holds NULL, as the forms' SQL expects.
		private void nullUnsetIDs(string pTable, string pKey, int pID, params string[] pColumns)
		{
			foreach (string column in pColumns)
				SetDataSet1("UPDATE " + pTable + " SET " + column + " = NULL WHERE " + column + " <= 0 AND " + pKey + " = " + pID);
		}

		#region The database's tables

		// The contacts of the venue's contact database, where the venue names one: a file of that name
		// beside the venue's database, attached under that name. A new one gets the shared tables.
		public void AttachContactDatabase(string pName)
		{
			if (string.IsNullOrEmpty(pName) || GetDataSet1("PRAGMA database_list").Tables[0].Rows.Cast<DataRow>().Any(r => (string)r["name"] == pName))
				return;
			string file = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(DatabasePath)), pName + ".db");
			bool isNew = !File.Exists(file);
			SetDataSet2("ATTACH DATABASE @File AS " + pName, new List<DBParam> { param("@File", file) });
			if (isNew)
				foreach (string table in new[] { "SdContacts", "SdAccounts", "SdlTitles", "SlCountries", "SxContactProfileInstance", "SxReservationContacts" })
				{
					string sql = (string)GetDataSet1("SELECT sql FROM main.sqlite_master WHERE type = 'table' AND name = '" + table + "'").Tables[0].Rows[0][0];
					SetDataSet1(sql.Replace("CREATE TABLE " + table, "CREATE TABLE " + pName + "." + table));
					SetDataSet1("INSERT INTO " + pName + "." + table + " SELECT * FROM main." + table);
				}
		}

		// The tables of the venue's database, their names in capitals.
		public List<Table> LoadDatabaseTables()
		{
			return GetDataSet1("SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY name").Tables[0].Rows.Cast<DataRow>()
				.Select(r => new Table { mName = ((string)r[0]).ToUpperInvariant() }).ToList();
		}

		public List<Column> TableColumns(string pTable)
		{
			return tableInfo(pTable).Cast<DataRow>().Select(r => new Column { mName = ((string)r["name"]).ToUpperInvariant() }).ToList();
		}

		public SdlDBScripts LoadDBScripts()
		{
			return new SdlDBScripts { Scripts = GetDataSet1("SELECT Script FROM SdlDBScripts ORDER BY ScriptID").Tables[0].Rows.Cast<DataRow>().Select(r => (string)r[0]).ToList() };
		}

		// Brings the database's meta data up to date after records were removed: runs the scripts, then
		// renews the statistics that queries are planned by.
		public bool DoMetaUpdate(ref SdlDBScripts pScripts)
		{
			foreach (string script in pScripts.Scripts)
				SetDataSet1(script);
			SetDataSet1("ANALYZE");
			return true;
		}

		#endregion

		#region Look-ups

		public List<SdlContactType> LoadAllContactTypes()
		{
			return select<SdlContactType>("SdlContactTypes", "ORDER BY ContactTypeID");
		}

		public SdlContactType LoadContactType()
		{
			return new SdlContactType();
		}

		public List<SdlAccountType> LoadAllAccountTypes()
		{
			return select<SdlAccountType>("SdlAccountTypes", "ORDER BY AccountTypeID");
		}

		public SdlAccountType LoadAccountType()
		{
			return new SdlAccountType();
		}

		// The countries with their divisions, and the cities of each division (or of the country where it has none).
		public List<SdlCountry> LoadAllCountries()
		{
			List<SdlCountry> countries = select<SdlCountry>(shared("SlCountries"), "ORDER BY Name");
			foreach (SdlCountry country in countries)
			{
				country.divisions = select<SdlDivision>("SlDivisions", "WHERE CountryID = " + country.ID + " ORDER BY Name");
				foreach (SdlDivision division in country.divisions)
					division.cities = select<SdlCity>("SlCities", "WHERE DivisionID = " + division.DivisionID + " ORDER BY Name");
				country.cities = select<SdlCity>("SlCities", "WHERE CountryID = " + country.ID + " ORDER BY Name");
			}
			return countries;
		}

		// The country of that number, else of that name; a new one of them where there is none.
		public SdlCountry LoadCountry(int pCountryID, string pName, int pDivisionID, string pDivisionName, bool pWithDivisions)
		{
			SdlCountry country = LoadAllCountries().FirstOrDefault(c => c.ID == pCountryID || (pCountryID <= 0 && c.Name == pName)) ?? new SdlCountry { ID = pCountryID, Name = pName };
			if (!pWithDivisions)
				country.divisions = country.divisions.Where(d => d.DivisionID == pDivisionID || d.Name == pDivisionName).ToList();
			return country;
		}

		public SdlDivision LoadDivision()
		{
			return new SdlDivision();
		}

		public List<SdlContactText1> LoadAllContactText1s()
		{
			return select<SdlContactText1>("SdlContactText1", "ORDER BY Name");
		}

		public List<SdlContactText2> LoadAllContactText2s()
		{
			return select<SdlContactText2>("SdlContactText2", "ORDER BY Name");
		}

		// A look-up list: the titles (SdlTitles), or the items of SdlLookups of that type.
		public SdlLookup LoadLookup(string pLookupType, bool pOnlyActive)
		{
			string table = pLookupType == "Title" ? "(SELECT TitleID AS LookupID, Name, IsActive FROM " + shared("SdlTitles") + ")"
				: "(SELECT * FROM SdlLookups WHERE LookupType = " + SdlDB.SQLString(pLookupType) + ")";
			return new SdlLookup { list = select<SdlLookupElement>(table, (pOnlyActive ? "WHERE IsActive = 1 " : "") + "ORDER BY LookupID") };
		}


		#endregion

		#region Contacts

		// The contact of that number, or a new one of the active venue, its addresses in the venue's country, where there is none.
		public SdlContact LoadContact(int pContactID)
		{
			SdlVenueInfo venue = GetActiveVenue();
			return select<SdlContact>(shared("SdContacts"), "WHERE ContactID = " + pContactID).FirstOrDefault()
				?? new SdlContact { VenueID = SdlCache.ActiveVenueID, TitleID = venue.DefaultTitleID,
					AddressHomeCntryID = venue.AddressPostalCntryID, AddressWorkCntryID = venue.AddressPostalCntryID, AddressPostalCntryID = venue.AddressPostalCntryID };
		}

		public bool SaveContact(ref SdlContact pContact, int pUserID)
		{
			bool isNew = pContact.ContactID <= 0;
			store(shared("SdContacts"), "ContactID", ref pContact);
			nullUnsetIDs(shared("SdContacts"), "ContactID", pContact.ContactID, "AccountID");
			// A birthday or anniversary that is not known is none (the reminders list those that are).
			SetDataSet1("UPDATE " + shared("SdContacts") + " SET Birthdate = CASE WHEN BirthDateKnown = 1 THEN Birthdate END, AnniversaryDate = CASE WHEN AnniversaryKnown = 1 THEN AnniversaryDate END WHERE ContactID = " + pContact.ContactID);
			if (isNew)
				AddActivity("User added the contact " + SdlCache.DisplayName(pContact), ActivityCategory.Contact, pContact.ContactID, pUserID);
			return true;
		}

		// The contact's special requirements changed: the reservations still to come that held the old ones get the new.
		public bool UpdateContactRemarks(SdlContact pContact, string pOldRemarks)
		{
			SetDataSet2("UPDATE SdReservations SET Remarks = @Remarks WHERE ContactID = " + pContact.ContactID + " AND IsActive = 1 AND DateDepart >= @Today AND IFNULL(Remarks, '') = @OldRemarks",
				new List<DBParam> { param("@Remarks", pContact.Comment), param("@Today", DateTime.Today), param("@OldRemarks", pOldRemarks ?? "") });
			return true;
		}

		public string GetContactNameSurname(int pContactID)
		{
			DataTable table = GetDataSet1("SELECT Firstname, Lastname FROM " + shared("SdContacts") + " WHERE ContactID = " + pContactID).Tables[0];
			return table.Rows.Count == 0 ? "" : (SdlDB.SQLGetString(table.Rows[0][0]) + " " + SdlDB.SQLGetString(table.Rows[0][1])).Trim();
		}

		// The active contacts of the account.
		public List<SdlContact> GetAccountContacts(int pAccountID)
		{
			return select<SdlContact>(shared("SdContacts"), "WHERE AccountID = " + pAccountID + " AND IsActive = 1 ORDER BY Lastname, Firstname");
		}

		#endregion

		#region Accounts

		// The account of that number, or a new one of the active venue, in the venue's country, where there is none.
		public SdlAccount LoadAccount(int pAccountID)
		{
			int countryID = GetActiveVenue().AddressPostalCntryID;
			return select<SdlAccount>(shared("SdAccounts"), "WHERE AccountID = " + pAccountID).FirstOrDefault()
				?? new SdlAccount { VenueID = SdlCache.ActiveVenueID, countryID = countryID, AddressPostalCntryID = countryID, AddressWorkCntryID = countryID };
		}

		public bool LoadAccount2(ref SdlAccount pAccount, int pAccountID, bool pWithRates)
		{
			pAccount = LoadAccount(pAccountID);
			return pAccount.accountID > 0;
		}

		public bool SaveAccount(ref SdlAccount pAccount, int pUserID)
		{
			store(shared("SdAccounts"), "AccountID", ref pAccount);
			nullUnsetIDs(shared("SdAccounts"), "AccountID", pAccount.accountID, "ContactID");
			return true;
		}

		public List<AccountsStruct> LoadAllAccounts()
		{
			return select<AccountsStruct>(shared("SdAccounts"), "ORDER BY Name");
		}

		// The accounts changed on the server: the signed-in user's list of them is loaded afresh.
		public void ReloadAccount()
		{
			SdlCache.Accounts = LoadAllAccounts();
		}

		public string GetAccountName(int pAccountID)
		{
			DataTable table = GetDataSet1("SELECT Name FROM " + shared("SdAccounts") + " WHERE AccountID = " + pAccountID).Tables[0];
			return table.Rows.Count == 0 ? "" : SdlDB.SQLGetString(table.Rows[0][0]);
		}

		// Whether the account is black-listed.
		public bool IsRedFlagAccount(int pAccountID)
		{
			return CountRows(shared("SdAccounts"), "WHERE AccountID = " + pAccountID + " AND RedFlag = 1") > 0;
		}

		public SdhAccountRates LoadAllAccountRates(int pAccountID)
		{
			return new SdhAccountRates { AccountID = pAccountID, AgentRates = select<AccountRatesInfo>("SxAccountRates", "WHERE AccountID = " + pAccountID + " ORDER BY AgentRateID") };
		}

		// Adds the rate to the account's list (saved by SaveAccountRates).
		public bool InsertAccountRates(ref SdhAccountRates pRates, AccountRatesInfo pRate)
		{
			pRates.AgentRates.Add(pRate);
			return true;
		}

		// The account's rates: the list replaces those it had.
		public bool SaveAccountRates(ref SdhAccountRates pRates)
		{
			DeleteAllRatesFromAccount(pRates.AccountID);
			foreach (AccountRatesInfo rate in pRates.AgentRates)
			{
				AccountRatesInfo item = rate;
				item.mAccountID = pRates.AccountID;
				item.mAgentRateID = -1;
				store("SxAccountRates", "AgentRateID", ref item);
			}
			pRates = LoadAllAccountRates(pRates.AccountID);
			return true;
		}

		public bool RemoveAccountRate(ref SdhAccountRates pRates, int pRateNameID)
		{
			pRates.AgentRates.RemoveAll(r => r.mRateNameID == pRateNameID);
			return SaveAccountRates(ref pRates);
		}

		public bool DeleteAllRatesFromAccount(int pAccountID)
		{
			SetDataSet1("DELETE FROM SxAccountRates WHERE AccountID = " + pAccountID);
			return true;
		}

		public bool RateOnAccount(SdhAccountRates pRates, int pRateNameID)
		{
			return pRates.AgentRates.Any(r => r.mRateNameID == pRateNameID);
		}

		// The POS account of an employee's account; a new (inactive) one where it has none.
		public SdlAccount.sPosAccount LoadPosAccount(int pAccountID)
		{
			return select<SdlAccount.sPosAccount>("SdlPosAccounts", "WHERE AccountID = " + pAccountID).FirstOrDefault();
		}

		public bool SavePosAccount(int pAccountID, SdlAccount.sPosAccount pPosAccount)
		{
			SetDataSet1("DELETE FROM SdlPosAccounts WHERE AccountID = " + pAccountID);
			SetDataSet2("INSERT INTO SdlPosAccounts (AccountID, IsActive, RateNameID, UseCostPrice, Percentage, RoundOption) VALUES (" + pAccountID + ", @IsActive, @RateNameID, @UseCostPrice, @Percentage, @RoundOption)",
				new List<DBParam> { param("@IsActive", pPosAccount.IsActive), param("@RateNameID", pPosAccount.RateNameID), param("@UseCostPrice", pPosAccount.UseCostPrice),
					param("@Percentage", pPosAccount.Percentage), param("@RoundOption", pPosAccount.RoundOption) });
			return true;
		}

		#endregion

		#region Rate names




		#endregion

		#region Reservations, as notes name them

		public int GetReservationProductID(int pReservationID)
		{
			DataTable table = GetDataSet1("SELECT ProductID FROM SdReservations WHERE ReservationID = " + pReservationID).Tables[0];
			return table.Rows.Count == 0 ? -1 : SdlDB.SQLGetId(table.Rows[0][0]);
		}

		// The name of the reservation's guest; with the title, its display name.
		public string GetGuestName(int pReservationID)
		{
			DataTable table = GetDataSet1("SELECT C.Firstname, C.Lastname FROM SdReservations R INNER JOIN " + shared("SdContacts") + " C ON C.ContactID = R.ContactID WHERE R.ReservationID = " + pReservationID).Tables[0];
			return table.Rows.Count == 0 ? "" : (SdlDB.SQLGetString(table.Rows[0][0]) + " " + SdlDB.SQLGetString(table.Rows[0][1])).Trim();
		}

		public string GetGuestDisplayName(int pReservationID)
		{
			DataTable table = GetDataSet1("SELECT T.Name FROM SdReservations R INNER JOIN " + shared("SdContacts") + " C ON C.ContactID = R.ContactID INNER JOIN " + shared("SdlTitles") + " T ON T.TitleID = C.TitleID WHERE R.ReservationID = " + pReservationID).Tables[0];
			string name = GetGuestName(pReservationID);
			return table.Rows.Count == 0 || name == "" ? name : SdlDB.SQLGetString(table.Rows[0][0]) + " " + name;
		}

		#endregion

		#region Notes

		// The notes with the names of their group and user and of what they are on.
		private static string notes()
		{
			return "(SELECT N.*, IFNULL(G.GroupName, '') AS EmployeeGroupName, IFNULL(U.Firstname, '') AS FirstName, IFNULL(U.Lastname, '') AS Lastname, " +
				"CASE WHEN N.ReservationID > 0 THEN CAST(N.ReservationID AS TEXT) " +
				"WHEN N.ContactID > 0 THEN (SELECT TRIM(IFNULL(C.Firstname, '') || ' ' || C.Lastname) FROM " + shared("SdContacts") + " C WHERE C.ContactID = N.ContactID) " +
				"WHEN N.AccountID > 0 THEN (SELECT A.Name FROM " + shared("SdAccounts") + " A WHERE A.AccountID = N.AccountID) " +
				"WHEN N.QuoteID > 0 THEN CAST(N.QuoteID AS TEXT) ELSE '' END AS EntityText " +
				"FROM SdNotes N LEFT JOIN SdlEmployeeGroups G ON G.EmployeeGroupID = N.EmployeeGroupID LEFT JOIN SdUsers U ON U.UserID = N.UserID)";
		}

		private static string entityColumn(NoteEntity pEntity)
		{
			switch (pEntity)
			{
				case NoteEntity.Reservation: return "ReservationID";
				case NoteEntity.Contact: return "ContactID";
				case NoteEntity.Company: return "AccountID";
				case NoteEntity.Quote: return "QuoteID";
				case NoteEntity.Group: return "EmployeeGroupID";
				case NoteEntity.User: return "UserID";
				default: return null;
			}
		}

		// The note of that number, or a new one where there is none.
		public SdlNote LoadNote(int pNoteID)
		{
			return select<SdlNote>(notes(), "WHERE NoteID = " + pNoteID).FirstOrDefault() ?? new SdlNote();
		}

		// The completed notes or those still open, of the user (all users: -1) and of the entity where one
		// is given; as daily reminders, only those due by today.
		public List<SdlNote> LoadAllNotes(int pUserID, bool pCompleted, bool pDailyReminder, NoteEntity pEntity, int pEntityID)
		{
			string where = "WHERE Reminded = " + SdlDB.SQLBoolean(pCompleted);
			if (pUserID > 0)
				where += " AND UserID = " + pUserID;
			if (pEntityID > 0 && entityColumn(pEntity) != null)
				where += " AND " + entityColumn(pEntity) + " = " + pEntityID;
			if (pDailyReminder)
				where += " AND DueDate < '" + DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") + "'";
			return select<SdlNote>(notes(), where + " ORDER BY DueDate, NoteID");
		}

		public bool SaveNote(ref SdlNote pNote, int pUserID)
		{
			if (pNote.NoteID <= 0)
			{
				pNote.UserCreatedID = pUserID;
				pNote.DateCreated = DateTime.Now;
			}
			return store("SdNotes", "NoteID", ref pNote);
		}

		// Whether the entity has notes still open.
		public bool NoteExist(int pEntityID, NoteEntity pEntity)
		{
			return CountRows("SdNotes", "WHERE Reminded = 0 AND " + entityColumn(pEntity) + " = " + pEntityID) > 0;
		}

		#endregion

		#region Attachments and pictures

		public SdlAttachment LoadAttachment(int pAttachmentID)
		{
			return select<SdlAttachment>("SdFileAttachments", "WHERE AttachmentID = " + pAttachmentID).FirstOrDefault() ?? new SdlAttachment();
		}

		private static string attachmentsOf(int pReservationID, int pAccountID, int pContactID)
		{
			return "WHERE (ReservationID > 0 AND ReservationID = " + pReservationID + ") OR (AccountID > 0 AND AccountID = " + pAccountID + ") OR (ContactID > 0 AND ContactID = " + pContactID + ")";
		}

		// The files attached to the reservation, the account or the contact.
		public List<SdlAttachment> LoadAttachments(int pReservationID, int pAccountID, int pContactID)
		{
			return select<SdlAttachment>("SdFileAttachments", attachmentsOf(pReservationID, pAccountID, pContactID) + " ORDER BY DateCreated");
		}

		public bool AttachmentExist(int pReservationID, int pAccountID, int pContactID)
		{
			return CountRows("SdFileAttachments", attachmentsOf(pReservationID, pAccountID, pContactID)) > 0;
		}

		public bool SaveAttachment(ref SdlAttachment pAttachment)
		{
			return store("SdFileAttachments", "AttachmentID", ref pAttachment);
		}

		public bool DeleteAttachment(int pAttachmentID, int pReservationID, string pFileName, int pUserID)
		{
			return 1 == SetDataSet2("DELETE FROM SdFileAttachments WHERE AttachmentID = " + pAttachmentID + " AND FileName = @FileName", new List<DBParam> { param("@FileName", pFileName) });
		}

		public bool LoadPosTab1(ref SdhPosTab pTab, int pPosTabID)
		{
			pTab = select<SdhPosTab>("SdPosTabs", "WHERE PosTabID = " + pPosTabID).FirstOrDefault() ?? new SdhPosTab();
			return pTab.PosTabID > 0;
		}




		#endregion

		#region Profiles

		public bool LoadProfileClasses(ref List<SdlProfiles.profileClass> pClasses)
		{
			pClasses = select<SdlProfiles.profileClass>("SdlProfileClasses", "ORDER BY ProfileClassID");
			return true;
		}

		public bool LoadInstances(int pClassID, ref List<SdlProfiles.profileInstance> pInstances)
		{
			pInstances = select<SdlProfiles.profileInstance>("SdlProfileInstances", "WHERE ProfileClassID = " + pClassID + " ORDER BY ProfileInstanceID");
			return true;
		}

		public bool InsertClass(string pName)
		{
			SdlProfiles.profileClass profileClass = new SdlProfiles.profileClass { mName = pName };
			return store("SdlProfileClasses", "ProfileClassID", ref profileClass);
		}

		public bool InsertInstance(string pName, int pClassID)
		{
			SdlProfiles.profileInstance instance = new SdlProfiles.profileInstance { mName = pName, mClassID = pClassID };
			return store("SdlProfileInstances", "ProfileInstanceID", ref instance);
		}

		public bool Class_Rename(int pClassID, string pName)
		{
			return 1 == SetDataSet2("UPDATE SdlProfileClasses SET Name = @Name WHERE ProfileClassID = " + pClassID, new List<DBParam> { param("@Name", pName) });
		}

		public bool Class_ChangeMulti(int pClassID, bool pEnableMulti)
		{
			return 1 == SetDataSet1("UPDATE SdlProfileClasses SET EnableMulti = " + SdlDB.SQLBoolean(pEnableMulti) + " WHERE ProfileClassID = " + pClassID);
		}

		public bool Class_Delete(int pClassID)
		{
			return 1 == SetDataSet1("DELETE FROM SdlProfileClasses WHERE ProfileClassID = " + pClassID);
		}

		public bool Instance_Rename(int pInstanceID, string pName)
		{
			return 1 == SetDataSet2("UPDATE SdlProfileInstances SET Name = @Name WHERE ProfileInstanceID = " + pInstanceID, new List<DBParam> { param("@Name", pName) });
		}

		// Removes the value, and with it the contacts' references to it.
		public bool Instance_Delete(int pInstanceID)
		{
			SetDataSet1("DELETE FROM " + shared("SxContactProfileInstance") + " WHERE ProfileInstanceID = " + pInstanceID);
			return 1 == SetDataSet1("DELETE FROM SdlProfileInstances WHERE ProfileInstanceID = " + pInstanceID);
		}

		// The profile values the contact has.
		public bool LoadInstanceValues(int pContactID, ref List<int> pInstanceIDs)
		{
			pInstanceIDs = GetDataSet1("SELECT ProfileInstanceID FROM " + shared("SxContactProfileInstance") + " WHERE ContactID = " + pContactID).Tables[0].Rows.Cast<DataRow>().Select(r => SdlDB.SQLGetId(r[0])).ToList();
			return true;
		}

		// The contact had the values pOldInstanceIDs and now has pNewInstanceIDs.
		public bool SaveInstanceValues(int pContactID, List<int> pOldInstanceIDs, List<int> pNewInstanceIDs)
		{
			foreach (int id in pOldInstanceIDs.Except(pNewInstanceIDs))
				SetDataSet1("DELETE FROM " + shared("SxContactProfileInstance") + " WHERE ContactID = " + pContactID + " AND ProfileInstanceID = " + id);
			foreach (int id in pNewInstanceIDs.Except(pOldInstanceIDs))
				SetDataSet1("INSERT INTO " + shared("SxContactProfileInstance") + " (ContactID, ProfileInstanceID) VALUES (" + pContactID + ", " + id + ")");
			return true;
		}

		public SdlDisplayValue LoadDisplayValues(int pValue, string pDisplay)
		{
			return new SdlDisplayValue { Value = pValue, Display = pDisplay };
		}

		#endregion

		#region SMS

		// Sends the SMS: the SMS gateway the server sends through is not here, so what would be sent is kept
		// in the table SdSMSSent (the outbox a gateway would deliver from).
		public bool SendSMS(int pContactID, string pCellNumber, string pMessage, int pUserID)
		{
			return 1 == SetDataSet2("INSERT INTO SdSMSSent (ContactID, CellNumber, Message, UserID, DateSent) VALUES (" + pContactID + ", @CellNumber, @Message, " + pUserID + ", @Now)",
				new List<DBParam> { param("@CellNumber", pCellNumber), param("@Message", pMessage), param("@Now", DateTime.Now) });
		}

		#endregion

		#region Surveys and reviews

		// The review of that Booking.com number; an empty one where there is none.
		public Survey GetSurvey(string pBDCReviewID)
		{
			return select<Survey>("SdSurveys", "WHERE BDCReviewID = " + SdlDB.SQLString(pBDCReviewID)).FirstOrDefault();
		}

		public Survey GetSurvey1(int pSurveyID)
		{
			return select<Survey>("SdSurveys", "WHERE SurveyID = " + pSurveyID).FirstOrDefault();
		}

		// Sends the reply to the review to Booking.com; where it takes it, the survey keeps the reply.
		public bool ReplyToBDCReview(out string pError, Survey pSurvey, int pUserID)
		{
			if (!BookingCom.BookingComReviews.Reply(this, pSurvey.BDCReviewID, pSurvey.Reply, out pError))
				return false;
			SetDataSet2("UPDATE SdSurveys SET Reply = @Reply, DateReplied = @Now, RepliedUserID = " + pUserID + " WHERE SurveyID = " + pSurvey.SurveyID,
				new List<DBParam> { param("@Reply", pSurvey.Reply), param("@Now", DateTime.Now) });
			return AddActivity("User replied to the Booking.com review " + pSurvey.BDCReviewID, ActivityCategory.Reviews, pSurvey.SurveyID, pUserID);
		}

		// Fetches the venue's new reviews from Booking.com into the surveys.
		public bool RetrieveBDCGuestReviews(ref string pMessage)
		{
			int count = BookingCom.BookingComReviews.Retrieve(this);
			pMessage = count == 0 ? "There are no new reviews." : count + " new review(s) retrieved.";
			return true;
		}

		#endregion
	}
}
