// The maker's base library SdlBase: the connection to the Semper server (DBServer) and its helpers.
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using SdlBase.SemperWCF;

namespace SdlBase
{
	public static partial class SdlDB
	{
		public enum LogType
		{
			Error, ERROR = Error, LOG_EXCEPTION = Error, Critical = Error,
			Warning, Security, Debug, Always, Causeless, DataLogic, ViewPanel, ACCOUNTING, LordaliaSulutionsLog,
		}

		// The application that is running: the utilities of the hotel (accommodation) system.
		public static ShAppTypes CurrentApp = ShAppTypes.Accommodation;

		public static class eApp
		{
			public const ShAppTypes Conference = ShAppTypes.Conference;
		}

		public static bool Active;
		// Whether the calendar of the main program is drawn again as a form closes (the forms turn it off while they close).
		public static bool RepaintCalendar = true;
		public static SemperServer DBServer;
		// The CRS web service (pms2web.asmx; its stand-in in stubs/PMS2WEB is in-process, so it is always reached).
		public static PMS2WebService PMS2WEB;
		// The guest API of the venue's online registration (eGuest; its stand-in is in stubs/GuestAPI).
		public static GuestAPIService GuestAPI;

		// The channels of the CRS that the forms know by name (their numbers at the CRS).
		public enum Channel
		{
			OwnWebsite = 1,
			AAA = 84,
		}

		public static class SourceOfBusiness
		{
			public const Channel AAA = Channel.AAA;
		}

		public static bool IsConnectedToInternet()
		{
			return PMS2WEB != null;
		}

		// Connects to the server over the database of that file, made when it is missing.
		public static void initialise(string pDatabase)
		{
			DBServer = new SemperServer(pDatabase);
			PMS2WEB = new PMS2WebService(DBServer);
			GuestAPI = new GuestAPIService(DBServer);
			Active = true;
		}

		// Brings the open form of that name to the front, where one is open.
		public static void BringFormToFront(string pFormName)
		{
			foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
				if (form.Name == pFormName)
					form.BringToFront();
		}

		// The first table of the data set; null where the statements returned none (an UPDATE, ...).
		public static DataTable GetDataSetTable(DataSet pDataSet)
		{
			return pDataSet.Tables.Count > 0 ? pDataSet.Tables[0] : null;
		}

		// Adds the error to WelroVex.log beside the exe.
		public static void WriteLog(Exception pException)
		{
			WriteLog(pException, LogType.Error);
		}

		public static void WriteLog(Exception pException, LogType pLogType)
		{
			WriteLog(pException.ToString(), pLogType);
		}

		public static void WriteLog(string pMessage, LogType pLogType)
		{
			File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WelroVex.log"),
				DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + pLogType + ": " + pMessage + Environment.NewLine);
		}

		// The support password of the setting "SemperPassword"; with none set there is none (null), which no input matches.
		public static string getSemperPassword()
		{
			string password = ConfigurationManager.AppSettings["SemperPassword"];
			return string.IsNullOrEmpty(password) ? null : password;
		}

		// The kinds of venue that the venue settings offer.
		public static string[] GetVenueTypes()
		{
			return new[] { "Hotel", "Guest House", "Lodge", "Bed & Breakfast", "Self Catering", "Backpacker", "Conference Centre", "Activities" };
		}

		#region SQL values

		public static string SQLBoolean(bool pValue)
		{
			return pValue ? "1" : "0";
		}

		// The text as a quoted SQL literal; NULL for an empty text when pNullIfEmpty.
		public static string SQLString(string pValue, bool pNullIfEmpty = false)
		{
			if (string.IsNullOrEmpty(pValue))
				return pNullIfEmpty ? "NULL" : "''";
			return "'" + pValue.Replace("'", "''") + "'";
		}

		// An ID as SQL: NULL where it is not set.
		public static string SQLSetIdStr(int pID)
		{
			return pID > 0 ? pID.ToString() : "NULL";
		}

		// An ID as a parameter value: DBNull where it is not set.
		public static object SQLSetIdParm(int pID)
		{
			return pID > 0 ? (object)pID : DBNull.Value;
		}

		public static int SQLGetId(object pValue)
		{
			return pValue == null || pValue == DBNull.Value ? -1 : Convert.ToInt32(pValue);
		}

		public static string SQLGetString(object pValue)
		{
			return pValue == null || pValue == DBNull.Value ? "" : Convert.ToString(pValue, CultureInfo.InvariantCulture);
		}

		public static bool SQLGetBoolean(object pValue)
		{
			return pValue != null && pValue != DBNull.Value && Convert.ToBoolean(pValue);
		}

		public static decimal SQLGetDecimal(object pValue)
		{
			return pValue == null || pValue == DBNull.Value ? 0 : Convert.ToDecimal(pValue, CultureInfo.InvariantCulture);
		}

		public static double SQLGetDouble(object pValue)
		{
			return pValue == null || pValue == DBNull.Value ? 0 : Convert.ToDouble(pValue, CultureInfo.InvariantCulture);
		}

		public static DateTime SQLGetDateTime(object pValue)
		{
			if (pValue == null || pValue == DBNull.Value)
				return DateTime.MinValue;
			return pValue is DateTime ? (DateTime)pValue : DateTime.Parse(Convert.ToString(pValue, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		}

		#endregion
	}
}
