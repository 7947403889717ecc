/*
 * Shows one web room type for editing and hands the edited values back through its properties. The
 * constructor copies floor size, smoking flag and bed setups from the passed WebRoomType, fetches
 * the full facility list from the database server, then fills the text boxes, the facility check
 * list and the bed grid. On Save, the floor size is parsed and the bed grid is checked row by row,
 * when the room type allows bed setups; any failure shows a message and keeps the dialog open.
 * Otherwise the results are stored and DialogResult is set to OK, so the caller should read the
 * properties only after an OK result.
 */
#region using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SdlBase;
using System.Windows.Forms;
using SdlBase.SemperWCF;
using System.Linq;
#endregion

namespace WelroVex
{	
	public partial class InternetRoomSetupForm : FormTemplate
	{
		/// <summary>
		/// These five fields are static, so every instance of the form shares them and they keep
		/// their values after a dialog closes; a caller reading them sees whatever the last
		/// constructor or Save wrote.
		/// </summary>
		private static List<WebRoomType.RoomTypeFacility> mFacilities = null;
        private static List<WebRoomType.RoomTypeFacility> mSelectedFacilities = null;
        private static List<WebRoomType.RoomTypeBedSetup> mRoomTypeSetup = null;
        private static bool mSmoking;
        private static double mFloorSize;

		/// <summary>
		/// Set only by the constructor once the database is active; every populate and validate
		/// method reads from it.
		/// </summary>
		private SdlBase.SemperWCF.WebRoomType mRoomType = null;
		/// <summary>
		/// These two start empty and are filled only by Save, not from the room type, so they stay
		/// empty after Close.
		/// </summary>
		private string mProductTypeDescription = "";
        private string mChildPolicy = "";

		public string ProductTypeDescription { 
			get { return this.mProductTypeDescription; } 
			set { this.mProductTypeDescription = value; } 
		}

        public string ChildPolicy
        {
            get { return this.mChildPolicy; }
            set { this.mChildPolicy = value; }
        }

		public List<WebRoomType.RoomTypeFacility> Facilities {
			get { return mFacilities; }
			set {
				mFacilities = value;
			}
		}
        
		/// <summary>
		/// Filled only by Save from the checked facilities; until then it keeps any earlier
		/// instance's value.
		/// </summary>
		public List<WebRoomType.RoomTypeFacility> SelectedFacilities
        {
            get { return mSelectedFacilities; }
            set
            {
                mSelectedFacilities = value;
            }
        }

        /// <summary>
        /// Loaded from the room type's BedSetups in the constructor; replaced by Save only when the
        /// room type allows bed setups, otherwise left as loaded.
        /// </summary>
        public List<WebRoomType.RoomTypeBedSetup> RoomTypeSetup
        {
            get { return mRoomTypeSetup; }
            set
            {
                mRoomTypeSetup = value;
            }
        }

        public bool Smoking
        {
            get { return mSmoking; }
            set
            {
                mSmoking = value;
            }
        }

        public double FloorSize
        {
            get { return mFloorSize; }
            set
            {
                mFloorSize = value;
            }
        }

		public InternetRoomSetupForm(SdlBase.SemperWCF.WebRoomType pRoomType)
		{
			InitializeComponent();

			// With no active database the form opens with empty fields and mRoomType stays null.
			if (!SdlBase.SdlDB.Active) return;

			this.mRoomType = pRoomType;
			mRoomTypeSetup = mRoomType.BedSetups;
            mFloorSize = mRoomType.FloorSize;
            this.textBoxSize.Text = mFloorSize.ToString();
            this.checkBoxSmoking.Checked = mSmoking = this.mRoomType.Smoking;
            // Must be loaded before populateDataFields, whose populateFacilitiesView builds the
            // check list from this list.
            mFacilities = SdlBase.SdlDB.DBServer.GetAllRoomTypeFacilities();

            this.populateDataFields();
            this.populateDataGridView();

		}

