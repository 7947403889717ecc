/*
 * Edits one contact record in a modal Windows Forms dialog. A constructor loads or receives the
 * contact, and initialise snapshots its original values, builds the controls and data-binds most
 * of them straight to the shared mContact object. Other tabs fill themselves lazily when first
 * painted or selected. OK_Clicked copies the state of unbound controls back into mContact, logs
 * changed fields against a reservation, saves the contact with its photo, remarks and attribute
 * selections, and then rebinds. A separate path downloads and uploads undesirable-guest ("bilker")
 * data as binary-serialized objects through the PMS2WEB service, and that path needs the tab to
 * have loaded first.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using SdlBase;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;

namespace WelroVex
{
    /// <summary>
    /// Dialog form; every constructor ends in initialise, so the controls exist only after a
    /// constructor has passed the null-contact and database checks there.
    /// </summary>
    public class SolberexContact : FormTemplate
    {
		/// <summary>
		/// Id/description pair stored as a ComboBox item. ToString supplies the shown text. Because
		/// this is a struct, each Items.Add boxes a separate copy, so the loaders can safely reuse
		/// one local variable for every item.
		/// </summary>
		public struct ContactTextStruct {
			public int mID;
			public string mDesc;

			public override string ToString(){
				return this.mDesc;
			}
		}

        #region Declarations
        private SdlBase.SemperWCF.SdlVenueInfo mActiveVenue = SdlBase.SdlDB.DBServer.GetActiveVenue();
        private TextBox NameTextBox;
        private TextBox SurnameTextBox;
        private IContainer components;
        private TextBox textBox_NickName;
        private ComboBox TitleComboBox;
        private Label NameLabel;
        private Label SurnameLabel;
        private Label TitleLabel;
        private Button EmailButton;
        private CheckBox ActiveCheckBox;
        private CheckBox checkBox_BlackListed;
        private Label label1;
        private RadioButton radioButton_Female;
        private RadioButton radioButton_Male;
        private Button SMSButton;
        private Label label3;
        private Label label5;
        private ComboBox comboBox_AccountRelation;
        /// <summary>
        /// Profile classes, kept in the same order as listBox_Classes so that a list index maps
        /// straight to an entry here.
        /// </summary>
        private List<SdlBase.SemperWCF.SdlProfiles.profileClass> mClasses;
        /// <summary>
        /// Instances of the currently selected class, in the same order as listBox_Instances.
        /// </summary>
        private List<SdlBase.SemperWCF.SdlProfiles.profileInstance> mInstances;
        /// <summary>
        /// Attribute instance IDs as loaded from the database; they serve as the baseline passed
        /// alongside the working list when saving.
        /// </summary>
        private List<int> mCheckedInstances;
        private Label label11;
        private GroupBox GenderGroupBox;
        /// <summary>
        /// Working set of checked instance IDs across all classes, edited by the ItemCheck handler
        /// and used to pre-check items whenever a class is shown.
        /// </summary>
        private List<int> mDisplayCheckedInstances;
        /// <summary>
        /// Comment text at load time; after a successful save it is compared with the new comment
        /// to decide whether remarks are updated and an activity is logged.
        /// </summary>
        private string mOldSpecRequirements = string.Empty;
        /// <summary>
        /// Reused by both the bilker download and the upload path; each use replaces the stream
        /// with a new one.
        /// </summary>
        private MemoryStream memStream = null;
        private BinaryFormatter binFormatter = null;
        private Button button_SaveAndClose;
        private Button button_Cancel;
        private ContextMenu PictureContextMenu;
        private MenuItem AddMenuItem;
        private MenuItem RemoveMenuItem;
        private OpenFileDialog OpenFileDialog;
        private SharedUtils.SulAccounts SulAccounts;
        private ToolTip toolTipImage;
        private Button buttonNotes;
        private Button buttonAttachments;
       
        /// <summary>
        /// Stays -1 until OK_Clicked runs; it is then set from the contact's ID after SaveContact,
        /// which callers read through ContactID.
        /// </summary>
        private int mContactID = -1;
        public int ContactID { get { return this.mContactID; } }
        public SdlBase.SemperWCF.SdlContact Contact { get { return this.mContact; } }
        /// <summary>
        /// Pending contact photo. It is set from the stored image on load, or from a chosen file.
        /// Null at save time with an existing image ID causes that image to be deleted.
        /// </summary>
        private Bitmap mPhoto = null;
      
		private TabPage Attributes;
		private GroupBox groupBox4;
		private CheckedListBox listBox_Instances;
		private GroupBox groupBox3;
		private ListBox listBox_Classes;
		private TabPage UndesirablesTab;
        private GroupBox groupBox9;
        private PictureBox pictureBoxBilkerPhoto2;
        private GroupBox groupBox8;
        private PictureBox pictureBoxBilkerPhoto;
        private GroupBox groupBoxBilkers;
        private Button buttonUpload;
        private GroupBox groupBoxOffence;
        private RichTextBox richTextBoxOffenceDescription;
        private ComboBox comboBoxOffenceCategory;
        private Label label25;
        private TextBox textBoxCaseNumber;
        private Label label27;
        private Label label26;
        private GroupBox groupBoxAliases;
        private Label label20;
        private TextBox textBoxAlias1;
        private Label label21;
        private TextBox textBoxAlias2;
        private Label label22;
        private TextBox textBoxAlias3;
        private Label label23;
        private TextBox textBoxAlias5;
        private TextBox textBoxAlias4;
        private Label label24;
        /// <summary>
        /// Re-entrancy guard for listBox_Instances_ItemCheck: SetItemChecked inside the handler
        /// raises ItemCheck again, and this flag makes the nested call skip the uncheck step.
        /// </summary>
        private bool mRecur = false;
        private TabPage GuestHistoryTab;
        private SulReservationHistory SulReservationHistory;
        private TabPage AddressTab;
        private GroupBox groupBox2;
        private PictureBox pictureBox_Photo;
        private Label label_Lang2;
        private ComboBox language2ComboBox;
        private ComboBox languageComboBox;
        private Label label_Lang;
        private GroupBox groupBox_ContactMethods;
        private CheckBox checkBox_CellPhone;
        private CheckBox checkBox_WorkPhone;
        private CheckBox checkBox_Fax;
        private CheckBox checkBox_Mail;
        private CheckBox checkBox_HomePhone;
        private CheckBox checkBox_Email;
        private GroupBox AddressesGroupBox;
        private Label labelHome;
        private ComboBox ethnicityComboBox;
        private Label label10;
        private Label label7;
        private ComboBox religionComboBox;
        private Label labelWork;
        private TabPage GeneralTab;
        private Label ContactText2Label;
        private Label ContactText1Label;
        private ComboBox ContactText2ComboBox;
        private ComboBox ContactText1ComboBox;
        private GroupBox ContactGroupBox;
		private TextBox WorkTelTextBox;
        private TextBox WorkFaxTextBox;
        private TextBox HomeTelTextBox;
        private TextBox CelTextBox;
        private TextBox HomeFaxTextBox;
        private RadioButton radioButton_Cell;
        private RadioButton radioButton_Work;
        private SulEmailAddress sulEmailAddress1;
        private Label label4;
        private Label CellTelLabel;
        private Label WorkFaxLabel;

		/// <summary>
		/// Snapshot fields filled in initialise; OK_Clicked compares them with the edited contact
		/// to write one activity entry per changed field.
		/// </summary>
		private string mPostalCode = "";
		private string mTelNumberCell = "";
		private string mTelNumberHome = "";
		private string mTelNumberWork = "";
		private string mAddressHomeAddress = "";
		private string mAddressHomeCity = "";
		private string mAddressHomeCntry = "";
		private string mAddressHomeProv = "";
		private string mAddressHomeCode = "";
		private string mAddressWorkAddress = "";
		private string mAddressWorkCity = "";
		private string mAddressWorkCntry = "";
		private string mAddressWorkProv = "";
		private string mAddressWorkCode = "";
		private string mAddressPostalAddress = "";
		private string mAddressPostalCity = "";
		private string mAddressPostalCntry = "";
		private Label WorkTelLabel;
        private Label HomeFaxLabel;
        private Label HomeTelLabel;
        private RadioButton radioButton_Home;
        private TextBox ContactIDTextBox;
        private TextBox IDTextBox;
        private TextBox PassportTextBox;
        private SdlBase.SemperWCF.SdlContact mContact;
        private Label ContactIDNo;
        private GroupBox UserDetailsGroupBox;
        private Label labelPostal;
        private Label label6;
        private TextBox textBox_CarReg2;
        private TextBox textBox_CarReg;
        private Label label2;
        /// <summary>
        /// Lazy-init guards; both are reset in initialise and set once their tab has built its
        /// content.
        /// </summary>
        private bool mAddressInitialised = false;
        private bool mAttributesInitialised = false;
        private DateTimePicker BirthdayPicker;
        private ComboBox ComboBox_Country;
        private Label NationalityLabel;
        private Label BirthdayLabel;
        private DateTimePicker dateTimePicker_Anniversary;
        private Label label9;
        private TextBox textBox_Comment;
        private Label label_Comment;
        private GroupBox groupBox_UserDetails;
        private GroupBox statusCommentGroupBox;
        private Label label12;
        private TextBox statusCommentTextBox;
        private ComboBox statusComboBox;
        private Label label8;
        private Label label13;
        private Label IDLabel;
        private TabControl ContactsTabControl;
        private TabPage Surveys;
        private SulSurveys SulSurveys;
        /// <summary>
        /// Reservation to log field changes against; it stays -1 unless the reservation constructor
        /// gets a positive ID, and in that case no change activities are written.
        /// </summary>
        private int mResID = -1;
        private string mFirstname = "";
        private string mLastname = "";
        private string mEmailAddress = "";
        /// <summary>
        /// When true, initialise opens the Surveys tab first; it is forced false if the user lacks
        /// permission 405.
        /// </summary>
        private bool mShowSurveyTab = false;
        private Label UploadLabel;
        private CheckBox BlockFromPOSCheckBox;
        /// <summary>
        /// Picture box that the context menu was opened on; the Add and Remove menu items act on
        /// it.
        /// </summary>
        private PictureBox mPictureBox = null;
        private Button TypeButton;
        private GroupBox groupBoxFilter;
        private Button buttonFilter;
        private Label labelFilterTo;
        private Label labelFilterFrom;
        private DateTimePicker dateTimePickerFilterTo;
        private DateTimePicker dateTimePickerFilterFrom;
        private CheckBox checkBoxGuestConsent;
        /// <summary>
        /// Set before the download starts so re-selecting the tab does not download again; reset
        /// only when the download throws.
        /// </summary>
        private bool mBilkerLoaded = false;
        /// <summary>
        /// Downloaded undesirable record. The bilker photo menu actions and buttonUpload use it
        /// only when it is non-null.
        /// </summary>
        private SPMS2CRS.SdlBilkers mBilker = null;
        private TabPage tabPageBuyerDetails;
        private TextBox textBoxBuyerLPONumber;
        private Label labelBuyerLPONumber;
        private TextBox textBoxBuyerAddress;
        private Label labelBuyerAddress;
        private TextBox textBoxBuyerTaxAccName;
        private Label labelBuyerTaxAccName;
        private TextBox textBoxBuyerRegName;
        private Label labelBuyerRegName;
        private TextBox textBoxBuyerTPIN;
        private Label labelBuyerTPIN;
        /// <summary>
        /// Which image slot the context menu targets, so that FileOk and Remove update the matching
        /// bitmap field.
        /// </summary>
        private imageType mImageType;
        #endregion

        #region Constructors
   
        /// <summary>
        /// Edits a contact object supplied by the caller; bindings write into that same object.
        /// </summary>
        public SolberexContact(SdlBase.SemperWCF.SdlContact contact)
        {
            initialise(contact);
        }
    
        /// <summary>
        /// Loads the contact by ID from the server, then builds the form around it.
        /// </summary>
        public SolberexContact(int contactID)
        {
            SdlBase.SemperWCF.SdlContact contact = SdlDB.DBServer.LoadContact(contactID);
            initialise(contact);  
		}

        /// <summary>
        /// Same as loading by ID, then puts the cursor in the field named by pFocusOnField. The
        /// names match contact property names, and an unknown name leaves the focus unchanged.
        /// </summary>
        public SolberexContact(int contactID, string pFocusOnField)
        {
            SdlBase.SemperWCF.SdlContact contact = SdlDB.DBServer.LoadContact(contactID);
            initialise(contact);

            switch (pFocusOnField)
            {
                case "Firstname":
                    this.NameTextBox.Focus();
                    this.NameTextBox.Select();
                    break;
                case "Lastname":
                    this.SurnameTextBox.Focus();
                    this.SurnameTextBox.Select();
                    break;
                case "EmailAddress":
                    this.sulEmailAddress1.Focus();
                    this.sulEmailAddress1.Select();
                    break;
                case "TelNumberCell":
                    this.CelTextBox.Focus();
                    this.CelTextBox.Select();
                    break;
                case "TelNumberWork":
                    this.WorkTelTextBox.Focus();
                    this.WorkTelTextBox.Select();
                    break;
                case "TelNumberHome":
                    this.HomeTelTextBox.Focus();
                    this.HomeTelTextBox.Select();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Loads the contact by ID and remembers a positive reservation ID so that OK_Clicked logs
        /// field changes against that reservation.
        /// </summary>
        public SolberexContact(int contactID, SdlBase.SemperWCF.SdhReservation res)
        {
            SdlBase.SemperWCF.SdlContact contact = SdlDB.DBServer.LoadContact(contactID);
            if (res != null)
            {
                // Only positive IDs are kept; a null or unsaved reservation leaves mResID at -1.
                if (res.ReservationID > 0)
                    mResID = Convert.ToInt32(res.ReservationID);
            }
            initialise(contact);
        }

        /// <summary>
        /// Flag is stored before initialise because initialise reads it to pick the starting tab.
        /// </summary>
        public SolberexContact(int contactID, bool pShowSurveyTab)
        {
            SdlBase.SemperWCF.SdlContact contact = SdlDB.DBServer.LoadContact(contactID);
            this.mShowSurveyTab = pShowSurveyTab;
            initialise(contact);
        }

        /// <summary>
        /// Overrides the loaded contact's type only for positive type IDs; zero or negative keeps
        /// the stored type.
        /// </summary>
        public SolberexContact(int contactTypeID, int contactID)
        {
            SdlBase.SemperWCF.SdlContact contact = SdlDB.DBServer.LoadContact(contactID);
            if (contactTypeID > 0)
                contact.ContactTypeID = contactTypeID;
            initialise(contact);
        }

        /// <summary>
        /// Type and account are overridden only for positive values, so callers pass 0 or -1 to
        /// keep what was loaded.
        /// </summary>
        public SolberexContact(int contactTypeID, int contactID, int accountID)
        {
            SdlBase.SemperWCF.SdlContact contact = SdlDB.DBServer.LoadContact(contactID);
            if (contactTypeID > 0)
                contact.ContactTypeID = contactTypeID;
            if (accountID > 0)
                contact.accountID = accountID;
            initialise(contact);
        }

        /// <summary>
        /// Firstname and lastname are replaced by the trimmed arguments only when they are not
        /// blank; for example, "  Ann " becomes "Ann", while "   " keeps the loaded name.
        /// </summary>
        public SolberexContact(int contactTypeID, int contactID, string firstName, string lastName)
        {
            SdlBase.SemperWCF.SdlContact contact = SdlDB.DBServer.LoadContact(contactID);
            if (contactTypeID > 0)
                contact.ContactTypeID = contactTypeID;
            if (firstName.Trim() != "")
                contact.Firstname = firstName.Trim();
            if (lastName.Trim() != "")
                contact.Lastname = lastName.Trim();
            initialise(contact);
        }
        #endregion

        #region BuildContact

        /// <summary>
        /// Builds the form for one contact. It returns false either before the controls are created
        /// (null contact) or before they are filled (no database). Otherwise it snapshots the
        /// values, creates the controls, binds them and returns true. The order matters:
        /// InitializeComponent must run before any control is touched.
        /// </summary>
        private bool initialise(SdlBase.SemperWCF.SdlContact contact)
        {
            mAddressInitialised = false;
            mAttributesInitialised = false;

            mContact = contact;

            // A null contact returns here, before InitializeComponent, so no controls are created
            // at all.
            if (mContact == null) return false;

			//Get once per session for all contacts
			mFirstname = mContact.Firstname;
			// These copies are the "before" values that OK_Clicked compares against after the user
			// edits the bound contact.
			mLastname = mContact.Lastname;
			mEmailAddress = mContact.EmailAddress;
			mTelNumberCell = mContact.TelNumberCell;
			mOldSpecRequirements = mContact.Comment;

			//Get once per session for prospects
			mPostalCode = mContact.AddressPostalCode;
			mTelNumberHome = mContact.TelNumberHome;
			mTelNumberWork = mContact.TelNumberWork;
			mAddressHomeAddress = mContact.AddressHomeAddress;
			mAddressHomeCity = mContact.AddressHomeCity;
			mAddressHomeCntry = mContact.AddressHomeCntry;
			mAddressHomeProv = mContact.AddressHomeProv;
			mAddressHomeCode = mContact.AddressHomeCode;
			mAddressWorkAddress = mContact.AddressWorkAddress;
			mAddressWorkCity = mContact.AddressWorkCity;
			mAddressWorkCntry = mContact.AddressWorkCntry;
			mAddressWorkProv = mContact.AddressWorkProv;
			mAddressWorkCode = mContact.AddressWorkCode;
			mAddressPostalAddress = mContact.AddressPostalAddress;
			mAddressPostalCity = mContact.AddressPostalCity;
			mAddressPostalCntry = mContact.AddressPostalCntry;

                // Warns about a red-flagged contact as soon as it is loaded, before the form's
                // controls are created.
                if (mContact.RedFlag == true)
                MessageBox.Show(this, SdlResources.getValue("strGuestBlack"), SdlResources.getValue("strBlackList"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Required for Windows Form Designer support
            InitializeComponent();

            // check whether the database is open
            if (!SdlDB.Active) return false;

            // Default height without the survey filter strip; the tab-change handler switches
            // between this and 722.
            this.Size = new System.Drawing.Size(this.Width, 637);
            groupBoxFilter.Visible = groupBoxFilter.Enabled = false;

            // Chooses the paper-clip icon that shows whether any attachment exists for this
            // contact.
            buttonAttachments.Image = SdlDB.DBServer.AttachmentExist(-1,-1,contact.ContactID) ? global::WelroVex.Properties.Resources.attachment___present_16_x_16 : global::WelroVex.Properties.Resources.attachment_16_x_16;

            // A negative ContactID marks an unsaved contact: e-mail and SMS are disabled, and the
            // ID box shows "<new>".
            if (mContact.ContactID < 0)
            {
                this.EmailButton.Enabled = false;
                this.SMSButton.Enabled = false;
                ContactIDTextBox.Text = "<new>";
                this.Text = "New " + mContact.ContactType.name;
            }
            else
            {
               // The Notes button is coloured red when notes already exist for this contact.
               if (SdlDB.DBServer.NoteExist(mContact.ContactID, SdlBase.SemperWCF.Enums.NoteEntity.Contact))
                    buttonNotes.ForeColor = System.Drawing.Color.Red;

                this.EmailButton.Enabled = true;
                this.SMSButton.Enabled = true;
                ContactIDTextBox.Text = mContact.ContactID.ToString();
                this.Text = "Editing " + mContact.ContactType.name + " '" + SdlCache.DisplayName(mContact) + "'";
            }

            // messages, faxes on flags
            this.checkBox_Email.Checked = (mContact.ContactFlag & 0x01) != 0;
            this.checkBox_Fax.Checked = (mContact.ContactFlag & 0x20) != 0;
            this.checkBox_Mail.Checked = (mContact.ContactFlag & 0x02) != 0;
            this.checkBox_HomePhone.Checked = (mContact.ContactFlag & 0x04) != 0;
            this.checkBox_WorkPhone.Checked = (mContact.ContactFlag & 0x08) != 0;
            this.checkBox_CellPhone.Checked = (mContact.ContactFlag & 0x10) != 0;


            // The first language uses the shared DataBind helper. The second language is filled by
            // hand, and its selection is written back by the SelectionChangeCommitted handler
            // rather than by a binding.
            SdlCache.DataBind(languageComboBox, SdlCache.LuLookupLanguages.list, mContact, "language");
            language2ComboBox.BeginUpdate();
            language2ComboBox.Items.Clear();
            SdlBase.SemperWCF.SdlLookupElement tmpEle;
            foreach (SdlBase.SemperWCF.SdlLookupElement item in SdlCache.LuLookupLanguages.list)
            {
                tmpEle = item;
                language2ComboBox.Items.Add(tmpEle);
                // Selects the lookup entry whose ID equals the contact's stored second language;
                // if none matches, nothing is selected.
                if (item.ID == mContact.secondLanguage)
                {
                    language2ComboBox.SelectedItem = tmpEle;
                }
            }
            language2ComboBox.EndUpdate();
            language2ComboBox.DisplayMember = "name";
            SdlCache.DataBind(ethnicityComboBox, SdlCache.LuLookupEthnicities.list, mContact, "ethnicity");
            SdlCache.DataBind(religionComboBox, SdlCache.LuLookupReligions.list, mContact, "religion");
            SdlCache.DataBind(statusComboBox, SdlCache.LuLookupStatus.list, mContact, "status");

            // online booking block from pos
            doDatabindings();

            BlockFromPOSCheckBox.Checked = mContact.BlockFromPOS;

            this.checkBoxGuestConsent.Checked = this.mContact.GuestConsent;

            // Only the active titles are offered in the title list.
            SdlCache.DataBind(TitleComboBox, SdlCache.LuLookupTitlesActive.list, mContact, "TitleID");

            // image
            if (mContact.image > 0)
            {
                SdlBase.SemperWCF.SdlImage img = SdlBase.SdlDB.DBServer.LoadImage(mContact.image);
                this.mPhoto = img.Image;
                addImage(this.pictureBox_Photo, img.Image);
            }
            // The picker's checkbox shows whether a birthday is known; OK_Clicked reads the
            // checkbox back to set birthDateKnown.
            if (mContact.birthDateKnown)
			{
				this.BirthdayPicker.Checked = true;
                this.BirthdayPicker.Value = mContact.Birthdate;
			}
			else 
				this.BirthdayPicker.Checked = false;

			if (mContact.anniversaryKnown)
			{
				this.dateTimePicker_Anniversary.Checked = true;
				this.dateTimePicker_Anniversary.Value = mContact.anniversary;
			}
			else
				this.dateTimePicker_Anniversary.Checked = false;
            // Loads the account selector with the contact's account; OK_Clicked later takes
            // AccountID back from it.
            SulAccounts.initialise(mContact.accountID, true, true, false, true, false, false);

            SdlCache.DataBind(comboBox_AccountRelation, SdlCache.LuLookupRelationshipTypes.list, mContact, "RelationshipTypeID");

            // Label captions come from venue-configured names for the two user text fields.
            this.ContactText1Label.Text = SdlCache.ActiveVenueContactText1 + " :";
            this.ContactText2Label.Text = SdlCache.ActiveVenueContactText2 + " :";
            loadContactText1();
            loadContactText2();
            loadCountryCombo();

            // Tabs are removed according to the contact type's data flags; the save code checks
            // whether Attributes is still present before saving attribute values.
            if (!mContact.ContactType.hasCommHistData)
                this.ContactsTabControl.TabPages.Remove(this.UndesirablesTab);
           
            if (!mContact.ContactType.hasAddressData)
                this.ContactsTabControl.TabPages.Remove(this.AddressTab);

            if (!mContact.ContactType.hasProfileData)
                this.ContactsTabControl.TabPages.Remove(this.Attributes);

            // Users without permission 405 lose the Surveys tab, and the survey start-up request
            // is cancelled.
            if (!SdlBase.SdlCache.ActiveUserMayExecute(405))
            {
                this.mShowSurveyTab = false;
                this.ContactsTabControl.TabPages.Remove(this.Surveys);
            }

            // Employee-type contacts hide the comment box and its label.
            if (this.mContact.ContactType.hasEmployeeData)
            {
                this.textBox_Comment.Hide();
                this.label_Comment.Hide();
            }

            GeneralTab_Initialise();
            // doDatabindings has already called this; the mAddressInitialised guard turns the
            // second call into a no-op, so the address controls are not added twice.
            AddressTab_Initialise();
            
            if (mShowSurveyTab)
                this.ContactsTabControl.SelectedTab = this.Surveys;
            else
                this.ContactsTabControl.SelectedTab = this.GeneralTab;

			// Each box is limited to its database column length and a list of allowed characters.
			// The trailing flag is false only for the surname box.
			SdlBase.SulValidateText.initialise(this.NameTextBox, SdlCache.UIColumnLength("SdContacts", "Firstname"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
			SdlBase.SulValidateText.initialise(this.SurnameTextBox, SdlCache.UIColumnLength("SdContacts", "Lastname"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
			SdlBase.SulValidateText.initialise(this.IDTextBox, SdlCache.UIColumnLength("SdContacts", "IDNo"), "0-9, ,-,/,\\", true);
			SdlBase.SulValidateText.initialise(this.PassportTextBox, SdlCache.UIColumnLength("SdContacts", "PassportNo"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
			SdlBase.SulValidateText.initialise(this.textBox_CarReg, SdlCache.UIColumnLength("SdContacts", "CarRegistration1"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
			SdlBase.SulValidateText.initialise(this.textBox_CarReg2, SdlCache.UIColumnLength("SdContacts", "CarRegistration2"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
			SdlBase.SulValidateText.initialise(this.textBox_NickName, SdlCache.UIColumnLength("SdContacts", "Nickname"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
			SdlBase.SulValidateText.initialise(this.textBox_Comment, SdlCache.UIColumnLength("SdContacts", "Comment"), "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
			SdlBase.SulValidateText.initialise(this.statusCommentTextBox, SdlCache.UIColumnLength("SdContacts", "StatusComment"), "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
			SdlBase.SulValidateText.initialise(this.CelTextBox, SdlCache.UIColumnLength("SdContacts", "TelNumberCell"), "0-9,(,),-, ,+", true);
			SdlBase.SulValidateText.initialise(this.HomeTelTextBox, SdlCache.UIColumnLength("SdContacts", "TelNumberHome"), "0-9,(,),-, ,+", true);
			SdlBase.SulValidateText.initialise(this.WorkTelTextBox, SdlCache.UIColumnLength("SdContacts", "TelNumberWork"), "0-9,(,),-, ,+", true);
			SdlBase.SulValidateText.initialise(this.HomeFaxTextBox, SdlCache.UIColumnLength("SdContacts", "FaxNumberHome"), "0-9,(,),-, ,+", true);
			SdlBase.SulValidateText.initialise(this.WorkFaxTextBox, SdlCache.UIColumnLength("SdContacts", "FaxNumberWork"), "0-9,(,),-, ,+", true);

            return true;
           
        }
        
        /// <summary>
        /// Clears every binding before adding it again, because Windows Forms rejects a second
        /// binding to the same control property. It runs on load and after each save, since
        /// SaveContact takes mContact by ref and the object may change.
        /// </summary>
        private void doDatabindings() 
        {
            NameTextBox.DataBindings.Clear(); SurnameTextBox.DataBindings.Clear();	IDTextBox.DataBindings.Clear();
            PassportTextBox.DataBindings.Clear();textBox_CarReg.DataBindings.Clear();textBox_CarReg2.DataBindings.Clear();textBox_NickName.DataBindings.Clear();
            radioButton_Male.DataBindings.Clear();radioButton_Female.DataBindings.Clear();	checkBox_BlackListed.DataBindings.Clear();ActiveCheckBox.DataBindings.Clear();
            CelTextBox.DataBindings.Clear();HomeTelTextBox.DataBindings.Clear(); WorkTelTextBox.DataBindings.Clear();HomeFaxTextBox.DataBindings.Clear();WorkFaxTextBox.DataBindings.Clear();
            statusCommentTextBox.DataBindings.Clear();textBox_Comment.DataBindings.Clear(); sulEmailAddress1.EmailTextBox.DataBindings.Clear();
            this.textBoxBuyerAddress.DataBindings.Clear(); this.textBoxBuyerLPONumber.DataBindings.Clear();
            this.textBoxBuyerRegName.DataBindings.Clear(); this.textBoxBuyerTaxAccName.DataBindings.Clear();
            this.textBoxBuyerTPIN.DataBindings.Clear();
            // Each binding pushes edits straight into mContact, so OK_Clicked reads most fields
            // from the object rather than from the controls.
            NameTextBox.DataBindings.Add("Text", mContact, "Firstname");
            SurnameTextBox.DataBindings.Add("Text", mContact, "Lastname");	
            IDTextBox.DataBindings.Add("Text", mContact, "IDNo");
            PassportTextBox.DataBindings.Add("Text", mContact, "PassportNo");
            textBox_CarReg.DataBindings.Add("Text", mContact, "CarRegistration1");
            textBox_CarReg2.DataBindings.Add("Text", mContact, "CarRegistration2");
            textBox_NickName.DataBindings.Add("Text", mContact, "Nickname");
            sulEmailAddress1.EmailTextBox.DataBindings.Add("Text", mContact, "EmailAddress");
            radioButton_Male.DataBindings.Add("Checked",  mContact, "IsMale");
            radioButton_Female.DataBindings.Add("Checked",  mContact, "IsFemale");
            checkBox_BlackListed.DataBindings.Add("Checked", mContact, "RedFlag");
            ActiveCheckBox.DataBindings.Add("Checked", mContact, "IsActive");
            CelTextBox.DataBindings.Add("Text", mContact, "TelNumberCell");
            HomeTelTextBox.DataBindings.Add("Text", mContact, "TelNumberHome");
            WorkTelTextBox.DataBindings.Add("Text", mContact, "TelNumberWork");
            HomeFaxTextBox.DataBindings.Add("Text", mContact, "FaxNumberHome");
            WorkFaxTextBox.DataBindings.Add("Text", mContact, "FaxNumberWork");
            statusCommentTextBox.DataBindings.Add("Text", mContact, "statusComment");
            textBox_Comment.DataBindings.Add("Text", mContact, "Comment"); 
            this.textBoxBuyerAddress.DataBindings.Add("Text", mContact, "BuyerAddress");
            this.textBoxBuyerLPONumber.DataBindings.Add("Text", mContact, "BuyerLPONumber");
            this.textBoxBuyerRegName.DataBindings.Add("Text", mContact, "BuyerRegName");
            this.textBoxBuyerTaxAccName.DataBindings.Add("Text", mContact, "BuyerTaxAccName");
            this.textBoxBuyerTPIN.DataBindings.Add("Text", mContact, "BuyerTPIN");

            // Guarded by mAddressInitialised; it builds the address controls only on the first
            // call.
            AddressTab_Initialise();
           
        }

        /// <summary>
        /// Fills the first user-text list with active entries and selects the contact's one. If
        /// none matched, the first entry is selected instead, for example IDs [5, 9] with stored 7
        /// selects 5. OK_Clicked then writes that 5 back.
        /// </summary>
        private void loadContactText1()
		{
            if (SdlCache.ContactText1s == null) return;

            ContactTextStruct contactText;
            contactText = new ContactTextStruct();

            ContactText1ComboBox.BeginUpdate();
            ContactText1ComboBox.Items.Clear();
            foreach (SdlBase.SemperWCF.SdlContactText1 contactText1 in SdlCache.ContactText1s)
            {
                // Inactive entries are skipped, so a contact whose stored entry is inactive gets
                // the first active entry.
                if (contactText1.IsActive)
                {
                    contactText.mID = contactText1.ContactText1ID;
                    contactText.mDesc = contactText1.Name;
                    ContactText1ComboBox.Items.Add(contactText);
                    if (contactText.mID == mContact.ContactText1ID)
                    {
                        ContactText1ComboBox.SelectedItem = contactText;
                    }
                }
            }
            // SelectedIndex is -1 when nothing matched and 0 when the first item matched; either
            // way index 0 ends up selected.
            if (ContactText1ComboBox.Items.Count > 0)
            {
                if (ContactText1ComboBox.SelectedIndex <= 0)
                    ContactText1ComboBox.SelectedIndex = 0;
            }
            ContactText1ComboBox.EndUpdate();
		}

        /// <summary>
        /// Fills the country list from entries with ID 0 or above. Unlike the user-text lists, it
        /// has no default selection, so an unmatched CountryID leaves nothing selected and
        /// OK_Clicked keeps the old value.
        /// </summary>
        private void loadCountryCombo()
        {
            if (SdlCache.Countries == null) return;

            ContactTextStruct contactText;
            contactText = new ContactTextStruct();

            ComboBox_Country.BeginUpdate();
            ComboBox_Country.Items.Clear();
            foreach (SdlBase.SemperWCF.SdlCountry country in SdlCache.Countries)
            {
                if (country.ID > -1)
                {
                    contactText.mID = country.ID;
                    contactText.mDesc = country.Name;
                    ComboBox_Country.Items.Add(contactText);
                    if (contactText.mID == mContact.CountryID)
                    {
                        ComboBox_Country.SelectedItem = contactText;
                    }
                }
            }
            ComboBox_Country.EndUpdate();
        }

        /// <summary>
        /// Same scheme as loadContactText1 for the second user-text list, including the fallback to
        /// the first active entry.
        /// </summary>
        private void loadContactText2()
        {
            if (SdlCache.ContactText2s == null) return;

            ContactTextStruct contactText;
            contactText = new ContactTextStruct();

            ContactText2ComboBox.BeginUpdate();
            ContactText2ComboBox.Items.Clear();
            foreach (SdlBase.SemperWCF.SdlContactText2 country in SdlCache.ContactText2s)
            {
                if (country.IsActive)
                {
                    contactText.mID = country.ContactText2ID;
                    contactText.mDesc = country.Name;
                    ContactText2ComboBox.Items.Add(contactText);
                    if (contactText.mID == mContact.ContactText2ID)
                    {
                        ContactText2ComboBox.SelectedItem = contactText;
                    }
                }
            }
            if (ContactText2ComboBox.Items.Count > 0)
            {
                if (ContactText2ComboBox.SelectedIndex <= 0)
                    ContactText2ComboBox.SelectedIndex = 0;
            }
            ContactText2ComboBox.EndUpdate();
        }

        /// <summary>
        /// Disables every top-level control except Cancel; nested controls follow their disabled
        /// parents.
        /// </summary>
        private void disableAll()
        {
            for (int i = 0; i < this.Controls.Count; i++)
                this.Controls[i].Enabled = false;
            button_Cancel.Enabled = true;
        }
        #endregion

        #region attributeTab

        /// <summary>
        /// Reloads the profile classes into mClasses and lists their names in the same order. It
        /// then selects the first class, or the last when selectLast is set. Setting SelectedIndex
        /// raises SelectedIndexChanged, which loads that class's instances.
        /// </summary>
        private void initClasses(bool selectLast)
        {
            SdlBase.SdlDB.DBServer.LoadProfileClasses(ref mClasses);

            listBox_Classes.Items.Clear();

            foreach (SdlBase.SemperWCF.SdlProfiles.profileClass cs in mClasses)
            {
                listBox_Classes.Items.Add(cs.mName);
            }

            if (listBox_Classes.Items.Count > 0 && ! selectLast)
            {
                listBox_Classes.SelectedIndex = 0;
            }

            if (selectLast)
            {
                // With an empty list this sets SelectedIndex to -1.
                listBox_Classes.SelectedIndex = listBox_Classes.Items.Count - 1;
            }
        }

        /// <summary>
        /// Rebuilds the instance list for the selected class and pre-checks the instances already
        /// in mDisplayCheckedInstances. It needs a valid class selection, since it indexes mClasses
        /// with it.
        /// </summary>
        private void initInstances()
        {
            // clear instances
            listBox_Instances.Items.Clear();

            SdlBase.SdlDB.DBServer.LoadInstances(mClasses[listBox_Classes.SelectedIndex].mID, ref mInstances);

            // The handler is detached while items are added, so that adding pre-checked items
            // cannot run it and alter the working set.
            listBox_Instances.ItemCheck -= new ItemCheckEventHandler(this.listBox_Instances_ItemCheck);
            foreach (SdlBase.SemperWCF.SdlProfiles.profileInstance instance in mInstances)
            {
                if (this.mDisplayCheckedInstances.Contains(instance.mID))
                {
                    listBox_Instances.Items.Add(instance.mName, CheckState.Checked);
                }
                else
                {
                    listBox_Instances.Items.Add(instance.mName, CheckState.Unchecked);
                }
            }
            listBox_Instances.ItemCheck += new ItemCheckEventHandler(this.listBox_Instances_ItemCheck);
        }

        #endregion

        #region Dispose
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
        #endregion

        #region Buttons

        /// <summary>
        /// Points the e-mail control at the contact's EmailAddress property and hides its own send
        /// button; the form's EmailButton sends instead.
        /// </summary>
        private void GeneralTab_Initialise()
		{

            this.sulEmailAddress1.initialise(mContact, "EmailAddress");
			this.sulEmailAddress1.ShowSendButt = false;
		}

        /// <summary>
        /// Runs once per form: it loads this contact's saved instance IDs into both lists, one kept
        /// as the baseline and one edited, then fills the class list, which cascades into the
        /// instance list.
        /// </summary>
        private void AttributeTab_Initialise()
        {
            if (!mAttributesInitialised)
            {
                mCheckedInstances = new List<int>();
                mDisplayCheckedInstances = new List<int>();
                SdlBase.SdlDB.DBServer.LoadInstanceValues(mContact.ContactID, ref mCheckedInstances);
                SdlBase.SdlDB.DBServer.LoadInstanceValues(mContact.ContactID, ref mDisplayCheckedInstances);
                initClasses(false);
                mAttributesInitialised = true;
            }
        }

        /// <summary>
        /// Adds three address editors bound to mContact, only once. Home and work go at offsets 15
        /// and 170 in the addresses group, and postal at 150 in the details group. SendToBack keeps
        /// designer labels drawn on top.
        /// </summary>
        private void AddressTab_Initialise()
        {
            if (!mAddressInitialised)
            {
                SulAddress address = new SulAddress(mContact, SulAddress.AddressType.contactHome);
                this.AddressesGroupBox.Controls.Add(address);
                address.Top = 15;
                address.Left = 5;
                address.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
                address.SendToBack();

                SulAddress address1 = new SulAddress(mContact, SulAddress.AddressType.contactWork);
                AddressesGroupBox.Controls.Add(address1);
                address1.Top = 170;
                address1.Left = 5;
                address1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
                address1.SendToBack();

                SulAddress address2 = new SulAddress(mContact, SulAddress.AddressType.contactPostal);
                this.UserDetailsGroupBox.Controls.Add(address2);
                address2.Top = 150;
                address2.Left = 5;
                address2.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
                address2.SendToBack();

                mAddressInitialised = true;
            }
        }

        /// <summary>
        /// Refreshes the reservation history for this contact; because it is called from Paint, it
        /// runs on every repaint of the tab.
        /// </summary>
        private void GuestHistoryTab_Initialise()
        {
            if (this.SulReservationHistory != null)
            {
                this.SulReservationHistory.refreshList(mContact.ContactID);
            }
        }

        /// <summary>
        /// Refreshes the survey list for this contact without a date filter; like the history tab,
        /// it runs on each Paint.
        /// </summary>
        private void SurveysTab_Initialise()
        {
            if (this.SulSurveys != null)
            {
                this.SulSurveys.refreshList(mContact.ContactID);
            }
        }

        private void ReportsTab_Initialise()
        {

        }

        private void TasksTab_Initialise()
        {

        }

        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexContact));
			this.NameTextBox = new System.Windows.Forms.TextBox();
			this.SurnameTextBox = new System.Windows.Forms.TextBox();
			this.TitleComboBox = new System.Windows.Forms.ComboBox();
			this.NameLabel = new System.Windows.Forms.Label();
			this.SurnameLabel = new System.Windows.Forms.Label();
			this.TitleLabel = new System.Windows.Forms.Label();
			this.EmailButton = new System.Windows.Forms.Button();
			this.PictureContextMenu = new System.Windows.Forms.ContextMenu();
			this.AddMenuItem = new System.Windows.Forms.MenuItem();
			this.RemoveMenuItem = new System.Windows.Forms.MenuItem();
			this.GenderGroupBox = new System.Windows.Forms.GroupBox();
			this.radioButton_Male = new System.Windows.Forms.RadioButton();
			this.radioButton_Female = new System.Windows.Forms.RadioButton();
			this.textBox_NickName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.ActiveCheckBox = new System.Windows.Forms.CheckBox();
			this.checkBox_BlackListed = new System.Windows.Forms.CheckBox();
			this.SMSButton = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBox_AccountRelation = new System.Windows.Forms.ComboBox();
			this.button_SaveAndClose = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.toolTipImage = new System.Windows.Forms.ToolTip(this.components);
			this.pictureBoxBilkerPhoto = new System.Windows.Forms.PictureBox();
			this.pictureBoxBilkerPhoto2 = new System.Windows.Forms.PictureBox();
			this.pictureBox_Photo = new System.Windows.Forms.PictureBox();
			this.SulAccounts = new SharedUtils.SulAccounts();
			this.buttonNotes = new System.Windows.Forms.Button();
			this.buttonAttachments = new System.Windows.Forms.Button();
			this.Attributes = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.listBox_Instances = new System.Windows.Forms.CheckedListBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.listBox_Classes = new System.Windows.Forms.ListBox();
			this.UndesirablesTab = new System.Windows.Forms.TabPage();
			this.UploadLabel = new System.Windows.Forms.Label();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.groupBoxBilkers = new System.Windows.Forms.GroupBox();
			this.buttonUpload = new System.Windows.Forms.Button();
			this.groupBoxOffence = new System.Windows.Forms.GroupBox();
			this.richTextBoxOffenceDescription = new System.Windows.Forms.RichTextBox();
			this.comboBoxOffenceCategory = new System.Windows.Forms.ComboBox();
			this.label25 = new System.Windows.Forms.Label();
			this.textBoxCaseNumber = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.groupBoxAliases = new System.Windows.Forms.GroupBox();
			this.label20 = new System.Windows.Forms.Label();
			this.textBoxAlias1 = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.textBoxAlias2 = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.textBoxAlias3 = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.textBoxAlias5 = new System.Windows.Forms.TextBox();
			this.textBoxAlias4 = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.GuestHistoryTab = new System.Windows.Forms.TabPage();
			this.SulReservationHistory = new WelroVex.SulReservationHistory();
			this.AddressTab = new System.Windows.Forms.TabPage();
			this.AddressesGroupBox = new System.Windows.Forms.GroupBox();
			this.labelHome = new System.Windows.Forms.Label();
			this.labelWork = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.ethnicityComboBox = new System.Windows.Forms.ComboBox();
			this.label_Lang2 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.language2ComboBox = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.languageComboBox = new System.Windows.Forms.ComboBox();
			this.religionComboBox = new System.Windows.Forms.ComboBox();
			this.label_Lang = new System.Windows.Forms.Label();
			this.groupBox_ContactMethods = new System.Windows.Forms.GroupBox();
			this.checkBox_CellPhone = new System.Windows.Forms.CheckBox();
			this.checkBox_WorkPhone = new System.Windows.Forms.CheckBox();
			this.checkBox_Fax = new System.Windows.Forms.CheckBox();
			this.checkBox_Mail = new System.Windows.Forms.CheckBox();
			this.checkBox_HomePhone = new System.Windows.Forms.CheckBox();
			this.checkBox_Email = new System.Windows.Forms.CheckBox();
			this.GeneralTab = new System.Windows.Forms.TabPage();
			this.TypeButton = new System.Windows.Forms.Button();
			this.ContactText2Label = new System.Windows.Forms.Label();
			this.ContactText1Label = new System.Windows.Forms.Label();
			this.ContactText2ComboBox = new System.Windows.Forms.ComboBox();
			this.ContactText1ComboBox = new System.Windows.Forms.ComboBox();
			this.ContactGroupBox = new System.Windows.Forms.GroupBox();
			this.WorkTelTextBox = new System.Windows.Forms.TextBox();
			this.WorkFaxTextBox = new System.Windows.Forms.TextBox();
			this.HomeTelTextBox = new System.Windows.Forms.TextBox();
			this.CelTextBox = new System.Windows.Forms.TextBox();
			this.HomeFaxTextBox = new System.Windows.Forms.TextBox();
			this.radioButton_Cell = new System.Windows.Forms.RadioButton();
			this.radioButton_Work = new System.Windows.Forms.RadioButton();
			this.sulEmailAddress1 = new WelroVex.SulEmailAddress();
			this.label4 = new System.Windows.Forms.Label();
			this.CellTelLabel = new System.Windows.Forms.Label();
			this.WorkFaxLabel = new System.Windows.Forms.Label();
			this.WorkTelLabel = new System.Windows.Forms.Label();
			this.HomeFaxLabel = new System.Windows.Forms.Label();
			this.HomeTelLabel = new System.Windows.Forms.Label();
			this.radioButton_Home = new System.Windows.Forms.RadioButton();
			this.ContactIDTextBox = new System.Windows.Forms.TextBox();
			this.IDTextBox = new System.Windows.Forms.TextBox();
			this.PassportTextBox = new System.Windows.Forms.TextBox();
			this.ContactIDNo = new System.Windows.Forms.Label();
			this.statusCommentGroupBox = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.statusCommentTextBox = new System.Windows.Forms.TextBox();
			this.statusComboBox = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.IDLabel = new System.Windows.Forms.Label();
			this.UserDetailsGroupBox = new System.Windows.Forms.GroupBox();
			this.labelPostal = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_CarReg2 = new System.Windows.Forms.TextBox();
			this.textBox_CarReg = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.BirthdayPicker = new System.Windows.Forms.DateTimePicker();
			this.ComboBox_Country = new System.Windows.Forms.ComboBox();
			this.NationalityLabel = new System.Windows.Forms.Label();
			this.BirthdayLabel = new System.Windows.Forms.Label();
			this.dateTimePicker_Anniversary = new System.Windows.Forms.DateTimePicker();
			this.label9 = new System.Windows.Forms.Label();
			this.label_Comment = new System.Windows.Forms.Label();
			this.groupBox_UserDetails = new System.Windows.Forms.GroupBox();
			this.textBox_Comment = new System.Windows.Forms.TextBox();
			this.groupBoxFilter = new System.Windows.Forms.GroupBox();
			this.buttonFilter = new System.Windows.Forms.Button();
			this.labelFilterTo = new System.Windows.Forms.Label();
			this.labelFilterFrom = new System.Windows.Forms.Label();
			this.dateTimePickerFilterTo = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerFilterFrom = new System.Windows.Forms.DateTimePicker();
			this.ContactsTabControl = new System.Windows.Forms.TabControl();
			this.Surveys = new System.Windows.Forms.TabPage();
			this.SulSurveys = new WelroVex.SulSurveys();
			this.BlockFromPOSCheckBox = new System.Windows.Forms.CheckBox();
			this.checkBoxGuestConsent = new System.Windows.Forms.CheckBox();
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
			this.GenderGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBilkerPhoto)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBilkerPhoto2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Photo)).BeginInit();
			this.Attributes.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.UndesirablesTab.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBoxBilkers.SuspendLayout();
			this.groupBoxOffence.SuspendLayout();
			this.groupBoxAliases.SuspendLayout();
			this.GuestHistoryTab.SuspendLayout();
			this.AddressTab.SuspendLayout();
			this.AddressesGroupBox.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox_ContactMethods.SuspendLayout();
			this.GeneralTab.SuspendLayout();
			this.ContactGroupBox.SuspendLayout();
			this.statusCommentGroupBox.SuspendLayout();
			this.UserDetailsGroupBox.SuspendLayout();
			this.groupBox_UserDetails.SuspendLayout();
			this.groupBoxFilter.SuspendLayout();
			this.ContactsTabControl.SuspendLayout();
			this.Surveys.SuspendLayout();
			this.tabPageBuyerDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// NameTextBox
			// 
			resources.ApplyResources(this.NameTextBox, "NameTextBox");
			this.NameTextBox.Name = "NameTextBox";
			// 
			// SurnameTextBox
			// 
			resources.ApplyResources(this.SurnameTextBox, "SurnameTextBox");
			this.SurnameTextBox.Name = "SurnameTextBox";
			// 
			// TitleComboBox
			// 
			this.TitleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.TitleComboBox, "TitleComboBox");
			this.TitleComboBox.Name = "TitleComboBox";
			// 
			// NameLabel
			// 
			resources.ApplyResources(this.NameLabel, "NameLabel");
			this.NameLabel.Name = "NameLabel";
			// 
			// SurnameLabel
			// 
			resources.ApplyResources(this.SurnameLabel, "SurnameLabel");
			this.SurnameLabel.Name = "SurnameLabel";
			// 
			// TitleLabel
			// 
			resources.ApplyResources(this.TitleLabel, "TitleLabel");
			this.TitleLabel.Name = "TitleLabel";
			// 
			// EmailButton
			// 
			resources.ApplyResources(this.EmailButton, "EmailButton");
			this.EmailButton.Name = "EmailButton";
			this.EmailButton.Click += new System.EventHandler(this.EmailButton_Click);
			// 
			// PictureContextMenu
			// 
			this.PictureContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.AddMenuItem,
            this.RemoveMenuItem});
			this.PictureContextMenu.Popup += new System.EventHandler(this.PictureContextMenu_Popup);
			// 
			// AddMenuItem
			// 
			this.AddMenuItem.Index = 0;
			resources.ApplyResources(this.AddMenuItem, "AddMenuItem");
			this.AddMenuItem.Click += new System.EventHandler(this.AddMenuItem_Click);
			// 
			// RemoveMenuItem
			// 
			this.RemoveMenuItem.Index = 1;
			resources.ApplyResources(this.RemoveMenuItem, "RemoveMenuItem");
			this.RemoveMenuItem.Click += new System.EventHandler(this.RemoveMenuItem_Click);
			// 
			// GenderGroupBox
			// 
			this.GenderGroupBox.Controls.Add(this.radioButton_Male);
			this.GenderGroupBox.Controls.Add(this.radioButton_Female);
			resources.ApplyResources(this.GenderGroupBox, "GenderGroupBox");
			this.GenderGroupBox.Name = "GenderGroupBox";
			this.GenderGroupBox.TabStop = false;
			// 
			// radioButton_Male
			// 
			resources.ApplyResources(this.radioButton_Male, "radioButton_Male");
			this.radioButton_Male.Name = "radioButton_Male";
			// 
			// radioButton_Female
			// 
			resources.ApplyResources(this.radioButton_Female, "radioButton_Female");
			this.radioButton_Female.Name = "radioButton_Female";
			// 
			// textBox_NickName
			// 
			resources.ApplyResources(this.textBox_NickName, "textBox_NickName");
			this.textBox_NickName.Name = "textBox_NickName";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// ActiveCheckBox
			// 
			resources.ApplyResources(this.ActiveCheckBox, "ActiveCheckBox");
			this.ActiveCheckBox.Checked = true;
			this.ActiveCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ActiveCheckBox.ForeColor = System.Drawing.Color.Red;
			this.ActiveCheckBox.Name = "ActiveCheckBox";
			// 
			// checkBox_BlackListed
			// 
			resources.ApplyResources(this.checkBox_BlackListed, "checkBox_BlackListed");
			this.checkBox_BlackListed.Checked = true;
			this.checkBox_BlackListed.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_BlackListed.ForeColor = System.Drawing.Color.Black;
			this.checkBox_BlackListed.Name = "checkBox_BlackListed";
			// 
			// SMSButton
			// 
			resources.ApplyResources(this.SMSButton, "SMSButton");
			this.SMSButton.Name = "SMSButton";
			this.SMSButton.Click += new System.EventHandler(this.SMSButton_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// comboBox_AccountRelation
			// 
			this.comboBox_AccountRelation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_AccountRelation, "comboBox_AccountRelation");
			this.comboBox_AccountRelation.Name = "comboBox_AccountRelation";
			// 
			// button_SaveAndClose
			// 
			resources.ApplyResources(this.button_SaveAndClose, "button_SaveAndClose");
			this.button_SaveAndClose.Name = "button_SaveAndClose";
			this.button_SaveAndClose.Click += new System.EventHandler(this.button_SaveAndClose_Click);
			// 
			// button_Cancel
			// 
			resources.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// OpenFileDialog
			// 
			this.OpenFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OpenFileDialog_FileOk);
			// 
			// pictureBoxBilkerPhoto
			// 
			this.pictureBoxBilkerPhoto.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pictureBoxBilkerPhoto.ContextMenu = this.PictureContextMenu;
			resources.ApplyResources(this.pictureBoxBilkerPhoto, "pictureBoxBilkerPhoto");
			this.pictureBoxBilkerPhoto.Name = "pictureBoxBilkerPhoto";
			this.pictureBoxBilkerPhoto.TabStop = false;
			this.toolTipImage.SetToolTip(this.pictureBoxBilkerPhoto, resources.GetString("pictureBoxBilkerPhoto.ToolTip"));
			// 
			// pictureBoxBilkerPhoto2
			// 
			this.pictureBoxBilkerPhoto2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pictureBoxBilkerPhoto2.ContextMenu = this.PictureContextMenu;
			resources.ApplyResources(this.pictureBoxBilkerPhoto2, "pictureBoxBilkerPhoto2");
			this.pictureBoxBilkerPhoto2.Name = "pictureBoxBilkerPhoto2";
			this.pictureBoxBilkerPhoto2.TabStop = false;
			this.toolTipImage.SetToolTip(this.pictureBoxBilkerPhoto2, resources.GetString("pictureBoxBilkerPhoto2.ToolTip"));
			// 
			// pictureBox_Photo
			// 
			this.pictureBox_Photo.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pictureBox_Photo.ContextMenu = this.PictureContextMenu;
			resources.ApplyResources(this.pictureBox_Photo, "pictureBox_Photo");
			this.pictureBox_Photo.Name = "pictureBox_Photo";
			this.pictureBox_Photo.TabStop = false;
			this.toolTipImage.SetToolTip(this.pictureBox_Photo, resources.GetString("pictureBox_Photo.ToolTip"));
			// 
			// SulAccounts
			// 
			this.SulAccounts.AccountEnabled = true;
			this.SulAccounts.AllowEvent = false;
			resources.ApplyResources(this.SulAccounts, "SulAccounts");
			this.SulAccounts.Name = "SulAccounts";
			this.SulAccounts.NewAdded = false;
			// 
			// buttonNotes
			// 
			resources.ApplyResources(this.buttonNotes, "buttonNotes");
			this.buttonNotes.Name = "buttonNotes";
			this.buttonNotes.UseVisualStyleBackColor = true;
			this.buttonNotes.Click += new System.EventHandler(this.buttonNotes_Click);
			// 
			// buttonAttachments
			// 
			resources.ApplyResources(this.buttonAttachments, "buttonAttachments");
			this.buttonAttachments.Name = "buttonAttachments";
			this.buttonAttachments.UseVisualStyleBackColor = true;
			this.buttonAttachments.Click += new System.EventHandler(this.buttonAttachments_Click);
			// 
			// Attributes
			// 
			this.Attributes.Controls.Add(this.groupBox4);
			this.Attributes.Controls.Add(this.groupBox3);
			resources.ApplyResources(this.Attributes, "Attributes");
			this.Attributes.Name = "Attributes";
			this.Attributes.UseVisualStyleBackColor = true;
			this.Attributes.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPage_Attributes_Paint);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.listBox_Instances);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// listBox_Instances
			// 
			resources.ApplyResources(this.listBox_Instances, "listBox_Instances");
			this.listBox_Instances.Name = "listBox_Instances";
			this.listBox_Instances.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listBox_Instances_ItemCheck);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.listBox_Classes);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// listBox_Classes
			// 
			resources.ApplyResources(this.listBox_Classes, "listBox_Classes");
			this.listBox_Classes.Name = "listBox_Classes";
			this.listBox_Classes.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// UndesirablesTab
			// 
			this.UndesirablesTab.Controls.Add(this.UploadLabel);
			this.UndesirablesTab.Controls.Add(this.groupBox9);
			this.UndesirablesTab.Controls.Add(this.groupBox8);
			this.UndesirablesTab.Controls.Add(this.groupBoxBilkers);
			resources.ApplyResources(this.UndesirablesTab, "UndesirablesTab");
			this.UndesirablesTab.Name = "UndesirablesTab";
			this.UndesirablesTab.Tag = "Undesirables";
			this.UndesirablesTab.UseVisualStyleBackColor = true;
			// 
			// UploadLabel
			// 
			resources.ApplyResources(this.UploadLabel, "UploadLabel");
			this.UploadLabel.ForeColor = System.Drawing.Color.Red;
			this.UploadLabel.Name = "UploadLabel";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.pictureBoxBilkerPhoto2);
			resources.ApplyResources(this.groupBox9, "groupBox9");
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.TabStop = false;
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.pictureBoxBilkerPhoto);
			resources.ApplyResources(this.groupBox8, "groupBox8");
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.TabStop = false;
			// 
			// groupBoxBilkers
			// 
			this.groupBoxBilkers.Controls.Add(this.buttonUpload);
			this.groupBoxBilkers.Controls.Add(this.groupBoxOffence);
			this.groupBoxBilkers.Controls.Add(this.groupBoxAliases);
			resources.ApplyResources(this.groupBoxBilkers, "groupBoxBilkers");
			this.groupBoxBilkers.Name = "groupBoxBilkers";
			this.groupBoxBilkers.TabStop = false;
			// 
			// buttonUpload
			// 
			resources.ApplyResources(this.buttonUpload, "buttonUpload");
			this.buttonUpload.Name = "buttonUpload";
			this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
			// 
			// groupBoxOffence
			// 
			this.groupBoxOffence.Controls.Add(this.richTextBoxOffenceDescription);
			this.groupBoxOffence.Controls.Add(this.comboBoxOffenceCategory);
			this.groupBoxOffence.Controls.Add(this.label25);
			this.groupBoxOffence.Controls.Add(this.textBoxCaseNumber);
			this.groupBoxOffence.Controls.Add(this.label27);
			this.groupBoxOffence.Controls.Add(this.label26);
			resources.ApplyResources(this.groupBoxOffence, "groupBoxOffence");
			this.groupBoxOffence.Name = "groupBoxOffence";
			this.groupBoxOffence.TabStop = false;
			// 
			// richTextBoxOffenceDescription
			// 
			resources.ApplyResources(this.richTextBoxOffenceDescription, "richTextBoxOffenceDescription");
			this.richTextBoxOffenceDescription.Name = "richTextBoxOffenceDescription";
			// 
			// comboBoxOffenceCategory
			// 
			this.comboBoxOffenceCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOffenceCategory.Items.AddRange(new object[] {
            resources.GetString("comboBoxOffenceCategory.Items"),
            resources.GetString("comboBoxOffenceCategory.Items1"),
            resources.GetString("comboBoxOffenceCategory.Items2")});
			resources.ApplyResources(this.comboBoxOffenceCategory, "comboBoxOffenceCategory");
			this.comboBoxOffenceCategory.Name = "comboBoxOffenceCategory";
			// 
			// label25
			// 
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			// 
			// textBoxCaseNumber
			// 
			resources.ApplyResources(this.textBoxCaseNumber, "textBoxCaseNumber");
			this.textBoxCaseNumber.Name = "textBoxCaseNumber";
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.Name = "label27";
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			// 
			// groupBoxAliases
			// 
			this.groupBoxAliases.Controls.Add(this.label20);
			this.groupBoxAliases.Controls.Add(this.textBoxAlias1);
			this.groupBoxAliases.Controls.Add(this.label21);
			this.groupBoxAliases.Controls.Add(this.textBoxAlias2);
			this.groupBoxAliases.Controls.Add(this.label22);
			this.groupBoxAliases.Controls.Add(this.textBoxAlias3);
			this.groupBoxAliases.Controls.Add(this.label23);
			this.groupBoxAliases.Controls.Add(this.textBoxAlias5);
			this.groupBoxAliases.Controls.Add(this.textBoxAlias4);
			this.groupBoxAliases.Controls.Add(this.label24);
			resources.ApplyResources(this.groupBoxAliases, "groupBoxAliases");
			this.groupBoxAliases.Name = "groupBoxAliases";
			this.groupBoxAliases.TabStop = false;
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// textBoxAlias1
			// 
			resources.ApplyResources(this.textBoxAlias1, "textBoxAlias1");
			this.textBoxAlias1.Name = "textBoxAlias1";
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// textBoxAlias2
			// 
			resources.ApplyResources(this.textBoxAlias2, "textBoxAlias2");
			this.textBoxAlias2.Name = "textBoxAlias2";
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// textBoxAlias3
			// 
			resources.ApplyResources(this.textBoxAlias3, "textBoxAlias3");
			this.textBoxAlias3.Name = "textBoxAlias3";
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// textBoxAlias5
			// 
			resources.ApplyResources(this.textBoxAlias5, "textBoxAlias5");
			this.textBoxAlias5.Name = "textBoxAlias5";
			// 
			// textBoxAlias4
			// 
			resources.ApplyResources(this.textBoxAlias4, "textBoxAlias4");
			this.textBoxAlias4.Name = "textBoxAlias4";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// GuestHistoryTab
			// 
			this.GuestHistoryTab.Controls.Add(this.SulReservationHistory);
			resources.ApplyResources(this.GuestHistoryTab, "GuestHistoryTab");
			this.GuestHistoryTab.Name = "GuestHistoryTab";
			this.GuestHistoryTab.UseVisualStyleBackColor = true;
			this.GuestHistoryTab.Paint += new System.Windows.Forms.PaintEventHandler(this.GuestHistoryTab_Paint);
			// 
			// SulReservationHistory
			// 
			resources.ApplyResources(this.SulReservationHistory, "SulReservationHistory");
			this.SulReservationHistory.Name = "SulReservationHistory";
			// 
			// AddressTab
			// 
			this.AddressTab.Controls.Add(this.AddressesGroupBox);
			this.AddressTab.Controls.Add(this.groupBox2);
			this.AddressTab.Controls.Add(this.ethnicityComboBox);
			this.AddressTab.Controls.Add(this.label_Lang2);
			this.AddressTab.Controls.Add(this.label10);
			this.AddressTab.Controls.Add(this.language2ComboBox);
			this.AddressTab.Controls.Add(this.label7);
			this.AddressTab.Controls.Add(this.languageComboBox);
			this.AddressTab.Controls.Add(this.religionComboBox);
			this.AddressTab.Controls.Add(this.label_Lang);
			this.AddressTab.Controls.Add(this.groupBox_ContactMethods);
			resources.ApplyResources(this.AddressTab, "AddressTab");
			this.AddressTab.Name = "AddressTab";
			this.AddressTab.Tag = "Address";
			this.AddressTab.UseVisualStyleBackColor = true;
			this.AddressTab.Paint += new System.Windows.Forms.PaintEventHandler(this.AddressTab_Paint);
			// 
			// AddressesGroupBox
			// 
			this.AddressesGroupBox.Controls.Add(this.labelHome);
			this.AddressesGroupBox.Controls.Add(this.labelWork);
			resources.ApplyResources(this.AddressesGroupBox, "AddressesGroupBox");
			this.AddressesGroupBox.Name = "AddressesGroupBox";
			this.AddressesGroupBox.TabStop = false;
			// 
			// labelHome
			// 
			resources.ApplyResources(this.labelHome, "labelHome");
			this.labelHome.Name = "labelHome";
			// 
			// labelWork
			// 
			resources.ApplyResources(this.labelWork, "labelWork");
			this.labelWork.Name = "labelWork";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.pictureBox_Photo);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// ethnicityComboBox
			// 
			this.ethnicityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.ethnicityComboBox, "ethnicityComboBox");
			this.ethnicityComboBox.Name = "ethnicityComboBox";
			// 
			// label_Lang2
			// 
			resources.ApplyResources(this.label_Lang2, "label_Lang2");
			this.label_Lang2.Name = "label_Lang2";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// language2ComboBox
			// 
			this.language2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.language2ComboBox, "language2ComboBox");
			this.language2ComboBox.Name = "language2ComboBox";
			this.language2ComboBox.SelectionChangeCommitted += new System.EventHandler(this.language2ComboBox_SelectionChangeCommitted);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// languageComboBox
			// 
			this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.languageComboBox, "languageComboBox");
			this.languageComboBox.Name = "languageComboBox";
			// 
			// religionComboBox
			// 
			this.religionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.religionComboBox, "religionComboBox");
			this.religionComboBox.Name = "religionComboBox";
			// 
			// label_Lang
			// 
			resources.ApplyResources(this.label_Lang, "label_Lang");
			this.label_Lang.Name = "label_Lang";
			// 
			// groupBox_ContactMethods
			// 
			this.groupBox_ContactMethods.Controls.Add(this.checkBox_CellPhone);
			this.groupBox_ContactMethods.Controls.Add(this.checkBox_WorkPhone);
			this.groupBox_ContactMethods.Controls.Add(this.checkBox_Fax);
			this.groupBox_ContactMethods.Controls.Add(this.checkBox_Mail);
			this.groupBox_ContactMethods.Controls.Add(this.checkBox_HomePhone);
			this.groupBox_ContactMethods.Controls.Add(this.checkBox_Email);
			resources.ApplyResources(this.groupBox_ContactMethods, "groupBox_ContactMethods");
			this.groupBox_ContactMethods.Name = "groupBox_ContactMethods";
			this.groupBox_ContactMethods.TabStop = false;
			// 
			// checkBox_CellPhone
			// 
			resources.ApplyResources(this.checkBox_CellPhone, "checkBox_CellPhone");
			this.checkBox_CellPhone.Checked = true;
			this.checkBox_CellPhone.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_CellPhone.Name = "checkBox_CellPhone";
			// 
			// checkBox_WorkPhone
			// 
			resources.ApplyResources(this.checkBox_WorkPhone, "checkBox_WorkPhone");
			this.checkBox_WorkPhone.Name = "checkBox_WorkPhone";
			// 
			// checkBox_Fax
			// 
			resources.ApplyResources(this.checkBox_Fax, "checkBox_Fax");
			this.checkBox_Fax.Name = "checkBox_Fax";
			// 
			// checkBox_Mail
			// 
			resources.ApplyResources(this.checkBox_Mail, "checkBox_Mail");
			this.checkBox_Mail.Name = "checkBox_Mail";
			// 
			// checkBox_HomePhone
			// 
			resources.ApplyResources(this.checkBox_HomePhone, "checkBox_HomePhone");
			this.checkBox_HomePhone.Name = "checkBox_HomePhone";
			// 
			// checkBox_Email
			// 
			resources.ApplyResources(this.checkBox_Email, "checkBox_Email");
			this.checkBox_Email.Checked = true;
			this.checkBox_Email.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Email.Name = "checkBox_Email";
			// 
			// GeneralTab
			// 
			this.GeneralTab.Controls.Add(this.TypeButton);
			this.GeneralTab.Controls.Add(this.ContactText2Label);
			this.GeneralTab.Controls.Add(this.ContactText1Label);
			this.GeneralTab.Controls.Add(this.ContactText2ComboBox);
			this.GeneralTab.Controls.Add(this.ContactText1ComboBox);
			this.GeneralTab.Controls.Add(this.ContactGroupBox);
			this.GeneralTab.Controls.Add(this.ContactIDTextBox);
			this.GeneralTab.Controls.Add(this.IDTextBox);
			this.GeneralTab.Controls.Add(this.PassportTextBox);
			this.GeneralTab.Controls.Add(this.ContactIDNo);
			this.GeneralTab.Controls.Add(this.statusCommentGroupBox);
			this.GeneralTab.Controls.Add(this.label13);
			this.GeneralTab.Controls.Add(this.IDLabel);
			this.GeneralTab.Controls.Add(this.UserDetailsGroupBox);
			resources.ApplyResources(this.GeneralTab, "GeneralTab");
			this.GeneralTab.Name = "GeneralTab";
			this.GeneralTab.Tag = "General";
			this.GeneralTab.UseVisualStyleBackColor = true;
			// 
			// TypeButton
			// 
			resources.ApplyResources(this.TypeButton, "TypeButton");
			this.TypeButton.Name = "TypeButton";
			this.TypeButton.UseVisualStyleBackColor = true;
			this.TypeButton.Click += new System.EventHandler(this.TypeButton_Click);
			// 
			// ContactText2Label
			// 
			resources.ApplyResources(this.ContactText2Label, "ContactText2Label");
			this.ContactText2Label.Name = "ContactText2Label";
			// 
			// ContactText1Label
			// 
			resources.ApplyResources(this.ContactText1Label, "ContactText1Label");
			this.ContactText1Label.Name = "ContactText1Label";
			// 
			// ContactText2ComboBox
			// 
			this.ContactText2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.ContactText2ComboBox, "ContactText2ComboBox");
			this.ContactText2ComboBox.Name = "ContactText2ComboBox";
			// 
			// ContactText1ComboBox
			// 
			this.ContactText1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.ContactText1ComboBox, "ContactText1ComboBox");
			this.ContactText1ComboBox.Name = "ContactText1ComboBox";
			// 
			// ContactGroupBox
			// 
			this.ContactGroupBox.Controls.Add(this.WorkTelTextBox);
			this.ContactGroupBox.Controls.Add(this.WorkFaxTextBox);
			this.ContactGroupBox.Controls.Add(this.HomeTelTextBox);
			this.ContactGroupBox.Controls.Add(this.CelTextBox);
			this.ContactGroupBox.Controls.Add(this.HomeFaxTextBox);
			this.ContactGroupBox.Controls.Add(this.radioButton_Cell);
			this.ContactGroupBox.Controls.Add(this.radioButton_Work);
			this.ContactGroupBox.Controls.Add(this.sulEmailAddress1);
			this.ContactGroupBox.Controls.Add(this.label4);
			this.ContactGroupBox.Controls.Add(this.CellTelLabel);
			this.ContactGroupBox.Controls.Add(this.WorkFaxLabel);
			this.ContactGroupBox.Controls.Add(this.WorkTelLabel);
			this.ContactGroupBox.Controls.Add(this.HomeFaxLabel);
			this.ContactGroupBox.Controls.Add(this.HomeTelLabel);
			this.ContactGroupBox.Controls.Add(this.radioButton_Home);
			resources.ApplyResources(this.ContactGroupBox, "ContactGroupBox");
			this.ContactGroupBox.Name = "ContactGroupBox";
			this.ContactGroupBox.TabStop = false;
			// 
			// WorkTelTextBox
			// 
			resources.ApplyResources(this.WorkTelTextBox, "WorkTelTextBox");
			this.WorkTelTextBox.Name = "WorkTelTextBox";
			// 
			// WorkFaxTextBox
			// 
			resources.ApplyResources(this.WorkFaxTextBox, "WorkFaxTextBox");
			this.WorkFaxTextBox.Name = "WorkFaxTextBox";
			// 
			// HomeTelTextBox
			// 
			resources.ApplyResources(this.HomeTelTextBox, "HomeTelTextBox");
			this.HomeTelTextBox.Name = "HomeTelTextBox";
			// 
			// CelTextBox
			// 
			resources.ApplyResources(this.CelTextBox, "CelTextBox");
			this.CelTextBox.Name = "CelTextBox";
			// 
			// HomeFaxTextBox
			// 
			resources.ApplyResources(this.HomeFaxTextBox, "HomeFaxTextBox");
			this.HomeFaxTextBox.Name = "HomeFaxTextBox";
			// 
			// radioButton_Cell
			// 
			resources.ApplyResources(this.radioButton_Cell, "radioButton_Cell");
			this.radioButton_Cell.Name = "radioButton_Cell";
			// 
			// radioButton_Work
			// 
			resources.ApplyResources(this.radioButton_Work, "radioButton_Work");
			this.radioButton_Work.Name = "radioButton_Work";
			// 
			// sulEmailAddress1
			// 
			resources.ApplyResources(this.sulEmailAddress1, "sulEmailAddress1");
			this.sulEmailAddress1.EmailAddress = "";
			this.sulEmailAddress1.FromEmailAddress = "";
			this.sulEmailAddress1.Name = "sulEmailAddress1";
			this.sulEmailAddress1.ShowSendButt = true;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// CellTelLabel
			// 
			resources.ApplyResources(this.CellTelLabel, "CellTelLabel");
			this.CellTelLabel.Name = "CellTelLabel";
			// 
			// WorkFaxLabel
			// 
			resources.ApplyResources(this.WorkFaxLabel, "WorkFaxLabel");
			this.WorkFaxLabel.Name = "WorkFaxLabel";
			// 
			// WorkTelLabel
			// 
			resources.ApplyResources(this.WorkTelLabel, "WorkTelLabel");
			this.WorkTelLabel.Name = "WorkTelLabel";
			// 
			// HomeFaxLabel
			// 
			resources.ApplyResources(this.HomeFaxLabel, "HomeFaxLabel");
			this.HomeFaxLabel.Name = "HomeFaxLabel";
			// 
			// HomeTelLabel
			// 
			resources.ApplyResources(this.HomeTelLabel, "HomeTelLabel");
			this.HomeTelLabel.Name = "HomeTelLabel";
			// 
			// radioButton_Home
			// 
			resources.ApplyResources(this.radioButton_Home, "radioButton_Home");
			this.radioButton_Home.Name = "radioButton_Home";
			// 
			// ContactIDTextBox
			// 
			resources.ApplyResources(this.ContactIDTextBox, "ContactIDTextBox");
			this.ContactIDTextBox.Name = "ContactIDTextBox";
			this.ContactIDTextBox.ReadOnly = true;
			this.ContactIDTextBox.TabStop = false;
			// 
			// IDTextBox
			// 
			resources.ApplyResources(this.IDTextBox, "IDTextBox");
			this.IDTextBox.Name = "IDTextBox";
			// 
			// PassportTextBox
			// 
			resources.ApplyResources(this.PassportTextBox, "PassportTextBox");
			this.PassportTextBox.Name = "PassportTextBox";
			// 
			// ContactIDNo
			// 
			resources.ApplyResources(this.ContactIDNo, "ContactIDNo");
			this.ContactIDNo.Name = "ContactIDNo";
			// 
			// statusCommentGroupBox
			// 
			this.statusCommentGroupBox.Controls.Add(this.label12);
			this.statusCommentGroupBox.Controls.Add(this.statusCommentTextBox);
			this.statusCommentGroupBox.Controls.Add(this.statusComboBox);
			this.statusCommentGroupBox.Controls.Add(this.label8);
			resources.ApplyResources(this.statusCommentGroupBox, "statusCommentGroupBox");
			this.statusCommentGroupBox.Name = "statusCommentGroupBox";
			this.statusCommentGroupBox.TabStop = false;
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// statusCommentTextBox
			// 
			resources.ApplyResources(this.statusCommentTextBox, "statusCommentTextBox");
			this.statusCommentTextBox.Name = "statusCommentTextBox";
			// 
			// statusComboBox
			// 
			this.statusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.statusComboBox, "statusComboBox");
			this.statusComboBox.Name = "statusComboBox";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// IDLabel
			// 
			resources.ApplyResources(this.IDLabel, "IDLabel");
			this.IDLabel.Name = "IDLabel";
			// 
			// UserDetailsGroupBox
			// 
			this.UserDetailsGroupBox.Controls.Add(this.labelPostal);
			this.UserDetailsGroupBox.Controls.Add(this.label6);
			this.UserDetailsGroupBox.Controls.Add(this.textBox_CarReg2);
			this.UserDetailsGroupBox.Controls.Add(this.textBox_CarReg);
			this.UserDetailsGroupBox.Controls.Add(this.label2);
			this.UserDetailsGroupBox.Controls.Add(this.BirthdayPicker);
			this.UserDetailsGroupBox.Controls.Add(this.ComboBox_Country);
			this.UserDetailsGroupBox.Controls.Add(this.NationalityLabel);
			this.UserDetailsGroupBox.Controls.Add(this.BirthdayLabel);
			this.UserDetailsGroupBox.Controls.Add(this.dateTimePicker_Anniversary);
			this.UserDetailsGroupBox.Controls.Add(this.label9);
			this.UserDetailsGroupBox.Controls.Add(this.label_Comment);
			this.UserDetailsGroupBox.Controls.Add(this.groupBox_UserDetails);
			resources.ApplyResources(this.UserDetailsGroupBox, "UserDetailsGroupBox");
			this.UserDetailsGroupBox.Name = "UserDetailsGroupBox";
			this.UserDetailsGroupBox.TabStop = false;
			// 
			// labelPostal
			// 
			resources.ApplyResources(this.labelPostal, "labelPostal");
			this.labelPostal.Name = "labelPostal";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// textBox_CarReg2
			// 
			resources.ApplyResources(this.textBox_CarReg2, "textBox_CarReg2");
			this.textBox_CarReg2.Name = "textBox_CarReg2";
			// 
			// textBox_CarReg
			// 
			resources.ApplyResources(this.textBox_CarReg, "textBox_CarReg");
			this.textBox_CarReg.Name = "textBox_CarReg";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// BirthdayPicker
			// 
			this.BirthdayPicker.Checked = false;
			resources.ApplyResources(this.BirthdayPicker, "BirthdayPicker");
			this.BirthdayPicker.Name = "BirthdayPicker";
			this.BirthdayPicker.ShowCheckBox = true;
			// 
			// ComboBox_Country
			// 
			this.ComboBox_Country.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ComboBox_Country.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.ComboBox_Country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.ComboBox_Country, "ComboBox_Country");
			this.ComboBox_Country.Name = "ComboBox_Country";
			// 
			// NationalityLabel
			// 
			resources.ApplyResources(this.NationalityLabel, "NationalityLabel");
			this.NationalityLabel.Name = "NationalityLabel";
			// 
			// BirthdayLabel
			// 
			resources.ApplyResources(this.BirthdayLabel, "BirthdayLabel");
			this.BirthdayLabel.Name = "BirthdayLabel";
			// 
			// dateTimePicker_Anniversary
			// 
			this.dateTimePicker_Anniversary.Checked = false;
			resources.ApplyResources(this.dateTimePicker_Anniversary, "dateTimePicker_Anniversary");
			this.dateTimePicker_Anniversary.Name = "dateTimePicker_Anniversary";
			this.dateTimePicker_Anniversary.ShowCheckBox = true;
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label_Comment
			// 
			resources.ApplyResources(this.label_Comment, "label_Comment");
			this.label_Comment.Name = "label_Comment";
			// 
			// groupBox_UserDetails
			// 
			this.groupBox_UserDetails.Controls.Add(this.textBox_Comment);
			resources.ApplyResources(this.groupBox_UserDetails, "groupBox_UserDetails");
			this.groupBox_UserDetails.Name = "groupBox_UserDetails";
			this.groupBox_UserDetails.TabStop = false;
			// 
			// textBox_Comment
			// 
			resources.ApplyResources(this.textBox_Comment, "textBox_Comment");
			this.textBox_Comment.Name = "textBox_Comment";
			// 
			// groupBoxFilter
			// 
			this.groupBoxFilter.Controls.Add(this.buttonFilter);
			this.groupBoxFilter.Controls.Add(this.labelFilterTo);
			this.groupBoxFilter.Controls.Add(this.labelFilterFrom);
			this.groupBoxFilter.Controls.Add(this.dateTimePickerFilterTo);
			this.groupBoxFilter.Controls.Add(this.dateTimePickerFilterFrom);
			resources.ApplyResources(this.groupBoxFilter, "groupBoxFilter");
			this.groupBoxFilter.Name = "groupBoxFilter";
			this.groupBoxFilter.TabStop = false;
			// 
			// buttonFilter
			// 
			resources.ApplyResources(this.buttonFilter, "buttonFilter");
			this.buttonFilter.Name = "buttonFilter";
			this.buttonFilter.UseVisualStyleBackColor = true;
			this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
			// 
			// labelFilterTo
			// 
			resources.ApplyResources(this.labelFilterTo, "labelFilterTo");
			this.labelFilterTo.Name = "labelFilterTo";
			// 
			// labelFilterFrom
			// 
			resources.ApplyResources(this.labelFilterFrom, "labelFilterFrom");
			this.labelFilterFrom.Name = "labelFilterFrom";
			// 
			// dateTimePickerFilterTo
			// 
			resources.ApplyResources(this.dateTimePickerFilterTo, "dateTimePickerFilterTo");
			this.dateTimePickerFilterTo.Name = "dateTimePickerFilterTo";
			this.dateTimePickerFilterTo.ValueChanged += new System.EventHandler(this.dateTimePickerFilterTo_ValueChanged);
			// 
			// dateTimePickerFilterFrom
			// 
			resources.ApplyResources(this.dateTimePickerFilterFrom, "dateTimePickerFilterFrom");
			this.dateTimePickerFilterFrom.Name = "dateTimePickerFilterFrom";
			this.dateTimePickerFilterFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFilterFrom_ValueChanged);
			// 
			// ContactsTabControl
			// 
			this.ContactsTabControl.Controls.Add(this.GeneralTab);
			this.ContactsTabControl.Controls.Add(this.AddressTab);
			this.ContactsTabControl.Controls.Add(this.GuestHistoryTab);
			this.ContactsTabControl.Controls.Add(this.UndesirablesTab);
			this.ContactsTabControl.Controls.Add(this.Attributes);
			this.ContactsTabControl.Controls.Add(this.Surveys);
			this.ContactsTabControl.Controls.Add(this.tabPageBuyerDetails);
			resources.ApplyResources(this.ContactsTabControl, "ContactsTabControl");
			this.ContactsTabControl.Name = "ContactsTabControl";
			this.ContactsTabControl.SelectedIndex = 0;
			this.ContactsTabControl.SelectedIndexChanged += new System.EventHandler(this.ContactsTabControl_SelectedIndexChanged);
			// 
			// Surveys
			// 
			this.Surveys.Controls.Add(this.SulSurveys);
			resources.ApplyResources(this.Surveys, "Surveys");
			this.Surveys.Name = "Surveys";
			this.Surveys.UseVisualStyleBackColor = true;
			this.Surveys.Paint += new System.Windows.Forms.PaintEventHandler(this.Surveys_Paint);
			// 
			// SulSurveys
			// 
			resources.ApplyResources(this.SulSurveys, "SulSurveys");
			this.SulSurveys.Name = "SulSurveys";
			// 
			// BlockFromPOSCheckBox
			// 
			resources.ApplyResources(this.BlockFromPOSCheckBox, "BlockFromPOSCheckBox");
			this.BlockFromPOSCheckBox.ForeColor = System.Drawing.Color.Black;
			this.BlockFromPOSCheckBox.Name = "BlockFromPOSCheckBox";
			// 
			// checkBoxGuestConsent
			// 
			resources.ApplyResources(this.checkBoxGuestConsent, "checkBoxGuestConsent");
			this.checkBoxGuestConsent.ForeColor = System.Drawing.Color.Black;
			this.checkBoxGuestConsent.Name = "checkBoxGuestConsent";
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
			resources.ApplyResources(this.tabPageBuyerDetails, "tabPageBuyerDetails");
			this.tabPageBuyerDetails.Name = "tabPageBuyerDetails";
			this.tabPageBuyerDetails.UseVisualStyleBackColor = true;
			// 
			// textBoxBuyerAddress
			// 
			resources.ApplyResources(this.textBoxBuyerAddress, "textBoxBuyerAddress");
			this.textBoxBuyerAddress.Name = "textBoxBuyerAddress";
			// 
			// labelBuyerAddress
			// 
			resources.ApplyResources(this.labelBuyerAddress, "labelBuyerAddress");
			this.labelBuyerAddress.Name = "labelBuyerAddress";
			// 
			// textBoxBuyerTaxAccName
			// 
			resources.ApplyResources(this.textBoxBuyerTaxAccName, "textBoxBuyerTaxAccName");
			this.textBoxBuyerTaxAccName.Name = "textBoxBuyerTaxAccName";
			// 
			// labelBuyerTaxAccName
			// 
			resources.ApplyResources(this.labelBuyerTaxAccName, "labelBuyerTaxAccName");
			this.labelBuyerTaxAccName.Name = "labelBuyerTaxAccName";
			// 
			// textBoxBuyerRegName
			// 
			resources.ApplyResources(this.textBoxBuyerRegName, "textBoxBuyerRegName");
			this.textBoxBuyerRegName.Name = "textBoxBuyerRegName";
			// 
			// labelBuyerRegName
			// 
			resources.ApplyResources(this.labelBuyerRegName, "labelBuyerRegName");
			this.labelBuyerRegName.Name = "labelBuyerRegName";
			// 
			// textBoxBuyerTPIN
			// 
			resources.ApplyResources(this.textBoxBuyerTPIN, "textBoxBuyerTPIN");
			this.textBoxBuyerTPIN.Name = "textBoxBuyerTPIN";
			// 
			// labelBuyerTPIN
			// 
			resources.ApplyResources(this.labelBuyerTPIN, "labelBuyerTPIN");
			this.labelBuyerTPIN.Name = "labelBuyerTPIN";
			// 
			// textBoxBuyerLPONumber
			// 
			resources.ApplyResources(this.textBoxBuyerLPONumber, "textBoxBuyerLPONumber");
			this.textBoxBuyerLPONumber.Name = "textBoxBuyerLPONumber";
			// 
			// labelBuyerLPONumber
			// 
			resources.ApplyResources(this.labelBuyerLPONumber, "labelBuyerLPONumber");
			this.labelBuyerLPONumber.Name = "labelBuyerLPONumber";
			// 
			// SolberexContact
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.groupBoxFilter);
			this.Controls.Add(this.checkBoxGuestConsent);
			this.Controls.Add(this.BlockFromPOSCheckBox);
			this.Controls.Add(this.checkBox_BlackListed);
			this.Controls.Add(this.buttonNotes);
			this.Controls.Add(this.buttonAttachments);
			this.Controls.Add(this.ActiveCheckBox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.TitleLabel);
			this.Controls.Add(this.SurnameLabel);
			this.Controls.Add(this.NameLabel);
			this.Controls.Add(this.SurnameTextBox);
			this.Controls.Add(this.NameTextBox);
			this.Controls.Add(this.textBox_NickName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.SulAccounts);
			this.Controls.Add(this.comboBox_AccountRelation);
			this.Controls.Add(this.ContactsTabControl);
			this.Controls.Add(this.SMSButton);
			this.Controls.Add(this.button_SaveAndClose);
			this.Controls.Add(this.TitleComboBox);
			this.Controls.Add(this.EmailButton);
			this.Controls.Add(this.GenderGroupBox);
			this.Controls.Add(this.label11);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SolberexContact";
			this.toolTipImage.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Load += new System.EventHandler(this.SolberexContact_Load);
			this.GenderGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBilkerPhoto)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBilkerPhoto2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Photo)).EndInit();
			this.Attributes.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.UndesirablesTab.ResumeLayout(false);
			this.UndesirablesTab.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBoxBilkers.ResumeLayout(false);
			this.groupBoxOffence.ResumeLayout(false);
			this.groupBoxOffence.PerformLayout();
			this.groupBoxAliases.ResumeLayout(false);
			this.groupBoxAliases.PerformLayout();
			this.GuestHistoryTab.ResumeLayout(false);
			this.AddressTab.ResumeLayout(false);
			this.AddressesGroupBox.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox_ContactMethods.ResumeLayout(false);
			this.GeneralTab.ResumeLayout(false);
			this.GeneralTab.PerformLayout();
			this.ContactGroupBox.ResumeLayout(false);
			this.ContactGroupBox.PerformLayout();
			this.statusCommentGroupBox.ResumeLayout(false);
			this.statusCommentGroupBox.PerformLayout();
			this.UserDetailsGroupBox.ResumeLayout(false);
			this.UserDetailsGroupBox.PerformLayout();
			this.groupBox_UserDetails.ResumeLayout(false);
			this.groupBox_UserDetails.PerformLayout();
			this.groupBoxFilter.ResumeLayout(false);
			this.groupBoxFilter.PerformLayout();
			this.ContactsTabControl.ResumeLayout(false);
			this.Surveys.ResumeLayout(false);
			this.tabPageBuyerDetails.ResumeLayout(false);
			this.tabPageBuyerDetails.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

        #region Functions
        /// <summary>
        /// Validates, logs field changes, copies unbound control state into mContact, then saves
        /// the contact, photo, remarks and attributes in that order. It returns SaveContact's
        /// result, or false when validation fails. The photo is saved before the contact so the new
        /// image ID is stored with it, and an old image is deleted only after the contact no longer
        /// references it.
        /// </summary>
        private bool OK_Clicked()
        {
            // check whether input is ok
            if (!inputOK()) return false;

			// Contact ID 1 is kept only while its surname is "UNKNOWN". Any other surname makes
			// the ID -1, which the form treats as an unsaved contact.
			if (mContact.ContactID == 1)
			{
				if (mContact.Lastname.ToUpper() != "UNKNOWN")
				{
					mContact.ContactID = -1;
				}
			}
			// Change activities are written only for an existing contact opened from a
			// reservation, one entry per field that differs from the snapshot taken at load.
			if (mContact.ContactID > 0)
			{
				if (this.mResID > 0)
				{
					// Holds the new name; each message shows the old and new values, for example
					// "from Smith to Smyth".
					string content = mContact.Firstname + " " + mContact.Lastname;
					if (mContact.Firstname != mFirstname)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") firstname from " + mFirstname + " to " + mContact.Firstname, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.Lastname != mLastname)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") lastname from " + mLastname + " to " + mContact.Lastname, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.EmailAddress != mEmailAddress)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") email address from " + mEmailAddress + " to " + mContact.EmailAddress, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.TelNumberCell != mTelNumberCell)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") cell number from " + mTelNumberCell + " to " + mContact.TelNumberCell, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					// The postal code is compared with the AddressPostalCode snapshot stored in
					// mPostalCode.
					if (mContact.AddressPostalCode != mPostalCode)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") postal code from " + mPostalCode + " to " + mContact.AddressPostalCode, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.TelNumberHome != mTelNumberHome)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") home tel number from " + mTelNumberHome + " to " + mContact.TelNumberHome, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.TelNumberWork != mTelNumberWork)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") work tel number from " + mTelNumberWork + " to " + mContact.TelNumberWork, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.AddressHomeAddress != mAddressHomeAddress)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") home address from " + mAddressHomeAddress + " to " + mContact.AddressHomeAddress, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.AddressHomeCity != mAddressHomeCity)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") home city from " + mAddressHomeCity + " to " + mContact.AddressHomeCity, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.AddressHomeCntry != mAddressHomeCntry)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") home country from " + mAddressHomeCntry + " to " + mContact.AddressHomeCntry, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.AddressHomeProv != mAddressHomeProv)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") home province from " + mAddressHomeProv + " to " + mContact.AddressHomeProv, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.AddressHomeCode != mAddressHomeCode)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") home code from " + mAddressHomeCode + " to " + mContact.AddressHomeCode, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.AddressWorkAddress != mAddressWorkAddress)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") work address from " + mAddressWorkAddress + " to " + mContact.AddressWorkAddress, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.AddressWorkCity != mAddressWorkCity)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") work city from " + mAddressWorkCity + " to " + mContact.AddressWorkCity, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.AddressWorkCntry != mAddressWorkCntry)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") work country from " + mAddressWorkCntry + " to " + mContact.AddressWorkCntry, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.AddressWorkProv != mAddressWorkProv)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") work province from " + mAddressWorkProv + " to " + mContact.AddressWorkProv, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.AddressWorkCode != mAddressWorkCode)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") work code from " + mAddressWorkCode + " to " + mContact.AddressWorkCode, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.AddressPostalAddress != mAddressPostalAddress)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") postal address from " + mAddressPostalAddress + " to " + mContact.AddressPostalAddress, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.AddressPostalCity != mAddressPostalCity)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") postal city from " + mAddressPostalCity + " to " + mContact.AddressPostalCity, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
					if (mContact.AddressPostalCntry != mAddressPostalCntry)
						SdlBase.SdlDB.DBServer.AddActivity("User changed contact(" + content + ") postal country from " + mAddressPostalCntry + " to " + mContact.AddressPostalCntry, SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, this.mResID, SdlCache.ActiveUserID);
				}
			}

            // Compile the contact data to send
			if (this.BirthdayPicker.Checked == false)
				this.mContact.birthDateKnown = false;
			else
            {
                // Only a checked picker stores a date; unchecked, only the Known flag is cleared
                // and the old date value stays in the object.
                mContact.birthDateKnown = true;
                mContact.Birthdate = this.BirthdayPicker.Value;
            }

			if (this.dateTimePicker_Anniversary.Checked == false)
				this.mContact.anniversaryKnown = false;
			else
			{
				mContact.anniversaryKnown = true;
				mContact.anniversary = this.dateTimePicker_Anniversary.Value;
			}

            // A pending photo loads the current image record, swaps in the bitmap, saves it and
            // takes the ID it comes back with. No pending photo with a positive image ID marks
            // that image for deletion after the save. Because mPhoto is set on load, an unchanged
            // photo is saved again each time.
            int imgToRemove = -1;
            if (mPhoto != null)
            {
                SdlBase.SemperWCF.SdlImage img = SdlBase.SdlDB.DBServer.LoadImage(Contact.image);
                img.Image = mPhoto;
                SdlBase.SdlDB.DBServer.SaveImage(ref img);
                mContact.image = img.ImageID;
            }
            else
            {
                if (mContact.image > 0)
                {
                    imgToRemove = mContact.image;
                    mContact.image = -1;
                }
            }
            // The account, the POS block flag and the consent flag are not data-bound, so they are
            // copied here from their controls.
            mContact.accountID = this.SulAccounts.AccountID;
            mContact.BlockFromPOS = this.BlockFromPOSCheckBox.Checked;
            mContact.GuestConsent = this.checkBoxGuestConsent.Checked;
            // Get additional contact info
			if (this.ContactText1ComboBox.SelectedItem != null)
			{
				// Combo items are boxed ContactTextStruct values, so unboxing gives the chosen ID;
				// a null selection leaves the stored ID unchanged.
				ContactTextStruct obj = (ContactTextStruct)this.ContactText1ComboBox.SelectedItem;
				mContact.ContactText1ID = obj.mID;
			}
			if (this.ContactText2ComboBox.SelectedItem != null)
			{
				ContactTextStruct obj = (ContactTextStruct)this.ContactText2ComboBox.SelectedItem;
				mContact.ContactText2ID = obj.mID;
			}
			if (this.ComboBox_Country.SelectedItem != null)
			{
				ContactTextStruct obj = (ContactTextStruct)this.ComboBox_Country.SelectedItem;
				mContact.CountryID = obj.mID;
			}


            // messages, faxes on flags
            mContact.ContactFlag = 0x00;
            if (this.checkBox_Email.Checked) { mContact.ContactFlag = 0x01; }
            if (this.checkBox_Fax.Checked) { mContact.ContactFlag += 0x20; }
            if (this.checkBox_Mail.Checked) { mContact.ContactFlag += 0x02; }
            if (this.checkBox_HomePhone.Checked) { mContact.ContactFlag += 0x04; }
            if (this.checkBox_WorkPhone.Checked) { mContact.ContactFlag += 0x08; }
            if (this.checkBox_CellPhone.Checked) { mContact.ContactFlag += 0x10; }

            // The save takes mContact by ref. The ID is read back afterwards, so a new contact
            // gets its assigned ID, and the controls are rebound to the possibly replaced object.
            Boolean saveSucceeded = SdlBase.SdlDB.DBServer.SaveContact(ref mContact, SdlCache.ActiveUserID);
            this.mContactID = mContact.ContactID;
            doDatabindings();

            if (saveSucceeded)
            {
                // Remarks are updated and logged only after a successful save, and only when the
                // comment differs from its text at load.
                if (mContact.Comment != mOldSpecRequirements)
                {
                    SdlBase.SdlDB.DBServer.UpdateContactRemarks(mContact, mOldSpecRequirements);
                    SdlBase.SdlDB.DBServer.AddActivity("User changed contact special requirements from " + mOldSpecRequirements + " to " + mContact.Comment, SdlBase.SemperWCF.Enums.ActivityCategory.Contact, mContactID, SdlCache.ActiveUserID);
                }
            }

			// The old image is deleted after the contact save, using the ID set aside earlier.
			if (imgToRemove > 0)
			{
				SdlBase.SemperWCF.SdlImage img = SdlBase.SdlDB.DBServer.LoadImage(imgToRemove);
                SdlBase.SdlDB.DBServer.DeleteImage(img);
            }

            // Attribute selections are saved only when the tab exists and has been opened; if it
            // was never painted, the stored attributes are left untouched.
            if (this.ContactsTabControl.TabPages.Contains(Attributes))
            {
                if (mAttributesInitialised)
                {
                    SdlBase.SdlDB.DBServer.SaveInstanceValues(this.mContact.ContactID, mCheckedInstances, mDisplayCheckedInstances);
                }
            }

            return saveSucceeded;
        }
  
        /// <summary>
        /// Opens a mail client addressed to the contact's e-mail, with "Dear " and the display name
        /// as the text. Nothing happens for a missing or blank address, and the send result is
        /// ignored.
        /// </summary>
        private void EmailButton_Click(object sender, System.EventArgs e)
        {
			if ((mContact != null) && (mContact.EmailAddress != null) && (mContact.EmailAddress.Trim().Length > 0))
            {
                string[] to = new string[1];
                to[0] = mContact.EmailAddress;

                SdlMapiEmail email = new SdlMapiEmail();

                if (!email.sendClient("Dear " + SdlBase.SdlCache.DisplayName(mContact), to, null, null, null))
                {
                    // do nothing currently ...
                }
            }
        }

        /// <summary>
        /// Opens the modal SMS dialog for this contact ID; the button is disabled for unsaved
        /// contacts.
        /// </summary>
        private void SMSButton_Click(object sender, EventArgs e)
        {
			SulSendSMS ssms = new SulSendSMS(mContact.ContactID);
			ssms.ShowDialog(this);
        }

        /// <summary>
        /// The address tab finishes setting itself up on first paint; later paints do nothing
        /// because of the guard flag.
        /// </summary>
        private void AddressTab_Paint(object sender, PaintEventArgs e)
        {
            AddressTab_Initialise();
        }

		/// <summary>
		/// 17. Methods for validation
		/// </summary>
		private bool inputOK()
		{
			// A last name is required
			if (this.SurnameTextBox.Text.Trim() == "")
			{
				// A blank or whitespace-only surname blocks saving; focus returns to the surname
				// box with its text selected.
				MessageBox.Show(this, SdlResources.getValue("strErrLastName"), "Semper",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				SurnameTextBox.Focus();
				SurnameTextBox.SelectAll();
				return false;
			}			

			return true;
		}

        /// <summary>
        /// Any change of selected class reloads the instance list for that class.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            initInstances();
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so CheckedIndices still holds the old
        /// checks. In a single-choice class, checking a new item first unchecks the previously
        /// checked one. The new value is then applied to the instance at the list's SelectedIndex.
        /// </summary>
        private void listBox_Instances_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (listBox_Instances.CheckedIndices.Count > 0)
            {
                // Single-choice class: the first checked item's ID is dropped from the working set
                // so that only one remains.
                if (mClasses[listBox_Classes.SelectedIndex].mEnableMulti == false)
                {
                    if (mDisplayCheckedInstances.Contains(mInstances[listBox_Instances.CheckedIndices[0]].mID))
                    {
                        mDisplayCheckedInstances.Remove(mInstances[listBox_Instances.CheckedIndices[0]].mID);
                    }

                    // SetItemChecked raises this handler again. The outer call sets mRecur, and
                    // the nested call finds it set and clears it instead of unchecking again. For
                    // example, with item 0 checked and the user checking item 2, item 0 is
                    // unchecked and item 2's ID is added.
                    if (mRecur == false)
                    {
                        mRecur = true;					
                        if (mDisplayCheckedInstances.Contains(mInstances[listBox_Instances.CheckedIndices[0]].mID))
                        {
                            mDisplayCheckedInstances.Remove(mInstances[listBox_Instances.CheckedIndices[0]].mID);
                        }
                        listBox_Instances.SetItemChecked(listBox_Instances.CheckedIndices[0], false);
                    }
                    else
                    {
                        mRecur = false;
                    }
                }
            }

            // The working set is updated using the selected row, which normally matches the
            // clicked item; Contains checks keep IDs from being duplicated.
            if (e.NewValue == CheckState.Checked) 
            {
                if (! mDisplayCheckedInstances.Contains(mInstances[listBox_Instances.SelectedIndex].mID))
                {
                    mDisplayCheckedInstances.Add(mInstances[listBox_Instances.SelectedIndex].mID); 
                }
            }

            if (e.NewValue == CheckState.Unchecked) 
            {
                if (mDisplayCheckedInstances.Contains(mInstances[listBox_Instances.SelectedIndex].mID)) 
                {
                    mDisplayCheckedInstances.Remove(mInstances[listBox_Instances.SelectedIndex].mID); 
                }
            }
        }

        /// <summary>
        /// Attribute data is loaded only when the tab is first painted, which keeps the profile
        /// queries off the form's opening path.
        /// </summary>
        private void tabPage_Attributes_Paint(object sender, PaintEventArgs e)
        {
            AttributeTab_Initialise();
        }

        private void GuestHistoryTab_Paint(object sender, PaintEventArgs e)
        {
            GuestHistoryTab_Initialise();
        }

        /// <summary>
        /// Writes the second-language ID back to the contact, because language2ComboBox is filled
        /// by hand and has no data binding.
        /// </summary>
        private void language2ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SdlBase.SemperWCF.SdlLookupElement eTmp;

            SdlBase.SemperWCF.SdlLookupElement el = (SdlBase.SemperWCF.SdlLookupElement)this.language2ComboBox.SelectedItem;
            foreach (SdlBase.SemperWCF.SdlLookupElement item in SdlCache.LuLookupLanguages.list)
            {
                eTmp = item;
                if (item.ID == el.ID)
                {
                    mContact.secondLanguage = eTmp.ID;
                }
            }
        }

        /// <summary>
        /// Setting DialogResult closes the modal form without saving; edits already pushed into
        /// mContact by the bindings remain in that object.
        /// </summary>
        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void button_SaveAndClose_Click(object sender, System.EventArgs e)
        {
			// Contact types 1, 2 and 6 may be saved without an account; every other type needs a
			// non-negative AccountID from the selector.
			if ((this.mContact.ContactTypeID != 1) && (this.mContact.ContactTypeID != 2) && (this.mContact.ContactTypeID != 6) )
			{
				if (this.SulAccounts.AccountID < 0)
				{
					MessageBox.Show(this, "Company can not be blank for contact of contact type " + this.TypeButton.Text + ". Please select a company before continuing. ", "Semper",
									MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

            // DialogResult is set only when the save succeeds, so a failed save leaves the dialog
            // open.
            if (OK_Clicked()) this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Saves without closing the form; the result is ignored.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            OK_Clicked();
        }

        /// <summary>
        /// Puts a bitmap into a picture box; it does nothing if either argument is null.
        /// </summary>
        private void addImage(PictureBox pPictureBox, Bitmap pBitmap)
        {
            if (pPictureBox == null) return;
            if (pBitmap == null) return;
            pPictureBox.Image = pBitmap;
        }

        /// <summary>
        /// Loads the chosen file as a bitmap, shows it in the picture box targeted by the context
        /// menu, and stores it in the slot for mImageType. A file that is not a valid image makes
        /// the Bitmap constructor throw.
        /// </summary>
        private void OpenFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            Bitmap tmpBmp = new Bitmap(this.OpenFileDialog.FileName);
            if (mPictureBox == null) return;
            if (tmpBmp == null) return;
            addImage(this.mPictureBox, tmpBmp);
            switch (this.mImageType)
            {
                case imageType.image1:
                    if (this.mBilker != null) this.mBilker.Photo1 = tmpBmp;
                    break;

                case imageType.image2:
                    if (this.mBilker != null) this.mBilker.Photo2 = tmpBmp;
                    break;

                // The contact photo is only held here; OK_Clicked writes it to the image store.
                case imageType.contactPhoto:
                    this.mPhoto = tmpBmp;
                    break;
            }
        }

        /// <summary>
        /// Opens a single-file image picker; the actual loading happens in OpenFileDialog_FileOk
        /// when the user confirms.
        /// </summary>
        private void AddMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenFileDialog.Multiselect = false;
            this.OpenFileDialog.Title = "Select an image file.";
            this.OpenFileDialog.Filter = "All Image Files (*.bmp;*.jpg;*.png;*.gif)|*.bmp;*.jpg;*.png;*.gif";
            this.OpenFileDialog.ShowDialog(this);
        }

        /// <summary>
        /// Clears the targeted picture and its slot; clearing the contact photo makes the next
        /// OK_Clicked delete the stored image.
        /// </summary>
        private void RemoveMenuItem_Click(object sender, EventArgs e)
        {
            this.mPictureBox.Image = null;
            switch (this.mImageType)
            {
                case imageType.image1:
                    if (this.mBilker != null) this.mBilker.Photo1 = null;
                    break;

                case imageType.image2:
                    if (this.mBilker != null) this.mBilker.Photo2 = null;
                    break;

                case imageType.contactPhoto:
                    this.mPhoto = null;
                    break;
            }
        }

        /// <summary>
        /// Contacts linked to an account need permission 507, and the form closes when that is
        /// denied. Otherwise every bound control is pushed its current value from the data source.
        /// </summary>
        private void SolberexContact_Load(object sender, EventArgs e)
        {
            if (this.mContact != null)
            {
                if (this.mContact.accountID > 0)
                {
                    if (!SdlCache.ActiveUserMayExecute(507, this))
                        this.Close();
                }
            }
            RefreshDataBindings();
        }

        /// <summary>
        /// Image slots the picture context menu can target: the two undesirable photos and the
        /// contact's own photo.
        /// </summary>
        enum imageType
        {
            image1  = 0,
            image2  = 1,
            contactPhoto = 2
        }

        /// <summary>
        /// Selecting the undesirables tab triggers the bilker download. The Surveys tab makes the
        /// form 722 high and shows the date filter, and every other tab restores height 637 and
        /// hides it.
        /// </summary>
        private void ContactsTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ContactsTabControl.SelectedTab == this.UndesirablesTab)
            {
                loadBilkerInfo();   
            }
            if (this.ContactsTabControl.SelectedTab == this.Surveys)
            {
                this.Size = new System.Drawing.Size(this.Width, 722);
                this.groupBoxFilter.Visible = this.groupBoxFilter.Enabled = true;
            }
            else
            {
                this.Size = new System.Drawing.Size(this.Width, 637);
                this.groupBoxFilter.Visible = this.groupBoxFilter.Enabled = false;
            }
         }

        /// <summary>
        /// Downloads this contact's undesirable record once per form and binds its fields to the
        /// tab. It needs an internet connection and CRS sync to be enabled; if either is missing
        /// the user is sent back to the General tab. Any exception during download or binding
        /// clears the loaded flag so a later visit tries again.
        /// </summary>
        private void loadBilkerInfo()
        {
			if (!SdlDB.IsConnectedToInternet())
			{
				MessageBox.Show(this, SdlResources.getValue("strConnectInt"), SdlResources.getValue("strResult"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Changing SelectedTab from here raises SelectedIndexChanged again, which restores
				// the default form size for the General tab.
				ContactsTabControl.SelectedTab = GeneralTab;
				return;
			}

            if (SdlCache.Interfaces.CRSSync == false)
                {
                    MessageBox.Show(this, SdlResources.getValue("strRegisterSRS"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ContactsTabControl.SelectedTab = GeneralTab;
                    return;
                }

            // Later visits return here without downloading again, even if the first download found
            // nothing.
            if (this.mBilkerLoaded == true) return;
                Cursor.Current = Cursors.WaitCursor;
                this.mBilkerLoaded = true;

            byte[] bArr = null;

             
                try
                {
                    // A false return leaves mBilker null and the tab empty; only a true return
                    // with data is deserialized.
                    if (SdlBase.SdlDB.PMS2WEB.DownloadBilkerInfo2(mContact.ContactID, mContact.VenueID, ref bArr))
                    {
                        this.memStream = new MemoryStream(bArr);
                        this.binFormatter = new BinaryFormatter();
                        // A custom serialization binder is attached before Deserialize; the result
                        // is cast to the bilker type.
                        this.binFormatter.Binder = new DownloadBinder();
                        this.mBilker = (SPMS2CRS.SdlBilkers)this.binFormatter.Deserialize(this.memStream);
                        this.memStream.Close();
                        if (this.mBilker == null)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                        if (this.mBilker.Photo1 != null)
                        {
                            addImage(this.pictureBoxBilkerPhoto, this.mBilker.Photo1);
                        }
                        if (this.mBilker.Photo2 != null)
                        {
                            addImage(this.pictureBoxBilkerPhoto2, this.mBilker.Photo2);
                        }
                        // The alias, case, category and offence controls bind straight to the
                        // downloaded object, so edits go into mBilker before the upload.
                        this.textBoxAlias1.DataBindings.Add("Text", mBilker, "Alias1");
                        this.textBoxAlias2.DataBindings.Add("Text", mBilker, "Alias2");
                        this.textBoxAlias3.DataBindings.Add("Text", mBilker, "Alias3");
                        this.textBoxAlias4.DataBindings.Add("Text", mBilker, "Alias4");
                        this.textBoxAlias5.DataBindings.Add("Text", mBilker, "Alias5");
                        this.textBoxCaseNumber.DataBindings.Add("Text", mBilker, "CaseNumber");
                        this.comboBoxOffenceCategory.DataBindings.Add("SelectedItem", mBilker, "Category");
                        this.richTextBoxOffenceDescription.DataBindings.Add("Text", mBilker, "Offence");
                    }

                }
                catch
                {
                    MessageBox.Show(this, "Please check SRS settings !", "Semper",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.mBilkerLoaded = false;
                    ContactsTabControl.SelectedTab = GeneralTab;
                }
            
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Uploads the undesirable record in two steps. It first flags and saves the local contact,
        /// then uploads a CRS copy of it to obtain a remote contact ID, then uploads the bilker
        /// record linked to that ID. It needs a loaded bilker record, an internet connection, an
        /// offence category and the user's confirmation.
        /// </summary>
        private void buttonUpload_Click(object sender, EventArgs e)
        {
           
            if (this.mBilker != null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

          
                    if (SdlDB.IsConnectedToInternet())
                    {
                        // A category must be chosen; SelectedIndex is -1 when none is selected.
                        if (this.comboBoxOffenceCategory.SelectedIndex < 0)
                        {
                            MessageBox.Show(this, SdlResources.getValue("strOffenceCat"), SdlResources.getValue("strNoOffCatSel"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Cursor.Current = Cursors.Default;
                            return;
                        }
						
						if (MessageBox.Show(this, SdlResources.getValue("strInfoLoadPortal"), SdlResources.getValue("strConfUpload"),
							MessageBoxButtons.OKCancel, MessageBoxIcon.Question).ToString() == "OK")
						{
							SPMS2CRS.SdlContact contactCRS = new SPMS2CRS.SdlContact();

                            // The contact is red-flagged and saved locally before anything is
                            // sent; if that save fails, nothing is uploaded.
                            mContact.RedFlag = true;
							if (SdlBase.SdlDB.DBServer.SaveContact(ref mContact, SdlCache.ActiveUserID))
							{
								// Unknown dates are sent as SqlDateTime.MinValue, 1753-01-01,
								// instead of a real date.
								if (this.mContact.anniversaryKnown) { contactCRS.AnniversaryDate = this.mContact.anniversary; }
                                else { contactCRS.AnniversaryDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value; }
                                if (this.mContact.birthDateKnown) { contactCRS.BirthDate = this.mContact.Birthdate; }
                                else { contactCRS.BirthDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value; }
								contactCRS.CarReg = this.mContact.CarRegistration1;
								contactCRS.Cell = this.mContact.TelNumberCell;
								contactCRS.CompanyID = this.mContact.accountID;
								contactCRS.ContactID = this.mContact.ContactID;
								contactCRS.Email = this.mContact.EmailAddress;
								contactCRS.FirstName = this.mContact.Firstname;
								contactCRS.LastName = this.mContact.Lastname;
								contactCRS.SpecialRequirements = this.mContact.Comment;
								contactCRS.TellHome = this.mContact.TelNumberHome;
								contactCRS.TellWork = this.mContact.TelNumberWork;
								contactCRS.Title = SdlCache.Search(this.mContact.TitleID, SdlCache.LuLookupTitles.list);
								contactCRS.Position = SdlCache.Search(this.mContact.relationshipTypeID, SdlCache.LuLookupRelationshipTypes.list);

								contactCRS.CCardCVVCode = this.mContact.CCardCVVCode;
								contactCRS.CCardExpMonth = this.mContact.CCardExpMonth;
								contactCRS.CCardExpYear = this.mContact.CCardExpYear;
								contactCRS.CCardHolderName = this.mContact.CCardHolderName;
								contactCRS.CCardNumber = this.mContact.CCardNumber;
								// Maps the numeric card type to a name: 0 Unknown, 1 MASTERCARD, 2
								// VISA, 3 AMERICAN EXPRESS, 4 DINERS, 5 empty. Any other value
								// leaves the property unset.
								if (this.mContact.CCardTypeID == 0) { contactCRS.CCardType = "Unknown"; }
								if (this.mContact.CCardTypeID == 1) { contactCRS.CCardType = "MASTERCARD"; }
								if (this.mContact.CCardTypeID == 2) { contactCRS.CCardType = "VISA"; }
								if (this.mContact.CCardTypeID == 3) { contactCRS.CCardType = "AMERICAN EXPRESS"; }
								if (this.mContact.CCardTypeID == 4) { contactCRS.CCardType = "DINERS"; }
								if (this.mContact.CCardTypeID == 5) { contactCRS.CCardType = ""; }

								contactCRS.Address = this.mContact.AddressPostalAddress;
								contactCRS.AddressCity = this.mContact.AddressPostalCity;
								contactCRS.AddressCode = this.mContact.AddressPostalCode;
								// The postal country ID is turned into a country name through the
								// cache.
								contactCRS.AddressCountry = SdlBase.SdlCache.CountryGet(mContact.AddressPostalCntryID).Name;

								contactCRS.IdentityNumber = this.mContact.IDNo;
								contactCRS.PassPortNumber = this.mContact.PassportNo;

								contactCRS.UserText1 = SdlBase.SdlCache.GetContactText1Name(mContact.ContactText1ID);
								contactCRS.UserText2 = SdlBase.SdlCache.GetContactText2Name(mContact.ContactText2ID);

								contactCRS.Nationality = SdlBase.SdlCache.CountryGet(mContact.CountryID).Name;

								contactCRS.IsBlackListed = this.mContact.RedFlag;
								contactCRS.VenueID = this.mContact.VenueID;

								contactCRS.IsCRSContact = this.mContact.IsCRSContact;
								int contactID = -1;

								// MemoryStream.ToArray still works after Close, so the closed
								// stream's bytes can be sent.
								this.memStream = new MemoryStream();
								this.binFormatter = new BinaryFormatter();
								this.binFormatter.Serialize(this.memStream, contactCRS);
								this.memStream.Close();

								if (SdlBase.SdlDB.PMS2WEB.UploadContactInfo(memStream.ToArray(), ref contactID))
								{
									// The remote contact ID returned by the first upload links the
									// bilker record to it before that record is serialized.
									this.mBilker.Row_ContactID = contactID;

									this.mBilker.VenueID = SdlCache.ActiveVenueID;
									this.memStream = new MemoryStream();
									this.binFormatter = new BinaryFormatter();
									this.binFormatter.Serialize(this.memStream, this.mBilker);
									this.memStream.Close();
									int interfaceID = -1;
									if (SdlBase.SdlDB.PMS2WEB.UploadBilkerInfo1(memStream.ToArray(), ref interfaceID))
									{
										// The ID returned by the second upload is kept on the
										// in-memory record.
										this.mBilker.BilkerID = interfaceID;
										Cursor.Current = Cursors.Default;

										MessageBox.Show(this, SdlResources.getValue("strUndesInfoSucc"), SdlResources.getValue("strResult"),
											MessageBoxButtons.OK, MessageBoxIcon.Information);
									}
									else
									{
										Cursor.Current = Cursors.Default;

										MessageBox.Show(this, SdlResources.getValue("strNotUploadInfo"), SdlResources.getValue("strResult"),
											MessageBoxButtons.OK, MessageBoxIcon.Warning);
									}
								
								}
								else
								{
									Cursor.Current = Cursors.Default;

									MessageBox.Show(this, SdlResources.getValue("strCouldntUpload"), SdlResources.getValue("strResult"),
										MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}
							else
							{
								Cursor.Current = Cursors.Default;
								
								MessageBox.Show(this, SdlResources.getValue("strCouldntSave"), SdlResources.getValue("strResult"),
									MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
					}
                    else
                    {
                        Cursor.Current = Cursors.Default;

                        MessageBox.Show(this, SdlResources.getValue("strConnectInt"), SdlResources.getValue("strNoIntCon"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    Cursor.Current = Cursors.Default;
                }
                catch
                {
                    // Any exception in the upload path restores the cursor and shows a server
                    // communication error; the local save may already have happened.
                    Cursor.Current = Cursors.Default;

                    MessageBox.Show(this, SdlResources.getValue("strErrComServer"), SdlResources.getValue("strErr"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
				MessageBox.Show(this, SdlResources.getValue("strUndesNotFound"), SdlResources.getValue("strResult"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Finds the picture the menu was opened on. Each of the three pictures is the only child
        /// of its group box, so the parent's first control is the picture itself. The matching
        /// image slot is then recorded.
        /// </summary>
        private void PictureContextMenu_Popup(object sender, EventArgs e)
        {
            System.Windows.Forms.ContextMenu m = (System.Windows.Forms.ContextMenu)sender;
            this.mPictureBox = (System.Windows.Forms.PictureBox)m.SourceControl.Parent.Controls[0];
            if (this.mPictureBox == this.pictureBoxBilkerPhoto)
            {
                this.mImageType = imageType.image1;
            }
            else if (this.mPictureBox == this.pictureBoxBilkerPhoto2)
            {
                this.mImageType = imageType.image2;
            }
            else if (this.mPictureBox == this.pictureBox_Photo)
            {
                this.mImageType = imageType.contactPhoto;
            }
           }

        /// <summary>
        /// Notes need a saved contact. After the notes dialog closes, the button is recoloured red
        /// or black depending on whether any notes now exist.
        /// </summary>
        private void buttonNotes_Click(object sender, EventArgs e)
        {
			if (mContact.ContactID > 0)
			{
				SulNotesForm frm = new SulNotesForm(mContact.ContactID, SdlBase.SemperWCF.Enums.NoteEntity.Contact, true);
				frm.ShowDialog(this);
				if (SdlBase.SdlDB.DBServer.NoteExist(mContact.ContactID, SdlBase.SemperWCF.Enums.NoteEntity.Contact))
					buttonNotes.ForeColor = System.Drawing.Color.Red;
				else
					buttonNotes.ForeColor = System.Drawing.Color.Black;
			}
			else
			{
				MessageBox.Show(this, SdlResources.getValue("strSaveContact"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Question);
			}
        }

        /// <summary>
        /// Refreshes the survey list on every paint of the Surveys tab.
        /// </summary>
        private void Surveys_Paint(object sender, PaintEventArgs e)
        {
            SurveysTab_Initialise();
        }

        /// <summary>
        /// Opens the attachments dialog for this contact and refreshes the paper-clip icon when it
        /// closes.
        /// </summary>
        private void buttonAttachments_Click(object sender, EventArgs e)
        {
            SulAttachments frm = new SulAttachments(-1, -1, mContact.ContactID, null);
            frm.ShowDialog(this);
            buttonAttachments.Image = SdlDB.DBServer.AttachmentExist(-1,-1,mContact.ContactID) ? global::WelroVex.Properties.Resources.attachment___present_16_x_16 : global::WelroVex.Properties.Resources.attachment_16_x_16;
        }

        /// <summary>
        /// Pushes source values into every bound control on the form by walking the whole control
        /// tree.
        /// </summary>
        protected void RefreshDataBindings()
        {
            foreach (Control control in this.Controls)
                RefreshControlBindingsRecursive(control);
        }

        /// <summary>
        /// For each Text, Checked or SelectedValue binding, it reads the bound property through
        /// reflection, unwrapping a BindingSource, and writes it to the control, then recurses into
        /// child controls. Any failure on a binding is ignored and the next one is tried.
        /// </summary>
        private void RefreshControlBindingsRecursive(Control control)
        {
            foreach (Binding binding in control.DataBindings)
            {
                if (binding.PropertyName == "Checked" || binding.PropertyName == "Text" || binding.PropertyName == "SelectedValue")
                {
                    try
                    {
                        var dataSource = binding.DataSource is BindingSource ? (binding.DataSource as BindingSource).DataSource : binding.DataSource;
                        PropertyInfo propertyInfo = dataSource.GetType().GetProperty(binding.BindingMemberInfo.BindingMember);
                        object value = propertyInfo.GetValue(dataSource, null);
                        PropertyInfo targetInfo = binding.Control.GetType().GetProperty(binding.PropertyName);
                        targetInfo.SetValue(binding.Control, value, null);
                    }
                    catch { } // Sssshhh
                }
            }

            foreach (Control child in control.Controls)
                RefreshControlBindingsRecursive(child);
        }

        /// <summary>
        /// Lets the user pick a new contact type. On OK it stores the type ID and shows the
        /// matching cached type name as the form title and button text. The tabs removed in
        /// initialise are not rebuilt.
        /// </summary>
        private void TypeButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult tmp;
			SolberexContactType frm = new SolberexContactType(mContact.ContactTypeID);
            tmp = frm.ShowDialog();
            if (tmp == DialogResult.OK)
            {
				mContact.ContactTypeID = frm.getContactTypeID();

				// This loaded type is the fallback when no cached type matches; the loop keeps the
				// last match.
				SdlBase.SemperWCF.SdlContactType tmpType = SdlBase.SdlDB.DBServer.LoadContactType();
				foreach (SdlBase.SemperWCF.SdlContactType item in SdlCache.LuContactTypes)
				{
					if (item.ContactTypeID == mContact.ContactTypeID)
						tmpType = item;
				}

				this.Text = this.TypeButton.Text = tmpType.ContactTypeName;
            }
        }

        /// <summary>
        /// Keeps the filter range ordered: a From date after To moves To up to match. For example,
        /// From 10 May with To 5 May sets To to 10 May.
        /// </summary>
        private void dateTimePickerFilterFrom_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePickerFilterFrom.Value.Date > dateTimePickerFilterTo.Value.Date)
                dateTimePickerFilterTo.Value = dateTimePickerFilterFrom.Value;
        }

        /// <summary>
        /// The opposite direction: a To date before From moves From down to match.
        /// </summary>
        private void dateTimePickerFilterTo_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePickerFilterFrom.Value.Date > dateTimePickerFilterTo.Value.Date)
                dateTimePickerFilterFrom.Value = dateTimePickerFilterTo.Value;
        }

        /// <summary>
        /// Reloads the survey list limited to the chosen date range; exceptions are written to the
        /// data-logic log instead of being shown.
        /// </summary>
        private void buttonFilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (dateTimePickerFilterFrom.Value.Date > dateTimePickerFilterTo.Value.Date)
                {
                    MessageBox.Show("From date cannot be later that to date", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                this.SulSurveys.refreshList(this.mContact.ContactID, dateTimePickerFilterFrom.Value.Date, dateTimePickerFilterTo.Value.Date);
            }
            catch (Exception ex)
            {
                SdlDB.WriteLog(ex, SdlBase.SdlDB.LogType.DataLogic);
            }
        }

        #endregion
    }
}
