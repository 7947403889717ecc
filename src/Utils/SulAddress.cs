/*
 * A Windows Forms control for editing one address of a contact, an account or a venue: street,
 * postal code, country, province and city. Which of the seven address slots is edited depends on
 * the AddressType passed to a constructor or to initialiseComponent, which both end in initialise.
 * initialise binds country, street and code to that entity's properties and pre-fills the province
 * and city text. Choosing a country rebuilds the province and city lists and reselects the
 * entity's stored values. Province and city are not data-bound in most modes, so the
 * selection-changed handlers and the Leave handler copy their text back into the entity held in
 * mContact, mAccount or mVenueInfo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    /// <summary>
    /// Summary description for Address.
    /// </summary>
    public class SulAddress : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.TextBox AddrTextBox;
        private System.Windows.Forms.TextBox CodetextBox;
        /// <summary>
        /// City and province are plain combo boxes whose items are filled by the country and
        /// province handlers rather than by a DataSource.
        /// </summary>
        private System.Windows.Forms.ComboBox CitycomboBox;
        private System.Windows.Forms.ComboBox ProvincecomboBox;
        /// <summary>
        /// Lists SdlCache.Countries. In every mode its SelectedValue is bound to the entity's
        /// country ID property.
        /// </summary>
        private System.Windows.Forms.ComboBox CountrycomboBox;
        private System.Windows.Forms.Label CountryLabel;
        private System.Windows.Forms.Label ProvLabel;
        private System.Windows.Forms.Label CityLabel;
        private System.Windows.Forms.Label Codelabel;
        private System.Windows.Forms.Label AddrLabel;

        /// <summary>
        /// These five properties pass straight through to the control text, so they read whatever
        /// is on screen, including edits that have not yet been pushed into the bound entity.
        /// </summary>
        public string Address
        {
            get { return AddrTextBox.Text; }
            set { AddrTextBox.Text = value; }
        }

        public string Code
        {
            get { return CodetextBox.Text; }
            set { CodetextBox.Text = value; }
        }

        /// <summary>
        /// The country list uses DropDownList style (set in InitializeComponent), so this reads the
        /// display name of the selected country, not free text.
        /// </summary>
        public string CountryStr
        {
            get { return CountrycomboBox.Text; }
            set { CountrycomboBox.Text = value; }
        }

        public string Province
        {
            get { return ProvincecomboBox.Text; }
            set { ProvincecomboBox.Text = value; }
        }

        public string City
        {
            get { return CitycomboBox.Text; }
            set { CitycomboBox.Text = value; }
        }

        /// <summary>
        /// Numbering starts at 1, so the values run from contactHome = 1 to venuePostal = 7. Each
        /// value selects both the entity kind and which of its address property groups (Home, Work
        /// or Postal) is read and written.
        /// </summary>
        public enum AddressType
        {
            contactHome = 1,
            contactWork,
            contactPostal,
            accountWork,
            accountPostal,
            venueWork,
            venuePostal
        };

        /// <summary>
        /// Drives every switch in the handlers. Until initialise runs it stays at contactHome with
        /// no entity set, and each branch then skips its write because of its null check.
        /// </summary>
        private AddressType mAddressType = AddressType.contactHome;
        /// <summary>
        /// Only the reference that matches mAddressType is used. initialise assigns just that one,
        /// so a reference set by an earlier call for another kind stays in place.
        /// </summary>
        private SdlContact mContact = null;
        private SdlAccount mAccount = null;
        private SdlVenueInfo mVenueInfo = null;
        /// <summary>
        /// Holds designer components, if any. Dispose checks it for null before disposing it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Parameterless form for the designer or for callers that bind later through
        /// initialiseComponent. No entity is attached here, so nothing is written back until one of
        /// those overloads runs.
        /// </summary>
        public SulAddress()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // When the database layer is inactive, for example at design time, the country list
            // stays empty and the text boxes get no length or character limits.
            if (SdlDB.Active)
            {
                // Assigning the data source can select a first country and so run
                // CountrycomboBox_SelectedIndexChanged before any entity is attached. That handler
                // reads the entity only behind null checks and so only resets the lists.
                CountrycomboBox.DataSource = SdlCache.Countries;

                // Limits the street box to the column length reported for
                // SdContacts.AddressHomeAddress and to the allowed-character spec given here. The
                // postal code box below is set up the same way from the AddressHomeCode column.
                // The same SdContacts columns are used in all three constructors.
                SulValidateText.initialise(AddrTextBox, SdlCache.UIColumnLength("SdContacts", "AddressHomeAddress"),
                   "a-z,A-Z,0-9, ,,,’,`,´,',(,),.,#,:,/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",
                   true);


                SulValidateText.initialise(CodetextBox, SdlCache.UIColumnLength("SdContacts", "AddressHomeCode"),
                    "a-z,A-Z,0-9, ,,,’,`,´,',(,),.,#,:,/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",
                    true);
            }
        }

        /// <summary>
        /// Builds the control for a contact and binds it at once. It needs a contact AddressType
        /// (contactHome, contactWork or contactPostal); any other type leaves the control unbound
        /// because initialise checks only the account or venue reference, which is null here.
        /// </summary>
        public SulAddress(SdlContact pContact, AddressType pAddressType)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            if (SdlDB.Active)
            {
                CountrycomboBox.DataSource = SdlCache.Countries;

                SulValidateText.initialise(AddrTextBox, SdlCache.UIColumnLength("SdContacts", "AddressHomeAddress"),
                    "a-z,A-Z,0-9, ,,,’,`,´,',(,),.,#,:,/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",
                    true);


                SulValidateText.initialise(CodetextBox, SdlCache.UIColumnLength("SdContacts", "AddressHomeCode"),
                    "a-z,A-Z,0-9, ,,,’,`,´,',(,),.,#,:,/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",
                    true);
            }

            // Runs after DataSource has been set, so the SelectedValue binding added in initialise
            // has a country list, keyed by the ID ValueMember, in which to find the entity's
            // country.
            initialise(pContact, null, null, pAddressType);
        }

        /// <summary>
        /// Account counterpart of the contact constructor. Only accountWork and accountPostal bind
        /// anything here.
        /// </summary>
        public SulAddress(SdlAccount pAccount, AddressType pAddressType)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            if (SdlDB.Active)
            {
                CountrycomboBox.DataSource = SdlCache.Countries;

                SulValidateText.initialise(AddrTextBox, SdlCache.UIColumnLength("SdContacts", "AddressHomeAddress"),
                    "a-z,A-Z,0-9, ,,,’,`,´,',(,),.,#,:,/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",
                    true);


                SulValidateText.initialise(CodetextBox, SdlCache.UIColumnLength("SdContacts", "AddressHomeCode"),
                    "a-z,A-Z,0-9, ,,,’,`,´,',(,),.,#,:,/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",
                    true);
            }

            // With a non-null account this binds the account's fields and sets mAddressType before
            // any user edit can reach the write-back handlers.
            initialise(null, pAccount, null, pAddressType);
        }


        /// <summary>
        /// Combo boxes have no ReadOnly property, so they are disabled instead. The text boxes use
        /// ReadOnly, which still lets the user select and copy their text.
        /// </summary>
        public void ReadOnly(bool pReadOnly)
        {
            CountrycomboBox.Enabled = !pReadOnly;
            ProvincecomboBox.Enabled = !pReadOnly;
            CitycomboBox.Enabled = !pReadOnly;
            AddrTextBox.ReadOnly = pReadOnly;
            CodetextBox.ReadOnly = pReadOnly;
        }

        /// <summary>
        /// Checks only the free-typed province and city text. It stops at the first failure, shows
        /// a localized message, then focuses the bad field and selects its text so it can be
        /// retyped. It returns true only when both pass. The street and code boxes are not checked
        /// here; the constructors set them up through SulValidateText.initialise instead.
        /// </summary>
        public bool doValidation()
        {
           
            // Province and city use an allowed-character spec that differs from the one given to
            // the street and code boxes.
            if (!SulValidateText.validateText(ProvincecomboBox.Text, "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü"))
            {
                // Owned by this control so the message box stays modal to the hosting form.
                MessageBox.Show(this, SdlResources.getValue("strInvalidCharField"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ProvincecomboBox.Focus();
                ProvincecomboBox.SelectAll();
                return false;
            }

            if (!SulValidateText.validateText(CitycomboBox.Text, "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü"))
            {
                
                MessageBox.Show(this, SdlResources.getValue("strInvalidCharField"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CitycomboBox.Focus();
                CitycomboBox.SelectAll();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shorthand that keeps the full-size layout with the street field visible.
        /// </summary>
        public void initialiseComponent(SdlContact pContact, AddressType pAddressType)
        {
            initialiseComponent(pContact, pAddressType, false);
        }

        /// <summary>
        /// Sets the layout first and then binds. When hideAddress is true the control shrinks from
        /// 125 to 86 pixels high, with the minimum and maximum sizes pinned so it cannot be
        /// resized, and the street field is hidden. Province and city then become pick-only lists.
        /// A later country change can reset those styles, because the country handler sets them
        /// again from HasDivisions.
        /// </summary>
        public void initialiseComponent(SdlContact pContact, AddressType pAddressType, bool hideAddress)
        {
            if (hideAddress)
            {
                // 86 pixels is the full 125-pixel layout less the hidden street row. Both size
                // limits are set so the host cannot stretch the control.
                MinimumSize = new Size(280, 86);
                MaximumSize = new Size(280, 86);
                Height = 86;
                AddrLabel.Visible = false;
                AddrTextBox.Visible = false;
                CitycomboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                ProvincecomboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            else
            {
                MinimumSize = new Size(280, 125);
                MaximumSize = new Size(280, 125);
                Height = 125;
                AddrLabel.Visible = true;
                AddrTextBox.Visible = true;
                CitycomboBox.DropDownStyle = ComboBoxStyle.DropDown;
                ProvincecomboBox.DropDownStyle = ComboBoxStyle.DropDown;
            }
            // The layout must be settled before binding, because binding can fire the country
            // handler, which changes the DropDownStyle of the province and city lists again.
            initialise(pContact, null, null, pAddressType);
        }

        /// <summary>
        /// Venue counterpart of the contact overload, with the same layout switch. Only venueWork
        /// and venuePostal bind anything.
        /// </summary>
        public void initialiseComponent(SdlVenueInfo pVenue, AddressType pAddressType, bool hideAddress)
        {
            if (hideAddress)
            {
                MinimumSize = new Size(280, 86);
                MaximumSize = new Size(280, 86);
                Height = 86;
                AddrLabel.Visible = false;
                AddrTextBox.Visible = false;
                CitycomboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                ProvincecomboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            else
            {
                MinimumSize = new Size(280, 125);
                MaximumSize = new Size(280, 125);
                Height = 125;
                AddrLabel.Visible = true;
                AddrTextBox.Visible = true;
                CitycomboBox.DropDownStyle = ComboBoxStyle.DropDown;
                ProvincecomboBox.DropDownStyle = ComboBoxStyle.DropDown;
            }
            initialise(null, null, pVenue, pAddressType);
        }

        /// <summary>
        /// The account overload changes no layout, so it keeps whatever size and combo styles the
        /// control already has.
        /// </summary>
        public void initialiseComponent(SdlAccount pAccount, AddressType pAddressType)
        {
            initialise(null, pAccount, null, pAddressType);
        }

        /// <summary>
        /// Attaches the entity that matches pAddressType and binds the controls to that slot's
        /// properties. It returns true only when the database is active and that entity is
        /// non-null. Any of the three entity arguments may be null; only the one for the chosen
        /// type is read.
        /// </summary>
        private bool initialise(SdlContact pContact, SdlAccount pAccount, SdlVenueInfo pVenue, AddressType pAddressType)
        {
            bool isInit = false;
            // Stored before the database check, so the handlers follow the new type even when
            // nothing gets bound.
            mAddressType = pAddressType;

            // With the database inactive, the entity references are left as they were and the
            // method returns false.
            if (SdlDB.Active)
            {
                switch (mAddressType)
                {
                    case AddressType.contactHome:
                        // The entity field is assigned before its null check, so passing null
                        // clears any contact that was attached earlier.
                        mContact = pContact;
                        if (mContact != null)
                        {
                            // City and province are seeded from the entity as text. When the
                            // country binding then selects a country,
                            // CountrycomboBox_SelectedIndexChanged clears the city and reloads
                            // both values from the entity, so both sources hold the same value.
                            CitycomboBox.Text = mContact.AddressHomeCity;
                            // Clears any earlier province selection before the stored text goes
                            // in. Only this branch does it.
                            ProvincecomboBox.SelectedIndex = -1;
                            ProvincecomboBox.Text = mContact.AddressHomeProv;
                            ProvincecomboBox.ValueMember = "Name";
                            ProvincecomboBox.DisplayMember = "Name";

                            CountrycomboBox.ValueMember = "ID";
                            CountrycomboBox.DisplayMember = "Name";

                            // Each Clear is needed because initialise can run more than once on
                            // one control, for example constructor then initialiseComponent, and
                            // adding a second binding for the same property throws an
                            // ArgumentException.
                            CountrycomboBox.DataBindings.Clear();
                            // Binding the country ID pushes the entity's value into SelectedValue,
                            // which selects that country and triggers the province and city
                            // rebuild in the country handler.
                            CountrycomboBox.DataBindings.Add("SelectedValue", mContact, "AddressHomeCntryID");

                            AddrTextBox.DataBindings.Clear();
                            AddrTextBox.DataBindings.Add("Text", mContact, "AddressHomeAddress");

                            CodetextBox.DataBindings.Clear();
                            CodetextBox.DataBindings.Add("Text", mContact, "AddressHomeCode");
                            // Set only after every binding succeeded for this branch.
                            isInit = true;
                        }
                        break;
                    case AddressType.contactPostal:
                        mContact = pContact;
                        if (mContact != null)
                        {
                            CitycomboBox.Text = mContact.AddressPostalCity;
                            ProvincecomboBox.Text = mContact.AddressPostalProv;
                            ProvincecomboBox.ValueMember = "Name";
                            ProvincecomboBox.DisplayMember = "Name";

                            CountrycomboBox.ValueMember = "ID";
                            CountrycomboBox.DisplayMember = "Name";

                            CountrycomboBox.DataBindings.Clear();
                            CountrycomboBox.DataBindings.Add("SelectedValue", mContact, "AddressPostalCntryID");

                            AddrTextBox.DataBindings.Clear();
                            AddrTextBox.DataBindings.Add("Text", mContact, "AddressPostalAddress");

                            CodetextBox.DataBindings.Clear();
                            CodetextBox.DataBindings.Add("Text", mContact, "AddressPostalCode");
                            isInit = true;
                        }
                        break;
                    case AddressType.contactWork:
                        mContact = pContact;
                        if (mContact != null)
                        {
                            CitycomboBox.Text = mContact.AddressWorkCity;
                            ProvincecomboBox.Text = mContact.AddressWorkProv;
                            ProvincecomboBox.ValueMember = "Name";
                            ProvincecomboBox.DisplayMember = "Name";

                            CountrycomboBox.ValueMember = "ID";
                            CountrycomboBox.DisplayMember = "Name";

                            CountrycomboBox.DataBindings.Clear();
                            CountrycomboBox.DataBindings.Add("SelectedValue", mContact, "AddressWorkCntryID");

                            AddrTextBox.DataBindings.Clear();
                            AddrTextBox.DataBindings.Add("Text", mContact, "AddressWorkAddress");

                            CodetextBox.DataBindings.Clear();
                            CodetextBox.DataBindings.Add("Text", mContact, "AddressWorkCode");
                            isInit = true;
                        }
                        break;

                    case AddressType.accountPostal:
                        mAccount = pAccount;
                        if (mAccount != null)
                        {
                            CitycomboBox.Text = mAccount.AddressPostalCity;
                            ProvincecomboBox.Text = mAccount.AddressPostalProv;
                            // accountPostal differs from the other branches. Its province list
                            // uses ID as the ValueMember, and its province text is data-bound to
                            // AddressPostalProv.
                            ProvincecomboBox.ValueMember = "ID";
                            ProvincecomboBox.DisplayMember = "Name";

                            // This is the only branch that binds province text, so in this mode
                            // both the binding and the province handler write the province back.
                            ProvincecomboBox.DataBindings.Clear();
                            ProvincecomboBox.DataBindings.Add("Text", mAccount, "AddressPostalProv");

                            CountrycomboBox.ValueMember = "ID";
                            CountrycomboBox.DisplayMember = "Name";
                            CountrycomboBox.DataBindings.Clear();
                            CountrycomboBox.DataBindings.Add("SelectedValue", mAccount, "AddressPostalCntryID");

                            AddrTextBox.DataBindings.Clear();
                            AddrTextBox.DataBindings.Add("Text", mAccount, "AddressPostalAddress");

                            CodetextBox.DataBindings.Clear();
                            CodetextBox.DataBindings.Add("Text", mAccount, "AddressPostalCode");
                            isInit = true;
                        }
                        break;
                    case AddressType.accountWork:
                        mAccount = pAccount;
                        if (mAccount != null)
                        {
                            CitycomboBox.Text = mAccount.AddressWorkCity;
                            ProvincecomboBox.Text = mAccount.AddressWorkProv;
                            ProvincecomboBox.ValueMember = "Name";
                            ProvincecomboBox.DisplayMember = "Name";

                            CountrycomboBox.ValueMember = "ID";
                            CountrycomboBox.DisplayMember = "Name";
                            CountrycomboBox.DataBindings.Clear();
                            CountrycomboBox.DataBindings.Add("SelectedValue", mAccount, "AddressWorkCntryID");

                            AddrTextBox.DataBindings.Clear();
                            AddrTextBox.DataBindings.Add("Text", mAccount, "AddressWorkAddress");

                            CodetextBox.DataBindings.Clear();
                            CodetextBox.DataBindings.Add("Text", mAccount, "AddressWorkCode");
                            isInit = true;

                        }
                        break;
                    case AddressType.venuePostal:
                        mVenueInfo = pVenue;
                        if (mVenueInfo != null)
                        {
                            CitycomboBox.Text = mVenueInfo.AddressPostalCity;
                            ProvincecomboBox.Text = mVenueInfo.AddressPostalProv;
                            ProvincecomboBox.ValueMember = "Name";
                            ProvincecomboBox.DisplayMember = "Name";

                            CountrycomboBox.ValueMember = "ID";
                            CountrycomboBox.DisplayMember = "Name";
                            CountrycomboBox.DataBindings.Clear();
                            CountrycomboBox.DataBindings.Add("SelectedValue", mVenueInfo, "AddressPostalCntryID");

                            AddrTextBox.DataBindings.Clear();
                            AddrTextBox.DataBindings.Add("Text", mVenueInfo, "AddressPostalAddress");

                            CodetextBox.DataBindings.Clear();
                            CodetextBox.DataBindings.Add("Text", mVenueInfo, "AddressPostalCode");
                            isInit = true;
                        }
                        break;
                    case AddressType.venueWork:
                        mVenueInfo = pVenue;
                        if (mVenueInfo != null)
                        {
                            CitycomboBox.Text = mVenueInfo.AddressWorkCity;
                            ProvincecomboBox.Text = mVenueInfo.AddressWorkProv;
                            ProvincecomboBox.ValueMember = "Name";
                            ProvincecomboBox.DisplayMember = "Name";

                            CountrycomboBox.ValueMember = "ID";
                            CountrycomboBox.DisplayMember = "Name";
                            CountrycomboBox.DataBindings.Clear();
                            CountrycomboBox.DataBindings.Add("SelectedValue", mVenueInfo, "AddressWorkCntryID");

                            AddrTextBox.DataBindings.Clear();
                            AddrTextBox.DataBindings.Add("Text", mVenueInfo, "AddressWorkAddress");

                            CodetextBox.DataBindings.Clear();
                            CodetextBox.DataBindings.Add("Text", mVenueInfo, "AddressWorkCode");
                            isInit = true;
                        }
                        break;
                }
            }
            // False when the database is inactive or when the entity for the chosen type is null.
            return isInit;
        }

        /// <summary>
        /// Standard designer disposal. The child controls are disposed by base.Dispose through the
        /// Controls collection.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SulAddress));
            this.CodetextBox = new System.Windows.Forms.TextBox();
            this.CitycomboBox = new System.Windows.Forms.ComboBox();
            this.ProvincecomboBox = new System.Windows.Forms.ComboBox();
            this.CountrycomboBox = new System.Windows.Forms.ComboBox();
            this.Codelabel = new System.Windows.Forms.Label();
            this.AddrLabel = new System.Windows.Forms.Label();
            this.CountryLabel = new System.Windows.Forms.Label();
            this.ProvLabel = new System.Windows.Forms.Label();
            this.CityLabel = new System.Windows.Forms.Label();
            this.AddrTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // CodetextBox
            // 
            resources.ApplyResources(this.CodetextBox, "CodetextBox");
            this.CodetextBox.Name = "CodetextBox";
            this.CodetextBox.TextChanged += new System.EventHandler(this.CodetextBox_TextChanged);
            // 
            // CitycomboBox
            // 
            resources.ApplyResources(this.CitycomboBox, "CitycomboBox");
            this.CitycomboBox.Name = "CitycomboBox";
            this.CitycomboBox.SelectedIndexChanged += new System.EventHandler(this.CitycomboBox_SelectedIndexChanged);
            // 
            // ProvincecomboBox
            // 
            resources.ApplyResources(this.ProvincecomboBox, "ProvincecomboBox");
            this.ProvincecomboBox.Name = "ProvincecomboBox";
            this.ProvincecomboBox.SelectedIndexChanged += new System.EventHandler(this.ProvincecomboBox_SelectedIndexChanged);
            // 
            // CountrycomboBox
            // 
            this.CountrycomboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.CountrycomboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.CountrycomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.CountrycomboBox, "CountrycomboBox");
            this.CountrycomboBox.Name = "CountrycomboBox";
            this.CountrycomboBox.SelectedIndexChanged += new System.EventHandler(this.CountrycomboBox_SelectedIndexChanged);
            // 
            // Codelabel
            // 
            resources.ApplyResources(this.Codelabel, "Codelabel");
            this.Codelabel.Name = "Codelabel";
            // 
            // AddrLabel
            // 
            resources.ApplyResources(this.AddrLabel, "AddrLabel");
            this.AddrLabel.Name = "AddrLabel";
            // 
            // CountryLabel
            // 
            resources.ApplyResources(this.CountryLabel, "CountryLabel");
            this.CountryLabel.Name = "CountryLabel";
            // 
            // ProvLabel
            // 
            resources.ApplyResources(this.ProvLabel, "ProvLabel");
            this.ProvLabel.Name = "ProvLabel";
            // 
            // CityLabel
            // 
            resources.ApplyResources(this.CityLabel, "CityLabel");
            this.CityLabel.Name = "CityLabel";
            // 
            // AddrTextBox
            // 
            this.AddrTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.AddrTextBox, "AddrTextBox");
            this.AddrTextBox.Name = "AddrTextBox";
            this.AddrTextBox.TextChanged += new System.EventHandler(this.AddrTextBox_TextChanged);
            // 
            // SulAddress
            // 
            this.Controls.Add(this.CountrycomboBox);
            this.Controls.Add(this.CountryLabel);
            this.Controls.Add(this.ProvincecomboBox);
            this.Controls.Add(this.CitycomboBox);
            this.Controls.Add(this.CodetextBox);
            this.Controls.Add(this.AddrTextBox);
            this.Controls.Add(this.ProvLabel);
            this.Controls.Add(this.CityLabel);
            this.Controls.Add(this.AddrLabel);
            this.Controls.Add(this.Codelabel);
            this.MaximumSize = new System.Drawing.Size(280, 125);
            this.MinimumSize = new System.Drawing.Size(280, 125);
            this.Name = "SulAddress";
            resources.ApplyResources(this, "$this");
            this.Leave += new System.EventHandler(this.SulAddress_Leave);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Rebuilds the dependent lists whenever the selected country changes, including a
        /// selection made by binding or by setting DataSource. It picks combo styles from
        /// HasDivisions, fills the province list from the country's divisions, or the city list
        /// from its cities when it has none, and then reselects the province and city stored in the
        /// entity. checkCity adds the stored city as an extra item when the lists do not contain
        /// it.
        /// </summary>
        private void CountrycomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A city from the previous country must not stay on screen. The stored city is
            // restored later from the entity, not from this text.
            CitycomboBox.Text = "";

            // In the accountPostal mode the selected country ID is also copied into the account
            // directly, alongside the SelectedValue binding.
            if (mAddressType == AddressType.accountPostal)
            {
                SdlCountry tmpCountry = (SdlCountry)CountrycomboBox.SelectedItem;
                if (tmpCountry != null)
                    mAccount.AddressPostalCntryID = tmpCountry.ID;
            }

            // Both lists start empty for the new country. A stored province or city missing from
            // the reference data is added back below, so it is not lost.
            ProvincecomboBox.Items.Clear();
            CitycomboBox.Items.Clear();

            SdlCountry country = (SdlCountry)CountrycomboBox.SelectedItem;

            if (country != null)
            {
                // Without divisions both lists become Simple (always-open, editable) boxes. With
                // divisions they are editable drop-downs.
                if (!country.HasDivisions)
                {
                    CitycomboBox.DropDownStyle = ComboBoxStyle.Simple;
                    ProvincecomboBox.DropDownStyle = ComboBoxStyle.Simple;
                }
                else
                {
                    CitycomboBox.DropDownStyle = ComboBoxStyle.DropDown;
                    ProvincecomboBox.DropDownStyle = ComboBoxStyle.DropDown;
                }

                // The stored province for the current slot, or empty when no entity is attached.
                string tmpState = "";

                switch (mAddressType)
                {
                    case AddressType.contactHome:
                        if (mContact != null)
                            tmpState = mContact.AddressHomeProv;
                        break;

                    case AddressType.contactPostal:
                        if (mContact != null)
                            tmpState = mContact.AddressPostalProv;
                        break;

                    case AddressType.contactWork:
                        if (mContact != null)
                            tmpState = mContact.AddressWorkProv;
                        break;
                    case AddressType.accountPostal:
                        if (mAccount != null)
                            tmpState = mAccount.AddressPostalProv;
                        break;
                    case AddressType.accountWork:
                        if (mAccount != null)
                            tmpState = mAccount.AddressWorkProv;
                        break;
                    case AddressType.venuePostal:
                        if (mVenueInfo != null)
                            tmpState = mVenueInfo.AddressPostalProv;
                        break;
                    case AddressType.venueWork:
                        if (mVenueInfo != null)
                            tmpState = mVenueInfo.AddressWorkProv;
                        break;
                }

				// The Items of the province list hold SdlDivision objects, not strings.
				// FindStringExact matches their display text, and the province handler casts
				// SelectedItem back to SdlDivision.
				if (country.HasDivisions)
				{
					foreach (SdlDivision div in country.divisions)
					{
						ProvincecomboBox.Items.Add(div);
					}
					// Setting SelectedIndex runs ProvincecomboBox_SelectedIndexChanged at once
					// whenever the index changes. That handler writes the province text back to
					// the entity and reloads the city list before this method continues.
					ProvincecomboBox.SelectedIndex = ProvincecomboBox.FindStringExact(tmpState);
					// Keeps a stored province that is not in the reference list. For example, with
					// 5 divisions and a stored name of "X", the search returns -1, a new division
					// named "X" is appended at index 5, and the second search selects index 5.
					if (ProvincecomboBox.SelectedIndex == -1 && !string.IsNullOrEmpty(tmpState))
					{
						SdlDivision newDivision = SdlDB.DBServer.LoadDivision();
						newDivision.Name = tmpState;
						ProvincecomboBox.Items.Add(newDivision);
						ProvincecomboBox.SelectedIndex = ProvincecomboBox.FindStringExact(tmpState);
					}
				}
				else
				{
					// For a country without divisions the province list is empty at this point, so
					// any non-empty stored province misses and is added as a stand-alone division
					// item so that it stays visible.
					if (!string.IsNullOrEmpty(tmpState))
					{
						ProvincecomboBox.SelectedIndex = ProvincecomboBox.FindStringExact(tmpState);
						if (ProvincecomboBox.SelectedIndex == -1)
						{
							SdlDivision newDivision = SdlDB.DBServer.LoadDivision();
							newDivision.Name = tmpState;
							ProvincecomboBox.Items.Add(newDivision);
							ProvincecomboBox.SelectedIndex = ProvincecomboBox.FindStringExact(tmpState);
						}
					}
					// Countries without divisions list their cities directly, as plain name
					// strings.
					foreach (SdlCity ct in country.cities)
					{
						CitycomboBox.Items.Add(ct.Name);
					}

					string tmpCity = "";
					switch (mAddressType)
					{
						case AddressType.contactHome:
							if (mContact != null)
								tmpCity = mContact.AddressHomeCity;
							break;
						case AddressType.contactPostal:
							if (mContact != null)
								tmpCity = mContact.AddressPostalCity;
							break;
						case AddressType.contactWork:
							if (mContact != null)
								tmpCity = mContact.AddressWorkCity;
							break;
						case AddressType.accountPostal:
							if (mAccount != null)
								tmpCity = mAccount.AddressPostalCity;
							break;
						case AddressType.accountWork:
							if (mAccount != null)
								tmpCity = mAccount.AddressWorkCity;
							break;
						case AddressType.venuePostal:
							if (mVenueInfo != null)
								tmpCity = mVenueInfo.AddressPostalCity;
							break;
						case AddressType.venueWork:
							if (mVenueInfo != null)
								tmpCity = mVenueInfo.AddressWorkCity;
							break;
					}
					// Selects -1 when the stored city is empty or not listed. checkCity then adds
					// it.
					CitycomboBox.SelectedIndex = CitycomboBox.FindStringExact(tmpCity);
				}
                // Runs for both branches, after all list rebuilding, so an unmatched stored city
                // can still be shown.
                checkCity();
            }
        }

        /// <summary>
        /// Copies the chosen province text into the entity slot for the current mode, then replaces
        /// the city list with the selected division's cities and reselects the stored city. When
        /// nothing is selected, only the write-back and checkCity run and the city items are left
        /// as they were.
        /// </summary>
        private void ProvincecomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The city shown for the previous province is cleared. The city to restore is read
            // from the entity, not from the screen.
            CitycomboBox.Text = "";
            switch (mAddressType)
            {
                case AddressType.contactHome:
                    if (mContact != null)
                    {
                        mContact.AddressHomeProv = ProvincecomboBox.Text;
                    }
                    break;

                case AddressType.contactPostal:
                    if (mContact != null)
                    {
                        mContact.AddressPostalProv = ProvincecomboBox.Text;
                    }
                    break;

                case AddressType.contactWork:
                    if (mContact != null)
                    {
                        mContact.AddressWorkProv = ProvincecomboBox.Text;
                    }
                    break;
                case AddressType.accountPostal:
                    if (mAccount != null)
                    {
                        mAccount.AddressPostalProv = ProvincecomboBox.Text;
                    }
                    break;
                case AddressType.accountWork:
                    if (mAccount != null)
                    {
                        mAccount.AddressWorkProv = ProvincecomboBox.Text;
                    }
                    break;
                case AddressType.venuePostal:
                    if (mVenueInfo != null)
                    {
                        mVenueInfo.AddressPostalProv = ProvincecomboBox.Text;
                    }
                    break;
                case AddressType.venueWork:
                    if (mVenueInfo != null)
                    {
                        mVenueInfo.AddressWorkProv = ProvincecomboBox.Text;
                    }
                    break;
            }

            // The cast relies on the country handler, which adds only SdlDivision objects to this
            // list.
            SdlDivision division = (SdlDivision)ProvincecomboBox.SelectedItem;
            if (division != null)
            {
                // Cleared only when a division is selected. Otherwise the cities already listed
                // for the country stay.
                CitycomboBox.Items.Clear();

                foreach (SdlCity ct in division.cities)
                {
                    CitycomboBox.Items.Add(ct.Name);
                }

                string tmpCity = "";
                switch (mAddressType)
                {
                    case AddressType.contactHome:
                        if (mContact != null)
                            tmpCity = mContact.AddressHomeCity;
                        break;

                    case AddressType.contactPostal:
                        if (mContact != null)
                            tmpCity = mContact.AddressPostalCity;
                        break;

                    case AddressType.contactWork:
                        if (mContact != null)
                            tmpCity = mContact.AddressWorkCity;
                        break;
                    case AddressType.accountPostal:
                        if (mAccount != null)
                            tmpCity = mAccount.AddressPostalCity;
                        break;
                    case AddressType.accountWork:
                        if (mAccount != null)
                            tmpCity = mAccount.AddressWorkCity;
                        break;
                    case AddressType.venuePostal:
                        if (mVenueInfo != null)
                            tmpCity = mVenueInfo.AddressPostalCity;
                        break;
                    case AddressType.venueWork:
                        if (mVenueInfo != null)
                            tmpCity = mVenueInfo.AddressWorkCity;
                        break;
                }
                // Any index change here runs CitycomboBox_SelectedIndexChanged, which writes the
                // selected name back into the entity.
                CitycomboBox.SelectedIndex = CitycomboBox.FindStringExact(tmpCity);
            }
            // Adds the stored city when the division's cities do not include it.
            checkCity();
        }
        /// <summary>
        /// Check if city contains data. If no, then add and set cityCombobox
        /// </summary>
        private void checkCity()
        {
            // Acts only when no city is selected. If the entity holds a city name the lists lack,
            // it is appended as a plain string and selected. For example, a stored "Y" in a 3-item
            // list becomes item 3 and is selected there. An empty stored city leaves the list
            // unselected.
            if (CitycomboBox.SelectedIndex == -1)
            {
                string tmpCity = "";
                switch (mAddressType)
                {
                    case AddressType.contactHome:
                        if (mContact != null)
                            tmpCity = mContact.AddressHomeCity;
                        break;

                    case AddressType.contactPostal:
                        if (mContact != null)
                            tmpCity = mContact.AddressPostalCity;
                        break;

                    case AddressType.contactWork:
                        if (mContact != null)
                            tmpCity = mContact.AddressWorkCity;
                        break;
                    case AddressType.accountPostal:
                        if (mAccount != null)
                            tmpCity = mAccount.AddressPostalCity;
                        break;
                    case AddressType.accountWork:
                        if (mAccount != null)
                            tmpCity = mAccount.AddressWorkCity;
                        break;
                    case AddressType.venuePostal:
                        if (mVenueInfo != null)
                            tmpCity = mVenueInfo.AddressPostalCity;
                        break;
                    case AddressType.venueWork:
                        if (mVenueInfo != null)
                            tmpCity = mVenueInfo.AddressWorkCity;
                        break;
                }

                // Guards against adding blank entries on every rebuild when the entity has no
                // city.
                if (!string.IsNullOrEmpty(tmpCity))
                {
                    CitycomboBox.Items.Add(tmpCity);
                    CitycomboBox.SelectedIndex = CitycomboBox.FindStringExact(tmpCity);
                }
            }
        }

        /// <summary>
        /// Fires on list selection, including selections made in code, not on typing. Typed city
        /// names reach the entity only through SulAddress_Leave.
        /// </summary>
        private void CitycomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (mAddressType)
            {
                case AddressType.contactHome:
                    if (mContact != null)
                        mContact.AddressHomeCity = CitycomboBox.Text;
                    break;
                case AddressType.contactPostal:
                    if (mContact != null)
                        mContact.AddressPostalCity = CitycomboBox.Text;
                    break;
                case AddressType.contactWork:
                    if (mContact != null)
                        mContact.AddressWorkCity = CitycomboBox.Text;
                    break;
                case AddressType.accountPostal:
                    if (mAccount != null)
                        mAccount.AddressPostalCity = CitycomboBox.Text;
                    break;
                case AddressType.accountWork:
                    if (mAccount != null)
                        mAccount.AddressWorkCity = CitycomboBox.Text;
                    break;
                case AddressType.venuePostal:
                    if (mVenueInfo != null)
                        mVenueInfo.AddressPostalCity = CitycomboBox.Text;
                    break;
                case AddressType.venueWork:
                    if (mVenueInfo != null)
                        mVenueInfo.AddressWorkCity = CitycomboBox.Text;
                    break;
            }
        }

        /// <summary>
        /// When focus leaves the control, the visible province and city text is copied into the
        /// current slot. This catches free-typed values that raised no SelectedIndexChanged,
        /// because these two fields have no data binding in most modes.
        /// </summary>
        private void SulAddress_Leave(object sender, System.EventArgs e)
        {
            switch (mAddressType)
            {
                case AddressType.contactHome:
                    if (mContact != null)
                    {
                        mContact.AddressHomeProv = ProvincecomboBox.Text;
                        mContact.AddressHomeCity = CitycomboBox.Text;
                    }
                    break;
                case AddressType.contactPostal:
                    if (mContact != null)
                    {
                        mContact.AddressPostalProv = ProvincecomboBox.Text;
                        mContact.AddressPostalCity = CitycomboBox.Text;
                    }
                    break;
                case AddressType.contactWork:
                    if (mContact != null)
                    {
                        mContact.AddressWorkProv = ProvincecomboBox.Text;
                        mContact.AddressWorkCity = CitycomboBox.Text;
                    }
                    break;
                case AddressType.accountPostal:
                    if (mAccount != null)
                    {
                        mAccount.AddressPostalProv = ProvincecomboBox.Text;
                        mAccount.AddressPostalCity = CitycomboBox.Text;
                    }
                    break;
                case AddressType.accountWork:
                    if (mAccount != null)
                    {
                        mAccount.AddressWorkProv = ProvincecomboBox.Text;
                        mAccount.AddressWorkCity = CitycomboBox.Text;
                    }
                    break;
                case AddressType.venuePostal:
                    if (mVenueInfo != null)
                    {
                        mVenueInfo.AddressPostalProv = ProvincecomboBox.Text;
                        mVenueInfo.AddressPostalCity = CitycomboBox.Text;
                    }
                    break;
                case AddressType.venueWork:
                    if (mVenueInfo != null)
                    {
                        mVenueInfo.AddressWorkProv = ProvincecomboBox.Text;
                        mVenueInfo.AddressWorkCity = CitycomboBox.Text;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only the accountPostal mode copies the code directly on every keystroke. The other modes
        /// leave this to the Text binding added in initialise.
        /// </summary>
        private void CodetextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (mAddressType == AddressType.accountPostal)
            {
                mAccount.AddressPostalCode = CodetextBox.Text;
            }
        }

        /// <summary>
        /// Same pattern as the code box: only accountPostal writes the street text straight into
        /// the account, and the other modes rely on the binding.
        /// </summary>
        private void AddrTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (mAddressType == AddressType.accountPostal)
            {
                mAccount.AddressPostalAddress = AddrTextBox.Text;
            }
        }
    }
}
