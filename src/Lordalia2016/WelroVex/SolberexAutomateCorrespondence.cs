/*
 * Edits up to six automated-correspondence rules and saves them for the active venue. Each rule
 * has an active flag, SMS and document send flags, a message text, a document file name and, for
 * rules 2 to 6, a day count. The constructor loads the entries into the shared
 * SdlCache.AutomateCorrespondence list and copies them onto checkboxes, text boxes and the Tag of
 * each message and browse button, which stores that rule's text or file name. OK_Clicked rebuilds
 * the list from the controls in rule order, validates it with doChecks, saves the venue and then
 * the entries, and closes only when the entries save returns true.
 */
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using System;
using System.Windows.Forms;

namespace WelroVex
{
    public class SolberexAutomateCorrespondence : FormTemplate
    {
        /// <summary>
        /// Composite OK/Cancel control; its mOKFunc and mCancelFunc delegates are what run
        /// OK_Clicked and Cancel_Clicked.
        /// </summary>
        SulOkCancel SulOkCancel;
        CheckBox checkBoxRule1;
        CheckBox checkBoxRule2;
        CheckBox checkBoxRule3;
        CheckBox checkBoxRule4;
        CheckBox checkBoxRule5;
        CheckBox checkBoxSMS5;
        CheckBox checkBoxSMS4;
        CheckBox checkBoxSMS3;
        CheckBox checkBoxSMS2;
        CheckBox checkBoxSMS1;
        CheckBox checkBoxDOC5;
        CheckBox checkBoxDOC4;
        CheckBox checkBoxDOC3;
        CheckBox checkBoxDOC2;
        CheckBox checkBoxDOC1;
        /// <summary>
        /// The Tag of each Message button holds that rule's SMS text between dialog openings and is
        /// read back in OK_Clicked.
        /// </summary>
        Button buttonMessage1;
        Button buttonMessage2;
        Button buttonMessage3;
        Button buttonMessage4;
        Button buttonMessage5;
        TextBox textBoxValue2;
        TextBox textBoxValue3;
        TextBox textBoxValue4;
        TextBox textBoxValue5;
        /// <summary>
        /// The Tag of each Browse button holds the chosen document's file name, without folder, as
        /// set by buttonDOC_Click.
        /// </summary>
        Button buttonDOC5;
        Button buttonDOC4;
        Button buttonDOC3;
        Button buttonDOC2;
        Button buttonDOC1;
        OpenFileDialog openFileDialog;

        /// <summary>
        /// This field initializer runs before the constructor body, so the venue is fetched even
        /// when SdlDB.Active is false; it is later passed by ref to SaveVenueInfo.
        /// </summary>
        private SdlVenueInfo mActiveVenue = SdlDB.DBServer.GetActiveVenue();
        Button buttonDOC6;
        TextBox textBoxValue6;
        Button buttonMessage6;
        CheckBox checkBoxDOC6;
        CheckBox checkBoxSMS6;
        CheckBox checkBoxRule6;
        /// <summary>
        /// Its Tag carries the default email text, which OK_Clicked copies into the venue only
        /// after validation passes.
        /// </summary>
        private Button buttonEmailMessage;

