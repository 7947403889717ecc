/*
 * Shows two lists of contacts whose birthday or anniversary falls between two dates picked in the
 * current year. From either list the user can open the selected contact, start an email to them or
 * send them an SMS. loadBirthdays and loadAnniversaries each run a parameterized query through
 * SdlDB.DBServer and refill their ListView, tagging each row with its ContactID. The constructor
 * runs both loaders once, and each date picker's ValueChanged handler runs both again. The action
 * buttons read the focused row's Tag and pass the ID to openContact, emailContact or smsContact,
 * taking message texts from the active venue fetched when the form is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using SdlBase;
using SharedUtils;
using WelroVex;
using SuReports;


namespace WelroVex {
	/// <summary>
	/// Fixed dialog built on the shared FormTemplate; both ListViews use the same seven columns:
	/// name, date, years since that date, email, red flag, last arrival, active reservation count.
	/// </summary>
	public class SolberexReminders : SdlBase.FormTemplate {
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button BirthdayOpenButton;
		private System.Windows.Forms.Button BirthdayEmailButton;
		private System.Windows.Forms.ListView AnniversaryListView;
		private System.Windows.Forms.Button AnniversaryOpenButton;
		private System.Windows.Forms.Button AnniversaryEmailButton;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.DateTimePicker DateTimePickerStartDate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button BirthdaySMSButton;
		private System.Windows.Forms.Button AnniversarySMSButton;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker DateTimePickerEndDate;
		/// <summary>
		/// Fetched from the server when the form instance is created, before the constructor body
		/// runs; the email and SMS handlers read its message and subject texts.
		/// </summary>
		private SdlBase.SemperWCF.SdlVenueInfo mActiveVenue = SdlBase.SdlDB.DBServer.GetActiveVenue();
		private System.Windows.Forms.Button buttonReport;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ListView BirthdayListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SolberexReminders() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Without an active database the form opens with empty lists; InitializeComponent must
            // run first because the loaders read the date pickers and write the list views.
            if (!SdlDB.Active) return;
			loadBirthdays();
			loadAnniversaries();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Managed components are released only when disposing is true; base.Dispose runs in
			// both cases.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexReminders));
			this.BirthdayOpenButton = new System.Windows.Forms.Button();
			this.BirthdayEmailButton = new System.Windows.Forms.Button();
			this.AnniversaryListView = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.AnniversaryOpenButton = new System.Windows.Forms.Button();
			this.AnniversaryEmailButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.DateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.BirthdaySMSButton = new System.Windows.Forms.Button();
			this.AnniversarySMSButton = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.DateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
			this.buttonReport = new System.Windows.Forms.Button();
			this.BirthdayListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// BirthdayOpenButton
			// 
			resources.ApplyResources(this.BirthdayOpenButton, "BirthdayOpenButton");
			this.BirthdayOpenButton.Name = "BirthdayOpenButton";
			this.BirthdayOpenButton.Click += new System.EventHandler(this.BirthdayOpenButton_Click);
			// 
			// BirthdayEmailButton
			// 
			resources.ApplyResources(this.BirthdayEmailButton, "BirthdayEmailButton");
			this.BirthdayEmailButton.Name = "BirthdayEmailButton";
			this.BirthdayEmailButton.Click += new System.EventHandler(this.BirthdayEmailButton_Click);
			// 
			// AnniversaryListView
			// 
			resources.ApplyResources(this.AnniversaryListView, "AnniversaryListView");
			this.AnniversaryListView.AllowColumnReorder = true;
			this.AnniversaryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader14,
            this.columnHeader9,
            this.columnHeader4,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12});
			this.AnniversaryListView.FullRowSelect = true;
			this.AnniversaryListView.GridLines = true;
			this.AnniversaryListView.HideSelection = false;
			this.AnniversaryListView.MultiSelect = false;
			this.AnniversaryListView.Name = "AnniversaryListView";
			this.AnniversaryListView.UseCompatibleStateImageBehavior = false;
			this.AnniversaryListView.View = System.Windows.Forms.View.Details;
			this.AnniversaryListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.AnniversaryListView_ColumnClick);
			this.AnniversaryListView.SelectedIndexChanged += new System.EventHandler(this.AnniversaryListView_SelectedIndexChanged);
			this.AnniversaryListView.DoubleClick += new System.EventHandler(this.AnniversaryListView_DoubleClick);
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader14
			// 
			resources.ApplyResources(this.columnHeader14, "columnHeader14");
			// 
			// columnHeader9
			// 
			resources.ApplyResources(this.columnHeader9, "columnHeader9");
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// columnHeader10
			// 
			resources.ApplyResources(this.columnHeader10, "columnHeader10");
			// 
			// columnHeader11
			// 
			resources.ApplyResources(this.columnHeader11, "columnHeader11");
			// 
			// columnHeader12
			// 
			resources.ApplyResources(this.columnHeader12, "columnHeader12");
			// 
			// AnniversaryOpenButton
			// 
			resources.ApplyResources(this.AnniversaryOpenButton, "AnniversaryOpenButton");
			this.AnniversaryOpenButton.Name = "AnniversaryOpenButton";
			this.AnniversaryOpenButton.Click += new System.EventHandler(this.AnniversaryOpenButton_Click);
			// 
			// AnniversaryEmailButton
			// 
			resources.ApplyResources(this.AnniversaryEmailButton, "AnniversaryEmailButton");
			this.AnniversaryEmailButton.Name = "AnniversaryEmailButton";
			this.AnniversaryEmailButton.Click += new System.EventHandler(this.AnniversaryEmailButton_Click);
			// 
			// CloseButton
			// 
			resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// DateTimePickerStartDate
			// 
			resources.ApplyResources(this.DateTimePickerStartDate, "DateTimePickerStartDate");
			this.DateTimePickerStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DateTimePickerStartDate.Name = "DateTimePickerStartDate";
			this.DateTimePickerStartDate.ValueChanged += new System.EventHandler(this.SelectedDateTimePicker_ValueChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// BirthdaySMSButton
			// 
			resources.ApplyResources(this.BirthdaySMSButton, "BirthdaySMSButton");
			this.BirthdaySMSButton.Name = "BirthdaySMSButton";
			this.BirthdaySMSButton.Click += new System.EventHandler(this.BirthdaySMSButton_Click);
			// 
			// AnniversarySMSButton
			// 
			resources.ApplyResources(this.AnniversarySMSButton, "AnniversarySMSButton");
			this.AnniversarySMSButton.Name = "AnniversarySMSButton";
			this.AnniversarySMSButton.Click += new System.EventHandler(this.AnniversarySMSButton_Click);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// DateTimePickerEndDate
			// 
			resources.ApplyResources(this.DateTimePickerEndDate, "DateTimePickerEndDate");
			this.DateTimePickerEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DateTimePickerEndDate.Name = "DateTimePickerEndDate";
			this.DateTimePickerEndDate.ValueChanged += new System.EventHandler(this.dateTimePickerEndDate_ValueChanged);
			// 
			// buttonReport
			// 
			resources.ApplyResources(this.buttonReport, "buttonReport");
			this.buttonReport.Name = "buttonReport";
			this.buttonReport.UseVisualStyleBackColor = true;
			this.buttonReport.Click += new System.EventHandler(this.buttonReport_Click);
			// 
			// BirthdayListView
			// 
			resources.ApplyResources(this.BirthdayListView, "BirthdayListView");
			this.BirthdayListView.AllowColumnReorder = true;
			this.BirthdayListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader13});
			this.BirthdayListView.FullRowSelect = true;
			this.BirthdayListView.GridLines = true;
			this.BirthdayListView.HideSelection = false;
			this.BirthdayListView.MultiSelect = false;
			this.BirthdayListView.Name = "BirthdayListView";
			this.BirthdayListView.UseCompatibleStateImageBehavior = false;
			this.BirthdayListView.View = System.Windows.Forms.View.Details;
			this.BirthdayListView.SelectedIndexChanged += new System.EventHandler(this.BirthdayListView_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader5
			// 
			resources.ApplyResources(this.columnHeader5, "columnHeader5");
			// 
			// columnHeader6
			// 
			resources.ApplyResources(this.columnHeader6, "columnHeader6");
			// 
			// columnHeader7
			// 
			resources.ApplyResources(this.columnHeader7, "columnHeader7");
			// 
			// columnHeader8
			// 
			resources.ApplyResources(this.columnHeader8, "columnHeader8");
			// 
			// columnHeader13
			// 
			resources.ApplyResources(this.columnHeader13, "columnHeader13");
			// 
			// SolberexReminders
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.BirthdayListView);
			this.Controls.Add(this.buttonReport);
			this.Controls.Add(this.DateTimePickerEndDate);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.AnniversarySMSButton);
			this.Controls.Add(this.BirthdaySMSButton);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.DateTimePickerStartDate);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.AnniversaryEmailButton);
			this.Controls.Add(this.AnniversaryOpenButton);
			this.Controls.Add(this.AnniversaryListView);
			this.Controls.Add(this.BirthdayEmailButton);
			this.Controls.Add(this.BirthdayOpenButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SolberexReminders";
			this.Load += new System.EventHandler(this.SolberexReminders_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion

		private void CloseButton_Click(object sender, System.EventArgs e) {
			Close();
		}

		/// <summary>
		/// Rebuilds the birthday list from scratch for the picked range; any exception is rethrown
		/// wrapped with a fixed message, so a failure during construction escapes the constructor.
		/// </summary>
		private void loadBirthdays() {
            if (!SdlDB.Active) return;
			try {
				string listItemName;
				DateTime birthDate;
				int contactAge;
                // DATEADD by the DATEDIFF in years moves Birthdate into @Start's year, and the
                // second test into @End's year, so a range whose @End reaches the next year still
                // matches; ORDER BY lists hits in @Start's year first, then by month and day.
                // Example: a Birthdate of 5 March in any past year becomes 5 March of @Start's
                // year and matches a 1 to 31 March range. The two subqueries add each contact's
                // latest arrival and active reservation count.
                string stLoadBirthdays = @"SELECT Firstname, Lastname, Birthdate, EmailAddress,"
                    + SdlCache.GetSharedTableName("SdContacts") + @".RedFlag,"
                    + @"(SELECT TOP 1 DateArrival FROM SdReservations WHERE SdReservations.ContactID="
                    + SdlCache.GetSharedTableName("SdContacts") + @".ContactID ORDER BY DateArrival Desc),"
                    + @"(SELECT COUNT(*) FROM SdReservations WHERE SdReservations.ContactID="
                    + SdlCache.GetSharedTableName("SdContacts") + @".ContactID AND SdReservations.IsActive= "
                    + SdlDB.SQLBoolean(true) + @"),ContactID FROM "
                    + SdlCache.GetSharedTableName("SdContacts") + @" WHERE Birthdate IS NOT NULL AND DATEADD(year, DATEDIFF(year,  Birthdate, @Start), Birthdate) BETWEEN @Start "
                    + @"AND @End OR DATEADD(year, DATEDIFF(year,  Birthdate, @End), Birthdate) BETWEEN @Start AND @End ORDER BY CASE WHEN "
                    + @"DATEADD(YEAR, DATEDIFF(YEAR,  Birthdate, @Start), Birthdate) BETWEEN @Start AND @End "
                    + @"THEN 1 ELSE 2 END, DATEPART(month, Birthdate), DATEPART(day, Birthdate)";

				List<SdlBase.SemperWCF.Structs.DBParam> dbParams = new List<SdlBase.SemperWCF.Structs.DBParam>();

				var dbParam = new SdlBase.SemperWCF.Structs.DBParam();
				dbParam.Name = "@Start";
				dbParam.DBType = DbType.DateTime;
				dbParam.Value = DateTimePickerStartDate.Value.Date;
				dbParams.Add(dbParam);

				dbParam = new SdlBase.SemperWCF.Structs.DBParam();
				dbParam.Name = "@End";
				dbParam.DBType = DbType.DateTime;
				dbParam.Value = DateTimePickerEndDate.Value.Date.AddDays(1);    //   adds one day to get all the records for the last day
				dbParams.Add(dbParam);

				// The SELECT fixes the column positions the loop reads: 0 first name, 1 last name,
				// 2 date, 3 email, 4 red flag, 5 last arrival, 6 active count, 7 ContactID.
				DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(stLoadBirthdays, dbParams));

				// BeginUpdate and EndUpdate suppress repainting while the list is cleared and
				// refilled.
				BirthdayListView.BeginUpdate();
				BirthdayListView.Items.Clear();

				foreach(DataRow dr in dt.Rows) {
					listItemName = SdlDB.SQLGetString(dr[0]) + " " + SdlDB.SQLGetString(dr[1]);

					ListViewItem lvItem = new ListViewItem(listItemName);
					birthDate = SdlDB.SQLGetDateTime(dr[2]);
					lvItem.SubItems.Add(birthDate.ToShortDateString());
					// Plain difference of calendar years with no month or day check, i.e. the age
					// reached on this year's birthday; a date ten years back shows 10.
					contactAge = DateTime.Now.Year - birthDate.Year;
					lvItem.SubItems.Add(contactAge.ToString());
					lvItem.SubItems.Add(SdlDB.SQLGetString(dr[3]));
					lvItem.SubItems.Add(Convert.ToBoolean(dr[4]) == false ? "No" : "Yes");
					// The cell is left empty when SQLGetDateTime returns DateTime.MinValue,
					// instead of printing that date.
					lvItem.SubItems.Add(SdlDB.SQLGetDateTime(dr[5]) == DateTime.MinValue ? "" : SdlDB.SQLGetDateTime(dr[5]).ToShortDateString());
					lvItem.SubItems.Add(Convert.ToInt16(dr[6]).ToString());
					// The open, email and SMS handlers unbox this ContactID with an (int) cast, so
					// it must stay a boxed int.
					lvItem.Tag = SdlDB.SQLGetId(dr[7]);

					BirthdayListView.Items.Add(lvItem);
				}
				BirthdayListView.EndUpdate();
				// Clearing the items drops any selection, so after every reload the action buttons
				// are disabled until a row is picked again.
				BirthdayOpenButton.Enabled = BirthdayListView.SelectedItems.Count > 0;
                BirthdayEmailButton.Enabled = BirthdaySMSButton.Enabled = BirthdayListView.SelectedItems.Count > 0;
			}
			catch(Exception ex) {
				throw new Exception("Could not load the Birthdays", ex);
			}
		}

		/// <summary>
		/// Same query shape and row layout as loadBirthdays, applied to AnniversaryDate; keep the
		/// two in step, since both lists share column meanings and the sort code.
		/// </summary>
		private void loadAnniversaries() {
            if (!SdlDB.Active) return;
			try {
				string listItemName;
				DateTime anniversaryDate;
				int anniversaryAge;
                string stLoadAniversaries = "SELECT Firstname,Lastname,AnniversaryDate,EmailAddress," + SdlCache.GetSharedTableName("SdContacts") + ".RedFlag,(SELECT TOP 1 DateArrival FROM SdReservations WHERE SdReservations.ContactID=" + SdlCache.GetSharedTableName("SdContacts") + ".ContactID ORDER BY DateArrival Desc),(SELECT COUNT(*) FROM SdReservations WHERE SdReservations.ContactID=" + SdlCache.GetSharedTableName("SdContacts") + ".ContactID AND SdReservations.IsActive= " + SdlDB.SQLBoolean(true) + "),ContactID FROM " + SdlCache.GetSharedTableName("SdContacts") + " WHERE AnniversaryDate IS NOT NULL AND DATEADD(year, DATEDIFF(year,  AnniversaryDate, @Start), AnniversaryDate) BETWEEN @Start AND @End OR DATEADD(year, DATEDIFF(year,  AnniversaryDate, @End), AnniversaryDate) BETWEEN @Start AND @End ORDER BY CASE WHEN DATEADD(YEAR, DATEDIFF(YEAR,  AnniversaryDate, @Start), AnniversaryDate) BETWEEN @Start AND @End THEN 1 ELSE 2 END, DATEPART(month, AnniversaryDate), DATEPART(day, AnniversaryDate)";

				List<SdlBase.SemperWCF.Structs.DBParam> dbParams = new List<SdlBase.SemperWCF.Structs.DBParam>();

				var dbParam = new SdlBase.SemperWCF.Structs.DBParam();
				dbParam.Name = "@Start";
				dbParam.DBType = DbType.DateTime;
				dbParam.Value = DateTimePickerStartDate.Value.Date;
				dbParams.Add(dbParam);

				dbParam = new SdlBase.SemperWCF.Structs.DBParam();
				dbParam.Name = "@End";
				dbParam.DBType = DbType.DateTime;
				dbParam.Value = DateTimePickerEndDate.Value.Date.AddDays(1);    //   adds one day to get all the records for the last day
				dbParams.Add(dbParam);

				DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(stLoadAniversaries, dbParams));

				AnniversaryListView.BeginUpdate();
				AnniversaryListView.Items.Clear();

				// Rows are built exactly as birthday rows; the years column is the calendar-year
				// difference from the anniversary date.
				foreach(DataRow dr in dt.Rows) {
					listItemName = SdlDB.SQLGetString(dr[0]) + " " + SdlDB.SQLGetString(dr[1]);

					ListViewItem lvItem = new ListViewItem(listItemName);
					anniversaryDate = SdlDB.SQLGetDateTime(dr[2]);
					lvItem.SubItems.Add(anniversaryDate.ToShortDateString());
					anniversaryAge = DateTime.Now.Year - anniversaryDate.Year;
					lvItem.SubItems.Add(anniversaryAge.ToString());
					lvItem.SubItems.Add(SdlDB.SQLGetString(dr[3]));
					lvItem.SubItems.Add(Convert.ToBoolean(dr[4]) == false ? "No" : "Yes");
					lvItem.SubItems.Add(SdlDB.SQLGetDateTime(dr[5]) == DateTime.MinValue ? "" : SdlDB.SQLGetDateTime(dr[5]).ToShortDateString());
					lvItem.SubItems.Add(Convert.ToInt32(dr[6]).ToString());
					lvItem.Tag = SdlDB.SQLGetId(dr[7]);
					AnniversaryListView.Items.Add(lvItem);
				}

				AnniversaryListView.EndUpdate();
				AnniversaryOpenButton.Enabled = AnniversaryListView.SelectedItems.Count > 0;
				AnniversaryEmailButton.Enabled = AnniversarySMSButton.Enabled=  AnniversaryListView.SelectedItems.Count > 0;
			}
			catch(Exception ex) {
				throw new Exception("Could not load the Anniversaries", ex);
			}
		}
		/// <summary>
		/// MultiSelect is off, so the count is 0 or 1; all three birthday actions need exactly one
		/// row.
		/// </summary>
		private void BirthdayListView_SelectedIndexChanged(object sender, System.EventArgs e) {
			BirthdayOpenButton.Enabled = BirthdayListView.SelectedItems.Count > 0;
            BirthdayEmailButton.Enabled = BirthdaySMSButton.Enabled = BirthdayListView.SelectedItems.Count > 0;
		}

		private void AnniversaryListView_SelectedIndexChanged(object sender, System.EventArgs e) {
			AnniversaryOpenButton.Enabled = AnniversaryListView.SelectedItems.Count > 0;
            AnniversaryEmailButton.Enabled = AnniversarySMSButton.Enabled = AnniversaryListView.SelectedItems.Count > 0;
		}

		/// <summary>
		/// Chooses the comparison type for the clicked column: columns 1 and 5 hold dates, column 4
		/// uses the EMAIL type, the rest compare as text; SulListViewSorterClass sorts the sender
		/// list.
		/// </summary>
		private void BirthdayListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
			SulListViewSorterClass.dataType dt = SulListViewSorterClass.dataType.TEXT;

			if(e.Column == 1 || e.Column == 5)	//	Sorting on a date
				dt = SulListViewSorterClass.dataType.DATE;
			if(e.Column == 4)
				dt = SulListViewSorterClass.dataType.EMAIL;

			SulListViewSorterClass.SortListView(sender, e.Column, dt);
		}

		/// <summary>
		/// Same column typing as the birthday list, since both lists share one layout.
		/// </summary>
		private void AnniversaryListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
			SulListViewSorterClass.dataType dt = SulListViewSorterClass.dataType.TEXT;

			if(e.Column == 1 || e.Column == 5)	//	Sorting on a date
				dt = SulListViewSorterClass.dataType.DATE;
			if(e.Column == 4)
				dt = SulListViewSorterClass.dataType.EMAIL;
			
			SulListViewSorterClass.SortListView(sender, e.Column, dt);
		}

		/// <summary>
		/// Opens the focused row's contact only when exactly one row is selected.
		/// </summary>
		private void BirthdayListView_DoubleClick(object sender, System.EventArgs e) {
			if(BirthdayListView.SelectedItems.Count == 1) {
				openContact((int)BirthdayListView.FocusedItem.Tag);
			}
		}

		private void AnniversaryListView_DoubleClick(object sender, System.EventArgs e) {
			if(AnniversaryListView.SelectedItems.Count == 1) {
				openContact((int)AnniversaryListView.FocusedItem.Tag);
			}
		}

		private void BirthdayOpenButton_Click(object sender, System.EventArgs e) {
			if(BirthdayListView.SelectedItems.Count == 1) {
				openContact((int)BirthdayListView.FocusedItem.Tag);
			}
		}

		private void AnniversaryOpenButton_Click(object sender, System.EventArgs e) {
			if(AnniversaryListView.SelectedItems.Count == 1) {
				openContact((int)AnniversaryListView.FocusedItem.Tag);
			}
		}

		/// <summary>
		/// Without a venue birthday text, subject and body both become "Happy Birthday" plus the
		/// name in column 0; otherwise the venue message is the body and its subject the subject,
		/// in emailContact's message-then-subject order.
		/// </summary>
		private void BirthdayEmailButton_Click(object sender, System.EventArgs e) {
			if(BirthdayListView.SelectedItems.Count == 1) {
                if (String.IsNullOrEmpty(mActiveVenue.BirthdayMessage))
					emailContact((int)BirthdayListView.FocusedItem.Tag, "Happy Birthday " + BirthdayListView.FocusedItem.SubItems[0].Text, "Happy Birthday " + BirthdayListView.FocusedItem.SubItems[0].Text);
                else emailContact((int)BirthdayListView.FocusedItem.Tag, mActiveVenue.BirthdayMessage, mActiveVenue.BirthdayEmailSubject);
			}
		}

		/// <summary>
		/// Same fallback as the birthday email, using the venue's anniversary message and subject.
		/// </summary>
		private void AnniversaryEmailButton_Click(object sender, System.EventArgs e) {
			if(AnniversaryListView.SelectedItems.Count == 1) {
                if (String.IsNullOrEmpty(mActiveVenue.AnniversaryMessage))
					emailContact((int)AnniversaryListView.FocusedItem.Tag, "Happy Anniversary " + AnniversaryListView.FocusedItem.SubItems[0].Text, "Happy Anniversary " + AnniversaryListView.FocusedItem.SubItems[0].Text);
                else emailContact((int)AnniversaryListView.FocusedItem.Tag, mActiveVenue.AnniversaryMessage, mActiveVenue.AnniversaryEmailSubject);
			}
		}

		/// <summary>
		/// Shows the contact form modally; the wait cursor set before building it is reset only
		/// after that dialog closes. IDs of zero or below are ignored.
		/// </summary>
		private void openContact(int contactID) {
			if(contactID > 0) {
				Cursor.Current = Cursors.WaitCursor;

				SolberexContact frmContact = new SolberexContact(contactID);
				frmContact.ShowDialog(this);

				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Looks up the address on the server by ID instead of reading the list's email column.
		/// </summary>
		private void emailContact(int contactID, string message, string subject) {
			if(contactID > 0) {
			string contactEmail = SdlDB.DBServer.GetContactEmail(contactID);

				// Empty and whitespace-only addresses both end in the same warning, through this
				// branch and the last one.
				if(contactEmail == String.Empty) {
					MessageBox.Show(this, SdlResources.getValue("strNoEmail"), SdlResources.getValue("strEmail"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else if(contactEmail.Trim().Length > 0) {
					Cursor previouseCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;

                    // Subject and body are percent-escaped with Uri.EscapeDataString, and null
                    // becomes empty text; for example "Happy Birthday" becomes Happy%20Birthday.
                    string url = "mailto:" + contactEmail.Trim() + "?subject=" + Uri.EscapeDataString(subject ?? "") + "&body=" + Uri.EscapeDataString(message ?? "");
                    var mailProc = new System.Diagnostics.Process();
                    mailProc.StartInfo.FileName = url;
                    // Shell execution lets Windows hand the mailto URL to the registered mail
                    // program; a failure to start is shown in a message box instead of being
                    // thrown.
                    mailProc.StartInfo.UseShellExecute = true;
                    mailProc.StartInfo.RedirectStandardOutput = false;

                    try
                    {
                        mailProc.Start();
                    }
					catch(Exception ex) {
						MessageBox.Show(this, "Error sending email to '" + contactEmail.Trim() + "' : " + ex.Message, "Send email", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					// Restores the cursor that was current before, whether or not the start
					// failed.
					Cursor.Current = previouseCursor;
				}
				else {
					MessageBox.Show(this, SdlResources.getValue("strNoEmail"), SdlResources.getValue("strEmail"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		/// <summary>
		/// Forces the start date into the current year and clamps the day to that month's length;
		/// 29 February picked in a leap year becomes 28 February when the current year is not a
		/// leap year. Assigning Value raises ValueChanged again, and moving the end date runs the
		/// end picker's handler, so the lists may reload more than once per user change.
		/// </summary>
		private void SelectedDateTimePicker_ValueChanged(object sender, System.EventArgs e) {
			if(DateTimePickerStartDate.Value.Year != DateTime.Now.Year) {
				DateTime dt = new DateTime(DateTime.Now.Year, DateTimePickerStartDate.Value.Month, Math.Min(DateTimePickerStartDate.Value.Day, DateTime.DaysInMonth(DateTime.Now.Year, DateTimePickerStartDate.Value.Month)));
				DateTimePickerStartDate.Value = dt;
			}
			if(DateTimePickerStartDate.Value > DateTimePickerEndDate.Value)
				DateTimePickerEndDate.Value = DateTimePickerStartDate.Value;

			loadBirthdays();
			loadAnniversaries();
		}

		/// <summary>
		/// Runs after the constructor has already loaded both lists; without the required right the
		/// form is closed as soon as it loads.
		/// </summary>
		private void SolberexReminders_Load(object sender, System.EventArgs e) {
			if(!SdlCache.ActiveUserMayExecute(401, this)) Close();		//	Reminders
		}

		/// <summary>
		/// Same fallback as the email, but only the message text is passed, and the SMS form
		/// receives it as its subject argument.
		/// </summary>
		private void BirthdaySMSButton_Click(object sender, EventArgs e) {
			if(BirthdayListView.SelectedItems.Count == 1) {
				if(string.IsNullOrEmpty(mActiveVenue.BirthdayMessage))
					smsContact((int)BirthdayListView.FocusedItem.Tag, "Happy Birthday " + BirthdayListView.FocusedItem.SubItems[0].Text);
				else
					smsContact((int)BirthdayListView.FocusedItem.Tag, mActiveVenue.BirthdayMessage);
			}
		}

		private void AnniversarySMSButton_Click(object sender, EventArgs e) {
			if(AnniversaryListView.SelectedItems.Count == 1) {
				if(string.IsNullOrEmpty(mActiveVenue.AnniversaryMessage))
					smsContact((int)AnniversaryListView.FocusedItem.Tag, "Happy Anniversary " + AnniversaryListView.FocusedItem.SubItems[0].Text);
				else
					smsContact((int)AnniversaryListView.FocusedItem.Tag, mActiveVenue.AnniversaryMessage);
			}
		}

		/// <summary>
		/// Opens the SMS form modally for the contact; IDs of zero or below do nothing.
		/// </summary>
		private void smsContact(int contactID, string subject) {
			if(contactID > 0) {
				SulSendSMS frmSulSendSMS = new SulSendSMS(contactID, subject);
				frmSulSendSMS.ShowDialog(this);
			}
		}

		/// <summary>
		/// Mirrors the start handler: the end date is forced into the current year and clamped to
		/// the month's length. The start date is pulled back when it would exceed the end, so start
		/// never exceeds end.
		/// </summary>
		private void dateTimePickerEndDate_ValueChanged(object sender, System.EventArgs e) {
			if(DateTimePickerEndDate.Value.Year != DateTime.Now.Year) {
				DateTime dt = new DateTime(DateTime.Now.Year, DateTimePickerEndDate.Value.Month, Math.Min(DateTimePickerEndDate.Value.Day, DateTime.DaysInMonth(DateTime.Now.Year, DateTimePickerEndDate.Value.Month)));
				DateTimePickerEndDate.Value = dt;
			}
			if(DateTimePickerEndDate.Value < DateTimePickerStartDate.Value)
				DateTimePickerStartDate.Value = DateTimePickerEndDate.Value;

			loadBirthdays();
			loadAnniversaries();
		}

		private void buttonReport_Click(object sender, EventArgs e) {
			SulRemindersForm frmSulReportsForm = new SulRemindersForm(DateTimePickerStartDate.Value, DateTimePickerEndDate.Value);
			frmSulReportsForm.ShowDialog(this);
		}
	}
}
