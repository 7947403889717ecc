using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF.Enums;
using Xunit;

namespace WelroVex.Tests
{
	// Semper support: SQL commands and the rows of a select, behind the support password; the support
	// commands on the database; the activity log that records them.
	public class SupportTests : SemperTest
	{
		// Does what asks for the support password, and gives it; the message boxes that follow are closed, their texts returned.
		private static System.Collections.Generic.List<string> withPassword(Action pDo, string pPassword = "letmein")
		{
			System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();
			Semper.While("MessageBoxForm", f => messages.Add(string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))), () =>
				Semper.While("SulSuperPassword", f =>
				{
					Semper.Type(f, "InputTextBox", pPassword);
					Semper.Find<Button>(f, "OKButton").PerformClick();
				}, pDo));
			return messages;
		}

		private static string companyName()
		{
			return SdlDB.DBServer.GetActiveVenue().CompanyName;
		}

		[Fact]
		public void SqlRunsWithThePasswordAndOnlySelectsShowTheirRows()
		{
			Form form = Semper.Open("SulSemperSupport");
			Semper.Edit<RichTextBox>(form, "SQLRichTextBox", b => b.Text = "UPDATE SdVenues SET CompanyName = 'Support Hotel'");
			withPassword(Semper.Find<Button>(form, "SQLButton").PerformClick, "wrong");
			Assert.NotEqual("Support Hotel", companyName());
			withPassword(Semper.Find<Button>(form, "SQLButton").PerformClick);
			Assert.Equal("Support Hotel", companyName());

			Assert.Contains(withPassword(Semper.Find<Button>(form, "TableButton").PerformClick), m => m.Contains("Only Select Statements are Allowed"));

			Semper.Edit<RichTextBox>(form, "SQLRichTextBox", b => b.Text = "SELECT CompanyName FROM SdVenues");
			DataGridView rows = null;
			Semper.While("SolberexTableForm", f => rows = Semper.Find<DataGridView>(f, "dataGridViewTable"), () => withPassword(Semper.Find<Button>(form, "TableButton").PerformClick));
			Assert.Equal("Support Hotel", rows.Rows[0].Cells[0].Value);
		}

		[Fact]
		public void ActivityLogShowsTheActivitiesOfTheCategoryAndRecordChosenAndReportsThem()
		{
			Form form = Semper.Open("SulSemperSupport");
			Semper.Edit<RichTextBox>(form, "SQLRichTextBox", b => b.Text = "UPDATE SdVenues SET CompanyName = 'Support Hotel'");
			withPassword(Semper.Find<Button>(form, "SQLButton").PerformClick);
			SdlDB.DBServer.AddActivity("Reservation 1000 was checked in", ActivityCategory.Reservation, 1000, SdlCache.ActiveUserID);
			SdlDB.DBServer.AddActivity("Reservation 1001 was checked in", ActivityCategory.Reservation, 1001, SdlCache.ActiveUserID);

			form = Semper.Open("SulActivityLog");
			ListView list = Semper.Find<ListView>(form, "listViewActivities");
			Func<string[]> shown = () => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text).ToArray();
			Assert.Equal(3, shown().Length);
			Semper.Edit<ComboBox>(form, "comboBoxCategory", c => c.SelectedIndex = c.FindStringExact("System"));
			Assert.Equal(new[] { "SQL Command executed from Semper Support" }, shown());
			Semper.Edit<ComboBox>(form, "comboBoxCategory", c => c.SelectedIndex = c.FindStringExact("Reservation"));
			Semper.Type(form, "textBoxResID", "1001");
			Semper.Find<Button>(form, "buttonSearch").PerformClick();
			Assert.Equal(new[] { "Reservation 1001 was checked in" }, shown());

			Semper.Find<Button>(form, "buttonGenerateReport").PerformClick();
			string report = new DirectoryInfo(SdlCache.GetReportPath()).GetFiles("Activity Log*.txt").OrderBy(f => f.LastWriteTime).Last().FullName;
			Assert.Contains(File.ReadAllLines(report), l => l.EndsWith("\t1001\tRESERVATION\tReservation 1001 was checked in"));
		}
	}
}
