using System.Linq;
using System.Windows.Forms;
using SdlBase;
using Xunit;

namespace WelroVex.Tests
{
	public class ContactTests : SemperTest
	{
		[Fact]
		public void Explore()
		{
			Form search = Semper.Open("SolberexSearchContactForm");
			Semper.Type(search, "GDFirstnameTxt", "Anna");
			Semper.Type(search, "GDSurnameTxt", "Smith");
			Semper.Type(search, "CelTextBox", "0821234567");
			string c = Semper.Click(Semper.Find<Button>(search, "SaveCloseButton"));
			Assert.Null(c);
			var contact = SdlDB.DBServer.LoadContact(1000);
			Assert.Equal("Smith", contact.Lastname);
			search = Semper.Open("SolberexSearchContactForm");
			Semper.Type(search, "GDSurnameTxt", "Sm");
			ListView list = Semper.Find<ListView>(search, "ContactListView");
			Assert.Equal(1, list.Items.Count);
			list.Items[0].Selected = true;
			Application.DoEvents();
			Semper.Click(Semper.Find<Button>(search, "ShowButton"), "SolberexContact", f =>
			{
				Semper.Type(f, "textBox_NickName", "Annie");
				Semper.Find<Button>(f, "button_SaveAndClose").PerformClick();
			});
			Assert.Equal("Annie", SdlDB.DBServer.LoadContact(1000).Nickname);
		}
	}
}