        public SolberexAutomateCorrespondence()
        {
            InitializeComponent();
            // With no active database the form still opens, but the OK and Cancel delegates stay
            // unwired and no entries are loaded.
            if (!SdlDB.Active)
                return;

            SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
            SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
            this.AcceptButton = (IButtonControl)SulOkCancel.OKButton;
            this.CancelButton = (IButtonControl)SulOkCancel.CancelButton;

            // Only boxes 2 to 5 get this setup, so text in textBoxValue6 reaches getValue without
            // it, and anything non-numeric there becomes 0.
            SulValidateText.initialise(textBoxValue2, 3, "0-9", false);
            SulValidateText.initialise(textBoxValue3, 3, "0-9", false);
            SulValidateText.initialise(textBoxValue4, 3, "0-9", false);
            SulValidateText.initialise(textBoxValue5, 3, "0-9", false);
            // Replaces the shared cache; if the result is null, all controls keep their designer
            // defaults: unchecked, empty Tags and a value of "1".
            SdlCache.AutomateCorrespondence = SdlDB.DBServer.LoadAutomateEntries();
            this.buttonEmailMessage.Tag = this.mActiveVenue.AutomatedEmailMessage;
            if (SdlCache.AutomateCorrespondence != null)
            {
                // Any non-empty list must hold at least five entries, because indexes 0 to 4 are
                // read without further count checks.
                if (SdlCache.AutomateCorrespondence.Count > 0)
                {
                    // Entry 0 maps to rule 1, which has no value box; OK_Clicked always writes 0
                    // as its RuleValue.
                    checkBoxRule1.Checked = SdlCache.AutomateCorrespondence[0].Active;
                    checkBoxSMS1.Checked = SdlCache.AutomateCorrespondence[0].SendSMS;
                    checkBoxDOC1.Checked = SdlCache.AutomateCorrespondence[0].SendDOC;
                    buttonMessage1.Tag = SdlCache.AutomateCorrespondence[0].SMSText;
                    buttonDOC1.Tag = SdlCache.AutomateCorrespondence[0].DOCName;

                    checkBoxRule2.Checked = SdlCache.AutomateCorrespondence[1].Active;
                    checkBoxSMS2.Checked = SdlCache.AutomateCorrespondence[1].SendSMS;
                    checkBoxDOC2.Checked = SdlCache.AutomateCorrespondence[1].SendDOC;
                    buttonMessage2.Tag = SdlCache.AutomateCorrespondence[1].SMSText;
                    buttonDOC2.Tag = SdlCache.AutomateCorrespondence[1].DOCName;
                    textBoxValue2.Text = SdlCache.AutomateCorrespondence[1].RuleValue.ToString();

                    checkBoxRule3.Checked = SdlCache.AutomateCorrespondence[2].Active;
                    checkBoxSMS3.Checked = SdlCache.AutomateCorrespondence[2].SendSMS;
                    checkBoxDOC3.Checked = SdlCache.AutomateCorrespondence[2].SendDOC;
                    buttonMessage3.Tag = SdlCache.AutomateCorrespondence[2].SMSText;
                    buttonDOC3.Tag = SdlCache.AutomateCorrespondence[2].DOCName;
                    textBoxValue3.Text = SdlCache.AutomateCorrespondence[2].RuleValue.ToString();

                    checkBoxRule4.Checked = SdlCache.AutomateCorrespondence[3].Active;
                    checkBoxSMS4.Checked = SdlCache.AutomateCorrespondence[3].SendSMS;
                    checkBoxDOC4.Checked = SdlCache.AutomateCorrespondence[3].SendDOC;
                    buttonMessage4.Tag = SdlCache.AutomateCorrespondence[3].SMSText;
                    buttonDOC4.Tag = SdlCache.AutomateCorrespondence[3].DOCName;
                    textBoxValue4.Text = SdlCache.AutomateCorrespondence[3].RuleValue.ToString();

                    checkBoxRule5.Checked = SdlCache.AutomateCorrespondence[4].Active;
                    checkBoxSMS5.Checked = SdlCache.AutomateCorrespondence[4].SendSMS;
                    checkBoxDOC5.Checked = SdlCache.AutomateCorrespondence[4].SendDOC;
                    buttonMessage5.Tag = SdlCache.AutomateCorrespondence[4].SMSText;
                    buttonDOC5.Tag = SdlCache.AutomateCorrespondence[4].DOCName;
                    textBoxValue5.Text = SdlCache.AutomateCorrespondence[4].RuleValue.ToString();


                    // A list of exactly five entries loads normally, and rule 6 keeps its designer
                    // defaults.
                    if (SdlCache.AutomateCorrespondence.Count > 5)
                    {
                        checkBoxRule6.Checked = SdlCache.AutomateCorrespondence[5].Active;
                        checkBoxSMS6.Checked = SdlCache.AutomateCorrespondence[5].SendSMS;
                        checkBoxDOC6.Checked = SdlCache.AutomateCorrespondence[5].SendDOC;
                        buttonMessage6.Tag = SdlCache.AutomateCorrespondence[5].SMSText;
                        buttonDOC6.Tag = SdlCache.AutomateCorrespondence[5].DOCName;
                        textBoxValue6.Text = SdlCache.AutomateCorrespondence[5].RuleValue.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Only delegates to the base class; this form holds no components container of its own to
        /// release.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: one row per rule, spaced 31 pixels apart vertically, with each
        /// value box placed over the leading spaces of its checkbox text. All Message buttons share
        /// buttonMessage_Click, and all Browse buttons share buttonDOC_Click, which tell rows apart
        /// by sender.
        /// </summary>
        private void InitializeComponent()
        {
            this.SulOkCancel = new SulOkCancel();
            this.checkBoxRule1 = new System.Windows.Forms.CheckBox();
            this.checkBoxRule2 = new System.Windows.Forms.CheckBox();
            this.checkBoxRule3 = new System.Windows.Forms.CheckBox();
            this.checkBoxRule4 = new System.Windows.Forms.CheckBox();
            this.checkBoxRule5 = new System.Windows.Forms.CheckBox();
            this.checkBoxSMS5 = new System.Windows.Forms.CheckBox();
            this.checkBoxSMS4 = new System.Windows.Forms.CheckBox();
            this.checkBoxSMS3 = new System.Windows.Forms.CheckBox();
            this.checkBoxSMS2 = new System.Windows.Forms.CheckBox();
            this.checkBoxSMS1 = new System.Windows.Forms.CheckBox();
            this.checkBoxDOC5 = new System.Windows.Forms.CheckBox();
            this.checkBoxDOC4 = new System.Windows.Forms.CheckBox();
            this.checkBoxDOC3 = new System.Windows.Forms.CheckBox();
            this.checkBoxDOC2 = new System.Windows.Forms.CheckBox();
            this.checkBoxDOC1 = new System.Windows.Forms.CheckBox();
            this.buttonMessage1 = new System.Windows.Forms.Button();
            this.buttonMessage2 = new System.Windows.Forms.Button();
            this.buttonMessage3 = new System.Windows.Forms.Button();
            this.buttonMessage4 = new System.Windows.Forms.Button();
            this.buttonMessage5 = new System.Windows.Forms.Button();
            this.textBoxValue2 = new System.Windows.Forms.TextBox();
            this.textBoxValue3 = new System.Windows.Forms.TextBox();
            this.textBoxValue4 = new System.Windows.Forms.TextBox();
            this.textBoxValue5 = new System.Windows.Forms.TextBox();
            this.buttonDOC5 = new System.Windows.Forms.Button();
            this.buttonDOC4 = new System.Windows.Forms.Button();
            this.buttonDOC3 = new System.Windows.Forms.Button();
            this.buttonDOC2 = new System.Windows.Forms.Button();
            this.buttonDOC1 = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.buttonEmailMessage = new System.Windows.Forms.Button();
            this.buttonDOC6 = new System.Windows.Forms.Button();
            this.textBoxValue6 = new System.Windows.Forms.TextBox();
            this.buttonMessage6 = new System.Windows.Forms.Button();
            this.checkBoxDOC6 = new System.Windows.Forms.CheckBox();
            this.checkBoxSMS6 = new System.Windows.Forms.CheckBox();
            this.checkBoxRule6 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // SulOkCancel
            // 
            this.SulOkCancel.Changed = false;
            this.SulOkCancel.Location = new System.Drawing.Point(361, 200);
            this.SulOkCancel.Name = "SulOkCancel";
            this.SulOkCancel.Size = new System.Drawing.Size(170, 25);
            this.SulOkCancel.TabIndex = 3;
            // 
            // checkBoxRule1
            // 
            this.checkBoxRule1.Location = new System.Drawing.Point(12, 12);
            this.checkBoxRule1.Name = "checkBoxRule1";
            this.checkBoxRule1.Size = new System.Drawing.Size(155, 31);
            this.checkBoxRule1.TabIndex = 4;
            this.checkBoxRule1.Text = "Status changes from Provisional to Confirmed";
            this.checkBoxRule1.UseVisualStyleBackColor = true;
            // 
            // checkBoxRule2
            // 
            this.checkBoxRule2.AutoSize = true;
            this.checkBoxRule2.Location = new System.Drawing.Point(12, 50);
            this.checkBoxRule2.Name = "checkBoxRule2";
            this.checkBoxRule2.Size = new System.Drawing.Size(151, 17);
            this.checkBoxRule2.TabIndex = 5;
            this.checkBoxRule2.Text = "          day(s) before arrival ";
            this.checkBoxRule2.UseVisualStyleBackColor = true;
            // 
            // checkBoxRule3
            // 
            this.checkBoxRule3.AutoSize = true;
            this.checkBoxRule3.Location = new System.Drawing.Point(12, 81);
            this.checkBoxRule3.Name = "checkBoxRule3";
            this.checkBoxRule3.Size = new System.Drawing.Size(151, 17);
            this.checkBoxRule3.TabIndex = 6;
            this.checkBoxRule3.Text = "          day(s) before arrival ";
            this.checkBoxRule3.UseVisualStyleBackColor = true;
            // 
            // checkBoxRule4
            // 
            this.checkBoxRule4.AutoSize = true;
            this.checkBoxRule4.Location = new System.Drawing.Point(12, 112);
            this.checkBoxRule4.Name = "checkBoxRule4";
            this.checkBoxRule4.Size = new System.Drawing.Size(156, 17);
            this.checkBoxRule4.TabIndex = 7;
            this.checkBoxRule4.Text = "          day(s) after departure";
            this.checkBoxRule4.UseVisualStyleBackColor = true;
            // 
            // checkBoxRule5
            // 
            this.checkBoxRule5.AutoSize = true;
            this.checkBoxRule5.Location = new System.Drawing.Point(12, 143);
            this.checkBoxRule5.Name = "checkBoxRule5";
            this.checkBoxRule5.Size = new System.Drawing.Size(156, 17);
            this.checkBoxRule5.TabIndex = 8;
            this.checkBoxRule5.Text = "          day(s) after departure";
            this.checkBoxRule5.UseVisualStyleBackColor = true;
            // 
            // checkBoxSMS5
            // 
            this.checkBoxSMS5.AutoSize = true;
            this.checkBoxSMS5.Location = new System.Drawing.Point(173, 143);
            this.checkBoxSMS5.Name = "checkBoxSMS5";
            this.checkBoxSMS5.Size = new System.Drawing.Size(77, 17);
            this.checkBoxSMS5.TabIndex = 13;
            this.checkBoxSMS5.Text = "Send SMS";
            this.checkBoxSMS5.UseVisualStyleBackColor = true;
            // 
            // checkBoxSMS4
            // 
            this.checkBoxSMS4.AutoSize = true;
            this.checkBoxSMS4.Location = new System.Drawing.Point(173, 112);
            this.checkBoxSMS4.Name = "checkBoxSMS4";
            this.checkBoxSMS4.Size = new System.Drawing.Size(77, 17);
            this.checkBoxSMS4.TabIndex = 12;
            this.checkBoxSMS4.Text = "Send SMS";
            this.checkBoxSMS4.UseVisualStyleBackColor = true;
            // 
            // checkBoxSMS3
            // 
            this.checkBoxSMS3.AutoSize = true;
            this.checkBoxSMS3.Location = new System.Drawing.Point(173, 81);
            this.checkBoxSMS3.Name = "checkBoxSMS3";
            this.checkBoxSMS3.Size = new System.Drawing.Size(77, 17);
            this.checkBoxSMS3.TabIndex = 11;
            this.checkBoxSMS3.Text = "Send SMS";
            this.checkBoxSMS3.UseVisualStyleBackColor = true;
            // 
            // checkBoxSMS2
            // 
            this.checkBoxSMS2.AutoSize = true;
            this.checkBoxSMS2.Location = new System.Drawing.Point(173, 50);
            this.checkBoxSMS2.Name = "checkBoxSMS2";
            this.checkBoxSMS2.Size = new System.Drawing.Size(77, 17);
            this.checkBoxSMS2.TabIndex = 10;
            this.checkBoxSMS2.Text = "Send SMS";
            this.checkBoxSMS2.UseVisualStyleBackColor = true;
            // 
            // checkBoxSMS1
            // 
            this.checkBoxSMS1.AutoSize = true;
            this.checkBoxSMS1.Location = new System.Drawing.Point(173, 19);
            this.checkBoxSMS1.Name = "checkBoxSMS1";
            this.checkBoxSMS1.Size = new System.Drawing.Size(77, 17);
            this.checkBoxSMS1.TabIndex = 9;
            this.checkBoxSMS1.Text = "Send SMS";
            this.checkBoxSMS1.UseVisualStyleBackColor = true;
            // 
            // checkBoxDOC5
            // 
            this.checkBoxDOC5.AutoSize = true;
            this.checkBoxDOC5.Location = new System.Drawing.Point(342, 143);
            this.checkBoxDOC5.Name = "checkBoxDOC5";
            this.checkBoxDOC5.Size = new System.Drawing.Size(103, 17);
            this.checkBoxDOC5.TabIndex = 18;
            this.checkBoxDOC5.Text = "Send Document";
            this.checkBoxDOC5.UseVisualStyleBackColor = true;
            // 
            // checkBoxDOC4
            // 
            this.checkBoxDOC4.AutoSize = true;
            this.checkBoxDOC4.Location = new System.Drawing.Point(342, 112);
            this.checkBoxDOC4.Name = "checkBoxDOC4";
            this.checkBoxDOC4.Size = new System.Drawing.Size(103, 17);
            this.checkBoxDOC4.TabIndex = 17;
            this.checkBoxDOC4.Text = "Send Document";
            this.checkBoxDOC4.UseVisualStyleBackColor = true;
            // 
            // checkBoxDOC3
            // 
            this.checkBoxDOC3.AutoSize = true;
            this.checkBoxDOC3.Location = new System.Drawing.Point(342, 81);
            this.checkBoxDOC3.Name = "checkBoxDOC3";
            this.checkBoxDOC3.Size = new System.Drawing.Size(103, 17);
            this.checkBoxDOC3.TabIndex = 16;
            this.checkBoxDOC3.Text = "Send Document";
            this.checkBoxDOC3.UseVisualStyleBackColor = true;
            // 
            // checkBoxDOC2
            // 
            this.checkBoxDOC2.AutoSize = true;
            this.checkBoxDOC2.Location = new System.Drawing.Point(342, 50);
            this.checkBoxDOC2.Name = "checkBoxDOC2";
            this.checkBoxDOC2.Size = new System.Drawing.Size(103, 17);
            this.checkBoxDOC2.TabIndex = 15;
            this.checkBoxDOC2.Text = "Send Document";
            this.checkBoxDOC2.UseVisualStyleBackColor = true;
            // 
            // checkBoxDOC1
            // 
            this.checkBoxDOC1.AutoSize = true;
            this.checkBoxDOC1.Location = new System.Drawing.Point(342, 19);
            this.checkBoxDOC1.Name = "checkBoxDOC1";
            this.checkBoxDOC1.Size = new System.Drawing.Size(103, 17);
            this.checkBoxDOC1.TabIndex = 14;
            this.checkBoxDOC1.Text = "Send Document";
            this.checkBoxDOC1.UseVisualStyleBackColor = true;
            // 
            // buttonMessage1
            // 
            this.buttonMessage1.Location = new System.Drawing.Point(256, 14);
            this.buttonMessage1.Name = "buttonMessage1";
            this.buttonMessage1.Size = new System.Drawing.Size(80, 25);
            this.buttonMessage1.TabIndex = 19;
            this.buttonMessage1.Text = "Message";
            this.buttonMessage1.UseVisualStyleBackColor = true;
            this.buttonMessage1.Click += new System.EventHandler(this.buttonMessage_Click);
            // 
            // buttonMessage2
            // 
            this.buttonMessage2.Location = new System.Drawing.Point(256, 45);
            this.buttonMessage2.Name = "buttonMessage2";
            this.buttonMessage2.Size = new System.Drawing.Size(80, 25);
            this.buttonMessage2.TabIndex = 20;
            this.buttonMessage2.Text = "Message";
            this.buttonMessage2.UseVisualStyleBackColor = true;
            this.buttonMessage2.Click += new System.EventHandler(this.buttonMessage_Click);
            // 
            // buttonMessage3
            // 
            this.buttonMessage3.Location = new System.Drawing.Point(256, 76);
            this.buttonMessage3.Name = "buttonMessage3";
            this.buttonMessage3.Size = new System.Drawing.Size(80, 25);
            this.buttonMessage3.TabIndex = 21;
            this.buttonMessage3.Text = "Message";
            this.buttonMessage3.UseVisualStyleBackColor = true;
            this.buttonMessage3.Click += new System.EventHandler(this.buttonMessage_Click);
            // 
            // buttonMessage4
            // 
            this.buttonMessage4.Location = new System.Drawing.Point(256, 107);
            this.buttonMessage4.Name = "buttonMessage4";
            this.buttonMessage4.Size = new System.Drawing.Size(80, 25);
            this.buttonMessage4.TabIndex = 22;
            this.buttonMessage4.Text = "Message";
            this.buttonMessage4.UseVisualStyleBackColor = true;
            this.buttonMessage4.Click += new System.EventHandler(this.buttonMessage_Click);
            // 
            // buttonMessage5
            // 
            this.buttonMessage5.Location = new System.Drawing.Point(256, 138);
            this.buttonMessage5.Name = "buttonMessage5";
            this.buttonMessage5.Size = new System.Drawing.Size(80, 25);
            this.buttonMessage5.TabIndex = 23;
            this.buttonMessage5.Text = "Message";
            this.buttonMessage5.UseVisualStyleBackColor = true;
            this.buttonMessage5.Click += new System.EventHandler(this.buttonMessage_Click);
            // 
            // textBoxValue2
            // 
            this.textBoxValue2.Location = new System.Drawing.Point(31, 48);
            this.textBoxValue2.Name = "textBoxValue2";
            this.textBoxValue2.Size = new System.Drawing.Size(25, 20);
            this.textBoxValue2.TabIndex = 24;
            this.textBoxValue2.Text = "1";
            // 
            // textBoxValue3
            // 
            this.textBoxValue3.Location = new System.Drawing.Point(31, 79);
            this.textBoxValue3.Name = "textBoxValue3";
            this.textBoxValue3.Size = new System.Drawing.Size(25, 20);
            this.textBoxValue3.TabIndex = 25;
            this.textBoxValue3.Text = "1";
            // 
            // textBoxValue4
            // 
            this.textBoxValue4.Location = new System.Drawing.Point(31, 110);
            this.textBoxValue4.Name = "textBoxValue4";
            this.textBoxValue4.Size = new System.Drawing.Size(25, 20);
            this.textBoxValue4.TabIndex = 26;
            this.textBoxValue4.Text = "1";
            // 
            // textBoxValue5
            // 
            this.textBoxValue5.Location = new System.Drawing.Point(31, 141);
            this.textBoxValue5.Name = "textBoxValue5";
            this.textBoxValue5.Size = new System.Drawing.Size(25, 20);
            this.textBoxValue5.TabIndex = 27;
            this.textBoxValue5.Text = "1";
            // 
            // buttonDOC5
            // 
            this.buttonDOC5.Location = new System.Drawing.Point(451, 138);
            this.buttonDOC5.Name = "buttonDOC5";
            this.buttonDOC5.Size = new System.Drawing.Size(80, 25);
            this.buttonDOC5.TabIndex = 37;
            this.buttonDOC5.Text = "Browse";
            this.buttonDOC5.UseVisualStyleBackColor = true;
            this.buttonDOC5.Click += new System.EventHandler(this.buttonDOC_Click);
            // 
            // buttonDOC4
            // 
            this.buttonDOC4.Location = new System.Drawing.Point(451, 107);
            this.buttonDOC4.Name = "buttonDOC4";
            this.buttonDOC4.Size = new System.Drawing.Size(80, 25);
            this.buttonDOC4.TabIndex = 36;
            this.buttonDOC4.Text = "Browse";
            this.buttonDOC4.UseVisualStyleBackColor = true;
            this.buttonDOC4.Click += new System.EventHandler(this.buttonDOC_Click);
            // 
            // buttonDOC3
            // 
            this.buttonDOC3.Location = new System.Drawing.Point(451, 76);
            this.buttonDOC3.Name = "buttonDOC3";
            this.buttonDOC3.Size = new System.Drawing.Size(80, 25);
            this.buttonDOC3.TabIndex = 35;
            this.buttonDOC3.Text = "Browse";
            this.buttonDOC3.UseVisualStyleBackColor = true;
            this.buttonDOC3.Click += new System.EventHandler(this.buttonDOC_Click);
            // 
            // buttonDOC2
            // 
            this.buttonDOC2.Location = new System.Drawing.Point(451, 45);
            this.buttonDOC2.Name = "buttonDOC2";
            this.buttonDOC2.Size = new System.Drawing.Size(80, 25);
            this.buttonDOC2.TabIndex = 34;
            this.buttonDOC2.Text = "Browse";
            this.buttonDOC2.UseVisualStyleBackColor = true;
            this.buttonDOC2.Click += new System.EventHandler(this.buttonDOC_Click);
            // 
            // buttonDOC1
            // 
            this.buttonDOC1.Location = new System.Drawing.Point(451, 14);
            this.buttonDOC1.Name = "buttonDOC1";
            this.buttonDOC1.Size = new System.Drawing.Size(80, 25);
            this.buttonDOC1.TabIndex = 33;
            this.buttonDOC1.Text = "Browse";
            this.buttonDOC1.UseVisualStyleBackColor = true;
            this.buttonDOC1.Click += new System.EventHandler(this.buttonDOC_Click);
            // 
            // buttonEmailMessage
            // 
            this.buttonEmailMessage.Location = new System.Drawing.Point(225, 200);
            this.buttonEmailMessage.Name = "buttonEmailMessage";
            this.buttonEmailMessage.Size = new System.Drawing.Size(130, 25);
            this.buttonEmailMessage.TabIndex = 38;
            this.buttonEmailMessage.Text = "Default Email Message";
            this.buttonEmailMessage.UseVisualStyleBackColor = true;
            this.buttonEmailMessage.Click += new System.EventHandler(this.buttonEmailMessage_Click);
            // 
            // buttonDOC6
            // 
            this.buttonDOC6.Location = new System.Drawing.Point(451, 169);
            this.buttonDOC6.Name = "buttonDOC6";
            this.buttonDOC6.Size = new System.Drawing.Size(80, 25);
            this.buttonDOC6.TabIndex = 44;
            this.buttonDOC6.Text = "Browse";
            this.buttonDOC6.UseVisualStyleBackColor = true;
            this.buttonDOC6.Click += new System.EventHandler(this.buttonDOC_Click);
            // 
            // textBoxValue6
            // 
            this.textBoxValue6.BackColor = System.Drawing.Color.LightBlue;
            this.textBoxValue6.Location = new System.Drawing.Point(31, 172);
            this.textBoxValue6.Name = "textBoxValue6";
            this.textBoxValue6.Size = new System.Drawing.Size(25, 20);
            this.textBoxValue6.TabIndex = 43;
            this.textBoxValue6.Text = "1";
            // 
            // buttonMessage6
            // 
            this.buttonMessage6.Location = new System.Drawing.Point(256, 169);
            this.buttonMessage6.Name = "buttonMessage6";
            this.buttonMessage6.Size = new System.Drawing.Size(80, 25);
            this.buttonMessage6.TabIndex = 42;
            this.buttonMessage6.Text = "Message";
            this.buttonMessage6.UseVisualStyleBackColor = true;
            this.buttonMessage6.Click += new System.EventHandler(this.buttonMessage_Click);
            // 
            // checkBoxDOC6
            // 
            this.checkBoxDOC6.AutoSize = true;
            this.checkBoxDOC6.Location = new System.Drawing.Point(342, 174);
            this.checkBoxDOC6.Name = "checkBoxDOC6";
            this.checkBoxDOC6.Size = new System.Drawing.Size(103, 17);
            this.checkBoxDOC6.TabIndex = 41;
            this.checkBoxDOC6.Text = "Send Document";
            this.checkBoxDOC6.UseVisualStyleBackColor = true;
            // 
            // checkBoxSMS6
            // 
            this.checkBoxSMS6.AutoSize = true;
            this.checkBoxSMS6.Location = new System.Drawing.Point(173, 174);
            this.checkBoxSMS6.Name = "checkBoxSMS6";
            this.checkBoxSMS6.Size = new System.Drawing.Size(77, 17);
            this.checkBoxSMS6.TabIndex = 40;
            this.checkBoxSMS6.Text = "Send SMS";
            this.checkBoxSMS6.UseVisualStyleBackColor = true;
            // 
            // checkBoxRule6
            // 
            this.checkBoxRule6.AutoSize = true;
            this.checkBoxRule6.Location = new System.Drawing.Point(12, 174);
            this.checkBoxRule6.Name = "checkBoxRule6";
            this.checkBoxRule6.Size = new System.Drawing.Size(165, 17);
            this.checkBoxRule6.TabIndex = 39;
            this.checkBoxRule6.Text = "          day(s) before departure";
            this.checkBoxRule6.UseVisualStyleBackColor = true;
            // 
            // SolberexAutomateCorrespondence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(546, 236);
            this.Controls.Add(this.buttonDOC6);
            this.Controls.Add(this.textBoxValue6);
            this.Controls.Add(this.buttonMessage6);
            this.Controls.Add(this.checkBoxDOC6);
            this.Controls.Add(this.checkBoxSMS6);
            this.Controls.Add(this.checkBoxRule6);
            this.Controls.Add(this.buttonEmailMessage);
            this.Controls.Add(this.buttonDOC5);
            this.Controls.Add(this.buttonDOC4);
            this.Controls.Add(this.buttonDOC3);
            this.Controls.Add(this.buttonDOC2);
            this.Controls.Add(this.buttonDOC1);
            this.Controls.Add(this.textBoxValue5);
            this.Controls.Add(this.textBoxValue4);
            this.Controls.Add(this.textBoxValue3);
            this.Controls.Add(this.textBoxValue2);
            this.Controls.Add(this.buttonMessage5);
            this.Controls.Add(this.buttonMessage4);
            this.Controls.Add(this.buttonMessage3);
            this.Controls.Add(this.buttonMessage2);
            this.Controls.Add(this.buttonMessage1);
            this.Controls.Add(this.checkBoxDOC5);
            this.Controls.Add(this.checkBoxDOC4);
            this.Controls.Add(this.checkBoxDOC3);
            this.Controls.Add(this.checkBoxDOC2);
            this.Controls.Add(this.checkBoxDOC1);
            this.Controls.Add(this.checkBoxSMS5);
            this.Controls.Add(this.checkBoxSMS4);
            this.Controls.Add(this.checkBoxSMS3);
            this.Controls.Add(this.checkBoxSMS2);
            this.Controls.Add(this.checkBoxSMS1);
            this.Controls.Add(this.checkBoxRule5);
            this.Controls.Add(this.checkBoxRule4);
            this.Controls.Add(this.checkBoxRule3);
            this.Controls.Add(this.checkBoxRule2);
            this.Controls.Add(this.checkBoxRule1);
            this.Controls.Add(this.SulOkCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(552, 265);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(552, 265);
            this.Name = "SolberexAutomateCorrespondence";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Automate Correspondence";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Turns a value box into a day count. Empty text gives 0, and any text that
        /// Convert.ToInt32 rejects, such as "abc" or a number past Int32 range, is caught and also
        /// gives 0; for example "12" gives 12. A 0 or a negative result such as "-3" later fails
        /// the RuleValue check in doChecks for an active rule from 2 to 6.
        /// </summary>
        private int getValue(TextBox pSource)
        {
            try
            {
                if (string.IsNullOrEmpty(pSource.Text))
                    return 0;
                else
                    return Convert.ToInt32(pSource.Text);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds six entries in rule order. List index i is rule i+1, which is how doChecks words
        /// its messages and picks the control to reopen.
        /// </summary>
        private void OK_Clicked()
        {
            // The shared cache is replaced before validation, so after a failed check it still
            // holds these unsaved entries until OK is pressed again.
            SdlCache.AutomateCorrespondence = new System.Collections.Generic.List<AutomateEntry>();

            AutomateEntry ae = new AutomateEntry();
            ae.Active = checkBoxRule1.Checked;
            ae.SendSMS = checkBoxSMS1.Checked;
            ae.SendDOC = checkBoxDOC1.Checked;
            // A null Tag becomes "", so an SMS rule without text is caught by the IsNullOrEmpty
            // test in doChecks.
            ae.SMSText = buttonMessage1.Tag == null ? "" : buttonMessage1.Tag.ToString();
            ae.DOCName = buttonDOC1.Tag == null ? "" : buttonDOC1.Tag.ToString();
            // Rule 1 has no day count, and doChecks skips the value check for index 0.
            ae.RuleValue = 0;
            SdlCache.AutomateCorrespondence.Add(ae);

            ae = new AutomateEntry();
            ae.Active = checkBoxRule2.Checked;
            ae.SendSMS = checkBoxSMS2.Checked;
            ae.SendDOC = checkBoxDOC2.Checked;
            ae.SMSText = buttonMessage2.Tag == null ? "" : buttonMessage2.Tag.ToString();
            ae.DOCName = buttonDOC2.Tag == null ? "" : buttonDOC2.Tag.ToString();
            ae.RuleValue = this.getValue(textBoxValue2);
            SdlCache.AutomateCorrespondence.Add(ae);

            ae = new AutomateEntry();
            ae.Active = checkBoxRule3.Checked;
            ae.SendSMS = checkBoxSMS3.Checked;
            ae.SendDOC = checkBoxDOC3.Checked;
            ae.SMSText = buttonMessage3.Tag == null ? "" : buttonMessage3.Tag.ToString();
            ae.DOCName = buttonDOC3.Tag == null ? "" : buttonDOC3.Tag.ToString();
            ae.RuleValue = this.getValue(textBoxValue3);
            SdlCache.AutomateCorrespondence.Add(ae);

            ae = new AutomateEntry();
            ae.Active = checkBoxRule4.Checked;
            ae.SendSMS = checkBoxSMS4.Checked;
            ae.SendDOC = checkBoxDOC4.Checked;
            ae.SMSText = buttonMessage4.Tag == null ? "" : buttonMessage4.Tag.ToString();
            ae.DOCName = buttonDOC4.Tag == null ? "" : buttonDOC4.Tag.ToString();
            ae.RuleValue = this.getValue(textBoxValue4);
            SdlCache.AutomateCorrespondence.Add(ae);

            ae = new AutomateEntry();
            ae.Active = checkBoxRule5.Checked;
            ae.SendSMS = checkBoxSMS5.Checked;
            ae.SendDOC = checkBoxDOC5.Checked;
            ae.SMSText = buttonMessage5.Tag == null ? "" : buttonMessage5.Tag.ToString();
            ae.DOCName = buttonDOC5.Tag == null ? "" : buttonDOC5.Tag.ToString();
            ae.RuleValue = this.getValue(textBoxValue5);
            SdlCache.AutomateCorrespondence.Add(ae);

            ae = new AutomateEntry();
            ae.Active = checkBoxRule6.Checked;
            ae.SendSMS = checkBoxSMS6.Checked;
            ae.SendDOC = checkBoxDOC6.Checked;
            ae.SMSText = buttonMessage6.Tag == null ? "" : buttonMessage6.Tag.ToString();
            ae.DOCName = buttonDOC6.Tag == null ? "" : buttonDOC6.Tag.ToString();
            ae.RuleValue = this.getValue(textBoxValue6);
            SdlCache.AutomateCorrespondence.Add(ae);

            // The venue and entries are written only when every active rule passes; otherwise the
            // dialog stays open on the control that doChecks reopened.
            if (doChecks())
            {
                // The venue's email message is taken from the button Tag, which
                // buttonEmailMessage_Click may have changed during this session.
                this.mActiveVenue.AutomatedEmailMessage = this.buttonEmailMessage.Tag == null ? "" : this.buttonEmailMessage.Tag.ToString();

                // If any rule asks for SMS while the venue does not allow the SMS web service, a
                // warning built from resource strings is shown and the flag is then set to true
                // before the venue is saved.
                if (!mActiveVenue.AllowSMSWebservice && (checkBoxSMS1.Checked ||
                                                        checkBoxSMS2.Checked ||
                                                        checkBoxSMS3.Checked ||
                                                        checkBoxSMS4.Checked ||
                                                        checkBoxSMS5.Checked ||
                                                        checkBoxSMS6.Checked))
                {
                    MessageBox.Show(this, SdlResources.getValue("strWarning") + "\n\n" +
                                    SdlResources.getValue("strSmsMsg") + "\n\n" + 
                                    SdlResources.getValue("strNoAction"),
                                    SdlResources.getValue("strSmsStatus"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    mActiveVenue.AllowSMSWebservice = true;
                }

                // The venue is saved before the entries and whatever their save returns, so the
                // venue can be stored while the dialog stays open because SaveAutomateEntries
                // returned false.
                SdlDB.DBServer.SaveVenueInfo(ref mActiveVenue);

                if (SdlDB.DBServer.SaveAutomateEntries(SdlCache.AutomateCorrespondence))
                    Close();
            }
        }

        /// <summary>
        /// Walks the cached entries in order and stops at the first fault of an active rule.
        /// Inactive rules are not checked. For each rule it tests SMS text, then document, then day
        /// count. For example, if rule 3 is active with SendSMS set and empty text, it warns about
        /// "rule 3", calls selectMessage(3) to open that rule's message editor, and returns false.
        /// A null or empty list, or any exception, also gives false.
        /// </summary>
        private bool doChecks()
        {
            try
            {
                if (SdlCache.AutomateCorrespondence == null)
                    return false;

                if (SdlCache.AutomateCorrespondence.Count <= 0)
                    return false;

                for (int i = 0; i < SdlCache.AutomateCorrespondence.Count; i++)
                {
                    if (SdlCache.AutomateCorrespondence[i].Active)
                    {
                        if (SdlCache.AutomateCorrespondence[i].SendSMS && string.IsNullOrEmpty(SdlCache.AutomateCorrespondence[i].SMSText))
                        {
                            MessageBox.Show(this, "Please enter a message for rule " + (i + 1).ToString(), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            selectMessage(i + 1);
                            return false;
                        }

                        if (SdlCache.AutomateCorrespondence[i].SendDOC && string.IsNullOrEmpty(SdlCache.AutomateCorrespondence[i].DOCName))
                        {
                            MessageBox.Show(this, "Please select a document for rule " + (i + 1).ToString(), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            selectDoc(i + 1);
                            return false;
                        }

                        // The check is skipped for i == 0 because rule 1 has no value box.
                        if (i > 0 && SdlCache.AutomateCorrespondence[i].RuleValue <= 0)
                        {
                            MessageBox.Show(this, "Please enter a value for rule " + (i + 1).ToString(), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            selectValue(i + 1);
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // An exception is shown to the user rather than thrown, and the method falls
                // through to return false.
                MessageBox.Show(this, ex.Message, "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return false;
        }

        /// <summary>
        /// Closes without rebuilding the cache or saving; edits held in the Tags and controls are
        /// discarded.
        /// </summary>
        private void Cancel_Clicked()
        {
            Close();
        }

        /// <summary>
        /// Maps a 1-based rule number to its Message button. PerformClick runs the same handler as
        /// a user click, so the SMS editor opens directly; numbers outside 1 to 6 do nothing.
        /// </summary>
        private void selectMessage(int pRule)
        {
            switch (pRule)
            {
                case 1:
                    this.buttonMessage1.PerformClick();
                    break;
                case 2:
                    this.buttonMessage2.PerformClick();
                    break;
                case 3:
                    this.buttonMessage3.PerformClick();
                    break;
                case 4:
                    this.buttonMessage4.PerformClick();
                    break;
                case 5:
                    this.buttonMessage5.PerformClick();
                    break;
                case 6:
                    this.buttonMessage6.PerformClick();
                    break;
            }
        }

        /// <summary>
        /// Same mapping for the Browse buttons, so a missing document reopens the file picker for
        /// that rule.
        /// </summary>
        private void selectDoc(int pRule)
        {
            switch (pRule)
            {
                case 1:
                    this.buttonDOC1.PerformClick();
                    break;
                case 2:
                    this.buttonDOC2.PerformClick();
                    break;
                case 3:
                    this.buttonDOC3.PerformClick();
                    break;
                case 4:
                    this.buttonDOC4.PerformClick();
                    break;
                case 5:
                    this.buttonDOC5.PerformClick();
                    break;
                case 6:
                    this.buttonDOC6.PerformClick();
                    break;
            }
        }

        private void selectValue(int pRule)
        {
            switch (pRule)
            {
                // Rule 1 has no value box, so there is nothing to focus.
                case 1:
                    break;
                case 2:
                    // Focus followed by SelectAll lets typing replace the invalid count at once.
                    this.textBoxValue2.Focus();
                    this.textBoxValue2.SelectAll();
                    break;
                case 3:
                    this.textBoxValue3.Focus();
                    this.textBoxValue3.SelectAll();
                    break;
                case 4:
                    this.textBoxValue4.Focus();
                    this.textBoxValue4.SelectAll();
                    break;
                case 5:
                    this.textBoxValue5.Focus();
                    this.textBoxValue5.SelectAll();
                    break;
                case 6:
                    this.textBoxValue6.Focus();
                    this.textBoxValue6.SelectAll();
                    break;
            }
        }

        /// <summary>
        /// Seeds the SMS editor with this button's current Tag, shows it modally, then stores its
        /// MessageText back in the Tag. This happens however the editor was closed.
        /// </summary>
        private void buttonMessage_Click(object sender, EventArgs e)
        {
            Button senderButton = (Button)sender;
            
            SolberexSMSMessage nSMSMessage = new SolberexSMSMessage(senderButton.Tag == null ? "" : senderButton.Tag.ToString(), true);
            nSMSMessage.ShowDialog(this);
            ((Button)sender).Tag = nSMSMessage.MessageText;
        }

        /// <summary>
        /// Shared by all six Browse buttons; sender is the Browse button of the rule being edited.
        /// </summary>
        private void buttonDOC_Click(object sender, EventArgs e)
        {
            Button senderButton = (Button)sender;

            openFileDialog.Title = "Select an document file.";
            openFileDialog.Filter = "All document files (*.doc;*.docx)|*.doc;*.docx";
            // Preselects the name stored for this rule; the dialog starts in the report path.
            openFileDialog.FileName = senderButton.Tag == null ? "" : senderButton.Tag.ToString();
            openFileDialog.InitialDirectory = SdlCache.GetReportPath();
            // The dialog result is not checked; the Tag changes whenever SafeFileName is non-empty
            // afterwards.
            openFileDialog.ShowDialog();
            if (!string.IsNullOrEmpty(openFileDialog.SafeFileName))
                ((Button)sender).Tag = openFileDialog.SafeFileName;
        }

        /// <summary>
        /// Unlike the rule buttons, this seeds the editor from the venue field rather than from the
        /// Tag. The venue field changes only when OK passes validation.
        /// </summary>
        private void buttonEmailMessage_Click(object sender, EventArgs e)
        {
            Button senderButton = (Button)sender;
            // The second argument is false here and true for the SMS rules; the editor's use of it
            // is not shown in this file.
            SolberexSMSMessage nSMSMessage = new SolberexSMSMessage(this.mActiveVenue.AutomatedEmailMessage, false);
            nSMSMessage.ShowDialog(this);
            ((Button)sender).Tag = nSMSMessage.MessageText;
        }
    }
}
