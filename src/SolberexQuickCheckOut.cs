/*
 * Lists active reservations departing on a chosen date, one row per billing party, and lets the
 * user check them out, send SMS, raise invoices or pro-formas and open guest online accounts.
 * loadReservations runs one SQL query filtered by the date picker and turns each result row into
 * one or more ListView items whose Tag is a tagInfo struct holding reservation, contact and
 * account ids. Every action handler reads those tags from the checked or selected items, so the
 * tag layout links loading to acting. Check-out, opening a reservation and changing the date all
 * reload the list, and two static events let outside code open a reservation or refresh a
 * calendar.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;

using System.Xml.Serialization;

using SdlBase;
using SdlBase.SemperWCF;
using Enums = SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;
using SPMS2CRS;
using SharedUtils;
using ShMSOffice;
using SdlContact = SdlBase.SemperWCF.SdlContact;

namespace WelroVex
{
	public class SolberexQuickCheckOut : FormTemplate
	{
		private ListView ReservationListView;
		private Button CloseButton;
		private ColumnHeader FoliocolumnHeader;
		private ColumnHeader RoomcolumnHeader;
		private ColumnHeader ArrivalcolumnHeader;
		private ColumnHeader DepartcolumnHeader;
		private Button OpenButton;
		private ColumnHeader NamescolumnHeader;
		/// <summary>
		/// Payload stored in each ListViewItem.Tag. Contact rows set AccountID to -1 and individual
		/// account rows set ContactID to -1, so handlers tell the row kind by which id is positive;
		/// conference account rows keep the contact id alongside the account id. Balance is that
		/// party's sum of uncancelled transactions and is 0 on rooming-list rows.
		/// </summary>
		private struct tagInfo
		{
			public int ResID;
			public int ContactID;
			public int AccountID;
			public string Name;
			public string Room;
			public string Group;
			public bool IsConference;
			public DateTime Arrival;
			public DateTime Departure;
			public decimal Balance;
		}
		public delegate void SolberexCalndrRefreshFunc();
		public delegate void doubleClickFunc (int reservationID);
		/// <summary>
		/// Both events are static, so every instance of this form raises the same subscriber list;
		/// openRes passes a reservation id to callerClickFunc, and CheckOutButton_Click raises
		/// callerRefreshFunc.
		/// </summary>
		public static event doubleClickFunc callerClickFunc = null;
		public static event SolberexCalndrRefreshFunc callerRefreshFunc = null;

		private ColumnHeader GroupcolumnHeader;
		private System.ComponentModel.Container components = null;
		private Button SelectButton;
		private Button UnSelectButton;
		private Button CheckOutButton;
		private ColumnHeader GSTBalcolumnHeader;
		private Button SMSButton;
		private DateTimePicker dateTimePickerCheckOut;
		private SulEmailDisplayButton sulEmailDisplayButtonProForma;
		private SulEmailDisplayButton sulEmailDisplayButtonInvoice;
		private Button GOAActivationBtn;

		/// <summary>
		/// Builds the controls first; when SdlDB is not active it returns before any query, leaving
		/// the list empty. Otherwise it loads the list for the picker's initial date, enables Open
		/// only for exactly one selected row, and lets the venue setting decide the GOA button.
		/// </summary>
		public SolberexQuickCheckOut()
		{
			InitializeComponent();
			if (!SdlDB.Active)
				return;
			loadReservations();
			OpenButton.Enabled				= ReservationListView.SelectedItems.Count == 1;
			GOAActivationBtn.Enabled		= SdlCache.ActiveVenueAllowGOA;
		}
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexQuickCheckOut));
            this.ReservationListView = new System.Windows.Forms.ListView();
            this.FoliocolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.RoomcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.NamescolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.GroupcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ArrivalcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.DepartcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.GSTBalcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.CloseButton = new System.Windows.Forms.Button();
            this.OpenButton = new System.Windows.Forms.Button();
            this.SelectButton = new System.Windows.Forms.Button();
            this.UnSelectButton = new System.Windows.Forms.Button();
            this.CheckOutButton = new System.Windows.Forms.Button();
            this.SMSButton = new System.Windows.Forms.Button();
            this.dateTimePickerCheckOut = new System.Windows.Forms.DateTimePicker();
            this.sulEmailDisplayButtonProForma = new WelroVex.SulEmailDisplayButton();
            this.sulEmailDisplayButtonInvoice = new WelroVex.SulEmailDisplayButton();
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
            this.GroupcolumnHeader,
            this.ArrivalcolumnHeader,
            this.DepartcolumnHeader,
            this.GSTBalcolumnHeader});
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
            // GroupcolumnHeader
            // 
            resources.ApplyResources(this.GroupcolumnHeader, "GroupcolumnHeader");
            // 
            // ArrivalcolumnHeader
            // 
            resources.ApplyResources(this.ArrivalcolumnHeader, "ArrivalcolumnHeader");
            // 
            // DepartcolumnHeader
            // 
            resources.ApplyResources(this.DepartcolumnHeader, "DepartcolumnHeader");
            // 
            // GSTBalcolumnHeader
            // 
            resources.ApplyResources(this.GSTBalcolumnHeader, "GSTBalcolumnHeader");
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // OpenButton
            // 
            resources.ApplyResources(this.OpenButton, "OpenButton");
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // SelectButton
            // 
            resources.ApplyResources(this.SelectButton, "SelectButton");
            this.SelectButton.Name = "SelectButton";
            this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // UnSelectButton
            // 
            resources.ApplyResources(this.UnSelectButton, "UnSelectButton");
            this.UnSelectButton.Name = "UnSelectButton";
            this.UnSelectButton.Click += new System.EventHandler(this.UnSelectButton_Click);
            // 
            // CheckOutButton
            // 
            resources.ApplyResources(this.CheckOutButton, "CheckOutButton");
            this.CheckOutButton.Name = "CheckOutButton";
            this.CheckOutButton.Click += new System.EventHandler(this.CheckOutButton_Click);
            // 
            // SMSButton
            // 
            resources.ApplyResources(this.SMSButton, "SMSButton");
            this.SMSButton.Name = "SMSButton";
            this.SMSButton.Click += new System.EventHandler(this.SMSButton_Click);
            // 
            // dateTimePickerCheckOut
            // 
            resources.ApplyResources(this.dateTimePickerCheckOut, "dateTimePickerCheckOut");
            this.dateTimePickerCheckOut.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerCheckOut.Name = "dateTimePickerCheckOut";
            this.dateTimePickerCheckOut.ValueChanged += new System.EventHandler(this.dateTimePickerCheckOut_ValueChanged);
            // 
            // sulEmailDisplayButtonProForma
            // 
            this.sulEmailDisplayButtonProForma.ButtonEnabled = true;
            this.sulEmailDisplayButtonProForma.ButtonText = "Pro-forma";
            resources.ApplyResources(this.sulEmailDisplayButtonProForma, "sulEmailDisplayButtonProForma");
            this.sulEmailDisplayButtonProForma.Name = "sulEmailDisplayButtonProForma";
            this.sulEmailDisplayButtonProForma.RadioButton1Text = "Email";
            this.sulEmailDisplayButtonProForma.RadioButton2Text = "Display";
            this.sulEmailDisplayButtonProForma.evButtonClick += new WelroVex.SulEmailDisplayButton.delButtonClick(this.sulEmailDisplayButtonProForma_evButtonClick);
            // 
            // sulEmailDisplayButtonInvoice
            // 
            this.sulEmailDisplayButtonInvoice.ButtonEnabled = true;
            this.sulEmailDisplayButtonInvoice.ButtonText = "Invoice";
            resources.ApplyResources(this.sulEmailDisplayButtonInvoice, "sulEmailDisplayButtonInvoice");
            this.sulEmailDisplayButtonInvoice.Name = "sulEmailDisplayButtonInvoice";
            this.sulEmailDisplayButtonInvoice.RadioButton1Text = "Email";
            this.sulEmailDisplayButtonInvoice.RadioButton2Text = "Display";
            this.sulEmailDisplayButtonInvoice.evButtonClick += new WelroVex.SulEmailDisplayButton.delButtonClick(this.sulEmailDisplayButtonInvoice_evButtonClick);
            // 
            // GOAActivationBtn
            // 
            this.GOAActivationBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.GOAActivationBtn, "GOAActivationBtn");
            this.GOAActivationBtn.Name = "GOAActivationBtn";
            this.GOAActivationBtn.Click += new System.EventHandler(this.GOAActivationBtn_Click);
            // 
            // SolberexQuickCheckOut
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.GOAActivationBtn);
            this.Controls.Add(this.sulEmailDisplayButtonInvoice);
            this.Controls.Add(this.sulEmailDisplayButtonProForma);
            this.Controls.Add(this.dateTimePickerCheckOut);
            this.Controls.Add(this.SMSButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OpenButton);
            this.Controls.Add(this.SelectButton);
            this.Controls.Add(this.ReservationListView);
            this.Controls.Add(this.CheckOutButton);
            this.Controls.Add(this.UnSelectButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexQuickCheckOut";
            this.Load += new System.EventHandler(this.SolberexQuickCheckOut_Load);
            this.ResumeLayout(false);
        }
		#endregion

		#region Reservation

		/// <summary>
		/// Rebuilds the list from scratch for the picker's departure date. The join returns one row
		/// per reservation contact; the first row of a reservation emits its account lines plus a
		/// contact line, and each later row of the same reservation emits only one contact line.
		/// Any failure is rethrown as a new Exception with the original kept as its inner
		/// exception.
		/// </summary>
		private void loadReservations()
		{
			try
			{
				// Columns are read by position below, so this select order must not change: 0 id,
				// 1 conference flag, 2-3 product name and description, 4-5 dates, 6 contact, 7-9
				// Other, Agent and Agent2 account ids, 10 group name, 11-12 first and last name,
				// 13-16 uncancelled transaction sums for the contact without account, then for
				// each of the three accounts. Rows kept are active, not conference rooms, either
				// conferences or contacts with HaveAccount set, departing on @DateDepart, and not
				// checked out, no-show or shared-still-in.
				string SQLCmd		= "SELECT SdReservations.ReservationID,"												+	//0
										  "SdReservations.IsConference,"													+	//1
										  "SdlProducts.Name,"																+	//2
										  "SdlProducts.Description,"														+	//3
										  "SdReservations.DateArrival,"														+	//4
										  "SdReservations.DateDepart,"														+	//5
										  "SxReservationContacts.ContactID,"												+	//6
										  "SdReservations.Other_AccountID,"													+	//7
										  "SdReservations.Agent_AccountID,"													+	//8
										  "SdReservations.Agent2_AccountID,"												+	//9
										  "SdReservations.GroupName,"														+	//10
											string.Format("(SELECT {0}.Firstname ", SdlCache.GetSharedTableName("SdContacts")) + 
											"FROM "		 + SdlCache.GetSharedTableName("SdContacts") + ""											+	//11
												 " WHERE " + SdlCache.GetSharedTableName("SdContacts") + ".ContactID=SxReservationContacts.ContactID),"	+
											string.Format("(SELECT {0}.Lastname ", SdlCache.GetSharedTableName("SdContacts")) +
											"FROM "		 + SdlCache.GetSharedTableName("SdContacts") + ""											+	//12
												 " WHERE " + SdlCache.GetSharedTableName("SdContacts") + ".ContactID=SxReservationContacts.ContactID),"	+
											"(SELECT SUM(Amount) "																+																	//13
											  "FROM SdTransactions "															+
											  "WHERE ReservationID=SdReservations.ReservationID AND "							+
													"SdTransactions.AccountID IS NULL AND "										+
													"SdTransactions.ContactID=SxReservationContacts.ContactID AND "				+
													"SdTransactions.Cancel_TransactionID IS NULL),"								+
											"(SELECT SUM(Amount) "																+																	//14
											  "FROM SdTransactions "															+
											  "WHERE ReservationID=SdReservations.ReservationID AND "							+
													"SdTransactions.AccountID=SdReservations.Other_AccountID AND "				+
													"SdTransactions.Cancel_TransactionID IS NULL),"								+
											"(SELECT SUM(Amount) "																+																	//15
											  "FROM SdTransactions "															+
											  "WHERE ReservationID=SdReservations.ReservationID AND "							+
													"SdTransactions.AccountID=SdReservations.Agent_AccountID AND "				+
													"SdTransactions.Cancel_TransactionID IS NULL),"								+
											"(SELECT SUM(Amount) "																+																	//16
											  "FROM SdTransactions "															+
											  "WHERE ReservationID=SdReservations.ReservationID AND "							+
													"SdTransactions.AccountID=SdReservations.Agent2_AccountID AND "			+
													"SdTransactions.Cancel_TransactionID IS NULL) "								+
										"FROM SdReservations INNER JOIN SxReservationContacts ON SxReservationContacts.ReservationID=SdReservations.ReservationID "	+
														"FULL OUTER JOIN SdlProducts ON SdlProducts.ProductID=SdReservations.ProductID "						+
										"WHERE SdReservations.IsActive=" + SdlDB.SQLBoolean(true) + " AND "														+
											  "SdReservations.IsConfRoom="		 + SdlDB.SQLBoolean(false)			+ " AND "						+
											  "(SdReservations.IsConference="	 + SdlDB.SQLBoolean(true)		+ " OR "						+
											  "(SdReservations.IsConference="	 + SdlDB.SQLBoolean(false)		+ " AND "						+
											  "SxReservationContacts.HaveAccount=" + SdlDB.SQLBoolean(true)		+ ")) AND "						+
											  "SdReservations.DateDepart=@DateDepart AND "															+
											  "SdReservations.ReservationStatusID<>" + ((int)Enums.ReservationStatusID.CheckedOut).ToString() + " AND "		+
											  "SdReservations.ReservationStatusID<>" + ((int)Enums.ReservationStatusID.NoShow).ToString()	   + " AND "		+
											  "SdReservations.ReservationStatusID<>" + ((int)Enums.ReservationStatusID.SharedStillIn).ToString()			;
				
				ReservationListView.BeginUpdate();
				ReservationListView.Items.Clear();
				int		resID;
				bool	isGroup;
				string	roomName;
				
				decimal	guestBal;
				decimal	invoiceBal;
				decimal	agent1Bal;
				decimal	agent2Bal;
				
				DateTime start;
				DateTime stop;
				string	accountName;
				// theTag is a struct reused for every line; assigning it to Tag boxes a copy of
				// its current fields, so each line sets every field it needs before adding.
				SolberexQuickCheckOut.tagInfo	theTag;

				// Create a list, so we only deal with each Reservation once.
				List<int>		passedResIDs	= new List<int>();
				// The date is bound as a parameter using only the date part of the picker value,
				// so the picker's time of day never affects the match.
				List<DBParam>	dbParms			= new List<DBParam>();
				DBParam			dbParm			= new DBParam();
				dbParm.Name		= "@DateDepart";
				dbParm.DBType	= System.Data.DbType.DateTime;
				dbParm.Value	= dateTimePickerCheckOut.Value.Date;
				dbParms.Add(dbParm);
				DataTable dbTable	= SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(SQLCmd, dbParms));

				ListViewItem	theItem;
				foreach(DataRow row in dbTable.Rows)
				{
					resID			= SdlDB.SQLGetId(row[0]);
					isGroup			= SdlDB.SQLGetBoolean(row[1]);
					roomName		= SdlDB.SQLGetString(row[2]).Trim() + " - " + SdlDB.SQLGetString(row[3]).Trim();
					start			= SdlDB.SQLGetDateTime(row[4]);
					stop			= SdlDB.SQLGetDateTime(row[5]);
					accountName		= SdlDB.SQLGetString(row[10]).Trim();
					// Sum-to-local mapping: invoiceBal is the contact's own sum (13), agent1Bal
					// the Other_AccountID sum (14), agent2Bal the Agent_AccountID sum (15) and
					// guestBal the Agent2_AccountID sum (16).
					invoiceBal		= SdlDB.SQLGetDecimal(row[13]);
					agent1Bal		= SdlDB.SQLGetDecimal(row[14]);
					agent2Bal		= SdlDB.SQLGetDecimal(row[15]);
					guestBal		= SdlDB.SQLGetDecimal(row[16]);

					// First row seen for this reservation; repeat rows fall through to the single
					// contact line in the else branch below.
					if (!passedResIDs.Contains(resID))
					{
						passedResIDs.Add(resID);

						if (isGroup)
						{
							// For conferences row[7] is Other_AccountID. When it is set, its
							// account line takes the place of the main contact line, so such a
							// conference gets no contact line from its first row.
							int agent1ID = SdlDB.SQLGetId(row[7]);
							
							//	Create Other account line
							if (agent1ID > 0)
							{
								theTag.ResID		= resID;
								theTag.IsConference	= isGroup;
								theTag.Room			= "Conference";
								theTag.Arrival		= start;
								theTag.Departure	= stop;
								theTag.Group		= "";
								theTag.ContactID	= SdlDB.SQLGetId(row[6]);	//	If Invoice account has one.
								theTag.AccountID	= agent1ID;
								theTag.Name			= SdlDB.DBServer.GetAccountName(theTag.AccountID).Trim();
								theTag.Balance		= agent1Bal;

								theItem = new ListViewItem(theTag.ResID.ToString());
								theItem.SubItems.Add(theTag.Room.Trim());
								theItem.SubItems.Add(theTag.Name.Trim());
								theItem.SubItems.Add(theTag.Group.Trim());
								theItem.SubItems.Add(theTag.Arrival.ToShortDateString());
								theItem.SubItems.Add(theTag.Departure.ToShortDateString());
								theItem.SubItems.Add(theTag.Balance.ToString("0.00"));
								theItem.Tag = theTag;
								ReservationListView.Items.Add(theItem);
							}
							else
							{
								//	Create main Invoice account line
								theTag.ResID		= resID;
								theTag.IsConference	= isGroup;
								theTag.Room			= "Conference";
								theTag.Arrival		= start;
								theTag.Departure	= stop;
								theTag.Group		= "";
								theTag.ContactID	= SdlDB.SQLGetId(row[6]);
								theTag.AccountID	= -1;
								theTag.Name			= SdlDB.SQLGetString(row[11]).Trim() + " - " + SdlDB.SQLGetString(row[12]).Trim();
								theTag.Balance		= invoiceBal;
							
								theItem = new ListViewItem(theTag.ResID.ToString());
								theItem.SubItems.Add(theTag.Room.Trim());
								theItem.SubItems.Add(theTag.Name.Trim());
								theItem.SubItems.Add(theTag.Group.Trim());
								theItem.SubItems.Add(theTag.Arrival.ToShortDateString());
								theItem.SubItems.Add(theTag.Departure.ToShortDateString());
								theItem.SubItems.Add(theTag.Balance.ToString("0.00"));
								theItem.Tag = theTag;
								ReservationListView.Items.Add(theItem);
							}

							//	Create Billing Account line
							int agent2ID = SdlDB.SQLGetId(row[8]);
							// Agent_AccountID gets its own line only when set and different from
							// Other_AccountID: Other 12 with Agent 12 gives one account line,
							// Other 12 with Agent 15 gives two. Agent2_AccountID is never listed
							// for conferences.
							if (agent2ID > 0 && agent2ID != agent1ID)
							{
								theTag.ResID		= resID;
								theTag.IsConference	= isGroup;
								theTag.Room			= "Conference";
								theTag.Arrival		= start;
								theTag.Departure	= stop;
								theTag.Group		= "";
								theTag.ContactID	= SdlDB.SQLGetId(row[6]);
								theTag.AccountID	= agent2ID;
								theTag.Name			= SdlDB.DBServer.GetAccountName(theTag.AccountID).Trim();
								theTag.Balance		= agent2Bal;

								theItem = new ListViewItem(theTag.ResID.ToString());
								theItem.SubItems.Add(theTag.Room.Trim());
								theItem.SubItems.Add(theTag.Name.Trim());
								theItem.SubItems.Add(theTag.Group.Trim());
								theItem.SubItems.Add(theTag.Arrival.ToShortDateString());
								theItem.SubItems.Add(theTag.Departure.ToShortDateString());
								theItem.SubItems.Add(theTag.Balance.ToString("0.00"));
								theItem.Tag = theTag;
								ReservationListView.Items.Add(theItem);
							}

							//	Go through Rooming list to see if there are accounts.
							string RoomSQLCmd =	"SELECT S.ContactID,S.AccountID FROM SxReservationBillAccounts S " + 
								"WHERE S.ReservationID=" + SdlDB.SQLSetIdParm(resID) + " AND (S.ContactID IN " +
								"(SELECT ContactID FROM " + SdlCache.GetSharedTableName("SdContacts") + " C WHERE C.ContactID=S.ContactID) OR " + 
								"S.AccountID IN (SELECT AccountID FROM " + SdlCache.GetSharedTableName("SdAccounts") + " A WHERE A.AccountID=S.AccountID))";
							// Rooming list: each bill-account row of this reservation whose
							// contact or account exists in the shared tables becomes a line, named
							// from the account when one is set, else from the cached contact, else
							// left blank. No sum is fetched for these lines, so their balance
							// shows "n/a".
							DataTable RoomdbTable	= SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(RoomSQLCmd));
							foreach(DataRow Roomrow in RoomdbTable.Rows)
							{
								theTag.ResID		= resID;
								theTag.IsConference	= isGroup;
								theTag.Room			= "Conference";
								theTag.Arrival		= start;
								theTag.Departure	= stop;
								theTag.Group		= "";
								theTag.ContactID	= SdlDB.SQLGetId(Roomrow[0]);
								theTag.AccountID	= SdlDB.SQLGetId(Roomrow[1]);
								theTag.Balance		= 0;
								theTag.Name			= "";
								
								if (theTag.AccountID > 0)
									theTag.Name = SdlCache.GetAccountName(theTag.AccountID).Trim();
								else
								if (theTag.ContactID > 0)
								{
									SdlContact sdlContact = SdlCache.GetContact(theTag.ContactID);
									if (sdlContact != null)
										theTag.Name = sdlContact.Firstname + " - " + sdlContact.Lastname;
								}

								theItem = new ListViewItem(theTag.ResID.ToString());
								theItem.SubItems.Add(theTag.Room.Trim());
								theItem.SubItems.Add(theTag.Name.Trim());
								theItem.SubItems.Add(theTag.Group.Trim());
								theItem.SubItems.Add(theTag.Arrival.ToShortDateString());
								theItem.SubItems.Add(theTag.Departure.ToShortDateString());
								theItem.SubItems.Add("n/a");
								theItem.Tag = theTag;
								ReservationListView.Items.Add(theItem);
							}
						}
						else
						{
							// Create Alternate Invoice account
							if (SdlDB.SQLGetId(row[7]) > 0)
							{
								// Individual reservations get up to three account lines, each with
								// ContactID -1, the product room name and the group name, followed
								// by a contact line.
								theTag.ResID		= resID;
								theTag.IsConference	= isGroup;
								theTag.Room			= roomName;
								theTag.Arrival		= start;
								theTag.Departure	= stop;
								theTag.Group		= accountName;
								theTag.ContactID	= -1;
								theTag.AccountID	= SdlDB.SQLGetId(row[7]);
								theTag.Name			= SdlDB.DBServer.GetAccountName(theTag.AccountID).Trim();
								theTag.Balance		= agent1Bal;

								theItem = new ListViewItem(theTag.ResID.ToString());
								theItem.SubItems.Add(theTag.Room.Trim());
								theItem.SubItems.Add(theTag.Name.Trim());
								theItem.SubItems.Add(theTag.Group.Trim());
								theItem.SubItems.Add(theTag.Arrival.ToShortDateString());
								theItem.SubItems.Add(theTag.Departure.ToShortDateString());
								theItem.SubItems.Add(theTag.Balance.ToString("0.00"));
								theItem.Tag = theTag;
								ReservationListView.Items.Add(theItem);
							}

							// Agent1 Invoice account
							if (SdlDB.SQLGetId(row[8]) > 0 && SdlDB.SQLGetId(row[7]) != SdlDB.SQLGetId(row[8]))
							{
								// Skipped when Agent_AccountID equals Other_AccountID, so a shared
								// account shows once; the balance is the Agent_AccountID sum.
								theTag.ResID		= resID;
								theTag.IsConference	= isGroup;
								theTag.Room			= roomName;
								theTag.Arrival		= start;
								theTag.Departure	= stop;
								theTag.Group		= accountName;
								theTag.ContactID	= -1;
								theTag.AccountID	= SdlDB.SQLGetId(row[8]);
								theTag.Name			= SdlDB.DBServer.GetAccountName(theTag.AccountID).Trim();
								theTag.Balance		= agent2Bal;

								theItem = new ListViewItem(theTag.ResID.ToString());
								theItem.SubItems.Add(theTag.Room.Trim());
								theItem.SubItems.Add(theTag.Name.Trim());
								theItem.SubItems.Add(theTag.Group.Trim());
								theItem.SubItems.Add(theTag.Arrival.ToShortDateString());
								theItem.SubItems.Add(theTag.Departure.ToShortDateString());
								theItem.SubItems.Add(theTag.Balance.ToString("0.00"));
								theItem.Tag = theTag;
								ReservationListView.Items.Add(theItem);
							}

							// Agent2 Invoice account
							if (SdlDB.SQLGetId(row[9]) > 0 && 
								SdlDB.SQLGetId(row[9]) != SdlDB.SQLGetId(row[7]) && 
								SdlDB.SQLGetId(row[9]) != SdlDB.SQLGetId(row[8]))
							{
								// Agent2_AccountID must differ from both other ids to get a line:
								// ids 5, 7, 5 give lines for 5 and 7 only. The balance is the
								// Agent2_AccountID sum held in guestBal.
								theTag.ResID		= resID;
								theTag.IsConference	= isGroup;
								theTag.Room			= roomName;
								theTag.Arrival		= start;
								theTag.Departure	= stop;
								theTag.Group		= accountName;
								theTag.ContactID	= -1;
								theTag.AccountID	= SdlDB.SQLGetId(row[9]);
								theTag.Name			= SdlDB.DBServer.GetAccountName(theTag.AccountID).Trim();
								theTag.Balance		= guestBal;

								theItem = new ListViewItem(theTag.ResID.ToString());
								theItem.SubItems.Add(theTag.Room.Trim());
								theItem.SubItems.Add(theTag.Name.Trim());
								theItem.SubItems.Add(theTag.Group.Trim());
								theItem.SubItems.Add(theTag.Arrival.ToShortDateString());
								theItem.SubItems.Add(theTag.Departure.ToShortDateString());
								theItem.SubItems.Add(theTag.Balance.ToString("0.00"));
								theItem.Tag = theTag;
								ReservationListView.Items.Add(theItem);
							}

							// Main Invoice account
							theTag.ResID		= resID;
							// The contact line is added for every individual reservation, even
							// when no account line was, with AccountID -1 and the contact's own
							// sum.
							theTag.IsConference	= isGroup;
							theTag.Room			= roomName;
							theTag.Arrival		= start;
							theTag.Departure	= stop;
							theTag.Group		= accountName;
							theTag.ContactID	= SdlDB.SQLGetId(row[6]);
							theTag.AccountID	= -1;
							theTag.Name			= SdlDB.SQLGetString(row[11]).Trim() + " - " + SdlDB.SQLGetString(row[12]).Trim();
							theTag.Balance		= invoiceBal;

							theItem = new ListViewItem(theTag.ResID.ToString());
							theItem.SubItems.Add(theTag.Room.Trim());
							theItem.SubItems.Add(theTag.Name.Trim());
							theItem.SubItems.Add(theTag.Group.Trim());
							theItem.SubItems.Add(theTag.Arrival.ToShortDateString());
							theItem.SubItems.Add(theTag.Departure.ToShortDateString());
							theItem.SubItems.Add(theTag.Balance.ToString("0.00"));
							theItem.Tag = theTag;
							ReservationListView.Items.Add(theItem);
						}
					}
					else
					{
						// Repeat row of a reservation already listed: one line for this extra
						// contact. For conferences the name column shows the group name and the
						// group column is cleared; otherwise the contact's first and last names
						// are shown.
						theTag.ResID		= resID;
						theTag.IsConference	= isGroup;
						theTag.Room			= roomName;
						theTag.Arrival		= start;
						theTag.Departure	= stop;
						theTag.Group		= accountName;
						theTag.ContactID	= SdlDB.SQLGetId(row[6]);
						theTag.AccountID	= -1;
						theTag.Balance		= invoiceBal;
						if (isGroup)
						{
							theTag.Group = "";
							theTag.Name  = accountName;
						}
						else
							theTag.Name  = SdlDB.SQLGetString(row[11]).Trim() + " - " + SdlDB.SQLGetString(row[12]).Trim();

						theItem = new ListViewItem(theTag.ResID.ToString());
						theItem.SubItems.Add(theTag.Room.Trim());
						theItem.SubItems.Add(theTag.Name.Trim());
						theItem.SubItems.Add(theTag.Group.Trim());
						theItem.SubItems.Add(theTag.Arrival.ToShortDateString());
						theItem.SubItems.Add(theTag.Departure.ToShortDateString());
						theItem.SubItems.Add(theTag.Balance.ToString("0.00"));
						theItem.Tag = theTag;
						ReservationListView.Items.Add(theItem);
					}
				}
				
				ReservationListView.EndUpdate();
			}
			catch(Exception error)
			{
				throw new Exception("Could not find reservations", error);
			}
		}
		#endregion
		#region Events Etc

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			// Clears SdlDB.RepaintCalendar while Close runs and sets it back afterwards, so
			// anything reading the flag during this form's closing sees false.
			SdlDB.RepaintCalendar = false;
			this.Close();
			SdlDB.RepaintCalendar = true;
		}
		#endregion
		#region Various Button Events

		/// <summary>
		/// Ticks every row. Check-out, SMS, invoices and GOA act on checked rows; only Open and
		/// double-click use the selected row.
		/// </summary>
		private void SelectButton_Click(object sender, System.EventArgs e)
		{
			for (int i=0; i<ReservationListView.Items.Count; i++)
			{
				ReservationListView.Items[i].Checked = true;
			}
		}
		private void UnSelectButton_Click(object sender, System.EventArgs e)
		{
			for (int i=0; i<ReservationListView.Items.Count; i++)
			{
				ReservationListView.Items[i].Checked = false;
			}
		}

		/// <summary>
		/// Gathers each distinct positive reservation id from the checked rows first, because one
		/// reservation can have several rows: ticking three rows of folio 88 and one of 90 checks
		/// out 88 and 90 once each. A reservation that fails to load is skipped. An activity is
		/// recorded only when the status change to CheckedOut reports success. The reload
		/// afterwards drops checked-out reservations, because the query excludes that status.
		/// </summary>
		private void CheckOutButton_Click(object sender, System.EventArgs e)
		{
			List<int>	passedResIDs	= new List<int>();
			SdhReservation resRow;
			tagInfo		TheTag;
			for (int i=0; i<ReservationListView.CheckedItems.Count; i++)
			{
				TheTag = (tagInfo) ReservationListView.CheckedItems[i].Tag;

				if (TheTag.ResID <= 0 || passedResIDs.Contains(TheTag.ResID))
					continue;

				passedResIDs.Add(TheTag.ResID);
			}

			foreach(int item in passedResIDs)
			{
				resRow				= SdlDB.DBServer.LoadReservation1(item);
				if (resRow == null)
					continue;

				if (SulReservationStatus.ChangeReservationStatus(ref resRow, (int)Enums.ReservationStatusID.CheckedOut))
					SdlDB.DBServer.AddActivity("User checked out reservation # : " + resRow.ReservationID.ToString(), Enums.ActivityCategory.Reservation, resRow.ReservationID, SdlCache.ActiveUserID);
			}
			loadReservations();
			if (callerRefreshFunc == null)
				return;
			callerRefreshFunc();
		}
		#endregion

		/// <summary>
		/// Folio (0) and room (1) columns sort as integers and arrival and departure (4, 5) as
		/// dates; name, group and balance use the sorter's string mode.
		/// </summary>
		private void ReservationListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			SulListViewSorterClass.dataType theType = SulListViewSorterClass.dataType.STRING;
			if (e.Column == 0 || e.Column == 1)
				theType = SulListViewSorterClass.dataType.INT;
			if (e.Column == 4 || e.Column == 5)
				theType = SulListViewSorterClass.dataType.DATE;

			SulListViewSorterClass.SortListView(sender, e.Column, theType);
		}

		private void ReservationListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OpenButton.Enabled				= ReservationListView.SelectedItems.Count == 1;
		}

		private void ReservationListView_DoubleClick(object sender, System.EventArgs e)
		{
			openRes();
		}
		/// <summary>
		/// Does nothing without a callerClickFunc subscriber. MultiSelect is off, so
		/// SelectedItems[0] is the one selected row, and rows with a non-positive ResID are
		/// ignored. After the handler runs, the form named SolberexTransSkin1 is brought to the
		/// front and this list is reloaded so changes made there show here.
		/// </summary>
		private void openRes()
		{
			if (callerClickFunc == null) 
				return;

			if (ReservationListView.SelectedItems != null && 
				ReservationListView.SelectedItems.Count > 0)
			{
				SolberexQuickCheckOut.tagInfo	theTag	= (SolberexQuickCheckOut.tagInfo) ReservationListView.SelectedItems[0].Tag;

				if (theTag.ResID > 0)
				{
                    callerClickFunc(theTag.ResID);
                    SdlDB.BringFormToFront("SolberexTransSkin1");
					loadReservations();
				}
			}
		}

		private void OpenButton_Click(object sender, System.EventArgs e)
		{
			openRes();
		}

		private void SolberexQuickCheckOut_Load(object sender, System.EventArgs e)
		{
			// Closes the form during Load when SdlCache.ActiveUserMayExecute(303, this) returns
			// false.
			if (!SdlCache.ActiveUserMayExecute(303, this))
				Close();
		}

		/// <summary>
		/// Sends nothing when no row is ticked. Each ticked row's ContactID is added as stored, so
		/// individual account rows pass -1 and a contact ticked on several rows is added once per
		/// row.
		/// </summary>
		private void SMSButton_Click(object sender, EventArgs e)
		{
			if(ReservationListView.CheckedItems.Count > 0)
			{
				SulSendSMS theSMS = new SulSendSMS();
				for (int i=0; i<ReservationListView.CheckedItems.Count; i++)
				{
					SolberexQuickCheckOut.tagInfo theTag	= (SolberexQuickCheckOut.tagInfo) ReservationListView.CheckedItems[i].Tag;
					theSMS.AddContact(theTag.ContactID);
				}

				theSMS.loadContacts();
				theSMS.ShowDialog(this);
			}
		}

		private void dateTimePickerCheckOut_ValueChanged(object sender, EventArgs e)
		{
			// A new date reruns the query for that departure date and discards all ticks.
			loadReservations();
		}

		#region Invoices

		/// <summary>
		/// Builds a final invoice (invoice true) or a pro-forma (false) for one party of one
		/// reservation; email is passed to SulWordInvoiceClass as its delivery flag. A positive
		/// contactID takes precedence over accountID, so a conference row holding both is invoiced
		/// to the contact, and with neither positive nothing is produced. A final invoice needs
		/// user confirmation and a successful SaveInvoice before the document is built; a pro-forma
		/// is built directly with invoice id -1 and no SaveInvoice call.
		/// </summary>
		private void GenerateInvoices(int reservationID, int accountID, int contactID, bool invoice, bool email)
		{
			SdhReservation		theRes		= null;
			if (reservationID > 0)
				theRes = SdlDB.DBServer.LoadReservation1(reservationID);

			if (theRes == null)
				return;

			Cursor tempCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			SdhTransaction			theTrans				= SdlDB.DBServer.LoadTransaction(Enums.TransactionTypes.Invoice);
			List<SdhTransaction>	tempTransList			= null;
			List<SdhTransaction>	invoiceTransList		= null;
			SdlAccount				theAccount				= null;
			SdhInvoice				theInvoice				= SdlDB.DBServer.LoadInvoice();
			List<SdhTransaction>	allTrans				= null;
			// Group members share a folio, so their transactions are fetched by folio with the
			// flag true; otherwise by reservation id with false. The party filter comes later.
			if (theRes.GroupReservationFolio > 0)
			{
				allTrans = SdlDB.DBServer.GetReservationGroupTransactions(theTrans, theRes.GroupReservationFolio, true);
			}
			else
			{
				allTrans = SdlDB.DBServer.GetReservationGroupTransactions(theTrans, theRes.ReservationID, false);
			}


			string						errString = "";
			SulWordInvoiceClass			theInv;
			if (invoice)
			{
				if (contactID > 0)
				{
					// Guest invoice: AccountID -1 ties it to the contact, and the comment reads
					// "Folio: <id> - <contact name and surname>".
					theInvoice.ReservationID	= theRes.ReservationID;
					theInvoice.AccountID	= -1;
					theInvoice.ContactID	= contactID;
					theInvoice.Comments		= "Folio: " + theRes.ReservationID.ToString() + " - " + SdlDB.DBServer.GetContactNameSurname(contactID);

					SdlDB.DBServer.FilterTransactionArray1(allTrans, ref tempTransList, theRes, Enums.InvoiceType.Guest, theInvoice.ContactID, theInvoice.AccountID);
					theInvoice.Transactions	= tempTransList;
					if (theInvoice.Transactions == null) 
						return;

					// Answering No to the strInvCompletesRes warning leaves everything unsaved.
					if (MessageBox.Show(this, SdlResources.getValue("strInvCompletesRes"), SdlResources.getValue("strInv"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						if (theInvoice.Transactions != null)
						{
							foreach (SdhTransaction item in theInvoice.Transactions)
							{
								// The first transaction with ProductID 1 raises the unallocated
								// prompt once; declining nulls the list so the save below is
								// skipped, accepting keeps all transactions.
								if (item.ProductID == 1)
								{
									if (MessageBox.Show("There are transactions that are unallocated.\n\nWould you like to continue ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
									{
										theInvoice.Transactions = null;
									}
									break;
								}
							}
						}
						if (theInvoice.Transactions != null)
						{
							// CheckInvoicePayments may return a different list, and its result is
							// what gets saved and rendered.
							theInvoice.Transactions = SdlCache.CheckInvoicePayments(theInvoice.Transactions);

							// SaveInvoice updates theInvoice by ref, so the InvoiceID passed below
							// is the saved one; on failure errString holds the message shown.
							if (SdlDB.DBServer.SaveInvoice(ref theInvoice, ref errString, SdlCache.ActiveUserID))
							{
								if (theRes.GroupReservationFolio > 0)
								{
									List<SdhReservation>		allReservations = null;
									allReservations		= SdlDB.DBServer.GetGroupReservations(theRes.GroupReservationFolio);

									theInv				= new SulWordInvoiceClass(theInvoice.InvoiceID, false, false, theRes, contactID, null, theInvoice.Transactions, allReservations, Enums.InvoiceTypeConsts.GroupGuest, email, theInvoice.UseGroupPax);
								}
								else
								{
									theInv				= new SulWordInvoiceClass(theInvoice.InvoiceID, false, false, theRes, contactID, null, theInvoice.Transactions, null, Enums.InvoiceTypeConsts.Guest, email, theInvoice.UseGroupPax);
								}
							}
							else
							{
								MessageBox.Show(errString, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
					}
				}
				else
					if (accountID > 0)
				{
					// Account invoice: ContactID -1, and the comment uses the reservation's guest
					// name. The document later gets the reservation's own contact and the loaded
					// account.
					theInvoice.ReservationID	= theRes.ReservationID;
					theInvoice.AccountID	= accountID;
					theInvoice.ContactID	= -1;
					theInvoice.Comments		= "Folio: " + theRes.ReservationID.ToString() + " - " + SdlDB.DBServer.GetGuestName(theRes.ReservationID);

					SdlDB.DBServer.FilterTransactionArray1(allTrans, ref tempTransList, theRes, Enums.InvoiceType.Account, theInvoice.ContactID, theInvoice.AccountID);
					theInvoice.Transactions		= tempTransList;
					if (theInvoice.Transactions == null) 
						return;

					if (MessageBox.Show(this, SdlResources.getValue("strInvCompletesRes"), SdlResources.getValue("strInv"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						foreach (SdhTransaction item in theInvoice.Transactions)
						{
							if (item.ProductID == 1)
							{
								if (MessageBox.Show("There are transactions that are unallocated.\n\nWould you like to continue ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
								{
									theInvoice.Transactions = null;
								}
								break;
							}
						}
						// Unlike the guest branch, declining the unallocated prompt returns here
						// at once.
						if (theInvoice.Transactions == null)
							return;
						theInvoice.Transactions = SdlCache.CheckInvoicePayments(theInvoice.Transactions);

						if (SdlDB.DBServer.SaveInvoice(ref theInvoice, ref errString, SdlCache.ActiveUserID))
						{
							if (theInvoice.AccountID > 0)
								theAccount	= SdlDB.DBServer.LoadAccount(theInvoice.AccountID);
							if (theRes.GroupReservationFolio > 0)
							{
								List<SdhReservation>		allReservations = null;
								allReservations		= SdlDB.DBServer.GetGroupReservations(theRes.GroupReservationFolio);
								theInv				= new SulWordInvoiceClass(theInvoice.InvoiceID, false, false, theRes, theRes.ContactID, theAccount, theInvoice.Transactions, allReservations, Enums.InvoiceTypeConsts.GroupAccount, email, theInvoice.UseGroupPax);
							}
							else
							{
								theInv				= new SulWordInvoiceClass(theInvoice.InvoiceID, false, false, theRes, theRes.ContactID, theAccount, theInvoice.Transactions, null, Enums.InvoiceTypeConsts.Account, email, theInvoice.UseGroupPax);
							}
						}
						else
						{
							MessageBox.Show(errString, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
			else
			{
				// Pro-forma: filtered with the ProForma invoice types and abandoned when the
				// result is null or empty. theInvoice is read here only for UseGroupPax as
				// LoadInvoice returned it.
				if (contactID > 0)
				{
					filterTrans(allTrans, ref invoiceTransList, Enums.InvoiceType.GuestProForma, theRes, accountID, contactID);
					if (invoiceTransList == null || !(invoiceTransList.Count > 0)) 
						return;
					
					if (theRes.GroupReservationFolio > 0)
					{
						List<SdhReservation>		allReservations = null;
						allReservations		= SdlDB.DBServer.GetGroupReservations(theRes.GroupReservationFolio);
						theInv				= new SulWordInvoiceClass(-1, true, false, theRes, contactID, null, invoiceTransList, allReservations, Enums.InvoiceTypeConsts.GroupGuest, email, theInvoice.UseGroupPax);
					}
					else
					{
						theInv				= new SulWordInvoiceClass(-1, true, false, theRes, contactID, null, invoiceTransList, null, Enums.InvoiceTypeConsts.Guest, email, theInvoice.UseGroupPax);
					}
				}
				else
					if (accountID > 0)
				{
					filterTrans(allTrans, ref invoiceTransList, Enums.InvoiceType.AccountProForma, theRes, accountID, contactID);
					if (invoiceTransList == null || !(invoiceTransList.Count > 0)) 
						return;

					theAccount	= SdlDB.DBServer.LoadAccount(accountID);

					if (theRes.GroupReservationFolio > 0)
					{
						List<SdhReservation>		allReservations = null;
						allReservations		= SdlDB.DBServer.GetGroupReservations(theRes.GroupReservationFolio);
						theInv				= new SulWordInvoiceClass(-1, true, false, theRes, theRes.ContactID, theAccount, invoiceTransList, allReservations, Enums.InvoiceTypeConsts.GroupAccount, email, theInvoice.UseGroupPax);
					}
					else
					{
						theInv				= new SulWordInvoiceClass(-1, true, false, theRes, theRes.ContactID, theAccount, invoiceTransList, null, Enums.InvoiceTypeConsts.Account, email, theInvoice.UseGroupPax);
					}
				}
			}
		}

		/// <summary>
		/// Thin wrapper that takes accountID before contactID and passes them to
		/// FilterTransactionArray1 in the opposite order.
		/// </summary>
		private void filterTrans(List<SdhTransaction> oldArray, ref List<SdhTransaction> newArray, Enums.InvoiceType type, SdhReservation res, int accountID, int contactID)
		{
			SdlDB.DBServer.FilterTransactionArray1(oldArray, ref newArray, res, type, contactID, accountID);
		}

		/// <summary>
		/// Returns only pRes's transactions, fetched from the group folio when pIsGroup is set.
		/// Guest mode keeps transactions with no account and the reservation's main contact;
		/// otherwise it keeps those on pRes.AgentID. tempTransList starts null and changes only
		/// through AddTranToTranArray, so a result with no matches is null.
		/// </summary>
		private List<SdhTransaction> getResTrans(bool pIsGuest, bool pIsGroup, SdhReservation pRes)
		{
			List<SdhTransaction>	passedTranIDs	= null;
			List<SdhTransaction>	tempTransList	= null;
			SdhTransaction			theTrans		= SdlDB.DBServer.LoadTransaction(Enums.TransactionTypes.Invoice);

			if (pIsGroup)
				passedTranIDs = SdlDB.DBServer.GetReservationGroupTransactions(theTrans, pRes.GroupReservationFolio, true);
			else
				passedTranIDs = SdlDB.DBServer.GetReservationGroupTransactions(theTrans, pRes.ReservationID, false);

			if (passedTranIDs != null)
			{
				for (int i = 0; i < passedTranIDs.Count; i++)
				{
					if (passedTranIDs[i].ReservationID == pRes.ReservationID)
					{
						if (pIsGuest)
						{
							if (passedTranIDs[i].AccountID > 0)
								continue;
							if (passedTranIDs[i].ContactID != pRes.ContactID)
								continue;
							SdlCache.AddTranToTranArray(passedTranIDs[i], ref tempTransList);
						}
						else
						{
							if (passedTranIDs[i].AccountID <= 0)
								continue;
							if (passedTranIDs[i].AccountID != pRes.AgentID)
								continue;
							SdlCache.AddTranToTranArray(passedTranIDs[i], ref tempTransList);
						}
					}
				}
			}
			return tempTransList;
		}

		#endregion

		/// <summary>
		/// IsRadioButton1 is the Email choice. Each checked row is invoiced separately, so two
		/// checked rows of one reservation give two invoices, each with its own confirmation
		/// prompt.
		/// </summary>
		private void sulEmailDisplayButtonInvoice_evButtonClick(bool IsRadioButton1)
		{
			for (int i = 0; i < ReservationListView.CheckedItems.Count; i++)
			{
				SolberexQuickCheckOut.tagInfo theTag = (SolberexQuickCheckOut.tagInfo)ReservationListView.CheckedItems[i].Tag;

				GenerateInvoices(theTag.ResID, theTag.AccountID, theTag.ContactID, true, IsRadioButton1);
			}
		}

		/// <summary>
		/// Same loop as the invoice button with invoice false, so each checked row gets a pro-forma
		/// built without SaveInvoice.
		/// </summary>
		private void sulEmailDisplayButtonProForma_evButtonClick(bool IsRadioButton1)
		{
			for (int i = 0; i < ReservationListView.CheckedItems.Count; i++)
			{
				SolberexQuickCheckOut.tagInfo theTag = (SolberexQuickCheckOut.tagInfo)ReservationListView.CheckedItems[i].Tag;

				GenerateInvoices(theTag.ResID, theTag.AccountID, theTag.ContactID, false, IsRadioButton1);
			}
		}

		private void GOAActivationBtn_Click(object sender, EventArgs e)
		{
			// Checks the venue setting again, as the constructor does for the button's Enabled
			// state.
			if (!SdlCache.ActiveVenueAllowGOA)
				return;

			if (!(ReservationListView.CheckedItems.Count > 0))
			{
				MessageBox.Show("Please select at least one guest.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				// Rows lacking a positive reservation or contact id are skipped, which drops
				// individual account rows (ContactID -1). The two lists are de-duplicated
				// separately and not paired: rows for contacts 4 and 6 on folio 30 give ResIDs
				// [30] and ContactIDs [4, 6].
				List<int> ResIDs = new List<int>();
				List<int> ContactIDs = new List<int>();

				foreach (ListViewItem myItem in ReservationListView.CheckedItems)
				{
					if (myItem.Tag == null)
						continue;

					SolberexQuickCheckOut.tagInfo theTag = (SolberexQuickCheckOut.tagInfo)myItem.Tag;
					
					if (theTag.ResID <= 0 || theTag.ContactID <= 0)
						continue;

					if (!ResIDs.Contains(theTag.ResID))
						ResIDs.Add(theTag.ResID);

					if (!ContactIDs.Contains(theTag.ContactID))
						ContactIDs.Add(theTag.ContactID);
				}

				SolberexGuestOnlineAccount activateGOA = new SolberexGuestOnlineAccount(ResIDs, ContactIDs);
				activateGOA.ShowDialog(this);
			}
		
		}

	}
}
