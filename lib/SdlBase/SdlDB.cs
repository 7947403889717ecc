// The maker's base library SdlBase: the connection to the Semper server (DBServer) and its helpers.
using System;
using System.Data;
using System.IO;
using SdlBase.SemperWCF;

namespace SdlBase
{
	public static class SdlDB
	{
		public enum LogType
		{
			Error,
		}

		public static bool Active;
		public static SemperServer DBServer;

		// Connects to the server over the database of that file, made when it is missing.
		public static void initialise(string pDatabase)
		{
			DBServer = new SemperServer(pDatabase);
			Active = true;
		}

		public static DataTable GetDataSetTable(DataSet pDataSet)
		{
			return pDataSet.Tables[0];
		}

		// Adds the error to WelroVex.log beside the exe.
		public static void WriteLog(Exception pException, LogType pLogType)
		{
			File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WelroVex.log"),
				DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + pLogType + ": " + pException + Environment.NewLine);
		}
	}
}
