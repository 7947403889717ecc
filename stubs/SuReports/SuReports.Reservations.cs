// Stand-in for the maker's report renderer SuReports: the reports of the reservation forms (the house
// list of arrivals and departures, the birthdays and anniversaries of a period) are written as plain
// files of their rows in the venue's reports folder; the window shows the file's path.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF.Structs;

namespace SuReports
{
	// The window of a report: its rows written to a file when it is made, the path shown.
	public class SulReportWindow : Form
	{
		protected readonly Label PathLabel = new Label { Name = "PathLabel", Location = new Point(10, 40), Size = new Size(460, 40) };
		protected readonly Button MakeButton = new Button { Name = "MakeButton", Text = "Make Report", Location = new Point(290, 90), Size = new Size(90, 25) };
		protected readonly Button CloseButton = new Button { Name = "CloseButton", Text = "Close", Location = new Point(385, 90), Size = new Size(85, 25) };

		public string ReportPath { get; private set; }

		public SulReportWindow(string pTitle)
		{
			Text = pTitle;
			ClientSize = new Size(480, 125);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Controls.AddRange(new Control[] { PathLabel, MakeButton, CloseButton });
			CloseButton.Click += (s, e) => Close();
		}

		// Writes the rows (tab-separated) under their headings and shows where.
		protected void write(string pName, string[] pHeadings, IEnumerable<string[]> pRows)
		{
			Directory.CreateDirectory(SdlCache.GetReportPath());
			ReportPath = Path.Combine(SdlCache.GetReportPath(), pName + " " + DateTime.Now.ToString("yyyyMMdd HHmmss fff") + ".txt");
			File.WriteAllLines(ReportPath, new[] { Text, string.Join("\t", pHeadings) }.Concat(pRows.Select(r => string.Join("\t", r))));
			PathLabel.Text = "The report was saved as " + ReportPath;
		}

		protected static DataTable table(string pSQL, DateTime pStart, DateTime pEnd)
		{
			return SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(pSQL, new List<DBParam>
			{
				new DBParam { Name = "@Start", DBType = DbType.DateTime, Value = pStart.Date },
				new DBParam { Name = "@End", DBType = DbType.DateTime, Value = pEnd.Date },
			}));
		}
	}

	// The house list: the guests arriving and departing on a day.
	public class SolberexHouseList : SulReportWindow
	{
		public enum ReportName
		{
			ARRIVEDEPART = 0,
		}

		private readonly DateTimePicker DatePicker = new DateTimePicker { Name = "DatePicker", Location = new Point(10, 10), Size = new Size(200, 20), Format = DateTimePickerFormat.Long };

		public SolberexHouseList(ReportName pReport) : base("Arrivals and Departures")
		{
			DatePicker.Value = DateTime.Today;
			Controls.Add(DatePicker);
			MakeButton.Click += (s, e) => make();
		}

		private void make()
		{
			DataTable rows = table("SELECT CASE WHEN date(R.DateArrival) = date(@Start) THEN 'Arriving' ELSE 'Departing' END, R.ReservationID, P.Name, C.Firstname, C.Lastname, R.Adults, R.DateArrival, R.DateDepart "
				+ "FROM SdReservations R LEFT JOIN SdlProducts P ON P.ProductID = R.ProductID LEFT JOIN " + SdlCache.GetSharedTableName("SdContacts") + " C ON C.ContactID = R.ContactID "
				+ "WHERE R.IsActive = 1 AND R.NoShow = 0 AND (date(R.DateArrival) = date(@Start) OR date(R.DateDepart) = date(@Start)) ORDER BY 1, P.Name", DatePicker.Value, DatePicker.Value);
			write("Arrivals and Departures " + DatePicker.Value.ToString("yyyy-MM-dd"), new[] { "", "Folio", "Room", "Firstname", "Lastname", "Adults", "Arrival", "Departure" },
				rows.Rows.Cast<DataRow>().Select(r => new[] { SdlDB.SQLGetString(r[0]), SdlDB.SQLGetString(r[1]), SdlDB.SQLGetString(r[2]), SdlDB.SQLGetString(r[3]), SdlDB.SQLGetString(r[4]),
					SdlDB.SQLGetString(r[5]), SdlDB.SQLGetDateTime(r[6]).ToShortDateString(), SdlDB.SQLGetDateTime(r[7]).ToShortDateString() }));
		}
	}

	// The contacts' birthdays and anniversaries of a period (their month and day, of any year).
	public class SulRemindersForm : SulReportWindow
	{
		private readonly DateTime mStart;
		private readonly DateTime mEnd;

		public SulRemindersForm(DateTime pStart, DateTime pEnd) : base("Birthdays and Anniversaries " + pStart.ToShortDateString() + " - " + pEnd.ToShortDateString())
		{
			mStart = pStart;
			mEnd = pEnd;
			MakeButton.Click += (s, e) => make();
		}

		private void make()
		{
			List<string[]> rows = new List<string[]>();
			foreach (string column in new[] { "Birthdate", "AnniversaryDate" })
				foreach (DataRow row in table("SELECT Firstname, Lastname, " + column + ", EmailAddress, TelNumberCell FROM " + SdlCache.GetSharedTableName("SdContacts") + " WHERE " + column + " IS NOT NULL", mStart, mEnd).Rows)
				{
					DateTime date = SdlDB.SQLGetDateTime(row[2]);
					if (!inPeriod(date))
						continue;
					rows.Add(new[] { column == "Birthdate" ? "Birthday" : "Anniversary", date.ToString("dd MMMM"), SdlDB.SQLGetString(row[0]), SdlDB.SQLGetString(row[1]), SdlDB.SQLGetString(row[3]), SdlDB.SQLGetString(row[4]) });
				}
			write("Birthdays and Anniversaries", new[] { "", "Date", "Firstname", "Lastname", "E-mail", "Cell" }, rows);
		}

		// Whether the day of the year falls in the period.
		private bool inPeriod(DateTime pDate)
		{
			for (DateTime day = mStart.Date; day <= mEnd.Date; day = day.AddDays(1))
				if (day.Month == pDate.Month && day.Day == pDate.Day)
					return true;
			return false;
		}
	}
}
