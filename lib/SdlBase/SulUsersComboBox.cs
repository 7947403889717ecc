// The maker's base library SdlBase: a combo box of the active users, with a first item for no user
// (NoUserSelectedText), or of the employee groups. The forms name it WelroVex.SulUsersComboBox, so it
// stands in that namespace.
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
	public class SulUsersComboBox : UserControl
	{
		public struct UserStruct
		{
			public int userID;
			public string userName;

			public override string ToString()
			{
				return userName;
			}
		}

		public ComboBox comboBoxUsers = new ComboBox { Name = "comboBoxUsers", Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };

		public string NoUserSelectedText { get; set; } = "";

		public SulUsersComboBox()
		{
			Height = comboBoxUsers.Height;
			Controls.Add(comboBoxUsers);
		}

		// Whether the items are users (else employee groups, their IDs in userID).
		public bool UsersDisplayed { get; private set; } = true;

		public void initialise(bool pAddNoUser)
		{
			initialise(-1, pAddNoUser);
		}

		// Lists the active users (after the no-user item where asked for), with that user selected.
		public void initialise(int pUserID, bool pAddNoUser)
		{
			UsersDisplayed = true;
			comboBoxUsers.Items.Clear();
			if (pAddNoUser)
				comboBoxUsers.Items.Add(new UserStruct { userID = -1, userName = NoUserSelectedText });
			foreach (SdlUser user in SdlCache.Users)
				if (user.IsActive || user.UserID == pUserID)
				{
					UserStruct item = new UserStruct { userID = user.UserID, userName = SdlCache.GetUserFirstLastName(user.UserID) };
					comboBoxUsers.Items.Add(item);
					if (user.UserID == pUserID)
						comboBoxUsers.SelectedItem = item;
				}
			if (comboBoxUsers.SelectedIndex < 0 && comboBoxUsers.Items.Count > 0)
				comboBoxUsers.SelectedIndex = 0;
		}

		// Lists the active employee groups after the no-user item, with that group selected.
		public void initialiseUserGroups(int pGroupID)
		{
			UsersDisplayed = false;
			comboBoxUsers.Items.Clear();
			comboBoxUsers.Items.Add(new UserStruct { userID = -1, userName = NoUserSelectedText });
			foreach (SdlEmployeeGroup group in SdlDB.DBServer.LoadAllEmployeeGroups(true))
			{
				UserStruct item = new UserStruct { userID = group.EmployeeGroupID, userName = group.EmployeeGroupName };
				comboBoxUsers.Items.Add(item);
				if (group.EmployeeGroupID == pGroupID)
					comboBoxUsers.SelectedItem = item;
			}
			if (comboBoxUsers.SelectedIndex < 0)
				comboBoxUsers.SelectedIndex = comboBoxUsers.Items.Count > 1 ? 1 : 0;
		}
	}
}
