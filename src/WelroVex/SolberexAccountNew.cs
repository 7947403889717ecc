/*
 * A dialog that creates a new account, with an optional contact and a default rate, and saves them
 * through SdlDB.DBServer. The constructor loads the starting account, contact and rate records,
 * then binds most of the input controls to mAccount and mContact, so typed values reach those
 * objects before SaveButton_Click reads them. Saving runs a fixed chain of checks, and any failed
 * check leaves the form open. It then saves the account, inserts and saves its rate, may save a
 * contact and re-save the account, refreshes SdlCache.Accounts and logs an activity. After the
 * dialog closes, callers read AccountID, AccountName and ContactID.
 */
namespace WelroVex
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using SdlBase;
    using static SdlBase.SdlDB;
    using SdlBase.SemperWCF;
    using SdlBase.SemperWCF.Enums;
    using SdlBase.SemperWCF.Structs;

    /// <summary>
    /// Modal form built on FormTemplate. Its state lives in the three m-fields below, which are
    /// filled in the constructor and written back by the save calls in SaveButton_Click.
    /// </summary>
    public class SolberexAccountNew : FormTemplate
    {
        /// <summary>
        /// Rate collection for the account. Its AccountID is set to the saved account's ID before
        /// the new default rate is inserted.
        /// </summary>
        private SdhAccountRates mAccountRates;
        /// <summary>
        /// Passed by ref to SaveAccount, so after a save it holds whatever the server wrote back,
        /// including the account ID.
        /// </summary>
        private SdlAccount mAccount;
        private SdlContact mContact;

        /// <summary>
        /// Returns -1 when no account is loaded; otherwise the current mAccount.accountID, which
        /// reflects the ID SaveAccount left in mAccount.
        /// </summary>
        public int AccountID
        {
            get
            {
                if (mAccount == null)
                {
                    return -1;
                }
                return mAccount.accountID;
            }
        }

        public string AccountName
        {
            get
            {
                if (mAccount == null)
                {
                    return "";
                }
                return mAccount.name;
            }
        }

        /// <summary>
        /// Returns -1 when no contact is loaded. The contact is saved only when both name boxes are
        /// filled, so callers may get the ID the contact was loaded with.
        /// </summary>
        public int ContactID
        {
            get
            {
                if (mContact == null)
                {
                    return -1;
                }
                return mContact.ContactID;
            }
        }

        private Button CloseButton;
        private System.ComponentModel.Container components = null;
        private Button SaveButton;
        private Label NameLabel;
        private TextBox textBox_AccountNumber;
        private TextBox textBox_Name;
        private TextBox textBox_VatRegNo;
        private CheckBox TaxCheckBox;
        private TextBox textBox_CompRegNo;
        private Label label2;
        private Label label1;
        private TextBox textBox_Firstname;
        private Label label3;
        private Label label4;
        private TextBox textBox_Lastname;
        private TextBox textBox_EMail;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label rateLbl;
        private Label label10;
        private Label label11;
        private TextBox textBox_CommPerc;
        private TextBox textBox_DepPerc;
        private SulAddress sulAddress_Postal;
        private SulRateNames SulRateNames;
        private TextBox textBox_AccType;
        private Button AccTypeButton;
        private CheckBox checkBox_CommDeduct;
        private TextBox WorkTelTextBox;
        private TextBox CelTextBox;
        private TextBox FaxTextBox;
        private Label label12;
        private CheckBox checkBoxBlockPOS;

        /// <summary>
        /// typeID selects the account type shown and decides whether the footer rate controls are
        /// visible; 11 is handled as a supplier here and in SaveButton_Click.
        /// </summary>
        public SolberexAccountNew(int typeID) : base()
        {
            this.InitializeComponent();
            // ID -1 loads the starting record. SaveButton_Click treats a negative accountID as an
            // account that has not been saved yet.
            this.mAccount = SdlDB.DBServer.LoadAccount(-1);
            this.mContact = SdlDB.DBServer.LoadContact(-1);
            this.mAccountRates = SdlDB.DBServer.LoadAllAccountRates(this.mAccount.accountID);
            // Set after loading so the chosen type replaces whatever type the loaded record
            // carried.
            this.mAccount.accountTypeID = typeID;
            // The loaded account type is the fallback when no cached entry matches. The loop keeps
            // the last match in LuAccountTypes, so with duplicate IDs the later entry's Name is
            // shown.
            SdlAccountType accountType = SdlDB.DBServer.LoadAccountType();
            foreach (SdlAccountType accountType1 in SdlCache.LuAccountTypes)
            {
                if (accountType1.AccountTypeID == this.mAccount.accountTypeID)
                {
                    accountType = accountType1;
                }
            }

            this.textBox_AccType.Text = accountType.Name;
            // The data member strings must match property names on the bound objects.
            // SaveButton_Click reads mAccount.AccountNumber, name, telNo and the other bound
            // values, so those depend on these bindings having pushed the typed text.
            this.textBox_AccountNumber.DataBindings.Add("Text", this.mAccount, "AccountNumber");
            this.textBox_Name.DataBindings.Add("Text", this.mAccount, "name");
            this.TaxCheckBox.DataBindings.Add("Checked", this.mAccount, "Taxed");
            this.textBox_VatRegNo.DataBindings.Add("Text", this.mAccount, "VATRegNumber");
            this.textBox_CompRegNo.DataBindings.Add("Text", this.mAccount, "companyRegNumber");
            this.textBox_Firstname.DataBindings.Add("Text", this.mContact, "Firstname");
            this.textBox_Lastname.DataBindings.Add("Text", this.mContact, "Lastname");
            this.textBox_EMail.DataBindings.Add("Text", this.mAccount, "emailAddress");
            // The contact's postal fields are copied from mAccount's AddressPostal properties at
            // save time, so this control is given the account object.
            this.sulAddress_Postal.initialiseComponent(this.mAccount, SulAddress.AddressType.accountPostal);
            // The active rate name chosen in this control must have an ID of zero or above, or the
            // save is refused.
            this.SulRateNames.LoadAllRateNames(false);
            // textBox_CommPerc and checkBox_CommDeduct are not bound; SaveButton_Click reads their
            // values directly when it builds the default rate.
            this.textBox_DepPerc.DataBindings.Add("Text", this.mAccount, "DepositPercentage");
            this.CelTextBox.DataBindings.Add("Text", this.mAccount, "cellNo");
            this.WorkTelTextBox.DataBindings.Add("Text", this.mAccount, "telNo");
            this.FaxTextBox.DataBindings.Add("Text", this.mAccount, "faxNo");
            this.checkBoxBlockPOS.DataBindings.Add("Checked", this.mAccount, "BlockPOS");
            // Maximum lengths for the later boxes come from SdlCache.UIColumnLength for the
            // matching table and column, so they follow the stored schema rather than fixed
            // numbers.
            SulValidateText.initialise(this.textBox_DepPerc, 4, "0-9,.", true);
            SulValidateText.initialise(this.textBox_CommPerc, 4, "0-9,.", true);
            SulValidateText.initialise(this.textBox_AccountNumber, SdlCache.UIColumnLength("SdAccounts", "AccountNumber"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            SulValidateText.initialise(this.textBox_Name, SdlCache.UIColumnLength("SdAccounts", "Name"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
            SulValidateText.initialise(this.textBox_VatRegNo, SdlCache.UIColumnLength("SdAccounts", "VATRegNo"), "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            SulValidateText.initialise(this.textBox_CompRegNo, SdlCache.UIColumnLength("SdAccounts", "CompanyRegNo"), "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            SulValidateText.initialise(this.textBox_Firstname, SdlCache.UIColumnLength("SdContacts", "Firstname"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            SulValidateText.initialise(this.textBox_Lastname, SdlCache.UIColumnLength("SdContacts", "Lastname"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            SulValidateText.initialise(this.textBox_EMail, SdlCache.UIColumnLength("SdAccounts", "Email"), "a-z,A-Z,0-9,.,&,@,_,;,-", true);
            SulValidateText.initialise(this.CelTextBox, SdlCache.UIColumnLength("SdAccounts", "TelNumberCell"), "0-9,(,),-, ,+", true);
            SulValidateText.initialise(this.WorkTelTextBox, SdlCache.UIColumnLength("SdAccounts", "TelNumberWork"), "0-9,(,),-, ,+", true);
            SulValidateText.initialise(this.FaxTextBox, SdlCache.UIColumnLength("SdAccounts", "FaxNumberWork"), "0-9,(,),-, ,+", true);

            int acctype = typeID;
            // Type 11 hides the footer panel, which holds the rate selector, rate label,
            // commission, deposit and commission-deduct controls.
            switch (acctype)
            {
                case 11: //supplier
                    this.footerPanel.Visible = false;
                    break;
            }
        }

        private System.Windows.Forms.Label AccountNumberLabel;
        private System.Windows.Forms.Panel footerPanel;
        // <summary>
        // Clean up any resources being used.
        // </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed designer components are disposed here; the base form disposes its own
            // resources afterwards.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: resources supply text and positions. TaxCheckBox starts checked, and
        /// the footer panel groups the rate-related controls so they can be hidden together.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexAccountNew));
            this.CloseButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.NameLabel = new System.Windows.Forms.Label();
            this.textBox_AccountNumber = new System.Windows.Forms.TextBox();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.textBox_VatRegNo = new System.Windows.Forms.TextBox();
            this.TaxCheckBox = new System.Windows.Forms.CheckBox();
            this.textBox_CompRegNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Firstname = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_Lastname = new System.Windows.Forms.TextBox();
            this.textBox_EMail = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.rateLbl = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_CommPerc = new System.Windows.Forms.TextBox();
            this.textBox_DepPerc = new System.Windows.Forms.TextBox();
            this.textBox_AccType = new System.Windows.Forms.TextBox();
            this.AccTypeButton = new System.Windows.Forms.Button();
            this.checkBox_CommDeduct = new System.Windows.Forms.CheckBox();
            this.WorkTelTextBox = new System.Windows.Forms.TextBox();
            this.CelTextBox = new System.Windows.Forms.TextBox();
            this.SulRateNames = new SulRateNames();
            this.sulAddress_Postal = new SulAddress();
            this.FaxTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.checkBoxBlockPOS = new System.Windows.Forms.CheckBox();
            this.AccountNumberLabel = new System.Windows.Forms.Label();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.footerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SaveButton
            // 
            resources.ApplyResources(this.SaveButton, "SaveButton");
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // NameLabel
            // 
            resources.ApplyResources(this.NameLabel, "NameLabel");
            this.NameLabel.Name = "NameLabel";
            // 
            // textBox_AccountNumber
            // 
            resources.ApplyResources(this.textBox_AccountNumber, "textBox_AccountNumber");
            this.textBox_AccountNumber.Name = "textBox_AccountNumber";
            // 
            // textBox_Name
            // 
            this.textBox_Name.BackColor = System.Drawing.Color.LightBlue;
            resources.ApplyResources(this.textBox_Name, "textBox_Name");
            this.textBox_Name.Name = "textBox_Name";
            // 
            // textBox_VatRegNo
            // 
            resources.ApplyResources(this.textBox_VatRegNo, "textBox_VatRegNo");
            this.textBox_VatRegNo.Name = "textBox_VatRegNo";
            // 
            // TaxCheckBox
            // 
            resources.ApplyResources(this.TaxCheckBox, "TaxCheckBox");
            this.TaxCheckBox.Checked = true;
            this.TaxCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TaxCheckBox.Name = "TaxCheckBox";
            this.TaxCheckBox.CheckedChanged += new System.EventHandler(this.TaxCheckBox_CheckedChanged);
            // 
            // textBox_CompRegNo
            // 
            resources.ApplyResources(this.textBox_CompRegNo, "textBox_CompRegNo");
            this.textBox_CompRegNo.Name = "textBox_CompRegNo";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox_Firstname
            // 
            resources.ApplyResources(this.textBox_Firstname, "textBox_Firstname");
            this.textBox_Firstname.Name = "textBox_Firstname";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBox_Lastname
            // 
            resources.ApplyResources(this.textBox_Lastname, "textBox_Lastname");
            this.textBox_Lastname.Name = "textBox_Lastname";
            // 
            // textBox_EMail
            // 
            resources.ApplyResources(this.textBox_EMail, "textBox_EMail");
            this.textBox_EMail.Name = "textBox_EMail";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // rateLbl
            // 
            resources.ApplyResources(this.rateLbl, "rateLbl");
            this.rateLbl.Name = "rateLbl";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBox_CommPerc
            // 
            this.textBox_CommPerc.BackColor = System.Drawing.Color.LightBlue;
            resources.ApplyResources(this.textBox_CommPerc, "textBox_CommPerc");
            this.textBox_CommPerc.Name = "textBox_CommPerc";
            // 
            // textBox_DepPerc
            // 
            this.textBox_DepPerc.BackColor = System.Drawing.Color.LightBlue;
            resources.ApplyResources(this.textBox_DepPerc, "textBox_DepPerc");
            this.textBox_DepPerc.Name = "textBox_DepPerc";
            // 
            // textBox_AccType
            // 
            resources.ApplyResources(this.textBox_AccType, "textBox_AccType");
            this.textBox_AccType.Name = "textBox_AccType";
            this.textBox_AccType.ReadOnly = true;
            this.textBox_AccType.TabStop = false;
            // 
            // AccTypeButton
            // 
            resources.ApplyResources(this.AccTypeButton, "AccTypeButton");
            this.AccTypeButton.Name = "AccTypeButton";
            this.AccTypeButton.Click += new System.EventHandler(this.AccTypeButton_Click);
            // 
            // checkBox_CommDeduct
            // 
            resources.ApplyResources(this.checkBox_CommDeduct, "checkBox_CommDeduct");
            this.checkBox_CommDeduct.Name = "checkBox_CommDeduct";
            // 
            // WorkTelTextBox
            // 
            resources.ApplyResources(this.WorkTelTextBox, "WorkTelTextBox");
            this.WorkTelTextBox.Name = "WorkTelTextBox";
            // 
            // CelTextBox
            // 
            resources.ApplyResources(this.CelTextBox, "CelTextBox");
            this.CelTextBox.Name = "CelTextBox";
            // 
            // SulRateNames
            // 
            resources.ApplyResources(this.SulRateNames, "SulRateNames");
            this.SulRateNames.Name = "SulRateNames";
            this.SulRateNames.RateNameEnabled = true;
            // 
            // sulAddress_Postal
            // 
            this.sulAddress_Postal.Address = "";
            this.sulAddress_Postal.City = "";
            this.sulAddress_Postal.Code = "";
            this.sulAddress_Postal.CountryStr = "";
            resources.ApplyResources(this.sulAddress_Postal, "sulAddress_Postal");
            this.sulAddress_Postal.Name = "sulAddress_Postal";
            this.sulAddress_Postal.Province = "";
            // 
            // FaxTextBox
            // 
            resources.ApplyResources(this.FaxTextBox, "FaxTextBox");
            this.FaxTextBox.Name = "FaxTextBox";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // checkBoxBlockPOS
            // 
            resources.ApplyResources(this.checkBoxBlockPOS, "checkBoxBlockPOS");
            this.checkBoxBlockPOS.Name = "checkBoxBlockPOS";
            // 
            // AccountNumberLabel
            // 
            resources.ApplyResources(this.AccountNumberLabel, "AccountNumberLabel");
            this.AccountNumberLabel.Name = "AccountNumberLabel";
            // 
            // footerPanel
            // 
            this.footerPanel.Controls.Add(this.SulRateNames);
            this.footerPanel.Controls.Add(this.rateLbl);
            this.footerPanel.Controls.Add(this.label10);
            this.footerPanel.Controls.Add(this.label11);
            this.footerPanel.Controls.Add(this.textBox_CommPerc);
            this.footerPanel.Controls.Add(this.textBox_DepPerc);
            this.footerPanel.Controls.Add(this.checkBox_CommDeduct);
            resources.ApplyResources(this.footerPanel, "footerPanel");
            this.footerPanel.Name = "footerPanel";
            // 
            // SolberexAccountNew
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.AccountNumberLabel);
            this.Controls.Add(this.checkBoxBlockPOS);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.FaxTextBox);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.WorkTelTextBox);
            this.Controls.Add(this.CelTextBox);
            this.Controls.Add(this.AccTypeButton);
            this.Controls.Add(this.textBox_AccType);
            this.Controls.Add(this.sulAddress_Postal);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_Lastname);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox_EMail);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_Firstname);
            this.Controls.Add(this.TaxCheckBox);
            this.Controls.Add(this.textBox_VatRegNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_CompRegNo);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.textBox_AccountNumber);
            this.Controls.Add(this.textBox_Name);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.footerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexAccountNew";
            this.footerPanel.ResumeLayout(false);
            this.footerPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Closes without writing anything; the loaded records are simply discarded.
        /// </summary>
        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks run in order: name, rate, commission, type-dependent account-number rules, then a
        /// soft duplicate-number prompt. Any failure shows a message and returns, so nothing is
        /// saved until every check passes.
        /// </summary>
        private void SaveButton_Click(object sender, System.EventArgs e)
        {
            // Trimmed, so a name made only of spaces counts as empty.
            if (this.textBox_Name.Text.Trim() == "")
            {
                MessageBox.Show(this, SdlResources.getValue("strEnterName"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBox_Name.Focus();
            }
            else if (this.SulRateNames.getActiveRateNameID() < 0)
            {
                MessageBox.Show(this, SdlResources.getValue("strSelectRate"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (this.textBox_CommPerc.Text.Trim() == "" || !IsNumber(this.textBox_CommPerc.Text))
            {
                MessageBox.Show(this, SdlResources.getValue("strEnterComm"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.textBox_CommPerc.Focus();
            }
            else
            {
                // For type 11, a new account (ID below 0) is refused when any cached account has
                // the same name ignoring case; for example "abc" clashes with "ABC".
                if (this.mAccount.accountTypeID == 11) //supplier
                {
                    if (mAccount.accountID < 0)
                    {
                        foreach (SdlBase.SemperWCF.Structs.AccountsStruct a in SdlBase.SdlCache.Accounts)
                        {
                            if (a.mName.ToUpper() == this.mAccount.name.ToUpper())
                            {
                                MessageBox.Show("A supplier already exist with the same name !", "Supplier", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                    }

                    // Suppliers must have a unique account number unless the gpsp2csvReverse
                    // system is active. Other types need one only when it is active (see the else
                    // branch).
                    if (SdlCache.ActiveVenueAccountingSystem != VenueAccountingSystem.gpsp2csvReverse)
                    {
                        if (string.IsNullOrEmpty(this.mAccount.AccountNumber))
                        {
                            MessageBox.Show(this, "The account number can not be left empty.", SdlResources.getValue("strAccounts"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // Counts other rows with this number, excluding this account by ID. Single
                        // quotes are doubled so the value stays inside the SQL literal; for
                        // example A'B becomes A''B.
                        if (SdlDB.DBServer.CountRows(SdlCache.GetSharedTableName("SdAccounts"), "WHERE AccountID<>" + this.mAccount.accountID.ToString() + " AND AccountNumber='" + this.mAccount.AccountNumber.Replace("'", "''") + "'") > 0)
                        {
                            MessageBox.Show(this, "The account number specified is already used by another account. Please insert an unique account number.", SdlResources.getValue("strAccounts"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                }
                else
                {
                    // Mirror of the supplier rule: non-supplier accounts require a unique number
                    // only under gpsp2csvReverse.
                    if (SdlCache.ActiveVenueAccountingSystem == VenueAccountingSystem.gpsp2csvReverse)
                    {
                        if (string.IsNullOrEmpty(this.mAccount.AccountNumber))
                        {
                            MessageBox.Show(this, "The account number can not be left empty.", SdlResources.getValue("strAccounts"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (SdlDB.DBServer.CountRows(SdlCache.GetSharedTableName("SdAccounts"), "WHERE AccountID<>" + this.mAccount.accountID.ToString() + " AND AccountNumber='" + this.mAccount.AccountNumber.Replace("'", "''") + "'") > 0)
                        {
                            MessageBox.Show(this, "The account number specified is already used by another account. Please insert an unique account number.", SdlResources.getValue("strAccounts"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    
                }

                // Uses the trimmed text box value rather than the bound property. A duplicate
                // found here only warns: answering Yes continues the save, and any other answer
                // returns focus to the number box.
                if (!string.IsNullOrEmpty(this.textBox_AccountNumber.Text.Trim()))
                {
                    if (SdlDB.DBServer.CountRows(SdlCache.GetSharedTableName("SdAccounts"), "WHERE AccountID<>" + this.mAccount.accountID.ToString() + " AND AccountNumber='" + this.textBox_AccountNumber.Text.Trim().Replace("'", "''") + "'") > 0)
                    {
                        if (MessageBox.Show(this, SdlResources.getValue("strAccNoUsed"), SdlResources.getValue("strAccounts"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        {
                            this.textBox_AccountNumber.Focus();
                            return;
                        }
                    }
                }

                // If SaveAccount returns false, nothing further happens and the form stays open
                // without a message.
                if (SdlDB.DBServer.SaveAccount(ref this.mAccount, SdlCache.ActiveUserID))
                {
                    // Builds the single default rate: agent rate -1, the selected rate name, the
                    // deduct flag, and the commission parsed from the text box.
                    AccountRatesInfo newAccountRateInfo = new AccountRatesInfo();
                    newAccountRateInfo.mAgentRateID = -1;
                    newAccountRateInfo.mAccountID = this.mAccount.accountID;
                    newAccountRateInfo.mIsDefaultRate = true;
                    newAccountRateInfo.mRateNameID = this.SulRateNames.getActiveRateNameID();
                    newAccountRateInfo.mCommDeducted = this.checkBox_CommDeduct.Checked;
                    newAccountRateInfo.mCommission = Convert.ToDouble(this.textBox_CommPerc.Text);
                    // Ties the rate collection to the newly saved account ID before the insert. It
                    // is set again before SaveAccountRates, which runs only when the insert
                    // reports success.
                    this.mAccountRates.AccountID = this.mAccount.accountID;
                    if (SdlDB.DBServer.InsertAccountRates(ref this.mAccountRates, newAccountRateInfo))
                    {
                        this.mAccountRates.AccountID = this.mAccount.accountID;
                        SdlDB.DBServer.SaveAccountRates(ref this.mAccountRates);
                    }
                    // A contact is created only when both first and last names are non-blank. Its
                    // phone, email, postal address and POS block flag are copied from the account.
                    if (!string.IsNullOrEmpty(this.textBox_Firstname.Text.Trim()) && !string.IsNullOrEmpty(this.textBox_Lastname.Text.Trim()))
                    {
                        this.mContact.accountID = this.mAccount.accountID;
                        this.mContact.TelNumberWork = this.mAccount.telNo;
                        this.mContact.TelNumberCell = this.mAccount.cellNo;
                        this.mContact.FaxNumberWork = this.mAccount.faxNo;
                        this.mContact.EmailAddress = this.mAccount.emailAddress;
                        this.mContact.AddressPostalAddress = this.mAccount.AddressPostalAddress;
                        this.mContact.AddressPostalCity = this.mAccount.AddressPostalCity;
                        this.mContact.AddressPostalCntryID = this.mAccount.AddressPostalCntryID;
                        this.mContact.AddressPostalCode = this.mAccount.AddressPostalCode;
                        this.mContact.AddressPostalProv = this.mAccount.AddressPostalProv;
                        this.mContact.BlockFromPOS = this.mAccount.BlockPos;
                        if (SdlDB.DBServer.SaveContact(ref this.mContact, SdlCache.ActiveUserID))
                        {
                            // The account is saved a second time so it records the new contact as
                            // its default.
                            this.mAccount.defaultContactID = this.mContact.ContactID;
                            SdlDB.DBServer.SaveAccount(ref this.mAccount, SdlCache.ActiveUserID);
                        }
                    }
                    // Reloading the cache lets later supplier duplicate-name checks see this
                    // account.
                    SdlCache.Accounts = SdlDB.DBServer.LoadAllAccounts();
                    SdlDB.DBServer.AddActivity("User set up a new account" + this.mAccount.name, ActivityCategory.Accounting, -1, SdlCache.ActiveUserID);
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Returns false for empty or unparsable text; parsing follows the current culture's number
        /// format.
        /// </summary>
        private static bool IsNumber(string text)
        {
            double value;
            return double.TryParse(text, out value);
        }

        /// <summary>
        /// The VAT number box is enabled only while the account is taxed; showEnabled is then
        /// called on that box.
        /// </summary>
        private void TaxCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.textBox_VatRegNo.Enabled = this.TaxCheckBox.Checked;
            SulValidateText.showEnabled(this.textBox_VatRegNo, true);
        }

        /// <summary>
        /// Opens the type picker with the current type. On OK it updates mAccount.accountTypeID and
        /// the displayed name using the same lookup as the constructor. The save rules follow the
        /// new type, but footerPanel keeps the visibility the constructor gave it.
        /// </summary>
        private void AccTypeButton_Click(object sender, System.EventArgs e)
        {
            SolberexAccountType account = new SolberexAccountType(this.mAccount.accountTypeID);
            account.ShowDialog();
            if (account.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                this.mAccount.accountTypeID = account.getAccountTypeID();
                SdlAccountType accountType = SdlDB.DBServer.LoadAccountType();
                foreach (SdlAccountType accountType1 in SdlCache.LuAccountTypes)
                {
                    if (accountType1.AccountTypeID == this.mAccount.accountTypeID)
                    {
                        accountType = accountType1;
                    }
                }
                this.textBox_AccType.Text = accountType.Name;
            }
        }
    }
}
