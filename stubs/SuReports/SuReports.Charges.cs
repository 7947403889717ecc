// Stand-in for the maker's report renderer SuReports: the report form of the deposits tracked (the
// reservations still to arrive with the deposit asked, received and outstanding) is written as a plain
// file of its rows in the venue's reports folder; the window shows the file's path.
using System;
using System.Data;
using System.Linq;
using SdlBase;
using SdlBase.SemperWCF.Enums;

namespace SuReports
{
	public class SolberexReportForm : SulReportWindow
	{
		private readonly ReportFilter mFilter;

		public SolberexReportForm(ReportFilter pFilter) : base("Outstanding Deposits")
		{
			mFilter = pFilter;
			MakeButton.Click += (s, e) => make();
		}

		private void make()
		{
			DataTable rows = table("SELECT R.ReservationID, C.Firstname, C.Lastname, R.DateArrival, R.DepositDate, R.DepositAmount, (SELECT SUM(T.Amount) FROM SdTransactions T WHERE "
				+ SdlCache.GetIsDepositString("T") + " AND T.PaymentTypeID IS NOT NULL AND T.Cancel_TransactionID IS NULL AND T.ReservationID = R.ReservationID) "
				+ "FROM SdReservations R LEFT JOIN " + SdlCache.GetSharedTableName("SdContacts") + " C ON C.ContactID = R.ContactID "
				+ "WHERE R.IsActive = 1 AND date(R.DateArrival) >= date(@Start) AND R.ReservationStatusID = " + (int)ReservationStatuses.Reservation + " AND R.DepositAmount > 0 ORDER BY R.DateArrival", DateTime.Today, DateTime.Today);
			write(Text, new[] { "Folio", "Firstname", "Lastname", "Arrival", "Due Date", "Deposit Due", "Received", "Outstanding" },
				rows.Rows.Cast<DataRow>().Select(r => new[] { SdlDB.SQLGetString(r[0]), SdlDB.SQLGetString(r[1]), SdlDB.SQLGetString(r[2]), SdlDB.SQLGetDateTime(r[3]).ToShortDateString(),
					SdlDB.SQLGetDateTime(r[4]).ToShortDateString(), SdlDB.SQLGetDecimal(r[5]).ToString("0.00"), (-SdlDB.SQLGetDecimal(r[6])).ToString("0.00"), (SdlDB.SQLGetDecimal(r[5]) + SdlDB.SQLGetDecimal(r[6])).ToString("0.00") }));
		}
	}
}
