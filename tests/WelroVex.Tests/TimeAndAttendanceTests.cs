/*
 * Drives the time and attendance list through its grid. Users are created with an hourly rate, and
 * their clock-ins are written straight to the server. Clock times are then edited through the
 * grid's date pickers and saved with the clock-out button. The saved rows are read back from the
 * server, and the report sheet is parsed as lines of comma-separated cells.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using Xunit;

namespace WelroVex.Tests
{
	// Time and attendance: users clocked out, and the hours they worked exported with their wages.
	public class TimeAndAttendanceTests : SemperTest
	{
		// Clicks the middle of the grid's cell, as Mono delivers a click.
		private static void click(DataGridView pGrid, int pColumn, int pRow)
		{
			// Uses the cell's displayed rectangle rather than its index, so the click passes
			// through the grid's own hit testing. Column 2 selects a row, and columns 4 and 5 open
			// the clock-in and clock-out pickers.
			System.Drawing.Rectangle cell = pGrid.GetCellDisplayRectangle(pColumn, pRow, false);
			Semper.ClickAt(pGrid, cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
		}

		[Fact]
		public void UserIsClockedOutAndTheHoursExported()
		{
			Form form = UserTests.newUser("Smith", "anna", "1234");
			Semper.Edit<CheckBox>(form, "TimeAndAttendanceCheckbox", c => c.Checked = true);
			Semper.Type(form, "HourRateTextBox", "40.00");
			Semper.Click(Semper.Find<Button>(form, "buttonSaveClose"));
			DateTime today = DateTime.Today;
			// User 1000 is the one just saved. With no clock-out, the row's column 5 shows empty.
			SdlDB.DBServer.SaveUserTimeAndAttendance(new TimeAndAttendance { UserID = 1000, DateTimeClockin = today.AddHours(8) }, false);

			form = Semper.Open("SulTimeAndAttendance");
			DataGridView grid = Semper.Find<DataGridView>(form, "dataGridView");
			Assert.Equal("Anna Smith", grid.Rows[0].Cells[3].Value);
			Assert.Equal("", grid.Rows[0].Cells[5].Value);
			click(grid, 2, 0);
			Assert.True(Semper.Find<Button>(form, "ClockOutButton").Enabled);
			click(grid, 5, 0);
			// The picker is the only editing control the grid shows, and Single fails if none or
			// more than one is visible.
			DateTimePicker clockOut = grid.Controls.OfType<DateTimePicker>().Single(p => p.Visible);
			Assert.True(clockOut.Enabled);
			clockOut.Value = today.AddHours(17.5);
			Semper.Answer(Semper.Find<Button>(form, "ClockOutButton"), "Yes");

			TimeAndAttendance clocked = SdlDB.DBServer.LoadAllClockedInUsers(today, today).Single();
			Assert.Equal(today.AddHours(17.5), clocked.DateTimeClockout);
			// The clock-out is recorded against user 1, who did it, not against the clocked-out
			// user 1000.
			Assert.Equal(1, clocked.ClockOutUserID);

			form = Semper.Open("SulTimeAndAttendance");
			// 08:00 to 17:30 is 9.5 hours, shown as 9 H, 30 M. At R40.00 an hour the wage is 9.5 ×
			// 40 = R380.00, which is also the report's total.
			Assert.Equal("9 H, 30 M", Semper.Find<DataGridView>(form, "dataGridView").Rows[0].Cells[6].Value);
			Semper.Click(Semper.Find<Button>(form, "GenerateReportButton"));
			string[] lines = Semper.Lines(Semper.Sheet("Time & Attendance"));
			Assert.Contains(lines, l => l.StartsWith("Anna Smith,") && l.Contains("9 hours, 30 minutes") && l.EndsWith(",R40.00,R380.00"));
			Assert.Contains(lines, l => l.Contains("Total Wage,R380.00"));
		}

		[Fact]
		public void AClockInAndASavedClockOutAreChanged()
		{
			Form form = UserTests.newUser("Smith", "anna", "1234");
			Semper.Edit<CheckBox>(form, "TimeAndAttendanceCheckbox", c => c.Checked = true);
			Semper.Click(Semper.Find<Button>(form, "buttonSaveClose"));
			DateTime today = DateTime.Today;
			SdlDB.DBServer.SaveUserTimeAndAttendance(new TimeAndAttendance { UserID = 1000, DateTimeClockin = today.AddHours(8), DateTimeClockout = today.AddHours(17) }, false);
			SdlDB.DBServer.SaveUserTimeAndAttendance(new TimeAndAttendance { UserID = 1, DateTimeClockin = today.AddHours(-2) }, false);

			form = Semper.Open("SulTimeAndAttendance");
			DataGridView grid = Semper.Find<DataGridView>(form, "dataGridView");
			Func<DateTimePicker> picker = () => grid.Controls.OfType<DateTimePicker>().Single(p => p.Visible);
			// Yesterday's clock-in, an hour earlier: the picker holds its day.
			click(grid, 2, 1);
			click(grid, 4, 1);
			Assert.Equal(today.AddHours(-2), picker().Value);
			picker().Value = picker().Value.AddHours(-1);
			// Anna's saved clock-out corrected, after another cell was clicked.
			click(grid, 2, 0);
			click(grid, 5, 0);
			// Clicking column 3 and then column 5 again reopens the clock-out picker, so the value
			// set next goes to Anna's row.
			click(grid, 3, 0);
			click(grid, 5, 0);
			picker().Value = today.AddHours(17.5);
			Semper.Answer(Semper.Find<Button>(form, "ClockOutButton"), "Yes");

			var saved = SdlDB.DBServer.LoadAllClockedInUsers(today.AddDays(-1), today);
			Assert.Equal(today.AddHours(17.5), saved[0].DateTimeClockout);
			// Rows come back in the grid's order: Anna's first, then user 1's, whose clock-in has
			// moved from -2 to -3 hours.
			Assert.Equal(today.AddHours(-3), saved[1].DateTimeClockin);
		}
	}
}
