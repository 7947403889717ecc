/*
 * A text box for an e-mail address sits beside a Send button on the right. layoutControls places
 * both whenever the control is resized or the button is shown or hidden, and the box takes the
 * full width when the button is hidden. A click on Send opens a mail to the trimmed address
 * through SdlMapiEmail, adding a From header when FromEmailAddress is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;

namespace WelroVex
{
    /// <summary>
    /// An e-mail address box, bound to the address property of a record, with a button that starts a mail to it.
    /// </summary>
    public class SulEmailAddress : UserControl
    {
        public TextBox EmailTextBox;
        private Button SendButton;

        public SulEmailAddress()
        {
            EmailTextBox = new TextBox { Name = "EmailTextBox", Location = new Point(0, 0), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            SendButton = new Button { Name = "SendButton", Text = "Send", Size = new Size(45, 21), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            SendButton.Click += new EventHandler(SendButton_Click);
            Controls.Add(EmailTextBox);
            Controls.Add(SendButton);
            Height = EmailTextBox.Height;
            SulValidateText.initialise(EmailTextBox, 0, "a-z,A-Z,0-9,.,&,@,_,;,-", true);
            layoutControls();
        }

        public string EmailAddress
        {
            get { return EmailTextBox.Text; }
            set { EmailTextBox.Text = value; }
        }

        // The address the mails are sent from.
        public string FromEmailAddress { get; set; } = "";

        public bool ShowSendButt
        {
            get { return SendButton.Visible; }
            set { SendButton.Visible = value; layoutControls(); }
        }

        // Binds the box to the record's address property.
        public void initialise(object pDataSource, string pProperty)
        {
            // Clearing first lets initialise be called again for another record without adding a
            // second Text binding, which WinForms would reject.
            EmailTextBox.DataBindings.Clear();
            EmailTextBox.DataBindings.Add("Text", pDataSource, pProperty);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            layoutControls();
        }

        private void layoutControls()
        {
            // Layout is skipped while SendButton is still null, as when a resize arrives before
            // the constructor has created the button.
            if (SendButton == null)
                return;
            SendButton.Location = new Point(Width - SendButton.Width, 0);
            // With the button visible a 4-pixel gap is kept; at a width of 200 the button sits at
            // x 155 and the box is 151 wide.
            EmailTextBox.Width = SendButton.Visible ? Width - SendButton.Width - 4 : Width;
        }

        private void SendButton_Click(object sender, EventArgs e)
        {
            if (EmailTextBox.Text.Trim().Length > 0)
                new SdlMapiEmail().sendClient(FromEmailAddress.Length > 0 ? "From: " + FromEmailAddress : "", new string[] { EmailTextBox.Text.Trim() }, null, null, null);
        }
    }
}
