/*
 * Validates the active venue's web listing data held in mActiveVenue and publishes it, with its
 * images, to the online booking service through SdlDB.PMS2WEB. The upload click handler copies
 * control values into mActiveVenue and parses the numeric fields. It then calls
 * checkCompulsoryFields(true), which checks the required venue details, fills in the "from" rates
 * and saves through doSave before anything is sent. Next it lays local data over the venue record
 * downloaded from the service, serializes the result with BinaryFormatter and uploads it, followed
 * by five named images and the gallery, each step running only while the earlier steps succeeded.
 * The class fields memStream and binFormatter are reassigned by every serialization step.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using SdlBase;
using ShInterface;
using SdImages;
using SuReports;
using SPMS2CRS;
using SharedUtils;
using SemperWCF = SdlBase.SemperWCF;

namespace WelroVex
{
    public partial class SolberexInternetForm : FormTemplate
    {
        /// <summary>
        /// Returns true only when every check for the chosen mode passes and doSave succeeds. Any
        /// failed check shows a message, switches to the tab holding the offending control, focuses
        /// that control where one is named, and returns false without saving. With
        /// pCheckVenueDetails true it validates venue contact details, terms, address and general
        /// rates; with false it validates room and product setup instead. A true result therefore
        /// also means the data was saved.
        /// </summary>
        private bool checkCompulsoryFields(bool pCheckVenueDetails)
        {
            // Captured once from the venue type already stored on mActiveVenue; activity venues
            // skip the rate and room field checks. Because it is read here, the combo box value
            // copied into VenueType further down does not change whether those checks run.
            bool CheckRooms = mActiveVenue.VenueType != "Activities";

            // Venue-detail mode, used by the venue upload button below.
            if (pCheckVenueDetails)
            {
                if (string.IsNullOrEmpty(mActiveVenue.EmailManager))
                {
                    MessageBox.Show(this, "Please enter a valid email address !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tabControlInternet.SelectedTab = tabPageVenue;
                    EmailTextBox.Focus();
                    EmailTextBox.SelectAll();
                    return false;
                }
                if (string.IsNullOrEmpty(mActiveVenue.WebSite))
                {
                    MessageBox.Show(this, "Please enter a valid website address !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tabControlInternet.SelectedTab = tabPageVenue;
                    WebsiteTextBox.Focus();
                    WebsiteTextBox.SelectAll();
                    return false;
                }
                if (string.IsNullOrEmpty(mActiveVenue.TermsAndConditions))
                {
                    MessageBox.Show(this, "Please enter terms and conditions !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tabControlInternet.SelectedTab = tabPageInternet;
                    TermsConditionsRichTextBox.Focus();
                    TermsConditionsRichTextBox.SelectAll();
                    return false;
                }
                // A country ID of zero or less counts as no address. The four text checks that
                // follow show the same message and focus the same address control, so the user
                // sees one "physical Address" prompt whichever part is missing.
                if (mActiveVenue.AddressWorkCntryID <= 0)
                {
                    MessageBox.Show(this, "Please enter a valid physical Address !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tabControlInternet.SelectedTab = tabPageVenue;
                    SulPhyAddress.Focus();
                    SulPhyAddress.Select();
                    return false;
                }
                if (string.IsNullOrEmpty(mActiveVenue.AddressWorkAddress))
                {
                    MessageBox.Show(this, "Please enter a valid physical Address !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tabControlInternet.SelectedTab = tabPageVenue;
                    SulPhyAddress.Focus();
                    SulPhyAddress.Select();
                    return false;
                }
                if (string.IsNullOrEmpty(mActiveVenue.AddressWorkCity))
                {
                    MessageBox.Show(this, "Please enter a valid physical Address !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tabControlInternet.SelectedTab = tabPageVenue;
                    SulPhyAddress.Focus();
                    SulPhyAddress.Select();
                    return false;
                }
                if (string.IsNullOrEmpty(mActiveVenue.AddressWorkCode))
                {
                    MessageBox.Show(this, "Please enter a valid physical Address !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tabControlInternet.SelectedTab = tabPageVenue;
                    SulPhyAddress.Focus();
                    SulPhyAddress.Select();
                    return false;
                }
                if (string.IsNullOrEmpty(mActiveVenue.AddressWorkProv))
                {
                    MessageBox.Show(this, "Please enter a valid physical Address !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tabControlInternet.SelectedTab = tabPageVenue;
                    SulPhyAddress.Focus();
                    SulPhyAddress.Select();
                    return false;
                }
                // Empty boxes become zero rather than failing to parse. Convert.ToDecimal follows
                // the current culture, so whether text such as "450,00" parses depends on regional
                // settings.
                try
                {
                    if (textBoxSinglesFrom.Text == "")
                        mActiveVenue.SinglesFrom = 0.00m;
                    else
                        mActiveVenue.SinglesFrom = Convert.ToDecimal(textBoxSinglesFrom.Text);
                    
                    if (textBoxSharingFrom.Text == "")
                        mActiveVenue.SharingFrom = 0.00m;
                    else
                        mActiveVenue.SharingFrom = Convert.ToDecimal(textBoxSharingFrom.Text);
                    if (textBoxDormsFrom.Text == "")
                        mActiveVenue.DormsFrom = 0.00m;
                    else
                        mActiveVenue.DormsFrom = Convert.ToDecimal(textBoxDormsFrom.Text);
                }
                catch
                {
                    // Any parse failure resets all three rates, not just the bad one. For example,
                    // "abc" in the singles box with "300" in sharing leaves both at zero, so the
                    // room check below reports missing general rates on the singles box.
                    mActiveVenue.SinglesFrom = 0.00m;
                    mActiveVenue.SharingFrom = 0.00m;
                    mActiveVenue.DormsFrom = 0.00m;
                }

                // Stores the selected venue type before the rate checks so that the Backpacker
                // test below uses the current selection. A null SelectedItem makes this line
                // throw.
                mActiveVenue.VenueType = comboBoxVenueType.SelectedItem.ToString();
                // Singles and sharing rates must both be positive for every venue type other than
                // activities; dorm rates are required only for backpackers.
                if (CheckRooms)
                {
                    if (mActiveVenue.SinglesFrom <= 0)
                    {
                        MessageBox.Show(this, "Please enter general rates !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        tabControlInternet.SelectedTab = tabPageInternet;
                        textBoxSinglesFrom.Focus();
                        textBoxSinglesFrom.SelectAll();
                        return false;
                    }
                    if (mActiveVenue.SharingFrom <= 0)
                    {
                        MessageBox.Show(this, "Please enter general rates !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        tabControlInternet.SelectedTab = tabPageInternet;
                        textBoxSharingFrom.Focus();
                        textBoxSharingFrom.SelectAll();
                        return false;
                    }
                    if (mActiveVenue.VenueType == "Backpacker")
                    {
                        if (mActiveVenue.DormsFrom <= 0)
                        {
                            MessageBox.Show(this, "Please enter general rates !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            tabControlInternet.SelectedTab = tabPageInternet;
                            textBoxDormsFrom.Focus();
                            textBoxDormsFrom.SelectAll();
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Setup mode: room fields are checked through checkRoomFields unless the venue is
                // an activities venue, while product fields are checked for all types.
                if (CheckRooms)
                {
                    if (!checkRoomFields())
                        return false;
                }

                // For activity venues, every product type row that takes part must carry the same
                // positive room count.
                if (mActiveVenue.VenueType == "Activities")
                {
                    // lastValue holds the current row's product type, lastVal holds the room count
                    // from the first qualifying row, and first stays true until such a reference
                    // count has been found.
                    int lastValue = -1;
                    int lastVal = 0;
                    bool first = true;
                    for (int i = 0; i < dataGridViewSetupRooms.RowCount; i++)
                    {
                        // Rows without a product type, such as the grid's blank new row, are
                        // skipped.
                        if (dataGridViewSetupRooms.Rows[i].Cells["ProductTypeID"].Value != null)
                        {
                            lastValue = Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["ProductTypeID"].Value);

                            // Only rows with a positive product type for which getTypesSelected
                            // returns a positive value take part. Rows whose room count is zero or
                            // less are ignored in both branches, so counts of 2, 0, 2 pass while
                            // 2, 3 fail.
                            if (lastValue > 0 && getTypesSelected(lastValue) > 0)
                            {
                                if (first)
                                {
                                    if (Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["Rooms"].Value) > 0)
                                    {
                                        lastVal = Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["Rooms"].Value);
                                        first = false;
                                    }
                                }
                                else
                                {
                                    if (Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["Rooms"].Value) > 0)
                                    {
                                        if (lastVal != Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["Rooms"].Value))
                                        {
                                            MessageBox.Show(this, "All room types that will be uploaded must have the same amount of rooms selected.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                            tabControlInternet.SelectedTab = tabPageRoomSetup;
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Product fields are checked after the room checks, so room problems are reported
                // first.
                if (!checkProductFields())
                    return false;
            }
            // Saving happens in both modes only after all checks pass; a failed save shows its own
            // message and returns false like a failed check.
            if (!doSave())
            {
                MessageBox.Show(this, "Could not save details, please try again !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Handles the venue upload button. The order matters: connectivity and user confirmation
        /// come first, then form values are copied into mActiveVenue, then
        /// checkCompulsoryFields(true) validates and saves, and only then does the upload start. An
        /// early return at the max guests or coordinate checks leaves mActiveVenue holding the
        /// fields copied so far, unsaved.
        /// </summary>
        private void buttonUploadVenueDetails_Click(object sender, EventArgs e)
        {
            // Checked before anything is copied, so an offline attempt changes nothing.
            if (!SdlDB.IsConnectedToInternet())
            {
                MessageBox.Show(this, SdlResources.getValue("strConnectInt"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (MessageBox.Show(this, "This will update all Venue information and may take a while to complete.\n\nContinue ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            mActiveVenue.TelAfterHours = CelTextBox.Text;
            mActiveVenue.TelBusiness = WorkTelTextBox.Text;
            mActiveVenue.TelFax = WorkFaxTextBox.Text;
            mActiveVenue.EmailManager = EmailTextBox.Text;
            mActiveVenue.WebSite = WebsiteTextBox.Text;
            mActiveVenue.ChildPolicy = richTextBoxChildPolicy.Text;
            int maxGuests;
            // TryParse rejects blank or non-numeric text such as "" or "ten", which stops the
            // upload before anything is validated or saved.
            if (!int.TryParse(textBoxMaxGuests.Text, out maxGuests))
            {
                MessageBox.Show(this, "Please enter a valid number for max guests !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            mActiveVenue.MaxGuests = maxGuests;

            mActiveVenue.WebDescriptionShort = richTextBoxWebDescriptionShort.Text;
            mActiveVenue.TermsAndConditions = TermsConditionsRichTextBox.Text;
            mActiveVenue.Attractions = richTextBoxAttractions.Text;
            mActiveVenue.EventsActivities = richTextBoxEventsActivities.Text;
            mActiveVenue.LanguagesSpoken = richTextBoxLanguagesSpoken.Text;
            // Times are stored as 24-hour text, so 2:30 PM becomes "14:30".
            mActiveVenue.TimeArrive = dateTimePickerTimeArrive.Value.ToString("HH:mm");
            mActiveVenue.TimeDepart = dateTimePickerTimeDepart.Value.ToString("HH:mm");
            mActiveVenue.Directions = richTextBoxDirections.Text;
            mActiveVenue.WebCancellationPolicy = richTextBoxWebCancellationPolicy.Text;

            mActiveVenue.DistFromAirport = textBoxDistFromAirport.Text;
            mActiveVenue.AirportName = textBoxAirportName.Text;

            double longitude, latitude;
            // Both coordinates must parse using the current culture's number format; if either
            // fails, the upload stops with one combined message. Because || short-circuits,
            // latitude is not parsed when longitude has already failed.
            if (!double.TryParse(LongTextBox.Text, out longitude) || !double.TryParse(LatTextBox.Text, out latitude))
            {
                MessageBox.Show(this, "Please enter a valid longitude and latitude !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            mActiveVenue.Longitude = longitude;
            mActiveVenue.Latitude = latitude;
            mActiveVenue.EnforceOnlineModeOfTravel = checkBoxEnforceModeOfTravel.Checked;
            mActiveVenue.EnforceBussinessSource = checkBoxEnforceBusinessSource.Checked;
            // Validates the required venue details and saves mActiveVenue; on failure the helper
            // has already shown its message and selected the tab.
            if (!checkCompulsoryFields(true))
                return;

            // The wait dialog's label is changed before each stage, and the catch block below
            // quotes its current text so the error names the stage that failed.
            SulWaitDiag pWait = new SulWaitDiag("Uploading Venue Details", "Uploading Status");

            try
            {
                // Controls stay disabled during the upload and are re-enabled after pWait.kill on
                // the normal path.
                doEnable(false);
                // uploadOk gates every later stage. Once any stage fails, the remaining image and
                // gallery steps are skipped and no success activity is logged.
                bool uploadOk = true;
                SdlVenue pInfo = new SdlVenue();
                // Counts rooms as active, visible accommodation products. For example, five
                // products with one hidden and one not accommodation give three. When the product
                // cache is null the count stays zero.
                int NumRooms = 0;
                if (SdlCache.Products != null)
                {
                    foreach (SemperWCF.SdhProduct pProduct in SdlCache.Products)
                    {
                        if (pProduct.IsActive && !pProduct.IsHidden && SdlCache.IsAccommodation(pProduct.ProductID))
                        {
                            NumRooms++;
                        }
                    }
                }

                byte[] vBytes = null;
                // The existing remote record is downloaded first so that fields this form does not
                // set keep their server values. If the download fails, pInfo stays a new SdlVenue
                // and those fields keep their defaults. A DownloadBinder is assigned to the
                // formatter before deserializing.
                if (SdlDB.PMS2WEB.DownloadVenue(SdlCache.ActiveVenueID, ref vBytes))
                {
                    memStream = new MemoryStream(vBytes);
                    binFormatter = new BinaryFormatter();
                    binFormatter.Binder = new DownloadBinder();
                    pInfo = (SdlVenue)binFormatter.Deserialize(memStream);
                }
                // From here on, local values overwrite the downloaded record. Group names,
                // technical contact fields, admin names and commission fields are always blanked
                // or zeroed on upload.
                pInfo.VenueID = SdlCache.ActiveVenueID;
                pInfo.Rooms = NumRooms;
                pInfo.Name = SdlCache.ActiveVenueName;
                pInfo.Groupname1 = "";
                pInfo.Groupname2 = "";
                pInfo.Groupname3 = "";

                pInfo.PostalAddress = mActiveVenue.AddressPostalAddress;
                pInfo.PostalProv = mActiveVenue.AddressPostalProv;
                pInfo.PostalCode = mActiveVenue.AddressPostalCode;
                pInfo.PostalCity = mActiveVenue.AddressPostalCity;
                pInfo.PostalCountryID = mActiveVenue.AddressPostalCntryID;

                pInfo.PhysicalAddress = mActiveVenue.AddressWorkAddress;
                pInfo.PhysicalProv = mActiveVenue.AddressWorkProv;
                pInfo.PhysicalCode = mActiveVenue.AddressWorkCode;
                pInfo.PhysicalCity = mActiveVenue.AddressWorkCity;
                pInfo.PhysicalCountryID = mActiveVenue.AddressWorkCntryID;

                pInfo.AdminLastname = "";
                pInfo.Child1Text = SdlCache.ActiveVenueChild1Text;
                pInfo.Child2Text = SdlCache.ActiveVenueChild2Text;
                pInfo.Child3Text = SdlCache.ActiveVenueChild3Text;

                pInfo.TechicalLastname = "";
                pInfo.TechicalFirstname = "";
                pInfo.TechicalCell = "";
                pInfo.TechicalTell = "";
                pInfo.TechicalFax = "";
                pInfo.TechicalEmail = "";

                pInfo.CommPerc = 0.0F;
                pInfo.CommAmount = 0;
                pInfo.CommMontlyAmount = 0;
                pInfo.CommCurrency = 0;
                pInfo.CommAuthorised = 0;
                pInfo.Location = new ArrayList(mActiveVenue.Location);
                pInfo.VenueType = mActiveVenue.VenueType;
                pInfo.SinglesFrom = mActiveVenue.SinglesFrom;
                pInfo.DormsFrom = mActiveVenue.DormsFrom;
                pInfo.SharingFrom = mActiveVenue.SharingFrom;
                pInfo.StarGrading = mActiveVenue.StarGrading;
                // Tax is turned on whenever a VAT registration number is present. If reading the
                // default tax percentage throws, the error is ignored and TaxPercentage keeps its
                // previous value.
                pInfo.UseTax = string.IsNullOrEmpty(mActiveVenue.VATRegNo) ? false : true;
                if (pInfo.UseTax)
                {
                    try
                    {
                        pInfo.TaxPercentage = (float)SdlCache.GetTaxInfo(SdlCache.GetDefaultTaxID()).mPercentage;
                    }
                    catch
                    { }
                }
                pInfo.AdminFirstname = "";
                pInfo.AdminCell = mActiveVenue.TelAfterHours;
                pInfo.AdminTell = mActiveVenue.TelBusiness;
                pInfo.AdminFax = mActiveVenue.TelFax;
                pInfo.AdminEmail = mActiveVenue.EmailManager;
                pInfo.Website = mActiveVenue.WebSite;
                pInfo.ChildPolicy = mActiveVenue.ChildPolicy;
                pInfo.MaxGuests = mActiveVenue.MaxGuests;

                pInfo.WebDescriptionShort = mActiveVenue.WebDescriptionShort;
                pInfo.TermsAndConditions = mActiveVenue.TermsAndConditions;
                pInfo.Attractions = mActiveVenue.Attractions;
                pInfo.EventsAcivities = mActiveVenue.EventsActivities;
                pInfo.LanguagesSpoken = mActiveVenue.LanguagesSpoken;
                pInfo.TimeArrive = mActiveVenue.TimeArrive;
                pInfo.TimeDepart = mActiveVenue.TimeDepart;
                pInfo.Directions = mActiveVenue.Directions;
                pInfo.WebCancellationPolicy = mActiveVenue.WebCancellationPolicy;
                pInfo.DistFromAirport = mActiveVenue.DistFromAirport;
                pInfo.AirportName = mActiveVenue.AirportName;
                pInfo.Longitude = mActiveVenue.Longitude;
                pInfo.Latitude = mActiveVenue.Latitude;
                pInfo.EnforceModeOfTravel = mActiveVenue.EnforceOnlineModeOfTravel;
                pInfo.EnforceBusinessSource = mActiveVenue.EnforceBussinessSource;

                // Each reservation status's font and fill colours are sent as HTML colour text.
                // Statuses whose ID matches none of the five cases are ignored, and a status
                // absent from the cache leaves its fields as downloaded.
                foreach (SemperWCF.SdlReservationStatus pStatus in SdlCache.ReservationStatuses)
                {
                    string FontColour = getHtmlColour(pStatus.FontColor);
                    string FillColour = getHtmlColour(pStatus.FillColor);
                    switch (pStatus.ReservationStatusID)
                    {
                        case (int)SemperWCF.Enums.ReservationStatus.Provisional:
                            pInfo.ProvisionalStatusFontColour = FontColour;
                            pInfo.ProvisionalStatusFillColour = FillColour;
                            break;
                        case (int)SemperWCF.Enums.ReservationStatus.Confirmed:
                            pInfo.ConfirmedStatusFontColour = FontColour;
                            pInfo.ConfirmedStatusFillColour = FillColour;
                            break;
                        case (int)SemperWCF.Enums.ReservationStatus.InHouse:
                            pInfo.InHouseStatusFontColour = FontColour;
                            pInfo.InHouseStatusFillColour = FillColour;
                            break;
                        case (int)SemperWCF.Enums.ReservationStatus.CheckedOut:
                            pInfo.CheckedOutStatusFontColour = FontColour;
                            pInfo.CheckedOutStatusFillColour = FillColour;
                            break;
                        case (int)SemperWCF.Enums.ReservationStatus.ActiveOut:
                            pInfo.ActiveOutStatusFontColour = FontColour;
                            pInfo.ActiveOutStatusFillColour = FillColour;
                            break;
                    }
                }

                // Location and facilities are rebuilt from the checked items in the list boxes, so
                // unchecked entries are not in the uploaded record.
                pInfo.Location = new ArrayList();
                for (int i = 0; i < checkedListBoxLocation.CheckedItems.Count; i++)
                {
                    pInfo.Location.Add(checkedListBoxLocation.CheckedItems[i].ToString());
                }

                pInfo.FacilitiesProvided = new ArrayList();
                for (int i = 0; i < checkedListBoxFacilitiesProvided.CheckedItems.Count; i++)
                {
                    pInfo.FacilitiesProvided.Add(checkedListBoxFacilitiesProvided.CheckedItems[i].ToString());
                }

                // External sites are sent by position (Facebook, MySpace, Twitter, YouTube, then
                // Other), and empty boxes are still added so that each site keeps its index.
                pInfo.ExtWebsites = new ArrayList();
                pInfo.ExtWebsites.Add(textBoxFacebook.Text);
                pInfo.ExtWebsites.Add(textBoxMySpace.Text);
                pInfo.ExtWebsites.Add(textBoxTwitter.Text);
                pInfo.ExtWebsites.Add(textBoxYouTube.Text);
                pInfo.ExtWebsites.Add(textBoxOther.Text);
                // Each image is loaded by its stored ID. An ImageID above zero means it was found;
                // otherwise the matching field keeps its downloaded or default value.
                SemperWCF.SdlImage pImage = SdlDB.DBServer.LoadImage(mActiveVenue.LogoImageID);
                if (pImage.ImageID > 0)
                    pInfo.LogoImage = pImage.Image;
                pImage = SdlDB.DBServer.LoadImage(mActiveVenue.MainImageID);
                if (pImage.ImageID > 0)
                    pInfo.MainImage = pImage.Image;
                pImage = SdlDB.DBServer.LoadImage(mActiveVenue.SmallImageID);
                if (pImage.ImageID > 0)
                    pInfo.SmallImage = pImage.Image;
                pImage = SdlDB.DBServer.LoadImage(mActiveVenue.RoomsImageID);
                if (pImage.ImageID > 0)
                    pInfo.RoomsImage = pImage.Image;
                pImage = SdlDB.DBServer.LoadImage(mActiveVenue.FacilitiesImageID);
                if (pImage.ImageID > 0)
                    pInfo.FacilitiesImage = pImage.Image;

                // MemoryStream.ToArray still returns the written bytes after Close, so the stream
                // can be closed before its contents are sent.
                memStream = new MemoryStream();
                binFormatter = new BinaryFormatter();
                binFormatter.Serialize(memStream, pInfo);
                memStream.Close();
                // UpdateCRSActive is called with true for mActiveVenue only after the venue record
                // upload returns true.
                if (SdlDB.PMS2WEB.UploadVenueInfo(memStream.ToArray()))
                {
                    SdlDB.DBServer.UpdateCRSActive(ref mActiveVenue, true);
                }
                else
                {
                    killSplash(pWait, "Could not upload venue details, please try again !");
                    uploadOk = false;
                }
                // Even after a successful record upload, the run counts as failed when the CRSSync
                // interface flag is off, and no images are then sent.
                if (!SdlCache.Interfaces.CRSSync)
                {
                    killSplash(pWait, "Could not upload venue details, CRS is Inactive, please try again !");
                    uploadOk = false;
                }

                // pLogoImage is reused for each of the five named images in turn; whatever it
                // holds after those stages is what the gallery step below passes on.
                SemperWCF.SdlImage pLogoImage = pImage;
                if (uploadOk)
                {
                    // Each named image is serialized and uploaded under its table and column
                    // names. When the venue has no such image, DeleteImageInfo is called instead
                    // and its result is not checked. A failed upload stops all later stages.
                    pWait.changeLabel("Uploading Logo Image");
                    pLogoImage = SdlDB.DBServer.LoadImage(mActiveVenue.LogoImageID);
                    if (pLogoImage.ImageID > 0)
                    {
                        memStream = new MemoryStream();
                        binFormatter = new BinaryFormatter();
                        binFormatter.Serialize(memStream, pLogoImage.Image);
                        memStream.Close();
                        if (!SdlDB.PMS2WEB.UploadImageInfo(memStream.ToArray(), "SdVenues", "LogoImage", SdlCache.ActiveVenueID, -1, ""))
                        {
                            MessageBox.Show(this, "Could not upload logo image, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            uploadOk = false;
                        }
                    }
                    else
                    {
                        SdlDB.PMS2WEB.DeleteImageInfo("SdVenues", "LogoImage", SdlCache.ActiveVenueID, -1, "");
                    }
                }

                if (uploadOk)
                {
                    // Same pattern as the logo, for the main image, labelled as image 1.
                    pWait.changeLabel("Uploading Venue Image 1");
                    pLogoImage = SdlDB.DBServer.LoadImage(mActiveVenue.MainImageID);
                    if (pLogoImage.ImageID > 0)
                    {
                        memStream = new MemoryStream();
                        binFormatter = new BinaryFormatter();
                        binFormatter.Serialize(memStream, pLogoImage.Image);
                        memStream.Close();
                        if (!SdlDB.PMS2WEB.UploadImageInfo(memStream.ToArray(), "SdVenues", "MainImage", SdlCache.ActiveVenueID, -1, ""))
                        {
                            MessageBox.Show(this, "Could not upload main image, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            uploadOk = false;
                        }
                    }
                    else
                    {
                        SdlDB.PMS2WEB.DeleteImageInfo("SdVenues", "MainImage", SdlCache.ActiveVenueID, -1, "");
                    }
                }

                if (uploadOk)
                {
                    // Same pattern for the small image, labelled as image 2.
                    pWait.changeLabel("Uploading Venue Image 2");
                    pLogoImage = SdlDB.DBServer.LoadImage(mActiveVenue.SmallImageID);
                    if (pLogoImage.ImageID > 0)
                    {
                        memStream = new MemoryStream();
                        binFormatter = new BinaryFormatter();
                        binFormatter.Serialize(memStream, pLogoImage.Image);
                        memStream.Close();
                        if (!SdlDB.PMS2WEB.UploadImageInfo(memStream.ToArray(), "SdVenues", "SmallImage", SdlCache.ActiveVenueID, -1, ""))
                        {
                            MessageBox.Show(this, "Could not upload small image, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            uploadOk = false;
                        }
                    }
                    else
                    {
                        SdlDB.PMS2WEB.DeleteImageInfo("SdVenues", "SmallImage", SdlCache.ActiveVenueID, -1, "");
                    }
                }

                if (uploadOk)
                {
                    // Same pattern for the rooms image, labelled as image 3.
                    pWait.changeLabel("Uploading Venue Image 3");
                    pLogoImage = SdlDB.DBServer.LoadImage(mActiveVenue.RoomsImageID);
                    if (pLogoImage.ImageID > 0)
                    {
                        memStream = new MemoryStream();
                        binFormatter = new BinaryFormatter();
                        binFormatter.Serialize(memStream, pLogoImage.Image);
                        memStream.Close();
                        if (!SdlDB.PMS2WEB.UploadImageInfo(memStream.ToArray(), "SdVenues", "RoomsImage", SdlCache.ActiveVenueID, -1, ""))
                        {
                            MessageBox.Show(this, "Could not upload combined room image, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            uploadOk = false;
                        }
                    }
                    else
                    {
                        SdlDB.PMS2WEB.DeleteImageInfo("SdVenues", "RoomsImage", SdlCache.ActiveVenueID, -1, "");
                    }
                }

                if (uploadOk)
                {
                    // Same pattern for the facilities image, labelled as image 4.
                    pWait.changeLabel("Uploading Venue Image 4");
                    pLogoImage = SdlDB.DBServer.LoadImage(mActiveVenue.FacilitiesImageID);
                    if (pLogoImage.ImageID > 0)
                    {
                        memStream = new MemoryStream();
                        binFormatter = new BinaryFormatter();
                        binFormatter.Serialize(memStream, pLogoImage.Image);
                        memStream.Close();
                        if (!SdlDB.PMS2WEB.UploadImageInfo(memStream.ToArray(), "SdVenues", "FacilitiesImage", SdlCache.ActiveVenueID, -1, ""))
                        {
                            MessageBox.Show(this, "Could not upload facilities image, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            uploadOk = false;
                        }
                    }
                    else
                    {
                        SdlDB.PMS2WEB.DeleteImageInfo("SdVenues", "FacilitiesImage", SdlCache.ActiveVenueID, -1, "");
                    }
                }

                if (uploadOk)
                {
                    pWait.changeLabel("Uploading Gallery Images");
                    // DeleteGalleryImageInfo is called once before the gallery cells are sent. It
                    // receives the ID from the last image loaded into pLogoImage, which is the
                    // facilities image load, because this stage runs only when every named stage
                    // succeeded.
                    SdlDB.PMS2WEB.DeleteGalleryImageInfo(SdlCache.ActiveVenueID, pLogoImage.ImageID);
                    SemperWCF.SdlImage pUploadImage;
                    // Every grid cell that has a value is uploaded as one gallery image, row by
                    // row. The cell's Tag, when set, supplies the SdlImage whose ImageID is sent;
                    // otherwise a new SdlImage is used. The cell value is cast to Bitmap.
                    for (int i = 0; i < dataGridViewGallery.RowCount; i++)
                    {
                        for (int j = 0; j < dataGridViewGallery.ColumnCount; j++)
                        {
                            if (dataGridViewGallery.Rows[i].Cells[j].Value != null)
                            {
                                pUploadImage = new SemperWCF.SdlImage();
                                if (dataGridViewGallery.Rows[i].Cells[j].Tag != null)
                                    pUploadImage = (SemperWCF.SdlImage)dataGridViewGallery.Rows[i].Cells[j].Tag;
                                pUploadImage.Image = (Bitmap)dataGridViewGallery.Rows[i].Cells[j].Value;
                                memStream = new MemoryStream();
                                binFormatter = new BinaryFormatter();
                                binFormatter.Serialize(memStream, pUploadImage.Image);
                                memStream.Close();
                                if (!SdlDB.PMS2WEB.UploadGalleryImageInfo(memStream.ToArray(), SdlCache.ActiveVenueID, pUploadImage.ImageID))
                                {
                                    MessageBox.Show(this, "Could not upload Gallery Images, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    uploadOk = false;
                                }
                            }
                            // Both loops stop at the first failed gallery upload; images sent
                            // before it are not withdrawn here.
                            if (!uploadOk)
                                break;
                        }
                        if (!uploadOk)
                            break;
                    }
                }

                // On the normal path the dialog closes and the controls are re-enabled whether or
                // not the upload succeeded; the failing stage has already shown its message.
                pWait.kill();
                doEnable(true);
                // Only a fully successful run is logged as an activity and confirmed to the user.
                if (uploadOk)
                {
                    SdlDB.DBServer.AddActivity("User successfully uploaded Venue details (Internet)", SemperWCF.Enums.ActivityCategory.Information, -1, SdlCache.ActiveUserID);
                    MessageBox.Show(this, "Venue details uploaded successfully !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // Any exception during the stages ends the upload here. The message includes the
                // wait dialog's current label and the exception text.
                killSplash(pWait, "Could not upload venue details, Error in " + pWait.PromptLabelText + ", please try again !\n\nMessage : " + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Converts a colour to the HTML text sent with the listing: known colours give their name,
        /// such as "Red", and others give hex, such as "#1A2B3C".
        /// </summary>
        private string getHtmlColour(Color pColour)
        {
            string HtmlColour = string.Empty;
            HtmlColour = ColorTranslator.ToHtml(pColour);
            return HtmlColour;
        }
    }
}
