/*
 * Lists the reservations arriving on a chosen date that are not yet checked in, checked out,
 * cancelled, marked no-show or inactive, and lets the user act on them. loadReservations fills the
 * list from the database and stores a reservation and contact ID pair in each row's Tag, which
 * every other handler reads back. Ticked rows drive the bulk actions (check-in, SMS, registration
 * forms, guest online accounts), while the single highlighted row drives opening a reservation and
 * cutting a key card. Two static events let an outside caller open a reservation and refresh its
 * calendar after this form changes data.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SdlBase.SemperWCF.Enums;
using SharedUtils;
using ShMSOffice;

namespace WelroVex
{
	public class SolberexQuickCheckIn : FormTemplate
	{
		private System.Windows.Forms.ListView ReservationListView;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Button CheckInButton;
		private System.Windows.Forms.ColumnHeader FoliocolumnHeader;
		private System.Windows.Forms.ColumnHeader RoomcolumnHeader;
		private System.Windows.Forms.ColumnHeader DepartcolumnHeader;
		private System.Windows.Forms.ColumnHeader NamescolumnHeader;
		private System.Windows.Forms.ColumnHeader GroupcolumnHeader;
		private System.Windows.Forms.Button OpenButton;
		private System.Windows.Forms.Button UnSelectButton;
		private System.Windows.Forms.Button SelectButton;
		private System.Windows.Forms.Button ArrDepButton;
        private System.Windows.Forms.Button SMSButton;
        private System.Windows.Forms.ColumnHeader ArrivecolumnHeader;
        private System.Windows.Forms.DateTimePicker dateTimePickerCheckIn;
        private System.Windows.Forms.CheckBox checkBoxAllGuests;
        private System.Windows.Forms.ColumnHeader RemarkscolumnHeader;
        private System.Windows.Forms.Button buttonCutKeycard;
        private SulEmailDisplayButton sulEmailDisplayButtonPrintReg;
        /// <summary>
        /// Read once when the form is created and passed to the key card interfaces in
        /// buttonCutKeycard_Click and doButtonsEnabled.
        /// </summary>
        private SdlVenueInfo mActiveVenue = SdlDB.DBServer.GetActiveVenue();
        private Button GOAActivationBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Static, so a handler is shared by every instance of this form; openRes does nothing
        /// while no handler is attached.
        /// </summary>
        public static event doubleClickFunc callerClickFunc = null;
        /// <summary>
        /// Raised after a check-in so a subscriber can redraw; also static and shared by all
        /// instances.
        /// </summary>
        public static event SolberexCalndrRefreshFunc callerRefreshFunc = null;

        public delegate void SolberexCalndrRefreshFunc();
        public delegate void doubleClickFunc(int reservationID);

        public SolberexQuickCheckIn()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Without an active database the form opens with an empty list and the buttons keep
            // their designer state.
            if (!SdlDB.Active)
                return;
			loadReservations();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexQuickCheckIn));
            this.ReservationListView = new System.Windows.Forms.ListView();
            this.FoliocolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.RoomcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.NamescolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.RemarkscolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.GroupcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ArrivecolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.DepartcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.CloseButton = new System.Windows.Forms.Button();
            this.CheckInButton = new System.Windows.Forms.Button();
            this.OpenButton = new System.Windows.Forms.Button();
            this.UnSelectButton = new System.Windows.Forms.Button();
            this.SelectButton = new System.Windows.Forms.Button();
            this.ArrDepButton = new System.Windows.Forms.Button();
            this.SMSButton = new System.Windows.Forms.Button();
            this.dateTimePickerCheckIn = new System.Windows.Forms.DateTimePicker();
            this.checkBoxAllGuests = new System.Windows.Forms.CheckBox();
            this.buttonCutKeycard = new System.Windows.Forms.Button();
            this.sulEmailDisplayButtonPrintReg = new SulEmailDisplayButton();
            this.GOAActivationBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ReservationListView
            // 
            this.ReservationListView.CheckBoxes = true;
            this.ReservationListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FoliocolumnHeader,
            this.RoomcolumnHeader,
            this.NamescolumnHeader,
            this.RemarkscolumnHeader,
            this.GroupcolumnHeader,
            this.ArrivecolumnHeader,
            this.DepartcolumnHeader});
            this.ReservationListView.FullRowSelect = true;
            this.ReservationListView.GridLines = true;
            this.ReservationListView.HideSelection = false;
            resources.ApplyResources(this.ReservationListView, "ReservationListView");
            this.ReservationListView.MultiSelect = false;
            this.ReservationListView.Name = "ReservationListView";
            this.ReservationListView.UseCompatibleStateImageBehavior = false;
            this.ReservationListView.View = System.Windows.Forms.View.Details;
            this.ReservationListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ReservationListView_ColumnClick);
            this.ReservationListView.SelectedIndexChanged += new System.EventHandler(this.ReservationListView_SelectedIndexChanged);
            this.ReservationListView.DoubleClick += new System.EventHandler(this.ReservationListView_DoubleClick);
            // 
            // FoliocolumnHeader
            // 
            resources.ApplyResources(this.FoliocolumnHeader, "FoliocolumnHeader");
            // 
            // RoomcolumnHeader
            // 
            resources.ApplyResources(this.RoomcolumnHeader, "RoomcolumnHeader");
            // 
            // NamescolumnHeader
            // 
            resources.ApplyResources(this.NamescolumnHeader, "NamescolumnHeader");
            // 
            // RemarkscolumnHeader
            // 
            resources.ApplyResources(this.RemarkscolumnHeader, "RemarkscolumnHeader");
            // 
            // GroupcolumnHeader
            // 
            resources.ApplyResources(this.GroupcolumnHeader, "GroupcolumnHeader");
            // 
            // ArrivecolumnHeader
            // 
            resources.ApplyResources(this.ArrivecolumnHeader, "ArrivecolumnHeader");
            // 
            // DepartcolumnHeader
            // 
            resources.ApplyResources(this.DepartcolumnHeader, "DepartcolumnHeader");
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // CheckInButton
            // 
            resources.ApplyResources(this.CheckInButton, "CheckInButton");
            this.CheckInButton.Name = "CheckInButton";
            this.CheckInButton.Click += new System.EventHandler(this.CheckInButton_Click);
            // 
            // OpenButton
            // 
            resources.ApplyResources(this.OpenButton, "OpenButton");
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // UnSelectButton
            // 
            resources.ApplyResources(this.UnSelectButton, "UnSelectButton");
            this.UnSelectButton.Name = "UnSelectButton";
            this.UnSelectButton.Click += new System.EventHandler(this.UnSelectButton_Click);
            // 
            // SelectButton
            // 
            resources.ApplyResources(this.SelectButton, "SelectButton");
            this.SelectButton.Name = "SelectButton";
            this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // ArrDepButton
            // 
            resources.ApplyResources(this.ArrDepButton, "ArrDepButton");
            this.ArrDepButton.Name = "ArrDepButton";
            this.ArrDepButton.Click += new System.EventHandler(this.ArrDepButton_Click);
            // 
            // SMSButton
            // 
            resources.ApplyResources(this.SMSButton, "SMSButton");
            this.SMSButton.Name = "SMSButton";
            this.SMSButton.Click += new System.EventHandler(this.SMSButton_Click);
            // 
            // dateTimePickerCheckIn
            // 
            resources.ApplyResources(this.dateTimePickerCheckIn, "dateTimePickerCheckIn");
            this.dateTimePickerCheckIn.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerCheckIn.Name = "dateTimePickerCheckIn";
            this.dateTimePickerCheckIn.ValueChanged += new System.EventHandler(this.dateTimePickerCheckIn_ValueChanged);
            // 
            // checkBoxAllGuests
            // 
            this.checkBoxAllGuests.Checked = true;
            this.checkBoxAllGuests.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxAllGuests, "checkBoxAllGuests");
            this.checkBoxAllGuests.Name = "checkBoxAllGuests";
            this.checkBoxAllGuests.UseVisualStyleBackColor = true;
            this.checkBoxAllGuests.CheckedChanged += new System.EventHandler(this.checkBoxAllGuests_CheckedChanged);
            // 
            // buttonCutKeycard
            // 
            resources.ApplyResources(this.buttonCutKeycard, "buttonCutKeycard");
            this.buttonCutKeycard.Name = "buttonCutKeycard";
            this.buttonCutKeycard.Click += new System.EventHandler(this.buttonCutKeycard_Click);
            // 
            // sulEmailDisplayButtonPrintReg
            // 
            this.sulEmailDisplayButtonPrintReg.ButtonEnabled = true;
            this.sulEmailDisplayButtonPrintReg.ButtonText = "Registration Forms";
            resources.ApplyResources(this.sulEmailDisplayButtonPrintReg, "sulEmailDisplayButtonPrintReg");
            this.sulEmailDisplayButtonPrintReg.Name = "sulEmailDisplayButtonPrintReg";
            this.sulEmailDisplayButtonPrintReg.RadioButton1Text = "Print";
            this.sulEmailDisplayButtonPrintReg.RadioButton2Text = "Display";
            this.sulEmailDisplayButtonPrintReg.evButtonClick += new SulEmailDisplayButton.delButtonClick(this.sulEmailDisplayButtonPrintReg_evButtonClick);
            // 
            // GOAActivationBtn
            // 
            this.GOAActivationBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.GOAActivationBtn, "GOAActivationBtn");
            this.GOAActivationBtn.Name = "GOAActivationBtn";
            this.GOAActivationBtn.Click += new System.EventHandler(this.GOAActivationBtn_Click);
            // 
            // SolberexQuickCheckIn
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.GOAActivationBtn);
            this.Controls.Add(this.sulEmailDisplayButtonPrintReg);
            this.Controls.Add(this.dateTimePickerCheckIn);
            this.Controls.Add(this.checkBoxAllGuests);
            this.Controls.Add(this.buttonCutKeycard);
            this.Controls.Add(this.SMSButton);
            this.Controls.Add(this.SelectButton);
            this.Controls.Add(this.ArrDepButton);
            this.Controls.Add(this.UnSelectButton);
            this.Controls.Add(this.OpenButton);
            this.Controls.Add(this.CheckInButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.ReservationListView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexQuickCheckIn";
            this.Load += new System.EventHandler(this.SolberexQuickCheckIn_Load);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Stored in each row's Tag. It is a struct, so assigning it to Tag boxes a copy, which is
        /// why loadReservations can reuse one variable for every row.
        /// </summary>
        private struct tagInfo
        {
            public int ContactID;
            public int ReservationID;
        }

        private void loadReservations()
        {
            tagInfo uId = new tagInfo();

            int reservationID = -1;
            int vacancyID = -1;
            int contactID = -1;
            string productString = "";
            string sqlSelect = "";

            if (!SdlDB.Active)
                return;
			try
			{
				// BeginUpdate stops the list redrawing once per added row; it is paired with
				// EndUpdate after the loop.
				ReservationListView.BeginUpdate();
				ReservationListView.Items.Clear();
                sqlSelect = "SELECT A.ReservationID,A.ProductID,C.ContactID,C.Firstname,C.Lastname,A.Remarks,A.GroupName,A.DateArrival,A.DateDepart FROM SdReservations A";
                // With all guests ticked, the join through the reservation-contact table yields
                // one row per guest, so a reservation with three guests appears three times with
                // the same folio. Unticked, each reservation appears once with its main contact.
                if (checkBoxAllGuests.Checked)
                    sqlSelect +=
                        " INNER JOIN SxReservationContacts X ON A.ReservationID = X.ReservationID INNER JOIN " + SdlCache.GetSharedTableName("SdContacts") +
                        " C ON X.ContactID = C.ContactID";
                else
                    sqlSelect += " INNER JOIN " + SdlCache.GetSharedTableName("SdContacts") + " C ON A.ContactID=C.ContactID";
                // Only the arrival date is passed as a parameter; the status and flag values are
                // built into the SQL text from enum values and SdlDB.SQLBoolean.
                sqlSelect += " WHERE A.DateArrival=@DateArrival" +
                " AND A.ReservationStatusID<>" + ((int)SdhReservation.Status.CHECKEDIN).ToString() +
                " AND A.ReservationStatusID<>" + ((int)SdhReservation.Status.CHECKEDOUT).ToString() +
                " AND A.ReservationStatusID<>" + ((int)SdhReservation.Status.CANCELED).ToString() +
                " AND A.NoShow=" + SdlDB.SQLBoolean(false) +
                " AND A.IsActive=" + SdlDB.SQLBoolean(true);

                List<DBParam> collectionOfParams = new List<DBParam>();

                // Date drops the time part so the value compares to the stored arrival date alone;
                // the picker's time of day has no effect.
                collectionOfParams.Add(new DBParam() { Name = "@DateArrival", DBType = DbType.DateTime, Value = dateTimePickerCheckIn.Value.Date });
                
                DataTable resListTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(sqlSelect, collectionOfParams));
				foreach (DataRow myRow in resListTable.Rows)
				{
					// Column positions follow the SELECT order: 0 reservation, 1 product, 2
					// contact, 3 and 4 first and last name, 5 remarks, 6 group, 7 arrival, 8
					// departure.
					reservationID = Convert.ToInt32(myRow[0]);
					ListViewItem listItem = new ListViewItem(reservationID.ToString());
					vacancyID = SdlDB.SQLGetId(myRow[1]);
                    contactID = SdlDB.SQLGetId(myRow[2]);
					// The product shows as "name - description" from the cache, keyed by the
					// product ID in column 1.
					productString = SdlCache.GetProductName(vacancyID)  + " - " +  SdlCache.GetProductDescription(vacancyID);
					listItem.SubItems.Add(productString);
                    listItem.SubItems.Add(SdlDB.SQLGetString(myRow[3]) + " " + SdlDB.SQLGetString(myRow[4]));
                    listItem.SubItems.Add(SdlDB.SQLGetString(myRow[5]));
                    listItem.SubItems.Add(SdlDB.SQLGetString(myRow[6])); // GroupName
                    // The sub-item order must match the column headers (folio, room, names,
                    // remarks, group, arrive, depart), since ReservationListView_ColumnClick picks
                    // its sort type by column index.
                    listItem.SubItems.Add(SdlDB.SQLGetDateTime(myRow[7]).ToShortDateString());// DateArrival
                    listItem.SubItems.Add(SdlDB.SQLGetDateTime(myRow[8]).ToShortDateString());// DateDepart
					uId.ReservationID = reservationID;	    
					uId.ContactID = contactID;
					listItem.Tag = uId;
					ReservationListView.Items.Add(listItem);
				}
				ReservationListView.EndUpdate();
                // Called after every reload so the buttons match the new, empty selection.
                doButtonsEnabled();
			}
			catch (Exception ex)
			{
				// Wraps any load or database error, keeping the original as the inner exception.
				throw new Exception("Could not load reservations", ex);	
			}
		}

		/// <summary>
		/// Checks in every ticked reservation once, even when all-guests mode shows it on several
		/// rows.
		/// </summary>
		private void CheckInButton_Click(object sender, System.EventArgs e)
		{
			List<int> lIds = new List<int>();		
			for(int x=0;x<ReservationListView.CheckedItems.Count;x++)
			{
				tagInfo tInfo = (tagInfo)ReservationListView.CheckedItems[x].Tag;
				// Non-positive IDs are skipped.
				if(tInfo.ReservationID > 0)
				{
                    if (lIds.Contains(tInfo.ReservationID)) continue;
					lIds.Add(tInfo.ReservationID);
				}
            }
            foreach (int idx in lIds)
            {
                SdhReservation res = SdlDB.DBServer.LoadReservation1(idx);
                if (res != null)
                {
                    // The activity log entry is written only when the status change reports
                    // success.
                    if (SulReservationStatus.ChangeReservationStatus(ref res, (int)SdhReservation.Status.CHECKEDIN))
                        SdlDB.DBServer.AddActivity("User checked in reservation # : " + res.ReservationID.ToString(), ActivityCategory.SYSTEM, res.ReservationID, SdlCache.ActiveUserID);
                }
            }
            // The reload drops the newly checked-in reservations, because the query excludes that
            // status.
            loadReservations();
            if (callerRefreshFunc != null)
                callerRefreshFunc();
        }

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
            // The repaint flag is cleared only while Close runs and is set again afterwards.
            SdlDB.RepaintCalendar = false;
			this.Close();
            SdlDB.RepaintCalendar = true;
		}

		/// <summary>
		/// Opens the highlighted reservation through the external handler. MultiSelect is off, so
		/// index 0 is the only selected row.
		/// </summary>
		private void openRes()
		{
            if (callerClickFunc == null)
                return;
            if (ReservationListView.SelectedItems != null && ReservationListView.SelectedItems.Count > 0)
            {
                tagInfo uId = (tagInfo)ReservationListView.SelectedItems[0].Tag;
                if (uId.ReservationID > 0)
                {
                    callerClickFunc(uId.ReservationID);
                    // Brings the named transaction form to the front after the handler returns.
                    SdlDB.BringFormToFront("SolberexTransSkin1");
                    loadReservations();//After return from the Transaction Form, re-load reservations cause they might be changed
                }
			}
		}
		private void OpenButton_Click(object sender, System.EventArgs e)
		{
			openRes();
		}

		/// <summary>
		/// Select and Unselect change the tick boxes that the bulk actions read, not the
		/// highlighted row.
		/// </summary>
		private void SelectButton_Click(object sender, System.EventArgs e)
		{
			for(int x=0;x<ReservationListView.Items.Count;x++)
			{
				ReservationListView.Items[x].Checked = true;
			}
		}

		private void UnSelectButton_Click(object sender, System.EventArgs e)
		{
			for(int x=0;x<ReservationListView.Items.Count;x++)
			{
				ReservationListView.Items[x].Checked = false;
			}
		}

		private void ArrDepButton_Click(object sender, System.EventArgs e)
		{
			SuReports.SolberexHouseList h = new SuReports.SolberexHouseList(SuReports.SolberexHouseList.ReportName.ARRIVEDEPART);
			h.ShowDialog(this);
		}

		private void ReservationListView_DoubleClick(object sender, System.EventArgs e)
		{
			openRes();
		}

		private void SolberexQuickCheckIn_Load(object sender, EventArgs e)
		{
			// Closes the form during Load if the active user lacks the numbered right checked
			// here.
			if ( ! SdlCache.ActiveUserMayExecute(302,this) )
				Close();
		}

		private void SMSButton_Click(object sender, EventArgs e)
		{
            // With nothing ticked no SMS form opens. In all-guests mode every ticked guest row
            // adds its own contact.
            if (ReservationListView.CheckedItems.Count > 0)
            {
                SulSendSMS frmSMS = new SulSendSMS();
                for (int x = 0; x < ReservationListView.CheckedItems.Count; x++)
                {
                    tagInfo tInfo = (tagInfo)ReservationListView.CheckedItems[x].Tag;
                    frmSMS.AddContact(tInfo.ContactID);
                }
                frmSMS.loadContacts();
                frmSMS.ShowDialog(this);
            }
 
		}

        private void dateTimePickerCheckIn_ValueChanged(object sender, EventArgs e)
        {
            loadReservations();
        }

        private void ReservationListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            doButtonsEnabled();
        }

        private void checkBoxAllGuests_CheckedChanged(object sender, EventArgs e)
        {
            loadReservations();
        }

        /// <summary>
        /// With the column order above, clicking column 0 sorts numerically, columns 5 and 6 sort
        /// as dates, and the rest sort as text.
        /// </summary>
        private void ReservationListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Get data type for sorting
            SulListViewSorterClass.dataType sortType = SulListViewSorterClass.dataType.text;
            // Folio is numeric
            if (e.Column == 0)
                sortType = SulListViewSorterClass.dataType.integer;
            // Date columns
            if (e.Column == 5 || e.Column == 6)
                sortType = SulListViewSorterClass.dataType.dateTime;

            // Sort the list
            SulListViewSorterClass.SortListView(sender, e.Column, sortType);
        }

        private void buttonCutKeycard_Click(object sender, EventArgs e)
        {
            if (ReservationListView.SelectedItems != null && ReservationListView.SelectedItems.Count > 0)
            {
                tagInfo tInfo = (tagInfo)ReservationListView.SelectedItems[0].Tag;
                if (tInfo.ReservationID > 0)
                {
                    // When the interface setting blocks cards for unpaid accounts, any positive
                    // balance stops here with a warning and no card is cut.
                    if (SdlCache.Interfaces.PreventNonZeroCutCard && SdlDB.DBServer.CalculateReservationBalance(tInfo.ReservationID) > 0)
                    {
                        MessageBox.Show("Guest must not have an outstanding balance on account. Please collect payment from guest before cutting the room key", "",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The wait cursor shows while the provider call runs, and the old cursor is
                    // put back after the switch.
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    // The configured provider decides which interface cuts the card; a provider
                    // value with no case does nothing.
                    switch (SdlCache.Interfaces.KeyCardProvider)
                    {
                        case (int)SignalType.SALTO: // Salto
                            SolberexVingCardInterface.SolberexSaltoCardInterface.CheckInGuest(tInfo.ReservationID, mActiveVenue);
                            break;
                        case (int)SignalType.VING: // Ving
                            SolberexVingCardInterface.SolberexVingCardInterface.CheckInGuest(tInfo.ReservationID, mActiveVenue);
                            break;
                        case (int)SignalType.ADEL: // Adel Persona (CheckIn Guest)
                            SolberexVingCardInterface.SolberexAdelCardInterface.CheckInGuest(tInfo.ReservationID, mActiveVenue);
                            break;
                        case (int)SignalType.MIWA: // Miwa (CheckIn Guest)
                            SolberexVingCardInterface.Miwa.CheckInGuest(tInfo.ReservationID, mActiveVenue);
                            break;
                        case (int)SignalType.HOTELTRONIX: // HotelTronix
                            SolberexVingCardInterface.HotelTronix.CheckInGuest(tInfo.ReservationID, mActiveVenue);
                            break;
                    }
                    Cursor.Current = oldCursor;
                }
            }
        }

        /// <summary>
        /// Open and key card need exactly one highlighted row; key card also needs key cards active
        /// for the venue. The online account button follows only the venue setting, whatever is
        /// selected.
        /// </summary>
        private void doButtonsEnabled()
        {
            OpenButton.Enabled = ReservationListView.SelectedItems.Count == 1;
            buttonCutKeycard.Enabled = ReservationListView.SelectedItems.Count == 1 
                && SolberexVingCardInterface.SolberexVingCardInterface.KeyCardActive(mActiveVenue);
            GOAActivationBtn.Enabled = SdlCache.ActiveVenueAllowGOA;

        }

        /// <summary>
        /// IsRadioButton1 is true when the first option, labelled Print, is chosen. The last
        /// constructor argument is therefore true for Display.
        /// </summary>
        private void sulEmailDisplayButtonPrintReg_evButtonClick(bool IsRadioButton1)
        {
            // The button and Close stay disabled while the documents are created, so neither can
            // be clicked until the loop finishes.
            sulEmailDisplayButtonPrintReg.ButtonEnabled = false;
            CloseButton.Enabled = false;
            for (int x = 0; x < ReservationListView.CheckedItems.Count; x++)
            {
                tagInfo tInfo = (tagInfo)ReservationListView.CheckedItems[x].Tag;
                if (tInfo.ReservationID > 0)
                {
                    // One document is made for each ticked row with a positive reservation ID, so
                    // in all-guests mode each ticked guest gets a form.
                    SulWordApplication sulWord = new SulWordApplication(tInfo.ReservationID, tInfo.ContactID,
                                                    "General_Registration form.doc", false, !IsRadioButton1);
                }
            }
            sulEmailDisplayButtonPrintReg.ButtonEnabled = true;
            CloseButton.Enabled = true;
        }

        private void GOAActivationBtn_Click(object sender, EventArgs e)
        {
            // Repeats the venue check from doButtonsEnabled in case the handler runs while the
            // venue does not allow online accounts.
            if (!SdlCache.ActiveVenueAllowGOA)
                return;

            if (ReservationListView.CheckedItems.Count <= 0)
            {
                MessageBox.Show("Please select at least one guest.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The two lists are deduplicated separately, so the link between a reservation and its
            // contact is not kept; the dialog receives only the two ID sets.
            List<int> reservationIds = new List<int>();
            List<int> contactIds = new List<int>();


            //collect the unique (reservationid, contactid) associations
            foreach (ListViewItem item in ReservationListView.CheckedItems)
            {
                if (item.Tag == null)
                    continue;

                tagInfo info = (tagInfo)item.Tag;
                // Rows missing either ID are left out of both lists.
                if (info.ReservationID <= 0 || info.ContactID <= 0)
                    continue;

                if (!reservationIds.Contains(info.ReservationID))
                    reservationIds.Add(info.ReservationID);

                if (!contactIds.Contains(info.ContactID))
                    contactIds.Add(info.ContactID);
            }

            SolberexGuestOnlineAccount goa = new SolberexGuestOnlineAccount(reservationIds,contactIds);
            goa.ShowDialog(this);
        }

	}
}
