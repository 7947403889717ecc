/*
 * Drives the accounts screens the way a user would, then checks what the database holds.
 * newAccount and openCard are shared helpers. newAccount fills the new-account dialog from the
 * accounts list. openCard finds an account by name in the merge list and double-clicks it, so the
 * card opens inside a callback. Account numbers follow creation order from 1000, so the ids each
 * test asserts depend on which accounts it made first. The captions that Semper.Click returns tell
 * which message a button raised, and an empty caption stands for a save that gave no message.
 */
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using Xunit;

namespace WelroVex.Tests
{
	// Accounts: made in the accounts list, given contacts, opened on their card and merged.
	public class AccountTests : SemperTest
	{
		// Makes an account in the accounts list (of that type where one is given): 1000 is the first.
		internal static void newAccount(string pName, string pCommission, string pFirstname = "", string pLastname = "", string pType = null)
		{
			Form list = Semper.Open("SolberexAccountsContacts");
			ContactTests.dialog(Semper.Find<Button>(list, "NewAccountButton"), "SolberexAccountNew", f =>
			{
				// The type dialog is opened only when a type is named. The item is matched by Name
				// with Single, so a name that is missing from the list, or listed twice, throws.
				if (pType != null)
					ContactTests.dialog(Semper.Find<Button>(f, "AccTypeButton"), "SolberexAccountType", types =>
					{
						ListBox listBox = Semper.Find<ListBox>(types, "listBox");
						listBox.SelectedItem = listBox.Items.Cast<SdlBase.SemperWCF.SdlAccountType>().Single(t => t.Name == pType);
						Semper.OK(types).PerformClick();
					});
				// The first and last names are typed even when they are empty, so by default those
				// boxes end up empty.
				Semper.Type(f, "textBox_Name", pName);
				Semper.Type(f, "textBox_CommPerc", pCommission);
				Semper.Type(f, "textBox_Firstname", pFirstname);
				Semper.Type(f, "textBox_Lastname", pLastname);
				Semper.Click(Semper.Find<Button>(f, "SaveButton"));
			});
		}

