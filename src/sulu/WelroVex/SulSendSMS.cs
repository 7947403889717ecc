/*
 * A fixed dialog holds a list of contact IDs without duplicates and fills its list view from the
 * server with each contact's name and cell number. It then sends the typed message to each listed
 * contact that has a cell number. The constructors that take a contact or reservations call
 * loadContacts themselves. With the parameterless or the (contact, message) constructor the list
 * view stays empty until loadContacts runs, and Send works from the list view, not from mContacts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    /// <summary>
    /// Sends an SMS to contacts: one message, in which #Firstname and #Lastname are each contact's names,
    /// to the cell number of each.
    /// </summary>
    public class SulSendSMS : FormTemplate
    {
        public List<int> mContacts = new List<int>();

        private ListView ContactsListView;
        private TextBox MessageTextBox;
        private Button SendButton;
        private Button CloseButton;

        public SulSendSMS() : this(-1, "")
        {
        }

        public SulSendSMS(int pContactID) : this(pContactID, "")
        {
            loadContacts();
        }

        // The guests of the reservations (a group's).
        public SulSendSMS(List<SdhReservation> pReservations) : this(-1, "")
        {
            // A null list is treated as empty, and a contact on several reservations is added only
            // once through AddContact.
            foreach (SdhReservation res in pReservations ?? new List<SdhReservation>())
                AddContact(res.ContactID);
            loadContacts();
        }

        public SulSendSMS(int pContactID, string pMessage)
        {
            InitializeComponent();
            MessageTextBox.Text = pMessage;
            if (pContactID > 0)
                AddContact(pContactID);
        }

        public void AddContact(int pContactID)
        {
            if (!mContacts.Contains(pContactID))
                mContacts.Add(pContactID);
        }

        // Lists the contacts with their cell numbers.
        public void loadContacts()
        {
            ContactsListView.BeginUpdate();
            ContactsListView.Items.Clear();
            foreach (int contactID in mContacts)
            {
                SdlContact contact = SdlDB.DBServer.LoadContact(contactID);
                ListViewItem item = new ListViewItem(SdlCache.DisplayName(contact));
                item.SubItems.Add(contact.TelNumberCell);
                item.Tag = contact;
                ContactsListView.Items.Add(item);
            }
            ContactsListView.EndUpdate();
        }

        private void InitializeComponent()
        {
            ContactsListView = new ListView { Name = "ContactsListView", Location = new Point(10, 10), Size = new Size(380, 150), View = View.Details, FullRowSelect = true, GridLines = true };
            ContactsListView.Columns.Add("Contact", 220);
            ContactsListView.Columns.Add("Cell Number", 140);
            MessageTextBox = new TextBox { Name = "MessageTextBox", Location = new Point(10, 170), Size = new Size(380, 80), Multiline = true, MaxLength = 160 };
            SendButton = new Button { Name = "SendButton", Text = "Send", Location = new Point(224, 260), Size = new Size(80, 25) };
            CloseButton = new Button { Name = "CloseButton", Text = "Close", Location = new Point(310, 260), Size = new Size(80, 25) };
            SendButton.Click += new EventHandler(SendButton_Click);
            CloseButton.Click += new EventHandler(CloseButton_Click);
            Controls.AddRange(new Control[] { ContactsListView, MessageTextBox, SendButton, CloseButton });
            ClientSize = new Size(400, 295);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Send SMS";
        }

        private void SendButton_Click(object sender, EventArgs e)
        {
            if (MessageTextBox.Text.Trim() == "")
            {
                MessageBox.Show(this, "Please enter a message !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int count = 0;
            foreach (ListViewItem item in ContactsListView.Items)
            {
                SdlContact contact = (SdlContact)item.Tag;
                // Contacts with a blank cell number are skipped and left out of the count.
                if (contact.TelNumberCell.Trim() == "")
                    continue;
                // Placeholders are replaced for each contact and are case-sensitive, so
                // '#firstname' is sent as typed.
                string text = MessageTextBox.Text.Replace("#Firstname", contact.Firstname).Replace("#Lastname", contact.Lastname);
                if (SdlDB.DBServer.SendSMS(contact.ContactID, contact.TelNumberCell.Trim(), text, SdlCache.ActiveUserID))
                    count++;
            }
            // The count includes only the sends for which SendSMS returned true, so it can be
            // lower than the number of contacts listed.
            MessageBox.Show(this, "SMS sent to " + count + " contact(s).", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
