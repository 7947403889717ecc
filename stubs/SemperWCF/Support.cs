// Part of the Semper server stand-in: the support commands of SulSemperSupport (the server's stored
// procedures, in SQLite, and its accounting closes).
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		// The stored procedures that the support form runs by name.
		private static readonly Dictionary<string, string> mStoredProcedures = new Dictionary<string, string>
		{
			// SQLite keeps no constraints to drop; the foreign keys stop being enforced.
			{ "MetaDropConstraints", "PRAGMA foreign_keys = OFF" },
			// The products that are not rooms and that no transaction names.
			{ "DeleteProducts", "DELETE FROM SdlProducts WHERE ProductTypeID IN (SELECT ProductTypeID FROM SdlProductTypes WHERE ProductTypeType <> 0)"
				+ " AND ProductID NOT IN (SELECT ProductID FROM SdTransactions WHERE ProductID IS NOT NULL)" },
			// The rates whose rate name or product type is no more.
			{ "FixRates", "DELETE FROM SdlRates WHERE RateNameID NOT IN (SELECT RateNameID FROM SdlRateNames)"
				+ " OR (ProductTypeID IS NOT NULL AND ProductTypeID NOT IN (SELECT ProductTypeID FROM SdlProductTypes))" },
		};

		public int SetDataSetStoredProcedure1(string pName)
		{
			return SetDataSet1(mStoredProcedures[pName]);
		}

		// The accounting system's data: its closes, the marks of what they exported, and its accounts.
		public bool ClearMBO()
		{
			SetDataSet1("DELETE FROM SdlAccountingExports; UPDATE SxInvoiceTransaction SET Pastel_ExportID = NULL; DELETE FROM SdlGLAccounts");
			return true;
		}

		// The last accounting close, and the marks of what it exported.
		public bool ClearLastAccountingExport()
		{
			object last = GetDataSet1("SELECT MAX(AccountingExportID) FROM SdlAccountingExports").Tables[0].Rows[0][0];
			if (last == System.DBNull.Value)
				return false;
			SetDataSet1("UPDATE SxInvoiceTransaction SET Pastel_ExportID = NULL WHERE Pastel_ExportID = " + last
				+ "; DELETE FROM SdlAccountingExports WHERE AccountingExportID = " + last);
			return true;
		}

		// Each month end's GL balances from the transactions it closed: it opens with the one before's close.
		public bool RecalcAccountingBalances()
		{
			decimal balance = 0;
			foreach (DataRow row in GetDataSet1("SELECT MonthEndID, (SELECT IFNULL(SUM(Amount), 0) FROM SdTransactions T WHERE T.MonthEndID = M.MonthEndID)"
				+ " FROM SdlMonthEnds M ORDER BY MonthEndID").Tables[0].Rows.Cast<DataRow>().ToList())
			{
				decimal close = balance + System.Convert.ToDecimal(row[1]);
				SetDataSet1("UPDATE SdlMonthEnds SET GLOpenBalance = " + balance.ToString(System.Globalization.CultureInfo.InvariantCulture)
					+ ", GLCloseBalance = " + close.ToString(System.Globalization.CultureInfo.InvariantCulture) + " WHERE MonthEndID = " + row[0]);
				balance = close;
			}
			return true;
		}

		// The activities of the log: of the dates (when pInclDates), of the record pRefID (when > 0), and
		// whose description names pTableName (when given); the newest first.
		public List<ActivityDetails> GetActivities(System.DateTime pStart, System.DateTime pEnd, int pRefID, string pTableName, bool pInclDates)
		{
			List<Structs.DBParam> param = new List<Structs.DBParam>
			{
				new Structs.DBParam { Name = "@Start", DBType = DbType.DateTime, Value = pStart.Date },
				new Structs.DBParam { Name = "@End", DBType = DbType.DateTime, Value = pEnd.Date.AddDays(1) },
				new Structs.DBParam { Name = "@Table", Value = "%" + pTableName + "%" },
			};
			string where = "WHERE 1 = 1" + (pInclDates ? " AND ActionDate >= @Start AND ActionDate < @End" : "")
				+ (pRefID > 0 ? " AND RefID = " + pRefID : "") + (string.IsNullOrEmpty(pTableName) ? "" : " AND Description LIKE @Table");
			return select<ActivityDetails>("(SELECT A.*, IFNULL(U.Firstname || ' ' || U.Lastname, '') AS UserName FROM SdActivities A LEFT JOIN SdUsers U ON U.UserID = A.UserID)",
				where + " ORDER BY ActionDate DESC, ActivityID DESC", param);
		}

		public bool IsConferenceReservation(int pReservationID)
		{
			return CountRows("SdReservations", "WHERE ReservationID = " + pReservationID + " AND IsConference = 1") > 0;
		}

		// The transactions of the reservations that departed before the date, not invoiced, are invoiced.
		public bool InvoiceAllHistoryTransactions(System.DateTime pDate, int pUserID)
		{
			return invoiceHistory("R.DateDepart < @Date", pDate, pUserID);
		}

		// The cancellation fees kept before the date, not invoiced, are invoiced.
		public bool InvoiceAllHistoryCancellationFees(System.DateTime pDate, int pUserID)
		{
			return invoiceHistory("T.ExpenseTypeID = " + (int)Enums.ExpenseTypes.CANCELLATION + " AND T.DateEffective < @Date", pDate, pUserID);
		}

		// The transactions of reservations (those the condition picks) not reversed nor invoiced: an invoice for
		// each reservation and payer (the account billed, or its guest).
		private bool invoiceHistory(string pWhere, System.DateTime pDate, int pUserID)
		{
			DataTable rows = GetDataSet2("SELECT T.TransactionID, T.ReservationID, IFNULL(T.AccountID, -1), R.ContactID FROM SdTransactions T INNER JOIN SdReservations R ON R.ReservationID = T.ReservationID"
				+ " WHERE " + pWhere + " AND T.Cancel_TransactionID IS NULL AND T.TransactionID NOT IN (SELECT TransactionID FROM SxInvoiceTransaction WHERE IsCancelled = 0)"
				+ " ORDER BY T.ReservationID, T.TransactionID", new List<Structs.DBParam> { new Structs.DBParam { Name = "@Date", DBType = DbType.DateTime, Value = pDate.Date } }).Tables[0];
			foreach (IGrouping<string, DataRow> bill in rows.Rows.Cast<DataRow>().GroupBy(r => r[1] + "/" + r[2]))
			{
				DataRow first = bill.First();
				SdhInvoice invoice = LoadInvoice();
				invoice.ReservationID = SdlDB.SQLGetId(first[1]);
				if (SdlDB.SQLGetId(first[2]) > 0)
					invoice.AccountID = SdlDB.SQLGetId(first[2]);
				else
					invoice.ContactID = SdlDB.SQLGetId(first[3]);
				AddInvoiceTransactions(ref invoice, bill.Select(r => SdlDB.SQLGetId(r[0])).ToList());
				string error = "";
				if (!SaveInvoice(ref invoice, ref error, pUserID))
					return false;
			}
			return true;
		}
	}
}
