/*
 * Shows a dialog for picking an account and, optionally, one of its contacts, and hands the choice
 * back through AccountID and ContactID. Each constructor sets the filter flags and then calls
 * searchAccounts, which fills the account list from SdlCache.Accounts. Selecting an account calls
 * searchContacts, which loads that account's contacts from the database. The Select button and
 * double-clicks on either list all run setIDs, then checkRedFlag, and close the form if an account
 * is set. The New Account and New Contact buttons open further dialogs and then either close the
 * form with the new IDs or refresh a list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    /// <summary>
    /// Summary description for SolberexAccountsContacts.
    /// </summary>
    public class SolberexAccountsContacts : SdlBase.FormTemplate
    {
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView ContactListView;
        private System.Windows.Forms.Button SelectButton;
        private System.Windows.Forms.ListView AccountListView;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button NewContactButton;
        private System.Windows.Forms.Button NewAccountButton;
        /// <summary>
        /// Used only by the filter constructor. Both values turn on supplier-only mode;
        /// SupplierAndVenue also adds the active venue account.
        /// </summary>
        public enum AccountTypes
        {
            SuppliersOnly = 0,
            SupplierAndVenue = 1
        }

        public int ContactID
        {
            get
            {
                return mContactID;
            }
        }

        /// <summary>
        /// A value of -1 means no contact. It stays -1 after CloseButton, and it is also -1 when
        /// the "&lt;None&gt;" contact row is chosen, because that row's Tag is -1.
        /// </summary>
        private int mContactID = -1;

        public int AccountID
        {
            get
            {
                return mAccountID;
            }
        }

        /// <summary>
        /// A value of -1 means no account. The "&lt;Guest&gt;" and "&lt;None&gt;" account rows
        /// carry Tag -2, so picking one of them gives -2. That passes the -1 check in the select
        /// handlers, and the form closes.
        /// </summary>
        private int mAccountID = -1;
        /// <summary>
        /// When true, searchAccounts puts a "&lt;Guest&gt;" row at the top of the account list.
        /// </summary>
        private bool mShowGuest = true;
        /// <summary>
        /// Checked only when mShowGuest is false, so "&lt;Guest&gt;" and "&lt;None&gt;" never
        /// appear together.
        /// </summary>
        private bool mShowNone = false;
        /// <summary>
        /// When true, only accounts of type 11 are listed. When false, the list holds types 2 and
        /// up, except 11.
        /// </summary>
        private bool mSuppliersOnly = false;
        /// <summary>
        /// When true, searchAccounts also adds the account whose ID equals
        /// SdlCache.ActiveVenueAccountID.
        /// </summary>
        private bool mShowVenueAccount = false;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The default dialog shows the "&lt;Guest&gt;" row followed by the normal (non-supplier)
        /// accounts.
        /// </summary>
        public SolberexAccountsContacts()
        {
            InitializeComponent();
            mShowGuest = true;
            mShowNone = false;

            searchAccounts();
        }

        /// <summary>
        /// Search filter Constructor
        /// </summary>
        public SolberexAccountsContacts(AccountTypes pAccountsToShow)
        {
            // This constructor never shows a "<Guest>" or "<None>" row.
            InitializeComponent();
            mShowGuest = false;
            mShowNone = false;
            // An AccountTypes value outside the two members leaves both flags false, so the list
            // falls back to normal accounts without a guest row.
            if (pAccountsToShow == AccountTypes.SupplierAndVenue)
            {
                mSuppliersOnly = true;
                mShowVenueAccount = true;
            }
            else if (pAccountsToShow == AccountTypes.SuppliersOnly)
            {
                mSuppliersOnly = true;
                mShowVenueAccount = false;
            }
            searchAccounts();
        }

        public SolberexAccountsContacts(bool showGuest, bool showNone)
        {
            InitializeComponent();
            // The flags must be set before searchAccounts, because it reads them while building
            // the list.
            mShowGuest = showGuest;
            mShowNone = showNone;

            searchAccounts();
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexAccountsContacts));
            this.ContactListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SelectButton = new System.Windows.Forms.Button();
            this.AccountListView = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.NewContactButton = new System.Windows.Forms.Button();
            this.NewAccountButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ContactListView
            // 
            resources.ApplyResources(this.ContactListView, "ContactListView");
            this.ContactListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.ContactListView.FullRowSelect = true;
            this.ContactListView.GridLines = true;
            this.ContactListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ContactListView.HideSelection = false;
            this.ContactListView.MultiSelect = false;
            this.ContactListView.Name = "ContactListView";
            this.ContactListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.ContactListView.Tag = "";
            this.ContactListView.UseCompatibleStateImageBehavior = false;
            this.ContactListView.View = System.Windows.Forms.View.Details;
            this.ContactListView.DoubleClick += new System.EventHandler(this.ContactListView_DoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SelectButton
            // 
            resources.ApplyResources(this.SelectButton, "SelectButton");
            this.SelectButton.Name = "SelectButton";
            this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // AccountListView
            // 
            resources.ApplyResources(this.AccountListView, "AccountListView");
            this.AccountListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.AccountListView.FullRowSelect = true;
            this.AccountListView.GridLines = true;
            this.AccountListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.AccountListView.HideSelection = false;
            this.AccountListView.MultiSelect = false;
            this.AccountListView.Name = "AccountListView";
            this.AccountListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.AccountListView.Tag = "";
            this.AccountListView.UseCompatibleStateImageBehavior = false;
            this.AccountListView.View = System.Windows.Forms.View.Details;
            this.AccountListView.SelectedIndexChanged += new System.EventHandler(this.AccountListView_SelectedIndexChanged);
            this.AccountListView.DoubleClick += new System.EventHandler(this.AccountListView_DoubleClick);
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // NewContactButton
            // 
            resources.ApplyResources(this.NewContactButton, "NewContactButton");
            this.NewContactButton.Name = "NewContactButton";
            this.NewContactButton.Click += new System.EventHandler(this.NewContactButton_Click);
            // 
            // NewAccountButton
            // 
            resources.ApplyResources(this.NewAccountButton, "NewAccountButton");
            this.NewAccountButton.Name = "NewAccountButton";
            this.NewAccountButton.Click += new System.EventHandler(this.NewAccountButton_Click);
            // 
            // SolberexAccountsContacts
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.AccountListView);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.NewAccountButton);
            this.Controls.Add(this.SelectButton);
            this.Controls.Add(this.ContactListView);
            this.Controls.Add(this.NewContactButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexAccountsContacts";
            this.Load += new System.EventHandler(this.SolberexAccountsContacts_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Rebuilds the account list from the cache using the current flags. Every row's Tag holds
        /// an int, because setIDs and the other handlers cast Tag straight to int.
        /// </summary>
        public void searchAccounts()
        {
            AccountListView.BeginUpdate();
            AccountListView.Items.Clear();

            ListViewItem listViewItem;
            if (mShowGuest)
            {
                listViewItem = new ListViewItem("<Guest>");
                // Tag -2 keeps this pseudo-row apart from -1, which setIDs uses to mean nothing is
                // selected.
                listViewItem.Tag = -2;
                AccountListView.Items.Add(listViewItem);
            }
            else
            {
                if (mShowNone)
                {
                    listViewItem = new ListViewItem("<None>");
                    listViewItem.Tag = -2;
                    AccountListView.Items.Add(listViewItem);
                }
            }

            // When the cache is null, the list holds at most the pseudo-row.
            if (SdlCache.Accounts != null)
            {
                foreach(SdlBase.SemperWCF.Structs.AccountsStruct account in SdlCache.Accounts)
                {
                    if (account.mIsActive == false)
                        continue;

                    // Venue account
                    if (mShowVenueAccount)
                    {
                        // This check is separate from the type filter below. If the venue account
                        // also has type 11 in supplier mode, both checks pass and it is added
                        // twice.
                        if (account.mAccountID == SdlCache.ActiveVenueAccountID)
                        {
                            listViewItem = new ListViewItem(account.mName);
                            listViewItem.Tag = account.mAccountID;
                            AccountListView.Items.Add(listViewItem);
                        }
                    }

                    // supplier only
                    if (mSuppliersOnly)
                    {
                        if (account.mAccountTypeID == 11)
                        {
                            listViewItem = new ListViewItem(account.mName);
                            listViewItem.Tag = account.mAccountID;
                            AccountListView.Items.Add(listViewItem);
                        }

                    }
                    else // normal accounts
                    {
                        // For example, type 3 is listed, while types 0, 1 and 11 are skipped.
                        if (account.mAccountTypeID >= 2
                            && account.mAccountTypeID != 11)
                        {
                            listViewItem = new ListViewItem(account.mName);
                            listViewItem.Tag = account.mAccountID;
                            AccountListView.Items.Add(listViewItem);
                        }
                    }
                }
            }

            AccountListView.EndUpdate();

            // Clearing the list removes any selection, so both buttons stay disabled until the
            // user picks an account.
            SelectButton.Enabled = (AccountListView.SelectedItems.Count > 0);
            NewContactButton.Enabled = (AccountListView.SelectedItems.Count > 0);
        }

        /// <summary>
        /// Reloads the contact list for one account. When pAccountID is 0 or less, as with the -2
        /// pseudo-rows, the list is left empty and no database call is made.
        /// </summary>
        public void searchContacts(int pAccountID)
        {
            ContactListView.BeginUpdate();
            ContactListView.Items.Clear();
            if (pAccountID > 0)
            {
                System.Collections.Generic.List<SdlContact> contacts = SdlBase.SdlDB.DBServer.GetAccountContacts(pAccountID);
                // The "<None>" row (Tag -1) is added only when the account has contacts. An
                // account with no contacts shows an empty list.
                if (contacts.Count > 0)
                {
                    ListViewItem listViewItem = new ListViewItem();
                    listViewItem.Tag = -1;
                    listViewItem.Text = "<None>";
                    ContactListView.Items.Add(listViewItem);

                    foreach (SdlContact contact in contacts)
                    {
                        listViewItem = new ListViewItem(SdlCache.DisplayName(contact));
                        listViewItem.Tag = contact.ContactID;
                        ContactListView.Items.Add(listViewItem);
                    }
                }
            }

            ContactListView.EndUpdate();

            // sort items
            ContactListView.Sort();

            if (ContactListView.Items.Count == 1)
            {
                ContactListView.Items[0].Selected = true;
                ContactListView.Items[0].Focused = true;
            }
        }

        /// <summary>
        /// set the IDs from the selected items
        /// </summary>
        private void setIDs()
        {
            // Contact
            if (ContactListView.SelectedItems.Count > 0)
                mContactID = (int)ContactListView.SelectedItems[0].Tag;
            else
                mContactID = -1;

            // Account
            if (AccountListView.SelectedItems.Count > 0)
                mAccountID = (int)AccountListView.SelectedItems[0].Tag;
            else
                mAccountID = -1;
        }

        /// <summary>
        /// Select Account / Contact
        /// </summary>
        private void SelectButton_Click(object sender, System.EventArgs e)
        {
            // setIDs must run first, because checkRedFlag and the -1 test below both read
            // mAccountID.
            setIDs();

            if (checkRedFlag() == false)        // check RedFlag
                return;

            // Only -1 is refused, so a -2 pseudo-row is accepted as a selection.
            if (mAccountID == -1)
            {
                MessageBox.Show(this, SdlResources.getValue("strErrSelectAcc"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                 // The IDs stay set after closing, so the caller can read them from the
                 // properties.
                 base.Close();
            }
        }

        /// <summary>
        /// Returns false only when the database flags mAccountID and the user answers No. In every
        /// other case it returns true.
        /// </summary>
        private bool checkRedFlag()
        {
            if (SdlBase.SdlDB.DBServer.IsRedFlagAccount(mAccountID))
            {
                DialogResult dr = MessageBox.Show(this, SdlResources.getValue("strAccBlackListed") + "\n\n" + SdlResources.getValue("strWishToCont"), SdlResources.getValue("strBlackList"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            // Both IDs are reset so the caller sees that nothing was chosen, even if rows were
            // selected before closing.
            mContactID = -1;
            mAccountID = -1;
            base.Close();
        }

        /// <summary>
        /// This also fires when the selection is cleared. In that case the contact list is not
        /// refreshed and keeps the previous account's contacts.
        /// </summary>
        private void AccountListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SelectButton.Enabled = (AccountListView.SelectedItems.Count > 0);
            NewContactButton.Enabled = (AccountListView.SelectedItems.Count > 0);

            if (AccountListView.SelectedItems.Count > 0)
            {
                searchContacts((int)AccountListView.SelectedItems[0].Tag);
            }
        }

        private void NewContactButton_Click(object sender, System.EventArgs e)
        {
            if (AccountListView.SelectedItems.Count > 0)
            {
                int selectedAccountID = (int)AccountListView.SelectedItems[0].Tag;
                // The greater-than-zero check skips the -2 pseudo-rows, which have no stored
                // account to attach a contact to.
                if (selectedAccountID > 0)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    int newContactID = -1;

                    // get account details
                    SdlAccount accountItem = SdlBase.SdlDB.DBServer.LoadAccount(selectedAccountID);
                    // The new contact is created against the freshly loaded account. A result of 0
                    // or less is treated as no contact being added, and the list is left as it
                    // was.
                    newContactID = SulAccount.addNewContact(accountItem);

                    if (newContactID > 0)
                    {
                        searchContacts(selectedAccountID);
                    }

                    Cursor.Current = Cursors.Default;
                }
            }
        }


        /// <summary>
        /// Follows the same sequence as SelectButton_Click: read the IDs, run the red-flag prompt,
        /// then close if an account is set.
        /// </summary>
        private void AccountListView_DoubleClick(object sender, System.EventArgs e)
        {
            setIDs();

            if (checkRedFlag() == false)        // check RedFlag
                return;

            if (mAccountID == -1)
            {
                MessageBox.Show(this, SdlResources.getValue("strErrSelectAcc"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                 base.Close();
            }
        }

        /// <summary>
        /// Double-clicking a contact reads both the contact and the account selection, so the
        /// account row must still be selected for the form to close.
        /// </summary>
        private void ContactListView_DoubleClick(object sender, System.EventArgs e)
        {
            setIDs();

            if (checkRedFlag() == false)        // check RedFlag
                return;

            if (mAccountID == -1)
            {
                MessageBox.Show(this, SdlResources.getValue("strErrSelectAcc"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                base.Close();
            }
        }

        private void NewAccountButton_Click(object sender, System.EventArgs e)
        {
            // Returns without opening the dialog when ActiveUserMayExecute refuses permission 504
            // for this form.
            if (!SdlCache.ActiveUserMayExecute(504, this))
                return;

            SolberexAccountNew newAccount;

            // The type passed in matches the current filter. Type 11 satisfies supplier-only mode,
            // and type 3 passes the normal filter (2 and up, not 11).
            if (mSuppliersOnly)
            {
                newAccount = new SolberexAccountNew(11);
                newAccount.ShowDialog(this);
            }
            else
            {
                newAccount = new SolberexAccountNew(3);
                newAccount.ShowDialog(this);
            }

            // If an account was created, the form closes at once and returns the new account and
            // contact IDs. Otherwise the account list is reloaded to pick up any cache changes.
            if (newAccount.AccountID > 0)
            {
                mAccountID = newAccount.AccountID;
                mContactID = newAccount.ContactID;

                base.Close();
            }
            else
            {
                searchAccounts();
            }
        }

        /// <summary>
        /// This handler is empty, so loading the form adds nothing beyond what the constructor
        /// already did.
        /// </summary>
        private void SolberexAccountsContacts_Load(object sender, System.EventArgs e)
        {

        }        
    }
}
