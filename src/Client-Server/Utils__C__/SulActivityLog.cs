/*
 * Searches the activity log and lets the user open the record an entry points to. Load sets both
 * date pickers to today and fills the user and category combos, each with a leading "All" entry
 * whose ID is -1. It then runs the first search. packListView gets activities from the server by
 * dates, reservation ID or table name, filters them locally by user and category, and groups them
 * by category; the report button applies the same filter to that cached list. Double-clicking an
 * entry hands its stored ID to static events or opens a dialog, chosen by the entry's category.
 * The date checkbox is moved out of its group box so it stays usable while the group box is
 * disabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SharedUtils;
using SuReports;

namespace WelroVex
{
    public partial class SulActivityLog : FormTemplate
    {
        /// <summary>
        /// A value of -1 means no reservation filter. The constructor value reaches the search only
        /// through textBoxResID, because packListView resets this field and re-reads it from that
        /// box on every search.
        /// </summary>
        private int         mResID                  = -1;
        /// <summary>
        /// The checkbox's offset inside the group box. It is captured when ManageCheckGroupBox
        /// first re-parents the checkbox, and is added to the group box position on every later
        /// call.
        /// </summary>
        private int         mCheckBoxStartX         = 0;
        private int         mCheckBoxStartY         = 0;
        /// <summary>
        /// Stays true while loadAll sets SelectedItem on both combos. That setting raises
        /// SelectedIndexChanged, and the flag keeps those events from each starting a server search
        /// before Load runs the first one.
        /// </summary>
        private bool        mIgnoreEvents           = true;
        /// <summary>
        /// The unfiltered result of the last server search. The report filters it again with the
        /// current combo values, so changes to dates or IDs that were not followed by a search are
        /// not reflected.
        /// </summary>
        private List<ActivityDetails>
                            mActivities             = new List<ActivityDetails>();

        /// <summary>
        /// These events are static, so they are shared by every instance of this form. Each is
        /// checked for null before the double-click handler invokes it.
        /// </summary>
        public static event openTrans	            openTransFunc       = null;
        public static event openConf                openConfFunc        = null;
        public static event openRes                 openResFunc         = null;
        /// <summary>
        /// Each delegate receives the entry's Tag value, which the double-click handler passes on
        /// as the ID.
        /// </summary>
        public delegate void openTrans(int pReservationID);
        public delegate void openConf(int pReservationID);
        public delegate void openRes(int pReservationID);

        public SulActivityLog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before the ID is stored.
        /// </summary>
        public SulActivityLog(int pResID) : this()
        {
            mResID                              = pResID;
        }

        private void FormSizeChanged(object sender, EventArgs e)
        {
            // Re-places the checkbox against the group box's current position, so it follows the
            // group box if that moves when the form is resized.
            ManageCheckGroupBox(checkBoxInclDates, groupBoxSearchOnDates);
        }

        private void SulActivityLog_Load(object sender, EventArgs e)
        {
            // Done first so the checkbox is already out of the group box; setting Checked below
            // then raises CheckedChanged, which enables the group box through the same method.
            ManageCheckGroupBox(checkBoxInclDates, groupBoxSearchOnDates);

            // With an ID, the first search filters by that reservation. Without one, date
            // filtering is switched on instead.
            if (mResID > 0)
                textBoxResID.Text               = mResID.ToString();
            else
                checkBoxInclDates.Checked       = true;

            loadAll();

            // Cleared before packListView so later combo changes run a search. The first search is
            // called directly rather than through an event.
            mIgnoreEvents                       = false;

            packListView();
        }

        private void loadAll()
        {
            // Both values are today at midnight. The start is set first; if it is later than the
            // end's old value, checkDates moves the end up before the end is set here.
            DateTime startDate                  = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            DateTime endDate                    = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            dateTimePickerSearchStart.Value     = startDate;
            dateTimePickerSearchEnd.Value       = endDate;

            comboBoxUsername.BeginUpdate();
            // "All" is added and selected before the users, so a selection always exists when
            // packListView casts SelectedItem. Its ID of -1 passes the userID <= 0 test, which
            // means no user filter. Only active users are listed, shown by display name.
            comboBoxUsername.Items.Clear();
            ComboStruct comboStruct             = new ComboStruct();
            comboStruct.ID                      = -1;
            comboStruct.Name                    = "All";
            comboBoxUsername.Items.Add(comboStruct);
            comboBoxUsername.SelectedItem       = comboStruct;
            foreach (SdlUser user in SdlCache.Users)
            {
                if (user.IsActive)
                {
                    comboStruct                 = new ComboStruct();
                    comboStruct.ID              = user.UserID;
                    comboStruct.Name            = SdlCache.DisplayName(user.UserID);
                    comboBoxUsername.Items.Add(comboStruct);
                }
            }

            comboBoxUsername.EndUpdate();

            // "All" with ID -1 passes the category < 0 test, which means no category filter.
            // packListView compares the selected ID with SdlDict.ACTIVITY_CATEGORY values, while
            // several IDs here come from Constants, so each of these must equal its SdlDict
            // counterpart to filter correctly.
            comboBoxCategory.BeginUpdate();
            comboBoxCategory.Items.Clear();
            comboStruct                         = new ComboStruct();
            comboStruct.ID                      = -1;
            comboStruct.Name                    = "All";
            comboBoxCategory.Items.Add(comboStruct);
            comboBoxCategory.SelectedItem       = comboStruct;
            comboStruct                         = new ComboStruct();
            comboStruct.ID                      = Constants.CATEGORY_POS;
            comboStruct.Name                    = "POS";
            comboBoxCategory.Items.Add(comboStruct);


            // Conference and Reservation are offered only outside the POS module.
            if (SdlDB.CurrentApp != ApplicationModule.POS)
            {
                comboStruct                     = new ComboStruct();
                comboStruct.ID                  = Constants.CATEGORY_CONF;
                comboStruct.Name                = "Conference";
                comboBoxCategory.Items.Add(comboStruct);

                comboStruct                     = new ComboStruct();
                comboStruct.ID                  = Constants.CATEGORY_RES;
                comboStruct.Name                = "Reservation";
                comboBoxCategory.Items.Add(comboStruct);
            }

            comboStruct                         = new ComboStruct();
            comboStruct.ID                      = Constants.CATEGORY_SYSTEM;
            comboStruct.Name                    = "System";
            comboBoxCategory.Items.Add(comboStruct);

            comboStruct                         = new ComboStruct();
            comboStruct.ID                      = Constants.CATEGORY_TRANSACTION;
            comboStruct.Name                    = "Transaction";
            comboBoxCategory.Items.Add(comboStruct);

            comboStruct                         = new ComboStruct();
            comboStruct.ID                      = Constants.CATEGORY_CONTACT;
            comboStruct.Name                    = "Contact";
            comboBoxCategory.Items.Add(comboStruct);

            comboStruct                         = new ComboStruct();
            comboStruct.ID                      = Constants.CATEGORY_INVOICE;
            comboStruct.Name                    = "Invoice";
            comboBoxCategory.Items.Add(comboStruct);

            comboStruct                         = new ComboStruct();
            comboStruct.ID                      = (int)SdlDict.ACTIVITY_CATEGORY.STOCK;
            comboStruct.Name                    = "Stock";
            comboBoxCategory.Items.Add(comboStruct);

            comboStruct                         = new ComboStruct();
            comboStruct.ID                      = Constants.CATEGORY_RATES;
            comboStruct.Name                    = "Rates";
            comboBoxCategory.Items.Add(comboStruct);

            comboStruct                         = new ComboStruct();
            comboStruct.ID                      = (int)SdlDict.ACTIVITY_CATEGORY.ACCOUNT;
            comboStruct.Name                    = "Account";
            comboBoxCategory.Items.Add(comboStruct);

            comboStruct                         = new ComboStruct();
            comboStruct.ID                      = (int)SdlDict.ACTIVITY_CATEGORY.REVIEWS;
            comboStruct.Name                    = "Reviews";
            comboBoxCategory.Items.Add(comboStruct);

            comboStruct                         = new ComboStruct();
            comboStruct.ID                      = (int)SdlDict.ACTIVITY_CATEGORY.HOUSEKEEPING;
            comboStruct.Name                    = "Housekeeping";
            comboBoxCategory.Items.Add(comboStruct);

            comboBoxCategory.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the list from a fresh server call on each search or combo change.
        /// </summary>
        private void packListView()
        {
            // The reservation box takes precedence: if it has text, the table-name box is cleared,
            // and the name is used only when the ID box is empty. If the text does not convert,
            // for example "12a", the exception is swallowed and the search runs with -1 and an
            // empty name, and neither box is cleared.
            mResID                              = -1;
            string tName                        = "";

            try
            {
                if (!string.IsNullOrEmpty(textBoxResID.Text) )
                {
                    mResID                      = Convert.ToInt32(textBoxResID.Text);
                    TableNameTextBox.Text       = "";
                }
                else if (!string.IsNullOrEmpty(TableNameTextBox.Text))
                {
                    tName                       = TableNameTextBox.Text;
                    textBoxResID.Text           = "";
                }
            }
            catch { }
            
            ComboStruct comboStruct; 
            // The unboxing casts need a selected item in each combo. loadAll selects "All", and
            // the DropDownList style keeps the user from clearing the selection.
            comboStruct                         = (ComboStruct)comboBoxCategory.SelectedItem;
            int category                        = comboStruct.ID;

            comboStruct                         = (ComboStruct)comboBoxUsername.SelectedItem;
            int userID                          = comboStruct.ID;

            // Dates, reservation ID, table name and whether dates apply go to the server. User and
            // category are filtered below on the client. A null reply just leaves the list
            // cleared.
            mActivities                         = SdlDB.DBServer.GetActivities(dateTimePickerSearchStart.Value, dateTimePickerSearchEnd.Value, mResID, tName, checkBoxInclDates.Checked);

            listViewActivities.BeginUpdate();
            listViewActivities.Groups.Clear();
            listViewActivities.Items.Clear();
            if (mActivities != null)
            {
                ListViewItem listViewItem;
                ListViewGroup listViewGroupInvoice          = new ListViewGroup("Invoice");
                ListViewGroup listViewGroupContact          = new ListViewGroup("Contact");
                ListViewGroup listViewGroupReservation      = new ListViewGroup("Reservation");
                ListViewGroup listViewGroupPOS              = new ListViewGroup("POS");
                ListViewGroup listViewGrouSystem            = new ListViewGroup("System");
                ListViewGroup listViewGroupTransaction      = new ListViewGroup("Transaction");
                ListViewGroup listViewGroupConference       = new ListViewGroup("Conference");
                ListViewGroup listViewGroupStock            = new ListViewGroup("Stock");
                ListViewGroup listViewGroupRates            = new ListViewGroup("Rates");
                ListViewGroup listViewGroupAccount          = new ListViewGroup("Account");
                ListViewGroup listViewGroupReviews          = new ListViewGroup("Reviews");
                ListViewGroup listViewGroupHousekeeping     = new ListViewGroup("Housekeeping");

                // A specific category adds only its own group. "All", or any ID without a case,
                // adds every group.
                switch (category)
                {
                    case (int)SdlDict.ACTIVITY_CATEGORY.INVOICE:
                            listViewActivities.Groups.Add(listViewGroupInvoice); break;
                    case (int)SdlDict.ACTIVITY_CATEGORY.VOUCHER:
                            listViewActivities.Groups.Add(listViewGroupContact); break;
                    case (int)SdlDict.ACTIVITY_CATEGORY.POS:
                            listViewActivities.Groups.Add(listViewGroupPOS); break;
                    case (int)SdlDict.ACTIVITY_CATEGORY.RESERVATION:
                            listViewActivities.Groups.Add(listViewGroupReservation); break;
                    case (int)SdlDict.ACTIVITY_CATEGORY.SYSTEM:
                            listViewActivities.Groups.Add(listViewGrouSystem); break;
                    case (int)SdlDict.ACTIVITY_CATEGORY.TRANSACTION:
                            listViewActivities.Groups.Add(listViewGroupTransaction); break;
                    case (int)SdlDict.ACTIVITY_CATEGORY.CONFERENCE:
                            listViewActivities.Groups.Add(listViewGroupConference); break;
                    case (int)SdlDict.ACTIVITY_CATEGORY.STOCK:
                            listViewActivities.Groups.Add(listViewGroupStock); break;
                    case (int)SdlDict.ACTIVITY_CATEGORY.RATES:
                            listViewActivities.Groups.Add(listViewGroupRates); break;
                    case (int)SdlDict.ACTIVITY_CATEGORY.ACCOUNT:
                            listViewActivities.Groups.Add(listViewGroupAccount); break;
                    case (int)SdlDict.ACTIVITY_CATEGORY.REVIEWS:
                            listViewActivities.Groups.Add(listViewGroupReviews); break;
                    case (int)SdlDict.ACTIVITY_CATEGORY.HOUSEKEEPING:
                            listViewActivities.Groups.Add(listViewGroupHousekeeping); break;
                    default:
                        listViewActivities.Groups.Add(listViewGroupInvoice);
                        listViewActivities.Groups.Add(listViewGroupContact);
                        listViewActivities.Groups.Add(listViewGroupPOS);
                        listViewActivities.Groups.Add(listViewGroupReservation);
                        listViewActivities.Groups.Add(listViewGroupConference);
                        listViewActivities.Groups.Add(listViewGrouSystem);
                        listViewActivities.Groups.Add(listViewGroupTransaction);
                        listViewActivities.Groups.Add(listViewGroupStock);
                        listViewActivities.Groups.Add(listViewGroupRates);
                        listViewActivities.Groups.Add(listViewGroupAccount);
                        listViewActivities.Groups.Add(listViewGroupReviews);
                        listViewActivities.Groups.Add(listViewGroupHousekeeping);
                        break;
                }
                foreach (ActivityDetails tempActivity in mActivities)
                {
                    // A non-positive user ID or a negative category turns that filter off. For
                    // example, user "All" (-1) with the category POS keeps every POS entry from
                    // any user.
                    if ((tempActivity.UserID == userID || userID <= 0) && (tempActivity.Category == category || category < 0))
                    {
                        listViewItem                = new ListViewItem(tempActivity.UserName);
                        listViewItem.SubItems.Add(tempActivity.ActionDate.ToString());
                        // Tags of zero or below are shown blank. This column is sorted as a number
                        // in the column-click handler.
                        listViewItem.SubItems.Add(tempActivity.Tag <= 0 ? "" : tempActivity.Tag.ToString());
                        // An item whose category has no case is given no group.
                        switch (tempActivity.Category)
                        {
                            case (int)SdlDict.ACTIVITY_CATEGORY.INVOICE:
                                listViewItem.Group  = listViewGroupInvoice; break;
                            case (int)SdlDict.ACTIVITY_CATEGORY.VOUCHER:
                                listViewItem.Group  = listViewGroupContact; break;
                            case (int)SdlDict.ACTIVITY_CATEGORY.POS:
                                listViewItem.Group  = listViewGroupPOS; break;
                            case (int)SdlDict.ACTIVITY_CATEGORY.RESERVATION:
                                listViewItem.Group  = listViewGroupReservation; break;
                            case (int)SdlDict.ACTIVITY_CATEGORY.SYSTEM:
                                listViewItem.Group  = listViewGrouSystem; break;
                            case (int)SdlDict.ACTIVITY_CATEGORY.TRANSACTION:
                                listViewItem.Group  = listViewGroupTransaction; break;
                            case (int)SdlDict.ACTIVITY_CATEGORY.CONFERENCE:
                                listViewItem.Group  = listViewGroupConference; break;
                            case (int)SdlDict.ACTIVITY_CATEGORY.STOCK:
                                listViewItem.Group  = listViewGroupStock; break;
                            case (int)SdlDict.ACTIVITY_CATEGORY.RATES:
                                listViewItem.Group  = listViewGroupRates; break;
                            case (int)SdlDict.ACTIVITY_CATEGORY.ACCOUNT:
                                listViewItem.Group  = listViewGroupAccount; break;
                            case (int)SdlDict.ACTIVITY_CATEGORY.REVIEWS:
                                listViewItem.Group = listViewGroupReviews; break;
                            case (int)SdlDict.ACTIVITY_CATEGORY.HOUSEKEEPING:
                                listViewItem.Group = listViewGroupHousekeeping; break;
                        }
                        if (tempActivity.Category == (int)SdlDict.ACTIVITY_CATEGORY.POS)
                            listViewItem.SubItems.Add("POS");
                        else if (tempActivity.Category == (int)SdlDict.ACTIVITY_CATEGORY.RESERVATION)
                                listViewItem.SubItems.Add("Reservation");
                        else if (tempActivity.Category == (int)SdlDict.ACTIVITY_CATEGORY.SYSTEM)
                                listViewItem.SubItems.Add("System");
                        else if (tempActivity.Category == (int)SdlDict.ACTIVITY_CATEGORY.TRANSACTION)
                                listViewItem.SubItems.Add("Transaction");
                        else if (tempActivity.Category == (int)SdlDict.ACTIVITY_CATEGORY.VOUCHER)
                                listViewItem.SubItems.Add("Contact");
                        else if (tempActivity.Category == (int)SdlDict.ACTIVITY_CATEGORY.INVOICE)
                                listViewItem.SubItems.Add("Invoice");
                        else if (tempActivity.Category == (int)SdlDict.ACTIVITY_CATEGORY.CONFERENCE)
                                listViewItem.SubItems.Add("Conference");
                        else if (tempActivity.Category == (int)SdlDict.ACTIVITY_CATEGORY.STOCK)
                                listViewItem.SubItems.Add("Stock");
                        else if (tempActivity.Category == (int)SdlDict.ACTIVITY_CATEGORY.RATES)
                                listViewItem.SubItems.Add("Rates");
                        else if (tempActivity.Category == (int)SdlDict.ACTIVITY_CATEGORY.ACCOUNT)
                                listViewItem.SubItems.Add("Account");
                        else if (tempActivity.Category == (int)SdlDict.ACTIVITY_CATEGORY.REVIEWS)
                                listViewItem.SubItems.Add("Reviews");
                        else if (tempActivity.Category == (int)SdlDict.ACTIVITY_CATEGORY.HOUSEKEEPING)
                                listViewItem.SubItems.Add("Housekeeping");
                        listViewItem.SubItems.Add(tempActivity.Description);
                        // Category and tag are kept on the item so the double-click handler can
                        // dispatch without another server call.
                        ListViewTag listViewTag                 = new ListViewTag();
                        listViewTag.Category                    = tempActivity.Category;
                        listViewTag.Tag                         = tempActivity.Tag;
                        listViewItem.Tag                        = listViewTag;
                        listViewActivities.Items.Add(listViewItem);
                    }
                }
            }
            listViewActivities.EndUpdate();
        }

        /// <summary>
        /// ToString returns Name, so the combo boxes show the name while the ID is used for
        /// filtering.
        /// </summary>
        public struct ComboStruct
        {
            public int      ID;
            public string   Name;
            public override string ToString()
            {
                return Name;
            }
        }

        public struct ListViewTag
        {
            public int Tag;
            public int Category;
        }

        private void listViewActivities_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Columns follow the order user, date, tag, category, description. Column 1 is sorted
            // as a date, column 2 as a number, and every other column as text.
            SulListViewSorterClass.dataType sortDataType    = SulListViewSorterClass.dataType.isString;
            if (e.Column == 1) sortDataType                 = SulListViewSorterClass.dataType.isDate;
            else if (e.Column == 2) sortDataType            = SulListViewSorterClass.dataType.isNumber;
            SulListViewSorterClass.SortListView(sender, e.Column, sortDataType);
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            packListView();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Both combos share this handler. Each change fetches from the server again instead of
        /// only refiltering mActivities.
        /// </summary>
        private void combox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mIgnoreEvents)
                return;
            packListView();
        }

        private void listViewActivities_DoubleClick(object sender, EventArgs e)
        {
            if (listViewActivities.SelectedItems  == null ||
                listViewActivities.SelectedItems.Count <= 0)
                return;
            // Every item added by packListView carries a ListViewTag, so this unboxing relies on
            // items coming only from there.
            ListViewTag listViewTag     = (ListViewTag)listViewActivities.SelectedItems[0].Tag;
            // Entries with a tag of zero or below do nothing. The tag is used as the ID for every
            // category, not only reservations.
            if (listViewTag.Tag > 0)
            {
                int reservationID       = listViewTag.Tag;
                // A reservation that the server reports as a conference reservation opens only in
                // the Conference module, and any other module shows a warning. All other
                // reservations go to openResFunc.
                if (listViewTag.Category == Constants.CATEGORY_RES)
                {
                    if (SdlDB.DBServer.IsConferenceReservation(reservationID))
                    {
                        if (SdlDB.CurrentApp == ApplicationModule.Conference)
                        {
                            if (openConfFunc == null)
                                return;
                            openConfFunc.Invoke(reservationID);
                        }
                        else
                            MessageBox.Show(this, SdlResources.getValue("strActLogNotConf"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (openResFunc == null)
                            return;
                        openResFunc.Invoke(reservationID);
                    }
                }
                else if (listViewTag.Category == Constants.CATEGORY_CONF)        //open conference
                {
                    if (SdlDB.CurrentApp == ApplicationModule.Conference)
                    {
                        if (openConfFunc == null)
                            return;
                        openConfFunc.Invoke(reservationID);
                    }
                    else
                        MessageBox.Show(this, SdlResources.getValue("strActLogNotConf"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (listViewTag.Category == Constants.CATEGORY_TRANSACTION) //open transaction
                {
                    if (openTransFunc == null)
                        return;
                    openTransFunc.Invoke(reservationID);
                }
                else if (listViewTag.Category == Constants.CATEGORY_INVOICE) //open invoice search
                {
                    // ShowDialog blocks until the dialog closes, so the wait cursor covers the
                    // dialog's construction and is reset afterwards.
                    Cursor.Current                      = Cursors.WaitCursor;
                    SolberexInvoiceSearch solberexInvoiceSearch   = new SolberexInvoiceSearch(reservationID);
                    solberexInvoiceSearch.ShowDialog(this);
                    Cursor.Current                      = Cursors.Default;
                }
                else if (listViewTag.Category == Constants.CATEGORY_CONTACT) //open contact
                {
                    Cursor.Current                      = Cursors.WaitCursor;
                    SolberexContact solberexContact               = new SolberexContact(reservationID);
                    solberexContact.ShowDialog(this);
                    Cursor.Current                      = Cursors.Default;
                }
                else if (listViewTag.Category == (int)SdlDict.ACTIVITY_CATEGORY.ACCOUNT) // open account
                {
                    Cursor.Current = Cursors.WaitCursor;
                    SolberexAccount suAccount = new SolberexAccount(reservationID);
                    suAccount.ShowDialog();
                    Cursor.Current = Cursors.Default;
                }
                else if (listViewTag.Category == (int)SdlDict.ACTIVITY_CATEGORY.REVIEWS)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    FennolioReviewForm sulReview = new FennolioReviewForm(reservationID);
                    // The review form decides through DoShow whether it is shown; if not, it is
                    // closed without being displayed.
                    if (sulReview.DoShow)
                        sulReview.ShowDialog();
                    else
                        sulReview.Close();
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void dateTimePickerSearchEnd_ValueChanged(object sender, EventArgs e)
        {
            checkDates();
        }

        private void dateTimePickerSearchStart_ValueChanged(object sender, EventArgs e)
        {
            checkDates();
        }

        private void checkDates()
        {
            // Only the calendar days are compared, so times of day are ignored. For example, a
            // start on day 5 and an end on day 3 moves the end to day 5, taking the start's full
            // value. That change fires this check again, finds the days equal, and stops.
            if (dateTimePickerSearchStart.Value.Date > dateTimePickerSearchEnd.Value.Date) // picker start can't be after the end
            {
                dateTimePickerSearchEnd.Value   = dateTimePickerSearchStart.Value;
            }
        }

        private void buttonGenerateReport_Click(object sender, EventArgs e)
        {
            // Nothing happens if the last search returned null or if no entry passes the current
            // user and category filter.
            if (mActivities == null)
                return;

            List<ActivityDetails> activities                = new List<ActivityDetails>();

            ComboStruct comboStruct                         = (ComboStruct)comboBoxUsername.SelectedItem;
            int userID                                      = comboStruct.ID;
            comboStruct                                     = (ComboStruct)comboBoxCategory.SelectedItem;
            int category                                    = comboStruct.ID;

            // This is the same filter packListView uses, so the report holds the entries the list
            // shows for the current combo selection.
            foreach (ActivityDetails tempActivity in mActivities)
            {
                if ((tempActivity.UserID == userID || userID <= 0) && (tempActivity.Category == category || category < 0))
                {
                    activities.Add(tempActivity);
                }
            }

            if (activities.Count > 0)
            {
                SuReports.SulActivityLog sulActivityLog = new SuReports.SulActivityLog(false);
                sulActivityLog.GenerateReport(activities);
            }
        }

        private void checkBoxInclDates_CheckedChanged(object sender, EventArgs e)
        {
            ManageCheckGroupBox(checkBoxInclDates, groupBoxSearchOnDates);
        }

        private void ManageCheckGroupBox(CheckBox pCheckBox, GroupBox pGroupBox)
        {
            // Only the first call finds the checkbox inside the group box. It moves the checkbox
            // to the group box's parent and saves its offset relative to the group box.
            if (pCheckBox.Parent == pGroupBox)
            {
                pGroupBox.Parent.Controls.Add(pCheckBox);
                mCheckBoxStartX     = pCheckBox.Left;
                mCheckBoxStartY     = pCheckBox.Top;
            }
            // Places the checkbox at the group box position plus the saved offset. For example, an
            // offset of (10, 0) and a group box at (20, 100) gives (30, 100). BringToFront keeps
            // it drawn above the group box.
            pCheckBox.Location      = new System.Drawing.Point(mCheckBoxStartX + pGroupBox.Left, mCheckBoxStartY + pGroupBox.Top);
            pCheckBox.BringToFront();
            // The checkbox is no longer a child of the group box, so disabling the group box
            // disables only the date pickers and labels, and the checkbox can still switch them
            // back on.
            pGroupBox.Enabled       = pCheckBox.Checked;
        }
     }
}
