/*
 * Builds a right-click menu for reservations selected in a group calendar, shows it at once, and
 * carries out the item the user picks. The constructor takes the group ID and the selected
 * reservation IDs. It enables items according to how many rows are selected and whether the first
 * one is CRS-locked, then shows the menu at the given point. Each handler loads the first selected
 * reservation and its contact through setSelectedResContact and checks permissions or conference
 * locks. It then either changes the database itself (guest change, new master room, leaving the
 * group) or passes IDs to static caller events that the hosting calendar subscribes to. Many
 * handlers end by raising the refresh event with a group ID so the host can redraw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
    /// <summary>
    /// The UserControl holds the ContextMenu and its items. The menu is shown against the control
    /// passed to the constructor, not against this control.
    /// </summary>
    public class SulGroupCustomContextMenu : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each delegate below is paired with a private static event and a public static event
        /// accessor. Because they are static, one host subscription serves every menu instance
        /// created later.
        /// </summary>
        public delegate void openResFunc(int reservationID);
        /// <summary>
        /// Raised by menuItemOpenRes_Click with the selected reservation's ID. It stays null until
        /// a host subscribes, and the handler then returns without doing anything.
        /// </summary>
        static event openResFunc callerOpenResFunc = null;
        public static event openResFunc callerOpenResFunc1
        {
            add { callerOpenResFunc = value; }
            remove { callerOpenResFunc -= value; }
        }

        public delegate void refreshFunc(int groupResID);
        /// <summary>
        /// Raised only through performRefresh. Every caller checks it for null first, so without a
        /// subscriber a refresh does nothing.
        /// </summary>
        static event refreshFunc callerRefreshFunc = null;
        public static event refreshFunc callerRefreshFunc1
        {
            add { callerRefreshFunc = value; }
            remove { callerRefreshFunc -= value; }
        }

        public delegate void moveBookingFunc(int reservationID);
        /// <summary>
        /// Receives the first selected reservation ID once the room-lock check in
        /// menuItemMoveRes_Click passes.
        /// </summary>
        static event moveBookingFunc callerMoveBookingFunc = null;
        public static event moveBookingFunc callerMoveBookingFunc1
        {
            add { callerMoveBookingFunc = value; }
            remove { callerMoveBookingFunc -= value; }
        }

        public delegate void cancelSelectedFunc(List<int> resers);
        /// <summary>
        /// Receives the whole selection when the cancel item reads "Cancel Selected".
        /// </summary>
        static event cancelSelectedFunc callerCancelSelectedFunc = null;
        public static event cancelSelectedFunc callerCancelSelectedFunc1
        {
            add { callerCancelSelectedFunc = value; }
            remove { callerCancelSelectedFunc -= value; }
        }

        public delegate void cancelResFunc(int reservationID);
        /// <summary>
        /// Receives the single selected ID when the cancel item reads "Cancel".
        /// </summary>
        static event cancelResFunc callerCancelResFunc = null;
        public static event cancelResFunc callerCancelResFunc1
        {
            add { callerCancelResFunc = value; }
            remove { callerCancelResFunc -= value; }
        }

        public delegate void changeDatesFunc(List<int> resers);
        /// <summary>
        /// Receives the whole selection once the first reservation passes the conference date-lock
        /// check.
        /// </summary>
        static event changeDatesFunc callerChangeDatesFunc = null;
        public static event changeDatesFunc callerChangeDatesFunc1
        {
            add { callerChangeDatesFunc = value; }
            remove { callerChangeDatesFunc -= value; }
        }

        public delegate void removeBookingFunc(List<int> resers);
        /// <summary>
        /// Receives the whole selection from the "Remove from calendar (unallocated)" item, with no
        /// checks before it.
        /// </summary>
        static event removeBookingFunc callerRemoveBookingFunc = null;
        public static event removeBookingFunc callerRemoveBookingFunc1
        {
            add { callerRemoveBookingFunc = value; }
            remove { callerRemoveBookingFunc -= value; }
        }

        /// <summary>
        /// Stays -1 if the database is inactive when the constructor runs. performRefresh() passes
        /// it to the refresh event.
        /// </summary>
        private int mGroupID = -1;
        /// <summary>
        /// Holds the IDs as the caller supplied them. Handlers treat index 0 as the single
        /// reservation and the full list for multi-row actions. They index it without checks, which
        /// relies on the menu only being shown when the list has entries.
        /// </summary>
        private List<int> mSelectedRows;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private ContextMenu ReserContextMenu;
        private MenuItem menuItemGuestName;
        private MenuItem menuItem3;
        private MenuItem menuItemMakeMaster;
        private MenuItem menuItem4;
        private MenuItem menuItemOpenRes;
        private MenuItem menuItemCancelRes;
        private MenuItem menuItemMoveRes;
        private MenuItem menuItemRemoveFromGroup;
        private MenuItem menuItemRemoveCalendar;
        private MenuItem menuItem2;
        private MenuItem menuItemGuestEdit;
        private MenuItem menuItemChangeDates;
        /// <summary>
        /// Initialises the items, stores the group and selection, adjusts the items, and shows the
        /// menu before the constructor returns. With a null or empty selection the menu is never
        /// shown.
        /// </summary>
        public SulGroupCustomContextMenu(int pGroupID, List<int> selectedRows, Control control, Point pos)
        {
            InitializeComponent();
               
            // With no active database the fields keep their defaults and no menu appears.
            if (!SdlDB.Active) return;
            mGroupID = pGroupID;
            mSelectedRows = selectedRows;
            if (mSelectedRows != null && mSelectedRows.Count > 0)
            {
                // The caption also acts as a mode flag. menuItemCancelRes_Click compares it with
                // these exact strings to choose single or multi cancel, so both places must change
                // together.
                if (mSelectedRows.Count == 1)
                    menuItemCancelRes.Text = "Cancel";
                else
                    menuItemCancelRes.Text = "Cancel Selected";

                // Items that act on one reservation are enabled only when exactly one row is
                // selected. For example, with three rows, Open, Change Guest, Make Master and Move
                // are disabled and Change Dates is enabled. With one row it is the reverse.
                menuItemOpenRes.Enabled = menuItemGuestName.Enabled = menuItemMakeMaster.Enabled 
                    = menuItemMoveRes.Enabled = mSelectedRows.Count == 1;
                menuItemChangeDates.Enabled = mSelectedRows.Count > 1;

                //disable remove from group when the first selected reservation is a crs reservation
                SdhReservation res = null;
                SdlContact contact = null;
                // Only the first selected reservation is checked for a CRS lock. Here, a lock
                // disables both remove items for the whole selection.
                setSelectedResContact(mSelectedRows[0], out res, out contact);
                if (SdlCache.IsLockedByCRS(res))
                {
                    menuItemRemoveFromGroup.Enabled = false;
                    menuItemRemoveCalendar.Enabled = false;
                }

                // Shows the menu at pos relative to control. Its item handlers run later, on this
                // instance.
                ReserContextMenu.Show(control, pos);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.ReserContextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemOpenRes = new System.Windows.Forms.MenuItem();
            this.menuItemGuestName = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemChangeDates = new System.Windows.Forms.MenuItem();
            this.menuItemRemoveCalendar = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemMoveRes = new System.Windows.Forms.MenuItem();
            this.menuItemRemoveFromGroup = new System.Windows.Forms.MenuItem();
            this.menuItemMakeMaster = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItemCancelRes = new System.Windows.Forms.MenuItem();
            this.menuItemGuestEdit = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // ReserContextMenu
            // 
            this.ReserContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemOpenRes,
            this.menuItemGuestEdit,
            this.menuItemGuestName,
            this.menuItem2,
            this.menuItemChangeDates,
            this.menuItemRemoveCalendar,
            this.menuItem3,
            this.menuItemMoveRes,
            this.menuItemRemoveFromGroup,
            this.menuItemMakeMaster,
            this.menuItem4,
            this.menuItemCancelRes});
            // 
            // menuItemOpenRes
            // 
            this.menuItemOpenRes.Index = 0;
            this.menuItemOpenRes.Text = "Open Reservation";
            this.menuItemOpenRes.Click += new System.EventHandler(this.menuItemOpenRes_Click);
            // 
            // menuItemGuestName
            // 
            this.menuItemGuestName.Index = 2;
            this.menuItemGuestName.Text = "Change Guest";
            this.menuItemGuestName.Click += new System.EventHandler(this.menuItemGuestName_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 3;
            this.menuItem2.Text = "-";
            // 
            // menuItemChangeDates
            // 
            this.menuItemChangeDates.Index = 4;
            this.menuItemChangeDates.Text = "Change Dates";
            this.menuItemChangeDates.Click += new System.EventHandler(this.menuItemChangeDates_Click);
            // 
            // menuItemRemoveCalendar
            // 
            this.menuItemRemoveCalendar.Index = 5;
            this.menuItemRemoveCalendar.Text = "Remove from calendar (unallocated)";
            this.menuItemRemoveCalendar.Click += new System.EventHandler(this.menuItemRemoveCalendar_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 6;
            this.menuItem3.Text = "-";
            // 
            // menuItemMoveRes
            // 
            this.menuItemMoveRes.Index = 7;
            this.menuItemMoveRes.Text = "Move Reservation";
            this.menuItemMoveRes.Click += new System.EventHandler(this.menuItemMoveRes_Click);
            // 
            // menuItemRemoveFromGroup
            // 
            this.menuItemRemoveFromGroup.Index = 8;
            this.menuItemRemoveFromGroup.Text = "Remove from group";
            this.menuItemRemoveFromGroup.Click += new System.EventHandler(this.menuItemRemoveFromGroup_Click);
            // 
            // menuItemMakeMaster
            // 
            this.menuItemMakeMaster.Index = 9;
            this.menuItemMakeMaster.Text = "Make this the Master Room";
            this.menuItemMakeMaster.Click += new System.EventHandler(this.menuItemMakeMaster_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 10;
            this.menuItem4.Text = "-";
            // 
            // menuItemCancelRes
            // 
            this.menuItemCancelRes.Index = 11;
            this.menuItemCancelRes.Text = "Cancel";
            this.menuItemCancelRes.Click += new System.EventHandler(this.menuItemCancelRes_Click);
            // 
            // menuItemGuestEdit
            // 
            this.menuItemGuestEdit.Index = 1;
            this.menuItemGuestEdit.Text = "Edit Guest";
            this.menuItemGuestEdit.Click += new System.EventHandler(this.menuItemGuestEdit_Click);
            // 
            // SulGroupCustomContextMenu
            // 
            this.Name = "SulGroupCustomContextMenu";
            this.Size = new System.Drawing.Size(50, 590);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Loads the reservation by ID, then loads the contact using that reservation's ContactID.
        /// The object parameter is unboxed to int, so it must hold a boxed int, such as an element
        /// of mSelectedRows.
        /// </summary>
        private void setSelectedResContact(object pResID, out SdhReservation pRes, out SdlContact pContact)
        {
            pRes = SdlDB.DBServer.LoadReservation1((int)pResID);
            pContact = SdlDB.DBServer.LoadContact(pRes.ContactID);
        }
        /// <summary>
        /// Refreshes the group this menu was opened for.
        /// </summary>
        private void performRefresh()
        {
            performRefresh(mGroupID);
        }
        /// <summary>
        /// Passes the given group ID to the host's refresh handler. It is a no-op when no handler
        /// is subscribed.
        /// </summary>
        private void performRefresh(int pGroupID)
        {
            if (callerRefreshFunc == null) return;
            callerRefreshFunc(pGroupID);
        }
        /// <summary>
        /// Before a reservation leaves its group, returns to it any transactions that were first
        /// posted to it and now sit on another group member.
        /// </summary>
        private void transferResTrans(SdhReservation pRes)
        {
            List<SdhTransaction> lTransList = null;
            SdhTransaction trans = SdlDB.DBServer.LoadTransaction(TransactionTypes.None);

            // A folio above zero means the reservation is in a group, so the group's transactions
            // are gathered with the flag true. Otherwise only those under its own ID are fetched,
            // with the flag false.
            if (pRes.GroupReservationFolio > 0)
                lTransList = SdlDB.DBServer.GetReservationGroupTransactions(trans, pRes.GroupReservationFolio, true);
            else
                lTransList = SdlDB.DBServer.GetReservationGroupTransactions(trans, pRes.ReservationID, false);
            
            if (lTransList != null)
            {
                for (int i = 0; i < lTransList.Count; i++)
                {
                    // For example, a charge originally posted to 501 and now held on master 500
                    // matches when pRes is 501 and is moved back. Invoiced transactions stay where
                    // they are.
                    if (lTransList[i].ReservationID != pRes.ReservationID && lTransList[i].OriginalReservationID == pRes.ReservationID)
                    {
                        if (!SdlDB.DBServer.IsInvoiced(lTransList[i].TransactionID))
                            SdlDB.DBServer.TransferTransactions(lTransList[i].TransactionID, pRes.ReservationID, SdlCache.ActiveUserID);
                    }
                }
            }
        }
        /// <summary>
        /// Reassigns the unbilled transactions of the reservation's group to match its ChargeMaster
        /// setting. With ChargeMaster, each member's qualifying charges move to the folio
        /// reservation. Without it, charges go back to the member they were originally posted on.
        /// The database's group allocation flag is updated last.
        /// </summary>
        private void doAllocation(SdhReservation pRes)
        {
            bool lChange = false;
            SdhInvoice Invoice = SdlDB.DBServer.LoadInvoice();
            List<SdhReservation> resList = SdlDB.DBServer.GetGroupReservations(pRes.GroupReservationFolio);
            SdhTransaction trans = SdlDB.DBServer.LoadTransaction(TransactionTypes.None);
            List<SdhTransaction> lTransList = null;

            // Without ChargeMaster, the folio's transaction list is fetched once and reused for
            // every member in the loop.
            if (!pRes.ChargeMaster)
                lTransList = SdlDB.DBServer.GetReservationGroupTransactions(trans, pRes.GroupReservationFolio);

            if (resList != null)
            {
                foreach (SdhReservation lNewRes in resList)
                {
                    lChange = false;
                    if (pRes.ChargeMaster)
                    {
                        // With ChargeMaster, each member's own transactions are fetched in turn,
                        // and that member's invoice decides whether to prompt.
                        lTransList = SdlDB.DBServer.GetReservationGroupTransactions(trans, lNewRes.ReservationID);

                        if (SdlDB.DBServer.GetInvoiceIDOnReservation(lNewRes.ReservationID, false) > 0)
                            lChange = true;                                
                    }
                    else
                    {
                        // Without ChargeMaster, the invoice check and the cancellation use pRes
                        // rather than the member being looped over.
                        if (SdlDB.DBServer.GetInvoiceIDOnReservation(pRes.ReservationID, false) > 0)
                            lChange = true;                                
                    }
                    if (lChange)
                    {
                        // Asks before cancelling an existing invoice. Answering No leaves the
                        // invoice, and the loop still goes on to the transactions below.
                        DialogResult lConfirm = MessageBox.Show(this, SdlResources.getValue("strTransInvCancel"),
                                     SdlResources.getValue("strTransRespons"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        if (lConfirm == DialogResult.Yes)
                        {
                            if (pRes.ChargeMaster)
                                SdlDB.DBServer.CancelReservationInvoice(Invoice, lNewRes.ReservationID, SdlCache.ActiveUserID);
                            else
                                SdlDB.DBServer.CancelReservationInvoice(Invoice, pRes.ReservationID, SdlCache.ActiveUserID);
                        }
                    }

                    if (lTransList != null)
                    {
                        foreach (SdhTransaction lTrans in lTransList)
                        {
                            SdhTransaction lUpdTrans = lTrans;
                            // Only levy, package, expense, accommodation or conference charges are
                            // considered, and invoiced ones are skipped.
                            if (lTrans.LevyID > 0 || lTrans.PackageID > 0 || lTrans.ExpenseTypeID > 0
                                || SdlCache.IsAccommodation(lTrans.ProductID) || SdlCache.IsConference(lTrans.ProductID))
                            {
                                if (!SdlDB.DBServer.IsInvoiced(lTrans.TransactionID))
                                {
                                    // The branches run in order. Accommodation expense lines move.
                                    // Other lines with a payment type or expense type are skipped.
                                    // Package lines with a product move. Then accommodation
                                    // products or levies move. Anything else falls through
                                    // unchanged.
                                    if (lTrans.ExpenseTypeID > 0 && (int)SdlSettings.ExpenseTypes.Accommodation == lTrans.ExpenseTypeID)
                                    {
                                        if (pRes.ChargeMaster)
                                        {
                                            // The charge moves onto the group folio reservation,
                                            // with -1 passed in the contact argument.
                                            if (lTrans.ReservationID != pRes.GroupReservationFolio)
                                                SdlDB.DBServer.UpdateReservationID(ref lUpdTrans, pRes.GroupReservationFolio, -1, SdlCache.ActiveUserID);
                                        }
                                        else
                                        {
                                            // Only charges that originated on this member and now
                                            // sit elsewhere are moved back, under the member's
                                            // contact.
                                            if (lTrans.OriginalReservationID == lNewRes.ReservationID)
                                            {
                                                if (lTrans.ReservationID != lNewRes.ReservationID)
                                                    SdlDB.DBServer.UpdateReservationID(ref lUpdTrans, lNewRes.ReservationID, lNewRes.ContactID, SdlCache.ActiveUserID);
                                            }
                                        }
                                    }
                                    else if (lTrans.PaymentTypeID > 0 || lTrans.ExpenseTypeID > 0)
                                        continue;
                                    else if (lTrans.PackageID > 0 && lTrans.ProductID > 0)
                                    {
                                        if (pRes.ChargeMaster)
                                        {
                                            if (lTrans.ReservationID != pRes.GroupReservationFolio)
                                                SdlDB.DBServer.UpdateReservationID(ref lUpdTrans, pRes.GroupReservationFolio, -1, SdlCache.ActiveUserID);
                                        }
                                        else
                                        {
                                            if (lTrans.OriginalReservationID == lNewRes.ReservationID)
                                            {
                                                if (lTrans.ReservationID != lNewRes.ReservationID)
                                                    SdlDB.DBServer.UpdateReservationID(ref lUpdTrans, lNewRes.ReservationID, lNewRes.ContactID, SdlCache.ActiveUserID);
                                            }
                                        }
                                    }
                                    else if ((lTrans.ProductID > 0 && SdlCache.IsAccommodation(lTrans.ProductID)) || lTrans.LevyID > 0)
                                    {
                                        if (pRes.ChargeMaster)
                                        {
                                            if (lTrans.ReservationID != pRes.GroupReservationFolio)
                                                SdlDB.DBServer.UpdateReservationID(ref lUpdTrans, pRes.GroupReservationFolio, -1, SdlCache.ActiveUserID);
                                        }
                                        else
                                        {
                                            if (lTrans.OriginalReservationID == lNewRes.ReservationID)
                                            {
                                                if (lTrans.ReservationID != lNewRes.ReservationID)
                                                    SdlDB.DBServer.UpdateReservationID(ref lUpdTrans, lNewRes.ReservationID, lNewRes.ContactID, SdlCache.ActiveUserID);
                                            }
                                        }
                                    }
                                }
                            }                    
                        }
                    }
                }
            }
            // Runs even when the group list failed to load, so the allocation flag is always
            // stored.
            SdlDB.DBServer.ChangeReservationGroupAllocation(pRes.GroupReservationFolio, pRes.ChargeMaster);
        }
        /// <summary>
        /// Lets the user pick another contact for the first selected reservation through a search
        /// dialog. The change is saved only if no transaction is invoiced on the bill account.
        /// </summary>
        private void menuItemGuestName_Click(object sender, System.EventArgs e)
        {
            SdhReservation res = null;
            SdlContact contact = null;
            setSelectedResContact(mSelectedRows[0], out res, out contact);
            string lFirstName = contact.Firstname;
            string lLastName = contact.Lastname;
            
            //if no contact was selected then do not pre-fill the form with the previous name
            if (lLastName == res.GroupName)
            {
                // Clears the prefill when the reservation's contact surname is just the group
                // name.
                lFirstName = "";
                lLastName = "";
            }
            
            SolberexSearchContactForm lForm = new SolberexSearchContactForm(lFirstName, lLastName);
            lForm.ShowDialog(this);

            // A CustID above zero means a contact was chosen. Otherwise nothing changes apart from
            // the refresh below.
            if (lForm.CustID > 0)
            {
                
                if (res.ContactID != lForm.CustID)
                {
                    SdlDB.DBServer.AddActivity("Contact changed from " + SdlDB.DBServer.GetContactNameSurname(res.ContactID) +
                        " to " + SdlDB.DBServer.GetContactNameSurname(lForm.CustID), ActivityCategory.Reservations, res.ReservationID, SdlCache.ActiveUserID);
                }

                // When this returns true, the reservation keeps its current contact and the user
                // is shown why.
                if (SdlDB.DBServer.TransactionInvoicedOnBillAccount(res.ReservationID, res.OtherAccID, res.ContactID))
                {
                    MessageBox.Show(SdlResources.getValue("strTransactionP1") + "\n" + 
                        SdlResources.getValue("strTransactionP2"), SdlResources.getValue("strTransInvoiced"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    // The contact change is applied to res first, and SaveReservation then
                    // persists it.
                    SdlDB.DBServer.ChangeContact(ref res, res.ContactID, lForm.CustID, SdlCache.ActiveUserID);
                    SdlDB.DBServer.SaveReservation(ref res, SdlCache.ActiveUserID);

                    //refresh the contact details
                    contact = SdlDB.DBServer.LoadContact(res.ContactID);
                }
            }
            performRefresh();
        }
        private void menuItemOpenRes_Click(object sender, System.EventArgs e)
        {
            // Permission check using function number 205. It stops silently when the user lacks
            // it.
            if (!SdlCache.ActiveUserMayExecute(205, this))
                return;

            // Returns before loading anything if the host has not subscribed.
            if (callerOpenResFunc == null) return;
            SdhReservation res = null;
            SdlContact contact = null;
            setSelectedResContact(mSelectedRows[0], out res, out contact);
            callerOpenResFunc(res.ReservationID);
            performRefresh();
        }
        /// <summary>
        /// Makes the selected reservation the group's master by pointing every member's folio at
        /// its own ID. If charges go to the master, it then reallocates transactions.
        /// </summary>
        private void menuItemMakeMaster_Click(object sender, System.EventArgs e)
        {
            if (!SdlCache.ActiveUserMayExecute((int)SdlSettings.UserFunctions.EditGroupReservations, this))
                return;

            int oldGroupID = -1;
            SdhReservation res = null;
            SdlContact contact = null;
            setSelectedResContact(mSelectedRows[0], out res, out contact);
            if (SdlCache.IsLockedByCRS(res))
            {
                MessageBox.Show(this, SdlResources.getValue("strCRSDisabled"), SdlResources.getValue("warning"), MessageBoxButtons.OK, MessageBoxIcon.Error); 
                return;
            }
            // Equal IDs mean the reservation is already the master, and only a message is shown.
            if (res.ReservationID != res.GroupReservationFolio)
            {
                // Despite its name, this holds the selected reservation's ID, which becomes the
                // new folio. It stays -1 only when that reservation was already the master.
                oldGroupID = res.ReservationID;
                List<SdhReservation> groupRes = SdlDB.DBServer.GetGroupReservations(res.GroupReservationFolio);
                if (groupRes != null)
                {
                    foreach (SdhReservation oneRes in groupRes)
                    {
                        // Each member, including the selected one if it is in the list, is saved
                        // with the new folio ID.
                        oneRes.GroupReservationFolio = res.ReservationID;
                        SdhReservation lSaveRes = oneRes;
                        SdlDB.DBServer.SaveReservation(ref lSaveRes, SdlCache.ActiveUserID);
                    }
                    res.GroupReservationFolio = res.ReservationID;
                    SdlDB.DBServer.SaveReservation(ref res, SdlCache.ActiveUserID);

                    // doAllocation runs after the save, so it reads the new folio ID from res.
                    if (res.ChargeMaster)
                        doAllocation(res);
                }
                else
                    MessageBox.Show(this, SdlResources.getValue("strErrLoadGroupRes"), SdlResources.getValue("strGroup"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
                MessageBox.Show(this, SdlResources.getValue("strResGroupMast"), SdlResources.getValue("strMastRoom"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Passes either the new master's ID or -1 to the refresh handler.
            performRefresh(oldGroupID);
        }
        /// <summary>
        /// Detaches the selected reservations from their group. Checks on the first selection guard
        /// the whole action, then each row is handled on its own.
        /// </summary>
        private void menuItemRemoveFromGroup_Click(object sender, System.EventArgs e)
        {            
            if (!SdlCache.ActiveUserMayExecute((int)SdlSettings.UserFunctions.EditGroupReservations, this))
                return;

            SdhReservation res = null;
            SdlContact contact = null;
            setSelectedResContact(mSelectedRows[0], out res, out contact);

            // A reservation with zero adults and zero in each child field is refused. For example,
            // 0/0/0/0 shows the adults warning.
            if (res.Adults == 0 && res.Child1 == 0 && res.Child2 == 0 && res.Child3 == 0)
            {
                MessageBox.Show(this, SdlResources.getValue("strNoOfAdults"), SdlResources.getValue("warning"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (SdlCache.IsLockedByCRS(res))
            {
                MessageBox.Show(this, SdlResources.getValue("strCRSDisabled"), SdlResources.getValue("warning"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A conference-level lock on the first reservation blocks removal for the whole
            // selection.
            if (SdlDB.DBServer.IsDisableRemoveFromGroup(res.ConfResID))
            {
                MessageBox.Show(this, SdlResources.getValue("strResLockConf"), SdlResources.getValue("warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (mSelectedRows != null && mSelectedRows.Count > 0)
            {
                foreach (int resRow in mSelectedRows)
                {
                    res = null;
                    contact = null;
                    setSelectedResContact(resRow, out res, out contact);

                    // A master whose group has more than one product cannot be removed. return
                    // ends the loop without a refresh, and rows detached before it stay detached.
                    if (res.ReservationID == res.GroupReservationFolio)
                    {
                        List<int> lList = SdlDB.DBServer.GetGroupProducts(res.GroupReservationFolio);
                        if (lList != null && lList.Count > 1)
                        {
                            MessageBox.Show(this, SdlResources.getValue("strCantRemoveMast"), SdlResources.getValue("strRemoveFromGroup"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }

                    SdhInvoice Invoice = SdlDB.DBServer.LoadInvoice();
                    // A reservation that already has an invoice is skipped with a message, and the
                    // loop moves on to the next row.
                    if (SdlDB.DBServer.GetInvoiceIDOnReservation(res.ReservationID, false) > 0)
                    {
                        MessageBox.Show(this, SdlResources.getValue("strCancInv"), SdlResources.getValue("strRemoveFromGroup"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        continue;
                    }

                    if (!SdlDB.DBServer.IsReservationTransactionInvoiced(res))
                    {
                        // The transfer runs while GroupReservationFolio still holds the group ID,
                        // because transferResTrans uses it to find the group's transactions.
                        transferResTrans(res);

                        res.GroupName = "";
                        res.GroupReservationFolio = -1;
                        SdlDB.DBServer.SaveReservation(ref res, SdlCache.ActiveUserID);
                    }
                    else
                        MessageBox.Show(this, SdlResources.getValue("strTransCancInv"), SdlResources.getValue("strRemoveFromGroup"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // Reached only when every row was processed or skipped with continue.
                performRefresh();
            }
        }
        /// <summary>
        /// Checks the conference lock on the first reservation, then hands either the whole
        /// selection or the single ID to the host, depending on the caption the constructor set.
        /// </summary>
        private void menuItemCancelRes_Click(object sender, System.EventArgs e)
        {
            SdhReservation res = null;
            SdlContact contact = null;
            setSelectedResContact(mSelectedRows[0], out res, out contact);
            
            // Only the first selected reservation is checked, even when several are being
            // cancelled.
            if (SdlDB.DBServer.IsDisableCancelRooms(res.ConfResID))
            {
                MessageBox.Show(this, SdlResources.getValue("strResLockConf"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // "Cancel Selected" is set when more than one row is selected. If the matching handler
            // is missing, the method returns before the refresh.
            if (menuItemCancelRes.Text == "Cancel Selected")
            {
                if (callerCancelSelectedFunc == null) return;                
                callerCancelSelectedFunc(mSelectedRows);
            }
            else if (menuItemCancelRes.Text == "Cancel")
            {
                if (callerCancelResFunc == null) return;
                callerCancelResFunc(mSelectedRows[0]);
            }

            performRefresh();
        }
        /// <summary>
        /// Hands the single selected reservation to the host to move, unless its conference has
        /// locked the room. No refresh is raised here.
        /// </summary>
        private void menuItemMoveRes_Click(object sender, System.EventArgs e)
        {
            if (callerMoveBookingFunc == null) return;
            SdhReservation res = null;
            SdlContact contact = null;
            setSelectedResContact(mSelectedRows[0], out res, out contact);
            // The lock is read from the reservation's ConfResID, so the reservation must be loaded
            // before the check.
            if (SdlDB.DBServer.IsRoomLocked(res.ConfResID))
            {
                MessageBox.Show(this, SdlResources.getValue("strResLockConf"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            callerMoveBookingFunc(mSelectedRows[0]);
        }
        /// <summary>
        /// Passes the selection straight to the host, which does the unallocating and any refresh.
        /// </summary>
        private void menuItemRemoveCalendar_Click(object sender, System.EventArgs e)
        {
            if (callerRemoveBookingFunc == null) return;
            callerRemoveBookingFunc(mSelectedRows);
        }
        /// <summary>
        /// Checks only the first reservation's conference date lock before passing the whole
        /// selection to the host.
        /// </summary>
        private void menuItemChangeDates_Click(object sender, System.EventArgs e)
        {
            if (callerChangeDatesFunc == null) return;
            SdhReservation res = null;
            SdlContact contact = null;
            setSelectedResContact(mSelectedRows[0], out res, out contact);

            if (SdlDB.DBServer.IsDatesLockedFromConferences(res.ConfResID))
            {
                MessageBox.Show(this, SdlResources.getValue("strResLockConf"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            callerChangeDatesFunc(mSelectedRows);
        }
        /// <summary>
        /// Opens the contact editor for the first reservation's guest and refreshes the group after
        /// the dialog closes.
        /// </summary>
        private void menuItemGuestEdit_Click(object sender, System.EventArgs e)
        {
            SdhReservation res = null;
            SdlContact contact = null;
            setSelectedResContact(mSelectedRows[0], out res, out contact);
            // Nothing happens without a loaded contact that has a positive ID.
            if (contact != null && contact.ContactID > 0)
            {
                SolberexContact lform = new SolberexContact(contact.ContactID);
                lform.ShowDialog(this);
                performRefresh();
            }
        }
    }
}
