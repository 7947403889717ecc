/*
 * Edits one employee group: it loads or receives the group record, lists active cached users as
 * checkable rows, and writes the name, active flag, responsible employee and checked users back
 * through the database server. Each constructor runs the designer setup first and calls initialise
 * only when the database is active; the group-taking constructor also skips it for a null group.
 * Saving validates the name, blocks deactivation while reminded notes use the group, then copies
 * the control values into mGroup before calling SaveEmployeeGroup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SdlBase;
using System.Windows.Forms;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public partial class SolberexEmployeeGroup : FormTemplate
    {
        private int mGroupID;
        /// <summary>
        /// Reads the record rather than mGroupID, and mGroup is passed by ref to SaveEmployeeGroup,
        /// so after a save this returns whatever ID that record carries.
        /// </summary>
        public int GroupID { get { return mGroup.EmployeeGroupID; } }
        private SdlEmployeeGroup mGroup = null;
        public SdlEmployeeGroup Group { get { return mGroup; } }


        public SolberexEmployeeGroup()
        {
            InitializeComponent();
            if (!SdlDB.Active)
                return;
            mGroupID = -1;
            initialise();
        }
        public SolberexEmployeeGroup(int pGroupID)
        {
            InitializeComponent();
            if (!SdlDB.Active)
                return;
            mGroupID = pGroupID;
            initialise();
        }
        public SolberexEmployeeGroup(SdlEmployeeGroup pGroup)
        {
            InitializeComponent();

            if (!SdlDB.Active)
                return;
            if (pGroup == null)
                return;
            mGroupID = pGroup.EmployeeGroupID;
            mGroup = pGroup;
            initialise();
        }
        
        private void initialise()
        {
            // A group handed to the constructor is used as is; only an ID leads to a database
            // load.
            if (mGroup == null)
                mGroup = SdlDB.DBServer.LoadEmployeeGroup(mGroupID);

            // Must run after mGroup is set, because each row's checked state comes from
            // mGroup.EmployeeIDs.
            packEmployeeListView();

            textBoxGroupName.Text = mGroup.EmployeeGroupName;
            checkBoxIsActive.Checked = mGroup.IsActive;

            // Only a positive ID is appended, e.g. ID 7 gives "Employee Group - 7".
            this.Text = this.Text + (mGroup.EmployeeGroupID > 0 ? " - " + mGroup.EmployeeGroupID.ToString() : "");

            setValidations();

            // Replaces the "Every One" text set in the designer.
            sulUsersComboBoxUsers.NoUserSelectedText = "None";

            if (mGroup.ResponsibleEmployeeID > 0)
                sulUsersComboBoxUsers.initialise(mGroup.ResponsibleEmployeeID, true);
            else
                sulUsersComboBoxUsers.initialise(true);

            // Editing is enabled from the stored active flag at load time; the Is Active checkbox
            // itself stays enabled.
            listViewEmployees.Enabled = textBoxGroupName.Enabled = sulUsersComboBoxUsers.Enabled = mGroup.IsActive;

        }
        private void setValidations()
        {
            // Limits the name to the cached length of the GroupName column and to the listed
            // characters.
            SulValidateText.initialise(textBoxGroupName, SdlCache.UIColumnLength("SdlEmployeeGroups", "GroupName"),
                 "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
        }
        private void packEmployeeListView()
        {
            ListViewItem lItem;

            // Inactive users get no row, so they cannot be added and are dropped on save, because
            // save rebuilds the list from checked rows only.
            foreach (SdlUser italUser in SdlCache.Users)
            {
                if (italUser.IsActive)
                {
                    lItem = new ListViewItem(SdlCache.GetUserFirstLastName(italUser.UserID));
                    lItem.SubItems.Add(italUser.LoginName);
                    // 0x2714 is a check mark; the sub-items follow the column order Accomodation,
                    // Conference Management, POS, CSS, Super User.
                    lItem.SubItems.Add((italUser.AuthApps & EnumCRS_USGNRS.SEMS_D_Accomodation) != 0 ? (char)0x2714 + "" : "");
                    lItem.SubItems.Add((italUser.AuthApps & EnumCRS_USGNRS.SEMS_D_ConferenceManagement) != 0 ? (char)0x2714 + "" : "");
                    lItem.SubItems.Add((italUser.AuthApps & EnumCRS_USGNRS.SEMS_D_POS) != 0 ? (char)0x2714 + "" : "");
                    lItem.SubItems.Add((italUser.AuthApps & EnumCRS_USGNRS.SEMS_D_Security) != 0 ? (char)0x2714 + "" : "");
                    lItem.SubItems.Add((italUser.IsSuperUser) ? (char)0x2714 + "" : "");
                    lItem.Checked = mGroup.EmployeeIDs.Contains(italUser.UserID);
                    // The user ID kept in Tag is what save reads back from each checked row.
                    lItem.Tag = (Object)italUser.UserID;
                    listViewEmployees.Items.Add(lItem);

                }
            }
        }
        private bool save()
        {
            bool result = true;

            if (!doAllChecks())
                return false;


            if (mGroup != null)
            {
                if (listViewEmployees != null)
                {
                    if (listViewEmployees.CheckedItems != null)
                    {
                        // The membership list is replaced, not merged: no checked rows leaves the
                        // group with an empty list.
                        mGroup.EmployeeIDs = new List<int>();
                        if (listViewEmployees.CheckedItems.Count > 0)
                        {
                            int itemID;
                            foreach (ListViewItem item in listViewEmployees.CheckedItems)
                            {
                                itemID = Convert.ToInt32(item.Tag);
                                mGroup.EmployeeIDs.Add(itemID);
                            }
                        }
                    }
                }
                // Only a change from active to inactive is checked; a group that is already
                // inactive saves without the notes query.
                if (mGroup.IsActive && !checkBoxIsActive.Checked)
                {
                    if (SdlDB.DBServer.CountRows("SdNotes", "WHERE Reminded = " + SdlDB.SQLBoolean(true) + " AND EmployeeGroupID = " + mGroup.EmployeeGroupID) > 0)
                    {
                        MessageBox.Show(this, "Cannot De-Activate the Employee Group as there are active notes linked to the group!", "Employee Group", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }

                // The responsible employee comes from the selected combo item's userID.
                SulUsersComboBox.UserStruct selectedItem = (SulUsersComboBox.UserStruct)sulUsersComboBoxUsers.comboBoxUsers.SelectedItem;
                mGroup.ResponsibleEmployeeID = selectedItem.userID;
                mGroup.EmployeeGroupName = textBoxGroupName.Text.Trim();
                mGroup.IsActive = checkBoxIsActive.Checked;
                // mGroup's fields are overwritten before this call, so if the save fails the
                // in-memory record still holds the edited values.
                result = SdlDB.DBServer.SaveEmployeeGroup(ref mGroup);
                

            }
            if (!result)
                MessageBox.Show(this, "Employee Group failed to save!", "Employee Group", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            return result;

        }
        private bool doAllChecks()
        {
            // Trim makes a name of only spaces count as empty.
            if (string.IsNullOrEmpty(textBoxGroupName.Text.Trim()))
            {
                MessageBox.Show(this, "Please fill in an appropriate Employee Group Name!", "Employee Group", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (save())
                MessageBox.Show(this, "Employee Group Saved!", "Employee Group", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        private void buttonSaveClose_Click(object sender, EventArgs e)
        {
            // The form closes only when save returns true; a failed check or save leaves it open
            // with the edits intact.
            if (save())
                close();
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {

            close();
        }
        private void close()
        {
            this.Close();
        }
    }
}
