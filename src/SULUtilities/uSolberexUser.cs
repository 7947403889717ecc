/*
 * Edits one employee record in a Windows Forms dialog. initialise loads an SdlUser from
 * SdlDB.DBServer, binds most fields to controls and fills the rest by hand. doSave checks the
 * input, copies the hand-filled values back, saves through the server and updates SdlCache.Users.
 * mUser is the state that every handler reads or changes, so initialise must run before any of
 * them. Side dialogs for security, dashboard items and a replacement employee, plus two
 * fingerprint capture routes, write into mUser or related cached records. Clearing the Active box
 * saves reassigned products straight away, apart from doSave.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using DPUruNet;
using SharedUtils;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
    public class SolberexUser : FormTemplate
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxFirstname;
        private System.Windows.Forms.TextBox textBoxLastname;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxConfPassword;
        private System.Windows.Forms.Button buttonSecurity;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonSaveClose;
        private System.Windows.Forms.CheckBox checkBoxSuperUser;
        /// <summary>
        /// Record being edited, loaded in initialise and passed by ref to SaveUser, which may
        /// replace it; it stays null if the database was inactive at construction.
        /// </summary>
        private SdlUser mUser = null;
        /// <summary>
        /// Bit set built in doSave from the authorised-app check boxes and then cast to ShAppTypes.
        /// </summary>
        private int mAuthorisedApps;
        /// <summary>
        /// Holds a Housekeeping grant found at load time, since no check box shows it; doSave ORs
        /// its bit back in so a save keeps that grant.
        /// </summary>
        private bool mHasHousekeeping = false;
        private System.Windows.Forms.CheckBox checkBox_Active;
        private System.Windows.Forms.GroupBox AuthorisedAppsGroupBox;
        private System.Windows.Forms.CheckBox AuthPOSCheckBox;
        private System.Windows.Forms.CheckBox AuthConfCheckBox;
        private System.Windows.Forms.CheckBox AuthAccomCheckBox;
        private System.Windows.Forms.Label OnlyNumbersLabel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxRefreshSpeed;
        private System.Windows.Forms.Button buttonFingerPrint;
        private System.Windows.Forms.CheckBox CSSCheckBox;
        private System.Windows.Forms.GroupBox CommissionGroupBox;
        private System.Windows.Forms.CheckBox commExclTaxesCbx;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox commPercOnConfSalesTxb;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox commPercOnAccomSalesTxb;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox commDeductCCPercTxb;
        private System.Windows.Forms.TextBox commPercOnPosSalesTxb;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox commDeductCC_Cbx;
        private System.Windows.Forms.CheckBox commInclExtrasResCbx;
        private System.Windows.Forms.CheckBox commInclExtrasConfCbx;
        private System.Windows.Forms.Button buttonDashboardSetup;
        private System.Windows.Forms.CheckBox FloatCheckBox;
        private System.Windows.Forms.CheckBox TimeAndAttendanceCheckbox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox HourRateTextBox;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Passes -1 as the user ID; if the loaded record's ID is zero or less, the security button
        /// stays disabled until a save assigns a positive ID.
        /// </summary>
        public SolberexUser()
        {
            initialise(-1);
        }

        public SolberexUser(int pUserID)
        {
            initialise(pUserID);
        }

        public SolberexUser(int contactTypeID, int pUserID)
        {
            initialise(pUserID);
        }

        /// <summary>
        /// Builds the controls and then, only while SdlDB is active, loads the user, sets input
        /// limits, bindings and hand-filled fields, and adjusts the layout for POS access.
        /// Returning early leaves mUser null and the controls unbound.
        /// </summary>
        private void initialise(int pUserID)
        {
            InitializeComponent();
            if (!SdlDB.Active)
                return;


            mUser = SdlDB.DBServer.LoadUser(pUserID);
            // Security settings can only be opened for a stored user with a positive ID.
            buttonSecurity.Enabled = mUser.UserID > 0;
            // Each box gets a maximum length and a set of allowed characters. The length comes
            // from the SdUsers column, except 5 for refresh speed and 10 for the hourly rate.
            // Names allow letters and punctuation, the login allows letters, digits and
            // underscore, passwords and refresh speed allow digits, and rates allow digits and a
            // dot.
            SulValidateText.initialise(textBoxFirstname, SdlCache.UIColumnLength("SdUsers", "Firstname"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            SulValidateText.initialise(textBoxLastname, SdlCache.UIColumnLength("SdUsers", "Lastname"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
            SulValidateText.initialise(textBoxUsername, SdlCache.UIColumnLength("SdUsers", "Username"), "a-z,A-Z,0-9,_", false);
            SulValidateText.initialise(textBoxPassword, SdlCache.UIColumnLength("SdUsers", "Password"), "0-9", false);
            SulValidateText.initialise(textBoxConfPassword, SdlCache.UIColumnLength("SdUsers", "Password"), "0-9", false);
            SulValidateText.initialise(textBoxRefreshSpeed, 5, "0-9", false);
            SulValidateText.initialise(HourRateTextBox, 10, "0-9,.", false);
            SulValidateText.initialise(commDeductCCPercTxb, SdlCache.UIColumnLength("SdUsers", "CommDeductCCPerc"), "0-9,.", false);
            SulValidateText.initialise(commPercOnPosSalesTxb, SdlCache.UIColumnLength("SdUsers", "CommPercOnPosSales"), "0-9,.", false);
            SulValidateText.initialise(commPercOnAccomSalesTxb, SdlCache.UIColumnLength("SdUsers", "CommPercOnAccomSales"), "0-9,.", false);
            SulValidateText.initialise(commPercOnConfSalesTxb, SdlCache.UIColumnLength("SdUsers", "CommPercOnConfSales"), "0-9,.", false);

            // Commission
            commExclTaxesCbx.DataBindings.Add("Checked", mUser, "CommCalculateExclTaxes");
            commInclExtrasResCbx.DataBindings.Add("Checked", mUser, "CommInclResExtras");
            commInclExtrasConfCbx.DataBindings.Add("Checked", mUser, "CommInclConfExtras");

            // The CC deduction box is ticked and filled only for a positive stored value; at zero
            // it stays unticked and its disabled text box keeps its empty designer text, which
            // percToDouble reads as 0.
            if (mUser.CommDeductCCPerc > 0)
            {
                commDeductCC_Cbx.Checked = true;
                commDeductCCPercTxb.Text = mUser.CommDeductCCPerc.ToString();
            }
            // These percentages are shown as plain text rather than bound; doSave reads them back
            // through percToDouble, so a stored 7.5 round-trips as 7.5 in the current culture.
            commPercOnPosSalesTxb.Text = mUser.CommPercOnPosSales.ToString();
            commPercOnAccomSalesTxb.Text = mUser.CommPercOnAccomSales.ToString();
            commPercOnConfSalesTxb.Text = mUser.CommPercOnConfSales.ToString();

            // These bindings push edits into mUser when each control validates, so doSave reads
            // the bound properties straight from mUser.
            textBoxFirstname.DataBindings.Add("Text", mUser, "Firstname");
            textBoxLastname.DataBindings.Add("Text", mUser, "Lastname");
            textBoxUsername.DataBindings.Add("Text", mUser, "LoginName");
            textBoxPassword.DataBindings.Add("Text", mUser, "LoginPassword");
            textBoxRefreshSpeed.DataBindings.Add("Text", mUser, "RefreshSpeed");
            checkBoxSuperUser.DataBindings.Add("Checked", mUser, "IsSuperUser");
            checkBox_Active.DataBindings.Add("Checked", mUser, "IsActive");
            TimeAndAttendanceCheckbox.DataBindings.Add("Checked", mUser, "TimeAndAttendance");
            // The hourly rate is shown with two decimals, e.g. 12.5 as 12.50, and doSave parses it
            // back as a decimal.
            HourRateTextBox.Text = mUser.PerHourRate.ToString("0.00");
            // Each flag set in AuthApps ticks its box; e.g. Accommodation and POS flags tick those
            // two boxes and leave Conference and CSS clear.
            if ((mUser.AuthApps & ShAppTypes.Accommodation) != 0)
                AuthAccomCheckBox.Checked = true;
            if ((mUser.AuthApps & ShAppTypes.Conference) != 0)
                AuthConfCheckBox.Checked = true;
            if ((mUser.AuthApps & ShAppTypes.POS) != 0)
                AuthPOSCheckBox.Checked = true;
            if ((mUser.AuthApps & ShAppTypes.CRS) != 0)
                CSSCheckBox.Checked = true;
            if ((mUser.AuthApps & ShAppTypes.Housekeeping) != 0)
                mHasHousekeeping = true;

            // Pre-fills the confirmation with the stored password so that an unchanged password
            // passes the match check in doSave.
            textBoxConfPassword.Text = mUser.LoginPassword;
            //Adjust layout if no Pos Access - Don't show Float when son No-Pos
                if (!SdlDB.DBServer.MayExecuteApp((int)ShAppTypes.POS))
                {
                    // Without POS access the float option is hidden and the lower controls move
                    // up. Buttons go from y 472 to 452, the commission box from 372 to 349, and
                    // the client height from 551 to 531.
                    buttonClose.Location = new Point(153, 452);
                    buttonSaveClose.Location = new Point(47, 452);
                    CommissionGroupBox.Location = new Point(9, 349);
                    FloatCheckBox.Visible = false;
                    this.ClientSize = new Size(295, 531);
                }
                else
                {
                    buttonClose.Location = new Point(153, 472);
                    buttonSaveClose.Location = new Point(47, 472);
                    CommissionGroupBox.Location = new Point(9, 372);
                    FloatCheckBox.Visible = true;
                    // FloatControl is bound only in this branch, so without POS access the form
                    // never touches that value.
                    FloatCheckBox.DataBindings.Add("Checked", mUser, "FloatControl");
                    this.ClientSize = new Size(295, 551);
                }

        }

        private void buttonSecurity_Click(object sender, System.EventArgs e)
        {
            if (mUser.UserID <= 0)
                return;
            // Copies the current Super User tick into the cached user before the dialog opens.
            // Afterwards the box is set from the cached flag, so it shows whatever the dialog left
            // there.
            SdlCache.GetUserFromUserID(mUser.UserID).IsSuperUser = checkBoxSuperUser.Checked;

            SolberexUserSecurity userSecurity = new SolberexUserSecurity(mUser.UserID);
            userSecurity.ShowDialog(this);

            checkBoxSuperUser.Checked = SdlCache.GetUserFromUserID(mUser.UserID).IsSuperUser;
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            doSave();
        }

        private void buttonSaveClose_Click(object sender, System.EventArgs e)
        {
            // Closes only when doSave reports success; on failure the form stays open, usually
            // with focus on the field that failed.
            if (doSave())
                Close();
        }

        /// <summary>
        /// Checks in a fixed order and stops at the first failure: last name, login, password,
        /// confirmation, match, numeric password, password uniqueness, hourly rate, login
        /// uniqueness. Only after all of them pass are the remaining values copied into mUser and
        /// saved; the result is SaveUser's.
        /// </summary>
        private bool doSave()
        {
            // Whitespace-only text counts as empty because each check trims first.
            if (textBoxLastname.Text.Trim() == "")
            {
                MessageBox.Show(this, SdlResources.getValue("strErrLastName"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxLastname.Focus();
                textBoxLastname.SelectAll();
                return false;
            }
            else if (textBoxUsername.Text.Trim() == "")
            {
                MessageBox.Show(this, SdlResources.getValue("strLoginName"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxUsername.Focus();
                textBoxUsername.SelectAll();
                return false;
            }
            else if (textBoxPassword.Text.Trim() == "")
            {
                MessageBox.Show(this, SdlResources.getValue("strLoginPassword"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxPassword.Focus();
                textBoxPassword.SelectAll();
                return false;
            }
            else if (textBoxConfPassword.Text.Trim() == "")
            {
                MessageBox.Show(this, SdlResources.getValue("strConfirmPassword"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxConfPassword.Focus();
                textBoxConfPassword.SelectAll();
                return false;
            }
            else if (textBoxPassword.Text.Trim() != textBoxConfPassword.Text.Trim())
            {
                MessageBox.Show(this, SdlResources.getValue("strPasswordsDontMatch"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxConfPassword.Focus();
                textBoxConfPassword.SelectAll();
                return false;
            }
            else
            {
                bool isInt = false;
                // IsInteger reports its result through the ref flag rather than a return value.
                SulValidate.mSulValidate.IsInteger(textBoxPassword, ref isInt);
                if (!isInt)
                {
                    MessageBox.Show(this, "Passwords can only consist of numbers !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A non-numeric password also clears the confirmation, so it must be typed
                    // again.
                    textBoxConfPassword.Clear();
                    textBoxPassword.Focus();
                    textBoxPassword.SelectAll();
                    return isInt;
                }
                else
                {
                    // Counts SdUsers rows other than this user's ID whose password, decrypted with
                    // the row's Username as pass phrase, equals the entered text. Any count above
                    // zero rejects the password.
                    if (SdlDB.DBServer.CountRows("SdUsers", "WHERE cast(DecryptByPassPhrase(Username, [Password]) as nvarchar)=" + SdlDB.SQLString(textBoxPassword.Text.Trim(), false) + " AND UserID<>" + SdlDB.SQLSetIdStr(mUser.UserID)) != 0)
                    {
                        MessageBox.Show(this, "Password already in use ! Please enter a different password !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        textBoxPassword.Focus();
                        textBoxPassword.SelectAll();
                        return false;
                    }
                    else
                    {
                        decimal aHourRate;
                        if (!decimal.TryParse(HourRateTextBox.Text.Trim(), out aHourRate))
                        {
                            MessageBox.Show(this, "Please enter a valid per hour rate !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            HourRateTextBox.Focus();
                            HourRateTextBox.SelectAll();
                            return false;
                        }
                        // The rate is stored before the login check below, so a later failure
                        // still leaves the new rate on mUser.
                        mUser.PerHourRate = aHourRate;
                        // Login names must be unique among active cached users, ignoring case;
                        // inactive users and this user's own entry are skipped. For example,
                        // "Anna" clashes with an active "anna" but not with an inactive one.
                        foreach (SdlUser aUser in SdlCache.Users)
                        {
                            if (aUser.IsActive && aUser.UserID != mUser.UserID)
                            {
                                if (aUser.LoginName.ToLower() == textBoxUsername.Text.ToLower())
                                {
                                    MessageBox.Show(this, SdlResources.getValue("strUserExists"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                        // Each ticked box ORs its bit into mAuthorisedApps before the cast; e.g.
                        // Accommodation and POS ticked give 2 | 2048 = 2050.
                        mUser.AuthApps = 0;
                        if (AuthAccomCheckBox.Checked)
                            mAuthorisedApps |= 2;
                        if (AuthConfCheckBox.Checked)
                            mAuthorisedApps |= 128;
                        if (AuthPOSCheckBox.Checked)
                            mAuthorisedApps |= 2048;
                        if (CSSCheckBox.Checked)
                            mAuthorisedApps |= 256;
                        if (mHasHousekeeping)
                            mAuthorisedApps |= 16384;

                        mUser.AuthApps = (ShAppTypes)mAuthorisedApps;

                        mUser.CommCalculateExclTaxes = commExclTaxesCbx.Checked;
                        // The CC deduction counts only when ticked and positive: ticked with "2.5"
                        // gives 2.5, while unticked or "0" gives 0.
                        mUser.CommDeductCCPerc = commDeductCC_Cbx.Checked && percToDouble(commDeductCCPercTxb.Text) > 0 ? percToDouble(commDeductCCPercTxb.Text) : 0;
                        mUser.CommPercOnPosSales = percToDouble(commPercOnPosSalesTxb.Text);
                        mUser.CommPercOnAccomSales = percToDouble(commPercOnAccomSalesTxb.Text);
                        mUser.CommPercOnConfSales = percToDouble(commPercOnConfSalesTxb.Text);

                        // SaveUser takes mUser by ref and can change its ID, so the security
                        // button is re-evaluated afterwards.
                        bool isSaved = SdlDB.DBServer.SaveUser(ref mUser);
                        buttonSecurity.Enabled = mUser.UserID > 0;

                        if (isSaved)
                        {
                            // Replaces the cached entry with the same ID, or appends mUser when
                            // none exists, so SdlCache.Users matches the saved record; an activity
                            // entry is then logged under Configuration.
                            bool userIsInList = false;
                            for (int i = 0; i < SdlCache.Users.Count; i++)
                            {
                                if (SdlCache.Users[i].UserID == mUser.UserID)
                                {
                                    userIsInList = true;
                                    SdlCache.Users[i] = mUser;
                                    break;
                                }
                            }

                            if (!userIsInList)
                                SdlCache.Users.Add(mUser);
                            SdlDB.DBServer.AddActivity("User created new user account for: " + SdlCache.GetUserFirstLastName(mUser.UserID), ActivityCategory.Configuration, -1, SdlCache.ActiveUserID);
                        }
                        return isSaved;
                    }

                }

            }

        }

        private static double percToDouble(string pText)
        {
            if (pText == null || pText.Trim() == "")
                return 0;
            return Convert.ToDouble(pText.Trim());
        }

        private void SolberexUser_Load(object sender, EventArgs e)
        {

        }

        private void checkBox_Active_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBox_Active.Checked)
            {
                SdlVenueInfo aVenueDetails = SdlDB.DBServer.GetActiveVenue();
                // Deactivation is refused while this user is the venue's notification employee
                // with notification switched on. Re-ticking the box fires this handler again,
                // which then does nothing because Checked is true.
                if (aVenueDetails.EmployeeNotifyID == mUser.UserID && aVenueDetails.EmployeeDoNotify)
                {
                    MessageBox.Show("This employee is selected as the Reservation Notification Employee." + "First select a different user under venue settings -> Deposits & Accounting before you can de-activating this one", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    checkBox_Active.Checked = true;
                }
                else
                {
                    // This only warns: the loop stops at the first product naming this user as
                    // re-order employee, and the prompt below still opens.
                    foreach (SdhProduct aProduct in SdlCache.Products)
                    {
                        if (mUser.UserID == aProduct.ResponsibleEmployee1ID || mUser.UserID == aProduct.ResponsibleEmployee2ID)
                        {
                            MessageBox.Show("This person is responsible for re-ordering products." + "\n" + "Please select a different employee before de-activating this employee.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                    }

                    string message = "Please select the employee who will take over the responsibilities of " + SdlCache.DisplayName(mUser.UserID);
                    // The prompt returns a user ID; zero or less means no replacement was chosen
                    // and nothing is reassigned.
                    SolberexUserPrompt aPrompt = new SolberexUserPrompt(message, mUser.UserID);
                    aPrompt.ShowDialog(this);
                    int selectedItemUserID = aPrompt.getSelectedUserID();

                    if (selectedItemUserID > 0)
                    {
                        bool saveresult = false;
                        // Each product naming this user in any of the three responsibility fields
                        // gets the chosen user in those fields and is saved one by one. The
                        // product cache is reloaded from the database if at least one save
                        // succeeded.
                        foreach (SdhProduct aProduct in SdlCache.Products)
                        {
                            if (mUser.UserID == aProduct.ResponsibleEmployee1ID || mUser.UserID == aProduct.ResponsibleEmployee2ID || mUser.UserID == aProduct.Responsible_UserID)
                            {
                                if (mUser.UserID == aProduct.ResponsibleEmployee1ID) aProduct.ResponsibleEmployee1ID = selectedItemUserID;
                                if (mUser.UserID == aProduct.ResponsibleEmployee2ID) aProduct.ResponsibleEmployee2ID = selectedItemUserID;
                                if (mUser.UserID == aProduct.Responsible_UserID) aProduct.Responsible_UserID = selectedItemUserID;
                                SdhProduct productToSave = aProduct;
                                if (SdlDB.DBServer.SaveProduct(ref productToSave)) saveresult = true;
                            }
                        }
                        if (saveresult) SdlCache.Products = SdlDB.DBServer.LoadAllProducts();
                    }
                }
            }
        }


        private void checkBoxSuperUser_CheckedChanged(object sender, EventArgs e)
        {
            // Sets mUser.IsSuperUser directly as well, alongside the binding on the same property.
            if (checkBoxSuperUser.Checked)
                mUser.IsSuperUser = true;
            else
                mUser.IsSuperUser = false;
        }

        private void buttonFingerPrint_Click(object sender, EventArgs e)
        {
            DigitalPersona.Form_Main fpEnroll = new DigitalPersona.Form_Main();
            // The error appears only when both capture routes are unavailable: the device library
            // reports status 0 and no reader is selected.
            if (BioNetACSLib.BioNetACSDLL._GetDeviceStatus() == 0 && fpEnroll.CurrentReader == null)
            {
                MessageBox.Show(this, "Semper can't find the device.\n" + "Please make sure the device is installed and plugged in correctly!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // A non-zero device status takes priority over the reader. Earlier prints are
                // cleared, and the scan result arrives later through the static callback.
                if (BioNetACSLib.BioNetACSDLL._GetDeviceStatus() != 0)
                {
                    mUser.Fingerprint1 = null;
                    mUser.Fingerprint2 = null;
                    mUser.Fingerprint3 = null;
                    SDKSampleCSharp.Scan.callerOnReturn1 += new SDKSampleCSharp.Scan.OnReturn1(Scan_callerOnReturn);
                    SDKSampleCSharp.Scan fpScan = new SDKSampleCSharp.Scan();
                    fpScan.Start();
                }
                else
                {
                    if (fpEnroll.CurrentReader != null)
                    {
                        // The reader route yields one template, which is stored in all three
                        // fingerprint fields; a null result leaves them unchanged.
                        fpEnroll.Enroll();
                        if (fpEnroll.ReturnVal != null) mUser.Fingerprint1 = mUser.Fingerprint2 = mUser.Fingerprint3 = (byte[])fpEnroll.ReturnVal;
                        fpEnroll.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Stores the three scanned images, then unsubscribes. Removing with a new delegate works
        /// because delegates compare by target and method, so one scan updates mUser once.
        /// </summary>
        private void Scan_callerOnReturn(byte[] img1, byte[] img2, byte[] img3)
        {
            mUser.Fingerprint1 = img1;
            mUser.Fingerprint2 = img2;
            mUser.Fingerprint3 = img3;
            SDKSampleCSharp.Scan.callerOnReturn1 -= new SDKSampleCSharp.Scan.OnReturn1(Scan_callerOnReturn);
        }

        private void commDeductCC_Cbx_CheckedChanged(object sender, EventArgs e)
        {
            if (commDeductCC_Cbx.Checked)
                commDeductCCPercTxb.Enabled = true;
            else
            {
                // Unticking also resets the text to "0", so doSave then stores 0.
                commDeductCCPercTxb.Enabled = false;
                commDeductCCPercTxb.Text = "0";
            }
        }

        private void textBoxRefreshSpeed_Leave(object sender, EventArgs e)
        {
            // Raises any refresh speed below 60 to 60 when the box loses focus, e.g. 45 becomes
            // 60.
            if (mUser.RefreshSpeed < 60)
                mUser.RefreshSpeed = 60;
        }

        private void buttonDashboardSetup_Click(object sender, EventArgs e)
        {
            // Passes in the current items and takes back the dialog's UsersDashboardItems however
            // the dialog was closed; they reach the database only when doSave runs.
            DashboardSetupForm formDBSettings = new DashboardSetupForm(mUser.DashboardItems);
            formDBSettings.ShowDialog(this);
            mUser.DashboardItems = formDBSettings.UsersDashboardItems;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions and client size set here are provisional, because initialise moves the buttons
        /// and commission box and resizes the form depending on POS access. The accommodation and
        /// conference commission controls start hidden, yet doSave still reads their text.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxFirstname = new System.Windows.Forms.TextBox();
            this.textBoxLastname = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxConfPassword = new System.Windows.Forms.TextBox();
            this.buttonSecurity = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.checkBoxSuperUser = new System.Windows.Forms.CheckBox();
            this.checkBox_Active = new System.Windows.Forms.CheckBox();
            this.AuthorisedAppsGroupBox = new System.Windows.Forms.GroupBox();
            this.CSSCheckBox = new System.Windows.Forms.CheckBox();
            this.AuthPOSCheckBox = new System.Windows.Forms.CheckBox();
            this.AuthConfCheckBox = new System.Windows.Forms.CheckBox();
            this.AuthAccomCheckBox = new System.Windows.Forms.CheckBox();
            this.OnlyNumbersLabel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxRefreshSpeed = new System.Windows.Forms.TextBox();
            this.buttonFingerPrint = new System.Windows.Forms.Button();
            this.CommissionGroupBox = new System.Windows.Forms.GroupBox();
            this.commInclExtrasResCbx = new System.Windows.Forms.CheckBox();
            this.commInclExtrasConfCbx = new System.Windows.Forms.CheckBox();
            this.commDeductCCPercTxb = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.commPercOnConfSalesTxb = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.commPercOnAccomSalesTxb = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.commPercOnPosSalesTxb = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.commDeductCC_Cbx = new System.Windows.Forms.CheckBox();
            this.commExclTaxesCbx = new System.Windows.Forms.CheckBox();
            this.buttonDashboardSetup = new System.Windows.Forms.Button();
            this.FloatCheckBox = new System.Windows.Forms.CheckBox();
            this.TimeAndAttendanceCheckbox = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.HourRateTextBox = new System.Windows.Forms.TextBox();
            this.AuthorisedAppsGroupBox.SuspendLayout();
            this.CommissionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Firstname :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Lastname :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Username :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Password :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 132);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Confirm Password :";
            // 
            // textBoxFirstname
            // 
            this.textBoxFirstname.Location = new System.Drawing.Point(115, 12);
            this.textBoxFirstname.Name = "textBoxFirstname";
            this.textBoxFirstname.Size = new System.Drawing.Size(166, 20);
            this.textBoxFirstname.TabIndex = 0;
            // 
            // textBoxLastname
            // 
            this.textBoxLastname.Location = new System.Drawing.Point(115, 38);
            this.textBoxLastname.Name = "textBoxLastname";
            this.textBoxLastname.Size = new System.Drawing.Size(166, 20);
            this.textBoxLastname.TabIndex = 1;
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Location = new System.Drawing.Point(115, 64);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(166, 20);
            this.textBoxUsername.TabIndex = 2;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(115, 103);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(166, 20);
            this.textBoxPassword.TabIndex = 3;
            // 
            // textBoxConfPassword
            // 
            this.textBoxConfPassword.Location = new System.Drawing.Point(115, 129);
            this.textBoxConfPassword.Name = "textBoxConfPassword";
            this.textBoxConfPassword.PasswordChar = '*';
            this.textBoxConfPassword.Size = new System.Drawing.Size(166, 20);
            this.textBoxConfPassword.TabIndex = 4;
            // 
            // buttonSecurity
            // 
            this.buttonSecurity.Location = new System.Drawing.Point(193, 181);
            this.buttonSecurity.Name = "buttonSecurity";
            this.buttonSecurity.Size = new System.Drawing.Size(80, 40);
            this.buttonSecurity.TabIndex = 8;
            this.buttonSecurity.Text = "Configure Security";
            this.buttonSecurity.UseVisualStyleBackColor = true;
            this.buttonSecurity.Click += new System.EventHandler(this.buttonSecurity_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(153, 478);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(98, 25);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(47, 478);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(100, 25);
            this.buttonSaveClose.TabIndex = 10;
            this.buttonSaveClose.Text = "Save && Close";
            this.buttonSaveClose.UseVisualStyleBackColor = true;
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            // 
            // checkBoxSuperUser
            // 
            this.checkBoxSuperUser.AutoSize = true;
            this.checkBoxSuperUser.Location = new System.Drawing.Point(115, 155);
            this.checkBoxSuperUser.Name = "checkBoxSuperUser";
            this.checkBoxSuperUser.Size = new System.Drawing.Size(79, 17);
            this.checkBoxSuperUser.TabIndex = 5;
            this.checkBoxSuperUser.Text = "Super User";
            this.checkBoxSuperUser.UseVisualStyleBackColor = true;
            this.checkBoxSuperUser.CheckedChanged += new System.EventHandler(this.checkBoxSuperUser_CheckedChanged);
            // 
            // checkBox_Active
            // 
            this.checkBox_Active.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_Active.ForeColor = System.Drawing.Color.Red;
            this.checkBox_Active.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBox_Active.Location = new System.Drawing.Point(196, 155);
            this.checkBox_Active.Name = "checkBox_Active";
            this.checkBox_Active.Size = new System.Drawing.Size(85, 20);
            this.checkBox_Active.TabIndex = 6;
            this.checkBox_Active.Text = "Active";
            this.checkBox_Active.CheckedChanged += new System.EventHandler(this.checkBox_Active_CheckedChanged);
            // 
            // AuthorisedAppsGroupBox
            // 
            this.AuthorisedAppsGroupBox.Controls.Add(this.CSSCheckBox);
            this.AuthorisedAppsGroupBox.Controls.Add(this.AuthPOSCheckBox);
            this.AuthorisedAppsGroupBox.Controls.Add(this.AuthConfCheckBox);
            this.AuthorisedAppsGroupBox.Controls.Add(this.AuthAccomCheckBox);
            this.AuthorisedAppsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AuthorisedAppsGroupBox.Location = new System.Drawing.Point(9, 227);
            this.AuthorisedAppsGroupBox.Name = "AuthorisedAppsGroupBox";
            this.AuthorisedAppsGroupBox.Size = new System.Drawing.Size(282, 66);
            this.AuthorisedAppsGroupBox.TabIndex = 12;
            this.AuthorisedAppsGroupBox.TabStop = false;
            this.AuthorisedAppsGroupBox.Text = "User is authorised for :";
            // 
            // CSSCheckBox
            // 
            this.CSSCheckBox.AutoSize = true;
            this.CSSCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CSSCheckBox.Location = new System.Drawing.Point(119, 42);
            this.CSSCheckBox.Name = "CSSCheckBox";
            this.CSSCheckBox.Size = new System.Drawing.Size(47, 17);
            this.CSSCheckBox.TabIndex = 3;
            this.CSSCheckBox.Text = "CSS";
            this.CSSCheckBox.UseVisualStyleBackColor = true;
            // 
            // AuthPOSCheckBox
            // 
            this.AuthPOSCheckBox.AutoSize = true;
            this.AuthPOSCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AuthPOSCheckBox.Location = new System.Drawing.Point(11, 42);
            this.AuthPOSCheckBox.Name = "AuthPOSCheckBox";
            this.AuthPOSCheckBox.Size = new System.Drawing.Size(48, 17);
            this.AuthPOSCheckBox.TabIndex = 2;
            this.AuthPOSCheckBox.Text = "POS";
            this.AuthPOSCheckBox.UseVisualStyleBackColor = true;
            // 
            // AuthConfCheckBox
            // 
            this.AuthConfCheckBox.AutoSize = true;
            this.AuthConfCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AuthConfCheckBox.Location = new System.Drawing.Point(119, 19);
            this.AuthConfCheckBox.Name = "AuthConfCheckBox";
            this.AuthConfCheckBox.Size = new System.Drawing.Size(146, 17);
            this.AuthConfCheckBox.TabIndex = 1;
            this.AuthConfCheckBox.Text = "Conference Management";
            this.AuthConfCheckBox.UseVisualStyleBackColor = true;
            // 
            // AuthAccomCheckBox
            // 
            this.AuthAccomCheckBox.AutoSize = true;
            this.AuthAccomCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AuthAccomCheckBox.Location = new System.Drawing.Point(11, 19);
            this.AuthAccomCheckBox.Name = "AuthAccomCheckBox";
            this.AuthAccomCheckBox.Size = new System.Drawing.Size(102, 17);
            this.AuthAccomCheckBox.TabIndex = 0;
            this.AuthAccomCheckBox.Text = "Accommodation";
            this.AuthAccomCheckBox.UseVisualStyleBackColor = true;
            // 
            // OnlyNumbersLabel
            // 
            this.OnlyNumbersLabel.AutoSize = true;
            this.OnlyNumbersLabel.Location = new System.Drawing.Point(112, 87);
            this.OnlyNumbersLabel.Name = "OnlyNumbersLabel";
            this.OnlyNumbersLabel.Size = new System.Drawing.Size(73, 13);
            this.OnlyNumbersLabel.TabIndex = 12;
            this.OnlyNumbersLabel.Text = "Only Numbers";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 302);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Refresh speed in seconds :";
            // 
            // textBoxRefreshSpeed
            // 
            this.textBoxRefreshSpeed.Location = new System.Drawing.Point(153, 299);
            this.textBoxRefreshSpeed.Name = "textBoxRefreshSpeed";
            this.textBoxRefreshSpeed.Size = new System.Drawing.Size(79, 20);
            this.textBoxRefreshSpeed.TabIndex = 14;
            this.textBoxRefreshSpeed.Leave += new System.EventHandler(this.textBoxRefreshSpeed_Leave);
            // 
            // buttonFingerPrint
            // 
            this.buttonFingerPrint.Location = new System.Drawing.Point(107, 181);
            this.buttonFingerPrint.Name = "buttonFingerPrint";
            this.buttonFingerPrint.Size = new System.Drawing.Size(80, 40);
            this.buttonFingerPrint.TabIndex = 7;
            this.buttonFingerPrint.Text = "Scan Fingerprint";
            this.buttonFingerPrint.UseVisualStyleBackColor = true;
            this.buttonFingerPrint.Click += new System.EventHandler(this.buttonFingerPrint_Click);
            // 
            // CommissionGroupBox
            // 
            this.CommissionGroupBox.Controls.Add(this.commInclExtrasResCbx);
            this.CommissionGroupBox.Controls.Add(this.commInclExtrasConfCbx);
            this.CommissionGroupBox.Controls.Add(this.commDeductCCPercTxb);
            this.CommissionGroupBox.Controls.Add(this.label12);
            this.CommissionGroupBox.Controls.Add(this.commPercOnConfSalesTxb);
            this.CommissionGroupBox.Controls.Add(this.label13);
            this.CommissionGroupBox.Controls.Add(this.label10);
            this.CommissionGroupBox.Controls.Add(this.commPercOnAccomSalesTxb);
            this.CommissionGroupBox.Controls.Add(this.label11);
            this.CommissionGroupBox.Controls.Add(this.label9);
            this.CommissionGroupBox.Controls.Add(this.label8);
            this.CommissionGroupBox.Controls.Add(this.commPercOnPosSalesTxb);
            this.CommissionGroupBox.Controls.Add(this.label7);
            this.CommissionGroupBox.Controls.Add(this.commDeductCC_Cbx);
            this.CommissionGroupBox.Controls.Add(this.commExclTaxesCbx);
            this.CommissionGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CommissionGroupBox.Location = new System.Drawing.Point(9, 375);
            this.CommissionGroupBox.Name = "CommissionGroupBox";
            this.CommissionGroupBox.Size = new System.Drawing.Size(281, 97);
            this.CommissionGroupBox.TabIndex = 13;
            this.CommissionGroupBox.TabStop = false;
            this.CommissionGroupBox.Text = "Specify employee commission :";
            // 
            // commInclExtrasResCbx
            // 
            this.commInclExtrasResCbx.AutoSize = true;
            this.commInclExtrasResCbx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commInclExtrasResCbx.Location = new System.Drawing.Point(72, 123);
            this.commInclExtrasResCbx.Name = "commInclExtrasResCbx";
            this.commInclExtrasResCbx.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.commInclExtrasResCbx.Size = new System.Drawing.Size(185, 17);
            this.commInclExtrasResCbx.TabIndex = 27;
            this.commInclExtrasResCbx.Text = "Include extras on accommodation";
            this.commInclExtrasResCbx.UseVisualStyleBackColor = true;
            this.commInclExtrasResCbx.Visible = false;
            // 
            // commInclExtrasConfCbx
            // 
            this.commInclExtrasConfCbx.AutoSize = true;
            this.commInclExtrasConfCbx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commInclExtrasConfCbx.Location = new System.Drawing.Point(93, 172);
            this.commInclExtrasConfCbx.Name = "commInclExtrasConfCbx";
            this.commInclExtrasConfCbx.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.commInclExtrasConfCbx.Size = new System.Drawing.Size(164, 17);
            this.commInclExtrasConfCbx.TabIndex = 26;
            this.commInclExtrasConfCbx.Text = "Include extras on conference";
            this.commInclExtrasConfCbx.UseVisualStyleBackColor = true;
            this.commInclExtrasConfCbx.Visible = false;
            // 
            // commDeductCCPercTxb
            // 
            this.commDeductCCPercTxb.Enabled = false;
            this.commDeductCCPercTxb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commDeductCCPercTxb.Location = new System.Drawing.Point(203, 46);
            this.commDeductCCPercTxb.Name = "commDeductCCPercTxb";
            this.commDeductCCPercTxb.Size = new System.Drawing.Size(54, 20);
            this.commDeductCCPercTxb.TabIndex = 17;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(260, 149);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(15, 13);
            this.label12.TabIndex = 25;
            this.label12.Text = "%";
            this.label12.Visible = false;
            // 
            // commPercOnConfSalesTxb
            // 
            this.commPercOnConfSalesTxb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commPercOnConfSalesTxb.Location = new System.Drawing.Point(203, 146);
            this.commPercOnConfSalesTxb.Name = "commPercOnConfSalesTxb";
            this.commPercOnConfSalesTxb.Size = new System.Drawing.Size(54, 20);
            this.commPercOnConfSalesTxb.TabIndex = 23;
            this.commPercOnConfSalesTxb.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(27, 149);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(170, 13);
            this.label13.TabIndex = 24;
            this.label13.Text = "Commission on conference sales : ";
            this.label13.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(260, 100);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 13);
            this.label10.TabIndex = 22;
            this.label10.Text = "%";
            this.label10.Visible = false;
            // 
            // commPercOnAccomSalesTxb
            // 
            this.commPercOnAccomSalesTxb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commPercOnAccomSalesTxb.Location = new System.Drawing.Point(203, 97);
            this.commPercOnAccomSalesTxb.Name = "commPercOnAccomSalesTxb";
            this.commPercOnAccomSalesTxb.Size = new System.Drawing.Size(54, 20);
            this.commPercOnAccomSalesTxb.TabIndex = 20;
            this.commPercOnAccomSalesTxb.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(6, 100);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(191, 13);
            this.label11.TabIndex = 21;
            this.label11.Text = "Commission on accommodation sales : ";
            this.label11.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(260, 74);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(15, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "%";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(260, 49);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "%";
            // 
            // commPercOnPosSalesTxb
            // 
            this.commPercOnPosSalesTxb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commPercOnPosSalesTxb.Location = new System.Drawing.Point(203, 71);
            this.commPercOnPosSalesTxb.Name = "commPercOnPosSalesTxb";
            this.commPercOnPosSalesTxb.Size = new System.Drawing.Size(54, 20);
            this.commPercOnPosSalesTxb.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(63, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(130, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Commission on pos sales :";
            // 
            // commDeductCC_Cbx
            // 
            this.commDeductCC_Cbx.AutoSize = true;
            this.commDeductCC_Cbx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commDeductCC_Cbx.Location = new System.Drawing.Point(9, 49);
            this.commDeductCC_Cbx.Name = "commDeductCC_Cbx";
            this.commDeductCC_Cbx.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.commDeductCC_Cbx.Size = new System.Drawing.Size(184, 17);
            this.commDeductCC_Cbx.TabIndex = 1;
            this.commDeductCC_Cbx.Text = "Deduct CC fees when calculating";
            this.commDeductCC_Cbx.UseVisualStyleBackColor = true;
            this.commDeductCC_Cbx.CheckedChanged += new System.EventHandler(this.commDeductCC_Cbx_CheckedChanged);
            // 
            // commExclTaxesCbx
            // 
            this.commExclTaxesCbx.AutoSize = true;
            this.commExclTaxesCbx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commExclTaxesCbx.Location = new System.Drawing.Point(18, 19);
            this.commExclTaxesCbx.Name = "commExclTaxesCbx";
            this.commExclTaxesCbx.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.commExclTaxesCbx.Size = new System.Drawing.Size(175, 17);
            this.commExclTaxesCbx.TabIndex = 0;
            this.commExclTaxesCbx.Text = "Exclude taxes when calculating";
            this.commExclTaxesCbx.UseVisualStyleBackColor = true;
            // 
            // buttonDashboardSetup
            // 
            this.buttonDashboardSetup.Location = new System.Drawing.Point(21, 181);
            this.buttonDashboardSetup.Name = "buttonDashboardSetup";
            this.buttonDashboardSetup.Size = new System.Drawing.Size(80, 40);
            this.buttonDashboardSetup.TabIndex = 15;
            this.buttonDashboardSetup.Text = "Dashboard Setup";
            this.buttonDashboardSetup.UseVisualStyleBackColor = true;
            this.buttonDashboardSetup.Click += new System.EventHandler(this.buttonDashboardSetup_Click);
            // 
            // FloatCheckBox
            // 
            this.FloatCheckBox.AutoSize = true;
            this.FloatCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FloatCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FloatCheckBox.Location = new System.Drawing.Point(14, 325);
            this.FloatCheckBox.Name = "FloatCheckBox";
            this.FloatCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.FloatCheckBox.Size = new System.Drawing.Size(85, 17);
            this.FloatCheckBox.TabIndex = 16;
            this.FloatCheckBox.Text = "Float Control";
            this.FloatCheckBox.UseVisualStyleBackColor = true;
            // 
            // TimeAndAttendanceCheckbox
            // 
            this.TimeAndAttendanceCheckbox.AutoSize = true;
            this.TimeAndAttendanceCheckbox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.TimeAndAttendanceCheckbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeAndAttendanceCheckbox.Location = new System.Drawing.Point(105, 325);
            this.TimeAndAttendanceCheckbox.Name = "TimeAndAttendanceCheckbox";
            this.TimeAndAttendanceCheckbox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.TimeAndAttendanceCheckbox.Size = new System.Drawing.Size(128, 17);
            this.TimeAndAttendanceCheckbox.TabIndex = 17;
            this.TimeAndAttendanceCheckbox.Text = "Time and Attendance";
            this.TimeAndAttendanceCheckbox.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(11, 350);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(74, 13);
            this.label14.TabIndex = 18;
            this.label14.Text = "Per hour rate :";
            // 
            // HourRateTextBox
            // 
            this.HourRateTextBox.Location = new System.Drawing.Point(91, 347);
            this.HourRateTextBox.Name = "HourRateTextBox";
            this.HourRateTextBox.Size = new System.Drawing.Size(79, 20);
            this.HourRateTextBox.TabIndex = 19;
            // 
            // SolberexUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(298, 515);
            this.Controls.Add(this.HourRateTextBox);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.TimeAndAttendanceCheckbox);
            this.Controls.Add(this.FloatCheckBox);
            this.Controls.Add(this.buttonDashboardSetup);
            this.Controls.Add(this.CommissionGroupBox);
            this.Controls.Add(this.buttonFingerPrint);
            this.Controls.Add(this.textBoxRefreshSpeed);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.OnlyNumbersLabel);
            this.Controls.Add(this.checkBox_Active);
            this.Controls.Add(this.textBoxUsername);
            this.Controls.Add(this.AuthorisedAppsGroupBox);
            this.Controls.Add(this.checkBoxSuperUser);
            this.Controls.Add(this.textBoxLastname);
            this.Controls.Add(this.buttonSecurity);
            this.Controls.Add(this.textBoxConfPassword);
            this.Controls.Add(this.textBoxFirstname);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexUser";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Employee";
            this.AuthorisedAppsGroupBox.ResumeLayout(false);
            this.AuthorisedAppsGroupBox.PerformLayout();
            this.CommissionGroupBox.ResumeLayout(false);
            this.CommissionGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
