/*
 * Covers user maintenance through its forms. A new user's details are filled in and saved, then
 * the user is reopened by id, given rights in the security dialog and deactivated, with each step
 * checked against what the server loads back. Rights are also checked through the cache for the
 * active user and exported to a worksheet. Employee groups are created with members and a
 * responsible user, then deactivated. Users saved in turn get ids 1000 and 1001, and the tests
 * rely on this.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using SdlBase;
using Xunit;

namespace WelroVex.Tests
{
	// Users, their rights and their groups.
	public class UserTests : SemperTest
	{
		/// <summary>
		/// Fills in a user form without saving it, so callers can set more fields first. The first
		/// name is always Anna, which is why the grids and reports show Anna Smith.
		/// </summary>
		internal static Form newUser(string pLastname, string pUsername, string pPassword)
		{
			Form form = Semper.Open("SolberexUser");
			Semper.Type(form, "textBoxFirstname", "Anna");
			Semper.Type(form, "textBoxLastname", pLastname);
			Semper.Type(form, "textBoxUsername", pUsername);
			Semper.Type(form, "textBoxPassword", pPassword);
			Semper.Type(form, "textBoxConfPassword", pPassword);
			return form;
		}

		[Fact]
		public void UserIsAddedWithRightsThenEditedAndDeactivated()
		{
			Form form = newUser("Smith", "anna", "1234");
			Semper.Edit<CheckBox>(form, "AuthPOSCheckBox", c => c.Checked = true);
			// A null from Click means the save went through with no message, unlike the refused
			// saves below, which return Semper.
			Assert.Null(Semper.Click(Semper.Find<Button>(form, "buttonSaveClose")));
			var user = SdlDB.DBServer.LoadUser(1000);
			Assert.Equal("1234", user.LoginPassword);
			Assert.Equal(ShAppTypes.POS, user.AuthApps);
			// The password loads back as typed, yet no row's Password column holds the typed text
			// as is.
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdUsers", "WHERE Password = '1234'"));

			// Its rights: clocking others out, and not changing clock times.
			form = Semper.Open("SolberexUser", 1000);
			Semper.Click(Semper.Find<Button>(form, "buttonSecurity"), "SolberexUserSecurity", f =>
			{
				ListView rights = Semper.Find<ListView>(f, "listView");
				// Right 714 is found by the code in its second column, and Single fails if that
				// code is missing or repeated.
				rights.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "714").Checked = true;
				Semper.Find<Button>(f, "SaveCloseButton").PerformClick();
			});
			Semper.Type(form, "textBoxLastname", "Jones");
			Semper.Click(Semper.Find<Button>(form, "buttonSaveClose"));
			Assert.Equal("Jones", SdlDB.DBServer.LoadUser(1000).Lastname);

			// The active user is switched to 1000 to read its rights from the cache. It is then
			// set back to 1, whose rights include 715.
			SdlCache.ActiveUserID = 1000;
			Assert.True(SdlCache.ActiveUserMayExecute(714));
			Assert.False(SdlCache.ActiveUserMayExecute(715));
			Assert.True(SdlDB.DBServer.MayExecuteApp((int)ShAppTypes.POS));
			Assert.False(SdlDB.DBServer.MayExecuteApp((int)ShAppTypes.Conference));
			SdlCache.ActiveUserID = 1;
			Assert.True(SdlCache.ActiveUserMayExecute(715));

			// Deactivated, its responsibilities go to the user chosen.
			form = Semper.Open("SolberexUser", 1000);
			// A prompt appears while the Active box is unchecked. It is answered by choosing the
			// first user in its list.
			Semper.While("SolberexUserPrompt", f => Semper.Find<ComboBox>(f, "UsersComboBox").SelectedIndex = 0,
				() => Semper.Edit<CheckBox>(form, "checkBox_Active", c => c.Checked = false));
			Semper.Click(Semper.Find<Button>(form, "buttonSaveClose"));
			Assert.False(SdlDB.DBServer.LoadUser(1000).IsActive);
		}

		[Fact]
		public void UserNeedsMatchingUniquePasswords()
		{
			Form form = newUser("Smith", "anna", "1234");
			Semper.Type(form, "textBoxConfPassword", "4321");
			// Mismatched passwords are refused and the form stays usable, so the same form is
			// corrected and saved.
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(form, "buttonSaveClose")));
			Semper.Type(form, "textBoxConfPassword", "1234");
			Semper.Click(Semper.Find<Button>(form, "buttonSaveClose"));

			// Another user may not take the same password.
			Semper.Click(Semper.Find<Button>(newUser("Brown", "ben", "5678"), "buttonSaveClose"));
			form = Semper.Open("SolberexUser", 1001);
			Semper.Type(form, "textBoxPassword", "1234");
			Semper.Type(form, "textBoxConfPassword", "1234");
			// Ben, user 1001, may not take Anna's password. The save is refused, the form stays
			// open, and the stored password is still 5678.
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(form, "buttonSaveClose")));
			Assert.False(form.IsDisposed);
			Assert.Equal("5678", SdlDB.DBServer.LoadUser(1001).LoginPassword);
		}

		[Fact]
		public void RightsAreExportedToASheet()
		{
			ContactTests.dialog(Semper.Find<Button>(Semper.Open("SolberexUser", 1), "buttonSecurity"), "SolberexUserSecurity", f => Semper.Click(Semper.Find<Button>(f, "PrintButton")));
			IXLWorksheet sheet = Semper.Sheet("Employee Security");
			string[] lines = Semper.Lines(sheet);
			// The sheet's first row heads it with the user's name, and the trailing commas are its
			// empty cells.
			Assert.Equal("Security settings for Employee : Super User,,,", lines[0]);
			Assert.Contains("Yes,714,Clock out users,Clock other users out", lines);
			// A workbook with the look set: the headings bold, the descriptions' column wide, the page landscape.
			Assert.True(sheet.Cell(3, 4).Style.Font.Bold);
			Assert.Equal(90, sheet.Column(4).Width);
			Assert.Equal(XLPageOrientation.Landscape, sheet.PageSetup.PageOrientation);
		}

		[Fact]
		public void EmployeeGroupIsAddedWithItsMembersThenDeactivated()
		{
			Semper.Click(Semper.Find<Button>(newUser("Smith", "anna", "1234"), "buttonSaveClose"));
			Form groups = new SulEmployeeGroups();
			groups.Show();
			Semper.Click(Semper.Find<Button>(groups, "buttonNew"), "SolberexEmployeeGroup", f =>
			{
				Semper.Type(f, "textBoxGroupName", "Housekeeping");
				// Members are found by the user id held in each item's Tag.
				Semper.Find<ListView>(f, "listViewEmployees").Items.Cast<ListViewItem>().Single(i => (int)i.Tag == 1000).Checked = true;
				// The assertions below expect index 2 of the users list to be user 1000.
				Semper.Find<SulUsersComboBox>(f, "sulUsersComboBoxUsers").comboBoxUsers.SelectedIndex = 2;
				Semper.Find<Button>(f, "buttonSaveClose").PerformClick();
			});
			var group = SdlDB.DBServer.LoadEmployeeGroup(1000);
			Assert.Equal(new[] { 1000 }, group.EmployeeIDs);
			Assert.Equal(1000, group.ResponsibleEmployeeID);
			Assert.Equal("Housekeeping", Semper.Find<ListView>(groups, "listViewEmployeeGroups").Items[0].SubItems[1].Text);

			Semper.Find<ListView>(groups, "listViewEmployeeGroups").Items[0].Selected = true;
			Semper.Click(Semper.Find<Button>(groups, "buttonDelete"));
			// Deleting keeps the group but marks it inactive, so it still loads.
			Assert.False(SdlDB.DBServer.LoadEmployeeGroup(1000).IsActive);
		}
	}
}
