/*
 * Checks two start-up paths. An entry saved through its own form is reopened from the main window
 * by entry name and number. A T-SQL query run through the database server returns the values that
 * the forms rely on.
 */
using System.Data;
using System.Windows.Forms;
using SdlBase;
using Xunit;

namespace WelroVex.Tests
{
	// The start and what every form rests on: the main window, and the server's T-SQL.
	public class StartTests : SemperTest
	{
		[Fact]
		public void MainWindowOpensTheEntryWithTheNumberTyped()
		{
			Form form = Semper.Open("SolberexReservationTypes");
			Semper.Type(form, "txtName", "Walk-In");
			Semper.Type(form, "txtDesc", "Guests without booking");
			Semper.Click(Semper.OK(form));

			Form main = new MainWindow();
			main.Show();
			Semper.Find<ListBox>(main, "EntriesListBox").SelectedItem = "SolberexReservationTypes";
			Semper.Type(main, "NumberTextBox", "1000");
			string name = null;
			// The callback runs while the opened form is still up, so the name is read before it
			// closes. 1000 is the number the first saved record gets in these tests.
			Semper.Click(Semper.Find<Button>(main, "OpenButton"), "SolberexReservationTypes", f => name = Semper.Find<TextBox>(f, "txtName").Text);
			Assert.Equal("Walk-In", name);
		}

		[Fact]
		public void TSqlRunsOnTheDatabase()
		{
			DataTable table = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(
				"SELECT TOP 1 ISNULL(NULL, 'a') + 'b' AS Joined, 'x + y' AS Literal, DATEADD(month, 1, '2026-01-31') AS NextMonth, " +
				"DATEDIFF(day, '2026-12-31 23:00', '2027-01-01 01:00') AS Days, CONVERT(varchar(10), '2026-12-10 08:30', 103) AS Styled, " +
				"CONVERT(int, '42') AS Number FROM (SELECT 1 AS X UNION SELECT 2) AS T WITH (NOLOCK) WHERE GETDATE() > '2000-01-01'"));
			Assert.Equal(1, table.Rows.Count);
			DataRow row = table.Rows[0];
			Assert.Equal("ab", row["Joined"]);
			Assert.Equal("x + y", row["Literal"]);
			// Adding a month to a January month-end is clamped to February's last day. The value
			// comes back as text, not as a DateTime.
			Assert.Equal("2026-02-28 00:00:00", row["NextMonth"]);
			// DATEDIFF counts the day boundaries crossed, so two hours that span midnight give 1.
			// The count comes back as a long.
			Assert.Equal(1L, row["Days"]);
			Assert.Equal("10/12/2026", row["Styled"]);
			Assert.Equal(42L, row["Number"]);
		}
	}
}
