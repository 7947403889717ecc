/*
 * Shows guests who hold an online account in a grid where the user ticks email and/or SMS per row,
 * then sends an activation notification for each ticked channel and reports per-guest failures.
 * loadAllInhouseGuests queries the database and hands the rows to loadGuestsIntoView, which stores
 * each guest object in its row's Tag and greys out checkboxes that have no address or number to
 * use. pActivateSelectedBtn_Click reads the ticks back from the grid, sends through
 * SdlDB.DBServer.SendGOANotification, and then reloads the grid from the filter lists the
 * constructor kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public partial class SolberexGuestOnlineAccount : FormTemplate
    {
        /// <summary>
        /// Filter lists passed to the constructor, kept so the grid can be rebuilt with the same
        /// query after notifications are sent; null means "all in-house guests".
        /// </summary>
        private List<int> mResIds;
        private List<int> mContactIDs;

        /// <summary>
        /// When the venue has no SMS web service, the whole SMS column is made read-only and
        /// greyed, and the user is told once at open time.
        /// </summary>
        public SolberexGuestOnlineAccount(List<int> pResIds = null, List<int> pContactIDs = null)
        {
            InitializeComponent();
            mResIds = pResIds;
            mContactIDs = pContactIDs;
            loadAllInhouseGuests(pResIds, pContactIDs);
            if (!SdlCache.ActiveVenueAllowSMSWebservice)
            {
                dataGridView.Columns[hdrSendSms.Index].ReadOnly = true;
                dataGridView.Columns[hdrSendSms.Index].DefaultCellStyle.BackColor = Color.Gainsboro;
                MessageBox.Show("Your SMS service has not been activated.\nIn order to send SMS activations, please visit Venue Settings (system) found under Setup & Admin to activate.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Each query row is the contact id, product id, reservation id and a 0/1 flag that is 1
        /// when GOAActivations already holds a row for that exact reservation/contact pair. Only
        /// contacts marked HaveAccount on reservations that are not conference, conference-room,
        /// temp-storage or no-show bookings are returned.
        /// </summary>
        private void loadAllInhouseGuests(List<int> pResIds = null, List<int> pContactIDs = null)
        {
            List<GuestOnlineAccountGuestsStruct> lGuests = new List<GuestOnlineAccountGuestsStruct>();
            string lSQL = string.Empty;
            lSQL = "SELECT resContacts.ContactID, res.ProductID, resContacts.ReservationID,(CASE WHEN " + 
                    " EXISTS(SELECT ReservationID FROM GOAActivations AS GoaA WHERE GoaA.ReservationID=resContacts.ReservationID AND GoaA.ContactID=resContacts.ContactID) " +
                        "THEN 1 ELSE 0 END) FROM SdReservations AS res " +
                   "INNER JOIN SxReservationContacts AS resContacts ON resContacts.ReservationID = res.ReservationID " +
                        "WHERE resContacts.HaveAccount=" + SdlDB.SQLBoolean(true) + " AND res.IsConference=" + SdlDB.SQLBoolean(false) + 
                        " AND res.IsConfRoom=" + SdlDB.SQLBoolean(false) + " AND res.TempStorage=" + SdlDB.SQLBoolean(false) +
                        " AND res.NoShow=" + SdlDB.SQLBoolean(false);

            // With both lists given, the reservation and contact ids are checked independently, so
            // reservations [1,2] and contacts [10,20] match any of the four pairings present in
            // SxReservationContacts. Without both lists, the query falls back to every reservation
            // whose status is INHOUSE.
            if (pResIds != null && pContactIDs != null && pResIds.Count > 0 && pContactIDs.Count > 0)
            {
                // Ids of zero or below are dropped before being joined into the IN list.
                var resIdStr = string.Join(",", pResIds.Where(n => n > 0).Select(n => n.ToString()).ToArray());
                var conIdStr = string.Join(",", pContactIDs.Where(n => n > 0).Select(n => n.ToString()).ToArray());
                if (!string.IsNullOrEmpty(resIdStr)) lSQL += " AND (resContacts.ReservationID IN (" + resIdStr + ") AND resContacts.ContactID IN (" + conIdStr + "))";
            }
            else lSQL += " AND res.ReservationStatusID=" + ((int) _rStatus.INHOUSE).ToString();

            DataTable lDT = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSQL));
            if (lDT.Rows.Count > 0)
            {
                lGuests.Clear();
                foreach (DataRow lDR in lDT.Rows)
                {
                    SdlContact contact = SdlCache.GetContact(SdlDB.SQLGetId(lDR[0]));
                    // Rows whose contact is not found in the cache are left out of the grid
                    // entirely.
                    if (contact == null) continue;

                    // A missing product still lets the guest be listed, with "?" shown as the
                    // room.
                    SdhProduct product = SdlCache.GetProduct(SdlDB.SQLGetId(lDR[1]));
                    lGuests.Add(new GuestOnlineAccountGuestsStruct
                    {
                        ContactID = contact.ContactID,
                        ResID = SdlDB.SQLGetId(lDR[2]),
                        Room = product == null ? "?" :  product.Name + " " + product.Description,
                        Name = contact.Firstname + " " + contact.Lastname,
                        Email = contact.EmailAddress,
                        Cell = contact.TelNumberCell,
                        SendEmail = false,
                        SendSMS = false,
                        LinkIsActive = SdlDB.SQLGetBoolean(lDR[3])
                    });
                }
                loadGuestsIntoView(lGuests);
            }
        }

        /// <summary>
        /// Clears the grid first, so each call fully replaces the rows and resets every tick to the
        /// struct's false values.
        /// </summary>
        private void loadGuestsIntoView(List<GuestOnlineAccountGuestsStruct> pGuests)
        {
            dataGridView.Rows.Clear();
            if (pGuests == null || (pGuests.Count <= 0)) return;

            foreach (GuestOnlineAccountGuestsStruct guest in pGuests)
            {
                dataGridView.Rows.Add();
                // The Tag carries the guest object that pActivateSelectedBtn_Click casts back and
                // passes to the send call, so every row must be added with a Tag.
                dataGridView.Rows[dataGridView.Rows.Count - 1].Tag = guest;
                dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[hdrResID.Index].Value = guest.ResID;
                dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[hdrRoom.Index].Value = guest.Room;
                dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[hdrGuestName.Index].Value = guest.Name;
                dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[hdrEmail.Index].Value = guest.Email;
                dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[hdrCell.Index].Value = guest.Cell;
                dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[hdrSendEmail.Index].Value = guest.SendEmail;
                dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[hdrSendSms.Index].Value = guest.SendSMS;
                dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[hdrLinkActive.Index].Value = guest.LinkIsActive ? "Active" : "Inactive";
                dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[hdrLinkActive.Index].Style.ForeColor = guest.LinkIsActive ? Color.ForestGreen : Color.Red;

                // Gainsboro on a cell's own style is the marker that setSelection uses to skip
                // cells that cannot be sent to; changing this colour here without changing it
                // there would let bulk selection tick disabled cells.
                if (string.IsNullOrEmpty(guest.Cell))
                {
                    dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[hdrSendSms.Index].ReadOnly = true;
                    dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[hdrSendSms.Index].Style.BackColor = Color.Gainsboro;
                }
                if (string.IsNullOrEmpty(guest.Email))
                {
                    dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[hdrSendEmail.Index].ReadOnly = true;
                    dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[hdrSendEmail.Index].Style.BackColor = Color.Gainsboro;
                }
            }
        }

        private void pActivateSelectedBtn_Click(object sender, EventArgs e)
        {
            // Convert.ToBoolean returns false for a null cell value, so rows whose checkboxes were
            // never touched count as unticked.
            bool isSelected = (from DataGridViewRow r in dataGridView.Rows where (Convert.ToBoolean(r.Cells[hdrSendEmail.Index].Value) || Convert.ToBoolean(r.Cells[hdrSendSms.Index].Value)) select r).Count() > 0;
            if (!isSelected)
            {
                MessageBox.Show("Please Select at least one notification to send !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult lResult = MessageBox.Show("The selected guest accounts will be notified.\n\nIf an active account was selected, the link will be re-sent.", "Semper", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (lResult == DialogResult.Cancel) return;

            SulWaitDiag lWaitDiaq = new SulWaitDiag("Processing Accounts...", "Guest Online Services");
            List<string> lFailedEmails = new List<string>();
            List<string> lFailedSMS = new List<string>();
            string lError = string.Empty;
            foreach (DataGridViewRow lRow in dataGridView.Rows)
            {
                if (Convert.ToBoolean(lRow.Cells[hdrSendEmail.Index].Value) || Convert.ToBoolean(lRow.Cells[hdrSendSms.Index].Value))
                {
                    // The struct's SendEmail and SendSMS flags are refreshed from the checkboxes
                    // here, because they were set to false when the grid was loaded.
                    GuestOnlineAccountGuestsStruct lGuest = (GuestOnlineAccountGuestsStruct)lRow.Tag;
                    lGuest.SendEmail = Convert.ToBoolean(lRow.Cells[hdrSendEmail.Index].Value);
                    lGuest.SendSMS = Convert.ToBoolean(lRow.Cells[hdrSendSms.Index].Value);

                    lWaitDiaq.changeLabel("Sending Notifications to " + lGuest.Name);

                    // A channel is only sent when it is ticked and its address is non-empty; a
                    // ticked channel with an empty address is skipped without being counted as a
                    // failure.
                    if (lGuest.SendEmail && !string.IsNullOrEmpty(lGuest.Email))
                    {
                        // The third argument selects the channel: false here for email, true below
                        // for SMS. A false return adds the guest's name to that channel's failure
                        // list.
                        if (!SdlDB.DBServer.SendGOANotification(ref lError, lGuest, false, SdlCache.ActiveUserID, false)) lFailedEmails.Add(lGuest.Name);
                    }

                    if (lGuest.SendSMS && !string.IsNullOrEmpty(lGuest.Cell))
                    {
                        if (!SdlDB.DBServer.SendGOANotification(ref lError, lGuest, true, SdlCache.ActiveUserID, false)) lFailedSMS.Add(lGuest.Name);
                    }
                }
            }

            lWaitDiaq.changeLabel("Checking if Notifications sent successfully");
            // The wait dialog stays open while the outcome text is built, and kill is called
            // before any message box is shown.
            string lMessage = getOutcome(lFailedSMS, lFailedEmails);
            lWaitDiaq.kill();

            if (!string.IsNullOrEmpty(lMessage))
            {
                MessageBox.Show("The following guest(s) were unfortunately NOT informed: \n\n" + lMessage, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Both branches reload with the stored filters, which clears all ticks and
                // refreshes the Link Active column from GOAActivations.
                loadAllInhouseGuests(mResIds, mContactIDs);
            }
            else
            {
                MessageBox.Show("Selected Guest(s) were informed successfully !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                loadAllInhouseGuests(mResIds, mContactIDs);
            }
        }

        /// <summary>
        /// Returns an empty string when both lists are empty or null, which the caller reads as
        /// full success. For example, SMS failures ["Ann "] and email failures ["Bob"] give "Failed
        /// SMS's :\nAnn\n\nFailed Email's :\nBob\n".
        /// </summary>
        private string getOutcome(List<string> failedSMS, List<string> failedEmails)
        {
            string lOut = "";
            if (failedSMS != null && failedSMS.Count > 0)
            {
                lOut = "Failed SMS's :\n";
                foreach (string s in failedSMS) lOut += s.Trim() + "\n";
            }
            if (failedEmails != null && failedEmails.Count > 0)
            {
                lOut += "\nFailed Email's :\n";
                foreach (string s in failedEmails) lOut += s.Trim() + "\n";
            }
            return lOut;
        }

        /// <summary>
        /// pDoSMS picks the column: true for SMS, false for email. Only cells whose own style is
        /// not Gainsboro are changed, so rows without a cell number or email keep their value.
        /// </summary>
        private void setSelection(bool pSelect, bool pDoSMS)
        {
            foreach (DataGridViewRow r in dataGridView.Rows)
            {
                if(pDoSMS)
                {
                    // The column-wide grey set in the constructor is on the column's default
                    // style, not on each cell's own style, so this check does not catch it;
                    // selectAllSmsBtn_Click guards that case separately.
                    if (r.Cells[hdrSendSms.Index].Style.BackColor != Color.Gainsboro) r.Cells[hdrSendSms.Index].Value = pSelect;
                }
                else
                {
                    if(r.Cells[hdrSendEmail.Index].Style.BackColor != Color.Gainsboro) r.Cells[hdrSendEmail.Index].Value = pSelect;
                }
            }
        }

        private void selectAllEmailBtn_Click(object sender, EventArgs e)
        {
            setSelection(true, false);
        }

        private void deSelectAllEmailBtn_Click(object sender, EventArgs e)
        {
            setSelection(false, false);
        }

        private void selectAllSmsBtn_Click(object sender, EventArgs e)
        {
            // Selecting all SMS is refused while the SMS web service is off, repeating the
            // constructor's message. Deselecting stays allowed, because setting values to false
            // cannot trigger a send.
            if (!SdlCache.ActiveVenueAllowSMSWebservice)
            {
                MessageBox.Show("Your SMS service has not been activated.\nIn order to send SMS activations, please visit Venue Settings (system) found under Setup & Admin to activate.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else setSelection(true, true);
        }

        private void deSelectAllSmsBtn_Click(object sender, EventArgs e)
        {
            setSelection(false, true);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
