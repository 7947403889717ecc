/*
 * Drives the program's invoicing forms through their UI and checks what they list, store in the
 * database and write out as documents. The helpers build on one another. chargedStay books and
 * charges a reservation, invoice ticks its transactions in the create form and hands over the
 * invoices list it opens, rows reads that list, select picks a list row, and document reads the
 * newest written document for a number. The tests expect the first reservation, account and
 * invoice to be numbered 1000 and the next 1001. Dispose runs ProductTests.disposeDialogs before
 * the base teardown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using Xunit;

namespace WelroVex.Tests
{
	// Invoices: a reservation's charges invoiced, the invoice found, re-dated, written off, voided and credited.
	public class InvoiceTests : SemperTest, IDisposable
	{
		/// <summary>
		/// Declared new, so it hides the base Dispose rather than overriding it, and IDisposable on
		/// this class maps here; the dialog cleanup runs first and base.Dispose after it.
		/// </summary>
		public new void Dispose()
		{
			ProductTests.disposeDialogs();
			base.Dispose();
		}

		// A guest's reservation (1000 the first) of pNights nights from today in room 101 at pAmount a night, its stay charged
		// (to its agent's account, where pAgentID: set as the main program's reservation form sets it).
		internal static SdhReservation chargedStay(string pFirstname, string pLastname, int pNights, decimal pAmount, int pAgentID = -1)
		{
			// The rooms are made only when no product named "101" exists yet, so a second stay in
			// the same test does not create them again.
			if (!SdlCache.Products.Any(p => p.Name == "101"))
				ReservationTests.rooms("101", "102");
			Form quick = ReservationTests.quickBook(DateTime.Today, pNights, pAmount);
			// An empty SdReservations table means this is the first booking, which takes room 101;
			// any later one takes 102, as Carl's "102 102" lines assert in the options test.
			ReservationTests.pick(quick, SdlDB.DBServer.CountRows("SdReservations", "") == 0 ? "101" : "102");
			ReservationTests.book(quick, pFirstname, pLastname);
			// The update targets the highest ReservationID, the one just booked; with the default
			// -1 no agent account is set.
			SdlDB.DBServer.SetDataSet1("UPDATE SdReservations SET Agent_AccountID = " + pAgentID + " WHERE ReservationID = (SELECT MAX(ReservationID) FROM SdReservations)");
			// Loaded after the update, so the returned reservation carries the agent written
			// above.
			SdhReservation res = SdlDB.DBServer.LoadReservation1(SdlDB.SQLGetId(SdlDB.DBServer.GetDataSet1("SELECT MAX(ReservationID) FROM SdReservations").Tables[0].Rows[0][0]));
			SdhTransactionGenerate generate = SdlDB.DBServer.LoadTransactionGenerate(SdlCache.ActiveTerminal.TerminalNo);
			// The transaction generator is loaded for the active terminal and passed by reference
			// to ChargeReservation, which charges the stay loaded above.
			SdlDB.DBServer.ChargeReservation(ref generate, res, SdlCache.ActiveUserID);
			return res;
		}

		// The rows of the invoices list: its columns' texts.
		internal static List<string[]> rows(Form pInvoices)
		{
			// Each item becomes an array of its subitem texts, and WinForms makes subitem 0 the
			// item's own text, so index 0 is the first column; the Skip(4) calls elsewhere keep
			// only the amount columns from the fifth on.
			return Semper.Find<ListView>(pInvoices, "InvoicesListView").Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList();
		}

		// Invoices the reservation's transactions in SolberexInvoiceCreate, e-mailed: all, or those ticked by clicks on their boxes
		// (the boxes of the dates given, in turn); the invoices list that it opens is handed to pInvoices.
		internal static void invoice(int pReservationID, Action<Form> pInvoices, params DateTime[] pClicks)
		{
			Form create = Semper.Open("SolberexInvoiceCreate", pReservationID);
			DataGrid grid = Semper.Find<DataGrid>(create, "dataGrid");
			// The matching row is found in the table behind the grid's DataView, and its index in
			// that table is used as the grid row number.
			System.Data.DataTable table = ((System.Data.DataView)grid.DataSource).Table;
			// With no dates given, SelectAllButton ticks every transaction; with dates, only the
			// clicks below are made.
			if (pClicks.Length == 0)
				Semper.Find<Button>(create, "SelectAllButton").PerformClick();
			foreach (DateTime date in pClicks)
			{
				// Column 4 holds the transaction date and column 1 the tick box. First takes the
				// first row of that date, so a repeated date clicks the same box again, and a date
				// with no row throws.
				System.Drawing.Rectangle box = grid.GetCellBounds(table.Rows.IndexOf(table.Rows.Cast<System.Data.DataRow>().First(r => (DateTime)r[4] == date)), 1);
				// The click lands in the middle of the cell so that it hits the box itself.
				Semper.ClickAt(grid, box.X + box.Width / 2, box.Y + box.Height / 2);
			}
			// The action clicks the create form's "Button". The handler registered for
			// "SolberexInvoices" keeps that form via ProductTests.keep and then passes it to
			// pInvoices, so callers can only reach the list inside that callback.
			Semper.While("SolberexInvoices", f => { ProductTests.keep(f); pInvoices(f); }, () => Semper.Find<Button>(create, "Button").PerformClick());
		}

		// The text of the document (that name and a number) that the Word stand-in wrote last.
		internal static string document(int pInvoiceID, string pName = "Invoice")
		{
			// The pattern "<name> <number> *" needs a space after the number, so document(1000)
			// matches "Invoice 1000 …" but not "Invoice 10000 …". The newest file by write time
			// wins, with ties broken by name; if no file matches, Last throws.
			return System.IO.File.ReadAllText(System.IO.Directory.GetFiles(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documents"), pName + " " + pInvoiceID + " *")
				.OrderBy(f => System.IO.File.GetLastWriteTime(f)).ThenBy(f => f).Last());
		}

		[Fact]
		public void AReservationsChargesAreInvoiced()
		{
			SdhReservation res = chargedStay("Anna", "Berg", 2, 450m);
			// The list is captured from inside the callback, because the invoices form is handed
			// over only there.
			List<string[]> listed = null;
			invoice(res.ReservationID, f => listed = rows(f));
			Assert.EndsWith("Total\t\t900.00", document(1000).Trim());
			// Two nights at 450 make 900, shown in both the first and the last amount columns; the
			// date uses a two-digit year here.
			Assert.Equal(new[] { "1000", DateTime.Today.ToString("dd MMMM yy"), "Folio : " + res.ReservationID + " - Anna Berg", "Anna Berg", "900.00", "", "", "", "900.00" }, listed.Single());
			SdhInvoice saved = SdlDB.DBServer.LoadInvoice();
			// LoadInvoice1 loads invoice 1000 by reference into the struct from LoadInvoice, and
			// its transactions must sum to the 900 charged.
			SdlDB.DBServer.LoadInvoice1(ref saved, 1000);
			Assert.Equal(900m, saved.Transactions.Sum(t => t.Amount));
		}

		// Selects the row of the list view whose first column is pText, as a click does.
		internal static void select(Form pForm, string pList, string pText)
		{
			ListView list = Semper.Find<ListView>(pForm, pList);
			// Single throws unless exactly one row has that first-column text.
			ListViewItem item = list.Items.Cast<ListViewItem>().Single(i => i.Text == pText);
			item.Focused = true;
			item.Selected = true;
			// Focus and selection are both set, and pending messages are processed, so the form's
			// selection handlers have run before the caller clicks a button.
			Application.DoEvents();
		}

		[Fact]
		public void AnInvoiceIsFoundReDatedAndVoided()
		{
			chargedStay("Anna", "Berg", 2, 450m);
			chargedStay("Carl", "Dahl", 1, 300m);
			// Anna's reservation 1000 becomes invoice 1000 and Carl's 1001 becomes invoice 1001.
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
			// After the date change only Carl's invoice is listed, now dated three days back; the
			// search list shows a four-digit year.
			Assert.Equal(new[] { "1001", DateTime.Today.AddDays(-3).ToString("dd MMMM yyyy"), "Carl Dahl" }, new[] { found.Text, found.SubItems[1].Text, found.SubItems[3].Text });

			// The venue does not allow invoices to be voided until its settings say so.
			select(search, "InvListView", "1001");
			// Every message is answered OK, and the refusal must be the only one shown.
			Assert.Equal(new[] { "The venue settings do not allow invoices to be cancelled." }, ReservationTests.messages(() => Semper.Find<Button>(search, "VoidButton").PerformClick(), m => "OK"));
			SdlDB.DBServer.SetDataSet1("UPDATE SdVenues SET AllowInvoiceCancel = 1");
			// Opened again with 1001 after the venue row is changed directly in the database.
			search = Semper.Open("SolberexInvoiceSearch", 1001);
			select(search, "InvListView", "1001");
			// The print question is answered No, the confirmation Yes, and anything else OK.
			ReservationTests.messages(() => Semper.Find<Button>(search, "VoidButton").PerformClick(), m => m.StartsWith("Would you like to print") ? "No" : m.StartsWith("Are you sure") ? "Yes" : "OK");
			Assert.Equal(System.Drawing.Color.Red, Semper.Find<ListView>(search, "InvListView").Items[0].ForeColor);
			// Its transactions may be invoiced again; the other invoice stands.
			Form create = Semper.Open("SolberexInvoiceCreate", 1001);
			// One row is offered again, Carl's single night, freed by the void.
			Assert.Equal(1, ((System.Data.DataView)Semper.Find<DataGrid>(create, "dataGrid").DataSource).Count);
			search = Semper.Open("SolberexInvoiceSearch");
			Semper.Find<Button>(search, "SearchButton").PerformClick();
			// Colours other than red are mapped to Empty, so only the voided second row's red is
			// really compared and the first row's own colour does not matter.
			Assert.Equal(new[] { System.Drawing.Color.Empty, System.Drawing.Color.Red }, Semper.Find<ListView>(search, "InvListView").Items.Cast<ListViewItem>().Select(i => i.ForeColor == System.Drawing.Color.Red ? i.ForeColor : System.Drawing.Color.Empty));
		}

		[Fact]
		public void AnInvoiceIsWrittenOffInPartAndAnotherCredited()
		{
			// The first night is invoiced by its tick: both nights are ticked, and the second's tick is taken off again (its box goes
			// grey, then clear); the second night is invoiced after it.
			SdhReservation res = chargedStay("Anna", "Berg", 2, 450m);
			invoice(1000, f =>
			{
				select(f, "InvoicesListView", "1000");
				// The amount offered defaults to the whole invoice, 450.00, and 100 is written off
				// instead.
				List<string> done = ReservationTests.messages(() => Semper.Click(Semper.Find<Button>(f, "WriteOffButton"), "SulGetAmount", a =>
				{
					Assert.Equal("450.00", Semper.Find<TextBox>(a, "AmountTextBox").Text);
					Semper.Type(a, "AmountTextBox", "100");
					Semper.Find<Button>(a, "AddTranButton").PerformClick();
				}), m => "OK");
				Assert.Equal(new[] { "The Write Off was successfully processed !" }, done);
				// From the fifth column on: 450 invoiced, -100 written off, and 450 − 100 = 350
				// left in the last column.
				Assert.Equal(new[] { "450.00", "", "-100.00", "", "350.00" }, rows(f).Single().Skip(4));
				// The write-off is among what is allocated to the invoice.
				select(f, "InvoicesListView", "1000");
				Semper.Click(Semper.Find<Button>(f, "ShowTranButton"), "SolberexInvoiceTransView", v =>
				{
					// The balance label still shows 450.00; the write-off only appears once
					// allocations are shown.
					Assert.Equal("Balance : 450.00", Semper.Find<Label>(v, "BalanceLabel").Text);
					Semper.Find<CheckBox>(v, "checkBoxShowAllocations").Checked = true;
					Assert.Equal(new[] { "Write Off (1000)", "-100.00" }, Semper.Find<ListView>(v, "TranListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + "|" + i.SubItems[4].Text).Single().Split('|'));
				});
			}, DateTime.Today, DateTime.Today.AddDays(1), DateTime.Today.AddDays(1), DateTime.Today.AddDays(1));
			// No dates are given, so all that is left is selected: the second night, which becomes
			// invoice 1001.
			invoice(1000, f =>
			{
				select(f, "InvoicesListView", "1001");
				Assert.True(Semper.Find<Button>(f, "CreditNoteButton").Enabled);
				List<string> done = ReservationTests.messages(() => Semper.Find<Button>(f, "CreditNoteButton").PerformClick(), m => m.StartsWith("This will generate") ? "Yes" : "OK");
				Assert.Equal("The Credit Note was successfully processed !", done.Last());
				// The first row is unchanged; the second is credited in full, 450 − 450 = 0.00.
				Assert.Equal(new[] { new[] { "450.00", "", "-100.00", "", "350.00" }, new[] { "450.00", "-450.00", "", "450.00", "0.00" } }, rows(f).Select(r => r.Skip(4).ToArray()));
			});
		}

		[Fact]
		public void ANewInvoiceIsMadeOfTheTransactionsChecked()
		{
			chargedStay("Anna", "Berg", 2, 450m);
			Form form = Semper.Open("SolberexInvoiceNew", 1000);
			ListView list = Semper.Find<ListView>(form, "ChargePayListView");
			// The click goes to the inner control named "Button" of the SulEmailDisplayButton.
			Button invoiceButton = (Button)Semper.Find<SulEmailDisplayButton>(form, "InvoiceSulEmailDisplayButton").Controls["Button"];
			// Nothing is checked: nothing is invoiced.
			Assert.Equal(2, list.Items.Count);
			// Even when every prompt is answered Yes, no SdInvoices row is written while nothing
			// is checked.
			ReservationTests.messages(invoiceButton.PerformClick, m => "Yes");
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdInvoices", ""));
			list.Items[0].Checked = true;
			Semper.Find<DateTimePicker>(form, "dateTimePickerIssueDate").Value = DateTime.Today.AddDays(-1);
			List<string> messages = ReservationTests.messages(invoiceButton.PerformClick, m => m.StartsWith("This will generate") ? "Yes" : "OK");
			Assert.Equal("'Invoice Document' generating and will display shortly.", messages.Last());
			SdhInvoice saved = SdlDB.DBServer.LoadInvoice();
			SdlDB.DBServer.LoadInvoice1(ref saved, 1000);
			// The invoice holds only the first checked charge, 450, dated by the picker as
			// yesterday, with the folio comment.
			Assert.Equal(new object[] { 450m, DateTime.Today.AddDays(-1), "Folio: 1000 - Anna Berg" }, new object[] { saved.Transactions.Single().Amount, saved.IssueDate.Date, saved.Comments });
			// The night left is all there is to invoice next.
			Assert.Single(Semper.Find<ListView>(Semper.Open("SolberexInvoiceNew", 1000), "ChargePayListView").Items);
		}

		[Fact]
		public void AnAccountsChargesAreInvoiced()
		{
			RateTests.drinks();
			AccountTests.newAccount("Acme", "10");
			ChargeTests.charge(1000, "Cola");
			string folder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documents");
			// CreateDirectory returns the folder even when it already exists, so the count taken
			// before the click also works on a first run.
			int written = System.IO.Directory.CreateDirectory(folder).GetFiles().Length;
			Form form = Semper.Open("SolberexInvoiceNew/Account", 1000);
			Semper.Find<ListView>(form, "ChargePayListView").Items[0].Checked = true;
			ReservationTests.messages(((Button)Semper.Find<SulEmailDisplayButton>(form, "InvoiceSulEmailDisplayButton").Controls["Button"]).PerformClick, m => m.StartsWith("This will generate") ? "Yes" : "OK");
			// The document is written by a thread of its own.
			for (int i = 0; i < 100 && (System.IO.Directory.GetFiles(folder).Length == written || !document(1000).Contains("Total")); i++)
				System.Threading.Thread.Sleep(100);
			// Invoice 1000 here is the account's first invoice, covering the one Cola charge.
			Assert.EndsWith("Total\t\t23.00", document(1000).Trim());
		}

		[Fact]
		public void TheUninvoicedReservationsAreInvoicedFromTheirList()
		{
			chargedStay("Anna", "Berg", 2, 450m);
			chargedStay("Carl", "Dahl", 1, 300m);
			// Only reservations in house (or out) are listed: Anna's is checked in, Carl's not yet.
			SdlDB.DBServer.SetDataSet1("UPDATE SdReservations SET ReservationStatusID = 2 WHERE ReservationID = 1000");
			Form form = Semper.Open("SolberexUninvoiced");
			ListView list = Semper.Find<ListView>(form, "DebtorsListView");
			// Column 2 holds the guest's name and column 7 the uninvoiced amount, 2 × 450 =
			// 900.00.
			Assert.Equal(new[] { "1000|Anna Berg|900.00" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[2].Text + "|" + i.SubItems[7].Text));
			// Open stays disabled until a row is selected.
			Assert.False(Semper.Find<Button>(form, "OpenButton").Enabled);
			select(form, "DebtorsListView", "1000");
			((Button)Semper.Find<SulEmailDisplayButton>(form, "SulInvoiceEmailDisplayButton").Controls["Button"]).PerformClick();
			// Once invoiced, the reservation drops off the list.
			Assert.Empty(list.Items);
			Assert.EndsWith("Total\t\t900.00", document(1000).Trim());
			Assert.Equal(1, SdlDB.DBServer.CountGuestInvoicesOnReservation(1000));
		}

		[Fact]
		public void AProFormaInvoiceIsWrittenOfTheTransactionsChecked()
		{
			chargedStay("Anna", "Berg", 2, 450m);
			Form form = Semper.Open("SolberexInvoiceProforma", 1000);
			ListView list = Semper.Find<ListView>(form, "TranListView");
			Button generate = (Button)Semper.Find<SulEmailDisplayButton>(form, "GenerateCustomButton").Controls["Button"];
			// Column 4 shows each night's 450.00.
			Assert.Equal(new[] { "450.00", "450.00" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text));
			// Nothing checked, nothing is written.
			int written = System.IO.Directory.GetFiles(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documents")).Length;
			generate.PerformClick();
			// Clicking with nothing checked must leave the Documents file count unchanged.
			Assert.Equal(written, System.IO.Directory.GetFiles(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documents")).Length);
			list.Items[1].Checked = true;
			generate.PerformClick();
			Assert.EndsWith("Total\t\t450.00", document(1000, "Pro forma invoice").Trim());
			// The pro forma writes a document but no SdInvoices row.
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdInvoices", ""));
		}

		[Fact]
		public void AnInvoiceOfTwoTaxRatesIsWrittenOffByRate()
		{
			// One night at 460 is, at the stay's 15 %, 400 plus 60 tax.
			SdhReservation res = chargedStay("Anna", "Berg", 1, 460m);
			// A charge taxed at no rate beside the stay's 15 %.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdTransactions (TransactionID, VenueID, ProductID, Amount, Tax1, Tax1Perc, ReservationID, ContactID, Comments, DateEffective, DateCreated) VALUES (1100, 1, "
				+ res.ProductID + ", 100, 0, 0, 1000, " + res.ContactID + ", 'Minibar', GETDATE(), GETDATE())");
			invoice(1000, f =>
			{
				select(f, "InvoicesListView", "1000");
				Semper.Click(Semper.Find<Button>(f, "WriteOffButton"), "SulWriteOffTransactions", w =>
				{
					System.Data.DataTable table = ((System.Data.DataView)Semper.Find<DataGrid>(w, "CodesDataGrid").DataSource).Table;
					Assert.Equal("560.00", Semper.Find<TextBox>(w, "AvailWriteOffTextBox").Text);
					// Only rows whose column 0 is positive are edited. Column 5 receives the
					// amount to write off: 40 against the Minibar and 115 against the stay.
					foreach (System.Data.DataRow row in table.Rows.Cast<System.Data.DataRow>().Where(r => (int)r[0] > 0))
						row[5] = (string)row[1] == "Minibar" ? "40" : "115";
					Assert.Equal(new[] { "The Write Off was successfully processed !" }, ReservationTests.messages(Semper.Find<Button>(w, "OKButton").PerformClick, m => "OK"));
				});
				// 115 + 40 = 155 written off leaves 560 − 155 = 405.
				Assert.Equal(new[] { "560.00", "", "-155.00", "", "405.00" }, rows(f).Single().Skip(4));
			});
			// One write-off a rate, taxed at its rate.
			Assert.Equal(new[] { "-115.00|-15.00", "-40.00|0.00" }, SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Amount, Tax1 FROM SdTransactions WHERE WriteOff_InvoiceID = 1000 ORDER BY Amount"))
				.Rows.Cast<System.Data.DataRow>().Select(r => SdlDB.SQLGetDecimal(r[0]).ToString("0.00") + "|" + SdlDB.SQLGetDecimal(r[1]).ToString("0.00")));
		}

		[Fact]
		public void AnInvoiceIsReproducedToWhomItsOptionsSay()
		{
			chargedStay("Anna", "Berg", 2, 300m);
			invoice(1000, f => { });
			Form options = Semper.Open("SolberexInvoiceOptions", 1000);
			// The recipient is chosen by exact text; an unlisted name would leave the combo with
			// no selection.
			Semper.Edit<ComboBox>(options, "ToComboBox", c => c.SelectedIndex = c.FindStringExact("Anna Berg"));
			Semper.Type(options, "AddressTextBox", "1 Long Street\r\nCape Town");
			List<string> messages = ReservationTests.messages(Semper.Find<Button>(options, "RunButton").PerformClick, m => "OK");
			Assert.StartsWith("The document was saved as ", messages.Single());
			// To Anna at the address typed, summarised (as the form opens): her two nights are one line.
			List<string> lines = document(1000).Trim().Split('\n').ToList();
			Assert.Equal(new[] { "1 Long Street", "Cape Town" }, lines.Skip(3).Take(2));
			// Summarised, the two 300 nights become one line, "2 x", totalling 600.00.
			Assert.Equal(new[] { "2 x\t101 101\t600.00", "Total\t\t600.00" }, lines.Skip(lines.Count - 2));

			// The pro forma of Carl's stay, charged to his agent: to the agent at the address typed, in detail.
			AccountTests.newAccount("Acme", "10");
			// The Acme account just created is number 1000, given as Carl's agent; his reservation
			// is 1001, in room 102.
			chargedStay("Carl", "Dahl", 2, 300m, 1000);
			options = Semper.Open("SolberexInvoiceOptions/Proforma", 1001);
			Semper.Edit<ComboBox>(options, "ToComboBox", c => c.SelectedIndex = c.FindStringExact("Acme"));
			Semper.Type(options, "AddressTextBox", "PO Box 5, Durban");
			Semper.Edit<RadioButton>(options, "DetailedRadioButton", r => r.Checked = true);
			ReservationTests.messages(Semper.Find<Button>(options, "RunButton").PerformClick, m => "OK");
			lines = document(1001, "Pro forma invoice").Trim().Split('\n').ToList();
			Assert.Equal(new[] { "Account: Acme", "PO Box 5, Durban" }, lines.Skip(3).Take(2));
			// In detail, each night gets its own dated line at 300.00, followed by the 600.00
			// total.
			Assert.Equal(new[] { DateTime.Today, DateTime.Today.AddDays(1) }.Select(d => d.ToString("dd/MM/yyyy") + "\t102 102\t300.00").Concat(new[] { "Total\t\t600.00" }), lines.Skip(lines.Count - 3));
		}

		// Adds the product type to the invoice layout's list of those shown one by one.
		private static void addType(Form pLayout, string pType)
		{
			// The handler runs on the SulAddToGrid dialog that the button opens; keep is applied
			// to it before the type is chosen and added.
			Semper.Click(Semper.Find<Button>(pLayout, "AddProductTypeButton"), "SulAddToGrid", g =>
			{
				ProductTests.keep(g);
				Semper.Edit<ComboBox>(g, "AddComboBox", c => c.SelectedItem = pType);
				Semper.Find<Button>(g, "AddButton").PerformClick();
			});
		}

		[Fact]
		public void TheInvoiceLayoutIsKeptWhenSavedOnly()
		{
			ReservationTests.rooms("101");
			Form layout = Semper.Open("SolberexInvoiceLayout");
			addType(layout, "Standard");
			Assert.Equal(new[] { "Standard" }, Semper.Find<ListView>(layout, "ProductsListView").Items.Cast<ListViewItem>().Select(i => i.Text));
			// Left with Cancel, nothing is kept.
			Semper.Find<SulOkCancel>(layout, "SulOkCancel").CancelButton.PerformClick();
			layout = Semper.Open("SolberexInvoiceLayout");
			// The type added before Cancel is gone when the form is opened again.
			Assert.Empty(Semper.Find<ListView>(layout, "ProductsListView").Items);
			addType(layout, "Standard");
			Semper.Edit<CheckBox>(layout, "CheckBoxAccSummarise", c => c.Checked = true);
			Semper.Edit<RadioButton>(layout, "RadioButtonAccDaySummarise", r => r.Checked = true);
			Semper.Type(layout, "TextBoxNonAccCustomDesc", "Sundries");
			Semper.OK(layout).PerformClick();
			// The summarise box and the custom description are read back from the active venue
			// after OK.
			Assert.Equal(new object[] { 1, "Sundries" }, new object[] { SdlDB.DBServer.GetActiveVenue().InvoiceSummariseAcc, SdlDB.DBServer.GetActiveVenue().InvoiceDescNonAcc });
			layout = Semper.Open("SolberexInvoiceLayout");
			Assert.Equal(new[] { "Standard" }, Semper.Find<ListView>(layout, "ProductsListView").Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.True(Semper.Find<RadioButton>(layout, "RadioButtonAccDaySummarise").Checked);
		}

		[Fact]
		public void TheConferenceInvoiceLayoutIsSaved()
		{
			Form layout = Semper.Open("ConfInvoiceLayoutForm");
			Semper.Edit<CheckBox>(layout, "CheckBoxConfSummarise", c => c.Checked = true);
			Semper.Edit<RadioButton>(layout, "RadioButtonConfCategoryOnlySummarise", r => r.Checked = true);
			// Left with Cancel, nothing is kept.
			Semper.Find<SulOkCancel>(layout, "SulOkCancel").CancelButton.PerformClick();
			// Cancel leaves the stored setting at 0 despite the boxes ticked.
			Assert.Equal(0, SdlDB.DBServer.GetActiveVenue().ConfInvoiceSetup.ConfSummariseBy);
			layout = Semper.Open("ConfInvoiceLayoutForm");
			Assert.False(Semper.Find<CheckBox>(layout, "CheckBoxConfSummarise").Checked);
			Semper.Edit<CheckBox>(layout, "CheckBoxConfSummarise", c => c.Checked = true);
			Semper.Edit<RadioButton>(layout, "RadioButtonConfCategoryOnlySummarise", r => r.Checked = true);
			Semper.Edit<CheckBox>(layout, "SummarisePackagesCheckBox", c => c.Checked = true);
			Semper.Edit<RadioButton>(layout, "PackagesBySingleEntryRadioBtn", r => r.Checked = true);
			Semper.OK(layout).PerformClick();
			ConfInvoiceSetup setup = SdlDB.DBServer.GetActiveVenue().ConfInvoiceSetup;
			// The three stored settings are compared with the values that these choices are
			// expected to save.
			Assert.Equal(new[] { 4, 3, -1 }, new[] { setup.ConfSummariseBy, setup.AccomPackagesSummariseBy, setup.ConfPackagesSummariseBy });
			layout = Semper.Open("ConfInvoiceLayoutForm");
			Assert.True(Semper.Find<RadioButton>(layout, "RadioButtonConfCategoryOnlySummarise").Checked);
			Assert.True(Semper.Find<RadioButton>(layout, "PackagesBySingleEntryRadioBtn").Checked);
		}

		[Fact]
		public void LinesOfAnInvoiceAreCreditedOnce()
		{
			chargedStay("Anna", "Berg", 2, 450m);
			invoice(1000, f => { });
			Form form = Semper.Open("SolberexCreditNotes", 1000);
			ListView lines = Semper.Find<ListView>(form, "TransactionListView");
			Assert.Equal(2, lines.Items.Count);
			Semper.Type(form, "CommentsTextBox", "The guest left a night early");
			// No line checked: none is credited.
			Assert.Equal(new[] { "Please select one or more transactions to credit !" }, ReservationTests.messages(Semper.OK(form).PerformClick, m => "OK"));
			lines.Items[1].Checked = true;
			// Checking the second line fills in its amount, 450.00.
			Assert.Equal("450.00", Semper.Find<TextBox>(form, "AmountTextBox").Text);
			Semper.OK(form).PerformClick();
			decimal tax = 0;
			// The invoice amount stays 900, the credit not being deducted from it.
			Assert.Equal(900m, SdlDB.DBServer.GetInvoiceAmount(ref tax, 1000, true));
			List<InvoiceDetailsStruct> details = null;
			SdlDB.DBServer.LoadInvoiceDetailsForGuestOrAcc(1000, -1, false, ref details, false, false);
			// The credit shows as a single detail with Expenses of -450.
			Assert.Equal(-450m, details.Single().Expenses);
			// The line credited is not offered again.
			Assert.Single(Semper.Find<ListView>(Semper.Open("SolberexCreditNotes", 1000), "TransactionListView").Items);
		}
	}
}