		private void populateDataFields()
		{
			this.textBoxRoomType.Text = mRoomType.ProductTypeName;
			this.richTextBoxDescription.Text = mRoomType.ProductTypeDescription;
			this.richTextBoxChildrenPolicy.Text = mRoomType.ChildPolicy;
			this.populateFacilitiesView();
		}

        private void populateDataGridView()
        {
            // Disabling the buttons leaves an empty grid, and Save then skips reading it, so the
            // loaded setups pass through unchanged.
            dataGridViewSetupBeds.Rows.Clear();

            if (!canUploadBedSetups(mRoomType.BookingComRoomTypeID)) {
                buttonAddBedSetup.Enabled = buttonRemoveBedSetup.Enabled = false;
            }
            else if (mRoomTypeSetup != null && mRoomTypeSetup.Count > 0) {

                for (int i=0; i < mRoomTypeSetup.Count; i++) {
                    // Only setups for this product type are shown, so setups for other product
                    // types never appear in the grid.
                    if (mRoomTypeSetup[i].ProductTypeID == mRoomType.ProductTypeID) {
                        this.dataGridViewSetupBeds.Rows.Add(new object[] {
							mRoomTypeSetup[i].Description,
							mRoomTypeSetup[i].Pax,
							mRoomTypeSetup[i].Quantity,
                            mRoomTypeSetup[i].SubRoomNo,
                            mRoomTypeSetup[i].SubRoomType,
                            mRoomTypeSetup[i].PrivateBathroom == true? "Yes" : "No",
						});
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for IDs 1, 5, 27, 28, 29, 31 and 32; every other value, including 0 or
        /// a negative, returns false.
        /// </summary>
        static bool canUploadBedSetups(int bookingComRoomTypeID)
        {
            switch (bookingComRoomTypeID) {
                case 1:
                case 5:
                case 27:
                case 28:
                case 29:
                case 31:
                case 32:
                    return true;    
                default:
                    break;
            }
            return false;
        }
       
        /// <summary>
        /// Adds one entry per known facility and checks it when the room type has a facility with
        /// the same ID; because the list is Sorted, display order follows the descriptions, not
        /// mFacilities.
        /// </summary>
        private void populateFacilitiesView()
        {
            if (mFacilities == null)
                return;

            bool boolSelected;
            foreach (WebRoomType.RoomTypeFacility facility in mFacilities)
            {
                boolSelected = false;
                if (mRoomType.Facilities != null)
                {
                    if (mRoomType.Facilities.Count > 0)
                    {
                        foreach (WebRoomType.RoomTypeFacility f in mRoomType.Facilities)
                        {
                            if (f.RoomTypeFacilityID == facility.RoomTypeFacilityID)
                            {
                                boolSelected = true;
                                break;
                            }
                        }
                    }
                }

                this.checkedListBoxFacilities.Items.Add(facility.Description, boolSelected ? CheckState.Checked : CheckState.Unchecked);
            }
        }

        /// <summary>
        /// Maps each checked description back to the first facility with an equal Description, so
        /// two facilities sharing a description both come back as the first one. If mFacilities is
        /// null nothing was added to the list, so the loops never run and an empty list is
        /// returned.
        /// </summary>
        private List<WebRoomType.RoomTypeFacility> getSelectedFacilities()
        {
            List<WebRoomType.RoomTypeFacility> f = new List<WebRoomType.RoomTypeFacility>();

            if (checkedListBoxFacilities.CheckedItems.Count > 0)
            {
                for (int i = 0; i < checkedListBoxFacilities.CheckedItems.Count; i++)
                {
                    for (int j = 0; j < mFacilities.Count; j++)
                    {
                        if (mFacilities[j].Description == checkedListBoxFacilities.CheckedItems[i].ToString())
                        {
                            f.Add(mFacilities[j]);
                            break;
                        }
                    }
                }
            }

            return f;
        }

        /// <summary>
        /// Grid columns are read by index: 0 bed, 1 persons, 2 quantity, 3 sub room number, 4 sub
        /// room type, 5 private bathroom. The first invalid row returns null with pErrorMessage
        /// set. An empty grid gives an empty list and an empty message.
        /// </summary>
        private List<WebRoomType.RoomTypeBedSetup> getRoomTypeBedSetups(out string pErrorMessage)
        {
            WebRoomType.RoomTypeBedSetup b;
            List<WebRoomType.RoomTypeBedSetup> lstRoomTypeBedSetup = new List<WebRoomType.RoomTypeBedSetup>();
            pErrorMessage = string.Empty;
            int qty;
            try 
            {
                if (dataGridViewSetupBeds.Rows != null )
                {
                    if (dataGridViewSetupBeds.Rows.Count > 0)
                    {
                       for (int i = 0; i < dataGridViewSetupBeds.Rows.Count; i++)
                        {
                            b = new WebRoomType.RoomTypeBedSetup();
                            b.ProductTypeID = mRoomType.ProductTypeID;
                            // A new row from Add holds "" here, so it fails with the sub room type
                            // message until a type is chosen.
                            if (dataGridViewSetupBeds.Rows[i].Cells[4].Value != null && !string.IsNullOrEmpty(dataGridViewSetupBeds.Rows[i].Cells[4].Value.ToString()))
                                b.SubRoomType = dataGridViewSetupBeds.Rows[i].Cells[4].Value.ToString();
                            else
                            {
                                pErrorMessage += "Specify sub room type for all room setups";
                                return null;
                            }
                            int pax;
                            // if bathroom then description and occupancy are not required
                            if (b.SubRoomType == "Bathroom")
                            {
                                b.Pax = 0;
                                b.Description = string.Empty;
                            }
                            else // description and occupancy required for bedroom and living room
                            {
                                if (dataGridViewSetupBeds.Rows[i].Cells[0].Value != null && !string.IsNullOrEmpty(dataGridViewSetupBeds.Rows[i].Cells[0].Value.ToString()))
                                    b.Description = dataGridViewSetupBeds.Rows[i].Cells[0].Value.ToString();
                                else
                                {
                                    pErrorMessage += "bed type not specified for " + b.SubRoomType;
                                    return null;
                                }
                               
                                // Persons must parse as an int; zero and negatives are accepted.
                                if (dataGridViewSetupBeds.Rows[i].Cells[1].Value != null && !string.IsNullOrEmpty(dataGridViewSetupBeds.Rows[i].Cells[1].Value.ToString())
                                        && int.TryParse(dataGridViewSetupBeds.Rows[i].Cells[1].Value.ToString(), out pax))
                                    b.Pax = pax;
                                else
                                {
                                    pErrorMessage += "occupancy  not specified for " + b.SubRoomType;
                                    return null;
                                }
                            }

                            if (dataGridViewSetupBeds.Rows[i].Cells[2].Value != null && !string.IsNullOrEmpty(dataGridViewSetupBeds.Rows[i].Cells[2].Value.ToString())
                                && Int32.TryParse(dataGridViewSetupBeds.Rows[i].Cells[2].Value.ToString(), out qty))
                                b.Quantity = qty;
                            else
                            {
                                pErrorMessage += "quantity not specified for " + b.SubRoomType;
                                return null;
                            }

                            // Only null is rejected, so the "" that Add puts in this cell passes
                            // as an empty sub room number.
                            if (dataGridViewSetupBeds.Rows[i].Cells[3].Value != null)
                                b.SubRoomNo = dataGridViewSetupBeds.Rows[i].Cells[3].Value.ToString();
                            else
                            {
                                pErrorMessage += "Sub room numbers  not specified for " + b.SubRoomType;
                                return null;
                            }
                            b.PrivateBathroom = dataGridViewSetupBeds.Rows[i].Cells[5].Value == null? false : dataGridViewSetupBeds.Rows[i].Cells[5].Value.ToString() == "Yes";

                            lstRoomTypeBedSetup.Add(b);
                        }

                        // Every pair of rows with the same sub room number must share a type: rows
                        // with number "1" as Bedroom and "1" as Living room return null with "sub
                        // room types does not match for sub room 1". Comparing a row with itself
                        // always matches.
                        if (lstRoomTypeBedSetup != null && lstRoomTypeBedSetup.Count > 0)
                        {
                            for (int i = 0; i < lstRoomTypeBedSetup.Count; i++)
                            {
                                for (int j = 0; j < lstRoomTypeBedSetup.Count; j++)
                                {
                                    if (lstRoomTypeBedSetup[i].SubRoomNo == lstRoomTypeBedSetup[j].SubRoomNo)
                                    {
                                        if (lstRoomTypeBedSetup[i].SubRoomType != lstRoomTypeBedSetup[j].SubRoomType)
                                        {
                                            pErrorMessage += "sub room types does not match for sub room " + lstRoomTypeBedSetup[i].SubRoomNo;
                                            return null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After a logged exception the rows built so far are returned and pErrorMessage
                // stays empty, so Save treats the result as valid.
                SdlDB.WriteLog(ex);
            }

            return lstRoomTypeBedSetup;
        }
		
        void buttonSave_Click(Object sender, EventArgs e)
        {
            string itemErrorMessage = string.Empty;

            // TryParse writes straight into the static field, which becomes 0 when the text does
            // not parse.
            if (!double.TryParse(textBoxSize.Text, out mFloorSize)) {
                MessageBox.Show("Enter a valid value for room FloorSize", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Without bed-setup support the grid is not read, itemErrorMessage stays empty and
            // mRoomTypeSetup keeps its loaded value.
            if (canUploadBedSetups(mRoomType.BookingComRoomTypeID))
                mRoomTypeSetup = this.getRoomTypeBedSetups(out itemErrorMessage);
            if (!string.IsNullOrEmpty(itemErrorMessage))
            {
                MessageBox.Show(itemErrorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            mProductTypeDescription = this.richTextBoxDescription.Text.Trim();
            mChildPolicy = this.richTextBoxChildrenPolicy.Text.Trim();
            mSelectedFacilities = this.getSelectedFacilities();
            mSmoking = checkBoxSmoking.Checked;

            // Setting OK is the signal that the properties now hold the edited values.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void buttonClose_Click(Object sender, EventArgs e)
        {
            // close the window
            this.Close();
        }

        private void buttonUnCheckAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.checkedListBoxFacilities.Items.Count; i++)
            {
                this.checkedListBoxFacilities.SetItemCheckState(i, CheckState.Unchecked);
            }
        }

        private void buttonAddBedSetup_Click(object sender, EventArgs e)
        {
            // The defaults leave columns 0 to 4 empty and set private bathroom to "No"; Save
            // rejects the row until sub room type and quantity are filled, and bed and persons too
            // for non-bathroom rows.
            dataGridViewSetupBeds.Rows.Add(new object[] { "", "", "", "", "", "No"});
        }

        private void buttonRemoveBedSetup_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewSetupBeds.Rows == null || dataGridViewSetupBeds.Rows.Count < 1)
                {
                    MessageBox.Show(this, "No bed setups to remove !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // SelectedRows counts only whole selected rows, so a selected cell alone gives
                // this message.
                if (dataGridViewSetupBeds.SelectedRows.Count < 1)
                {
                    MessageBox.Show(this, "First Select a bed setup !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Removing a row also removes it from SelectedRows, so walking from the end keeps
                // the remaining indexes valid.
                for (int i = dataGridViewSetupBeds.SelectedRows.Count - 1; i >= 0; i--)
                    dataGridViewSetupBeds.Rows.Remove(dataGridViewSetupBeds.SelectedRows[i]);
               
            }
            catch (Exception ex)
            {
                SdlDB.WriteLog(ex);
            }
        }
    }
}
