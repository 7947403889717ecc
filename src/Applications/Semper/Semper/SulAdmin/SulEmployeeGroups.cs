/*
 * Lists employee groups from the database server and lets the user create, edit or deactivate
 * them. initialise loads the full group list into mEmployeeGroups and calls
 * packEmployeeGroupsListView. That method rebuilds the rows from this cached list, filtered by the
 * show-inactive check box, so toggling the box needs no reload. New, Change and double-click open
 * a modal group dialog and reload after it closes. Delete marks the selected group inactive, saves
 * it and reloads on success. Each row's Tag holds the group ID, which is how a selection is mapped
 * back to a group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;


namespace WelroVex
{
    public class SulEmployeeGroups : SdlBase.FormTemplate
    {
        /// <summary>
        /// Result of the last load; both the list filter and Delete read from it.
        /// </summary>
        private List<SdlEmployeeGroup> mEmployeeGroups;
        private Panel panelEmployeeGroups;
        private ListView listViewEmployeeGroups;
        private Button buttonChange;
        private Button buttonDelete;
        private Button buttonClose;
        private Label labelEmployeeGroups;
        private CheckBox checkBoxShowInactive;
        private Button buttonNew;
        private ColumnHeader EmployeeGroupID;
        private ColumnHeader EmployeeGroupName;
        private ColumnHeader EmployeeGroupManager;
        private IContainer components = null;

        public SulEmployeeGroups()
        {
            InitializeComponent();

            // Without an active database connection nothing is loaded and the list stays empty.
            if (!SdlDB.Active)
                return;

            initialise();
        }

        private void initialise()
        {
            mEmployeeGroups = SdlDB.DBServer.LoadAllEmployeeGroups(false);
            packEmployeeGroupsListView();
            // The rows were just cleared and refilled, so nothing is selected and both buttons end
            // up disabled until a row is picked.
            buttonChange.Enabled = buttonDelete.Enabled = (listViewEmployeeGroups.SelectedItems.Count > 0);
        }

        private void packEmployeeGroupsListView()
        {
            // BeginUpdate and EndUpdate suppress repainting while every row is removed and
            // re-added.
            this.listViewEmployeeGroups.BeginUpdate();
            this.listViewEmployeeGroups.Items.Clear();

            if (mEmployeeGroups != null)
            {
                ListViewItem lItem;
                foreach (SdlEmployeeGroup lEmployeeGroup in mEmployeeGroups)
                {
                    // Only one state is shown at a time: unchecked keeps active groups only,
                    // checked keeps inactive groups only. For example, an inactive group with the
                    // box checked gives false == true, so it is skipped.
                    if (lEmployeeGroup.IsActive == checkBoxShowInactive.Checked) continue;

                    lItem = new ListViewItem(lEmployeeGroup.EmployeeGroupID.ToString());
                    lItem.SubItems.Add(lEmployeeGroup.EmployeeGroupName);
                    // The third column shows the responsible employee's name looked up through the
                    // cache rather than the stored ID.
                    lItem.SubItems.Add(SdlCache.GetUserFirstLastName(lEmployeeGroup.ResponsibleEmployeeID));
                    // Tag carries the ID that groupSelected and the click handlers convert back
                    // with Convert.ToInt32.
                    lItem.Tag = lEmployeeGroup.EmployeeGroupID;
                    this.listViewEmployeeGroups.Items.Add(lItem);
                }
            }

            this.listViewEmployeeGroups.EndUpdate();
        }

        private void checkBoxShowInactive_CheckedChanged(object sender, EventArgs e)
        {
            packEmployeeGroupsListView();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // -1 is the ID passed when no existing group is being opened; groupSelected treats
            // only IDs above zero as a selection.
            openGroup(-1);
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            if (listViewEmployeeGroups.SelectedItems != null)
                if (groupSelected() > 0)
                    openGroup(Convert.ToInt32(listViewEmployeeGroups.SelectedItems[0].Tag));
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int groupID = groupSelected();

            if (groupID > 0)
            {
                // Finds the cached group object for the selected ID so the whole record can be
                // saved back.
                SdlEmployeeGroup employeeGroup = mEmployeeGroups.First(g => g.EmployeeGroupID == groupID);

                if (employeeGroup != null)
                {
                    // The group is not removed but saved as inactive, so it reappears when Show
                    // In-active is checked.
                    employeeGroup.IsActive = false;
                    // Reloads from the server only when the save reports success.
                    if (SdlDB.DBServer.SaveEmployeeGroup(ref employeeGroup))
                        initialise();
                }
            }
        }

        /// <summary>
        /// Returns the selected row's group ID, or -1 after warning the user when no row is
        /// selected.
        /// </summary>
        private int groupSelected()
        {
            if (listViewEmployeeGroups.SelectedItems != null)
                if (!(listViewEmployeeGroups.SelectedItems.Count > 0))
                {
                    MessageBox.Show(this, "Please first select an Employee Group!", "Employee Groups", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return -1;
                }

            return Convert.ToInt32(listViewEmployeeGroups.SelectedItems[0].Tag);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void listViewEmployeeGroups_DoubleClick(object sender, EventArgs e)
        {
            if (listViewEmployeeGroups.SelectedItems != null)
                if (groupSelected() > 0)
                    openGroup(Convert.ToInt32(listViewEmployeeGroups.SelectedItems[0].Tag));
        }

        private void openGroup(int pGroupID)
        {
            SolberexEmployeeGroup lForm = new SolberexEmployeeGroup(pGroupID);
            // ShowDialog blocks until the group dialog closes, so the reload that follows sees any
            // change saved there.
            lForm.ShowDialog();
            initialise();
        }

        private void listViewEmployeeGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Change and Delete are enabled only while a row is selected; MultiSelect is off, so
            // that is at most one row.
            buttonChange.Enabled = buttonDelete.Enabled = (listViewEmployeeGroups.SelectedItems.Count > 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelEmployeeGroups = new System.Windows.Forms.Panel();
            this.labelEmployeeGroups = new System.Windows.Forms.Label();
            this.listViewEmployeeGroups = new System.Windows.Forms.ListView();
            this.EmployeeGroupID = new System.Windows.Forms.ColumnHeader();
            this.EmployeeGroupName = new System.Windows.Forms.ColumnHeader();
            this.EmployeeGroupManager = new System.Windows.Forms.ColumnHeader();
            this.buttonChange = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.checkBoxShowInactive = new System.Windows.Forms.CheckBox();
            this.buttonNew = new System.Windows.Forms.Button();
            this.panelEmployeeGroups.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEmployeeGroups
            // 
            this.panelEmployeeGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEmployeeGroups.Controls.Add(this.labelEmployeeGroups);
            this.panelEmployeeGroups.Controls.Add(this.listViewEmployeeGroups);
            this.panelEmployeeGroups.Location = new System.Drawing.Point(13, 13);
            this.panelEmployeeGroups.Name = "panelEmployeeGroups";
            this.panelEmployeeGroups.Size = new System.Drawing.Size(684, 519);
            this.panelEmployeeGroups.TabIndex = 1;
            // 
            // labelEmployeeGroups
            // 
            this.labelEmployeeGroups.AutoSize = true;
            this.labelEmployeeGroups.Location = new System.Drawing.Point(0, 8);
            this.labelEmployeeGroups.Name = "labelEmployeeGroups";
            this.labelEmployeeGroups.Size = new System.Drawing.Size(96, 13);
            this.labelEmployeeGroups.TabIndex = 2;
            this.labelEmployeeGroups.Text = "Employee Groups :";
            // 
            // listViewEmployeeGroups
            // 
            this.listViewEmployeeGroups.AccessibleRole = System.Windows.Forms.AccessibleRole.ScrollBar;
            this.listViewEmployeeGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewEmployeeGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.EmployeeGroupID,
            this.EmployeeGroupName,
            this.EmployeeGroupManager});
            this.listViewEmployeeGroups.FullRowSelect = true;
            this.listViewEmployeeGroups.GridLines = true;
            this.listViewEmployeeGroups.HideSelection = false;
            this.listViewEmployeeGroups.Location = new System.Drawing.Point(3, 29);
            this.listViewEmployeeGroups.MultiSelect = false;
            this.listViewEmployeeGroups.Name = "listViewEmployeeGroups";
            this.listViewEmployeeGroups.Size = new System.Drawing.Size(678, 487);
            this.listViewEmployeeGroups.TabIndex = 1;
            this.listViewEmployeeGroups.UseCompatibleStateImageBehavior = false;
            this.listViewEmployeeGroups.View = System.Windows.Forms.View.Details;
            this.listViewEmployeeGroups.SelectedIndexChanged += new System.EventHandler(this.listViewEmployeeGroups_SelectedIndexChanged);
            this.listViewEmployeeGroups.DoubleClick += new System.EventHandler(this.listViewEmployeeGroups_DoubleClick);
            // 
            // EmployeeGroupID
            // 
            this.EmployeeGroupID.Text = "Group No.";
            this.EmployeeGroupID.Width = 100;
            // 
            // EmployeeGroupName
            // 
            this.EmployeeGroupName.Text = "Group Name";
            this.EmployeeGroupName.Width = 230;
            // 
            // EmployeeGroupManager
            // 
            this.EmployeeGroupManager.Text = "Responsible Employee";
            this.EmployeeGroupManager.Width = 150;
            // 
            // buttonChange
            // 
            this.buttonChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonChange.Location = new System.Drawing.Point(102, 543);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(80, 25);
            this.buttonChange.TabIndex = 9;
            this.buttonChange.Text = "Change";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDelete.Location = new System.Drawing.Point(188, 543);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(80, 25);
            this.buttonDelete.TabIndex = 10;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new System.Drawing.Point(617, 543);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(80, 25);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // checkBoxShowInactive
            // 
            this.checkBoxShowInactive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxShowInactive.AutoSize = true;
            this.checkBoxShowInactive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxShowInactive.ForeColor = System.Drawing.Color.Red;
            this.checkBoxShowInactive.Location = new System.Drawing.Point(274, 548);
            this.checkBoxShowInactive.Name = "checkBoxShowInactive";
            this.checkBoxShowInactive.Size = new System.Drawing.Size(111, 17);
            this.checkBoxShowInactive.TabIndex = 12;
            this.checkBoxShowInactive.Text = "Show In-active";
            this.checkBoxShowInactive.UseVisualStyleBackColor = true;
            this.checkBoxShowInactive.CheckedChanged += new System.EventHandler(this.checkBoxShowInactive_CheckedChanged);
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNew.Location = new System.Drawing.Point(16, 543);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(80, 25);
            this.buttonNew.TabIndex = 13;
            this.buttonNew.Text = "New";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // SulEmployeeGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 580);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.checkBoxShowInactive);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonChange);
            this.Controls.Add(this.panelEmployeeGroups);
            this.MinimumSize = new System.Drawing.Size(525, 250);
            this.Name = "SulEmployeeGroups";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Employee Groups";
            this.panelEmployeeGroups.ResumeLayout(false);
            this.panelEmployeeGroups.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
