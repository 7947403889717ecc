/*
 * Drives the notes forms. addNote opens a note from the notes list, chooses its type, lets pAdd
 * attach what the note is about through a dialog, lets pFill complete it, saves it and returns
 * what Semper.Click yields for the save. The single test adds a user and an account, then notes
 * for the account, for an empty group and for a group of all employees. It checks the notes saved,
 * the reminders list, opening the account from its note and the groups list.
 */
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using Xunit;

namespace WelroVex.Tests
{
	// Notes and reminders: on accounts, for users and for groups of employees.
	public class NoteTests : SemperTest
	{
		// Adds a note in the notes list: of the type chosen, whose Add button pAdd answers; the note form is handed to pFill.
		private static string addNote(Form pNotes, string pType, System.Action<Form> pAdd, System.Action<Form> pFill)
		{
			// The result is captured inside the dialog callback, because the save happens there.
			string saved = null;
			ContactTests.dialog(Semper.Find<Button>(pNotes, "buttonAddNote"), "SulNoteForm", note =>
			{
				ComboBox types = Semper.Find<ComboBox>(note, "comboBoxNoteTypes");
				// The type is matched by exact text; FindStringExact gives -1 for an unknown name,
				// which leaves no type selected.
				types.SelectedIndex = types.FindStringExact(pType);
				// A null pAdd skips attaching.
				if (pAdd != null)
					pAdd(note);
				pFill(note);
				saved = Semper.Click(Semper.Find<Button>(note, "buttonSaveAndClose"));
			});
			return saved;
		}

		[Fact]
		public void NotesAndRemindersAreKeptForAccountsAndGroups()
		{
			SdlUser anna = new SdlUser { Firstname = "Anna", Lastname = "Smith", LoginName = "anna", LoginPassword = "1234" };
			// Anna is saved as user 1000, as the group notes below show, and the cached users are
			// reloaded afterwards.
			SdlDB.DBServer.SaveUser(ref anna);
			SdlCache.Users = SdlDB.DBServer.LoadAllUsers();
			AccountTests.newAccount("Acme Travel", "10");

			Form notes = Semper.Open("SulNotesForm");
			string label = null;
			Assert.Equal("Semper", addNote(notes, "Company/Agent",
				note => ContactTests.dialog(Semper.Find<Button>(note, "buttonAdd"), "SolberexAccountsContacts", accounts =>
				{
					// The second account in the list is picked for the note.
					Semper.Find<ListView>(accounts, "AccountListView").Items[1].Selected = true;
					Semper.Find<Button>(accounts, "SelectButton").PerformClick();
				}),
				note =>
				{
					label = Semper.Find<Label>(note, "labelNote").Text;
					Semper.Type(note, "textBoxDescription", "Send the new contract");
					// The reminder date is yesterday, and the reminders list shows this note red.
					Semper.Edit<DateTimePicker>(note, "dateTimePickerRemindDate", p => p.Value = System.DateTime.Today.AddDays(-1));
					ComboBox users = Semper.Find<SulUsersComboBox>(note, "sulUsersComboBox").comboBoxUsers;
					users.SelectedIndex = users.FindStringExact("Super User");
				}));
			// After the account is picked, the note's label names it as a company.
			Assert.Equal("Company: Acme Travel", label);

			// A group made for the note gets one note a member; a group without members gets none.
			string notSaved = addNote(notes, "Groups",
				note => ContactTests.dialog(Semper.Find<Button>(note, "buttonAdd"), "SolberexEmployeeGroup", group =>
				{
					Semper.Type(group, "textBoxGroupName", "Night Audit");
					Semper.Find<Button>(group, "buttonSaveClose").PerformClick();
				}),
				note => Semper.Type(note, "textBoxDescription", "Check the safe"));
			// The save yields the same "Semper" as the account note, yet no note row is written
			// for the empty group.
			Assert.Equal("Semper", notSaved);
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdNotes", "WHERE Description = 'Check the safe'"));
			addNote(notes, "Groups",
				note => ContactTests.dialog(Semper.Find<Button>(note, "buttonAdd"), "SolberexEmployeeGroup", group =>
				{
					Semper.Type(group, "textBoxGroupName", "Front Office");
					// With every employee ticked, one note is saved for each member: users 1 and
					// 1000.
					foreach (ListViewItem employee in Semper.Find<ListView>(group, "listViewEmployees").Items)
						employee.Checked = true;
					Semper.Find<Button>(group, "buttonSaveClose").PerformClick();
				}),
				note => Semper.Type(note, "textBoxDescription", "Stock the welcome packs"));
			Assert.Equal(new[] { 1, 1000 }, SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT UserID FROM SdNotes WHERE Description = 'Stock the welcome packs' ORDER BY UserID")).Rows.Cast<System.Data.DataRow>().Select(r => System.Convert.ToInt32(r[0])));

			Form reminders = Semper.Open("SulNotesForm/Reminders");
			ListView due = Semper.Find<ListView>(reminders, "listViewNotes");
			// Only the account note and the note for the filled group are due; the empty group has
			// none. Column 1 holds the description and column 3 the account.
			Assert.Equal(new[] { "Send the new contract", "Stock the welcome packs" }, due.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
			Assert.Equal("Acme Travel", due.Items[0].SubItems[3].Text);
			Assert.Equal(System.Drawing.Color.Red, due.Items[0].ForeColor);

			// The account note opens its account.
			string account = null;
			due.Items[0].Selected = true;
			ContactTests.dialog(Semper.Find<Button>(reminders, "buttonChangeNote"), "SulNoteForm", note =>
				ContactTests.dialog(Semper.Find<Button>(note, "buttonOpen"), "SolberexAccount", card => account = card.Text));
			Assert.Equal("Account 'Acme Travel'", account);

			string groups = null;
			ContactTests.dialog(Semper.Find<Button>(reminders, "buttonGroups"), "SulEmployeeGroups", f =>
				groups = string.Join("|", Semper.Find<ListView>(f, "listViewEmployeeGroups").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text)));
			// Both groups are listed, the empty one included, so it was saved even though no note
			// was made for it.
			Assert.Equal("Night Audit|Front Office", groups);
		}
	}
}
