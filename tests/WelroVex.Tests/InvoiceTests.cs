using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using Xunit;

namespace WelroVex.Tests
{
	// Invoices: a reservation's charges invoiced, the invoice found, re-dated, written off, voided and credited.
	public class InvoiceTests : SemperTest, IDisposable
	{
		public new void Dispose()
		{
			ProductTests.disposeDialogs();
			base.Dispose();
		}

		// A guest's reservation (1000 the first) of pNights nights from today in room 101 at pAmount a night, its stay charged.
		internal static SdhReservation chargedStay(string pFirstname, string pLastname, int pNights, decimal pAmount)
		{
			if (!SdlCache.Products.Any(p => p.Name == "101"))
				ReservationTests.rooms("101", "102");
			Form quick = ReservationTests.quickBook(DateTime.Today, pNights, pAmount);
			ReservationTests.pick(quick, SdlDB.DBServer.CountRows("SdReservations", "") == 0 ? "101" : "102");
			ReservationTests.book(quick, pFirstname, pLastname);
			SdhReservation res = SdlDB.DBServer.LoadReservation1(SdlDB.SQLGetId(SdlDB.DBServer.GetDataSet1("SELECT MAX(ReservationID) FROM SdReservations").Tables[0].Rows[0][0]));
			SdhTransactionGenerate generate = SdlDB.DBServer.LoadTransactionGenerate(SdlCache.ActiveTerminal.TerminalNo);
			SdlDB.DBServer.ChargeReservation(ref generate, res, SdlCache.ActiveUserID);
			return res;
		}

		// The rows of the invoices list: its columns' texts.
		internal static List<string[]> rows(Form pInvoices)
		{
			return Semper.Find<ListView>(pInvoices, "InvoicesListView").Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList();
		}

		// Invoices the reservation's transactions (all, or those of the descriptions given) in SolberexInvoiceCreate, shown;
		// the invoices list that it opens is handed to pInvoices; the messages shown.
		internal static List<string> invoice(int pReservationID, Action<Form> pInvoices, params string[] pDescriptions)
		{
			Form create = Semper.Open("SolberexInvoiceCreate", pReservationID);
			DataGrid grid = Semper.Find<DataGrid>(create, "dataGrid");
			System.Data.DataTable table = ((System.Data.DataView)grid.DataSource).Table;
			if (pDescriptions.Length == 0)
				Semper.Find<Button>(create, "SelectAllButton").PerformClick();
			else
				foreach (System.Data.DataRow row in table.Rows)
					row[1] = pDescriptions.Contains((string)row[5]);
			Semper.Find<RadioButton>(create, "RadioButton2").Checked = true;
			return ReservationTests.messages(() => Semper.While("SolberexInvoices", f => { ProductTests.keep(f); pInvoices(f); },
				() => Semper.Find<Button>(create, "Button").PerformClick()), m => "OK");
		}

		[Fact]
		public void AReservationsChargesAreInvoiced()
		{
			SdhReservation res = chargedStay("Anna", "Berg", 2, 450m);
			List<string[]> listed = null;
			List<string> messages = invoice(res.ReservationID, f => listed = rows(f));
			Assert.StartsWith("The document was saved as ", messages.Single());
			Assert.Equal(new[] { "1000", DateTime.Today.ToString("dd MMMM yy"), "Folio : " + res.ReservationID + " - Anna Berg", "Anna Berg", "900.00", "", "", "", "900.00" }, listed.Single());
			SdhInvoice saved = SdlDB.DBServer.LoadInvoice();
			SdlDB.DBServer.LoadInvoice1(ref saved, 1000);
			Assert.Equal(900m, saved.Transactions.Sum(t => t.Amount));
		}

		// Selects the row of the list view whose first column is pText, as a click does.
		internal static void select(Form pForm, string pList, string pText)
		{
			ListView list = Semper.Find<ListView>(pForm, pList);
			ListViewItem item = list.Items.Cast<ListViewItem>().Single(i => i.Text == pText);
			item.Focused = item.Selected = true;
			Application.DoEvents();
		}

