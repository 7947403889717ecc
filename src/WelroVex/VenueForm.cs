/*
 * Builds the venue settings form by loading the active venue record, the currency list and the
 * cached interface settings, then filling every tab from them. Most controls are two-way data
 * bound to the venue object held in mActiveVenue, so edits go straight into that object. Some
 * values are copied into controls once and are not bound. If the database is not active, only the
 * designer layout is built and the constructor stops early. After loading, Events mode hides many
 * settings, the POS tab is removed when POS may not run, and the OK and Cancel handlers are
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;
using SharedUtils;

namespace WelroVex
{

    public partial class SolberexVenueForm : FormTemplate
    {
        #region Constructor
        /// <summary>
        /// Order matters. The fields are set before InitializeComponent, the database check
        /// follows, and the loading steps come after it. Every DataBindings.Add call below needs
        /// mActiveVenue to be set first, because each binding targets that object.
        /// </summary>
        public SolberexVenueForm()
        {
            // The venue loaded here is the single object that every binding below reads and
            // writes. Replacing this field after construction would leave the controls bound to
            // the old instance.
            this.mActiveVenue = SdlBase.SdlDB.DBServer.GetActiveVenue();
            // The full currency list is loaded up front. It is kept separate from the Zapper
            // currency list, which is fetched further down from a different server call.
            this.mCurrencies = SdlBase.SdlDB.DBServer.LoadAllCurrencies();
            this.mReplicationDataView = null;
            // The replication table and its grid style are created empty here.
            // createReplicationGridColumns, called near the end of the constructor, adds the
            // column layout to them.
            this.mReplicationDataTable = new DataTable();
            this.mReplicationTableStyle = new DataGridTableStyle();
            // The four image fields start as null. Each one is filled only when the venue has a
            // positive image ID for that picture.
            this.mLogoImage = null;
            this.mMapImage = null;
            this.mBrochureImage = null;
            this.mWatermarkImage = null;
            this.mPictureBox = null;
            // The mIgnore flag starts cleared, and fieldDataList starts as an empty list of
            // check-in app field entries.
            mIgnore = false;
            fieldDataList = new List<SdlVenueInfo.CheckInAppFieldsData>();

            InitializeComponent();
            // The OK/Cancel control is moved to a fixed position after the designer layout has
            // run, so this position overrides whatever the designer set.
            SulOkCancel.Location = new System.Drawing.Point(599, 697);
            // With no active database, the form keeps its designer controls and nothing is loaded,
            // validated, bound or wired. This includes the OK and Cancel handlers, which are
            // attached much further down.
            if (SdlDB.Active == false)
            {
                return;
            }


            // The cached Interfaces entry is cleared here. The CRS address and the other interface
            // settings below are then read from SdlCache.Interfaces after this reset.
            SdlCache.Interfaces = null;

            AccountingSystemComboBox.Items.RemoveAt(3);               // remove non supported interface

            // Default to the CRS address if it is not specified
            if (SdlCache.Interfaces.CRSAddress == null || SdlCache.Interfaces.CRSAddress.Length <= 0)
            {
                // UpdateCRSAddress receives the venue by ref together with a fixed default
                // address. It runs only when the cached CRS address is null or empty, before the
                // web service URL is taken from the cache.
                SdlDB.DBServer.UpdateCRSAddress(ref this.mActiveVenue, "https://crs.example/crs/pms2web.asmx");
            }

            // Set the url address for the CRS web service
            SdlDB.PMS2WEB.Url = SdlCache.Interfaces.CRSAddress;
            // The address is shown in the text box and also assigned to the PMS2WEB client URL on
            // the line above. Both come from the same cached value.
            textBoxCRSWebServer.Text = SdlCache.Interfaces.CRSAddress;          // The pms2 web service address

            //Timers
            loadCRSTimerInfo();

            // hide guest registration setup tab
            VenueTabControl.TabPages.Remove(this.tabGuestRegistrationSetup);

            // Each text box gets a maximum length and an allowed character set. Where the length
            // comes from UIColumnLength, it is taken from the named column in the SdVenues table,
            // so typed input fits that column.
            SulValidateText.initialise(this.CompNameTxt, SdlCache.UIColumnLength("SdVenues", "CompanyName"), SulValidateText.ValidStringNameCharacterSet, true);
            SulValidateText.initialise(this.RegNoTxt, SdlCache.UIColumnLength("SdVenues", "CompanyRegNo"), SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.TaxRegNoTxt, SdlCache.UIColumnLength("SdVenues", "VATRegNo"), SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.MerchantTxt, SdlCache.UIColumnLength("SdVenues", "MerchantNumber"), SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.WebsiteTextBox, SdlCache.UIColumnLength("SdVenues", "WebSite"), SulValidateText.ValidWebCharacterSet, true);
            SulValidateText.initialise(this.EmailTextBox, SdlCache.UIColumnLength("SdVenues", "EmailManager"), SulValidateText.ValidEmailCharacterSet, true);
            SulValidateText.initialise(this.BirthdayMessageBox, SdlCache.UIColumnLength("SdVenues", "BirthdayMessage"), SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.BirthdayEmailSubjectBox, SdlCache.UIColumnLength("SdVenues", "BirthdayEmailSubject"), SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.AnniversaryMessageBox, SdlCache.UIColumnLength("SdVenues", "AnniversaryMessage"), SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.AnniversaryEmailSubjectBox, SdlCache.UIColumnLength("SdVenues", "AnniversaryEmailSubject"), SulValidateText.ValidStringCharacterSet, true);
            // Fixed limits apply to the numeric inputs. The server number allows two digit
            // characters. The deposit due-day boxes allow four characters from their set, which
            // includes the minus sign. The percentages allow five characters including the point.
            SulValidateText.initialise(this.ServerNoTextBox, 2, "0-9", true);
            SulValidateText.initialise(this.DaysTextBox, 4, "0-9,-", true);
            SulValidateText.initialise(this.ConfDaysTextBox, 4, "0-9,-", true);
            SulValidateText.initialise(this.PercTextBox, 5, "0-9,.", true);
            // Longitude and latitude accept up to ten characters drawn from digits, the point and
            // the minus sign, so negative coordinates can be typed.
            SulValidateText.initialise(this.LongTextBox, 10, "0-9,.,-", true);
            SulValidateText.initialise(this.LatTextBox, 10, "0-9,.,-", true);
            SulValidateText.initialise(this.ConfPercTextBox, 5, "0-9,.", true);
            SulValidateText.initialise(this.AllocDaysTextBox, 3, "0-9", true);
            SulValidateText.initialise(this.Child1TextBox, 8, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.Child2TextBox, 8, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.Child3TextBox, 8, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.ResponsibleTextBox, 40, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.TentativeTextBox, 40, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.ExportTextBox, SdlCache.UIColumnLength("SdVenues", "ExportPath"), SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.CelTextBox, SdlCache.UIColumnLength("SdVenues", "TelAfterHours"), SulValidateText.ValidPhoneCharacterSet, true);
            SulValidateText.initialise(this.WorkTelTextBox, SdlCache.UIColumnLength("SdVenues", "TelBusiness"), SulValidateText.ValidPhoneCharacterSet, true);
            SulValidateText.initialise(this.WorkFaxTextBox, SdlCache.UIColumnLength("SdVenues", "TelFax"), SulValidateText.ValidPhoneCharacterSet, true);
            SulValidateText.initialise(this.SurveyEmailTextBox, 250, SulValidateText.ValidEmailCharacterSet, true);
            SulValidateText.initialise(this.eGuestEstIDtextBox, 250, "0-9", true);
            SulValidateText.initialise(this.eGuestUserIDtextBox, 250, "0-9", true);
            SulValidateText.initialise(this.eGuestPasswordtextBox, 250, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.RevinateUsernameTextBox, 50, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.RevinatePasswordTextBox, 50, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(EverlyticUserNameTextBox, 100, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(EverlyticAPIKeyTextBox, 100, SulValidateText.ValidStringCharacterSet, true);
            // The PayNow ID, PayGate token, Zapper IDs and port accept digits only. The port
            // fields are capped at five characters.
            SulValidateText.initialise(this.PayNowIDTextBox, 8, "0-9", true);
            SulValidateText.initialise(this.PayGateTokenTextBox, 50, "0-9", true);
            SulValidateText.initialise(this.PayGatePasswordTextBox, 250, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.textBoxZapperMerchantID, 50, "0-9", true);
            SulValidateText.initialise(this.textBoxZapperSiteID, 50, "0-9", true);
            SulValidateText.initialise(this.textBoxZapperPosKey, 50, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.textBoxZapperPosToken, 50, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.textBoxZapperIP, 50, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.textBoxZapperPort, 5, "0-9", true);
            //ESD Device
            SulValidateText.initialise(this.textBoxESDPosSerialNumber, 50, "0-9", true);
            SulValidateText.initialise(this.textBoxESDPosVendor, 50, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.textBoxESDIP, 50, SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.textBoxESDPort, 5, "0-9", true);
            
            // The bank info and the two address sub-controls are given the same venue object. The
            // physical address uses the venueWork type and the postal address uses the venuePostal
            // type.
            this.SulBankInfo.initialise(this.mActiveVenue);
            this.SulPhyAddress.initialiseComponent(this.mActiveVenue, SulAddress.AddressType.venueWork, false);
            this.SulPosAddress.initialiseComponent(this.mActiveVenue, SulAddress.AddressType.venuePostal, false);

            // The contact and reservation check boxes use the venue's custom field labels as their
            // captions. The same ContactText and ReservationText properties are also bound to the
            // label text boxes further down.
            this.checkBoxContactText1.Text = this.mActiveVenue.ContactText1;
            this.checkBoxContactText2.Text = this.mActiveVenue.ContactText2;

            this.checkBoxReservationText2.Text = this.mActiveVenue.ReservationText2;
            this.checkBoxReservationText3.Text = this.mActiveVenue.ReservationText3;
            this.checkBoxReservationText4.Text = this.mActiveVenue.ReservationText4;
            this.checkBoxReservationText1.Text = this.mActiveVenue.ReservationText1;

            // Zapper values are copied once, not bound. An empty or null key or token GUID shows a
            // blank box, and a port of zero or less shows a blank box instead of 0.
            this.textBoxZapperMerchantID.Text = this.mActiveVenue.ZapperMerchantID.ToString();
            this.textBoxZapperSiteID.Text = this.mActiveVenue.ZapperSiteID.ToString();
            this.textBoxZapperPosKey.Text = SdlCache.GuidIsNullOrEmpty(this.mActiveVenue.ZapperKey) ? "" : this.mActiveVenue.ZapperKey.ToString();
            this.textBoxZapperPosToken.Text = SdlCache.GuidIsNullOrEmpty(this.mActiveVenue.ZapperToken) ? "" : this.mActiveVenue.ZapperToken.ToString();
            this.textBoxZapperIP.Text = this.mActiveVenue.ZapperIP;
            this.textBoxZapperPort.Text = (this.mActiveVenue.ZapperPort > 0 ? this.mActiveVenue.ZapperPort.ToString() : string.Empty);

            //Setup currency combobox from Zapper server data
            this.mZapperCurrencies = SdlDB.DBServer.GetZapperCurrencies();

            // The currency combo box is rebuilt only when the Zapper list has entries. Otherwise
            // it keeps whatever the designer put in it.
            if (!SdlCache.ListIsNullOrEmpty(this.mZapperCurrencies))
            {

                // The list is sorted by display text, so the combo box indexes line up with this
                // sorted list rather than the server's order.
                this.mZapperCurrencies = this.mZapperCurrencies.OrderBy(C => C.Text).ToList();

                // BeginUpdate and EndUpdate wrap the clear-and-fill loop, so the box does not
                // repaint once per added item.
                this.comboBoxZapperCurrencY.BeginUpdate();
                this.comboBoxZapperCurrencY.Items.Clear();
                for (int n=0 ; n<this.mZapperCurrencies.Count ; n++)
                {
                    this.comboBoxZapperCurrencY.Items.Add(this.mZapperCurrencies[n].Text);
                    // Each item is selected as it is added, using Items[Count - 1], which is the
                    // item just added. A stored currency ID above zero is matched by ID. Otherwise
                    // the entry whose text is "ZAR" in upper case is chosen. If several entries
                    // match, the last one added stays selected.
                    if (this.mActiveVenue.ZapperCurrencyID > 0)
                    {
                        if (this.mActiveVenue.ZapperCurrencyID == this.mZapperCurrencies[n].ID)
                            this.comboBoxZapperCurrencY.SelectedItem = this.comboBoxZapperCurrencY.Items[this.comboBoxZapperCurrencY.Items.Count - 1];
                    }
                    else
                    {
                        if (this.mZapperCurrencies[n].Text.ToUpper() == "ZAR")
                            this.comboBoxZapperCurrencY.SelectedItem = this.comboBoxZapperCurrencY.Items[this.comboBoxZapperCurrencY.Items.Count - 1];
                    }
                }
                this.comboBoxZapperCurrencY.EndUpdate();
            }

            this.NameTxt.DataBindings.Add("Text", this.mActiveVenue, "Name");
            this.EmailTextBox.DataBindings.Add("Text", this.mActiveVenue, "EmailManager");
            this.WebsiteTextBox.DataBindings.Add("Text", this.mActiveVenue, "WebSite");
            this.PercTextBox.DataBindings.Add("Text", this.mActiveVenue, "DepositPercentage");
            this.ConfPercTextBox.DataBindings.Add("Text", this.mActiveVenue, "ConfDepositPercentage");
            // The deposit due-day counts are copied as text and are not bound, unlike the
            // percentage boxes above them.
            this.DaysTextBox.Text = this.mActiveVenue.DepositDue.ToString();
            this.ConfDaysTextBox.Text = this.mActiveVenue.ConfDepositDue.ToString();
            // The account number box is validated here, just before its binding is added.
            SulValidateText.initialise(this.AccountNoTextBox, SdlCache.UIColumnLength("SdVenues", "AccountNumber"), SulValidateText.ValidStringCharacterSet, true);
            this.BlockPosCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "BlockPos"); // Block Pos Checkbox
            this.AccountNoTextBox.DataBindings.Add("Text", this.mActiveVenue, "AccountNumber");
            this.CelTextBox.DataBindings.Add("Text", this.mActiveVenue, "TelAfterHours");
            this.WorkTelTextBox.DataBindings.Add("Text", this.mActiveVenue, "TelBusiness");
            this.WorkFaxTextBox.DataBindings.Add("Text", this.mActiveVenue, "TelFax");
            // The survey and eGuest values come from the interfaces cache, not the venue. A
            // non-positive establishment or user ID shows as 0, and a null password shows as an
            // empty box.
            this.SurveyEmailTextBox.Text = SdlCache.Interfaces.SurveyEmailAddress;
            this.eGuestEstIDtextBox.Text = (SdlCache.Interfaces.EstID > 0 ? SdlCache.Interfaces.EstID : 0).ToString();
            this.eGuestUserIDtextBox.Text = (SdlCache.Interfaces.eGuestSurvUID > 0 ? SdlCache.Interfaces.eGuestSurvUID : 0).ToString();
            this.eGuestPasswordtextBox.Text = SdlCache.Interfaces.eGuestSurvPDW != null ? SdlCache.Interfaces.eGuestSurvPDW : "";
            this.RevinateUsernameTextBox.Text = SdlCache.Interfaces.RevinateUsername;
            this.RevinatePasswordTextBox.Text = SdlCache.Interfaces.RevinatePassword;
            EverlyticUserNameTextBox.Text = SdlCache.Interfaces.EverlyticUserName;
            EverlyticAPIKeyTextBox.Text = SdlCache.Interfaces.EverlyticAPIKey;
            this.AutoMoveTempStorage.Checked = SdlCache.Interfaces.AutoMoveTempBookings;
            this.CRSCheckBox.Checked = SdlCache.Interfaces.CRSSync;
            // The fiscal combo box index is the ESD device ID, or 0 when the ID is zero or
            // negative. For example, device ID 2 selects the third entry.
            this.FiscalComboBox.SelectedIndex = (SdlCache.Interfaces.ESDDeviceID > 0 ? SdlCache.Interfaces.ESDDeviceID : 0);
            // A stored start date equal to the SQL minimum datetime counts as unset, and the
            // picker shows the current time instead.
            ESDStartDatePicker.Value = (SdlCache.Interfaces.ESDStartDate == SqlDateTime.MinValue.Value ? DateTime.Now : SdlCache.Interfaces.ESDStartDate);
            // The device serial, vendor, host and port are shown only for a device ID above 1, and
            // doESDEnable receives the same condition. IDs 0 and 1 clear the four boxes, and a
            // zero port shows blank.
            if (SdlCache.Interfaces.ESDDeviceID > 1)
            {
                textBoxESDPosSerialNumber.Text = SdlCache.Interfaces.ESDPosSerialNumber;
                textBoxESDPosVendor.Text = SdlCache.Interfaces.ESDPosVendor;
                textBoxESDIP.Text = SdlCache.Interfaces.ESDHostName;
                textBoxESDPort.Text = (SdlCache.Interfaces.ESDPort > 0 ? SdlCache.Interfaces.ESDPort.ToString() : string.Empty);
            }
            else
            {
                textBoxESDPosSerialNumber.Text = string.Empty;
                textBoxESDPosVendor.Text = string.Empty;
                textBoxESDIP.Text = string.Empty;
                textBoxESDPort.Text = string.Empty;
            }
            doESDEnable((SdlCache.Interfaces.ESDDeviceID > 1));
            this.checkBoxDepositAccomOnly.DataBindings.Add("Checked", this.mActiveVenue, "DepositAccomOnly");
            this.checkBoxConfDepositAccomConfOnly.DataBindings.Add("Checked", this.mActiveVenue, "ConfDepositAccomConfOnly");
            this.checkBoxSingleGroupContact.DataBindings.Add("Checked", this.mActiveVenue, "SingleGroupContact");
            this.checkBoxNoShowCancel.DataBindings.Add("Checked", this.mActiveVenue, "SaveCancelAsNoShow");
            // DepositDateType 0 picks arrival, 1 picks creation and 2 picks first transaction
            // capture. Any other value leaves all three radio buttons in their designer state.
            if (this.mActiveVenue.DepositDateType == 0) { DepositArrivalRadioButton.Checked = true; }
            else if (this.mActiveVenue.DepositDateType == 1) { DepositCreateRadioButton.Checked = true; }
            else if (this.mActiveVenue.DepositDateType == 2) { rdoFirstTransCap.Checked = true; }
            // Any conference deposit due-day count above zero selects the "from creation" option.
            // Zero or a negative count selects the arrival option.
            if (this.mActiveVenue.ConfDepositDue > 0) { this.ConfDepositCreateRadioButton.Checked = true; } else this.ConfDepositArrivalRadioButton.Checked = true;
            this.ArrivalDateTimePicker.DataBindings.Add("Text", this.mActiveVenue, "TimeArrive");
            this.DepartureDateTimePicker.DataBindings.Add("Text", this.mActiveVenue, "TimeDepart");
            this.CMSArriveDateTimePicker.DataBindings.Add("Text", this.mActiveVenue, "CMSTimeArrive");
            this.CMSDepartDateTimePicker.DataBindings.Add("Text", this.mActiveVenue, "CMSTimeDepart");
            this.checkBoxCMSStartMonday.DataBindings.Add("Checked", this.mActiveVenue, "CMSStartMonday");
            this.ExportTextBox.Text = this.mActiveVenue.ExportPath;
            this.checkBoxEnforceOnCheckIn.DataBindings.Add("Checked", this.mActiveVenue, "EnforceOnCheckIn");
            this.checkBoxContactText1.DataBindings.Add("Checked", this.mActiveVenue, "EnforceContactText1");
            this.checkBoxContactText2.DataBindings.Add("Checked", this.mActiveVenue, "EnforceContactText2");
            this.checkBoxBussSource.DataBindings.Add("Checked", this.mActiveVenue, "EnforceBussinessSource");
            this.checkBoxCarReg1.DataBindings.Add("Checked", this.mActiveVenue, "EnforceCarReg1");
            this.checkBoxEmail.DataBindings.Add("Checked", this.mActiveVenue, "EnforceEmail");
            this.checkBoxFax.DataBindings.Add("Checked", this.mActiveVenue, "EnforceFax");
            this.checkBoxFname.DataBindings.Add("Checked", this.mActiveVenue, "EnforceFname");
            this.checkBoxLname.DataBindings.Add("Checked", this.mActiveVenue, "EnforceLname");
            this.checkBoxMobile.DataBindings.Add("Checked", this.mActiveVenue, "EnforceMobile");
            this.checkBoxNationality.DataBindings.Add("Checked", this.mActiveVenue, "EnforceNationality");
            this.checkBoxReason.DataBindings.Add("Checked", this.mActiveVenue, "EnforceReason");
            this.checkBoxReservationText1.DataBindings.Add("Checked", this.mActiveVenue, "EnforceReservationText1");
            this.checkBoxReservationText2.DataBindings.Add("Checked", this.mActiveVenue, "EnforceReservationText2");
            this.checkBoxReservationText3.DataBindings.Add("Checked", this.mActiveVenue, "EnforceReservationText3");
            this.checkBoxReservationText4.DataBindings.Add("Checked", this.mActiveVenue, "EnforceReservationText4");
            this.checkBoxVouchNum.DataBindings.Add("Checked", this.mActiveVenue, "EnforceVoucherNumber");

            this.checkBoxTelNo.DataBindings.Add("Checked", this.mActiveVenue, "EnforceTelNo");
            this.checkBoxProvinceState.DataBindings.Add("Checked", this.mActiveVenue, "EnforceProvinceState");

            // The venue type list is refilled from SdlDB.GetVenueTypes before the Text binding is
            // added, so the bound value can match a listed item.
            comboBoxVenueType.Items.Clear();
            comboBoxVenueType.Items.AddRange(SdlDB.GetVenueTypes());
            this.comboBoxVenueType.DataBindings.Add("Text", this.mActiveVenue, "VenueType");

            ProtectInvoicesCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "ProtectInvoices");
            this.textBoxIn1Username.DataBindings.Add("Text", this.mActiveVenue, "In1UserName");
            textBoxIn1Password.DataBindings.Add("Text", this.mActiveVenue, "In1Password");
            this.textBoxPort.DataBindings.Add("Text", this.mActiveVenue, "eResPort");
            this.textBoxIPAddress.DataBindings.Add("Text", this.mActiveVenue, "eResIPAddress");
            this.textBoxPassword.DataBindings.Add("Text", this.mActiveVenue, "eResPassword");
            this.textBoxUserName.DataBindings.Add("Text", this.mActiveVenue, "eResUserName");
            this.textBoxeResHotelCode.DataBindings.Add("Text", this.mActiveVenue, "eResHotelCode");
            this.textBoxIn1HotelCode.DataBindings.Add("Text", this.mActiveVenue, "In1HotelCode");
            this.AllocDaysTextBox.DataBindings.Add("Text", this.mActiveVenue, "AllocationDays");
            ForceDepositCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "ForceDeposit");
            DepositConfirmCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "ForceDepositPayment");
            ProtectCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "ProtectReports");
            ResetColorCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "ResetReserColor");
            ForceRateAskCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "ForceRateAsk");
            BOSinCMSCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "BOSinCMS");
            ActiveOutInPOSCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "ActiveOutsInPOS");
            PrintNotePadCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "PrintNotePad");
            CommsAccomCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "CommOnAccomOnly");
            this.checkBoxFixComms.DataBindings.Add("Checked", this.mActiveVenue, "FixCommission");
            chkAccLessComm.DataBindings.Add("Checked", this.mActiveVenue, "DepositLessComm");
            this.Child1TextBox.DataBindings.Add("Text", this.mActiveVenue, "Child1Text");
            this.Child2TextBox.DataBindings.Add("Text", this.mActiveVenue, "Child2Text");
            this.Child3TextBox.DataBindings.Add("Text", this.mActiveVenue, "Child3Text");
            this.BirthdayMessageBox.DataBindings.Add("Text", this.mActiveVenue, "BirthdayMessage");
            this.BirthdayEmailSubjectBox.DataBindings.Add("Text", this.mActiveVenue, "BirthdayEmailSubject");
            this.AnniversaryMessageBox.DataBindings.Add("Text", this.mActiveVenue, "AnniversaryMessage");
            this.AnniversaryEmailSubjectBox.DataBindings.Add("Text", this.mActiveVenue, "AnniversaryEmailSubject");
            this.textBoxLevyHeading.DataBindings.Add("Text", this.mActiveVenue, "LevyHeading");
            this.ServerNoTextBox.DataBindings.Add("Text", this.mActiveVenue, "ServerNo");
            // DataSource, ValueMember and DisplayMember are all set before the SelectedValue
            // binding, so DefaultCountryID is matched against the country ID column.
            this.ComboBox_Country.DataSource = SdlCache.Countries;
            this.ComboBox_Country.ValueMember = "ID";
            this.ComboBox_Country.DisplayMember = "Name";
            this.ComboBox_Country.DataBindings.Add("SelectedValue", this.mActiveVenue, "DefaultCountryID");

            // The title combo box is bound through the SdlCache.DataBind helper to the active
            // title list and DefaultTitleID.
            SdlCache.DataBind(this.TitleComboBox, SdlCache.LuLookupTitlesActive.list, this.mActiveVenue, "DefaultTitleID");

            this.ResponsibleTextBox.DataBindings.Add("Text", this.mActiveVenue, "ResResponsibleText");
            this.TentativeTextBox.DataBindings.Add("Text", this.mActiveVenue, "TentativeText");
            // These transaction and checkout permissions are copied as plain Checked values, so
            // they are not written back through data binding.
            this.TransReverseAnyCheckBox.Checked = this.mActiveVenue.AllowTransReverseAny;
            this.TransEditAnyCheckBox.Checked = this.mActiveVenue.AllowTransEditAny;
            this.AllowInviceCancelcheckBox.Checked = this.mActiveVenue.AllowInvoiceCancel;
            this.AllowCancelPayCheckBox.Checked = this.mActiveVenue.CancelReservationWithPayments;
            this.CheckOutWithoutInvoiceCheckBox.Checked = this.mActiveVenue.AllowCheckOutWithoutInvoice;
            this.CheckOutWithoutPaymentCheckBox.Checked = this.mActiveVenue.AllowCheckOutWithBalance;
            this.ManageByInvoiceControlCheckBox.Checked = this.mActiveVenue.ManageByInvoiceControl;
            this.PromptCashupCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "PromptCashup");
            this.SMSCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "AllowSMSWebservice");
            this.checkBoxForceTaxSelection.DataBindings.Add("Checked", this.mActiveVenue, "ForceTaxSelection");
            this.checkBoxGenAccommFromRates.DataBindings.Add("Checked", this.mActiveVenue, "GenAccommFromRates");
            this.checkBoxForceCashUp.DataBindings.Add("Checked", this.mActiveVenue, "ForceCashupsBeforeDayEnd");
            this.ContactDatabaseNameTextBox.DataBindings.Add("Text", this.mActiveVenue, "ContactDatabaseName");
            // The automation mode comes from the server call with a null argument. ALWAYS and
            // DAY_END select their own radio buttons, and any other result selects Never.
            switch (SdlDB.DBServer.AutomateVenueTransactions(null))
            {
                case AutomateTransConsts.ALWAYS:
                    this.radioButtonAutomateTransactionsAlways.Checked = true;
                    break;
                case AutomateTransConsts.DAY_END:
                    this.radioButtonAutomateTransactionsAtDayEnd.Checked = true;
                    break;
                default:
                    this.radioButtonAutomateTransactionsNever.Checked = true;
                    break;
            }
            // Stored view 2 selects day view and 0 selects month view. Every other value,
            // including 1, falls through to week view.
            switch (this.mActiveVenue.DefaultCMSCalenderView)
            {
                case 2:
                    radioButtonCMSDayView.Checked = true;
                    break;
                case 0:
                    radioButtonCMSMonthView.Checked = true;
                    break;
                default:
                    radioButtonCMSWeekView.Checked = true;
                    break;
            }
            // These three check boxes show the inverse of their stored flags. For example,
            // GenerateAllDays true leaves checkBoxGenerateAllDays unchecked. Any code that writes
            // them back must invert them again.
            this.checkBoxGenerateAllDays.Checked = !this.mActiveVenue.GenerateAllDays;
            this.checkBoxAutomateConfAccom.Checked = !this.mActiveVenue.CMSAutomateAccomChg;
            this.checkBoxAutomateConfVenue.Checked = !this.mActiveVenue.CMSAutomateConfChg;

            // The skin type is saved as loaded, so a later change can be detected by comparing
            // with this value.
            this.mOriginalSkin = this.mActiveVenue.SkinType;
            //Default User Fields 
            UserCatTextBox.BackColor = SulValidateText.BackcolorUserFields;
            UserText1TextBox.BackColor = SulValidateText.BackcolorUserFields;
            UserText2TextBox.BackColor = SulValidateText.BackcolorUserFields;
            UserText3TextBox.BackColor = SulValidateText.BackcolorUserFields;
            SulValidateText.initialise(this.UserCatTextBox, SdlCache.UIColumnLength("SdVenues", "UserLabel"), SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.UserText1TextBox, SdlCache.UIColumnLength("SdVenues", "UserField1Label"), SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.UserText2TextBox, SdlCache.UIColumnLength("SdVenues", "UserField2Label"), SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.UserText3TextBox, SdlCache.UIColumnLength("SdVenues", "UserField3Label"), SulValidateText.ValidStringCharacterSet, true);

            this.UserCatTextBox.DataBindings.Add("Text", this.mActiveVenue, "ReservationText1");
            this.UserText1TextBox.DataBindings.Add("Text", this.mActiveVenue, "ReservationText2");
            this.UserText2TextBox.DataBindings.Add("Text", this.mActiveVenue, "ReservationText3");
            this.UserText3TextBox.DataBindings.Add("Text", this.mActiveVenue, "ReservationText4");
            //Contacts User Field names

            ContactText1TextBox.BackColor = SulValidateText.BackcolorUserFields;
            ContactText2TextBox.BackColor = SulValidateText.BackcolorUserFields;
            SulValidateText.initialise(this.ContactText1TextBox, SdlCache.UIColumnLength("SdVenues", "ContactText1"), SulValidateText.ValidStringCharacterSet, true);
            SulValidateText.initialise(this.ContactText2TextBox, SdlCache.UIColumnLength("SdVenues", "ContactText2"), SulValidateText.ValidStringCharacterSet, true);
            this.ContactText1TextBox.DataBindings.Add("Text", this.mActiveVenue, "ContactText1");
            this.ContactText2TextBox.DataBindings.Add("Text", this.mActiveVenue, "ContactText2");
            this.CompNameTxt.DataBindings.Add("Text", this.mActiveVenue, "CompanyName");
            this.MerchantTxt.DataBindings.Add("Text", this.mActiveVenue, "MerchantNumber");
            this.RegNoTxt.DataBindings.Add("Text", this.mActiveVenue, "CompanyRegNumber");
            this.TaxRegNoTxt.DataBindings.Add("Text", this.mActiveVenue, "VATRegNo");
            // The tooltip shows immediately and stays up for five seconds. It tells the user that
            // the deposit message supports the #amount# and #date# placeholders.
            ToolTip invDepTip = new ToolTip();
            invDepTip.AutoPopDelay = 5000;
            invDepTip.InitialDelay = 0;
            invDepTip.ReshowDelay = 0;
            invDepTip.ShowAlways = true;
            invDepTip.SetToolTip(this.DepositRichTextBox, "Enter #amount# for amount - #date# for date");
            this.CancellationPolicyRichTextBox.DataBindings.Add("Text", this.mActiveVenue, "CancellationPolicy");
            this.richTextBoxCancelConfPolicy.DataBindings.Add("Text", this.mActiveVenue, "CancellationPolicyConference");
            this.InvoiceRichTextBox.DataBindings.Add("Text", this.mActiveVenue, "InvoiceMessage");
            this.ProFormaRichTextBox.DataBindings.Add("Text", this.mActiveVenue, "ProFormaMessage");
            this.DepositRichTextBox.DataBindings.Add("Text", this.mActiveVenue, "DepositMessage");
            this.WaitlistRichTextBox.DataBindings.Add("Text", this.mActiveVenue, "WaitlistMessage");
            this.QuotationRichTextBox.DataBindings.Add("Text", this.mActiveVenue, "QuotationMessage");

            this.InvoiceTextBox.DataBindings.Add("Text", this.mActiveVenue, "InvoiceHeader");
            this.ProFormaTextBox.DataBindings.Add("Text", this.mActiveVenue, "ProFormaHeader");
            this.DepositTextBox.DataBindings.Add("Text", this.mActiveVenue, "DepositHeader");
            this.WaitlistTextBox.DataBindings.Add("Text", this.mActiveVenue, "WaitlistHeader");
            this.QuotationTextBox.DataBindings.Add("Text", this.mActiveVenue, "QuotationHeader");
            this.checkBoxShowSubtotals.DataBindings.Add("Checked", this.mActiveVenue, "ShowSubTotals");
            this.checkBoxShowCustomHeader.DataBindings.Add("Checked", this.mActiveVenue, "ShowCustomHeader");
            this.CheckBoxShowSummary.DataBindings.Add("Checked", this.mActiveVenue, "ShowSummary");
            this.checkBoxShowRatePDF.DataBindings.Add("Checked", this.mActiveVenue, "ShowRatePDF");
            this.ConvertCustDocPDF.DataBindings.Add("Checked", this.mActiveVenue, "ConvertCustomDocsPDF");
            this.BankingInvoiceCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "InvoiceBanking");
            this.BankingProFormaCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "ProFormaBanking");
            this.BankingDepositCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "DepositBanking");
            this.BankingWaitlistCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "WaitlistBanking");
            this.BankingQuotationCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "QuotationBanking");
            this.CancelInvoiceCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "InvoiceCancel");
            this.CancelProFormaCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "ProFormaCancel");
            this.CancelDepositCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "DepositCancel");
            this.CancelWaitlistCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "WaitlistCancel");
            this.CancelQuotationCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "QuotationCancel");
            this.PackageInvoiceCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "InvoicePackage");
            this.PackageProFormaCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "ProFormaPackage");
            this.PackageDepositCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "DepositPackage");
            this.PackageWaitlistCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "WaitlistPackage");
            this.PackageQuoteCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "QuotationPackage");
            this.checkBoxSmallForms.DataBindings.Add("Checked", this.mActiveVenue, "SmallRemarksBox");
            this.LongTextBox.DataBindings.Add("Text", this.mActiveVenue, "Longitude");
            this.LatTextBox.DataBindings.Add("Text", this.mActiveVenue, "Latitude");
            // The Sage credentials are copied once as text and are not bound.
            this.textBoxSageUserName.Text = this.mActiveVenue.SageUserName;
            this.textBoxSagePassword.Text = this.mActiveVenue.SagePassword;
            this.CheckBoxPermitInHouseCheckedOutOnly.DataBindings.Add("Checked", this.mActiveVenue, "PermitInHouseCheckedOutOnly");
            this.PermitActiveOutDayEndCheckBox.DataBindings.Add("Checked", this.mActiveVenue, "PermitActiveOutDayEnd");
            this.IndemnityRichTextBox.DataBindings.Add("Text", this.mActiveVenue, "IndemnityText");
            // The GOS message cell number is validated with the phone character set before it is
            // bound.
            SulValidateText.initialise(this.GOSMsgCellNo, SdlCache.UIColumnLength("SdVenues", "GOSMsgCellNo"), SulValidateText.ValidPhoneCharacterSet, true);
            GOSMsgCellNo.DataBindings.Add("Text", this.mActiveVenue, "GOSMsgCellNo");
            this.BreakfastEndDateTimePicker.DataBindings.Add("Text", this.mActiveVenue, "BreakFastEnd");
            this.LunchEndDateTimePicker.DataBindings.Add("Text", this.mActiveVenue, "LunchEnd");
            this.DinnerStartDateTimePicker.DataBindings.Add("Text", this.mActiveVenue, "DinnerStart");
            this.DinnerEndDateTimePicker.DataBindings.Add("Text", this.mActiveVenue, "DinnerEnd");

            // Employees and the report server table are loaded after all bindings exist.
            this.loadEmployees();
            this.loadReportServersTable();
            //For the user interface packing resolution include the year ends as fixed definitions on the combobox

            //	1 = 31 January;
            //	2 = 29 February;
            //	3 = 31 March;
            //	4 = 30 April;
            //	5 = 31 May;
            //	6 = 30 June;
            //	7 = 31 July;
            //	8 = 31 August;
            //	9 = 30 September;
            //	10 = 31 October;
            //	11 = 30 November;
            //	12 = 31 December;
            if (this.mActiveVenue.YearEnd > 0)
            {
                // A stored year-end month of 1 to 12 maps to combo index 0 to 11. For example, 6
                // selects index 5. Zero or a negative value selects index 1, the entry for month
                // value 2 in the list above.
                this.YearEndComboBox.SelectedIndex = (this.mActiveVenue.YearEnd - 1);
            }
            else
            {
                this.YearEndComboBox.SelectedIndex = 1;
            }
            // The day count is looked up by its text. If it is not in the list, IndexOf returns
            // -1, and setting SelectedIndex to -1 leaves nothing selected.
            this.ForceDayEndDaysCombo.SelectedIndex = ForceDayEndDaysCombo.Items.IndexOf(this.mActiveVenue.ForceDayEndDays.ToString());
            // The Pastel category and the five tax codes are used directly as zero-based combo
            // indexes. The GDC character is selected by item value instead.
            this.PastelCategoryComboBox.SelectedIndex = this.mActiveVenue.PastelCategory;
            this.comboBoxPrimaryTaxCode.SelectedIndex = this.mActiveVenue.PrimaryTaxCode;
            this.comboBoxLongStayTaxCode.SelectedIndex = this.mActiveVenue.LongStayTaxCode;
            this.comboBoxZeroRatedTaxCode.SelectedIndex = this.mActiveVenue.ZeroRatedTaxCode;
            this.comboBoxSTDAccomTaxCode.SelectedIndex = this.mActiveVenue.StandardAccommodationTaxCode;
            this.comboBoxBadDebtTaxCode.SelectedIndex = this.mActiveVenue.BadDebtTaxCode;
            this.comboBoxGDCCharacter.SelectedItem = this.mActiveVenue.GDCCharacter;

            // The Word template and format values are stored one-based and shown zero-based. For
            // example, a stored 3 selects index 2, and a stored 0 gives -1, which leaves nothing
            // selected.
            this.WordProformaTemplateComboBox.SelectedIndex = (this.mActiveVenue.WordProformaTemplate - 1);
            this.WordInvoiceTemplateComboBox.SelectedIndex = (this.mActiveVenue.WordInvoiceTemplate - 1);
            this.WordDepositTemplateComboBox.SelectedIndex = (this.mActiveVenue.WordDepositTemplate - 1);
            this.WordQuotationTemplateComboBox.SelectedIndex = (this.mActiveVenue.WordQuotationTemplate - 1);
            this.WordWaitlistTemplateComboBox.SelectedIndex = (this.mActiveVenue.WordWaitlistTemplate - 1);

            this.comboBoxProformaFormat.SelectedIndex = (this.mActiveVenue.ProformaFormat - 1);
            this.comboBoxInvoiceFormat.SelectedIndex = (this.mActiveVenue.InvoiceFormat - 1);
            this.comboBoxDepositFormat.SelectedIndex = (this.mActiveVenue.DepositFormat - 1);
            this.comboBoxQuotationFormat.SelectedIndex = (this.mActiveVenue.QuotationFormat - 1);
            this.comboBoxWaitlistFormat.SelectedIndex = (this.mActiveVenue.WaitlistFormat - 1);
            this.AccountingSystemComboBox.SelectedIndex = (this.mActiveVenue.AccountingSystem >= 3 ? 0 : this.mActiveVenue.AccountingSystem);

            // A negative Pastel company ID shows as a blank box. Zero and above are shown as
            // numbers.
            this.PastelCompanyIDTextBox.Text = (this.mActiveVenue.PastelCompanyID < 0 ? "" : this.mActiveVenue.PastelCompanyID.ToString());
            this.AcctgCompanyNametextBox.Text = this.mActiveVenue.AccountingCompanyName;
            this.UseLiveSystemCheckBox.Checked = this.mActiveVenue.Pastel_UseLiveSystem;
            this.checkBoxExcludePayments.Checked = this.mActiveVenue.PastelExcludePayments;
            this.ExcludeSuppliersGRVsCheckBox.Checked = this.mActiveVenue.PastelExludeSuppliersGRVs;
            // The single guest account and new account radio buttons are set from opposite sides
            // of the same PostSummary flag.
            this.radioButtonSingleGuestAcc.Checked = this.mActiveVenue.PostSummary;
            this.radioButtonNewAcc.Checked = !this.mActiveVenue.PostSummary;
            this.radioButtonTotals.Checked = this.mActiveVenue.PostSummaryTotals;
            //Forex
            this.checkBoxActivateForeignCurrency.Checked = this.mActiveVenue.ActivateForeignCurrency;
            // When a POS remote reservation IP address is stored, its port and casual-sales flag
            // are shown and the NightsBridge ID box is blanked. With no IP address, the port shows
            // 0, casual sales is ticked and the stored NightsBridge ID is shown.
            if (!string.IsNullOrEmpty(this.mActiveVenue.POSRemoteRes.IPAddressString))
            {
                POSRemoteResIPAddrTextBox.Text = this.mActiveVenue.POSRemoteRes.IPAddressString;
                POSRemoteResIPPortTextBox.Text = this.mActiveVenue.POSRemoteRes.IPPort.ToString();
                POSRemoteResPostCasualSalesCbx.Checked = this.mActiveVenue.POSRemoteRes.PostCasualSales;
                NightsBridgeBBIDTxb.Text = "";
            }
            else
            {
                POSRemoteResIPAddrTextBox.Text = string.Empty;
                POSRemoteResIPPortTextBox.Text = "0";
                POSRemoteResPostCasualSalesCbx.Checked = true;
                NightsBridgeBBIDTxb.Text = this.mActiveVenue.NightsBridgeBBID;
            }

            // The currency codes are loaded here, after the foreign currency check box has been
            // set.
            this.loadCurrencyCodes();


            this.GOARichTextBox.Text = this.mActiveVenue.GOAText;
            // A PayNow ID or PayGate company ID of zero or less shows as a blank box.
            PayNowIDTextBox.Text = (this.mActiveVenue.PayNowID <= 0 ? "" : this.mActiveVenue.PayNowID.ToString());
            PayGateTokenTextBox.Text = (this.mActiveVenue.PayGateCompanyID <= 0 ? "" : this.mActiveVenue.PayGateCompanyID.ToString());
            PayGatePasswordTextBox.Text = this.mActiveVenue.PayGatePassword;

            // The label shows "LO" followed by the venue ID. For example, venue 12 shows "LO12".
            this.LOLabel.Text = "LO" + this.mActiveVenue.VenueID;
            // Each image is loaded from the server only when its ID is positive. The image is kept
            // in its own field and also shown in the matching picture box through addImage.
            if (this.mActiveVenue.LogoImageID > 0)
            {
                SdlImage image = SdlDB.DBServer.LoadImage(this.mActiveVenue.LogoImageID);
                this.mLogoImage = image.Image;
                this.addImage(this.LogoPictureBox, image.Image);
            }
            if (this.mActiveVenue.MapImageID > 0)
            {
                SdlImage image = SdlDB.DBServer.LoadImage(this.mActiveVenue.MapImageID);
                this.mMapImage = image.Image;
                this.addImage(this.MapPictureBox, image.Image);
            }
            if (this.mActiveVenue.BrochureImageID > 0)
            {
                SdlImage image = SdlDB.DBServer.LoadImage(this.mActiveVenue.BrochureImageID);
                this.mBrochureImage = image.Image;
                this.addImage(this.BrochurePictureBox, image.Image);
            }
            if (this.mActiveVenue.WatermarkImageID > 0)
            {
                SdlImage image = SdlDB.DBServer.LoadImage(this.mActiveVenue.WatermarkImageID);
                this.mWatermarkImage = image.Image;
                this.addImage(this.WatermarkPictureBox, image.Image);
            }

            // Both gratuity radio buttons are set from separate flags. When both flags are true,
            // the radio group logic decides which one stays checked.
            resGratuityRadio.Checked = this.mActiveVenue.ManageRESGratuities;
            posGratuityRadio.Checked = this.mActiveVenue.ManagePOSGratuities;

            checkBoxAllocatePayToWaiter.Checked = this.mActiveVenue.AllocateSupervisorPaymentsToWaiter;
            // The POS settings tab is removed when MayExecuteApp denies the POS app type.
            if (!SdlDB.DBServer.MayExecuteApp((int)ShAppTypes.POS))
            {
                VenueTabControl.TabPages.Remove(TabPosSettings);
            }
            // The OK and Cancel handlers are attached only at this point, after loading. Changed
            // is then cleared, so the form starts out as unchanged.
            this.SulOkCancel.mOKFunc += OK_Clicked;
            this.SulOkCancel.mCancelFunc += Cancel_Clicked;
            this.SulOkCancel.Changed = false;
            // The In1 and eRes credential, port, IP and hotel code boxes are limited here, after
            // their bindings were added above. The IP box accepts only digits and points, up to 15
            // characters.
            SulValidateText.initialise(this.textBoxIn1Password, 15, SulValidateText.ValidStringNameCharacterSet, true);
            SulValidateText.initialise(this.textBoxIn1Username, 15, SulValidateText.ValidStringNameCharacterSet, true);
            SulValidateText.initialise(this.textBoxPort, 6, "0-9", true);
            SulValidateText.initialise(this.textBoxPassword, 15, SulValidateText.ValidStringNameCharacterSet, true);
            SulValidateText.initialise(this.textBoxIPAddress, 15, "0-9,.", true);
            SulValidateText.initialise(this.textBoxUserName, 15, SulValidateText.ValidStringNameCharacterSet, true);
            SulValidateText.initialise(this.textBoxeResHotelCode, 10, SulValidateText.ValidStringNameCharacterSet, true);
            SulValidateText.initialise(this.textBoxIn1HotelCode, 10, SulValidateText.ValidStringNameCharacterSet, true);
            SulValidateText.initialise(this.PastelCompanyIDTextBox, 9, "0-9", true);
            // The accounting controls start disabled. The replication grid columns are then built
            // on the table created at the top of the constructor.
            doACCEnabled(false);
            this.createReplicationGridColumns();
            // A null or empty venue type shows "Hotel" as text. Otherwise the stored type is
            // selected from the list filled earlier.
            if (this.mActiveVenue.VenueType == null || this.mActiveVenue.VenueType == "")
                comboBoxVenueType.Text = "Hotel";
            else
                comboBoxVenueType.SelectedItem = this.mActiveVenue.VenueType;

            // The CMS calendar view group is enabled only when the current app is Reservations or
            // ConferencesMgmt.
            this.groupBoxCMSCalenderView.Enabled = SdlDB.CurrentApp == ShAppTypes.Reservations || SdlDB.CurrentApp == ShAppTypes.ConferencesMgmt;

            // Hide settings not used by Events
            if (SdlDB.CurrentApp == ShAppTypes.Events)
            {
                // In Events mode, this block hides reservation, conference, deposit, CRS, survey
                // and user-field controls and removes the enforced fields and remote tabs. Their
                // bindings still exist, so the values they hold stay on the venue object.
                this.labelVenueType.Visible = false;
                this.comboBoxVenueType.Visible = false;
                groupBoxAutomateTransactions.Visible = false;
                label35.Visible = false;
                this.GOSMsgCellNo.Visible = false;
                this.label20.Visible = false;
                this.ServerNoTextBox.Visible = false;
                this.CheckOutWithoutInvoiceCheckBox.Visible = false;
                this.CheckOutWithoutPaymentCheckBox.Visible = false;
                this.groupBox3.Visible = false;
                this.groupBoxCMSCalenderView.Visible = false;
                this.groupBoxCRSSettings.Visible = false;
                this.InterfaceLabel.Visible = false;
                this.InterfaceComboBox.Visible = false;
                this.AllocDaysLabel.Visible = false;
                this.AllocDaysTextBox.Visible = false;
                this.checkBoxSingleGroupContact.Visible = false;
                this.checkBoxNoShowCancel.Visible = false;
                this.checkBoxGenAccommFromRates.Visible = false;
                this.checkBoxCMSStartMonday.Visible = false;

                this.checkBoxForceTaxSelection.Visible = false;
                this.ResetColorCheckBox.Visible = false;
                this.ForceRateAskCheckBox.Visible = false;
                this.BOSinCMSCheckBox.Visible = false;
                this.CommsAccomCheckBox.Visible = false;
                this.checkBoxFixComms.Visible = false;
                this.ActiveOutInPOSCheckBox.Visible = false;
                this.DepositsGroupBox.Visible = false;
                this.ConfDepositsGroupBox.Visible = false;
                this.groupBoxDepositSettings.Visible = false;
                VenueTabControl.TabPages.Remove(this.TabEnforcedFields);
                VenueTabControl.TabPages.Remove(this.tabPageRemote);
                this.groupBoxDeposit.Visible = false;
                this.PackageProFormaCheckBox.Visible = false;
                this.CancelProFormaCheckBox.Visible = false;
                this.CancelInvoiceCheckBox.Visible = false;
                this.groupBoxQuotation.Visible = false;
                this.groupBoxWaitlist.Visible = false;
                this.label37.Visible = false;
                this.richTextBoxCancelConfPolicy.Visible = false;
                this.label6.Visible = false;
                this.CancellationPolicyRichTextBox.Visible = false;
                this.TentativeLabel.Visible = false;
                this.TentativeTextBox.Visible = false;
                this.groupBox4.Visible = false;
                this.ResponsibleLabel.Visible = false;
                this.ResponsibleTextBox.Visible = false;
                this.UserCatLabel.Visible = false;
                this.UserCatTextBox.Visible = false;
                this.UserText1Label.Visible = false;
                this.UserText1TextBox.Visible = false;
                this.UserText2Label.Visible = false;
                this.UserText2TextBox.Visible = false;
                this.UserText3Label.Visible = false;
                this.UserText3TextBox.Visible = false;
                this.BirthdayMessagegroupBox.Visible = false;
                this.AnniversaryMessagegroupBox.Visible = false;
                this.groupBox5.Visible = false;
                this.checkBoxSmallForms.Visible = false;
                this.SurveygroupBox.Visible = false;
                this.eGuestSurvgroupBox.Visible = false;
                this.CheckBoxPermitInHouseCheckedOutOnly.Visible = false;
                this.PermitActiveOutDayEndCheckBox.Visible = false;
                this.PackageInvoiceCheckBox.Visible = false;
                this.AllowCancelPayCheckBox.Visible = false;

            }

            // The auto-cancel reservations setup control is initialised last, after every other
            // tab has been filled.
            this.autoCancelReservationsSetup.initialize();
        }

        #endregion
    }
}
