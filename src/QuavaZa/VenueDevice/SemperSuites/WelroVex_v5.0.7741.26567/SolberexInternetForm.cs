/*
 * Handles the internet setup screen: specials, a photo gallery, room type editing and channel
 * rooms. Picking a template in listViewAvailSpecials decides whether the second value is typed or
 * picked as a date. The Add button then checks the values, fills in the template text and adds an
 * item to listViewActiveSpecials, with its data packed into the item's Tag. The gallery is a 4×4
 * image grid filled from SdlDB.DBServer; saving deletes the server's gallery images first and then
 * writes back every filled cell. The fields mIgnoreEvents, mImageCell, mDataGridView and
 * mWebRoomTypes hold state that these handlers share.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using SdlBase;
using SdlBase.SemperWCF;
using ShInterface;
using SuReports;
using ShMSOffice;

#endregion

namespace WelroVex
{
    public partial class SolberexInternetForm : FormTemplate
    {

        #region Specials
        /// <summary>
        /// Builds one active special from the selected template and the entered values, or shows a
        /// message and focuses the input at fault. The checks run in a fixed order (selection, Tag,
        /// value 1, value 2, type rules), so the user sees one message per click.
        /// </summary>
        private void buttonAddSpecial_Click(object sender, EventArgs e)
        {
            if (!(listViewAvailSpecials.SelectedItems.Count > 0))
            {
                MessageBox.Show(this, "First select a special !", "Semper",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                listViewAvailSpecials.Focus();
                return;
            }
            // A selected row without a Tag is treated like no selection, because the steps below
            // cast Tag to int.
            if (listViewAvailSpecials.SelectedItems[0].Tag == null)
            {
                MessageBox.Show(this, "First select a special !", "Semper",
               MessageBoxButtons.OK, MessageBoxIcon.Hand);
                listViewAvailSpecials.Focus();
                return;
            }

            if (string.IsNullOrEmpty(textBoxSpecialValue1.Text))
            {
                MessageBox.Show(this, "No Replacement Value 1 entered !", "Semper",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                textBoxSpecialValue1.Focus();
                textBoxSpecialValue1.SelectAll();
                return;
            }
            // Templates tagged 10, 11, 16 and 17 skip the empty check on value 2. The check is
            // also skipped whenever the date picker stands in for value 2, because that input
            // always has a value.
            int sTagID = (int)listViewAvailSpecials.SelectedItems[0].Tag;
            if (sTagID != 10 && sTagID != 11 && sTagID != 16 && sTagID != 17)
            {
                if (string.IsNullOrEmpty(textBoxSpecialValue2.Text) && !dateTimePickerSpecialValue2.Visible)
                {
                    MessageBox.Show(this, "No Replacement Value 2 entered !", "Semper",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    textBoxSpecialValue2.Focus();
                    textBoxSpecialValue2.SelectAll();
                    return;
                }
            }
            // An empty result means the values passed the type rules for this special.
            string rCheckTexts = checkSpecialReplacementTexts((int)listViewAvailSpecials.SelectedItems[0].Tag);
            if (!string.IsNullOrEmpty(rCheckTexts))
            {
                MessageBox.Show(this, rCheckTexts, "Semper",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Each message from checkSpecialReplacementTexts names "Value 1" or "Value 2", so
                // the digit's position decides which box gets focus. For example, "Replacement
                // Value 2 is not a Number!" contains no "1", so the search for "2" matches and
                // focus goes to value 2.
                if (rCheckTexts.ToUpper().IndexOf("1") > 0)
                {
                    textBoxSpecialValue1.Focus();
                    textBoxSpecialValue1.SelectAll();
                }
                else if (rCheckTexts.ToUpper().IndexOf("2") > 0)
                {
                    textBoxSpecialValue2.Focus();
                    textBoxSpecialValue2.SelectAll();
                }
                return;
            }
            string text;
            ListViewItem lvi;
            // Templates 16 and 17 use the named placeholders {0}, {d1} and {d2}, filled with
            // string.Replace, so the date range appears inside the text. Other templates use
            // string.Format with {0} and {1}, and the range is added after the text as " between
            // <start> and <end>".
            if ((int)listViewAvailSpecials.SelectedItems[0].Tag == 16 || (int)listViewAvailSpecials.SelectedItems[0].Tag == 17)
            {
                text = listViewAvailSpecials.SelectedItems[0].Text.Replace("{0}", textBoxSpecialValue1.Text)
                             .Replace("{d1}", dateTimePickerSpecialStart.Value.ToString("dd MMMM yyyy"))
                             .Replace("{d2}", dateTimePickerSpecialEnd.Value.ToString("dd MMMM yyyy"));
                lvi = new ListViewItem(text + 
                        (string.IsNullOrEmpty(textBoxSpecialVoucher.Text) ? "" : " - Voucher code: " + textBoxSpecialVoucher.Text));
            }
            else
            {
                // When the date picker replaces value 2, the date is inserted in yyyy/MM/dd form.
                // Otherwise the raw text of textBoxSpecialValue2 is used.
                text = string.Format(listViewAvailSpecials.SelectedItems[0].Text, textBoxSpecialValue1.Text,
                    dateTimePickerSpecialValue2.Visible ? dateTimePickerSpecialValue2.Value.ToString("yyyy/MM/dd") : textBoxSpecialValue2.Text);
                lvi = new ListViewItem(text + " between " + dateTimePickerSpecialStart.Value.ToString("dd MMMM yyyy") +
                                                    " and " + dateTimePickerSpecialEnd.Value.ToString("dd MMMM yyyy") + 
                    (string.IsNullOrEmpty(textBoxSpecialVoucher.Text) ? "" : " - Voucher code: " + textBoxSpecialVoucher.Text));
            }
            // Tag holds seven '|'-separated fields: template id, filled text, start date, end
            // date, value 1, value 2 and voucher. The start and end dates use the current
            // culture's short date format, while a picked value 2 uses yyyy/MM/dd.
            lvi.Tag = listViewAvailSpecials.SelectedItems[0].Tag?.ToString() + "|" + text + "|" +
                      dateTimePickerSpecialStart.Value.ToShortDateString() + "|" +
                      dateTimePickerSpecialEnd.Value.ToShortDateString() + "|" +
                      textBoxSpecialValue1.Text + "|" +
                      (dateTimePickerSpecialValue2.Visible ? 
                      dateTimePickerSpecialValue2.Value.ToString("yyyy/MM/dd") : textBoxSpecialValue2.Text) + "|" +
                      textBoxSpecialVoucher.Text;
            listViewActiveSpecials.Items.Add(lvi);
        }

        /// <summary>
        /// Maps the special's ID to an error code, then turns the code into a message. Code 1 means
        /// value 1 is not a number, 2 means value 2 is not a number, 3 means value 1 is numeric
        /// where text is expected, and 4 means value 2 is numeric where text is expected. Value 2
        /// is checked only if value 1 passes, so at most one message comes back. IDs not listed
        /// always return an empty string.
        /// </summary>
        private string checkSpecialReplacementTexts(int pSpecialID)
        {
            string rReturn = string.Empty;
            int whichO = 0;
            switch (pSpecialID)
            {
                case (int)ESpecialItems.Stay_Early_Stay_Late_Enjoy_Up_to_20_n20:
                case (int)ESpecialItems.Stay_Earlier_Stay_Later_Enjoy_Up_to_50_n50:
                    if (!isNumber(textBoxSpecialValue1.Text))
                    {
                        whichO = 1;
                    }
                    else if (!isNumber(textBoxSpecialValue2.Text))
                    {
                        whichO = 2;
                    }
                    break;
                case (int)ESpecialItems.Stay_early_enjoy_up_to_20c: 
                case (int)ESpecialItems.Stay_late_enjoy_up_to_20c: 
                    if (!isNumber(textBoxSpecialValue1.Text))
                    {
                        whichO = 1;
                    }
                    else if (!isNumber(textBoxSpecialValue2.Text))
                    {
                        whichO = 2;
                    }
                    break;
                // For this special, value 1 must be numeric and value 2 must not be, so "20" and
                // "weekend" pass while "20" and "5" give code 4.
                case (int)ESpecialItems.Choosing_Date1_Text_Enjoy20:
                    if (!isNumber(textBoxSpecialValue1.Text))
                    {
                        whichO = 1;
                    }
                    else if (isNumber(textBoxSpecialValue2.Text))
                    {
                        whichO = 4;
                    }
                    break;
                // Here only value 1 is checked and it must not parse as a number. Value 2 of the
                // cheapest room type special comes from the date picker and is not checked.
                case (int)ESpecialItems.Cheapest_Room_Type_Date_From_Until_in_Date_Range: 
                case (int)ESpecialItems.Voucher_English:
                    if (isNumber(textBoxSpecialValue1.Text))
                    {
                        whichO = 3;
                    }
                break;
                // All package specials need two numbers, and value 1 is checked first.
                case (int)ESpecialItems.Package_Dinner_Bed_And_Breakfast_Stay_X_Nights_Save_Y:
                case (int)ESpecialItems.Package_Breakfast_Stay_X_Nights_Save_Y:
                case (int)ESpecialItems.Package_Lunch_Stay_X_Nights_Save_Y:
                case (int)ESpecialItems.Package_Dinner_Stay_X_Nights_Save_Y: 
                case (int)ESpecialItems.Package_Meal_Plan_Stay_X_Nights_Save_Y:
                case (int)ESpecialItems.Package_SelfCategory_Stay_X_Nights_Save_Y:
                case (int)ESpecialItems.Package_DinnerBedBreakfast_Stay_X_Save_Y:
                    if (!isNumber(textBoxSpecialValue1.Text))
                    {
                        whichO = 1;
                    }
                    else if (!isNumber(textBoxSpecialValue2.Text))
                    {
                        whichO = 2;
                    }
                break;
                // These specials check only value 1. Value 2 is not checked here, and for the
                // voucher percentage it is disabled anyway.
                case (int)ESpecialItems.Replacement_Text_Value_1_Off_Regular_Rate:
                case (int)ESpecialItems.Replacement_Text_Value_1_All_Inclusive:
                case (int)ESpecialItems.Voucher_Percentage_Discount: 
                    if (!isNumber(textBoxSpecialValue1.Text))
                    {
                        whichO = 1;
                    }
                break;
            }
            switch (whichO)
            {
                case 1:
                    rReturn = "Replacement Value 1 is not a Number!";
                    break;
                case 2:
                    rReturn = "Replacement Value 2 is not a Number!";
                    break;
                case 3:
                    rReturn = "Replacement Value 1 is not Text!";
                    break;
                case 4:
                    rReturn = "Replacement Value 2 is not Text!";
                    break;
            }
            return rReturn;

        }

        /// <summary>
        /// Parses with the invariant culture and only a decimal point allowed. "12.5" and "3" count
        /// as numbers, but "-3", "1,000", " 5", "12,5", null and "" do not.
        /// </summary>
        private bool isNumber(string pCandidate)
        {
            double DummyOut = 0;
            if (!string.IsNullOrEmpty(pCandidate))
                if (double.TryParse(pCandidate, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out DummyOut))
                    return true;
            return false;
        }
        /// <summary>
        /// Keeps the special's date range at least one day long by moving the end. A start on or
        /// after the end sets the end to the day after the start, so equal dates move the end
        /// forward by one day.
        /// </summary>
        private void dateTimePickerSpecialStart_CloseUp(object sender, EventArgs e)
        {
            // While mIgnoreEvents is set, date changes made in code skip this adjustment.
            if (mIgnoreEvents) return;

            if (dateTimePickerSpecialStart.Value.Date >= dateTimePickerSpecialEnd.Value.Date)
                dateTimePickerSpecialEnd.Value = dateTimePickerSpecialStart.Value.Date.AddDays(1);
        }
        /// <summary>
        /// Same rule as the start handler but in the other direction: an end on or before the start
        /// sets the start to the day before the end.
        /// </summary>
        private void dateTimePickerSpecialEnd_CloseUp(object sender, EventArgs e)
        {
            if (mIgnoreEvents) return;

            if (dateTimePickerSpecialStart.Value.Date >= dateTimePickerSpecialEnd.Value.Date)
                dateTimePickerSpecialStart.Value = dateTimePickerSpecialEnd.Value.Date.AddDays(-1);
        }
        /// <summary>
        /// Removes only the first selected item, together with the packed record in its Tag.
        /// </summary>
        private void buttonRemoveSpecial_Click(object sender, EventArgs e)
        {
            if (!(listViewActiveSpecials.SelectedItems.Count > 0))
            {
                MessageBox.Show(this, "First select a special !", "Semper",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                listViewActiveSpecials.Focus();
                return;
            }
            listViewActiveSpecials.Items.Remove(listViewActiveSpecials.SelectedItems[0]);
        }
        #endregion
        #region Gallery
        /// <summary>
        /// Opens a preview for the grid and cell recorded in mDataGridView and mImageCell, and does
        /// nothing if either is unset. The grid's name decides the image column name passed on:
        /// "Image" for room types, "ExtraImage" for extra products, and "GalleryImageCol" for any
        /// other grid.
        /// </summary>
        private void PreviewMenuItem_Click(object sender, EventArgs e)
        {
            if (mImageCell == null) return;
            if (mDataGridView == null) return;
            if (mDataGridView.Name == dataGridViewSetupRooms.Name)
                previewImages(mDataGridView, mImageCell.RowIndex, "Image");
            else if (mDataGridView.Name == dataGridViewExtraProducts.Name)
                previewImages(mDataGridView, mImageCell.RowIndex, "ExtraImage");
            else
                previewImages(mDataGridView, mImageCell.RowIndex, "GalleryImageCol");
        }
        #endregion


        /// <summary>
        /// On any tab other than the first, columns 5 to 12 of the room setup grid are hidden when
        /// the venue type is "Activities" and shown for any other type. The room selection panel is
        /// also closed on these tabs.
        /// </summary>
        private void tabControlInternet_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlInternet.SelectedIndex > 0)
            {
                if (comboBoxVenueType.SelectedItem.ToString() == "Activities")
                {
                    dataGridViewSetupRooms.Columns[5].Visible = dataGridViewSetupRooms.Columns[6].Visible = dataGridViewSetupRooms.Columns[7].Visible = 
                        dataGridViewSetupRooms.Columns[8].Visible = dataGridViewSetupRooms.Columns[9].Visible = dataGridViewSetupRooms.Columns[10].Visible = 
                        dataGridViewSetupRooms.Columns[11].Visible = dataGridViewSetupRooms.Columns[12].Visible = false;
                }
                else
                {
                    dataGridViewSetupRooms.Columns[5].Visible = dataGridViewSetupRooms.Columns[6].Visible = dataGridViewSetupRooms.Columns[7].Visible =
                        dataGridViewSetupRooms.Columns[8].Visible = dataGridViewSetupRooms.Columns[9].Visible = dataGridViewSetupRooms.Columns[10].Visible =
                        dataGridViewSetupRooms.Columns[11].Visible = dataGridViewSetupRooms.Columns[12].Visible = true;
                }
                if (RoomSelectPanel.Visible)
                    RoomSelectPanel.Visible = false;
            }
        }

        /// <summary>
        /// Switches the value 2 input to match the chosen template. The cheapest room type special
        /// gets the date picker instead of the text box. The two voucher specials keep the text box
        /// but disable it, which matches checkSpecialReplacementTexts checking only value 1 for
        /// them.
        /// </summary>
        private void listViewAvailSpecials_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewAvailSpecials.SelectedItems.Count > 0)
            {
                if (Convert.ToInt32(listViewAvailSpecials.SelectedItems[0].Tag) == (int)ESpecialItems.Cheapest_Room_Type_Date_From_Until_in_Date_Range)
                {
                    dateTimePickerSpecialValue2.Visible = true;
                    textBoxSpecialValue2.Visible = false;
                    textBoxSpecialValue2.Enabled = true;
                    labelSpecialDate1.Text = labelSpecialDate2.Text = "Available Specials :";
                }
                else if (Convert.ToInt32(listViewAvailSpecials.SelectedItems[0].Tag) == (int)ESpecialItems.Voucher_Percentage_Discount ||
                         Convert.ToInt32(listViewAvailSpecials.SelectedItems[0].Tag) == (int)ESpecialItems.Voucher_English) 
                {
                    dateTimePickerSpecialValue2.Visible = false;
                    textBoxSpecialValue2.Visible = true;
                    textBoxSpecialValue2.Enabled = false;
                    labelSpecialDate1.Text = "D1 :";
                    labelSpecialDate2.Text = "D2 :";
                }
                else
                {
                    dateTimePickerSpecialValue2.Visible = false;
                    textBoxSpecialValue2.Visible = true;
                    textBoxSpecialValue2.Enabled = true;
                    labelSpecialDate1.Text = labelSpecialDate2.Text = "Available Specials :";
                }
            }
        }

        /// <summary>
        /// Closes the form as soon as it loads if SdlDB reports no internet connection.
        /// </summary>
        private void SolberexInternetForm_Load(object sender, EventArgs e)
        {
            if (!SdlDB.IsConnectedToInternet())
            {
                MessageBox.Show(this, SdlResources.getValue("strConnectInt"), SdlResources.getValue("strResult"),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
            }
        }

        /// <summary>
        /// Rebuilds the gallery as four image columns by four rows, each row 100 pixels high, and
        /// fills the cells from the server's list in reading order. Setting NullValue to null makes
        /// empty cells draw nothing instead of the image column's default placeholder icon.
        /// </summary>
        private void populateGallery()
        {
            dataGridViewGallery.Rows.Clear();
            dataGridViewGallery.AllowUserToAddRows = false;

            DataGridViewImageColumn c_ImCol1 = new DataGridViewImageColumn();
            c_ImCol1.Name = "GalleryImageCol1";
            c_ImCol1.Image = null;
            c_ImCol1.DefaultCellStyle.NullValue = null;
            dataGridViewGallery.Columns.Add(c_ImCol1);

            DataGridViewImageColumn c_ImCol2 = new DataGridViewImageColumn();
            c_ImCol2.Name = "GalleryImageCol2";
            c_ImCol1.Image = null;
            c_ImCol2.DefaultCellStyle.NullValue = null;
            dataGridViewGallery.Columns.Add(c_ImCol2);

            DataGridViewImageColumn c_ImCol3 = new DataGridViewImageColumn();
            c_ImCol3.Name = "GalleryImageCol3";
            c_ImCol1.Image = null;
            c_ImCol3.DefaultCellStyle.NullValue = null;
            dataGridViewGallery.Columns.Add(c_ImCol3);

            DataGridViewImageColumn c_ImCol4 = new DataGridViewImageColumn();
            c_ImCol4.Name = "GalleryImageCol4";
            c_ImCol1.Image = null;
            c_ImCol4.DefaultCellStyle.NullValue = null;
            dataGridViewGallery.Columns.Add(c_ImCol4);

            // Rows are added by hand because adding new rows by the user was switched off above,
            // which also caps the grid at 16 cells.
            for (int r = 0; r < 4; r++)
            {
                dataGridViewGallery.Rows.Add();
                dataGridViewGallery.Rows[r].Height = 100;
                dataGridViewGallery.Rows[r].DefaultCellStyle.NullValue = null;
            }

            List<SdlImage> mySImageS = SdlDB.DBServer.LoadGalleryImages();
            int rRow = 0;
            int rCol = 0;
            if (mySImageS != null)
            {
                foreach (SdlImage tSImage in mySImageS)
                {
                    // Moves to the next row after every fourth image. The fifth image goes to row
                    // 1, column 0, and the seventeenth stops the loop, so images past the
                    // sixteenth are not shown.
                    if (rCol == 4) { rRow++; rCol = 0; }
                    if (rRow >= dataGridViewGallery.RowCount) break;

                    dataGridViewGallery.Rows[rRow].Cells[rCol].Value = tSImage.Image;
                    // The cell's Tag keeps the loaded SdlImage next to the bitmap in Value.
                    dataGridViewGallery.Rows[rRow].Cells[rCol].Tag = tSImage;
                    rCol++;
                }
            }
        }

        /// <summary>
        /// Hands the clicked grid and cell coordinates to addImage unchanged, including the -1
        /// indexes of a header click.
        /// </summary>
        private void dataGridViewGallery_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.addImage((DataGridView)sender, e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Replaces the server's gallery: it first deletes all gallery images, then saves each
        /// non-empty cell as a new SdlImage marked as a gallery image. Cells are saved in reading
        /// order, and the SdlImage in each cell's Tag is not reused. Cell values are cast to
        /// Bitmap, so each filled cell must hold a Bitmap.
        /// </summary>
        private void saveGalleryImages()
        {
            SdlDB.DBServer.DeleteGalleryImages();
            SdlImage tSemperImage;
            for (int rRow = 0; rRow < dataGridViewGallery.RowCount; rRow++)
            {
                for (int rCol = 0; rCol < dataGridViewGallery.ColumnCount; rCol++)
                {
                    if (dataGridViewGallery.Rows[rRow].Cells[rCol].Value != null)
                    {
                        tSemperImage = new SdlImage();
                        tSemperImage.Image = (Bitmap)dataGridViewGallery.Rows[rRow].Cells[rCol].Value;
                        tSemperImage.IsGalleryImage = true;
                        SdlDB.DBServer.SaveImage(ref tSemperImage);
                    }
                }
            }
        }


        #region Rooms type Event Handlers

        /// <summary>
        /// Opens InternetRoomSetupForm for the first selected room type. The form is prefilled from
        /// getTypeInfo and the cached type name. On OK the child policy and facilities are written
        /// back to mWebRoomTypes, and the description to the grid.
        /// </summary>
        private void buttondataGridViewSetupRoomsChange_Click(object sender, EventArgs e)
        {
            if (dataGridViewSetupRooms.SelectedRows.Count < 1)
            {
                MessageBox.Show(this, "First Select a Room Type !", "Semper",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            int rtID = Convert.ToInt32(dataGridViewSetupRooms.Rows[dataGridViewSetupRooms.SelectedRows[0].Index].Cells["ProductTypeID"].Value);
            // A ProductTypeID below 1 (a blank cell converts to 0) stops the method without a
            // dialog.
            if (rtID < 1) return;
            int rMaxPax = 0;
            int rMaxPaxA = 0;
            int rMaxPaxM1 = 0;
            int rMaxPaxM2 = 0;
            int rMaxPaxM3 = 0;
            string rPTDescr = "";
            // These starting values are always replaced, because getTypeInfo must assign every out
            // parameter. They only satisfy the compiler.
            DateTime rDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 
                DateTime.Now.Day, 6, 0, 0);
            bool rAlwaysVisible = false;
            string rChildPolicy = "";
            string rVideoLink = "";

            List<WebRoomType.RoomTypeFacility> rPTFacilities = new List<WebRoomType.RoomTypeFacility>();

            WebRoomType myWebRoomType = new WebRoomType();
            myWebRoomType.ProductTypeID = rtID;
            myWebRoomType.ProductTypeName = SdlCache.GetProductTypeNameFromProductTypeID(myWebRoomType.ProductTypeID);

            getTypeInfo(myWebRoomType.ProductTypeID, out rMaxPax, out rMaxPaxA, out rMaxPaxM1, 
                        out rMaxPaxM2, out rMaxPaxM3, 
                        out rPTDescr,
                        out rDateTime, out rAlwaysVisible, out rChildPolicy, out rPTFacilities, out rVideoLink);

            myWebRoomType.MaxPax = rMaxPax;
            myWebRoomType.MaxPaxAdults = rMaxPaxA;
            myWebRoomType.MaxPaxChild1 = rMaxPaxM1;
            myWebRoomType.MaxPaxChild2 = rMaxPaxM2;
            myWebRoomType.MaxPaxChild3 = rMaxPaxM3;
            // Only hours and minutes of the display time are passed on, in 24-hour HH:mm form.
            myWebRoomType.DisplayTime = rDateTime.ToString("HH:mm");
            myWebRoomType.AlwaysVisible = rAlwaysVisible;
            myWebRoomType.ProductTypeDescription = rPTDescr;
            myWebRoomType.ChildPolicy = rChildPolicy;
            myWebRoomType.Facilities = rPTFacilities;
            myWebRoomType.VideoLink = rVideoLink;

            InternetRoomSetupForm f = new InternetRoomSetupForm(myWebRoomType);
            DialogResult rDR = DialogResult.None;
            rDR = f.ShowDialog(this);
            if (rDR != DialogResult.OK) return;
           
            // Only the first WebRoomType with the same ProductTypeID is updated, and only its
            // ChildPolicy and Facilities come from the dialog.
            if (mWebRoomTypes != null)
            {
                foreach (WebRoomType webrt in mWebRoomTypes)
                {
                    if (myWebRoomType.ProductTypeID == webrt.ProductTypeID)
                    {
                        webrt.ChildPolicy = f.ChildPolicy;
                        webrt.Facilities = f.SelectedFacilities;
                        break;
                    }
                }
            }
            // The grid is searched again by ProductTypeID, not by the selected index, and only the
            // first matching row gets the new description.
            for (int r = 0; r < dataGridViewSetupRooms.RowCount; r++)
            {
                rtID = Convert.ToInt32(dataGridViewSetupRooms.Rows[r].Cells["ProductTypeID"].Value);
                if (rtID == myWebRoomType.ProductTypeID)
                {
                    dataGridViewSetupRooms.Rows[r].Cells["Description"].Value = f.ProductTypeDescription;
                    break;
                }
            }

        }

        #endregion

        #region MarkUp 

        /// <summary>
        /// Hides the room selection panel; the tab handler above also hides it.
        /// </summary>
        private void CloseRoomsBtn_Click(object sender, EventArgs e)
        {
            RoomSelectPanel.Hide();
        }

        /// <summary>
        /// Asks for confirmation before removing every room from the selected channel. Answering
        /// anything but Yes stops the method, and a missing channel selection just leaves the name
        /// out of the question.
        /// </summary>
        private void buttonRemoveRoomsFromChannel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "This will remove all rooms from " + comboBoxRoomsChannel.SelectedItem?.ToString(), "Semper", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes) return;

            // On success the room list is reloaded before the result message, so the grid already
            // shows the change when the message appears.
            if(SdlDB.PMS2WEB.RemoveWebRoomsFromChannel(SdlCache.ActiveVenueID, getSelectedRoomsChannelID(), -1 ,false, true) )
            {
                loadRooms();
                MessageBox.Show(this, SdlResources.getValue("strRoomRemSucc"), SdlResources.getValue("strResult"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                MessageBox.Show(this, SdlResources.getValue("strNotRemRooms"), SdlResources.getValue("strResult"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

        }

        #endregion

    }
}