		[Fact]
		public void AnInvoiceIsFoundReDatedAndVoided()
		{
			chargedStay("Anna", "Berg", 2, 450m);
			chargedStay("Carl", "Dahl", 1, 300m);
			invoice(1000, f => { });
			invoice(1001, f => { });
			Form search = Semper.Open("SolberexInvoiceSearch");
			Semper.Type(search, "LastNameTextBox", "Dahl");
			Semper.Find<Button>(search, "SearchButton").PerformClick();
			select(search, "InvListView", "1001");
			Semper.Click(Semper.Find<Button>(search, "buttonChangeInvoiceDate"), "SolberexInvoiceDate", f =>
			{
				Semper.Find<DateTimePicker>(f, "dateTimePicker").Value = DateTime.Today.AddDays(-3);
				Semper.Find<SulOkCancel>(f, "sulOkCancel1").OKButton.PerformClick();
			});
			ListViewItem found = Semper.Find<ListView>(search, "InvListView").Items.Cast<ListViewItem>().Single();
			Assert.Equal(new[] { "1001", DateTime.Today.AddDays(-3).ToString("dd MMMM yyyy"), "Carl Dahl" }, new[] { found.Text, found.SubItems[1].Text, found.SubItems[3].Text });

			// The venue does not allow invoices to be voided until its settings say so.
			select(search, "InvListView", "1001");
			Assert.Equal(new[] { "The venue settings do not allow invoices to be cancelled." }, ReservationTests.messages(() => Semper.Find<Button>(search, "VoidButton").PerformClick(), m => "OK"));
			SdlDB.DBServer.SetDataSet1("UPDATE SdVenues SET AllowInvoiceCancel = 1");
			search = Semper.Open("SolberexInvoiceSearch", 1001);
			select(search, "InvListView", "1001");
			ReservationTests.messages(() => Semper.Find<Button>(search, "VoidButton").PerformClick(), m => m.StartsWith("Would you like to print") ? "No" : m.StartsWith("Are you sure") ? "Yes" : "OK");
			Assert.Equal(System.Drawing.Color.Red, Semper.Find<ListView>(search, "InvListView").Items[0].ForeColor);
			// Its transactions may be invoiced again; the other invoice stands.
			Form create = Semper.Open("SolberexInvoiceCreate", 1001);
			Assert.Equal(1, ((System.Data.DataView)Semper.Find<DataGrid>(create, "dataGrid").DataSource).Count);
			search = Semper.Open("SolberexInvoiceSearch");
			Semper.Find<Button>(search, "SearchButton").PerformClick();
			Assert.Equal(new[] { System.Drawing.Color.Empty, System.Drawing.Color.Red }, Semper.Find<ListView>(search, "InvListView").Items.Cast<ListViewItem>().Select(i => i.ForeColor == System.Drawing.Color.Red ? i.ForeColor : System.Drawing.Color.Empty));
		}

		[Fact]
		public void AnInvoiceIsWrittenOffInPartAndAnotherCredited()
		{
			SdhReservation res = chargedStay("Anna", "Berg", 2, 450m);
			string night1 = ((System.Data.DataView)Semper.Find<DataGrid>(Semper.Open("SolberexInvoiceCreate", 1000), "dataGrid").DataSource)[0][5].ToString();
			invoice(1000, f =>
			{
				select(f, "InvoicesListView", "1000");
				List<string> done = ReservationTests.messages(() => Semper.Click(Semper.Find<Button>(f, "WriteOffButton"), "SulGetAmount", a =>
				{
					Assert.Equal("450.00", Semper.Find<TextBox>(a, "AmountTextBox").Text);
					Semper.Type(a, "AmountTextBox", "100");
					Semper.Find<Button>(a, "AddTranButton").PerformClick();
				}), m => "OK");
				Assert.Equal(new[] { "The Write Off was successfully processed !" }, done);
				Assert.Equal(new[] { "450.00", "", "-100.00", "", "350.00" }, rows(f).Single().Skip(4));
				// The write-off is among what is allocated to the invoice.
				select(f, "InvoicesListView", "1000");
				Semper.Click(Semper.Find<Button>(f, "ShowTranButton"), "SolberexInvoiceTransView", v =>
				{
					Assert.Equal("Balance : 450.00", Semper.Find<Label>(v, "BalanceLabel").Text);
					Semper.Find<CheckBox>(v, "checkBoxShowAllocations").Checked = true;
					Assert.Equal(new[] { "Write Off (1000)", "-100.00" }, Semper.Find<ListView>(v, "TranListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + "|" + i.SubItems[4].Text).Single().Split('|'));
				});
			}, night1);
			invoice(1000, f =>
			{
				select(f, "InvoicesListView", "1001");
				Assert.False(Semper.Find<Button>(f, "CreditNoteButton").Enabled == false);
				List<string> done = ReservationTests.messages(() => Semper.Find<Button>(f, "CreditNoteButton").PerformClick(), m => m.StartsWith("This will generate") ? "Yes" : "OK");
				Assert.Equal("The Credit Note was successfully processed !", done.Last());
				Assert.Equal(new[] { new[] { "450.00", "", "-100.00", "", "350.00" }, new[] { "450.00", "-450.00", "", "450.00", "0.00" } }, rows(f).Select(r => r.Skip(4).ToArray()));
			});
		}
	}
}
