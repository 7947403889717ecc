/*
 * Creates a new reservation by copying guest, agent, rate and text fields from an existing one
 * onto new dates and a room the user picks from those free on those dates. The source is either
 * loaded by ID or passed in as an object. On load the dates default to today and tomorrow, with
 * mIgnore set so the change handlers do nothing. After that, editing either date or the nights box
 * keeps all three in step and reloads the free rooms. OK saves the copy, logs it, raises
 * callerOpenResFunc with the new ID and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;


namespace WelroVex 
{
	/// <summary>
	/// Summary description for SulCopyRes.
	/// </summary>
	public class SulCopyRes : FormTemplate
    {
        public delegate void openResFunc(int reservationID);
        /// <summary>
        /// Static, so a subscriber hears about copies made from any instance of this form; it is
        /// raised only after a successful save.
        /// </summary>
        public static event openResFunc callerOpenResFunc = null;
		
        SdlBase.SemperWCF.SdhReservation mRes = null;
        /// <summary>
        /// True only while Load sets the starting values, so the three change handlers return at
        /// once instead of checking dates and reloading rooms for each assignment.
        /// </summary>
        bool mIgnore = false;

		private System.ComponentModel.IContainer components = null;

		private SulOkCancel CopyResSulOkCancel;
		private System.Windows.Forms.DateTimePicker DepTimePicker;
		private System.Windows.Forms.DateTimePicker ArrTimePicker;
		private System.Windows.Forms.Label NightsLabel;
		private System.Windows.Forms.Label DepLabel;
		private System.Windows.Forms.TextBox NightsTextBox;
		private System.Windows.Forms.Label ArrLabel;
		private System.Windows.Forms.ListView AvailProductsListView;
		private System.Windows.Forms.ColumnHeader columnProducts;
		private System.Windows.Forms.GroupBox RoomsGroupBox;

		public SulCopyRes(int pResID, SdlBase.SemperWCF.SdhReservation pRes)
		{
			InitializeComponent();

			// The OK/Cancel control reports its clicks through these two delegates, not through
			// button Click events.
			CopyResSulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(CopyResSulOkCancel_mOKFunc);
			CopyResSulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(CopyResSulOkCancel_mCancelFunc);

			// A positive ID wins: the reservation is loaded from the server and pRes is ignored.
			// Otherwise pRes is used, and if it is null, Load closes the form.
			if (pResID > 0) 
                mRes = SdlBase.SdlDB.DBServer.LoadReservation1(pResID);
			else
				mRes = pRes;
		}

		private void CopyResSulOkCancel_mCancelFunc()
		{
			this.Close();
		}

		private void CopyResSulOkCancel_mOKFunc()
		{
			// Pressing OK with no room selected does nothing.
			if (AvailProductsListView.SelectedItems != null && AvailProductsListView.SelectedItems.Count > 0)
			{
				// The copy is built on the object LoadReservation returns and then filled from
				// mRes field by field; its own ID comes back from SaveReservation.
				var res = SdlDB.DBServer.LoadReservation();

                res.ProductID = (int)AvailProductsListView.SelectedItems[0].Tag;
				res.DateArrival = ArrTimePicker.Value;
				res.DateDeparture = DepTimePicker.Value;
				res.ETA = mRes.ETA;
				res.ETD = mRes.ETD;
				res.Adults = mRes.Adults;
				res.Child1 = mRes.Child1; 
				res.Child2 = mRes.Child2;
				res.Child3 = mRes.Child3;
				res.ResTypeID= mRes.ResTypeID;
				res.ResReasonID = mRes.ResReasonID;
				res.ReferalID = mRes.ReferalID;
            	res.IsTentative = mRes.IsTentative;
				res.Voucher = mRes.Voucher;
				res.ContactID = mRes.ContactID;
				res.OtherAccID = mRes.OtherAccID;
				res.BookedByContactID = mRes.BookedByContactID;
				res.AgentID = mRes.AgentID;
				res.AgentID2 = mRes.AgentID2;
				res.AgentAsked = mRes.AgentAsked;
				res.PaymentContactID = mRes.PaymentContactID;
				res.MarketCatID = mRes.MarketCatID;
				res.UserText1 = mRes.UserText1;
				res.ReservationText3ID = mRes.ReservationText3ID;
				res.UserText3 = mRes.UserText3;
				res.IntTourOperatorID = mRes.IntTourOperatorID;
                res.InterNationalGroundHandler = mRes.InterNationalGroundHandler;
				res.Remarks = mRes.Remarks;
				// Each source contact is attached through the server, with res passed by
				// reference.
				foreach(SdlBase.SemperWCF.SdlContact aContact in mRes.Contacts) 
                    SdlDB.DBServer.AddContact1(ref res, aContact.ContactID, aContact.HaveAccount);
				res.RateNameID = mRes.RateNameID;
				
				res.CRSFolio = -1;
				bool sameGroup = false;
				// Joining the same group is offered only when the source belongs to a group and is
				// not tied to a conference (ConfResID <= 0); answering No leaves the copy outside
				// the group.
				if (mRes.GroupReservationFolio > 0 && mRes.ConfResID <= 0)
				{
					if (MessageBox.Show(this, "Would you like to add this reservation to the same group?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						sameGroup = true;
						res.GroupReservationFolio = mRes.GroupReservationFolio;
						res.GroupName = mRes.GroupName;
						// A copy of the master group reservation is not made a master itself: it
						// becomes Unconfirmed. Any other status is copied as it is.
						if (mRes.ReservationStatusID == (int)SdlBase.SemperWCF.Enums.ReservationStatuses.MasterGroup) res.ReservationStatusID = (int)SdlBase.SemperWCF.Enums.ReservationStatuses.Unconfirmed; else res.ReservationStatusID = mRes.ReservationStatusID;
                        // In the same group, a copy with RateNameID 1 shares the source's custom
                        // rate record.
                        if (res.RateNameID == 1) res.CustomRateID = mRes.CustomRateID;
					}
				} // end if (mRes.GroupReservationFolio > 0 && mRes.ConfResID <= 0)
				// Otherwise, for RateNameID 1, the source's custom rates are loaded, their ID set
				// to -1 and saved. The ID that SaveCustomRates writes back is used, so the copy
				// has its own rate record rather than the source's.
				if (!sameGroup && res.RateNameID == 1)
				{
                    var cr = SdlDB.DBServer.LoadCustomRates(mRes.CustomRateID);
					cr.CustomRateID = -1;
                    SdlDB.DBServer.SaveCustomRates(ref cr);
					res.CustomRateID = cr.CustomRateID;
				}


				if (SdlDB.DBServer.SaveReservation(ref res, SdlCache.ActiveUserID))
				{
					SdlDB.DBServer.AddActivity("User copied from reservation folio(" + mRes.ReservationID.ToString() + ") to reservation folio(" + res.ReservationID.ToString() + ")", SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, res.ReservationID, SdlCache.ActiveUserID);
					// Close is a separate statement on the same line, so the form closes whether
					// or not anyone has subscribed to the event.
					if (callerOpenResFunc != null) callerOpenResFunc(res.ReservationID); this.Close();
				}
				else 
				{
					// On a failed save the form stays open with its choices intact.
					MessageBox.Show(this, "Reservation could not be saved !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		} // end private void CopyResSulOkCancel_mOKFunc()

		/// <summary>
		/// Lists each product whose count from CountReservationsOnAllProducts is 0 for the picked
		/// dates, is active and not hidden, has a 24-hour type, and whose type is a Rooms type at
		/// the active venue. Counts are matched to SdlCache.Products by index, so both lists must
		/// share order; extra counts are skipped. A null result leaves the list as it was. Errors
		/// are logged and rethrown; otherwise it returns true.
		/// </summary>
		private bool loadRooms()
		{
			int productID = -1;
			var retval = true;

			try
			{
				System.Collections.Generic.List<int> availRoomsArray;
				if ((availRoomsArray = SdlDB.DBServer.CountReservationsOnAllProducts(ArrTimePicker.Value, DepTimePicker.Value, "", "", -1)) != null)
				{
					AvailProductsListView.BeginUpdate();
					AvailProductsListView.Items.Clear();
					for (int count = 0; count < availRoomsArray.Count; count++)
					{
						if (count >= SdlCache.Products.Count) continue;

						if (availRoomsArray[count] == 0)
						{
							if (SdlCache.Products[count].IsActive && !SdlCache.Products[count].IsHidden)
							{
								if (SdlCache.GetProductType(SdlCache.Products[count].ProductTypeID).Is24Hours)
								{
									productID = SdlCache.Products[count].ProductID;
									// Finds the product's type by ID and stops at the first match,
									// whether or not it qualifies.
									foreach(SdlBase.SemperWCF.SdhProductType aPT in SdlCache.ProductTypes)
									{
										if (aPT.ProductTypeID == SdlCache.Products[count].ProductTypeID)
										{
											if (aPT.ProductTypeType == SdlBase.SemperWCF.Enums.ProductTypeTypes.Rooms && aPT.VenueID == SdlCache.ActiveVenueID)
											{
												var item = new ListViewItem(SdlCache.GetProductName(productID) + " - " + SdlCache.GetProductDescription(productID));
												item.Tag = productID;
												AvailProductsListView.Items.Add(item);
											}
											break;
										}
									}
								}
							}
						}
					}

					// When nothing qualifies, a single message row with no Tag is shown and the
					// list is disabled so that row can't be picked as a room.
					if (AvailProductsListView.Items.Count == 0)
					{
						AvailProductsListView.Enabled = false;
						AvailProductsListView.Items.Add("There are no rooms available for the selected dates !");
					}
					else
					{
						AvailProductsListView.Enabled = true;
					}
					AvailProductsListView.EndUpdate();
				}
			}
			catch(Exception ee)
			{
				SdlDB.WriteLog(ee, SdlDB.LogType.Always);
				throw ee;
			}//try{}
			return retval;
		}

		#region display Functions
		/// <summary>
		/// Arrival date for a book is always less than the Departure and also the Dep Date is more than the Arr Date
		/// </summary>
		public void CheckDates()
		{
			// Example: arrival and departure both 10 May. The first test moves departure to 11
			// May, so the second test finds nothing to do. Setting a picker here raises its
			// ValueChanged handler, which checks the dates and reloads the rooms once more.
			if (ArrTimePicker.Value >= DepTimePicker.Value)
			{
				DepTimePicker.Value =  ArrTimePicker.Value.AddDays(1);
			}
			if (DepTimePicker.Value <= ArrTimePicker.Value)
			{
				ArrTimePicker.Value = DepTimePicker.Value.AddDays(-1);
			}	
		}

		#region controlling methods

		private void ArrTimePicker_ValueChanged(object sender, System.EventArgs e)
		{
			if (mIgnore) return;
			CheckDates();
			// Whole days between the pickers, e.g. 10 May to 13 May gives 3. Setting the text
			// raises NightsTextBox_TextChanged, which sets departure back to arrival plus that
			// number.
			NightsTextBox.Text = (DepTimePicker.Value - ArrTimePicker.Value).Days.ToString();
			loadRooms();
		}

		private void DepTimePicker_ValueChanged(object sender, System.EventArgs e)
		{
			if (mIgnore) return;
			CheckDates();
			NightsTextBox.Text = (DepTimePicker.Value - ArrTimePicker.Value).Days.ToString();
			loadRooms();
		}


		private void NightsTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (mIgnore) return;
			// check whether it is a number
			bool isnumber = true;
			char[] ch;
			// check for number
			ch = NightsTextBox.Text.ToCharArray();
			// Empty text passes this check; changeNights deals with the empty case.
			for (int i=0;i<ch.Length;i++)
			{
				if (!Char.IsNumber(ch[i]))
				{
					isnumber = false;
					break;
				}
			}

			if (isnumber)	changeNights();
		}

		
		/// <summary>
		/// changes the no: of nights in the reservation;
		/// then change the departure date
		/// </summary>
		private void changeNights()
		{
			int Nights = 0;
			// An empty box is refilled with the current day count, which raises TextChanged again
			// with a valid number.
			if (NightsTextBox.Text.Trim() == "") 
			{
				Nights =  (DepTimePicker.Value - ArrTimePicker.Value).Days;
				NightsTextBox.Text = Nights.ToString();
			}
			else if (Convert.ToInt32(NightsTextBox.Text.Trim()) < 0) 
			{
				Nights =  (DepTimePicker.Value - ArrTimePicker.Value).Days;
				NightsTextBox.Text = Nights.ToString();
			}
		
			// Example: arrival 10 May and box "4" give departure 14 May, which raises
			// DepTimePicker_ValueChanged. A "0" makes departure equal arrival, and CheckDates then
			// moves it to the next day.
			DepTimePicker.Value = ArrTimePicker.Value.AddDays(Convert.ToDouble(NightsTextBox.Text));
		}

		#endregion

		#endregion // display functions

		private void SulCopyRes_Load(object sender, System.EventArgs e)
		{
			// Close does not return from this method, so the lines below still run after either
			// Close call.
			if (!SdlCache.ActiveUserMayExecute(517, this)) Close();

			if (mRes==null) Close();

			// Starting values are set with the handlers silenced, then nights is filled directly:
			// today to tomorrow gives "1".
			mIgnore = true;
			ArrTimePicker.Value = DateTime.Today;
			DepTimePicker.Value = DateTime.Today.AddDays(1);
            NightsTextBox.Text = (DepTimePicker.Value - ArrTimePicker.Value).Days.ToString();
			mIgnore = false;

			// A single room load once all three starting values are in place.
			loadRooms();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		
		#region designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CopyResSulOkCancel = new SulOkCancel();
			this.DepTimePicker = new System.Windows.Forms.DateTimePicker();
			this.ArrTimePicker = new System.Windows.Forms.DateTimePicker();
			this.NightsLabel = new System.Windows.Forms.Label();
			this.DepLabel = new System.Windows.Forms.Label();
			this.NightsTextBox = new System.Windows.Forms.TextBox();
			this.ArrLabel = new System.Windows.Forms.Label();
			this.AvailProductsListView = new System.Windows.Forms.ListView();
			this.columnProducts = new System.Windows.Forms.ColumnHeader();
			this.RoomsGroupBox = new System.Windows.Forms.GroupBox();
			this.RoomsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// CopyResSulOkCancel
			// 
			this.CopyResSulOkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CopyResSulOkCancel.Changed = false;
			this.CopyResSulOkCancel.Location = new System.Drawing.Point(319, 557);
			this.CopyResSulOkCancel.Name = "CopyResSulOkCancel";
			this.CopyResSulOkCancel.Size = new System.Drawing.Size(170, 25);
			this.CopyResSulOkCancel.TabIndex = 5;
			// 
			// DepTimePicker
			// 
			this.DepTimePicker.CustomFormat = "dd MMMM yy";
			this.DepTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.DepTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DepTimePicker.Location = new System.Drawing.Point(106, 46);
			this.DepTimePicker.Name = "DepTimePicker";
			this.DepTimePicker.Size = new System.Drawing.Size(118, 20);
			this.DepTimePicker.TabIndex = 3;
			this.DepTimePicker.Value = new System.DateTime(2004, 5, 1, 0, 0, 0, 0);
			this.DepTimePicker.ValueChanged += new System.EventHandler(this.DepTimePicker_ValueChanged);
			// 
			// ArrTimePicker
			// 
			this.ArrTimePicker.CustomFormat = "dd MMMM yy";
			this.ArrTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.ArrTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ArrTimePicker.Location = new System.Drawing.Point(106, 20);
			this.ArrTimePicker.Name = "ArrTimePicker";
			this.ArrTimePicker.Size = new System.Drawing.Size(118, 20);
			this.ArrTimePicker.TabIndex = 1;
			this.ArrTimePicker.Value = new System.DateTime(2004, 4, 30, 0, 0, 0, 0);
			this.ArrTimePicker.ValueChanged += new System.EventHandler(this.ArrTimePicker_ValueChanged);
			// 
			// NightsLabel
			// 
			this.NightsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.NightsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.NightsLabel.Location = new System.Drawing.Point(244, 19);
			this.NightsLabel.Name = "NightsLabel";
			this.NightsLabel.Size = new System.Drawing.Size(50, 20);
			this.NightsLabel.TabIndex = 231;
			this.NightsLabel.Text = "Nights :";
			this.NightsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DepLabel
			// 
			this.DepLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.DepLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.DepLabel.Location = new System.Drawing.Point(10, 46);
			this.DepLabel.Name = "DepLabel";
			this.DepLabel.Size = new System.Drawing.Size(90, 20);
			this.DepLabel.TabIndex = 230;
			this.DepLabel.Text = "Departure Date :";
			this.DepLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// NightsTextBox
			// 
			this.NightsTextBox.Location = new System.Drawing.Point(300, 20);
			this.NightsTextBox.Name = "NightsTextBox";
			this.NightsTextBox.Size = new System.Drawing.Size(55, 20);
			this.NightsTextBox.TabIndex = 2;
			this.NightsTextBox.TextChanged += new System.EventHandler(this.NightsTextBox_TextChanged);
			// 
			// ArrLabel
			// 
			this.ArrLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.ArrLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ArrLabel.Location = new System.Drawing.Point(10, 20);
			this.ArrLabel.Name = "ArrLabel";
			this.ArrLabel.Size = new System.Drawing.Size(90, 20);
			this.ArrLabel.TabIndex = 229;
			this.ArrLabel.Text = "Arrival Date :";
			this.ArrLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AvailProductsListView
			// 
			this.AvailProductsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.AvailProductsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									 this.columnProducts});
			this.AvailProductsListView.FullRowSelect = true;
			this.AvailProductsListView.Location = new System.Drawing.Point(13, 70);
			this.AvailProductsListView.MultiSelect = false;
			this.AvailProductsListView.Name = "AvailProductsListView";
			this.AvailProductsListView.Size = new System.Drawing.Size(452, 456);
			this.AvailProductsListView.TabIndex = 4;
			this.AvailProductsListView.UseCompatibleStateImageBehavior = false;
			this.AvailProductsListView.View = System.Windows.Forms.View.Details;
			// 
			// columnProducts
			// 
			this.columnProducts.Text = "Available Products";
			this.columnProducts.Width = 408;
			// 
			// RoomsGroupBox
			// 
			this.RoomsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.RoomsGroupBox.Controls.Add(this.AvailProductsListView);
			this.RoomsGroupBox.Controls.Add(this.ArrLabel);
			this.RoomsGroupBox.Controls.Add(this.NightsTextBox);
			this.RoomsGroupBox.Controls.Add(this.DepLabel);
			this.RoomsGroupBox.Controls.Add(this.NightsLabel);
			this.RoomsGroupBox.Controls.Add(this.ArrTimePicker);
			this.RoomsGroupBox.Controls.Add(this.DepTimePicker);
			this.RoomsGroupBox.Location = new System.Drawing.Point(12, 12);
			this.RoomsGroupBox.Name = "RoomsGroupBox";
			this.RoomsGroupBox.Size = new System.Drawing.Size(477, 539);
			this.RoomsGroupBox.TabIndex = 0;
			this.RoomsGroupBox.TabStop = false;
			this.RoomsGroupBox.Text = "Select the dates and room(s)";
			// 
			// SulCopyRes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(501, 594);
			this.Controls.Add(this.RoomsGroupBox);
			this.Controls.Add(this.CopyResSulOkCancel);
			this.MinimumSize = new System.Drawing.Size(407, 263);
			this.Name = "SulCopyRes";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Copy Reservation";
			this.Load += new System.EventHandler(this.SulCopyRes_Load);
			this.RoomsGroupBox.ResumeLayout(false);
			this.RoomsGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
