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
		// Makes a guest in the contact search: 1000 is the first.
		internal static void newGuest(string pFirstname, string pLastname, string pCell = "")
		{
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
			Semper.Find<ListView>(search, "ContactListView").Items[0].Selected = true;
			Semper.Click(Semper.Find<Button>(search, "ShowButton"), "SolberexContact", pOnCard);
		}

		[Fact]
		public void ContactsAreMadeInTheSearchFoundAndOpened()
		{
			Form search = Semper.Open("SolberexSearchContactForm");
			Semper.Type(search, "GDFirstnameTxt", "Anna");
			Assert.Equal("Lordalia", Semper.Click(Semper.Find<Button>(search, "SaveCloseButton")));
			Assert.False(search.IsDisposed);
			Semper.Type(search, "GDSurnameTxt", "Smith");
			Semper.Type(search, "CelTextBox", "082 123 4567");
			Semper.Click(Semper.Find<Button>(search, "SaveCloseButton"));
			newGuest("Ben", "Smithers");

			search = Semper.Open("SolberexSearchContactForm");
			Semper.Type(search, "GDSurnameTxt", "Smi");
			ListView found = Semper.Find<ListView>(search, "ContactListView");
			Assert.Equal(new[] { "Anna", "Ben" }, found.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
			Assert.Equal("082 123 4567", found.Items[0].SubItems[4].Text);
			found.Items[1].Selected = true;
			Semper.Click(Semper.Find<Button>(search, "ShowButton"), "SolberexContact", card =>
			{
				Assert.Equal("Editing Guest 'Ben Smithers'", card.Text);
				Semper.Type(card, "textBox_NickName", "Benny");
				Semper.Find<Button>(card, "button_SaveAndClose").PerformClick();
			});
			Assert.Equal("Benny", SdlDB.DBServer.LoadContact(1001).Nickname);
			Assert.Equal(17, SdlDB.DBServer.LoadContact(1000).ContactFlag);
		}
	}
}
