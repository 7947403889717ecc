/*
 * Shows active no-show reservations and lets the user open, restore, cancel or check out the
 * selected one. loadNoShows builds one SQL query with per-reservation subqueries for charges,
 * expenses, payments and balance, runs it with an arrival-date parameter, and fills the list view,
 * storing each reservation ID in the item's Tag. Each action handler reads that Tag from the
 * single selected row, acts through the server, another form or a subscriber, and then usually
 * calls loadNoShows so the list shows the change. The three radio buttons and the date picker
 * share one reload path that sets the date filter and whether zero balances are hidden.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;
using SdlBase;
using ShInterface;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SdlBase.SemperWCF.Enums;
using System.Collections.Generic;

namespace WelroVex
{
	public class SolberexNoShow : FormTemplate
	{
		private Button CloseButton;
		private Button RestoreButton;
		private Button OpenButton;
		private DateTimePicker ArrivalDateTimePicker;
		private Button DeleteButton;
		private ListView NoShowsListView;
		private ColumnHeader FoliocolumnHeader;
		private ColumnHeader RoomcolumnHeader;
		private ColumnHeader NamescolumnHeader;
		private ColumnHeader GroupcolumnHeader;
		private ColumnHeader ArrivalcolumnHeader;
		private ColumnHeader DepartcolumnHeader;
		private ColumnHeader BalancecolumnHeader;
		private ColumnHeader ChargescolumnHeader;
		private ColumnHeader ExpensescolumnHeader;
		private ColumnHeader PaymentscolumnHeader;
		private System.ComponentModel.Container components = null;
		private RadioButton BalanceRadioButton;
		private RadioButton AllRadioButton;
		private RadioButton ArrivalRadioButton;
		private Button CheckOutButton;
		private ColumnHeader StatuscolumnHeader;

		/// <summary>
		/// Callback signature for opening a reservation by ID; the form has no way to open one
		/// itself and relies on a subscriber.
		/// </summary>
		public delegate void doubleClickFunc(int reservationID);
		/// <summary>
		/// Static, so a handler attached once serves every instance of this form; openRes does
		/// nothing while it has no subscriber.
		/// </summary>
		public static event doubleClickFunc callerClickFunc = null;
		///////////////////////////////////////////////////////////////
		public SolberexNoShow()
		{
			InitializeComponent();
			// Setting Value raises ValueChanged, but Balance is checked by default and that
			// handler then skips the reload, so the list loads only once, on the next line.
			ArrivalDateTimePicker.Value = DateTime.Today.AddMonths(-1);
			loadNoShows();
		}//ctor()
		///////////////////////////////////////////////////////////////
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
		///////////////////////////////////////////////////////////////
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexNoShow));
            this.CloseButton = new System.Windows.Forms.Button();
            this.RestoreButton = new System.Windows.Forms.Button();
            this.OpenButton = new System.Windows.Forms.Button();
            this.ArrivalDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.NoShowsListView = new System.Windows.Forms.ListView();
            this.FoliocolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.RoomcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.NamescolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.GroupcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ArrivalcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.DepartcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.StatuscolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ChargescolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ExpensescolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.PaymentscolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.BalancecolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.BalanceRadioButton = new System.Windows.Forms.RadioButton();
            this.AllRadioButton = new System.Windows.Forms.RadioButton();
            this.ArrivalRadioButton = new System.Windows.Forms.RadioButton();
            this.CheckOutButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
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
            // OpenButton
            // 
            resources.ApplyResources(this.OpenButton, "OpenButton");
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // ArrivalDateTimePicker
            // 
            resources.ApplyResources(this.ArrivalDateTimePicker, "ArrivalDateTimePicker");
            this.ArrivalDateTimePicker.Name = "ArrivalDateTimePicker";
            this.ArrivalDateTimePicker.ValueChanged += new System.EventHandler(this.ArrivalDateTimePicker_ValueChanged);
            // 
            // DeleteButton
            // 
            resources.ApplyResources(this.DeleteButton, "DeleteButton");
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // NoShowsListView
            // 
            this.NoShowsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FoliocolumnHeader,
            this.RoomcolumnHeader,
            this.NamescolumnHeader,
            this.GroupcolumnHeader,
            this.ArrivalcolumnHeader,
            this.DepartcolumnHeader,
            this.StatuscolumnHeader,
            this.ChargescolumnHeader,
            this.ExpensescolumnHeader,
            this.PaymentscolumnHeader,
            this.BalancecolumnHeader});
            this.NoShowsListView.FullRowSelect = true;
            this.NoShowsListView.GridLines = true;
            this.NoShowsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.NoShowsListView.HideSelection = false;
            resources.ApplyResources(this.NoShowsListView, "NoShowsListView");
            this.NoShowsListView.MultiSelect = false;
            this.NoShowsListView.Name = "NoShowsListView";
            this.NoShowsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.NoShowsListView.UseCompatibleStateImageBehavior = false;
            this.NoShowsListView.View = System.Windows.Forms.View.Details;
            this.NoShowsListView.SelectedIndexChanged += new System.EventHandler(this.NoShowsListView_SelectedIndexChanged);
            this.NoShowsListView.DoubleClick += new System.EventHandler(this.NoShowsListView_DoubleClick);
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
            // StatuscolumnHeader
            // 
            resources.ApplyResources(this.StatuscolumnHeader, "StatuscolumnHeader");
            // 
            // ChargescolumnHeader
            // 
            resources.ApplyResources(this.ChargescolumnHeader, "ChargescolumnHeader");
            // 
            // ExpensescolumnHeader
            // 
            resources.ApplyResources(this.ExpensescolumnHeader, "ExpensescolumnHeader");
            // 
            // PaymentscolumnHeader
            // 
            resources.ApplyResources(this.PaymentscolumnHeader, "PaymentscolumnHeader");
            // 
            // BalancecolumnHeader
            // 
            resources.ApplyResources(this.BalancecolumnHeader, "BalancecolumnHeader");
            // 
            // BalanceRadioButton
            // 
            resources.ApplyResources(this.BalanceRadioButton, "BalanceRadioButton");
            this.BalanceRadioButton.Checked = true;
            this.BalanceRadioButton.Name = "BalanceRadioButton";
            this.BalanceRadioButton.TabStop = true;
            this.BalanceRadioButton.UseVisualStyleBackColor = true;
            this.BalanceRadioButton.CheckedChanged += new System.EventHandler(this.BalanceRadioButton_CheckedChanged);
            // 
            // AllRadioButton
            // 
            resources.ApplyResources(this.AllRadioButton, "AllRadioButton");
            this.AllRadioButton.Name = "AllRadioButton";
            this.AllRadioButton.UseVisualStyleBackColor = true;
            this.AllRadioButton.CheckedChanged += new System.EventHandler(this.BalanceRadioButton_CheckedChanged);
            // 
            // ArrivalRadioButton
            // 
            resources.ApplyResources(this.ArrivalRadioButton, "ArrivalRadioButton");
            this.ArrivalRadioButton.Name = "ArrivalRadioButton";
            this.ArrivalRadioButton.TabStop = true;
            this.ArrivalRadioButton.UseVisualStyleBackColor = true;
            this.ArrivalRadioButton.CheckedChanged += new System.EventHandler(this.BalanceRadioButton_CheckedChanged);
            // 
            // CheckOutButton
            // 
            resources.ApplyResources(this.CheckOutButton, "CheckOutButton");
            this.CheckOutButton.Name = "CheckOutButton";
            this.CheckOutButton.Click += new System.EventHandler(this.CheckOutButton_Click);
            // 
            // SolberexNoShow
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.CheckOutButton);
            this.Controls.Add(this.ArrivalRadioButton);
            this.Controls.Add(this.AllRadioButton);
            this.Controls.Add(this.BalanceRadioButton);
            this.Controls.Add(this.NoShowsListView);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.ArrivalDateTimePicker);
            this.Controls.Add(this.OpenButton);
            this.Controls.Add(this.RestoreButton);
            this.Controls.Add(this.CloseButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexNoShow";
            this.Load += new System.EventHandler(this.SolberexNoShow_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		///////////////////////////////////////////////////////////////
		private void loadNoShows()
		{
			int resID = -1;
			int prodID = -1;
			int statusID = -1;
			decimal balance = 0;
			string sql = "";

			// With no active database the list is left as it is and nothing is thrown.
			if(!SdlDB.Active) return;

			try
			{
				// Columns are read by position in the loop below: 0 reservation ID, 1 product ID,
				// 2 full name, 3 group, 4 arrival, 5 departure, 6 status ID, then 7 charges, 8
				// expenses, 9 payments and 10 balance; adding or reordering a column shifts every
				// index there.
				sql = "SELECT SdReservations.ReservationID,SdReservations.ProductID," +
					SdlCache.GetSharedTableName("SdContacts") +
					".Firstname + ' ' + " +
					SdlCache.GetSharedTableName("SdContacts") +
					".Lastname,SdReservations.GroupName,SdReservations.DateArrival,SdReservations.DateDepart,ReservationStatusID";
				// Charges
				sql += ",(SELECT ISNULL(SUM(Amount), 0) FROM SdTransactions WHERE SdTransactions.ReservationID=SdReservations.ReservationID AND SdTransactions.Cancel_TransactionID IS NULL AND (SdTransactions.ProductID IS NOT NULL OR SdTransactions.LevyID IS NOT NULL))";
				// Expenses
				sql += ",(SELECT ISNULL(SUM(Amount), 0) FROM SdTransactions WHERE SdTransactions.ReservationID=SdReservations.ReservationID AND SdTransactions.Cancel_TransactionID IS NULL AND SdTransactions.ExpenseTypeID IS NOT NULL)";
				// Fetch the invoiced transactions.
				string invoiceQuery1 = "SELECT ISNULL(SUM(SxInvoiceTransaction.Amount), 0) " +
					"FROM SxInvoiceTransaction INNER JOIN " +
					"SdInvoices ON SxInvoiceTransaction.InvoiceID = SdInvoices.InvoiceID INNER JOIN " +
					"SdTransactions ON SxInvoiceTransaction.TransactionID = SdTransactions.TransactionID " +
					"WHERE (SdInvoices.AccountID IS NOT NULL) AND (SdInvoices.AccountID IS NOT NULL) AND (SdInvoices.ReservationID IS NOT NULL) AND (SdInvoices.ReservationID = SdReservations.ReservationID) AND (SdInvoices.IsCancelled=" +
					SdlDB.SQLBoolean(false) + ") AND (SxInvoiceTransaction.IsCancelled=" +
					SdlDB.SQLBoolean(false) + ") AND (SxInvoiceTransaction.IsPayment=" +
					SdlDB.SQLBoolean(true) + ") AND (SdTransactions.Cancel_TransactionID IS NULL) " +
					"AND (SdTransactions.PaymentTypeID IS NOT NULL) AND (SxInvoiceTransaction.IsAllocated=" +
					SdlDB.SQLBoolean(true) + ") " +
					"" +
					"AND (SdInvoices.AccountID IS NOT NULL) AND (SdInvoices.AccountID IS NOT NULL) AND (SdInvoices.ReservationID IS NOT NULL) AND (SdInvoices.ReservationID = SdReservations.ReservationID) AND (SdInvoices.IsCancelled=" +
					SdlDB.SQLBoolean(false) + ") AND (SxInvoiceTransaction.IsCancelled=" +
					SdlDB.SQLBoolean(false) + ") AND (SxInvoiceTransaction.IsPayment=" +
					SdlDB.SQLBoolean(true) + ") " +
					"OR (SdInvoices.AccountID IS NOT NULL) AND (SdInvoices.AccountID IS NOT NULL) AND (SdInvoices.ReservationID IS NOT NULL) AND (SdInvoices.ReservationID = SdReservations.ReservationID) AND (SdInvoices.IsCancelled=" +
					SdlDB.SQLBoolean(false) + ") AND (SxInvoiceTransaction.IsCancelled=" +
					SdlDB.SQLBoolean(false) + ") AND (SxInvoiceTransaction.IsPayment=" +
					SdlDB.SQLBoolean(true) + ") AND (SdTransactions.Cancel_TransactionID IS NULL) " +
					"AND (SxInvoiceTransaction.IsAllocated=" + SdlDB.SQLBoolean(true) + ") " +
					"AND (SdInvoices.AccountID IS NOT NULL) AND (SdInvoices.AccountID IS NOT NULL) AND (SdInvoices.ReservationID IS NOT NULL) AND (SdInvoices.ReservationID = SdReservations.ReservationID) AND (SdInvoices.IsCancelled=" +
					SdlDB.SQLBoolean(false) + ") AND (SxInvoiceTransaction.IsCancelled=" +
					SdlDB.SQLBoolean(false) + ") AND (SxInvoiceTransaction.IsPayment=" +
					SdlDB.SQLBoolean(true) + ") AND (SdTransactions.ExpenseTypeID IS NOT NULL)";
				// Payments
				string invoiceQuery2 = "(SELECT ISNULL(SUM(Amount), 0) FROM SdTransactions WHERE SdTransactions.ReservationID=SdReservations.ReservationID AND SdTransactions.Cancel_TransactionID IS NULL AND SdTransactions.PaymentTypeID IS NOT NULL )";
				// The payments subquery becomes column 9 and is reused inside the balance
				// expression.
				sql += ","+invoiceQuery2;
				// Balance
				string invoiceQuery = "((SELECT ISNULL(SUM(Amount), 0) FROM SdTransactions WHERE SdTransactions.ReservationID=SdReservations.ReservationID  AND SdTransactions.PaymentTypeID IS NULL AND SdTransactions.Cancel_TransactionID IS NULL) + (" + invoiceQuery2 + ") + (" + invoiceQuery1 + "))";
				// Balance, column 10, is the plain sum of non-payment transactions, the payments
				// subquery and the invoice-allocated payment sum, each leaving out cancelled
				// transactions; amounts are added as stored, so their signs decide the result.
				sql += ","+invoiceQuery;
 

				// Only reservations flagged both NoShow and IsActive are returned; the arrival
				// bound is always in the query and is made ineffective outside Arrival mode by the
				// parameter chosen below.
				sql += " FROM SdReservations INNER JOIN " +
					SdlCache.GetSharedTableName("SdContacts") +
					" ON SdReservations.ContactID=" +
					SdlCache.GetSharedTableName("SdContacts") +
					".ContactID WHERE NoShow=" +
					SdlDB.SQLBoolean(true) +
					" AND SdReservations.IsActive=" + SdlDB.SQLBoolean(true) + " AND SdReservations.DateArrival>=@DateArrival";

				// BeginUpdate stops repainting while the list is cleared and refilled.
				NoShowsListView.BeginUpdate();
				NoShowsListView.Items.Clear();
				List<DBParam> pars = new List<DBParam>();
				// Only Arrival mode uses the picker date; otherwise the bound is
				// SqlDateTime.MinValue, the earliest SQL Server datetime, so every no-show passes.
				if (ArrivalRadioButton.Checked)
					pars.Add(new DBParam { Name = "@DateArrival", DBType = System.Data.DbType.DateTime, Value = ArrivalDateTimePicker.Value });
				else
					pars.Add(new DBParam { Name = "@DateArrival", DBType = System.Data.DbType.DateTime, Value = SqlDateTime.MinValue.Value });

				DataTable thisTable1 = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(sql, pars));

				ListViewItem item = null;

				foreach (DataRow row in thisTable1.Rows)
				{
					// Balance is read first so rows can be skipped before any cache lookups.
					balance = SdlDB.SQLGetDecimal(row[10]);

					// In Balance mode zero balances are dropped: a no-show whose transactions net
					// to 0.00 is hidden, while one at 12.50 or -12.50 is shown.
					if (BalanceRadioButton.Checked)
					{
						if (balance == 0)
							continue;
					}

					resID = Convert.ToInt32(row[0]);
					prodID = SdlDB.SQLGetId(row[1]);

					// The item text is the ID as a string, and Ascending sorting orders by this
					// text, so ID 10 sorts before ID 9.
					item = new ListViewItem(resID.ToString());
					// The room column joins the cached product name and description with a dash.
					item.SubItems.Add(SdlCache.GetProductName(prodID) + " - " +
						SdlCache.GetProductDescription(prodID));
					item.SubItems.Add(SdlDB.SQLGetString(row[2]));
					item.SubItems.Add(SdlDB.SQLGetString(row[3]));
					item.SubItems.Add(SdlDB.SQLGetDateTime(row[4]).ToShortDateString());
					item.SubItems.Add(SdlDB.SQLGetDateTime(row[5]).ToShortDateString());
					statusID = Convert.ToInt32(row[6]);
					// Only the status description is shown; the status ID is not kept on the item.
					item.SubItems.Add(SdlCache.GetReservationStatus(statusID).Description);
					item.SubItems.Add(SdlDB.SQLGetDecimal(row[7]).ToString("0.00"));
					item.SubItems.Add(SdlDB.SQLGetDecimal(row[8]).ToString("0.00"));
					item.SubItems.Add(SdlDB.SQLGetDecimal(row[9]).ToString("0.00"));
					item.SubItems.Add(balance.ToString("0.00"));

					// Tag holds the ID as a boxed int, which each handler unboxes with an (int)
					// cast.
					item.Tag = resID;

					NoShowsListView.Items.Add(item);
				}

				NoShowsListView.EndUpdate();

				// Clearing and refilling leaves no row selected, so this disables all four action
				// buttons until the user picks a row.
				OpenButton.Enabled = RestoreButton.Enabled = DeleteButton.Enabled = CheckOutButton.Enabled  = (NoShowsListView.SelectedItems.Count > 0);
			}
			catch (Exception e)
			{
				// Any failure is rethrown with the original as the inner exception.
				throw new Exception("Could not load No Shows", e);				
			}
		}
		///////////////////////////////////////////////////////////////
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		///////////////////////////////////////////////////////////////
		private void RestoreButton_Click(object sender, System.EventArgs e)
		{
			if (NoShowsListView.SelectedItems != null && NoShowsListView.SelectedItems.Count > 0)
			{
				// MultiSelect is off, so the first selected item is the only one.
				int iResId = (int)NoShowsListView.SelectedItems[0].Tag;
				if (iResId > 0)
				{
                    SolberexRestoreReservation _form = new SolberexRestoreReservation(iResId);
					// Modal; the list is reloaded afterwards whatever the dialog's result.
					_form.ShowDialog(this);

					loadNoShows();
				}
			}
		}
		///////////////////////////////////////////////////////////////
		private void OpenButton_Click(object sender, System.EventArgs e)
		{
			openRes();
		}
		///////////////////////////////////////////////////////////////
		private void openRes()
		{
			if (callerClickFunc == null) return;
			if(NoShowsListView.SelectedItems!=null && NoShowsListView.SelectedItems.Count>0)
			{
				int resID = (int)NoShowsListView.SelectedItems[0].Tag;
				if(resID>0)
				{
					// The wait cursor shows only while the subscriber runs; the previous cursor is
					// then restored and the list reloaded.
					Cursor oldCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					callerClickFunc(resID);
					Cursor.Current = oldCursor;
					loadNoShows();
				}
			}
	
		}
		///////////////////////////////////////////////////////////////
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			if(NoShowsListView.SelectedItems!=null && NoShowsListView.SelectedItems.Count>0)
			{
				int resID = (int)NoShowsListView.SelectedItems[0].Tag;
				if(resID>0)
				{
					// The reservation is loaded fresh from the server and passed to
					// CancelReservation with this form as owner and the active venue.
					SdhReservation thisRes = SdlDB.DBServer.LoadReservation1(resID);
					// The list is reloaded only when cancellation reports success.
					if(SolberexDataAccess.CancelReservation(thisRes,this,SdlDB.DBServer.GetActiveVenue()))
						loadNoShows();
				}
			}
		}
		///////////////////////////////////////////////////////////////
		private void NoShowsListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// True when a row is selected, despite its name; Open, Restore and Delete follow it
			// directly.
			bool hide = NoShowsListView.SelectedItems.Count>0;
			OpenButton.Enabled = RestoreButton.Enabled = DeleteButton.Enabled = hide;

            // Check-out state is asked of the server on each selection and disabled when the
            // reservation already has status ID 3, the same status CheckOutButton_Click assigns.
            if (hide)
                CheckOutButton.Enabled = !(SdlDB.DBServer.GetReservationStatusID(Convert.ToInt32(NoShowsListView.SelectedItems[0].Tag)) == 3);
            else
                CheckOutButton.Enabled = false;

		}
		///////////////////////////////////////////////////////////////
		private void NoShowsListView_DoubleClick(object sender, System.EventArgs e)
		{
			openRes();
		}
		///////////////////////////////////////////////////////////////
		private void BalanceRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// All three radio buttons share this handler, and CheckedChanged fires for the one
			// being cleared and the one being set, so switching modes runs loadNoShows twice.
			ArrivalDateTimePicker.Enabled = ArrivalRadioButton.Checked;
			loadNoShows();
		}

		private void SolberexNoShow_Load(object sender, EventArgs e)
		{
			// If the active user fails this permission check the form closes while loading; the
			// list was already filled by the constructor.
			if (!SdlCache.ActiveUserMayExecute(306, this)) Close();
		}

		private void ArrivalDateTimePicker_ValueChanged(object sender, EventArgs e)
		{
			// The picker date is part of the filter only in Arrival mode.
			if (ArrivalRadioButton.Checked)
				loadNoShows();
		}

		private void CheckOutButton_Click(object sender, EventArgs e)
		{
			if (NoShowsListView.SelectedItems != null && NoShowsListView.SelectedItems.Count > 0)
			{
				int iResId = (int)NoShowsListView.SelectedItems[0].Tag;
				if (iResId > 0)
				{
					// The prompt is two resource strings with the reservation ID between them;
					// choosing Cancel does nothing.
					if (MessageBox.Show(this, SdlResources.getValue("strNoShowToCheckedOut1") + iResId.ToString() + SdlResources.getValue("strNoShowToCheckedOut2"), "semper", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
						{

							SdhReservation _tempRes1 = SdlDB.DBServer.LoadReservation1(iResId);
							// The reservation is passed by ref and the call returns whether the
							// change to status 3 succeeded; only then is an activity logged, the
							// list reloaded and success reported.
							if (SulReservationStatus.ChangeReservationStatus(ref _tempRes1, 3))
							{
                                SdlDB.DBServer.AddActivity("User checked guest(s) out", ActivityCategory.ccReservations, iResId, SdlCache.ActiveUserID);
                                loadNoShows();
								MessageBox.Show(this, SdlResources.getValue("strNoShowToCheckOutSuccess"), "semper");
							}
						}

				}
			}
		}
	}
}
