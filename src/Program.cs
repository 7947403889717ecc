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
			// The contact search, the accounts list and the notes are opened by forms of reservations,
			// purchasing and the main menu that are not in the build: here they are opened at once.
			{ "SolberexSearchContactForm", n => new SolberexSearchContactForm("", "") },
			{ "SolberexAccountsContacts", n => new SolberexAccountsContacts() },
			{ "SulNotesForm", n => new SulNotesForm() },
			{ "SulNotesForm/Reminders", n => new SulNotesForm(true) },
			// E. Reservations
			// F. Invoices, payments and transactions
			// G. Stock, purchasing and recipes
			// H. Internet, channels and guest online
			// I. Venue settings
			{ "SolberexVenueForm", n => new SolberexVenueForm() },
			{ "SolberexStatusBar", n => host(new SolberexStatusBar() { UserName = SdlCache.GetUserFirstLastName(SdlCache.ActiveUserID), IsSuperUser = SdlCache.ActiveUser.IsSuperUser, Dock = DockStyle.Bottom }, "Status Bar") },
		};

		// The notes of an account open its account card.
		static Program()
		{
			SulNoteForm.openDebtorDetailForm += pAccountID => new SolberexAccount(pAccountID).ShowDialog();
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
