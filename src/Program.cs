using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SdlBase;

namespace WelroVex
{
	// The start of WelroVex: opens the database of the setting "Database" (made from Schema.sql when
	// it is missing), signs in its super user and shows the main window, one entry a top-level form.
	// "WelroVex.exe <FormClass> [number]" opens that one form at once and ends when it closes.
	public static class Program
	{
		// The top-level forms, each opened as the main program opens it: given a record number
		// it edits that record, given none (-1) it adds one.
		public static readonly SortedDictionary<string, Func<int, Form>> Entries = new SortedDictionary<string, Func<int, Form>>
		{
			{ "SolberexReservationTypes", n => n < 0 ? new SolberexReservationTypes() : new SolberexReservationTypes(0, n) },
			{ "SolberexReservationReasons", n => n < 0 ? new SolberexReservationReasons() : new SolberexReservationReasons(0, n) },
			{ "SolberexExpenseTypes", n => new SolberexExpenseTypes(0, n) },
			{ "SolberexPaymentTypes", n => n < 0 ? new SolberexPaymentTypes() : new SolberexPaymentTypes(0, n) },
			{ "SulCashDenominations", n => new SulCashDenominations(0, n) },
			{ "SolberexLeviesSetup", n => n < 0 ? new SolberexLeviesSetup() : new SolberexLeviesSetup(0, n) },
			{ "TerminalSetup", n => new TerminalSetup(0, n) },
			{ "SellingOptionsSetup", n => new SellingOptionsSetup(0, n) },
			// A set-up option of the function sheets is a quantity (type 2) or, from the second entry, a time (type 1).
			{ "SolberexConferenceSetup", n => new SolberexConferenceSetup(n > 0 ? SdlDB.DBServer.LoadConferenceSetup(n).ConferenceSetupTypeID : 2, n) },
			{ "SolberexConferenceSetup/Time", n => new SolberexConferenceSetup(1, n) },
			{ "SolberexConferenceType", n => n < 0 ? new SolberexConferenceType() : new SolberexConferenceType(0, n) },
			{ "SulAttractions", openAttraction },
			// A POS revenue centre (its number), allocated to accommodation or conferences, or (POS) renamed and allocated to POS.
			{ "AllocatedAccomRevenue", n => new AllocatedAccomRevenue(1, n) },
			{ "AllocatedAccomRevenue/POS", n => new AllocatedAccomRevenue(2, n) },
			{ "SulTimeAndAttendance", n => new SulTimeAndAttendance() },
			{ "SolberexGLCodes", n => new SolberexGLCodes() },
			{ "SolberexAutomateCorrespondence", n => new SolberexAutomateCorrespondence() },
			{ "SolberexUser", n => n < 0 ? new SolberexUser() : new SolberexUser(n) },
			{ "SulSemperSupport", n => new SulSemperSupport() },
			// The activity log: of all records, or of the record of that number.
			{ "SulActivityLog", n => n < 0 ? new SulActivityLog() : new SulActivityLog(n) },
			// C. Products, types and rates
			{ "ExtraProductSetup", n => new ExtraProductSetup() },
			// A sub-category (its number) of its product type; a new one is given its product type with the form's Change.
			{ "SubCategorySetup", n => new SubCategorySetup(n, n > 0 ? SdlCache.GetSubCategory(n).ProductTypeID : -1) },
			// Rooms (24-hour room types) merged into a room with no bookings, or (Products) other products merged.
			{ "SolberexMergeProducts", n => new SolberexMergeProducts(true) },
			{ "SolberexMergeProducts/Products", n => new SolberexMergeProducts(false) },
			// The status of a room (its number): nothing in the program opens it, its callers only refresh it.
			{ "SolberexProductStatuses", n => new SolberexProductStatuses(n) },
			{ "SulProductsList", n => { SulProductsList list = new SulProductsList() { Dock = DockStyle.Fill }; list.doPaintList(); return host(list, "Products"); } },
			{ "SolberexUpdateVat", n => new SolberexUpdateVat() },
			// The venue's tree: a branch or a package node (its number; none for a new one), product types
			// (or room types) and products picked to be added to it.
			{ "SolberexTreeViewPropertiesForm", SolberexTreeEntries.openBranch },
			{ "SolberexTreeViewPackagesForm", SolberexTreeEntries.openPackage },
			{ "SolberexTreeViewProductTypesForm", n => SolberexTreeEntries.openProductTypes(false) },
			{ "SolberexTreeViewProductTypesForm/Accommodation", n => SolberexTreeEntries.openProductTypes(true) },
			{ "SolberexTreeViewProductsForm", n => SolberexTreeEntries.openProducts() },
			// The amounts of a room type (its number) on the venue's default rate over the next two weeks.
			{ "SolberexRateDetails", n => new SolberexRateDetails(SdlCache.ActiveVenueDefaultRateNameID, n, DateTime.Today, DateTime.Today.AddDays(14)) },
			{ "SulPosRateRules", n => new SulPosRateRules() },
			// The price asked for a product (its number) that is sold at a price given when it is charged.
			{ "SolberexAskPrice", n => new SolberexAskPrice(n) },
			// D. Contacts, accounts, notes and profiles
			{ "SolberexContactsSearch", n => new SolberexContactsSearch() },
			{ "SolberexMergeContacts", n => new SolberexMergeContacts() },
			{ "SolberexDeleteContacts", n => new SolberexDeleteContacts() },
			{ "SolberexCleanContacts", n => new SolberexCleanContacts() },
			{ "SolberexMergeAccounts", n => new SolberexMergeAccounts() },
			{ "SulProfileEdit", n => new SulProfileEdit() },
			{ "SulSearchProfiles", n => openSearchProfiles() },
			// A Booking.com review (its survey number); the form tells itself when it is none.
			{ "FennolioReviewForm", n => whenShown(new FennolioReviewForm(n), f => f.DoShow) },
			// The contact search, the accounts list and the notes, which the reservation and purchasing forms
			// and the main program's menu open: here they are opened at once too.
			{ "SolberexSearchContactForm", n => new SolberexSearchContactForm("", "") },
			{ "SolberexAccountsContacts", n => new SolberexAccountsContacts() },
			{ "SulNotesForm", n => new SulNotesForm() },
			{ "SulNotesForm/Reminders", n => new SulNotesForm(true) },
			// E. Reservations
			{ "QuickBook", n => new QuickBook() },
			{ "SolberexQuickCheckIn", n => new SolberexQuickCheckIn() },
			{ "SolberexQuickCheckOut", n => new SolberexQuickCheckOut() },
			{ "SolberexNoShow", n => new SolberexNoShow() },
			{ "SolberexCancelledRes", n => new SolberexCancelledRes(false) },
			{ "SolberexCancelledRes/Conferences", n => new SolberexCancelledRes(true) },
			{ "SolberexAvailability", n => new SolberexAvailability() },
			{ "SolberexReminders", n => new SolberexReminders() },
			{ "SolberexOnlineReservations", n => new SolberexOnlineReservations() },
			// The forms of a reservation (its number): cancelled as its menu cancels it (its payments applied on
			// SolberexCancelReservation), split, moved, copied, its rates by night, its foreign currency's rate.
			{ "SolberexCancelReservation", n => SulReservationEntries.reservation(n, SulReservationEntries.cancel) },
			{ "SolberexSplitRoom", n => SulReservationEntries.reservation(n, res => new SolberexSplitRoom(res)) },
			{ "SulMoveRes", n => new SulMoveRes(SdlDB.DBServer.LoadReservation1(n)) },
			{ "SulCopyRes", n => new SulCopyRes(n, null) },
			{ "RatePerDayForm", n => SulReservationEntries.reservation(n, SulReservationEntries.ratePerDay) },
			{ "ApplyExchangeRateForm", n => SulReservationEntries.reservation(n, res => whenShown(new ApplyExchangeRateForm(res), f => f.Reservation != null)) },
			// A conference (its number) copied; the conferences a group (its number) may be added to.
			{ "SulCopyConf", n => new SulCopyConf(n, null) },
			{ "SulConfList", n => SulReservationEntries.confList(n) },
			// A reservation, or a group, as the calendar shows it with its menu.
			{ "SulCustomContextMenu", n => SulReservationEntries.reservation(n, res => new SulReservationMenuForm(res.ReservationID, false)) },
			{ "SulGroupCustomContextMenu", n => SulReservationEntries.reservation(n, res => new SulReservationMenuForm(res.GroupReservationFolio > 0 ? res.GroupReservationFolio : res.ReservationID, true)) },
			{ "TimeEditingControl", n => SulReservationEntries.timeGrid() },
			// F. Invoices, payments and transactions
			// The transactions of a reservation (its number) not yet invoiced, invoiced to its guest, or (Account) to its agent's account.
			{ "SolberexInvoiceCreate", n => SulInvoiceEntries.create(n, false) },
			{ "SolberexInvoiceCreate/Account", n => SulInvoiceEntries.create(n, true) },
			// A new invoice of a reservation's transactions (its number) to its guest, its agent, another guest, its group; or of an account's (its number).
			{ "SolberexInvoiceNew", n => SulInvoiceEntries.invoiceNew(n, SdlBase.SemperWCF.Enums.InvResp.Contact) },
			{ "SolberexInvoiceNew/Agent", n => SulInvoiceEntries.invoiceNew(n, SdlBase.SemperWCF.Enums.InvResp.Agent) },
			{ "SolberexInvoiceNew/Other", n => SulInvoiceEntries.invoiceNew(n, SdlBase.SemperWCF.Enums.InvResp.Other) },
			{ "SolberexInvoiceNew/Group", n => SulInvoiceEntries.invoiceNew(n, SdlBase.SemperWCF.Enums.InvResp.Group) },
			{ "SolberexInvoiceNew/Account", SulInvoiceEntries.invoiceNewAccount },
			// The invoices found (the one of the number typed), or (CasualSales) those of casual sales; the activity log opens it too.
			{ "SolberexInvoiceSearch", n => n > 0 ? new SolberexInvoiceSearch(n) : new SolberexInvoiceSearch() },
			{ "SolberexInvoiceSearch/CasualSales", n => new SolberexInvoiceSearch(true) },
			{ "SolberexUninvoiced", n => new SolberexUninvoiced() },
			// The options of an invoice (its number), or of a pro forma invoice of a reservation (its number).
			{ "SolberexInvoiceOptions", n => SulInvoiceEntries.options(n, SdlBase.SemperWCF.Enums.invType.INVOICE) },
			{ "SolberexInvoiceOptions/Proforma", n => SulInvoiceEntries.options(n, SdlBase.SemperWCF.Enums.invType.PROFORMA) },
			// The pro forma invoice of a reservation (its number) to its guest, or to its agent's account; of a conference (its number).
			{ "SolberexInvoiceProforma", n => SulInvoiceEntries.proforma(n, false) },
			{ "SolberexInvoiceProforma/Account", n => SulInvoiceEntries.proforma(n, true) },
			{ "SolberexInvoiceProforma/Conference", n => new SolberexInvoiceProforma(n, new SdlBase.SemperWCF.Structs.BillAccount(), true) },
			{ "SolberexInvoiceLayout", n => new SolberexInvoiceLayout() },
			{ "ConfInvoiceLayoutForm", n => new ConfInvoiceLayoutForm() },
			// A credit note of lines of an invoice (its number).
			{ "SolberexCreditNotes", n => new SolberexCreditNotes(n) },
			// Products charged to an account (its number); the payments the account made, with its expenses.
			{ "SolberexCharge", n => new SolberexCharge(SdlDB.DBServer.LoadAccount(n)) },
			{ "SolberexPayments", n => new SolberexPayments(n, SdlDB.DBServer.GetAccountPayments(n).ToArray()) },
			// The payments of an account (its number), or of a reservation's guest (Reservation: its number), allocated to their invoices.
			{ "SolberexPayAllocate", n => new SolberexPayAllocate(n) },
			{ "SolberexPayAllocate/Reservation", n => SulReservationEntries.reservation(n, res => new SolberexPayAllocate(res.ReservationID, res.ContactID, -1)) },
			// A transaction (its number) of a group's reservation moved to another of the group's reservations in house.
			{ "SolberexTransferForm", SulChargeEntries.transfer },
			// The transactions made today, this week or this month, with their totals, as they come in.
			// A card payment of the amount typed through the bank switch (card terminal): declined, none is attached.
			{ "SolberexBankSwitch", n => new SolberexBankSwitch((int)SolberexBankSwitch.TenderTypeConsts.CCard, n > 0 ? n : 0) },
			// A card payment of what the guest of a reservation (its number) owes, on the VCS gateway's page: declined.
			{ "SolberexVCSPayment", n => SulReservationEntries.reservation(n, res => new SolberexVCSPayment(res.ReservationID, -1, res.ContactID, "Folio " + res.ReservationID,
				SdlDB.DBServer.CalculateReservationBalance(res.ReservationID), SdlDB.DBServer.LoadContact(res.ContactID).EmailAddress)) },
			// The charges whose tax is not what their product's tax gives now (after a change of VAT), corrected.
			{ "SolberexTransactionTax", n => new SolberexTransactionTax() },
			// The commissions posted to no account, each linked to its reservation's account (or one assigned).
			{ "SolberexCommissionFix", n => new SolberexCommissionFix() },
			// The commissions whose tax is not what their agent's account gives (taxed or not: its Agents Tax), corrected.
			{ "SolberexCommissionTax", n => new SolberexCommissionTax() },
			// The payments of an account (its number) not allocated, one allocated to an open POS table (tab): it pays the table.
			{ "SolberexOpenTables", n => new SolberexOpenTables(n) },
			// The stay charges of rooms that no reservation holds on their date, reported and reversed.
			{ "SolberexCheckCharges", n => new SolberexCheckCharges() },
			// The deposits of the reservations still to arrive: asked, received and outstanding; a payment taken on one.
			{ "SolberexAccountTrack", n => new SolberexAccountTrack() },
			{ "SolberexTransactions", n => { SolberexTransactions control = new SolberexTransactions(); control.initialise(); Form form = host(control, "Transactions"); form.ClientSize = control.Size; return form; } },
			// G. Stock, purchasing and recipes
			{ "PurchasedOrders", n => new PurchasedOrders() },
			// The goods received and the stock on hand are opened by the main menu.
			{ "GoodsReceived", n => new GoodsReceived() },
			{ "StockOnHand", n => new StockOnHand() },
			// The stock of sales: unprocessed (1), reversed (2) or without a storage area (3).
			{ "SulStockStatus", n => new SulStockStatus(n) },
			{ "StockTransfer", n => new StockTransfer() },
			// Stock issued to a user (the number; none: the user signed in).
			{ "StockIssueProductsControl", issueStock },
			{ "SolberexVerifyStock", n => new SolberexVerifyStock() },
			{ "StockPlanner", n => new StockPlanner() },
			{ "ManageRecipes", n => new ManageRecipes() },
			// H. Internet, channels and guest online
			{ "SolberexInternetForm", n => new SolberexInternetForm() },
			{ "GuestOnlineService", n => new GuestOnlineService() },
			// The venue's online registration of guests (eGuest), or (GOS) the activation message of the guest online service.
			{ "eGuestSetup", n => new eGuestSetup(false) },
			{ "eGuestSetup/GOS", n => new eGuestSetup(true) },
			// I. Venue settings
			{ "SolberexVenueForm", n => new SolberexVenueForm() },
			{ "SolberexStatusBar", n => host(new SolberexStatusBar() { UserName = SdlCache.GetUserFirstLastName(SdlCache.ActiveUserID), IsSuperUser = SdlCache.ActiveUser.IsSuperUser, Dock = DockStyle.Bottom }, "Status Bar") },
		};

