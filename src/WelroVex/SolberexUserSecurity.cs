/*
 * Lets a user view and edit per-function security permissions for application users in a checkbox
 * list, backed by the SdlDB server and the SdlCache user and security caches. The constructor
 * fills the user dropdown, builds grouped list items from SdlCache.AppSecurities, loads the chosen
 * user's flags with updateChecks and writes them back with saveUser. Switching users saves the
 * current user's ticks before loading the next one. mUserSecs stays parallel to
 * SdlCache.AppSecurities, and list items are matched to it through the security ID stored in each
 * item's Tag. mCheckActive and mIgnoreEvents stop handlers from reacting to the form's own
 * programmatic changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ShMSOffice;
using System.Collections.Generic;
using SdlBase;
using SharedUtils;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;
using System.Linq;

namespace WelroVex
{
	public class SolberexUserSecurity : SdlBase.FormTemplate
	{
		#region Class Declarations

		/// <summary>
		/// Set by a constructor, replaced with the active user's ID when it is zero or below, and
		/// changed again by updateChecks. saveUser does nothing while it is zero or below.
		/// </summary>
		private int mUserID = -1;
		/// <summary>
		/// One flag per entry of SdlCache.AppSecurities, in the same order, as returned by
		/// GetUserSecurityValues. It is null until updateChecks first runs.
		/// </summary>
		private List<bool> mUserSecs = null;

		/// <summary>
		/// The list's designer background colour, captured before doEnabled can grey the list out,
		/// so that doEnabled(true) can restore it.
		/// </summary>
		private Color mListBackColor;
		/// <summary>
		/// False while the form itself changes the combo box or the super checkbox, so that their
		/// change handlers return at once instead of saving or reloading.
		/// </summary>
		private bool mCheckActive = false;

		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ColumnHeader CategoryHeader;
		private System.Windows.Forms.ColumnHeader NameHeader;
		private System.Windows.Forms.ColumnHeader DescriptionHeader;
		private System.Windows.Forms.Button SelectButton;
		private System.Windows.Forms.Button DeselectButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox SuperCheckBox;
		private System.Windows.Forms.ComboBox UsersComboBox;
		private System.Windows.Forms.ColumnHeader IDHeader;
		private System.Windows.Forms.Button CopyFromButton;

		public System.Windows.Forms.Button CloseButton;

		public System.Windows.Forms.Button SaveCloseButton;

		private System.Windows.Forms.Button PrintButton;

		private System.ComponentModel.Container components = null;

		#endregion
		#region Initialisation

		public SolberexUserSecurity()
		{
			// -1 means no fixed user: the active user is shown and the dropdown stays enabled.
			initialise(-1);
		}

		public SolberexUserSecurity(int userID)
		{
			// A positive ID shows that user and locks the dropdown to them.
			initialise(userID);
		}

		private void initialise(int userID)
		{
			InitializeComponent();

			// Without a database connection the form is left with empty controls.
			if (!SdlDB.Active)
				return;

			mUserID = userID;

			int count = 0;

			UserSecInfo usi = new UserSecInfo();

			foreach (SdlUser user in SdlCache.Users)
			{
				// Only active users are offered in the dropdown.
				if (!user.IsActive)
					continue;

				usi.mUserID = user.UserID;
				usi.mUserName = SdlCache.DisplayName(user.UserID);

				UsersComboBox.Items.Add(usi);

				count++;
			}

			// always setup the user combo box to the selected user
			if (mUserID <= 0)
			{
				// Setting Text on a DropDownList combo selects the matching item, which raises
				// SelectedIndexChanged. mCheckActive is still false here, so that handler neither
				// saves nor reloads.
				UsersComboBox.Text = SdlCache.DisplayName(SdlCache.ActiveUser.UserID);
				UsersComboBox.Enabled = true;

				SuperCheckBox.Checked = SdlCache.ActiveUser.IsSuperUser;

				mUserID = SdlCache.ActiveUser.UserID;
			}
			else
			{
				// If the ID matches no cached user, the combo box text and the super checkbox are
				// left unchanged.
				foreach (SdlUser user in SdlCache.Users)
				{
					if (user.UserID == mUserID)
					{
						UsersComboBox.Text = SdlCache.DisplayName(user.UserID);
						UsersComboBox.Enabled = false;
						SuperCheckBox.Checked = user.IsSuperUser;

						break;
					}
				}
			}

			ToolTip tt = new ToolTip();

			tt.AutoPopDelay = 5000;
			tt.InitialDelay = 0;
			tt.ReshowDelay = 0;
			tt.ShowAlways = true;

			tt.SetToolTip(listView, "Choose employee in above dropdown to see that user's security settings.\nClick in heading above to sort on that column.\nCheck on left to enable employee to access function.");
			tt.SetToolTip(CopyFromButton, "Copy the Security settings from selecting another User\nto the current User displayed in the dropdown above.");
			tt.SetToolTip(SuperCheckBox, "Check to make the selected User a 'Super User'." + "\nA 'Super User' may execute all functions and reports in the system.");
			tt.SetToolTip(UsersComboBox, "Select a User from this dropdown to display and/or edit their Security settings");

			// Items must exist before updateChecks runs, because it ticks them by matching Tag
			// values.
			paintistView();

			// Read after the list is built and before updateChecks calls doEnabled, which may set
			// the colour to Silver.
			mListBackColor = listView.BackColor;

			updateChecks(mUserID);

			mCheckActive = true;

			// Writes the values just loaded back to the server and saves the user's super flag.
			// There is no empty-settings prompt, since pWarnNoSecs defaults to false.
			saveUser();

			// Only a super user may copy settings between users.
			CopyFromButton.Enabled = SdlCache.ActiveUser.IsSuperUser;
		}

		private void paintistView()
		{
			ListViewGroup group = new ListViewGroup();

			listView.BeginUpdate();

			listView.Groups.Clear();
			listView.Items.Clear();
			
			string venueGroup = "General & Accounting";

			foreach (AppSecurityInfo appSec in SdlCache.AppSecurities)
			{
				if (SdlDB.CurrentApp == NetApp.SemperVenue)
				{
					// In SemperVenue these ID ranges are hidden. For example, 302 to 304 and 306
					// to 312 are skipped, but 305 and 313 are kept.
					if ((appSec.mAppSecuretyID == 100) ||
						 (appSec.mAppSecuretyID == 106) ||
						 (appSec.mAppSecuretyID >= 200 && appSec.mAppSecuretyID < 300) ||
						 (appSec.mAppSecuretyID > 301 && appSec.mAppSecuretyID < 305) ||
						 (appSec.mAppSecuretyID > 305 && appSec.mAppSecuretyID < 313) ||
						 (appSec.mAppSecuretyID > 400 && appSec.mAppSecuretyID < 406) ||
						 (appSec.mAppSecuretyID >= 500 && appSec.mAppSecuretyID < 700) ||
						 (appSec.mAppSecuretyID >= 800 && appSec.mAppSecuretyID < 900))
					{
						continue;
					}

					// Kept IDs from 302 to 899 go under "Setup & Admin", except 400, which goes
					// under "General & Accounting". IDs of 301 and below keep whatever group the
					// previous item set, starting with "General & Accounting".
					if (appSec.mAppSecuretyID > 301 && appSec.mAppSecuretyID < 900)
					{
						venueGroup = appSec.mAppSecuretyID == 400 ? "General & Accounting" : "Setup & Admin";
					}
					else if (appSec.mAppSecuretyID >= 900)
					{
						venueGroup = appSec.mHeader;
					}

					// Reuses a group already in the list with the same header, so items sharing a
					// heading stay together even when they are not consecutive.
					if (group.Header != venueGroup)
					{
						group = new ListViewGroup(venueGroup);

						foreach (ListViewGroup g in listView.Groups)
						{
							if (g.Header != group.Header)
								continue;

							group = g;

							break;
						}
					}
				}
				else
				{
					// Outside SemperVenue a new group starts whenever mHeader differs from the
					// previous entry's. A heading that recurs after a different one therefore gets
					// a separate group.
					if (group.Header != appSec.mHeader)
						group = new ListViewGroup(appSec.mHeader);
				}

				listView.Groups.Add(group);

				// The first column holds only the checkbox. Sub-items 1 to 3 hold the ID, name and
				// description, and listView_ItemCheck and PrintButton_Click read them by those
				// indexes.
				ListViewItem listItem = new ListViewItem("");

				listItem.SubItems.Add(appSec.mAppSecuretyID.ToString());
				listItem.SubItems.Add(appSec.mName);
				listItem.SubItems.Add(appSec.mDescription);

				listItem.Group = group;
				// The security ID in Tag is the key that updateChecks and saveUser use to match
				// items to positions in mUserSecs.
				listItem.Tag = appSec.mAppSecuretyID;

				listView.Items.Add(listItem);
			}

			listView.EndUpdate();
		}

		/// <summary>
		/// Loads userID's flags from the server into mUserSecs and ticks each list item whose Tag
		/// matches the security at the same index. Entries filtered out of the list stay in
		/// mUserSecs but are not shown.
		/// </summary>
		private void updateChecks(int userID)
		{
			mUserID = userID;

			listView.Enabled = true;

			listView.BeginUpdate();

			mUserSecs = SdlDB.DBServer.GetUserSecurityValues(mUserID);

			for (int i = 0; i < SdlCache.AppSecurities.Count; i++)
			{
				foreach (ListViewItem listItem in listView.Items)
				{
					if (SdlCache.AppSecurities[i].mAppSecuretyID != (int)listItem.Tag)
						continue;

					// Each assignment raises ItemCheck, so the POS rules in listView_ItemCheck
					// also apply to the values being loaded.
					listItem.Checked = mUserSecs[i];
				}
			}

			foreach (SdlUser user in SdlCache.Users)
			{
				if (user.UserID != mUserID)
					continue;

				SuperCheckBox.Checked = user.IsSuperUser;

				break;
			}

			// The list and the select buttons are locked while the user is a super user.
			doEnabled(!SuperCheckBox.Checked);

			listView.EndUpdate();
		}

		/// <summary>
		/// Greys out the list and the select-all and deselect-all buttons when allEnable is false,
		/// and restores the saved colour when it is true.
		/// </summary>
		private void doEnabled(bool allEnable)
		{
			listView.Enabled = allEnable;
			SelectButton.Enabled = allEnable;
			DeselectButton.Enabled = allEnable;

			if (allEnable)
				listView.BackColor = mListBackColor;
			else
				listView.BackColor = Color.Silver;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Component Declarations

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexUserSecurity));
			this.listView = new System.Windows.Forms.ListView();
			this.CategoryHeader = new System.Windows.Forms.ColumnHeader();
			this.IDHeader = new System.Windows.Forms.ColumnHeader();
			this.NameHeader = new System.Windows.Forms.ColumnHeader();
			this.DescriptionHeader = new System.Windows.Forms.ColumnHeader();
			this.SelectButton = new System.Windows.Forms.Button();
			this.DeselectButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuperCheckBox = new System.Windows.Forms.CheckBox();
			this.UsersComboBox = new System.Windows.Forms.ComboBox();
			this.CopyFromButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SaveCloseButton = new System.Windows.Forms.Button();
			this.PrintButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.AllowColumnReorder = true;
			resources.ApplyResources(this.listView, "listView");
			this.listView.CheckBoxes = true;
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CategoryHeader,
            this.IDHeader,
            this.NameHeader,
            this.DescriptionHeader});
			this.listView.FullRowSelect = true;
			this.listView.GridLines = true;
			this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView.HideSelection = false;
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_ItemCheck);
			// 
			// CategoryHeader
			// 
			resources.ApplyResources(this.CategoryHeader, "CategoryHeader");
			// 
			// IDHeader
			// 
			resources.ApplyResources(this.IDHeader, "IDHeader");
			// 
			// NameHeader
			// 
			resources.ApplyResources(this.NameHeader, "NameHeader");
			// 
			// DescriptionHeader
			// 
			resources.ApplyResources(this.DescriptionHeader, "DescriptionHeader");
			// 
			// SelectButton
			// 
			resources.ApplyResources(this.SelectButton, "SelectButton");
			this.SelectButton.Name = "SelectButton";
			this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
			// 
			// DeselectButton
			// 
			resources.ApplyResources(this.DeselectButton, "DeselectButton");
			this.DeselectButton.Name = "DeselectButton";
			this.DeselectButton.Click += new System.EventHandler(this.DeselectButton_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// SuperCheckBox
			// 
			resources.ApplyResources(this.SuperCheckBox, "SuperCheckBox");
			this.SuperCheckBox.Name = "SuperCheckBox";
			this.SuperCheckBox.CheckedChanged += new System.EventHandler(this.SuperCheckBox_CheckedChanged);
			// 
			// UsersComboBox
			// 
			this.UsersComboBox.DisplayMember = "mUserName";
			this.UsersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.UsersComboBox, "UsersComboBox");
			this.UsersComboBox.Name = "UsersComboBox";
			this.UsersComboBox.Sorted = true;
			this.UsersComboBox.SelectedIndexChanged += new System.EventHandler(this.UsersComboBox_SelectedIndexChanged);
			// 
			// CopyFromButton
			// 
			resources.ApplyResources(this.CopyFromButton, "CopyFromButton");
			this.CopyFromButton.Name = "CopyFromButton";
			this.CopyFromButton.Click += new System.EventHandler(this.CopyFromButton_Click);
			// 
			// CloseButton
			// 
			resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// SaveCloseButton
			// 
			resources.ApplyResources(this.SaveCloseButton, "SaveCloseButton");
			this.SaveCloseButton.Name = "SaveCloseButton";
			this.SaveCloseButton.Click += new System.EventHandler(this.SaveCloseButton_Click);
			// 
			// PrintButton
			// 
			resources.ApplyResources(this.PrintButton, "PrintButton");
			this.PrintButton.Name = "PrintButton";
			this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
			// 
			// SolberexUserSecurity
			// 
			this.AcceptButton = this.SaveCloseButton;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.CloseButton;
			this.Controls.Add(this.PrintButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.SaveCloseButton);
			this.Controls.Add(this.CopyFromButton);
			this.Controls.Add(this.UsersComboBox);
			this.Controls.Add(this.SuperCheckBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.DeselectButton);
			this.Controls.Add(this.SelectButton);
			this.Controls.Add(this.listView);
			this.Name = "SolberexUserSecurity";
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
		#region Runtime Events

		/// <summary>
		/// Copies the list's ticks into mUserSecs at the index of each matching security ID and
		/// stores them on the server. It then saves the cached user's super flag and logs the
		/// change. It returns true once the values are stored, whether or not SaveUser succeeds.
		/// </summary>
		private bool saveUser(bool pWarnNoSecs = false)
		{
			// Returns false without saving if no user or values are loaded or the list is empty.
			// It also returns false outside SemperVenue if the counts differ; SemperVenue is
			// exempt because its list is filtered and is expected to be shorter.
			if (mUserID <= 0 || mUserSecs == null || listView.Items == null || listView.Items.Count <= 0 ||
				 (mUserSecs.Count != listView.Items.Count && SdlDB.CurrentApp != NetApp.SemperVenue))
			{
				return false;
			}

			for (int i = 0; i < SdlCache.AppSecurities.Count; i++)
			{
				foreach (ListViewItem listItem in listView.Items)
				{
					if (SdlCache.AppSecurities[i].mAppSecuretyID != (int)listItem.Tag)
						continue;

					mUserSecs[i] = listItem.Checked;
				}
			}

			// The prompt appears only for a non-super user when every flag is false. A set flag
			// among the hidden SemperVenue entries also counts and avoids the prompt.
			if (!SuperCheckBox.Checked && pWarnNoSecs && mUserSecs.All(s => !s))
			{
				DialogResult dr = MessageBox.Show("No security settings have been selected.\nDo you want to continue?", 
					@"Semper",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (dr == DialogResult.No)
					return false;
			}

			SdlDB.DBServer.PutUserSecurityValues(mUserID, mUserSecs);

			for (int i = 0; i < SdlCache.Users.Count; i++)
			{
				if (SdlCache.Users[i].UserID != mUserID)
					continue;

				// Updates the cached user in place, so that the super flag is current before
				// SaveUser sends it.
				SdlCache.Users[i].IsSuperUser = SuperCheckBox.Checked;

				SdlUser user = SdlCache.Users[i];

				// The activity is logged only when SaveUser reports success. The security values
				// above have been stored either way.
				if (SdlDB.DBServer.SaveUser(ref user))
				{
					SdlDB.DBServer.AddActivity("User changed security settings for " + SdlCache.GetUserFirstLastName(mUserID), ActivityCategory.User, -1, SdlCache.ActiveUserID);
				}

				break;
			}

			return true;
		}

		private void SelectButton_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem listItem in listView.Items)
				listItem.Checked = true;
		}

		private void DeselectButton_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem listItem in listView.Items)
				listItem.Checked = false;
		}

		private void SuperCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Ignores changes made by the form itself.
			if (!mCheckActive)
				return;

			mCheckActive = false;
			// if the checkbox is checked then allow be default
			doEnabled(!SuperCheckBox.Checked);
			mCheckActive = true;
		}

		private void UsersComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!mCheckActive)
				return;

			mCheckActive = false;

			// Stores the outgoing user's ticks before the list is reloaded for the newly selected
			// user.
			saveUser();

			UserSecInfo usi = (UserSecInfo)UsersComboBox.SelectedItem;

			updateChecks(usi.mUserID);

			mCheckActive = true;
		}

		private void CopyFromButton_Click(object sender, EventArgs e)
		{
			SolberexUserPrompt userPrompt = new SolberexUserPrompt("Please select the User from who's security settings you want to copy to current selected '" + SdlCache.GetUserFirstLastName(mUserID) + "'", mUserID);
			userPrompt.ShowDialog(this);
			// Read after the dialog closes; a value of zero or below skips the copy.
			int fromUserID = userPrompt.getSelectedUserID();

			if (fromUserID > 0 && mUserID > 0)
			{
				SdlUser u = SdlCache.GetUserFromUserID(fromUserID);

				// A super user's settings are not copied. Answering Yes only ticks SuperCheckBox,
				// which is saved by a later saveUser.
				if (u.IsSuperUser)
				{
					DialogResult result = MessageBox.Show(this,
						"Selected user '" + u.Firstname + "' is a 'SuperUser',\n" +
						"do you want to change '" + SdlCache.GetUserFirstLastName(mUserID) + "' to also be a 'SuperUser' ?",
						"Security", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if (result == DialogResult.Yes)
						SuperCheckBox.Checked = true;
				}
				else
				{
					DialogResult result = MessageBox.Show(this,
						"Copy the Security setting from '" + SdlCache.GetUserFirstLastName(fromUserID) + "'\n" +
						"to '" + SdlCache.GetUserFirstLastName(mUserID) + "' ?",
						"Security", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if (result == DialogResult.Yes)
					{
						// The server copies the values. On success the target's cached super flag
						// and checkbox are cleared, and updateChecks reloads the copied flags.
						if (SdlDB.DBServer.CopyUsers(fromUserID, mUserID))
						{
							foreach (SdlUser u2 in SdlCache.Users)
							{
								if (u2.UserID != mUserID)
									continue;

								SuperCheckBox.Checked = u2.IsSuperUser = false;

								break;
							}

							updateChecks(mUserID);
						}
					}
				}
			}
		}

		private void SaveCloseButton_Click(object sender, EventArgs e)
		{
			// Both buttons stay disabled while saving so that neither can be clicked twice. They
			// are re-enabled only when saveUser returns false.
			SaveCloseButton.Enabled = CloseButton.Enabled = false;

			bool saved = saveUser(true);

			if (saved)
			{
				SdlDB.DBServer.AddActivity("User updated security settings for: " + UsersComboBox.Text.Trim(), ActivityCategory.User, -1, SdlCache.ActiveUserID);
				Close();
			}
			else
				SaveCloseButton.Enabled = CloseButton.Enabled = true;
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			// re-load the users just in case security have changed
			SdlCache.Users = SdlDB.DBServer.LoadAllUsers();

			Close();
		}

		private void PrintButton_Click(object sender, EventArgs e)
		{
			// Builds a spreadsheet of the shown list and opens it in Excel. Row 1 is a bold title,
			// row 2 is blank, row 3 is a bold header, and each item follows from row 4.
			Cursor = Cursors.WaitCursor;

			int row = 1;
			int c = 1;

			ClosedXML xlsx = new ClosedXML("Employee Security");

			xlsx.setRowFontBold(row);
			xlsx.setCellValue(row, c, "Security settings for Employee : " + UsersComboBox.Text);
			row++;
			row++;

			xlsx.setColWidth(1, 8);
			xlsx.setColWidth(2, 8);
			xlsx.setColWidth(3, 30);
			xlsx.setColWidth(4, 90);

			xlsx.setRowFontBold(row);

			xlsx.setCellValue(row, 1, "Allow");
			xlsx.setCellValue(row, 2, "S-ID");
			xlsx.setCellValue(row, 3, "Name");
			xlsx.setCellValue(row, 4, "Description");

			xlsx.setPageOrientation(true);

			row++;

			for (int i = 0; i < listView.Items.Count; i++)
			{
				// For a super user every row reads Yes, whatever its tick.
				if (SuperCheckBox.Checked)
				{
					xlsx.setCellValue(row, 1, "Yes");
				}
				else
				{
					if (listView.Items[i].Checked)
						xlsx.setCellValue(row, 1, "Yes");
					else
						xlsx.setCellValue(row, 1, "No");
				}

				xlsx.setCellValue(row, 2, listView.Items[i].SubItems[1].Text);
				xlsx.setCellValue(row, 3, listView.Items[i].SubItems[2].Text);
				xlsx.setCellValue(row, 4, listView.Items[i].SubItems[3].Text);

				row++;
			}

			xlsx.showExcel();

			Cursor = Cursors.Default;
		}

		#endregion

		private bool mIgnoreEvents = false;
		/// <summary>
		/// CurrentValue is the state before the click. Checking the POS "Administrator" item also
		/// ticks every POS item and the item with ID 301. Unchecking any other POS item clears the
		/// POS "Administrator" item. mIgnoreEvents stops the Checked assignments made here from
		/// re-entering this handler.
		/// </summary>
		private void listView_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (mIgnoreEvents)
				return;

			mIgnoreEvents = true;

			// if group is POS then always make the administrator
			// the same as all other checked items
			if (e.CurrentValue == CheckState.Unchecked)
			{
				if (listView.Items[e.Index].Group.Header == "POS")
				{
					if (listView.Items[e.Index].SubItems[2].Text == "Administrator")
					{
						for (int i = 0; i < listView.Items.Count; i++)
						{
							if (listView.Items[i] != null)
							{
								if (listView.Items[i].Group != null)
								{
									if (listView.Items[i].Group.Header == "POS")
									{
										listView.Items[i].Checked = true;
									}
								}

								// ID 301 is matched by the text in sub-item 1, whichever group it
								// is in.
								if (listView.Items[i].SubItems[1].Text == "301")
									listView.Items[i].Checked = true;
							}
						}
					}
				}
			}

			// if group is POS then never allow administrator
			// to be checked if any other item is checked
			if (e.CurrentValue == CheckState.Checked)
			{
				if (listView.Items[e.Index].Group.Header == "POS")
				{
					if (listView.Items[e.Index].SubItems[2].Text != "Administrator")
					{
						for (int i = 0; i < listView.Items.Count; i++)
						{
							if (listView.Items[i] != null)
							{
								if (listView.Items[i].Group != null)
								{
									if (listView.Items[i].Group.Header == "POS" && listView.Items[i].SubItems[2].Text == "Administrator")
									{
										listView.Items[i].Checked = false;

										// Only the first POS "Administrator" item found is
										// cleared.
										break;
									}
								}
							}
						}
					}
				}
			}

			mIgnoreEvents = false;
		}
	}
}