		// Opens the card of the account (its row in the merge list) by double-clicking it.
		internal static void openCard(string pName, System.Action<Form> pOnCard)
		{
			Form merge = Semper.Open("SolberexMergeAccounts");
			ListView list = Semper.Find<ListView>(merge, "AccountListView");
			ContactTests.whileOpen("SolberexAccount", pOnCard, () =>
			{
				// The account name is read from the second column (SubItems[1]). Single fails the
				// test if no row, or more than one row, carries that name.
				ContactTests.choose(list, list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == pName).Index);
				// DoubleClick has no public raiser, so the protected Control.OnDoubleClick is
				// called on the list by reflection. The card then opens, and whileOpen hands it to
				// pOnCard.
				typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, new object[] { System.EventArgs.Empty });
			});
			// The merge list is closed after the card, so each call opens a fresh list that shows
			// the accounts saved since.
			merge.Close();
		}

		private static void showTab(Form pCard, string pTab)
		{
			TabControl tabs = Semper.Find<TabControl>(pCard, "tabControl_Account");
			tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Name == pTab);
			// Lets the queued tab change run before the caller reads from or types into the page's
			// controls.
			Application.DoEvents();
		}

		[Fact]
		public void AccountsAreMadeWithContactsAndReopened()
		{
			Form list = Semper.Open("SolberexAccountsContacts");
			string refused = null;
			ContactTests.dialog(Semper.Find<Button>(list, "NewAccountButton"), "SolberexAccountNew", f =>
			{
				// With nothing filled in, Save is refused with a message captioned Semper. A name
				// with an emptied commission is refused the same way, so the two captions join to
				// SemperSemper.
				refused = Semper.Click(Semper.Find<Button>(f, "SaveButton"));
				Semper.Type(f, "textBox_Name", "Acme Travel");
				Semper.Type(f, "textBox_CommPerc", "");
				refused += Semper.Click(Semper.Find<Button>(f, "SaveButton"));
				Semper.Type(f, "textBox_CommPerc", "10");
				Semper.Type(f, "textBox_Firstname", "Carl");
				Semper.Type(f, "textBox_Lastname", "Jones");
				Semper.Type(f, "textBox_EMail", "info@acme.example");
				// This third save succeeds. The assertion below expects the accounts list that
				// opened the dialog to be disposed by then.
				Semper.Click(Semper.Find<Button>(f, "SaveButton"));
			});
			Assert.Equal("SemperSemper", refused);
			Assert.True(list.IsDisposed);
			// Beta Corp is the second account made, so it gets 1001.
			newAccount("Beta Corp", "0", pType: "Company");

			list = Semper.Open("SolberexAccountsContacts");
			ListView accounts = Semper.Find<ListView>(list, "AccountListView");
			// The <Guest> row comes first, then the accounts in the order they were made.
			Assert.Equal(new[] { "<Guest>", "Acme Travel", "Beta Corp" }, accounts.Items.Cast<ListViewItem>().Select(i => i.Text));
			// Selecting Acme Travel (index 1) makes it the account the new contact is added to.
			// DoEvents lets the selection handlers run before the button is clicked.
			accounts.Items[1].Selected = true;
			Application.DoEvents();
			ContactTests.dialog(Semper.Find<Button>(list, "NewContactButton"), "SolberexContact", card =>
			{
				Semper.Type(card, "NameTextBox", "Dana");
				Semper.Type(card, "SurnameTextBox", "White");
				Semper.Find<Button>(card, "button_SaveAndClose").PerformClick();
			});
			// <None> leads the contact list, then Carl Jones from the new-account dialog, then
			// Dana White.
			Assert.Equal(new[] { "<None>", "Carl Jones", "Dana White" }, Semper.Find<ListView>(list, "ContactListView").Items.Cast<ListViewItem>().Select(i => i.Text));

			// Acme Travel was made first, so it is account 1000. Its default contact is contact
			// 1000, which holds the e-mail typed at creation.
			var acme = SdlDB.DBServer.LoadAccount(1000);
			Assert.Equal(3, acme.accountTypeID);
			Assert.Equal(1000, acme.defaultContactID);
			Assert.Equal("info@acme.example", SdlDB.DBServer.LoadContact(1000).EmailAddress);
			Assert.Equal(5, SdlDB.DBServer.LoadContact(1001).ContactTypeID);
			Assert.Equal(2, SdlDB.DBServer.LoadAccount(1001).accountTypeID);
			// The commission of 10 typed in the dialog is stored as the account's single agent
			// rate, with rate-name id 2.
			var rate = SdlDB.DBServer.LoadAllAccountRates(1000).AgentRates.Single();
			Assert.Equal(2, rate.mRateNameID);
			Assert.Equal(10, rate.mCommission);

			string contacts = null, rates = null;
			openCard("Acme Travel", card =>
			{
				showTab(card, "tabPage_Contacts");
				contacts = string.Join("|", Semper.Find<ListView>(card, "listViewContacts").Items.Cast<ListViewItem>().Select(i => i.Text));
				showTab(card, "tabPage_RateDetails");
				// Rates are read from the DataView behind the grid, not from its cells: one row
				// per rate name, with its commission.
				rates = string.Join("|", ((System.Data.DataView)Semper.Find<DataGrid>(card, "RatesDataGrid").DataSource).Table.Rows.Cast<System.Data.DataRow>().Select(r => r["Name"] + " " + r["Commission"]));
				showTab(card, "tabPage_BankDetails");
				Semper.Type(card, "NameTxt", "First Bank");
				showTab(card, "tabPage_General");
				Semper.Type(card, "textBox_WebURL", "www.acme.example");
				// The Save button must be reachable on the General tab before it is clicked.
				Assert.True(Semper.Reachable(Semper.Find<Button>(card, "SaveButton")));
				Semper.Find<Button>(card, "SaveButton").PerformClick();
			});
			Assert.Equal("Carl Jones|Dana White", contacts);
			Assert.Equal("Rack Rate 10|Custom Rate 0", rates);
			// Reloading shows that fields typed on two different tabs are both stored by the
			// single Save.
			acme = SdlDB.DBServer.LoadAccount(1000);
			Assert.Equal("www.acme.example", acme.webURL);
			Assert.Equal("First Bank", acme.BankName);
			string reopened = null;
			// A second openCard reads the web address back from a newly opened card.
			openCard("Acme Travel", card => reopened = Semper.Find<TextBox>(card, "textBox_WebURL").Text);
			Assert.Equal("www.acme.example", reopened);
		}

		[Fact]
		public void AccountsAreMergedIntoTheMainOne()
		{
			newAccount("Acme Travel", "10", "Carl", "Jones");
			// The two accounts become 1000 and 1001. Only 1001 gets a telephone number, saved
			// straight through the database, so the merge can be seen carrying it over.
			newAccount("ACME Travel (Pty)", "12", "Dana", "White");
			var second = SdlDB.DBServer.LoadAccount(1001);
			second.telNo = "011 555 1234";
			SdlDB.DBServer.SaveAccount(ref second, 1);

			Form merge = Semper.Open("SolberexMergeAccounts");
			ListView list = Semper.Find<ListView>(merge, "AccountListView");
			// Both rows are selected for the merge.
			ContactTests.choose(list, 0, 1);
			// Closing the choose-main dialog without saving leaves both accounts in the list.
			ContactTests.dialog(Semper.Find<Button>(merge, "MergeButton"), "SelectMainItem", f => Semper.Find<Button>(f, "closeButton").PerformClick());
			Assert.Equal(2, list.Items.Count);
			string main = null, done = null;
			// whileOpen catches the message box raised after the merge and keeps its caption.
			ContactTests.whileOpen("MessageBoxForm", box => done = box.Text, () => ContactTests.dialog(Semper.Find<Button>(merge, "MergeButton"), "SelectMainItem", f =>
			{
				ComboBox items = Semper.Find<ComboBox>(f, "itemCombobox");
				main = string.Join("|", items.Items.Cast<object>());
				// The combo lists 1001 before 1000. Picking 1000 by its exact text makes Acme
				// Travel the account that remains.
				items.SelectedIndex = items.FindStringExact("1000 - Acme Travel");
				Semper.Find<Button>(f, "saveButton").PerformClick();
			}));

			Assert.Equal("1001 - ACME Travel (Pty)|1000 - Acme Travel", main);
			Assert.Equal("Semper", done);
			Assert.Equal(new[] { "Acme Travel" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
			// After the merge, account 1000 holds the telephone number taken from 1001. The row of
			// 1001 is deleted, and the contacts of both accounts belong to 1000.
			Assert.Equal("011 555 1234", SdlDB.DBServer.LoadAccount(1000).telNo);
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdAccounts", "WHERE AccountID = 1001"));
			Assert.Equal(new[] { "Carl", "Dana" }, SdlDB.DBServer.GetAccountContacts(1000).Select(c => c.Firstname).OrderBy(n => n));
		}

		// Makes a supplier with that account number; the captions of the messages it gave.
		private static string newSupplier(string pName, string pNumber)
		{
			string captions = "";
			Form list = Semper.Open("SolberexAccountsContacts");
			ContactTests.dialog(Semper.Find<Button>(list, "NewAccountButton"), "SolberexAccountNew", f =>
			{
				ContactTests.dialog(Semper.Find<Button>(f, "AccTypeButton"), "SolberexAccountType", types =>
				{
					// The last entry of the type list is chosen; the test below expects it to
					// store account type 11.
					Semper.Find<ListBox>(types, "listBox").SelectedIndex = Semper.Find<ListBox>(types, "listBox").Items.Count - 1;
					Semper.OK(types).PerformClick();
				});
				Semper.Type(f, "textBox_Name", pName);
				Semper.Type(f, "textBox_CommPerc", "0");
				// The first save, made without an account number, gives the first caption. The
				// number is then typed and Save clicked again, and a slash separates the two
				// captions.
				captions += Semper.Click(Semper.Find<Button>(f, "SaveButton"));
				Semper.Type(f, "textBox_AccountNumber", pNumber);
				captions += "/" + Semper.Click(Semper.Find<Button>(f, "SaveButton"));
				// A refused save leaves the dialog open, so it is closed here before the next call
				// opens another.
				if (!f.IsDisposed && f.Visible)
					f.Close();
			});
			return captions;
		}

		[Fact]
		public void SuppliersNeedAUniqueAccountNumberAndBlackListedAccountsWarn()
		{
			// Fresh Foods is refused once without a number (caption Accounts), then saved with no
			// message, giving Accounts/.
			Assert.Equal("Accounts/", newSupplier("Fresh Foods", "S001"));
			Assert.Equal(11, SdlDB.DBServer.LoadAccount(1000).accountTypeID);
			// S001 is already used, so both saves of Farm Eggs are refused.
			Assert.Equal("Accounts/Accounts", newSupplier("Farm Eggs", "S001"));
			// A name that differs from Fresh Foods only in case is refused with a Supplier caption
			// both times.
			Assert.Equal("Supplier/Supplier", newSupplier("FRESH FOODS", "S002"));
			// Only Fresh Foods was stored, so Acme Travel below becomes 1001.
			Assert.Equal(1, SdlDB.DBServer.CountRows("SdAccounts", ""));

			newAccount("Acme Travel", "10");
			openCard("Acme Travel", card =>
			{
				// Black-listing the account on its card is expected to mark 1001 as a red-flag
				// account.
				Semper.Edit<CheckBox>(card, "checkBox_BlackListed", c => c.Checked = true);
				Semper.Find<Button>(card, "SaveButton").PerformClick();
			});
			Assert.True(SdlDB.DBServer.IsRedFlagAccount(1001));
			Form list = Semper.Open("SolberexAccountsContacts");
			ListView accounts = Semper.Find<ListView>(list, "AccountListView");
			accounts.Items.Cast<ListViewItem>().Single(i => i.Text == "Acme Travel").Selected = true;
			string warned = null;
			// Selecting a black-listed account warns first, and answering No leaves the list open.
			ContactTests.whileOpen("MessageBoxForm", box => { warned = box.Text; ContactTests.answer(box, "No"); }, Semper.Find<Button>(list, "SelectButton").PerformClick);
			Assert.Equal("Black List", warned);
			Assert.False(list.IsDisposed);
			// Answering Yes goes on, and the list then holds the id of Acme Travel.
			ContactTests.whileOpen("MessageBoxForm", box => ContactTests.answer(box, "Yes"), Semper.Find<Button>(list, "SelectButton").PerformClick);
			Assert.Equal(1001, ((SolberexAccountsContacts)list).AccountID);
		}

		[Fact]
		public void AccountCardChangesItsContactsRatesAndPosTerms()
		{
			newAccount("Acme Travel", "10");
			// Anna Smith is made as a guest so that the card's contact search can find her by
			// surname.
			ContactTests.newGuest("Anna", "Smith");
			string duplicate = null, contacts = null, rates = null;
			openCard("Acme Travel", card =>
			{
				showTab(card, "tabPage_Contacts");
				ContactTests.dialog(Semper.Find<Button>(card, "button_Add"), "SolberexSearchContactForm", search =>
				{
					Semper.Type(search, "GDSurnameTxt", "Smith");
					ContactTests.choose(Semper.Find<ListView>(search, "ContactListView"), 0);
					Semper.Find<Button>(search, "UseButton").PerformClick();
				});
				ListView list = Semper.Find<ListView>(card, "listViewContacts");
				contacts = string.Join("|", list.Items.Cast<ListViewItem>().Select(i => i.Text));
				list.Items[0].Selected = true;
				// Removing the only contact empties the list, which gives "Anna Smith/". The
				// assertion below expects contact 1001 to hold accountID -1 afterwards.
				Semper.Find<Button>(card, "button_Remove").PerformClick();
				contacts += "/" + string.Join("|", list.Items.Cast<ListViewItem>().Select(i => i.Text));

				showTab(card, "tabPage_RateDetails");
				// Add Rate is expected to be refused with a message captioned semper; the grid
				// keeps its two rows.
				duplicate = Semper.Click(Semper.Find<Button>(card, "AddRateButton"));
				DataGrid grid = Semper.Find<DataGrid>(card, "RatesDataGrid");
				// Setting the grid's current cell to row 0 picks the first rate for removal, and
				// the confirmation is answered Yes.
				grid.CurrentCell = new DataGridCell(0, 1);
				ContactTests.whileOpen("MessageBoxForm", box => ContactTests.answer(box, "Yes"), Semper.Find<Button>(card, "RemoveRateButton").PerformClick);
				rates = string.Join("|", ((System.Data.DataView)grid.DataSource).Table.Rows.Cast<System.Data.DataRow>().Select(r => r["Name"]));
				Semper.Find<Button>(card, "SaveButton").PerformClick();
			});
			Assert.Equal("Anna Smith/", contacts);
			Assert.Equal("semper", duplicate);
			Assert.Equal("Custom Rate", rates);
			// Only rate-name id 1 is left stored for account 1000.
			Assert.Equal(new[] { 1 }, SdlDB.DBServer.LoadAllAccountRates(1000).AgentRates.Select(r => r.mRateNameID));
			Assert.Equal(-1, SdlDB.DBServer.LoadContact(1001).accountID);

			// An employee's account keeps what the employee pays at the POS.
			newAccount("Staff Anna", "0", pType: "Employee");
			// Staff Anna is the second account made in this test, so its POS terms are loaded as
			// account 1001.
			openCard("Staff Anna", card =>
			{
				showTab(card, "tabPage_PosAcc");
				Semper.Edit<CheckBox>(card, "EmployeeAccCbx", c => c.Checked = true);
				Semper.Edit<CheckBox>(card, "EmpAccUseCostPriceCbx", c => c.Checked = true);
				Semper.Type(card, "EmpAccPercIncrementTxb", "15");
				// The rounding option is stored as the selected index, 3, which the reopened card
				// shows as 1.00.
				Semper.Edit<ComboBox>(card, "EmpAccRoundCombo", c => c.SelectedIndex = 3);
				Semper.Find<Button>(card, "SaveButton").PerformClick();
			});
			var pos = SdlDB.DBServer.LoadPosAccount(1001);
			Assert.True(pos.IsActive && pos.UseCostPrice);
			Assert.Equal(15m, pos.Percentage);
			Assert.Equal(3, pos.RoundOption);
			string round = null;
			openCard("Staff Anna", card => { showTab(card, "tabPage_PosAcc"); round = Semper.Find<ComboBox>(card, "EmpAccRoundCombo").Text; });
			Assert.Equal("1.00", round);
		}
	}
}
