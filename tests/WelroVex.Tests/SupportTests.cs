/*
 * Tests the support form (SQL run behind a password, select results, history invoicing) and the
 * activity log that records these actions. The support helper clicks a button on a form while
 * answering the password prompt and the Yes question, and collects the text of every other message
 * box. The SQL test changes the venue's company name and checks it through the database. The log
 * test counts on the SQL run recording one System activity, alongside the two reservation
 * activities it adds.
 */
using System;
using System.Collections.Generic;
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
		// Clicks the button of the support form, gives the support password where it is asked for and answers
		// its question Yes; the texts of the other message boxes are returned.
		private static List<string> support(Form pForm, string pButton, string pPassword = "letmein")
		{
			List<string> messages = new List<string>();
			// The button click is the innermost action, so both the message-box handler and the
			// password handler are registered while it runs and any dialog it opens.
			Semper.While("MessageBoxForm", f =>
			{
				// Ampersands are stripped because a mnemonic caption such as "&Yes" would
				// otherwise not match.
				Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
				if (yes != null)
					yes.PerformClick();
				else
					messages.Add(ReservationTests.text(f));
			}, () => Semper.While("SulSuperPassword", f =>
			{
				Semper.Type(f, "InputTextBox", pPassword);
				Semper.Find<Button>(f, "OKButton").PerformClick();
			}, Semper.Find<Button>(pForm, pButton).PerformClick));
			return messages;
		}

		private static Form sql(string pCommand)
		{
			Form form = Semper.Open("SulSemperSupport");
			Semper.Edit<RichTextBox>(form, "SQLRichTextBox", b => b.Text = pCommand);
			return form;
		}

		private static string companyName()
		{
			return SdlDB.DBServer.GetActiveVenue().CompanyName;
		}

		[Fact]
		public void SqlRunsWithThePasswordAndOnlySelectsShowTheirRows()
		{
			Form form = sql("UPDATE SdVenues SET CompanyName = 'Support Hotel'");
			// A wrong password must leave the update unrun, so the name check right after still
			// differs.
			support(form, "SQLButton", "wrong");
			Assert.NotEqual("Support Hotel", companyName());
			support(form, "SQLButton");
			Assert.Equal("Support Hotel", companyName());
			// The table button rejects the UPDATE still in the box, and that rejection comes back
			// as a collected message.
			Assert.Contains(support(form, "TableButton"), m => m.Contains("Only Select Statements are Allowed"));

			Semper.Edit<RichTextBox>(form, "SQLRichTextBox", b => b.Text = "SELECT CompanyName FROM SdVenues");
			System.Data.DataTable rows = null;
			// The grid's DataSource is read while the table form is open, and its first cell holds
			// the selected company name.
			Semper.While("SolberexTableForm", f => rows = (System.Data.DataTable)Semper.Find<DataGridView>(f, "dataGridViewTable").DataSource, () => support(form, "TableButton"));
			Assert.Equal("Support Hotel", rows.Rows[0][0]);

			// The support gestures (Alt-click on the PC's name, Ctrl+Alt hover on the date), then Ctrl held: the password is still asked.
			System.Reflection.BindingFlags inner = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			hold(Keys.Alt);
			typeof(Control).GetMethod("OnMouseClick", inner).Invoke(Semper.Find<TextBox>(form, "PCNameTextBox"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
			hold(Keys.Control | Keys.Alt);
			// The hover opens a message box that is dismissed without reading it.
			Semper.While("MessageBoxForm", f => { }, () => typeof(Control).GetMethod("OnMouseHover", inner).Invoke(Semper.Find<DateTimePicker>(form, "dateTimePickerHistory"), new object[] { EventArgs.Empty }));
			hold(Keys.Control);
			try
			{
				Semper.Edit<RichTextBox>(form, "SQLRichTextBox", b => b.Text = "UPDATE SdVenues SET CompanyName = 'Other Hotel'");
				support(form, "SQLButton", "wrong");
				Assert.Equal("Support Hotel", companyName());
			}
			finally
			{
				// Both modifiers are released even when an assert fails, so the keys are not left
				// held.
				hold(Keys.None);
			}
		}

		// Holds the modifier keys down, as Mono's keyboard state has them.
		private static void hold(Keys pKeys)
		{
			// Mono's X11 keyboard keeps a static state table, which is reached by reflection
			// because it is not public.
			object keyboard = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
			byte[] state = (byte[])keyboard.GetType().GetField("key_state_table", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(keyboard);
			// 0x80 marks a key as down. Only Control and Alt are set, so Keys.None releases both
			// and Shift is never touched.
			state[(int)Keys.ControlKey] = (byte)((pKeys & Keys.Control) != 0 ? 0x80 : 0);
			state[(int)Keys.Menu] = (byte)((pKeys & Keys.Alt) != 0 ? 0x80 : 0);
		}

		[Fact]
		public void HistoryIsInvoicedUpToTheMonthChosen()
		{
			// History is all before the first of the month chosen: next month's.
			DateTime first = new DateTime(DateTime.Today.AddMonths(1).Year, DateTime.Today.AddMonths(1).Month, 1);
			int past = InvoiceTests.chargedStay("Anna", "Berg", 2, 450).ReservationID;
			// The nights are one more than the days to that first, capped at 31. With the first 11
			// days away, that gives 12 nights, so the stay runs past the cutoff.
			int staying = InvoiceTests.chargedStay("Ben", "Cole", Math.Min(31, (first - DateTime.Today).Days + 1), 300).ReservationID;
			Form form = Semper.Open("SulSemperSupport");
			Semper.Edit<DateTimePicker>(form, "dateTimePickerHistory", p => p.Value = DateTime.Today.AddMonths(1));
			Assert.Contains(support(form, "InvAllHistoryTransButton"), m => m.Contains("succesfully invoiced"));
			decimal tax = 0;
			// Two nights at 450 give the 900 invoiced for the past stay.
			Assert.Equal(900m, SdlDB.DBServer.GetInvoiceAmount(ref tax, invoiceOf(past), true));
			// -1 is the lookup's result when the running stay has no invoice.
			Assert.Equal(-1, invoiceOf(staying));
		}

		private static int invoiceOf(int pReservationID)
		{
			return SdlDB.DBServer.GetInvoiceIDOnReservation(pReservationID, false);
		}

		[Fact]
		public void ActivityLogShowsTheActivitiesOfTheCategoryAndRecordChosenAndReportsThem()
		{
			support(sql("UPDATE SdVenues SET CompanyName = 'Support Hotel'"), "SQLButton");
			SdlDB.DBServer.AddActivity("Reservation 1000 was checked in", ActivityCategory.Reservation, 1000, SdlCache.ActiveUserID);
			SdlDB.DBServer.AddActivity("Reservation 1001 was checked in", ActivityCategory.Reservation, 1001, SdlCache.ActiveUserID);

			Form form = Semper.Open("SulActivityLog");
			ListView list = Semper.Find<ListView>(form, "listViewActivities");
			Func<string[]> shown = () => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text).ToArray();
			// Three rows: the System activity written by the SQL run and the two reservation
			// activities.
			Assert.Equal(3, shown().Length);
			Semper.Edit<ComboBox>(form, "comboBoxCategory", c => c.SelectedIndex = c.FindStringExact("System"));
			Assert.Equal(new[] { "SQL Command executed from Semper Support" }, shown());
			Semper.Edit<ComboBox>(form, "comboBoxCategory", c => c.SelectedIndex = c.FindStringExact("Reservation"));
			Semper.Type(form, "textBoxResID", "1001");
			Semper.Find<Button>(form, "buttonSearch").PerformClick();
			Assert.Equal(new[] { "Reservation 1001 was checked in" }, shown());

			Semper.Find<Button>(form, "buttonGenerateReport").PerformClick();
			// The newest activity report file is chosen by write time, so older reports in the
			// folder do not interfere.
			string report = new DirectoryInfo(SdlCache.GetReportPath()).GetFiles("Activity Log*.txt").OrderBy(f => f.LastWriteTime).Last().FullName;
			// Each report line ends with the record id, the category in upper case and the text,
			// separated by tabs.
			Assert.Contains(File.ReadAllLines(report), l => l.EndsWith("\t1001\tRESERVATION\tReservation 1001 was checked in"));
		}
	}
}
