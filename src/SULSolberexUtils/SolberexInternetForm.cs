/*
 * Loads one venue's online-booking settings into a WinForms editor. It binds and validates the
 * venue's own fields, then fills grids and lists with rooms, room types, extra products, specials,
 * rates and channels. Web-side data arrives as byte arrays from SdlDB.PMS2WEB calls and is read
 * back with a BinaryFormatter using DownloadBinder. The results are kept in member arrays that
 * small lookup helpers scan by ID, code or name. The shared memStream and binFormatter fields are
 * reused by every download, and populateRoomsChannelsList reads whatever mChannels loadChannels
 * last stored. Images are picked through a context menu whose popup records the target (a picture
 * box or a grid cell) that the file-dialog and remove handlers then act on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Timers;

using Microsoft.Win32;

using SdlBase;

using System.Net.Mail;

using DBConnections;

using SPMS2CRS;
using SDatabaseComm;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;
using System.Drawing.Printing;
using SdlBase.SemperWCF;
using Enums = SdlBase.SemperWCF.Enums;

namespace WelroVex//SdlSolberexUtils
{

    #region SolberexInternetForm

    public partial class SolberexInternetForm : FormTemplate
    {
        /// <summary>
        /// Fills the form from mActiveVenue in two ways. Two-way DataBindings cover fields such as
        /// Name, contact numbers, times, coordinates, AirportName, Directions, MaxGuests and the
        /// two enforce flags. One-time Text assignments cover terms, the policies, descriptions,
        /// distance and prices, and those boxes are not written back by binding. Each
        /// SulValidateText call passes a maximum length, either a fixed 10 or
        /// SdlCache.UIColumnLength for the named table and column, plus a comma-separated list of
        /// allowed characters and ranges.
        /// </summary>
        private void doDataBindings()
        {
            SulValidateText.initialise(WebsiteTextBox, SdlBase.SdlCache.UIColumnLength("SdAccounts", "AddrWebURL"), "a-z,A-Z,_,+,\\,0-9,-,?,:,/,=,.,#,%,&,~", true);
            SulValidateText.initialise(EmailTextBox, SdlBase.SdlCache.UIColumnLength("SdAccounts", "Email"), "a-z,A-Z,0-9,.,&,@,_,;,-", true);
            // Both coordinate boxes allow a minus sign as well as digits and a point, so southern
            // latitudes and western longitudes can be typed.
            SulValidateText.initialise(LongTextBox, 10, "0-9,.,-", true);
            SulValidateText.initialise(LatTextBox, 10, "0-9,.,-", true);

            SulValidateText.initialise(CelTextBox, SdlBase.SdlCache.UIColumnLength("SdAccounts", "TelNumberCell"), "0-9,(,),-, ,+", true);
            SulValidateText.initialise(WorkTelTextBox, SdlBase.SdlCache.UIColumnLength("SdAccounts", "TelNumberWork"), "0-9,(,),-, ,+", true);
            SulValidateText.initialise(WorkFaxTextBox, SdlBase.SdlCache.UIColumnLength("SdAccounts", "FaxNumberWork"), "0-9,(,),-, ,+", true);

            // The two address sub-controls share the same venue object and differ only in the
            // address type, work or postal, that they edit.
            SulPhyAddress.initialiseComponent(mActiveVenue, SulAddress.AddressType.venueWork, false);
            SulPosAddress.initialiseComponent(mActiveVenue, SulAddress.AddressType.venuePostal, false);

            NameTxt.DataBindings.Add("Text", mActiveVenue, "Name");
            EmailTextBox.DataBindings.Add("Text", mActiveVenue, "EmailManager");
            WebsiteTextBox.DataBindings.Add("Text", mActiveVenue, "WebSite");

            // The terms box takes its length limit from the SdVenues WebDescription column, and
            // its text is copied in once rather than bound.
            TermsConditionsRichTextBox.MaxLength = SdlBase.SdlCache.UIColumnLength("SdVenues", "WebDescription");
            TermsConditionsRichTextBox.Text = mActiveVenue.TermsAndConditions;


            CelTextBox.DataBindings.Add("Text", mActiveVenue, "TelAfterHours");
            WorkTelTextBox.DataBindings.Add("Text", mActiveVenue, "TelBusiness");
            WorkFaxTextBox.DataBindings.Add("Text", mActiveVenue, "TelFax");

            dateTimePickerTimeArrive.DataBindings.Add("Text", mActiveVenue, "TimeArrive");
            dateTimePickerTimeDepart.DataBindings.Add("Text", mActiveVenue, "TimeDepart");
            // An empty or null web cancellation policy is seeded from the general
            // CancellationPolicy before display. This writes to mActiveVenue itself, so the venue
            // object changes even if the user edits nothing.
            if (mActiveVenue.WebCancellationPolicy == null || mActiveVenue.WebCancellationPolicy == "")
                mActiveVenue.WebCancellationPolicy = mActiveVenue.CancellationPolicy;
            richTextBoxWebCancellationPolicy.MaxLength = SdlBase.SdlCache.UIColumnLength("SdVenues", "WebCancellationPolicy");
            richTextBoxWebCancellationPolicy.Text = mActiveVenue.WebCancellationPolicy;
            
            LongTextBox.DataBindings.Add("Text", mActiveVenue, "Longitude");
            LatTextBox.DataBindings.Add("Text", mActiveVenue, "Latitude");
            // The label shows "LO" followed by the venue ID, so venue 42 displays as LO42.
            LOLabel.Text = "LO" + mActiveVenue.VenueID.ToString();
            //----------------------------
            SulValidateText.initialise(textBoxAirportName, SdlBase.SdlCache.UIColumnLength("SdVenues", "AirportName"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            textBoxAirportName.DataBindings.Add("Text", mActiveVenue, "AirportName");

            SulValidateText.initialise(textBoxDistFromAirport, 10, "0-9,.", true);
            // Distance is copied in once, not bound, and its validator allows only digits and a
            // point.
            textBoxDistFromAirport.Text = mActiveVenue.DistFromAirport;

            // Directions use a fixed 4000-character cap instead of a cached column length.
            richTextBoxDirections.MaxLength = 4000;
            richTextBoxDirections.DataBindings.Add("Text", mActiveVenue, "Directions");

            SulValidateText.initialise(textBoxMaxGuests, 10, "0-9", true);
            textBoxMaxGuests.DataBindings.Add("Text", mActiveVenue, "MaxGuests");

            checkBoxEnforceModeOfTravel.DataBindings.Add("Checked", mActiveVenue, "EnforceOnlineModeOfTravel");
            checkBoxEnforceBusinessSource.DataBindings.Add("Checked", mActiveVenue, "EnforceOnlineBusinessSource");

            richTextBoxChildPolicy.MaxLength = SdlBase.SdlCache.UIColumnLength("SdVenues", "ChildPolicy"); ;
            richTextBoxChildPolicy.Text = mActiveVenue.ChildPolicy;

            richTextBoxWebDescriptionShort.MaxLength = SdlBase.SdlCache.UIColumnLength("SdVenues", "WebDescriptionShort"); ;
            richTextBoxWebDescriptionShort.Text = mActiveVenue.WebDescriptionShort;

            richTextBoxLanguagesSpoken.MaxLength = SdlBase.SdlCache.UIColumnLength("SdVenues", "LanguagesSpoken"); ;
            richTextBoxLanguagesSpoken.Text = mActiveVenue.LanguagesSpoken;

            richTextBoxAttractions.MaxLength = SdlBase.SdlCache.UIColumnLength("SdVenues", "Attractions"); ;
            richTextBoxAttractions.Text = mActiveVenue.Attractions;

            richTextBoxEventsActivities.MaxLength = SdlBase.SdlCache.UIColumnLength("SdVenues", "EventsActivities"); ;
            richTextBoxEventsActivities.Text = mActiveVenue.EventsActivities;

            SulValidateText.initialise(textBoxSinglesFrom, 10, "0-9,.", true);
            SulValidateText.initialise(textBoxDormsFrom, 10, "0-9,.", true);
            SulValidateText.initialise(textBoxSharingFrom, 10, "0-9,.", true);

            // Prices are shown with two decimals, so 350 becomes "350.00". Their validators allow
            // only digits and a point, so a negative price cannot be typed.
            textBoxSinglesFrom.Text = mActiveVenue.SinglesFrom.ToString("0.00");
            textBoxDormsFrom.Text = mActiveVenue.DormsFrom.ToString("0.00");
            textBoxSharingFrom.Text = mActiveVenue.SharingFrom.ToString("0.00");

            // The specials date range defaults to today through tomorrow.
            this.dateTimePickerSpecialStart.Value = DateTime.Today.Date;
            this.dateTimePickerSpecialEnd.Value = DateTime.Today.Date.AddDays(1);

            // Each stored location string ticks the first checklist item whose text is exactly
            // equal to it; strings with no matching item are ignored. A null list leaves every
            // item unchecked.
            if (mActiveVenue.Location != null)
            {
                foreach (string loc in mActiveVenue.Location)
                {
                    for (int i = 0; i < checkedListBoxLocation.Items.Count; i++)
                    {
                        if (checkedListBoxLocation.Items[i].ToString() == loc)
                        {
                            checkedListBoxLocation.SetItemChecked(i, true);
                            break;
                        }
                    }
                }
            }
            // Facilities follow the same rule as locations: exact, case-sensitive text match,
            // first match only, and unmatched values dropped.
            if (mActiveVenue.FacilitiesProvided != null)
            {
                foreach (string facil in mActiveVenue.FacilitiesProvided)
                {
                    for (int i = 0; i < checkedListBoxFacilitiesProvided.Items.Count; i++)
                    {
                        if (checkedListBoxFacilitiesProvided.Items[i].ToString() == facil)
                        {
                            checkedListBoxFacilitiesProvided.SetItemChecked(i, true);
                            break;
                        }
                    }
                }
            }
            // Ext Websites
            if (mActiveVenue.ExtWebsites != null)
            {
                // External sites are mapped by position: entries 0 to 4 fill five fixed text boxes
                // in order. Entries past the fifth are ignored, and a shorter list leaves the
                // remaining boxes untouched.
                for (int i = 0; i < mActiveVenue.ExtWebsites.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                            textBoxFacebook.Text = mActiveVenue.ExtWebsites[i].ToString();
                            break;
                        case 1:
                            textBoxTwitter.Text = mActiveVenue.ExtWebsites[i].ToString();
                            break;
                        case 2:
                            textBoxMySpace.Text = mActiveVenue.ExtWebsites[i].ToString();
                            break;
                        case 3:
                            textBoxYouTube.Text = mActiveVenue.ExtWebsites[i].ToString();
                            break;
                        case 4:
                            textBoxOther.Text = mActiveVenue.ExtWebsites[i].ToString();
                            break;
                    }
                }
            }

            // A missing venue type selects the first entry; otherwise the stored string is matched
            // against the combo's items.
            if (mActiveVenue.VenueType == "" || mActiveVenue.VenueType == null)
                comboBoxVenueType.SelectedIndex = 0;
            else
                comboBoxVenueType.SelectedItem = mActiveVenue.VenueType;

            // A grading of -1 maps to index 0; any other value is used directly as the index, so
            // grading 3 selects the fourth item.
            if (mActiveVenue.StarGrading == -1)
                comboBoxStarGrading.SelectedIndex = 0;
            else
                comboBoxStarGrading.SelectedIndex = mActiveVenue.StarGrading;

            // The dorm price box is only switched on here for the Backpacker type; nothing in this
            // method switches it off for other types.
            if (comboBoxVenueType.SelectedItem.ToString() == "Backpacker")
            {
                textBoxDormsFrom.Enabled = true;
            }

            // rooms
            buttondataGridViewSetupRoomsChange.Visible = false;
            //loading from main page
            RoomSelectPanel.Hide();
            //never visible buttons
            buttonRemoveAllRooms.Visible = buttonRemoveRoomsFromChannel.Visible = buttonRate.Visible = buttonUploadRooms.Visible = false;
            //-----
        }

        /// <summary>
        /// Builds one Value/Text table of selectable rates and shares it between the channel grid
        /// and the own-website grid rate combos. A rate is kept only if it is active, has an ID
        /// other than 1 and is not ConfOnlyRate.
        /// </summary>
        private void loadRates()
        {
            DataTable rateTable = new DataTable();
            rateTable.Columns.Add("Value");
            rateTable.Columns.Add("Text");
            // The Value column is typed int so that it compares equal to the integer rate IDs
            // loadChannels writes into the SelectRate cells. A combo cell whose value is not among
            // its items' values raises DataError.
            rateTable.Columns["Value"].DataType = typeof(int);

            if (SdlCache.RateNames != null)
            {
                foreach (SdhRateName rn in SdlCache.RateNames)
                {
                    if (rn.IsActive && rn.RateNameID != 1)
                    {
                        if (!rn.ConfOnlyRate)
                        {
                            rateTable.Rows.Add(rn.RateNameID, rn.Name);
                        }
                    }
                }
            }

            DataGridViewComboBoxColumn cb = (DataGridViewComboBoxColumn)this.dataGridViewSetupChannels.Columns["SelectRate"];
            cb.ValueMember = "Value";
            cb.DisplayMember = "Text";
            cb.DataSource = rateTable;

            DataGridViewComboBoxColumn cb2 = (DataGridViewComboBoxColumn)this.dataGridViewOwnWebsiteChannel.Columns["OwSelectRate"];
            cb2.ValueMember = "Value";
            cb2.DisplayMember = "Text";
            cb2.DataSource = rateTable;

            // Mono does not parse the rate chosen into its cell (the edit then stays open): the combo's value is committed as it is chosen.
            foreach (DataGridView grid in new DataGridView[] { dataGridViewSetupChannels, dataGridViewOwnWebsiteChannel })
            {
                // The handler is removed before it is added because the grid reuses its editing
                // control, so reopening an editor would otherwise attach rateChosen once more each
                // time.
                grid.EditingControlShowing += (s, e) => { if (e.Control is ComboBox) { ((ComboBox)e.Control).SelectionChangeCommitted -= rateChosen; ((ComboBox)e.Control).SelectionChangeCommitted += rateChosen; } };
                // A DataError in a combo column cancels the edit, putting the cell back to its
                // last committed value, and no error dialog appears.
                grid.DataError += (s, e) => { if (((DataGridView)s).Columns[e.ColumnIndex] is DataGridViewComboBoxColumn) ((DataGridView)s).CancelEdit(); };
            }
        }

        /// <summary>
        /// Writes the combo's SelectedValue, which is the int from the Value column, straight into
        /// the grid's current cell. The cell therefore holds the chosen rate ID as soon as the
        /// selection is committed.
        /// </summary>
        private void rateChosen(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl combo = (DataGridViewComboBoxEditingControl)sender;
            combo.EditingControlDataGridView.CurrentCell.Value = combo.SelectedValue;
        }

        /// <summary>
        /// Sets the dialog up for a single image file and shows it. The dialog result is not
        /// checked here; what happens to the chosen file depends on the dialog's FileOk handling.
        /// </summary>
        private void AddMenuItem_Click(object sender, System.EventArgs e)
        {
            this.OpenFileDialog.Multiselect = false;

            //Open the Open File Dialog
            this.OpenFileDialog.Title = "Select an image file.";

            this.OpenFileDialog.Filter = "All Image Files (*.bmp;*.jpg;*.png;*.gif)|*.bmp;*.jpg;*.png;*.gif";

            this.OpenFileDialog.ShowDialog(this);

        }

        /// <summary>
        /// Clears whichever target the last popup recorded. In grid mode (no picture box) it
        /// empties the recorded cell, and only when both the cell and the grid are set. Otherwise
        /// it blanks the picture box and the image field chosen by mImageType.
        /// </summary>
        private void RemoveMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (mPictureBox == null)
            {
                if (mImageCell == null) return;
                if (mDataGridView == null) return;
                mDataGridView.Rows[mImageCell.RowIndex].Cells[mImageCell.ColumnIndex].Value = null;
            }
            else
            {
                mPictureBox.Image = null;
                switch (mImageType)
                {
                    case imageType.logo:
                        mLogoImage = null;
                        break;
                    case imageType.main:
                        mMainImage = null;
                        break;
                    case imageType.rooms:
                        mRoomsImage = null;
                        break;
                    case imageType.small:
                        mSmallImage = null;
                        break;
                    case imageType.facilities:
                        mFacilitiesImage = null;
                        break;
                }                  
            }
        }

        private void addImage(PictureBox pPictureBox, Bitmap pBitmap)
        {
            // Either argument being null leaves the picture box unchanged.
            if (pPictureBox == null ) return;
            if (pBitmap == null) return;
            pPictureBox.Image = pBitmap;
        }

        /// <summary>
        /// Loads the chosen file and enforces a 150 KB limit before storing it. In grid mode the
        /// bitmap goes into the recorded cell; otherwise it goes into the m*Image field picked by
        /// mImageType and is shown in mPictureBox.
        /// </summary>
        private void OpenFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Bitmap lbImage = new Bitmap(this.OpenFileDialog.FileName);

            if (lbImage == null) return;

            // The size is taken from the file on disk, not from the decoded bitmap.
            long fileSize = new FileInfo(OpenFileDialog.FileName).Length;
            // Integer division truncates, so 154,623 bytes gives 150 and passes, while 154,624
            // bytes gives 151 and is rejected.
            fileSize = fileSize / 1024;
            if (fileSize > 150)
            {
                MessageBox.Show(this, "The selected image is " + fileSize.ToString() + "KB, please limit image sizes to 150KB !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (mPictureBox == null)
            {
                if (mImageCell == null) return;
                if (mDataGridView == null) return;
                mDataGridView.Rows[mImageCell.RowIndex].Cells[mImageCell.ColumnIndex].Value = lbImage;
            }
            else
            {
                switch (mImageType)
                {
                    case imageType.logo:
                        mLogoImage = lbImage;
                        break;
                    case imageType.main:
                        mMainImage = lbImage;
                        break;
                    case imageType.small:
                        mSmallImage = lbImage;
                        break;
                    case imageType.rooms:
                        mRoomsImage = lbImage;
                        break;
                    case imageType.facilities:
                        mFacilitiesImage = lbImage;
                        break;
                }
                addImage(mPictureBox, lbImage);
            }
        }

        /// <summary>
        /// Chooses the image target from the first child control of the clicked control's parent.
        /// If that child is not a PictureBox, grid mode is used: mPictureBox is cleared and Preview
        /// is shown, while mImageCell and mDataGridView keep their current values. Otherwise the
        /// grid fields are cleared and the picture box becomes the target.
        /// </summary>
        private void PictureContextMenu_Popup(object sender, System.EventArgs e)
        {
            ContextMenu menu = (ContextMenu)sender;

            // GetType is compared exactly, so a control derived from PictureBox counts as not a
            // PictureBox here.
            if (menu.SourceControl.Parent.Controls[0].GetType() != typeof(PictureBox))
            {
                mPictureBox = null;
                PreviewMenuItem.Visible = true;
            }
            else
            {
                mImageCell = null;
                mDataGridView = null;
                mPictureBox = (PictureBox)menu.SourceControl.Parent.Controls[0];
                PreviewMenuItem.Visible = false;
                // Only the logo and website-logo boxes set mImageType; any other picture box keeps
                // whatever type was set before.
                if (mPictureBox == LogoPictureBox)
                {
                    mImageType = imageType.logo;
                }

                else if (mPictureBox == WebsiteLogo)
                {
                    mImageType = imageType.main;
                }
                
            }
        }

        /// <summary>
        /// Rebuilds the room selection grid. It first refreshes the per-channel product lists (from
        /// mChannels) and re-downloads web rooms. It then adds one unticked row per active,
        /// non-hidden product under each active accommodation product type, so rows come grouped in
        /// ProductTypes order.
        /// </summary>
        private void loadRooms()
        {
            populateRoomsChannelsList();

            loadRoomsFromWeb();
            List<int> prodIdList = new List<int>();
            dataGridViewSelectRooms.Rows.Clear();
            if (SdlCache.ProductTypes != null)
            {
                foreach (SdhProductType pt in SdlCache.ProductTypes)
                {
                    if (pt.IsActive && pt.ProductTypeType == Enums.ProductTypeTypes.Accommodation)
                    {
                        if (SdlCache.Products != null)
                        {
                            foreach (SdhProduct p in SdlCache.Products)
                            {
                                if ((p.IsActive && p.ProductTypeID == pt.ProductTypeID) && !p.IsHidden)
                                {
                                    int roomID;
                                    bool showCRS, showWebsite, showIntegrator;

                                    // The web rooms were just downloaded above, so getWebRoom only
                                    // downloads again if that left the cache null or empty.
                                    getWebRoom(p.ProductID, out roomID, out showCRS, out showWebsite, out showIntegrator);

                                    if (roomID > 0)
                                        prodIdList.Add(p.ProductID);

                                    dataGridViewSelectRooms.Rows.Add(p.ProductID, p.Name, pt.Name, false);
                                }
                            }
                        }
                    }
                }
            }

            setAllRoomsToBeUploaded();
            UpdateDataGridViewSelectRooms();
        }



        /// <summary>
        /// Works in two modes. If the grid already has rows, only each row's Rooms count is
        /// recomputed from the current upload list. Otherwise one row is built per active
        /// accommodation product type. Web room types are downloaded only while mWebRoomTypes is
        /// null, so later calls reuse the first result.
        /// </summary>
        private void loadRoomTypes()
        {
            if (mWebRoomTypes == null)
                loadRoomTypesFromWeb();

            if (dataGridViewSetupRooms.Rows.Count > 0)
            {
                for (int i = 0; i < dataGridViewSetupRooms.RowCount; i++)
                {
                    // The ProductTypeID cell is converted with Convert.ToInt32, so it must hold a
                    // value convertible to int.
                    dataGridViewSetupRooms.Rows[i].Cells["Rooms"].Value = getTypesSelected(Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["ProductTypeID"].Value));
                }
            }

            else
            {
                if (SdlCache.ProductTypes != null)
                {
                    int maxPaxAdults = 0, maxPaxChild1 = 0, maxPaxChild2 = 0, maxPaxChild3 = 0;
                    foreach (SdhProductType pt in SdlCache.ProductTypes)
                    {
                        if (pt.IsActive && pt.ProductTypeType == Enums.ProductTypeTypes.Accommodation)
                        {
                            maxPaxAdults = 0; maxPaxChild1 = 0; maxPaxChild2 = 0; maxPaxChild3 = 0;
                            getWebRoomMaxPax(pt.ProductTypeID, out maxPaxAdults, out maxPaxChild1, out maxPaxChild2, out maxPaxChild3);

                            // Rows.Add fills cells by position, so this argument order must match
                            // the grid's column order. The four images are fetched from the server
                            // for every row built.
                            dataGridViewSetupRooms.Rows.Add(pt.ProductTypeID, pt.Name, getTypesSelected(pt.ProductTypeID), pt.InternetDescription, pt.MaxPax, maxPaxAdults, maxPaxChild1, maxPaxChild2, maxPaxChild3,
                                SdlDB.DBServer.GetBitmap(pt.Image1ID),
                                SdlDB.DBServer.GetBitmap(pt.Image2ID),
                                SdlDB.DBServer.GetBitmap(pt.Image3ID),
                                SdlDB.DBServer.GetBitmap(pt.Image4ID),
                                pt.VideoLink,
                                pt.DisplayDateTime,
                                pt.AlwaysVisible
                                );
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Rebuilds the extra products grid from products that SdlCache treats as non-accommodation
        /// and that are active and flagged OwnWebsiteProduct. Web details are matched by passing
        /// the local product Name as the web Code; a product with no match shows an empty
        /// description, price 0.00 and maximum quantity 1.
        /// </summary>
        private void loadProducts()
        {
            loadProductsFromWeb();
            dataGridViewExtraProducts.Rows.Clear();
            if (SdlCache.Products != null)
            {
                string desc;
                decimal unitPrice;
                int maxQty;

                foreach (SdhProduct p in SdlCache.Products)
                {
                    if (!SdlCache.IsNonAccommodation(p.ProductID)) continue;

                    if (p.IsActive && p.OwnWebsiteProduct)
                    {
                        getProductInfo(p.Name, out desc, out unitPrice, out maxQty);

                        dataGridViewExtraProducts.Rows.Add(p.ProductID, -1, p.Name, desc, unitPrice.ToString("0.00"), maxQty,
                            SdlDB.DBServer.GetBitmap(p.Image1ID),
                            SdlDB.DBServer.GetBitmap(p.Image2ID),
                            SdlDB.DBServer.GetBitmap(p.Image3ID),
                            SdlDB.DBServer.GetBitmap(p.Image4ID)
                            );
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes both specials lists. The venue's active specials are downloaded first, then
        /// the full catalog of specials is downloaded into mWebSpecials. Available items carry the
        /// int SpecialID as Tag, while active items carry a pipe-delimited string.
        /// </summary>
        private void loadSpecials()
        {
            loadSpecialsFromWeb();
            
            // EndUpdate is called after the try/catch, so both lists leave update mode even when a
            // download or deserialization throws.
            listViewAvailSpecials.BeginUpdate();
            listViewAvailSpecials.Items.Clear();

            listViewActiveSpecials.BeginUpdate();
            listViewActiveSpecials.Items.Clear();

            try
            {
                byte[] bytes = null;
                if (SdlDB.PMS2WEB.DownloadSpecials(ref bytes))
                {
                    memStream = new MemoryStream(bytes);
                    binFormatter = new BinaryFormatter();
                    binFormatter.Binder = new DownloadBinder();
                    mWebSpecials = (SdlSpecial[])binFormatter.Deserialize(memStream);
                    memStream.Close();

                    if (mWebSpecials != null && mWebSpecials.Length > 0)
                    {
                        ListViewItem lvi;
                        foreach (SdlSpecial sp in mWebSpecials)
                        {
                            lvi = new ListViewItem(sp.Description);
                            lvi.Tag = sp.SpecialID;
                            listViewAvailSpecials.Items.Add(lvi);
                        }
                    }
                }

                if (mVenueSpecials != null && mVenueSpecials.Length > 0)
                {
                    ListViewItem lvi;
                    foreach (SdlChannelVenueSpecial sp in mVenueSpecials)
                    {
                        // Specials with ID 16 or 17 are listed without a date range; all others
                        // show start and end dates in "dd MMMM yyyy" format. The voucher code is
                        // appended only when one is present.
                        if (sp.SpecialID != 16 && sp.SpecialID != 17)
                        {
                            lvi = new ListViewItem(sp.Description + " between " + sp.StartDate.ToString("dd MMMM yyyy") + " and " + sp.EndDate.ToString("dd MMMM yyyy") + (string.IsNullOrEmpty(sp.Voucher) ? "" : " - Voucher code: " + sp.Voucher));
                        }
                        else
                        {
                            lvi = new ListViewItem(sp.Description + (string.IsNullOrEmpty(sp.Voucher) ? "" : " - Voucher code: " + sp.Voucher));
                        }
                        // The Tag packs ID|description|start|end|value1|value2|voucher, with dates
                        // in the current culture's short date format. A null Value1, Value2 or
                        // Voucher becomes an empty field because null concatenates as empty text.
                        lvi.Tag = sp.SpecialID.ToString() + "|" + sp.Description + "|" + sp.StartDate.ToShortDateString() + "|" + sp.EndDate.ToShortDateString() + "|"
                            + sp.Value1?.ToString() + "|" + sp.Value2?.ToString() + "|" + sp.Voucher;
                        listViewActiveSpecials.Items.Add(lvi);
                    }
                }             
            }
            catch { }

            listViewAvailSpecials.EndUpdate();
            listViewActiveSpecials.EndUpdate();
        }

        /// <summary>
        /// Counts how many product IDs in mRoomsToBeUploaded belong to the given product type. For
        /// example, products of types 2, 2 and 3 give 2 for type 2. A null list gives 0, and a
        /// duplicate ID is counted each time it appears.
        /// </summary>
        private int getTypesSelected(int prodTypeID)
        {
            int result = 0;
            if (mRoomsToBeUploaded != null)
            {
                foreach (int prodID in mRoomsToBeUploaded)
                {
                    if (prodTypeID == SdlCache.GetProductTypeID(prodID))
                        result++;
                }
            }
            return result;

        }

        /// <summary>
        /// Looks up the web room for a product. When nothing matches it returns room ID -1 with all
        /// three show flags true; otherwise the first match wins. While the cache is null or empty,
        /// each call downloads the rooms again.
        /// </summary>
        private void getWebRoom(int pProdID, out int pRoomID, out bool pShowCRS, out bool pShowWebsite, out bool pShowIntegrator)
        {
            pRoomID = -1;
            pShowCRS = true;
            pShowWebsite = true;
            pShowIntegrator = true;

            if (mWebRooms == null || mWebRooms.Length == 0)
                loadRoomsFromWeb();

            if (mWebRooms != null)
            {
                foreach (SdlRoom room in mWebRooms)
                {
                    if (room.ProductID == pProdID)
                    {
                        pRoomID = room.RoomID;
                        pShowCRS = room.ShowCRS;
                        pShowWebsite = room.ShowWebsite;
                        pShowIntegrator = room.ShowIntegrator;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces mRoomsInChannelsList with one entry per channel in mChannels, each listing the
        /// web room product IDs linked to that channel. A null mChannels leaves the list empty.
        /// </summary>
        private void populateRoomsChannelsList()
        {
            mRoomsInChannelsList = new List<RoomProductsInChannel>();

            if (mChannels != null)
            {
                foreach (VenueChannelInfo chn in mChannels)
                {
                    RoomProductsInChannel rics = new RoomProductsInChannel();
                    rics.ChannelID = chn.mChannel.ChannelID;
                    rics.ChannelName = chn.mChannel.Name;
                    rics.ProductIDs = getWebRoomProductIdsInChannel(chn.mChannel.ChannelID);
                    mRoomsInChannelsList.Add(rics);
                }
            }
        }

        /// <summary>
        /// Returns the product IDs linked to the channel, or null if the server reports failure or
        /// an exception is thrown before deserialization finishes.
        /// </summary>
        private List<int> getWebRoomProductIdsInChannel(int pChannelID)
        {
            List<int> pProdIDs = null;
            try
            {
                byte[] bytes = null;
                if (SdlDB.PMS2WEB.GetWebRoomProductIdsLinkedToChannel(SdlCache.ActiveVenueID, pChannelID, ref bytes))
                {
                    memStream = new MemoryStream(bytes);
                    binFormatter = new BinaryFormatter();
                    binFormatter.Binder = new DownloadBinder();
                    pProdIDs = (List<int>)binFormatter.Deserialize(memStream);
                    memStream.Close();
                }
            }
            catch
            {
                return pProdIDs;
            }
            return pProdIDs;
        }

        /// <summary>
        /// Same lookup and defaults as getWebRoom, but for room types, and it never downloads. It
        /// only sees what loadRoomTypesFromWeb stored.
        /// </summary>
        private void getWebRoomType(int pProdTypeID, out int pRoomTypeID, out bool pShowCRS, out bool pShowWebsite, out bool pShowIntegrator)
        {
            pRoomTypeID = -1;
            pShowCRS = true;
            pShowWebsite = true;
            pShowIntegrator = true;

            if (mWebRoomTypes != null)
            {
                foreach (WebRoomType rt in mWebRoomTypes)
                {
                    if (rt.ProductTypeID == pProdTypeID)
                    {
                        pRoomTypeID = rt.RoomTypeID;
                        pShowCRS = rt.ShowCRS;
                        pShowWebsite = rt.ShowWebsite;
                        pShowIntegrator = rt.ShowIntegrator;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// All four limits stay 0 when mWebRoomTypes is null or has no entry for the product type.
        /// </summary>
        private void getWebRoomMaxPax(int pProdTypeID, out int pMaxPaxAdults, out int pMaxPaxChild1, out int pMaxPaxChild2, out int pMaxPaxChild3)
        {
            pMaxPaxAdults = 0;
            pMaxPaxChild1 = 0;
            pMaxPaxChild2 = 0;
            pMaxPaxChild3 = 0;

            if (mWebRoomTypes != null)
            {
                foreach (WebRoomType rt in mWebRoomTypes)
                {
                    if (rt.ProductTypeID == pProdTypeID)
                    {
                        pMaxPaxAdults = rt.MaxPaxAdults;
                        pMaxPaxChild1 = rt.MaxPaxChild1;
                        pMaxPaxChild2 = rt.MaxPaxChild2;
                        pMaxPaxChild3 = rt.MaxPaxChild3;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The cache is cleared first, so a failed or refused download leaves null rather than the
        /// rooms from an earlier call.
        /// </summary>
        private void loadRoomsFromWeb()
        {
            try
            {
                mWebRooms = null;
                byte[] bytes = null;
                if (SdlDB.PMS2WEB.DownloadRooms(SdlCache.ActiveVenueID, ref bytes))
                {
                    memStream = new MemoryStream(bytes);
                    binFormatter = new BinaryFormatter();
                    binFormatter.Binder = new DownloadBinder();
                    mWebRooms = (SdlRoom[])binFormatter.Deserialize(memStream);
                    memStream.Close();
                }
            }
            catch
            {
                mWebRooms = null;
            }
        }

        /// <summary>
        /// Room types come back as a list from SdlDB.DBServer rather than as a serialized byte
        /// download; a null list or an exception leaves the cache null.
        /// </summary>
        private void loadRoomTypesFromWeb()
        {
            try
            {
                List<WebRoomType> roomTypes = SdlDB.DBServer.GetWebRoomTypes(SdlCache.ActiveVenueID);
                mWebRoomTypes = (roomTypes != null) ? roomTypes.ToArray() : null;
            }
            catch
            {
                mWebRoomTypes = null;
            }
        }

        /// <summary>
        /// Like loadRoomsFromWeb: cleared first, then filled only when the download succeeds and
        /// deserializes.
        /// </summary>
        private void loadProductsFromWeb()
        {
            try
            {
                mWebProducts = null;
                byte[] bytes = null;
                if (SdlDB.PMS2WEB.DownloadVenueProducts(SdlCache.ActiveVenueID, ref bytes))
                {
                    memStream = new MemoryStream(bytes);
                    binFormatter = new BinaryFormatter();
                    binFormatter.Binder = new DownloadBinder();
                    mWebProducts = (SdlProduct[])binFormatter.Deserialize(memStream);
                    memStream.Close();
                }
            }
            catch
            {
                mWebProducts = null;
            }
        }

        /// <summary>
        /// Clears and reloads the venue's active specials; any failure leaves mVenueSpecials null,
        /// so loadSpecials then lists no active specials.
        /// </summary>
        private void loadSpecialsFromWeb()
        {
            try
            {
                mVenueSpecials = null;
                byte[] bytes = null;
                if (SdlDB.PMS2WEB.DownloadVenueSpecials(SdlCache.ActiveVenueID, ref bytes))
                {
                    memStream = new MemoryStream(bytes);
                    binFormatter = new BinaryFormatter();
                    binFormatter.Binder = new DownloadBinder();
                    mVenueSpecials = (SdlChannelVenueSpecial[])binFormatter.Deserialize(memStream);
                    memStream.Close();
                }
            }
            catch
            {
                mVenueSpecials = null;
            }
        }

        /// <summary>
        /// Finds the web product whose Code equals the given string; first match wins. With no
        /// match, or no cached products, the defaults are an empty description, price 0 and maximum
        /// quantity 1.
        /// </summary>
        private void getProductInfo(string pCode, out string pDesc, out decimal pUnitPrice, out int pMaxQty)
        {
            pDesc = "";
            pUnitPrice = 0;
            pMaxQty = 1;

            if (mWebProducts != null)
            {
                foreach (SdlProduct p in mWebProducts)
                {
                    if (p.Code == pCode)
                    {
                        pDesc = p.Description;
                        pUnitPrice = p.Price;
                        pMaxQty = p.MaxQuantity;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Looks the ID up in the catalog loaded by loadSpecials; before that load, or with no
        /// match, it returns an empty string.
        /// </summary>
        private string getWebSpecialDescription(int pSpecialID)
        {
            if (mWebSpecials != null)
            {
                foreach (SdlSpecial sp in mWebSpecials)
                {
                    if (sp.SpecialID == pSpecialID)
                    {
                        return sp.Description;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Rebuilds both channel grids from a fresh download and keeps the result in mChannels for
        /// populateRoomsChannelsList. Both grids are cleared first so a reload does not duplicate
        /// rows. Own-website channels go to doOwnChannelDatagrid; every other channel gets a row in
        /// the setup grid.
        /// </summary>
        private void loadChannels()
        {
            // remove all existing channel lines
            dataGridViewSetupChannels.Rows.Clear();
            dataGridViewOwnWebsiteChannel.Rows.Clear();
            // Load available channels
            try
            {
                byte[] bytes = null;
                if (SdlDB.PMS2WEB.DownloadVenueChannels(SdlCache.ActiveVenueID, ref bytes))
                {
                    memStream = new MemoryStream(bytes);
                    binFormatter = new BinaryFormatter();
                    binFormatter.Binder = new DownloadBinder();
                    mChannels = (VenueChannelInfo[])binFormatter.Deserialize(memStream);
                    memStream.Close();

                    if (mChannels != null)
                    {
                        foreach (VenueChannelInfo ch in mChannels)
                        {

                            if (ch.mChannel.OwnWebsiteChannel)
                            {
                                doOwnChannelDatagrid(ch);
                            }
                            else
                            {

                                // A rate ID of 0 or less falls back to the venue's
                                // DefaultReservationRateNameID, so 0 becomes the default while 5
                                // stays 5. The combo cell can only display IDs present in the
                                // table loadRates builds.
                                int rateID = ch.mVenueChannel.RateNameID <= 0 ? mActiveVenue.DefaultReservationRateNameID : ch.mVenueChannel.RateNameID;
                                // Cells are filled by position. The commission is shown with one
                                // decimal, so 10 becomes "10.0", and "Update" and "Select" supply
                                // the text for the two button cells.
                                dataGridViewSetupChannels.Rows.Add(ch.mChannel.IntegratorID, ch.mChannel.ChannelID, ch.mChannel.Name, rateID, ch.mChannel.CommissionDeducted,
                                    ch.mVenueChannel.CommissionPerc.ToString("0.0"),
                                    ch.mVenueChannel.CurrencySymbol, "Update", "Select", ch.mVenueChannel.AcceptedContract);
                            }
                        }
                    }
                }
            }
            catch { }

        }

    }
    #endregion //SulSolberexInternetForm

}
