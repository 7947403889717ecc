/*
 * Lets the user maintain profile classes and the instances under each class, loading both lists
 * from SdlDB.DBServer and writing every change back at once. mClasses and mInstances hold the
 * loaded records in list-box order, so each list box's SelectedIndex also indexes its list.
 * Selecting a class reloads its instances and syncs the multi-select box. Each add, rename or
 * delete opens SulProfilesName or calls the server, then reloads with a select code that decides
 * which row ends up selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SdlBase;
using static SdlBase.SemperWCF.SdlProfiles;

namespace WelroVex
{
    public class SulProfileEdit : FormTemplate
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button_Add_Classes;
        private System.Windows.Forms.ListBox listBox_Classes;
        private System.Windows.Forms.ListBox listBox_Instances;
        private System.Windows.Forms.Button button_Add_Instances;
        private System.Windows.Forms.Button button_Close;
        /// <summary>
        /// Records from the last LoadProfileClasses call, one per row of listBox_Classes and in the
        /// same order.
        /// </summary>
        List<profileClass> mClasses;
        private System.Windows.Forms.Button button_Class_Rename;
        private System.Windows.Forms.Button button_Class_Delete;
        private System.Windows.Forms.Button button_Instance_Rename;
        private System.Windows.Forms.Button button_Instance_Delete;
        private System.Windows.Forms.CheckBox checkBox_MultiSelect;

        /// <summary>
        /// Instances of the selected class, one per row of listBox_Instances and in the same order;
        /// replaced by each initInstances call.
        /// </summary>
        List<profileInstance> mInstances;

        private System.ComponentModel.Container components = null;

        public SulProfileEdit()
        {
            InitializeComponent();
            mClasses = new List<profileClass>();
            mInstances = new List<profileInstance>();

            // Select code 0 picks the first class if there is one, which raises
            // SelectedIndexChanged and so loads that class's instances.
            initClasses(0, 0);
        }

        /// <summary>
        /// After the reload, select 0 picks the first row, 1 the last row and 2 the row at index.
        /// Every new selection raises SelectedIndexChanged, which reloads the instances.
        /// </summary>
        private void initClasses(int select, int index)
        {
            SdlDB.DBServer.LoadProfileClasses(ref mClasses);

            listBox_Classes.Items.Clear();
            foreach(profileClass pc in mClasses)
            {
                listBox_Classes.Items.Add(pc.mName);
            }
            if(listBox_Classes.Items.Count > 0 && select == 0)
            {
                listBox_Classes.SelectedIndex = 0;
            }

            if(listBox_Classes.Items.Count == 0)
            {
                button_Add_Instances.Enabled = false;
                button_Class_Rename.Enabled = false;
                button_Class_Delete.Enabled = false;
                button_Instance_Delete.Enabled = false;
                button_Instance_Rename.Enabled = false;
            }
            else
            {
                button_Instance_Delete.Enabled = listBox_Instances.Items.Count > 0;
                button_Instance_Rename.Enabled = listBox_Instances.Items.Count > 0;

                button_Add_Instances.Enabled = true;
                button_Class_Rename.Enabled = true;
                button_Class_Delete.Enabled = true;
            }

            if(select == 1 && listBox_Classes.Items.Count > 0)
            {
                listBox_Classes.SelectedIndex = listBox_Classes.Items.Count - 1;
            }
            if(select == 2)
            {
                listBox_Classes.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Needs a selected class, because mClasses is indexed with listBox_Classes.SelectedIndex.
        /// The select and index arguments work as in initClasses, but on listBox_Instances.
        /// </summary>
        private void initInstances(int select, int index)
        {
            listBox_Instances.Items.Clear();

            SdlDB.DBServer.LoadInstances(mClasses[listBox_Classes.SelectedIndex].mID, ref mInstances);

            foreach(profileInstance pi in mInstances)	listBox_Instances.Items.Add(pi.mName);

            if(listBox_Instances.Items.Count > 0 && select == 0)	listBox_Instances.SelectedIndex = 0;
            
            if(listBox_Instances.Items.Count == 0)
            {
                button_Instance_Rename.Enabled = false;
                button_Instance_Delete.Enabled = false;
            }
            else
            {
                button_Instance_Rename.Enabled = true;
                button_Instance_Delete.Enabled = true;
            }

            if(select == 1 && listBox_Instances.Items.Count > 0)	listBox_Instances.SelectedIndex = listBox_Instances.Items.Count - 1;

            if(select == 2)	listBox_Instances.SelectedIndex = index;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_Class_Delete = new System.Windows.Forms.Button();
            this.button_Class_Rename = new System.Windows.Forms.Button();
            this.listBox_Classes = new System.Windows.Forms.ListBox();
            this.button_Add_Classes = new System.Windows.Forms.Button();
            this.checkBox_MultiSelect = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_Instance_Delete = new System.Windows.Forms.Button();
            this.button_Instance_Rename = new System.Windows.Forms.Button();
            this.button_Add_Instances = new System.Windows.Forms.Button();
            this.listBox_Instances = new System.Windows.Forms.ListBox();
            this.button_Close = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_Class_Delete);
            this.groupBox1.Controls.Add(this.button_Class_Rename);
            this.groupBox1.Controls.Add(this.listBox_Classes);
            this.groupBox1.Controls.Add(this.button_Add_Classes);
            this.groupBox1.Controls.Add(this.checkBox_MultiSelect);
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(274, 330);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Profile Classes";
            // 
            // button_Class_Delete
            // 
            this.button_Class_Delete.Location = new System.Drawing.Point(5, 80);
            this.button_Class_Delete.Name = "button_Class_Delete";
            this.button_Class_Delete.Size = new System.Drawing.Size(75, 23);
            this.button_Class_Delete.TabIndex = 4;
            this.button_Class_Delete.Text = "Delete";
            this.button_Class_Delete.Click += new System.EventHandler(this.button_Class_Delete_Click);
            // 
            // button_Class_Rename
            // 
            this.button_Class_Rename.Location = new System.Drawing.Point(5, 50);
            this.button_Class_Rename.Name = "button_Class_Rename";
            this.button_Class_Rename.Size = new System.Drawing.Size(75, 23);
            this.button_Class_Rename.TabIndex = 3;
            this.button_Class_Rename.Text = "Rename";
            this.button_Class_Rename.Click += new System.EventHandler(this.button_Class_Rename_Click);
            // 
            // listBox_Classes
            // 
            this.listBox_Classes.Location = new System.Drawing.Point(93, 20);
            this.listBox_Classes.Name = "listBox_Classes";
            this.listBox_Classes.Size = new System.Drawing.Size(175, 303);
            this.listBox_Classes.TabIndex = 1;
            this.listBox_Classes.SelectedIndexChanged += new System.EventHandler(this.listBox_Classes_SelectedIndexChanged);
            // 
            // button_Add_Classes
            // 
            this.button_Add_Classes.Location = new System.Drawing.Point(5, 20);
            this.button_Add_Classes.Name = "button_Add_Classes";
            this.button_Add_Classes.Size = new System.Drawing.Size(75, 23);
            this.button_Add_Classes.TabIndex = 2;
            this.button_Add_Classes.Text = "Add";
            this.button_Add_Classes.Click += new System.EventHandler(this.button_Add_Classes_Click);
            // 
            // checkBox_MultiSelect
            // 
            this.checkBox_MultiSelect.Location = new System.Drawing.Point(5, 118);
            this.checkBox_MultiSelect.Name = "checkBox_MultiSelect";
            this.checkBox_MultiSelect.Size = new System.Drawing.Size(90, 31);
            this.checkBox_MultiSelect.TabIndex = 5;
            this.checkBox_MultiSelect.Text = "Enable Multi-Select ";
            this.checkBox_MultiSelect.CheckedChanged += new System.EventHandler(this.checkBox_MultiSelect_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button_Instance_Delete);
            this.groupBox2.Controls.Add(this.button_Instance_Rename);
            this.groupBox2.Controls.Add(this.button_Add_Instances);
            this.groupBox2.Controls.Add(this.listBox_Instances);
            this.groupBox2.Location = new System.Drawing.Point(285, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(265, 330);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Profile Instances";
            // 
            // button_Instance_Delete
            // 
            this.button_Instance_Delete.Location = new System.Drawing.Point(185, 80);
            this.button_Instance_Delete.Name = "button_Instance_Delete";
            this.button_Instance_Delete.Size = new System.Drawing.Size(75, 23);
            this.button_Instance_Delete.TabIndex = 10;
            this.button_Instance_Delete.Text = "Delete";
            this.button_Instance_Delete.Click += new System.EventHandler(this.button_Instance_Delete_Click);
            // 
            // button_Instance_Rename
            // 
            this.button_Instance_Rename.Location = new System.Drawing.Point(185, 50);
            this.button_Instance_Rename.Name = "button_Instance_Rename";
            this.button_Instance_Rename.Size = new System.Drawing.Size(75, 23);
            this.button_Instance_Rename.TabIndex = 9;
            this.button_Instance_Rename.Text = "Rename";
            this.button_Instance_Rename.Click += new System.EventHandler(this.button_Instance_Rename_Click);
            // 
            // button_Add_Instances
            // 
            this.button_Add_Instances.Location = new System.Drawing.Point(185, 20);
            this.button_Add_Instances.Name = "button_Add_Instances";
            this.button_Add_Instances.Size = new System.Drawing.Size(75, 23);
            this.button_Add_Instances.TabIndex = 8;
            this.button_Add_Instances.Text = "Add";
            this.button_Add_Instances.Click += new System.EventHandler(this.button_Add_Instances_Click);
            // 
            // listBox_Instances
            // 
            this.listBox_Instances.Location = new System.Drawing.Point(5, 20);
            this.listBox_Instances.Name = "listBox_Instances";
            this.listBox_Instances.Size = new System.Drawing.Size(175, 303);
            this.listBox_Instances.TabIndex = 7;
            // 
            // button_Close
            // 
            this.button_Close.Location = new System.Drawing.Point(475, 340);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 11;
            this.button_Close.Text = "Close";
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // SulProfileEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(557, 372);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(563, 401);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(563, 401);
            this.Name = "SulProfileEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Profile Types";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Setting Checked raises checkBox_MultiSelect_CheckedChanged. That handler returns at once
        /// because the box now matches the stored flag, so selecting a class writes nothing.
        /// </summary>
        private void listBox_Classes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            initInstances(0, 0);
            checkBox_MultiSelect.Checked = mClasses[listBox_Classes.SelectedIndex].mEnableMulti;
        }

        private void button_Add_Classes_Click(object sender, System.EventArgs e)
        {
            SulProfilesName spn = new SulProfilesName(0, 0, 0, "");
            spn.ShowDialog();
            // The dialog result is ignored and the list is reloaded either way; select code 1
            // moves to the last row.
            initClasses(1, 0);
        }

        private void button_Add_Instances_Click(object sender, System.EventArgs e)
        {
            SulProfilesName spn = new SulProfilesName(1, mClasses[listBox_Classes.SelectedIndex].mID, 0, "");
            spn.ShowDialog();
            initInstances(1, 0);
        }

        private void button_Close_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void button_Class_Rename_Click(object sender, System.EventArgs e)
        {
            SulProfilesName spn = new SulProfilesName(2, mClasses[listBox_Classes.SelectedIndex].mID, 0, mClasses[listBox_Classes.SelectedIndex].mName);
            spn.ShowDialog();
            // Passing the current index keeps the renamed class selected after the reload.
            initClasses(2, listBox_Classes.SelectedIndex);
        }

        private void button_Class_Delete_Click(object sender, System.EventArgs e)
        {
            // A class can be deleted only while its instance list is empty.
            if(listBox_Instances.Items.Count > 0)
            {
                MessageBox.Show(this, SdlResources.getValue("strErrDelInst"), SdlResources.getValue("strErrDelClass"), MessageBoxButtons.OK);
                return;
            }
            if(DialogResult.Yes == MessageBox.Show(this, SdlResources.getValue("strDelClass"), SdlResources.getValue("strHDelClass"), MessageBoxButtons.YesNo))
            {
                SdlDB.DBServer.Class_Delete(mClasses[listBox_Classes.SelectedIndex].mID);
                // SelectedIndex and Items.Count still describe the list before the deletion.
                // Example with five classes: deleting index 0 selects the new first row, and
                // deleting index 4 selects index 3, the new last row. Deleting index 2 reselects
                // index 2, which now holds the class that followed.
                if(listBox_Classes.SelectedIndex == 0)	initClasses(0, 0);
                else
                {
                    if(listBox_Classes.SelectedIndex == listBox_Classes.Items.Count - 1)	initClasses(1, 0);
                    else	initClasses(2, listBox_Classes.SelectedIndex);
                }
            }
        }

        private void button_Instance_Rename_Click(object sender, System.EventArgs e)
        {
            SulProfilesName spn = new SulProfilesName(3, mInstances[listBox_Instances.SelectedIndex].mID, mClasses[listBox_Classes.SelectedIndex].mID, mInstances[listBox_Instances.SelectedIndex].mName);
            spn.ShowDialog();
            initInstances(2, listBox_Instances.SelectedIndex);
        }

        private void button_Instance_Delete_Click(object sender, System.EventArgs e)
        {
            if(DialogResult.Yes == MessageBox.Show(this, SdlResources.getValue("strRefRem"), SdlResources.getValue("strWarning"), MessageBoxButtons.YesNo))
            {
                SdlDB.DBServer.Instance_Delete(mInstances[listBox_Instances.SelectedIndex].mID);
                // Picks the row the same way as button_Class_Delete_Click: the first row, the new
                // last row, or the same index, which now holds the next instance.
                if(listBox_Instances.SelectedIndex == 0)	initInstances(0, 0);
                else
                {
                    if(listBox_Instances.SelectedIndex == listBox_Instances.Items.Count - 1)	initInstances(1, 0);
                    else	initInstances(2, listBox_Instances.SelectedIndex);
                }
            }
        }

        private void checkBox_MultiSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            // Skips the write when no class is selected or when the box already matches the stored
            // flag.
            if(listBox_Classes.SelectedIndex == -1 || checkBox_MultiSelect.Checked == mClasses[listBox_Classes.SelectedIndex].mEnableMulti)	return;
            SdlDB.DBServer.Class_ChangeMulti(mClasses[listBox_Classes.SelectedIndex].mID, checkBox_MultiSelect.Checked);
            // Reloads mClasses so the stored flag matches the box. Reselecting the row sets
            // Checked to the saved value, and that ends without a second write.
            initClasses(2, listBox_Classes.SelectedIndex);
        }
    }
}
