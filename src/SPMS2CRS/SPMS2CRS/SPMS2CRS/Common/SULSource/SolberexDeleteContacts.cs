/*
 * Lists guest-card contacts that have no account link, no reservations and no account rows, and
 * deletes the ones the user selects from every table that refers to them. The constructor fills
 * the list once, and only when the database is active. DeleteButton_Click first clears the rows
 * that refer to each selected contact (deleteContact), logs an activity, then deletes the contact
 * rows themselves (deleteSDContact). Every statement goes through deleteID, which sets mDoUpdate;
 * CloseButton_Click reads that flag to decide whether to run a metadata update before closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using SdlBase;
using System.Collections.Generic;
using LordaliaWCF = SdlBase.SemperWCF;


namespace WelroVex
{
    public class SolberexDeleteContacts : SdlBase.FormTemplate
    {
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.ListView ContactListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.Button DeleteButton;
        /// <summary>
        /// Becomes true as soon as any DELETE statement runs without throwing, even one that
        /// removed zero rows, and is never reset, so one delete in this dialog's lifetime triggers
        /// the update on close.
        /// </summary>
        private bool mDoUpdate = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SolberexDeleteContacts()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // With no active database the form still opens, but its list stays empty.
            if (!SdlDB.Active)
                return;

            loadContacts();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexDeleteContacts));
            this.ContactListView = new System.Windows.Forms.ListView();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.CloseButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ContactListView
            // 
            resources.ApplyResources(this.ContactListView, "ContactListView");
            this.ContactListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.ContactListView.FullRowSelect = true;
            this.ContactListView.GridLines = true;
            this.ContactListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ContactListView.HideSelection = false;
            this.ContactListView.Name = "ContactListView";
            this.ContactListView.Tag = "";
            this.ContactListView.UseCompatibleStateImageBehavior = false;
            this.ContactListView.View = System.Windows.Forms.View.Details;
            this.ContactListView.Click += new System.EventHandler(this.ContactListView_Click);
            this.ContactListView.DoubleClick += new System.EventHandler(this.ContactListView_DoubleClick);
            // 
            // columnHeader11
            // 
            resources.ApplyResources(this.columnHeader11, "columnHeader11");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // DeleteButton
            // 
            resources.ApplyResources(this.DeleteButton, "DeleteButton");
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // SolberexDeleteContacts
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.ContactListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexDeleteContacts";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Used to lock the dialog during long server calls so the user cannot start a second
        /// delete or close it midway.
        /// </summary>
        private void enableControls(bool enabled)
        {
            CloseButton.Enabled = enabled;
            DeleteButton.Enabled = enabled;
            ContactListView.Enabled = enabled;
        }


        private void CloseButton_Click(object sender, System.EventArgs e) {
            // The metadata update runs only if deleteID ran at least once; otherwise closing is
            // immediate.
            if (mDoUpdate)
            {
                LordaliaWCF.SdlDBScripts scripts = SdlDB.DBServer.LoadDBScripts();
                
                enableControls(false);
                this.Cursor = Cursors.WaitCursor;
                // The scripts are loaded before the controls are locked and are passed by ref to
                // DoMetaUpdate.
                SdlDB.DBServer.DoMetaUpdate(ref scripts);

                // If this handler runs off the UI thread, Close is marshalled through Invoke,
                // because form methods must run on the thread that owns the form.
                if (this.InvokeRequired)
                {
                    MethodInvoker del = new MethodInvoker(delegate
                    {
                        this.Close();
                    });
                    this.Invoke(del);
                }
                else
                {
                    this.Close();
                }
            }
            else
                this.Close();
        }
        private void loadContacts()
        {
            int count = 0;

            int contid = -1;
            int pcontid = -1;
            string temp = "";
            string sqlStatement="";
      
            // Repeats the constructor's check so the method is harmless if it is called on its
            // own.
            if(!SdlDB.Active)
                return;

            Cursor curCur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            sqlStatement = "SELECT " + SdlCache.GetSharedTableName("SdContacts") + ".ContactID,";
            sqlStatement += SdlCache.GetSharedTableName("SdContacts") + ".Firstname,";
            sqlStatement += SdlCache.GetSharedTableName("SdContacts") + ".Lastname,";
            sqlStatement += SdlCache.GetSharedTableName("SdContacts") + ".IDNo,";
            sqlStatement += SdlCache.GetSharedTableName("SdContacts") + ".TelNumberHome,";
            sqlStatement += SdlCache.GetSharedTableName("SdContacts") + ".AddressHomeProv,";
            sqlStatement += SdlCache.GetSharedTableName("SdContacts") + ".AddressHomeCode,";
            sqlStatement += SdlCache.GetSharedTableName("SdContacts") + ".AddressHomeAddress";
            sqlStatement += " FROM " + SdlCache.GetSharedTableName("SdContacts");
            // The filters keep only contacts with no AccountID, no reservation and no account row,
            // so a listed contact has none of these links to break when deleted.
            sqlStatement += " WHERE " + SdlCache.GetSharedTableName("SdContacts") + ".AccountID IS NULL";
            sqlStatement += " AND NOT EXISTS";
            sqlStatement += "(SELECT ContactID FROM SdReservations WHERE ContactID=" + SdlCache.GetSharedTableName("SdContacts") + ".ContactID)";
            sqlStatement += " AND NOT EXISTS";
            sqlStatement += "(SELECT ContactID FROM  " + SdlCache.GetSharedTableName("SdAccounts") + " WHERE ContactID=" + SdlCache.GetSharedTableName("SdContacts") + ".ContactID)";
            sqlStatement += " AND ContactTypeID=" + (int)LordaliaWCF.Enums.ContactType.GuestCard;
            // The 'Out of Service' contact and ContactID 1 are excluded, so neither can be
            // selected or deleted here.
            sqlStatement += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".Lastname != 'Out of Service'";// don't delete the out of service contact
            sqlStatement += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".ContactID != 1";
            // Because rows are ordered by name before ContactID, the duplicate check below only
            // collapses repeated IDs that arrive next to each other.
            sqlStatement += " ORDER BY " + SdlCache.GetSharedTableName("SdContacts") + ".Lastname," + SdlCache.GetSharedTableName("SdContacts") + ".Firstname," + SdlCache.GetSharedTableName("SdContacts") + ".ContactID";

            try {
                DataTable conTable;

                // The previous cursor is saved above and set back after the list is filled.
                conTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sqlStatement));

                this.ContactListView.BeginUpdate();
                this.ContactListView.Items.Clear();

                foreach (DataRow rowCur in conTable.Rows) {
                    contid = SdlDB.SQLGetId(rowCur[0]);

                    // Skips a row whose ContactID equals the previous row's. For example, IDs 5,
                    // 5, 7 in that order produce two items, for 5 and 7.
                    if(pcontid != contid) {
                        pcontid  = contid;
        
                        // count is passed as the item's image index and goes up once per added
                        // item.
                        ListViewItem item1 = new ListViewItem(contid.ToString(),count );
                        item1.SubItems.Add(SdlDB.SQLGetString(rowCur[1]));
                        item1.SubItems.Add(SdlDB.SQLGetString(rowCur[2]));
                        item1.SubItems.Add(SdlDB.SQLGetString(rowCur[3]));
                        item1.SubItems.Add(SdlDB.SQLGetString(rowCur[4]));
                        temp = SdlDB.SQLGetString(rowCur[5]);
                        // Province, code and address are joined with no separator into a single
                        // column.
                        temp +=SdlDB.SQLGetString(rowCur[6]);
                        temp +=SdlDB.SQLGetString(rowCur[7]);
                        item1.SubItems.Add(temp);
                        // The Tag holds the ContactID that the delete and double-click handlers
                        // read back.
                        item1.Tag = contid;
                        ContactListView.Items.Add(item1);
                        count++;
                    }// if(contid != pcontid)
                }

                this.ContactListView.EndUpdate();
            }
            catch (System.Exception err) {
                // Any failure is rethrown as a general exception, with the original error kept as
                // the inner exception.
                throw new System.Exception("Could not get information", err);
            }
            Cursor.Current = curCur;
        }

        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            int index = -1;


            if (ContactListView.SelectedItems.Count <= 0) {
                MessageBox.Show(this, SdlResources.getValue("strSelContDel"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            Cursor curCur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;


            enableControls(false);
            ContactListView.BeginUpdate();
            // The first pass clears the referencing rows of every selected contact before any
            // contact row is removed. The activity entry looks up the name while the contact row
            // still exists, which is why the contact rows are deleted in a later pass.
            foreach (ListViewItem item in ContactListView.SelectedItems) {
                index = (int)item.Tag;
                // Only positive IDs are processed; items whose Tag is zero or negative are skipped
                // in both passes.
                if (index > 0)
                {
                    deleteContact(index);
                    SdlDB.DBServer.AddActivity("User deleted contact: " + SdlDB.DBServer.GetContactNameSurname(index), LordaliaWCF.Enums.ActivityCategory.ClTypes, index, SdlCache.ActiveUserID);
                }
            }
            
            // The second pass deletes each contact's own row and takes its item off the list.
            foreach (ListViewItem item in ContactListView.SelectedItems) {
                index=(int)item.Tag;
                if (index > 0){
                    deleteSDContact(index);
                    ContactListView.Items.Remove(item);
                }
            }

            ContactListView.EndUpdate();
            Cursor.Current = curCur;

            MessageBox.Show(this, SdlResources.getValue("strDelComplete"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            enableControls(true);
        }

        /// <summary>
        /// Walks the cached table list twice. The first pass handles only tables whose trimmed,
        /// upper-cased name starts with SX. The second handles every other table, except names
        /// starting with SV and the exact name SDCONTACTS, so the contact row itself survives for
        /// deleteSDContact. In both passes, a column matches if it is named CONTACTID exactly or
        /// contains _CONTACTID.
        /// </summary>
        private void deleteContact(int pContactID)
        {
            List<LordaliaWCF.Table> tableList = SdlCache.DatabaseTables;

            foreach (LordaliaWCF.Table table in tableList)
            {
                // Substring(0, 2) assumes each table name has at least two characters.
                if (table.mName.Trim().ToUpper().Substring(0, 2) == "SX")
                {
                    List<LordaliaWCF.Column> columns = SdlDB.DBServer.TableColumns(table.mName);
                    foreach (LordaliaWCF.Column col in columns)
                    {
                        // Column names are compared as given, with no trimming or case change, so
                        // only the upper-case spellings match.
                        if (col.mName == "CONTACTID" || col.mName.IndexOf("_CONTACTID") >= 0)
                        {
                            deleteID(table.mName, col.mName, pContactID);
                        }
                    }
                }
            }
            
            foreach (LordaliaWCF.Table table in tableList)
            {
                if (table.mName.Trim().ToUpper().Substring(0, 2) != "SX")
                {
                    if (table.mName.Trim().ToUpper().Substring(0, 2) != "SV")
                    {
                        if (table.mName != "SDCONTACTS")
                        {
                            List<LordaliaWCF.Column> columns = SdlDB.DBServer.TableColumns(table.mName);
                            foreach (LordaliaWCF.Column col in columns)
                            {
                                if (col.mName == "CONTACTID" || col.mName.IndexOf("_CONTACTID") >= 0)
                                {
                                    deleteID(table.mName, col.mName, pContactID);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the contact's own row: it finds SDCONTACTS in the cached table list and deletes
        /// where any matching ID column equals pContactID.
        /// </summary>
        private void deleteSDContact(int pContactID)
        {
            List<LordaliaWCF.Table> tableList = SdlCache.DatabaseTables;

            foreach (LordaliaWCF.Table table in tableList)
            {
                if (table.mName == "SDCONTACTS")
                {
                    List<LordaliaWCF.Column> columns = SdlDB.DBServer.TableColumns(table.mName);
                    foreach (LordaliaWCF.Column col in columns)
                    {
                        if (col.mName == "CONTACTID" || col.mName.IndexOf("_CONTACTID") >= 0)
                        {
                            deleteID(table.mName, col.mName, pContactID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the DELETE by joining strings with the numeric ID. For example, ("SDCONTACTS",
        /// "CONTACTID", 42) gives "DELETE FROM SDCONTACTS WHERE CONTACTID=42". Returns true only
        /// when at least one row was affected, and false when the database is inactive.
        /// </summary>
        private bool deleteID(string tableName,string columnName,int delID) {
            bool delSucc = false;
            string delCmd="";

            if(!SdlDB.Active)
                return delSucc;
 
            try {
                delCmd = "DELETE FROM " + tableName + " WHERE " + columnName + "=" + delID.ToString();
                int rows = SdlDB.DBServer.SetDataSet1(delCmd);

                delSucc = rows > 0;
                mDoUpdate = true;
            }
            catch (System.Exception err) {
                // The exception is wrapped and rethrown, so one failing table stops the caller's
                // loop partway through the deletes.
                throw new System.Exception( "Could not delete ID",err);
            }
            return delSucc;
        }

        private void ContactListView_Click(object sender, System.EventArgs e) {
            // Turns the delete button on or off according to whether anything is selected after a
            // click.
            DeleteButton.Enabled = ContactListView.SelectedItems.Count>0;
        }

        private void ContactListView_DoubleClick(object sender, System.EventArgs e) {
            if (ContactListView.SelectedItems.Count <= 0)
                return;

            // Opens the clicked contact in a modal dialog, using the FocusedItem's Tag as the
            // ContactID.
            SolberexContact dg = new SolberexContact((int)ContactListView.FocusedItem.Tag);
            dg.ShowDialog();
        }

        private void closeDialog()
        {
            base.Close();
        }
    }
}
