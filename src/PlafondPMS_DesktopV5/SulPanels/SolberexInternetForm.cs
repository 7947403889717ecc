/*
 * Collects the internet-listing settings from the form's controls and writes them through the
 * database server. It also validates the room-type and extra-product grids, and handles two
 * buttons. doSave copies list, price, link and combo values onto mActiveVenue. It then stores or
 * clears the five venue image slots, and writes each room type and extra product with its four
 * images. It saves the venue last, refreshes the cached venue and products, and logs the update.
 * checkRoomFields and checkProductFields each stop at the first bad grid cell, show a message and
 * switch to the tab holding it. getTypeInfo and getRoomTypeFormInformation gather one room type's
 * settings from the setup grid and from the lazily loaded mWebRoomTypes list.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
#endregion

namespace WelroVex
{
    public partial class SolberexInternetForm : SdlBase.FormTemplate
    {
        /// <summary>
        /// Returns the result of SaveVenueInfo. Images, room types and extra products are written
        /// before that call, so they are stored whatever it returns.
        /// </summary>
        private bool doSave()
        {
            // The list is replaced, not appended to, so it holds exactly the items checked at save
            // time; an item unchecked in the list box drops out of the venue.
            mActiveVenue.Location = new System.Collections.Generic.List<string>();
            for (int i = 0; i < checkedListBoxLocation.CheckedItems.Count; i++)
            {
                mActiveVenue.Location.Add(checkedListBoxLocation.CheckedItems[i].ToString());
            }

            // Facilities are rebuilt the same way as locations, one string per checked item in the
            // order CheckedItems gives them.
            mActiveVenue.FacilitiesProvided = new System.Collections.Generic.List<string>();
            for (int i = 0; i < checkedListBoxFacilitiesProvided.CheckedItems.Count; i++)
            {
                mActiveVenue.FacilitiesProvided.Add(checkedListBoxFacilitiesProvided.CheckedItems[i].ToString());
            }

            // An empty box stores 0.00 rather than being parsed, so clearing a "from" price is a
            // valid way to save zero; any other text goes through Convert.ToDecimal.
            if (textBoxSinglesFrom.Text == "") mActiveVenue.SinglesFrom = 0.00m; else mActiveVenue.SinglesFrom = System.Convert.ToDecimal(textBoxSinglesFrom.Text);
            if (textBoxDormsFrom.Text == "") mActiveVenue.DormsFrom = 0.00m; else mActiveVenue.DormsFrom = System.Convert.ToDecimal(textBoxDormsFrom.Text);
            if (textBoxSharingFrom.Text == "") mActiveVenue.SharingFrom = 0.00m; else mActiveVenue.SharingFrom = System.Convert.ToDecimal(textBoxSharingFrom.Text);

            // The five links are added in a fixed order even when a box is empty, so each site
            // keeps its position in the list: index 0 holds the Facebook box, 1 Twitter, 2
            // MySpace, 3 YouTube and 4 Other.
            mActiveVenue.ExtWebsites = new System.Collections.Generic.List<string>();
            mActiveVenue.ExtWebsites.Add(textBoxFacebook.Text);
            mActiveVenue.ExtWebsites.Add(textBoxTwitter.Text);
            mActiveVenue.ExtWebsites.Add(textBoxMySpace.Text);
            mActiveVenue.ExtWebsites.Add(textBoxYouTube.Text);
            mActiveVenue.ExtWebsites.Add(textBoxOther.Text);

            // The venue type is stored as the selected item's text, but the star grading is stored
            // as the combo's selected index. A combo whose third entry is chosen therefore saves
            // StarGrading 2.
            mActiveVenue.VenueType = comboBoxVenueType.SelectedItem.ToString();
            mActiveVenue.StarGrading = comboBoxStarGrading.SelectedIndex;

            SdlBase.SemperWCF.SdlImage lImage;
            // -1 here means no stored image needs deleting. Each slot variable gets a positive ID
            // only when its slot held an image and the form's bitmap for it is now null.
            int lOldLogoImageID = -1, lOldMainImageID = -1, lOldSmallImageID = -1, lOldRoomsImageID = -1, lOldFacilitiesImageID = -1;

            //save venue images
            if (mLogoImage != null)
            {
                // The record under the slot's current ID is loaded, given the form's bitmap and
                // saved by ref. The ID SaveImage leaves on the record is then written back to the
                // venue, so the venue points at whatever record was actually stored.
                lImage = SdlBase.SdlDB.DBServer.LoadImage(mActiveVenue.LogoImageID);
                lImage.Image = mLogoImage;
                SdlBase.SdlDB.DBServer.SaveImage(ref lImage);
                mActiveVenue.LogoImageID = lImage.ImageID;
            }
            else
            {
                // With no bitmap in the form, a slot that had a stored image is cleared to -1. The
                // old ID is kept so the record can be deleted once all five slots are settled.
                if (mActiveVenue.LogoImageID > 0)
                {
                    lOldLogoImageID = mActiveVenue.LogoImageID;
                    mActiveVenue.LogoImageID = -1;
                }
            }

            // The main, small, rooms and facilities slots follow the same pattern as the logo:
            // save over the existing record when a bitmap is present, otherwise remember and clear
            // a positive ID.
            if (mMainImage != null)
            {
                lImage = SdlBase.SdlDB.DBServer.LoadImage(mActiveVenue.MainImageID);
                lImage.Image = mMainImage;
                SdlBase.SdlDB.DBServer.SaveImage(ref lImage);
                mActiveVenue.MainImageID = lImage.ImageID;
            }
            else
            {
                if (mActiveVenue.MainImageID > 0)
                {
                    lOldMainImageID = mActiveVenue.MainImageID;
                    mActiveVenue.MainImageID = -1;
                }
            }

            if (mSmallImage != null)
            {
                lImage = SdlBase.SdlDB.DBServer.LoadImage(mActiveVenue.SmallImageID);
                lImage.Image = mSmallImage;
                SdlBase.SdlDB.DBServer.SaveImage(ref lImage);
                mActiveVenue.SmallImageID = lImage.ImageID;
            }
            else
            {
                if (mActiveVenue.SmallImageID > 0)
                {
                    lOldSmallImageID = mActiveVenue.SmallImageID;
                    mActiveVenue.SmallImageID = -1;
                }
            }

            if (mRoomsImage != null)
            {
                lImage = SdlBase.SdlDB.DBServer.LoadImage(mActiveVenue.RoomsImageID);
                lImage.Image = mRoomsImage;
                SdlBase.SdlDB.DBServer.SaveImage(ref lImage);
                mActiveVenue.RoomsImageID = lImage.ImageID;
            }
            else
            {
                if (mActiveVenue.RoomsImageID > 0)
                {
                    lOldRoomsImageID = mActiveVenue.RoomsImageID;
                    mActiveVenue.RoomsImageID = -1;
                }
            }

            if (mFacilitiesImage != null)
            {
                lImage = SdlBase.SdlDB.DBServer.LoadImage(mActiveVenue.FacilitiesImageID);
                lImage.Image = mFacilitiesImage;
                SdlBase.SdlDB.DBServer.SaveImage(ref lImage);
                mActiveVenue.FacilitiesImageID = lImage.ImageID;
            }
            else
            {
                if (mActiveVenue.FacilitiesImageID > 0)
                {
                    lOldFacilitiesImageID = mActiveVenue.FacilitiesImageID;
                    mActiveVenue.FacilitiesImageID = -1;
                }
            }

            //delete unused venue images
            if (lOldLogoImageID > 0)
            {
                // Deletion runs only after every slot has been updated on mActiveVenue. Each
                // removed image is loaded by its remembered ID and then passed to DeleteImage.
                lImage = SdlBase.SdlDB.DBServer.LoadImage(lOldLogoImageID);
                SdlBase.SdlDB.DBServer.DeleteImage(lImage);
            }

            if (lOldMainImageID > 0)
            {
                lImage = SdlBase.SdlDB.DBServer.LoadImage(lOldMainImageID);
                SdlBase.SdlDB.DBServer.DeleteImage(lImage);
            }

            if (lOldSmallImageID > 0)
            {
                lImage = SdlBase.SdlDB.DBServer.LoadImage(lOldSmallImageID);
                SdlBase.SdlDB.DBServer.DeleteImage(lImage);
            }

            if (lOldRoomsImageID > 0)
            {
                lImage = SdlBase.SdlDB.DBServer.LoadImage(lOldRoomsImageID);
                SdlBase.SdlDB.DBServer.DeleteImage(lImage);
            }

            if (lOldFacilitiesImageID > 0)
            {
                lImage = SdlBase.SdlDB.DBServer.LoadImage(lOldFacilitiesImageID);
                SdlBase.SdlDB.DBServer.DeleteImage(lImage);
            }

            // These locals only receive getTypeInfo's out values for each row. Their starting
            // values are replaced on every call, because getTypeInfo assigns all of its outputs
            // before it searches.
            int lRoomType = -1, lMaxPax = 0, lMaxPaxAdults = 0, lMaxPaxChild1 = 0, lMaxPaxChild2 = 0, lMaxPaxChild3 = 0;
            string lInternetDescription = "";
            DateTime lTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 0, 0);
            bool lAlwaysVisible = false;
            string lChildPolicy = "";
            System.Collections.Generic.List<SdlBase.SemperWCF.WebRoomType.RoomTypeFacility> lFacilities = new System.Collections.Generic.List<SdlBase.SemperWCF.WebRoomType.RoomTypeFacility>();
            string lVideoLink = "";

            //save room images for web content
            for (int i = 0; i < dataGridViewSetupRooms.RowCount; i++)
            {
                // Rows without a ProductTypeID, and rows whose ID is not positive, are skipped.
                // Only grid rows bound to a real room type are written.
                if (dataGridViewSetupRooms.Rows[i].Cells["ProductTypeID"].Value != null)
                {
                    lRoomType = System.Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["ProductTypeID"].Value);
                    if (lRoomType > 0)
                    {
                        // The cached product type is taken as the base, and only the fields below
                        // are overwritten. All its other properties are saved back as they were.
                        SdlBase.SemperWCF.SdhProductType lProdType = SdlBase.SdlCache.GetProductType(lRoomType);
                        //save basic info
                        getTypeInfo(lRoomType, out lMaxPax, out lMaxPaxAdults, out lMaxPaxChild1, out lMaxPaxChild2, out lMaxPaxChild3,
                        out lInternetDescription, out lTime, out lAlwaysVisible, out lChildPolicy, out lFacilities, out lVideoLink);

                        // Of the getTypeInfo outputs, only max guests, description, display time,
                        // visibility, child policy and video link are copied onto the product type
                        // here.
                        lProdType.MaxPax = lMaxPax;
                        lProdType.InternetDescription = lInternetDescription;
                        lProdType.DisplayDateTime = lTime;
                        lProdType.AlwaysVisible = lAlwaysVisible;
                        lProdType.ChildPolicy = lChildPolicy;
                        lProdType.VideoLink = lVideoLink;
                        //save images
                        if (dataGridViewSetupRooms.Rows[i].Cells["Image1"].Value == null)
                        {
                            // An empty image cell whose type still has a stored image deletes that
                            // record and resets the ID to -1. An empty cell with no stored image
                            // changes nothing.
                            if (lProdType.Image1ID > 0)
                            {
                                lImage = SdlBase.SdlDB.DBServer.LoadImage(lProdType.Image1ID);
                                SdlBase.SdlDB.DBServer.DeleteImage(lImage);
                                lProdType.Image1ID = -1;
                            }
                        }
                        else
                        {
                            // A filled cell is cast to Bitmap and saved over the record under the
                            // current ID. The ID SaveImage returns is kept on the product type, as
                            // with the venue slots.
                            lImage = SdlBase.SdlDB.DBServer.LoadImage(lProdType.Image1ID);
                            lImage.Image = (Bitmap)dataGridViewSetupRooms.Rows[i].Cells["Image1"].Value;
                            SdlBase.SdlDB.DBServer.SaveImage(ref lImage);
                            lProdType.Image1ID = lImage.ImageID;
                        }

                        // Image2, Image3 and Image4 repeat the Image1 rule, each against its own
                        // cell and its own ID on the product type.
                        if (dataGridViewSetupRooms.Rows[i].Cells["Image2"].Value == null)
                        {
                            if (lProdType.Image2ID > 0)
                            {
                                lImage = SdlBase.SdlDB.DBServer.LoadImage(lProdType.Image2ID);
                                SdlBase.SdlDB.DBServer.DeleteImage(lImage);
                                lProdType.Image2ID = -1;
                            }
                        }
                        else
                        {
                            lImage = SdlBase.SdlDB.DBServer.LoadImage(lProdType.Image2ID);
                            lImage.Image = (Bitmap)dataGridViewSetupRooms.Rows[i].Cells["Image2"].Value;
                            SdlBase.SdlDB.DBServer.SaveImage(ref lImage);
                            lProdType.Image2ID = lImage.ImageID;
                        }

                        if (dataGridViewSetupRooms.Rows[i].Cells["Image3"].Value == null)
                        {
                            if (lProdType.Image3ID > 0)
                            {
                                lImage = SdlBase.SdlDB.DBServer.LoadImage(lProdType.Image3ID);
                                SdlBase.SdlDB.DBServer.DeleteImage(lImage);
                                lProdType.Image3ID = -1;
                            }
                        }
                        else
                        {
                            lImage = SdlBase.SdlDB.DBServer.LoadImage(lProdType.Image3ID);
                            lImage.Image = (Bitmap)dataGridViewSetupRooms.Rows[i].Cells["Image3"].Value;
                            SdlBase.SdlDB.DBServer.SaveImage(ref lImage);
                            lProdType.Image3ID = lImage.ImageID;
                        }

                        if (dataGridViewSetupRooms.Rows[i].Cells["Image4"].Value == null)
                        {
                            if (lProdType.Image4ID > 0)
                            {
                                lImage = SdlBase.SdlDB.DBServer.LoadImage(lProdType.Image4ID);
                                SdlBase.SdlDB.DBServer.DeleteImage(lImage);
                                lProdType.Image4ID = -1;
                            }
                        }
                        else
                        {
                            lImage = SdlBase.SdlDB.DBServer.LoadImage(lProdType.Image4ID);
                            lImage.Image = (Bitmap)dataGridViewSetupRooms.Rows[i].Cells["Image4"].Value;
                            SdlBase.SdlDB.DBServer.SaveImage(ref lImage);
                            lProdType.Image4ID = lImage.ImageID;
                        }
                        
                        // The type is saved by ref, and then the whole ProductTypes cache is
                        // reloaded from the server. This happens once per saved row, so later
                        // GetProductType calls read the reloaded data.
                        SdlBase.SdlDB.DBServer.SaveProductType(ref lProdType);
                        SdlBase.SdlCache.ProductTypes = SdlBase.SdlDB.DBServer.LoadAllProductTypes1();
                    }
                }
            }

            int lProdID = -1;

            //save images for extra products
            for (int i = 0; i < dataGridViewExtraProducts.RowCount; i++)
            {
                // Extra products follow the room-type pattern: only rows with a positive
                // ExtraProductID are written, and each of the four image cells is saved, deleted
                // or left alone by the same null test.
                if (dataGridViewExtraProducts.Rows[i].Cells["ExtraProductID"].Value != null)
                {
                    lProdID = System.Convert.ToInt32(dataGridViewExtraProducts.Rows[i].Cells["ExtraProductID"].Value);
                    if (lProdID > 0)
                    {
                        // The product comes from the cache, and only its four image IDs are
                        // changed before SaveProduct. The Products cache itself is reloaded once,
                        // after the venue is saved.
                        SdlBase.SemperWCF.SdhProduct lProd = SdlBase.SdlCache.GetProduct(lProdID);
                        if (dataGridViewExtraProducts.Rows[i].Cells["ExtraImage1"].Value == null)
                        {
                            if (lProd.Image1ID > 0)
                            {
                                lImage = SdlBase.SdlDB.DBServer.LoadImage(lProd.Image1ID);
                                SdlBase.SdlDB.DBServer.DeleteImage(lImage);
                                lProd.Image1ID = -1;
                            }
                        }
                        else
                        {
                            lImage = SdlBase.SdlDB.DBServer.LoadImage(lProd.Image1ID);
                            lImage.Image = (Bitmap)dataGridViewExtraProducts.Rows[i].Cells["ExtraImage1"].Value;
                            SdlBase.SdlDB.DBServer.SaveImage(ref lImage);
                            lProd.Image1ID = lImage.ImageID;
                        }

                        if (dataGridViewExtraProducts.Rows[i].Cells["ExtraImage2"].Value == null)
                        {
                            if (lProd.Image2ID > 0)
                            {
                                lImage = SdlBase.SdlDB.DBServer.LoadImage(lProd.Image2ID);
                                SdlBase.SdlDB.DBServer.DeleteImage(lImage);
                                lProd.Image2ID = -1;
                            }
                        }
                        else
                        {
                            lImage = SdlBase.SdlDB.DBServer.LoadImage(lProd.Image2ID);
                            lImage.Image = (Bitmap)dataGridViewExtraProducts.Rows[i].Cells["ExtraImage2"].Value;
                            SdlBase.SdlDB.DBServer.SaveImage(ref lImage);
                            lProd.Image2ID = lImage.ImageID;
                        }

                        if (dataGridViewExtraProducts.Rows[i].Cells["ExtraImage3"].Value == null)
                        {
                            if (lProd.Image3ID > 0)
                            {
                                lImage = SdlBase.SdlDB.DBServer.LoadImage(lProd.Image3ID);
                                SdlBase.SdlDB.DBServer.DeleteImage(lImage);
                                lProd.Image3ID = -1;
                            }
                        }
                        else
                        {
                            lImage = SdlBase.SdlDB.DBServer.LoadImage(lProd.Image3ID);
                            lImage.Image = (Bitmap)dataGridViewExtraProducts.Rows[i].Cells["ExtraImage3"].Value;
                            SdlBase.SdlDB.DBServer.SaveImage(ref lImage);
                            lProd.Image3ID = lImage.ImageID;
                        }

                        if (dataGridViewExtraProducts.Rows[i].Cells["ExtraImage4"].Value == null)
                        {
                            if (lProd.Image4ID > 0)
                            {
                                lImage = SdlBase.SdlDB.DBServer.LoadImage(lProd.Image4ID);
                                SdlBase.SdlDB.DBServer.DeleteImage(lImage);
                                lProd.Image4ID = -1;
                            }
                        }
                        else
                        {
                            lImage = SdlBase.SdlDB.DBServer.LoadImage(lProd.Image4ID);
                            lImage.Image = (Bitmap)dataGridViewExtraProducts.Rows[i].Cells["ExtraImage4"].Value;
                            SdlBase.SdlDB.DBServer.SaveImage(ref lImage);
                            lProd.Image4ID = lImage.ImageID;
                        }

                        SdlBase.SdlDB.DBServer.SaveProduct(ref lProd);
                    }
                }
            }

            // The venue is saved only after every image ID on mActiveVenue has been settled above.
            // Its stored image references therefore match the records just written or deleted.
            bool lRes = SdlBase.SdlDB.DBServer.SaveVenueInfo(ref mActiveVenue);
            // After the save, the cached venue is reset and the product list is reloaded, so other
            // screens read the values just written.
            SdlBase.SdlCache.ResetVenue();
            SdlBase.SdlCache.Products = SdlBase.SdlDB.DBServer.LoadAllProducts();

            // Gallery images are saved and the activity is logged whatever SaveVenueInfo returned;
            // only the return value carries that result.
            saveGalleryImages();
            SdlBase.SdlDB.DBServer.AddActivity("User updated internet settings", SdlBase.SemperWCF.Enums.ActivityCategory.InfoUpdate, -1, SdlBase.SdlCache.ActiveUserID);
            return lRes;
        }

        /// <summary>
        /// Checks only room types for which getTypesSelected returns a positive count. The first
        /// failing cell shows an error naming the room type, switches to the room setup tab and
        /// returns false.
        /// </summary>
        private bool checkRoomFields()
        {
            int lRoomType = -1;
            for (int i = 0; i < dataGridViewSetupRooms.RowCount; i++)
            {
                if (dataGridViewSetupRooms.Rows[i].Cells["ProductTypeID"].Value != null)
                {
                    lRoomType = System.Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["ProductTypeID"].Value);
                    if (lRoomType > 0 && getTypesSelected(lRoomType) > 0)
                    {
                        // Checks run in a fixed order: description, then max guests, then max
                        // adults. Only the first problem is reported.
                        if (IsNullOrEmpty(dataGridViewSetupRooms.Rows[i].Cells["Description"].Value))
                        {
                            MessageBox.Show(this, "Enter a description for room type " + dataGridViewSetupRooms.Rows[i].Cells["RoomType"].Value.ToString(), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tabControlInternet.SelectedTab = tabPageRoomSetup;
                            return false;
                        }

                        if (IsNullOrEmpty(dataGridViewSetupRooms.Rows[i].Cells["MaxPax"].Value))
                        {
                            MessageBox.Show(this, "Enter max guests for room type " + dataGridViewSetupRooms.Rows[i].Cells["RoomType"].Value.ToString(), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tabControlInternet.SelectedTab = tabPageRoomSetup;
                            return false;
                        }
                        // A value that is present but not positive also fails. For example, MaxPax
                        // "0" converts to 0, fails the <= 0 test and shows the same max-guests
                        // message as an empty cell.
                        if (System.Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["MaxPax"].Value) <= 0)
                        {
                            MessageBox.Show(this, "Enter max guests for room type " + dataGridViewSetupRooms.Rows[i].Cells["RoomType"].Value.ToString(), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tabControlInternet.SelectedTab = tabPageRoomSetup;
                            return false;
                        }

                        if (IsNullOrEmpty(dataGridViewSetupRooms.Rows[i].Cells["MaxPaxAdults"].Value))
                        {
                            MessageBox.Show(this, "Enter max adults for room type " + dataGridViewSetupRooms.Rows[i].Cells["RoomType"].Value.ToString(), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tabControlInternet.SelectedTab = tabPageRoomSetup;
                            return false;
                        }
                        if (System.Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["MaxPaxAdults"].Value) <= 0)
                        {
                            MessageBox.Show(this, "Enter max adults for room type " + dataGridViewSetupRooms.Rows[i].Cells["RoomType"].Value.ToString(), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tabControlInternet.SelectedTab = tabPageRoomSetup;
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Null counts as empty, and so does any value whose ToString() is empty. A DBNull cell
        /// value gives an empty string, so it is also treated as empty.
        /// </summary>
        private bool IsNullOrEmpty(object pObject)
        {
            if (pObject == null)
                return true;
            else
                return string.IsNullOrEmpty(pObject.ToString());
        }

        /// <summary>
        /// Validates every extra-product row with a positive ID, regardless of any selection. The
        /// checks run in the order description, unit price, max quantity, and the first failure
        /// switches to the extra-products tab.
        /// </summary>
        private bool checkProductFields()
        {
            int lProdID = -1;

            for (int i = 0; i < dataGridViewExtraProducts.RowCount; i++)
            {
                if (dataGridViewExtraProducts.Rows[i].Cells["ExtraProductID"].Value != null)
                {
                    lProdID = System.Convert.ToInt32(dataGridViewExtraProducts.Rows[i].Cells["ExtraProductID"].Value);
                    if (lProdID > 0)
                    {
                        if (IsNullOrEmpty(dataGridViewExtraProducts.Rows[i].Cells["ExtraDescription"].Value))
                        {
                            MessageBox.Show(this, "Enter a description for extra " + dataGridViewExtraProducts.Rows[i].Cells["ExtraProduct"].Value.ToString(), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tabControlInternet.SelectedTab = tabPageExtraProducts;
                            return false;
                        }
                        if (IsNullOrEmpty(dataGridViewExtraProducts.Rows[i].Cells["ExtraUnitPrice"].Value))
                        {
                            MessageBox.Show(this, "Enter unit price for extra " + dataGridViewExtraProducts.Rows[i].Cells["ExtraProduct"].Value.ToString(), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tabControlInternet.SelectedTab = tabPageExtraProducts;
                            return false;
                        }
                        // The price is parsed as a decimal, so a unit price of "0.00" passes the
                        // emptiness check but fails here with the same message.
                        if (System.Convert.ToDecimal(dataGridViewExtraProducts.Rows[i].Cells["ExtraUnitPrice"].Value) <= 0)
                        {
                            MessageBox.Show(this, "Enter unit price for extra " + dataGridViewExtraProducts.Rows[i].Cells["ExtraProduct"].Value.ToString(), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tabControlInternet.SelectedTab = tabPageExtraProducts;
                            return false;
                        }

                        if (IsNullOrEmpty(dataGridViewExtraProducts.Rows[i].Cells["ExtraMaxQty"].Value))
                        {
                            MessageBox.Show(this, "Enter max qty for extra " + dataGridViewExtraProducts.Rows[i].Cells["ExtraProduct"].Value.ToString(), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tabControlInternet.SelectedTab = tabPageExtraProducts;
                            return false;
                        }
                        if (System.Convert.ToInt32(dataGridViewExtraProducts.Rows[i].Cells["ExtraMaxQty"].Value) <= 0)
                        {
                            MessageBox.Show(this, "Enter max qty for extra " + dataGridViewExtraProducts.Rows[i].Cells["ExtraProduct"].Value.ToString(), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tabControlInternet.SelectedTab = tabPageExtraProducts;
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns one room type's settings as out values. It searches the setup grid for the first
        /// row whose ProductTypeID matches, and leaves the defaults in place when no row matches.
        /// </summary>
        private void getTypeInfo(int pProdTypeID, out int pMaxPax, out int pMaxPaxAdults, out int pMaxPaxChild1, out int pMaxPaxChild2, out int pMaxPaxChild3,
            out string pIntDesc, out DateTime pTime, out bool pAlwaysVisible, out string pChildPolicy, out System.Collections.Generic.List<SdlBase.SemperWCF.WebRoomType.RoomTypeFacility> pFacilities,
            out string pVideoLink)
        {
            // All outputs are set before the search, because C# requires every out parameter to be
            // assigned on each path. These values are also what the caller gets when nothing
            // matches.
            pMaxPax = 0;
            pMaxPaxAdults = 0;
            pMaxPaxChild1 = 0;
            pMaxPaxChild2 = 0;
            pMaxPaxChild3 = 0;
            pIntDesc = "";
            // The default display time is today's date at 06:00. A matching row with a TypeTime
            // value replaces it.
            pTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 06, 0, 0);
            pAlwaysVisible = false;
            pChildPolicy = "";
            pFacilities = new System.Collections.Generic.List<SdlBase.SemperWCF.WebRoomType.RoomTypeFacility>();
            pVideoLink = "";

            int lRoomType = -1;
            for (int i = 0; i < dataGridViewSetupRooms.RowCount; i++)
            {
                if (dataGridViewSetupRooms.Rows[i].Cells["ProductTypeID"].Value != null)
                {
                    lRoomType = System.Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["ProductTypeID"].Value);
                    if (lRoomType > 0)
                    {
                        if (pProdTypeID == lRoomType)
                        {
                            // Each cell is read only when it is non-null. A null MaxPaxChild2 cell
                            // therefore leaves that output at 0, while the other fields of the row
                            // are still taken.
                            if (dataGridViewSetupRooms.Rows[i].Cells["Description"].Value != null) pIntDesc = dataGridViewSetupRooms.Rows[i].Cells["Description"].Value.ToString();
                            if (dataGridViewSetupRooms.Rows[i].Cells["MaxPax"].Value != null) pMaxPax = System.Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["MaxPax"].Value);
                            if (dataGridViewSetupRooms.Rows[i].Cells["MaxPaxAdults"].Value != null) pMaxPaxAdults = System.Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["MaxPaxAdults"].Value);
                            if (dataGridViewSetupRooms.Rows[i].Cells["MaxPaxChild1"].Value != null) pMaxPaxChild1 = System.Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["MaxPaxChild1"].Value);
                            if (dataGridViewSetupRooms.Rows[i].Cells["MaxPaxChild2"].Value != null) pMaxPaxChild2 = System.Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["MaxPaxChild2"].Value);
                            if (dataGridViewSetupRooms.Rows[i].Cells["MaxPaxChild3"].Value != null) pMaxPaxChild3 = System.Convert.ToInt32(dataGridViewSetupRooms.Rows[i].Cells["MaxPaxChild3"].Value);
                            if (dataGridViewSetupRooms.Rows[i].Cells["TypeTime"].Value != null) pTime = System.Convert.ToDateTime(dataGridViewSetupRooms.Rows[i].Cells["TypeTime"].Value);
                            // The AlwaysVisible cell is unboxed directly as bool, so a non-null
                            // value in that cell must be a boxed bool.
                            if (dataGridViewSetupRooms.Rows[i].Cells["AlwaysVisible"].Value != null) pAlwaysVisible = (bool)dataGridViewSetupRooms.Rows[i].Cells["AlwaysVisible"].Value;
                            string lChildPolicy = "";
                            // Child policy and facilities are not read from the grid. They come
                            // from the web room type list, through a local that is passed by ref
                            // and then copied to the out parameter.
                            pFacilities = getRoomTypeFormInformation(pProdTypeID, ref lChildPolicy);
                            pChildPolicy = lChildPolicy;
                            if (dataGridViewSetupRooms.Rows[i].Cells["VideoLink"].Value != null) pVideoLink = dataGridViewSetupRooms.Rows[i].Cells["VideoLink"].Value.ToString();
                            // Returning here makes the first matching row the only one used, even
                            // if another row carries the same ProductTypeID.
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a room type in mWebRoomTypes, loading that list on first use. The first entry
        /// whose ProductTypeID matches supplies the facilities and child policy.
        /// </summary>
        private System.Collections.Generic.List<SdlBase.SemperWCF.WebRoomType.RoomTypeFacility> getRoomTypeFormInformation(int pProdTypeID, ref string childPolicy)
        {
            System.Collections.Generic.List<SdlBase.SemperWCF.WebRoomType.RoomTypeFacility> facilities = new System.Collections.Generic.List<SdlBase.SemperWCF.WebRoomType.RoomTypeFacility>();
            // The list is loaded only while it is null. Once loaded it is reused for every later
            // room type.
            if (mWebRoomTypes == null)
                loadRoomTypesFromWeb();

            // If loading leaves the list null, or no entry matches, an empty new list is returned
            // and childPolicy keeps the value the caller passed in.
            if (mWebRoomTypes != null)
            {
                foreach (SdlBase.SemperWCF.WebRoomType item in mWebRoomTypes)
                {
                    if (item.ProductTypeID == pProdTypeID)
                    {
                        childPolicy = item.ChildPolicy;
                        // The matching entry's own Facilities list is returned, not a fresh list
                        // built from it.
                        facilities = item.Facilities;
                        break;
                    }
                }
            }

            return facilities;
        }

        /// <summary>
        /// Removes all of the venue's rooms from the web side. It runs only with an internet
        /// connection, CRS sync enabled on the cached interfaces, and a Yes to the confirmation.
        /// </summary>
        private void buttonRemoveAllRooms_Click(object sender, EventArgs e)
        {
            if (!SdlBase.SdlDB.IsConnectedToInternet())
            {
                MessageBox.Show(this, SdlBase.SdlResources.getValue("strConnectInt"), SdlBase.SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (!SdlBase.SdlCache.Interfaces.CRSSync)
            {
                MessageBox.Show(this, SdlBase.SdlResources.getValue("strRegVenue"), SdlBase.SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show(this,
                        SdlBase.SdlResources.getValue("strRemAllRooms") + "\nThis will remove all rooms from all channels! \n\n Continue?",
                        "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // Controls are disabled for the two server calls and re-enabled at the end on both the
            // success and the failure path.
            doEnable(false);
            // The activity is logged before the removal is attempted, so the log entry is written
            // even when the removal fails.
            SdlBase.SdlDB.DBServer.AddActivity("User removed all rooms from internet",
                SdlBase.SemperWCF.Enums.ActivityCategory.InfoUpdate, -1, SdlBase.SdlCache.ActiveUserID);

            bool lErr = false;
            // Removal has two steps, and the channel step runs only if DeleteVenueRooms succeeds.
            // Rooms are reloaded and success is reported only when both steps return true; any
            // other outcome shows the not-removed warning.
            if (SdlBase.SdlDB.PMS2WEB.DeleteVenueRooms(SdlBase.SdlCache.ActiveVenueID))
            {
                if (SdlBase.SdlDB.PMS2WEB.RemoveWebRoomsFromChannel(SdlBase.SdlCache.ActiveVenueID, -1, -1, true, false))
                {
                    loadRooms();
                    MessageBox.Show(this, SdlBase.SdlResources.getValue("strRoomRemSucc"), SdlBase.SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    lErr = true;
                }
            }
            else
            {
                lErr = true;
            }

            if (lErr)
            {
                MessageBox.Show(this, SdlBase.SdlResources.getValue("strNotRemRooms"), SdlBase.SdlResources.getValue("strResult"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            doEnable(true);
        }

        /// <summary>
        /// Opens a fixed maps web page through Process.Start, which hands the address to the
        /// system's default handler.
        /// </summary>
        private void buttonGetGPS_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://maps.google.co.za/");
        }
    }
}
