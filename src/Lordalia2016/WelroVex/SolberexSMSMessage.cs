/*
 * A dialog for the text of a message: for an SMS, typing is capped at 160 characters and a count
 * is shown; for an e-mail there is no cap. OK stores the trimmed text in MessageText and closes;
 * Cancel closes and leaves MessageText as it was passed in.
 */
using System;
using System.Windows.Forms;
using SdlBase;

namespace WelroVex
{
    // Edits the text of a message: an SMS (at most 160 characters) or an e-mail.
    public class SolberexSMSMessage : FormTemplate
    {
        private TextBox MessageTextBox;
        private Label CountLabel;
        private SulOkCancel SulOkCancel;
        private readonly bool mIsSMS;

        public string MessageText { get; private set; }

        public SolberexSMSMessage(string pMessageText, bool pIsSMS)
        {
            InitializeComponent();
            mIsSMS = pIsSMS;
            MessageText = pMessageText;
            Text = pIsSMS ? "SMS Message" : "Email Message";
            if (pIsSMS)
                MessageTextBox.MaxLength = 160;
            MessageTextBox.Text = pMessageText;

            SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
            SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
        }

        private void MessageTextBox_TextChanged(object sender, EventArgs e)
        {
            // For example, 42 characters show "42 / 160"; this also runs when the constructor sets
            // the text.
            CountLabel.Text = mIsSMS ? MessageTextBox.Text.Length + " / 160" : "";
        }

        private void OK_Clicked()
        {
            MessageText = MessageTextBox.Text.Trim();
            Close();
        }

        private void Cancel_Clicked()
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.MessageTextBox = new TextBox();
            this.CountLabel = new Label();
            this.SulOkCancel = new SulOkCancel();
            this.SuspendLayout();
            this.MessageTextBox.Location = new System.Drawing.Point(12, 12);
            this.MessageTextBox.Multiline = true;
            this.MessageTextBox.Name = "MessageTextBox";
            this.MessageTextBox.ScrollBars = ScrollBars.Vertical;
            this.MessageTextBox.Size = new System.Drawing.Size(360, 120);
            this.MessageTextBox.TextChanged += new EventHandler(this.MessageTextBox_TextChanged);
            this.CountLabel.Location = new System.Drawing.Point(12, 140);
            this.CountLabel.Name = "CountLabel";
            this.CountLabel.Size = new System.Drawing.Size(120, 20);
            this.SulOkCancel.Location = new System.Drawing.Point(202, 140);
            this.SulOkCancel.Name = "SulOkCancel";
            this.SulOkCancel.Size = new System.Drawing.Size(170, 25);
            this.ClientSize = new System.Drawing.Size(384, 175);
            this.Controls.Add(this.MessageTextBox);
            this.Controls.Add(this.CountLabel);
            this.Controls.Add(this.SulOkCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexSMSMessage";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
