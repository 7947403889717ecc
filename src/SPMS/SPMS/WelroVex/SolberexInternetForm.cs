/*
 * Windows Forms handlers on one part of a form class that push room, room-type, image,
 * availability and specials data to an online booking service. The room upload runs in stages:
 * rooms first, then channel links, then room types, then each type's images. One Continue flag is
 * carried through all the stages, so the first failed call stops every later stage. Each action
 * checks for an internet connection and the CRSSync interface setting. Each action disables the
 * form with doEnable(false) and shows a SulWaitDiag progress dialog while it runs. Several uploads
 * binary-serialize their payload into the shared memStream and binFormatter fields and send the
 * resulting bytes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
    public partial class SolberexInternetForm : FormTemplate
    {
        #region Upload

        /// <summary>
        /// Syncs the selected rooms, their channel links, the room types and the room-type images
        /// with the web side. Any stage whose call returns false shows its own message and sets
        /// Continue to false, which skips the later stages. The success message and the activity
        /// log entry only happen when every stage completes.
        /// </summary>
        private void buttonUploadRooms_Click(object sender, EventArgs e)
        {
            // Runs before the connection check and the confirmation prompt, so it executes even
            // when the user then cancels or is offline.
            storeRooms();

            // Returns early without disabling the form or creating the wait dialog, so there is
            // nothing to restore.
            if (!SdlBase.SdlDB.IsConnectedToInternet())
            {
                MessageBox.Show(this, SdlResources.getValue("strConnectInt"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The prompt comes before the compulsory-field check, so a user who says Yes can still
            // be stopped by validation.
            if (MessageBox.Show(this, "This will update all Rooms information and may take a while to complete.\n\nContinue ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // The false argument is passed through unchanged; what it controls is decided inside
            // checkCompulsoryFields.
            if (!checkCompulsoryFields(false))
                return;

            // The dialog label is changed before each remote call, and the catch block and the
            // failure messages read PromptLabelText back. That way an error names the item being
            // processed at the time.
            SulWaitDiag sulWaitDiag = new SulWaitDiag("Uploading Venue Rooms", "Uploading Status");
            // Declared outside the loops because the room stage and the channel stage both reuse
            // it.
            int ProductID = -1;

            bool Continue = true;
            try
            {
                // The form stays disabled until the end of the try block, where doEnable(true)
                // runs after the dialog is killed.
                doEnable(false);

                // When CRSSync is off, nothing is sent, but control still falls through to the
                // dialog cleanup and re-enable below.
                if (!SdlCache.Interfaces.CRSSync)
                {
                    MessageBox.Show(this, "Could not upload Venue Rooms, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Continue = false;
                }

                if (Continue)
                {
                    // These hold the out values of getWebRoom and getWebRoomType, which are
                    // overwritten on every call. Only WebRoomID and WebProductTypeID are read
                    // afterwards.
                    int WebRoomID = -1;
                    bool Selected = false;
                    bool WebSelected, WebFlag1, WebFlag2;
                    SPMS2CRS.SdlRoom sdlRoom;

                    #region Add Rooms
                    // Each grid row is either uploaded or deleted on the web. A product in
                    // mRoomsToBeUploaded is sent as a room. Any other product that already has a
                    // web room ID above zero has that room deleted.
                    foreach (DataGridViewRow Row in dataGridViewSelectRooms.Rows)
                    {
                        // Rows with an empty ProductID cell, and IDs of zero or below, are skipped
                        // entirely.
                        if (Row.Cells["ProductID"].Value != null)
                        {
                            ProductID = Convert.ToInt32(Row.Cells["ProductID"].Value);
                            if (ProductID > 0)
                            {
                                // The row is only uploaded if its product is also found in
                                // SdlCache.Products. If the cache has no matching product, nothing
                                // is sent and no error is raised.
                                if (mRoomsToBeUploaded.Contains(ProductID))
                                {
                                    foreach (SdhProduct sp in SdlCache.Products)
                                    {
                                        if (ProductID == sp.ProductID)
                                        {
                                            sdlRoom = new SPMS2CRS.SdlRoom();

                                            // The web room ID from getWebRoom goes into RoomID, so
                                            // the upload carries whatever web ID is currently
                                            // known for this product.
                                            getWebRoom(sp.ProductID, out WebRoomID, out WebSelected, out WebFlag1, out WebFlag2);
                                            sdlRoom.RoomID = WebRoomID;
                                            sdlRoom.DispSequence = sp.DisplaySequence;
                                            sdlRoom.ProductID = sp.ProductID;
                                            sdlRoom.ProductTypeID = sp.ProductTypeID;
                                            sdlRoom.ProductName = sp.Name;
                                            sdlRoom.Description = sp.Description;
                                            sdlRoom.VenueID = SdlCache.ActiveVenueID;

                                            // The room is binary-serialized into a fresh
                                            // MemoryStream. MemoryStream.ToArray still returns the
                                            // bytes after Close, so closing first does not lose
                                            // the payload.
                                            memStream = new MemoryStream();
                                            binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                            binFormatter.Serialize(memStream, sdlRoom);
                                            memStream.Close();

                                            sulWaitDiag.changeLabel("Uploading Room " + sdlRoom.ProductName);
                                            // A false result stops the whole upload. The message
                                            // repeats the current dialog label, for example
                                            // "Uploading Room Double 12".
                                            if (!SdlDB.PMS2WEB.UploadRoomInfo(memStream.ToArray()))
                                            {
                                                MessageBox.Show(this, "Could not upload rooms, Failed at " + sulWaitDiag.PromptLabelText + ", please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                Continue = false;
                                            }
                                            // Stops scanning the cache once the matching product
                                            // is handled, whether or not the upload succeeded.
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // The product is not in the upload set, so its web room is
                                    // looked up. A positive ID means a web copy exists and is
                                    // removed.
                                    getWebRoom(ProductID, out WebRoomID, out WebSelected, out WebFlag1, out WebFlag2);

                                    if (WebRoomID > 0)
                                    {
                                        // The result of the delete is not checked, so a failed
                                        // delete does not stop the upload.
                                        SdlDB.PMS2WEB.DeleteVenueRoom(WebRoomID, SdlCache.ActiveVenueID);
                                    }
                                }
                            }
                        }
                        // Leaves the row loop straight after a failed room upload, so no further
                        // rows are sent or deleted.
                        if (!Continue)
                            break;
                    }
                    #endregion

                    // Called whether or not the room stage succeeded, and before the channel
                    // stage, so the channel stage's getWebRoom lookups run after this reload.
                    loadRoomsFromWeb();

                    if (Continue)
                    {
                        #region Rooms in Channels
                        // For each channel, every entry in mRoomsInChannelsList with that
                        // channel's ID is matched against every row of the room grid. A row is
                        // linked when its ProductID is in the entry's ProductIDs, and otherwise
                        // unlinked when it has a web room.
                        foreach (SPMS2CRS.VenueChannelInfo VCI in mChannels)
                        {
                            int ChannelID = VCI.mChannel.ChannelID;
                            for (int rc = 0; rc < mRoomsInChannelsList.Count; rc++)
                            {
                                if (mRoomsInChannelsList[rc].ChannelID == ChannelID)
                                {
                                    foreach (DataGridViewRow Row in dataGridViewSelectRooms.Rows)
                                    {
                                        // Convert.ToInt32 turns a null cell into 0. Such a row is
                                        // only linked if 0 is in the list, and it is never
                                        // unlinked because of the ProductID > 0 check below.
                                        ProductID = Convert.ToInt32(Row.Cells["ProductID"].Value);

                                        Selected = false;
                                        // A linear search that stops at the first hit. For
                                        // example, ProductIDs {4, 7, 9} and ProductID 7 set
                                        // Selected at i = 1 and break.
                                        for (int i = 0; i < mRoomsInChannelsList[rc].ProductIDs.Count; i++)
                                        {
                                            if (ProductID == mRoomsInChannelsList[rc].ProductIDs[i]) Selected = true;
                                            if (Selected) break;
                                        }

                                        if (Selected)
                                        {
                                            // The WebRoomID comes from the lookup after
                                            // loadRoomsFromWeb. It is passed together with the
                                            // local ProductID when linking.
                                            getWebRoom(ProductID, out WebRoomID, out WebSelected, out WebFlag1, out WebFlag2);
                                            sulWaitDiag.changeLabel("Uploading Rooms for " + VCI.mChannel.Name);
                                            // A failed link shows the channel name and ends all
                                            // three nested loops through the Continue checks that
                                            // follow.
                                            if (!SdlDB.PMS2WEB.LinkRoomToChannel(SdlCache.ActiveVenueID, ChannelID, WebRoomID, ProductID))
                                            {
                                                MessageBox.Show(this, "Could not upload rooms for " + VCI.mChannel.Name + ", please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                Continue = false;
                                            }
                                        }
                                        else
                                        {
                                            // Unselected rows are only unlinked when they have a
                                            // real product and an existing web room. The result of
                                            // the removal is not checked.
                                            if (ProductID > 0)
                                            {
                                                getWebRoom(ProductID, out WebRoomID, out WebSelected, out WebFlag1, out WebFlag2);
                                                if (WebRoomID > 0)
                                                {
                                                    // The two false arguments are passed as literals;
                                                    // their meaning is defined by
                                                    // RemoveWebRoomsFromChannel.
                                                    SdlDB.PMS2WEB.RemoveWebRoomsFromChannel(SdlCache.ActiveVenueID, ChannelID, WebRoomID, false, false);
                                                }
                                            }
                                        }
                                        // These three checks pass a failure out from the row loop,
                                        // through the list loop, to the channel loop.
                                        if (!Continue)
                                            break;
                                    }
                                }
                                if (!Continue)
                                    break;
                            }
                            if (!Continue)
                                break;
                        }
                        #endregion

                        if (Continue)
                        {
                            #region Upload Room Types
                            // These locals receive the out values of getTypeInfo for each room
                            // type and are copied onto the WebRoomType.
                            int MaxPax = 0, MaxPaxAdults = 0, MaxPaxChild1 = 0, MaxPaxChild2 = 0, MaxPaxChild3 = 0;
                            string Description = "";
                            DateTime dTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 0, 0);
                            bool AlwaysVisible = false;
                            int ProductTypeID = -1;
                            int WebProductTypeID = -1;
                            string ChildPolicy = "";
                            List<WebRoomType.RoomTypeFacility> Facilities = new List<WebRoomType.RoomTypeFacility>();
                            string VideoLink = "";

                            // Rows with an empty Rooms cell, an empty ProductTypeID or an ID of
                            // zero or below are skipped without any web call.
                            foreach (DataGridViewRow Row in dataGridViewSetupRooms.Rows)
                            {
                                if (Row.Cells["Rooms"].Value != null)
                                {
                                    if (Row.Cells["ProductTypeID"].Value != null)
                                    {
                                        ProductTypeID = Convert.ToInt32(Row.Cells["ProductTypeID"].Value);
                                        if (ProductTypeID > 0)
                                        {
                                            bool foundDBProductType = false;
                                            // Only the first cached product of the type is used,
                                            // and it supplies just the ProductTypeID. The Rooms
                                            // cell decides whether the type is uploaded (count
                                            // above 0) or deleted (count 0 or less).
                                            foreach (SdhProduct sp in SdlCache.Products)
                                            {
                                                if (ProductTypeID == sp.ProductTypeID)
                                                {
                                                    // Convert.ToInt32 on the cell value gives the room
                                                    // count. For example, "3" uploads the type and "0"
                                                    // deletes it from the web.
                                                    int NoOfRooms = Convert.ToInt32(Row.Cells["Rooms"].Value);
                                                    if (NoOfRooms > 0)
                                                    {
                                                        WebRoomType sdlWebRoomType = new WebRoomType();

                                                        // Supplies the web-side ID of the type for
                                                        // RoomTypeID. The other out values are discarded.
                                                        getWebRoomType(sp.ProductTypeID, out WebProductTypeID, out WebSelected, out WebFlag1, out WebFlag2);
                                                        sdlWebRoomType.RoomTypeID = WebProductTypeID;
                                                        // Every uploaded room type is sent with
                                                        // DisplaySequence 0.
                                                        sdlWebRoomType.DisplaySequence = 0;
                                                        sdlWebRoomType.ProductTypeID = sp.ProductTypeID;
                                                        sdlWebRoomType.ProductTypeName = SdlCache.GetProductTypeNameFromProductTypeID(sp.ProductTypeID);
                                                        // All descriptive fields come from getTypeInfo,
                                                        // keyed by product type. dTime is replaced by its
                                                        // out value before it is formatted.
                                                        getTypeInfo(sp.ProductTypeID, out MaxPax, out MaxPaxAdults, out MaxPaxChild1, out MaxPaxChild2, out MaxPaxChild3, out Description, out dTime, out AlwaysVisible, out ChildPolicy, out Facilities, out VideoLink);
                                                        sdlWebRoomType.MaxPax = MaxPax;
                                                        sdlWebRoomType.MaxPaxAdults = MaxPaxAdults;
                                                        sdlWebRoomType.MaxPaxChild1 = MaxPaxChild1;
                                                        sdlWebRoomType.MaxPaxChild2 = MaxPaxChild2;
                                                        sdlWebRoomType.MaxPaxChild3 = MaxPaxChild3;
                                                        // Formatted as a 24-hour time, so a dTime at half
                                                        // past two in the afternoon is sent as "14:30".
                                                        sdlWebRoomType.DisplayTime = dTime.ToString("HH:mm");
                                                        sdlWebRoomType.AlwaysVisible = AlwaysVisible;
                                                        sdlWebRoomType.ProductTypeDescription = Description;
                                                        sdlWebRoomType.VenueID = SdlCache.ActiveVenueID;
                                                        sdlWebRoomType.ChildPolicy = ChildPolicy;
                                                        sdlWebRoomType.Facilities = Facilities;
                                                        sdlWebRoomType.VideoLink = VideoLink;

                                                        memStream = new MemoryStream();
                                                        binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                                        binFormatter.Serialize(memStream, sdlWebRoomType);
                                                        memStream.Close();

                                                        sulWaitDiag.changeLabel("Uploading Room Type " + sdlWebRoomType.ProductTypeName);
                                                        // Images are sent with an empty RoomTypeImageStruct
                                                        // here because the image stage below uploads them
                                                        // separately per column.
                                                        RoomTypeImageStruct emptyRoomTypeImages = new RoomTypeImageStruct();

                                                        string responseMessage = null;
                                                        // Sent through DBServer rather than PMS2WEB, passing
                                                        // the object itself together with a response-message
                                                        // reference. A false result stops the image stage
                                                        // from running.
                                                        if (!SdlDB.DBServer.UploadRoomTypeInfo(ref responseMessage, sdlWebRoomType, emptyRoomTypeImages))
                                                        {
                                                            MessageBox.Show(this, "Could not upload room types, Failed while " + sulWaitDiag.PromptLabelText + ", please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                            Continue = false;
                                                        }
                                                    }
                                                    else
                                                        SdlDB.PMS2WEB.DeleteVenueRoomType(sp.ProductTypeID, SdlCache.ActiveVenueID);

                                                    // Marks the type as present in the cache so it is
                                                    // not deleted below. The break ends the product scan
                                                    // after the first match.
                                                    foundDBProductType = true;
                                                    break;
                                                }
                                                if (!Continue)
                                                    break;
                                            }

                                            // A grid type with no cached product is deleted from
                                            // the web. The result of the delete is not checked.
                                            if (!foundDBProductType)
                                                SdlDB.PMS2WEB.DeleteVenueRoomType(ProductTypeID, SdlCache.ActiveVenueID);
                                        }
                                    }
                                }
                                if (!Continue)
                                    break;
                            }
                            #endregion

                            // Runs even after a failed room-type upload, before the Continue check
                            // that guards the images.
                            loadRoomTypesFromWeb();

                            #region Upload Images
                            if (Continue)
                            {
                                ProductTypeID = -1;
                                string ProductTypeName = "";
                                // Rows are visited by index. For each row, the four columns Image1
                                // to Image4 are checked in order.
                                for (int i = 0; i < dataGridViewSetupRooms.RowCount; i++)
                                {
                                    if (dataGridViewSetupRooms.Rows[i].Cells["ProductTypeID"].Value != null)
                                    {
                                        ProductTypeID = Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["ProductTypeID"].Value);
                                        // Images are only synced for positive type IDs where
                                        // getTypesSelected returns more than zero. Other rows
                                        // leave the web images untouched.
                                        if ((ProductTypeID > 0) && (getTypesSelected(ProductTypeID) > 0))
                                        {
                                            ProductTypeName = SdlCache.GetProductTypesName(ProductTypeID);

                                            sulWaitDiag.changeLabel("Uploading Room Type " + ProductTypeName + " - Image 1");
                                            // A filled cell uploads its value as serialized bytes.
                                            // An empty cell deletes the web image in the same
                                            // column, so clearing a cell locally removes the image
                                            // online.
                                            if (dataGridViewSetupRooms.Rows[i].Cells["Image1"].Value != null)
                                            {
                                                memStream = new MemoryStream();
                                                binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                                binFormatter.Serialize(memStream, dataGridViewSetupRooms.Rows[i].Cells["Image1"].Value);
                                                memStream.Close();

                                                // The table name, column name and key-column name
                                                // are passed as strings alongside the venue and
                                                // product type IDs that select the web row.
                                                if (!SdlDB.PMS2WEB.UploadImageInfo(memStream.ToArray(), "SdRoomTypes", "Image1", SdlCache.ActiveVenueID, ProductTypeID, "ProductTypeID"))
                                                {
                                                    MessageBox.Show(this, "Could not upload room type, " + ProductTypeName + " image 1, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    Continue = false;
                                                    // Leaves the row loop, so the remaining images and
                                                    // rows are skipped after the first failed upload.
                                                    break;
                                                }
                                            }
                                            else
                                                SdlDB.PMS2WEB.DeleteImageInfo("SdRoomTypes", "Image1", SdlCache.ActiveVenueID, ProductTypeID, "ProductTypeID");

                                            sulWaitDiag.changeLabel("Uploading Room Type " + ProductTypeName + " - Image 2");
                                            if (dataGridViewSetupRooms.Rows[i].Cells["Image2"].Value != null)
                                            {
                                                memStream = new MemoryStream();
                                                binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                                binFormatter.Serialize(memStream, dataGridViewSetupRooms.Rows[i].Cells["Image2"].Value);
                                                memStream.Close();

                                                if (!SdlDB.PMS2WEB.UploadImageInfo(memStream.ToArray(), "SdRoomTypes", "Image2", SdlCache.ActiveVenueID, ProductTypeID, "ProductTypeID"))
                                                {
                                                    MessageBox.Show(this, "Could not upload room type, " + ProductTypeName + " image 2, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    Continue = false;
                                                    break;
                                                }
                                            }
                                            else
                                                SdlDB.PMS2WEB.DeleteImageInfo("SdRoomTypes", "Image2", SdlCache.ActiveVenueID, ProductTypeID, "ProductTypeID");

                                            sulWaitDiag.changeLabel("Uploading Room Type " + ProductTypeName + " - Image 3");
                                            if (dataGridViewSetupRooms.Rows[i].Cells["Image3"].Value != null)
                                            {
                                                memStream = new MemoryStream();
                                                binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                                binFormatter.Serialize(memStream, dataGridViewSetupRooms.Rows[i].Cells["Image3"].Value);
                                                memStream.Close();

                                                if (!SdlDB.PMS2WEB.UploadImageInfo(memStream.ToArray(), "SdRoomTypes", "Image3", SdlCache.ActiveVenueID, ProductTypeID, "ProductTypeID"))
                                                {
                                                    MessageBox.Show(this, "Could not upload room type, " + ProductTypeName + " image 3, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    Continue = false;
                                                    break;
                                                }
                                            }
                                            else
                                                SdlDB.PMS2WEB.DeleteImageInfo("SdRoomTypes", "Image3", SdlCache.ActiveVenueID, ProductTypeID, "ProductTypeID");

                                            sulWaitDiag.changeLabel("Uploading Room Type " + ProductTypeName + " - Image 4");
                                            if (dataGridViewSetupRooms.Rows[i].Cells["Image4"].Value != null)
                                            {
                                                memStream = new MemoryStream();
                                                binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                                binFormatter.Serialize(memStream, dataGridViewSetupRooms.Rows[i].Cells["Image4"].Value);
                                                memStream.Close();

                                                if (!SdlDB.PMS2WEB.UploadImageInfo(memStream.ToArray(), "SdRoomTypes", "Image4", SdlCache.ActiveVenueID, ProductTypeID, "ProductTypeID"))
                                                {
                                                    MessageBox.Show(this, "Could not upload room type, " + ProductTypeName + " image 4, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    Continue = false;
                                                    break;
                                                }
                                            }
                                            else
                                                SdlDB.PMS2WEB.DeleteImageInfo("SdRoomTypes", "Image4", SdlCache.ActiveVenueID, ProductTypeID, "ProductTypeID");
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }

                // Reached on both success and handled failure, because failures only set Continue
                // and never throw.
                sulWaitDiag.kill();
                doEnable(true);

                // Failures have already shown their own message, so only success gets a message
                // and an activity entry here.
                if (Continue)
                {
                    SdlDB.DBServer.AddActivity("User successfully uploaded Venue Room details (Internet)", ActivityCategory.OUT, -1, SdlCache.ActiveUserID);
                    MessageBox.Show(this, "Details uploaded successfully !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Handles unexpected exceptions. The message names the step that was running,
                // taken from the dialog label, and appends the exception text.
                killSplash(sulWaitDiag, "Could not upload Rooms, Error in " + sulWaitDiag.PromptLabelText + ", please try again !\n\nMessage : " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Opens an image viewer on the four image cells of a row and then writes the viewer's
        /// Images back into those cells in the same order. For gallery fields, all rows are shown
        /// and written back, starting at row 0.
        /// </summary>
        private void previewImages(DataGridView pDataGridView, int pRowIndex, string FieldName)
        {
            // A negative row index (for example from a header click) does nothing.
            if (pRowIndex < 0)
                return;

            if (pDataGridView.Rows.Count > pRowIndex)
            {
                List<Bitmap> bmps = new List<Bitmap>();
                int NoOfRows = 1;
                int RowIndex = pRowIndex;
                // The check is case-insensitive. For gallery fields, the row count comes from
                // dataGridViewGallery, and the start row is forced to 0 whatever row was clicked.
                if (FieldName.ToUpper().Contains("GALLERYIMAGE"))
                {
                    NoOfRows = dataGridViewGallery.RowCount;
                    RowIndex = pRowIndex = 0;
                }

                // Four bitmaps are collected per row from columns FieldName+"1" to FieldName+"4".
                // Empty cells add null entries, so positions stay aligned with the cells.
                for (int i = 0; i < NoOfRows; i++)
                {
                    bmps.Add((Bitmap)pDataGridView.Rows[RowIndex + i].Cells[FieldName + "1"].Value);
                    bmps.Add((Bitmap)pDataGridView.Rows[RowIndex + i].Cells[FieldName + "2"].Value);
                    bmps.Add((Bitmap)pDataGridView.Rows[RowIndex + i].Cells[FieldName + "3"].Value);
                    bmps.Add((Bitmap)pDataGridView.Rows[RowIndex + i].Cells[FieldName + "4"].Value);
                }

                SulImageViewer siv = new SulImageViewer(bmps);
                siv.ShowDialog(this);

                // sivd cycles through columns 1 to 4. When it reaches 5 it returns to 1 and the
                // row advances. For example, with two gallery rows, images 0 to 3 go to row 0 and
                // images 4 to 7 go to row 1.
                int sivd = 1;
                for (int i = 0; i < bmps.Count; i++)
                {
                    if (sivd == 5)
                    {
                        sivd = 1;
                        pRowIndex++;
                    }

                    // Stops writing once the row after the last collected row is reached, so only
                    // rows that were read are changed.
                    if (pRowIndex == RowIndex + NoOfRows)
                        break;

                    // Each viewer image replaces the cell at the same position it was read from,
                    // including any images edited in the dialog.
                    pDataGridView.Rows[pRowIndex].Cells[FieldName + sivd.ToString()].Value = siv.Images[i];

                    sivd++;
                }
            }
        }

        #region Mouse 

        /// <summary>
        /// Room-type grid clicks go to the shared image-picking logic.
        /// </summary>
        private void dataGridViewSetupRooms_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            addImage((DataGridView)sender, e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// The extra-products grid uses the same handler, so any column whose name contains "IMAGE"
        /// there also opens the picture menu.
        /// </summary>
        private void dataGridViewExtraProducts_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            addImage((DataGridView)sender, e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// When an image column is clicked, records the grid and cell, then opens the picture
        /// context menu at the mouse position.
        /// </summary>
        private void addImage(DataGridView pDataGridView, int pRowIndex, int pColumnIndex)
        {
            // Header clicks report a row or column index of -1 and are ignored, as is a null grid.
            if (pColumnIndex < 0)
                return;
            if (pRowIndex < 0)
                return;
            if (pDataGridView == null)
                return;

            // Matches any column whose upper-cased name contains IMAGE, such as Image1 to Image4.
            if (pDataGridView.Columns[pColumnIndex].Name.ToUpper().Contains("IMAGE"))
            {
                // The grid and cell are kept in fields so the code that handles the menu's choices
                // knows which cell the menu was opened for.
                mDataGridView = pDataGridView;
                mImageCell = pDataGridView.Rows[pRowIndex].Cells[pColumnIndex];
                // Cursor.Position is in screen coordinates and is converted to the grid's client
                // coordinates, which the Show overload expects.
                PictureContextMenu.Show(pDataGridView, pDataGridView.PointToClient(Cursor.Position));
            }
        }
        #endregion 

        #region REZGATEWAY


        #region REZGATEWAY SpecialButtons
        
        #region Availabilities
        /// <summary>
        /// Resets web availability for each accommodation product type, deletes all web
        /// reservations for the venue, and then asks the server to resend them.
        /// </summary>
        private void buttonAvailability_Click(object sender, EventArgs e)
        {
            if (!SdlDB.IsConnectedToInternet())
            {
                MessageBox.Show(this, SdlResources.getValue("strConnectInt"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!SdlCache.Interfaces.CRSSync)
            {
                MessageBox.Show(this, SdlResources.getValue("strRegVenue"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The prompt is only shown after the connection and CRSSync checks have passed.
            if (MessageBox.Show(this, "This will delete and reload all reservations on the internet.\n\nContinue ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            SulWaitDiag sulWaitDiag = new SulWaitDiag(SdlResources.getValue("strClearAvail"), SdlResources.getValue("strIntAvail"));

            try
            {
                doEnable(false);

                // Counts, per accommodation type, the products that are active, not hidden and
                // accommodation according to SdlCache.IsAccommodation.
                int NoOfHotelRooms = 0;

                // If either cache list is null, the availability reset is skipped, but
                // reservations are still deleted and resent.
                if (SdlCache.ProductTypes != null)
                {
                    if (SdlCache.Products != null)
                    {
                        foreach (SdhProductType SPT in SdlCache.ProductTypes)
                        {
                            if (SPT.ProductTypeType == ProductTypeTypes.Accommodation)
                            {
                                // Reset for each type so that counts do not carry over from one
                                // type to the next.
                                NoOfHotelRooms = 0;
                                foreach (SdhProduct SdlProduct in SdlCache.Products)
                                {
                                    if (SdlProduct.ProductTypeID == SPT.ProductTypeID)
                                    {
                                        if (SdlProduct.IsActive)
                                        {
                                            if (!SdlProduct.IsHidden)
                                            {
                                                // For example, a type with five products, one
                                                // inactive and one hidden, gives a count of 3,
                                                // provided all three pass IsAccommodation.
                                                if (SdlCache.IsAccommodation(SdlProduct.ProductID))
                                                {
                                                    NoOfHotelRooms++;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Types with no qualifying rooms are not reset at all, so their
                                // web availability is left as it is.
                                if (NoOfHotelRooms > 0)
                                {
                                    // Both room-code fields of the type are passed with the count.
                                    SdlDB.PMS2WEB.ResetAvailability(SdlCache.ActiveVenueID, SPT.In1RoomCode, SPT.eResRoomCode, NoOfHotelRooms);
                                }
                            }
                        }
                    }
                }

                sulWaitDiag.changeLabel(SdlResources.getValue("strUpdateResWait"));
                // The delete runs before the resend, matching the prompt that reservations are
                // deleted and then reloaded.
                SdlDB.PMS2WEB.DeleteAllReservations(SdlCache.ActiveVenueID);
                SdlDB.DBServer.ResendSRSReservations();
                sulWaitDiag.kill();
                doEnable(true);
                MessageBox.Show(this, SdlResources.getValue("strResUpdateSucc"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                SdlDB.DBServer.AddActivity("User successfully uploaded reservations", ActivityCategory.OUT, -1, SdlCache.ActiveUserID);
            }
            catch
            {
                // The bare catch handles any exception from the resets, the delete or the resend
                // the same way: close the dialog, re-enable the form and show a generic message.
                sulWaitDiag.kill();
                doEnable(true);
                MessageBox.Show(this, "Could not upload reservations, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion 

        #region Specials
        /// <summary>
        /// Sends every item of the active-specials list in a single upload for the venue, without
        /// asking for confirmation first.
        /// </summary>
        private void buttonSpecials_Click(object sender, EventArgs e)
        {
            if (!SdlDB.IsConnectedToInternet())
            {
                MessageBox.Show(this, SdlResources.getValue("strConnectInt"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!SdlCache.Interfaces.CRSSync)
            {
                MessageBox.Show(this, SdlResources.getValue("strRegVenue"), SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SulWaitDiag sulWaitDiag = new SulWaitDiag("Uploading Specials", "Uploading Status");
            try
            {
                doEnable(false);

                bool Continue = true;

                List<SPMS2CRS.SdlChannelVenueSpecial> SpecialList = new List<SPMS2CRS.SdlChannelVenueSpecial>();
                SPMS2CRS.SdlChannelVenueSpecial SpecialInfo;
                string[] LvwInfo;

                foreach (ListViewItem LVI in listViewActiveSpecials.Items)
                {
                    // Each item's Tag is split on '|' into seven parts: ID, description, start,
                    // end, two values and a voucher. Fewer parts, or dates that DateTime.Parse
                    // rejects under the current culture, throw and end up in the catch below.
                    LvwInfo = LVI.Tag.ToString().Split('|');
                    SpecialInfo = new SPMS2CRS.SdlChannelVenueSpecial();
                    SpecialInfo.VenueID = SdlCache.ActiveVenueID;
                    // ChannelID and ChannelVenueSpecialID are both set to -1 for every special,
                    // and the upload call below also gets -1 as its channel argument.
                    SpecialInfo.ChannelID = -1;
                    SpecialInfo.ChannelVenueSpecialID = -1;
                    SpecialInfo.SpecialID = Convert.ToInt32(LvwInfo[0]);
                    SpecialInfo.Description = LvwInfo[1];
                    SpecialInfo.StartDate = DateTime.Parse(LvwInfo[2]);
                    SpecialInfo.EndDate = DateTime.Parse(LvwInfo[3]);
                    SpecialInfo.Value1 = LvwInfo[4];
                    SpecialInfo.Value2 = LvwInfo[5];
                    SpecialInfo.Voucher = LvwInfo[6];
                    SpecialList.Add(SpecialInfo);
                }

                // The whole list is serialized as one array. An empty list view still sends an
                // empty array.
                memStream = new MemoryStream();
                binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                binFormatter.Serialize(memStream, SpecialList.ToArray());
                memStream.Close();

                // Only a false result marks the upload as failed. Exceptions are handled
                // separately in the catch.
                if (!SdlDB.PMS2WEB.UploadChannelVenueSpecials(-1, SdlCache.ActiveVenueID, memStream.ToArray()))
                    Continue = false;

                // The dialog is closed and the form re-enabled before any result message is shown.
                sulWaitDiag.kill();
                doEnable(true);
                if (Continue)
                {
                    MessageBox.Show(this, "Specials uploaded successfully", SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    SdlDB.DBServer.AddActivity("User successfully uploaded specials", ActivityCategory.OUT, -1, SdlCache.ActiveUserID);
                }
                else
                {
                    MessageBox.Show(this, "Could not upload specials", SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch
            {
                // Any parse, serialization or remote-call exception lands here with a generic
                // failure message.
                sulWaitDiag.kill();
                doEnable(true);
                MessageBox.Show(this, "Could not upload specials, please try again !", "Result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
