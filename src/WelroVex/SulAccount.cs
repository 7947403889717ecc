/*
 * Provides a Windows Forms control for viewing and editing one SdlAccount. initialise binds most
 * controls two-way to the account's properties, limits what each text box accepts through
 * SulValidateText, and removes tab pages based on the account ID, the account type ID and the
 * AccountType flags. The bank details, contacts and rates tabs load their data on their first
 * Paint, each guarded by its own flag. Contacts are linked and unlinked by writing AccountID
 * straight to the contacts table, and refreshContacts then rebuilds the list view and the
 * default-contact combo. Rates live in mAccountRates and are copied into mRatesDataTable for
 * RatesDataGrid; when the grid loses focus, saveAllRates rebuilds mAccountRates from the table
 * rows. Most handlers dereference mAccount, so the parameterless constructor must be followed by a
 * call to initialise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using SdlBase;
using SPMS2CRS;
using SharedUtils;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SdlContact = SdlBase.SemperWCF.SdlContact;

namespace WelroVex
{
	/// <summary>
	/// User control for viewing and editing an account.
	/// </summary>
	public partial class SulAccount : UserControl
	{
		/// <summary>
		/// The account being edited; the bindings created in initialise read and write this object,
		/// and the handlers take accountID and the other IDs from it.
		/// </summary>
		private SdlAccount mAccount = null;
		/// <summary>
		/// Seeded in initialise with inactive defaults, then filled by loadStaffPosAcc for employee
		/// accounts only.
		/// </summary>
		SdlAccount.sPosAccount mStaffPosAccount;
		/// <summary>
		/// Set by the first Paint of the bank details tab so that sulBankInfo1 is initialised once
		/// rather than on every repaint.
		/// </summary>
		private bool mBankDetailsInitialised = false;
		/// <summary>
		/// Set by the first Paint of the contacts tab so that its extra refreshContacts call runs
		/// only once.
		/// </summary>
		private bool mContactsInitialised = false;
		/// <summary>
		/// Set by the first Paint of the rates tab after the rate names and the grid have been
		/// loaded.
		/// </summary>
		private bool mRateInitialised = false;
		/// <summary>
		/// True only while DefaultRadioColumnStyle_Click rewrites rows, so that
		/// RatesDataGrid_CurrentCellChanged returns instead of toggling the Deducted column during
		/// that work.
		/// </summary>
		private bool mIgnoreRateEvents = false;
		/// <summary>
		/// The account's rate set as the database layer sees it; null until refreshRates or the
		/// rates tab Paint loads it, and saveAllRates replaces it with a freshly loaded object.
		/// </summary>
		private SdhAccountRates mAccountRates = null;
		/// <summary>
		/// Created over mRatesDataTable by createRatesGridColumns with adding and deleting turned
		/// off; the grid is bound to this view.
		/// </summary>
		private DataView mRatesDataView = null;
		/// <summary>
		/// Holds one row per rate, with columns in the fixed order RateID, Name, Default, Deducted
		/// from Deposit and Commission; the code reads rows by position 0 to 4, so this order must
		/// not change.
		/// </summary>
		private DataTable mRatesDataTable = new DataTable();
		/// <summary>
		/// Column styles for RatesDataGrid, added to the grid once in createRatesGridColumns.
		/// </summary>
		private DataGridTableStyle mRatesTableStyle = new DataGridTableStyle();
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.CheckBox checkBox_BlackListed;
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.CheckBox checkBox_Active;
		private System.Windows.Forms.TextBox textBox_Name;
		/// <summary>
		/// Pairs an ID with its display text for the combo boxes; ToString returns Text, so the
		/// combo shows the text and keeps the ID in TagID. As a struct it compares by field values,
		/// which lets SelectedItem find an equal item already in the list.
		/// </summary>
		private struct ComboItem
		{
			/// <summary>
			/// Contact ID or user ID, depending on the combo the item belongs to.
			/// </summary>
			public int TagID;
			public string Text;

			public override string ToString() { return Text; }
		}
		private System.Windows.Forms.TabPage tabPage_General;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox ComboBox_Country;
		private System.Windows.Forms.Label NationalityLabel;
		private System.Windows.Forms.TextBox textBox_VatRegNo;
		private System.Windows.Forms.TextBox textBox_CompRegNo;
		private System.Windows.Forms.TextBox textBox_WebURL;
		private System.Windows.Forms.TextBox textBox_Description;
		private System.Windows.Forms.TextBox textBox_Comment;
		private System.Windows.Forms.TextBox textBox_EMail;
		private System.Windows.Forms.TabPage tabPage_BankDetails;
		private System.Windows.Forms.TabControl tabControl_Account;
		private System.Windows.Forms.GroupBox groupBox1;
		private SulBankInfo sulBankInfo1;
		private System.Windows.Forms.TabPage tabPage_Contacts;
		private System.Windows.Forms.Button button_Add;
		private System.Windows.Forms.Button button_Remove;
		private System.Windows.Forms.CheckBox BlockPosCheckBox;
		private System.Windows.Forms.TextBox AccountNoTextBox;
		private System.Windows.Forms.Label AccountNoLabel;
		private System.Windows.Forms.ComboBox comboBox_Default_Contact;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private SulAddress sulAddress_Postal;
		private SulAddress sulAddress_Physical;
		private System.Windows.Forms.TabPage tabPage_RateDetails;
		private System.Windows.Forms.Button AddRateButton;
		private System.Windows.Forms.Button RemoveRateButton;
		private System.Windows.Forms.TextBox CommissionTextBox;
		private System.Windows.Forms.Label RateLabel;
		private System.Windows.Forms.Label CommissionLabel;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox DepositTextBox;
		private System.Windows.Forms.Label CellTelLabel;
		private System.Windows.Forms.Label WorkFaxLabel;
		private System.Windows.Forms.Label WorkTelLabel;
		private System.Windows.Forms.TabPage tabPage4;
		private SulRateNames SulRateNames;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TabPage tabPage_ContactInfo;
		private System.Windows.Forms.Button AddAllRatesButton;
		private System.Windows.Forms.DataGrid RatesDataGrid;
		private System.Windows.Forms.TextBox TelTextBox;
		private System.Windows.Forms.TextBox CelTextBox;
		private System.Windows.Forms.TextBox FaxTextBox;
		private System.Windows.Forms.TabPage tabPage_Specials;
		private System.Windows.Forms.CheckBox checkBoxSpecialAutoDisplay;
		private System.Windows.Forms.Label labelComments;
		private System.Windows.Forms.RichTextBox richTextBoxSpecialText;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxResponsiblePerson;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.DataGrid dataGrid1;
		private SulRateNames sulRateNames1;
		private System.Windows.Forms.ListView listViewContacts;
		private System.Windows.Forms.ColumnHeader columnHeaderFirstName;
		private System.Windows.Forms.TabPage tabPage_PosAcc;
		private System.Windows.Forms.CheckBox EmployeeAccCbx;
		private System.Windows.Forms.GroupBox EmployeeAccGroupBox;
		private System.Windows.Forms.ComboBox EmpAccRoundCombo;
		private System.Windows.Forms.Label lalel;
		private SulRateNames EmpAccSulRateName;
		private System.Windows.Forms.TextBox EmpAccPercIncrementTxb;
		private System.Windows.Forms.Label PercIncrementLbl;
		private System.Windows.Forms.Label EmpAccRatesLbl;
		private System.Windows.Forms.CheckBox EmpAccUseCostPriceCbx;
		private System.Windows.Forms.TextBox textBoxVenueRef;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBoxGroupCode;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label CreditLimitLbl;
		private System.Windows.Forms.TextBox CreditLimitTxb;
		private System.Windows.Forms.CheckBox HasCreditLimitCbx;
		private System.Windows.Forms.TabPage tabPageBuyerDetails;
		private System.Windows.Forms.TextBox textBoxBuyerAddress;
		private System.Windows.Forms.Label labelBuyerAddress;
		private System.Windows.Forms.TextBox textBoxBuyerTaxAccName;
		private System.Windows.Forms.Label labelBuyerTaxAccName;
		private System.Windows.Forms.TextBox textBoxBuyerRegName;
		private System.Windows.Forms.Label labelBuyerRegName;
		private System.Windows.Forms.TextBox textBoxBuyerTPIN;
		private System.Windows.Forms.Label labelBuyerTPIN;
		private System.Windows.Forms.TextBox textBoxBuyerLPONumber;
		private System.Windows.Forms.Label labelBuyerLPONumber;
		private System.Windows.Forms.CheckBox TaxCheckBox;

		/// <summary>
		/// Adds the contacts page.
		/// </summary>
		/// <param name="pIsSupplier">if set to <c>true</c> [p is supplier].</param>
		public void addContactsPage(bool pIsSupplier)
		{
			// The Contains check stops a second call from adding the page twice. Add places the
			// page at the end, so a re-added page may appear in a different position from the
			// designer order.
			if (!tabControl_Account.TabPages.Contains(tabPage_Contacts))
				tabControl_Account.TabPages.Add(tabPage_Contacts);

			// Suppliers get the contacts page but never the commissions page; for example,
			// addContactsPage(true) adds only the contacts tab.
			if ( (!tabControl_Account.TabPages.Contains(tabPage_RateDetails)) && (!pIsSupplier) )
				tabControl_Account.TabPages.Add( tabPage_RateDetails );
		}

		/// <summary>
		/// Gets the VA tregistr number.
		/// </summary>
		public string VATregNo
		{
			get { return this.textBox_VatRegNo.Text ; }
		}

		/// <summary>
		/// Gets the comp registr number.
		/// </summary>
		public string CompRegNo
		{
			get { return this.textBox_CompRegNo.Text ; }
		}

		/// <summary>
		/// Gets the email address.
		/// </summary>
		public string EmailAddress
		{
			get { return this.textBox_EMail.Text ; }
		}

		/// <summary>
		/// Gets the web URL.
		/// </summary>
		public string WebUrl
		{
			get { return this.textBox_WebURL.Text ; }
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		public string Description
		{
			get { return this.textBox_Description.Text ; }
		}

		/// <summary>
		/// Gets the comment.
		/// </summary>
		public string Comment
		{
			get { return this.textBox_Comment.Text ; }
		}

		/// <summary>
		/// Gets the account no.
		/// </summary>
		public string AccountNo
		{
			get { return this.AccountNoTextBox.Text ; }
		}

		/// <summary>
		/// Gets the credit limit.
		/// </summary>
		/// <value>The credit limit.</value>
		public decimal CreditLimit
		{
			get
			{
				// When the box is unchecked, zero is returned whatever the text says. When it is
				// checked, TryParse uses the current culture and leaves zero on bad input, so
				// "1500.50" gives 1500.50 and "12.5.0" gives 0.
				if (HasCreditLimit)
				{
					decimal tmpRetVal;
					Decimal.TryParse(CreditLimitTxb.Text, out tmpRetVal);
					return tmpRetVal;					
				}
				else 
					return Decimal.Zero;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance has credit limit.
		/// </summary>
		/// <value><c>true</c> if this instance has credit limit; otherwise, <c>false</c>.</value>
		public bool HasCreditLimit
		{
			get { return this.HasCreditLimitCbx.Checked; }
		}


		/// <summary>
		/// Gets the cell.
		/// </summary>
		public string Cell
		{
			get { return this.CelTextBox.Text ; }
		}

		/// <summary>
		/// Gets the tell.
		/// </summary>
		public string Tell
		{
			get { return this.TelTextBox.Text ; }
		}

		/// <summary>
		/// Gets the fax.
		/// </summary>
		public string Fax
		{
			get { return this.FaxTextBox.Text ; }
		}

		/// <summary>
		/// Gets the special.
		/// </summary>
		/// <value>The special.</value>
		public string Special
		{
			get { return this.richTextBoxSpecialText.Text; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has special auto display.
		/// </summary>
		/// <value><c>true</c> if this instance has special auto display; otherwise, <c>false</c>.</value>
		public bool SpecialAutoDisplay
		{
			get { return checkBoxSpecialAutoDisplay.Checked; }
		}



		/// <summary>
		/// Gets a value indicating whether [block pos].
		/// </summary>
		/// <value><c>true</c> if [block pos]; otherwise, <c>false</c>.</value>
		public bool BlockPos
		{
			get { return this.BlockPosCheckBox.Checked ; }
		}

		/// <summary>
		/// Gets the country.
		/// </summary>
		public int Country
		{
			// Convert.ToInt32 turns a null SelectedValue, meaning no country is selected, into 0.
			get { return Convert.ToInt32(this.ComboBox_Country.SelectedValue) ; }
		}

		/// <summary>
		/// Gets the deposit.
		/// </summary>
		public float Deposit
		{
			// float.Parse has no fallback, so empty or non-numeric deposit text raises a
			// FormatException for the caller, unlike CreditLimit, which falls back to zero.
			get { return float.Parse(this.DepositTextBox.Text) ; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is Taxed
		/// </summary>
		/// <value><c>true</c> if this instance is taxed; otherwise, <c>false</c>.</value>
		public bool Taxed
		{
			get { return TaxCheckBox.Checked; }
		}

		/// <summary>
		/// Gets the addres work.
		/// </summary>
		public SulAddress AddresWork
		{
			get { return this.sulAddress_Physical ; }
		}

		/// <summary>
		/// Gets the addres postal.
		/// </summary>
		public SulAddress AddresPostal
		{
			get { return this.sulAddress_Postal ; }
		}

		/// <summary>
		/// Gets the name of the bank branch.
		/// </summary>
		public String BankBranchName
		{
			// Taken from the bank info control, which gets its data only once the bank details tab
			// has been painted.
			get { return this.sulBankInfo1.Branch; }
		}

		/// <summary>
		/// Gets or sets the account.
		/// </summary>
		public SdlAccount Account
		{
			get { return mAccount; }
			// Only the reference changes here; the bindings made in initialise keep pointing at
			// the object that was passed in then.
			set { mAccount = value; }
		}

		/// <summary>
		/// Gets the staff POS account.
		/// </summary>
		public SdlAccount.sPosAccount StaffPosAccount
		{ 
			// Built anew on every read by getStaffPosAccount, so each caller gets the control's
			// state at that moment.
			get { return getStaffPosAccount(); } 
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SulAccount"/> class.
		/// </summary>
		public SulAccount()
		{
			// Builds the controls only; the caller must call initialise before the
			// account-dependent handlers run.
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SulAccount"/> class for the specified account.
		/// </summary>
		/// <param name="pAccount">The account.</param>
		public SulAccount(SdlAccount pAccount)
		{
			InitializeComponent();
			// pFromRes is false here, so for a new account the commissions tab stays and the Black
			// Listed and Active boxes remain enabled.
			initialise(pAccount, false);
		}


		/// <summary>
		/// Initialises the specified account.
		/// </summary>
		/// <param name="pAccount">The account.</param>
		/// <param name="pFromRes">if set to <c>true</c> [p from res].</param>
		public void initialise(SdlAccount pAccount, bool pFromRes)
		{
			// Stored before anything else because the address controls, refreshContacts and every
			// later step read mAccount.
			mAccount = pAccount;

			// Setup address tab.
			this.sulAddress_Postal.initialiseComponent(mAccount, SulAddress.AddressType.accountPostal);
			this.sulAddress_Physical.initialiseComponent(mAccount, SulAddress.AddressType.accountWork);
			
			// An accountID of -1 marks an unsaved account. It has no ID to link contacts to, so
			// the contacts tab is removed and the default-contact combo disabled; when pFromRes is
			// also true, the commissions tab goes and the Black Listed and Active boxes are
			// locked.
			if (pAccount.accountID == -1)
			{
				// New account. don't allow rate details.
				if (pFromRes)
				{
                    this.tabControl_Account.TabPages.Remove(this.tabPage_RateDetails);
					this.checkBox_BlackListed.Enabled = false;
					this.checkBox_Active.Enabled = false;
				}
				this.tabControl_Account.TabPages.Remove(this.tabPage_Contacts);
				this.comboBox_Default_Contact.Enabled = false;
			}
			else
			{
				// Refresh contacts page.
				refreshContacts();
			}

			// Private accounts (type 11, per the existing comment) lose the specials tab and hide
			// the Black Listed and Block POS boxes.
			if (pAccount.accountTypeID == 11) //private
			{
				this.tabControl_Account.TabPages.Remove(this.tabPage_Specials);
				this.checkBox_BlackListed.Visible = this.BlockPosCheckBox.Visible = false;
			}

			// Past this point nothing is bound or validated when there is no account or no active
			// database, so the controls keep their designer defaults.
			if (mAccount == null)
				return;
			if (!SdlDB.Active)
				return;

			// Unsaved accounts start blocked from the point of sale; this is set before the
			// BlockPos binding below so that the checkbox shows it.
			if (mAccount.accountID <= 0)
				mAccount.BlockPos = true;

			// Each binding ties a control property to the SdlAccount property of the given name,
			// so these names must match the account's property names exactly. A second call to
			// initialise on the same control would bind the same property again, which
			// DataBindings rejects.
			checkBox_BlackListed.DataBindings.Add("Checked", this.mAccount, "redFlag");
			// The deposit text binds to DepositPercentage, while the Deposit getter parses the
			// box's text directly.
			DepositTextBox.DataBindings.Add("Text", this.mAccount, "DepositPercentage");
			this.checkBox_Active.DataBindings.Add("Checked", this.mAccount, "isActive");
			this.textBox_Name.DataBindings.Add("Text", this.mAccount, "name");
			this.TaxCheckBox.DataBindings.Add("Checked", this.mAccount, "Taxed");
			this.textBox_VatRegNo.DataBindings.Add("Text", this.mAccount, "VATRegNumber");
			this.textBox_CompRegNo.DataBindings.Add("Text", this.mAccount, "companyRegNumber");
			this.textBox_Comment.DataBindings.Add("Text", this.mAccount, "comment");
			this.textBox_Description.DataBindings.Add("Text", this.mAccount, "description");
			this.textBox_WebURL.DataBindings.Add("Text", this.mAccount, "webURL");
			this.textBox_EMail.DataBindings.Add("Text", this.mAccount, "emailAddress");
			this.BlockPosCheckBox.DataBindings.Add("Checked", this.mAccount, "BlockPos");
			this.AccountNoTextBox.DataBindings.Add("Text", this.mAccount, "AccountNumber");
			this.checkBoxSpecialAutoDisplay.DataBindings.Add("Checked", this.mAccount, "SpecialAutoDisplay");
			this.richTextBoxSpecialText.DataBindings.Add("Text", this.mAccount, "SpecialText");
			this.HasCreditLimitCbx.DataBindings.Add("Checked", this.mAccount, "HasCreditLimit");
			// The credit limit text is not bound: it is copied once with two decimals, so 1500
			// shows as "1500.00", and later edits reach the caller only through CreditLimit.
			this.CreditLimitTxb.Text = this.mAccount.CreditLimit.ToString("0.00");
			//Phones
			this.CelTextBox.DataBindings.Add("Text", this.mAccount, "cellNo");
			// Landline and fax numbers are bound to the account in the same way as the mobile
			// number.
			this.TelTextBox.DataBindings.Add("Text", this.mAccount, "telNo");
			this.FaxTextBox.DataBindings.Add("Text", this.mAccount, "faxNo");
			this.textBoxGroupCode.DataBindings.Add("Text", this.mAccount, "GroupCode");
			this.textBoxVenueRef.DataBindings.Add("Text", this.mAccount, "VenueReference");
			// The buyer detail fields are bound like the rest, even on accounts whose buyer tab is
			// never looked at.
			this.textBoxBuyerAddress.DataBindings.Add("Text", this.mAccount, "BuyerAddress");
			this.textBoxBuyerLPONumber.DataBindings.Add("Text", this.mAccount, "BuyerLPONumber");
			this.textBoxBuyerRegName.DataBindings.Add("Text", this.mAccount, "BuyerRegName");
			this.textBoxBuyerTaxAccName.DataBindings.Add("Text", this.mAccount, "BuyerTaxAccName");
			this.textBoxBuyerTPIN.DataBindings.Add("Text", this.mAccount, "BuyerTPIN");

			// Initialise validation facilities.
			SulValidateText.initialise(textBox_Name, SdlCache.UIColumnLength("SdAccounts", "Name"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
			// Each call passes the control, a maximum length taken from the database column the
			// value is saved to, a list of allowed characters, and a flag that is false only for
			// the name box.
			SulValidateText.initialise(textBox_VatRegNo, SdlCache.UIColumnLength("SdAccounts", "VATRegNo"), "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
			SulValidateText.initialise(textBox_CompRegNo, SdlCache.UIColumnLength("SdAccounts", "CompanyRegNo"), "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
			SulValidateText.initialise(textBox_WebURL, SdlCache.UIColumnLength("SdAccounts", "AddrWebURL"), "a-z,A-Z,_,+,\\,0-9,-,?,:,/,=,.,#,%,&,~", true);
			SulValidateText.initialise(textBox_Description, SdlCache.UIColumnLength("SdAccounts", "Description"), "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
			SulValidateText.initialise(textBox_Comment, SdlCache.UIColumnLength("SdAccounts", "Comment"), "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
			// The credit limit box accepts only digits and dots, so parsing in CreditLimit can
			// still fail on input such as "1..2".
			SulValidateText.initialise(CreditLimitTxb, SdlCache.UIColumnLength("SdAccounts", "CreditLimit"), "0-9,.", true);
			SulValidateText.initialise(textBox_EMail, SdlCache.UIColumnLength("SdAccounts", "Email"), "a-z,A-Z,0-9,.,&,@,_,;,-", true);
			// The deposit box is given a fixed length of 4 instead of a column length, so "12.5"
			// fits but "100.0" does not.
			SulValidateText.initialise(DepositTextBox, 4, "0-9,.", true);
			// The phone, mobile and fax boxes share the same allowed set of digits, brackets,
			// dash, space and plus.
			SulValidateText.initialise(CelTextBox, SdlCache.UIColumnLength("SdAccounts", "TelNumberCell"), "0-9,(,),-, ,+", true);
			SulValidateText.initialise(TelTextBox, SdlCache.UIColumnLength("SdAccounts", "TelNumberWork"), "0-9,(,),-, ,+", true);
			SulValidateText.initialise(FaxTextBox, SdlCache.UIColumnLength("SdAccounts", "FaxNumberWork"), "0-9,(,),-, ,+", true);
			
			// Setup drop downs.
			ComboBox_Country.DataSource = SdlCache.Countries;
			// ValueMember and DisplayMember are set before SelectedValue is bound to CountryID, so
			// the binding resolves the stored ID to the matching country row.
			ComboBox_Country.ValueMember = "ID";
			ComboBox_Country.DisplayMember = "Name";
			ComboBox_Country.DataBindings.Add("SelectedValue", this.mAccount, "CountryID");

			// Tabs are removed according to the account type's flags. Removing a page that is
			// already gone, as the contacts tab may be for a new account, has no further effect.
			if (mAccount.AccountType != null)
			{
				if (mAccount.AccountType.hasBankDetailData == false)
					this.tabControl_Account.TabPages.Remove(this.tabPage_BankDetails);
				if (mAccount.AccountType.hasContactData == false)
					this.tabControl_Account.TabPages.Remove(this.tabPage_Contacts);
				if (mAccount.AccountType.hasContactInfo == false)
					this.tabControl_Account.TabPages.Remove(this.tabPage_ContactInfo);
				if (mAccount.AccountType.hasRateDetails == false)
					this.tabControl_Account.TabPages.Remove(this.tabPage_RateDetails);
			}

			// Removing pages can leave another tab selected, so the General tab is selected
			// explicitly.
			tabControl_Account.SelectedTab = tabPage_General;

			// The columns and mRatesDataView must exist before refreshRates binds the grid to the
			// view. The cell-change handler is attached here rather than in the designer code, so
			// it only runs once the table exists.
			createRatesGridColumns();
			RatesDataGrid.CurrentCellChanged += new System.EventHandler(this.RatesDataGrid_CurrentCellChanged);
			// Loads the rates now; the first Paint of the rates tab reloads the rate names and
			// refreshes the grid again.
			refreshRates();

			// Needs mAccount.ResponsibleUserID, which is available only after the account has been
			// stored above.
			PopulateresponsiblePersonComboBox();
			// Private accounts never keep the commissions tab, whatever their AccountType flags
			// say.
			if (mAccount.accountTypeID == 11) //private
				this.tabControl_Account.TabPages.Remove(this.tabPage_RateDetails);

			//set up the stuff for the employee stuff
			mStaffPosAccount = new SdlAccount.sPosAccount
			{
				IsActive = false,
				RateNameID = -1,
				UseCostPrice = false,
				Percentage = 0,
				RoundOption = 0
			};

			// Only employee accounts keep the POS account tab; for them loadStaffPosAcc replaces
			// the defaults set above (inactive, RateNameID -1, no cost price, 0 percent, round
			// option 0).
			if (mAccount.accountTypeID != 7) //employee
				this.tabControl_Account.TabPages.Remove(this.tabPage_PosAcc);
			else
				loadStaffPosAcc();
		}

		/// <summary>
		/// Releases all resources used by this <see cref="T:System.Windows.Forms.UserControl" />.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is null unless the designer created container-owned components, so only
			// the managed cleanup path disposes it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkBox_BlackListed = new System.Windows.Forms.CheckBox();
			this.checkBox_Active = new System.Windows.Forms.CheckBox();
			this.NameLabel = new System.Windows.Forms.Label();
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.tabControl_Account = new System.Windows.Forms.TabControl();
			this.tabPage_General = new System.Windows.Forms.TabPage();
			this.textBoxVenueRef = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.textBoxGroupCode = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBox_VatRegNo = new System.Windows.Forms.TextBox();
			this.TaxCheckBox = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox_Default_Contact = new System.Windows.Forms.ComboBox();
			this.AccountNoTextBox = new System.Windows.Forms.TextBox();
			this.AccountNoLabel = new System.Windows.Forms.Label();
			this.BlockPosCheckBox = new System.Windows.Forms.CheckBox();
			this.textBox_EMail = new System.Windows.Forms.TextBox();
			this.textBox_Comment = new System.Windows.Forms.TextBox();
			this.textBox_Description = new System.Windows.Forms.TextBox();
			this.textBox_WebURL = new System.Windows.Forms.TextBox();
			this.textBox_CompRegNo = new System.Windows.Forms.TextBox();
			this.ComboBox_Country = new System.Windows.Forms.ComboBox();
			this.NationalityLabel = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPage_BankDetails = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.sulBankInfo1 = new SulBankInfo();
			this.tabPage_Contacts = new System.Windows.Forms.TabPage();
			this.listViewContacts = new System.Windows.Forms.ListView();
			this.columnHeaderFirstName = new System.Windows.Forms.ColumnHeader();
			this.button1 = new System.Windows.Forms.Button();
			this.button_Remove = new System.Windows.Forms.Button();
			this.button_Add = new System.Windows.Forms.Button();
			this.tabPage_ContactInfo = new System.Windows.Forms.TabPage();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.sulAddress_Postal = new SulAddress();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.sulAddress_Physical = new SulAddress();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.TelTextBox = new System.Windows.Forms.TextBox();
			this.CelTextBox = new System.Windows.Forms.TextBox();
			this.FaxTextBox = new System.Windows.Forms.TextBox();
			this.CellTelLabel = new System.Windows.Forms.Label();
			this.WorkFaxLabel = new System.Windows.Forms.Label();
			this.WorkTelLabel = new System.Windows.Forms.Label();
			this.tabPage_RateDetails = new System.Windows.Forms.TabPage();
			this.AddAllRatesButton = new System.Windows.Forms.Button();
			this.DepositTextBox = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.CommissionLabel = new System.Windows.Forms.Label();
			this.RateLabel = new System.Windows.Forms.Label();
			this.CommissionTextBox = new System.Windows.Forms.TextBox();
			this.RemoveRateButton = new System.Windows.Forms.Button();
			this.AddRateButton = new System.Windows.Forms.Button();
			this.RatesDataGrid = new System.Windows.Forms.DataGrid();
			this.SulRateNames = new SulRateNames();
			this.tabPage_Specials = new System.Windows.Forms.TabPage();
			this.richTextBoxSpecialText = new System.Windows.Forms.RichTextBox();
			this.labelComments = new System.Windows.Forms.Label();
			this.checkBoxSpecialAutoDisplay = new System.Windows.Forms.CheckBox();
			this.tabPage_PosAcc = new System.Windows.Forms.TabPage();
			this.EmployeeAccCbx = new System.Windows.Forms.CheckBox();
			this.EmployeeAccGroupBox = new System.Windows.Forms.GroupBox();
			this.EmpAccRoundCombo = new System.Windows.Forms.ComboBox();
			this.lalel = new System.Windows.Forms.Label();
			this.EmpAccSulRateName = new SulRateNames();
			this.EmpAccPercIncrementTxb = new System.Windows.Forms.TextBox();
			this.PercIncrementLbl = new System.Windows.Forms.Label();
			this.EmpAccRatesLbl = new System.Windows.Forms.Label();
			this.EmpAccUseCostPriceCbx = new System.Windows.Forms.CheckBox();
			this.tabPageBuyerDetails = new System.Windows.Forms.TabPage();
			this.textBoxBuyerAddress = new System.Windows.Forms.TextBox();
			this.labelBuyerAddress = new System.Windows.Forms.Label();
			this.textBoxBuyerTaxAccName = new System.Windows.Forms.TextBox();
			this.labelBuyerTaxAccName = new System.Windows.Forms.Label();
			this.textBoxBuyerRegName = new System.Windows.Forms.TextBox();
			this.labelBuyerRegName = new System.Windows.Forms.Label();
			this.textBoxBuyerTPIN = new System.Windows.Forms.TextBox();
			this.labelBuyerTPIN = new System.Windows.Forms.Label();
			this.textBoxBuyerLPONumber = new System.Windows.Forms.TextBox();
			this.labelBuyerLPONumber = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxResponsiblePerson = new System.Windows.Forms.ComboBox();
			this.button2 = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.sulRateNames1 = new SulRateNames();
			this.CreditLimitLbl = new System.Windows.Forms.Label();
			this.CreditLimitTxb = new System.Windows.Forms.TextBox();
			this.HasCreditLimitCbx = new System.Windows.Forms.CheckBox();
			this.tabControl_Account.SuspendLayout();
			this.tabPage_General.SuspendLayout();
			this.tabPage_BankDetails.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage_Contacts.SuspendLayout();
			this.tabPage_ContactInfo.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage_RateDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RatesDataGrid)).BeginInit();
			this.tabPage_Specials.SuspendLayout();
			this.tabPage_PosAcc.SuspendLayout();
			this.EmployeeAccGroupBox.SuspendLayout();
			this.tabPageBuyerDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBox_BlackListed
			// 
			this.checkBox_BlackListed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_BlackListed.Checked = true;
			this.checkBox_BlackListed.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_BlackListed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.checkBox_BlackListed.ForeColor = System.Drawing.Color.Black;
			this.checkBox_BlackListed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBox_BlackListed.Location = new System.Drawing.Point(454, 4);
			this.checkBox_BlackListed.Name = "checkBox_BlackListed";
			this.checkBox_BlackListed.Size = new System.Drawing.Size(85, 20);
			this.checkBox_BlackListed.TabIndex = 3;
			this.checkBox_BlackListed.Text = "Black Listed";
			// 
			// checkBox_Active
			// 
			this.checkBox_Active.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_Active.Checked = true;
			this.checkBox_Active.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Active.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_Active.ForeColor = System.Drawing.Color.Red;
			this.checkBox_Active.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBox_Active.Location = new System.Drawing.Point(386, 4);
			this.checkBox_Active.Name = "checkBox_Active";
			this.checkBox_Active.Size = new System.Drawing.Size(85, 20);
			this.checkBox_Active.TabIndex = 2;
			this.checkBox_Active.Text = "Active";
			// 
			// NameLabel
			// 
			this.NameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.NameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.NameLabel.Location = new System.Drawing.Point(19, 4);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(85, 20);
			this.NameLabel.TabIndex = 16;
			this.NameLabel.Text = "Account Name :";
			this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Name
			// 
			this.textBox_Name.Location = new System.Drawing.Point(109, 4);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(271, 20);
			this.textBox_Name.TabIndex = 0;
			// 
			// tabControl_Account
			// 
			this.tabControl_Account.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl_Account.Controls.Add(this.tabPage_General);
			this.tabControl_Account.Controls.Add(this.tabPage_BankDetails);
			this.tabControl_Account.Controls.Add(this.tabPage_Contacts);
			this.tabControl_Account.Controls.Add(this.tabPage_ContactInfo);
			this.tabControl_Account.Controls.Add(this.tabPage_RateDetails);
			this.tabControl_Account.Controls.Add(this.tabPage_Specials);
			this.tabControl_Account.Controls.Add(this.tabPage_PosAcc);
			this.tabControl_Account.Controls.Add(this.tabPageBuyerDetails);
			this.tabControl_Account.Location = new System.Drawing.Point(5, 65);
			this.tabControl_Account.Name = "tabControl_Account";
			this.tabControl_Account.SelectedIndex = 0;
			this.tabControl_Account.Size = new System.Drawing.Size(545, 295);
			this.tabControl_Account.TabIndex = 4;
			// 
			// tabPage_General
			// 
			this.tabPage_General.Controls.Add(this.textBoxVenueRef);
			this.tabPage_General.Controls.Add(this.label13);
			this.tabPage_General.Controls.Add(this.textBoxGroupCode);
			this.tabPage_General.Controls.Add(this.label12);
			this.tabPage_General.Controls.Add(this.textBox_VatRegNo);
			this.tabPage_General.Controls.Add(this.TaxCheckBox);
			this.tabPage_General.Controls.Add(this.label7);
			this.tabPage_General.Controls.Add(this.comboBox_Default_Contact);
			this.tabPage_General.Controls.Add(this.AccountNoTextBox);
			this.tabPage_General.Controls.Add(this.AccountNoLabel);
			this.tabPage_General.Controls.Add(this.BlockPosCheckBox);
			this.tabPage_General.Controls.Add(this.textBox_EMail);
			this.tabPage_General.Controls.Add(this.textBox_Comment);
			this.tabPage_General.Controls.Add(this.textBox_Description);
			this.tabPage_General.Controls.Add(this.textBox_WebURL);
			this.tabPage_General.Controls.Add(this.textBox_CompRegNo);
			this.tabPage_General.Controls.Add(this.ComboBox_Country);
			this.tabPage_General.Controls.Add(this.NationalityLabel);
			this.tabPage_General.Controls.Add(this.label6);
			this.tabPage_General.Controls.Add(this.label5);
			this.tabPage_General.Controls.Add(this.label4);
			this.tabPage_General.Controls.Add(this.label3);
			this.tabPage_General.Controls.Add(this.label2);
			this.tabPage_General.Location = new System.Drawing.Point(4, 22);
			this.tabPage_General.Name = "tabPage_General";
			this.tabPage_General.Size = new System.Drawing.Size(537, 269);
			this.tabPage_General.TabIndex = 0;
			this.tabPage_General.Text = "General";
			this.tabPage_General.UseVisualStyleBackColor = true;
			// 
			// textBoxVenueRef
			// 
			this.textBoxVenueRef.Location = new System.Drawing.Point(390, 105);
			this.textBoxVenueRef.Name = "textBoxVenueRef";
			this.textBoxVenueRef.Size = new System.Drawing.Size(140, 20);
			this.textBoxVenueRef.TabIndex = 34;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(310, 105);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(80, 20);
			this.label13.TabIndex = 35;
			this.label13.Text = "Venue Ref. :";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxGroupCode
			// 
			this.textBoxGroupCode.Location = new System.Drawing.Point(390, 80);
			this.textBoxGroupCode.Name = "textBoxGroupCode";
			this.textBoxGroupCode.Size = new System.Drawing.Size(140, 20);
			this.textBoxGroupCode.TabIndex = 32;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(310, 80);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(80, 20);
			this.label12.TabIndex = 33;
			this.label12.Text = "Group Code :";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_VatRegNo
			// 
			this.textBox_VatRegNo.Location = new System.Drawing.Point(120, 30);
			this.textBox_VatRegNo.Name = "textBox_VatRegNo";
			this.textBox_VatRegNo.Size = new System.Drawing.Size(175, 20);
			this.textBox_VatRegNo.TabIndex = 8;
			// 
			// TaxCheckBox
			// 
			this.TaxCheckBox.Checked = true;
			this.TaxCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.TaxCheckBox.Location = new System.Drawing.Point(30, 30);
			this.TaxCheckBox.Name = "TaxCheckBox";
			this.TaxCheckBox.Size = new System.Drawing.Size(95, 25);
			this.TaxCheckBox.TabIndex = 7;
			this.TaxCheckBox.Text = "Tax Reg No. :";
			this.TaxCheckBox.CheckedChanged += new System.EventHandler(this.TaxCheckBox_CheckedChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(300, 35);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(90, 23);
			this.label7.TabIndex = 31;
			this.label7.Text = "Default Contact :";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// comboBox_Default_Contact
			// 
			this.comboBox_Default_Contact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Default_Contact.Location = new System.Drawing.Point(390, 30);
			this.comboBox_Default_Contact.Name = "comboBox_Default_Contact";
			this.comboBox_Default_Contact.Size = new System.Drawing.Size(140, 21);
			this.comboBox_Default_Contact.TabIndex = 9;
			this.comboBox_Default_Contact.SelectedIndexChanged += new System.EventHandler(this.comboBox_Default_Contact_SelectedIndexChanged);
			// 
			// AccountNoTextBox
			// 
			this.AccountNoTextBox.Location = new System.Drawing.Point(390, 5);
			this.AccountNoTextBox.Name = "AccountNoTextBox";
			this.AccountNoTextBox.Size = new System.Drawing.Size(140, 20);
			this.AccountNoTextBox.TabIndex = 6;
			// 
			// AccountNoLabel
			// 
			this.AccountNoLabel.Location = new System.Drawing.Point(310, 5);
			this.AccountNoLabel.Name = "AccountNoLabel";
			this.AccountNoLabel.Size = new System.Drawing.Size(80, 20);
			this.AccountNoLabel.TabIndex = 28;
			this.AccountNoLabel.Text = "Account No. :";
			this.AccountNoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// BlockPosCheckBox
			// 
			this.BlockPosCheckBox.Location = new System.Drawing.Point(390, 55);
			this.BlockPosCheckBox.Name = "BlockPosCheckBox";
			this.BlockPosCheckBox.Size = new System.Drawing.Size(145, 20);
			this.BlockPosCheckBox.TabIndex = 11;
			this.BlockPosCheckBox.Text = "Block from Point of Sale";
			// 
			// textBox_EMail
			// 
			this.textBox_EMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_EMail.Location = new System.Drawing.Point(120, 80);
			this.textBox_EMail.Name = "textBox_EMail";
			this.textBox_EMail.Size = new System.Drawing.Size(175, 20);
			this.textBox_EMail.TabIndex = 12;
			// 
			// textBox_Comment
			// 
			this.textBox_Comment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_Comment.Location = new System.Drawing.Point(120, 190);
			this.textBox_Comment.Multiline = true;
			this.textBox_Comment.Name = "textBox_Comment";
			this.textBox_Comment.Size = new System.Drawing.Size(410, 54);
			this.textBox_Comment.TabIndex = 15;
			// 
			// textBox_Description
			// 
			this.textBox_Description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_Description.Location = new System.Drawing.Point(120, 130);
			this.textBox_Description.Multiline = true;
			this.textBox_Description.Name = "textBox_Description";
			this.textBox_Description.Size = new System.Drawing.Size(410, 55);
			this.textBox_Description.TabIndex = 14;
			// 
			// textBox_WebURL
			// 
			this.textBox_WebURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_WebURL.Location = new System.Drawing.Point(120, 105);
			this.textBox_WebURL.Name = "textBox_WebURL";
			this.textBox_WebURL.Size = new System.Drawing.Size(175, 20);
			this.textBox_WebURL.TabIndex = 13;
			// 
			// textBox_CompRegNo
			// 
			this.textBox_CompRegNo.Location = new System.Drawing.Point(120, 55);
			this.textBox_CompRegNo.Name = "textBox_CompRegNo";
			this.textBox_CompRegNo.Size = new System.Drawing.Size(175, 20);
			this.textBox_CompRegNo.TabIndex = 10;
			// 
			// ComboBox_Country
			// 
			this.ComboBox_Country.ItemHeight = 13;
			this.ComboBox_Country.Location = new System.Drawing.Point(120, 5);
			this.ComboBox_Country.Name = "ComboBox_Country";
			this.ComboBox_Country.Size = new System.Drawing.Size(175, 21);
			this.ComboBox_Country.TabIndex = 5;
			this.ComboBox_Country.Text = "South Africa";
			// 
			// NationalityLabel
			// 
			this.NationalityLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.NationalityLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.NationalityLabel.Location = new System.Drawing.Point(10, 5);
			this.NationalityLabel.Name = "NationalityLabel";
			this.NationalityLabel.Size = new System.Drawing.Size(105, 20);
			this.NationalityLabel.TabIndex = 18;
			this.NationalityLabel.Text = "Country of Origin :";
			this.NationalityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(15, 105);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 23);
			this.label6.TabIndex = 17;
			this.label6.Text = "Web URL :";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(15, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 23);
			this.label5.TabIndex = 16;
			this.label5.Text = "Email :";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(5, 190);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(110, 23);
			this.label4.TabIndex = 3;
			this.label4.Text = "Comment :";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 130);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(110, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "Description :";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(5, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Company Reg. No. :";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabPage_BankDetails
			// 
			this.tabPage_BankDetails.Controls.Add(this.groupBox1);
			this.tabPage_BankDetails.Location = new System.Drawing.Point(4, 22);
			this.tabPage_BankDetails.Name = "tabPage_BankDetails";
			this.tabPage_BankDetails.Size = new System.Drawing.Size(537, 269);
			this.tabPage_BankDetails.TabIndex = 1;
			this.tabPage_BankDetails.Text = "Bank Details";
			this.tabPage_BankDetails.UseVisualStyleBackColor = true;
			this.tabPage_BankDetails.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPage_BankDetails_Paint);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.sulBankInfo1);
			this.groupBox1.Location = new System.Drawing.Point(5, 10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(282, 231);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Bank Details";
			// 
			// sulBankInfo1
			// 
			this.sulBankInfo1.AccHold = "";
			this.sulBankInfo1.AccNo = "";
			this.sulBankInfo1.AccType = "";
			this.sulBankInfo1.BName = "";
			this.sulBankInfo1.Branch = "";
			this.sulBankInfo1.BranchCode = "";
			this.sulBankInfo1.Location = new System.Drawing.Point(5, 20);
			this.sulBankInfo1.Name = "sulBankInfo1";
			this.sulBankInfo1.Size = new System.Drawing.Size(262, 194);
			this.sulBankInfo1.SwiftCode = "";
			this.sulBankInfo1.TabIndex = 0;
			// 
			// tabPage_Contacts
			// 
			this.tabPage_Contacts.Controls.Add(this.listViewContacts);
			this.tabPage_Contacts.Controls.Add(this.button1);
			this.tabPage_Contacts.Controls.Add(this.button_Remove);
			this.tabPage_Contacts.Controls.Add(this.button_Add);
			this.tabPage_Contacts.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Contacts.Name = "tabPage_Contacts";
			this.tabPage_Contacts.Size = new System.Drawing.Size(537, 269);
			this.tabPage_Contacts.TabIndex = 2;
			this.tabPage_Contacts.Text = "Contacts";
			this.tabPage_Contacts.UseVisualStyleBackColor = true;
			this.tabPage_Contacts.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPage_Contacts_Paint);
			// 
			// listViewContacts
			// 
			this.listViewContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewContacts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.columnHeaderFirstName});
			this.listViewContacts.FullRowSelect = true;
			this.listViewContacts.GridLines = true;
			this.listViewContacts.HideSelection = false;
			this.listViewContacts.Location = new System.Drawing.Point(100, 21);
			this.listViewContacts.MultiSelect = false;
			this.listViewContacts.Name = "listViewContacts";
			this.listViewContacts.Size = new System.Drawing.Size(292, 200);
			this.listViewContacts.TabIndex = 5;
			this.listViewContacts.UseCompatibleStateImageBehavior = false;
			this.listViewContacts.View = System.Windows.Forms.View.Details;
			this.listViewContacts.DoubleClick += new System.EventHandler(this.listViewContacts_DoubleClick);
			// 
			// columnHeaderFirstName
			// 
			this.columnHeaderFirstName.Text = "Contact Info";
			this.columnHeaderFirstName.Width = 284;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(398, 50);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 7;
			this.button1.Text = "New";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button_Remove
			// 
			this.button_Remove.Location = new System.Drawing.Point(398, 79);
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.Size = new System.Drawing.Size(75, 23);
			this.button_Remove.TabIndex = 8;
			this.button_Remove.Text = "&Remove";
			this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
			// 
			// button_Add
			// 
			this.button_Add.Location = new System.Drawing.Point(398, 21);
			this.button_Add.Name = "button_Add";
			this.button_Add.Size = new System.Drawing.Size(75, 23);
			this.button_Add.TabIndex = 6;
			this.button_Add.Text = "&Add";
			this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// tabPage_ContactInfo
			// 
			this.tabPage_ContactInfo.Controls.Add(this.tabControl1);
			this.tabPage_ContactInfo.Location = new System.Drawing.Point(4, 22);
			this.tabPage_ContactInfo.Name = "tabPage_ContactInfo";
			this.tabPage_ContactInfo.Size = new System.Drawing.Size(537, 269);
			this.tabPage_ContactInfo.TabIndex = 3;
			this.tabPage_ContactInfo.Text = "Contact Details";
			this.tabPage_ContactInfo.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Location = new System.Drawing.Point(5, 5);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(340, 179);
			this.tabControl1.TabIndex = 5;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.sulAddress_Postal);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(332, 153);
			this.tabPage2.TabIndex = 0;
			this.tabPage2.Text = "Postal";
			// 
			// sulAddress_Postal
			// 
			this.sulAddress_Postal.Address = "";
			this.sulAddress_Postal.City = "";
			this.sulAddress_Postal.Code = "";
			this.sulAddress_Postal.CountryStr = "";
			this.sulAddress_Postal.Location = new System.Drawing.Point(5, 5);
			this.sulAddress_Postal.MaximumSize = new System.Drawing.Size(280, 125);
			this.sulAddress_Postal.MinimumSize = new System.Drawing.Size(280, 125);
			this.sulAddress_Postal.Name = "sulAddress_Postal";
			this.sulAddress_Postal.Province = "";
			this.sulAddress_Postal.Size = new System.Drawing.Size(280, 125);
			this.sulAddress_Postal.TabIndex = 6;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.sulAddress_Physical);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(332, 153);
			this.tabPage3.TabIndex = 1;
			this.tabPage3.Text = "Physical";
			// 
			// sulAddress_Physical
			// 
			this.sulAddress_Physical.Address = "";
			this.sulAddress_Physical.City = "";
			this.sulAddress_Physical.Code = "";
			this.sulAddress_Physical.CountryStr = "";
			this.sulAddress_Physical.Location = new System.Drawing.Point(5, 5);
			this.sulAddress_Physical.MaximumSize = new System.Drawing.Size(280, 125);
			this.sulAddress_Physical.MinimumSize = new System.Drawing.Size(280, 125);
			this.sulAddress_Physical.Name = "sulAddress_Physical";
			this.sulAddress_Physical.Province = "";
			this.sulAddress_Physical.Size = new System.Drawing.Size(280, 125);
			this.sulAddress_Physical.TabIndex = 6;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.TelTextBox);
			this.tabPage4.Controls.Add(this.CelTextBox);
			this.tabPage4.Controls.Add(this.FaxTextBox);
			this.tabPage4.Controls.Add(this.CellTelLabel);
			this.tabPage4.Controls.Add(this.WorkFaxLabel);
			this.tabPage4.Controls.Add(this.WorkTelLabel);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(332, 153);
			this.tabPage4.TabIndex = 2;
			this.tabPage4.Text = "Phone Numbers";
			// 
			// TelTextBox
			// 
			this.TelTextBox.Location = new System.Drawing.Point(111, 2);
			this.TelTextBox.Name = "TelTextBox";
			this.TelTextBox.Size = new System.Drawing.Size(173, 20);
			this.TelTextBox.TabIndex = 6;
			// 
			// CelTextBox
			// 
			this.CelTextBox.Location = new System.Drawing.Point(111, 28);
			this.CelTextBox.Name = "CelTextBox";
			this.CelTextBox.Size = new System.Drawing.Size(173, 20);
			this.CelTextBox.TabIndex = 7;
			// 
			// FaxTextBox
			// 
			this.FaxTextBox.Location = new System.Drawing.Point(111, 54);
			this.FaxTextBox.Name = "FaxTextBox";
			this.FaxTextBox.Size = new System.Drawing.Size(173, 20);
			this.FaxTextBox.TabIndex = 8;
			// 
			// CellTelLabel
			// 
			this.CellTelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.CellTelLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.CellTelLabel.Location = new System.Drawing.Point(55, 31);
			this.CellTelLabel.Name = "CellTelLabel";
			this.CellTelLabel.Size = new System.Drawing.Size(50, 20);
			this.CellTelLabel.TabIndex = 18;
			this.CellTelLabel.Text = "Mobile :";
			this.CellTelLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// WorkFaxLabel
			// 
			this.WorkFaxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.WorkFaxLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.WorkFaxLabel.Location = new System.Drawing.Point(25, 57);
			this.WorkFaxLabel.Name = "WorkFaxLabel";
			this.WorkFaxLabel.Size = new System.Drawing.Size(80, 20);
			this.WorkFaxLabel.TabIndex = 17;
			this.WorkFaxLabel.Text = "Fax :";
			this.WorkFaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// WorkTelLabel
			// 
			this.WorkTelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.WorkTelLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.WorkTelLabel.Location = new System.Drawing.Point(25, 5);
			this.WorkTelLabel.Name = "WorkTelLabel";
			this.WorkTelLabel.Size = new System.Drawing.Size(80, 20);
			this.WorkTelLabel.TabIndex = 16;
			this.WorkTelLabel.Text = "LandLine :";
			this.WorkTelLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tabPage_RateDetails
			// 
			this.tabPage_RateDetails.Controls.Add(this.AddAllRatesButton);
			this.tabPage_RateDetails.Controls.Add(this.DepositTextBox);
			this.tabPage_RateDetails.Controls.Add(this.label8);
			this.tabPage_RateDetails.Controls.Add(this.CommissionLabel);
			this.tabPage_RateDetails.Controls.Add(this.RateLabel);
			this.tabPage_RateDetails.Controls.Add(this.CommissionTextBox);
			this.tabPage_RateDetails.Controls.Add(this.RemoveRateButton);
			this.tabPage_RateDetails.Controls.Add(this.AddRateButton);
			this.tabPage_RateDetails.Controls.Add(this.RatesDataGrid);
			this.tabPage_RateDetails.Controls.Add(this.SulRateNames);
			this.tabPage_RateDetails.Location = new System.Drawing.Point(4, 22);
			this.tabPage_RateDetails.Name = "tabPage_RateDetails";
			this.tabPage_RateDetails.Size = new System.Drawing.Size(537, 269);
			this.tabPage_RateDetails.TabIndex = 4;
			this.tabPage_RateDetails.Text = "Commissions";
			this.tabPage_RateDetails.UseVisualStyleBackColor = true;
			this.tabPage_RateDetails.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPage_RateDetails_Paint);
			// 
			// AddAllRatesButton
			// 
			this.AddAllRatesButton.Location = new System.Drawing.Point(395, 226);
			this.AddAllRatesButton.Name = "AddAllRatesButton";
			this.AddAllRatesButton.Size = new System.Drawing.Size(75, 22);
			this.AddAllRatesButton.TabIndex = 11;
			this.AddAllRatesButton.Text = "Add All";
			this.AddAllRatesButton.Click += new System.EventHandler(this.AddAllRatesButton_Click);
			// 
			// DepositTextBox
			// 
			this.DepositTextBox.Location = new System.Drawing.Point(72, 198);
			this.DepositTextBox.Name = "DepositTextBox";
			this.DepositTextBox.Size = new System.Drawing.Size(44, 20);
			this.DepositTextBox.TabIndex = 6;
			this.DepositTextBox.Text = "0.00";
			this.DepositTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(1, 201);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(65, 13);
			this.label8.TabIndex = 10;
			this.label8.Text = "Deposit  % :";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// CommissionLabel
			// 
			this.CommissionLabel.Location = new System.Drawing.Point(0, 229);
			this.CommissionLabel.Name = "CommissionLabel";
			this.CommissionLabel.Size = new System.Drawing.Size(66, 13);
			this.CommissionLabel.TabIndex = 9;
			this.CommissionLabel.Text = "Comm % :";
			this.CommissionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// RateLabel
			// 
			this.RateLabel.AutoSize = true;
			this.RateLabel.Location = new System.Drawing.Point(142, 229);
			this.RateLabel.Name = "RateLabel";
			this.RateLabel.Size = new System.Drawing.Size(36, 13);
			this.RateLabel.TabIndex = 8;
			this.RateLabel.Text = "Rate :";
			this.RateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CommissionTextBox
			// 
			this.CommissionTextBox.Location = new System.Drawing.Point(72, 226);
			this.CommissionTextBox.Name = "CommissionTextBox";
			this.CommissionTextBox.Size = new System.Drawing.Size(44, 20);
			this.CommissionTextBox.TabIndex = 7;
			this.CommissionTextBox.Text = "0.0";
			this.CommissionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// RemoveRateButton
			// 
			this.RemoveRateButton.Location = new System.Drawing.Point(476, 195);
			this.RemoveRateButton.Name = "RemoveRateButton";
			this.RemoveRateButton.Size = new System.Drawing.Size(58, 25);
			this.RemoveRateButton.TabIndex = 10;
			this.RemoveRateButton.Text = "Remove";
			this.RemoveRateButton.Click += new System.EventHandler(this.RemoveRateButton_Click);
			// 
			// AddRateButton
			// 
			this.AddRateButton.Location = new System.Drawing.Point(396, 195);
			this.AddRateButton.Name = "AddRateButton";
			this.AddRateButton.Size = new System.Drawing.Size(74, 25);
			this.AddRateButton.TabIndex = 9;
			this.AddRateButton.Text = "Add";
			this.AddRateButton.Click += new System.EventHandler(this.AddRateButton_Click);
			// 
			// RatesDataGrid
			// 
			this.RatesDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.RatesDataGrid.CaptionVisible = false;
			this.RatesDataGrid.DataMember = "";
			this.RatesDataGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RatesDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.RatesDataGrid.Location = new System.Drawing.Point(5, 5);
			this.RatesDataGrid.Name = "RatesDataGrid";
			this.RatesDataGrid.Size = new System.Drawing.Size(529, 190);
			this.RatesDataGrid.TabIndex = 5;
			this.RatesDataGrid.Leave += new System.EventHandler(this.RatesDataGrid_Leave);
			this.RatesDataGrid.MouseLeave += new System.EventHandler(this.RatesDataGrid_MouseLeave);
			// 
			// SulRateNames
			// 
			this.SulRateNames.Location = new System.Drawing.Point(184, 226);
			this.SulRateNames.Name = "SulRateNames";
			this.SulRateNames.RateNameEnabled = true;
			this.SulRateNames.Size = new System.Drawing.Size(205, 25);
			this.SulRateNames.TabIndex = 8;
			// 
			// tabPage_Specials
			// 
			this.tabPage_Specials.Controls.Add(this.richTextBoxSpecialText);
			this.tabPage_Specials.Controls.Add(this.labelComments);
			this.tabPage_Specials.Controls.Add(this.checkBoxSpecialAutoDisplay);
			this.tabPage_Specials.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Specials.Name = "tabPage_Specials";
			this.tabPage_Specials.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Specials.Size = new System.Drawing.Size(537, 269);
			this.tabPage_Specials.TabIndex = 5;
			this.tabPage_Specials.Text = "Specials";
			this.tabPage_Specials.UseVisualStyleBackColor = true;
			// 
			// richTextBoxSpecialText
			// 
			this.richTextBoxSpecialText.Location = new System.Drawing.Point(21, 65);
			this.richTextBoxSpecialText.Name = "richTextBoxSpecialText";
			this.richTextBoxSpecialText.Size = new System.Drawing.Size(496, 172);
			this.richTextBoxSpecialText.TabIndex = 6;
			this.richTextBoxSpecialText.Text = "";
			// 
			// labelComments
			// 
			this.labelComments.AutoSize = true;
			this.labelComments.Location = new System.Drawing.Point(18, 45);
			this.labelComments.Name = "labelComments";
			this.labelComments.Size = new System.Drawing.Size(62, 13);
			this.labelComments.TabIndex = 2;
			this.labelComments.Text = "Comments :";
			// 
			// checkBoxSpecialAutoDisplay
			// 
			this.checkBoxSpecialAutoDisplay.AutoSize = true;
			this.checkBoxSpecialAutoDisplay.Location = new System.Drawing.Point(17, 18);
			this.checkBoxSpecialAutoDisplay.Name = "checkBoxSpecialAutoDisplay";
			this.checkBoxSpecialAutoDisplay.Size = new System.Drawing.Size(242, 17);
			this.checkBoxSpecialAutoDisplay.TabIndex = 5;
			this.checkBoxSpecialAutoDisplay.Text = "Auto display specials when company selected";
			this.checkBoxSpecialAutoDisplay.UseVisualStyleBackColor = true;
			// 
			// tabPage_PosAcc
			// 
			this.tabPage_PosAcc.Controls.Add(this.EmployeeAccCbx);
			this.tabPage_PosAcc.Controls.Add(this.EmployeeAccGroupBox);
			this.tabPage_PosAcc.Location = new System.Drawing.Point(4, 22);
			this.tabPage_PosAcc.Name = "tabPage_PosAcc";
			this.tabPage_PosAcc.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_PosAcc.Size = new System.Drawing.Size(537, 269);
			this.tabPage_PosAcc.TabIndex = 6;
			this.tabPage_PosAcc.Text = "POS Account";
			this.tabPage_PosAcc.UseVisualStyleBackColor = true;
			// 
			// EmployeeAccCbx
			// 
			this.EmployeeAccCbx.AutoSize = true;
			this.EmployeeAccCbx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EmployeeAccCbx.Location = new System.Drawing.Point(139, 63);
			this.EmployeeAccCbx.Name = "EmployeeAccCbx";
			this.EmployeeAccCbx.Size = new System.Drawing.Size(131, 17);
			this.EmployeeAccCbx.TabIndex = 14;
			this.EmployeeAccCbx.Text = "Employee Account";
			this.EmployeeAccCbx.UseVisualStyleBackColor = true;
			this.EmployeeAccCbx.CheckedChanged += new System.EventHandler(this.EmployeeAccCbx_CheckedChanged);
			// 
			// EmployeeAccGroupBox
			// 
			this.EmployeeAccGroupBox.Controls.Add(this.EmpAccRoundCombo);
			this.EmployeeAccGroupBox.Controls.Add(this.lalel);
			this.EmployeeAccGroupBox.Controls.Add(this.EmpAccSulRateName);
			this.EmployeeAccGroupBox.Controls.Add(this.EmpAccPercIncrementTxb);
			this.EmployeeAccGroupBox.Controls.Add(this.PercIncrementLbl);
			this.EmployeeAccGroupBox.Controls.Add(this.EmpAccRatesLbl);
			this.EmployeeAccGroupBox.Controls.Add(this.EmpAccUseCostPriceCbx);
			this.EmployeeAccGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EmployeeAccGroupBox.Location = new System.Drawing.Point(133, 67);
			this.EmployeeAccGroupBox.Name = "EmployeeAccGroupBox";
			this.EmployeeAccGroupBox.Size = new System.Drawing.Size(271, 125);
			this.EmployeeAccGroupBox.TabIndex = 15;
			this.EmployeeAccGroupBox.TabStop = false;
			// 
			// EmpAccRoundCombo
			// 
			this.EmpAccRoundCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.EmpAccRoundCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EmpAccRoundCombo.FormattingEnabled = true;
			this.EmpAccRoundCombo.Location = new System.Drawing.Point(126, 73);
			this.EmpAccRoundCombo.Name = "EmpAccRoundCombo";
			this.EmpAccRoundCombo.Size = new System.Drawing.Size(124, 21);
			this.EmpAccRoundCombo.TabIndex = 19;
			// 
			// lalel
			// 
			this.lalel.AutoSize = true;
			this.lalel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lalel.Location = new System.Drawing.Point(8, 76);
			this.lalel.Name = "lalel";
			this.lalel.Size = new System.Drawing.Size(95, 13);
			this.lalel.TabIndex = 18;
			this.lalel.Text = "Round to nearest :";
			// 
			// EmpAccSulRateName
			// 
			this.EmpAccSulRateName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EmpAccSulRateName.Location = new System.Drawing.Point(126, 19);
			this.EmpAccSulRateName.Name = "EmpAccSulRateName";
			this.EmpAccSulRateName.RateNameEnabled = true;
			this.EmpAccSulRateName.Size = new System.Drawing.Size(124, 22);
			this.EmpAccSulRateName.TabIndex = 17;
			// 
			// EmpAccPercIncrementTxb
			// 
			this.EmpAccPercIncrementTxb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EmpAccPercIncrementTxb.Location = new System.Drawing.Point(126, 47);
			this.EmpAccPercIncrementTxb.Name = "EmpAccPercIncrementTxb";
			this.EmpAccPercIncrementTxb.Size = new System.Drawing.Size(124, 20);
			this.EmpAccPercIncrementTxb.TabIndex = 16;
			this.EmpAccPercIncrementTxb.TextChanged += new System.EventHandler(this.EmpAccPercIncrementTxb_TextChanged);
			// 
			// PercIncrementLbl
			// 
			this.PercIncrementLbl.AutoSize = true;
			this.PercIncrementLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PercIncrementLbl.Location = new System.Drawing.Point(8, 50);
			this.PercIncrementLbl.Name = "PercIncrementLbl";
			this.PercIncrementLbl.Size = new System.Drawing.Size(68, 13);
			this.PercIncrementLbl.TabIndex = 15;
			this.PercIncrementLbl.Text = "Percentage :";
			// 
			// EmpAccRatesLbl
			// 
			this.EmpAccRatesLbl.AutoSize = true;
			this.EmpAccRatesLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EmpAccRatesLbl.Location = new System.Drawing.Point(8, 22);
			this.EmpAccRatesLbl.Name = "EmpAccRatesLbl";
			this.EmpAccRatesLbl.Size = new System.Drawing.Size(85, 13);
			this.EmpAccRatesLbl.TabIndex = 15;
			this.EmpAccRatesLbl.Text = "Employee Rate :";
			// 
			// EmpAccUseCostPriceCbx
			// 
			this.EmpAccUseCostPriceCbx.AutoSize = true;
			this.EmpAccUseCostPriceCbx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EmpAccUseCostPriceCbx.Location = new System.Drawing.Point(126, 100);
			this.EmpAccUseCostPriceCbx.Name = "EmpAccUseCostPriceCbx";
			this.EmpAccUseCostPriceCbx.Size = new System.Drawing.Size(96, 17);
			this.EmpAccUseCostPriceCbx.TabIndex = 0;
			this.EmpAccUseCostPriceCbx.Text = "Use Cost Price";
			this.EmpAccUseCostPriceCbx.UseVisualStyleBackColor = true;
			this.EmpAccUseCostPriceCbx.CheckedChanged += new System.EventHandler(this.EmpAccUseCostPriceCbx_CheckedChanged);
			// 
			// tabPageBuyerDetails
			// 
			this.tabPageBuyerDetails.Controls.Add(this.textBoxBuyerAddress);
			this.tabPageBuyerDetails.Controls.Add(this.labelBuyerAddress);
			this.tabPageBuyerDetails.Controls.Add(this.textBoxBuyerTaxAccName);
			this.tabPageBuyerDetails.Controls.Add(this.labelBuyerTaxAccName);
			this.tabPageBuyerDetails.Controls.Add(this.textBoxBuyerRegName);
			this.tabPageBuyerDetails.Controls.Add(this.labelBuyerRegName);
			this.tabPageBuyerDetails.Controls.Add(this.textBoxBuyerTPIN);
			this.tabPageBuyerDetails.Controls.Add(this.labelBuyerTPIN);
			this.tabPageBuyerDetails.Controls.Add(this.textBoxBuyerLPONumber);
			this.tabPageBuyerDetails.Controls.Add(this.labelBuyerLPONumber);
			this.tabPageBuyerDetails.Location = new System.Drawing.Point(4, 22);
			this.tabPageBuyerDetails.Name = "tabPageBuyerDetails";
			this.tabPageBuyerDetails.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageBuyerDetails.Size = new System.Drawing.Size(537, 269);
			this.tabPageBuyerDetails.TabIndex = 7;
			this.tabPageBuyerDetails.Text = "Buyer Details";
			this.tabPageBuyerDetails.UseVisualStyleBackColor = true;
			// 
			// textBoxBuyerAddress
			// 
			this.textBoxBuyerAddress.Location = new System.Drawing.Point(115, 110);
			this.textBoxBuyerAddress.Name = "textBoxBuyerAddress";
			this.textBoxBuyerAddress.Size = new System.Drawing.Size(149, 20);
			this.textBoxBuyerAddress.TabIndex = 44;
			// 
			// labelBuyerAddress
			// 
			this.labelBuyerAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.labelBuyerAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelBuyerAddress.Location = new System.Drawing.Point(19, 109);
			this.labelBuyerAddress.Name = "labelBuyerAddress";
			this.labelBuyerAddress.Size = new System.Drawing.Size(90, 20);
			this.labelBuyerAddress.TabIndex = 43;
			this.labelBuyerAddress.Text = "Address :";
			this.labelBuyerAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxBuyerTaxAccName
			// 
			this.textBoxBuyerTaxAccName.Location = new System.Drawing.Point(115, 84);
			this.textBoxBuyerTaxAccName.Name = "textBoxBuyerTaxAccName";
			this.textBoxBuyerTaxAccName.Size = new System.Drawing.Size(149, 20);
			this.textBoxBuyerTaxAccName.TabIndex = 42;
			// 
			// labelBuyerTaxAccName
			// 
			this.labelBuyerTaxAccName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.labelBuyerTaxAccName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelBuyerTaxAccName.Location = new System.Drawing.Point(3, 83);
			this.labelBuyerTaxAccName.Name = "labelBuyerTaxAccName";
			this.labelBuyerTaxAccName.Size = new System.Drawing.Size(106, 20);
			this.labelBuyerTaxAccName.TabIndex = 41;
			this.labelBuyerTaxAccName.Text = "Tax Acc Name :";
			this.labelBuyerTaxAccName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxBuyerRegName
			// 
			this.textBoxBuyerRegName.Location = new System.Drawing.Point(115, 58);
			this.textBoxBuyerRegName.Name = "textBoxBuyerRegName";
			this.textBoxBuyerRegName.Size = new System.Drawing.Size(149, 20);
			this.textBoxBuyerRegName.TabIndex = 40;
			// 
			// labelBuyerRegName
			// 
			this.labelBuyerRegName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.labelBuyerRegName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelBuyerRegName.Location = new System.Drawing.Point(6, 57);
			this.labelBuyerRegName.Name = "labelBuyerRegName";
			this.labelBuyerRegName.Size = new System.Drawing.Size(103, 20);
			this.labelBuyerRegName.TabIndex = 39;
			this.labelBuyerRegName.Text = "Registered Name :";
			this.labelBuyerRegName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxBuyerTPIN
			// 
			this.textBoxBuyerTPIN.Location = new System.Drawing.Point(115, 32);
			this.textBoxBuyerTPIN.Name = "textBoxBuyerTPIN";
			this.textBoxBuyerTPIN.Size = new System.Drawing.Size(149, 20);
			this.textBoxBuyerTPIN.TabIndex = 38;
			// 
			// labelBuyerTPIN
			// 
			this.labelBuyerTPIN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.labelBuyerTPIN.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelBuyerTPIN.Location = new System.Drawing.Point(19, 31);
			this.labelBuyerTPIN.Name = "labelBuyerTPIN";
			this.labelBuyerTPIN.Size = new System.Drawing.Size(90, 20);
			this.labelBuyerTPIN.TabIndex = 37;
			this.labelBuyerTPIN.Text = "TPIN :";
			this.labelBuyerTPIN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxBuyerLPONumber
			// 
			this.textBoxBuyerLPONumber.Location = new System.Drawing.Point(115, 6);
			this.textBoxBuyerLPONumber.Name = "textBoxBuyerLPONumber";
			this.textBoxBuyerLPONumber.Size = new System.Drawing.Size(149, 20);
			this.textBoxBuyerLPONumber.TabIndex = 36;
			// 
			// labelBuyerLPONumber
			// 
			this.labelBuyerLPONumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.labelBuyerLPONumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelBuyerLPONumber.Location = new System.Drawing.Point(19, 5);
			this.labelBuyerLPONumber.Name = "labelBuyerLPONumber";
			this.labelBuyerLPONumber.Size = new System.Drawing.Size(90, 20);
			this.labelBuyerLPONumber.TabIndex = 35;
			this.labelBuyerLPONumber.Text = "LPO Number :";
			this.labelBuyerLPONumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(262, 33);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(103, 13);
			this.label1.TabIndex = 20;
			this.label1.Text = "Responsible person:";
			// 
			// comboBoxResponsiblePerson
			// 
			this.comboBoxResponsiblePerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxResponsiblePerson.FormattingEnabled = true;
			this.comboBoxResponsiblePerson.Location = new System.Drawing.Point(370, 30);
			this.comboBoxResponsiblePerson.Name = "comboBoxResponsiblePerson";
			this.comboBoxResponsiblePerson.Size = new System.Drawing.Size(177, 21);
			this.comboBoxResponsiblePerson.TabIndex = 1;
			this.comboBoxResponsiblePerson.SelectedIndexChanged += new System.EventHandler(this.comboBoxResponsiblePerson_SelectedIndexChanged);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(395, 226);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 22);
			this.button2.TabIndex = 13;
			this.button2.Text = "Add All";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(3, 201);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(63, 13);
			this.label9.TabIndex = 10;
			this.label9.Text = "Deposit  % :";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(126, 201);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(79, 13);
			this.label10.TabIndex = 9;
			this.label10.Text = "Commission % :";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(142, 232);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(36, 13);
			this.label11.TabIndex = 8;
			this.label11.Text = "Rate :";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(476, 195);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(58, 25);
			this.button3.TabIndex = 3;
			this.button3.Text = "Remove";
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(417, 195);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(53, 25);
			this.button4.TabIndex = 2;
			this.button4.Text = "Add";
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(5, 5);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(529, 190);
			this.dataGrid1.TabIndex = 15;
			// 
			// sulRateNames1
			// 
			this.sulRateNames1.Location = new System.Drawing.Point(184, 226);
			this.sulRateNames1.Name = "sulRateNames1";
			this.sulRateNames1.RateNameEnabled = true;
			this.sulRateNames1.Size = new System.Drawing.Size(205, 25);
			this.sulRateNames1.TabIndex = 12;
			// 
			// CreditLimitLbl
			// 
			this.CreditLimitLbl.AutoSize = true;
			this.CreditLimitLbl.Location = new System.Drawing.Point(36, 33);
			this.CreditLimitLbl.Name = "CreditLimitLbl";
			this.CreditLimitLbl.Size = new System.Drawing.Size(61, 13);
			this.CreditLimitLbl.TabIndex = 21;
			this.CreditLimitLbl.Text = "Credit Limit:";
			// 
			// CreditLimitTxb
			// 
			this.CreditLimitTxb.Enabled = false;
			this.CreditLimitTxb.Location = new System.Drawing.Point(124, 30);
			this.CreditLimitTxb.Name = "CreditLimitTxb";
			this.CreditLimitTxb.Size = new System.Drawing.Size(132, 20);
			this.CreditLimitTxb.TabIndex = 36;
			// 
			// HasCreditLimitCbx
			// 
			this.HasCreditLimitCbx.AutoSize = true;
			this.HasCreditLimitCbx.Location = new System.Drawing.Point(103, 33);
			this.HasCreditLimitCbx.Name = "HasCreditLimitCbx";
			this.HasCreditLimitCbx.Size = new System.Drawing.Size(15, 14);
			this.HasCreditLimitCbx.TabIndex = 37;
			this.HasCreditLimitCbx.UseVisualStyleBackColor = true;
			this.HasCreditLimitCbx.CheckedChanged += new System.EventHandler(this.HasCreditLimitCbx_CheckedChanged);
			// 
			// SulAccount
			// 
			this.Controls.Add(this.HasCreditLimitCbx);
			this.Controls.Add(this.CreditLimitTxb);
			this.Controls.Add(this.CreditLimitLbl);
			this.Controls.Add(this.comboBoxResponsiblePerson);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tabControl_Account);
			this.Controls.Add(this.checkBox_BlackListed);
			this.Controls.Add(this.checkBox_Active);
			this.Controls.Add(this.NameLabel);
			this.Controls.Add(this.textBox_Name);
			this.Name = "SulAccount";
			this.Size = new System.Drawing.Size(555, 360);
			this.Load += new System.EventHandler(this.SulAccount_Load);
			this.tabControl_Account.ResumeLayout(false);
			this.tabPage_General.ResumeLayout(false);
			this.tabPage_General.PerformLayout();
			this.tabPage_BankDetails.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabPage_Contacts.ResumeLayout(false);
			this.tabPage_ContactInfo.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.tabPage_RateDetails.ResumeLayout(false);
			this.tabPage_RateDetails.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RatesDataGrid)).EndInit();
			this.tabPage_Specials.ResumeLayout(false);
			this.tabPage_Specials.PerformLayout();
			this.tabPage_PosAcc.ResumeLayout(false);
			this.tabPage_PosAcc.PerformLayout();
			this.EmployeeAccGroupBox.ResumeLayout(false);
			this.EmployeeAccGroupBox.PerformLayout();
			this.tabPageBuyerDetails.ResumeLayout(false);
			this.tabPageBuyerDetails.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Handles the Paint event of the tabPage_BankDetails control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
		private void tabPage_BankDetails_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The Paint event fires only when the page is shown, so bank details are not loaded
			// until the user opens the tab.
			if (!mBankDetailsInitialised)
			{
				sulBankInfo1.initialise(mAccount);
				mBankDetailsInitialised = true;
			}
		}

		//<summary>Refresh the account's contacts.</summary>
		private void refreshContacts()
		{
			// Stays -1 when the account's default contact is not in the list, and setting
			// SelectedIndex to -1 at the end leaves the combo empty.
			int defaultIdx = -1;
			
			// Both lists are built first and added with one AddRange each inside
			// BeginUpdate/EndUpdate, so the controls redraw once instead of once per contact.
			List<ListViewItem> tmpList = new List<ListViewItem>();
			List<object> tmpList2 = new List<object>();

			// The contacts come from the server for this account ID; with none, both controls are
			// cleared below.
			List<SdlContact> contacts = SdlDB.DBServer.GetAccountContacts(mAccount.accountID);
			if (contacts.Count > 0)
			{
				foreach (SdlContact contactInfo in contacts)
				{
					string name = SdlCache.DisplayName(contactInfo);

					ListViewItem lvi = new ListViewItem(name);
					// The Tag carries the ContactID that getSelectedContactID reads back.
					lvi.Tag = contactInfo.ContactID;
					tmpList.Add(lvi);

					ComboItem item;
					item.TagID = contactInfo.ContactID;
					item.Text = name;
					tmpList2.Add(item);

					// Both lists are filled in the same order, so the index in tmpList2 is also
					// the combo index; for example, if the third contact is the default,
					// defaultIdx becomes 2.
					if (mAccount.defaultContactID == contactInfo.ContactID)
						defaultIdx = tmpList2.Count - 1;
				}
			}

			listViewContacts.BeginUpdate();
			listViewContacts.Items.Clear();
			listViewContacts.Items.AddRange(tmpList.ToArray());
			listViewContacts.EndUpdate();

			comboBox_Default_Contact.BeginUpdate();
			comboBox_Default_Contact.Items.Clear();
			comboBox_Default_Contact.Items.AddRange(tmpList2.ToArray());
			comboBox_Default_Contact.EndUpdate();
			// This raises SelectedIndexChanged, which writes the same ID back to the account when
			// a match was found; at -1 the handler sees no item and leaves defaultContactID
			// unchanged.
			comboBox_Default_Contact.SelectedIndex = defaultIdx;
		}
 
		/// <summary>
		/// Handles the Paint event of the tabPage_Contacts control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
		private void tabPage_Contacts_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Refreshes again on the first paint, even though initialise has already loaded
			// contacts for saved accounts.
			if (!mContactsInitialised)
			{
				refreshContacts();
				mContactsInitialised = true;
			}
		}

		/// <summary>
		/// Handles the Click event of the button_Add control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void button_Add_Click(object sender, System.EventArgs e)
		{
			// The permission check runs before the search form opens, so a user without contact
			// rights sees no form.
			if (!SdlCache.ActiveUserMayExecute((int)UserAction.paContacts, this))
				return;

			// The search form is opened with empty search strings and told which account the
			// contact is for; a CustID greater than zero after it closes means a contact was
			// picked.
			SolberexSearchContactForm frm = new SolberexSearchContactForm("", "");
			frm.AddToAccountID = mAccount.accountID;
			frm.ShowDialog(this);
			if (frm.CustID > 0)
			{
				// Add contact to company.
				List<DBParam> paramList = new List<DBParam>(); 
				// The parameterised update sets the picked contact's AccountID, moving it from any
				// account it was linked to before.
				DBParam AccountID = new DBParam();					
				AccountID.Name   = "@AccountID";
				AccountID.DBType = DbType.Int32;
				AccountID.Value  = mAccount.accountID;
				paramList.Add(AccountID);

				DBParam ContactID = new DBParam();					
				ContactID.Name   = "@ContactID";
				ContactID.DBType = DbType.Int32;
				ContactID.Value  = frm.CustID;
				paramList.Add(ContactID);

				int numRec = SdlDB.DBServer.SetDataSet2("UPDATE " + SdlCache.GetSharedTableName("SdContacts") + " set AccountID = @AccountID WHERE ContactID = @ContactID", paramList);
				// Reloads the list and the default-contact combo so the newly linked contact
				// appears.
				refreshContacts();
			}
		}

		/// <summary>
		/// Gets the selected contact ID.
		/// </summary>
		/// <returns></returns>
		private int getSelectedContactID()
		{
			// MultiSelect is off, so the count is 0 or 1; with nothing selected the result is -1,
			// which callers treat as no contact.
			if (listViewContacts.SelectedItems.Count != 1)
				return -1;
			else
				return Convert.ToInt32(listViewContacts.SelectedItems[0].Tag);
		}

		/// <summary>
		/// Handles the Click event of the button_Remove control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void button_Remove_Click(object sender, System.EventArgs e)
		{
			// A result of -1, meaning nothing is selected, fails the check below, so the click
			// then does nothing.
			int contactID = getSelectedContactID();
				
			if (contactID > 0)
			{
				// Unlinks the contact by setting its AccountID to the value SdlDB.SQLSetIdStr
				// gives for -1.
				string Str = "UPDATE " + SdlCache.GetSharedTableName("SdContacts") + 
					" SET AccountID=" + SdlDB.SQLSetIdStr(-1) + 
					" WHERE ContactID = " + contactID;

				SdlDB.DBServer.SetDataSet1(Str);

				// If the removed contact was the default, the default is cleared both in memory
				// and in the accounts table, so the account does not keep pointing at an unlinked
				// contact.
				if (contactID == mAccount.defaultContactID)
				{
					mAccount.defaultContactID = -1;
					Str = "UPDATE  " + SdlCache.GetSharedTableName("SdAccounts") + 
						" SET ContactID=" + SdlDB.SQLSetIdStr(-1) + 
						" WHERE AccountID = " + mAccount.accountID;
					SdlDB.DBServer.SetDataSet1(Str);
				}

				// Rebuilding also resets the default-contact combo to match the cleared default.
				refreshContacts();
			}
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the comboBox_Default_Contact control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void comboBox_Default_Contact_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Items.Clear and SelectedIndex = -1 in refreshContacts raise this event with no item
			// selected.
			if (comboBox_Default_Contact.SelectedItem == null)
				return;

			// Only the in-memory account changes; nothing is written to the database here.
			mAccount.defaultContactID = ((ComboItem)comboBox_Default_Contact.SelectedItem).TagID;
		}
		
		/// <summary>
		/// Handles the Paint event of the tabPage_RateDetails control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
		private void tabPage_RateDetails_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The picker's rate names are loaded here rather than in initialise, so they are
			// fetched only when the commissions tab is first shown.
			if (!mRateInitialised)
			{
				if (mAccountRates == null)
					mAccountRates = SdlDB.DBServer.LoadAllAccountRates(mAccount.accountID);
				
				SulRateNames.LoadAllRateNames(false);
				refreshRates();
				mRateInitialised = true;
			}
		}

		/// <summary>
		/// Handles the Click event of the AddRateButton control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void AddRateButton_Click(object sender, System.EventArgs e)
		{
			// Checks run in order: a rate must be picked (an ID below zero means none), the
			// commission must not be blank, the rate must not already be on the account, and the
			// commission must parse.
			if (SulRateNames.getActiveRateNameID() < 0)
			{
				MessageBox.Show(this, SdlResources.getValue("strSelectRate"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			if (CommissionTextBox.Text.Trim() == "")
			{
				MessageBox.Show (this, SdlResources.getValue("strSelComm"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			int selectedRate = SulRateNames.getActiveRateNameID();

			// Stops duplicates; for example, picking the rate with name ID 5 while a row with
			// mRateNameID 5 exists shows the message and adds nothing.
			foreach (AccountRatesInfo ari in mAccountRates.AgentRates)
			{
				if (ari.mRateNameID == selectedRate)
				{
					MessageBox.Show(this, "The selected rate has already been added.", "semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
				
			// New rates start with agent rate ID -1, not default and not deducted from the
			// deposit.
			AccountRatesInfo accountRatesInfo = new AccountRatesInfo();
			accountRatesInfo.mAgentRateID = -1;
			accountRatesInfo.mAccountID = mAccount.accountID;
			accountRatesInfo.mRateNameID = SulRateNames.getActiveRateNameID();
			accountRatesInfo.mCommDeducted = false;
			accountRatesInfo.mIsDefaultRate = false;
			double commission;
			// double.TryParse uses the current culture, so "7.5" gives 7.5 and text such as "abc"
			// shows the commission message.
			if (!double.TryParse(CommissionTextBox.Text, out commission))
			{
				MessageBox.Show (this, SdlResources.getValue("strSelComm"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			accountRatesInfo.mCommission = commission;
					
			// AccountID is set before the insert and again after it, because InsertAccountRates
			// takes mAccountRates by ref and may return a different object.
			mAccountRates.AccountID = mAccount.accountID;
					
			// Saving and refreshing happen only when the insert reports success.
			if (SdlDB.DBServer.InsertAccountRates(ref mAccountRates, accountRatesInfo))
			{
				mAccountRates.AccountID = mAccount.accountID;
						
				SdlDB.DBServer.SaveAccountRates(ref mAccountRates);	
				refreshRates();
			}
		}

		/// <summary>
		/// Handles the Click event of the RemoveRateButton control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void RemoveRateButton_Click(object sender, System.EventArgs e)
		{
			// An empty table shows the no-item message instead of reading a current row.
			if (mRatesDataTable.Rows.Count > 0)
			{
				// Column 0 is the hidden RateID column, holding the rate name ID of the current
				// grid row.
				int intSelectedID = Convert.ToInt32(RatesDataGrid[RatesDataGrid.CurrentRowIndex, 0].ToString());	
					
				// The rate with name ID 1, the one AddCustomRate keeps on every account, is never
				// removed; the click returns without a message.
				if (intSelectedID == 1)
					return;

				// Any reservation for this account that uses the rate blocks the removal.
				if (SdlDB.DBServer.CountRows("SdReservations", "WHERE RateNameID =" + intSelectedID.ToString() + " AND Other_AccountID =" + mAccount.accountID.ToString()) > 0)
				{
					MessageBox.Show (this, "Selected rate is currently linked to reservations. Rate may not be removed", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
						
				DialogResult dialogResult = MessageBox.Show(this, SdlResources.getValue("strRemSelRate"), "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (dialogResult == DialogResult.Yes)
				{
					if (intSelectedID > 0)
					{
						// The grid is rebuilt only when the database reports the rate was removed.
						if (SdlDB.DBServer.RemoveAccountRate(ref mAccountRates, intSelectedID))
							refreshRates();
					}
				}
			}
			else
			{
				MessageBox.Show(this, SdlResources.getValue("strNoItemSel"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Saves the account rate info.
		/// </summary>
		/// <returns></returns>
		public bool saveAccountRateInfo()
		{
			// Returns false when there is no account, no account type, a type without rate
			// details, or rates that were never loaded.
			if (mAccount == null || mAccount.AccountType == null || mAccount.AccountType.hasRateDetails == false)
				return false;
			else if (mAccountRates == null)
				return false;
			else if (mAccount.isActive == false)
			{
				// For an inactive account every rate is deleted instead of saved, using the
				// account ID stored in mAccountRates.
				if (SdlDB.DBServer.DeleteAllRatesFromAccount(mAccountRates.AccountID))
				{
					// The shared account cache is reloaded after any successful change so other
					// screens see it.
					SdlCache.Accounts = SdlDB.DBServer.LoadAllAccounts();
					return true;
				}
				else
					return false;
			}
			else if (SdlDB.DBServer.SaveAccountRates(ref mAccountRates))
			{
				SdlCache.Accounts = SdlDB.DBServer.LoadAllAccounts();
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Add new contact to an account, and links the contact to the account
		/// </summary>
		/// <param name="pAccount"></param>
		/// <returns>SdlContact ID of the new Contact</returns>
		public static int addNewContact(SdlAccount pAccount)
		{
			// Static, so it can be used without this control; the permission check here passes no
			// owner window.
			if (!SdlCache.ActiveUserMayExecute((int)UserAction.paContacts))
				return -1;

			SolberexContact frm = null;
			// The contact type follows the account type; agent accounts and any type not listed
			// get ACCOUNT_TYPE_CONTACT, employees get ACCOUNT_TYPE_AGENT, and private accounts get
			// ACCOUNT_TYPE_CUSTOMER.
			if (pAccount.accountTypeID == (int)AccountType.ACCOUNT_TYPE_AGENT)
			{
				frm = new SolberexContact((int)AccountType.ACCOUNT_TYPE_CONTACT, -1, pAccount.accountID);
			}
			else if (pAccount.accountTypeID == (int)AccountType.ACCOUNT_TYPE_SUPPLIER)
			{
				frm = new SolberexContact((int)AccountType.ACCOUNT_TYPE_SUPPLIER_CONTACT, -1, pAccount.accountID);	//supplier contact
			}
			else if (pAccount.accountTypeID == (int)AccountType.ACCOUNT_TYPE_BOAT)
			{
				frm = new SolberexContact((int)AccountType.ACCOUNT_TYPE_BOAT_CONTACT, -1, pAccount.accountID);
			}
			else if (pAccount.accountTypeID == (int)AccountType.ACCOUNT_TYPE_OPERATOR)
			{
				frm = new SolberexContact((int)AccountType.ACCOUNT_TYPE_FERRY_CONTACT, -1, pAccount.accountID);
			}
			else if (pAccount.accountTypeID == (int)AccountType.ACCOUNT_TYPE_AIRLINE)
			{
				frm = new SolberexContact((int)AccountType.ACCOUNT_TYPE_AIRLINE_CONTACT, -1, pAccount.accountID);
			}
			else if (pAccount.accountTypeID == (int)AccountType.ACCOUNT_TYPE_CRUISE)
			{
				frm = new SolberexContact((int)AccountType.ACCOUNT_TYPE_CRUISE_CONTACT, -1, pAccount.accountID);
			}
			else if (pAccount.accountTypeID == (int)AccountType.ACCOUNT_TYPE_RENTAL)
			{
				frm = new SolberexContact((int)AccountType.ACCOUNT_TYPE_RENTAL_CONTACT, -1, pAccount.accountID);
			}
			else if (pAccount.accountTypeID == (int)AccountType.ACCOUNT_TYPE_EMPLOYEE) //employee
			{
				frm = new SolberexContact((int)AccountType.ACCOUNT_TYPE_AGENT, -1, pAccount.accountID);
			}
			else if (pAccount.accountTypeID == (int)AccountType.ACCOUNT_TYPE_PRIVATE)
			{
				frm = new SolberexContact((int)AccountType.ACCOUNT_TYPE_CUSTOMER, -1, pAccount.accountID);
			}
			else
			{
				frm = new SolberexContact((int)AccountType.ACCOUNT_TYPE_CONTACT, -1, pAccount.accountID);
			}

			// Only an OK result links anything; for an unsaved account (ID -1) nothing is linked
			// and the method returns -1.
			if (frm.ShowDialog() == DialogResult.OK)
			{
				if (pAccount.accountID == -1)
				{
				}
				else
				{
					// Add contact to account.
					List<DBParam> paramList = new List<DBParam>();					
					DBParam AccountID = new DBParam();					
					AccountID.Name    = "@AccountID";
					AccountID.DBType  = DbType.Int32;
					// Both IDs go through SdlDB.SQLSetIdParm before being used as parameters.
					AccountID.Value   = SdlDB.SQLSetIdParm(pAccount.accountID);
					paramList.Add(AccountID);

					DBParam ContactID = new DBParam();					
					ContactID.Name    = "@ContactID";
					ContactID.DBType  = DbType.Int32;
					ContactID.Value   = SdlDB.SQLSetIdParm(frm.ContactID);
					paramList.Add(ContactID);

					int numRec = SdlDB.DBServer.SetDataSet2("UPDATE " + SdlCache.GetSharedTableName("SdContacts") + " set AccountID = @AccountID WHERE ContactID = @ContactID", paramList);
					// The account is reloaded after the link is written, and the new contact's ID
					// is returned to the caller.
					SdlDB.DBServer.ReloadAccount();						
					return frm.ContactID;
				}
			}

			return -1;
		}

		/// <summary>
		/// Handles the Click event of the button1 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// The rights are checked here with this control as owner, and checked again inside
			// addNewContact.
			if (!SdlCache.ActiveUserMayExecute((int)UserAction.paContacts, this))
				return;

			// The list is refreshed only when a contact was actually created and linked, that is,
			// when the returned ID is positive.
			if (addNewContact(mAccount) > 0)
			{
				refreshContacts();
			}
		}

		/// <summary>
		/// Unchecking clears the VAT number in both the box and the account, so a stale number is
		/// not kept. The box is then enabled to match the checkbox, and SulValidateText.showEnabled
		/// updates it for its new state.
		/// </summary>
		private void TaxCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (!TaxCheckBox.Checked)
			{
				textBox_VatRegNo.Text = "";
				mAccount.VATRegNumber = string.Empty;
			}
			textBox_VatRegNo.Enabled = TaxCheckBox.Checked;
			SulValidateText.showEnabled(textBox_VatRegNo,true);
		}

		/// <summary>
		/// Adds every active, non-internet rate name that is not yet on the account, with zero
		/// commission, then saves once and rebuilds the grid.
		/// </summary>
		private void AddAllRatesButton_Click(object sender, System.EventArgs e)
		{
			// One instance is reused, and all its fields are overwritten before each insert.
			AccountRatesInfo accountRatesInfo = new AccountRatesInfo();
				
			if (SdlCache.RateNames != null)
			{
				foreach(SdhRateName rn in SdlCache.RateNames)
				{
					if (rn.IsActive)
					{
                        if (!rn.IsInternet)
						{
							bool blnFoundRateOnAccount = false;

							// Checks the rate is not already on the account; for example, if name
							// IDs 1 and 4 are present, only the other active rates are inserted.
							foreach (AccountRatesInfo ari in mAccountRates.AgentRates)
							{
								if (ari.mRateNameID == rn.RateNameID)
								{
									blnFoundRateOnAccount = true;
									break;
								}
							}

							if (blnFoundRateOnAccount)
                                continue;
                            
							accountRatesInfo.mAgentRateID = -1;
							accountRatesInfo.mAccountID = mAccount.accountID;
							accountRatesInfo.mRateNameID = rn.RateNameID;
							accountRatesInfo.mCommDeducted = false;
							accountRatesInfo.mCommission = 0;
							accountRatesInfo.mIsDefaultRate = false;
									
							mAccountRates.AccountID = mAccount.accountID;
									
							SdlDB.DBServer.InsertAccountRates(ref mAccountRates, accountRatesInfo);
						}
					}
				}
			}
				
			// Saving and refreshing run even when SdlCache.RateNames was null and nothing was
			// inserted.
			if (mAccountRates != null)
			{
				mAccountRates.AccountID = mAccount.accountID; 
						
				SdlDB.DBServer.SaveAccountRates(ref mAccountRates);	
				this.refreshRates();
			}
		}
         
		/// <summary>
		/// Builds the table columns, the grid column styles and the view once. The guard below
		/// makes later calls do nothing, so columns and styles are never added twice.
		/// </summary>
		private void createRatesGridColumns()
		{
			if (mRatesDataTable.Columns.Count > 0)
				return;

			mRatesDataTable.Columns.Add(new DataColumn("RateID",					typeof(int)));
			mRatesDataTable.Columns.Add(new DataColumn("Name",						typeof(String)));
			mRatesDataTable.Columns.Add(new DataColumn("Default",					typeof(bool)));
			mRatesDataTable.Columns.Add(new DataColumn("Deducted from Deposit",		typeof(bool)));
			mRatesDataTable.Columns.Add(new DataColumn("Commission",				typeof(Double)));

			// New Default cells start false rather than DBNull.
			mRatesDataTable.Columns["Default"].DefaultValue = false;

			String colName;

			// RateID Column.
			colName = "RateID";
			DataGridColumnStyle RateIDTextColumnStyle = new DataGridTextBoxColumn();

			if(RateIDTextColumnStyle != null)
			{
				RateIDTextColumnStyle.MappingName	=	RateIDTextColumnStyle.HeaderText	= colName;
				RateIDTextColumnStyle.ReadOnly		=	true;
				// Width 0 hides the RateID column while keeping it as column 0, which
				// RatesDataGrid[row, 0] reads.
				RateIDTextColumnStyle.Width			=	0;
				mRatesTableStyle.GridColumnStyles.Add(RateIDTextColumnStyle);
			}

			// Name Column.
			colName = "Name";
			DataGridColumnStyle NameTextColumnStyle = new DataGridTextBoxColumn();

			if(NameTextColumnStyle != null)
			{
				NameTextColumnStyle.MappingName		=	NameTextColumnStyle.HeaderText		= colName;
				NameTextColumnStyle.ReadOnly		=	true;
				NameTextColumnStyle.Width			=	165;
				mRatesTableStyle.GridColumnStyles.Add(NameTextColumnStyle);
			}

			// Default Column
			colName = "Default";
			SulRadioButtonColumn DefaultRadioColumnStyle = new SulRadioButtonColumn();

			if(DefaultRadioColumnStyle != null)
			{
				DefaultRadioColumnStyle.MappingName		=	DefaultRadioColumnStyle.HeaderText	=	colName;
				DefaultRadioColumnStyle.ReadOnly		=	false;
				DefaultRadioColumnStyle.Width			=	60;
				DefaultRadioColumnStyle.Alignment		=	HorizontalAlignment.Center;
				// ColumnNumber 2 is the position of the Default column in the table; clicks on its
				// radio buttons go to DefaultRadioColumnStyle_Click.
				DefaultRadioColumnStyle.ColumnNumber	=	2;
				DefaultRadioColumnStyle.Click			+=	this.DefaultRadioColumnStyle_Click;

				mRatesTableStyle.GridColumnStyles.Add(DefaultRadioColumnStyle);
			}

			// Deducted from Deposit Column
			colName = "Deducted from Deposit";
			// This is column 3, the one RatesDataGrid_CurrentCellChanged toggles when the user
			// enters it.
			DataGridColumnStyle DepCommDeductCheckBoxColumnStyle = new DataGridBoolColumn();

			if(DepCommDeductCheckBoxColumnStyle != null)
			{
				DepCommDeductCheckBoxColumnStyle.MappingName	=	DepCommDeductCheckBoxColumnStyle.HeaderText	= colName;
				DepCommDeductCheckBoxColumnStyle.Alignment		=	HorizontalAlignment.Center;
				DepCommDeductCheckBoxColumnStyle.ReadOnly		=	false;
				DepCommDeductCheckBoxColumnStyle.Width			=	130;
				mRatesTableStyle.GridColumnStyles.Add(DepCommDeductCheckBoxColumnStyle);
			}

			// Commission Column
			colName = "Commission";
			DataGridColumnStyle CommissionTextColumnStyle = new DataGridTextBoxColumn();

			if(CommissionTextColumnStyle != null)
			{
				CommissionTextColumnStyle.MappingName	=	CommissionTextColumnStyle.HeaderText	= colName;
				// Commission is the only editable text column; its edits reach the database
				// through saveAllRates when the grid loses focus.
				CommissionTextColumnStyle.ReadOnly		=	false;
				CommissionTextColumnStyle.Width			=	75;
				mRatesTableStyle.GridColumnStyles.Add(CommissionTextColumnStyle);
			}


			RatesDataGrid.TableStyles.Add (mRatesTableStyle);


			//--Create Dataview for display--
			mRatesDataView = new DataView(mRatesDataTable);
			mRatesDataView.AllowDelete = false;
			mRatesDataView.AllowNew = false;
		}

		/// <summary>
		/// Keeps exactly one default rate. For example, with three rows, clicking the radio button
		/// in row 1 leaves Default as false, true, false. mIgnoreRateEvents is held true throughout
		/// so the cell-change handler does not also toggle the Deducted column.
		/// </summary>
		private void DefaultRadioColumnStyle_Click( RadioButtonColumnEventArgs e)
		{
			mIgnoreRateEvents = true;

			deselectAll();

			// Get the item that's being updated.
			this.BindingContext[mRatesDataView].Position = e.RowIndex;

			// The binding position is moved to the clicked row first, so Current is that row;
			// EndCurrentEdit then commits the change.
			System.Data.DataRowView updateRatesRow	=	(System.Data.DataRowView) this.BindingContext[mRatesDataView].Current;
			updateRatesRow["Default"]				=	true;

			this.BindingContext[mRatesDataView].EndCurrentEdit();

			mIgnoreRateEvents	=	false;
		}

		/// <summary>
		/// Sets the Default column to false in every row and leaves the other four values as they
		/// were; the same array is refilled for each row.
		/// </summary>
		private void deselectAll()
		{
			object [] tmpRateData = new object[5];

			if (mRatesDataTable.Rows.Count > 0)
			{
				foreach (DataRow dr in mRatesDataTable.Rows)
				{
					tmpRateData[0] = dr.ItemArray[0];
					tmpRateData[1] = dr.ItemArray[1];
					tmpRateData[2] = false;
					tmpRateData[3] = dr.ItemArray[3];
					tmpRateData[4] = dr.ItemArray[4];

					dr.ItemArray = tmpRateData;
				}
			}
		}

		/// <summary>
		/// Rebuilds mRatesDataTable from mAccountRates. When SdlCache.RateNames is null, the grid
		/// is just bound to an empty table.
		/// </summary>
		private void refreshRates()
		{
			object [] tmpRateData = null;

			if (SdlCache.RateNames == null)
			{
				RatesDataGrid.DataSource = null;
				mRatesDataTable.Rows.Clear();
				RatesDataGrid.DataSource = mRatesDataTable;
				RatesDataGrid.SetDataBinding(mRatesDataView, "");
			}
			else
			{
				// Ensures the rate with name ID 1 is on the account, adding and saving it through
				// AddCustomRate when it is missing or when there are no rates at all.
				if (mAccountRates == null)
					mAccountRates = SdlDB.DBServer.LoadAllAccountRates(mAccount.accountID);

				if (mAccountRates.AgentRates == null)
					AddCustomRate();
				else if (!SdlDB.DBServer.RateOnAccount(mAccountRates, 1))
					AddCustomRate();

				// DataSource is cleared before the rows are, so the grid does not react to each
				// cleared and added row.
				RatesDataGrid.DataSource = null;
				mRatesDataTable.Rows.Clear();

				foreach (AccountRatesInfo ari in mAccountRates.AgentRates)
				{
					tmpRateData = new object[5];
					tmpRateData[0] = ari.mRateNameID;
					// The name stays empty when no cached rate name matches the ID.
					tmpRateData[1] = "";
					tmpRateData[2] = ari.mIsDefaultRate;
					tmpRateData[3] = ari.mCommDeducted;
					tmpRateData[4] = ari.mCommission;

					if (SdlCache.RateNames != null)
					{
						foreach (SdhRateName sdhRate in SdlCache.RateNames)
						{
							if (ari.mRateNameID == sdhRate.RateNameID)
							{
								tmpRateData[1] = sdhRate.Name;
								break;
							}
						}
					}
					
					fillRateGrid(tmpRateData);
				}

				RatesDataGrid.DataSource = mRatesDataTable;
				RatesDataGrid.SetDataBinding(mRatesDataView, "");

				// The Remove button state follows the first row here;
				// RatesDataGrid_CurrentCellChanged updates it as the user moves between rows.
				if (mRatesDataTable.Rows.Count > 0)
				{
					int rateNameId = Convert.ToInt32(mRatesDataTable.Rows[0].ItemArray[0]);
						
					if (rateNameId == 1)
						RemoveRateButton.Enabled = false;
					else
						RemoveRateButton.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Adds the rate with name ID 1 with zero commission and no default, then saves; callers
		/// must have loaded mAccountRates first.
		/// </summary>
		private void AddCustomRate()
		{
			AccountRatesInfo accountRatesInfo = new AccountRatesInfo();
			accountRatesInfo.mAgentRateID = -1;
			accountRatesInfo.mAccountID = mAccount.accountID;
			accountRatesInfo.mRateNameID = 1;
			accountRatesInfo.mCommDeducted = false;
			accountRatesInfo.mCommission = 0;
			accountRatesInfo.mIsDefaultRate = false;
					
			mAccountRates.AccountID = mAccount.accountID;
					
			if (SdlDB.DBServer.InsertAccountRates(ref mAccountRates, accountRatesInfo))
			{
				mAccountRates.AccountID = mAccount.accountID;
						
				SdlDB.DBServer.SaveAccountRates(ref mAccountRates);
			}
		}

		/// <summary>
		/// Values are added in table column order, and the name is trimmed before it is stored.
		/// </summary>
		private void fillRateGrid(object [] pRateInfo)
		{
			mRatesDataTable.Rows.Add( new object[5] { pRateInfo[0], pRateInfo[1].ToString().Trim(), pRateInfo[2], pRateInfo[3], pRateInfo[4] } );
		}

		/// <summary>
		/// Ends the edit on every column of the current row without aborting it, so a typed value
		/// is committed to the table before the Leave event saves.
		/// </summary>
		private void RatesDataGrid_MouseLeave(object sender, System.EventArgs e)
		{
			foreach (DataGridColumnStyle ColumnStyle in RatesDataGrid.TableStyles[0].GridColumnStyles)
			{
				RatesDataGrid.EndEdit(ColumnStyle, RatesDataGrid.CurrentRowIndex, false);
			}
		}

		/// <summary>
		/// Leaving the grid writes all rows back to the database.
		/// </summary>
		private void RatesDataGrid_Leave(object sender, System.EventArgs e)
		{
			saveAllRates();
		}

		/// <summary>
		/// Saves the all rates.
		/// </summary>
		private void saveAllRates()
		{
			// Replaces DBNull in the Deducted column first, so the conversions below never meet
			// DBNull there.
			checkValues();

			AccountRatesInfo accountRatesInfo = new AccountRatesInfo();
				
			if (mRatesDataTable.Rows.Count > 0)
			{
				// An unsaved account (ID 0 or below) is saved first so the rates can be stored
				// under a real account ID.
				if ((mAccount != null) && (mAccount.accountID <= 0))
					if (SdlDB.DBServer.SaveAccount(ref mAccount, SdlCache.ActiveUserID))
					   SdlCache.Accounts = SdlDB.DBServer.LoadAllAccounts();

				// mAccountRates is replaced by the result of loading rates for ID -1, then every
				// grid row is inserted into it.
				mAccountRates = SdlDB.DBServer.LoadAllAccountRates(-1);
				
				foreach (DataRow dr in mRatesDataTable.Rows)
				{
					// Rows without a RateID are skipped.
					if (dr.ItemArray[0] == System.DBNull.Value) 
						continue;
					
					accountRatesInfo.mAgentRateID = -1;
					accountRatesInfo.mAccountID = mAccount.accountID;
					accountRatesInfo.mRateNameID = Convert.ToInt32(dr.ItemArray[0].ToString());
					accountRatesInfo.mIsDefaultRate = (bool)dr.ItemArray[2];
					accountRatesInfo.mCommDeducted = Convert.ToBoolean(dr.ItemArray[3].ToString());
					// Values go through ToString before conversion; for example, a commission of
					// 7.5 becomes "7.5" and then 7.5.
					accountRatesInfo.mCommission = Convert.ToDouble(dr.ItemArray[4].ToString());
							
					mAccountRates.AccountID = mAccount.accountID;
							
					SdlDB.DBServer.InsertAccountRates(ref mAccountRates, accountRatesInfo);
				}
						
				SdlDB.DBServer.SaveAccountRates(ref mAccountRates);	
				// refreshRates rebuilds the table, so the current row index is kept and restored;
				// for example, row 3 stays selected.
				int selRow = RatesDataGrid.CurrentRowIndex;
				this.refreshRates();
				RatesDataGrid.CurrentRowIndex = selRow;
			}
		}

		/// <summary>
		/// Only rows whose Deducted value is DBNull are rewritten; all other rows keep their
		/// values.
		/// </summary>
		private void checkValues()
		{
			object [] tmpRateData = new object[5];

			/** Ensure that the "Deduct from Dep" check box is not DBNull before saving.
			 *  Check if DBNull, force it to false.
			 */

			if (mRatesDataTable.Rows.Count > 0)
			{
				foreach (DataRow dr in mRatesDataTable.Rows)
				{
					if (dr.ItemArray[3] == System.DBNull.Value)
					{
						tmpRateData[0] = dr.ItemArray[0];
						tmpRateData[1] = dr.ItemArray[1];
						tmpRateData[2] = dr.ItemArray[2];
						tmpRateData[3] = false;
						tmpRateData[4] = dr.ItemArray[4];

						dr.ItemArray = tmpRateData;
					}
				}
			}
		}

		/// <summary>
		/// First sets the Remove button from the current row's rate name ID. Then, unless
		/// mIgnoreRateEvents is set, entering column 3 (Deducted from Deposit) toggles that cell:
		/// DBNull or true becomes false, and false becomes true.
		/// </summary>
		private void RatesDataGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if (mRatesDataTable.Rows.Count > 0)
			{
				int intSelectedID = Convert.ToInt32(RatesDataGrid[RatesDataGrid.CurrentRowIndex, 0].ToString());
					
				if (intSelectedID == 1)
					RemoveRateButton.Enabled = false;
				else
					RemoveRateButton.Enabled = true;
			}

			DataGrid dataGrid = ((DataGrid)sender);
			object [] tmpRateData = new object[5];				// load temp array with data of a row
			// The row is read before the ignore check, but nothing is written when the check
			// returns.
			int selRow = dataGrid.CurrentCell.RowNumber;
				
			if (mIgnoreRateEvents)
				return;
				
			// Any column other than 3 leaves the row unchanged.
			if (dataGrid.CurrentCell.ColumnNumber != 3)
				return;
				
			if (dataGrid.CurrentCell.ColumnNumber == 3)
			{
				tmpRateData[0] = mRatesDataTable.Rows[selRow].ItemArray[0];
				tmpRateData[1] = mRatesDataTable.Rows[selRow].ItemArray[1];
				tmpRateData[2] = mRatesDataTable.Rows[selRow].ItemArray[2];

				if (mRatesDataTable.Rows[selRow].ItemArray[3] == System.DBNull.Value)
				{
					tmpRateData[3] = false;
				}
				else if ((bool)mRatesDataTable.Rows[selRow].ItemArray[3])
				{
					tmpRateData[3] = false;
				}
				else if (!(bool)mRatesDataTable.Rows[selRow].ItemArray[3])
				{
					tmpRateData[3] = true;
				}
				else
				{
					tmpRateData[3] = mRatesDataTable.Rows[selRow].ItemArray[3];
				}
					
				tmpRateData[4] = mRatesDataTable.Rows[selRow].ItemArray[4];
			}

			// Writes the row back with the toggled value; for example, entering a false Deducted
			// cell makes it true, and entering it again makes it false.
			mRatesDataTable.Rows[selRow].ItemArray = tmpRateData;
		}

		/// <summary>
		/// Populates the responsible person combo box; Sets the default to the logged in user
		/// </summary>
		private void PopulateresponsiblePersonComboBox()
		{
			// With no user cache the combo stays as it was and no responsible person is shown.
			if (SdlCache.Users == null)
				return;

			comboBoxResponsiblePerson.BeginUpdate();
			comboBoxResponsiblePerson.Items.Clear();

			ComboItem comboItem;
			// Only active users are listed. The local struct is reused, but each Add stores a
			// boxed copy, so later changes to it do not alter items already added.
			foreach (var user in SdlCache.Users.Where(user => user.IsActive))
			{
				comboItem.Text = SdlCache.DisplayName(user.UserID);
				comboItem.TagID = user.UserID;

				comboBoxResponsiblePerson.Items.Add(comboItem);

				// Struct equality lets SelectedItem find the item just added. This raises
				// SelectedIndexChanged, which writes the same ID back; if the responsible user is
				// inactive or missing, nothing is selected.
				if (comboItem.TagID == mAccount.ResponsibleUserID)
					comboBoxResponsiblePerson.SelectedItem = comboItem;
			}
			comboBoxResponsiblePerson.EndUpdate();
		}

		/// <summary>
		/// Stores the picked user's ID in the in-memory account only; a cleared combo leaves the ID
		/// as it was.
		/// </summary>
		private void comboBoxResponsiblePerson_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxResponsiblePerson.SelectedItem == null)
				return;
			
			ComboItem comboItem = (ComboItem) comboBoxResponsiblePerson.SelectedItem;
			mAccount.ResponsibleUserID = comboItem.TagID;
		}

		/// <summary>
		/// Opens the contact form for the selected contact, or with -1 when nothing is selected;
		/// the list is not refreshed afterwards.
		/// </summary>
		private void listViewContacts_DoubleClick(object sender, EventArgs e)
		{
			SolberexContact frm = new SolberexContact(getSelectedContactID());
			frm.ShowDialog();
		}

		/// <summary>
		/// Pushes the account's current values into the bound controls once the control has loaded.
		/// </summary>
		private void SulAccount_Load(object sender, EventArgs e)
		{
			this.RefreshDataBindings();
		}

		/// <summary>
		/// Refreshes all the data bindings in the control
		/// </summary>
		protected void RefreshDataBindings()
		{
			// Loop through controls.
			foreach (Control ctrl in this.Controls)
				RefreshControlBindingsRecursive(ctrl);
		}


		/// <summary>
		/// Recursive function. Refreshes bindings for child controls.
		/// </summary>
		/// <param name="control">The control for which to refresh bindings.</param>
		private void RefreshControlBindingsRecursive(Control control)
		{
			// Refresh binding.
			foreach (Binding binding in control.DataBindings)
			{
				// Only Checked, Text and SelectedValue bindings are handled. Each bound account
				// property is read by reflection and written to the control property directly,
				// without the binding's formatting; for example, mAccount.name goes into
				// textBox_Name.Text.
				if (binding.PropertyName == "Checked"
					|| binding.PropertyName == "Text"
					|| binding.PropertyName == "SelectedValue")
				{
					// The empty catch means a property that is missing, null or of the wrong type
					// for one binding skips only that binding.
					try
					{
						// Bindings made through a BindingSource are unwrapped to reach the object
						// that holds the property.
						object dSource = (binding.DataSource is BindingSource) ? (binding.DataSource as BindingSource).DataSource : binding.DataSource;


						PropertyInfo propInfo;
						object ds;
						propInfo = dSource.GetType().GetProperty(binding.BindingMemberInfo.BindingMember);
						ds = propInfo.GetValue(dSource, null);
						
						propInfo = binding.Control.GetType().GetProperty(binding.PropertyName);
						propInfo.SetValue(binding.Control, ds, null);
					}
					catch
					{ ; }
				}
			}

			// Iterate child controls and refresh those.
			foreach (Control childCtrl in control.Controls)
				RefreshControlBindingsRecursive(childCtrl);
		}

        /// <summary>
        /// Disabling the group box also disables every employee option inside it.
        /// </summary>
        private void EmployeeAccCbx_CheckedChanged(object sender, EventArgs e)
        {
            this.EmployeeAccGroupBox.Enabled = this.EmployeeAccCbx.Checked;
        }

        /// <summary>
        /// Choosing cost price disables the rate picker and clears any picked rate back to -1.
        /// </summary>
        private void EmpAccUseCostPriceCbx_CheckedChanged(object sender, EventArgs e)
        {
            EmpAccSulRateName.Enabled = !EmpAccUseCostPriceCbx.Checked;
            if (EmpAccUseCostPriceCbx.Checked && EmpAccSulRateName.getActiveRateNameID() > 0)
                EmpAccSulRateName.SetActiveRateNameID(-1);
        }

        /// <summary>
        /// Empty or blank text becomes "0". That assignment raises this event again, but "0" has
        /// length 1, so it does not loop.
        /// </summary>
        private void EmpAccPercIncrementTxb_TextChanged(object sender, EventArgs e)
        {
            if (EmpAccPercIncrementTxb.Text.Trim().Length <= 0)
                EmpAccPercIncrementTxb.Text = "0";        
        }

		/// <summary>
		/// Unchecking disables the box and resets it to "0"; CreditLimit returns zero in that case
		/// anyway.
		/// </summary>
		private void HasCreditLimitCbx_CheckedChanged(object sender, EventArgs e)
		{
			if (HasCreditLimitCbx.Checked)
			{
				CreditLimitTxb.Enabled = true;
			}
			else
			{
				CreditLimitTxb.Enabled = false;
				CreditLimitTxb.Text = "0";
			}
		}
    }
}
