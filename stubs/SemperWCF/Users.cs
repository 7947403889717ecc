// Part of the Semper server stand-in: users, their passwords (kept encrypted by the user name, as
// EncryptByPassPhrase does) and their rights.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		private const string UsersWithPasswords = "(SELECT *, CAST(DecryptByPassPhrase(Username, Password) AS nvarchar) AS LoginPassword FROM SdUsers)";

		public List<SdlUser> LoadAllUsers()
		{
			return select<SdlUser>(UsersWithPasswords, "");
		}

		// The user of that number, or a new one of the signed-in venue where there is none.
		public SdlUser LoadUser(int pUserID)
		{
			return select<SdlUser>(UsersWithPasswords, "WHERE UserID = " + pUserID).FirstOrDefault() ?? new SdlUser { VenueID = SdlCache.ActiveVenueID };
		}

		public bool SaveUser(ref SdlUser pUser)
		{
			store("SdUsers", "UserID", ref pUser);
			return 1 == SetDataSet2("UPDATE SdUsers SET Password = EncryptByPassPhrase(Username, @Password) WHERE UserID = " + pUser.UserID,
				new List<DBParam> { new DBParam { Name = "@Password", Value = pUser.LoginPassword } });
		}

		public List<AppSecurityInfo> LoadAppSecurities()
		{
			return select<AppSecurityInfo>("SdlAppSecurities", "ORDER BY AppSecurityID");
		}

		public List<int> GetUserRights(int pUserID)
		{
			return GetDataSet1("SELECT AppSecurityID FROM SxUserSecurity WHERE UserID = " + pUserID).Tables[0].Rows.Cast<DataRow>().Select(r => SdlDB.SQLGetId(r[0])).ToList();
		}

		// For each right of the catalog, in its order, whether the user has it.
		public List<bool> GetUserSecurityValues(int pUserID)
		{
			List<int> rights = GetUserRights(pUserID);
			return LoadAppSecurities().Select(s => rights.Contains(s.mAppSecuretyID)).ToList();
		}

		public bool PutUserSecurityValues(int pUserID, List<bool> pValues)
		{
			List<AppSecurityInfo> catalog = LoadAppSecurities();
			SetDataSet1("DELETE FROM SxUserSecurity WHERE UserID = " + pUserID);
			for (int i = 0; i < catalog.Count && i < pValues.Count; i++)
				if (pValues[i])
					SetDataSet1("INSERT INTO SxUserSecurity (UserID, AppSecurityID) VALUES (" + pUserID + ", " + catalog[i].mAppSecuretyID + ")");
			return true;
		}

		// The rights of one user given to another.
		public bool CopyUsers(int pFromUserID, int pToUserID)
		{
			return PutUserSecurityValues(pToUserID, GetUserSecurityValues(pFromUserID));
		}

		// Whether the signed-in user may run the application (a flag of ShAppTypes: one it is authorised
		// for) or has the right of that number; a super user may do all.
		public bool MayExecuteApp(int pAppOrRight)
		{
			SdlUser user = SdlCache.ActiveUser;
			if (user.IsSuperUser)
				return true;
			if (System.Enum.IsDefined(typeof(ShAppTypes), pAppOrRight))
				return (user.AuthApps & (ShAppTypes)pAppOrRight) != 0;
			return GetUserRights(user.UserID).Contains(pAppOrRight);
		}

		public List<SdlEmployeeGroup> LoadAllEmployeeGroups(bool pOnlyActive)
		{
			List<SdlEmployeeGroup> groups = select<SdlEmployeeGroup>("SdlEmployeeGroups", pOnlyActive ? "WHERE IsActive = 1" : "");
			foreach (SdlEmployeeGroup group in groups)
				group.EmployeeIDs = GetDataSet1("SELECT UserID FROM SxEmployeeGroupUsers WHERE EmployeeGroupID = " + group.EmployeeGroupID).Tables[0].Rows.Cast<DataRow>().Select(r => SdlDB.SQLGetId(r[0])).ToList();
			return groups;
		}

		// The group of that number, or a new one where there is none.
		public SdlEmployeeGroup LoadEmployeeGroup(int pGroupID)
		{
			return LoadAllEmployeeGroups(false).FirstOrDefault(g => g.EmployeeGroupID == pGroupID) ?? new SdlEmployeeGroup();
		}

		// Saves the group and its employees: the list replaces those it had.
		public bool SaveEmployeeGroup(ref SdlEmployeeGroup pGroup)
		{
			store("SdlEmployeeGroups", "EmployeeGroupID", ref pGroup);
			SetDataSet1("DELETE FROM SxEmployeeGroupUsers WHERE EmployeeGroupID = " + pGroup.EmployeeGroupID);
			foreach (int userID in pGroup.EmployeeIDs)
				SetDataSet1("INSERT INTO SxEmployeeGroupUsers (EmployeeGroupID, UserID) VALUES (" + pGroup.EmployeeGroupID + ", " + userID + ")");
			return true;
		}

		// The clockings of the days from the start to the end, and those still clocked in.
		public List<TimeAndAttendance> LoadAllClockedInUsers(DateTime pStart, DateTime pEnd)
		{
			return select<TimeAndAttendance>("SdTimeAndAttendance", "WHERE (DateTimeClockin >= '" + pStart.Date.ToString("yyyy-MM-dd") + "' AND DateTimeClockin < '" + pEnd.Date.AddDays(1).ToString("yyyy-MM-dd") + "')"
				+ " OR DateTimeClockout >= '9999-01-01' ORDER BY TimeAndAttendanceID");
		}

		public bool SaveUserTimeAndAttendance(TimeAndAttendance pTimeAndAttendance, bool pUpdate)
		{
			return store("SdTimeAndAttendance", "TimeAndAttendanceID", ref pTimeAndAttendance);
		}
	}
}
