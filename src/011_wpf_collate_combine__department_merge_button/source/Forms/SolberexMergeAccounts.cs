/*
 * Shows customer accounts in a list and merges the selected ones into one account that the user
 * picks. The merge button runs a fixed sequence. First a chooser dialog picks the surviving
 * account. Next, mergeInfo fills the survivor's blank fields from the other selected accounts and
 * saves it. Then changeID moves every account or supplier id column in the database tables from
 * each absorbed id to the survivor's id. Finally deleteID removes the absorbed account rows.
 * deleteID sets mDoUpdate, so closing the form afterwards runs a metadata update. The merge also
 * sets mExitApplication, so closing asks for a server restart and exits the application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using WelroVex;
using SdlBase.SemperWCF;
using SemperWCF = SdlBase.SemperWCF;

namespace WelroVex
{
	//************************************************************
	/// <summary>
	/// Form to merge several customer accounts into one selected account.
	/// </summary>
	/// Project:   Semper CRS (CRM)
	/// Dept:      All
	/// System:    .Net
	///************************************************************

	public class SolberexMergeAccounts: FormTemplate
	{
		private Button CloseButton;
		private Button MergeButton;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader11;
		private ListView AccountListView;
		private CheckBox checkBoxHideInactive;
		/// <summary>
		/// Set by deleteID after a delete statement runs; when true, CloseButton_Click runs
		/// DoMetaUpdate before closing.
		/// </summary>
		private bool mDoUpdate = false;
		/// <summary>
		/// The surviving account; mergeInfo loads it by ref, fills its blank fields from the other
		/// accounts, saves it, and MergeButton_Click then copies its values back into its list row.
		/// </summary>
		private SdlAccount mNewAccount = null;
		/// <summary>
		/// Scratch account reloaded by ref for each absorbed account inside mergeInfo; only its
		/// values are read.
		/// </summary>
		private SdlAccount mOldAccount = null;

		/// <summary>
		/// Set at the end of a merge; onFormClosing reads it to show the restart message and exit
		/// the application.
		/// </summary>
		private Boolean mExitApplication = false;
		private System.ComponentModel.Container components = null;

		public SolberexMergeAccounts()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// With no active database the form stays empty and both account fields remain null.
			if (!SdlDB.Active)
				return;

			// Both account objects are created here so mergeInfo can later fill them through ref
			// calls to LoadAccount2.
			mNewAccount = SdlDB.DBServer.LoadAccount(-1);
			mOldAccount = SdlDB.DBServer.LoadAccount(-1);

			loadAccounts();
			// Set after InitializeComponent, so this position replaces the one applied from the
			// resources.
			checkBoxHideInactive.Location = new System.Drawing.Point(10, 512);
		}

		#region Windows Form Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexMergeAccounts));
			this.AccountListView = new System.Windows.Forms.ListView();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.CloseButton = new System.Windows.Forms.Button();
			this.MergeButton = new System.Windows.Forms.Button();
			this.checkBoxHideInactive = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// AccountListView
			// 
			resources.ApplyResources(this.AccountListView, "AccountListView");
			this.AccountListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
			this.AccountListView.FullRowSelect = true;
			this.AccountListView.GridLines = true;
			this.AccountListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.AccountListView.HideSelection = false;
			this.AccountListView.Name = "AccountListView";
			this.AccountListView.Tag = "";
			this.AccountListView.UseCompatibleStateImageBehavior = false;
			this.AccountListView.View = System.Windows.Forms.View.Details;
			this.AccountListView.Click += new System.EventHandler(this.AccountListView_Click);
			this.AccountListView.DoubleClick += new System.EventHandler(this.AccountListView_DoubleClick);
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
			// MergeButton
			// 
			resources.ApplyResources(this.MergeButton, "MergeButton");
			this.MergeButton.Name = "MergeButton";
			this.MergeButton.Click += new System.EventHandler(this.MergeButton_Click);
			// 
			// checkBoxHideInactive
			// 
			resources.ApplyResources(this.checkBoxHideInactive, "checkBoxHideInactive");
			this.checkBoxHideInactive.Checked = true;
			this.checkBoxHideInactive.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxHideInactive.Name = "checkBoxHideInactive";
			this.checkBoxHideInactive.UseVisualStyleBackColor = true;
			this.checkBoxHideInactive.CheckedChanged += new System.EventHandler(this.checkBoxHideInactive_CheckedChanged);
			// 
			// SolberexMergeAccounts
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.checkBoxHideInactive);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.MergeButton);
			this.Controls.Add(this.AccountListView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SolberexMergeAccounts";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.onFormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Disables the buttons and the list while a merge or the metadata update is running; the
		/// hide-inactive checkbox is not touched.
		/// </summary>
		private void enableControls(bool enabled)
		{
			CloseButton.Enabled = enabled;
			MergeButton.Enabled = enabled;
			AccountListView.Enabled = enabled;
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			// mDoUpdate is true only after a delete has run, so a form closed without merging
			// skips the metadata update.
			if (mDoUpdate)
			{
				SdlDBScripts scripts = SdlDB.DBServer.LoadDBScripts();
				enableControls(false);
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				SdlDB.DBServer.DoMetaUpdate(ref scripts);
				// If this is called off the UI thread, Close is marshalled back to the form's
				// thread through Invoke.
				if (InvokeRequired)
				{
					MethodInvoker m = new MethodInvoker(() => { Close(); });
					Invoke(m);
				}
				else
				Close();
			}
			else
				Close();
		}

		void onFormClosing(object sender, FormClosingEventArgs e)
		{
			// The flag is cleared before Application.Exit. Application.Exit raises FormClosing
			// again on open forms, and clearing the flag stops the message and exit from
			// repeating.
			if (mExitApplication)
			{
				mExitApplication = false;
				MessageBox.Show(this, "Please restart your server before continuing . ", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
				System.Windows.Forms.Application.Exit();
			}
		}

		/// <summary>
		/// Rebuilds the whole list from the database, so toggling the checkbox discards any current
		/// selection.
		/// </summary>
		private void loadAccounts()
		{
			int i = 0;

			int thisID = -1;
			int lastID = -1;
			string address = "";
			string sql = "";
			if (!SdlDB.Active)
				return;

			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// The filter keeps account types whose numeric id is at least the Customer enum value.
			// The order is name, then company, then id.
			sql = "SELECT A.AccountID,A.Name,A.CompanyName,A.AccountNumber,A.TelNumberWork,A.AddressWorkProv,A.AddressWorkCode,A.AddressWorkAddress" + 
					" FROM " + SdlCache.GetSharedTableName("SdAccounts") + " A WHERE AccountTypeID>=" + ((int)SemperWCF.Enums.AccountType.Customer).ToString();

			// When the checkbox is ticked (the designer default), only active accounts are listed.
			if (checkBoxHideInactive.Checked)
				sql += " AND IsActive=" + SdlDB.SQLBoolean(true);

			sql += " ORDER BY A.Name,A.CompanyName,A.AccountID";

			try
			{
				DataTable dTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql));
				AccountListView.BeginUpdate();
				AccountListView.Items.Clear();
				foreach (DataRow dRow in dTable.Rows)
				{
					// A row whose id equals the previous row's id is skipped. Because rows are
					// sorted by name first, only adjacent repeats are caught.
					thisID = SdlDB.SQLGetId(dRow[0]);
					if (lastID == thisID)
						continue;

					lastID =thisID;
					// The first column shows the id as text; getAccountStruct later parses it
					// back. The second argument is the image index, which simply counts the rows
					// added.
					ListViewItem lvI = new ListViewItem(thisID.ToString(), i);
					lvI.SubItems.Add(SdlDB.SQLGetString(dRow[1]));
					lvI.SubItems.Add(SdlDB.SQLGetString(dRow[2]));
					lvI.SubItems.Add(SdlDB.SQLGetString(dRow[3]));
					lvI.SubItems.Add(SdlDB.SQLGetString(dRow[4]));
					address = SdlDB.SQLGetString(dRow[5]);
					address += SdlDB.SQLGetString(dRow[6]);
					address += SdlDB.SQLGetString(dRow[7]);
					lvI.SubItems.Add(address);
					// The numeric id is kept in Tag; the merge code casts Tag to int, so every
					// item must carry an int here.
					lvI.Tag = thisID;
					AccountListView.Items.Add(lvI);
					i++;
				}

				AccountListView.EndUpdate();
			}
			catch (Exception err)
			{
                // Any read failure is rethrown with a localized message. In that case the cursor
                // restore below is skipped, and so is EndUpdate if BeginUpdate already ran.
                throw new Exception(SdlResources.getValue("strNotGetInfo"), err);

			}
			Cursor.Current = oldCursor;
		}

		/// <summary>
		/// Builds the id/name pairs handed to SelectMainItem, one per selected row. next is a
		/// struct, so each Add stores a separate copy even though the variable is reused.
		/// </summary>
		public List<SelectMainItem.ComboboxStruct> getAccountStruct()
		{
			SelectMainItem.ComboboxStruct next;
			List<SelectMainItem.ComboboxStruct> nexts = new List<SelectMainItem.ComboboxStruct>();

			foreach (ListViewItem selectedItem in AccountListView.SelectedItems)
			{
				next.ID = Convert.ToInt32(selectedItem.SubItems[0].Text);
				next.Name = selectedItem.SubItems[1].Text;
				nexts.Add(next);
			}

			return nexts;
		}

        /// <summary>
        /// Merges all selected accounts into the one chosen in SelectMainItem. The survivor's blank
        /// fields are filled and saved first. Then, for each other selected account, references are
        /// rewritten, its name is recorded, and its rows are deleted. Finally the survivor's list
        /// row is refreshed and the merge is logged as an activity.
        /// </summary>
        private void MergeButton_Click(object sender, System.EventArgs e)
        {
            int accountID = -1, targID = -1;
            ListViewItem termItem;
            List<mergeInfoAcc> mergeInfoList = new List<mergeInfoAcc>();
            mergeInfoAcc mergeStruct;
            String outputString = "";

            if (AccountListView.SelectedItems.Count <= 0)
            {
                MessageBox.Show(this, SdlResources.getValue("strFirstSelAccMerge"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The second argument of SelectMainItem is passed as true. SelectedID above zero is
            // treated as a valid choice. A zero or negative id ends the merge, with a message
            // unless the dialog was cancelled.
            SelectMainItem form = new SelectMainItem(getAccountStruct(), true);
            form.ShowDialog();
            // If we clicked the button...
            if (form.SelectedID > 0)
                accountID = form.SelectedID;
            else
            {
                if (form.DialogResult != DialogResult.Cancel)
                    MessageBox.Show(this, SdlResources.getValue("strFirstSelAccMerge"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The first selected row is the default; the loop below replaces it with the
            // survivor's row, whose text is refreshed after the merge.
            termItem = AccountListView.SelectedItems[0];

            if (accountID <= 0)
            {
                MessageBox.Show(this, SdlResources.getValue("strInvalidAccSel"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);                
                return;
            }

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            enableControls(false);

            // Collect info about the merge
            mergeInfo(accountID);

            // Get the selected item to update in the refresh.
            foreach (ListViewItem item in AccountListView.SelectedItems)
            {
                if ((int)item.Tag == accountID)
                {
                    termItem = item;
                    break;
                }
            }

            AccountListView.BeginUpdate();
            foreach (ListViewItem item in AccountListView.SelectedItems)
            {
                // Rows with a non-positive id and the survivor's own row are not merged or
                // deleted.
                targID = (int)item.Tag;
                if (targID > 0)
                {
                    if (targID != accountID)
                    {
                        List<SemperWCF.Table> dbTables = SdlCache.DatabaseTables;
                        foreach( SemperWCF.Table dbTable in dbTables )
                            if (dbTable.mName.Trim().ToUpper().Substring(0, 2) != "SV")
                            {
                                List<SemperWCF.Column> cols = SdlDB.DBServer.TableColumns(dbTable.mName);
                                foreach (SemperWCF.Column col in cols)
                                {
                                    // A column qualifies if its name is exactly ACCOUNTID or
                                    // SUPPLIERID, or contains _ACCOUNTID or _SUPPLIERID, compared
                                    // case-insensitively.
                                    if (col.mName.ToUpper() == "ACCOUNTID" ||  
                                       col.mName.ToUpper().IndexOf("_ACCOUNTID") >= 0 ||
                                       col.mName.ToUpper() == "SUPPLIERID" ||
                                       col.mName.ToUpper().IndexOf("_SUPPLIERID") >= 0)
                                    {
                                        // In SDACCOUNTS only the _ACCOUNTID columns are rewritten.
                                        // Its own ACCOUNTID and SUPPLIERID columns are left alone,
                                        // so the absorbed row keeps its key until it is deleted
                                        // below.
                                        if (dbTable.mName.ToUpper() != "SDACCOUNTS")
                                        {
                                            changeID(dbTable.mName, col.mName, accountID, targID);
                                        }
                                        else
                                        {
                                            if (col.mName.ToUpper().IndexOf("_ACCOUNTID") >= 0)
                                            {
                                                changeID(dbTable.mName, col.mName, accountID, targID);
                                            }
                                        }
                                    }
                                }
                            }

                        mergeStruct = new mergeInfoAcc();
                        mergeStruct.accountID = targID;
                        // The name is read while the absorbed account still exists, because its
                        // row is deleted right after.
                        mergeStruct.accountName = SdlDB.DBServer.GetAccountName(targID);
                        mergeInfoList.Add(mergeStruct);

                        // These deletes come after every reference to targID has been moved to the
                        // survivor. They also set mDoUpdate.
                        deleteID("SDACCOUNTS", "ACCOUNTID", targID);
                        deleteID("SDLPASTELMAPPINGS", "ACCOUNTID", targID);
                        AccountListView.Items.Remove(item);
                    }
                }
            }

            // The survivor's row is refreshed from the merged in-memory account rather than by
            // reloading the list.
            termItem.SubItems[1].Text = mNewAccount.name;
            termItem.SubItems[2].Text = mNewAccount.CompanyName;
            termItem.SubItems[3].Text = mNewAccount.AccountNumber;
            termItem.SubItems[4].Text = mNewAccount.telNo;
            termItem.SubItems[5].Text = mNewAccount.AddressWorkProv + mNewAccount.AddressWorkCode + mNewAccount.AddressWorkAddress;
            termItem.Focused = true;
            termItem.Selected = true;
            termItem.EnsureVisible();

            AccountListView.EndUpdate();
            Cursor.Current = oldCursor;
            MessageBox.Show(this, SdlResources.getValue("strMergeComp"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);

            int numOfChild;
            mergeInfoAcc lastElement;
            numOfChild = mergeInfoList.Count;
            lastElement = mergeInfoList.LastOrDefault<mergeInfoAcc>();

            // Joins the absorbed names with " and ", leaving it off after the entry equal to the
            // last one.
            foreach (var x in mergeInfoList)
            {
                if (x.Equals(lastElement))
                {
                    outputString = outputString + x.accountName;
                }
                else
                {
                    outputString = outputString + x.accountName + " and ";
                }
            }

            // The count includes the survivor. For example, with two absorbed accounts A and B
            // merged into C, the log reads "User merged  3   accounts: A and B and C".
            string results = (mergeInfoList.Count + 1).ToString();
            SdlDB.DBServer.AddActivity("User merged  " + results + "   accounts: " + outputString + " and " + SdlDB.DBServer.GetAccountName(accountID), SemperWCF.Enums.ActivityCategory.Merge, accountID, SdlCache.ActiveUserID);

            // From here on, closing the form shows the restart message and exits the application.
            mExitApplication = true;
            enableControls(true);
        }

		/// <summary>
		/// Fills each blank field of the survivor with the value from the absorbed accounts, in
		/// list order. A later absorbed account therefore fills only what earlier ones left blank.
		/// Strings count as blank when null or whitespace; ids count as blank when zero or
		/// negative.
		/// </summary>
		private void mergeInfo(int newID)
		{
			int oldID = -1;

			SdlDB.DBServer.LoadAccount2(ref mNewAccount, newID, false);

			foreach (ListViewItem iterator in AccountListView.SelectedItems)
			{
				oldID = (int)iterator.Tag;
				// Skips rows with a non-positive id and the survivor itself.
				if ((oldID <= 0) || (oldID == newID))
					continue;

				SdlDB.DBServer.LoadAccount2(ref mOldAccount, oldID, false);

				if (mNewAccount.countryID<= 0)
					mNewAccount.countryID = mOldAccount.countryID;
				if (mNewAccount.defaultContactID <= 0)
					mNewAccount.defaultContactID = mOldAccount.defaultContactID;
				if (mNewAccount.AccountNumber == null || mNewAccount.AccountNumber.Trim() == "")
					mNewAccount.AccountNumber =mOldAccount.AccountNumber;
				if (mNewAccount.comment == null || mNewAccount.comment.Trim() == "")
					mNewAccount.comment = mOldAccount.comment;
				if (mNewAccount.CompanyName == null || mNewAccount.CompanyName.Trim() == "")
					mNewAccount.CompanyName = mOldAccount.CompanyName;
				if (mNewAccount.companyRegNumber == null || mNewAccount.companyRegNumber.Trim() == "")
					mNewAccount.companyRegNumber =mOldAccount.companyRegNumber;
				if (mNewAccount.description == null || mNewAccount.description.Trim() == "")
					mNewAccount.description = mOldAccount.description;
				if (mNewAccount.emailAddress == null || mNewAccount.emailAddress.Trim() == "")
					mNewAccount.emailAddress =mOldAccount.emailAddress;
				if (mNewAccount.MerchantNumber == null || mNewAccount.MerchantNumber.Trim() == "")
					mNewAccount.MerchantNumber =mOldAccount.MerchantNumber;
				if (mNewAccount.name == null || mNewAccount.name.Trim() == "")
					mNewAccount.name =mOldAccount.name;
				if (mNewAccount.webURL == null || mNewAccount.webURL.Trim() == "")
					mNewAccount.webURL =mOldAccount.webURL;
				if (mNewAccount.VATRegNumber == null || mNewAccount.VATRegNumber.Trim() == "")
					mNewAccount.VATRegNumber =mOldAccount.VATRegNumber;
				if (mNewAccount.cellNo == null || mNewAccount.cellNo.Trim() == "")
					mNewAccount.cellNo =mOldAccount.cellNo;
				if (mNewAccount.faxNo == null || mNewAccount.faxNo.Trim() == "")
					mNewAccount.faxNo =mOldAccount.faxNo;
				if (mNewAccount.telNo == null || mNewAccount.telNo.Trim() == "")
					mNewAccount.telNo =mOldAccount.telNo;
				if (mNewAccount.AddressPostalAddress == null || mNewAccount.AddressPostalAddress.Trim() == "")
					mNewAccount.AddressPostalAddress =mOldAccount.AddressPostalAddress;
				if (mNewAccount.AddressPostalCity == null || mNewAccount.AddressPostalCity.Trim() == "")
					mNewAccount.AddressPostalCity =mOldAccount.AddressPostalCity;
				if (mNewAccount.AddressPostalCntryID <= 0)
					mNewAccount.AddressPostalCntryID = mOldAccount.AddressPostalCntryID;
				if (mNewAccount.AddressPostalCode == null || mNewAccount.AddressPostalCode.Trim() == "")
					mNewAccount.AddressPostalCode =mOldAccount.AddressPostalCode;
				if (mNewAccount.AddressPostalProv == null || mNewAccount.AddressPostalProv.Trim() == "")
					mNewAccount.AddressPostalProv =mOldAccount.AddressPostalProv;
				if (mNewAccount.AddressWorkAddress == null || mNewAccount.AddressWorkAddress.Trim() == "")
					mNewAccount.AddressWorkAddress =mOldAccount.AddressWorkAddress;
				if (mNewAccount.AddressWorkCity == null || mNewAccount.AddressWorkCity.Trim() == "")
					mNewAccount.AddressWorkCity =mOldAccount.AddressWorkCity;
				if (mNewAccount.AddressWorkCntryID <= 0)
					mNewAccount.AddressWorkCntryID = mOldAccount.AddressWorkCntryID;
				if (mNewAccount.AddressWorkCode == null || mNewAccount.AddressWorkCode.Trim() == "")
					mNewAccount.AddressWorkCode =mOldAccount.AddressWorkCode;
				if (mNewAccount.AddressWorkProv == null || mNewAccount.AddressWorkProv.Trim() == "")
					mNewAccount.AddressWorkProv =mOldAccount.AddressWorkProv;


				if (mNewAccount.CCardTypeID <= 0)
					mNewAccount.CCardTypeID = mOldAccount.CCardTypeID;
				if (mNewAccount.CCardNumber == null || mNewAccount.CCardNumber.Trim() == "")
					mNewAccount.CCardNumber = mOldAccount.CCardNumber;
				if (mNewAccount.CCardHolderName == null || mNewAccount.CCardHolderName.Trim() == "")
					mNewAccount.CCardHolderName = mOldAccount.CCardHolderName;
				if (mNewAccount.CCardCVVCode == null || mNewAccount.CCardCVVCode.Trim() == "")
					mNewAccount.CCardCVVCode =mOldAccount.CCardCVVCode;
				// both must be set
				if ((mNewAccount.CCardExpMonth <= 1) && (mNewAccount.CCardExpYear == (new DateTime(2004, 1, 1)).Year))
				{
					// Expiry month and year are copied as a pair. This happens only when the
					// survivor's month is at most 1 and its year equals 2004.
					mNewAccount.CCardExpMonth = mOldAccount.CCardExpMonth;
					mNewAccount.CCardExpYear = mOldAccount.CCardExpYear;
				}

				if (mNewAccount.BankAccountTypeID <= 0)
					mNewAccount.BankAccountTypeID = mOldAccount.BankAccountTypeID;
				if (mNewAccount.BankName == null || mNewAccount.BankName.Trim() == "")
					mNewAccount.BankName = mOldAccount.BankName;
				if (mNewAccount.BankBranchName == null || mNewAccount.BankBranchName.Trim() == "")
					mNewAccount.BankBranchName =mOldAccount.BankBranchName;
				if (mNewAccount.BankBranchCode == null || mNewAccount.BankBranchCode.Trim() == "")
					mNewAccount.BankBranchCode =mOldAccount.BankBranchCode;
				if (mNewAccount.BankAccountHolder == null || mNewAccount.BankAccountHolder.Trim() == "")
					mNewAccount.BankAccountHolder =mOldAccount.BankAccountHolder;
				if (mNewAccount.BankAccountNumber == null || mNewAccount.BankAccountNumber.Trim() == "")
					mNewAccount.BankAccountNumber = mOldAccount.BankAccountNumber;
				if (mNewAccount.BankSwiftCode == null || mNewAccount.BankSwiftCode.Trim() == "")
					mNewAccount.BankSwiftCode =mOldAccount.BankSwiftCode;
			}

			// Save merge on target account
			if (SdlDB.DBServer.SaveAccount(ref mNewAccount, SdlCache.ActiveUserID))
				SdlCache.Accounts = SdlDB.DBServer.LoadAllAccounts();
		}

		/// <summary>
		/// Sets columnName to newID wherever it equals oldID and returns true when at least one row
		/// changed. Callers pass the survivor first and the absorbed id second. Returns false
		/// without touching the database when it is inactive. Any failure is rethrown and ends the
		/// merge.
		/// </summary>
		private bool changeID(string tableName, string columnName, int newID, int oldID)
		{
			bool success = false;
			if (!SdlDB.Active)
				return success;

			try
			{
				// The new id is formatted by SQLSetIdStr, while the old id is written as a plain
				// integer.
				String sql = "UPDATE " + tableName + " SET " + columnName + "=" + SdlDB.SQLSetIdStr(newID) + " WHERE " + columnName + "=" + oldID.ToString();
				int count = SdlDB.DBServer.SetDataSet1(sql);
				success = (count > 0);
			}
			catch (Exception err)
			{
				throw new Exception("Could not change ID", err);
			}
			return success;
		}

		/// <summary>
		/// Deletes the rows where columnName equals delID and returns true when any row was
		/// removed. Any statement that runs without throwing sets mDoUpdate, even when it removes
		/// no rows.
		/// </summary>
		private bool deleteID(string tableName, string columnName, int delID)
		{
			bool success = false;
			if (!SdlDB.Active)
				return success;

			try
			{
				String sql = "DELETE FROM " + tableName + " WHERE " + columnName + "=" + delID.ToString();
				int count = SdlDB.DBServer.SetDataSet1(sql);
				success = (count > 0);
				mDoUpdate = true;
			}
			catch (Exception err)
			{
				throw new Exception("Could not delete ID", err);
			}
			return success;
		}

		private void AccountListView_Click(object sender, System.EventArgs e)
		{
			// The merge button is enabled only while at least one row is selected.
			MergeButton.Enabled = (AccountListView.SelectedItems.Count > 0);
		}

		private void AccountListView_DoubleClick(object sender, System.EventArgs e)
		{
			if (AccountListView.SelectedItems.Count <= 0)
				return;

			// Opens the account editor for the focused row, loading the account by the id stored
			// in its Tag.
			SolberexAccount solberexAccount = new SolberexAccount(SdlDB.DBServer.LoadAccount((int)AccountListView.FocusedItem.Tag));
			solberexAccount.ShowDialog();
		}

		private void checkBoxHideInactive_CheckedChanged(object sender, EventArgs e)
		{
			// Reloads the list with or without inactive accounts to match the new checkbox state.
			loadAccounts();
		}

        private void closeForm()
        {
            base.Close();
        }
		/// <summary>
		/// Id and name of one absorbed account, gathered only to build the activity log text.
		/// </summary>
		private struct mergeInfoAcc
		{
			public string accountName { get; set; }
			public int accountID { get; set; }
		} 
	}
}
