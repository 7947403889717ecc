/*
 * Lists individual contacts from the shared contacts table and lets the user overwrite the first
 * name, last name and account of the selected rows in one step. The constructor loads the list,
 * sets up the name boxes and the account picker. Clicking a row copies its values into the edit
 * controls. Clean then saves those same values to every selected contact and updates the rows in
 * place. The Clean button is enabled only while a row is selected and the trimmed last name is
 * non-empty. A double-click opens the full contact form for the focused row.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	public class SolberexCleanContacts : FormTemplate
	{
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.ListView ContactListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Button CleanButton;
		private System.Windows.Forms.TextBox FirstNameTextBox;
		private System.Windows.Forms.TextBox LastNameTextBox;
		/// <summary>
		/// Holds the contact most recently loaded from the server. The constructor loads it with
		/// -1, and cleanInfo replaces it with each selected contact in turn before saving.
		/// </summary>
		SdlContact mContact = null;

		private System.ComponentModel.Container components = null;
		private SharedUtils.SulAccounts SulAccounts;
		private System.Windows.Forms.Label FirstnameLabel;
		private System.Windows.Forms.Label LastnameLabel;
		private System.Windows.Forms.Label CompanyLabel;

		public SolberexCleanContacts()
		{
			InitializeComponent();

            // Without an active database connection the form opens empty: no contacts are loaded,
            // and neither the name boxes nor the account picker are initialised.
            if (!(SdlDB.Active)) return;
			
			mContact = (SdlDB.DBServer.LoadContact(-1));
			// Limits each name box to the length the cache reports for its SdContacts column and
			// to the listed character set. The final flag is true here and false for the last name
			// box.
			SdlBase.SulValidateText.initialise(this.FirstNameTextBox, SdlCache.UIColumnLength("SdContacts", "Firstname"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",true);
			SdlBase.SulValidateText.initialise(this.LastNameTextBox, SdlCache.UIColumnLength("SdContacts", "Lastname"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",false);
			
			loadContacts();
			SulAccounts.initialise(-1, false, true, false, true, false, false);
		}

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows.dll Designer-generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexCleanContacts));
			this.ContactListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.CloseButton = new System.Windows.Forms.Button();
			this.CleanButton = new System.Windows.Forms.Button();
			this.FirstNameTextBox = new System.Windows.Forms.TextBox();
			this.LastNameTextBox = new System.Windows.Forms.TextBox();
			this.SulAccounts = new SharedUtils.SulAccounts();
			this.FirstnameLabel = new System.Windows.Forms.Label();
			this.LastnameLabel = new System.Windows.Forms.Label();
			this.CompanyLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ContactListView
			// 
			this.ContactListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
			this.ContactListView.FullRowSelect = true;
			this.ContactListView.GridLines = true;
			this.ContactListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.ContactListView.HideSelection = false;
			resources.ApplyResources(this.ContactListView, "ContactListView");
			this.ContactListView.Name = "ContactListView";
			this.ContactListView.Tag = "";
			this.ContactListView.UseCompatibleStateImageBehavior = false;
			this.ContactListView.View = System.Windows.Forms.View.Details;
			this.ContactListView.Click += new System.EventHandler(this.ContactListView_Click);
			this.ContactListView.DoubleClick += new System.EventHandler(this.ContactListView_DoubleClick);
			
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
			// CloseButton
			// 
			resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// CleanButton
			// 
			resources.ApplyResources(this.CleanButton, "CleanButton");
			this.CleanButton.Name = "CleanButton";
			this.CleanButton.Click += new System.EventHandler(this.CleanButton_Click);
			// 
			// FirstNameTextBox
			// 
			resources.ApplyResources(this.FirstNameTextBox, "FirstNameTextBox");
			this.FirstNameTextBox.Name = "FirstNameTextBox";
			// 
			// LastNameTextBox
			// 
			resources.ApplyResources(this.LastNameTextBox, "LastNameTextBox");
			this.LastNameTextBox.Name = "LastNameTextBox";
			this.LastNameTextBox.TextChanged += new System.EventHandler(this.LastNameTextBox_TextChanged);
			// 
			// SulAccounts
			// 
			this.SulAccounts.AccountEnabled = true;
			this.SulAccounts.AllowEvent = false;
			resources.ApplyResources(this.SulAccounts, "SulAccounts");
			this.SulAccounts.Name = "SulAccounts";
			this.SulAccounts.NewAdded = false;
			// 
			// FirstnameLabel
			// 
			resources.ApplyResources(this.FirstnameLabel, "FirstnameLabel");
			this.FirstnameLabel.Name = "FirstnameLabel";
			// 
			// LastnameLabel
			// 
			resources.ApplyResources(this.LastnameLabel, "LastnameLabel");
			this.LastnameLabel.Name = "LastnameLabel";
			// 
			// CompanyLabel
			// 
			resources.ApplyResources(this.CompanyLabel, "CompanyLabel");
			this.CompanyLabel.Name = "CompanyLabel";
			// 
			// SolberexCleanContacts
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.SulAccounts);
			this.Controls.Add(this.CompanyLabel);
			this.Controls.Add(this.LastnameLabel);
			this.Controls.Add(this.FirstnameLabel);
			this.Controls.Add(this.LastNameTextBox);
			this.Controls.Add(this.FirstNameTextBox);
			this.Controls.Add(this.CleanButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.ContactListView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SolberexCleanContacts";
			this.Load += new System.EventHandler(this.SolberexCleanContacts_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		/// <summary>
		/// Clean turns these controls off while the saves run, so the selection cannot change and
		/// Clean cannot be clicked again until the loop finishes.
		/// </summary>
		private void enableControls(bool enabled)
		{
			CloseButton.Enabled = enabled;
			CleanButton.Enabled = enabled;
			ContactListView.Enabled = enabled;
		}

		#region Event Handlers
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
		
		#region private void loadContacts()
		private void loadContacts()
		{
            if (!(SdlDB.Active)) return;
			int Count = 0;
			int ContactID = -1;
			int AccountID = -1;
			string AccountName = "";
			string sql = "";
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			// Selects only Individual contacts, leaving out last name 'Out of Service' and
			// ContactID 1. ContactID is the final sort key, so contacts with the same names keep a
			// stable order.
			sql = "SELECT ContactID,Firstname,Lastname,AccountID FROM " +
				SdlCache.GetSharedTableName("SdContacts") + 
                " WHERE ContactTypeID=" + ((int)ContactTypes.Individual) +
                 " AND Lastname != 'Out of Service' AND ContactID != 1 ORDER BY Lastname,Firstname,ContactID";

			try
			{
				DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql));
				ContactListView.BeginUpdate();
				ContactListView.Items.Clear();
				foreach (DataRow myRow in dt.Rows)
				{
					ContactID = SdlDB.SQLGetId(myRow[0]);
					// Each row holds first name, last name and account name, in that order.
					// cleanInfo and ContactListView_Click index the sub-items by those positions.
					// Count is passed as the image index.
					ListViewItem tmp = new ListViewItem(SdlDB.SQLGetString(myRow[1]), Count);
					tmp.SubItems.Add(SdlDB.SQLGetString(myRow[2]));
					AccountID = SdlDB.SQLGetId(myRow[3]);

					AccountName = "";
					// An AccountID of zero or less leaves the account column blank. Otherwise the
					// cached accounts are scanned and the first matching ID supplies the name. If
					// nothing matches, the column also stays blank.
					if(AccountID > 0 )
					{
						foreach(AccountsStruct myAccStruct in SdlCache.Accounts)
						{
							if(myAccStruct.mAccountID == AccountID)
							{
								AccountName = myAccStruct.mName;
								break;
							}
						}
					}
						
					tmp.SubItems.Add(AccountName.Trim());
					// The ContactID goes in Tag, and cleanInfo and the double-click handler cast
					// it back to int.
					tmp.Tag = ContactID;
					ContactListView.Items.Add(tmp);
					Count++;
				}
				ContactListView.EndUpdate();
			}
			catch(Exception e)
			{
				throw new Exception("Could not get information", e);
			}
			Cursor.Current = current;
		}
		#endregion
	
		private void CleanButton_Click(object sender, System.EventArgs e)
		{
			// With no selection the user only gets the strContactsClean message and nothing is
			// saved.
			if(ContactListView.SelectedItems.Count > 0) 
			{
				Cursor current = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				enableControls(false);
				cleanInfo();
				Cursor.Current = current;
				MessageBox.Show(this, SdlResources.getValue("strCleanComp"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				enableControls(true);
			}
			else
			{
				MessageBox.Show(this, SdlResources.getValue("strContactsClean"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Every selected row with a positive ContactID gets the same trimmed names and the
		/// picker's account. For example, selecting three rows and typing "Smith" saves "Smith" as
		/// the last name of all three. Each contact is loaded, changed, saved under the active
		/// user, and its row is rewritten without reloading the list.
		/// </summary>
		private void cleanInfo()
		{
			int ContactID = -1;
            ContactListView.BeginUpdate();

			foreach(ListViewItem item in ContactListView.SelectedItems)
			{
				ContactID = (int)item.Tag;
				if(ContactID > 0)
				{
					mContact = (SdlDB.DBServer.LoadContact(ContactID));
					// The account is always taken from the picker, so a contact's account is
					// replaced even when the user did not touch the picker.
					mContact.accountID = SulAccounts.AccountID;
					mContact.Firstname = FirstNameTextBox.Text.Trim();
					mContact.Lastname = LastNameTextBox.Text.Trim();
					SdlDB.DBServer.SaveContact(ref mContact, SdlCache.ActiveUserID);
					item.SubItems[0].Text = mContact.Firstname;
					item.SubItems[1].Text = mContact.Lastname;
					item.SubItems[2].Text = SulAccounts.AccountName;
				}
			}
			ContactListView.EndUpdate();
		}

		private void ContactListView_Click(object sender, System.EventArgs e)
		{
			FirstNameTextBox.Text = ContactListView.FocusedItem.SubItems[0].Text.Trim();
			LastNameTextBox.Text = ContactListView.FocusedItem.SubItems[1].Text.Trim();
			// The picker is set from the row's displayed account name, not from an ID.
			SulAccounts.changeAccount(ContactListView.FocusedItem.SubItems[2].Text.Trim());
			checkEnable();
		}

		private void LastNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			checkEnable();
		}
		
		private void checkEnable()
		{
			// Whitespace-only input counts as empty, so a last name of "  " keeps Clean disabled.
			// This check runs on row clicks and last name edits only; editing the first name does
			// not trigger it.
			if(ContactListView.SelectedItems.Count > 0 && LastNameTextBox.Text.Trim() != "")
			{
				CleanButton.Enabled = true;
			}
			else
			{
				CleanButton.Enabled = false;
			}
		}

		private void ContactListView_DoubleClick(object sender, System.EventArgs e)
		{
			if(ContactListView.SelectedItems.Count > 0) 
			{
				// Opens the contact form modally for the focused row's ContactID. The list is not
				// reloaded when the dialog closes.
				SolberexContact newForm = new SolberexContact((int)(ContactListView.FocusedItem.Tag));
				newForm.ShowDialog();
			}
		}

		private void SolberexCleanContacts_Load(object sender, System.EventArgs e)
		{
		}
	}
}
