/*
 * Exercises the contact forms end to end: creating guests in the contact search, editing the
 * contact card with its tabs, notes and attachments, merging, deleting and cleaning contacts,
 * marketing searches with export, mail and SMS, profile classes, review replies, and a separate
 * contact database. Modal dialogs go through whileOpen, which runs an action, hands the first form
 * of a type to a callback, rethrows the callback's failure and disposes the form; dialog does the
 * same for a button click. newGuest and openCard work through the contact search, and the tests
 * rely on the first contact getting ID 1000.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using Xunit;

namespace WelroVex.Tests
{
	// Contacts: made in the contact search, found, opened on their card with its tabs, notes and
	// attachments, merged, deleted, cleaned and exported.
	public class ContactTests : SemperTest
	{
		// Clicks the button; the dialog of that type it opens is handed to pSeen once (a long pSeen may
		// end before the dialog has gone), then closed and disposed; what pSeen throws is thrown after.
		internal static void dialog(Button pButton, string pFormType, System.Action<Form> pSeen)
		{
			whileOpen(pFormType, pSeen, pButton.PerformClick);
		}

		internal static void whileOpen(string pFormType, System.Action<Form> pSeen, System.Action pDo)
		{
			// seen marks the first form handed over; later forms of the same type pass through
			// without reaching pSeen.
			Form seen = null;
			System.Exception failed = null;
			// pSeen's exception is caught inside the callback and kept, then rethrown after
			// Semper.While returns, wrapped with the form type in its message and the original as
			// its inner exception.
			Semper.While(pFormType, f => { if (seen == null) { seen = f; try { pSeen(f); } catch (System.Exception e) { failed = e; } } }, pDo);
			if (failed != null)
				throw new System.Exception("In " + pFormType + ": " + failed.Message, failed);
			// Disposed here: a dialog left to the finalizer is disposed on its thread, which Mono's forms do not bear.
			if (seen != null && pFormType != "DialogForm")
				seen.Dispose();
		}

		// Makes a guest in the contact search: 1000 is the first.
		internal static void newGuest(string pFirstname, string pLastname, string pCell = "")
		{
			// An empty pCell leaves the cell number blank; a guest with no surname is not saved,
			// as the first test shows.
			Form search = Semper.Open("SolberexSearchContactForm");
			Semper.Type(search, "GDFirstnameTxt", pFirstname);
			Semper.Type(search, "GDSurnameTxt", pLastname);
			Semper.Type(search, "CelTextBox", pCell);
			Semper.Click(Semper.Find<Button>(search, "SaveCloseButton"));
		}

		// Opens the card of the contact found in the contact search by the last name.
		private static void openCard(string pLastname, System.Action<Form> pOnCard)
		{
			Form search = Semper.Open("SolberexSearchContactForm");
			Semper.Type(search, "GDSurnameTxt", pLastname);
			// The first match is taken, so the surname has to put the wanted contact first in the
			// list.
			Semper.Find<ListView>(search, "ContactListView").Items[0].Selected = true;
			// The card opens as a SolberexContact dialog, is handed to pOnCard, and is then closed
			// and disposed by whileOpen.
			dialog(Semper.Find<Button>(search, "ShowButton"), "SolberexContact", pOnCard);
		}

		[Fact]
		public void ContactsAreMadeInTheSearchFoundAndOpened()
		{
			Form search = Semper.Open("SolberexSearchContactForm");
			Semper.Type(search, "GDFirstnameTxt", "Anna");
			// With only a first name, saving shows a message (Semper.Click returns "Lordalia"),
			// and the search stays open with no contact made.
			Assert.Equal("Lordalia", Semper.Click(Semper.Find<Button>(search, "SaveCloseButton")));
			Assert.False(search.IsDisposed);
			Semper.Type(search, "GDSurnameTxt", "Smith");
			Semper.Type(search, "CelTextBox", "082 123 4567");
			// Once the surname and cell are added, the same form saves; this guest becomes 1000.
			Semper.Click(Semper.Find<Button>(search, "SaveCloseButton"));
			newGuest("Ben", "Smithers");

			search = Semper.Open("SolberexSearchContactForm");
			// A partial surname matches both guests, listed by first name in subitem 1, with the
			// cell number in subitem 4.
			Semper.Type(search, "GDSurnameTxt", "Smi");
			ListView found = Semper.Find<ListView>(search, "ContactListView");
			Assert.Equal(new[] { "Anna", "Ben" }, found.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
			Assert.Equal("082 123 4567", found.Items[0].SubItems[4].Text);
			found.Items[1].Selected = true;
			// The card's caption names the guest being edited; the nickname saved from it is read
			// back on contact 1001.
			dialog(Semper.Find<Button>(search, "ShowButton"), "SolberexContact", card =>
			{
				Assert.Equal("Editing Guest 'Ben Smithers'", card.Text);
				Semper.Type(card, "textBox_NickName", "Benny");
				Semper.Find<Button>(card, "button_SaveAndClose").PerformClick();
			});
			Assert.Equal("Benny", SdlDB.DBServer.LoadContact(1001).Nickname);
			Assert.Equal(17, SdlDB.DBServer.LoadContact(1000).ContactFlag);
		}

		[Fact]
		public void ContactCardKeepsItsTypeAddressAndDetails()
		{
			newGuest("Anna", "Smith");
			openCard("Smith", card =>
			{
				// The type dialog's list holds SdlContactType items, picked by ContactTypeName.
				dialog(Semper.Find<Button>(card, "TypeButton"), "SolberexContactType", types =>
				{
					ListBox list = Semper.Find<ListBox>(types, "listBox");
					list.SelectedItem = list.Items.Cast<SdlBase.SemperWCF.SdlContactType>().Single(t => t.ContactTypeName == "Company");
					Semper.OK(types).PerformClick();
				});
				// The card's caption changes to the chosen type's name.
				Assert.Equal("Company", card.Text);
				// Saving as Company shows a message (Semper.Click returns "Semper") and leaves the
				// card open; the type is then set back to the list's first entry, which the saved
				// ContactTypeID of 1 confirms.
				Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(card, "button_SaveAndClose")));
				dialog(Semper.Find<Button>(card, "TypeButton"), "SolberexContactType", types =>
				{
					Semper.Find<ListBox>(types, "listBox").SelectedIndex = 0;
					Semper.OK(types).PerformClick();
				});

				TabControl tabs = Semper.Find<TabControl>(card, "ContactsTabControl");
				tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Name == "AddressTab");
				// DoEvents lets the newly selected tab be shown and laid out before its controls
				// are looked up.
				Application.DoEvents();
				// The home address is the SulAddress placed at Top 15 in the addresses group.
				SulAddress home = Semper.Find<GroupBox>(card, "AddressesGroupBox").Controls.OfType<SulAddress>().Single(a => a.Top == 15);
				ComboBox country = (ComboBox)home.Controls.Find("CountrycomboBox", false)[0];
				country.SelectedIndex = country.FindStringExact("South Africa");
				ComboBox province = (ComboBox)home.Controls.Find("ProvincecomboBox", false)[0];
				province.SelectedIndex = province.FindStringExact("Gauteng");
				// Once the province is chosen, the city combo offers exactly the two cities
				// listed.
				Assert.Equal(new[] { "Johannesburg", "Pretoria" }, ((ComboBox)home.Controls.Find("CitycomboBox", false)[0]).Items.Cast<string>());
				home.City = "Pretoria";
				home.Focus();
				Semper.Edit<CheckBox>(card, "checkBox_HomePhone", c => c.Checked = true);
				tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Name == "GeneralTab");
				Application.DoEvents();
				// Checking the picker marks the birthday as set; after reopening, it reads back as
				// True with the date.
				Semper.Edit<DateTimePicker>(card, "BirthdayPicker", p => { p.Checked = true; p.Value = new System.DateTime(1980, 5, 17); });
				// An empty surname makes saving show a message and keeps the card open; the next
				// surname then saves and closes it.
				Semper.Type(card, "SurnameTextBox", "");
				Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(card, "button_SaveAndClose")));
				Semper.Type(card, "SurnameTextBox", "Smith-Jones");
				Semper.Find<Button>(card, "button_SaveAndClose").PerformClick();
			});

			var contact = SdlDB.DBServer.LoadContact(1000);
			Assert.Equal("Smith-Jones", contact.Lastname);
			Assert.Equal(1, contact.ContactTypeID);
			Assert.Equal(1, contact.AddressHomeCntryID);
			Assert.Equal("Gauteng", contact.AddressHomeProv);
			Assert.Equal("Pretoria", contact.AddressHomeCity);
			Assert.Equal(new System.DateTime(1980, 5, 17), contact.Birthdate.Date);
			Assert.Equal(0x04 | 0x11, contact.ContactFlag);
			string birthday = null;
			openCard("Smith", card => birthday = Semper.Find<DateTimePicker>(card, "BirthdayPicker").Checked + " " + Semper.Find<DateTimePicker>(card, "BirthdayPicker").Value.ToString("yyyy-MM-dd"));
			Assert.Equal("True 1980-05-17", birthday);
		}

		// Chooses the file in the open-file dialog and opens it (a path no file chosen before begins with,
		// or the dialog offers those in a list).
		private static void chooseFile(Form pDialog, string pPath)
		{
			// The file-name box is the last control whose type is exactly ComboBox, so derived
			// combo boxes are skipped; Open then takes the typed path.
			ComboBox fileName = pDialog.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox));
			fileName.Text = pPath;
			pDialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
		}

		[Fact]
		public void ContactHasNotesAndAttachments()
		{
			newGuest("Anna", "Smith");
			// The file sits in a fresh folder under the temp path named with a GUID, so no file
			// from an earlier run is met.
			string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Attach" + System.Guid.NewGuid().ToString("N"))).FullName, "passport.txt");
			File.WriteAllText(file, "scan");
			string label = null, listed = null, completed = null, duplicate = null;
			int attached = 0;
			System.Drawing.Color notesColour = System.Drawing.Color.Empty;
			openCard("Smith", card =>
			{
				dialog(Semper.Find<Button>(card, "buttonNotes"), "SulNotesForm", notes =>
				{
					foreach (string text in new[] { "Likes a quiet room", "Call about the invoice" })
						dialog(Semper.Find<Button>(notes, "buttonAddNote"), "SulNoteForm", note =>
						{
							// The note's label names the contact it belongs to.
							label = Semper.Find<Label>(note, "labelNote").Text;
							Semper.Type(note, "textBoxDescription", text);
							// Index 1 of the users combo is chosen before each note is saved.
							Semper.Find<SulUsersComboBox>(note, "sulUsersComboBox").comboBoxUsers.SelectedIndex = 1;
							Semper.Click(Semper.Find<Button>(note, "buttonSaveAndClose"));
						});
					ListView list = Semper.Find<ListView>(notes, "listViewNotes");
					// Each note is recorded as subitem 1, a slash and subitem 3, and the notes are
					// joined by |.
					listed = string.Join("|", list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + "/" + i.SubItems[3].Text));
					list.Items[1].Selected = true;
					// The second note is completed; once completed notes are shown, its text
					// carries a "Note completed on" suffix.
					Semper.Find<Button>(notes, "buttonComplete").PerformClick();
					Semper.Edit<CheckBox>(notes, "checkBoxCompleted", c => c.Checked = true);
					completed = string.Join("|", list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
				});
				// Read after the notes dialog closes: the button is red once notes exist, and
				// still red when the card is opened again.
				notesColour = Semper.Find<Button>(card, "buttonNotes").ForeColor;

				dialog(Semper.Find<Button>(card, "buttonAttachments"), "SulAttachments", attachments =>
				{
					// The file dialog opens in the test's folder, not in the last one of this machine (where it may stall making thumbnails).
					((OpenFileDialog)typeof(SulAttachments).GetField("openFileDialog", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(attachments)).InitialDirectory = Path.GetDirectoryName(file);
					// openFileDialog is private, so reflection set its InitialDirectory above; the
					// first add picks the file and saves it.
					dialog(Semper.Find<Button>(attachments, "button_Add"), "DialogForm", d => chooseFile(d, file));
					// Choosing the same file again raises a message whose title is recorded, and
					// only one attachment is kept.
					dialog(Semper.Find<Button>(attachments, "button_Add"), "DialogForm", d => whileOpen("MessageBoxForm", box => duplicate = box.Text, () => chooseFile(d, file)));
					attached = Semper.Find<ListView>(attachments, "ListViewAttachments").Items.Count;
				});
			});

			Assert.Equal("Contact: Anna Smith", label);
			Assert.Equal("Likes a quiet room/Anna Smith|Call about the invoice/Anna Smith", listed);
			Assert.StartsWith("Call about the invoice - Note completed on ", completed);
			Assert.Equal(System.Drawing.Color.Red, notesColour);
			Assert.Equal("Duplicate File Name", duplicate);
			Assert.Equal(1, attached);
			// The saved attachment keeps the file's name, and its bytes decode as UTF-8 to the
			// text written.
			var attachment = SdlDB.DBServer.LoadAttachments(-1, -1, 1000).Single();
			Assert.Equal("passport.txt", attachment.FileName);
			Assert.Equal("scan", System.Text.Encoding.UTF8.GetString(attachment.FileData));
			openCard("Smith", card => notesColour = Semper.Find<Button>(card, "buttonNotes").ForeColor);
			Assert.Equal(System.Drawing.Color.Red, notesColour);
		}

		// Chooses the items of the list view as a user clicks them.
		internal static void choose(ListView pList, params int[] pItems)
		{
			// Each item's Selected follows whether its index is in pItems, so earlier selections
			// are cleared.
			foreach (ListViewItem item in pList.Items)
				item.Selected = pItems.Contains(item.Index);
			// The first index given becomes the focused item; an empty pItems throws here.
			pList.FocusedItem = pList.Items[pItems[0]];
			// OnClick is protected, so reflection raises the list's Click handlers; DoEvents then
			// pumps the pending messages.
			typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(pList, new object[] { System.EventArgs.Empty });
			Application.DoEvents();
		}

		private static void addNote(int pContactID, string pText)
		{
			// The note is saved straight to the database for user 1, with no form involved.
			var note = new SdlBase.SemperWCF.SdlNote { ContactID = pContactID, UserID = 1, Description = pText };
			SdlDB.DBServer.SaveNote(ref note, 1);
		}

		[Fact]
		public void ContactsAreMergedIntoTheMainOne()
		{
			newGuest("Anna", "Smith", "082 123 4567");
			newGuest("Anna", "Smyth");
			// The second contact gets an email and a note while the first keeps its cell number,
			// so the merge has fields from both to combine.
			var second = SdlDB.DBServer.LoadContact(1001);
			second.EmailAddress = "anna@example.com";
			SdlDB.DBServer.SaveContact(ref second, 1);
			addNote(1001, "Allergic to nuts");

			Form merge = Semper.Open("SolberexMergeContacts");
			ListView list = Semper.Find<ListView>(merge, "ContactListView");
			// The merge list shows both contacts, with surnames in subitem 2.
			Assert.Equal(new[] { "Smith", "Smyth" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
			choose(list, 0, 1);
			string main = null;
			// Closing the main-item chooser without saving merges nothing, and both contacts
			// remain.
			dialog(Semper.Find<Button>(merge, "MergeButton"), "SelectMainItem", f => Semper.Find<Button>(f, "closeButton").PerformClick());
			Assert.Equal(2, SdlDB.DBServer.CountRows("SdContacts", "WHERE ContactID >= 1000"));
			string done = null;
			// The dialog call is wrapped in whileOpen so the message shown after the merge is
			// captured.
			whileOpen("MessageBoxForm", box => done = box.Text, () => dialog(Semper.Find<Button>(merge, "MergeButton"), "SelectMainItem", f =>
			{
				main = Semper.Find<ComboBox>(f, "itemCombobox").Text;
				Semper.Find<Button>(f, "saveButton").PerformClick();
			}));

			// The chooser proposes contact 1000 as the main one, shown as ID, " - " and full name.
			Assert.Equal("1000 - Anna Smith", main);
			Assert.Equal("Lordalia", done);
			Assert.Equal(new[] { "1000" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			var merged = SdlDB.DBServer.LoadContact(1000);
			// The merged contact takes the email from the other and keeps its own cell number; the
			// other is deleted, its note moves over, and an activity records the merge.
			Assert.Equal("anna@example.com", merged.EmailAddress);
			Assert.Equal("082 123 4567", merged.TelNumberCell);
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdContacts", "WHERE ContactID = 1001"));
			Assert.True(SdlDB.DBServer.NoteExist(1000, SdlBase.SemperWCF.Enums.NoteEntity.Contact));
			Assert.Equal(1, SdlDB.DBServer.CountRows("SdActivities", "WHERE Description = 'User merged 2 contacts: Anna Smyth and Anna Smith'"));
			Semper.Find<Button>(merge, "CloseButton").PerformClick();
			Assert.True(merge.IsDisposed);
		}

		[Fact]
		public void GuestsWithoutHistoryAreDeletedWithTheirNotes()
		{
			newGuest("Anna", "Smith");
			newGuest("Ben", "Jones");
			newGuest("Carl", "Brown");
			addNote(1000, "Call back");
			// The inserted reservation gives the third guest a history, so only the other two are
			// offered, shown by surname in subitem 2.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdReservations (VenueID, ContactID, DateArrival, DateDepart) VALUES (1, 1002, '2026-01-01', '2026-01-03')");

			Form delete = Semper.Open("SolberexDeleteContacts");
			ListView list = Semper.Find<ListView>(delete, "ContactListView");
			Assert.Equal(new[] { "Jones", "Smith" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
			// Delete stays disabled until a contact is chosen.
			Assert.False(Semper.Find<Button>(delete, "DeleteButton").Enabled);
			// Index 1 is contact 1000, the guest with the note.
			choose(list, 1);
			Assert.Equal("Lordalia", Semper.Click(Semper.Find<Button>(delete, "DeleteButton")));

			// The deleted guest leaves the list, and its row and its notes leave the database,
			// while the other two remain.
			Assert.Equal(new[] { "Jones" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdContacts", "WHERE ContactID = 1000"));
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdNotes", "WHERE ContactID = 1000"));
			Assert.Equal(2, SdlDB.DBServer.CountRows("SdContacts", "WHERE ContactID IN (1001, 1002)"));
		}

		[Fact]
		public void GuestsAreCleanedAndGivenTheirCompany()
		{
			var account = new SdlBase.SemperWCF.SdlAccount { name = "Acme Travel", accountTypeID = 3 };
			SdlDB.DBServer.SaveAccount(ref account, 1);
			// The account cache is reloaded so the company combo offers the account just saved.
			SdlCache.Accounts = SdlDB.DBServer.LoadAllAccounts();
			newGuest("anna", "smith");
			newGuest("Ben", "Jones");

			Form clean = Semper.Open("SolberexCleanContacts");
			ListView list = Semper.Find<ListView>(clean, "ContactListView");
			// Choosing the second item fills the name boxes with its stored lower-case names.
			choose(list, 1);
			Assert.Equal("smith", Semper.Find<TextBox>(clean, "LastNameTextBox").Text);
			Semper.Type(clean, "LastNameTextBox", "");
			// Clean is disabled while the last name is empty.
			Assert.False(Semper.Find<Button>(clean, "CleanButton").Enabled);
			Semper.Type(clean, "FirstNameTextBox", "Anna");
			Semper.Type(clean, "LastNameTextBox", "Smith");
			// The company combo is the first control inside the SulAccounts control.
			ComboBox company = (ComboBox)Semper.Find<SharedUtils.SulAccounts>(clean, "SulAccounts").Controls[0];
			company.SelectedIndex = company.FindStringExact("Acme Travel");
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(clean, "CleanButton")));

			// The row shows the cleaned names and the company; the account's ID, 1000, is saved on
			// the contact, and the other guest keeps -1.
			Assert.Equal("Anna Smith Acme Travel", string.Join(" ", list.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text)));
			var contact = SdlDB.DBServer.LoadContact(1000);
			Assert.Equal("Anna", contact.Firstname);
			Assert.Equal(1000, contact.accountID);
			Assert.Equal(-1, SdlDB.DBServer.LoadContact(1001).accountID);
		}

		// Answers the message box with that button.
		internal static void answer(Form pBox, string pButton)
		{
			// Ampersands, the mnemonic markers of button text, are removed before comparing, so
			// "&Yes" matches "Yes"; Single throws unless exactly one button matches.
			pBox.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == pButton).PerformClick();
		}

		[Fact]
		public void GuestsAreFoundForMarketingAndReached()
		{
			newGuest("Anna", "Smith", "082 123 4567");
			newGuest("Ben", "Jones", "083 555 0000");
			newGuest("Carl", "Brown");
			// One guest gets an email and the third a different ContactTypeID, which the customer
			// search then leaves out.
			var ben = SdlDB.DBServer.LoadContact(1001);
			ben.EmailAddress = "ben@example.com";
			SdlDB.DBServer.SaveContact(ref ben, 1);
			var carl = SdlDB.DBServer.LoadContact(1002);
			carl.ContactTypeID = 2;
			SdlDB.DBServer.SaveContact(ref carl, 1);
			string outbox = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Outbox");
			// Mail files already in Outbox are counted so that exactly one new file can be
			// checked.
			int mails = Directory.Exists(outbox) ? Directory.GetFiles(outbox).Length : 0;

			Form form = Semper.Open("SolberexContactsSearch");
			Semper.Edit<CheckBox>(form, "CustomerCheckBox", c => c.Checked = true);
			string listed = null, none = null, exported = null;
			dialog(Semper.Find<Button>(form, "GenerateButton"), "Marketing", marketing =>
			{
				ListView guests = Semper.Find<ListView>(marketing, "listViewGuests");
				// Each found guest is recorded as first name, surname and cell, from subitems 1, 2
				// and 4.
				listed = string.Join("|", guests.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + " " + i.SubItems[2].Text + " " + i.SubItems[4].Text));
				// Before Select, the export shows a message (Semper.Click returns "Lordalia");
				// after Select it returns "Semper" and writes a CSV.
				none = Semper.Click(Semper.Find<Button>(marketing, "buttonExcel"));
				Semper.Find<Button>(marketing, "buttonSelect").PerformClick();
				exported = Semper.Click(Semper.Find<Button>(marketing, "buttonExcel"));
				// Email writes one mail with the selected guests' addresses as Bcc; only one of
				// them has an address.
				Semper.Find<Button>(marketing, "buttonEmail").PerformClick();
				// SMS first asks a question, answered Yes, then opens the send form; #Firstname is
				// replaced for each guest in the stored messages.
				whileOpen("SulSendSMS", sms =>
				{
					Semper.Type(sms, "MessageTextBox", "Dear #Firstname, our spring special awaits.");
					Semper.Click(Semper.Find<Button>(sms, "SendButton"));
				}, () => whileOpen("MessageBoxForm", box => answer(box, "Yes"), Semper.Find<Button>(marketing, "buttonSMS").PerformClick));
			});

			Assert.Equal("Anna Smith 082 123 4567|Ben Jones 083 555 0000", listed);
			Assert.Equal("Lordalia", none);
			Assert.Equal(new[] { "Dear Anna, our spring special awaits.", "Dear Ben, our spring special awaits." },
				SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Message FROM SdSMSSent ORDER BY SMSID")).Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]));
			Assert.Equal("Semper", exported);
			// The newest Marketing CSV in Documents is the export; its fields are quoted, and
			// missing ones are written as n/a.
			string csv = new DirectoryInfo(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Documents")).GetFiles("Marketing*.csv").OrderBy(f => f.LastWriteTime).Last().FullName;
			Assert.Equal(new[] { "\"Mr\",\"Anna\",\"Smith\",\"n/a\",\"082 123 4567\",\"Germany\",\"0\",\"n/a\",\"n/a\",\"n/a\"",
				"\"Mr\",\"Ben\",\"Jones\",\"ben@example.com\",\"083 555 0000\",\"Germany\",\"0\",\"n/a\",\"n/a\",\"n/a\"" }, File.ReadAllLines(csv));
			// Outbox files are ordered by name, and the last one is taken as the new mail.
			string mail = Directory.GetFiles(outbox).OrderBy(f => f).Last();
			Assert.Equal(mails + 1, Directory.GetFiles(outbox).Length);
			Assert.Contains("Bcc: ben@example.com", File.ReadAllLines(mail));
		}

		// Adds a profile class (pInstance false) or value of the class selected in the profile editor.
		private static string addProfile(Form pEditor, bool pInstance, string pName)
		{
			// Returns the caption of the message box that OK raises, or null when OK shows no
			// message, as for an accepted name.
			string caption = null;
			dialog(Semper.Find<Button>(pEditor, pInstance ? "button_Add_Instances" : "button_Add_Classes"), "SulProfilesName", f =>
			{
				Semper.Type(f, "nameTextBox", pName);
				caption = Semper.Click(Semper.OK(f));
			});
			return caption;
		}

		[Fact]
		public void ContactsAreFoundByTheirProfiles()
		{
			newGuest("Anna", "Smith");
			newGuest("Ben", "Jones");
			Form editor = Semper.Open("SulProfileEdit");
			// With no class selected, values can't be added.
			Assert.False(Semper.Find<Button>(editor, "button_Add_Instances").Enabled);
			// An empty name and a name already in use are refused by a message, and its title is
			// returned.
			Assert.Equal("Invalid Name", addProfile(editor, false, ""));
			Assert.Null(addProfile(editor, false, "Interests"));
			Assert.Equal("Class Exists", addProfile(editor, false, "Interests"));
			Assert.Null(addProfile(editor, false, "Diet"));
			// Neither class has values yet: they can't be renamed or deleted. Diet's multi-select, turned off by another desk,
			// is not written on again when Diet is merely selected.
			SdlDB.DBServer.SetDataSet1("UPDATE SdlProfileClasses SET EnableMulti = 1 WHERE Name = 'Diet'");
			Form again = Semper.Open("SulProfileEdit");
			Assert.False(Semper.Find<Button>(again, "button_Instance_Rename").Enabled);
			Assert.False(Semper.Find<Button>(again, "button_Instance_Delete").Enabled);
			SdlDB.DBServer.SetDataSet1("UPDATE SdlProfileClasses SET EnableMulti = 0 WHERE Name = 'Diet'");
			// Selecting the second class must not write its flag: a count of 0 shows the value set
			// by the other desk survives.
			Semper.Find<ListBox>(again, "listBox_Classes").SelectedIndex = 1;
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdlProfileClasses", "WHERE EnableMulti = 1"));
			// The second editor is disposed; the first one, opened before the flag changes, is
			// used from here on.
			again.Dispose();
			ListBox classes = Semper.Find<ListBox>(editor, "listBox_Classes");
			classes.SelectedIndex = 0;
			addProfile(editor, true, "Golf");
			addProfile(editor, true, "Wine");
			// The second value is renamed through the same name dialog.
			Semper.Find<ListBox>(editor, "listBox_Instances").SelectedIndex = 1;
			dialog(Semper.Find<Button>(editor, "button_Instance_Rename"), "SulProfilesName", f =>
			{
				Semper.Type(f, "nameTextBox", "Wine tasting");
				Semper.OK(f).PerformClick();
			});
			classes.SelectedIndex = 1;
			// The second class is deleted after answering Yes; only the first class and its two
			// values remain.
			whileOpen("MessageBoxForm", box => answer(box, "Yes"), Semper.Find<Button>(editor, "button_Class_Delete").PerformClick);
			Assert.Equal(new[] { "Interests" }, classes.Items.Cast<string>());
			Assert.Equal(new[] { "Golf", "Wine tasting" }, Semper.Find<ListBox>(editor, "listBox_Instances").Items.Cast<string>());

			openCard("Jones", card =>
			{
				TabControl tabs = Semper.Find<TabControl>(card, "ContactsTabControl");
				tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Name == "Attributes");
				Application.DoEvents();
				// The card's values list is a CheckedListBox; ticking the first value and saving
				// stores one link row for contact 1001.
				CheckedListBox values = Semper.Find<CheckedListBox>(card, "listBox_Instances");
				values.SelectedIndex = 0;
				values.SetItemChecked(0, true);
				Semper.Find<Button>(card, "button_SaveAndClose").PerformClick();
			});
			Assert.Equal(1, SdlDB.DBServer.CountRows("SxContactProfileInstance", "WHERE ContactID = 1001"));

			string found = null;
			Form search = Semper.Open("SulSearchProfiles");
			whileOpen("Marketing", m => found = string.Join("|", Semper.Find<ListView>(m, "listViewGuests").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + " " + i.SubItems[2].Text)), () =>
			{
				Semper.Find<ListBox>(search, "listBox_Classes").SelectedIndex = 0;
				Semper.Find<ListBox>(search, "listBox_Instances").SelectedIndex = 0;
				// Adding the chosen value moves it out of the offered values, leaving the other;
				// Ok then opens Marketing with the contacts that hold it.
				Semper.Find<Button>(search, "button_Add").PerformClick();
				Assert.Equal(new[] { "Wine tasting" }, Semper.Find<ListBox>(search, "listBox_Instances").Items.Cast<object>().Select(i => i.ToString()));
				Semper.Find<Button>(search, "button_Ok").PerformClick();
			});
			// Only the contact given the value is found.
			Assert.Equal("Ben Jones", found);
		}

		[Fact]
		public void BookingComReviewsAreRepliedTo()
		{
			// Booking.com's side: two reviews of the venue; the venue fetches them.
			SdlDB.DBServer.SetDataSet1("INSERT INTO BDCReviews (ReviewID, Reviewer, DateReceived, Header, Positive, Negative, ReviewScore, CleanScore) VALUES " +
				"('R1', 'Anna', '2026-11-02', 'Lovely stay', 'Friendly staff', 'Slow wifi', 8.5, 9), ('R2', 'Ben', '2026-11-03', 'Noisy', '', 'Traffic', 5, 6)");
			string message = "";
			// The fetch copies both inserted reviews and reports the count in message.
			Assert.True(SdlDB.DBServer.RetrieveBDCGuestReviews(ref message));
			Assert.Equal("2 new review(s) retrieved.", message);
			// A tablet survey with no review behind it is added as survey 3.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdSurveys (Source, Reviewer, CompletedDate, Result1) VALUES ('Tablet', 'Carl', '2026-11-04', 4)");

			Form review = Semper.Open("FennolioReviewForm", 1);
			// Survey 1 is the first review, and the box shows its score of 8.5.
			Assert.Equal("8.5", Semper.Find<RichTextBox>(review, "richTextBoxReview").Text);
			Button reply = Semper.Find<Button>(review, "buttonReply");
			Assert.False(reply.Enabled);
			Semper.Find<RichTextBox>(review, "richTextBoxReply").Text = "Thank you, Anna!";
			// Semper.Click returns an empty title; the reply is stored on the survey and on the
			// review row, and the box turns read-only.
			Assert.Equal("", Semper.Click(reply));
			Assert.True(Semper.Find<RichTextBox>(review, "richTextBoxReply").ReadOnly);
			var survey = SdlDB.DBServer.GetSurvey1(1);
			Assert.Equal("Thank you, Anna!", survey.Reply);
			Assert.Equal("Thank you, Anna!", SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Reply FROM BDCReviews WHERE ReviewID = 'R1'")).Rows[0][0]);
			// Opened again, the answered review can't be answered twice.
			Assert.False(Semper.Find<Button>(Semper.Open("FennolioReviewForm", 1), "buttonReply").Enabled);

			// The second was answered on Booking.com's extranet meanwhile.
			SdlDB.DBServer.SetDataSet1("UPDATE BDCReviews SET Reply = 'Sorry about the noise' WHERE ReviewID = 'R2'");
			review = Semper.Open("FennolioReviewForm", 2);
			Semper.Find<RichTextBox>(review, "richTextBoxReply").Text = "We are sorry.";
			Semper.Click(Semper.Find<Button>(review, "buttonReply"));
			// Because a reply already exists, the reply box is replaced by the notice and the
			// survey keeps no reply.
			Assert.Equal("A reply already exists for this review. Please check your Booking.com extranet.", Semper.Find<RichTextBox>(review, "richTextBoxReply").Text);
			Assert.Null(SdlDB.DBServer.GetSurvey1(2).Reply);

			string refused = null;
			// Survey 3, the tablet one, is refused by a message with an empty title.
			whileOpen("MessageBoxForm", box => refused = box.Text, () => Semper.Open("FennolioReviewForm", 3));
			Assert.Equal("", refused);
			// No review form is left visible with DoShow false.
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FennolioReviewForm && ((FennolioReviewForm)f).Visible && !((FennolioReviewForm)f).DoShow);
		}

		private static void showTab(Form pCard, string pTab)
		{
			TabControl tabs = Semper.Find<TabControl>(pCard, "ContactsTabControl");
			tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Name == pTab);
			// DoEvents lets the selected tab's controls be created and laid out before Find looks
			// for them.
			Application.DoEvents();
		}

		[Fact]
		public void ContactCardShowsTheStaysAndReachesTheGuestAndTheCRS()
		{
			newGuest("Anna", "Smith", "082 123 4567");
			var anna = SdlDB.DBServer.LoadContact(1000);
			anna.EmailAddress = "anna@example.com";
			SdlDB.DBServer.SaveContact(ref anna, 1);
			// A stay of Anna's (the reservations come in with area E), a review she left, and the venue registered with the CRS.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdReservations (ReservationID, VenueID, ContactID, DateArrival, DateDepart, Remarks, NoShow) VALUES (7, 1, 1000, '2026-10-01', '2026-10-03', 'Sea view', 0)");
			SdlDB.DBServer.SetDataSet1("INSERT INTO SxReservationContacts (ReservationID, ContactID) VALUES (7, 1000)");
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdTransactions (VenueID, ReservationID, ContactID, ProductID, Amount) VALUES (1, 7, 1000, 5, 1250.5)");
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdSurveys (ContactID, ReservationID, BDCReviewID, Source, Reviewer, CompletedDate, Result1, Result2, Result3) VALUES (1000, 7, 'R9', 'Booking.com', 'Anna', '2026-10-04', 0, 0, 0)");
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdSurveys (Source, Reviewer, CompletedDate, Result1) VALUES ('Tablet', 'Carl', '2026-10-05', 4)");
			SdlBase.SemperWCF.SdlInterfaces interfaces = SdlDB.DBServer.LoadInterfaces();
			interfaces.CRSSync = true;
			SdlDB.DBServer.SaveInterfaces(ref interfaces);
			// The cache is cleared and reloaded so the forms see the CRS sync just saved.
			SdlCache.Interfaces = null;
			SdlCache.Interfaces = SdlDB.DBServer.LoadInterfaces();
			string outbox = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Outbox");
			int mails = Directory.Exists(outbox) ? Directory.GetFiles(outbox).Length : 0;

			string stays = null, surveys = null, noCategory = null, uploaded = null;
			openCard("Smith", card =>
			{
				showTab(card, "GuestHistoryTab");
				// Each stay row joins all its subitems with spaces: reservation 7, an empty
				// column, arrival, departure, the 1250.50 charge and the remarks.
				stays = string.Join("|", Semper.Find<ListView>(card, "HistoryListView").Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(t => t.Text))));
				showTab(card, "Surveys");
				// The review opened and closed, the list still shows her surveys alone.
				ListView surveyList = Semper.Find<ListView>(card, "SurveysListView");
				surveyList.Items[0].Selected = true;
				// Double-clicking the first survey opens the review form, which whileOpen closes
				// at once.
				whileOpen("FennolioReviewForm", f => { }, () => typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(surveyList, new object[] { System.EventArgs.Empty }));
				// After the review form closes, only the contact's own survey is listed, not the
				// tablet one.
				surveys = string.Join("|", surveyList.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text + " " + i.SubItems[7].Text));
				// Email writes one mail addressed to the contact into Outbox.
				Semper.Find<Button>(card, "EmailButton").PerformClick();
				dialog(Semper.Find<Button>(card, "SMSButton"), "SulSendSMS", sms =>
				{
					Semper.Type(sms, "MessageTextBox", "Your room is ready, #Firstname.");
					Semper.Click(Semper.Find<Button>(sms, "SendButton"));
				});

				showTab(card, "UndesirablesTab");
				Semper.Type(card, "textBoxAlias1", "A. Smyth");
				Semper.Type(card, "textBoxCaseNumber", "CAS 12/2026");
				// Uploading with no offence category is refused by a message.
				noCategory = Semper.Click(Semper.Find<Button>(card, "buttonUpload"));
				Semper.Edit<ComboBox>(card, "comboBoxOffenceCategory", c => c.SelectedIndex = 2);
				// The Confirm Upload question is answered OK; the title of any other message is
				// recorded, the last one being Result.
				Semper.While("MessageBoxForm", box => { if (box.Text == "Confirm Upload") answer(box, "OK"); else uploaded = box.Text; }, Semper.Find<Button>(card, "buttonUpload").PerformClick);
			});

			Assert.Equal("7  " + new System.DateTime(2026, 10, 1).ToShortDateString() + " " + new System.DateTime(2026, 10, 3).ToShortDateString() + " 1250.50 Sea view", stays);
			Assert.Equal("7 Booking.com", surveys);
			Assert.Contains("To: anna@example.com", File.ReadAllLines(Directory.GetFiles(outbox).OrderBy(f => f).Last()));
			Assert.Equal(mails + 1, Directory.GetFiles(outbox).Length);
			Assert.Equal("Your room is ready, Anna.", SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Message FROM SdSMSSent WHERE ContactID = 1000")).Rows[0][0]);
			Assert.Equal("No Offence Category Selected", noCategory);
			Assert.Equal("Result", uploaded);
			// The upload marks the contact with RedFlag.
			Assert.True(SdlDB.DBServer.LoadContact(1000).RedFlag);

			// Another venue's search finds her among the CRS's undesirable guests.
			Form search = Semper.Open("SolberexSearchContactForm");
			Semper.Type(search, "GDSurnameTxt", "Smi");
			string found = null;
			// The CRS search lists the contact with country and offence, with empty columns kept
			// as spaces.
			dialog(Semper.Find<Button>(search, "buttonIsearch"), "SolberexSearchBilkersForm", f =>
				found = string.Join("|", Semper.Find<ListView>(f, "BilkersListView").Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(t => t.Text)))));
			Assert.Equal("Anna Smith   Germany Non-payment ", found);
		}

		[Fact]
		public void ContactsAreKeptInTheDatabaseTheVenueNames()
		{
			string name = "Contacts" + System.Guid.NewGuid().ToString("N");
			// Every venue row is pointed at a new database name, unique to this run.
			SdlDB.DBServer.SetDataSet1("UPDATE SdVenues SET ContactDatabaseName = '" + name + "'");
			// Signing in again makes the cache pick up the venue's contact database in
			// ContactTableName.
			Program.signIn(SdlDB.DBServer.DatabasePath);
			Assert.Equal(name + ".SdContacts", SdlCache.ContactTableName);

			newGuest("Anna", "Smith");
			string card = null;
			openCard("Smith", f => card = f.Text);
			Assert.Equal("Editing Guest 'Anna Smith'", card);
			// The guest is stored in the named database's SdContacts and not in main's, and that
			// database file lies beside the main one.
			Assert.Equal(1, SdlDB.DBServer.CountRows(name + ".SdContacts", "WHERE Lastname = 'Smith'"));
			Assert.Equal(0, SdlDB.DBServer.CountRows("main.SdContacts", "WHERE Lastname = 'Smith'"));
			Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(SdlDB.DBServer.DatabasePath), name + ".db")));
		}
	}
}
