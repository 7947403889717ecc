/*
 * Exercises the charge, payment, allocation, transfer, transaction list, deposit, card, tax and
 * commission forms by driving their controls by name, then checks what the forms show and what
 * SdTransactions and the reservation balances hold. Setup comes from the helpers of the rate,
 * account and reservation tests, and the tests rely on the first account and the first reservation
 * each getting ID 1000. Forms are either opened by name through Semper or built the way a
 * reservation's menu builds them and handed to ProductTests.keep, so Dispose can close them before
 * the base test's teardown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using SdlBase;
using SdlBase.SemperWCF;
using Xunit;

namespace WelroVex.Tests
{
	// Charges, payments, their allocation and transfer, and the tax and commission forms, as the start opens them.
	public class ChargeTests : SemperTest, IDisposable
	{
		/// <summary>
		/// Because the class lists IDisposable again, the interface maps to this method rather than
		/// the base one, so xUnit's disposal runs it: kept dialogs are closed first, then the base
		/// teardown runs.
		/// </summary>
		public new void Dispose()
		{
			ProductTests.disposeDialogs();
			base.Dispose();
		}

		private static void doubleClick(Control pControl)
		{
			// OnDoubleClick is protected, so reflection calls it to raise the control's
			// DoubleClick handlers as a real double-click would, with no mouse input.
			typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pControl, new object[] { EventArgs.Empty });
		}

		// Charges the products (by their names in the charge tree) to the account in SolberexCharge.
		internal static void charge(int pAccountID, params string[] pProducts)
		{
			charge(Semper.Open("SolberexCharge", pAccountID), pProducts);
		}

		private static void charge(Form form, params string[] pProducts)
		{
			TreeView tree = Semper.Find<SolberexTreeDisplay>(form, "ChargeTreeView").mTreeView;
			foreach (string product in pProducts)
			{
				// The product is looked up among the children of the tree's first root node, whose
				// text is the name twice joined by " - ", e.g. "Cola - Cola"; Single throws when
				// no node or more than one matches.
				tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == product + " - " + product);
				doubleClick(tree);
			}
			// Save is pressed once, after every product has been picked.
			Semper.Find<Button>(form, "SaveButton").PerformClick();
		}

		// The amounts and comments of the transactions, in the order they were made.
		private static List<string> transactions(string pWhere)
		{
			// Each row becomes the amount with two decimals, a space and the comment, e.g. 23 with
			// "Cola" gives "23.00 Cola"; pWhere is placed before ORDER BY, so it is either empty
			// or a whole WHERE clause.
			return SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Amount, Comments FROM SdTransactions " + pWhere + " ORDER BY TransactionID")).Rows
				.Cast<System.Data.DataRow>().Select(r => SdlDB.SQLGetDecimal(r[0]).ToString("0.00") + " " + r[1]).ToList();
		}

		[Fact]
		public void AccountIsChargedTwoProducts()
		{
			RateTests.drinks();
			AccountTests.newAccount("Acme", "10");
			// With the drinks rates set up, the two products come to 23.00 and 11.50, listed in
			// TransactionID order, which is the order they were charged.
			charge(1000, "Cola", "Coke");
			Assert.Equal(new[] { "23.00 Cola", "11.50 Coke" }, transactions("WHERE AccountID = 1000"));
		}

		[Fact]
		public void AReservationsAgentIsChargedOnItsMenu()
		{
			RateTests.drinks();
			AccountTests.newAccount("Acme", "10");
			InvoiceTests.chargedStay("Anna", "Berg", 1, 300m, 1000);
			// Anna's agent (her stay charged to it) is charged a cola on her reservation's menu (Charge, Company).
			Form view = ReservationTests.view(1000);
			// Semper.While hands each SolberexCharge form opened while the menu item runs to the
			// charge helper, so the cola is picked and saved inside the form the menu opened.
			Semper.While("SolberexCharge", f => charge(f, "Cola"), () => ReservationTests.menu(view, "menuItemChgComp"));
			// The stay charged during setup comes first, 300.00 with the room number as its
			// comment, then the cola at 23.00.
			Assert.Equal(new[] { "300.00 101", "23.00 Cola" }, transactions("WHERE AccountID = 1000"));
		}

		// A payment type "Cash", made in its form.
		internal static void cash()
		{
			// Needs no setup; the name and description are both Cash, and pay and the payment and
			// allocation lists find the type by that text.
			Form form = Semper.Open("SolberexPaymentTypes");
			Semper.Type(form, "NameTextBox", "Cash");
			Semper.Type(form, "DescTextBox", "Cash");
			Semper.Click(Semper.OK(form));
		}

		// A payment of the amount on the reservation, by the account (or, without one, its guest) in cash, in
		// SolberexPay as the reservation's menu opens it.
		internal static void pay(int pReservationID, int pAccountID, string pAmount)
		{
			// The form is kept so the test's Dispose closes it; with -1 as pAccountID, the
			// transaction list shows the payment under the guest's title and surname.
			SolberexPay pay = (SolberexPay)ProductTests.keep(new SolberexPay(SdlDB.DBServer.LoadReservation1(pReservationID), pAccountID, 0));
			pay.Show();
			// FindStringExact returns -1 when there is no Cash type, which clears the choice, so
			// cash must have run first.
			Semper.Edit<ComboBox>(pay, "PaymentTypeComboBox", c => c.SelectedIndex = c.FindStringExact("Cash"));
			Semper.Type(pay, "AmountTextBox", pAmount);
			Semper.Find<Button>(pay, "PayButton").PerformClick();
		}

		private static void click(ListView pList, string pText)
		{
			// Single throws unless exactly one item has a subitem with that text; the item is
			// selected and focused before OnClick so the Click handlers see it as the chosen one.
			ListViewItem item = pList.Items.Cast<ListViewItem>().Single(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text == pText));
			item.Selected = item.Focused = true;
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pList, new object[] { EventArgs.Empty });
		}

		private static List<string> rows(ListView pList)
		{
			// Subitem 0, the item's own text, is skipped and the rest are joined by spaces, so an
			// empty subitem shows as a double space in the expected strings.
			return pList.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text))).ToList();
		}

		[Fact]
		public void AccountPaymentIsAllocatedToItsInvoice()
		{
			RateTests.drinks();
			AccountTests.newAccount("Acme", "10");
			cash();
			charge(1000, "Cola", "Coke");
			// The account's charges invoiced, as the invoice forms do.
			SdhInvoice invoice = SdlDB.DBServer.LoadInvoice();
			// The invoice is filled and saved straight through the database server; every
			// transaction in the table, here only the two charges, goes on it.
			invoice.AccountID = 1000;
			invoice.Comments = "Drinks";
			invoice.Transactions = SdlDB.DBServer.GetDataSet1("SELECT TransactionID FROM SdTransactions").Tables[0].Rows.Cast<System.Data.DataRow>()
				.Select(r => { SdhTransaction t = null; SdlDB.DBServer.LoadTransaction1(ref t, SdlDB.SQLGetId(r[0])); return t; }).ToList();
			string error = "";
			Assert.True(SdlDB.DBServer.SaveInvoice(ref invoice, ref error, SdlCache.ActiveUserID));
			// A guest's stay billed to the account, paid in part.
			ReservationTests.rooms("101");
			Form quick = ReservationTests.quickBook(DateTime.Today, 1, 300m);
			ReservationTests.pick(quick, "101");
			ReservationTests.book(quick, "Anna", "Berg");
			// The 20.00 payment is made on reservation 1000 by account 1000, so it becomes money
			// the account can allocate.
			pay(1000, 1000, "20.00");

			Form payments = Semper.Open("SolberexPayments", 1000);
			// The payment list shows the amount with a minus sign in subitem 3; TrimStart removes
			// the sign before comparing.
			Assert.Equal(new[] { "20.00" }, Semper.Find<ListView>(payments, "PayListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text.TrimStart('-')));

			Form allocate = Semper.Open("SolberexPayAllocate", 1000);
			ListView unallocated = Semper.Find<ListView>(allocate, "UnallocListView");
			ListView invoices = Semper.Find<ListView>(allocate, "InvListView");
			Assert.Equal(new[] { "Cash -20.00" }, rows(unallocated));
			// Before anything is allocated, the invoice row's amounts start at 34.50 (23.00 +
			// 11.50) and 0.00, and its last column is 34.50.
			Assert.Equal(new[] { DateTime.Today.ToShortDateString() + " Drinks 34.50 0.00 34.50 0.00 34.50" }, rows(invoices));
			click(unallocated, "Cash");
			click(invoices, "Drinks");
			// Choosing the payment and then the invoice fills in the payment's 20.00, which is
			// less than the 34.50 owed.
			Assert.Equal("20.00", Semper.Find<TextBox>(allocate, "AllocateAmountTextBox").Text);
			// More than the payment is refused.
			Semper.Type(allocate, "AllocateAmountTextBox", "30.00");
			string refused = null;
			// Semper.Click with a form type passes the message box that opens to the lambda, which
			// records its title and text as "title: text".
			Semper.Click(Semper.Find<Button>(allocate, "AllocateButton"), "MessageBoxForm", m => refused = m.Text + ": " + ReservationTests.text(m));
			Assert.Equal("Allocate Payment: More than is left of the payment may not be allocated !", refused);
			Semper.Type(allocate, "AllocateAmountTextBox", "20.00");
			Semper.Find<Button>(allocate, "AllocateButton").PerformClick();
			// Once fully allocated, the payment leaves the unallocated list, the invoice's
			// allocated column goes from 0.00 to -20.00, and its last column from 34.50 to 14.50.
			Assert.Empty(rows(unallocated));
			Assert.Equal(new[] { DateTime.Today.ToShortDateString() + " Drinks 34.50 0.00 34.50 -20.00 14.50" }, rows(invoices));

			// Seen again: the invoice owes the rest.
			allocate = Semper.Open("SolberexPayAllocate", 1000);
			Assert.Equal(new[] { DateTime.Today.ToShortDateString() + " Drinks 34.50 0.00 34.50 -20.00 14.50" }, rows(Semper.Find<ListView>(allocate, "InvListView")));
			// More than the invoice owes is refused, though the payment holds it.
			pay(1000, 1000, "20.00");
			allocate = Semper.Open("SolberexPayAllocate", 1000);
			click(Semper.Find<ListView>(allocate, "UnallocListView"), "Cash");
			click(Semper.Find<ListView>(allocate, "InvListView"), "Drinks");
			Semper.Type(allocate, "AllocateAmountTextBox", "20.00");
			refused = null;
			Semper.Click(Semper.Find<Button>(allocate, "AllocateButton"), "MessageBoxForm", m => refused = m.Text + ": " + ReservationTests.text(m));
			// The refusal shows the same message as for exceeding the payment, though here the
			// limit is the invoice's remaining 14.50 rather than the new 20.00.
			Assert.Equal("Allocate Payment: More than is left of the payment may not be allocated !", refused);
		}

		// The balances of the reservations.
		private static decimal[] balances(params int[] pReservationIDs)
		{
			// Returns one balance per ID in the order given, so the asserts compare them by
			// position.
			return pReservationIDs.Select(r => SdlDB.DBServer.CalculateReservationBalance(r)).ToArray();
		}

		[Fact]
		public void ChargeIsMovedToAnotherRoomOfTheGroup()
		{
			ReservationTests.rooms("101", "102");
			Form quick = ReservationTests.quickBook(DateTime.Today, 1, 300m);
			// The 2 put in row 0, column 7 of the availability grid and applied by Refresh books
			// two rooms as one group, as the group's two reservations read back show.
			Semper.Find<DataGrid>(quick, "AvailDatagrid")[0, 7] = 2;
			Semper.Find<Button>(quick, "buttonRefresh").PerformClick();
			ReservationTests.book(quick, "Carl", "Dahl");
			Form checkIn = Semper.Open("SolberexQuickCheckIn");
			Semper.Find<Button>(checkIn, "SelectButton").PerformClick();
			// Every question the check-in asks is answered No.
			ReservationTests.messages(Semper.Find<Button>(checkIn, "CheckInButton").PerformClick, m => "No");
			// The master is the group folio of reservation 1000's group, and the other is the
			// single reservation with a different ID; the master carries both rooms' stays, 2 ×
			// 300.00 = 600.00.
			int master = SdlDB.DBServer.GetGroupReservations(1000)[0].GroupReservationFolio;
			int other = SdlDB.DBServer.GetGroupReservations(1000).Single(r => r.ReservationID != master).ReservationID;
			Assert.Equal(new[] { 600m, 0m }, balances(master, other));

			// A transaction on no reservation is refused; one of the master is moved to the other room.
			Assert.Equal(new[] { "There is no reservation chosen !" }, ReservationTests.messages(() => Semper.Open("SolberexTransferForm", 999), m => "OK"));
			// The ID 999 tried above matches no transaction; the form reports that and is
			// dismissed with OK. The first transaction of the master's group is the one moved.
			int tranID = SdlDB.DBServer.GetReservationGroupTransactions(null, master)[0].TransactionID;
			Form transfer = Semper.Open("SolberexTransferForm", tranID);
			ListView list = Semper.Find<ListView>(transfer, "ReservationlistView");
			// Only the other room of the group is offered as a target, not the master itself.
			Assert.Equal(new[] { other.ToString() }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			// Pressing OK before any item is selected shows this prompt.
			Assert.Equal(new[] { "Please select the reservation to move the transaction to first !" }, ReservationTests.messages(Semper.OK(transfer).PerformClick));
			list.Items[0].Selected = list.Items[0].Focused = true;
			Semper.OK(transfer).PerformClick();
			// Moving one 300.00 charge leaves 300.00 on each reservation.
			Assert.Equal(new[] { 300m, 300m }, balances(master, other));
		}

		[Fact]
		public void TransactionsOfTodayAreListedWithTheirTotals()
		{
			RateTests.drinks();
			AccountTests.newAccount("Acme", "10");
			cash();
			charge(1000, "Cola", "Coke");
			ReservationTests.rooms("101");
			Form quick = ReservationTests.quickBook(DateTime.Today, 1, 300m);
			ReservationTests.pick(quick, "101");
			ReservationTests.book(quick, "Anna", "Berg");
			// With -1 as the account, the payment is made by the guest, listed below with "Mr."
			// and the surname.
			pay(1000, -1, "50.00");

			Form form = Semper.Open("SolberexTransactions");
			// The totals stay empty until a period is chosen.
			Assert.Equal("", Semper.Find<TextBox>(form, "ChargesTextBox").Text);
			// Choosing Day lists today's transactions; each row is compared with its first three
			// space-separated words dropped.
			Semper.Edit<RadioButton>(form, "DayRadioButton", r => r.Checked = true);
			// Each: its folio, who, product or payment type, comments and amount.
			Assert.Equal(new[] { "Acme Cola Cola 23.00", "Acme Coke Coke 11.50", "1000 Mr. Berg Cash 50.00" },
				rows(Semper.Find<ListView>(form, "TransactsListView")).Select(r => string.Join(" ", r.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(3))));
			// Charges total 34.50 (23.00 + 11.50) and payments -50.00, each shown with R in front.
			Assert.Equal(new[] { "R34.50", "R-50.00" }, new[] { "ChargesTextBox", "PaymentsTextBox" }.Select(b => Semper.Find<TextBox>(form, b).Text));
		}

		[Fact]
		public void DepositIsTrackedAndPaidInPart()
		{
			// The venue's deposit is set to 50 percent before the booking, which starts in three
			// days and lasts two nights at 300.00.
			Form venue = Semper.Open("SolberexVenueForm");
			VenueTests.show(venue, "TabDeposits");
			Semper.Type(venue, "PercTextBox", "50");
			VenueTests.save(venue);
			cash();
			ReservationTests.rooms("101");
			Form quick = ReservationTests.quickBook(DateTime.Today.AddDays(3), 2, 300m);
			ReservationTests.pick(quick, "101");
			ReservationTests.book(quick, "Anna", "Berg");

			Form track = Semper.Open("SolberexAccountTrack");
			ListView list = Semper.Find<ListView>(track, "DetailsListView");
			string arrival = DateTime.Today.AddDays(3).ToShortDateString(), departure = DateTime.Today.AddDays(5).ToShortDateString();
			// Before recalculation the due date is DateTime.MinValue and every amount is 0.00; the
			// double space after the name is an empty column.
			Assert.Equal(new[] { "Guest Anna Berg  " + arrival + " " + DateTime.MinValue.ToShortDateString() + " 0.00 0.00 0.00 " + departure }, rows(list));
			// Recalculated, the deposit asked is half the stay, due on arrival; paid in part, the rest is outstanding.
			Semper.Answer(Semper.Find<Button>(track, "RecalcButton"), "Yes");
			// Worked: 2 × 300.00 = 600.00, half of which is 300.00; the outstanding amount is
			// 300.00 until something is paid.
			Assert.Equal(new[] { "Guest Anna Berg  " + arrival + " " + arrival + " 300.00 0.00 300.00 " + departure }, rows(list));
			// Payment is pressed with the row selected and focused; the payment form it opens is
			// filled in inside the lambda.
			list.Items[0].Selected = list.Items[0].Focused = true;
			Semper.Click(Semper.Find<Button>(track, "PaymentButton"), "SolberexPay", f =>
			{
				Semper.Edit<ComboBox>(f, "PaymentTypeComboBox", c => c.SelectedIndex = c.FindStringExact("Cash"));
				Semper.Type(f, "AmountTextBox", "100.00");
				Semper.Find<Button>(f, "PayButton").PerformClick();
			});
			// The 100.00 paid shows as -100.00, leaving 300.00 − 100.00 = 200.00 outstanding,
			// which the label totals.
			Assert.Equal(new[] { "Guest Anna Berg  " + arrival + " " + arrival + " 300.00 -100.00 200.00 " + departure }, rows(list));
			Assert.Equal("Total Outstanding : 200.00", Semper.Find<Label>(track, "OutstandingLabel").Text);
		}

		[Fact]
		public void StayChargesLeftWithoutTheirReservationAreReversed()
		{
			ReservationTests.rooms("101", "102");
			Form quick = ReservationTests.quickBook(DateTime.Today, 1, 300m);
			Semper.Find<DataGrid>(quick, "AvailDatagrid")[0, 7] = 2;
			Semper.Find<Button>(quick, "buttonRefresh").PerformClick();
			ReservationTests.book(quick, "Carl", "Dahl");
			int master = SdlDB.DBServer.GetGroupReservations(1000)[0].GroupReservationFolio;
			int other = SdlDB.DBServer.GetGroupReservations(1000).Single(r => r.ReservationID != master).ReservationID;
			// Before the room is taken off, the master holds both rooms' stays, 2 × 300.00.
			Assert.Equal(600m, SdlDB.DBServer.CalculateReservationBalance(master));
			// The other room's booking taken off (as the main program's cancellation does): its stay stays charged on the master.
			SdhReservation res = SdlDB.DBServer.LoadReservation1(other);
			res.IsActive = false;
			Assert.True(SdlDB.DBServer.SaveReservation(ref res, SdlCache.ActiveUserID));

			Form check = Semper.Open("SolberexCheckCharges");
			// The deactivated room's 300.00 stay is the one transaction found.
			Assert.StartsWith("There are 1 transactions without reservations.", Semper.Find<Label>(check, "DescriptionLabel").Text);
			// Fix starts disabled; after the report it can be pressed, as its caption returned
			// below shows.
			Assert.False(Semper.Find<Button>(check, "FixTransButton").Enabled);
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(check, "ReportButton")));
			// The charge in a workbook, under its heading, its amount in the column's format.
			IXLWorksheet sheet = Semper.Sheet("Transactions without reservations");
			// Row 3 holds the headings and row 4 the first transaction, whose amount is in column
			// 9.
			Assert.Equal("Amount", sheet.Cell(3, 9).GetString());
			Assert.Equal(300m, sheet.Cell(4, 9).GetValue<decimal>());
			Assert.Equal("0.00", sheet.Cell(4, 9).Style.NumberFormat.Format);
			Assert.Equal("Fix Transactions", Semper.Click(Semper.Find<Button>(check, "FixTransButton")));
			// Fixing reverses the 300.00 charge, so the master's balance drops from 600.00 to
			// 300.00.
			Assert.Equal(300m, SdlDB.DBServer.CalculateReservationBalance(master));
			// Opened again, the check finds nothing left.
			check = Semper.Open("SolberexCheckCharges");
			Assert.Equal("There are 0 transactions without reservations.", Semper.Find<Label>(check, "DescriptionLabel").Text);
		}

		[Fact]
		public void CardPaymentIsDeclinedWithoutATerminal()
		{
			// The switch is opened for 250; with no terminal attached, Process shows a single
			// decline message.
			Form card = Semper.Open("SolberexBankSwitch", 250);
			Assert.Equal(new[] { "No card terminal answers: the payment is declined.\r\n" }, ReservationTests.messages(Semper.Find<Button>(card, "ProcessButton").PerformClick));
			try
			{
				// A terminal that the test attaches approves only where the test says so.
				BankSwitchTerminal.Attached = new BankSwitchTerminal();
				Semper.Find<Button>(card, "ProcessButton").PerformClick();
				// The test terminal declines while Approves is unset: Success stays false and the
				// status shows the send and the decline.
				Assert.False(((SolberexBankSwitch)card).Success);
				Assert.Contains("Card payment of 250.00 sent.\r\nDeclined.", Semper.Find<TextBox>(card, "StatusTextBox").Text);
				BankSwitchTerminal.Attached.Approves = true;
				// The card's form closed without OK: nothing is sent.
				string status = Semper.Find<TextBox>(card, "StatusTextBox").Text;
				Semper.Click(Semper.Find<Button>(card, "ManualButton"), "SolberexSwitchManual", f => { });
				Assert.False(((SolberexBankSwitch)card).Success);
				Assert.Equal(status, Semper.Find<TextBox>(card, "StatusTextBox").Text);
				// With Approves set, Process succeeds and the Process button is then disabled.
				Semper.Find<Button>(card, "ProcessButton").PerformClick();
				Assert.True(((SolberexBankSwitch)card).Success);
				Assert.False(Semper.Find<Button>(card, "ProcessButton").Enabled);
			}
			finally
			{
				// Attached is static, so it is cleared in finally even when an assert fails,
				// leaving later tests with no terminal.
				BankSwitchTerminal.Attached = null;
			}
		}

		[Fact]
		public void VCSPaymentIsDeclined()
		{
			ReservationTests.rooms("101");
			Form quick = ReservationTests.quickBook(DateTime.Today, 1, 300m);
			ReservationTests.pick(quick, "101");
			ReservationTests.book(quick, "Anna", "Berg");
			SolberexVCSPayment vcs = (SolberexVCSPayment)Semper.Open("SolberexVCSPayment", 1000);
			// The reference starts with V1-R followed by reservation ID 1000.
			Assert.StartsWith("V1-R1000-", vcs.Reference);
			Semper.Find<Button>(vcs, "OKButton").PerformClick();
			// Pressing OK on its own leaves PaymentAccepted false.
			Assert.False(vcs.PaymentAccepted);
		}

		[Fact]
		public void ChargesAreTaxedAgainAfterAChangeOfVat()
		{
			RateTests.drinks();
			AccountTests.newAccount("Acme", "10");
			charge(1000, "Cola", "Coke");
			Form tax = Semper.Open("SolberexTransactionTax");
			// Right after charging, nothing needs correcting and Run is disabled.
			Assert.Equal("There are no transactions to correct.", Semper.Find<RichTextBox>(tax, "richTextBox").Text);
			Assert.False(Semper.Find<Button>(tax, "RunButton").Enabled);

			Form vat = Semper.Open("SolberexUpdateVat");
			Semper.Type(vat, "textBoxOldTaxPercentage", "15");
			Semper.Type(vat, "textBoxNewTaxPercentage", "16");
			// Every message box the VAT update raises is dismissed with its OK button.
			Semper.While("MessageBoxForm", m => m.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick(), Semper.Find<Button>(vat, "buttonUpdateTaxPercentages").PerformClick);
			tax = Semper.Open("SolberexTransactionTax");
			// Both charges are now reported as needing correction.
			Assert.StartsWith("There are 2 transactions to correct.", Semper.Find<RichTextBox>(tax, "richTextBox").Text);
			Semper.Find<Button>(tax, "RunButton").PerformClick();
			Assert.EndsWith("There are no transactions to correct.", Semper.Find<RichTextBox>(tax, "richTextBox").Text);
			// Recomputed as VAT included in the price at 16 percent: 23.00 × 16 / 116 = 3.17 and
			// 11.50 × 16 / 116 = 1.59, each rounded to cents.
			Assert.Equal(new[] { "3.17|16", "1.59|16" }, SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Tax1, Tax1Perc FROM SdTransactions ORDER BY TransactionID")).Rows.Cast<System.Data.DataRow>()
				.Select(r => SdlDB.SQLGetDecimal(r[0]) + "|" + r[1]));
		}

		// A commission of the amount posted on the reservation to its guest, in SolberexExpense as the reservation's menu opens it.
		private static void commission(int pReservationID, string pAmount)
		{
			// Built directly and kept so Dispose closes it; FindStringExact returns -1 when no
			// Commission type is offered, which clears the choice.
			SolberexExpense expense = (SolberexExpense)ProductTests.keep(new SolberexExpense(SdlDB.DBServer.LoadReservation1(pReservationID), -1));
			expense.Show();
			Semper.Edit<ComboBox>(expense, "ExpenseTypeComboBox", c => c.SelectedIndex = c.FindStringExact("Commission"));
			Semper.Type(expense, "AmountTextBox", pAmount);
			Semper.Find<Button>(expense, "SaveButton").PerformClick();
		}

		// The room booked by the agent Tours (in QuickBook, at a custom rate) for a new guest.
		private static void bookedByTours(string pRoom)
		{
			Form quick = Semper.Open("QuickBook");
			// The chooser's AccountListView must hold exactly one item with the text Tours, or
			// Single throws.
			Semper.Click(Semper.Find<Button>(quick, "BookByChangeButton"), "SolberexAccountsContacts", f =>
			{
				ListView accounts = Semper.Find<ListView>(f, "AccountListView");
				ListViewItem tours = accounts.Items.Cast<ListViewItem>().Single(i => i.Text == "Tours");
				tours.Selected = tours.Focused = true;
				Semper.Find<Button>(f, "SelectButton").PerformClick();
			});
			Semper.Click(Semper.Find<Button>(quick, "buttonCustom"), "SolberexCustomRate", f =>
			{
				ProductTests.keep(f);
				// Row 1, column 1 of the rates grid gets 300, then OK is pressed on the
				// custom-rate form.
				Semper.Find<DataGrid>(f, "RatesDataGrid")[1, 1] = 300m;
				Semper.OK(f).PerformClick();
			});
			ReservationTests.pick(quick, pRoom);
			ReservationTests.book(quick, "Carl", "Dahl");
		}

		[Fact]
		public void CommissionsAreLinkedToTheirAgents()
		{
			AccountTests.newAccount("Tours", "10", pType: "Travel Agent");
			ReservationTests.rooms("101", "102");
			Form quick = ReservationTests.quickBook(DateTime.Today, 1, 300m);
			ReservationTests.pick(quick, "101");
			ReservationTests.book(quick, "Anna", "Berg");
			// Reservation 1000 is booked with no agent and 1001 by the agent account.
			bookedByTours("102");
			commission(1000, "20.00");
			commission(1001, "30.00");

			Form form = Semper.Open("SolberexCommissionFix");
			ListView list = Semper.Find<ListView>(form, "TransListView");
			// Each row holds the reservation, the agent name (blank for the first row), the
			// account ID (-1 there, 1000 for the agent account) and the negative amount.
			Assert.Equal(new[] { "1000  -1 -20.00", "1001 Tours 1000 -30.00" }, list.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
			// The guest's commission assigned to Tours (the agent chosen) too; the commission linked already is kept.
			list.Items[0].Selected = list.Items[1].Selected = true;
			Semper.Edit<ComboBox>(form, "AccountComboBox", c => c.SelectedIndex = c.FindStringExact("Tours"));
			Semper.Find<Button>(form, "AssignButton").PerformClick();
			// After Assign, the first row shows the agent and its account 1000.
			Assert.Equal("1000 Tours 1000", list.Items[0].Text + " " + list.Items[0].SubItems[1].Text + " " + list.Items[0].SubItems[2].Text);
			Semper.Find<Button>(form, "LinkButton").PerformClick();
			// Link writes the account onto the transactions: both rows with ExpenseTypeID 2 now
			// carry 1000.
			Assert.Equal(new[] { "1000 -20.00", "1000 -30.00" }, SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT AccountID, Amount FROM SdTransactions WHERE ExpenseTypeID = 2 ORDER BY TransactionID")).Rows
				.Cast<System.Data.DataRow>().Select(r => SdlDB.SQLGetId(r[0]) + " " + SdlDB.SQLGetDecimal(r[1]).ToString("0.00")));
			// With every commission linked, a newly opened fix form lists none.
			Assert.Empty(Semper.Find<ListView>(Semper.Open("SolberexCommissionFix"), "TransListView").Items);
		}

		// A commission of the amount posted on the reservation, linked to its agent in SolberexCommissionFix.
		private static void linkedCommission(int pReservationID, string pAmount)
		{
			commission(pReservationID, pAmount);
			// The fix form is opened only to press Link.
			Semper.Find<Button>(Semper.Open("SolberexCommissionFix"), "LinkButton").PerformClick();
		}

		// Whether the grid's row shows its first column ticked: the dark pixels of a tick drawn in the middle of the cell.
		private static bool ticked(DataGrid pGrid, int pRow)
		{
			// The cell bounds are in grid coordinates, which match the bitmap because the whole
			// grid is drawn at 0,0.
			System.Drawing.Rectangle cell = pGrid.GetCellBounds(pRow, 0);
			using (System.Drawing.Bitmap grid = new System.Drawing.Bitmap(pGrid.Width, pGrid.Height))
			{
				pGrid.DrawToBitmap(grid, new System.Drawing.Rectangle(0, 0, pGrid.Width, pGrid.Height));
				// Scans an 8 × 8 square of offsets -4 to 3 around the cell's centre; any pixel
				// with brightness below 0.3 counts as part of the tick.
				return Enumerable.Range(-4, 8).Any(x => Enumerable.Range(-4, 8).Any(y => grid.GetPixel(cell.X + cell.Width / 2 + x, cell.Y + cell.Height / 2 + y).GetBrightness() < 0.3f));
			}
		}

		private static decimal[] commissionTaxes()
		{
			// Returns the taxes of the rows with ExpenseTypeID 2 in TransactionID order, so they
			// line up with the commissions in the order posted.
			return SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Tax1 FROM SdTransactions WHERE ExpenseTypeID = 2 ORDER BY TransactionID")).Rows.Cast<System.Data.DataRow>().Select(r => SdlDB.SQLGetDecimal(r[0])).ToArray();
		}

		[Fact]
		public void CommissionsAreTaxedAsTheirAgentIs()
		{
			AccountTests.newAccount("Tours", "10", pType: "Travel Agent");
			ReservationTests.rooms("101");
			bookedByTours("101");
			Form tax = Semper.Open("SolberexCommissionTax");
			// Before any commission exists there is nothing to correct and Run is disabled.
			Assert.Equal("There are no commission transactions to correct.", Semper.Find<RichTextBox>(tax, "richTextBox").Text);
			Assert.False(Semper.Find<Button>(tax, "RunButton").Enabled);
			// The agent is taxed: its commission carries VAT.
			linkedCommission(1000, "30.00");
			// Refresh reads the transactions again, so the form opened earlier sees the new
			// commission.
			Semper.Find<Button>(tax, "RefreshButton").PerformClick();
			Assert.StartsWith("There are 1 commission transactions to correct.", Semper.Find<RichTextBox>(tax, "richTextBox").Text);
			Semper.Find<Button>(tax, "RunButton").PerformClick();
			// Worked: 30.00 × 15 / 115 = 3.91 once rounded, negative like the commission itself.
			Assert.Equal(new[] { -3.91m }, commissionTaxes());

			// Not taxed any more (Agents Tax: its tick, shown, clicked off and saved): the commissions carry none.
			linkedCommission(1000, "20.00");
			Semper.Click(Semper.Find<Button>(tax, "AgentButton"), "SolberexAgentsTax", f =>
			{
				DataGrid agents = Semper.Find<DataGrid>(f, "AccountDataGrid");
				// The agent starts ticked, as read from the drawn grid.
				Assert.True(ticked(agents, 0));
				System.Drawing.Rectangle tick = agents.GetCellBounds(0, 0);
				// The cell's centre is clicked three times; the assert that follows reads the
				// result from the drawing.
				for (int click = 0; click < 3; click++)
					Semper.ClickAt(agents, tick.X + tick.Width / 2, tick.Y + tick.Height / 2);
				Assert.False(ticked(agents, 0));
				string saved = null;
				// Save is clicked by position, and the title of the message box that follows is
				// recorded.
				Semper.While("MessageBoxForm", m => saved = m.Text, () => Semper.ClickAt(Semper.Find<Button>(f, "SaveButton"), 5, 5));
				Assert.Equal("Save", saved);
			});
			Semper.Find<Button>(tax, "RefreshButton").PerformClick();
			Assert.StartsWith("There are 1 commission transactions to correct.", Semper.Find<RichTextBox>(tax, "richTextBox").Text);
			Semper.Find<Button>(tax, "RunButton").PerformClick();
			// Both commissions end with 0 tax, including the one taxed before.
			Assert.Equal(new[] { 0m, 0m }, commissionTaxes());
		}

		[Fact]
		public void PaymentIsMovedToAnOpenTable()
		{
			AccountTests.newAccount("Acme", "10");
			cash();
			ReservationTests.rooms("101");
			Form quick = ReservationTests.quickBook(DateTime.Today, 1, 300m);
			ReservationTests.pick(quick, "101");
			ReservationTests.book(quick, "Anna", "Berg");
			pay(1000, 1000, "20.00");
			// The 20.00 paid leaves the reservation at -20.00.
			Assert.Equal(-20m, SdlDB.DBServer.CalculateReservationBalance(1000));
			// The POS's tables (another program), as it makes them: one with a sale of 50.00, one empty, one closed.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdPOSTabs (POSTabID, Name, Covers, Closed) VALUES (1, 'Table 5', 2, 0), (2, 'Table 7', 4, 0), (3, 'Bar', 1, 1)");
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdTransactions (VenueID, Amount, POSTabID, DateEffective) VALUES (1, 50, 1, '" + DateTime.Today.ToString("yyyy-MM-dd") + "')");

			Form form = Semper.Open("SolberexOpenTables", 1000);
			ListView payments = Semper.Find<ListView>(form, "UnallocListView"), tables = Semper.Find<ListView>(form, "TablesListView");
			Assert.Equal(new[] { "Cash -20.00" }, rows(payments));
			// Only the open tables are listed, as covers and sales: 2 with 50.00 and 4 with 0.00;
			// the closed one is absent.
			Assert.Equal(new[] { "2 50.00", "4 0.00" }, rows(tables));
			payments.Items[0].Selected = payments.Items[0].Focused = true;
			// Selecting the payment shows its 20.00 as the balance to allocate.
			Assert.Equal("20.00", Semper.Find<TextBox>(form, "PayBalanceTextBox").Text);
			// Two tables chosen are refused; one is paid.
			Assert.Equal(new[] { "Payment can only be allocated to one table !" }, ReservationTests.messages(() => tables.Items[0].Selected = tables.Items[1].Selected = true, m => "OK"));
			// After the two-table choice is refused Allocate is disabled; it can be used again
			// once a single table remains.
			Assert.False(Semper.Find<Button>(form, "AllocateButton").Enabled);
			tables.Items[1].Selected = false;
			Assert.Equal("Allocate Complete", Semper.Click(Semper.Find<Button>(form, "AllocateButton")));
			// Allocating shows its completion message and closes the form.
			Assert.True(form.IsDisposed);

			form = Semper.Open("SolberexOpenTables", 1000);
			Assert.Empty(rows(Semper.Find<ListView>(form, "UnallocListView")));
			// The first table shows 50.00 − 20.00 = 30.00, and the reservation's -20.00 balance is
			// back to 0.
			Assert.Equal(new[] { "2 30.00", "4 0.00" }, rows(Semper.Find<ListView>(form, "TablesListView")));
			Assert.Equal(0m, SdlDB.DBServer.CalculateReservationBalance(1000));
		}
	}
}
