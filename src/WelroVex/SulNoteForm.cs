/*
 * A modal WinForms dialog that creates or edits one note, links it to a reservation, contact,
 * company, quote or employee group, assigns it, and sets its remind date. Each constructor loads
 * the note through initialise, which decides which controls show from whether the note is new,
 * what it is linked to and whether it has been reminded. PopulateNoteTypesComboBox then fills the
 * picker that the Add button uses. Add and Open reach other screens either directly or through
 * static events that the host application subscribes to. Save & Close runs doSave, which may write
 * one row, one row per group employee or one row per listed user, and reports the outcome through
 * mNoteSaved and mNoteID.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SuReports;
using SharedUtils;

namespace WelroVex
{
    /// <summary>
    /// mNote is the single working copy of the note. Every handler reads or changes it, and
    /// initialise replaces it with a fresh load.
    /// </summary>
    public class SulNoteForm : FormTemplate
    {
        /// <summary>
        /// return true if the note was saved
        /// </summary>
        public bool mNoteSaved { get { return mSaved; } }
        /// <summary>
        /// SaveNote takes mNote by ref, so this is whatever ID the last save left in it. During a
        /// group or everyone save the loop reuses mNote, so this is the ID of the last copy saved.
        /// </summary>
        public int mNoteID { get { return mNote.NoteID; } }

        private SdlNote mNote = null;
        /// <summary>
        /// Entity type given at construction. PopulateNoteTypesComboBox preselects the User and
        /// Groups entries from this value rather than from note fields.
        /// </summary>
        private NoteEntity mNoteType;
        /// <summary>
        /// When true, the caller fixes the note's link: the type picker is never filled, and the
        /// Add, Open and type controls are hidden after every initialise.
        /// </summary>
        private bool mFromForm = false;
        /// <summary>
        /// mID of the previously selected type entry; it stays -1 until the first selection.
        /// </summary>
        private int mPreviousNoteEntity = -1;
        /// <summary>
        /// doSave sets this to its result, so a failed later save turns it back to false.
        /// </summary>
        private bool mSaved = false;

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SulNoteForm()
        {
            InitializeComponent();
            mNoteType = NoteEntity.Default;
            // A new, unlinked note assigned to the logged-in user. mNoteType is set first because
            // PopulateNoteTypesComboBox reads it, and initialise must run before that method
            // because the method also reads mNote.
            initialise(-1, -1, SdlCache.ActiveUser.UserID, NoteEntity.Default);
            PopulateNoteTypesComboBox();
        }

        /// <summary>
        /// Constructor based on NoteID
        /// </summary>
        /// <param name="pNoteID"></param>
        /// <param name="pFromForm"></param>
        public SulNoteForm(int pNoteID, bool pFromForm)
        {
            InitializeComponent();
            mFromForm = pFromForm;
            mNoteType = NoteEntity.Default;
            // Loads an existing note by ID. Entity and user come from the stored note, so -1 is
            // passed for both.
            initialise(-1, pNoteID, -1, NoteEntity.Default);
            if (!mFromForm)
                PopulateNoteTypesComboBox();
        }

        /// <summary>
        /// constructor for note based on entity type
        /// </summary>
        public SulNoteForm(int pEntityID, NoteEntity pNoteType, bool pFromForm)
        {
            InitializeComponent();
            mFromForm = pFromForm;
            mNoteType = pNoteType;
            // A new note linked to pEntityID. initialise copies the ID into the field that matches
            // pNoteType, and the user -1 becomes the note's UserID.
            initialise(pEntityID, -1, -1, pNoteType);
            if (!mFromForm)
                PopulateNoteTypesComboBox();
        }

        private void initialise(int pEntityID, int pNoteID, int pUserID, NoteEntity pNoteEntity, string pNoteDescription)
        {
            // The four-argument overload writes mNote.Description into the textbox, so the
            // caller's text is applied afterwards to override it.
            initialise(pEntityID, pNoteID, pUserID, pNoteEntity);
            textBoxDescription.Text = pNoteDescription;
        }

        private void initialise(int pEntityID, int pNoteID, int pUserID, NoteEntity pNoteEntity)
        {
            mNote = SdlDB.DBServer.LoadNote(pNoteID);
            // A note that has a group but no single user puts the assignee picker into group mode
            // for that group; any other note gets the regular initialise(true) list.
            if (mNote.EmployeeGroupID > 0 && mNote.UserID <= 0)
            {
                sulUsersComboBox.initialiseUserGroups(mNote.EmployeeGroupID);
            }
            else
            {
                sulUsersComboBox.initialise(true);
            }

            // New note: pEntityID and pNoteEntity decide the link. Existing notes are described
            // from their stored fields in the else branch.
            if (pNoteID <= 0)
            {
                mNote.UserID = pUserID;
                buttonAdd.Visible = false;
                // Add is hidden, so Open takes its place on the form.
                buttonOpen.Location = buttonAdd.Location;
                buttonOpen.Visible = mNote.ReservationID > 0 || mNote.ContactID > 0 || mNote.AccountID > 0 ||
                    mNote.QuoteID > 0 || !string.IsNullOrEmpty(mNote.BDCReviewID);
                labelNote.Visible = true;
                comboBoxNoteTypes.Visible = false;
                labelAddNoteType.Visible = false;
                checkBoxFirstEmpComletes.Checked = false;
                // The assignee picker is enabled only while EmployeeGroupID is negative, so a
                // group ID of 0 or more locks it.
                sulUsersComboBox.Enabled = mNote.EmployeeGroupID < 0;

                // Copies pEntityID into the one ID field that matches the entity and builds the
                // caption. Example: reservation 1234 whose product name is 101 and whose guest
                // name is empty gives "Folio: 1234 - Room 101".
                switch (pNoteEntity)
                {
                    case NoteEntity.Reservation:
                        mNote.ReservationID = pEntityID;
                        int lProductID = SdlDB.DBServer.GetReservationProductID(pEntityID);
                        string lProductName = SdlCache.GetProductName(lProductID);
                        string lGuestName = SdlDB.DBServer.GetGuestName(pEntityID);
                        labelNote.Text = "Folio: " + pEntityID.ToString() + (lProductName != "" ? " - Room " + lProductName : "") + (lGuestName != "" ? " " + lGuestName : "");
                        break;
                    case NoteEntity.Contact:
                        mNote.ContactID = pEntityID;
                        labelNote.Text = "Contact: " + SdlDB.DBServer.GetContactNameSurname(pEntityID);
                        break;
                    case NoteEntity.Company:
                        mNote.AccountID = pEntityID;
                        labelNote.Text = "Company: " + SdlDB.DBServer.GetAccountName(pEntityID);
                        break;
                    case NoteEntity.Quote:
                        mNote.QuoteID = pEntityID;
                        string lGuestDisplayName = SdlDB.DBServer.GetGuestDisplayName(pEntityID);
                        labelNote.Text = "Quote ID: " + pEntityID.ToString() + (lGuestDisplayName != "" ? " " + lGuestDisplayName : "");
                        break;
                    case NoteEntity.Group:
                        mNote.EmployeeGroupID = pEntityID;
                        labelNote.Text = "Group: " + mNote.EmployeeGroupName;
                        break;
                    // A user note has no linked entity. The type picker and Add stay hidden, and
                    // the keyboard button moves to the type picker's row at Add's left edge.
                    case NoteEntity.User:
                        KeyboardButton.Visible = true;
                        comboBoxNoteTypes.Visible = false;
                        labelAddNoteType.Visible = false;
                        buttonAdd.Visible = false;
                        KeyboardButton.Top = comboBoxNoteTypes.Top;
                        KeyboardButton.Left = buttonAdd.Left;
                        labelNote.Visible = false;
                        break;
                    // Default means an unlinked note. The type picker and Add are shown so a link
                    // can be chosen, and Open has nothing to open.
                    default:
                        comboBoxNoteTypes.Visible = true;
                        labelAddNoteType.Visible = true;
                        buttonAdd.Visible = true;
                        buttonOpen.Visible = false;
                        labelNote.Visible = false;
                        break;
                }
            }
            else
            {
                buttonAdd.Visible = false;
                buttonOpen.Location = buttonAdd.Location;
                // Unlike the new-note branch, a group link also makes Open visible.
                buttonOpen.Visible = mNote.ReservationID > 0 || mNote.ContactID > 0 || mNote.AccountID > 0 ||
                                     mNote.QuoteID > 0 || mNote.EmployeeGroupID > 0 || !string.IsNullOrEmpty(mNote.BDCReviewID);
                comboBoxNoteTypes.Visible = false;
                labelAddNoteType.Visible = false;

                // The completion checkbox shows only for group notes and is frozen once the note
                // has been reminded.
                checkBoxFirstEmpComletes.Visible = mNote.EmployeeGroupID > 0;
                checkBoxFirstEmpComletes.Checked = mNote.FirstEmployeeCompletes;
                checkBoxFirstEmpComletes.Enabled = !mNote.IsReminded;
                sulUsersComboBox.Enabled = mNote.EmployeeGroupID < 0;

                // The first positive link wins, in the order reservation, contact, company, quote,
                // group. The caption comes from the stored EntityText, or from the group name, and
                // is hidden when that text is null or empty.
                if (mNote.ReservationID > 0)
                {
                    labelNote.Visible = mNote.EntityText != null && mNote.EntityText != "";
                    labelNote.Text = "Folio: " + mNote.EntityText;
                }
                else if (mNote.ContactID > 0)
                {
                    labelNote.Visible = mNote.EntityText != null && mNote.EntityText != "";
                    labelNote.Text = "Contact: " + mNote.EntityText;
                }
                else if (mNote.AccountID > 0)
                {
                    labelNote.Visible = mNote.EntityText != null && mNote.EntityText != "";
                    labelNote.Text = "Company: " + mNote.EntityText;
                }
                else if (mNote.QuoteID > 0)
                {
                    labelNote.Visible = mNote.EntityText != null && mNote.EntityText != "";
                    labelNote.Text = "Quote: " + mNote.EntityText;
                }
                else if (mNote.EmployeeGroupID > 0)
                {
                    labelNote.Visible = mNote.EmployeeGroupName != null && mNote.EmployeeGroupName != "";
                    labelNote.Text = "Group: " + mNote.EmployeeGroupName;
                }
                else if (mNote.UserID > 0) {
                    labelNote.Visible = false;
                    if (SdlDB.CurrentApp == EApplication.Kiosk) {
                        KeyboardButton.Visible = true;
                        KeyboardButton.Top = comboBoxNoteTypes.Top;
                        KeyboardButton.Left = buttonAdd.Left;
                     } }
                else
                {
                    buttonAdd.Visible = true;
                    buttonOpen.Visible = false;
                    labelNote.Visible = false;
                    comboBoxNoteTypes.Visible = true;
                    labelAddNoteType.Visible = true;
                }
            }

            // Runs after both branches, so it overrides whatever they made visible.
            if (mFromForm)
            {
                labelAddNoteType.Visible = false;
                comboBoxNoteTypes.Visible = false;
                buttonAdd.Visible = false;
                buttonOpen.Visible = false;
            }

            // Setting the text raises textBoxDescription_TextChanged, which enables Save when the
            // text is not blank.
            textBoxDescription.Text = mNote.Description;
            // DateTimePicker rejects a Value below MinDate, so a due date below that limit, such
            // as DateTime.MinValue, starts at today.
            if (mNote.DueDate < dateTimePickerRemindDate.MinDate)
                dateTimePickerRemindDate.Value = DateTime.Today.Date;
            else
                dateTimePickerRemindDate.Value = mNote.DueDate;

            // Selects the list entry whose userID matches. The loop has no break, so if several
            // entries matched the last would be selected; with no match the selection is left as
            // it was.
            if (mNote.UserID > 0)
            {
                int lIndex = 0;
                foreach (SulUsersComboBox.UserStruct lUser in sulUsersComboBox.comboBoxUsers.Items)
                {
                    if (lUser.userID == mNote.UserID)
                    {
                        sulUsersComboBox.comboBoxUsers.SelectedIndex = lIndex;
                    }
                    lIndex++;
                }
            }

            // Runs last so it overrides the earlier settings, including the Save button that
            // setting the description may have just enabled. A reminded note becomes read-only.
            if (mNote.IsReminded)
            {
                dateTimePickerRemindDate.Enabled = false;
                buttonSaveAndClose.Enabled = false;
                buttonAdd.Visible = false;
                buttonOpen.Visible = mNote.ReservationID > 0 || mNote.ContactID > 0 || mNote.AccountID > 0 || mNote.QuoteID > 0;
                comboBoxNoteTypes.Visible = false;
                labelAddNoteType.Visible = false;
                sulUsersComboBox.Enabled = false;
                textBoxDescription.ReadOnly = true;
            }
        }

        #endregion

        #region Populating comboboxes

        /// <summary>
        /// fills up the note-types combobox
        /// </summary>
        private void PopulateNoteTypesComboBox()
        {
            // Each entry's mID is the code that buttonAdd_Click and
            // comboBoxNoteTypes_SelectedIndexChanged switch on: 0 reservation, 1 contact, 2
            // company, 4 quote, 5 user, 6 groups. Setting SelectedItem here raises
            // SelectedIndexChanged, so preselecting Groups already changes the assignee picker.
            SdlCache.ComboStruct lComboItem;

            //Reservation
            lComboItem = new SdlCache.ComboStruct();
            lComboItem.mID = 0;
            lComboItem.mDesc = NoteEntity.Reservation.ToString();
            comboBoxNoteTypes.Items.Add(lComboItem);
            // The preselection follows the loaded note, so this method must run after initialise.
            if (mNote.ReservationID > 0)
                comboBoxNoteTypes.SelectedItem = lComboItem;

            //Contact
            lComboItem = new SdlCache.ComboStruct();
            lComboItem.mID = 1;
            lComboItem.mDesc = NoteEntity.Contact.ToString();
            comboBoxNoteTypes.Items.Add(lComboItem);
            if (mNote.ContactID > 0)
                comboBoxNoteTypes.SelectedItem = lComboItem;

            //Company/Agent
            lComboItem = new SdlCache.ComboStruct();
            lComboItem.mID = 2;
            lComboItem.mDesc = "Company/Agent";
            comboBoxNoteTypes.Items.Add(lComboItem);
            if (mNote.AccountID > 0)
                comboBoxNoteTypes.SelectedItem = lComboItem;

            //Quote
            lComboItem = new SdlCache.ComboStruct();
            lComboItem.mID = 4;
            lComboItem.mDesc = NoteEntity.Quote.ToString();
            comboBoxNoteTypes.Items.Add(lComboItem);
            if (mNote.QuoteID > 0)
                comboBoxNoteTypes.SelectedItem = lComboItem;

            //User
            lComboItem = new SdlCache.ComboStruct();
            lComboItem.mID = 5;
            lComboItem.mDesc = NoteEntity.User.ToString();
            comboBoxNoteTypes.Items.Add(lComboItem);
            // User and Groups are preselected from the constructor's entity type, not from note
            // fields.
            if (mNoteType == NoteEntity.User)
                comboBoxNoteTypes.SelectedItem = lComboItem;

            //Groups
            lComboItem = new SdlCache.ComboStruct();
            lComboItem.mID = 6;
            lComboItem.mDesc = "Groups";
            comboBoxNoteTypes.Items.Add(lComboItem);
            if (mNoteType == NoteEntity.Group)
                comboBoxNoteTypes.SelectedItem = lComboItem;

            // When nothing matched, such as for a default new note, Reservation is selected.
            if (comboBoxNoteTypes.SelectedItem == null)
                comboBoxNoteTypes.SelectedIndex = 0;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Lets the user pick an entity of the type chosen in the picker and links the note to it.
        /// When an ID above zero comes back, the caption is filled and the picker is swapped for
        /// Open. mID 5 (User) has no case here.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (comboBoxNoteTypes.SelectedItem == null)
                return;

            // Account, contact and reservation links are cleared first, so the new pick replaces
            // an earlier one.
            mNote.AccountID = -1;
            mNote.ContactID = -1;
            mNote.ReservationID = -1;

            SdlCache.ComboStruct lComboItem = (SdlCache.ComboStruct)comboBoxNoteTypes.SelectedItem;

            switch (lComboItem.mID)
            {
                case 0: //Reservation
                    // The host supplies the reservation search through this static event, and the
                    // click does nothing more when no handler is subscribed.
                    if (getReservationIDFromSearch == null)
                        return;
                    // When an event has several subscribers, invoking it returns the last
                    // handler's result.
                    mNote.ReservationID = getReservationIDFromSearch();

                    if (mNote.ReservationID > 0)
                    {
                        int lProductID = SdlDB.DBServer.GetReservationProductID(mNote.ReservationID);
                        string lProductName = SdlCache.GetProductName(lProductID);
                        string lGuestName = SdlDB.DBServer.GetGuestName(mNote.ReservationID);
                        labelNote.Text = "Folio: " + mNote.ReservationID.ToString() + (lProductName != "" ? " - Room " + lProductName : "") + (lGuestName != "" ? " " + lGuestName : "");
                        labelNote.Visible = true;
                        buttonAdd.Visible = false;
                        buttonOpen.Visible = true;
                        comboBoxNoteTypes.Visible = false;
                        labelAddNoteType.Visible = false;
                    }
                    break;
                case 1: //Contact
                    // A modal search. CustID, read after the dialog closes, becomes the contact
                    // link, and only a value above zero changes the layout.
                    SolberexSearchContactForm lSolberexSearchContactForm = new SolberexSearchContactForm("", "");
                    lSolberexSearchContactForm.ShowDialog(this);
                    mNote.ContactID = lSolberexSearchContactForm.CustID;

                    if (mNote.ContactID > 0)
                    {
                        labelNote.Text = "Contact: " + SdlDB.DBServer.GetContactNameSurname(mNote.ContactID);
                        labelNote.Visible = true;
                        buttonAdd.Visible = false;
                        buttonOpen.Visible = true;
                        comboBoxNoteTypes.Visible = false;
                        labelAddNoteType.Visible = false;
                    }
                    break;
                case 2: //Account/Company/Agent
                    SolberexAccountsContacts lSolberexAccountsContacts = new SolberexAccountsContacts();
                    lSolberexAccountsContacts.ShowDialog(this);
                    mNote.AccountID = lSolberexAccountsContacts.AccountID;

                    if (mNote.AccountID > 0)
                    {
                        labelNote.Text = "Company: " + SdlDB.DBServer.GetAccountName(mNote.AccountID);
                        labelNote.Visible = true;
                        buttonAdd.Visible = false;
                        buttonOpen.Visible = true;
                        comboBoxNoteTypes.Visible = false;
                        labelAddNoteType.Visible = false;
                    }
                    break;
                case 4: //Quote
                    if (openQuotesForm == null)
                        return;
                    // true is passed as pAddNote, and the returned ID becomes the quote link.
                    mNote.QuoteID = openQuotesForm(true);

                    if (mNote.QuoteID > 0)
                    {
                        string lGuestDisplayName = SdlDB.DBServer.GetGuestDisplayName(mNote.QuoteID);

                        labelNote.Text = "Quote ID: " + mNote.QuoteID.ToString() + (lGuestDisplayName != "" ? " " + lGuestDisplayName : "");
                        labelNote.Visible = true;
                        buttonAdd.Visible = false;
                        buttonOpen.Visible = true;
                        comboBoxNoteTypes.Visible = false;
                        labelAddNoteType.Visible = false;
                    }
                    break;
                // Choosing a group also puts the assignee picker into group mode for that group.
                case 6:
                    SolberexEmployeeGroup lSolberexEmployeeGroup = new SolberexEmployeeGroup();
                    lSolberexEmployeeGroup.ShowDialog(this);
                    mNote.EmployeeGroupID = lSolberexEmployeeGroup.GroupID;

                    if (mNote.EmployeeGroupID > 0)
                    {
                        sulUsersComboBox.initialiseUserGroups(mNote.EmployeeGroupID);

                        labelNote.Text = "Group : " + lSolberexEmployeeGroup.Group.EmployeeGroupName.ToString();
                        labelNote.Visible = true;
                        buttonAdd.Visible = false;
                        buttonOpen.Visible = true;
                        comboBoxNoteTypes.Visible = false;
                        labelAddNoteType.Visible = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Static events are shared by every instance of this form, so one subscription by the host
        /// serves all of them, and handlers stay attached until they are removed.
        /// </summary>
        public static event GetReservationIDFromSearch getReservationIDFromSearch = null;
        public delegate int GetReservationIDFromSearch();

        /// <summary>
        /// Opens the screen for whatever the note is linked to, then re-runs initialise with the
        /// note ID and the linked entity while keeping the typed description. For an unsaved note
        /// (NoteID not above zero), the reload takes the new-note branch and rebuilds the link from
        /// returnParent and pNoteType. For a saved note, everything except the description is
        /// reloaded from the database.
        /// </summary>
        private void buttonOpen_Click(object sender, EventArgs e)
        {
            NoteEntity pNoteType = NoteEntity.Default;
            int returnParent = -1;

            // A review ID takes priority over every other link, and afterwards the note is
            // re-described as a contact note.
            if (!String.IsNullOrEmpty(mNote.BDCReviewID ))
            {
                    FennolioReviewForm frm = new FennolioReviewForm(mNote.BDCReviewID);
                    frm.ShowDialog(this);

                    returnParent = mNote.ContactID;
                    pNoteType = NoteEntity.Contact;
            }
            else if (mNote.ReservationID > 0)
            {
                if (openResForm == null)
                    return;
                openResForm(mNote.ReservationID);
                returnParent = mNote.ReservationID;
                pNoteType = NoteEntity.Reservation;
            }
            else if (mNote.ContactID > 0)
            {
                SolberexContact lSolberexContact = new SolberexContact(mNote.ContactID);
                lSolberexContact.ShowDialog(this);
                returnParent = mNote.ContactID;
                pNoteType = NoteEntity.Contact;
            }
            else if (mNote.AccountID > 0)
            {
                if (openDebtorDetailForm == null)
                    return;
                openDebtorDetailForm(mNote.AccountID);
                returnParent = mNote.AccountID;
                pNoteType = NoteEntity.Company;
            }
            else if (mNote.QuoteID > 0)
            {
                if (openQuoteForm == null)
                    return;
                openQuoteForm(mNote.QuoteID);
                returnParent = mNote.QuoteID;
                pNoteType = NoteEntity.Quote;
            }
            else if (mNote.EmployeeGroupID > 0)
            {
                SolberexEmployeeGroup lSolberexEmployeeGroup = new SolberexEmployeeGroup(mNote.EmployeeGroupID);
                lSolberexEmployeeGroup.ShowDialog(this);
                returnParent = mNote.EmployeeGroupID;
                pNoteType = NoteEntity.Group;
            }

            // returnParent stays -1 and the type stays Default when nothing was linked.
            initialise(returnParent, mNote.NoteID, -1, pNoteType, textBoxDescription.Text);
        }

        /// <summary>
        /// Host-supplied openers. Each is checked for null before use, and the handler returns
        /// early when none is set.
        /// </summary>
        public delegate void OpenResForm(int pResID);
        public static event OpenResForm openResForm = null;

        public delegate void OpenDebtorDetailForm(int AccountID);
        public static event OpenDebtorDetailForm openDebtorDetailForm = null;

        public delegate void OpenQuoteForm(int pQuoteID);
        public static event OpenQuoteForm openQuoteForm = null;

        public delegate int OpenQuotesForm(bool pAddNote);
        public static event OpenQuotesForm openQuotesForm = null;

        /// <summary>
        /// Both messages come from the resource strings. The form stays open after a failed save,
        /// so the typed text is kept.
        /// </summary>
        private void buttonSaveAndClose_Click(object sender, EventArgs e)
        {
            if (doSave())
            {
                MessageBox.Show(this, SdlResources.getValue("strSavedSucc"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            else
                MessageBox.Show(this, SdlResources.getValue("strNotSaved"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Copies the form into mNote and writes it through SaveNote in one of three modes. A group
        /// note has EmployeeGroupID above zero, an everyone note has a selected userID not above
        /// zero, and anything else is a single row. The result and mSaved come from the last save
        /// attempted, or are false if none ran, as with a group that has no employees.
        /// </summary>
        private bool doSave()
        {
            bool lSuccess = false;
            mNote.Description = textBoxDescription.Text;

            // The original user and ID are kept because the loops below overwrite mNote.UserID and
            // mNote.NoteID for each copy.
            int lInitialUserID = mNote.UserID;
            int lInitialNoteID = mNote.NoteID;
            mNote.DueDate = dateTimePickerRemindDate.Value.Date;
            SulUsersComboBox.UserStruct lSelectedUser = (SulUsersComboBox.UserStruct)sulUsersComboBox.comboBoxUsers.SelectedItem;

            // When the assignee picker lists groups rather than users, the selected entry's userID
            // holds a group ID.
            if (sulUsersComboBox.UsersDisplayed)
                mNote.UserID = lSelectedUser.userID;
            else
                mNote.EmployeeGroupID = lSelectedUser.userID;

            // Every save path clears the reminded flag.
            mNote.IsReminded = false;

            if (mNote.EmployeeGroupID > 0)
            {
                // First employee completes: the note is one row with no user. When an existing
                // note is switched into this mode, this group's rows tied to the note or its
                // master are deleted first. Example: note 50 with MasterNoteID 50 in group 3
                // deletes row 50 and every group-3 row whose MasterNoteID is 50.
                if (checkBoxFirstEmpComletes.Checked)
                {
                    if (mNote.NoteID > 0)
                    {
                        if (mNote.FirstEmployeeCompletes != checkBoxFirstEmpComletes.Checked)
                        {
                            SdlDB.DBServer.SetDataSet1("DELETE FROM SdNotes WHERE EmployeeGroupID = " + mNote.EmployeeGroupID + " AND (NoteID = " + mNote.MasterNoteID + " OR MasterNoteID = " + mNote.MasterNoteID + " OR NoteID = " + mNote.NoteID + " OR MasterNoteID = " + mNote.NoteID + ")");
                            // -1 marks the note as new, as it does elsewhere in this form, so the
                            // next save writes it in place of the deleted rows.
                            mNote.NoteID = -1;
                        }
                    }
                    mNote.UserID = -1;
                    mNote.FirstEmployeeCompletes = checkBoxFirstEmpComletes.Checked;
                    if (SdlDB.DBServer.SaveNote(ref mNote, SdlCache.ActiveUserID))
                    {
                        lSuccess = true;
                        SdlDB.DBServer.AddActivity("User added a new note : #" + mNote.NoteID, ActivityCategory.CategoryLeaving, mNote.ReservationID, SdlCache.ActiveUserID);
                    }
                    else
                        lSuccess = false;
                }
                else
                {
                    mNote.FirstEmployeeCompletes = checkBoxFirstEmpComletes.Checked;
                    // A new per-employee note becomes one copy per employee of the group, each
                    // pointing at the first copy through MasterNoteID.
                    if (lInitialNoteID <= 0)
                    {
                        SdlEmployeeGroup lEmployeeGroup = SdlDB.DBServer.LoadEmployeeGroup(mNote.EmployeeGroupID);
                        // Trace for employees 7 and 9 with UserID 0. Pass one sets UserID to 7 and
                        // saves. Pass two sets NoteID to -1 and UserID to 9 and saves another
                        // copy. If the first save wrote its new ID back through ref,
                        // lInitialNoteID takes it and it becomes the second copy's MasterNoteID. A
                        // failed save stops the loop with false.
                        foreach (int lID in lEmployeeGroup.EmployeeIDs)
                        {
                            if (lInitialNoteID <= 0)
                                lInitialNoteID = mNote.NoteID;
                            mNote.MasterNoteID = lInitialNoteID;
                            if (mNote.UserID <= 0)
                                mNote.UserID = lID;
                            else
                            {
                                mNote.NoteID = -1;
                                mNote.UserID = lID;
                            }
                            if (SdlDB.DBServer.SaveNote(ref mNote, SdlCache.ActiveUserID))
                            {
                                lSuccess = true;
                                SdlDB.DBServer.AddActivity("User added a new note : #" + mNote.NoteID, ActivityCategory.CategoryLeaving, mNote.ReservationID, SdlCache.ActiveUserID);
                            }
                            else
                            {
                                lSuccess = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // An existing per-employee copy: only this row is updated.
                        if (SdlDB.DBServer.SaveNote(ref mNote, SdlCache.ActiveUserID))
                        {
                            lSuccess = true;
                            SdlDB.DBServer.AddActivity("User updated a new note : #" + mNote.NoteID, ActivityCategory.CategoryLeaving, mNote.ReservationID, SdlCache.ActiveUserID);
                        }
                        else
                        {
                            lSuccess = false;
                        }
                    }
                }
            }
            else if (lSelectedUser.userID <= 0)
            {
                // Everyone mode writes one copy per listed user with a positive userID. The copy
                // for the original assignee keeps the original NoteID and the others use -1.
                // Example: note 40 assigned to user 3, with users 3 and 5 listed, saves note 40
                // for user 3 and a -1 copy for user 5. The loop stops at the first failure.
                foreach (SulUsersComboBox.UserStruct lUser in sulUsersComboBox.comboBoxUsers.Items)
                {
                    if (lUser.userID > 0)
                    {
                        mNote.UserID = lUser.userID;
                        if (lInitialUserID != lUser.userID)
                            mNote.NoteID = -1;
                        else
                            mNote.NoteID = lInitialNoteID;

                        if (SdlDB.DBServer.SaveNote(ref mNote, SdlCache.ActiveUserID))
                        {
                            lSuccess = true;
                            SdlDB.DBServer.AddActivity("User added a new note : #" + mNote.NoteID, ActivityCategory.CategoryLeaving, mNote.ReservationID, SdlCache.ActiveUserID);
                        }
                        else
                        {
                            lSuccess = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                // A single assignee gives one row and no activity entry.
                if (SdlDB.DBServer.SaveNote(ref mNote, SdlCache.ActiveUserID))
                {
                    lSuccess = true;
                }
                else
                    lSuccess = false;
            }
            mSaved = lSuccess;
            return lSuccess;
        }

        private void textBoxDescription_TextChanged(object sender, EventArgs e)
        {
            // Save is enabled only when the text has a character other than whitespace; the
            // designer starts it disabled.
            buttonSaveAndClose.Enabled = textBoxDescription.Text.Trim().Length > 0;
        }

        private void KeyboardButton_Click(object sender, EventArgs e)
        {
            // An mProcessID above zero is read as the keyboard already showing, so the button
            // toggles it. Focus then returns to the description so keystrokes land there.
            if (SulKeyboard.mProcessID > 0)
                SulKeyboard.HideWindowsKeyboard();
            else
                SulKeyboard.ShowWindowsKeyboard();
                
            textBoxDescription.Select();
        }

        private void comboBoxNoteTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Add is disabled for the User entry. Entering Groups puts the assignee picker into
            // group mode with -1, and leaving Groups restores the user list.
            buttonAdd.Enabled = (comboBoxNoteTypes.Text != "User");
            SdlCache.ComboStruct lComboStruct = (SdlCache.ComboStruct)comboBoxNoteTypes.SelectedItem;
            if (lComboStruct.mID == 6)
            {
                sulUsersComboBox.initialiseUserGroups(-1);
            }
            else if (mPreviousNoteEntity == 6)
            {
                //Cannot use 'else' here because on choosing "Groups" the first time (i.e., when 'groups' have not been chosen
                //before, mPreviousNoteEntity == -1.
                sulUsersComboBox.initialise(true);
            }
            mPreviousNoteEntity = lComboStruct.mID;
        }

        #endregion

        #region auto-generated

        private System.ComponentModel.IContainer components = null;
        private Label labelDescription;
        private TextBox textBoxDescription;
        private Button buttonClose;
        private Button buttonSaveAndClose;
        private DateTimePicker dateTimePickerRemindDate;
        private Label labelRemindDate;
        private Button buttonAdd;
        private Label labelAssignUser;
        private SulUsersComboBox sulUsersComboBox;
        private Label labelNote;
        private ComboBox comboBoxNoteTypes;
        private Label labelAddNoteType;
        private Button buttonOpen;
        private Button KeyboardButton;
        private CheckBox checkBoxFirstEmpComletes;

        /// <summary>
        /// Releases the designer components only on an explicit Dispose, then disposes the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-size dialog, centred on its parent, with Save disabled and the keyboard
        /// button and caption hidden. initialise later shows, hides and moves these controls, so it
        /// must run after this.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSaveAndClose = new System.Windows.Forms.Button();
            this.dateTimePickerRemindDate = new System.Windows.Forms.DateTimePicker();
            this.labelRemindDate = new System.Windows.Forms.Label();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.labelAssignUser = new System.Windows.Forms.Label();
            this.labelNote = new System.Windows.Forms.Label();
            this.comboBoxNoteTypes = new System.Windows.Forms.ComboBox();
            this.labelAddNoteType = new System.Windows.Forms.Label();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.sulUsersComboBox = new SulUsersComboBox();
            this.KeyboardButton = new System.Windows.Forms.Button();
            this.checkBoxFirstEmpComletes = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(15, 15);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(66, 13);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = "Description: ";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDescription.BackColor = System.Drawing.Color.White;
            this.textBoxDescription.Location = new System.Drawing.Point(12, 38);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(656, 362);
            this.textBoxDescription.TabIndex = 1;
            this.textBoxDescription.TextChanged += new System.EventHandler(this.textBoxDescription_TextChanged);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(588, 446);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(80, 25);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSaveAndClose
            // 
            this.buttonSaveAndClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveAndClose.Enabled = false;
            this.buttonSaveAndClose.Location = new System.Drawing.Point(496, 446);
            this.buttonSaveAndClose.Name = "buttonSaveAndClose";
            this.buttonSaveAndClose.Size = new System.Drawing.Size(86, 25);
            this.buttonSaveAndClose.TabIndex = 6;
            this.buttonSaveAndClose.Text = "Save && Close";
            this.buttonSaveAndClose.UseVisualStyleBackColor = true;
            this.buttonSaveAndClose.Click += new System.EventHandler(this.buttonSaveAndClose_Click);
            // 
            // dateTimePickerRemindDate
            // 
            this.dateTimePickerRemindDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerRemindDate.Location = new System.Drawing.Point(535, 12);
            this.dateTimePickerRemindDate.Name = "dateTimePickerRemindDate";
            this.dateTimePickerRemindDate.Size = new System.Drawing.Size(133, 20);
            this.dateTimePickerRemindDate.TabIndex = 0;
            // 
            // labelRemindDate
            // 
            this.labelRemindDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRemindDate.AutoSize = true;
            this.labelRemindDate.Location = new System.Drawing.Point(466, 15);
            this.labelRemindDate.Name = "labelRemindDate";
            this.labelRemindDate.Size = new System.Drawing.Size(63, 13);
            this.labelRemindDate.TabIndex = 7;
            this.labelRemindDate.Text = "Remind On:";
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAdd.Location = new System.Drawing.Point(12, 446);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(100, 25);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // labelAssignUser
            // 
            this.labelAssignUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAssignUser.AutoSize = true;
            this.labelAssignUser.Location = new System.Drawing.Point(433, 422);
            this.labelAssignUser.Name = "labelAssignUser";
            this.labelAssignUser.Size = new System.Drawing.Size(57, 13);
            this.labelAssignUser.TabIndex = 10;
            this.labelAssignUser.Text = "Assign To:";
            // 
            // labelNote
            // 
            this.labelNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelNote.AutoSize = true;
            this.labelNote.Location = new System.Drawing.Point(9, 403);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(35, 13);
            this.labelNote.TabIndex = 12;
            this.labelNote.Text = "Folio: ";
            this.labelNote.Visible = false;
            // 
            // comboBoxNoteTypes
            // 
            this.comboBoxNoteTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxNoteTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNoteTypes.FormattingEnabled = true;
            this.comboBoxNoteTypes.Location = new System.Drawing.Point(50, 419);
            this.comboBoxNoteTypes.Name = "comboBoxNoteTypes";
            this.comboBoxNoteTypes.Size = new System.Drawing.Size(143, 21);
            this.comboBoxNoteTypes.TabIndex = 2;
            this.comboBoxNoteTypes.SelectedIndexChanged += new System.EventHandler(this.comboBoxNoteTypes_SelectedIndexChanged);
            // 
            // labelAddNoteType
            // 
            this.labelAddNoteType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelAddNoteType.AutoSize = true;
            this.labelAddNoteType.Location = new System.Drawing.Point(15, 422);
            this.labelAddNoteType.Name = "labelAddNoteType";
            this.labelAddNoteType.Size = new System.Drawing.Size(29, 13);
            this.labelAddNoteType.TabIndex = 14;
            this.labelAddNoteType.Text = "Add:";
            // 
            // buttonOpen
            // 
            this.buttonOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOpen.Location = new System.Drawing.Point(118, 446);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(75, 25);
            this.buttonOpen.TabIndex = 5;
            this.buttonOpen.Text = "Open";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // sulUsersComboBox
            // 
            this.sulUsersComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sulUsersComboBox.Location = new System.Drawing.Point(496, 419);
            this.sulUsersComboBox.Name = "sulUsersComboBox";
            this.sulUsersComboBox.NoUserSelectedText = "Every One";
            this.sulUsersComboBox.Size = new System.Drawing.Size(172, 21);
            this.sulUsersComboBox.TabIndex = 3;
            // 
            // KeyboardButton
            // 
            this.KeyboardButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.KeyboardButton.Location = new System.Drawing.Point(199, 446);
            this.KeyboardButton.Name = "KeyboardButton";
            this.KeyboardButton.Size = new System.Drawing.Size(136, 25);
            this.KeyboardButton.TabIndex = 15;
            this.KeyboardButton.Text = "Show Keyboard";
            this.KeyboardButton.UseVisualStyleBackColor = true;
            this.KeyboardButton.Visible = false;
            this.KeyboardButton.Click += new System.EventHandler(this.KeyboardButton_Click);
            // 
            // checkBoxFirstEmpComletes
            // 
            this.checkBoxFirstEmpComletes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxFirstEmpComletes.AutoSize = true;
            this.checkBoxFirstEmpComletes.Location = new System.Drawing.Point(199, 423);
            this.checkBoxFirstEmpComletes.Name = "checkBoxFirstEmpComletes";
            this.checkBoxFirstEmpComletes.Size = new System.Drawing.Size(141, 17);
            this.checkBoxFirstEmpComletes.TabIndex = 16;
            this.checkBoxFirstEmpComletes.Text = "1st Employee Completes";
            this.checkBoxFirstEmpComletes.UseVisualStyleBackColor = true;
            // 
            // SulNoteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 483);
            this.Controls.Add(this.checkBoxFirstEmpComletes);
            this.Controls.Add(this.KeyboardButton);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.labelAddNoteType);
            this.Controls.Add(this.comboBoxNoteTypes);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.sulUsersComboBox);
            this.Controls.Add(this.labelAssignUser);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.labelRemindDate);
            this.Controls.Add(this.dateTimePickerRemindDate);
            this.Controls.Add(this.buttonSaveAndClose);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(460, 215);
            this.Name = "SulNoteForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Note";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
