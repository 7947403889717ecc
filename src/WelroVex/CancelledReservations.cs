/*
 * Shows cancelled (inactive) reservations or conferences from SdReservations in one of two list
 * views and lets the user restore one or open it elsewhere. The constructor picks the mode, and
 * loadRes or loadConf builds the query, filters it by departure date against the current time
 * according to DateCheckBox, and refills the visible list with each row's database ID in its Tag.
 * The selection handlers enable the buttons, and RestoreButton_Click acts on the focused item and
 * then reloads the list. openRes passes the selected ID to whoever subscribes to the static
 * callerClickFunc event. mIsConf is the shared state that decides which loader a checkbox change
 * reruns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using SdlBase;
using SdlBase.SemperWCF.Structs;

using SharedUtils;
using SdlBase.SemperWCF;

namespace WelroVex
{
	/// <summary>
	/// Lists cancelled reservations or conferences and allows them to be restored.
	/// </summary>
	public class SolberexCancelledRes : FormTemplate
	{
		private ListView	ResListView;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Button RestoreButton;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ListView ConfListView;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.Button OpenButton;
		private System.Windows.Forms.CheckBox DateCheckBox;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.ColumnHeader columnHeader16;
		private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;

		/// <summary>
		/// Set at the end of the bool constructor and read by DateCheckBox_CheckedChanged to choose
		/// the loader; its false default keeps the parameterless constructor in reservation mode.
		/// </summary>
		private bool mIsConf = false;

		public delegate void doubleClickFunc(int reservationID);
		/// <summary>
		/// Static, so one subscriber list is shared by every instance of this form; openRes does
		/// nothing while it has no subscriber, and the handler receives the database reservation ID
		/// taken from the item Tag.
		/// </summary>
		public static event doubleClickFunc callerClickFunc = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		

		/// <summary>
		/// DateCheckBox starts checked from InitializeComponent, so this first load lists
		/// reservations departing from now onward.
		/// </summary>
		public SolberexCancelledRes()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ResListView.Visible = true;
			ConfListView.Visible = false;
			this.Text = "Cancelled Reservations";
			loadRes();

		}

		/// <summary>
		/// In conference mode the Open button is hidden, and the checkbox moves to its left edge
		/// with Restore placed at the checkbox's right edge, closing the gap.
		/// </summary>
		public SolberexCancelledRes(bool isConf)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.ClientSize = new System.Drawing.Size(700, 400);
			if (isConf == false)
			{
				ResListView.Visible = true;
				ConfListView.Visible = false;
				this.Text = "Cancelled Reservations";
				loadRes();
			}
			else
			{
				ResListView.Visible = false;
				ConfListView.Visible = true;
				this.Text = "Cancelled Conferences";
				loadConf();

				OpenButton.Visible = false;
				DateCheckBox.Left = OpenButton.Left;
				
				RestoreButton.Left = DateCheckBox.Right;
			}
			// Assigned after loading because the loaders do not read it; only later checkbox
			// changes depend on it.
			mIsConf = isConf;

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

		/// <summary>
		/// Column order in each Columns.AddRange fixes the subitem indexes that the loaders fill
		/// and the ColumnClick handlers use to pick sort types.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexCancelledRes));
			this.ResListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.CloseButton = new System.Windows.Forms.Button();
			this.RestoreButton = new System.Windows.Forms.Button();
			this.ConfListView = new System.Windows.Forms.ListView();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
			this.OpenButton = new System.Windows.Forms.Button();
			this.DateCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// ResListView
			// 
			this.ResListView.AllowColumnReorder = true;
            resources.ApplyResources(this.ResListView, "ResListView");
			this.ResListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader18,
            this.columnHeader2,
            this.columnHeader7,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader13,
            this.columnHeader14});
			this.ResListView.FullRowSelect = true;
			this.ResListView.GridLines = true;
			this.ResListView.HideSelection = false;
			this.ResListView.MultiSelect = false;
			this.ResListView.Name = "ResListView";
			this.ResListView.UseCompatibleStateImageBehavior = false;
			this.ResListView.View = System.Windows.Forms.View.Details;
			this.ResListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ResListView_ColumnClick);
			this.ResListView.SelectedIndexChanged += new System.EventHandler(this.ResListView_SelectedIndexChanged);
			this.ResListView.DoubleClick += new System.EventHandler(this.ResListView_DoubleClick);
			// 
			// columnHeader1
			// 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader18
            // 
            resources.ApplyResources(this.columnHeader18, "columnHeader18");
			// 
			// columnHeader2
			// 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader7
			// 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
			// 
			// columnHeader3
			// 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader4
			// 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// columnHeader5
			// 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
			// 
			// columnHeader6
			// 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
			// 
			// columnHeader13
			// 
            resources.ApplyResources(this.columnHeader13, "columnHeader13");
			// 
			// columnHeader14
			// 
            resources.ApplyResources(this.columnHeader14, "columnHeader14");
			// 
			// CloseButton
			// 
            resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// RestoreButton
			// 
            resources.ApplyResources(this.RestoreButton, "RestoreButton");
			this.RestoreButton.Name = "RestoreButton";
			this.RestoreButton.Click += new System.EventHandler(this.RestoreButton_Click);
			// 
			// ConfListView
			// 
			this.ConfListView.AllowColumnReorder = true;
            resources.ApplyResources(this.ConfListView, "ConfListView");
			this.ConfListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader15,
            this.columnHeader16,
            this.columnHeader17});
			this.ConfListView.FullRowSelect = true;
			this.ConfListView.GridLines = true;
			this.ConfListView.HideSelection = false;
			this.ConfListView.MultiSelect = false;
			this.ConfListView.Name = "ConfListView";
			this.ConfListView.UseCompatibleStateImageBehavior = false;
			this.ConfListView.View = System.Windows.Forms.View.Details;
			this.ConfListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ConfListView_ColumnClick);
			this.ConfListView.SelectedIndexChanged += new System.EventHandler(this.ConfListView_SelectedIndexChanged);
			// 
			// columnHeader8
			// 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
			// 
			// columnHeader9
			// 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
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
			// columnHeader15
			// 
            resources.ApplyResources(this.columnHeader15, "columnHeader15");
			// 
			// columnHeader16
			// 
            resources.ApplyResources(this.columnHeader16, "columnHeader16");
			// 
			// columnHeader17
			// 
            resources.ApplyResources(this.columnHeader17, "columnHeader17");
			// 
			// OpenButton
			// 
            resources.ApplyResources(this.OpenButton, "OpenButton");
			this.OpenButton.Name = "OpenButton";
			this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
			// 
			// DateCheckBox
			// 
            resources.ApplyResources(this.DateCheckBox, "DateCheckBox");
			this.DateCheckBox.Checked = true;
			this.DateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.DateCheckBox.Name = "DateCheckBox";
			this.DateCheckBox.CheckedChanged += new System.EventHandler(this.DateCheckBox_CheckedChanged);
			// 
			// SolberexCancelledRes
			// 
            resources.ApplyResources(this, "$this");
			this.Controls.Add(this.DateCheckBox);
			this.Controls.Add(this.OpenButton);
			this.Controls.Add(this.RestoreButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.ResListView);
			this.Controls.Add(this.ConfListView);
			this.Name = "SolberexCancelledRes";
			this.Load += new System.EventHandler(this.SolberexCancelledRes_Load);
			this.ResumeLayout(false);

		}

		private void loadRes()
		{

			int count = 0;
			string sql;

			try
			{
				// Keeps only inactive rows that belong to no conference, excluding wizard
				// cancellations and wait-list status; the dr[0] to dr[13] indexes below depend on
				// this column order.
				sql = "SELECT ReservationID,Restored_ReservationID,Firstname,Lastname,GroupName," +
					"Adults,Child1,Child2,Child3,DateArrival,DateDepart,CancelDate,CancelReason,Cancel_UserID " +
					"FROM SdReservations INNER JOIN " + SdlCache.GetSharedTableName("SdContacts") + " ON SdReservations.ContactID=" + SdlCache.GetSharedTableName("SdContacts") +
					".ContactID WHERE SdReservations.IsActive=" + SdlDB.SQLBoolean(false) + " AND Conf_ReservationID IS NULL AND SdReservations.CancelReason NOT LIKE '%Wizard was cancelled%' AND SdReservations.ReservationStatusID <> " + ((int)SdlBase.SemperWCF.Enums.ReservationStatus.WaitList);

				// Checked lists departures at or after the parameter and unchecked lists those
				// before it, so the two modes split the rows without overlap.
				if (DateCheckBox.Checked)
				{
					sql += " AND DateDepart>=@DateDepart";
				}
				else
				{
					sql += " AND DateDepart<@DateDepart";
				}


				List<DBParam> dbParams = new List<DBParam>();
				DBParam dbParam = new DBParam();

				dbParam.Name = "@DateDepart";
				dbParam.DBType = DbType.DateTime;
				// The comparison uses the current time of day, not just today's date.
				dbParam.Value = DateTime.Now;

				dbParams.Add(dbParam);

				System.Data.DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(sql, dbParams));

				// BeginUpdate suppresses redrawing while rows are added, and Clear keeps a reload
				// from duplicating rows.
				ResListView.BeginUpdate();
				ResListView.Items.Clear();


				foreach (DataRow dr in dt.Rows)
				{

					int reservationID = SdlDB.SQLGetId(dr[0]);
					ListViewItem lvi = new ListViewItem(reservationID.ToString());
					// A restored-to ID is shown only when positive, otherwise the cell is empty;
					// that emptiness later drives the highlight and whether Restore is enabled.
					lvi.SubItems.Add(SdlDB.SQLGetId(dr[1]) > 0 ? SdlDB.SQLGetId(dr[1]).ToString() : "");
					lvi.SubItems.Add(SdlDB.SQLGetString(dr[2]) + " " + SdlDB.SQLGetString(dr[3]));
					lvi.SubItems.Add(SdlDB.SQLGetString(dr[4]));
					// Guest total is adults plus the three child columns, for example 2, 1, 0 and
					// 0 gives "3"; a value Convert.ToInt16 cannot convert throws and is rewrapped
					// by the catch below.
					lvi.SubItems.Add((Convert.ToInt16(dr[5]) + Convert.ToInt16(dr[6]) + Convert.ToInt16(dr[7]) + Convert.ToInt16(dr[8])).ToString());
					lvi.SubItems.Add(SdlDB.SQLGetDateTime(dr[9]).ToShortDateString());
					lvi.SubItems.Add(SdlDB.SQLGetDateTime(dr[10]).ToShortDateString());
					// A missing cancel date (MinValue after conversion) is shown as today's date.
					lvi.SubItems.Add((SdlDB.SQLGetDateTime(dr[11]) == DateTime.MinValue ? DateTime.Now.ToShortDateString() : SdlDB.SQLGetDateTime(dr[11]).ToShortDateString()));
					lvi.SubItems.Add(SdlDB.SQLGetString(dr[12]));
					lvi.SubItems.Add(SdlCache.GetUserFirstLastName(SdlDB.SQLGetId(dr[13])));

					// here we reference the database index and not the display index
					lvi.Tag = SdlDB.SQLGetId(dr[0]);

					// Rows that already point to a restored reservation are tinted.
					if (lvi.SubItems[1].Text.Trim() != "")
					{
						// restored
						lvi.BackColor = Color.LightSteelBlue;
					}


					ResListView.Items.Add(lvi);
					count++;
				}
				ResListView.EndUpdate();
			}
			catch (Exception e)
			{
				// Any failure in the query or the row loop surfaces as this wrapped exception with
				// the original as its inner exception.
				throw new Exception("Could not load cancelled reservations", e);
			}
		}

		/// <summary>
		/// Lists only rows flagged as conferences, with no join; account and contact names are
		/// fetched through one server call per row each.
		/// </summary>
		private void loadConf()
		{
			int count = 0;
			string sql;

			try
			{
				sql = "SELECT Conf_ReservationID,GroupName,DateArrival,Other_AccountID,Account_ContactID,CancelDate,CancelReason,Cancel_UserID " +
					"FROM SdReservations WHERE SdReservations.IsActive=" + SdlDB.SQLBoolean(false) + " AND IsConference=" + SdlDB.SQLBoolean(true);

				if (DateCheckBox.Checked)
				{
					sql += " AND DateDepart>=@DateDepart";
				}
				else
				{
					sql += " AND DateDepart<@DateDepart";
				}

				List<DBParam> dbParams = new List<DBParam>();
				DBParam dbParam = new DBParam();

				dbParam.Name = "@DateDepart";
				dbParam.DBType = DbType.DateTime;
				dbParam.Value = DateTime.Now;

				dbParams.Add(dbParam);

				System.Data.DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(sql, dbParams));


				ConfListView.BeginUpdate();
				ConfListView.Items.Clear();
				foreach (DataRow dr in dt.Rows)
				{
					ListViewItem lvi;

					// The second argument is the image index, set here to the running row number.
					lvi = new ListViewItem(SdlDB.SQLGetId(dr[0]).ToString(), count);
					lvi.SubItems.Add(SdlDB.SQLGetString(dr[1]));
					// Arrival is written as day, full month name and two-digit year, unlike the
					// short dates used elsewhere.
					lvi.SubItems.Add(SdlDB.SQLGetDateTime(dr[2]).ToString("dd MMMM yy"));
					lvi.SubItems.Add(SdlDB.DBServer.GetAccountName(SdlDB.SQLGetId(dr[3])));
					lvi.SubItems.Add(SdlDB.DBServer.GetContactTitleSurname(SdlDB.SQLGetId(dr[4])));
					lvi.SubItems.Add((SdlDB.SQLGetDateTime(dr[5]) == DateTime.MinValue ? DateTime.Now.ToShortDateString() : SdlDB.SQLGetDateTime(dr[5]).ToShortDateString()));
					lvi.SubItems.Add(SdlDB.SQLGetString(dr[6]));
					lvi.SubItems.Add(SdlCache.GetUserFirstLastName(SdlDB.SQLGetId(dr[7])));


					// here we reference the database index and not the display index
					lvi.Tag = SdlDB.SQLGetId(dr[0]);


					ConfListView.Items.Add(lvi);

					count++;
				}
				ConfListView.EndUpdate();
			}
			catch (Exception e)
			{
				throw new Exception("Could not load cancelled conferences", e);
			}
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Columns 0 and 1 (the two IDs) sort as integers, and columns 5 to 7 (arrival, departure,
		/// cancel date) sort as dates; for example, clicking column 6 selects tDate and any other
		/// column sorts as text.
		/// </summary>
		private void ResListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			SharedUtils.SulListViewSorterClass.dataType dt = SharedUtils.SulListViewSorterClass.dataType.tString;
			if (e.Column == 0 || e.Column == 1) dt = SharedUtils.SulListViewSorterClass.dataType.tInt;
			if (e.Column >= 5 && e.Column <= 6 || e.Column == 7) dt = SharedUtils.SulListViewSorterClass.dataType.tDate;

			SharedUtils.SulListViewSorterClass.SortListView(sender, e.Column, dt);
		}

		/// <summary>
		/// The reservation list is checked first, and each branch acts on FocusedItem, which with
		/// MultiSelect off is the row the user picked.
		/// </summary>
		private void RestoreButton_Click(object sender, System.EventArgs e)
		{

			if (ResListView.SelectedItems.Count > 0)
			{
				// this id relates to the actual database reservation id
				if (ResListView.FocusedItem.Tag != null)
				{

					// A pending refund blocks the restore before the dialog opens.
					if (SdlDB.DBServer.CheckRefund((int)ResListView.FocusedItem.Tag))
					{
						MessageBox.Show(this, SdlResources.getValue("strProcessRefund"), SdlResources.getValue("strRestore"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
								
					int currentReservationID = (int)ResListView.FocusedItem.Tag;
			
					//open restore
					SolberexRestoreReservation res = new SolberexRestoreReservation((int)ResListView.FocusedItem.Tag);
					res.ShowDialog(this);

					// The list is reloaded and the activity logged once the dialog closes,
					// whatever the user did in it.
					loadRes();
							
					SdlDB.DBServer.AddActivity("User re-instated reservation", SdlBase.SemperWCF.Enums.ActivityCategory.Reservation, currentReservationID, SdlCache.ActiveUserID);
				}
			}
			else if (ConfListView.SelectedItems.Count > 0)
			{
				if (ConfListView.FocusedItem.Tag != null)
				{

					SdhReservation oRes = SdlDB.DBServer.LoadReservation1(-1);
					List<int> lngList = SdlDB.DBServer.RestoreConference((int)ConfListView.FocusedItem.Tag, SdlCache.ActiveUserID);
					// A non-null result lists the product IDs that failed; each one is reported by
					// name and description in a single message.
					if (lngList != null)
					{
						string msg = "The following products in this conference could not be restored:\r\n";
						foreach (int lngProd in lngList)
							msg += SdlCache.GetProductName(lngProd) + " - " + SdlCache.GetProductDescription(lngProd) + "\r\n";
						MessageBox.Show(this, msg, "Restore", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					loadConf();

					SdlDB.DBServer.AddActivity("User re-instated a cancelled conference", SdlBase.SemperWCF.Enums.ActivityCategory.Conference, -1, SdlCache.ActiveUserID);

				}
			}
			
			// Both buttons are disabled after any attempt, and the next selection re-enables them.
			RestoreButton.Enabled = false;
			OpenButton.Enabled = false;
		}

		
		private void ConfListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			SharedUtils.SulListViewSorterClass.dataType dt = SharedUtils.SulListViewSorterClass.dataType.tString;
			// Column 0 sorts as an integer, columns 2 and 3 as dates, and the rest as text.
			if (e.Column == 0) dt = SharedUtils.SulListViewSorterClass.dataType.tInt;
			else if (e.Column == 2 || e.Column == 3) dt = SharedUtils.SulListViewSorterClass.dataType.tDate;

			SharedUtils.SulListViewSorterClass.SortListView(sender, e.Column, dt);
		}

		private void OpenButton_Click(object sender, System.EventArgs e)
		{
			openRes();
		}

		/// <summary>
		/// Raises the event only when there is a subscriber, a selected reservation row and a
		/// positive ID in its Tag; the conference list is never used here.
		/// </summary>
		private void openRes()
		{
			// make sure event subscribed to
			if (callerClickFunc == null) return;

			if (ResListView.SelectedItems.Count > 0)
			{
				if (ResListView.FocusedItem.Tag != null)
				{
					// this id relates to the actual database reservation id
					int reservationID = (int)ResListView.FocusedItem.Tag;
					if (reservationID > 0)
					{
						callerClickFunc(reservationID);
					}
				}
			}
		}

		private void ConfListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Any conference selection enables both buttons, although Open stays hidden in
			// conference mode.
			if (ConfListView.SelectedItems.Count > 0)
			{
				RestoreButton.Enabled = true;
				OpenButton.Enabled = true;
			}
			else
			{
				RestoreButton.Enabled = false;
				OpenButton.Enabled = false;
			}
		}

		private void ResListView_DoubleClick(object sender, System.EventArgs e)
		{
			openRes();
		}

		private void ResListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ResListView.SelectedItems.Count > 0)
			{
				OpenButton.Enabled = true;
				// Open is enabled for any selection, but Restore only for rows whose restored-to
				// cell is empty, so an already restored reservation is not offered again.
				if (ResListView.SelectedItems[0].SubItems[1].Text.Trim() == "") RestoreButton.Enabled = true;
			}
			else
			{
				RestoreButton.Enabled = false;
				OpenButton.Enabled = false;
			}
		}



		/// <summary>
		/// Restore is shown only while departures from now onward are listed, and either way the
		/// active list is reloaded with the new filter.
		/// </summary>
		private void DateCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (DateCheckBox.Checked)
			{
				RestoreButton.Visible = true;
			}
			else
			{
				RestoreButton.Visible = false;
			}

			if (mIsConf == true)
				loadConf();
			else
				loadRes();

		}

		private void SolberexCancelledRes_Load(object sender, System.EventArgs e)
		{
			// The form closes itself on load when the active user fails this permission check.
			if (SdlCache.ActiveUserMayExecute(603, this) == false)
				Close();		
		}

	}
}