		// The notes of an account open its account card; the forms that open a reservation, its view on the calendar.
		static Program()
		{
			SulNoteForm.openDebtorDetailForm += pAccountID => new SolberexAccount(pAccountID).ShowDialog();
			SulReservationEntries.hook();
			SulInvoiceEntries.hook();
			SolberexAccountTrack.callerClickFunc += (pResID, pFormName) => SulReservationEntries.openMenu(pResID);
		}

		// A form that decides in its constructor whether it is shown: where not, it closes as it opens.
		private static Form whenShown<T>(T pForm, Func<T, bool> pDoShow) where T : Form
		{
			pForm.Load += (s, e) => { if (!pDoShow(pForm)) pForm.Close(); };
			return pForm;
		}

		// The profile values to find contacts by; left with OK, the contacts that have them all are listed.
		private static Form openSearchProfiles()
		{
			SulSearchProfiles form = new SulSearchProfiles();
			form.initClasses(0, 0);
			form.FormClosed += (s, e) =>
			{
				if (form.DialogResult != DialogResult.OK || form.Selected.Items.Count == 0)
					return;
				string contacts = SdlCache.GetSharedTableName("SdContacts");
				string where = "";
				foreach (SdlBase.SemperWCF.SdlDisplayValue value in form.Selected.Items)
					where += " AND C.ContactID IN (SELECT ContactID FROM " + SdlCache.GetSharedTableName("SxContactProfileInstance") + " WHERE ProfileInstanceID = " + value.Value + ")";
				DataTable table = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT C.ContactID, T.Name, C.Firstname, C.Lastname, C.EmailAddress, C.TelNumberCell, N.Name, " +
					"(SELECT COUNT(*) FROM SxReservationContacts X WHERE X.ContactID = C.ContactID), C.AddressPostalProv, C.AddressPostalCity, C.AddressPostalCode, C.ContactFlag " +
					"FROM " + contacts + " C LEFT JOIN " + SdlCache.GetSharedTableName("SdlTitles") + " T ON T.TitleID = C.TitleID LEFT JOIN " + SdlCache.GetSharedTableName("SlCountries") + " N ON N.CountryID = C.CountryID " +
					"WHERE C.IsActive = 1 AND C.ContactID != 1" + where + " ORDER BY C.Lastname, C.Firstname"));
				using (Marketing marketing = new Marketing(table))
					marketing.ShowDialog();
			};
			return form;
		}

		// A user control that the main program hosts, shown in a plain form of its own.
		private static Form host(Control pControl, string pTitle)
		{
			Form form = new FormTemplate() { Text = pTitle, ClientSize = new Size(600, 400), StartPosition = FormStartPosition.CenterScreen };
			form.Controls.Add(pControl);
			return form;
		}

		// The products in stock, hosted with the button that issues what is entered to the user.
		private static Form issueStock(int pUserID)
		{
			StockIssueProductsControl issue = new StockIssueProductsControl { Dock = DockStyle.Fill };
			issue.initialize();
			Size size = issue.Size;
			Form form = host(issue, "Issue Stock");
			Button issueButton = new Button { Name = "IssueButton", Text = "Issue", Dock = DockStyle.Bottom };
			issueButton.Click += (s, e) => issue.IssueStock(pUserID > 0 ? pUserID : SdlCache.ActiveUserID);
			form.Controls.Add(issueButton);
			form.ClientSize = size + new Size(0, issueButton.Height);
			return form;
		}

		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			signIn(ConfigurationManager.AppSettings["Database"] ?? "WelroVex.db");
			if (args.Length > 0)
				Application.Run(Entries[args[0]](args.Length > 1 ? int.Parse(args[1]) : -1));
			else
				Application.Run(new MainWindow());
		}

		// The attraction of the active venue that has the number (a new one without), saved when the form is left with OK.
		private static Form openAttraction(int pAttractionID)
		{
			SulAttractions form = new SulAttractions(SdlCache.ActiveVenueID, SdlDB.DBServer.LoadAttractions(SdlCache.ActiveVenueID).FirstOrDefault(a => a.AttractionID == pAttractionID));
			form.FormClosed += (s, e) =>
			{
				SdlBase.SemperWCF.SdlAttractions attraction = form.Attraction;
				if (form.DialogResult == DialogResult.OK)
					SdlDB.DBServer.SaveAttraction(ref attraction);
			};
			return form;
		}

		// Opens the database (a relative path is taken beside the exe) and signs in its super user. Dates are
		// read as the forms write them (dd/MM/yyyy, as in en-GB), whatever this machine's locale.
		public static void signIn(string pDatabase)
		{
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
			SdlDB.initialise(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pDatabase));
			DataTable users = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT TOP 1 UserID FROM SdUsers WHERE IsSuperUser = 1"));
			SdlCache.initialise(Convert.ToInt32(users.Rows[0]["UserID"]));
		}
	}

	// The main window: the top-level forms, each opened with the record number typed below.
	public class MainWindow : FormTemplate
	{
		private ListBox EntriesListBox;
		private TextBox NumberTextBox;
		private Button OpenButton;

		public MainWindow()
		{
			EntriesListBox = new ListBox { Name = "EntriesListBox", Dock = DockStyle.Fill, IntegralHeight = false };
			NumberTextBox = new TextBox { Name = "NumberTextBox", Dock = DockStyle.Right, Width = 80 };
			OpenButton = new Button { Name = "OpenButton", Text = "Open", Dock = DockStyle.Right, Width = 80 };
			Panel bottomPanel = new Panel { Dock = DockStyle.Bottom, Height = 25 };
			bottomPanel.Controls.Add(new Label { Text = "Record number :", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleRight });
			bottomPanel.Controls.Add(NumberTextBox);
			bottomPanel.Controls.Add(OpenButton);
			Controls.Add(EntriesListBox);
			Controls.Add(bottomPanel);
			ClientSize = new Size(360, 400);
			Text = "Semper - Utilities";
			AcceptButton = OpenButton;

			EntriesListBox.Items.AddRange(Program.Entries.Keys.ToArray());
			EntriesListBox.DoubleClick += (s, e) => openEntry();
			OpenButton.Click += (s, e) => openEntry();
			SulValidateText.initialise(NumberTextBox, 9, "0-9", true);
		}

		private void openEntry()
		{
			if (EntriesListBox.SelectedItem == null)
				return;
			using (Form form = Program.Entries[(string)EntriesListBox.SelectedItem](NumberTextBox.Text.Length > 0 ? int.Parse(NumberTextBox.Text) : -1))
				form.ShowDialog(this);
		}
	}
}
