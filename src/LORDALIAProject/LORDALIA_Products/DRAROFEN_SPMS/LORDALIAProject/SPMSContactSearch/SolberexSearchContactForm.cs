/*
 * Lets the user look up contacts by first name and surname prefix, view or edit the chosen
 * contact, and save the edit fields back as an existing or a new contact. Typing in the name, ID
 * or email boxes fires componentChanged, which calls doSearch and then searchContact to rebuild
 * the results list. Clicking a row calls updateDetails, which loads that contact into the edit
 * fields with mMaySearch off so the field changes do not trigger another search. Save, Use and
 * Next all go through saveContactInfo. The caller reads CustID and MakeRes after the form closes
 * to learn which contact was picked and how the form was left.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using SdlBase;
using SdlBase.SemperWCF;
using SharedUtils;
using WelroVex;

namespace WelroVex
{
    /// <summary>
    /// Summary description for SolberexSearchContactForm. 
    /// The frm of where we search for the customers and edit them 
    /// </summary>
    public class SolberexSearchContactForm : FormTemplate
    {
        private System.Windows.Forms.GroupBox ContactGroupBox;
        private System.Windows.Forms.ListView ContactListView;
        private System.Windows.Forms.ColumnHeader TitlecolumnHeader;
        private System.Windows.Forms.ColumnHeader NamecolumnHeader;
        private System.Windows.Forms.ColumnHeader SurnamecolumnHeader;
        private System.Windows.Forms.Button Closebutton;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.ColumnHeader IDcolumnHeader;
        private System.Windows.Forms.Button UseButton;
        private System.Windows.Forms.TextBox GDFirstnameTxt;
        private System.Windows.Forms.TextBox GDSurnameTxt;
        private System.Windows.Forms.Label GDFirstNamelabel;
        private System.Windows.Forms.Label GDSurnamelabel;
        private System.Windows.Forms.Button ShowButton;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox PassportTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox IDTextBox;
        private System.Windows.Forms.ComboBox ComboBox_Country;
        private System.Windows.Forms.Label NationalityLabel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label IDLabel;
        private System.Windows.Forms.TextBox textBox_CarReg1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox SearchGroupBox;
        private System.Windows.Forms.Button SaveCloseButton;
        private SulAddress SulAddress;
        private System.Windows.Forms.ComboBox TitleComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox SpecRequirements;
        private ColumnHeader MobileColumn;
        private ColumnHeader BlackListedColumn;
        private ColumnHeader LastVisitedColumn;
        private ColumnHeader Visits;
        private Button QuitButton;
        private TextBox WorkTelTextBox;
        private TextBox WorkFaxTextBox;
        private TextBox CelTextBox;
        private Button SMSButton;
        private Label ContactText2Label;
        private ComboBox ContactText2ComboBox;
        private ComboBox ContactText1ComboBox;
        private Label ContactText1Label;
        private Button buttonIsearch;
        private ToolTip toolTipImage;
        private ColumnHeader SurveyColumn;
        private TextBox EmailTextBox;
        ////////////////////////////////////////////////////////////////////////
        //
        // Internal Interface
        //
        ////////////////////////////////////////////////////////////////////////
        #region Internal Interface
        SdlVenueInfo mActiveVenue = SdlDB.DBServer.GetActiveVenue();
        /// <summary>
        /// Result read through CustID: 0 after Back/Close, -2 after Quit, the saved contact's ID
        /// after a save, and the selected row's ID after Show or SMS.
        /// </summary>
        private int mCustID = 0;
        /// <summary>
        /// When positive, saveContactInfo warns before saving a contact that already has a
        /// different account.
        /// </summary>
        public int AddToAccountID { get; set; }
        
        /// <summary>
        /// Cleared by updateDetails while it fills the name boxes; those assignments raise
        /// TextChanged, and without this guard searchContact would rebuild the list and lose the
        /// row being loaded.
        /// </summary>
        private bool mMaySearch = true;
        /// <summary>
        /// Set by initialise when a name was passed in, so the Load handler runs the first search
        /// only after the form is loaded.
        /// </summary>
        private bool mDoSearch = false;
        /// <summary>
        /// Only UseButton_Click sets this, and only after a successful save; the caller uses
        /// MakeRes to tell "use this contact" apart from other exits.
        /// </summary>
        private bool makeRes = false;
        public bool MakeRes {
            get {
                return makeRes;
            }
        }
        
        /// <summary>
        /// Same as the three-argument constructor with the wizard layout off.
        /// </summary>
        public SolberexSearchContactForm(string pFirstname, string pLastname)
        {
            InitializeComponent();
            this.initialise(pFirstname, pLastname, false);
            this.BringToFront();
            this.TopMost = true;
        }
        
        /// <summary>
        /// Builds the controls, prefills and lays them out, then keeps the form above other windows
        /// until ShowButton_Click lowers it.
        /// </summary>
        public SolberexSearchContactForm(string pFirstname, string pLastname, bool pShowWizard)
        {
            InitializeComponent();
            this.initialise(pFirstname, pLastname, pShowWizard);
            this.BringToFront();
            this.TopMost = true;
        }
        
        public int CustID
        {
            get
            {
                return mCustID;
            }
        }
        
        /// <summary>
        /// Fills the lookups, input rules and name boxes; if the database is not active it returns
        /// at once and leaves every control unbound and empty.
        /// </summary>
        private void initialise(string pFirstname, string pLastname, bool pShowWizard)
        {
            if (!SdlDB.Active) return;
            // Names that match the record with ContactID 1 are dropped, so no search starts for
            // them.
            if (this.isDefaultContact(pFirstname, pLastname))
            {
                pFirstname = pLastname = "";
            }
            this.StartPosition = FormStartPosition.CenterScreen;
            
            this.TitleComboBox.DataSource = SdlCache.LuLookupTitlesActive.list;
            this.TitleComboBox.ValueMember = "val";
            this.TitleComboBox.DisplayMember = "name";
            
            // Each box gets its maximum length from the matching SdContacts column and a list of
            // allowed characters.
            SulValidateText.initialise(IDTextBox, SdlCache.UIColumnLength("SdContacts", "IDNo"), "0-9, ,-,/,\\", true);
            SulValidateText.initialise(GDFirstnameTxt, SdlCache.UIColumnLength("SdContacts", "Firstname"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            SulValidateText.initialise(GDSurnameTxt, SdlCache.UIColumnLength("SdContacts", "Lastname"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            SulValidateText.initialise(textBox_CarReg1, SdlCache.UIColumnLength("SdContacts", "CarRegistration1"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            SulValidateText.initialise(PassportTextBox, SdlCache.UIColumnLength("SdContacts", "IDNo"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            SulValidateText.initialise(CelTextBox, SdlCache.UIColumnLength("SdContacts", "TelNumberCell"), "0-9,(,),-, ,+", true);
            SulValidateText.initialise(WorkTelTextBox, SdlCache.UIColumnLength("SdContacts", "TelNumberWork"), "0-9,(,),-, ,+", true);
            SulValidateText.initialise(WorkFaxTextBox, SdlCache.UIColumnLength("SdContacts", "FaxNumberWork"), "0-9,(,),-, ,+", true);
            SulValidateText.initialise(EmailTextBox, SdlCache.UIColumnLength("SdContacts", "EmailAddress"), "a-z,A-Z,0-9,.,&,@,_,;,-", true);
            

            // Loads the address control from the contact record returned for ID -1, the same call
            // clearAll uses to blank it.
            this.SulAddress.initialiseComponent( SdlDB.DBServer.LoadContact( -1 ) , SulAddress.AddressType.contactPostal );
            
            this.ContactText1Label.Text = SdlCache.ActiveVenueContactText1 + " :";
            this.ContactText2Label.Text = SdlCache.ActiveVenueContactText2 + " :";
            
            this.loadCountry( -1 );
            this.loadContactText1( -1 );
            this.loadContactText2( -1 );
            
            // Wizard layout: Use is hidden, Close and Save become "< Back" and "Next >", and the
            // three buttons are lined up on the Clear button's row.
            if( pShowWizard )
            {
                this.UseButton.Visible = false;
                this.QuitButton.Visible = true;
                this.Closebutton.Text = "< Back";
                this.SaveCloseButton.Text = "Next >";
                this.Closebutton.Location = new Point(450, this.ClearButton.Location.Y );
                this.Closebutton.Size = new Size(72, 25);
                this.SaveCloseButton.Location = new Point(529, this.ClearButton.Location.Y );
                this.SaveCloseButton.Size = new Size(72, 25);
                this.QuitButton.Location = new Point(609, this.ClearButton.Location.Y );
                this.QuitButton.Size = new Size(72, 25);
            }
            
            // A search is queued when either name is non-blank after trimming; the search itself
            // waits for the Load event.
            mDoSearch = false;
            if ( pFirstname.Trim()!="" )
            {
                GDFirstnameTxt.Text = pFirstname.Trim();
                mDoSearch = true;
            }
            if ( pLastname.Trim()!="" )
            {
                GDSurnameTxt.Text = pLastname.Trim();
                mDoSearch = true;
            }
            
            // The caret goes to the end of whichever name was given; with only a surname, the tab
            // order is swapped so the surname box comes first.
            if ( pFirstname.Trim()!="" )
            {
                 GDFirstnameTxt.DeselectAll();
                 GDFirstnameTxt.SelectionStart = GDFirstnameTxt.TextLength; 
                 GDFirstnameTxt.ScrollToCaret();
            }
            else
            {
                if ( pLastname.Trim()!="" )
                {
                    GDFirstnameTxt.TabIndex = 2; 
                    GDSurnameTxt.TabIndex  = 1; 
                    GDSurnameTxt.DeselectAll();
                    GDSurnameTxt.SelectionStart = GDSurnameTxt.TextLength; 
                    GDSurnameTxt.ScrollToCaret();
                }
            }
            
            // Venues with SmallRemarksBox set get a taller result list and a taller form.
            if ( mActiveVenue.SmallRemarksBox )
            {
                this.ContactGroupBox.Height = 355;
                this.ContactListView.Height = 330;
                this.Height = 700;
            }
        }

        /// <summary>
        /// True when the record with ContactID 1 has this surname (and this first name, if one is
        /// given); an empty surname returns false without a query. Straight quotes are swapped for
        /// typographic ones, matching how the search builds its LIKE values.
        /// </summary>
        private bool isDefaultContact(string pFirstname, string pLastname)
		{
			if( string.IsNullOrEmpty(pLastname) ) return false;
			string SqlStr = "WHERE ContactID = "+1.ToString()+" AND Lastname = '"+pLastname.Trim().Replace("'", "’")+"'";
			if( !string.IsNullOrEmpty(pFirstname) ) SqlStr = SqlStr+" AND Firstname = '"+pFirstname.Trim().Replace("'", "’")+"'";
			return SdlDB.DBServer.CountRows(SdlCache.ContactTableName, SqlStr) > 0;
		}

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container, which owns the tooltip.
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
        /// <summary>
        /// Runs the search queued by initialise without messages, then selects the venue's default
        /// title in both branches.
        /// </summary>
        private void SolberexSearchContactForm_Load(object sender, System.EventArgs e)
        {
            if( mDoSearch )
            {
                this.searchContact(false);
                this.TitleComboBox.SelectedValue = mActiveVenue.DefaultTitleID;
            }
            else 
            {
                this.TitleComboBox.SelectedValue = mActiveVenue.DefaultTitleID;
            }
        }

        ////////////////////////////////////////////////////////////////////////
        //
        // CODE FROM INITIALISE COMPONENT
        //
        ////////////////////////////////////////////////////////////////////////
        #region Component Designer generated code.
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexSearchContactForm));
            this.ContactGroupBox = new System.Windows.Forms.GroupBox();
            this.ContactListView = new System.Windows.Forms.ListView();
            this.TitlecolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.NamecolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SurnamecolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.IDcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.MobileColumn = new System.Windows.Forms.ColumnHeader();
            this.SurveyColumn = new System.Windows.Forms.ColumnHeader();
            this.BlackListedColumn = new System.Windows.Forms.ColumnHeader();
            this.LastVisitedColumn = new System.Windows.Forms.ColumnHeader();
            this.Visits = new System.Windows.Forms.ColumnHeader();
            this.Closebutton = new System.Windows.Forms.Button();
            this.ClearButton = new System.Windows.Forms.Button();
            this.UseButton = new System.Windows.Forms.Button();
            this.GDFirstnameTxt = new System.Windows.Forms.TextBox();
            this.GDSurnameTxt = new System.Windows.Forms.TextBox();
            this.GDFirstNamelabel = new System.Windows.Forms.Label();
            this.GDSurnamelabel = new System.Windows.Forms.Label();
            this.ShowButton = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.PassportTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.IDTextBox = new System.Windows.Forms.TextBox();
            this.ComboBox_Country = new System.Windows.Forms.ComboBox();
            this.NationalityLabel = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.IDLabel = new System.Windows.Forms.Label();
            this.textBox_CarReg1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SearchGroupBox = new System.Windows.Forms.GroupBox();
            this.buttonIsearch = new System.Windows.Forms.Button();
            this.SaveCloseButton = new System.Windows.Forms.Button();
            this.TitleComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SpecRequirements = new System.Windows.Forms.TextBox();
            this.QuitButton = new System.Windows.Forms.Button();
            this.WorkTelTextBox = new System.Windows.Forms.TextBox();
            this.WorkFaxTextBox = new System.Windows.Forms.TextBox();
            this.CelTextBox = new System.Windows.Forms.TextBox();
            this.SMSButton = new System.Windows.Forms.Button();
            this.ContactText2Label = new System.Windows.Forms.Label();
            this.ContactText2ComboBox = new System.Windows.Forms.ComboBox();
            this.ContactText1ComboBox = new System.Windows.Forms.ComboBox();
            this.ContactText1Label = new System.Windows.Forms.Label();
            this.toolTipImage = new System.Windows.Forms.ToolTip(this.components);
            this.EmailTextBox = new System.Windows.Forms.TextBox();
            this.SulAddress = new WelroVex.SulAddress();
            this.ContactGroupBox.SuspendLayout();
            this.SearchGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContactGroupBox
            // 
            this.ContactGroupBox.Controls.Add(this.ContactListView);
            resources.ApplyResources(this.ContactGroupBox, "ContactGroupBox");
            this.ContactGroupBox.Name = "ContactGroupBox";
            this.ContactGroupBox.TabStop = false;
            this.ContactGroupBox.Enter += new System.EventHandler(this.ContactGroupBox_Enter);
            // 
            // ContactListView
            // 
            this.ContactListView.AllowColumnReorder = true;
            this.ContactListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.TitlecolumnHeader,
            this.NamecolumnHeader,
            this.SurnamecolumnHeader,
            this.IDcolumnHeader,
            this.MobileColumn,
            this.SurveyColumn,
            this.BlackListedColumn,
            this.LastVisitedColumn,
            this.Visits});
            resources.ApplyResources(this.ContactListView, "ContactListView");
            this.ContactListView.FullRowSelect = true;
            this.ContactListView.GridLines = true;
            this.ContactListView.HideSelection = false;
            this.ContactListView.MultiSelect = false;
            this.ContactListView.Name = "ContactListView";
            this.ContactListView.UseCompatibleStateImageBehavior = false;
            this.ContactListView.View = System.Windows.Forms.View.Details;
            this.ContactListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ContactListView_ColumnClick);
            this.ContactListView.SelectedIndexChanged += new System.EventHandler(this.ContactListView_SelectedIndexChanged);
            this.ContactListView.Click += new System.EventHandler(this.ContactListView_Click);
            this.ContactListView.DoubleClick += new System.EventHandler(this.ContactListView_DoubleClick);
            // 
            // TitlecolumnHeader
            // 
            resources.ApplyResources(this.TitlecolumnHeader, "TitlecolumnHeader");
            // 
            // NamecolumnHeader
            // 
            resources.ApplyResources(this.NamecolumnHeader, "NamecolumnHeader");
            // 
            // SurnamecolumnHeader
            // 
            resources.ApplyResources(this.SurnamecolumnHeader, "SurnamecolumnHeader");
            // 
            // IDcolumnHeader
            // 
            resources.ApplyResources(this.IDcolumnHeader, "IDcolumnHeader");
            // 
            // MobileColumn
            // 
            resources.ApplyResources(this.MobileColumn, "MobileColumn");
            // 
            // SurveyColumn
            // 
            resources.ApplyResources(this.SurveyColumn, "SurveyColumn");
            // 
            // BlackListedColumn
            // 
            resources.ApplyResources(this.BlackListedColumn, "BlackListedColumn");
            // 
            // LastVisitedColumn
            // 
            resources.ApplyResources(this.LastVisitedColumn, "LastVisitedColumn");
            // 
            // Visits
            // 
            resources.ApplyResources(this.Visits, "Visits");
            // 
            // Closebutton
            // 
            resources.ApplyResources(this.Closebutton, "Closebutton");
            this.Closebutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Closebutton.Name = "Closebutton";
            this.Closebutton.Click += new System.EventHandler(this.Closebutton_Click);
            // 
            // ClearButton
            // 
            resources.ApplyResources(this.ClearButton, "ClearButton");
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // UseButton
            // 
            resources.ApplyResources(this.UseButton, "UseButton");
            this.UseButton.Name = "UseButton";
            this.UseButton.Click += new System.EventHandler(this.UseButton_Click);
            // 
            // GDFirstnameTxt
            // 
            resources.ApplyResources(this.GDFirstnameTxt, "GDFirstnameTxt");
            this.GDFirstnameTxt.Name = "GDFirstnameTxt";
            this.GDFirstnameTxt.TextChanged += new System.EventHandler(this.componentChanged);
            // 
            // GDSurnameTxt
            // 
            resources.ApplyResources(this.GDSurnameTxt, "GDSurnameTxt");
            this.GDSurnameTxt.Name = "GDSurnameTxt";
            this.GDSurnameTxt.TextChanged += new System.EventHandler(this.componentChanged);
            // 
            // GDFirstNamelabel
            // 
            resources.ApplyResources(this.GDFirstNamelabel, "GDFirstNamelabel");
            this.GDFirstNamelabel.Name = "GDFirstNamelabel";
            // 
            // GDSurnamelabel
            // 
            resources.ApplyResources(this.GDSurnamelabel, "GDSurnamelabel");
            this.GDSurnamelabel.Name = "GDSurnamelabel";
            // 
            // ShowButton
            // 
            resources.ApplyResources(this.ShowButton, "ShowButton");
            this.ShowButton.Name = "ShowButton";
            this.ShowButton.Click += new System.EventHandler(this.ShowButton_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.label12.Click += new System.EventHandler(this.label12_Click);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.label11.Click += new System.EventHandler(this.label11_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // PassportTextBox
            // 
            resources.ApplyResources(this.PassportTextBox, "PassportTextBox");
            this.PassportTextBox.Name = "PassportTextBox";
            this.PassportTextBox.TextChanged += new System.EventHandler(this.PassportTextBox_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // IDTextBox
            // 
            resources.ApplyResources(this.IDTextBox, "IDTextBox");
            this.IDTextBox.Name = "IDTextBox";
            this.IDTextBox.TextChanged += new System.EventHandler(this.componentChanged);
            // 
            // ComboBox_Country
            // 
            this.ComboBox_Country.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.ComboBox_Country.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ComboBox_Country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ComboBox_Country, "ComboBox_Country");
            this.ComboBox_Country.Name = "ComboBox_Country";
            this.ComboBox_Country.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Country_SelectedIndexChanged);
            // 
            // NationalityLabel
            // 
            resources.ApplyResources(this.NationalityLabel, "NationalityLabel");
            this.NationalityLabel.Name = "NationalityLabel";
            this.NationalityLabel.Click += new System.EventHandler(this.NationalityLabel_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.label13.Click += new System.EventHandler(this.label13_Click);
            // 
            // IDLabel
            // 
            resources.ApplyResources(this.IDLabel, "IDLabel");
            this.IDLabel.Name = "IDLabel";
            this.IDLabel.Click += new System.EventHandler(this.IDLabel_Click);
            // 
            // textBox_CarReg1
            // 
            resources.ApplyResources(this.textBox_CarReg1, "textBox_CarReg1");
            this.textBox_CarReg1.Name = "textBox_CarReg1";
            this.textBox_CarReg1.TextChanged += new System.EventHandler(this.textBox_CarReg1_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // SearchGroupBox
            // 
            this.SearchGroupBox.Controls.Add(this.buttonIsearch);
            this.SearchGroupBox.Controls.Add(this.GDFirstnameTxt);
            this.SearchGroupBox.Controls.Add(this.GDSurnameTxt);
            this.SearchGroupBox.Controls.Add(this.GDFirstNamelabel);
            this.SearchGroupBox.Controls.Add(this.GDSurnamelabel);
            resources.ApplyResources(this.SearchGroupBox, "SearchGroupBox");
            this.SearchGroupBox.Name = "SearchGroupBox";
            this.SearchGroupBox.TabStop = false;
            // 
            // buttonIsearch
            // 
            resources.ApplyResources(this.buttonIsearch, "buttonIsearch");
            this.buttonIsearch.BackColor = System.Drawing.SystemColors.Control;
            this.buttonIsearch.Name = "buttonIsearch";
            this.buttonIsearch.TabStop = false;
            this.toolTipImage.SetToolTip(this.buttonIsearch, resources.GetString("buttonIsearch.ToolTip"));
            this.buttonIsearch.UseVisualStyleBackColor = true;
            this.buttonIsearch.Click += new System.EventHandler(this.buttonIsearch_Click);
            // 
            // SaveCloseButton
            // 
            resources.ApplyResources(this.SaveCloseButton, "SaveCloseButton");
            this.SaveCloseButton.Name = "SaveCloseButton";
            this.SaveCloseButton.Click += new System.EventHandler(this.SaveCloseButton_Click);
            // 
            // TitleComboBox
            // 
            this.TitleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.TitleComboBox, "TitleComboBox");
            this.TitleComboBox.Name = "TitleComboBox";
            this.TitleComboBox.SelectedIndexChanged += new System.EventHandler(this.TitleComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // SpecRequirements
            // 
            resources.ApplyResources(this.SpecRequirements, "SpecRequirements");
            this.SpecRequirements.Name = "SpecRequirements";
            this.SpecRequirements.TextChanged += new System.EventHandler(this.SpecRequirements_TextChanged);
            // 
            // QuitButton
            // 
            resources.ApplyResources(this.QuitButton, "QuitButton");
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Click += new System.EventHandler(this.QuitButton_Click);
            // 
            // WorkTelTextBox
            // 
            resources.ApplyResources(this.WorkTelTextBox, "WorkTelTextBox");
            this.WorkTelTextBox.Name = "WorkTelTextBox";
            this.WorkTelTextBox.TextChanged += new System.EventHandler(this.WorkTelTextBox_TextChanged);
            // 
            // WorkFaxTextBox
            // 
            resources.ApplyResources(this.WorkFaxTextBox, "WorkFaxTextBox");
            this.WorkFaxTextBox.Name = "WorkFaxTextBox";
            this.WorkFaxTextBox.TextChanged += new System.EventHandler(this.WorkFaxTextBox_TextChanged);
            // 
            // CelTextBox
            // 
            resources.ApplyResources(this.CelTextBox, "CelTextBox");
            this.CelTextBox.Name = "CelTextBox";
            this.CelTextBox.TextChanged += new System.EventHandler(this.CelTextBox_TextChanged);
            // 
            // SMSButton
            // 
            resources.ApplyResources(this.SMSButton, "SMSButton");
            this.SMSButton.Name = "SMSButton";
            this.SMSButton.Click += new System.EventHandler(this.SMSButton_Click);
            // 
            // ContactText2Label
            // 
            resources.ApplyResources(this.ContactText2Label, "ContactText2Label");
            this.ContactText2Label.Name = "ContactText2Label";
            this.ContactText2Label.Click += new System.EventHandler(this.ContactText2Label_Click);
            // 
            // ContactText2ComboBox
            // 
            this.ContactText2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ContactText2ComboBox, "ContactText2ComboBox");
            this.ContactText2ComboBox.Name = "ContactText2ComboBox";
            this.ContactText2ComboBox.SelectedIndexChanged += new System.EventHandler(this.ContactText2ComboBox_SelectedIndexChanged);
            // 
            // ContactText1ComboBox
            // 
            this.ContactText1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ContactText1ComboBox, "ContactText1ComboBox");
            this.ContactText1ComboBox.Name = "ContactText1ComboBox";
            this.ContactText1ComboBox.SelectedIndexChanged += new System.EventHandler(this.ContactText1ComboBox_SelectedIndexChanged);
            // 
            // ContactText1Label
            // 
            resources.ApplyResources(this.ContactText1Label, "ContactText1Label");
            this.ContactText1Label.Name = "ContactText1Label";
            this.ContactText1Label.Click += new System.EventHandler(this.ContactText1Label_Click);
            // 
            // EmailTextBox
            // 
            resources.ApplyResources(this.EmailTextBox, "EmailTextBox");
            this.EmailTextBox.Name = "EmailTextBox";
            this.EmailTextBox.TextChanged += new System.EventHandler(this.componentChanged);
            // 
            // SulAddress
            // 
            this.SulAddress.Address = "";
            resources.ApplyResources(this.SulAddress, "SulAddress");
            this.SulAddress.City = "";
            this.SulAddress.Code = "";
            this.SulAddress.CountryStr = "";
            this.SulAddress.Name = "SulAddress";
            this.SulAddress.Province = "";
            this.SulAddress.Load += new System.EventHandler(this.SulAddress_Load);
            // 
            // SolberexSearchContactForm
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.Closebutton;
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.ContactText2Label);
            this.Controls.Add(this.ContactText2ComboBox);
            this.Controls.Add(this.EmailTextBox);
            this.Controls.Add(this.ContactText1ComboBox);
            this.Controls.Add(this.SMSButton);
            this.Controls.Add(this.WorkTelTextBox);
            this.Controls.Add(this.ContactText1Label);
            this.Controls.Add(this.WorkFaxTextBox);
            this.Controls.Add(this.CelTextBox);
            this.Controls.Add(this.SpecRequirements);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TitleComboBox);
            this.Controls.Add(this.SaveCloseButton);
            this.Controls.Add(this.SearchGroupBox);
            this.Controls.Add(this.textBox_CarReg1);
            this.Controls.Add(this.PassportTextBox);
            this.Controls.Add(this.IDTextBox);
            this.Controls.Add(this.ComboBox_Country);
            this.Controls.Add(this.NationalityLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.IDLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.ShowButton);
            this.Controls.Add(this.UseButton);
            this.Controls.Add(this.ClearButton);
            this.Controls.Add(this.Closebutton);
            this.Controls.Add(this.ContactGroupBox);
            this.Controls.Add(this.SulAddress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexSearchContactForm";
            this.Load += new System.EventHandler(this.SolberexSearchContactForm_Load);
            this.ContactGroupBox.ResumeLayout(false);
            this.SearchGroupBox.ResumeLayout(false);
            this.SearchGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        ////////////////////////////////////////////////////////////////////////
        //
        // CONTROLLER CODE START HERE
        //
        ////////////////////////////////////////////////////////////////////////
        #region Component Controller.

        private bool searchContact(bool showMessage)
        {
            // contactID ends up as the ID of the last row read, or -1, and it decides the return
            // value.
            int count = 0;
            int contactID = -1;
            string firstname = "";
            string lastname = "";
            string title = "";
            string idNo = "";
            string mobile = "";
            string data = "";
            string SqlStr = "";

            if (!SdlDB.Active)
                return false;

            // Off while updateDetails is filling the fields, so text changes made in code do not
            // start a search.
            if (!mMaySearch)
                return false;

            // The cursor is saved so it can be restored on the normal exits.
            System.Windows.Forms.Cursor curser = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // One row per contact: ID, title name, first name, surname, ID number, mobile, survey
            // count, red flag, latest arrival date among active reservations linked through
            // SxReservationContacts, and the count of linked active reservations that are not
            // no-shows. The joins to countries and accounts add no columns.
            SqlStr =
                "SELECT DISTINCT " + SdlCache.GetSharedTableName("SdContacts") +
                ".ContactID," + SdlCache.GetSharedTableName("SdlTitles") +
                ".Name," + SdlCache.GetSharedTableName("SdContacts") + ".Firstname," + SdlCache.GetSharedTableName("SdContacts") + ".Lastname," +
                SdlCache.GetSharedTableName("SdContacts") + ".IDNo," + SdlCache.GetSharedTableName("SdContacts") + ".TelNumberCell,(SELECT COUNT(*) FROM SdSurveys WITH (NOLOCK) WHERE SdSurveys.ContactID=" + SdlCache.GetSharedTableName("SdContacts") + ".ContactID)," + SdlCache.GetSharedTableName("SdContacts") + ".RedFlag,(SELECT TOP 1 R.DateArrival FROM SdReservations R WITH (NOLOCK) WHERE R.IsActive =" + SdlDB.SQLBoolean(true) + "AND R.ReservationID in (select X.ReservationID from SxReservationContacts X where X.ContactID = " + SdlCache.GetSharedTableName("SdContacts") + ".ContactID) ORDER BY R.DateArrival Desc) AS LastVisited,(SELECT COUNT(*) FROM SxReservationContacts WITH (NOLOCK) WHERE SxReservationContacts.ContactID=" + SdlCache.GetSharedTableName("SdContacts") + ".ContactID AND SxReservationContacts.ReservationID IN (SELECT ReservationID FROM SdReservations WHERE SdReservations.IsActive=" + SdlDB.SQLBoolean(true) + " AND NoShow=" + SdlDB.SQLBoolean(false) + ")) " +
                "FROM " + SdlCache.GetSharedTableName("SdContacts") + " LEFT OUTER JOIN " + SdlCache.GetSharedTableName("SdlTitles") +
                " ON " + SdlCache.GetSharedTableName("SdlTitles") + ".TitleID=" + SdlCache.GetSharedTableName("SdContacts") + ".TitleID" +
                " LEFT OUTER JOIN " + SdlCache.GetSharedTableName("SlCountries") + " ON " + SdlCache.GetSharedTableName("SlCountries") +
                ".CountryID=" + SdlCache.GetSharedTableName("SdContacts") + ".CountryID" +
                " LEFT OUTER JOIN  " + SdlCache.GetSharedTableName("SdAccounts") + " ON " + SdlCache.GetSharedTableName("SdContacts") +
                ".AccountID= " + SdlCache.GetSharedTableName("SdAccounts") + ".AccountID " +
                "WHERE ";

            // Always excludes contacts named "Blocked" or "Out of Service" and ContactID 1, so
            // later terms are always joined with AND.
            string searchClause = "";
            searchClause =
                searchClause + SdlCache.GetSharedTableName("SdContacts") + ".Firstname <> 'Blocked' AND " +
                SdlCache.GetSharedTableName("SdContacts") + ".Lastname <> 'Out of Service' AND " +
                SdlCache.GetSharedTableName("SdContacts") + ".ContactID != " + 1.ToString();

            // Names match as prefixes: typing "Sm" gives LIKE 'Sm%'. A straight quote is replaced
            // by a typographic one before the text goes into the SQL string.
            if (GDFirstnameTxt.Text.Trim() != "")
            {
                if (searchClause.Length > 0)
                {
                    searchClause = searchClause + " AND ";
                }
                searchClause =
                    searchClause + SdlCache.GetSharedTableName("SdContacts") + ".Firstname LIKE '" +
                    GDFirstnameTxt.Text.Trim().Replace("'", "’") + "%'";
            }

            if (GDSurnameTxt.Text.Trim() != "")
            {
                if (searchClause.Length > 0)
                {
                    searchClause = searchClause + " AND ";
                }
                searchClause =
                    searchClause + SdlCache.GetSharedTableName("SdContacts") + ".Lastname LIKE '" +
                    GDSurnameTxt.Text.Trim().Replace("'", "’") + "%'";
            }

            if (searchClause.Trim().Length <= 0)
            {
                System.Windows.Forms.Cursor.Current = curser;
                if (showMessage) MessageBox.Show(this, SdlResources.getValue("strSpecifyCrit"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Only active contacts are listed, ordered by ContactID.
            SqlStr = SqlStr + searchClause + " AND " + SdlCache.GetSharedTableName("SdContacts") + ".IsActive=" + SdlDB.SQLBoolean(true) + " ORDER BY " + SdlCache.GetSharedTableName("SdContacts") + ".ContactID";

            try
            {
                // The selected contact's ID is kept so the same contact can be selected again
                // after the list is rebuilt.
                int selId = -1;
                if (ContactListView.SelectedItems.Count > 0)
                {
                    selId = (int)ContactListView.SelectedItems[0].Tag;
                }
                DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(SqlStr));

                // BeginUpdate/EndUpdate wrap the refill so the list repaints once.
                ContactListView.BeginUpdate();
                ContactListView.Items.Clear();
                foreach (DataRow row in dt.Rows)
                {
                    // Columns are read by position, so their order must match the SELECT list and
                    // the list-view column order.
                    contactID = SdlDB.SQLGetId(row[0]);
                    title = SdlDB.SQLGetString(row[1]);
                    ListViewItem listView = new ListViewItem(title);
                    firstname = SdlDB.SQLGetString(row[2]);
                    listView.SubItems.Add(firstname);
                    lastname = SdlDB.SQLGetString(row[3]);
                    listView.SubItems.Add(lastname);
                    idNo = SdlDB.SQLGetString(row[4]);
                    listView.SubItems.Add(idNo);
                    mobile = SdlDB.SQLGetString(row[5]);
                    listView.SubItems.Add(mobile);
                    listView.SubItems.Add(System.Convert.ToInt32(row[6]).ToString());
                    // The red flag is shown in the blacklisted column as Yes or No.
                    listView.SubItems.Add(Convert.ToBoolean(row[7]) ? "Yes" : "No");
                    // A last-visited date is shown only when it is later than
                    // SqlDateTime.MinValue; otherwise the cell is left blank.
                    if (SdlDB.SQLGetDateTime(row[8]) > System.Data.SqlTypes.SqlDateTime.MinValue.Value) listView.SubItems.Add(SdlDB.SQLGetDateTime(row[8]).ToShortDateString());
                    else listView.SubItems.Add("");  
                    listView.SubItems.Add(System.Convert.ToInt32(row[9]).ToString());
                    
                    // The contact ID is kept in Tag, and every handler casts it back with (int).
                    listView.Tag = (object)contactID;
                    ContactListView.Items.Add(listView);

                    count = count+1;
                }
                ContactListView.EndUpdate();

                // Reselects the previously chosen contact if it is still in the results; if it
                // dropped out, nothing is selected.
                if (selId > 0)
                {
                    foreach (ListViewItem listView in ContactListView.Items)
                    {
                        if ((int)listView.Tag == selId)
                        {
                            listView.Selected = true;
                            listView.Focused = true;
                            break;
                        }
                    }
                }

                // No rows: the result is -1, and a message appears only when the caller asked for
                // one.
                if (count <= 0)
                {
                    contactID = -1;
                    if (showMessage) MessageBox.Show(this, SdlResources.getValue("strErrNoResults"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    ContactListView.Enabled = true;
                }
            }
            catch (System.Exception e)
            {
                // Any failure while reading or filling the list is wrapped in a localised
                // exception, and the cursor is not restored on that path.
                throw new Exception(SdlResources.getValue("strNotGetInfo"), e);
            }

            System.Windows.Forms.Cursor.Current = curser;
            // True when the last row read has a positive ID.
            return contactID > 0 ? true : false;
        }

        /// <summary>
        /// Inside a form named "ShRESForm" a double-click opens the contact for viewing; anywhere
        /// else it saves and closes.
        /// </summary>
        private void ContactListView_DoubleClick(object sender, System.EventArgs e)
        {
            if (Owner != null && Owner.Name == "ShRESForm") ShowButton.PerformClick();
			else SaveCloseButton.PerformClick();
        }

        /// <summary>
        /// Column 7, the last-visited column by the order set in InitializeComponent, is sorted as
        /// a number; every other column is sorted as text.
        /// </summary>
        private void ContactListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            SulListViewSorterClass.dataType type = SulListViewSorterClass.dataType.text;
            if (e.Column == 7) type = SulListViewSorterClass.dataType.number;
            SulListViewSorterClass.SortListView(sender, e.Column, type);
        }

        /// <summary>
        /// Clears everything and turns the name boxes back on, since clicking a row turns them off.
        /// </summary>
        private void ClearButton_Click(object sender, System.EventArgs e)
        {
            this.clearAll(true);
            GDFirstnameTxt.Enabled = true;
            GDFirstnameTxt.Focus();
            GDSurnameTxt.Enabled = true;
        }
        
        /// <summary>
        /// Resets every edit field and the lookup boxes to their defaults. Clearing the name boxes
        /// raises componentChanged, which disables Show, SMS and Use because no name is left. Only
        /// when isButton is true is the result list emptied and disabled.
        /// </summary>
        private void clearAll(bool isButton)
        {
            this.PassportTextBox.Text = "";
            IDTextBox.Text = "";
            textBox_CarReg1.Text = "";
            SpecRequirements.Text = "";
            this.loadCountry( -1 );
            this.loadContactText1( -1 );
            this.loadContactText2( -1 );
            this.TitleComboBox.SelectedValue = mActiveVenue.DefaultTitleID;

            this.SulAddress.initialiseComponent( SdlDB.DBServer.LoadContact( -1 ) , SulAddress.AddressType.contactPostal );
            this.EmailTextBox.Text = "";
            GDFirstnameTxt.Text = "";
            GDSurnameTxt.Text = "";
            this.CelTextBox.Text = "";
            this.WorkTelTextBox.Text = "";
            this.WorkFaxTextBox.Text = "";
            // Focus ends on the surname box; ClearButton_Click then moves it to the first name
            // box.
            GDSurnameTxt.Focus();

            if (isButton)
            {
                ContactListView.Items.Clear();
                ContactListView.Enabled = false;
                ShowButton.Enabled = SMSButton.Enabled = UseButton.Enabled = false;
            }
        }

        /// <summary>
        /// Shared TextChanged handler for the name, ID and email boxes. Use stays enabled when the
        /// surname has at least two characters, even with no row selected, so a new contact can be
        /// saved from the typed fields.
        /// </summary>
        private void componentChanged(object sender, System.EventArgs e)
        {
            this.doSearch();
            if (GDSurnameTxt.Text.Trim().Length > 1) UseButton.Enabled = true;
            else if (ContactListView.SelectedItems.Count <= 0) UseButton.Enabled = false;
        }

        /// <summary>
        /// Searches only when a name is long enough; otherwise the buttons that need a selected row
        /// are disabled.
        /// </summary>
        private void doSearch()
        {
            if (getImputLenght()) this.searchContact(false);
            else ShowButton.Enabled = SMSButton.Enabled = UseButton.Enabled = false;
        }

        /// <summary>
        /// Each name longer than one character adds 2, so the result is true when at least one name
        /// has two or more characters: "Jo" with an empty surname gives 2 and true; "J" and "K"
        /// give 0 and false.
        /// </summary>
        private bool getImputLenght()
        {
            int a = 0;
            a += GDFirstnameTxt.Text.Trim().Length > 1 ? 2 : 0;
            a += GDSurnameTxt.Text.Trim().Length > 1 ? 2 : 0;
            return a > 1;
        }

        /// <summary>
        /// Loads the clicked contact and locks the name boxes so typing cannot start a new search
        /// over the loaded record.
        /// </summary>
        private void ContactListView_Click(object sender, System.EventArgs e)
        {
            updateDetails();
            GDFirstnameTxt.Enabled = false;
            GDSurnameTxt.Enabled = false;
        }

        /// <summary>
        /// Show, SMS and Use are enabled only while a row is selected.
        /// </summary>
        private void ContactListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ContactListView.SelectedItems.Count <= 0) 
                ShowButton.Enabled = SMSButton.Enabled = UseButton.Enabled = false;
            else  
                ShowButton.Enabled = SMSButton.Enabled = UseButton.Enabled = true;
        }

        /// <summary>
        /// Opens the selected contact in its own dialog. This form drops TopMost first so the
        /// dialog can show above it, and raises itself again afterwards.
        /// </summary>
        private void ShowButton_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            ShowButton.Enabled = false;
            if (ContactListView.SelectedItems.Count > 0)
            {
                mCustID = (int)ContactListView.SelectedItems[0].Tag;
                this.TopMost = false;
                SolberexContact solberexContact = new SolberexContact(mCustID);
                solberexContact.BringToFront();
                solberexContact.TopMost = true;
                solberexContact.ShowDialog();
                ShowButton.Enabled = true;
                
                this.BringToFront();
                this.TopMost = true;

                // Reloads the fields and reruns the search so edits made in the dialog appear;
                // searchContact reselects the same contact by ID.
                updateDetails();
                doSearch();
                if (GDSurnameTxt.Text.Trim().Length > 1) UseButton.Enabled = true; 
                else if (ContactListView.SelectedItems.Count <= 0) UseButton.Enabled = false;    
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Writes the edit fields into the selected contact, or into the record loaded for ID -1
        /// when nothing is selected. Returns false on an empty surname, when the user declines the
        /// account move, or when the save fails.
        /// </summary>
        private bool saveContactInfo()
        {
            if (string.IsNullOrEmpty(GDSurnameTxt.Text))
            {
                MessageBox.Show("Please enter a contact surname !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GDSurnameTxt.Focus();
                return false;
            }
            int contactID = -1;
            bool retVal = false;
            string comment = string.Empty;

            if (ContactListView.SelectedItems.Count > 0)
            {
                contactID = (int)ContactListView.SelectedItems[0].Tag;
            }

            SdlContact rs = SdlDB.DBServer.LoadContact(contactID);
			// A contact can belong to one account only; saving onto AddToAccountID moves it from
			// its current account once the user answers Yes.
			if (AddToAccountID > 0)
			{
				if( rs.accountID > 0)
				{
					if( MessageBox.Show(this, "This contact is already in use and cannot be used on more than one Company.\n\nContinuing will remove the contact from '"+SdlCache.GetAccountName(rs.accountID)+"'"+" and add it to '"+SdlCache.GetAccountName(AddToAccountID)+"'.\n\nContinue ?", "Lordalia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return false;
				}
			}
            // The old special requirements are kept so a change can be detected and logged after
            // saving.
            comment = rs.Comment;

            rs.Firstname = GDFirstnameTxt.Text.Trim();
            rs.Lastname = GDSurnameTxt.Text.Trim();
            rs.PassportNo = PassportTextBox.Text.Trim();
            rs.TelNumberCell = CelTextBox.Text.Trim();
            rs.TelNumberWork = WorkTelTextBox.Text.Trim();
            rs.FaxNumberWork = WorkFaxTextBox.Text.Trim();
            rs.IDNo = IDTextBox.Text.Trim();
            rs.CarRegistration1 = textBox_CarReg1.Text.Trim();
            rs.Comment = SpecRequirements.Text.Trim();
            // Records without a positive ContactID get ContactFlag 17 before their first save.
            if (!(rs.ContactID > 0)) rs.ContactFlag = (byte)17;
            // SelectedValue is the title's "val" member; with no selection the venue's default
            // title is used.
            if( this.TitleComboBox.SelectedValue != null ) rs.TitleID = int.Parse(this.TitleComboBox.SelectedValue.ToString());
            else rs.TitleID = mActiveVenue.DefaultTitleID;
            
            // The postal country ID is looked up from the address control's country text, apart
            // from the nationality combo.
            rs.AddressPostalCntryID = SdlCache.CountryGet(this.SulAddress.CountryStr).ID;
            rs.AddressPostalProv = this.SulAddress.Province;
            rs.AddressPostalCity = this.SulAddress.City;
            rs.AddressPostalAddress = this.SulAddress.Address;
            rs.AddressPostalCode = this.SulAddress.Code;
            rs.EmailAddress = EmailTextBox.Text.Trim();
            
            // The combos hold ContactTextStruct items, so the stored IDs are read from mID.
            if(this.ContactText1ComboBox.SelectedItem != null)
            {
                ContactTextStruct tempContactTextStruct = (ContactTextStruct) this.ContactText1ComboBox.SelectedItem;
                rs.ContactText1ID = tempContactTextStruct.mID;
            }
            if(this.ContactText2ComboBox.SelectedItem != null)
            {
                ContactTextStruct tempContactTextStruct = (ContactTextStruct) this.ContactText2ComboBox.SelectedItem;
                rs.ContactText2ID = tempContactTextStruct.mID;
            }
            if(ComboBox_Country.SelectedItem != null)
            {
                ContactTextStruct tempContactTextStruct = (ContactTextStruct) this.ComboBox_Country.SelectedItem;
                rs.CountryID = tempContactTextStruct.mID;
            }
            // Saved by reference, so rs.ContactID holds the saved record's ID when the call
            // returns.
            retVal = SdlDB.DBServer.SaveContact(ref rs, SdlCache.ActiveUserID);

            if (retVal)
            {
                mCustID = rs.ContactID;
                // A change to the special requirements updates the remarks and logs an activity
                // with the old and new text.
                if (rs.Comment != comment)
                {
                    SdlDB.DBServer.UpdateContactRemarks(rs, comment);
                    SdlDB.DBServer.AddActivity("User changed contact special requirements from " + comment + " to " + rs.Comment, SdlBase.SemperWCF.Enums.ActivityCategory.userAction, mCustID, SdlCache.ActiveUserID);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Marks the form as "use this contact" only after a successful save.
        /// </summary>
        private void UseButton_Click(object sender, System.EventArgs e)
        {
            if (this.saveContactInfo())
            {
                this.makeRes = true;
                Close();
            }
        }

        private void SaveButton_Click(object sender, System.EventArgs e)
        {
            if (this.saveContactInfo())
            {
                this.doSearch();
                if (ContactListView.Items.Count > 0 ) ContactListView.Items[0].Selected = true;
            }
        }

        private void SaveCloseButton_Click(object sender, System.EventArgs e)
        {
            // In the wizard layout both names are required before the save is attempted.
            if (SaveCloseButton.Text == "Next >")
            {
                if (GDFirstnameTxt.Text == "" || GDSurnameTxt.Text == "")
                {
                    MessageBox.Show("Please enter a contact name and surname !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            if (this.saveContactInfo()) Close();
        }

        /// <summary>
        /// 0 tells the caller the form was left without choosing a contact.
        /// </summary>
        private void Closebutton_Click(object sender, System.EventArgs e)
        {
            mCustID = 0;
            Close();
        }

        /// <summary>
        /// With no selection the fields are reset but the list is kept; otherwise the contact is
        /// loaded from the database.
        /// </summary>
        private void updateDetails()
        {
            if (ContactListView.SelectedItems.Count <= 0) this.clearAll(false);
            else
            {
                int contactID = (int)ContactListView.SelectedItems[0].Tag;
                if (contactID > 0)
                {
                    // Turned off before the name boxes change and back on after, so their
                    // TextChanged events do not rebuild the list.
                    mMaySearch = false;
                    SdlContact rs = SdlDB.DBServer.LoadContact(contactID);

                    GDFirstnameTxt.Text = rs.Firstname;
                    GDSurnameTxt.Text = rs.Lastname;
                    PassportTextBox.Text = rs.PassportNo;
                    CelTextBox.Text = rs.TelNumberCell;
                    WorkTelTextBox.Text = rs.TelNumberWork;
                    WorkFaxTextBox.Text = rs.FaxNumberWork;
                    IDTextBox.Text = rs.IDNo;
                    textBox_CarReg1.Text = rs.CarRegistration1;
                    SpecRequirements.Text = rs.Comment;
					TitleComboBox.SelectedValue = rs.TitleID;
                    
					// The address control and the three lookup combos are reloaded with the
					// contact's saved values.
					this.SulAddress.initialiseComponent( rs , SulAddress.AddressType.contactPostal );
					this.EmailTextBox.Text = rs.EmailAddress;
					
                    this.loadContactText1(rs.ContactText1ID);
                    this.loadContactText2(rs.ContactText2ID);
                    this.loadCountry(rs.CountryID);    

                    mMaySearch = true;
                }
            }
        }
        
        /// <summary>
        /// Combo item holding an ID and a display text; ToString gives the text because items are
        /// added without a DisplayMember. Being a struct, a fresh copy with the same fields equals
        /// the stored item, which is how SelectedItem finds it.
        /// </summary>
        private struct ContactTextStruct {
            public int mID;
            public string mDesc;

            override public string ToString() {
                return this.mDesc;
            }
        }
        
        /// <summary>
        /// Rebuilds the nationality list from the cached countries, skipping negative IDs, and
        /// selects the given ID. When no ID matches (for example -1) the first country is selected.
        /// A missing cache leaves the combo as it is.
        /// </summary>
        private void loadCountry( int countryNameID )
        {
            if(SdlCache.Countries == null) return;
            
            this.ComboBox_Country.BeginUpdate();
            this.ComboBox_Country.Items.Clear();

            ContactTextStruct tempStruct;
            foreach( SdlBase.SemperWCF.SdlCountry tempSdlCountry in SdlCache.Countries)
            {
                // Negative IDs are never offered as countries.
                if( tempSdlCountry.ID > -1 )
                {
                    tempStruct.mID = tempSdlCountry.ID;
                    tempStruct.mDesc = tempSdlCountry.Name;
                    this.ComboBox_Country.Items.Add( tempStruct );
                    if (tempStruct.mID == countryNameID)
                    {
                        this.ComboBox_Country.SelectedItem = tempStruct;
                    }
                }
            }
            if (this.ComboBox_Country.SelectedItem == null && this.ComboBox_Country.Items.Count > 0) this.ComboBox_Country.SelectedItem = this.ComboBox_Country.Items[0];
            this.ComboBox_Country.EndUpdate();
        }

        /// <summary>
        /// Lists only active entries; the given ID is selected if present, otherwise the first
        /// entry.
        /// </summary>
        private void loadContactText1( int contactText1ID )
        {
            if(SdlCache.ContactText1s == null) return;
            
            this.ContactText1ComboBox.BeginUpdate();
            this.ContactText1ComboBox.Items.Clear();

            ContactTextStruct tempStruct;
            foreach( SdlBase.SemperWCF.SdlContactText1 tempContactText1 in SdlCache.ContactText1s)
            {
                if( tempContactText1.IsActive == true )
                {
                    tempStruct.mID = tempContactText1.ContactText1ID;
                    tempStruct.mDesc = tempContactText1.Name;
                    this.ContactText1ComboBox.Items.Add( tempStruct );
                    if (tempStruct.mID == contactText1ID)
                    {
                        this.ContactText1ComboBox.SelectedItem = tempStruct;
                    }
                }
            }
            // SelectedIndex is -1 when no entry matched, so this falls back to index 0.
            if (this.ContactText1ComboBox.SelectedIndex <= 0 && this.ContactText1ComboBox.Items.Count > 0) this.ContactText1ComboBox.SelectedIndex = 0;
            this.ContactText1ComboBox.EndUpdate();
        }

        /// <summary>
        /// Same rules as loadContactText1, for the second contact-text list.
        /// </summary>
        private void loadContactText2( int contactText2ID )
        {
            if(SdlCache.ContactText2s == null) return;
            
            this.ContactText2ComboBox.BeginUpdate();
            this.ContactText2ComboBox.Items.Clear();

            ContactTextStruct tempStruct;
            foreach( SdlBase.SemperWCF.SdlContactText2 tempContactText2 in SdlCache.ContactText2s)
            {
                if( tempContactText2.IsActive == true )
                {
                    tempStruct.mID = tempContactText2.ContactText2ID;
                    tempStruct.mDesc = tempContactText2.Name;
                    this.ContactText2ComboBox.Items.Add( tempStruct );
                    if (tempStruct.mID == contactText2ID) this.ContactText2ComboBox.SelectedItem = tempStruct;
                }
            }
            if (this.ContactText2ComboBox.SelectedIndex <= 0 && this.ContactText2ComboBox.Items.Count > 0) this.ContactText2ComboBox.SelectedIndex = 0;
            this.ContactText2ComboBox.EndUpdate();
        }

        /// <summary>
        /// -2 tells the caller the user quit the wizard, as opposed to going back (0).
        /// </summary>
        private void QuitButton_Click(object sender, System.EventArgs e)
        {
            this.mCustID = -2;
            Close();
        }
        
        /// <summary>
        /// Also sets mCustID to the selected contact before the SMS dialog opens.
        /// </summary>
        private void SMSButton_Click(object sender, System.EventArgs e)
        {            
            if (ContactListView.SelectedItems.Count > 0)
            {
                mCustID = (int)ContactListView.SelectedItems[0].Tag;
                SulSendSMS tempSend = new SulSendSMS(mCustID);
                tempSend.ShowDialog(this);
            }    
        }

        /// <summary>
        /// Passes the current name, ID number, passport and nationality to
        /// SolberexSearchBilkersForm. Empty boxes are passed as empty strings, and country 0 means
        /// no country is selected.
        /// </summary>
        private void buttonIsearch_Click(object sender, System.EventArgs e)
        {
            string tempFirstName = "";
            string tempLastName = "";
            string tempIDNo = "";
            string tempPassportNO = "";
            int tempCountryID = 0;

            if (GDFirstnameTxt.Text != "")
                tempFirstName = GDFirstnameTxt.Text;
            if (GDSurnameTxt.Text != "")
                tempLastName = GDSurnameTxt.Text;
            if (IDTextBox.Text != "")
                tempIDNo = IDTextBox.Text;
            if (PassportTextBox.Text != "")
                tempPassportNO = PassportTextBox.Text;
            if (this.ComboBox_Country.SelectedItem != null)
            {
                ContactTextStruct tempContactTextStruct = (ContactTextStruct)this.ComboBox_Country.SelectedItem;
                tempCountryID = tempContactTextStruct.mID;
            }
            SolberexSearchBilkersForm frm =
                            new SolberexSearchBilkersForm(
                                tempFirstName,
                                tempLastName,
                                tempIDNo,
                                tempPassportNO,
                                tempCountryID);
            frm.ShowDialog(this);
       }
        
        private void ContactText2ComboBox_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
        
        }

        private void labelPostal_Click(System.Object sender, System.EventArgs e) {
        
        }

        private void ContactText1ComboBox_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
        
        }

        private void WorkTelTextBox_TextChanged(System.Object sender, System.EventArgs e) {
        
        }

        private void ContactText1Label_Click(System.Object sender, System.EventArgs e) {
        
        }

        private void WorkFaxTextBox_TextChanged(System.Object sender, System.EventArgs e) {
        
        }

        private void SpecRequirements_TextChanged(System.Object sender, System.EventArgs e) {
        
        }

        private void label1_Click(System.Object sender, System.EventArgs e) {
        
        }

        private void TitleComboBox_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
        
        }

        private void textBox_CarReg1_TextChanged(System.Object sender, System.EventArgs e) {
        
        }

        private void PassportTextBox_TextChanged(System.Object sender, System.EventArgs e) {
        
        }

        private void ComboBox_Country_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
        
        }

        private void label4_Click(System.Object sender, System.EventArgs e) {
        
        }

        private void NationalityLabel_Click(System.Object sender, System.EventArgs e) {
        
        }

        private void label13_Click(System.Object sender, System.EventArgs e) {
        
        }

        private void label3_Click(System.Object sender, System.EventArgs e) {
        
        }

        private void IDLabel_Click(System.Object sender, System.EventArgs e) {
        
        }

        private void label7_Click(System.Object sender, System.EventArgs e) {
        
        }

        private void label12_Click(System.Object sender, System.EventArgs e) {
        
        }

        private void ContactGroupBox_Enter(System.Object sender, System.EventArgs e) {
        
        }

        private void ContactText2Label_Click(System.Object sender, System.EventArgs e) {
        
        }

        private void CelTextBox_TextChanged(System.Object sender, System.EventArgs e) {
        
        }

        private void label2_Click(System.Object sender, System.EventArgs e) {
        
        }

		private void label11_Click(System.Object sender, System.EventArgs e) {
        
        }
		
        private void SulAddress_Load(System.Object sender, System.EventArgs e) {
        
        }

		#endregion
    }
}
