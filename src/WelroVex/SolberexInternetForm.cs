/*
 * Shows a venue's internet channel setup: the own-website channel grid, the rate rule and room
 * selection buttons in each channel grid, and the venue removal, CRS timer speed and web server
 * settings. The room selection is kept per channel in mRoomsInChannelsList. When
 * comboBoxRoomsChannel switches channel, the checked Upload rows are first saved under the channel
 * in mPrevySelectedChannelID, then that field takes the new channel and the checkboxes are redrawn
 * from its stored list. mRoomsToBeUploaded is rebuilt after each save as the union of every
 * channel's list. Combo selection handlers do their work only while mIgnoreEvents is false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SdlBase;
using SPMS2CRS;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public partial class SolberexInternetForm : FormTemplate
    {
        /// <summary>
        /// Adds nothing unless the channel is the own-website channel; for it, adds four rows, one
        /// for each of the four rate slots. Each row repeats the same channel, deposit, commission
        /// and currency values and differs only in the rate id and included-price text. The object
        /// array order must match the grid's column order, because Rows.Add fills cells by
        /// position.
        /// </summary>
        private void doOwnChannelDatagrid(VenueChannelInfo C)
        {
            if (C.mChannel.OwnWebsiteChannel)
            {
                // A rate id of zero or below falls back to the venue's default reservation rate:
                // RateNameID 0 with a default of 7 puts 7 in the row, while RateNameID 12 stays
                // 12.
                int rateId = C.mVenueChannel.RateNameID <= 0 ? mActiveVenue.DefaultReservationRateNameID : C.mVenueChannel.RateNameID;
                // Deposit and commission percentages are shown with one decimal (12.5 gives
                // "12.5") and money amounts with two (40 gives "40.00"). The last two cells hold
                // the text for the row's Update and Select buttons.
                dataGridViewOwnWebsiteChannel.Rows.Add(new object[] {
                    C.mChannel.IntegratorID,
                    C.mChannel.ChannelID,
                    C.mChannel.Name,
                    rateId,
                    C.mVenueChannel.IncludedPriceText,
                    C.mVenueChannel.DepositPerc.ToString("0.0"),
                    C.mChannel.CommissionDeducted,
                    C.mVenueChannel.CommissionPerc.ToString("0.0"),
                    C.mVenueChannel.CommAmount.ToString("0.00"),
                    C.mVenueChannel.CommMonthly.ToString("0.00"),
                    C.mVenueChannel.CurrencySymbol,
                    "Update",
                    "Select"
                });
                
                // Slots two to four repeat the first row with RateNameID2..4 and
                // IncludedPriceText2..4, each using the same default-rate fallback.
                rateId = C.mVenueChannel.RateNameID2 <= 0 ? mActiveVenue.DefaultReservationRateNameID : C.mVenueChannel.RateNameID2;
                dataGridViewOwnWebsiteChannel.Rows.Add(new object[] {
                    C.mChannel.IntegratorID,
                    C.mChannel.ChannelID,
                    C.mChannel.Name,
                    rateId,
                    C.mVenueChannel.IncludedPriceText2,
                    C.mVenueChannel.DepositPerc.ToString("0.0"),
                    C.mChannel.CommissionDeducted,
                    C.mVenueChannel.CommissionPerc.ToString("0.0"),
                    C.mVenueChannel.CommAmount.ToString("0.00"),
                    C.mVenueChannel.CommMonthly.ToString("0.00"),
                    C.mVenueChannel.CurrencySymbol,
                    "Update",
                    "Select"
                });
                
                rateId = C.mVenueChannel.RateNameID3 <= 0 ? mActiveVenue.DefaultReservationRateNameID : C.mVenueChannel.RateNameID3;
                dataGridViewOwnWebsiteChannel.Rows.Add(new object[] {
                    C.mChannel.IntegratorID,
                    C.mChannel.ChannelID,
                    C.mChannel.Name,
                    rateId,
                    C.mVenueChannel.IncludedPriceText3,
                    C.mVenueChannel.DepositPerc.ToString("0.0"),
                    C.mChannel.CommissionDeducted,
                    C.mVenueChannel.CommissionPerc.ToString("0.0"),
                    C.mVenueChannel.CommAmount.ToString("0.00"),
                    C.mVenueChannel.CommMonthly.ToString("0.00"),
                    C.mVenueChannel.CurrencySymbol,
                    "Update",
                    "Select"
                });
                
                rateId = C.mVenueChannel.RateNameID4 <= 0 ? mActiveVenue.DefaultReservationRateNameID : C.mVenueChannel.RateNameID4;
                dataGridViewOwnWebsiteChannel.Rows.Add(new object[] {
                    C.mChannel.IntegratorID,
                    C.mChannel.ChannelID,
                    C.mChannel.Name,
                    rateId,
                    C.mVenueChannel.IncludedPriceText4,
                    C.mVenueChannel.DepositPerc.ToString("0.0"),
                    C.mChannel.CommissionDeducted,
                    C.mVenueChannel.CommissionPerc.ToString("0.0"),
                    C.mVenueChannel.CommAmount.ToString("0.00"),
                    C.mVenueChannel.CommMonthly.ToString("0.00"),
                    C.mVenueChannel.CurrencySymbol,
                    "Update",
                    "Select"
                });
            }
        }

        /// <summary>
        /// A null or empty channel array returns at once and leaves the combo's existing items in
        /// place. Otherwise the list is rebuilt with one entry per channel, carrying its ChannelID
        /// and Name.
        /// </summary>
        private void populateRoomsChannelcomboBox()
        {
            if (mChannels == null || mChannels.Length == 0) return;

            comboBoxRoomsChannel.BeginUpdate();
            comboBoxRoomsChannel.Items.Clear();

            foreach (VenueChannelInfo I in mChannels)
            {
                SdlCache.ComboStruct I2 = new SdlCache.ComboStruct();
                I2.mID = I.mChannel.ChannelID;
                I2.mDesc = I.mChannel.Name;
                comboBoxRoomsChannel.Items.Add(I2);
            }

            // Setting SelectedItem raises SelectedIndexChanged, so storeRooms runs here unless
            // mIgnoreEvents is set. The first channel's id is then stored as the previous channel,
            // so the next switch saves the grid under this channel.
            comboBoxRoomsChannel.SelectedItem = comboBoxRoomsChannel.Items[0];
            SdlCache.ComboStruct lastSelectedItem = (SdlCache.ComboStruct)comboBoxRoomsChannel.SelectedItem;
            mPrevySelectedChannelID = lastSelectedItem.mID;

            comboBoxRoomsChannel.EndUpdate();
        }

        /// <summary>
        /// Returns -1 when no channel is selected. Callers then match no entry in
        /// mRoomsInChannelsList.
        /// </summary>
        private int getSelectedRoomsChannelID()
        {
            int result = -1;
            if (comboBoxRoomsChannel.SelectedItem != null)
            {
                result = ((SdlCache.ComboStruct)comboBoxRoomsChannel.SelectedItem).mID;
            }
            return result;
        }

        private void comboBoxRoomsChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while mIgnoreEvents is set, so filling or selecting programmatically does
            // not save the grid over a channel's stored rooms.
            if (mIgnoreEvents) return;
            storeRooms();
        }
        /// <summary>
        /// The order matters. The grid still shows the old channel's checkboxes, so they are saved
        /// under mPrevySelectedChannelID before that id moves to the new selection. Only then is
        /// the grid redrawn for the new channel. If the grid were redrawn first, the new channel's
        /// rooms would be saved under the old channel.
        /// </summary>
        private void storeRooms()
        {
            storeRoomsToBeUpladedForChannel(mPrevySelectedChannelID);
            if (comboBoxRoomsChannel.SelectedItem != null)
            {
                SdlCache.ComboStruct lastSelectedItem = (SdlCache.ComboStruct)comboBoxRoomsChannel.SelectedItem;
                mPrevySelectedChannelID = lastSelectedItem.mID;
                UpdateDataGridViewSelectRooms();
            }
        }
        /// <summary>
        /// A channel id of zero or below means the combo's current selection is used instead.
        /// </summary>
        private void storeRoomsToBeUpladedForChannel(int pChannelID)
        {
            int selectedChannelID;
            if (pChannelID > 0) 
                selectedChannelID = pChannelID;
            else 
                selectedChannelID = getSelectedRoomsChannelID();

            // A row is collected only if its Upload cell holds a value, its ProductID converts to
            // a positive int, Upload is true, the product exists in SdlCache.Products, and
            // mRoomsInChannelsList already has an entry for the channel. With no entry, nothing is
            // collected.
            List<int> uploadRoomsIDs = new List<int>();
            int selectedRoomRateID = -1;
            for (int i = 0; i < dataGridViewSelectRooms.RowCount; i++)
            {
                if (dataGridViewSelectRooms.Rows[i].Cells["Upload"].Value != null)
                {
                    if (dataGridViewSelectRooms.Rows[i].Cells["ProductID"].Value != null)
                    {
                        selectedRoomRateID = Convert.ToInt32(dataGridViewSelectRooms.Rows[i].Cells["ProductID"].Value);
                        if (selectedRoomRateID > 0)
                        {
                            // The Upload cell value is cast straight to bool, so it must hold a
                            // boolean once it is non-null.
                            if ((bool)dataGridViewSelectRooms.Rows[i].Cells["Upload"].Value)
                            {
                                foreach (SdhProduct p in SdlCache.Products)
                                {
                                    if (selectedRoomRateID == p.ProductID)
                                    {
                                        // This loop only checks that the channel has an entry in
                                        // the list. The id is added once for each matching
                                        // product, and the loop breaks after the first matching
                                        // entry.
                                        for (int j = 0; j < mRoomsInChannelsList.Count; j++)
                                        {
                                            if (mRoomsInChannelsList[j].ChannelID == selectedChannelID)
                                            {
                                                uploadRoomsIDs.Add(selectedRoomRateID);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The channel's entry gets the newly built list, replacing the old one. If no entry
            // matches, the collected ids are discarded.
            for (int i = 0; i < mRoomsInChannelsList.Count; i++)
            {
                if (mRoomsInChannelsList[i].ChannelID == selectedChannelID)
                {
                    mRoomsInChannelsList[i].ProductIDs = uploadRoomsIDs;
                    break;
                }
            }
            // Rebuilt after every save, so the combined upload list always reflects the latest
            // change.
            setAllRoomsToBeUploaded();
        }

        /// <summary>
        /// Builds a new list holding every product id from every channel once, in the order each id
        /// is first seen. Entries with a null ProductIDs list are skipped. Example: channel A {3,5}
        /// and channel B {5,8} give {3,5,8}.
        /// </summary>
        private void setAllRoomsToBeUploaded()
        {
            mRoomsToBeUploaded = new List<int>();
            foreach (RoomProductsInChannel RPC in mRoomsInChannelsList)
            {
                if (RPC.ProductIDs != null)
                {
                    foreach (int roomId in RPC.ProductIDs)
                    {
                        if (!mRoomsToBeUploaded.Contains(roomId))
                        {
                            mRoomsToBeUploaded.Add(roomId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only active, non-hidden products whose type is an active accommodation type are touched.
        /// Each such product's row is found by ProductID, and its Upload box is set to whether the
        /// product appears in the selected channel's stored list. Rows for any other product keep
        /// their current checkbox value.
        /// </summary>
        private void UpdateDataGridViewSelectRooms()
        {
            bool isUploadRoom;
            int selectedChannelID = this.getSelectedRoomsChannelID();
            List<int> uploadProductIDs = this.GetProductIDsFromRoomsInChannelsList(selectedChannelID);

            if (SdlCache.ProductTypes != null)
            {
                foreach (SdhProductType pt in SdlCache.ProductTypes)
                {
                    if (pt.IsActive && (pt.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.Accommodation))
                    {
                        if (SdlCache.Products != null)
                        {
                            foreach (SdhProduct p in SdlCache.Products)
                            {
                                if (p.IsActive && (p.ProductTypeID == pt.ProductTypeID) && (!p.IsHidden))
                                {
                                    isUploadRoom = false;
                                    for (int i = 0; i < dataGridViewSelectRooms.RowCount; i++)
                                    {
                                        // The ProductID cell is unboxed with a cast to int, so it
                                        // must hold an int and not null. A product with no
                                        // matching row is left alone.
                                        if (p.ProductID == (int)dataGridViewSelectRooms.Rows[i].Cells["ProductID"].Value)
                                        {
                                            // The stored list can be null when a channel's
                                            // ProductIDs was never set. In that case every
                                            // matching row is unchecked.
                                            if (uploadProductIDs != null)
                                            {
                                                if (uploadProductIDs.Contains(p.ProductID)) isUploadRoom = true;
                                            }
                                            dataGridViewSelectRooms.Rows[i].Cells["Upload"].Value = isUploadRoom;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the entry's own list object, not a copy, so changing the result changes the
        /// stored selection. Returns a new empty list when the channel has no entry, and null when
        /// the entry's list is null.
        /// </summary>
        private List<int> GetProductIDsFromRoomsInChannelsList(int pChannelID)
        {
            List<int> productIDs = new List<int>();

            foreach (RoomProductsInChannel RPC in mRoomsInChannelsList)
            {
                if (RPC.ChannelID == pChannelID)
                {
                    productIDs = RPC.ProductIDs;
                    break;
                }
            }
            return productIDs;
        }

        /// <summary>
        /// Header clicks (row index -1) are ignored.
        /// </summary>
        private void dataGridViewSetupChannels_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            if (e.ColumnIndex == dataGridViewSetupChannels.Columns["UpdateRates"].Index)
            {
                // Only channel ids 84, 52, 157, 12 and 293 may open the rate rule dialog. Every
                // other channel gets a warning instead.
                if (
                    (Convert.ToInt32(dataGridViewSetupChannels.Rows[e.RowIndex].Cells["ChannelID"].Value) != 84)
                    && (Convert.ToInt32(dataGridViewSetupChannels.Rows[e.RowIndex].Cells["ChannelID"].Value) != 52)
                    && (Convert.ToInt32(dataGridViewSetupChannels.Rows[e.RowIndex].Cells["ChannelID"].Value) != 157)
                    && (Convert.ToInt32(dataGridViewSetupChannels.Rows[e.RowIndex].Cells["ChannelID"].Value) != 12)
                    && (Convert.ToInt32(dataGridViewSetupChannels.Rows[e.RowIndex].Cells["ChannelID"].Value) != 293)
                    )
                {
                    MessageBox.Show("Rate rule uploading not enabled for this Channel.", "Rate Rule Uploader", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    string buttonClicked = dataGridViewSetupChannels.Columns[e.ColumnIndex].Name;
                    int CID = Convert.ToInt32(dataGridViewSetupChannels.Rows[e.RowIndex].Cells["ChannelID"].Value);
                    // The SelectRate cell value is converted to int and passed with the channel
                    // id, name, false and -1. The own-website grid passes true in the second
                    // position instead.
                    SolberexRateRules SRR = new SolberexRateRules(CID, false, dataGridViewSetupChannels.Rows[e.RowIndex].Cells["ChannelName"].Value.ToString(), Convert.ToInt32(dataGridViewSetupChannels.Rows[e.RowIndex].Cells["SelectRate"].Value), -1);
                    SRR.ShowDialog();
                }
            }

            else if (e.ColumnIndex == dataGridViewSetupChannels.Columns["RoomsBtn"].Index)
            {
                int iResult = 0;
                // Selecting the matching combo item fires SelectedIndexChanged, which saves the
                // previous channel's checkboxes and loads this channel's rooms before the panel
                // opens. If no item matches, the panel opens on the channel already selected. A
                // ChannelID of zero or below, or one that does not parse, shows nothing.
                if (int.TryParse(dataGridViewSetupChannels.Rows[e.RowIndex].Cells["ChannelID"].Value.ToString(), out iResult) && iResult > 0)
                {
                    foreach (SdlCache.ComboStruct C in comboBoxRoomsChannel.Items)
                    {
                        if (C.mID == iResult)
                        {
                            comboBoxRoomsChannel.SelectedItem = C;
                            break;
                        }
                    }
                    RoomSelectPanel.Show();
                    RoomSelectPanel.BringToFront();
                }
            }

            else if (e.ColumnIndex == dataGridViewSetupChannels.Columns["Contract"].Index)
            {
                // Returns when the Contract checkbox's formatted value is already true. Otherwise
                // only channel 157 goes on to doContract.
                if ((bool)dataGridViewSetupChannels.Rows[e.RowIndex].Cells["Contract"].FormattedValue) return;
                int iResult = 0;
                if (int.TryParse(dataGridViewSetupChannels.Rows[e.RowIndex].Cells["ChannelID"].Value.ToString(), out iResult) && iResult > 0)
                {
                    if (iResult == 157) doContract(iResult);
                }
            }
        }

        /// <summary>
        /// Same handling as the setup grid but with the Ow-prefixed columns. Rate rules are opened
        /// for every own-website row, with no channel id check, and true is passed as the second
        /// argument.
        /// </summary>
        private void dataGridViewOwnWebsiteChannel_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            
            if (e.ColumnIndex == dataGridViewOwnWebsiteChannel.Columns["OwUpdateRates"].Index)
            {
                string buttonClicked = dataGridViewOwnWebsiteChannel.Columns[e.ColumnIndex].Name;
                int CID = Convert.ToInt32(dataGridViewOwnWebsiteChannel.Rows[e.RowIndex].Cells["OwChannelID"].Value);
                SolberexRateRules SRR = new SolberexRateRules(CID, true, dataGridViewOwnWebsiteChannel.Rows[e.RowIndex].Cells["OwChannelName"].Value.ToString(), Convert.ToInt32(dataGridViewOwnWebsiteChannel.Rows[e.RowIndex].Cells["OwSelectRate"].Value), -1);
                SRR.ShowDialog();
            }

            else if (e.ColumnIndex == dataGridViewOwnWebsiteChannel.Columns["OwRoomsbtn"].Index)
            {
                int iResult = 0;
                if (int.TryParse(dataGridViewOwnWebsiteChannel.Rows[e.RowIndex].Cells["OwChannelID"].Value.ToString(), out iResult) && iResult > 0)
                {
                    foreach (SdlCache.ComboStruct C in comboBoxRoomsChannel.Items)
                    {
                        if (C.mID == iResult)
                        {
                            comboBoxRoomsChannel.SelectedItem = C;
                            break;
                        }
                    }
                    RoomSelectPanel.Show();
                    RoomSelectPanel.BringToFront();
                }
            }
        }

        #region Button Events
        private void WebBacButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Turns the wait cursor on and disables the whole form while a server call runs, and
        /// reverses both afterwards.
        /// </summary>
        private void doEnable(bool pEnabled)
        {
            if (pEnabled) this.Cursor = System.Windows.Forms.Cursors.Default;
            else this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.Enabled = pEnabled;
        }

        private void buttonRemoveVenue_Click(object sender, EventArgs e)
        {
            // Checks run in order: internet connection, then CRSSync registration, then the user's
            // confirmation. The first failing check shows its message and stops.
            if (!SdlDB.IsConnectedToInternet())
            {
                MessageBox.Show(this, SdlResources.getValue("strConnectInt"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!SdlCache.Interfaces.CRSSync)
            {
                MessageBox.Show(this, SdlResources.getValue("strRegVenue"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (MessageBox.Show(this, SdlResources.getValue("strRemoveVen"), "Semper",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        doEnable(false);

                        // The venue is marked CRS-inactive locally only after the remote delete
                        // reports success, and the activity is logged only in that case. A false
                        // result just shows a warning.
                        if (SdlDB.PMS2WEB.DeleteVenueInfo(SdlCache.ActiveVenueID))
                        {
                            SdlDB.DBServer.UpdateCRSActive(ref mActiveVenue, false);
                            MessageBox.Show(this, SdlResources.getValue("strVenInfoRem") + "\n\n" + SdlResources.getValue("strRestartServ"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            SdlDB.DBServer.AddActivity("User successfully removed venue from internet", SdlBase.SemperWCF.Enums.ActivityCategory.Administration, -1, SdlCache.ActiveUserID);
                        }
                        else
                        {
                            MessageBox.Show(this, SdlResources.getValue("strNotRemVen"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        doEnable(true);
                    }
                    catch
                    {
                        // Any exception from the calls above lands here. doEnable(true) runs on
                        // every path, so the form is never left disabled and showing the wait
                        // cursor.
                        doEnable(true);
                        MessageBox.Show(this, "Could not remove venue, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }
        /// <summary>
        /// Adds ten intervals from 1 to 10 minutes and selects the one equal to the stored
        /// CRSTimerSpeed. If no interval matches, nothing is selected. Each selection fires
        /// CRSTimerSpeedComboBox_SelectedIndexChanged, which writes to the server unless
        /// mIgnoreEvents is set.
        /// </summary>
        private void loadCRSTimerInfo()
        {
            SdlBase.SemperWCF.Structs.TimerSpeedStruct timerSpee;
            timerSpee = new SdlBase.SemperWCF.Structs.TimerSpeedStruct();

            timerSpee.mInterval = 1;
            timerSpee.mDescription = "1 Minute";
            CRSTimerSpeedComboBox.Items.Add(timerSpee);
            if (timerSpee.mInterval == SdlCache.Interfaces.CRSTimerSpeed) CRSTimerSpeedComboBox.SelectedItem = timerSpee;

            timerSpee.mInterval = 2;
            timerSpee.mDescription = "2 Minutes";
            CRSTimerSpeedComboBox.Items.Add(timerSpee);
            if (timerSpee.mInterval == SdlCache.Interfaces.CRSTimerSpeed) CRSTimerSpeedComboBox.SelectedItem = timerSpee;

            timerSpee.mInterval = 3;
            timerSpee.mDescription = "3 Minutes";
            CRSTimerSpeedComboBox.Items.Add(timerSpee);
            if (timerSpee.mInterval == SdlCache.Interfaces.CRSTimerSpeed) CRSTimerSpeedComboBox.SelectedItem = timerSpee;

            timerSpee.mInterval = 4;
            timerSpee.mDescription = "4 Minutes";
            CRSTimerSpeedComboBox.Items.Add(timerSpee);
            if (timerSpee.mInterval == SdlCache.Interfaces.CRSTimerSpeed) CRSTimerSpeedComboBox.SelectedItem = timerSpee;

            timerSpee.mInterval = 5;
            timerSpee.mDescription = "5 Minutes";
            CRSTimerSpeedComboBox.Items.Add(timerSpee);
            if (timerSpee.mInterval == SdlCache.Interfaces.CRSTimerSpeed) CRSTimerSpeedComboBox.SelectedItem = timerSpee;

            timerSpee.mInterval = 6;
            timerSpee.mDescription = "6 Minutes";
            CRSTimerSpeedComboBox.Items.Add(timerSpee);
            if (timerSpee.mInterval == SdlCache.Interfaces.CRSTimerSpeed) CRSTimerSpeedComboBox.SelectedItem = timerSpee;

            timerSpee.mInterval = 7;
            timerSpee.mDescription = "7 Minutes";
            CRSTimerSpeedComboBox.Items.Add(timerSpee);
            if (timerSpee.mInterval == SdlCache.Interfaces.CRSTimerSpeed) CRSTimerSpeedComboBox.SelectedItem = timerSpee;

            timerSpee.mInterval = 8;
            timerSpee.mDescription = "8 Minutes";
            CRSTimerSpeedComboBox.Items.Add(timerSpee);
            if (timerSpee.mInterval == SdlCache.Interfaces.CRSTimerSpeed) CRSTimerSpeedComboBox.SelectedItem = timerSpee;

            timerSpee.mInterval = 9;
            timerSpee.mDescription = "9 Minutes";
            CRSTimerSpeedComboBox.Items.Add(timerSpee);
            if (timerSpee.mInterval == SdlCache.Interfaces.CRSTimerSpeed) CRSTimerSpeedComboBox.SelectedItem = timerSpee;

            timerSpee.mInterval = 10;
            timerSpee.mDescription = "10 Minutes";
            CRSTimerSpeedComboBox.Items.Add(timerSpee);
            if (timerSpee.mInterval == SdlCache.Interfaces.CRSTimerSpeed) CRSTimerSpeedComboBox.SelectedItem = timerSpee;
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            //password manage staff
           
            SulSuperPassword f1 = new SulSuperPassword();
            f1.ShowDialog(this);
            // The timer combo is enabled only after the password dialog reports that the password
            // was accepted.
            CRSTimerSpeedComboBox.Enabled = f1.passwordAccepted;

        }
        private void CRSTimerSpeedComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!mIgnoreEvents)
            {
                // The new interval is written first and then the venue info is saved. The user is
                // told to restart the service.
                SdlBase.SemperWCF.Structs.TimerSpeedStruct timeSpee = (SdlBase.SemperWCF.Structs.TimerSpeedStruct)CRSTimerSpeedComboBox.SelectedItem;
                SdlDB.DBServer.UpdateCRSTimer(ref mActiveVenue,timeSpee.mInterval);
                SdlDB.DBServer.SaveVenueInfo(ref mActiveVenue);
                MessageBox.Show(this, SdlResources.getValue("strRestartServ"), SdlResources.getValue("strResult"));
            }
        }

        private void buttonWebServerChange_Click(object sender, EventArgs e)
        {
            // The address is saved first, then the cache's Interfaces value is cleared. The
            // service URL is then read back from SdlCache.Interfaces.CRSAddress, not taken from
            // the text box.
            SdlDB.DBServer.UpdateCRSAddress(ref mActiveVenue, textBoxCRSWebServer.Text);
            SdlCache.Interfaces = null;
            SdlDB.PMS2WEB.Url = SdlCache.Interfaces.CRSAddress;
            MessageBox.Show(this, SdlResources.getValue("strUpdateSucc"), SdlResources.getValue("strResult"));
        }


        #endregion
        private void comboBoxVenueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The dorms field is enabled only when the selected item's text is exactly
            // "Backpacker".
            if (comboBoxVenueType.SelectedItem.ToString() == "Backpacker")
                textBoxDormsFrom.Enabled = true;
            else
                textBoxDormsFrom.Enabled = false;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The form closes after either message, so a failed save does not leave the form open
            // for another try.
            if (doSave())
            {
                MessageBox.Show(this, SdlResources.getValue("strSaveSucc"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(this, SdlResources.getValue("strSaveNotSucc"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            Close();
        }
    }
}
