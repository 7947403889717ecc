/*
 * Lists reservations with arrival dates from today onward, showing each one's deposit due, deposit
 * payments received and outstanding amount, with totals shown in three labels.
 * getOutstandingDepositDetails builds the query from the radio-button state, fills the list and
 * recomputes the totals. The constructor, every filter change, a double-click, a payment and a
 * bulk recalculation all end by calling it again. The payment and recalculation handlers load each
 * reservation and its group payment transactions through the data server and hand them to a
 * deposit recalculator. A double-click raises a static event that any caller can subscribe to.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Data;
using System.Windows.Forms;

using System.Collections.Generic;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using Enums = SdlBase.SemperWCF.Enums;
using SharedUtils;
using SuReports;


namespace WelroVex
{
public class SolberexAccountTrack : SdlBase.FormTemplate
{
	private System.Windows.Forms.ListView DetailsListView;
	private System.Windows.Forms.Button CloseButton;
	private System.Windows.Forms.GroupBox groupBox1;
	private System.Windows.Forms.Button ReportsButton;
	private System.Windows.Forms.Button PaymentButton;
	private System.Windows.Forms.RadioButton CurrentRadioButton;
	private System.Windows.Forms.RadioButton AllRadioButton;
	private System.Windows.Forms.Label DepositLabel;
	private System.Windows.Forms.Label RecievedLabel;
	private System.Windows.Forms.Label OutstandingLabel;
	private System.Windows.Forms.Button RecalcButton;
    /// <summary>
    /// Subscribers receive the selected reservation ID and this form's Name.
    /// </summary>
    public delegate void doubleClickFunc(int reservationID, string pFormName);
    /// <summary>
    /// Static, so one subscriber list is shared by every instance of this form; with no subscriber
    /// a double-click does nothing.
    /// </summary>
    public static event doubleClickFunc callerClickFunc = null;
    private GroupBox groupBox2;
    private RadioButton radioButtonResDeposits;
    private RadioButton radioButtonConfDeposits;
    private System.ComponentModel.Container components = null;
	
	public SolberexAccountTrack()
	{
		InitializeComponent();
		addColumns();
        // Checking this button raises its CheckedChanged handler, which loads the list, so only
        // the other branch needs an explicit load. The designer sets AllRadioButton.Checked before
        // wiring its handler, so that does not trigger a load.
        if (SdlDB.CurrentApp == SdlDB.eApp.Conference) radioButtonConfDeposits.Checked = true;
        else getOutstandingDepositDetails();

	} //Constructor
	
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexAccountTrack));
        this.DetailsListView = new System.Windows.Forms.ListView();
        this.CloseButton = new System.Windows.Forms.Button();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.AllRadioButton = new System.Windows.Forms.RadioButton();
        this.CurrentRadioButton = new System.Windows.Forms.RadioButton();
        this.ReportsButton = new System.Windows.Forms.Button();
        this.PaymentButton = new System.Windows.Forms.Button();
        this.DepositLabel = new System.Windows.Forms.Label();
        this.RecievedLabel = new System.Windows.Forms.Label();
        this.OutstandingLabel = new System.Windows.Forms.Label();
        this.RecalcButton = new System.Windows.Forms.Button();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.radioButtonResDeposits = new System.Windows.Forms.RadioButton();
        this.radioButtonConfDeposits = new System.Windows.Forms.RadioButton();
        this.groupBox1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.SuspendLayout();
        // 
        // DetailsListView
        // 
        this.DetailsListView.AllowColumnReorder = true;
        resources.ApplyResources(this.DetailsListView, "DetailsListView");
        this.DetailsListView.FullRowSelect = true;
        this.DetailsListView.GridLines = true;
        this.DetailsListView.MultiSelect = false;
        this.DetailsListView.Name = "DetailsListView";
        this.DetailsListView.UseCompatibleStateImageBehavior = false;
        this.DetailsListView.View = System.Windows.Forms.View.Details;
        this.DetailsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.DetailsListView_ColumnClick);
        this.DetailsListView.SelectedIndexChanged += new System.EventHandler(this.DetailsListView_SelectedIndexChanged);
        this.DetailsListView.DoubleClick += new System.EventHandler(this.DetailsListView_Click);
        // 
        // CloseButton
        // 
        resources.ApplyResources(this.CloseButton, "CloseButton");
        this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.CloseButton.Name = "CloseButton";
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.AllRadioButton);
        this.groupBox1.Controls.Add(this.CurrentRadioButton);
        resources.ApplyResources(this.groupBox1, "groupBox1");
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.TabStop = false;
        // 
        // AllRadioButton
        // 
        resources.ApplyResources(this.AllRadioButton, "AllRadioButton");
        this.AllRadioButton.Checked = true;
        this.AllRadioButton.Name = "AllRadioButton";
        this.AllRadioButton.TabStop = true;
        this.AllRadioButton.CheckedChanged += new System.EventHandler(this.AllRadioButton_CheckedChanged);
        // 
        // CurrentRadioButton
        // 
        resources.ApplyResources(this.CurrentRadioButton, "CurrentRadioButton");
        this.CurrentRadioButton.Name = "CurrentRadioButton";
        this.CurrentRadioButton.CheckedChanged += new System.EventHandler(this.AllRadioButton_CheckedChanged);
        // 
        // ReportsButton
        // 
        resources.ApplyResources(this.ReportsButton, "ReportsButton");
        this.ReportsButton.Name = "ReportsButton";
        this.ReportsButton.Click += new System.EventHandler(this.ReportsButton_Click);
        // 
        // PaymentButton
        // 
        resources.ApplyResources(this.PaymentButton, "PaymentButton");
        this.PaymentButton.Name = "PaymentButton";
        this.PaymentButton.Click += new System.EventHandler(this.PaymentButton_Click);
        // 
        // DepositLabel
        // 
        resources.ApplyResources(this.DepositLabel, "DepositLabel");
        this.DepositLabel.Name = "DepositLabel";
        // 
        // RecievedLabel
        // 
        resources.ApplyResources(this.RecievedLabel, "RecievedLabel");
        this.RecievedLabel.Name = "RecievedLabel";
        // 
        // OutstandingLabel
        // 
        resources.ApplyResources(this.OutstandingLabel, "OutstandingLabel");
        this.OutstandingLabel.Name = "OutstandingLabel";
        // 
        // RecalcButton
        // 
        resources.ApplyResources(this.RecalcButton, "RecalcButton");
        this.RecalcButton.Name = "RecalcButton";
        this.RecalcButton.Click += new System.EventHandler(this.RecalcButton_Click);
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.radioButtonResDeposits);
        this.groupBox2.Controls.Add(this.radioButtonConfDeposits);
        resources.ApplyResources(this.groupBox2, "groupBox2");
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.TabStop = false;
        // 
        // radioButtonResDeposits
        // 
        resources.ApplyResources(this.radioButtonResDeposits, "radioButtonResDeposits");
        this.radioButtonResDeposits.Checked = true;
        this.radioButtonResDeposits.Name = "radioButtonResDeposits";
        this.radioButtonResDeposits.TabStop = true;
        this.radioButtonResDeposits.UseVisualStyleBackColor = true;
        // 
        // radioButtonConfDeposits
        // 
        resources.ApplyResources(this.radioButtonConfDeposits, "radioButtonConfDeposits");
        this.radioButtonConfDeposits.Name = "radioButtonConfDeposits";
        this.radioButtonConfDeposits.UseVisualStyleBackColor = true;
        this.radioButtonConfDeposits.CheckedChanged += new System.EventHandler(this.radioButtonConfDeposits_CheckedChanged);
        // 
        // $this
        // 
        resources.ApplyResources(this, "$this");
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.RecalcButton);
        this.Controls.Add(this.OutstandingLabel);
        this.Controls.Add(this.RecievedLabel);
        this.Controls.Add(this.DepositLabel);
        this.Controls.Add(this.PaymentButton);
        this.Controls.Add(this.ReportsButton);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.CloseButton);
        this.Controls.Add(this.DetailsListView);
        this.MinimizeBox = false;
        this.Name = "SolberexAccountTrack";
        this.Load += new System.EventHandler(this.SolberexAccountTrack_Load);
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }


	/// <summary>
	/// Rebuilds the list and the totals from scratch. The query filters on the Current/All and
	/// reservation/conference radio buttons at the moment of the call.
	/// </summary>
	private void getOutstandingDepositDetails()
	{
		DateTime StartDate = SqlDateTime.MinValue.Value;
		DateTime EndDate = DateTime.MaxValue;

		int ReservationID;
		string Agent;
		string Guest;
        string GroupName;
		DateTime ArrivalDate;
		DateTime DepartureDate;
		DateTime CreateDate;
		decimal Deposit = 0;
		decimal Received = 0;
		decimal Outstanding = 0;
		DateTime DueDate;

		decimal TotDeposits = 0;
		decimal TotReceived = 0;
		decimal TotOutstanding = 0;

		Cursor tempCursor = Cursor.Current;
		Cursor.Current = Cursors.WaitCursor;
		
		try {

            // The rows are active reservations with status Reservation that arrive today or later
            // and are not conference rooms, with IsConference matching the conference option. A
            // group member that charges to its master is left out, because only the master row
            // matches the first group clause. The received amount is selected before
            // DepositAmount, so columns 7 and 8 are read in that order below.
            string Sql = "SELECT " +
                "  SdReservations.ReservationID," +
                "(SELECT " + SdlCache.GetSharedTableName("SdAccounts") + ".Name FROM  " + SdlCache.GetSharedTableName("SdAccounts") + " WHERE  " + SdlCache.GetSharedTableName("SdAccounts") + ".AccountID = SdReservations.Agent_AccountID)," +
                "(SELECT (" + SdlCache.GetSharedTableName("SdContacts") + ".Firstname + ' ' + " + SdlCache.GetSharedTableName("SdContacts") + ".Lastname) FROM " + SdlCache.GetSharedTableName("SdContacts") + " WHERE " + SdlCache.GetSharedTableName("SdContacts") + ".ContactID = SdReservations.ContactID)," +
                "  SdReservations.GroupName," +
                "  SdReservations.DateArrival," +
                "  SdReservations.DateDepart," +
                "  SdReservations.DateCreated," +
                "(SELECT SUM(SdTransactions.Amount) " +
                "FROM SdTransactions " +
                " WHERE " + SdlCache.GetIsDepositString("SdTransactions") + " AND PaymentTypeID IS NOT NULL AND SdTransactions.Cancel_TransactionID IS NULL AND SdTransactions.ReservationID = SdReservations.ReservationID)," +
                "  SdReservations.DepositAmount," +
                "  SdReservations.DepositDate " +
                "FROM SdReservations " +
                " WHERE SdReservations.IsActive=" + SdlDB.SQLBoolean(true) + " AND SdReservations.DateArrival>=@DateArrival AND SdReservations.ReservationStatusID=" + ((int)Enums.ReservationStatuses.Reservation).ToString() +
                " AND SdReservations.IsConfRoom=" + SdlDB.SQLBoolean(false) +
                " AND ((SdReservations.Group_ReservationID IS NOT NULL AND SdReservations.Group_ReservationID=SdReservations.ReservationID AND ChargeMaster=" + SdlDB.SQLBoolean(true) + ") OR (SdReservations.Group_ReservationID IS NULL) OR " +
                " (SdReservations.Group_ReservationID IS NOT NULL AND ChargeMaster=" + SdlDB.SQLBoolean(false) + ")) AND SdReservations.IsConference=" + SdlDB.SQLBoolean(radioButtonConfDeposits.Checked);
            // With the Current option, the list is limited to deposits whose due date is before
            // today.
            if (CurrentRadioButton.Checked)
                Sql += " AND SdReservations.DepositDate<@DepositDate";
            Sql += " ORDER BY SdReservations.DateArrival";

            List<DBParam> ReplaceValues = new List<DBParam>();
            DBParam Param;

            Param = new DBParam();
            Param.Name = "@DateArrival";
            Param.DBType = DbType.DateTime;
            Param.Value = DateTime.Today.Date;
            ReplaceValues.Add(Param);

            // This parameter is added only when the SQL above contains @DepositDate, so the
            // parameter list matches the query text.
            if (CurrentRadioButton.Checked)
            {
                Param = new DBParam();
                Param.Name = "@DepositDate";
                Param.DBType = DbType.DateTime;
                Param.Value = DateTime.Today.Date;
                ReplaceValues.Add(Param);
            }

            DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(Sql, ReplaceValues));

			DetailsListView.BeginUpdate();
			DetailsListView.Items.Clear();

            foreach (DataRow dr in dt.Rows)
            {
				ReservationID = SdlDB.SQLGetId(dr[0]);
				// An empty agent name is shown as "Guest" and an empty contact name as "Unknown".
				Agent = SdlDB.SQLGetString(dr[1]) == "" ? "Guest" : SdlDB.SQLGetString(dr[1]).Trim();
				Guest = SdlDB.SQLGetString(dr[2]) == "" ? "Unknown" : SdlDB.SQLGetString(dr[2]).Trim();
                GroupName = SdlDB.SQLGetString(dr[3]).Trim();
				ArrivalDate = SdlDB.SQLGetDateTime(dr[4]);
				DepartureDate = SdlDB.SQLGetDateTime(dr[5]);
				CreateDate = SdlDB.SQLGetDateTime(dr[6]);
				// Column 7 is the sum of non-cancelled deposit transactions that have a payment
				// type; column 8 is the reservation's DepositAmount.
				Received = SdlDB.SQLGetDecimal(dr[7]);
				Deposit = SdlDB.SQLGetDecimal(dr[8]);
				DueDate = SdlDB.SQLGetDateTime(dr[9]);
                
                // The two values are added exactly as stored. For example, Deposit 500.00 and
                // Received -200.00 give Outstanding 300.00.
                Outstanding = Deposit + Received;

				ListViewItem item = new ListViewItem(ReservationID.ToString());
				item.SubItems.Add(Agent);
				item.SubItems.Add(Guest);
                item.SubItems.Add(GroupName);
                // A due date after arrival is shown as the arrival date and coloured red; the
                // clamped date then also feeds the overdue check below.
                if (DueDate > ArrivalDate)
                {
                    DueDate = ArrivalDate;
                    item.ForeColor = Color.Red;
                }
                item.SubItems.Add(ArrivalDate.ToShortDateString());
                item.SubItems.Add(DueDate.ToShortDateString());
				item.SubItems.Add(Deposit.ToString("0.00"));
				item.SubItems.Add(Received.ToString("0.00"));
				item.SubItems.Add(Outstanding.ToString("0.00"));
				item.SubItems.Add(DepartureDate.ToShortDateString());
				// The double-click and Payment handlers read the reservation ID back from Tag by
				// casting it to int.
				item.Tag = ReservationID;

                // Also marks red any row whose due date has already passed.
                if (DueDate < DateTime.Now)
                    item.ForeColor = Color.Red;

				DetailsListView.Items.Add(item);

				TotDeposits += Deposit;
				TotReceived += Received;
				TotOutstanding += Outstanding;
            }

            DepositLabel.Text = "Total Deposits : " + TotDeposits.ToString("0.00");
            RecievedLabel.Text = "Total Received : " + TotReceived.ToString("0.00");
            OutstandingLabel.Text = "Total Outstanding : " + TotOutstanding.ToString("0.00");



			DetailsListView.EndUpdate();

		} catch (Exception ex) {
			// Rethrows with the same message and the original exception as the inner exception.
			throw new Exception(ex.Message, ex);
		}

		Cursor.Current = tempCursor;
	}

	private void DetailsListView_Click(object sender, System.EventArgs e)
	{
		if (DetailsListView.SelectedItems.Count > 0)
		{
			// Items[FocusedItem.Index] is the focused item itself; its Tag holds the reservation
			// ID stored while the list was filled.
			int ResID = (int) DetailsListView.Items[DetailsListView.FocusedItem.Index].Tag;
			if (ResID > 0)
			{
				if (callerClickFunc == null)
					return;
				callerClickFunc(ResID, Name);

				// Reloads after the callback returns, so any changes made during it appear in the
				// list.
				getOutstandingDepositDetails();
			} //if
		} //if
	}//DetailsListView_Click

	public void RefreshListView()
	{
		getOutstandingDepositDetails();
	}//RefreshListView

	private void clearColumns()
	{
		DetailsListView.Clear();
	}

	/// <summary>
	/// ListView.Clear removes items as well as columns. The column order here must match the
	/// SubItems order in getOutstandingDepositDetails and the indexes in
	/// DetailsListView_ColumnClick.
	/// </summary>
	private void addColumns()
	{
		clearColumns();

        DetailsListView.Columns.Add("Folio", 50, HorizontalAlignment.Left);
        DetailsListView.Columns.Add("Payment Resp.", 110, HorizontalAlignment.Left);
        DetailsListView.Columns.Add("Guest", 130, HorizontalAlignment.Left);
        DetailsListView.Columns.Add("Group Name", 70, HorizontalAlignment.Left);
        DetailsListView.Columns.Add("Arrival", 70, HorizontalAlignment.Left);
        DetailsListView.Columns.Add("Due Date", 70, HorizontalAlignment.Left);
        DetailsListView.Columns.Add("Deposit Due", 80, HorizontalAlignment.Right);
        DetailsListView.Columns.Add("Received", 80, HorizontalAlignment.Right);
        DetailsListView.Columns.Add("Outstanding", 80, HorizontalAlignment.Right);
        DetailsListView.Columns.Add("Departure", 70, HorizontalAlignment.Left);

	}

	private void DetailsListView_ColumnClick(object sender, ColumnClickEventArgs e)
	{
		SulListViewSorterClass.dataType DataType = SulListViewSorterClass.dataType.strcmp;
		// Indexes follow addColumns: 0 is Folio, 6 to 8 are amounts and 4, 5 and 9 are dates;
		// every other column sorts as text.
		if (e.Column == 0 || e.Column == 6 || e.Column == 7 || e.Column == 8)
			DataType = SulListViewSorterClass.dataType.numeric;
		if (e.Column == 4 || e.Column == 5 || e.Column == 9)
			DataType = SulListViewSorterClass.dataType.datetime;
		SulListViewSorterClass.SortListView(sender, e.Column, DataType);
	}

	private void ReportsButton_Click(object sender, System.EventArgs e)
	{
		SolberexReportForm RF = new SolberexReportForm(Enums.ReportFilter.Solberex_Outstanding_Deposits);
		RF.ShowDialog(this);
	}		

	private void PaymentButton_Click(object sender, EventArgs e)
	{
        if (DetailsListView.SelectedItems.Count > 0)
        {
            // Uses the focused item, which matches the selection because the list does not allow
            // multiple selection.
            int ResID = (int)DetailsListView.FocusedItem.Tag;
            if (ResID > 0) {
                SdhReservation Res = SdlDB.DBServer.LoadReservation1(ResID);
                // Opens the payment dialog for the reservation's agent, with the reservation's
                // deposit amount as the amount.
                SolberexPay PF = new SolberexPay(Res, Res.AgentID, Res.DepositAmount);
                PF.ShowDialog(this);
                SdhTransaction Trans = SdlDB.DBServer.LoadTransaction(Enums.TransactionTypes.Payment);
                // After the dialog closes, the group's payment transactions are loaded again so
                // the recalculator sees any payment just made.
                List<SdhTransaction> TransListCol = SdlDB.DBServer.GetReservationGroupTransactions(Trans, Res.ReservationID, false);
                SolberexDepositReCalc DRC = new SolberexDepositReCalc(Res, TransListCol);
                Res = DRC.Res;
                // Reloads so the list and totals include the new payment.
                getOutstandingDepositDetails();
            }
        }
	}

	private void SolberexAccountTrack_Load(object sender, EventArgs e)
	{
		// Closes the form while it is loading if the active user lacks the deposit-tracking
		// option.
		if(!SdlCache.ActiveUserMayExecute((int)Enums.eOptions.Solberex_Dep_Track,this))
			Close();	
		
	}

	/// <summary>
	/// Shared by both the All and Current buttons, and raised both when a button is checked and
	/// when it is unchecked.
	/// </summary>
	private void AllRadioButton_CheckedChanged(object sender, EventArgs e)
	{
		getOutstandingDepositDetails();
	}

	/// <summary>
	/// After confirmation, recalculates and saves the deposit of each reservation that arrives
	/// today or later. The selection includes non-group reservations and group masters, and
	/// conference reservations are not filtered out.
	/// </summary>
	private void RecalcButton_Click(object sender, EventArgs e)
	{
		if (MessageBox.Show(this, 
			SdlResources.getValue("strRecalcDep") +
			"\n\n" + SdlResources.getValue("strContinue"),
			 SdlResources.getValue("strHRecalcDep"), 
			MessageBoxButtons.YesNo,
			MessageBoxIcon.Question,
			MessageBoxDefaultButton.Button1) == DialogResult.Yes)
		{
			Cursor Cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
            SdlBase.SulWaitDiag waitdiag;
			int ResID,i=1;
			string Sql;
			try 
			{
                waitdiag = new SdlBase.SulWaitDiag("Recalculating Reservation Deposits", "");
                Sql = "SELECT ReservationID FROM SdReservations " +
                "  WHERE SdReservations.IsActive=" + SdlDB.SQLBoolean(true) + " AND SdReservations.DateArrival>=@DateArrival AND SdReservations.ReservationStatusID=" + ((int)Enums.ReservationStatuses.Reservation).ToString() +
                " AND (Group_reservationID IS NULL OR SdReservations.ReservationID = Group_reservationID)";
                RecalcButton.Enabled = false;

                List<DBParam> ReplaceValues = new List<DBParam>();
                DBParam Param;
                Param = new DBParam();
                Param.Name = "@DateArrival";
                Param.DBType = DbType.DateTime;
                Param.Value = DateTime.Today.Date;
                ReplaceValues.Add(Param);

                DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(Sql, ReplaceValues));

                // One payment-type transaction is loaded once and reused as the template for every
                // reservation's transaction lookup.
                SdhTransaction Trans = SdlDB.DBServer.LoadTransaction(Enums.TransactionTypes.Payment);
                foreach (DataRow dr in dt.Rows)
                {
                    ResID = SdlDB.SQLGetId(dr[0]);

                    // The counter starts at 1, so the label reads "1 of N" for the first row.
                    waitdiag.changeLabel("Recalculating Reservation Deposit\n" + i++.ToString() + " of " + dt.Rows.Count.ToString());
                    
                    SdhReservation Res = SdlDB.DBServer.LoadReservation1(ResID);
                    // A custom deposit is reset to the default percentage for this reservation
                    // before recalculating.
                    if (Res.CustomDeposit)
                    {
                        Res.CustomDeposit = false;
                        Res.DepositPercentage = SdlCache.GetDepositPerc(Res);
                    }
                    List<SdhTransaction> TransListCol = SdlDB.DBServer.GetReservationGroupTransactions(Trans, Res.ReservationID, false);
                    SolberexDepositReCalc DRC = new SolberexDepositReCalc(Res, TransListCol);
                    DRC.SaveDepositValues();
                }
                waitdiag.kill();
                RecalcButton.Enabled = true;
				getOutstandingDepositDetails();
			} 
			catch (Exception ex) 
			{
				throw new Exception(ex.Message, ex);
			}

			Cursor.Current = Cursor;
		}
	}

	/// <summary>
	/// Payment is enabled only while a row is selected.
	/// </summary>
	private void DetailsListView_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (DetailsListView.SelectedItems.Count > 0)
			PaymentButton.Enabled = true;
		else
			PaymentButton.Enabled = false;
	}

    /// <summary>
    /// Also raised when this button is unchecked, so choosing the reservation option reloads the
    /// list through here too.
    /// </summary>
    private void radioButtonConfDeposits_CheckedChanged(object sender, EventArgs e)
    {
        getOutstandingDepositDetails();
    }

}//SolberexAccountTrack
}
